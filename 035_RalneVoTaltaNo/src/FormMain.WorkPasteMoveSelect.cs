/*
 * Implements the piece-editing commands that paste, move, bracket with a block, select and
 * find/replace workings on the current face, plus the shared exit step and the visibility of the
 * docked bars. The paste, move and block commands follow one path: check that a piece is loaded
 * and the face kind, ask for confirmation where needed, mark the UI busy with SetAllStatusFree(1,
 * ...), choose a target progressive, call CommonSet.mCadPiece, then end in CommonExitTool, which
 * reports the result, recounts the face's workings and reactivates a line. All state is shared
 * through static CommonSet fields such as stcActualLine, mInsertMode and nLavActFace_Free.
 * InitBarVisible sets which report and info bars show from the options, the nesting view and the
 * password level.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{
	#region PUBLIC: CLASS FormMain
	public partial class FormMain : Office2007RibbonForm
	{
		private bool PasteWork(bool bFromAscii, bool bForGroup)
		{
			// A single paste must first pass LeggiChiave; a group paste skips it, and also skips
			// the confirmation, the linked-range question and the face-view question below.
			if (!bForGroup && !CommonSet.LeggiChiave(this, false, true, false))
				return false;
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
				return false;
			// Any nonzero result from CanPasteLavs blocks the paste: a warning box, a failure line
			// in the command report, and false, with the busy state never set.
			if (CommonSet.mCadPiece.CanPasteLavs() != 0)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(172, false), CommonSet.m_stCommandCaption,
					MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
				cntCommand.ReportCommand(VarsDbgCadL.Decode(4322) + CommonSet.LeggiMessaggio(143, false), false, true, false);
				return false;
			}
			//
			if (!bForGroup)
			{
				// This check runs before SetAllStatusFree(1, ...), so answering anything but Yes
				// leaves nothing to restore.
				if (CommonSet.mQueryForModify && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, true) != DialogResult.Yes)
					return false;
				// After one confirmed change with mVerifyChecked, mQueryForModify is cleared so
				// later commands stop asking, and mWriteCustom is raised.
				if (CommonSet.mQueryForModify && CommonSet.mVerifyChecked)
				{
					CommonSet.mQueryForModify = false;
					CommonSet.mWriteCustom = true;
				}
				cntCommand.ReportCommand(VarsDbgCadL.Decode(41792) + CommonSet.m_stCommandCaption + VarsDbgCadL.Decode(41798), false, false, false);
			}
			// From here on, every early return must call SetAllStatusFree(0, false), as the Cancel
			// branches do, or the UI stays busy.
			SetAllStatusFree(1, true);
			//
			short nLavPos = CommonSet.mInsertMode;
			short nMode = 2;
			int numProg = CommonSet.stcActualLine.numProg;
			DialogResult result;
			// On an empty face there is no current line, so position and progressive are 0 and
			// numProg is recomputed from LavsCount after the paste.
			if (CommonSet.nLavActFace == 0)
			{
				nLavPos = 0;
				numProg = 0;
			}
			else if (!bForGroup)
			{
				// When the linked list has distinct setup and end progressives and the target
				// falls inside them (e.g. prog_Setup 3, prog_End 8, numProg 5), the user chooses:
				// Yes pastes with nMode 0, No moves the target to prog_Setup when nLavPos is 1 or
				// to prog_End otherwise, Cancel aborts.
				if (CommonSet.actLinkedList != 0 && CommonSet.prog_Setup != CommonSet.prog_End)
				{
					if ((numProg > CommonSet.prog_Setup && numProg < CommonSet.prog_End) ||
						(numProg == CommonSet.prog_Setup && nLavPos == 0) ||
						(numProg == CommonSet.prog_End && nLavPos == 1))
					{
						result = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(173, false), CommonSet.m_stCommandCaption,
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
						if (result == DialogResult.Cancel)
						{
							SetAllStatusFree(0, false);
							return false;
						}
						else if (result == DialogResult.Yes)
							nMode = 0;
						else
							numProg = nLavPos == 1 ? CommonSet.prog_Setup : CommonSet.prog_End;
					}
				}
				// The target is clamped to the free workings: none free gives 1 with position 1;
				// numProg 12 with 10 free becomes 10 with position 0, i.e. after the last.
				if (CommonSet.nLavActFace_Free == 0)
				{
					numProg = 1;
					nLavPos = 1;
				}
				else if (numProg > CommonSet.nLavActFace_Free)
				{
					numProg = CommonSet.nLavActFace_Free;
					nLavPos = 0;
				}
			}
			else
			{
				// A group paste always appends after the last free working, so successive group
				// pastes stay in order, each advancing numProg by one on success.
				if (CommonSet.nLavActFace_Free == 0)
				{
					numProg = 1;
					nLavPos = 1;
				}
				else
				{
					numProg = CommonSet.nLavActFace_Free;
					nLavPos = 0;
				}
			}
			//
			short nFaceF0_View = 0;
			// On a SIDE0 face, No passes the face shown in the 3D view (mFaceF0_View) to
			// PasteLavs; Yes leaves 0.
			if (!bForGroup && CommonSet.IsFaceSIDE0)
			{
				result = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(233, false), CommonSet.m_stCommandCaption,
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
				if (result == DialogResult.Cancel)
				{
					SetAllStatusFree(0, false);
					return false;
				}
				else if (result == DialogResult.No)
					nFaceF0_View = CommonSet.mFaceF0_View;
			}
			//
			ActiveCurLav(numProg, false, false, false);
			//
			string strArgs = "";
			int n_Arg1 = 0;
			// Returns 0 on success; n_Arg1 receives the count reported with message 221 and added
			// to numProg. The caption, with spaces turned into underscores, is passed as the
			// command name.
			short ret = CommonSet.mCadPiece.PasteLavs(nLavPos, nMode, !bForGroup, bForGroup, nFaceF0_View, ref n_Arg1,
				CommonSet.m_stCommandCaption.Replace(' ', '_'), ref strArgs);
			//
			if (ret == 0)
			{
				if (CommonSet.nLavActFace == 0)
					numProg = CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace, ref CommonSet.nLavActFace_Free, ref CommonSet.nLavActFace_Slave);
				else if (!bForGroup && nLavPos == 0)
					numProg += n_Arg1;
				else if (bForGroup)
					numProg++;
				//
				cntCommand.ReportCommand(VarsDbgCadL.Decode(4054) + CommonSet.ReplaceMultMessaggio(221, n_Arg1.ToString(), ""), false, true, false);
			}
			// True is returned even when PasteLavs fails, because CommonExitTool reports the
			// failure; false only marks the early exits. A failed paste activates progressive 0.
			CommonExitTool(ret, false, false, true, ret == 0 ? numProg : 0, bFromAscii, false);
			return true;
		}

		private void MoveWork(short bMode, short nHeadTail, bool bLinkProfile, bool bLinkSide, bool bFromMenu)
		{
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
				return;
			if (CommonSet.nLavActFace_Free == 0 || CommonSet.stcActualLine.numProg == 0)
				return;
			if ((bMode == 1 && CommonSet.stcActualLine.numProg <= 1) ||
				(bMode == 0 && CommonSet.stcActualLine.numProg >= CommonSet.nLavActFace_Free))
				return;
			//
			if (CommonSet.mQueryForModify && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false),
				CommonSet.LeggiMessaggio(bMode == 0 ? 823 : 822, true), MessageBoxButtons.YesNo, MessageBoxIcon.Question, true) != DialogResult.Yes)
				return;
			if (CommonSet.mQueryForModify && CommonSet.mVerifyChecked)
			{
				CommonSet.mQueryForModify = false;
				CommonSet.mWriteCustom = true;
			}
			//
			CommonSet.m_stCommandCaption = CommonSet.LeggiMessaggio(bMode == 0 ? 823 : 822, true);
			cntCommand.ReportCommand(VarsDbgCadL.Decode(41792) + CommonSet.m_stCommandCaption + VarsDbgCadL.Decode(41798), false, false, false);
			SetAllStatusFree(1, true);
			//
			short isHeadL = (short)(bLinkProfile ? 1 : 0);
			short isTailL = (short)(bLinkProfile ? 1 : 0);
			short linkSideLav = 0;
			short proMin = 0, proMax = 0;
			short proF = 0;
			PieceOneLav ol = new PieceOneLav();
			// A side link is looked for only when bLinkSide is set, fieldC is 0, the face is SIDE0
			// and the line has nCode 2020 or is a TYPE_SETCODE line.
			if (bLinkSide && CommonSet.stcActualLine.fieldC == 0 && CommonSet.IsFaceSIDE0 &&
				(CommonSet.stcActualLine.nCode == 2020 || CommonSet.stcActualLine.nTipo == enTipoLav.TYPE_SETCODE))
			{
				if (CommonSet.stcActualLine.nCode == 2020)
				{
					// For an nCode 2020 line, proMax comes from GeoFaceInfoLav and is linked only
					// if it exceeds 100 and ActualLavExt finds the working with that progressive.
					CommonSet.mCadPiece.GeoFaceInfoLav(ref proMax, ref proF);
					if (proMax > 100 && CommonSet.mCadPiece.ActualLavExt(CAD_POSLAV_EX.POSITION_MATCHPROG, 0, proMax, false, ref ol) == 0)
						linkSideLav = proMax;
				}
				else if (CommonSet.mCadPiece.GetSideAuto(0, "", ref proMax, ref proF, CommonSet.stcActualLine.numProg, 0) == 0 && proMax > 100)
				{
					// For a set-code line, mode 0 of GetSideAuto gives proMax; it is linked only
					// if mode 1 fails or returns a different progressive, and ActualLavExt matches
					// proMax.
					if (CommonSet.mCadPiece.GetSideAuto(1, "", ref proMin, ref proF, CommonSet.stcActualLine.numProg, 0) != 0 || proMin != proMax)
					{
						if (CommonSet.mCadPiece.ActualLavExt(CAD_POSLAV_EX.POSITION_MATCHPROG, 0, proMax, false, ref ol) == 0)
							linkSideLav = proMax;
					}
				}
			}
			//
			string strArgs = "";
			// With no linked working, strArgs stays empty.
			if (linkSideLav > 0)
				strArgs = VarsDbgCadL.Decode(172378) + linkSideLav.ToString();
			//
			string strError = "";
			short ret = CommonSet.mCadPiece.MoveLavs(strArgs, bMode, nHeadTail, isHeadL, isTailL,
				CommonSet.m_stCommandCaption.Replace(' ', '_'), ref strError);
			//
			CommonExitTool(ret, false, false, true, 0, false, false);
			//
			if (!bFromMenu)
				SettaFaceMenu(false);
		}

		/// <summary>
		/// Inserts a block working (negative code) at the current line, or spanning the run of
		/// selected workings around it when the user agrees.
		/// </summary>
		private void ToolBlocchi()
		{
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
				return;
			cntCommand.ReportCommand(VarsDbgCadL.Decode(41792) + CommonSet.m_stCommandCaption + VarsDbgCadL.Decode(41798), false, false, false);
			SetAllStatusFree(1, true);
			//
			short curLavPos = CommonSet.mInsertMode;
			int curLavProg = CommonSet.stcActualLine.numProg;
			// Refreshes the actState fields; actStateSel above 0 together with more than one free
			// working is what allows the run search below.
			CommonSet.mCadPiece.GetStatesLav(ref CommonSet.actStateOk, ref CommonSet.actStateExe, ref CommonSet.actStateSel,
				ref CommonSet.actStateCond, ref CommonSet.actStateHook);
			bool bAll = false;
			DialogResult result;
			int m = 0, n = 0;
			if (CommonSet.nLavActFace_Free > 1 && CommonSet.actStateSel > 0)
			{
				PieceAddressLav pa = new PieceAddressLav();
				short state1, state2, state3, state4, state5;
				state1 = state2 = state3 = state4 = state5 = 0;
				m = n = curLavProg;
				if (curLavProg > 1)
				{
					pa.nList = 0;
					pa.numProg = curLavProg - 1;
					pa.numKey = 0;
					while (true)
					{
						CommonSet.mCadPiece.GetStatesLav(pa, ref state1, ref state2, ref state3, ref state4, ref state5);
						if (state3 == 0)
						{
							pa.numProg++;
							break;
						}
						if (pa.numProg <= 1)
							break;
						pa.numProg--;
					}
				}
				m = curLavProg > 1 ? pa.numProg : curLavProg;
				pa.nList = 0;
				pa.numProg = curLavProg + 1;
				pa.numKey = 0;
				while (true)
				{
					CommonSet.mCadPiece.GetStatesLav(pa, ref state1, ref state2, ref state3, ref state4, ref state5);
					if (state3 == 0)
					{
						pa.numProg--;
						break;
					}
					pa.numProg++;
				}

				n = pa.numProg;
				//
				if (m < curLavProg || n > curLavProg)
				{
					result = CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1394, VarsDbgCadL.Decode(5078) + CommonSet.m_stCommandCaption + VarsDbgCadL.Decode(5078), ""), CommonSet.m_stCommandCaption,
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
					if (result == DialogResult.Cancel)
					{
						SetAllStatusFree(0, false);
						return;
					}
					else if (result == DialogResult.Yes)
						bAll = true;
				}
			}
			// Without bAll the same target rules as in PasteWork apply, except that No on the
			// linked-range question only moves the target and never changes the insert mode.
			if (CommonSet.nLavActFace == 0)
			{
				curLavPos = 0;
				curLavProg = 0;
			}
			else if (!bAll)
			{
				if (CommonSet.actLinkedList != 0 && CommonSet.prog_Setup != CommonSet.prog_End)
				{
					if ((curLavProg > CommonSet.prog_Setup && curLavProg < CommonSet.prog_End) ||
						(curLavProg == CommonSet.prog_Setup && curLavPos == 0) ||
						(curLavProg == CommonSet.prog_End && curLavPos == 1))
					{
						result = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(173, false), CommonSet.m_stCommandCaption,
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
						if (result == DialogResult.Cancel)
						{
							SetAllStatusFree(0, false);
							return;
						}
						else if (result != DialogResult.Yes)
							curLavProg = curLavPos == 1 ? CommonSet.prog_Setup : CommonSet.prog_End;
					}
				}
				if (CommonSet.nLavActFace_Free == 0)
				{
					curLavProg = 1;
					curLavPos = 1;
				}
				else if (curLavProg > CommonSet.nLavActFace_Free)
				{
					curLavProg = CommonSet.nLavActFace_Free;
					curLavPos = 0;
				}
			}
			else
			{
				// With bAll the block goes before the first line of the run, and n is passed to
				// InsertLav as its end.
				curLavProg = m;
				curLavPos = 1;
			}
			//
			ActiveCurLav(curLavProg, false, false, false);
			//
			short blockId = (short)(2001);
			// The block code defaults to 2001 and is swapped by the active command; it is passed
			// negated.
			if (CommonSet.CommandIs(VarsDbgCadL.Decode(126146)))
				blockId = 2005;
			else if (CommonSet.CommandIs(VarsDbgCadL.Decode(126200)))
				blockId = 2018;
			else if (CommonSet.CommandIs(VarsDbgCadL.Decode(126274)))
				blockId = 2801;
			//
			string strError = "";
			short ret = CommonSet.mCadPiece.InsertLav(curLavPos, (short)(-blockId), bAll ? n : 0, 0,
				CommonSet.m_stCommandCaption.Replace(' ', '_'), ref strError);
			//
			if (ret == 0)
			{
				if (curLavProg == 0)
					curLavProg = 1;
				else if (curLavPos == 0)
					curLavProg++;
				CommonSet.UpdateRelPezzo(-3);
			}
			CommonExitTool(ret, false, false, false, ret == 0 ? curLavProg : 0, false, false);
		}

		/// <summary>
		/// Selects or deselects workings: all of them, or in the 3D view of a SIDE0 face only those
		/// of the face on display.
		/// </summary>
		private void SelectWork(bool bSelect)
		{
			if (!CommonSet.mCadPiece.IsPiece)
				return;
			// A NoSIDE face needs no free workings; other faces return when none are free.
			if (!CommonSet.IsFaceNoSIDE && CommonSet.nLavActFace_Free == 0)
				return;
			cntCommand.ReportCommand(VarsDbgCadL.Decode(41792) + CommonSet.m_stCommandCaption + VarsDbgCadL.Decode(41798), false, false, false);
			SetAllStatusFree(1, false);
			//
			bool selAll = true;
			if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.VIEW3D)
				selAll = false;
			string strError = "", strData = "";
			// The no-argument SetFilterMatch is called before and after the filtered SelectLav,
			// bracketing the filter set through SetFilterMatchPiece.
			CommonSet.mCadPiece.SetFilterMatch();
			if (selAll)
			{
				CommonSet.mCadPiece.SelectLav((short)(bSelect ? 1 : 0));
				if (!CommonSet.IsFaceNoSIDE)
					cntAscii.UpdateSelect(bSelect ? VarsDbgCadL.Decode(4268) : "", 0, 0);
				cntDraw.DrawUpdateSelect(bSelect ? VarsDbgCadL.Decode(4268) : "");
			}
			else
			{
				CommonSet.mstFilterMatch.Initialize();
				if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.VIEW3D)
					CommonSet.mstFilterMatch.AppendProps(VarsDbgCadL.Decode(18746) + CommonSet.mFaceF0_View.ToString());
				CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
				//
				CAD_RECT2D rcSelect = new CAD_RECT2D(0, 0, 0, 0);
				// An empty rectangle is used, with mode 1 when mEnSelectAdd is set and 2
				// otherwise.
				CommonSet.mCadPiece.SelectLav(rcSelect, (short)(bSelect ? 1 : 0), 0, (short)(CommonSet.mEnSelectAdd ? 1 : 2), 0, ref strError, ref strData);
				CommonSet.mCadPiece.SetFilterMatch();
				int prog = 0;
				int key = 0;
				// When IsSelectedLav reports selected workings, its outputs drive the text and
				// drawing views; otherwise both selections are cleared.
				if (CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace,
					ref prog, ref key, 3, ref strError, ref strData) > 0)
				{
					cntAscii.UpdateSelect(strError, prog, key);
					cntDraw.DrawUpdateSelect(strData);
				}
				else
				{
					cntAscii.UpdateSelect("", 0, 0);
					cntDraw.DrawUpdateSelect("");
				}
			}
			if (!CommonSet.IsFaceNoSIDE)
				ActiveCurLav(0, true, false, false);
			SetAllStatusFree(0, false);
		}
		/// <summary>
		/// Opens frmFind and refreshes the info bar and drawing after OK; a cancel goes through
		/// CommonExitTool with result 0.
		/// </summary>
		private void FindReplaceWork()
		{
			if (!CommonSet.mCadPiece.IsPiece)
				return;
			if (!CommonSet.IsFaceNoSIDE && CommonSet.nLavActFace_Free == 0)
				return;
			// On a NoSIDE face this command is refused when CommandIs matches the given key.
			if (CommonSet.IsFaceNoSIDE && CommonSet.CommandIs(CommonSet.m_KeyTool, VarsDbgCadL.Decode(69372)))
				return;
			//
			barReport.SelectedDockTab = 1;
			cntCommand.ReportCommand(VarsDbgCadL.Decode(41792) + CommonSet.m_stCommandCaption + VarsDbgCadL.Decode(41798), false, false, false);
			//
			frmFind fFind = new frmFind();
			if (CommonSet.IsFaceNoSIDE)
				fFind.InitForm(CommonSet.mainInfoPage, barInfo.Text);
			if (fFind.ShowDialog(this) == DialogResult.OK)
			{
				if (CommonSet.IsFaceNoSIDE)
				{
					// After OK on the geo, model or sequence tab, the info bar switches to tab 0;
					// other tabs are refreshed in place. The piece is redrawn when
					// CompareRelPezzo(-3, true) fails or the command matches.
					if (CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO ||
						CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL || 
						CommonSet.mainInfoPage == BARINFO_TAB.TAB_SEQ)
						barInfo.SelectedDockTab = 0;
					else
						UpdateBarInfo();
					//
					if (!CommonSet.CompareRelPezzo(-3, true) || 
						CommonSet.CommandIs(CommonSet.m_KeyTool, VarsDbgCadL.Decode(69272)))
						cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);
				}
				else
					UpdateBarInfo();
			}
			else
				CommonExitTool(0, false, false, false, 0, false, false);
			//
			try
			{
				fFind.Dispose();
				fFind = null;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Closes every command: resets the XY and snap state, then reports and redraws. A nonzero
		/// nret writes a failure line, and only a positive one also shows an error box.
		/// </summary>
		internal void CommonExitTool(short nret,
			bool bForceUpd = false, bool bTimer = false, bool bPieceDraw = false, int numProg = 0, bool bFromAscii = false, bool bMinimal = false)
		{
			CommonSet.mbIsCommandXY = false;
			CommonSet.mbApprendiXYZ = false;

			EnableAfterPanelXY(CommonSet.mResetSnap, true);
			CommonSet.mCadPiece.SetFilterMatch();
			CommonSet.mstFilterSnap.Initialize();
			//
			if (!bFromAscii)
			{
				// Releasing the text view's hold is skipped when the command came from it.
				cntAscii.HoldState = false;
				expSplitAscii.Enabled = true;
			}
			if (!bMinimal)
			{
				if (nret != 0)
				{
					cntCommand.ReportCommand(VarsDbgCadL.Decode(4322) + CommonSet.LeggiMessaggio(143, false), false, true, false);
					if (nret > 0)
						CommonSet.ShowError(this, nret, "", "", "", true);
				}
			}
			// Runs on success or when bForceUpd is set: the redraw sits between BeginUpdate and
			// EndUpdate, the marker is redrawn only if enabled, and the face is recounted before
			// ActiveCurLav.
			if (!bMinimal && (nret == 0 || bForceUpd))
			{
				if (nret == 0)
					cntCommand.ReportCommand(VarsDbgCadL.Decode(172416), false, true, false);
				//
				CommonSet.mViewSelect = false;
				CommonSet.mViewRf = false;
				CommonSet.mViewIf = false;
				cntDraw.locPanel.BeginUpdate();
				cntDraw.DrawMarker(false, false, -1);
				cntDraw.UpdateDrawPiece();
				if (cntMarker.MarkerDraw)
					cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);
				cntDraw.locPanel.EndUpdate();
				CommonSet.nLavActFace = CommonSet.mCadPiece.LavsCount(
					CommonSet.mActualFace, ref CommonSet.nLavActFace_Free, ref CommonSet.nLavActFace_Slave);
				if (!bFromAscii)
					cntAscii.InitSide(false, false);
				// numProg is activated only within 1 to the free count; e.g. 12 with 10 free
				// activates 0.
				ActiveCurLav(
					numProg > 0 && numProg <= CommonSet.nLavActFace_Free ? numProg : 0, true, bFromAscii, false);
				//
				if (CommonSet.mDebugEdit && bTimer)
					cntCommand.ReportCommand(VarsDbgCadL.Decode(41926) + CommonSet.LeggiMessaggio(283, false) +
						VarsDbgCadL.Decode(5630) + CommonSet.LoadTime().ToString(VarsDbgCadL.Decode(41804)) +
						VarsDbgCadL.Decode(4262), false, true, false);
			}
			else
				ActiveCurLav(0, true, bFromAscii, false);
			//
			if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.VIEW3D 
				&& CommonSet.mFaceF0_View <= 0 && !String.IsNullOrEmpty(CommonSet.mStrFaces))
			{
				cntDraw.locPanel.BeginUpdate();
				// With no face chosen for the 3D view, the first character of mStrFaces gives the
				// face, and the panel face is 1000 plus it. If parsing fails, face 1 is shown.
				CommonSet.mFaceF0_View = Int16.TryParse(CommonSet.mStrFaces.Substring(0, 1), out short nFirstFace) ? nFirstFace : (short)1;
				cntDraw.locPanel.ActualFace = (short)(1000 + CommonSet.mFaceF0_View);
				cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
				cntDraw.locPanel.EndUpdate();
			}
			//
			UpdateTabActualFace(-2);
			// The info report and whichever report tab reads the piece are refreshed last, before
			// the busy state is released.
			CntInfo_UpdateReport();
			if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_VARJ)
				cntJset.ReadPezzo();
			else if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_DEBUG)
				cntDebug.ReadPezzo();
			//
			SetAllStatusFree(0, false);
		}
		/// <summary>
		/// Shows the report bars when enReport is set and the info bars when enInfo is set; in the
		/// nesting view only the nesting bar of the info group shows.
		/// </summary>
		private void InitBarVisible(bool enReport, bool enInfo, bool readPiece)
		{
			if (enReport)
			{
				barReport.SuspendLayout();
				barErrors.Visible = true;
				barCommand.Visible = true;
				//
				barDebug.Visible = CommonSet.mDebugEdit && !CommonSet.mViewNesting;
				barVarsJ.Visible = (CommonSet.mEnCodeJ != 0 && !CommonSet.mPrgHideJ && !CommonSet.mViewNesting);
				barMarker.Visible = (CommonSet.IsLevelProfessional(true) && CommonSet.mEnMarker != 0 && !CommonSet.mViewNesting);
				//
				barReport.ResumeLayout();
			}
			if (enInfo)
			{
				bool bEnVisible = false;
				short nPasswordLev = CommonSet.CurrentPasswordLevel;
				barInfo.SuspendLayout();
				//
				barDim.Visible = !CommonSet.mViewNesting;
				bEnVisible = CommonSet.mVarO != 0 && !CommonSet.mViewNesting;
				// With a piece read, mHideSecLook set and a password level below
				// CadPezzo.MinLevelMacro, a bar is hidden when mStrSecLook contains its tag; the
				// same test repeats for each info bar.
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172430)) >= 0)
					bEnVisible = false;
				barVarsO.Visible = bEnVisible;
				// mViewActO, mViewActV and mViewActR mirror the visibility of their bars.
				CommonSet.mViewActO = bEnVisible;
				//
				bEnVisible = CommonSet.mVarV != 0 && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172446)) >= 0)
					bEnVisible = false;
				barVarsV.Visible = bEnVisible;
				CommonSet.mViewActV = bEnVisible;
				//
				if (CommonSet.mViewNesting)
					bEnVisible = false;
				else if (!readPiece)
					bEnVisible = !CommonSet.mPrgHideR;
				else if (CommonSet.mPrgHideR && 
					CommonSet.mPrgTipo == CAD_PIECETYPE.PIECE_SPEC)
					bEnVisible = false;
				else if (CommonSet.mHideSecLook && 
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172462)) >= 0)
					bEnVisible = false;
				else
					bEnVisible = true;
				barVarsR.Visible = bEnVisible;
				CommonSet.mViewActR = bEnVisible;
				//
				bEnVisible = CommonSet.mEnSecSpec && CommonSet.mSectionCst[0].mNumSettings != 0 &&
					   CommonSet.mSectionCst[0].bFoundFieldON && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172478)) >= 0)
					bEnVisible = false;
				barSezS.Visible = bEnVisible;
				bEnVisible = CommonSet.mEnSecInfo && CommonSet.mSectionCst[1].mNumSettings != 0 &&
					   CommonSet.mSectionCst[1].bFoundFieldON && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172494)) >= 0)
					bEnVisible = false;
				barSezI.Visible = bEnVisible;
				bEnVisible = CommonSet.mEnSecLink && CommonSet.mSectionCst[2].mNumSettings != 0 &&
					   CommonSet.mSectionCst[2].bFoundFieldON && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172510)) >= 0)
					bEnVisible = false;
				barSezL.Visible = bEnVisible;
				bEnVisible = CommonSet.mEnSecOpti && CommonSet.mSectionCst[3].mNumSettings != 0 &&
					   CommonSet.mSectionCst[3].bFoundFieldON && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172526)) >= 0)
					bEnVisible = false;
				barSezO.Visible = bEnVisible;
				//
				bEnVisible = CommonSet.IsActiveModel(false, true) && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172542)) >= 0)
					bEnVisible = false;
				barModel.Visible = bEnVisible;
				bEnVisible = CommonSet.mEnSecGeo && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172560)) >= 0)
					bEnVisible = false;
				barGeos.Visible = bEnVisible;
				// The sequence bar shows only when mFieldS.nValMax is nonzero.
				bEnVisible = CommonSet.mFieldS.nValMax != 0 && !CommonSet.mViewNesting;
				if (bEnVisible && readPiece && CommonSet.mHideSecLook &&
					nPasswordLev < CadPezzo.MinLevelMacro && CommonSet.mStrSecLook.IndexOf(VarsDbgCadL.Decode(172574)) >= 0)
					bEnVisible = false;
				barSeq.Visible = bEnVisible;
				barNesting.Visible = CommonSet.mViewNesting;
				barInfo.ResumeLayout();
			}
		}
	}
	#endregion
}
