/*
 * Handles one step of entering a three-point arc: the start point, a point on the arc, then the
 * end point, with all three kept in shared CommonSet state between calls. Each call reads the
 * coordinates for its step from typed or clicked input and fills empty fields from the point
 * before it. It then checks the geometry in the XY plane and returns the step reached, or one less
 * on error. With a tangent snap active, the step count shifts by one and the middle point is
 * computed from the snap angle. Once three points are known it builds the insertion string and
 * stores the setup and last points for the next element.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Tao.Platform.Windows;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using System.Drawing.Printing;
using DevComponents.Editors;
using System.Xml.Serialization;
using DevComponents.AdvTree;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.DxfLibrary.v2;

using RalneVo.CadSquare;

using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadDataWork.v2;
using DevComponents.AdvTree.Display;

#endregion

namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
        #region TestStepInsertArc3P
        /// <summary>LanleRioEmb.TestStepInsertArc
        ///     Test del blocco di richieste per un arco con 3 punti.
        /// </summary>
        /// <param name="numSide">Lato (per coordinate PIX).</param>
        /// <param name="step_Draw">Eventuali step avanzati.</param>
        /// <param name="bContPre">True per continuazione pre.</param>
        /// <param name="bCloseIni">Se chiude setup a True.</param>
        /// <param name="bsXYZ">Eventuali coordinate di inserimento. PIX...</param>
        /// <param name="szInsPars">Restituisce stringa di inserimento.</param>
        /// <returns>Step raggiunto.</returns>
        private short TestStepInsertArc3P(Int16 numSide, Int16 step_Draw, bool bContPre,
            bool bCloseIni, string bsXYZ, out string szInsPars)
        {
            string mbsXYZ;
            mbsXYZ = bsXYZ;

            szInsPars = string.Empty;
            // step is the value returned: unchanged when more input is needed, one less after any
            // error (step_Draw 2 returns 1), one higher when the tangent snap supplies the middle
            // point, and -1 once the arc is emitted.
            Int16 step = step_Draw;
            //
            string bsExtra = string.Empty;
            // Tolerance below which two points count as coincident and a change in Z is ignored.
            double dTol = CommonSet.EpsilonQuota();
            //
            //	0 = X	1 = Y	2 = Z	
            //	3 = Xcp 4 = Ycp 5 = Zcp 	
            //	6 = Xfin 7 = Yfin 8 = Zfin 

            string sfX1 = CommonSet.arrStr[0];
            string sfY1 = CommonSet.arrStr[1];
            string sfZ1 = CommonSet.arrStr[2];
            // Field texts for the three points, indexed as in the table above; an empty text means
            // the coordinate was not given and is filled in later.
            string sfX2 = CommonSet.arrStr[3];
            string sfY2 = CommonSet.arrStr[4];
            string sfZ2 = CommonSet.arrStr[5];
            string sfX3 = CommonSet.arrStr[6];
            string sfY3 = CommonSet.arrStr[7];
            string sfZ3 = CommonSet.arrStr[8];
            //
            Int16 step_All = step_Draw;
            // With a tangent snap the middle point is never entered, so the input counter runs one
            // ahead of step_Draw: step_Draw 2 is handled as the third point.
            if (CommonSet.mSnapTgLav)
                step_All = (Int16)(step_All + 1);

            CAD_PNT3D wpnt = new CAD_PNT3D();

            // Typed or clicked entry: the input is parsed into wpnt, and the point that this step
            // sets is chosen.
            if (CommonSet.mbEntryBuild)
            {
                // vengono da click su video ...
                if (mbsXYZ == "PIX")
                    mbsXYZ = "0,0,0";

                // The offset (step_All - 1) * 3 selects the arrStr slots for this point: 0, 3 or
                // 6, matching the table above. bsExtra is checked below for an X or a Y.
                bsExtra = CommonSet.ExtractInfoDraw(mbsXYZ, numSide, 
                    ref wpnt, (Int16)((step_All - 1) * 3));

                if (step_All == 1)
                {
                    sfX1 = CommonSet.arrStr[0];
                    sfY1 = CommonSet.arrStr[1];
                    sfZ1 = CommonSet.arrStr[2];

                    // Start point; any coordinate left empty is taken from the previous element's
                    // end point, both as a number and as the text tagged @, $ or ° in sz_XYprev.
                    CommonSet.st_arco.sp = wpnt;

                    if (string.IsNullOrEmpty(sfX1))
                    {
                        CommonSet.st_arco.sp.x = CommonSet.st_PntPrev.x;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, "@", ";,", ref sfX1);
                    }
                    if (string.IsNullOrEmpty(sfY1))
                    {
                        CommonSet.st_arco.sp.y = CommonSet.st_PntPrev.y;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, "$", ";,", ref sfY1);
                    }
                    if (string.IsNullOrEmpty(sfZ1))
                    {
                        CommonSet.st_arco.sp.z = CommonSet.st_PntPrev.z;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, "°", ";,", ref sfZ1);
                    }
                }
                else
                if (step_All == 2)
                {
                    sfX2 = CommonSet.arrStr[3];
                    sfY2 = CommonSet.arrStr[4];
                    sfZ2 = CommonSet.arrStr[5];

                    // Middle point; missing coordinates copy those of the start point.
                    CommonSet.st_piArc = wpnt;

                    if (string.IsNullOrEmpty(sfX2))
                    {
                        CommonSet.st_piArc.x = CommonSet.st_arco.sp.x;
                        sfX2 = sfX1;
                    }
                    if (string.IsNullOrEmpty(sfY2))
                    {
                        CommonSet.st_piArc.y = CommonSet.st_arco.sp.y;
                        sfY2 = sfY1;
                    }
                    if (string.IsNullOrEmpty(sfZ2))
                    {
                        CommonSet.st_piArc.z = CommonSet.st_arco.sp.z;
                        sfZ2 = sfZ1;
                    }
                }
                else
                {
                    sfX3 = CommonSet.arrStr[6];
                    sfY3 = CommonSet.arrStr[7];
                    sfZ3 = CommonSet.arrStr[8];

                    // End point, reached for step_All 3 or more; missing coordinates copy those of
                    // the middle point.
                    CommonSet.st_arco.ep = wpnt;

                    if (string.IsNullOrEmpty(sfX3))
                    {
                        CommonSet.st_arco.ep.x = CommonSet.st_piArc.x;
                        sfX3 = sfX2;
                    }
                    if (string.IsNullOrEmpty(sfY3))
                    {
                        CommonSet.st_arco.ep.y = CommonSet.st_piArc.y;
                        sfY3 = sfY2;
                    }
                    if (string.IsNullOrEmpty(sfZ3))
                    {
                        CommonSet.st_arco.ep.z = CommonSet.st_piArc.z;
                        sfZ3 = sfZ2;
                    }
                }
            }
            else
            {
                // Without entry build, the texts of the current step are cleared and bsExtra stays
                // empty, so the check below reports an error and returns one step back.
                if (step_All == 1)
                {
                    sfX1 = string.Empty;
                    sfY1 = string.Empty;
                    sfZ1 = string.Empty;
                }
                if (step_All == 2)
                {
                    sfX2 = string.Empty;
                    sfY2 = string.Empty;
                    sfZ2 = string.Empty;
                }
                if (step_All == 3)
                {
                    sfX3 = string.Empty;
                    sfY3 = string.Empty;
                    sfZ3 = string.Empty;
                }

            } // if (CommonSet.mbEntryBuild)

            // At least an X or a Y must be present in bsExtra; otherwise the step is rejected.
            if (bsExtra.IndexOf('X') >= 0 || bsExtra.IndexOf('Y') >= 0)
            {
                // Continuing from the previous element overrides the start point with st_PntPrev
                // and its saved texts.
                if (bContPre)
                {
                    // continua da prev ....
                    CommonSet.st_arco.sp = CommonSet.st_PntPrev;
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, "@", ";,", ref sfX1);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, "$", ";,", ref sfY1);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev, "°", ";,", ref sfZ1);
                }
                else if (step_All == 2)
                {
                    // calcolo raggio arco ....
                    CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(
                        CAD_PLANE.CAD_PLANE_XY,
                        CommonSet.st_arco.sp, CommonSet.st_piArc
                        );

                    // The start-to-middle distance in XY is stored as the radius; a value under
                    // the tolerance means the two points coincide, so the step is rejected.
                    if (CommonSet.st_arco.rad < dTol)
                    {
                        cntCommand.ReportCommand(Properties.Resources.PrinefenCommand_ERROR_PRINEFEN, false, true, false);
                        return --step;
                    }
                }
                else if (step_All == 3)
                {
                    // se ho snappato tangenza .....
                    if (CommonSet.mSnapTgLav)
                    {
                        // With a tangent snap, the middle point from the input is discarded and
                        // rebuilt below from the tangent direction; its texts are cleared so that
                        // formatted values are written later.
                        CommonSet.st_piArc = CommonSet.st_arco.sp;
                        sfX2 = string.Empty;
                        sfY2 = string.Empty;
                        sfZ2 = string.Empty;
                    }

                    // se chiudo il cerchio ....
                    if (bCloseIni)
                    {
                        // Closing moves the end point back to the setup point saved when the
                        // chain's setup record was written.
                        CommonSet.st_arco.ep = CommonSet.st_PntSetup;
                        CadStr.SbufToOneField(CommonSet.sz_XYsetup, "@", ",", ref sfX3);
                        CadStr.SbufToOneField(CommonSet.sz_XYsetup, "$", ",", ref sfY3);
                        CadStr.SbufToOneField(CommonSet.sz_XYsetup, "°", ",", ref sfZ3);
                    }

                    // A start and end that coincide in XY cannot define the arc.
                    if (
                        (CadGeo.GeoDistancePntToPnt(
                            CAD_PLANE.CAD_PLANE_XY, 
                            CommonSet.st_arco.sp, CommonSet.st_arco.ep) < dTol)
                        )
                    {
                        cntCommand.ReportCommand(Properties.Resources.PrinefenCommand_ERROR_PRINEFEN, false, true, false);
                        return --step;
                    }

                    // Risolve creando un punto intermedio all'arco se non è task LAV INT !!!
                    if (CommonSet.mSnapTgLav)
                    {
                        // Trova Punto intermedio dell'arco.
                        CAD_LINE3D cRetLine = new CAD_LINE3D();
                        CAD_ARC3D cRetArc = new CAD_ARC3D();

                        // Builds a line of length 10000 from the start point at the snap angle
                        // plus 180, then swaps its endpoints to reverse its direction before
                        // ArcOutLinPnt looks for an arc from that line through the end point.
                        CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANGLE_XYrad, CommonSet.st_arco.sp,
                            10000, CommonSet.mSnapAngTg + 180, ref cRetLine);

                        wpnt = cRetLine.p1;
                        cRetLine.p1 = cRetLine.p2;
                        cRetLine.p2 = wpnt;

                        int iTrovati = CadArc.ArcOutLinPnt(cRetLine,
                            CommonSet.st_arco.ep, ref cRetArc);
                        if (iTrovati > 0)
                        {
                            // The arc's midpoint becomes the middle point, and step rises by one
                            // because that point was never entered.
                            CadPnt.PntMidArc(cRetArc, ref CommonSet.st_piArc);
                            step++;
                        }
                        else
                        {
                            cntCommand.ReportCommand(Properties.Resources.PrinefenCommand_ERROR_PRINEFEN, false, true, false);
                            return --step;
                        }
                    }
                    else
                        if (CadGeo.GeoDistancePntToPnt(
                            CAD_PLANE.CAD_PLANE_XY, CommonSet.st_piArc, CommonSet.st_arco.ep) < dTol)
                        {
                            // Without a snap, the middle and end points must differ in XY.
                            cntCommand.ReportCommand(Properties.Resources.PrinefenCommand_ERROR_PRINEFEN, false, true, false);
                            return --step;
                        }

                } // else ....
            }
            else
            {
                cntCommand.ReportCommand(Properties.Resources.PrinefenCommand_ERROR_PRINEFEN, false, true, false);
                return --step;
            }

            // PRONTO PER ARCO
            if (step > 2)
            {
                // inserisco un arco ...
                step = -1;

                //
                if (!CommonSet.modo_Draw || (CommonSet.modo_Draw && CommonSet.bFirst_Draw))
                {
                    // The setup prefix is written only when a chain starts: outside draw mode or
                    // on its first element, and when linking is not possible or this is not the
                    // first link. It also records the setup point that a later close returns to.
                    if (!CommonSet.bFirst_Link || !CommonSet.bCan_Link)
                    {
                        if (string.IsNullOrEmpty(sfX1))
                            sfX1 = CommonSet.FormattaQuota(CommonSet.st_arco.sp.x);
                        if (string.IsNullOrEmpty(sfY1))
                            sfY1 = CommonSet.FormattaQuota(CommonSet.st_arco.sp.y);
                        if (string.IsNullOrEmpty(sfZ1))
                            sfZ1 = CommonSet.FormattaQuota(CommonSet.st_arco.sp.z);

                        // Setup record: the function code after "!", then each start coordinate as
                        // a "$" code followed by its text, with semicolons between them.
                        szInsPars = "!" + ((Int16)TPAFUNCTION.TPAFUNCTION_SETUP).ToString() +
                             ";$" + ((Int16)8121).ToString() + ";" + sfX1 +
                             ";$" + ((Int16)8122).ToString() + ";" + sfY1 +
                             ";$" + ((Int16)8123).ToString() + ";" + sfZ1;

                        CommonSet.bFirst_Link = false;
                        CommonSet.st_PntSetup = CommonSet.st_arco.sp;
                        CommonSet.sz_XYsetup = "@" + sfX1 + ",$" + sfY1 + ",°" + sfZ1;
                    } // if (!CommonSet.bFirst_Link ......

                } // if (!CommonSet.modo_Draw ......

                //
                if (string.IsNullOrEmpty(sfX3))
                    sfX3 = CommonSet.FormattaQuota(CommonSet.st_arco.ep.x);
                // Coordinates that are still empty are formatted from the computed points, so
                // every written field has a value.
                if (string.IsNullOrEmpty(sfY3))
                    sfY3 = CommonSet.FormattaQuota(CommonSet.st_arco.ep.y);
                if (string.IsNullOrEmpty(sfZ3))
                    sfZ3 = CommonSet.FormattaQuota(CommonSet.st_arco.ep.z);
                //
                szInsPars += ";" + ((Int16)1).ToString() +
                     ";" + sfX3 +
                     ";" + ((Int16)2).ToString() +
                     ";" + sfY3;
                // The Z pair is appended only when the arc changes height by at least the
                // tolerance. For example, texts 10 and 0 with equal Z add ";1;10;2;0" and nothing
                // more.
                if (Math.Abs(CommonSet.st_arco.sp.z - CommonSet.st_arco.ep.z) >= dTol)
                    szInsPars += ";" + ((Int16)3).ToString() +
                         ";" + sfZ3;
                //
                if (string.IsNullOrEmpty(sfX2))
                    sfX2 = CommonSet.FormattaQuota(CommonSet.st_piArc.x);
                if (string.IsNullOrEmpty(sfY2))
                    sfY2 = CommonSet.FormattaQuota(CommonSet.st_piArc.y);
                // Middle point pairs end the string; only its X and Y are written.
                szInsPars += ";" + ((Int16)8020).ToString() +
                    ";" + sfX2 + ";" + ((Int16)8021).ToString() +
                    ";" + sfY2;
                // Salvo ultimo punto caricato (indipendente da 3D).
                CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_arco.ep, CadStr.SEPAR_COMMA, 0);
                // sz_XYprev holds the end point twice: as formatted numbers, then as the tagged
                // texts after the semicolon, which the first step of the next element reads back.
                CommonSet.sz_XYprev += ";@" + sfX3 + ",$" + sfY3 + ",°" + sfZ3;
            } // if (step > 2)

            // Returns -1 after insertion, otherwise the step to continue from.
            return step;
        }
        #endregion

    }
}
