using System.IO;
using System.Windows.Forms;

namespace FlashNest
{
    /// <summary>Picks the magazine sheet (bar) to nest on: one file a sheet in the magazine folder.</summary>
    internal class frmMagazineSelection : Form
    {
        internal readonly ListBox Sheets = new ListBox { Dock = DockStyle.Fill };

        public frmMagazineSelection(string magazineFolder)
        {
            Text = "FlashNest";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 260);
            var ok = new Button { Name = "Ok", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(Sheets);
            Controls.Add(ok);
            AcceptButton = ok;
            if (Directory.Exists(magazineFolder))
                foreach (string file in Directory.GetFiles(magazineFolder))
                    Sheets.Items.Add(Path.GetFileNameWithoutExtension(file));
        }

        /// <summary>The chosen sheet's name, or "".</summary>
        public string SelectedSheet { get { return Sheets.SelectedItem as string ?? ""; } }
    }
}
