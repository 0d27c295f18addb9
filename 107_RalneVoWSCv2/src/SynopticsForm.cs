/*
 * Hosts an ActiveX synoptic viewer that is loaded at run time from an interop assembly under the
 * program's Bin folder and driven only through reflection. The constructor creates the viewer,
 * sets its properties, adds it to the form and throws InvalidOperationException with the error
 * text if any step fails. Opening is marshalled through Invoke so the viewer is called on the
 * form's thread, and OpenSynopticFun closes any open synoptic first. The form remembers the last
 * path and page so that CloseSynopticPage followed by OpenLastPage reopens the same page.
 */
namespace RalneVo.WSC.v2
{
    using System;
    using System.Windows.Forms;
    using System.Reflection;
    using System.ComponentModel;
    using System.Drawing;
    using ClassLibraries;
    using System.Runtime.CompilerServices;

    public class SynopticsForm : Form
    {
        // per invoke sul synView
        private delegate void OpenSynDelegate(string synName);
        /// <summary>
        /// Extension used to build the default "Main." file name in OpenSynoptic().
        /// </summary>
        private string _ext = "Syn";
        private object _synopticObj = null;
        private System.Type _synType = null;
        private string _lastSynPathName = String.Empty;
        /// <summary>
        /// Page saved by CloseSynopticPage; it is used only when the next file to open matches
        /// _lastSynPathName, ignoring case.
        /// </summary>
        private string _lastSynPage = String.Empty;
        private SynopticsForm.OpenSynDelegate delegateCmd = null;
    	/// <summary> 
    	/// Variabile di progettazione necessaria.
    	/// </summary>
    	private System.ComponentModel.Container components = null;
        /// <summary>
        /// Flips between 1 and -1 on each OpenLastPage, so the viewer height grows by one pixel and
        /// then shrinks back on alternate calls.
        /// </summary>
        private int pixelOffset = 1;

        public string ExtensionSyn
        {
            get { return this._ext; }
            set { this._ext = value; }
        }

        public SynopticsForm()
        {
            //
            // Necessaria per il supporto di Progettazione Windows Form
            //
            InitializeComponent();
            string err = string.Empty; 
            // The delegate that OpenSynoptic hands to Control.Invoke.
            this.delegateCmd = new SynopticsForm.OpenSynDelegate(OpenSynopticFun);
            // If loading fails, the error text is thrown, as the viewer would stay null.
            if (!this.InstantiateSynoptic(ref err))
                throw new InvalidOperationException(err);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void CloseSynopticPage()
        {
            // Path and page are saved only while a synoptic is open; otherwise the previous values
            // remain, and CloseSyn is called either way.
            string actualPath = (string)this.ChiamaMetodoReflection("GetSynPathName");
            if (!String.IsNullOrEmpty(actualPath))
            {
                this._lastSynPage = (string)this.ChiamaMetodoReflection("GetSynPage");
                this._lastSynPathName = (string)this.ChiamaMetodoReflection("GetSynPathName");
            }

            this.ChiamaMetodoReflection("CloseSyn");
        }

        /// <summary>
        /// Chiude il sinottico corrente e riapre la stessa pagina del sinottico precedente
        /// </summary>
        public void OpenLastPage()
        {
            this.OpenSynoptic(this._lastSynPathName);
            // Example: a height of 400 becomes 401 on one call, and the next call reads 401 and
            // sets 400.
            this.SettaProprietàReflection("Size", new Size(((Control)_synopticObj).Size.Width, ((Control)_synopticObj).Size.Height + pixelOffset));
            pixelOffset *= -1;
        }

        public void OpenSynoptic()
        {
            // Clearing the saved page makes the main synoptic open at its start even if it was the
            // last file opened.
            this._lastSynPage = String.Empty;
            this.OpenSynoptic("Main." + this._ext);
        }

        public void OpenSynoptic(string SynName)
        {
            // il caricamento del sinottico avviene nel Thread del modulo
            if (!System.IO.File.Exists(SynName))
            {
                // A name that is not an existing path is retried inside the synoptic folder, so
                // "Main.Syn" becomes that folder plus "\Main.Syn"; if neither file exists the call
                // returns without doing anything.
                SynName = PrinefenIni.GetDirSynoptic() + "\\" + SynName;
                if (!System.IO.File.Exists(SynName))
                    return;
            }

            object[] args = new object[] { SynName };
            // Control.Invoke needs the form's window handle to exist and blocks until
            // OpenSynopticFun has finished on the UI thread.
            this.Invoke(this.delegateCmd, args);
        }

        /// <summary>
        /// Termina il sinottico aperto
        /// </summary>
        public void TerminateSynoptic()
        {
        }

        private void OpenSynopticFun(string SynName)
        {
            // gestisce l'apertura del sinottico
            string actualPath = (string)this.ChiamaMetodoReflection("GetSynPathName");
            if (!String.IsNullOrEmpty(actualPath))
            {
                this.ChiamaMetodoReflection("CloseSyn");
            }

            // Reopening the remembered file with a saved page calls OpenSynAndPage; any other case
            // calls OpenSyn. Both calls receive the path of Prinefen.ini under the Bin folder.
            if (this._lastSynPage != String.Empty && String.Equals(SynName, this._lastSynPathName, StringComparison.OrdinalIgnoreCase))
            {
                object[] funcArgs = new object[3];
                funcArgs[0] = SynName;
                funcArgs[1] = PrinefenIni.GetDirBin() + "\\Bin\\Prinefen.ini";
                funcArgs[2] = this._lastSynPage;
                int ret1 = (int)this.ChiamaMetodoReflection("OpenSynAndPage", funcArgs);
            }
            else
            {
                object[] funcArgs = new object[2];
                funcArgs[0] = SynName;
                funcArgs[1] = PrinefenIni.GetDirBin() + "\\Bin\\Prinefen.ini";
                int ret = (int)this.ChiamaMetodoReflection("OpenSyn", funcArgs);
            }
            // Recorded after opening, so a later page match or OpenLastPage refers to this file.
            this._lastSynPathName = SynName;
        }

        // si occupa dell'apertura del sinottico e sistema le proprietà del controllo
        private bool InstantiateSynoptic(ref string errorMsg)
        {
            try
            {
                string file = PrinefenIni.GetDirBin() + "\\Bin\\AxInterop.ElbeDex.dll";
                // Loads by absolute path; a missing file, a type that is not found (GetType
                // returns null and CreateInstance throws) or any property error is caught below.
                Assembly axInterop = Assembly.LoadFile(file);
                
                this._synType = axInterop.GetType("AxInterop.ElbeDex.AxPrinefenViewSyn");
                this._synopticObj =Activator.CreateInstance(this._synType);

                ComponentResourceManager resources = new ComponentResourceManager(typeof(SynopticsForm));

                // coniuga anchor destra e sinistra
                this.SettaProprietàReflection("Anchor", AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                this.SettaProprietàReflection("Dock", DockStyle.None);
                this.SettaProprietàReflection("Enabled", true);
                this.SettaProprietàReflection("Location", new Point(0, 25));
                this.SettaProprietàReflection("Name", "synViewer");
                // The saved control state is read from this form's resources under the key
                // "_synopticObj.OcxState".
                this.SettaProprietàReflection("OcxState", ((AxHost.State)(resources.GetObject("_synopticObj.OcxState"))));
                // Fills the client area below a 25-pixel strip, matching the Location; with the
                // designer's 805x449 client size this gives 805x424.
                this.SettaProprietàReflection("Size", new Size(this.ClientSize.Width, this.ClientSize.Height - 25));
                this.SettaProprietàReflection("TabIndex", 0);

                this.Controls.Add((Control)this._synopticObj);
                ((ISupportInitialize)this._synopticObj).EndInit();
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                return false;
            }

            return true;
        }

        private void SettaProprietàReflection(string nameProp, object value)
        {
            // An unknown property name gives a null PropertyInfo, and SetValue then throws
            // NullReferenceException; inside InstantiateSynoptic that is caught, elsewhere it
            // reaches the caller.
            PropertyInfo property = this._synType.GetProperty(nameProp);
            property.SetValue(this._synopticObj, value, null);
        }

        private object ChiamaMetodoReflection(string nameMethod)
        {
            // Looks up a public method by name only; if the name is overloaded, GetMethod throws
            // AmbiguousMatchException.
            MethodInfo method = this._synType.GetMethod(nameMethod);
            return method.Invoke(this._synopticObj, null);
        }

        private object ChiamaMetodoReflection(string nameMethod, object[] parametersArray)
        {
            MethodInfo method = this._synType.GetMethod(nameMethod);
            return method.Invoke(this._synopticObj, parametersArray);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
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
    }
}
