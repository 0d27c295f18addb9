/*
 * Runs a transform command (move, alignment, rotate, mirror, repeat or repeat-on-work) on the
 * machining works selected on the current piece face. It checks the preconditions, lets
 * ToolFilterMatch set the selection, measures the selected works' bounding rectangle, and seeds
 * the shared point table CommonSet.mquoteBuildXY with a snap point and the rectangle corners. Each
 * command then shows a modal dialog in a loop. The dialog either confirms with OK, asks for points
 * to be picked in the drawing through ApprendiOnCommand and is shown again, or is closed, which
 * cancels. After confirmation the selection filter is applied again and mCadPiece.Tool runs the
 * operation chosen from the command key. Every path after the first checks ends through
 * CommonExitTool.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadViewTecno.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        //********************************************************
        // Gestione dei comandi Tool
        //********************************************************
        //--------------------------------------------------------
        // Comanda il menu Tool
        //--------------------------------------------------------
        private Boolean ToolPiece
            (
            Boolean _toolAllign=false      // se Allineamento
            )
        {
            // Marks a cancelled command. It is set when a dialog closes without OK or a pick
            // request, or when the alignment copy question is cancelled. It ends the dialog loop,
            // and after the dialogs it causes the -1 exit and the false result.
            Boolean isNoReportIni = false;
            // Receives the result of mCadPiece.Tool in the final switch and is passed to
            // CommonExitTool. Nothing assigns it before that switch, so the test inside the Move
            // loop always sees 0.
            int Err = 0;
            // For Move and Rotate this holds the dialog's direct flag. For Repeat it comes from
            // the dialog on OK and picks TOOL_RIPETE when 0 or TOOL_SERIE otherwise.
            short wIsPara = 0;

            // Returns false with no report and no CommonExitTool call when no piece is loaded or
            // the face is flagged IsFaceNoSIDE.
            if (CommonSet.mCadPiece.IsPiece == false || CommonSet.IsFaceNoSIDE)
                return false;

            // The command is reported first, so later cancellations go through CommonExitTool
            // after this report.
            cntCommand.ReportCommand("Tool->" + CommonSet.m_stCommandCaption + "\n", false, false, false);

            // Command key driving every branch. The Mirror dialog may replace it with its own key,
            // so the final switch runs the variant chosen there.
            String NameKey = CommonSet.m_KeyTool;
            //
            short indVert = CommonSet.mActFaceVertX;
            // On side 0 the F0 face vertex index is used instead of the active face's. The index
            // is forced to 0 when mEnKeyChg is 0, and it is read only by the CMD_MIRROR /
            // CMD_MIRRY case to choose the mirror type.
            if (CommonSet.IsFaceSIDE0)
                indVert = CommonSet.mF0FaceVertX;
            if (CommonSet.mEnKeyChg == 0) indVert = 0;
            // Starts from the stored copy setting. The alignment question or a dialog's m_bIns may
            // change it, and the result is written back to CommonSet.mApplyCopia before the tool
            // runs.
            Boolean ApplyCopia = CommonSet.mApplyCopia;
            // Default selection mode. ToolFilterMatch may change it by ref, and it is later used
            // in the GetRectLavs filter strings, in the accept test and in the final SelFilter.
            CAD_SELLAV SelectLav = CAD_SELLAV.ALBLAV_ACT;

            // azzera filtro selezione
            if (CommonSet.nLavActFace_Free == 0)
            {
                // With no free work on the active face there is nothing to transform, so an
                // information message is shown and the command exits with code -1.
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168, false), CommonSet.m_stCommandCaption,
                    global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Information, false);
                // Exit code -1 is used on every cancelled path of this method.
                CommonExitTool(-1, false, false, false, 0, false, false);
                return false;
            }
            // The view is forced to VIEWMODE_BOX while the selection filter runs. It is restored
            // on both the failure and the success path so the user's view mode is not left
            // changed.
            global::RalneVo.CadPanelDraw.v2.enViewMode wUnView = CommonSet.mDrawViewSide;
            CommonSet.mDrawViewSide = global::RalneVo.CadPanelDraw.v2.enViewMode.VIEWMODE_BOX;
            // All four flags true here, empty strings. A false result means the selection was
            // abandoned and the command ends.
            if (ToolFilterMatch(true, true, true, true, "", "", ref SelectLav) == false)
            {
                CommonSet.mDrawViewSide = wUnView;
                CommonExitTool(-1, false, false, false, 0, false, false);
                return false;
            }
            // Restores the view mode saved above once the filter has succeeded.
            CommonSet.mDrawViewSide = wUnView;
            // Called after the filter and before CommonSet.actPapp, actPini and stcActualLine are
            // read for the snap point.
            ActiveCurLav(0, true, false, true);

            // ottiene dati x menu
            CAD_PNT3D PuntoSnap = new CAD_PNT3D(CommonSet.actPapp.x, CommonSet.actPapp.y, CommonSet.actPapp.z);
            // Running row index into mquoteBuildXY. After the base point and the two rectangle
            // corners are stored it is 3, and the dialogs then use rows i, i+1 and i+2, that is 3,
            // 4 and 5.
            short i = 0;
            // Receives the work list returned by the rotate-only GetRectLavs call. It is shown
            // instead of Ret_SelLav while a direct rotation is being picked.
            String strLavsAux = "";
            // Packed profile points of the selected works filled in by GetRectLavs. In Rotate they
            // are turned into geometry to find a minimum rectangle.
            String xPntsUni = "";
            // Angle of the minimum rectangle from GeometryToRect. It stays 0.0 unless a rotate
            // selection yields geometry, and it is passed to the rotate dialog with MinPnt.
            Double MinAngle = 0.0;
            double wdblTempo;
            CAD_PNT2D MinPnt = new CAD_PNT2D();
            // salva l'insieme dei veri lavori
            String Ret_SelLav = "";
            // First filled with the drawing extents, then overwritten by GetRectLavs with the
            // bounding rectangle of the selected works.
            CAD_RECT3D wRectSel = new CAD_RECT3D();
            // Second rectangle. It holds the minimum profile rectangle or the program-range
            // rectangle in Rotate, and is reset to wRectSel in Move before its corners are used.
            CAD_RECT3D wRectTot = new CAD_RECT3D();
            cntDraw.locPanel.GetIngombriDraw(out wRectSel);
            // Parameter string exchanged with the dialogs and ApprendiOnCommand. Its final content
            // is passed to mCadPiece.Tool as the operation's parameters.
            String PlaneTool = String.Empty;
            // Hold single X, Y and Z fields extracted from PlaneTool with SbufToOneField before
            // they are handed to the dialogs.
            String xX = "", xY = "", xZ = "";

            // For Fresa and PersLiber lines with no hook state, the snap point is the line's start
            // point actPini rather than actPapp.
            if (CommonSet.stcActualLine.nTipo == RalneVo.CadModel.v2.enTipoLav.Fresa || CommonSet.stcActualLine.nTipo == RalneVo.CadModel.v2.enTipoLav.PersLiber)
                if (CommonSet.actStateHook == 0)
                    PuntoSnap = CommonSet.actPini;
            // vede se in modo Ins/Out--> non visualizza pezzo gia' lavorato
            Boolean isViewActive = true;
            // In Rotate, tracks which list is shown as the auxiliary highlight: false for the
            // selection Ret_SelLav, true for the program list strLavsAux.
            Boolean isViewAux = false;

            // The selected works are not highlighted when mViewActive is off, for the two repeat
            // commands, or for alignment.
            if ((CommonSet.mViewActive == false || CommonSet.CommandIs(NameKey, CommonSet.CMD_REP) || CommonSet.CommandIs(NameKey, CommonSet.CMD_REPWK)) || _toolAllign)
                isViewActive = false;

            // interroga Ingombri Lav Selezionati
            if (!CommonSet.CommandIs(NameKey, CommonSet.CMD_ROTATE))
            {
                // calcola ingombro lavorazioni fresatura
                CommonSet.mCadPiece.GetRectLavs(CommonSet.mTypRecMAXMIN
                    + "," + (short)SelectLav
                    + ",0," + (CommonSet.mViewInOut ? CommonSet.mTypRecCLEAN : "")
                    + (isViewActive ? CommonSet.mTypRecDIRECT : "")
                    + "," + CommonSet.mLineeForBig.ToString()
                    , "", ref wRectSel, ref xPntsUni, ref Ret_SelLav);
            }
            else
            {
                // rotazione : calcola anche l'ingombro minimo del profilo
                CommonSet.mCadPiece.GetRectLavs(CommonSet.mTypRecMAXMIN + "," + (short)SelectLav + "," + CommonSet.mLineeForBig.ToString()
                    + (CommonSet.mViewInOut ? CommonSet.mTypRecCLEAN : "")
                    + (isViewActive ? CommonSet.mTypRecDIRECT : ""), "", ref wRectSel, ref xPntsUni, ref Ret_SelLav);
                // Rotate only. When profile points were returned they are written through a
                // temporary ini file into nGeo geometries, and GeometryToRect derives the minimum
                // rectangle, angle and point. CommonSet.iniUtili is cleared and the file deleted
                // afterwards.
                if (String.IsNullOrEmpty(xPntsUni) == false)
                {
                    // Temporary file name requested with a "Tool" prefix. It is removed by
                    // EliminaFile after use.
                    String fileTmp = CommonSet.GetTempFile("Tool", "", "");
                    // iniUtili points at the temporary file while FileIniFromProfile writes the
                    // profile into it. It is set back to null right after.
                    CommonSet.iniUtili = new CadIniFile(fileTmp, true);
                    // The packed points are prefixed with "\n\r" before conversion. The result is
                    // the number of geometries written.
                    int nGeo = CommonSet.FileIniFromProfile(1, CommonSet.nLavActFace_Free, "\n\r" + xPntsUni, true, true, false);
                    // With zero geometries GeometryToRect is skipped, and wRectTot, MinAngle and
                    // MinPnt keep their defaults.
                    if (nGeo > 0)
                        CadGeo.GeometryToRect(fileTmp, nGeo, 5, ref wRectTot, ref MinAngle, ref MinPnt);
                    CommonSet.iniUtili = null;
                    CadUtily.EliminaFile(fileTmp);
                }
            }
            //
            if (isViewActive && String.IsNullOrEmpty(Ret_SelLav) == false)
                cntDraw.locPanel.PushWorkListAux((short)
                    (CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace), 
                    Ret_SelLav, 1, CommonSet.mColors[(int)en_INDEX_COLOR.MarkerVector].num_value, false);
            else
                isViewActive = false;

            // interroga Ingombri Lav Selezionati
            wdblTempo = CommonSet.ConvertiQuota(1.0);
            // A rectangle smaller than one converted unit in X or Y is widened with
            // RectExpandeX/RectExpandeY. A single vertical line of width 0 therefore still gives a
            // rectangle usable for snapping and the dialogs.
            if (wRectSel.DIMX < wdblTempo)
                wRectSel.RectExpandeX(wdblTempo);
            if (wRectSel.DIMY < wdblTempo)
                wRectSel.RectExpandeY(wdblTempo);
            // la Baseline di partenza deve coincidere con l'ingombro selezionato
            if (CadPnt.PntInRect(CAD_PLANE.X_Y, new CAD_RECT2D(CAD_PLANE.X_Y, wRectSel), PuntoSnap) == false)
                PuntoSnap = wRectSel.MC;
            // Snap point appended to mSelPreMove as "x,y,z" in mNumberFormat. Move and Rotate add
            // it after a "|" to the plane string on OK.
            String strSelPreMove = mSelPreMove + PuntoSnap.x.ToString(CommonSet.mNumberFormat) + "," +
                PuntoSnap.y.ToString(CommonSet.mNumberFormat) + "," + PuntoSnap.z.ToString(CommonSet.mNumberFormat);


            // Row 0 is the base point, seeded with the snap point; i becomes 1.
            CommonSet.mquoteBuildXY[i, 0] = PuntoSnap.x;
            CommonSet.mquoteBuildXY[i++, 1] = PuntoSnap.y;
            // defaults per aggiorna display a add
            CommonSet.mquoteBuildXY[i, 0] = wRectSel.LX;
            // Row 1 holds the lower corner (LX, LY) of the selection rectangle; i becomes 2.
            CommonSet.mquoteBuildXY[i++, 1] = wRectSel.LY;
            CommonSet.mquoteBuildXY[i, 0] = wRectSel.UX;
            // Row 2 holds the upper corner (UX, UY); i ends at 3.
            CommonSet.mquoteBuildXY[i++, 1] = wRectSel.UY;
            //
            CAD_PNT3D loc_Papprendi = wRectSel.MC;
            // Registers a rectangle snap on the selection bounds. Its tolerance is half the marker
            // size converted to drawing units.
            CommonSet.InitAuxSnap((short)enTipoSnap.Rectangle,
                CommonSet.ConvertiQuota(CommonSet.mMarkerDim.num_value) * 0.5, wRectSel);

            // Decides whether the Rotate, Mirror and Repeat dialogs enable direct mode through
            // m_bEnableDirect. It is false for repeat-on-work and for the listed states below.
            Boolean accept = true;
            if (CommonSet.CommandIs(NameKey, CommonSet.CMD_REPWK))
            {
                // Repeat-on-work never enables direct mode.
                accept = false;
            }
            else if (CommonSet.nLavActFace_Free == 0 ||
                CommonSet.actLinkedList == 0 || CommonSet.actIsEmpty != 0 ||
                SelectLav == CAD_SELLAV.ALBLAV_MATCH ||
                CommonSet.stcActualLine.numProg == CommonSet.prog_Setup)
            {
                // Direct mode is off with no free work, no linked list, an empty state, a match
                // selection, or when the current line is the setup program.
                accept = false;
            }
            // For a direct-capable rotation, the rectangle and list of works from the current
            // line's program number up to prog_End replace wRectTot and fill strLavsAux.
            if (accept && CommonSet.CommandIs(NameKey, CommonSet.CMD_ROTATE))
            {
                CommonSet.mCadPiece.GetRectLavs(CommonSet.mTypRecMAXMIN
                + "," + (short)CAD_SELLAV.ALBLAV_PROG + ","
                + (CommonSet.mViewInOut ? CommonSet.mTypRecCLEAN : "")
               + (isViewActive ? CommonSet.mTypRecDIRECT : "")
                , CommonSet.stcActualLine.numProg.ToString() + "," + CommonSet.prog_End.ToString(),
                 ref wRectTot, ref xPntsUni, ref strLavsAux);
            }
            // Snap ogni volta
            Boolean isOrigin = true;
            // Puts input into XY command mode with the snap filter on. The lock point and previous
            // point both start at row 0, the base point.
            CommonSet.mbIsCommandXY = true;
            SetFilterSnap(true);
            CommonSet.mQuoteLockXY.PntSet(CommonSet.mquoteBuildXY[0, 0], CommonSet.mquoteBuildXY[0, 1]);
            CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
            // 3D learning is on when mEnApprendi3D is set, or when markers are enabled and at
            // least one marker item exists.
            CommonSet.mbApprendiXYZ = CommonSet.mEnApprendi3D > 0 || (CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0);
            CommonSet.InitializeForXYForm(true, false, true, false);
            // interfaccia vari comandi
            if (_toolAllign)
            {
                // Alignment shows no dialog; PlaneTool only receives prompt text. For keys
                // starting with CMD_ALLIGN it is DONE, plus message 971 unless the key is ALLXY
                // and message 972 unless it is ALLZ.
                if (NameKey.StartsWith(CommonSet.CMD_ALLIGN))
                {
                    // DONE is the base text; a plain CMD_ALLIGN key gets both extra messages
                    // appended.
                    PlaneTool = CommonSet.DONE;
                    if (!CommonSet.CommandIs(NameKey, CommonSet.CMD_ALLXY))
                        PlaneTool += "\n" + CommonSet.LeggiMessaggio(971, false);
                    if (!CommonSet.CommandIs(NameKey, CommonSet.CMD_ALLZ))
                        PlaneTool += "\n" + CommonSet.LeggiMessaggio(972, false);
                }
                else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_ALLASSE))
                    PlaneTool = CommonSet.LeggiMessaggio(870, false);
                else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_ALLZET))
                    PlaneTool = CommonSet.LeggiMessaggio(872, false);
                else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_ALLALL))
                    PlaneTool = CommonSet.LeggiMessaggio(973, false);
                else
                    PlaneTool = CommonSet.LeggiMessaggio(168, false);
                // manually changes
                if(ApplyCopia)
                {
                    // Asked only when copying is on. Cancel aborts the command, No turns copying
                    // off, Yes keeps it.
                    DialogResult res= CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(178, false), CommonSet.m_stCommandCaption,
                        global::System.Windows.Forms.MessageBoxButtons.YesNoCancel, global::System.Windows.Forms.MessageBoxIcon.Question, false);
                    if (res == DialogResult.Cancel)
                        isNoReportIni = true;
                    else if (res == DialogResult.No)
                        ApplyCopia = false;
                }
            }
            else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_MOVE))
            {
                // Rows i, i+1 and i+2 all start at the base point. The m_idAdd column of rows i+1
                // and i+2 is cleared before any pick.
                CommonSet.mquoteBuildXY[i, 0] = CommonSet.mquoteBuildXY[0, 0];
                CommonSet.mquoteBuildXY[i, 1] = CommonSet.mquoteBuildXY[0, 1];

                CommonSet.mquoteBuildXY[i + 1, 0] = CommonSet.mquoteBuildXY[0, 0];
                CommonSet.mquoteBuildXY[i + 1, 1] = CommonSet.mquoteBuildXY[0, 1];
                CommonSet.mquoteBuildXY[i + 1, CommonSet.m_idAdd] = 0;
                CommonSet.mquoteBuildXY[i + 2, 0] = CommonSet.mquoteBuildXY[0, 0];
                CommonSet.mquoteBuildXY[i + 2, 1] = CommonSet.mquoteBuildXY[0, 1];
                CommonSet.mquoteBuildXY[i + 2, CommonSet.m_idAdd] = 0;
                // Move
                Form frmPtr = new frmToolMove();
                ((frmToolMove)frmPtr).rctBound = wRectSel;
                // The dialog is closed and shown again each round. OK takes its plane plus the
                // snap point and its copy flag. IsQuotaXY means the user asked to pick points in
                // the drawing. Any other close cancels.
                do
                {
                    if (((frmToolMove)frmPtr).ShowDialog(this) == DialogResult.OK)
                    {
                        PlaneTool = ((frmToolMove)frmPtr).mbsPlane + "|" + strSelPreMove;
                        ApplyCopia = ((frmToolMove)frmPtr).m_bIns;
                        break;
                    }
                    else if (((frmToolMove)frmPtr).IsQuotaXY)
                    {
                        // Reads direct mode, the base-point choice and the quota counter from the
                        // closed dialog before the table is rebuilt.
                        wIsPara = ((frmToolMove)frmPtr).m_bDirect;
                        int wIsPoint = ((frmToolMove)frmPtr).m_bRect;
                        int wIsPara1 = ((frmToolMove)frmPtr).CounterQuotaXY;
                        PlaneTool = ((frmToolMove)frmPtr).mbsPlane;
                        // ripristina origine iniziale
                        CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = wIsPara;
                        // Base-point options are measured on the selection rectangle, with its
                        // centre as option 1.
                        wRectTot = wRectSel;
                        loc_Papprendi = wRectTot.MC;
                        CommonSet.mquoteBuildXY[0, 0] = PuntoSnap.x;
                        CommonSet.mquoteBuildXY[0, 1] = PuntoSnap.y;
                        // wIsPoint picks the base point: 1 centre, 2 (LX, LY), 3 (UX, LY), 4 (UX,
                        // UY), 5 (LX, UY), anything else the snap point. For example, 3 on a
                        // rectangle from (0,0) to (100,50) gives (100,0).
                        if (wIsPoint == 1)
                        {
                            CommonSet.mquoteBuildXY[0, 0] = loc_Papprendi.x;
                            CommonSet.mquoteBuildXY[0, 1] = loc_Papprendi.y;
                        }
                        else if (wIsPoint == 2)
                        {
                            CommonSet.mquoteBuildXY[0, 0] = wRectTot.LX;
                            CommonSet.mquoteBuildXY[0, 1] = wRectTot.LY;
                        }
                        else if (wIsPoint == 3)
                        {
                            CommonSet.mquoteBuildXY[0, 0] = wRectTot.UX;
                            CommonSet.mquoteBuildXY[0, 1] = wRectTot.LY;
                        }
                        else if (wIsPoint == 4)
                        {
                            CommonSet.mquoteBuildXY[0, 0] = wRectTot.UX;
                            CommonSet.mquoteBuildXY[0, 1] = wRectTot.UY;
                        }
                        else if (wIsPoint == 5)
                        {
                            CommonSet.mquoteBuildXY[0, 0] = wRectTot.LX;
                            CommonSet.mquoteBuildXY[0, 1] = wRectTot.UY;
                        }
                        // Row i copies the chosen base, and the lock and previous points move
                        // there. Rows 1 and 2 are refreshed from the rectangle.
                        CommonSet.mquoteBuildXY[i, 0] = CommonSet.mquoteBuildXY[0, 0];
                        CommonSet.mquoteBuildXY[i, 1] = CommonSet.mquoteBuildXY[0, 1];
                        CommonSet.mQuoteLockXY.PntSet(CommonSet.mquoteBuildXY[0, 0], CommonSet.mquoteBuildXY[0, 1]);
                        CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                        CommonSet.mquoteBuildXY[1, 0] = wRectTot.LX;
                        CommonSet.mquoteBuildXY[1, 1] = wRectTot.LY;
                        CommonSet.mquoteBuildXY[2, 0] = wRectTot.UX;
                        CommonSet.mquoteBuildXY[2, 1] = wRectTot.UY;
                        // Step code for ApprendiOnCommand: 1000 without direct mode, 1020 with it.
                        // When the counter is 1 or more it becomes 1021 for 1 and 1023 for any
                        // other value.
                        int wIsStep = 1000;
                        // prepara apprendi
                        if (wIsPara > 0)
                        {
                            wIsStep = 1020;
                            if (wIsPara1 > 0)
                            {
                                wIsStep = wIsPara1 == 1 ? 1021 : 1023;
                                // When resuming at a later quota, the dialog's current X and Y
                                // replace row i if they parse as numbers. That point becomes the
                                // lock, so picking continues from the value already entered.
                                CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                                CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                                if (CommonSet.TestStringParameter(xX, ref wdblTempo) == true)
                                    CommonSet.mquoteBuildXY[i, 0] = wdblTempo;
                                if (CommonSet.TestStringParameter(xY, ref wdblTempo) == true)
                                    CommonSet.mquoteBuildXY[i, 1] = wdblTempo;
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.mquoteBuildXY[i, 0], CommonSet.mquoteBuildXY[i, 1]);
                                CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                            }
                        }
                        // push e disegna
                        if (ApprendiOnCommand(isOrigin, wIsStep,
                            (Int16)(i + wIsPara1), wIsPara == 0 ? CommonSet.LOCK_MOVE : CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                        {
                            // After a successful pick, further picks in this command are no longer
                            // treated as origin.
                            isOrigin = false;
                            // comanda la prima quota
                            if (wIsPara1 == 0)
                            {
                                // On the first quota the picked X, Y and Z from the returned plane
                                // string go back to the dialog.
                                CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                                CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                                CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Z, CommonSet.DEL_PAR, ref xZ);
                                ((frmToolMove)frmPtr).AssignPoint(xX, xY, xZ);
                            }
                            else
                                ((frmToolMove)frmPtr).
                                    AssignPoint(CommonSet.mquoteBuildXY[i + wIsPara1, CommonSet.m_idAdd].ToString(CommonSet.mNumberFormat), "", "");
                            // comanda la seconda quota
                            if (wIsPara1 == 0 && wIsPara > 0)
                            {
                                // In direct mode the first pick chains to the second (row i+1) and
                                // third (row i+2) quotas. After each it advances CounterQuotaXY
                                // and shows that row's m_idAdd value; a failed pick stops the
                                // chain.
                                if (ApprendiOnCommand(isOrigin, 1021,
                                    (Int16)(i + 1), CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                                {
                                    ((frmToolMove)frmPtr).CounterQuotaXY = 1;
                                    ((frmToolMove)frmPtr).
                                        AssignPoint(CommonSet.mquoteBuildXY[i + 1, CommonSet.m_idAdd].ToString(CommonSet.mNumberFormat),
                                        "", "");
                                    // comanda la terza quota
                                    if (ApprendiOnCommand(isOrigin, 1023,
                                        (Int16)(i + 2), CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                                    {
                                        ((frmToolMove)frmPtr).CounterQuotaXY = 2;
                                        ((frmToolMove)frmPtr).
                                            AssignPoint(CommonSet.mquoteBuildXY[i + 2, CommonSet.m_idAdd].ToString(CommonSet.mNumberFormat),
                                            "", "");
                                    }
                                }
                            }
                        }
                        ((frmToolMove)frmPtr).IsQuotaXY = false;
                        // Err is still 0 at this point, so isOrigin is cleared after every quota
                        // round whether or not a pick succeeded.
                        if (Err == 0)
                            isOrigin = false;
                    }
                    else
                    {
                        isNoReportIni = true;
                        break;
                    }
                } while (isNoReportIni == false);
                // The dialog is disposed after the loop; any exception from Dispose is swallowed
                // by the empty catch.
                try
                {
                    ((frmToolMove)frmPtr).Dispose();
                    frmPtr = null;
                }
                catch
                {
                }
            }// end Move
            else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_ROTATE))
            {
                // Rotate dialog gets the direct-mode permission, the selection bounds and the
                // minimum angle and point computed from the profile geometry.
                Form frmPtr = new frmToolRotate();
                ((frmToolRotate)frmPtr).m_bEnableDirect = accept;
                ((frmToolRotate)frmPtr).rctBound = wRectSel;
                ((frmToolRotate)frmPtr)._angleMin = MinAngle;
                ((frmToolRotate)frmPtr)._pntMin = MinPnt;
                do
                {
                    if (((frmToolRotate)frmPtr).ShowDialog(this) == DialogResult.OK)
                    {
                        PlaneTool = ((frmToolRotate)frmPtr).mbsPlane + "|" + strSelPreMove;
                        ApplyCopia = ((frmToolRotate)frmPtr).m_bIns;
                        break;
                    }
                    else if (((frmToolRotate)frmPtr).IsQuotaXY)
                    {
                        // With direct mode and counter 1, row i is set to actPini and the
                        // highlight switches once to the program list. Otherwise the centre is
                        // parsed from the plane string and the highlight switches back to the
                        // selection.
                        short wIsPara1 = ((frmToolRotate)frmPtr).CounterQuotaXY;
                        wIsPara = ((frmToolRotate)frmPtr).m_bDirect ? (short)1 : (short)0;
                        // controlli su parametri
                        if (wIsPara > 0 && wIsPara1 == 1)
                        {
                            CommonSet.mquoteBuildXY[i, 0] = CommonSet.actPini.x;
                            CommonSet.mquoteBuildXY[i, 1] = CommonSet.actPini.y;
                            if (isViewActive && (isViewAux == false))
                            {
                                isViewAux = true;
                                cntDraw.locPanel.PushWorkListAux((short)
                                    (CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace),
                                    strLavsAux, 1, CommonSet.mColors[(int)en_INDEX_COLOR.MarkerVector].num_value, false);
                            }
                        }
                        else
                        {
                            // prende punto riferimento rotazione
                            PlaneTool = ((frmToolRotate)frmPtr).mbsPlane;
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                            // When either field is not numeric, row i falls back to the snap
                            // point.
                            if (CadType.IsNumeric(xX, false) && CadType.IsNumeric(xY, false))
                            {
                                CommonSet.mquoteBuildXY[i, 0] = CadType.CastToDbl(xX, PuntoSnap.x);
                                CommonSet.mquoteBuildXY[i, 1] = CadType.CastToDbl(xY, PuntoSnap.y);
                            }
                            else
                            {
                                CommonSet.mquoteBuildXY[i, 0] = PuntoSnap.x;
                                CommonSet.mquoteBuildXY[i, 1] = PuntoSnap.y;
                            }
                            // 
                            if (isViewActive && isViewAux)
                            {
                                isViewAux = false;
                                cntDraw.locPanel.PushWorkListAux(
                                    (short)(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace), 
                                    Ret_SelLav, 1, CommonSet.mColors[(int)en_INDEX_COLOR.MarkerVector].num_value, false);
                            }
                        }// push e disegna
                        // Picks on row i plus the counter. The first quota returns X and Y to the
                        // dialog, then chains a 1023 pick on row i+1. The message shown depends on
                        // whether row 3's m_idAdd, which is row i, is zero.
                        if (ApprendiOnCommand(isOrigin, 1020, (Int16)(i + wIsPara1), CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                        {
                            isOrigin = false;
                            if (wIsPara1 == 0)
                            {
                                // comanda la quotatura orizz e verticale
                                CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                                CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                                ((frmToolRotate)frmPtr).AssignPoint(xX, xY);
                                if (ApprendiOnCommand(isOrigin, 1023, (Int16)(i + 1), CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                                {
                                    ((frmToolRotate)frmPtr).CounterQuotaXY = 1;
                                    ((frmToolRotate)frmPtr).AssignPoint(CommonSet.mquoteBuildXY[i + 1, CommonSet.m_idAdd].ToString(CommonSet.mNumberFormat),
                                        CommonSet.IntValue(CommonSet.mquoteBuildXY[3, CommonSet.m_idAdd]) == 0 ?
                                        CommonSet.LeggiMessaggio(148, false) : CommonSet.LeggiMessaggio(149, false));
                                }
                            }
                            else
                                ((frmToolRotate)frmPtr).
                                    AssignPoint(CommonSet.mquoteBuildXY[i + 1, CommonSet.m_idAdd].ToString(CommonSet.mNumberFormat),
                                    CommonSet.IntValue(CommonSet.mquoteBuildXY[3, CommonSet.m_idAdd]) == 0 ?
                                    CommonSet.LeggiMessaggio(148, false) : CommonSet.LeggiMessaggio(149, false));
                        }
                        ((frmToolRotate)frmPtr).IsQuotaXY = false;
                        // Cleared whether or not the pick succeeded, so later rounds never start
                        // as origin.
                        isOrigin = false;
                    }
                    else
                    {
                        isNoReportIni = true;
                        break;
                    }
                } while (isNoReportIni == false);
                try
                {
                    ((frmToolRotate)frmPtr).Dispose();
                    frmPtr = null;
                }
                catch
                {
                }
            }// end Rotate
            else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_MIRROR) ||
                    CommonSet.CommandIs(NameKey, CommonSet.CMD_MIRRY) ||
                    CommonSet.CommandIs(NameKey, CommonSet.CMD_MIRRYW) ||
                    CommonSet.CommandIs(NameKey, CommonSet.CMD_MIRROT))
            {
                // Mirror dialog. It can change the command key to another mirror variant, which
                // the final switch then uses.
                Form frmPtr = new frmToolMirror();
                ((frmToolMirror)frmPtr).m_bEnableDirect = accept;
                do
                {
                    if (((frmToolMirror)frmPtr).ShowDialog(this) == DialogResult.OK)
                    {
                        NameKey = ((frmToolMirror)frmPtr).nameKey;
                        PlaneTool = ((frmToolMirror)frmPtr).mbsPlane;
                        ApplyCopia = ((frmToolMirror)frmPtr).m_bIns;
                        break;
                    }
                    else if (((frmToolMirror)frmPtr).IsQuotaXY)
                    {
                        // The variant chosen in the dialog is stored in both NameKey and
                        // CommonSet.m_KeyTool before picking, so the pick code sees the current
                        // variant.
                        NameKey = ((frmToolMirror)frmPtr).nameKey;
                        CommonSet.m_KeyTool = NameKey;
                        // ripristina origine iniziale
                        CommonSet.mQuoteLockXY.PntSet(CommonSet.mquoteBuildXY[0, 0], CommonSet.mquoteBuildXY[0, 1]);
                        // Counter 1 means the second point. Row i starts at the base point and is
                        // replaced by the dialog's X and Y when they parse, then becomes the lock.
                        int wIsPara1 = ((frmToolMirror)frmPtr).CounterQuotaXY;
                        if (wIsPara1 == 1)
                        {
                            CommonSet.mquoteBuildXY[i, 0] = CommonSet.mquoteBuildXY[0, 0];
                            CommonSet.mquoteBuildXY[i, 1] = CommonSet.mquoteBuildXY[0, 1];
                            PlaneTool = ((frmToolMirror)frmPtr).mbsPlane;
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                            if (CommonSet.TestStringParameter(xX, ref wdblTempo) == true)
                                CommonSet.mquoteBuildXY[i, 0] = wdblTempo;
                            if (CommonSet.TestStringParameter(xY, ref wdblTempo) == true)
                                CommonSet.mquoteBuildXY[i, 1] = wdblTempo;
                            CommonSet.mQuoteLockXY.PntSet(CommonSet.mquoteBuildXY[i, 0], CommonSet.mquoteBuildXY[i, 1]);
                        }
                        // push e disegna
                        if (ApprendiOnCommand(isOrigin, 1001, (Int16)(i + wIsPara1), CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                        {
                            // The picked X and Y are sent back to the dialog.
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                            ((frmToolMirror)frmPtr).AssignPoint(xX, xY);
                            // comanda la seconda quota
                            if (CommonSet.CommandIs(NameKey, CommonSet.CMD_MIRROT) && wIsPara1 == 0)
                            {
                                // Only CMD_MIRROT on the first quota chains a second pick (code
                                // 1003) on row i+1, setting the dialog counter to 1 when it
                                // succeeds.
                                if (ApprendiOnCommand(isOrigin, 1003,
                                    (Int16)(i + 1), CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                                {
                                    CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                                    CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                                    ((frmToolMirror)frmPtr).CounterQuotaXY = 1;
                                    ((frmToolMirror)frmPtr).AssignPoint(xX, xY);
                                }
                            }
                        }
                        ((frmToolMirror)frmPtr).IsQuotaXY = false;
                        // Cleared after each pick round regardless of success.
                        isOrigin = false;
                    }
                    else
                    {
                        isNoReportIni = true;
                        break;
                    }
                } while (isNoReportIni == false);

                try
                {
                    ((frmToolMirror)frmPtr).Dispose();
                    frmPtr = null;
                }
                catch
                {
                }
            }// end Mirror
            else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_REP))
            {
                // Repeat dialog. Direct mode is read only on OK and selects TOOL_RIPETE or
                // TOOL_SERIE.
                Form frmPtr = new frmToolRepeat();
                ((frmToolRepeat)frmPtr).m_bEnableDirect = accept;
                do
                {
                    if (((frmToolRepeat)frmPtr).ShowDialog(this) == DialogResult.OK)
                    {
                        // copy and repeated
                        wIsPara = ((frmToolRepeat)frmPtr).m_bDirect;
                        // On OK the dialog's plane string becomes the parameters; no snap point is
                        // appended for repeats.
                        PlaneTool = ((frmToolRepeat)frmPtr).mbsPlane;
                        break;
                    }
                    else if (((frmToolRepeat)frmPtr).IsQuotaXY)
                    {
                        // add di default pari al minimo
                        CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = 1;

                        // push e disegna
                        if (ApprendiOnCommand(isOrigin, 1020,
                            (Int16)(i), CommonSet.LOCK_POS, "", true, true, ref PlaneTool))
                        {
                            // Before this pick, row 0's m_idAdd column is set to 1. The pick uses
                            // code 1020 on row i, and the picked X and Y are returned to the
                            // dialog.
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                            ((frmToolRepeat)frmPtr).AssignPoint(xX, xY);
                        }
                        ((frmToolRepeat)frmPtr).IsQuotaXY = false;
                        isOrigin = false;
                    }
                    else
                    {
                        isNoReportIni = true;
                        break;
                    }
                } while (isNoReportIni == false);

                try
                {
                    ((frmToolRepeat)frmPtr).Dispose();
                    frmPtr = null;
                }
                catch
                {
                }
            }// end Rip
            else if (CommonSet.CommandIs(NameKey, CommonSet.CMD_REPWK))
            {
                // Repeat-on-work dialog. A pick here selects one work by position, not a
                // displacement.
                Form frmPtr = new frmToolRepeatPr();

                do
                {
                    if (((frmToolRepeatPr)frmPtr).ShowDialog(this) == DialogResult.OK)
                    {
                        PlaneTool = ((frmToolRepeatPr)frmPtr).mbsPlane;
                        break;
                    }
                    else if (((frmToolRepeatPr)frmPtr).IsQuotaXY)
                    {
                        // Picks one point with code 1017 on row 0, with no lock and the
                        // fourth-from-last flag false.
                        if (ApprendiOnCommand(isOrigin, 1017, 0, "", "", false, true, ref PlaneTool))
                        {
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_X, CommonSet.DEL_PAR, ref xX);
                            CadStr.SbufToOneField(PlaneTool, CommonSet.FORMAT_VECT_Y, CommonSet.DEL_PAR, ref xY);
                            // Picked point; a field that cannot be parsed becomes 0.
                            CAD_PNT3D wPntMin = new CAD_PNT3D(CadType.CastToDbl(xX, 0), CadType.CastToDbl(xY, 0), 0);
                            // find near
                            String Handle, ShapeTxt, TypeTxt, newStr;
                            Handle = ShapeTxt = TypeTxt = newStr = String.Empty;
                            int wLav = 0;
                            int Num1Prg = 0;
                            xX = String.Empty; xY = String.Empty;

                            // A zero result from MatchLav means a work was found near the point.
                            // Otherwise wLav is reset to 0 and the dialog receives no work.
                            if (CommonSet.mCadPiece.MatchLav("", wPntMin, 0, ref wLav, ref Num1Prg,
                                ref Handle, ref TypeTxt, ref ShapeTxt) == 0)
                            {
                                // Rejected by default. The work is kept only if it is in the
                                // linked list with KEY_LAV <= 0, and either KEY_TYP is 0 or
                                // KEY_FSH is not positive.
                                Num1Prg = 1;
                                // verifica da profilo
                                if (CommonSet.mCadPiece.IsInLinkedList(1, ref Handle, ref TypeTxt, ref ShapeTxt, ref newStr, wLav, 0) != 0)
                                {
                                    // KEY_LAV > 0 keeps Num1Prg positive, so the work is rejected.
                                    CadStr.SbufToOneField(newStr, CommonSet.KEY_LAV, CommonSet.DEL_PAR, ref Num1Prg);
                                    if (Num1Prg <= 0)
                                    {
                                        CadStr.SbufToOneField(newStr, CommonSet.KEY_TYP, CommonSet.DEL_PAR, ref Num1Prg);
                                        // rigetta nested se in lista
                                        if (Num1Prg != 0)
                                        {
                                            // With a non-zero KEY_TYP the decision rests on
                                            // KEY_FSH. For example, KEY_FSH 2 gives 1 (reject) and
                                            // KEY_FSH 0 gives 0 (accept).
                                            CadStr.SbufToOneField(newStr, CommonSet.KEY_FSH, CommonSet.DEL_PAR, ref Num1Prg);
                                            Num1Prg = Num1Prg > 0 ? 1 : 0;
                                        }
                                    }
                                }
                                // allarme 
                                if (Num1Prg > 0)
                                {
                                    // A rejected work raises message 848 and is replaced by 0
                                    // before being passed to the dialog.
                                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(848, false), CommonSet.m_stCommandCaption,
                                        global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Information, false);
                                    wLav = 0;
                                }
                            }
                            else
                            {
                                // No work matched the point, so 0 is passed to the dialog.
                                wLav = 0;
                            }
                            // assegna
                            ((frmToolRepeatPr)frmPtr).AssignWork(wLav);
                        }
                        ((frmToolRepeatPr)frmPtr).IsQuotaXY = false;
                        // Cleared after each pick round; the dialog is then shown again with the
                        // assigned work.
                        isOrigin = false;
                    }
                    else
                    {
                        isNoReportIni = true;
                        break;
                    }
                } while (isNoReportIni == false);

                try
                {
                    ((frmToolRepeatPr)frmPtr).Dispose();
                    frmPtr = null;
                }
                catch
                {
                }
            }// end Rip
            // 
            if (isViewActive)
                cntDraw.locPanel.PopWorkListAux((short)
                    (CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace), 
                    1);

            // The auxiliary highlight pushed earlier has already been popped. A cancelled dialog
            // now ends the command with -1.
            if (isNoReportIni == true)
            {
                CommonExitTool(-1, false, false, false, 0, false, false);
                return false;
            }
            // 
            wUnView = CommonSet.mDrawViewSide;
            // Second filter pass in box view. A new selection is allowed only when copying or for
            // the two repeat commands.
            CommonSet.mDrawViewSide = global::RalneVo.CadPanelDraw.v2.enViewMode.VIEWMODE_BOX;
            Boolean SelLavOld = true;
            Boolean SelTypOld = true;
            Boolean SelLavNew = ApplyCopia ||
                CommonSet.CommandIs(NameKey, CommonSet.CMD_REP) ||
                CommonSet.CommandIs(NameKey, CommonSet.CMD_REPWK);
            Boolean SelTypNew = true;
            if (ToolFilterMatch(SelLavOld, SelTypOld, SelLavNew, SelTypNew, "", "", ref SelectLav) == false)
            {
                CommonSet.mDrawViewSide = wUnView;
                CommonExitTool(-1, false, false, false, 0, false, false);
                return false;
            }
            CommonSet.mDrawViewSide = wUnView;
            // The final copy choice is stored back, and the menu items are set with
            // StateMenuItems(false) while the tool runs.
            CommonSet.mApplyCopia = ApplyCopia;
            StateMenuItems(false);

            // On side 0 the view index is appended to the parameters as "IndexView=".
            if (CommonSet.IsFaceSIDE0)
                PlaneTool += "|IndexView=" + CommonSet.mFaceF0_View.ToString();

            SetAllStatusFree(1);

            // Report text is message 790 with MAXKEY replaced by the command caption, plus the
            // selection description. A match selection shows ALBLAV_MATCH regardless of SelectLav.
            String strTempo = CommonSet.LeggiMessaggio(790, false).
                Replace(CommonSet.MAXKEY, ("Tool->" + CommonSet.m_stCommandCaption + "\n")) + "|" + CommonSet.SelectLavMessaggio(
                CommonSet.bSelectedMatch ? CAD_SELLAV.ALBLAV_MATCH : SelectLav);
            // The copy note (message 794) is added only when copying.
            if (ApplyCopia == true)
                strTempo += "\n\r" + CommonSet.LeggiMessaggio(794, false);

            cntCommand.ReportCommand(strTempo, false, false, false);

            String ErrStr = "";
            // costruisce filtro
            String SelFilter = CommonSet.mTypRecMAXMIN + "," + ((short)SelectLav).ToString() + (ApplyCopia ? ("," + CommonSet.mTypRecAPPLY) : "");
            // SelFilter is the MAXMIN record type, the selection mode and, when copying, the APPLY
            // type. The key, which may have come from the Mirror dialog, picks the operation; a
            // key matching no case leaves Err at 0.
            switch (NameKey)
            {
                #region CMD_XXX
                // Move and every alignment key run TOOL_TRASLA. The caption with spaces replaced
                // by underscores is passed as the operation name.
                case CommonSet.CMD_MOVE:
                case CommonSet.CMD_ALLASSE:
                case CommonSet.CMD_ALLZET:
                case CommonSet.CMD_ALLALL:
                case CommonSet.CMD_ALLXY:
                case CommonSet.CMD_ALLZ:
                case CommonSet.CMD_ALLX:
                case CommonSet.CMD_ALLY:
                    Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_TRASLA, SelFilter, "",
                        PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    break;
                // Rotation runs TOOL_RUOTA with the plane string that carries the centre and the
                // snap point.
                case CommonSet.CMD_ROTATE:
                    Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_RUOTA, SelFilter, "",
                        PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    break;
                case CommonSet.CMD_MIRROR:
                case CommonSet.CMD_MIRRY:
                    // CMD_MIRROR with vertex index 0, or CMD_MIRRY with a positive index, run
                    // TOOL_SPECULA; the other combinations run TOOL_SPECULA_XY. For example,
                    // CMD_MIRROR with indVert 2 gives TOOL_SPECULA_XY, and mEnKeyChg 0 always
                    // sends CMD_MIRROR to TOOL_SPECULA.
                    if (NameKey == CommonSet.CMD_MIRROR && indVert == 0 ||
                        NameKey == CommonSet.CMD_MIRRY && indVert > 0)
                    {
                        Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_SPECULA, SelFilter, "",
                            PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    }
                    else
                        Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_SPECULA_XY, SelFilter, "",
                            PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    break;
                // CMD_MIRRYW maps to TOOL_SPECULA_X.
                case CommonSet.CMD_MIRRYW:
                    Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_SPECULA_X, SelFilter, "",
                        PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    break;
                // CMD_MIRROT maps to TOOL_SPECULA_Y.
                case CommonSet.CMD_MIRROT:
                    Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_SPECULA_Y, SelFilter, "",
                        PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    break;
                // Repeat uses TOOL_RIPETE without direct mode and TOOL_SERIE with it.
                case CommonSet.CMD_REP:
                    if (wIsPara == 0)
                        Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_RIPETE, SelFilter, "",
                            PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    else
                        Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_SERIE, SelFilter, "",
                            PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    break;
                // Repeat-on-work always uses TOOL_SERIE.
                case CommonSet.CMD_REPWK:
                    Err = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_SERIE, SelFilter, "",
                        PlaneTool, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ErrStr);
                    break;
                #endregion
            }

            // Exits with the tool's code, flagging when ErrStr came back non-empty. The method
            // returns true even when Err is non-zero.
            CommonExitTool((short)Err, String.IsNullOrEmpty(ErrStr) == false, false, false, 0, false, false);
            return true;
        }
    }
}
