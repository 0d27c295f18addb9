/*
 * Shows a dialog where the user edits the settings for a GPL macro-sequence debug file: two
 * display switches and an output folder. The constructor builds one settings object from fixed
 * defaults and copies its values into the controls. Each control handler then writes its change
 * straight into that object, and the folder label is refreshed by hand whenever the path changes.
 * The caller reads the result through FileCreatorSettings after the dialog closes, and only the OK
 * button sets DialogResult to OK.
 */
using System;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using ISOCNC.Remoting;
using ISOCNC.Param;
using System.Drawing;

namespace ISOCNC
{
    /// <summary>
    /// Class with <see cref="Form"/> for setting up debug mode for executing g-functions
    /// </summary>
    public class DebugModeSettingsForm : Form
    {
        /// <summary>
        /// Default folder and reset target for the output path; it is set once, by the constructor.
        /// </summary>
        private string applicationStartupPath;
        /// <summary>
        /// Single settings object shared by all handlers. Edits land here immediately, so
        /// FileCreatorSettings reflects them whatever DialogResult the dialog closes with.
        /// </summary>
        private ISO.GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings fileCreatorSettings;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkBoxShowCompiled;
        private System.Windows.Forms.CheckBox chkBoxShowTimeSpans;
        private System.Windows.Forms.Label lblOutputFolderPathHeader;
        private System.Windows.Forms.Label lblOutputFolderPath;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Button btnUseApplicationStartupPath;
        private System.Windows.Forms.Button btnOK;

        public ISO.GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings FileCreatorSettings
        {
            get { return this.fileCreatorSettings; }
        }

        /// <summary>
        /// Method with is supposed to return previously used instruments for debugging
        /// </summary>
        private void GetPreviousSettings(out bool showCompiled, out bool showTimeSpans, out string outputFolderPath)
        {
            // return some default for the beginning
            showCompiled = true;
            showTimeSpans = true;
            // Reads the field, so the constructor must assign applicationStartupPath before
            // calling this method.
            outputFolderPath = applicationStartupPath;
        }

        /// <summary>
        /// Main constructor of class
        /// </summary>
        public DebugModeSettingsForm(string applicationStartupPath)
        {
            // The controls must exist before the constructor writes their Checked and Text values
            // below.
            InitializeComponent();
            this.applicationStartupPath = applicationStartupPath;
            bool showCompiled, showTimeSpans;
            string outputFolderPath;
            GetPreviousSettings(out showCompiled, out showTimeSpans, out outputFolderPath);
            // Because GetPreviousSettings returns only its fixed defaults, both check boxes start
            // checked and the label shows the startup path.
            this.fileCreatorSettings = new ISO.GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings(outputFolderPath,
                        showCompiled, showTimeSpans);
            this.chkBoxShowCompiled.Checked = this.fileCreatorSettings.ShowCompiled;
            this.chkBoxShowTimeSpans.Checked = this.fileCreatorSettings.ShowTimeSpans;
            this.lblOutputFolderPath.Text = this.fileCreatorSettings.OutputFolderPath;
        }

        private void chkBoxShowCompiled_Click(object sender, EventArgs e)
        {
            // A CheckBox toggles itself before raising Click, so Checked already holds the new
            // state here.
            this.fileCreatorSettings.ShowCompiled = this.chkBoxShowCompiled.Checked;
        }

        private void chkBoxShowTimeSpans_Click(object sender, EventArgs e)
        {
            this.fileCreatorSettings.ShowTimeSpans = this.chkBoxShowTimeSpans.Checked;
        }

        private void btnUseApplicationStartupPath_Click(object sender, EventArgs e)
        {
            // Resets the folder to the path given to the constructor. The label is not bound to
            // the settings, so it is updated explicitly.
            this.fileCreatorSettings.OutputFolderPath = applicationStartupPath;
            this.lblOutputFolderPath.Text = this.fileCreatorSettings.OutputFolderPath;
        }

        /// <summary>
        /// Method that creates additional form for setting new folder destination folder for debugging g-functions
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "Program path";
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            // The browser opens at the current folder. If the user cancels, the settings and the
            // label keep their previous values.
            folderBrowserDialog.SelectedPath = this.fileCreatorSettings.OutputFolderPath;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.fileCreatorSettings.OutputFolderPath = folderBrowserDialog.SelectedPath;
                this.lblOutputFolderPath.Text = this.fileCreatorSettings.OutputFolderPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a ShowDialog caller tell confirmation apart.
            // Closing through the title bar yields Cancel instead.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Standard method generated by form designer in order to initialize its components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugModeSettingsForm));
            this.chkBoxShowCompiled = new System.Windows.Forms.CheckBox();
            this.chkBoxShowTimeSpans = new System.Windows.Forms.CheckBox();
            this.lblOutputFolderPathHeader = new System.Windows.Forms.Label();
            this.lblOutputFolderPath = new System.Windows.Forms.Label();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.btnUseApplicationStartupPath = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkBoxShowCompiled
            // 
            this.chkBoxShowCompiled.AutoSize = true;
            this.chkBoxShowCompiled.Location = new System.Drawing.Point(12, 12);
            this.chkBoxShowCompiled.Name = "chkBoxShowCompiled";
            this.chkBoxShowCompiled.Size = new System.Drawing.Size(180, 17);
            this.chkBoxShowCompiled.TabIndex = 0;
            this.chkBoxShowCompiled.Text = "Show compiled internal commands";
            this.chkBoxShowCompiled.UseVisualStyleBackColor = true;
            this.chkBoxShowCompiled.Click += new System.EventHandler(this.chkBoxShowCompiled_Click);
            // 
            // chkBoxShowTimeSpans
            // 
            this.chkBoxShowTimeSpans.AutoSize = true;
            this.chkBoxShowTimeSpans.Location = new System.Drawing.Point(12, 46);
            this.chkBoxShowTimeSpans.Name = "chkBoxShowTimeSpans";
            this.chkBoxShowTimeSpans.Size = new System.Drawing.Size(260, 17);
            this.chkBoxShowTimeSpans.TabIndex = 1;
            this.chkBoxShowTimeSpans.Text = "Show internal commands execution time spans";
            this.chkBoxShowTimeSpans.UseVisualStyleBackColor = true;
            this.chkBoxShowTimeSpans.Click += new System.EventHandler(this.chkBoxShowTimeSpans_Click);
            // 
            // lblOutputFolderPathHeader
            // 
            this.lblOutputFolderPathHeader.AutoSize = true;
            this.lblOutputFolderPathHeader.Location = new System.Drawing.Point(9, 86);
            this.lblOutputFolderPathHeader.Name = "lblOutputFolderPathHeader";
            this.lblOutputFolderPathHeader.Size = new System.Drawing.Size(105, 13);
            this.lblOutputFolderPathHeader.TabIndex = 2;
            this.lblOutputFolderPathHeader.Text = "Output folder path:";
            // 
            // lblOutputFolderPath
            // 
            this.lblOutputFolderPath.AutoSize = true;
            this.lblOutputFolderPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutputFolderPath.Location = new System.Drawing.Point(120, 86);
            this.lblOutputFolderPath.Name = "lblOutputFolderPath";
            this.lblOutputFolderPath.Size = new System.Drawing.Size(11, 13);
            this.lblOutputFolderPath.TabIndex = 3;
            this.lblOutputFolderPath.Text = "?";
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(13, 107);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(26, 22);
            this.btnSelectFolder.TabIndex = 4;
            this.btnSelectFolder.Text = "...";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnUseApplicationStartupPath
            // 
            this.btnUseApplicationStartupPath.Location = new System.Drawing.Point(12, 135);
            this.btnUseApplicationStartupPath.Name = "btnUseApplicationStartupPath";
            this.btnUseApplicationStartupPath.Size = new System.Drawing.Size(102, 38);
            this.btnUseApplicationStartupPath.TabIndex = 5;
            this.btnUseApplicationStartupPath.Text = "Use application startup path";
            this.btnUseApplicationStartupPath.UseVisualStyleBackColor = true;
            this.btnUseApplicationStartupPath.Click += new System.EventHandler(this.btnUseApplicationStartupPath_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(326, 207);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 51);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DebugModeSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 270);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnUseApplicationStartupPath);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.lblOutputFolderPath);
            this.Controls.Add(this.lblOutputFolderPathHeader);
            this.Controls.Add(this.chkBoxShowTimeSpans);
            this.Controls.Add(this.chkBoxShowCompiled);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DebugModeSettingsForm";
            this.Text = "Please set up debug mode options and confirm or cancel";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
