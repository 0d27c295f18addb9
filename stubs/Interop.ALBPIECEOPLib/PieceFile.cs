// Stand-in for the piece engine ALBPIECEOPLib.CAlbPiece: the piece file and the parametric values.
//
// A piece file is plain text (UTF-8), one record a line, fields separated by tabs; tabs, line breaks
// and backslashes inside a field are written as \t, \n and \\:
//   PIECE 1
//   NAME <name>            DESCR <description>
//   DIMS <unit> <L> <H> <S> <setting>
//   ATTR <name> <value>
//   VAR <sector> <id> <kind> <writable> <name> <description> <expression>
//   LAV <side> <key> <code> <description> <properties> <variables>
//   PAR <id> <expression>  (parameters of the LAV line above)
//   SIDE <side> <name>     SEQ <side> <key> <optimised>     CST <sector> <field=value>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using RalneVo.CadGeos.v2;

namespace ALBPIECEOPLib
{
    public partial class CAlbPiece
    {
        private int resolveDepth;

        internal static string Format(double v)
        {
            return v.ToString("R", CultureInfo.InvariantCulture);
        }

        private static double Num(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Value of an expression: the piece's variables are put in by name and the dimensions as
        /// ABS_X, ABS_Y, ABS_Z (L, H, S). Sums, products, quotients and brackets are worked out
        /// here; a function call such as sin(30) goes to CadStr.SbufResolStrPar (026's parametric
        /// evaluator, which refuses without the geometry licence key that the host program sets).
        /// 0 = resolved, else a negative code (-100 empty, -102 syntax, -107 division by zero).
        /// </summary>
        internal short Resolve(string expr, out double value)
        {
            value = 0;
            if (string.IsNullOrEmpty(expr) || expr.Trim().Length == 0) return -100;
            if (resolveDepth > 8) return -102;
            string text = expr;
            resolveDepth++;
            try
            {
                var all = new List<PieceVar>();
                foreach (var l in vars.Values) all.AddRange(l);
                all.Sort((a, b) => b.Name.Length.CompareTo(a.Name.Length));
                foreach (PieceVar v in all)
                {
                    if (string.IsNullOrEmpty(v.Name)) continue;
                    var rx = new Regex(@"(?<![A-Za-z0-9_])" + Regex.Escape(v.Name) + @"(?![A-Za-z0-9_(])", RegexOptions.IgnoreCase);
                    if (!rx.IsMatch(text)) continue;
                    double vv;
                    short r = Resolve(v.Data, out vv);
                    if (r != 0) return r;
                    text = rx.Replace(text, "(" + Format(vv) + ")");
                }
            }
            finally
            {
                resolveDepth--;
            }
            string[] dims = { "ABS_X", "ABS_Y", "ABS_Z" };
            double[] size = { dimL, dimH, dimS };
            for (int i = 0; i < 3; i++)
                text = Regex.Replace(text, @"(?<![A-Za-z0-9_])" + dims[i] + @"(?![A-Za-z0-9_])", "(" + Format(size[i]) + ")", RegexOptions.IgnoreCase);
            int pos = 0;
            short err = Sum(text.Replace(" ", ""), ref pos, out value);
            if (err == 0 && pos != text.Replace(" ", "").Length) err = -102;
            if (err != 0) value = 0;
            return err;
        }

        private short Sum(string t, ref int pos, out double value)
        {
            short r = Product(t, ref pos, out value);
            while (r == 0 && pos < t.Length && (t[pos] == '+' || t[pos] == '-'))
            {
                char op = t[pos++];
                double b;
                r = Product(t, ref pos, out b);
                value = op == '+' ? value + b : value - b;
            }
            return r;
        }

        private short Product(string t, ref int pos, out double value)
        {
            short r = Factor(t, ref pos, out value);
            while (r == 0 && pos < t.Length && (t[pos] == '*' || t[pos] == '/'))
            {
                char op = t[pos++];
                double b;
                r = Factor(t, ref pos, out b);
                if (r != 0) break;
                if (op == '/' && b == 0) return -107;
                value = op == '*' ? value * b : value / b;
            }
            return r;
        }

        private short Factor(string t, ref int pos, out double value)
        {
            value = 0;
            if (pos >= t.Length) return -102;
            char c = t[pos];
            if (c == '-' || c == '+')
            {
                pos++;
                short r = Factor(t, ref pos, out value);
                if (c == '-') value = -value;
                return r;
            }
            if (c == '(')
            {
                pos++;
                short r = Sum(t, ref pos, out value);
                if (r != 0) return r;
                if (pos >= t.Length || t[pos] != ')') return -102;
                pos++;
                return 0;
            }
            int start = pos;
            if (char.IsDigit(c) || c == '.')
            {
                while (pos < t.Length && (char.IsDigit(t[pos]) || t[pos] == '.')) pos++;
                return double.TryParse(t.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? (short)0 : (short)-102;
            }
            if (!char.IsLetter(c)) return -102;
            while (pos < t.Length && char.IsLetter(t[pos])) pos++;
            string name = t.Substring(start, pos - start);
            if (pos >= t.Length || t[pos] != '(') return -102;
            pos++;
            double arg;
            short ra = Sum(t, ref pos, out arg);
            if (ra != 0) return ra;
            if (pos >= t.Length || t[pos] != ')') return -102;
            pos++;
            // a negative argument is given as 0-x, which 026 reads as a plain signed number
            return CadStr.SbufResolStrPar(name + "(" + Format(arg) + ")", ref value);
        }

        private static string Esc(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "").Replace("\n", "\\n");
        }

        private static string Unesc(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        private static string Line(params object[] fields)
        {
            var parts = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                parts[i] = fields[i] is double ? Format((double)fields[i]) : Esc(Convert.ToString(fields[i], CultureInfo.InvariantCulture));
            return string.Join("\t", parts);
        }

        public short FileStore(string pszPathName, string stSetting, out string stSettingOut)
        {
            stSettingOut = "";
            if (!isPiece) return ERR_NOPIECE;
            if (string.IsNullOrEmpty(pszPathName)) return ERR_FILE;
            var sb = new StringBuilder();
            sb.AppendLine("PIECE\t1");
            sb.AppendLine(Line("NAME", PieceName));
            sb.AppendLine(Line("DESCR", PieceDescr));
            sb.AppendLine(Line("DIMS", unit, dimL, dimH, dimS, dimsSetting));
            foreach (var a in attributes) sb.AppendLine(Line("ATTR", a.Key, a.Value));
            foreach (var s in vars)
                foreach (PieceVar v in s.Value)
                    sb.AppendLine(Line("VAR", s.Key, v.Id, v.Tipo, v.Write, v.Name, v.Descr, v.Data));
            foreach (Lav l in works)
            {
                sb.AppendLine(Line("LAV", l.Side, l.Key, l.Code, l.Descr, l.Props, l.Vars));
                foreach (var p in l.Pars) sb.AppendLine(Line("PAR", p.Key, p.Value));
            }
            foreach (var n in sideNames) sb.AppendLine(Line("SIDE", n.Key, n.Value));
            foreach (int[] q in sequence) sb.AppendLine(Line("SEQ", q[0], q[1], q[2]));
            foreach (var c in cstSectors)
                foreach (string line in c.Value) sb.AppendLine(Line("CST", c.Key, line));
            try
            {
                File.WriteAllText(pszPathName, sb.ToString(), new UTF8Encoding(false));
            }
            catch (Exception)
            {
                return ERR_FILE;
            }
            PieceModified = 0;
            stSettingOut = "Lavs=" + works.Count;
            return OK;
        }

        public short FileOpen(string pszPathName, string p1, out string stSettingOut)
        {
            return FileLoad(pszPathName, p1, out stSettingOut);
        }

        /// <summary>0 for a piece file (its first line as FileStore writes it), else ERR_FILE; the piece held stays.</summary>
        public short FileType(string pszPathName, string stSetting, out string stSettingOut)
        {
            stSettingOut = "";
            try
            {
                using (var r = new StreamReader(pszPathName, Encoding.UTF8))
                    return r.ReadLine() == "PIECE\t1" ? OK : ERR_FILE;
            }
            catch (Exception)
            {
                return ERR_FILE;
            }
        }

        /// <summary>Reads a piece file in place of the piece held; a missing file or a line out of the layout leaves none (ERR_FILE).</summary>
        public short FileLoad(string pszPathName, string p1, out string stSettingOut)
        {
            stSettingOut = "";
            ClearPiece();
            if (string.IsNullOrEmpty(pszPathName) || !File.Exists(pszPathName)) return ERR_FILE;
            string[] lines;
            try { lines = File.ReadAllLines(pszPathName, Encoding.UTF8); }
            catch (Exception) { return ERR_FILE; }
            if (lines.Length == 0 || lines[0] != "PIECE\t1") return ERR_FILE;
            try
            {
                Lav lav = null;
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Length == 0) continue;
                    string[] f = lines[i].Split('\t');
                    for (int k = 0; k < f.Length; k++) f[k] = Unesc(f[k]);
                    switch (f[0])
                    {
                        case "NAME": PieceName = f[1]; break;
                        case "DESCR": PieceDescr = f[1]; break;
                        case "DIMS":
                            unit = short.Parse(f[1], CultureInfo.InvariantCulture);
                            dimL = Num(f[2]); dimH = Num(f[3]); dimS = Num(f[4]);
                            dimsSetting = f[5];
                            break;
                        case "ATTR": attributes[f[1]] = short.Parse(f[2], CultureInfo.InvariantCulture); break;
                        case "VAR":
                            Sector(short.Parse(f[1], CultureInfo.InvariantCulture)).Add(new PieceVar
                            {
                                Id = short.Parse(f[2], CultureInfo.InvariantCulture),
                                Tipo = short.Parse(f[3], CultureInfo.InvariantCulture),
                                Write = short.Parse(f[4], CultureInfo.InvariantCulture),
                                Name = f[5], Descr = f[6], Data = f[7]
                            });
                            break;
                        case "LAV":
                            lav = new Lav
                            {
                                Side = short.Parse(f[1], CultureInfo.InvariantCulture),
                                Key = int.Parse(f[2], CultureInfo.InvariantCulture),
                                Code = short.Parse(f[3], CultureInfo.InvariantCulture),
                                Descr = f[4], Props = f[5], Vars = f[6]
                            };
                            works.Add(lav);
                            nextKey = Math.Max(nextKey, lav.Key + 1);
                            break;
                        case "PAR":
                            lav.Pars[int.Parse(f[1], CultureInfo.InvariantCulture)] = f[2];
                            break;
                        case "SIDE": sideNames[short.Parse(f[1], CultureInfo.InvariantCulture)] = f[2]; break;
                        case "SEQ":
                            sequence.Add(new[] { int.Parse(f[1], CultureInfo.InvariantCulture), int.Parse(f[2], CultureInfo.InvariantCulture), int.Parse(f[3], CultureInfo.InvariantCulture) });
                            break;
                        case "CST": Cst(short.Parse(f[1], CultureInfo.InvariantCulture)).Add(f[2]); break;
                        default:
                            throw new FormatException(f[0]);
                    }
                }
            }
            catch (Exception)
            {
                ClearPiece();
                return ERR_FILE;
            }
            isPiece = true;
            active = works.Count > 0 ? works[0] : null;
            stSettingOut = "Lavs=" + works.Count;
            return OK;
        }
    }
}
