/*
 * Builds an ellipse, elliptical arc or circle one input step at a time, keeping the partial shape
 * in shared CommonSet fields between calls. Each call takes the step number and that step's
 * coordinate text. When entry building is on, it reads the point from the text, then checks the
 * new value. It returns the step unchanged to go on, one less after reporting a rejected input, or
 * -1 once the shape is done. At that point the insert parameters are assembled and the start point
 * is saved for the next command.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Media;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using RalneVo.CadGeos.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadLabel;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : Office2007RibbonForm
	{
		/// <summary>
		/// Steps are 1 centre, 2 major-axis point, 3 minor-axis extent, 4 start angle and 5 end
		/// angle. A circle stops after step 3. szInsPars is filled only on completion.
		/// </summary>
		private short TestStepInsertEllipse(short numSide, short step_Draw, bool bCircle, string bsXYZ, ref string szInsPars)
		{
			// Stays non-empty when entry building is off, so the empty-keyword rejection below can
			// only come from ExtractInfoDraw.
			string szKeyword = clsStrings._GEOMETRY_;

			string inbsXYZ = bsXYZ;
			szInsPars = string.Empty;

			short step = step_Draw;
			double eps = CommonSet.EpsilonQuota();
			double dA = .0, dV = .0, dH = .0, dX = .0;
			// Slots 0-1, 3-4 and 6-7 hold the typed x/y of the centre, first point and second
			// point, matching the offset passed to ExtractInfoDraw.
			string sxp = CommonSet.arrStr[0];
			string syp = CommonSet.arrStr[1];
			string sx1p = CommonSet.arrStr[3];
			string sy1p = CommonSet.arrStr[4];
			string sx2p = CommonSet.arrStr[6];
			string sy2p = CommonSet.arrStr[7];
			CAD_PNT3D pp = new CAD_PNT3D();
			CAD_PNT2D p2 = new CAD_PNT2D();
			CAD_LINE3D lp = new CAD_LINE3D();

			if (CommonSet.mbEntryBuild)
			{
				// An empty coordinate text is replaced by the initial one before parsing.
				if (inbsXYZ == clsNumbers.emptyXYZ)
					inbsXYZ = clsNumbers.initalXYZ;
				// The offset (step_Draw - 1) * 3 makes steps 1, 2 and 3 read slots 0, 3 and 6.
				// Steps 4 and 5 use only pp.x, as an angle.
				szKeyword = CommonSet.ExtractInfoDraw(inbsXYZ, numSide, ref pp, ((step_Draw - 1) * 3));

				if (step_Draw == 1)						// inizia centro
				{
					sxp = CommonSet.arrStr[0];
					syp = CommonSet.arrStr[1];

					CommonSet.st_arco.cp.PntSet(pp.x, pp.y);

					// A blank x or y falls back to the previous point, and its text is recovered
					// from sz_XYprev so the output can repeat it.
					if (string.IsNullOrEmpty(sxp))
					{
						CommonSet.st_arco.cp.x = CommonSet.st_PntPrev.x;
						CadStr.SbufToOneField(CommonSet.sz_XYprev, clsNumbers.XKey, clsNumbers.sX, ref sxp);
					}
					if (string.IsNullOrEmpty(syp))
					{
						CommonSet.st_arco.cp.y = CommonSet.st_PntPrev.y;
						CadStr.SbufToOneField(CommonSet.sz_XYprev, clsNumbers.YKey, clsNumbers.sX, ref syp);
					}
					CommonSet.st_arco.sr = 0;
				}
				else if (step_Draw == 2)				// 1-a coordinata
				{
					sx1p = CommonSet.arrStr[3];
					sy1p = CommonSet.arrStr[4];
					// Each blank coordinate of the point takes the centre's value.
					CommonSet.st_arco.sp.PntSet(
						string.IsNullOrEmpty(sx1p) ? CommonSet.st_arco.cp.x : pp.x,
						string.IsNullOrEmpty(sy1p) ? CommonSet.st_arco.cp.y : pp.y
						);
					// Both axis points are kept at z = 0.
					CommonSet.st_arco.sp.z = CommonSet.st_arco.ep.z = .0;
				}
				else if (step_Draw == 3)
				{
					sx2p = CommonSet.arrStr[6];
					sy2p = CommonSet.arrStr[7];
					CommonSet.st_arco.ep.PntSet(
						string.IsNullOrEmpty(sx2p) ? CommonSet.st_arco.cp.x : pp.x,
						string.IsNullOrEmpty(sy2p) ? CommonSet.st_arco.cp.y : pp.y
						);
					CommonSet.st_arco.ep.z = CommonSet.st_arco.sp.z;

					if (string.IsNullOrEmpty(sx2p) && string.IsNullOrEmpty(sy2p))	// qui viene specificata la quota del raggio perpendicolare al primo punto
					{
						// With both fields blank, pp.z is the full minor axis and the point is
						// placed half of it from the centre, at 90 degrees to the first point's
						// direction; rad 6 puts it 3 units away.
						CommonSet.st_arco.rad = pp.z;
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE._DEG, CommonSet.st_arco.cp, new CAD_PNT2D(CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y), ref dA);
						pp.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0);
						CadLine.LinPntLengthAng(CAD_ANGLE._DEG, pp, CommonSet.st_arco.rad * .5, dA+90, ref lp);
						CommonSet.st_arco.ep = lp.p2;
					}
					else
						CommonSet.st_arco.ep.PntSet(
							string.IsNullOrEmpty(sx2p) ? CommonSet.st_arco.cp.x : pp.x,
							string.IsNullOrEmpty(sy2p) ? CommonSet.st_arco.cp.y : pp.y
							);
				}
				else if (step_Draw == 4)
				{
					dA = pp.x;

					pp.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0);
					// The typed angle in degrees is marked by a point 100 units from the centre.
					// Only its direction is used later.
					CadLine.LinPntLengthAng(CAD_ANGLE._DEG, pp, 100, dA, ref lp);
					CommonSet.st_line.p1 = lp.p2;
				}
				else if (step_Draw == 5)
				{
					dA = pp.x;

					pp.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0);
					CadLine.LinPntLengthAng(CAD_ANGLE._DEG, pp, 100, dA, ref lp);
					CommonSet.st_line.p2 = lp.p2;
				}
			}
			else
			{
				// Without entry building, no typed text is kept for the current point.
				if (step_Draw == 1)          sxp     = syp     = string.Empty;
				else if (step_Draw == 2)     sx1p    = sy1p    = string.Empty;
				else if (step_Draw == 3)     sx2p    = sy2p    = string.Empty;
			}
			if (string.IsNullOrEmpty(szKeyword))
			{
				cntCommand.ReportCommand(clsStrings._ADD_GEOM_ELLIPSE_, false, true, false);
				// A rejected step returns one less than step_Draw and leaves szInsPars empty.
				step--;
				return step;
			}

			if (step_Draw == 1)
			{
				// Step 1 resets the conic settings and sr on both shapes.
				CommonSet.st_arcconica.ell.rad = 8;
				CommonSet.st_arcconica.ell.tipo = 0;
				CommonSet.st_arcconica.ell.angType = CAD_ANGLE._DEG;
				CommonSet.st_arco.sr = CommonSet.st_arcconica.sr = 0;
			}
			else if (step_Draw == 2)	// asse maggiore
			{
				dA = CadGeo.GeoLength(CommonSet.st_arco.sp.x - CommonSet.st_arco.cp.x, CommonSet.st_arco.sp.y - CommonSet.st_arco.cp.y);
				// A first point on the centre gives no axis direction, so it is rejected.
				if (dA < eps)
				{
					cntCommand.ReportCommand(clsStrings._ADD_GEOM_ELLIPSE_, false, true, false);
					step--;
					return step;
				}
				else
					CommonSet.st_arco.ep.PntSet(
						CommonSet.st_arco.cp.x + (CommonSet.st_arco.cp.x - CommonSet.st_arco.sp.x),
						CommonSet.st_arco.cp.y + (CommonSet.st_arco.cp.y - CommonSet.st_arco.sp.y)
						);
				// ep mirrors the first point through the centre and ax is the full major axis.
				// Centre (0,0) and point (3,4) give dA 5, ep (-3,-4) and ax 10.
				CommonSet.st_arcconica.ell.ax = dA * 2;
			}
			else if (step_Draw == 3)	// distanza dall'asse di rotazione
			{
				// dV, dH and dX are the coefficients of the line through the first point and the
				// centre, so dA is that line's equation at the second point.
				dV = CommonSet.st_arco.sp.y - CommonSet.st_arco.cp.y;
				dH = CommonSet.st_arco.cp.x - CommonSet.st_arco.sp.x;
				dX = CommonSet.st_arco.sp.x * CommonSet.st_arco.cp.y - CommonSet.st_arco.sp.y * CommonSet.st_arco.cp.x;
				dA = dV * CommonSet.st_arco.ep.x + dH * CommonSet.st_arco.ep.y + dX;
				CommonSet.st_arco.rad = .0;
				// rad is twice the perpendicular distance, the full minor axis. Centre (0,0),
				// first point (5,0) and second (1,2) give dA -10, length 5 and rad 4.
				if (((dH * dH) + (dV * dV)) >= eps)
					CommonSet.st_arco.rad = (2 * Math.Abs(dA)) / CadGeo.GeoLength(dH, dV);
				if (CommonSet.st_arco.rad < eps)
				{
					cntCommand.ReportCommand(clsStrings._ADD_GEOM_ELLIPSE_, false, true, false);
					step--;
					return step;
				}
			}
			else if (step_Draw == 4)	// angolo iniziale
			{
				// An angle mark on the centre has no direction, so it is rejected.
				dA = CadGeo.GeoLength(CommonSet.st_line.p1.x - CommonSet.st_arco.cp.x, CommonSet.st_line.p1.y - CommonSet.st_arco.cp.y);
				if (dA < eps)
				{
					cntCommand.ReportCommand(clsStrings._ADD_GEOM_ELLIPSE_, false, true, false);
					step--;
					return step;
				}
			}
			else if (step_Draw == 5)	// angolo finale
			{
				dA = CadGeo.GeoLength(CommonSet.st_line.p2.x - CommonSet.st_arco.cp.x, CommonSet.st_line.p2.y - CommonSet.st_arco.cp.y);
				if (dA < eps)
				{
					cntCommand.ReportCommand(clsStrings._ADD_GEOM_ELLIPSE_, false, true, false);
					step--;
					return step;
				}
				// The last step copies the centre, minor axis and sr into the conic.
				CommonSet.st_arcconica.ell.cp = CommonSet.st_arco.cp;
				CommonSet.st_arcconica.ell.ay = CommonSet.st_arco.rad;
				CommonSet.st_arcconica.sr = CommonSet.st_arco.sr;

				// The axis angle is measured toward the first point, which lies on the major axis.
				dH = CommonSet.st_arco.sp.x;
				dV = CommonSet.st_arco.sp.y;
				CadGeo.GeoAngleTwoPnt(CAD_ANGLE._DEG, CommonSet.st_arco.cp, new CAD_PNT2D(dH, dV), ref CommonSet.st_arcconica.ell.angx);

				// The start angle is stored and the start point moves from its 100-unit mark onto
				// the ellipse at that angle.
				CadGeo.GeoAngleTwoPnt(CAD_ANGLE._DEG, CommonSet.st_arco.cp, new CAD_PNT2D(CommonSet.st_line.p1.x, CommonSet.st_line.p1.y), ref dA);
				CommonSet.st_arcconica.angI = dA;
				CadPoli.ConicaPntAng(CAD_ANGLE._DEG, CommonSet.st_arcconica.ell, dA, ref p2);
				CommonSet.st_line.p1.PntSet(p2.x, p2.y);

				CadGeo.GeoAngleTwoPnt(CAD_ANGLE._DEG, CommonSet.st_arco.cp, new CAD_PNT2D(CommonSet.st_line.p2.x, CommonSet.st_line.p2.y), ref dA);
				// For the end only the angle is stored; p2 stays at its mark.
				CommonSet.st_arcconica.angO = dA;
			}

			// A circle finishes after step 3 (its minor axis), and an ellipse or arc after step 5.
			// Note that && binds tighter than ||.
			if (!bCircle && step_Draw > 4 || bCircle && step_Draw > 2)
			{
				step = -1;
				if (bCircle)
				{
					CommonSet.st_line.p1 = CommonSet.st_arco.sp;
					// For a circle, when ax exceeds ay, the start point moves to half ay from the
					// centre at 90 degrees to the sp-centre direction. The values are then swapped
					// so ay holds the larger.
					if (CommonSet.st_arcconica.ell.ax > CommonSet.st_arcconica.ell.ay)
					{
						pp.PntSet(CommonSet.st_arco.cp);
						CadGeo.GeoAngleTwoPnt(CAD_PLANE._PLN_XY, CAD_ANGLE._DEG, CommonSet.st_line.p1, pp, ref dA);
						CadLine.LinPntLengthAng(CAD_ANGLE._DEG, pp, CommonSet.st_arcconica.ell.ay * .5, dA + 90, ref lp);
						CommonSet.st_line.p1.x = lp.p2.x; CommonSet.st_line.p1.y = lp.p2.y;

						CommonSet.Swap(ref CommonSet.st_arcconica.ell.ay, ref CommonSet.st_arcconica.ell.ax);
					}
				}
				// Each field is a code, the _Z_1_ separator and a formatted value, and fields are
				// joined by _Z_2_C; the start point's x, y and z come first.
				szInsPars =     clsStrings._Z_00 +
								"8121" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_line.p1.x) +
								clsStrings._Z_2_C +
								"8122" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_line.p1.y) +
								clsStrings._Z_2_C +
								"8123" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_line.p1.z);

				dH = CommonSet.st_arco.cp.x - CommonSet.st_line.p1.x;
				dV = CommonSet.st_arco.cp.y - CommonSet.st_line.p1.y;
				// Codes 31 and 32 give the centre relative to the start point, unless text was
				// typed, which is written marked with _STR_. Centre (10,0) and start (4,0) give 6
				// and 0.
				szInsPars +=    clsStrings._Z_2_C 
								+ "31" + clsStrings._Z_1_ + (string.IsNullOrEmpty(sxp)? CommonSet.FormattaQuota(dH): clsStrings._STR_ + sxp) + clsStrings._Z_2_C
								+ "32" + clsStrings._Z_1_ + (string.IsNullOrEmpty(syp)? CommonSet.FormattaQuota(dV): clsStrings._STR_ + syp) + clsStrings._Z_2_C
								+ "34" + clsStrings._Z_1_ + CommonSet.st_arco.sr + clsStrings._Z_2_C
								+ "8109" + clsStrings._Z_9PRIME_;

				// A circle writes only the larger axis under 8043. Otherwise both axes, the axis
				// angle and the end angle are written, and the start angle enters only through the
				// start point.
				if (bCircle)
					szInsPars += clsStrings._Z_2_C +
						"8043" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_arcconica.ell.ay);
				else
					szInsPars += clsStrings._Z_2_C +
						"8043" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_arcconica.ell.ax) +
								clsStrings._Z_2_C +
						"8046" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_arcconica.ell.angx) +
								clsStrings._Z_2_C +
						"8042" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_arcconica.ell.ay) +
								clsStrings._Z_2_C +
						"8044" +
								clsStrings._Z_1_ +
								CommonSet.FormattaQuota(CommonSet.st_arcconica.angO);

				// The start point becomes sz_XYprev, which step 1 of a later call reads when a
				// centre coordinate is blank.
				CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_line.p1, szKeyword);
			}
			return step;
		}
	}
}
