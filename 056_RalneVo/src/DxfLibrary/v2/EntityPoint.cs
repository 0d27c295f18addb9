/*
 * Point entity with a radius; both ends and the bounds are the point itself. Translation moves the
 * point but does not change the radius.
 */
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// Summary description for EntityPoint.
	/// </summary>
	internal class EntityPOINT : Entity
	{
		internal CAD_PNT3D entity;
		internal double radius;

		public EntityPOINT(CAD_PNT3D et, double rad, string nLayer, short nFaccia)
		{
			entity.PntSet(et.x, et.y, et.z);
			radius = rad;
			ScriviLayer(nLayer);
			// Face numbers outside 1 to 6 become 1.
			numFaccia = (nFaccia <= 0 || nFaccia > 6) ? (short)1 : nFaccia;
		}

		internal override void PuntoIni(ref CAD_PNT3D pnt)
		{
			pnt = entity;
		}

		internal override void PuntoEnd(ref CAD_PNT3D pnt)
		{
			pnt = entity;
		}

		internal override void Inverte()
		{ }

		internal override void Move(CAD_PNT3D pnt)
		{
			entity.PntAdd(pnt);
		}

		internal override CAD_RECT3D EntityToRect()
		{
			return new CAD_RECT3D(entity, entity);
		}

		internal override string ToString()
		{
			string stRet = "POINT Ent ..\r\n";
			stRet += base.ToString();
			stRet += "\r\n Origine(" + CadType.FormattaQuota(entity.x, 4, '.') + ";" + CadType.FormattaQuota(entity.y, 4, '.') + ";" + CadType.FormattaQuota(entity.z, 4, '.') + ")";
			stRet += "\r\n  R - " + CadType.FormattaQuota(radius, 4, '.');
			return stRet;
		}
	}
}
