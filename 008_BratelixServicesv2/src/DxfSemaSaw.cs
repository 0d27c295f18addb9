/*
 * Holds one saw cut as ready values: tool, priority, depth texts, compensation, layer, geometry,
 * tilt angle, groove flag and entry and exit extensions. Only IsSaw answers true.
 */
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{
	class DxfSemaSaw
	{
		public int ToolId;
		
		public int Priority;
		
		public string zPosition;
		
		public string zPositionFirstStep;
		
		public RadiusCompensation RadiusCompensation;
		
		public string LayerName;
		
		public Dxfgeometry Geometries;
		
		/// <summary>
		/// Stored as a number here, whereas the depth values stay text.
		/// </summary>
		public double BetaAngle;
		
		public bool WithGrooveInformation;
		
		public double EntryExtension;
		
		public double ExitExtension;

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
				return true;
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
				return false;
			}
		}
	}
}
