/*
 * Builds the set of XML scene files for the H350 machine simulation. Each section starts from an
 * XML template in the embedded resources and fills its bracketed placeholders with geometry
 * fragments, file names or empty strings, depending on LightSimulation and the option flags.
 * Positions come from the head factory offsets, spindle correctors, Zero* origins, per-unit Pos*
 * values and fixed constants, and are handed to AttachGroup under a named tag. Each result goes
 * through RemoveLightObjects and is written under Main.gSysFolder, eight files in all. Mystr,
 * mypath and X/Y/Z are reused from section to section, so each section must reload its template
 * and path before it is written.
 */
namespace Bratelix.Services.v2
{
    public partial class SimulatorManager
    {
        /// <summary>
        /// Reads only element 0 of ParMachine, ParHead, ParCorrector, Spindle and Corrector, so a
        /// single head and spindle is assumed throughout.
        /// </summary>
        private void H350()
        {
            // AttachGroup takes its coordinates in the order Y, Z, X, and every call below passes
            // them that way.
            double X;
            double Y;
            double Z;
            string Mystr;
            string mypath = Main.gSysFolder + @"\SIMULMODEL\machine.xml";
            // The template is a resource string, so the replacements below change only this local
            // copy and never the resource itself.
            string models = Bratelix.Services.v2.My.Resources.Resources.machine;
            // ***  SET FACTORY AND CURRENT OFFSETS
            X = gWoodTech.ParMachine[0].ParHead[0].Offs0X + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
            Y = gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
            Z = gWoodTech.ParMachine[0].ParHead[0].Offs0Z + gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ;
            // ***  WRITE MACHINE.XML
            models = models.Replace("[machinetype]", Bratelix.Services.v2.My.Resources.Resources.sRailsBench);
            // The file is written only when its SIMULMODEL folder already exists; otherwise the
            // section is skipped without error and any existing file is left as it is.
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                models = RemoveLightObjects(models);
                // StreamWriter(path) creates the file or truncates an existing one, so each run
                // fully replaces the previous machine.xml.
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(models);
                mysw.Close();
            }
            // *** WRITE RAILS_TABLE.XML
            Mystr = Bratelix.Services.v2.My.Resources.Resources.rails_bench_H200;
            // mypath now switches to the rails bench file, and Mystr collects every placeholder
            // and group edit until the write further down.
            mypath = Main.gSysFolder + @"\SIMULMODEL\workbed\rails_table\rails_bench.xml";
            // With full simulation (LightSimulation zero) the chip conveyer geometry is chosen by
            // length: the long variant when MachineLong is set, the standard one otherwise. In
            // light mode, or with ChipConveyer not equal to 1, the placeholder is emptied.
            if (LightSimulation == 0)
            {
                if (ChipConveyer == 1)
                {
                    if (MachineLong)
                        Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[chipconveyer]", Bratelix.Services.v2.My.Resources.Resources.sChipConveyerH350_L);
                    else
                        Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[chipconveyer]", Bratelix.Services.v2.My.Resources.Resources.sChipConveyerH350);
                }
                else
                    Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[chipconveyer]", "");
            }
            else
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[chipconveyer]", "");
            // The logo offset is forced to "0.0", and the logo geometry path is removed from the
            // template, so no logo file is referenced.
            Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[offsetlogo]", "0.0");
            Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, @"../logo/logoBratelix.wrl", "");
            // The plinth placeholder is always filled: with the long or short H350 plinth in full
            // mode, or with the empty solid fragment in light mode.
            if (LightSimulation == 0)
            {
                if (MachineLong)
                    Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH350L);
                else
                    Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sPlinthH350SH);
            }
            else
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[plinth]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid);
            // *** FIELD PIECES
            Y = 148.5d;
            Z = 0.0d;
            X = 0.0d;
            AttachGroup(true, Y, Z, X, ref Mystr, "attach_field");
            // *** FICTIVE POSITION
            Y = gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + ZeroY - PosYFictivePosition;
            Z = PosZFictivePosition + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z;
            X = gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - ZeroX - PosXFictivePosition + 110d;
            Z -= gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            X -= gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            if (FictivePosition)
                AttachGroup(FictivePosition, Y, Z, X, ref Mystr, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition);
            else
                AttachGroup(FictivePosition, Y, Z, X, ref Mystr, "attach_fictive_position", "[fictiveposition]", Bratelix.Services.v2.My.Resources.Resources.sFictivePosition);
            // *** ARRAY 12
            Y = gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + ZeroY - PosYArray12_Multi;
            Z = PosZArray12_Multi + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - 17.8d;
            X = gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - ZeroX - PosXArray12_Multi;
            X += gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            Z -= gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            // Only the first present unit is attached, in the priority order Array12, Array10
            // toolsetter, Array9 chip, Array8 chiptool. All four fill the same "[array12_lin]"
            // placeholder under the "attach_array12_lin" tag. With none present, the tag is still
            // processed with flag false.
            if (Array12_YExist)
            {
                if (LightSimulation == 0)
                    AttachGroup(Array12_YExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray12_lin_H200);
                else
                    AttachGroup(Array12_YExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray12_lin_H200);
            }
            else if (Array10_toolsetterExist)
            {
                if (LightSimulation == 0)
                    AttachGroup(Array10_toolsetterExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray10_lin_H200);
                else
                    AttachGroup(Array10_toolsetterExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray10_lin_H200);
            }
            else if (Array9_chipExist)
            {
                if (LightSimulation == 0)
                    AttachGroup(Array9_chipExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray9_lin_H200);
                else
                    AttachGroup(Array9_chipExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray9_lin_H200);
            }
            else if (Array8_chiptoolExist)
            {
                if (LightSimulation == 0)
                    AttachGroup(Array8_chiptoolExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray8_lin_H200);
                else
                    AttachGroup(Array8_chiptoolExist, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray8_lin_H200);
            }
            else
                AttachGroup(false, Y, Z, X, ref Mystr, "attach_array12_lin", "[array12_lin]", Bratelix.Services.v2.My.Resources.Resources.sArray8_lin_H200);
            // *** ARRAY 10 (MIRROR)
            if (H350Mirror)
            {
                // With H350Mirror set, the mirror frame fragment is inserted and the mirror array
                // is attached at fixed coordinates, not at the computed Y/Z/X.
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[Frame10mir]", Bratelix.Services.v2.My.Resources.Resources.sFrame10mir);
                AttachGroup(H350Mirror, 1108d, -76.5d, 207d, ref Mystr, "attach_array10_mir", "[array10_mir]", Bratelix.Services.v2.My.Resources.Resources.sArray10_mir_H350);
            }
            else
            {
                // Without the mirror, the frame placeholder is emptied and the group is passed
                // with flag false, carrying the Array12 coordinates left over from above.
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[Frame10mir]", "");
                AttachGroup(false, Y, Z, X, ref Mystr, "attach_array10_mir", "[array10_mir]", Bratelix.Services.v2.My.Resources.Resources.sArray10_mir_H350);
            }
            // *** ARRAY CUFFIA
            Y = ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y - PosYArrayCuffia + 3.96d;
            Z = ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z + PosZArrayCuffia - 55.6d;
            X = -ZeroX + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + gWoodTech.ParMachine[0].ParHead[0].Offs0X - PosXArrayCuffia + 41.24d;
            Z -= gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            X -= gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            // The cuffia is handled in two places. Any position other than 250 attaches the fixed
            // variant here, in the rails bench, under a tag built from the position (for example,
            // 3 gives "attach_unit_3"). Position 250 is handled in the axe_x section below. Each
            // place passes false in the other case.
            if (ArrayCuffiaPosition != 250)
            {
                if (LightSimulation == 0)
                    AttachGroup(ArrayCuffiaExist, Y, Z, X, ref Mystr, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH350Fixed, Bratelix.Services.v2.My.Resources.Resources.array_base_H350_fixed, "attach_unit_" + ArrayCuffiaPosition);
                else
                    AttachGroup(ArrayCuffiaExist, Y, Z, X, ref Mystr, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffiaH350Fixed, Bratelix.Services.v2.My.Resources.Resources.array_base_H350_fixed_Hidden, "attach_unit_" + ArrayCuffiaPosition);
            }
            else
                AttachGroup(false, Y, Z, X, ref Mystr, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H350);
            // The left and right array12 tags are always processed with flag false and no geometry
            // argument.
            AttachGroup(false, Y, Z, X, ref Mystr, "attach_array12_lh", "[array12_lh]");
            AttachGroup(false, Y, Z, X, ref Mystr, "attach_array12_rh", "[array12_rh]");
            // *** PIECE
            Y = ZeroY;
            Z = ZeroZ;
            X = -ZeroX;
            AttachGroup(true, Y, Z, X, ref Mystr, "f_pezzo");
            // *** RAIL
            Y = 0.0d;
            Z = 0.0d;
            // Example: ZeroX 40 and ZeroXRailsH20H22H24 10 give X = 68.5-40+10 = 38.5.
            X = 68.5d - ZeroX + ZeroXRailsH20H22H24;
            AttachGroup(true, Y, Z, X, ref Mystr, "f_rail");
            // *** AXE X
            X = gWoodTech.ParMachine[0].ParHead[0].Offs0X;
            AttachGroup(true, 0.0d, 0.0d, X, ref Mystr, "f_axe_x");
            // *** WRITE RAILS_TABLE.XML
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                Mystr = RemoveLightObjects(Mystr);
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(Mystr);
                mysw.Close();
            }
            // *** WRITE AXE_X.XML
            Mystr = Bratelix.Services.v2.My.Resources.Resources.axe_x_H350;
            // The X axis carriage file starts from its own template, so nothing from the rails
            // bench edits carries over.
            mypath = Main.gSysFolder + @"\SimulModel\axe_x\axe_x.xml";
            // In light mode the geometry-uri element stays but is empty, so the node exists
            // without a model file.
            if (LightSimulation == 0)
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[axe_x]", "<geometry-uri>axe_x_H350.wrl</geometry-uri>");
            else
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[axe_x]", "<geometry-uri></geometry-uri>");
            // *** AXE Y
            Y = gWoodTech.ParMachine[0].ParHead[0].Offs0Y;
            X = 0.0d;
            Z = 0.0d;
            AttachGroup(true, Y, Z, X, ref Mystr, "f_axe_y");
            // The non-short-circuit & evaluates both bool operands and gives the same result as
            // &&. The carter is inserted only in full mode with YCarter set.
            if (LightSimulation == 0 & YCarter)
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[carter_h22]", Bratelix.Services.v2.My.Resources.Resources.sCarterMontH350);
            else
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[carter_h22]", "");
            // *** ARRAY 18
            Y = -PosYArray18 + ZeroY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY - 65.0d;
            Z = PosZArray18 + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - 270.0d;
            X = -ZeroX + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + 66.15d;
            Z -= gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            X -= gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            if (LightSimulation == 0)
            {
                // The Array4 variant shifts the Array18 position by +0.5 Y, +270.67 Z and +299 X.
                // The Z shift almost cancels the -270 above: the net constant is +0.67 before
                // Offset1.
                if (Array4Exist)
                    AttachGroup(Array4Exist, Y + 0.5d, Z + 270.67d, X + 299.0d, ref Mystr, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray4_5pos);
                else
                    AttachGroup(Array18Exist, Y, Z, X, ref Mystr, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray18_H350);
            }
            else if (Array4Exist)
                AttachGroup(Array4Exist, Y + 0.5d, Z + 270.67d, X + 299.0d, ref Mystr, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray4_5pos_hidden);
            else
                AttachGroup(Array18Exist, Y, Z, X, ref Mystr, "attach_rotary18", "[array18_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray18_H350_Hidden);
            // These three tags are always processed with flag false and the same sArray1 fragment.
            AttachGroup(false, Y, Z, X, ref Mystr, "attach_array_1", "[array1_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1);
            AttachGroup(false, Y, Z, X, ref Mystr, "attach_array_8", "[array8_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray1);
            AttachGroup(false, Y, Z, X, ref Mystr, "attach_rotary24_back", "[array24_pos_back]", Bratelix.Services.v2.My.Resources.Resources.sArray1);
            // ***  ARRAY 5
            Y = -PosYArrayLama + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + 15.0d - 21.9548d;
            Z = PosZArrayLama + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - 60.0d + 17.8d;
            X = -ZeroX + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + 65.0d + 6.1216d;
            Z -= gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            X -= gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            if (ArrayLamaExist)
                AttachGroup(ArrayLamaExist, Y, Z, X, ref Mystr, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H350);
            else
                AttachGroup(ArrayLamaExist, Y, Z, X, ref Mystr, "attach_blade_h50", "[array_blade_h50]", Bratelix.Services.v2.My.Resources.Resources.sArrayBlade_H350_Hidden);
            // This cuffia position reuses the blade formula without the small extra terms: +15 on
            // Y, -60 on Z and +65 on X.
            Y = -PosYArrayCuffia + ZeroY + gWoodTech.ParCorrector[0].Spindle[0].CorrectorY + gWoodTech.ParMachine[0].ParHead[0].Offs0Y + 15.0d;
            Z = PosZArrayCuffia + ZeroZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.ParMachine[0].ParHead[0].Offs0Z - 60.0d;
            X = -ZeroX + gWoodTech.ParCorrector[0].Spindle[0].CorrectorX + 65.0d;
            Z -= gWoodTech.ParCorrector[0].Spindle[0].Offset1;
            X -= gWoodTech.ParCorrector[0].Spindle[0].Offset5;
            // Here only position 250 attaches the cuffia, visible or hidden by LightSimulation.
            // The other positions were already attached in the rails bench, so they get flag false
            // here.
            if (ArrayCuffiaPosition == 250)
            {
                if (LightSimulation == 0)
                    AttachGroup(ArrayCuffiaExist, Y, Z, X, ref Mystr, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H350);
                else
                    AttachGroup(ArrayCuffiaExist, Y, Z, X, ref Mystr, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H350_Hidden);
            }
            else
                AttachGroup(false, Y, Z, X, ref Mystr, "attach_cuffia", "[array_cuffia]", Bratelix.Services.v2.My.Resources.Resources.sArrayCuffia_H350);
            // mypath still points at axe_x.xml, set when this section began.
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                Mystr = RemoveLightObjects(Mystr);
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(Mystr);
                mysw.Close();
            }
            // *** WRITE AXE_Y.XML
            Mystr = Bratelix.Services.v2.My.Resources.Resources.axe_y;
            mypath = Main.gSysFolder + @"\SimulModel\axe_y\axe_y.xml";
            Y = 0.0d;
            // The Z axis inside the Y carriage is offset only by the negated head corrector: CorrZ
            // 2 gives Z = -2.
            Z = -gWoodTech.ParCorrector[0].Corrector[0].CorrZ;
            X = 0.0d;
            AttachGroup(true, Y, Z, X, ref Mystr, "f_axe_z");
            // The second Z axis tag is processed with flag false, and its placeholder plus the
            // ycarter placeholder are emptied.
            AttachGroup(false, Y, Z, X, ref Mystr, "f_axe_z2");
            Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[axe_z2]", "");
            Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ycarter]", "");
            if (LightSimulation == 0)
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sAxe_Y_H350);
            else
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[axe_y]", Bratelix.Services.v2.My.Resources.Resources.sEmptySolid);
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                Mystr = RemoveLightObjects(Mystr);
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(Mystr);
                mysw.Close();
            }
            // *** WRITE AXE_Z.XML
            Mystr = Bratelix.Services.v2.My.Resources.Resources.axe_z_mill1;
            mypath = Main.gSysFolder + @"\SimulModel\axe_z\axe_z.xml";
            // The spindle plate starts from fixed coordinates and adds the spindle correctors. Z
            // also takes the head CorrZ, minus CorrectorZ and Offset1. Example: all correctors
            // zero and Offset1 5 give Z = -788.17.
            Y = 205.037d;
            Z = -783.17d;
            X = 1053.61d;
            Y += gWoodTech.ParCorrector[0].Spindle[0].CorrectorY;
            Z = Z + gWoodTech.ParCorrector[0].Corrector[0].CorrZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ - gWoodTech.GetParCorrector(0).Spindle[0].Offset1;
            X += gWoodTech.ParCorrector[0].Spindle[0].CorrectorX;
            // The plate is attached under Elman2Exist in both modes; only the geometry fragment
            // changes between the plate and an empty uri.
            if (LightSimulation == 0)
                AttachGroup(Elman2Exist, Y, Z, X, ref Mystr, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sPiastraH350);
            else
                AttachGroup(Elman2Exist, Y, Z, X, ref Mystr, "ini_pos_mill", "[piastra_mod]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri);
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                Mystr = RemoveLightObjects(Mystr);
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(Mystr);
                mysw.Close();
            }
            Mystr = Bratelix.Services.v2.My.Resources.Resources.mill1h350;
            AttachGroup(true, 0.0d, 0.0d, 0.0d, ref Mystr, "attach_axe_a");
            // The spindle offset starts from -45.07 on Z and -65 on X, corrected by Offset1 and
            // Offset5. Example: Offset1 5 gives Z = -40.07.
            AttachGroup(true, 0.0d, -45.07d + gWoodTech.ParCorrector[0].Spindle[0].Offset1, -65.0d + gWoodTech.ParCorrector[0].Spindle[0].Offset5, ref Mystr, "offset_spindle");
            if (LightSimulation == 0)
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[cover_type]", Bratelix.Services.v2.My.Resources.Resources.sCoverH350);
            else
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[cover_type]", Bratelix.Services.v2.My.Resources.Resources.sEmtyUri);
            // The C rotation is written as -OffsetC-90 using the invariant culture so the decimal
            // separator is always '.'. Example: OffsetC 30 gives "<w>-120</w>".
            Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "<w>offset_c</w>", "<w>" + (-gWoodTech.ParCorrector[0].Spindle[0].OffsetC - 90.0d).ToString(System.Globalization.CultureInfo.InvariantCulture).Trim() + "</w>");
            mypath = Main.gSysFolder + @"\SimulModel\mill\mill.xml";
            // *** AXE Z2 HMILL
            AttachGroup(false, Y, Z, X, ref Mystr, "ini_pos_omill", "[hmill]");
            // Y and X reverse the sign of the plate position from the axe_z section. X adds the
            // same -65 + Offset5 used for offset_spindle, and Z adds 390 to 758.17 minus the
            // corrector difference.
            Y = -205.037d - gWoodTech.GetParCorrector(0).Spindle[0].CorrectorY;
            Z = 758.17d - (gWoodTech.ParCorrector[0].Corrector[0].CorrZ - gWoodTech.ParCorrector[0].Spindle[0].CorrectorZ) + 390.0d;
            X = -1053.61d - gWoodTech.GetParCorrector(0).Spindle[0].CorrectorX - 65.0d + gWoodTech.GetParCorrector(0).Spindle[0].Offset5;
            // Both drill head tags use the inverse of NODH. Without a drill head, "[dh_type]" is
            // processed with no geometry fragment.
            AttachGroup(!NODH, Y, Z, X, ref Mystr, "f_axe_z2");
            if (!NODH)
                AttachGroup(!NODH, Y, Z, X, ref Mystr, "attach_drill_head", "[dh_type]", Bratelix.Services.v2.My.Resources.Resources.sDH_18_H350);
            else
                AttachGroup(!NODH, Y, Z, X, ref Mystr, "attach_drill_head", "[dh_type]");
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                Mystr = RemoveLightObjects(Mystr);
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(Mystr);
                mysw.Close();
            }
            // *** WRITE FIELDS.XML
            Mystr = Bratelix.Services.v2.My.Resources.Resources.fields_OnlyLaterals;
            mypath = Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\fields.xml";
            if (LightSimulation == 0)
            {
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[fields]", "field_H200.wrl");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_n]", "reference_N_H200.wrl");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_a]", "");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_t]", "");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[fieldsmirror]", "field_mirror_H200.wrl");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_m]", "reference_M_H200.wrl");
                // Any exception from the collision file copies is swallowed. The first failure
                // skips the remaining copies in the block, but fields.xml is still written.
                try
                {
                    CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\field_H200.csx", "", "", "workbed.fields.fields");
                    CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\CentralLh.csx", "", "", "workbed.fields.field_A");
                    CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\CentralRh.csx", "", "", "workbed.fields.field_T");
                    CopyCollisionFile(Main.gSysFolder + @"\SimulModel\workbed\rails_table\fields\field_mirror_H200.csx", "", "", "workbed.fields.field_mirror");
                }
                catch
                {
                }
            }
            else
            {
                // In light mode all six placeholders are emptied, and no collision files are
                // copied.
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[fields]", "");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_n]", "");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_a]", "");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_t]", "");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[fieldsmirror]", "");
                Mystr = Microsoft.VisualBasic.Strings.Replace(Mystr, "[ref_m]", "");
            }
            // Flag false, with the coordinates still left from the drill head section.
            AttachGroup(false, Y, Z, X, ref Mystr, "attach_array2", "[array2_pos]", Bratelix.Services.v2.My.Resources.Resources.sArray2);
            // *** FIELD MIRRORS PIECES
            Y = 0.0d;
            Z = 0.0d;
            // The mirror field group moves only on X, by the negated field offset: OffSetX 300
            // gives X = -300.
            X = -gWoodTech.ParMachine[0].Fields[0].MField.OffSetX;
            AttachGroup(true, Y, Z, X, ref Mystr, "attach_field_mirror");
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                Mystr = RemoveLightObjects(Mystr);
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(Mystr);
                mysw.Close();
            }
            // *** WRITE RAILS.XML
            Mystr = Bratelix.Services.v2.My.Resources.Resources.rails;
            mypath = Main.gSysFolder + @"\SimulModel\workbed\rails_table\rails\rails.xml";
            // The rails template is passed by reference with two constants, and AddRails edits it
            // in place before the write.
            AddRails(ref Mystr, 1153.5, -176.0d);
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(mypath)))
            {
                Mystr = RemoveLightObjects(Mystr);
                var mysw = new System.IO.StreamWriter(mypath);
                mysw.Write(Mystr);
                mysw.Close();
            }
        }
    }
}
