/*
 * Holds a conic arc supplied by the caller, together with its centre, start, end, mid and axis
 * points and two bounding rectangles, none of which are computed here. Direction decides whether
 * the orientation must flip, working in the face UCS or, for circles, from the stored sense.
 * Inverte then swaps sense, angles, endpoints and rectangles together so they stay paired.
 */
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
    /// <summary>
    ///  Definizione degli oggetto CONICA
    /// </summary>
    internal class EntityCONICA : Entity
    {
        internal CAD_ARCCONICA entity;
        internal CAD_PNT3D CenterPoint, StartPoint, EndPoint, MidPoint, AxisPoint;
        /// <summary>
        /// Neither rectangle is set by the constructor. Each Inverte swaps them, and EntityToRect
        /// reports only Bounds.
        /// </summary>
        internal CAD_RECT3D Bounds, rctWdir;  // Limite dell'arco
        internal bool bCircle;

        public EntityCONICA(CAD_ARCCONICA et, CAD_PNT3D pC, CAD_PNT3D pI, CAD_PNT3D pE, CAD_PNT3D pM, CAD_PNT3D pAxeWCS,
                            bool bCirc, string nLayer, short nFaccia)
        {
            this.entity = et;

            this.CenterPoint = pC;
            this.StartPoint = pI;
            this.EndPoint = pE;
            this.MidPoint = pM;
            this.AxisPoint = pAxeWCS;

            this.bCircle = bCirc;

            ScriviLayer(nLayer);
            numFaccia = (nFaccia <= 0 || nFaccia > 6 ? (short)1 : nFaccia);
        }


        internal override void PuntoIni(ref CAD_PNT3D pnt)
        {
            pnt = this.StartPoint;
        }
        internal override void PuntoEnd(ref CAD_PNT3D pnt)
        {
            pnt = this.EndPoint;
        }

        /// <summary>
        /// With sr &lt; 0 it only queries. For an open arc it returns true when the stored sense
        /// differs from the UCS-refitted sense, without inverting, and for a circle it returns
        /// false. With sr &gt;= 0 it inverts and returns true, unless the sense already equals sr
        /// or the refit fails.
        /// </summary>
        internal bool Direction(short sr, ref CommonSet obj)
        {
            if (!this.bCircle)
            {
                CAD_PNT3D xy = new CAD_PNT3D();
                CAD_ARCSPACE arcO = new CAD_ARCSPACE();
                CAD_ARC3D arcN = new CAD_ARC3D();

                arcO.sp = this.StartPoint;
                arcO.ep = this.EndPoint;
                arcO.cp = this.CenterPoint;
                arcO.dp = this.MidPoint;
                obj.QuoteIngToUsc(xy, numFaccia, ref arcO);      // rispetto all'UCS corrente
                if (CadArc.ArcThreePti(arcO.sp, arcO.dp, arcO.ep, ref arcN) == 0)
                {
                    return false;
                }
                if (sr < 0)
                {
                    if (this.entity.sr != arcN.sr)
                    {
                        return true;
                    }

                    return false;
                }
                if (arcN.sr == sr)
                {
                    return false;
                }
            }
            else
            {
                // A circle is not refitted, so its stored sense is compared directly.
                if (sr < 0)
                {
                    return false;
                }
                if (this.entity.sr == sr)
                {
                    return false;
                }
            }
            Inverte();

            return true;
        }

        internal override void Inverte()
        {
            this.entity.sr = (short)GeoMath.GeoInverse(this.entity.sr);
            double ang;
            // The start and end angles swap along with the sense, while CenterPoint, MidPoint and
            // AxisPoint are left as they are.
            ang = this.entity.angI;
            this.entity.angI = this.entity.angO;
            this.entity.angO = ang;
            CadPnt.PntSwap(ref this.StartPoint, ref this.EndPoint);
            // A copy is needed because Bounds is overwritten before rctWdir receives its old
            // values.
            CAD_RECT3D rct = new CAD_RECT3D(this.Bounds);
            this.Bounds.RectSet(this.rctWdir.LC, this.rctWdir.UC);
            this.rctWdir.RectSet(rct.LC, rct.UC);
        }
        internal override void Move(CAD_PNT3D pnt)
        {
            this.CenterPoint.PntAdd(pnt);
            this.StartPoint.PntAdd(pnt);
            this.EndPoint.PntAdd(pnt);
            this.MidPoint.PntAdd(pnt);

            this.AxisPoint.PntAdd(pnt);
            this.Bounds.RectMove(pnt.x, pnt.y, pnt.z);
            this.rctWdir.RectMove(pnt.x, pnt.y, pnt.z);
        }
        internal override CAD_RECT3D EntityToRect()
        {
            return this.Bounds;
        }

        internal override string ToString()
        {
            string sout;

            sout = "ELLIPSE:";
            sout += base.ToString();         // Stringa sul layer
            if (this.bCircle)
            {
                sout += "CIRCUL！！！    ";
            }
            // Only the conic's centre x,y is printed.
            sout += "c:";
            sout += CadType.FormattaQuota(this.entity.ell.cp.x, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.ell.cp.y, (short)4, '.') + "  ";

            return sout;
        }
    }
}
