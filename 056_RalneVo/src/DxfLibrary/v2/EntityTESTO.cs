/*
 * Represents a TEXT entity as its string, style name, alignment line and a single Position point.
 * Height, angles and flags start at zero, and Position is not set by the constructor, so these
 * must be filled in afterwards. Start and end both report Position, inversion does nothing, and
 * the bounding box comes from the alignment line.
 */
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
    /// <summary>
    ///  Definizione del Testo come entità di disegno (TEXT)
    /// </summary>
    internal class EntityTESTO : Entity
    {
        internal CAD_LINE3D entityAlign;
        internal CAD_PNT3D Position;
        internal string entity, eStyle;
        internal double height, angle, angleO;
        internal int flag, flagH, flagV;

        public EntityTESTO(CAD_LINE3D etLine, string et, string stStyle, string nLayer, short nFaccia)
        {
            this.entity = string.Empty;
            this.eStyle = string.Empty;

            // The endpoints are taken through LineSet.
            this.entityAlign.LineSet(etLine.p1, etLine.p2);

            this.entity = et;
            this.eStyle = stStyle;
            this.height = this.angle = this.angleO = 0;
            this.flag = this.flagH = this.flagV = 0;
            ScriviLayer(nLayer);
            numFaccia = (nFaccia <= 0 || nFaccia > 6 ? (short)1 : nFaccia);
        }

        internal override void PuntoIni(ref CAD_PNT3D pnt)
        {
            pnt = this.Position;
        }
        /// <summary>
        /// Text has no direction, so the start and end are the same point and Inverte is empty.
        /// </summary>
        internal override void PuntoEnd(ref CAD_PNT3D pnt)
        {
            pnt = this.Position;
        }

        internal override void Inverte()
        {
        }

        /// <summary>
        /// The alignment line and Position move together.
        /// </summary>
        internal override void Move(CAD_PNT3D pnt)
        {
            this.entityAlign.p1.PntAdd(pnt);
            this.entityAlign.p2.PntAdd(pnt);
            this.Position.PntAdd(pnt);
        }
        internal override CAD_RECT3D EntityToRect()
        {
            // The box spans the alignment endpoints and is then passed the height as RectAdd's y
            // argument, with x and z set to 0.
            CAD_RECT3D rct = new CAD_RECT3D(this.entityAlign.p1, this.entityAlign.p2);
            rct.RectAdd(0.0, this.height, 0.0);
            return rct;
        }

        internal override string ToString()
        {
            string sout;

            sout = "TEXT:";
            sout += base.ToString();         // Stringa sul layer
            sout += "t:";
            // The text is printed verbatim, followed by both alignment endpoints.
            sout += this.entity;
            sout += "x:";
            sout += CadType.FormattaQuota(this.entityAlign.p1.x, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entityAlign.p1.y, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entityAlign.p1.z, (short)4, '.') + "  ";
            sout += "x:";
            sout += CadType.FormattaQuota(this.entityAlign.p2.x, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entityAlign.p2.y, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entityAlign.p2.z, (short)4, '.') + "  ";

            return sout;
        }
    }
}
