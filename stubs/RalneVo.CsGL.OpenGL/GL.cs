// Stand-in for the CsGL binding's GL, GLU and OpenGL classes (RalneVo.CsGL.OpenGL). Nothing is
// rendered: drawing calls take their arguments and do nothing; matrix, viewport, display-list,
// texture-name and selection calls keep their values in the current context's state, so
// glGetDoublev/glGetIntegerv, gluProject/gluUnProject and glIsList answer from what the code set.
using System;
using GlStandIn;

namespace RalneVo.CsGL.OpenGL
{
	public class GL
	{
		public const uint GL_POINTS = 0x0000;
		public const uint GL_LINES = 0x0001;
		public const uint GL_LINE_LOOP = 0x0002;
		public const uint GL_LINE_STRIP = 0x0003;
		public const uint GL_QUADS = 0x0007;
		public const uint GL_QUAD_STRIP = 0x0008;
		public const uint GL_POLYGON = 0x0009;
		public const uint GL_TRUE = 1;
		public const uint GL_ONE = 1;
		public const uint GL_CURRENT_BIT = 0x00000001;
		public const uint GL_LIGHTING_BIT = 0x00000040;
		public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
		public const uint GL_STENCIL_BUFFER_BIT = 0x00000400;
		public const uint GL_ENABLE_BIT = 0x00002000;
		public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
		public const uint GL_TEXTURE_BIT = 0x00040000;
		public const uint GL_LEQUAL = 0x0203;
		public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
		public const uint GL_BACK = 0x0405;
		public const uint GL_LINE_STIPPLE = 0x0B24;
		public const uint GL_CULL_FACE = 0x0B44;
		public const uint GL_LIGHTING = 0x0B50;
		public const uint GL_DEPTH_TEST = 0x0B71;
		public const uint GL_VIEWPORT = 0x0BA2;
		public const uint GL_MODELVIEW_MATRIX = 0x0BA6;
		public const uint GL_PROJECTION_MATRIX = 0x0BA7;
		public const uint GL_BLEND = 0x0BE2;
		public const uint GL_TEXTURE_2D = 0x0DE1;
		public const uint GL_COMPILE = 0x1300;
		public const uint GL_COMPILE_AND_EXECUTE = 0x1301;
		public const uint GL_UNSIGNED_BYTE = 0x1401;
		public const uint GL_MODELVIEW = 0x1700;
		public const uint GL_PROJECTION = 0x1701;
		public const uint GL_COLOR = 0x1800;
		public const uint GL_LUMINANCE_ALPHA = 0x190A;
		public const uint GL_RENDER = 0x1C00;
		public const uint GL_SELECT = 0x1C02;
		public const uint GL_LINEAR = 0x2601;
		public const uint GL_TEXTURE_MAG_FILTER = 0x2800;
		public const uint GL_TEXTURE_MIN_FILTER = 0x2801;
		public const uint GL_RGBA8 = 0x8058;

		// matrices and viewport: kept
		public static void glMatrixMode(uint mode) { GlState.Current.MatrixMode((int)mode); }
		public static void glLoadIdentity() { GlState.Current.LoadIdentity(); }
		public static void glLoadMatrixd(double[] m) { GlState.Current.LoadMatrix(m); }
		public static void glMultMatrixd(double[] m) { GlState.Current.MultMatrix(m); }
		public static void glPushMatrix() { GlState.Current.PushMatrix(); }
		public static void glPopMatrix() { GlState.Current.PopMatrix(); }
		public static void glTranslated(double x, double y, double z) { GlState.Current.Translate(x, y, z); }
		public static void glRotated(double angle, double x, double y, double z) { GlState.Current.Rotate(angle, x, y, z); }
		public static void glScaled(double x, double y, double z) { GlState.Current.Scale(x, y, z); }
		public static void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar) { GlState.Current.Ortho(left, right, bottom, top, zNear, zFar); }
		public static void glViewport(int x, int y, int width, int height) { GlState.Current.SetViewport(x, y, width, height); }
		public static void glGetDoublev(uint pname, double[] values) { GlState.Current.Get((int)pname, values); }
		public static void glGetIntegerv(uint pname, int[] values) { GlState.Current.Get((int)pname, values); }

		public static int gluProject(double objx, double objy, double objz, double[] modelMatrix, double[] projMatrix, int[] viewport, out double winx, out double winy, out double winz)
		{
			return GlState.Project(objx, objy, objz, modelMatrix, projMatrix, viewport, out winx, out winy, out winz) ? 1 : 0;
		}

		public static int gluUnProject(double winx, double winy, double winz, double[] modelMatrix, double[] projMatrix, int[] viewport, out double objx, out double objy, out double objz)
		{
			return GlState.UnProject(winx, winy, winz, modelMatrix, projMatrix, viewport, out objx, out objy, out objz) ? 1 : 0;
		}

		public static void gluPickMatrix(double x, double y, double width, double height, int[] viewport) { GlState.Current.PickMatrix(x, y, width, height, viewport); }

		// display lists and texture names: kept
		public static uint glGenLists(int range) { return GlState.Current.Names.GenLists(range); }
		public static void glNewList(uint list, uint mode) { GlState.Current.Names.DefineLists(list, 1); }
		public static void glEndList() { }
		public static void glCallList(uint list) { }
		public static void glDeleteLists(uint list, int range) { GlState.Current.Names.DeleteLists(list, range); }
		public static byte glIsList(uint list) { return GlState.Current.Names.IsList(list) ? (byte)1 : (byte)0; }

		public static void glGenTextures(int n, uint[] textures)
		{
			for (int i = 0; i < n; i++)
				textures[i] = GlState.Current.Names.GenTexture();
		}

		// selection: nothing is drawn, so a pick pass records no hits
		public static void glSelectBuffer(int size, uint[] buffer) { }
		public static int glRenderMode(uint mode) { return 0; }
		public static void glInitNames() { }
		public static void glPushName(uint name) { }
		public static void glLoadName(uint name) { }

		// drawing and render state: nothing is drawn
		public static void glBegin(uint mode) { }
		public static void glEnd() { }
		public static void glVertex2d(double x, double y) { }
		public static void glVertex2f(float x, float y) { }
		public static void glVertex3d(double x, double y, double z) { }
		public static void glVertex3f(float x, float y, float z) { }
		public static void glColor3f(float red, float green, float blue) { }
		public static void glColor4d(double red, double green, double blue, double alpha) { }
		public static void glColor4ub(byte red, byte green, byte blue, byte alpha) { }
		public static void glTexCoord2d(double s, double t) { }
		public static void glPushAttrib(uint mask) { }
		public static void glPopAttrib() { }
		public static void glEnable(uint cap) { }
		public static void glDisable(uint cap) { }
		public static void glLineStipple(int factor, ushort pattern) { }
		public static void glPointSize(float size) { }
		public static void glBlendFunc(uint sfactor, uint dfactor) { }
		public static void glCullFace(uint mode) { }
		public static void glDepthFunc(uint func) { }
		public static void glClear(uint mask) { }
		public static void glClearColor(float red, float green, float blue, float alpha) { }
		public static void glClearDepth(double depth) { }
		public static void glFlush() { }
		public static void glBindTexture(uint target, uint texture) { }
		public static void glTexParameteri(uint target, uint pname, int param) { }
		public static void glTexImage2D(uint target, int level, int internalformat, int width, int height, int border, uint format, uint type, IntPtr pixels) { }

		public static GLUquadric gluNewQuadric() { return new GLUquadric(); }
		public static void gluDeleteQuadric(GLUquadric quad) { }
		public static void gluSphere(GLUquadric quad, double radius, int slices, int stacks) { }
		public static void gluCylinder(GLUquadric quad, double baseRadius, double topRadius, double height, int slices, int stacks) { }
	}

	public class GLU : GL { }

	public class OpenGL : GL { }

	public class GLUquadric { }

	/// <summary>The GL enum values some callers name through GLEnum.</summary>
	public static class GLEnum
	{
		public const uint GL_LINE_LOOP = GL.GL_LINE_LOOP;
		public const uint GL_LINE_STRIP = GL.GL_LINE_STRIP;
		public const uint GL_COMPILE = GL.GL_COMPILE;
	}
}
