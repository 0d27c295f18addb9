/*
 * Builds the XML scene files for a machine simulation from embedded templates, with H80 and H08
 * handling two machine families. Each method repeats one sequence for every file. It loads a
 * template from Resources, fills its bracketed placeholders with geometry names or resource
 * snippets, and passes computed coordinates and a frame name to AttachGroup. It then runs the text
 * through RemoveLightObjects and writes it under Main.gSysFolder. Both methods read the private
 * fields and the gWoodTech head offsets and spindle correctors at index 0. A single xml string and
 * a single filePath are reused for every file, so each file's template and path must be set before
 * its write.
 */
using System;
using System.IO;
using Bratelix.Services.v2.My.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using RalneVo.Tecno.v2;
using FileSystem = Microsoft.VisualBasic.FileIO.FileSystem;
namespace Bratelix.Services.v2
{
	public partial class SimulatorManager
	{
		/// <summary>
		/// Machine parameter tree. Both methods read only element 0 of ParMachine, ParHead, Fields,
		/// ParCorrector, Spindle and Corrector.
		/// </summary>
		private TecParameter gWoodTech;
		private bool AxeC_Exist;
		private bool YCarter;
		/// <summary>
		/// H80 compares this with 1638 and 2138, and any other value takes the third geometry
		/// choice.
		/// </summary>
		private int H80Type;
		private bool MachineLong;
		private bool MachineBig;
		private bool MachineStartModel;
		private bool Elman2Exist;
		private bool NODH;
		private bool DH12;
		private bool DH12_2;
		/// <summary>
		/// 11 and 15 pick the array snippet in both methods. In H08, 0 also shifts the X and Y
		/// offsets, and 0 together with NODH switches the plate and mill templates.
		/// </summary>
		private int ArrayH08_Type;
		/// <summary>
		/// 1 selects the sensor snippet and 2 the laser snippet with a true flag. 0 passes the
		/// laser snippet with a false flag, and any other value makes no tool-setter call.
		/// </summary>
		private int ToolSetter_Model;
		/// <summary>
		/// Array position. A zero X passes false as the array flag, and all three values shift the
		/// array coordinates.
		/// </summary>
		private double PosXArray16;
		private double PosYArray16;
		private double PosZArray16;
		/// <summary>
		/// Tool-setter position, added to the head offsets in both methods.
		/// </summary>
		private double ToolSetterX;
		private double ToolSetterY;
		private double ToolSetterZ;
		/// <summary>
		/// When nonzero, H80 puts sCarterH80_21x31 into [carter], but only for H80Type values other
		/// than 1638 and 2138.
		/// </summary>
		private int MainHoodEnabled;
		/// <summary>
		/// When nonzero, [Dustextraction] in H80's mill file is filled, on the DH12_2 path only.
		/// </summary>
		private int DrillingHeadModel;
		/// <summary>
		/// Zero gives full geometry. Any other value swaps axis geometry, and H08's plate, for
		/// empty URIs or empty snippets.
		/// </summary>
		private int LightSimulation;
		/// <summary>
		/// Writes machine.xml, H80_type_table.xml, axe_x.xml, axe_y.xml, axe_z.xml and mill.xml, in
		/// that order.
		/// </summary>
		private void H80()
		{
			string filePath = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
			string machineXml = Resources.machine_180;
			string xml = "";
			// Head origin plus spindle corrector, negated. For example, Offs0X 100 and CorrectorX
			// 5 give -105, and headX keeps this value for the array and tool-setter X.
			double offsetX = -(double)(this.gWoodTech.ParMachine[0].ParHead[0].Offs0X + this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorX);
			// CorrectorY is subtracted before negating, so Offs0Y 200 and CorrectorY 10 give -190.
			double offsetY = -(double)(this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y - this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorY);
			// Z is not negated, and callers negate it where needed.
			double offsetZ = (double)(this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z + this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ);
			double headX = offsetX;
			// string.Replace is ordinal and replaces every occurrence, so this one substitution
			// completes the machine file.
			machineXml = machineXml.Replace("[machinetype]", Resources.sH80_typeTable);
			// The file is written only if its folder exists; otherwise it is skipped without error
			// and the method goes on. Constructing StreamWriter from a path overwrites any
			// existing file.
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				machineXml = this.RemoveLightObjects(machineXml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(machineXml);
				streamWriter.Close();
			}
			// From here on, xml and filePath are reused for the workbed type table.
			xml = Resources.H80_type_table;
			filePath = Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\H80_type_table.xml";
			// 1638 and 2138 both blank the plinth name, and every other type swaps in the 2131
			// plinth.
			if (this.H80Type == 1638)
			{
				// Start position 1 and count -1 replace every occurrence, and CompareMethod.Binary
				// makes the match case-sensitive.
				xml = Strings.Replace(xml, "plinth_h80_4x8.wrl", "", 1, -1, CompareMethod.Binary);
			}
			else
			{
				if (this.H80Type == 2138)
				{
					xml = Strings.Replace(xml, "plinth_h80_4x8.wrl", "", 1, -1, CompareMethod.Binary);
				}
				else
				{
					xml = Strings.Replace(xml, "plinth_h80_4x8.wrl", "plinth_h80_2131.wrl", 1, -1, CompareMethod.Binary);
				}
			}
			double AttachToCollision;
			// When YField is 1, the workpiece and pod frames get a first coordinate of 2160,
			// otherwise 0, and the other two coordinates stay 0.
			if (this.gWoodTech.ParMachine[0].Fields[0].YField == 1)
			{
				AttachToCollision = 2160.0;
			}
			else
			{
				AttachToCollision = 0.0;
			}
			double coord2 = 0.0;
			double coord3 = 0.0;
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "f_pezzo", "", "", "", "");
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "attach_pod", "", "", "", "");
			// With headX -105 and PosX 300 the first coordinate is 195. With offsetZ 300 and PosZ
			// 50 the second is -250. With PosY 100 the third is -112.5.
			AttachToCollision = headX + this.PosXArray16;
			coord2 = -(offsetZ - this.PosZArray16);
			coord3 = -this.PosYArray16 - 12.5;
			// 11 uses the x11 snippet, while 15 and every other value use the x15 snippet.
			if (this.ArrayH08_Type == 11)
			{
				this.AttachGroup(this.PosXArray16 != 0.0, AttachToCollision, coord2, coord3, ref xml, "attach_arrayH80", "[arrayH80]", Resources.sArrayH80_x11, "", "");
			}
			else
			{
				if (this.ArrayH08_Type == 15)
				{
					this.AttachGroup(this.PosXArray16 != 0.0, AttachToCollision, coord2, coord3, ref xml, "attach_arrayH80", "[arrayH80]", Resources.sArrayH80_x15, "", "");
				}
				else
				{
					this.AttachGroup(this.PosXArray16 != 0.0, AttachToCollision, coord2, coord3, ref xml, "attach_arrayH80", "[arrayH80]", Resources.sArrayH80_x15, "", "");
				}
			}
			// Tool-setter coordinates add the setter position to the head offsets, and Z also
			// subtracts Pistone2.
			AttachToCollision = headX + this.ToolSetterX;
			coord2 = -offsetZ + this.ToolSetterZ - this.gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
			coord3 = offsetY + this.ToolSetterY;
			int toolSetter_Model = this.ToolSetter_Model;
			if (toolSetter_Model != 0)
			{
				if (toolSetter_Model != 1)
				{
					if (toolSetter_Model == 2)
					{
						this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "attach_toolsetter", "[Toolsetter_Pos]", Resources.sToolsetter_Laser, "", "");
					}
				}
				else
				{
					this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "attach_toolsetter", "[Toolsetter_Pos]", Resources.sToolsetter_Sensor, "", "");
				}
			}
			else
			{
				this.AttachGroup(false, AttachToCollision, coord2, coord3, ref xml, "attach_toolsetter", "[Toolsetter_Pos]", Resources.sToolsetter_Laser, "", "");
			}
			// f_axe_x is placed at the negated head X origin only, without the spindle corrector.
			this.AttachGroup(true, (double)(-(double)this.gWoodTech.ParMachine[0].ParHead[0].Offs0X), 0.0, 0.0, ref xml, "f_axe_x", "", "", "", "");
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			// The X-axis file picks its geometry by H80Type. [carter] is substituted only for the
			// third type or in light mode.
			xml = Resources.axe_x_h80;
			filePath = Main.gSysFolder + "\\SimulModel\\axe_x\\axe_x.xml";
			if (this.LightSimulation == 0)
			{
				if (this.H80Type == 1638)
				{
					xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri>axe_x_h08.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
				}
				else
				{
					if (this.H80Type == 2138)
					{
						xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri>axe_x_h08_5x10.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
					}
					else
					{
						xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri>axe_x_h80_21x31.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
						if (this.MainHoodEnabled != 0)
						{
							xml = Strings.Replace(xml, "[carter]", Resources.sCarterH80_21x31, 1, -1, CompareMethod.Binary);
						}
						else
						{
							xml = Strings.Replace(xml, "[carter]", "", 1, -1, CompareMethod.Binary);
						}
					}
				}
			}
			else
			{
				// Light mode writes an empty geometry URI and removes the carter.
				xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				xml = Strings.Replace(xml, "[carter]", "", 1, -1, CompareMethod.Binary);
			}
			// [clearing] is removed in every case.
			xml = Strings.Replace(xml, "[clearing]", "", 1, -1, CompareMethod.Binary);
			AttachToCollision = offsetY;
			if (this.ArrayH08_Type == 0 | this.MachineStartModel)
			{
				AttachToCollision -= 161.5;
			}
			// f_axe_y is attached at (0, 0, Offs0Y) inside the X-axis file.
			AttachToCollision = 0.0;
			coord2 = 0.0;
			coord3 = (double)this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "f_axe_y", "", "", "", "");
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			// In the Y-axis file, f_axe_z gets a second coordinate of 292, and the other two stay
			// 0.
			xml = Resources.axe_y_h80;
			filePath = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";
			AttachToCollision = 0.0;
			coord2 = 0.0;
			coord3 = 0.0;
			if (this.LightSimulation == 0)
			{
				xml = Strings.Replace(xml, "[axe_y]", Resources.sAxe_Y_H80, 1, -1, CompareMethod.Binary);
			}
			else
			{
				xml = Strings.Replace(xml, "[axe_y]", Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
			}
			this.AttachGroup(true, AttachToCollision, coord2 + 292.0, coord3, ref xml, "f_axe_z", "", "", "", "");
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			// In the Z-axis file, the sPiastraH80 plate goes at ini_pos_mill2 with a second
			// coordinate of -26.
			xml = Resources.axe_z_h80;
			filePath = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
			AttachToCollision = 0.0;
			coord2 = -26.0;
			coord3 = 0.0;
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "ini_pos_mill2", "[piastra_mod]", Resources.sPiastraH80, "", "");
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			// The mill placeholders are formatted with the invariant culture, so decimals use a
			// period on any system locale.
			xml = Resources.millH80;
			filePath = Main.gSysFolder + "\\SimulModel\\mill\\mill.xml";
			AttachToCollision = -(double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
			coord2 = (double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
			// For example, CorrectorZ 0 gives 257.95, which is written negated as -257.95 into
			// [attach_unitz].
			coord3 = 258.2 + (double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - 0.25;
			xml = Strings.Replace(xml, "[piston1]", this.gWoodTech.ParCorrector[0].Spindle[0].PistoneLav.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), 1, -1, CompareMethod.Binary);
			xml = Strings.Replace(xml, "[attach_unitx]", Conversions.ToString(AttachToCollision, System.Globalization.NumberFormatInfo.InvariantInfo), 1, -1, CompareMethod.Binary);
			xml = Strings.Replace(xml, "[attch_unity]", Conversions.ToString(coord2, System.Globalization.NumberFormatInfo.InvariantInfo), 1, -1, CompareMethod.Binary);
			xml = Strings.Replace(xml, "[attach_unitz]", Conversions.ToString(-coord3, System.Globalization.NumberFormatInfo.InvariantInfo), 1, -1, CompareMethod.Binary);
			// With CorrectorX 5, CorrectorY 10 and CorrectorZ 0, these three placeholders become
			// 1113, -195.12 and -1050.1.
			xml = Strings.Replace(xml, "[elmanX]", Conversions.ToString(1118.0 - (double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorX, System.Globalization.NumberFormatInfo.InvariantInfo), 1, -1, CompareMethod.Binary);
			xml = Strings.Replace(xml, "[elmanY]", Conversions.ToString(-(205.12 - (double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorY), System.Globalization.NumberFormatInfo.InvariantInfo), 1, -1, CompareMethod.Binary);
			xml = Strings.Replace(xml, "[elmanZ]", Conversions.ToString(-1050.1 - (double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ, System.Globalization.NumberFormatInfo.InvariantInfo), 1, -1, CompareMethod.Binary);
			// Without a C axis, the h200 spindle is used, the C angle is OffsetC + 90 (0 gives
			// 90), and sCAxeH200 gets a true flag. With a C axis, the CXP spindle is used, the
			// angle is 0 and the flag is false.
			if (!this.AxeC_Exist)
			{
				xml = Strings.Replace(xml, "[spindle]", "mill2_h200.wrl", 1, -1, CompareMethod.Binary);
				xml = Strings.Replace(xml, "<w>offset_c</w>", "<w>" + (Conversions.ToDouble(this.gWoodTech.ParCorrector[0].Spindle[0].OffsetC.ToString().Trim()) + 90.0).ToString(System.Globalization.CultureInfo.InvariantCulture) + "</w>", 1, -1, CompareMethod.Binary);
				this.AttachGroup(true, 0.0, 0.0, 0.0, ref xml, "empty_frame", "[caxe]", Resources.sCAxeH200, "", "");
			}
			else
			{
				xml = Strings.Replace(xml, "[spindle]", "CXP_spindle.wrl", 1, -1, CompareMethod.Binary);
				xml = Strings.Replace(xml, "<w>offset_c</w>", "<w>0</w>", 1, -1, CompareMethod.Binary);
				this.AttachGroup(false, 0.0, 0.0, 0.0, ref xml, "empty_frame", "[caxe]", Resources.sCAxeH200, "", "");
			}
			AttachToCollision = 0.0;
			// Drill-head Z is -CorrZ - 266, so CorrZ 20 gives -286. Every branch passes the
			// inverse of NODH as the flag.
			coord2 = (double)(-(double)this.gWoodTech.ParCorrector[0].Corrector[0].CorrZ - 266.0);
			coord3 = 0.0;
			// DH12 is tested before DH12_2, so with both set the 16_1 head is chosen. With neither
			// set, sDH_8 is used.
			if (this.DH12)
			{
				this.AttachGroup(!this.NODH, AttachToCollision, coord2, coord3, ref xml, "attach_drill_head", "[dh_type]", Resources.sDH_16_1_H08, "", "");
			}
			else
			{
				if (this.DH12_2)
				{
					this.AttachGroup(!this.NODH, AttachToCollision, coord2, coord3, ref xml, "attach_drill_head", "[dh_type]", Resources.sDH_16_3_H08, "", "");
					// [Dustextraction] is substituted only on this DH12_2 path.
					if (this.DrillingHeadModel != 0)
					{
						xml = Strings.Replace(xml, "[Dustextraction]", "Mill2H80DustExtraction.wrl", 1, -1, CompareMethod.Binary);
					}
					else
					{
						xml = Strings.Replace(xml, "[Dustextraction]", "", 1, -1, CompareMethod.Binary);
					}
				}
				else
				{
					this.AttachGroup(!this.NODH, AttachToCollision, coord2, coord3, ref xml, "attach_drill_head", "[dh_type]", Resources.sDH_8, "", "");
				}
			}
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
		}
		/// <summary>
		/// Writes machine.xml, H08_type_table.xml, axe_x.xml, axe_y.xml, axe_z.xml and mill2.xml,
		/// in that order.
		/// </summary>
		private void H08()
		{
			string filePath = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
			string machineXml = Resources.machine_180;
			string xml = "";
			double offsetX = -(double)(this.gWoodTech.ParMachine[0].ParHead[0].Offs0X + this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorX);
			// Unlike H80, CorrectorY is added before negating, so Offs0Y 200 and CorrectorY 10
			// give -210.
			double offsetY = -(double)(this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y + this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorY);
			double offsetZ = (double)this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z + this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
			double headX = offsetX;
			machineXml = machineXml.Replace("[machinetype]", Resources.sH08_4x8_table);
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				machineXml = this.RemoveLightObjects(machineXml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(machineXml);
				streamWriter.Close();
			}
			xml = Resources.H08_type_table;
			filePath = Main.gSysFolder + "\\SimulModel\\workbed\\router_type_table\\H08_type_table.xml";
			// MachineLong is tested before MachineBig, and with neither set the 4x8 plinth stays.
			if (this.MachineLong)
			{
				xml = Strings.Replace(xml, "plinth_H08_4x8.wrl", "plinth_H08_5x10.wrl", 1, -1, CompareMethod.Binary);
			}
			else
			{
				if (this.MachineBig)
				{
					xml = Strings.Replace(xml, "plinth_H08_4x8.wrl", "plinth_H08_21x31.wrl", 1, -1, CompareMethod.Binary);
				}
			}
			double AttachToCollision;
			if (this.gWoodTech.ParMachine[0].Fields[0].YField == 1)
			{
				AttachToCollision = 2160.0;
			}
			else
			{
				AttachToCollision = 0.0;
			}
			double coord2 = 0.0;
			double coord3 = 0.0;
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "f_pezzo", "", "", "", "");
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "attach_pod", "", "", "", "");
			// Here the first coordinate comes from Y values and the third from X values, the
			// reverse of the array order in H80. For example, offsetY -210 and PosY 100 give -110.
			AttachToCollision = offsetY + this.PosYArray16;
			coord2 = -offsetZ + this.PosZArray16;
			coord3 = headX + this.PosXArray16;
			// 11 selects sArrayH08x5, 15 selects sArrayH08x15, and anything else selects
			// sArrayH08.
			if (this.ArrayH08_Type == 11)
			{
				this.AttachGroup(this.PosXArray16 != 0.0, AttachToCollision, coord2, coord3, ref xml, "attach_arrayH08", "[arrayH08]", Resources.sArrayH08x5, "", "");
			}
			else
			{
				if (this.ArrayH08_Type == 15)
				{
					this.AttachGroup(this.PosXArray16 != 0.0, AttachToCollision, coord2, coord3, ref xml, "attach_arrayH08", "[arrayH08]", Resources.sArrayH08x15, "", "");
				}
				else
				{
					this.AttachGroup(this.PosXArray16 != 0.0, AttachToCollision, coord2, coord3, ref xml, "attach_arrayH08", "[arrayH08]", Resources.sArrayH08, "", "");
				}
			}
			// The tool setter uses the same Y, Z, X argument order as the array.
			AttachToCollision = offsetY + this.ToolSetterY;
			coord2 = -offsetZ + this.ToolSetterZ - this.gWoodTech.ParCorrector[0].Spindle[0].Pistone2;
			coord3 = headX + this.ToolSetterX;
			int toolSetter_Model = this.ToolSetter_Model;
			if (toolSetter_Model != 0)
			{
				if (toolSetter_Model != 1)
				{
					if (toolSetter_Model == 2)
					{
						this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "attach_toolsetter", "[Toolsetter_Pos]", Resources.sToolsetter_Laser, "", "");
					}
				}
				else
				{
					this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "attach_toolsetter", "[Toolsetter_Pos]", Resources.sToolsetter_Sensor, "", "");
				}
			}
			else
			{
				this.AttachGroup(false, AttachToCollision, coord2, coord3, ref xml, "attach_toolsetter", "[Toolsetter_Pos]", Resources.sToolsetter_Laser, "", "");
			}
			// For example, offsetX -105 with ArrayH08_Type 0 and the start model gives -105 - 51.5
			// - 48.8 = -205.3.
			coord3 = offsetX;
			if (this.ArrayH08_Type == 0)
			{
				coord3 -= 51.5;
			}
			if (this.MachineStartModel)
			{
				coord3 -= 48.8;
			}
			// Unlike H80, f_axe_x carries its X value in the third coordinate.
			this.AttachGroup(true, 0.0, 0.0, coord3, ref xml, "f_axe_x", "", "", "", "");
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			xml = Resources.axe_x_H08;
			filePath = Main.gSysFolder + "\\SimulModel\\axe_x\\axe_x.xml";
			// Here MachineBig is tested first, while the plinth choice tests MachineLong first.
			if (this.LightSimulation == 0)
			{
				if (this.MachineBig)
				{
					xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri>axe_x_h08_21x31.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
				}
				else
				{
					if (this.MachineLong)
					{
						xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri>axe_x_h08_5x10.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
					}
					else
					{
						xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri>axe_x_h08.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
					}
				}
				// The protection snippet is used only for the start model with YCarter; otherwise
				// [axe_x_prot] is emptied.
				if (this.MachineStartModel && this.YCarter)
				{
					if (this.MachineBig)
					{
						xml = Strings.Replace(xml, "[axe_x_prot]", Resources.sProtectionH08_21x31, 1, -1, CompareMethod.Binary);
					}
					else
					{
						if (this.MachineLong)
						{
							xml = Strings.Replace(xml, "[axe_x_prot]", Resources.sProtectionH08_5x10, 1, -1, CompareMethod.Binary);
						}
						else
						{
							xml = Strings.Replace(xml, "[axe_x_prot]", Resources.sProtectionH08, 1, -1, CompareMethod.Binary);
						}
					}
				}
				else
				{
					xml = Strings.Replace(xml, "[axe_x_prot]", "", 1, -1, CompareMethod.Binary);
				}
			}
			else
			{
				xml = Strings.Replace(xml, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
				xml = Strings.Replace(xml, "[axe_x_prot]", "", 1, -1, CompareMethod.Binary);
			}
			xml = Strings.Replace(xml, "[clearing]", "", 1, -1, CompareMethod.Binary);
			// The Y offset drops by 161.5 when there is no array or for the start model, so
			// offsetY -210 becomes -371.5.
			AttachToCollision = offsetY;
			if (this.ArrayH08_Type == 0 | this.MachineStartModel)
			{
				AttachToCollision -= 161.5;
			}
			coord2 = 0.0;
			coord3 = 0.0;
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "f_axe_y", "", "", "", "");
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			xml = Resources.axe_y_H08;
			filePath = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";
			AttachToCollision = 0.0;
			// f_axe_z sits at -offsetZ, raised by 40 for the start model.
			coord2 = -offsetZ;
			if (this.MachineStartModel)
			{
				coord2 += 40.0;
			}
			coord3 = 0.0;
			if (this.LightSimulation == 0)
			{
				xml = Strings.Replace(xml, "[axe_y]", Resources.sAxe_Y_H08, 1, -1, CompareMethod.Binary);
			}
			else
			{
				xml = Strings.Replace(xml, "[axe_y]", Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
			}
			this.AttachGroup(true, AttachToCollision, coord2, coord3, ref xml, "f_axe_z", "", "", "", "");
			// [ycarter] gets the snippet only with YCarter, no start model and full simulation;
			// every other case empties it.
			if (this.YCarter && !this.MachineStartModel)
			{
				if (this.LightSimulation == 0)
				{
					xml = Strings.Replace(xml, "[ycarter]", Resources.sYCarterH08, 1, -1, CompareMethod.Binary);
				}
				else
				{
					xml = Strings.Replace(xml, "[ycarter]", "", 1, -1, CompareMethod.Binary);
				}
			}
			else
			{
				xml = Strings.Replace(xml, "[ycarter]", "", 1, -1, CompareMethod.Binary);
			}
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			xml = Resources.axe_z_h10;
			filePath = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
			// The start-model plate sits at (161.5, -40, 48.8), the same amounts applied with
			// opposite sign to the earlier Y, Z and X offsets.
			if (!this.MachineStartModel)
			{
				AttachToCollision = 0.0;
				coord2 = 260.0;
				coord3 = 0.0;
			}
			else
			{
				AttachToCollision = 161.5;
				coord2 = -40.0;
				coord3 = 48.8;
			}
			// This is true unless ArrayH08_Type is 0 and NODH is set. That case uses the
			// sPiastraH08Fre plate and later the fre2h08 mill template, and Elman2Exist is the
			// flag in every branch.
			if (this.ArrayH08_Type != 0 || !this.NODH)
			{
				if (this.LightSimulation == 0)
				{
					if (!this.MachineStartModel)
					{
						this.AttachGroup(this.Elman2Exist, AttachToCollision, coord2, coord3, ref xml, "ini_pos_mill2", "[piastra_mod]", Resources.sPiastraH08, "", "");
					}
					else
					{
						this.AttachGroup(this.Elman2Exist, AttachToCollision, coord2, coord3, ref xml, "ini_pos_mill2", "[piastra_mod]", Resources.sPiastraH08Start, "", "");
					}
				}
				else
				{
					this.AttachGroup(this.Elman2Exist, AttachToCollision, coord2, coord3, ref xml, "ini_pos_mill2", "[piastra_mod]", Resources.sEmtyUri, "", "");
				}
			}
			else
			{
				if (this.LightSimulation == 0)
				{
					this.AttachGroup(this.Elman2Exist, AttachToCollision, coord2, coord3, ref xml, "ini_pos_mill2", "[piastra_mod]", Resources.sPiastraH08Fre, "", "");
				}
				else
				{
					this.AttachGroup(this.Elman2Exist, AttachToCollision, coord2, coord3, ref xml, "ini_pos_mill2", "[piastra_mod]", Resources.sEmtyUri, "", "");
				}
			}
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
			// Uses the same test as the plate choice, so the plate and the mill template match.
			if (this.ArrayH08_Type != 0 || !this.NODH)
			{
				if (!this.MachineStartModel)
				{
					xml = Resources.mill2h08;
					xml = Strings.Replace(xml, "[piston1]", this.gWoodTech.ParCorrector[0].Spindle[0].PistoneLav.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), 1, -1, CompareMethod.Binary);
				}
				else
				{
					xml = Resources.mill2Starth08;
				}
				// The C angle is -OffsetC - 90, so OffsetC 10 gives -100. The indexer and C-axis
				// snippets always get a false flag.
				xml = Strings.Replace(xml, "<w>offset_c</w>", "<w>" + (-this.gWoodTech.ParCorrector[0].Spindle[0].OffsetC - 90.0).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>", 1, -1, CompareMethod.Binary);
				this.AttachGroup(false, 0.0, 0.0, 0.0, ref xml, "empty_frame", "[indexer]", Resources.sIndexerH30, "", "");
				this.AttachGroup(false, 0.0, 0.0, 0.0, ref xml, "empty_frame", "[caxe]", Resources.sCAxeH10, "", "");
				// The drill head uses spindle correctors Y and X, and offsetZ minus CorrZ, so
				// offsetZ 300 and CorrZ 20 give 280.
				AttachToCollision = (double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
				coord2 = offsetZ - (double)this.gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
				coord3 = (double)this.gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
				// With NODH, the call gets a false flag and an empty snippet; this branch is
				// reached only when ArrayH08_Type is not 0.
				if (this.NODH)
				{
					this.AttachGroup(!this.NODH, AttachToCollision, coord2, coord3, ref xml, "attach_drill_head", "[dh_type]", "", "", "");
				}
				else
				{
					if (this.DH12)
					{
						this.AttachGroup(!this.NODH, AttachToCollision, coord2, coord3, ref xml, "attach_drill_head", "[dh_type]", Resources.sDH_16_1_H08, "", "");
					}
					else
					{
						if (this.DH12_2)
						{
							this.AttachGroup(!this.NODH, AttachToCollision, coord2, coord3, ref xml, "attach_drill_head", "[dh_type]", Resources.sDH_16_3_H08, "", "");
						}
						else
						{
							this.AttachGroup(!this.NODH, AttachToCollision, coord2, coord3, ref xml, "attach_drill_head", "[dh_type]", Resources.sDH_8, "", "");
						}
					}
				}
			}
			else
			{
				xml = Resources.fre2h08;
			}
			// The path is set after the branch, so whichever template was chosen is written to
			// mill2.xml.
			filePath = Main.gSysFolder + "\\SimulModel\\mill\\mill2.xml";
			if (FileSystem.DirectoryExists(Path.GetDirectoryName(filePath)))
			{
				xml = this.RemoveLightObjects(xml);
				StreamWriter streamWriter = new StreamWriter(filePath);
				streamWriter.Write(xml);
				streamWriter.Close();
			}
		}
	}
}
