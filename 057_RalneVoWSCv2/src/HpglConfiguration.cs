/*
 * Holds the HPGL laser settings dialog, which copies a LaserSettings into its controls and back.
 * The caller fills the form with InizializeFormData, shows it, and on OK calls SaveFormData to
 * write each control's state into the settings passed by ref. Two radio handlers fill in and lock
 * the path and file-name boxes while a default option is chosen. A validation handler keeps focus
 * in the path box until it names a directory that exists.
 */
namespace RalneVo.WSC.v2 {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    using RalneVo.Controls;

    public partial class HpglConfiguration : Form {
        public HpglConfiguration() {
            InitializeComponent();
        }

        /// <summary>
        /// Checking a radio button unchecks the others in its group box, so each pair or triple
        /// here ends with at most one button checked.
        /// </summary>
        public void InizializeFormData(LaserSettings ls) {
            txtScaleX.Value = ls.Xscale;
            txtScaleY.Value = ls.YScale;

            txtOffsetX.Value = ls.OffsetX;
            txtOffsetY.Value = ls.OffsetY;

            txtOffsetZLeft.Value = ls.BancoSxOffsetZ;
            txtOffsetZRight.Value = ls.BancoDxOffsetZ;

            rbLaserTech.Checked = (ls.LaserType == LaserSettings.LaserModel.LaserTech);
            rbZLaser.Checked = (ls.LaserType == LaserSettings.LaserModel.ZLaser);

            chkSendBySerial.Checked = ls.SendBySerial;

            chkDrawPanel.Checked = ls.EnableDrawPanel;
            chkDrawSuckers.Checked = ls.EnableDrawSuckers;
            chkDrawRadiusCorrection.Checked = ls.EnableRadiusCorrection;

            rbNoOperations.Checked = (ls.DrawOperations == LaserSettings.OperationMode.NoOperations);
            rbOnlyThroughOperations.Checked = (ls.DrawOperations == LaserSettings.OperationMode.OnlythroughOperations);
            rbAllOperations.Checked = (ls.DrawOperations == LaserSettings.OperationMode.AllOperations);

            // Changing these radio buttons can fire rbDefaultPath_CheckedChanged, which enables or
            // disables the box; the text it ends with comes from the assignment below, which runs
            // last.
            rbDefaultPath.Checked = !ls.EnablePersonalizedPath;
            rbPersonalizedPath.Checked = ls.EnablePersonalizedPath;
            txtPath.Text = ls.PersonalizedPath;

            rbDefaultName.Checked = !ls.EnablePersonalizedName;
            rbPersonalizedName.Checked = ls.EnablePersonalizedName;
            txtFile.Text = ls.PersonalizedName;
        }

        public void SaveFormData(ref LaserSettings ls) {
            ls.Xscale = (double)txtScaleX.Value;
            ls.YScale = (double)txtScaleY.Value;
            
            ls.OffsetX = (double)txtOffsetX.Value;
            ls.OffsetY = (double)txtOffsetY.Value;
            
            ls.BancoSxOffsetZ = (double)txtOffsetZLeft.Value;
            ls.BancoDxOffsetZ = (double)txtOffsetZRight.Value;

            // Any state but LaserTech checked saves ZLaser, including a group where neither button
            // is checked.
            ls.LaserType = rbLaserTech.Checked ? LaserSettings.LaserModel.LaserTech : LaserSettings.LaserModel.ZLaser;

            ls.SendBySerial = chkSendBySerial.Checked;

            ls.EnableDrawPanel = chkDrawPanel.Checked;
            ls.EnableDrawSuckers = chkDrawSuckers.Checked;
            ls.EnableRadiusCorrection = chkDrawRadiusCorrection.Checked;

            // NoOperations is tested first, then OnlythroughOperations; AllOperations is the
            // fallback when neither is checked.
            ls.DrawOperations = rbNoOperations.Checked ? LaserSettings.OperationMode.NoOperations : (rbOnlyThroughOperations.Checked ? LaserSettings.OperationMode.OnlythroughOperations : LaserSettings.OperationMode.AllOperations);

            ls.EnablePersonalizedPath = !rbDefaultPath.Checked;
            ls.PersonalizedPath = txtPath.Text;

            ls.EnablePersonalizedName = !rbDefaultName.Checked;
            ls.PersonalizedName = txtFile.Text;
        }

        /// <summary>
        /// Also runs when the button becomes unchecked, so picking the personalized option enables
        /// the box and leaves the default text in it to edit.
        /// </summary>
        private void rbDefaultPath_CheckedChanged(object sender, EventArgs e) {
            if (rbDefaultPath.Checked) {
                txtPath.Text = LaserSettings.DefaultPath;
            }

            txtPath.Enabled = !rbDefaultPath.Checked;
        }

        private void rbDefaultName_CheckedChanged(object sender, EventArgs e) {
            if (rbDefaultName.Checked) {
                txtFile.Text = "Laser.hp";
            }

            txtFile.Enabled = !rbDefaultName.Checked;
        }

        private void txtPath_Validating(object sender, CancelEventArgs e) {
            // An empty box fails this check too; setting Cancel keeps focus here until the text
            // names an existing directory.
            if (!System.IO.Directory.Exists(txtPath.Text)) {
                txtPath.Focus();
                MessageBox.Show("Invalid Path <" + txtPath.Text + ">", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                e.Cancel = true;
            }
        }

    }
}
