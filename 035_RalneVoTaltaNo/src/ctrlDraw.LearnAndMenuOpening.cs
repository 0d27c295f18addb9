/*
 * Turns a mouse position into a learned point and prepares the control's right-click menus.
 * MouseApprendi first tries to snap to another piece side or machine face through
 * PointToPieceMatch or PointToFaceMatch and MousePosToSnap, and otherwise falls back to the
 * current face and MousePosToGrid. It then formats the coordinates, feeds the XY build panel and
 * raises OnMousePosUpdate. It shares structMatch, strP0 and pntMouse with those helpers, and it
 * briefly switches CommonSet.mCadPiece's active side, restoring it before any further use. The
 * Opening handlers gate each menu on the same editing state and record each item's intended
 * visibility in its Tag ("3" shown, "0" hidden), then hide surplus separators.
 */
#region USING directives

using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;

using System.ComponentModel;

using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadDataWork.v2;


#endregion


namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Control Drawing
    /// </summary>
    public partial class ctrlDraw : UserControl
    {
        #region RICERCA PUNTO CLIC

        /// <summary>
        /// Gestisce lo snap del mouse sul punto più vicino.
        /// </summary>
        /// <param name="bMouseClose">True se viene fatto il click di chiusura.</param>
        ///<param name="posX">Posizione X.</param>
        ///<param name="posY">Posizione Y.</param>
        private void MouseApprendi(bool bMouseClose, int posX, int posY) {
            #region PARAMETRI DI RICERCA
            // salva posizione del punto che ha generato l'evento struttura per cercare snap-match
            pntMouse.PntSet(posX, locPanel.Height - posY);
            // 3dpoint con punto corrente di PntMouse o punto di SNAP
            CAD_PNT3D pnt3d = new CAD_PNT3D();
            // Says whether the result keeps its Z. mSnap3D forces it on near the end, and
            // otherwise Z is zeroed whenever the helpers leave it false.
            bool b3D = false;
            string sz = string.Empty;
            int done;
            // rettangolo di selezione
            CAD_RECT3D rcSize = new CAD_RECT3D();
            // per la ricarca dei punti
            locPanel.GetIngombriDraw(out rcSize);
            // Resets the shared match so nSideOut is -1 until a match routine fills it. The
            // fallback below compares nSideOut with nFace to decide whether to match the current
            // face again.
            structMatch.Initialize(-1, 0);
            CommonSet.mSnapSideNum = -1;

            // 2D macchina solo
            short nSnap = 0;
            // Side numbers of 1000 and above stand for a face seen through side 0: with
            // IsFaceSIDE0 the face is mFaceF0_View + 1000, so view 2 gives 1002. Each call below
            // strips the 1000 before passing a side index.
            short nFace = (short)(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace);
            // True only for radial pieces with secondary side 0 enabled and mEnF0_Sides equal to
            // zero. It routes matching to PointToFaceMatch and keeps matched sides on the
            // 1000-based path below.
            bool bFlagSideSameEnable = CommonSet.mEnSecSide0 && CommonSet.mEnF0_Sides == 0 && (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_PT_RADIAL);

            bool isModel = false;
            bool isVF = false;
            bool isNub = false;
            #endregion
            #region FILTRI DI RICERCA SU PEZZO
            // Snapping to another side needs the view active, XY learning on, no entry build, no
            // mouse-wheel handling, and side snapping both allowed and selected. Otherwise nSnap
            // stays 0 and only the current face is used.
            if (CommonSet.mViewActive && CommonSet.mbApprendiQuotaXY && !CommonSet.mbEntryBuild && 
                !CommonSet.mHandleMouseWhell &&
                (CommonSet.mCanSnapSide) &&
                CommonSet.mSnapSide) {
                // Marker and model snap types skip side matching entirely while point snapping is
                // on.
                if (!(CommonSet.mSnapPoints && ((CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MARKER) || (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MODEL)))) {
                    // In side-0 views side matching also needs mViewShow, and the transparent
                    // front view needs mEnSecSide0.
                    if (!CommonSet.IsFaceSIDE0 || CommonSet.mViewShow){
                        if ((locPanel.ViewMode != enViewMode.Mode_FrontTrasparent) || CommonSet.mEnSecSide0) {
                            nSnap = 1;
                            isVF = CommonSet.mViewFinder;
                            // True for every snap type except corner. With corner snap the
                            // viewfinder dots are not drawn later and MatchPrimaryKey is cleared
                            // after the match.
                            isNub = CommonSet.mSnapTypes != CommonSet.TIPO_SNAP.SNAP_CORNER;
                            if (!isNub)
                                isVF = false;
                            // Because the check above requires mViewShow in side-0 views, this
                            // branch runs in side-0 views only with bFlagSideSameEnable. It
                            // matches machine faces, and every other case matches piece sides.
                            if (CommonSet.IsFaceSIDE0 && (!CommonSet.mViewShow || (bFlagSideSameEnable))) {
                                done = PointToFaceMatch(1000, posX, posY, isNub, false, CommonSet.mViewFinder, ref strP0);
                            } else {
                                done = PointToPieceMatch(posX, posY, isNub, CommonSet.mViewFinder, ref strP0);
                            }
                            // A side match counts only when both low bits of the result are set,
                            // the matched side is not the face already shown and its number is
                            // positive. For example, done = 1, or a match on nFace, falls back to
                            // the face path.
                            if ((done & 0x03) != 0x03 || (structMatch.nSideOut == nFace)) {
                                nSnap = 0;
                            } else if (structMatch.nSideOut <= 0)
                                nSnap = 0;
                            if (!isNub)
                                structMatch.MatchPrimaryKey = 0;
                        }
                    }
                }
            }
            #endregion
            if (nSnap > 0) { // altrimenti deve essere un punto su custom line o su una quota
                CommonSet.mSnapSideNum = structMatch.nSideOut;
                // Marker, model, perpendicular and tangent snaps are resolved as plain point snaps
                // on the matched side.
                CommonSet.TIPO_SNAP mSnapTemp = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MARKER ||
                                                   CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MODEL ||
                                                   CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_PER ||
                                                   CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_TAN) ? CommonSet.TIPO_SNAP.SNAP_POINT : CommonSet.mSnapTypes;

                b3D = true;
                pnt3d = strP0;
                // Sides below 100 are piece sides: the matched side is made active for
                // MousePosToSnap, which gets -1 as its side. Otherwise the point is on a machine
                // face, side 0 is activated outside IsFaceSIDE0, and the face index is passed
                // without its 1000 offset.
                if ((structMatch.nSideOut < 100) && !bFlagSideSameEnable) {
                    if (CommonSet.mActualFace != structMatch.nSideOut) {
                        CommonSet.mCadPiece.ActiveSideEx(structMatch.nSideOut, 0);
                    }
                    sz = MousePosToSnap(pntMouse, mSnapTemp, rcSize, -1, ref pnt3d, ref b3D);
                } else {
                    if (!CommonSet.IsFaceSIDE0) { // lavorazione
                        CommonSet.mCadPiece.ActiveSideEx(0, 0);
                    }
                    // solo facce macchina
                    sz = MousePosToSnap(pntMouse, mSnapTemp, rcSize, (short)((structMatch.nSideOut >= 1000) ? structMatch.nSideOut - 1000 : structMatch.nSideOut), ref pnt3d, ref b3D);
                    // Normalises machine-face matches to the 1000-based numbering, so side 3
                    // becomes 1003 and later code can tell it from a piece side.
                    if (structMatch.nSideOut < 1000) {
                        structMatch.nSideOut = (short)(structMatch.nSideOut + 1000);
                    }

                }

                // Puts back the active side changed above before any further geometry call, so the
                // piece stays on the face the user is working on.
                if (CommonSet.mCadPiece.ActiveSide != CommonSet.mActualFace) {
                    CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
                }
                // A result of "S_PUNTO MFC", compared ignoring case, counts as no snap: the side
                // is cleared and the face fallback below runs.
                if (string.Compare(sz, "S_PUNTO MFC", true) == 0) {
                    nSnap = 0;
                    structMatch.nSideOut = -1;
                } else {
                    if (!CommonSet.mSnap3D)
                        b3D = false;
                    // The snapped point goes through GetPntToSide twice, first with the matched
                    // side and 0, then with the current face and 1. The result becomes strP0.
                    CommonSet.mCadPiece.GetPntToSide((short)((structMatch.nSideOut >= 1000) ? structMatch.nSideOut - 1000 : structMatch.nSideOut), 0, pnt3d, ref pnt3d);
                    CommonSet.mCadPiece.GetPntToSide((short)((nFace >= 1000) ? nFace - 1000 : nFace), 1, pnt3d, ref pnt3d);
                    strP0 = pnt3d;
                    // Marks a point snapped on a side. It later decides whether the face name is
                    // shown and whether mSnapSideNum is kept.
                    isModel = true;
                }
            }
            /// fine nSnap>0 else punti su modelli o custom line e quote.
            if (nSnap == 0) {    // nessun punto trovato posizione gestita a griglia (no griglia, no snap)
                // The face match searches dots only when XY learning, point snapping and the 3D
                // view are all on.
                if (!CommonSet.mbApprendiQuotaXY || !CommonSet.mSnapPoints || locPanel.ViewMode != enViewMode.Mode_3D)
                    isNub = false;
                else
                    isNub = true;
                // Matches the current face unless the side search already ended on it. A zero
                // result returns at once, so no status text or XY update is produced for this
                // position.
                if (structMatch.nSideOut != nFace) {
                    if (PointToFaceMatch(nFace, posX, posY, isNub, false, isNub, ref strP0) == 0)
                        return; // no match
                }
                if (!isNub)
                    structMatch.MatchPrimaryKey = 0;
                b3D = false;
                if (!CommonSet.mHandleMouseWhell) {
                    // While building an XY point, or on the closing click, mbSnapQuotaXY decides
                    // the grid snap; otherwise grid snap is on.
                    isNub = ((CommonSet.mbApprendiQuotaXY && CommonSet.mbBuildXY) || bMouseClose) ? CommonSet.mbSnapQuotaXY : true;
                    if (!CommonSet.IsFaceSIDE0) {
                        sz = MousePosToGrid(pntMouse, strP0, rcSize, isNub, bMouseClose || CommonSet.mbApprendiQuotaXY,
                                            -1, ref pnt3d, ref b3D); // no controllo contorni pezzo e no pezzo posizionato
                    } else {
                        // In side-0 views the grid search is limited to the matched face, with its
                        // 1000 offset removed.
                        sz = MousePosToGrid(pntMouse, strP0, rcSize, isNub, bMouseClose || CommonSet.mbApprendiQuotaXY,
                                            (short)((structMatch.nSideOut >= 1000) ? structMatch.nSideOut - 1000 : structMatch.nSideOut), ref pnt3d, ref b3D); // no controllo contorni pezzo e no pezzo posizionato solo faccia di calcolo
                    }
                } else {
                    // During mouse-wheel handling the grid is skipped and the face-match point is
                    // used as is.
                    pnt3d = strP0;
                }
            } // -- fine a nSnap == 0

            // Published again because the steps above may have changed or cleared nSideOut.
            CommonSet.mSnapSideNum = structMatch.nSideOut;

            if (CommonSet.mSnap3D)
                b3D = true;

            if (!b3D)
                pnt3d.z = 0;

            #region GENERA LA STRINGA QUOTA
            // Built before the XY offset is added, so the status line shows the point itself, not
            // the offset label position.
            string sMsgPos = CommonSet.FormattaQuota(pnt3d.x) + " , " + CommonSet.FormattaQuota(pnt3d.y) + (b3D ? " , " + CommonSet.FormattaQuota(pnt3d.z) : string.Empty);
            nFace = (short)(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace);
            short nSideTemp = -1;
            if (isModel) {
                if (CommonSet.mSnapSideNum != -1) {
                    // Strips the machine-face offset. Only sides 1 to 6 are replaced by their
                    // custom name: 1004 gives 4 and then GetSideCstName(4), while other numbers
                    // are shown raw.
                    nSideTemp = (short)((CommonSet.mSnapSideNum >= 1000) ? CommonSet.mSnapSideNum - 1000 : CommonSet.mSnapSideNum);
                    if (nSideTemp > 0 && nSideTemp <= 6) {
                        nSideTemp = CommonSet.mCadPiece.GetSideCstName(nSideTemp);
                    }
                }
            }
            #endregion

            #region COSTRUISCE PANNELLO X-Y
            if (CommonSet.mbApprendiQuotaXY && CommonSet.mbBuildXY) {
                CAD_PNT3D pntVar = new CAD_PNT3D();
                // The preview flag is the opposite of the closing click, and the mixed-point flag
                // is set when the snap result is "S_PUNTO MESCOLATO". pntVar receives an offset
                // that is added to the point where the label is drawn.
                string sTitleXY = UpdateBuildDraw(pnt3d, strP0, !bMouseClose, string.Compare(sz, "S_PUNTO MESCOLATO", true) == 0,  ref pntVar);
                if (isVF) { // aggiunti i puntini
                    locPanel.AddWorkRectSnap(1,CommonSet.mColors[15].num_value);
                }

                if (!bMouseClose) { // spiazzamenti punto successivo
                    // "$ !X" in the returned title is replaced by the coordinate text; without a
                    // title only the coordinates are shown.
                    string sInfoXY = !string.IsNullOrEmpty(sTitleXY) ? sTitleXY.Replace("$ !X", sMsgPos) : sMsgPos;
                    if (nSideTemp != -1)
                        sInfoXY += "  Faccia " + nSideTemp.ToString();

                    pnt3d.PntAdd(pntVar);
                    locPanel.AddWorkText(nFace, nFace, QuotaOnDirZ(pnt3d), sInfoXY, 0, 1, 0, CommonSet.mColors[15].num_value, false, false);
                } else {
                    // On the closing click the panel is closed, and the final coordinates go to
                    // OnCloseXY instead of the status event. They are labelled X:= and Y:=, plus
                    // Z:= in 3D.
                    ClosePanelXY();
                    sz = CommonSet.FormattaQuota(pnt3d, "X:=,Y:=", 0) + (b3D ? ", Z:=" + CommonSet.FormattaQuota(pnt3d.z) : string.Empty);
                    if (nSideTemp != -1)
                        sz += "  Faccia " + nSideTemp.ToString();
                    OnCloseXY(sz, false);
                }
            }
            #endregion
            #region INVIA EVENTO MousePosUpdate
            if (!bMouseClose) {
                // Clears the published side when the point was not snapped to a side.
                if (!isModel)
                    CommonSet.mSnapSideNum = -1;                
                if (nSideTemp != -1)
                    sMsgPos += "  Faccia " + nSideTemp.ToString();
                else if (CommonSet.IsFaceSIDE0) {
                    // With no snapped side, side-0 views still show the custom name of the viewed
                    // face when one is selected.
                    if (CommonSet.mFaceF0_View > 0) { 
                        nSideTemp = CommonSet.mCadPiece.GetSideCstName(CommonSet.mFaceF0_View); // ho selezionato la faccia 0
                        sMsgPos += "  Faccia " + nSideTemp.ToString();
                    }
                }
                // Raised only on moves, never on the closing click.
                OnMousePosUpdate(sMsgPos + "     Snap: " + sz); 
            }
            #endregion
        }
        #endregion

        #region GESTIONE MENU' CONTESTO

        /// <summary>
        /// Gestisce apertura menu e abilitazione dei suoi voci.
        /// </summary>
        private void LocMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            
            bool bEnable = true;
            // The menu is refused when menus are disabled, no piece is loaded, a panel command is
            // running or the view is inactive. It is also refused while Ctrl, Alt or Shift is
            // held, or when mMenu_CtrlDraw is exactly "ANNULLA" (case-sensitive compare).
            if (!EnableMenu || (!myPiece.IsPiece) ||
                (locPanel.Command != enCommandAction.Action_None)
                 || !CommonSet.mViewActive) {
                bEnable = false;
            }else if ((ModifierKeys & Keys.Control) == Keys.Control
                        || (ModifierKeys & Keys.Alt) == Keys.Alt
                        || (ModifierKeys & Keys.Shift) == Keys.Shift) {
                bEnable = false;
            }else
            {
                if (this.AttivaVista != MODE_DRAW.DRAW_GEOSINGLE)
                {
                    // Outside the single-geometry view, XY learning or an XY command opens no
                    // context menu. The event is cancelled, so the XY logic owns the right
                    // click.
                    if (CommonSet.mbApprendiQuotaXY || CommonSet.mbIsCommandXY)
                        bEnable = false;
                }
                if (string.Compare(CommonSet.mMenu_CtrlDraw, "ANNULLA") == 0)
                {
                    bEnable = false;
                }
            }

            if (!bEnable) {
                // e may be null, so the cancel is guarded.
                if (e != null) {
                    e.Cancel = true;
                }
                return;
            }
            // abilita le voci del menu 
            foreach (ToolStripItem it in this.locMenu.Items) {
             // Every item of the five menus starts visible with Tag "3". The rules below set Tag
             // "0" on items they hide, and the Tag is what the separator passes and the zoom and
             // view handlers read back through CadType.CastToInt.
             it.Visible = true;
             it.Tag = "3";
            }
            foreach (ToolStripItem it in this.locMenuZoom.Items)
            {
                it.Visible = true;
                it.Tag = "3";
            }
            foreach (ToolStripItem it in this.locMenuEdit.Items)
            {
                it.Visible = true;
                it.Tag = "3";
            }
            foreach (ToolStripItem it in this.locMenuView.Items)
            {
                it.Visible = true;
                it.Tag = "3";
            }
            foreach (ToolStripItem it in this.locMenuEx.Items)
            {
                it.Visible = true;
                it.Tag = "3";
            }
            // Direzione lato 0
            // -- definisco cosa far vedere
            bEnable = ((!CommonSet.IsLevelEssential(true) && locPanel.ActualFace > 0)
                        && AttivaVista == MODE_DRAW.DRAW_VIEW2D && !CommonSet.mViewNesting && CommonSet.nLavActFace_Free != 0);
            // Direction on side 0 needs a level other than essential, a face above 0, the 2D view,
            // no nesting and a nonzero nLavActFace_Free.
            locMenu.Items["menuDir0"].Visible = bEnable;  // permesso in calcolo
            if(!bEnable)
                locMenu.Items["menuDir0"].Tag = "0";
            // Direzione unico lato
            if (!EnableMenuEx || !IsOuterControl)
            {
                // Shown only when extended menus are enabled and this is the outer control.
                locMenu.Items["menuDirSimpleSide"].Visible = false;
                locMenu.Items["menuDirSimpleSide"].Tag = "0";
            }
            // The outer control uses its own panel's face and an inner one uses the global current
            // face; only menuTop reads it.
            int nLocFace = IsOuterControl ? locPanel.ActualFace : CommonSet.mActualFace;
            // Ruotazione
            bEnable = (!CommonSet.mViewNesting && locPanel.ViewMode == enViewMode.Mode_3D &&
                        !(CommonSet.mEnF0_Rotate > 0 && locPanel.ActualFace <= 0));
            // Inversion needs the 3D view outside nesting and, when mEnF0_Rotate is set, a face
            // above 0.
            if (!bEnable) {
                locMenu.Items["menuInv"].Visible = false;
                locMenu.Items["menuInv"].Tag = "0";
            }
            // Abilito modelli animati
            bEnable = (!CommonSet.mViewNesting && AttivaVista != MODE_DRAW.DRAW_GEOSINGLE &&
                        locPanel.ViewMode == enViewMode.Mode_3D);
            // Animated models need the 3D view, no nesting and a view other than single geometry.
            if (!bEnable) {
                locMenu.Items["menuAnimModel"].Visible = false;
                locMenu.Items["menuAnimModel"].Tag = "0";
            }

            // Filtra visualizzazione pannelli sottostanti - permesso solo a disegno grafico
            if (!CommonSet.mViewNesting && AttivaVista != MODE_DRAW.DRAW_GEOSINGLE
                 && AttivaVista != MODE_DRAW.DRAW_GEO && AttivaVista != MODE_DRAW.DRAW_MODEL) {
                // Top needs 2D allowed and a face other than -1, except in sequence view. Box
                // needs the box view. Perspective is enabled when either is allowed and stays
                // visible even when disabled. Checked marks the current mode: 3D on perspective,
                // 2D on box, transparent front on top.
                locMenu.Items["menuTop"].Enabled = CommonSet.mIsView2D && (nLocFace != -1 || AttivaVista == MODE_DRAW.DRAW_SEQ);
                locMenu.Items["menuBox"].Enabled = CommonSet.mIsViewBOX;
                locMenu.Items["menuProspective"].Enabled = (CommonSet.mIsViewBOX || CommonSet.mIsView2D);
                locMenu.Items["menuProspective"].Visible = true;
                locMenu.Items["menuBox"].Visible = locMenu.Items["menuBox"].Enabled;
                if(!locMenu.Items["menuBox"].Enabled )
                    locMenu.Items["menuBox"].Tag = "0";
                locMenu.Items["menuTop"].Visible = locMenu.Items["menuTop"].Enabled;
                if (!locMenu.Items["menuTop"].Enabled)
                    locMenu.Items["menuTop"].Tag = "0";
                ((ToolStripMenuItem)locMenu.Items["menuProspective"]).Checked  = locPanel.ViewMode == enViewMode.Mode_3D;
                ((ToolStripMenuItem)locMenu.Items["menuBox"]).Checked          = locPanel.ViewMode == enViewMode.Mode_2D;
                ((ToolStripMenuItem)locMenu.Items["menuTop"]).Checked          = locPanel.ViewMode == enViewMode.Mode_FrontTrasparent;
            } else {
                if (CommonSet.mViewNesting && !locPanel.EnableInternalRotate3D) { // in nesting
                    locMenu.Items["menuProspective"].Visible = false;
                    locMenu.Items["menuProspective"].Tag = "0";
                }
                // In geometry, model, single-geometry and nesting views all three view-mode items
                // are hidden and tagged "0".
                locMenu.Items["menuProspective"].Visible = false;
                locMenu.Items["menuBox"].Visible = false;
                locMenu.Items["menuTop"].Visible = false;
                locMenu.Items["menuProspective"].Tag = "0";
                locMenu.Items["menuBox"].Tag = "0";
                locMenu.Items["menuTop"].Tag = "0";

            }
            // inverto X ed Y al volo
            CancelEventArgs ev = new CancelEventArgs();
            // menuXY is shown only on a face above 0 in the 2D view. It also needs
            // LocMenuEdit_Opening, run with a null sender and a fresh CancelEventArgs, not to
            // cancel the edit menu.
            if (locPanel.ActualFace <= 0 || AttivaVista != MODE_DRAW.DRAW_VIEW2D) {
                // posiziona tasti toolbar
                locMenu.Items["menuXY"].Visible = false; //
                locMenu.Items["menuXY"].Tag = "0";
            } else {
                // posiziona tasti stato in menu prop sottostanti
                LocMenuEdit_Opening(null, ev);
                if (ev.Cancel) {
                    locMenu.Items["menuXY"].Visible = false; //
                    locMenu.Items["menuXY"].Tag = "0";
                }
            }
            // Applied after the rules above and before the separator pass, so the pass works on
            // the items as left by it.
            CommonSet.ApplyDirectsToItems(this.locMenu,CommonSet.mMenu_CtrlDraw);
            // Items whose names do not start with "menu" are treated as separators. bEnable tracks
            // whether an item with Tag above 0 came since the last kept separator, and bEnable2
            // whether any came at all.
            bEnable = false;
            bool bEnable2 = false;
            int nItCount = locMenu.Items.Count;
            int nCounter = 0;
            // cancello i separatori in eccesso
            foreach (ToolStripItem it in this.locMenu.Items) {
                nCounter++;
                // A separator is hidden when no enabled item precedes it since the last kept one,
                // or when it is the last item. For menuA(Tag 0), sep1, menuB(Tag 3), sep2, sep3,
                // only sep2 stays visible.
                if (!it.Name.StartsWith("menu")) {
                    if ((!bEnable || (nCounter == nItCount)))
                    { // non sono nemmeno sul primo 
                        it.Visible = false;
                        continue;
                    }
                }
                if (!bEnable && (it.Name.StartsWith("menu")) && CadType.CastToInt(it.Tag, 0) > 0) {
                    bEnable = true;
                    bEnable2 = true;
                } else if (!it.Name.StartsWith("menu")) {
                    bEnable = false;
                }
            }
            // With no enabled menu item the whole menu is cancelled.
            if (!bEnable2 && e != null)
                e.Cancel = true;
            
        }
        /// <summary>
        /// Gestisce apertura menu Zoom e abilitazione dei suoi voci.
        /// </summary>
        private void LocMenuZoom_Opening(object sender, CancelEventArgs e) {
            // verifico se posso disabilitare qualche opzione su right-click
            bool bEnable =  true;
            // Same gate as the main menu, except that the active view and the "ANNULLA" setting
            // are not checked.
            if (!EnableMenu || (!myPiece.IsPiece) || (locPanel.Command != enCommandAction.Action_None))
            {
                bEnable = false;
            }else if((ModifierKeys & Keys.Control) == Keys.Control
                        || (ModifierKeys & Keys.Alt) == Keys.Alt
                        || (ModifierKeys & Keys.Shift) == Keys.Shift) {
                bEnable = false;
            } else if (this.AttivaVista != MODE_DRAW.DRAW_GEOSINGLE)
            {
                if(CommonSet.mbApprendiQuotaXY || CommonSet.mbIsCommandXY)
                    bEnable = false;
            }
            
            if (!bEnable) {
                if (e != null) {
                    e.Cancel = true;
                }
                return;
            }
            bEnable = false;
            // Visibility comes only from the Tag, which this handler does not reset. "menu" items
            // are shown when it is above 0, separators keep their state, and the menu is cancelled
            // if no item qualifies.
            foreach (ToolStripItem it in this.locMenuZoom.Items) {
                if (it.Name.StartsWith("menu")) {
                    if (CadType.CastToInt(it.Tag, 0) > 0) { // solo se non ancora abilitato
                        it.Visible = true;
                        bEnable = true;
                    } else {
                        it.Visible = false;
                    }
                }
            }
            if (!bEnable) {
                if (e != null) {
                    e.Cancel = true;
                }
            }
        }
        private void LocMenuView_Opening(object sender, CancelEventArgs e) {
            // verifico se posso disabilitare qualche opzione su right-click
            bool bEnable = true;
            // Same gate as the zoom menu.
            if (!EnableMenu || (!myPiece.IsPiece) || (locPanel.Command != enCommandAction.Action_None)) { 
                bEnable = false;
            } else if ((ModifierKeys & Keys.Control) == Keys.Control
                        || (ModifierKeys & Keys.Alt) == Keys.Alt
                        || (ModifierKeys & Keys.Shift) == Keys.Shift) {
                bEnable = false;
            } else if (this.AttivaVista != MODE_DRAW.DRAW_GEOSINGLE) {
                if (CommonSet.mbApprendiQuotaXY || CommonSet.mbIsCommandXY)
                    bEnable = false;
            }
            if (!bEnable) {
                e.Cancel = true;
                return;
            }
            // Zoom in the view menu needs the 2D view with a face above 0.
            bEnable = (AttivaVista == MODE_DRAW.DRAW_VIEW2D && locPanel.ActualFace > 0);
            if (!bEnable) {
                locMenuView.Items["menuViewZoom"].Visible = false;
                locMenuView.Items["menuViewZoom"].Tag = "0";
            }
            // controllo finale abilitazione dei menu perchè hanno prefisso "menu"
            bEnable = false;
            // Shows tagged items and cancels the menu if none qualify, although the separator pass
            // below still runs.
            foreach (ToolStripItem it in this.locMenuView.Items) {
                if (it.Name.StartsWith("menu")) {
                    if (CadType.CastToInt(it.Tag, 0) > 0) { // solo se non ancora abilitato
                        it.Visible = true;
                        bEnable = true;
                    } else {
                        it.Visible = false;
                    }
                }
            }
            if (!bEnable) {
                e.Cancel = true;
            }
            // Ultimo controllo per i separatori
            bEnable = false;
            // Same separator rule as in the main menu, without its final cancel.
            int nItCount = locMenuView.Items.Count;
            int nCounter = 0;
            // cancello i separatori in eccesso
            foreach (ToolStripItem it in this.locMenuView.Items) {
                nCounter++;
                if (!it.Name.StartsWith("menu")) {
                    if ((!bEnable || (nCounter == nItCount))){ // non sono nemmeno sul primo
                        it.Visible = false;
                        continue;
                    }
                }
                if ((!bEnable) && (it.Name.StartsWith("menu")) && CadType.CastToInt(it.Tag, 0) > 0) {//primo menu
                    bEnable = true;
                } else if (!it.Name.StartsWith("menu")) {
                    bEnable = false;
                }
            }
        }
        #endregion
    }
}
