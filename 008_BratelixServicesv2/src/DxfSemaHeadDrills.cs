using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{
	/// <summary>
	/// Head drilling operation. Only IsVerticalDrillBH is true, so the program writes it as a head
	/// drilling and not again through the drill path, which takes only DxfSemaDrills.
	/// </summary>
	class DxfSemaHeadDrills
	{
		public int Priority;
		
		public string LayerName;
		
		public Dxfgeometry Geometries;

		public object IsLamello
		{
			get
			{
				return false;
			}
		}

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
				return false;
			}
		}

		public object IsVerticalDrill
		{
			get
			{
				return false;
			}
		}

		public object IsVerticalDrillBH
		{
			get
			{
				return true;
			}
		}

		public object IsVerticalPocket
		{
			get
			{
				return false;
			}
		}
	}
}
