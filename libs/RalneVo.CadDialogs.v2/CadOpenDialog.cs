// RalneVo.CadDialogs.v2: the product's own file and folder pickers, which no part of the tree
// holds. Written from what 035's MyOpenFile, MySaveFile and MyFolderDialog host.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RalneVo.CadDialogs.v2
{
    /// <summary>How the file list is shown.</summary>
    public enum ShellViewStyle { List, Thumbnails, Tile, Details, LargeIcon, SmallIcon }

    /// <summary>
    /// A file picker to put on a form: the folders and the files of the current folder that fit
    /// the chosen filter ("text|*.a;*.b|text|*.*", as FileDialog.Filter), a file-name box, the
    /// filter list and OK/Cancel. In save mode (SaveDialog) a name that does not exist is taken
    /// and DefaultExt is added when the name has no extension.
    /// </summary>
    public class CadOpenDialog : UserControl
    {
        public delegate void FileNameChangedHandler(string path);
        public delegate void FilterChangedHandler(int index);
        public delegate void ExceptionErrorHandler(Exception e);

        private readonly ToolStrip bar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly ToolStripButton btnUp = new ToolStripButton("..");
        private readonly ToolStripDropDownButton btnView = new ToolStripDropDownButton("=");
        private readonly ToolStripLabel lblFolder = new ToolStripLabel();
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly TableLayoutPanel bottom = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 62, ColumnCount = 3, RowCount = 2 };
        private readonly Label lblName = new Label { Text = "File name", Anchor = AnchorStyles.Left, AutoSize = true };
        private readonly Label lblType = new Label { Text = "File type", Anchor = AnchorStyles.Left, AutoSize = true };
        private readonly TextBox txtName = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox cmbFilter = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnOk = new Button { Text = "OK", Dock = DockStyle.Fill };
        private readonly Button btnCancel = new Button { Text = "Cancel", Dock = DockStyle.Fill };
        private readonly List<string[]> patterns = new List<string[]>();
        private string folder = "";
        private string filterItems = "";
        private int filterIndex = 1;
        private ShellViewStyle viewMode = ShellViewStyle.Details;
        private bool filling;

        public CadOpenDialog()
        {
            list.Columns.Add("Name", 220);
            list.Columns.Add("Size", 80, HorizontalAlignment.Right);
            list.Columns.Add("Date", 130);
            bar.Items.AddRange(new ToolStripItem[] { btnUp, btnView, lblFolder });
            foreach (ShellViewStyle v in new[] { ShellViewStyle.List, ShellViewStyle.Thumbnails, ShellViewStyle.Tile, ShellViewStyle.Details })
            {
                ShellViewStyle mode = v;
                btnView.DropDownItems.Add(v.ToString(), null, (s, e) => ViewMode = mode);
            }
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
            bottom.Controls.Add(lblName, 0, 0); bottom.Controls.Add(txtName, 1, 0); bottom.Controls.Add(btnOk, 2, 0);
            bottom.Controls.Add(lblType, 0, 1); bottom.Controls.Add(cmbFilter, 1, 1); bottom.Controls.Add(btnCancel, 2, 1);
            Controls.Add(list);
            Controls.Add(bottom);
            Controls.Add(bar);
            btnUp.Click += (s, e) => { string up = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar)); if (!string.IsNullOrEmpty(up)) OpenFolder(up); };
            list.SelectedIndexChanged += (s, e) =>
            {
                if (list.SelectedItems.Count == 0 || list.SelectedItems[0].Tag is DirectoryInfo) return;
                txtName.Text = list.SelectedItems[0].Text;
            };
            list.ItemActivate += (s, e) =>
            {
                if (list.SelectedItems.Count == 0) return;
                if (list.SelectedItems[0].Tag is DirectoryInfo d) OpenFolder(d.FullName); else Confirm();
            };
            txtName.TextChanged += (s, e) => { if (!filling) EventFileNameChanged?.Invoke(FullName()); };
            txtName.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; Confirm(); } };
            cmbFilter.SelectedIndexChanged += (s, e) =>
            {
                if (filling) return;
                filterIndex = cmbFilter.SelectedIndex + 1;
                Fill();
                EventFilterChanged?.Invoke(filterIndex);
            };
            btnOk.Click += (s, e) => Confirm();
            btnCancel.Click += (s, e) => ClickCancelButton?.Invoke(this, EventArgs.Empty);
        }

        public event FileNameChangedHandler EventFileNameChanged;
        public event FileNameChangedHandler EventFolderNameChanged;
        public event FilterChangedHandler EventFilterChanged;
        public event ExceptionErrorHandler ExceptionError;
        /// <summary>OK pressed (or a file chosen by double click or Enter) with the full path.</summary>
        public event FileNameChangedHandler ClickOpenButton;
        public event EventHandler ClickCancelButton;

        #region settings
        public bool SaveDialog { get; set; }
        public string DefaultExt { get; set; } = "";
        public bool ShowHelpButton { get; set; }
        public bool ShowPlaceToolBar { get; set; }
        public bool IsTrace { get; set; }
        public string TraceCategory { get; set; }
        public string FileNameLabel { get => lblName.Text; set => lblName.Text = value; }
        public string FileTypeLabel { get => lblType.Text; set => lblType.Text = value; }
        public string OkCaption { get => btnOk.Text; set => btnOk.Text = value; }
        public string CancelCaption { get => btnCancel.Text; set => btnCancel.Text = value; }
        public bool EnableOkBtn { get => btnOk.Enabled; set => btnOk.Enabled = value; }

        /// <summary>Tool tips of the tool bar buttons (up, view), separated by ";" or "|".</summary>
        public string ToolBarCaptionToolTip
        {
            get => string.Join(";", bar.Items.Cast<ToolStripItem>().Select(i => i.ToolTipText));
            set { string[] t = SplitList(value); for (int i = 0; i < t.Length && i < 2; i++) bar.Items[i].ToolTipText = t[i]; }
        }

        /// <summary>Captions of the view menu (list, thumbnails, tiles, details), separated by ";" or "|".</summary>
        public string ViewMenuItemsCaption
        {
            get => string.Join(";", btnView.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            set { string[] t = SplitList(value); for (int i = 0; i < t.Length && i < btnView.DropDownItems.Count; i++) btnView.DropDownItems[i].Text = t[i]; }
        }

        public ShellViewStyle ViewMode
        {
            get => viewMode;
            set
            {
                viewMode = value;
                list.View = value == ShellViewStyle.Details ? View.Details : value == ShellViewStyle.Tile ? View.Tile
                    : value == ShellViewStyle.Thumbnails || value == ShellViewStyle.LargeIcon ? View.LargeIcon
                    : value == ShellViewStyle.SmallIcon ? View.SmallIcon : View.List;
            }
        }

        public string FilterItems
        {
            get => filterItems;
            set
            {
                filterItems = value ?? "";
                patterns.Clear();
                filling = true;
                cmbFilter.Items.Clear();
                string[] parts = filterItems.Split('|');
                for (int i = 0; i + 1 < parts.Length; i += 2)
                {
                    cmbFilter.Items.Add(parts[i]);
                    patterns.Add(parts[i + 1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray());
                }
                filling = false;
                FilterIndex = filterIndex;
            }
        }

        /// <summary>The chosen filter, from 1 as in FileDialog.</summary>
        public int FilterIndex
        {
            get => filterIndex;
            set
            {
                filterIndex = value;
                filling = true;
                cmbFilter.SelectedIndex = value >= 1 && value <= cmbFilter.Items.Count ? value - 1 : cmbFilter.Items.Count > 0 ? 0 : -1;
                filling = false;
                Fill();
            }
        }

        public string InitialDirectory { get => folder; set => OpenFolder(value); }

        /// <summary>The full path of the chosen file (a bare name is taken in the current folder).</summary>
        public string FileName
        {
            get => FullName();
            set
            {
                string v = value ?? "";
                string dir = v.Length > 0 ? Path.GetDirectoryName(v) : "";
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir)) OpenFolder(dir);
                filling = true;
                txtName.Text = Path.GetFileName(v);
                filling = false;
            }
        }
        #endregion

        private static string[] SplitList(string s) =>
            (s ?? "").Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToArray();

        private string FullName()
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0) return "";
            string path = Path.IsPathRooted(name) ? name : Path.Combine(folder, name);
            if (SaveDialog && !string.IsNullOrEmpty(DefaultExt) && !Path.HasExtension(path)) path += "." + DefaultExt.TrimStart('.');
            return path;
        }

        private void OpenFolder(string dir)
        {
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return;
            folder = Path.GetFullPath(dir);
            lblFolder.Text = folder;
            Fill();
            EventFolderNameChanged?.Invoke(folder);
        }

        /// <summary>Whether a file name fits the chosen filter ("*" and "?" wildcards, case ignored).</summary>
        private bool Fits(string name)
        {
            int i = filterIndex - 1;
            if (i < 0 || i >= patterns.Count) return true;
            return patterns[i].Any(p => System.Text.RegularExpressions.Regex.IsMatch(name,
                "^" + System.Text.RegularExpressions.Regex.Escape(p).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase));
        }

        private void Fill()
        {
            if (folder.Length == 0) return;
            list.BeginUpdate();
            list.Items.Clear();
            try
            {
                var d = new DirectoryInfo(folder);
                foreach (DirectoryInfo sub in d.GetDirectories().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase))
                    list.Items.Add(new ListViewItem(new[] { sub.Name, "", sub.LastWriteTime.ToString("g") }) { Tag = sub });
                foreach (FileInfo f in d.GetFiles().Where(x => Fits(x.Name)).OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase))
                    list.Items.Add(new ListViewItem(new[] { f.Name, (f.Length / 1024 + 1) + " KB", f.LastWriteTime.ToString("g") }) { Tag = f });
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(IsTrace, ex.Message, TraceCategory);
                ExceptionError?.Invoke(ex);
            }
            finally { list.EndUpdate(); }
        }

        private void Confirm()
        {
            string path = FullName();
            if (path.Length == 0 || !btnOk.Enabled) return;
            if (Directory.Exists(path)) { OpenFolder(path); txtName.Text = ""; return; }
            if (!SaveDialog && !File.Exists(path)) { ExceptionError?.Invoke(new FileNotFoundException(path, path)); return; }
            ClickOpenButton?.Invoke(path);
        }

        /// <summary>
        /// When path names a Windows shortcut (.lnk), replaces it with the shortcut's target (the
        /// local path its LinkInfo holds); other paths stay as they are.
        /// </summary>
        public static void ResolveShortCut(ref string path)
        {
            if (string.IsNullOrEmpty(path) || !path.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase) || !File.Exists(path)) return;
            try
            {
                byte[] b = File.ReadAllBytes(path);
                if (b.Length < 0x4C || BitConverter.ToInt32(b, 0) != 0x4C) return;
                int flags = BitConverter.ToInt32(b, 0x14), pos = 0x4C;
                if ((flags & 1) != 0) pos += 2 + BitConverter.ToUInt16(b, pos);
                if ((flags & 2) == 0) return;
                int baseOffset = BitConverter.ToInt32(b, pos + 16), end = pos + baseOffset;
                while (end < b.Length && b[end] != 0) end++;
                string target = Encoding.Default.GetString(b, pos + baseOffset, end - pos - baseOffset);
                if (target.Length > 0) path = target;
            }
            catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is UnauthorizedAccessException) { }
        }
    }

    /// <summary>A folder picker to put on a form: the folder tree, a new-folder button and OK/Cancel.</summary>
    public class CadFolderBrowser : UserControl
    {
        public delegate void ChangeFolderEventHandler(string path);

        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, PathSeparator = Path.DirectorySeparatorChar.ToString() };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnOk = new Button { Text = "OK" };
        private readonly Button btnCancel = new Button { Text = "Cancel" };
        private readonly Button btnNew = new Button { Text = "New Folder", AutoSize = true };

        public CadFolderBrowser()
        {
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk, btnNew });
            Controls.Add(tree);
            Controls.Add(buttons);
            foreach (string root in Directory.GetLogicalDrives()) tree.Nodes.Add(Node(root));
            tree.BeforeExpand += (s, e) => FillNode(e.Node);
            tree.AfterSelect += (s, e) => ChangedPath?.Invoke(SelectedPath);
            btnOk.Click += (s, e) => ClickOKButton?.Invoke(this, EventArgs.Empty);
            btnCancel.Click += (s, e) => ClickCancelButton?.Invoke(this, EventArgs.Empty);
            btnNew.Click += (s, e) => NewFolder();
        }

        public event ChangeFolderEventHandler ChangedPath;
        public event EventHandler ClickOKButton;
        public event EventHandler ClickCancelButton;

        public string OkCaption { get => btnOk.Text; set => btnOk.Text = value; }
        public string CancelCaption { get => btnCancel.Text; set => btnCancel.Text = value; }
        public string NewFolderCaption { get => btnNew.Text; set => btnNew.Text = value; }
        public bool ShowNewFolderButton { get => btnNew.Visible; set => btnNew.Visible = value; }

        /// <summary>The chosen folder; setting it opens the tree down to it.</summary>
        public string SelectedPath
        {
            get => tree.SelectedNode?.Tag as string ?? "";
            set
            {
                if (string.IsNullOrEmpty(value) || !Directory.Exists(value)) return;
                string full = Path.GetFullPath(value);
                TreeNodeCollection nodes = tree.Nodes;
                TreeNode found = null;
                while (true)
                {
                    TreeNode next = nodes.Cast<TreeNode>().Where(n => IsUnder(full, (string)n.Tag)).OrderByDescending(n => ((string)n.Tag).Length).FirstOrDefault();
                    if (next == null) break;
                    found = next;
                    if (string.Equals(((string)next.Tag).TrimEnd(Path.DirectorySeparatorChar), full.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase)) break;
                    FillNode(next);
                    next.Expand();
                    nodes = next.Nodes;
                }
                if (found != null) tree.SelectedNode = found;
            }
        }

        private static bool IsUnder(string path, string dir)
        {
            string d = dir.TrimEnd(Path.DirectorySeparatorChar);
            return path.Equals(d, StringComparison.OrdinalIgnoreCase) || path.StartsWith(d + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) || d.Length == 0;
        }

        private static TreeNode Node(string dir)
        {
            string name = Path.GetFileName(dir.TrimEnd(Path.DirectorySeparatorChar));
            var n = new TreeNode(string.IsNullOrEmpty(name) ? dir : name) { Tag = dir };
            n.Nodes.Add(new TreeNode());
            return n;
        }

        private static void FillNode(TreeNode n)
        {
            if (n.Nodes.Count != 1 || n.Nodes[0].Tag != null) return;
            n.Nodes.Clear();
            try
            {
                foreach (string d in Directory.GetDirectories((string)n.Tag).OrderBy(x => x, StringComparer.OrdinalIgnoreCase)) n.Nodes.Add(Node(d));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) { }
        }

        private void NewFolder()
        {
            string parent = SelectedPath;
            if (parent.Length == 0) return;
            string name = NewFolderCaption;
            for (int i = 2; Directory.Exists(Path.Combine(parent, name)); i++) name = NewFolderCaption + " (" + i + ")";
            string made = Directory.CreateDirectory(Path.Combine(parent, name)).FullName;
            TreeNode node = Node(made);
            tree.SelectedNode.Nodes.Add(node);
            tree.SelectedNode = node;
        }
    }
}
