// The Elaborator's compiler: reads a piece program into its works (RecMxPezzoIn), checks them and
// compiles them, in the order the program information asks, into the records the controller
// receives (RecMxPezzoOut). Written for this build from its callers (the COM class, the optimiser
// programs, the bench manager); the piece program's text layout is this project's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;

namespace RalneVo.Elaborator.v2
{
    public class Optimize
    {
        /// <summary>
        /// Work code of a 5-axis work (*/MX 323): it needs the 5-axis licence.
        /// </summary>
        public const int COD_5AXIS = 323;
        /// <summary>
        /// Code of the record that opens a piece in the compiled list.
        /// </summary>
        public const int COD_PIECE = 1;

        public static bool IsMTMachine;
        public static int customerID;
        public static bool fromEditor;

        private readonly ProgramInfo _pgmInfo = new ProgramInfo();
        private List<RecMxPezzoIn> _mxPezzoIn = new List<RecMxPezzoIn>();
        private List<RecMxPezzoOut> _mxPezzoOut = new List<RecMxPezzoOut>();
        private List<int> _includedCodes = new List<int>();
        private List<int> _excludedCodes = new List<int>();
        private TpaLanguage _lang;

        public TecnoManager Technology = new TecnoManager();

        public Optimize()
        {
            Technology.LoadTecno(1);
        }

        public ProgramInfo ProgramInfo
        {
            get { return _pgmInfo; }
        }

        public List<RecMxPezzoIn> MxPezzoIn
        {
            get { return _mxPezzoIn; }
        }

        public List<RecMxPezzoOut> MxPezzoOut
        {
            get { return _mxPezzoOut; }
        }

        /// <summary>
        /// Reads a piece program: lines "NAME=", "COMMENT=", "L=", "H=", "S=", "VARS=" (the
        /// variables, "#n=value" joined by '|') and one "W=" line a work (RecMxPezzoIn.Columns in
        /// order, ';'-separated, invariant numbers); empty lines and lines from ';' are skipped.
        /// The name defaults to the file's. False, with the reason in message, on a missing file
        /// or a bad line.
        /// </summary>
        public bool LoadPieceInfo(string fileName, out string message)
        {
            message = "";
            _mxPezzoIn = new List<RecMxPezzoIn>();
            _mxPezzoOut = new List<RecMxPezzoOut>();
            if (!File.Exists(fileName))
            {
                message = "File not found: " + fileName;
                return false;
            }
            _pgmInfo.pgmFileName = fileName;
            _pgmInfo.pgmName = Path.GetFileNameWithoutExtension(fileName);
            string[] lines = File.ReadAllLines(fileName);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line == "" || line.StartsWith(";"))
                {
                    continue;
                }
                int eq = line.IndexOf('=');
                string key = eq < 0 ? line : line.Substring(0, eq).Trim().ToUpperInvariant();
                string value = eq < 0 ? "" : line.Substring(eq + 1).Trim();
                try
                {
                    switch (key)
                    {
                        case "NAME": _pgmInfo.pgmName = value; break;
                        case "COMMENT": _pgmInfo.comment = value; break;
                        case "VARS": _pgmInfo.pgmVariables = value; break;
                        case "L": _pgmInfo.L = Number(value); break;
                        case "H": _pgmInfo.H = Number(value); break;
                        case "S": _pgmInfo.S = Number(value); break;
                        case "W": _mxPezzoIn.Add(RecMxPezzoIn.Parse(value, i + 1)); break;
                        default: throw new FormatException("unknown key");
                    }
                }
                catch (Exception e)
                {
                    if (!(e is FormatException || e is OverflowException))
                    {
                        throw;
                    }
                    message = fileName + " line " + (i + 1) + ": " + e.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the works whose code is listed go into the next compile.
        /// </summary>
        public void ApplyIncludeFilter(List<int> codes)
        {
            _includedCodes = new List<int>(codes);
        }

        /// <summary>
        /// The works whose code is listed stay out of the next compile.
        /// </summary>
        public void ApplyExcludeFilter(List<int> codes)
        {
            _excludedCodes = new List<int>(codes);
        }

        /// <summary>
        /// Compiles the works read into MxPezzoOut: machine 1-32, group 1-4 and face 1-6 are
        /// checked, a 5-axis work needs the 5-axis licence; positions get the piece offset; the
        /// records are ordered as ProgramInfo asks. The mode sets the compile mode (finish when
        /// no area). On a fault the text is in errorMessage and ProgramInfo.compileError.
        /// </summary>
        public bool Compile(ref string errorMessage, AreaMode mode, VicesMode vices)
        {
            _pgmInfo.compileMode = mode == AreaMode.NoArea ? AreaMode.Finish : mode;
            _pgmInfo.gplEnabledVices = vices;
            List<RecMxPezzoOut> result = new List<RecMxPezzoOut>();
            errorMessage = "";
            foreach (RecMxPezzoIn rec in _mxPezzoIn)
            {
                if ((_includedCodes.Count > 0 && !_includedCodes.Contains(rec.CodOp)) || _excludedCodes.Contains(rec.CodOp))
                {
                    continue;
                }
                errorMessage = CheckWork(rec);
                if (errorMessage != "")
                {
                    break;
                }
                result.Add(CompileWork(rec));
            }
            _includedCodes = new List<int>();
            _excludedCodes = new List<int>();
            if (errorMessage == "" && result.Count == 0)
            {
                errorMessage = "No works to compile in " + _pgmInfo.pgmName;
            }
            _pgmInfo.compileError = errorMessage;
            if (errorMessage != "")
            {
                _mxPezzoOut = new List<RecMxPezzoOut>();
                return false;
            }
            _mxPezzoOut = Order(result);
            _mxPezzoOut.Insert(0, PieceRecord());
            return true;
        }

        /// <summary>
        /// The record that opens a piece (code 1): qX/qY/qZ its L/H/S, qI/qJ/qK the piece offset,
        /// qRe/qLav the field's origin on the bench (its stop less the first N stop, from the
        /// technology; 0 without one), Linea the X sign of the field (-1 for the mirrored M, R and
        /// A fields), Gint2 the outfit.
        /// </summary>
        private RecMxPezzoOut PieceRecord()
        {
            RecMxPezzoOut o = new RecMxPezzoOut();
            o.CodOp = COD_PIECE;
            o.qX = _pgmInfo.L;
            o.qY = _pgmInfo.H;
            o.qZ = _pgmInfo.S;
            o.qI = _pgmInfo.pgmOffsetPiece.X;
            o.qJ = _pgmInfo.pgmOffsetPiece.Y;
            o.qK = _pgmInfo.pgmOffsetPiece.Z;
            string field = _pgmInfo.pgmField.ToString();
            o.Linea = field.StartsWith("M") || field.StartsWith("R") || field.StartsWith("A") ? -1 : 1;
            o.Gint2 = 1;
            TecParameter tec = Technology.TechnologicalParameter;
            if (tec.ParMachine.Length > 0 && tec.ParMachine[0].Fields != null && tec.ParMachine[0].Fields.Length > 0)
            {
                FieldsStruct[] fields = tec.ParMachine[0].Fields;
                FieldsStruct block = fields[0];
                FieldStruct stop = field.StartsWith("M") || field.StartsWith("R") ? block.MField
                    : field.StartsWith("A") ? block.AField : field.StartsWith("T") ? block.TField : block.NField;
                o.qRe = stop.OffSetX - fields[0].NField.OffSetX;
                o.qLav = stop.OffSetY;
            }
            return o;
        }

        /// <summary>
        /// What the controller asks: reads the program named in ProgramInfo (a bare name from the
        /// module's program folder), keeping the controller's L/H/S where given, leaves out the
        /// disabled works (by program line), puts the sequenced ones first in their order and
        /// compiles in the controller's execution mode.
        /// </summary>
        public bool OptimizeProgram(List<int> disabledWorks, List<int> sequencedWorks)
        {
            string file = _pgmInfo.pgmName;
            if (!Path.IsPathRooted(file) && !File.Exists(file))
            {
                file = RalbeNia.GetDirProg(_pgmInfo.module) + "\\" + file;
            }
            double l = _pgmInfo.L, h = _pgmInfo.H, s = _pgmInfo.S;
            string name = _pgmInfo.pgmName;
            string message;
            if (!LoadPieceInfo(file, out message))
            {
                _pgmInfo.compileError = message;
                return false;
            }
            _pgmInfo.pgmName = name;
            if (l != 0) _pgmInfo.L = l;
            if (h != 0) _pgmInfo.H = h;
            if (s != 0) _pgmInfo.S = s;
            _mxPezzoIn.RemoveAll(r => disabledWorks.Contains(r.Line));
            List<RecMxPezzoIn> sequenced = new List<RecMxPezzoIn>();
            foreach (int line in sequencedWorks)
            {
                RecMxPezzoIn rec = _mxPezzoIn.Find(r => r.Line == line);
                if (rec != null)
                {
                    sequenced.Add(rec);
                    _mxPezzoIn.Remove(rec);
                }
            }
            _mxPezzoIn.InsertRange(0, sequenced);
            string err = "";
            return Compile(ref err, _pgmInfo.gplExecutionMode, _pgmInfo.gplEnabledVices);
        }

        /// <summary>
        /// Writes the tools the simulator mounts for a work (its program line; 0 all works) to
        /// SimulatorOutfit.txt in the temporary folder, one "machine;group;tool" line each; false
        /// when no compiled work fits.
        /// </summary>
        public bool CreateSimulatorOutfit(short work)
        {
            List<string> lines = new List<string>();
            foreach (RecMxPezzoOut rec in _mxPezzoOut)
            {
                string line = rec.Nmacch + ";" + rec.Ngroup + ";" + rec.T[0];
                if ((work == 0 || rec.Linea == work) && !lines.Contains(line))
                {
                    lines.Add(line);
                }
            }
            if (lines.Count == 0)
            {
                return false;
            }
            File.WriteAllLines(RalbeNia.GetDirTmp() + "\\SimulatorOutfit.txt", lines.ToArray());
            return true;
        }

        /// <summary>
        /// A message of the Elaborator's language file (Elaborator.xmlng).
        /// </summary>
        public string GetMessageString(int id)
        {
            if (_lang == null)
            {
                _lang = new TpaLanguage();
                try
                {
                    _lang.OpenRead("Elaborator");
                }
                catch (IOException)
                {
                }
            }
            return _lang.GetMessage(id);
        }

        private string CheckWork(RecMxPezzoIn rec)
        {
            string where = "Line " + rec.Line + ": ";
            if (rec.Machine < 1 || rec.Machine > 32)
            {
                return where + "machine " + rec.Machine + " out of range 1-32";
            }
            if (rec.Group < 1 || rec.Group > 4)
            {
                return where + "group " + rec.Group + " out of range 1-4";
            }
            if (rec.Side < 1 || rec.Side > 6)
            {
                return where + "face " + rec.Side + " out of range 1-6";
            }
            if (rec.CodOp == COD_5AXIS && !HwKey.Enabled5Axis)
            {
                if (!(HwKey.CheckMachine(_pgmInfo.module) && HwKey.CheckAdditionalLicenses(_pgmInfo.module) && HwKey.Enabled5Axis))
                {
                    return "5Axis License ERROR : please contact your supplier";
                }
            }
            return "";
        }

        private RecMxPezzoOut CompileWork(RecMxPezzoIn rec)
        {
            RecMxPezzoOut o = new RecMxPezzoOut();
            o.CodOp = rec.CodOp;
            o.Faccia = rec.Side;
            o.Nmacch = rec.Machine;
            o.Ngroup = rec.Group;
            o.Linea = rec.Line;
            o.T[0] = rec.Tool;
            o.T[1] = rec.Tool2;
            o.T[4] = rec.Tool5;
            o.qX = rec.QuotaX + _pgmInfo.pgmOffsetPiece.X;
            o.qY = rec.QuotaY + _pgmInfo.pgmOffsetPiece.Y;
            o.qZ = rec.QuotaZ + _pgmInfo.pgmOffsetPiece.Z;
            o.qA = rec.QuotaC;
            o.qB = rec.QuotaB;
            o.qRe = rec.VRe;
            o.M1 = rec.M1;
            o.M2 = rec.M2;
            o.M3 = rec.M3;
            o.gDouble1 = rec.Gen1;
            o.gDouble2 = rec.Gen2;
            o.gDouble3 = rec.Gen3;
            o.gDouble4 = rec.Gen4;
            o.gDouble5 = rec.Gen5;
            o.gDouble9 = rec.ZAbs;
            Tool tool = Technology.Tools.Tools.Find(t => Convert.ToInt32(t["ToolID"].Value) == rec.Tool);
            if (tool != null)
            {
                o.Diametro = tool.Diameter;
            }
            return o;
        }

        /// <summary>
        /// XInc/XDec: by face, then by X up/down; Generic: by face, then by tool; FreeIfSetup:
        /// faces in the first sequence's order, in each face the codes of its code order first;
        /// None: as read. The controller's order mode wins over the set one.
        /// </summary>
        private List<RecMxPezzoOut> Order(List<RecMxPezzoOut> records)
        {
            enOptimizeOrder order = (enOptimizeOrder)(_pgmInfo.gplOrderMode != 0 ? _pgmInfo.gplOrderMode : _pgmInfo.orderMode);
            Func<RecMxPezzoOut, double> key1;
            Func<RecMxPezzoOut, double> key2;
            switch (order)
            {
                case enOptimizeOrder.XInc: key1 = r => r.Faccia; key2 = r => r.qX; break;
                case enOptimizeOrder.XDec: key1 = r => r.Faccia; key2 = r => -r.qX; break;
                case enOptimizeOrder.Generic: key1 = r => r.Faccia; key2 = r => r.T[0]; break;
                case enOptimizeOrder.FreeIfSetup: key1 = r => Rank(r.Faccia, 0, 6, _pgmInfo.mxSideOrder); key2 = r => Rank(r.CodOp, 0, 5, _pgmInfo.mxCodeOrder); break;
                default: return records;
            }
            List<RecMxPezzoOut> sorted = new List<RecMxPezzoOut>(records);
            // Stable: equal keys keep the program's order.
            sorted.Sort((a, b) =>
            {
                int c = key1(a).CompareTo(key1(b));
                if (c == 0) c = key2(a).CompareTo(key2(b));
                return c != 0 ? c : records.IndexOf(a).CompareTo(records.IndexOf(b));
            });
            return sorted;
        }

        private static double Rank(int value, int row, int columns, short[,] matrix)
        {
            for (int i = 0; i < columns; i++)
            {
                if (matrix[row, i] == value)
                {
                    return i;
                }
            }
            return columns;
        }

        private static double Number(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
