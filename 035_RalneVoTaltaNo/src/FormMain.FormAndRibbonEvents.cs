/*
 * Handles the main form's drag-and-drop, file-system watcher, autosave timer, bar docking, ribbon
 * menu clicks, help launches and the favourites and recent-file context menus. Most state lives in
 * static CommonSet flags such as m_isInCommand, mInEventWatcher and mWatcherProgres. Handlers
 * check these first, so they do nothing while another command, watcher run, print view or XY
 * learning mode is active. Dropped files and menu clicks are not run here: they leave their data
 * in CommonSet or pass the clicked item to MenuItemClick with a command key. The watcher handler
 * loads a command file with LoadWatcherFile, may ask the user first, then runs ExecuteWatcherFile
 * in a loop that restarts after a suspend.
 */
#region Using directives
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Resources;
using Microsoft.Win32;
using Tao.Platform.Windows;
using DevComponents.DotNetBar;
using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadLabel;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.SplashAbout.v2;
#endregion
namespace RalneVo.TaltaNo
{
	public partial class FormMain : Office2007RibbonForm
	{
		/// <summary>
		/// Only the first dropped path is used. The license check and CheckDrawingError must both
		/// pass before the file type is examined.
		/// </summary>
		private void FormMain_DragDrop(object sender, DragEventArgs e)
		{
			// Drops are ignored during print view, XY learning, a watcher run, another command, an
			// active watcher event or offline mode.
			if (CommonSet.mViewPrint || CommonSet.mbApprendiQuotaXY || CommonSet.mWatcherProgres)
				return;
			if (CommonSet.m_isInCommand)
				return;
			if (CommonSet.mInEventWatcher)
				return;
			if (CommonSet.mEnOFFLine)
				return;
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
				return;
			string[] vFile = ((string[])e.Data.GetData(DataFormats.FileDrop));
			// A shortcut path is replaced in place by its target, so the folder and type checks
			// below see the real file.
			if (!string.IsNullOrEmpty(vFile[0]))
				CadOpenDialog.ResolveShortCut(ref vFile[0]);
			// A dropped folder is turned into an empty path, so the next check returns without any
			// message.
			if (!string.IsNullOrEmpty(vFile[0]) && System.IO.Directory.Exists(vFile[0]))
				vFile[0] = string.Empty;
			if (string.IsNullOrEmpty(vFile[0]))
				return;
			if (!CommonSet.LeggiChiave(this, false, true, false))
				return;
			if (!CheckDrawingError(true))
				return;
			try
			{
				// The FileInfo is built only so that an invalid path or name throws here and is
				// reported with its message.
				FileInfo vFi = new FileInfo(vFile[0]);
			}
			catch (Exception vEx)
			{
				CommonSet.MessageShow(this, vFile[0] + " - " + vEx.Message,
										"LanleRio",
										MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
				return;
			}
			string vsNameDxf = string.Empty;
			int nIndexFmt = -1;
			bool bFileConv = false, bFileTecnoCustom = false;
			// A result of 0 means CadPiece recognises the file, and vsNameDxf then holds the text
			// parsed below for END_PARAM and the password flag. Otherwise RecognizeFormat gives a
			// convertible format index, or a negative value.
			short nFileResult = CommonSet.mCadPiece.FileType(vFile[0], "", out vsNameDxf);
			if (nFileResult != 0)
				nIndexFmt = CommonSet.RecognizeFormat(vFile[0]);
			if (nFileResult == 0 || nIndexFmt >= 0)
				bFileConv = true;
			else
			{
				// With nesting active, only files ending in SchedaOptiExp.mReducedExt reach the
				// nesting square's FileType. A result of 0 there sends the file to
				// MAIN_S_NEST_OPEN.
				if (CommonSet.IsActiveNesting(true))
				{
					if (!vFile[0].EndsWith(SchedaOptiExp.mReducedExt, StringComparison.InvariantCultureIgnoreCase))
						nFileResult = -1;
					else
						nFileResult = (short)CommonSet.m_CadNesting.Square.FileType(vFile[0]);
					if (nFileResult == 0)
						bFileTecnoCustom = true;
				}
			}
			if (bFileConv)
			{
				if (nFileResult == 0)
				{
					int nLivello = CommonSet.CurrentPasswordLevel;
					int nFaceLevel = 0;
					CadStr.SbufToOneField(vsNameDxf, "END_PARAM", ":", ref nFaceLevel);
					int nExistingPassword = 0;
					CadStr.SbufToOneField(vsNameDxf, "F[0].DisablePassword", ":", ref nExistingPassword);
					// A native file is refused when its END_PARAM level is above the current
					// password level. It is also refused when DisablePassword is 1 and the level
					// is essential. For example, a file of level 3 dropped at level 2 shows
					// message 115 and returns.
					if ((nFaceLevel > nLivello) || (nExistingPassword == 1 && CommonSet.IsLevelEssential(true)))
					{
						CommonSet.MessageShow(this, vFile[0] + ": " + CommonSet.LeggiMessaggio(115, false),
												"LanleRio",
												MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
						return;
					}
				}
				// The format index and path are left in CommonSet, and MAIN_FILE_MRU_CHANGE then
				// runs as a click from the form. For native files the index is still -1, because
				// RecognizeFormat was not called.
				CommonSet.mDragDropConv = nIndexFmt;
				CommonSet.mDragDropMRU = vFile[0];
				MenuItemClick(ITEM_FROM.ITEM_FORM_MAIN, sender, "MAIN_FILE_MRU_CHANGE");
			}
			else
			{
				if (bFileTecnoCustom)
				{
					CommonSet.mDragDropConv = -1;
					CommonSet.mDragDropMRU = vFile[0];
					MenuItemClick(ITEM_FROM.ITEM_FORM_MAIN, sender, "MAIN_S_NEST_OPEN");
				}
				else
					CommonSet.MessageShow(this, vFile[0] + " - " + CommonSet.LeggiMessaggio(107, false),
											"LanleRio",
											MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
			}
		}

		/// <summary>
		/// Runs a command file written to the watched folder. Deleted or renamed events and files
		/// that no longer exist are ignored. If a run is already in progress, the event only sets
		/// mWatcherSuspend. The loop below sees that flag after ExecuteWatcherFile returns and
		/// reloads the file.
		/// </summary>
		private void FormMain_WatcherChanged(object source, FileSystemEventArgs e)
		{
			if (CommonSet.mInEventWatcher)
				return;
			if (!CommonSet.LeggiChiave(this, false, true, false))
				return;
			if (e.ChangeType == WatcherChangeTypes.Deleted || e.ChangeType == WatcherChangeTypes.Renamed
				|| !File.Exists(e.FullPath))
				return;
			if (CommonSet.mWatcherProgres)
			{
				CommonSet.mWatcherSuspend = true;
				return;
			}
			// Message 1311 must split into at least three button labels, otherwise the resource
			// text is used. Index 0 is shown while a run restarts, 1 while suspended and 2 when
			// idle.
			string[] vButSusp = CommonSet.LeggiMessaggio(1311, false).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			if (vButSusp.Length < 3)
				vButSusp = CommonSet.ResourceMessaggio("QID_WATCHER").Split(new char[] { '|' });
			int nButState = 2;
			// In XY learning, print view or nesting view, the file is not run. The watcher is
			// marked suspended, which enables qidSysWatcher for a later resume.
			if (CommonSet.mbApprendiQuotaXY || CommonSet.mViewPrint || CommonSet.mViewNesting)
			{
				CommonSet.mWatcherSuspend = true;
				nButState = 1;
				qidSysWatcher.Enabled = CommonSet.mWatcherSuspend;
				qidSysWatcher.Checked = false;
				qidSysWatcher.Tooltip = qidSysWatcher.Text + ": " + vButSusp[nButState].Trim();
				return;
			}
			// These flags are set before loading so that watcher events raised meanwhile either
			// return at once or only request suspension.
			CommonSet.mInEventWatcher = true;
			CommonSet.mWatcherCmd = null;
			CommonSet.mWatcherSuspend = false;
			CommonSet.mWatcherProgres = true;
			// An empty result from LoadWatcherFile means there is nothing to run, so every flag
			// set above is undone.
			if (string.IsNullOrEmpty(LoadWatcherFile(e.FullPath)))
			{
				CommonSet.mInEventWatcher = false;
				CommonSet.mWatcherProgres = false;
				qidSysWatcher.Enabled = CommonSet.mWatcherSuspend;
				qidSysWatcher.Checked = false;
				qidSysWatcher.Tooltip = qidSysWatcher.Text + ": " + vButSusp[nButState].Trim();
				return;
			}
			int nRispostaSN = 0;
			if (CommonSet.mQueryForWatcher)
			{
				CadTaskDialog.CommandButtonImages = new System.Drawing.Bitmap[3];
				CadTaskDialog.CommandButtonImages[0] = RalneVo.TaltaNo.Properties.Resources.run;
				CadTaskDialog.CommandButtonImages[1] = RalneVo.TaltaNo.Properties.Resources.pause;
				CadTaskDialog.CommandButtonImages[2] = RalneVo.TaltaNo.Properties.Resources.stop;
				CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
				CadTaskDialog.TraceCategory = "Trace";
				CadTaskDialog.ShowTaskStruct.Initialize();
				CadTaskDialog.ShowTaskStruct.Title = "LanleRio";
				CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(161, false);
				CadTaskDialog.ShowTaskStruct.VerificationText = CommonSet.LeggiMessaggio(210, false);
				CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(162, false);
				CadTaskDialog.ShowTaskStruct.MainIcon = eSysIcons.Information;
				DialogResult vRisp = CadTaskDialog.ShowTaskDialogBox(this);
				CadTaskDialog.CommandButtonImages = null;
				CadTaskDialog.ShowTaskStruct.Initialize();
				// A cancelled dialog counts as 0, the same as the first command button. Answering
				// 0 with the verification box checked stops further questions and sets
				// mWriteCustom.
				nRispostaSN = (vRisp != DialogResult.Cancel ? CadTaskDialog.CommandButtonResult : 0);
				if (nRispostaSN == 0 && CadTaskDialog.VerificationChecked)
				{
					CommonSet.mQueryForWatcher = false;
					CommonSet.mWriteCustom = true;
				}
			}
			CommonSet.mInEventWatcher = false;
			// Button 1 suspends: the file is kept and the watcher button stays enabled.
			if (nRispostaSN == 1)
			{
				CommonSet.mWatcherSuspend = true;
				CommonSet.mWatcherProgres = false;
				nButState = 1;
				qidSysWatcher.Enabled = CommonSet.mWatcherSuspend;
				qidSysWatcher.Checked = false;
				qidSysWatcher.Tooltip = qidSysWatcher.Text + ": " + vButSusp[nButState].Trim();
				return;
			}
			// When ExecuteWatcherFile ends with mWatcherSuspend set, the file is reloaded and run
			// again. The loop ends when a run finishes without suspension or the reload is empty.
			while (true)
			{
				ExecuteWatcherFile();
				if (CommonSet.mWatcherSuspend)
				{
					CommonSet.mWatcherCmd = null;
					CommonSet.mWatcherSuspend = false;
					CommonSet.mWatcherProgres = true;
					nButState = 0;
					qidSysWatcher.Tooltip = qidSysWatcher.Text + ": " + vButSusp[nButState].Trim();
					if (string.IsNullOrEmpty(LoadWatcherFile(e.FullPath)))
						break;
					nRispostaSN = 0;
				}
				else
				{
					break;
				}
			}
			// The command file is deleted only when the run did not end suspended.
			if (!CommonSet.mWatcherSuspend)
				CadUtily.EliminaFile(e.FullPath);
			CommonSet.mWatcherCmd = null;
			CommonSet.mWatcherProgres = false;
			qidSysWatcher.Enabled = CommonSet.mWatcherSuspend;
			qidSysWatcher.Checked = false;
			nButState = (CommonSet.mWatcherSuspend ? 1 : 2);
			qidSysWatcher.Tooltip = qidSysWatcher.Text + ": " + vButSusp[nButState].Trim();
			CommonSet.mInEventWatcher = false;
			CommonSet.mInWatcherCommand = false;
			// A close requested during the run is carried out only now, after every watcher flag
			// is reset.
			if (isFormToClose)
			{
				try
				{
					//Exit Application
					Application.Exit();
				}
				catch
				{
				}
				return;
			}
		}

		/// <summary>
		/// The timer Tag holds the tick of the last reset as a string, or "STORE_" plus that tick
		/// once an auto store is due.
		/// </summary>
		private void FormMain_TickSaveTimer(object sender, EventArgs e)
		{
			int tnAdesso = Environment.TickCount;
			// With no piece open or in nesting view, the Tag is reset to now, so the count starts
			// over.
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.mViewNesting)
			{
				CommonSet.mSaveTimer.Tag = (tnAdesso).ToString();
				return;
			}
			string vSTime = CadType.CastStFromObj(CommonSet.mSaveTimer.Tag);
			// While a store is pending, CheckAutoStore is called again on every tick until it
			// replaces the Tag.
			if (!string.IsNullOrEmpty(vSTime) && vSTime.StartsWith("STORE_"))
			{
				CheckAutoStore(false);
				return;
			}
			int tn = CadType.CastToInt(vSTime, 0);
			// Environment.TickCount wraps to a negative value after about 24.9 days. The unchecked
			// subtraction still gives the elapsed time across the wrap.
			if (unchecked(tnAdesso - tn) < 0)
				tn = tnAdesso;
			// The store is due after three timer intervals. For example, a 60000 ms interval needs
			// 180000 ms since the stored tick.
			if (unchecked(tnAdesso - tn) >= 3 * CommonSet.mSaveTimer.Interval)
			{
				CommonSet.mSaveTimer.Tag = ("STORE_" + tn.ToString());
				CheckAutoStore(false);
			}
		}

		private void Bar_ChangeDock(object sender, EventArgs e)
		{
			// The dock state of the three bars is copied to CommonSet on every dock change.
			CommonSet.m_barWork_Docked = barWork.Docked;
			CommonSet.m_barInfo_Docked = barInfo.Docked;
			CommonSet.m_barReport_Docked = barReport.Docked;
		}

		private void MenuMain_ItemClick(object sender, EventArgs e)
		{
			string vMenuKey = string.Empty;
			string vKeyMenu = string.Empty;
			ButtonItem vBtnItem = null;
			// In XY learning mode with a piece open, only ButtonItem clicks are handled, and none
			// of them runs its command directly here.
			if (CommonSet.mbApprendiQuotaXY && CommonSet.mCadPiece.IsPiece)
			{
				if (CommonSet.m_isKeySusp)
					return;
				if (sender.GetType().Name != "ButtonItem")
					return;
				vKeyMenu = ((ButtonItem)sender).Name;
				CommonSet.m_isInCommand = true;
				// MAIN_APRN items are passed to MenuItemView.
				if (vKeyMenu.StartsWith("MAIN_APRN"))
					MenuItemView(vKeyMenu, false, true, false);
				else if (vKeyMenu.StartsWith("MAIN_TOOL") &&
							vKeyMenu != "MAIN_TOOL_ESC" && vKeyMenu != "MAIN_TOOL_EXIT" &&
							CommonSet.m_KeyTool.StartsWith("MAIN_TOOL") &&
							!CommonSet.CommandIs("MAIN_TOOL_ESC") && !CommonSet.CommandIs("MAIN_TOOL_EXIT"))
				{
					// Switching from one tool to another, when neither is ESC or EXIT, replaces
					// the current tool and its caption. The XY panel is then closed.
					CommonSet.m_KeyTool = vKeyMenu;
					vBtnItem = ((ButtonItem)sender);
					vMenuKey = (!string.IsNullOrEmpty(vBtnItem.Text) ? vBtnItem.Text : vBtnItem.Tooltip);
					// The caption drops the '&' mnemonic markers and the " + Esc" suffix.
					vMenuKey = vMenuKey.Replace("&", "");
					vMenuKey = vMenuKey.Replace(" + Esc", "");
					CommonSet.m_stCommandCaption = vMenuKey.Trim();
					CommonSet.mbsPlaneCmd = vKeyMenu;
					cntDraw.ClosePanelXY();
					CntDraw_CloseXY("", false);
				}
				else if (CommonSet.m_KeyTool.StartsWith("MAIN_TOOL") && vKeyMenu.StartsWith("MAIN_TOOL"))
				{
					// If the current tool and the clicked item are both MAIN_TOOL items, the click
					// is stored in m_senderSusp without asking. It is replayed after the XY panel
					// closes.
					CommonSet.m_isKeySusp = true;
					CommonSet.m_senderSusp = sender;
					cntDraw.ClosePanelXY();
					CntDraw_CloseXY("", false);
				}
				else if (CommonSet.m_KeyTool.StartsWith("MAIN_TOOL") &&
						(CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + "\n\n" + CommonSet.LeggiMessaggio(232, false), "LanleRio",
												MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes))
				{
					// Any other click during a tool is stored only if the user confirms message
					// 232.
					CommonSet.m_isKeySusp = true;
					CommonSet.m_senderSusp = sender;
					cntDraw.ClosePanelXY();
					CntDraw_CloseXY("", false);
				}
				CommonSet.m_isInCommand = false;
				return;
			}
			// While nesting runs, only exit and pause are handled, each after a confirmation.
			// Every other click is ignored.
			if (CommonSet.mNest_InProcess)
			{
				if (sender.GetType().Name != "ButtonItem")
					return;
				vKeyMenu = ((ButtonItem)sender).Name;
				vBtnItem = ((ButtonItem)sender);
				vMenuKey = (!string.IsNullOrEmpty(vBtnItem.Text) ? vBtnItem.Text : vBtnItem.Tooltip);
				vMenuKey = CommonSet.PulisciMessaggio(vMenuKey);
				if (CommonSet.CommandIs(vKeyMenu, "MAIN_NEST_EXIT"))
				{
					if (CommonSet.MessageShow(this, vMenuKey + "\n\n" + CommonSet.LeggiMessaggio(232, false), CommonSet.m_stCommandCaption,
											MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
						return;
					// Exit clears both the running flag and the pause flag.
					CommonSet.mNest_InProcess = false;
					CommonSet.mNest_InPause = false;
					return;
				}
				if (CommonSet.CommandIs(vKeyMenu, "MAIN_NEST_PAUSE"))
				{
					if (CommonSet.MessageShow(this, vMenuKey + "\n\n" + CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption,
												MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
						return;
					CommonSet.mNest_InPause = true;
				}
				return;
			}
			CommonSet.m_isInCommand = true;
			if (!menuMain.Expanded)
				menuMain.CloseRibbonMenu();
			// Normal path: the clicked item runs as a menu command with m_isInCommand set.
			MenuItemClick(ITEM_FROM.ITEM_MENU, sender, "");
			if (isFormToClose)
			{
				try
				{
					//Exit Application
					Application.Exit();
				}
				catch
				{
				}
				return;
			}
			// A click stored in m_senderSusp during the command is replayed here. The loop repeats
			// if that replay stores another one.
			while (CommonSet.m_isKeySusp && CommonSet.m_senderSusp != null)
			{
				CommonSet.m_isKeySusp = false;
				MenuItemClick(ITEM_FROM.ITEM_MENU, CommonSet.m_senderSusp, "");
			}
			CommonSet.m_isKeySusp = false;
			CommonSet.m_senderSusp = null;
			// After every normal command, CheckAutoStore(true) is called.
			CheckAutoStore(true);
		}

		/// <summary>
		/// The RibbonBar Tag is used as a topic ID in the help file. Nothing happens if the Tag is
		/// empty or the file is missing, and any error from the help viewer is swallowed.
		/// </summary>
		private void BarDraw_LaunchDialog(object sender, System.EventArgs e)
		{
			if (sender.GetType().Name != "RibbonBar")
				return;
			RibbonBar vRb = (RibbonBar)sender;
			if (vRb.Tag != null && !string.IsNullOrEmpty(vRb.Tag.ToString()))
			{
				if (File.Exists(CommonSet.sz_LanleRioHelp))
				{
					Trace.WriteLineIf(CommonSet.mDebugTrace,
												CommonSet.sz_LanleRioHelp + " for " + vRb.Tag.ToString(), "Trace");
					try
					{
						Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, vRb.Tag.ToString());
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Same as BarDraw_LaunchDialog, but uses the nesting help file.
		/// </summary>
		private void BarNestView_LaunchDialog(object sender, System.EventArgs e)
		{
			if (sender.GetType().Name != "RibbonBar")
				return;
			RibbonBar vRb = (RibbonBar)sender;
			if (vRb.Tag != null && !string.IsNullOrEmpty(vRb.Tag.ToString()))
			{
				if (File.Exists(CommonSet.sz_LanleRioNtHelp))
				{
					Trace.WriteLineIf(CommonSet.mDebugTrace,
												CommonSet.sz_LanleRioNtHelp + " for " + vRb.Tag.ToString(), "Trace");
					try
					{
						Help.ShowHelp(this, CommonSet.sz_LanleRioNtHelp, HelpNavigator.TopicId, vRb.Tag.ToString());
					}
					catch
					{
					}
				}
			}
		}

		private void QidAdded_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			// The favourites popup is cancelled while the added menu is disabled, during XY
			// learning or in nesting view.
			if (CommonSet.mEnMenuAdded == 0 || CommonSet.mbApprendiQuotaXY || CommonSet.mViewNesting)
			{
				e.Cancel = true;
				return;
			}
			bool bEn = false;
			// Adding a favourite needs an open piece with sides, the work menu enabled and a
			// nonzero nLavActFace_Free.
			if ((CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
				qidPrefAdd.Enabled = false;
			else
			{
				qidPrefAdd.Enabled = (CommonSet.mEnMenuWork == 0 || CommonSet.nLavActFace_Free == 0 ? false : true);
				bEn = true;
			}
			qidPrefAdd.Visible = (CommonSet.mEnMenuWork == 0 ? false : true);
			// Favourite entries qid00 to qid014 (UpdatePreferred's names) can be used only while a piece with sides is
			// open.
			for (int i = 0; i < 15; i++)
				qidAdded.SubItems["qid0" + i.ToString()].Enabled = bEn;
		}

		private void QidAdded_PopupClose(object sender, EventArgs e)
		{
			try
			{
				// Closing the favourites popup also closes its context menu. Errors are ignored.
				locMenuAdded.Close();
			}
			catch
			{
			}
		}

		private void QidWn_MouseDown(object sender, MouseEventArgs e)
		{
			if (CommonSet.mEnMenuAdded == 0 || e.Button != MouseButtons.Right)
				return;
			if (sender.GetType().Name != "ButtonItem")
				return;
			ButtonItem BtnWn = (ButtonItem)sender;
			// Only right-clicks on enabled qid0 entries open the context menu. The button Tag is
			// copied to locMenuAdded.Tag for LocMenuAdded_ItemClicked.
			if (!BtnWn.Enabled || !BtnWn.Name.StartsWith("qid0"))
				return;
			locMenuAdded.Tag = BtnWn.Tag;
			locMenuAdded.Items["TOOL_STRIP_OLD"].Visible = (BtnWn.Name != "qid016" ? true : false);
			// The index comes from the name after "qid0". For example, qid03 with mItemsAdded
			// 4 gives 3 + 1 >= 4, so TOOL_STRIP_NEW is hidden.
			locMenuAdded.Items["TOOL_STRIP_NEW"].Visible = (CadType.CastToInt(BtnWn.Name.Substring(4), -1) + 1
															>= CommonSet.mItemsAdded ? false : true);
			locMenuAdded.Items["MAIN_DEL_PREF_ADD"].Visible = (CommonSet.mEnMenuWork == 0 ? false : true);
			Point vPoint = menuMain.PointToScreen(e.Location);
			// The menu opens to the right of the button, 10 pixels lower.
			vPoint.Offset(BtnWn.Size.Width, 10);
			locMenuAdded.Show(vPoint);
		}

		private void LocMenuAdded_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (CommonSet.mEnMenuAdded == 0)
				return;
			// The handler acts only while a Tag set by QidWn_MouseDown is present. The Tag is
			// cleared at the end so that a later click cannot reuse it.
			if (string.IsNullOrEmpty(CadType.CastStFromObj(locMenuAdded.Tag)))
				return;
			qidAdded.ClosePopup();
			CommonSet.m_isInCommand = true;
			switch (e.ClickedItem.Name)
			{
				case "TOOL_STRIP_OLD":
					UpdatePreferred(false, -1, (short)CadType.CastToInt(locMenuAdded.Tag, 0));
					break;
				case "TOOL_STRIP_NEW":
					UpdatePreferred(false, 10, (short)CadType.CastToInt(locMenuAdded.Tag, 0));
					break;
				case "MAIN_DEL_PREF_ADD":
					// Removing a favourite first asks to confirm message 229.
					if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), e.ClickedItem.Text,
												MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
						UpdatePreferred(false, 0, (short)CadType.CastToInt(locMenuAdded.Tag, 0));
					break;
			}
			locMenuAdded.Tag = string.Empty;
			CommonSet.m_isInCommand = false;
		}

		private void CadFile_PopupClose(object sender, System.EventArgs e)
		{
			try
			{
				// Closing the file popup also closes the recent-file context menu. Errors are
				// ignored.
				locMenuMru.Close();
			}
			catch
			{
			}
		}

		private void QidFileMru_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != System.Windows.Forms.MouseButtons.Right)
				return;
			if (sender.GetType().Name != "ButtonItem")
				return;
			ButtonItem BtnWn = (ButtonItem)sender;
			// Only right-clicks on enabled MRU_ entries with a loaded list open the menu. The
			// entry name goes into locMenuMru.Tag, and MRU_FILE_READ is hidden each time.
			if (CommonSet.mListMRU == null || !BtnWn.Enabled || !BtnWn.Name.StartsWith("MRU_"))
				return;
			locMenuMru.Tag = BtnWn.Name;
			locMenuMru.Items["MRU_FILE_READ"].Visible = false;
			Point vPoint = menuMain.PointToScreen(e.Location);
			vPoint.Offset(10, 10);
			locMenuMru.Show(vPoint);
		}
	}
}
