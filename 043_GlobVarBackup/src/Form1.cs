using System;
using System.Drawing;
using System.Windows.Forms;

namespace GlobVarBackup
{
    /// <summary>
    /// The window of the program: backs up or restores the global variables of the NC supervisor.
    /// </summary>
    public class Form1 : Form
    {
        private readonly Label lblFile = new Label();
        private readonly Button btnBackup = new Button();
        private readonly Button btnRestore = new Button();

        public Form1()
        {
            lblFile.Text = BackupRestore.BackupFile;
            lblFile.SetBounds(12, 12, 360, 40);
            btnBackup.Text = "Backup";
            btnBackup.SetBounds(12, 60, 170, 30);
            btnBackup.Click += delegate { BackupRestore.BackupAllValues(true); };
            btnRestore.Text = "Restore";
            btnRestore.SetBounds(202, 60, 170, 30);
            btnRestore.Click += delegate
            {
                MessageBox.Show(BackupRestore.RestoreAllValues() ? "Restore: " + BackupRestore.BackupFile : "Restore failed", Text);
            };
            Controls.AddRange(new Control[] { lblFile, btnBackup, btnRestore });
            ClientSize = new Size(384, 102);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Text = "GlobVarBackup";
        }
    }
}
