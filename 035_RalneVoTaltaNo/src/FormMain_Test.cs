/*
 * Runs two step-by-step drawing commands on the main form: a three-point ellipse and a rectangle
 * given by two corners or by a centre and a corner. Each method is called once per input step with
 * the step number and the raw coordinate text. Values from earlier steps are kept in CommonSet
 * fields such as st_arco, st_punto, st_line and st_arcconica, so the steps must come in order,
 * starting at 1. While a figure is unfinished the method returns the current step. A bad step
 * returns the step minus one. The last step returns -1, fills szInsPars with coded insertion
 * fields, and stores the figure's reference point in CommonSet.sz_XYprev.
 */
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.Windows.Forms;
using RalneVo.CadDialogs.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using static System.Net.Mime.MediaTypeNames;

namespace RalneVo.TaltaNo
{
    public partial class FormMain
    {
        /// <summary>
        /// The ellipse is built from three inputs. Step 1 gives one end of the first axis, step 2
        /// gives the other end, and the midpoint of the two becomes the centre. Step 3 gives a
        /// point whose distance from the centre is half the second axis. Step 3 can instead give
        /// only a diameter value, which makes a circle. szInsPars is cleared on every call and is
        /// filled only when the step number reaches 3.
        /// </summary>
        private Int16 TestStepInsertEllipse3P(Int16 numSide, Int16 step_Draw, bool bCircle, string bsXYZ, ref string szInsPars) /* test inserimento ellisse. */
        {
            string mConnet = bsXYZ;
            szInsPars = string.Empty;                          // stringa da inviare al caddoc
            Int16 n = step_Draw;                             // step del comando
            string mRes = CommonSet.RES_OK;                  // risultato della chiamata
            double mEpsilon = CommonSet.EpsilonQuota();      // precisione
            double mDist = 0.0;
            double mXoff;
            double mYoff;
            // This is set only when step 3 gives neither end coordinate, which makes the circle
            // case. In that case the radius is taken directly from the third extracted field, not
            // measured from a point.
            bool mbCircle = false;
            // variabili di comodo per prelevamento coordinate e composizione stringhe.
            string strX = CommonSet.arrStr[0];
            string strY = CommonSet.arrStr[1];
            string strXmid = CommonSet.arrStr[3];
            string strYmid = CommonSet.arrStr[4];
            string strXe = CommonSet.arrStr[6];
            string strYe = CommonSet.arrStr[7];
            string strXc = CommonSet.arrStr[8];
            CAD_PNT3D mPnt = new CAD_PNT3D();
            CAD_LINE3D mLine = new CAD_LINE3D();
            // estrae le stringhe dal buffer connet nel caso ci fosse un inserimento strutturato.
            if (CommonSet.mbEntryBuild)
            {
                if (mConnet == CadStr.STR_NULL)
                    mConnet = CadStr.STR_RETURN;
                // The field offset grows by three per step: 0 for step 1, 3 for step 2 and 6 for
                // step 3. This matches the arrStr slots read below (0 and 1, then 3 and 4, then 6,
                // 7 and 8). An input equal to CadStr.STR_NULL is first swapped for
                // CadStr.STR_RETURN.
                mRes = CommonSet.ExtractInfoDraw(mConnet, numSide, ref mPnt, (n - 1) * 3);
                //
                switch (step_Draw)
                {
                    case 1:
                        // prelevazione arguments inseriti a coordinate input
                        strX = CommonSet.arrStr[0];
                        strY = CommonSet.arrStr[1];
                        // The start point is stored before the check for omitted fields. A
                        // coordinate the user left out is then overwritten with the same axis
                        // value from the previous point.
                        CommonSet.st_arco.sp.PntSet(mPnt.x, mPnt.y);
                        if (string.IsNullOrEmpty(strX) || string.IsNullOrEmpty(strY))
                        {
                            // se omessa una coordinata piano l'altra diventa confermativa spostamento.
                            if (string.IsNullOrEmpty(strX))
                            {
                                // The missing text field is also refilled from sz_XYprev, up to
                                // the first comma.
                                CommonSet.st_arco.sp.x = CommonSet.st_PntPrev.x;
                                CadStr.SbufToOneField(CommonSet.sz_XYprev, CadStr.STR_COMMA, CadStr.STR_NULL, ref strX);
                            }
                            if (string.IsNullOrEmpty(strY))
                            {
                                CommonSet.st_arco.sp.y = CommonSet.st_PntPrev.y;
                                CadStr.SbufToOneField(CommonSet.sz_XYprev, CadStr.STR_RETURN, CadStr.STR_NULL, ref strY);
                            }
                        }
                        // st_arco.sr is reset on step 1. It is written later as the value of field
                        // 34.
                        CommonSet.st_arco.sr = 0;
                        break;
                    case 2:
                        // prelevazione arguments input
                        strXmid = CommonSet.arrStr[3];
                        strYmid = CommonSet.arrStr[4];
                        // An omitted coordinate of the second axis end falls back to the start
                        // point. For example, with sp = (0,0), entering only X = 10 gives st_punto
                        // = (10,0).
                        CommonSet.st_punto.PntSet(string.IsNullOrEmpty(strXmid) ? CommonSet.st_arco.sp.x : mPnt.x, string.IsNullOrEmpty(strYmid) ? CommonSet.st_arco.sp.y : mPnt.y, CommonSet.st_arco.sp.z);
                        break;
                    default:
                        // prelevazione arguments input
                        strXe = CommonSet.arrStr[6];
                        strYe = CommonSet.arrStr[7];
                        strXc = CommonSet.arrStr[8];
                        if (string.IsNullOrEmpty(strXe) && string.IsNullOrEmpty(strYe))
                        {
                            // rad holds the third extracted value here. In this case ep is placed
                            // on the centre.
                            mbCircle = true;
                            CommonSet.st_arco.rad = mPnt.z;
                            CommonSet.st_arco.ep.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                        }
                        else
                        {
                            // When only one coordinate is given, the other one is taken from the
                            // centre. This lets a point straight above or beside cp be entered
                            // with a single value.
                            CommonSet.st_arco.ep.PntSet(string.IsNullOrEmpty(strXe) ? CommonSet.st_arco.cp.x : mPnt.x, string.IsNullOrEmpty(strYe) ? CommonSet.st_arco.cp.y : mPnt.y);
                        }
                        // The end point takes the start point's Z, so the whole figure lies in one
                        // plane.
                        CommonSet.st_arco.ep.z = CommonSet.st_arco.sp.z;
                        break;
                }
            }
            // omesa tutta la discussione.
            else
            {
                // When the entry is not structured, only the local text fields are cleared. The
                // geometry below reads the CommonSet values as they already are.
                switch (step_Draw)
                {
                    case 1:
                        strX = string.Empty;
                        strY = string.Empty;
                        break;
                    case 2:
                        strXmid = string.Empty;
                        strYmid = string.Empty;
                        break;
                    case 3:
                        strXe = string.Empty;
                        strYe = string.Empty;
                        strXc = string.Empty;
                        break;
                }
            }
            //
            // conferma validità parametri e avvisa dell'errore.
            if (string.IsNullOrEmpty(mRes))
            {
                // mRes starts as RES_OK, so it can only be empty after ExtractInfoDraw. Returning
                // the step minus one tells the caller to repeat the step that failed.
                cntCommand.ReportCommand(CommonSet.STR_BADINCOM, false, true, false);
                n--;
                return (n);
            }
            // calcola coordinate al passo corrente di ellisse
            if (step_Draw == 1)                                    // primo step inserimento primo estremo x e y.
            {
                // Ellipse settings are given starting values on step 1, before any axis is known.
                // Angles are in degrees.
                CommonSet.st_arcconica.ell.rad = 8.0;
                CommonSet.st_arcconica.ell.tipo = 0;
                CommonSet.st_arcconica.ell.angType = CAD_ANGLE.CAD_ANG_DEG;
                CommonSet.st_arco.sr = CommonSet.st_arcconica.sr = 0;
            }
            else if (step_Draw == 2)                               // secondo step calcola cp e prima linea passante per se stesso.
            {
                // The centre is the midpoint of the first axis. For example, sp = (0,0) and
                // st_punto = (10,0) give cp = (5,0) and mDist = 5.
                CommonSet.st_arco.cp.PntSet((CommonSet.st_arco.sp.x + CommonSet.st_punto.x) * 0.5,
                                            (CommonSet.st_arco.sp.y + CommonSet.st_punto.y) * 0.5);
                CommonSet.st_arcconica.ell.cp = CommonSet.st_arco.cp;
                mDist = CadGeo.GeoLength(CommonSet.st_arco.sp.x - CommonSet.st_arco.cp.x,
                                         CommonSet.st_arco.sp.y - CommonSet.st_arco.cp.y);
                // If both ends of the first axis coincide within the precision, there is no centre
                // and no axis direction. In that case the step is rejected.
                if (mDist < mEpsilon)
                {
                    cntCommand.ReportCommand(CommonSet.STR_BADINCOM, false, true, false);
                    n--;
                    return (n);
                }
                //
                CommonSet.st_arcconica.ell.ax = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PIANOXY, CommonSet.st_arco.sp, CommonSet.st_punto);
                // angx stores the angle of the first axis in degrees, measured from the centre to
                // the second point.
                CadGeo.GeoAngleTwoPnt(CAD_ANGLE.CAD_ANG_DEG,
                                      CommonSet.st_arco.cp,
                                      new CAD_PNT2D(CommonSet.st_punto.x, CommonSet.st_punto.y),
                                      ref CommonSet.st_arcconica.ell.angx);
            }
            else if (step_Draw == 3)                                   // calcola circonferenza da tramutare in ellisse.
            {
                // ay is the full length of the second axis. A point 2 units from the centre gives
                // rad = 4. In the circle case, rad is kept as entered.
                if (!mbCircle)
                    CommonSet.st_arco.rad = 2.0 * CadGeo.GeoDistancePntToPnt(CommonSet.st_arco.cp, CommonSet.st_arco.ep);
                //
                CommonSet.st_arcconica.ell.ay = CommonSet.st_arco.rad;
                // A second axis of zero length is rejected in the same way as a bad first axis.
                if (CommonSet.st_arco.rad < mEpsilon)
                {
                    cntCommand.ReportCommand(CommonSet.STR_BADINCOM, false, true, false);
                    n--;
                    return (n);
                }
            }
            // The figure is only finished after step 3. From then on n is -1, so the caller sees
            // the command as done.
            if (n > 2)
            {
                n = -1;
                CommonSet.st_line.p1 = CommonSet.st_arco.sp;                       // crea ellisse
                // If the first axis is the longer one, the axes are swapped. p1 is moved to a
                // point half of ay away from cp, at 90 degrees from the angle between sp and cp.
                // For example, with cp = (5,0), ax = 10 and ay = 4, and an angle of 0, p1 becomes
                // (5,2). ax then holds 4 and ay holds 10.
                if (CommonSet.st_arcconica.ell.ax > CommonSet.st_arcconica.ell.ay)
                {
                    mPnt.PntSet(CommonSet.st_arco.cp);
                    CadGeo.GeoAngleTwoPnt(CAD_PLANE.CAD_PIANOXY, CAD_ANGLE.CAD_ANG_DEG, CommonSet.st_line.p1, mPnt, ref mDist);
                    CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANG_DEG,
                                            mPnt,
                                            CommonSet.st_arcconica.ell.ay * 0.5,
                                            mDist + 90.0,
                                            ref mLine);
                    CommonSet.st_line.p1.PntSet(mLine.p2.x, mLine.p2.y);
                    mDist = CommonSet.st_arcconica.ell.ay;
                    CommonSet.st_arcconica.ell.ay = CommonSet.st_arcconica.ell.ax;
                    CommonSet.st_arcconica.ell.ax = mDist;
                }
                // The text starts with CadStr.STR_COMMA. Each field is written as its code, a
                // comma and a formatted value, and the fields are separated by STR_STYMD. This
                // first group holds the X, Y and Z of p1.
                szInsPars = CadStr.STR_COMMA                            // DXF Point1
                                         + "8121" + CadStr.STR_COMMA + CommonSet.FormattaQuota(CommonSet.st_line.p1.x) + CadStr.STR_STYMD
                                         + "8122" + CadStr.STR_COMMA + CommonSet.FormattaQuota(CommonSet.st_line.p1.y) + CadStr.STR_STYMD
                                         + "8123" + CadStr.STR_COMMA + CommonSet.FormattaQuota(CommonSet.st_line.p1.z);
                //
                mXoff = CommonSet.st_arco.cp.x - CommonSet.st_line.p1.x;                                // DXF Listdata
                mYoff = CommonSet.st_arco.cp.y - CommonSet.st_line.p1.y;
                // Fields 31 and 32 hold the vector from p1 to the centre. In the swap example this
                // is (0,-2).
                szInsPars += CadStr.STR_STYMD
                          + "31" + CadStr.STR_COMMA + CommonSet.FormattaQuota(mXoff) + CadStr.STR_STYMD
                          + "32" + CadStr.STR_COMMA + CommonSet.FormattaQuota(mYoff) + CadStr.STR_STYMD
                          + "34" + CadStr.STR_COMMA + CommonSet.st_arco.sr.ToString() + CadStr.STR_STYMD
                          + "8109" + CommonSet.QUOTA_TRUE;
                //
                szInsPars += CadStr.STR_STYMD + "8043" + CadStr.STR_COMMA + CommonSet.FormattaQuota(CommonSet.st_arcconica.ell.ay);
                // The finished point is kept so that the next command can fill in an omitted X or
                // Y at its step 1.
                CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_line.p1, CadStr.STR_COMMA, 0);
            }
            // Steps 1 and 2 reach this line with n unchanged and szInsPars empty.
            return (n);
        }
        //
        private Int16 TestStepInsertRect(Int16 numSide, Int16 step_Draw, bool bCenter, string bsXYZ, ref string szInsPars) /* test inserimento rettangolo. */
        {
            // The rectangle is built in two steps. In step 1 the first point is stored both as p1
            // and as st_arco.cp. In step 2, if bCenter is false, the second point is the opposite
            // corner. If bCenter is true, the first point is the centre, and the second point is a
            // corner that is mirrored through it.
            string mConnet = bsXYZ;
            szInsPars = string.Empty;                          // stringa da inviare al caddoc
            Int16 n = step_Draw;                             // step del comando
            string mRes = CommonSet.RES_OK;                  // risultato della chiamata
            double mEpsilon = CommonSet.EpsilonQuota();      // precisione
            double mXoff;
            double mYoff;
            double mZoff;
            // variabili di comodo per prelevamento coordinate e composizione stringhe.
            string strX = CommonSet.arrStr[0];
            string strY = CommonSet.arrStr[1];
            string strZ = CommonSet.arrStr[2];
            CAD_PNT3D mPnt = new CAD_PNT3D();
            // estrat le stringhe dal buffer connet nel caso ci fosse un inserimento strutturato.
            if (CommonSet.mbEntryBuild)
            {
                if (mConnet == CadStr.STR_NULL)
                    mConnet = CadStr.STR_RETURN;
                // This uses the same offset rule as the ellipse: fields from 0 on step 1 and from
                // 3 on step 2.
                mRes = CommonSet.ExtractInfoDraw(mConnet, numSide, ref mPnt, (n - 1) * 3);
                //
                switch (step_Draw)
                {
                    case 1:
                        // prelevazione arguments inseriti a coordinate input
                        strX = CommonSet.arrStr[0];
                        strY = CommonSet.arrStr[1];
                        strZ = CommonSet.arrStr[2];
                        // sovrascrive le coordinate per consentire spostamento del vertice con coordinate incomplete
                        CommonSet.st_line.p1 = mPnt;
                        if (string.IsNullOrEmpty(strX))
                        {
                            CommonSet.st_line.p1.x = CommonSet.st_PntPrev.x;
                            CadStr.SbufToOneField(CommonSet.sz_XYprev, CadStr.STR_COMMA, CadStr.STR_NULL, ref strX);
                        }
                        if (string.IsNullOrEmpty(strY))
                        {
                            CommonSet.st_line.p1.y = CommonSet.st_PntPrev.y;
                            CadStr.SbufToOneField(CommonSet.sz_XYprev, CadStr.STR_RETURN, CadStr.STR_NULL, ref strY);
                        }
                        // The first point is also kept as a possible centre for bCenter mode in
                        // step 2.
                        CommonSet.st_arco.cp.PntSet(CommonSet.st_line.p1.x, CommonSet.st_line.p1.y);
                        break;
                    default:
                        strZ = CommonSet.arrStr[5];
                        CommonSet.st_line.p2 = mPnt;
                        // If X or Y of the second point is omitted, it is copied from p1. In
                        // corner mode this makes the width or height zero, so the check below
                        // rejects it.
                        if (string.IsNullOrEmpty(CommonSet.arrStr[3]))
                            CommonSet.st_line.p2.x = CommonSet.st_line.p1.x;
                        if (string.IsNullOrEmpty(CommonSet.arrStr[4]))
                            CommonSet.st_line.p2.y = CommonSet.st_line.p1.y;
                        if (bCenter)
                        {
                            // The entered corner becomes p1, and p2 becomes its mirror through the
                            // centre: p2 = 2·cp − p1. For example, cp = (0,0) and an entered
                            // corner of (4,3) give p1 = (4,3) and p2 = (-4,-3).
                            CommonSet.st_line.p1 = CommonSet.st_line.p2;
                            CommonSet.st_line.p2.PntSet((2.0 * CommonSet.st_arco.cp.x - CommonSet.st_line.p1.x),
                                                        (2.0 * CommonSet.st_arco.cp.y - CommonSet.st_line.p1.y));
                        }
                        break;
                }
            }
            // omesa tutta la discussione.
            else
            {
                // Without structured entry, only the local Z and coordinate text is cleared.
                // st_line keeps the points set earlier.
                switch (step_Draw)
                {
                    case 1:
                        strX = string.Empty;
                        strY = string.Empty;
                        strZ = string.Empty;
                        break;
                    case 2:
                        strZ = string.Empty;
                        break;
                }
            }
            //
            // conferma validità parametri e avvisa dell'errore.
            if (string.IsNullOrEmpty(mRes))
            {
                // This is the same failure path as the ellipse. The caller gets the previous step
                // number back.
                cntCommand.ReportCommand(CommonSet.STR_BADINCOM, false, true, false);
                n--;
                return (n);
            }
            if (step_Draw == 2)
            {
                // Both sides must be at least the precision. A flat or single-point rectangle
                // sends the command back to step 1.
                mXoff = Math.Abs(CommonSet.st_line.p1.x - CommonSet.st_line.p2.x);
                mYoff = Math.Abs(CommonSet.st_line.p1.y - CommonSet.st_line.p2.y);
                if (mXoff < mEpsilon || mYoff < mEpsilon)
                {
                    cntCommand.ReportCommand(CommonSet.STR_BADINCOM, false, true, false);
                    n--;
                    return (n);
                }
            }
            //
            if (n > 1)
            {
                // Two steps are enough, so any call with n above 1 finishes the rectangle.
                n = -1;
                CAD_RECT2D rct = new CAD_RECT2D(CommonSet.st_line.p1.x, CommonSet.st_line.p1.y, CommonSet.st_line.p2.x, CommonSet.st_line.p2.y);
                // mXoff is half the width and mYoff is half the height, both taken from the
                // rectangle's lower and upper bounds. With corners (4,3) and (-4,-3) these are 4
                // and 3.
                mXoff = (rct.UX - rct.LX) * 0.5;
                mYoff = (rct.UY - rct.LY) * 0.5;
                // This is the vertical middle of the rectangle. The reference point written next
                // is on the left edge at mid-height, which is (-4,0) in the example.
                mZoff = rct.LY + mYoff;
                szInsPars = CadStr.STR_COMMA                            // DXF Point1
                                         + "8121" + CadStr.STR_COMMA + CommonSet.FormattaQuota(rct.LX) + CadStr.STR_STYMD
                                         + "8122" + CadStr.STR_COMMA + CommonSet.FormattaQuota(mZoff) + CadStr.STR_STYMD
                                         + "8123" + CadStr.STR_COMMA + CommonSet.FormattaQuota(CommonSet.st_line.p1.z);
                //

                // DXF Listdata
                mZoff = mYoff * 2.0;
                // Field 31 gets half the width. Fields 32 and 8043 both get the full height, which
                // is 4 and 6 in the example.
                szInsPars += CadStr.STR_STYMD
                          + "31" + CadStr.STR_COMMA + CommonSet.FormattaQuota(mXoff) + CadStr.STR_STYMD
                          + "32" + CadStr.STR_COMMA + CommonSet.FormattaQuota(mZoff) + CadStr.STR_STYMD
                          + "8043" + CadStr.STR_COMMA + CommonSet.FormattaQuota(mZoff) + CadStr.STR_STYMD
                          + "34" + CadStr.STR_COMMA + CommonSet.QUOTA_TRUE;
                //
                mZoff = rct.LY + mYoff;
                // mZoff is recomputed because it held the full height. sz_XYprev gets the left
                // mid-height point and then p1's Z, with the Z separated by STR_RETURN.
                CommonSet.sz_XYprev = CommonSet.FormattaQuota(rct.LX) + CadStr.STR_COMMA + CommonSet.FormattaQuota(mZoff) + CadStr.STR_RETURN + CommonSet.FormattaQuota(CommonSet.st_line.p1.z);
            }
            // On step 1, n is returned unchanged and szInsPars is left empty.
            return (n);
        }
    }
}
