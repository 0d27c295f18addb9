using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace RalneVo.Base.MXXpar
{
    /// <summary>
    /// Managed reader of the technology matrix files (MxxTecno.TAB, MxxTools.TAB), used by both
    /// ReadMx classes (this part's and RalneVo.MXXpar64's) in place of their lost native reader.
    /// The files are plain text, one item a line; '#' starts a comment, blank lines are skipped:
    /// <code>
    /// PROG 12                      release number of the file (GetProg)
    /// MATRIX MACCHINA 2 3          a named matrix of 2 rows and 3 columns
    /// 6:1 800:0 801:3000           one line a row: cells "code:value", code 0 = empty cell
    /// 6:1 0:0 0:0
    /// END
    /// </code>
    /// A row with fewer cells than columns is filled with empty cells. Values use '.' as the
    /// decimal separator. Matrix names are matched without regard to case.
    /// </summary>
    public sealed class MxTables
    {
        private sealed class Matrix
        {
            internal int[,] Types;
            internal double[,] Values;
        }

        private readonly Dictionary<string, Matrix> techData = new Dictionary<string, Matrix>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Matrix> toolData = new Dictionary<string, Matrix>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Release number of a file (its PROG line); 0 when the file or the line is missing.</summary>
        public static uint GetProg(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return 0;
            foreach (string raw in File.ReadLines(path))
            {
                string[] parts = Split(raw);
                if (parts.Length == 2 && string.Equals(parts[0], "PROG", StringComparison.OrdinalIgnoreCase))
                {
                    uint prog;
                    return uint.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out prog) ? prog : 0;
                }
            }
            return 0;
        }

        /// <summary>Loads the matrices of the technology file, replacing the technology data loaded before.</summary>
        public bool LoadTechData(string path)
        {
            return Load(path, techData);
        }

        /// <summary>Loads the matrices of the tool file, replacing the tool data loaded before.</summary>
        public bool LoadToolData(string path)
        {
            return Load(path, toolData);
        }

        public bool ExistMatrix(string name)
        {
            return Find(name) != null;
        }

        /// <summary>Codes of the named matrix, null when it is not loaded.</summary>
        public int[,] GetTypes(string name)
        {
            Matrix m = Find(name);
            return m == null ? null : (int[,])m.Types.Clone();
        }

        /// <summary>Values (double[,]) of the named matrix, null when it is not loaded.</summary>
        public object GetValues(string name)
        {
            Matrix m = Find(name);
            return m == null ? null : m.Values.Clone();
        }

        /// <summary>Forgets every loaded matrix.</summary>
        public void Unload()
        {
            techData.Clear();
            toolData.Clear();
        }

        private Matrix Find(string name)
        {
            Matrix m;
            if (string.IsNullOrEmpty(name)) return null;
            if (techData.TryGetValue(name, out m) || toolData.TryGetValue(name, out m)) return m;
            return null;
        }

        private static string[] Split(string line)
        {
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Reads every matrix of the file; on any error nothing is kept and false is returned.</summary>
        private static bool Load(string path, Dictionary<string, Matrix> into)
        {
            into.Clear();
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return false;
            var read = new Dictionary<string, Matrix>(StringComparer.OrdinalIgnoreCase);
            try
            {
                string name = null;
                Matrix cur = null;
                int row = 0;
                foreach (string raw in File.ReadLines(path))
                {
                    string[] parts = Split(raw);
                    if (parts.Length == 0) continue;
                    string key = parts[0].ToUpperInvariant();
                    if (cur == null)
                    {
                        if (key == "MATRIX")
                        {
                            if (parts.Length != 4) return false;
                            int rows = int.Parse(parts[2], CultureInfo.InvariantCulture);
                            int cols = int.Parse(parts[3], CultureInfo.InvariantCulture);
                            if (rows <= 0 || cols <= 0) return false;
                            name = parts[1];
                            cur = new Matrix { Types = new int[rows, cols], Values = new double[rows, cols] };
                            row = 0;
                        }
                        else if (key != "PROG")
                            return false;
                        continue;
                    }
                    if (key == "END")
                    {
                        read[name] = cur;
                        cur = null;
                        continue;
                    }
                    if (row >= cur.Types.GetLength(0) || parts.Length > cur.Types.GetLength(1)) return false;
                    for (int col = 0; col < parts.Length; col++)
                    {
                        int sep = parts[col].IndexOf(':');
                        if (sep <= 0) return false;
                        cur.Types[row, col] = int.Parse(parts[col].Substring(0, sep), CultureInfo.InvariantCulture);
                        cur.Values[row, col] = double.Parse(parts[col].Substring(sep + 1), NumberStyles.Float, CultureInfo.InvariantCulture);
                    }
                    row++;
                }
                if (cur != null) return false;
            }
            catch (FormatException) { return false; }
            catch (OverflowException) { return false; }
            catch (IOException) { return false; }
            foreach (var kv in read) into[kv.Key] = kv.Value;
            return read.Count > 0;
        }
    }
}
