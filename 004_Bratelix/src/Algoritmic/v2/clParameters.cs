using System ;

namespace Bratelix.Algoritmic.v2
{
	public class clParameters
	{
		/// <summary>
		/// Step sizes for the hole search; a value of 0 or less would keep a search from moving
		/// forward.
		/// </summary>
		public int     dYStepSearch;   //increment of search hole on Y
		public int     dXStepSearch;   //increment of search hole on X
		public int     dValvleDistance;
		public int     dDistHoles;
		public int     dDistRouting;
		public int     dDistBlades;
		public Double  dParkXPlains;
		public int     dDistFromEdge;
		public bool    ParkVen;
		public bool    EnableLog;
		public string  sHostName;
		public int     HandLoadingPosition;
	}
}
