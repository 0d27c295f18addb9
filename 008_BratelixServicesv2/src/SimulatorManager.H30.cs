/*
 * Generates the XML scene files for the simulator's H30 machine layout under
 * Main.gSysFolder\SimulModel. Each file follows the same cycle: load a template from the embedded
 * resources, fill its bracketed placeholders with snippets that depend on LightSimulation,
 * FullHood, MachineLong and the per-device Exist flags, and place frames through AttachGroup. Then
 * run the text through RemoveLightObjects and write it out, but only when the target folder
 * already exists. Most positions combine the field offsets (ZeroX/Y/Z) with the head offset Offs0
 * and the correction of Spindle[1] from gWoodTech. The local src string is reused and passed by
 * ref for each file in turn.
 */
using System;
using System.Globalization;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using FileSystem = Microsoft.VisualBasic.FileIO.FileSystem;

namespace Bratelix.Services.v2
{
    public partial class SimulatorManager
    {
        /// <summary>
        /// Writes the files one after another: machine, rails_bench, axe_x, axe_y, axe_z, array8,
        /// mill2, fields and rails. Each step reassigns src and filename, so the steps must stay in
        /// this order; a block that forgot to reload src would carry the previous file's text into
        /// the next one.
        /// </summary>
        private void H30()
        {
            int n;
            bool cond1;
            // dX, dY and dZ are the tool reference for the H30 head: the head's zero offset plus
            // the correction of Spindle[1]. Later formulas often rebuild the same sums inline
            // instead of using these locals.
            double dX, dX1, dY, dZ, dXdrill;
            string src;
            // Path separators are hard-coded backslashes appended to the system folder, so the
            // paths assume a Windows-style layout.
            string filename = Main.gSysFolder + "\\SIMULMODEL\\machine.xml";
            string xml = Bratelix.Services.v2.My.Resources.Resources.machine;
            // Example: Offs0X 100 and CorrectorX 2 give dX 102. dXdrill then becomes 135.5 and,
            // with ZeroX 10, dX1 becomes 112.
            dX = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;
            dY = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
            dZ = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ;
            dXdrill = dX + 33.5D;
            dX1 = dX + ZeroX;
            // Replaces every occurrence of the machine type placeholder with the rails bench
            // resource text before the machine file is written.
            xml = xml.Replace("[machinetype]", Bratelix.Services.v2.My.Resources.Resources.sRailsBench);
            // When the SIMULMODEL folder is missing, nothing is written and no error is raised;
            // the same check guards every write below.
            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                xml = RemoveLightObjects(xml);
                // new StreamWriter(path) creates the file or overwrites an existing one, so each
                // run fully replaces the previous output.
                var sw = new StreamWriter(filename);
                sw.Write(xml);
                sw.Close();
            }
            // sistemo la grafica nell'ambientazione
            src = Bratelix.Services.v2.My.Resources.Resources.rails_bench;
            filename = Main.gSysFolder + "\\SIMULMODEL\\workbed\\rails_table\\rails_bench.xml";
            // Strings.Replace with start 1, count -1 and CompareMethod.Binary replaces every
            // occurrence, case-sensitively. Here the chip conveyer placeholder is removed and the
            // logo offset is fixed to 18.
            src = Strings.Replace(src, "[chipconveyer]", "", 1, -1, CompareMethod.Binary);
            src = Strings.Replace(src, "[offsetlogo]", "18", 1, -1, CompareMethod.Binary);
            // Plinth choice: short or long machine, then full geometry only when LightSimulation
            // is 0. Within full geometry, FullHood equal to 1 selects the _V2 plinth and drops the
            // logo reference. Any FullHood other than 1, for example 2, takes the plain plinth
            // path. A light simulation always gets sEmptySolid.
            if (!MachineLong)
            {
                if (LightSimulation == 0)
                {
                    if (FullHood != 1)
                    {
                        src = Strings.Replace(src, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH30SH, 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        src = Strings.Replace(src, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH30SH_V2, 1, -1, CompareMethod.Binary);
                        src = Strings.Replace(src, "../logo/logoBratelix.wrl", "", 1, -1, CompareMethod.Binary);
                    }
                }
                else
                {
                    src = Strings.Replace(src, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
                }
            }
            else if (LightSimulation == 0)
            {
                if (FullHood != 1)
                {
                    src = Strings.Replace(src, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH30L, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    src = Strings.Replace(src, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH30L_V2, 1, -1, CompareMethod.Binary);
                    src = Strings.Replace(src, "../logo/logoBratelix.wrl", "", 1, -1, CompareMethod.Binary);
                }
            }
            else
            {
                src = Strings.Replace(src, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
            }
            double l = 0.0D;
            double m = 0.0D;
            // translate to the 3 sides
            double n1 = -ZeroX + ZeroXRailsH20H22H24;
            // Example: ZeroX 100 and ZeroXRailsH20H22H24 40 give n1 = -60. The same shift plus
            // 68.5 is reused later for f_rail, giving 8.5 in this example.
            AttachGroup(true, l, m, n1, ref src, "attach_field", "", "", "", "");

            // if the element is present, add it
            if (FictivePosition == true)
            {
                // Both branches pass the same arguments, so the fictive position frame is handled
                // by AttachGroup with FictivePosition as its presence flag either way.
                AttachGroup(FictivePosition, PosXFictivePosition, PosYFictivePosition, PosZFictivePosition, ref src, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition, "", "");
            }
            else
            {
                AttachGroup(FictivePosition, PosXFictivePosition, PosYFictivePosition, PosZFictivePosition, ref src, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition, "", "");
            }
            // if the element is present, add it
            l = -PosYArray12 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArray12 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -ZeroX - PosXArray12 - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X); ;
            // In a light simulation, the _Hidden snippet takes the place of the full array
            // geometry, while the computed position stays the same.
            if (LightSimulation == 0)
            {
                AttachGroup(Array12Exist, l, m, n1, ref src, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray12, "", "");
            }
            else
            {
                AttachGroup(Array12Exist, l, m, n1, ref src, "attach_array12", "[array12_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray12_Hidden, "", "");
            }
            // if the element is present, add it
            l = -PosYArray24Lat + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArray24Lat + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -ZeroX - PosXArray24Lat - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
            {
                AttachGroup(Array24LatExist, l, m, n1, ref src, "attach_array24_lat", "[array24_pos_lat]", Bratelix.Services.v2.My.Resources.Resources.sArray24lat, "", "");
            }
            else
            {
                AttachGroup(Array24LatExist, l, m, n1, ref src, "attach_array24_lat", "[array24_pos_lat]", Bratelix.Services.v2.My.Resources.Resources.sArray24lat_Hidden, "", "");
            }
            // if the element is present, add it
            l = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -ZeroX - PosXArrayCuffia - (-gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X); ;
            // The cuffia group in the rails bench is attached with a constant false flag.
            // ArrayCuffiaExist is used only for the copy attached to the X axis further down.
            AttachGroup(false, l, m, n1, ref src, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H200, "", "");
            // resetto le dimensioni del blocco
            l = ZeroY;
            m = ZeroZ;
            n1 = -ZeroX;
            AttachGroup(true, l, m, n1, ref src, "f_pezzo", "", "", "", "");
            // resetto la posizione di origine del sistema
            l = 0.0D;
            m = 0.0D;
            n1 = 68.5D - ZeroX + ZeroXRailsH20H22H24;
            AttachGroup(true, l, m, n1, ref src, "f_rail", "", "", "", "");
            // f_axe_x is placed only along X, at dXdrill, so it follows the head X offset plus
            // 33.5.
            n1 = dXdrill;
            AttachGroup(true, 0.0D, 0.0D, n1, ref src, "f_axe_x", "", "", "", "");

            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }

            // vado a vedere asse X
            src = Bratelix.Services.v2.My.Resources.Resources.axe_x;
            filename = Main.gSysFolder + "\\SimulModel\\axe_x\\axe_x.xml";
            if (LightSimulation == 0)
            {
                src = Strings.Replace(src, "[axe_x]", "<geometry-uri>axe_x_h30.wrl</geometry-uri>", 1, -1, CompareMethod.Binary);
            }
            else
            {
                src = Strings.Replace(src, "[axe_x]", "<geometry-uri></geometry-uri>", 1, -1, CompareMethod.Binary);
            }

            // Example: ZeroY 50 and dY 20 give l = 275.31 for the Y axis frame on the X carriage.
            l = ZeroY + dY + 205.31D;
            n1 = 0.0D;
            m = 0.0D;
            AttachGroup(true, l, m, n1, ref src, "f_axe_y", "", "", "", "");
            // if the element is present, add it
            if (FullHood != 1)
            {
                if (LightSimulation == 0)
                {
                    src = Strings.Replace(src, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMontH30, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    src = Strings.Replace(src, "[carter_h22]", "", 1, -1, CompareMethod.Binary);
                }
            }
            else
            {
                if (LightSimulation == 0 & YCarter == true)
                {
                    src = Strings.Replace(src, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMontH30_Fixed, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    src = Strings.Replace(src, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMontH30_Fixed_Hidden, 1, -1, CompareMethod.Binary);
                }
            }
            // if the element is present, add it
            l = -PosYArray1 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArray1 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            // Since dXdrill = dX + 33.5, this n1 reduces to -ZeroX - 33.5, independent of the
            // array's own X position. Example: ZeroX 10 gives -43.5. The same X holds for every
            // group attached on the X axis below; only Y and Z differ per array.
            n1 = -dXdrill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
            {
                AttachGroup(Array1Exist, l, m, n1, ref src, "attach_array_1", "[array1_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1, "", "");
            }
            else
            {
                AttachGroup(Array1Exist, l, m, n1, ref src, "attach_array_1", "[array1_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1_Hidden, "", "");
            }
            // if the element is present, add it
            l = -PosYArray8 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArray8 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -dXdrill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // Array8 has no light-mode variant here; the full snippet is passed whatever
            // LightSimulation is.
            AttachGroup(Array8Exist, l, m, n1, ref src, "attach_array_8", "[array8_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray8, "", "");
            // if the element is present, add it
            l = -PosYArray18 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArray18 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -dXdrill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
            {
                AttachGroup(Array18Exist, l, m, n1, ref src, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray18, "", "");
            }
            else
            {
                AttachGroup(Array18Exist, l, m, n1, ref src, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray18_Hidden, "", "");
            }
            // if the element is present, add it
            l = -PosYArray24Back + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArray24Back + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -dXdrill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
            {
                AttachGroup(Array24BackExist, l, m, n1, ref src, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back, "", "");
            }
            else
            {
                AttachGroup(Array24BackExist, l, m, n1, ref src, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray24Back_Hidden, "", "");
            }
            // if the element is present, add it
            l = -PosYArrayLama + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArrayLama + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -dXdrill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // The H50 blade group is attached with a constant false flag, so its presence does not
            // depend on any machine setting in this method.
            AttachGroup(false, l, m, n1, ref src, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H50, "", "");
            // if the element is present, add it
            l = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -dXdrill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // Unlike the rails bench copy, this cuffia attachment uses ArrayCuffiaExist as its
            // flag.
            cond1 = ArrayCuffiaExist;
            AttachGroup(cond1, l, m, n1, ref src, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H200, "", "");
            l = ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            n1 = -dXdrill - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            // These adjusted l, m and n1 values are not passed to any call before they are
            // overwritten in the axe_y block.
            l = l + 55.55D - PosYIndexer;
            m = m - 60.67D + PosZIndexer;
            n1 = n1 + 51.5D;

            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }

            // andiamo sull'asse Y
            src = Bratelix.Services.v2.My.Resources.Resources.axe_y;
            filename = Main.gSysFolder + "\\SimulModel\\axe_y\\axe_y.xml";
            l = 0.0D;
            // The Z axis frame sits 56.9 above the negated head Z offset; for example, dZ 10 gives
            // m = 46.9.
            m = -dZ + 56.9D;
            n1 = 0.0D;
            AttachGroup(true, l, m, n1, ref src, "f_axe_z", "", "", "", "");
            // Here Corrector[0] is used instead of Spindle[1]. Because dY includes Offs0Y, l
            // reduces to ZeroY - 666 - CorrectorY of Spindle[1] + CorrY of Corrector[0]. The frame
            // is attached with a false flag.
            l = -666D - dY + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Corrector[0].CorrY;
            m = ZeroZ - 40D - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            n1 = -1920.0D - dXdrill + gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Corrector[0].CorrX;
            AttachGroup(false, l, m, n1, ref src, "f_axe_z2", "", "", "", "");
            // sistemazione asse z2
            src = Strings.Replace(src, "[axe_z2]", "", 1, -1, CompareMethod.Binary);
            // if the element is present, add it
            if (YCarter == true & FullHood == 0)
            {
                if (LightSimulation == 0)
                {
                    src = Strings.Replace(src, "[ycarter]", Bratelix.Services.v2.My.Resources.Resources.sYCarterH30, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    src = Strings.Replace(src, "[ycarter]", Bratelix.Services.v2.My.Resources.Resources.sYCarterH30_Hidden, 1, -1, CompareMethod.Binary);
                }

            }
            else
            {
                src = Strings.Replace(src, "[ycarter]", "", 1, -1, CompareMethod.Binary);
            }
            // The Y axis body uses the H30 geometry, or the empty solid in a light simulation.
            if (LightSimulation == 0)
            {
                src = Strings.Replace(src, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sAxe_Y_H30, 1, -1, CompareMethod.Binary);
            }
            else
            {
                src = Strings.Replace(src, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid, 1, -1, CompareMethod.Binary);
            }

            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }
            // andiamo sull'asse Z
            src = Bratelix.Services.v2.My.Resources.Resources.axe_z;
            filename = Main.gSysFolder + "\\SimulModel\\axe_z\\axe_z.xml";
            l = -205.31D;
            m = ZeroZ - 56.9D;
            // Because dX1 = dX + ZeroX, these two lines reduce n1 to -ZeroX - 33.5. Example: ZeroX
            // 10 gives -43.5, the same X as the groups on the X axis.
            n1 = -dX1 - 33.5D;
            n1 = n1 + dX;
            if (LightSimulation == 0)
            {
                // The second-mill plate frame depends on Elman2Exist; a light simulation passes
                // the resource sEmtyUri in place of the plate geometry.
                AttachGroup(Elman2Exist, l, m, n1, ref src, "ini_pos_mill2", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sPiastraH30, "", "");
            }
            else
            {
                AttachGroup(Elman2Exist, l, m, n1, ref src, "ini_pos_mill2", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri, "", "");
            }

            // scrivo l'xml
            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }

            // The array8 template gets no substitutions here and only passes through
            // RemoveLightObjects before it is written.
            src = Bratelix.Services.v2.My.Resources.Resources.array8;

            filename = Main.gSysFolder + "\\SimulModel\\tool_changer\\array8_pos\\array8.xml";

            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }

            // Andiamo sull'asse Z2
            src = Bratelix.Services.v2.My.Resources.Resources.mill2h30;
            // Indexer
            AttachGroup(IndexerExist, 0.0D, 0.0D, 0.0D, ref src, "empty_frame", "[indexer]", Bratelix.Services.v2.My.Resources.Resources.sIndexerH30, "", "");
            // CAxe
            AttachGroup(AxeC_Exist, 0.0D, 0.0D, 0.0D, ref src, "empty_frame", "[caxe]", Bratelix.Services.v2.My.Resources.Resources.sCAxeH30, "", "");
            // sistemazione pistoni
            src = Strings.Replace(src, "[piston1]", gWoodTech.ParCorrector[0].Spindle[1].PistoneLav.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), 1, -1, CompareMethod.Binary);
            src = Strings.Replace(src, "[piston2]", gWoodTech.ParCorrector[0].Spindle[1].Pistone2.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), 1, -1, CompareMethod.Binary);
            // offset_c becomes -OffsetC - 90. For example, OffsetC 15 writes <w>-105</w>. ToString
            // uses the invariant culture.
            src = Strings.Replace(src, "<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[1].OffsetC - 90.0D).ToString(CultureInfo.InvariantCulture).Trim() + "</w>", 1, -1, CompareMethod.Binary);
            // scrivo l'xml
            filename = Main.gSysFolder + "\\SimulModel\\mill\\mill2.xml";

            // The drill head position is derived from the Z offset dZ and the spindle corrections.
            // Example: dZ 10 and CorrZ 2 give m = 541.1.
            l = -205.037D - gWoodTech.ParCorrector[0].Spindle[1].CorrectorY;
            m = +533.1 + dZ - gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            n1 = -1118.51D - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX;
            // DRILL HEAD
            if (DH12_4)
            {
                if (YBLADE)
                {
                    AttachGroup(!NODH, l, m, n1, ref src, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_20_8_2, "", "");
                }
                else
                {
                    AttachGroup(!NODH, l, m, n1, ref src, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_20_8_1, "", "");
                }
            }
            if (DH14_3)
            {
                if (YBLADE)
                {
                    AttachGroup(!NODH, l, m, n1, ref src, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_20_6_2, "", "");
                }
                else
                {
                    AttachGroup(!NODH, l, m, n1, ref src, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_20_6_1, "", "");
                }
            }
            if (DH35)
            {
                AttachGroup(!NODH, l, m, n1, ref src, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_35, "", "");
            }
            // When no drill head type is selected, NODH is set on the instance; this method never
            // sets it back to false. The later call then passes false as the presence flag with an
            // empty snippet for the dh_type placeholder.
            if (DH12_4 == false & DH14_3 == false & DH35 == false)
            {
                NODH = true;
            }
            if (NODH == true)
            {
                AttachGroup(!NODH, l, m, n1, ref src, "attach_drill_head", "[dh_type]", "", "", "");
            }

            // versione con l'asse relativo. Ovviamente valida solo sulla testa verticale
            n = gWoodTech.ParCorrector[0].Corrector[203].RelativeSpindle;
            if (n != 0)
            {
                l = -205.037D - gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParCorrector[0].Spindle[checked(n - 1)].CorrectorY;
                // This Z uses 783.1, which is 250 more than the drill head value, and subtracts
                // the relative spindle's own CorrectorZ instead of Corrector[0].CorrZ.
                m = +783.1 + dZ - gWoodTech.ParCorrector[0].Spindle[checked(n - 1)].CorrectorZ;
                n1 = -1118.51D - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX + gWoodTech.ParCorrector[0].Spindle[checked(n - 1)].CorrectorX;
            }
            AttachGroup(HorMillExist, l, m, n1, ref src, "ini_pos_omill", "[hmill]", Bratelix.Services.v2.My.Resources.Resources.sHorMill, "", "");

            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }

            // i fields
            src = Bratelix.Services.v2.My.Resources.Resources.fields;
            filename = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\fields.xml";
            // In full simulation, every field and reference placeholder gets an H30 .wrl file
            // name, and the matching collision files are copied. In light mode, all six
            // placeholders are cleared and no collision file is copied.
            if (LightSimulation == 0)
            {
                src = Strings.Replace(src, "[fields]", "field_h30.wrl", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_n]", "reference_N_h30.wrl", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_a]", "CentralLh_H30.wrl", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_t]", "CentralRh_H30.wrl", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[fieldsmirror]", "field_mirror_h30.wrl", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_m]", "reference_M_h30.wrl", 1, -1, CompareMethod.Binary);
                // All four copies share one try block, so a failure in one skips the remaining
                // copies. The exception is recorded with SetProjectError and cleared at once, and
                // generation continues with array2.
                try
                {
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_h30.csx", "", "", "workbed.fields.fields");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralLh_H30.csx", "", "", "workbed.fields.field_A");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\CentralRh_H30.csx", "", "", "workbed.fields.field_T");
                    CopyCollisionFile(Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\fields\\field_mirror_h30.csx", "", "", "workbed.fields.field_mirror");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
            else
            {
                src = Strings.Replace(src, "[fields]", "", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_n]", "", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_a]", "", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_t]", "", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[fieldsmirror]", "", 1, -1, CompareMethod.Binary);
                src = Strings.Replace(src, "[ref_m]", "", 1, -1, CompareMethod.Binary);
            }
            l = -PosYArray2 + ZeroY + gWoodTech.ParCorrector[0].Spindle[1].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            m = +PosZArray2 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[1].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            // Expanding the sum gives n1 = dX - ZeroXRailsH20H22H24 - PosXArray2. Example: dX 102,
            // a rails zero of 40 and PosX 20 give 42.
            n1 = -ZeroXRailsH20H22H24 + ZeroX - PosXArray2 - (ZeroX - gWoodTech.ParCorrector[0].Spindle[1].CorrectorX - gWoodTech.ParMachine[0].ParHead[0].Offs0X);
            if (LightSimulation == 0)
            {
                AttachGroup(Array2Exist, l, m, n1, ref src, "attach_array2", "[array2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray2, "", "");
            }
            else
            {
                AttachGroup(Array2Exist, l, m, n1, ref src, "attach_array2", "[array2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray2_Hidden, "", "");
            }
            l = 0.0D;
            m = 0.0D;
            // The mirror field is shifted only along X, by the negated OffSetX of the first
            // field's MField. For example, 1500 gives -1500.
            n1 = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
            AttachGroup(true, l, m, n1, ref src, "attach_field_mirror", "", "", "", "");

            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }
            src = Bratelix.Services.v2.My.Resources.Resources.rails;
            filename = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\rails.xml";
            // AddRails fills the rails template in place through ref, here with both numeric
            // arguments at zero.
            AddRails(ref src, 0.0D, 0.0D);
            if (FileSystem.DirectoryExists(Path.GetDirectoryName(filename)))
            {
                src = RemoveLightObjects(src);
                var sw = new StreamWriter(filename);
                sw.Write(src);
                sw.Close();
            }
        }
    }
}
