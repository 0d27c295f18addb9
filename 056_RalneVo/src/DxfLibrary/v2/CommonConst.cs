// 026's CadGeo is called GeoMath by this part's files.
global using GeoMath = RalneVo.CadGeos.v2.CadGeo;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// The DXF words the reader (Dxf) compares group values with, and the tail of its file
	/// error texts.
	/// </summary>
	internal static class CommonConst
	{
		internal const string pDxfNom = "')";

		internal const string RX_DXF_SECTION = "SECTION";
		internal const string RX_DXF_ENDSEC = "ENDSEC";
		internal const string RX_DXF_EOF = "EOF";
		internal const string RX_DXF_HEADER = "HEADER";
		internal const string RX_DXF_TABLES = "TABLES";
		internal const string RX_DXF_TABLE = "TABLE";
		internal const string RX_DXF_ENDTAB = "ENDTAB";
		internal const string RX_DXF_BLOCKS = "BLOCKS";
		internal const string RX_DXF_ENTITIES = "ENTITIES";
		internal const string RX_DXF_LAYER = "LAYER";
		internal const string RX_DXF_STYLE = "STYLE";
		internal const string RX_DXF_INSUNITS = "$INSUNITS";
		internal const string RX_DXF_POINT = "POINT";
		internal const string RX_DXF_LINE = "LINE";
		internal const string RX_DXF_ARC = "ARC";
		internal const string RX_DXF_CIRCLE = "CIRCLE";
		internal const string RX_DXF_ELLIPSE = "ELLIPSE";
		internal const string RX_DXF_LWPOLYLINE = "LWPOLYLINE";
		internal const string RX_DXF_POLYLINE = "POLYLINE";
		internal const string RX_DXF_3D_POLY = "3DPOLYLINE";
		internal const string RX_DXF_SPLINE = "SPLINE";
		internal const string RX_DXF_TEXT = "TEXT";
		internal const string RX_DXF_MTEXT = "MTEXT";
		internal const string RX_DXF_INSERT = "INSERT";
	}

	internal static class Layer
	{
		// Separator after the position in the DWG debug lines.
		internal const string _Delimitatore = "; ";
	}

	internal static class Lingua
	{
		// Message ids; the message text is the id.
		internal static class ghstr
		{
			internal const string SELIB_MEM_ENTITA = "SELIB_MEM_ENTITA";
		}
	}
}
