/*
 * Turn step-by-step coordinate entry into the parameter string used to insert an arc or a circle.
 * Each method is called once per drawing step, with the current step number. Each call reads the
 * entered values for that step into the shared CommonSet.st_arco record and checks them. It
 * returns the same step to continue, the step minus one to repeat it after an error, or -1 once
 * szInsPars holds the finished "2,code,value" list.
 */
using System;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm{
		#region private short TestStepInsertArc(short numSide, short step_Draw, bool bCircle, string bsXYZ, ref string szInsPars)
		/// <summary>
		/// Builds a three-point arc from a center, a start and an end, or a circle from a center
		/// and one start point. Step 1 sets the center, step 2 the start point and radius, and
		/// steps 3 and 4 place the start and end points on that radius.
		/// </summary>
		private short TestStepInsertArc(short numSide, short step_Draw, bool bCircle, string bsXYZ, ref string szInsPars) {
			string sSerie = bsXYZ;
			szInsPars = string.Empty;
			short istep = step_Draw;
			// sRes only needs to be non-empty. When entry is not active it keeps this text and
			// validation passes, and when entry is active it is replaced by the result of
			// ExtractInfoDraw.
			string sRes = "S/F=Errori inserimento coordinate!!!";
			string sErr = "ERR=Errori inserimento coordinate!!!";
			double dRateQuota = CommonSet.EpsilonQuota();
			double dx = 0;
			double d1 = 0, d2 = 0;

			// testo generico
			string sX = CommonSet.arrStr[0];
			string sY = CommonSet.arrStr[1];

			// definisco le stringhe per il testo degli arc
			string sRc = CommonSet.arrStr[3];
			string sRe = CommonSet.arrStr[4];
			string sSr = CommonSet.arrStr[5];

			CAD_PNT3D st;
			st = new CAD_PNT3D();

			CAD_LINE3D r3;
			r3 = new CAD_LINE3D();

			if (CommonSet.mbEntryBuild) {
				if (sSerie == "S") sSerie = "F";
				// The offset (istep - 1) * 3 picks the field group for this step. For example,
				// step 1 reads from 0, step 2 from 3 and step 3 from 6.
				sRes = CommonSet.ExtractInfoDraw(sSerie, numSide, ref st, ((istep - 1) * 3));

				if (step_Draw == 1) {
					sX = CommonSet.arrStr[0];
					sY = CommonSet.arrStr[1];
					CommonSet.st_arco.cp.PntSet(st.x, st.y);
					// An empty X or Y text reuses the previous point's coordinate and copies its
					// text field from sz_XYprev, so the later output keeps the previous reference.
					if (string.IsNullOrEmpty(sX)) {
						CommonSet.st_arco.cp.x = CommonSet.st_PntPrev.x;
						RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
							, LnXSep, CommonSet.sSep, ref sX);
					}
					if (string.IsNullOrEmpty(sY)) {
						CommonSet.st_arco.cp.y = CommonSet.st_PntPrev.y;
						RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
							, LnYSep, CommonSet.sSep, ref sY);
					}
				}
				else if (step_Draw == 2) {
					sRc = CommonSet.arrStr[3];
					sRe = CommonSet.arrStr[4];
					sSr = CommonSet.arrStr[5];
					// With neither start coordinate typed, st.z is taken as a radius and the start
					// point is placed at that distance along +X from the center.
					if (string.IsNullOrEmpty(sRc) && string.IsNullOrEmpty(sRe)) {
						CommonSet.st_arco.rad = st.z;
						CommonSet.st_arco.sp.PntSet(CommonSet.st_arco.cp.x + CommonSet.st_arco.rad, CommonSet.st_arco.cp.y);
					}
					else
						CommonSet.st_arco.sp.PntSet((string.IsNullOrEmpty(sRc) ? CommonSet.st_arco.cp.x : st.x)
							, (string.IsNullOrEmpty(sRe) ? CommonSet.st_arco.cp.y : st.y));
				}
				else {
					// The entered st.x is passed with the stored radius to build a line from the
					// center, and its end point p2 becomes the point on the arc.
					dx = st.x;
					st.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0);
					CadGeos.v2.CadLine.LinPntLengthAng(CadGeos.v2.CAD_ANGLE.PosOx
						, st, CommonSet.st_arco.rad, dx, ref r3);
					if (step_Draw == 3)
						CommonSet.st_arco.sp = r3.p2;
					else
						CommonSet.st_arco.ep = r3.p2;
				}
			}
			else {
				// With entry inactive, only the texts of steps 1 and 2 are cleared, so the output
				// falls back to the computed coordinates.
				if (step_Draw == 1) {
					sX = "";
					sY = "";
				}
				else if (step_Draw == 2) {
					sRc = "";
					sRe = "";
				}
			}
			if (!string.IsNullOrEmpty(sRes)) {
				if (step_Draw == 2) {
					// The radius is always recomputed from the center-to-start distance, so it
					// also covers a start point typed directly.
					CommonSet.st_arco.rad = CadGeos.v2.CadGeo.GeoLength(CommonSet.st_arco.sp.x - CommonSet.st_arco.cp.x, CommonSet.st_arco.sp.y - CommonSet.st_arco.cp.y);
					if (CommonSet.st_arco.rad < dRateQuota) {
						cntCommand.ReportCommand(sErr, false, true, false);
						istep -= 1;
						return istep;
					}
				}
				else if(step_Draw > 3){ 
					// A start and end point that coincide within the tolerance would give an empty
					// arc, so this step is rejected.
					dx = CadGeos.v2.CadGeo.GeoLength(CommonSet.st_arco.sp.x - CommonSet.st_arco.ep.x, CommonSet.st_arco.sp.y - CommonSet.st_arco.ep.y);
					if (dx < dRateQuota) {
						cntCommand.ReportCommand(sErr, false, true, false);
						istep -= 1;
						return istep;
					}
				}
			}
			else {
				cntCommand.ReportCommand(sErr, false, true, false);
				istep -= 1;
				return istep;
			}

			// A circle is complete after step 2 and an arc after step 4. A step of 3 or less
			// leaves szInsPars empty.
			if ((!bCircle && istep > 3) || (bCircle && istep > 1)) {
				istep = -1;
				bool bEnd = bCircle;
				d1 = d2 = 0;
				if (!bCircle) {
					szInsPars = "2,8121," + CommonSet.FormattaQuota(CommonSet.st_arco.sp.x)
					+ ",2,8122," + CommonSet.FormattaQuota(CommonSet.st_arco.sp.y)
					+ ",2,8123," + CommonSet.FormattaQuota(CommonSet.st_arco.sp.z);

					szInsPars += ",2,1," + CommonSet.FormattaQuota(CommonSet.st_arco.ep.x)
					+ ",2,2," + CommonSet.FormattaQuota(CommonSet.st_arco.ep.y);
					// The end Z (code 3) is written only when it differs from the start Z by at
					// least the tolerance.
					if (Math.Abs(CommonSet.st_arco.sp.z - CommonSet.st_arco.ep.z) >= dRateQuota )
						szInsPars += ",2,3," + CommonSet.FormattaQuota(CommonSet.st_arco.ep.z);
					d1 = Math.Abs(CommonSet.st_arco.ep.x - CommonSet.st_arco.sp.x);
					d2 = Math.Abs(CommonSet.st_arco.ep.y - CommonSet.st_arco.sp.y);
					// Start and end within tolerance on both axes count as a closed arc, and then
					// both center offsets are written.
					if (d1 <= dRateQuota && d2 <= dRateQuota)
						bEnd = true;
				}
				else {
					// The circle start is written as coordinates unless both start texts are
					// present, or as the center text joined to sSr between '|' marks when sSr is
					// given.
					if ((string.IsNullOrEmpty(sRc) || string.IsNullOrEmpty(sRe)) && string.IsNullOrEmpty(sSr)) {
						szInsPars = "2,8121," + CommonSet.FormattaQuota(CommonSet.st_arco.sp.x)
							+ ",2,8122," + CommonSet.FormattaQuota(CommonSet.st_arco.sp.y);
					}
					else if (string.IsNullOrEmpty(sSr)) {
						szInsPars = "2,8121," + sRc
							+ ",2,8122," + sRe;
					}
					else {
						szInsPars = "2,8121," + (string.IsNullOrEmpty(sX) ? CommonSet.FormattaQuota(CommonSet.st_arco.cp.x) : sX)
							+ "|" + sSr + "|";
						szInsPars += ",2,8122," + (string.IsNullOrEmpty(sY) ? CommonSet.FormattaQuota(CommonSet.st_arco.cp.y) : sY);
					}
					szInsPars += ",2,8123," + CommonSet.FormattaQuota(CommonSet.st_arco.sp.z);
					// A circle ends where it starts, so ep is set to sp for the sz_XYprev update
					// below.
					CommonSet.st_arco.ep = CommonSet.st_arco.sp;
				}
				// For an open arc only one center offset is written: X (31) when the X span is not
				// larger than the Y span, otherwise Y (32). For example, start (0,0) and end
				// (10,2) give d1 = 10 and d2 = 2, so only code 32 is written.
				if (bEnd || d1 <= d2)
					szInsPars += ",2,31," + (
							string.IsNullOrEmpty(sX) 
							? CommonSet.FormattaQuota(CommonSet.st_arco.cp.x - CommonSet.st_arco.sp.x) 
							: LnQuota + sX 
						);
				if (bEnd || d1 > d2)
					szInsPars += ",2,32," + (
							string.IsNullOrEmpty(sY) 
							? CommonSet.FormattaQuota(CommonSet.st_arco.cp.y - CommonSet.st_arco.sp.y) 
							: LnQuota + sY
						);
				szInsPars += ",2,34," + CommonSet.st_arco.sr.ToString();
				// The arc end is stored as the previous-point text, which the next entry's
				// empty-field fallback reads.
				CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_arco.ep, LnXYSep, 0);
			}

			return istep;
		}
		#endregion
		#region private short TestStepInsertArcU(short numSide, short step_Draw, bool bContPre, string bsXYZ, ref string szInsPars)
		/// <summary>
		/// Builds an arc from a start point, an end point and a radius. The radius is either typed
		/// directly or taken as the distance from the end point to a second point. Step 1 sets the
		/// start, step 2 the end and step 3 the radius, with field groups 0-2, 3-5 and 6-8 of
		/// arrStr.
		/// </summary>
		private short TestStepInsertArcU(short numSide, short step_Draw, bool bContPre, string bsXYZ, ref string szInsPars) {
			string sSerie = bsXYZ;
			szInsPars = string.Empty;
			short istep = step_Draw;
			string sRes = "S/F=Errori inserimento coordinate!!!";
			string sErr = "ERR=Errori inserimento coordinate!!!";
			double dRateQuota = CommonSet.EpsilonQuota();

			// testo generico
			string LnX = CommonSet.arrStr[0];
			string LnY = CommonSet.arrStr[1];
			string LnZ = CommonSet.arrStr[2];

			// definisco le stringhe per il testo degli arc
			string LnXs = CommonSet.arrStr[3];
			string LnYs = CommonSet.arrStr[4];
			string LnZs = CommonSet.arrStr[5];
			string LnXc = CommonSet.arrStr[6];
			string LnYc = CommonSet.arrStr[7];
			
			string LnRc = CommonSet.arrStr[8];

			double d;

			short istep_Prev = step_Draw;

			CAD_PNT3D st;
			st = new CAD_PNT3D();

			if (CommonSet.mbEntryBuild) {
				if (sSerie == "S") sSerie = "F";
				sRes = CommonSet.ExtractInfoDraw(sSerie, numSide, ref st, ((istep - 1) * 3));

				if (istep_Prev == 1) {
					LnX = CommonSet.arrStr[0];
					LnY = CommonSet.arrStr[1];
					LnZ = CommonSet.arrStr[2];
					// The whole extracted point becomes the start, and then each empty text field
					// falls back to the previous point and its sz_XYprev field.
					CommonSet.st_arco.sp = st;
					if (string.IsNullOrEmpty(LnX)) {
						CommonSet.st_arco.sp.x = CommonSet.st_PntPrev.x;
						RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
							, LnXSep, CommonSet.sSep, ref LnX);
					}
					if (string.IsNullOrEmpty(LnY)) {
						CommonSet.st_arco.sp.y = CommonSet.st_PntPrev.y;
						RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
							, LnYSep, CommonSet.sSep, ref LnY);
					}
					if (string.IsNullOrEmpty(LnZ)) {
						CommonSet.st_arco.sp.z = CommonSet.st_PntPrev.z;
						RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
							, LnZSep, CommonSet.sSep, ref LnZ);
					}
				}
				else if (istep_Prev == 2) {
					LnXs = CommonSet.arrStr[3];
					LnYs = CommonSet.arrStr[4];
					LnZs = CommonSet.arrStr[5];
					// An empty end field copies both the start coordinate and the start text, so
					// that axis has no movement.
					CommonSet.st_arco.ep = st;
					if (string.IsNullOrEmpty(LnXs)) {
						CommonSet.st_arco.ep.x = CommonSet.st_arco.sp.x;
						LnXs = LnX;
					}
					if (string.IsNullOrEmpty(LnYs)) {
						CommonSet.st_arco.ep.y = CommonSet.st_arco.sp.y;
						LnYs = LnY;
					}
					if (string.IsNullOrEmpty(LnZs)) {
						CommonSet.st_arco.ep.z = CommonSet.st_arco.sp.z;
						LnZs = LnZ;
					}
				}
				else {
					LnXc = CommonSet.arrStr[6];
					LnYc = CommonSet.arrStr[7];
					LnRc = CommonSet.arrStr[8];
					// With no X or Y typed for the second point, st.z is the radius. Otherwise the
					// radius is the XY distance from the end point to st_piArc.
					if (string.IsNullOrEmpty(LnXc) && string.IsNullOrEmpty(LnYc)) {
						CommonSet.st_arco.rad = st.z;
					}
					else {
						CommonSet.st_piArc.PntSet((string.IsNullOrEmpty(LnXc) ? CommonSet.st_arco.ep.x : st.x)
							, (string.IsNullOrEmpty(LnYc) ? CommonSet.st_arco.ep.y : st.y));
						CommonSet.st_arco.rad = CadGeos.v2.CadGeo.GeoDistancePntToPnt(CadGeos.v2.CAD_PLANE.XY, CommonSet.st_arco.ep, CommonSet.st_piArc);
					}
				}
			}
			else {
				if (istep_Prev == 1) {
					LnX = "";
					LnY = "";
					LnZ = "";
				}
				else if (istep_Prev == 2) {
					LnXs = "";
					LnYs = "";
					LnZs = "";
				}
				else {
					LnXc = "";
					LnYc = "";
					LnRc = "";
				}
			}
			if (!string.IsNullOrEmpty(sRes)) {
				if (bContPre) {
					// Continuing from a previous element overrides the start with the previous
					// point and its texts, and skips the step 2 and step 3 checks.
					CommonSet.st_arco.sp = CommonSet.st_PntPrev;
					RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
						, LnXSep, CommonSet.sSep, ref LnX);
					RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
						, LnYSep, CommonSet.sSep, ref LnY);
					RalneVo.CadGeos.v2.CadStr.SbufToOneField(CommonSet.sz_XYprev
						, LnZSep, CommonSet.sSep, ref LnZ);
				}
				else if (istep_Prev == 2) {
					// At step 2 the radius is set to half the chord, which is the smallest radius
					// that reaches both points. Coincident points fail and step back to 1 without
					// returning early.
					CommonSet.st_arco.rad = CadGeos.v2.CadGeo.GeoDistancePntToPnt(CadGeos.v2.CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_arco.ep) * .5;
					if (CommonSet.st_arco.rad < dRateQuota) {
						cntCommand.ReportCommand(sErr, false, true, false);
						istep -= 1;
					}
				}
				else if (istep_Prev == 3) {
					d = CadGeos.v2.CadGeo.GeoDistancePntToPnt(CadGeos.v2.CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_arco.ep) * .5;
					// The arc is rejected when the chord is degenerate or the radius is shorter
					// than half the chord. For example, start (0,0) and end (6,8) give d = 5, so a
					// radius of 4 is rejected and a radius of 5 is accepted.
					if (d < dRateQuota || CommonSet.st_arco.rad < d) {
						cntCommand.ReportCommand(sErr, false, true, false);
						istep -= 1;
						return istep;
					}
					// Raising the step to 4 makes the completion test below pass.
					istep += 1;
				}
			}
			else {
				cntCommand.ReportCommand(sErr, false, true, false);
				istep -= 1;
				return istep;
			}
			if (istep > 2) {
				istep = -1;
				// calcolo le coordinate di inserimento POL_ARC
				if (!CommonSet.bFirst_Link || !CommonSet.bCan_Link) {
					if (string.IsNullOrEmpty(LnX)) LnX = CommonSet.FormattaQuota(CommonSet.st_arco.sp.x);
					if (string.IsNullOrEmpty(LnY)) LnY = CommonSet.FormattaQuota(CommonSet.st_arco.sp.y);
					if (string.IsNullOrEmpty(LnZ)) LnZ = CommonSet.FormattaQuota(CommonSet.st_arco.sp.z);
					szInsPars = "2,8121," + LnX
					+ ",2,8122," + LnY
					+ ",2,8123," + LnZ;
					CommonSet.bFirst_Link = false;
					CommonSet.st_PntSetup = CommonSet.st_arco.sp;
					// The setup point and its text are kept as an "X..,Y..,Z.." string.
					CommonSet.sz_XYsetup = "X" + LnX + ",Y" + LnY
						+ ",Z" + LnZ;
				}
				if (string.IsNullOrEmpty(LnXs)) LnXs = CommonSet.FormattaQuota(CommonSet.st_arco.ep.x);
				if (string.IsNullOrEmpty(LnYs)) LnYs = CommonSet.FormattaQuota(CommonSet.st_arco.ep.y);
				if (string.IsNullOrEmpty(LnZs)) LnZs = CommonSet.FormattaQuota(CommonSet.st_arco.ep.z);
				szInsPars += ",2,1," + LnXs + ",2,2," + LnYs;
				if (Math.Abs(CommonSet.st_arco.sp.z - CommonSet.st_arco.ep.z) >= dRateQuota)
					szInsPars += ",2,3," + LnZs;
				if (string.IsNullOrEmpty(LnRc)) LnRc = CommonSet.FormattaQuota(CommonSet.st_arco.rad);
				// The radius is written under the POL_ARC parameter code, followed by sr (34) and
				// a direction entry with value 50.
				szInsPars += ",2," + ((short)TPL_PARTYPE.ptPOL_ARC).ToString() + "," + LnRc;
				szInsPars += ",2,34," + CommonSet.st_arco.sr.ToString();
				szInsPars += ",2," + ((short)CST_DIR.iRDir).ToString() + ",50";
				// The end point text plus its raw X, Y and Z texts become the previous-point text
				// that step 1 and bContPre read back.
				CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_arco.ep, LnXYSep, 0) + "," + LnXs + "," + LnYs + "," + LnZs;
			}

			return istep;
		}
		#endregion
	}
}
