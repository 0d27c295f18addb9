/*
 * Generates the simulation model XML files for one machine layout by loading template strings from
 * the resources, filling their placeholders, passing offsets and attach names to AttachGroup, and
 * writing each result under Main.gSysFolder. The string s holds one template at a time and mydest
 * names its target, so each file's steps must finish before s and mydest are reassigned. Most
 * offsets come from the head offsets in gWoodTech.ParMachine[0].ParHead[0] plus the spindle
 * correctors in gWoodTech.ParCorrector[0].Spindle[0]. Before each write, the text goes through
 * RemoveLightObjects, and the file is skipped when its folder does not exist.
 */
namespace Bratelix.Services.v2
{

	public partial class SimulatorManager
	{

		/// <summary>
		/// Writes, in order, machine.xml, the optional array base, the workbed table, axe_x, axe_y,
		/// axe_z, mill and fields files. OffsetX, OffsetY and OffsetZ carry over between sections,
		/// so several later calls reuse values set for an earlier group.
		/// </summary>
		private void H500MT()
		{
			// Set to true only when the first field's YField equals 1. Most later branches use it
			// to choose between unshifted offsets and offsets shifted by -1561.59 on X.
			bool myplottanuova = false;

			double OffsetX = 0;
			double OffsetY = 0;
			double OffsetZ = 0;
			// Equals realrefx - 625 and is subtracted in the Z offsets of the back rotary, blade,
			// cuffia and axe_z2 groups.
			double OffsetXZ = 0;

			string s;
			string mydest = Main.gSysFolder + @"\SIMULMODEL\machine.xml";
			string myconfig = Bratelix.Services.v2.My.Resources.Resources.machine;


			System.IO.StreamWriter FileOut;
			if (gWoodTech.ParMachine[0].Fields[0].YField == 1)
			{
				myplottanuova = true;
			}
			double realrefx = 0;
			double realrefy = 0;
			double realrefz = 0;
			// Each reference is the head offset plus the spindle corrector on the same axis. For
			// example, Offs0X 600 and CorrectorX 5 give realrefx 605, so OffsetXZ becomes -20.
			realrefx = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
			realrefy = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
			realrefz = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
			OffsetXZ = realrefx - 625;
			// Later, the axe_z Z offset is -OffsetXStart + realrefx, which reduces to -ZeroX. For
			// example, ZeroX 12 gives -12.
			double OffsetXStart = realrefx + ZeroX;


			// The machine type is substituted before the write, so machine.xml receives the
			// resource text with this placeholder filled.
			myconfig = myconfig.Replace("[machinetype]", Bratelix.Services.v2.My.Resources.Resources.sH500MT);
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
			{
				myconfig = RemoveLightObjects(myconfig);
				FileOut = new System.IO.StreamWriter(mydest);
				FileOut.Write(myconfig);
				FileOut.Close();
			}
			// The single & evaluates both operands, and the block runs only when ArrayCuffiaExist
			// is true and the position is above 251. For example, 252 qualifies and 251 does not.
			if (ArrayCuffiaExist & ArrayCuffiaPosition > 251)
			{
				s = Bratelix.Services.v2.My.Resources.Resources.array_base_H500MT;
				mydest = Main.gSysFolder + @"\SIMULMODEL\tool_changer\array_dustdeflector\array_base_H500MT.xml";
				// The value 8 selects unit 409, and any other value, including 10, selects unit
				// 411.
				if (this.Array10_5XPositions == 8)
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[position]", "attach_unit_409");
				}
				else
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[position]", "attach_unit_411");
				}
				if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
				{
					FileOut = new System.IO.StreamWriter(mydest);
					FileOut.Write(s);
					FileOut.Close();
				}
			}

			// The chip conveyer placeholder and the logo file reference are emptied, and the logo
			// offset is fixed at "18".
			s = Bratelix.Services.v2.My.Resources.Resources.H500mtbench;
			mydest = Main.gSysFolder + @"\SIMULMODEL\workbed\router_type_table\H500MT_type_table.xml";
			s = Microsoft.VisualBasic.Strings.Replace(s, "[chipconveyer]", "");
			s = Microsoft.VisualBasic.Strings.Replace(s, "[offsetlogo]", "18");
			s = Microsoft.VisualBasic.Strings.Replace(s, "../logo/logoBratelix.wrl", "");
			// On a short machine, the plinth is the aluminium-named variant when PianoAlu is
			// false, the other variant when it is true, and an empty solid under light simulation.
			// On a long machine, only light simulation fills [plinth], and otherwise the
			// placeholder stays in the text.
			if (MachineLong == false)
			{
				if (LightSimulation == 0)
				{
					if (PianoAlu == false)
					{
						s = Microsoft.VisualBasic.Strings.Replace(s, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH500mtAluSh);
					}
					else
					{
						s = Microsoft.VisualBasic.Strings.Replace(s, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH500mtSh);
					}
				}
				else
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid);
				}
			}
			else
			{
				if (LightSimulation != 0)
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid);
				}
			}
			OffsetX = 0;
			OffsetY = 0;
			OffsetZ = 0;
			AttachGroup(false, OffsetX, OffsetY, OffsetZ, ref s, "attach_field");
			// In the model, X comes from machine Y, Y from machine Z and Z from machine X, and the
			// same pattern repeats in later sections. For example, PosYFictivePosition 100,
			// CorrectorY 2 and Offs0Y 10 give OffsetX = -88.
			OffsetX = -PosYFictivePosition + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			OffsetY = PosZFictivePosition - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			// The double negation makes this -PosXFictivePosition + CorrectorX + Offs0X. Offset5
			// is then added on Z and Offset1 subtracted on Y.
			OffsetZ = -PosXFictivePosition - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
			OffsetZ = OffsetZ + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
			OffsetY = OffsetY - gWoodTech.ParCorrector[0].Spindle[0].Offset1;

			// Both paths pass FictivePosition itself as the flag, so the flag given to AttachGroup
			// follows that property.
			if (FictivePosition == true)
			{
				AttachGroup(FictivePosition, OffsetX, OffsetY, OffsetZ, ref s, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition);
			}
			else
			{
				AttachGroup(FictivePosition, OffsetX, OffsetY, OffsetZ, ref s, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition);
			}

			//'MACCHINA STANDARD
			//'tavolo di lavoro
			OffsetX = 0 - 1253.17;
			// The zero assignments are overwritten right after, so the table base ends at X
			// -1253.17, Y 33.8 and Z 768.15.
			OffsetY = 0;
			OffsetZ = 0;
			OffsetZ = 768.15;
			OffsetY = 33.8;

			//'arrayh740f470x24
			if (Array10_5XPositions == 8)
			{
				if (myplottanuova == true)
				{
					if (LightSimulation == 0)
					{
						AttachGroup(Array10_5XPositions == 8, OffsetX, OffsetY, OffsetZ, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_H500mt);
					}
					else
					{
						AttachGroup(Array10_5XPositions == 8, OffsetX, OffsetY, OffsetZ, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_H500mt_Hidden);
					}
				}
				else
				{
					if (LightSimulation == 0)
					{
						AttachGroup(Array10_5XPositions == 8, OffsetX, OffsetY, OffsetZ, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_H500mt);
					}
					else
					{
						AttachGroup(Array10_5XPositions == 8, OffsetX, OffsetY, OffsetZ, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_H500mt_Hidden);
					}
				}
			}
			else
			{
				if (myplottanuova == true)
				{
					//'arrayh740f470x20
					if (LightSimulation == 0)
					{
						// The ten-position array sits at the table base shifted by -221.21, +7.88
						// and +1.1, giving X -1474.38, Y 41.68 and Z 769.25. Its flag is
						// Array10_5XPositions == 10, so a value other than 8 or 10 passes false.
						AttachGroup(Array10_5XPositions == 10, OffsetX - 221.21, OffsetY + 7.88, OffsetZ + 1.1, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10H500MT);
					}
					else
					{
						AttachGroup(Array10_5XPositions == 10, OffsetX - 221.21, OffsetY + 7.88, OffsetZ + 1.1, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10H500MTHidden);
					}
				}
				else
				{
					//'arrayh740f470x20
					if (LightSimulation == 0)
					{
						AttachGroup(Array10_5XPositions == 10, OffsetX - 221.21, OffsetY + 7.88, OffsetZ + 1.1, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10H500MT);
					}
					else
					{
						AttachGroup(Array10_5XPositions == 10, OffsetX - 221.21, OffsetY + 7.88, OffsetZ + 1.1, ref s, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10H500MTHidden);
					}
				}
			}

			//'array850
			if (ArrayCuffiaPosition > 251)
			{
				// Above position 251, the cuffia uses fixed offsets. Otherwise, the call below
				// passes !ArrayCuffiaExist with no resource and reuses the table base offsets
				// still held in OffsetX, OffsetY and OffsetZ.
				OffsetX = -240;
				OffsetY = 5;
				OffsetZ = 687.2;
				if (LightSimulation == 0)
				{
					AttachGroup(ArrayCuffiaExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH500MT);
				}
				else
				{
					AttachGroup(ArrayCuffiaExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH500_Hidden);
				}
			}
			else
			{
				AttachGroup(!ArrayCuffiaExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_cuffia", "[array_cuffia]");
			}

			//'array250
			OffsetX = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			OffsetY = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			OffsetZ = -ZeroX - PosXArrayCuffia - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
			AttachGroup(false, OffsetX, OffsetY, OffsetZ, ref s, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H200);

			//'rail
			if (myplottanuova == true)
			{
				OffsetX = 0;
				OffsetY = 0;
				OffsetZ = 0;
				// The piece and pod groups share one offset. The non-myplottanuova layout moves
				// both by -1561.59 on X, the same shift used for f_axe_y, the back rotary and the
				// blade.
				AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "f_pezzo");
				AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "attach_pod");
			}
			else
			{
				OffsetX = 0 - 1561.59;
				OffsetY = 0;
				OffsetZ = 0;
				AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "f_pezzo");
				AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "attach_pod");
			}

			//'rail
			OffsetX = 0;
			OffsetY = 0;
			// For example, ZeroX 10 and ZeroXRailsH20H22H24 5 give a rail Z offset of 63.5.
			OffsetZ = 68.5 - ZeroX + ZeroXRailsH20H22H24;
			AttachGroup(false, OffsetX, OffsetY, OffsetZ, ref s, "f_rail");

			//'destro
			OffsetX = 0 - 1610.5;
			OffsetY = 0 - 791;
			// For example, Offs0X 600 gives Z 1258, and both layouts attach f_axe_x with the same
			// values.
			OffsetZ = 658 + gWoodTech.ParMachine[0].ParHead[0].Offs0X;
			if (myplottanuova == true)
			{
				AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "f_axe_x");
			}
			else
			{
				AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "f_axe_x");
			}

			// mydest still names the workbed type table file set at the start of this section.
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
			{
				s = RemoveLightObjects(s);
				FileOut = new System.IO.StreamWriter(mydest);
				FileOut.Write(s);
				FileOut.Close();
			}

			//----------------- OGGETTI BASE Y -----------------------------------

			s = Bratelix.Services.v2.My.Resources.Resources.axe_x;
			// Light simulation leaves the geometry-uri element empty instead of naming the axe_x
			// model.
			mydest = Main.gSysFolder + @"\SimulModel\axe_x\axe_x.xml";
			if (LightSimulation == 0)
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[axe_x]", "<geometry-uri>axe_x_h50.wrl</geometry-uri>");
			}
			else
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[axe_x]", "<geometry-uri></geometry-uri>");
			}

			//'macchina standard
			OffsetX = 1686.21 + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			OffsetY = 0;
			OffsetZ = 0;
			if (myplottanuova == true)
			{
				AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "f_axe_y");
			}
			else
			{
				AttachGroup(true, OffsetX - 1561.59, OffsetY, OffsetZ, ref s, "f_axe_y");
			}

			//'carter h22 
			if (Bumper == true)
			{
				// A visible carter needs LightSimulation 0 and YCarter. Bumper then chooses
				// between the two visible variants, and every other case gets the hidden variant.
				if (LightSimulation == 0 & YCarter == true)
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMont500mt);
				}
				else
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMont500mtHidden);
				}
			}
			else
			{
				if (LightSimulation == 0 & YCarter == true)
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMont500mtNoB);
				}
				else
				{
					s = Microsoft.VisualBasic.Strings.Replace(s, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMont500mtHidden);
				}
			}

			//'array51: array 8
			AttachGroup(false, 0, 0, 0, ref s, "attach_array_8", "[array8_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8);
			//'array18
			AttachGroup(false, 0, 0, 0, ref s, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray18_Hidden); //array diesel
			//'array19
			AttachGroup(false, OffsetX, OffsetY, OffsetZ, ref s, "attach_array_1", "[array1_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1);
			//'array5: line "rotary 24"
			OffsetX = -PosYArray24Back + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + 1610.55;
			OffsetY = PosZArray24Back - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z + 861.12 - 70; 
			OffsetZ = -OffsetXZ - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X) - 1770.07;
			OffsetX = OffsetX - gWoodTech.ParCorrector[0].Spindle[0].Offset5;
			OffsetY = OffsetY - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
			OffsetZ = OffsetZ + gWoodTech.ParCorrector[0].Spindle[0].Offset5;

			if (myplottanuova == true)
			{
				if (LightSimulation == 0)
				{
					AttachGroup(Array24BackExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back_H500);
				}
				else
				{
					AttachGroup(Array24BackExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back_H500_Hidden);
				}
			}
			else
			{
				if (LightSimulation == 0)
				{
					AttachGroup(Array24BackExist, OffsetX - 1561.59, OffsetY, OffsetZ, ref s, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back_H500);
				}
				else
				{
					AttachGroup(Array24BackExist, OffsetX - 1561.59, OffsetY, OffsetZ, ref s, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back_H500_Hidden);
				}
			}
			//'array6: lama
			OffsetX = -PosYArrayLama + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + 1610.55;
			// The blade uses the same X and Z formula as the back rotary, but its Y constant is
			// 266.68 + 594.32 - 70 = 791.
			OffsetY = PosZArrayLama - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z + 266.68 + 594.32 - 70;
			OffsetZ = -OffsetXZ - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X) - 1770.07;
			OffsetX = OffsetX - gWoodTech.ParCorrector[0].Spindle[0].Offset5;
			OffsetY = OffsetY - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
			OffsetZ = OffsetZ + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
			if (myplottanuova == true)
			{
				if (LightSimulation == 0)
				{
					AttachGroup(ArrayLamaExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H500);
				}
				else
				{
					AttachGroup(ArrayLamaExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H500);
				}
			}
			else
			{
				if (LightSimulation == 0)
				{
					AttachGroup(ArrayLamaExist, OffsetX - 1561.59, OffsetY, OffsetZ, ref s, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H500);
				}
				else
				{
					AttachGroup(ArrayLamaExist, OffsetX - 1561.59, OffsetY, OffsetZ, ref s, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H500);
				}
			}

			//'array4: cuffia
			OffsetX = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			OffsetY = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			// Expanded, Z is -OffsetXZ - ZeroX + CorrectorX + Offs0X.
			OffsetZ = -OffsetXZ - (ZeroX - gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
			if (ArrayCuffiaPosition <= 251)
			{
				bool tmpBool = ArrayCuffiaExist;
				// A Y position below -500 forces the flag to false. For example, -501 clears it,
				// and -500 keeps ArrayCuffiaExist.
				if (PosYArrayCuffia < -500)
				{
					tmpBool = false;
				}
				//	Rif [MIL-005274]
				OffsetZ = OffsetZ + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
				// Only this branch adds the spindle offsets and the extra -50 on X and -59.5 on Y.
				// The other branch attaches with the unadjusted offsets and the inverted flag.
				OffsetX = OffsetX + gWoodTech.ParCorrector[0].Spindle[0].Offset5 - 50;
				OffsetY = OffsetY - 59.5 - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
				if (myplottanuova == true)
				{
					AttachGroup(tmpBool, OffsetX, OffsetY, OffsetZ, ref s, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia);
				}
				else
				{
					AttachGroup(tmpBool, OffsetX, OffsetY, OffsetZ, ref s, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia);
				}
			}
			else
			{
				AttachGroup(!ArrayCuffiaExist, OffsetX, OffsetY, OffsetZ, ref s, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia);
			}
			// mydest points at axe_x.xml, so the axe_x template with all the groups above is
			// written here.
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
			{
				s = RemoveLightObjects(s);
				FileOut = new System.IO.StreamWriter(mydest);
				FileOut.Write(s);
				FileOut.Close();
			}

			//'------------------ OGGETTI BASE YCARTER ------------------------------
			s = Bratelix.Services.v2.My.Resources.Resources.axe_y;
			mydest = Main.gSysFolder + @"\SimulModel\axe_y\axe_y.xml";
			OffsetX = 0;
			// Combined with the next adjustment, Y is -realrefz - 285.07. For example, realrefz
			// 100 gives -385.07.
			OffsetY = -realrefz + 56.9;
			OffsetZ = 0;
			OffsetY = OffsetY - 296.9 - 45.07;
			AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "f_axe_z");

			//'oggetti fissi
			OffsetX = -666 - realrefy + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Corrector[0].CorrY;
			OffsetY = ZeroZ - 40 - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
			OffsetZ = -1920 - OffsetXZ + gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Corrector[0].CorrX;
			// The flag is !NODH, and Y is lowered by another 70 only in this call.
			AttachGroup(!NODH, OffsetX, OffsetY - 70, OffsetZ, ref s, "f_axe_z2");

			// The axe_z2 content is inserted only when NODH is false. The [ycarter] placeholder
			// below is emptied in every case.
			if (NODH == false)
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[axe_z2]", Bratelix.Services.v2.My.Resources.Resources.sAxe_z2_500MT);
			}
			else
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[axe_z2]", "");
			}
			s = Microsoft.VisualBasic.Strings.Replace(s, "[ycarter]", "");

			if (LightSimulation == 0)
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sAxe_Y_H50);
			}
			else
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid);
			}
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
			{
				s = RemoveLightObjects(s);
				FileOut = new System.IO.StreamWriter(mydest);
				FileOut.Write(s);
				FileOut.Close();
			}

			s = Bratelix.Services.v2.My.Resources.Resources.axe_z_mill1;
			mydest = Main.gSysFolder + @"\SimulModel\axe_z\axe_z.xml";
			// The Y constants add up to ZeroZ + 170, and the Z offset reduces to -ZeroX. The mill
			// file and the fields array group later reuse these values.
			OffsetX = -369;
			OffsetY = ZeroZ - 56.9 - 70d + 296.9;
			OffsetZ = -OffsetXStart + realrefx;
			// Elman2Exist is the flag, and light simulation swaps the plate content for the empty
			// URI resource.
			if (LightSimulation == 0)
			{
				AttachGroup(Elman2Exist, OffsetX, OffsetY, OffsetZ, ref s, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sPiastraH50);
			}
			else
			{
				AttachGroup(Elman2Exist, OffsetX, OffsetY, OffsetZ, ref s, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri);
			}

			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
			{
				s = RemoveLightObjects(s);
				FileOut = new System.IO.StreamWriter(mydest);
				FileOut.Write(s);
				FileOut.Close();
			}

			//----------------- ELEMENTO FINALE -----------------------------------
			s = Bratelix.Services.v2.My.Resources.Resources.mill1h500;
			AttachGroup(true, 0, 0, 0, ref s, "attach_axe_a");
			// For example, Offset1 0 and Offset5 0 give (0, -45.07, -65).
			AttachGroup(true, 0, -45.07 + gWoodTech.ParCorrector[0].Spindle[0].Offset1, -65 + gWoodTech.ParCorrector[0].Spindle[0].Offset5, ref s, "offset_spindle");
			if (LightSimulation == 0)
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[cover_type]", Bratelix.Services.v2.My.Resources.Resources.sCoverH50);
			}
			else
			{
				s = Microsoft.VisualBasic.Strings.Replace(s, "[cover_type]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri);
			}
			// The C rotation written into the file is -OffsetC - 90. For example, OffsetC 0 gives
			// -90 and OffsetC 30 gives -120. The number is formatted with the invariant culture.
			s = Microsoft.VisualBasic.Strings.Replace(s, "<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[0].OffsetC - 90).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>"); //'#5366
			mydest = Main.gSysFolder + @"\SimulModel\mill\mill.xml";
			// No content argument is passed here, and the offsets still hold the axe_z values.
			AttachGroup(false, OffsetX, OffsetY, OffsetZ, ref s, "attach_drill_head", "[dh_type]");
			AttachGroup(false, OffsetX, OffsetY, OffsetZ, ref s, "ini_pos_omill", "[hmill]");

			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
			{
				s = RemoveLightObjects(s);
				FileOut = new System.IO.StreamWriter(mydest);
				FileOut.Write(s);
				FileOut.Close();
			}

			//'------------------ OGGETTI --- -------------------------------------
			s = Bratelix.Services.v2.My.Resources.Resources.fields;
			mydest = Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\fields.xml";
			// Every reference and field placeholder in the fields template is emptied before the
			// groups are attached.
			s = Microsoft.VisualBasic.Strings.Replace(s, "[fields]", "");
			s = Microsoft.VisualBasic.Strings.Replace(s, "[ref_n]", "");
			s = Microsoft.VisualBasic.Strings.Replace(s, "[ref_a]", "");
			s = Microsoft.VisualBasic.Strings.Replace(s, "[ref_t]", "");
			s = Microsoft.VisualBasic.Strings.Replace(s, "[fieldsmirror]", "");
			s = Microsoft.VisualBasic.Strings.Replace(s, "[ref_m]", "");

			//'array3 "array 2"
			AttachGroup(false, OffsetX, OffsetY, OffsetZ, ref s, "attach_array2", "[array2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray2);
			//'gambe bancale macchina mirror
			OffsetX = 0;
			OffsetY = 0;
			// For example, an MField OffSetX of 1200 places the mirror group at Z -1200.
			OffsetZ = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
			AttachGroup(true, OffsetX, OffsetY, OffsetZ, ref s, "attach_field_mirror");

			// mydest names fields.xml, which is the last file this method writes.
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydest)))
			{
				s = RemoveLightObjects(s);
				FileOut = new System.IO.StreamWriter(mydest);
				FileOut.Write(s);
				FileOut.Close();
			}

		}

	}

}
