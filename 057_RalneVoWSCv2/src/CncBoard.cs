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
	/// Members marked "W4 WIP" are not written yet (work in progress of issue 32).
	/// </summary>
	public partial class CncBoard : Form
	{
		#region static
		internal static bool _laserEnable;
		internal static bool woSave;

		/// <summary>Whether the supervisor program is installed (its automation class can be had).</summary>
		internal static bool GetAlbatrosVersion()
		{
			return Type.GetTypeFromProgID("Albatros32.Application") != null;
		}

		/// <summary>W4 WIP: moves a product file (language/machine file) into the list manager's folder.</summary>
		internal static void MoveWSCFile(string fileName)
		{
			throw new NotImplementedException("W4 WIP: MoveWSCFile");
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
		private SynopticsForm synopticsForm;

		internal int OpenedLists
		{
			get { return listsManager.ListsCount; }
		}
		#endregion

		public CncBoard(bool noHardKeyRunMode)
		{
			this.noHardKeyRunMode = noHardKeyRunMode;
			this.IsMdiContainer = true;
			this.listsManager.MainForm = this;
		}

		internal bool IsBenchEnabled()
		{
			return Program.WSCcode >= 2 && !CncBoardSettings.ForceDisableBench;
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
		internal void OpenSynoptic(string synName)
		{
			if (synopticsForm == null || synopticsForm.IsDisposed)
			{
				synopticsForm = new SynopticsForm();
				synopticsForm.MdiParent = this;
			}
			synopticsForm.Show();
			synopticsForm.OpenSynoptic(synName);
		}
		#endregion

		#region labels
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
