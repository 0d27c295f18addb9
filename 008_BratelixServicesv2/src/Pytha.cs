/*
 * Converts DXF drawings into text machining programs by filling placeholder templates.
 * ConvertFolder stores the product folder, the language file and the program template, then shows
 * a settings dialog that is given this instance. StartConversion takes the tool parameters, asks
 * for a folder (remembered under a per-user registry key) and hands every file in it to
 * ConvertiSingoloFile. That method lists the layers of a .dxf, sizes the panel from its panel
 * layer and collects drills, saws and routings from the other layers. RicostruisciProgramma then
 * writes them into <name>.tcn, plus one numbered file per pocket profile. StartProgram and
 * PythaPars must both be set before any program is built.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using RalneVo.ClassLibraries;

namespace Bratelix.Services.v2
{
    /// <summary>
    /// Holds one template and one parameter set for all files of a run. The builder methods pass
    /// the growing program text from one to the next and return the new text, so nothing is written
    /// until RicostruisciProgramma or RicostruisciSottoProgramma saves it.
    /// </summary>
    public class Pytha
    {
        /// <summary>
        /// Set by StartConversion. It supplies the pocket and saw tool numbers. Its ApproachPars
        /// and ExitPars are passed by reference to the late-bound entry and exit calls, which may
        /// replace them, so one profile can see the values left by the previous profile.
        /// </summary>
        private PyhaParameters PythaPars;
        /// <summary>
        /// Program template set by ConvertFolder, and every build starts from it. It must contain
        /// the [SIDE1] marker and the SIDE#3{ to SIDE#6{ headers. A side with no header or marker
        /// gets none of its lines, because Strings.Replace finds nothing to replace.
        /// </summary>
        private string StartProgram;

        /// <summary>
        /// Builds and writes the main program for one panel. Lines are added by replacing a side
        /// marker with the new line, a CRLF and the marker again, so the marker always stays last.
        /// Lines therefore keep the order in which works are visited, which is the layer order of
        /// the DXF. Markers for sides 3 to 6 are created here, after each side header, while
        /// [SIDE1] must come from the template. All markers and [F] are removed before the file is
        /// written.
        /// </summary>
        private void RicostruisciProgramma(DxfPieceDimensions PM)
        {
            string FileName;
            object Work;
            string StringToSave = StartProgram;
            // PM.FileName is the lowercased source path without .dxf, so the program lands next to
            // the drawing: c:\parts\door.dxf gives c:\parts\door.tcn.
            FileName = PM.FileName + ".tcn";
            // Start 1 and count -1 replace every occurrence, and CompareMethod.Binary makes the
            // match case-sensitive, so placeholders must appear in the template exactly as written
            // here.
            StringToSave = Strings.Replace(StringToSave, "[unit]", "mm", 1, -1, CompareMethod.Binary);
            // Length, Width and Thickness come from RicavaDimensioniPannello. ToString uses the
            // current culture, so the decimal separator written to the file follows the machine's
            // locale.
            StringToSave = Strings.Replace(StringToSave, "[L]", PM.Length.ToString(), 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[H]", PM.Width.ToString(), 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[S]", PM.Thickness.ToString(), 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[VAR]", "", 1, -1, CompareMethod.Binary);
            // The origin offsets are written as 0 because each work already adds OffsetWorksX and
            // OffsetWorksY to its own coordinates, which moves them to the panel's corner.
            StringToSave = Strings.Replace(StringToSave, "[OFSX]", "0", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[OFSY]", "0", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[OFSZ]", "0", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[ATTR]", "0", 1, -1, CompareMethod.Binary);
            // Each side header gets its marker on the next line, so 'SIDE#3{' becomes 'SIDE#3{',
            // then CRLF, then '[SIDE3]'. Horizontal drills are then spliced in after the header,
            // in order.
            StringToSave = Strings.Replace(StringToSave, "SIDE#3{", "SIDE#3{\r\n[SIDE3]", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "SIDE#4{", "SIDE#4{\r\n[SIDE4]", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "SIDE#5{", "SIDE#5{\r\n[SIDE5]", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "SIDE#6{", "SIDE#6{\r\n[SIDE6]", 1, -1, CompareMethod.Binary);

            // Sub-program numbering starts at 1 for each panel. It counts pocket profiles, not
            // pocket works.
            int SubProgramId = 0; ;
            // The kind flags are tested independently rather than as an else chain, so each writer
            // runs for every flag that the work reports true.
            foreach (var Work_loopVariable in PM.Works)
            {
                Work = Work_loopVariable;
                // The flags are read by name through late binding, so a work object without such a
                // property throws MissingMemberException at run time. The cast that follows must
                // match the flag.
                if (Conversions.ToBoolean(NewLateBinding.LateGet(Work, null, "IsHorizontalDrill", new object[] { }, null, null, null)))
                {
                    StringToSave = AggiungiForaturaOrizzontale(PM, (DxfHorizontalDrills)Work, StringToSave);
                }
                if (Conversions.ToBoolean(NewLateBinding.LateGet(Work, null, "IsVerticalDrill", new object[] { }, null, null, null)))
                {
                    StringToSave = AggiungiForaturaVerticale(PM, (DxfVerticalDrills)Work, StringToSave);
                }
                if (Conversions.ToBoolean(NewLateBinding.LateGet(Work, null, "IsSaw", new object[] { }, null, null, null)))
                {
                    StringToSave = AggiungiLamataVerticale(PM, (DxfSaw)Work, StringToSave);
                }
                if (Conversions.ToBoolean(NewLateBinding.LateGet(Work, null, "IsVerticalRouting", new object[] { }, null, null, null)))
                {
                    // Routings that are not pockets are milled in the main program itself. Pockets
                    // are moved into sub-programs and are only called from here.
                    if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(Work, null, "IsVerticalPocket", new object[] { }, null, null, null))))
                    {
                        StringToSave = AggiungiFresataVerticale(PM, (DxfVerticalRouting)Work, StringToSave);
                    }
                    else
                    {
                        var Mlt = (DxfVerticalRouting)Work;
                        foreach (DxfSingleGeometry Pocket in Mlt.Geometries.GeometryList)
                        {
                            // Each pocket profile becomes its own sub-program, called once. It is
                            // built on a copy of the panel holding only that profile, so no other
                            // pocket is milled inside it. Spaces in the returned path become '~'
                            // because the call line is space-sensitive.
                            var SinglePocket = new DxfVerticalRouting { LayerName = Mlt.LayerName, Geometries = new Dxfgeometry() };
                            SinglePocket.Geometries.GeometryList = new List<DxfSingleGeometry> { Pocket };
                            var WorkPiece = (DxfPieceDimensions)PM.GetCopy();
                            WorkPiece.Works = new List<object> { SinglePocket };
                            // The counter is incremented before use, so the first pocket profile
                            // of a panel writes <panel>_1.tcn and the second writes _2. The count
                            // runs across all pocket works of the panel.
                            SubProgramId += 1;
                            string SubProgram = RicostruisciSottoProgramma(WorkPiece, SubProgramId);
                            // SinglePocket holds exactly one geometry, so exactly one call line is
                            // added to side 1 for this profile.
                            StringToSave = AggiungiChiamataSubEmpty(WorkPiece, SinglePocket, StringToSave, Strings.Replace(SubProgram, " ", "~", 1, -1, CompareMethod.Binary));
                        }
                    }
                }
            }
            // All works are in place, so the markers are no longer needed and are removed together
            // with [F]. A marker left in would be written into the program as plain text.
            StringToSave = Strings.Replace(StringToSave, "[SIDE1]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE3]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE4]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE5]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE6]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[F]", "", 1, -1, CompareMethod.Binary); ;
            // Append false overwrites an existing program of the same name. StreamWriter writes
            // UTF-8 by default.
            var PathToFile = new StreamWriter(FileName, false);
            PathToFile.Write(StringToSave);
            PathToFile.Close();
            PathToFile = null;
        }
        /// <summary>
        /// Writes the file &lt;panel&gt;_&lt;id&gt;.tcn. It uses the same template preparation as
        /// the main program, plus Main.ApplicationPoint inserted at the start of side 1. It then
        /// mills every pocket work of the panel it is given (the caller passes a copy holding one
        /// pocket profile), and returns the file name that was written.
        /// </summary>
        private string RicostruisciSottoProgramma(DxfPieceDimensions PM, int IdSubProgram)
        {
            string FileName;
            object Work;
            string StringToSave = StartProgram;
            // IdSubProgram 3 for panel c:\parts\door gives c:\parts\door_3.tcn. This full path is
            // returned and becomes part of the call line in the main program.
            FileName = PM.FileName + "_" + IdSubProgram.ToString().Trim() + ".tcn";
            StringToSave = Strings.Replace(StringToSave, "[unit]", "mm", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[L]", PM.Length.ToString(), 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[H]", PM.Width.ToString(), 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[S]", PM.Thickness.ToString(), 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[VAR]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[OFSX]", "0", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[OFSY]", "0", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[OFSZ]", "0", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[ATTR]", "0", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "SIDE#3{", "SIDE#3{\r\n[SIDE3]", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "SIDE#4{", "SIDE#4{\r\n[SIDE4]", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "SIDE#5{", "SIDE#5{\r\n[SIDE5]", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "SIDE#6{", "SIDE#6{\r\n[SIDE6]", 1, -1, CompareMethod.Binary);
            // ApplicationPoint goes in before the marker, so it stays ahead of every milling line
            // added below.
            StringToSave = Strings.Replace(StringToSave, "[SIDE1]", Main.ApplicationPoint + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);

            foreach (var Work_loopVariable in PM.Works)
            {
                Work = Work_loopVariable;
                // Only pocket works are milled here. The caller's copy holds a single pocket
                // profile, so the sub-program contains that profile alone.
                if (Conversions.ToBoolean(NewLateBinding.LateGet(Work, null, "IsVerticalPocket", new object[] { }, null, null, null)))
                {
                    StringToSave = AggiungiFresataVerticale(PM, (DxfVerticalRouting)Work, StringToSave);
                }
            }
            StringToSave = Strings.Replace(StringToSave, "[SIDE1]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE3]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE4]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE5]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[SIDE6]", "", 1, -1, CompareMethod.Binary);
            StringToSave = Strings.Replace(StringToSave, "[F]", "", 1, -1, CompareMethod.Binary);
            var PathToFile = new StreamWriter(FileName, false);
            PathToFile.Write(StringToSave);
            PathToFile.Close();
            PathToFile = null;
            // Returns the full path that was written, not only the file name.
            return FileName;
        }
        /// <summary>
        /// Writes one horizontal-drill line per geometry. Each geometry needs at least two DxfLine
        /// segments. The first gives [D] from its length and the side and position from its ends;
        /// the second gives [Z] as its negated length. [Y] is the ZPosition read from the layer
        /// name. A line that is not vertical goes to side 3 or 5, and a vertical one goes to side 4
        /// or 6.
        /// </summary>
        private string AggiungiForaturaOrizzontale(DxfPieceDimensions PM, DxfHorizontalDrills myWork, string OriginalString)
        {
            DxfSingleGeometry MyLocalGeometry;
            DxfLine Seg, RefSeg;
            string MachineLanguageString = OriginalString;
            string StringToAdd;
            foreach (var MyLocalGeometry_loopVariable in myWork.Geometries.GeometryList)
            {
                MyLocalGeometry = MyLocalGeometry_loopVariable;
                // The casts throw if either of the first two segments is not a line, and index 1
                // throws when a geometry has only one segment.
                Seg = (DxfLine)MyLocalGeometry.Segments[0];
                RefSeg = (DxfLine)MyLocalGeometry.Segments[1];
                StringToAdd = Main.HorizontalDrill;
                StringToAdd = Strings.Replace(StringToAdd, "[SEQ]", Seg.Sequence.ToString(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[D]", Conversions.ToString(Math.Round(Seg.Length, 3)), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[Z]", Conversions.ToString(Math.Round(-RefSeg.Length, 3)), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(myWork.ZPosition, 3).ToString(), 1, -1, CompareMethod.Binary);
                // Start X and end X differ, so the line runs along X and the hole lies on a side
                // parallel to X.
                if (Seg.StartPoint.X != Seg.EndPoint.X)
                {
                    // The comparison is exact: the line goes to side 3 only when its start Y plus
                    // the panel offset is exactly 0. Any other value, even 0.0001, sends it to
                    // side 5.
                    if (Seg.StartPoint.Y + PM.OffsetWorksY == 0)
                    {
                        StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Seg.MidPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                        MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE3]", StringToAdd + "\r\n[SIDE3]", 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        // Side 5 mirrors X against the panel length, so length 800 and mid X 200
                        // give 600, while side 3 keeps 200.
                        StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(PM.Length - (Seg.MidPoint.X + PM.OffsetWorksX), 3).ToString(), 1, -1, CompareMethod.Binary);
                        MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE5]", StringToAdd + "\r\n[SIDE5]", 1, -1, CompareMethod.Binary);
                    }
                }
                else
                {
                    // A vertical line lies on a side parallel to Y, decided the same way by start
                    // X. Side 6 mirrors Y against the width, so with width 400 and mid Y 100 the
                    // output is 300. Side 4 keeps the mid Y.
                    if (Seg.StartPoint.X + PM.OffsetWorksX == 0)
                    {
                        StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(PM.Width - (Seg.MidPoint.Y + PM.OffsetWorksY), 3).ToString(), 1, -1, CompareMethod.Binary);
                        MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE6]", StringToAdd + "\r\n[SIDE6]", 1, -1, CompareMethod.Binary);
                    }
                    else
                    {
                        StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Seg.MidPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                        MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE4]", StringToAdd + "\r\n[SIDE4]", 1, -1, CompareMethod.Binary);
                    }
                }
            }
            return MachineLanguageString;
        }
        /// <summary>
        /// Adds one SubEmptyCall line to side 1 for each geometry of myWork, pointing at FileName.
        /// [SEQ] is the Sequence of the geometry's first segment, read by late binding. [ZINI] is
        /// the negated zPosition of the work and [T] is the pocket tool from PythaPars. The
        /// remaining fields get fixed values.
        /// </summary>
        private string AggiungiChiamataSubEmpty(DxfPieceDimensions PM, DxfVerticalRouting myWork, string OriginalString, string FileName)
        {
            DxfSingleGeometry MyLocalGeometry;
            string MachineLanguageString = OriginalString;
            string StringToAdd;
            foreach (var MyLocalGeometry_loopVariable in myWork.Geometries.GeometryList)
            {
                MyLocalGeometry = MyLocalGeometry_loopVariable;
                StringToAdd = Main.SubEmptyCall;
                StringToAdd = Strings.Replace(StringToAdd, "[SEQ]", NewLateBinding.LateGet(MyLocalGeometry.Segments[0], null, "Sequence", new object[] { }, null, null, null).ToString(), 1, -1, CompareMethod.Binary);
                // The path is lowercased before insertion, so the call text does not keep the case
                // of the file name on disk.
                StringToAdd = Strings.Replace(StringToAdd, "[FILENAME]", Strings.LCase(FileName), 1, -1, CompareMethod.Binary);
                // '[Z]' does not match inside '[ZINI]' or '[ZFIN]' because of the closing bracket,
                // so replacing it first leaves those two tokens intact.
                StringToAdd = Strings.Replace(StringToAdd, "[Z]", "0", 1, -1, CompareMethod.Binary);
                // The value is negated and trimmed, so zPosition 5 writes -5.
                StringToAdd = Strings.Replace(StringToAdd, "[ZINI]", Math.Round(-myWork.zPosition, 3).ToString().Trim(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[ZFIN]", "0", 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[Z]", "0", 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[ABSTEPS]", "0", 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[STEPS]", "0", 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[AIRQUOTE]", "1", 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[T]", PythaPars.PocketTool.ToString(), 1, -1, CompareMethod.Binary);
                MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
            }
            return MachineLanguageString;
        }

        /// <summary>
        /// Writes one vertical-drill line to side 1 per geometry, taking a DxfCircle as the
        /// geometry's first segment. Mode decides three fields. 'ls' and 'ss' give [TIPO] 0 and a
        /// computed [Z]; any other mode gives [TIPO] 1 and the literal text '-s-2'. 'ss' and 'sss'
        /// give [RI] and [RO] 0, while all other modes give 2 and 3. The mode comparisons are
        /// case-sensitive.
        /// </summary>
        private string AggiungiForaturaVerticale(DxfPieceDimensions PM, DxfVerticalDrills myWork, string OriginalString)
        {
            DxfSingleGeometry MyLocalGeometry;
            string MachineLanguageString = OriginalString;
            string StringToAdd;
            foreach (var MyLocalGeometry_loopVariable in myWork.Geometries.GeometryList)
            {
                MyLocalGeometry = MyLocalGeometry_loopVariable;
                var Seg = default(DxfCircle);
                Seg = (DxfCircle)MyLocalGeometry.Segments[0];
                StringToAdd = Main.VerticalDrill;
                if (Operators.CompareString(myWork.Mode, "ls", false) == 0 | Operators.CompareString(myWork.Mode, "ss", false) == 0)
                {
                    StringToAdd = Strings.Replace(StringToAdd, "[TIPO]", "0", 1, -1, CompareMethod.Binary);
                }
                else
                {
                    StringToAdd = Strings.Replace(StringToAdd, "[TIPO]", "1", 1, -1, CompareMethod.Binary);
                }
                StringToAdd = Strings.Replace(StringToAdd, "[SEQ]", Seg.Sequence.ToString(), 1, -1, CompareMethod.Binary);
                // The diameter comes from the radius, so a circle of radius 4 writes 8.
                StringToAdd = Strings.Replace(StringToAdd, "[D]", Math.Round(Seg.Radius * 2d, 3).ToString(), 1, -1, CompareMethod.Binary);
                if (Operators.CompareString(myWork.Mode, "ls", false) == 0 | Operators.CompareString(myWork.Mode, "ss", false) == 0)
                {
                    // Z counts down from the top face, so thickness 18 and depth 12 give -6.
                    StringToAdd = Strings.Replace(StringToAdd, "[Z]", Math.Round(-PM.Thickness + myWork.Depth, 3).ToString(), 1, -1, CompareMethod.Binary);
                }
                else
                {
                    // Written as literal text rather than as a number.
                    StringToAdd = Strings.Replace(StringToAdd, "[Z]", "-s-2", 1, -1, CompareMethod.Binary);
                }
                // The centre X plus the panel offset, rounded to 3 decimals: centre 150 with
                // OffsetWorksX -100 gives 50.
                StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Conversions.ToDouble(Seg.CenterPoint.X.ToString()) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(Conversions.ToDouble(Seg.CenterPoint.Y.ToString()) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                if (Operators.CompareString(myWork.Mode, "ss", false) == 0 | Operators.CompareString(myWork.Mode, "sss", false) == 0)
                {
                    StringToAdd = Strings.Replace(StringToAdd, "[RI]", "0", 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[RO]", "0", 1, -1, CompareMethod.Binary);
                }
                else
                {
                    StringToAdd = Strings.Replace(StringToAdd, "[RI]", "2", 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[RO]", "3", 1, -1, CompareMethod.Binary);
                }
                StringToAdd = Strings.Replace(StringToAdd, "[Y]", Conversions.ToString(Conversions.ToDouble(Seg.CenterPoint.Y.ToString()) + PM.OffsetWorksY), 1, -1, CompareMethod.Binary);
                MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
            }
            return MachineLanguageString;
        }

        /// <summary>
        /// Writes one saw line per geometry to side 1. Without groove information, each geometry's
        /// first line is written from its start point with [POCKET] 0. With groove information, the
        /// first geometry only supplies CommonLine and writes nothing. Each later geometry is
        /// placed at the midpoint of a helper line running from its own start to one end of
        /// CommonLine, and that helper's length becomes [POCKET].
        /// </summary>
        private string AggiungiLamataVerticale(DxfPieceDimensions PM, DxfSaw myWork, string OriginalString)
        {
            int i;
            double LenPock;
            DxfLine CommonLine;
            DxfSingleGeometry OrigGeometry;
            string MachineLanguageString = OriginalString;
            // i counts geometries only in the groove case. The other branch resets it to 0 on
            // every pass.
            i = 0;
            CommonLine = null;
            LenPock = 0d;
            string StringToAdd;
            DxfLine Seg;
            DxfPoint SegPoint;
            DxfLine LocalLine;
            foreach (var OrigGeometry_loopVariable in myWork.Geometries.GeometryList)
            {
                OrigGeometry = OrigGeometry_loopVariable;
                i += 1;
                StringToAdd = Main.VerticalSaw;
                SegPoint = null;
                Seg = null;
                if (myWork.WithGrooveInformation)
                {
                    // The first geometry of a groove work is the reference line and produces no
                    // output, because SegPoint stays null.
                    if (i == 1)
                    {
                        CommonLine = (DxfLine)OrigGeometry.Segments[0];
                    }
                    else
                    {
                        Seg = (DxfLine)OrigGeometry.Segments[0];
                        LocalLine = new DxfLine();
                        // A line with the same angle as CommonLine is joined to CommonLine's
                        // start, and any other line to its end. With CommonLine (0,0)-(100,0) and
                        // a parallel line starting at (0,20), the helper runs (0,20)-(0,0), which
                        // gives [POCKET] 20 and position (0,10).
                        if (Seg.Angle == CommonLine.Angle)
                        {
                            LocalLine.StartPoint = Seg.StartPoint;
                            LocalLine.EndPoint = CommonLine.StartPoint;
                        }
                        else
                        {
                            LocalLine.StartPoint = Seg.StartPoint;
                            LocalLine.EndPoint = CommonLine.EndPoint;
                        }
                        LenPock = LocalLine.Length;
                        SegPoint = LocalLine.MidPoint;
                    }
                }
                else
                {
                    // Without groove information LenPock is never set, so [POCKET] is written as
                    // 0.
                    i = 0;
                    Seg = (DxfLine)OrigGeometry.Segments[0];
                    SegPoint = Seg.StartPoint;
                }
                // SegPoint is null only for the groove reference line, which is therefore skipped.
                if ((SegPoint is object))
                {
                    StringToAdd = Strings.Replace(StringToAdd, "[SEQ]", Seg.Sequence.ToString(), 1, -1, CompareMethod.Binary);
                    // '[Z2EN]' is replaced before '[Z2]'. Because of the brackets, neither token
                    // is a substring of the other or of '[Z]'.
                    StringToAdd = Strings.Replace(StringToAdd, "[Z2EN]", "0", 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[Z2]", "", 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[COMP]", "0", 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(SegPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(SegPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                    // Depth is measured from the top face, so thickness 18 and zPosition 8 give
                    // -10.
                    StringToAdd = Strings.Replace(StringToAdd, "[Z]", Math.Round(-PM.Thickness + myWork.zPosition, 3).ToString(), 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[T]", PythaPars.SawTool.ToString(), 1, -1, CompareMethod.Binary);
                    // Angle and length keep 5 decimals, while positions keep 3.
                    StringToAdd = Strings.Replace(StringToAdd, "[ALPHA]", Math.Round(Seg.Angle, 5).ToString(), 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[MODULE]", Math.Round(Seg.Length, 5).ToString(), 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[BETA]", myWork.BetaAngle.ToString(), 1, -1, CompareMethod.Binary);
                    StringToAdd = Strings.Replace(StringToAdd, "[POCKET]", Math.Round(LenPock, 3).ToString(), 1, -1, CompareMethod.Binary);
                    MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                }
            }
            return MachineLanguageString;
        }
        /// <summary>
        /// Writes routing moves to side 1 for each profile of myWork: a setup line at the start
        /// point, then the approach moves, one arc or line per segment, and the exit moves. It
        /// picks a starting segment, rotates the segment list so that segment comes first, and
        /// flips segments so each one starts where the previous one ended. The list and the
        /// segments belong to the work passed in, so the reordering and flips remain on them after
        /// the call.
        /// </summary>
        private string AggiungiFresataVerticale(DxfPieceDimensions PM, DxfVerticalRouting myWork, string OriginalString)
        {
            string MachineLanguageString = OriginalString;
            DxfLine CommonLine = (DxfLine)null;
            double LenPock = 0d;
            bool FirstPath = false;
            foreach (DxfSingleGeometry MyGeometry in myWork.Geometries.GeometryList)
            {
                object Curr = null;
                object Segment = null;
                foreach (object S in MyGeometry.Segments)
                {
                    // An open profile starts at the first segment whose start point is not
                    // connected. FirstPath then becomes true and is passed to the entry and exit
                    // calls.
                    if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(S, null, "StartPointConnected", new object[] { }, null, null, null))))
                    {
                        Curr = S;
                        FirstPath = true;
                        break;
                    }
                }
                // With no free start, the first segment with a free end is taken and flipped so
                // that its free end becomes its start.
                if (Curr == null)
                {
                    foreach (object S in MyGeometry.Segments)
                    {
                        if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(S, null, "EndPointConnected", new object[] { }, null, null, null))))
                        {
                            Curr = S;
                            NewLateBinding.LateCall(Curr, null, "InvertSegmentDirection", new object[] { }, null, null, null, true);
                            FirstPath = true;
                            break;
                        }
                    }
                }
                // Every end is connected, so the profile is closed: it starts at segment 0,
                // oriented so its end meets segment 1. For example, segment 0 runs A→B and segment
                // 1 runs A→C. Start A touches segment 1's start, so segment 0 is flipped to B→A. B
                // is not C, so it stays B→A and ends at A. Distances below 0.0005 round to 0 and
                // count as touching.
                if (Curr == null)
                {
                    Curr = MyGeometry.Segments[0];
                    FirstPath = false;
                    if (MyGeometry.Segments.Count > 1)
                    {
                        object NextSegment = MyGeometry.Segments[1];
                        if (Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Curr, null, "StartPoint", new object[] { }, null, null, null), null, "GetDistance", new object[] { NewLateBinding.LateGet(NextSegment, null, "StartPoint", new object[] { }, null, null, null) }, null, null, null)), 3) == 0)
                        {
                            NewLateBinding.LateCall(Curr, null, "InvertSegmentDirection", new object[] { }, null, null, null, true);
                        }
                        if (Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Curr, null, "StartPoint", new object[] { }, null, null, null), null, "GetDistance", new object[] { NewLateBinding.LateGet(NextSegment, null, "EndPoint", new object[] { }, null, null, null) }, null, null, null)), 3) == 0)
                        {
                            NewLateBinding.LateCall(Curr, null, "InvertSegmentDirection", new object[] { }, null, null, null, true);
                        }
                    }
                }
                // Rotates the list so Curr comes first while keeping the cyclic order: with five
                // segments and Curr at index 2, the new order is 2,3,4,0,1. At index 0 nothing
                // changes. The new list replaces the geometry's own list.
                int ReOrder = MyGeometry.Segments.IndexOf(Curr);
                int c;
                if (ReOrder > 0)
                {
                    var TempModelLocalSegments = new List<object>();
                    var loopTo = MyGeometry.Segments.Count - 1;
                    for (c = ReOrder; c <= loopTo; c += 1)
                        TempModelLocalSegments.Add(MyGeometry.Segments[c]);
                    var loopTo1 = ReOrder - 1;
                    for (c = 0; c <= loopTo1; c += 1)
                        TempModelLocalSegments.Add(MyGeometry.Segments[c]);
                    MyGeometry.Segments = TempModelLocalSegments;
                }
                Collection TangentiLlPath = new Collection();
                // The integer value of the RadiusCompensation enum is passed to the entry and exit
                // calls in this slot, and those calls may write it back.
                int TmpToolId = Microsoft.VisualBasic.Conversion.Int((int)myWork.RadiusCompensation);
                DxfPoint StartPoint;
                // With tool id 0 no approach is computed: the cut starts at Curr's start point and
                // TangentiLlPath stays empty.
                if (myWork.ToolId != 0)
                {
                    // A late-bound call with by-reference arguments. Every copy-back flag is true,
                    // so the values the call leaves in EntryArgs are copied back. This updates
                    // PythaPars.ApproachPars, FirstPath, TmpToolId and the approach path
                    // collection. The return value is the point where the tool enters.
                    object[] EntryArgs = new object[] { PythaPars.ApproachPars, FirstPath, TmpToolId, TangentiLlPath };
                    bool[] EntryCopyBack = new bool[] { true, true, true, true };
                    object EntryPoint = NewLateBinding.LateGet(Curr, null, "WorkEntryPoint", EntryArgs, null, null, EntryCopyBack);
                    if (EntryCopyBack[0])
                        PythaPars.ApproachPars = (ApproachParameters)Conversions.ChangeType(EntryArgs[0], typeof(ApproachParameters));
                    if (EntryCopyBack[1])
                        FirstPath = (bool)Conversions.ChangeType(EntryArgs[1], typeof(bool));
                    if (EntryCopyBack[2])
                        TmpToolId = (int)Conversions.ChangeType(EntryArgs[2], typeof(int));
                    if (EntryCopyBack[3])
                        TangentiLlPath = (Collection)Conversions.ChangeType(EntryArgs[3], typeof(Collection));
                    StartPoint = (DxfPoint)EntryPoint;
                }
                else
                    StartPoint = (DxfPoint)NewLateBinding.LateGet(Curr, null, "StartPoint", new object[] { }, null, null, null);
                // Setup line: [X] and [Y] are the entry point shifted to the panel corner, [Z] is
                // the depth below the top face, [COMP] is the compensation as an integer, and
                // [RADIUS] is left empty.
                string StringToAdd = Main.VerticalMillSetup;;
                StringToAdd = Strings.Replace(StringToAdd, "[SEQ]", NewLateBinding.LateGet(Curr, null, "Sequence", new object[] { }, null, null, null).ToString(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(StartPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(StartPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[Z]", Math.Round(-PM.Thickness + myWork.zPosition, 3).ToString(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[T]", myWork.ToolId.ToString(), 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[RADIUS]", "", 1, -1, CompareMethod.Binary);
                StringToAdd = Strings.Replace(StringToAdd, "[COMP]", Strings.Trim(Microsoft.VisualBasic.Conversion.Int((int)myWork.RadiusCompensation).ToString()), 1, -1, CompareMethod.Binary);
                MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                // LastPoint tracks where the tool is. It starts at Curr's start point and moves to
                // the end of each move that is written.
                DxfPoint LastPoint = (DxfPoint)NewLateBinding.LateGet(Curr, null, "StartPoint", new object[] { }, null, null, null);
                if (TangentiLlPath.Count > 0)
                {
                    foreach (var MyPathArc_loopVariable in TangentiLlPath)
                    {
                        var MyPathArc = MyPathArc_loopVariable;
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(MyPathArc, null, "IsArc", new object[] { }, null, null, null)))
                        {
                            // Approach arcs take their direction from the compensation side: right
                            // compensation writes [CWCCW] 0, anything else writes 1. [I] and [J]
                            // get the centre prefixed with 'a;', so centre X 50 with offset -10
                            // gives 'a;40'.
                            StringToAdd = Main.ArcMill;
                            StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Z]", "", 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[I]", "a;" + Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "CenterPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[J]", "a;" + Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "CenterPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                            if (myWork.RadiusCompensation == RadiusCompensation.RightCompensation)
                            {
                                StringToAdd = Strings.Replace(StringToAdd, "[CWCCW]", "0", 1, -1, CompareMethod.Binary);
                            }
                            else
                            {
                                StringToAdd = Strings.Replace(StringToAdd, "[CWCCW]", "1", 1, -1, CompareMethod.Binary);
                            }
                            MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                        }
                        else if (Conversions.ToBoolean(NewLateBinding.LateGet(MyPathArc, null, "IsLine", new object[] { }, null, null, null)))
                        {
                            StringToAdd = Main.LineMill;
                            StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Z]", "", 1, -1, CompareMethod.Binary);
                            MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                        }
                        // After the approach, LastPoint is the last approach end. The first
                        // segment therefore keeps its direction only if the approach ends at that
                        // segment's start.
                        LastPoint = (DxfPoint)NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null);
                    }
                }
                foreach (var Segment_loopVariable in MyGeometry.Segments)
                {
                    Segment = Segment_loopVariable;
                    // A segment whose start is not at LastPoint, to 3 decimals, is flipped. In a
                    // chained profile this also lets the next segment be matched from this
                    // segment's end.
                    if (Math.Round(LastPoint.GetDistance((DxfPoint)NewLateBinding.LateGet(Segment, null, "StartPoint", new object[] { }, null, null, null)), 3) != 0)
                        NewLateBinding.LateCall(Segment, null, "InvertSegmentDirection", new object[] { }, null, null, null, true);
                    if (Conversions.ToBoolean(NewLateBinding.LateGet(Segment, null, "IsArc", new object[] { }, null, null, null)))
                    {
                        StringToAdd = Main.ArcMill;
                        StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Segment, null, "EndPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                        StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Segment, null, "EndPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                        StringToAdd = Strings.Replace(StringToAdd, "[Z]", "", 1, -1, CompareMethod.Binary);
                        StringToAdd = Strings.Replace(StringToAdd, "[I]", "a;" + Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Segment, null, "CenterPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                        StringToAdd = Strings.Replace(StringToAdd, "[J]", "a;" + Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Segment, null, "CenterPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                        // Profile arcs take their direction from the segment's own CW flag, read
                        // after the flip check, rather than from the compensation side: CW writes
                        // 0, otherwise 1.
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(Segment, null, "CW", new object[] { }, null, null, null)))
                        {
                            StringToAdd = Strings.Replace(StringToAdd, "[CWCCW]", "0", 1, -1, CompareMethod.Binary);
                        }
                        else
                        {
                            StringToAdd = Strings.Replace(StringToAdd, "[CWCCW]", "1", 1, -1, CompareMethod.Binary);
                        }
                        MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                    }
                    else if (Conversions.ToBoolean(NewLateBinding.LateGet(Segment, null, "IsLine", new object[] { }, null, null, null)))
                    {
                        StringToAdd = Main.LineMill;
                        StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Segment, null, "EndPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                        StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(Segment, null, "EndPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                        StringToAdd = Strings.Replace(StringToAdd, "[Z]", "", 1, -1, CompareMethod.Binary);
                        MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                    }
                    // After the loop, Segment holds the last segment visited, and the exit is
                    // computed from it.
                    LastPoint = (DxfPoint)NewLateBinding.LateGet(Segment, null, "EndPoint", new object[] { }, null, null, null);
                }
                Collection TangentiLlExit = new Collection();
                // Exit moves need a nonzero tool id and at least one segment; an empty profile
                // leaves Segment null and skips the call. The copy-back works as for the entry and
                // updates PythaPars.ExitPars.
                if (!(myWork.ToolId == 0 | Segment is null))
                {
                    object[] ExitArgs = new object[] { PythaPars.ExitPars, FirstPath, TmpToolId, TangentiLlExit };
                    bool[] ExitCopyBack = new bool[] { true, true, true, true };
                    NewLateBinding.LateCall(Segment, null, "WorkExitPoint", ExitArgs, null, null, ExitCopyBack, true);
                    if (ExitCopyBack[0])
                        PythaPars.ExitPars = (ExitParameters)Conversions.ChangeType(ExitArgs[0], typeof(ExitParameters));
                    if (ExitCopyBack[1])
                        FirstPath = (bool)Conversions.ChangeType(ExitArgs[1], typeof(bool));
                    if (ExitCopyBack[2])
                        TmpToolId = (int)Conversions.ChangeType(ExitArgs[2], typeof(int));
                    if (ExitCopyBack[3])
                        TangentiLlExit = (Collection)Conversions.ChangeType(ExitArgs[3], typeof(Collection));
                }
                // Exit moves are written the same way as the approach moves, with the arc
                // direction again taken from the compensation side.
                if (TangentiLlExit.Count > 0)
                {
                    foreach (var MyPathArc_loopVariable in TangentiLlExit)
                    {
                        var MyPathArc = MyPathArc_loopVariable;
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(MyPathArc, null, "IsArc", new object[] { }, null, null, null)))
                        {
                            StringToAdd = Main.ArcMill;
                            StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Z]", "", 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[I]", "a;" + Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "CenterPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[J]", "a;" + Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "CenterPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                            if (myWork.RadiusCompensation == RadiusCompensation.RightCompensation)
                            {
                                StringToAdd = Strings.Replace(StringToAdd, "[CWCCW]", "0", 1, -1, CompareMethod.Binary);
                            }
                            else
                            {
                                StringToAdd = Strings.Replace(StringToAdd, "[CWCCW]", "1", 1, -1, CompareMethod.Binary);
                            }
                            MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                        }
                        else if (Conversions.ToBoolean(NewLateBinding.LateGet(MyPathArc, null, "IsLine", new object[] { }, null, null, null)))
                        {
                            StringToAdd = Main.LineMill;
                            StringToAdd = Strings.Replace(StringToAdd, "[X]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "X", new object[] { }, null, null, null)) + PM.OffsetWorksX, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Y]", Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null), null, "Y", new object[] { }, null, null, null)) + PM.OffsetWorksY, 3).ToString(), 1, -1, CompareMethod.Binary);
                            StringToAdd = Strings.Replace(StringToAdd, "[Z]", "", 1, -1, CompareMethod.Binary);
                            MachineLanguageString = Strings.Replace(MachineLanguageString, "[SIDE1]", StringToAdd + "\r\n[SIDE1]", 1, -1, CompareMethod.Binary);
                        }
                        LastPoint = (DxfPoint)NewLateBinding.LateGet(MyPathArc, null, "EndPoint", new object[] { }, null, null, null);
                    }
                }
            }
            return MachineLanguageString;
        }

        /// <summary>
        /// Stores the product folder and language file in Main, keeps the template, and loads the
        /// message server from the language file. It then shows the settings dialog modally with a
        /// reference to this instance and returns when the dialog closes.
        /// </summary>
        public void ConvertFolder(string lProductFolder, string lStartProgram, string sLanguageFile)
        {
            Main.LanguageFile = sLanguageFile;
            Main.ProductFolder = lProductFolder;
            StartProgram = lStartProgram;
            Main.MsgServer = new TpaLanguage();
            Main.MsgServer.OpenRead(Main.LanguageFile);
            var newPythaSettings = new PythaSettings();
            newPythaSettings.PyThaReference = this;
            newPythaSettings.ShowDialog();
            newPythaSettings = null;
        }
        /// <summary>
        /// Runs a conversion with the given parameters. The folder dialog opens at the DxfFolder
        /// value of a per-user registry key, which CreateSubKey opens or creates. The chosen folder
        /// is saved back, and it is converted only when the dialog returns OK and the folder
        /// exists.
        /// </summary>
        public void StartConversion(PyhaParameters lPythaPars)
        {
            PythaPars = lPythaPars;
            RegistryKey SettingPath;
            var Ob = new System.Windows.Forms.FolderBrowserDialog();
            SettingPath = Bratelix.Services.v2.My.MyProject.Computer.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Bratelix\\BenchManager");
            Ob.SelectedPath = Conversions.ToString(SettingPath.GetValue("DxfFolder"));
            // Operators.CompareString treats null as an empty string, so a missing value also
            // takes the default. ProductFolder c:\app gives c:\app\lsx, which is stored at once.
            if (Operators.CompareString(Ob.SelectedPath, "", false) == 0)
            {
                Ob.SelectedPath = Main.ProductFolder + "\\lsx";
                SettingPath.SetValue("DxfFolder", Ob.SelectedPath);
            }
            string SelectFolder = "";
            if (Ob.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SettingPath.SetValue("DxfFolder", Ob.SelectedPath);
                SelectFolder = Ob.SelectedPath;
                if (Operators.CompareString(SelectFolder, "", false) != 0 && Directory.Exists(SelectFolder))
                {
                    ConvertiFiles(SelectFolder, ref lPythaPars);
                }
            }
            // The key is closed after the conversion, whether or not a folder was chosen.
            SettingPath.Close();
        }
        /// <summary>
        /// Takes every file of the folder, without subfolders. Files that are not .dxf are skipped
        /// inside ConvertiSingoloFile.
        /// </summary>
        private void ConvertiFiles(string SelectFolder, ref PyhaParameters lPythaPars)
        {
            var CurrFiles = default(string[]);
            CurrFiles = Directory.GetFiles(SelectFolder);
            for (int i = 0, loopTo = CurrFiles.Length - 1; i <= loopTo; i++)
                ConvertiSingoloFile(CurrFiles[i], ref lPythaPars);
        }
        /// <summary>
        /// Turns one .dxf file into a program. Layers are classified by substring in an else-if
        /// chain, so the first matching test wins and a layer matching none is ignored. Each
        /// recognised work layer is read into a work object, numbered by SetSequences and added to
        /// the panel's works. The program is written only if a panel with a name and nonzero
        /// length, width and thickness was found.
        /// </summary>
        private void ConvertiSingoloFile(string FileName, ref PyhaParameters lPythaPars)
        {
            System.Collections.Generic.List<string> LayerNames;
            string Layer;
            string FileContent;
            System.IO.StreamReader rd;
            string StringToSave;
            var PieceDim = default(DxfPieceDimensions);
            int SubProgramId = default;
            DxfSaw MyWork;
            DxfVerticalRouting MyVRouting;
            DxfVerticalDrills MyVBoring;
            DxfHorizontalDrills MyHBoring;
            string TmpStr;

            // Apriamo il file e convertiamo il suo intero contenuto in minuscolo
            if (Operators.CompareString(Strings.Right(Strings.LCase(FileName), 4), ".dxf", false) == 0)
            {
                rd = new StreamReader(FileName, System.Text.Encoding.Default);
                FileContent = Strings.LCase(rd.ReadToEnd());
                rd.Close();
                rd = null;

                // Creiamo un nuovo pezzo con pannello vuoto
                PieceDim = new DxfPieceDimensions();
                StringToSave = "";
                // Layer names come back lowercased, in first-seen order, and each one is read
                // again from the file by OttieniGeometrieLayer.
                LayerNames = OttieniElencoLayers(FileName);
                foreach (var Layer_loopVariable in LayerNames)
                {
                    Layer = Layer_loopVariable;

                    // Layer del pannello
                    if (!(Strings.InStr(Layer, "werkstk_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "procpart_", CompareMethod.Binary) == 0))
                    {
                        Layer = Strings.Replace(Layer, "procpart_", "werkstk_", 1, -1, CompareMethod.Binary);
                        // The thickness is read from the original layer name with the prefix it
                        // actually contains removed: 'werkstk_18_5' gives 18.5 and 'procpart_19'
                        // gives 19.
                        RicavaDimensioniPannello(FileName, Layer_loopVariable, Strings.InStr(Layer_loopVariable, "procpart_", CompareMethod.Binary) == 0 ? "werkstk_" : "procpart_", ref PieceDim);
                        // Every '.dxf' in the lowercased path is removed, so c:\parts\door.dxf
                        // becomes c:\parts\door.
                        PieceDim.FileName = Strings.Replace(Strings.LCase(FileName), ".dxf", "", 1, -1, CompareMethod.Binary);
                        // Sequence numbering restarts at 1 when the panel layer is reached.
                        SubProgramId = 1;
                    }

                    // Layer delle lame verticali
                    else if (!(Strings.InStr(Layer, "v_saeg", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "v_saw", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "uni_saeg", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "uni_saw", CompareMethod.Binary) == 0))
                    {
                        MyWork = new DxfSaw();
                        MyWork.LayerName = Layer;
                        MyWork.Geometries = OttieniGeometrieLayer(FileName, Layer);
                        // SetSequences returns the counter value for the next layer, so one
                        // counter runs through the works of the file in layer order.
                        SubProgramId = MyWork.Geometries.SetSequences(SubProgramId);
                        PieceDim.Works.Add(MyWork);
                    }

                    // Layer delle fresate verticali
                    else if (!(Strings.InStr(Layer, "v_fraes_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "v_trim_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "v_tasche_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "v_pocket_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "f_tasche_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "f_pocket_", CompareMethod.Binary) == 0))
                    {
                        MyVRouting = new DxfVerticalRouting();
                        MyVRouting.LayerName = Layer;
                        MyVRouting.Geometries = OttieniGeometrieLayer(FileName, Layer);
                        SubProgramId = MyVRouting.Geometries.SetSequences(SubProgramId);
                        PieceDim.Works.Add(MyVRouting);
                    }

                    // Layer delle forature verticali
                    else if (!(Strings.InStr(Layer, "v_bohr", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "v_drill", CompareMethod.Binary) == 0))
                    {
                        // "v_drill" layers are renamed to "v_bohr" for the work's layer name, while
                        // the geometry lookup uses the original name.
                        Layer = Strings.Replace(Layer, "v_drill", "v_bohr", 1, -1, CompareMethod.Binary);
                        MyVBoring = new DxfVerticalDrills();
                        MyVBoring.LayerName = Layer;
                        MyVBoring.Geometries = OttieniGeometrieLayer(FileName, Layer_loopVariable);
                        SubProgramId = MyVBoring.Geometries.SetSequences(SubProgramId);
                        PieceDim.Works.Add(MyVBoring);
                    }

                    // Layer delle forature orizzontali
                    else if (!(Strings.InStr(Layer, "h_bohr_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "h_drill_", CompareMethod.Binary) == 0))
                    {
                        MyHBoring = new DxfHorizontalDrills();
                        MyHBoring.LayerName = Layer;
                        TmpStr = Strings.Replace(Layer, "h_bohr_", "", 1, -1, CompareMethod.Binary);
                        TmpStr = Strings.Replace(TmpStr, "h_drill_", "", 1, -1, CompareMethod.Binary);
                        // The layer suffix gives the drilling height: 'h_bohr_9_5' leaves '9_5',
                        // which is read as 9.5. Val stops at the first character it cannot read,
                        // so anything after a second underscore is ignored.
                        MyHBoring.ZPosition = Microsoft.VisualBasic.Conversion.Val(Strings.Replace(TmpStr, "_", ".", 1, -1, CompareMethod.Binary));
                        MyHBoring.Geometries = OttieniGeometrieLayer(FileName, Layer);
                        SubProgramId = MyHBoring.Geometries.SetSequences(SubProgramId);
                        PieceDim.Works.Add(MyHBoring);
                    }
                    else if (Strings.InStr(Layer, "poly_", CompareMethod.Binary) != 0)
                    {
                        // These layer kinds are not converted. Each one shows its name in a modal
                        // message box, and conversion of the file waits until the box is closed.
                        Interaction.MsgBox(Layer, MsgBoxStyle.OkOnly);
                    }
                    else if (!(Strings.InStr(Layer, "h_tasche_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "h_pocket_", CompareMethod.Binary) == 0))
                    {
                        Interaction.MsgBox(Layer, MsgBoxStyle.OkOnly);
                    }
                    else if (!(Strings.InStr(Layer, "uni_bohr_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "uni_drill_", CompareMethod.Binary) == 0))
                    {
                        Interaction.MsgBox(Layer, MsgBoxStyle.OkOnly);
                    }
                    else if (!(Strings.InStr(Layer, "geometrie_", CompareMethod.Binary) == 0) | !(Strings.InStr(Layer, "geometry_", CompareMethod.Binary) == 0))
                    {
                        Interaction.MsgBox(Layer, MsgBoxStyle.OkOnly);

                    }
                }

                // Se il pannello c'è
                if (PieceDim is object && !(Operators.CompareString(PieceDim.FileName, "", false) == 0) & !(PieceDim.Length == 0d) & !(PieceDim.Width == 0d) & !(PieceDim.Thickness == 0d))
                {

                    // Scriviamo il programma di lavoro per il pannello
                    RicostruisciProgramma(PieceDim);
                }
            }
        }
        /// <summary>
        /// Sets the panel's thickness from the layer name, and its length, width and offsets from
        /// the bounding box of the line segments in the layer's first geometry. Arcs and later
        /// geometries do not count. Lines spanning 100..900 in X and 50..450 in Y give length 800,
        /// width 400, OffsetWorksX -100 and OffsetWorksY -50. Every work adds these offsets, which
        /// moves its coordinates to the panel's lower-left corner.
        /// </summary>
        private void RicavaDimensioniPannello(string FileName, string FullString, string StringToReplace, ref DxfPieceDimensions DimPan)
        {
            double MyThickness;
            Dxfgeometry OriginalGeometry, MyLocalGeometry;
            double Lmax, Wmax, Lmin, Wmin;
            object Seg;
            MyThickness = Microsoft.VisualBasic.Conversion.Val(Strings.Replace(Strings.Replace(FullString, StringToReplace, "", 1, -1, CompareMethod.Binary), "_", ".", 1, -1, CompareMethod.Binary));
            DimPan.Thickness = MyThickness;
            OriginalGeometry = OttieniGeometrieLayer(FileName, FullString);
            MyLocalGeometry = OriginalGeometry;
            // Each bound starts at the opposite extreme, so the first point seen sets all four.
            Lmax = double.MinValue;
            Wmax = double.MinValue;
            Lmin = double.MaxValue;
            Wmin = double.MaxValue;
            DimPan.Lines = new List<DxfLine>();
            DxfLine MyPolyLine;
            // With no geometry the size stays as it was, which is zero on a new piece, so
            // ConvertiSingoloFile writes no program.
            if (OriginalGeometry.GeometryList.Count > 0)
            {
                foreach (object Seg_loopVariable in OriginalGeometry.GeometryList[0].Segments)
                {
                    Seg = Seg_loopVariable;
                    if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg, null, "IsLine", new object[] { }, null, null, null)))
                    {
                        MyPolyLine = (DxfLine)Seg;
                        if (MyPolyLine.StartPoint.X > Lmax)
                            Lmax = MyPolyLine.StartPoint.X;
                        if (MyPolyLine.StartPoint.Y > Wmax)
                            Wmax = MyPolyLine.StartPoint.Y;
                        if (MyPolyLine.StartPoint.X < Lmin)
                            Lmin = MyPolyLine.StartPoint.X;
                        if (MyPolyLine.StartPoint.Y < Wmin)
                            Wmin = MyPolyLine.StartPoint.Y;
                        if (MyPolyLine.EndPoint.X > Lmax)
                            Lmax = MyPolyLine.EndPoint.X;
                        if (MyPolyLine.EndPoint.Y > Wmax)
                            Wmax = MyPolyLine.EndPoint.Y;
                        if (MyPolyLine.EndPoint.X < Lmin)
                            Lmin = MyPolyLine.EndPoint.X;
                        if (MyPolyLine.EndPoint.Y < Wmin)
                            Wmin = MyPolyLine.EndPoint.Y;
                        DimPan.Lines.Add(MyPolyLine);
                    }
                }
                // Lunghezza pannello
                DimPan.Length = Lmax - Lmin;
                // Larghezza pannello
                DimPan.Width = Wmax - Wmin;
                DimPan.OffsetWorksX = -Lmin;
                DimPan.OffsetWorksY = -Wmin;
            }
            // The works list is always started empty here.
            DimPan.Works = new List<object>();
        }
        /// <summary>
        /// Returns the distinct layer names of the file. DXF text alternates a group-code line with
        /// a value line, and every value whose code is 8 is a layer name. Lines are lowercased, so
        /// names that differ only in case merge into one. The code line goes through Val and is
        /// rounded, so a padded code such as '  8' is read as 8.
        /// </summary>
        private List<string> OttieniElencoLayers(string FileName)
        {
            System.IO.StreamReader rd;
            string Row;
            List<string> RetValue = new List<string>();
            rd = new StreamReader(FileName, System.Text.Encoding.Default);
            bool IsFirst = true;
            int CurrCode = default;
            string LayerName = default;
            while (!rd.EndOfStream)
            {
                Row = Strings.LCase(rd.ReadLine());
                if (IsFirst)
                {
                    CurrCode = (int)Math.Round(Microsoft.VisualBasic.Conversion.Val(Row));
                }
                else
                {
                    LayerName = Row;
                    // Contains keeps only the first occurrence, so the list order is the order in
                    // which the layers first appear.
                    if (CurrCode == 8 && !RetValue.Contains(LayerName))
                        RetValue.Add(LayerName);
                }
                IsFirst = !IsFirst;
            }
            rd.Close();
            rd = null;
            return RetValue;
        }
        /// <summary>
        /// Collects the LINE, ARC and CIRCLE entities of one layer into a Dxfgeometry, then has
        /// CreateGeometryList build its GeometryList. Reading uses the same code/value pairing as
        /// the layer list. A code-0 value starts a new entity and first stores the pending one. A
        /// pending entity is dropped as soon as its code-8 value differs from LayerName, so a
        /// lowercased name is needed.
        /// </summary>
        private Dxfgeometry OttieniGeometrieLayer(string FileName, string LayerName)
        {
            Dxfgeometry RetValue;
            System.IO.StreamReader rd;
            string Row;
            var LocalGeometry = new Dxfgeometry();
            bool IsFirst = true;
            var NewCircleTemp = default(DxfCircle);
            var NewLineTemp = default(DxfLine);
            var NewArcTemp = default(DxfArc);
            var NewGeometryTemp = default(Dxfgeometry);
            rd = new StreamReader(FileName, System.Text.Encoding.Default);
            int CurrCode = default;
            while (!rd.EndOfStream)
            {
                Row = Strings.LCase(rd.ReadLine());
                if (IsFirst)
                {
                    CurrCode = (int)Math.Round(Microsoft.VisualBasic.Conversion.Val(Row));
                }
                else
                {
                    // An entity's values end when the next code-0 value arrives, so each entity is
                    // stored only when the following entity or end marker is read.
                    if (CurrCode == 0)
                    {
                        if (NewLineTemp is object)
                        {
                            if (NewGeometryTemp == null)
                                NewGeometryTemp = new Dxfgeometry();
                            NewGeometryTemp.Segments.Add(NewLineTemp);
                            NewLineTemp = null;
                        }
                        if (NewArcTemp is object)
                        {
                            if (NewGeometryTemp == null)
                                NewGeometryTemp = new Dxfgeometry();
                            NewGeometryTemp.Segments.Add(NewArcTemp);
                            NewArcTemp = null;
                        }
                        if (NewCircleTemp is object)
                        {
                            if (NewGeometryTemp == null)
                                NewGeometryTemp = new Dxfgeometry();
                            NewGeometryTemp.Segments.Add(NewCircleTemp);
                            NewCircleTemp = null;
                        }
                        // Only these three entity types are collected. Any other type leaves all
                        // three temporaries null, so its values are skipped.
                        if (Operators.CompareString(Row, "line", false) == 0)
                            NewLineTemp = new DxfLine();
                        if (Operators.CompareString(Row, "arc", false) == 0)
                            NewArcTemp = new DxfArc();
                        if (Operators.CompareString(Row, "circle", false) == 0)
                            NewCircleTemp = new DxfCircle();
                    }
                    if (NewLineTemp is object)
                    {
                        // The comparison is case-sensitive against the lowercased file text.
                        if (CurrCode == 8)
                        {
                            if (Operators.CompareString(Row, LayerName, false) != 0)
                            {
                                NewLineTemp = null;
                            }
                            else
                            {
                                NewLineTemp.LayerName = LayerName;
                            }
                        }
                        if (NewLineTemp is object)
                        {
                            // Codes 10, 20 and 30 set the start point, and 11, 21 and 31 the end
                            // point.
                            if (CurrCode == 10)
                                NewLineTemp.StartPoint.X = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 20)
                                NewLineTemp.StartPoint.Y = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 30)
                                NewLineTemp.StartPoint.Z = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 11)
                                NewLineTemp.EndPoint.X = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 21)
                                NewLineTemp.EndPoint.Y = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 31)
                                NewLineTemp.EndPoint.Z = Microsoft.VisualBasic.Conversion.Val(Row);
                        }
                    }
                    if (NewArcTemp is object)
                    {
                        if (CurrCode == 8)
                        {
                            if (Operators.CompareString(Row, LayerName, false) != 0)
                            {
                                NewArcTemp = null;
                            }
                            else
                            {
                                NewArcTemp.LayerName = LayerName;
                            }
                        }
                        if (NewArcTemp is object)
                        {
                            // For arcs, 10 and 20 set the centre, 40 the radius, and 50 and 51 the
                            // start and end angles. The centre's Z is forced to 0 on every value
                            // read.
                            if (CurrCode == 10)
                                NewArcTemp.CenterPoint.X = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 20)
                                NewArcTemp.CenterPoint.Y = Microsoft.VisualBasic.Conversion.Val(Row);
                            NewArcTemp.CenterPoint.Z = 0d;
                            if (CurrCode == 40)
                                NewArcTemp.Radius = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 50)
                                NewArcTemp.StartAngle = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 51)
                                NewArcTemp.EndAngle = Microsoft.VisualBasic.Conversion.Val(Row);
                        }
                    }
                    if (NewCircleTemp is object)
                    {
                        if (CurrCode == 8)
                        {
                            if (Operators.CompareString(Row, LayerName, false) != 0)
                            {
                                NewCircleTemp = null;
                            }
                            else
                            {
                                NewCircleTemp.LayerName = LayerName;
                            }
                        }
                        if (NewCircleTemp is object)
                        {
                            if (CurrCode == 10)
                                NewCircleTemp.CenterPoint.X = Microsoft.VisualBasic.Conversion.Val(Row);
                            if (CurrCode == 20)
                                NewCircleTemp.CenterPoint.Y = Microsoft.VisualBasic.Conversion.Val(Row);
                            NewCircleTemp.CenterPoint.Z = 0d;
                            if (CurrCode == 40)
                                NewCircleTemp.Radius = Microsoft.VisualBasic.Conversion.Val(Row);
                        }
                    }
                }
                IsFirst = !IsFirst;
            }
            rd.Close();
            rd = null;
            // With no matching entity, an empty Dxfgeometry is prepared and returned, so callers
            // get an object rather than null.
            if (NewGeometryTemp == null)
                NewGeometryTemp = LocalGeometry;
            NewGeometryTemp.CreateGeometryList();
            RetValue = NewGeometryTemp;
            return RetValue;
        }
        /// <summary>
        /// Parses rows that are already split into the LINE entities of one layer, using the same
        /// code/value pairing and group codes as OttieniGeometrieLayer. Rows are not lowercased
        /// here, so LayerName must match their case exactly. A line is added to the result when the
        /// next code-0 value is read.
        /// </summary>
        private List<DxfLine> OttieniLineeLayer(string[] Rows, string LayerName)
        {
            /// definiamo l'oggetto da restituire
            List<DxfLine> RetValue = new List<DxfLine>();
            /// la prima riga è sempre il codice successivo
            bool IsFirst = true;
            /// nuova linea
            DxfLine NewLine = null;
            /// codice relativo al contenuto
            int CurrCode = default;
            string Row;
            string CurrText;
            foreach (var Row_loopVariable in Rows)
            {
                Row = Row_loopVariable;
                /// cosa leggiamo, la prima volta il codice, la seconda il relativo contenuto
                if (IsFirst)
                {
                    CurrCode = (int)Math.Round(Microsoft.VisualBasic.Conversion.Val(Row));
                }
                else
                {
                    CurrText = Row;
                    /// se ho un nuovo contenitore di linea annullo quello precedente
                    if (CurrCode == 0)
                    {
                        if (NewLine is object)
                            RetValue.Add(NewLine);
                        if (Operators.CompareString(CurrText, "line", false) == 0)
                            NewLine = new DxfLine();
                    }
                    // aggiungo il testo nella giusta proprietà
                    if (NewLine is object)
                    {
                        // Layer di riferimento
                        if (CurrCode == 8)
                        {
                            if (Operators.CompareString(CurrText, LayerName, false) != 0)
                            {
                                // annullo la line poiché di un layer non richiesto
                                NewLine = null;
                            }
                            else
                            {
                                NewLine.LayerName = LayerName;
                            }
                        }
                        if (NewLine is object)
                        {
                            if (CurrCode == 10)
                                NewLine.StartPoint.X = Microsoft.VisualBasic.Conversion.Val(CurrText);
                            if (CurrCode == 20)
                                NewLine.StartPoint.Y = Microsoft.VisualBasic.Conversion.Val(CurrText);
                            if (CurrCode == 30)
                                NewLine.StartPoint.Z = Microsoft.VisualBasic.Conversion.Val(CurrText);
                            if (CurrCode == 11)
                                NewLine.EndPoint.X = Microsoft.VisualBasic.Conversion.Val(CurrText);
                            if (CurrCode == 21)
                                NewLine.EndPoint.Y = Microsoft.VisualBasic.Conversion.Val(CurrText);
                            if (CurrCode == 31)
                                NewLine.EndPoint.Z = Microsoft.VisualBasic.Conversion.Val(CurrText);
                        }
                    }
                }
                IsFirst = !IsFirst;
            }
            return RetValue;
        }
    }
}
