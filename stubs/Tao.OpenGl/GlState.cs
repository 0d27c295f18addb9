// Stand-in for the state an OpenGL driver keeps (shared by the stand-ins of Tao.OpenGl and
// RalneVo.CsGL.OpenGL). Nothing is rendered: this keeps the matrix stacks, the viewport and the
// display-list and texture names the code sets, so that queries, gluProject/gluUnProject and
// glIsList answer from them.
using System;
using System.Collections.Generic;

namespace GlStandIn
{
	/// <summary>Display-list and texture names; contexts created to share objects share one.</summary>
	internal sealed class GlNames
	{
		private readonly HashSet<uint> lists = new HashSet<uint>();
		private uint nextTexture = 1;

		public uint GenLists(int range)
		{
			if (range <= 0)
				return 0;
			uint first = 1;
			for (;;)
			{
				uint i = 0;
				while (i < range && !lists.Contains(first + i))
					i++;
				if (i == range)
					break;
				first += i + 1;
			}
			for (uint i = 0; i < range; i++)
				lists.Add(first + i);
			return first;
		}

		public void DefineLists(uint first, int range)
		{
			for (uint i = 0; i < range; i++)
				lists.Add(first + i);
		}

		public void DeleteLists(uint first, int range)
		{
			if (range > 0)
				lists.RemoveWhere(n => n >= first && n - first < (uint)range);
		}

		public bool IsList(uint list) { return lists.Contains(list); }

		public uint GenTexture() { return nextTexture++; }
	}

	/// <summary>The state of one context: matrix mode and stacks, viewport, names.</summary>
	internal sealed class GlState
	{
		public const int MODELVIEW = 0x1700, PROJECTION = 0x1701, TEXTURE = 0x1702;
		public const int VIEWPORT = 0x0BA2, MODELVIEW_MATRIX = 0x0BA6, PROJECTION_MATRIX = 0x0BA7, TEXTURE_MATRIX = 0x0BA8;

		[ThreadStatic] private static GlState current;

		/// <summary>The state the static GL calls of this thread work on.</summary>
		public static GlState Current
		{
			get { return current ?? (current = new GlState(new GlNames())); }
			set { current = value; }
		}

		public readonly GlNames Names;
		public readonly int[] Viewport = new int[4];
		private readonly Stack<double[]>[] stacks = { new Stack<double[]>(), new Stack<double[]>(), new Stack<double[]>() };
		private readonly double[][] top = { Identity(), Identity(), Identity() };
		private int mode;

		public GlState(GlNames names) { Names = names; }

		public static double[] Identity()
		{
			return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		}

		public void MatrixMode(int m)
		{
			if (m >= MODELVIEW && m <= TEXTURE)
				mode = m - MODELVIEW;
		}

		public void LoadIdentity() { top[mode] = Identity(); }

		public void LoadMatrix(double[] m) { top[mode] = (double[])m.Clone(); }

		public void MultMatrix(double[] m) { top[mode] = Mul(top[mode], m); }

		public void PushMatrix() { stacks[mode].Push((double[])top[mode].Clone()); }

		public void PopMatrix()
		{
			if (stacks[mode].Count > 0)
				top[mode] = stacks[mode].Pop();
		}

		public void SetViewport(int x, int y, int w, int h)
		{
			Viewport[0] = x; Viewport[1] = y; Viewport[2] = w; Viewport[3] = h;
		}

		/// <summary>glGetDoublev of a matrix name: copies that matrix; other names leave the array alone.</summary>
		public void Get(int pname, double[] values)
		{
			if (pname >= MODELVIEW_MATRIX && pname <= TEXTURE_MATRIX)
				Array.Copy(top[pname - MODELVIEW_MATRIX], values, 16);
		}

		/// <summary>glGetIntegerv of GL_VIEWPORT: copies the viewport; other names leave the array alone.</summary>
		public void Get(int pname, int[] values)
		{
			if (pname == VIEWPORT)
				Array.Copy(Viewport, values, 4);
		}

		public void Translate(double x, double y, double z)
		{
			double[] t = Identity();
			t[12] = x; t[13] = y; t[14] = z;
			MultMatrix(t);
		}

		public void Scale(double x, double y, double z)
		{
			double[] s = Identity();
			s[0] = x; s[5] = y; s[10] = z;
			MultMatrix(s);
		}

		public void Rotate(double angle, double x, double y, double z)
		{
			double len = Math.Sqrt(x * x + y * y + z * z);
			if (len == 0)
				return;
			x /= len; y /= len; z /= len;
			double a = angle * Math.PI / 180.0, c = Math.Cos(a), s = Math.Sin(a), k = 1 - c;
			MultMatrix(new double[] {
				x * x * k + c,     y * x * k + z * s, x * z * k - y * s, 0,
				x * y * k - z * s, y * y * k + c,     y * z * k + x * s, 0,
				x * z * k + y * s, y * z * k - x * s, z * z * k + c,     0,
				0, 0, 0, 1 });
		}

		public void Ortho(double l, double r, double b, double t, double n, double f)
		{
			if (l == r || b == t || n == f)
				return;
			double[] o = Identity();
			o[0] = 2 / (r - l); o[5] = 2 / (t - b); o[10] = -2 / (f - n);
			o[12] = -(r + l) / (r - l); o[13] = -(t + b) / (t - b); o[14] = -(f + n) / (f - n);
			MultMatrix(o);
		}

		/// <summary>gluPickMatrix: restricts drawing to a w x h pixel box centred on x,y of the viewport.</summary>
		public void PickMatrix(double x, double y, double w, double h, int[] viewport)
		{
			if (w <= 0 || h <= 0)
				return;
			Translate((viewport[2] - 2 * (x - viewport[0])) / w, (viewport[3] - 2 * (y - viewport[1])) / h, 0);
			Scale(viewport[2] / w, viewport[3] / h, 1.0);
		}

		/// <summary>Column-major product a*b, as GL multiplies matrices.</summary>
		public static double[] Mul(double[] a, double[] b)
		{
			double[] r = new double[16];
			for (int c = 0; c < 4; c++)
				for (int row = 0; row < 4; row++)
				{
					double v = 0;
					for (int k = 0; k < 4; k++)
						v += a[k * 4 + row] * b[c * 4 + k];
					r[c * 4 + row] = v;
				}
			return r;
		}

		private static double[] Transform(double[] m, double[] v)
		{
			double[] r = new double[4];
			for (int row = 0; row < 4; row++)
				r[row] = m[row] * v[0] + m[4 + row] * v[1] + m[8 + row] * v[2] + m[12 + row] * v[3];
			return r;
		}

		/// <summary>gluProject: object coordinates to window coordinates; false when w is 0.</summary>
		public static bool Project(double ox, double oy, double oz, double[] model, double[] proj, int[] viewport,
			out double wx, out double wy, out double wz)
		{
			wx = wy = wz = 0;
			double[] v = Transform(proj, Transform(model, new double[] { ox, oy, oz, 1 }));
			if (v[3] == 0)
				return false;
			wx = viewport[0] + viewport[2] * (v[0] / v[3] * 0.5 + 0.5);
			wy = viewport[1] + viewport[3] * (v[1] / v[3] * 0.5 + 0.5);
			wz = v[2] / v[3] * 0.5 + 0.5;
			return true;
		}

		/// <summary>gluUnProject: window coordinates back to object coordinates; false when proj*model can't be inverted.</summary>
		public static bool UnProject(double wx, double wy, double wz, double[] model, double[] proj, int[] viewport,
			out double ox, out double oy, out double oz)
		{
			ox = oy = oz = 0;
			double[] inv = Invert(Mul(proj, model));
			if (inv == null || viewport[2] == 0 || viewport[3] == 0)
				return false;
			double[] v = Transform(inv, new double[] {
				(wx - viewport[0]) / viewport[2] * 2 - 1,
				(wy - viewport[1]) / viewport[3] * 2 - 1,
				wz * 2 - 1, 1 });
			if (v[3] == 0)
				return false;
			ox = v[0] / v[3]; oy = v[1] / v[3]; oz = v[2] / v[3];
			return true;
		}

		/// <summary>Inverse of a 4x4 matrix by Gauss-Jordan elimination; null when singular.</summary>
		private static double[] Invert(double[] m)
		{
			double[,] a = new double[4, 8];
			for (int r = 0; r < 4; r++)
			{
				for (int c = 0; c < 4; c++)
					a[r, c] = m[c * 4 + r];
				a[r, 4 + r] = 1;
			}
			for (int c = 0; c < 4; c++)
			{
				int p = c;
				for (int r = c + 1; r < 4; r++)
					if (Math.Abs(a[r, c]) > Math.Abs(a[p, c]))
						p = r;
				if (a[p, c] == 0)
					return null;
				for (int k = 0; k < 8; k++)
				{
					double t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t;
				}
				double d = a[c, c];
				for (int k = 0; k < 8; k++)
					a[c, k] /= d;
				for (int r = 0; r < 4; r++)
					if (r != c && a[r, c] != 0)
					{
						double f = a[r, c];
						for (int k = 0; k < 8; k++)
							a[r, k] -= f * a[c, k];
					}
			}
			double[] inv = new double[16];
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++)
					inv[c * 4 + r] = a[r, 4 + c];
			return inv;
		}
	}
}
