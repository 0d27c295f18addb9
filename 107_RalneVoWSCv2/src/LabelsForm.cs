/*
 * MDI child form that hosts one LabelsManager control filling its client area and forwards print
 * requests to it. Until CreateLabelsCtrl has run, the control is null and the print, reset and
 * LockGraphic members do nothing. The first CreateLabelsCtrl call builds and docks the control,
 * wires its two events to handlers on the main form and makes this a maximized MDI child of that
 * form. Every call then reloads panels, profiles and sheet sizes from the ListsManager. A
 * current-user registry key is opened when the form is constructed and closed on disposal.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO.Ports;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing.Text;
using Microsoft.Win32;
using RalneVo.ClassLibraries;
using RalneVo.WSC.v2;
using RalneVo.Labeling.v2;
namespace RalneVo.WSC.v2
{
    public class LabelsForm : Form
    {
    	/// <summary> 
    	/// Variabile di progettazione necessaria.
    	/// </summary>
    	private System.ComponentModel.Container components = null;
        LabelsManager _ctrlLabels = null;
        /// <summary>
        /// Set by the FormClosed handler; the owner reads or resets it through MDIClosed.
        /// </summary>
        bool _closed = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && regRec != null)
            {
                // Closed only on explicit disposal and set to null, so a second Dispose skips it.
                regRec.Close();
                regRec = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LabelsForm
            // 
            this.ClientSize = new System.Drawing.Size(805, 449);
            this.DoubleBuffered = true;
            this.Name = "LabelsForm";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LabelsForm_FormClosed);
            this.ResumeLayout(false);

        }
        public bool LockGraphic
        {
            set
            {
                // Setting this before CreateLabelsCtrl has no effect, and the value is not stored
                // for later.
                if (_ctrlLabels != null)
                    _ctrlLabels.LockGraphic = value;
            }
        }

        public bool MDIClosed
        {
            get
            {
                return _closed;
            }
            set
            {
                _closed = value;
            }
        }

        /// <summary>
        /// A field initializer, so the key is opened or created before the constructor body runs.
        /// </summary>
        RegistryKey regRec = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\RalneVo\Nesting");

        public LabelsForm()
        {

            //
            // Necessaria per il supporto di Progettazione Windows Form
            //
            InitializeComponent();
            // Form costruita
        }

        public void PrintActualLabel()
        {
            if (_ctrlLabels != null)
            {
                _ctrlLabels.PrintActualLabel();
            }
        }

        public void PrintAllLabels()
        {
            if (_ctrlLabels != null)
            {
                _ctrlLabels.PrintAllLabels();
            }
        }

        public void PrintLabel(string label)
        {
            if (_ctrlLabels != null)
            {
                _ctrlLabels.PrintLabel(label);
            }
        }

        public void ResetPrintedState()
        {
            if (_ctrlLabels != null)
            {
                _ctrlLabels.ResetPrintedState();
            }
        }

        public void CreateLabelsCtrl(ListsManager listsMan, CncBoard mainForm)
        {
            // Only the first call creates the control and subscribes the handlers, so repeated
            // calls add no duplicate control or event handler.
            if (_ctrlLabels == null)
            {
                _ctrlLabels = new LabelsManager();
                _ctrlLabels.ShowPanelsInList();
                _ctrlLabels.ShowLabelInfoEv += new LabelsManager.ShowLabelInfoEventHandler(mainForm.ctrlLabels_ShowLabelInfoEv);
                _ctrlLabels.ResetLabelInfoEv += new StateChangeEventHandler(mainForm.ctrlLabels_ResetLabelInfoEv);
                _ctrlLabels.Visible = true;
                this.Controls.Add(_ctrlLabels);
                _ctrlLabels.Dock = DockStyle.Fill;
                this.MdiParent = mainForm;
                this.WindowState = FormWindowState.Maximized;
            }
            // Re-read on every call; any stored value other than "0" turns indexes on, and "1" is
            // passed as the fallback.
            _ctrlLabels.ShowIndexes = Utility.ReadReg(regRec, "ShowIndexes", "1") != "0";
            _ctrlLabels.PanelList = listsMan.GetPanelsResultList();
            _ctrlLabels.ProfilesResultsList = listsMan.GetProfilesAndLabel();

            _ctrlLabels.SheetsDimension = listsMan.GetSheetsDimension();

            // With panels present a selection is forced; with none, the old piece view and printed
            // state are cleared so data from an earlier list is not left on screen.
            if (_ctrlLabels.PanelList.Count > 0)
            {
                _ctrlLabels.ForceSelection();
            }
            else
            {
                _ctrlLabels.ClearPieceView();
                _ctrlLabels.ResetPrintedState();
            }
        }

        private void LabelsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _closed = true;
        }
    }
}
