/*
 * Holds one lamello operation with its tool, depth texts, compensation, approach and exit settings
 * and geometry; only IsLamello answers true among its property flags. GetCopy duplicates every
 * field, and GetRoutingId produces the same settings around a single geometry entry.
 */
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{
	class DxfSemaLamello
	{
		public int ToolId;
		
		public string ToolRadius;
		
		public int Priority;
		
		public string zPosition;
		
		public string zPositionFirstStep;
		
		public RadiusCompensation RadiusCompensation;
		
		public string LayerName;
		
		public Dxfgeometry Geometries;
		
		public ApproachParameters ApproachType;
		
		public ExitParameters ExitType;
		
		/// <summary>
		/// Unlike the other flags, this one is a plain field: it is set by whoever fills the object
		/// and carried over by both copy methods.
		/// </summary>
		public bool IsVerticalPocket;
		
		public bool SingleCentredSetup;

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
				return true;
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

		public DxfSemaLamello GetCopy()
		{
			DxfSemaLamello copy = new Bratelix.Services.v2.DxfSemaLamello();
			
			copy.ToolId = ToolId;
			copy.Priority = Priority;
			copy.zPosition = zPosition;
			copy.zPositionFirstStep = zPositionFirstStep;
			copy.RadiusCompensation = RadiusCompensation;
			copy.LayerName = LayerName;
			copy.ToolRadius = ToolRadius;
			copy.Geometries = Geometries;
			copy.ApproachType = ApproachType;
			copy.ExitType = ExitType;
			copy.IsVerticalPocket = IsVerticalPocket;
			copy.SingleCentredSetup = SingleCentredSetup;
			
			return copy;
		}

		/// <summary>
		/// Repeats the field list of GetCopy rather than calling it, so a field added to one method
		/// must be added to the other too. Number must be a valid index into
		/// Geometries.GeometryList; Number 2 yields a copy whose fresh list holds only the third
		/// entry.
		/// </summary>
		public DxfSemaLamello GetRoutingId(int Number)
		{
			Dxfgeometry geometry;
			DxfSemaLamello copy = new Bratelix.Services.v2.DxfSemaLamello();
			
			copy.ToolId = ToolId;
			copy.Priority = Priority;
			copy.zPosition = zPosition;
			copy.zPositionFirstStep = zPositionFirstStep;
			copy.RadiusCompensation = RadiusCompensation;
			copy.LayerName = LayerName;
			copy.ToolRadius = ToolRadius;
			copy.ApproachType = ApproachType;
			copy.ExitType = ExitType;
			copy.IsVerticalPocket = IsVerticalPocket;
			copy.SingleCentredSetup = SingleCentredSetup;
			
			geometry = new Dxfgeometry();
			geometry.GeometryList = new System.Collections.Generic.List<DxfSingleGeometry>();
			geometry.GeometryList.Add(Geometries.GeometryList[Number]);
			copy.Geometries = geometry;
			
			return copy;
		}
	}
}
