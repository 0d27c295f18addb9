/*
 * Hosts a synoptic control, passed in only as an object and its Type, inside a maximized
 * fixed-border form, and drives it entirely through reflection. The constructor places the control
 * and adds it to the form. Load then shows the standard synoptic page and docks the control to
 * fill the form. OpenSynopticPage later swaps pages by closing the current one and showing a file
 * from the StdSynoptic folder. WndProc keeps the window from being moved or closed from its title
 * bar, so the form and its loaded page persist between showings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using RalneVo.ClassLibraries;

namespace ISOCNC
{
    /// <summary>
    /// Form for opening syneoptics.
    /// </summary>
    public class SynopticForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must derive from Control and implement ISupportInitialize, since both casts are made
        /// without checks.
        /// </summary>
        private object _Synoptic;
        /// <summary>
        /// Used for every reflective lookup. ShowSynopticPage and CloseSynoptic are optional and
        /// are skipped when absent.
        /// </summary>
        private Type _SynopticType;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Swallows three messages: the close system command (which the title-bar close button
        /// sends), a left press on the caption (which would start a drag) and any non-client
        /// double-click. As a result, the maximized window can be neither closed, moved nor
        /// restored from its frame.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x112) // WM_SYSCOMMAND
            {
                if (m.WParam.ToInt32() == 0xF060) // SC_CLOSE
                {
                    return;
                }
            }
            if (m.Msg == 0xA1) // WM_NCLBUTTONDOWN
            {
                if (m.WParam.ToInt32() == 2) // HTCAPTION
                {
                    return;
                }
            }
            if (m.Msg == 0xA3) // WM_NCLBUTTONDBLCLK
            {
                return;
            }
            base.WndProc(ref m);
        }

        public SynopticForm(Type synopticType, object synoptic)
        {
            InitializeComponent();
            this._Synoptic = synoptic;
            _SynopticType = synopticType;
            ((System.ComponentModel.ISupportInitialize)(this._Synoptic)).BeginInit();
            _SynopticType.GetProperty("Location").SetValue(this._Synoptic, new Point(3, 3), null);
            _SynopticType.GetProperty("Size").SetValue(this._Synoptic, new Size(100, 100), null);

            this.Controls.Add((Control)(this._Synoptic));
            ((System.ComponentModel.ISupportInitialize)(this._Synoptic)).EndInit();
        }


        /// <summary>
        /// Method for closing form.
        /// </summary>
        private void SynopticForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // User closes that reach this event are cancelled and the form is hidden instead. The
            // synoptic control and its page survive for the next Show.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        private void SynopticForm_Load(object sender, EventArgs e)
        {
            string dirBin;
            dirBin = TpaIni.GetDirBin();
            string dirSynoptic;
            dirSynoptic = TpaIni.GetDirSynoptic();
            // Two signatures are supported: a parameterless ShowSynopticPage, or one taking a page
            // path and an ini file path.
            MethodInfo methodInfo = _SynopticType.GetMethod("ShowSynopticPage");
            if (methodInfo != null)
            {
                if (methodInfo.GetParameters().Length == 0)
                {
                    methodInfo.Invoke(_Synoptic, null);

                }
                else
                {
                    // Neither directory ends with a separator, so one is put before each name.
                    object[] parameters = new object[] { dirSynoptic + @"\StdSynoptic\", dirBin + @"\Syn.ini" };
                    methodInfo.Invoke(_Synoptic, parameters);

                }
            }
            ((Control)(this._Synoptic)).Invalidate();
            // Once the page is shown, the control is resized and docked to fill the form,
            // replacing the provisional 100x100 size set in the constructor.
            _SynopticType.GetProperty("Size").SetValue(this._Synoptic, new Size(600, 466), null);
            _SynopticType.GetProperty("Dock").SetValue(this._Synoptic, DockStyle.Fill, null);
            ((Control)(this._Synoptic)).Invalidate();
        }

        /// <summary>
        /// Method for restoring the main page.
        /// </summary>
        public bool RestoreMainPage(out string error)
        {
            error = "";

            try
            {
                TpaIni.GetDirSynoptic();
                // Delegates to OpenSynopticPage and passes its error text straight out. Because
                // OpenSynopticPage catches its own exceptions, this catch only sees those thrown
                // before the call.
                return OpenSynopticPage(@"Synoptic.tcf", out error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Function for opening a specific synoptic page.
        /// </summary>
        public bool OpenSynopticPage(string synPage, out string error)
        {
            error = "";

            try
            {
                string dirBin;
                dirBin = TpaIni.GetDirBin();
                string dirSynoptic;
                dirSynoptic = TpaIni.GetDirSynoptic();
                // Example: if GetDirSynoptic returns C:\Syn and synPage is Synoptic.tcf, the file
                // checked and later shown is C:\Syn\StdSynoptic\Synoptic.tcf.
                if (File.Exists(dirSynoptic + @"\StdSynoptic\" + synPage))
                {
                    // The current page is closed before the new one is shown. If either method is
                    // missing, it is skipped silently and the call still returns true.
                    MethodInfo methodInfo = _SynopticType.GetMethod("CloseSynoptic");
                    if (methodInfo != null)
                    {
                        object[] parameters = new object[] { };
                        methodInfo.Invoke(_Synoptic, parameters);
                    }

                    methodInfo = _SynopticType.GetMethod("ShowSynopticPage");
                    if (methodInfo != null)
                    {
                        object[] parameters = new object[] { dirSynoptic + @"\StdSynoptic\" + synPage, dirBin + @"\Syn.ini" };
                        methodInfo.Invoke(_Synoptic, parameters);
                    }
                }
                else
                {
                    error = "The specified synoptic page does not exist";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions raised inside an invoked method arrive wrapped in
                // TargetInvocationException, so error holds that wrapper's message.
                error = ex.Message;
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method for initializing controls on from.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynopticForm));
            this.SuspendLayout();
            // 
            // SynopticForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SynopticForm";
            this.Text = "SynopticForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SynopticForm_FormClosing);
            this.Load += new System.EventHandler(this.SynopticForm_Load);
            this.ResumeLayout(false);

        }
    }
}
