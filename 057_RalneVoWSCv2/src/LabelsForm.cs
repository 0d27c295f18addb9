/*
 * Hosts one labeling control as a maximized MDI child of the board window and fills it with the
 * panel names, profiles and sheet sizes that a ListsManager reads from its active list. The print
 * and reset methods do nothing until CreateLabelsCtrl has built the control. Later calls reuse
 * that control and only reload its data and the index-display setting from the registry.
 */
using System.ComponentModel;
using System.Data;

using System.Drawing;
using System.Windows.Forms;
using RalneVo.Labeling.v2;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// Summary description for LabelsForm.
	/// </summary>
	public class LabelsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Built by the first CreateLabelsCtrl call and kept afterwards, which is why every public
		/// member checks it for null first.
		/// </summary>
		private RalneVo.Labeling.v2.LabelsManager _ctrlLabels;
		private bool _closed = false;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region public variable
		public bool LockGraphic
		{											 
			set 
			{
				if (_ctrlLabels != null)
					_ctrlLabels.LockGraphic = value;
			}	
		}

		/// <summary>
		/// Opened, or created if absent, under HKEY_CURRENT_USER when the form is constructed, then
		/// closed and cleared in Dispose.
		/// </summary>
		private Microsoft.Win32.RegistryKey regRec = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\RalneVo\Nesting");

		/// <summary>
		/// Set to true by the FormClosed handler, so callers can tell that the form has been
		/// closed.
		/// </summary>
		public bool MDIClosed
		{
			get {return _closed;}
			set {_closed = value;}
		}
		#endregion

		public LabelsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void PrintActualLabel()
		{ 
			if (_ctrlLabels != null)
				_ctrlLabels.PrintActualLabel();
		}

		public void PrintAllLabels()
		{ 
			if (_ctrlLabels != null)
				_ctrlLabels.PrintAllLabels();
		}

		public void PrintLabel(string label)
		{
			if (_ctrlLabels != null)
				_ctrlLabels.PrintLabel(label);
		}
	
		public void ResetPrintedState()
		{
			if (_ctrlLabels != null)
			_ctrlLabels.ResetPrintedState();
		}

		/// <summary>
		/// Crea il controllo Labels Manager
		/// </summary>
		public void CreateLabelsCtrl(ListsManager listsMan, CncBoard mainForm)
		{
			if (_ctrlLabels == null)
			{
				_ctrlLabels = new RalneVo.Labeling.v2.LabelsManager();
				_ctrlLabels.ShowPanelsInList();
				// The board form handles the show and reset label-info events that the control
				// raises.
				_ctrlLabels.ShowLabelInfoEv += new RalneVo.Labeling.v2.LabelsManager.ShowLabelInfoEventHandler(mainForm.ctrlLabels_ShowLabelInfoEv);
				_ctrlLabels.ResetLabelInfoEv += new StateChangeEventHandler(mainForm.ctrlLabels_ResetLabelInfoEv);
				_ctrlLabels.Visible = true;
				this.Controls.Add(_ctrlLabels);
				_ctrlLabels.Dock = DockStyle.Fill;
				this.MdiParent = mainForm;
				this.WindowState = FormWindowState.Maximized;
			}

			// A missing ShowIndexes value falls back to "1", so indexes show by default; only a
			// stored "0" hides them.
			_ctrlLabels.ShowIndexes = (RalneVo.ClassLibraries.Utility.ReadReg(regRec, "ShowIndexes", "1") != "0");
			_ctrlLabels.PanelList = listsMan.GetPanelsResultList();
			_ctrlLabels.ProfilesResultsList = listsMan.GetProfilesAndLabel();
			_ctrlLabels.SheetsDimension = listsMan.GetSheetsDimension();

			// With panels present the control selects one; with none it clears the piece view and
			// resets the printed marks.
			if (_ctrlLabels.PanelList.Count > 0)
				_ctrlLabels.ForceSelection();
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
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(regRec != null)
				{
					regRec.Close();
					regRec = null;
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{   this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(805, 449);
            this.DoubleBuffered = true;
            this.Name = "LabelsForm";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(LabelsForm_FormClosed);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
