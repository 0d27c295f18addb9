/*
 * Handles keyboard and mouse input on the control's drawing panel. In XY learning mode, key-up
 * does the following: Esc cancels, Enter confirms a typed or menu-built plane or the last mouse
 * point, letter keys pick a drawing command while the popup is active, and Ctrl+X cycles the snap
 * type. Outside that mode, key-up moves the current work line or deletes it. Mouse move and wheel
 * store the cursor in strPmove and pass it to MouseApprendi. Shift+left press starts the panel's
 * rectangle selection. PanelDraw_RectSelect maps two corner points onto the face and then either
 * hands the rectangle to sequence handling or filters and selects works. mIsInEvent guards against
 * re-entry.
 */
namespace RalneVo.TaltaNo
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadPanelDraw.v2;

    public partial class ctrlDraw : UserControl
    {
        /// <summary>
        /// Drawing panel used for its view mode, size, active face, rectangle selection and work
        /// selection calls.
        /// </summary>
        internal RalneVo.CadPanelDraw.v2.CadPanelDraw locPanel;
        /// <summary>
        /// Re-entrancy flag: set while a handler does its work, and every handler returns early
        /// while it is set.
        /// </summary>
        private bool mIsInEvent;

        /// <summary>
        /// Signed wheel notches, non-zero only during the MouseApprendi call made from the wheel
        /// handler; Delta 240 gives 2, -120 gives -1, and integer division makes 60 give 0.
        /// </summary>
        private int mClickMouseWheel;
        /// <summary>
        /// True once a cursor position has been stored in strPmove; Enter can only confirm a point
        /// after that, and the small-move filter only applies then.
        /// </summary>
        private bool bPntMove;
        /// <summary>
        /// Last handled cursor position in panel pixels; only x and y are set.
        /// </summary>
        private CAD_PNT3D strPmove;
        /// <summary>
        /// Start corner of the selection rectangle in face coordinates, filled by PointToFaceMatch;
        /// z is forced to 0 before use.
        /// </summary>
        private CAD_PNT3D strP0;
        /// <summary>
        /// End corner of the selection rectangle, filled the same way as strP0.
        /// </summary>
        private CAD_PNT3D strPX;
        /// <summary>
        /// When set, the next key-up in learning mode is swallowed and the flag cleared; any key-up
        /// outside learning mode also clears it.
        /// </summary>
        private bool mKeyDrawClose;
        /// <summary>
        /// Read when redrawing a side: if true, the marker is removed before DrawSide and drawn
        /// again afterwards.
        /// </summary>
        private bool bViewMarker;
        /// <summary>
        /// Slave flag passed to DrawMarker when the marker is redrawn after a side redraw.
        /// </summary>
        private bool bSlaveMarker;
        /// <summary>
        /// While this or locMenuDraw is visible, learning-mode keys, moves and wheel are ignored.
        /// </summary>
        private ContextMenuStrip locMenuSnap;
        internal ContextMenuStrip locMenuDraw;

        /// <summary>
        /// Runs two branches. In learning mode the key is consumed here. Otherwise only Delete and
        /// navigation keys act, on the current work line.
        /// </summary>
        private void PanelDraw_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.DesignMode || this.mIsInEvent) return;
            if (this.IsGLError) return;
            if (this.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_MAIN || this.AttivaPiece > 0) return;
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE) return;
            if (CommonSet.mViewNesting && CommonSet.mNest_InProcess) return;

            if (CommonSet.mbApprendiQuotaXY)
            {
                // Marked handled before any early return, so in learning mode no key reaches other
                // processing even while a menu is open.
                e.Handled = true; e.SuppressKeyPress = true;
                if (this.locMenuDraw.Visible || this.locMenuSnap.Visible) return;
                if (this.mKeyDrawClose) { this.mKeyDrawClose = false; return; }
                // From here every exit of the learning branch must go through L_OUT to clear the
                // flag, except the Ctrl check further down, which clears it itself.
                this.mIsInEvent = true;
                //GESTIONE DEI TASTI
                if (e.KeyCode == Keys.Escape) //Esc
                {
                    this.OnCloseXY(string.Empty, false);
                }
                else if (e.KeyCode == Keys.Return) //Invio
                {
                    if (CommonSet.mbKeysBuild)
                    {
                        // A typed plane string wins. If there is none, a positive menuNoSave Tag
                        // makes the plane be assembled from the per-axis menu items.
                        if (!string.IsNullOrEmpty(CommonSet.mbsPlaneQuotaXY) || (short)CadType.CastToInt(this.locMenuDraw.Items["menuNoSave"].Tag, 0) > 0)
                        {
                            if (!string.IsNullOrEmpty(CommonSet.mbsPlaneQuotaXY))
                            {
                                this.ClosePanelXY();
                                this.OnCloseXY(CommonSet.mbsPlaneQuotaXY, true);
                                goto L_OUT;
                            }
                            else
                            {
                                // Builds e.g. "X10 Z3 " from menuUsex/y/z items whose Tag is
                                // positive. An axis with empty text is skipped if its Tag is above
                                // 1, but a Tag of exactly 1 with empty text discards the whole
                                // string.
                                string stPlane = string.Empty;
                                string text = string.Empty;
                                string k = "X"; short x;
                                for (int k1 = 0; k1 < 3; k1++)
                                {
                                    x = (short)CadType.CastToInt(this.locMenuDraw.Items["menuUse" + k.ToLowerInvariant()].Tag, 0);
                                    if (x > 0)
                                    {
                                        text = (!string.IsNullOrEmpty(this.locMenuDraw.Items["menuUse" + k.ToLowerInvariant()].Text) ? this.locMenuDraw.Items["menuUse" + k.ToLowerInvariant()].Text.Trim() : "");
                                        if (!string.IsNullOrEmpty(text))
                                            stPlane += k + text + " ";
                                        else if (x == 1) { stPlane = string.Empty; break; }
                                    }
                                    // Axis letter for the next pass: Y after the first pass, Z
                                    // after the second.
                                    k = (k1 == 0 ? "Y" : "Z");
                                }
                                // A usable plane closes the panel and is sent to OnCloseXY.
                                // Otherwise Enter falls back to learning at the last cursor point,
                                // if one exists.
                                if (!string.IsNullOrEmpty(stPlane))
                                {
                                    this.ClosePanelXY();
                                    this.OnCloseXY(stPlane, true);
                                    goto L_OUT;
                                }
                                else
                                { if (this.bPntMove) this.MouseApprendi(true, (int)this.strPmove.x, (int)this.strPmove.y); goto L_OUT; }
                            }
                        }
                    }
                    // Reached when mbKeysBuild is off, or when there is neither a typed plane nor
                    // a positive menuNoSave Tag. It ends learning with "END", or else confirms at
                    // the last cursor point.
                    if (CommonSet.mbEndQuotaXY)
                    {
                        this.ClosePanelXY(); this.OnCloseXY("END", false);
                    }
                    else if (this.bPntMove)
                        this.MouseApprendi(true, (int)this.strPmove.x, (int)this.strPmove.y);
                }
                else if (!e.Control && CommonSet.mbPopupXY)
                {
                    //TASTI DI SCELTA DAL MENÙ
                    if (e.KeyCode == Keys.P)
                    { if (this.locMenuDraw.Items["menuPunto"].Enabled) CommonSet.mbsPlaneCmd = "P"; }
                    else if (e.KeyCode == Keys.S)
                    { if (this.locMenuDraw.Items["menuSegmento"].Enabled) CommonSet.mbsPlaneCmd = "S"; }
                    else if (e.KeyCode == Keys.G)
                    { if (this.locMenuDraw.Items["menuPolylinea"].Enabled) CommonSet.mbsPlaneCmd = "G"; }
                    else if (e.KeyCode == Keys.U)
                    { if (this.locMenuDraw.Items["menuAddSeg"].Enabled) CommonSet.mbsPlaneCmd = "U"; }
                    else if (e.KeyCode == Keys.D)
                    { if (this.locMenuDraw.Items["menuArco"].Enabled) CommonSet.mbsPlaneCmd = "D"; }
                    else if (e.KeyCode == Keys.F)
                    { if (this.locMenuDraw.Items["menuCerchio"].Enabled) CommonSet.mbsPlaneCmd = "F"; }
                    else if (e.KeyCode == Keys.C)
                    { if (this.locMenuDraw.Items["menuEllissi"].Enabled) CommonSet.mbsPlaneCmd = "C"; }
                    else if (e.KeyCode == Keys.I)
                    { if (this.locMenuDraw.Items["menuRicInt"].Enabled) CommonSet.mbsPlaneCmd = "I"; }
                    //MARKER GREZZO
                    else if (e.KeyCode == Keys.X)
                    { if (this.locMenuDraw.Items["menuMarkX"].Enabled) CommonSet.mbsPlaneCmd = "X"; }
                    else if (e.KeyCode == Keys.Y)
                    { if (this.locMenuDraw.Items["menuMarkY"].Enabled) CommonSet.mbsPlaneCmd = "Y"; }
                    //VETTORI
                    else if (e.KeyCode == Keys.A)
                    { if (this.locMenuDraw.Items["menuAngLin"].Enabled) CommonSet.mbsPlaneCmd = "A"; }
                    else if (e.KeyCode == Keys.L)
                    { if (this.locMenuDraw.Items["menuLinLin"].Enabled) CommonSet.mbsPlaneCmd = "L"; }
                    else if (e.KeyCode == Keys.M)
                    { if (this.locMenuDraw.Items["menuLinPol"].Enabled) CommonSet.mbsPlaneCmd = "M"; }
                    else if (e.KeyCode == Keys.R)
                    { if (this.locMenuDraw.Items["menuRaggio"].Enabled) CommonSet.mbsPlaneCmd = "R"; }
                    else if (e.KeyCode == Keys.T)
                    { if (this.locMenuDraw.Items["menuTangente"].Enabled) CommonSet.mbsPlaneCmd = "T"; }
                    else if (e.KeyCode == Keys.Z)
                    { if (this.locMenuDraw.Items["menuCornice"].Enabled) CommonSet.mbsPlaneCmd = "Z"; }
                }
                else
                {
                    // Any other key needs Ctrl and a non-empty mSnapKeys. This path bypasses
                    // L_OUT, so it clears mIsInEvent before returning.
                    if (!e.Control || string.IsNullOrEmpty(CommonSet.mSnapKeys)) { this.mIsInEvent = false; return; }
                    // Ctrl+X cycles the snap type only when at least two snap letters are allowed.
                    if (e.KeyCode == Keys.X && CommonSet.mSnapKeys.Length > 1)
                    {
                        // Starts from the value after the current snap type, wraps to 0 when past
                        // the defined TIPO_SNAP values, and takes the first value whose letter
                        // appears in mSnapKeys, for example MIDPUNTO only if mSnapKeys contains
                        // 'M'.
                        short k = (short)CommonSet.mSnapTypes;
                        k++;
                        while (true)
                        {
                            if (!Enum.IsDefined(typeof(CommonSet.TIPO_SNAP), (short)k)) k = 0;
                            if ((k == (int)CommonSet.TIPO_SNAP.NO_SNAP && CommonSet.mSnapKeys.IndexOf('P') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.EXTREMO_PUNTO && CommonSet.mSnapKeys.IndexOf('N') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.MIDPUNTO && CommonSet.mSnapKeys.IndexOf('M') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.PUNTO_DEL_CERCHIO && CommonSet.mSnapKeys.IndexOf('C') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.INTERSEZIONE && CommonSet.mSnapKeys.IndexOf('I') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.PUNTO_SULLA_MEDIA && CommonSet.mSnapKeys.IndexOf('O') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.TANGENTE && CommonSet.mSnapKeys.IndexOf('T') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.PROIEZIONE && CommonSet.mSnapKeys.IndexOf('Q') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.PTO_QUADRANTE && CommonSet.mSnapKeys.IndexOf('E') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.PTO_FISSO && CommonSet.mSnapKeys.IndexOf('F') >= 0)
                                || (k == (int)CommonSet.TIPO_SNAP.SNAP_LIBERO && CommonSet.mSnapKeys.IndexOf('X') >= 0)) { CommonSet.mSnapTypes = (CommonSet.TIPO_SNAP)(short)k; break; }
                            k++;
                        }
                    }
                }
            // Common exit of the learning branch.
            L_OUT:
                this.mIsInEvent = false; return;
            }
            // Clears the swallow flag so a stale value cannot eat a key in a later learning
            // session.
            this.mKeyDrawClose = false;

            if (CommonSet.mbIsCommandXY) return;
            // Navigation needs at least one work on the face (nLavActFace_Free) and a current line
            // numbered from 1.
            if (CommonSet.nLavActFace_Free == 0 || CommonSet.stcActualLine.numProg < 1) return;

            this.mIsInEvent = true;
            bool locStop = false;
            // Delete drops the current work through OnEditCommand, except in nesting view.
            if (e.KeyCode == Keys.Delete)
            {
                if (!CommonSet.mViewNesting)
                    this.OnEditCommand("DROP", "", ref locStop);
            }
            else
            {
                // Target line number, where 0 means no move. Up and Down stay within
                // 1..nLavActFace_Free, and the page keys step by 10 with clamping. For example,
                // with 25 lines and current 20, PageDown gives 25 and PageUp gives 10; from 5,
                // PageUp gives 1.
                int locInt = 0;
                switch (e.KeyCode)
                {
                    case Keys.Home: locInt = 1; break;
                    case Keys.End: locInt = CommonSet.nLavActFace_Free; break;
                    case Keys.Up:
                        if (CommonSet.stcActualLine.numProg > 1)
                            locInt = CommonSet.stcActualLine.numProg - 1;
                        break;
                    case Keys.Down:
                        if (CommonSet.stcActualLine.numProg < CommonSet.nLavActFace_Free)
                            locInt = CommonSet.stcActualLine.numProg + 1;
                        break;
                    case Keys.PageUp:
                        locInt = CommonSet.stcActualLine.numProg > 10 ? CommonSet.stcActualLine.numProg - 10 : 1; break;
                    case Keys.PageDown:
                        locInt = CommonSet.nLavActFace_Free > CommonSet.stcActualLine.numProg + 10 ? CommonSet.stcActualLine.numProg + 10 : CommonSet.nLavActFace_Free; break;
                }
                // The key is consumed only when the line actually changes. OnPreActualLine can
                // veto through locStop before OnActualLine moves to locInt.
                if (locInt > 0 && locInt != CommonSet.stcActualLine.numProg)
                {
                    e.Handled = true; e.SuppressKeyPress = true;
                    this.OnPreActualLine(false, ref locStop);
                    if (!locStop) this.OnActualLine(locInt, false, 0, 0);
                }
            }
            this.mIsInEvent = false;
        }

        /// <summary>
        /// Tracks the cursor, either in learning mode or when no XY command is running, and feeds
        /// each accepted position to MouseApprendi.
        /// </summary>
        private void PanelDraw_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.DesignMode || !CommonSet.mViewActive) return;
            if (this.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_MAIN || this.AttivaPiece > 0) return;
            if (this.IsGLError) return;
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE) return;
            if (CommonSet.mViewNesting && CommonSet.mNest_InProcess) return;

            if (CommonSet.mbApprendiQuotaXY)
            { if (this.locMenuDraw.Visible || this.locMenuSnap.Visible) return; }
            if (CommonSet.mbIsCommandXY && !CommonSet.mbApprendiQuotaXY) return;
            if (this.mIsInEvent) return;

            // With mHandleMouseWhell set, the face, bounds and small-move checks below are skipped
            // and every move is processed.
            if (!CommonSet.mHandleMouseWhell)
            {
                //Verifica se Prospetto Via
                if (this.locPanel.ViewMode == enViewMode.VIEW_1VIA)
                {
                    // In single-path view, a fictitious face, or a SIDE0 face whose mFaceF0_View
                    // is outside 1..6, only clears the position readout.
                    if (CommonSet.IsFaceFittive || (CommonSet.IsFaceSIDE0 && (CommonSet.mFaceF0_View < 1 || CommonSet.mFaceF0_View > 6)))
                    {
                        this.OnMousePosUpdate(string.Empty);
                        return;
                    }
                }

                //CONTROLLO SUL PUNTO DI COORDINATE
                if (e.X < 0 || e.X > this.locPanel.Width || e.Y < 0 || e.Y > this.locPanel.Height) return;
                if (this.bPntMove)
                {
                    // Ignores moves under mPixelMove.num_value pixels on both axes. With threshold
                    // 3 and previous point (100,100), (102,98) is skipped and (104,100) is
                    // processed.
                    if (Math.Abs(this.strPmove.x - e.X) < CommonSet.mPixelMove.num_value && Math.Abs(this.strPmove.y - e.Y) < CommonSet.mPixelMove.num_value) return;
                }
            }

            this.mIsInEvent = true;
            this.bPntMove = true;
            this.strPmove.PntSet((double)e.X, (double)e.Y);
            // Passes false here, whereas Enter passes true with the stored point.
            this.MouseApprendi(false, e.X, e.Y);
            this.mIsInEvent = false;
        }

        /// <summary>
        /// Acts only when mHandleMouseWhell is set, and never in nesting view.
        /// </summary>
        private void PanelDraw_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.DesignMode || !CommonSet.mViewActive) return;
            if (this.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_MAIN || this.AttivaPiece > 0 || !CommonSet.mHandleMouseWhell) return;
            if (this.IsGLError) return;

            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE) return;
            if (CommonSet.mViewNesting) return;

            if (CommonSet.mbApprendiQuotaXY)
            { if (this.locMenuDraw.Visible || this.locMenuSnap.Visible) return; }
            if (CommonSet.mbIsCommandXY && !CommonSet.mbApprendiQuotaXY) return;
            if (this.mIsInEvent) return;

            HandledMouseEventArgs hme = e as HandledMouseEventArgs;
            // Marking the WinForms HandledMouseEventArgs as handled keeps the wheel from also
            // being passed on to the parent for scrolling.
            if (hme != null) hme.Handled = true;
            this.mIsInEvent = true;
            this.bPntMove = true;
            this.strPmove.PntSet((double)e.X, (double)e.Y);
            // 120 units per notch; the count is reset to 0 right after the call so only this
            // MouseApprendi sees it.
            this.mClickMouseWheel = e.Delta / 120;
            this.MouseApprendi(false, e.X, e.Y);
            this.mClickMouseWheel = 0;
            this.mIsInEvent = false;
        }
        
        /// <summary>
        /// Starts a rubber-band selection only for a Shift+left press.
        /// </summary>
        private void PanelDraw_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.DesignMode || this.mIsInEvent || !CommonSet.mViewActive) return;
            if (this.IsGLError || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;

            if (CommonSet.mViewNesting) return;
            if (e.Button != MouseButtons.Left || (ModifierKeys & Keys.Shift) != Keys.Shift) return;

            // Sequence view needs an active panel face of 1 or more, and 1..6 in single-path view.
            if (AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ)
            {
                if (this.locPanel.ActualFace < 1)
                    return;
                else if (this.locPanel.ViewMode == enViewMode.VIEW_1VIA && (this.locPanel.ActualFace < 1 || this.locPanel.ActualFace > 6))
                    return;
            }
            else
            {
                if (this.AttivaPiece > 0 || AttivaVista != ctrlDraw.MODE_DRAW.DRAW_MAIN) return;
                if (CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || CommonSet.mbIsCommandXY) return;

                //Verifica se Prospetto Via
                if (this.locPanel.ViewMode == enViewMode.VIEW_1VIA)
                {
                    if (CommonSet.IsFaceFittive || (CommonSet.IsFaceSIDE0 && (CommonSet.mFaceF0_View < 1 || CommonSet.mFaceF0_View > 6)))
                        return;
                }

                // Main view shows a prompt built from three message texts before the selection
                // starts.
                this.OnReportMessage(CommonSet.LeggiMessaggio(745, false) + CommonSet.LeggiMessaggio(787, false) + CommonSet.LeggiMessaggio(746, false), false);
            }
            this.locPanel.BegingRectSelection();
        }

        /// <summary>
        /// Turns two panel points into a face rectangle and either passes it to sequence handling
        /// or selects the works inside it.
        /// </summary>
        private void PanelDraw_RectSelect(Point StartPoint, Point EndPoint)
        {
            if (this.DesignMode || this.mIsInEvent || !CommonSet.mViewActive) return;
            if (this.IsGLError || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;

            if (CommonSet.mViewNesting && CommonSet.mNest_InProcess) return;

            // An empty point, meaning (0,0), counts as missing and is reported in red.
            if (StartPoint.IsEmpty || EndPoint.IsEmpty)
            {
                this.OnReportMessage(CommonSet.cTypeRed + CommonSet.LeggiMessaggio(143, false), true);
                return;
            }

            // Face to match: the panel face in sequence view. In main view it is mActualFace, or
            // mFaceF0_View+1000 for a SIDE0 face, so view 3 gives 1003.
            short locFace = CommonSet.mActualFace;
            if (AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ)
            {
                if (this.locPanel.ViewMode == enViewMode.VIEW_1VIA)
                {
                    if (this.locPanel.ActualFace < 1 || this.locPanel.ActualFace > 6) return;
                }
                locFace = this.locPanel.ActualFace;
            }
            else
            {
                if (this.AttivaPiece > 0 || AttivaVista != ctrlDraw.MODE_DRAW.DRAW_MAIN) return;
                if (CommonSet.IsFaceNoSIDE || CommonSet.mbApprendiQuotaXY || CommonSet.mbIsCommandXY) return;

                //Verifica se Prospetto Via
                if (this.locPanel.ViewMode == enViewMode.VIEW_1VIA)
                {
                    if (CommonSet.IsFaceFittive || (CommonSet.IsFaceSIDE0 && (CommonSet.mFaceF0_View < 1 || CommonSet.mFaceF0_View > 6)))
                        return;
                }

                locFace = (short)(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace);
            }

            this.mIsInEvent = true;
            //TROVA UN PUNTO SU UNA SUPERFICIE
            int locRet = this.PointToFaceMatch(locFace, StartPoint.X, StartPoint.Y, false, false, false, ref this.strP0);
            // Both low bits of the result must be set for a corner to count. The end corner is
            // only tried if the start one succeeded, so 0x07 passes while 0x01 aborts.
            if ((locRet & 0x03) == 0x03)
                locRet = this.PointToFaceMatch(locFace, EndPoint.X, EndPoint.Y, false, false, false, ref this.strPX);
            if ((locRet & 0x03) != 0x03) { this.mIsInEvent = false; return; }
            // Flattens both corners so the rectangle lies in the face plane.
            this.strP0.z = 0; this.strPX.z = 0;
            CAD_RECT2D locRect = new CAD_RECT2D(this.strP0.x, this.strP0.y, this.strPX.x, this.strPX.y);
            if (CommonSet.mDebugEdit) this.OnReportMessage(CommonSet.cTypeGreen + "RECT(" + locRect.LX.ToString(CadElement.cFmtLinGeo) + "," + locRect.LY.ToString(CadElement.cFmtLinGeo) + ")-(" + locRect.UX.ToString(CadElement.cFmtLinGeo) + "," + locRect.UY.ToString(CadElement.cFmtLinGeo) + CommonSet.cTypeGreenEnd, true);
            
            // Sequence view stops here without touching the filters or the selection.
            if (AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ)
            {
                this.OnRectSequence(locFace, locRect);
                this.mIsInEvent = false;
                return;
            }

            // The filter is rebuilt from scratch on each selection. Depending on view flags it
            // excludes marked and boundary objects; mViewPrgProfile excludes both X bounds,
            // otherwise only XMAX.
            CommonSet.mstFilterMatch.Initialize();
            CommonSet.mstFilterMatch.AppendState("TRUE");

            if (CommonSet.mViewSelect) CommonSet.mstFilterMatch.AppendState('!' + CommonSet.cCAD_OBJ_MARKED);
            if (CommonSet.mViewIf) CommonSet.mstFilterMatch.AppendState('!' + CommonSet.cCAD_OBJ_BOUND_YMIN + '!' + CommonSet.cCAD_OBJ_BOUND_YMAX);
            if (CommonSet.mViewRf) CommonSet.mstFilterMatch.AppendState(CommonSet.mViewPrgProfile ? '!' + CommonSet.cCAD_OBJ_BOUND_XMIN + '!' + CommonSet.cCAD_OBJ_BOUND_XMAX : '!' + CommonSet.cCAD_OBJ_BOUND_XMAX);
            CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterView(CommonSet.mViewLayer, CommonSet.mViewSpec, true));
            // The special view also filters by work code and parameters, and excludes area-disc
            // objects when parameters are given.
            if (CommonSet.mViewSpec)
            {
                if (CommonSet.mstFilterTec.nCode > 0) CommonSet.mstFilterMatch.AppendWork(CommonSet.cCAD_OBJ_WROUT_MINIPEZZO + CommonSet.mstFilterTec.nCode.ToString());
                if (!string.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
                { CommonSet.mstFilterMatch.AppendPars(CommonSet.mstFilterTec.stPars); CommonSet.mstFilterMatch.AppendState('!' + CommonSet.cCAD_OBJ_TYPE_AREADISC); }
            }
            if (CommonSet.IsFaceSIDE0) CommonSet.mstFilterMatch.AppendProps(CommonSet.cFace_F0 + CommonSet.mFaceF0_View.ToString());
            // An empty filter resets the piece filter; otherwise it is applied.
            if (CommonSet.mstFilterMatch.IsEmpty) CommonSet.mCadPiece.SetFilterMatch(); else CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);

            // Paired with OnSetAllStatusFree(0) at the end, around the whole selection.
            this.OnSetAllStatusFree(1);
            this.SelectedList = string.Empty;
            string stSNames = string.Empty; string stLNames = string.Empty; int nSeq = 0; int nActual = 0;
            // The timing between StartTime and StopTime is reported only in debug mode. In the
            // SelectLav call, Alt passes 1, and Ctrl or mEnSelectAdd passes 1 where otherwise 2 is
            // passed.
            CommonSet.StartTime();
            //SELEZIONA UN REGIONE UNIVOCA
            CommonSet.mCadPiece.SelectLav(locRect, 1, (short)((ModifierKeys & Keys.Alt) == Keys.Alt ? 1 : 0), (short)((((ModifierKeys & Keys.Control) == Keys.Control) || CommonSet.mEnSelectAdd) ? 1 : 2), 0, ref stSNames, ref stLNames);
            //RESTITUISCE I VALORI PER LA SELEZIONE DELLE ISOLE COINCIDENTI E CALCOLA LA SEQUENZA
            CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, ref nSeq, ref nActual, 2, ref stSNames, ref stLNames);
            CommonSet.StopTime();
            if (CommonSet.mDebugEdit) this.OnReportMessage(CommonSet.cTypeGreen + CommonSet.LeggiMessaggio(285, false) + ":" + CommonSet.LoadTime().ToString(CadElement.cFmtLinGeo) + CommonSet.cTypeGreenEnd, false);

            CommonSet.StartTime();
            //AGGIORNA CONTROLLO 3D
            if (string.IsNullOrEmpty(stLNames))
            {
                // No selected work names means the selection on the face is cleared; SIDE0 uses
                // the panel's FACE_SIDE0 value.
                this.locPanel.DeselectWorkByFace(CommonSet.IsFaceSIDE0 ? RalneVo.CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : CommonSet.mActualFace);
            }
            else
            {
                // SelectedList records the TASKMACH prefix if the names start with it, otherwise
                // the VETTFAC prefix.
                this.SelectedList = stLNames.StartsWith(CommonSet.cCAD_OBJ_WRFAS_TASKMACH) ? CommonSet.cCAD_OBJ_WRFAS_TASKMACH : CommonSet.cCAD_OBJ_WRCON_VETTFAC;
                // Ordinary names are selected directly. VETTFAC names redraw the whole side inside
                // BeginUpdate/EndUpdate, with the marker removed first and redrawn afterwards.
                if (!stLNames.StartsWith(CommonSet.cCAD_OBJ_WRCON_VETTFAC))
                    this.locPanel.SelectWorkList(CommonSet.IsFaceSIDE0 ? RalneVo.CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : CommonSet.mActualFace, stLNames, false);
                else
                {
                    this.locPanel.BeginUpdate();
                    bool HasMarker = this.bViewMarker;
                    if (HasMarker) this.DrawMarker(false, false, -1);
                    this.DrawSide(CommonSet.mActualFace, true);
                    if (HasMarker) this.DrawMarker(true, this.bSlaveMarker, -1);
                    this.locPanel.EndUpdate();
                }
            }
            CommonSet.StopTime();
            if (CommonSet.mDebugEdit) this.OnReportMessage(CommonSet.cTypeGreen + CommonSet.LeggiMessaggio(281, false) + ":" + CommonSet.LoadTime().ToString(CadElement.cFmtLinGeo) + CommonSet.cTypeGreenEnd, false);

            this.OnActualLine(0, true, nSeq, nActual);
            this.OnSetAllStatusFree(0);
            this.mIsInEvent = false;
        }
    }
}
