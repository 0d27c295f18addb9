/*
 * Wraps immediate-mode OpenGL calls for drawing arcs, circles, points, lines, rectangles and
 * four-vertex polygons, and for setting the current color from a System.Drawing.Color. Each
 * drawing method opens and closes its own glBegin/glEnd pair, so it must be called outside any
 * open glBegin block. The rectangle variants that translate save and restore the current matrix,
 * so their offset does not carry into later drawing.
 */
using System;
using System.Drawing;

using RalneVo.CsGL.OpenGL;

namespace RalneVo.Banco.v2 {
	internal class GLUtil {
		internal GLUtil() {
		}

		internal static void glColor(Color c) {
			// Each byte channel is scaled into OpenGL's 0 to 1 range; for example R = 51 gives
			// 0.2.
			OpenGL.glColor4d(c.R / 255d, c.G / 255d, c.B / 255d, c.A / 255d);
		}

		/// <summary>
		/// The color's own alpha is ignored, and the given alpha is passed through unscaled.
		/// </summary>
		internal static void glColorSemitransparent(Color c, double alpha) {
			OpenGL.glColor4d(c.R / 255d, c.G / 255d, c.B / 255d, alpha);
		}

		internal static void glArc3D(double xCenter, double yCenter, double zCenter, double radius, double startAngle, double endAngle, int segments) {
			// The angles are in radians. The loop emits segments + 1 vertices so that both ends
			// are included; for example 0 to π with 4 segments gives a step of π/4 and vertices at
			// 0, π/4, π/2, 3π/4 and π.
			double angleInterval = (endAngle - startAngle) / segments;
			OpenGL.glBegin(OpenGL.GL_LINE_STRIP);
			for (int i = 0; i <= segments; i++) {
				OpenGL.glVertex3d(xCenter + Math.Cos(startAngle + angleInterval * i) * radius, yCenter + Math.Sin(startAngle + angleInterval * i) * radius, zCenter);
			}
			OpenGL.glEnd();
		}

		/// <summary>
		/// Works the same way as glArc3D, but with 2D vertices.
		/// </summary>
		internal static void glArc2D(double xCenter, double yCenter, double radius, double startAngle, double endAngle, int segments) {
			double angleInterval = (endAngle - startAngle) / segments;
			OpenGL.glBegin(OpenGL.GL_LINE_STRIP);
			for (int i = 0; i <= segments; i++) {
				OpenGL.glVertex2d(xCenter + Math.Cos(startAngle + angleInterval * i) * radius, yCenter + Math.Sin(startAngle + angleInterval * i) * radius);
			}
			OpenGL.glEnd();
		}

		internal static void glCircle(double xc, double yc, double radius, int segments, bool fill) {
			if (fill)
				OpenGL.glBegin(OpenGL.GL_POLYGON);
			else
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
			// The loop stops one short because the loop or polygon primitive closes itself; for
			// example 4 segments gives vertices at 0°, 90°, 180° and 270°.
			for (int i = 0; i < segments; i++) {
				OpenGL.glVertex2d(Math.Cos(2 * Math.PI * i / segments) * radius + xc, Math.Sin(2 * Math.PI * i / segments) * radius + yc);
			}
			OpenGL.glEnd();
		}
		internal static void glPoint(double xc, double yc) {
			OpenGL.glBegin(OpenGL.GL_POINTS);
			OpenGL.glVertex2d(xc, yc);
			OpenGL.glEnd();
		}

		internal static void glSquare(double xc, double yc, double zc, double l) {
			// Draws an outlined square of side l centred on (xc, yc).
			GLUtil.glRect(xc, yc, zc, l, l, false);
		}

		internal static void glLine(double xi, double yi, double xf, double yf) {
			OpenGL.glBegin(OpenGL.GL_LINES);
			OpenGL.glVertex2d(xi, yi);
			OpenGL.glVertex2d(xf, yf);
			OpenGL.glEnd();
		}

		internal static void glRect(double left, double top, double right, double bottom, bool fill) {
			if (fill)
				OpenGL.glBegin(OpenGL.GL_POLYGON);
			else
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
			OpenGL.glVertex2d(left, top);
			OpenGL.glVertex2d(right, top);
			OpenGL.glVertex2d(right, bottom);
			OpenGL.glVertex2d(left, bottom);
			OpenGL.glEnd();
		}

		/// <summary>
		/// The shape is translated to its centre and its corners are placed at plus or minus half
		/// the width and height. For example, width 4 and height 2 at (10, 5) spans x from 8 to 12
		/// and y from 4 to 6. Depth is taken from zc on each vertex.
		/// </summary>
		internal static void glRect(double xc, double yc, double zc, double width, double height, bool fill) {
			OpenGL.glPushMatrix();
			OpenGL.glTranslated(xc, yc, 0);
			if (fill)
				OpenGL.glBegin(OpenGL.GL_POLYGON);
			else
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
			OpenGL.glVertex3d(-width / 2, height / 2, zc);
			OpenGL.glVertex3d(width / 2, height / 2, zc);
			OpenGL.glVertex3d(width / 2, -height / 2, zc);
			OpenGL.glVertex3d(-width / 2, -height / 2, zc);
			OpenGL.glEnd();
			OpenGL.glPopMatrix();
		}

		/// <summary>
		/// The rectangle is anchored at its corner (x0, y0) rather than at its centre.
		/// </summary>
		internal static void glRectAS(double x0, double y0, double z0, double width, double height) {
			OpenGL.glPushMatrix();
			OpenGL.glTranslated(x0, y0, 0);
			OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
			OpenGL.glVertex3d(0, 0, z0);
			OpenGL.glVertex3d(0, height, z0);
			OpenGL.glVertex3d(width, height, z0);
			OpenGL.glVertex3d(width, 0, z0);
			OpenGL.glEnd();
			OpenGL.glPopMatrix();
		}
		internal static void glRectFillAS(double x0, double y0, double z0, double width, double height,Color c) {
			OpenGL.glPushMatrix();
			// The current color is saved so that the fill color does not leak past glPopAttrib.
			OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT); 
			// This call takes the byte channels directly, with no scaling.
			OpenGL.glColor4ub(c.R ,c.G ,c.B ,c.A ); 
			OpenGL.glTranslated(x0, y0, 0);
			OpenGL.glBegin(OpenGL.GL_QUADS);
			OpenGL.glVertex3d(0, 0, z0);
			OpenGL.glVertex3d(0, height, z0);
			OpenGL.glVertex3d(width, height, z0);
			OpenGL.glVertex3d(width, 0, z0);
			OpenGL.glEnd();
			OpenGL.glPopAttrib();
			OpenGL.glPopMatrix();
		}

		/// <summary>
		/// The vertices are connected in the order they are given.
		/// </summary>
		internal static void glPoligon4Vertex(double p0x, double p0y, double p1x, double p1y, double p2x, double p2y, double p3x, double p3y) {
			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(p0x, p0y);
			OpenGL.glVertex2d(p1x, p1y);
			OpenGL.glVertex2d(p2x, p2y);
			OpenGL.glVertex2d(p3x, p3y);
			OpenGL.glEnd();
		}


	}
}
