/*
 * Draws a piece's geometry into the control's panel (locPanel) from data held by myPiece and
 * CommonSet, using three routines that each wrap their panel calls in BeginUpdate/EndUpdate.
 * DrawModel reads the piece's dimension rows, parses each row's strings into points and emits
 * points, lines, arcs, ellipses, rectangles and polygons. With bAll it adds every row as panel
 * items; otherwise it adds one row as model-kind work items. DrawModelGeo walks the contour sides
 * 7 to 99 and adds lines or arcs, chaining segments whose ends meet. DrawMarker draws marker
 * glyphs with their numbers. The routines share the control's point fields (strP0, strPX, strPY,
 * strPZ), mFaceDim and stSideGet as scratch storage, so each overwrites what the others left
 * there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Per la visualizzazione del disegno pezzo
    /// </summary>
    public partial class ctrlDraw : UserControl
    {
        /// <summary>
        /// Visualizzazione disegno pezzo
        /// </summary>        
        /// <param name="bAll"></param>
        /// <param name="nSide"></param>
        /// <param name="nRow"></param>
        internal void DrawModel(bool bAll, short nSide, int nRow)
        {
            // nMod is the type of the row being drawn. nModOld is the type of the preceding row,
            // and it decides whether a line or arc continues from the previous end point or starts
            // a new figure.
            CAD_TIPOMODEL nMod = 0, nModOld = 0;
            short nRit = 0;
            string sRM = string.Empty;
            string sRM2 = string.Empty;
            string sRM3 = string.Empty;
            // strP0 is the shared start point of the current segment. In full mode it carries the
            // previous row's end point from one iteration to the next.
            strP0.PntReset();

            // Filled by CadPoli for rectangles, polygons and ellipses. From the second row on,
            // each row is one profile vertex, with a type code followed by x, y and, for arcs, the
            // centre x, y.
            double[,] dPoly = null;
            // bFillNext marks a row to skip. bFillNextNext is the fill flag passed with every
            // drawn item. bFnn is the "first segment" flag, true when the next item opens a new
            // figure.
            bool bFillNext = false;
            bool bFillNextNext = false;
            bool bFnn = true;
            double angle;
            angle = 0.0;

            // dStep receives the secondary output of PntRotate, or the offset field of a rectangle
            // or ellipse. nStep is a subdivision count. nArc is a 0/1 direction flag or a chord
            // count. icStep and iInd are loop indices.
            double dStep = 0.0;
            short nStep = 0;
            short nArc = 0;
            short icStep = 0;
            short iInd = 0;

            // A rolling pair of vertices: [0] is the previous vertex and [1] is the next one.
            // After each chord is drawn, [1] is copied into [0].
            CAD_PNT2D[] pOldNew = new CAD_PNT2D[2];
            CAD_ARC3D strArc = new CAD_ARC3D();

            strP0.PntReset();

            drawArgs.Reset();

            // Nothing is drawn for a side outside the 0 to 6 range checked by IsInRange, and
            // BeginUpdate has not been called yet.
            if (!CommonSet.IsInRange(nSide, 0, 6, false, true))
                return;

            // Every exit after this point goes through EndUpdate, either in the early return below
            // or after the loop, so the panel's update state stays balanced.
            locPanel.BeginUpdate();

            // Se primo inserimento rimuovere quote
            if (!bAll)
            {
                // In single-row mode the model-kind work items keyed by -1 are removed before the
                // requested row is added.
                locPanel.RemoveWork2Key(-1, (int)CAD_WORK2_KIND.CAD_WK2_MODEL);
                // nRow is 1-based, so 0 or a negative value leaves nothing to draw.
                if (nRow < 1)
                {
                    locPanel.EndUpdate();
                    return;
                }
            }

            // Visualizza disegno pezzo
            System.Drawing.Color lColor = CommonSet.mColors[15].num_value;
            int locRowDraw;
            // Only the returned row count is used here. nStep, nArc and nRit are set again further
            // down before they are read.
            int locCountDraw = myPiece.NumDims(0, 0, ref nStep, ref nArc, ref nRit);
            // Angular step in degrees for splitting arcs and ellipses into chords. At 10, a full
            // ellipse becomes 36 chords.
            double dLength = 10;
            // True only on the first iteration, so the face outline rectangle can be added at most
            // once per call.
            bool bDaCinghie = true;
            bool bFaceNoEmptyNew = false;
            // Full mode walks rows 1 to locCountDraw. Single-row mode starts at nRow, and the
            // break at the end of the body stops it after one row.
            for (locRowDraw = bAll ? 1 : nRow; locRowDraw <= locCountDraw; locRowDraw++)
            {
                // GetOneDims takes a 0-based index, while locRowDraw is 1-based.
                myPiece.GetOneDims(locRowDraw - 1, ref nMod, ref bFillNext, ref bFillNextNext, ref sRM, ref sRM2, ref nRit);
                // A skip row is passed over in full mode. In single-row mode nothing is drawn for
                // it, and the loop exits straight to EndUpdate.
                if (bFillNext)
                {
                    if (bAll)
                    {
                        continue;
                    }
                    break;
                }

                // When the first row carries the fill flag in full mode, the face outline is added
                // as four edges from the origin to (width, height) in mFaceDim, with only the
                // first edge opening a figure and row key 0.
                if (bAll & bDaCinghie & bFillNextNext)
                {
                    myPiece.GetDimsSide(nSide, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);
                    locPanel.PanelAddItem(new CAD_PNT2D(0, 0), new CAD_PNT2D(0, mFaceDim[1]), true, false, 0);
                    locPanel.PanelAddItem(new CAD_PNT2D(0, mFaceDim[1]), new CAD_PNT2D(mFaceDim[0], mFaceDim[1]), false, false, 0);
                    locPanel.PanelAddItem(new CAD_PNT2D(mFaceDim[0], mFaceDim[1]), new CAD_PNT2D(mFaceDim[0], 0), false, false, 0);
                    locPanel.PanelAddItem(new CAD_PNT2D(mFaceDim[0], 0), new CAD_PNT2D(0, 0), false, false, 0);
                }
                // Cleared after the first row whatever it held, so later rows never add the
                // outline.
                bDaCinghie = false;

                // Punto di riferimento del disegno pezzo o linea/arco/ellisse
                CadStr.SbufToPnt3d(sRM2, XDimLoadCost.cmpXBase, XDimLoadCost.cmpXLenV, ref strPX);

                // A point is added as a zero-length item at strPX: a figure-opening panel item in
                // full mode, or a model work line in single-row mode.
                if (nMod == CAD_TIPOMODEL.CAD_PNTPZ)
                {
                    // Punto
                    bFaceNoEmptyNew = bFillNextNext;
                    // Cleared so that a line or arc on the next row joins this point instead of
                    // opening a new figure.
                    bFnn = false;
                    if (bAll)
                    {
                        locPanel.PanelAddItem(
                            new CAD_PNT2D(strPX.x, strPX.y),
                            new CAD_PNT2D(strPX.x, strPX.y),
                            true,
                            bFillNextNext,
                            locRowDraw
                            );
                    }
                    else
                    {
                        locPanel.AddWorkLinear(
                            nSide,
                            nSide,
                            new CAD_PNT3D(strPX.x, strPX.y, 0),
                            new CAD_PNT3D(strPX.x, strPX.y, 0),
                            0,
                            locRowDraw,
                            (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                            0,
                            lColor,
                            2
                            );
                    }
                }
                else if (nMod == CAD_TIPOMODEL.CAD_LINPZ || nMod == CAD_TIPOMODEL.CAD_ARCPZ)
                {
                    // Linea o Arco
                    if (nRit > 0)
                    {
                        // A positive nRit from GetOneDims turns an arc row into a straight line.
                        nMod = CAD_TIPOMODEL.CAD_LINPZ;
                    }
                    if (!bAll)
                    {
                        // Saves the current row's fill flag, because the backward lookup below
                        // overwrites bFillNextNext with a previous row's value.
                        bFaceNoEmptyNew = bFillNextNext;
                    }

                    // In single-row mode strP0 is not carried over, so the start point is taken
                    // from the nearest earlier row that is not a skip row. For example, with
                    // locRowDraw 5 index 3 is read first, and if it is a skip row, index 2, and so
                    // on down to 0.
                    if (!bAll && locRowDraw > 1)
                    {
                        // Punto iniziale linea o arco
                        icStep = 2;
                        // Reset so that when no earlier usable row exists, the segment is treated
                        // as not continuous.
                        nModOld = 0;
                        while ((locRowDraw - icStep) >= 0)
                        {
                            myPiece.GetOneDims((locRowDraw - icStep), ref nModOld, ref bFillNext, ref bFillNextNext, ref sRM, ref sRM3, ref nRit);
                            if (bFillNext)
                            {
                                icStep++;
                                continue;
                            }
                            // Only a point, line or arc can supply a start point. Any other type
                            // ends the search with nModOld set to that type.
                            if (!(((nModOld == CAD_TIPOMODEL.CAD_PNTPZ) || (nModOld == CAD_TIPOMODEL.CAD_LINPZ) || (nModOld == CAD_TIPOMODEL.CAD_ARCPZ))))
                                break;
                            // The previous row's end point (its sRM3 string) becomes the start of
                            // this segment.
                            CadStr.SbufToPnt3d(sRM3, XDimLoadCost.cmpXBase, XDimLoadCost.cmpXLenV, ref strP0);
                            break;
                        }
                    }

                    // When the previous row is not a point, line or arc (or there is none, as on
                    // the first row), the segment collapses to a zero-length start at its own end
                    // point. It is then drawn as a straight item that opens a new figure.
                    if (!((nModOld == CAD_TIPOMODEL.CAD_PNTPZ) || (nModOld == CAD_TIPOMODEL.CAD_LINPZ) || (nModOld == CAD_TIPOMODEL.CAD_ARCPZ)))
                    {
                        // Non è continua con la precedente
                        nMod = CAD_TIPOMODEL.CAD_PNTPZ;
                        strP0 = strPX;
                        if (!bAll)
                        {
                            // Restores the current row's fill flag after the lookup replaced it.
                            bFillNextNext = bFaceNoEmptyNew;
                        }
                        // Marks the segment as opening a figure, so its flag is passed as
                        // first-segment.
                        bFnn = true;
                    }
                    else if (!bFnn)
                    {
                        // E' la linea seguente ad una precedente
                        bFillNextNext = bFaceNoEmptyNew;
                    }

                    // E' una linea o arco
                    nStep = 1;
                    // Only arcs read a step count. Lines keep nStep 1, which selects the straight
                    // branch below.
                    if (nMod == CAD_TIPOMODEL.CAD_ARCPZ)
                    {
                        // Punto di passaggio
                        CadStr.SbufToOneField(sRM2, XDimDraw.cmpOffset, XDimLoadCost.cmpXLenV, ref nStep);
                        // Clamps the stored step count to 0 to 99.
                        if (nStep < 0)
                            nStep = 0;
                        else if (nStep > 99)
                            nStep = 99;
                        // A step count of 1 means the arc is drawn as its straight chord, so no
                        // arc geometry is needed.
                        if (nStep != 1)
                        {
                            CadStr.SbufToPnt3d(sRM2, XDimDraw.cmpXBase, XDimLoadCost.cmpXLenV, ref strPZ);
                            // strPZ holds the centre in x, y and the direction in z. A nonzero
                            // integer z gives nArc 1, and zero gives 0.
                            nArc = (short)((CommonSet.IntValue(strPZ.z) == 0) ? 0 : 1);
                            strArc.ArcSet(
                                strP0.x, strP0.y, 0,
                                strPX.x, strPX.y, 0,
                                strPZ.x, strPZ.y, nArc);
                            angle = 0;
                            // angle receives the arc's sweep in degrees from start strP0 to end
                            // strPX around the centre.
                            CadGeo.GeoAngleArc(CAD_ANGLE.CAD_ANGLE_DEGREE, strArc, ref angle);

                            // An explicit count divides the sweep evenly. For example, 90 degrees
                            // with nStep 3 gives three rotations of 30 degrees.
                            if (nStep > 1)
                            {
                                angle = System.Math.Abs(angle / nStep);
                            }
                            else
                            {
                                // Interpolazione per visualizzazione del disegno poligonare
                                nStep = (short)(angle / dLength);
                                // Rounds the sweep to a chord count of about dLength degrees each.
                                // For 95 degrees, 95/10 truncates to 9 and the remainder 5 exceeds
                                // 0.5, giving 10 chords of 9.5 degrees. A 3 degree arc gives 0,
                                // then 1, and is drawn straight.
                                if (System.Math.Abs(angle - (dLength * nStep)) > 0.5) 
                                    ++nStep;

                                // One chord or fewer means the arc is drawn as a single straight
                                // segment.
                                if (nStep <= 1)
                                {
                                    nStep = 1;
                                }
                                else
                                {
                                    angle = System.Math.Abs(angle / nStep);
                                }

                                // When curve geometry is active the count is negated, which routes
                                // the arc to the true-arc branch, where Abs(nStep) is passed as
                                // the segment count.
                                if (CommonSet.IsActiveGeoCurve(false)) 
                                    nStep = (short)(-nStep);
                            }
                        }
                    }

                    // Linea o spezzata
                    if (nMod != CAD_TIPOMODEL.CAD_ARCPZ || nStep == 1)
                    {
                        // Full mode adds a panel item carrying the first-segment and fill flags.
                        // Single-row mode adds a model-kind linear work item with the model
                        // colour.
                        if (bAll)
                        {
                            locPanel.PanelAddItem(
                                new CAD_PNT2D(strP0.x, strP0.y),
                                new CAD_PNT2D(strPX.x, strPX.y),
                                bFnn,
                                bFillNextNext,
                                locRowDraw
                                );
                        }
                        else
                        {
                            locPanel.AddWorkLinear(
                                nSide,
                                nSide,
                                new CAD_PNT3D(strP0.x, strP0.y, 0),
                                new CAD_PNT3D(strPX.x, strPX.y, 0),
                                0,
                                locRowDraw,
                                (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                                0,
                                lColor,
                                2
                                );
                        }
                    }
                    else if (nStep <= 0)
                    {
                        // Arco
                        if (bAll)
                        {
                            // A true arc with start, end, centre, direction and segment count.
                            // This branch is also reached when the stored step count was clamped
                            // to 0.
                            locPanel.PanelAddItem(
                                new CAD_PNT2D(strP0.x, strP0.y),
                                new CAD_PNT2D(strPX.x, strPX.y),
                                new CAD_PNT2D(strPZ.x, strPZ.y),
                                nArc,
                                bFnn, // bPrimoSeg
                                bFillNextNext,
                                System.Math.Abs(nStep),
                                locRowDraw
                                );
                        }
                        else
                        {
                            locPanel.AddWorkArc(
                                nSide,
                                nSide,
                                new CAD_PNT3D(strP0.x, strP0.y, 0),
                                new CAD_PNT3D(strPX.x, strPX.y, 0),
                                new CAD_PNT3D(strPZ.x, strPZ.y, 0),
                                nArc,
                                false,
                                (byte)0,
                                0,
                                locRowDraw,
                                (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                                0,
                                lColor,
                                2
                                );
                        }
                    }
                    else
                    {
                        // Arco visualizzazione poligonare
                        if (nArc == 0)
                        {
                            // Direction 0 negates the rotation step, so chords are generated the
                            // opposite way around the centre.
                            angle = -angle;
                        }

                        // iInd fixes the chord count because nStep is reused as the loop counter.
                        // The last chord ends exactly at strPX, so rounding in the repeated
                        // rotations cannot leave a gap at the end.
                        iInd = nStep;
                        pOldNew[0].PntSet(strP0.x, strP0.y);
                        for (nStep = 1; nStep <= iInd; nStep++)
                        {
                            if (nStep == iInd)
                            {
                                // Ultimo punto uguale al punto finale
                                pOldNew[1].PntSet(strPX.x, strPX.y);
                            }
                            else
                            {
                                // The next vertex is the previous one rotated by angle degrees
                                // around the arc centre. dStep only receives the call's secondary
                                // output.
                                CadPnt.PntRotate(CAD_ANGLE.CAD_ANGLE_DEGREE,
                                    pOldNew[0],
                                    new CAD_PNT2D(strPZ.x, strPZ.y),
                                    1,
                                    angle,
                                    ref pOldNew[1],
                                    ref dStep);
                            }

                            // Visualizza
                            if (bAll)
                            {
                                // Only the first chord of the arc can open a figure, and the rest
                                // continue it.
                                locPanel.PanelAddItem(
                                    pOldNew[0],
                                    pOldNew[1],
                                    (nStep == 1) ? bFnn : false,
                                    bFillNextNext,
                                    locRowDraw
                                    );
                            }
                            else
                            {
                                locPanel.AddWorkLinear(
                                    nSide,
                                    nSide,
                                    new CAD_PNT3D(pOldNew[0].x, pOldNew[0].y, 0),
                                    new CAD_PNT3D(pOldNew[1].x, pOldNew[1].y, 0),
                                    0,
                                    locRowDraw,
                                    (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                                    0,
                                    lColor,
                                    2
                                    );
                            }

                            // The new vertex becomes the start of the next chord.
                            pOldNew[0] = pOldNew[1];
                        }
                    }

                    // After the first segment of a figure, its fill flag is saved and bFnn is
                    // cleared, so later rows chain onto this figure and reuse that flag.
                    if (bFnn)
                    {
                        bFaceNoEmptyNew = bFillNextNext;
                        bFnn = false;
                    }
                }
                else if (nMod == CAD_TIPOMODEL.CAD_ELIPZ)
                {
                    // Ellisse da centro e raggio
                    CadStr.SbufToPnt3d(sRM2, XDimLoadCost.cmpV1Base, XDimLoadCost.cmpXLenV, ref strPZ);
                    // strPZ holds the centre in x, y and the radius in z. strPY holds the
                    // direction flag in x and the start angle in degrees in y.
                    CadStr.SbufToPnt3d(sRM2, XDimLoadCost.cmpV2Base, XDimLoadCost.cmpXLenV, ref strPY);
                    // nStep now serves as the 0/1 direction flag, taken from the integer value of
                    // strPY.x.
                    nStep = (short)((CommonSet.IntValue(strPY.x) == 0) ? 0 : 1);
                    double sf = strPY.y;
                    // The start point is the point a radius to the right of the centre, rotated by
                    // the start angle around the centre.
                    CadPnt.PntRotate(CAD_ANGLE.CAD_ANGLE_DEGREE,
                        new CAD_PNT2D(strPZ.x + strPZ.z, strPZ.y),
                        new CAD_PNT2D(strPZ.x, strPZ.y),
                        0,
                        sf,
                        ref pOldNew[0], ref dStep);
                    // Every ellipse row opens its own figure.
                    bFnn = true;

                    // 360 / 10 gives 36 chords, and nArc is reused as the chord count.
                    nArc = (short)(360.0 / dLength);
                    if (!CommonSet.IsActiveGeoCurve(false))
                    {
                        // The rotation step is -10 or +10 degrees depending on the direction flag.
                        sf = (nStep == 0) ? (-dLength) : dLength;
                        iInd = nArc;
                        // The start point is kept in strPX so that the last chord closes the loop
                        // exactly at the start.
                        strPX.PntSet(pOldNew[0]);
                        for (nArc = 1; nArc <= iInd; nArc++)
                        {
                            if (nArc == iInd)
                            {
                                // Ultimo punto uguale al punto iniziale
                                pOldNew[1].PntSet(strPX.x, strPX.y);
                            }
                            else
                            {
                                CadPnt.PntRotate(CAD_ANGLE.CAD_ANGLE_DEGREE,
                                    pOldNew[0],
                                    new CAD_PNT2D(strPZ.x, strPZ.y),
                                    1,
                                    sf,
                                    ref pOldNew[1],
                                    ref dStep);
                            }

                            // Visualizza
                            if (bAll)
                            {
                                locPanel.PanelAddItem(
                                    pOldNew[0],
                                    pOldNew[1],
                                    (nArc == 1) ? bFnn : false,
                                    bFillNextNext,
                                    locRowDraw
                                    );
                            }
                            else
                            {
                                locPanel.AddWorkLinear(
                                    nSide,
                                    nSide,
                                    new CAD_PNT3D(pOldNew[0].x, pOldNew[0].y, 0),
                                    new CAD_PNT3D(pOldNew[1].x, pOldNew[1].y, 0),
                                    0,
                                    locRowDraw,
                                    (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                                    0,
                                    lColor,
                                    2
                                    );
                            }

                            pOldNew[0] = pOldNew[1];
                        }
                    }
                    else
                    {
                        // With curve geometry active, the shape is passed as one arc whose start
                        // equals its end, around the centre, with direction nStep and the
                        // 36-segment count.
                        if (bAll)
                        {
                            locPanel.PanelAddItem(
                                pOldNew[0],
                                pOldNew[0],
                                new CAD_PNT2D(strPZ.x, strPZ.y),
                                nStep,
                                true,
                                bFillNextNext,
                                nArc,
                                locRowDraw
                            );
                        }
                        else
                        {
                            locPanel.AddWorkArc(
                                nSide,
                                nSide,
                                new CAD_PNT3D(pOldNew[0].x, pOldNew[0].y, 0),
                                new CAD_PNT3D(pOldNew[0].x, pOldNew[0].y, 0),
                                new CAD_PNT3D(strPZ.x, strPZ.y, 0),
                                nStep,
                                true,
                                (byte)0,
                                0,
                                locRowDraw,
                                (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                                0,
                                lColor,
                                2
                            );
                        }
                    }
                }
                else
                {
                    // Punto di riferimento del disegno pezzo, poligono o ellisse
                    CadStr.SbufToPnt3d(sRM2, XDimDraw.cmpXBase, XDimLoadCost.cmpXLenV, ref strPX);
                    // The direction flag comes from the integer value of strPX.z: 0 or 1.
                    nArc = (short)((CommonSet.IntValue(strPX.z) == 0) ? 0 : 1);

                    // Disegno poligono, rettangolo o ellisse
                    CadStr.SbufToPnt3d(sRM2, (nMod == CAD_TIPOMODEL.CAD_POLPZ) ? XDimLoadCost.cmpXLen1 : XDimLoadCost.cmpXLen2, XDimLoadCost.cmpXLenV, ref strPY);

                    // Every rectangle, polygon or ellipse row opens a new figure.
                    bFnn = true;
                    strP0.PntSet(strPX.x + (strPY.x / 2), strPX.y + (strPY.y / 2));
                    // The rotation angle in degrees is stored in strPY.z.
                    angle = strPY.z;
                    dStep = 0.0;
                    if (nMod == CAD_TIPOMODEL.CAD_POLREC)
                    {
                        // Rettangolo
                        // Angolo rotazione al centro del pezzo
                        CadStr.SbufToOneField(sRM2, XDimLoadCost.cmpOffset, XDimLoadCost.cmpXLenV, ref dStep);
                        // The rectangle is built from base point strPX, width strPY.x, height
                        // strPY.y, the offset field dStep, the rotation angle and the direction
                        // flag.
                        CadPoli.Poligono(
                            new CAD_RECTANGLE(
                            new CAD_PNT2D(strPX.x, strPX.y),
                            strPY.x, strPY.y, dStep, angle, CAD_ANGLE.CAD_ANGLE_DEGREE, nArc), ref dPoly);
                    }
                    else if (nMod == CAD_TIPOMODEL.CAD_POLPZ)
                    {
                        // Poligono
                        CadPoli.Poligono(
                            new CAD_POLIGON(new CAD_PNT2D(strPX.x, strPX.y),
                            CommonSet.IntValue(strPY.y), strPY.x, angle, CAD_ANGLE.CAD_ANGLE_DEGREE, nArc), ref dPoly);
                    }
                    else
                    {
                        // Ellisse, Ellisse con Ingombro, Ellisse Interna o Esterna
                        // Angolo rotazione asse maggiore ellisse
                        CadStr.SbufToOneField(sRM2, XDimLoadCost.cmpOffset, XDimLoadCost.cmpXLenV, ref dStep);
                        // The ellipse is built from centre strPX, axes strPY.x and strPY.y, the
                        // rotation angle and the offset field dStep.
                        CadPoli.OvalCentreRadiusAxis(new CAD_CONICA(new CAD_PNT2D(strPX.x, strPX.y),
                            strPY.x, strPY.y, CAD_ANGLE.CAD_ANGLE_DEGREE, angle, dStep), nArc, ref dPoly);
                    }

                    // Disegno del profilo
                    if (dPoly != null)
                    {
                        // The first row of dPoly is not drawn, and the profile starts at the next
                        // row. nStep is reused as the first column index: type code, then x, y,
                        // then centre x, y.
                        iInd = (short)(1 + dPoly.GetLowerBound(0));
                        nStep = (short)dPoly.GetLowerBound(1);
                        pOldNew[0].PntSet(dPoly[iInd, nStep + 1], dPoly[iInd, nStep + 2]);
                        // Each following row adds one segment from the previous vertex to that
                        // row's point.
                        for (icStep = (short)(1 + iInd); icStep <= dPoly.GetUpperBound(0); icStep++)
                        {
                            pOldNew[1].PntSet(dPoly[icStep, nStep + 1], dPoly[icStep, nStep + 2]);

                            // Type code 10 is drawn as a straight segment, and any other code as
                            // an arc using the row's centre columns.
                            if (((short)dPoly[icStep, nStep] == 10))
                            {
                                // Linea
                                if (bAll)
                                {
                                    locPanel.PanelAddItem(
                                        pOldNew[0],
                                        pOldNew[1],
                                        bFnn,
                                        bFillNextNext,
                                        locRowDraw
                                        );
                                }
                                else
                                {
                                    locPanel.AddWorkLinear(
                                        nSide,
                                        nSide,
                                        new CAD_PNT3D(pOldNew[0].x, pOldNew[0].y, 0),
                                        new CAD_PNT3D(pOldNew[1].x, pOldNew[1].y, 0),
                                        0,
                                        locRowDraw,
                                        (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                                        0,
                                        lColor,
                                        2
                                        );
                                }
                            }
                            else
                            {
                                // Arco
                                if (bAll)
                                {
                                    // 90 / 10 gives 9 as the segment count passed for each profile
                                    // arc.
                                    locPanel.PanelAddItem(
                                        pOldNew[0],
                                        pOldNew[1],
                                        new CAD_PNT2D(dPoly[icStep, nStep + 3], dPoly[icStep, nStep + 4]),
                                        nArc,
                                        bFnn,
                                        bFillNextNext,
                                        90 / (int)dLength,
                                        locRowDraw
                                        );
                                }
                                else
                                {
                                    locPanel.AddWorkArc(
                                        nSide,
                                        nSide,
                                        new CAD_PNT3D(pOldNew[0].x, pOldNew[0].y, 0),
                                        new CAD_PNT3D(pOldNew[1].x, pOldNew[1].y, 0),
                                        new CAD_PNT3D(dPoly[icStep, (nStep + 3)], dPoly[icStep, (nStep + 4)], 0),
                                        nArc,
                                        false,
                                        (byte)0,
                                        0,
                                        locRowDraw,
                                        (int)CAD_WORK2_KIND.CAD_WK2_MODEL,
                                        0,
                                        lColor,
                                        2
                                        );
                                }
                            }
                            // Only the first segment of the profile opens the figure.
                            bFnn = false;

                            pOldNew[0] = pOldNew[1];
                        }
                    }
                    // Set again so that the next row starts a separate figure.
                    bFnn = true;
                }
                // The row's end point and type are kept for the next row's continuity check in
                // full mode.
                strP0 = strPX;
                nModOld = nMod;

                // Single-row mode draws only the requested row.
                if (!bAll)
                    break;
            }

            // Closes the update opened before the loop, whichever way the loop ended.
            locPanel.EndUpdate();
        }


        /// <summary>
        /// Visualizzazione disegno pezzo GEOMETRIA
        /// </summary>
        /// <param name="nSide"></param>
        /// <param name="nRow">Numero quote visibili</param>
        /// <param name="bSectNoEmpty"></param>
        internal void DrawModelGeo(short nSide, int nRow, bool bSectNoEmpty)
        {
            // Validità
            if (!CommonSet.IsInRange(nSide, 0, 6, false, true))
                return;
            // nRow limits how many valid contour sides are drawn. 0 draws nothing, and a negative
            // value never matches the counter, so every side is drawn.
            if (nRow == 0)
                return;

            // Recupera disegno del pezzo
            bool bFaceEmptyNew = false;
            // bFnn is true when the next segment opens a new figure. It starts true and becomes
            // true again whenever a segment's start does not meet the previous end.
            bool bFnn = true;
            bool bFace = true;
            double dDistP0 = 0;
            double dDistPX = 0;
            int iStep = 0;
            int lRow = 0;
            // pOld is the end point of the last drawn segment, used to detect gaps between
            // consecutive segments.
            CAD_PNT3D pOld = new CAD_PNT3D(0, 0, 0);
            CAD_PNT3D pEnd = new CAD_PNT3D(0, 0, 0);
            CAD_ARC3D strArc = new CAD_ARC3D();

            // The sweep in degrees covered by one display segment when an arc's segment count is
            // derived.
            double dStepArc = 10;

            locPanel.BeginUpdate();
            short side;
            short fileConturoPezzo = 0;
            short icPanel = 0;
            short idata = 0;
            // Side numbers 7 to 99 are scanned. Sides rejected by IsValidSide, or with contour
            // flags of 0, are skipped and not counted toward nRow.
            for (side = 7; side <= 99; side++)
            {
                if (!myPiece.IsValidSide(side, ref idata, ref fileConturoPezzo, ref icPanel))
                    continue;
                if (fileConturoPezzo == 0)
                    continue;
                // Contorno pezzo disegno, controlla se ci sono curve
                if (!bSectNoEmpty && bFace && (fileConturoPezzo & 2) != 0)
                {
                    // Disegno contorno pezzo nell'origine degli assi
                    myPiece.GetDimsSide(nSide, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);
                    locPanel.PanelAddItem(new CAD_PNT2D(0, 0), new CAD_PNT2D(0, mFaceDim[1]), true, false, 0);
                    locPanel.PanelAddItem(new CAD_PNT2D(0, mFaceDim[1]), new CAD_PNT2D(mFaceDim[0], mFaceDim[1]), false, false, 0);
                    locPanel.PanelAddItem(new CAD_PNT2D(mFaceDim[0], mFaceDim[1]), new CAD_PNT2D(mFaceDim[0], 0), false, false, 0);
                    locPanel.PanelAddItem(new CAD_PNT2D(mFaceDim[0], 0), new CAD_PNT2D(0, 0), false, false, 0);
                }
                // Cleared after the first accepted side whether or not the outline was drawn.
                bFace = false;

                // Recupera dimensioni linee
                bool bSurfaceSearch = false;
                short curvePlan = 0;
                short curvePlanTo = 0;
                short iCurve = 1;
                short iCurveN = 1;
                short nSlot = 0;
                double nRetSlot = 0.0;

                // With surface geometry active, IsSurfaceSide reports whether the side is a
                // surface and fills the curve plane and curve count.
                if (CommonSet.IsActiveGeoSurf(false)) 
                    bSurfaceSearch = myPiece.IsSurfaceSide(side, ref curvePlan, ref curvePlanTo, ref iCurve, ref iCurveN);
                
                // The slot count is the curve count, with a minimum of 1, so a non-surface side is
                // read once at slot 0.
                iCurveN = iCurve;
                if (iCurveN < 1) 
                    iCurveN = 1;

                for (nSlot = 0; nSlot < iCurveN; nSlot++)
                {
                    myPiece.GetDimsSide(side, nSlot, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2], ref nRetSlot);
                    // For a surface side, slots whose X or Y dimension is null are skipped. Other
                    // sides draw every slot.
                    if (!bSurfaceSearch || (!CommonSet.IsMisuraNull(mFaceDim[0]) && !CommonSet.IsMisuraNull(mFaceDim[1])))
                    {
                        // Punti della linea LINEA/ARCO/NIENTE
                        myPiece.GetGeoSide(side, nSlot, ref stSideGet, 0);

                        // For a non-surface arc side, the curve plane comes from the side
                        // geometry.
                        if (!bSurfaceSearch && (stSideGet.nIsArc > 0))
                            curvePlan = stSideGet.nCurvePl;

                        // The points are converted into face nSide's coordinates before drawing.
                        // Only strP0, strPX and strPY are converted.
                        myPiece.GetPoliSide(side, nSlot, ref strP0, ref strPX, ref strPXY, ref strPY, ref strPZ, ref idata);
                        myPiece.GetPntToSide(nSide, 1, strP0, ref strP0);
                        myPiece.GetPntToSide(nSide, 1, strPX, ref strPX);
                        myPiece.GetPntToSide(nSide, 1, strPY, ref strPY);
                        // The end point is strPX when the curve plane is 0 and strPY otherwise.
                        // The same choice sets pOld after drawing.
                        pEnd = (curvePlan == 0) ? strPX : strPY;

                        if (!bFnn)
                        {
                            // When this start lies a non-null distance from the previous end, the
                            // segment opens a new figure.
                            dDistP0 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_XY_PLANE, pOld, strP0);
                            if (!CommonSet.IsMisuraNull(dDistP0)) 
                                bFnn = true;
                        }
                        // The fill flag is refreshed only when a figure opens, from bit 2 of the
                        // side's contour flags.
                        if (bFnn)
                            bFaceEmptyNew = (fileConturoPezzo & 2) != 0;

                        // A straight segment is drawn unless curve geometry is active and the side
                        // is an arc.
                        if (!CommonSet.IsActiveGeoCurve(false) || stSideGet.nIsArc == 0)
                        {
                            locPanel.PanelAddItem(new CAD_PNT2D(strP0.x, strP0.y), new CAD_PNT2D(pEnd.x, pEnd.y), bFnn, bFaceEmptyNew, -1);
                        }
                        else
                        {
                            // Se arco leggi nuovamente dati convertendo tutto in disegno
                            myPiece.GetPntToSide(nSide, 1, stSideGet.arcRad.cp, ref stSideGet.ArcRadius.cp);
                            // Converts the arc's second stored point into face coordinates,
                            // alongside the centre converted just before.
                            myPiece.GetPntToSide(nSide, 1, stSideGet.arcRad.dp, ref stSideGet.ArcRadius.dp);

                            // dDistP0 and dDistPX are the distances from the arc centre to the
                            // start and end. The arc's sense is then computed from start, middle
                            // point and end into sr.
                            dDistP0 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_XY_PLANE, strP0, stSideGet.arcRad.cp);
                            dDistPX = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_XY_PLANE, pEnd, stSideGet.arcRad.cp);
                            CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_XY_PLANE, strP0, stSideGet.arcRad.dp, pEnd, ref stSideGet.ArcRadius.sr);

                            // The arc falls back to a straight line when an end lies on the
                            // centre, the two radii differ, or the start radius differs from the
                            // stored radius, all measured against EpsilonQuota for mUnit.
                            if ((dDistP0 < CommonSet.EpsilonQuota(mUnit)) ||
                                (dDistPX < CommonSet.EpsilonQuota(mUnit)) ||
                                (System.Math.Abs(dDistP0 - dDistPX) >= CommonSet.EpsilonQuota(mUnit)) ||
                                (System.Math.Abs(dDistP0 - stSideGet.arcRad.rad) >= CommonSet.EpsilonQuota(mUnit)))
                            {
                                // Linea
                                locPanel.PanelAddItem(new CAD_PNT2D(strP0.x, strP0.y), new CAD_PNT2D(pEnd.x, pEnd.y), bFnn, bFaceEmptyNew, -1);
                            }
                            else
                            {
                                // Arco
                                strArc.ArcSet(
                                    strP0.x, strP0.y, 0,
                                    pEnd.x, pEnd.y, 0,
                                    stSideGet.arcRad.cp.x, stSideGet.arcRad.cp.y, stSideGet.arcRad.sr);
                                // dDistP0 is reused to receive the arc sweep in degrees.
                                dDistP0 = 0.0;
                                CadGeo.GeoAngleArc(CAD_ANGLE.CAD_ANGLE_DEGREE, strArc, ref dDistP0);

                                // One segment per 10 degrees, truncated, with a minimum of 1. For
                                // example, 95 degrees gives 9 and 5 degrees gives 1.
                                lRow = (int)(dDistP0 / dStepArc);
                                if (lRow <= 1)
                                    lRow = 1;

                                // A nonzero nCurveM is drawn as an arc whose start and end are
                                // both strP0, around the centre.
                                if (stSideGet.nCurveM == 0)
                                {
                                    // Arco
                                    locPanel.PanelAddItem(
                                        new CAD_PNT2D(strP0.x, strP0.y),
                                        new CAD_PNT2D(pEnd.x, pEnd.y),
                                        new CAD_PNT2D(stSideGet.arcRad.cp.x, stSideGet.arcRad.cp.y),
                                        stSideGet.arcRad.sr,
                                        bFnn,
                                        bFaceEmptyNew,
                                        lRow,
                                        -1
                                    );
                                }
                                else
                                {
                                    // Arco
                                    locPanel.PanelAddItem(
                                        new CAD_PNT2D(strP0.x, strP0.y),
                                        new CAD_PNT2D(strP0.x, strP0.y),
                                        new CAD_PNT2D(stSideGet.arcRad.cp.x, stSideGet.arcRad.cp.y),
                                        stSideGet.arcRad.sr,
                                        bFnn,
                                        bFaceEmptyNew,
                                        lRow,
                                        -1
                                    );
                                }
                            }
                        }

                        // Later segments continue the figure unless the gap check above opens a
                        // new one.
                        bFnn = false;
                        pOld = (curvePlan == 0) ? strPX : strPY;
                    }
                }

                // iStep counts the sides that got past the validity and contour checks, and the
                // scan stops once it reaches nRow.
                if ((++iStep) == nRow)
                    break;

            }

            locPanel.EndUpdate();
        }

        /// <summary>
        /// Disegno Markers
        /// </summary>
        /// <param name="bView"></param>
        /// <param name="bDrawSlave"></param>
        /// <param name="idMarker"></param>
        internal void DrawMarker(bool bView, bool bDrawSlave, int idMarker = -1)
        {
            // Markers are drawn only when the marker mode is not off, the professional level check
            // passes and the nesting view is not shown. Otherwise the panel is not touched.
            if (!(CommonSet.mEnMarker != (int)ML_STRUTT.ML_OFF &&
                CommonSet.IsLevelProfessional(true) &&
                !CommonSet.mViewNesting))
                return;

            // Single-marker mode needs bView and an idMarker within 0 to mItemsMarker - 1. The
            // default -1 selects all markers.
            bool bOk = (bView &&
                (idMarker >= 0) &&
                (idMarker < CommonSet.mItemsMarker)) ? true : false;
            locPanel.BeginUpdate();

            // When all markers are redrawn, or they are being hidden, the existing marker work
            // items keyed by -1 are removed first. A single marker is added on top of those
            // already present.
            if (!bOk)
                // Rimuovere  disegni di riferimenti temporanei
                locPanel.RemoveWork2Key(-1, (int)CAD_WORK2_KIND.CAD_WK2_MARKER);

            // Hiding clears bViewMarker and returns. Because bOk is false when bView is false, the
            // markers were already removed above.
            if (!bView || CommonSet.IsFaceNoSIDE)
            {
                bViewMarker = false;
                locPanel.EndUpdate();
                return;
            }
            bViewMarker = true;
            bSlaveMarker = bDrawSlave;

            // Quote visualizzazione
            double drwMarker = CommonSet.ConvertiQuota(CommonSet.mMarkerDim.num_value, 0);

            double drwX = 0;
            double drwY = 0;
            double drwZ = 0;
            System.Drawing.Color lColor = CommonSet.mColors[17].num_value;

            short nSideActual = CommonSet.mActualFace;
            short nSideStrFaces = CommonSet.mActualFace;
            // For the side-0 face, the actual side is read from the first character of mStrFaces,
            // and the owner side passed to the panel is that side plus 1000.
            if (CommonSet.IsFaceSIDE0)
            {
                if (!string.IsNullOrEmpty(CommonSet.mStrFaces))
                    nSideActual = (short)CadType.CastToInt(CommonSet.mStrFaces[0].ToString(), 1);
                nSideStrFaces = (short)(nSideActual + 1000);
            }
            short nSideM = nSideStrFaces;
            // Single-marker mode starts at idMarker and breaks after one marker. Otherwise every
            // marker is drawn from index 0.
            for (int iRow = bOk ? idMarker : 0; iRow < CommonSet.mItemsMarker; iRow++)
            {
                // On the master face with a positive side, the absolute point is converted to the
                // actual side and stored in pntAct. Otherwise the marker's own side and its side
                // point are used.
                if (!bDrawSlave && (nSideActual > 0))
                {
                    // Master
                    CommonSet.mCadPiece.GetPntToSide(
                        nSideActual, 1, CommonSet.mquoteMarker[iRow].pntAbs, ref CommonSet.mquoteMarker[iRow].pntAct);
                    drwX = CommonSet.mquoteMarker[iRow].pntAct.x;
                    drwY = CommonSet.mquoteMarker[iRow].pntAct.y;
                    drwZ = CommonSet.mquoteMarker[iRow].pntAct.z;
                }
                else
                {
                    nSideM = CommonSet.mquoteMarker[iRow].nSide;
                    // With actual side 0, the owner side passed to the panel becomes the marker's
                    // own side.
                    if (nSideActual == 0)
                        nSideStrFaces = nSideM;
                    drwX = CommonSet.mquoteMarker[iRow].pntSide.x;
                    drwY = CommonSet.mquoteMarker[iRow].pntSide.y;
                    drwZ = CommonSet.mquoteMarker[iRow].pntSide.z;
                }

                // The glyph is an outline with size s: from (x,y) to (x+s/2, y+s), to (x+s,
                // y+s/2), to (x+s/4, y+s/2). With s = 10 that is (0,0), (5,10), (10,5), (2.5,5).
                // Only this first segment carries the 1-based key, and the others use key 0.
                locPanel.AddWorkLinear(
                    nSideStrFaces,
                    nSideM,
                    new CAD_PNT3D(drwX, drwY, drwZ),
                    new CAD_PNT3D(drwX + drwMarker * 0.5, drwY + drwMarker, drwZ),
                    0,
                    (iRow + 1),
                    (int)CAD_WORK2_KIND.CAD_WK2_MARKER,
                    0,
                    lColor,
                    1
                    );
                locPanel.AddWorkLinear(
                    nSideStrFaces,
                    nSideM,
                    new CAD_PNT3D(drwX + drwMarker * 0.5, drwY + drwMarker, drwZ),
                    new CAD_PNT3D(drwX + drwMarker, drwY + drwMarker * 0.5, drwZ),
                    0,
                    0,
                    (int)CAD_WORK2_KIND.CAD_WK2_MARKER,
                    0,
                    lColor,
                    1
                    );
                locPanel.AddWorkLinear(
                    nSideStrFaces,
                    nSideM,
                    new CAD_PNT3D(drwX + drwMarker, drwY + drwMarker * 0.5, drwZ),
                    new CAD_PNT3D(drwX + drwMarker * 0.25, drwY + drwMarker * 0.5, drwZ),
                    0,
                    0,
                    (int)CAD_WORK2_KIND.CAD_WK2_MARKER,
                    0,
                    lColor,
                    1
                    );
                // The last two segments form a small peak from (x+0.37s, y+s/2) and (x+0.75s,
                // y+s/2) up to (x+s/2, y+0.75s).
                locPanel.AddWorkLinear(
                    nSideStrFaces,
                    nSideM,
                    new CAD_PNT3D(drwX + drwMarker * 0.37, drwY + drwMarker * 0.5, drwZ),
                    new CAD_PNT3D(drwX + drwMarker * 0.5, drwY + drwMarker * 0.75, drwZ),
                    0,
                    0,
                    (int)CAD_WORK2_KIND.CAD_WK2_MARKER,
                    0,
                    lColor,
                    1
                    );
                locPanel.AddWorkLinear(
                    nSideStrFaces,
                    nSideM,
                    new CAD_PNT3D(drwX + drwMarker * 0.75, drwY + drwMarker * 0.5, drwZ),
                    new CAD_PNT3D(drwX + drwMarker * 0.5, drwY + drwMarker * 0.75, drwZ),
                    0,
                    0,
                    (int)CAD_WORK2_KIND.CAD_WK2_MARKER,
                    0,
                    lColor,
                    1
                    );
                // The marker's 1-based number is written at (x+0.7s, y), beside the glyph.
                locPanel.AddWorkText(
                    nSideStrFaces,
                    nSideM,
                    new CAD_PNT3D(drwX + drwMarker * 0.7, drwY, drwZ),
                    (iRow + 1).ToString(),
                    0,
                    (int)CAD_WORK2_KIND.CAD_WK2_MARKER,
                    0,
                    lColor,
                    false,
                    false
                    );
                if (bOk)
                    break;
            }
            // Closes the update opened after the enable check, on both the single-marker and the
            // all-markers path.
            locPanel.EndUpdate();
        }

    }
}
