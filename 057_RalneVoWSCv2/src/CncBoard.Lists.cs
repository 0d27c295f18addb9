using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using RalneVo.ClassLibraries;
using RalneVo.CncBoardNet.v2;

namespace RalneVo.WSC.v2
{
	// The main window's options file, toolbar, list commands and the remoting object (095's
	// cTransfer) through which other programs drive the lists.
	public partial class CncBoard
	{
		/// <summary>The remoting object's URI; its port is [CNCBOARD] RemotingPort (default 8090), on 127.0.0.1.</summary>
		public const string TransferUri = "CncBoard";

		internal cTransfer transfer;
		private TcpChannel transferChannel;
		private UltraToolbarsManager toolbarsManager;
		private PopupMenuTool userToolsMenu;

		/// <summary>The options file: WscSettings.xml in the list manager's folder.</summary>
		internal static string OptionsFile
		{
			get { return TpaIni.GetDirWsc() + "\\WscSettings.xml"; }
		}

		internal void LoadOptions()
		{
			CncBoardSettings.Load(OptionsFile);
		}

		internal void SaveOptions()
		{
			System.IO.Directory.CreateDirectory(TpaIni.GetDirWsc());
			CncBoardSettings.Save(OptionsFile);
		}

		#region toolbar
		private void CreateToolbar()
		{
			toolbarsManager = new UltraToolbarsManager(null);
			UltraToolbar main = new UltraToolbar("Main");
			string[] keys = { "NewList", "OpenList", "SaveList", "CloseList", "Start", "Hold", "End", "Setpoint", "Synoptic", "Labels", "Tools", "Options" };
			foreach (string key in keys)
			{
				ButtonTool tool = new ButtonTool(key);
				tool.SharedProps.Caption = key;
				toolbarsManager.Tools.Add(tool);
				main.Tools.Add(new ButtonTool(key));
			}
			userToolsMenu = new PopupMenuTool("UserTools");
			userToolsMenu.SharedProps.Caption = "UserTools";
			toolbarsManager.Tools.Add(userToolsMenu);
			main.Tools.Add(new PopupMenuTool("UserTools"));
			toolbarsManager.Toolbars.Add(main);
			if (LogoCustom.ExistLogoCustom)
				toolbarsManager.DrawFilter = new LogoDrawFilter(new System.Drawing.Bitmap(LogoCustom.LogoFile));
			toolbarsManager.ToolClick += new ToolClickEventHandler(toolbarsManager_ToolClick);
			toolbarsManager.DockWithinContainer = this;
		}

		private void toolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
			case "NewList": NewList(); break;
			case "OpenList":
				using (OpenFileDialog dialog = new OpenFileDialog())
				{
					dialog.Filter = "Lists|*.xmlst;*.lst;*.csv";
					dialog.InitialDirectory = TpaIni.GetDirList();
					if (dialog.ShowDialog(this) == DialogResult.OK)
						OpenList(dialog.FileName);
				}
				break;
			case "SaveList": SaveList(""); break;
			case "CloseList":
				if (GetActiveList() != null && !GetActiveList().ListClosing(this))
					listsManager.CloseList(GetActiveList(), true);
				break;
			case "Start": StartLine(); break;
			case "Hold": ForEachModule(HoldMachine); break;
			case "End": ForEachModule(EndMachine); break;
			case "Setpoint": ForEachModule(SetPMachine); break;
			case "Synoptic": OpenSynoptic(""); break;
			case "Labels": ShowLabels(); break;
			case "Tools": new Tools(this).ShowDialog(this); break;
			case "Options": ShowOptions(); break;
			default:
				if (e.Tool.Key.StartsWith("UserTool:"))
					RunUserTool(int.Parse(e.Tool.Key.Substring(9)));
				break;
			}
		}

		/// <summary>The options dialog; its Ok writes the options, which are then saved.</summary>
		internal void ShowOptions()
		{
			using (SettingsForm form = new SettingsForm(this))
				if (form.ShowDialog(this) == DialogResult.OK)
					SaveOptions();
		}

		/// <summary>Enables or disables a toolbar command.</summary>
		internal void EnableTool(string key, bool enable)
		{
			foreach (ToolBase tool in toolbarsManager.Tools)
				if (tool.Key == key)
					tool.SharedProps.Enabled = enable;
		}
		#endregion

		#region lists
		internal ListUserCtrl NewList()
		{
			ListUserCtrl list = new ListUserCtrl(ipcs, lang, this, BenchCtrl != null ? BenchCtrl.RailsCount : 0);
			list.Text = "List" + list.id;
			listsManager.AddList(list);
			EnableEditButtons(true);
			return list;
		}

		/// <summary>Opens a list file in a new tab; null when it can't be read.</summary>
		internal ListUserCtrl OpenList(string fileName)
		{
			ListUserCtrl list = new ListUserCtrl(ipcs, lang, this, BenchCtrl != null ? BenchCtrl.RailsCount : 0);
			if (!list.LoadList(fileName))
			{
				list.Dispose();
				return null;
			}
			listsManager.AddList(list);
			EnableEditButtons(true);
			AddRecentFile(fileName);
			return list;
		}

		/// <summary>Saves the active list (under its own name when fileName is empty and it has one).</summary>
		internal bool SaveList(string fileName)
		{
			ListUserCtrl list = GetActiveList();
			if (list == null)
				return false;
			if (fileName == "")
				fileName = list.programList.FileName;
			return list.SaveListAs(fileName, password.CurrentPasswordLevel);
		}

		/// <summary>The open list of the given id, or null.</summary>
		internal ListUserCtrl GetList(int id)
		{
			for (int i = 0; i < listsManager.ListsCount; i++)
				if (listsManager.GetListByIndex(i).id == id)
					return listsManager.GetListByIndex(i);
			return null;
		}

		internal void CloseAllLists()
		{
			listsManager.CloseAllLists();
		}
		#endregion

		#region remoting (cTransfer)
		/// <summary>
		/// Publishes the cTransfer object on 127.0.0.1 and handles each of its events with the list
		/// call its name says. The handlers run on the window's thread.
		/// </summary>
		private void PublishTransfer()
		{
			int port = (int)TpaIni.GetIniLongInSection("CNCBOARD", "RemotingPort", 8090);
			transfer = new cTransfer();
			try
			{
				IDictionary props = new Hashtable();
				props["port"] = port;
				props["bindTo"] = "127.0.0.1";
				props["name"] = "CncBoard" + port;
				transferChannel = new TcpChannel(props, null, null);
				ChannelServices.RegisterChannel(transferChannel, false);
				RemotingServices.Marshal(transfer, TransferUri);
			}
			catch (Exception ex)
			{
				Console.WriteLine("cTransfer not published: " + ex.Message);
			}

			transfer.SetServerConnectionState += delegate(bool active) { };
			transfer.SetAppVisibleState += delegate(bool visible) { Ui(() => Visible = visible); };
			transfer.GetAppVisibleState += delegate { return Ui(() => Visible); };
			transfer.GetAppHwConnectState += delegate { return Program.AlbatrosConnection; };
			transfer.GetAccessLevel += delegate { return (int)password.CurrentPasswordLevel; };
			transfer.SetAppWindowState += delegate(FormWindowState state) { Ui(() => WindowState = state); };
			transfer.GetAppWindowState += delegate { return Ui(() => WindowState); };
			transfer.GetAppCountListOpen += delegate { return Ui(() => OpenedLists); };
			transfer.AppQuit += delegate { Ui(() => { woSave = true; Close(); }); };
			transfer.DisableAutoDraw += delegate { AutoReDrawEnabled = false; };
			transfer.EnableAutoDraw += delegate { AutoReDrawEnabled = true; };
			transfer.OpenExeList += delegate(string name) { return Ui(() => { ListUserCtrl l = OpenList(name); return l != null ? l.id : -1; }); };
			transfer.ReplaceExeList += delegate(string name) { return Ui(() => { ListUserCtrl l = GetActiveList(); return l != null && l.LoadList(name) ? l.id : -1; }); };
			transfer.OpenNewList += delegate { return Ui(() => NewList().id); };
			transfer.StarList += delegate { Ui(StartLine); };
			transfer.StopList += delegate { Ui(() => ForEachModule(HoldMachine)); };
			transfer.EndList += delegate { Ui(() => ForEachModule(EndMachine)); };
			transfer.EsecuzioneSetpointTotale += delegate { Ui(() => ForEachModule(SetPMachine)); };
			transfer.EnableMenuOpenList += delegate(bool state) { Ui(() => EnableTool("OpenList", state)); };
			transfer.EnableMenuSaveList += delegate(bool state) { Ui(() => EnableTool("SaveList", state)); };
			transfer.EnableMenuNewList += delegate(bool state) { Ui(() => EnableTool("NewList", state)); };
			transfer.ShowAppOnTop += delegate(bool state) { Ui(() => TopMost = state); };
			transfer.CloseAllList += delegate { Ui(CloseAllLists); };
			transfer.GetActiveList += delegate { return Ui(() => GetActiveList() != null ? GetActiveList().id : -1); };
			transfer.SetListVisibleState += delegate(bool visible, int id) { Ui(() => { if (GetList(id) != null) GetList(id).Visible = visible; }); };
			transfer.GetListVisibleState += delegate(int id) { return Ui(() => GetList(id) != null && GetList(id).Visible); };
			transfer.GetListInRunState += delegate(int id) { return Ui(() => GetList(id) != null && GetList(id).ListInRun); };
			transfer.GetListReadOnlyState += delegate(int id) { return Ui(() => GetList(id) != null && GetList(id).ReadOnly); };
			transfer.GetColumns += delegate(int id) { return Ui(() => GetList(id) != null ? GetList(id).Columns : 0); };
			transfer.GetRows += delegate(int id) { return Ui(() => GetList(id) != null ? GetList(id).programList.RowCount : 0); };
			transfer.SetRepetitions += delegate(int id, int n) { Ui(() => { if (GetList(id) != null) GetList(id).programList.ListRepetitions = n; }); };
			transfer.GetRepetitions += delegate(int id) { return Ui(() => GetList(id) != null ? (int)GetList(id).programList.ListRepetitions : 0); };
			transfer.GetExeRow += delegate(int id) { return Ui(() => GetList(id) != null ? (int)GetList(id).programList.ExecutionRow : 0); };
			transfer.GetColumnsInfo += delegate(int id) { return Ui(() => GetList(id) != null ? GetList(id).GetColumnsInfo() : new string[0]); };
			transfer.GetFileName += delegate(int id) { return Ui(() => GetList(id) != null ? GetList(id).programList.FileName : ""); };
			transfer.AddLine += delegate(int id, string data) { return Ui(() => GetList(id) != null && GetList(id).AddLine(data)); };
			transfer.DelLine += delegate(int id, int row) { return Ui(() => GetList(id) != null && GetList(id).DelLine(row)); };
			transfer.GetLine += delegate(int id, int row) { return Ui(() => GetList(id) != null ? GetList(id).GetLine(row) : ""); };
			transfer.SetLine += delegate(int id, int row, string data) { return Ui(() => { if (GetList(id) == null) return false; GetList(id).SetLine(row, data); return true; }); };
			transfer.AppendList += delegate(int id, string name) { return Ui(() => GetList(id) != null && GetList(id).AddList(name)); };
			transfer.ClearList += delegate(int id) { Ui(() => { if (GetList(id) != null) GetList(id).ClearList(); }); };
			transfer.SaveListAs += delegate(int id, string name) { return Ui(() => GetList(id) != null && GetList(id).SaveListAs(name, password.CurrentPasswordLevel)); };
			transfer.CloseList += delegate(int id, bool withoutSave)
			{
				Ui(() =>
				{
					ListUserCtrl l = GetList(id);
					if (l == null)
						return;
					if (withoutSave)
						listsManager.CloseListWoSave(l);
					else if (!l.ListClosing(this))
						listsManager.CloseList(l, true);
				});
			};
			transfer.SendQuoteToDisplay += delegate(int id) { Ui(() => { if (GetList(id) != null) GetList(id).SendQuoteToDisplay(); }); };
			// The works of the list's selected row drawn on the bench; a pods file (.ven) loaded as the
			// list's bench, or as the bench of the program the list is on; the controller's link to
			// the list dropped.
			transfer.ViewWorks += delegate(int id) { Ui(() => { ListUserCtrl l = GetList(id); if (l != null && IsBenchEnabled() && l.programList.GetActiveRow() != null) l.DrawRow((int)l.programList.GetActiveRow(), false, false); }); };
			transfer.LoadFileVen += delegate(int id, string fileVen) { Ui(() => { if (GetList(id) != null) GetList(id).LoadBenchPosition(fileVen, false); }); };
			transfer.UpdatePrgBenchPos += delegate(int id, string fileVen) { Ui(() => { if (GetList(id) != null && IsBenchEnabled() && BenchCtrl.LoadBench(fileVen, false)) GetList(id).UpdateOnBancoModified(); }); };
			transfer.ListConnectionTerminate += delegate(int id) { Ui(() => { if (comLf != null && comLf.id == id) foreach (IpcComm ipc in ipcs.Values) ipc.Reset(); }); };
		}

		private void Ui(Action action)
		{
			if (InvokeRequired)
				Invoke(action);
			else
				action();
		}

		private T Ui<T>(Func<T> func)
		{
			return InvokeRequired ? (T)Invoke(func) : func();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (transferChannel != null)
			{
				RemotingServices.Disconnect(transfer);
				ChannelServices.UnregisterChannel(transferChannel);
				transferChannel = null;
			}
			base.OnFormClosed(e);
		}
		#endregion
	}
}
