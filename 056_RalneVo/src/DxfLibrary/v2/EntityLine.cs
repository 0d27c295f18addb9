/*
 * Line segment entity that can be reversed, translated and bounded, with its endpoints as start
 * and end.
 */
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// Summary description for EntityLine.
	/// </summary>
	internal class EntityLINE : Entity
	{
		internal CAD_LINE3D entity;

		public EntityLINE(CAD_LINE3D et, string nLayer, short nFaccia)
		{
			entity.LineSet(et.p1, et.p2);
			ScriviLayer(nLayer);
			// Face numbers outside 1 to 6 fall back to 1; for example, 0 or 7 becomes 1.
			numFaccia = (nFaccia <= 0 || nFaccia > 6) ? (short)1 : nFaccia;
		}

		/// <summary>
		/// The copy takes the endpoints, layer, layer-piece flag and face. isActive is not copied,
		/// so the copy starts active as set by the base constructor.
		/// </summary>
		public EntityLINE(EntityLINE el)
		{
			entity.LineSet(el.entity.p1, el.entity.p2);
			nameLayer = el.nameLayer;
			this.LayerPiece = el.LayerPiece;
			numFaccia = el.numFaccia;
		}

		internal override void PuntoIni(ref CAD_PNT3D pnt)
		{
			pnt = entity.p1;
		}

		internal override void PuntoEnd(ref CAD_PNT3D pnt)
		{
			pnt = entity.p2;
		}

		/// <summary>
		/// Reversing swaps p1 and p2, so PuntoIni and PuntoEnd trade their results.
		/// </summary>
		internal override void Inverte()
		{
			CadPnt.PntSwap(ref entity.p1, ref entity.p2);
		}

		internal override void Move(CAD_PNT3D pnt)
		{
			entity.p1.PntAdd(pnt);
			entity.p2.PntAdd(pnt);
		}

		internal override CAD_RECT3D EntityToRect()
		{
			return new CAD_RECT3D(entity.p1, entity.p2);
		}

		internal override string ToString()
		{
			string stRet = "LINE Ent ..\r\n";
			stRet += base.ToString();
			stRet += "\r\n Origine(" + CadType.FormattaQuota(entity.p1.x, 4, '.') + ";" + CadType.FormattaQuota(entity.p1.y, 4, '.') + ";" + CadType.FormattaQuota(entity.p1.z, 4, '.') + ")";
			stRet += "\r\n To(" + CadType.FormattaQuota(entity.p2.x, 4, '.') + ";" + CadType.FormattaQuota(entity.p2.y, 4, '.') + ";" + CadType.FormattaQuota(entity.p2.z, 4, '.') + ")";
			return stRet;
		}
	}
}
