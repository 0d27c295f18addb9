// Managed replacement for the Windows kernel32 calls the parts declare (INI profile functions,
// temp file names, tick count, computer name). The parts' extern declarations forward here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WinApi
{
    public static class Kernel32
    {
        private static readonly object sync = new object();

        // ---- INI files ----

        private sealed class IniSection
        {
            public string Name;
            public List<KeyValuePair<string, string>> Lines = new List<KeyValuePair<string, string>>();
        }

        private static Encoding Detect(byte[] data, out int skip)
        {
            skip = 0;
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE) { skip = 2; return Encoding.Unicode; }
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) { skip = 3; return new UTF8Encoding(true); }
            return Encoding.Default;
        }

        /// <summary>Reads the sections of a file; lines before the first section are kept in one without name.</summary>
        private static List<IniSection> Load(string filePath, out Encoding encoding)
        {
            List<IniSection> sections = new List<IniSection>();
            encoding = Encoding.Default;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return sections;
            byte[] data = File.ReadAllBytes(filePath);
            int skip;
            encoding = Detect(data, out skip);
            string text = encoding.GetString(data, skip, data.Length - skip);
            IniSection current = new IniSection();
            sections.Add(current);
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                string trimmed = line.Trim();
                if (trimmed.StartsWith("[") && trimmed.IndexOf(']') > 0)
                {
                    current = new IniSection { Name = trimmed.Substring(1, trimmed.IndexOf(']') - 1).Trim() };
                    sections.Add(current);
                }
                else if (trimmed.Length > 0)
                {
                    int eq = line.IndexOf('=');
                    current.Lines.Add(eq < 0 ? new KeyValuePair<string, string>(null, line)
                                             : new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1)));
                }
            }
            return sections;
        }

        private static void Save(string filePath, List<IniSection> sections, Encoding encoding)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IniSection s in sections)
            {
                if (s.Name != null) sb.Append('[').Append(s.Name).Append("]\r\n");
                foreach (KeyValuePair<string, string> kv in s.Lines)
                    sb.Append(kv.Key == null ? kv.Value : kv.Key + "=" + kv.Value).Append("\r\n");
            }
            byte[] preamble = encoding.GetPreamble();
            byte[] body = encoding.GetBytes(sb.ToString());
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                fs.Write(preamble, 0, preamble.Length);
                fs.Write(body, 0, body.Length);
            }
        }

        private static IniSection Find(List<IniSection> sections, string name)
        {
            return sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private static int FindKey(IniSection section, string key)
        {
            return section.Lines.FindIndex(kv => kv.Key != null && string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        private static string Unquote(string value)
        {
            value = value.Trim();
            if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                value = value.Substring(1, value.Length - 2);
            return value;
        }

        /// <summary>The file's sections, read under the lock that writers hold.</summary>
        private static List<IniSection> Read(string filePath)
        {
            lock (sync)
            {
                Encoding enc;
                return Load(filePath, out enc);
            }
        }

        /// <summary>A key's value, trimmed and without outer quotes; null where the key is missing.</summary>
        private static string Value(List<IniSection> sections, string section, string key)
        {
            IniSection s = Find(sections, section);
            int i = s == null ? -1 : FindKey(s, key);
            return i < 0 ? null : Unquote(s.Lines[i].Value);
        }

        /// <summary>
        /// A key's value (trimmed, outer quotes removed), else def; with a null key the section's key names,
        /// with a null section the section names, each ended by NUL. At most size-1 characters are copied;
        /// the result is the number copied.
        /// </summary>
        public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            string result;
            bool list = false;
            List<IniSection> sections = Read(filePath);
            if (section == null)
            {
                list = true;
                result = string.Concat(sections.FindAll(s => s.Name != null).ConvertAll(s => s.Name + "\0").ToArray());
            }
            else if (key == null)
            {
                list = true;
                IniSection s = Find(sections, section);
                result = s == null ? "" : string.Concat(s.Lines.FindAll(kv => kv.Key != null).ConvertAll(kv => kv.Key + "\0").ToArray());
            }
            else
            {
                result = Value(sections, section, key) ?? (def ?? "").TrimEnd();
            }
            if (size <= 0) return 0;
            if (result.Length > size - 1)
                result = result.Substring(0, list ? Math.Max(0, size - 2) : size - 1);
            if (retVal != null)
            {
                retVal.Length = 0;
                retVal.Append(result);
            }
            return result.Length;
        }

        public static int GetPrivateProfileStringW(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            return GetPrivateProfileString(section, key, def, retVal, size, filePath);
        }

        /// <summary>Sets a key; a null value deletes the key, a null key the whole section. 1 on success, else 0.</summary>
        public static int WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            if (section == null || string.IsNullOrEmpty(filePath)) return 0;
            try
            {
                lock (sync)
                {
                    Encoding enc;
                    List<IniSection> sections = Load(filePath, out enc);
                    IniSection s = Find(sections, section);
                    if (key == null)
                    {
                        if (s != null) sections.Remove(s);
                    }
                    else if (val == null)
                    {
                        int i = s == null ? -1 : FindKey(s, key);
                        if (i >= 0) s.Lines.RemoveAt(i);
                    }
                    else
                    {
                        if (s == null) sections.Add(s = new IniSection { Name = section });
                        int i = FindKey(s, key);
                        KeyValuePair<string, string> line = new KeyValuePair<string, string>(key, val);
                        if (i >= 0) s.Lines[i] = line; else s.Lines.Add(line);
                    }
                    Save(filePath, sections, enc);
                }
                return 1;
            }
            catch (IOException) { return 0; }
            catch (UnauthorizedAccessException) { return 0; }
        }

        public static int WritePrivateProfileStringW(string section, string key, string val, string filePath)
        {
            return WritePrivateProfileString(section, key, val, filePath);
        }

        /// <summary>The leading whole number of a key's value; def where the key is missing.</summary>
        public static int GetPrivateProfileInt(string section, string key, int def, string filePath)
        {
            string text = Value(Read(filePath), section, key);
            if (text == null)
                return def;
            text = text.Trim();
            int n = 0;
            while (n < text.Length && (char.IsDigit(text[n]) || (n == 0 && text[n] == '-'))) n++;
            int value;
            return int.TryParse(text.Substring(0, n), out value) ? value : 0;
        }

        private static int CopyList(IEnumerable<string> items, byte[] buffer, int size, Encoding encoding)
        {
            if (buffer == null) return 0;
            int charSize = encoding == Encoding.Unicode ? 2 : 1;
            int limit = Math.Min(buffer.Length, size * charSize);
            Array.Clear(buffer, 0, buffer.Length);
            int pos = 0;
            foreach (string item in items)
            {
                byte[] bytes = encoding.GetBytes(item + "\0");
                if (pos + bytes.Length + charSize > limit) break;
                Buffer.BlockCopy(bytes, 0, buffer, pos, bytes.Length);
                pos += bytes.Length;
            }
            return pos / charSize == 0 ? 0 : pos / charSize - 1;
        }

        private static List<string> SectionLines(string section, string filePath)
        {
            IniSection s = Find(Read(filePath), section);
            return s == null ? new List<string>() : s.Lines.ConvertAll(kv => kv.Key == null ? kv.Value : kv.Key + "=" + kv.Value);
        }

        private static List<string> SectionNames(string filePath)
        {
            return Read(filePath).FindAll(s => s.Name != null).ConvertAll(s => s.Name);
        }

        /// <summary>The section's lines ("key=value"), each ended by NUL, then a final NUL.</summary>
        public static int GetPrivateProfileSection(string section, byte[] lpszReturnBuffer, int size, string filePath)
        {
            return CopyList(SectionLines(section, filePath), lpszReturnBuffer, size, Encoding.Default);
        }

        public static int GetPrivateProfileSectionW(string section, byte[] lpszReturnBuffer, int size, string filePath)
        {
            return CopyList(SectionLines(section, filePath), lpszReturnBuffer, size, Encoding.Unicode);
        }

        public static int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer, int size, string filePath)
        {
            return CopyList(SectionNames(filePath), lpszReturnBuffer, size, Encoding.Default);
        }

        public static int GetPrivateProfileSectionNamesW(byte[] lpszReturnBuffer, int size, string filePath)
        {
            return CopyList(SectionNames(filePath), lpszReturnBuffer, size, Encoding.Unicode);
        }

        // ---- other calls ----

        /// <summary>Creates an empty file "prefix(3 chars)XXXX.tmp" in the folder (unique 0) and returns its number.</summary>
        public static int GetTempFileName(string lpszPath, string lpPrefixString, int wUnique, StringBuilder lpTempFileName)
        {
            string prefix = (lpPrefixString ?? "").Length > 3 ? lpPrefixString.Substring(0, 3) : (lpPrefixString ?? "");
            int number = wUnique != 0 ? wUnique & 0xFFFF : (Environment.TickCount & 0xFFFF);
            for (int tries = 0; tries < 0x10000; tries++, number = (number + 1) & 0xFFFF)
            {
                if (number == 0) continue;
                string name = Path.Combine(lpszPath ?? "", prefix + number.ToString("X") + ".tmp");
                if (wUnique == 0)
                {
                    try { using (new FileStream(name, FileMode.CreateNew)) { } }
                    catch (IOException) { if (File.Exists(name)) continue; return 0; }
                    catch (UnauthorizedAccessException) { return 0; }
                }
                lpTempFileName.Length = 0;
                lpTempFileName.Append(name);
                return number;
            }
            return 0;
        }

        public static int GetTickCount()
        {
            return Environment.TickCount;
        }

        /// <summary>Writes the machine name into the buffer and sets nSize to its length; nonzero on success.</summary>
        public static int GetComputerName(ref string lpBuffer, ref int nSize)
        {
            return Copy(Environment.MachineName, ref lpBuffer, ref nSize, false);
        }

        /// <summary>
        /// Fills a preallocated Visual Basic string as the A functions do: the text, a NUL, the rest
        /// kept; nSize is the length without NUL (with it where withNul is set). 0 where it does not fit.
        /// </summary>
        internal static int Copy(string text, ref string lpBuffer, ref int nSize, bool withNul)
        {
            int capacity = Math.Min(nSize, (lpBuffer ?? "").Length);
            if (text.Length + 1 > capacity) { nSize = text.Length + 1; return 0; }
            lpBuffer = text + "\0" + lpBuffer.Substring(text.Length + 1);
            nSize = withNul ? text.Length + 1 : text.Length;
            return 1;
        }
    }
}
