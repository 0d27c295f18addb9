/*
 * Static drawing helpers, all taking Double coordinates, cover colors, arcs, circles, points,
 * lines, rectangles and a four-vertex polygon. None of their bodies issues a drawing call. The
 * only call between them is glSquare handing its side length to the six-argument glRect.
 */
using System;
using System.Drawing;
using RalneVo.GLStandardPreview.v2;
using Bench3D;

namespace RalneVo.Banco3D.v2
{
    public class GLUtil
    {
        internal static void glColor(Color c)
        {
        }

        internal static void glColorSemitransparent(Color c, Double alpha)
        {
        }

        internal static void glArc3D(Double xCenter, Double yCenter, Double zCenter, Double radius, Double startAngle, Double endAngle, int segments)
        {
            /* Arc calculation variables */
            Double step = (endAngle - startAngle) / segments;

            // Step is the angle span split evenly, e.g. 0 to 90 over 3 segments gives 30; the
            // inclusive bound runs segments+1 times so both end angles are visited.
            for (int i = 0; i <= segments; i++)
            {
            }
        }

		internal static void  glArc2D(Double xCenter, Double yCenter, Double radius, Double startAngle, Double endAngle, int segments)
		{
            /* Arc calculation variables */
            Double step = (endAngle - startAngle) / segments;

            for (int i = 0; i <= segments; i++)
            {
            }
		}

		internal static void  glCircle(Double xc, Double yc, Double radius, int segments, bool fill)
		{
            // This bound is exclusive, so the loop runs exactly segments times, one fewer than the
            // arc loops.
            for (int i = 0; i < segments; ++i)
            {
            }
		}
		
		internal static void glPoint(Double xc, Double yc)
		{
		}
		
		internal static void glSquare(Double xc, Double yc, Double zc, Double l)
		{
            // l serves as both width and height and fill stays false, giving an outline square.
            glRect(xc, yc, zc, l, l, false);
		}
		
		internal static void glLine(Double xi, Double yi, Double xf, Double yf)
		{
		}
		
		internal static void  glRect(Double left, Double top, Double right, Double bottom, bool fill)
		{
		}
		
		internal static void  glRect(Double xc, Double yc, Double zc, Double width, Double height, bool fill)
		{
		}
		
		internal static void glRectAS(Double x0, Double y0, Double z0, Double width, Double height)
		{
		}
		
		internal static void glRectFillAS(Double x0, Double y0, Double z0, Double width, Double height, Color c)
		{
		}
		
		internal static void glPoligon4Vertex(Double p0x, Double p0y, Double p1x, Double p1y, Double p2x, Double p2y, Double p3x, Double p3y)
		{
		}
    }
}
