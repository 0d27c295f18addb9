/*
 * Handles arcs in 3D space, given as start, end, intermediate and centre points with a sense and a
 * radius. Most methods build a plane (CAD_FACE3D) through three of the points, turn it into a
 * base-to-face matrix and map the points into face coordinates. They then run the planar CadArc
 * routine on a CAD_ARC3D and map the centre and midpoint back into space. The tolerance comes from
 * CadPnt.m_epsQ, raised to at least 1e-5, so an epsQ of 1e-7 gives 1e-5 while 1e-3 stays 1e-3.
 */
using System;

namespace RalneVo.CadGeos.v2
{
    public static class CadArcSp
    {
		/// <summary>
		/// Recomputes centre and radius of a spatial arc through a planar adjustment, returning
		/// false when no plane or planar arc can be formed.
		/// </summary>
		public static bool ArcAdjust(ref CAD_ARCSPACE arc, ref bool bIsCircle)
        {
            // ARC 3D GEOMETRY ADJUSTMENT
            bIsCircle = false;
            // Radius is cleared first, so every false return leaves rad at zero.
            arc.rad = 0.0;

            double tol = (CadPnt.m_epsQ < 1e-5f) ? 1e-5f : CadPnt.m_epsQ;
            CAD_FACE3D Fc = new CAD_FACE3D();

            // Start equal to end means a full circle; if the intermediate point also equals the
            // start, the three points cannot span a plane.
            if ((CadPnt.PntEQPnt(arc.sp, arc.ep, tol) != false))
            {
                if ((CadPnt.PntEQPnt(arc.sp, arc.dp, tol) != false))
                    return false;
                bIsCircle = true;
            }

            // The plane goes through centre, start and end, or through centre, start and
            // intermediate point for a circle. An open arc whose ends line up with the centre,
            // such as a half circle, falls back to the intermediate point.
            if ((CadFace.FaceSet(0, arc.cp, arc.sp, ((bIsCircle == false) ? arc.ep : arc.dp), ref Fc) == 0) &&
                ((bIsCircle != false) || (CadFace.FaceSet(0, arc.cp, arc.sp, arc.dp, ref Fc) == 0)))
                return false;

            CAD_MATRIX44 mtx = new CAD_MATRIX44();
            CadFace.MatrixBaseToFace(Fc, ref mtx);
            CAD_PNT3D pnCWS_cp = CadFace.PntFromBaseToFace(mtx, arc.cp);
            CAD_PNT3D pnCWS_sp = CadFace.PntFromBaseToFace(mtx, arc.sp);
            CAD_PNT3D pnCWS_ep = CadFace.PntFromBaseToFace(mtx, arc.ep);
            CAD_PNT3D pnCWS_dp = CadFace.PntFromBaseToFace(mtx, arc.dp);

            CAD_ARC3D arcXY = new CAD_ARC3D();
            arcXY.sr = 0;
            arcXY.sp = pnCWS_sp;
            arcXY.ep = pnCWS_ep;
            arcXY.cp.x = pnCWS_cp.x;
            // Only x and y of the centre are copied, because the planar arc lives in the face's XY
            // plane.
            arcXY.cp.y = pnCWS_cp.y;

            bool bIsCircle3 = false;
            if ((CadArc.ArcAdjust(ref arcXY, ref bIsCircle3) != false))
            {
                pnCWS_cp.x = arcXY.cp.x;
                pnCWS_cp.y = arcXY.cp.y;
                arc.cp = CadFace.PntFromFaceToBase(Fc, pnCWS_cp);
                arc.rad = arcXY.rad;
                
                if ((bIsCircle != false))
                    return true;

                // For an open arc the intermediate point is replaced by the midpoint of the
                // adjusted arc, so it lies on the new radius.
                CAD_PNT3D pnMid = new CAD_PNT3D();
                CadPnt.PntMidArcSpace(arc, ref pnMid);
                arc.dp = pnMid;

                return true;
            }

            return false;
        }

		/// <summary>
		/// Fills a bounding box from a polyline approximation of the arc; returns 0 with a reset
		/// box if linearization yields nothing.
		/// </summary>
		public static short ArcToRect(CAD_ARCSPACE arc, ref CAD_RECT3D rect)
        {
            // ARC 3D GEOMETRY ARC BOUNDING

            double tol = (CadPnt.m_epsQ < 1e-5f) ? 1e-5f : CadPnt.m_epsQ;
            double[,] plin = null;

            rect.RectReset();

            if ((CadGeo.GeoLinearizeArc(arc, 0, tol * 100, tol, ref plin) == 0) ||
                (plin == null))
                return 0;

            // Each row of plin holds x, y, z in consecutive columns starting at the second
            // dimension's lower bound.
            int dim0min = plin.GetLowerBound(1);
            bool bIn = true;
            CAD_PNT3D pn1 = new CAD_PNT3D();
            // The loop starts one row past the lower bound, so the first row is not read.
            for (int i = ((1) + plin.GetLowerBound(0)); i <= plin.GetUpperBound(0); i++)
            {
                pn1.x = plin[i, dim0min];
                pn1.y = plin[i, dim0min + 1];
                pn1.z = plin[i, dim0min + 2];

                // The first point read seeds the box as a degenerate rectangle; later points only
                // enlarge it.
                if (((bIn != false)))
                    rect.RectSet(pn1, pn1);
                else if ((bIn == false))
                    rect.RectAdd(pn1);
                bIn = false;
            }

            return 1;
        }

		/// <summary>
		/// pnt1 and pnt3 are the ends and pnt2 lies between them; returns 0 when the three points
		/// do not define a plane or a planar arc.
		/// </summary>
		public static short ArcThreePti(CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3, ref CAD_ARCSPACE arcOut)
        {
            // ARC 3D GEOMETRY - ARC FROM 3 POINTS
            // E' definito un arco da due punti estremi e uno intermedio

            arcOut.sp = pnt1;
            arcOut.dp = pnt2;
            arcOut.ep = pnt3;
            arcOut.sr = 0;
            arcOut.rad = 0.0;
            // These defaults are what the caller sees on a 0 return: ends set, centre on the start
            // point, zero radius.
            arcOut.cp = pnt1;

            // ESTRAZIONE DALLO SPAZIO

            CAD_FACE3D fc = new CAD_FACE3D();
            if ((CadFace.FaceSet(0, pnt1, pnt2, pnt3, ref fc) == 0))
                return 0;

            CAD_MATRIX44 mtx = new CAD_MATRIX44();
            CadFace.MatrixBaseToFace(fc, ref mtx);
            CAD_PNT3D pnt11 = CadFace.PntFromBaseToFace(mtx, pnt1);
            CAD_PNT3D pnt21 = CadFace.PntFromBaseToFace(mtx, pnt3);
            // The planar call takes start, middle, end, hence the order pnt11, pnt31, pnt21.
            CAD_PNT3D pnt31 = CadFace.PntFromBaseToFace(mtx, pnt2);

            CAD_ARC3D arc = new CAD_ARC3D();

            if ((CadArc.ArcThreePti(pnt11, pnt31, pnt21, ref arc) == 0))
                return 0;

            // The matrix is rebuilt in the face-to-base direction before results are mapped back.
            CadFace.MatrixFaceToBase(fc, ref mtx);
            arcOut.rad = arc.rad;
            CAD_PNT3D pnt12 = new CAD_PNT3D();
            pnt12.x = arc.cp.x;
            pnt12.y = arc.cp.y;
            pnt12.z = 0.0;
            arcOut.cp = CadFace.PntFromFaceToBase(mtx, pnt12);
            // The intermediate point is replaced by the planar arc's midpoint, mapped into space.
            CadPnt.PntMidArc(arc, ref pnt12);
            arcOut.dp = CadFace.PntFromFaceToBase(mtx, pnt12);
            short nSr1 = 0;
            // The sense is derived in space from start, midpoint and end and stored in sr.
            CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_YX, arcOut.sp, arcOut.dp, arcOut.ep, ref nSr1);
            arcOut.sr = nSr1;

            return 1;
        }

		/// <summary>
		/// Builds a spatial arc from two ends, a centre and a requested sense; returns 0 if an end
		/// sits on the centre or no plane or planar arc results.
		/// </summary>
		public static short ArcTwoPtiCentreWise(CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pntC, short sr, ref CAD_ARCSPACE arcOut)
        {
            // ARC 3D GEOMETRY - ARC FROM 2 POINTS AND CENTER
            // E' definito un arco da due punti estremi ed il centro

            double tol = (CadPnt.m_epsQ < 1e-5f) ? 1e-5f : CadPnt.m_epsQ;

            arcOut.sp = pnt1;
            arcOut.dp = pnt1;
            arcOut.ep = pnt2;
            arcOut.sr = sr;
            arcOut.rad = 0.0;
            arcOut.cp = pntC;

            // CALCOLO DEL RAGGIO
            double rad1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_YX, pnt1, pntC);
            double rad2 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_YX, pnt2, pntC);
            // A zero distance from either end to the centre leaves no radius to work with.
            if ((CadLibrary.tg_parmzero(rad1, tol) != false) ||
                (CadLibrary.tg_parmzero(rad2, tol) != false))
                return 0;
            // Averages the two end distances, e.g. 4.9 and 5.1 give 5.0.
            double rad = (rad1 + rad2) * 0.5;

            // ESTRAZIONE DALLO SPAZIO

            CAD_FACE3D fc = new CAD_FACE3D();
            if ((CadFace.FaceSet(0, pntC, pnt1, pnt2, ref fc) == 0))
                return 0;

            CAD_MATRIX44 mtx = new CAD_MATRIX44();
            CadFace.MatrixBaseToFace(fc, ref mtx);
            CAD_PNT3D pnt1a = CadFace.PntFromBaseToFace(mtx, pnt1);
            CAD_PNT3D pnt2a = CadFace.PntFromBaseToFace(mtx, pnt2);
            CAD_PNT3D pntCa = CadFace.PntFromBaseToFace(mtx, pntC);

            // CALCOLO DELL'ARCO
            CAD_ARC3D arc = new CAD_ARC3D();
            arc.sp = pnt1a;
            arc.ep = pnt2a;
            arc.cp.x = pntCa.x;
            arc.cp.y = pntCa.y;
            arc.sr = sr;
            bool ctrl = false;
            // The planar adjust sets the radius and may move the centre so both ends fit.
            if ((CadArc.ArcAdjust(ref arc, ref ctrl) == false))
                return 0;

            CadFace.MatrixFaceToBase(fc, ref mtx);
            arcOut.rad = arc.rad;
            CAD_PNT3D pnt12 = new CAD_PNT3D(arc.cp.x, arc.cp.y, 0.0);
            arcOut.cp = CadFace.PntFromFaceToBase(mtx, pnt12);
            CadPnt.PntMidArc(arc, ref pnt12);
            arcOut.dp = CadFace.PntFromFaceToBase(mtx, pnt12);
            short sr1 = 0;
            // When the sense measured through the new midpoint differs from sr, the midpoint is
            // taken from the planar arc with the opposite sense. This keeps dp on the side the
            // caller asked for.
            if ((CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_YX, arcOut.sp, arcOut.dp, arcOut.ep, ref sr1) != false))
            {
                // VERIFICA DEL VERSO 
                if ((sr1 != sr))
                {
                    // RETTIFICA IL VERSO DEL DATUM
                    arc.sr = CadGeo.GeoInverse(sr);
                    CadPnt.PntMidArc(arc, ref pnt12);
                    arcOut.dp = CadFace.PntFromFaceToBase(mtx, pnt12);
                }
            }

            // VERIFICA RAGGIO
            rad = System.Math.Abs(rad - arcOut.rad);

            return 1;
        }

        /// <summary>
        /// Converts a spatial arc into a face and a planar arc with its sense; returns 1 on
        /// success, 0 otherwise, and sets bIsCircle to 1 for a closed arc.
        /// </summary>
        internal static short ArcSpaceToArc(CAD_ARCSPACE arc, ref CAD_FACE3D fc, ref CAD_ARC3D arcXY, ref short bIsCircle)
        {
            // INDIVIDUA IN PIANO 3D L'ARCO SPAZIALE

            double tol = (CadPnt.m_epsQ < 1e-5f) ? 1e-5f : CadPnt.m_epsQ;
            bIsCircle = 0;
            bool bDp = true;
            double rad1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_YX, arc.cp, arc.dp);
            double rad2 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_YX, arc.cp, arc.sp);
            // The intermediate point is used only if it lies at the start's distance from the
            // centre within tol and differs from the start. For example, with centre at the
            // origin, start (5,0,0) and dp (0,5.2,0), the 0.2 gap exceeds tol and dp is ignored.
            if (((System.Math.Abs(rad1 - rad2) > tol) ||
            (CadPnt.PntEQPnt(arc.sp, arc.dp, tol) != false)))
                bDp = false;

            // A closed arc needs a usable intermediate point to fix its plane and direction.
            if ((CadPnt.PntEQPnt(arc.sp, arc.ep, tol) != false))
            {
                if ((bDp == false))
                    return 0;
                bIsCircle = 1;
            }

            // CALCOLO DEL GIRO

            short nFace = CadFace.FaceSet(0, arc.cp, arc.sp, ((bIsCircle == 0) ? arc.ep : arc.dp), ref fc);
            // A circle already used dp for its plane, so it has no fallback.
            if ((nFace == 0) &&
                (bIsCircle > 0))
                return 0;
            // VERIFICA DEL PIANO
            if ((nFace == 0) &&
                (CadFace.FaceSet(0, arc.cp, arc.sp, arc.dp, ref fc) == 0))
                return 0;

            CAD_MATRIX44 mtx = new CAD_MATRIX44();
            CadFace.MatrixBaseToFace(fc, ref mtx);
            CAD_PNT3D pnCWS_sp = CadFace.PntFromBaseToFace(mtx, arc.sp);
            CAD_PNT3D pnCWS_ep = CadFace.PntFromBaseToFace(mtx, arc.ep);
            CAD_PNT3D pnCWS_cp = CadFace.PntFromBaseToFace(mtx, arc.cp);
            CAD_PNT3D pnCWS_dp = CadFace.PntFromBaseToFace(mtx, arc.dp);

            // CARICA I DATI GEOMETRICI
            arcXY.sp = pnCWS_sp;
            arcXY.ep = pnCWS_ep;
            arcXY.cp.x = pnCWS_cp.x;
            arcXY.cp.y = pnCWS_cp.y;

            // VERIFICA GIRO

            short sri1 = arc.sr;
            short sri2 = 0;
            
            // SIA UN CERCHIO O UN ARCO SCARSO SONO NORMALI
            if (((bIsCircle == 0) & bDp))
                CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_XY, pnCWS_sp, pnCWS_dp, pnCWS_ep, ref sri2);

            // VERIFICA IL VALORE VINCOLATO DELL'ARCO
            else if (bIsCircle == 0)
            {
                // Without dp, the spatial sense of centre, start and end is compared with the
                // stored sr. A match keeps that order in the face; otherwise start and end are
                // swapped.
                CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_YX, arc.cp, arc.sp, arc.ep, ref sri1);
                if ((sri1 == arc.sr))
                    CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_XY, pnCWS_cp, pnCWS_sp, pnCWS_ep, ref sri2);
                else
                    CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_XY, pnCWS_cp, pnCWS_ep, pnCWS_sp, ref sri2);
            }
            else
            {
                // CALCOLA L'ARCO DI RIFERIMENTO
                CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_YX, arc.cp, arc.sp, arc.dp, ref sri1);

                // VERIFICA IL VALORE VINCOLATO DELL'ARCO

                if ((sri1 == arc.sr))
                    CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_XY, pnCWS_cp, pnCWS_sp, pnCWS_dp, ref sri2);
                else
                    CadGeo.GeoWiseThreePti(CAD_PLANE.CAD_PLANE_XY, pnCWS_cp, pnCWS_dp, pnCWS_sp, ref sri2);
            }

            // Only the sense is written after the points; the planar radius is left for the caller
            // to compute.
            arcXY.sr = sri2;
            return 1;
        }
    }
}
