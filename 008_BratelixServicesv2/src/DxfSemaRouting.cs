/*
 * Holds one routing pass with its tool, depth texts, compensation, approach and exit settings and
 * geometry, plus a single rapid move given by position and function. Only IsVerticalRouting
 * answers true among its property flags. GetRoutingId builds on GetCopy, so a new field only needs
 * adding to GetCopy.
 */
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{
	class DxfSemaRouting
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
		
		public bool IsVerticalPocket;
		
		public bool IsOneRapid;
		
		public double RapidPosX;
		
		public double RapidPosY;
		
		public double RapidPosZ;
		
		public int RapidFunction;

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
				return true;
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

		public DxfSemaRouting GetCopy()
		{
			DxfSemaRouting copy = new Bratelix.Services.v2.DxfSemaRouting();
			
			copy.ToolId = ToolId;
			copy.Priority = Priority;
			copy.zPosition = zPosition;
			copy.zPositionFirstStep = zPositionFirstStep;
			copy.RadiusCompensation = RadiusCompensation;
			copy.LayerName = LayerName;
			copy.Geometries = Geometries;
			copy.ApproachType = ApproachType;
			copy.ExitType = ExitType;
			copy.IsVerticalPocket = IsVerticalPocket;
			copy.ToolRadius = ToolRadius;
			copy.IsOneRapid = IsOneRapid;
			copy.RapidPosX = RapidPosX;
			copy.RapidPosY = RapidPosY;
			copy.RapidPosZ = RapidPosZ;
			copy.RapidFunction = RapidFunction;
			
			return copy;
		}

		public DxfSemaRouting GetRoutingId(int Number)
		{
			Dxfgeometry geometry;
			// Starting from GetCopy keeps every setting in step; Geometries is then swapped for a
			// fresh list holding only the entry at Number, which must be a valid index. For a path
			// of three entries, Number 0 gives a copy with just the first.
			DxfSemaRouting copy = GetCopy();
			
			geometry = new Dxfgeometry();
			geometry.GeometryList = new System.Collections.Generic.List<DxfSingleGeometry>();
			geometry.GeometryList.Add(Geometries.GeometryList[Number]);
			copy.Geometries = geometry;
			
			return copy;
		}
	}
}
