// Stand-in for Tao.OpenGl.Glu (Tao Framework GLU binding): the tessellator takes the polygon and
// its callbacks and draws nothing.
using System;

namespace Tao.OpenGl
{
	public static class Glu
	{
		public const int GLU_TESS_BEGIN = 100100;
		public const int GLU_TESS_VERTEX = 100101;
		public const int GLU_TESS_END = 100102;
		public const int GLU_TESS_ERROR = 100103;
		public const int GLU_TESS_COMBINE = 100105;

		public delegate void TessBeginCallback(int type);
		public delegate void TessVertexCallback(double[] vertexData);
		public delegate void TessEndCallback();
		public delegate void TessErrorCallback(int errorCode);
		public delegate void TessCombineCallback1(double[] coordinates, double[] vertexData, float[] weight, double[] outData);

		public class GLUtesselator { }

		public static GLUtesselator gluNewTess() { return new GLUtesselator(); }
		public static void gluDeleteTess(GLUtesselator tess) { }
		public static void gluTessCallback(GLUtesselator tess, int which, TessBeginCallback func) { }
		public static void gluTessCallback(GLUtesselator tess, int which, TessVertexCallback func) { }
		public static void gluTessCallback(GLUtesselator tess, int which, TessEndCallback func) { }
		public static void gluTessCallback(GLUtesselator tess, int which, TessErrorCallback func) { }
		public static void gluTessCallback(GLUtesselator tess, int which, TessCombineCallback1 func) { }
		public static void gluTessBeginPolygon(GLUtesselator tess, IntPtr data) { }
		public static void gluTessBeginContour(GLUtesselator tess) { }
		public static void gluTessVertex(GLUtesselator tess, double[] location, double[] data) { }
		public static void gluTessEndContour(GLUtesselator tess) { }
		public static void gluTessEndPolygon(GLUtesselator tess) { }
	}
}
