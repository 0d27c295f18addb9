/*
 * Builds the simulator's scene description by loading XML templates from the resources, filling
 * their bracketed placeholders and attach points with geometry snippets and positions, and writing
 * each result under the simulator model folder. One method does all the work, in a fixed order:
 * machine.xml, router_type_table.xml, axe_x.xml, axe_y.xml, axe_z.xml, array8.xml and finally
 * mill2.xml. Positions come from the instance's zero point, the array and indexer positions, and
 * the head offsets and spindle correctors in gWoodTech. MachineType, LightSimulation and a set of
 * existence flags choose which snippet goes into each slot. The local variables str, path and the
 * piece values are reused from one file to the next, so each file starts by reassigning them.
 */
namespace Bratelix.Services.v2
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using RalneVo.CncBoard.v2;
    using RalneVo.ProgList.v2;
    using RalneVo.Tecno.v2;
    using RalneVo.WorkBed.v2;
    using FileIO = Microsoft.VisualBasic.FileIO;

    public partial class SimulatorManager
    {
        /// <summary>
        /// Runs straight through with no return value; the only state it changes outside its own
        /// files is NODH, which it may set to true. Any error from the file system or from
        /// gWoodTech indexing propagates to the caller. A file is silently not written when its
        /// target directory is missing.
        /// </summary>
        private void H20MT()
        {
            double offsetX;
            double axeXOffset;
            double zeroOffsetX;
            double offsetY;
            double offsetZ;
            string path = Main.gSysFolder + @"\SIMULMODEL\machine.xml";
            string machineXml = My.Resources.Resources.machine;
            // Each axis offset is the head offset plus the corrector of spindle index 1. Example:
            // Offs0X 10 and CorrectorX 2 give offsetX 12, so axeXOffset on the next line is 45.5
            // and, with ZeroX 100, zeroOffsetX is 112.
            offsetX = this.gWoodTech.ParMachine[0].ParHead[0].Offs0X + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;
            offsetY = this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
            offsetZ = this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ;
            axeXOffset = offsetX + 33.5;
            zeroOffsetX = offsetX + this.ZeroX;
            // string.Replace swaps every occurrence of the placeholder, with an ordinal match.
            machineXml = machineXml.Replace("[machinetype]", My.Resources.Resources.sMatrixTable);
            StreamWriter writer;
            // Writing happens only if the folder already exists; StreamWriter(path) creates or
            // overwrites the file. RemoveLightObjects is applied to the finished text right before
            // it is written, after all substitutions.
            if (FileIO.FileSystem.DirectoryExists(Path.GetDirectoryName(path)))
            {
                machineXml = this.RemoveLightObjects(machineXml);
                writer = new StreamWriter(path);
                writer.Write(machineXml);
                writer.Close();
            }
            // The same file-building pattern repeats from here: load a template, set path,
            // substitute, then write if the folder exists.
            string str = My.Resources.Resources.router_type_table;
            path = Main.gSysFolder + @"\SimulModel\workbed\router_type_table\router_type_table.xml";
            // Strings.Replace with start 1, count -1 and CompareMethod.Binary replaces every
            // occurrence, case-sensitively, across the whole string. The same arguments are used
            // for every Strings.Replace call below.
            str = Strings.Replace(str, "[offsetlogo]", "0.0", 1, -1, CompareMethod.Binary);
            // The [plinth] choice comes down to MachineType equal to 0x18 or not, MachineLong and
            // LightSimulation. Any nonzero LightSimulation gives sEmptySolid whatever the type or
            // length. Otherwise 0x18 gets sH24MtPlinth, and other types get sNormalPlinthL when
            // MachineLong is set and sNormalPlinth when it is not.
            if (this.MachineType != 0x18)
            {
                if (!this.MachineLong)
                {
                    if (this.LightSimulation == 0)
                    {
                        str = Strings.Replace(str, "[plinth]", My.Resources.Resources.sNormalPlinth, 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        str = Strings.Replace(str, "[plinth]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
                    }
                }
                else if (this.LightSimulation == 0)
                {
                    str = Strings.Replace(str, "[plinth]", My.Resources.Resources.sNormalPlinthL, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    str = Strings.Replace(str, "[plinth]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
                }
            }
            else if (this.LightSimulation == 0)
            {
                str = Strings.Replace(str, "[plinth]", My.Resources.Resources.sH24MtPlinth, 1, -1, CompareMethod.Binary);
            }
            else
            {
                str = Strings.Replace(str, "[plinth]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
            }
            // The workpiece frame and the pod attach point share one position. Its Y and Z are the
            // zero point, and its X is the negated ZeroX.
            double piece3 = -this.ZeroX;
            double piece2 = this.ZeroY;
            double piece1 = this.ZeroZ;
            // AttachGroup always receives the coordinates in the order Y, Z, X (piece2, piece1,
            // piece3). It also gets the template by ref, so str carries any changes it makes into
            // the next step.
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "f_pezzo", "", "", "", "");
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "attach_pod", "", "", "", "");
            // An array's position is measured from the zero point and corrected by spindle 1's
            // head offset and corrector, with Y and X negated. Example: ZeroY 500, PosYArray12 50,
            // CorrectorY 2, Offs0Y 10 give piece2 462. PosZArray12 30, ZeroZ 0, CorrectorZ 1,
            // Offs0Z 5 give piece1 24.
            piece2 = -this.PosYArray12 + this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.PosZArray12 + this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            // Expands to -ZeroX - PosXArray12 + CorrectorX + Offs0X. Example: ZeroX 100,
            // PosXArray12 50, CorrectorX 2, Offs0X 10 give -138.
            piece3 = (-this.ZeroX - this.PosXArray12) - (-this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // In every array slot below, LightSimulation picks between the full snippet and its
            // _Hidden counterpart. The existence flag is passed through unchanged as the first
            // argument.
            if (this.LightSimulation == 0)
            {
                this.AttachGroup(this.Array12Exist, piece2, piece1, piece3, ref str, "attach_array12", "[array12_pos]", My.Resources.Resources.sArray12, "", "");
            }
            else
            {
                this.AttachGroup(this.Array12Exist, piece2, piece1, piece3, ref str, "attach_array12", "[array12_pos]", My.Resources.Resources.sArray12_Hidden, "", "");
            }
            piece2 = -this.PosYArray24Lat + this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.PosZArray24Lat + this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            piece3 = (-this.ZeroX - this.PosXArray24Lat) - (-this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (this.LightSimulation == 0)
            {
                this.AttachGroup(this.Array24LatExist, piece2, piece1, piece3, ref str, "attach_array24_lat", "[array24_pos_lat]", My.Resources.Resources.sArray24lat, "", "");
            }
            else
            {
                this.AttachGroup(this.Array24LatExist, piece2, piece1, piece3, ref str, "attach_array24_lat", "[array24_pos_lat]", My.Resources.Resources.sArray24lat_Hidden, "", "");
            }
            // attach_array2 is always called with false as its flag, and it reuses the sArray12
            // snippets. The piece values still hold the lateral array's coordinates from the lines
            // above.
            if (this.LightSimulation == 0)
            {
                this.AttachGroup(false, piece2, piece1, piece3, ref str, "attach_array2", "[array2_pos]", My.Resources.Resources.sArray12, "", "");
            }
            else
            {
                this.AttachGroup(false, piece2, piece1, piece3, ref str, "attach_array2", "[array2_pos]", My.Resources.Resources.sArray12_Hidden, "", "");
            }
            // Field N1 shifts only in Y, by Fields[1].NField.OffSetY, and keeps the zero point's Z
            // and X.
            piece2 = this.ZeroY - this.gWoodTech.ParMachine[0].Fields[1].NField.OffSetY;
            piece1 = this.ZeroZ;
            piece3 = -this.ZeroX;
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "N1", "", "", "", "");
            piece2 = this.ZeroY;
            piece1 = this.ZeroZ;
            // Field M takes its X from Fields[0].MField.OffSetX, negated. M and attach_reference_M
            // both get this same position.
            piece3 = -this.gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "M", "", "", "", "");
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "attach_reference_M", "", "", "", "");
            // Field M1 uses both offsets of Fields[1].MField. Y and X are subtracted from ZeroY
            // and from zero respectively.
            piece2 = this.ZeroY - this.gWoodTech.ParMachine[0].Fields[1].MField.OffSetY;
            piece1 = this.ZeroZ;
            piece3 = -this.gWoodTech.ParMachine[0].Fields[1].MField.OffSetX;
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "M1", "", "", "", "");
            // The reference point sits 22 above M1's Y, with Z and X at zero. Example: ZeroY 500
            // and OffSetY 100 give 422.
            piece2 = (this.ZeroY - this.gWoodTech.ParMachine[0].Fields[1].MField.OffSetY) + 22.0;
            piece1 = 0.0;
            piece3 = 0.0;
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "attach_reference_S1_R1", "", "", "", "");
            // The X axis frame is placed only along X, at axeXOffset, which is the X head offset
            // plus 33.5.
            piece3 = axeXOffset;
            this.AttachGroup(true, 0.0, 0.0, piece3, ref str, "f_axe_x", "", "", "", "");
            if (FileIO.FileSystem.DirectoryExists(Path.GetDirectoryName(path)))
            {
                str = this.RemoveLightObjects(str);
                writer = new StreamWriter(path);
                writer.Write(str);
                writer.Close();
            }
            // The X-axis file: LightSimulation decides whether the axis geometry URI is filled or
            // left empty.
            str = My.Resources.Resources.axe_x;
            path = Main.gSysFolder + @"\SimulModel\axe_x\axe_x.xml";
            if (this.LightSimulation == 0)
            {
                str = Strings.Replace(str, "[axe_x]", "<geometry-uri>axe_x.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
            }
            else
            {
                str = Strings.Replace(str, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
            }
            // This Y of f_axe_y has a counterpart in axe_z.xml, which starts ini_pos_mill2 at
            // -205.31. For type 0x18 this one drops by 370 while that one rises by 370. Example:
            // ZeroY 500 and offsetY 12 give 717.31, or 347.31 for 0x18.
            piece2 = (this.ZeroY + offsetY) + 205.31;
            piece1 = 0.0;
            piece3 = 0.0;
            if (this.MachineType == 0x18)
            {
                piece2 -= 370.0;
            }
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "f_axe_y", "", "", "", "");
            // The [carter_h22] slot is filled with sCarterMontH22 for a full simulation and
            // cleared otherwise, regardless of MachineType.
            if (this.LightSimulation == 0)
            {
                str = Strings.Replace(str, "[carter_h22]", My.Resources.Resources.sCarterMontH22, 1, -1, CompareMethod.Binary);
            }
            else
            {
                str = Strings.Replace(str, "[carter_h22]", "", 1, -1, CompareMethod.Binary);
            }
            piece2 = -this.PosYArray1 + this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.PosZArray1 + this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            // The head offsets cancel out of this X: -(Offs0X + CorrectorX + 33.5) - ZeroX +
            // CorrectorX + Offs0X leaves -ZeroX - 33.5. Example: ZeroX 100 gives -133.5. The same
            // holds for arrays 8, 18, 24 back and the hood below.
            piece3 = -axeXOffset - (this.ZeroX - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (this.LightSimulation == 0)
            {
                this.AttachGroup(this.Array1Exist, piece2, piece1, piece3, ref str, "attach_array_1", "[array1_pos]", My.Resources.Resources.sArray1, "", "");
            }
            else
            {
                this.AttachGroup(this.Array1Exist, piece2, piece1, piece3, ref str, "attach_array_1", "[array1_pos]", My.Resources.Resources.sArray1_Hidden, "", "");
            }
            piece2 = -this.PosYArray8 + this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.PosZArray8 + this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            piece3 = -axeXOffset - (this.ZeroX - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // Array 8 has no _Hidden snippet here, so it uses sArray8 even in light simulation.
            this.AttachGroup(this.Array8Exist, piece2, piece1, piece3, ref str, "attach_array_8", "[array8_pos]", My.Resources.Resources.sArray8, "", "");
            piece2 = -this.PosYArray18 + this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.PosZArray18 + this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            piece3 = -axeXOffset - (this.ZeroX - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (this.LightSimulation == 0)
            {
                this.AttachGroup(this.Array18Exist, piece2, piece1, piece3, ref str, "attach_rotary18", "[array18_pos]", My.Resources.Resources.sArray18, "", "");
            }
            else
            {
                this.AttachGroup(this.Array18Exist, piece2, piece1, piece3, ref str, "attach_rotary18", "[array18_pos]", My.Resources.Resources.sArray18_Hidden, "", "");
            }
            piece2 = -this.PosYArray24Back + this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.PosZArray24Back + this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            piece3 = -axeXOffset - (this.ZeroX - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (this.LightSimulation == 0)
            {
                this.AttachGroup(this.Array24BackExist, piece2, piece1, piece3, ref str, "attach_rotary24_back", "[array24_pos_back]", My.Resources.Resources.sArray24Back, "", "");
            }
            else
            {
                this.AttachGroup(this.Array24BackExist, piece2, piece1, piece3, ref str, "attach_rotary24_back", "[array24_pos_back]", My.Resources.Resources.sArray24Back_Hidden, "", "");
            }
            piece2 = -this.PosYArrayCuffia + this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.PosZArrayCuffia + this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            piece3 = -axeXOffset - (this.ZeroX - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // When MachineType is not 0x18, the hood uses sArrayCuffia_H200 whatever
            // LightSimulation is. For 0x18 with DustDeflectorBack, the back hood is used, full or
            // hidden. For 0x18 without it, the H24 hood snippets are passed with false as the flag
            // instead of ArrayCuffiaExist.
            if ((this.MachineType != 0x18) || this.DustDeflectorBack)
            {
                if (this.MachineType != 0x18)
                {
                    this.AttachGroup(this.ArrayCuffiaExist, piece2, piece1, piece3, ref str, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffia_H200, "", "");
                }
                else if (this.LightSimulation == 0)
                {
                    this.AttachGroup(this.ArrayCuffiaExist, piece2, piece1, piece3, ref str, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaBack, "", "");
                }
                else
                {
                    this.AttachGroup(this.ArrayCuffiaExist, piece2, piece1, piece3, ref str, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaBack_Hidden, "", "");
                }
            }
            else if (this.LightSimulation == 0)
            {
                this.AttachGroup(false, piece2, piece1, piece3, ref str, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaH24, "", "");
            }
            else
            {
                this.AttachGroup(false, piece2, piece1, piece3, ref str, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaH24_Hidden, "", "");
            }
            piece2 = this.ZeroY + this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + this.gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            piece1 = this.ZeroZ - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - this.gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            piece3 = -axeXOffset - (this.ZeroX - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - this.gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            piece2 = piece2 + 55.55 - this.PosYIndexer;
            piece1 = piece1 - 60.67 + this.PosZIndexer;
            piece3 += 51.5;
            // Saves the X-axis file, after the hood and array slots have been filled.
            if (FileIO.FileSystem.DirectoryExists(Path.GetDirectoryName(path)))
            {
                str = this.RemoveLightObjects(str);
                writer = new StreamWriter(path);
                writer.Write(str);
                writer.Close();
            }
            // The Y-axis file: f_axe_z sits at Z = 56.9 minus the Z head offset, and type 0x18
            // moves it 7.5 lower in X. axe_z.xml mirrors that with +7.5.
            str = My.Resources.Resources.axe_y;
            path = Main.gSysFolder + @"\SimulModel\axe_y\axe_y.xml";
            piece2 = 0.0;
            piece1 = -offsetZ + 56.9;
            piece3 = 0.0;
            if (this.MachineType == 0x18)
            {
                piece3 -= 7.5;
            }
            this.AttachGroup(true, piece2, piece1, piece3, ref str, "f_axe_z", "", "", "", "");
            // The non-short-circuit & evaluates both operands, and the carter is chosen only when
            // YCarter is set and FullHood is 0. A MachineType outside 20, 22, 0x18 and 30 matches
            // no case and leaves [ycarter] unreplaced. When the condition is false, the
            // placeholder is cleared.
            if (this.YCarter & (this.FullHood == 0))
            {
                switch (this.MachineType)
                {
                    case 20:
                        if (this.LightSimulation == 0)
                        {
                            str = Strings.Replace(str, "[ycarter]", My.Resources.Resources.sYCarterH20, 1, -1, CompareMethod.Binary);
                        }
                        else
                        {
                            str = Strings.Replace(str, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                        }
                        break;

                    case 22:
                    // Types 22 and 0x18 share one branch: with HorMillExist they get the H22
                    // carter, otherwise the H20 one.
                    case 0x18:
                        if (this.HorMillExist)
                        {
                            if (this.LightSimulation == 0)
                            {
                                str = Strings.Replace(str, "[ycarter]", My.Resources.Resources.sYCarterH22, 1, -1, CompareMethod.Binary);
                            }
                            else
                            {
                                str = Strings.Replace(str, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                            }
                        }
                        else if (this.LightSimulation == 0)
                        {
                            str = Strings.Replace(str, "[ycarter]", My.Resources.Resources.sYCarterH20, 1, -1, CompareMethod.Binary);
                        }
                        else
                        {
                            str = Strings.Replace(str, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                        }
                        break;

                    case 30:
                        if (this.LightSimulation == 0)
                        {
                            str = Strings.Replace(str, "[ycarter]", My.Resources.Resources.sYCarterH30, 1, -1, CompareMethod.Binary);
                        }
                        else
                        {
                            str = Strings.Replace(str, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                        }
                        break;
                }
            }
            else
            {
                str = Strings.Replace(str, "[ycarter]", "", 1, -1, CompareMethod.Binary);
            }
            // Types 20, 22 and 0x18 share sAxe_Y, and type 30 has its own geometry; light
            // simulation fills the slot with sEmptySolid. Any other type leaves [axe_y] in the
            // file.
            switch (this.MachineType)
            {
                case 20:
                case 22:
                case 0x18:
                    if (this.LightSimulation == 0)
                    {
                        str = Strings.Replace(str, "[axe_y]", My.Resources.Resources.sAxe_Y, 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        str = Strings.Replace(str, "[axe_y]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
                    }
                    break;

                case 30:
                    if (this.LightSimulation == 0)
                    {
                        str = Strings.Replace(str, "[axe_y]", My.Resources.Resources.sAxe_Y_H30, 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        str = Strings.Replace(str, "[axe_y]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
                    }
                    break;
            }
            if (FileIO.FileSystem.DirectoryExists(Path.GetDirectoryName(path)))
            {
                str = this.RemoveLightObjects(str);
                writer = new StreamWriter(path);
                writer.Write(str);
                writer.Close();
            }
            // The Z-axis file: the second mill plate position, with a plate snippet chosen per
            // MachineType.
            str = My.Resources.Resources.axe_z;
            path = Main.gSysFolder + @"\SimulModel\axe_z\axe_z.xml";
            piece2 = -205.31;
            piece1 = this.ZeroZ - 56.9;
            // After the later += offsetX, the head offset cancels and X equals -ZeroX - 33.5, plus
            // 7.5 for type 0x18. Example: ZeroX 100 gives -133.5, or -126 for 0x18.
            piece3 = -zeroOffsetX - 33.5;
            if (this.MachineType == 0x18)
            {
                piece2 += 370.0;
                piece3 += 7.5;
            }
            piece3 += offsetX;
            // Only types 30, 20, 22 and 0x18 attach the plate, and light simulation passes
            // sEmtyUri instead of the plate geometry. Type 22 falls back to the H20 plate when
            // HorMillExist is false. Any other type makes no AttachGroup call here.
            switch (this.MachineType)
            {
                case 30:
                    if (this.LightSimulation == 0)
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH30, "", "");
                    }
                    else
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri, "", "");
                    }
                    break;

                case 20:
                    if (this.LightSimulation == 0)
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH20, "", "");
                    }
                    else
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri, "", "");
                    }
                    break;

                case 22:
                    if (this.HorMillExist)
                    {
                        if (this.LightSimulation == 0)
                        {
                            this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH22, "", "");
                        }
                        else
                        {
                            this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri, "", "");
                        }
                    }
                    else if (this.LightSimulation == 0)
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH20, "", "");
                    }
                    else
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri, "", "");
                    }
                    break;

                case 0x18:
                    if (this.LightSimulation == 0)
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH24, "", "");
                    }
                    else
                    {
                        this.AttachGroup(this.Elman2Exist, piece2, piece1, piece3, ref str, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri, "", "");
                    }
                    break;
            }
            if (FileIO.FileSystem.DirectoryExists(Path.GetDirectoryName(path)))
            {
                str = this.RemoveLightObjects(str);
                writer = new StreamWriter(path);
                writer.Write(str);
                writer.Close();
            }
            // The array8 template is written as loaded, with only RemoveLightObjects applied
            // before the write.
            str = My.Resources.Resources.array8;
            path = Main.gSysFolder + @"\SimulModel\tool_changer\array8_pos\array8.xml";
            piece2 = -205.038 + this.PosYArray8;
            piece1 = 782.92 - this.PosZArray8;
            piece3 = -1118.5;
            piece2 = piece2 + 55.55 - this.PosYIndexer;
            piece1 = piece1 - 60.67 + this.PosZIndexer;
            piece3 += 51.5;
            if (FileIO.FileSystem.DirectoryExists(Path.GetDirectoryName(path)))
            {
                str = this.RemoveLightObjects(str);
                writer = new StreamWriter(path);
                writer.Write(str);
                writer.Close();
            }
            // The mill2 file holds the C-axis angle, the indexer and C-axis slots, the drill head
            // and the horizontal mill.
            str = My.Resources.Resources.mill2;
            path = Main.gSysFolder + @"\SimulModel\mill\mill2.xml";
            // The C angle written to the template is -OffsetC - 90. Example: OffsetC 0 writes -90.
            // The number is written with the invariant culture, so the decimal separator is
            // always a point.
            str = Strings.Replace(str, "<w>offset_c</w>", "<w>" + (-this.gWoodTech.ParCorrector[0].Spindle[1].OffsetC - 90.0).ToString(CultureInfo.InvariantCulture).Trim() + "</w>", 1, -1, CompareMethod.Binary);
            // The drill head position is based on spindle 1's X and Y correctors, while Z uses the
            // head Z offset and Corrector[0].CorrZ. Example: offsetZ 0 and CorrZ 0 give piece1
            // 783.1.
            piece2 = -205.037 - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
            piece1 = (783.1 + offsetZ) - this.gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            piece3 = -1118.51 - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;
            // For type 30 the drill head sits 250 lower in Z (211.5 plus 38.5), so the earlier
            // example becomes 533.1. The indexer and C-axis snippets also switch from H20 to H30.
            // Both are attached at the origin of empty_frame, each gated by its own existence
            // flag.
            if (this.MachineType == 30)
            {
                piece1 = (piece1 - 211.5) - 38.5;
                this.AttachGroup(this.IndexerExist, 0.0, 0.0, 0.0, ref str, "empty_frame", "[indexer]", My.Resources.Resources.sIndexerH30, "", "");
                this.AttachGroup(this.AxeC_Exist, 0.0, 0.0, 0.0, ref str, "empty_frame", "[caxe]", My.Resources.Resources.sCAxeH30, "", "");
            }
            else
            {
                this.AttachGroup(this.IndexerExist, 0.0, 0.0, 0.0, ref str, "empty_frame", "[indexer]", My.Resources.Resources.sIndexerH20, "", "");
                this.AttachGroup(this.AxeC_Exist, 0.0, 0.0, 0.0, ref str, "empty_frame", "[caxe]", My.Resources.Resources.sCAxeH20, "", "");
            }
            // The drill-head flags are checked independently in this order: 12_4, 14_3, 34, 35,
            // 24, 18_Aggregates. If several are set, each one makes its own call into the same
            // [dh_type] slot, and the attach flag is always !NODH.
            if (this.DH12_4)
            {
                // YBLADE picks the _2 variant of the drill head snippet, and otherwise the _1
                // variant is used.
                if (this.YBLADE)
                {
                    this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_8_2, "", "");
                }
                else
                {
                    this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_8_1, "", "");
                }
            }
            if (this.DH14_3)
            {
                if (this.YBLADE)
                {
                    this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_6_2, "", "");
                }
                else
                {
                    this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_6_1, "", "");
                }
            }
            if (this.DH34)
            {
                this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_34, "", "");
            }
            if (this.DH35)
            {
                this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_35, "", "");
            }
            if (this.DH24)
            {
                this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_24, "", "");
            }
            if (this.DH18_Aggregates)
            {
                this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_18_aggregates, "", "");
            }
            // NODH is forced to true when none of DH12_4, DH14_3, DH35, DH34, DH24 or
            // DH18_Aggregates is set.
            if (!this.DH12_4 & !this.DH14_3 & !this.DH35 & !this.DH34 & !this.DH24 & !this.DH18_Aggregates)
            {
                // NODH is an instance field, so this assignment stays in effect after the method
                // returns and is seen by later calls.
                this.NODH = true;
            }
            if (this.NODH)
            {
                // With NODH set, the call passes false and an empty snippet for [dh_type].
                this.AttachGroup(!this.NODH, piece2, piece1, piece3, ref str, "attach_drill_head", "[dh_type]", "", "", "");
            }
            // RelativeSpindle is read from Corrector entry 0xcb and treated as 1-based. Example: 3
            // selects Spindle[2]. When it is 0, the horizontal mill takes the drill head's
            // position computed above.
            int rel_spindle = this.gWoodTech.ParCorrector[0].Corrector[0xcb].RelativeSpindle;
            if (rel_spindle != 0)
            {
                // For a nonzero RelativeSpindle, the selected spindle's X and Y correctors are
                // added to the drill head base. Z is rebuilt with that spindle's CorrectorZ in
                // place of Corrector[0].CorrZ.
                piece2 = (-205.037 - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorY) + this.gWoodTech.ParCorrector[0].Spindle[rel_spindle - 1].CorrectorY;
                piece1 = (783.1 + offsetZ) - this.gWoodTech.ParCorrector[0].Spindle[rel_spindle - 1].CorrectorZ;
                piece3 = (-1118.51 - this.gWoodTech.ParCorrector[0].Spindle[1].CorrectorX) + this.gWoodTech.ParCorrector[0].Spindle[rel_spindle - 1].CorrectorX;
            }
            // The horizontal mill is attached in every case, and its existence is given by
            // HorMillExist.
            this.AttachGroup(this.HorMillExist, piece2, piece1, piece3, ref str, "ini_pos_omill", "[hmill]", My.Resources.Resources.sHorMill, "", "");
            // Saves mill2.xml, the last file of the sequence.
            if (FileIO.FileSystem.DirectoryExists(Path.GetDirectoryName(path)))
            {
                str = this.RemoveLightObjects(str);
                writer = new StreamWriter(path);
                writer.Write(str);
                writer.Close();
            }
        }
    }
}
