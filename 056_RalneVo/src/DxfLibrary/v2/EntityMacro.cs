/*
 * Block insertion entity holding an insertion point, scale, rotation angle, block name and a list
 * of attributes. Each attribute is stored as one string, the tag joined to its value by a lookup
 * separator; AddAttrib writes these strings and IsAttrib splits them again. Its start and end
 * points are both the insertion point, and its bounds collapse to that single point.
 */
using System;
using RalneVo.CadGeos.v2;
using System.Collections;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// Summary description for EntityMacro.
	/// </summary>
	/// Nuova struttura per la gestione delle MACRO.
	/// Gli attributi ora sono memorizzati in una ArrayList di stringhe.
	internal class EntityMACRO : Entity
	{
		internal CAD_PNT3D entity;
		internal CAD_PNT3D enScale;
		internal double angle;
		internal string nameBlock;
		internal ArrayList entityAttrib;

		public EntityMACRO()
		{
			nameBlock = string.Empty;

			// The PntReset calls also reset the scale, so Initialize must supply the real scale.
			entity.PntReset();
			enScale.PntReset();
			angle = 0;

			nameLayer = "";
			nameBlock = "";
			numFaccia = 1;

			entityAttrib = new ArrayList();
		}

		~EntityMACRO()
		{
			entityAttrib.Clear();
			entityAttrib = null;
		}

		internal void Initialize(CAD_PNT3D et, CAD_PNT3D etSc, double ang, string nLayer, string nBlock, short nFaccia)
		{
			entity.PntSet(et.x, et.y, et.z);
			enScale.PntSet(etSc.x, etSc.y, etSc.z);
			angle = ang;
			ScriviLayer(nLayer);
			ScriviBlock(nBlock);
			// Face numbers outside 1 to 6 become 1.
			numFaccia = (nFaccia <= 0 || nFaccia > 6) ? (short)1 : nFaccia;
		}

		private void ScriviBlock(string nBlock)
		{
			nameBlock = string.Empty;
			if (string.IsNullOrEmpty(nBlock)) return;
			nameBlock = nBlock;
		}

		/// <summary>
		/// Returns the new list index, or -1 when the list is gone, when the tag or value is empty,
		/// or when Add throws. Duplicate tags are appended, not replaced.
		/// </summary>
		internal int AddAttrib(string stTag, string stValue)
		{
			if (entityAttrib == null) return -1;

			if (string.IsNullOrEmpty(stTag) || string.IsNullOrEmpty(stValue)) return -1;

			int nRet = -1;
			try
			{
				nRet = entityAttrib.Add(stTag + StringLookup.U43RJ2rilf(1800) + stValue);
			}
			catch
			{
				return -1;
			}

			return nRet;
		}

		/// <summary>
		/// Scans the attributes in order and stops at the first tag that matches without regard to
		/// case. The value starts three characters after the point where the separator begins. If
		/// the first match has an empty value, the search ends and returns false, and later
		/// duplicates are not checked.
		/// </summary>
		internal bool IsAttrib(string stTag, ref string stValue)
		{
			stValue = string.Empty;
			if (entityAttrib == null ||
				string.IsNullOrEmpty(stTag)) return false;

			bool bRet = false;
			string stTo = string.Empty;
			string stVa = string.Empty;
			foreach (string vStr in entityAttrib)
			{
				int pos = vStr.IndexOf(StringLookup.U43RJ2rilf(1800));
				if (pos >= 0)
				{
					stTo = vStr.Substring(0, pos);
					stVa = vStr.Substring(pos + 3);
					if (!string.IsNullOrEmpty(stTo) && string.Compare(stTo, stTag, StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						if (string.IsNullOrEmpty(stVa)) break;
						stValue = stVa;
						bRet = true;
						break;
					}
				}
			}

			return bRet;
		}

		internal override void PuntoIni(ref CAD_PNT3D pnt)
		{
			pnt = entity;
		}

		internal override void PuntoEnd(ref CAD_PNT3D pnt)
		{
			pnt = entity;
		}

		/// <summary>
		/// A point insertion has no direction, so reversing does nothing.
		/// </summary>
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
			string stRet = "MACRO Ent ..\r\n";
			stRet += base.ToString();
			stRet += "\r\n NomeMacro: " + nameBlock;
			stRet += "\r\n Origine(" + CadType.FormattaQuota(entity.x, 4, '.') + ";" + CadType.FormattaQuota(entity.y, 4, '.') + ";" + CadType.FormattaQuota(entity.z, 4, '.') + ")";
			stRet += "\r\n  ScaleX - " + CadType.FormattaQuota(enScale.x, 4, '.') + ";" + CadType.FormattaQuota(enScale.y, 4, '.') + ";" + CadType.FormattaQuota(enScale.z, 4, '.');
			stRet += "\r\n  Angolo: " + CadType.FormattaQuota(angle, 3, '.');
			return stRet;
		}
	}
}
