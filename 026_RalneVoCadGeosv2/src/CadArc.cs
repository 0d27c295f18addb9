using System;

namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Libreria elementare per la geometria dell'arco nel piano XY.
	/// Conventions shared with the rest of the library: the centre is 2D, the end points keep their
	/// z; sr = 1 is an anticlockwise arc (a left turn start→point→end, as GeoWiseThreePti reports
	/// it), sr = 0 a clockwise one; an arc whose start and end coincide is a full circle.
	/// </summary>
	public static class CadArc
	{
		/// <summary>
		/// Below this length two points coincide and a radius is null.
		/// </summary>
		const double EPS_EQ = 9.99999993922529e-09;

		/// <summary>
		/// Sweep (radians, in [0, 2π), 2π when start and end coincide) and length of the arc from
		/// (xs, ys) to (xe, ye) about (xc, yc) in the sense sr. The radius is the mean of the two
		/// end distances.
		/// </summary>
		/// <returns>0 ok, -1 if an end lies on the centre (angle and length 0)</returns>
		public static short ArcoDim(double xs, double ys, double xe, double ye, double xc, double yc, short sr, ref double angOut, ref double lenOut)
		{
			angOut = 0.0;
			lenOut = 0.0;
			double r1 = CadGeo.GeoDistancePntToPnt(xs, ys, xc, yc);
			double r2 = CadGeo.GeoDistancePntToPnt(xe, ye, xc, yc);
			if (CadLibrary.tg_parmzero(r1, EPS_EQ) || CadLibrary.tg_parmzero(r2, EPS_EQ))
				return -1;

			double ang = 2.0 * Math.PI;
			if (CadGeo.GeoDistancePntToPnt(xs, ys, xe, ye) > EPS_EQ)
			{
				double as1 = Math.Atan2(ys - yc, xs - xc);
				double ae1 = Math.Atan2(ye - yc, xe - xc);
				ang = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, CAD_ANGLE.AG_RADIAN, (sr == 0) ? (as1 - ae1) : (ae1 - as1));
			}
			angOut = ang;
			lenOut = ang * (r1 + r2) / 2.0;
			return 0;
		}

		/// <summary>
		/// Arco per tre punti: start pnt1, intermediate pnt2, end pnt3. The centre is the
		/// circumcentre, sr the turn pnt1→pnt2→pnt3. When pnt1 and pnt3 coincide the result is the
		/// full circle with pnt2 diametrically opposite (sr 1).
		/// </summary>
		/// <returns>1 ok, 0 coincident or aligned points (arcOut keeps the end points)</returns>
		public static short ArcThreePti(CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3, ref CAD_ARC3D arcOut)
		{
			arcOut.sp = pnt1;
			arcOut.ep = pnt3;
			arcOut.cp.PntSet(pnt1.x, pnt1.y);
			arcOut.rad = 0.0;
			arcOut.sr = 0;

			if (CadGeo.GeoDistancePntToPnt(pnt1.x, pnt1.y, pnt2.x, pnt2.y) <= EPS_EQ ||
				CadGeo.GeoDistancePntToPnt(pnt2.x, pnt2.y, pnt3.x, pnt3.y) <= EPS_EQ)
				return 0;

			if (CadGeo.GeoDistancePntToPnt(pnt1.x, pnt1.y, pnt3.x, pnt3.y) <= EPS_EQ)
			{
				// cerchio: il punto intermedio è diametralmente opposto
				arcOut.cp.PntSet((pnt1.x + pnt2.x) / 2.0, (pnt1.y + pnt2.y) / 2.0);
				arcOut.rad = CadGeo.GeoDistancePntToPnt(pnt1.x, pnt1.y, pnt2.x, pnt2.y) / 2.0;
				arcOut.sr = 1;
				return 1;
			}

			// circumcentre of the triangle, relative to pnt1
			double bx = pnt2.x - pnt1.x;
			double by = pnt2.y - pnt1.y;
			double cx = pnt3.x - pnt1.x;
			double cy = pnt3.y - pnt1.y;
			double d = 2.0 * (bx * cy - by * cx);
			double lb = bx * bx + by * by;
			double lc = cx * cx + cy * cy;
			if (Math.Abs(d) <= EPS_EQ * Math.Sqrt(lb * lc))
				return 0; // punti allineati

			double ux = (cy * lb - by * lc) / d;
			double uy = (bx * lc - cx * lb) / d;
			arcOut.cp.PntSet(pnt1.x + ux, pnt1.y + uy);
			arcOut.rad = CadGeo.GeoLength(ux, uy);

			short sr = 0;
			CadGeo.GeoWiseThreePti(pnt1.x, pnt1.y, pnt2.x, pnt2.y, pnt3.x, pnt3.y, ref sr);
			arcOut.sr = sr;
			return 1;
		}

		/// <summary>
		/// Rettifica l'arco: the centre is moved onto the perpendicular bisector of the chord (its
		/// nearest point there) and rad is recomputed, so both ends lie on the circle. For a closed
		/// arc (start = end, bIsCircle true) the centre is kept and rad is the start distance.
		/// </summary>
		/// <returns>false (rad 0) when an end lies on the centre or the adjusted radius is null</returns>
		public static bool ArcAdjust(ref CAD_ARC3D arc, ref bool bIsCircle)
		{
			double tol = (CadPnt.m_epsQ < 1e-5f) ? 1e-5f : CadPnt.m_epsQ;
			bIsCircle = false;
			// cleared first, as CadArcSp.ArcAdjust does, so a failure leaves no stale radius
			arc.rad = 0.0;

			double d1 = CadGeo.GeoDistancePntToPnt(arc.sp.x, arc.sp.y, arc.cp.x, arc.cp.y);
			double d2 = CadGeo.GeoDistancePntToPnt(arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y);
			if (d1 <= tol || d2 <= tol)
				return false;

			if (CadPnt.PntEQPnt(CAD_PLANE.PL_XY, arc.sp, arc.ep, tol))
			{
				bIsCircle = true;
				arc.rad = d1;
				return true;
			}

			double mx = (arc.sp.x + arc.ep.x) / 2.0;
			double my = (arc.sp.y + arc.ep.y) / 2.0;
			double lc = CadGeo.GeoDistancePntToPnt(arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y);
			double ux = (arc.ep.x - arc.sp.x) / lc;
			double uy = (arc.ep.y - arc.sp.y) / lc;
			double t = (arc.cp.x - mx) * ux + (arc.cp.y - my) * uy;
			arc.cp.PntSet(arc.cp.x - t * ux, arc.cp.y - t * uy);
			arc.rad = CadGeo.GeoDistancePntToPnt(arc.sp.x, arc.sp.y, arc.cp.x, arc.cp.y);
			return arc.rad > tol;
		}

		/// <summary>
		/// Rettangolo minimo che contiene l'arco: the end points and every axis extreme (0°, 90°,
		/// 180°, 270° from the centre) inside the sweep. The radius is arc.rad, or the mean end
		/// distance when rad is not set.
		/// </summary>
		/// <returns>1 ok, 0 when an end lies on the centre (rect spans the end points)</returns>
		public static short ArcToRect(CAD_ARC3D arc, ref CAD_RECT2D rect)
		{
			rect.RectSet(arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y);

			double sweep = 0.0, len = 0.0;
			if (ArcoDim(arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, ref sweep, ref len) != 0)
				return 0;
			double rad = arc.rad > EPS_EQ ? arc.rad : arc.ArcoRad(false);
			double a0 = Math.Atan2(arc.sp.y - arc.cp.y, arc.sp.x - arc.cp.x);
			for (int k = 0; k < 4; k++)
			{
				double ak = k * Math.PI / 2.0;
				double delta = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, CAD_ANGLE.AG_RADIAN, (arc.sr == 0) ? (a0 - ak) : (ak - a0));
				if (delta <= sweep)
					rect.RectAdd(arc.cp.x + rad * Math.Cos(ak), arc.cp.y + rad * Math.Sin(ak));
			}
			return 1;
		}

		/// <summary>
		/// Ruota l'arco attorno a pnt di ang (anticlockwise for a positive angle, as
		/// CadPnt.Pnt2dRotate): start, end and centre turn, z, rad and sr stay.
		/// </summary>
		public static short Arc3dRotate(CAD_ANGLE angType, CAD_ARC3D arc, CAD_PNT2D pnt, double ang, ref CAD_ARC3D arcOut)
		{
			CAD_PNT2D ps = new CAD_PNT2D(arc.sp.x, arc.sp.y);
			CAD_PNT2D pe = new CAD_PNT2D(arc.ep.x, arc.ep.y);
			CAD_PNT2D pc = arc.cp;
			CadPnt.Pnt2dRotate(angType, pnt, ang, ref ps);
			CadPnt.Pnt2dRotate(angType, pnt, ang, ref pe);
			CadPnt.Pnt2dRotate(angType, pnt, ang, ref pc);
			arcOut = arc;
			arcOut.sp.x = ps.x;
			arcOut.sp.y = ps.y;
			arcOut.ep.x = pe.x;
			arcOut.ep.y = pe.y;
			arcOut.cp = pc;
			return 1;
		}

		/// <summary>
		/// Ribalta l'arco rispetto alla linea: start, end and centre are mirrored, z and rad stay,
		/// the sense is inverted.
		/// </summary>
		public static short Arc3dMirror(CAD_ARC3D arc, CAD_LINE2D lin, ref CAD_ARC3D arcOut)
		{
			CAD_PNT2D ps = new CAD_PNT2D(arc.sp.x, arc.sp.y);
			CAD_PNT2D pe = new CAD_PNT2D(arc.ep.x, arc.ep.y);
			CAD_PNT2D pc = arc.cp;
			CadPnt.PntMirror(ps, lin, ref ps);
			CadPnt.PntMirror(pe, lin, ref pe);
			CadPnt.PntMirror(pc, lin, ref pc);
			arcOut = arc;
			arcOut.sp.x = ps.x;
			arcOut.sp.y = ps.y;
			arcOut.ep.x = pe.x;
			arcOut.ep.y = pe.y;
			arcOut.cp = pc;
			arcOut.sr = CadGeo.GeoInverse(arc.sr);
			return 1;
		}

		/// <summary>
		/// Arco per due punti con centro di ascissa data (x of the centre given, y on the chord's
		/// perpendicular bisector) and sense sr.
		/// </summary>
		/// <returns>1 ok, 0 coincident points or horizontal chord (the bisector has no single y)</returns>
		public static short ArcTwoPtiAscCentreWise(CAD_PNT3D pnt1, CAD_PNT3D pnt2, double xc, short sr, ref CAD_ARC3D arcOut)
		{
			SetEnds(pnt1, pnt2, sr, ref arcOut);
			double yc = 0.0;
			if (!BisectorAt(pnt1.x, pnt1.y, pnt2.x, pnt2.y, xc, ref yc))
				return 0;
			return SetCentre(xc, yc, ref arcOut);
		}

		/// <summary>
		/// Arco per due punti con centro di ordinata data (y of the centre given, x on the chord's
		/// perpendicular bisector) and sense sr.
		/// </summary>
		/// <returns>1 ok, 0 coincident points or vertical chord</returns>
		public static short ArcTwoPtiOrdCentreWise(CAD_PNT3D pnt1, CAD_PNT3D pnt2, double yc, short sr, ref CAD_ARC3D arcOut)
		{
			SetEnds(pnt1, pnt2, sr, ref arcOut);
			double xc = 0.0;
			if (!BisectorAt(pnt1.y, pnt1.x, pnt2.y, pnt2.x, yc, ref xc))
				return 0;
			return SetCentre(xc, yc, ref arcOut);
		}

		/// <summary>
		/// Arco per due punti e angolo della tangente in ingresso (at pnt1) with sense sr. The
		/// angle fixes the tangent line, so with AG_TANG a slope is enough; sr picks which of the
		/// two arcs of that circle runs from pnt1 to pnt2.
		/// </summary>
		/// <returns>1 ok, 0 coincident points or pnt2 on the tangent line</returns>
		public static short ArcTwoPtiInpAngWise(CAD_ANGLE angType, CAD_PNT3D pnt1, CAD_PNT3D pnt2, double ang, short sr, ref CAD_ARC3D arcOut)
		{
			SetEnds(pnt1, pnt2, sr, ref arcOut);
			return CentreOnTangent(angType, pnt1, pnt2, ang, ref arcOut);
		}

		/// <summary>
		/// Arco per due punti e angolo della tangente in uscita (at pnt2) with sense sr; see
		/// ArcTwoPtiInpAngWise.
		/// </summary>
		public static short ArcTwoPtiOutAngWise(CAD_ANGLE angType, CAD_PNT3D pnt1, CAD_PNT3D pnt2, double ang, short sr, ref CAD_ARC3D arcOut)
		{
			SetEnds(pnt1, pnt2, sr, ref arcOut);
			return CentreOnTangent(angType, pnt2, pnt1, ang, ref arcOut);
		}

		/// <summary>
		/// Arco per due punti e raggio with sense sr; bLong = 1 asks for the arc over 180°
		/// (the major one), 0 for the minor one.
		/// </summary>
		/// <returns>1 ok, 0 coincident points or a radius shorter than half the chord</returns>
		public static short ArcTwoPtiRadiusWise(short bLong, CAD_PNT3D pnt1, CAD_PNT3D pnt2, double rad, short sr, ref CAD_ARC3D arcOut)
		{
			SetEnds(pnt1, pnt2, sr, ref arcOut);
			double r = Math.Abs(rad);
			double lc = CadGeo.GeoDistancePntToPnt(pnt1.x, pnt1.y, pnt2.x, pnt2.y);
			if (lc <= EPS_EQ || r <= EPS_EQ)
				return 0;
			double h2 = r * r - lc * lc / 4.0;
			if (h2 < 0.0)
			{
				if (lc / 2.0 - r > EPS_EQ * 100.0)
					return 0;
				h2 = 0.0; // semicerchio
			}
			double h = Math.Sqrt(h2);
			// an anticlockwise minor arc has its centre on the left of the chord pnt1→pnt2
			double side = (arcOut.sr == 1) ? 1.0 : -1.0;
			if (bLong != 0)
				side = -side;
			double ux = (pnt2.x - pnt1.x) / lc;
			double uy = (pnt2.y - pnt1.y) / lc;
			double xc = (pnt1.x + pnt2.x) / 2.0 - side * h * uy;
			double yc = (pnt1.y + pnt2.y) / 2.0 + side * h * ux;
			arcOut.cp.PntSet(xc, yc);
			arcOut.rad = r;
			return 1;
		}

		/// <summary>
		/// Arco dal punto pnt attorno al centro pntC per l'angolo ang: a positive angle sweeps
		/// clockwise (sr 0), a negative one anticlockwise (sr 1) — CadPoli.Twist asks +90 for a
		/// clockwise (CL_NOROT) quarter turn.
		/// </summary>
		/// <returns>1 ok, 0 pnt on the centre or a null angle</returns>
		public static short ArcPntCentreAngle(CAD_ANGLE angType, CAD_PNT3D pnt, CAD_PNT2D pntC, double ang, ref CAD_ARC3D arcOut)
		{
			arcOut.sp = pnt;
			arcOut.ep = pnt;
			arcOut.cp = pntC;
			arcOut.sr = (short)(ang > 0.0 ? 0 : 1);
			arcOut.rad = CadGeo.GeoDistancePntToPnt(pnt.x, pnt.y, pntC.x, pntC.y);
			double a = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang, true);
			if (arcOut.rad <= EPS_EQ || Math.Abs(ang) <= EPS_EQ)
				return 0;
			CAD_PNT2D pe = new CAD_PNT2D(pnt.x, pnt.y);
			CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pntC, -a, ref pe);
			arcOut.ep.x = pe.x;
			arcOut.ep.y = pe.y;
			return 1;
		}

		/// <summary>
		/// Arco che parte da pnt con la tangente di angolo ang e finisce tangente alla linea lin,
		/// running along lin's direction where it touches it. The end is the touching point.
		/// </summary>
		/// <returns>1 ok, 0 degenerate line, tangent parallel to lin, or pnt already on lin</returns>
		public static short ArcPntAngTanLin(CAD_ANGLE angType, CAD_PNT3D pnt, double ang, CAD_LINE3D lin, ref CAD_ARC3D arcOut)
		{
			arcOut.sp = pnt;
			arcOut.ep = pnt;
			arcOut.cp.PntSet(pnt.x, pnt.y);
			arcOut.rad = 0.0;
			double ll = CadGeo.GeoDistancePntToPnt(lin.p1.x, lin.p1.y, lin.p2.x, lin.p2.y);
			if (ll <= EPS_EQ)
				return 0;
			double a = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);
			// n: left normal of the start tangent, m: left normal of the line direction
			double nx = -Math.Sin(a), ny = Math.Cos(a);
			double mx = -(lin.p2.y - lin.p1.y) / ll, my = (lin.p2.x - lin.p1.x) / ll;
			double den = 1.0 - (nx * mx + ny * my);
			double sd = (pnt.x - lin.p1.x) * mx + (pnt.y - lin.p1.y) * my;
			if (Math.Abs(den) <= EPS_EQ || Math.Abs(sd) <= EPS_EQ)
				return 0;
			// centre C = pnt + l·n with signed distance l from lin on the same side as the turn
			double l = sd / den;
			double xc = pnt.x + l * nx, yc = pnt.y + l * ny;
			arcOut.cp.PntSet(xc, yc);
			arcOut.rad = Math.Abs(l);
			arcOut.sr = (short)(l > 0.0 ? 1 : 0);
			arcOut.ep.x = xc - l * mx;
			arcOut.ep.y = yc - l * my;
			return 1;
		}

		/// <summary>
		/// Arco in uscita dalla linea: it starts at lin.p2 going on along lin's direction and ends
		/// at pnt.
		/// </summary>
		/// <returns>1 ok, 0 degenerate line, pnt on the line's end or on its prolongation</returns>
		public static short ArcOutLinPnt(CAD_LINE3D lin, CAD_PNT3D pnt, ref CAD_ARC3D arcOut)
		{
			arcOut.sp = lin.p2;
			arcOut.ep = pnt;
			return TangentArc(lin.p2, lin.p2.x - lin.p1.x, lin.p2.y - lin.p1.y, pnt, ref arcOut);
		}

		/// <summary>
		/// Arco in ingresso alla linea: it starts at pnt and ends at lin.p1 arriving along lin's
		/// direction, so the line goes on from the arc's end.
		/// </summary>
		/// <returns>1 ok, 0 degenerate line, pnt on the line's start or on the line</returns>
		public static short ArcInpLinPnt(CAD_LINE3D lin, CAD_PNT3D pnt, ref CAD_ARC3D arcOut)
		{
			arcOut.sp = pnt;
			arcOut.ep = lin.p1;
			return TangentArc(lin.p1, lin.p2.x - lin.p1.x, lin.p2.y - lin.p1.y, pnt, ref arcOut);
		}

		/// <summary>
		/// Arco dato il centro, gli angoli iniziale e finale dal centro e il raggio, with sense sr.
		/// The z of arcOut's ends is kept.
		/// </summary>
		/// <returns>1 ok, 0 null radius</returns>
		public static short ArcCenterTwoAngleRadiusWise(CAD_ANGLE angType, CAD_PNT2D pntC, double angI, double angO, double rad, short sr, ref CAD_ARC3D arcOut)
		{
			double r = Math.Abs(rad);
			if (r <= EPS_EQ)
				return 0;
			double ai = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, angI);
			double ao = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, angO);
			arcOut.cp = pntC;
			arcOut.rad = r;
			arcOut.sr = CadGeo.GeoRot(sr);
			arcOut.sp.x = pntC.x + r * Math.Cos(ai);
			arcOut.sp.y = pntC.y + r * Math.Sin(ai);
			arcOut.ep.x = pntC.x + r * Math.Cos(ao);
			arcOut.ep.y = pntC.y + r * Math.Sin(ao);
			return 1;
		}

		#region private

		static void SetEnds(CAD_PNT3D pnt1, CAD_PNT3D pnt2, short sr, ref CAD_ARC3D arcOut)
		{
			arcOut.sp = pnt1;
			arcOut.ep = pnt2;
			arcOut.cp.PntSet(pnt1.x, pnt1.y);
			arcOut.rad = 0.0;
			arcOut.sr = CadGeo.GeoRot(sr);
		}

		static short SetCentre(double xc, double yc, ref CAD_ARC3D arcOut)
		{
			arcOut.cp.PntSet(xc, yc);
			arcOut.rad = arcOut.ArcoRad(false);
			return (short)(arcOut.rad > EPS_EQ ? 1 : 0);
		}

		/// <summary>
		/// The point (u, v) on the perpendicular bisector of (u1, v1)-(u2, v2) for a given u, from
		/// |C-P1|² = |C-P2|²; false when the chord runs along u (no single v).
		/// </summary>
		static bool BisectorAt(double u1, double v1, double u2, double v2, double u, ref double v)
		{
			double dv = v2 - v1;
			if (Math.Abs(dv) <= EPS_EQ)
				return false;
			v = ((u - u2) * (u - u2) - (u - u1) * (u - u1) + v2 * v2 - v1 * v1) / (2.0 * dv);
			return true;
		}

		/// <summary>
		/// Centre of the circle tangent at pT to the line of angle ang and passing through pO.
		/// </summary>
		static short CentreOnTangent(CAD_ANGLE angType, CAD_PNT3D pT, CAD_PNT3D pO, double ang, ref CAD_ARC3D arcOut)
		{
			double a = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);
			double nx = -Math.Sin(a), ny = Math.Cos(a);
			double ex = pO.x - pT.x, ey = pO.y - pT.y;
			double dn = nx * ex + ny * ey;
			if (Math.Abs(dn) <= EPS_EQ)
				return 0;
			double l = (ex * ex + ey * ey) / (2.0 * dn);
			arcOut.cp.PntSet(pT.x + l * nx, pT.y + l * ny);
			arcOut.rad = Math.Abs(l);
			return 1;
		}

		/// <summary>
		/// Arc tangent at pT to the direction (dx, dy) through pO. Whether the arc leaves pT or
		/// arrives there along (dx, dy), a centre on the left of the direction means anticlockwise.
		/// </summary>
		static short TangentArc(CAD_PNT3D pT, double dx, double dy, CAD_PNT3D pO, ref CAD_ARC3D arcOut)
		{
			arcOut.cp.PntSet(pT.x, pT.y);
			arcOut.rad = 0.0;
			if (CadGeo.GeoLength(dx, dy) <= EPS_EQ)
				return 0;
			double a = Math.Atan2(dy, dx);
			if (CentreOnTangent(CAD_ANGLE.AG_RADIAN, pT, pO, a, ref arcOut) == 0)
				return 0;
			double side = -(arcOut.cp.x - pT.x) * dy + (arcOut.cp.y - pT.y) * dx;
			arcOut.sr = (short)(side > 0.0 ? 1 : 0);
			return 1;
		}

		#endregion
	}
}
