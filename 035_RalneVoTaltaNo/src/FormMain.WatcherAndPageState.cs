/*
 * Reads a watcher command file and runs the commands it holds against the main form, and decides
 * whether pending edits on the info page or the work list are applied, discarded or block an
 * action. LoadWatcherFile must run first: it fills the shared CommonSet.mWatcherCmd array, and
 * ExecuteWatcherFile then walks that array. Each command is routed through MenuItemClick with
 * CommonSet.mInWatcherCommand raised, the same path a ribbon click takes. UpdatePageModified reads
 * that flag to drop the Cancel choice from its prompt. UpdatePageModified and UpdatePageBusy act
 * only on the control selected by CommonSet.mainInfoPage, and AutoConfirmeLav handles the work
 * list when IsFaceNoSIDE is false.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadLibrary.v2;
using RalneVo.CadDataWork.v2;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : Office2007RibbonForm
	{
		#region  mppe watcher
		//
		// Watcher Command Handle
		//

		private string LoadWatcherFile(string fileWatcher)
		{
			// Clearing the shared array first means a missing or unreadable file leaves
			// ExecuteWatcherFile nothing to run, rather than the previous batch.
			CommonSet.mWatcherCmd = null;
			String watcherCommand = String.Empty;

			// When the file is absent, watcherCommand stays empty, so the delete call at the end
			// still runs.
			if (System.IO.File.Exists(fileWatcher)) {
				try {
					String w = String.Empty;
					// Each trimmed, nonblank line is appended with MILES_CRLF as its separator, so
					// blank lines never reach the split.
					using (System.IO.StreamReader Objeto_Lector = new System.IO.StreamReader(fileWatcher)) {
						while ((w = Objeto_Lector.ReadLine()) != null) {
							w = w.Trim();
							if (!String.IsNullOrEmpty(w))
								watcherCommand += (w + CommonSet.MILES_CRLF);
						}
					}
				}
				catch {
					// A read error discards everything read so far; mWatcherCmd is still null,
					// nothing will execute, and the file is deleted below.
					watcherCommand = String.Empty;
				}
				if (!String.IsNullOrEmpty(watcherCommand)) {
					// Strips trailing NUL, CR and LF, so the last separator does not leave a
					// trailing entry.
					watcherCommand = watcherCommand.TrimEnd(new Char[] { Convert.ToChar(0), Convert.ToChar(13), Convert.ToChar(10) });
					// After this, LF is the only separator; a CRLF pair becomes two LFs, and the
					// empty entry between them is dropped by RemoveEmptyEntries in the split.
					watcherCommand = watcherCommand.Replace('\r', Convert.ToChar(10));  // elimina garbage-char
					watcherCommand = watcherCommand.Replace(CommonSet.MILES_BTOC1, CommonSet.MILES_BTOC);  // elimina garbage-char
					watcherCommand = watcherCommand.Trim(new Char[] { Convert.ToChar(10) });
					// mWatcherCmd keeps every nonempty line, including lines with neither prefix;
					// ExecuteWatcherFile filters those out itself.
					CommonSet.mWatcherCmd = watcherCommand.Split(new Char[] { Convert.ToChar(10) },
																		StringSplitOptions.RemoveEmptyEntries);
					if (CommonSet.mWatcherCmd == null || CommonSet.mWatcherCmd.Length < 1)
						watcherCommand = String.Empty;
					else {
						// Returns the first trimmed line that begins with MILES_BTOC or
						// MILES_BTOB, while the whole list stays in mWatcherCmd. For example, with
						// lines "abc" and a MILES_BTOB line, the loop stops at the second line and
						// returns it.
						foreach (string s in CommonSet.mWatcherCmd) {
							watcherCommand = s.Trim();
							if (!String.IsNullOrEmpty(watcherCommand) && (watcherCommand.StartsWith(CommonSet.MILES_BTOC) ||
																watcherCommand.StartsWith(CommonSet.MILES_BTOB)))
								break;
							// Reset on each miss, so when no line matches the method returns empty
							// and not the last line it tried.
							watcherCommand = String.Empty;
						}
					}
				}
			}
			// The file is deleted only when no usable command was found; when a command is
			// returned, the file is left in place.
			if (String.IsNullOrEmpty(watcherCommand))
				CadUtily.EliminaFile(fileWatcher);// cancella file
			return watcherCommand;
		}

		// esecuzione comandi watcher
		private void ExecuteWatcherFile()
		{
			// mWatcherProgres is set even when there is nothing to run, and this method never
			// clears it.
			CommonSet.mWatcherProgres = true;
			CommonSet.mInWatcherCommand = false;
			if (CommonSet.mWatcherCmd == null || CommonSet.mWatcherCmd.Length == 0)
				return;
			foreach (string s in CommonSet.mWatcherCmd) {
				string watcherCommand = s.Trim();
				// Lines shorter than five characters are skipped before the prefix test.
				if (String.IsNullOrEmpty(watcherCommand) || watcherCommand.Length < 5)
					continue;
				if (watcherCommand.StartsWith(CommonSet.MILES_BTOC) ||
										watcherCommand.StartsWith(CommonSet.MILES_BTOB)) {
					string fName = String.Empty;
					string faceVal = String.Empty;
					int conv = 0; int wPos = 0;
					bool isMainCommand = true;
					bool isForceCommand = false;
					if (watcherCommand.StartsWith(CommonSet.MILES_BTOC)) { // nativi DRW, ...
						// Verifica stato Piece corrente -> simula nuovo
						if (CommonSet.mCadPiece.IsPiece) {
							// An open piece is closed first, with the watcher flag set so the
							// close handler treats the call as watcher-driven.
							CommonSet.mInWatcherCommand = true; // force
							MenuItemClick(ITEM_FROM.ITEM_FORM_MAIN, null, "idFileClose");
						}
						// Drops the first two characters, then trims; a line holding nothing else
						// is skipped.
						watcherCommand = watcherCommand.Substring(2).Trim();   // elimina B2C0
						if (String.IsNullOrEmpty(watcherCommand))
							continue;
						// test parametri
						string cParam = watcherCommand;
						// Splits only at a pipe after position 0: the text before it is the path
						// and the text after it goes to faceVal. For example, "a.drw|3" gives
						// cParam "a.drw" and faceVal "3".
						if ((wPos = watcherCommand.IndexOf(CommonSet.MILES_PIPE)) > 0) {
							if (watcherCommand.Length > (wPos + 1))
								faceVal = watcherCommand.Substring(wPos + 1);
							cParam = watcherCommand.Substring(0, wPos);
						}
						fName = String.Empty;
						conv = -1;
						// conv stays -1 when FileType returns 0, and that case falls through to
						// the open branch. The error below is raised only for a nonzero type whose
						// format RecognizeFormat cannot match.
						short fileType = CommonSet.mCadPiece.FileType(cParam, "", out fName);
						if (fileType != 0) {
							conv = CommonSet.RecognizeFormat(cParam);
						}
						if (fileType != 0 && conv < 0) {
							CommonSet.MessageShow(this, cParam + CommonSet.MILES_CRLF +
																	CommonSet.LeggiMessaggio(107), "ERRORE",
													MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
							// The failure is also logged in cntCommand, with idFileOpen's cleaned
							// caption as the command name.
							watcherCommand = CommonSet.PulisciMessaggio(idFileOpen.Text);
							cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1310, false) +
													" '" + watcherCommand + "'", true, false, false);
							cntCommand.ReportCommand("" + CommonSet.LeggiMessaggio(143, false), false, true, false);
						}
						else {
							// Passes the path and format through the shared fields used by drag
							// and drop, so the open reuses the DRAG_FILE_DROP_OPEN handler.
							CommonSet.mDragDropMRU = cParam;	 // trick
							CommonSet.mDragDropConv = conv;
							CommonSet.mInWatcherCommand = true; // force
							MenuItemClick(ITEM_FROM.ITEM_FORM_MAIN, null, CommonSet.DRAG_FILE_DROP_OPEN);
						}
					}
					else if (watcherCommand.StartsWith(CommonSet.MILES_BTOB)) {// Verifica comandi Bar
						// After the two leading characters are dropped, the command must start
						// with MILES_BAR or it is skipped; a pipe suffix is split off as in the
						// file branch.
						watcherCommand = watcherCommand.Substring(2).Trim();   // elimina B2B0
						if (!watcherCommand.StartsWith(CommonSet.MILES_BAR))
							continue;
						if ((wPos = watcherCommand.IndexOf(CommonSet.MILES_PIPE)) > 0) {
							if (watcherCommand.Length > (wPos + 1))
								faceVal = watcherCommand.Substring(wPos + 1);
							watcherCommand = watcherCommand.Substring(0, wPos);
						}
						string itemName = String.Empty;
						ButtonItem biWork = null;
						// Case-insensitive matches against the bar names; an unknown name leaves
						// biWork null and the line is skipped.
						if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_TECNO, true) == 0)
							biWork = idInsertTecno;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_UNIT, true) == 0)
							biWork = idInsertUnit;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_NEUTRO, true) == 0)
							biWork = idInsertNeutro;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_MIN, true) == 0)
							biWork = idInsertMin;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_MAX, true) == 0)
							biWork = idInsertMax;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_LINK, true) == 0)
							biWork = idInsertLink;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_ROTATE, true) == 0)
							biWork = idInsertRotate;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_MIRROR, true) == 0)
							biWork = idInsertMirror;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_INSER_TURN, true) == 0)
							biWork = idInsertTurn;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_SAVE, true) == 0)
							biWork = idFileSave;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_OPTI, true) == 0)
							biWork = idFileOpti;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT1, true) == 0)
							biWork = idFileExport1;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT2, true) == 0)
							biWork = idFileExport2;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT3, true) == 0)
							biWork = idFileExport3;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT4, true) == 0)
							biWork = idFileExport4;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT5, true) == 0)
							biWork = idFileExport5;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT6, true) == 0)
							biWork = idFileExport6;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT7, true) == 0)
							biWork = idFileExport7;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXPORT8, true) == 0)
							biWork = idFileExport8;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_GRAPH, true) == 0)
							biWork = idFilePrintGr;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_CLOSE, true) == 0)
							biWork = idFileClose;
						else if (String.Compare(watcherCommand, CommonSet.MILES_BAR_FILE_EXIT, true) == 0) {
							// Exit is not a main command, so it runs even with no piece open.
							// isForceCommand then ends the loop, so any lines after it are
							// ignored.
							biWork = idFileExit;
							isMainCommand = false;
							isForceCommand = true;
						}
						if (biWork == null)
							continue;

						// The button's Name is the id passed to MenuItemClick; its Text, or its
						// Tooltip when Text is empty, becomes the caption used in reports.
						itemName = biWork.Name;
						watcherCommand = !String.IsNullOrEmpty(biWork.Text) ? biWork.Text : biWork.Tooltip;
						CommonSet.m_stCommandCaption = watcherCommand.Trim();
						// Esclude comandi se Piece non è aperta
						if (isMainCommand && !CommonSet.mCadPiece.IsPiece) {
							cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1310, false) +
													" '" + CommonSet.m_stCommandCaption + "'", true, false, false);
							cntCommand.ReportCommand("" + CommonSet.LeggiMessaggio(143, false), false, true, false);
							continue;
						}
						CommonSet.mInWatcherCommand = true;
						MenuItemClick(ITEM_FROM.ITEM_FORM_MAIN, null, itemName);
					}
					if (isForceCommand) {// esce per chiudere tutto
						break;
					}
				}
			}
			// Cleared at the end, so later user clicks are not treated as watcher commands.
			CommonSet.mInWatcherCommand = false;
		}
		#endregion

		#region  Funzioni

		/// <summary>
		/// Returns Cancel when there is nothing to do (nesting view, no piece, IsFaceNoSIDE false,
		/// or no change) or when the changes were discarded. Returns Abort when a bTestClose probe
		/// finds changes, the user cancels, or UpdatePezzo fails. Returns OK when the changes were
		/// applied.
		/// </summary>
		internal DialogResult UpdatePageModified(bool bReload, bool bTestClose = false, bool bLoopUpdate = true)
		{
			// Cralcola stato info
			if (CommonSet.mViewNesting)
				return System.Windows.Forms.DialogResult.Cancel;
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || !CommonSet.IsFaceNoSIDE)
				return System.Windows.Forms.DialogResult.Cancel;
			bool bChanged = false;
			// Only the page named by mainInfoPage is checked; any other value leaves bChanged
			// false and gives Cancel.
			switch (CommonSet.mainInfoPage) {
				case BARINFO_TAB.TAB_DIM:
					bChanged = cntDim.IsChanged;
					break;
				case BARINFO_TAB.TAB_VARO:
					bChanged = cntVarsO.IsChanged;
					break;
				case BARINFO_TAB.TAB_VARV:
					bChanged = cntVarsV.IsChanged;
					break;
				case BARINFO_TAB.TAB_VARR:
					bChanged = cntVarsR.IsChanged;
					break;
				case BARINFO_TAB.TAB_SPEC:
					bChanged = cntSezS.IsChanged;
					break;
				case BARINFO_TAB.TAB_INFO:
					bChanged = cntSezI.IsChanged;
					break;
				case BARINFO_TAB.TAB_MODEL:
					bChanged = cntModel.IsChanged;
					break;
				case BARINFO_TAB.TAB_GEO:
					bChanged = cntGeos.IsChanged;
					break;
				case BARINFO_TAB.TAB_OPTI:
					bChanged = cntSezO.IsChanged;
					break;
				case BARINFO_TAB.TAB_LINK:
					bChanged = cntSezL.IsChanged;
					break;
				case BARINFO_TAB.TAB_SEQ:
					bChanged = cntSeq.IsChanged;
					break;
			}
			if (!bChanged)
				return System.Windows.Forms.DialogResult.Cancel;
			// bTestClose only probes: nothing is shown or written.
			if (bTestClose)
				return System.Windows.Forms.DialogResult.Abort;

			DialogResult dr = DialogResult.No; ;
			// mInfoEntryModless 0 asks each time and 1 applies without asking; any other value
			// leaves dr at No, so the changes are discarded. A Yes while mVerifyChecked is set
			// switches the mode to 1 and sets mWriteCustom, so later calls skip the prompt.
			if (CommonSet.mInfoEntryModless == 0) {
				// During a watcher command only Yes and No are offered, so that path cannot reach
				// the Cancel-to-Abort return.
				dr = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(119), barInfo.Text, CommonSet.mInWatcherCommand ?
											MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, true);
				if (dr == DialogResult.Yes && CommonSet.mVerifyChecked) {
					CommonSet.mInfoEntryModless = 1;
					CommonSet.mWriteCustom = true;
				}
			}
			else if (CommonSet.mInfoEntryModless == 1)
				dr = DialogResult.Yes;
			if (dr == DialogResult.Cancel)
				return System.Windows.Forms.DialogResult.Abort;
			// No means discard; the same flag tells UpdatePezzo whether to apply or drop the
			// edits.
			bool bDiscard = dr == DialogResult.No ? true : false;
			switch (CommonSet.mainInfoPage) {
				case BARINFO_TAB.TAB_DIM:
					bChanged = cntDim.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_VARO:
					bChanged = cntVarsO.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_VARV:
					bChanged = cntVarsV.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_VARR:
					bChanged = cntVarsR.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_SPEC:
					bChanged = cntSezS.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_INFO:
					bChanged = cntSezI.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_MODEL:
					bChanged = cntModel.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_GEO:
					bChanged = cntGeos.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_OPTI:
					bChanged = cntSezO.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_LINK:
					bChanged = cntSezL.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
				case BARINFO_TAB.TAB_SEQ:
					bChanged = cntSeq.UpdatePezzo(bDiscard, bReload, bLoopUpdate);
					break;
			}
			// A failed UpdatePezzo gives Abort so the caller stops its action.
			if (!bChanged)
				return System.Windows.Forms.DialogResult.Abort;
			// Fa comunque aggiornare per stato ... dlg
			if (bChanged)
				cntCommand.ReportCommand(CommonSet.LeggiMessaggio(dr == DialogResult.No ? 218 : 217).
									Replace(CommonSet.MILES_BAR, CommonSet.MILES_CPAR +
									barInfo.Text + CommonSet.MILES_OPAR), false, false, false);
			if (!bDiscard)
				return System.Windows.Forms.DialogResult.OK; // ok-yes
			return System.Windows.Forms.DialogResult.Cancel; // cancel
		}

		/// <summary>
		/// Uses the same dispatch as UpdatePageModified; returns false with no piece or when
		/// IsFaceNoSIDE is false.
		/// </summary>
		private bool UpdatePageBusy()
		{
			if (!CommonSet.mCadPiece.IsPiece)
				return false;
			if (!CommonSet.IsFaceNoSIDE)
				return false;
			bool bBusy = false;
			switch (CommonSet.mainInfoPage) {
				case BARINFO_TAB.TAB_DIM:
					bBusy = cntDim.IsBusy;
					break;
				case BARINFO_TAB.TAB_VARO:
					bBusy = cntVarsO.IsBusy;
					break;
				case BARINFO_TAB.TAB_VARV:
					bBusy = cntVarsV.IsBusy;
					break;
				case BARINFO_TAB.TAB_VARR:
					bBusy = cntVarsR.IsBusy;
					break;
				case BARINFO_TAB.TAB_SPEC:
					bBusy = cntSezS.IsBusy;
					break;
				case BARINFO_TAB.TAB_INFO:
					bBusy = cntSezI.IsBusy;
					break;
				case BARINFO_TAB.TAB_MODEL:
					bBusy = cntModel.IsBusy;
					break;
				case BARINFO_TAB.TAB_GEO:
					bBusy = cntGeos.IsBusy;
					break;
				case BARINFO_TAB.TAB_OPTI:
					bBusy = cntSezO.IsBusy;
					break;
				case BARINFO_TAB.TAB_LINK:
					bBusy = cntSezL.IsBusy;
					break;
				case BARINFO_TAB.TAB_SEQ:
					bBusy = cntSeq.IsBusy;
					break;
			}
			return bBusy;
		}

		// Lavorazioni, Update Lavorazioni
		private DialogResult AutoConfirmeLav(bool bForceClose, bool bTestClose = false)
		{
			// Cralcola stato lavorazioni
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.mViewNesting)
				return System.Windows.Forms.DialogResult.Cancel;
			// Runs only when IsFaceNoSIDE is false, the opposite of UpdatePageModified, and only
			// when cntWork reports modified work.
			if (!cntWork.IsModifyWork)
				return System.Windows.Forms.DialogResult.Cancel;
			if (bTestClose)
				return System.Windows.Forms.DialogResult.Abort;
			DialogResult dr = DialogResult.No;
			// When no insert is pending, mLavEntryModless decides as mInfoEntryModless does above.
			// During an insert the user is always asked, and Cancel is offered only when
			// bForceClose is false.
			if (!cntWork.IsInsertWork) {
				if (CommonSet.mLavEntryModless == 0)
					dr = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(119), dockContainerWork.Text,
														MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
				else if (CommonSet.mLavEntryModless == 1)
					dr = DialogResult.Yes;
			}
			else {
				dr = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(208), dockContainerWork.Text, !bForceClose ?
													MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
			}
			// Cancel returns before InvalidaWork, so the pending work is kept.
			if (dr == DialogResult.Cancel)
				return System.Windows.Forms.DialogResult.Abort;
			// cancella insert work
			cntWork.InvalidaWork();
			// ok-no discard; ok-yes apply
			if (dr == DialogResult.No) {
				// On No, the pending work is dropped through ActiveCurLav(0, ...) and Cancel is
				// returned.
				ActiveCurLav(0, true, false, false);
				return System.Windows.Forms.DialogResult.Cancel; // cancel
			}
			// On Yes, LavEntryOnOk applies the work queue; if it fails, the method returns Abort.
			if (!LavEntryOnOk(false, false, true)) // Update coda lavorazioni
				return System.Windows.Forms.DialogResult.Abort;
			return System.Windows.Forms.DialogResult.OK; // ok-yes
		}

		#endregion
	}
}
