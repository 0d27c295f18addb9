/*
 * Holds one horizontal drilling layer's name, z position and geometry; of its four boxed type
 * flags, only IsHorizontalDrill answers true.
 */
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{
	class DxfHorizontalDrills
	{
		public string LayerName;
		public double ZPosition;
		public Dxfgeometry Geometries;

		public object IsVerticalRouting
		{
			get
			{
				return false;
			}
		}

		public object IsSaw
		{
			get
			{
				return false;
			}
		}

		public object IsHorizontalDrill
		{
			get
			{
				return true;
			}
		}

		public object IsVerticalDrill
		{
			get
			{
				return false;
			}
		}
	}
}
