/*
 * Converts the tool-path files picked in the list between the VER_2.0, VER_3.0 and VER_4.0 formats
 * and writes each result to a path chosen by the files-mode combo. Convert_Click reads each listed
 * file, hands its lines to ConvertedStringsFile, and writes whatever non-empty array comes back.
 * Only lines inside SIDE#…}SIDE blocks are passed through the code converters, chained by
 * direction: down-conversions go through 4→3 and then 3→2, up-conversions through 2→3 and then
 * 3→4. Every converter appends to the shared _report list, which is shown in textBox1 once all
 * files are done. CompileHashTable must run before any conversion because the 2↔3 line converters
 * read tableConversion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using RalneVo.ClassLibraries;
using System.Text;

namespace LormeBex32ToLanleRio
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Values match the item order of cmbFilesMode set in the designer (overwrite, copy
        /// alongside, subfolder), and GetNameDest switches on the selected index.
        /// </summary>
        const int SAME_FILE = 0;
        const int SAME_FOLDER = 1;
        const int DIFF_FOLDER = 2;

        /// <summary>
        /// Both version combos are filled in this order, so a higher SelectedIndex means a newer
        /// version; ConvertedStringsFile relies on that to pick the direction.
        /// </summary>
        const string VER2 = "VER_2.0";
        const string VER3 = "VER_3.0";
        const string VER4 = "VER_4.0";

        /// <summary>
        /// The first-line headers written for VER2 output and matched in newer input; only the
        /// version segment differs.
        /// </summary>
        const string HEADER_TCN_LORMEBEX32 = "TPA\\ALBATROS\\EDICAD\\01.00:";
        const string HEADER_TCN_LANLERIO = "TPA\\ALBATROS\\EDICAD\\02.00:";

        /// <summary>
        /// Texts starting with "!n" are passed to _lang.GetMessage, and the $1/$2 placeholders in
        /// the result are filled with the old and new codes.
        /// </summary>
        const string MSG_10_CONV_FILE = "!10 Conversione File: ";
        const string MSG_11_NO_CONV = "!11 Nessuna Conversione Necessaria.";
        const string MSG_12_CONV_CODE = "!12 Convertito codice $1 in $2.";
        const string MSG_13_TG_IN = "!13Aggiunto parametro 8048=1 tangente in ingresso.";
        const string MSG_14_OPEN_TITLE = "!14Scegli i file da convertire";
        const string MSG_16_REMOVED_CODE = "!16Rimosso codice";


        /// <summary>
        /// Maps each VER2 code prefix (key) to its VER3 counterpart (value); filled by
        /// CompileHashTable and read in both directions.
        /// </summary>
        Hashtable tableConversion;
        /// <summary>
        /// Conversion report for one Convert click; recreated at the start of every click so old
        /// entries do not carry over.
        /// </summary>
        List<string> _report;
        TpaLanguage _lang;

        /// <summary>
        /// Stops early when the language file is missing: a message box is shown and the current
        /// thread is aborted before _lang is created or the combos are filled.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            if (System.IO.File.Exists(TpaIni.GetDirLanguage() + @"\LormeBex32ToLanleRio.xmlng") == false)
            {
                MessageBox.Show("Can't find language file: " + TpaIni.GetDirLanguage() + @"\LormeBex32ToLanleRio.xmlng");
                System.Threading.Thread.CurrentThread.Abort();
                return;
            }

            _lang = new TpaLanguage();
            _lang.OpenRead(this.GetType().Namespace);
            _lang.ApplyMessagesToForm(this);                        
            // Each file-mode item is replaced by what _lang returns for its "!n" text; the item
            // order, and with it the SAME_FILE/SAME_FOLDER/DIFF_FOLDER indexes, stays the same.
            for (int i = 0; i < cmbFilesMode.Items.Count; i++)
            {
                cmbFilesMode.Items[i] = _lang.GetMessage((string)cmbFilesMode.Items[i]);
            }
            

            // Both combos start on VER2, so source and destination are equal until the user
            // changes one; Convert then writes nothing for any file.
            cmbSourceVersion.Items.Add(VER2);
            cmbSourceVersion.Items.Add(VER3);
            cmbSourceVersion.Items.Add(VER4);
            cmbSourceVersion.SelectedIndex = 0;
            cmbDestinationVersion.Items.Add(VER2);
            cmbDestinationVersion.Items.Add(VER3);
            cmbDestinationVersion.Items.Add(VER4);
            cmbDestinationVersion.SelectedIndex = 0;
            cmbFilesMode.SelectedIndex = DIFF_FOLDER;
            // Must stay after the combos are set up and before any Convert click, since
            // ConvertLineFrom2To3/3To2 enumerate tableConversion.
            CompileHashTable();
        }

        private void Empty_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
        }

        /// <summary>
        /// Adds each chosen file that exists to the list; the same file chosen twice is listed
        /// twice and converted twice.
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = _lang.GetMessage(MSG_14_OPEN_TITLE);
            openDialog.Filter = "LormeBex32 File (*.TCN)|*.TCN|LormeBex32 Macro (*.TMCR)|*.TMCR";
            openDialog.Multiselect = true;
            openDialog.InitialDirectory = TpaIni.GetDirProduct();
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                
                foreach (string fileNameOrig in openDialog.FileNames)
                {
                    if (File.Exists(fileNameOrig))
                    {
                        FileInfo fileInfo = new FileInfo(fileNameOrig);
                        ListViewItem listViewItem = new ListViewItem();
                        // The item Name holds the full path that Convert_Click reads back, while
                        // Text shows only the file name.
                        listViewItem.Name = fileInfo.FullName;
                        listViewItem.Text = fileInfo.Name;
                        listView1.Items.Add(listViewItem); 
                    }
               }
            }
        }

        /// <summary>
        /// Converts every listed file that still exists on disk and writes the converted lines to
        /// the path chosen by GetNameDest.
        /// </summary>
        private void Convert_Click(object sender, EventArgs e)
        {
            _report = new List<string>();
            // Clears the report box right away, before any file is processed.
            textBox1.Lines = _report.ToArray();

            string fileNameOrig, fileNameDest;
            string[] fileNewLines;

            foreach(ListViewItem listViewItem in listView1.Items)
            {                
                if(File.Exists(listViewItem.Name) )
                {
                    fileNameOrig = listViewItem.Name;
                    // The destination is computed before converting; in overwrite mode it equals
                    // the source, which is safe because ReadFile has fully read the file before
                    // the delete below.
                    fileNameDest = GetNameDest(fileNameOrig);
                    fileNewLines = ConvertedFile(fileNameOrig);
                    // No lines means no conversion was needed: nothing is written for this file.
                    if (fileNewLines.Length == 0)
                        continue;

                    // Deleting first makes the appending writer below start from an empty file.
                    if (File.Exists(fileNameDest))
                    {
                        File.Delete(fileNameDest);
                    }
                    FileInfo fileInfo = new FileInfo(fileNameDest);
                    if (!Directory.Exists(fileInfo.DirectoryName))
                    {
                        Directory.CreateDirectory(fileInfo.DirectoryName);
                    }

                    // Writes with Encoding.Default, the same encoding ReadFile uses, so the
                    // characters are kept as they were read.
                    StreamWriter f = new StreamWriter(fileNameDest, true, Encoding.Default);
                    try
                    {

                        foreach (string newLine in fileNewLines)
                        {
                            f.WriteLine(newLine);
                        }
                        // Each output ends with one extra blank line, even though
                        // ConvertedStringsFile drops blank lines from the input.
                        f.WriteLine();
                        f.Close();
                    }
                    finally
                    {
                        if (f != null)
                            f.Dispose();
                    }
                    
                }
            }

            textBox1.Lines = _report.ToArray();
        }

        /// <summary>
        /// Builds the converted line list for one file and logs to _report as it goes. Returns an
        /// empty array only when source and destination versions are equal, which Convert_Click
        /// treats as nothing to write. The first line is handled as the header; every later line is
        /// trimmed, and blank results are dropped.
        /// </summary>
        private string[] ConvertedStringsFile(string[] file, string fileName)
        {
            bool inCodes = false;
            string actualLine;
            List<string> strConvert = new List<string>();

            _report.Add(_lang.GetMessage(MSG_10_CONV_FILE) + fileName);
            // Report count just after this file's heading; if nothing is added by the end, the "no
            // conversion" note is appended.
            int numLineCurrent = _report.Count;

            // Same selection in both combos means nothing to convert: a message box is shown once
            // per listed file, and the empty array returned here makes Convert_Click skip the
            // write.
            if (cmbDestinationVersion.SelectedItem == cmbSourceVersion.SelectedItem)
            {
                MessageBox.Show(_lang.GetMessage("!11NoConverionNeeded"));
                return strConvert.ToArray();
            }

            // Only a conversion to VER2 rewrites the header. The whole first line is upper-cased
            // when it holds the LanleRio header, e.g. "...\EDICAD\02.00:" becomes
            // "...\EDICAD\01.00:". Other destinations copy the header as is.
            if ((string)cmbDestinationVersion.SelectedItem == VER2)
            {
                actualLine = file[0];
                if (actualLine.ToUpperInvariant().Contains(HEADER_TCN_LANLERIO))
                {
                    actualLine = actualLine.ToUpperInvariant().Replace(HEADER_TCN_LANLERIO, HEADER_TCN_LORMEBEX32);
                }
                strConvert.Add(actualLine);
            }
            else
            {
                strConvert.Add(file[0]);
            }


            
            
            
            
            for (int numLine = 1; numLine < file.Length; numLine++)
            {
                
                // Reset for each line; only a converter that removes a code sets it, and it then
                // affects only the lines right after that one.
                bool deleteAllNextProfile = false;
                
                actualLine = file[numLine];
                actualLine = actualLine.Trim();
                if ((string)cmbSourceVersion.SelectedItem == VER4 && numLine < 6 &&
                    (actualLine.ToUpperInvariant().Contains("CODE=") || actualLine.ToUpperInvariant().Contains("TCN VERSION=")))
                {
                    continue;
                }

                // Block markers are copied as they are and switch inCodes, so only lines between
                // "SIDE#…" and "}SIDE" reach the code converters.
                if (actualLine.ToUpperInvariant().StartsWith("SIDE#"))
                {
                    inCodes = true;
                    strConvert.Add(actualLine);
                    continue;
                }
                else if (actualLine.ToUpperInvariant().StartsWith("}SIDE"))
                {
                    inCodes = false;
                    strConvert.Add(actualLine);
                    continue;
                }
                // Direction comes from combo indexes. Examples: VER4→VER2 runs 4To3 and then 3To2;
                // VER3→VER2 runs only 3To2; VER2→VER4 runs 2To3 and then 3To4; VER3→VER4 runs only
                // 3To4.
                if (cmbSourceVersion.SelectedIndex > cmbDestinationVersion.SelectedIndex)
                {
                    if ((string)cmbSourceVersion.SelectedItem == VER4)
                    {
                        actualLine = inCodes ? ConvertSpecialCodesFrom4To3(actualLine, ref deleteAllNextProfile) : actualLine;
                    }
                    if ((string)cmbDestinationVersion.SelectedItem == VER2)
                    {
                        actualLine = inCodes ? ConvertLineFrom3To2(actualLine) : actualLine;
                        actualLine = inCodes ? ConvertSpecialCodesFrom3To2(actualLine, ref deleteAllNextProfile) : actualLine;
                    }
                }
                else 
                {
                    if ((string)cmbSourceVersion.SelectedItem == VER2)
                    {
                        actualLine = inCodes ? ConvertLineFrom2To3(actualLine) : actualLine;
                        actualLine = inCodes ? ConvertSpecialCodesFrom2To3(actualLine, ref deleteAllNextProfile) : actualLine;
                    }
                    if ((string)cmbDestinationVersion.SelectedItem == VER4)
                    {
                        actualLine = inCodes ? ConvertSpecialCodesFrom3To4(actualLine, ref deleteAllNextProfile) : actualLine;
                    }
                }
                // After a removed code, the raw lines that follow and contain "::WTa" or "::WTl"
                // are skipped without being checked for SIDE markers or converted.
                if (deleteAllNextProfile)
                {
                    while (file[numLine + 1].Contains("::WTa") || file[numLine + 1].Contains("::WTl"))
                    {
                        numLine++;
                    }
                }
                
                // Removed codes come back as empty strings, and so do blank input lines after
                // Trim; neither is written out.
                if (!string.IsNullOrEmpty(actualLine))
                {
                    strConvert.Add(actualLine);
                }
            }
            if (_report.Count == numLineCurrent)
            {
                _report.Add("    " + _lang.GetMessage(MSG_11_NO_CONV));
            }
            return strConvert.ToArray();
        }

        /// <summary>
        /// Checks run in order and the first match wins: a W#91 line with #9515=1 or with #41=1 is
        /// removed together with its following profile lines, whatever the 5-axis box says.
        /// </summary>
        private String ConvertSpecialCodesFrom3To4(String actualLine, ref bool deleteAllNextProfile)
        {
            if (actualLine.Contains("W#91") && actualLine.Contains("#9515=1"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1","W#91-CNC90"));
                deleteAllNextProfile = true;
                return actualLine;
            }
            if (actualLine.Contains("W#91") && actualLine.Contains("#41=1"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#91-4AX"));
                deleteAllNextProfile = true;
                return actualLine;
            }
            // Only with the 5-axis box ticked, a W#91 line with #9513=1 becomes W#203, with #41
            // forced to 1 and #47 values 0 or 2 set to 1, e.g. "W#91 … #47=2" → "W#203 … #47=1".
            if (chk5Ax.Checked && actualLine.Contains("W#91") && actualLine.Contains("#9513=1"))
            {
                actualLine = actualLine.Replace("W#91", "W#203");
                actualLine = actualLine.Replace("#41=0", "#41=1");
                actualLine = actualLine.Replace("#47=0", "#47=1");
                actualLine = actualLine.Replace("#47=2", "#47=1");
                
                string msg = _lang.GetMessage(MSG_12_CONV_CODE);
                msg = msg.Replace("$1", "W#91");
                msg = msg.Replace("$2", "W#203");
                _report.Add(msg);
                return actualLine;
            }
            return actualLine;
        }

        /// <summary>
        /// Same rules as ConvertSpecialCodesFrom3To4, but here each rule, the removals included,
        /// applies only when the 5-axis box is ticked; otherwise the line is returned unchanged.
        /// </summary>
        private String ConvertSpecialCodesFrom2To3(String actualLine, ref bool deleteAllNextProfile)
        {
            if (chk5Ax.Checked && actualLine.Contains("W#91") && actualLine.Contains("#9515=1"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#91-CNC90"));
                deleteAllNextProfile = true;
                return actualLine;
            }

            if (chk5Ax.Checked && actualLine.Contains("W#91") && actualLine.Contains("#41=1"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#91-4AX"));
                deleteAllNextProfile = true;
                return actualLine;
            }

            if (chk5Ax.Checked && actualLine.Contains("W#91") && actualLine.Contains("#9513=1"))
            {
                actualLine = actualLine.Replace("W#91", "W#203");
                actualLine = actualLine.Replace("#41=0", "#41=1");
                actualLine = actualLine.Replace("#47=0", "#47=1");
                actualLine = actualLine.Replace("#47=2", "#47=1");
                string msg = _lang.GetMessage(MSG_12_CONV_CODE);
                msg = msg.Replace("$1", "W#91");
                msg = msg.Replace("$2", "W#203");
                _report.Add(msg);
                return actualLine;
            }
            return actualLine;
        }

        /// <summary>
        /// Runs after ConvertLineFrom3To2 on the same line. W#1110 lines and W#1052 lines with
        /// #8535=1 are removed alone; W#204 and W#203 lines are removed together with their
        /// following profile lines.
        /// </summary>
        private String ConvertSpecialCodesFrom3To2(String actualLine, ref bool deleteAllNextProfile)
        {
            if (actualLine.Contains("W#1110"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#1110"));
                return actualLine;
            }
            if (actualLine.Contains("W#1052") && actualLine.Contains("#8535=1"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#1052"));
                return actualLine;
            }
            if (actualLine.Contains("W#204"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#204"));
                deleteAllNextProfile = true;
                return actualLine;
            }
            if (actualLine.Contains("W#203"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#203"));
                deleteAllNextProfile = true;
                return actualLine;
            }
            return actualLine;
        }

        /// <summary>
        /// Order matters: the W#4 test is first, and because it uses Contains it also matches any
        /// longer code whose text starts with W#4.
        /// </summary>
        private String ConvertSpecialCodesFrom4To3(String actualLine, ref bool deleteAllNextProfile)
        {
            if (actualLine.Contains("W#4"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#4"));
                return actualLine;
            }
            if (actualLine.Contains("W#1110") && !chk5Ax.Checked)
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#1110"));
                return actualLine;
            }
            if (actualLine.Contains("W#203") && !chk5Ax.Checked)
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#203"));
                deleteAllNextProfile = true;
                return actualLine;
            }
            // With the 5-axis box ticked, W#203 survives unless it carries #9518=1; with the box
            // unticked the test above has already removed every W#203.
            if (actualLine.Contains("W#203") && actualLine.Contains("#9518=1"))
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#203"));
                deleteAllNextProfile = true;
                return actualLine;
            }

            if (actualLine.Contains("W#204") && !chk5Ax.Checked)
            {
                actualLine = String.Empty;
                _report.Add("    " + _lang.GetMessage(MSG_16_REMOVED_CODE).Replace("$1", "W#204"));
                deleteAllNextProfile = true;
                return actualLine;
            }

            // W#205 and W#206 are renamed to W#91 in place; the rest of the line is kept.
            if (actualLine.Contains("W#205"))
            {
                actualLine = actualLine.Replace("W#205", "W#91");
                string msg = _lang.GetMessage(MSG_12_CONV_CODE);
                msg = msg.Replace("$1", "W#205");
                msg = msg.Replace("$2", "W#91");
                _report.Add(msg);
                return actualLine;
            }

            if (actualLine.Contains("W#206"))
            {
                actualLine = actualLine.Replace("W#206", "W#91");
                string msg = _lang.GetMessage(MSG_12_CONV_CODE);
                msg = msg.Replace("$1", "W#206");
                msg = msg.Replace("$2", "W#91");
                _report.Add(msg);
                return actualLine;
            }

            return actualLine;
        }

        /// <summary>
        /// Maps a VER2 code to VER3 using the first table key that the line starts with.
        /// </summary>
        private String ConvertLineFrom2To3(String actualLine)
        {
            String key, value;
            // Hashtable enumeration order does not follow insertion order, so when more than one
            // key is a prefix of a line, which entry is used is not fixed.
            foreach (DictionaryEntry item in tableConversion)
            {
                key = (string)item.Key;
                value = (string)item.Value;
                if (actualLine.StartsWith(key))
                {
                    // Replace changes every occurrence of the key in the line, not only the
                    // leading one.
                    actualLine = actualLine.Replace(key, value);
                    string msg = _lang.GetMessage(MSG_12_CONV_CODE);
                    msg = msg.Replace("$1", key);
                    msg = msg.Replace("$2", value);
                    _report.Add(msg);
                    // Lines that became W#2212 or W#2116 (from W#2208 or W#2115) get "#8048=1 "
                    // inserted before each "}W", and the extra report line notes it.
                    if (actualLine.StartsWith("W#2212") || actualLine.StartsWith("W#2116"))
                    {
                        actualLine = actualLine.Replace("}W", "#8048=1 }W");
                        _report.Add("    " + _lang.GetMessage(MSG_13_TG_IN));
                    }
                    break;
                }
            }
            return actualLine;
        }

        /// <summary>
        /// Reverse lookup: a line starting with a VER3 value is turned back into its VER2 key, with
        /// every occurrence in the line replaced.
        /// </summary>
        private String ConvertLineFrom3To2(String actualLine)
        {
            String key, value;
            foreach (DictionaryEntry item in tableConversion)
            {
                key = (string)item.Key;
                value = (string)item.Value;
                // W#2201 and W#2202 are skipped, so those codes stay as they are; W#2202 has two
                // keys in the table, so it has no single VER2 code to go back to.
                if (value != "W#2201" && value != "W#2202")
                {
                    if (actualLine.StartsWith(value))
                    {
                        actualLine = actualLine.Replace(value, key);
                        string msg = _lang.GetMessage(MSG_12_CONV_CODE);
                        msg = msg.Replace("$1", value);
                        msg = msg.Replace("$2", key);
                        _report.Add(msg);
                        break;
                    }
                }
            }
            return actualLine;
        }

        /// <summary>
        /// Reads the whole file first and then converts it, so the source can be deleted and
        /// rewritten in overwrite mode.
        /// </summary>
        private String[] ConvertedFile(String fileNameOrig)
        {
            string[] file = ReadFile(fileNameOrig);
            return ConvertedStringsFile(file, fileNameOrig);
        }
        /// <summary>
        /// Reads every line with Encoding.Default; an empty file gives an empty array.
        /// </summary>
        private string[] ReadFile(string fileNameOrig)
        {
            List<string> riga = new List<string>();
            using (StreamReader f = new StreamReader(fileNameOrig, System.Text.Encoding.Default))
            {
                while (!f.EndOfStream)
                {
                    riga.Add(f.ReadLine());
                }
                f.Close();
            }
            return riga.ToArray();
        }

        /// <summary>
        /// Builds the output path from the files-mode index and the destination version text; any
        /// other index falls back to the original path.
        /// </summary>
        private string GetNameDest(string fileNameOrig)
        {
            int filesMode = cmbFilesMode.SelectedIndex;
            int numLowLong2Extraction;
            int numLowLong;
            FileInfo fileInfo = new FileInfo(fileNameOrig);
            switch(filesMode)
            {
                case SAME_FILE: return fileNameOrig;
                case SAME_FOLDER:
                    // Puts the version text before the extension: "C:\p\a.TCN" with VER_3.0 gives
                    // "C:\p\aVER_3.0.TCN".
                    numLowLong = fileInfo.FullName.Length;
                    numLowLong2Extraction = numLowLong - fileInfo.Extension.Length;
                    return fileInfo.FullName.Substring(0, numLowLong2Extraction) + (string)cmbDestinationVersion.SelectedItem + fileInfo.Extension;
                case DIFF_FOLDER:
                    // Puts the file in a subfolder named after the version: "C:\p\a.TCN" gives
                    // "C:\p\VER_3.0\a.TCN"; Convert_Click creates the folder if it does not exist.
                    return fileInfo.DirectoryName + @"\" + (string)cmbDestinationVersion.SelectedItem + @"\" + fileInfo.Name;
                default: return fileNameOrig;
            }
        }

        /// <summary>
        /// Keys are VER2 codes and values VER3 codes; Hashtable.Add throws on a duplicate key, but
        /// the same value may appear under more than one key.
        /// </summary>
        private void CompileHashTable()
        {
            tableConversion = new Hashtable();
                                                             
	        tableConversion.Add("W#1024","W#1501");
	        tableConversion.Add("W#1025","W#1502");
	        tableConversion.Add("W#1026","W#1503");
	        tableConversion.Add("W#1053","W#1504");
	        tableConversion.Add("W#1150","W#1505");
	        tableConversion.Add("W#96","W#201");
	        tableConversion.Add("W#110","W#202");
	        tableConversion.Add("W#1028","W#1507");
	        tableConversion.Add("W#1029","W#1506");
	        tableConversion.Add("W#1035","W#1508");
	        tableConversion.Add("W#1036","W#1509");
	        tableConversion.Add("W#1037","W#1510");
	        tableConversion.Add("W#1038","W#1511");
            tableConversion.Add("W#1039", "W#1512");
            tableConversion.Add("W#2208", "W#2212");
            tableConversion.Add("W#2115", "W#2116");
            // Several keys map into W#2201/W#2202, which ConvertLineFrom3To2 skips; only
            // ConvertLineFrom2To3 uses these entries.
            tableConversion.Add("W#2301", "W#2201");
            tableConversion.Add("W#2303", "W#2202");
            tableConversion.Add("W#2203", "W#2202");
                                                            		
        }      
    }
}
