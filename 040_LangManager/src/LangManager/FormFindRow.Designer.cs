namespace LangManager
{
    partial class FindRow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox dir_gb;
        private System.Windows.Forms.RadioButton down_rb;
        private System.Windows.Forms.RadioButton up_rb;
        private DevComponents.DotNetBar.Controls.CheckBoxX case_chk;
        private DevComponents.DotNetBar.ButtonX close_btn;
        private DevComponents.DotNetBar.ButtonX next_btn;
        private System.Windows.Forms.TextBox findText_tb;
        private DevComponents.DotNetBar.LabelX label1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.dir_gb = new System.Windows.Forms.GroupBox();
            this.down_rb = new System.Windows.Forms.RadioButton();
            this.up_rb = new System.Windows.Forms.RadioButton();
            this.case_chk = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.close_btn = new DevComponents.DotNetBar.ButtonX();
            this.next_btn = new DevComponents.DotNetBar.ButtonX();
            this.findText_tb = new System.Windows.Forms.TextBox();
            this.label1 = new DevComponents.DotNetBar.LabelX();
            this.dir_gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // dir_gb
            // 
            this.dir_gb.Controls.Add(this.down_rb);
            this.dir_gb.Controls.Add(this.up_rb);
            this.dir_gb.Location = new System.Drawing.Point(158, 37);
            this.dir_gb.Name = "dir_gb";
            this.dir_gb.Size = new System.Drawing.Size(128, 40);
            this.dir_gb.TabIndex = 9;
            this.dir_gb.TabStop = false;
            this.dir_gb.Text = "!32Direction";
            // 
            // down_rb
            // 
            this.down_rb.Checked = true;
            this.down_rb.Location = new System.Drawing.Point(64, 16);
            this.down_rb.Name = "down_rb";
            this.down_rb.Size = new System.Drawing.Size(56, 16);
            this.down_rb.TabIndex = 1;
            this.down_rb.TabStop = true;
            this.down_rb.Text = "!34";
            // 
            // up_rb
            // 
            this.up_rb.Location = new System.Drawing.Point(16, 16);
            this.up_rb.Name = "up_rb";
            this.up_rb.Size = new System.Drawing.Size(56, 16);
            this.up_rb.TabIndex = 0;
            this.up_rb.Text = "!33";
            // 
            // case_chk
            // 
            // 
            // 
            // 
            this.case_chk.BackgroundStyle.Class = "";
            this.case_chk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.case_chk.Location = new System.Drawing.Point(8, 50);
            this.case_chk.Name = "case_chk";
            this.case_chk.Size = new System.Drawing.Size(144, 24);
            this.case_chk.TabIndex = 8;
            this.case_chk.Text = "!31Maiuscole/Minuscole";
            // 
            // close_btn
            // 
            this.close_btn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.close_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close_btn.Location = new System.Drawing.Point(292, 54);
            this.close_btn.Name = "close_btn";
            this.close_btn.Size = new System.Drawing.Size(98, 23);
            this.close_btn.TabIndex = 11;
            this.close_btn.Text = "!18";
            this.close_btn.Click += new System.EventHandler(this.close_btn_Click);
            // 
            // next_btn
            // 
            this.next_btn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.next_btn.Enabled = false;
            this.next_btn.Location = new System.Drawing.Point(292, 6);
            this.next_btn.Name = "next_btn";
            this.next_btn.Size = new System.Drawing.Size(98, 23);
            this.next_btn.TabIndex = 10;
            this.next_btn.Text = "!12";
            this.next_btn.Click += new System.EventHandler(this.next_btn_Click);
            // 
            // findText_tb
            // 
            this.findText_tb.Location = new System.Drawing.Point(67, 9);
            this.findText_tb.Name = "findText_tb";
            this.findText_tb.Size = new System.Drawing.Size(219, 20);
            this.findText_tb.TabIndex = 7;
            this.findText_tb.TextChanged += new System.EventHandler(this.findText_tb_TextChanged);
            // 
            // label1
            // 
            // 
            // 
            // 
            this.label1.BackgroundStyle.Class = "";
            this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label1.Location = new System.Drawing.Point(5, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "!11";
            this.label1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // FindRow
            // 
            this.AcceptButton = this.next_btn;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Silver;
            this.CancelButton = this.close_btn;
            this.ClientSize = new System.Drawing.Size(403, 110);
            this.ControlBox = false;
            this.Controls.Add(this.dir_gb);
            this.Controls.Add(this.case_chk);
            this.Controls.Add(this.close_btn);
            this.Controls.Add(this.next_btn);
            this.Controls.Add(this.findText_tb);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindRow";
            this.ShowInTaskbar = false;
            this.Text = "!11";
            this.VisibleChanged += new System.EventHandler(this.FindRow_VisibleChanged);
            this.dir_gb.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
    /// <summary>
    /// Event handler for the FindNext event.
    /// </summary>
    public delegate void FindNextEventHandler(object sender, FindNextEventArgs e);
    /// <summary>
    /// Contains all the event parameters for the FindNext event.
    /// </summary>
    public class FindNextEventArgs : System.EventArgs
    {
        private readonly string text="";
        private readonly bool matchCase;
        private readonly bool wholeWord;
        private readonly bool down=true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">the text to find</param>
        public FindNextEventArgs(string text)
        {
            this.text=text;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">the text to find</param>
        /// <param name="directionDown">the direction of the find</param>
        public FindNextEventArgs(string text, bool directionDown):this(text)
        {
            this.down=directionDown;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">the text to find</param>
        /// <param name="directionDown">the direction of the find</param>
        /// <param name="matchCase">if true case sensitive find</param>
        public FindNextEventArgs(string text, bool directionDown, bool matchCase):this(text, directionDown)
        {
            this.matchCase=matchCase;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">the text to find</param>
        /// <param name="directionDown">the direction of the find</param>
        /// <param name="matchCase">if true case sensitive find</param>
        /// <param name="wholeWord">if true match only entire words</param>
        public FindNextEventArgs(string text, bool directionDown, bool matchCase, bool wholeWord):this(text, directionDown, matchCase)
        {
            this.wholeWord=wholeWord;
        }
        /// <summary>
        /// Gets the text to find.
        /// </summary>
        public string Text
        {
            get { return text; }
        }
        /// <summary>
        /// Gets a value that determines if it is a case sensitive search.
        /// </summary>
        public bool MatchCase
        {
            get {return matchCase;}
        }
        /// <summary>
        /// Gets a value that determines if whole words only are matched.
        /// </summary>
        public bool WholeWord
        {
            get { return wholeWord; }
        }
        /// <summary>
        /// Gts the direction of the search.
        /// </summary>
        public bool DirectionDown
        {
            get {return down;}
        }
    }
}
