/*
 * Builds the simulator's XML machine-model files for a rails-bench layout from text templates
 * embedded as resources. Each section follows the same steps: load a template into sData, set
 * path, fill its placeholders by string replacement and AttachGroup calls, pass it through
 * RemoveLightObjects, and write it out if the target folder exists. The sections write
 * machine.xml, rails_bench.xml, axe_x.xml, axe_y.xml, axe_z.xml, array8.xml, mill2.xml, fields.xml
 * and rails.xml, in that order. Positions come from the gWoodTech head offsets and
 * spindle/corrector tables combined with Zero* and Pos* members. LightSimulation, FullHood and
 * MachineType choose between full, hidden or empty geometry.
 */
using Bratelix.Services.v2.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;

namespace Bratelix.Services.v2
{
    public partial class SimulatorManager
    {

        /// <summary>
        /// sData and path are reused by every section, so each file must be saved before the next
        /// template is loaded into sData. Apart from the file writes, the only other shared state
        /// it changes is the NODH member.
        /// </summary>
        private void H20H22Rails()
    {
        string path;
        string sData;
        // dz is the spindle X plus 33.5 and is reused to place the X carriage and the Y-axis
        // arrays. dx is the spindle X plus ZeroX and is used only for the tool-changer plate.
        double dx, dz;
        // Position of spindle 1, computed once from the head offset plus that spindle's corrector
        // and reused by later sections.
        double x_s, y_s, z_s;
        // Scratch offsets that each AttachGroup call reads. They are reassigned before every use,
        // so nothing should rely on values left over from an earlier section.
        double x_b, y_b, z_b;
        bool contr;

        // Output of the first section is the top-level machine file; its [machinetype] slot gets
        // the rails-bench fragment.
        path = Main.gSysFolder + @"\SIMULMODEL\" + "machine.xml";
        sData = My.Resources.Resources.machine;

        // Example: Offs0X 100 and CorrectorX 2.5 give x_s = 102.5. y_s and z_s are built the same
        // way from the Y and Z fields.
        x_s = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;
        y_s = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
        z_s = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ;

        // Example: x_s 102.5 gives dz 136. Later sections subtract dz again, which cancels the
        // spindle X out of several positions.
        dz = x_s + 33.5;
        // Mill 2 Spindle Position -20.5 - 13
        dx = x_s + ZeroX;
        // Strings.Replace with start 1, count -1 and Binary comparison replaces every occurrence,
        // case-sensitively. The same form is used throughout the method.
        sData = sData.Replace("[machinetype]", My.Resources.Resources.sRailsBench);
        // If the folder is missing, the generated text is discarded without error. When the folder
        // exists, StreamWriter(path) overwrites any existing file.
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            // Save filtred machine file with spindle axis
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }


        // RAILS BECH

        sData = My.Resources.Resources.rails_bench;
        // The bench file lives under workbed\rails_table, one level above the fields and rails
        // files written at the end.
        path = Main.gSysFolder + @"\SIMULMODEL\workbed\rails_table\" + "rails_bench.xml";

        // Remove Chip Conveyer
        sData = Strings.Replace(sData, "[chipconveyer]", "", 1, -1, CompareMethod.Binary);
        // Remove Logo
        sData = Strings.Replace(sData, "[offsetlogo]", "0.0", 1, -1, CompareMethod.Binary);

        // MachineLong picks the L plinth variants. Otherwise the two branches are identical:
        // FullHood == 1 picks the _V2 plinth and strips the logo reference, and light simulation
        // always uses the empty solid.
        if (!MachineLong)
        {
            if (LightSimulation == 0)
            {
                // Any FullHood value other than 1, not only 0, takes the plain plinth.
                if ((FullHood != 1))
                {
                    sData = Strings.Replace(sData, "[plinth]", My.Resources.Resources.sPlinthH20, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    sData = Strings.Replace(sData, "[plinth]", My.Resources.Resources.sPlinthH20_V2, 1, -1, CompareMethod.Binary);
                    sData = Strings.Replace(sData, "../logo/logoBratelix.wrl", "", 1, -1, CompareMethod.Binary);
                }
            }
            else
            {
                // In light mode the plinth slot is filled with the empty-solid fragment, so no
                // plinth geometry is loaded.
                sData = Strings.Replace(sData, "[plinth]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
            }

        }
        else
        {
            if (LightSimulation == 0)
            {
                if ((FullHood != 1))
                {
                    sData = Strings.Replace(sData, "[plinth]", My.Resources.Resources.sPlinthH20L, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    sData = Strings.Replace(sData, "[plinth]", My.Resources.Resources.sPlinthH20L_V2, 1, -1, CompareMethod.Binary);
                    sData = Strings.Replace(sData, "../logo/logoBratelix.wrl", "", 1, -1, CompareMethod.Binary);
                }
            }
            else
            {
                sData = Strings.Replace(sData, "[plinth]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
            }

        }
        y_b = 0.0;
        x_b = 0.0;
        // Only z is non-zero here. Example: ZeroX 600 and ZeroXRailsH20H22H24 700 give 100.
        z_b = -ZeroX + ZeroXRailsH20H22H24;
        AttachGroup(true, y_b, x_b, z_b, ref sData, "attach_field");

        // Fictive position
        AttachGroup(FictivePosition, PosXFictivePosition, PosYFictivePosition, PosZFictivePosition, ref sData, "attach_fictive_position", "[fictiveposition]", My.Resources.Resources.sFictivePosition);

        // array12
        y_b = -PosYArray12 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        // Each bench array follows the same pattern: y = -PosY + ZeroY + y_s and z = PosZ + ZeroZ
        // - z_s, so the array's own position is measured relative to spindle 1.
        z_b = PosZArray12 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        // This simplifies to -ZeroX - PosX + x_s. Example: ZeroX 600, PosXArray12 50 and x_s 102.5
        // give -547.5.
        x_b = -ZeroX - PosXArray12 - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        if (LightSimulation == 0)
        {
            AttachGroup(Array12Exist, y_b, z_b, x_b, ref sData, "attach_array12", "[array12_pos]", My.Resources.Resources.sArray12);
        }
        else
        {
            AttachGroup(Array12Exist, y_b, z_b, x_b, ref sData, "attach_array12", "[array12_pos]", My.Resources.Resources.sArray12_Hidden);
        }

        // array24 Lat
        y_b = -PosYArray24Lat + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArray24Lat + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -ZeroX - PosXArray24Lat - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        if (LightSimulation == 0)
        {
            AttachGroup(Array24LatExist, y_b, z_b, x_b, ref sData, "attach_array24_lat", "[array24_pos_lat]", My.Resources.Resources.sArray24lat);
        }
        else
        {
            AttachGroup(Array24LatExist, y_b, z_b, x_b, ref sData, "attach_array24_lat", "[array24_pos_lat]", My.Resources.Resources.sArray24lat_Hidden);
        }

        // cuffia
        y_b = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -ZeroX - PosXArrayCuffia - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        // This bench-level cuffia is always attached with a false flag, whatever ArrayCuffiaExist
        // holds. The flag-controlled cuffia is attached later in the axe_x template.
        AttachGroup(false, y_b, z_b, x_b, ref sData, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffia_H200);

        //piece
        y_b = ZeroY;
        z_b = ZeroZ;
        x_b = -ZeroX; // 630
        AttachGroup(true, y_b, z_b, x_b, ref sData, "f_pezzo");


        // rail
        y_b = 0.0;
        z_b = 0.0;
        // Same base as the field offset, shifted by 68.5. Example: ZeroX 600 and
        // ZeroXRailsH20H22H24 700 give 168.5.
        x_b = 68.5 - ZeroX + ZeroXRailsH20H22H24; // 760 
        AttachGroup(true, y_b, z_b, x_b, ref sData, "f_rail");

        // traslatore X
        x_b = dz;
        // The X carriage frame is offset only along x, by dz (x_s + 33.5).
        AttachGroup(true, 0.0, 0.0, x_b, ref sData, "f_axe_x");


        // Save filtred machine file with axis X
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            // RemoveLightObjects runs on the final text just before writing, after every
            // placeholder has been filled.
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }

        // AXE Y ==================================================================================================================
        sData = My.Resources.Resources.axe_x;
        // From here, sData holds the axe_x template. That template carries the f_axe_y frame and
        // the Y-side arrays and carter.
        path = Main.gSysFolder + @"\SimulModel\axe_x\" + "axe_x.xml";
        if (LightSimulation == 0)
        {
            // In light mode the geometry-uri element is kept but left empty.
            sData = Strings.Replace(sData, "[axe_x]", @"<geometry-uri>axe_x.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
        }
        else
        {
            sData = Strings.Replace(sData, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
        }

        // Axe Y
        y_b = ZeroY + y_s + 205.31; // 0 205.31
        x_b = 0.0;
        z_b = 0.0; // -20.5 - x_b
        // The 205.31 added to y here appears negated as the y of ini_pos_mill2 in axe_z.xml.
        AttachGroup(true, y_b, z_b, x_b, ref sData, "f_axe_y");


        // caso H20 o H22
        if ((FullHood != 1))
        {
            // FullHood other than 1 gets the H22 carter or, in light mode, nothing.
            if (LightSimulation == 0)
            {
                sData = Strings.Replace(sData, "[carter_h22]", My.Resources.Resources.sCarterMontH22, 1, -1, CompareMethod.Binary);
            }
            else
            {
                sData = Strings.Replace(sData, "[carter_h22]", "", 1, -1, CompareMethod.Binary);
            }
        }
        else if (LightSimulation == 0 & (YCarter))
        {
            // Reached only with FullHood == 1, full geometry and YCarter set; type 24 has its own
            // carter and every other type uses the H20/H22 one.
            switch (MachineType)
            {
                case 24:
                    {
                        sData = Strings.Replace(sData, "[carter_h22]", My.Resources.Resources.sCarterMontH24, 1, -1, CompareMethod.Binary);
                        break;
                    }
                default:
                    {
                        sData = Strings.Replace(sData, "[carter_h22]", My.Resources.Resources.sCarterMontH20H22, 1, -1, CompareMethod.Binary);
                        break;
                    }
            }
        }
        else
        {
            // Covers FullHood == 1 when light mode is on or YCarter is false; the hidden variant
            // still fills the slot.
            sData = Strings.Replace(sData, "[carter_h22]", My.Resources.Resources.sCarterMontH20H22_Hidden, 1, -1, CompareMethod.Binary);
        }


        // array1
        y_b = -PosYArray1 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArray1 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        // Simplifies to -33.5 - ZeroX, because -dz cancels x_s. Example: ZeroX 600 gives -633.5
        // for every Y-side array, independent of the spindle X offsets and of PosX.
        x_b = -dz - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        if (LightSimulation == 0)
        {
            AttachGroup(Array1Exist, y_b, z_b, x_b, ref sData, "attach_array_1", "[array1_pos]", My.Resources.Resources.sArray1);
        }
        else
        {
            AttachGroup(Array1Exist, y_b, z_b, x_b, ref sData, "attach_array_1", "[array1_pos]", My.Resources.Resources.sArray1_Hidden);
        }



        // rotary8
        y_b = -PosYArray8 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArray8 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -dz - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        // Unlike its neighbours, rotary8 always uses its full model, even in light simulation.
        AttachGroup(Array8Exist, y_b, z_b, x_b, ref sData, "attach_array_8", "[array8_pos]", My.Resources.Resources.sArray8);

        // Rotary 18
        y_b = -PosYArray18 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArray18 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -dz - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        if (LightSimulation == 0)
        {
            AttachGroup(Array18Exist, y_b, z_b, x_b, ref sData, "attach_rotary18", "[array18_pos]", My.Resources.Resources.sArray18);
        }
        else
        {
            AttachGroup(Array18Exist, y_b, z_b, x_b, ref sData, "attach_rotary18", "[array18_pos]", My.Resources.Resources.sArray18_Hidden);
        }

        // rotary24 back
        y_b = -PosYArray24Back + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArray24Back + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -dz - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        if (LightSimulation == 0)
        {
            AttachGroup(Array24BackExist, y_b, z_b, x_b, ref sData, "attach_rotary24_back", "[array24_pos_back]", My.Resources.Resources.sArray24Back);
        }
        else
        {
            AttachGroup(Array24BackExist, y_b, z_b, x_b, ref sData, "attach_rotary24_back", "[array24_pos_back]", My.Resources.Resources.sArray24Back_Hidden);
        }

        // array blade lama  H50
        y_b = -PosYArrayLama + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArrayLama + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -dz - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        // The H50 blade group is attached with a false flag, so its existence setting is not
        // consulted here.
        AttachGroup(false, y_b, z_b, x_b, ref sData, "attach_blade_h50", "[array_blade_h50]", My.Resources.Resources.sArrayBlade_H50);

        // cuffia
        y_b = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -dz - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        // contr only carries ArrayCuffiaExist into the call.
        contr = ArrayCuffiaExist;
        AttachGroup(contr, y_b, z_b, x_b, ref sData, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffia_H200);

        // indexer
        y_b = ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        x_b = -dz - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);

        // The indexer point is spindle 1 shifted by fixed offsets and by the PosYIndexer and
        // PosZIndexer settings (Y subtracted, Z added).
        y_b = y_b + 55.55 - PosYIndexer;
        z_b = z_b - 60.67 + PosZIndexer;
        x_b = x_b + 51.5;



        // Save filtred machine file with axis Y
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }


        // AXE Z ============================================================================================================          
        sData = My.Resources.Resources.axe_y;
        path = Main.gSysFolder + @"\SimulModel\axe_y\" + "axe_y.xml";

        y_b = 0.0;
        // The 56.9 here is matched by ZeroZ - 56.9 for the tool-changer plate in axe_z.xml.
        z_b = -z_s + 56.9;
        x_b = 0.0;
        AttachGroup(true, y_b, z_b, x_b, ref sData, "f_axe_z");
        // Traslatore fittizio per il centro lavorazione in y!



        // FITTIZIO IN Z ==========================================================================================================
        y_b = -666.0 - y_s + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Corrector[0].CorrY;
        // The secondary Z frame uses corrector 0 instead of spindle 1 and is attached with a false
        // flag. Its [axe_z2] slot is then emptied.
        z_b = ZeroZ - 40d - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
        x_b = -1920.0 - dz + gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Corrector[0].CorrX;
        AttachGroup(false, y_b, z_b, x_b, ref sData, "f_axe_z2");
        sData = Strings.Replace(sData, "[axe_z2]", "", 1, -1, CompareMethod.Binary);

        // CArter
        if (YCarter & FullHood == 0)
        {
            // A Y carter is added only when YCarter is set and FullHood is exactly 0. Light mode
            // always empties the slot.
            switch (MachineType)
            {
                case 20:
                    {
                        if (LightSimulation == 0)
                        {
                            sData = Strings.Replace(sData, "[ycarter]", My.Resources.Resources.sYCarterH20, 1, -1, CompareMethod.Binary);
                        }
                        else
                        {
                            sData = Strings.Replace(sData, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                        }
                        break;
                    }

                // Type 22 uses the H22 carter only when the horizontal mill exists; otherwise it
                // falls back to the H20 carter.
                case 22:
                    {
                        if (HorMillExist)
                        {
                            if (LightSimulation == 0)
                            {
                                sData = Strings.Replace(sData, "[ycarter]", My.Resources.Resources.sYCarterH22, 1, -1, CompareMethod.Binary);
                            }
                            else
                            {
                                sData = Strings.Replace(sData, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                            }
                        }
                        else if (LightSimulation == 0)
                        {
                            sData = Strings.Replace(sData, "[ycarter]", My.Resources.Resources.sYCarterH20, 1, -1, CompareMethod.Binary);
                        }
                        else
                        {
                            sData = Strings.Replace(sData, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                        }
                        break;
                    }

                default:
                    {
                        // MachineTypes other than 20 and 22 get no Y carter.
                        sData = Strings.Replace(sData, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                        break;
                    }
            }
        }
        else
        {
            // Every [ycarter] path ends with the placeholder replaced, so it never reaches the
            // written file as-is.
            sData = Strings.Replace(sData, "[ycarter]", "", 1, -1, CompareMethod.Binary);
        }
        // The Y axis body becomes the empty solid in light mode.
        if (LightSimulation == 0)
        {
            sData = Strings.Replace(sData, "[axe_y]", My.Resources.Resources.sAxe_Y, 1, -1, CompareMethod.Binary);
        }
        else
        {
            sData = Strings.Replace(sData, "[axe_y]", My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
        }

        // Save filtred machine file with axis Z
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }


        // ===============================================
        // ==TOOL=CHANGER+OPERAGHE+NO+DXF==================
        // ===============================================
        sData = My.Resources.Resources.axe_z;
        path = Main.gSysFolder + @"\SimulModel\axe_z\" + "axe_z.xml";

        y_b = -205.31; // 205.31
        z_b = ZeroZ - 56.9; // 0 
        x_b = -dx - 33.5; // -20.5 - 13
        x_b = x_b + x_s;

        // Only types 20 and 22 attach the plate. Any other MachineType leaves the axe_z template
        // unchanged here.
        switch (MachineType)
        {
            case 20:
                {
                    // elmann 1
                    if (LightSimulation == 0)
                    {
                        AttachGroup(Elman2Exist, y_b, z_b, x_b, ref sData, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH20);
                    }
                    else
                    {
                        AttachGroup(Elman2Exist, y_b, z_b, x_b, ref sData, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri);
                    }

                    break;
                }

            case 22:
                {
                    if (HorMillExist)
                    {
                        if (LightSimulation == 0)
                        {
                            AttachGroup(Elman2Exist, y_b, z_b, x_b, ref sData, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH22);
                        }
                        else
                        {
                            AttachGroup(Elman2Exist, y_b, z_b, x_b, ref sData, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri);
                        }
                    }
                    else if (LightSimulation == 0)
                    {
                        AttachGroup(Elman2Exist, y_b, z_b, x_b, ref sData, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH20);
                    }
                    else
                    {
                        AttachGroup(Elman2Exist, y_b, z_b, x_b, ref sData, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri);
                    }

                    break;
                }
        }


        // Save filtred machine file with axis Z
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }

        // Caricatore utensili
        sData = My.Resources.Resources.array8;
        // The tool-changer template is written with no substitutions, only the light-object
        // filter.
        path = Main.gSysFolder + @"\SimulModel\tool_changer\array8_pos\" + "array8.xml";
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }




        // Indexer =========================================================

        sData = My.Resources.Resources.mill2;

        // Remove H22 Indexer
        AttachGroup(IndexerExist, 0.0, 0.0, 0.0, ref sData, "empty_frame", "[indexer]", My.Resources.Resources.sIndexerH20);

        // Indexer H20 , This indexer is for H20-H22
        AttachGroup(AxeC_Exist, 0.0, 0.0, 0.0, ref sData, "empty_frame", "[caxe]", My.Resources.Resources.sCAxeH20);


        // Remove Axe 
        sData = Strings.Replace(sData, "<w>offset_c</w>", @"<w>" + ((-gWoodTech.ParCorrector[0].Spindle[1].OffsetC - 90.0).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim()) + @"</w>", 1, -1, CompareMethod.Binary);

        // By this point offset_c has been set to -OffsetC - 90, formatted with invariant culture.
        // Example: OffsetC 30 gives <w>-120</w>.
        path = Main.gSysFolder + @"\SimulModel\mill\" + "mill2.xml";
        // Base spot for the drill head and default spot for the horizontal mill. Example:
        // CorrectorY 2 gives y -207.037.
        y_b = -205.037 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
        z_b = 783.1 + z_s - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
        x_b = -1118.51 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;

        // Bladehead drillhead2    
        if (DH12_4)
        {
            // YBLADE picks the _2 variant of each drill-head type.
            if (YBLADE)
            {
                // 12x4
                AttachGroup(!NODH, y_b, z_b, x_b, ref sData, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_8_2);
            }
            else
            {
                // 12x4
                AttachGroup(!NODH, y_b, z_b, x_b, ref sData, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_8_1);
            }
        }

        // The drill-head flags are checked in order 12x4, 14x3, 35, and each one that is set makes
        // its own AttachGroup call on the same slot.
        if (DH14_3)
        {
            if (YBLADE)
            {
                // 14x3
                AttachGroup(!NODH, y_b, z_b, x_b, ref sData, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_6_2);
            }
            else
            {
                // 14x3
                AttachGroup(!NODH, y_b, z_b, x_b, ref sData, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_6_1);
            }
        }

        if (DH35)
        {
            // 35C
            AttachGroup(!NODH, y_b, z_b, x_b, ref sData, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_35);
        }

        // nessuno
        if (!DH12_4 & !DH14_3 & !DH35)
        {
            // When no drill head type is set, NODH is set so the next block fills the slot with
            // empty text.
            NODH = true;
        }

        if (NODH)
        {
            // Passing !NODH (false) with an empty fragment clears [dh_type] without adding
            // geometry.
            AttachGroup(!NODH, y_b, z_b, x_b, ref sData, "attach_drill_head", "[dh_type]", "");
        }

        // Horizontal fixed mill spindle

        int rspindle = gWoodTech.ParCorrector[0].Corrector[203].RelativeSpindle;
        // RelativeSpindle is 1-based, so 0 means none and the drill-head position is kept.
        // Example: 3 reads Spindle[2] and shifts y and x by that spindle's correctors relative to
        // spindle 1.
        if (rspindle != 0)
        {
            y_b = -205.037 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParCorrector[0].Spindle[rspindle - 1].CorrectorY;
            z_b = 783.1 + z_s - gWoodTech.ParCorrector[0].Spindle[rspindle - 1].CorrectorZ;
            x_b = -1118.51 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX + gWoodTech.ParCorrector[0].Spindle[rspindle - 1].CorrectorX;
        }
        // The horizontal mill is attached at either the drill-head base position or the
        // relative-spindle position from above.
        AttachGroup(HorMillExist, y_b, z_b, x_b, ref sData, "ini_pos_omill", "[hmill]", My.Resources.Resources.sHorMill);
        // Save filtred machine file with axis Z
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }

        // RAILS ==============================================================================================
        sData = My.Resources.Resources.fields;
        path = Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\" + "fields.xml";
        if (LightSimulation == 0)
        {
            // Full mode fills the field and reference slots with fixed wrl file names.
            sData = Strings.Replace(sData, "[fields]", "field.wrl", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_n]", "reference_N.wrl", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_a]", "CentralLh.wrl", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_t]", "CentralRh.wrl", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[fieldsmirror]", "field_mirror.wrl", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_m]", "reference_M.wrl", 1, -1, CompareMethod.Binary);

            // Collision files are copied only in full mode, and all four copies share one try.
            try
            {
                CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\" + "field.csx", "", "", "workbed.fields.fields");
                CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\" + "CentralLh.csx", "", "", "workbed.fields.field_A");
                CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\" + "CentralRh.csx", "", "", "workbed.fields.field_T");
                CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\" + "field_mirror.csx", "", "", "workbed.fields.field_mirror");

            }
            catch (Exception ex)
            {
                // A failure stops the remaining copies but not the method. The error is recorded
                // in the VB error state and then cleared.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
        else
        {
            sData = Strings.Replace(sData, "[fields]", "", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_n]", "", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_a]", "", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_t]", "", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[fieldsmirror]", "", 1, -1, CompareMethod.Binary);
            sData = Strings.Replace(sData, "[ref_m]", "", 1, -1, CompareMethod.Binary);
        }

        // array 2 = laterali
        y_b = -PosYArray2 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
        z_b = PosZArray2 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
        // ZeroX cancels, leaving -1085 - PosXArray2 + x_s. Example: PosXArray2 40 and x_s 102.5
        // give -1022.5.
        x_b = -1085.0 + ZeroX - PosXArray2 - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
        if (LightSimulation == 0)
        {
            AttachGroup(Array2Exist, y_b, z_b, x_b, ref sData, "attach_array2", "[array2_pos]", My.Resources.Resources.sArray2);
        }
        else
        {
            AttachGroup(Array2Exist, y_b, z_b, x_b, ref sData, "attach_array2", "[array2_pos]", My.Resources.Resources.sArray2_Hidden);
        }

        y_b = 0.0;
        z_b = 0.0;
        // The mirrored field is shifted by the negative of the first field's mirror X offset.
        x_b = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
        AttachGroup(true, y_b, z_b, x_b, ref sData, "attach_field_mirror");


        // Save filtred machine file with fields
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }


        // Rails
        sData = My.Resources.Resources.rails;
        path = Main.gSysFolder + @"\SimulModel\workbed\rails_table\rails\" + "rails.xml";
        // AddRails fills the rails template through the ref parameter before the last save.
        AddRails(ref sData);

        // Save filtred machine file with rails
        if (Directory.Exists(Path.GetDirectoryName(path)))
        {
            // As in every section, the rails file is written only when its folder exists.
            sData = RemoveLightObjects(sData);
            var sw = new StreamWriter(path);
            sw.Write(sData);
            sw.Close();
        }
    }

    }
}
