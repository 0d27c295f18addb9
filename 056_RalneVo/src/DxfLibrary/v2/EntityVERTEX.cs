/*
 * Models a polyline vertex as one point plus bulge, flag70 and item values. The start and end are
 * that same point, Inverte is empty, and the bounding box collapses to the point.
 */
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
    /// <summary>
    ///  Definizione dell oggetto Vertice
    /// </summary>
    internal class EntityVERTEX : Entity
    {
        internal CAD_PNT3D entity;
        internal double bulge;
        /// <summary>
        /// Neither constructor sets bulge or flag70, and only the second sets item.
        /// </summary>
        internal int flag70, item;

        public EntityVERTEX(CAD_PNT3D et)
        {
            // The coordinates are copied one by one with PntSet.
            entity.PntSet(et.x, et.y, et.z);
        }
        public EntityVERTEX(CAD_PNT3D et, int nitem)
        {
            entity.PntSet(et.x, et.y, et.z);
            item = nitem;
        }

        internal override void PuntoIni(ref CAD_PNT3D pnt)
        {
            pnt = this.entity;
        }
        internal override void PuntoEnd(ref CAD_PNT3D pnt)
        {
            pnt = this.entity;
        }

        internal override void Inverte()
        {
            // non ha senso ribaltare un punto!!!
        }
        internal override void Move(CAD_PNT3D pnt)
        {
            this.entity.PntAdd(pnt);
        }

        internal override CAD_RECT3D EntityToRect()
        {
            // Both corners of the rectangle lie on the vertex.
            return new CAD_RECT3D(entity, entity);
        }

        internal override string ToString()
        {
            string sout;

            sout = "V:   ";
            sout += base.ToString();         // Stringa sul layer
            sout += "x:";
            sout += CadType.FormattaQuota(this.entity.x, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.y, (short)4, '.') + "    ";
            sout += CadType.FormattaQuota(this.entity.z, (short)4, '.') + "  ";

            return sout;
        }
    }
}
