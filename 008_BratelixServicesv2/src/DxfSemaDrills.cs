/*
 * Holds one drilling operation's tool, priority, depth text, layer name and geometry. It answers
 * true to both IsHorizontalDrill and IsVerticalDrill and false to every other type flag.
 */
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{
	class DxfSemaDrills
	{
		public int ToolId;
		
		public int Priority;
		
		public string zPosition;
		
		public string LayerName;
		
		public Dxfgeometry Geometries;
		
		public double MaxDepthCycle;
		
		public bool  SingleCentredSetup;

		public object IsVerticalDrillBH
		{
			get
			{
				return false;
			}
		}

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
				return true;
			}
		}

		public object IsVerticalDrill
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
