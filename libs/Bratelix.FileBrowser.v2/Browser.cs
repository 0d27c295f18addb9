// The suite's file browser control (Bratelix.FileBrowser.v2): a folder tree beside the list of the
// files of the chosen folder. Only the members the suite's files use.
using System.IO;
using System.Windows.Forms;

namespace Bratelix.FileBrowser.v2
{
    public class Browser : SplitContainer
    {
        private readonly TreeView folders = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly ListView files = new ListView { Dock = DockStyle.Fill, MultiSelect = false, HideSelection = false };
        private string folder = "";

        public Browser()
        {
            Panel1.Controls.Add(folders);
            Panel2.Controls.Add(files);
            folders.AfterSelect += (s, e) => ShowFiles((string)e.Node.Tag);
        }

        /// <summary>The folder shown: its subfolders in the tree, its files in the list.</summary>
        public string Folder
        {
            get { return folder; }
            set
            {
                folder = value ?? "";
                folders.Nodes.Clear();
                if (Directory.Exists(folder))
                {
                    TreeNode root = folders.Nodes.Add(folder, Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar)));
                    root.Tag = folder;
                    foreach (string sub in Directory.GetDirectories(folder))
                        root.Nodes.Add(sub, Path.GetFileName(sub)).Tag = sub;
                    root.Expand();
                }
                ShowFiles(folder);
            }
        }

        private void ShowFiles(string path)
        {
            files.Items.Clear();
            if (!Directory.Exists(path))
                return;
            foreach (string file in Directory.GetFiles(path))
                files.Items.Add(new ListViewItem(Path.GetFileName(file)) { Tag = file });
        }

        public View ListViewMode
        {
            get { return files.View; }
            set { files.View = value; }
        }

        /// <summary>The chosen file (its full path in Tag), or null.</summary>
        public ListViewItem SelectedItem
        {
            get { return files.SelectedItems.Count > 0 ? files.SelectedItems[0] : null; }
            set
            {
                files.SelectedItems.Clear();
                if (value != null && files.Items.Contains(value))
                    value.Selected = true;
            }
        }

        public TreeNode SelectedNode
        {
            get { return folders.SelectedNode; }
            set { folders.SelectedNode = value; }
        }

        public bool ShowFolders
        {
            get { return !Panel1Collapsed; }
            set { Panel1Collapsed = !value; }
        }

        public bool ShowFoldersButton { get; set; }
    }
}
