/*
 * Drives three commands of the main form: picking a file through the shared open dialog, running
 * piece tools on the loaded CAD piece, and showing page setup. ImportPrgDialog fills the shared
 * CommonSet.strOpen settings from the calling tab and mode, then calls OpenDialog and returns the
 * chosen path. ApplicaPiece and ApplicaPieceTool both stop at once unless a piece is loaded and
 * IsFaceNoSIDE holds. They gather options through dialogs, run the piece call between
 * SetAllStatusFree(1) and SetAllStatusFree(0), then refresh the drawing panels and the info bar.
 * PageSetup resets and shows the page setup dialog, and shows any exception it raises as a
 * message.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadOpti.v2;
namespace RalneVo.TaltaNo
{	
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{	
		/// <summary>
		/// Returns the selected path, or an empty string when OpenDialog returns false.
		/// CommonSet.strOpen is shared state: Initialize(false) runs before any tab branch writes
		/// to it, so each branch only sets the fields it cares about on top of that state.
		/// </summary>
		internal string ImportPrgDialog(BARINFO_TAB nFrom, IWin32Window owner, int nMode = 0, string stPathOpen = "", string stFileName = "", string stTitle = "")
		{
			string result = "";
			CommonSet.strOpen.Initialize(false);
			CommonSet.strOpen.owner = owner;
			CommonSet.strOpen.stCaption = CommonSet.LeggiMessaggio(603, true);
			// These data tabs turn off help, password and preview. A tab that matches no branch
			// keeps only the owner and the caption from message 603.
			if (nFrom == BARINFO_TAB.TAB_DIM || nFrom == BARINFO_TAB.TAB_VARO || nFrom == BARINFO_TAB.TAB_VARV || nFrom == BARINFO_TAB.TAB_VARR || nFrom == BARINFO_TAB.TAB_INFO || nFrom == BARINFO_TAB.TAB_LINK || nFrom == BARINFO_TAB.TAB_OPTI || nFrom == BARINFO_TAB.TAB_SPEC)
			{	
				CommonSet.strOpen.bEnableHelp = false;
				CommonSet.strOpen.bPass = false;
				CommonSet.strOpen.bShowPrev = false;
			}
			else if (nFrom == BARINFO_TAB.TAB_MODEL || nFrom == BARINFO_TAB.TAB_GEO)
			{	
				CommonSet.strOpen.bEnableHelp = false;
				CommonSet.strOpen.bPass = false;
				CommonSet.strOpen.bShowPrevGeo = true;
			}
			else if (nFrom == BARINFO_TAB.TAB_WORK)
			{	
				// The work tab replaces the caption with message 502 and starts the dialog in
				// stPathOpen with stFileName preselected.
				CommonSet.strOpen.stCaption = CommonSet.LeggiMessaggio(502, true);
				CommonSet.strOpen.bEnableHelp = false;
				CommonSet.strOpen.bPass = false;
				CommonSet.strOpen.bOpenInSubDir = true;
				CommonSet.strOpen.bCrypto = false;
				CommonSet.strOpen.bMacros = false;
				CommonSet.strOpen.bForcedInitialDirectory = stPathOpen;
				CommonSet.strOpen.bFilenameInitial = stFileName;
				// nMode 0 lets macros follow CommonSet.mSubcallMcr. Mode 2 selects the ISO list,
				// turns preview off and uses caption 149. Mode 3 keeps the settings above. Any
				// other value, such as 1, turns preview off and sets bIsAll.
				switch (nMode)
				{
					case 0:
						{	
							// This overrides the bMacros = false set just above, so only mode 0
							// can enable macros on the work tab.
							CommonSet.strOpen.bMacros = CommonSet.mSubcallMcr;
							break;
						}
					case 2:
						{	
							CommonSet.strOpen.bIsISO = true;
							CommonSet.strOpen.bShowPrev = false;
							CommonSet.strOpen.stCaption = CommonSet.LeggiMessaggio(149, true);
							break;
						}
					case 3:
						{	
							break;
						}
					default:
						{	
							CommonSet.strOpen.bShowPrev = false;
							CommonSet.strOpen.bIsAll = true;
							break;
						}
				}
			}
			else if (nFrom == BARINFO_TAB.TAB_MACRO)
			{	
				CommonSet.strOpen.bEnableHelp = false;
				CommonSet.strOpen.bPass = true;
				CommonSet.strOpen.bOpenInSubDir = true;
				CommonSet.strOpen.bMacros = true;
				CommonSet.strOpen.bCrypto = false;
				CommonSet.strOpen.bShowPrev = true;
			}
			else if (nFrom == BARINFO_TAB.TAB_NESTING)
			{	
				CommonSet.strOpen.stCaption = CommonSet.LeggiMessaggio(1490, true);
				CommonSet.strOpen.bEnableHelp = false;
				CommonSet.strOpen.bPass = false;
				CommonSet.strOpen.bMacros = false;
				CommonSet.strOpen.bCrypto = false;
				CommonSet.strOpen.bShowPrev = false;
				CommonSet.strOpen.bIsAll = true;
				CommonSet.strOpen.bIsNEST = true;
				CommonSet.strOpen.bForcedInitialDirectory = stPathOpen;
			}
			else if (nFrom == BARINFO_TAB.TAB_WNEST)
			{	
				CommonSet.strOpen.stCaption = CommonSet.LeggiMessaggio(502, true);
				CommonSet.strOpen.bEnableHelp = false;
				CommonSet.strOpen.bPass = false;
				CommonSet.strOpen.bMacros = false;
				// nMode 1 sets bIsSHAPE. Every other mode enables conversion instead.
				if (nMode == 1)
				{	
					CommonSet.strOpen.bIsSHAPE = true;
				}
				else
				{	
					CommonSet.strOpen.bEnableConv = true;
				}
				CommonSet.strOpen.bShowPrev = true;
				CommonSet.strOpen.bForcedInitialDirectory = stPathOpen;
				CommonSet.strOpen.bFilenameInitial = stFileName;
			}
			// A title from the caller takes priority over any caption the tab branches chose.
			if (!string.IsNullOrEmpty(stTitle))
			{	
				CommonSet.strOpen.stCaption = stTitle;
			}
			// This check runs after the tab branches, so it also clears the bMacros = true set for
			// TAB_MACRO or for work mode 0.
			if (CommonSet.IsLevelEssential(true))
			{	
				CommonSet.strOpen.bMacros = false;
			}
			// OpenDialog fills all four ref values, but only stFilePath is used for the result.
			short nIdConv = -1;
			string cstArgs = string.Empty;
			bool cstCustom = false;
			string stFilePath = string.Empty;
			if (OpenDialog(ref nIdConv, ref cstArgs, ref cstCustom, ref stFilePath))
			{	
				result = stFilePath;
			}
			return result;
		}
		
		/// <summary>
		/// Runs the piece function selected by CommonSet.m_KeyTool. It builds an option string
		/// (text3) through a dialog specific to that command, usually asks for view and selection
		/// filters, and sets the match filter. It then calls PieceFunction in mode 1 and counts
		/// works on the current face before and after the call. If any dialog is cancelled, it
		/// reports message 143 and returns before the status is set busy.
		/// </summary>
		internal void ApplicaPiece()
		{
			if (!CommonSet.mCadPiece.IsPiece || !CommonSet.IsFaceNoSIDE)
			{	
				return;
			}
			cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? (CommonSet.LeggiMessaggio(1310, false) + "\n") : "") + "..." + CommonSet.m_stCommandCaption + "...", false, false, false);
			string mKeyTool;
			string text2;
			CAD_FNZTOOL e;
			bool useFilterDialog;
			bool applyView;
			bool applySel;
			bool isCancelled;
			short num;
			short value3;
			short value4;
			short value5;
			// isCancelled marks the command as cancelled until some dialog confirms it, and useFilterDialog
			// decides whether the view/selection filter dialog is shown afterwards.
			mKeyTool = CommonSet.m_KeyTool;
			text2 = string.Empty;
			e = CAD_FNZTOOL.SETWORKCAD;
			useFilterDialog = true;
			applyView = false;
			applySel = false;
			isCancelled = true;
			// num is the fourth PieceFunction argument. It stays 1 except for show-trace, which
			// sets it to 0. value3, value4 and value5 receive counts from GetGeosWorks.
			num = 1;
			value3 = (value4 = (value5 = 0));
			CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
			CadTaskDialog.TraceCategory = "";
			CadTaskDialog.ShowTaskStruct.Initialize();
			CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
			string text3 = "";
			// Shows frmSetWork at most twice. Pass i = 0 edits setup works with caption 815, and
			// pass i = 1 edits point works with caption 816. The second pass runs only when value5
			// is not zero. Example: value5 = 0 stops after pass 0, while value5 = 3 shows pass 1
			// and then stops because i > 0.
			if (mKeyTool == CMD.CADKEY_PTOOLSWORKCAD)
			{
				CommonSet.mCadPiece.GetGeosWorks(-1, ref value3, ref value4, ref value5);
				int i = 0;
				while (i <= 1)
				{
					using (frmSetWork frmSetWork = new frmSetWork())
					{
						frmSetWork.Text = CommonSet.LeggiMessaggio(815 + i, false);
						frmSetWork.InitializeFlags(true, true, false);
						frmSetWork.InitializeMode(true, (i == 0) ? CommonSet.mSetupWorks : CommonSet.mPointWorks);
						frmSetWork.ActiveCurLav(0, "", "", "", "?S0005?K073?T0?L0?R0?H0", true);
						// An OK on either pass clears isCancelled. Pass 0 sets text3 to
						// "?W<code>?P<params>" and pass 1 appends "?SC<code>?SP<params>". If pass
						// 0 is cancelled, text3 holds only the second part.
						if (frmSetWork.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						{
							isCancelled = false;
							short numCode = frmSetWork.numCode;
							if (i == 0)
							{
								text3 = string.Concat(new string[]
								{
									"?W",
									numCode.ToString(),
									"?P",
									frmSetWork.stActParams
								});
							}
							else
							{
								text3 += string.Concat(new string[]
								{
									"?SC",
									numCode.ToString(),
									"?SP",
									frmSetWork.stActParams
								});
							}
						}
					}
					if (i > 0 || value5 == 0)
					{
						break;
					}
					i++;
				}
			}
			else if (mKeyTool == CMD.CADKEY_PTOOLSNOTTOTALCOVER || mKeyTool == CMD.CADKEY_PTOOLSSHIFTMERGEZONE || mKeyTool == CMD.CADKEY_PTOOLSMARKCUTCHECK || mKeyTool == CMD.CADKEY_PTOOLSTRYLINE)
			{
				if (CommonSet.CommandIs(mKeyTool, CMD.CADKEY_PTOOLSNOTTOTALCOVER))
				{
					e = CAD_FNZTOOL.NOTTOTALCOVER;
				}
				else if (CommonSet.CommandIs(mKeyTool, CMD.CADKEY_PTOOLSSHIFTMERGEZONE))
				{
					e = CAD_FNZTOOL.SHIFTMERGEZONE;
				}
				else if (CommonSet.CommandIs(mKeyTool, CMD.CADKEY_PTOOLSMARKCUTCHECK))
				{
					e = CAD_FNZTOOL.MARKCUTCHECK;
				}
				else
				{
					e = CAD_FNZTOOL.GEOPIECE;
					text3 = "";
				}
				using (frmPTools frmPTools = new frmPTools() { mUnit = CommonSet.mPrgUnit, stCaption = CommonSet.m_stCommandCaption })
				{
					if (frmPTools.ShowDialog(this) == DialogResult.OK)
					{
						isCancelled = false;
						text3 += frmPTools.stIniSettings;
					}
				}
			}
			else if (mKeyTool == CMD.CADKEY_PTOOLSHOWTRACE)
			{
				// Show-trace first runs GEOPIECE in mode 0 and skips the filter dialog. A non-zero
				// result opens a task dialog with two command buttons, and any choice except
				// Cancel confirms the command. A zero result asks the yes/no question in message
				// 229 instead.
				CommonSet.mstFilterMatch.Initialize();
				e = CAD_FNZTOOL.GEOPIECE;
				text3 = "";
				useFilterDialog = false;
				num = 0;
				if (CommonSet.mCadPiece.PieceFunction(e, text3 + "", 0, num, string.Empty, ref text2) != 0)
				{
					CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(1137, false);
					CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(1139, false) + "\n" + CommonSet.LeggiMessaggio(1138, false);
					CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.Cancel;
					CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
					if (File.Exists(CommonSet.sz_LanleRioHelp))
					{	
						CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
						CadTaskDialog.ShowTaskStruct.param = "";
					}
					if (CadTaskDialog.ShowTaskDialogBox(this) != DialogResult.Cancel)
					{
						if (CadTaskDialog.CommandButtonResult == 1)
						{
							text3 = "";
						}
						isCancelled = false;
					}
				}
				else if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
				{
					isCancelled = false;
				}
			}
			else if (mKeyTool == CMD.CADKEY_PTOOLSEVALSQUARE)
			{
				// Square evaluation has no options dialog. It is confirmed straight away and then
				// goes to the filter dialog.
				e = CAD_FNZTOOL.EVALSQUARE;
				isCancelled = false;
			}
			// Resetting the task struct here keeps titles and buttons from carrying over into
			// later task dialogs.
			CadTaskDialog.ShowTaskStruct.Initialize();
			if (!isCancelled && useFilterDialog)
			{	
				using (frmFindOpt frmFindOpt = new frmFindOpt())
				{
					if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSEVALSQUARE))
					{	
						frmFindOpt.Tag = 98211;
					}
					if (frmFindOpt.ShowDialog(this) == DialogResult.OK)
					{	
						applyView = frmFindOpt.ApplyView;
						applySel = frmFindOpt.ApplySel;
					}
					else
					{	
						// Cancelling the filter dialog cancels the whole command, even after the
						// options dialog was confirmed.
						isCancelled = true;
					}
				}
			}
			if (isCancelled)
			{	
				cntCommand.ReportCommand("." + CommonSet.LeggiMessaggio(143, false), false, true, false);
				return;
			}
			// The status is set busy only after every dialog has been confirmed, so the early
			// return above leaves it untouched. SetAllStatusFree(0, false) at the end releases it.
			SetAllStatusFree(1, false);
			text2 = string.Empty;
			CommonSet.mstFilterMatch.Initialize();
			// With applyView, the filter combines work, state and property tokens that depend on
			// the view flags. Without it, the filter holds only the selection state (when chosen)
			// and the hook filter. RiduceString then compacts the result before it is applied to
			// the piece.
			if (applyView)
			{	
				CommonSet.mstFilterMatch.AppendWork("?W-" + 4.ToString());
				// The non-short-circuit | gives the same result as || here, because both sides are
				// plain booleans.
				if (CommonSet.mViewSelect | applySel)
				{	
					CommonSet.mstFilterMatch.AppendState("?S5");
				}
				if (CommonSet.mViewIf)
				{	
					CommonSet.mstFilterMatch.AppendState("?S2");
				}
				CommonSet.mstFilterMatch.AppendProps("?LEG");
				if (CommonSet.mViewLayer)
				{	
					CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterAll(true, false));
				}
				else
				{	
					CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterHook(true, false));
				}
				CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterAll(false, CommonSet.mViewSpec));
				// When special view is on, the technology code is added as "?T<n>" only if it is
				// positive. Technology parameters are added together with the "?L" state only if
				// they are not empty.
				if (CommonSet.mViewSpec)
				{
					if (CommonSet.mstFilterTec.nCode > 0)
					{	
						CommonSet.mstFilterMatch.AppendWork("?T" + CommonSet.mstFilterTec.nCode.ToString());
					}
					if (!string.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
					{	
						CommonSet.mstFilterMatch.AppendPars(CommonSet.mstFilterTec.stPars);
						CommonSet.mstFilterMatch.AppendState("?L");
					}
				}
				else
				{	
					CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterHook(false, true));
				}
			}
			else
			{
				if (applySel)
				{	
					CommonSet.mstFilterMatch.AppendState("?S5");
				}
				CommonSet.mstFilterMatch.AppendProps("\n" + CommonSet.FilterHook(true, true));
			}
			CommonSet.mstFilterMatch.RiduceString();
			CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
			int pretAll = 0;
			int prevSel = 0;
			int num3 = 0;
			int num4 = 0;
			// The work counts on the current face are read before and after PieceFunction, so the
			// difference shows how many works the call removed.
			CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace, ref pretAll, ref prevSel);
			// When selection was chosen, "?S5" is appended to the options. The command caption is
			// passed with spaces replaced by underscores.
			CommonSet.mCadPiece.PieceFunction(e, text3 + (applySel ? ("?S" + 5.ToString()) : ""), 1, num, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref text2);
			CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace, ref num3, ref num4);
			CommonSet.mstFilterMatch.Initialize();
			// Example: pretAll 10 and num3 7 give 3. That number is put into message 220, which is
			// reported and shown.
			if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSNOTTOTALCOVER) && num3 < pretAll)
			{	
				pretAll -= num3;
				string text4 = CommonSet.ReplaceMultMessaggio(220, pretAll.ToString(), "");
				cntCommand.ReportCommand(text4, false, false, false);
				CommonSet.MessageShow(this, text4, CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
			}
			// Show-trace reloads the piece, redraws both panels and forces the dimension tab.
			// Other commands redraw the piece and face tabs only when CompareRelPezzo(-3, true)
			// returns false.
			if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSHOWTRACE))
			{	
				CommonSet.ReadActualPezzo(false);
				CommonSet.SetMenuViewForPiece();
				cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
				cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_GEO);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_DIM)
				{
					barInfo.Enabled = false;
					CommonSet.mainInfoPage = BARINFO_TAB.TAB_DIM;
					barInfo.SelectedDockTab = 0;
					cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
					UpdateBarInfo();
					barInfo.Enabled = true;
				}
				else
				{
					UpdateBarInfo();
				}
				CntInfo_UpdateInfo(true, true);
			}
			else if (!CommonSet.CompareRelPezzo(-3, true))
			{
				cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);
				UpdateTabFaces();
			}
			SetAllStatusFree(0, false);
		}
		
		/// <summary>
		/// Runs a piece mixing tool. numAxe picks the axis: below 0 asks the user, above 0 forces
		/// value 1, and 0 keeps value 0. Value 0 selects the H tool variant and 1 the V variant.
		/// MIXLV is used when neither mix command is active.
		/// </summary>
		internal void ApplicaPieceTool(short numAxe = -1)
		{
			if (!CommonSet.mCadPiece.IsPiece || !CommonSet.IsFaceNoSIDE)
			{	
				return;
			}
			// mKeyTool here is a number passed as the help parameter of the task dialog: 98420 by
			// default, 98421 for MIXPIECER and 98422 for MIXPIECET.
			int mKeyTool = 98420;
			if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSMIXPIECER))
			{	
				mKeyTool = 98421;
			}
			else if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSMIXPIECET))
			{	
				mKeyTool = 98422;
			}
			DialogResult dialogResult = DialogResult.Yes;
			cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? (CommonSet.LeggiMessaggio(1310, false) + "\n") : "") + "..." + CommonSet.m_stCommandCaption + "...", false, false, false);
			short value = 0;
			short num = 0;
			if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSMIXPIECER) || CommonSet.CommandIs(CMD.CADKEY_PTOOLSMIXPIECET))
			{
				if (numAxe < 0)
				{
					// The two command buttons take the vertical and horizontal axis images in that
					// order. Choosing button 1 sets value to 1.
					CadTaskDialog.CommandButtonImages = new Bitmap[2];
					CadTaskDialog.CommandButtonImages[0] = global::RalneVo.TaltaNo.Properties.Resources.axeV;
					CadTaskDialog.CommandButtonImages[1] = global::RalneVo.TaltaNo.Properties.Resources.axeH;
					CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
					CadTaskDialog.TraceCategory = "";
					CadTaskDialog.ShowTaskStruct.Initialize();
					CadTaskDialog.ShowTaskStruct.Title = "XXX";
					CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.m_stCommandCaption;
					CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(410, false) + "\n" + CommonSet.LeggiMessaggio(411, false);
					CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.Cancel;
					CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
					if (File.Exists(CommonSet.sz_LanleRioHelp))
					{	
						CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
						CadTaskDialog.ShowTaskStruct.param = mKeyTool.ToString();
					}
					dialogResult = CadTaskDialog.ShowTaskDialogBox(this);
					// The images are cleared and the struct is reset right after the dialog, so
					// later task dialogs don't inherit them.
					CadTaskDialog.CommandButtonImages = null;
					CadTaskDialog.ShowTaskStruct.Initialize();
					if (dialogResult == DialogResult.Cancel)
					{	
						cntCommand.ReportCommand("..." + CommonSet.LeggiMessaggio(143, false) + "...", false, true, false);
						return;
					}
					if (CadTaskDialog.CommandButtonResult == 1)
					{	
						value = 1;
					}
				}
				else if (numAxe > 0)
				{	
					value = 1;
				}
			}
			CAD_PIECE_TOOL cad_PIECE_TOOL = CAD_PIECE_TOOL.MIXLV;
			if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSMIXPIECER))
			{
				cad_PIECE_TOOL = ((value == 0) ? CAD_PIECE_TOOL.MIXLRH : CAD_PIECE_TOOL.MIXLRV);
			}
			else if (CommonSet.CommandIs(CMD.CADKEY_PTOOLSMIXPIECET))
			{
				cad_PIECE_TOOL = ((value == 0) ? CAD_PIECE_TOOL.MIXLTH : CAD_PIECE_TOOL.MIXLTV);
			}
			string value2 = string.Empty;
			string arg = string.Empty;
			// PieceTool is called twice. The first call passes true and runs before the status is
			// set busy. If it returns non-zero, the error is shown and the method returns without
			// any change. The second call passes false and does the actual apply.
			short num2 = CommonSet.mCadPiece.PieceTool(cad_PIECE_TOOL, true, ref num);
			if (num2 != 0)
			{
				// GetMsgError returns the text and may rewrite num2 through ref. The rewritten
				// code then selects message text from the nIdMessPiece group. A non-negative num
				// is substituted into that message.
				value2 = CommonSet.mCadPiece.GetMsgError(num2, ref num2);
				arg = CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece, (int)num2, value2, false);
				if (num >= 0)
				{	
					arg = CommonSet.ReplaceMultMessaggio(arg, num.ToString(), "");
				}
				CommonSet.MessageShow(this, string.Concat(new string[]
				{
					arg,
					"\n",
					CommonSet.LeggiMessaggio(143, false)
				}), CommonSet.m_stCommandCaption, "", MessageBoxButtons.OK, eSysIcons.Error, false, "", "");
				cntCommand.ReportCommand("." + CommonSet.LeggiMessaggio(143, false), false, true, false);
				return;
			}
			SetAllStatusFree(1, false);
			// A failure on this second call is reported, but the method still reloads, redraws and
			// releases the status below.
			num2 = CommonSet.mCadPiece.PieceTool(cad_PIECE_TOOL, false, ref num);
			if (num2 != 0)
			{
				value2 = CommonSet.mCadPiece.GetMsgError(num2, ref num2);
				arg = CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece, (int)num2, value2, false);
				if (num >= 0)
				{	
					arg = CommonSet.ReplaceMultMessaggio(arg, num.ToString(), "");
				}
				CommonSet.MessageShow(this, string.Concat(new string[]
				{
					arg,
					"\n",
					CommonSet.LeggiMessaggio(143, false)
				}), CommonSet.m_stCommandCaption, "", MessageBoxButtons.OK, eSysIcons.Error, false, "", "");
				cntCommand.ReportCommand("." + CommonSet.LeggiMessaggio(143, false), false, true, false);
			}
			CommonSet.ReadActualPezzo(false);
			cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_PIECE);
			cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_GEO);
			CntInfo_UpdateInfo(true, true);
			if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_DIM)
			{
				barInfo.Enabled = false;
				CommonSet.mainInfoPage = BARINFO_TAB.TAB_DIM;
				barInfo.SelectedDockTab = 0;
				cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
				UpdateBarInfo();
				barInfo.Enabled = true;
			}
			else
			{
				UpdateBarInfo();
			}
			SetAllStatusFree(0, false);
		}
		
		/// <summary>
		/// New PageSettings and PrinterSettings objects are assigned on every call, so choices made
		/// in an earlier dialog are not kept. An exception from ShowDialog is shown as message 1446
		/// followed by the exception text.
		/// </summary>
		private void PageSetup(bool bIsCommand)
		{
			this.pageSetupDialog1.PageSettings = new PageSettings();
			this.pageSetupDialog1.PrinterSettings = new PrinterSettings();
			this.pageSetupDialog1.AllowMargins = true;
			this.pageSetupDialog1.AllowOrientation = true;
			this.pageSetupDialog1.AllowPaper = true;
			this.pageSetupDialog1.AllowPrinter = true;
			this.pageSetupDialog1.ShowHelp = false;
			this.pageSetupDialog1.ShowNetwork = false;
			try
			{
				this.pageSetupDialog1.ShowDialog();
			}
			catch (Exception ex)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + "\n" + ex.Message, "XXX", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
			}
		}
	}
}
