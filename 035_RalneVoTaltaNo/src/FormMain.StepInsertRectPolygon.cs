/*
 * Runs two step-by-step insert commands, a rectangle from three points and a regular polygon or
 * star, where each call handles one step_Draw stage. Points parsed from bsXYZ by
 * CommonSet.ExtractInfoDraw are kept in shared CommonSet state (st_line, st_arco, st_piArc,
 * sz_XYprev), which carries values from one call to the next, so the steps must come in order. A
 * failed parse or a degenerate point reports CommonSet.MsgError[2] and returns the step minus one,
 * so the same step is asked again. On success a method returns step_Draw unchanged, except on the
 * last step, where it returns -1, fills szInsPars with "*0+key=value" pairs and stores a default
 * point for the next command in sz_XYprev.
 */
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;

using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
		#region "test General Functions"

        /// <summary>
        /// Rectangle by three points: step 1 takes the base start p1, step 2 the base end p2, and
        /// step 3 a point sp on the opposite side. Returns the step on success, the step minus one
        /// on error, and -1 once step 3 completes.
        /// </summary>
        private short TestStepInsertRect3p(short numSide, short step_Draw, string bsXYZ, ref string szInsPars)
        {
            string bs = bsXYZ;
            szInsPars = string.Empty;
            short step_Insert = step_Draw;

            string szValida = "?";

            double num_Epsilon = CommonSet.EpsilonQuota();
            double dblActualRad = 0;

            string pl = CommonSet.arrStr[0];
            string sx = CommonSet.arrStr[1];
            string sy = CommonSet.arrStr[2];
            string sz = CommonSet.arrStr[3];
            string rx = CommonSet.arrStr[4];
            string ry = CommonSet.arrStr[6];
            string rz = CommonSet.arrStr[7];

            CAD_PNT3D pOut = new CAD_PNT3D();

            if (CommonSet.mbEntryBuild)
            {
                // "?" means nothing was typed, so the origin text is parsed instead and the step
                // can still go on.
                if (bs == "?") bs = "0.0+0.0+0.0";
                // The offset (step_Insert - 1) * 3 picks this step's three-field group: 0, 3 and 6
                // for steps 1 to 3, which matches the arrStr indices tested below.
                szValida = CommonSet.ExtractInfoDraw(bs, numSide, ref pOut, (step_Insert - 1) * 3);

                if (step_Draw == 1)
                {
                    pl = CommonSet.arrStr[0];
                    sx = CommonSet.arrStr[1];
                    sy = CommonSet.arrStr[2];

					CommonSet.st_line.p1 = pOut;

					// An empty field means that coordinate was not typed, so it is taken from the
					// previous point, and the display text is rebuilt from sz_XYprev.
					if (string.IsNullOrEmpty(pl)) { CommonSet.st_line.p1.x = CommonSet.st_PntPrev.x; CadStr.SbufToOneField(CommonSet.sz_XYprev, "+", CommonSet.szSepPnt, ref pl); }
					if (string.IsNullOrEmpty(sx)) { CommonSet.st_line.p1.y = CommonSet.st_PntPrev.y; CadStr.SbufToOneField(CommonSet.sz_XYprev, "*", CommonSet.szSepPnt, ref sx); }
				}
                else if (step_Draw == 2)
                {
                    sz = CommonSet.arrStr[3];
                    rx = CommonSet.arrStr[4];

                    CommonSet.st_line.p2 = pOut;
                    // Empty fields copy p1's coordinate, so typing one value gives an axis-aligned
                    // base. For example, p1=(0,0) with only x=4 typed gives p2=(4,0).
                    if (string.IsNullOrEmpty(sz)) { CommonSet.st_line.p2.x = CommonSet.st_line.p1.x; }
                    if (string.IsNullOrEmpty(rx)) { CommonSet.st_line.p2.y = CommonSet.st_line.p1.y; }

                    // The base midpoint is kept in st_arco.cp, where step 3 uses it as its
                    // fallback coordinate.
                    CommonSet.st_arco.cp.PntSet((CommonSet.st_line.p1.x + CommonSet.st_line.p2.x) * 0.5,
                                                (CommonSet.st_line.p1.y + CommonSet.st_line.p2.y) * 0.5);
                }
                else
                {
                    ry = CommonSet.arrStr[6];
                    rz = CommonSet.arrStr[7];

                    CommonSet.st_arco.sp = pOut;

                    if (string.IsNullOrEmpty(ry)) { CommonSet.st_arco.sp.x = CommonSet.st_arco.cp.x; }
                    if (string.IsNullOrEmpty(rz)) { CommonSet.st_arco.sp.y = CommonSet.st_arco.cp.y; }
                }
            }
            else
            {
                if (step_Draw == 1)
                {
                    pl = "";
                    sx = "";
                    sy = "";
                }
                else if (step_Draw == 2)
                {
                    sz = "";
                    rx = "";
                }
                else if (step_Draw == 3)
                {
                    ry = "";
                    rz = "";
                }
            }

            // An empty szValida means ExtractInfoDraw rejected the input.
            if (!string.IsNullOrEmpty(szValida))
            {
                if (step_Draw == 2)
                {
                    dblActualRad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_XY, CommonSet.st_line.p1, CommonSet.st_line.p2);
                    // A base shorter than the epsilon is rejected, and returning 1 makes the
                    // caller ask for the second point again.
                    if (dblActualRad < num_Epsilon)
                    {
                        cntCommand.ReportCommand(CommonSet.MsgError[2], false, true, false);
                        step_Insert = (short)(step_Insert - 1);
                        return step_Insert;
                    }
                }
                else if (step_Draw == 3)
                {
                    // If sp lies on the base line, the rectangle would have no height, so step 3
                    // is repeated.
                    dblActualRad = CadGeo.GeoDistancePntToLin(CAD_PLANE.CAD_PLANE_XY, CommonSet.st_arco.sp, CommonSet.st_line);
                    if (dblActualRad < num_Epsilon)
                    {
                        cntCommand.ReportCommand(CommonSet.MsgError[2], false, true, false);
                        step_Insert = (short)(step_Insert - 1);
                        return step_Insert;
                    }
                }
            }
            else
            {
                cntCommand.ReportCommand(CommonSet.MsgError[2], false, true, false);
                step_Insert = (short)(step_Insert - 1);
                return step_Insert;
            }

            // The command is complete only after step 3 has passed validation.
            if (step_Insert > 2)
            {
                step_Insert = -1;

                const short keyCenterX = 8121;
                const short keyCenterY = 8122;
                const short keyCenterZ = 8123;
                const short keyInsertX = 31;
                const short keyInsertY = 32;
                const short keySideLength = 8043;
                const short keyAngle = 34;

                CAD_LINE2D w;
                w = new CAD_LINE2D();

                double ang = 0;

                // The base length becomes the side-length output, and the midpoint is recomputed
                // from the final p1 and p2.
                dblActualRad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_XY, CommonSet.st_line.p1, CommonSet.st_line.p2);
                CadGeo.GeoDistancePntToLin(CAD_PLANE.CAD_PLANE_XY, CommonSet.st_arco.sp, CommonSet.st_line);

                CommonSet.st_arco.cp.PntSet((CommonSet.st_line.p1.x + CommonSet.st_line.p2.x) * 0.5, (CommonSet.st_line.p1.y + CommonSet.st_line.p2.y) * 0.5);

                ang = 0;
                CadGeo.GeoAngleLin(CAD_PLANE.CAD_PLANE_XY, 0, CommonSet.st_line, ref ang);
                // The line w starts at sp and runs parallel to the base with the base length. For
                // example, p1=(0,0), p2=(4,0) and sp=(1,3) give ang 0 and w from (1,3) to (5,3).
                CadLine.LinPntLengthAng(0, CommonSet.st_arco.sp, dblActualRad, ang, ref w);
                // PntIntPntLin uses cp and w to overwrite w.p2, and the insertion point is then
                // taken halfway between cp and that point.
                CadPnt.PntIntPntLin(CommonSet.st_arco.cp, w, ref w.p2);
                // Continuing the example, if w.p2 becomes (2,3), then w.p1 is (2,1.5).
                w.p1.PntSet((CommonSet.st_arco.cp.x + w.p2.x) * 0.5, (CommonSet.st_arco.cp.y + w.p2.y) * 0.5);

                // Each value is appended as "*0+" + numeric key + "=" + formatted number, and the
                // pairs are joined with nothing between them.
                szInsPars = "*0+" + keyCenterX.ToString() + "=" + CommonSet.FormattaQuota(CommonSet.st_arco.cp.x);    //coordinata X centro bounding
                szInsPars = szInsPars + "*0+" + keyCenterY.ToString() + "=" + CommonSet.FormattaQuota(CommonSet.st_arco.cp.y);    //coordinata Y centro bounding
                szInsPars = szInsPars + "*0+" + keyCenterZ.ToString() + "=" + CommonSet.FormattaQuota(CommonSet.st_line.p1.z);   //coordinata Z del lato infisso

                // The insertion point is written relative to the base midpoint, so the example
                // gives (0,1.5).
                w.p1.x = w.p1.x - CommonSet.st_arco.cp.x;
                w.p1.y = w.p1.y - CommonSet.st_arco.cp.y;

                szInsPars = szInsPars + "*0+" + keyInsertX.ToString() + "=" + CommonSet.FormattaQuota(w.p1.x);    //coordinata X del punto di inserzione
                szInsPars = szInsPars + "*0+" + keyInsertY.ToString() + "=" + CommonSet.FormattaQuota(w.p1.y);    //coordinata Y del punto di inserzione
                szInsPars = szInsPars + "*0+" + keySideLength.ToString() + "=" + CommonSet.FormattaQuota(dblActualRad);   //lunghezza del lato orizzontale della shape
                // The angle key carries an "_a" suffix before "=", which the other keys do not
                // have.
                szInsPars = szInsPars + "*0+" + keyAngle.ToString() + "_a=" + CommonSet.FormattaQuota(ang);    //angolo di rotazione, relativo al lato inferiore

                // The base midpoint and z are saved as the default previous point for the next
                // command.
                CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_arco.cp, CommonSet.szSepPnt, 0) + CommonSet.szSepVar + CommonSet.FormattaQuota(CommonSet.st_line.p1.z);
            }
            return step_Insert;

        }

		/// <summary>
		/// Polygon or star: step 2 takes the center, step 3 the first vertex or radius, step 4
		/// (stars only) the outer radius, and the final step a rotation angle. Non-star input
		/// finishes after step 4 and star input after step 5.
		/// </summary>
		private short TestStepInsertPoligon(short numSide, short step_Draw, bool isStar, string bsXYZ, ref string szInsPars)
		{
			string bs = bsXYZ;
            szInsPars = string.Empty;
            short step_Insert = step_Draw;

			string szValida = "?";

			double num_Epsilon = CommonSet.EpsilonQuota();
			double dblActualRad = 0;
            double dx = 0;
			double dy = 0;

            // The side count comes from st_punto.x, passes through TestRange with bounds 3 and 99,
            // and is only written to the output.
            int num_poligon = CommonSet.TestRange((int) CommonSet.st_punto.x,3,99);

            string sx = CommonSet.arrStr[3];
            string sy = CommonSet.arrStr[4];
			string rx = CommonSet.arrStr[6];
            string ry = CommonSet.arrStr[7];
            string dx2 = CommonSet.arrStr[9];
            string dy2 = CommonSet.arrStr[10];

			CAD_PNT3D pOut = new CAD_PNT3D();
            CAD_LINE3D w = new CAD_LINE3D();

			if (CommonSet.mbEntryBuild) {
				if (bs=="?") bs="0.0+0.0+0.0";
				// The group offset is 3, 6 or 9 for steps 2, 3 and 4, which matches the arrStr
				// indices read in each branch.
				szValida = CommonSet.ExtractInfoDraw(bs, numSide, ref pOut, (step_Insert - 1) * 3);

				if (step_Draw == 2)
				{
                    sx = CommonSet.arrStr[3];
                    sy = CommonSet.arrStr[4];

                    CommonSet.st_arco.cp.PntSet(pOut.x, pOut.y);

                    if (string.IsNullOrEmpty(sx)) { CommonSet.st_arco.cp.x = CommonSet.st_PntPrev.x; CadStr.SbufToOneField(CommonSet.sz_XYprev, "+", CommonSet.szSepPnt, ref sx); }
                    if (string.IsNullOrEmpty(sy)) { CommonSet.st_arco.cp.y = CommonSet.st_PntPrev.y; CadStr.SbufToOneField(CommonSet.sz_XYprev, "*", CommonSet.szSepPnt, ref sy); }

                    // st_piArc receives a copy of the center.
                    CommonSet.st_piArc.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
				}
                else if (step_Draw == 3)
				{
                    rx = CommonSet.arrStr[6];
                    ry = CommonSet.arrStr[7];

                    // With both coordinates empty, pOut.z is read as a radius and the first vertex
                    // is placed to the right of the center. For example, cp=(10,10) and z=5 give
                    // sp=(15,10).
                    if (string.IsNullOrEmpty(rx) && string.IsNullOrEmpty(ry))
                    {
                        CommonSet.st_arco.rad = pOut.z;
                        CommonSet.st_arco.sp.PntSet(CommonSet.st_arco.cp.x + CommonSet.st_arco.rad, CommonSet.st_arco.cp.y);
                    }
                    else
                    {
                        // When only one coordinate is typed, the missing one is taken from the
                        // center.
                        CommonSet.st_arco.sp.PntSet((string.IsNullOrEmpty(rx) ? CommonSet.st_arco.cp.x : pOut.x), (string.IsNullOrEmpty(ry) ? CommonSet.st_arco.cp.y : pOut.y));
                    }
				}
                else if (step_Draw == 4 & isStar)
				{
                    dx2 = CommonSet.arrStr[9];
                    dy2 = CommonSet.arrStr[10];

                    if (string.IsNullOrEmpty(dx2) && string.IsNullOrEmpty(dy2))
                    {
                        // The outer radius is stored in ep.z, and ep is placed to the right of the
                        // center at that distance.
                        CommonSet.st_arco.ep.z = pOut.z;
                        CommonSet.st_arco.ep.PntSet(CommonSet.st_arco.cp.x + CommonSet.st_arco.ep.z, CommonSet.st_arco.cp.y);
                    }
                    else
                    {
                        CommonSet.st_arco.ep.PntSet((string.IsNullOrEmpty(dx2) ? CommonSet.st_arco.sp.x : pOut.x), (string.IsNullOrEmpty(dy2) ? CommonSet.st_arco.sp.y : pOut.y));
                    }
				}
                else if (step_Draw == 5 || (step_Draw == 4 & !isStar))
				{
                    // In this step pOut.x is the angle. pOut is reused as the center with z set to
                    // 0, so the vertex is rotated about cp at the current radius.
                    double z = pOut.x;
                    pOut.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0);

                    CadLine.LinPntLengthAng(0, pOut, CommonSet.st_arco.rad, z, ref w);

                    CommonSet.st_arco.sp = w.p2;
				}
				
			} else {
                if (step_Draw == 2)
				{
					sx = "";
					sy = "";
				}
                else if (step_Draw == 3)
				{
					rx = "";
                    ry = "";
				}
                else if (step_Draw == 4 & isStar)
				{
					dx2 = "";
                    dy2 = "";
				}
			}

			if (!string.IsNullOrEmpty(szValida))
            {
                if (step_Draw >= 3)
                {
                    // From step 3 onward the radius is recomputed from sp, so it also covers the
                    // typed-point and rotated cases.
                    CommonSet.st_arco.rad = CadGeo.GeoLength(CommonSet.st_arco.sp.x - CommonSet.st_arco.cp.x, CommonSet.st_arco.sp.y - CommonSet.st_arco.cp.y);
                    if (CommonSet.st_arco.rad < num_Epsilon)
                    {
                        cntCommand.ReportCommand(CommonSet.MsgError[2], false, true, false);
                        step_Insert = (short)(step_Insert - 1);
                        return step_Insert;
                    }
                }

                if (step_Draw >= 4 & isStar)
				{
                    // For stars the outer radius is recomputed from ep. At step 5 ep is unchanged,
                    // so the value stays the same.
                    CommonSet.st_arco.ep.z = CadGeo.GeoLength(CommonSet.st_arco.ep.x - CommonSet.st_arco.cp.x, CommonSet.st_arco.ep.y - CommonSet.st_arco.cp.y);
                    if (CommonSet.st_arco.ep.z < num_Epsilon)
                    {
						cntCommand.ReportCommand(CommonSet.MsgError[2], false, true, false);
						step_Insert = (short) (step_Insert - 1);
						return step_Insert;
					}
				}
			} else {
				cntCommand.ReportCommand(CommonSet.MsgError[2], false, true, false);
                step_Insert = (short)(step_Insert - 1);
                return step_Insert;
			}

            // Completion is reached after step 4 for polygons and after step 5 for stars.
            if ((step_Insert > 3 & !isStar) || (step_Insert > 4 & isStar))
			{
				step_Insert = -1;

                const short keyVertexX = 8121;
                const short keyVertexY = 8122;
                const short keyVertexZ = 8123;
                const short keyDeltaX = 31;
                const short keyDeltaY = 32;
                const short keySides = 8109;
                const short keyRadius = 34;
                const short keyStar = 8050;
                const short keyOuterRadius = 8043;

                szInsPars = "*0+" + keyVertexX.ToString() + "=" + CommonSet.FormattaQuota(CommonSet.st_arco.sp.x);   //coordinata X del punto di inserzione, vertice 1
                szInsPars = szInsPars + "*0+" + keyVertexY.ToString() + "=" + CommonSet.FormattaQuota(CommonSet.st_arco.sp.y);   //coordinata Y del punto di inserzione, vertice 1
                szInsPars = szInsPars + "*0+" + keyVertexZ.ToString() + "=" + CommonSet.FormattaQuota(CommonSet.st_arco.sp.z);   //coordinata Z del punto di inserzione, vertice 1

                // The deltas point from the vertex to the center. In the example sp=(15,10) and
                // cp=(10,10) give dx=-5 and dy=0.
                dx = CommonSet.st_arco.cp.x - CommonSet.st_arco.sp.x;
                dy = CommonSet.st_arco.cp.y - CommonSet.st_arco.sp.y;

                szInsPars = szInsPars + "*0+" + keyDeltaX.ToString() + "=" + CommonSet.FormattaQuota(dx);  //deltaX coordinata X centro bounding rispetto alla precedente
                szInsPars = szInsPars + "*0+" + keyDeltaY.ToString() + "=" + CommonSet.FormattaQuota(dy);  //deltaY coordinata Y centro bounding rispetto alla precedente
                szInsPars = szInsPars + "*0+" + keySides.ToString() + "=" + num_poligon.ToString();  //numero di lati del poligono
                // This writes st_arco.rad with plain ToString instead of FormattaQuota, so its
                // number format can differ from the other values.
                szInsPars = szInsPars + "*0+" + keyRadius.ToString() + "=" + CommonSet.st_arco.rad.ToString();   //raggio del bounding del poligono
 

				//Domanda 3400 Aggiunta del raggio del bounding ">" se il poligono è una stella
                if (isStar) {
                    // For stars, keyStar is appended with no "=value", followed directly by the
                    // outer-radius pair.
                    szInsPars = szInsPars + "*0+" + keyStar.ToString() + "*0+" + keyOuterRadius.ToString() + "=" + CommonSet.FormattaQuota(CommonSet.st_arco.ep.z);    //raggio del bounding esterno > 
                }

                // The first vertex becomes the default previous point for the next command.
                CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_arco.sp, CommonSet.szSepVar, 0);
			}

			return step_Insert;
		}

        #endregion
    }
}
