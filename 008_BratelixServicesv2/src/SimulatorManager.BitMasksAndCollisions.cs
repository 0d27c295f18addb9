/*
 * Generates the simulator's collision description and holds small helpers for bit masks and scene
 * text. GeneraFileCollisioni writes collision.xml in the SimulModel\CollisionModel folder under
 * Main.gSysFolder. It reads instance flags such as MachineType, the Array*Exist flags,
 * XBLADE/YBLADE and the rail and corrector data to decide which items to add. For each item it
 * usually calls CopyCollisionFile, which puts a per-object copy of a .csx model in the same
 * folder, and then appends a resource snippet that refers to that object. RemoveLightObjects
 * strips or swaps geometry references in a scene text when LightSimulation is set. The bit helpers
 * round-trip an int through a 32-bit BitArray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Bratelix.Services.v2.My.Resources;
using Microsoft.VisualBasic;
using RalneVo.ProgList.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;

namespace Bratelix.Services.v2
{

	public partial class SimulatorManager
	{

		/// <summary>
		/// Tests one bit of Mask by building a mask with only bit BitNumber set (bit 0 is the least
		/// significant) and ANDing the two. For example, BitNumber 3 gives 8, so a Mask of 12
		/// returns true and a Mask of 4 returns false. BitNumber must be 0 to 31, or BitArray.Set
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		internal bool GetBitInsideMask(int BitNumber, int Mask)
		{
			// Starts from zero so the result holds only the requested bit.
			int Mask2 = 0;
			this.GetBitMask(BitNumber, true, ref Mask2);
			if ((Mask2 & Mask) != 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets or clears bit Index of MaskBit and leaves the other 31 bits unchanged. For example,
		/// Index 1 with Value true turns 4 into 6, and with Value false it turns 6 back into 4.
		/// </summary>
		internal void GetBitMask(int Index, bool Value, ref int MaskBit)
		{
			BitArray myBA = this.GetBitArrayMask(MaskBit);
			myBA.Set(Index, Value);
			MaskBit = this.GetInt32(myBA);
		}

		/// <summary>
		/// The one-element int array gives a BitArray of exactly 32 bits, with index 0 being the
		/// least significant bit of myInt.
		/// </summary>
		public BitArray GetBitArrayMask(int myInt)
		{
			int[] myIntArray = new int[]
			{
				myInt
			};
			return new BitArray(myIntArray);
		}

		/// <summary>
		/// CopyTo packs the bits into ints starting at array[0], so a 32-bit BitArray fills only
		/// the first element. Only that element is returned, and bits past 32 are dropped.
		/// </summary>
		public int GetInt32(BitArray myBA)
		{
			int[] array = new int[2];
			myBA.CopyTo(array, 0);
			return array[0];
		}

		/// <summary>
		/// Returns the text unchanged when LightSimulation is 0. Otherwise every matching
		/// geometry-uri entry for the listed models is emptied. The array8 model is instead pointed
		/// at its _Hidden variant. Matches are case-sensitive and include the surrounding tags, so
		/// a reference written any other way is left as it is.
		/// </summary>
		private string RemoveLightObjects(string sFile)
		{
			if (this.LightSimulation != 0)
			{
				sFile = Strings.Replace(sFile, "<geometry-uri>array8_base.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>array8_piston.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				// Because the whole tag is matched, this does not touch array8_base.wrl or
				// array8_piston.wrl. The order of these replacements therefore does not change the
				// result.
				sFile = Strings.Replace(sFile, "<geometry-uri>array8.wrl</geometry-uri>", "<geometry-uri>array8_Hidden.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>plint_H10_19.38.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>plint_H10_22.43.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>plint_H10_22.32.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>Mill2H20Support.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>AspH20.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>Mill2H20DustExtraction.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>AspH10.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>Mill2H10DustExtraction.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>AspH30.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>Mill2H30DustExtraction.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>../logo/logoBratelix.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>../logo/logoBratelix.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				sFile = Strings.Replace(sFile, "<geometry-uri>DrillStroke.wrl</geometry-uri>", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
			}
			return sFile;
		}

		private void GeneraFileCollisioni()
		{
			// Integer overflow anywhere in this block throws OverflowException instead of
			// wrapping. This includes the cast of the rail count to short.
			checked
			{
				string FilePath = Main.gSysFolder + "\\SimulModel\\CollisionModel\\";
				string collisionFileName = FilePath + "collision.xml";
				// Append is false, so each run overwrites collision.xml. The CollisionModel folder
				// must already exist, because StreamWriter does not create directories. The
				// finally block closes the writer even when a later step throws, which leaves a
				// partial file behind.
				StreamWriter streamWriter = new StreamWriter(collisionFileName, false);
				try
				{
				streamWriter.Write(Resources.sCollisionFileHead);
				streamWriter.Write("\r\n");
				// Machine type 9999 always gets the first clamp, the central plane and the plinth.
				// The items after that depend on its option flags.
				if (this.MachineType == 9999)
				{
					// The source name CXP_clamp_upper_XXX.csx becomes CXP_clamp_upper_001.csx in
					// the collision folder, and every "pathname" inside the copy becomes the given
					// object path.
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\axe_x\\CXP_clamp_upper_XXX.csx", "001", "XXX", "workbed.Clamp_Piece_1.upper");
					// Every capital X in the clamp snippet is replaced, not only a placeholder
					// sequence. The snippet text must contain no other capital X.
					streamWriter.Write(Strings.Replace(Resources.sCollisionCXP_Clamp, "X", "1", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\CXP_central_mobile.csx", "", "", "workbed.central_plane");
					streamWriter.Write(Resources.sCollisionCXP_central_mobile);
					streamWriter.Write("\r\n");
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\CXP_plinth.csx", "", "", "workbed.plinth");
					streamWriter.Write(Resources.sCollisionCXP_workbed);
					streamWriter.Write("\r\n");
					if (this.DoublePinsir)
					{
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\axe_x\\CXP_clamp_upper_XXX.csx", "002", "XXX", "workbed.Clamp_Piece_2.upper");
						streamWriter.Write(Strings.Replace(Resources.sCollisionCXP_Clamp, "X", "2", 1, -1, CompareMethod.Binary));
						streamWriter.Write("\r\n");
					}
					if (this.Aligner_Model == 1)
					{
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\CXP_aligner.csx", "", "", "workbed.piece_aligner.aligner");
						streamWriter.Write(Resources.sCollisionCXP_aligner);
						streamWriter.Write("\r\n");
					}
					if (this.ToolSetter_Model == 1)
					{
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\CXP_toolsetter.csx", "", "", "workbed.toolsetter");
						streamWriter.Write(Resources.sCollisionCXP_toolsetter);
						streamWriter.Write("\r\n");
					}
					if (this.Elman2Exist)
					{
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\mill\\CXP_spindle.csx", "", "", "workbed.axe_y.axe_z.mill.elman");
						streamWriter.Write(Strings.Replace(Resources.sCollisionEmlan5X, "", "workbed.axe_y.axe_z.mill.spindle", 1, -1, CompareMethod.Binary));
						streamWriter.Write("\r\n");
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\mill\\CXP_dustextraction_mobile.csx", "", "", "workbed.axe_y.axe_z.mill.dustextraction");
						streamWriter.Write(Resources.sCollisionCXP_dustextraction);
						streamWriter.Write("\r\n");
					}
					if (this.Thorn)
					{
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\drill_head\\thorn\\thorn.csx", "", "", "workbed.axe_y.axe_z.mill.thorn.mobile");
						streamWriter.Write(Resources.sCollisionThorn);
						streamWriter.Write("\r\n");
					}
					if (this.Array4Exist)
					{
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\array4_pos_CXP\\CXP_array_4pos_mobile.csx", "", "", "workbed.array4.mobile");
						streamWriter.Write(Resources.sCollisionCXP_array4);
						streamWriter.Write("\r\n");
					}
				}
				// These machine-type checks are independent ifs. A value matches only its own
				// block, and a type with no block adds nothing here.
				if (this.MachineType == 50)
				{
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\Mill\\5XMill.csx", "", "", "workbed.axe_x.axe_y.axe_z.mill2.spindle");
					streamWriter.Write(Strings.Replace(Resources.sCollisionEmlan5X, "", "workbed.axe_x.axe_y.axe_z.mill2.spindle", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				if (this.MachineType == 500)
				{
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\Mill\\5XMill.csx", "", "", "workbed.axe_x.axe_y.axe_z.mill.spindle");
					streamWriter.Write(Strings.Replace(Resources.sCollisionEmlan5X, "", "workbed.axe_x.axe_y.axe_z.mill.spindle", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				if (this.MachineType == MT)
				{
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\500mt_array_pieces\\Copertura.csx", "", "", "workbed.array12_pos.Copertura");
					streamWriter.Write(Strings.Replace(Resources.sCollisionCopertura, "", "workbed.array12_pos.Copertura", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				if (this.MachineType == 350)
				{
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\Mill\\5XMill.csx", "", "", "workbed.axe_x.axe_y.axe_z.mill.spindle");
					streamWriter.Write(Strings.Replace(Resources.sCollisionEmlan5X, "", "workbed.axe_x.axe_y.axe_z.mill.spindle", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				if (this.MachineType == 80)
				{
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\plinth_h80_2131.csx", "", "", "workbed.plinth");
					streamWriter.Write(Strings.Replace(Resources.sCollisionH80Plinth, "", "workbed.plinth", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\arrayH80_15pos\\Copertura15_h80.csx", "", "", "workbed.arrayH80.copertura");
					streamWriter.Write(Strings.Replace(Resources.sCollisionH80Copertura, "", "workbed.arrayH80.copertura", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				if (this.Array24LatExist)
				{
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\rotary24_pos_lat\\opening24lat.csx", "", "", "workbed.rotary24.opening");
					streamWriter.Write(Strings.Replace(Resources.sCollisionMag, "rotary", "workbed.rotary24.opening", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				if (this.Array24BackExist)
				{
					this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\rotary24_pos_back\\opening24back.csx", "", "", "workbed.axe_x.rotary24.opening");
					streamWriter.Write(Strings.Replace(Resources.sCollisionMag, "rotary", "workbed.axe_x.rotary24.opening", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				// Index keeps the saw number for the snippet written in the saw loop below.
				int Index = 0;
				if (this.Array18Exist)
				{
					// The opening model depends on the machine type: 200 uses the H200 file, 300
					// and 350 use the H350 file, and any other type uses the generic rotary18
					// file. All three map to the same object path and snippet.
					int machineType = this.MachineType;
					switch (machineType)
					{
					case 200:
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\rotary18_pos_H200\\opening.csx", "", "", "workbed.axe_x.rotary18.opening");
						break;
					case 300:
					case 350:
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\rotary18_pos_H350\\opening.csx", "", "", "workbed.axe_x.rotary18.opening");
						break;
					default:
						this.CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\tool_changer\\rotary18_pos\\opening18back.csx", "", "", "workbed.axe_x.rotary18.opening");
						break;
					}
					streamWriter.Write(Strings.Replace(Resources.sCollisionMag, "rotary", "workbed.axe_x.rotary18.opening", 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
				}
				// The four field snippets are written for every configuration.
				streamWriter.Write(Strings.Replace(Resources.sCollisionFieldS, "", "workbed.fields.fields", 1, -1, CompareMethod.Binary));
				streamWriter.Write("\r\n");
				streamWriter.Write(Strings.Replace(Resources.sCollisionFieldA, "", "workbed.fields.field_A", 1, -1, CompareMethod.Binary));
				streamWriter.Write("\r\n");
				streamWriter.Write(Strings.Replace(Resources.sCollisionFieldT, "", "workbed.fields.field_T", 1, -1, CompareMethod.Binary));
				streamWriter.Write("\r\n");
				streamWriter.Write(Strings.Replace(Resources.sCollisionFieldR, "", "workbed.fields.field_mirror", 1, -1, CompareMethod.Binary));
				streamWriter.Write("\r\n");
				// The section markers are XML comments inside collision.xml, so they do not add
				// collision items.
				streamWriter.Write("<!-- RAIL ITEM -->");
				int num = 1;
				// When the rail count is 0, the loop below does not run and no rails or carriages
				// are written.
				short num2 = (short)(this.gRailsPar.GlobalBenchParameters.RailsNumber_SA + this.gRailsPar.GlobalBenchParameters.RailsNumber_TR);
				for (int i = num; i <= num2; i++)
				{
					string FileName2 = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\" + this.sRailUsed;
					// Conversion.Str puts a leading space before positive numbers, so Trim is
					// needed here. For example, rail 3 gives the object path
					// workbed.rails.rail_3.rail.
					string FileName3 = "workbed.rails.rail_" + Strings.Trim(Conversion.Str(i)) + ".rail";
					// XXX in the rail model's file name is replaced by the rail number, so each
					// rail gets its own file. The source name in sRailUsed therefore needs that
					// placeholder.
					this.CopyCollisionFile(FileName2, Strings.Trim(Conversion.Str(i)), "XXX", FileName3);
					streamWriter.Write(Strings.Replace(Resources.sCollisionRail, "rail_XXX", FileName3, 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
					if (this.PianiFX)
					{
						int num3 = 1;
						int carriagesNumber = this.CarriagesNumber;
						for (int j = num3; j <= carriagesNumber; j++)
						{
							string FileName4 = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\fx_carriage_XXX_YYY.csx";
							string FileName5 = string.Concat(new string[]
							{
							"workbed.rails.rail_",
							Strings.Trim(Conversion.Str(i)),
							".Carriage_",
							Strings.Trim(Conversion.Str(j))
							});
							// Rail 3 with carriage 2 turns fx_carriage_XXX_YYY.csx into
							// fx_carriage_3_2.csx, with the object path
							// workbed.rails.rail_3.Carriage_2.
							this.CopyCollisionFile(FileName4, Strings.Trim(Conversion.Str(i)) + "_" + Strings.Trim(Conversion.Str(j)), "XXX_YYY", FileName5);
							string value = Strings.Replace(Resources.sCollisionCarriage, "Carriage_XXX_YYY", FileName5, 1, -1, CompareMethod.Binary);
							streamWriter.Write(value);
							streamWriter.Write("\r\n");
						}
					}
				}
				streamWriter.Write("<!-- RAIL POD -->");
				streamWriter.Write(Resources.sCollisionPods);
				streamWriter.Write("\r\n");
				streamWriter.Write("<!-- VERTICAL DRILL ITEM -->");
				int num4 = 1;
				// Writes 35 vertical drill entries, numbered 001 to 035.
				do
				{
					string drillNumber = Strings.Trim(Conversion.Str(num4));
					// Pads the number with zeros to three digits, so 7 becomes 007.
					while (Strings.Len(drillNumber) < 3)
					{
						drillNumber = "0" + drillNumber;
					}
					streamWriter.Write(Strings.Replace(Resources.sCollisionVerticalDrill, "XXX", drillNumber, 1, -1, CompareMethod.Binary));
					streamWriter.Write("\r\n");
					num4++;
				}
				while (num4 <= 35);
				streamWriter.Write("<!-- HORIZONTAL DRILL ITEM BODY-->");
				int num5;
				// Setting k to num5 + 1 steps k by one, so the five cases of the switch run in
				// order.
				for (int k = 1; k <= 5; k = num5 + 1)
				{
					string drillId = "";
					string modelId = "";
					string modelFile = "";
					// Drills 062 and 063 reuse the 061 model and 072 reuses the 071 model. drillId
					// is the drill id and modelId is the part of the source file name it replaces.
					// For example, 062 turns odrill_061.csx into odrill_062.csx.
					int num6 = k;
					switch (num6)
					{
					case 1:
						drillId = "061";
						modelId = "061";
						modelFile = Main.gSysFolder + "\\SimulModel\\drill_head\\odrill\\odrill_061.csx";
						break;
					case 2:
						drillId = "062";
						modelId = "061";
						modelFile = Main.gSysFolder + "\\SimulModel\\drill_head\\odrill\\odrill_061.csx";
						break;
					case 3:
						drillId = "071";
						modelId = "071";
						modelFile = Main.gSysFolder + "\\SimulModel\\drill_head\\odrill\\odrill_071.csx";
						break;
					case 4:
						drillId = "072";
						modelId = "071";
						modelFile = Main.gSysFolder + "\\SimulModel\\drill_head\\odrill\\odrill_071.csx";
						break;
					case 5:
						drillId = "063";
						modelId = "061";
						modelFile = Main.gSysFolder + "\\SimulModel\\drill_head\\odrill\\odrill_061.csx";
						break;
					}
					string objectPath;
					// Machine types 50 and 500 hang the drills under axe_z2. Type 9999 uses the
					// mill's drill head without axe_x, and every other type uses
					// axe_x.axe_y.axe_z.drill_head.
					switch (this.MachineType)
					{
					case 50:
					case 500:
						objectPath = "workbed.axe_x.axe_y.axe_z2.odrill_" + Strings.Trim(drillId);
						this.CopyCollisionFile(modelFile, Strings.Trim(drillId), modelId, objectPath);
						break;
					default:
						if (this.MachineType != 9999)
						{
							objectPath = "workbed.axe_x.axe_y.axe_z.drill_head.odrill_" + Strings.Trim(drillId);
							// The drill id replaces modelId in the file name, so each drill
							// gets its own copied model file.
							this.CopyCollisionFile(modelFile, Strings.Trim(drillId), modelId, objectPath);
						}
						else
						{
							objectPath = "workbed.axe_y.axe_z.mill.drill_head.odrill_" + Strings.Trim(drillId);
							this.CopyCollisionFile(modelFile, Strings.Trim(drillId), modelId, objectPath);
						}
						break;
					}
					// The full object path must replace odrill_XXX before XX is replaced. If XX
					// went first, odrill_XXX would become odrill_061X and the path would no longer
					// match. The second Replace changes every remaining XX in the snippet.
					string NewString = Strings.Replace(Resources.sCollisionHorizontalDrill, "odrill_XXX", objectPath, 1, -1, CompareMethod.Binary);
					NewString = NewString.Replace("XX", drillId);
					streamWriter.Write(NewString);
					streamWriter.Write("\r\n");
					num5 = k;
				}
				streamWriter.Write("<!-- INTEGRATED SAW -->");
				for (int l = 1; l <= 2; l++)
				{
					// Saw 1 needs XBLADE and saw 2 needs YBLADE. If neither is set, only the
					// section marker is written.
					if ((l == 1 && this.XBLADE) | (l == 2 && this.YBLADE))
					{
						// The loop counter gives saw_001.csx or saw_002.csx. Because the search
						// text is empty, CopyCollisionFile keeps that name for the copy.
						string text7 = Main.gSysFolder + "\\SimulModel\\drill_head\\saw\\saw_00" + Strings.Trim(Conversion.Str(l)) + ".csx";
						switch (this.MachineType)
						{
						case 50:
						case 500:
							this.CopyCollisionFile(text7, Strings.Trim(Conversion.Str(l)), "", "workbed.axe_x.axe_y.axe_z2.saw_00" + Strings.Trim(Conversion.Str(l)));
							break;
						default:
							if (this.MachineType != 9999)
							{
								this.CopyCollisionFile(text7, Strings.Trim(Conversion.Str(l)), "", "workbed.axe_x.axe_y.axe_z.drill_head.saw_00" + Strings.Trim(Conversion.Str(l)));
							}
							else
							{
								this.CopyCollisionFile(text7, Strings.Trim(Conversion.Str(l)), "", "workbed.axe_y.axe_z.mill.drill_head.saw_00" + Strings.Trim(Conversion.Str(l)));
							}
							break;
						}
						// Saw 1 writes index 161 and saw 2 writes index 162 into the snippet.
						int num7 = l;
						if (num7 != 1)
						{
							if (num7 == 2)
							{
								Index = 162;
							}
						}
						else
						{
							Index = 161;
						}
						streamWriter.Write(Strings.Replace(Resources.sCollisionSaw, "XXX", Strings.Trim(Conversion.Str(Index)), 1, -1, CompareMethod.Binary));
						streamWriter.Write("\r\n");
					}
				}
				streamWriter.Write("<!-- TOOLS CHANCERS -->");
				// Checks correctors 230 to 999 of GetParCorrector(0), so that Corrector array
				// needs at least 1000 entries. Only correctors with a nonzero RelativeSpindle get
				// an entry. The tool number written is the index plus one, in the range 231 to
				// 1000.
				int correctorIndex = 230;
				do
				{
					if (this.gWoodTech.GetParCorrector(0).Corrector[correctorIndex].RelativeSpindle != 0)
					{
						streamWriter.Write(Strings.Replace(Resources.sCollisionTool, "XXX", Strings.Trim(Conversion.Str(correctorIndex + 1)), 1, -1, CompareMethod.Binary));
						streamWriter.Write("\r\n");
					}
					correctorIndex++;
				}
				while (correctorIndex <= 999);
				streamWriter.Write(Resources.sCollisionFileHead_End);
				streamWriter.Write("\r\n");
				}
				finally
				{
					streamWriter.Close();
				}
			}
		}

		/// <summary>
		/// Reads the whole source model and replaces every case-sensitive "pathname" with
		/// newObjectName. It writes the result to the CollisionModel folder and overwrites any file
		/// of the same name. The new file name is the source file name with sObjectToRemove
		/// replaced by IdObjectToInsert. With an empty sObjectToRemove the copy keeps the source
		/// name. A missing source file throws before anything is written.
		/// </summary>
		private void CopyCollisionFile(string FileName, string IdObjectToInsert, string sObjectToRemove, string newObjectName)
		{
			string FilePath = Main.gSysFolder + "\\SimulModel\\CollisionModel\\";
			// Only the file name part is changed. The folder of the source path is discarded.
			string Value = Strings.Replace(Path.GetFileName(FileName), sObjectToRemove, IdObjectToInsert, 1, -1, CompareMethod.Binary);
			StreamReader streamReader = new StreamReader(FileName);
			string Value2;
			try
			{
				// The reader is closed before the target is opened, so a copy back onto its own
				// source file does not hit an open handle.
				Value2 = streamReader.ReadToEnd();
			}
			finally
			{
				streamReader.Close();
			}
			Value2 = Strings.Replace(Value2, "pathname", newObjectName, 1, -1, CompareMethod.Binary);
			StreamWriter streamWriter = new StreamWriter(FilePath + Value, false);
			try
			{
				streamWriter.Write(Value2);
			}
			finally
			{
				streamWriter.Close();
			}
		}

    }
    
    /// <summary>
    /// The members have no explicit values, so they number upward from NotWorked = 0 to
    /// VerticalDrillBoringHead = 11 in declaration order. Inserting a member in the middle shifts
    /// every later value.
    /// </summary>
    public enum SemaWorkType
	{

		NotWorked,

		PieceDimension,

		VerticalMill,

		VerticalPocket,

		VerticalDrill,

		VerticalDrillAxe,

		HorizontalDrill,

		HorizontalDrillAxe,

		Lamello,

		Pocket,

		BladeCut,

		VerticalDrillBoringHead
	}

	internal enum RadiusCompensation
	{
		LeftCompensation = 1,
		/// <summary>
		/// RightCompensation has the value 2, one more than LeftCompensation just above it, even
		/// though NoCompensation is listed last with 0.
		/// </summary>
		RightCompensation,
		NoCompensation = 0
	}
}
