// Stand-in for Tao.OpenGl.Gl (Tao Framework OpenGL binding). Nothing is rendered: drawing calls
// take their arguments and do nothing; matrix, viewport and display-list calls keep their values
// in the current context's state (GlStandIn.GlState).
using System.Runtime.CompilerServices;
using GlStandIn;

// the control stand-in makes its own state current
[assembly: InternalsVisibleTo("Tao.Platform.Windows")]

namespace Tao.OpenGl
{
	public static class Gl
	{
		public const int GL_LINES = 0x0001;
		public const int GL_LINE_LOOP = 0x0002;
		public const int GL_LINE_STRIP = 0x0003;
		public const int GL_POLYGON = 0x0009;
		public const int GL_SRC_ALPHA = 0x0302;
		public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
		public const int GL_FRONT_AND_BACK = 0x0408;
		public const int GL_POINT_SMOOTH = 0x0B10;
		public const int GL_LINE_STIPPLE = 0x0B24;
		public const int GL_UNSIGNED_INT = 0x1405;
		public const int GL_DOUBLE = 0x140A;
		public const int GL_MODELVIEW = 0x1700;
		public const int GL_PROJECTION = 0x1701;
		public const int GL_FILL = 0x1B02;
		public const int GL_SMOOTH = 0x1D01;
		public const int GL_COLOR_BUFFER_BIT = 0x4000;
		public const int GL_VERTEX_ARRAY = 0x8074;

		// matrices and viewport: kept
		public static void glMatrixMode(int mode) { GlState.Current.MatrixMode(mode); }
		public static void glLoadIdentity() { GlState.Current.LoadIdentity(); }
		public static void glPushMatrix() { GlState.Current.PushMatrix(); }
		public static void glPopMatrix() { GlState.Current.PopMatrix(); }
		public static void glTranslated(double x, double y, double z) { GlState.Current.Translate(x, y, z); }
		public static void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar) { GlState.Current.Ortho(left, right, bottom, top, zNear, zFar); }
		public static void glViewport(int x, int y, int width, int height) { GlState.Current.SetViewport(x, y, width, height); }

		/// <summary>Reserves range consecutive display-list names and returns the first.</summary>
		public static int glGenLists(int range) { return (int)GlState.Current.Names.GenLists(range); }

		/// <summary>No renderer is there: like GL without a current context, it answers null.</summary>
		public static string glGetString(int name) { return null; }

		// drawing and render state: nothing is drawn
		public static void glBegin(int mode) { }
		public static void glEnd() { }
		public static void glVertex2d(double x, double y) { }
		public static void glVertex3dv(double[] v) { }
		public static void glColor3ub(byte red, byte green, byte blue) { }
		public static void glEnableClientState(int array) { }
		public static void glDisableClientState(int array) { }
		public static void glVertexPointer(int size, int type, int stride, object pointer) { }
		public static void glDrawElements(int mode, int count, int type, object indices) { }
		public static void glEnable(int cap) { }
		public static void glDisable(int cap) { }
		public static void glLineStipple(int factor, short pattern) { }
		public static void glBlendFunc(int sfactor, int dfactor) { }
		public static void glShadeModel(int mode) { }
		public static void glPolygonMode(int face, int mode) { }
		public static void glClearColor(float red, float green, float blue, float alpha) { }
		public static void glClear(int mask) { }
		public static void glFinish() { }
	}
}
