namespace Bratelix.FlashMotors.v2
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class fMainForm : System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;

        [System.Runtime.CompilerServices.AccessedThroughProperty("MainMenu")]
        private System.Windows.Forms.MenuStrip _MainMenu;
        [System.Runtime.CompilerServices.AccessedThroughProperty("ConfigurazioneToolStripMenuItem")]
        private System.Windows.Forms.ToolStripMenuItem _ConfigurazioneToolStripMenuItem;
        [System.Runtime.CompilerServices.AccessedThroughProperty("ImpostazioniSerialeToolStripMenuItem")]
        private System.Windows.Forms.ToolStripMenuItem _ImpostazioniSerialeToolStripMenuItem;
        [System.Runtime.CompilerServices.AccessedThroughProperty("HelpToolStripMenuItem")]
        private System.Windows.Forms.ToolStripMenuItem _HelpToolStripMenuItem;
        [System.Runtime.CompilerServices.AccessedThroughProperty("InformazioniToolStripMenuItem")]
        private System.Windows.Forms.ToolStripMenuItem _InformazioniToolStripMenuItem;
        [System.Runtime.CompilerServices.AccessedThroughProperty("ManualeToolStripMenuItem")]
        private System.Windows.Forms.ToolStripMenuItem _ManualeToolStripMenuItem;
        [System.Runtime.CompilerServices.AccessedThroughProperty("ToolStrip1")]
        private System.Windows.Forms.ToolStrip _ToolStrip1;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdConfigurazione")]
        private System.Windows.Forms.ToolStripButton _cmdConfigurazione;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdSeriali")]
        private System.Windows.Forms.ToolStripButton _cmdSeriali;
        [System.Runtime.CompilerServices.AccessedThroughProperty("GroupBox1")]
        private System.Windows.Forms.GroupBox _GroupBox1;
        [System.Runtime.CompilerServices.AccessedThroughProperty("PositionRTA")]
        private System.Windows.Forms.Label _PositionRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Label1")]
        private System.Windows.Forms.Label _Label1;
        [System.Runtime.CompilerServices.AccessedThroughProperty("GroupBox2")]
        private System.Windows.Forms.GroupBox _GroupBox2;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Label4")]
        private System.Windows.Forms.Label _Label4;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Label6")]
        private System.Windows.Forms.Label _Label6;
        [System.Runtime.CompilerServices.AccessedThroughProperty("txtVelox")]
        private System.Windows.Forms.TextBox _txtVelox;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Label5")]
        private System.Windows.Forms.Label _Label5;
        [System.Runtime.CompilerServices.AccessedThroughProperty("txtQuota2")]
        private System.Windows.Forms.TextBox _txtQuota2;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Label3")]
        private System.Windows.Forms.Label _Label3;
        [System.Runtime.CompilerServices.AccessedThroughProperty("txtQuota1")]
        private System.Windows.Forms.TextBox _txtQuota1;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmbStepRTA")]
        private System.Windows.Forms.ComboBox _cmbStepRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("GroupAxes")]
        private System.Windows.Forms.GroupBox _GroupAxes;
        [System.Runtime.CompilerServices.AccessedThroughProperty("optAbsRTA")]
        private System.Windows.Forms.RadioButton _optAbsRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("optJogRTA")]
        private System.Windows.Forms.RadioButton _optJogRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdStopRTA")]
        private System.Windows.Forms.Button _cmdStopRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdPiuRTA")]
        private System.Windows.Forms.Button _cmdPiuRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdMenoRTA")]
        private System.Windows.Forms.Button _cmdMenoRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("CmdResetAlarm")]
        private System.Windows.Forms.Button _CmdResetAlarm;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdSetPoint")]
        private System.Windows.Forms.Button _cmdSetPoint;
        [System.Runtime.CompilerServices.AccessedThroughProperty("optStepRTA")]
        private System.Windows.Forms.RadioButton _optStepRTA;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax2")]
        private System.Windows.Forms.Button _Ax2;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax19")]
        private System.Windows.Forms.Button _Ax19;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax17")]
        private System.Windows.Forms.Button _Ax17;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax15")]
        private System.Windows.Forms.Button _Ax15;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax13")]
        private System.Windows.Forms.Button _Ax13;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax11")]
        private System.Windows.Forms.Button _Ax11;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax9")]
        private System.Windows.Forms.Button _Ax9;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax7")]
        private System.Windows.Forms.Button _Ax7;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax5")]
        private System.Windows.Forms.Button _Ax5;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax3")]
        private System.Windows.Forms.Button _Ax3;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax1")]
        private System.Windows.Forms.Button _Ax1;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax20")]
        private System.Windows.Forms.Button _Ax20;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax18")]
        private System.Windows.Forms.Button _Ax18;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax16")]
        private System.Windows.Forms.Button _Ax16;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax14")]
        private System.Windows.Forms.Button _Ax14;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax12")]
        private System.Windows.Forms.Button _Ax12;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax10")]
        private System.Windows.Forms.Button _Ax10;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax8")]
        private System.Windows.Forms.Button _Ax8;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax6")]
        private System.Windows.Forms.Button _Ax6;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Ax4")]
        private System.Windows.Forms.Button _Ax4;
        [System.Runtime.CompilerServices.AccessedThroughProperty("GroupDebug")]
        private System.Windows.Forms.GroupBox _GroupDebug;
        [System.Runtime.CompilerServices.AccessedThroughProperty("DebugList")]
        private System.Windows.Forms.ListBox _DebugList;
        [System.Runtime.CompilerServices.AccessedThroughProperty("butInPos")]
        private System.Windows.Forms.Button _butInPos;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdClearList")]
        private System.Windows.Forms.Button _cmdClearList;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdRdStatus")]
        private System.Windows.Forms.Button _cmdRdStatus;
        [System.Runtime.CompilerServices.AccessedThroughProperty("cmdReadPos")]
        private System.Windows.Forms.Button _cmdReadPos;
        [System.Runtime.CompilerServices.AccessedThroughProperty("StatusStrip")]
        private System.Windows.Forms.StatusStrip _StatusStrip;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Serial")]
        private System.Windows.Forms.ToolStripStatusLabel _Serial;
        [System.Runtime.CompilerServices.AccessedThroughProperty("Operation")]
        private System.Windows.Forms.ToolStripStatusLabel _Operation;
        [System.Runtime.CompilerServices.AccessedThroughProperty("TimerShow")]
        private System.Windows.Forms.Timer _TimerShow;
        [System.Runtime.CompilerServices.AccessedThroughProperty("HoldStatus")]
        private System.Windows.Forms.ToolStripStatusLabel _HoldStatus;
        [System.Runtime.CompilerServices.AccessedThroughProperty("MovingStatus")]
        private System.Windows.Forms.ToolStripStatusLabel _MovingStatus;
        [System.Runtime.CompilerServices.AccessedThroughProperty("bDebugCustomFile")]
        private System.Windows.Forms.Button _bDebugCustomFile;

        //NOTA: la procedura che segue è richiesta da Progettazione Windows Form
        //Può essere modificata in Progettazione Windows Form.  
        //Non modificarla nell'editor del codice.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMainForm));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.ConfigurazioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImpostazioniSerialeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InformazioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ManualeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdConfigurazione = new System.Windows.Forms.ToolStripButton();
            this.cmdSeriali = new System.Windows.Forms.ToolStripButton();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.PositionRTA = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.bDebugCustomFile = new System.Windows.Forms.Button();
            this.cmdStopRTA = new System.Windows.Forms.Button();
            this.cmdPiuRTA = new System.Windows.Forms.Button();
            this.cmdMenoRTA = new System.Windows.Forms.Button();
            this.CmdResetAlarm = new System.Windows.Forms.Button();
            this.cmdSetPoint = new System.Windows.Forms.Button();
            this.optStepRTA = new System.Windows.Forms.RadioButton();
            this.optAbsRTA = new System.Windows.Forms.RadioButton();
            this.optJogRTA = new System.Windows.Forms.RadioButton();
            this.cmbStepRTA = new System.Windows.Forms.ComboBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtVelox = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtQuota2 = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtQuota1 = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.GroupAxes = new System.Windows.Forms.GroupBox();
            this.Ax20 = new System.Windows.Forms.Button();
            this.Ax18 = new System.Windows.Forms.Button();
            this.Ax16 = new System.Windows.Forms.Button();
            this.Ax14 = new System.Windows.Forms.Button();
            this.Ax12 = new System.Windows.Forms.Button();
            this.Ax10 = new System.Windows.Forms.Button();
            this.Ax8 = new System.Windows.Forms.Button();
            this.Ax6 = new System.Windows.Forms.Button();
            this.Ax4 = new System.Windows.Forms.Button();
            this.Ax2 = new System.Windows.Forms.Button();
            this.Ax19 = new System.Windows.Forms.Button();
            this.Ax17 = new System.Windows.Forms.Button();
            this.Ax15 = new System.Windows.Forms.Button();
            this.Ax13 = new System.Windows.Forms.Button();
            this.Ax11 = new System.Windows.Forms.Button();
            this.Ax9 = new System.Windows.Forms.Button();
            this.Ax7 = new System.Windows.Forms.Button();
            this.Ax5 = new System.Windows.Forms.Button();
            this.Ax3 = new System.Windows.Forms.Button();
            this.Ax1 = new System.Windows.Forms.Button();
            this.GroupDebug = new System.Windows.Forms.GroupBox();
            this.butInPos = new System.Windows.Forms.Button();
            this.cmdClearList = new System.Windows.Forms.Button();
            this.cmdRdStatus = new System.Windows.Forms.Button();
            this.cmdReadPos = new System.Windows.Forms.Button();
            this.DebugList = new System.Windows.Forms.ListBox();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.Serial = new System.Windows.Forms.ToolStripStatusLabel();
            this.Operation = new System.Windows.Forms.ToolStripStatusLabel();
            this.HoldStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.MovingStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.TimerShow = new System.Windows.Forms.Timer(this.components);
            this.MainMenu.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.GroupAxes.SuspendLayout();
            this.GroupDebug.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConfigurazioneToolStripMenuItem,
            this.ImpostazioniSerialeToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(796, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "MainMenu";
            // 
            // ConfigurazioneToolStripMenuItem
            // 
            this.ConfigurazioneToolStripMenuItem.Name = "ConfigurazioneToolStripMenuItem";
            this.ConfigurazioneToolStripMenuItem.Size = new System.Drawing.Size(131, 20);
            this.ConfigurazioneToolStripMenuItem.Text = "200-Configurazione";
            // 
            // ImpostazioniSerialeToolStripMenuItem
            // 
            this.ImpostazioniSerialeToolStripMenuItem.Name = "ImpostazioniSerialeToolStripMenuItem";
            this.ImpostazioniSerialeToolStripMenuItem.Size = new System.Drawing.Size(160, 20);
            this.ImpostazioniSerialeToolStripMenuItem.Text = "201-Impostazioni seriale";
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InformazioniToolStripMenuItem,
            this.ManualeToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.HelpToolStripMenuItem.Text = "202-Help";
            // 
            // InformazioniToolStripMenuItem
            // 
            this.InformazioniToolStripMenuItem.Name = "InformazioniToolStripMenuItem";
            this.InformazioniToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.InformazioniToolStripMenuItem.Text = "203-Informazioni";
            // 
            // ManualeToolStripMenuItem
            // 
            this.ManualeToolStripMenuItem.Name = "ManualeToolStripMenuItem";
            this.ManualeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.ManualeToolStripMenuItem.Text = "204-Manuale";
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdConfigurazione,
            this.cmdSeriali});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(796, 55);
            this.ToolStrip1.TabIndex = 1;
            this.ToolStrip1.Text = "ToolStrip";
            // 
            // cmdConfigurazione
            // 
            this.cmdConfigurazione.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdConfigurazione.Image = ((System.Drawing.Image)(resources.GetObject("cmdConfigurazione.Image")));
            this.cmdConfigurazione.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdConfigurazione.Name = "cmdConfigurazione";
            this.cmdConfigurazione.Size = new System.Drawing.Size(52, 52);
            this.cmdConfigurazione.Text = "200-Configurazione";
            this.cmdConfigurazione.ToolTipText = "200-Configurazione";
            // 
            // cmdSeriali
            // 
            this.cmdSeriali.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSeriali.Image = ((System.Drawing.Image)(resources.GetObject("cmdSeriali.Image")));
            this.cmdSeriali.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSeriali.Name = "cmdSeriali";
            this.cmdSeriali.Size = new System.Drawing.Size(52, 52);
            this.cmdSeriali.Text = "201-Impostazioni seriale";
            this.cmdSeriali.ToolTipText = "201-Impostazioni seriale";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.PositionRTA);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Location = new System.Drawing.Point(0, 82);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(484, 60);
            this.GroupBox1.TabIndex = 2;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "205-Posizione";
            // 
            // PositionRTA
            // 
            this.PositionRTA.BackColor = System.Drawing.Color.Black;
            this.PositionRTA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PositionRTA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PositionRTA.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PositionRTA.ForeColor = System.Drawing.Color.Red;
            this.PositionRTA.Location = new System.Drawing.Point(278, 16);
            this.PositionRTA.Name = "PositionRTA";
            this.PositionRTA.Size = new System.Drawing.Size(194, 33);
            this.PositionRTA.TabIndex = 1;
            this.PositionRTA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(12, 28);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(143, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "206-Posizione [mm]";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.bDebugCustomFile);
            this.GroupBox2.Controls.Add(this.cmdStopRTA);
            this.GroupBox2.Controls.Add(this.cmdPiuRTA);
            this.GroupBox2.Controls.Add(this.cmdMenoRTA);
            this.GroupBox2.Controls.Add(this.CmdResetAlarm);
            this.GroupBox2.Controls.Add(this.cmdSetPoint);
            this.GroupBox2.Controls.Add(this.optStepRTA);
            this.GroupBox2.Controls.Add(this.optAbsRTA);
            this.GroupBox2.Controls.Add(this.optJogRTA);
            this.GroupBox2.Controls.Add(this.cmbStepRTA);
            this.GroupBox2.Controls.Add(this.Label6);
            this.GroupBox2.Controls.Add(this.txtVelox);
            this.GroupBox2.Controls.Add(this.Label5);
            this.GroupBox2.Controls.Add(this.txtQuota2);
            this.GroupBox2.Controls.Add(this.Label3);
            this.GroupBox2.Controls.Add(this.txtQuota1);
            this.GroupBox2.Controls.Add(this.Label4);
            this.GroupBox2.Location = new System.Drawing.Point(0, 148);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(484, 208);
            this.GroupBox2.TabIndex = 3;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "207-Movimento";
            // 
            // bDebugCustomFile
            // 
            this.bDebugCustomFile.Location = new System.Drawing.Point(195, 158);
            this.bDebugCustomFile.Name = "bDebugCustomFile";
            this.bDebugCustomFile.Size = new System.Drawing.Size(207, 30);
            this.bDebugCustomFile.TabIndex = 16;
            this.bDebugCustomFile.Text = "Debug Customer File";
            this.bDebugCustomFile.UseVisualStyleBackColor = true;
            this.bDebugCustomFile.Visible = false;
            // 
            // cmdStopRTA
            // 
            this.cmdStopRTA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdStopRTA.Location = new System.Drawing.Point(337, 122);
            this.cmdStopRTA.Name = "cmdStopRTA";
            this.cmdStopRTA.Size = new System.Drawing.Size(65, 30);
            this.cmdStopRTA.TabIndex = 15;
            this.cmdStopRTA.Text = "219-Stop";
            this.cmdStopRTA.UseVisualStyleBackColor = true;
            // 
            // cmdPiuRTA
            // 
            this.cmdPiuRTA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPiuRTA.Location = new System.Drawing.Point(266, 122);
            this.cmdPiuRTA.Name = "cmdPiuRTA";
            this.cmdPiuRTA.Size = new System.Drawing.Size(65, 30);
            this.cmdPiuRTA.TabIndex = 14;
            this.cmdPiuRTA.Text = "+";
            this.cmdPiuRTA.UseVisualStyleBackColor = true;
            // 
            // cmdMenoRTA
            // 
            this.cmdMenoRTA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdMenoRTA.Location = new System.Drawing.Point(195, 122);
            this.cmdMenoRTA.Name = "cmdMenoRTA";
            this.cmdMenoRTA.Size = new System.Drawing.Size(65, 30);
            this.cmdMenoRTA.TabIndex = 13;
            this.cmdMenoRTA.Text = "-";
            this.cmdMenoRTA.UseVisualStyleBackColor = true;
            // 
            // CmdResetAlarm
            // 
            this.CmdResetAlarm.Location = new System.Drawing.Point(12, 158);
            this.CmdResetAlarm.Name = "CmdResetAlarm";
            this.CmdResetAlarm.Size = new System.Drawing.Size(100, 30);
            this.CmdResetAlarm.TabIndex = 12;
            this.CmdResetAlarm.Text = "216-Reset Allarm";
            this.CmdResetAlarm.UseVisualStyleBackColor = true;
            // 
            // cmdSetPoint
            // 
            this.cmdSetPoint.Location = new System.Drawing.Point(12, 122);
            this.cmdSetPoint.Name = "cmdSetPoint";
            this.cmdSetPoint.Size = new System.Drawing.Size(100, 30);
            this.cmdSetPoint.TabIndex = 11;
            this.cmdSetPoint.Text = "215-Setpoint";
            this.cmdSetPoint.UseVisualStyleBackColor = true;
            // 
            // optStepRTA
            // 
            this.optStepRTA.AutoSize = true;
            this.optStepRTA.Location = new System.Drawing.Point(215, 90);
            this.optStepRTA.Name = "optStepRTA";
            this.optStepRTA.Size = new System.Drawing.Size(68, 17);
            this.optStepRTA.TabIndex = 10;
            this.optStepRTA.Text = "214-Step";
            this.optStepRTA.UseVisualStyleBackColor = true;
            // 
            // optAbsRTA
            // 
            this.optAbsRTA.AutoSize = true;
            this.optAbsRTA.Location = new System.Drawing.Point(115, 90);
            this.optAbsRTA.Name = "optAbsRTA";
            this.optAbsRTA.Size = new System.Drawing.Size(86, 17);
            this.optAbsRTA.TabIndex = 9;
            this.optAbsRTA.Text = "213-Assoluto";
            this.optAbsRTA.UseVisualStyleBackColor = true;
            // 
            // optJogRTA
            // 
            this.optJogRTA.AutoSize = true;
            this.optJogRTA.Location = new System.Drawing.Point(15, 90);
            this.optJogRTA.Name = "optJogRTA";
            this.optJogRTA.Size = new System.Drawing.Size(63, 17);
            this.optJogRTA.TabIndex = 8;
            this.optJogRTA.Text = "212-Jog";
            this.optJogRTA.UseVisualStyleBackColor = true;
            // 
            // cmbStepRTA
            // 
            this.cmbStepRTA.FormatString = "N3";
            this.cmbStepRTA.FormattingEnabled = true;
            this.cmbStepRTA.Items.AddRange(new object[] {
            "0.01",
            "0.1",
            "0.5",
            "1",
            "5",
            "10"});
            this.cmbStepRTA.Location = new System.Drawing.Point(403, 53);
            this.cmbStepRTA.Name = "cmbStepRTA";
            this.cmbStepRTA.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbStepRTA.Size = new System.Drawing.Size(69, 21);
            this.cmbStepRTA.TabIndex = 7;
            this.cmbStepRTA.Text = "1";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label6.Location = new System.Drawing.Point(246, 55);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(111, 15);
            this.Label6.TabIndex = 6;
            this.Label6.Text = "211-Passo [mm]";
            // 
            // txtVelox
            // 
            this.txtVelox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVelox.Location = new System.Drawing.Point(403, 28);
            this.txtVelox.Name = "txtVelox";
            this.txtVelox.Size = new System.Drawing.Size(69, 21);
            this.txtVelox.TabIndex = 5;
            this.txtVelox.Text = "0.000";
            this.txtVelox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label5.Location = new System.Drawing.Point(246, 29);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(139, 15);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "210-Velocità [m/min]";
            // 
            // txtQuota2
            // 
            this.txtQuota2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuota2.Location = new System.Drawing.Point(169, 53);
            this.txtQuota2.Name = "txtQuota2";
            this.txtQuota2.Size = new System.Drawing.Size(69, 21);
            this.txtQuota2.TabIndex = 3;
            this.txtQuota2.Text = "0.000";
            this.txtQuota2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.Location = new System.Drawing.Point(12, 54);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(163, 15);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "209-Quota positiva [mm]";
            // 
            // txtQuota1
            // 
            this.txtQuota1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuota1.Location = new System.Drawing.Point(169, 27);
            this.txtQuota1.Name = "txtQuota1";
            this.txtQuota1.Size = new System.Drawing.Size(69, 21);
            this.txtQuota1.TabIndex = 1;
            this.txtQuota1.Text = "0.000";
            this.txtQuota1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label4.Location = new System.Drawing.Point(12, 28);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(168, 15);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "208-Quota negativa [mm]";
            // 
            // GroupAxes
            // 
            this.GroupAxes.Controls.Add(this.Ax20);
            this.GroupAxes.Controls.Add(this.Ax18);
            this.GroupAxes.Controls.Add(this.Ax16);
            this.GroupAxes.Controls.Add(this.Ax14);
            this.GroupAxes.Controls.Add(this.Ax12);
            this.GroupAxes.Controls.Add(this.Ax10);
            this.GroupAxes.Controls.Add(this.Ax8);
            this.GroupAxes.Controls.Add(this.Ax6);
            this.GroupAxes.Controls.Add(this.Ax4);
            this.GroupAxes.Controls.Add(this.Ax2);
            this.GroupAxes.Controls.Add(this.Ax19);
            this.GroupAxes.Controls.Add(this.Ax17);
            this.GroupAxes.Controls.Add(this.Ax15);
            this.GroupAxes.Controls.Add(this.Ax13);
            this.GroupAxes.Controls.Add(this.Ax11);
            this.GroupAxes.Controls.Add(this.Ax9);
            this.GroupAxes.Controls.Add(this.Ax7);
            this.GroupAxes.Controls.Add(this.Ax5);
            this.GroupAxes.Controls.Add(this.Ax3);
            this.GroupAxes.Controls.Add(this.Ax1);
            this.GroupAxes.Location = new System.Drawing.Point(490, 82);
            this.GroupAxes.Name = "GroupAxes";
            this.GroupAxes.Size = new System.Drawing.Size(263, 444);
            this.GroupAxes.TabIndex = 4;
            this.GroupAxes.TabStop = false;
            this.GroupAxes.Text = "240-Selezione asse";
            // 
            // Ax20
            // 
            this.Ax20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax20.Location = new System.Drawing.Point(134, 380);
            this.Ax20.Name = "Ax20";
            this.Ax20.Size = new System.Drawing.Size(123, 40);
            this.Ax20.TabIndex = 19;
            this.Ax20.Text = "239-Asse nr. 20";
            this.Ax20.UseVisualStyleBackColor = false;
            this.Ax20.Visible = false;
            // 
            // Ax18
            // 
            this.Ax18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax18.Location = new System.Drawing.Point(134, 340);
            this.Ax18.Name = "Ax18";
            this.Ax18.Size = new System.Drawing.Size(123, 40);
            this.Ax18.TabIndex = 18;
            this.Ax18.Text = "237-Asse nr. 18";
            this.Ax18.UseVisualStyleBackColor = false;
            this.Ax18.Visible = false;
            // 
            // Ax16
            // 
            this.Ax16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax16.Location = new System.Drawing.Point(134, 300);
            this.Ax16.Name = "Ax16";
            this.Ax16.Size = new System.Drawing.Size(123, 40);
            this.Ax16.TabIndex = 17;
            this.Ax16.Text = "235-Asse nr. 16";
            this.Ax16.UseVisualStyleBackColor = false;
            this.Ax16.Visible = false;
            // 
            // Ax14
            // 
            this.Ax14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax14.Location = new System.Drawing.Point(135, 260);
            this.Ax14.Name = "Ax14";
            this.Ax14.Size = new System.Drawing.Size(123, 40);
            this.Ax14.TabIndex = 16;
            this.Ax14.Text = "233-Asse nr. 14";
            this.Ax14.UseVisualStyleBackColor = false;
            this.Ax14.Visible = false;
            // 
            // Ax12
            // 
            this.Ax12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax12.Location = new System.Drawing.Point(135, 220);
            this.Ax12.Name = "Ax12";
            this.Ax12.Size = new System.Drawing.Size(123, 40);
            this.Ax12.TabIndex = 15;
            this.Ax12.Text = "231-Asse nr. 12";
            this.Ax12.UseVisualStyleBackColor = false;
            this.Ax12.Visible = false;
            // 
            // Ax10
            // 
            this.Ax10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax10.Location = new System.Drawing.Point(135, 180);
            this.Ax10.Name = "Ax10";
            this.Ax10.Size = new System.Drawing.Size(123, 40);
            this.Ax10.TabIndex = 14;
            this.Ax10.Text = "229-Asse nr. 10";
            this.Ax10.UseVisualStyleBackColor = false;
            this.Ax10.Visible = false;
            // 
            // Ax8
            // 
            this.Ax8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax8.Location = new System.Drawing.Point(135, 140);
            this.Ax8.Name = "Ax8";
            this.Ax8.Size = new System.Drawing.Size(123, 40);
            this.Ax8.TabIndex = 13;
            this.Ax8.Text = "227-Asse nr. 8";
            this.Ax8.UseVisualStyleBackColor = false;
            this.Ax8.Visible = false;
            // 
            // Ax6
            // 
            this.Ax6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax6.Location = new System.Drawing.Point(135, 100);
            this.Ax6.Name = "Ax6";
            this.Ax6.Size = new System.Drawing.Size(123, 40);
            this.Ax6.TabIndex = 12;
            this.Ax6.Text = "225-Asse nr. 6";
            this.Ax6.UseVisualStyleBackColor = false;
            this.Ax6.Visible = false;
            // 
            // Ax4
            // 
            this.Ax4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax4.Location = new System.Drawing.Point(135, 60);
            this.Ax4.Name = "Ax4";
            this.Ax4.Size = new System.Drawing.Size(123, 40);
            this.Ax4.TabIndex = 11;
            this.Ax4.Text = "223-Asse nr. 4";
            this.Ax4.UseVisualStyleBackColor = false;
            this.Ax4.Visible = false;
            // 
            // Ax2
            // 
            this.Ax2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax2.Location = new System.Drawing.Point(135, 20);
            this.Ax2.Name = "Ax2";
            this.Ax2.Size = new System.Drawing.Size(123, 40);
            this.Ax2.TabIndex = 10;
            this.Ax2.Text = "221-Asse nr. 2";
            this.Ax2.UseVisualStyleBackColor = false;
            this.Ax2.Visible = false;
            // 
            // Ax19
            // 
            this.Ax19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax19.Location = new System.Drawing.Point(6, 380);
            this.Ax19.Name = "Ax19";
            this.Ax19.Size = new System.Drawing.Size(123, 40);
            this.Ax19.TabIndex = 9;
            this.Ax19.Text = "238-Asse nr. 19";
            this.Ax19.UseVisualStyleBackColor = false;
            this.Ax19.Visible = false;
            // 
            // Ax17
            // 
            this.Ax17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax17.Location = new System.Drawing.Point(6, 340);
            this.Ax17.Name = "Ax17";
            this.Ax17.Size = new System.Drawing.Size(123, 40);
            this.Ax17.TabIndex = 8;
            this.Ax17.Text = "236-Asse nr. 17";
            this.Ax17.UseVisualStyleBackColor = false;
            this.Ax17.Visible = false;
            // 
            // Ax15
            // 
            this.Ax15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax15.Location = new System.Drawing.Point(6, 300);
            this.Ax15.Name = "Ax15";
            this.Ax15.Size = new System.Drawing.Size(123, 40);
            this.Ax15.TabIndex = 7;
            this.Ax15.Text = "234-Asse nr. 15";
            this.Ax15.UseVisualStyleBackColor = false;
            this.Ax15.Visible = false;
            // 
            // Ax13
            // 
            this.Ax13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax13.Location = new System.Drawing.Point(6, 260);
            this.Ax13.Name = "Ax13";
            this.Ax13.Size = new System.Drawing.Size(123, 40);
            this.Ax13.TabIndex = 6;
            this.Ax13.Text = "232-Asse nr. 13";
            this.Ax13.UseVisualStyleBackColor = false;
            this.Ax13.Visible = false;
            // 
            // Ax11
            // 
            this.Ax11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax11.Location = new System.Drawing.Point(6, 220);
            this.Ax11.Name = "Ax11";
            this.Ax11.Size = new System.Drawing.Size(123, 40);
            this.Ax11.TabIndex = 5;
            this.Ax11.Text = "230-Asse nr. 11";
            this.Ax11.UseVisualStyleBackColor = false;
            this.Ax11.Visible = false;
            // 
            // Ax9
            // 
            this.Ax9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax9.Location = new System.Drawing.Point(6, 180);
            this.Ax9.Name = "Ax9";
            this.Ax9.Size = new System.Drawing.Size(123, 40);
            this.Ax9.TabIndex = 4;
            this.Ax9.Text = "228-Asse nr. 9";
            this.Ax9.UseVisualStyleBackColor = false;
            this.Ax9.Visible = false;
            // 
            // Ax7
            // 
            this.Ax7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax7.Location = new System.Drawing.Point(6, 140);
            this.Ax7.Name = "Ax7";
            this.Ax7.Size = new System.Drawing.Size(123, 40);
            this.Ax7.TabIndex = 3;
            this.Ax7.Text = "226-Asse nr. 7";
            this.Ax7.UseVisualStyleBackColor = false;
            this.Ax7.Visible = false;
            // 
            // Ax5
            // 
            this.Ax5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax5.Location = new System.Drawing.Point(6, 100);
            this.Ax5.Name = "Ax5";
            this.Ax5.Size = new System.Drawing.Size(123, 40);
            this.Ax5.TabIndex = 2;
            this.Ax5.Text = "224-Asse nr. 5";
            this.Ax5.UseVisualStyleBackColor = false;
            this.Ax5.Visible = false;
            // 
            // Ax3
            // 
            this.Ax3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax3.Location = new System.Drawing.Point(6, 60);
            this.Ax3.Name = "Ax3";
            this.Ax3.Size = new System.Drawing.Size(123, 40);
            this.Ax3.TabIndex = 1;
            this.Ax3.Text = "222-Asse nr. 3";
            this.Ax3.UseVisualStyleBackColor = false;
            this.Ax3.Visible = false;
            // 
            // Ax1
            // 
            this.Ax1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Ax1.Location = new System.Drawing.Point(6, 20);
            this.Ax1.Name = "Ax1";
            this.Ax1.Size = new System.Drawing.Size(123, 40);
            this.Ax1.TabIndex = 0;
            this.Ax1.Text = "220-Asse nr. 1";
            this.Ax1.UseVisualStyleBackColor = false;
            // 
            // GroupDebug
            // 
            this.GroupDebug.Controls.Add(this.butInPos);
            this.GroupDebug.Controls.Add(this.cmdClearList);
            this.GroupDebug.Controls.Add(this.cmdRdStatus);
            this.GroupDebug.Controls.Add(this.cmdReadPos);
            this.GroupDebug.Controls.Add(this.DebugList);
            this.GroupDebug.Location = new System.Drawing.Point(0, 362);
            this.GroupDebug.Name = "GroupDebug";
            this.GroupDebug.Size = new System.Drawing.Size(484, 164);
            this.GroupDebug.TabIndex = 5;
            this.GroupDebug.TabStop = false;
            this.GroupDebug.Text = "217-Debug";
            // 
            // butInPos
            // 
            this.butInPos.Location = new System.Drawing.Point(362, 135);
            this.butInPos.Name = "butInPos";
            this.butInPos.Size = new System.Drawing.Size(116, 23);
            this.butInPos.TabIndex = 4;
            this.butInPos.Text = "243-Forza InPos";
            this.butInPos.UseVisualStyleBackColor = true;
            // 
            // cmdClearList
            // 
            this.cmdClearList.Location = new System.Drawing.Point(190, 133);
            this.cmdClearList.Name = "cmdClearList";
            this.cmdClearList.Size = new System.Drawing.Size(86, 23);
            this.cmdClearList.TabIndex = 3;
            this.cmdClearList.Text = "242-Pulisci lista";
            this.cmdClearList.UseVisualStyleBackColor = true;
            // 
            // cmdRdStatus
            // 
            this.cmdRdStatus.Location = new System.Drawing.Point(98, 133);
            this.cmdRdStatus.Name = "cmdRdStatus";
            this.cmdRdStatus.Size = new System.Drawing.Size(86, 23);
            this.cmdRdStatus.TabIndex = 2;
            this.cmdRdStatus.Text = "241-Controlla stato";
            this.cmdRdStatus.UseVisualStyleBackColor = true;
            // 
            // cmdReadPos
            // 
            this.cmdReadPos.Location = new System.Drawing.Point(6, 133);
            this.cmdReadPos.Name = "cmdReadPos";
            this.cmdReadPos.Size = new System.Drawing.Size(86, 23);
            this.cmdReadPos.TabIndex = 1;
            this.cmdReadPos.Text = "218-Leggi Posizione";
            this.cmdReadPos.UseVisualStyleBackColor = true;
            // 
            // DebugList
            // 
            this.DebugList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DebugList.FormattingEnabled = true;
            this.DebugList.Location = new System.Drawing.Point(6, 19);
            this.DebugList.Name = "DebugList";
            this.DebugList.ScrollAlwaysVisible = true;
            this.DebugList.Size = new System.Drawing.Size(466, 108);
            this.DebugList.TabIndex = 0;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Serial,
            this.Operation,
            this.HoldStatus,
            this.MovingStatus});
            this.StatusStrip.Location = new System.Drawing.Point(0, 531);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(796, 22);
            this.StatusStrip.TabIndex = 6;
            this.StatusStrip.Text = "StatusStrip1";
            // 
            // Serial
            // 
            this.Serial.Name = "Serial";
            this.Serial.Size = new System.Drawing.Size(0, 17);
            // 
            // Operation
            // 
            this.Operation.Name = "Operation";
            this.Operation.Size = new System.Drawing.Size(0, 17);
            // 
            // HoldStatus
            // 
            this.HoldStatus.Name = "HoldStatus";
            this.HoldStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // MovingStatus
            // 
            this.MovingStatus.Name = "MovingStatus";
            this.MovingStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // TimerShow
            // 
            this.TimerShow.Enabled = true;
            // 
            // fMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 553);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.GroupDebug);
            this.Controls.Add(this.GroupAxes);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.MainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MainMenu;
            this.Name = "fMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flash Motors";
            this.TopMost = true;
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.GroupAxes.ResumeLayout(false);
            this.GroupDebug.ResumeLayout(false);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal virtual System.Windows.Forms.MenuStrip MainMenu
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MainMenu;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MainMenu = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem ConfigurazioneToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ConfigurazioneToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.ConfigurazioneToolStripMenuItem_Click;
                if (_ConfigurazioneToolStripMenuItem != null)
                {
                    _ConfigurazioneToolStripMenuItem.Click -= value_Click;
                }

                _ConfigurazioneToolStripMenuItem = value;
                if (_ConfigurazioneToolStripMenuItem != null)
                {
                    _ConfigurazioneToolStripMenuItem.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem ImpostazioniSerialeToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ImpostazioniSerialeToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.ImpostazioniSerialeToolStripMenuItem_Click;
                if (_ImpostazioniSerialeToolStripMenuItem != null)
                {
                    _ImpostazioniSerialeToolStripMenuItem.Click -= value_Click;
                }

                _ImpostazioniSerialeToolStripMenuItem = value;
                if (_ImpostazioniSerialeToolStripMenuItem != null)
                {
                    _ImpostazioniSerialeToolStripMenuItem.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _HelpToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _HelpToolStripMenuItem = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem InformazioniToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _InformazioniToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _InformazioniToolStripMenuItem = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem ManualeToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ManualeToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.ManualeToolStripMenuItem_Click;
                if (_ManualeToolStripMenuItem != null)
                {
                    _ManualeToolStripMenuItem.Click -= value_Click;
                }

                _ManualeToolStripMenuItem = value;
                if (_ManualeToolStripMenuItem != null)
                {
                    _ManualeToolStripMenuItem.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStrip ToolStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStrip1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ToolStrip1 = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripButton cmdConfigurazione
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdConfigurazione;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.cmdConfigurazione_Click;
                if (_cmdConfigurazione != null)
                {
                    _cmdConfigurazione.Click -= value_Click;
                }

                _cmdConfigurazione = value;
                if (_cmdConfigurazione != null)
                {
                    _cmdConfigurazione.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripButton cmdSeriali
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdSeriali;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.ToolStripButton2_Click;
                if (_cmdSeriali != null)
                {
                    _cmdSeriali.Click -= value_Click;
                }

                _cmdSeriali = value;
                if (_cmdSeriali != null)
                {
                    _cmdSeriali.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.GroupBox GroupBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox1 = value;
            }
        }

        internal virtual System.Windows.Forms.Label PositionRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PositionRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.PositionRTA_Click;
                if (_PositionRTA != null)
                {
                    _PositionRTA.Click -= value_Click;
                }

                _PositionRTA = value;
                if (_PositionRTA != null)
                {
                    _PositionRTA.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual System.Windows.Forms.GroupBox GroupBox2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Enter = this.GroupBox2_Enter;
                if (_GroupBox2 != null)
                {
                    _GroupBox2.Enter -= value_Enter;
                }

                _GroupBox2 = value;
                if (_GroupBox2 != null)
                {
                    _GroupBox2.Enter += value_Enter;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label4;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }

        internal virtual System.Windows.Forms.Label Label6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label6;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label6 = value;
            }
        }

        internal virtual System.Windows.Forms.TextBox txtVelox
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtVelox;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_TextChanged = this.txtVelox_TextChanged;
                System.ComponentModel.CancelEventHandler value_Validating = this.txtVelox_Validating;
                System.Windows.Forms.KeyPressEventHandler value_KeyPress = this.txtVelox_KeyPress;
                if (_txtVelox != null)
                {
                    _txtVelox.TextChanged -= value_TextChanged;
                    _txtVelox.Validating -= value_Validating;
                    _txtVelox.KeyPress -= value_KeyPress;
                }

                _txtVelox = value;
                if (_txtVelox != null)
                {
                    _txtVelox.TextChanged += value_TextChanged;
                    _txtVelox.Validating += value_Validating;
                    _txtVelox.KeyPress += value_KeyPress;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label5;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label5 = value;
            }
        }

        internal virtual System.Windows.Forms.TextBox txtQuota2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtQuota2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.ComponentModel.CancelEventHandler value_Validating = this.txtQuota2_Validating;
                System.Windows.Forms.KeyPressEventHandler value_KeyPress = this.txtQuota2_KeyPress;
                if (_txtQuota2 != null)
                {
                    _txtQuota2.Validating -= value_Validating;
                    _txtQuota2.KeyPress -= value_KeyPress;
                }

                _txtQuota2 = value;
                if (_txtQuota2 != null)
                {
                    _txtQuota2.Validating += value_Validating;
                    _txtQuota2.KeyPress += value_KeyPress;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }

        internal virtual System.Windows.Forms.TextBox txtQuota1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtQuota1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.ComponentModel.CancelEventHandler value_Validating = this.txtQuota1_Validating;
                System.Windows.Forms.KeyPressEventHandler value_KeyPress = this.txtQuota1_KeyPress;
                if (_txtQuota1 != null)
                {
                    _txtQuota1.Validating -= value_Validating;
                    _txtQuota1.KeyPress -= value_KeyPress;
                }

                _txtQuota1 = value;
                if (_txtQuota1 != null)
                {
                    _txtQuota1.Validating += value_Validating;
                    _txtQuota1.KeyPress += value_KeyPress;
                }
            }
        }

        internal virtual System.Windows.Forms.ComboBox cmbStepRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmbStepRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_SelectedIndexChanged = this.cmbStepRTA_SelectedIndexChanged;
                System.ComponentModel.CancelEventHandler value_Validating = this.cmbStepRTA_Validating;
                System.EventHandler value_TextChanged = this.cmbStepRTA_TextChanged;
                if (_cmbStepRTA != null)
                {
                    _cmbStepRTA.SelectedIndexChanged -= value_SelectedIndexChanged;
                    _cmbStepRTA.Validating -= value_Validating;
                    _cmbStepRTA.TextChanged -= value_TextChanged;
                }

                _cmbStepRTA = value;
                if (_cmbStepRTA != null)
                {
                    _cmbStepRTA.SelectedIndexChanged += value_SelectedIndexChanged;
                    _cmbStepRTA.Validating += value_Validating;
                    _cmbStepRTA.TextChanged += value_TextChanged;
                }
            }
        }

        internal virtual System.Windows.Forms.GroupBox GroupAxes
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupAxes;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupAxes = value;
            }
        }

        internal virtual System.Windows.Forms.RadioButton optAbsRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _optAbsRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.optAbsRTA_Click;
                if (_optAbsRTA != null)
                {
                    _optAbsRTA.Click -= value_Click;
                }

                _optAbsRTA = value;
                if (_optAbsRTA != null)
                {
                    _optAbsRTA.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.RadioButton optJogRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _optJogRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.optJogRTA_Click;
                if (_optJogRTA != null)
                {
                    _optJogRTA.Click -= value_Click;
                }

                _optJogRTA = value;
                if (_optJogRTA != null)
                {
                    _optJogRTA.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button cmdStopRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdStopRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.cmdStopRTA_Click;
                if (_cmdStopRTA != null)
                {
                    _cmdStopRTA.Click -= value_Click;
                }

                _cmdStopRTA = value;
                if (_cmdStopRTA != null)
                {
                    _cmdStopRTA.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button cmdPiuRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdPiuRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.MouseEventHandler value_MouseDown = this.cmdPiuRTA_MouseDown;
                System.EventHandler value_Click = this.cmdPiuRTA_Click;
                if (_cmdPiuRTA != null)
                {
                    _cmdPiuRTA.MouseDown -= value_MouseDown;
                    _cmdPiuRTA.Click -= value_Click;
                }

                _cmdPiuRTA = value;
                if (_cmdPiuRTA != null)
                {
                    _cmdPiuRTA.MouseDown += value_MouseDown;
                    _cmdPiuRTA.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button cmdMenoRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdMenoRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.MouseEventHandler value_MouseDown = this.cmdMenoRTA_MouseDown;
                System.EventHandler value_Click = this.cmdMenoRTA_Click;
                if (_cmdMenoRTA != null)
                {
                    _cmdMenoRTA.MouseDown -= value_MouseDown;
                    _cmdMenoRTA.Click -= value_Click;
                }

                _cmdMenoRTA = value;
                if (_cmdMenoRTA != null)
                {
                    _cmdMenoRTA.MouseDown += value_MouseDown;
                    _cmdMenoRTA.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button CmdResetAlarm
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CmdResetAlarm;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.CmdResetAlarm_Click;
                if (_CmdResetAlarm != null)
                {
                    _CmdResetAlarm.Click -= value_Click;
                }

                _CmdResetAlarm = value;
                if (_CmdResetAlarm != null)
                {
                    _CmdResetAlarm.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button cmdSetPoint
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdSetPoint;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.cmdSetPoint_Click;
                if (_cmdSetPoint != null)
                {
                    _cmdSetPoint.Click -= value_Click;
                }

                _cmdSetPoint = value;
                if (_cmdSetPoint != null)
                {
                    _cmdSetPoint.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.RadioButton optStepRTA
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _optStepRTA;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.optStepRTA_Click;
                if (_optStepRTA != null)
                {
                    _optStepRTA.Click -= value_Click;
                }

                _optStepRTA = value;
                if (_optStepRTA != null)
                {
                    _optStepRTA.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax2 != null)
                {
                    _Ax2.Click -= value_Click;
                }

                _Ax2 = value;
                if (_Ax2 != null)
                {
                    _Ax2.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax19
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax19;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax19 != null)
                {
                    _Ax19.Click -= value_Click;
                }

                _Ax19 = value;
                if (_Ax19 != null)
                {
                    _Ax19.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax17
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax17;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax17 != null)
                {
                    _Ax17.Click -= value_Click;
                }

                _Ax17 = value;
                if (_Ax17 != null)
                {
                    _Ax17.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax15
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax15;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax15 != null)
                {
                    _Ax15.Click -= value_Click;
                }

                _Ax15 = value;
                if (_Ax15 != null)
                {
                    _Ax15.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax13
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax13;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax13 != null)
                {
                    _Ax13.Click -= value_Click;
                }

                _Ax13 = value;
                if (_Ax13 != null)
                {
                    _Ax13.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax11
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax11;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax11 != null)
                {
                    _Ax11.Click -= value_Click;
                }

                _Ax11 = value;
                if (_Ax11 != null)
                {
                    _Ax11.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax9
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax9;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax9 != null)
                {
                    _Ax9.Click -= value_Click;
                }

                _Ax9 = value;
                if (_Ax9 != null)
                {
                    _Ax9.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax7
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax7;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax7 != null)
                {
                    _Ax7.Click -= value_Click;
                }

                _Ax7 = value;
                if (_Ax7 != null)
                {
                    _Ax7.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax5;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax5 != null)
                {
                    _Ax5.Click -= value_Click;
                }

                _Ax5 = value;
                if (_Ax5 != null)
                {
                    _Ax5.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax3 != null)
                {
                    _Ax3.Click -= value_Click;
                }

                _Ax3 = value;
                if (_Ax3 != null)
                {
                    _Ax3.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax1 != null)
                {
                    _Ax1.Click -= value_Click;
                }

                _Ax1 = value;
                if (_Ax1 != null)
                {
                    _Ax1.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax20
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax20;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax20 != null)
                {
                    _Ax20.Click -= value_Click;
                }

                _Ax20 = value;
                if (_Ax20 != null)
                {
                    _Ax20.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax18
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax18;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax18 != null)
                {
                    _Ax18.Click -= value_Click;
                }

                _Ax18 = value;
                if (_Ax18 != null)
                {
                    _Ax18.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax16
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax16;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax16 != null)
                {
                    _Ax16.Click -= value_Click;
                }

                _Ax16 = value;
                if (_Ax16 != null)
                {
                    _Ax16.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax14
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax14;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax14 != null)
                {
                    _Ax14.Click -= value_Click;
                }

                _Ax14 = value;
                if (_Ax14 != null)
                {
                    _Ax14.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax12
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax12;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax12 != null)
                {
                    _Ax12.Click -= value_Click;
                }

                _Ax12 = value;
                if (_Ax12 != null)
                {
                    _Ax12.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax10
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax10;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax10 != null)
                {
                    _Ax10.Click -= value_Click;
                }

                _Ax10 = value;
                if (_Ax10 != null)
                {
                    _Ax10.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax8
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax8;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax8 != null)
                {
                    _Ax8.Click -= value_Click;
                }

                _Ax8 = value;
                if (_Ax8 != null)
                {
                    _Ax8.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax6;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax6 != null)
                {
                    _Ax6.Click -= value_Click;
                }

                _Ax6 = value;
                if (_Ax6 != null)
                {
                    _Ax6.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Ax4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Ax4;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.Ax_Click;
                if (_Ax4 != null)
                {
                    _Ax4.Click -= value_Click;
                }

                _Ax4 = value;
                if (_Ax4 != null)
                {
                    _Ax4.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.GroupBox GroupDebug
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupDebug;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupDebug = value;
            }
        }

        internal virtual System.Windows.Forms.ListBox DebugList
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _DebugList;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_SelectedIndexChanged = this.DebugList_SelectedIndexChanged;
                if (_DebugList != null)
                {
                    _DebugList.SelectedIndexChanged -= value_SelectedIndexChanged;
                }

                _DebugList = value;
                if (_DebugList != null)
                {
                    _DebugList.SelectedIndexChanged += value_SelectedIndexChanged;
                }
            }
        }

        internal virtual System.Windows.Forms.Button butInPos
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _butInPos;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.InPos_Click;
                if (_butInPos != null)
                {
                    _butInPos.Click -= value_Click;
                }

                _butInPos = value;
                if (_butInPos != null)
                {
                    _butInPos.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button cmdClearList
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdClearList;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.cmdClearList_Click;
                if (_cmdClearList != null)
                {
                    _cmdClearList.Click -= value_Click;
                }

                _cmdClearList = value;
                if (_cmdClearList != null)
                {
                    _cmdClearList.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button cmdRdStatus
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdRdStatus;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.cmdRdStatus_Click;
                if (_cmdRdStatus != null)
                {
                    _cmdRdStatus.Click -= value_Click;
                }

                _cmdRdStatus = value;
                if (_cmdRdStatus != null)
                {
                    _cmdRdStatus.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button cmdReadPos
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cmdReadPos;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.cmdReadPos_Click;
                if (_cmdReadPos != null)
                {
                    _cmdReadPos.Click -= value_Click;
                }

                _cmdReadPos = value;
                if (_cmdReadPos != null)
                {
                    _cmdReadPos.Click += value_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.StatusStrip StatusStrip
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _StatusStrip;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _StatusStrip = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripStatusLabel Serial
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Serial;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Serial = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripStatusLabel Operation
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Operation;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Operation = value;
            }
        }

        internal virtual System.Windows.Forms.Timer TimerShow
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TimerShow;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Tick = this.TimerShow_Tick;
                if (_TimerShow != null)
                {
                    _TimerShow.Tick -= value_Tick;
                }

                _TimerShow = value;
                if (_TimerShow != null)
                {
                    _TimerShow.Tick += value_Tick;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripStatusLabel HoldStatus
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _HoldStatus;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _HoldStatus = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripStatusLabel MovingStatus
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MovingStatus;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MovingStatus = value;
            }
        }

        internal virtual System.Windows.Forms.Button bDebugCustomFile
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _bDebugCustomFile;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler value_Click = this.bDebugCustomFile_Click;
                if (_bDebugCustomFile != null)
                {
                    _bDebugCustomFile.Click -= value_Click;
                }

                _bDebugCustomFile = value;
                if (_bDebugCustomFile != null)
                {
                    _bDebugCustomFile.Click += value_Click;
                }
            }
        }
    }
}
