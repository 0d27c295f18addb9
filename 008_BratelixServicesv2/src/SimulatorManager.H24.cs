/*
 * Builds the simulator's XML scene files for one machine layout. It loads string templates from
 * the embedded resources, fills their placeholders, positions named groups inside them and writes
 * each result to a fixed path under Main.gSysFolder. H24 handles, in order, the machine,
 * rails-with-bench, X axis, Y axis, Z axis, array8, mill2, fields and rails templates, editing
 * each in place with Strings.Replace, AttachGroup or AddRails and passing it through
 * RemoveLightObjects just before writing. Positions come from shared class state
 * (ZeroX/ZeroY/ZeroZ, the Pos* fields and the *Exist flags) combined with the gWoodTech head
 * offsets and correctors. LightSimulation, FullHood, MachineLong and similar flags choose between
 * full geometry, hidden variants and empty content.
 */
using System;
using Microsoft.VisualBasic;
using Bratelix.Algoritmic.v2;
using Microsoft.VisualBasic.CompilerServices;
using RalneVo.CncBoard.v2;
using RalneVo.ProgList.v2;
using RalneVo.Tecno.v2;
using static Bratelix.Services.v2.My.Resources.Resources;
using System.IO;
using System.Windows.Forms;

namespace Bratelix.Services.v2
{
    public partial class SimulatorManager
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Every input comes from class state and
        /// gWoodTech, and its only results are the files written to disk, each replaced in full by
        /// a new StreamWriter.
        /// </summary>
        private void H24()
        {
            // Holds the spindle number read from corrector 203 further down. It is used one-based,
            // so its value minus one indexes Spindle.
            int CAxeSpindle;
            double rail_pezzo;
            string PathMachine = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
            string machine = My.Resources.Resources.machine;
            // rail_pezzo is the head X offset plus the X corrector of Spindle[1]. For example,
            // Offs0X 100 and CorrectorX 2 give 102. Several X-derived positions below add this
            // same sum back, so it cancels out of them.
            rail_pezzo = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;
            // These are the Y and Z counterparts of the same head-offset plus spindle-1 sum. They
            // are reused for the X-axis carriage, the Y-axis frames and the mill2 drill head.
            var offsetY_ModuleH20 = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
            var offsetZ_ModuleH20 = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ;

            // With rail_pezzo 102, d is 135.5. rail also adds the part zero ZeroX and is used only
            // for the Z-axis plate, where it partly cancels against rail_pezzo.
            double d = rail_pezzo + 33.5;
            double rail = rail_pezzo + ZeroX;

            // Only the [machinetype] placeholder is filled in the machine template; the rest is
            // written as it comes from the resources.
            machine = machine.Replace("[machinetype]", sRailsBench);
            // A template is written only when the folder of its target path already exists.
            // Otherwise that file is skipped without error and the method goes on to the next
            // template.
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(PathMachine)))
            {
                machine = RemoveLightObjects(machine);
                StreamWriter writerMachine = new StreamWriter(PathMachine);
                writerMachine.Write(machine);
                writerMachine.Close();
            }

            //rails with bench
            string rails_bench = My.Resources.Resources.rails_bench;
            string Path;
            Path = Main.gSysFolder + "\\SIMULMODEL\\workbed\\rails_table\\rails_bench.xml";
            // Strings.Replace with start 1, count -1 and CompareMethod.Binary replaces every
            // occurrence using a case-sensitive match. The same call shape is used for every
            // placeholder in this method.
            rails_bench = Strings.Replace(rails_bench, "[chipconveyer]", "", 1, -1, CompareMethod.Binary);
            rails_bench = Strings.Replace(rails_bench, "[offsetlogo]", "0.0", 1, -1, CompareMethod.Binary);
            
            // C# binds each else to the nearest if, so the first else belongs to the FullHood test
            // and the last one to the LightSimulation test. Any nonzero LightSimulation therefore
            // yields an empty solid for [plinth] whatever FullHood is. MachineLong only picks
            // between the plain and the L plinth resources.
            if (!MachineLong)
            {
                if (LightSimulation == 0)
                    if (FullHood != 1)
                    {
                        rails_bench = Strings.Replace(rails_bench, "[plinth]", sPlinthH20, 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        // With the full hood the V2 plinth is used, and the logo geometry
                        // reference is removed from the bench text.
                        rails_bench = Strings.Replace(rails_bench, "[plinth]", sPlinthH20_V2, 1, -1, CompareMethod.Binary);
                        rails_bench = Strings.Replace(rails_bench, "../logo/logoBratelix.wrl", "", 1, -1, CompareMethod.Binary);   
                    }
                    
                else
                    rails_bench = Strings.Replace(rails_bench, "[plinth]", sEmptySolid, 1, -1, CompareMethod.Binary);

            } 
            else
            {
                if (LightSimulation == 0)
                    if (FullHood != 1)
                    {
                        rails_bench = Strings.Replace(rails_bench, "[plinth]", sPlinthH20L, 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        rails_bench = Strings.Replace(rails_bench, "[plinth]", sPlinthH20L_V2, 1, -1, CompareMethod.Binary);
                        rails_bench = Strings.Replace(rails_bench, "../logo/logoBratelix.wrl", "", 1, -1, CompareMethod.Binary);
                    }
                else
                    rails_bench = Strings.Replace(rails_bench, "[plinth]", sEmptySolid, 1, -1, CompareMethod.Binary);

            }
            //attach_field
            double AxeX = 0;
            double AxeY = 0;
            // The field frame is offset along frame Z by the difference between the rails zero and
            // the part zero, so it is zero when ZeroXRailsH20H22H24 equals ZeroX.
            double AxeZ = 0 - ZeroX + ZeroXRailsH20H22H24;
            AttachGroup(true, AxeX, AxeY, AxeZ, ref rails_bench, "attach_field", "", "", "", "");

            //attach_fictive_position
            if (FictivePosition)
                AttachGroup(FictivePosition, PosXFictivePosition, PosYFictivePosition, PosZFictivePosition, ref rails_bench, "attach_fictive_position", "[fictiveposition]", sFictivePosition, "", "");
            else
                AttachGroup(FictivePosition, PosXFictivePosition, PosYFictivePosition, PosZFictivePosition, ref rails_bench, "attach_fictive_position", "[fictiveposition]", sFictivePosition, "", "");

            //attach_array12
            AxeX = -PosYArray12 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            // Frame axes differ from machine axes: AxeX is built from Y quantities, AxeY from Z
            // and AxeZ from negated X, and this mapping recurs in every attach below. Here AxeZ
            // reduces to -ZeroX - PosXArray12 + rail_pezzo; with ZeroX 500, PosXArray12 200 and
            // rail_pezzo 102 it is -598.
            AxeY = PosZArray12 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -ZeroX - PosXArray12 - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // In light mode the same group is attached at the same position, but with the _Hidden
            // resource in place of the full one.
            if (LightSimulation == 0)
                AttachGroup(Array12Exist, AxeX, AxeY, AxeZ, ref rails_bench, "attach_array12", "[array12_pos]", My.Resources.Resources.sArray12, "", "");
            else
                AttachGroup(Array12Exist, AxeX, AxeY, AxeZ, ref rails_bench, "attach_array12", "[array12_pos]", My.Resources.Resources.sArray12_Hidden, "", "");
            //atach_array24_lat
            AxeX = -PosYArray24Lat + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArray24Lat + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -ZeroX - PosXArray24Lat - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
                AttachGroup(Array24LatExist, AxeX, AxeY, AxeZ, ref rails_bench, "attach_array24_lat", "[array24_pos_lat]", sArray24lat, "", "");
            else
                AttachGroup(Array24LatExist, AxeX, AxeY, AxeZ, ref rails_bench, "attach_array24_lat", "[array24_pos_lat]", sArray24lat_Hidden, "", "");

            // attach cuffia
            AxeX = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -ZeroX - PosXArrayCuffia - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // The hood is attached to the bench with ArrayCuffiaExist only when DustDeflectorBack
            // is false. Otherwise the bench slot gets false and the H200 resource, and the hood is
            // attached to the X axis template further down instead.
            if (DustDeflectorBack == false)
            {
                if (LightSimulation == 0)
                    AttachGroup(ArrayCuffiaExist, AxeX, AxeY, AxeZ, ref rails_bench, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaH24, "", "");
                else
                    AttachGroup(ArrayCuffiaExist, AxeX, AxeY, AxeZ, ref rails_bench, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaH24_Hidden, "", "");
            }
            else
            {
                AttachGroup(false, AxeX, AxeY, AxeZ, ref rails_bench, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffia_H200, "", "");
            }

            // attach work piece
            AxeX = ZeroY;
            // The work piece frame sits at the part zero, mapped as (ZeroY, ZeroZ, -ZeroX).
            AxeY = ZeroZ;
            AxeZ =  -ZeroX;
            AttachGroup(true, AxeX, AxeY, AxeZ, ref rails_bench, "f_pezzo", "", "", "", "");

            //rails
            AxeX = 0;
            AxeY = 0;
            // The rail frame lies 68.5 further along frame Z than attach_field, which is built
            // from the same ZeroX and ZeroXRailsH20H22H24 terms.
            AxeZ = 68.5 - ZeroX + ZeroXRailsH20H22H24;
            AttachGroup(true, AxeX, AxeY, AxeZ, ref rails_bench, "f_rail", "", "", "", "");

            // f_axe_x is placed at d along frame Z only, so it follows rail_pezzo and not the part
            // zero.
            AxeZ = d;
            AttachGroup(true, 0, 0, AxeZ, ref rails_bench, "f_axe_x", "", "", "", "");

            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                rails_bench = RemoveLightObjects(rails_bench);
                StreamWriter writer2 = new StreamWriter(Path);
                writer2.Write(rails_bench);
                writer2.Close();
            }

            string axe_x = My.Resources.Resources.axe_x;
            // Path is reused for every template below, and each write uses the value assigned just
            // before it.
            Path = Main.gSysFolder + "\\SimulModel\\axe_x\\axe_x.xml";

            // In light mode the [axe_x] geometry uri is left empty instead of pointing at
            // axe_x.wrl.
            if (LightSimulation == 0)
                axe_x = Strings.Replace(axe_x, "[axe_x]", "<geometry-uri>axe_x.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
            else
                axe_x = Strings.Replace(axe_x, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);


            // The two constants combine to -164.69, so AxeX is ZeroY + offsetY_ModuleH20 - 164.69.
            // The same magnitude reappears as the fixed AxeX of the Z-axis plate.
            AxeX = ZeroY + offsetY_ModuleH20 + 205.31 - 370; //205.31 is a fixed constant 
            AxeZ = 0;
            AxeY = 0;
            AttachGroup(true, AxeX, AxeY, AxeZ, ref axe_x, "f_axe_y", "", "", "", "");

            //carter
            if (FullHood != 1)
            {
                // Without the full hood, light mode clears the carter placeholder instead of using
                // the H22 carter.
                if (LightSimulation == 0)
                    axe_x = Strings.Replace(axe_x, "[carter_h22]", sCarterMontH22, 1, -1, CompareMethod.Binary);
                else
                    axe_x = Strings.Replace(axe_x, "[carter_h22]", "", 1, -1, CompareMethod.Binary);
            }
            else
            {
                // This parses as YCarter & (LightSimulation == 0), because == binds tighter than
                // &. With the full hood, the hidden carter is used whenever YCarter is false or
                // light mode is on.
                if (YCarter & LightSimulation == 0)
                    axe_x = Strings.Replace(axe_x, "[carter_h22]", sCarterMontH24, 1, -1, CompareMethod.Binary);
                else
                    axe_x = Strings.Replace(axe_x, "[carter_h22]", sCarterMontH20H22_Hidden, 1, -1, CompareMethod.Binary);
            }

            //array1
            AxeX = -PosYArray1 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArray1 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            // For the groups on the X axis template, AxeZ reduces to -33.5 - ZeroX because d and
            // the corrector terms both contain rail_pezzo. With ZeroX 500 each of them gets
            // -533.5, and no PosX term enters.
            AxeZ = -d - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
                AttachGroup(Array1Exist, AxeX, AxeY, AxeZ, ref axe_x, "attach_array_1", "[array1_pos]", My.Resources.Resources.sArray1, "", "");
            else
                AttachGroup(Array1Exist, AxeX, AxeY, AxeZ, ref axe_x, "attach_array_1", "[array1_pos]", My.Resources.Resources.sArray1_Hidden, "", "");

            //array8
            AxeX = -PosYArray8 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArray8 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -d - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // Array8 has no hidden variant and gets the same resource in both modes.
            AttachGroup(Array8Exist, AxeX, AxeY, AxeZ, ref axe_x, "attach_array_8", "[array8_pos]", My.Resources.Resources.sArray8, "", "");

            //array18
            AxeX = -PosYArray18 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArray18 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -d - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
                AttachGroup(Array18Exist, AxeX, AxeY, AxeZ, ref axe_x, "attach_rotary18", "[array18_pos]", sArray18, "", "");
            else
                AttachGroup(Array18Exist, AxeX, AxeY, AxeZ, ref axe_x, "attach_rotary18", "[array18_pos]", sArray18_Hidden, "", "");


            //atach_array24_back
            AxeX = -PosYArray24Back + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArray24Back + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -d - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
                AttachGroup(Array24BackExist, AxeX, AxeY, AxeZ, ref axe_x, "attach_rotary24_back", "[array24_pos_back]", My.Resources.Resources.sArray24Back, "", "");
            else
                AttachGroup(Array24BackExist, AxeX, AxeY, AxeZ, ref axe_x, "attach_rotary24_back", "[array24_pos_back]", My.Resources.Resources.sArray24Back_Hidden, "", "");


            // attach lama
            AxeX = -PosYArrayLama + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArrayLama + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -d - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // The blade group is always attached with false on the X axis template.
            AttachGroup(false, AxeX, AxeY, AxeZ, ref axe_x, "attach_blade_h50", "[array_blade_h50]", My.Resources.Resources.sArrayBlade_H50, "", "");

            // attach cuffia
            AxeX = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -d - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // Without braces, the inner else pairs with the LightSimulation test, and the else-if
            // belongs to the DustDeflectorBack test. Only with DustDeflectorBack does
            // ArrayCuffiaExist reach a call here; otherwise the hood is passed false, the reverse
            // of the bench above.
            if (DustDeflectorBack)
                if (LightSimulation == 0)
                    AttachGroup(ArrayCuffiaExist, AxeX, AxeY, AxeZ, ref axe_x, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaBack, "", "");
                else
                    AttachGroup(ArrayCuffiaExist, AxeX, AxeY, AxeZ, ref axe_x, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaBack_Hidden, "", "");
            else if (LightSimulation == 0)
                AttachGroup(false, AxeX, AxeY, AxeZ, ref axe_x, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaH24, "", "");
            else
                AttachGroup(false, AxeX, AxeY, AxeZ, ref axe_x, "attach_cuffia", "[array_cuffia]", My.Resources.Resources.sArrayCuffiaH24_Hidden, "", "");

            // attach indexer
            AxeX = ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            AxeZ = -d - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            AxeX = AxeX + 55.55 - PosYIndexer;
            AxeY = AxeY - 60.67 + PosZIndexer;
            AxeZ = AxeZ + 51.5;

            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                axe_x = RemoveLightObjects(axe_x);
                StreamWriter writerMachine = new StreamWriter(Path);
                writerMachine.Write(axe_x);
                writerMachine.Close();
            }

            string axe_y = My.Resources.Resources.axe_y;
            Path = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";

            AxeX = 0;
            // f_axe_z sits at a fixed -7.5 along frame Z, and at 56.9 minus the head Z offset sum
            // along frame Y.
            AxeY = -offsetZ_ModuleH20 + 56.9;
            AxeZ = -7.5;
            AttachGroup(true, AxeX, AxeY, AxeZ, ref axe_y, "f_axe_z", "", "", "", "");

            // The second Z axis frame uses corrector 0 rather than the spindle-1 corrector and is
            // passed false. The [axe_z2] placeholder is then cleared explicitly.
            AxeX = -666 - offsetY_ModuleH20 + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Corrector[0].CorrY;
            AxeY = ZeroZ - 40 - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            AxeZ = -1920 - d + gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Corrector[0].CorrX;
            AttachGroup(false, AxeX, AxeY, AxeZ, ref axe_y, "f_axe_z2", "", "", "", "");
            axe_y = Strings.Replace(axe_y, "[axe_z2]", "", 1, -1, CompareMethod.Binary);

            // The Y carter is filled only when YCarter is true and FullHood is exactly 0.
            // HorMillExist picks the H22 or the H20 carter, and light mode clears it; in every
            // other case [ycarter] becomes empty.
            if (YCarter == true & FullHood == 0)
            {
                if (HorMillExist)
                {
                    if (LightSimulation == 0)
                        axe_y = Strings.Replace(axe_y, "[ycarter]", sYCarterH22, 1, -1, CompareMethod.Binary);
                    else
                        axe_y = Strings.Replace(axe_y, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                }
                else
                {
                    if (LightSimulation == 0)
                        axe_y = Strings.Replace(axe_y, "[ycarter]", sYCarterH20, 1, -1, CompareMethod.Binary);
                    else
                        axe_y = Strings.Replace(axe_y, "[ycarter]", "", 1, -1, CompareMethod.Binary);
                }
            }
            else
                axe_y = Strings.Replace(axe_y, "[ycarter]", "", 1, -1, CompareMethod.Binary);

            // Light mode keeps the Y axis slot but fills it with an empty solid.
            if (LightSimulation == 0)
                axe_y = Strings.Replace(axe_y, "[axe_y]", sAxe_Y, 1, -1, CompareMethod.Binary);
            else
                axe_y = Strings.Replace(axe_y, "[axe_y]", sEmptySolid, 1, -1, CompareMethod.Binary);

            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                axe_y = RemoveLightObjects(axe_y);
                StreamWriter writer = new StreamWriter(Path);
                writer.Write(axe_y);
                writer.Close();
            }

            string axe_z = My.Resources.Resources.axe_z;
            Path = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
            AxeX = 164.69;
            AxeY = ZeroZ - 56.9;
            // rail_pezzo cancels here: AxeZ = -(rail_pezzo + ZeroX) - 26 + rail_pezzo = -ZeroX -
            // 26, so ZeroX 500 gives -526. AxeY is ZeroZ - 56.9, the opposite of the 56.9 offset
            // used for f_axe_z.
            AxeZ = -rail - 33.5 + 7.5;
            AxeZ = AxeZ + rail_pezzo;
            // The plate is attached with Elman2Exist in both modes. Light mode swaps its resource
            // for sEmtyUri.
            if (LightSimulation == 0)
                AttachGroup(Elman2Exist, AxeX, AxeY, AxeZ, ref axe_z, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sPiastraH24, "", "");
            else
                AttachGroup(Elman2Exist, AxeX, AxeY, AxeZ, ref axe_z, "ini_pos_mill2", "[piastra_mod]", My.Resources.Resources.sEmtyUri, "", "");

            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                axe_z = RemoveLightObjects(axe_z);
                StreamWriter writer = new StreamWriter(Path);
                writer.Write(axe_z);
                writer.Close();
            }

            string array8 = My.Resources.Resources.array8;
            Path = Main.gSysFolder + "\\SimulModel\\tool_changer\\array8_pos\\array8.xml";

            // The array8 template is written unchanged apart from RemoveLightObjects.
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                array8 = RemoveLightObjects(array8);
                StreamWriter writer = new StreamWriter(Path);
                writer.Write(array8);
                writer.Close();
            }


            //axe c
            string mill2 = My.Resources.Resources.mill2;
            // Both groups are attached at the origin to empty_frame, filling [indexer] and [caxe]
            // according to IndexerExist and AxeC_Exist.
            AttachGroup(IndexerExist, 0, 0, 0, ref mill2, "empty_frame", "[indexer]", My.Resources.Resources.sIndexerH20, "", "");
            AttachGroup(AxeC_Exist, 0, 0, 0, ref mill2, "empty_frame", "[caxe]", My.Resources.Resources.sCAxeH20, "", "");
            // The C offset becomes the negated spindle-1 OffsetC minus 90. It is formatted with
            // the invariant culture so the decimal separator is always a dot; OffsetC 0.5 gives
            // <w>-90.5</w>.
            mill2 = Strings.Replace(mill2, "<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[1].OffsetC - 90).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>", 1, -1, CompareMethod.Binary);

            Path = Main.gSysFolder + "\\SimulModel\\mill\\mill2.xml";
            // The drill head and the horizontal mill start from one fixed point. It is corrected
            // by the spindle-1 Y and X correctors, by corrector-0 Z and by offsetZ_ModuleH20.
            AxeX = -205.037 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
            AxeY = 783.1 + offsetZ_ModuleH20 - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            AxeZ = -1118.51 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;

            // The three drill-head flags are tested independently, so if more than one is true,
            // each matching call runs in the order DH12_4, DH14_3, DH35. YBLADE picks the _2 or _1
            // resource, and every call passes !NODH.
            if (DH12_4)
                if (YBLADE)
                    AttachGroup(!NODH, AxeX, AxeY, AxeZ, ref mill2, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_8_2, "", "");
                else
                    AttachGroup(!NODH, AxeX, AxeY, AxeZ, ref mill2, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_8_1, "", "");


            if (DH14_3)
                if (YBLADE)
                    AttachGroup(!NODH, AxeX, AxeY, AxeZ, ref mill2, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_6_2, "", "");
                else
                    AttachGroup(!NODH, AxeX, AxeY, AxeZ, ref mill2, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_20_6_1, "", "");


            if (DH35)
                AttachGroup(!NODH, AxeX, AxeY, AxeZ, ref mill2, "attach_drill_head", "[dh_type]", My.Resources.Resources.sDH_35, "", "");

            // When no drill-head flag is set, NODH is forced to true, so the next test attaches
            // [dh_type] with an empty resource and a false flag. NODH can also already be true
            // while a flag is set; then the resource call above receives false and this call runs
            // as well.
            if (DH12_4 == false & DH14_3 == false & DH35 == false)
                NODH = true;

            if (NODH == true)
                AttachGroup(!NODH, AxeX, AxeY, AxeZ, ref mill2, "attach_drill_head", "[dh_type]", "", "", "");

            // Corrector 203's RelativeSpindle names a spindle one-based, and any nonzero value
            // moves the horizontal mill by that spindle's correctors. Value 2 reads Spindle[1], so
            // the X and Z terms cancel to -205.037 and -1118.51. With 0, the drill-head
            // coordinates above are reused unchanged.
            CAxeSpindle = gWoodTech.ParCorrector[0].Corrector[203].RelativeSpindle;
            if (CAxeSpindle != 0)
            {
                AxeX = -205.037 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParCorrector[0].Spindle[CAxeSpindle - 1].CorrectorY;
                AxeY = 783.1 + offsetZ_ModuleH20 - gWoodTech.ParCorrector[0].Spindle[CAxeSpindle - 1].CorrectorZ;
                AxeZ = -1118.51 - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX + gWoodTech.ParCorrector[0].Spindle[CAxeSpindle - 1].CorrectorX;
            }

            AttachGroup(HorMillExist, AxeX, AxeY, AxeZ, ref mill2, "ini_pos_omill", "[hmill]", My.Resources.Resources.sHorMill, "", "");
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                mill2 = RemoveLightObjects(mill2);
                StreamWriter writer = new StreamWriter(Path);
                writer.Write(mill2);
                writer.Close();
            }

            string fields = My.Resources.Resources.fields;
            Path = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\fields.xml";
            // Full mode fills the six field geometry names and copies four collision files. Light
            // mode clears all six placeholders and copies nothing.
            if (LightSimulation == 0)
            {
                fields = Strings.Replace(fields, "[fields]", "field.wrl", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_n]", "reference_N.wrl", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_a]", "CentralLh.wrl", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_t]", "CentralRh.wrl", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[fieldsmirror]", "field_mirror.wrl", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_m]", "reference_M.wrl", 1, -1, CompareMethod.Binary);

                try
                {
                    // An exception in any of the four copies jumps to the catch, so the copies
                    // after it are skipped. The catch records the error in the VB Err object and
                    // clears it at once, so H24 carries on without reporting it.
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field.csx", "", "", "workbed.fields.fields");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralLh.csx","","", "workbed.fields.field_A");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralRh.csx","","","workbed.fields.field_T");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_mirror.csx","","","workbed.fields.field_mirror");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
            else
            {
                fields = Strings.Replace(fields, "[fields]", "", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_n]", "", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_a]", "", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_t]", "", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[fieldsmirror]", "", 1, -1, CompareMethod.Binary);
                fields = Strings.Replace(fields, "[ref_m]", "", 1, -1, CompareMethod.Binary);
            }

            AxeX = -PosYArray2 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            AxeY = PosZArray2 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            // ZeroX appears twice with opposite signs and cancels, leaving -1085 - PosXArray2 +
            // rail_pezzo. With PosXArray2 200 and rail_pezzo 102 this is -1183.
            AxeZ = -1085 + ZeroX - PosXArray2 - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX -
                gWoodTech.ParMachine[0].ParHead[0].Offs0X);

            if (LightSimulation == 0)
                AttachGroup(Array2Exist, AxeX, AxeY, AxeZ, ref fields, "attach_array2", "[array2_pos]", My.Resources.Resources.sArray2, "", "");
            else
                AttachGroup(Array2Exist, AxeX, AxeY, AxeZ, ref fields, "attach_array2", "[array2_pos]", My.Resources.Resources.sArray2_Hidden, "", "");

            AxeX = 0;
            AxeY = 0;
            AxeZ = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
            // The mirror field frame is placed at the negated X offset of MField in the first
            // Fields entry.
            AttachGroup(true, AxeX, AxeY, AxeZ, ref fields, "attach_field_mirror", "", "", "", "");

            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                fields = RemoveLightObjects(fields);
                StreamWriter writer3 = new StreamWriter(Path);
                writer3.Write(fields);
                writer3.Close();
            }

            string rails = My.Resources.Resources.rails;
            Path = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\rails.xml";
            // AddRails fills the rails template, with zero for both of its numeric arguments,
            // before it is written.
            AddRails(ref rails, 0, 0);


            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(Path)))
            {
                rails = RemoveLightObjects(rails);
                StreamWriter writer4 = new StreamWriter(Path);
                writer4.Write(rails);
                writer4.Close();
            }
        }
    }
}
