using System;
using RalneVo.CncBoard.v2;
using System.Windows.Forms;
using Bratelix.Algoritmic.v2;

namespace Bratelix.Services.v2
{
	public partial class SimulatorManager
	{
		/// <summary>
		/// Builds the CXP bench model. Each template is filled in memory and then written to its
		/// own file under gSysFolder, and each write happens only when the target folder already
		/// exists.
		/// </summary>
		private void CXP_Machine()
		{
			double appo;

			string dirname;
			double offsetX;
			System.IO.StreamWriter wrtr;

			//==========machine.xml
			dirname = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
			string mybasemachine = Bratelix.Services.v2.My.Resources.Resources.machine;
			// The X offset is the head's own X offset plus the spindle's X corrector. For example,
			// Offs0X 100 and CorrectorX 2 give 102, and with ZeroX 50 that makes offsetX 152.
			appo = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
			offsetX = appo + ZeroX;
			//x viene considerato invertito in Elaser e percio ZeroX misurato positivo devo sommarlo perk anche appo è positivo
			mybasemachine = mybasemachine.Replace("[machinetype]", Bratelix.Services.v2.My.Resources.Resources.sCXPBench);
			// When the SIMULMODEL folder is missing the file is silently skipped.
			// RemoveLightObjects is called just before every save, so each saved file passes
			// through it after its placeholders are filled.
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(dirname)))
			{
				mybasemachine = RemoveLightObjects(mybasemachine);
				wrtr = new System.IO.StreamWriter(dirname);
				wrtr.Write(mybasemachine);
				wrtr.Close();
			}

			//'===========workbed.xml
			//'ripopolo il file incui ci sono i punti di attacco nel caso siano state fatte modifiche degli esistenti
			string mybasebench = Bratelix.Services.v2.My.Resources.Resources.CXP_type_table;
			// The same dirname variable is reused for each output file, so every save must come
			// right after the path for that file is set.
			dirname = Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\CXP_type_table.xml";

			// Every placeholder is replaced through Strings.Replace with a binary comparison,
			// which makes the match case sensitive and replaces every occurrence.
			mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[offsetlogo]", "18", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "../logo/logoBratelix.wrl", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			//===From here - Plinth===
			if (LightSimulation == 0)
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthCXP, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}
			else 
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}
			//====To here - Plinth===

			//============================
			if (MainHoodEnabled == 1)
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[carter]", Bratelix.Services.v2.My.Resources.Resources.sCXP_carter, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}
			else
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[carter]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}

			//======From here - Aligner=======
			switch (Aligner_Model)
			{
				case 0:
					mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[Aligner]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
					break;
				case 1:
					mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[Aligner]", Bratelix.Services.v2.My.Resources.Resources.sAlignerCXP, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
					break;
			}
			//======To here - Aligner=========

			if (DoublePinsir)
			{
				// A double clamp sets the attach point to (-70, 0, 7.5). A single clamp zeroes the
				// point and removes the second clamp's placeholder.
				AttachGroup(true, -70, 0, 7.5, ref mybasebench, "attach_clamp_piece_2", "[Clamp_Piece_2]", Bratelix.Services.v2.My.Resources.Resources.sClamp2_CXP);
			}
			else
			{
				AttachGroup(false, 0, 0, 0, ref mybasebench, "attach_clamp_piece_2", "[Clamp_Piece_2]", Bratelix.Services.v2.My.Resources.Resources.sClamp2_CXP);
			}



			//===========
			if (Presser == 1)
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[pressers]", Bratelix.Services.v2.My.Resources.Resources.sCXP_pressers, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}
			else
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[pressers]", Bratelix.Services.v2.My.Resources.Resources.sCXP_pressers_hidden, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}
			//'===========
			double x;
			double y;
			double z;
			//===fr. b. arrays 
			//x: -felderpos +correttore_mandrino+corret+ +x_senso_mandrino (sempre 0 e Felderpos è sempre documento originale)
			//y: -4asseszers -correttore_mandrino -corret+ +y_senso_mandrino (y_senso_mandrino come corret_y) +4asseszers
			//z: 442,2 +correttore_mandrino +tavn +z_senso_mandrino (-442,
			x = -PosYArray4 + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			//'merged with the reference to the bench (see excel shared c1000)
			y = PosZArray4 - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - 17.8;
			//'merged with the reference to the bench (see excel shared c1000)
			z = -400;
			if (Array4Exist)
			{
				if (LightSimulation == 0)
				{
					AttachGroup(true, x, y, z, ref mybasebench, "attach_array4", "[array4_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray4_CXP);
				}
				else 
				{
					AttachGroup(true, x, y, z, ref mybasebench, "attach_array4", "[array4_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray4_CXP_hidden);
				}
			}
			else
			{
				AttachGroup(false, x, y, z, ref mybasebench, "attach_array4", "[array4_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray4_CXP);
			}

			//Qui va inserito il Pickup Srl
			x = 0;
			y = 0;
			z = 0;
			if (Pickup)
			{
				AttachGroup(true, x, y, z, ref mybasebench, "attach_array1", "[array1_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1_CXP);
			}
			else
			{
				AttachGroup(false, x, y, z, ref mybasebench, "attach_array1", "[array1_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1_CXP);
			}

			//posizione fittizia
			//b. arrays
			//y: posizione fittizia da parametro + corret_y
			//z: posizione fittizia da parametro + corret_Z
			//x: posizione fittizia da parametro + x_senso_mandrino
			x = PosYFictivePosition;
			y = PosZFictivePosition;
			z = PosXFictivePosition;
			if (FictivePosition)
			{
				AttachGroup(FictivePosition, x, y, z, ref mybasebench, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition_CXP);
			}
			else
			{
				AttachGroup(FictivePosition, x, y, z, ref mybasebench, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition_CXP);
			}

			// The tool setter gets the same coordinates (295, 7, -400) whether or not it is
			// fitted. The flag only decides whether its group is inserted or its attach point is
			// zeroed.
			if (ToolSetter_Model == 1)
			{
				//z: 7 (distanza z_origin_tesa rispetto a ltv) +corret_z
				//y: 459.5-295=164.5 (distanza y_origin_tesa rispetto ad axis1) + corret_y
				//x: +x_senso_mandrino 
				x = 295;
				y = 7;
				z = -400;
				AttachGroup(true, x, y, z, ref mybasebench, "attach_toolsetter", "[Toolsetter_Pos]", Bratelix.Services.v2.My.Resources.Resources.sToolsetterCXP);
			}
			else
			{
				x = 295;
				y = 7;
				z = -400;
				AttachGroup(false, x, y, z, ref mybasebench, "attach_toolsetter", "[Toolsetter_Pos]", Bratelix.Services.v2.My.Resources.Resources.sToolsetterCXP);
			}


			//'PEZZO DA LAVORARE***********************************************
			x = ZeroY;
			y = ZeroZ;
			z = -ZeroX;
			AttachGroup(true, x, y, z, ref mybasebench, "f_pezzo");
			//'****************************************************************
			//'==========AXIS1***********************************************
			x = gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			y = 0;
			AttachGroup(true, x, y, z, ref mybasebench, "f_axe_y");

			// This saves the bench file here, before dirname is reassigned below.
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(dirname)))
			{
				mybasebench = RemoveLightObjects(mybasebench);
				wrtr = new System.IO.StreamWriter(dirname);
				wrtr.Write(mybasebench);
				wrtr.Close();
			}

			//===============
			x = PosYFictivePosition;
			y = PosZFictivePosition;
			z = PosXFictivePosition;
			string mybasefictive = Bratelix.Services.v2.My.Resources.Resources.fictive_position_arrayCXP;
			dirname = Main.gSysFolder + "\\SimulModel\\tool_changer\\fictive_position\\fictive_position_arrayCXP.xml";

			//==========AXE Y (holders)===============
			//'Axe y (holders)
			mybasebench = Bratelix.Services.v2.My.Resources.Resources.CXP_axe_y;
			dirname = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";
			x = 0 + 0;
			y = -gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
			z = 0 + 0;
			AttachGroup(true, x, y, z, ref mybasebench, "f_axe_z");
			//'merged with the humping of the y axis (see excel to dynamically introduce jumps 200-350mm)
			//===From here - vechicle handles===
			if (LightSimulation == 0)
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sAxe_Y_CXP, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}
			else
			{
				mybasebench = Microsoft.VisualBasic.Strings.Replace(mybasebench, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
			}
			//===To here - vechicle handles=== 
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(dirname)))
			{
				mybasebench = RemoveLightObjects(mybasebench);
				wrtr = new System.IO.StreamWriter(dirname);
				wrtr.Write(mybasebench);
				wrtr.Close();
			}

			//*****************
			//'==========AXE Z (horizontal)===============
			//AXE Z (horizontal)
			mybasebench = Bratelix.Services.v2.My.Resources.Resources.axe_z_CXP;
			dirname = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
			//x: 400 (distanza x_origin_axis2 rispetto al ltv) + corret_x + x_senso_mandrino
			//y: -191.11 (distanza y_origin_axis2 rispetto al ltv) + corret_y
			//z: -20 (distanza z_origin_axis2 rispetto al tavolo) + corret_z -corret_untensili
			x = -191.11 + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
			y = -20 + gWoodTech.ParCorrector[0].Corrector[0].CorrZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
			z = 400 - gWoodTech.ParMachine[0].ParHead[0].Offs0X - gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
			//'merged with the humping of the y axis (see excel to dynamically introduce jumps 200-350mm)
			//'z-corret + correttore spindle entrambi rispetto alla base della piastra
			if (LightSimulation == 0)
			{
				// In the light simulation, only Elman2Exist decides whether the plate group is
				// present, and an empty URI replaces its geometry.
				AttachGroup(Elman2Exist | HorMillExist, x, y, z, ref mybasebench, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sPiastraCXP);
			}
			else
			{
				AttachGroup(Elman2Exist, x, y, z, ref mybasebench, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri);
			}
			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(dirname)))
			{
				mybasebench = RemoveLightObjects(mybasebench);
				wrtr = new System.IO.StreamWriter(dirname);
				wrtr.Write(mybasebench);
				wrtr.Close();
			}

			//'=========== MILL (and related drilling head and horizontal drills) ===================
			//'MILL (and related drilling head)
			mybasebench = !HorMillExist ? Bratelix.Services.v2.My.Resources.Resources.millCXP : Bratelix.Services.v2.My.Resources.Resources.CXP_SingleMill;
			dirname = Main.gSysFolder + "\\SimulModel\\mill\\mill.xml";
			//x: 400-105=295 (distanza x_origin punta_mfe rispetto a origine cnc -105 sono i 10mm centro mfe pi i 95 di raggio punta mfe) + corret_X + x_senso_mandrino
			//y: 232.11+205=437.11 (distanza y_origin punta_mfe rispetto a origine cnc) + corret_y
			//z: 80+40=120 (distanza z_origin punta_mfe rispetto al tavolo) 0+ corret_untensili (-corret_z) + 60 +corret_z
			x = 437.11 - gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
			//'merged with the humping of the y axis (see excel to dynamically introduce jumps 200-350mm)
			y = 60 + gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
			//'ref to posteriot block, posteriot corrector and spindle corr. z
			z = 295 + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;

			// With NODH the attach point of the drilling head is zeroed and its placeholder
			// removed, because Existing is passed as !NODH. If none of NODH, DH17 or DH25 is set,
			// the attach point is left unfilled.
			if (NODH)
			{
				//'central shaft is here plus 1.5in in height +the 1/2 inch (see snagit image of cad)
				if (HorMillExist)
				{
					AttachGroup(!(NODH), x, y - 17.8, z, ref mybasebench, "attach_drill_head", "[dh_type]");
				}
				else
				{
					AttachGroup(!(NODH), x, y, z, ref mybasebench, "attach_drill_head", "[dh_type]");
				}
			}
			else if (DH17)
			{
				if (HorMillExist)
				{
					AttachGroup(!(NODH), x, y - 17.8, z, ref mybasebench, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_17);
				}
				else
				{
					AttachGroup(!(NODH), x, y, z, ref mybasebench, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_17);
				}
			}
			else if (DH25)
			{
				if (HorMillExist)
				{
					AttachGroup(!(NODH), x, y - 17.8, z, ref mybasebench, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_25);
				}
				else
				{
					AttachGroup(!(NODH), x, y, z, ref mybasebench, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_25);
				}
			}

			//x: +x_senso_mandrino2+correttore_mandrino2
			//y: mirror y
			//===From here - IF there is NODH===
			x = gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
			//'merged with the humping of the y axis (see excel to dynamically introduce jumps 200-350mm)
			y = gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ + 160 + 69.2 - ( - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - 302.1);
			//'z-corret + correttore spindle entrambi rispetto alla base della piastra
			z = -gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X;
			// Thorn geometry is inserted only when a drilling head is present and Thorn is set. In
			// every other case its attach point is zeroed and its placeholder removed.
			if (NODH == false)
			{
				if (Thorn == false)
				{
					AttachGroup(Thorn, x, y, z, ref mybasebench, "attach_thorn", "[thorn]");
				}
				else
				{
					AttachGroup(Thorn, x, y, z, ref mybasebench, "attach_thorn", "[thorn]", Bratelix.Services.v2.My.Resources.Resources.sThornCxp);
				}
			}
			else
			{
				AttachGroup(false, x, y, z, ref mybasebench, "attach_thorn", "[thorn]");
			}

			//x: -corret_max + x_senso_mandrino
			//y: -corret_y
			//z: -corret_Z+ correttore spindle
			x = gWoodTech.ParMachine[0].ParHead[0].Offs0Y - 63.0 - gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
			y = -gWoodTech.ParCorrector[0].Corrector[0].CorrZ - 310 + gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
			z = gWoodTech.ParMachine[0].ParHead[0].Offs0X - 265.0 + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
			//'merged with the humping of the y axis (see excel to dynamically introduce jumps 200-350mm)
			//'z-corret + correttore spindle entrambi rispetto alla base della piastra
			AttachGroup(true, x, y, z, ref mybasebench, "attach_unit_custom");

			//===To here - IF there is NODH===

			if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(dirname)))
			{
				mybasebench = RemoveLightObjects(mybasebench);
				wrtr = new System.IO.StreamWriter(dirname);
				wrtr.Write(mybasebench);
				wrtr.Close();
			}



		}

		/// <summary>
		/// Fills one attach point in a template: the literal tokens &lt;x&gt;AttachPoint&lt;/x&gt;,
		/// &lt;y&gt;AttachPoint&lt;/y&gt; and &lt;z&gt;AttachPoint&lt;/z&gt; get the given
		/// coordinates when Existing is true, or 0.0 otherwise. Every occurrence is replaced, so a
		/// point shared by several frames moves them all together.
		/// </summary>
		private void AttachGroup(bool Existing, double x, double y, double z, ref string myBaseFile, string AttachPoint, string StrGroup = "", string GroupToAdd = "", string SecondFile = "", string Position = "")
		{
			//--- exceptions for wooden sticks or other pieces ---
			if (! (SecondFile == "" | Position == ""))
			{
				string mydir = "";
				// Only machine types 200 and 350 give a target path. For any other type mydir
				// stays empty, GetDirectoryName returns null or empty, and nothing is written.
				switch (MachineType)
				{
					case 200:
						mydir = Main.gSysFolder + "\\SIMULMODEL\\tool_changer\\array_dustdeflector\\array_base_H200_fixed.xml";
						break;
					case 350:
						mydir = Main.gSysFolder + "\\SIMULMODEL\\tool_changer\\array_dustdeflector\\array_base_H350_fixed.xml";
						break;
				}
				// The frame name is quoted here so that the saved side file holds name="Position".
				SecondFile = SecondFile.Replace("<frame name=[position]>", "<frame name=\"" + Position + "\">");
				if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mydir)))
				{
					System.IO.StreamWriter WriteFile = new System.IO.StreamWriter(mydir);
					WriteFile.Write(SecondFile);
					WriteFile.Close();
				}
			}

			if (Existing)
			{
				// Values are formatted with the invariant culture, so the decimal separator is
				// always a point, for example 7.5.
				myBaseFile = myBaseFile.Replace("<x>" + AttachPoint+ "</x>", "<x>" + Convert.ToString(x, System.Globalization.CultureInfo.InvariantCulture).Trim() + "</x>");
				myBaseFile = myBaseFile.Replace("<y>" + AttachPoint+ "</y>", "<y>" + Convert.ToString(y, System.Globalization.CultureInfo.InvariantCulture).Trim() + "</y>");
				myBaseFile = myBaseFile.Replace("<z>" + AttachPoint+ "</z>", "<z>" + Convert.ToString(z, System.Globalization.CultureInfo.InvariantCulture).Trim() + "</z>");

				// The group placeholder is swapped only when both StrGroup and GroupToAdd are
				// given; a present group with no GroupToAdd keeps its placeholder text in the
				// file.
				if (! (StrGroup == "" | GroupToAdd == ""))
				{
					myBaseFile = myBaseFile.Replace(StrGroup, GroupToAdd);
				}
			}
			else  //azzero la traslazione del filetto a cui è attaccato il gruppo
			{
				myBaseFile = myBaseFile.Replace("<x>" + AttachPoint+ "</x>", "<x>0.0</x>");
				myBaseFile = myBaseFile.Replace("<y>" + AttachPoint+ "</y>", "<y>0.0</y>");
				myBaseFile = myBaseFile.Replace("<z>" + AttachPoint+ "</z>", "<z>0.0</z>");

				// An absent group always loses its placeholder, even when no GroupToAdd was
				// passed, so the template never keeps an unresolved tag for it.
				if (StrGroup != "")
				{
					myBaseFile = myBaseFile.Replace(StrGroup, "");
				}
			}
		}
	}
}
