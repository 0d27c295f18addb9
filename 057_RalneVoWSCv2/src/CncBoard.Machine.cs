using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalneVo.ClassLibraries;

namespace RalneVo.WSC.v2
{
	// The main window's calls from the controller links (IpcComm), the lists and the machines
	// toolbar (the technology answers, the bench and the laser are in CncBoard.TechnologyRequests.cs, CncBoard.BenchMembers.cs and CncBoard.MachinesSimulatorLaser.cs).
	public partial class CncBoard
	{
		/// <summary>A bench reference (stop) of the line: position, the largest piece it takes, its field.</summary>
		internal class Reference
		{
			public double X;
			public double Y;
			public double MaxL;
			public double MaxH;
			public int Field;
			public bool Mirror;
		}

		#region machines toolbar
		/// <summary>Starts the active list on the module's machines ("5;7"); the controller answers StartOk.</summary>
		internal void StartMachine(int module, string machines)
		{
			ListUserCtrl list = GetActiveList();
			if (list == null || !ipcs.ContainsKey(module))
				return;
			comLf = list;
			ipcs[module].ListTab = list;
			ipcs[module].SendStart(machines);
		}

		internal void HoldMachine(int module, string machines)
		{
			if (ipcs.ContainsKey(module))
				ipcs[module].SendHold(machines);
		}

		internal void EndMachine(int module, string machines)
		{
			if (ipcs.ContainsKey(module))
				ipcs[module].SendEnd(machines);
		}

		internal void SetPMachine(int module, string machines)
		{
			if (ipcs.ContainsKey(module))
				ipcs[module].SendSetpoint(machines);
		}

		/// <summary>Runs a machine command on every module, with the module's enabled machines.</summary>
		internal void ForEachModule(Action<int, string> command)
		{
			System.Collections.Hashtable byModule = new System.Collections.Hashtable();
			foreach (RalneVo.DBConf.v2.Machine machine in line.Machines.Values)
				if (machine.Enabled)
					byModule[machine.Module] = byModule.ContainsKey(machine.Module) ? (string)byModule[machine.Module] + ";" + machine.ID : machine.ID.ToString();
			foreach (int module in byModule.Keys)
				command(module, (string)byModule[module]);
		}

		/// <summary>Starts the active list on all the line's machines.</summary>
		internal void StartLine()
		{
			ForEachModule(StartMachine);
		}
		#endregion

		#region controller answers
		/// <summary>The controller started the list: it runs, its timer counts and it can't be edited.</summary>
		internal void StartOk(ListUserCtrl list)
		{
			comLf = list;
			list.programList.ListInStart = true;
			list.programList.StartTimer();
			EnableEditButtons(false);
		}

		internal void HoldOk()
		{
			comLf.programList.HoldTimer();
		}

		internal void SetpointOk()
		{
			EnableEditButtons(false);
		}

		internal void HoldSetpointOk()
		{
			comLf?.programList.HoldTimer();
		}

		/// <summary>The machines began to end the list: the list no longer counts time.</summary>
		internal void EndBegin()
		{
			comLf?.programList.HoldTimer();
		}

		/// <summary>The list ended on every machine: it is editable again.</summary>
		internal void ListEnd()
		{
			if (comLf != null)
			{
				comLf.programList.HoldTimer();
				comLf.programList.ListInStart = false;
				comLf.programList.ResetRowsColor();
			}
			comLf = null;
			EnableEditButtons(true);
		}

		/// <summary>A command failed on a machine: the list stops as at its end.</summary>
		internal void Stop()
		{
			ListEnd();
		}

		internal void NotifyEndMachineToList(int machine, bool ok)
		{
			comLf?.NotifyEndMachineToList(machine, ok);
		}
		internal void MaxCnC() { WindowState = FormWindowState.Maximized; }
		internal void MaxAlbatros() { WindowState = FormWindowState.Minimized; }
		/// <summary>The emulation speed the controller asks for: the running lists' time runs that much faster.</summary>
		internal void SetEmulFreq(int frequency)
		{
			listsManager.AccelerationFactor = Math.Max(1, frequency);
		}

		/// <summary>Selects the list tab of the given caption.</summary>
		internal void SelectWscTab(string tab)
		{
			for (int i = 0; i < listsManager.ListsCount; i++)
			{
				ListUserCtrl list = listsManager.GetListByIndex(i);
				if (list.Text.Trim('*') == tab)
					listsManager.SelectList(list);
			}
		}
		internal void ShowMess(string messageID, int module, string machine, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton, string message)
		{
			MessageBox.Show(this, message, machine, buttons, icon, defButton);
		}
		/// <summary>The technology's tools (Tools.xml), read at the first request.</summary>
		internal readonly RalneVo.Tecno.v2.DBTools dbTools = new RalneVo.Tecno.v2.DBTools();

		/// <summary>Reads the tools when none are read yet.</summary>
		private void LoadTools()
		{
			if (dbTools.Tools.Count == 0)
			{
				dbTools.Load();
				toolsStamp = ToolsFileStamp();
			}
		}

		/// <summary>
		/// The value of a tool's field for the controller (a list of values joined by ';', numbers in
		/// the invariant form); "" for a tool the technology doesn't hold. forceTable (the table the
		/// controller names) is not told apart: the tools table is the one kept.
		/// </summary>
		internal string GetToolInfo(string tool, string key, int forceTable)
		{
			LoadTools();
			RalneVo.Tecno.v2.Tool t = dbTools.GetTool(tool);
			if (t == null)
				return "";
			object value = t[key].Value;
			if (value is System.Collections.IEnumerable && !(value is string))
			{
				List<string> values = new List<string>();
				foreach (object v in (System.Collections.IEnumerable)value)
					values.Add(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
				return string.Join(";", values.ToArray());
			}
			return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}
		private DateTime toolsStamp;

		private static DateTime ToolsFileStamp()
		{
			string file = TpaIni.GetDirTecno() + "\\" + RalneVo.Tecno.v2.DBTools.FILENAME;
			return System.IO.File.Exists(file) ? System.IO.File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
		}

		/// <summary>
		/// Whether the technology's tools changed on disk since they were read; the next request then
		/// reads them again.
		/// </summary>
		internal bool IsTechnologyChanged()
		{
			if (dbTools.Tools.Count == 0 || ToolsFileStamp() == toolsStamp)
				return false;
			dbTools.Tools.Clear();
			return true;
		}
		/// <summary>Where the lists' spoilboard is kept (current user) when the options ask for it.</summary>
		internal const string SPOILBOARD_KEY = "Software\\RalneVo\\WSC.v2\\Spoilboard";

		internal void SaveSpoilboardDataToRegistry(bool bLeft, bool bRight, bool bPods, double thickLeft, double thickRight, double thickPods)
		{
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SPOILBOARD_KEY))
			{
				key.SetValue("Left", bLeft ? 1 : 0);
				key.SetValue("Right", bRight ? 1 : 0);
				key.SetValue("Pods", bPods ? 1 : 0);
				key.SetValue("ThickLeft", Conversion.DoubleToString(thickLeft));
				key.SetValue("ThickRight", Conversion.DoubleToString(thickRight));
				key.SetValue("ThickPods", Conversion.DoubleToString(thickPods));
			}
		}

		/// <summary>The spoilboard the lists last shared (none when nothing was kept).</summary>
		internal void LoadSpoilboardDataFromRegistry(out bool bLeft, out bool bRight, out bool bPods, out double thickLeft, out double thickRight, out double thickPods)
		{
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SPOILBOARD_KEY))
			{
				bLeft = key != null && Convert.ToInt32(key.GetValue("Left", 0)) != 0;
				bRight = key != null && Convert.ToInt32(key.GetValue("Right", 0)) != 0;
				bPods = key != null && Convert.ToInt32(key.GetValue("Pods", 0)) != 0;
				thickLeft = key == null ? 0 : Conversion.StringToDouble((string)key.GetValue("ThickLeft", "0"));
				thickRight = key == null ? 0 : Conversion.StringToDouble((string)key.GetValue("ThickRight", "0"));
				thickPods = key == null ? 0 : Conversion.StringToDouble((string)key.GetValue("ThickPods", "0"));
			}
		}

		// The bench views keep their flags as "1" or "0".
		private static bool ReadViewFlag(Microsoft.Win32.RegistryKey key, string name, bool def)
		{
			return key == null ? def : Convert.ToString(key.GetValue(name, def ? "1" : "0")) == "1";
		}

		/// <summary>Which tabs the 3D bench shows: as its view last kept them (pods and programs shown, sequence hidden at first).</summary>
		internal void GetVisibilityTabInfo(out bool ventTabVisible, out bool programsTabVisible, out bool sequenceTabVisible)
		{
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RalneVo.Banco3D.v2.Banco.REGISTRY_KEY))
			{
				ventTabVisible = ReadViewFlag(key, "ViewVentose", true);
				programsTabVisible = ReadViewFlag(key, "ViewProgramsList", true);
				sequenceTabVisible = ReadViewFlag(key, "ViewSequence", false);
			}
		}
		/// <summary>Clears what ran of the active list: execution row, repetitions done, row colours.</summary>
		internal void ResetExecutedValuesOnActiveList()
		{
			ListUserCtrl list = GetActiveList();
			if (list == null)
				return;
			list.programList.ExecutionRow = 0;
			list.programList.ListRepetitionsCurrent = 0;
			foreach (RalneVo.ProgList.v2.RowData row in list.programList.Rows)
				row.executedRepetitions = 0;
			list.programList.ResetRowsColor();
		}
		#endregion

		#region bench
		private bool benchToUpdate;

		/// <summary>The bench must be drawn again from the lists.</summary>
		internal void ResetBenchToUpdate()
		{
			benchToUpdate = true;
		}

		/// <summary>Redraws the bench when it must be and automatic redraw is on.</summary>
		internal void CheckIfRedrawIsNecessary()
		{
			if (!benchToUpdate || !AutoReDrawEnabled || BenchCtrl == null)
				return;
			BenchCtrl.UpdateDisplay();
			benchToUpdate = false;
		}

		/// <summary>Shows on the bench the row's n-th positioning (from 1) of the running list, or of the active one.</summary>
		internal void DrawPositioning(int row, int positioning)
		{
			ListUserCtrl list = comLf ?? GetActiveList();
			if (BenchCtrl == null || list == null)
				return;
			RalneVo.ProgList.v2.RowData r = list.programList.GetExeRow(row);
			RalneVo.WorkBed.v2.BenchPosition pos = r != null ? r.GetBenchPositioning(positioning) : null;
			if (pos == null)
				return;
			BenchCtrl.SetBench(pos, false);
			BenchCtrl.Refresh();
		}
		/// <summary>The controller enables (real) or disables the bench references (fields "A;B;") on every list.</summary>
		internal void SetAbilitationsRef(bool real, string references)
		{
			listsManager.SetAbilitationsRef(real, references);
		}
		internal void SetAreaWiew(int index, int r, int g, int b, int alpha, double z) { BenchCtrl?.SetAreaWiew(index, r, g, b, alpha, z); }
		internal void ResetAreaWiew() { BenchCtrl?.ResetAreaWiew(); }
		internal void ResetAreaWiew(int index) { BenchCtrl?.ResetAreaWiew(index); }
		internal void DisableBenchMenus(bool disable) { EnableTool("Bench", !disable); }
		#endregion

		#region toolbar and menus
		/// <summary>The list commands that change lists are enabled while no list runs.</summary>
		internal void EnableEditButtons(bool enable)
		{
			foreach (string key in new[] { "NewList", "OpenList", "CloseList", "Options" })
				EnableTool(key, enable);
		}

		/// <summary>The last list closed: the commands on a list are off.</summary>
		internal void DisableListButtons()
		{
			foreach (string key in new[] { "SaveList", "CloseList", "Start", "Hold", "End", "Setpoint", "Labels" })
				EnableTool(key, false);
		}

		internal void AbilLaser(bool enable) { EnableTool("Laser", enable && laserEnable); }
		internal void AbilDisplay(bool enable) { EnableTool("Display", enable); }

		/// <summary>The last lists opened or saved, newest first (at most 8).</summary>
		internal readonly List<string> RecentFiles = new List<string>();

		internal void AddRecentFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return;
			RecentFiles.Remove(fileName);
			RecentFiles.Insert(0, fileName);
			if (RecentFiles.Count > 8)
				RecentFiles.RemoveAt(8);
		}

		/// <summary>
		/// Saves the options and puts the user tools (the options' ToolsList) on the toolbar's
		/// "UserTools" menu, in their order; a tool runs its command with its arguments.
		/// </summary>
		internal void UpdateTools()
		{
			SaveOptions();
			userToolsMenu.Tools.Clear();
			List<RalneVo.WscSettings.v2.Tool> tools = new List<RalneVo.WscSettings.v2.Tool>(CncBoardSettings.ToolsList);
			for (int i = 0; i < tools.Count; i++)
			{
				Infragistics.Win.UltraWinToolbars.ButtonTool item = new Infragistics.Win.UltraWinToolbars.ButtonTool("UserTool:" + i);
				item.SharedProps.Caption = tools[i].text;
				userToolsMenu.Tools.Add(item);
			}
			toolbarsManager.DockWithinContainer = this;
		}

		private void RunUserTool(int index)
		{
			RalneVo.WscSettings.v2.Tool tool = new List<RalneVo.WscSettings.v2.Tool>(CncBoardSettings.ToolsList)[index];
			System.Diagnostics.Process.Start(tool.command, tool.args);
		}
		#endregion
	}
}
