/*
 * Converts the machining items of the active piece, or of the auxiliary piece, into a numbered
 * point list. The list is written to the sLEAD section through iniUtili, with one "N<index>" entry
 * per point. Items between two keys are read in order, and any item that has sub-items is expanded
 * through ActualExpLav so that its sub-items go through the same point logic. Several values are
 * shared across all items. iPntAux is the next entry index, ptPrev is the last written point,
 * hPnt0 is the start of the current chain, and pendingStart and pendingEnd track a held short
 * segment whose endpoint waits in hPnt1. After the walk, a closing pass decides whether the
 * profile returns to its start and reports this through bClosed.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.Win32;


using RalneVo.CadSquare;

using RalneVo.CadPiece.v2;

using RalneVo.CadLabel;

using System.Resources;
using System.Windows.Forms;
using Tao.Platform.Windows;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;

using RalneVo.TaltaNo;

using RalneVo.CadGeos.v2;

using RalneVo.CadOpti.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;          
using RalneVo.CadDialogs.v2;   
namespace RalneVo.TaltaNo
{
    static partial class CommonSet
    {
        /// <summary>
        /// Walks keys prgKey to prgKeyEnd inclusive and returns iPntAux, or 0 when no piece is
        /// active. bsUpdProg, when not empty, keeps only items whose numProg it lists. bStoreMat
        /// picks the "code,x,y" layout over the "code,X=x,Y=y" layout. bReadAux reads mAuxPiece
        /// instead of mCadPiece. Without bUseExt the walk stops at the first MILL or LEAD item, or
        /// at a second chain start. bSetup reports that an ATT item was taken at the first key in
        /// that mode.
        /// </summary>
        internal static int FileIniFromProfile(int prgKey, int prgKeyEnd, string bsUpdProg, bool bUseExt, bool bStoreMat, bool bReadAux,
         ref bool bClosed, ref bool bSetup)
        {
            // strKind is read once from m_KeyTool. The values "iso" and "isomir" change how arc
            // centres are written, whether spline items get direction values, and how the closing
            // pass works.
            string strKind = m_KeyTool;

            // Both outputs are cleared up front, so even the early return of 0 leaves them false.
            bClosed = false;
            bSetup = false;

            // item is refilled by every ActualLav and ActualExpLav call. Its nTipo is rewritten
            // further down, to tipoIn or to LINE, to steer which branch writes the point.
            PieceOneLav item = new PieceOneLav();    /* geometry of piece */
            PieceAddressLav iTarg = new PieceAddressLav();           /* geometry group */
            iTarg.Initialize();

            // The number of decimals for every coordinate follows the program unit: mDecMM when
            // mPrgUnit is 0, mDecINCH otherwise.
            short iTypeDim = (mPrgUnit == 0 ? mDecMM : mDecINCH);
            double radius = 0;
            short arcSide = 0;
            short fSide = 0;
            short arcCw = 0;
            double dir1 = 0, dir0 = 0;
            double dAugm = 1;
            // iPntAux is both the next N index and the count written so far. Without bUseExt, a
            // nonzero value also tells the walk that a chain has already been emitted.
            int iPntAux = 0;
            int iCnt = 0;
            bool bConcatena = false;
            short fCw = 0;
            // These hold the geometry types of the main path, the lead-in and the lead-out. They
            // are reset to MILL at each chain start, so the lead-in and lead-out code only runs
            // when GeoInfoLav sets them to something else.
            enTipoLav tipoMain = enTipoLav.MILL;
            enTipoLav tipoIn = enTipoLav.MILL;
            enTipoLav tipoOut = enTipoLav.MILL;
            short mirX = 0, mirY = 0;
            short iSide = 0;
            short iStateTop = 0;
            short iStateMid = 0;
            short iStateBot = 0;
            short iCw = 0;
            string sContains = string.Empty;
            // ptPrev is the last point actually written and is used for the distance test and for
            // relative arc centres. hPnt0 is the first point of the chain and is used to test
            // closure. hPnt1 holds an endpoint that was skipped as too close. fPoint receives arc
            // centres.
            CAD_PNT3D ptAct0 = new CAD_PNT3D();
            CAD_PNT3D ptPrev = new CAD_PNT3D();
            CAD_PNT3D fPoint = new CAD_PNT3D();
            CAD_PNT3D hPnt0 = new CAD_PNT3D();
            CAD_PNT3D hPnt1 = new CAD_PNT3D();
            hPnt0.PntReset();
            ptPrev.PntReset();
            ptAct0.PntReset();
            fPoint.PntReset();
            hPnt1.PntReset();

            int iCodeIso = 0;
            int iCodeMat = 0;

            // distEff is the shortest segment that gets its own entry. It is 50 times
            // EpsilonQuota(), capped at minGeo. For example, with an epsilon of 0.001 and a minGeo
            // of 1, distEff is 0.05, so an endpoint 0.03 from ptPrev is held back instead of
            // written.
            double minGeo = ConvertiQuota(1, 0);         /* min dist to get new point */
            double distEff = EpsilonQuota() * 50;
            if (distEff > minGeo) distEff = minGeo;
            double dist;

            // pendingStart becomes true once a chain's start point is written. pendingEnd becomes
            // true when the latest endpoint fell within distEff of ptPrev and was parked in hPnt1
            // instead of written.
            bool pendingStart = false;
            bool pendingEnd = false;
            // All geometry queries below go to this one piece. Only the final re-selection step
            // touches mCadPiece directly.
            CadPezzo checkPiece = bReadAux ? mAuxPiece : mCadPiece;

            /* check the piece active */
            if (checkPiece == null || checkPiece.IsPiece == false || checkPiece.ActiveSide == -1) return 0;

            // Both ends of the key range are included. An item is fetched with TOP at the first
            // key and with MIDDLE afterwards.
            for (iCnt = prgKey; iCnt <= prgKeyEnd; iCnt++)
            {
                checkPiece.ActualLav(iCnt == prgKey ? CAD_POSLAV.TOP : CAD_POSLAV.MIDDLE, iCnt, false, ref item);
                // Items with a positive fieldC, and text items, never produce points.
                if (item.fieldC > 0 || item.nTipo == enTipoLav.TXT) continue;
                // An item whose numProg is not in bsUpdProg is skipped without ending the walk.
                if (!String.IsNullOrEmpty(bsUpdProg))
                {
                    if (!IsOneProgInString(bsUpdProg, true, item.numProg)) continue;
                }
                // Without bUseExt, a MILL or LEAD item ends the whole walk. With bUseExt, a LEAD
                // item that has no sub-items is only skipped.
                if (!bUseExt)
                {
                    if (item.nTipo == enTipoLav.MILL || item.nTipo == enTipoLav.LEAD) break;
                }
                else if (item.nTipo == enTipoLav.LEAD && item.numExp == 0) continue;
                // iCw and fCw are reset per item. iTarg is re-initialised and handed to
                // AssignGeoLav before the Geo*Lav queries below, all of which pass index 0.
                iCw = 0;
                fCw = 0;
                iTarg.Initialize();
                checkPiece.AssignGeoLav(iTarg, 0);

                // An ATT item can begin a chain. Without bUseExt it is only accepted at the first
                // key, and it sets bSetup. With bUseExt, an ATT whose state reports iCw above 0 is
                // skipped.
                if (item.nTipo == enTipoLav.ATT)
                { /*Att */
                    if (!bUseExt)
                    {
                        if (iCnt > prgKey) continue;
                        bSetup = true;
                    }
                    else
                    {
                        checkPiece.GetStatesLav(ref iSide, ref iStateTop, ref iStateMid, ref iStateBot, ref iCw);
                        if (iCw > 0) continue;
                    }
                    tipoMain = enTipoLav.MILL;
                    tipoIn = enTipoLav.MILL;
                    tipoOut = enTipoLav.MILL;
                    // The lead-in and lead-out types come from GeoInfoLav only when mViewInOut is
                    // on. Otherwise they stay MILL and no lead points are written.
                    if (mViewInOut)
                    {
                        checkPiece.GeoInfoLav(ref tipoMain, ref tipoIn, ref tipoOut, ref mirX, ref mirY);
                    }
                }
                else if (item.nTipo == enTipoLav.LINE || item.nTipo == enTipoLav.ARC)
                {
                    // An iCw of 0 is handled below as the start of a new chain. Without bUseExt, a
                    // new start after points already exist ends the walk. The very first LINE or
                    // ARC is forced to start a chain even if its state says otherwise.
                    checkPiece.GetStatesLav(ref iSide, ref iStateTop, ref iStateMid, ref iStateBot, ref iCw);
                    if (iCw == 0 && !bUseExt && iPntAux > 0) break;
                    if (!bUseExt && iPntAux == 0) iCw = 0;
                    if (iCw == 0)
                    {
                        tipoOut = tipoIn = tipoMain = enTipoLav.MILL;
                    }
                }

                // bConcatena marks an item that has sub-items and for which GeoSplineInfoLav
                // returns 0. Such an item is written as one point carrying dir1 and dir0, instead
                // of being expanded. dAugm is filled by the same call.
                bConcatena = item.numExp > 0 && checkPiece.GeoSplineInfoLav(ref dir1, ref dir0, ref dAugm) == 0;
                // Items without sub-items, and spline items, are written directly. Every other
                // item with sub-items goes to the expansion branch below.
                if (item.numExp == 0 || bConcatena)
                {
                    // This is the chain start. The state left by the previous chain is settled
                    // first, and then the start point of the new one is written.
                    if (iCw == 0)
                    {
                        // The previous chain ended on a held short endpoint. The index steps back
                        // one, and the entry at that index is rewritten with hPnt1 as a straight
                        // point using codes 1 and 10.
                        if (pendingStart && pendingEnd)
                        {
                            iPntAux--;
                            iCodeIso = 1;
                            iCodeMat = 10;
                            if (bStoreMat)
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(hPnt1.x, iTypeDim, false) + "," + FormattaQuota(hPnt1.y, iTypeDim, false));
                            }
                            else
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(hPnt1.x, iTypeDim, false) + ",Y=" + FormattaQuota(hPnt1.y, iTypeDim, false));
                            }
                        }
                        // Codes are zeroed so that the start point written next carries code 0 in
                        // both layouts.
                        pendingStart = false;
                        pendingEnd = false;
                        iCodeIso = 0;
                        iCodeMat = 0;
                        // When a lead-in exists, its start point (from GeoPiniLav with -1) is
                        // written as the chain start. nTipo is then switched to tipoIn and fCw to
                        // -1, so the endpoint and arc queries that follow read the lead-in segment
                        // and not the main one.
                        if (mViewInOut && item.nTipo == enTipoLav.ATT && checkPiece.GeoPiniLav(0, -1, ref ptAct0) == 0)
                        {
                            if (bStoreMat)
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                            }
                            else
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                            }
                            iPntAux++;
                            iCodeIso = 1;
                            iCodeMat = 10;
                            ptPrev = hPnt0 = ptAct0;
                            pendingStart = true;
                            item.nTipo = tipoIn;
                            fCw = -1;
                        }
                        else
                        {
                            // Without a lead-in, a non-MILL item writes its own start point with
                            // code 0. An ATT item stops there, because it contributes only the
                            // start point. A LINE or ARC item goes on to write its endpoint.
                            if (item.nTipo != enTipoLav.MILL)
                            {
                                tipoIn = enTipoLav.MILL;
                                checkPiece.GeoPiniLav(0, 0, ref ptAct0);
                                if (bStoreMat)
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                                }
                                else
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                                }
                                iPntAux++;
                                ptPrev = ptAct0;
                                hPnt0 = ptAct0;
                                pendingStart = true;
                                if (item.nTipo == enTipoLav.ATT) continue;
                            }
                            else
                            {
                                // A MILL item is a single point taken from GeoPappLav, written
                                // with code 81 in the numeric layout or 0 in the other. It also
                                // clears the lead types and moves on to the next item.
                                checkPiece.GeoPappLav(ref ptAct0);
                                iCodeMat = 81;
                                iCodeIso = 0;
                                if (bStoreMat)
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                                }
                                else
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                                }
                                iPntAux++;
                                tipoOut = tipoIn = tipoMain = enTipoLav.MILL;
                                continue;
                            }
                        }
                    }

                    // The endpoint is read for the segment selected by fCw: 0 for the main path,
                    // -1 for the lead-in.
                    checkPiece.GeoPendLav(0, fCw, ref ptAct0);
                    fSide = 0;
                    arcSide = 0;
                    // An arc is written as a straight point when GeoArcInfoLav reports a nonzero
                    // fSide or a radius under distEff. For example, a radius of 0.02 against a
                    // distEff of 0.05 becomes a line.
                    if (item.nTipo == enTipoLav.ARC)
                    {
                        checkPiece.GeoArcInfoLav(0, fCw, ref arcSide, ref fSide, ref arcCw, ref radius);
                        if (fSide != 0 || radius < distEff) item.nTipo = enTipoLav.LINE;
                    }
                    // A straight point closer than distEff to ptPrev is parked in hPnt1 and the
                    // item ends here, skipping the lead-out as well. ptPrev stays put, so the next
                    // test measures from the last point actually written.
                    if (item.nTipo != enTipoLav.ARC || arcSide == 0)
                    {
                        dist = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, ptAct0, ptPrev);
                        if (dist < distEff)
                        {
                            hPnt1 = ptAct0;
                            pendingEnd = true;
                            continue;
                        }
                    }
                    if (item.nTipo == enTipoLav.ARC)
                    {
                        // An arc must start from a written point, so a parked endpoint is written
                        // first as a straight point and becomes ptPrev.
                        if (pendingEnd)
                        {
                            iCodeIso = 1;
                            iCodeMat = 10;
                            if (bStoreMat)
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(hPnt1.x, iTypeDim, false) + "," + FormattaQuota(hPnt1.y, iTypeDim, false));
                            }
                            else
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(hPnt1.x, iTypeDim, false) + ",Y=" + FormattaQuota(hPnt1.y, iTypeDim, false));
                            }
                            ptPrev = hPnt1;
                            iPntAux++;
                        }
                        // For "iso", the centre is written relative to the arc's start point. For
                        // example, with ptPrev at (10,0) and the centre at (15,0), the values
                        // written are 5 and 0.
                        checkPiece.GeoArcCenterLav(0, fCw, ref fPoint);
                        iCodeIso = 2;
                        // Arcs use code 2 in the X= layout. In the numeric layout they use 11 or
                        // 12, depending on whether arcCw is 0.
                        iCodeMat = arcCw == 0 ? 11 : 12;
                        if (strKind == "iso")
                        {
                            fPoint.x = fPoint.x - ptPrev.x;
                            fPoint.y = fPoint.y - ptPrev.y;
                        }
                        // Both layouts append the radius unless strKind is "iso". The X= layout
                        // also carries arcCw before it.
                        if (bStoreMat)
                        {
                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                        }
                        else
                        {
                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + "," + arcCw + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                        }
                    }
                    else if (!bConcatena || (strKind != "iso" && strKind != "isomir"))
                    {
                        iCodeIso = 1;
                        iCodeMat = 10;
                        if (bStoreMat)
                        {
                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                        }
                        else
                        {
                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                        }
                    }
                    else
                    {
                        iCodeIso = 1;
                        iCodeMat = -10;
                        if (bStoreMat)
                        {
                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                + FormattaQuota(dir1, 2, false) + "," + FormattaQuota(dir0, 2, false));
                        }
                        else
                        {
                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                + FormattaQuota(dir1, 2, false) + "," + FormattaQuota(dir0, 2, false));
                        }
                    }
                    // The point is committed. fCw becomes 1, so the queries that follow address
                    // the lead-out segment.
                    iPntAux++;
                    ptPrev = ptAct0;
                    pendingEnd = false;
                    fCw = 1;
                    fSide = 0;
                    arcSide = 0;
                    // A lead-out is written only with mViewInOut on and when GeoPendLav with 1
                    // returns 0. It follows the same short-segment, arc-downgrade and layout rules
                    // as the main endpoint, but uses tipoOut.
                    if (mViewInOut && checkPiece.GeoPendLav(0, 1, ref ptAct0) == 0)
                    {
                        if (tipoOut == enTipoLav.ARC)
                        {
                            checkPiece.GeoArcInfoLav(0, fCw, ref arcSide, ref fSide, ref arcCw, ref radius);
                            if (fSide != 0 || radius < distEff) tipoOut = enTipoLav.LINE;
                        }
                        if (tipoOut != enTipoLav.ARC || arcSide == 0)
                        {
                            dist = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, ptAct0, ptPrev);
                            if (dist < distEff)
                            {
                                hPnt1 = ptAct0;
                                pendingEnd = true;
                                continue;
                            }
                        }
                        if (tipoOut == enTipoLav.ARC)
                        {
                            if (pendingEnd)
                            {
                                iCodeIso = 1;
                                iCodeMat = 10;
                                if (bStoreMat)
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(hPnt1.x, iTypeDim, false) + "," + FormattaQuota(hPnt1.y, iTypeDim, false));
                                }
                                else
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(hPnt1.x, iTypeDim, false) + ",Y=" + FormattaQuota(hPnt1.y, iTypeDim, false));
                                }
                                ptPrev = hPnt1;
                                iPntAux++;
                            }
                            checkPiece.GeoArcCenterLav(0, fCw, ref fPoint);
                            iCodeIso = 2;
                            iCodeMat = arcCw == 0 ? 11 : 12;
                            if (strKind == "iso")
                            {
                                fPoint.x = fPoint.x - ptPrev.x;
                                fPoint.y = fPoint.y - ptPrev.y;
                            }
                            if (bStoreMat)
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                    + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                            }
                            else
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                    + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + "," + arcCw + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                            }
                        }
                        else
                        {
                            iCodeIso = 1;
                            iCodeMat = 10;
                            if (bStoreMat)
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                            }
                            else
                            {
                                iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                            }
                        }
                        iPntAux++;
                        ptPrev = ptAct0;
                        pendingEnd = false;
                    }
                    else
                    {
                        // With no lead-out, ptAct0 is reset to ptPrev. This keeps ptAct0 equal to
                        // the last written point, which the closing pass compares with hPnt0.
                        ptAct0 = ptPrev;
                    }
                }
                else
                {
                    // This is the expansion branch. ix2 counts the remaining sub-items that belong
                    // to a LINE or ARC group, and it stays 0 for any other item type.
                    bool bGeoEnd = item.nTipo == enTipoLav.LINE || item.nTipo == enTipoLav.ARC;
                    int ix2 = (bGeoEnd) ? item.numExp : 0;
                    fCw = 0;
                    iTarg.nList = 1;
                    iTarg.numProg = 0;
                    iTarg.numKey = 0;
                    // The first sub-item is asked for with FIRST and the rest with MIDDLE. The
                    // loop ends when ActualExpLav returns nonzero. sContains is filled by the call
                    // but is not read here.
                    CAD_POSLAV posLav = CAD_POSLAV.FIRST;
                    while (checkPiece.ActualExpLav(posLav, ref item, ref sContains) == 0)
                    {
                        posLav = CAD_POSLAV.MIDDLE;
                        // TXT and LEAD sub-items write nothing and clear the group count.
                        if (item.nTipo == enTipoLav.TXT || item.nTipo == enTipoLav.LEAD)
                            ix2 = 0;
                        else if (bConcatena)
                        {
                            ix2--;
                            if (ix2 == 0) bConcatena = false;
                        }
                        else
                        {
                            // A nested item that has its own sub-items refreshes the chain state
                            // and lead types. It is written only if it qualifies as a spline.
                            // Otherwise it is skipped without output.
                            if (item.numExp > 0)
                            {
                                checkPiece.GetStatesLav(ref iSide, ref iStateTop, ref iStateMid, ref iStateBot, ref iCw);
                                if (iCw == 0)
                                {
                                    tipoOut = tipoIn = tipoMain = enTipoLav.MILL;
                                }
                                bGeoEnd = item.nTipo == enTipoLav.LINE || item.nTipo == enTipoLav.ARC;
                                ix2 = (bGeoEnd) ? item.numExp : 0;
                                bConcatena = bGeoEnd && checkPiece.GeoSplineInfoLav(ref dir1, ref dir0, ref dAugm) == 0;
                                if (!bConcatena)
                                    continue;
                            }

                            fCw = 0;
                            checkPiece.AssignGeoLav(iTarg, 0);
                            // A nested ATT follows the same rules as a top-level ATT in extended
                            // mode. The first-key limit does not apply here.
                            if (item.nTipo == enTipoLav.ATT)
                            {
                                checkPiece.GetStatesLav(ref iSide, ref iStateTop, ref iStateMid, ref iStateBot, ref iCw);
                                if (iCw > 0) continue;
                                tipoOut = tipoIn = tipoMain = enTipoLav.MILL;
                                if (mViewInOut)
                                {
                                    checkPiece.GeoInfoLav(ref tipoMain, ref tipoIn, ref tipoOut, ref mirX, ref mirY);
                                }
                            }
                            else if (ix2 == 0)
                            {
                                if (item.nTipo == enTipoLav.LINE || item.nTipo == enTipoLav.ARC)
                                {
                                    checkPiece.GetStatesLav(ref iSide, ref iStateTop, ref iStateMid, ref iStateBot, ref iCw);
                                    if (iCw == 0 && !bUseExt && iPntAux > 0) break;
                                    if (!bUseExt && iPntAux == 0) iCw = 0;
                                    if (iCw == 0)
                                    {
                                        tipoOut = tipoIn = tipoMain = enTipoLav.MILL;
                                    }
                                }
                            }
                            if (ix2 > 0) ix2--;
                            // This chain-start handling repeats the top-level logic exactly. That
                            // includes rewriting the last entry when both pending flags are set,
                            // and the lead-in, plain-start and MILL cases.
                            if (iCw == 0)
                            {
                                if (pendingStart && pendingEnd)
                                {
                                    iPntAux--;
                                    iCodeIso = 1;
                                    iCodeMat = 10;
                                    if (bStoreMat)
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(hPnt1.x, iTypeDim, false) + "," + FormattaQuota(hPnt1.y, iTypeDim, false));
                                    }
                                    else
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(hPnt1.x, iTypeDim, false) + ",Y=" + FormattaQuota(hPnt1.y, iTypeDim, false));
                                    }
                                }
                                pendingStart = false;
                                pendingEnd = false;
                                iCodeIso = 0;
                                iCodeMat = 0;
                                if (mViewInOut && item.nTipo == enTipoLav.ATT && checkPiece.GeoPiniLav(0, -1, ref ptAct0) == 0)
                                {
                                    if (bStoreMat)
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                                    }
                                    else
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                                    }
                                    iPntAux++;
                                    iCodeIso = 1;
                                    iCodeMat = 10;
                                    ptPrev = hPnt0 = ptAct0;
                                    pendingStart = true;
                                    item.nTipo = tipoIn;
                                    fCw = -1;
                                }
                                else
                                {
                                    if (item.nTipo != enTipoLav.MILL)
                                    {
                                        tipoIn = enTipoLav.MILL;
                                        checkPiece.GeoPiniLav(0, 0, ref ptAct0);
                                        if (bStoreMat)
                                        {
                                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                                        }
                                        else
                                        {
                                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                                        }
                                        iPntAux++;
                                        ptPrev = ptAct0;
                                        hPnt0 = ptAct0;
                                        pendingStart = true;
                                        if (item.nTipo == enTipoLav.ATT)
                                            continue;
                                    }
                                    else
                                    {
                                        checkPiece.GeoPappLav(ref ptAct0);
                                        iCodeMat = 81;
                                        iCodeIso = 0;
                                        if (bStoreMat)
                                        {
                                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                                        }
                                        else
                                        {
                                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                                        }
                                        iPntAux++;
                                        tipoOut = tipoIn = tipoMain = enTipoLav.MILL;
                                        continue;
                                    }
                                }
                            }
                            // While group members remain, iCw is set to 1. GetStatesLav does not
                            // run for those members, so the next member sees a nonzero iCw and
                            // continues the chain instead of starting a new one.
                            if (bGeoEnd && ix2 > 0) iCw = 1;
                            // From here the endpoint, short-segment, arc and lead-out handling
                            // mirrors the top-level path, using the sub-item now in item.
                            checkPiece.GeoPendLav(0, fCw, ref ptAct0);
                            fSide = 0;
                            arcSide = 0;
                            if (item.nTipo == enTipoLav.ARC)
                            {
                                checkPiece.GeoArcInfoLav(0, fCw, ref arcSide, ref fSide, ref arcCw, ref radius);
                                if (fSide != 0 || radius < distEff) item.nTipo = enTipoLav.LINE;
                            }
                            if (item.nTipo != enTipoLav.ARC || arcSide == 0)
                            {
                                dist = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, ptAct0, ptPrev);
                                if (dist < distEff)
                                {
                                    hPnt1 = ptAct0;
                                    pendingEnd = true;
                                    continue;
                                }
                            }
                            if (item.nTipo == enTipoLav.ARC)
                            {
                                if (pendingEnd)
                                {
                                    iCodeIso = 1;
                                    iCodeMat = 10;
                                    if (bStoreMat)
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(hPnt1.x, iTypeDim, false) + "," + FormattaQuota(hPnt1.y, iTypeDim, false));
                                    }
                                    else
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(hPnt1.x, iTypeDim, false) + ",Y=" + FormattaQuota(hPnt1.y, iTypeDim, false));
                                    }
                                    ptPrev = hPnt1;
                                    iPntAux++;
                                }
                                iCodeIso = 2;
                                iCodeMat = arcCw == 0 ? 11 : 12;
                                checkPiece.GeoArcCenterLav(0, fCw, ref fPoint);
                                if (strKind == "iso")
                                {
                                    fPoint.x = fPoint.x - ptPrev.x;
                                    fPoint.y = fPoint.y - ptPrev.y;
                                }
                                if (bStoreMat)
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                        + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                                }
                                else
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                        + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + "," + arcCw + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                                }
                            }
                            else if (!bConcatena || (strKind != "iso" && strKind != "isomir"))
                            {
                                iCodeIso = 1;
                                iCodeMat = 10;
                                if (bStoreMat)
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                                }
                                else
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                                }
                            }
                            else
                            {
                                iCodeIso = 1;
                                iCodeMat = -10;
                                if (bStoreMat)
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                        + FormattaQuota(dir1, 2, false) + "," + FormattaQuota(dir0, 2, false));
                                }
                                else
                                {
                                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                        + FormattaQuota(dir1, 2, false) + "," + FormattaQuota(dir0, 2, false));
                                }
                            }
                            iPntAux++;
                            ptPrev = ptAct0;
                            pendingEnd = false;
                            fCw = 1;
                            fSide = 0;
                            arcSide = 0;
                            // The lead-out for a sub-item follows the same rules as at top level,
                            // with the same fallback that restores ptAct0 to the last written
                            // point.
                            if (mViewInOut && checkPiece.GeoPendLav(0, 1, ref ptAct0) == 0)
                            {
                                if (tipoOut == enTipoLav.ARC)
                                {
                                    checkPiece.GeoArcInfoLav(0, fCw, ref arcSide, ref fSide, ref arcCw, ref radius);
                                    if (fSide != 0 || radius < distEff) tipoOut = enTipoLav.LINE;
                                }
                                if (tipoOut != enTipoLav.ARC || arcSide == 0)
                                {
                                    dist = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, ptAct0, ptPrev);
                                    if (dist < distEff)
                                    {
                                        hPnt1 = ptAct0;
                                        pendingEnd = true;
                                        continue;
                                    }
                                }
                                if (tipoOut == enTipoLav.ARC)
                                {
                                    if (pendingEnd)
                                    {
                                        iCodeIso = 1;
                                        iCodeMat = 10;
                                        if (bStoreMat)
                                        {
                                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(hPnt1.x, iTypeDim, false) + "," + FormattaQuota(hPnt1.y, iTypeDim, false));
                                        }
                                        else
                                        {
                                            iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(hPnt1.x, iTypeDim, false) + ",Y=" + FormattaQuota(hPnt1.y, iTypeDim, false));
                                        }
                                        ptPrev = hPnt1;
                                        iPntAux++;
                                    }
                                    iCodeIso = 2;
                                    iCodeMat = arcCw == 0 ? 11 : 12;
                                    checkPiece.GeoArcCenterLav(0, fCw, ref fPoint);
                                    if (strKind == "iso")
                                    {
                                        fPoint.x = fPoint.x - ptPrev.x;
                                        fPoint.y = fPoint.y - ptPrev.y;
                                    }
                                    if (bStoreMat)
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                            + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                                    }
                                    else
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false) + ","
                                            + FormattaQuota(fPoint.x, iTypeDim, false) + "," + FormattaQuota(fPoint.y, iTypeDim, false) + "," + arcCw + (strKind == "iso" ? string.Empty : "," + FormattaQuota(radius, iTypeDim, false)));
                                    }
                                }
                                else
                                {
                                    iCodeIso = 1;
                                    iCodeMat = 10;
                                    if (bStoreMat)
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                                    }
                                    else
                                    {
                                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                                    }
                                }
                                iPntAux++;
                                ptPrev = ptAct0;
                                pendingEnd = false;
                            }
                            else
                            {
                                ptAct0 = ptPrev;
                            }
                        }
                    }
                }
            }

            // For "iso", z is zeroed on the three points so that it cannot affect the closure
            // comparison. A parked endpoint is dropped in favour of the last written point.
            if (strKind == "iso")
            {
                hPnt0.z = 0;
                ptAct0.z = 0;
                ptPrev.z = 0;
                if (pendingEnd)
                {
                    ptAct0 = ptPrev;
                }
                // If the last point differs from the chain start by more than EpsilonQuota(), an
                // extra straight entry back to hPnt0 is appended, and bClosed reports that the
                // profile was closed.
                if (!CadPnt.PntEQPnt(hPnt0, ptAct0, EpsilonQuota()))
                {
                    iCodeIso = 1;
                    iCodeMat = 10;
                    if (bStoreMat)
                    {
                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(hPnt0.x, iTypeDim, false) + "," + FormattaQuota(hPnt0.y, iTypeDim, false));
                    }
                    else
                    {
                        iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(hPnt0.x, iTypeDim, false) + ",Y=" + FormattaQuota(hPnt0.y, iTypeDim, false));
                    }
                    iPntAux++;
                    bClosed = true;
                }
            }
            else if (pendingEnd)
            {
                iPntAux = iPntAux - 1;
                iCodeIso = 1;
                iCodeMat = 10;
                if (bStoreMat)
                {
                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeMat + "," + FormattaQuota(ptAct0.x, iTypeDim, false) + "," + FormattaQuota(ptAct0.y, iTypeDim, false));
                }
                else
                {
                    iniUtili.IniWriteValueString(sLEAD, "N" + iPntAux, iCodeIso + ",X=" + FormattaQuota(ptAct0.x, iTypeDim, false) + ",Y=" + FormattaQuota(ptAct0.y, iTypeDim, false));
                }
                if (CadPnt.PntEQPnt(hPnt0, ptAct0, EpsilonQuota()))
                {
                    bClosed = true;
                }
            }
            else if (CadPnt.PntEQPnt(hPnt0, ptAct0, EpsilonQuota()))
            {
                bClosed = true;
            }

            // Only when the main piece was read, it is pointed back at the TOP of
            // stcActualLine.numProg after the loop's ActualLav calls moved it.
            if (!bReadAux)
            {
                mCadPiece.ActualLav(CAD_POSLAV.TOP, stcActualLine.numProg);
            }
            // This is the running index after the last write. After a parked-endpoint rewrite
            // outside "iso", it is one lower, because that path does not step forward again.
            return iPntAux;
        } /* FileIniFromProfile */
    }

}
