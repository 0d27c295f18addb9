/*
 * Builds and lays out the welcome form's controls and frees them on dispose. InitializeComponent
 * hooks each clickable control to a handler in the other partial half, and the two text buttons
 * reuse the picture boxes' handlers, so each video opens from two controls. It also wires Load,
 * which fills label_prodName and sets the checkbox's visibility, and FormClosing, which reads that
 * checkbox.
 */
namespace RtxWelcomeScreen
{
    partial class RtxWelcomeScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RtxWelcomeScreen));
            this.panel_links = new System.Windows.Forms.Panel();
            this.linkLabel_rtxAna = new System.Windows.Forms.LinkLabel();
            this.linkLabel_rtxDemo = new System.Windows.Forms.LinkLabel();
            this.linkLabel_rtxClt = new System.Windows.Forms.LinkLabel();
            this.label_tools = new System.Windows.Forms.Label();
            this.linkLabel_prodDoc = new System.Windows.Forms.LinkLabel();
            this.linkLabel_relsnotes = new System.Windows.Forms.LinkLabel();
            this.label_doc = new System.Windows.Forms.Label();
            this.linkLabel_vidLib = new System.Windows.Forms.LinkLabel();
            this.linkLabel_tuts = new System.Windows.Forms.LinkLabel();
            this.label_videos = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_prodName = new System.Windows.Forms.Label();
            this.checkBox_disable = new System.Windows.Forms.CheckBox();
            this.pictureBox_overview = new System.Windows.Forms.PictureBox();
            this.pictureBox_quickstart = new System.Windows.Forms.PictureBox();
            this.button_close = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel_links.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_overview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_quickstart)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_links
            // 
            this.panel_links.BackColor = System.Drawing.Color.Transparent;
            this.panel_links.Controls.Add(this.linkLabel_rtxAna);
            this.panel_links.Controls.Add(this.linkLabel_rtxDemo);
            this.panel_links.Controls.Add(this.linkLabel_rtxClt);
            this.panel_links.Controls.Add(this.label_tools);
            this.panel_links.Controls.Add(this.linkLabel_prodDoc);
            this.panel_links.Controls.Add(this.linkLabel_relsnotes);
            this.panel_links.Controls.Add(this.label_doc);
            this.panel_links.Controls.Add(this.linkLabel_vidLib);
            this.panel_links.Controls.Add(this.linkLabel_tuts);
            this.panel_links.Controls.Add(this.label_videos);
            this.panel_links.Location = new System.Drawing.Point(422, 55);
            this.panel_links.Name = "panel_links";
            this.panel_links.Size = new System.Drawing.Size(268, 213);
            this.panel_links.TabIndex = 2;
            // 
            // linkLabel_rtxAna
            // 
            this.linkLabel_rtxAna.AutoSize = true;
            this.linkLabel_rtxAna.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_rtxAna.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_rtxAna.Location = new System.Drawing.Point(105, 180);
            this.linkLabel_rtxAna.Name = "linkLabel_rtxAna";
            this.linkLabel_rtxAna.Size = new System.Drawing.Size(80, 15);
            this.linkLabel_rtxAna.TabIndex = 8;
            this.linkLabel_rtxAna.TabStop = true;
            this.linkLabel_rtxAna.Text = "RTX Analyzer";
            this.linkLabel_rtxAna.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_rtxAna_LinkClicked);
            // 
            // linkLabel_rtxDemo
            // 
            this.linkLabel_rtxDemo.AutoSize = true;
            this.linkLabel_rtxDemo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_rtxDemo.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_rtxDemo.Location = new System.Drawing.Point(105, 165);
            this.linkLabel_rtxDemo.Name = "linkLabel_rtxDemo";
            this.linkLabel_rtxDemo.Size = new System.Drawing.Size(68, 15);
            this.linkLabel_rtxDemo.TabIndex = 7;
            this.linkLabel_rtxDemo.TabStop = true;
            this.linkLabel_rtxDemo.Text = "RTX Demo";
            this.linkLabel_rtxDemo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_rtxDemo_LinkClicked);
            // 
            // linkLabel_rtxClt
            // 
            this.linkLabel_rtxClt.AutoSize = true;
            this.linkLabel_rtxClt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_rtxClt.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_rtxClt.Location = new System.Drawing.Point(105, 148);
            this.linkLabel_rtxClt.Name = "linkLabel_rtxClt";
            this.linkLabel_rtxClt.Size = new System.Drawing.Size(108, 15);
            this.linkLabel_rtxClt.TabIndex = 6;
            this.linkLabel_rtxClt.TabStop = true;
            this.linkLabel_rtxClt.Text = "RTX Control Panel";
            this.linkLabel_rtxClt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_rtxClt_LinkClicked);
            // 
            // label_tools
            // 
            this.label_tools.AutoSize = true;
            this.label_tools.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_tools.Location = new System.Drawing.Point(23, 132);
            this.label_tools.Name = "label_tools";
            this.label_tools.Size = new System.Drawing.Size(82, 16);
            this.label_tools.TabIndex = 6;
            this.label_tools.Text = "RTX Tools";
            // 
            // linkLabel_prodDoc
            // 
            this.linkLabel_prodDoc.AutoSize = true;
            this.linkLabel_prodDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_prodDoc.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_prodDoc.Location = new System.Drawing.Point(105, 56);
            this.linkLabel_prodDoc.Name = "linkLabel_prodDoc";
            this.linkLabel_prodDoc.Size = new System.Drawing.Size(136, 15);
            this.linkLabel_prodDoc.TabIndex = 3;
            this.linkLabel_prodDoc.TabStop = true;
            this.linkLabel_prodDoc.Text = "Product Documentation";
            this.linkLabel_prodDoc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_prodDoc_LinkClicked);
            // 
            // linkLabel_relsnotes
            // 
            this.linkLabel_relsnotes.AutoSize = true;
            this.linkLabel_relsnotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_relsnotes.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_relsnotes.Location = new System.Drawing.Point(105, 41);
            this.linkLabel_relsnotes.Name = "linkLabel_relsnotes";
            this.linkLabel_relsnotes.Size = new System.Drawing.Size(88, 15);
            this.linkLabel_relsnotes.TabIndex = 2;
            this.linkLabel_relsnotes.TabStop = true;
            this.linkLabel_relsnotes.Text = "Release Notes";
            this.linkLabel_relsnotes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_relsnotes_LinkClicked);
            // 
            // label_doc
            // 
            this.label_doc.AutoSize = true;
            this.label_doc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_doc.Location = new System.Drawing.Point(23, 25);
            this.label_doc.Name = "label_doc";
            this.label_doc.Size = new System.Drawing.Size(111, 16);
            this.label_doc.TabIndex = 1;
            this.label_doc.Text = "Documentation";
            // 
            // linkLabel_vidLib
            // 
            this.linkLabel_vidLib.AutoSize = true;
            this.linkLabel_vidLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_vidLib.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_vidLib.Location = new System.Drawing.Point(105, 108);
            this.linkLabel_vidLib.Name = "linkLabel_vidLib";
            this.linkLabel_vidLib.Size = new System.Drawing.Size(123, 15);
            this.linkLabel_vidLib.TabIndex = 5;
            this.linkLabel_vidLib.TabStop = true;
            this.linkLabel_vidLib.Text = "Visit the Video Library";
            this.linkLabel_vidLib.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_vidLib_LinkClicked);
            // 
            // linkLabel_tuts
            // 
            this.linkLabel_tuts.AutoSize = true;
            this.linkLabel_tuts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_tuts.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_tuts.Location = new System.Drawing.Point(105, 71);
            this.linkLabel_tuts.Name = "linkLabel_tuts";
            this.linkLabel_tuts.Size = new System.Drawing.Size(78, 15);
            this.linkLabel_tuts.TabIndex = 4;
            this.linkLabel_tuts.TabStop = true;
            this.linkLabel_tuts.Text = "MiniTutorials";
            this.linkLabel_tuts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_tut_LinkClicked);
            // 
            // label_videos
            // 
            this.label_videos.AutoSize = true;
            this.label_videos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_videos.Location = new System.Drawing.Point(23, 93);
            this.label_videos.Name = "label_videos";
            this.label_videos.Size = new System.Drawing.Size(57, 16);
            this.label_videos.TabIndex = 5;
            this.label_videos.Text = "Videos";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "Summit";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(17)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(149, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 44);
            this.label2.TabIndex = 0;
            this.label2.Text = "Works";
            // 
            // label_prodName
            // 
            this.label_prodName.AutoSize = true;
            this.label_prodName.BackColor = System.Drawing.Color.Transparent;
            this.label_prodName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_prodName.ForeColor = System.Drawing.Color.Black;
            this.label_prodName.Location = new System.Drawing.Point(241, 25);
            this.label_prodName.Name = "label_prodName";
            this.label_prodName.Size = new System.Drawing.Size(428, 16);
            this.label_prodName.TabIndex = 0;
            this.label_prodName.Text = "RTX 2011 with Service Pack 1 Evaluation SDK with Runtime Professional";
            this.label_prodName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBox_disable
            // 
            this.checkBox_disable.AutoSize = true;
            this.checkBox_disable.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_disable.ForeColor = System.Drawing.Color.Black;
            this.checkBox_disable.Location = new System.Drawing.Point(12, 279);
            this.checkBox_disable.Name = "checkBox_disable";
            this.checkBox_disable.Size = new System.Drawing.Size(127, 17);
            this.checkBox_disable.TabIndex = 3;
            this.checkBox_disable.Text = "Don\'t show this again";
            this.checkBox_disable.UseVisualStyleBackColor = false;
            // 
            // pictureBox_overview
            // 
            this.pictureBox_overview.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_overview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_overview.Image = global::RtxWelcomeScreen.Properties.Resources.overviewTab;
            this.pictureBox_overview.Location = new System.Drawing.Point(12, 68);
            this.pictureBox_overview.Name = "pictureBox_overview";
            this.pictureBox_overview.Size = new System.Drawing.Size(184, 144);
            this.pictureBox_overview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_overview.TabIndex = 13;
            this.pictureBox_overview.TabStop = false;
            this.pictureBox_overview.Click += new System.EventHandler(this.pictureBox_overview_Click);
            // 
            // pictureBox_quickstart
            // 
            this.pictureBox_quickstart.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_quickstart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_quickstart.Image = global::RtxWelcomeScreen.Properties.Resources.quickstartTab;
            this.pictureBox_quickstart.Location = new System.Drawing.Point(217, 68);
            this.pictureBox_quickstart.Name = "pictureBox_quickstart";
            this.pictureBox_quickstart.Size = new System.Drawing.Size(190, 144);
            this.pictureBox_quickstart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_quickstart.TabIndex = 14;
            this.pictureBox_quickstart.TabStop = false;
            this.pictureBox_quickstart.Click += new System.EventHandler(this.pictureBox_quickstart_Click);
            // 
            // button_close
            // 
            this.button_close.AutoSize = true;
            this.button_close.BackColor = System.Drawing.Color.Transparent;
            this.button_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_close.Location = new System.Drawing.Point(624, 275);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(66, 23);
            this.button_close.TabIndex = 4;
            this.button_close.Text = "Close";
            this.button_close.UseVisualStyleBackColor = false;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(37, 221);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(135, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "RTX Overview Video";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.pictureBox_overview_Click);
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(244, 221);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(146, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "RTX Quick Start Video";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.pictureBox_quickstart_Click);
            // 
            // RtxWelcomeScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::RtxWelcomeScreen.Properties.Resources.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.button_close;
            this.ClientSize = new System.Drawing.Size(702, 308);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.pictureBox_quickstart);
            this.Controls.Add(this.pictureBox_overview);
            this.Controls.Add(this.checkBox_disable);
            this.Controls.Add(this.label_prodName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel_links);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RtxWelcomeScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RTX Welcome Screen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RtxWelcomeScreen_FormClosing);
            this.Load += new System.EventHandler(this.RtxWelcomeScreen_Load);
            this.panel_links.ResumeLayout(false);
            this.panel_links.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_overview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_quickstart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panel_links;
        private System.Windows.Forms.LinkLabel linkLabel_vidLib;
        private System.Windows.Forms.LinkLabel linkLabel_tuts;
        private System.Windows.Forms.Label label_videos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_prodName;
        /// <summary>
        /// Shown only when checkRegKey is true, and FormClosing writes the registry flag only if
        /// this is checked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_disable;
        private System.Windows.Forms.LinkLabel linkLabel_rtxAna;
        private System.Windows.Forms.LinkLabel linkLabel_rtxDemo;
        private System.Windows.Forms.LinkLabel linkLabel_rtxClt;
        private System.Windows.Forms.Label label_tools;
        private System.Windows.Forms.LinkLabel linkLabel_prodDoc;
        private System.Windows.Forms.LinkLabel linkLabel_relsnotes;
        private System.Windows.Forms.Label label_doc;
        private System.Windows.Forms.PictureBox pictureBox_overview;
        private System.Windows.Forms.PictureBox pictureBox_quickstart;
        /// <summary>
        /// As the form's CancelButton, pressing Escape also closes the form.
        /// </summary>
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
