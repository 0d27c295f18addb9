/*
 * Builds the simulator's XML model files for the H500 machine from embedded template strings. Each
 * template has placeholders that are filled with geometry resources, with fixed text, or with
 * offsets computed from the first head's Offs0 values, the spindle corrector values and class
 * fields such as ZeroX, ZeroY and ZeroZ. The method fills and writes machine.xml, then the
 * optional array base, rails_bench, axe_x, axe_y, axe_z, mill, fields and rails, each below
 * Main.gSysFolder. A nonzero LightSimulation switches most geometry to hidden or empty variants.
 * The working variables xval, yval and zval carry over between steps, so reordering the steps
 * changes the offsets that later AttachGroup calls receive.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using RalneVo;
using RalneVo.Tecno.v2;
using RalneVo.ProgList.v2;
using RalneVo.WorkBed.v2;
using RalneVo.CncBoard.v2;

namespace Bratelix.Services.v2 {
    public partial class SimulatorManager {
        /// <summary>
        /// Every output file is written only when its target directory already exists; a missing
        /// folder skips that file without any error. Placeholders are filled with Strings.Replace
        /// using count -1, which replaces every occurrence, so the first replacement of a tag
        /// consumes it and later replacements of the same tag find nothing unless the inserted text
        /// contains the tag again.
        /// </summary>
        private void H500() {
            string OutFileSim = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
            string sStreamModel = Bratelix.Services.v2.My.Resources.Resources.machine;
            // XW, YW and ZW are the first head's zero offset plus the first spindle corrector on
            // each axis. For example, Offs0X 700 and CorrectorX 5 give XW 705.
            double XW = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
            double YW = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
            double ZW = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
            // XWMill moves XW back by 625; with XW 705 it is 80. Later steps use it for the X
            // carriage and for the Z axis attachments.
            double XWMill = XW - 625.0;

            // Later, zval = -XWMirror + XW reduces to -ZeroX, so the mill plate offset does not
            // depend on the head offsets.
            double XWMirror = XW + ZeroX;

            // The machine template takes the rails bench text in place of its [machinetype] tag
            // before it is written.
            sStreamModel = sStreamModel.Replace("[machinetype]", Bratelix.Services.v2.My.Resources.Resources.sRailsBench);
            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                // RemoveLightObjects runs on the finished text just before writing. Every file in
                // this method goes through it except the array base file.
                sStreamModel = RemoveLightObjects(sStreamModel);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamModel);
                file.Close();
            }

            // The array base file is produced only when the cuffia array exists and its position
            // number is above 251. The same threshold decides further down whether the cuffia is
            // attached in rails_bench or on axe_x.
            if (ArrayCuffiaExist & ArrayCuffiaPosition > 251)
            {
                string sStreamModel2 = Bratelix.Services.v2.My.Resources.Resources.array_base_H500MT;
                OutFileSim = Main.gSysFolder + "\\SIMULMODEL\\tool_changer\\array_dustdeflector\\array_base_H500MT.xml";
                // An array with 8 positions attaches to attach_unit_409; any other count attaches
                // to attach_unit_411.
                if ((Array10_5XPositions==8))
                {
                  sStreamModel2 = Strings.Replace(sStreamModel2, "[position]", "attach_unit_409", 1, -1, CompareMethod.Binary);
                }
                else
                {
                    sStreamModel2 = Strings.Replace(sStreamModel2, "[position]", "attach_unit_411", 1, -1, CompareMethod.Binary);
                }
                if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
                {
                    StreamWriter file = new StreamWriter(OutFileSim);
                    file.Write(sStreamModel2);
                    file.Close();
                }
            }

            string sStreamModel3 = Bratelix.Services.v2.My.Resources.Resources.rails_bench;
            OutFileSim = Main.gSysFolder + "\\SIMULMODEL\\workbed\\rails_table\\rails_bench.xml";
            // With full simulation, a chip conveyer of 1 inserts the short H50 conveyer on a
            // non-long machine and the long one otherwise. The final replacement with empty text
            // clears any tag that is still present, so every path leaves no [chipconveyer] tag.
            if (LightSimulation == 0)
            {
                if (ChipConveyer == 1)
                {
                    if (!MachineLong)
                    {
                        sStreamModel3 = Strings.Replace(sStreamModel3, "[chipconveyer]", Bratelix.Services.v2.My.Resources.Resources.sChipConveyerH50_Sh, 1, -1, CompareMethod.Binary);
                    }
                    sStreamModel3 = Strings.Replace(sStreamModel3, "[chipconveyer]", Bratelix.Services.v2.My.Resources.Resources.sChipConveyerH50_L, 1, -1, CompareMethod.Binary);
                }
                sStreamModel3 = Strings.Replace(sStreamModel3, "[chipconveyer]", "", 1, -1, CompareMethod.Binary);
            }
            else
            {
                sStreamModel3 = Strings.Replace(sStreamModel3, "[chipconveyer]", "", 1, -1, CompareMethod.Binary);
            }
            // The logo offset is fixed at 18, and the logo geometry reference is removed from the
            // bench model.
            sStreamModel3 = Strings.Replace(sStreamModel3, "[offsetlogo]", "18", 1, -1, CompareMethod.Binary);
            sStreamModel3 = Strings.Replace(sStreamModel3, "../logo/logoBratelix.wrl", "", 1, -1, CompareMethod.Binary);
            // Plinth choice: short or long H500 plinth depending on MachineLong for full
            // simulation; an empty solid for light simulation on either length.
            if (!MachineLong)
            {
                if ((LightSimulation == 0))
                {
                  sStreamModel3 = Strings.Replace(sStreamModel3, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH500SH, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    sStreamModel3 = Strings.Replace(sStreamModel3, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
                }
            }
            else if ((LightSimulation == 0))
            {
                sStreamModel3 = Strings.Replace(sStreamModel3, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH500L, 1, -1, CompareMethod.Binary);
            }
            else
            {
                sStreamModel3 = Strings.Replace(sStreamModel3, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
            }



            // The field group is passed 25 and -5 as its first two offsets. The third offset is
            // ZeroXRailsH20H22H24 - ZeroX, so with ZeroX equal to that rails zero it becomes 0.
            double robY = 25;
            double robZ = -5.0;

            // this change has been done to keep the same original position of the machine  models
            double robX = -ZeroX + ZeroXRailsH20H22H24;

            AttachGroup(true, robY, robZ, robX, ref sStreamModel3, "attach_field", "", "", "", "");


            // corretore fictive position attached to the spindle
            double xval = -PosYFictivePosition + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // Offsets for groups on the spindle map machine axes onto model axes: xval comes from
            // Y (ZeroY - PosY + YW), yval from Z (ZeroZ + PosZ - ZW), and zval from negated X
            // (-ZeroX - PosX + XW). Then Offset5 is added to zval and Offset1 is subtracted from
            // yval.
            double yval = PosZFictivePosition + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            double zval = -ZeroX - PosXFictivePosition - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            zval = zval + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            yval = yval - gWoodTech.ParCorrector[0].Spindle[0].Offset1;

            // Both branches make the same call, passing FictivePosition as the first argument
            // along with the sFictivePosition resource for the [fictiveposition] tag.
            if (FictivePosition)
            {
                AttachGroup(FictivePosition, xval, yval, zval, ref sStreamModel3, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition, "", "");
            }
            else
            {
                AttachGroup(FictivePosition, xval, yval, zval, ref sStreamModel3, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition, "", "");
            }

            // array10.5 attached to the spindle
            xval = -PosYArray10_5X + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // The array10_5 offsets follow the same spindle formula as the fictive position, using
            // the PosArray10_5X coordinates.
            yval = PosZArray10_5X + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            zval = -ZeroX - PosXArray10_5X - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            zval = zval + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            yval = yval - gWoodTech.ParCorrector[0].Spindle[0].Offset1;

            // An 8 position array uses the sArray8_H500 geometry and a 10 position array uses
            // sArray10_H500, with hidden variants under light simulation. The first argument is
            // true only when the count matches the chosen geometry, so a count of neither 8 nor 10
            // passes false with the 10 position geometry.
            if (Array10_5XPositions == 8)
            {
                if ((LightSimulation == 0))
                {
                    AttachGroup(Array10_5XPositions == 8, xval, yval, zval, ref sStreamModel3, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_H500, "", "");
                }
                else
                {
                    AttachGroup(Array10_5XPositions == 8, xval, yval, zval, ref sStreamModel3, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8_H500_Hidden, "", "");
                }
            }
            else if ((LightSimulation == 0))
            {
                AttachGroup(Array10_5XPositions == 10, xval, yval, zval, ref sStreamModel3, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_H500, "", "");
            }
            else
            {
                AttachGroup(Array10_5XPositions == 10, xval, yval, zval, ref sStreamModel3, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray10_H500_Hidden, "", "");
            }

            // array cuffia attached to the spindle
            if (ArrayCuffiaPosition > 251)
            {
                // For position numbers above 251, the cuffia gets the spindle formula plus extra
                // shifts: Offset5 is added to both xval and zval, xval loses 50, and yval loses
                // 59.5 and Offset1. For example, with Offset5 0 and Offset1 0, a base xval of 300
                // becomes 250 and a base yval of 100 becomes 40.5.
                xval = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
                yval = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
                zval = -ZeroX - PosXArrayCuffia - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
                zval = zval + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
                xval = xval + gWoodTech.ParCorrector[0].Spindle[0].Offset5 - 50.0;
                yval = yval - 59.5 - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
                if ((LightSimulation == 0))
                {
                    AttachGroup(ArrayCuffiaExist, xval, yval, zval, ref sStreamModel3, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH500MT, "", "");
                }
                else
                {
                    AttachGroup(ArrayCuffiaExist, xval, yval, zval, ref sStreamModel3, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH500_Hidden, "", "");
                }
            }
            else
            {
                // At or below 251, xval, yval and zval still hold the array10_5 values, the flag
                // passed is the negation of ArrayCuffiaExist, and no replacement text is given.
                AttachGroup(!ArrayCuffiaExist, xval, yval, zval, ref sStreamModel3, "attach_cuffia", "[array_cuffia]", "", "", "");
            }

            //array24 position potusrail attached to the X axes
            xval = -PosYArray24Lat + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // The lateral array24 rides on the X axis. Unlike the spindle groups, it subtracts
            // Offset5 from zval instead of adding it.
            yval = PosZArray24Lat + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            zval = -ZeroX - PosXArray24Lat - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            yval = yval - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            zval = zval - gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            if ((LightSimulation == 0))
            {
                AttachGroup(Array24LatExist, xval, yval, zval, ref sStreamModel3, "attach_array24_lat", "[array24_pos_lat]", Bratelix.Services.v2.My.Resources.Resources.sArray24lat_H500, "", "");
            }
            else
            {
                AttachGroup(Array24LatExist, xval, yval, zval, ref sStreamModel3, "attach_array24_lat", "[array24_pos_lat]", Bratelix.Services.v2.My.Resources.Resources.sArray24lat_H500_Hidden, "", "");
            }

            // array_cuffia_200 attached to the X axes
            xval = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // The H200 cuffia group always receives false, with unadjusted cuffia offsets.
            yval = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            zval = -ZeroX - PosXArrayCuffia - (-gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            AttachGroup(false, xval, yval, zval, ref sStreamModel3, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H200, "", "");

            // The workpiece frame f_pezzo sits at the machine zero mapped to model axes: (ZeroY,
            // ZeroZ, -ZeroX).
            xval = ZeroY;
            yval = ZeroZ;
            zval = -ZeroX;
            AttachGroup(true, xval, yval, zval, ref sStreamModel3, "f_pezzo", "", "", "", "");

            //f_rail attached to the robot
            xval = 0.0;
            // The rail frame has only a model Z shift of 68.5 plus the difference between the
            // rails zero and ZeroX.
            yval = 0.0;
            zval = 68.5 - ZeroX + ZeroXRailsH20H22H24;
            AttachGroup(true, xval, yval, zval, ref sStreamModel3, "f_rail", "", "", "", "");


            // f_axe_x attached to the robot
            zval = XWMill - 65.0;

            // The X axis frame gets zval = XWMill - 65; with XWMill 80 that is 15. This zval stays
            // in use for f_axe_y and attach_array_1 in the axe_x model.
            AttachGroup(true, 0.0, 0.0, zval, ref sStreamModel3, "f_axe_x", "", "", "", "");

            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                sStreamModel3 = RemoveLightObjects(sStreamModel3);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamModel3);
                file.Close();
            }

            // In the X axis template, the [axe_x] tag becomes a geometry-uri element that points
            // to axe_x_h50.wrl, or an empty geometry-uri under light simulation.
            string sStreamModel5 = Bratelix.Services.v2.My.Resources.Resources.axe_x;
            OutFileSim = Main.gSysFolder + "\\SimulModel\\axe_x\\axe_x.xml";
            if ((LightSimulation == 0))
            {
                sStreamModel5 = Strings.Replace(sStreamModel5, "[axe_x]", "<geometry-uri>axe_x_h50.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
            }
            else
            {
                sStreamModel5 = Strings.Replace(sStreamModel5, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
            }

            // f_axe_y attached to the axe-x

            xval = ZeroY + YW + 420.0 - ZeroY;
            // xval at this point is YW + 420, because the two ZeroY terms cancel. With YW 50,
            // f_axe_y gets (470, 0, XWMill - 65).
            yval = 0.0;
            AttachGroup(true, xval, yval, zval, ref sStreamModel5, "f_axe_y", "", "", "", "");
            // The mounted carter geometry is used only with full simulation and YCarter set; every
            // other case uses the hidden carter.
            if (LightSimulation == 0 & YCarter)
            {
                sStreamModel5 = Strings.Replace(sStreamModel5, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMontH500, 1, -1, CompareMethod.Binary);
            }
            else
            {
                sStreamModel5 = Strings.Replace(sStreamModel5, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMontH500_Hidden, 1, -1, CompareMethod.Binary);
            }

            // The array 8, rotary 18 and array 1 groups all receive false. The first two get zero
            // offsets, and array 1 reuses the f_axe_y offsets.
            AttachGroup(false, 0.0, 0.0, 0.0, ref sStreamModel5, "attach_array_8", "[array8_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8, "", "");
            AttachGroup(false, 0.0, 0.0, 0.0, ref sStreamModel5, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray18_Hidden, "", "");

            AttachGroup(false, xval, yval, zval, ref sStreamModel5, "attach_array_1", "[array1_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1, "", "");

            //array24 position back attached to the axe x
            xval = -PosYArray24Back + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // zval here reduces to 625 - ZeroX, because -XWMill - (ZeroX - CorrectorX - Offs0X) =
            // -(XW - 625) - ZeroX + XW. The head X offsets therefore cancel, and only Offset5 is
            // added afterwards.
            yval = PosZArray24Back + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            zval = -XWMill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            xval = xval - gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            yval = yval - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            zval = zval + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            if ((LightSimulation == 0))
            {
                AttachGroup(Array24BackExist, xval, yval, zval, ref sStreamModel5, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back_H500, "", "");
            }
            else
            {
                AttachGroup(Array24BackExist, xval, yval, zval, ref sStreamModel5, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back_H500_Hidden, "", "");
            }

            //Array_Blad_H50 attached to the axe x
            xval = -PosYArrayLama + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // The blade array uses the same X axis formula as the back array24, including 625 -
            // ZeroX + Offset5 for zval, taken from the PosArrayLama coordinates.
            yval = PosZArrayLama + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            zval = -XWMill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            xval = xval - gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            yval = yval - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            zval = zval + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            if ((LightSimulation == 0))
            {
                AttachGroup(ArrayLamaExist, xval, yval, zval, ref sStreamModel5, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H500, "", "");
            }
            else
            {
                AttachGroup(ArrayLamaExist, xval, yval, zval, ref sStreamModel5, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H500_Hidden, "", "");
            }

            // array_cuffia attached to the axe x
            xval = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // The cuffia on the X axis uses the same X axis base plus the spindle cuffia shifts
            // (Offset5 and -50 on xval, -59.5 and -Offset1 on yval).
            yval = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            zval = -XWMill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[0].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // The flag is cleared above position 251, so this group is enabled only when the
            // cuffia exists at position 251 or lower. The rails_bench branch above handles the
            // higher positions.
            var predicate = ArrayCuffiaExist;
            if (ArrayCuffiaPosition > 251)
            {
                predicate = false;
            }
            zval = zval + gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            xval = xval + gWoodTech.ParCorrector[0].Spindle[0].Offset5 - 50.0;
            yval = yval - 59.5 - gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            AttachGroup(predicate, xval, yval, zval, ref sStreamModel5, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia, "", "");

            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                sStreamModel5 = RemoveLightObjects(sStreamModel5);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamModel5);
                file.Close();
            }

            string sStreamModel6 = Bratelix.Services.v2.My.Resources.Resources.axe_y;
            OutFileSim = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";

            //f_axe_z attached to the axe_y
            xval = 0.0;
            // yval works out to -ZW - 285.07, since 56.9 - 296.9 - 45.07 = -285.07. With ZW 100 it
            // is -385.07.
            yval = -ZW + 56.9;
            zval = 0.0;
            yval = yval - 296.9 - 45.07;
            AttachGroup(true, xval, yval, zval, ref sStreamModel6, "f_axe_z", "", "", "", "");

            // The second Z axis takes its offsets from Corrector[0] instead of the spindle
            // corrector. xval reduces to ZeroY - 666 + CorrY - spindle CorrectorY, because YW
            // already contains Offs0Y.
            xval = -666.0 - YW + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Corrector[0].CorrY;
            yval = ZeroZ - 40.0 - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            // zval reduces to -1295 + CorrX - spindle CorrectorX, because XWMill holds Offs0X +
            // CorrectorX - 625 and -1920 + 625 = -1295.
            zval = -1920.0 - XWMill + gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Corrector[0].CorrX;
            AttachGroup(!NODH, xval, yval, zval, ref sStreamModel6, "f_axe_z2", "", "", "", "");
            // When NODH is set, f_axe_z2 receives false and [axe_z2] is emptied. Otherwise the H50
            // second Z axis geometry is inserted.
            if (NODH)
            {
                sStreamModel6 = Strings.Replace(sStreamModel6, "[axe_z2]", "", 1, -1, CompareMethod.Binary);
            }
            else
            {
                sStreamModel6 = Strings.Replace(sStreamModel6, "[axe_z2]", Bratelix.Services.v2.My.Resources.Resources.sAxe_Z2_H50, 1, -1, CompareMethod.Binary);
            }
            // The Y carter tag in the Y axis model is always cleared. Under light simulation the Y
            // axis solid is an empty solid.
            sStreamModel6 = Strings.Replace(sStreamModel6, "[ycarter]", "", 1, -1, CompareMethod.Binary);
            if ((LightSimulation == 0))
            {
                sStreamModel6 = Strings.Replace(sStreamModel6, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sAxe_Y_H50, 1, -1, CompareMethod.Binary);
            }
            else
            {
                sStreamModel6 = Strings.Replace(sStreamModel6, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
            }

            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                sStreamModel6 = RemoveLightObjects(sStreamModel6);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamModel6);
                file.Close();
            }

            string sStreamMill = Bratelix.Services.v2.My.Resources.Resources.axe_z_mill1;
            OutFileSim = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
            xval = -369.0;
            // The mill plate sits at -369 on model X and ZeroZ + 240 on model Y, since 296.9 -
            // 56.9 = 240. Its zval is -ZeroX. Elman2Exist is passed as the first argument.
            yval = ZeroZ - 56.9 + 296.9;
            zval = -XWMirror + XW;
            if ((LightSimulation == 0))
            {
                AttachGroup(Elman2Exist, xval, yval, zval, ref sStreamMill, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sPiastraH50, "", "");
            }
            else
            {
                AttachGroup(Elman2Exist, xval, yval, zval, ref sStreamMill, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri, "", "");
            }

            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                sStreamMill = RemoveLightObjects(sStreamMill);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamMill);
                file.Close();
            }

            // sStreamMill is reused for the mill template, so the axe_z text written above is kept
            // only in its file.
            sStreamMill = Bratelix.Services.v2.My.Resources.Resources.mill1h500;

            AttachGroup(true, 0.0, 0.0, 0.0, ref sStreamMill, "attach_axe_a", "", "", "", "");

            // The spindle offset frame shifts model Y by Offset1 - 45.07 and model Z by Offset5 -
            // 65.
            AttachGroup(true, 0.0, -45.07 + gWoodTech.ParCorrector[0].Spindle[0].Offset1, -65.0 + gWoodTech.ParCorrector[0].Spindle[0].Offset5, ref sStreamMill, "offset_spindle", "", "", "", "");

            if ((LightSimulation == 0))
            {
                sStreamMill = Strings.Replace(sStreamMill, "[cover_type]", Bratelix.Services.v2.My.Resources.Resources.sCoverH50, 1, -1, CompareMethod.Binary);
            }
            else
            {
                sStreamMill = Strings.Replace(sStreamMill, "[cover_type]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri, 1, -1, CompareMethod.Binary);
            }

            // The rotation value written into offset_c is -OffsetC - 90. For example, OffsetC 15
            // gives -105. Invariant culture makes the decimal separator a dot whatever the system
            // locale is.
            sStreamMill = Strings.Replace(sStreamMill, "<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[0].OffsetC - 90.0).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>", 1, -1, CompareMethod.Binary);

            OutFileSim = Main.gSysFolder + "\\SimulModel\\mill\\mill.xml";

            // The drill head and o-mill groups receive false, empty replacement text and the mill
            // plate offsets that are still held in xval, yval and zval.
            AttachGroup(false, xval, yval, zval, ref sStreamMill, "attach_drill_head", "[dh_type]", "", "", "");

            AttachGroup(false, xval, yval, zval, ref sStreamMill, "ini_pos_omill", "[hmill]", "", "", "");

            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                sStreamMill = RemoveLightObjects(sStreamMill);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamMill);
                file.Close();
            }

            string sStreamField = Bratelix.Services.v2.My.Resources.Resources.fields;
            OutFileSim = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\fields.xml";
            // Full simulation sets the H30 field and reference geometry files and copies four
            // collision files. The empty catch means a failure while copying any of them stops the
            // remaining copies but does not stop the fields file from being written.
            if (LightSimulation == 0)
            {
                sStreamField = Strings.Replace(sStreamField, "[fields]", "field_h30.wrl", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_n]", "reference_N_h30.wrl", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_a]", "CentralLh_H30.wrl", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_t]", "CentralRh_H30.wrl", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[fieldsmirror]", "field_mirror_h30.wrl", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_m]", "reference_M_h30.wrl", 1, -1, CompareMethod.Binary);

                try
                {
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_h500.csx", "", "", "workbed.fields.fields");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralLh_H30.csx", "", "", "workbed.fields.field_A");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralRh_H30.csx", "", "", "workbed.fields.field_T");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_mirror_h500.csx", "", "", "workbed.fields.field_mirror");
                }
                catch
                {
                }
            }
            else
            {
                // Light simulation empties all six field and reference tags.
                sStreamField = Strings.Replace(sStreamField, "[fields]", "", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_n]", "", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_a]", "", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_t]", "", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[fieldsmirror]", "", 1, -1, CompareMethod.Binary);
                sStreamField = Strings.Replace(sStreamField, "[ref_m]", "", 1, -1, CompareMethod.Binary);
            }

            // The array2 group receives false, using the offsets still held from the mill section.
            AttachGroup(false, xval, yval, zval, ref sStreamField,
            "attach_array2", "[array2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray2,
            "", "");

            xval = 0.0;
            yval = 0.0;
            // The mirror field is shifted only along model Z, by the negated OffSetX of the first
            // machine field's MField.
            zval = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
            AttachGroup(true, xval, yval, zval, ref sStreamField,
            "attach_field_mirror", "", "", "", "");

            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                sStreamField = RemoveLightObjects(sStreamField);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamField);
                file.Close();
            }

            string sStreamRails = Bratelix.Services.v2.My.Resources.Resources.rails;
            OutFileSim = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\rails.xml";

            // AddRails receives the rails template by reference with two zero arguments before the
            // file is written.
            AddRails(ref sStreamRails, 0.0, 0.0);

            if ((Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(OutFileSim))))
            {
                sStreamRails = RemoveLightObjects(sStreamRails);

                StreamWriter file = new StreamWriter(OutFileSim);
                file.Write(sStreamRails);
                file.Close();
            }
        }
    }
}
