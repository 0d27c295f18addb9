/*
 * Returns the string ProgList.ReadElement reads for a row and column key, passing Column back.
 */
using RalneVo.ProgList.v2;

namespace Bratelix.Algoritmic.v2
{
	public static class clWoodSupport
	{
		public static string mReadDataElement(ProgList progList, RowData trd, out long Column, long ColumnKey)
		{
			string s = null;
			progList.ReadElement (out s, trd, out Column, ColumnKey);
			return s;
		}
	}
} 
