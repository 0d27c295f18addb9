/*
 * Hosts an ActiveX synoptic viewer that the form builds at run time and uses to open synoptic
 * files by path. The constructor creates the viewer and throws InvalidOperationException if that
 * setup fails. Opening goes through OpenSynoptic(string), which resolves the path against the
 * synoptic directory and runs the open on the form's thread through a delegate. CloseSynopticPage
 * and OpenLastPage work as a pair: the first records the open file and page in shared fields
 * before closing, and the second reopens that file so OpenSynopticFun can restore the recorded
 * page.
 */
#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using RalneVo.ClassLibraries;

#endregion Using

namespace RalneVo.WSC.v2
{
    /// <summary>
    /// Contains the Virtual Synoptic.
    /// </summary>
    public class SynopticsForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private AxInterop.ElbeDex.AxPrinefenViewSyn synViewer;
        private SynopticsForm.OpenSynDelegate delegateCmd;
        /// <summary>
        /// Extension for the start file; with the default value, OpenSynoptic() loads Main.Syn.
        /// </summary>
        private string _ext = "Syn";

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The viewer is in Controls, so base.Dispose disposes it along with the form's other
            // child controls.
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
            this.SuspendLayout();
            // 
            // SynopticsForm
            // 
            this.ClientSize = new System.Drawing.Size(805, 449);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.Name = "SynopticsForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        public string ExtensionSyn
        {
            set { _ext = value; }
            get { return _ext; }
        }

        private string _lastSynPathName = string.Empty;
        private string _lastSynPage = string.Empty;

        /// <summary>
        /// Flips between 1 and -1, so successive OpenLastPage calls first grow the viewer by one
        /// pixel and then shrink it by one, returning to the starting height on every second call.
        /// </summary>
        private int pixelOffset = 1;

        public SynopticsForm()
        {
            InitializeComponent();

            string err = string.Empty;
            delegateCmd = new OpenSynDelegate(OpenSynopticFun);

            // The setup error text becomes the exception message, so the constructor never returns
            // a form without a viewer.
            if (!InstantiateSynoptic(ref err))
                throw new InvalidOperationException(err);

            // Initializes DoubleBuffer
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void CloseSynopticPage()
        {
            // salvo il path dell'ultimo syn e la pagina aperta
            string s = synViewer.GetSynPathName();
            // Saves only when a file is open, so closing an empty viewer keeps the file and page
            // recorded earlier.
            if (!string.IsNullOrEmpty(s))
            {
                _lastSynPage = synViewer.GetSynPage();
                _lastSynPathName = synViewer.GetSynPathName();
            }

            // chiudo senza distruggere
            synViewer.CloseSyn();
        }

        public void OpenLastPage()
        {
            // riapro
            OpenSynoptic(_lastSynPathName);

            // aggiorna il size del synViewer altrimenti i bottoni non cliccano più
            synViewer.Size = new System.Drawing.Size(synViewer.Size.Width, synViewer.Size.Height + pixelOffset);
            pixelOffset *= -1;
        }

        public void OpenSynoptic()
        {
            _lastSynPage = string.Empty; // apro la prima pagina

            // load Main with configured extension
            OpenSynoptic("Main." + _ext);
        }

        public void OpenSynoptic(string SynName)
        {
            // A name that is not an existing path, such as Main.Syn, is tried under the synoptic
            // directory as <dir>\Main.Syn; if that file is also missing, nothing opens and no
            // error is raised.
            if (!System.IO.File.Exists(SynName))
                SynName = PrinefenIni.GetDirSynoptic() + @"\" + SynName;

            if (System.IO.File.Exists(SynName))
            {
                object[] p;
                object[] objs = { SynName };
                p = (objs);
                // Invoke runs OpenSynopticFun on the thread that owns the form and waits for it to
                // finish, so this method can be called from other threads.
                this.Invoke(delegateCmd, p);
            }
        }

        public void TerminateSynoptic()
        {
        }

        private delegate void OpenSynDelegate(string synName);

        private void OpenSynopticFun(string SynName)
        {
            if (!String.IsNullOrEmpty(synViewer.GetSynPathName()))
                synViewer.CloseSyn();
            // A saved page of this same file means this is a reopen, so the viewer goes back to that page.
            if (_lastSynPage != string.Empty && string.Equals(SynName, _lastSynPathName, StringComparison.OrdinalIgnoreCase))
                synViewer.OpenSynAndPage(SynName, PrinefenIni.GetDirBin() + @"\Bin\Prinefen.ini", _lastSynPage);
            else
                synViewer.OpenSyn(SynName, PrinefenIni.GetDirBin() + @"\Bin\Prinefen.ini");
            // Recorded on every open, so a later reopen compares against the file opened most
            // recently here.
            _lastSynPathName = SynName;
        }

        /// <summary>
        /// Initialize the synoptic viewer
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool InstantiateSynoptic(ref string errorMsg)
        {
            try
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynopticsForm));
                synViewer = new AxInterop.ElbeDex.AxPrinefenViewSyn();
                (synViewer as ISupportInitialize).BeginInit();

                // 
                // synViewer
                // 
                synViewer.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
                synViewer.Dock = System.Windows.Forms.DockStyle.None;
                synViewer.Enabled = true;
                synViewer.Location = new System.Drawing.Point(0, 25);
                synViewer.Name = "synViewer";
                synViewer.OcxState = ((AxHost.State)(resources.GetObject("synViewer.OcxState")));
                // Leaves a 25-pixel band at the top; with the designer's 805 by 449 client area
                // the viewer is 805 by 424, and the four-side anchor keeps that margin when the
                // form is resized.
                synViewer.Size = new System.Drawing.Size(ClientSize.Width, ClientSize.Height - 25);
                synViewer.TabIndex = 0;

                Controls.Add(synViewer);

                (synViewer as ISupportInitialize).EndInit();

                return true;
            }
            catch (Exception e)
            {
                // Only the message is kept; the constructor turns it into the
                // InvalidOperationException it throws.
                errorMsg = e.Message;
                return false;
            }
        }
    }
}
