/*
 * Wraps a DXF arc or full circle as a 3D arc fitted through start, middle and end points. When no
 * arc can be fitted, it falls back to a straight segment marked by rad = -1. A circle's end is
 * folded onto its start, and the fitted end is kept in OriginalEnd so Direction and CompileMat can
 * refit the arc from three distinct points. Move shifts every stored point, OriginalEnd included,
 * to keep that refit consistent.
 */
using System;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.DxfLibrary.v2
{
    /// <summary>
    ///  Definizione dell'Oggetto ARC
    /// </summary>
    internal class EntityARC : Entity
    {
        /// <summary>
        /// rad &gt; 0 means a real arc, while -1 marks the segment fallback, which Inverte,
        /// CompileMat and EntityToRect each handle separately.
        /// </summary>
        internal CAD_ARCSPACE entity;
        internal CAD_PNT3D OriginalEnd;
        internal bool bCircle;

        public EntityARC(CAD_PNT3D sp, CAD_PNT3D mp, CAD_PNT3D ep, bool bCirc, string nLayer, short nFaccia)
        {
            // costruzione arco 3D
            if (CadArcSp.ArcThreePti(sp, mp, ep, ref entity) == 0 ||
                 Double.IsInfinity(entity.rad) || Double.IsNaN(entity.rad))
            {
                // In the fallback, cp and dp collapse onto sp, bCircle stays false and OriginalEnd
                // is not assigned.
                entity.ArcReset();
                entity.rad = -1;
                entity.sp = entity.cp = entity.dp = sp;
                entity.ep = ep;
            }
            else
            {
                this.bCircle = bCirc;
                this.OriginalEnd = entity.ep;
                if (this.bCircle)
                {
                    entity.ep = entity.sp;
                }
            }

            ScriviLayer(nLayer);
            // Face numbers outside 1..6 become 1, so 0 or 7 gives 1 while 3 stays 3.
            numFaccia = (nFaccia <= 0 || nFaccia > 6 ? (short)1 : nFaccia);

        }

        public EntityARC(EntityARC el)
        {
            entity = el.entity;
            OriginalEnd = el.OriginalEnd;
            bCircle = el.bCircle;

            nameLayer = el.nameLayer;
            LayerPiece = el.LayerPiece;
            numFaccia = el.numFaccia;
        }

        internal override void PuntoIni(ref CAD_PNT3D pnt)
        {
            pnt = entity.sp;
        }
        internal override void PuntoEnd(ref CAD_PNT3D pnt)
        {
            pnt = entity.ep;
        }

        /// <summary>
        /// Returns true only when it reversed the arc. Copies of the arc and OriginalEnd are
        /// converted to the face's UCS and refitted there. A failed fit, or a refitted sense
        /// already equal to sr, returns false and leaves the entity unchanged.
        /// </summary>
        internal bool Direction(short sr, ref CommonSet obj)
        {
            CAD_PNT3D xy = new CAD_PNT3D();
            CAD_ARCSPACE arcO = new CAD_ARCSPACE();
            CAD_ARC3D arcN = new CAD_ARC3D();

            arcO = this.entity;
            CAD_PNT3D p2O = this.OriginalEnd;

            obj.QuoteIngToUsc(xy, numFaccia, ref arcO);
            obj.QuoteIngToUsc(xy, numFaccia, ref p2O);
            // A circle uses OriginalEnd as its third point, since its ep equals sp.
            if (CadArc.ArcThreePti(arcO.sp, arcO.dp, (!this.bCircle ? arcO.ep : p2O), ref arcN) == 0 ||
                arcN.sr == sr)
            {
                return false;
            }

            Inverte();
            return true;
        }

        internal override void Inverte()
        {
            // A segment swaps its endpoints and re-collapses cp and dp onto the new start, which
            // keeps the fallback layout.
            if (this.entity.rad > 0)
            {
                this.entity.ArcInverse();
            }
            else
            {
                CadPnt.PntSwap(ref this.entity.sp, ref this.entity.ep);

                this.entity.cp = this.entity.dp = this.entity.sp;
            }
        }
        /// <summary>
        /// Fills a 2x5 matrix of x,y rows and drops z. Row 0 is code 10 with the start point. Row 1
        /// is code 11 (sr 0) or 12 with end and centre when the entity is a real arc that refits,
        /// and otherwise code 10 with the end point. Example: an open arc refitted with sr = 1
        /// gives row 1 = {12, end x, end y, centre x, centre y}.
        /// </summary>
        internal override bool CompileMat(ref double[,] varLines)
        {
            int i, c;

            i = 2;
            c = 5;
            varLines = (double[,])new double[i, c];
            if (varLines == null || varLines.Rank != 2)
            {
                return false;
            }
            if (varLines.GetLength(0) != i || varLines.GetLength(1) != c)
            {
                return false;
            }
            CAD_ARC3D arc = new CAD_ARC3D();

            short t = 1;
            if (!bCircle)
            {
                t = CadArc.ArcThreePti(this.entity.sp, this.entity.dp, this.entity.ep, ref arc);
            }
            else
            {
                t = CadArc.ArcThreePti(this.entity.sp, this.entity.dp, this.OriginalEnd, ref arc);
                arc.ep = arc.sp;
            }

            short nCode = 10;
            i = 0;
            varLines[i, 0] = nCode;
            varLines[i, 1] = this.entity.sp.x;
            varLines[i, 2] = this.entity.sp.y;
            varLines[i, 3] = 0;
            varLines[i, 4] = 0;
            i++;

            if (this.entity.rad > 0 && t > 0)
            {
                // An open arc writes the refitted end, centre and sense, while a circle writes its
                // stored values, with the end equal to the start.
                if (!this.bCircle)
                {
                    nCode = (arc.sr == 0 ? (short)11 : (short)12);
                    varLines[i, 0] = nCode;
                    varLines[i, 1] = arc.ep.x;
                    varLines[i, 2] = arc.ep.y;
                    varLines[i, 3] = arc.cp.x;
                    varLines[i, 4] = arc.cp.y;
                }
                else
                {
                    nCode = (this.entity.sr == 0 ? (short)11 : (short)12);
                    varLines[i, 0] = nCode;
                    varLines[i, 1] = this.entity.ep.x;
                    varLines[i, 2] = this.entity.ep.y;
                    varLines[i, 3] = this.entity.cp.x;
                    varLines[i, 4] = this.entity.cp.y;
                }
            }
            else
            {
                varLines[i, 0] = nCode;
                varLines[i, 1] = this.entity.ep.x;
                varLines[i, 2] = this.entity.ep.y;
                varLines[i, 3] = 0;
                varLines[i, 4] = 0;
            }

            return true;
        }

        internal override void Move(CAD_PNT3D pnt)
        {
            this.entity.sp.PntAdd(pnt);
            this.entity.ep.PntAdd(pnt);
            this.entity.cp.PntAdd(pnt);
            this.entity.dp.PntAdd(pnt);
            this.OriginalEnd.PntAdd(pnt);
        }
        internal override CAD_RECT3D EntityToRect()
        {
            CAD_RECT3D rct = new CAD_RECT3D();
            if (this.entity.rad > 0)
            {
                CadArcSp.ArcToRect(this.entity, ref rct);
            }
            else
            {
                rct.RectSet(this.entity.sp, this.entity.ep);
            }
            return rct;
        }

        internal override string ToString()
        {
            string sout;

            sout = "ARC:";
            sout += base.ToString();         // Stringa sul layer

            sout += "x:";
            sout += CadType.FormattaQuota(this.entity.sp.x, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.sp.y, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.sp.z, (short)4, '.') + "  ";

            // A circle prints a marker instead of an end point equal to its start. The last group
            // is the centre followed by the radius, which is -1 for a segment.
            if (!this.bCircle)
            {
                sout += "x:";
                sout += CadType.FormattaQuota(this.entity.ep.x, (short)4, '.') + "    ";
                sout += CadType.FormattaQuota(this.entity.ep.y, (short)4, '.') + "    ";
                sout += CadType.FormattaQuota(this.entity.ep.z, (short)4, '.') + "  ";
            }
            else
            {
                sout += "CIRCLE！！！    ";
            }

            sout += "r:";
            sout += CadType.FormattaQuota(this.entity.cp.x, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.cp.y, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.cp.z, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.rad, (short)4, '.');

            return sout;
        }
    }
}
