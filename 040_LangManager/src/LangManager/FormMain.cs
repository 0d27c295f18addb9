using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using LanguageConverter.Properties;
using RalneVo.ClassLibraries;

namespace LangManager
{
    /// <summary>
    /// The message-file editor: one row a message ID, one column a language of the file
    /// (&lt;tpalanguage&gt;&lt;language longName=".."&gt;&lt;message MsgID="N"&gt;text...). A cell left empty
    /// means the language lacks that message. Find goes through FindRow, the language folder
    /// through Settaggi.
    /// </summary>
    public partial class FormMain : Office2007Form
    {
        #region Variables
        private const string LANGUAGE = "language";
        private const string LONG_NAME = "longName";
        private const string MESS = "message";
        private const string M_ID = "MsgID";
        private const string FILTER = "Language files (*.xmlng)|*.xmlng|All files (*.*)|*.*";

        private readonly TpaLanguage _language = new TpaLanguage();
        private readonly DataGridView _grid = new DataGridView();
        private FindRow _findRow;
        private FindNextEventArgs _lastFind;
        private XmlDocument _document;
        private List<XmlElement> _languageNodes = new List<XmlElement>();
        private string _fileName = String.Empty;
        private string _fixDir = String.Empty;
        private string _lastDir = String.Empty;
        private bool _useFixDir;
        #endregion

        #region Constructor
        public FormMain(string file)
        {
            // The program's own texts come from LangManager.xmlng in the language folder, when
            // there is one; without it the forms keep their default texts.
            if (File.Exists(TpaIni.GetDirLanguage() + "\\LangManager.xmlng"))
                _language.OpenRead("LangManager");
            InitializeComponent();
            if (file.Length > 0)
                OpenFile(file);
        }

        private void InitializeComponent()
        {
            ToolStrip tools = new ToolStrip();
            tools.Items.Add(Tool("New", Resources.New_32x32, delegate { NewFile(); }));
            tools.Items.Add(Tool("Open", Resources.Open_32x32, delegate { OpenClick(); }));
            tools.Items.Add(Tool("Save", Resources.Save_32x32, delegate { SaveClick(false); }));
            tools.Items.Add(Tool("Save as", Resources.Export_32x32, delegate { SaveClick(true); }));
            tools.Items.Add(new ToolStripSeparator());
            tools.Items.Add(Tool("Add", Resources.Add_48x48, delegate { AddRow(); }));
            tools.Items.Add(Tool("Delete", Resources.Delete_48x48, delegate { DeleteRows(); }));
            tools.Items.Add(Tool("Find", Resources.Find_48x48, delegate { ShowFind(); }));
            tools.Items.Add(Tool("Find next", Resources.FindNext_48x48, delegate { if (_lastFind != null) Find(_lastFind); }));
            tools.Items.Add(new ToolStripSeparator());
            tools.Items.Add(Tool("Options", Resources.Options1_16x16, delegate { ShowSettings(); }));
            tools.Items.Add(Tool("Exit", Resources.Exit_16x16, delegate { Close(); }));

            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.Name = "grid";
            Controls.Add(_grid);
            Controls.Add(tools);
            ClientSize = new System.Drawing.Size(800, 500);
            Name = "FormMain";
            Text = "LangManager";
        }

        private static ToolStripButton Tool(string text, System.Drawing.Image image, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text, image, click);
            button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            return button;
        }
        #endregion

        #region Properties
        /// <summary>The table being edited: column 0 the ID, then one column a language.</summary>
        public DataGridView Grid
        {
            get { return _grid; }
        }

        public string FileName
        {
            get { return _fileName; }
        }
        #endregion

        #region File
        private void NewFile()
        {
            _document = new XmlDocument();
            _document.LoadXml("<tpalanguage><language longName=\"English\" ISOName=\"ENG\" code=\"0x09\" /></tpalanguage>");
            _fileName = String.Empty;
            FillGrid();
        }

        /// <summary>
        /// Reads every language of the file through Lang and lays its messages into the table.
        /// </summary>
        public void OpenFile(string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            _document = document;
            _fileName = file;
            _lastDir = Path.GetDirectoryName(Path.GetFullPath(file));
            FillGrid();
        }

        private void FillGrid()
        {
            _languageNodes = new List<XmlElement>();
            List<Lang> langs = new List<Lang>();
            foreach (XmlElement node in _document.DocumentElement.SelectNodes(LANGUAGE))
            {
                Lang lang = new Lang(node.GetAttribute(LONG_NAME));
                lang.AddMessagesToLang(node);
                langs.Add(lang);
                _languageNodes.Add(node);
            }

            _grid.Rows.Clear();
            _grid.Columns.Clear();
            _grid.Columns.Add("ID", "ID");
            _grid.Columns[0].ValueType = typeof(int);
            foreach (Lang lang in langs)
                _grid.Columns.Add(lang.LongName, lang.LongName);

            Dictionary<int, int> rowOfId = new Dictionary<int, int>();
            for (int col = 0; col < langs.Count; col++)
            {
                foreach (Message msg in langs[col].Messages)
                {
                    int row;
                    if (!rowOfId.TryGetValue(msg.ID, out row))
                    {
                        row = _grid.Rows.Add();
                        _grid.Rows[row].Cells[0].Value = msg.ID;
                        rowOfId.Add(msg.ID, row);
                    }
                    _grid.Rows[row].Cells[col + 1].Value = msg.Text;
                }
            }
            Text = "LangManager - " + _fileName;
        }

        /// <summary>
        /// Writes the table back into the languages of the file: each language gets the messages
        /// whose cell holds text, in the order of the rows. Rows without an ID are skipped.
        /// </summary>
        public void SaveFile(string file)
        {
            _grid.EndEdit();
            for (int col = 0; col < _languageNodes.Count; col++)
            {
                XmlElement node = _languageNodes[col];
                foreach (XmlNode msg in node.SelectNodes(MESS))
                    node.RemoveChild(msg);
                foreach (DataGridViewRow row in _grid.Rows)
                {
                    object id = row.Cells[0].Value, text = row.Cells[col + 1].Value;
                    if (id == null || text == null || text == DBNull.Value)
                        continue;
                    XmlElement msg = _document.CreateElement(MESS);
                    msg.SetAttribute(M_ID, Convert.ToInt32(id).ToString());
                    msg.InnerText = text.ToString();
                    node.AppendChild(msg);
                }
            }
            _document.Save(file);
            _fileName = file;
            Text = "LangManager - " + _fileName;
        }

        private string StartFolder()
        {
            if (_useFixDir)
                return _fixDir;
            return _lastDir.Length > 0 ? _lastDir : TpaIni.GetDirLanguage();
        }

        private void OpenClick()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = FILTER;
                dialog.InitialDirectory = StartFolder();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenFile(dialog.FileName);
            }
        }

        private void SaveClick(bool askName)
        {
            if (_document == null)
                return;
            string file = _fileName;
            if (askName || file.Length == 0)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = FILTER;
                    dialog.InitialDirectory = StartFolder();
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    file = dialog.FileName;
                }
            }
            SaveFile(file);
        }
        #endregion

        #region Rows
        /// <summary>Adds a row with the next free ID.</summary>
        private void AddRow()
        {
            if (_document == null)
                return;
            int max = 0;
            foreach (DataGridViewRow row in _grid.Rows)
                if (row.Cells[0].Value != null)
                    max = Math.Max(max, Convert.ToInt32(row.Cells[0].Value));
            int index = _grid.Rows.Add();
            _grid.Rows[index].Cells[0].Value = max + 1;
            _grid.CurrentCell = _grid.Rows[index].Cells[0];
        }

        private void DeleteRows()
        {
            foreach (DataGridViewRow row in _grid.SelectedRows)
                _grid.Rows.Remove(row);
        }
        #endregion

        #region Find and settings
        private void ShowFind()
        {
            if (_findRow == null)
            {
                _findRow = new FindRow(_language);
                _findRow.FindNext += new FindNextEventHandler(findRow_FindNext);
            }
            _findRow.Show(this);
        }

        private void findRow_FindNext(object sender, FindNextEventArgs e)
        {
            _lastFind = e;
            if (!Find(e))
                MessageBox.Show(this, e.Text, "LangManager");
        }

        /// <summary>
        /// Looks for the text in the cells after (or before, upwards) the current one, row by row,
        /// and makes the first cell that holds it current. False when none does.
        /// </summary>
        public bool Find(FindNextEventArgs e)
        {
            int cols = _grid.Columns.Count, count = _grid.Rows.Count * cols;
            if (count == 0)
                return false;
            StringComparison comparison = e.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int start = _grid.CurrentCell == null ? (e.DirectionDown ? -1 : count)
                : _grid.CurrentCell.RowIndex * cols + _grid.CurrentCell.ColumnIndex;
            int step = e.DirectionDown ? 1 : -1;
            for (int i = start + step; i >= 0 && i < count; i += step)
            {
                object value = _grid.Rows[i / cols].Cells[i % cols].Value;
                if (value != null && value.ToString().IndexOf(e.Text, comparison) >= 0)
                {
                    _grid.CurrentCell = _grid.Rows[i / cols].Cells[i % cols];
                    return true;
                }
            }
            return false;
        }

        private void ShowSettings()
        {
            using (Settaggi settings = new Settaggi(_language))
            {
                settings.UseFixDir = _useFixDir;
                settings.UseLastDir = !_useFixDir;
                settings.Folder = _fixDir;
                if (settings.ShowDialog(this) != DialogResult.OK)
                    return;
                _useFixDir = settings.UseFixDir;
                if (_useFixDir)
                    _fixDir = settings.Folder;
            }
        }
        #endregion
    }
}
