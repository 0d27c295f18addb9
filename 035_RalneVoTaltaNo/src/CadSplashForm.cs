/*
 * Shows a small progress window with a status label, a progress bar and Cancel, Stop and Pause
 * buttons. A caller sets CaptionInfo, StatusInfo and ProgressInfo. Before the Load event these
 * values are only stored; Load copies them into the controls and sets isLoad, and after that each
 * setter updates the controls at once through ChangeStatusText or ChangeProgressBar. When those
 * two are called from another thread, they raise the SplashUpdateForm event if it has a
 * subscriber, and otherwise post the update to the form's thread with BeginInvoke. When a button
 * closes the form, it leaves bReqPause and inClose for the caller to read.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#pragma warning disable 108, 114   
namespace RalneVo.TaltaNo
{
    public class CadSplashForm : Form
    {

        // Gestione del seguente evento può essere accessibile da parte del chiamante per la gestione di altri dati
        public delegate void UpdateForm();
        /// <summary>
        /// Raised by ChangeStatusText and ChangeProgressBar instead of BeginInvoke when they are
        /// called off the form's thread and a handler is attached, so the handler runs on the
        /// calling thread.
        /// </summary>
        public event UpdateForm SplashUpdateForm;

        public void OnSplashUpdateForm()
        {
            SplashUpdateForm?.Invoke();
        }

        #region "Codice generato da Progettazione Windows Form "

        public CadSplashForm()
        {
            // Chiamata richiesta da Progettazione Windows Form.
            InitializeComponent();
            // Inizializzazione
            _CaptionInfo = "Information...";
            _StatusInfo = string.Empty;

            Load += CadSplashForm_Load;
            cmdCancel.Click += cmdCancel_Click;
            // Stop shares the Cancel handler, so both close the form with bReqPause false.
            cmdStop.Click += cmdCancel_Click;
            cmdPause.Click += cmdPause_Click;

            // None of the button handlers here sets DialogResult, so the form reports Cancel
            // unless other code changes it.
            DialogResult = DialogResult.Cancel;
        }
        // per gestione form dalla classe del form principale
        private void CadSplashForm_SplashUpdateForm()
        {
            if (!lblStatus.Visible)
            {
                lblStatus.Visible = true;
            }
            // Reads the stored fields directly, so it shows whatever StatusInfo and ProgressInfo
            // last held; in marquee style the bar animates on its own and its Value is left alone.
            lblStatus.Text = _StatusInfo;
            // non eseguo se marquee
            if (progBar.Style != ProgressBarStyle.Marquee)
            {
                progBar.Value = _ProgressInfo;
            }
        }
        private void CadSplashForm_Load(object sender, EventArgs e)
        {
            // impostazione icona
            Icon = TaltaNo.Properties.Resources.Icon2;
            //  impostazione caption
            Text = _CaptionInfo;
            // Routing the stored status through ChangeStatusText means an empty status shows the
            // caption that was just put on Text.
            ChangeStatusText(_StatusInfo);
            // The designer's button captions are handed to CommonSet.LeggiMessaggio and replaced
            // by what it returns.
            cmdCancel.Text = CommonSet.LeggiMessaggio(cmdCancel.Text , true);
            cmdStop.Text = CommonSet.LeggiMessaggio(cmdStop.Text , true);
            cmdPause.Text = CommonSet.LeggiMessaggio(cmdPause.Text , true);

            bReqPause = false;
            // progress bar
            if (progBar.Style == ProgressBarStyle.Marquee)
            {
                // velocità scorrimento
                progBar.MarqueeAnimationSpeed = 30;
                // In marquee style the stored progress is reset to 0, so ProgressInfo reads 0
                // until it is set again.
                progBar.Value = _ProgressInfo = 0;
            }
            else
            {
                progBar.Value = _ProgressInfo;
            }
            // From here on the StatusInfo and ProgressInfo setters write to the controls directly
            // instead of only storing the value.
            isLoad = true;
        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            bReqPause = false;
            inClose = CloseReason.UserClosing;
            Close();
        }

        private void cmdPause_Click(object sender, EventArgs e)
        {
            // Pause also closes the form; the caller tells it apart from Cancel or Stop by
            // bReqPause being true.
            bReqPause = true;
            inClose = CloseReason.UserClosing;
            Close();
        }

        private string _CaptionInfo;
        /// <summary>
        /// Write-only, and read only by the Load handler, so a caption set after the form has
        /// loaded does not change the title.
        /// </summary>
        public string CaptionInfo
        {
            set { _CaptionInfo = value; }
        }

        private string _StatusInfo;
        public string StatusInfo
        {
            get { return _StatusInfo; }
            set
            {
                _StatusInfo = value;
                if (isLoad)
                {
                    ChangeStatusText(value);
                }
            }
        }

        private int _ProgressInfo;
        public int ProgressInfo
        {
            get { return _ProgressInfo; }
            set
            {
                // Clamps to 0..100, the progress bar's default range: 150 is stored as 100 and -5
                // as 0.
                if (value < 0)
                {
                    _ProgressInfo = 0;
                }
                else if (value > 100)
                {
                    _ProgressInfo = 100;
                }
                else
                {
                    _ProgressInfo = value;
                }
                if (isLoad)
                {
                    ChangeProgressBar();
                }
            }
        }
        // altri dati chiamante
        internal bool isLoad;
        internal bool bReqPause;
        internal CloseReason inClose;
        /// <summary>
        /// A null or empty value shows the form caption instead and also stores it in _StatusInfo,
        /// so StatusInfo then returns the caption text; any exception raised while updating is
        /// discarded.
        /// </summary>
        public void ChangeStatusText(string stValue)
        {
            try
            {
                // Gestione del caso in cui il thread di progress diverso dal thread principale
                // Il controllo della multiThreading viene demandato alla classe figlia , quella principale
                if (InvokeRequired)
                {
                    // Without a subscriber the update is posted to the form's own thread.
                    if (SplashUpdateForm != null) OnSplashUpdateForm();
                    else BeginInvoke(new Action<string>(ChangeStatusText), stValue);
                    return;
                }
                if (!lblStatus.Visible)
                {
                    lblStatus.Visible = true;
                }
                if (string.IsNullOrEmpty(stValue))
                {
                    lblStatus.Text = _StatusInfo = Text;
                }
                else
                {
                    lblStatus.Text = _StatusInfo = stValue;
                }
            }
            catch
            {
            }

        }

        public void ChangeProgressBar()
        {
            try
            {
                // Gestione del caso in cui il thread di progress diverso dal thread principale
                // Il controllo della multiThreading viene demandato alla classe figlia , quella principale
                if (InvokeRequired)
                {
                    if (SplashUpdateForm != null) OnSplashUpdateForm();
                    else BeginInvoke(new MethodInvoker(ChangeProgressBar));
                    return;
                }
                progBar.Value = _ProgressInfo;
            }
            catch
            {
            }
        }

        //'UserForm overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //'Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        //'NOTE: The following procedure is required by the Windows Form Designer
        //'It can be modified using the Windows Form Designer.  
        //'Do not modify it using the code editor.
        internal Label lblStatus;
        internal ProgressBar progBar;
        internal Button cmdCancel;
        internal Panel panel1;
        internal Panel panel2;
        internal Button cmdStop;
        internal Button cmdPause;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CadSplashForm));
            lblStatus = new Label();
            progBar = new ProgressBar();
            cmdCancel = new Button();
            panel1 = new Panel();
            panel2 = new Panel();
            cmdStop = new Button();
            cmdPause = new Button();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // lblStatus
            // 
            lblStatus.BackColor = Color.DarkBlue;
            lblStatus.Font = new Font("Microsoft Sans Serif", 12f);
            lblStatus.ForeColor = Color.White;
            lblStatus.Location = new Point(0, 0);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(446, 70);
            lblStatus.TabIndex = 0;
            lblStatus.Text = "Label1";
            // 
            // progBar
            // 
            progBar.Location = new Point(3, 73);
            progBar.Name = "progBar";
            progBar.Size = new Size(441, 18);
            progBar.Step = 100;
            progBar.Style = ProgressBarStyle.Continuous;
            progBar.TabIndex = 1;
            // 
            // cmdCancel
            // 
            cmdCancel.Image = (Image)TaltaNo.Properties.Resources.btnCancel;
            cmdCancel.Location = new Point(149, 5);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(150, 23);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "&Annulla";
            cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // panel1
            // 
            panel1.Controls.Add(cmdCancel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 127);
            panel1.Margin = new Padding(2);
            panel1.Name = "panel1";
            panel1.Size = new Size(448, 31);
            panel1.TabIndex = 3;
            // 
            // panel2
            // 
            panel2.Controls.Add(cmdStop);
            panel2.Controls.Add(cmdPause);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 96);
            panel2.Margin = new Padding(2);
            panel2.Name = "panel2";
            panel2.Size = new Size(448, 31);
            panel2.TabIndex = 2;
            // 
            // cmdStop
            // 
            cmdStop.Image = (Image)resources.GetObject("cmdStop.Image");
            cmdStop.Location = new Point(227, 5);
            cmdStop.Name = "cmdStop";
            cmdStop.Size = new Size(150, 23);
            cmdStop.TabIndex = 1;
            cmdStop.Text = "&Stop";
            cmdStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // cmdPause
            // 
            cmdPause.Image = (Image)resources.GetObject("cmdPause.Image");
            cmdPause.Location = new Point(72, 5);
            cmdPause.Name = "cmdPause";
            cmdPause.Size = new Size(150, 23);
            cmdPause.TabIndex = 0;
            cmdPause.Text = "&Pausa";
            cmdPause.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // CadSplashForm
            // 
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(448, 158);
            ControlBox = false;
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(lblStatus);
            Controls.Add(progBar);
            Font = new Font("Microsoft Sans Serif", 8.25f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CadSplashForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Information...";
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
