/*
 * Turns a mouse position into a CAD snap point and returns a text tag naming the snap mode that
 * was applied. The `while (true)` block runs once and is left with `break`. Inside it, the piece
 * is queried through `PrTrim` (intersections) or `MatchLav` (nearest geometry), and the
 * "|"-separated keyed buffers that come back are parsed with `CadStr`. The geometry is then
 * classified as a conic arc, marker, decoded line, decoded arc or matched arc, and the requested
 * point is computed: endpoint, centre, midpoint, quadrant, perpendicular or tangent. When a kind
 * cannot be computed, the mode falls back to `SNAP_POINT` with `pntSnap` left at the nearest
 * endpoint. After the block, an auxiliary marker may replace the result, the mode is turned into
 * its tag, and the X/Y lock from `CommonSet` is applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CadGeo = RalneVo.CadGeos.v2.CadGeo;
using CadStr = RalneVo.CadGeos.v2.CadStr;
using CadPnt = RalneVo.CadGeos.v2.CadPnt;

namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw : UserControl
    {
        /// <summary>
        /// Ricerca il punto di snap del tipo richiesto vicino alla posizione del mouse,
        /// e legge poi i dati memorizzati nel buffer di ritorno.
        /// Tratta la variabile Zeta solo se lo snap su Zeta e' attivo.
        /// </summary>
        /// <param name="pntMouse">Punto X,Y dell'evento (posizione del mouse sul monitor)</param>
        /// <param name="mSnapType">Tipo di snap ricercato</param>
        /// <param name="rectDraw">Rettangolo visibile sull'area draw, usato nella ricerca delle intersezioni</param>
        /// <param name="nSideFilter">Parametro di filtro-side: 0 off, 1...999 Side ricercato</param>
        /// <param name="pntSnap">Punto di snap dell'uscita</param>
        /// <param name="bZetaSnap">Snap su Zeta: in ingresso abilita lo snap su Zeta, in uscita indica se la Zeta e' stata assegnata</param>
        /// <returns>Descrizione comando Snap Abilitato</returns>
        private string MousePosToSnap(RalneVo.CadGeos.v2.CAD_PNT2D pntMouse,
            CommonSet.TIPO_SNAP mSnapType, RalneVo.CadGeos.v2.CAD_RECT3D rectDraw,
            short nSideFilter, ref RalneVo.CadGeos.v2.CAD_PNT3D pntSnap, ref bool bZetaSnap)
        {
            // Reused for the result of each library call. `PrTrim` and `MatchLav` return 0 on
            // success, while the `SbufToPnt3d` results are tested as bit masks: bits 1 and 2 must
            // both be set for an XY point, and bit 4 allows Z.
            short nRes = 0;
            string sSearch = string.Empty;
            string sSnap = string.Empty;
            string sTest = string.Empty;
            string sBuf = string.Empty;
            string sFileldS = string.Empty;
            string sFileldT = string.Empty;
            string sFileldX = string.Empty;
            int nKey = 0;
            int nPrimaryKey = 0;
            int nSecondaryKey = 0;
            double dblDist = 0;
            double dblDelta = 0;
            bool bSnap2d = true;

            // Search point sent to the piece queries: the XY of the incoming `pntSnap` with Z
            // forced to 0. `SNAP_QUA` may move it to the `sTest` point, and `SNAP_PER`/`SNAP_TAN`
            // replace it with `CommonSet.mPuntoPreXY`.
            RalneVo.CadGeos.v2.CAD_PNT3D pntMarker = new RalneVo.CadGeos.v2.CAD_PNT3D(pntSnap.x, pntSnap.y , 0);
            RalneVo.CadGeos.v2.CAD_PNT3D pntSnapTmp = new RalneVo.CadGeos.v2.CAD_PNT3D();
            RalneVo.CadGeos.v2.CAD_PNT3D pntWrDepth = new RalneVo.CadGeos.v2.CAD_PNT3D();
            RalneVo.CadGeos.v2.CAD_PNT3D pntSide = new RalneVo.CadGeos.v2.CAD_PNT3D();
            RalneVo.CadGeos.v2.CAD_PNT2D pnt2dAux = new RalneVo.CadGeos.v2.CAD_PNT2D();

            // Index of the closest auxiliary marker within half a marker size, or -1. It is used
            // only after the loop, when the mode ended as `SNAP_NONE`.
            int nIndxAux = -1;
            double dblAuxMarkerDist = 0;

            // Starting position kept unchanged, so the tangent choice and the auxiliary-marker
            // test can measure against the original point after `pntSnap` has been overwritten.
            RalneVo.CadGeos.v2.CAD_PNT3D pntAux = new RalneVo.CadGeos.v2.CAD_PNT3D(pntSnap.x, pntSnap.y, 0);

            // Per l'uso interno alla routine utilizzo una variabile temporanea al posto del tipo di snap del parametro
            // di ingresso mSnapType
            //
            CommonSet.TIPO_SNAP nSnapTypeMode = mSnapType;

            // Parto assumendo di lavorare in modo 2d, ovvero ignoro la variabile Zeta
            //
            string sMode2dOut = "SNAP2D;";

            // Controllo se lavoro in 3D, ovvero con lo snap su Zeta attivato
            //
            bool bZetaActive = CommonSet.mSnap3D || bZetaSnap;
            // From here on `bZetaSnap` is an output only: it becomes true only on the paths that
            // actually assign `pntSnap.z`.
            bZetaSnap = false;

            // Side da considerare: il Side attivo del pezzo, altrimenti quello del filtro
            //
            short nSideMatch = (CommonSet.mCadPiece.ActiveSide != 0)
                ? CommonSet.mCadPiece.ActiveSide : nSideFilter;

            // Geometry classification flags. They are cleared again before each classification and
            // decide which buffer (`sSnap` or `sBuf`) later fields are read from.
            bool bIsArcConica = false;
            bool bIsArcDecode = false;
            bool bIsLinDecode = false;
            bool bIsMarker = false;
            bool bIsArcMatch = false;
            RalneVo.CadGeos.v2.CAD_ARC3D ARC3D;
            RalneVo.CadGeos.v2.CAD_ARCCONICA ARCCONICA;
            RalneVo.CadGeos.v2.CAD_LINE3D LINE3D;
            int nHal, nSide, nElem;
            RalneVo.CadGeos.v2.CAD_PNT3D[] QuaPos;
            int n;
            short nSr;

            // Single-pass block: every path ends in `break` or `return`, so the loop body never
            // repeats. Fallbacks work by changing `nSnapTypeMode` and letting later tests see the
            // new mode.
            while (true)
            {
                // A non-empty text from `MousePosToSide` is returned at once, which skips the
                // auxiliary markers and the X/Y lock below. An empty result falls back to point
                // snapping, and that empty value stays in `sMode2dOut`.
                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_CORNER)
                {
                    sMode2dOut = MousePosToSide(nSideMatch, ref pntSnap, ref bZetaSnap);
                    if (!string.IsNullOrEmpty(sMode2dOut)) return (sMode2dOut);
                    nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                }

                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_INTER)
                {
                    // The query carries the visible rectangle bounds and the marker, each
                    // formatted with six decimals, so the intersection search is limited to what
                    // is on screen.
                    sSearch = "IS1;LX" + rectDraw.LX.ToString("F6") +
                        ";LY" + rectDraw.LY.ToString("F6") +
                        ";UX" + rectDraw.UX.ToString("F6") +
                        ";UY" + rectDraw.UY.ToString("F6") +
                        ";PREISGEO3;PNT" + pntMarker.x.ToString("F6") + "," +
                            pntMarker.y.ToString("F6");
                    if (nSideFilter > 0)
                    {
                        sSearch += ";SIDE" + nSideFilter.ToString();
                    }

                    // The intersection is accepted only when `PrTrim` returns 0 and the `SNGEO5`
                    // point parse returns exactly 3. Z is not taken, and any other result drops to
                    // point snapping.
                    nRes = CommonSet.mCadPiece.PrTrim("SNAP21", sSearch, "", ref sSnap);
                    if (nRes == 0 && CadStr.SbufToPnt3d(sSnap, "SNGEO5;", "|", ref pntSnapTmp) == 3)
                    {
                        pntSnap.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                        break;
                    }
                    nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                }

                // Finds the auxiliary marker nearest to `pntSnap` in the XY plane. The first
                // marker always seeds the minimum, and later ones replace it only when strictly
                // closer.
                if (CommonSet.numAuxSnap > 0 && CommonSet.mSnapAux)
                {
                    for (int x = 0; x < CommonSet.numAuxSnap; x++)
                    {
                        dblDist = CadGeo.GeoDistancePntToPnt(
                            RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, CommonSet.mAuxSnap[x], pntSnap);
                        if (x == 0 || (x > 0 && dblDist < dblAuxMarkerDist))
                        {
                            nIndxAux = x;
                            dblAuxMarkerDist = dblDist;
                        }
                    }

                    // A marker farther than half of `dimAuxMarker` is discarded. For example, with
                    // `dimAuxMarker` 10, a nearest marker at distance 6 exceeds 5, so `nIndxAux`
                    // goes back to -1.
                    if (dblAuxMarkerDist > CommonSet.dimAuxMarker * 0.5)
                    {
                        nIndxAux = -1;
                    }
                }

                // Costruisco la stringa Search Lav command che ha delle varianti secondo il mSnapType,
                // inizialmente con le caratteristiche comuni.
                //
                sSnap = string.Empty;
                sBuf = string.Empty;
                sTest = string.Empty;
                // The match command is built from flags: `A0` only in `SNAP_NONE` mode, `JV1` when
                // the view test is on, `SIDE` for a positive filter, and `CMK` to restrict the
                // match to `structMatch.MatchPrimaryKey`.
                sSearch = "SNAP2";

                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_NONE)
                {
                    sSearch += ";A0";
                }

                if (CommonSet.mViewInOut)
                {
                    sSearch += ";JV1";  // Controllo inclusione nel rettangolo di visibilita' dello schermo
                }

                if (nSideFilter > 0)
                {
                    sSearch = sSearch + ";SIDE" + nSideFilter.ToString();
                }

                if (structMatch.MatchPrimaryKey > 0)
                {
                    sSearch = sSearch + ";CMK" + structMatch.MatchPrimaryKey.ToString();
                }

                // Fills three buffers: `sSnap` (geometry description used for classification),
                // `sBuf` (match data with the end points) and `sTest` (the nearest point, used by
                // `SNAP_NEAR` and `SNAP_QUA`).
                nRes = CommonSet.mCadPiece.MatchLav(sSearch, pntMarker, 0, 
                    ref nPrimaryKey, ref nSecondaryKey, ref sSnap, ref sBuf, ref sTest);
                // No matching geometry means no snap. The mode becomes `SNAP_NONE`, so only an
                // auxiliary marker can still move `pntSnap`.
                if (nRes != 0)
                {
                    nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_NONE;
                    break;
                }

                // Memorizza il tipo di geometria snap (arco o altro)
                //
                bIsArcConica = false;
                bIsArcDecode = false;
                bIsLinDecode = false;
                bIsMarker = false;
                bIsArcMatch = false;
                if (!string.IsNullOrEmpty(sSnap))
                {
                    // Conic arcs are recognised by `sSnap` containing both the characters 'X' and
                    // 'C' anywhere. Only otherwise is the `CADKEY` code read and compared with the
                    // fixed codes below.
                    if (sSnap.IndexOf('X') >= 0 && sSnap.IndexOf('C') >= 0)
                    {
                        bIsArcConica = true;
                    }
                    else
                    {
                        nKey = 0;
                        CadStr.SbufToOneField(sSnap, "CADKEY;", "|", ref nKey);
                        if (nKey == 2224)
                        {
                            bIsMarker = true;
                        }
                        else if (nKey == 2216 || nKey == 2217 || nKey == 2225)
                        {
                            bIsLinDecode = true;
                        }
                        else if (nKey == 2148 || nKey == 2149)
                        {
                            bIsArcDecode = true;
                        }
                    }
                }

                // Nearest-point snap takes the `ARKSIARE` point from `sTest`. An empty `sTest` or
                // a parse without both XY bits falls back to point snapping, and Z is copied only
                // if Z snapping was requested and bit 4 is set.
                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_NEAR)
                {
                    if (string.IsNullOrEmpty(sTest))
                        nRes = 0;
                    else
                        nRes = (short)CadStr.SbufToPnt3d(sTest, "ARKSIARE;", "|", ref pntSnapTmp);

                    if ((nRes & 3) == 3)
                    {
                        pntSnap.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                        if (bZetaActive && (nRes & 4) == 4)
                        {
                            bZetaSnap = true;
                            pntSnap.z = pntSnapTmp.z;
                        }
                        break;
                    }
                    nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                }

                // Trattamento dell'ARCO proveniente dagli snap: MATCH
                //
                nRes = (short)CadStr.SbufToPnt3d(sBuf, "ARKSIARE;", "|", ref pntSnapTmp);
                if ((nRes & 3) != 3)
                    break;

                // Caratteristiche Specifiche del SNAP a seguito della Match
                //
                CadStr.SbufToOneField(sBuf, "ISKI3D;", "|", ref sFileldS, ref pntWrDepth.x);
                CadStr.SbufToOneField(sBuf, "ISKI3I;", "|", ref sFileldT, ref pntWrDepth.y);
                CadStr.SbufToOneField(sBuf, "ISKI3F;", "|", ref sFileldX, ref pntWrDepth.z);

                if (string.IsNullOrEmpty(sFileldS) || string.IsNullOrEmpty(sFileldT))
                {
                    pntSnap.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                    if (bZetaActive && (nRes & 4) == 4)
                    {
                        bZetaSnap = true;
                        pntSnap.z = pntSnapTmp.z;
                    }
                    break;
                }

                // Acquisisco i dati della geometria
                //
                if (bIsArcConica || bIsMarker)
                {
                    CadStr.SbufToPnt3d(sSnap, "ARKSIARE;", "|", ref pntSnapTmp);
                    CadStr.SbufToOneField(sSnap, "ISKI3D;", "|", ref sFileldS, ref pntWrDepth.x);
                    CadStr.SbufToOneField(sSnap, "ISKI3I;", "|", ref sFileldT, ref pntWrDepth.y);
                    CadStr.SbufToOneField(sSnap, "ISKI3F;", "|", ref sFileldX, ref pntWrDepth.z);
                }

                // Fresh arc, conic and line records are built for each pass. The fields not set
                // below keep the values given by their constructors.
                ARC3D = new RalneVo.CadGeos.v2.CAD_ARC3D();
                ARCCONICA = new RalneVo.CadGeos.v2.CAD_ARCCONICA();
                LINE3D = new RalneVo.CadGeos.v2.CAD_LINE3D();
                nHal = 0;
                nSide = 0;
                nElem = 0;
                // The same two points serve as the arc/conic start and end and as the line ends,
                // so the later midpoint, perpendicular and tangent steps can pick whichever record
                // fits the classification.
                ARC3D.sp = LINE3D.p1 = pntWrDepth;       // Start Point Arco/Conica
                ARC3D.ep = LINE3D.p2 = pntSnapTmp;       // End Point Arco/Conica

                // Scelgo l'estremo della geometria piu' vicino al mouse
                //
                bSnap2d = false;
                // In an orthographic view with a known side, both ends are projected onto that
                // side and then to the screen, and the one closer to the mouse in pixels wins. A
                // tie keeps the end point. If either `MousePoint` call returns 0, the XY distance
                // to the marker is used instead.
                if (locPanel.ViewMode == CadPanelDraw.v2.enViewMode.VIEW_ORTHO && nSideMatch > 0)
                {
                    bSnap2d = true;
                    CommonSet.mCadPiece.GetPntToSide(nSideMatch, 0,
                        pntSnapTmp, ref pntSide);
                    if(locPanel.MousePoint(nSideMatch, pntSide, ref pnt2dAux) == 0)
                         bSnap2d = false;
                    else
                    {
                        dblDist = CadGeo.GeoDistancePntToPnt(pntMouse, pnt2dAux);
                        CommonSet.mCadPiece.GetPntToSide(nSideMatch, 0,
                        pntWrDepth, ref pntSide);
                        if (locPanel.MousePoint(nSideMatch, pntSide, ref pnt2dAux) == 0)
                           bSnap2d = false;
                        else
                        {
                            dblDelta = CadGeo.GeoDistancePntToPnt(pntMouse, pnt2dAux);
                            if (dblDelta < dblDist)
                                pntSnapTmp = pntWrDepth;
                        }
                    }
                }
                if( !bSnap2d)
                {
                    dblDist = CadGeo.GeoDistancePntToPnt(RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, pntSnapTmp, pntMarker);
                    dblDelta = CadGeo.GeoDistancePntToPnt(RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, pntWrDepth, pntMarker);
                    if (dblDelta < dblDist)
                        pntSnapTmp = pntWrDepth;
                }

                pntSnap.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                // Point mode and markers stop at the chosen end. Z follows bit 4 of the `sBuf`
                // parse even when the start point was chosen.
                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_POINT || bIsMarker)
                {
                    nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                    if (bZetaActive && (nRes & 4) == 4)
                    {
                        bZetaSnap = true;
                        pntSnap.z = pntSnapTmp.z;
                    }
                    break;
                }

                // `ARSR` is read from `sSnap` for conic and decoded geometry, otherwise from
                // `sBuf`. A non-empty field on a plain match marks it as a matched arc. `nHal`
                // then becomes the `sr` value of both arc records.
                CadStr.SbufToOneField(bIsArcConica || bIsLinDecode || bIsArcDecode
                    ? sSnap : sBuf, "ARSR;", "|", ref sFileldS, ref nHal);
                if (!bIsArcConica && !bIsLinDecode && !bIsArcDecode && !string.IsNullOrEmpty(sFileldS))
                {
                    bIsArcMatch = true;
                }

                ARC3D.sr = ARCCONICA.sr = (short)nHal;
                ARCCONICA.ell.angType = RalneVo.CadGeos.v2.CAD_ANGLE.RAD;

                // Centre snap needs arc-like or decoded geometry and an `ISKA` parse returning
                // exactly 3. In every other case the result stays at the nearest end and the mode
                // becomes point.
                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_CENTER)
                {
                    if ((bIsArcMatch || bIsArcConica || bIsLinDecode || bIsArcDecode) 
                        && CadStr.SbufToPnt3d(bIsArcConica || bIsLinDecode || bIsArcDecode 
                        ? sSnap : sBuf, "ISKA;", "|", ref pntSnapTmp) == 3){
                        pntSnap.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                        break;
                    }
                    nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                    break;
                }

                // Without arc geometry, tangent and quadrant cannot be computed and fall back to
                // point. Middle and perpendicular continue and use the line record.
                if (!bIsArcMatch && !bIsArcConica && !bIsArcDecode)
                {
                    if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_TAN
                        || nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_QUA)
                    {
                        nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                        break;
                    }
                }
                else if (bIsArcConica)
                {
                    nHal = 0;
                    CadStr.SbufToOneField(sSnap, "ARSRI;", "|", ref sFileldS, ref nHal);
                    ARCCONICA.ell.tipo = (short)nHal;
                    // Equal start and end within the distance tolerance mark the conic as closed
                    // (`nElem` 1). In the quadrant test below, this makes every quadrant point
                    // acceptable.
                    if (CadPnt.PntEQPnt(ARC3D.sp, ARC3D.ep, CommonSet.EpsilonQuota(mUnit)))
                    {
                        nElem = 1;
                    }

                    CadStr.SbufToPnt3d(sSnap, "ISKA;", "|", ref pntSnapTmp);
                    ARCCONICA.ell.cp.PntSet(pntSnapTmp.x, pntSnapTmp.y);

                    // The `ARKA` value is read into the conic radius only when the `ARSRI` type is
                    // positive.
                    if (ARCCONICA.ell.tipo > 0)
                    {
                        CadStr.SbufToOneField(sSnap, "ARKA;", "|", ref sFileldS,
                            ref ARCCONICA.ell.rad);
                    }

                    // The three `SSKI` components fill the conic axes and rotation in this order:
                    // the first goes to `ay`, the second to `ax`, and the third to `angx`.
                    CadStr.SbufToPnt3d(sSnap, "SSKI;", "|", ref pntSnapTmp);
                    ARCCONICA.ell.ay = pntSnapTmp.x;
                    ARCCONICA.ell.ax = pntSnapTmp.y;
                    ARCCONICA.ell.angx = pntSnapTmp.z;

                    // Start and end angles are measured in radians from the conic centre to the
                    // two end points, so that midpoint, quadrant-Z and tangent calculations know
                    // the span.
                    CadGeo.GeoAngleTwoPnt(RalneVo.CadGeos.v2.CAD_ANGLE.RAD, ARCCONICA.ell.cp,
                        new RalneVo.CadGeos.v2.CAD_PNT2D(ARC3D.sp.x, ARC3D.sp.y), ref ARCCONICA.angI);
                    CadGeo.GeoAngleTwoPnt(RalneVo.CadGeos.v2.CAD_ANGLE.RAD, ARCCONICA.ell.cp,
                        new RalneVo.CadGeos.v2.CAD_PNT2D(ARC3D.ep.x, ARC3D.ep.y), ref ARCCONICA.angO);
                }
                else
                {
                    // The `QSSB` parse gives the circle centre. Results 7, 6 and 5 (values with
                    // bit 4 set together with an XY bit) end the search with `pntSnap` at the
                    // nearest end and the mode unchanged.
                    nRes = (short)CadStr.SbufToPnt3d(sBuf, "QSSB;", "|", ref pntSnapTmp);
                    if (nRes == 7)
                    {
                        nSide = 3;
                    }
                    else
                        if (nRes == 6)
                        {
                            nSide = 2;
                        }
                        else
                            if (nRes == 5)
                            {
                                nSide = 1;
                            }

                    if (nSide > 0) { break; }

                    ARC3D.cp.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                    CadStr.SbufToOneField(sBuf, "ARKA;", "|", ref sFileldS, ref ARC3D.rad);
                    ARCCONICA.ell.ax = ARC3D.rad;

                    // A positive `ARSRI` marks a double arc. Setting the start equal to the end,
                    // together with `nElem` > 0, lets the quadrant loop accept all four points.
                    CadStr.SbufToOneField(sBuf, "ARSRI;", "|", ref sFileldS, ref nElem);
                    if (nElem > 0)
                    {
                        // Arco doppio: "sp" ed "ep" assumono lo stesso valore
                        ARC3D.sp = ARC3D.ep;
                    }
                }

                // Midpoint snap always assigns Z when Z snapping is active, without checking bit
                // 4.
                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_MIDDLE)
                {
                    if (bIsArcConica)
                    {
                        CadPnt.PntMidArcConica(ARCCONICA, ARC3D.sp.z, ARC3D.ep.z, ref pntSnapTmp);
                    }
                    else if (bIsArcMatch)
                    {
                        CadPnt.PntMidArc(ARC3D, ref pntSnapTmp);
                    }
                    else
                    {
                        // Decoded arcs, lines and other geometry use the plain average of the two
                        // ends. For example, sp (0,0,0) and ep (10,4,2) give (5,2,1).
                        pntSnapTmp.PntSet((ARC3D.sp.x + ARC3D.ep.x) * 0.5,
                            (ARC3D.sp.y + ARC3D.ep.y) * 0.5, (ARC3D.sp.z + ARC3D.ep.z) * 0.5);
                    }
                    pntSnap.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                    if (bZetaActive)
                    {
                        bZetaSnap = true;
                        pntSnap.z = pntSnapTmp.z;
                    }
                    break;
                }

                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_QUA)
                {
                    QuaPos = new RalneVo.CadGeos.v2.CAD_PNT3D[4];
                    // When `sTest` holds an XY point, it becomes the reference, so the quadrant
                    // chosen is the one nearest the matched point rather than the raw mouse
                    // position.
                    if ((CadStr.SbufToPnt3d(sTest, "ARKSIARE;", "|", ref pntSnapTmp) & 3) == 3)
                        pntMarker.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                    if (bIsArcConica)
                    {
                        CadStr.SbufToOneField(sSnap, "QLA;", "|", ref sFileldS, ref QuaPos[0].x);
                        CadStr.SbufToOneField(sSnap, "QLB;", "|", ref sFileldT, ref QuaPos[0].y);
                        CadStr.SbufToOneField(sSnap, "QRA;", "|", ref sFileldS, ref QuaPos[1].x);
                        CadStr.SbufToOneField(sSnap, "QRB;", "|", ref sFileldT, ref QuaPos[1].y);
                        // The two other conic quadrants are the reflections of the read ones
                        // through the centre. For example, centre (5,5) and `QuaPos[0]` (8,5) give
                        // `QuaPos[2]` (2,5).
                        QuaPos[2].PntSet(2 * ARCCONICA.ell.cp.x - QuaPos[0].x, 2 * ARCCONICA.ell.cp.y - QuaPos[0].y);
                        QuaPos[3].PntSet(2 * ARCCONICA.ell.cp.x - QuaPos[1].x, 2 * ARCCONICA.ell.cp.y - QuaPos[1].y);
                    }
                    else
                    {
                        // Circle quadrants sit at the centre plus or minus the radius on X and Y.
                        // For example, centre (0,0) and radius 3 give (3,0), (-3,0), (0,3) and
                        // (0,-3).
                        QuaPos[0].PntSet(ARC3D.cp.x + ARC3D.rad, ARC3D.cp.y);
                        QuaPos[1].PntSet(ARC3D.cp.x - ARC3D.rad, ARC3D.cp.y);
                        QuaPos[2].PntSet(ARC3D.cp.x, ARC3D.cp.y + ARC3D.rad);
                        QuaPos[3].PntSet(ARC3D.cp.x, ARC3D.cp.y - ARC3D.rad);
                    }
                    nHal = 0;
                    // `nHal` is reused as a found flag. The starting distance of 100 times
                    // `ell.ax` caps the search: with `ax` 2, quadrant points 200 or more from the
                    // reference are never chosen, and with `ax` 0 none are.
                    dblDist = ARCCONICA.ell.ax * 100;
                    for (n = 0; n < 4; n++)
                    {
                        nSr = ARC3D.sr;
                        // A quadrant point is kept only if the `sr` value that `GeoWiseThreePti`
                        // writes for sp, point, ep equals the arc's own `sr`. When the arc is
                        // closed or doubled, or the call returns false, `nSr` is reset to that
                        // `sr`, so the point is kept.
                        if (nElem > 0 || !CadGeo.GeoWiseThreePti(RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, 
                            ARC3D.sp, QuaPos[n], ARC3D.ep, ref nSr))
                        {
                            nSr = ARC3D.sr;
                        }

                        if (nSr == ARC3D.sr)
                        {
                            dblDelta = CadGeo.GeoDistancePntToPnt(RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, QuaPos[n], pntMarker);
                            if (dblDelta < dblDist)
                            {
                                pntSnapTmp = QuaPos[n];
                                dblDist = dblDelta;
                                nHal = 1;
                            }
                        }
                    }
                    if (nHal > 0)
                    {
                        pntSnap.PntSet(pntSnapTmp.x, pntSnapTmp.y);
                        if (bZetaActive)
                        {
                            // Assegno la Zeta in proporzione per comodita' di calcolo visto che l'Arco ha le
                            // estremita' con Zeta diversa
                            //
                            if (Math.Abs(ARC3D.sp.z - ARC3D.ep.z) < CommonSet.EpsilonQuota(mUnit))
                            {
                                // When both ends share the same Z within tolerance, that Z is used
                                // directly. Otherwise Z is interpolated along the conic (by angle
                                // from the centre) or along the circular arc.
                                pntWrDepth.z = ARC3D.ep.z;
                            }
                            else if (bIsArcConica)
                            {
                                CadGeo.GeoAngleTwoPnt(RalneVo.CadGeos.v2.CAD_ANGLE.RAD, ARCCONICA.ell.cp,
                                    new RalneVo.CadGeos.v2.CAD_PNT2D(pntSnapTmp.x, pntSnapTmp.y), ref dblDelta);
                                CadPnt.Pnt3dArcConica(RalneVo.CadGeos.v2.CAD_ANGLE.RAD, ARCCONICA, ARC3D.sp.z,
                                    ARC3D.ep.z, dblDelta, ref pntWrDepth);
                            }
                            else
                            {
                                // Arco di cerchio
                                CadPnt.Pnt3dArcPnt2d(ARC3D, new RalneVo.CadGeos.v2.CAD_PNT2D(pntSnapTmp.x, pntSnapTmp.y), ref pntWrDepth);
                            }
                            bZetaSnap = true;
                            pntSnap.z = pntWrDepth.z;
                        }
                    }
                    else
                    {
                        // No quadrant passed the span and distance tests, so the result stays at
                        // the nearest end and is reported as point snap.
                        nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                    }
                    break;
                }

                if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_PER)
                {
                    // Perpendicular snap measures from the previous point `CommonSet.mPuntoPreXY`,
                    // not from the mouse. It gives the nearest point on the matched arc, on the
                    // conic, or on the line between the two ends for any other geometry. Z is not
                    // set.
                    pntMarker = CommonSet.mPuntoPreXY;
                    RalneVo.CadGeos.v2.CAD_PNT2D pntPerp = new RalneVo.CadGeos.v2.CAD_PNT2D(pntMarker.x, pntMarker.y);
                    if (bIsArcMatch)
                    {
                        CadGeo.GeoMinDistancePntToArc(pntPerp, ARC3D, ref dblDist, ref pnt2dAux);
                    }
                    else if (bIsArcConica)
                    {
                        CadGeo.GeoMinDistancePntToArcConica(pntPerp, ARCCONICA, ref dblDist, ref pnt2dAux);
                    }
                    else
                    {
                        CadGeo.GeoMinDistancePntToLin(RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, pntMarker, LINE3D, ref dblDist, ref pnt2dAux);
                    }
                    pntSnap.PntSet(pnt2dAux.x, pnt2dAux.y);
                    break;
                }

                // Every mode other than tangent that reaches here, including `SNAP_NONE` with a
                // match, ends at the nearest end chosen above.
                if (nSnapTypeMode != CommonSet.TIPO_SNAP.SNAP_TAN)
                    break;

                // The tangent is drawn from the previous point. A result other than `TWOPOINT`
                // falls back to point, leaving `pntSnap` at the nearest end.
                pntMarker = CommonSet.mPuntoPreXY;
                RalneVo.CadGeos.v2.CAD_PNT2D pntTan = new RalneVo.CadGeos.v2.CAD_PNT2D(pntMarker.x, pntMarker.y);
                RalneVo.CadGeos.v2.CAD_RESOLTYPE resType = RalneVo.CadGeos.v2.CAD_RESOLTYPE.NO;
                if (bIsArcConica)
                {
                    resType = CadGeo.GeoTanPntToArcConica(pntTan, ARCCONICA, ref pnt2dAux);
                }
                else
                {
                    resType = CadGeo.GeoTanPntToArcPlane(pntTan, ARC3D, ref pnt2dAux);
                }
                if (resType == RalneVo.CadGeos.v2.CAD_RESOLTYPE.TWOPOINT)
                {
                    pntSnap.PntSet(pnt2dAux.x, pnt2dAux.y);
                    resType = RalneVo.CadGeos.v2.CAD_RESOLTYPE.NO;
                    if (bIsArcConica)
                    {
                        // The `sr` value is toggled (nonzero becomes 0, zero becomes 1) and the
                        // tangent is solved again to get the other candidate. If the two differ by
                        // more than the tolerance, the one closer to the starting position wins:
                        // with the first at 3 and the second at 1, the second is taken.
                        ARCCONICA.sr = (short)(ARCCONICA.sr != 0 ? 0 : 1);
                        resType = CadGeo.GeoTanPntToArcConica(pntTan, ARCCONICA, ref pnt2dAux);
                    }
                    else
                    {
                        ARC3D.sr = (short)(ARC3D.sr != 0 ? 0 : 1);
                        resType = CadGeo.GeoTanPntToArcPlane(pntTan, ARC3D, ref pnt2dAux);
                    }
                    if (resType == RalneVo.CadGeos.v2.CAD_RESOLTYPE.TWOPOINT)
                    {
                        dblDist = CadGeo.GeoDistancePntToPnt(pnt2dAux, pntSnap);
                        if (dblDist > CommonSet.EpsilonQuota(mUnit))
                        {
                            dblDist = CadGeo.GeoDistancePntToPnt(RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, pntAux, pntSnap);
                            dblDelta = CadGeo.GeoDistancePntToPnt(pnt2dAux, pntAux);
                            if (dblDelta < dblDist)
                            {
                                pntSnap.PntSet(pnt2dAux.x, pnt2dAux.y);
                            }
                        }
                    }
                }
                else
                {
                    nSnapTypeMode = CommonSet.TIPO_SNAP.SNAP_POINT;
                }
                break;
            }

            // An auxiliary marker replaces the result only when no geometry snap was found and
            // pntSnap is still the mouse position or the marker is closer to the mouse than the
            // current pntSnap. Its Z is forced to 0.
            if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_NONE && nIndxAux >= 0)
            {
                // For example, if the match moved `pntSnap` 4 units from the start and the marker
                // is 2 units away, the marker wins. An unmoved `pntSnap` gives distance 0, which
                // always lets the marker win.
                dblDist = CadGeo.GeoDistancePntToPnt(RalneVo.CadGeos.v2.CAD_PLANE.XY_PLANE, pntAux, pntSnap);
                if (dblDist <= 0 || dblAuxMarkerDist < dblDist)
                {
                    pntSnap.PntSet(CommonSet.mAuxSnap[nIndxAux].x, CommonSet.mAuxSnap[nIndxAux].y, 0);
                    bZetaSnap = false;
                }
            }

            // `SNAP_POINT` has no entry here, so it returns the earlier value: "SNAP2D;", or the
            // value `MousePosToSide` returned if the corner path was taken.
            if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_NONE)
                sMode2dOut = "SNAP_NONE";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_NEAR)
                sMode2dOut = "SNAP_NEAR";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_MIDDLE)
                sMode2dOut = "SNAP_MIDDLE";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_CENTER)
                sMode2dOut = "SNAP_CENTER";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_INTER)
                sMode2dOut = "SNAP_INTER";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_PER)
                sMode2dOut = "SNAP_PER";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_TAN)
                sMode2dOut = "SNAP_TAN";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_QUA)
                sMode2dOut = "SNAP_QUA";
            else if (nSnapTypeMode == CommonSet.TIPO_SNAP.SNAP_CORNER)
                sMode2dOut = "SNAP_CORNER";

            // Only one lock is applied. The X lock takes precedence, so the Y lock applies only
            // when X is not locked, and the locked coordinate comes from `CommonSet.mQuoteLockXY`.
            if (CommonSet.mSnapLockX)
                pntSnap.x = CommonSet.mQuoteLockXY.x;
            else if (CommonSet.mSnapLockY)
                pntSnap.y = CommonSet.mQuoteLockXY.y;

            return (sMode2dOut);
        }
    }
}
