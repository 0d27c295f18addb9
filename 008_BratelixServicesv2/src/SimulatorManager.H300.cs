/*
 * Builds the simulation model XML files for one machine layout by filling text templates from
 * Resources and saving each one under Main.gSysFolder. H300 produces them in a fixed order:
 * machine, rails bench, X axis, Y axis, Z axis, mill, fields and rails. Each section takes a
 * template, replaces bracketed placeholders with geometry snippets or empty text, and calls
 * AttachGroup with computed coordinates. It then runs RemoveLightObjects and writes the file, but
 * only if the target folder exists. The values come from the head offsets and spindle correctors
 * in gWoodTech and from class fields such as LightSimulation, MachineLong, the Exist flags and the
 * Zero and Pos positions.
 */
using System;
using System.Windows.Forms;
using Bratelix.Algoritmic.v2;
using Bratelix.Services.v2.My.Resources;
using System.IO;
using RalneVo.ProgList.v2;
using RalneVo.Tecno.v2;

namespace Bratelix.Services.v2
{

    public partial class SimulatorManager
    {
        /// <summary>
        /// The locals sTextFile, sFile, X, Y and Z are reused from one file to the next, so each
        /// section must set its own template and path before it writes. Where a section leaves a
        /// coordinate unset, the earlier value carries over.
        /// </summary>
        void H300()
        {
            double PosOffX;
            double PosOffY;
            double PosOffZ;
            String sFile = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
            String sTextFile = Resources.machine;
            // Each PosOff value is the head offset plus the spindle corrector for that axis,
            // computed once and reused by the Y axis, Z axis and mill sections. For example,
            // Offs0X 10 and CorrectorX 2 give PosOffX 12.
            PosOffX = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
            PosOffY = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
            PosOffZ = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
            // [machinetype] is the only placeholder this method fills in the machine template.
            sTextFile = sTextFile.Replace("[machinetype]",Resources.sRailsBench);
            // The file is written only when its folder already exists; otherwise it is skipped
            // without error and the next template is built anyway.
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                // Every file this method writes passes through RemoveLightObjects just before
                // writing, after all of its placeholders are filled.
                sTextFile = RemoveLightObjects(sTextFile);
                // StreamWriter(string) creates the file or overwrites an existing one, writing
                // UTF-8 text.
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
            // From here on, sTextFile holds the rails bench template and the machine text is
            // discarded.
            sTextFile = Resources.rails_bench_H300;
            sFile = Main.gSysFolder + "\\SIMULMODEL\\workbed\\rails_table\\rails_bench.xml";
            // The chip conveyor geometry goes in only in full mode (LightSimulation 0) with
            // ChipConveyer 1, using the long variant when MachineLong is set. Every other case
            // replaces the placeholder with empty text, so it does not stay in the XML.
            if (LightSimulation == 0)
            {
                if (ChipConveyer == 1)
                {
                    if (MachineLong )
                    {
                        sTextFile = sTextFile.Replace("[chipconveyer]", Resources.sChipConveyerH350_L);
                    }
                    else
                    {
                        sTextFile = sTextFile.Replace("[chipconveyer]", Resources.sChipConveyerH350);
                    }
                }
                else
                {
                    sTextFile = sTextFile.Replace("[chipconveyer]", "");
                }
            }
            else
            {
                sTextFile = sTextFile.Replace("[chipconveyer]", "");
            }
            // The logo offset is fixed at 0.0 and the logo geometry reference is deleted, so the
            // bench carries no logo.
            sTextFile = sTextFile.Replace("[offsetlogo]", "0.0");
            sTextFile = sTextFile.Replace("../logo/logoBratelix.wrl","");
            // Light mode puts the empty solid in place of the plinth instead of removing the
            // placeholder.
            if (LightSimulation == 0)
            {
                if (MachineLong)
                {
                    sTextFile = sTextFile.Replace("[plinth]", Resources.sPlinthH350L);
                }
                else
                {
                    sTextFile = sTextFile.Replace("[plinth]", Resources.sPlinthH350SH);
                }
            }
            else
            {
                sTextFile = sTextFile.Replace("[plinth]", Resources.sEmptySolid);
            }
            // The field group sits at a fixed Y of 148.5 with zero Z and X. AttachGroup takes its
            // coordinates in Y, Z, X order throughout this method and receives the text by ref, so
            // it can change sTextFile in place.
            double Y = 88.5 + 60;
            double Z = 0;
            double X = 0;
            AttachGroup(true, Y, Z, X, ref sTextFile, "attach_field", "", "", "", "");

            // Attached units follow one pattern: Y = corrector + head offset + ZeroY - unit Y, Z =
            // unit Z + ZeroZ - corrector - head offset, and X = corrector + head offset - ZeroX -
            // unit X. For example, CorrectorY 2, Offs0Y 10, ZeroY 100 and PosYFictivePosition 40
            // give Y 72. The fictive position also adds 110 to X.
            Y = gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + ZeroY - PosYFictivePosition;
            Z = PosZFictivePosition + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            X = gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - ZeroX - PosXFictivePosition + 110.0;
            // Both branches pass FictivePosition itself as the first argument with the same
            // template, so the flag alone is what differs in what AttachGroup receives.
            if (FictivePosition)
            {
                AttachGroup(FictivePosition, Y, Z, X, ref sTextFile, "attach_fictive_position", "[fictiveposition]", Resources.sFictivePosition, "", "");   //H200
            }
            else
            {
                AttachGroup(FictivePosition, Y, Z, X, ref sTextFile, "attach_fictive_position", "[fictiveposition]", Resources.sFictivePosition, "", ""); //HIDDEN
            }
            // The linear array slot takes at most one unit, checked in the order 12, 10, 9, 8. If
            // Array12_YExist and Array9_chipExist are both set, only the array 12 is attached.
            // Light mode picks the Hidden variant of the same template.
            Y = gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + ZeroY - PosYArray12_Multi;
            Z = PosZArray12_Multi + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            X = gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - ZeroX - PosXArray12_Multi;
            if (Array12_YExist)
            {
                if (LightSimulation == 0)
                {
                    AttachGroup(Array12_YExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray12_lin_H200, "", "");   //H200
                }
                else
                {
                    AttachGroup(Array12_YExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray12_lin_H200_Hidden, "", "");  //HIDDEN
                }
            }
            else if (Array10_toolsetterExist)
            {
                if (LightSimulation == 0)
                {
                    AttachGroup(Array10_toolsetterExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray10_lin_H200, "", "");  //H200
                }
                else
                {
                    AttachGroup(Array10_toolsetterExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray10_lin_H200_Hidden, "", "");   //HIDDEN
                }
            }
            else if (Array9_chipExist)
            {
                if (LightSimulation == 0)
                {
                    AttachGroup(Array9_chipExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray9_lin_H200, "", ""); //H200
                }
                else
                {
                    AttachGroup(Array9_chipExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray9_lin_H200_Hidden, "", "");  //HIDDEN
                }
            }
            else if (Array8_chiptoolExist)
            {
                if (LightSimulation == 0)
                {
                    AttachGroup(Array8_chiptoolExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray8_lin_H200, "", ""); //H200
                }
                else
                {
                    AttachGroup(Array8_chiptoolExist, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray8_lin_H200_Hidden, "", "");//HIDDEN
                }
            }
            else
            {
                // With no linear array present, the group is still passed, flagged false, with the
                // array 8 template.
                AttachGroup(false, Y, Z, X, ref sTextFile, "attach_array12_lin", "[array12_lin]", Resources.sArray8_lin_H200, "", ""); //H200
            }

            // The cuffia group uses the usual formula plus fixed shifts of 3.96 in Y, -55.6 in Z
            // and 41.24 in X.
            Y = ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y - PosYArrayCuffia + 3.96;
            Z = ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z + PosZArrayCuffia - 55.6;
            X = -ZeroX + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - PosXArrayCuffia + 41.24;
            // ArrayCuffiaPosition 0 passes false with an empty template. Position 250 passes false
            // here, and the X axis file attaches that case. Any other position uses the fixed
            // template on frame attach_unit_ plus the position; for example, position 3 gives
            // attach_unit_3, with a Hidden base in light mode.
            if (ArrayCuffiaPosition != 0)
            {
                if (ArrayCuffiaPosition != 250)
                {
                    if (LightSimulation == 0)
                    {
                        AttachGroup(ArrayCuffiaExist, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffiaH350Fixed, Resources.array_base_H350_fixed, "attach_unit_" + ArrayCuffiaPosition);  //H200
                    }
                    else
                    {
                        AttachGroup(ArrayCuffiaExist, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffiaH350Fixed, Resources.array_base_H350_fixed_Hidden, "attach_unit_" + ArrayCuffiaPosition);   //HIDDEN
                    }
                }
                else
                {
                    AttachGroup(false, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffia_H350, "", ""); //H200
                }
            }
            else
            {
                AttachGroup(false, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", "", "", "");
            }
            Y = gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + ZeroY - PosYArray12_BLH;
            Z = PosZArray12_BLH + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            X = gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - ZeroX - PosXArray12_BLH;
            // Both lateral units get the same template in light and full mode, so only their Exist
            // flags change what is attached.
            if (LightSimulation == 0)
            {
                AttachGroup(Array12_BLHExist, Y, Z, X, ref sTextFile, "attach_array12_lh", "[array12_lh]", Resources.sArray12latLh, "", "");   //H200
            }
            else
            {
                AttachGroup(Array12_BLHExist, Y, Z, X, ref sTextFile, "attach_array12_lh", "[array12_lh]", Resources.sArray12latLh, "", "");   //HIDDEN
            }
            Y = gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + ZeroY - PosYArray12_BRH;
            Z = PosZArray12_BRH + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            X = gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - ZeroX - PosXArray12_BRH;
            if (LightSimulation == 0)
            {
                AttachGroup(Array12_BRHExist, Y, Z, X, ref sTextFile, "attach_array12_rh", "[array12_rh]", Resources.sArray12latRh, "", "");   //H200
            }
            else
            {
                AttachGroup(Array12_BRHExist, Y, Z, X, ref sTextFile, "attach_array12_rh", "[array12_rh]", Resources.sArray12latRh, "", "");  //HIDDEN
            }
            // The workpiece frame takes the zero point directly, with X negated.
            Y = ZeroY;
            Z = ZeroZ;
            X = -ZeroX;
            AttachGroup(true, Y, Z, X, ref sTextFile, "f_pezzo","","","","");
            Y = 0;
            Z = 0;
            // Rail X example: ZeroX 20 and ZeroXRailsH20H22H24 5 give 68.5 - 20 + 5 = 53.5.
            X = 68.5 - ZeroX + ZeroXRailsH20H22H24;
            AttachGroup(true, Y, Z, X, ref sTextFile, "f_rail", "", "", "", "");
            // The X axis frame is placed along X only, at the head X offset plus 97. The same 97
            // appears with the opposite sign in the X axis file.
            X = gWoodTech.ParMachine[0].ParHead[0].Offs0X + 97.0;
            AttachGroup(true, 0.0, 0.0, X, ref sTextFile, "f_axe_x", "", "", "", "");
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                sTextFile = RemoveLightObjects(sTextFile);
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
            // In the X axis file, the geometry is a fixed file name in full mode and an empty
            // geometry-uri in light mode.
            sTextFile = Resources.axe_x_h300;
            sFile = Main.gSysFolder + "\\SimulModel\\axe_x\\axe_x.xml";
            if (LightSimulation == 0)
            {
                sTextFile = sTextFile.Replace("[axe_x]", "<geometry-uri>axe_x_H350.wrl</geometry-uri>");
            }
            else
            {
                sTextFile = sTextFile.Replace("[axe_x]", "<geometry-uri></geometry-uri>");
            }
            // f_axe_y sits at X -97 and at the head Y offset.
            X = -97;
            Y = gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            Z = 0.0;
            AttachGroup(true, Y, Z, X, ref sTextFile, "f_axe_y", "", "", "", "");
            // A single & on two bools evaluates both sides but gives the same result as &&. The
            // carter goes in only in full mode with YCarter set.
            if (LightSimulation==0 & YCarter)
            {
                sTextFile = sTextFile.Replace("[carter_h22]", Resources.sCarterMonthH300);
            }
            else
            {
                sTextFile = sTextFile.Replace("[carter_h22]", "");
            }

            // Unlike the bench units, this X leaves out the head X offset and subtracts 97
            // instead.
            Y = -PosYArray18 + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
            Z = PosZArray18 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            X = -ZeroX + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - 97.0;
            // Array18Exist takes priority. When it is false, Array4Exist decides, with the array 4
            // template on the same frame and placeholder.
            if (Array18Exist)
            {
                if (LightSimulation == 0)
                {
                    AttachGroup(Array18Exist, Y, Z, X, ref sTextFile, "attach_rotary18", "[array18_pos]", Resources.sArray18_H200, "", "");   //H200
                }
                else
                {
                    AttachGroup(Array18Exist, Y, Z, X, ref sTextFile, "attach_rotary18", "[array18_pos]", Resources.sArray18_H200_Hidden, "", "");  //HIDDEN
                }
            }
            else
            {
                AttachGroup(Array4Exist, Y, Z, X, ref sTextFile, "attach_rotary18", "[array18_pos]", Resources.sArray4, "", "");   //H200
            }
            // These three groups are always passed false with the array 1 template, at the
            // coordinates just computed.
            AttachGroup(false, Y, Z, X, ref sTextFile, "attach_array_1", "[array1_pos]", Resources.sArray1, "", "");
            AttachGroup(false, Y, Z, X, ref sTextFile, "attach_array_8", "[array8_pos]", Resources.sArray1, "", "");
            AttachGroup(false, Y, Z, X, ref sTextFile, "attach_rotary24_back", "[array24_pos_back]", Resources.sArray1, "", "");

            // In the X axis file, the cuffia group gets a true flag only when ArrayCuffiaExist is
            // set and ArrayCuffiaPosition is 250, the counterpart of the bench case. Otherwise it
            // is passed false, with an empty template when ArrayCuffiaExist is false.
            Y = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            Z = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            X = -ZeroX + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - 97.0;
            if (ArrayCuffiaExist)
            {
                if (ArrayCuffiaPosition == 250)
                {
                    if (LightSimulation == 0)
                    {
                        AttachGroup(ArrayCuffiaExist, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffia_H350, "", "");   //H200
                    }
                    else
                    {
                        AttachGroup(ArrayCuffiaExist, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffia_H350_Hidden, "", "");  //HIDDEN
                    }
                }
                else
                {
                    AttachGroup(false, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", Resources.sArrayCuffia_H350, "", ""); //H200
                }
            }
            else
            {
                AttachGroup(false, Y, Z, X, ref sTextFile, "attach_cuffia", "[array_cuffia]", "", "", "");
            }
            // The blade group is always passed false at the origin with an empty template.
            AttachGroup(false, 0.0, 0.0, 0.0, ref sTextFile, "attach_blade_h50", "[array_blade_h50]", "", "", "");
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                sTextFile = RemoveLightObjects(sTextFile);
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
            sTextFile = Resources.axe_y_h300;
            sFile = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";
            // In the Y axis file, Y depends only on MachineLong, and Z is the negated PosOffZ
            // minus 432.8; for example, PosOffZ 12 gives Z -444.8.
            if (MachineLong)
            {
                Y = -44.92;
            }
            else
            {
                Y = -55.75;
            }
            Z = -PosOffZ - 432.8;
            X = 0.0;
            AttachGroup(true, Y, Z, X, ref sTextFile, "f_axe_z", "", "", "", "");
            // The second Z frame is passed false at the same coordinates, and its placeholder and
            // [ycarter] are blanked.
            AttachGroup(false, Y, Z, X, ref sTextFile, "f_axe_z2", "", "", "", "");
            sTextFile = sTextFile.Replace("[axe_z2]", "");
            sTextFile = sTextFile.Replace("[ycarter]", "");
            if (LightSimulation == 0)
            {
                sTextFile = sTextFile.Replace("[axe_y]", Resources.sAxe_Y_H200);
            }
            else
            {
                // Light mode swaps the Y axis geometry for the empty solid.
                sTextFile = sTextFile.Replace("[axe_y]", Resources.sEmptySolid);
            }
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                sTextFile = RemoveLightObjects(sTextFile);
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
            sTextFile = Resources.axe_z_mill1;
            sFile = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
            Y = -gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
            Z = ZeroZ + 432.8;
            // X reduces to -Offs0X, and adding PosOffX below leaves just CorrectorX. For example,
            // Offs0X 10 and CorrectorX 2 give -12 + 2 = -10, then -10 + 12 = 2. Y likewise ends as
            // Offs0Y, while Z is ZeroZ plus the same 432.8 subtracted in the Y axis file.
            X = -(gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX) + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
            Y += PosOffY;
            X += PosOffX;
            // Elman2Exist decides the [piastra_mod] group; light mode gives it the empty uri
            // template.
            if (LightSimulation == 0)
            {
                AttachGroup(Elman2Exist, Y, Z, X, ref sTextFile, "ini_pos_mill", "[piastra_mod]", Resources.sPiastraH200, "", "");
            }
            else
            {
                AttachGroup(Elman2Exist, Y, Z, X, ref sTextFile, "ini_pos_mill", "[piastra_mod]", Resources.sEmtyUri, "", "");
            }
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                sTextFile = RemoveLightObjects(sTextFile);
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
            sTextFile = Resources.mill1h200;
            // The indexer and the C axis sit on empty_frame at the origin, each flagged by its own
            // Exist field; the indexer gets an empty template.
            AttachGroup(IndexerExist, 0, 0, 0, ref sTextFile, "empty_frame", "[indexer]", "", "", "");   //H200
            AttachGroup(AxeC_Exist, 0, 0, 0, ref sTextFile, "empty_frame", "[caxe]", Resources.sCAxeH200, "", "");   //H200

            // The C-axis offset is written negated and shifted by -90 degrees. For example,
            // OffsetC 30 gives "-120". ToString uses the invariant culture, so the decimal
            // separator in the XML is always a dot.
            sTextFile = sTextFile.Replace("<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[0].OffsetC-90.0).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>");
            sFile = Main.gSysFolder + "\\SimulModel\\mill\\mill.xml";
            Y = -gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
            // Z uses Corrector[0].CorrZ rather than the spindle corrector, on top of PosOffZ plus
            // 250. X and Y are the negated spindle correctors.
            Z = PosOffZ + 250.0 - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            X = -gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;

            // All drill head calls target frame attach_drill_head and placeholder [dh_type], with
            // the flag !NODH read as it stands on entry. DH12_2 makes two calls in a row: the 16_3
            // template (the HorMillExist variant if set), then 20_8_2 or 20_8_1 by YBLADE. DH24
            // and DH18_Aggregates can add further calls, so what a later call changes depends on
            // what the earlier ones left in the text.
            if (DH12_2)
            {
                if (HorMillExist)
                {
                    AttachGroup(!NODH, Y, Z, X, ref sTextFile, "attach_drill_head", "[dh_type]", Resources.sDH_16_3_horMill, "", ""); //H200
                }
                else
                {
                    AttachGroup(!NODH, Y, Z, X, ref sTextFile, "attach_drill_head", "[dh_type]", Resources.sDH_16_3, "", ""); //H200
                }
                if (YBLADE)
                {
                    AttachGroup(!NODH, Y, Z, X, ref sTextFile, "attach_drill_head", "[dh_type]", Resources.sDH_20_8_2, "", ""); //H200
                }
                else
                {
                    AttachGroup(!NODH, Y, Z, X, ref sTextFile, "attach_drill_head", "[dh_type]", Resources.sDH_20_8_1, "", ""); //H200
                }

            }
            if (DH24)
            {
                AttachGroup(!NODH, Y, Z, X, ref sTextFile, "attach_drill_head", "[dh_type]", Resources.sDH_24, "", ""); //H200
            }
            if (DH18_Aggregates)
            {
                AttachGroup(!NODH, Y, Z, X, ref sTextFile, "attach_drill_head", "[dh_type]", Resources.sDH_18_aggregates, "", ""); //H200
            }
            // If none of the three head types is set, NODH becomes true. This method sets NODH but
            // never clears it. The single | evaluates all three flags, with the same result as ||.
            if (!(DH12_2 | DH24 | DH18_Aggregates))
            {
                NODH = true;
            }

            if (NODH)
            {
                // With no drill head, the group is passed false with an empty template.
                AttachGroup(!NODH, Y, Z, X, ref sTextFile, "attach_drill_head", "[dh_type]", "", "", ""); //H200
            }
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                sTextFile = RemoveLightObjects(sTextFile);
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
            // In the fields file, full mode fills the field and reference geometry names and
            // copies four collision files; light mode blanks every placeholder.
            sTextFile = Resources.fields_OnlyLaterals;
            sFile = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\fields.xml";
            if (LightSimulation == 0)
            {
                sTextFile = sTextFile.Replace("[fields]", "field_H200.wrl");
                sTextFile = sTextFile.Replace("[ref_n]", "reference_N_H200.wrl"); //H200
                sTextFile = sTextFile.Replace("[ref_a]", "");
                sTextFile = sTextFile.Replace("[ref_t]", "");
                sTextFile = sTextFile.Replace("[fieldsmirror]", "field_mirror_H200.wrl");
                sTextFile = sTextFile.Replace("[ref_m]", "reference_M_H200.wrl");
                // Any exception from the copies is caught and ignored. A failure stops the
                // remaining copies, but the fields XML is still written below.
                try
                {
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_H200.csx", "", "", "workbed.fields.fields");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralLh.csx", "", "", "workbed.fields.field_A");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralRh.csx", "", "", "workbed.fields.field_T");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_mirror_H200.csx", "", "", "workbed.fields.field_mirror");
                }
                catch (Exception)
                {
                }
            }
            else    //light
            {
                sTextFile = sTextFile.Replace("[fields]", "");
                sTextFile = sTextFile.Replace("[ref_n]", ""); //H200
                sTextFile = sTextFile.Replace("[ref_a]", "");
                sTextFile = sTextFile.Replace("[ref_t]", "");
                sTextFile = sTextFile.Replace("[fieldsmirror]", "");
                sTextFile = sTextFile.Replace("[ref_m]", "");
            }
            // Y, Z and X still hold the mill values here; the array 2 group is passed false.
            AttachGroup(false, Y, Z, X, ref sTextFile, "attach_array2", "[array2_pos]", Resources.sArray2, "", ""); //H200
            Y = 0.0;
            Z = 0.0;
            // The mirror field is shifted by the negated field OffSetX; for example, OffSetX 300
            // gives X -300.
            X = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
            AttachGroup(true, Y, Z, X, ref sTextFile, "attach_field_mirror", "", "", "", "");
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                sTextFile = RemoveLightObjects(sTextFile);
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
            sTextFile = Resources.rails;
            sFile = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\rails.xml";
            // AddRails edits the rails template by ref with the two fixed values before the same
            // folder check and write.
            AddRails(ref sTextFile, 1153.5, -176);

            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sFile)))
            {
                sTextFile = RemoveLightObjects(sTextFile);
                StreamWriter FF = new StreamWriter(sFile);
                FF.Write(sTextFile);
                FF.Close();
            }
        }
    }
}
