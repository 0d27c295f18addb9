// The automatic bench's public entry, missing from the tree: it holds the bench, technology and list
// the host hands it, compiles the user script and runs the module's positioning (mCompilatore,
// mMain, clTraversa) for the pieces of the list. Written for this build from its callers (the list
// manager 057 and the user script 038).
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic;
using RalneVo.CncBoard.v2;
using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.FictitiousFields.v2;
using RalneVo.ProgList.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;

namespace Bratelix.AutomaticBench.v2
{
    public class BenchManager : BenchManager.iBenchManagerSupport
    {
        /// <summary>
        /// The user script class (the ScriptCode template, compiled by InitializeScript).
        /// </summary>
        public interface iUserClass
        {
            double TL { get; set; }
            double TH { get; set; }
            double TS { get; set; }
            Array Lengths { get; set; }
            Array Heights { get; set; }
            Array Thickness { get; set; }
            Array XOffsets { get; set; }
            Array YOffsets { get; set; }
            Array ZOffsets { get; set; }
            void InitializeBench(BenchData benchParameters, Optimize optimize, OutfitCollection outfit, DBTools tools,
                Hashtable dbtoolHash, TecParameter parTech, string Policies, iBenchManagerSupport BenchManagerSupport);
            bool ResolvePolicy(ProgList progList, BenchPosition benchPosition, ref BenchPosition benchPositionCalculated,
                ArrayList PiecesList, string PolicyName);
            bool Calculate(string sToCalculate, ref double Result);
            bool ExecuteCustomImport(string Folder, string StartProgram);
        }

        /// <summary>
        /// What the bench manager offers the user script.
        /// </summary>
        public interface iBenchManagerSupport
        {
            BenchPosition Position { get; set; }
            void GetCupLimits(int RailNumber, int CupNumber, ref double max, ref double y, ref double ymin, ref double Xmax);
        }

        /// <summary>
        /// List column holding a row's work field (an ExeField name such as "N_Field", or the name
        /// of a fictitious field); a row without it works in field N.
        /// </summary>
        public const string FIELD_COLUMN = "FIELD";

        private BenchPosition _position;
        private string _policyName = "";

        public BenchManager(ProgList list, Fields fictitiousFields, ICncBoard cncBoard, BenchData bench, Optimize optimize,
            OutfitCollection outfit, DBTools tools, TecParameter tecParameter)
        {
            mGlobals.LocprogList = list;
            mGlobals.FicticiusAreas = fictitiousFields;
            mGlobals.CncBoard = cncBoard;
            mGlobals.RailsPars = bench;
            mGlobals.WoodOptimize = optimize;
            mGlobals.WoodOutfit = outfit;
            mGlobals.WoodTool = tools;
            mGlobals.WoodDbToolHash = tools.ToHashtable();
            mGlobals.WoodTech = tecParameter;
            mGlobals.mDataParMachinePar = tecParameter.ParMachine[0];
            mGlobals.BinFolder = RalbeNia.GetDirBin();
            mGlobals.SysFolder = RalbeNia.GetDirSystem();
            mGlobals.ProductFolder = RalbeNia.GetDirProduct();
            mGlobals.LangFolder = RalbeNia.GetDirLanguage();
            mGlobals.ReadParameters();
            string policies = mGlobals.SysFolder + mGlobals.PoliFile;
            mGlobals.sUserPolicyFile = File.Exists(policies) ? File.ReadAllText(policies) : "";
            mGlobals.sUserVarsFile = "";
            mGlobals.sUserCodeFile = "";
            InizializeActualListState(list);
        }

        /// <summary>
        /// The bench position the user script works on.
        /// </summary>
        public BenchPosition Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// The policy ComputeAutomaticPosition hands the user script ("" none).
        /// </summary>
        public string PolicyName
        {
            get { return _policyName; }
            set { _policyName = value ?? ""; }
        }

        /// <summary>
        /// The limits of a pod: its rail's Y limits (ymin, max), its position on Position (y) and the
        /// rail's largest X (Xmax); rail and pod 1-based.
        /// </summary>
        public void GetCupLimits(int RailNumber, int CupNumber, ref double max, ref double y, ref double ymin, ref double Xmax)
        {
            RailParameters rail = mGlobals.RailsPars.GetRailParameters(RailNumber - 1);
            ymin = rail.PodLimitYNeg;
            max = rail.PodLimitYPos;
            Xmax = rail.RailLimitXPos;
            y = _position.Rails[RailNumber - 1].Pods[CupNumber - 1].YPod;
        }

        /// <summary>
        /// The policies of PoliParams.txt ("name;function;comment" a line), by name.
        /// </summary>
        public List<string> GetPolicyList()
        {
            List<string> names = new List<string>();
            foreach (string line in mGlobals.sUserPolicyFile.Replace("\r\n", "\r").Split('\r'))
            {
                string[] v = line.Split(';');
                if (v.Length == 3)
                {
                    names.Add(v[0].Trim());
                }
            }
            return names;
        }

        /// <summary>
        /// Builds the user script from the template and the formulas (mGetUserVars) and compiles
        /// it; false with the compiler's messages in error.
        /// </summary>
        public bool InitializeScript(string[] formulas, ref string error)
        {
            string source = mGlobals.mGetUserVars(formulas, mGlobals.sUserCodeFile);
            // The template is C# (038's UserClass): no VB compiler runs on this system.
            mGlobals.ScCompiler = CodeDomProvider.CreateProvider("CSharp");
            mGlobals.compilerParams = new CompilerParameters();
            mGlobals.compilerParams.GenerateInMemory = true;
            mGlobals.compilerParams.GenerateExecutable = false;
            foreach (Type t in new Type[] { typeof(object), typeof(Uri), typeof(Interaction), typeof(BenchManager), typeof(BenchData),
                typeof(Optimize), typeof(TecParameter), typeof(ProgList), typeof(System.Windows.Forms.Control), typeof(System.Drawing.Point),
                typeof(System.ComponentModel.Component) })
            {
                if (!mGlobals.compilerParams.ReferencedAssemblies.Contains(t.Assembly.Location))
                {
                    mGlobals.compilerParams.ReferencedAssemblies.Add(t.Assembly.Location);
                }
            }
            mGlobals.ScCompRes = mGlobals.ScCompiler.CompileAssemblyFromSource(mGlobals.compilerParams, source);
            if (mGlobals.ScCompRes.Errors.HasErrors)
            {
                error = "";
                foreach (CompilerError e in mGlobals.ScCompRes.Errors)
                {
                    if (!e.IsWarning)
                    {
                        error += e.Line + ": " + e.ErrorText + "\r\n";
                    }
                }
                mGlobals.ScCompRes = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new instance of the compiled script's class, handed the bench; null before a
        /// successful InitializeScript or for an unknown class.
        /// </summary>
        public iUserClass GetScriptClass(string className)
        {
            if (mGlobals.ScCompRes == null)
            {
                return null;
            }
            iUserClass script = mGlobals.ScCompRes.CompiledAssembly.CreateInstance(className) as iUserClass;
            if (script != null)
            {
                script.InitializeBench(mGlobals.RailsPars, mGlobals.WoodOptimize, mGlobals.WoodOutfit, mGlobals.WoodTool,
                    mGlobals.WoodDbToolHash, mGlobals.WoodTech, mGlobals.sUserPolicyFile, this);
            }
            return script;
        }

        /// <summary>
        /// Takes the list whose pieces the next positioning places.
        /// </summary>
        public void InizializeActualListState(ProgList list)
        {
            mGlobals.LocprogList = ModuleList(list);
            mGlobals.ListerStructure = new clListerStructure();
            foreach (string name in mGlobals.LocprogList.Columns)
            {
                clColumnStructure column = new clColumnStructure();
                column.Name = name;
                mGlobals.ListerStructure.AddOneColumn(column);
            }
        }

        /// <summary>
        /// Places rails and pods for the ticked programs of the list (rows; all rows when none):
        /// each program is compiled, drawn on the bench image, and the rails under it and their
        /// pods are placed; then the policy, if one is set and a script compiled, may change the
        /// result. newPos gets actual with the new rail and pod positions.
        /// </summary>
        public void ComputeAutomaticPosition(BenchPosition actual, ref BenchPosition newPos, List<RowData> rows)
        {
            ProgList list = mGlobals.LocprogList;
            ArrayList mxPezzo = new ArrayList();
            List<FieldsData> areas = new List<FieldsData>();
            ArrayList pieces = new ArrayList();
            // The drawing takes the ticked rows: the rows left out are unticked meanwhile.
            List<RowData> untick = new List<RowData>();
            foreach (RowData row in list.Rows)
            {
                areas.Add(AreaOf(row));
                bool ticked = !row.islist && !row.isChild && Convert.ToBoolean(row.cells[0].value);
                if (ticked && (rows == null || rows.Count == 0 || rows.Exists(r => r.index == row.index)))
                {
                    mxPezzo.AddRange(CompilePiece(row, areas[areas.Count - 1]));
                    pieces.Add(row);
                }
                else if (ticked)
                {
                    untick.Add(row);
                    row.cells[0].value = false;
                }
            }
            ResetPieceFlags();
            mCompilatore.Position = actual;
            try
            {
                mMain.DisegnaBase(areas, ref list, mxPezzo, new Dictionary<RecMxPezzoOut, FiveAxisWork>());
            }
            finally
            {
                untick.ForEach(row => row.cells[0].value = true);
            }
            if (mGlobals.CollCaratt == null || mGlobals.CollCaratt.Count == 0)
            {
                newPos = actual;
                return;
            }
            mCompilatore.mCaricaPosition(ref mGlobals.PianoMacchina, ref list);
            // The zones of the bench without pieces, which the rail tests compare against.
            mMain.CaricaVentoseSuTraverse();
            mGlobals.bSoloVentose = false;
            foreach (clCaratteristichePosizione piece in mGlobals.CollCaratt)
            {
                mGlobals.CaratPezzo = piece;
                mMain.Posiziona(mGlobals.PianoMacchina);
                // The rails outside a piece's group go back to Position: the next piece starts
                // from the rails this one placed.
                mCompilatore.Position = ToBenchPosition(actual);
            }
            newPos = ToBenchPosition(actual);
            if (_policyName != "" && mGlobals.ScCompRes != null)
            {
                iUserClass script = GetScriptClass("UserClass");
                BenchPosition calculated = newPos;
                if (script != null && script.ResolvePolicy(list, newPos, ref calculated, pieces, _policyName))
                {
                    newPos = _position ?? calculated;
                }
            }
        }

        /// <summary>
        /// Places the pods of one rail (1-based) for the pieces of the last positioning; false when
        /// no piece lies on the bench.
        /// </summary>
        public bool ComputeDinamicPosition(BenchPosition actual, int nRail, ref BenchPosition newPos)
        {
            if (mGlobals.PianoMacchina == null || mGlobals.CollCaratt == null || mGlobals.CollCaratt.Count == 0)
            {
                return false;
            }
            ProgList list = mGlobals.LocprogList;
            mCompilatore.Position = actual;
            mCompilatore.mCaricaPosition(ref mGlobals.PianoMacchina, ref list);
            mMain.CaricaVentoseSuTraverse(nRail);
            mGlobals.bSoloVentose = true;
            try
            {
                mMain.Posiziona(mGlobals.PianoMacchina, nRail);
            }
            finally
            {
                mGlobals.bSoloVentose = false;
            }
            newPos = ToBenchPosition(actual);
            return true;
        }

        /// <summary>
        /// True when two neighbouring pods of the rail (1-based) stand closer than their bases
        /// allow.
        /// </summary>
        public bool CheckCupsCollision(BenchPosition actual, int nRail)
        {
            ProgList list = mGlobals.LocprogList;
            if (mGlobals.PianoMacchina == null)
            {
                mCompilatore.mCaricaBaseList(ref list);
            }
            mCompilatore.Position = actual;
            mCompilatore.mCaricaPosition(ref mGlobals.PianoMacchina, ref list);
            clVentosa previous = null;
            foreach (clVentosa pod in ((clTraversa)mGlobals.PianoMacchina.cTraverse[nRail]).cVentose)
            {
                if (previous != null && pod.YPod - previous.YPod < pod.dInterasseMinimoVentosaPrecedente)
                {
                    return true;
                }
                previous = pod;
            }
            return false;
        }

        /// <summary>
        /// The list as the module reads it: the columns SEL (the first, ticked), NAME, OFFSET X/Y/Z
        /// and FIELD. The list manager (057) names its columns by their header's message number
        /// (#161 program, #171 field: a fictitious field's value, else ExeField + 1, #277-#279
        /// offsets) and keeps its enable column at ColumnData.EnableColKey (-1: none, every program
        /// takes part): such a list is handed over in that form, its rows keeping their index.
        /// </summary>
        private static ProgList ModuleList(ProgList list)
        {
            if (list.ColumnOf(ProgList.ProgramColumnId) < 0)
            {
                return list;
            }
            ProgList work = new ProgList();
            work.Columns.AddRange(new[] { "SEL", "NAME", "OFFSET X", "OFFSET Y", "OFFSET Z", FIELD_COLUMN });
            foreach (RowData row in list.Rows)
            {
                int field;
                string name = "";
                if (int.TryParse(Cell(list, row, ProgList.FieldColumnId), out field))
                {
                    FieldsData fict = mGlobals.FicticiusAreas == null ? null : mGlobals.FicticiusAreas.FictitiousFields.Find(f => f.Value == field);
                    name = fict != null ? fict.Name : Enum.IsDefined(typeof(RalneVo.MacTecno.v2.ExeField), (short)(field - 1)) ? ((RalneVo.MacTecno.v2.ExeField)(field - 1)).ToString() : "";
                }
                RowData r = work.AddRow(row.fullFileName, ColumnData.EnableColKey < 0 || Convert.ToBoolean(row.cells[ColumnData.EnableColKey].value),
                    ProgList.CompactFileName(row.fullFileName), Offset(list, row, 277), Offset(list, row, 278), Offset(list, row, 279), name);
                r.index = row.index;
                r.islist = row.islist;
                r.isChild = row.isChild;
            }
            return work;
        }

        private static string Cell(ProgList list, RowData row, int id)
        {
            int i = list.ColumnOf(id);
            return i < 0 || i >= row.cells.Length ? "" : Convert.ToString(row.cells[i].value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static double Offset(ProgList list, RowData row, int id)
        {
            double value;
            return double.TryParse(Cell(list, row, id), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// The field of a row: a fictitious field by name, else a real one (default N).
        /// </summary>
        private static FieldsData AreaOf(RowData row)
        {
            int column = mGlobals.LocprogList.GetColumnNumber(FIELD_COLUMN);
            string name = column < 0 ? "" : Convert.ToString(row.cells[column].value);
            FieldsData area = mGlobals.FicticiusAreas == null || name == "" ? null : mGlobals.FicticiusAreas.GetFictitiusField(name);
            if (area == null)
            {
                area = new FieldsData();
                area.Name = name == "" ? "N_Field" : name;
                area.SimilFields = area.Name;
            }
            return area;
        }

        /// <summary>
        /// The compiled records of a row's program, placed in its field with the list's offsets.
        /// </summary>
        private static List<RecMxPezzoOut> CompilePiece(RowData row, FieldsData area)
        {
            Optimize optimize = new Optimize();
            string message;
            // a list names its programs bare (a dropped or scanned program): they lie in the programs folder of
            // the bench's machine (machine 0), as 024's OptimizeProgram reads them
            string file = row.fullFileName;
            if (!Path.IsPathRooted(file) && !File.Exists(file))
                file = RalbeNia.GetDirProg(0) + "\\" + file;
            if (!optimize.LoadPieceInfo(file, out message))
            {
                throw new InvalidOperationException(message);
            }
            ProgList list = mGlobals.LocprogList;
            optimize.ProgramInfo.pgmField = (RalneVo.MacTecno.v2.ExeField)Enum.Parse(typeof(RalneVo.MacTecno.v2.ExeField), area.SimilFields, true);
            optimize.ProgramInfo.pgmOffsetPiece.X = Number(row, "OFFSET X") + area.OffsetX;
            optimize.ProgramInfo.pgmOffsetPiece.Y = Number(row, "OFFSET Y") + area.OffsetY;
            optimize.ProgramInfo.pgmOffsetPiece.Z = Number(row, "OFFSET Z") + area.OffsetZ;
            string error = "";
            if (!optimize.Compile(ref error, AreaMode.Finish, VicesMode.No_Oppos))
            {
                throw new InvalidOperationException(error);
            }
            return optimize.MxPezzoOut;
        }

        private static double Number(RowData row, string column)
        {
            int i = mGlobals.LocprogList.GetColumnNumber(column);
            return i < 0 ? 0 : Convert.ToDouble(row.cells[i].value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void ResetPieceFlags()
        {
            mGlobals.bPezzoInS2 = mGlobals.bPezzoInA2 = mGlobals.bPezzoInT2 = mGlobals.bPezzoInR2 = false;
            mGlobals.bPezzoInS_1 = mGlobals.bPezzoInA_1 = mGlobals.bPezzoInT_1 = mGlobals.bPezzoInR_1 = false;
            mGlobals.bPezzoInA = mGlobals.bPezzoInT = false;
        }

        /// <summary>
        /// A copy of actual with the rails' X and the pods' Y of the module's bench.
        /// </summary>
        private static BenchPosition ToBenchPosition(BenchPosition actual)
        {
            BenchPosition result = new BenchPosition();
            for (int n = 0; n < result.Rails.Length; n++)
            {
                RailData source = actual.Rails[n];
                RailData rail = result.Rails[n];
                rail.XRail = source.XRail;
                rail.Length = source.Length;
                rail.TotalLength = source.TotalLength;
                rail.PodCount = source.PodCount;
                for (int k = 0; k < rail.Pods.Length; k++)
                {
                    rail.Pods[k] = source.Pods[k].Clone();
                }
                if (n < mGlobals.PianoMacchina.cTraverse.Count)
                {
                    clTraversa t = (clTraversa)mGlobals.PianoMacchina.cTraverse[n + 1];
                    rail.XRail = t.PosX;
                    foreach (clVentosa v in t.cVentose)
                    {
                        rail.Pods[v.Numero - 1].YPod = v.YPod;
                    }
                }
            }
            return result;
        }
    }
}
