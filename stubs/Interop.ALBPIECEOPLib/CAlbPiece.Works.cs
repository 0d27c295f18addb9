// Stand-in for the piece engine ALBPIECEOPLib.CAlbPiece: the works ("Lav") of the piece.
//
// A work lies on a side (the active side when it is inserted) and is addressed by its progressive
// (1-based position among the works of its side) or by its key (unique in the piece). Parameter
// buffers hold entries "<id>=<expression>" ("#<id>=" too, as the works write them) (or "<name>=<expression>" with the parameter's name in the
// works database) separated by ';', '|' or line breaks. The start point of a work is given by its
// parameters 1, 2, 3 (X, Y, Z), the end point by 8020, 8021, 8022 (the start when absent) and an arc
// centre by 31, 32, 33. Every change of the work list can be undone and redone.
using System;
using System.Collections.Generic;
using System.Globalization;
using RalneVo.CadModel.v2;

namespace ALBPIECEOPLib
{
    public partial class CAlbPiece
    {
        private List<Lav> SideWorks(short side)
        {
            return works.FindAll(l => l.Side == side);
        }

        private int ProgOf(Lav l)
        {
            return l == null ? 0 : SideWorks(l.Side).IndexOf(l) + 1;
        }

        /// <summary>The work at an address: by key, else by progressive on the active side, else the active work.</summary>
        private Lav Find(int prog, int key)
        {
            if (key > 0) return works.Find(l => l.Key == key);
            if (prog > 0)
            {
                List<Lav> side = SideWorks(ActiveSide);
                return prog <= side.Count ? side[prog - 1] : null;
            }
            return active;
        }

        private void Snapshot(string command)
        {
            undo.Push(new KeyValuePair<string, List<Lav>>(command ?? "", works.ConvertAll(l => l.Clone())));
            redo.Clear();
            PieceModified = 1;
        }

        private void Restore(List<Lav> list)
        {
            int key = active == null ? 0 : active.Key;
            works = list;
            active = works.Find(l => l.Key == key) ?? (works.Count > 0 ? works[0] : null);
            PieceModified = 1;
        }

        /// <summary>Parses a parameter buffer into Id to expression; false (with the entry) when an entry names no parameter.
        /// Entries are split at ';', '|', line ends, and at a ',' that starts a next "id=" (the draw commands' texts);
        /// a buffer without '=' is a list of "type,id,value" triples (the arc commands' texts).</summary>
        private bool ParsePars(string stPars, CadWModel model, SortedDictionary<int, string> into, out string bad)
        {
            bad = "";
            if (string.IsNullOrEmpty(stPars)) return true;
            if (stPars.IndexOf('=') < 0)
            {
                string[] t = stPars.Trim().TrimStart(',').Split(',');
                for (int i = 0; i < t.Length; i += 3)
                {
                    int id;
                    if (i + 2 >= t.Length || !int.TryParse(t[i + 1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    { bad = string.Join(",", t, i, t.Length - i); return false; }
                    into[id] = t[i + 2].Trim();
                }
                return true;
            }
            foreach (string entry in System.Text.RegularExpressions.Regex.Split(stPars, @"[;|\r\n]|,(?=\s*#?\d+\s*=)"))
            {
                if (entry.Trim().Length == 0) continue;
                int eq = entry.IndexOf('=');
                if (eq <= 0) { bad = entry; return false; }
                string name = entry.Substring(0, eq).Trim().TrimStart('#');   // the works' "#kind=value|" text too
                int id;
                if (!int.TryParse(name, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    id = 0;
                    if (model != null && model.SetParameter(enEdiPosition.pos_First, 0))
                    {
                        do
                        {
                            if (string.Equals(model.NomeParameter, name, StringComparison.OrdinalIgnoreCase)
                                || string.Equals(model.AsciiParameter, name, StringComparison.OrdinalIgnoreCase))
                                id = model.KindParameter;
                        } while (id == 0 && model.SetParameter(enEdiPosition.pos_Next, 0));
                    }
                    if (id == 0) { bad = entry; return false; }
                }
                into[id] = entry.Substring(eq + 1).Trim();
            }
            return true;
        }

        /// <summary>Every parameter must resolve unless forced; the first failing one is named in stUndo.</summary>
        private short CheckPars(Lav l, short bforce, ref string stUndo)
        {
            if (bforce != 0) return OK;
            foreach (var p in l.Pars)
            {
                double v;
                short r = Resolve(p.Value, out v);
                if (r != 0)
                {
                    stUndo = "Par=" + p.Key;
                    return r;
                }
            }
            return OK;
        }

        /// <summary>
        /// Inserts a work of code nCode (the database's defaults fill the parameters not given) after
        /// the active work (p0 1: before it). A negative code inserts that code as a copy of the
        /// parameters of work numProgClose. The new work becomes active; stUndo gives "side.prog".
        /// </summary>
        public short InsertLav(byte p0, short nCode, int numProgClose, string stPars, string stProps, string stDescr, string stVars, int bConvTecno, short bforce, ref string stUndo)
        {
            if (!isPiece) return ERR_NOPIECE;
            short code = Math.Abs(nCode);
            CadWModel model = null;
            if (dbWorks != null)
            {
                model = dbWorks.ReadWork(code);
                if (model == null) return ERR_CODE;
            }
            var lav = new Lav { Side = ActiveSide, Code = code, Props = stProps ?? "", Descr = stDescr ?? "", Vars = stVars ?? "" };
            if (nCode < 0)
            {
                Lav from = Find(numProgClose, 0);
                if (from == null) return ERR_NOWORK;
                lav.Pars = new SortedDictionary<int, string>(from.Pars);
            }
            else if (model != null && model.SetParameter(enEdiPosition.pos_First, 0))
            {
                do
                {
                    if (!string.IsNullOrEmpty(model.DefaultParameter)) lav.Pars[model.KindParameter] = model.DefaultParameter;
                } while (model.SetParameter(enEdiPosition.pos_Next, 0));
            }
            string bad;
            if (!ParsePars(stPars, model, lav.Pars, out bad)) { stUndo = "Par=" + bad; return ERR_CODE; }
            short r = CheckPars(lav, bforce, ref stUndo);
            if (r != OK) return r;

            Snapshot(stUndo);
            int at = active == null ? works.Count : works.IndexOf(active) + (p0 == 1 ? 0 : 1);
            lav.Key = nextKey++;
            works.Insert(at, lav);
            active = lav;
            stUndo = lav.Side + "." + ProgOf(lav);
            return OK;
        }

        /// <summary>Changes the active work: code (when above 0), the parameters given, properties, description and variables (when not null).</summary>
        public short ModifyLav(short nCode, string stPars, string stProps, string stDescr, string stVars, short bforce, short bActNext, ref string stUndo)
        {
            if (active == null) return ERR_NOWORK;
            Lav lav = active.Clone();
            if (nCode > 0) lav.Code = nCode;
            CadWModel model = dbWorks == null ? null : dbWorks.ReadWork(lav.Code);
            if (dbWorks != null && model == null) return ERR_CODE;
            string bad;
            if (!ParsePars(stPars, model, lav.Pars, out bad)) { stUndo = "Par=" + bad; return ERR_CODE; }
            if (stProps != null) lav.Props = stProps;
            if (stDescr != null) lav.Descr = stDescr;
            if (stVars != null) lav.Vars = stVars;
            short r = CheckPars(lav, bforce, ref stUndo);
            if (r != OK) return r;

            Snapshot(stUndo);
            int at = works.IndexOf(active);
            works[at] = lav;
            active = lav;
            if (bActNext != 0)
            {
                List<Lav> side = SideWorks(lav.Side);
                int i = side.IndexOf(lav);
                if (i + 1 < side.Count) active = side[i + 1];
            }
            stUndo = lav.Side + "." + ProgOf(lav);
            return OK;
        }

        public short SetDescrLav(string stDescr)
        {
            if (active == null) return ERR_NOWORK;
            Snapshot("Descr");
            active.Descr = stDescr ?? "";
            return OK;
        }

        public short GetDescrLav(out string stDescr, int numProg, int numKey)
        {
            Lav l = Find(numProg, numKey);
            stDescr = l == null ? "" : l.Descr;
            return l == null ? ERR_NOWORK : OK;
        }

        // ---- selection, cut, copy, paste ----

        /// <summary>The works a cut or copy acts on: mode 0 the active one, 1 the progressive, 2 the selected ones, or the progressives listed in bsLines ("2.5.6").</summary>
        private List<Lav> Chosen(int mode, int numProg, string bsLines)
        {
            var list = new List<Lav>();
            if (!string.IsNullOrEmpty(bsLines))
            {
                foreach (string s in bsLines.Split(new[] { '.', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int p;
                    Lav l = int.TryParse(s, out p) ? Find(p, 0) : null;
                    if (l != null && !list.Contains(l)) list.Add(l);
                }
            }
            else if (mode == 0) { if (active != null) list.Add(active); }
            else if (mode == 1) { Lav l = Find(numProg, 0); if (l != null) list.Add(l); }
            else if (mode == 2) list = works.FindAll(l => l.Selected && l.Side == ActiveSide);
            // a list of lines that is empty: every work of the active side (the program's "cut all")
            else if (mode == 3) list = new List<Lav>(SideWorks(ActiveSide));
            return list;
        }

        private short Cut(List<Lav> list, bool toClipboard, out int numLines, ref string stUndo)
        {
            numLines = list.Count;
            if (list.Count == 0) return ERR_NOWORK;
            if (toClipboard) clipboard = list.ConvertAll(l => l.Clone());
            Snapshot(stUndo);
            List<Lav> side = SideWorks(list[0].Side);
            int first = side.IndexOf(list[0]);
            foreach (Lav l in list) works.Remove(l);
            side = SideWorks(ActiveSide);
            active = side.Count == 0 ? null : side[Math.Min(Math.Max(first, 0), side.Count - 1)];
            stUndo = list.Count.ToString(CultureInfo.InvariantCulture);
            return OK;
        }

        public short CutLavs(int p0, int numProg, string bsLines, byte p3, byte p4, byte p5, out int numLines, ref string stUndo)
        {
            return Cut(Chosen(p0, numProg, bsLines), p5 != 0, out numLines, ref stUndo);
        }

        public short CutLavsFromThru(int numProgIni, int numProgEnd, byte p2, byte p3, out int numLines, ref string stUndo)
        {
            return Cut(Range(numProgIni, numProgEnd), p3 != 0, out numLines, ref stUndo);
        }

        private List<Lav> Range(int ini, int end)
        {
            List<Lav> side = SideWorks(ActiveSide);
            var list = new List<Lav>();
            for (int p = Math.Max(ini, 1); p <= end && p <= side.Count; p++) list.Add(side[p - 1]);
            return list;
        }

        public short CopyLavs(int p0, int numProg, string bsLines, byte p3, out int numLines)
        {
            List<Lav> list = Chosen(p0, numProg, bsLines);
            numLines = list.Count;
            if (list.Count == 0) return ERR_NOWORK;
            clipboard = list.ConvertAll(l => l.Clone());
            return OK;
        }

        public short CopyLavsFromThru(int numProgIni, int numProgEnd, out int numLines)
        {
            return CopyLavs(-1, 0, string.Join(".", Range(numProgIni, numProgEnd).ConvertAll(l => ProgOf(l).ToString(CultureInfo.InvariantCulture)).ToArray()), 0, out numLines);
        }

        public short CanPasteLavs()
        {
            return (short)(clipboard.Count > 0 ? 0 : -1);
        }

        /// <summary>Pastes the clipboard after the active work (p0 1: before it) on the active side (nSide0 1: side 0); the last pasted work becomes active.</summary>
        public short PasteLavs(byte p0, byte p1, byte p2, byte p3, short nSide0, out int numLines, ref string stUndo)
        {
            numLines = clipboard.Count;
            if (!isPiece) return ERR_NOPIECE;
            if (clipboard.Count == 0) return ERR_NOWORK;
            Snapshot(stUndo);
            int at = active == null ? works.Count : works.IndexOf(active) + (p0 == 1 ? 0 : 1);
            foreach (Lav c in clipboard)
            {
                Lav l = c.Clone();
                l.Side = nSide0 == 1 ? (short)0 : ActiveSide;
                l.Key = nextKey++;
                l.Selected = p3 != 0;
                works.Insert(at++, l);
                active = l;
            }
            stUndo = numLines.ToString(CultureInfo.InvariantCulture);
            return OK;
        }

        public short SelectLav(short bSelState, int numProg, int numKey, byte p3, byte p4, out string bsUpdProg, out string bsUpdKey, byte p7)
        {
            Lav l = Find(numProg, numKey);
            bsUpdProg = bsUpdKey = "";
            if (l == null) return ERR_NOWORK;
            l.Selected = bSelState != 0;
            bsUpdProg = ProgOf(l).ToString(CultureInfo.InvariantCulture);
            bsUpdKey = l.Key.ToString(CultureInfo.InvariantCulture);
            return OK;
        }

        public short SelectLavsFromThru(short bSelState, int numProgIni, int numProgEnd)
        {
            List<Lav> list = Range(numProgIni, numProgEnd);
            foreach (Lav l in list) l.Selected = bSelState != 0;
            return (short)(list.Count > 0 ? OK : ERR_NOWORK);
        }

        // ---- undo and redo ----

        public short ResetUndo
        {
            get { return (short)undo.Count; }
            set { undo.Clear(); redo.Clear(); }
        }

        /// <summary>0 when there is a change to undo; nCount is the number of changes, stUndo the command of the last one.</summary>
        public short CanUndoLavs(int p0, out short nCount, out string stUndo)
        {
            nCount = (short)undo.Count;
            stUndo = undo.Count > 0 ? undo.Peek().Key : "";
            return (short)(undo.Count > 0 ? 0 : -1);
        }

        public short CanRedoLavs(int p0, out short nCount, out string stUndo)
        {
            nCount = (short)redo.Count;
            stUndo = redo.Count > 0 ? redo.Peek().Key : "";
            return (short)(redo.Count > 0 ? 0 : -1);
        }

        public short UndoLavs(out string stCommand)
        {
            stCommand = "";
            if (undo.Count == 0) return -1;
            var step = undo.Pop();
            redo.Push(new KeyValuePair<string, List<Lav>>(step.Key, works));
            Restore(step.Value);
            stCommand = step.Key;
            return OK;
        }

        public short RedoLavs(out string stCommand)
        {
            stCommand = "";
            if (redo.Count == 0) return -1;
            var step = redo.Pop();
            undo.Push(new KeyValuePair<string, List<Lav>>(step.Key, works));
            Restore(step.Value);
            stCommand = step.Key;
            return OK;
        }

        // ---- reading works ----

        /// <summary>Makes a work active (p0: 0 progressive nProg, 1 first, 2 last, 3 next, 4 previous, 5 key nProg) on the active side.</summary>
        public short ActiveLav(short p0, int nProg, out short nCode, out short numTipo, out int numProg, out int numKey, out string stDescr, out string fieldN)
        {
            nCode = numTipo = 0;
            numProg = numKey = 0;
            stDescr = fieldN = "";
            List<Lav> side = SideWorks(ActiveSide);
            int i = active == null ? -1 : side.IndexOf(active);
            Lav l = null;
            switch (p0)
            {
                case 0: l = nProg >= 1 && nProg <= side.Count ? side[nProg - 1] : null; break;
                case 1: l = side.Count > 0 ? side[0] : null; break;
                case 2: l = side.Count > 0 ? side[side.Count - 1] : null; break;
                case 3: l = i >= 0 && i + 1 < side.Count ? side[i + 1] : null; break;
                case 4: l = i > 0 ? side[i - 1] : null; break;
                case 5: l = side.Find(x => x.Key == nProg); break;
            }
            if (l == null) return ERR_NOWORK;
            active = l;
            nCode = l.Code;
            numProg = ProgOf(l);
            numKey = l.Key;
            stDescr = l.Descr;
            CadWModel model = dbWorks == null ? null : dbWorks.ReadWork(l.Code);
            if (model != null)
            {
                numTipo = (short)model.Tipo;
                fieldN = model.NomeLavorazione;
            }
            return OK;
        }

        public int LavsCount(short nSide, out int nFree, out int nLinked)
        {
            nFree = SideWorks(nSide).Count;
            nLinked = 0;
            return nFree;
        }

        public int KeyFromLav(short nSide, int numProg)
        {
            List<Lav> side = SideWorks(nSide);
            return numProg >= 1 && numProg <= side.Count ? side[numProg - 1].Key : 0;
        }

        public int LavFromKey(short nSide, int numKey)
        {
            List<Lav> side = SideWorks(nSide);
            return side.FindIndex(l => l.Key == numKey) + 1;
        }

        public short GetInfoLav(out short nCode, out short nAux0, out int numProg, out int numKey, int p4, int numProg5, int numKey6)
        {
            Lav l = Find(numProg5, numKey6);
            nCode = nAux0 = 0;
            numProg = numKey = 0;
            if (l == null) return ERR_NOWORK;
            nCode = l.Code;
            nAux0 = l.Side;
            numProg = ProgOf(l);
            numKey = l.Key;
            return OK;
        }

        /// <summary>Parameter Id of a work (Id below 1: its first); nAux is the Id read, nAux2 the next Id (0 after the last).</summary>
        public short GetParLav(int Id, out int nAux, out short nTipo, out string stData, out string stValue, out double numValue, out short nWrite, out int nAux2, short p8, int numProg, int numKey)
        {
            nAux = nAux2 = 0;
            nTipo = nWrite = 0;
            stData = stValue = "";
            numValue = 0;
            Lav l = Find(numProg, numKey);
            if (l == null) return ERR_NOWORK;
            var ids = new List<int>(l.Pars.Keys);
            int i = Id < 1 ? (ids.Count > 0 ? 0 : -1) : ids.IndexOf(Id);
            if (i < 0) return ERR_CODE;
            nAux = ids[i];
            nAux2 = i + 1 < ids.Count ? ids[i + 1] : 0;
            stData = l.Pars[nAux];
            nWrite = 1;
            short r = Resolve(stData, out numValue);
            stValue = r == 0 ? Format(numValue) : "";
            return r;
        }

        // ---- geometry of the active work ----

        private short Point(Lav l, int idX, out double x, out double y, out double z)
        {
            x = y = z = 0;
            if (l == null) return ERR_NOWORK;
            string sx, sy, sz;
            if (!l.Pars.TryGetValue(idX, out sx) | !l.Pars.TryGetValue(idX + 1, out sy) | !l.Pars.TryGetValue(idX + 2, out sz))
                return ERR_CODE;
            short r = Resolve(sx, out x);
            if (r == 0) r = Resolve(sy, out y);
            if (r == 0) r = Resolve(sz, out z);
            return r;
        }

        public short GeoPiniLav(short nMode, out double x, out double y, out double z)
        {
            return Point(active, 1, out x, out y, out z);
        }

        public short GeoPendLav(short nMode, out double x, out double y, out double z)
        {
            if (active != null && !active.Pars.ContainsKey(8020)) return Point(active, 1, out x, out y, out z);
            return Point(active, 8020, out x, out y, out z);
        }

        public short GeoArcCenterLav(short nMode, out double x, out double y, out double z)
        {
            return Point(active, 31, out x, out y, out z);
        }

        /// <summary>Plane (the side), direction in the plane at start and end ("A=deg", the same for a straight work) and length ("L=..") of a work.</summary>
        public short GetGeosLav(out short bPlane, out string stAngIni, out string stAngEnd, out string stLl, short p4, int numProg, int numKey)
        {
            bPlane = 0;
            stAngIni = stAngEnd = stLl = "";
            Lav l = Find(numProg, numKey);
            if (l == null) return ERR_NOWORK;
            double x0, y0, z0, x1, y1, z1;
            short r = Point(l, 1, out x0, out y0, out z0);
            if (r != 0) return r;
            r = l.Pars.ContainsKey(8020) ? Point(l, 8020, out x1, out y1, out z1) : Point(l, 1, out x1, out y1, out z1);
            if (r != 0) return r;
            bPlane = l.Side;
            double ang = Math.Atan2(y1 - y0, x1 - x0) * 180.0 / Math.PI;
            stAngIni = stAngEnd = "A=" + Format(Math.Round(ang, 6));
            stLl = "L=" + Format(Math.Round(Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0) + (z1 - z0) * (z1 - z0)), 6));
            return OK;
        }
    }
}
