/*
 * Turns one step of interactive point or line entry into a parameter string for the drawing
 * command. Both methods read the current input with CommonSet.ExtractInfoDraw, which leaves the
 * typed coordinate text in CommonSet.arrStr and the numeric point in a shared CommonSet structure.
 * Gaps are then filled from the previously entered point kept in CommonSet.st_PntPrev and
 * CommonSet.sz_XYprev. When an entry is complete they return -1, build szInsPars and overwrite
 * sz_XYprev so the next call can chain from that point. Rejected input is reported through
 * cntCommand.ReportCommand with mszKOQuota and lowers the returned step; TestStepInsertLine keeps
 * the line being built in CommonSet.st_line between its per-step calls.
 */
using System;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadDataWork;
using RalneVo.CadEditControl;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Description of FormMain.
    /// </summary>
    public partial class FormMain : Office2007RibbonForm
    {
        //#**#20170421
        private short TestStepInsertPoint(short numSide, short step_Draw, bool bContPre, string bsXYZ,
                                          ref string szInsPars)
        {
            string bsPunto = bsXYZ;
            // Cleared first so a rejected point returns an empty parameter string.
            szInsPars = string.Empty;
            short step_Draw_ = step_Draw;

            // res keeps this initial value unless build mode replaces it with the ExtractInfoDraw
            // result; the X/Y search below decides from it whether the input is accepted.
            var res = CommonSet.bsSep;
            string szX = string.Empty;
            string szY = string.Empty;
            string szZ = string.Empty;

            //Puntatore strutturato
            //###INS CAD_PNT Draw
            if (CommonSet.mbEntryBuild)
            {
                //###DEB gestione Orientamento Base/Trave non lavorata ##20190522
                if (bsPunto == CommonSet.cszJSON_DrawXY)
                    bsPunto = CommonSet.cszJSON_DrawBT;
                //###FIN gestione Orientamento Base/Trave non lavorata ##20190522
                res = CommonSet.ExtractInfoDraw(bsPunto, numSide, ref CommonSet.st_punto);
                // ExtractInfoDraw leaves the coordinate text in arrStr slots 0 to 2; an empty slot
                // is treated below as an axis that was not given.
                szX = CommonSet.arrStr[0];
                szY = CommonSet.arrStr[1];
                szZ = CommonSet.arrStr[2];
            }
            //###INS CAD_PNT Draw

            if ((res.IndexOf('X') >= 0) || (res.IndexOf('Y') >= 0))
            {
                // Finding X or Y in res accepts the point, and -1 is returned to mark the entry as
                // finished.
                step_Draw_ = -1;
                //Linea Continua
                //###DEB test param - Linea continua -> punto
                if (bContPre)
                {
                    // Continuous line: the point is the previous end point, both numerically and
                    // as the text fields read back from sz_XYprev under the cszX, cszY and cszZ
                    // keys, replacing whatever was just extracted.
                    CommonSet.st_punto = CommonSet.st_PntPrev;
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszX, CommonSet.bsSep, ref szX);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszY, CommonSet.bsSep, ref szY);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszZ, CommonSet.bsSep, ref szZ);
                }
                else if (CommonSet.mbEntryBuild)
                {
                    // Only empty axes take the previous point's value, so entering only X keeps
                    // the Y and Z of the last point.
                    if (String.IsNullOrEmpty(szX))
                    {
                        CommonSet.st_punto.x = CommonSet.st_PntPrev.x;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszX, CommonSet.bsSep, ref szX);
                    }
                    if (String.IsNullOrEmpty(szY))
                    {
                        CommonSet.st_punto.y = CommonSet.st_PntPrev.y;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszY, CommonSet.bsSep, ref szY);
                    }
                    if (String.IsNullOrEmpty(szZ))
                    {
                        CommonSet.st_punto.z = CommonSet.st_PntPrev.z;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszZ, CommonSet.bsSep, ref szZ);
                    }
                }
                //###FIN test param - Linea continua -> punto
                //###INS maschera formattazione stringhe
                if (String.IsNullOrEmpty(szX))
                    szX = CommonSet.FormattaQuota(CommonSet.st_punto.x);
                // Any axis still without text is formatted from the numeric point, so szInsPars
                // always carries all three coordinates under the ids 1, 2 and 3.
                if (String.IsNullOrEmpty(szY))
                    szY = CommonSet.FormattaQuota(CommonSet.st_punto.y);
                if (String.IsNullOrEmpty(szZ))
                    szZ = CommonSet.FormattaQuota(CommonSet.st_punto.z);
                //###FIN maschera formattazione stringhe
                //###DEB Ritorno stringhe per esecuzione
                szInsPars = CommonSet.bsPntStart +
                            "1" +
                            CommonSet.bsPntX + szX +
                            CommonSet.bsSep + "2" +
                            CommonSet.bsPntY + szY +
                            CommonSet.bsSep + "3" +
                            CommonSet.bsPntZ + szZ;
                //###FIN Ritorno stringhe per esecuzione

                //###DEB salvo precedenti punti quotati
                CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_punto, CommonSet.cszXYZGeo);
                // sz_XYprev holds the formatted geometric point followed by the X, Y and Z text;
                // both methods read these fields back when a continuous line chains from this
                // point.
                CommonSet.sz_XYprev += CommonSet.bsSep + szX + CommonSet.bsSepEoL + szY + CommonSet.cszZDoubleDot + szZ;
                //###FIN salvo precedenti punti quotati
            }
            else
            {
                //###INS mando notifica NON quotatura
                cntCommand.ReportCommand(CommonSet.mszKOQuota, false, true, false);
                //###FIN mando notifica NON quotatura
                step_Draw_--;
            }
            // Returns -1 when accepted, otherwise step_Draw minus one, so a rejected step 1
            // returns 0.
            return step_Draw_;
        }

        /// <summary>
        ///     G0 - MoveL : Move Liner - segmento
        ///     G1 - TraceMove : Move Liner - traccia segmento
        ///     G - Mouse Position - Set Point Z if Setup Panel
        /// </summary>
        /// <param name="numSide"></param>
        /// <param name="step_Draw">step Disegno in corso</param>
        /// <param name="bTrace">Linear Move Traccia G1</param>
        /// <param name="bContPre">Linea continua col precedente</param>
        /// <param name="bCloseIni">chiudiamo all'iniziale</param>
        /// <param name="bsXYZ">punto in esame</param>
        /// <param name="szInsPars"></param>
        private short TestStepInsertLine(short numSide, short step_Draw,
                                         bool bTrace, bool bContPre, bool bCloseIni,
                                         string bsXYZ, ref string szInsPars)
        {
            string bsPunto = bsXYZ;
            szInsPars = string.Empty;
            // The return value stays equal to step_Draw unless a rejection lowers it, a closing
            // third input raises it, or completion sets it to -1.
            short step_Draw_ = step_Draw;

            var res = CommonSet.bsSep;
            double dTmp = 0;
            // Tolerance for the zero-length and equal-Z tests; traced moves use ten times this
            // value.
            double isSmall = CommonSet.EpsilonQuota();
            //###DEB string XYZ
            string szX1 = CommonSet.arrStr[0];
            // Slots 0 to 2 of arrStr hold the first point, 3 to 5 the second, and 6 and 7 the
            // traced third input.
            string szY1 = CommonSet.arrStr[1];
            string szZ1 = CommonSet.arrStr[2];
            string szX2 = CommonSet.arrStr[3];
            string szY2 = CommonSet.arrStr[4];
            string szZ2 = CommonSet.arrStr[5];
            string szX3 = CommonSet.arrStr[6];
            string szY3 = CommonSet.arrStr[7];
            //###FIN string XYZ
            var pt = new CAD_PNT3D();
            // pt only receives the third input so its text lands in arrStr 6 and 7; l is a scratch
            // line for the snapped-angle case.
            var l = new CAD_LINE2D();
            //Puntatore strutturato
            //###INS CAD_PNT Draw
            if (CommonSet.mbEntryBuild)
            {
                //###DEB gestione Orientamento Base/Trave non lavorata ##20190522
                if (bsPunto == CommonSet.cszJSON_DrawXY)
                    bsPunto = CommonSet.cszJSON_DrawBT;
                //###FIN gestione Orientamento Base/Trave non lavorata ##20190522

                if (step_Draw == 1)
                {
                    // Step 1 fills the first end point of the shared st_line.
                    res = CommonSet.ExtractInfoDraw(bsPunto, numSide, ref CommonSet.st_line.p1);
                    szX1 = CommonSet.arrStr[0];
                    szY1 = CommonSet.arrStr[1];
                    szZ1 = CommonSet.arrStr[2];
                }
                else if (step_Draw == 2)
                {
                    // Step 2 fills st_line.p2, with offset 3 pointing at arrStr slots 3 to 5.
                    res = CommonSet.ExtractInfoDraw(bsPunto, numSide, ref CommonSet.st_line.p2, 3);
                    szX2 = CommonSet.arrStr[3];
                    szY2 = CommonSet.arrStr[4];
                    szZ2 = CommonSet.arrStr[5];
                }
                else
                {
                    // Any later step reads the extra traced input, and only its X and Y text are
                    // kept.
                    res = CommonSet.ExtractInfoDraw(bsPunto, numSide, ref pt, 6);
                    szX3 = CommonSet.arrStr[6];
                    szY3 = CommonSet.arrStr[7];
                }
            }
            else //se NON queried
            {
                // Outside build mode nothing is extracted and the current step's text is cleared,
                // so res keeps its initial value.
                if (step_Draw == 1)
                {
                    szX1 = string.Empty;
                    szY1 = string.Empty;
                    szZ1 = string.Empty;
                }
                else if (step_Draw == 2)
                {
                    szX2 = string.Empty;
                    szY2 = string.Empty;
                    szZ2 = string.Empty;
                }
                else
                {
                    szX3 = string.Empty;
                    szY3 = string.Empty;
                }
            }
            //###FIN CAD_PNT Draw

            if ((res.IndexOf('X') >= 0) || (res.IndexOf('Y') >= 0))
            {
                //Linea Continua
                //###DEB test param - Linea continua -> punto
                if (bContPre)
                {
                    // Continuous line: the first end point is the previous end point, text
                    // included, whatever was extracted.
                    CommonSet.st_line.p1 = CommonSet.st_PntPrev;
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszX, CommonSet.bsSep, ref szX1);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszY, CommonSet.bsSep, ref szY1);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszZ, CommonSet.bsSep, ref szZ1);
                }
                else if (CommonSet.mbEntryBuild && (step_Draw == 1))
                {
                    // Only at step 1, empty axes of the first point come from the previous point.
                    if (String.IsNullOrEmpty(szX1))
                    {
                        CommonSet.st_line.p1.x = CommonSet.st_PntPrev.x;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszX, CommonSet.bsSep, ref szX1);
                    }
                    if (String.IsNullOrEmpty(szY1))
                    {
                        CommonSet.st_line.p1.y = CommonSet.st_PntPrev.y;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszY, CommonSet.bsSep, ref szY1);
                    }
                    if (String.IsNullOrEmpty(szZ1))
                    {
                        CommonSet.st_line.p1.z = CommonSet.st_PntPrev.z;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, CommonSet.cszZ, CommonSet.bsSep, ref szZ1);
                    }
                }
                //###FIN test param - Linea continua -> punto

                if (step_Draw == 2)
                {
                    //###DEB test CHIUDIAMO array sull'iniziale
                    if (bCloseIni)
                    {
                        //###DEB PUNTO INIZIALE square array
                        CommonSet.st_line.p2 = CommonSet.st_PntSetup;
                        // Closing the shape: the second point becomes the setup point saved when
                        // the first linked line was completed, with its text read under the
                        // cszXsqr, cszYsqr and cszZsqr keys.
                        CadStr.SbufToOneField(CommonSet.sz_XYsetup, CommonSet.cszXsqr, CommonSet.bsSep, ref szX2);
                        CadStr.SbufToOneField(CommonSet.sz_XYsetup, CommonSet.cszYsqr, CommonSet.bsSep, ref szY2);
                        CadStr.SbufToOneField(CommonSet.sz_XYsetup, CommonSet.cszZsqr, CommonSet.bsSep, ref szZ2);
                        //###FIN PUNTO INIZIALE square array
                    }
                        //FFF Gestione limiti Registra Disegno
                    else if (CommonSet.mbEntryBuild)
                    {
                        // Axes left empty at step 2 repeat the first point, so typing only Y gives
                        // a segment parallel to the Y axis.
                        if (String.IsNullOrEmpty(szX2))
                        {
                            CommonSet.st_line.p2.x = CommonSet.st_line.p1.x;
                            szX2 = szX1;
                        }
                        if (String.IsNullOrEmpty(szY2))
                        {
                            CommonSet.st_line.p2.y = CommonSet.st_line.p1.y;
                            szY2 = szY1;
                        }
                        if (String.IsNullOrEmpty(szZ2))
                        {
                            CommonSet.st_line.p2.z = CommonSet.st_line.p1.z;
                            szZ2 = szZ1;
                        }
                    }
                    //###DEB test lunghezza NON zero
                    dTmp = CadGeo.GeoDistancePntToPnt(bTrace ? CAD_PLANE.XY : CAD_PLANE.PL_XYZ,
                                                      CommonSet.st_line.p1, CommonSet.st_line.p2);
                    // Rejects a degenerate segment: non-traced moves are measured in 3D against
                    // the tolerance, traced moves in the XY plane against ten times it, so with a
                    // tolerance of 0.001 a traced move of 0.005 is refused and the step drops by
                    // one to ask for the second point again.
                    if (((!bTrace) && (dTmp < isSmall)) ||
                        ((bTrace) && (dTmp < (isSmall*10))))
                    {
                        //###INS mando notifica NON quotatura
                        cntCommand.ReportCommand(CommonSet.mszKOQuota, false, true, false);
                        //###FIN mando notifica NON quotatura
                        return --step_Draw_;
                    }
                    //###FIN test lunghezza NON zero
                } //###DEB fine test araiva PNT 2
                else if ((step_Draw == 3) &&
                         (string.Compare(bsPunto, CommonSet.cszJSON_DrawChiudi) == 0))
                    step_Draw_++;
                //###FIN test CHIUDIAMO array
            }
            else if ((!bTrace) && (CommonSet.mSnapTgLav) &&
                     (step_Draw == 2) && (res.IndexOf('Z') >= 0)) //###FIN test di linea continua
            {
                //###DEB test lunghezza NON zero
                dTmp = System.Math.Abs(CommonSet.st_line.p2.z);
                // Snapped-angle case: with tangent snapping on and only Z found at step 2 of a
                // non-traced line, the absolute Z value is used as the segment length, and a
                // length under the tolerance is refused.
                if (dTmp < isSmall)
                {
                    //###INS mando notifica NON quotatura
                    cntCommand.ReportCommand(CommonSet.mszKOQuota, false, true, false);
                    //###FIN mando notifica NON quotatura
                    return --step_Draw_;
                }
                //###FIN test lunghezza NON zero
                CadLine.LinPntLengthAng(0, CommonSet.st_line.p1, dTmp, CommonSet.mSnapAngTg, ref l); //NB prende p2 come END
                // The end point lies at that length from p1 along mSnapAngTg and keeps p1's Z, so
                // Z=-50 gives a flat segment of length 50 at the snap angle.
                CommonSet.st_line.p2.PntSet(l.p2.x, l.p2.y, CommonSet.st_line.p1.z);
            }
            else
            {
                //###INS mando notifica NON quotatura
                cntCommand.ReportCommand(CommonSet.mszKOQuota, false, true, false);
                //###FIN mando notifica NON quotatura
                return --step_Draw_;
            }

            // Without trace the line is complete from step 2 on, since the step is still 2 there;
            // with trace it is complete only above 3, which a step 3 input equal to
            // cszJSON_DrawChiudi reaches by raising the step to 4. An accepted non-traced step 1
            // returns 1 with an empty szInsPars.
            if (((!bTrace) && (step_Draw_ > 1)) ||
                ((bTrace) && (step_Draw_ > 3)))
            {
                // -1 tells the caller the line is finished. The first point enters szInsPars only
                // outside drawing mode or on its first draw, and only when bFirst_Link or
                // bCan_Link is false; otherwise the string starts with the second point's fields.
                step_Draw_ = -1;
                //###INS Ritorno stringhe per esecuzione
                if ((!CommonSet.modo_Draw) || (CommonSet.modo_Draw && CommonSet.bFirst_Draw))
                {
                    //###INS maschera formattazione stringhe
                    if (((!CommonSet.bFirst_Link) || (!CommonSet.bCan_Link)))
                    {
                        // Untyped first-point axes are formatted from st_line.p1 before the
                        // CF_CAD_PNT1 fields are written.
                        if (String.IsNullOrEmpty(szX1))
                            szX1 = CommonSet.FormattaQuota(CommonSet.st_line.p1.x);
                        if (String.IsNullOrEmpty(szY1))
                            szY1 = CommonSet.FormattaQuota(CommonSet.st_line.p1.y);
                        if (String.IsNullOrEmpty(szZ1))
                            szZ1 = CommonSet.FormattaQuota(CommonSet.st_line.p1.z);
                        //###FIN maschera formattazione stringhe

                        szInsPars = CommonSet.bsPntStart +
                                    ((Int32) CAD_NAMES.CF_CAD_PNT1_X).ToString() + CommonSet.bsPntX +
                                    szX1 +
                                    CommonSet.bsSep + ((Int32) CAD_NAMES.CF_CAD_PNT1_Y).ToString() + CommonSet.bsPntY +
                                    szY1 +
                                    CommonSet.bsSep + ((Int32) CAD_NAMES.CF_CAD_PNT1_Z).ToString() + CommonSet.bsPntZ +
                                    szZ1;
                        // With bFirst_Link cleared, later completed lines pass the link test and
                        // write their first point too.
                        CommonSet.bFirst_Link = false;
                        //###INS aggiorno square array setup
                        CommonSet.st_PntSetup = CommonSet.st_line.p1;
                        // This setup point and its text under the square-array keys are what a
                        // later bCloseIni step returns to.
                        CommonSet.sz_XYsetup = CommonSet.cszXYZsqr + szX1 + CommonSet.bsSepEoL + szY1 +
                                               CommonSet.cszZDoubleDot + szZ1;
                        //###FIN aggiorno square array setup
                    }
                }

                // Untyped second-point axes are formatted from st_line.p2.
                if (String.IsNullOrEmpty(szX2))
                    szX2 = CommonSet.FormattaQuota(CommonSet.st_line.p2.x);
                if (String.IsNullOrEmpty(szY2))
                    szY2 = CommonSet.FormattaQuota(CommonSet.st_line.p2.y);
                if (String.IsNullOrEmpty(szZ2))
                    szZ2 = CommonSet.FormattaQuota(CommonSet.st_line.p2.z);

                // Appended after any first-point fields, so the string reads first point, then
                // second point under ids 1 and 2.
                szInsPars +=
                    CommonSet.bsSep + "1" + CommonSet.bsPntX +
                    szX2 +
                    CommonSet.bsSep + "2" + CommonSet.bsPntY +
                    szY2;
                // Z of the second point is added only when it differs from the first by at least
                // the tolerance, so a flat segment carries just X and Y.
                if (System.Math.Abs(CommonSet.st_line.p1.z - CommonSet.st_line.p2.z) >= isSmall)
                {
                    szInsPars += CommonSet.bsSep + "3" + CommonSet.bsPntZ + szZ2;
                }

                //###DEB add z trace
                if (bTrace)
                {
                    // For a traced move the extra X and Y come from st_pntArr[2], formatted with
                    // the (short)3 and false arguments, replacing any text read at step 3.
                    szX3 = CommonSet.FormattaQuota(CommonSet.st_pntArr[2].x,
                                                   (short) 3,
                                                   false);
                    szY3 = CommonSet.FormattaQuota(CommonSet.st_pntArr[2].y,
                                                   (short) 3,
                                                   false);
                    // MoveX is left out only for the first linked line when a snap angle is set
                    // (not negative) and GeoAngleEQAngle matches it with st_pntArr[2].x within
                    // 0.1; MoveY is always added.
                    if (!((CommonSet.bFirst_Link) &&
                          (CommonSet.mSnapAngTg >= 0) &&
                          CadGeo.GeoAngleEQAngle(0, CommonSet.mSnapAngTg, CommonSet.st_pntArr[2].x, 0.1)))
                    {
                        szInsPars += CommonSet.bsSep + ((Int32) CAD_NAMES.CF_CAD_MOVEX).ToString() + CommonSet.bsPntX +
                                     szX3;
                    }
                    szInsPars += CommonSet.bsSep + ((Int32) CAD_NAMES.CF_CAD_MOVEY).ToString() + CommonSet.bsPntY +
                                 szY3;
                }
                //###FIN add z trace

                //###DEB salvo precedenti punti quotati
                CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_line.p2, CommonSet.cszXYZGeo);
                // The second point becomes the previous point for the next continuous line, in the
                // same layout TestStepInsertPoint writes.
                CommonSet.sz_XYprev += CommonSet.bsSep + szX2 + CommonSet.bsSepEoL + szY2 +
                                       CommonSet.cszZDoubleDot + szZ2;
                //###FIN salvo precedenti punti quotati
                //###FIN Ritorno stringhe per esecuzione
            }
            // Returns -1 when complete, one less after a rejection, or the unchanged step when
            // more input is needed.
            return step_Draw_;
        }
        //#**#20170421 FINE
    }
}
