// Stand-in for the piece engine ALBPIECEOPLib.CAlbPiece: side names, the machining sequence and the
// custom sectors of the piece. The sequence lists works (side, key, optimised flag) in the order of
// execution; a custom sector holds lines "field=value".
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ALBPIECEOPLib
{
    public partial class CAlbPiece
    {
        private readonly Dictionary<short, string> sideNames = new Dictionary<short, string>();
        private readonly List<int[]> sequence = new List<int[]>();
        private readonly Dictionary<short, List<string>> cstSectors = new Dictionary<short, List<string>>();

        private void ClearSectors()
        {
            sideNames.Clear();
            sequence.Clear();
            cstSectors.Clear();
        }

        public string GetSideName(short nSide)
        {
            string name;
            return sideNames.TryGetValue(nSide, out name) ? name : "";
        }

        public short SetSideName(short nSide, string stName)
        {
            if (!isPiece) return ERR_NOPIECE;
            if (nSide < 0 || nSide > 6) return ERR_CODE;
            sideNames[nSide] = stName ?? "";
            PieceModified = 1;
            return OK;
        }

        // ---- sequence ----

        public int NumSeq { get { return sequence.Count; } }

        public short ResetSeq()
        {
            sequence.Clear();
            return OK;
        }

        /// <summary>Starts the sequence of a side again (its entries are removed).</summary>
        public short InitSideSeq(short nSide)
        {
            sequence.RemoveAll(s => s[0] == nSide);
            return OK;
        }

        /// <summary>Appends work nProg of side nSide to the sequence.</summary>
        public short AddOneSeq(short nSide, int nProg, short bOpti)
        {
            int key = KeyFromLav(nSide, nProg);
            if (key == 0) return ERR_NOWORK;
            sequence.Add(new[] { nSide, key, bOpti });
            return OK;
        }

        /// <summary>Entry nID (1-based): nError carries the side, stDescr "O=" the optimised flag, strPnt the start point "X= Y= Z=".</summary>
        public short GetOneSeq(int nID, out short nError, out short nCode, out short lTipoLav, out int numProg, out int numKey, out short fieldSO, out string stDescr, out string strPnt, out string strTecno)
        {
            nError = nCode = lTipoLav = fieldSO = 0;
            numProg = numKey = 0;
            stDescr = strPnt = strTecno = "";
            if (nID < 1 || nID > sequence.Count) return ERR_CODE;
            int[] s = sequence[nID - 1];
            Lav l = works.Find(x => x.Key == s[1]);
            if (l == null) return ERR_NOWORK;
            nError = l.Side;
            nCode = l.Code;
            numProg = ProgOf(l);
            numKey = l.Key;
            stDescr = "O=" + s[2].ToString(CultureInfo.InvariantCulture);
            double x, y, z;
            if (Point(l, 1, out x, out y, out z) == 0)
                strPnt = "X=" + Format(x) + " Y=" + Format(y) + " Z=" + Format(z);
            return OK;
        }

        // ---- custom sectors ----

        private List<string> Cst(short sector)
        {
            List<string> l;
            if (!cstSectors.TryGetValue(sector, out l)) cstSectors[sector] = l = new List<string>();
            return l;
        }

        private int CstIndex(short sector, string field)
        {
            return Cst(sector).FindIndex(line => line.StartsWith(field + "=", StringComparison.OrdinalIgnoreCase));
        }

        public short NumCstSector(short p0)
        {
            return (short)Cst(p0).Count;
        }

        public short ResetCstSector(short p0)
        {
            Cst(p0).Clear();
            return OK;
        }

        /// <summary>Adds a line "field=value" (bValidate: only checks it).</summary>
        public short SetLineCstSector(short p0, string stData, short bValidate)
        {
            if (!isPiece) return ERR_NOPIECE;
            if (string.IsNullOrEmpty(stData) || stData.IndexOf('=') <= 0) return ERR_CODE;
            if (bValidate == 0) Cst(p0).Add(stData);
            return OK;
        }

        public short SetFieldCstSector(short p0, string stField, string stData, short bValidate, out short nError)
        {
            nError = 0;
            if (!isPiece) return ERR_NOPIECE;
            if (string.IsNullOrEmpty(stField)) { nError = 1; return ERR_CODE; }
            if (bValidate != 0) return OK;
            int i = CstIndex(p0, stField);
            string line = stField + "=" + (stData ?? "");
            if (i < 0) Cst(p0).Add(line); else Cst(p0)[i] = line;
            PieceModified = 1;
            return OK;
        }

        /// <summary>Value of a field as text and, resolved, as a number (nError: the resolve code when it is no number).</summary>
        public short FieldCstSector(short p0, string stField, out string stData, out double dNum, out short nError)
        {
            stData = "";
            dNum = 0;
            nError = 0;
            int i = CstIndex(p0, stField ?? "");
            if (i < 0) return ERR_CODE;
            string line = Cst(p0)[i];
            stData = line.Substring(line.IndexOf('=') + 1);
            nError = Resolve(stData, out dNum);
            return OK;
        }

        /// <summary>bModo 0: every line of the sector joined by ';'; else the line of the field.</summary>
        public short GetLineCstSector(short p0, short bModo, string stField, out string stData)
        {
            stData = "";
            if (bModo == 0)
            {
                stData = string.Join(";", Cst(p0).ToArray());
                return OK;
            }
            int i = CstIndex(p0, stField ?? "");
            if (i < 0) return ERR_CODE;
            stData = Cst(p0)[i];
            return OK;
        }
    }
}
