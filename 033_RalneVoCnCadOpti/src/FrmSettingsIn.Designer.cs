using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.CnCadOpti
{
	internal class FrmSettingsIn : Form
	{
		private bool isLoad;

		private bool mIsInEvent;

		private CommonSet mCommonSet;

		private CommonOpti mCommonOpti;

		private IContainer components;

		private Button cmdCancel;

		private Button cmdOk;

		private Label lbl_pathdll;

		private Label lbl_argsdll;

		private CheckBox chk_mirx;

		private CheckBox chk_mirt;

		private CheckBox chk_mct;

		private CheckBox chk_mcfr;

		private CheckBox chk_ordtip;

		private CheckBox chk_ordtool;

		private TextBox txt_pathdll;

		private Button btnOpen;

		private TextBox txt_argsdll;

		private GroupBox groupBox1;

		private CheckBox chk_holesetup;

		private Label lbl_type;

		private TextBox txt_type;

		private Button btnClear;

		private Button btnSet;

		private CheckBox chk_xmltype;

		internal FrmSettingsIn() : this((CommonSet)null)
		{
        }

        internal FrmSettingsIn(CommonSet comSet)
		{
            this.mCommonSet = comSet;
			if (this.mCommonSet != null)
			{
				this.mCommonOpti = this.mCommonSet.mCommonOpti;
			}
			this.InitializeComponent();
			base.Load += this.FrmSettingsIn_Load;
			this.btnOpen.Click += BtnOpen_Click;
			this.btnClear.Click += BtnClear_Click;
			this.btnSet.Click += BtnSet_Click;
			base.HelpButtonClicked += this.FrmSettingsIn_HelpButtonClicked;
			this.cmdOk.Click += this.CmdOk_Click;
			this.cmdCancel.Click += this.CmdCancel_Click;
			this.RightToLeft = RightToLeft.No;
			this.RightToLeftLayout = false;
		}

		private void FrmSettingsIn_Load(object sender, EventArgs e)
		{
			if (this.mCommonSet != null)
			{
				this.mCommonSet.ApplyMessagesToForm(this);
			}
			this.HelpButton = this.mCommonSet != null && (!string.IsNullOrEmpty(this.mCommonSet.szHelpFile) | !string.IsNullOrEmpty(this.mCommonSet.szPdfFile));
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
			Text = assembly.GetName().Name + StringLookup.GetString(5438) + string.Format(StringLookup.GetString(5452), versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart);
			if (this.mCommonOpti != null)
			{
				this.chk_mirx.Checked = this.mCommonOpti._exeMirror;
				this.chk_mirt.Checked = this.mCommonOpti._enToolSpec;
				this.chk_holesetup.Checked = this.mCommonOpti._enHoleSetup;
				this.chk_mct.Checked = this.mCommonOpti._enMathTool;
				this.chk_mcfr.Checked = this.mCommonOpti._enMathRPM;
				this.chk_ordtip.Checked = this.mCommonOpti._enGroupType;
				this.chk_ordtool.Checked = this.mCommonOpti._enOptiTool;
				this.chk_xmltype.Checked = this.mCommonOpti._enStoreXML;
				this.txt_type.Text = this.mCommonOpti._szExtension;
				this.txt_pathdll.Text = this.mCommonOpti._szPathDll;
				this.txt_argsdll.Text = this.mCommonOpti._szArgsDll;
			}
			this.isLoad = true;
		}

		private void CmdOk_Click(object sender, EventArgs e)
		{
			if (this.mCommonOpti == null)
			{
				base.DialogResult = DialogResult.Cancel;
				Close();
				return;
			}
			this.mIsInEvent = true;
			bool flag = false;
			string text = "";
			if (!string.IsNullOrEmpty(this.txt_type.Text))
			{
				text = RalneVo.CadLibrary.v2.CadUtily.TestFileTypes(this.txt_type.Text, true, "");
				if (string.Compare(text, this.txt_type.Text, StringComparison.InvariantCultureIgnoreCase) != 0)
				{
					flag = true;
					this.txt_type.Text = text;
					this.txt_type.Focus();
					this.mIsInEvent = false;
					return;
				}
			}
			text = this.mCommonOpti.TestStringArgs(this.txt_argsdll.Text, ref flag);
			if (flag)
			{
				this.txt_argsdll.Text = text;
				this.txt_argsdll.Focus();
				this.mIsInEvent = false;
				return;
			}
			this.mCommonOpti._exeMirror = this.chk_mirx.Checked;
			this.mCommonOpti._enToolSpec = this.chk_mirt.Checked;
			this.mCommonOpti._enHoleSetup = this.chk_holesetup.Checked;
			this.mCommonOpti._enMathTool = this.chk_mct.Checked;
			this.mCommonOpti._enMathRPM = this.chk_mcfr.Checked;
			this.mCommonOpti._enGroupType = this.chk_ordtip.Checked;
			this.mCommonOpti._enOptiTool = this.chk_ordtool.Checked;
			this.mCommonOpti._enStoreXML = this.chk_xmltype.Checked;
			this.mCommonOpti._szExtension = this.txt_type.Text;
			this.mCommonOpti._szPathDll = this.txt_pathdll.Text;
			this.mCommonOpti._szArgsDll = this.txt_argsdll.Text;
			this.mCommonOpti.WriteSettings();
			this.mCommonOpti._cadIniFile.IniXmlUpdate();
			base.DialogResult = DialogResult.OK;
			Close();
			this.mIsInEvent = false;
		}

		private void CmdCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void FrmSettingsIn_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			if (System.IO.File.Exists(this.mCommonSet.szHelpFile))
			{
				try
				{
					Help.ShowHelp(this, this.mCommonSet.szHelpFile);
				}
				catch
				{
				}
			}
			else if (System.IO.File.Exists(this.mCommonSet.szPdfFile))
			{
				try
				{
					Help.ShowHelp(this, this.mCommonSet.szPdfFile);
				}
				catch
				{
				}
			}
			e.Cancel = true;
		}

		private void BtnOpen_Click(object sender, EventArgs e)
		{
			if (!this.isLoad )
            {
				return;
			}
			if (this.mIsInEvent)
            {
				return;
			}
			this.mIsInEvent = true;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Reset();

			openFileDialog.Title = this.txt_pathdll.Text;
			openFileDialog.ShowHelp = false;
			openFileDialog.ShowReadOnly = false;
			openFileDialog.Multiselect = false;
			openFileDialog.CheckPathExists = true;
			openFileDialog.CheckFileExists = true;
			openFileDialog.Filter = StringLookup.GetString(5478);
			openFileDialog.InitialDirectory = (!string.IsNullOrEmpty(this.txt_pathdll.Text) ? System.IO.Path.GetDirectoryName(this.txt_pathdll.Text) : string.Empty);
			openFileDialog.FileName = (!string.IsNullOrEmpty(this.txt_pathdll.Text) ? System.IO.Path.GetFileName(this.txt_pathdll.Text) : string.Empty);
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.txt_pathdll.Text = openFileDialog.FileName;
			}
			try
			{
				openFileDialog.Dispose();
				openFileDialog = null;
			}
			catch
			{
			}
			this.mIsInEvent = false;
		}

		private void BtnClear_Click(object sender, EventArgs e)
		{
			if (!this.isLoad )
            {
				return;
			}
			if (this.mIsInEvent)
            {
				return;
			}
			this.txt_argsdll.Text = "";
		}

		private void BtnSet_Click(object sender, EventArgs e)
		{
			if (!this.isLoad || this.mIsInEvent || this.mCommonSet == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(this.txt_pathdll.Text) || !System.IO.File.Exists(this.txt_pathdll.Text))
			{
				return;
			}
			this.mIsInEvent = true;
			if (this.mCommonSet.CreateCom(this.txt_pathdll.Text, StringLookup.GetString(38)))
			{
				this.mCommonSet.ExportSettings(this.txt_argsdll.Text);
			}
			else
			{
				MessageBox.Show(this, this.mCommonSet.LeggiMessaggio(1, true), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			this.mIsInEvent = false;
		}
	
        private void Txt_argsdll_TextChanged(object sender, EventArgs e)
		{
			if (!this.isLoad )
            {
				return;
			}
			this.mIsInEvent = true;
			this.txt_argsdll.Text = this.mCommonOpti.TestStringArgs(this.txt_argsdll.Text);
			this.mIsInEvent = false;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSettingsIn));
            cmdCancel = new Button();
            cmdOk = new Button();
            lbl_pathdll = new Label();
            lbl_argsdll = new Label();
            chk_mirx = new CheckBox();
            chk_mirt = new CheckBox();
            chk_mct = new CheckBox();
            chk_mcfr = new CheckBox();
            chk_ordtip = new CheckBox();
            chk_ordtool = new CheckBox();
            txt_pathdll = new TextBox();
            btnOpen = new Button();
            txt_argsdll = new TextBox();
            groupBox1 = new GroupBox();
            btnSet = new Button();
            btnClear = new Button();
            chk_holesetup = new CheckBox();
            lbl_type = new Label();
            txt_type = new TextBox();
            chk_xmltype = new CheckBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Image = (Image)resources.GetObject("cmdCancel.Image");
            cmdCancel.ImageAlign = ContentAlignment.MiddleLeft;
            cmdCancel.Location = new Point(353, 390);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Padding = new Padding(2, 0, 0, 0);
            cmdCancel.Size = new Size(110, 25);
            cmdCancel.TabIndex = 1;
            cmdCancel.Text = "Annulla";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            cmdOk.Image = (Image)resources.GetObject("cmdOk.Image");
            cmdOk.ImageAlign = ContentAlignment.MiddleLeft;
            cmdOk.Location = new Point(237, 390);
            cmdOk.Name = "cmdOk";
            cmdOk.Padding = new Padding(2, 0, 0, 0);
            cmdOk.Size = new Size(110, 25);
            cmdOk.TabIndex = 0;
            cmdOk.Text = "OK";
            cmdOk.UseVisualStyleBackColor = true;
            // 
            // lbl_pathdll
            // 
            lbl_pathdll.Location = new Point(8, 24);
            lbl_pathdll.Name = "lbl_pathdll";
            lbl_pathdll.Size = new Size(110, 23);
            lbl_pathdll.TabIndex = 13;
            lbl_pathdll.Text = "Path file Dll";
            // 
            // lbl_argsdll
            // 
            lbl_argsdll.Location = new Point(8, 86);
            lbl_argsdll.Name = "lbl_argsdll";
            lbl_argsdll.Size = new Size(110, 23);
            lbl_argsdll.TabIndex = 16;
            lbl_argsdll.Text = "Argomenti file Dll";
            // 
            // chk_mirx
            // 
            chk_mirx.AutoSize = true;
            chk_mirx.Location = new Point(10, 11);
            chk_mirx.MaximumSize = new Size(435, 17);
            chk_mirx.MinimumSize = new Size(0, 17);
            chk_mirx.Name = "chk_mirx";
            chk_mirx.Size = new Size(213, 17);
            chk_mirx.TabIndex = 2;
            chk_mirx.Text = "Specchia coordinate X nelle macchine";
            chk_mirx.UseVisualStyleBackColor = true;
            // 
            // chk_mirt
            // 
            chk_mirt.AutoSize = true;
            chk_mirt.Location = new Point(10, 34);
            chk_mirt.MaximumSize = new Size(435, 17);
            chk_mirt.MinimumSize = new Size(0, 17);
            chk_mirt.Name = "chk_mirt";
            chk_mirt.Size = new Size(194, 17);
            chk_mirt.TabIndex = 3;
            chk_mirt.Text = "Specchia Tagli nelle macchine";
            chk_mirt.UseVisualStyleBackColor = true;
            // 
            // chk_mct
            // 
            chk_mct.AutoSize = true;
            chk_mct.Location = new Point(10, 59);
            chk_mct.MaximumSize = new Size(435, 17);
            chk_mct.MinimumSize = new Size(0, 17);
            chk_mct.Name = "chk_mct";
            chk_mct.Size = new Size(337, 17);
            chk_mct.TabIndex = 5;
            chk_mct.Text = "Utilizza matematica interna per Diametro e Spessore Utensile";
            chk_mct.UseVisualStyleBackColor = true;
            // 
            // chk_mcfr
            // 
            chk_mcfr.AutoSize = true;
            chk_mcfr.Location = new Point(10, 82);
            chk_mcfr.MaximumSize = new Size(435, 17);
            chk_mcfr.MinimumSize = new Size(0, 17);
            chk_mcfr.Name = "chk_mcfr";
            chk_mcfr.Size = new Size(266, 17);
            chk_mcfr.TabIndex = 6;
            chk_mcfr.Text = "Utilizza matematica interna per calcolo RPM / Vento";
            chk_mcfr.UseVisualStyleBackColor = true;
            // 
            // chk_ordtip
            // 
            chk_ordtip.AutoSize = true;
            chk_ordtip.Location = new Point(10, 110);
            chk_ordtip.MaximumSize = new Size(435, 17);
            chk_ordtip.MinimumSize = new Size(0, 17);
            chk_ordtip.Name = "chk_ordtip";
            chk_ordtip.Size = new Size(224, 17);
            chk_ordtip.TabIndex = 7;
            chk_ordtip.Text = "Ordine Gruppi per raggruppo di stampo";
            chk_ordtip.UseVisualStyleBackColor = true;
            // 
            // chk_ordtool
            // 
            chk_ordtool.AutoSize = true;
            chk_ordtool.Location = new Point(10, 133);
            chk_ordtool.MaximumSize = new Size(435, 17);
            chk_ordtool.MinimumSize = new Size(0, 17);
            chk_ordtool.Name = "chk_ordtool";
            chk_ordtool.Size = new Size(167, 17);
            chk_ordtool.TabIndex = 8;
            chk_ordtool.Text = "Ordine Utensili per diametro";
            chk_ordtool.UseVisualStyleBackColor = true;
            // 
            // txt_pathdll
            // 
            txt_pathdll.Location = new Point(128, 24);
            txt_pathdll.Name = "txt_pathdll";
            txt_pathdll.ReadOnly = true;
            txt_pathdll.Size = new Size(284, 20);
            txt_pathdll.TabIndex = 14;
            // 
            // btnOpen
            // 
            btnOpen.Image = (Image)resources.GetObject("btnOpen.Image");
            btnOpen.Location = new Point(418, 22);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(25, 25);
            btnOpen.TabIndex = 15;
            btnOpen.UseVisualStyleBackColor = true;
            // 
            // txt_argsdll
            // 
            txt_argsdll.Location = new Point(128, 86);
            txt_argsdll.Multiline = true;
            txt_argsdll.Name = "txt_argsdll";
            txt_argsdll.Size = new Size(284, 64);
            txt_argsdll.TabIndex = 17;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnSet);
            groupBox1.Controls.Add(btnClear);
            groupBox1.Controls.Add(txt_pathdll);
            groupBox1.Controls.Add(txt_argsdll);
            groupBox1.Controls.Add(lbl_pathdll);
            groupBox1.Controls.Add(btnOpen);
            groupBox1.Controls.Add(lbl_argsdll);
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Location = new Point(12, 220);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(449, 160);
            groupBox1.TabIndex = 12;
            groupBox1.TabStop = false;
            groupBox1.Text = "Dll importate - Compilazione automatica";
            // 
            // btnSet
            // 
            btnSet.Image = (Image)resources.GetObject("btnSet.Image");
            btnSet.ImageAlign = ContentAlignment.MiddleLeft;
            btnSet.Location = new Point(128, 55);
            btnSet.Name = "btnSet";
            btnSet.Padding = new Padding(2, 0, 0, 0);
            btnSet.Size = new Size(284, 25);
            btnSet.TabIndex = 19;
            btnSet.Text = "Importa File .ini -> Dll";
            btnSet.UseVisualStyleBackColor = false;
            // 
            // btnClear
            // 
            btnClear.Image = (Image)resources.GetObject("btnClear.Image");
            btnClear.Location = new Point(418, 125);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(25, 25);
            btnClear.TabIndex = 18;
            btnClear.UseVisualStyleBackColor = true;
            // 
            // chk_holesetup
            // 
            chk_holesetup.Location = new Point(298, 34);
            chk_holesetup.MaximumSize = new Size(435, 17);
            chk_holesetup.MinimumSize = new Size(0, 17);
            chk_holesetup.Name = "chk_holesetup";
            chk_holesetup.Size = new Size(165, 17);
            chk_holesetup.TabIndex = 4;
            chk_holesetup.Text = "Compila posizioni fori Utensile";
            chk_holesetup.UseVisualStyleBackColor = true;
            chk_holesetup.Visible = false;
            // 
            // lbl_type
            // 
            lbl_type.Location = new Point(10, 191);
            lbl_type.Name = "lbl_type";
            lbl_type.Size = new Size(253, 23);
            lbl_type.TabIndex = 10;
            lbl_type.Text = "Tipi (Separati da ;) di Rotture Cavi (Pattern)";
            // 
            // txt_type
            // 
            txt_type.Location = new Point(299, 191);
            txt_type.Name = "txt_type";
            txt_type.Size = new Size(162, 20);
            txt_type.TabIndex = 11;
            // 
            // chk_xmltype
            // 
            chk_xmltype.AutoSize = true;
            chk_xmltype.Location = new Point(10, 166);
            chk_xmltype.MaximumSize = new Size(435, 17);
            chk_xmltype.MinimumSize = new Size(0, 17);
            chk_xmltype.Name = "chk_xmltype";
            chk_xmltype.Size = new Size(127, 17);
            chk_xmltype.TabIndex = 9;
            chk_xmltype.Text = "Salva Operazioni XML";
            chk_xmltype.UseVisualStyleBackColor = true;
            // 
            // FrmSettingsIn
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(468, 421);
            Controls.Add(chk_xmltype);
            Controls.Add(txt_type);
            Controls.Add(lbl_type);
            Controls.Add(chk_holesetup);
            Controls.Add(groupBox1);
            Controls.Add(chk_ordtool);
            Controls.Add(chk_ordtip);
            Controls.Add(chk_mcfr);
            Controls.Add(chk_mct);
            Controls.Add(chk_mirt);
            Controls.Add(chk_mirx);
            Controls.Add(cmdOk);
            Controls.Add(cmdCancel);
            Font = new Font("Tahoma", 8.25f);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSettingsIn";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FrmSettingsIn";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
