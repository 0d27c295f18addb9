/*
 * Abstract base for parsed drawing entities, holding a layer name, a face number, an active flag,
 * bounds and area. Its virtual geometry members do nothing until a subclass overrides them.
 */
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// Summary description for Entity.
	/// </summary>
	internal abstract class Entity
	{
		internal string nameLayer;
		internal short numFaccia;
		internal bool isActive;

		bool _lay_piece;
		internal bool LayerPiece
		{
			get { return _lay_piece; }
			set { _lay_piece = value; }
		}

		internal CAD_RECT3D rctBound;
		internal double area;

		/// <summary>
		/// New entities start on face 1, active, with no layer.
		/// </summary>
		public Entity()
		{
			nameLayer = string.Empty;
			numFaccia = 1;
			isActive = true;
		}

		/// <summary>
		/// A null or empty layer name is stored as an empty string.
		/// </summary>
		internal void ScriviLayer(string nLayer)
		{
			nameLayer = string.Empty;
			if (string.IsNullOrEmpty(nLayer)) return;

			nameLayer = nLayer;
		}

		internal virtual void Clear()
		{

		}

		internal virtual void PuntoIni(ref CAD_PNT3D pnt)
		{

		}

		internal virtual void PuntoEnd(ref CAD_PNT3D pnt)
		{

		}

		internal virtual void Inverte()
		{

		}

		internal virtual void Move(CAD_PNT3D pnt)
		{

		}

		internal virtual CAD_RECT3D EntityToRect()
		{
			return new CAD_RECT3D();
		}

		internal virtual bool CompileMat(ref double[,] varLines)
		{
			return false;
		}

		/// <summary>
		/// Includes the layer and face only when they differ from the defaults, followed by a flag
		/// for layer pieces.
		/// </summary>
		internal virtual string ToString()
		{
			string stRet = "";
			if (!string.IsNullOrEmpty(nameLayer))
			{
				stRet += " LAY: " + nameLayer + ";";
			}
			if (numFaccia != 1)
			{
				stRet += " FAC: " + numFaccia.ToString() + ";";
			}
			if (LayerPiece) stRet += " - LAY_PIECE";

			return stRet;
		}
	}
}
