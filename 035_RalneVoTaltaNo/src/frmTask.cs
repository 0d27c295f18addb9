/*
 * Runs one COM method call on a background STA thread behind a small modal progress dialog, then
 * closes the dialog when the call returns. The caller passes the context, method name, table index
 * and message id through InitInfo before the form loads. Load starts Work, which picks the COM
 * object by context and calls it with CommonSet.args_thread and CommonSet.mods_thread. Work stores
 * the return value in CommonSet.nRet_thread and closes the form with OK on the UI thread. Cancel
 * asks for confirmation, aborts the thread, clears the result and closes with the preset Cancel
 * result.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

#endregion

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Summary description for frmTask.
    /// </summary>
    public class frmTask : System.Windows.Forms.Form
    {
        #region Variabili private di classe
        /// <summary>
        /// Set just before the worker starts, so the timer restores the window only after Load has
        /// run.
        /// </summary>
        private bool isLoad;
        private Thread newThread;
        /// <summary>
        /// Set only when the user confirms cancellation, and read by callers through IsAborted.
        /// </summary>
        private bool bAborted;
        /// <summary>
        /// Chooses which COM object Work calls; it stays TASK_IMPORT unless InitInfo changes it.
        /// </summary>
        private CommonSet.TASK_CONTEXT m_bContext;
        private String m_Method;
        /// <summary>
        /// Index into mArrImport or mArrExport depending on the context; the optimize branch does
        /// not use it.
        /// </summary>
        private int m_idxImport;
        /// <summary>
        /// Message id for the status label; a value of 0 or less keeps the default label text.
        /// </summary>
        private int m_nIdMsg;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progBar;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Proprietà

        public bool IsAborted
        {
            get { return bAborted; }
        }

        #endregion

        #region Eventi costruttore e distruttore
        public frmTask()
        {
            //
            // Required for Windows Form Designer support
            //
			m_bContext = CommonSet.TASK_CONTEXT.TASK_IMPORT;
            m_Method = String.Empty;

            // imposta il RightToLeft all'inizializzazione del menù
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();
            
            this.Load += new System.EventHandler(this.frmTask_Load);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);

            // Preset to Cancel so every close except Work's completion path reports Cancel; only
            // Work sets OK.
            this.DialogResult = DialogResult.Cancel;
            // Clears the shared result so a value left by an earlier task cannot be read as this
            // task's result.
            CommonSet.nRet_thread = null;
            bAborted = false;
            isLoad = false;
        }
        #endregion

        #region Eventi form

        private void frmTask_Load(object sender, System.EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            // The form starts minimized, and the timer restores it after 5000 ms. A call that
            // finishes sooner disables the timer and closes the form first.
            timer1.Interval = 5000;
            timer1.Enabled = true;

            if (m_nIdMsg > 0)
                lblStatus.Text = CommonSet.LeggiMessaggio(m_nIdMsg, false);

            newThread = new Thread(this.Work);

            // Ci impostiamo il NumberDecimalSeparator delle impostazioni internazionali per forza a ..
            System.Globalization.CultureInfo custCulture = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            custCulture.NumberFormat.NumberDecimalSeparator = ".";
            custCulture.NumberFormat.NumberGroupSeparator = "";
            newThread.CurrentCulture = custCulture;
            
            newThread.IsBackground = true;
            newThread.Name = "Work Thread - calcultating";
            // The apartment state has to be set before Start, so that the COM calls in Work run on
            // an STA thread.
            newThread.SetApartmentState(ApartmentState.STA);
            isLoad = true;
            newThread.Start();
        }

        /// <summary>
        /// Must be called before the form loads, because Load reads these fields to choose the COM
        /// object and start the worker.
        /// </summary>
        internal void InitInfo(CommonSet.TASK_CONTEXT bContext, string Method, int idxImport, int nIdMsg)
        {
            m_bContext = bContext;
            m_Method = Method;					            
            m_idxImport=idxImport;
            m_nIdMsg = nIdMsg;
            if (m_nIdMsg > 0) lblStatus.Text = CommonSet.LeggiMessaggio(m_nIdMsg, false);

        }

        //ThreadWork...
        private void Work()
        {
            // Declared outside the branches so the cleanup below can destroy it; the optimize
            // branch leaves it null.
            RalneVo.CadLibrary.v2.CadInvokeCOM cadComToInvoke = null;

            CommonSet.nRet_thread = null;

            if (m_bContext == CommonSet.TASK_CONTEXT.TASK_IMPORT)
            {
                try
                {
                    // If Instance is null, the result stays at the null set above. Any exception
                    // also leaves the result null.
                    cadComToInvoke = new RalneVo.CadLibrary.v2.CadInvokeCOM(CommonSet.mArrImport[m_idxImport].stCommand, "CadImport");

                    if (cadComToInvoke != null && cadComToInvoke.Instance != null)
                    {
                        cadComToInvoke.nameParent = "CAD";
                        CommonSet.nRet_thread = cadComToInvoke.InvokeCOMMethod(m_Method, CommonSet.args_thread, CommonSet.mods_thread);
                    }
                }
                catch
                {
                    CommonSet.nRet_thread = null;
                }

            }
            else if (m_bContext == CommonSet.TASK_CONTEXT.TASK_EXPORT)
            {
                try
                {
                    cadComToInvoke = new RalneVo.CadLibrary.v2.CadInvokeCOM(CommonSet.mArrExport[m_idxImport].stCommand, "CadImport");

                    if (cadComToInvoke != null && cadComToInvoke.Instance != null)
                    {
                        cadComToInvoke.nameParent = "CAD";
                        CommonSet.nRet_thread = cadComToInvoke.InvokeCOMMethod(m_Method, CommonSet.args_thread, CommonSet.mods_thread);
                    }
                }
                catch
                {
                    CommonSet.nRet_thread = null;
                }
            }
            else if (m_bContext == CommonSet.TASK_CONTEXT.TASK_OPTIMIZE)
            {
                try
                {
                    // Uses the shared object held by CommonSet.mClsOptimize, which this method
                    // does not destroy.
                    CommonSet.nRet_thread = CommonSet.mClsOptimize._comObject.InvokeCOMMethod(m_Method,
                        CommonSet.args_thread, CommonSet.mods_thread);
                }
                catch
                {
                    CommonSet.nRet_thread = null;
                }
            }

            try
            {
                //distruggiamo la CadInvokeCOM
                try
                {
                    // Errors from DestroyCOM are swallowed so that the dialog still closes.
                    if (cadComToInvoke != null)
                        cadComToInvoke.DestroyCOM();
                }
                catch {}
                cadComToInvoke = null;

                //Delete thread Instance
                newThread = null;

                // BeginInvoke moves the close onto the UI thread without blocking the worker.
                // Exceptions are swallowed, for example when the form is already gone after a
                // cancel.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.timer1.Enabled = false;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                });
            }
            catch (Exception)
            {
            }
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (this.isLoad)
            {
                // Disabled after the first tick, so the window is restored only once.
                timer1.Enabled = false;

                this.WindowState = FormWindowState.Normal;
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Confirm to user the abort
            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(245, false), "CAD", CommonSet.LeggiMessaggio(246, false), 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                != DialogResult.Yes)
                return;

            // Abort thread
            this.bAborted = true;
            try
            {
                // If Work has already finished and cleared newThread, the resulting exception is
                // swallowed.
                newThread.Abort();
                newThread = null;
            }
            catch (Exception)
            {
            }

            this.timer1.Enabled = false;
            CommonSet.nRet_thread = null;
            // DialogResult is still the Cancel set in the constructor, so callers see Cancel
            // together with IsAborted true.
            this.Close();
        }
        #endregion

        #region Metodi


        /// <summary>
        /// Disposing the designer container also disposes timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            this.cmdCancel.DialogResult = DialogResult.None;
            this.cmdCancel.Image = RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(168, 96);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(110, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            //
            // lblStatus
            //
            this.lblStatus.BackColor = System.Drawing.Color.DarkBlue;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(446, 64);
            this.lblStatus.TabIndex = 41;
            this.lblStatus.Text = "Work in progress";

            this.progBar.Location = new System.Drawing.Point(3, 72);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(441, 18);
            this.progBar.Step = 100;
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBar.TabIndex = 42;

            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // frmTask
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 120);

            this.ControlBox = false;
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTask";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAD";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);
        }
        #endregion
		#endregion

    }
}
