/*
 * Reads and rewrites a simple INI file in which section names and keys match regardless of case
 * and spaces. GetSection scans the file for a header and returns that section's non-blank,
 * non-comment lines, header first, each trimmed at both ends; GetValue looks keys up in that list.
 * SetValue rebuilds the whole file line by line, using GetSection's list to replace or insert the
 * key, or appending a new section at the end when none matches, and then overwrites the file.
 * Nothing is cached, so every call reads the file from disk again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ConfigFiles
{
    public class INIFile
    {
        string _File;

        /// <summary>
        /// Without createFile a missing file stays missing, and every later call then throws
        /// FileNotFoundException from File.ReadAllLines.
        /// </summary>
        public INIFile(string file, bool createFile = false)
        {
            if (createFile)
            {
                if(!File.Exists(file))
                {
                    var _FileInfo = new FileInfo(file);
                    _FileInfo.Create().Close();
                }
            }
            _File = file;
        }

        public List<string> GetSection(string section)
        {
            section = CheckSection(section).ToLower();

            List<string> _Items = new List<string>();
            bool _Found = false;

            foreach (string item in File.ReadAllLines(_File))
            {
                if (item.Length > 0)
                {
                    // Removes every space, not just those at the edges, so a header "[ Bar Code ]"
                    // matches the section "[barcode]"; tabs are kept.
                    string _Trimmed = item.Replace(" ", "");
                    if (_Trimmed.ToLower() == section)
                        _Found = true;
                    // The section ends at the next line that begins with '[' and ends with ']'; a
                    // section that is not found yields an empty list.
                    if (_Found && _Trimmed.Length > 0 && _Trimmed.ToLower() != section && _Trimmed.Substring(0, 1) == "[" && _Trimmed.Substring(_Trimmed.Length - 1, 1) == "]")
                        break;
                    // The header line passes this test too, so the list for a found section always
                    // starts with it.
                    if (_Found && !string.IsNullOrWhiteSpace(item) && _Trimmed.Substring(0, 1) != ";")
                        _Items.Add(ReplaceScpacesAtStartAndEnd(item));
                }
            }
            return _Items;
        }

        public string GetValue(string section, string key, bool convertValueToLower = false)
        {
            section = CheckSection(section).ToLower();
            key = key.ToLower();

            List<string> _Section = GetSection(section);

            foreach (string item in _Section)
            {
                if (item.Contains("=") && !item.Contains("[") && !item.Contains("]"))
                {
                    // Empty pieces are dropped and only the second piece is returned: "a=b=c"
                    // gives "b", while "a=" counts as no match. The first matching key wins.
                    string[] keyValue = item.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (keyValue[0].ToLower() == key && keyValue.Count() > 1)
                    {
                        if (convertValueToLower) keyValue[1] = keyValue[1].ToLower();
                        return keyValue[1];
                    }
                }
            }
            return null;
        }

        public void SetValue(string section, string key, string value, bool convertValueToLower = false)
        {
            section = CheckSection(section).ToLower();
            string _key = key.ToLower();
            bool _Found = false;
            // Einstellungen werden als Liste neu erstellt
            List<string> _Settings = new List<string>();
            string[] _Items;
            _Items = File.ReadAllLines(_File);
            if (_Items.Length > 0)
            {
                for (int i = 0; i < _Items.Length; i++)
                {
                    if (_Items[i].Length > 0)
                    {
                        // Same space-free, case-insensitive header match as in GetSection.
                        if (_Items[i].Replace(" ", "").ToLower() == section)
                        {// Section gefunden
                            _Found = true;
                            // The section is copied from GetSection's list, not from the raw
                            // lines. That list begins with the header (x = 0), has trimmed
                            // entries, and omits comment and blank lines, which are copied
                            // from the raw lines on the way.
                            List<string> _Section = GetSection(section);
                            int _Raw = i;
                            for (int x = 0; x < _Section.Count; x++)
                            {
                                // Moves _Raw to the raw line that holds entry x, so _Raw always
                                // points at the last raw line already handled.
                                if (x > 0) _Raw = CopySkippedLines(_Items, _Raw, _Settings);
                                string[] _keyValue = _Section[x].Split(new string[] { "=" }, StringSplitOptions.None);
                                // Entry 0 is the header, whose "[...]" text never equals a key.
                                if (_keyValue[0].ToLower() == _key)
                                {
                                    if (convertValueToLower) _Settings.Add(_key + "=" + value.ToLower());
                                    else _Settings.Add(key + "=" + value);
                                    // The outer loop resumes after the replaced line and copies
                                    // the rest of the file unchanged.
                                    i = _Raw;
                                    break;
                                }
                                else
                                {
                                    _Settings.Add(_Section[x]); // Den rest einfach zur Liste hinzufügen
                                    // When no entry matches, the key goes directly after the
                                    // section's last entry; comment or blank lines after that
                                    // entry are then copied by the outer loop.
                                    if (x == _Section.Count - 1 && _keyValue[0].ToLower() != _key) // Letzte Section, und Key nicht vorhanden
                                    {
                                        // Key wurde nicht gefunden erstelle einen neuen
                                        if (convertValueToLower) _Settings.Add(_key + "=" + value.ToLower());
                                        else _Settings.Add(key + "=" + value);
                                        i = _Raw;
                                        break;
                                    }// else continue
                                }
                            }
                        }
                        else
                        {
                            _Settings.Add(_Items[i]);
                            if (i == _Items.Length - 1 && _Items[i].Replace(" ", "").ToLower() != section)
                            {// falls ini-Datei nicht im Zeilenvorschub endet
                                if (!_Found)
                                {// Falls die Section nicht gefunden wurde
                                    // Reached at the last raw line without finding the section:
                                    // WriteLine(null) writes an empty separator line before the
                                    // new section is appended.
                                    _Settings.Add(null);
                                    _Settings = CreateSection(_Settings, section, value, key, convertValueToLower);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        _Settings.Add(_Items[i]);
                        // When the file already ends with a blank line, the new section follows it
                        // without another separator.
                        if (!_Found && i+1 == _Items.Length)
                        {// falls Section nicht gefunden wurde
                            _Settings = CreateSection(_Settings, section, value, key, convertValueToLower);
                            break;
                        }
                    }
                }
            }
            else
                _Settings = CreateSection(_Settings, section, value, key, convertValueToLower);

            // StreamWriter truncates the file, so the rebuilt list replaces the whole content.
            StreamWriter _UpdatedFile = new StreamWriter(_File);
            foreach (string Item in _Settings)
                _UpdatedFile.WriteLine(Item);
            _UpdatedFile.Close();
        }

        private int CopySkippedLines(string[] items, int index, List<string> settings)
        {
            // Moves to the next line that GetSection keeps, copying comment and blank lines.
            index++;
            // These tests match GetSection's filter, so for an entry x > 0 the loop stops at that
            // entry's line before the array ends.
            while (string.IsNullOrWhiteSpace(items[index]) || items[index].Replace(" ", "").Substring(0, 1) == ";")
                settings.Add(items[index++]);
            return index;
        }

        private string CheckSection(string section)
        {
            // Wraps only when neither bracket is present: "BarCode" becomes "[BarCode]", while
            // "[BarCode" is left as it is; an empty name throws from Substring.
            if (section.Substring(0, 1) != "[" && section.Substring(section.Length - 1, 1) != "]")
                section = "[" + section + "]";
            return section;
        }

        private string ReplaceScpacesAtStartAndEnd(string item)
        {
            // For key=value lines each side is trimmed separately, so " Log Level = Info " becomes
            // "Log Level=Info"; spaces inside the key remain.
            if (item.Contains("=") && !item.Contains("[") && !item.Contains("]"))
            {
                string[] _keyValue = item.Split(new string[] { "=" }, StringSplitOptions.None);
                return ReplaceScpacesAtStartAndEnd(_keyValue[0]) + "=" + ReplaceScpacesAtStartAndEnd(_keyValue[1]); ;
            }

            string _Item = item;

            // Finds the first non-space character; a line made only of spaces comes back
            // unchanged.
            for (int i = 0; i < item.Length; i++)
            {
                if (item.Substring(i, 1) != " ")
                {
                    _Item = item.Substring(i, item.Length - i);
                    break;
                }
            }
            for (int i = 0; i < _Item.Length; i++)
            {
                if (_Item.Substring(_Item.Length - i - 1, 1) != " ")
                {
                    _Item = _Item.Substring(0, _Item.Length - i);
                    break;
                }
            }
            return _Item;
        }

        private List<string> CreateSection(List<string> newSettings, string section, string value, string key, bool convertValueToLower)
        {
            // Appends the header and a single key line; the key is lowercased only when the value
            // is.
            string _key = key.ToLower();
            newSettings.Add(section);
                if (convertValueToLower)
                    newSettings.Add(_key + "=" + value.ToLower());
                else
                    newSettings.Add(key + "=" + value);
            return newSettings;
        }
    }
}
