/*
 * Handles the dialog's buttons, the preview pick and the face and option selectors for a side
 * definition held in stSideSet. The X, Y and A buttons go through TrasformaSide, which mirrors or
 * rotates the side's three defining points and, for a surface side, rebuilds the item strings in
 * stItemSurface. A mouse-up on the preview while picking is on rebuilds the side's points and arc
 * data from the matched model geometry. The handlers share the flags isLoad and mIsInEvent as
 * re-entrancy guards, and bOkGrafica marks the preview as stale. Most paths end in SistemaForm or
 * UpdateGrafica to refresh the form.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using DevComponents.Editors;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmGeoPnt : Form
    {
        /// <summary>
        /// Calls UpdateGrafica(false) before setting DialogResult.OK and closing, so that call runs
        /// while the form and its controls are still open.
        /// </summary>
        private void cmdOk_Click(Object sender, EventArgs e)
        {
            UpdateGrafica(false);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(Object sender, EventArgs e)
        {
            // Sets the result without touching stSideSet or the preview.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The X button mirrors the side through mode 1, the Y button through mode 2, and the A
        /// button rotates it through mode 0.
        /// </summary>
        private void btnX_Click(Object sender, EventArgs e)
        {
            TrasformaSide(1);
        }

        private void btnY_Click(Object sender, EventArgs e)
        {
            TrasformaSide(2);
        }

        private void btnA_Click(Object sender, EventArgs e)
        {
            TrasformaSide(0);
        }

        /// <summary>
        /// Transforms the three points of the current side in place. Modes 1 and 2 exchange points
        /// and flip nOrZ, and any other mode rotates the points and flips nCurvePl. The results are
        /// written back as formatted strings in stSideSet, and on a surface side the stItemSurface
        /// entries are rebuilt too.
        /// </summary>
        private void TrasformaSide(Int16 bMode)
        {
            if (!this.isLoad) return;
            // On a surface side, mirroring (modes 1 and 2) is allowed only when nItemSurface is 0,
            // while mode 0 always proceeds.
            if (isSideSurface)
            {
                if (!(nItemSurface == 0 || bMode == 0)) return;
            }
            UpdateGrafica(false);
            // With a reference face set, the three points are converted through GetPntToSide into
            // Point1..Point3 of stSideGetXYZ.
            if (stSideSet.nIDRel != -1)
            {
                CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, stSideGetXYZ.p1, ref stSideGetXYZ.Point1);
                CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, stSideGetXYZ.p2, ref stSideGetXYZ.Point2);
                CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, stSideGetXYZ.p3, ref stSideGetXYZ.Point3);
            }
            // strPXY is the fourth corner of the parallelogram spanned by p1, p2 and p3, computed
            // as p3 + (p2 - p1). For example, p1=(0,0,0), p2=(10,0,0) and p3=(0,5,0) give
            // (10,5,0).
            strPXY.PntSet(stSideGetXYZ.p3.x + (stSideGetXYZ.p2.x - stSideGetXYZ.p1.x),
                          stSideGetXYZ.p3.y + (stSideGetXYZ.p2.y - stSideGetXYZ.p1.y),
                          stSideGetXYZ.p3.z + (stSideGetXYZ.p2.z - stSideGetXYZ.p1.z));
            Int16 nTan = 0;
            // Mode 1 exchanges Point1 and Point2, moves p3 to the opposite corner and flips nOrZ.
            // The entry and exit tangents are exchanged only when nCurvePl is 0, or when
            // nAxeSurface is 0 on a surface side.
            if (bMode == 1)
            {
                CadPnt.PntSwap(ref stSideGetXYZ.Point1, ref stSideGetXYZ.Point2);
                stSideGetXYZ.p3 = strPXY;
                stSideSet.nOrZ = (Int16)((stSideSet.nOrZ == 0) ? 1 : 0);
                if ((!isSideSurface && stSideSet.nCurvePl == 0) ||
                    ( isSideSurface && nAxeSurface == 0))
                {
                    nTan = stSideSet.nIniTan;
                    stSideSet.nIniTan = stSideSet.nOutTan;
                    stSideSet.nOutTan = nTan;
                }
            }
            else if (bMode == 2)
            {
                // Mode 2 is the counterpart of mode 1: it exchanges Point1 and Point3 and p2 takes
                // the opposite corner. Here the tangents are exchanged when nCurvePl, or
                // nAxeSurface on a surface side, is above 0.
                CadPnt.PntSwap(ref stSideGetXYZ.Point1, ref stSideGetXYZ.Point3);
                stSideGetXYZ.p2 = strPXY;
                stSideSet.nOrZ = (Int16)((stSideSet.nOrZ == 0) ? 1 : 0);
                if ((!isSideSurface && stSideSet.nCurvePl > 0) ||
                    ( isSideSurface && nAxeSurface > 0))
                {
                    nTan = stSideSet.nIniTan;
                    stSideSet.nIniTan = stSideSet.nOutTan;
                    stSideSet.nOutTan = nTan;
                }
            }
            else
            {
                // Any other mode rotates the corners, using strP0 as a temporary. With the example
                // above, p1 becomes (10,0,0), p2 becomes (10,5,0) and p3 becomes (0,0,0), and
                // nCurvePl toggles between 0 and 1.
                strP0 = stSideGetXYZ.p1;
                stSideGetXYZ.p1 = stSideGetXYZ.p2;
                stSideGetXYZ.p2 = strPXY;
                stSideGetXYZ.p3 = strP0;
                stSideSet.nCurvePl = (Int16)((stSideSet.nCurvePl == 0) ? 1 : 0);
            }
            // Points are formatted with iDec decimals and the mode strings are cleared. bOkGrafica
            // is set false so the next preview click redraws instead of picking.
            stSideSet.stP1 = CadType.FormattaQuota(stSideGetXYZ.p1, CommonSet.LeggiMessaggio(3834), iDec, '.');
            stSideSet.stP2 = CadType.FormattaQuota(stSideGetXYZ.p2, CommonSet.LeggiMessaggio(3834), iDec, '.');
            stSideSet.stP3 = CadType.FormattaQuota(stSideGetXYZ.p3, CommonSet.LeggiMessaggio(3834), iDec, '.');
            stSideSet.stModeP1 = "";
            stSideSet.stModeP2 = "";
            stSideSet.stModeP3 = "";
            bOkGrafica = false;
            // A plain side is finished here, and the remaining code only rewrites surface items.
            if (!isSideSurface)
            {
                this.SistemaForm();
                return;
            }

            Int16 nI = 0;
            Int16 nJ = 0;
            String stT1 = "";
            String stT2 = "";
            String stTemp = "";
            Int16 nRad = 0;
            Int16 nZ = 0;
            Int16 nC = 0;
            Int16 nM = 0;
            Int16 nP = 0;
            // For a new surface with a single item, only the item at nItemSurface - 1 is replaced.
            // It gets the new stP2 (when nAxeSurface is 0) or stP3, followed by the just-cleared
            // mode in parentheses.
            if (isNewSurface && nNumSurface == 1)
            {
                if (nAxeSurface == 0)
                {
                    stItemSurface[nItemSurface - 1] = stSideSet.stP2 + "(" + stSideSet.stModeP2 + ")";
                }
                else
                {
                    stItemSurface[nItemSurface - 1] = stSideSet.stP3 + "(" + stSideSet.stModeP3 + ")";
                }
            }
            else if ((nAxeSurface == 0 && bMode == 2) ||
                     (nAxeSurface >  0 && bMode == 1))
            {
                // When the mirror runs along the surface axis, each item keeps its z flag, radius
                // string and the three curve integers from SplitItemSurface. Only its point is
                // replaced, by that item's strPXY corner from GetPoliSide, formatted with 4
                // decimals and an empty mode; the first two split fields are discarded.
                String stVal = "";
                for (nI = 1; nI <= nNumSurface; ++nI)
                {
                    CommonSet.mAuxPiece.GetPoliSide(stSideSet.nID,
                                                    nI,
                                                    ref strP0,
                                                    ref strPX,
                                                    ref strPXY,
                                                    ref strPY,
                                                    ref strPZ,
                                                    ref nOnlyEdit);
                    if (stSideSet.nIDRel != -1)
                    {
                        CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, strPXY, ref strPXY);
                    }
                    SplitItemSurface(stItemSurface[nI - 1], ref stVal, ref stTemp, ref nZ, ref stT1, ref nRad, ref nC, ref nM, ref nP);
                    stItemSurface[nI - 1] = ComponiItemSurface(CadType.FormattaQuota(strPXY, CommonSet.LeggiMessaggio(3834), 4, '.'), "", nZ, stT1, nRad, nC, nM, nP);
                }
            }
            else
            {
                // Otherwise the item order is reversed. Each item first takes its own strP0
                // corner, and stVal collects the z flags by prepending, so stVal[0] holds the last
                // item's flag; three items flagged 1,0,0 give "001".
                String stVal = "";
                for (nI = 1; nI <= nNumSurface; ++nI)
                {
                    CommonSet.mAuxPiece.GetPoliSide(stSideSet.nID,
                                                    nI,
                                                    ref strP0,
                                                    ref strPX,
                                                    ref strPXY,
                                                    ref strPY,
                                                    ref strPZ,
                                                    ref nOnlyEdit);
                    if (stSideSet.nIDRel != -1)
                    {
                        CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, strP0, ref strP0);
                    }
                    SplitItemSurface(stItemSurface[nI - 1], ref stT1, ref stT2, ref nZ, ref stTemp, ref nRad, ref nC, ref nM, ref nP);
                    stItemSurface[nI - 1] = ComponiItemSurface(CadType.FormattaQuota(strP0, CommonSet.LeggiMessaggio(3834), 4, '.'), "", nZ, stTemp, nRad, nC, nM, nP);
                    stVal = ((nZ > 0) ? "1" : "0") + stVal;
                }
                // strPX, strPY and strPXY still hold the corners of the last item read in the
                // loop, so they are converted to the reference face as well.
                if (stSideSet.nIDRel != -1)
                {
                    CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, strPX, ref strPX);
                    CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, strPY, ref strPY);
                    CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, 1, strPXY, ref strPXY);
                }
                // Exchanges P0 with PX and PY with PXY when nAxeSurface is 0, and otherwise P0
                // with PY and PX with PXY. The swapped corners become the side's new stP1..stP3
                // further down.
                if (nAxeSurface == 0)
                {
                    CadPnt.PntSwap(ref strP0, ref strPX);
                    CadPnt.PntSwap(ref strPY, ref strPXY);
                }
                else
                {
                    CadPnt.PntSwap(ref strP0, ref strPY);
                    CadPnt.PntSwap(ref strPX, ref strPXY);
                }
                String stTrans = "";
                nJ = 1;
                // This two-index loop reverses the first nNumSurface - 1 items in place and stops
                // when the indices meet. With 5 items it swaps indices 3 and 0, then 2 and 1.
                for (nI = (Int16)(nNumSurface - 1); nI > 0 && nI > nJ; ++nJ, --nI)
                {
                    stTrans = stItemSurface[nI - 1];
                    stItemSurface[nI - 1] = stItemSurface[nJ - 1];
                    stItemSurface[nJ - 1] = stTrans;
                }
                // The old last item is kept in stTrans and replaced by one built from the side's
                // current point, mode and curve fields. The side then reads its curve fields back
                // from stTrans, so the side and the last item trade curve data. The z flag for the
                // new last item is stVal's final character, which is the first item's original
                // flag.
                stTrans = stItemSurface[nNumSurface - 1];
                nZ = (Int16)((stVal[nNumSurface - 1] == '0') ? 0 : 1);
                stItemSurface[nNumSurface - 1] = ComponiItemSurface((nAxeSurface == 0) ? stSideSet.stP2 : stSideSet.stP3, (nAxeSurface == 0) ? stSideSet.stModeP2 : stSideSet.stModeP3, nZ, stSideSet.stCurveRad, stSideSet.nCurveZ, stSideSet.nCurveL, stSideSet.nCurveM, stSideSet.nCurvePl);
                stSideSet.stP1 = CadType.FormattaQuota(strP0, CommonSet.LeggiMessaggio(3834), 4, '.');
                stSideSet.stP2 = CadType.FormattaQuota(strPX, CommonSet.LeggiMessaggio(3834), 4, '.');
                stSideSet.stP3 = CadType.FormattaQuota(strPY, CommonSet.LeggiMessaggio(3834), 4, '.');
                // nCurveTan is reset because SplitItemSurface below does not supply it.
                stSideSet.nCurveTan = 0;
                SplitItemSurface(stTrans, ref stT1, ref stT2, ref nZ, ref stSideSet.stCurveRad, ref stSideSet.nCurveZ, ref stSideSet.nCurveL, ref stSideSet.nCurveM, ref stSideSet.nCurvePl);
                // The remaining items get their z flags back from stVal by index. Flags therefore
                // end up in fully reversed order while points were reversed over only the first
                // nNumSurface - 1 items, so flags 1,0,0 end as 0,0,1.
                for (nI = 1; nI < nNumSurface; ++nI)
                {
                    SplitItemSurface(stItemSurface[nI - 1], ref stT1, ref stT2, ref nZ, ref stTemp, ref nRad, ref nC, ref nM, ref nP);
                    nZ = (Int16)((stVal[nI - 1] == '0') ? 0 : 1);
                    stItemSurface[nI - 1] = ComponiItemSurface(stT1, stT2, nZ, stTemp, nRad, nC, nM, nP);
                }
            }
            this.SistemaForm();
        }

        /// <summary>
        /// If the graphics are stale, a mouse-up only redraws. With picking on and a match under
        /// the cursor, it rebuilds stSideSet from the matched geometry: the hole flag, three points
        /// and, for an arc, the radius, large-arc and side flags.
        /// </summary>
        private void pbxPreview_MouseUp(Object sender, MouseEventArgs e)
        {
            StrToolTip = "";
            superTooltipEdit.HideTooltip();

            if (!this.isLoad) return;
            // mIsInEvent stays set until the end so that handlers checking it, such as
            // lstFaces_SelectedIndexChanged, do not switch picking off meanwhile.
            mIsInEvent = true;

            ctrlDraw.SET_MATCH_DIM strC = this.pbxPreview.ReadMatchModel;

            if (!bOkGrafica) UpdateGrafica(false);
            else if (bStatePick &&
                     strC.bIsMatch)
            {
                // Every curve field is cleared first so nothing from the previous definition
                // survives a new pick.
                stSideSet.nOrZ = (Int16)((strC.bHole) ? 1 : 0);
                stSideSet.stDimS = "";
                stSideSet.stCurveRad = "";
                stSideSet.nCurvePl = 0;
                stSideSet.nCurveZ = 0;
                stSideSet.nCurveL = 0;
                stSideSet.nCurveM = 0;
                stSideSet.nCurveTan = 0;
                stSideSet.nIniTan = 0;
                stSideSet.nOutTan = 0;
                // Arc handling requires active curve geometry and a match that comes from an arc
                // hole. It is skipped when bFromWork is set without WorkCurve.
                Boolean bIsArc = CommonSet.IsActiveGeoCurve(false) &&
                                 !((bFromWork && !WorkCurve) ||
                                   !strC.IsArcHoleOrig);
                if (bIsArc)
                {
                    // gestisce il caso di buco totale della parete
                    if (CadGeo.GeoDistancePntToPnt(CAD_PLANE.XZ, strC.nPnt0, strC.nPntX) < CommonSet.EpsilonQuota())
                    {
                        // Coincident ends set nCurveM to 1, and nPntX becomes nPnt0 reflected
                        // through the centre, 2*Pc - P0. For example, Pc=(5,0,0) and P0=(0,0,0)
                        // give (10,0,0).
                        stSideSet.nCurveM = 1;
                        strC.nPntX.PntSet(2 * strC.Pc.x - strC.nPnt0.x,
                                          2 * strC.Pc.y - strC.nPnt0.y,
                                          2 * strC.Pc.z - strC.nPnt0.z);
                    }
                }
                // When the reference face is the model side, the points are stored as "2:X"-based
                // strings, with mode "Set" and "^" for P3, instead of plain coordinates.
                if (stSideSet.nIDRel == nSideModel)
                {
                    stSideSet.stModeP1 = "";
                    stSideSet.stModeP2 = "";
                    stSideSet.stModeP3 = "Set";
                    stSideSet.stP1 = CommonSet.FormattaQuota(strC.nPnt0, "2:X", 4) + ";";
                    stSideSet.stP2 = CommonSet.FormattaQuota(strC.nPntX, "2:X", 4) + ";";
                    stSideSet.stP3 = "^";
                }
                // GetDimsSide writes the side's dimensions into strPXY, and its z is the depth
                // used next. nPnt0 is converted at z 0 into strPY and nPntX at -depth into strPX,
                // then nPnt0 again at -depth into strP0, so each z change must precede its call.
                CommonSet.mAuxPiece.GetDimsSide(nSideModel, ref strPXY.x, ref strPXY.y, ref strPXY.z);
                strC.nPnt0.z = 0;
                strC.nPntX.z = -strPXY.z;
                CommonSet.mAuxPiece.GetPntToSide(nSideModel, 0, strC.nPnt0, ref strPY);
                CommonSet.mAuxPiece.GetPntToSide(nSideModel, 0, strC.nPntX, ref strPX);
                strC.nPnt0.z = -strPXY.z;
                CommonSet.mAuxPiece.GetPntToSide(nSideModel, 0, strC.nPnt0, ref strP0);
                if (stSideSet.nIDRel != nSideModel)
                {
                    stSideSet.stModeP1 = "";
                    stSideSet.stModeP2 = "";
                    stSideSet.stModeP3 = "";
                    stSideSet.stP1 = CadType.FormattaQuota(strP0, CommonSet.LeggiMessaggio(3834), 4, '.');
                    stSideSet.stP2 = CadType.FormattaQuota(strPX, CommonSet.LeggiMessaggio(3834), 4, '.');
                    stSideSet.stP3 = CadType.FormattaQuota(strPY, CommonSet.LeggiMessaggio(3834), 4, '.');
                }
                // An arc is kept only if both ends lie more than 2 epsilon from the centre and
                // their distances differ by at most 20 epsilon. Distances use plane XY for the
                // model side and XZ otherwise. When the test fails, nCurveM returns to 0 and the
                // radius stays empty.
                if (bIsArc)
                {
                    Double dDist1 = CadGeo.GeoDistancePntToPnt((stSideSet.nIDRel == nSideModel ? CAD_PLANE.XY : CAD_PLANE.XZ), strC.nPnt0, strC.Pc);
                    Double dDist2 = (stSideSet.nCurveM == 0) ? CadGeo.GeoDistancePntToPnt((stSideSet.nIDRel == nSideModel ? CAD_PLANE.XY : CAD_PLANE.XZ), strC.nPntX, strC.Pc) : dDist1;
                    if (dDist1 > 2 * CommonSet.EpsilonQuota() &&
                        dDist2 > 2 * CommonSet.EpsilonQuota() &&
                        Math.Abs(dDist1 - dDist2) <= 20 * CommonSet.EpsilonQuota())
                    {
                        stSideSet.stCurveRad = dDist1.ToString("0,0.0###");
                        if (stSideSet.nCurveM == 0)
                        {
                            // For a partial arc, the radius is taken from the adjusted arc, and a
                            // sweep above 180 degrees sets nCurveL.
                            CAD_ARC3D strArc = new CAD_ARC3D(strC.nPnt0, strC.nPntX, new CAD_PNT2D(strC.Pc.x, strC.Pc.y), strC.CCW);
                            if (stSideSet.nIDRel == nSideModel)
                            {
                                CadGeo.GeoWiseThreePti(CAD_PLANE.XY, strC.nPnt0, strC.Pd, strC.nPntX, ref strArc.sr);
                            }
                            strArc.ArcAdjust(ref bIsArc);
                            stSideSet.stCurveRad = strArc.rad.ToString("0,0.0###");
                            Double dAng = 0;
                            CadGeo.GeoAngleArc(CAD_ANGLE.DEGREE360, strArc, ref dAng);
                            if (dAng > 180) stSideSet.nCurveL = 1;
                            // The face's normal point, converted into strPXY, is compared with the
                            // centre and with the centre reflected through the chord midpoint
                            // (strPX). nCurveZ is set when the normal point is nearer the centre
                            // on a small arc, or farther from it on a large arc.
                            CAD_FACE3D strFace = new CAD_FACE3D(stSideSet.nOrZ, strP0, strPX, strPY);
                            strPZ = CadFace.PntNormalFace(strFace);
                            CommonSet.mAuxPiece.GetPntToSide(nSideModel, 1, strPZ, ref strPXY);
                            strP0.PntSet(0.5 * (strC.nPnt0.x + strC.nPntX.x), 0.5 * (strC.nPnt0.y + strC.nPntX.y));
                            strPX.PntSet(strP0.x + (strP0.x - strC.Pc.x), strP0.y + (strP0.y - strC.Pc.y));
                            dDist1 = CadGeo.GeoDistancePntToPnt(strPXY.x, strPXY.y, strC.Pc.x, strC.Pc.y);
                            dDist2 = CadGeo.GeoDistancePntToPnt(strPXY.x, strPXY.y, strPX.x, strPX.y);
                            if (Math.Abs(dDist1 - dDist2) > CommonSet.EpsilonQuota())
                            {
                                if ((stSideSet.nCurveL == 0 && dDist1 < dDist2) ||
                                    (stSideSet.nCurveL  > 0 && dDist1 > dDist2))
                                {
                                    stSideSet.nCurveZ = 1;
                                }
                            }
                            else
                            {
                                // A tie arises, for example, when the chord midpoint is the
                                // centre, which makes both reference points equal. In that case
                                // nCurveL is cleared and the test repeats with the arc midpoint
                                // and its reflection through the centre.
                                stSideSet.nCurveL = 0;
                                CadPnt.PntMidArc(strArc, ref strP0);
                                strPX.PntSet(strC.Pc.x + (strC.Pc.x - strP0.x), strC.Pc.y + (strC.Pc.y - strP0.y));
                                dDist1 = CadGeo.GeoDistancePntToPnt(strPXY.x, strPXY.y, strP0.x, strP0.y);
                                dDist2 = CadGeo.GeoDistancePntToPnt(strPXY.x, strPXY.y, strPX.x, strPX.y);
                                if (dDist1 > dDist2)
                                {
                                    stSideSet.nCurveZ = 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        stSideSet.nCurveM = 0;
                    }
                }
                this.SistemaForm();
                // Picking stays enabled on the preview after a successful pick.
                this.pbxPreview.EnableMatchModel = true;
            }
            mIsInEvent = false;
        }

        /// <summary>
        /// Switches the reference face and rebuilds the point-mode list lblX22 to match it.
        /// </summary>
        private void lstFaces_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!this.isLoad) return;
            StrToolTip = "";
            superTooltipEdit.HideTooltip();

            Int16 nTmp = (Int16)((ComboItem)lstFaces.SelectedItem).Tag;
            // Reselecting the current face does nothing.
            if (nTmp == stSideSet.nIDRel) return; // stesso valore

            // A change made by the user switches picking off. When mIsInEvent is already set, as
            // when cmdModel_Click selects the model face, picking is left on.
            if (!mIsInEvent)
            {
                mIsInEvent = true;
                bStatePick = false;
                cmdModel.Checked = bStatePick;
                this.pbxPreview.EnableMatchModel = bStatePick;
            }

            mIsInEvent = true;
            bOkGrafica = false;
            this.cmdFace.Enabled = (nTmp != -1);
            // elimina l'ovelay delle quote se mantenute
            if (stSideSet.nIDRel != -1) this.pbxPreview.locPanel.RemoveWork2Key(stSideSet.nIDRel, 1);
            // aggiorna nel record il nuovo riferimento
            stSideSet.nIDRel = nTmp;
            // salva il riferimento alla scelta del modo di punto eseguita
            Int16 nPrevModeP1 = (Int16)lblX22.SelectedIndex;
            // The previous index is restored after the list is rebuilt, and a missing selection
            // (-1) falls back to 0.
            if (nPrevModeP1 < 0) nPrevModeP1 = 0;
            lblX22.Items.Clear();
            // Only the first two entries depend on whether a reference face is set. The other four
            // are the same in both lists, so the restored index stays within the six items.
            if (stSideSet.nIDRel == -1)
            {
                lblX22.Items.AddRange(new Object[]{ CommonSet.LeggiMessaggio(3189),
                                                    CommonSet.LeggiMessaggio(3426),
                                                    CommonSet.LeggiMessaggio(3427),
                                                    CommonSet.LeggiMessaggio(3428),
                                                    CommonSet.LeggiMessaggio(3429),
                                                    CommonSet.LeggiMessaggio(3430)});
                lblX22.SelectedIndex = nPrevModeP1;
                // With no reference face the form refreshes through UpdateGrafica, and otherwise
                // through SistemaForm.
                UpdateGrafica(false);
            }
            else
            {
                lblX22.Items.AddRange(new Object[]{ CommonSet.LeggiMessaggio(566, false),
                                                    CommonSet.LeggiMessaggio(567, false),
                                                    CommonSet.LeggiMessaggio(3427),
                                                    CommonSet.LeggiMessaggio(3428),
                                                    CommonSet.LeggiMessaggio(3429),
                                                    CommonSet.LeggiMessaggio(3430)});
                lblX22.SelectedIndex = nPrevModeP1;
                this.SistemaForm();
            }
            mIsInEvent = false;
        }

        private void cmdModel_Click(Object sender, EventArgs e)
        {
            // Skipped before load, when model picking is unavailable, or while another handler
            // holds mIsInEvent.
            if (!this.isLoad || !bPickModel || mIsInEvent) return;
            StrToolTip = "";
            superTooltipEdit.HideTooltip();
            mIsInEvent = true;
            bStatePick = !bStatePick;
            cmdModel.Checked = bStatePick;
            this.pbxPreview.EnableMatchModel = bStatePick;
            // When picking turns on and mGeoSideR is set, the model side is selected in lstFaces.
            // Because mIsInEvent is true at that point, the change handler keeps picking on.
            if (bStatePick && CommonSet.mGeoSideR)
            {
                if (stSideSet.nIDRel != nSideModel)
                {
                    foreach(ComboItem ci in this.lstFaces.Items)
                    {
                        if (CadType.CastToInt(ci.Tag, -1) == nSideModel)
                        {
                            this.lstFaces.SelectedItem = ci;
                            break;
                        }
                    }
                }
            }
            mIsInEvent = false;
        }

        /// <summary>
        /// Resets the side definition to start from the selected reference face.
        /// </summary>
        private void cmdFace_Click(Object sender, EventArgs e)
        {
            if (!this.isLoad) return;
            StrToolTip = "";
            superTooltipEdit.HideTooltip();
            if (stSideSet.nIDRel == -1) return;
            Int16 nID = stSideSet.nID; // mantiene riferimento intero alla faccia
            Int16 nSideTemp = stSideSet.nIDRel;
            // GetGeoSide overwrites the whole of stSideSet, so nID and nIDRel are saved before the
            // call and restored after it. stSideGet supplies nOrZ and the arc flag.
            CommonSet.mAuxPiece.GetGeoSide(nSideTemp, ref stSideSet);
            CommonSet.mAuxPiece.GetGeoSide(nSideTemp, ref stSideGet, 0);
            stSideSet.nID = nID;
            stSideSet.nIDRel = nSideTemp;
            stSideSet.nOrZ = stSideGet.nOrZ;
            // Default dimension and point strings are set, and stModeP1 is cleared.
            stSideSet.stDimS = "0and0and0";
            stSideSet.stP1 = "2:X";
            stSideSet.stP2 = "1:0,-1";
            stSideSet.stModeP2 = "Z";
            stSideSet.stP3 = "1:-1,0";
            stSideSet.stModeP3 = "Z";
            stSideSet.stModeP1 = "";
            // For an arc face, stP2 carries the XZ distance between the face's p1 and p2 and its
            // mode is cleared. For other faces all curve data is reset.
            if (stSideGet.nIsArc > 0)
            {
                Double dWidth = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XZ, stSideGet.p1, stSideGet.p2);
                stSideSet.stP2 = "1:-" + CadGeo.GeoDistancePntToPnt(CAD_PLANE.XZ, stSideGet.p1, stSideGet.p2).ToString("0,0.0###") + ",0";
                stSideSet.stModeP2 = "";
            }
            else
            {
                stSideSet.stCurveRad = "";
                stSideSet.nCurvePl = 0;
                stSideSet.nCurveZ = 0;
                stSideSet.nCurveL = 0;
                stSideSet.nCurveM = 0;
                stSideSet.nCurveTan = 0;
                stSideSet.nIniTan = 0;
                stSideSet.nOutTan = 0;
            }
            this.SistemaForm();
        }

        private void opzP0_CheckedChanged(Object sender, EventArgs e)
        {
            if (!isLoad) return;
            // isLoad is cleared while the tabs change, so handlers that check it, this one
            // included, return at once. The tab for the checked option is shown, picking is reset
            // and the graphics are marked stale.
            isLoad = false;
            StrToolTip = "";
            superTooltipEdit.HideTooltip();
            tabP0.Tabs[0].Visible = opzP00.Checked;
            tabP0.Tabs[1].Visible = opzP01.Checked;
            CommonResetPick();
            isLoad = true;
            bOkGrafica = false;
        }

        private void opzP1_CheckedChanged(Object sender, EventArgs e)
        {
            if (!isLoad) return;
            // Same pattern for the P1 options: the matching tab is shown under the isLoad guard.
            isLoad = false;
            StrToolTip = "";
            superTooltipEdit.HideTooltip();
            tabP1.Tabs[0].Visible = opzP10.Checked;
            tabP1.Tabs[1].Visible = opzP11.Checked;
            CommonResetPick();
            isLoad = true;
            bOkGrafica = false;
        }

        private void opzP2_CheckedChanged(Object sender, EventArgs e)
        {
            if (!isLoad) return;
            // Same pattern for the three P2 options, each of which has its own tab.
            isLoad = false;
            StrToolTip = "";
            superTooltipEdit.HideTooltip();
            tabP2.Tabs[0].Visible = opzP20.Checked;
            tabP2.Tabs[1].Visible = opzP21.Checked;
            tabP2.Tabs[2].Visible = opzP22.Checked;
            CommonResetPick();
            isLoad = true;
            bOkGrafica = false;
        }
    }
}
