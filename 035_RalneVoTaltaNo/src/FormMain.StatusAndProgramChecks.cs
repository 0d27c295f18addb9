/*
 * Manages the main form's busy indicator and the checks made around a loaded program: a pending
 * auxiliary message, a drawing-surface error, the timed automatic backup, and unsaved changes
 * before a close. SetAllStatusFree switches between the wait cursor and the idle cursor, and
 * CheckAutoStore wraps SaveProgramAuto in a busy/idle pair so the busy state lasts only for the
 * backup write. Flags on CommonSet decide whether each check may act now, so a backup is put off
 * while printing, nesting, watcher work or a command is in progress. CloseProgram resets the piece
 * state and every panel. When it runs as a command, it also refreshes the tab states and face menu
 * and clears the busy state it set at the start.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using RalneVo.CadPanelDraw.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadSquare;
using DevComponents.DotNetBar;


namespace RalneVo.TaltaNo
{
    public partial class FormMain
    {
        /// <summary>
        /// A state of zero means idle, and any nonzero state shows the wait cursor and the busy
        /// image. The command report needs both a positive state and bPoints, so a negative state
        /// shows busy without writing a report.
        /// </summary>
        internal void SetAllStatusFree(short state = 0, bool bPoints = false)
        {
            base.UseWaitCursor = state != 0;
            Cursor.Current = state == 0 ? Cursors.Default : Cursors.WaitCursor;
            qidLightG.Image = imageList1.Images[state == 0 ? StringTable.Get(28372) : StringTable.Get(20026)];
            if (state > 0 & bPoints)
                cntCommand.ReportCommand(StringTable.Get(173276), false, true, false);
        }

        /// <summary>
        /// Always returns true. An id of zero means no auxiliary message is pending, and the method
        /// does nothing. Otherwise it asks the user only when IsChanged reports the message as
        /// changed. A plain close is done only when bClose is set.
        /// </summary>
        internal bool CheckMessagesAux(bool bClose)
        {
            if (CommonSet.nIdMessCstaux == 0)
                return true;

            if (CommonSet.mCadLng.IsChanged(CommonSet.nIdMessCstaux))
            {
                CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                CadTaskDialog.TraceCategory = StringTable.Get(162);
                CadTaskDialog.ShowTaskStruct.Initialize();
                CadTaskDialog.ShowTaskStruct.Title = StringTable.Get(262);
                CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(225, false);
                CadTaskDialog.ShowTaskStruct.Content = CommonSet.mCadLng.PathFileName(CommonSet.nIdMessCstaux);
                CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(226, false) + StringTable.Get(4428) + CommonSet.LeggiMessaggio(227, false) + StringTable.Get(4428) + CommonSet.LeggiMessaggio(228, false);
                CadTaskDialog.ShowTaskStruct.MainIcon = default(eSysIcons);
                CadTaskDialog.ShowTaskStruct.DefaultIndex = 2;

                DialogResult ret2 = CadTaskDialog.ShowTaskDialogBox(this);
                CadTaskDialog.ShowTaskStruct.Initialize();
                // Cancelling the dialog is treated as the third button (index 2), which is also
                // the default. That choice leaves the message open.
                int ret = ret2 != DialogResult.Cancel ? CadTaskDialog.CommandButtonResult : 2;
                if (ret != 2)
                {
                    // Buttons 0 and 1 both close the message and clear its id. Only button 1
                    // passes true as the third argument.
                    CommonSet.mCadLng.Close(CommonSet.nIdMessCstaux, true, ret != 0, false);
                    CommonSet.nIdMessCstaux = 0;
                }
                else if (bClose)
                    CommonSet.mCadLng.Close(CommonSet.nIdMessCstaux, false, false, false);
            }
            else if (bClose)
                CommonSet.mCadLng.Close(CommonSet.nIdMessCstaux, false, false, false);

            // With bClose the id is cleared on every path, so later calls return at the first
            // test.
            if (bClose)
                CommonSet.nIdMessCstaux = 0;
            return true;
        }

        /// <summary>
        /// Returns true when there is no GL error. In silent mode an error simply gives false. In
        /// verbose mode the user sees the control's own error text, or a fallback message when that
        /// text is empty, and answering Yes lets the caller go on.
        /// </summary>
        internal bool CheckDrawingError(bool bVerbose)
        {
            if (!cntDraw.IsGLError)
                return true;
            if (!bVerbose)
                return false;

            string sMessage = string.IsNullOrEmpty(cntDraw.MessageGLError) ? StringTable.Get(37562) + CommonSet.LeggiMessaggio(125, false) : cntDraw.MessageGLError;
            if (CommonSet.MessageShow(this, sMessage + StringTable.Get(1042) + CommonSet.LeggiMessaggio(229, false), StringTable.Get(262), MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
                return true;
            return false;
        }

        internal bool CheckAutoStore(bool clearCommand)
        {
            // Clearing the flag first stops the in-command test below from blocking a caller that
            // has just finished a command.
            if (clearCommand)
                CommonSet.m_isInCommand = false;

            // A true result means there is no backup to make. A false result means a backup is due
            // but has been deferred.
            if (!CommonSet.mSaveOnTimer || CommonSet.mSaveTimer == null)
                return true;

            // The timer tag acts as a marker, and only a tag that starts with the expected prefix
            // allows a backup.
            string sTag = CadType.CastStFromObj(CommonSet.mSaveTimer.Tag);
            if (string.IsNullOrEmpty(sTag) || !sTag.StartsWith(StringTable.Get(4332)))
                return true;

            if (CommonSet.mViewPrint || CommonSet.mbApprendiQuotaXY || CommonSet.mViewNesting || CommonSet.mWatcherProgres)
                return false;
            if (CommonSet.mInEventWatcher)
                return false;
            if (CommonSet.m_isInCommand)
                return false;

            SetAllStatusFree(1, false);
            SaveProgramAuto();
            // The current tick count replaces the tag after the backup, and the prefix test above
            // is applied to this new value on the next call.
            CommonSet.mSaveTimer.Tag = Environment.TickCount.ToString();
            SetAllStatusFree(0, false);
            return true;
        }

        internal bool SaveProgramAuto()
        {
            // PieceModifiedTime flags changes made since the last timed backup. Without it there
            // is nothing to store and the call counts as a success.
            if (!CommonSet.mCadPiece.PieceModifiedTime)
                return true;
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mDemoTest || CommonSet.CurrentPasswordLevel < CommonSet.mPrgLevelW)
                return false;
            // A negative mSaveCrypto stops the timed backup here, so the encrypted option branch
            // below is reached only when mSaveCrypto is positive.
            if (CommonSet.mSaveCrypto < 0)
                return false;

            cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1318, false) + StringTable.Get(5630) + CommonSet.sz_LanleRioTbk + StringTable.Get(173290) +
                (CommonSet.mDebugEdit && CommonSet.IsAccountPrinefen(false) ? StringTable.Get(5744) + DateTime.Now.ToString() + StringTable.Get(5658) : string.Empty), false, false, false);

            string sOptions = StringTable.Get(173306);
            // With mSaveCrypto at zero, plain store options are used and mSaveAsc adds one more. A
            // positive value appends mSaveCrypto and mSaveBitCrypto to the options instead.
            if (CommonSet.mSaveCrypto == 0)
            {
                sOptions += StringTable.Get(173342);
                if (CommonSet.mSaveAsc)
                    sOptions += StringTable.Get(173366);
            }
            else
                sOptions = sOptions + StringTable.Get(173390) + CommonSet.mSaveCrypto.ToString() + StringTable.Get(173412) + CommonSet.mSaveBitCrypto.ToString();

            CommonSet.mCadPiece.FileStore(CommonSet.sz_LanleRioTbk, sOptions);
            // After the store, the piece is still marked modified, so CheckActualProgram will
            // still ask about saving. The timed flag is cleared, so the next timed call returns at
            // its first test until new changes set it again.
            CommonSet.mCadPiece.PieceModified = true;
            CommonSet.mCadPiece.PieceModifiedTime = false;
            return true;
        }

        internal bool CheckActualProgram()
        {
            // The save prompt appears only outside demo mode, with mIsChiave set, a high enough
            // password level, and a modified piece.
            if (!CommonSet.mDemoTest && CommonSet.mIsChiave && CommonSet.CurrentPasswordLevel >= CommonSet.mPrgLevelW && CommonSet.mCadPiece.IsPiece && CommonSet.mCadPiece.PieceModified)
            {
                string sName = CommonSet.mCadPiece.PieceName;
                if (string.IsNullOrEmpty(sName))
                    sName = CommonSet.mPrgTipo != CAD_PIECETYPE.SUBPROGRAM ? StringTable.Get(173460) : StringTable.Get(173428);
                sName += StringTable.Get(1042);

                // During a watcher command only Yes and No are offered, so that path cannot cancel
                // the close.
                DialogResult ret = CommonSet.MessageShow(this, sName + CommonSet.LeggiMessaggio(119, false), StringTable.Get(262),
                    CommonSet.mInWatcherCommand ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
                if (ret == DialogResult.Cancel)
                    return false;
                // No goes on without saving, while Yes goes on only if SaveProgram succeeds.
                if (ret == DialogResult.Yes && !SaveProgram(true, true, false, ""))
                    return false;
            }
            CommonSet.mNewProgram = false;
            return true;
        }

        internal void CloseProgram(bool bIsCommand, bool bClearPrgImported = false)
        {
            this.Text = StringTable.Get(173490) + CommonSet.TextDemoBeta(false);
            if (bIsCommand && !string.IsNullOrEmpty(CommonSet.m_stCommandCaption))
                cntCommand.ReportCommand((CommonSet.mInWatcherCommand ? CommonSet.LeggiMessaggio(1310, false) + StringTable.Get(4054) : "") + StringTable.Get(41792) + CommonSet.m_stCommandCaption + StringTable.Get(41798), false, false, false);
            if (bIsCommand)
                SetAllStatusFree(1, false);

            // The backup timer is stopped before the piece is reset, so no timed save can fire on
            // a half-cleared program.
            CommonSet.mSaveTimer.Enabled = false;
            CommonSet.InitActualPezzo();
            CommonSet.mProtoProgram = 0;
            // Imported programs are removed when asked for, and always in nesting view.
            if (bClearPrgImported || CommonSet.mViewNesting)
                CommonSet.RemovePrgImported();

            CommonSet.mViewSelect = false;
            CommonSet.mViewRf = false;
            CommonSet.mViewIf = false;
            CommonSet.mViewLayer = false;
            CommonSet.mViewSpec = false;
            CommonSet.m_barInfoBlocked = false;

            cntAscii.ClosePezzo();
            // In multi-open mode the drawing control keeps its current piece.
            if (!CommonSet.mOpenMulti)
                cntDraw.ClosePezzo(ctrlDraw.MODE_DRAW.DRAW_PIECE);
            cntWork.ClosePezzo();
            dockContainerWork.Text = string.Empty;
            tabFaces.Enabled = false;
            tabFaces.SelectedTabIndex = 0;
            UpdateTabFaces();

            // The report bar is disabled while its three panels close and is enabled again
            // afterwards.
            barReport.Enabled = false;
            cntReport.ClosePezzo();
            cntJset.ClosePezzo();
            cntMarker.ClosePezzo();
            barReport.Enabled = true;

            // Info panels are closed only outside nesting view. The O and V variable panels are
            // closed only when their counts are positive, and the model panel only when a model is
            // active.
            if (!CommonSet.mViewNesting)
            {
                barInfo.Enabled = false;
                barInfo.SelectedDockTab = 0;
                cntDim.ClosePezzo();
                if (CommonSet.mVarO > 0)
                    cntVarsO.ClosePezzo();
                if (CommonSet.mVarV > 0)
                    cntVarsV.ClosePezzo();
                cntVarsR.ClosePezzo();
                if (CommonSet.IsActiveModel(false, true))
                    cntModel.ClosePezzo();
                cntGeos.ClosePezzo();
                cntSezS.ClosePezzo();
                cntSezI.ClosePezzo();
                cntSezL.ClosePezzo();
                cntSezO.ClosePezzo();
                cntSeq.ClosePezzo();
                barInfo.Enabled = true;
            }

            // The work and palette bars stay disabled after the close.
            cadWorks.Enabled = false;
            barPalette.Enabled = false;
            barPaletteO.Enabled = false;

            // The busy state set at the start of a command close is cleared only here. Each info
            // tab gets state 2 first, except in nesting view.
            if (bIsCommand)
            {
                if (!CommonSet.mViewNesting)
                {
                    UpdateChangeState(2, BARINFO_TAB.TAB_DIM);
                    UpdateChangeState(2, BARINFO_TAB.TAB_VARO);
                    UpdateChangeState(2, BARINFO_TAB.TAB_VARV);
                    UpdateChangeState(2, BARINFO_TAB.TAB_VARR);
                    UpdateChangeState(2, BARINFO_TAB.TAB_SPEC);
                    UpdateChangeState(2, BARINFO_TAB.TAB_INFO);
                    UpdateChangeState(2, BARINFO_TAB.TAB_OPTI);
                    UpdateChangeState(2, BARINFO_TAB.TAB_LINK);
                    UpdateChangeState(2, BARINFO_TAB.TAB_MODEL);
                    UpdateChangeState(2, BARINFO_TAB.TAB_GEO);
                    UpdateChangeState(2, BARINFO_TAB.TAB_SEQ);
                }
                SettaFaceMenu(false);
                SetAllStatusFree(0, false);
                cntDraw.locPanel.ViewLogo = true;
            }
        }
    }
}
