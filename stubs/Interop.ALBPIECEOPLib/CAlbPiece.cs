// Stand-in for the piece engine COM server ALBPIECEOPLib.CAlbPiece (no COM here). It keeps one piece
// in memory: name, description, dimensions, variables per sector and the works ("Lav") of each side
// with their parameters, stores and loads it as a plain text file (layout in PieceFile.cs), resolves
// parameter expressions with RalneVo.CadGeos.v2's parametric evaluator, keeps an undo/redo history of
// the work list and answers the start, end and centre point of a work from its parameters. The many
// other engine members answer "nothing done" (CAlbPiece.Defaults.cs).
using System;
using System.Collections.Generic;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;

namespace ALBPIECEOPLib
{
    public partial class CAlbPiece : ICAlbPiece, IPieceSect, IPieceEdit, IPieceSide, IPieceInit, IPieceResol, IPieceOpti, IPieceTools
    {
        // Return codes of the engine.
        internal const short OK = 0;
        internal const short ERR_NOPIECE = -1;
        internal const short ERR_FILE = -2;
        internal const short ERR_CODE = -130;
        internal const short ERR_NOWORK = -140;

        /// <summary>One variable of a sector (Id, kind, writable flag, expression, description, name).</summary>
        internal sealed class PieceVar
        {
            internal short Id, Tipo, Write;
            internal string Data = "", Descr = "", Name = "";
        }

        /// <summary>One work: side, unique key, code and the parameters as Id to expression.</summary>
        internal sealed class Lav
        {
            internal short Side, Code;
            internal int Key;
            internal bool Selected;
            internal string Props = "", Descr = "", Vars = "";
            internal SortedDictionary<int, string> Pars = new SortedDictionary<int, string>();

            internal Lav Clone()
            {
                Lav l = (Lav)MemberwiseClone();
                l.Pars = new SortedDictionary<int, string>(Pars);
                return l;
            }
        }

        private CadDBModel dbWorks;
        private CadTecno tecno;
        private string command = "";
        private readonly string[] systemPaths = { "", "", "", "" };

        private bool isPiece;
        private short unit;
        private double dimL, dimH, dimS;
        private string dimsSetting = "";
        private readonly Dictionary<short, List<PieceVar>> vars = new Dictionary<short, List<PieceVar>>();
        private readonly Dictionary<string, short> attributes = new Dictionary<string, short>(StringComparer.OrdinalIgnoreCase);
        private List<Lav> works = new List<Lav>();
        private Lav active;
        private int nextKey = 1;
        private readonly Stack<KeyValuePair<string, List<Lav>>> undo = new Stack<KeyValuePair<string, List<Lav>>>();
        private readonly Stack<KeyValuePair<string, List<Lav>>> redo = new Stack<KeyValuePair<string, List<Lav>>>();
        private List<Lav> clipboard = new List<Lav>();
        private readonly List<string[]> errors = new List<string[]>();

        public CAlbPiece()
        {
            ActiveSide = 1;
            PieceName = "";
            PieceDescr = "";
        }

        // ---- environment ----

        public short InitEnviron(string stComando, CadDBModel outerCadWorks, CadTecno outerCadTecno)
        {
            command = stComando ?? "";
            dbWorks = outerCadWorks;
            tecno = outerCadTecno;
            return OK;
        }

        public short InitPathSystem(string p0, string p1, string p2, string p3)
        {
            systemPaths[0] = p0; systemPaths[1] = p1; systemPaths[2] = p2; systemPaths[3] = p3;
            return OK;
        }

        public short RemoveAllContents()
        {
            ClearPiece();
            dbWorks = null;
            tecno = null;
            return OK;
        }

        // ---- the piece ----

        public short IsPiece { get { return (short)(isPiece ? 1 : 0); } }
        public string PieceName { get; set; }
        public string PieceDescr { get; set; }
        public short PieceModified { get; set; }
        public short PieceModifiedTime { get; set; }
        public short PieceCode { get; set; }
        public short ActiveSide { get; set; }
        public string DebugPathName { get; set; }

        private void ClearPiece()
        {
            isPiece = false;
            PieceName = "";
            PieceDescr = "";
            PieceModified = 0;
            unit = 0;
            dimL = dimH = dimS = 0;
            dimsSetting = "";
            vars.Clear();
            attributes.Clear();
            works = new List<Lav>();
            active = null;
            nextKey = 1;
            undo.Clear();
            redo.Clear();
            errors.Clear();
            ClearSectors();
        }

        public short FileNew(string p0)
        {
            ClearPiece();
            isPiece = true;
            return OK;
        }

        public short FileClose(int p0)
        {
            // 1 closes only the works; anything else closes the whole piece.
            if (p0 == 1)
            {
                works = new List<Lav>();
                active = null;
                undo.Clear();
                redo.Clear();
            }
            else
                ClearPiece();
            return OK;
        }

        public short SetDims(short unit, double dimL, double dimH, double dimS, string stSetting)
        {
            if (!isPiece) return ERR_NOPIECE;
            if (dimL < 0 || dimH < 0 || dimS < 0) return -3;
            this.unit = unit;
            this.dimL = dimL;
            this.dimH = dimH;
            this.dimS = dimS;
            dimsSetting = stSetting ?? "";
            PieceModified = 1;
            return OK;
        }

        public short GetDims(out short unit, out double dimL, out double dimH, out double dimS, out string stSetting)
        {
            unit = this.unit;
            dimL = this.dimL;
            dimH = this.dimH;
            dimS = this.dimS;
            stSetting = dimsSetting;
            return isPiece ? OK : ERR_NOPIECE;
        }

        public short GetAttribute(string stSetting)
        {
            short v;
            return !string.IsNullOrEmpty(stSetting) && attributes.TryGetValue(stSetting, out v) ? v : (short)0;
        }

        public short SetAttribute(string stSetting, short p1)
        {
            if (string.IsNullOrEmpty(stSetting)) return ERR_CODE;
            attributes[stSetting] = p1;
            return OK;
        }

        // ---- variables ----

        private List<PieceVar> Sector(short sector)
        {
            List<PieceVar> l;
            if (!vars.TryGetValue(sector, out l)) vars[sector] = l = new List<PieceVar>();
            return l;
        }

        public short NumVars(short p0)
        {
            return (short)Sector(p0).Count;
        }

        public short ResetVars(short p0)
        {
            Sector(p0).Clear();
            return OK;
        }

        /// <summary>Sets (Id > 0 or a known name) or adds (Id 0, new name) a variable; answers its resolved value.</summary>
        public short SetVars(short p0, short Id, short nTipo, short nWrite, string stData, string stDescr, string stName, out double numValue, out string stValue, short bForce, short bValidate)
        {
            numValue = 0;
            stValue = "";
            if (!isPiece) return ERR_NOPIECE;
            List<PieceVar> list = Sector(p0);
            PieceVar v = list.Find(x => (Id > 0 && x.Id == Id) || (Id <= 0 && !string.IsNullOrEmpty(stName) && string.Equals(x.Name, stName, StringComparison.OrdinalIgnoreCase)));
            short err = Resolve(stData, out numValue);
            if (err != 0 && bForce == 0) return err;
            if (bValidate != 0) { stValue = Format(numValue); return err; }
            if (v == null)
            {
                v = new PieceVar { Id = Id > 0 ? Id : (short)(list.Count == 0 ? 1 : list[list.Count - 1].Id + 1) };
                list.Add(v);
            }
            v.Tipo = nTipo;
            v.Write = nWrite;
            v.Data = stData ?? "";
            v.Descr = stDescr ?? "";
            v.Name = stName ?? "";
            stValue = Format(numValue);
            PieceModified = 1;
            return err;
        }

        /// <summary>Reads a variable by Id, or by name when Id is below 1.</summary>
        public short GetVars(short p0, short Id, string p2, out short nTipo, out short nWrite, out string stData, out string stDescr, out string stName, out short nFormat, out double numValue, out string stValue, out short nIsParam, out short nErrore)
        {
            nTipo = nWrite = nFormat = nIsParam = nErrore = 0;
            stData = stDescr = stName = stValue = "";
            numValue = 0;
            PieceVar v = Sector(p0).Find(x => (Id > 0 && x.Id == Id) || (Id <= 0 && string.Equals(x.Name, p2, StringComparison.OrdinalIgnoreCase)));
            if (v == null) return ERR_CODE;
            nTipo = v.Tipo;
            nWrite = v.Write;
            stData = v.Data;
            stDescr = v.Descr;
            stName = v.Name;
            nErrore = Resolve(v.Data, out numValue);
            stValue = Format(numValue);
            return OK;
        }

        // ---- parametric values ----

        public short ResolNumPar(string bsData, out double pVal, int p2, short nCode, short nSide)
        {
            return Resolve(bsData, out pVal);
        }

        public short ResolStrPar(string bsData, out string bsVal, short nCode, short nSide)
        {
            double v;
            short r = Resolve(bsData, out v);
            bsVal = r == 0 ? Format(v) : "";
            return r;
        }

        // ---- compute and errors ----

        /// <summary>Resolves every parameter of every work; each failing parameter is one error.</summary>
        public short Compute(int p0, int p1, string stSetting)
        {
            if (!isPiece) return ERR_NOPIECE;
            errors.Clear();
            short first = OK;
            foreach (Lav l in works)
            {
                foreach (var par in l.Pars)
                {
                    double v;
                    short r = Resolve(par.Value, out v);
                    if (r == 0) continue;
                    errors.Add(new[] { r.ToString(), l.Side.ToString(), (works.FindAll(x => x.Side == l.Side).IndexOf(l) + 1).ToString(), par.Key.ToString() });
                    if (first == OK) first = r;
                }
            }
            return first;
        }

        public short ErrorCount { get { return (short)errors.Count; } }

        /// <summary>Error nId (1-based) of the last Compute: code, side, work progressive (AuxValue) and parameter Id (AuxText).</summary>
        public short ErrorRead(short nId, out short numError, out short nFnz, out short nSide, out short nSideSlave, out int AuxValue, out string AuxText, out short bWarning)
        {
            numError = nFnz = nSide = nSideSlave = bWarning = 0;
            AuxValue = 0;
            AuxText = "";
            if (nId < 1 || nId > errors.Count) return ERR_CODE;
            string[] e = errors[nId - 1];
            numError = short.Parse(e[0]);
            nSide = short.Parse(e[1]);
            AuxValue = int.Parse(e[2]);
            AuxText = e[3];
            return OK;
        }

        public short ErrorState(out short b_isError, out short b_isWarning, out short b_isAdvise)
        {
            b_isError = (short)(errors.Count > 0 ? 1 : 0);
            b_isWarning = b_isAdvise = 0;
            return OK;
        }
    }
}
