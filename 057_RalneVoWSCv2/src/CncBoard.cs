using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.WorkBed.v2;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// The list manager's main window (MDI parent): it owns the lists, one controller link a
	/// module, the toolbar, the bench, the synoptics, the labels and the simulator.
	/// </summary>
	public partial class CncBoard : Form
	{
		#region static
		internal static bool _laserEnable;
		internal static bool woSave;

		/// <summary>
		/// Whether the supervisor program is installed: its automation class (ProgId
		/// Albatros32.Application) can be loaded.
		/// </summary>
		internal static bool GetAlbatrosVersion()
		{
			return Type.GetType("Albatros32.Application, Albatros32") != null;
		}

		/// <summary>
		/// Moves a file of the list manager ("\\name", as its callers give it) from the language
		/// folder into the list manager's folder (GetDirWsc), unless it is there already.
		/// </summary>
		internal static void MoveWSCFile(string fileName)
		{
			string from = TpaIni.GetDirLanguage() + fileName;
			string to = TpaIni.GetDirWsc() + fileName;
			if (System.IO.File.Exists(from) && !System.IO.File.Exists(to))
			{
				System.IO.Directory.CreateDirectory(TpaIni.GetDirWsc());
				System.IO.File.Move(from, to);
			}
		}
		#endregion

		#region state
		internal RalneVo.WscSettings.v2.Settings CncBoardSettings = new RalneVo.WscSettings.v2.Settings();
		internal BenchWrapper BenchCtrl;
		internal Bratelix.AutomaticBench.v2.BenchManager benchManager;
		internal BenchData _plainData;
		internal RalneVo.Tecno.v2.TecParameter parTech = new RalneVo.Tecno.v2.TecParameter();
		internal RalneVo.FictitiousFields.v2.Fields fictFields;
		internal ListUserCtrl comLf;
		internal TpaLanguage lang = new PrinefenLanguage();
		internal GalraLor.CLoggedUserServerClass password = new GalraLor.CLoggedUserServerClass();
		internal RalneVo.DBConf.v2.Line line = new RalneVo.DBConf.v2.Line();
		internal ArrayList _references = new ArrayList();
		internal bool Debug;
		internal bool DemoVersion;
		internal bool laserEnable;
		internal bool AutoReDrawEnabled = true;
		internal string ListModelsDir = "";
		internal readonly bool noHardKeyRunMode;

		private readonly ListsManager listsManager = new ListsManager();
		internal readonly IpcHash ipcs = new IpcHash();
		private SynopticsForm synopticsForm;

		internal int OpenedLists
		{
			get { return listsManager.ListsCount; }
		}
		#endregion

		public CncBoard(bool noHardKeyRunMode)
		{
			this.noHardKeyRunMode = noHardKeyRunMode;
			this.laserEnable = _laserEnable && !noHardKeyRunMode;
			this.IsMdiContainer = true;
			this.Text = Application.ProductName;
			this.Size = new System.Drawing.Size(1024, 768);
			this.WindowState = FormWindowState.Maximized;
			LoadOptions();
			line.Load();
			// The fictitious fields the user defined on the machine's fields (technology folder).
			fictFields = new RalneVo.FictitiousFields.v2.Fields();
			fictFields.LoadFields();
			// One controller link a module of the line.
			foreach (RalneVo.DBConf.v2.Machine machine in line.Machines.Values)
				if (!ipcs.ContainsKey(machine.Module))
					ipcs.Add(machine.Module, new IpcComm(this, machine.Module));
			this.listsManager.MainForm = this;
			if (Program.WSCcode >= 2 && !CncBoardSettings.ForceDisableBench)
				CreateBench();
			CreateToolbar();
			CreateBenchMenu();
			CreateMachinesControl();
			CreateSimulator();
			// The machine manufacturer's page, as a tab beside the lists, when the options ask for it.
			if (CncBoardSettings.EnabledManufacturerWindow)
				listsManager.AddManufacturer(new Manufacturer());
			PublishTransfer();
		}

		internal bool IsManufacturerOpen
		{
			get { return listsManager.IsManufacturerOpen; }
		}

		/// <summary>
		/// The bench is shown when the licence allows it (WSCcode 2 or more), the options don't turn
		/// it off and the bench control is there.
		/// </summary>
		internal bool IsBenchEnabled()
		{
			return Program.WSCcode >= 2 && !CncBoardSettings.ForceDisableBench && BenchCtrl != null;
		}

		/// <summary>
		/// The bench below the lists: the installation's bench data (plain folder) and machine
		/// parameters (technology folder), and the 2D view, or the 3D one when the options ask for it
		/// and the licence has the 3D bench. An installation without them has no bench.
		/// </summary>
		private void CreateBench()
		{
			_plainData = new BenchData();
			bool plain = _plainData.Load();
			if (!parTech.Load() || !plain)
				return;
			BenchCtrl = new BenchWrapper(this);
			Control view = BenchCtrl.GetBenchCtrl(CncBoardSettings.Enable3DBench && Program.Bench3DLicense);
			BenchCtrl.InitBenchCtrl();
			LoadReferences();
			CreateBenchManager();
			// The bench view's settings are kept when the window closes.
			FormClosed += delegate { BenchCtrl.SaveSettings(); };
			Panel benchPanel = new Panel();
			benchPanel.Dock = DockStyle.Bottom;
			benchPanel.Height = 250;
			benchPanel.Controls.Add(view);
			Controls.Add(benchPanel);
			// The spoilboard the lists share is kept in the registry when the options ask for it.
			listsManager.RegisterSpoilboardEvent = CncBoardSettings.SaveSpoilboardDataInRegistry;
			listsManager.SpoilboardInfoChangedEv += SaveSpoilboardDataToRegistry;
		}

		internal ListUserCtrl GetActiveList()
		{
			return listsManager.GetActiveList();
		}

		#region forwarded to the active list
		internal void UpdateSequencedWscWorks(List<int> sequencedWscWorks)
		{
			listsManager.UpdateSequencedWscWorks(sequencedWscWorks);
		}

		internal void UpdateDisabledWorks(List<int> disabledWorks)
		{
			listsManager.UpdateDisabledWorks(disabledWorks);
		}

		internal void UpdateOnLoadFileVentBench()
		{
			listsManager.UpdateOnLoadFileVentBench();
		}

		internal void UpdateOnBancoModified()
		{
			listsManager.UpdateOnBancoModified();
		}

		internal void UpdateOnAddProgramToBench(string fileName, double xRif, double yRif, double L, double H, List<string> fieldNames)
		{
			listsManager.UpdateOnAddProgramToBench(fileName, xRif, yRif, L, H, fieldNames);
		}
		#endregion

		#region synoptics
		/// <summary>Opens a synoptic (a .Syn file, by path or in the synoptic folder); an empty name opens Main.</summary>
		internal SynopticsForm OpenSynoptic(string synName)
		{
			if (synopticsForm == null || synopticsForm.IsDisposed)
			{
				synopticsForm = new SynopticsForm();
				synopticsForm.MdiParent = this;
			}
			synopticsForm.Show();
			if (synName == "")
				synopticsForm.OpenSynoptic();
			else
				synopticsForm.OpenSynoptic(synName);
			return synopticsForm;
		}
		#endregion

		#region labels
		private LabelsForm labelsForm;

		/// <summary>Shows the labels of the nested panels of the open lists.</summary>
		internal LabelsForm ShowLabels()
		{
			if (labelsForm == null || labelsForm.IsDisposed)
				labelsForm = new LabelsForm();
			labelsForm.CreateLabelsCtrl(listsManager, this);
			labelsForm.Show();
			return labelsForm;
		}

		internal void ctrlLabels_ShowLabelInfoEv(object sender, string labelInfo)
		{
			this.Text = labelInfo;
		}

		internal void ctrlLabels_ResetLabelInfoEv(object sender, StateChangeEventArgs e)
		{
		}
		#endregion
	}
}
