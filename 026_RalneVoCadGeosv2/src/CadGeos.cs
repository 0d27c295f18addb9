using System;
using System.IO;

namespace RalneVo.CadGeos.v2
{
    /// <summary>
    /// métodos para el trabajo con la geometria de CAD adaptados a C#, como api
    /// </summary>
    public static class CadGeo
    {
        #region Constants

        private const double EPS_EQ = 1e-8f;
        private const double EPS_Q = 1e-5f;
        private const double EPS_NANO = 1e-11f;
        private const double EPS_ANG = 1.7453292519943296e-05;
        private const double INFINITE_TAN = 3.4e38f;
        private const double LIMIT_TAN = 3.4e37f;

        #endregion

        #region Public methods

        /// <summary>
        /// Transforma un angulo entre diferentes tipos de sistemas angulares
        /// en la misma orientación que la entrada, 
        /// en tipo <b>CAD_ANGLE.AG_DEGREE</b> entre <b>[0, 360) [-360, 360)</b>, 
        /// y en tipo <b>CAD_ANGLE.AG_RADIAN</b> entre <b>[0, 2*PI), [-2*PI, 2*PI)</b>
        /// </summary>
        /// <param name="angTypeIn">tipo de angulo de entrada</param> 
        /// <param name="angTypeOut">tipo de angulo de salida</param> 
        /// <param name="angIn">angulo de entrada</param>
        /// <returns> angulo en el tipo indicado de salida</returns>
        public static double GeoAngle(CAD_ANGLE angTypeIn, CAD_ANGLE angTypeOut, double angIn)
        {
            return GeoAngle(angTypeIn, angTypeOut, angIn, false);
        }

        /// <summary>
        /// Transforma un angulo entre diferentes tipos de sistemas angulares,
        /// en tipo <b>CAD_ANGLE.AG_DEGREE</b> entre <b>[0, 360) | [-360, 360)</b>, 
        /// y en tipo <b>CAD_ANGLE.AG_RADIAN</b> entre <b>[0, 2*PI), [-2*PI, 2*PI)</b>
        /// </summary>
        /// <param name="angTypeIn">tipo de angulo de entrada</param> 
        /// <param name="angTypeOut">tipo de angulo de salida</param> 
        /// <param name="angIn">angulo de entrada</param>
        /// <param name="bSign">con o sin signo</param>
        /// <returns> angulo en el tipo indicado de salida</returns>
        public static double GeoAngle(CAD_ANGLE angTypeIn, CAD_ANGLE angTypeOut, 
            double angIn, bool bSign)
        {
            // Both while loops reduce into (-360, 360) or (-2π, 2π) by whole turns. An unsigned
            // result, or any tangent output, is then moved into [0, 360). For example, 725° gives
            // 5°, and -30° gives 330° unsigned or -30° signed.
            double ret = angIn;
            double ang = angIn;

            switch (angTypeIn)
            {
                case CAD_ANGLE.AG_DEGREE:
                    while (ang >= 360.0) 
                        ang -= 360.0;
                    while (ang <= -360.0) 
                        ang += 360.0;

                    if ((!bSign || angTypeOut == CAD_ANGLE.AG_TANG) && ang < 0.0) 
                        ang += 360.0;

                    if (angTypeOut == CAD_ANGLE.AG_DEGREE)
                        ret = ang;
                    else if (angTypeOut == CAD_ANGLE.AG_RADIAN)
                        ret = CadLibrary.tg_radians(ang);
                    else if (angTypeOut == CAD_ANGLE.AG_TANG)
                    {
                        ang = CadLibrary.tg_radians(ang);
                        // Within the angular tolerance of 90° and 270° the tangent is replaced by
                        // ±INFINITE_TAN, so it never blows up.
                        if (GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, 
                            ang, 0.5 * Math.PI, EPS_ANG))
                            ret = INFINITE_TAN;
                        else if (GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, 
                            ang, 1.5 * Math.PI, EPS_ANG))
                            ret = -INFINITE_TAN;
                        else
                            ret = Math.Tan(ang);
                    }
                    break; // break DEGREE

                case CAD_ANGLE.AG_RADIAN:
                    while (ang >= (2.0 * Math.PI)) 
                        ang -= (2.0 * Math.PI);
                    while (ang <= (-2.0 * Math.PI)) 
                        ang += (2.0 * Math.PI);
                    
                    if ((!bSign || angTypeOut == CAD_ANGLE.AG_TANG) && ang < 0.0)
                        ang += (2.0 * Math.PI);

                    if (angTypeOut == CAD_ANGLE.AG_DEGREE)
                        ret = CadLibrary.tg_degrees(ang);
                    else if (angTypeOut == CAD_ANGLE.AG_RADIAN)
                        ret = ang;
                    else if (angTypeOut == CAD_ANGLE.AG_TANG)
                    {
                        if (GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, 
                            ang, 0.5 * Math.PI, EPS_ANG))
                            ret = INFINITE_TAN;
                        else if (GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, 
                            ang, 1.5 * Math.PI, EPS_ANG))
                            ret = -INFINITE_TAN;
                        else
                            ret = Math.Tan(ang);
                    }
                    break; // break RADIAN

                case CAD_ANGLE.AG_TANG:
                    if (angTypeOut == CAD_ANGLE.AG_DEGREE)
                    {
                        // Tangents beyond LIMIT_TAN are treated as vertical: 90° for a positive
                        // value and 270° for a negative one. Atan only returns (-90°, 90°), so the
                        // result never falls in the left half-plane.
                        if (Math.Abs(ang) >= LIMIT_TAN)
                            ret = ang > 0.0 ? 90.0 : 270.0;
                        else
                        {
                            ret = CadLibrary.tg_degrees(Math.Atan(ang));
                            while (ret < 0.0)
                                ret += 360.0;
                        }
                    }
                    else if (angTypeOut == CAD_ANGLE.AG_RADIAN)
                    {
                        if (Math.Abs(ang) >= LIMIT_TAN)
                            ret = ang > 0.0 ? 0.5 * Math.PI : 1.5 * Math.PI;
                        else
                        {
                            ret = Math.Atan(ang);
                            while (ret < 0.0)
                                ret += 2.0 * Math.PI;
                        }
                    }
                    else if (angTypeOut == CAD_ANGLE.AG_TANG)
                        ret = ang;
                    break; // break TANG
            }//switch

            return ret;
        }//GeoAngle

        /// <summary>
        /// La tangente de un angulo está reducida entre <b>[0, 360) (-360, 360)</b> 
        /// grados - <b>[0, 2*PI) (-2*PI, 2*PI)</b> radianes.
        /// </summary>
        /// <param name="angTypeIn"> tipo de angulo de entrada </param>
        /// <param name="angIn">angulo de entrada </param>
        /// <returns> angulo </returns>
        public static double GeoRiduceAngle(CAD_ANGLE angTypeIn, double angIn)
        {
            return GeoRiduceAngle(angTypeIn, angIn, false);
        }

        /// <summary>
        /// La tangente de un angulo está reducida entre <b>[0, 360)</b> 
        /// grados - <b>[0, 2*PI)</b> radianes.
        /// </summary>
        /// <param name="angTypeIn"> tipo de angulo de entrada </param>
        /// <param name="angIn">angulo de entrada </param>
        /// <param name="bSign"> con o sin signo </param>
        /// <returns> angulo </returns>
        public static double GeoRiduceAngle(CAD_ANGLE angTypeIn, double angIn, 
            bool bSign)
        {
            double ret = angIn;
            // This initial value is the radian snapping threshold. The degree case replaces it
            // with 0.001°.
            double ang = EPS_ANG;

            switch (angTypeIn) /* reducido*/
            {
                case CAD_ANGLE.AG_DEGREE:

                    ang = 0.001;
                    while (ret >= 360.0)
                        ret -= 360.0;
                    while (ret <= -360.0)
                        ret += 360.0;

                    // Values within the threshold of zero are snapped to exactly 0, so that a
                    // residue such as -1e-12 does not become 360° in the unsigned step.
                    if (Math.Abs(ret) < ang)
                        ret = 0;
                    if (ret < 0.0 && !bSign)
                        ret += 360.0;
                    break;

                case CAD_ANGLE.AG_RADIAN:
                    
                    while (ret >= (2.0 * Math.PI))
                        ret -= (2.0 * Math.PI);
                    while (ret <= (-2.0 * Math.PI))
                        ret += (2.0 * Math.PI);

                    if (Math.Abs(ret) < ang)
                        ret = 0;
                    if (ret < 0.0 && !bSign)
                        ret += (2.0 * Math.PI);
                    break;

                // Tangents are returned unchanged.
                case CAD_ANGLE.AG_TANG:
                    break;
            }//switch	

            return ret;
        }//GeoRiduceAngle

        /// <summary>
        /// chequea si dos angulos son iguales
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="ang1"> angulo 1 </param>
        /// <param name="ang2"> angulo 2 </param>
        /// <param name="epsAng"> epsilon angular </param>
        /// <returns> true / false </returns>
        public static bool GeoAngleEQAngle(CAD_ANGLE angType, 
            double ang1, double ang2, double epsAng)
        {
            double ai = ang1;
            double au = ang2;
            double risl = epsAng;
            // Both angles are brought into [0, 360) or [0, 2π) before comparing. Values just
            // either side of 0 are not wrapped together, so 359.9999° and 0° compare as different.
            switch (angType)
            {
                case CAD_ANGLE.AG_DEGREE:
                    while (ai >= 360.0)
                        ai -= 360.0;
                    while (ai < 0.0)
                        ai += 360.0;
                    while (au >= 360.0)
                        au -= 360.0;
                    while (au < 0.0)
                        au += 360.0;
                    if (!(Math.Abs(ai - au) <= risl))
                        return false;
                    break;

                case CAD_ANGLE.AG_RADIAN:
                    while (ai >= (2.0 * Math.PI))
                        ai -= (2.0 * Math.PI);
                    while (ai < 0.0)
                        ai += (2.0 * Math.PI);
                    while (au >= (2.0 * Math.PI))
                        au -= (2.0 * Math.PI);
                    while (au < 0.0)
                        au += (2.0 * Math.PI);
                    if (!(Math.Abs(ai - au) <= risl))
                        return false;
                    break;

                case CAD_ANGLE.AG_TANG:
                    // Two tangents both beyond ±LIMIT_TAN count as equal, because both mean
                    // vertical.
                    if ((ai >= LIMIT_TAN) && (au >= LIMIT_TAN))
                        return true;
                    if ((ai <= -LIMIT_TAN) && (au <= -LIMIT_TAN))
                        return true;
                    if (!(Math.Abs(ai - au) <= risl))
                        return false;
                    break;
            }//switch

            return true;
        }//GeoAngleEQAngle

        /// <summary>
        /// Devuelve el angulo formado por la sucesión de los tres puntos 
        /// indicados
        /// </summary>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="pnt1"> punto 1 </param>
        /// <param name="pnt2"> punto 2 </param>
        /// <param name="pnt3"> punto 3 </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleThreePnt(CAD_ANGLE angType, CAD_PNT2D pnt1, 
            CAD_PNT2D pnt2, CAD_PNT2D pnt3, ref double angOut)
        {
            angOut = 0.0;
            CAD_PNT3D ps1 = new CAD_PNT3D(pnt1.x, pnt1.y, 0.0);
            CAD_PNT3D ps2 = new CAD_PNT3D(pnt2.x, pnt2.y, 0.0);
            CAD_PNT3D ps3 = new CAD_PNT3D(pnt3.x, pnt3.y, 0.0);
            return GeoAngleThreePnt(angType, ps1, ps2, ps3, ref angOut);
        }//GeoAngleThreePnt

        /// <summary>
        /// Devuelve el angulo formado por la sucesión de los tres puntos
        /// indicados
        /// </summary>
        /// <param name="plane"> proyección </param>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="pnt1"> punto 1 </param>
        /// <param name="pnt2"> punto 2 </param>
        /// <param name="pnt3"> punto 3 </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleThreePnt(CAD_PLANE plane, CAD_ANGLE angType, 
            CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3, ref double angOut)
        {
            angOut = 0.0;
            // Projecting onto a plane zeroes the dropped coordinate on copies, so the callers'
            // points are untouched.
            if (plane == CAD_PLANE.PL_XYZ)
                return GeoAngleThreePnt(angType, pnt1, pnt2, pnt3, ref angOut);
            CAD_PNT3D ps1 = new CAD_PNT3D(pnt1);
            CAD_PNT3D ps2 = new CAD_PNT3D(pnt2);
            CAD_PNT3D ps3 = new CAD_PNT3D(pnt3);
            if (plane == CAD_PLANE.PL_ZX)
            {
                ps1.y = 0.0;
                ps2.y = 0.0;
                ps3.y = 0.0;
            }
            else if (plane == CAD_PLANE.PL_YZ)
            {
                ps1.x = 0.0;
                ps2.x = 0.0;
                ps3.x = 0.0;
            }
            else
            {
                ps1.z = 0.0;
                ps2.z = 0.0;
                ps3.z = 0.0;
            }
            return GeoAngleThreePnt(angType, ps1, ps2, ps3, ref angOut);
        }//GeoAngleThreePnt

        /// <summary>
        /// Devuelve el angulo formado por la sucesión de los tres puntos
        /// indicados
        /// </summary>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="pnt1"> punto 1 </param>
        /// <param name="pnt2"> punto 2 </param>
        /// <param name="pnt3"> punto 3 </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleThreePnt(CAD_ANGLE angType, CAD_PNT3D pnt1, 
            CAD_PNT3D pnt2, CAD_PNT3D pnt3, ref double angOut)
        {
            angOut = 0.0;
            // The angle is measured at pnt1 between the directions to pnt2 and pnt3. A repeated
            // pnt1 returns 0 with no angle, while pnt2 equal to pnt3 returns 1 with angle 0.
            if (CadPnt.PntEQPnt(pnt1, pnt2, EPS_EQ) ||
                CadPnt.PntEQPnt(pnt1, pnt3, EPS_EQ))
                return (short)0;
            if (CadPnt.PntEQPnt(pnt2, pnt3, EPS_EQ))
                return 1;
            CAD_LINE3D l1 = new CAD_LINE3D(pnt1, pnt2);
            // Collinear cases are settled before acos, where rounding is worst. pnt3 on segment
            // pnt1-pnt2, or pnt2 on segment pnt1-pnt3, gives 0. pnt1 on segment pnt2-pnt3 gives π.
            if (CadPnt.PntInLin(CAD_PLANE.PL_XYZ, l1, pnt3, EPS_Q))
                return 1;
            l1.p2.x = pnt3.x;
            l1.p2.y = pnt3.y;
            l1.p2.z = pnt3.z;
            if (CadPnt.PntInLin(CAD_PLANE.PL_XYZ, l1, pnt2, EPS_Q))
                return 1;
            l1.p1.x = pnt2.x;
            l1.p1.y = pnt2.y;
            l1.p1.z = pnt2.z;
            l1.p2.x = pnt3.x;
            l1.p2.y = pnt3.y;
            l1.p2.z = pnt3.z;
            if (CadPnt.PntInLin(CAD_PLANE.PL_XYZ, l1, pnt1, EPS_Q))
            {
                angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, 
                    angType, Math.PI);
                return 1;
            }
            double ax = pnt2.x - pnt1.x;
            double ay = pnt2.y - pnt1.y;
            double az = pnt2.z - pnt1.z;
            double bx = pnt3.x - pnt1.x;
            double by = pnt3.y - pnt1.y;
            double bz = pnt3.z - pnt1.z;	/* coordenadas de loc puntos */	

            double ra = (ax * ax) + (ay * ay) + (az * az);
            double rb = (bx * bx) + (by * by) + (bz * bz);
            double aux = (ra * rb);

            // Zero-length vectors have no angle.
            if (CadLibrary.tg_parmzero(aux))
                return (short)0;

            ra = (ax * bx + ay * by + az * bz) / Math.Sqrt(aux);
            // A cosine near 0 is snapped to exactly π/2.
            if (CadLibrary.tg_parmzero(ra, EPS_EQ))
                ra = Math.PI / 2.0;
            else
                ra = Math.Acos(ra);

            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, ra);
            return 1;
        }//GeoAngleThreePnt

        /// <summary>
        /// cálculo angular entre dos lineas 
        /// </summary>
        /// <param name="plane"> proyección </param>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="lin1"> linea 1 </param>
        /// <param name="lin2"> linea 2 </param> 
        /// <param name="angOut"> angulo entre las dos lineas </param>
        /// <returns> true / false </returns>
        public static short GeoAngleTwoLin(CAD_PLANE plane, CAD_ANGLE angType, 
            CAD_LINE3D lin1, CAD_LINE3D lin2, ref double angOut)
        {
            double ang1 = 0.0, ang2 = 0.0;
            angOut = 0;

            CAD_LINE2D ls1 = new CAD_LINE2D(plane, lin1);
            CAD_LINE2D ls2 = new CAD_LINE2D(plane, lin2);
            if (CadGeo.GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN,
                ls1.p1, ls1.p2, ref ang1) == 0)
                return 0;
            if (CadGeo.GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN, 
                ls2.p1, ls2.p2, ref ang2) == 0)
                return 0;
            // Lines with the same direction return 0 and leave angOut at 0.
            if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN,
                ang1, ang2, EPS_ANG))
                return 0;
            if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN,
                ang1 - ang2, Math.PI, EPS_ANG))
            {
                angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, 
                    angType, Math.PI);
                return 1;
            }
            // The result is the counter-clockwise turn from lin1 to lin2, in (0, 2π). For lin1 at
            // 30° and lin2 at 10° this is 2π - 20°, that is 340°.
            double a = ang2 > ang1 ? ang2 - ang1 : 2D*Math.PI - (ang1 - ang2);
            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, a, true);
            return 1;
        }//GeoAngleTwoLin

        /// <summary>
        /// cálculo angular entre dos lineas
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="lin1"> linea 1 </param>
        /// <param name="lin2"> linea 2 </param> 
        /// <param name="angOut"> angulo entre las dos lineas </param>
        /// <returns> true / false </returns>
        public static short GeoAngleTwoLin(CAD_ANGLE angType, 
            CAD_LINE lin1, CAD_LINE lin2, ref double angOut)
        {
            angOut = 0.0;

            double x = 0.0;
            double y = 0.0;
            // inters_2r is expected to give 0 for intersecting lines. Any other code, such as for
            // parallel lines, returns 0.
            if (CadLibrary.inters_2r(lin1.a, lin1.b, lin1.c, 
                lin2.a, lin2.b, lin2.c, ref x, ref y) != 0)
                return 0;

            // A slope is only formed where b is nonzero. Vertical lines take the separate branches
            // below.
            double m1 = CadLibrary.tg_parmnotzero(lin1.b) ? 
                -lin1.a / lin1.b : 0.0;
            double m2 = CadLibrary.tg_parmnotzero(lin2.b) ? 
                -lin2.a / lin2.b : 0.0;
            if (CadLibrary.tg_parmzero(lin1.b))
            {
                angOut = CadLibrary.tg_parmzero(lin2.a) ? 
                    Math.PI / 2.0 : (Math.PI / 2.0 - (Math.Atan(m2)));
            }
            else if (CadLibrary.tg_parmzero(lin2.b))
            {
                angOut = CadLibrary.tg_parmzero(lin1.a) ? 
                    Math.PI / 2.0 : (Math.PI / 2.0 + (Math.Atan(m1)));
            }
            else if (CadLibrary.tg_parmzero(lin1.a))
            {
                angOut = Math.Atan(m2);
                angOut = angOut >= 0.0 ? Math.PI - angOut : -angOut;
            }
            else if (CadLibrary.tg_parmzero(lin2.a))
            {
                angOut = Math.Atan(m1);
                if (angOut <= 0.0) 
                    angOut += Math.PI;
            }
            else if (CadLibrary.tg_parmzero(m1 * m2 + 1.0))
            {
                angOut = Math.PI / 2.0;
            }
            else
            {
                // This is the usual tan(θ) = (m1 - m2)/(1 + m1·m2). A non-positive result is moved
                // into (0, π], so the angle is always taken as positive.
                angOut = Math.Atan((m1 - m2) / (m1 * m2 + 1.0));
                if (angOut <= 0.0) 
                    angOut += Math.PI;
            }
            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, 
                angType, angOut, true);
            return 1;
        }//GeoAngleTwoLin

        /// <summary>
        /// cálculo angular entre dos vectores
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="vect1"> vector 1 </param>
        /// <param name="vect2"> vector 2 </param> 
        /// <param name="angOut"> angulo entre las dos lineas </param>
        /// <returns> true / false </returns>
        public static short GeoAngleTwoVect(CAD_ANGLE angType, 
            CAD_VECT vect1, CAD_VECT vect2, ref double angOut)
        {
            double qm1, qm2;
            double q1, q2;
            angOut = 0.0;

            qm1 = vect1.VectModule();
            qm2 = vect2.VectModule();
            if (CadLibrary.tg_parmzero(qm1*qm2))
                return 0;

            q1 = vect1.cx * vect2.cx + vect1.cy * vect2.cy + vect1.cz * vect2.cz;
            q2 = q1 / qm1;
            q2 = q2 / qm2;
            angOut = q2;

            // Rounding can push the normalized dot product slightly past ±1. It is clamped here,
            // because Math.Acos would return NaN outside that range.
            if (q2 >= 1.0)
            {
                angOut = 0.0;
                return 1;
            }
            if (q2 <= -1.0)
            {
                angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_DEGREE, angType, 180.0);
                return 1;
            }
            angOut = Math.Acos(q2);
            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, angOut, true);
            return 1;
        }//GeoAngleTwoVect

        /// <summary>
        /// angulo de un punto respecto al origen de coordenadas
        /// </summary>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="pnt"> punto </param>
        /// <param name="angOut"> angulo </param>
        /// <returns></returns>
        public static short GeoAnglePnt(CAD_ANGLE angType, CAD_PNT2D pnt, ref double angOut)
        {
            CAD_PNT2D p0 = new CAD_PNT2D(0.0, 0.0);
            return CadGeo.GeoAngleTwoPnt(angType, p0, pnt, ref angOut);
        }//GeoAnglePnt

        /// <summary>
        /// angulo que forman dos puntos
        /// </summary>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="pnt1"> punto 1 </param>
        /// <param name="pnt2"> punto 2 </param>
        /// <param name="angOut"> angulo </param>
        /// <returns></returns>
        public static short GeoAngleTwoPnt(CAD_ANGLE angType, 
            CAD_PNT2D pnt1, CAD_PNT2D pnt2, ref double angOut)
        {
            angOut = 0.0;
            double angRad = 0.0;

            if ((Math.Abs(pnt1.x - pnt2.x) <= EPS_EQ) &&
                (Math.Abs(pnt1.y - pnt2.y) <= EPS_EQ))
                return 0;// error
            
            // Vertical and horizontal pairs are set exactly, not through the arctangent helper, so
            // that they land on exact multiples of π/2.
            if (Math.Abs(pnt1.x - pnt2.x) <= EPS_EQ)
                angRad = (pnt1.y < pnt2.y) ? Math.PI / 2.0 : 3.0 * Math.PI / 2.0;
            else if (Math.Abs(pnt1.y - pnt2.y) <= EPS_EQ)
                angRad = (pnt1.x < pnt2.x) ? 0.0 : Math.PI;
            else
                angRad = CadLibrary.tg_arcangle(2, pnt1, pnt2);
            
            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, angRad);
            return 1;
        }//GeoAngleTwoPnt

        /// <summary>
        /// angulo que determinan dos puntos, en el plano seleccionado
        /// </summary>
        /// <param name="plane"> plano para los dos puntos </param>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="pnt1"> punto 1 </param>
        /// <param name="pnt2"> punto 2 </param>
        /// <param name="angOut"> angulo </param>
        /// <returns></returns>
        public static short GeoAngleTwoPnt(CAD_PLANE plane, CAD_ANGLE angType,
            CAD_PNT3D pnt1, CAD_PNT3D pnt2, ref double angOut)
        {
            CAD_PNT2D _pnt1 = new CAD_PNT2D(plane, pnt1);
            CAD_PNT2D _pnt2 = new CAD_PNT2D(plane, pnt2);
            return GeoAngleTwoPnt(angType, _pnt1, _pnt2, ref angOut);
        }//GeoAngleTwoPnt

        /// <summary>
        /// angulo de una linea, en el plano seleccionado
        /// </summary>
        /// <param name="plane"> plano para la linea </param>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="lin"> linea </param>
        /// <param name="angOut"> angulo </param>
        /// <returns></returns>
        public static short GeoAngleLin(CAD_PLANE plane, CAD_ANGLE angType, CAD_LINE3D lin, ref double angOut)
        {
            CAD_PNT2D _pnt1 = new CAD_PNT2D(plane, lin.p1);
            CAD_PNT2D _pnt2 = new CAD_PNT2D(plane, lin.p2);
            return GeoAngleTwoPnt(angType, _pnt1, _pnt2, ref angOut);
        }//GeoAngleLin

        /// <summary>
        /// angulo entre una linea y un plano
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="lin"> linea </param>
        /// <param name="pln"> plano </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleLinPlane(CAD_ANGLE angType, 
            CAD_LINE3D lin, CAD_PLANE_EQU pln, ref double angOut)
        {
            CAD_PM_LINE_3D linEqu = new CAD_PM_LINE_3D(); 
            double aux;
            CAD_PLANE_EQU plnIn = new CAD_PLANE_EQU(pln);
            angOut = 0.0;

            // Both the plane and the line direction are normalized, so their dot product is the
            // cosine between the normal and the line. π/2 minus its acos gives the line-to-plane
            // angle.
            if (CadLibrary.tg_normalizeplane(ref plnIn)!= 0 ||
                CadLibrary.tg_normallineeqspace(lin.p1, lin.p2, ref linEqu) != 0)
                return 0;
            aux = plnIn.a * linEqu.dx + plnIn.b * linEqu.dy + plnIn.c * linEqu.dz;
            aux = Math.PI / 2.0 - Math.Acos(aux);
            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, aux);
            return 1;
        }//GeoAngleLinPlane

        /// <summary>
        /// angulo formado por dos planos
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="pln1"> plano 1 </param>
        /// <param name="pln2"> plano 2 </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAnglePlanePlane(CAD_ANGLE angType, 
            CAD_PLANE_EQU pln1, CAD_PLANE_EQU pln2, ref double angOut)
        {
            double aux;
            CAD_PLANE_EQU plnAux1 = new CAD_PLANE_EQU(pln1);
            CAD_PLANE_EQU plnAux2 = new CAD_PLANE_EQU(pln2);
            angOut = 0.0;
            if (CadLibrary.tg_normalizeplane(ref plnAux1)!= 0 ||
                CadLibrary.tg_normalizeplane(ref plnAux2) != 0)
                return 0;

            aux = (plnAux1.a * plnAux2.a + plnAux1.b * plnAux2.b + plnAux1.c * plnAux2.c);
            aux = Math.Acos(aux);
            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, aux);
            return 1;
        }//GeoAnglePlanePlane

        /// <summary>
        /// angulo formado en el centro de un arco
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="arc"> arco </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleArc(CAD_ANGLE angType, CAD_ARC3D arc, ref double angOut)
        {
            double ci = 0.0, cu = 0.0;
            angOut = 0.0;
            if (CadArc.ArcoDim(arc.sp.x, arc.sp.y, arc.ep.x, 
                arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, 
                ref ci, ref cu) == -1)
                return 0;
            // ArcoDim yields the central angle in ci and the length in cu. cu is then reused for
            // the converted angle.
            cu = ci;
            if (angType == CAD_ANGLE.AG_DEGREE)
                cu = CadLibrary.tg_degrees(ci);
            else if (angType == CAD_ANGLE.AG_TANG)
            {
                cu = ci;
                if (GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, ci, 0.5 * Math.PI, EPS_ANG))
                    cu = INFINITE_TAN;
                else if (GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, ci, 1.5 * Math.PI, EPS_ANG))
                    cu = -INFINITE_TAN;
                else 
                    cu = Math.Tan(ci);
            }
            angOut = cu;
            return 1;
        }//GeoAngleArc

        /// <summary>
        /// angulo de un arco en el espacio, en el plano seleccionado
        /// </summary>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="arc"> arco </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleArc(CAD_ANGLE angType, CAD_ARCSPACE arc, ref double angOut)
        {
            short angType_Face = 0; /*indica si el arco esta definido sobre el plano YX */
            angOut = 0.0;
            CAD_FACE3D baseToFace = new CAD_FACE3D();
            CAD_ARC3D sArc = new CAD_ARC3D();
            if (CadArcSp.ArcSpaceToArc(arc, ref baseToFace, ref sArc, ref angType_Face) == 0)
                return 0;

            return GeoAngleArc(angType, sArc, ref angOut);
        }//GeoAngleArc

        /// <summary>
        /// angulo formado por el arco y el punto, en el plano seleccionado
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="arc"> arco </param>
        /// <param name="pnt"> punto </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleArcPnt(CAD_ANGLE angType, CAD_ARC3D arc, 
            CAD_PNT2D pnt, ref double angOut)
        {
            double angRadians = 0.0;
            short code = GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN, arc.cp, pnt, ref angRadians);
            // The tangent at pnt is the radius direction turned by ±90°. The turning sense follows
            // sr, with sr 0 subtracting 90°.
            if (arc.sr == 0)
                angRadians -= Math.PI / 2.0;
            else 
                angRadians += Math.PI / 2.0;

            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, angRadians);

            return code;
        }//GeoAngleArcPnt

        /// <summary>
        /// angulo formado por el arco en el espacio y el punto, en el plano seleccionado
        /// </summary>
        /// <param name="angType"> tipo de angulo </param>
        /// <param name="arc"> arco en el espacio </param>
        /// <param name="pnt"> punto </param>
        /// <param name="angOut"> angulo </param>
        /// <returns> true / false </returns>
        public static short GeoAngleArcPnt(CAD_ANGLE angType, CAD_ARCSPACE arc, 
            CAD_PNT3D pnt, ref double angOut)
        {
            short angType_Face = 0; /* indica si el arco esta definido sobre el plano YX */
            CAD_FACE3D baseToFace = new CAD_FACE3D();
            CAD_ARC3D sArc = new CAD_ARC3D();
            if (CadArcSp.ArcSpaceToArc(arc, 
                ref baseToFace, ref sArc, ref angType_Face) == 0)
                return 0;
            CAD_PNT3D p = CadFace.PntFromBaseToFace(baseToFace, pnt);
            CAD_PNT2D pP = new CAD_PNT2D(p.x, p.y);

            double angRadians = 0.0;
            short code = GeoAngleArcPnt(CAD_ANGLE.AG_RADIAN, sArc, pP, ref angRadians);
            // When flattening to the face frame flips the arc's sense, the tangent angle is
            // mirrored to match the original arc.
            if (sArc.sr != arc.sr)
                angRadians = 2.0 * Math.PI - angRadians;

            angOut = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, angRadians);

            return code;
        }//GeoAngleArcPnt

        /// <summary>
        /// Devuelve en los parametros de salida la orientacion del punto
        /// respecto al origen de coordenadas: alfa y beta.
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="pnt"> punto </param>
        /// <param name="beta"> angulo beta </param>
        /// <param name="alfa"> angulo alfa </param>
        /// <returns> true / false </returns>
        public static short GeoOrientedPnt(CAD_ANGLE angType, CAD_PNT3D pnt, ref double beta, ref double alfa)
        {
            CAD_VECT vAux = new CAD_VECT(pnt);
            return GeoOrientedPnt(angType, vAux, ref beta, ref alfa);
        }//GeoOrientedPnt

        /// <summary>
        /// Devuelve en los parametros de salida la orientacion del vector
        /// respecto al origen de coordenadas: alfa y beta. 
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="vect"> vector </param>
        /// <param name="beta"> angulo beta </param>
        /// <param name="alfa"> angulo alfa </param>
        /// <returns> true / false </returns>
        public static short GeoOrientedPnt(CAD_ANGLE angType, 
            CAD_VECT vect, ref double beta, ref double alfa)
        {
            CAD_VECT vAux = new CAD_VECT(vect);
            
            beta = 0.0;
            alfa = 0.0;

            // A zero-length vector returns 0 with both angles at 0.
            if (vAux.VectNormalize() == false)
                return 0;

            // beta is the angle from +Z and alfa is the azimuth in XY. When cx is nonzero, beta is
            // recomputed with atan2 from cx/cos(alfa), which keeps its quadrant. cx/cos(alfa) is
            // clamped to ±1 first.
            double b = Math.Acos(vAux.cz);
            double a = 0.0;
            if (CadLibrary.tg_parmnotzero(vAux.cx))
            {
                a = Math.Atan2(vAux.cy, vAux.cx);
                double cos = Math.Cos(a);
                double aux = vAux.cx / cos;

                if (Math.Abs(aux) > 1.0)
                    aux = aux > 0.0 ? 1.0 : -1.0;
                b = Math.Atan2(aux, vAux.cz);
            }
            else if (CadLibrary.tg_parmnotzero(vAux.cy))
            {
                double sin = Math.Sin(b);
                a = vAux.cy / sin;
                if (Math.Abs(a) > 1.0)
                    a = a > 0.0 ? 1.0 : -1.0;
                a = Math.Asin(a);
            }//else if

            // comprimo angulos
            if (Math.Abs(b - Math.PI) < EPS_ANG)
                b = Math.PI;
            else if (Math.Abs(b - 2.0 * Math.PI) < EPS_ANG)
                b = 0.0;
            else if (Math.Abs(b) >= EPS_ANG && 
                Math.Abs(a - Math.PI) < EPS_ANG)
            {
                a = 0.0;
                b = -b;
            }

            alfa = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, a, true);
            beta = CadGeo.GeoAngle(CAD_ANGLE.AG_RADIAN, angType, b, true);
            return 1;
        }//GeoOrientedPnt

        /// <summary>
        /// longitud
        /// </summary>
        /// <param name="dX"> dx </param>
        /// <param name="dY"> dy </param>
        /// <returns> longitud </returns>
        public static double GeoLength(double dX, double dY)
        {
            double q = (dX * dX) + (dY * dY);

            // The square root is skipped for zero, which returns 0.0 exactly.
            if (q > 0.0)
                q = Math.Sqrt(q);
            return q;
        }//GeoLength

        /// <summary>
        /// longitud
        /// </summary>
        /// <param name="dX"> dx </param>
        /// <param name="dY"> dy </param>
        /// <param name="dZ"> dz </param>
        /// <returns> longitud </returns>
        public static double GeoLength(double dX, double dY, double dZ)
        {
            double q = (dX * dX) + (dY * dY) + (dZ * dZ);

            if (q > 0.0)
                q = Math.Sqrt(q);
            return q;
        }//GeoLength

        /// <summary>
        /// longitud entre dos puntos
        /// </summary>
        /// <param name="plane"> proyección </param>
        /// <param name="lin"> linea </param>
        /// <returns> longitud </returns>
        public static double GeoLengthLin(CAD_PLANE plane, CAD_LINE3D lin)
        {
            return GeoDistancePntToPnt(plane, lin.p1, lin.p2);
        }//GeoLengthLin

        /// <summary>
        /// longitud entre dos puntos
        /// </summary>
        /// <param name="lin"> linea </param>
        /// <returns> longitud </returns>
        public static double GeoLengthLin(CAD_LINE2D lin)
        {
            return GeoDistancePntToPnt(lin.p1, lin.p2);
        }//GeoLengthLin

        /// <summary>
        /// longitud del arco en el plano XY
        /// </summary>
        /// <param name="arc"> arco </param>
        /// <returns> longitud del arco </returns>
        public static double GeoLengthArcPlane(CAD_ARC3D arc)
        {
            double ang1 = 0.0;
            double larco = 0.0;
            if (CadArc.ArcoDim(arc.sp.x, arc.sp.y, 
                arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, 
                arc.sr, ref ang1, ref larco) == -1)
                return 0.0;
            return larco;
        }//GeoLengthArcPlane

        /// <summary>
        /// longitud del arco en el espacio
        /// </summary>
        /// <param name="arc"> arco espacial </param>
        /// <returns> longitud del arco </returns>
        public static double GeoLengthArcSpace(CAD_ARC3D arc)
        {
            double ang1 = 0.0, larco = 0.0;
            if (CadArc.ArcoDim(arc.sp.x, arc.sp.y, 
                arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, 
                arc.sr, ref ang1, ref larco) == -1)
                return 0.0;

            // The arc length is combined with the end-to-start rise, as for a helix: the square
            // root of the planar length squared plus the z difference squared.
            ang1 = Math.Sqrt(larco * larco + 
                (arc.ep.z - arc.sp.z) * (arc.ep.z - arc.sp.z));
            return ang1;
        }//GeoLengthArcSpace

        /// <summary>
        /// longitud del arco en el espacio
        /// </summary>
        /// <param name="arc"> arco espacial </param>
        /// <returns> longitud del arco </returns>
        public static double GeoLengthArcSpace(CAD_ARCSPACE arc)
        {
            short angType_Face = 0; /* indica si el arco esta definido sobre el plano YX */
            CAD_FACE3D baseToFace = new CAD_FACE3D();
            CAD_ARC3D sArc = new CAD_ARC3D();
            if (CadArcSp.ArcSpaceToArc(arc, ref baseToFace, ref sArc, ref angType_Face) == 0)
                return 0.0;
            return GeoLengthArcSpace(sArc);
        }//GeoLengthArcSpace

        /// <summary>
        /// longitud de una conica
        /// </summary>
        /// <param name="conica"> entidad conica </param>
        /// <returns> longitud de la conica </returns>
        public static double GeoLengthArcConica(CAD_CONICA conica)
        {
            CAD_ARCCONICA ac = new CAD_ARCCONICA(conica);
            return GeoLengthArcConica(ac);
        }//GeoLengthArcConica

        /// <summary>
        /// longitud de una arco conica
        /// </summary>
        /// <param name="arcConica"> arco conica </param>
        /// <returns> longitud de la arco conica </returns>
        public static double GeoLengthArcConica(CAD_ARCCONICA arcConica)
        {
            // The tolerance is the larger of CadPnt.m_epsQ and EPS_Q.
            double epsilon = CadPnt.m_epsQ;
            if (epsilon < EPS_Q)
                epsilon = EPS_Q;
            CAD_PNT2D _pC = new CAD_PNT2D(arcConica.ell.cp.x, arcConica.ell.cp.y);
            bool created = false;
            // By default the conic is approximated with 30 points. For an ellipse, the integer
            // part of rad replaces that when it lies in 8..30.
            int maxNumPtos = 30;
            int radio = 0;
            if (arcConica.ell.tipo == (short)0) /* elipse */
            {
                radio = (int)(arcConica.ell.rad); /* numero puntos minimo para aproximar la arco conica */
                if (radio >= 8 && radio <= 30)
                    maxNumPtos = radio;
            }

            // ArcsListaConica fills up to this buffer of pieces. Zero pieces gives length 0.
            CAD_ARC3D[] v_erarcos = new CAD_ARC3D[128];
            int num_arcos = 0;
            if (!CadPoli.ArcsListaConica(arcConica.ell.angType, arcConica,
                created ? 1 : 0, _pC, maxNumPtos,
                epsilon, ref v_erarcos, ref num_arcos) || num_arcos == 0)
                return 0.0;

            double lastLength = 0.0;
            double larc = 0.0;
            double ang1 = 0.0;
            for (int i = 0; i < num_arcos; i++)
            {
                // Pieces whose start and end coincide are measured as a straight distance, which
                // is 0 here.
                if ((Math.Abs(v_erarcos[i].sp.x - v_erarcos[i].ep.x)<= EPS_EQ) && 
                    (Math.Abs(v_erarcos[i].sp.y - v_erarcos[i].ep.y) <= EPS_EQ))
                    larc = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XY, v_erarcos[i].sp, v_erarcos[i].ep);
                else
                    CadArc.ArcoDim(v_erarcos[i].sp.x, v_erarcos[i].sp.y, 
                        v_erarcos[i].ep.x, v_erarcos[i].ep.y, v_erarcos[i].cp.x, 
                        v_erarcos[i].cp.y, v_erarcos[i].sr, ref ang1, ref larc);
                lastLength += larc;
            }//for
            return lastLength;
        }//GeoLengthArcConica

        /// <summary>
        /// distancia entre dos puntos 3D
        /// </summary>
        /// <param name="plane"> proyección </param>
        /// <param name="pnt1"> punto 1 </param>
        /// <param name="pnt2"> punto 2 </param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToPnt(CAD_PLANE plane, CAD_PNT3D pnt1, CAD_PNT3D pnt2)
        {
            double dx = pnt1.x - pnt2.x;
            double dy = pnt1.y - pnt2.y;
            double dz = pnt1.z - pnt2.z;
            // PL_XYZ and any other plane keep all three differences.
            switch (plane)
            {
                case CAD_PLANE.PL_XY:
                    dz = 0.0;
                    break;
                case CAD_PLANE.PL_YZ:
                    dx = 0.0;
                    break;
                case CAD_PLANE.PL_ZX:
                    dy= 0.0;
                    break;
            }
            double q = (dx * dx) + (dy * dy) + (dz * dz);
            if (q > 0.0)
                q = Math.Sqrt(q);
            return q;
        }//GeoDistancePntToPnt

        /// <summary>
        /// distancia entre dos puntos 2D
        /// </summary>
        /// <param name="pnt1"> punto 1 </param>
        /// <param name="pnt2"> punto 2 </param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToPnt(CAD_PNT2D pnt1, CAD_PNT2D pnt2)
        {
            double dx = pnt1.x - pnt2.x;
            double dy = pnt1.y - pnt2.y;
            double q = (dx * dx) + (dy * dy);
            if (q > 0.0)
                q = Math.Sqrt(q);
            return q;
        }//GeoDistancePntToPnt

        /// <summary>
        /// distancia entre dos puntos
        /// </summary>
        /// <param name="pnt1"> punto 1 2D</param>
        /// <param name="pnt2"> punto 2 3D</param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToPnt(CAD_PNT2D pnt1, CAD_PNT3D pnt2)
        {
            double dx = pnt1.x - pnt2.x;
            double dy = pnt1.y - pnt2.y;
            double q = (dx * dx) + (dy * dy);
            if (q > 0.0)
                q = Math.Sqrt(q);
            return q;
        }//GeoDistancePntToPnt

        /// <summary>
        /// distancia entre dos puntos 2D
        /// </summary>
        /// <param name="x1"> punto 1 x </param>
        /// <param name="y1"> punto 1 y </param>
        /// <param name="x2"> punto 2 x </param>
        /// <param name="y2"> punto 2 y </param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToPnt(double x1, double y1, double x2, double y2)
        {
            double dx = x1 - x2;
            double dy = y1 - y2;
            double q = (dx * dx) + (dy * dy);
            if (q > 0.0)
                q = Math.Sqrt(q);
            return q;
        }//GeoDistancePntToPnt

        /// <summary>
        /// distancia entre dos puntos 3D
        /// </summary>
        /// <param name="x1"> punto 1 x </param>
        /// <param name="y1"> punto 1 y </param>
        /// <param name="z1"> punto 1 z</param>
        /// <param name="x2"> punto 2 x </param>
        /// <param name="y2"> punto 2 y </param>
        /// <param name="z2"> punto 2 z </param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToPnt(double x1, double y1, double z1, 
            double x2, double y2, double z2)
        {
            double dx = x1 - x2;
            double dy = y1 - y2;
            double dz = z1 - z2;
            double q = (dx * dx) + (dy * dy) + (dz * dz);
            if (q > 0.0)
                q = Math.Sqrt(q);
            return q;
        }//GeoDistancePntToPnt

        /// <summary>
        /// distancia de un punto a una linea
        /// </summary>
        /// <param name="plane"> proyección </param>
        /// <param name="pnt"> punto </param>
        /// <param name="lin"> linea</param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToLin(CAD_PLANE plane, CAD_PNT3D pnt, CAD_LINE3D lin)
        {
            CAD_PNT3D _pnt = new CAD_PNT3D(pnt.x, pnt.y, pnt.z);
            CAD_LINE3D _lin = new CAD_LINE3D(lin.p1, lin.p2);
            if (plane == CAD_PLANE.PL_YZ)
            {
                _lin.p1.x = 0.0;
                _lin.p2.x = 0.0;
                _pnt.x = 0.0;
            }
            else if (plane == CAD_PLANE.PL_ZX)
            {
                _lin.p1.y = 0.0;
                _lin.p2.y = 0.0;
                _pnt.y = 0.0;
            }
            else if (plane == CAD_PLANE.PL_XY)
            {
                _lin.p1.z = 0.0;
                _lin.p2.z = 0.0;
                _pnt.z = 0.0;
            }
            // For PL_XYZ the full 3D distance is used.
            return CadLibrary.tg_distpntlnsp_ls(_pnt, _lin);
        }//GeoDistancePntToLin

        /// <summary>
        /// Calcula la distancia de un punto a una linea
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="lin"> linea </param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToLin(CAD_PNT2D pnt, CAD_LINE2D lin)
        {
            CAD_PNT3D _pnt = new CAD_PNT3D(pnt.x, pnt.y, 0.0);
            CAD_LINE3D _lin = new CAD_LINE3D(lin.p1, lin.p2);
            return CadLibrary.tg_distpntlnsp_ls(_pnt, _lin);
        }//GeoDistancePntToLin

        /// <summary>
        /// distancia de un punto a un plano
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="pln"> plano </param>
        /// <returns> distancia </returns>
        public static double GeoDistancePntToPlane(CAD_PNT3D pnt, CAD_PLANE_EQU pln)
        {
            double aux = pln.a * pln.a + pln.b* pln.b + pln.c* pln.c;

            if (CadLibrary.tg_parmzero(aux))
                return 0.0;
            aux = Math.Sqrt(aux);
            aux = 1.0 / aux;

            double _d = (pln.a * pnt.x + pln.b * pnt.y + pln.c * pnt.z + pln.d);
            // The distance is signed. The sign is flipped when d >= 0, so the same point side
            // gives the same sign whatever sign the plane equation was written with.
            if (CadLibrary.tg_parmgezero(pln.d))
                aux = -aux;
            
            return (_d * aux);
        }//GeoDistancePntToPlane

        /// <summary>
        /// Calcula la distancia minima entre un punto y una linea,
        /// Resolution = RESOL_ON si esta en la linea
        /// Resolution = RESOL_ON_FIRST si esta en el primer punto de la linea
        /// Resolution = RESOL_ON_SECOND si esta en el segundo punto de la linea
        /// Resolution = RESOL_NOK la linea es un punto
        /// </summary>
        /// <param name="plane"> proyección </param>
        /// <param name="pnt"> punto </param>
        /// <param name="lin"> linea </param>
        /// <param name="distOut"> distancia </param>
        /// <param name="pntSol"> punto solución </param>
        /// <returns> enum RESOL_TYPE </returns>
        public static CAD_RESOLTYPE GeoMinDistancePntToLin(CAD_PLANE plane, 
            CAD_PNT3D pnt, CAD_LINE3D lin, ref double distOut, ref CAD_PNT2D pntSol)
        {
            distOut = GeoDistancePntToPnt(plane, pnt, lin.p1);
            double d1 = GeoDistancePntToPnt(plane, pnt, lin.p2);

            // An endpoint hit is reported before the perpendicular is built, because a zero
            // distance gives no usable perpendicular.
            if (CadLibrary.tg_parmzero(distOut, EPS_EQ))
            {
                pntSol.PntSet(plane, lin.p1);
                return CAD_RESOLTYPE.RESOL_ON_FIRST;
            }
            if (CadLibrary.tg_parmzero(d1, EPS_EQ))
            {
                pntSol.PntSet(plane, lin.p2);
                distOut = d1;
                return CAD_RESOLTYPE.RESOL_ON_SECOND;
            }
            // A degenerate line returns RESOL_NOK, but still gives the nearer endpoint and its
            // distance.
            if (CadPnt.PntEQPnt(plane, lin.p1, lin.p2, EPS_EQ))
            {
                if (distOut <= d1)
                    pntSol.PntSet(plane, lin.p1);
                else
                    pntSol.PntSet(plane, lin.p2);
                distOut = Math.Min(distOut, d1);
                return CAD_RESOLTYPE.RESOL_NOK;
            }

            CAD_PNT2D pP = new CAD_PNT2D(plane, pnt);
            CAD_LINE _l = new CAD_LINE(plane, lin);
            CAD_LINE lperp = new CAD_LINE();
            CadLibrary.tg_linepntperpend(_l, pP, ref lperp);

            CAD_PNT2D pref = new CAD_PNT2D(); // punto en el que se cortan las dos lineas
            CAD_LINE2D linSol = new CAD_LINE2D(plane, lin);
            // When the perpendicular foot falls outside the segment, the nearer endpoint is used
            // instead. RESOL_ON is only returned for a foot on the segment.
            if (CadLibrary.tg_intersect_ils(lperp, linSol, ref pref) == false)
            { 
                distOut = CadGeo.GeoDistancePntToPnt(pP, linSol.p1);
                d1 = CadGeo.GeoDistancePntToPnt(pP, linSol.p2);
                if (distOut <= d1)
                {
                    pntSol.x = linSol.p1.x;
                    pntSol.y = linSol.p1.y;
                    return (CAD_RESOLTYPE.RESOL_ON_FIRST);
                }
                pntSol.x = linSol.p2.x;
                pntSol.y = linSol.p2.y;
                distOut = d1;
                return (CAD_RESOLTYPE.RESOL_ON_SECOND);
            }
          
            distOut = CadGeo.GeoDistancePntToPnt(pP, pref);
            pntSol.x = pref.x;
            pntSol.y = pref.y;
            return (CAD_RESOLTYPE.RESOL_ON);
        }//GeoMinDistancePntToLin

        /// <summary>
        /// Calcula la distancia minima de un punto a un arco en plano XY
        /// Si el punto esta sobre el arco, calcula la distancia cero
        /// </summary>
        /// <param name="pnt">punto</param>
        /// <param name="arc">arco</param>
        /// <param name="distOut">distancia</param>
        /// <param name="pntSol">punto en la solucion sobre la curva</param>
        /// <returns> enum RESOL_TYPE </returns>
        public static CAD_RESOLTYPE  GeoMinDistancePntToArc(CAD_PNT2D pnt, CAD_ARC3D arc, 
            ref double distOut, ref CAD_PNT2D pntSol)
        {
            double d1 = GeoDistancePntToPnt(pnt, arc.sp);
            double d2 = GeoDistancePntToPnt(pnt, arc.ep);

            if (CadLibrary.tg_parmzero(d1, EPS_EQ))
            {
                pntSol.x = arc.sp.x;
                pntSol.y = arc.sp.y;
                distOut = d1;
                return CAD_RESOLTYPE.RESOL_ON_FIRST;
            }
            if (CadLibrary.tg_parmzero(d2, EPS_EQ))
            {
                pntSol.x = arc.ep.x;
                pntSol.y = arc.ep.y;
                distOut = d2;
                return CAD_RESOLTYPE.RESOL_ON_SECOND;
            }

            double rArc = arc.ArcoRad(false);
            double dPC = GeoDistancePntToPnt(pnt, arc.cp);
            CAD_LINE2D linea = new CAD_LINE2D();
            // From inside the circle, the ray runs from the center through pnt out to twice the
            // radius, so it reaches the arc. From outside, the segment runs from pnt to the
            // center. Either way the first crossing is the nearest point on the full circle.
            if (dPC <= rArc)
            { //cp - pnt
                linea.p1.x = arc.cp.x;
                linea.p1.y = arc.cp.y;
                CadPnt.punto_tpd(linea.p1.x, linea.p1.y,
                    pnt.x, pnt.y, 2.0 * rArc,
                    ref linea.p2.x, ref linea.p2.y);
            }
            else
            { // pnt - cp
                linea.p1.x = pnt.x;
                linea.p1.y = pnt.y;
                linea.p2.x = arc.cp.x;
                linea.p2.y = arc.cp.y;
            }

            // el arco sobre el plano XY
            CAD_PNT2D i1 = new CAD_PNT2D();
            CAD_PNT2D i2 = new CAD_PNT2D();
            if (CadPnt.PntIntLinArc(0,
                linea, arc, EPS_EQ, ref i1, ref i2) > 0)
            {
                distOut = CadGeo.GeoDistancePntToPnt(pnt, i1);
                pntSol.x = i1.x;
                pntSol.y = i1.y;
                return CAD_RESOLTYPE.RESOL_ON;
            }

            // When that nearest point is not on the arc, the nearer arc endpoint is the answer.
            if (d1 <= d2)
            {
                pntSol.x = arc.sp.x;
                pntSol.y = arc.sp.y;
                distOut = d1;
                return CAD_RESOLTYPE.RESOL_ON_FIRST;
            }
            
            pntSol.x = arc.ep.x;
            pntSol.y = arc.ep.y;
            distOut = d2;
            return CAD_RESOLTYPE.RESOL_ON_SECOND;
        }//GeoMinDistancePntToArc

        /// <summary>
        /// Calcula la distancia minima de un punto a un arco espacial,
        /// Resolution = RESOL_ON si esta en el arco
        /// </summary>
        /// <param name="pnt">punto</param>
        /// <param name="arc">arco espacial</param>
        /// <param name="distOut">distancia</param>
        /// <param name="pntSol">punto en la solucion sobre la curva</param>
        /// <returns> enum RESOL_TYPE </returns>
        public static CAD_RESOLTYPE GeoMinDistancePntToArc(CAD_PNT3D pnt, CAD_ARCSPACE arc, 
            ref double distOut, ref CAD_PNT3D pntSol)
        {
            short angType_Face = 0; // indica si el arco esta definido sobre el plano YX 
            CAD_FACE3D baseToFace = new CAD_FACE3D();
            CAD_ARC3D sArc = new CAD_ARC3D();
            if (CadArcSp.ArcSpaceToArc(arc, ref baseToFace, 
                ref sArc, ref angType_Face) == 0)
                return CAD_RESOLTYPE.RESOL_NOK;

            CAD_PNT3D p = CadFace.PntFromBaseToFace(baseToFace, pnt);
            CAD_PNT2D pP = new CAD_PNT2D(p.x, p.y);
            CAD_PNT2D pntAux2 = new CAD_PNT2D();
            CAD_RESOLTYPE ret = GeoMinDistancePntToArc(pP, sArc,
                ref distOut, ref pntAux2);
            p.x = pntAux2.x;
            p.y = pntAux2.y;
            p.z = 0.0;
            // The answer is found in the arc's face frame, at z = 0, and carried back to base
            // coordinates.
            pntSol = CadFace.PntFromFaceToBase(baseToFace, p);
            return ret;
        }//GeoMinDistancePntToArc

        /// <summary>
        /// distancia minima de un punto a una conica
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="conica"> conica </param>
        /// <param name="distOut"> distancia </param>
        /// <param name="pntSol"> pnt solucion </param>
        /// <returns> enum RESOL_TYPE </returns>
        public static CAD_RESOLTYPE GeoMinDistancePntToArcConica(CAD_PNT2D pnt, 
            CAD_ARCCONICA conica, ref double distOut, ref CAD_PNT2D pntSol)
        {
            distOut = 0.0;

            // el arco sobre el plano XY
            double epsilon = EPS_Q;
            double distAux, dF;
            dF = distAux = 0.0;

            // leemos el arco por poligonales
            CAD_ARC3D[] _arcs = new CAD_ARC3D[128];
            int nArcs = 0;
            // The conic is replaced by its pieces, and the smallest distance over all of them
            // wins. Pieces returning RESOL_NOK are ignored. If every piece does, the result is
            // RESOL_NOK with distance 0.
            if (CadPoli.ArcsListaConica(conica.ell.angType, conica,
                0, conica.ell.cp, 0,
                epsilon, ref _arcs, ref nArcs) == false || nArcs == 0)
                return CAD_RESOLTYPE.RESOL_NOK;

            bool created = false;
            CAD_PNT3D pntAux1 = new CAD_PNT3D(pnt.x, pnt.y, 0.0);
            CAD_LINE3D linAux = new CAD_LINE3D();
            CAD_PNT2D pntAux = new CAD_PNT2D();
            CAD_RESOLTYPE resol = CAD_RESOLTYPE.RESOL_NOK;
            CAD_RESOLTYPE resolAux = CAD_RESOLTYPE.RESOL_NOK;
            for (int i = 0; i < nArcs; i++)
            {
                if ((Math.Abs(_arcs[i].sp.x - _arcs[i].ep.x) <= epsilon) &&
                    (Math.Abs(_arcs[i].sp.y - _arcs[i].ep.y) <= epsilon))
                { // es una linea
                    linAux.p1 = _arcs[i].sp;
                    linAux.p2 = _arcs[i].ep;
                    resolAux = GeoMinDistancePntToLin(CAD_PLANE.PL_XY, pntAux1, linAux,
                        ref dF, ref pntAux);
                }
                else
                    resolAux = GeoMinDistancePntToArc(pnt, _arcs[i],
                        ref dF, ref pntAux);
                if (resolAux == CAD_RESOLTYPE.RESOL_NOK)
                    continue;
                // The first valid piece always sets the result. Later ones replace it only when
                // strictly closer.
                if (created == false || (created == true && dF < distAux))
                {
                    distAux = dF;
                    resol = resolAux;
                    pntSol = pntAux;
                    created = true;
                }
            }//for
            distOut = distAux;
            return resol;
        }//GeoMinDistancePntToArcConica

        /// <summary>
        /// chequea si tres puntos están alineados
        /// </summary>
        /// <param name="pnt1">punto 1</param>
        /// <param name="pnt2">punto 2</param>
        /// <param name="pnt3">punto 3</param>
        /// <param name="sr">izquierdo / derecho</param>
        /// <returns> true / false </returns>
        public static bool GeoWiseThreePti(CAD_PNT2D pnt1, CAD_PNT2D pnt2, CAD_PNT2D pnt3, ref short sr)
        {
            return GeoWiseThreePti(pnt1.x, pnt1.y, pnt2.x, pnt2.y, pnt3.x, pnt3.y, ref sr);
        }//GeoWiseThreePti

        /// <summary>
        /// chequea si tres puntos están alineados
        /// </summary>
        /// <param name="x1">punto 1 x</param>
        /// <param name="y1">punto 1 y</param>
        /// <param name="x2">punto 2 x</param>
        /// <param name="y2">puinto 2 y</param>
        /// <param name="x3">punto 3 x</param>
        /// <param name="y3">punto 3 y</param>
        /// <param name="sr">izquierdo / derecho</param>
        /// <returns> true / false </returns>
        public static bool GeoWiseThreePti(double x1, double y1, 
            double x2, double y2, double x3, double y3, ref short sr)
        {
            // aux3 is the z of the cross product of (p2 - p1) and (p3 - p2). Its sign gives the
            // turn at p2, and a positive turn sets sr to 1.
            double ax = x2 - x1;
            double bx = x3 - x2;
            double ay = y2 - y1;
            double by = y3 - y2;

            double aux1 = (by * ax);
            double aux2 = (ay * bx);
            double aux3 = aux1 - aux2;

            sr = 0;
            // For collinear points, a step that reverses direction and is no longer than the first
            // step returns false. Straight continuation sets sr to 1.
            if (Math.Abs(aux3) <= EPS_EQ)
            {
                if ((ax * bx) < 0.0 || (ay * by) < 0.0)
                {
                    if ((ax * ax + ay * ay) >= (bx * bx + by * by))
                        return false;
                }
                else
                    sr = 1;
            }
            else if (aux1 > aux2)
                sr = 1;

            return true;
        }//GeoWiseThreePti
        
        /// <summary>
        /// chequea si tres puntos están alineados
        /// </summary>
        /// <param name="plane">proyección</param>
        /// <param name="pnt1">punto 1</param>
        /// <param name="pnt2">punto 2</param>
        /// <param name="pnt3">punto 3</param>
        /// <param name="sr">izquierdo / derecho</param>
        /// <returns> true / false </returns>
        public static bool GeoWiseThreePti(CAD_PLANE plane, CAD_PNT3D pnt1, 
            CAD_PNT3D pnt2, CAD_PNT3D pnt3, ref short sr)
        {
            CAD_PNT2D pnt1_t;
            CAD_PNT2D pnt2_t;
            CAD_PNT2D pnt3_t;
            sr = 0;
            CAD_PLANE plane_t = plane; 
            // For PL_XYZ, points that share an x, y or z are handled in that plane. Otherwise they
            // are transformed into XY before testing.
            if (plane == CAD_PLANE.PL_XYZ)
            {
                if ((Math.Abs(pnt1.z - pnt2.z) <= EPS_EQ) &&
                    (Math.Abs(pnt1.z - pnt3.z) <= EPS_EQ))
                    plane_t = CAD_PLANE.PL_XY;
                else if ((Math.Abs(pnt1.x - pnt2.x) <= EPS_EQ) &&
                    (Math.Abs(pnt1.x - pnt3.x) <= EPS_EQ))
                    plane_t = CAD_PLANE.PL_YZ;
                else if ((Math.Abs(pnt1.y - pnt2.y) <= EPS_EQ) &&
                    (Math.Abs(pnt1.y - pnt3.y) <= EPS_EQ))
                    plane_t = CAD_PLANE.PL_ZX;
            }
            if (plane_t != CAD_PLANE.PL_XYZ)
            {
                pnt1_t = new CAD_PNT2D(plane_t, pnt1);
                pnt2_t = new CAD_PNT2D(plane_t, pnt2);
                pnt3_t = new CAD_PNT2D(plane_t, pnt3);
                return GeoWiseThreePti(pnt1_t, pnt2_t, pnt3_t, ref sr);
            }

            CAD_PNT3D val1 = new CAD_PNT3D();
            CAD_PNT3D val2 = new CAD_PNT3D();
            CAD_PNT3D val3 = new CAD_PNT3D();
            CAD_PNT3D[] v_pt = new CAD_PNT3D[3];
            double[,] origenX = new double[4, 4];
            double[,] destinoX = new double[4, 4];

            v_pt[0] = pnt1;
            v_pt[1] = pnt2;
            v_pt[2] = pnt3;

            CadLibrary.tg_getidmatrix3d(ref origenX);
            CadLibrary.tg_getidmatrix3d(ref destinoX);
            CadLibrary.tg_plane_to_xy(v_pt, 3, ref origenX, ref destinoX);

            CadLibrary.tg_transformpnt3d(origenX, v_pt[0], ref val1);
            CadLibrary.tg_transformpnt3d(origenX, v_pt[1], ref val2);
            CadLibrary.tg_transformpnt3d(origenX, v_pt[2], ref val3);

            plane_t = CAD_PLANE.PL_XY;
            pnt1_t = new CAD_PNT2D(plane_t, val1);
            pnt2_t = new CAD_PNT2D(plane_t, val2);
            pnt3_t = new CAD_PNT2D(plane_t, val3);

            return GeoWiseThreePti(pnt1_t, pnt2_t, pnt3_t, ref sr);
        }//GeoWiseThreePti


        /// <summary>
        /// invierte el resultado del retorno
        /// </summary>
        /// <param name="sr"> izquierdo / derecho </param>
        /// <returns> código de retorno </returns>
        public static short GeoInverse(short sr)
        {
            // A nonzero input gives 0 and zero gives 1.
            if (sr != 0)
                return 0;
            return 1;
        }//GeoInverse

        /// <summary>
        /// rota el resultado del retorno
        /// </summary>
        /// <param name="sr"> izquierdo / derecho </param>
        /// <returns> código de retorno </returns>
        public static short GeoRot(int sr)
        {
            // Any nonzero input collapses to 1.
            if (sr == 0)
                return 0;
            return 1;
        }//GeoRot

        /// <summary>
        /// calcula el plano que determinan tres puntos
        /// </summary>
        /// <param name="pnt1">punto 1</param>
        /// <param name="pnt2">punto 2</param>
        /// <param name="pnt3">punto 3</param>
        /// <param name="epsQ">tolerancia</param>
        /// <param name="plane">plano</param>
        /// <returns> código de retorno </returns>
        public static short GeoPlaneThreePti
            (CAD_PNT3D pnt1, CAD_PNT3D pnt2, CAD_PNT3D pnt3, double epsQ, ref CAD_PLANE plane)
        {
            plane = CAD_PLANE.PL_XYZ;
            // Tolerances below EPS_NANO fall back to EPS_EQ.
            double epsTo = epsQ < EPS_NANO
                ? EPS_EQ : epsQ;
            if (CadPnt.PntEQPnt(pnt1, pnt2, epsTo) &&
                CadPnt.PntEQPnt(pnt1, pnt3, epsTo))
                return (short)0;

            // The planes are checked in the order XY, ZX, YZ. Points sharing two coordinates lie
            // on an axis line, not a plane, and return 0.
            if (Math.Abs(pnt1.z - pnt2.z) <= epsTo &&
                Math.Abs(pnt1.z - pnt3.z) <= epsTo &&
                Math.Abs(pnt2.z - pnt3.z) <= epsTo)
                plane = CAD_PLANE.PL_XY;

            if (Math.Abs(pnt1.y - pnt2.y) <= epsTo &&
                Math.Abs(pnt1.y - pnt3.y) <= epsTo &&
                Math.Abs(pnt2.y - pnt3.y) <= epsTo)
            {
                if (plane == CAD_PLANE.PL_XYZ)
                    plane = CAD_PLANE.PL_ZX;
                else
                    return (short)0;
            }

            if (Math.Abs(pnt1.x - pnt2.x) <= epsTo &&
                Math.Abs(pnt1.x - pnt3.x) <= epsTo &&
                Math.Abs(pnt2.x - pnt3.x)<= epsTo)
            {
                if (plane == CAD_PLANE.PL_XYZ)
                    plane = CAD_PLANE.PL_YZ;
                else
                    return (short)0;
            }
            return 1;
        }//GeoPlaneThreePti

        /// <summary>
        /// linealizo una linea en muchos puntos tomados a la distancia 
        /// este dato devuelve varsolucion.points3d, cuenta la primera linea,
        /// muy largo
        /// </summary>
        /// <param name="lin"> linea </param>
        /// <param name="dd"> distancia </param>
        /// <param name="epsQ"> tolerancia </param>
        /// <param name="varRes"> matriz solucion </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeLin(CAD_LINE3D lin, double dd,
            double epsQ, ref double[,] varRes)
        {
            double epsTo = epsQ < EPS_Q ?
                EPS_Q : epsQ; 
            double dd0 = Math.Abs(dd);
            // The spacing is never below 5 times the tolerance, which caps the number of points
            // for tiny dd.
            if (dd0 < epsTo * 5.0)
                dd0 = epsTo * 5.0;

            varRes = null;
            double qLin = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, lin.p1, lin.p2);
            if (qLin < epsTo)
                return (short)0;

            // The step is shrunk so that a whole number of equal steps fits. For a length of 10
            // and dd of 3 this gives npas = 3 and steps of 3.333, with points at 0, 3.333, 6.667
            // and 10.
            int npas = (int)(qLin / dd0);
            if (npas > 1)
                dd0 = qLin / npas;
            else
            {
                npas = 1;
                dd0 = qLin;
            }

            varRes = new double[npas + 2, 3];
            if (varRes == null)
                return 0; // memoria insuficiente

            // Row 0 is a header holding 1, 2 and 3, not a point. Points start at row 1, so the
            // array has npas + 2 rows for npas + 1 points.
            varRes[0, 0] = 1;
            varRes[0, 1] = 2;
            varRes[0, 2] = 3;

            int k;
            CAD_PNT3D pnt = new CAD_PNT3D();
            qLin = 0.0;
            // The first and last points are copied from the line, so that rounding in the step sum
            // never moves the endpoints.
            for (k = 0; k <= npas; k++)
            {
                if (k == 0)
                    pnt = lin.p1;
                else if (k == npas)
                    pnt = lin.p2;
                else
                {
                    qLin += dd0;
                    CadPnt.PntDeltaLin(lin, qLin, ref pnt);
                }

                varRes[k + 1, 0] = pnt.x;
                varRes[k + 1, 1] = pnt.y;
                varRes[k + 1, 2] = pnt.z;
            }//for
            return 1;
        }//GeoLinearizeLin

        ///<summary>
        /// linealiza la linea 
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="lin"> linea </param>
        /// <param name="angS"> angulo begin </param>
        /// <param name="angE"> angulo end </param>
        /// <param name="maxPti"> numero de puntos max </param>
        /// <param name="epsQ"> tolerancia </param>
        /// <param name="varRes"> matriz plana a devolver </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeLin(CAD_ANGLE angType, CAD_LINE2D lin,
            double angS, double angE, short maxPti, double epsQ, ref double[,] varRes)
        {
            CAD_LINE3D l1 = new CAD_LINE3D(lin.p1, lin.p2);
            return CadGeo.GeoLinearizeLin(angType, l1,
                angS, angE, 0, maxPti, epsQ, ref varRes);
        }//GeoLinearizeLin

        /// <summary>
        /// linealiza una linea en el espacio 
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="lin"> linea </param>
        /// <param name="angS"> angulo begin </param>
        /// <param name="angE"> angulo end </param>
        /// <param name="pl3D"> proyección </param>
        /// <param name="maxPti"> numero de puntos max </param>
        /// <param name="epsQ"> tolerancia </param>
        /// <param name="varRes"> matriz plana a devolver </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeLin(CAD_ANGLE angType, CAD_LINE3D lin,
            double angS, double angE, short pl3D, short maxPti,
            double epsQ, ref double[,] varRes)
        {
            varRes = null;
            // Without CadPnt.IsLicenseKey the method returns 0 with varRes null.
            if (!CadPnt.IsLicenseKey)
                return 0;

            double epsTo = epsQ < EPS_Q
                ? EPS_Q : epsQ;

            // The requested point count is clamped to 20..1000.
            short _maxPti = maxPti;
            if (_maxPti < (short)20)
                _maxPti = (short)20;
            else if (_maxPti > (short)1000)
                _maxPti = (short)1000;

            // A pl3D of 0 or less works in XY only. z is then spread along the points after they
            // are built.
            double larc = CadGeo.GeoDistancePntToPnt(pl3D <= (short)0 ? 
                CAD_PLANE.PL_XY : CAD_PLANE.PL_XYZ, lin.p1, lin.p2);
            if (larc < epsTo)
                return (short)0;

            double angRef = 0.0;
            CadGeo.GeoAngleLin(pl3D <= (short)0 ? 
                CAD_PLANE.PL_XY : CAD_PLANE.PL_XYZ,
                CAD_ANGLE.AG_DEGREE, lin, ref angRef);

            double angTs = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_DEGREE, angS);
            double angTe = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_DEGREE, angE);
            // Start and end directions that are equal or opposite, and also equal to the line's
            // own direction, describe the straight chord. That case returns 0 with no points, so
            // callers use the plain line.
            if ((CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_DEGREE, angTs, angTe, 0.001)) ||
                (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_DEGREE, angTs, angTe - 180.0, 0.001)))
            {
                if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_DEGREE, angTs, angRef, 0.001))
                    return (short)0;
            }//if

            CAD_PNT3D pnt = new CAD_PNT3D();
            CAD_LINE3D linAux1 = new CAD_LINE3D();
            CAD_LINE3D linAux2 = new CAD_LINE3D();
            // The two tangents are built from the origin with the chord length as magnitude. Only
            // their p2 is used, as the tangent vectors of the curve.
            CadLine.LinPntLengthAng(CAD_ANGLE.AG_DEGREE, pnt, larc, angTs, ref linAux1);
            CadLine.LinPntLengthAng(CAD_ANGLE.AG_DEGREE, pnt, larc, angTe, ref linAux2);
            CAD_LINE3D linSol = new CAD_LINE3D(lin.p1, lin.p1);

            // se calcula todos los puntos que deberán conformar la poligonal 
            double dLambda = 0.001;
            int count = 0;
            short flagAux = 0; 
            double lambda = dLambda;
            double co2, co3, co4, co5, co6, co7;
            double d1;
            double dAux = 0.0;
            // This first pass samples the cubic Hermite curve at 1000 steps to count usable
            // points. A step shorter than twice the tolerance is skipped once, and the next step
            // is always counted, so short runs still advance.
            do
            {
                // These are the Hermite basis functions h00, h10, h01 and h11 of lambda. At lambda
                // 0 the curve is at lin.p1 and at lambda 1 it is at lin.p2.
                co2 = lambda * lambda;
                co3 = co2 * lambda;
                co4 = (2.0 * co3) - (3.0 * co2) + 1.0;
                co5 = co3 - (2.0 * co2) + lambda;
                co6 = (-2.0 * co3) + (3.0 * co2);
                co7 = co3 - co2;
                linSol.p2.x = co4 * lin.p1.x + co5 * linAux1.p2.x + co6 * lin.p2.x + co7 * linAux2.p2.x;
                linSol.p2.y = co4 * lin.p1.y + co5 * linAux1.p2.y + co6 * lin.p2.y + co7 * linAux2.p2.y;
                if (pl3D > (short)0)
                    linSol.p2.z = co4 * lin.p1.z + co5 * linAux1.p2.z + co6 * lin.p2.z + co7 * linAux2.p2.z;
                d1 = CadGeo.GeoDistancePntToPnt(pl3D <= (short)0 ? CAD_PLANE.PL_XY :
                    CAD_PLANE.PL_XYZ, linSol.p1, linSol.p2);
                if (flagAux == (short)0 && d1 < (2.0 * epsTo))
                    flagAux = (short)1;
                else
                {
                    count++;
                    flagAux = (short)0;
                }
                dAux += d1;
                linSol.p1 = linSol.p2;
                lambda += dLambda;
            } while (lambda < 1.0 + dLambda * 0.5);
            
            // The counted total is clamped to 20.._maxPti. The second pass then uses count equal
            // steps in lambda.
            if (count < 20)
                count = 20;
            else if (count > _maxPti)
                count = _maxPti;
            
            dLambda = 1.0 / count; 
            varRes = new double[count + 2, 3];
            if (varRes == null)
                return 0; // memoria insuficiente

            // count is raised by one because index 1 holds the start point, so the loop stops when
            // the last data row is reached.
            count++;
            varRes[0, 0] = 1;
            varRes[0, 1] = 2;
            varRes[0, 2] = 3;

            // Index 1 always holds the exact start point.
            linSol.p1 = linSol.p2 = lin.p1; // punto inicial
            bool flagBad = true;
            short count3 = 1; 
            flagAux = 0; 
            varRes[count3, 0] = linSol.p1.x;       /* punto inicial */
	        varRes[count3, 1] = linSol.p1.y;
            varRes[count3, 2] = linSol.p1.z;
            lambda = dLambda; 
            larc = 0.0;
            do
            {
                co2 = lambda * lambda;
                co3 = co2 * lambda;
                co4 = (2.0)*co3 - (3.0)*co2 + 1.0;
                co5 = co3- (2.0)*co2+ lambda;
                co6 = (-2.0)*co3+ (3.0)*co2;
                co7 = co3-co2;
                linSol.p2.x = co4 * lin.p1.x + co5 * linAux1.p2.x + 
                              co6 * lin.p2.x + co7 * linAux2.p2.x;
                linSol.p2.y = co4 * lin.p1.y + co5 * linAux1.p2.y + 
                              co6 * lin.p2.y + co7 * linAux2.p2.y;
                if (pl3D > (short)0)
                    linSol.p2.z = co4 * lin.p1.z + co5 * linAux1.p2.z + 
                                  co6 * lin.p2.z + co7 * linAux2.p2.z;
                lambda += dLambda;
                d1 = CadGeo.GeoDistancePntToPnt((pl3D <= (short)0 ? 
                    CAD_PLANE.PL_XY : CAD_PLANE.PL_XYZ), linSol.p1, linSol.p2);
                if (flagAux == (short)0 && d1 < 2.0*epsTo)
                    flagAux = (short)1;
                else
                {
                    count3++;
                    varRes[count3, 0] = linSol.p2.x;
                    varRes[count3, 1] = linSol.p2.y;
                    varRes[count3, 2] = linSol.p2.z;
                    larc += d1;
                    flagBad = false;
                    flagAux = (short)0;
                }
                linSol.p1 = linSol.p2;
            } while (count3 != count && lambda < 1.0 + dLambda * 0.5);

            // If every step was skipped as too short, no point was produced and the method fails
            // with varRes null.
            if (flagBad == true) // falló
            {
                varRes = null;
                return 0;
            }

            // The last written row is overwritten with the exact end point, so that the curve ends
            // on lin.p2.
            varRes[count3, 0] = lin.p2.x;     /* punto final  */
            varRes[count3, 1] = lin.p2.y;
            varRes[count3, 2] = lin.p2.z;
            double deltaZ = (lin.p2.z - lin.p1.z);
            // repartir la z
            d1 = 0.0;
            // For a planar curve the z difference is spread along the points in proportion to the
            // distance travelled in XY.
            if (pl3D <= (short)0 && Math.Abs(deltaZ) >= epsTo &&
                larc >= epsTo)
            {
                int iz = 2;
                for (; iz < count3; iz++)
                {
                    d1 += GeoDistancePntToPnt(varRes[iz - 1, 0],
                        varRes[iz - 1, 1], 
                        varRes[iz, 0], varRes[iz, 1]);
                    varRes[iz, 2] = lin.p1.z + deltaZ * d1 / larc;
                }
            }

            // Rows that were not reached are filled with the end point, so the array has no zero
            // rows.
            if (count3 < count)
            {
                do
                {
                    count3++;
                    varRes[count3, 0] = lin.p2.x;
                    varRes[count3, 1] = lin.p2.y;
                    varRes[count3, 2] = lin.p2.z;
                }
                while (count3 < count);
            }
            return 1;
        }//GeoLinearizeLin

        /// <summary>
        /// linealiza en el espacio
        /// </summary>
        /// <param name="arc"> arco </param>
        /// <param name="bModo"> modo de linealizado </param>
        /// <param name="dd"> distancia de linealizado </param>
        /// <param name="epsQ"> tolerancia </param>
        /// <param name="varRes"> puntos resultantes </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeArc(CAD_ARC3D arc, short bModo, 
            double dd, double epsQ, ref double[,] varRes)
        {
            return GeoLinearizeArc(arc, bModo, dd, 0.0, epsQ, ref varRes);
        }//GeoLinearizeArc

        /// <summary>
        /// linealiza en el espacio
        /// </summary>
        /// <param name="arc"> arco </param>
        /// <param name="bModo"> modo de linealizado </param>
        /// <param name="dd"> distancia de linealizado </param>
        /// <param name="dlMax"> distancia maxima </param>
        /// <param name="epsQ"> tolerancia </param>
        /// <param name="varRes"> puntos resultantes </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeArc(CAD_ARC3D arc, short bModo, 
            double dd, double dlMax, double epsQ, ref double[,] varRes)
        {
            double epsTo = epsQ < EPS_Q
                ? EPS_Q : epsQ;

            varRes = null;
            CAD_ARC3D arcAux = new CAD_ARC3D(arc);
            bool bClosed = false;
            // ArcAdjust reports a closed arc, and for one the start is forced onto the end so that
            // the points run the full turn.
            CadArc.ArcAdjust(ref arcAux, ref bClosed);
            if (CadLibrary.tg_parmzero(arcAux.rad, epsTo))
                return 0; // arco sin dimension valida

            if (bClosed == true)
            {
                arcAux.sp.x = arcAux.ep.x;
                arcAux.sp.y = arcAux.ep.y;
            }

            double dark = GeoLengthArcPlane(arcAux);
            double dh = (arcAux.ep.z - arcAux.sp.z);

            int nsteps = 0;
            double dStep = GeoLengtForLinearizeArc(bModo, dark, 
                arcAux.rad, dd, dlMax, epsTo, ref nsteps);

            // The step is measured along the helix, combining the planar length and the rise.
            // PntDeltaArcSpace is then stepped by that amount.
            dStep = Math.Sqrt(dark * dark + dh * dh) / nsteps;

            // Row 0 is the 1, 2, 3 header, and rows 1..nsteps+1 are the points.
            varRes = new double[nsteps + 2, 3];

            if (varRes == null)
                return 0; // memoria insuficiente

            varRes[0, 0] = 1;
            varRes[0, 1] = 2;
            varRes[0, 2] = 3;

            int k;
            dark = 0.0;
            CAD_PNT3D pnt = new CAD_PNT3D();
            for (k = 0; k <= nsteps; k++)
            {
                if (k == 0)
                    pnt = arcAux.sp;
                else if (k == nsteps)
                    pnt = arcAux.ep;
                else
                {
                    dark += dStep;
                    CadPnt.PntDeltaArcSpace(arcAux, dark, ref pnt);
                }
                varRes[k + 1, 0] = pnt.x;
                varRes[k + 1, 1] = pnt.y;
                varRes[k + 1, 2] = pnt.z;
            }//for
            
            return 1;
        }//GeoLinearizeArc

        /// <summary>
        /// linealiza en en plano elegido
        /// </summary>
        /// <param name="plane"> proyección </param>
        /// <param name="arc"> arco </param>
        /// <param name="bModo"> modo de linealizado </param>
        /// <param name="dd"> distancia de linealizado </param>
        /// <param name="dlMax"> distancia maxima </param>
        /// <param name="epsQ"> tolerancia </param>
        /// <param name="varRes"> puntos resultantes </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeArc(CAD_PLANE plane, CAD_ARCSPACE arc, short bModo,
            double dd, double dlMax, double epsQ, ref double[,] varRes)
        {
            if (plane == CAD_PLANE.PL_XYZ)
                return GeoLinearizeArc(arc, bModo, dd, dlMax, epsQ, ref varRes);

            CAD_PNT2D cpArc = new CAD_PNT2D(arc.cp.x, arc.cp.y);
            CAD_ARC3D arcAux = new CAD_ARC3D(arc.sp, arc.ep, cpArc, arc.sr);

            // XY normal
            if (plane == CAD_PLANE.PL_XY)
                return GeoLinearizeArc(arcAux, bModo, dd, dlMax, epsQ, ref varRes);

            varRes = null;
            double epsTo = epsQ < EPS_Q
                ? EPS_Q : epsQ;

            // El planos YZ, ZX
            if (plane == CAD_PLANE.PL_YZ)
            {
                arcAux.sp.PntSet(arc.sp.y, arc.sp.z, arc.sp.x);
                arcAux.ep.PntSet(arc.ep.y, arc.ep.z, arc.ep.x);
                arcAux.cp.PntSet(arc.cp.y, arc.cp.z);
            }
            else if (plane == CAD_PLANE.PL_ZX)
            {
                if (CadPnt.m_planeXZ > (short)0)
                {
                    arcAux.sp.PntSet(arc.sp.z, arc.sp.x, arc.sp.y);
                    arcAux.ep.PntSet(arc.ep.z, arc.ep.x, arc.ep.y);
                    arcAux.cp.PntSet(arc.cp.z, arc.cp.x);
                }
                else
                {
                    arcAux.sp.PntSet(arc.sp.x, arc.sp.z, arc.sp.y);
                    arcAux.ep.PntSet(arc.ep.x, arc.ep.z, arc.ep.y);
                    arcAux.cp.PntSet(arc.cp.x, arc.cp.z);
                }

            }
            else 
                return 0;

            bool bClosed = false;
            CadArc.ArcAdjust(ref arcAux, ref bClosed);
            if (CadLibrary.tg_parmzero(arcAux.rad, epsTo))
                return 0; // arco sin dimension valida

            if (bClosed == true)
            {
                arcAux.sp.x = arcAux.ep.x;
                arcAux.sp.y = arcAux.ep.y;
            }

            double dark = GeoLengthArcPlane(arcAux);
            double dh = (arcAux.ep.z - arcAux.sp.z);

            int nsteps = 0;
            double dStep = GeoLengtForLinearizeArc(bModo, dark,
                arcAux.rad, dd, dlMax, epsTo, ref nsteps);

            dStep = Math.Sqrt(dark*dark + dh*dh)/ nsteps;
            varRes = new double[nsteps + 2, 3];
            if (varRes == null)
                return 0; // memoria insuficiente

            varRes[0, 0] = 1;
            varRes[0, 1] = 2;
            varRes[0, 2] = 3;

            dark = 0.0;
            CAD_PNT3D pnt = new CAD_PNT3D();
            for (int k = 0; k <= nsteps; k++)
            {
                if (k == 0)
                    pnt = arcAux.sp;
                else if (k == nsteps)
                    pnt = arcAux.ep;
                else
                {
                    dark += dStep;
                    CadPnt.PntDeltaArcSpace(arcAux, dark, ref pnt);
                }

                // hay que cambiar el orden en ZY y en ZX
                if (plane == CAD_PLANE.PL_YZ)
                {
                    varRes[k + 1, 0] = pnt.z;
                    varRes[k + 1, 1] = pnt.x;
                    varRes[k + 1, 2] = pnt.y;
                }
                else if (plane == CAD_PLANE.PL_ZX)
                {
                    if (CadPnt.m_planeXZ > (short)0)
                    {
                        varRes[k + 1, 0] = pnt.y;
                        varRes[k + 1, 1] = pnt.z;
                        varRes[k + 1, 2] = pnt.x;
                    }
                    else
                    {
                        varRes[k + 1, 0] = pnt.x;
                        varRes[k + 1, 1] = pnt.z;
                        varRes[k + 1, 2] = pnt.y;
                    }
                }
            }//for
            return 1;
        }//GeoLinearizeArc

        /// <summary>
        /// linealiza un arco en el espacio 
        /// </summary>
        /// <param name="arc"> arco </param>
        /// <param name="bModo"> modo </param>
        /// <param name="dd"> tolerancia </param>
        /// <param name="epsQ"> prec </param>
        /// <param name="varRes"> matriz solucion </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeArc(CAD_ARCSPACE arc, short bModo, 
            double dd, double epsQ, ref double[,] varRes)
        {
            return GeoLinearizeArc(arc, bModo, dd, 0.0, epsQ, ref varRes);
        }//GeoLinearizeArc

        /// <summary>
        /// linealiza un arco en el espacio 
        /// </summary>
        /// <param name="arc"> arco </param>
        /// <param name="bModo"> modo </param>
        /// <param name="dd"> tolerancia </param>
        /// <param name="dlMax"> distancia maxima </param>
        /// <param name="epsQ"> prec </param>
        /// <param name="varRes"> matriz solucion </param>
        /// <returns> código de retorno </returns>
        public static short GeoLinearizeArc(CAD_ARCSPACE arc, short bModo, 
            double dd, double dlMax, double epsQ, ref double[,] varRes)
        {
            varRes = null;
            short angType_Face = 0; // indica si el arco esta definido sobre el plano YX 
            CAD_FACE3D baseToFace = new CAD_FACE3D();
            CAD_ARC3D sArc = new CAD_ARC3D();
            short ok = CadArcSp.ArcSpaceToArc(arc, ref baseToFace, 
                ref sArc, ref angType_Face);
            if (ok == 0)
                return 0;
            
            ok = GeoLinearizeArc(sArc, bModo, dd, dlMax, epsQ, ref varRes);
            if (varRes == null)
                return ok;

            // The points come out in the arc's own face frame and are carried back to base
            // coordinates. A failed transform discards them.
            if (CadFace.MatrixFromFaceToBase(baseToFace, ref varRes) == false)
            {
                varRes = null;
                return 0; // error 
            }

            return 1;
        }//GeoLinearizeArc

        /// <summary>
        /// nro de elementos que se calcula para la linealizacion de un arco
        /// </summary>
        /// <param name="dd"> delta </param>
        /// <param name="rad"> radio </param>
        /// <returns> longitud cordal </returns>
        public static double GeoLengthCordal(double dd, double rad)
        {
            double epsTo = EPS_Q;
            double dd0 = Math.Abs(dd);
            double rad0 = Math.Abs(rad);

            if (dd0 < epsTo || rad0 < epsTo)
                return 0.0;

            // The expression equals 2·rad·acos(1 - dd/rad): the arc length whose sagitta is dd.
            // For dd equal to rad it gives π·rad. It is defined for dd up to 2·rad.
            return (Math.Abs(2.0 * (Math.Atan(-(1.0 - dd0 / rad0) / 
                Math.Sqrt(-(1.0 - dd0 / rad0) * (1.0 - dd0 / rad0) + 1.0)) +
                2.0 * Math.Atan(1.0))) * rad0);
        }//GeoLengthCordal

        /// <summary>
        /// calcula la tangente a la circunferencia que pasa por el punto
        /// Devuelve solucion RESOL_ON si se ha sido podido calcular
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="arc"> arco </param>
        /// <param name="pntSol"> punto calculado </param>
        /// <returns> código de retorno </returns>
        public static CAD_RESOLTYPE GeoTanPntToArcPlane(CAD_PNT2D pnt, 
            CAD_ARC3D arc, ref CAD_PNT2D pntSol)
        {
            pntSol.x = pnt.x;
            pntSol.y = pnt.y;

            // The tangent length is the square root of (distance² - radius²). At or inside the
            // circle, within EPS_Q, no tangent exists.
            double distC_P = (pnt.x - arc.cp.x) * (pnt.x - arc.cp.x) +
                (pnt.y - arc.cp.y) * (pnt.y - arc.cp.y) -
                arc.ArcoRad(false) * arc.ArcoRad(false);
            if (distC_P > 0.0)
                distC_P = Math.Sqrt(distC_P);
            if (distC_P <= EPS_Q)
                return CAD_RESOLTYPE.RESOL_NOK;

            // circunferencia desde el punto
            CAD_ARC3D arcAux = new CAD_ARC3D();
            arcAux.cp.x = pnt.x;
            arcAux.cp.y = pnt.y;
            arcAux.sp.x = arcAux.ep.x = pnt.x + distC_P;
            arcAux.sp.y = arcAux.ep.y = pnt.y;
            arcAux.sp.z = arcAux.ep.z = 0.0;
            arcAux.sr = 0;
            arcAux.rad = distC_P;

            CAD_PNT2D pA = new CAD_PNT2D();
            CAD_PNT2D pB = new CAD_PNT2D();
            if (CadPnt.PntIntArcArc(0, arc, arcAux,
                EPS_Q, ref pA, ref pB) <= 0)
                return CAD_RESOLTYPE.RESOL_NOK;

            pntSol.x = pA.x;
            pntSol.y = pA.y;
            return CAD_RESOLTYPE.RESOL_ON;
        }//GeoTanPntToArcPlane

        /// <summary>
        /// calcula la tangente a la circunferencia que pasa por el punto
        /// Devuelve solucion RESOL_ON si se ha sido podido calcular
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="conica"> conica </param>
        /// <param name="pntSol"> punto calculado </param>
        /// <returns> código de retorno </returns>
        public static CAD_RESOLTYPE GeoTanPntToArcConica(CAD_PNT2D pnt, 
            CAD_ARCCONICA conica, ref CAD_PNT2D pntSol)
        {
            double epsTo = EPS_Q;
            CAD_ARC3D[] v_arc = new CAD_ARC3D[128];
            int nArc = 0;
            if (CadPoli.ArcsListaConica(conica.ell.angType, conica, 0, 
                conica.ell.cp, 0, epsTo, ref v_arc, ref nArc) == false ||
                nArc == 0)
            {
                return CAD_RESOLTYPE.RESOL_NOK;
            }

            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_PNT2D pA = new CAD_PNT2D();
            CAD_PNT2D pB = new CAD_PNT2D();
            for (int i=0; i< nArc; i++)
            {
                double distC_P = (pnt.x - v_arc[i].cp.x) * (pnt.x - v_arc[i].cp.x) + 
                    (pnt.y - v_arc[i].cp.y) * (pnt.y - v_arc[i].cp.y) -
                    v_arc[i].rad * v_arc[i].rad;
                // Pieces that contain pnt within their circle have no tangent and are skipped. The
                // first piece that gives an intersection decides the result.
                if (distC_P <= 0.0)
                    continue;
                distC_P = Math.Sqrt(distC_P);

                // circunferencia desde el punto
                arcAux.cp = pnt;
                arcAux.sp.x = pnt.x + distC_P;
                arcAux.sp.y = pnt.y;
                arcAux.sp.z = 0.0;
                arcAux.ep = arcAux.sp;
                arcAux.sr = 0;
                arcAux.rad = distC_P;

                if (CadPnt.PntIntArcArc(0, v_arc[i], arcAux, 
                    epsTo, ref pA, ref pB) <= 0)
                    continue;
                
                pntSol = pA; // la primera solucion
                return CAD_RESOLTYPE.RESOL_ON;
            }//for
            return CAD_RESOLTYPE.RESOL_NOK;
        }//GeoTanPntToArcConica


        /// <summary>
        /// calcula el area y el estado de un area
        /// </summary>
        /// <param name="varLines"> matriz geometricas de puntos </param>
        /// <param name="area"> area </param>
        /// <param name="perim"> perim </param>
        /// <param name="rot"></param>
        /// <returns> código de retorno </returns>
        /// <remarks>
        /// OK_on + rot = 1 area del poligono
        /// OK_off + rot = 0 poligono abierto,calculo del area
        /// rot
        ///  -1 indeterminado
        ///  0 sentido antihorario area negativa
        ///  1 sentido horario area positiva
        /// </remarks>
        public static short GeoGeometry(double[,] varLines, 
            ref double area, ref double perim, ref short rot)
        {
            area = perim = 0.0;
            rot = (short)-1;
            // On any failure area and perimeter are 0, rot is -1 and the method returns 0.
            if ((varLines == null) || (varLines.Rank != 2))
                return 0;

            double epsTo = CadPnt.m_epsQ < EPS_Q
                ? EPS_Q : CadPnt.m_epsQ;

            int nRow, nCol;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            if ((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE) ||
                nRow < 2)
                return 0;

            // Plain point lists need at least 4 rows, a closed triangle, before any area is
            // possible.
            if ((nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return 0;

            short posX, posY; // posición del primer punto en la matriz
            // With a type column the layout is type, x, y and more, so x moves to column 1. The
            // last two columns carry the arc center or the conic angles.
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);

            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }

            double p1x = varLines[0, posX];
            double p1y = varLines[0, posY];
            double p2x = varLines[nRow - 1, posX];
            double p2y = varLines[nRow - 1, posY];
            // The first and last points must coincide within the tolerance, because the area is
            // only computed for closed rings.
            if (GeoDistancePntToPnt(p1x, p1y, p2x, p2y) > epsTo)
                return (short)0; // no es un poligono

            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_LINE2D linAux = new CAD_LINE2D();
            double[,] varAux = null;

            int nx, ny;
            nx = ny = 0;

            short tt = (short)_WTYPES.W_LINE;
            short ok = 1;
            short hayArcos = 0;

            // The area sum is the shoelace term x2*y1 - y2*x1 for each step. It is later halved
            // and keeps its sign. For the square (0,0),(0,1),(1,1),(1,0),(0,0) the terms are 0, 1,
            // 1 and 0, giving 2. That yields rot 1 and area 1.
            for (int ip = 1; ip < nRow; ip++)
            {
                p2x = varLines[ip, posX];
                p2y = varLines[ip, posY];
                tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                    (short)_WTYPES.W_LINE : (short)varLines[ip, 0]);

                // tratamiento geometrico del calculo del area sobre XY
                if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                {
                    hayArcos = 1;
                    arcAux.ArcSet(p1x, p1y, 0.0, p2x, p2y, 0.0, 
                        varLines[ip, posI], varLines[ip, posF], 
                        (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                    // An arc whose start and end coincide is taken as a full circle. It is only
                    // accepted when it is the sole segment, that is a two-row matrix. Its area is
                    // added as ±2·π·r², so that halving it gives π·r², with the sign taken from
                    // sr.
                    if (CadPnt.PntEQPnt(CAD_PLANE.PL_XY, arcAux.sp, arcAux.ep, epsTo))
                    {
                        // A full circle mixed with other segments is rejected.
                        if (ip > 1 || nRow > 2)
                        {
                            ok = (short)0;
                            break;
                        }

                        // la circunferencia es XY
                        area += ((arcAux.sr == (short)0 ? 2.0 : -2.0)*
                             Math.PI*arcAux.rad*arcAux.rad);
                        perim += (2.0 * Math.PI * arcAux.rad);
                    }
                    else
                    {
                        // Other arcs are broken into points at a chord spacing of 50 times the
                        // tolerance. Output row 0 is a header and row 1 repeats the start, so the
                        // walk begins at row 2 and continues from the current p1.
                        GeoLinearizeArc(arcAux, (short)1, epsTo*50.0, epsTo, ref varAux); 
                        nx = ny = 0;

                        if (varAux != null)
                        {
                            nx = varAux.GetLength(0);
                            ny = varAux.GetLength(1);
                        }
                        if (nx < 3 || ny < 2)
                        {
                            ok = (short)0;
                            break;
                        }
                        for (int ix = 2; ix < nx; ix++)
                        {
                            p2x = varAux[ix, 0];
                            p2y = varAux[ix, 1];
                            area += (p2x*p1y - p2y*p1x);
                            double aux = (p2x - p1x)*(p2x-p1x) +
                                (p2y-p1y)*(p2y-p1y);
                            if (aux > 0)
                                perim += Math.Sqrt(aux);

                            p1x = p2x;
                            p1y = p2y;
                        }//for
                        varAux = null;
                    }//else
                }
                else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                {
                    hayArcos = 1;
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    // Conic segments are rebuilt from the start and end tangent angles stored in
                    // the row. If no usable point list comes back, the segment falls back to a
                    // straight chord.
                    GeoLinearizeLin(CAD_ANGLE.AG_DEGREE, linAux,
                        varLines[ip, posI], varLines[ip, posF],
                        (short)1000, epsTo, ref varAux);
                    nx = ny = 0;

                    if (varAux != null)
                    {
                        nx = varAux.GetLength(0);
                        ny = varAux.GetLength(1);
                    }
                    if (nx < 3 || ny < 2)
                    {
                        area += (p2x * p1y - p2y * p1x);
                        double aux = (p2x - p1x) * (p2x - p1x) +
                            (p2y - p1y) * (p2y - p1y);
                        if (aux > 0)
                            perim += Math.Sqrt(aux);
                    }//if
                    else
                    {
                        for (int ix = 2; ix < nx; ix++)
                        {
                            p2x = varAux[ix, 0];
                            p2y = varAux[ix, 1];
                            area += (p2x * p1y - p2y * p1x);
                            double aux = (p2x - p1x) * (p2x - p1x) +
                                (p2y - p1y) * (p2y - p1y);
                            if (aux > 0)
                                perim += Math.Sqrt(aux);

                            p1x = p2x;
                            p1y = p2y;
                        }//for
                    }//else
                    varAux = null;
                }//else if
                else if (tt == (short)_WTYPES.W_LINE)
                {
                    // linea
                    area += (p2x * p1y - p2y * p1x);
                    double aux = (p2x - p1x) * (p2x - p1x) +
                        (p2y - p1y) * (p2y - p1y);
                    if (aux > 0)
                        perim += Math.Sqrt(aux);
                }
                else
                {
                    ok = 0;
                    break;
                }
      
                p1x = p2x;
                p1y = p2y;
            }//for
            varAux = null;

            // A point-only polygon with a type column and fewer than 4 rows cannot enclose an
            // area, so it is rejected here. Without the type column this was already rejected
            // before the loop.
            if (ok > 0 && hayArcos == 0 && nCol > CadConstants._PTS_3D && nRow < 4)
                ok = 0;
            
            if (ok == 0)
            {
                area = 0;
                perim = 0;
                rot = (short)-1;
            }
            else
            {
                // The winding is only set when the doubled area exceeds the squared tolerance. A
                // degenerate polygon therefore keeps rot at -1 but still returns ok.
                if (Math.Abs(area) >= epsTo * epsTo)
                    rot = (short)(area > 0.0 ? 1 : 0);
                area *= 0.5;
            }

            return ok;
        }//GeoGeometry

        /// <summary>
        /// calcula el area de una geometria
        /// </summary>
        /// <param name="stPathFile"> archivo a leer </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="area"> area </param>
        /// <param name="perim"> perimetro </param>
        /// <param name="rot"> sentido </param>
        /// <returns> código de retorno </returns>
        /// <remarks>
        /// OK_on + rot = 1 area del poligono
        /// OK_off + rot = 0 poligono abierto,calculo del area
        /// rot
        ///  -1 indeterminado
        ///  0 sentido antihorario area negativa
        ///  1 sentido horario area positiva
        /// El parametro nRows &lt; 0 indica que el archivo tiene formato 3
        /// </remarks>
        public static short GeoGeometry(string stPathFile, int nRows, int nColumns, 
            ref double area, ref double perim, ref short rot)
        {
            area = perim = 0.0;
            rot = (short)-1;
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return 0; /* la ruta esta vacïa o no existe */

            // Any nonzero row count is accepted here. Its sign is passed through to select the
            // file format.
            if (Math.Abs(nRows) < 1 || nColumns < 2)
                return 0;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                // A file that yields no rows fails with 0.
                return 0;
            }
            short ok = GeoGeometry(varLines, ref area, ref perim, ref rot);
            varLines = null;
            return ok;
        }//GeoGeometry

        /// <summary>
        /// calcula si el punto esta en la geometria
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="varLines"> geometria </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        public static CAD_RESOLTYPE GeoPntInGeometry(CAD_PNT2D pnt, double[,] varLines,
            double epsQ)
        {
            return GeoPntInGeometry(pnt, varLines, false, epsQ);
        }//PntInGeometry

        /// <summary>
        /// calcula si el punto esta en la geometria
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="varLines"> geometria </param> 
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        public static CAD_RESOLTYPE GeoPntInGeometry(CAD_PNT2D pnt, 
            double[,] varLines, bool bMode, double epsQ)
        {
            if ((varLines == null) || (varLines.Rank != 2))
                return CAD_RESOLTYPE.RESOL_NOK;

            double epsTo = epsQ < EPS_Q
                ? EPS_Q : epsQ;

            int nRow, nCol;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            if (((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE)) ||
                (nRow < 2))
                return CAD_RESOLTYPE.RESOL_NOK;

            if (bMode == false && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            short posX, posY; /* posición del primer punto en la matriz */
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);

            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }

            double p1x = varLines[0, posX];
            double p1y = varLines[0, posY];
            double p2x = varLines[nRow - 1, posX];
            double p2y = varLines[nRow - 1, posY];
            bool bClosed = true;
            if (GeoDistancePntToPnt(p1x, p1y, p2x, p2y) > epsTo)
            {
                if (bMode == false)
                    return CAD_RESOLTYPE.RESOL_NOK; // no es un poligono
                bClosed = false;
            }

            // A closed ring of plain points needs at least 4 rows, because the last row repeats
            // the first, so this means 3 distinct vertices.
            if (bClosed && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_LINE2D linAux = new CAD_LINE2D();
            double[,] varAux = null;
            
            int nx, ny;
            nx = ny = 0;

            short tt = (short)_WTYPES.W_LINE;
            short ok = 1;
            short hayArcos = 0;
            int flagIn = 0;
            int ip;

            // chequeo de inclusion pnt-pnt
            for (ip = 0; ip < nRow; ip++)
            {
                if (GeoDistancePntToPnt(pnt.x, pnt.y,
                    varLines[ip, posX], varLines[ip, posY]) <= epsTo)
                    return CAD_RESOLTYPE.RESOL_ON_FIRST;
            }//for
           
            // primer chequeo por pnt de la geometria
            for (ip = 1; ip < nRow; ip++)
            {
                p2x = varLines[ip, posX];
                p2y = varLines[ip, posY];
                tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                    (short)_WTYPES.W_LINE : (short)varLines[ip, 0]);

                if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                {
                    hayArcos = 1;
                    arcAux.ArcSet(p1x, p1y, 0.0, p2x, p2y, 0.0, 
                        varLines[ip, posI], varLines[ip, posF],
                        (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                    if (Math.Abs(GeoDistancePntToPnt(arcAux.cp, pnt) - 
                        arcAux.rad) > epsTo)
                    {
                        p1x = p2x;
                        p1y = p2y;
                        continue;
                    }

                    if (CadPnt.PntEQPnt(CAD_PLANE.PL_XY, arcAux.sp, arcAux.ep, epsTo))
                    {
                        if (ip > 1 || nRow > 2)
                        {
                            ok = (short)0;
                            break;
                        }
                        // la circunferencia es XY
                        return CAD_RESOLTYPE.RESOL_ON_FIRST;
                    }
                    else
                    {
                        if (CadPnt.PntOnArc(arcAux, pnt) == true)
                            return CAD_RESOLTYPE.RESOL_ON_FIRST;
                    }//else
                }
                else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                {
                    hayArcos = 1;
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    GeoLinearizeLin(CAD_ANGLE.AG_DEGREE, linAux,
                        varLines[ip, posI], varLines[ip, posF],
                        (short)1000, epsTo, ref varAux);
                    nx = ny = 0;
                    if (varAux != null)
                    {
                        nx = varAux.GetLength(0);
                        ny = varAux.GetLength(1);
                    }//if
                    if (nx < 3 || ny < 2)
                    {
                        varAux = null;
                        // If the conic could not be expanded, its chord is tested instead.
                        if (CadPnt.PntInLin(linAux, pnt, epsTo))
                            return CAD_RESOLTYPE.RESOL_ON_FIRST;
                    }//if
                    else
                    {
                        for (int ix = 2; ix < nx; ix++)
                        {
                            p2x = varAux[ix, 0];
                            p2y = varAux[ix, 1];
                            linAux.LineSet(p1x, p1y, p2x, p2y);
                            if (CadPnt.PntInLin(linAux, pnt, epsTo))
                            {
                                varAux = null;
                                return CAD_RESOLTYPE.RESOL_ON_FIRST;
                            }

                            p1x = p2x;
                            p1y = p2y;
                        }//for
                    }//else
                    varAux = null;
                }
                else if (tt == (short)_WTYPES.W_LINE)
                {
                    // linea
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    if (CadPnt.PntInLin(linAux, pnt, epsTo))
                        return CAD_RESOLTYPE.RESOL_ON_FIRST;
                }
                else
                {
                    ok = (short)0;
                    break;
                }

                p1x = p2x;
                p1y = p2y;
            }//for
            varAux = null;

            if (ok == 0)
                return CAD_RESOLTYPE.RESOL_NOK;

            if (ok > 0 && hayArcos == 0 && 
                bClosed && nCol > CadConstants._PTS_3D && nRow < 4)
                return CAD_RESOLTYPE.RESOL_NOK;

            p1x = varLines[0, posX];
            p1y = varLines[0, posY];

            // Without arcs or conics the plain vertex list is enough for the parity test.
            // Otherwise each curved segment is expanded to points first.
            if (nCol < CadConstants._PTS_XYTYPE || hayArcos == 0)
            {
                // clasico
                for (ip = 1; ip < nRow; ip++)
                {
                    p2x = varLines[ip, posX];
                    p2y = varLines[ip, posY];
                    
                    // This is crossing-number parity. Each edge that straddles the horizontal line
                    // through pnt, with pnt to one side of it, flips flagIn. The half-open test
                    // (<= on one end, < on the other) counts a vertex shared by two edges only
                    // once.
                    if (((p2y <= pnt.y) && (pnt.y < p1y)) ||
                        ((p1y <= pnt.y) && (pnt.y < p2y)))
                    {
                        if (((p1y >= p2y) && 
                            ((pnt.x - p2x)*(p1y - p2y) < (p1x - p2x)*(pnt.y - p2y))) ||
                            ((p1y < p2y) && 
                            ((pnt.x - p2x)*(p1y - p2y) > (p1x - p2x)*(pnt.y - p2y))))
                            flagIn = (flagIn == 0 ? 1 : 0);
                    }//if
                    
                    p1x = p2x;
                    p1y = p2y;
                }//for
            }
            else
            {
                // en todos los tipos
                for (ip = 1; ip < nRow; ip++)
                {
                    p2x = varLines[ip, posX];
                    p2y = varLines[ip, posY];
                    
                    tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                        (short)_WTYPES.W_LINE : (short)varLines[ip, 0]);
                    
                    if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                    {
                        hayArcos = 1;
                        arcAux.ArcSet(p1x, p1y, 0.0, p2x, p2y, 0.0, 
                            varLines[ip, posI], varLines[ip, posF],
                            (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                        if (CadPnt.PntEQPnt(CAD_PLANE.PL_XY, arcAux.sp, arcAux.ep, epsTo))
                        {
                            // A full circle toggles the parity once when pnt is strictly inside
                            // its radius.
                            if (GeoDistancePntToPnt(arcAux.cp, pnt) < arcAux.rad)
                                flagIn = (flagIn == 0 ? 1 : 0);
                        }
                        else
                        {
                            GeoLinearizeArc(arcAux, (short)1, epsTo * 50.0, epsTo, ref varAux);
                            nx = ny = 0;

                            if (varAux != null)
                            {
                                nx = varAux.GetLength(0);
                                ny = varAux.GetLength(1);
                            }
                            if (nx < 3 || ny < 2)
                            {
                                ok = (short)0;
                                break;
                            }
                            for (int ix = 2; ix < nx; ix++)
                            {
                                p2x = varAux[ix, 0];
                                p2y = varAux[ix, 1];
                                if (((p2y <= pnt.y) && (pnt.y < p1y)) ||
                                    ((p1y <= pnt.y) && (pnt.y < p2y)))
                                {
                                    if (((p1y >= p2y) && 
                                        ((pnt.x - p2x) * (p1y - p2y) < 
                                        (p1x - p2x) * (pnt.y - p2y))) ||
                                        ((p1y < p2y) && 
                                        ((pnt.x - p2x) * (p1y - p2y) > 
                                        (p1x - p2x) * (pnt.y - p2y))))
                                        flagIn = (flagIn == 0 ? 1 : 0);
                                }//if

                                p1x = p2x;
                                p1y = p2y;
                            }//for
                            varAux = null;
                        }//else
                    }
                    else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                    {
                        hayArcos = 1;
                        linAux.LineSet(p1x, p1y, p2x, p2y);
                        GeoLinearizeLin(CAD_ANGLE.AG_DEGREE, linAux,
                            varLines[ip, posI], varLines[ip, posF],
                            (short)1000, epsTo, ref varAux);
                        nx = ny = 0;
                        if (varAux != null)
                        {
                            nx = varAux.GetLength(0);
                            ny = varAux.GetLength(1);
                        }//if
                        if (nx < 3 || ny < 2)
                        {
                            if (((p2y <= pnt.y) && (pnt.y < p1y)) ||
                                ((p1y <= pnt.y) && (pnt.y < p2y)))
                            {
                                if (((p1y >= p2y) && 
                                    ((pnt.x - p2x) * (p1y - p2y) < 
                                    (p1x - p2x) * (pnt.y - p2y))) ||
                                    ((p1y < p2y) && 
                                    ((pnt.x - p2x) * (p1y - p2y) > 
                                    (p1x - p2x) * (pnt.y - p2y))))
                                    flagIn = (flagIn == 0 ? 1 : 0);
                            }//if
                        }//if
                        else
                        {
                            for (int ix = 2; ix < nx; ix++)
                            {
                                p2x = varAux[ix, 0];
                                p2y = varAux[ix, 1];
                                if (((p2y <= pnt.y) && (pnt.y < p1y)) ||
                                    ((p1y <= pnt.y) && (pnt.y < p2y)))
                                {
                                    if (((p1y >= p2y) && 
                                        ((pnt.x - p2x) * (p1y - p2y) < 
                                        (p1x - p2x) * (pnt.y - p2y))) ||
                                        ((p1y < p2y) && 
                                        ((pnt.x - p2x) * (p1y - p2y) > 
                                        (p1x - p2x) * (pnt.y - p2y))))
                                        flagIn = (flagIn == 0 ? 1 : 0);
                                }//if
                                p1x = p2x;
                                p1y = p2y;
                            }//for
                        }//else
                        varAux = null;
                    }//else
                    else if (((p2y <= pnt.y) && (pnt.y < p1y)) ||
                        ((p1y <= pnt.y) && (pnt.y < p2y)))
                    {
                        if (((p1y >= p2y) && 
                            ((pnt.x - p2x) * (p1y - p2y) < (p1x - p2x) * (pnt.y - p2y))) ||
                            ((p1y < p2y) && 
                            ((pnt.x - p2x) * (p1y - p2y) > (p1x - p2x) * (pnt.y - p2y))))
                            flagIn = (flagIn == 0 ? 1 : 0);
                    }//if
                    
                    p1x = p2x;
                    p1y = p2y;
                }//for
            }//else
            // An open ring, allowed only when bMode is true, gets an implicit closing edge from
            // the last point back to the first.
            if (bClosed == false)
            {
                // tramo de cierre entre el ultimo y el primer punto
                p2x = varLines[0, posX];
                p2y = varLines[0, posY];
                if (((p2y <= pnt.y) && (pnt.y < p1y)) ||
                    ((p1y <= pnt.y) && (pnt.y < p2y)))
                {
                    if (((p1y >= p2y) && 
                        ((pnt.x - p2x) * (p1y - p2y) < (p1x - p2x) * (pnt.y - p2y))) ||
                        ((p1y < p2y) && 
                        ((pnt.x - p2x) * (p1y - p2y) > (p1x - p2x) * (pnt.y - p2y))))
                        flagIn = (flagIn == 0 ? 1 : 0);
                }//if

            }
            varAux = null;

            if (ok == 0)
                return CAD_RESOLTYPE.RESOL_NOK;

            // RESOL_ON here means strictly inside. A point on the boundary was already returned as
            // RESOL_ON_FIRST.
            return (flagIn == 0 ?
                CAD_RESOLTYPE.RESOL_OUT : CAD_RESOLTYPE.RESOL_ON);
        }//GeoPntInGeometry

        /// <summary>
        /// calcula si el punto esta en la geometria
        /// </summary>
        /// <param name="pnt"> punto </param>
        /// <param name="stPathFile"> ruta </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> tipo solucion </returns>
        /// <remarks>
        /// el parametro nRow &lt; 0 indica que el archivo tiene formato 3
        /// </remarks>
        public static CAD_RESOLTYPE GeoPntInGeometry(CAD_PNT2D pnt, string stPathFile, 
            int nRows, int nColumns, bool bMode, double epsQ)
        {
            CAD_RESOLTYPE ret = CAD_RESOLTYPE.RESOL_NOK;
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return ret; /* la ruta esta vacïa o no existe */

            if ((nColumns != CadConstants._PTS_2D) &&
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return ret;

            if (Math.Abs(nRows) < 2)
                return ret;

            // These are the same size limits the matrix method applies, checked before reading the
            // file.
            if (bMode == false && nColumns <= CadConstants._PTS_3D && Math.Abs(nRows) < 4)
                return ret;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return ret;
            }
            ret = GeoPntInGeometry(pnt, varLines, bMode, epsQ);
            varLines = null;
            return ret;
        }//GeoPntInGeometry

        /// <summary>
        /// calcula si la linea se pisa con la geometria
        /// </summary>
        /// <param name="lin"> linea </param>
        /// <param name="varLines"> geometria </param> 
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        public static CAD_RESOLTYPE GeoLinInGeometry(CAD_LINE2D lin, double[,] varLines,
            bool bMode, double epsQ)
        {
            if ((varLines == null) || (varLines.Rank != 2))
                return CAD_RESOLTYPE.RESOL_NOK; // error

            double epsTo = epsQ < EPS_Q
                ? EPS_Q : epsQ;

            int nRow, nCol;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            if (((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE)) ||
                (nRow < 2))
                return CAD_RESOLTYPE.RESOL_NOK; // error

            if (bMode == false && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK; // error

            short posX, posY; /* posición del primer punto en la matriz */
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);

            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }

            double p1x = varLines[0, posX];
            double p1y = varLines[0, posY];
            double p2x = varLines[nRow - 1, posX];
            double p2y = varLines[nRow - 1, posY];
            bool bClosed = true;
            if (GeoDistancePntToPnt(p1x, p1y, p2x, p2y) > epsTo)
            {
                if (bMode == false)
                    return CAD_RESOLTYPE.RESOL_NOK;
                bClosed = false;
            }

            if (bClosed && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            // primer chequeo por rectangulo
            CAD_RECT3D rect3 = new CAD_RECT3D();
            CadGeo.GeometryToRect(varLines, ref rect3);

            CAD_RECT2D _aux1 = new CAD_RECT2D(CAD_PLANE.PL_XY, rect3);
            // The line's box is built from its two endpoints.
            CAD_RECT2D _aux2 = new CAD_RECT2D(lin.p1, lin.p2);
            // The bounding-box test rejects lines that cannot touch the geometry, before any
            // segment work is done.
            if (_aux1.RectOutRect(_aux2))
                return CAD_RESOLTYPE.RESOL_OUT;

            // An endpoint on the boundary, or a failed test, is returned at once. Otherwise the
            // inside or outside result of the first endpoint becomes the answer when no segment
            // crosses the line.
            CAD_RESOLTYPE resol1 = CadGeo.GeoPntInGeometry(lin.p1, varLines, bMode, epsQ);
            if (resol1 == CAD_RESOLTYPE.RESOL_NOK ||
                resol1 == CAD_RESOLTYPE.RESOL_ON_FIRST)
                return resol1;

            CAD_RESOLTYPE resol2 = CadGeo.GeoPntInGeometry(lin.p2, varLines, bMode, epsQ);
            if (resol2 == CAD_RESOLTYPE.RESOL_NOK ||
                resol2 == CAD_RESOLTYPE.RESOL_ON_FIRST)
                return resol2;

            CAD_RESOLTYPE resol = CAD_RESOLTYPE.RESOL_NOK;

            double[,] varAux = null;
            int nx, ny;
            nx = ny = 0;
            short tt = (short)_WTYPES.W_LINE;
            double p2xA, p2yA;
            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_LINE2D linAux = new CAD_LINE2D();
            CAD_PNT2D pntOut = new CAD_PNT2D();
            double pre = epsTo;
            for (int ip = 1; ip < nRow; ip++)
            {
                p2x = varLines[ip, posX];
                p2y = varLines[ip, posY];

                tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                    (short)_WTYPES.W_LINE : (short)varLines[ip, 0]);
                
                if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                {
                    arcAux.ArcSet(p1x, p1y, 0.0, p2x, p2y, 0.0, 
                        varLines[ip, posI], varLines[ip, posF],
                        (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                    // arco espacial XY
                    resol = CadPnt.PntIntLinArc(1, lin, arcAux, pre, ref pntOut, ref linAux.p1) > 0 ? 
                        CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                }
                else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                {
                    // arco conico
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    
                    GeoLinearizeLin(CAD_ANGLE.AG_DEGREE, linAux,
                        varLines[ip, posI], varLines[ip, posF],
                        (short)1000, pre, ref varAux);
                    nx = ny = 0;
                    if (varAux != null)
                    {
                        nx = varAux.GetLength(0);
                        ny = varAux.GetLength(1);
                    }
                    // If the conic cannot be expanded, its chord is tested against the line.
                    if (nx < 3 || ny < 2)
                        resol = CadPnt.PntIntLinLin(linAux, lin, pre, ref pntOut);
                    else
                    {
                        for (int ix = 2; ix < nx; ix++)
                        {
                            p2xA = varAux[ix, 0];
                            p2yA = varAux[ix, 1];
                            linAux.LineSet(p1x, p1y, p2xA, p2yA);
                            resol = CadPnt.PntIntLinLin(linAux, lin, pre, ref pntOut);
                            if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                                break;
                        }//for
                    }
                    varAux = null;
                }
                else
                {
                    // linea
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    resol = CadPnt.PntIntLinLin(linAux, lin, pre, ref pntOut);
                }

                p1x = p2x;
                p1y = p2y;

                // Setting bClosed here also suppresses the closing-edge test after a hit has
                // already been found.
                if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                {
                    bClosed = true;
                    break;
                }
            }//for
            if (bClosed == false)
            {
                // tramo de cierre entre el ultimo y el primer punto
                p2x = varLines[0, posX];
                p2y = varLines[0, posY];
                linAux.LineSet(p1x, p1y, p2x, p2y);
                resol = CadPnt.PntIntLinLin(linAux, lin, pre, ref pntOut);
            }
            varAux = null;

            if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                return CAD_RESOLTYPE.RESOL_ON_FIRST; // cruza con la geometria

            // With no crossing, the line shares the first endpoint's result, because both
            // endpoints were found on the same side.
            return resol1;
        }//GeoLinInGeometry

        /// <summary>
        /// calcula si la linea se pisa con la geometria
        /// </summary>
        /// <param name="lin"> linea </param>
        /// <param name="stPathFile"> archivo a leer </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        /// <remarks>
        /// el parametro nRow &lt; 0 indica que el archivo tiene formato 3
        /// </remarks>
        public static CAD_RESOLTYPE GeoLinInGeometry(CAD_LINE2D lin, string stPathFile,
            int nRows, int nColumns, bool bMode, double epsQ)
        {
            CAD_RESOLTYPE ret = CAD_RESOLTYPE.RESOL_NOK;
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return ret; // la ruta esta vacïa o no existe

            if ((nColumns != CadConstants._PTS_2D) &&
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return ret; // error

            if (Math.Abs(nRows) < 2)
                return ret; // error

            if (bMode == false && nColumns <= CadConstants._PTS_3D && Math.Abs(nRows) < 4)
                return ret;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return ret;
            }
            ret = GeoLinInGeometry(lin, varLines, bMode, epsQ);
            varLines = null;
            return ret;
        }//GeoLinInGeometry

        /// <summary>
        /// calcula si el arco se pisa con la geometria
        /// </summary>
        /// <param name="arc"> arco </param>
        /// <param name="varLines"> geometria </param> 
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        public static CAD_RESOLTYPE GeoArcInGeometry(CAD_ARC3D arc, double[,] varLines,
            bool bMode, double epsQ)
        {
            if ((varLines == null) || (varLines.Rank != 2))
                return CAD_RESOLTYPE.RESOL_NOK;

            double epsTo = epsQ < EPS_Q
                ? EPS_Q : epsQ;

            int nRow, nCol;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            if (((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE)) ||
                (nRow < 2))
                return CAD_RESOLTYPE.RESOL_NOK;

            if (bMode == false && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            short posX, posY; /* posición del primer punto en la matriz */
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);

            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }

            double p1x = varLines[0, posX];
            double p1y = varLines[0, posY];
            double p2x = varLines[nRow - 1, posX];
            double p2y = varLines[nRow - 1, posY];
            bool bClosed = true;
            if (GeoDistancePntToPnt(p1x, p1y, p2x, p2y) > epsTo)
            {
                if (bMode == false)
                    return CAD_RESOLTYPE.RESOL_NOK;
                bClosed = false;
            }

            if (bClosed && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            // primer chequeo por rectangulo
            CAD_RECT3D rect3 = new CAD_RECT3D();
            CadGeo.GeometryToRect(varLines, ref rect3);
            CAD_RECT2D _aux1 = new CAD_RECT2D(CAD_PLANE.PL_XY, rect3);
            CAD_RECT2D _aux2 = new CAD_RECT2D();
            // The arc's box covers the arc itself, not only its endpoints.
            CadArc.ArcToRect(arc, ref _aux2);
            if (_aux1.RectOutRect(_aux2))
                return CAD_RESOLTYPE.RESOL_OUT;

            CAD_PNT2D pA = new CAD_PNT2D();
            CAD_RESOLTYPE resol1;

            pA.PntSet(CAD_PLANE.PL_XY, arc.sp);

            resol1 = CadGeo.GeoPntInGeometry(pA, varLines, bMode, epsQ);
            if (resol1 == CAD_RESOLTYPE.RESOL_NOK || 
                resol1 == CAD_RESOLTYPE.RESOL_ON_FIRST)
                return resol1;

            CAD_RESOLTYPE resol2;
            pA.PntSet(CAD_PLANE.PL_XY, arc.ep);
            resol2 = CadGeo.GeoPntInGeometry(pA, varLines, bMode, epsQ);
            if (resol2 == CAD_RESOLTYPE.RESOL_NOK || 
                resol2 == CAD_RESOLTYPE.RESOL_ON_FIRST)
                return resol2;

            CAD_RESOLTYPE resol = CAD_RESOLTYPE.RESOL_NOK;
            double[,] varAux = null;
            int nx, ny;
            nx = ny = 0;
            short tt = (short)_WTYPES.W_LINE;
            double p2xA, p2yA;
            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_LINE2D linAux = new CAD_LINE2D();
            CAD_PNT2D pntOut = new CAD_PNT2D();
            double pre = epsTo;

            for (int ip = 1; ip < nRow; ip++)
            {
                p2x = varLines[ip, posX];
                p2y = varLines[ip, posY];
                
                tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                    (short)_WTYPES.W_LINE : (short)varLines[ip, 0]);
                
                if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                {
                    arcAux.ArcSet(p1x, p1y, 0.0, p2x, p2y, 0.0, 
                        varLines[ip, posI], varLines[ip, posF],
                        (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                    
                    // arco espacial XY
                    resol = CadPnt.PntIntArcArc(1, arc, arcAux, pre, 
                        ref pntOut, ref linAux.p1) > 0 ?
                        CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                }
                else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                {
                    // arco conico
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    
                    GeoLinearizeLin(CAD_ANGLE.AG_DEGREE, linAux,
                        varLines[ip, posI], varLines[ip, posF],
                        (short)1000, pre, ref varAux);
                    nx = ny = 0;
                    if (varAux != null)
                    {
                        nx = varAux.GetLength(0);
                        ny = varAux.GetLength(1);
                    }
                    // If the conic cannot be expanded, its chord is tested against the arc.
                    if (nx < 3 || ny < 2)
                    {
                        resol = CadPnt.PntIntLinArc(1, linAux, arc, pre, 
                            ref pntOut, ref arcAux.cp) > 0 ?
                            CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                    }
                    else
                    {
                        for (int ix = 2; ix < nx; ix++)
                        {
                            p2xA = varAux[ix, 0];
                            p2yA = varAux[ix, 1];
                            linAux.LineSet(p1x, p1y, p2xA, p2yA);
                            // This arcAux is set again for every conic step, but only its center
                            // slot receives output from the intersection call.
                            arcAux.ArcSet(p1x, p1y, 0.0, p2xA, p2yA, 0.0, 
                                varLines[ip, posI], varLines[ip, posF],
                                (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                            resol = CadPnt.PntIntLinArc(1, linAux, arc, pre, 
                                ref pntOut, ref arcAux.cp) > 0 ?
                                CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                            if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                                break;
                        }//for
                    }
                    varAux = null;
                }
                else
                {
                    // linea
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    resol = CadPnt.PntIntLinArc(1, linAux, arc, pre, 
                        ref pntOut, ref arcAux.cp) > 0 ?  CAD_RESOLTYPE.RESOL_ON :
                        CAD_RESOLTYPE.RESOL_OUT;
                }

                p1x = p2x;
                p1y = p2y;

                if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                {
                    bClosed = true;
                    break;
                }
            }//for
            if (bClosed == false)
            {
                // tramo de cierre entre el ultimo y el primer punto
                p2x = varLines[0, posX];
                p2y = varLines[0, posY];
                linAux.LineSet(p1x, p1y, p2x, p2y);
                resol = CadPnt.PntIntLinArc(1, linAux, arc, pre, 
                    ref pntOut, ref arcAux.cp) > 0 ?
                    CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
            }
            varAux = null;

            // cruza con la geometria
            if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                return CAD_RESOLTYPE.RESOL_ON_FIRST;
            // With no crossing, the arc shares its start point's result.
            return resol1;
        }//GeoArcInGeometry

        /// <summary>
        /// calcula si el arco se pisa con la geometria
        /// </summary>
        /// <param name="arc"> arco </param>
        /// <param name="stPathFile"> archivo a leer </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        /// <remarks>
        /// el parametro nRow &lt; 0 indica que el archivo tiene formato 3
        /// </remarks>
        public static CAD_RESOLTYPE GeoArcInGeometry(CAD_ARC3D arc, string stPathFile,
            int nRows, int nColumns, bool bMode, double epsQ)
        {
            CAD_RESOLTYPE ret = CAD_RESOLTYPE.RESOL_NOK;
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return ret; // la ruta esta vacïa o no existe

            if ((nColumns != CadConstants._PTS_2D) &&
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return ret;

            if (Math.Abs(nRows) < 2)
                return ret;

            if (bMode == false && nColumns <= CadConstants._PTS_3D && Math.Abs(nRows) < 4)
                return ret;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return ret;
            }
            ret = GeoArcInGeometry(arc, varLines, bMode, epsQ);
            varLines = null;
            return ret;
        }//GeoArcInGeometry

        /// <summary>
        /// calcula si se pisan los dos poligonos
        /// </summary>
        /// <param name="varLines"> area 1 </param> 
        /// <param name="varLines2"> area 2 </param> 
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        public static CAD_RESOLTYPE GeoInGeometries(double[,] varLines, double[,] varLines2,
            bool bMode, double epsQ)
        {
            if ((varLines == null) || (varLines.Rank != 2))
                return CAD_RESOLTYPE.RESOL_NOK;
            if ((varLines2 == null) || (varLines2.Rank != 2))
                return CAD_RESOLTYPE.RESOL_NOK;

            double epsTo = epsQ < EPS_Q
                ? EPS_Q : epsQ;

            int nRow, nCol, nRow2;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            if (((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE)) ||
                (nRow < 2))
                return CAD_RESOLTYPE.RESOL_NOK;

            if (bMode == false && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            nRow2 = varLines2.GetLength(0);
            // Both matrices must share the column layout, because the same column positions index
            // them.
            if ((varLines2.GetLength(1) != nCol) || (nRow2 < 2))
                return CAD_RESOLTYPE.RESOL_NOK;
            
            if (bMode == false && (nCol <= CadConstants._PTS_3D) && (nRow2 < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            short posX, posY; /* posición del primer punto en la matriz */
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);

            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }

            double p1x = varLines[0, posX];
            double p1y = varLines[0, posY];
            double p2x = varLines[nRow - 1, posX];
            double p2y = varLines[nRow - 1, posY];
            bool bClosed = true;
            if (GeoDistancePntToPnt(p1x, p1y, p2x, p2y) > epsTo)
            {
                if (bMode == false)
                    return CAD_RESOLTYPE.RESOL_NOK;
                bClosed = false;
            }

            if (bClosed && (nCol <= CadConstants._PTS_3D) && (nRow < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            double q1x = varLines2[0, posX];
            double q1y = varLines2[0, posY];
            double q2x = varLines2[nRow2 - 1, posX];
            double q2y = varLines2[nRow2 - 1, posY];
            bool bClosed2 = true;
            if (GeoDistancePntToPnt(q1x, q1y, q2x, q2y) > epsTo)
            {
                if (bMode == false)
                    return CAD_RESOLTYPE.RESOL_NOK;
                bClosed2 = false;
            }

            if (bClosed2 && (nCol <= CadConstants._PTS_3D) && (nRow2 < 4))
                return CAD_RESOLTYPE.RESOL_NOK;

            // primer chequeo por rectangulo
            CAD_RECT3D rect1 = new CAD_RECT3D();
            CadGeo.GeometryToRect(varLines, ref rect1);
            CAD_RECT3D rect2 = new CAD_RECT3D();
            CadGeo.GeometryToRect(varLines2, ref rect2);

            // The two bounding boxes must overlap, otherwise the geometries cannot meet.
            if (rect2.RectOutRect(rect1))
                return CAD_RESOLTYPE.RESOL_OUT;

            CAD_RESOLTYPE resol = CAD_RESOLTYPE.RESOL_NOK;
            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_LINE2D linAux = new CAD_LINE2D();
            CAD_PNT2D pA = new CAD_PNT2D();
            double[,] varAux = null;
            int nx, ny;
            nx = ny = 0;
            short tt = (short)_WTYPES.W_LINE;
            short tt2 = (short)_WTYPES.W_LINE;
            CAD_ARC3D arcGeo = new CAD_ARC3D();
            CAD_LINE2D linGeo = new CAD_LINE2D();
            double pre = epsTo;
            
            // barrido de los tramos de la segunda geometria
            for (int ip2 = 1; ip2 <= nRow2; ip2++)
            {
                if (ip2 == nRow2)
                {
                    if (bClosed2)
                        break; // cerrada, no hay tramo de cierre
                    q2x = varLines2[0, posX];
                    q2y = varLines2[0, posY];
                    tt2 = (short)_WTYPES.W_LINE;
                }
                else
                {
                    q2x = varLines2[ip2, posX];
                    q2y = varLines2[ip2, posY];
                    tt2 = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                        (short)_WTYPES.W_LINE : (short)varLines2[ip2, 0]);
                }

                linGeo.LineSet(q1x, q1y, q2x, q2y);
                if (tt2 == (short)_WTYPES.W_ARC3PIDEG || tt2 == (short)_WTYPES.W_ARC3PIRAD)
                {
                    arcGeo.ArcSet(q1x, q1y, 0.0, q2x, q2y, 0.0, 
                        varLines2[ip2, posI], varLines2[ip2, posF],
                        (short)((tt2 == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                }

                // barrido de los tramos de la primera geometria
                p1x = varLines[0, posX];
                p1y = varLines[0, posY];
                for (int ip = 1; ip < nRow; ip++)
                {
                    p2x = varLines[ip, posX];
                    p2y = varLines[ip, posY];
                    tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                        (short)_WTYPES.W_LINE : (short)varLines[ip, 0]);
                    
                    if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                    {
                        arcAux.ArcSet(p1x, p1y, 0.0, p2x, p2y, 0.0, 
                            varLines[ip, posI], varLines[ip, posF],
                            (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1)));
                        if (tt2 == (short)_WTYPES.W_ARC3PIDEG || tt2 == (short)_WTYPES.W_ARC3PIRAD)
                            resol = CadPnt.PntIntArcArc(1, arcGeo, arcAux, pre, 
                                ref pA, ref linAux.p1) > 0 ?
                                CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                        else
                            resol = CadPnt.PntIntLinArc(1, linGeo, arcAux, pre, 
                                ref pA, ref linAux.p1) > 0 ?
                                CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                    }
                    else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                    {
                        // arco conico
                        linAux.LineSet(p1x, p1y, p2x, p2y);
                        
                        GeoLinearizeLin(CAD_ANGLE.AG_DEGREE, linAux,
                            varLines[ip, posI], varLines[ip, posF],
                            (short)1000, pre, ref varAux);
                        nx = ny = 0;
                        if (varAux != null)
                        {
                            nx = varAux.GetLength(0);
                            ny = varAux.GetLength(1);
                        }
                        // If the conic cannot be expanded, its chord is tested.
                        if (nx < 3 || ny < 2)
                        {
                            if (tt2 == (short)_WTYPES.W_ARC3PIDEG || tt2 == (short)_WTYPES.W_ARC3PIRAD)
                                resol = CadPnt.PntIntLinArc(1, linAux, arcGeo, pre, 
                                    ref pA, ref linAux.p1) > 0 ?
                                    CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                            else
                                resol = CadPnt.PntIntLinLin(linAux, linGeo, pre, ref pA) ==
                                    CAD_RESOLTYPE.RESOL_ON ? CAD_RESOLTYPE.RESOL_ON :
                                    CAD_RESOLTYPE.RESOL_OUT;
                        }//if
                        else
                        {
                            for (int ix = 2; ix < nx; ix++)
                            {
                                p2x = varAux[ix, 0];
                                p2y = varAux[ix, 1];
                                linAux.LineSet(p1x, p1y, p2x, p2y);
                                
                                if (tt2 == (short)_WTYPES.W_ARC3PIDEG || tt2 == (short)_WTYPES.W_ARC3PIRAD)
                                    resol = CadPnt.PntIntLinArc(1, linAux, arcGeo, pre, 
                                        ref pA, ref linAux.p1) > 0 ?
                                        CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                                else
                                    resol = CadPnt.PntIntLinLin(linAux, linGeo, pre, ref pA) == 
                                        CAD_RESOLTYPE.RESOL_ON ? CAD_RESOLTYPE.RESOL_ON :
                                        CAD_RESOLTYPE.RESOL_OUT;

                                if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                                    break;
                            }//for
                        }
                        varAux = null;
                    }//else if
                    else
                    {
                        // linea
                        linAux.LineSet(p1x, p1y, p2x, p2y);
                        if (tt2 == (short)_WTYPES.W_ARC3PIDEG || tt2 == (short)_WTYPES.W_ARC3PIRAD)
                            resol = CadPnt.PntIntLinArc(1, linAux, arcGeo, pre, 
                                ref pA, ref linAux.p1) > 0 ?
                                CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                        else
                            resol = CadPnt.PntIntLinLin(linAux, linGeo, pre, ref pA) ==
                                CAD_RESOLTYPE.RESOL_ON ? CAD_RESOLTYPE.RESOL_ON :
                                CAD_RESOLTYPE.RESOL_OUT;
                    }

                    p1x = p2x;
                    p1y = p2y;
                    if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                    {
                        bClosed = true;
                        break;
                    }
                }//for ip

                // bClosed is reused as a "hit found or ring closed" flag. Once a hit sets it, the
                // closing edge of the first ring is no longer tested in later outer steps.
                if (bClosed == false)
                {
                    // tramo de cierre de la primera geometria
                    p2x = varLines[0, posX];
                    p2y = varLines[0, posY];
                    linAux.LineSet(p1x, p1y, p2x, p2y);
                    if (tt2 == (short)_WTYPES.W_ARC3PIDEG || tt2 == (short)_WTYPES.W_ARC3PIRAD)
                        resol = CadPnt.PntIntLinArc(1, linAux, arcGeo, pre, 
                            ref pA, ref linAux.p1) > 0 ? 
                            CAD_RESOLTYPE.RESOL_ON : CAD_RESOLTYPE.RESOL_OUT;
                    else
                        resol = CadPnt.PntIntLinLin(linAux, linGeo, pre, ref pA) ==
                            CAD_RESOLTYPE.RESOL_ON ? CAD_RESOLTYPE.RESOL_ON :
                            CAD_RESOLTYPE.RESOL_OUT;
                }

                q1x = q2x;
                q1y = q2y;
                
                if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                    break;
            }//for ip2
            varAux = null;

            // ha cruzado en alguna parte de las dos geometrias
            if (resol != CAD_RESOLTYPE.RESOL_OUT && resol != CAD_RESOLTYPE.RESOL_NOK)
                return CAD_RESOLTYPE.RESOL_ON;

            // sin cruces, una geometria puede contener a la otra
            pA.PntSet(varLines2[0, posX], varLines2[0, posY]);
            resol = GeoPntInGeometry(pA, varLines, bMode, epsQ);
            if (resol == CAD_RESOLTYPE.RESOL_ON)
                return CAD_RESOLTYPE.RESOL_ON_FIRST;

            pA.PntSet(varLines[0, posX], varLines[0, posY]);
            resol = GeoPntInGeometry(pA, varLines2, bMode, epsQ);
            if (resol == CAD_RESOLTYPE.RESOL_ON)
                return CAD_RESOLTYPE.RESOL_ON_SECOND;
            
            return CAD_RESOLTYPE.RESOL_OUT;
        }//GeoInGeometries

        /// <summary>
        /// calcula si se pisan los dos poligonos
        /// </summary>
        /// <param name="stPathFile"> primer archivo a leer </param>
        /// <param name="stPathFile2"> segundo archivo a leer </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="nRows2"> filas del segundo archivo </param>
        /// <param name="bMode">
        /// <remarks>
        /// Modo == False, busca que el poligono este cerrado, es decir, que el primer punto
        /// este igual que el ultimo 
        /// Modo == True, no le importa que el primero y el ultimo punto sean iguales
        /// </remarks>
        /// </param> 
        /// <param name="epsQ"> precision </param>
        /// <returns> una solucion </returns>
        /// <remarks>
        /// el parametro nRow &lt; 0 indica que el archivo tiene formato 3
        /// </remarks>
        public static CAD_RESOLTYPE GeoInGeometries(string stPathFile, string stPathFile2,
            int nRows, int nColumns, int nRows2, bool bMode, double epsQ)
        {
            CAD_RESOLTYPE ret = CAD_RESOLTYPE.RESOL_NOK;
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return ret; // la ruta esta vacïa o no existe

            if (string.IsNullOrEmpty(stPathFile2) ||
                (File.Exists(stPathFile2) == false))
                return ret; // la ruta esta vacïa o no existe

            if ((nColumns != CadConstants._PTS_2D) &&
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return ret;

            if (Math.Abs(nRows) < 2)
                return ret;

            if (bMode == false && nColumns <= CadConstants._PTS_3D && Math.Abs(nRows) < 4)
                return ret;

            if (Math.Abs(nRows2) < 2)
                return ret;

            if (bMode == false && nColumns <= CadConstants._PTS_3D && Math.Abs(nRows2) < 4)
                return ret;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return ret;
            }
            double[,] varLines2 = null;
            if (CadGeo.ReadFileToMat(stPathFile2, nRows2,
                nColumns, ref varLines2) == 0)
            {
                varLines = null;
                varLines2 = null;
                return ret;
            }

            ret = GeoInGeometries(varLines, varLines2, bMode, epsQ);
            varLines = null;
            varLines2 = null;
            return ret;
        }//GeoInGeometries

        /// <summary>
        /// calcula las dimensiones de un rectangulo que envuelve un poligono sea lo mas
        /// pequeño posible.
        /// </summary>
        /// <param name="varLines"> geometria de entrada </param>
        /// <param name="rect"> rect </param>
        /// <returns> código de retorno </returns>
        public static short GeometryToRect(double[,] varLines, ref CAD_RECT3D rect)
        {
            rect.RectReset();

            if ((varLines == null) || (varLines.Rank != 2))
                return (short)0;

            double epsTo = CadPnt.m_epsQ < EPS_Q
                ? EPS_Q : CadPnt.m_epsQ;

            int nRow, nCol;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            // At least two rows are needed, because the box is grown over segments from row 1 on.
            if ((nCol < CadConstants._PTS_2D) || (nRow < 2))
                return 0;

            if ((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE) ||
                (nRow < 2))
                return (short)0;

            // posición del primer punto en la matriz
            short posX, posY, posZ;
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);
            posZ = (short)((nCol == CadConstants._PTS_2D ||
                nCol == CadConstants._PTS_XYTYPE) ? -1 : posY + 1);

            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }


            double p1x = varLines[0, posX];
            double p1y = varLines[0, posY];
            // posZ is -1 for layouts without z, and z is then taken as 0. The test is > 0 because
            // a z column is never at index 0.
            double p1z = posZ > 0 ? varLines[0, posZ] : 0.0;
            rect.RectSet(p1x, p1y, p1z, p1x, p1y, p1z);

            double p2x, p2y, p2z;

            short tt = (short)_WTYPES.W_LINE;
            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_LINE2D linAux = new CAD_LINE2D();
            CAD_RECT2D rect2 = new CAD_RECT2D();
            double[,] varAux = null;
            int nx, ny;
            nx = ny = 0;
            for (int ip = 1; ip < nRow; ip++)
            {
                p2x = varLines[ip, posX];
                p2y = varLines[ip, posY];
                p2z = posZ > 0 ? varLines[ip, posZ] : 0.0;
                rect.RectAdd(p2x, p2y, p2z);

                tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                    (short)_WTYPES.W_LINE : (short)varLines[ip, 0]);
                // For arcs, the box of the arc itself is added, not only its endpoints. The radius
                // is taken from start to center.
                if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                {
                    arcAux.sp.PntSet(p1x, p1y, p1z);
                    arcAux.ep.PntSet(p2x, p2y, p2z);
                    arcAux.cp.PntSet(varLines[ip, posI], varLines[ip, posF]);
                    arcAux.sr = (short)((tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1));
                    arcAux.rad = GeoDistancePntToPnt(arcAux.sp.x, arcAux.sp.y, 
                        arcAux.cp.x, arcAux.cp.y);
                    
                    CadArc.ArcToRect(arcAux, ref rect2);
                    rect.RectAdd(rect2.LX, rect2.LY, p2z);
                    rect.RectAdd(rect2.UX, rect2.UY, p2z);
                }
                else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                {
                    linAux.LineSet(p1x, p1y, p2x, p2y);

                    GeoLinearizeLin(CAD_ANGLE.AG_DEGREE, linAux,
                        varLines[ip, posI], varLines[ip, posF],
                        (short)1000, epsTo, ref varAux);
                    nx = ny = 0;

                    if (varAux != null)
                    {
                        nx = varAux.GetLength(0);
                        ny = varAux.GetLength(1);
                    }
                    // Conic points are added from row 2 of the expanded list, because row 0 is a
                    // header and row 1 repeats the start.
                    if (nx >= 3 && ny >= 2)
                    {
                        for (int ix = 2; ix < nx; ix++)
                        {
                            p2x = varAux[ix, 0];
                            p2y = varAux[ix, 1];
                            rect.RectAdd(p2x, p2y, p2z);
                            p1x = p2x;
                            p1y = p2y;
                        }//for
                    }
                    varAux = null;
                }//else if

                p1x = p2x;
                p1y = p2y;
                p1z = p2z;
            }//for
            varAux = null;

            return 1;
        }//GeometryToRect

        /// <summary>
        /// calcula las dimensiones de un rectangulo que envuelve un poligono sea lo mas
        /// pequeño posible.
        /// </summary>
        /// <param name="stPathFile"> archivo a leer </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="rect"> rect </param>
        /// <returns> código de retorno </returns>
        /// <remarks>
        /// el parametro nRow &lt; 0 indica que el archivo tiene formato 3
        /// </remarks>
        public static short GeometryToRect(string stPathFile, int nRows, int nColumns,
            ref CAD_RECT3D rect)
        {
            rect.RectReset();

            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return (short)0; /* la ruta esta vacïa o no existe */

            if ((nColumns != CadConstants._PTS_2D) && 
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return (short)0;

            if (Math.Abs(nRows) < 2)
                return (short)0;


            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return 0;
            }
            
            short ret = GeometryToRect(varLines, ref rect);
            varLines = null;
            return ret;
        }//GeometryToRect


        /// <summary>
        /// calcula las dimensiones de un rectangulo que envuelve un poligono sea lo mas
        /// pequeño posible.
        /// </summary>
        /// <param name="varLines"> geometria de entrada </param>
        /// <param name="rect"> rect </param>
        /// <param name="qAngle"> angulo </param> 
        /// <param name="pntC"> punto centro del rectangulo </param> 
        /// <returns> código de retorno </returns>
        public static short GeometryToRect(double[,] varLines, ref CAD_RECT3D rect, 
            ref double qAngle, ref CAD_PNT2D pntC)
        {
            rect.RectReset();
            pntC.PntReset();
            qAngle = 0.0;

            double epsTo = CadPnt.m_epsQ < EPS_Q
                ? EPS_Q : CadPnt.m_epsQ;
            epsTo = epsTo * 5.0;

            // primero el clasico
            CAD_RECT3D rMin = new CAD_RECT3D();
            // The axis-aligned box is the starting candidate, and its center is the fixed pivot
            // for every trial rotation.
            if (GeometryToRect(varLines, ref rMin) == (short)0)
                return (short)0;

            pntC.PntSet(rMin.MC.x, rMin.MC.y);
            rect.RectSet(rMin.llc, rMin.urc);

            // A box that is flat in either direction cannot get smaller by rotating, so the
            // axis-aligned box is returned.
            if (rMin.DIMX <= epsTo || rMin.DIMY <= epsTo)
                return 1;

            double qMin = rMin.DIMX * rMin.DIMY;
            CAD_RECT3D rC = new CAD_RECT3D();
            double[,] varOut = null;
            double angStep = 1;
            int nsteps = (int)(360.0 / angStep);
            double q = 0.0;
            // Rotation is probed at +1°, -1°, +10° and -10°. If the box is unchanged at all four,
            // the shape is treated as rotation-invariant and 2 is returned, keeping the
            // axis-aligned box.
            GeometryRotate(CAD_ANGLE.AG_DEGREE, varLines, pntC,
                angStep, ref varOut);
            GeometryToRect(varOut, ref rC);
            double qInit = rC.DIMX * rC.DIMY;

            // The equality test needs both sides and the area to match, because a rotation can
            // keep the area while swapping width and height.
            if (Math.Abs(qInit - qMin) < epsTo * epsTo &&
                (Math.Abs(rMin.DIMX - rC.DIMX) < epsTo) &&
                (Math.Abs(rMin.DIMY - rC.DIMY) < epsTo))
            {
                // probamos + porque da igual rotar por un lado que por otro
                GeometryRotate(CAD_ANGLE.AG_DEGREE, varLines, pntC,
                    -angStep, ref varOut);
                CAD_RECT3D r1 = new CAD_RECT3D();
                GeometryToRect(varOut, ref r1);

                q = r1.DIMX * r1.DIMY;
                if (Math.Abs(q - qMin) < epsTo * epsTo &&
                    (Math.Abs(rMin.DIMX - r1.DIMX) < epsTo) &&
                    (Math.Abs(rMin.DIMY - r1.DIMY) < epsTo))
                {
                    // rotamos 10 grados
                    GeometryRotate(CAD_ANGLE.AG_DEGREE, varLines, pntC,
                        10.0 * angStep, ref varOut);
                    GeometryToRect(varOut, ref r1);
                    q = r1.DIMX * r1.DIMY;
                    if (Math.Abs(q - qMin) < epsTo * epsTo &&
                        (Math.Abs(rMin.DIMX - r1.DIMX) < epsTo) &&
                        (Math.Abs(rMin.DIMY - r1.DIMY) < epsTo))
                    {
                        GeometryRotate(CAD_ANGLE.AG_DEGREE, varLines, pntC,
                            -10.0 * angStep, ref varOut);
                        GeometryToRect(varOut, ref r1);
                        q = r1.DIMX * r1.DIMY;
                        if (Math.Abs(q - qMin) < epsTo * epsTo &&
                            (Math.Abs(rMin.DIMX - r1.DIMX) < epsTo) &&
                            (Math.Abs(rMin.DIMY - r1.DIMY) < epsTo))
                            return 2; 
                    }
                }//if
            }
            else if (qInit < qMin)
            {
                qAngle = angStep;
                rect.RectSet(rC.llc, rC.urc); 
            }
            else
            {
                qInit = qMin; 
                rC.RectSet(rMin.llc, rMin.urc);
            }

            // The tolerance is halved for the full sweep, so that smaller area gains are still
            // accepted.
            epsTo *= 0.5;

            // The sweep tries every whole degree from 2 up to below 360. Only a strictly smaller
            // area, by more than the squared tolerance, replaces the best, so the first angle that
            // reaches the minimum is kept. The result is the box of the rotated copy, in rotated
            // coordinates, about the center of the unrotated box.
            double phi = angStep + angStep;
            for (int ip = 1; ip < nsteps; ip++, phi += angStep)
            {
                if (Math.Abs(Math.Abs(phi) - 360.0) < 0.01)
                    break;

                GeometryRotate(CAD_ANGLE.AG_DEGREE, varLines, pntC, 
                    phi, ref varOut);
                GeometryToRect(varOut, ref rC);
                q = rC.DIMX * rC.DIMY;
                if (Math.Abs(q - qInit) > epsTo * epsTo && q < qInit)
                {
                    qInit = q;
                    qAngle = phi;
                    rect.RectSet(rC.llc, rC.urc);
                }//if
            }//for

            varOut = null;
            return 1;
        }//GeometryToRect

        /// <summary>
        /// calcula las dimensiones de un rectangulo que envuelve un poligono sea lo mas
        /// pequeño posible.
        /// </summary>
        /// <param name="stPathFile"> archivo </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="rect"> rect </param>
        /// <param name="qAngle"> angulo </param> 
        /// <param name="pntC"> punto centro del rectangulo </param> 
        /// <returns> código de retorno </returns>
        /// <remarks>
        /// el parametro nRow &lt; 0 indica que el archivo tiene formato 3
        /// </remarks>
        public static short GeometryToRect(string stPathFile, int nRows, 
            int nColumns, ref CAD_RECT3D rect, ref double qAngle, 
            ref CAD_PNT2D pntC)
        {
            rect.RectReset();
            pntC.PntReset();
            qAngle = 0.0;

            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return (short)0; /* la ruta esta vacïa o no existe */

            if ((nColumns != CadConstants._PTS_2D) &&
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return 0;

            if (Math.Abs(nRows) < 2)
                return (short)0;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return 0;
            }
            
            short ret = GeometryToRect(varLines, ref rect, ref qAngle, ref pntC);
            varLines = null;
            return ret;
        }//GeometryToRect

        /// <summary>
        /// calcula una nueva geometria rotada sobre un punto indicado
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="varLines"> geometria a rotar </param>
        /// <param name="pnt"> punto base de la rotacion </param>
        /// <param name="ang"> angulo </param>
        /// <param name="varOut"> geometria rotada </param>
        /// <returns>código retorno </returns>
        public static short GeometryRotate(CAD_ANGLE angType, double[,] varLines, CAD_PNT2D pnt, 
            double ang, ref double[,] varOut)
        {
            varOut = null;
            if ((varLines == null) || (varLines.Rank != 2))
                return (short)0;

            // A rotation that is 0 after reduction makes the method return 0 with varOut null. The
            // caller then sees failure, not an unchanged copy.
            double aRad = GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

            if (CadLibrary.tg_parmzero(aRad, EPS_ANG)){
                return (short)0;
            }
            int nRow, nCol;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            if ((nCol < CadConstants._PTS_2D) || (nRow < 2))
                return (short)0;

            if ((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE) ||
                (nRow < 2))
                return (short)0;

            // posición del primer punto en la matriz
            short posX, posY;
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);

            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }

            // The output has the same shape as the input, and the input is never modified.
            varOut = new double[nRow, nCol];
            if (varOut == null)
                return 0; // memoria insuficiente

            CAD_PNT2D p1 = new CAD_PNT2D();
            CAD_LINE2D l1 = new CAD_LINE2D();
            short tt = (short)_WTYPES.W_LINE;
            // Every value is copied first, so the type codes and any z column pass through
            // unchanged. Only x, y and the curve data are then replaced.
            for (int i = 0; i < nRow; i++)
            {
                // copiamos todo tal cual
                for (int j = 0; j < nCol; j++)
                    varOut[i, j] = varLines[i, j];

                // se rota cada pnt
                p1.x = varLines[i, posX];
                p1.y = varLines[i, posY];
                CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, 
                    pnt, aRad, ref p1);
                varOut[i, posX] = p1.x;
                varOut[i, posY] = p1.y;

                // arco o conica, rotamos el centro arco o la calculada para
                // el centro de la linea quebrada
                if (i > 0)
                {
                    tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                        (short)_WTYPES.W_LINE : (short)varLines[i, 0]);
                    // An arc's center is rotated along with its endpoints, so the arc keeps its
                    // shape.
                    if (tt == (short)_WTYPES.W_ARC3PIDEG ||
                        tt == (short)_WTYPES.W_ARC3PIRAD)
                    {
                        p1.x = varLines[i, posI];
                        p1.y = varLines[i, posF];
                        CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN,
                            pnt, aRad, ref p1);
                        varOut[i, posI] = p1.x;
                        varOut[i, posF] = p1.y;
                    }
                    else if (tt == (short)_WTYPES.W_CONIC && nCol > CadConstants._PTS_3D)
                    {
                        // angulo inicial de la conica
                        p1.x = varLines[i - 1, posX];
                        p1.y = varLines[i - 1, posY];
                        CadLine.LinPntLengthAng(CAD_ANGLE.AG_DEGREE, p1,
                            20.0, varLines[i, posI], ref l1);
                        CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN,
                            pnt, aRad, ref l1.p2);
                        l1.p1.x = varOut[i - 1, posX];
                        l1.p1.y = varOut[i - 1, posY];
                        GeoAngleTwoPnt(CAD_ANGLE.AG_DEGREE, l1.p1, l1.p2,
                            ref varOut[i, posI]);

                        // angulo final de la conica
                        p1.x = varLines[i, posX];
                        p1.y = varLines[i, posY];
                        CadLine.LinPntLengthAng(CAD_ANGLE.AG_DEGREE, p1,
                            20.0, varLines[i, posF], ref l1);
                        CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN,
                            pnt, aRad, ref l1.p2);
                        l1.p1.x = varOut[i, posX];
                        l1.p1.y = varOut[i, posY];
                        GeoAngleTwoPnt(CAD_ANGLE.AG_DEGREE, l1.p1, l1.p2,
                            ref varOut[i, posF]);
                    }//else if
                }//if i > 0
            }//for i
            return 1;
        }//GeometryRotate

        /// <summary>
        /// calcula una nueva geometria rotada sobre un punto indicado
        /// </summary>
        /// <param name="angType"> tipo del angulo </param>
        /// <param name="stPathFile"> Archivo </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="pnt"> punto base de la rotacion </param>
        /// <param name="ang"> angulo </param>
        /// <param name="varOut"> geometria rotada </param>
        /// <returns></returns>
        public static short GeometryRotate(CAD_ANGLE angType, 
            string stPathFile, int nRows, int nColumns,
            CAD_PNT2D pnt, double ang, ref double[,] varOut)
        {
            varOut = null;
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return (short)0; /* la ruta esta vacïa o no existe */

            if ((nColumns != CadConstants._PTS_2D) &&
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return 0;

            if (Math.Abs(nRows) < 2)
                return (short)0;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return 0;
            }
            short ret = GeometryRotate(angType, varLines, pnt, ang, ref varOut);
            varLines = null;
            return ret;
        }//GeometryRotate

        /// <summary>
        /// calcula una nueva geometria espejada sobre una linea dada
        /// </summary>
        /// <param name="varLines"> geometria a espejar </param>
        /// <param name="lin"> espejo </param>
        /// <param name="varOut"> geometria espejada </param>
        /// <returns> código de retorno </returns>
        public static short GeometryMirror(double[,] varLines, CAD_LINE2D lin, ref double[,] varOut)
        {
            varOut = null;
            if ((varLines == null) || (varLines.Rank != 2))
                return (short)0;

            CAD_PNT2D p1 = new CAD_PNT2D();
            CAD_PNT2D pOut = new CAD_PNT2D();

            int nRow, nCol;
            nRow = varLines.GetLength(0);
            nCol = varLines.GetLength(1);
            // Mirroring needs at least three rows, while the other geometry methods accept two.
            if ((nCol < CadConstants._PTS_2D) || (nRow < 3))
                return (short)0;

            if ((nCol != CadConstants._PTS_2D) && (nCol != CadConstants._PTS_3D) &&
                (nCol != CadConstants._PTS_XYTYPE) && (nCol != CadConstants._PTS_COMPLETE) ||
                (nRow < 2))
                return (short)0;

            // posición del primer punto en la matriz
            short posX, posY;
            posX = (short)(nCol > CadConstants._PTS_3D ? 1 : 0);
            posY = (short)(posX + 1);
            short posI, posF;
            posI = posF = -1;

            if (nCol == CadConstants._PTS_XYTYPE)
            {
                posI = CadConstants._PTS_XYTYPE - 2;
                posF = CadConstants._PTS_XYTYPE - 1;
            }
            else if (nCol == CadConstants._PTS_COMPLETE)
            {
                posI = CadConstants._PTS_COMPLETE - 2;
                posF = CadConstants._PTS_COMPLETE - 1;
            }

            // The output has the same shape as the input, and the input is never modified.
            varOut = new double[nRow, nCol];
            if (varOut == null)
                return 0; // memoria insuficiente

            short tt = (short)_WTYPES.W_LINE;
            CAD_ARC3D arcAux = new CAD_ARC3D();
            CAD_LINE2D linAux = new CAD_LINE2D();
            for (int i = 0; i < nRow; i++)
            {
                // copiamos todo tal cual
                for (int j = 0; j < nCol; j++)
                    varOut[i, j] = varLines[i, j];

                // se simetriza cada pnt
                p1.x = varLines[i, posX];
                p1.y = varLines[i, posY];
                CadPnt.PntMirror(p1, lin, ref pOut);
                varOut[i, posX] = pOut.x;
                varOut[i, posY] = pOut.y;

                // arco o conica, espejo el centro arco o la calculada para
                // el centro de la linea quebrada
                if (i > 0)
                {
                    tt = (short)(nCol < CadConstants._PTS_XYTYPE ? 
                        (short)_WTYPES.W_LINE : (short)varLines[i, 0]);
                    // Mirroring reverses the turning sense. The type code is rewritten from the
                    // mirrored arc's sr, so W_ARC3PIDEG and W_ARC3PIRAD swap when Arc3dMirror
                    // flips it.
                    if (tt == (short)_WTYPES.W_ARC3PIDEG || tt == (short)_WTYPES.W_ARC3PIRAD)
                    {
                        arcAux.ArcSet(varLines[i - 1, posX], varLines[i - 1, posY], 0.0,
                            varLines[i, posX], varLines[i, posY], 0.0,
                            varLines[i, posI], varLines[i, posF],
                            (short)(tt == (short)_WTYPES.W_ARC3PIDEG ? 0 : 1));
                        CadArc.Arc3dMirror(arcAux, lin, ref arcAux);
                        varOut[i, posI] = arcAux.cp.x;
                        varOut[i, posF] = arcAux.cp.y;
                        varOut[i, 0] = (arcAux.sr == (short)0 ?
                            (short)_WTYPES.W_ARC3PIDEG : (short)_WTYPES.W_ARC3PIRAD);
                    }//if
                    else if ((tt == (short)_WTYPES.W_CONIC) && (nCol > CadConstants._PTS_3D))
                    {
                        p1.x = varLines[i - 1, posX];
                        p1.y = varLines[i - 1, posY];
                        CadLine.LinPntLengthAng(CAD_ANGLE.AG_DEGREE, p1,
                            20.0, varLines[i, posI], ref linAux);
                        CadPnt.PntMirror(linAux.p2, lin, ref linAux.p2);
                        linAux.p1.x = varOut[i - 1, posX];
                        linAux.p1.y = varOut[i - 1, posY];
                        GeoAngleTwoPnt(CAD_ANGLE.AG_DEGREE, linAux.p1, linAux.p2,
                            ref varOut[i, posI]);

                        p1.x = varLines[i, posX];
                        p1.y = varLines[i, posY];
                        CadLine.LinPntLengthAng(CAD_ANGLE.AG_DEGREE, p1,
                            20.0, varLines[i, posF], ref linAux);
                        CadPnt.PntMirror(linAux.p2, lin, ref linAux.p2);
                        linAux.p1.x = varOut[i, posX];
                        linAux.p1.y = varOut[i, posY];
                        GeoAngleTwoPnt(CAD_ANGLE.AG_DEGREE, linAux.p1, linAux.p2,
                            ref varOut[i, posF]);
                    }//else if
                }//if i > 0
            }//for 
            return 1;
        }//GeometryMirror

        /// <summary>
        /// calcula una nueva geometria espejada sobre una linea dada
        /// </summary>
        /// <param name="stPathFile"> ruta </param>
        /// <param name="nRows"> filas </param>
        /// <param name="nColumns"> columns </param>
        /// <param name="lin"> espejo </param>
        /// <param name="varOut"> geometria espejada </param>
        /// <returns></returns>
        public static short GeometryMirror(string stPathFile, int nRows,
            int nColumns, CAD_LINE2D lin, ref double[,] varOut)
        {
            varOut = null;
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return (short)0; /* la ruta esta vacïa o no existe */

            if ((nColumns != CadConstants._PTS_2D) &&
                (nColumns != CadConstants._PTS_3D) &&
                (nColumns != CadConstants._PTS_XYTYPE) &&
                (nColumns != CadConstants._PTS_COMPLETE))
                return 0;

            if (Math.Abs(nRows) < 2)
                return (short)0;

            double[,] varLines = null;
            if (CadGeo.ReadFileToMat(stPathFile, nRows,
                nColumns, ref varLines) == 0)
            {
                varLines = null;
                return 0;
            }
            
            short ret = GeometryMirror(varLines, lin, ref varOut);
            varLines = null;
            return ret;
        }//GeometryMirror
        #endregion

        #region Internal methods

        /// <summary>
        /// chequeo de adyacencia de angulos, radianes o tangentes
        /// </summary>
        /// <param name="type">tipo de angulo</param>
        /// <param name="ai">angulo 1</param>
        /// <param name="au">angulo 2</param>
        /// <param name="risl">precision</param>
        /// <returns>true / false</returns>
        internal static bool GeoAngleGTAngle(CAD_ANGLE type, double ai, double au, double risl)
        {
            switch (type)
            {
                case CAD_ANGLE.AG_DEGREE:
                    while (ai >= 360.0)
                        ai -= 360.0;
                    while (ai < 0.0)
                        ai += 360.0;
                    while (au >= 360.0)
                        au -= 360.0;
                    while (au < 0.0)
                        au += 360.0;
                    if (!(ai > au + risl))
                        return false;
                    break;

                case CAD_ANGLE.AG_RADIAN:
                    while (ai >= 2.0 * Math.PI)
                        ai -= 2.0 * Math.PI;
                    while (ai < 0.0)
                        ai += 2.0 * Math.PI;
                    while (au >= 2.0 * Math.PI)
                        au -= 2.0 * Math.PI;
                    while (au < 0.0)
                        au += 2.0 * Math.PI;
                    if (!(ai > au + risl))
                        return false;
                    break;

                case CAD_ANGLE.AG_TANG:
                    if (ai >= LIMIT_TAN && 
                        au >= LIMIT_TAN)
                        return true;
                    if (ai <= -LIMIT_TAN && 
                        au <= -LIMIT_TAN)
                        return true;
                    if (!(ai > au + risl))
                        return false;
                    break;
            }//switch
            return true;
        }//GeoAngleGTAngle

        /// <summary>
        /// longitud de arco para una linealizacion de arcos
        /// </summary>
        /// <param name="bMode"> modo de linealizado </param>
        /// <param name="qlarc"> longitud del arco </param>
        /// <param name="rad"> radio </param>
        /// <param name="dd"> delta </param>
        /// <param name="dlMax"> maxima longitud </param>
        /// <param name="qeps"> tolerancia </param>
        /// <param name="nsteps"> numero de pasos </param>
        /// <returns> longitud del arco </returns>
        internal static double GeoLengtForLinearizeArc(short bMode, double qlarc, double rad,
            double dd, double dlMax, double qeps, ref int nsteps)
        {
            nsteps = 1;
            if (rad < qeps || qlarc < qeps)
                return qlarc;

            // The arc is split into 45° pieces to set a minimum number of steps. A remainder over
            // 10°, or an arc of 45° or less, adds one more step.
            double anglarc = qlarc / rad;

            int ninc = 0;
            double aux1 = anglarc;
            while (aux1 > Math.PI / 4.0)
            {
                aux1 -= Math.PI / 4.0;
                ninc++;
            }//while

            if (ninc == 0 || aux1 > CadLibrary.tg_radians(10.0))
                ninc++;

            double dMin, dMax, res;
            dMin = Math.Abs(dd);
            dMax = Math.Abs(dlMax);
            // Mode 0 uses dd as a fixed chord length of at least 5 times the tolerance. Other
            // modes treat dd as a sagitta limited to half the radius, and turn it into an arc
            // length with the same formula as GeoLengthCordal.
            if (bMode == (short)0)
            { // modo constante
                if (dMin < qeps * 5.0)
                    dMin = qeps * 5.0;
                dMax = dMin;
            }
            else
            { // modo progresivo
                if (dMin < qeps)
                    dMin = qeps;
                if (dMin > rad * 0.5)
                    dMin = rad * 0.5;
            }

            aux1 = dMin / rad;
            if (bMode != (short)0)
            {
                aux1 = Math.Abs(2.0 * (Math.Atan(-(1.0 - dMin / rad) /
                    Math.Sqrt(-(1.0 - dMin / rad) * (1.0 - dMin / rad) + 1.0)) +
                    2.0 * Math.Atan(1.0)));
            }
            dMin = aux1 * rad;

            // In progressive mode a positive dlMax caps the step length. Otherwise the step angle
            // is kept between 0.01° and 45°.
            if (bMode > (short)0 && dMax >= qeps * 5.0 && dMin > dMax)
            {
                dMin = dMax;
                aux1 = dMin / rad;
                if (aux1 < CadLibrary.tg_radians(0.01))
                    aux1 = CadLibrary.tg_radians(0.01);
            }
            else if (aux1 < CadLibrary.tg_radians(1.0) && dMin < qeps * 5.0)
                aux1 = qeps * 5.0 / rad;
            else if (aux1 < CadLibrary.tg_radians(0.01))
                aux1 = CadLibrary.tg_radians(0.01);
            else if (aux1 > Math.PI / 4.0)
                aux1 = Math.PI / 4.0;

            dMin = aux1 * rad;
            if (dMin < qlarc)
                res = qlarc / dMin;
            else
            {
                res = 1.0;
                dMin = qlarc;
            }
            // For rad 10, an arc length of 15.708, mode 0 and dd 1, the steps are 1 long. That
            // gives 15 whole steps, plus one for the 0.708 remainder, so 16 steps of 0.9817. ninc
            // = 2 is already exceeded.
            int core = (int)res;
            if (core < ninc)
                core = ninc;
            else if ((qlarc - dMin * core) >= (qeps * 3.0))
                core++;
            // The final step length divides the arc exactly into nsteps pieces.
            dMin = qlarc / core;
            nsteps = core;
            return dMin;
        }//GeoLengtForLinearizeArc

        /// <summary>
        /// Lee un archivo puntos y los introduce en una matriz
        /// </summary>
        /// <param name="stPathFile">archivo a leer</param>
        /// <param name="nRows">filas</param>
        /// <param name="nColumns">columnas</param>
        /// <param name="varLines">matriz resultante</param>
        /// <returns> número de puntos leidos, si es 0 hubo algun error </returns>
        private static int ReadFileToMat(string stPathFile, int nRows, int nColumns, 
            ref double[,] varLines)
        {
            if (string.IsNullOrEmpty(stPathFile) ||
                (File.Exists(stPathFile) == false))
                return 0; /* la ruta esta vacïa o no existe */

            // The row count is taken as its absolute value, because the sign of nRows only selects
            // the file format.
            int nRow = Math.Abs(nRows);
            int nCol = nColumns;
            if ((nRow < 1) || (nCol < CadConstants._PTS_2D))
                return 0;

            // The array is sized for the full requested row count and trimmed after reading.
            varLines = new double[nRow, nCol];
            if (varLines == null || varLines.Rank != 2)
                return 0; // memoria insuficiente

            if (varLines.GetLength(0) != nRow)
                return 0;
            if (varLines.GetLength(1) != nCol)
                return 0;

            // calidad del fichero de puntos mm.xy3 o mm.xyt 
            //  nRow -> filas
            //  nColumns ->  _PTS_XYZ = 3, _PTS_XYTYPE = 5, _PTS_COMPLETE = 6
            bool flagMode = (nRows < 0 && nCol >= CadConstants._PTS_XYTYPE ? true : false);

            string st = string.Empty;
            string[] v_erst = null;
            int pi = 0;
            int rows = 0;
            int cp = 0;
            try
            {
                // Lines are taken only while fewer than nRow rows are filled. Blank lines, lines
                // starting with '#', and lines that neither start with a digit nor with ";0" or
                // ";1" are skipped and do not count as rows.
                using (StreamReader f_in = new StreamReader(stPathFile))
                {
                    rows = 0;
                    while (rows < nRow && f_in.EndOfStream == false)
                    {
                        st = f_in.ReadLine();
                        if (string.IsNullOrEmpty(st))
                            continue;
                        if (st.StartsWith("#"))
                            continue;
                        if (Char.IsDigit(st[0]) == false && st.StartsWith(";0") == false &&
                            st.StartsWith(";1") == false)
                            continue;
                        // Everything up to and including the first ';' is dropped, so a line
                        // ";1;2.5;3" keeps "1;2.5;3". A line that ends in its only ';' has no
                        // values and is skipped.
                        if ((pi = st.IndexOf(";")) >= 0)
                        {
                            if (pi == (st.Length - 1))
                                continue;
                            st = st.Substring(pi + 1);
                        }
                        // The row is zeroed before filling, so a line with fewer fields than nCol
                        // leaves the missing columns at 0.0.
                        for (cp = 0; cp < nCol; )
                            varLines[rows, cp++] = 0.0;
                        v_erst = st.Split(new char[] {';'});

                        // separar el primer valor que indica el tipo de spline
                        if (flagMode)
                        {
                            short ty = (short)CadType.CastToInt(v_erst[0], 0);
                            if (rows == 0)
                            {
                                if (ty == (short)0)
                                    continue;
                                else if (ty == (short)1)
                                    ty = (short)_WTYPES.W_LINE;
                                else if (ty == (short)2)
                                    ty = (short)_WTYPES.W_ARC3PIDEG;
                                else if (ty == (short)3)
                                    ty = (short)_WTYPES.W_ARC3PIRAD;
                            }
                            else if (rows > 0)
                            {
                                if (ty == (short)0)
                                    break;
                                else if (ty == (short)1)
                                    ty = (short)_WTYPES.W_LINE;
                                else if (ty == (short)2)
                                    ty = (short)_WTYPES.W_ARC3PIDEG;
                                else if (ty == (short)3)
                                    ty = (short)_WTYPES.W_ARC3PIRAD;
                                else
                                    break;
                            }
                            varLines[rows, 0] = ty;
                        }//if flagMode
                        // In type-column mode column 0 already holds the mapped type, so parsing
                        // starts at field 1. Fields past nCol are ignored.
                        cp = flagMode ? 1 : 0;
                        for (; cp < v_erst.GetLength(0) && cp < nCol; cp++)
                            varLines[rows, cp] = CadType.CastToDbl(v_erst[cp], 0.0);
                        rows++;
                    }//while 
                }//using StreamReader
            }
            catch
            {
                // Any read or parse exception makes the whole read fail with 0 rows.
                return 0;
            }

            // se ajusta la matriz a las filas leidas
            if (rows > 0 && rows < nRow)
            {
                double[,] varTemp = new double[rows, nCol];
                Array.ConstrainedCopy(varLines, 0,
                    varTemp, 0, rows * nCol);
                varLines = varTemp;
            }

            return rows;
        }//ReadFileToMat
        #endregion

        /// <summary>
        /// Distance of two points measured in the XY plane (056 calls it so).
        /// </summary>
        public static double GeoDistancePntToXY(CAD_PNT3D pnt1, CAD_PNT3D pnt2)
        {
            return GeoDistancePntToPnt(CAD_PLANE.PL_XY, pnt1, pnt2);
        }
    }//class CadGeos
}//namespace RalneVo.CadGeos.v2
