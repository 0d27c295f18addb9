/*
 * Generates the simulator's XML model files for the H50 layout from embedded resource templates:
 * machine, rails_bench, axe_x, axe_y, axe_z, mill2, fields and rails. For each file, one string
 * (sString) is loaded from a resource, its bracketed placeholders are filled, and AttachGroup
 * calls add positioned groups. The result then goes through RemoveLightObjects and is written
 * under Main.gSysFolder. Coordinates come from head offsets (ParHead[0]), spindle 1 correctors and
 * the Zero/Pos fields, and some of them carry over between files. A nonzero LightSimulation swaps
 * real geometry for empty or hidden resources.
 */
using System;
using Bratelix.Services.v2.My.Resources;

namespace Bratelix.Services.v2
{
	public partial class SimulatorManager
	{
		//H50
		private void H50()
		{
			// Set from ArrayCuffiaExist in the axe_x block, then forced false when the rails_bench
			// block already took the cuffia group.
			bool cExist;
			double dOffsetX, dOffsetY, dOffsetZ, dManualX, dPosMachineX;
			string sTxtFile = Main.gSysFolder + "\\SIMULMODEL\\machine.xml", sString = Resources.machine;
			// Each per-axis offset is the head 0 offset plus the spindle 1 corrector. For example,
			// Offs0X 700 and CorrectorX 5 give dOffsetX 705.
			dOffsetX = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;
			dOffsetY = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
			dOffsetZ = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ;
			// With dOffsetX 705, dManualX is 80. Several X positions below are built from it.
			dManualX = dOffsetX - 625;
			// Used only at the axe_z block, where it cancels back out to -ZeroX.
			dPosMachineX = dOffsetX + ZeroX;
			// string.Replace swaps every occurrence of the machine-type placeholder, not just the
			// first.
			sString = sString.Replace("[machinetype]", Resources.sRailsBench);
			// When the target directory is absent, the file is not written and the method moves on
			// to the next template. The StreamWriter path constructor creates the file or
			// overwrites an existing one.
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
			// sString and sTxtFile are reused for every output file, so each block reassigns both
			// before it edits anything.
			sString = Resources.rails_bench;
			sTxtFile = Main.gSysFolder + "\\SIMULMODEL\\workbed\\rails_table\\rails_bench.xml";
			
			// Braces are missing from the inner ifs, so the first else belongs to the MachineLong
			// test and the next else belongs to the ChipConveyer test. ChipConveyer 1 picks the
			// short or long conveyer resource; any other value, or light simulation, clears the
			// placeholder.
			if (LightSimulation == 0) {
				if (ChipConveyer == 1) if (!MachineLong) {
						// Start position 1 with the default count makes Strings.Replace substitute
						// every match in the whole string.
						sString = Microsoft.VisualBasic.Strings.Replace(sString, "[chipconveyer]", Resources.sChipConveyerH50_Sh, 1);
					} else {
						sString = Microsoft.VisualBasic.Strings.Replace(sString, "[chipconveyer]", Resources.sChipConveyerH50_L, 1);
					}
				else sString = Microsoft.VisualBasic.Strings.Replace(sString, "[chipconveyer]", "", 1);
			} else sString = Microsoft.VisualBasic.Strings.Replace(sString, "[chipconveyer]", "", 1);
			
			sString = Microsoft.VisualBasic.Strings.Replace(sString, "[offsetlogo]", "18", 1);
			sString = Microsoft.VisualBasic.Strings.Replace(sString, "../logo/logoBratelix.wrl", "", 1);
			// Here too each else binds to the nearest if: a short machine and a long machine each
			// choose their plinth resource, or an empty solid when light simulation is on.
			if (!MachineLong) if (LightSimulation == 0) {
					sString = Microsoft.VisualBasic.Strings.Replace(sString, "[plinth]", Resources.sPlinthH50SH, 1);
				} else {
					sString = Microsoft.VisualBasic.Strings.Replace(sString, "[plinth]", Resources.sEmptySolid, 1);
				} else if (LightSimulation == 0) {
					sString = Microsoft.VisualBasic.Strings.Replace(sString, "[plinth]", Resources.sPlinthH50L, 1);
				} else {
					sString = Microsoft.VisualBasic.Strings.Replace(sString, "[plinth]", Resources.sEmptySolid, 1);
				}
			// The attach_field call passes its coordinates as X, Y, Z. The array calls below pass
			// fY_field, fZ_field, fX_field in that order.
			double fX_field = 25;
			double fY_field = -5;
			// If ZeroX equals ZeroXRailsH20H22H24, this third coordinate is 0.
			var fZ_field = (-ZeroX + ZeroXRailsH20H22H24);
			AttachGroup(true, fX_field, fY_field, fZ_field, ref sString, "attach_field", "", "", "", "");
			//Fictive Position
			AttachGroup(FictivePosition, PosXFictivePosition, PosYFictivePosition, PosZFictivePosition, ref sString, "attach_fictive_position", "[fictiveposition]", Resources.sFictivePosition);
			//Array 10_5X
			fY_field = -PosYArray10_5X + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			// Y and Z follow the same scheme: the array position is taken relative to the zero
			// point and corrected by the spindle 1 corrector and head offset.
			fZ_field = PosZArray10_5X + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			// This simplifies to dOffsetX - ZeroX - PosXArray10_5X. For example, 705 - 100 - 50
			// gives 555, and Offset5 is added next.
			fX_field = (-ZeroX - PosXArray10_5X) - ((double)(-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X));
			fX_field = fX_field + gWoodTech.ParCorrector[0].Spindle[1].Offset5;
			fZ_field = fZ_field - gWoodTech.ParCorrector[0].Spindle[1].Offset1;
			// The value 8 selects the eight-position resource with a true flag. Every other value
			// goes to the ten-position branch, whose flag is true only for exactly 10.
			if (Array10_5XPositions == 8) {
				if (LightSimulation == 0) {
					AttachGroup(Array10_5XPositions == 8, fY_field, fZ_field, fX_field, ref sString, "attach_array12", "[array12_pos]", Resources.sArray8_H50);
				} else {
					AttachGroup(Array10_5XPositions == 8, fY_field, fZ_field, fX_field, ref sString, "attach_array12", "[array12_pos]", Resources.sArray8_H50_Hidden);
				}
			} else {
				if (LightSimulation == 0) {
					AttachGroup(Array10_5XPositions == 10, fY_field, fZ_field, fX_field, ref sString, "attach_array12", "[array12_pos]", Resources.sArray10_H50);
				} else {
					AttachGroup(Array10_5XPositions == 10, fY_field, fZ_field, fX_field, ref sString, "attach_array12", "[array12_pos]", Resources.sArray10_H50_Hidden);
				}
			}
			//Array cuffia
			if (PosYArrayCuffia < -500) {
				fY_field = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
				fZ_field = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
				fX_field = (-ZeroX - PosXArrayCuffia) - ((double)(-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X));
				fX_field = fX_field + gWoodTech.ParCorrector[0].Spindle[1].Offset5;
				// Y receives Offset5 minus 50, and Z below loses a further 59.5. Lama and Array 24
				// Back do not apply these constants.
				fY_field = fY_field + gWoodTech.ParCorrector[0].Spindle[1].Offset5 - 50;
				fZ_field = fZ_field - 59.5 - gWoodTech.ParCorrector[0].Spindle[1].Offset1;
				if (LightSimulation == 0) {
					AttachGroup(ArrayCuffiaExist, fY_field, fZ_field, fX_field, ref sString, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffiaH50);
				} else {
					AttachGroup(ArrayCuffiaExist, fY_field, fZ_field, fX_field, ref sString, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffiaH50_Hidden);
				}
			}
			//Array 24 Lat
			fY_field = -PosYArray24Lat + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			fZ_field = PosZArray24Lat + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			fX_field = (-ZeroX - PosXArray24Lat) - ((double)(-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X));
			fZ_field = fZ_field - gWoodTech.ParCorrector[0].Spindle[1].Offset1;
			// For this lateral array, Offset5 is subtracted from X, whereas the other arrays add
			// it.
			fX_field = fX_field - gWoodTech.ParCorrector[0].Spindle[1].Offset5;
			if (LightSimulation == 0) {
				AttachGroup(Array24LatExist, fY_field, fZ_field, fX_field, ref sString, "attach_array24_lat", "[array24_pos_lat]", Resources.sArray24lat_H50);
			} else {
				AttachGroup(Array24LatExist, fY_field, fZ_field, fX_field, ref sString, "attach_array24_lat", "[array24_pos_lat]", Resources.sArray24lat_Hidden);
			}
			//Array cuffia200
			fY_field = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			fZ_field = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			fX_field = (-ZeroX - PosXArrayCuffia) - ((double)(-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X));
			// This call reuses the cuffia position without the extra offsets and passes a false
			// flag with the H200 resource.
			AttachGroup(false, fY_field, fZ_field, fX_field, ref sString, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffia_H200);
			//F_Pezzo
			fY_field = ZeroY;
			fZ_field = ZeroZ;
			fX_field = -ZeroX;
			// f_pezzo sits at the raw zero point, with X negated like the other X positions.
			AttachGroup(true, fY_field, fZ_field, fX_field, ref sString, "f_pezzo", "", "", "", "");
			//F_Rail
			fY_field = 0;
			fZ_field = 0;
			// Only the constant 68.5 and the two zero points set this X.
			fX_field = 68.5 - ZeroX + ZeroXRailsH20H22H24;
			AttachGroup(true, fY_field, fZ_field, fX_field, ref sString, "f_rail", "", "", "", "");
			// This sets X to dOffsetX - 690, e.g. 15 for dOffsetX 705. The value stays in fX_field
			// for the f_axe_y and attach_array_1 calls in the axe_x block.
			fX_field = dManualX - 65;
			AttachGroup(true, 0, 0, fX_field, ref sString, "f_axe_x", "", "", "", "");
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
			//
			//ASSEMBLY system
			//
			sString = Resources.axe_x;
			sTxtFile = Main.gSysFolder + "\\SimulModel\\axe_x\\axe_x.xml";
			// Light simulation leaves an empty geometry-uri element instead of removing the tag.
			if (LightSimulation == 0) {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[axe_x]", "<geometry-uri>axe_x_h50.wrl</geometry-uri>", 1);
			} else {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[axe_x]", "<geometry-uri></geometry-uri>", 1);
			}
			// Only Y and Z are reset here; X is still dManualX - 65 from the rails_bench block.
			fY_field = dOffsetY + 420;
			fZ_field = 0;
			AttachGroup(true, fY_field, fZ_field, fX_field, ref sString, "f_axe_y", "", "", "", "");
			// The non-short-circuit & evaluates both operands, but the result equals &&: the
			// visible carter needs full simulation and YCarter.
			if (LightSimulation == 0 & YCarter) {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[carter_h22]", Resources.sCarterMontH50, 1);
			} else {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[carter_h22]", Resources.sCarterMontH50_Hidden, 1);
			}
			// Both groups get a false flag and zero coordinates with their resources.
			AttachGroup(false, 0, 0, 0, ref sString, "attach_array_8", "[array8_pos]", Resources.sArray8);
			AttachGroup(false, 0, 0, 0, ref sString, "attach_rotary18", "[array18_pos]", Resources.sArray18_Hidden);
			//Array1
			AttachGroup(false, fY_field, fZ_field, fX_field, ref sString, "attach_array_1", "[array1_pos]", Resources.sArray1);
			//Array 24 Back
			fY_field = -PosYArray24Back + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			fZ_field = PosZArray24Back + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			// This reduces to 625 - ZeroX because dManualX already contains dOffsetX. For example,
			// ZeroX 100 gives 525, whatever the head offsets are.
			fX_field = -dManualX - ((double)(ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X));
			fY_field = fY_field - gWoodTech.ParCorrector[0].Spindle[1].Offset5;
			fZ_field = fZ_field - gWoodTech.ParCorrector[0].Spindle[1].Offset1;
			fX_field = fX_field + gWoodTech.ParCorrector[0].Spindle[1].Offset5;
			if (LightSimulation == 0) {
				AttachGroup(Array24BackExist, fY_field, fZ_field, fX_field, ref sString, "attach_rotary24_back", "[array24_pos_back]", Resources.sArray24Back_H50);
			} else {
				AttachGroup(Array24BackExist, fY_field, fZ_field, fX_field, ref sString, "attach_rotary24_back", "[array24_pos_back]", Resources.sArray24Back_Hidden);
			}
			//Array Lama
			fY_field = -PosYArrayLama + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			fZ_field = PosZArrayLama + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			// Same X formula as Array 24 Back, so the blade X before Offset5 is also 625 - ZeroX.
			fX_field = -dManualX - ((double)(ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X));
			fY_field = fY_field - gWoodTech.ParCorrector[0].Spindle[1].Offset5;
			fZ_field = fZ_field - gWoodTech.ParCorrector[0].Spindle[1].Offset1;
			fX_field = fX_field + gWoodTech.ParCorrector[0].Spindle[1].Offset5;
			if (LightSimulation == 0) {
				AttachGroup(ArrayLamaExist, fY_field, fZ_field, fX_field, ref sString, "attach_blade_h50", "[array_blade_h50]", Resources.sArrayBlade_H50);
			} else {
				AttachGroup(ArrayLamaExist, fY_field, fZ_field, fX_field, ref sString, "attach_blade_h50", "[array_blade_h50]", Resources.sArrayBlade_H50_Hidden);
			}
			//Array cuffia
			fY_field = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			fZ_field = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
			fX_field = -dManualX - ((double)(ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X));
			cExist = ArrayCuffiaExist;
			// This mirrors the rails_bench branch: a cuffia already placed there, at Y below -500,
			// is not attached again here.
			if (PosYArrayCuffia < -500) cExist = false;
			fY_field = fY_field + gWoodTech.ParCorrector[0].Spindle[1].Offset5 - 50;
			fZ_field = fZ_field - 59.5 - gWoodTech.ParCorrector[0].Spindle[1].Offset1;
			fX_field = fX_field + gWoodTech.ParCorrector[0].Spindle[1].Offset5;
			// Unlike the other arrays in this file, the cuffia has no hidden variant, so
			// LightSimulation does not change this resource.
			AttachGroup(cExist, fY_field, fZ_field, fX_field, ref sString, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffia);
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
			sString = Resources.axe_y;
			sTxtFile = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";
			fY_field = 0;
			// With the next step, Z becomes -dOffsetZ - 285.07, because 56.9 - 296.9 - 45.07
			// equals -285.07.
			fZ_field = -dOffsetZ + 56.9;
			fX_field = 0;
			fZ_field = fZ_field - 296.9 - 45.07;
			AttachGroup(true, fY_field, fZ_field, fX_field, ref sString, "f_axe_z", "", "", "", "");
			// The second Z axis uses the general Corrector[0] values instead of the spindle 1
			// corrector. Its group and placeholder are both gated by NODH being false.
			fY_field = -666 - dOffsetY + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Corrector[0].CorrY;
			fZ_field = ZeroZ - 40 - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
			fX_field = -1920 - dManualX + gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Corrector[0].CorrX;
			AttachGroup(!NODH, fY_field, fZ_field, fX_field, ref sString, "f_axe_z2", "", "", "", "");
			if (!NODH) {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[axe_z2]", Resources.sAxe_Z2_H50, 1);
			} else {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[axe_z2]", "", 1);
			}
			// The carter placeholder in this template is always cleared.
			sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ycarter]", "", 1);
			if (LightSimulation == 0) {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[axe_y]", Resources.sAxe_Y_H50, 1);
			} else {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[axe_y]", Resources.sEmptySolid, 1);
			}
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
			sString = Resources.axe_z;
			sTxtFile = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
			fY_field = -369;
			// This resolves to ZeroZ + 240.
			fZ_field = ZeroZ - 56.9 + 296.9;
			// This equals -ZeroX, because dPosMachineX is dOffsetX + ZeroX. For example, ZeroX 100
			// gives -100.
			fX_field = -dPosMachineX + dOffsetX;
			if (LightSimulation == 0) {
				AttachGroup(Elman2Exist, fY_field, fZ_field, fX_field, ref sString, "ini_pos_mill2", "[piastra_mod]", Resources.sPiastraH50);
			} else {
				AttachGroup(Elman2Exist, fY_field, fZ_field, fX_field, ref sString, "ini_pos_mill2", "[piastra_mod]", Resources.sEmtyUri);
			}
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
			sString = Resources.mill2h50;
			// The mill template is loaded fresh, and fX, fY, fZ still hold the axe_z values for
			// the two false-flag calls below.
			AttachGroup(true, 0, 0, 0, ref sString, "attach_axe_a", "", "", "", "");
			// The order is Y, Z, X. With Offset1 and Offset5 both 0, the spindle offset is (0,
			// -45.07, -65).
			AttachGroup(true, 0, -45.07 + gWoodTech.ParCorrector[0].Spindle[1].Offset1, -65 + gWoodTech.ParCorrector[0].Spindle[1].Offset5, ref sString, "offset_spindle", "", "", "", "");
			if (LightSimulation == 0) {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[cover_type]", Resources.sCoverH50, 1);
			} else {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[cover_type]", Resources.sEmtyUri, 1);
			}
			// The C angle is written as -OffsetC - 90; for example, OffsetC 0 gives -90. ToString
			// uses the invariant culture, so the decimal separator is always a period.
			sString = Microsoft.VisualBasic.Strings.Replace(sString, "<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[1].OffsetC - 90).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>", 1);
			sTxtFile = Main.gSysFolder + "\\SimulModel\\mill\\mill2.xml";
			// These shorter overloads take only a flag, three coordinates, the string, a group
			// name and a placeholder.
			AttachGroup(false, fY_field, fZ_field, fX_field, ref sString, "attach_drill_head", "[dh_type]");
			AttachGroup(false, fY_field, fZ_field, fX_field, ref sString, "ini_pos_omill", "[hmill]");
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
			//
			//workbed-->workbed-->rails_table-->fields-->fields.xml
			//
			sString = Resources.fields;
			sTxtFile = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\fields.xml";
			// Full simulation fills all six geometry placeholders with fixed file names and copies
			// the matching collision files.
			if (LightSimulation == 0) {
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[fields]", "field_h30.wrl", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_n]", "reference_N_h30.wrl", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_a]", "CentralLh_H30.wrl", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_t]", "CentralRh_H30.wrl", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[fieldsmirror]", "field_mirror_h30.wrl", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_m]", "reference_M_h30.wrl", 1);
				// Any exception from CopyCollisionFile is swallowed, so the XML is still written.
				// After the first failing copy, the remaining copies in this block are skipped.
				try {
					CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_h30." + "csx", "", "", "workbed.fields.fields");
					CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralLh_H30." + "csx", "", "", "workbed.fields.field_A");
					CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralRh_H30." + "csx", "", "", "workbed.fields.field_T");
					CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_mirror_h30." + "csx", "", "", "workbed.fields.field_mirror");
				} catch (Exception) {
				}
			} else {
				// Light simulation empties every geometry placeholder instead of removing the
				// tags.
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[fields]", "", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_n]", "", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_a]", "", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_t]", "", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[fieldsmirror]", "", 1);
				sString = Microsoft.VisualBasic.Strings.Replace(sString, "[ref_m]", "", 1);
			}
			AttachGroup(false, fY_field, fZ_field, fX_field, ref sString, "attach_array2", "[array2_pos]", Resources.sArray2);
			fY_field = 0;
			fZ_field = 0;
			//Field mirror
			fX_field = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
			AttachGroup(true, fY_field, fZ_field, fX_field, ref sString, "attach_field_mirror");
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
			//
			//workbed-->workbed-->rails_table-->rails-->rails.xml
			//
			sString = Resources.rails;
			sTxtFile = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\rails.xml";
			// The rails template is handed to AddRails by reference with two zero arguments, and
			// the edited string is what gets written.
			AddRails(ref sString, 0, 0);
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(sTxtFile))) {
				sString = RemoveLightObjects(sString);
				System.IO.StreamWriter m_writer = new System.IO.StreamWriter(sTxtFile);
				m_writer.Write(sString); m_writer.Close();
			}
		}
	}
}
