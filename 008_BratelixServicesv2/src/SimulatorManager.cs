/*
 * Generates the simulation model XML files for an H10 machine from embedded resource templates and
 * writes each one under Main.gSysFolder. The machine file comes first, then the workbed type
 * table, then the X, Y and Z axis files, and last the mill2 file. For each file, placeholders are
 * replaced with resource text, or AttachGroup is called with a flag, three offsets, the template
 * passed by ref, a group name and a placeholder with its replacement. The offsets come from
 * gWoodTech head and corrector parameters combined with instance position fields. Each axis
 * template receives the attach frame named after the next axis, which chains the files.
 */
using System;
using System.IO;
using Bratelix.Algoritmic.v2;
using Microsoft.VisualBasic;
using FileSystem = Microsoft.VisualBasic.FileIO.FileSystem;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
namespace Bratelix.Services.v2
{
public partial class SimulatorManager
{
/// <summary>
/// Returns nothing; the only results are the files written, and it reads instance state such as
/// H10Type, LightSimulation, LoaderExists and the position fields, which must be set before the
/// call.
/// </summary>
private void H10()
{
	double offsetX;
	double axeXPos;
	double offsetY;
	double offsetZ;
	// Buffer reused for every template in turn; it starts empty, so an H10Type outside the four
	// listed cases leaves it empty through the workbed stage.
	string WBTableName;
	string filename = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
	// Template text whose [machinetype] placeholder is filled below before it is written to
	// machine.xml.
	string fileString = Bratelix.Services.v2.My.Resources.Resources.machine;
	WBTableName = "";
	// Each base offset adds the first head's Offs0 value to the first spindle's corrector on the
	// same axis; these sums feed every position computed below.
	offsetX = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
	offsetY = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
	offsetZ = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
	// Shifts offsetY by type; for example, Offs0Y 100 plus CorrectorY 5 gives 105, and type 1938
	// adds 2160 - 300 = 1860 for 1965. Any other type adds nothing.
	switch (H10Type)
	{
		case 2243:
		case 2232:
			offsetY += 2160;
			break;
		case 1938:
			offsetY += 2160 - 300;
			break;
		case 1638:
			offsetY += 2160 - 600;
			break;
	}
	// Keeps the X offset for the f_axe_x frame; offsetX is not reassigned afterwards, so the two
	// stay equal.
	axeXPos = offsetX;
	fileString = fileString.Replace("[machinetype]", Bratelix.Services.v2.My.Resources.Resources.sH10_2232_table);
	// Files are written only when the target directory exists, and otherwise skipped silently;
	// StreamWriter creates the file or overwrites an existing one.
	if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
	{
		fileString = RemoveLightObjects(fileString);
		StreamWriter writefile = new StreamWriter(filename);
		writefile.Write(fileString);
		writefile.Close();
	}
	// Picks the workbed table template per type; the switch has no default, so unlisted types keep
	// the empty string.
	switch (H10Type)
	{
		case 2232:
			WBTableName = Bratelix.Services.v2.My.Resources.Resources.H10_type_table;
			break;
		case 2243:
			WBTableName = Bratelix.Services.v2.My.Resources.Resources.H10_2243_type_table;
			break;
		case 1938:
			WBTableName = Bratelix.Services.v2.My.Resources.Resources.H10_1938_type_table;
			break;
		case 1638:
			WBTableName = Bratelix.Services.v2.My.Resources.Resources.H10_1638_type_table;
			break;
	}
	// Reassigned before the workbed buffer is written, so the next write goes to the router type
	// table path instead of machine.xml.
	filename = Main.gSysFolder + @"\SimulModel\workbed\router_type_table\H10_type_table.xml";
	double YAxeHeight = 0;
	// YAxeHeight is nonzero only when the first field's YField is 1, and then its per-type values
	// 2160, 1860 and 1560 match the amounts added to offsetY above.
	switch (gWoodTech.ParMachine[0].Fields[0].YField)
	{
		case 1:
			switch (H10Type)
			{
				case 2232:
				case 2243:
					YAxeHeight = 2160;
					break;
				case 1938:
					YAxeHeight = 1860;
					break;
				case 1638:
					YAxeHeight = 1560;
					break;
			}
			break;
		default:
			YAxeHeight = 0;
			break;
	}
	double dx = 0;
	double dy = 0;
	double dz = 0;
	// These two calls pass YAxeHeight in the second offset slot while dx and dy are still 0.
	AttachGroup(true, YAxeHeight, dx, dy, ref WBTableName, "f_pezzo", "", "", "", "");
	AttachGroup(true, YAxeHeight, dx, dy, ref WBTableName, "attach_pod", "", "", "", "");
	// Each accessory offset is the base offset minus the accessory's own position; X and Y cross
	// over, dx coming from Y values and dy from X values, and all are passed in the order dx, dz,
	// dy. For example, offsetY 1965 and PosYArray16 400 give dx = 1565.
	dx = offsetY - PosYArray16;
	// The vertical offset also subtracts the spindle's Pistone2, so a larger Pistone2 lowers the
	// attached group.
	dz = -offsetZ + PosZArray16 - gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
	dy = offsetX - PosXArray16;
	// Without a loader, a single array16 group is attached, flagged by ArrayH10_Exist. With a
	// loader, a type-specific loader array resource takes the same slot, and both array16_2
	// placeholders are filled with hidden resources and a false flag.
	if (!LoaderExists)
	{
		// LightSimulation 0 selects the full resource, and any other value selects the _Hidden
		// variant; the same pattern repeats for every accessory below.
		if (LightSimulation == 0)
		{
			AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16, "", "");
		}
		else
		{
			AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_Hidden, "", "");
		}
	}
	else
	{
		switch (H10Type)
		{
			case 1638:
				if (LightSimulation == 0)
				{
					AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray6_Loader, "", "");
				}
				else
				{
					AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray6_Loader_Hidden, "", "");
				}
				break;
			case 1938:
				if (LightSimulation == 0)
				{
					AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray6_19_Loader, "", "");
				}
				else
				{
					AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray6_19_Loader_Hidden, "", "");
				}
				break;
			case 2232:
			case 2243:
				if (LightSimulation == 0)
				{
					AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_Loader, "", "");
				}
				else
				{
					AttachGroup(ArrayH10_Exist, dx, dz, dy, ref WBTableName, "attach_array16", "[array16_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_Loader_Hidden, "", "");
				}
				break;
		}
		AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_3_Hidden, "", "");
		AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_2_Hidden, "", "");
	}
	dx = offsetY - PosYArray16_2;
	dz = -offsetZ + PosZArray16_2 - gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
	dy = offsetX - PosXArray16_2;
	// Runs only without a loader, because the loader branch above has already filled both
	// [array16_2_pos] and [array16_3_pos].
	if (!LoaderExists)
	{
		switch (H10Type)
		{
			case 1638:
				if (LightSimulation == 0)
				{
					// For type 1638, Array16_3Long only decides whether the flag is Array16_3Exist
					// or false; the resource is sArray16_4 in both cases.
					if (Array16_3Long)
					{
						AttachGroup(Array16_3Exist, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_4, "", "");
					}
					else
					{
						AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_4, "", "");
					}
					AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_2, "", "");
				}
				else
				{
					if (Array16_3Long)
					{
						AttachGroup(Array16_3Exist, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_4_Hidden, "", "");
					}
					else
					{
						AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_4_Hidden, "", "");
					}
					AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_2_Hidden, "", "");
				}
				break;
			case 1938:
				if (LightSimulation == 0)
				{
					AttachGroup(Array16_3Exist, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_3, "", "");
					AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_2, "", "");
				}
				else
				{
					AttachGroup(Array16_3Exist, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_3_Hidden, "", "");
					AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_2_Hidden, "", "");
				}
				break;
			// For the 22xx types, the Array16_2Exist flag goes to [array16_2_pos], while
			// [array16_3_pos] gets false; type 1938 does the reverse.
			case 2232:
			case 2243:
				if (LightSimulation == 0)
				{
					AttachGroup(Array16_2Exist, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_2, "", "");
					AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_3, "", "");
				}
				else
				{
					AttachGroup(Array16_2Exist, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_2_Hidden, "", "");
					AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array16_2", "[array16_3_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray16_3_Hidden, "", "");
				}
				break;
		}
	}
	dx = offsetY - PosYArray10_Left;
	dz = -offsetZ + PosZArray10_Left - gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
	dy = offsetX - PosXArray10_Left;
	// Model 0 attaches mod1 with a false flag, and model 1 attaches with a true flag, using mod1
	// when MagH10LeftModel is 0 and mod2 otherwise. Other model values make no call.
	switch (Array10Left_Model)
	{
		case 0:
			if (LightSimulation == 0)
			{
				AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array10_Left", "[array10_Left_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Left_mod1, "", "");
			}
			else
			{
				AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array10_Left", "[array10_Left_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Left_mod1_Hidden, "", "");
			}
			break;
		case 1:
			if (MagH10LeftModel == 0)
			{
				if (LightSimulation == 0)
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Left", "[array10_Left_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Left_mod1, "", "");
				}
				else
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Left", "[array10_Left_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Left_mod1_Hidden, "", "");
				}
			}
			else
			{
				if (LightSimulation == 0)
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Left", "[array10_Left_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Left_mod2, "", "");
				}
				else
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Left", "[array10_Left_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Left_mod2_Hidden, "", "");
				}
			}
			break;
	}
	dx = offsetY - PosYArray10_Right;
	dz = -offsetZ + PosZArray10_Right - gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
	dy = offsetX - PosXArray10_Right;
	// Same selection as the left array, driven by Array10Right_Model and MagH10RightModel.
	switch (Array10Right_Model)
	{
		case 0:
			if (LightSimulation == 0)
			{
				AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array10_Right", "[array10_Right_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Right_mod1, "", "");
			}
			else
			{
				AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_array10_Right", "[array10_Right_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Right_mod1_Hidden, "", "");
			}
			break;
		case 1:
			if (MagH10RightModel == 0)
			{
				if (LightSimulation == 0)
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Right", "[array10_Right_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Right_mod1, "", "");
				}
				else
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Right", "[array10_Right_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Right_mod1_Hidden, "", "");
				}
			}
			else
			{
				if (LightSimulation == 0)
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Right", "[array10_Right_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Right_mod2, "", "");
				}
				else
				{
					AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_array10_Right", "[array10_Right_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_Right_mod2_Hidden, "", "");
				}
			}
			break;
	}
	dx = offsetY - PosYArrayCuffia;
	dz = -offsetZ + PosZArrayCuffia - gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
	dy = offsetX - PosXArrayCuffia;
	if (LightSimulation == 0)
	{
		// The flag is true only when ArrayCuffiaPosition equals 2.
		AttachGroup(ArrayCuffiaPosition == 2, dx, dz, dy, ref WBTableName, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH10, "", "");
	}
	else
	{
		AttachGroup(ArrayCuffiaPosition == 2, dx, dz, dy, ref WBTableName, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH10_Hidden, "", "");
	}
	dx = offsetY - ToolSetterY;
	dz = -offsetZ + ToolSetterZ - gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
	dy = offsetX - ToolSetterX;
	// Models 0 and 2 both use the laser resource and differ only in the flag, model 1 uses the
	// sensor resource, and any other value attaches nothing.
	switch (ToolSetter_Model)
	{
		case 0:
			AttachGroup(false, dx, dz, dy, ref WBTableName, "attach_toolsetter", "[Toolsetter_Pos]", Bratelix.Services.v2.My.Resources.Resources.sToolsetter_Laser, "", "");
			break;
		case 1:
			AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_toolsetter", "[Toolsetter_Pos]", Bratelix.Services.v2.My.Resources.Resources.sToolsetter_Sensor, "", "");
			break;
		case 2:
			AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_toolsetter", "[Toolsetter_Pos]", Bratelix.Services.v2.My.Resources.Resources.sToolsetter_Laser, "", "");
			break;
	}
	// Reference frames take no head offset: they use ZeroY, ZeroZ and ZeroX, adjusted by the field
	// offsets of Fields[0] or Fields[1].
	dx = ZeroY - gWoodTech.ParMachine[0].Fields[1].NField.OffSetY;
	dz = ZeroZ;
	dy = -ZeroX;
	AttachGroup(true, dx, dz, dy, ref WBTableName, "N1", "", "", "", "");
	dx = ZeroY;
	dz = ZeroZ;
	dy = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
	AttachGroup(true, dx, dz, dy, ref WBTableName, "M", "", "", "", "");
	// Reuses the M offsets unchanged, so attach_reference_M lands at the same place as M.
	AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_reference_M", "", "", "", "");
	dx = ZeroY - gWoodTech.ParMachine[0].Fields[1].MField.OffSetY;
	dz = ZeroZ;
	dy = -gWoodTech.ParMachine[0].Fields[1].MField.OffSetX;
	AttachGroup(true, dx, dz, dy, ref WBTableName, "M1", "", "", "", "");
	// Places S1_R1 22 units beyond M1 along dx, with zero dz and dy.
	dx = ZeroY - gWoodTech.ParMachine[0].Fields[1].MField.OffSetY + 22;
	dz = 0;
	dy = 0;
	AttachGroup(true, dx, dz, dy, ref WBTableName, "attach_reference_S1_R1", "", "", "", "");
	dy = axeXPos;
	// Attached into the workbed table, so the X axis frame is positioned there before the table is
	// written.
	AttachGroup(true, 0, 0, dy, ref WBTableName, "f_axe_x", "", "", "", "");
	if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
	{
		WBTableName = RemoveLightObjects(WBTableName);
		StreamWriter writefile = new StreamWriter(filename);
		writefile.Write(WBTableName);
		writefile.Close();
	}
	// From here the buffer holds the X axis template, which receives the f_axe_y frame at offsetY.
	WBTableName = Bratelix.Services.v2.My.Resources.Resources.axe_x_H10;
	filename = Main.gSysFolder + @"\SimulModel\axe_x\axe_x.xml";
	// The type ranges decide the geometry: 2200 to 2299 covers 2232 and 2243, 1900 to 1999 covers
	// 1938, and everything else, including 1638, falls to the last branch.
	if (H10Type >= 2200 & H10Type <= 2299)
	{
		if (LightSimulation == 0)
		{
			// Strings.Replace with start 1, count -1 and binary comparison replaces every
			// occurrence, matching case exactly.
			WBTableName = Strings.Replace(WBTableName, "[axe_x]", "<geometry-uri>axe_x_h10.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
			if (DownloaderExists)
			{
				WBTableName = Strings.Replace(WBTableName, "[clearing]", Bratelix.Services.v2.My.Resources.Resources.sClearingH10, 1, -1, CompareMethod.Binary);
			}
			else
			{
				WBTableName = Strings.Replace(WBTableName, "[clearing]", "", 1, -1, CompareMethod.Binary);
			}
			if (LoaderExists)
			{
				WBTableName = Strings.Replace(WBTableName, "[loader]", Bratelix.Services.v2.My.Resources.Resources.sLoaderH10, 1, -1, CompareMethod.Binary);
			}
			else
			{
				WBTableName = Strings.Replace(WBTableName, "[loader]", "", 1, -1, CompareMethod.Binary);
			}
		}
		else
		{
			// In light simulation, the geometry URI is left empty and the clearing and loader
			// slots are removed.
			WBTableName = Strings.Replace(WBTableName, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
			WBTableName = Strings.Replace(WBTableName, "[clearing]", "", 1, -1, CompareMethod.Binary);
			WBTableName = Strings.Replace(WBTableName, "[loader]", "", 1, -1, CompareMethod.Binary);
		}
		WBTableName = Strings.Replace(WBTableName, "[loader]", Bratelix.Services.v2.My.Resources.Resources.sLoaderH10, 1, -1, CompareMethod.Binary);
	}
	else if (H10Type >= 1900 & H10Type <= 1999)
	{
		if (LightSimulation == 0)
		{
			WBTableName = Strings.Replace(WBTableName, "[axe_x]", "<geometry-uri>axe_x_h10_19.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
			if (DownloaderExists)
			{
				WBTableName = Strings.Replace(WBTableName, "[clearing]", Bratelix.Services.v2.My.Resources.Resources.sClearingH10_19, 1, -1, CompareMethod.Binary);
			}
			else
			{
				WBTableName = Strings.Replace(WBTableName, "[clearing]", "", 1, -1, CompareMethod.Binary);
			}
			if (LoaderExists)
			{
				WBTableName = Strings.Replace(WBTableName, "[loader]", Bratelix.Services.v2.My.Resources.Resources.sLoaderH10, 1, -1, CompareMethod.Binary);
			}
			else
			{
				WBTableName = Strings.Replace(WBTableName, "[loader]", "", 1, -1, CompareMethod.Binary);
			}
		}
		else
		{
			WBTableName = Strings.Replace(WBTableName, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
			WBTableName = Strings.Replace(WBTableName, "[clearing]", "", 1, -1, CompareMethod.Binary);
			WBTableName = Strings.Replace(WBTableName, "[loader]", "", 1, -1, CompareMethod.Binary);
		}
		WBTableName = Strings.Replace(WBTableName, "[clearing]", Bratelix.Services.v2.My.Resources.Resources.sClearingH10_19, 1, -1, CompareMethod.Binary);
	}
	else
	{
		if (LightSimulation == 0)
		{
			WBTableName = Strings.Replace(WBTableName, "[axe_x]", "<geometry-uri>axe_x_h10_16.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
			if (DownloaderExists)
			{
				WBTableName = Strings.Replace(WBTableName, "[clearing]", Bratelix.Services.v2.My.Resources.Resources.sClearingH10_16, 1, -1, CompareMethod.Binary);
			}
			else
			{
				WBTableName = Strings.Replace(WBTableName, "[clearing]", "", 1, -1, CompareMethod.Binary);
			}
			if (LoaderExists)
			{
				WBTableName = Strings.Replace(WBTableName, "[loader]", Bratelix.Services.v2.My.Resources.Resources.sLoaderH10_16, 1, -1, CompareMethod.Binary);
			}
			else
			{
				WBTableName = Strings.Replace(WBTableName, "[loader]", "", 1, -1, CompareMethod.Binary);
			}
		}
		else
		{
			WBTableName = Strings.Replace(WBTableName, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
			WBTableName = Strings.Replace(WBTableName, "[clearing]", "", 1, -1, CompareMethod.Binary);
			WBTableName = Strings.Replace(WBTableName, "[loader]", "", 1, -1, CompareMethod.Binary);
		}
		WBTableName = Strings.Replace(WBTableName, "[clearing]", Bratelix.Services.v2.My.Resources.Resources.sClearingH10_19, 1, -1, CompareMethod.Binary);
	}
	dx = offsetY;
	dz = 0;
	dy = 0;
	AttachGroup(true, dx, dz, dy, ref WBTableName, "f_axe_y", "", "", "", "");
	if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
	{
		WBTableName = RemoveLightObjects(WBTableName);
		StreamWriter writefile = new StreamWriter(filename);
		writefile.Write(WBTableName);
		writefile.Close();
	}
	// The Y axis template gets its solid, or an empty solid in light simulation, and the f_axe_z
	// frame lowered by offsetZ.
	WBTableName = Bratelix.Services.v2.My.Resources.Resources.axe_y_H10;
	filename = Main.gSysFolder + @"\SimulModel\axe_y\axe_y.xml";
	dx = 0;
	dz = -offsetZ;
	dy = 0;
	if (LightSimulation == 0)
	{
		WBTableName = Strings.Replace(WBTableName, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sAxe_Y_H10, 1, -1, CompareMethod.Binary);
	}
	else
	{
		WBTableName = Strings.Replace(WBTableName, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
	}
	AttachGroup(true, dx, dz, dy, ref WBTableName, "f_axe_z", "", "", "", "");
	// Y carter geometry is inserted only when YCarter is set and LightSimulation is 0; otherwise
	// the placeholder is emptied.
	if (YCarter)
	{
		if (LightSimulation == 0)
		{
			WBTableName = Strings.Replace(WBTableName, "[ycarter]", Bratelix.Services.v2.My.Resources.Resources.sYCarterH10, 1, -1, CompareMethod.Binary);
		}
		else
		{
			WBTableName = Strings.Replace(WBTableName, "[ycarter]", "", 1, -1, CompareMethod.Binary);
		}
	}
	else
	{
		WBTableName = Strings.Replace(WBTableName, "[ycarter]", "", 1, -1, CompareMethod.Binary);
	}
	if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
	{
		WBTableName = RemoveLightObjects(WBTableName);
		StreamWriter writefile = new StreamWriter(filename);
		writefile.Write(WBTableName);
		writefile.Close();
	}
	// The Z axis template positions the second mill at PistoneLav, flagged by Elman2Exist.
	WBTableName = Bratelix.Services.v2.My.Resources.Resources.axe_z_h10;
	filename = Main.gSysFolder + @"\SimulModel\axe_z\axe_z.xml";
	dx = 0;
	dz = gWoodTech.ParCorrector[0].Spindle[0].PistoneLav;
	dy = 0;
	if (LightSimulation == 0)
	{
		AttachGroup(Elman2Exist, dx, dz, dy, ref WBTableName, "ini_pos_mill2", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sPiastraH10, "", "");
	}
	else
	{
		AttachGroup(Elman2Exist, dx, dz, dy, ref WBTableName, "ini_pos_mill2", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri, "", "");
	}
	if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
	{
		WBTableName = RemoveLightObjects(WBTableName);
		StreamWriter writefile = new StreamWriter(filename);
		writefile.Write(WBTableName);
		writefile.Close();
	}
	WBTableName = Bratelix.Services.v2.My.Resources.Resources.mill2h10;
	filename = Main.gSysFolder + @"\SimulModel\mill\mill2.xml";
	// The piston values are written with the invariant culture's number format.
	WBTableName = Strings.Replace(WBTableName, "[piston1]", gWoodTech.ParCorrector[0].Spindle[0].PistoneLav.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), 1, -1, CompareMethod.Binary);
	WBTableName = Strings.Replace(WBTableName, "[piston2]", gWoodTech.ParCorrector[0].Spindle[0].Pistone2.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), 1, -1, CompareMethod.Binary);
	// Writes the C offset as -OffsetC - 90 in invariant format; for example, OffsetC 30 becomes
	// <w>-120</w>.
	WBTableName = Strings.Replace(WBTableName, "<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[0].OffsetC - 90).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>", 1, -1, CompareMethod.Binary);
	// The indexer and C axis groups use zero offsets and are controlled only by their flags.
	AttachGroup(IndexerExist, 0, 0, 0, ref WBTableName, "empty_frame", "[indexer]", Bratelix.Services.v2.My.Resources.Resources.sIndexerH30, "", "");
	AttachGroup(AxeC_Exist, 0, 0, 0, ref WBTableName, "empty_frame", "[caxe]", Bratelix.Services.v2.My.Resources.Resources.sCAxeH10, "", "");
	// The drill head offsets negate the spindle correctors, and dz equals Offs0Z + CorrectorZ -
	// CorrZ, because offsetZ already includes the spindle corrector.
	dx = -gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
	dz = offsetZ - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
	dy = -gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
	// The first set flag among NODH, DH12, DH12_2 and DH22 selects the drill head resource. NODH
	// attaches with an empty replacement and a false flag, and when none is set the flag is NODH,
	// which is false there as well.
	if (NODH)
	{
		AttachGroup(!NODH, dx, dz, dy, ref WBTableName, "attach_drill_head", "[dh_type]", "", "", "");
	}
	else if (DH12)
	{
		AttachGroup(!NODH, dx, dz, dy, ref WBTableName, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_16_1, "", "");
	}
	else if (DH12_2)
	{
		AttachGroup(!NODH, dx, dz, dy, ref WBTableName, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_16_3, "", "");
	}
	else if (DH22)
	{
		AttachGroup(!NODH, dx, dz, dy, ref WBTableName, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_22, "", "");
	}
	else
	{
		AttachGroup(NODH, dx, dz, dy, ref WBTableName, "attach_drill_head", "[dh_type]", "", "", "");
	}
	if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
	{
		WBTableName = RemoveLightObjects(WBTableName);
		StreamWriter writefile = new StreamWriter(filename);
		writefile.Write(WBTableName);
		writefile.Close();
	}
}

}

}
