/*
 * Static helpers that take System.Drawing colors and double coordinates for arcs, circles, points,
 * lines, rectangles and a four-vertex polygon; glSquare passes its work to the six-argument
 * glRect.
 */
using System.Drawing;

namespace RalneVo.Banco3D.v2
{
	public class GLUtil
	{
		public GLUtil()
		{
		}
		
		internal static void glColor(Color c)
		{
		}
		
		internal static void glColorSemitransparent(Color c, double alpha)
		{
		}
		
		internal static void glArc3D(double xCenter, double yCenter, double zCenter, double radius, double startAngle, double endAngle, int segments)
		{
			// The span is split into equal steps, e.g. 0 to 90 with 3 segments gives 30; a
			// segments value of 0 yields an infinite or NaN step.
			double angleStep = (endAngle - startAngle) / segments;
			// The loop is inclusive, so it runs segments+1 times and reaches both ends: 0, 30, 60,
			// 90.
			for (int i = 0; i <= segments; i++)
			{
			}
		}
		
		internal static void glArc2D(double xCenter, double yCenter, double radius, double startAngle, double endAngle, int segments)
		{
			double angleStep = (endAngle - startAngle) / segments;
			for (int i = 0; i <= segments; i++)
			{
			}
		}
		
		internal static void glCircle(double xc, double yc, double radius, int segments, bool fill)
		{
			// This runs exactly segments times, not segments+1 like the arc loops.
			for (int n = 0; n < segments; n++)
			{
			}
		}
		
		internal static void glPoint(double xc, double yc)
		{
		}
		
		internal static void glSquare(double xc, double yc, double zc, double l)
		{
			// A square is a rectangle with width and height both l, passed with fill false.
			glRect(xc,yc,zc,l,l,false);
		}
		
		internal static void glLine(double xi, double yi, double xf, double yf)
		{
		}
		
		internal static void glRect(double left, double top, double right, double bottom, bool fill)
		{
		}
		
		internal static void glRect(double xc, double yc, double zc, double width, double height, bool fill)
		{
		}
		
		internal static void glRectAS(double x0, double y0, double z0, double width, double height)
		{
		}
		
		internal static void glRectFillAS(double x0, double y0, double z0, double width, double height, Color c)
		{
		}
		
		internal static void glPoligon4Vertex(double p0x, double p0y, double p1x, double p1y, double p2x, double p2y, double p3x, double p3y)
		{
		}
	}
}
