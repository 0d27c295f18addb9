/*
 * Renders a machined panel in an OpenGL viewport. Each face gets a display list holding only the
 * transform that places face coordinates in the centred panel, plus an outline list. Each
 * drilling, setup, saw, linear move, arc and spline path is compiled once into its own list, whose
 * id is also its GL selection name and its key in wkHash. Draw replays the face transform and then
 * the working lists grouped by colour, and MouseUp replays them in GL_SELECT mode to find the
 * clicked working through wkHash. The Clear methods delete lists and drop their hash entries.
 * orientSeg, ConvAlphaBetaToFace and the arc routines map points of a tilted tool into face
 * coordinates, while the Show and AlignToFace methods set the view that MouseMove uses to report
 * cursor positions on a face.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using RalneVo.OpenGLViewport.v2;
using RalneVo.CsGL.OpenGL;

namespace RalneVo.PanelViewer.v2 {
	public class Pan3DModel : Model3D {
		/// <summary>
		/// 2D point used for the saw end points. Equality is exact on both coordinates, and the
		/// hash truncates each coordinate to int before XOR, so (1.2, 3.7) and (1.9, 3.1) share
		/// hash 1 ^ 3 = 2.
		/// </summary>
		public struct Point {
			public double x, y;
			public static bool operator == (Point p0, Point p1) {
				return p0.x == p1.x && p0.y == p1.y;
			}
			public static bool operator != (Point p0, Point p1) {
				return !(p0.x == p1.x) || !(p0.y == p1.y);
			}
			public override bool Equals(object o) {
				return o is Point && this == (Point) o;
			}
			public override int GetHashCode() {
				return (int) x ^ (int) y;
			}
		}

		/// <summary>
		/// Point with a depth added; equality again needs all three values to match exactly.
		/// CreateSawList keeps its surface and depth end points in this type.
		/// </summary>
		public struct PointDepth {
			public double x, y, depth;
			public static bool operator == (PointDepth p0, PointDepth p1) {
				return p0.x == p1.x && p0.y == p1.y && p0.depth == p1.depth;
			}
			public static bool operator != (PointDepth p0, PointDepth p1) {
				return !(p0.x == p1.x) || !(p0.y == p1.y) || !(p0.depth == p1.depth);
			}
			public override bool Equals(object o) {
				return o is PointDepth && this == (PointDepth) o;
			}
			public override int GetHashCode() {
				return (int) x ^ (int) y ^ (int) depth;
			}
		}

		/// <summary>
		/// Double-precision 3D vector used to build face frames; p0 - p1 is the componentwise
		/// vector from p1 to p0.
		/// </summary>
		public struct Point3D {
			public double x;
			public double y;
			public double z;
			public static Point3D operator - (Point3D p0, Point3D p1) {
				Point3D pr;
				pr.x = p0.x - p1.x;
				pr.y = p0.y - p1.y;
				pr.z = p0.z - p1.z;
				return pr;
			}
			/// <summary>
			/// True only when all three components are exactly zero; the frame builders use it to
			/// skip faces with a null frame vector.
			/// </summary>
			public bool Null() {
				return x == 0 && y == 0 && z == 0;
			}
		}

		/// <summary>
		/// MM2INCH is 1/25.4 and scales spline points when the panel unit is not millimetres.
		/// </summary>
		private const double INCH2MM = 25.4;
		private const double MM2INCH = 0.03937007874015748;
		/// <summary>
		/// Tolerance used by DrawArcZ to snap angles within 1e-11 of 0 or π to those exact values
		/// before it takes their signs.
		/// </summary>
		private const double QUASI_ZERO = 0.00000000001;

		public enum ToolCorrType {
			None,
			Sx,
			Dx
		}
		public enum DrawType {
			PROFILES, PROFILES_RADS, MILLING, MILLING_RADS, MILLING_END
		}
		public static bool memoryOptimize = false;

		public static bool showProfiles = true;
		public static bool showMilling = false;
		public static bool showMillingEnds = false;
		public static bool showRads = false;
		public static bool showDrill = true;
		public static bool showMill = true;
		public static bool showSaw = true;

		/// <summary>
		/// Read when BuildAxisDisplayList compiles the gizmo, which the constructor does, so later
		/// changes need that list rebuilt to show.
		/// </summary>
		public static System.Drawing.Color xColor = System.Drawing.Color.Red;
		public static System.Drawing.Color yColor = System.Drawing.Color.Green;
		public static System.Drawing.Color zColor = System.Drawing.Color.Blue;
		/// <summary>
		/// First of four consecutive list ids: +0 holds the 3D arrows, and +1 to +3 hold the flat
		/// glyphs that PostDraw places at the arrow tips.
		/// </summary>
		private uint AXIS_DISPLAYLIST;

		public ModelData data;

		public enum AlignmentType {
			None,
			Up,
			Down,
			Left,
			Right,
			Front,
			Back
		}

		/// <summary>
		/// Static, so it is shared by every instance. The Show methods set it to the face being
		/// looked at. ShowIso and a press in the add modes reset it to None, after which MouseMove
		/// reports an invalid position.
		/// </summary>
		private static AlignmentType alignment = AlignmentType.None;
		public bool planex, planey, planez;
		public bool face_axis;

		/// <summary>
		/// Raised by MouseMove. valid is false when no face view is active; otherwise face is the
		/// face number and x, y the cursor in that face's coordinates.
		/// </summary>
		public event Notify notify;
		public delegate void Notify(bool valid, int face, double x, double y);

		/// <summary>
		/// Raised by MouseUp in workingInfo mode, with the picked working or with null when nothing
		/// was hit.
		/// </summary>
		public event InfoLav info;
		public delegate void InfoLav(Working wk);

		public static Color selectionColor, backgroundColor, pieceColor, xGridColor, yGridColor, zGridColor, movementColor, constructionColor, rfColor, millingColor, millingRadColor, millingEndColor, profileRadColor, drillProfileColor, drillWithDumpProfileColor, millProfileColor, millABProfileColor, sawProfileColor;

		/// <summary>
		/// -1 selects no face. A matching face is drawn in selectedFace3DColor with depth testing
		/// off, so it shows through the panel.
		/// </summary>
		public int selectedFace = -1;
		/// <summary>
		/// -1 lets Draw show the workings of all faces; any other value limits the workings pass to
		/// that face number.
		/// </summary>
		public int showOnlyFace = -1;
		/// <summary>
		/// GL_SELECT buffer sized for one hit record (name count, minimum depth, maximum depth, one
		/// name), so index 3 holds the picked list id.
		/// </summary>
		private uint[] selBuf;
		/// <summary>
		/// Single-precision point produced by ParseIsoLine and passed to glVertex3f.
		/// </summary>
		internal struct Point3DF {
			public float x, y, z;
		}

		public enum ArcPlane {
			XY,XZ,YZ
		}

		public enum WorkType {
			DRILL,
			MILL,
			SAW
		}

		/// <summary>
		/// Turns the axis gizmo drawn by PostDraw on or off.
		/// </summary>
		public bool axis = true;
		public double gridSpacing = 10;

		/// <summary>
		/// Scratch matrices and viewport, filled from OpenGL before each unprojection in MouseMove,
		/// MouseUp and PostDraw.
		/// </summary>
		private double[] MxModelView, MxModelviewTmp, MxProjection;
		private int[] MxViewport;
		/// <summary>
		/// Maps a display list id, which is also its selection name, to its Working. The Create
		/// methods fill it and the Clear methods empty it.
		/// </summary>
		private Hashtable wkHash;

		/// <summary>
		/// 3x3 scratch buffers that PostDraw reuses on every frame to invert the rotation part of
		/// the modelview.
		/// </summary>
		private double[] tmpMat0 = new double[9];
		private double[] tmpMat1 = new double[9];

		/// <summary>
		/// Allocates the matrix buffers and compiles the axis gizmo, so it issues GL calls and
		/// needs a current context. Face and working lists come later, through BuildDisplayLists,
		/// AddFace and the Create methods.
		/// </summary>
		public Pan3DModel(ModelData d) {
			MxModelviewTmp = new double[16];
			ResetMx(MxModelviewTmp);
			MxModelView = new double[16];
			MxProjection = new double[16];
			MxViewport = new int[4];

			selBuf = new uint[4];

			data = d;
			wkHash = new Hashtable();

			BuildAxisDisplayList();
		}

		/// <summary>
		/// Wraps an angle into [-π, π] by whole turns; for example 4 becomes 4 - 2π ≈ -2.283.
		/// </summary>
		private static double sat2PI(double a) {
			while(a > Math.PI)
				a = a - 2*Math.PI;
			while(a < -Math.PI)
				a = a + 2*Math.PI;
			return a;
		}
		/// <summary>
		/// Clamps to [-1, 1] so that rounding noise cannot push an argument of Asin or Acos outside
		/// their domain.
		/// </summary>
		private static double satTri(double v) {
			if(v > 1)
				v = 1;
			if(v < -1)
				v = -1;
			return v;
		}
		/// <summary>
		/// Scales a vector to unit length by dividing each component by its Euclidean length.
		/// </summary>
		private static Point3D versor(Point3D p0) {
			Point3D res;
			double l = Math.Sqrt(Math.Pow(p0.x, 2) + Math.Pow(p0.y, 2) + Math.Pow(p0.z, 2));
			res.x = p0.x / l;
			res.y = p0.y / l;
			res.z = p0.z / l;
			return res;
		}
		/// <summary>
		/// Determinant of a row-major 3x3 matrix, by cofactor expansion along its first column
		/// (elements 0, 3, 6).
		/// </summary>
		private static double m3_det(double[] mat) {
			double det = mat[0] * ( mat[4] * mat[8] - mat[5] * mat[7] )
				- mat[3] * ( mat[1] * mat[8] - mat[2] * mat[7] )
				+ mat[6] * ( mat[1] * mat[5] - mat[2] * mat[4] );
			return det;
		}

		/// <summary>
		/// Writes the inverse of the row-major ma into mr as the adjugate divided by the
		/// determinant. A zero determinant gives infinite or NaN entries from the double division.
		/// mr and ma must be different arrays, because later entries still read ma after earlier
		/// ones are written.
		/// </summary>
		private static void m3_inverse(double[] mr, double[] ma) {
			double det = m3_det(ma);
			mr[0] = ( ma[4] * ma[8] - ma[7] * ma[5] ) / det;
			mr[1] = -( ma[1] * ma[8] - ma[7] * ma[2] ) / det;
			mr[2] = ( ma[1] * ma[5] - ma[2] * ma[4] ) / det;
			mr[3] = -( ma[3] * ma[8] - ma[5] * ma[6] ) / det;
			mr[4] = ( ma[0] * ma[8] - ma[2] * ma[6] ) / det;
			mr[5] = -( ma[0] * ma[5] - ma[2] * ma[3] ) / det;
			mr[6] = ( ma[3] * ma[7] - ma[4] * ma[6] ) / det;
			mr[7] = -( ma[0] * ma[7] - ma[1] * ma[6] ) / det;
			mr[8] = ( ma[0] * ma[4] - ma[3] * ma[1] ) / det;
		}

		/// <summary>
		/// Copies the upper-left 3x3 of a column-major OpenGL 4x4 (indices 0-2, 4-6 and 8-10) into
		/// a packed 9-element array, dropping the translation and the last row.
		/// </summary>
		private static void CopyToMat3x3(double[] mres, double[] min) {
			mres[0] = min[0];
			mres[1] = min[1];
			mres[2] = min[2];
			mres[3] = min[4];
			mres[4] = min[5];
			mres[5] = min[6];
			mres[6] = min[8];
			mres[7] = min[9];
			mres[8] = min[10];
		}

		/// <summary>
		/// Writes a packed 3x3 back into the rotation part of a 4x4 and leaves its translation and
		/// last row unchanged. Both layouts keep the same column order, so inverting the packed
		/// copy inverts the 4x4's rotation part.
		/// </summary>
		private static void CopyFromMat3x3(double[] mres, double[] min) {
			mres[0] = min[0];
			mres[1] = min[1];
			mres[2] = min[2];
			mres[4] = min[3];
			mres[5] = min[4];
			mres[6] = min[5];
			mres[8] = min[6];
			mres[9] = min[7];
			mres[10] = min[8];
		}

		/// <summary>
		/// Tells whether the interval beta0..beta1 lies inside alpha0..alpha1, both swept
		/// counter-clockwise, with a 0.001 rad tolerance. Angles move by whole turns so that the
		/// alpha range starts at a non-negative angle and no other angle falls before it; equal
		/// alpha ends mean a full turn. Example: alpha 0..π/2 contains beta 0.1..1.0 but not
		/// 1.0..2.0, since 2.0 exceeds π/2 + 0.001.
		/// </summary>
		private static bool InternArc(double alpha0, double alpha1, double beta0, double beta1) {
			double delta = 0.001;

			while(alpha0 < 0)
				alpha0 += 2*Math.PI;
			while(alpha1 < alpha0-delta)
				alpha1 += 2*Math.PI;
			if(alpha0 == alpha1) {
				alpha1 += 2*Math.PI;
				beta1 += 2*Math.PI;
			}
			while(beta0 < alpha0-delta)
				beta0 += 2*Math.PI;
			while(beta1 < alpha0-delta)
				beta1 += 2*Math.PI;
			if(beta0 < alpha0-delta || beta1-delta > alpha1 || beta1 < beta0-delta)
				return false;
			return true;
		}

		/// <summary>
		/// Converts 0-255 ARGB channels into the 0-1 doubles that glColor4d expects.
		/// </summary>
		private static void glColor(Color c) {
			OpenGL.glColor4d(c.R/255D, c.G/255D, c.B/255D, c.A/255D);
		}

		/// <summary>
		/// Averages each channel rather than adding them. With integer division, red (255,0,0) and
		/// green (0,128,0) give (127,64,0).
		/// </summary>
		private static Color colorSum(Color c0, Color c1) {
			return Color.FromArgb((c0.A+c1.A)/2, (c0.R+c1.R)/2, (c0.G+c1.G)/2, (c0.B+c1.B)/2);
		}

		/// <summary>
		/// Scales the RGB channels by d and truncates them, and sets alpha to 1 out of 255. A d
		/// above 1 can push a channel past 255, which Color.FromArgb rejects with an exception.
		/// </summary>
		private static Color colorMult(Color c, double d) {
			return Color.FromArgb(1, (int) (c.R*d), (int) (c.G*d), (int) (c.B*d));
		}

		private static void swap(ref double a, ref double b) {
			double t = a;
			a = b;
			b = t;
		}

		/// <summary>
		/// Formats with at most two decimals and no trailing zeros, in the current culture: 3.14159
		/// gives "3.14" and 2.50 gives "2.5".
		/// </summary>
		private static string dFormat(double d) {
			return String.Format("{0:#####0.##}", d);
		}

		/// <summary>
		/// Maps a point of a tool circle into the tilted tool's frame. (px, py) is first rotated
		/// about (xc, yc) by -alpha, so local X follows the heading. x0, y0 return the surface
		/// point, rebuilt from the ellipse that a circle of radius rad becomes under the tilt. x1,
		/// y1, z1 return the point at depth dep. With rad 0 and the point at the centre, x0, y0
		/// equal the centre, which the linear and arc callers rely on.
		/// </summary>
		private static void orientSeg(double xc, double yc, double rad, double alpha, double beta, double px, double py, double dep, out double x0, out double y0, out double x1, out double y1, out double z1) {
			// From here on beta is measured from the surface plane. An input of 0 becomes π/2, for
			// which x1, y1 stay at the point and z1 equals dep.
			beta = Math.PI / 2 - beta;

			double xt = (px-xc) * Math.Cos(alpha)+
				(py-yc) * Math.Sin(alpha);
			double yt = -(px-xc) * Math.Sin(alpha)+
				(py-yc) * Math.Cos(alpha);



			// m is the distance from the centre, and a is the angle between the line to the centre
			// and each tangent to the circle of radius rad. mp is the tangent length m·cos a.
			// Inside the circle, satTri clamps rad/m to 1, giving a = π/2 and mp near 0.
			double m = Math.Sqrt(Math.Pow(xt, 2)+Math.Pow(yt, 2));
			double a = Math.Asin(satTri(rad / m));


			double mp = m*Math.Cos(a);
			// b points from the point back toward the centre. (x_0, y_0) and (x_1, y_1) are the
			// two tangent points at angles b - a and b + a, and pend0 and pend1 are the slopes of
			// those tangent lines.
			double b = Math.Atan2(-yt, -xt);
			double x_0, y_0, x_1, y_1, pend0, pend1;

			x_0 = xt+Math.Cos(b-a)*mp;
			y_0 = yt+Math.Sin(b-a)*mp;
			pend0 = Math.Tan(b-a);

			x_1 = xt+Math.Cos(b+a)*mp;
			y_1 = yt+Math.Sin(b+a)*mp;
			pend1 = Math.Tan(b+a);

			//Per il problem della punta
			double avv = rad / Math.Sin(beta);
			// avv = rad / sin(beta) is the long semi-axis of the ellipse the tilted circle leaves
			// on the surface; the short semi-axis, x_ex, stays rad. Example: rad 5 with beta π/6
			// after conversion gives avv 10.
			double x_ex = rad;
			double x_0i, y_0i;
			double x_1i, y_1i;
			// When sin(beta) is exactly 0, avv is infinite, or NaN when rad is also 0. Both
			// outputs then return the point unchanged, with z1 = 0.
			if(Double.IsInfinity(avv) || Double.IsNaN(avv)) {
				x0 = px;
				y0 = py;

				x1 = px;
				y1 = py;

				z1 = 0;
				return;
			}

			// When xt equals ±rad exactly, the surface point takes x = ±avv and keeps yt. With rad
			// 0 and the point at the centre this gives (0, 0), so x0, y0 come back as the centre.
			if(xt == rad) {
				x_1i = avv;
				y_1i = yt;
			} else if(xt == -rad) {
				x_1i = -avv;
				y_1i = yt;
			} else {
				// For each tangent slope m, the point of the ellipse x²/avv² + y²/rad² = 1 whose
				// tangent has slope m lies at x = avv²·m / √(avv²m² + rad²), with signs taken from
				// the circle's tangent point. k0 and k1 are the intercepts of those ellipse
				// tangents.
				x_0i = Math.Abs(avv * avv * pend0 / Math.Sqrt(avv * avv * pend0 * pend0 + x_ex * x_ex)) * Math.Sign(x_0);
				y_0i = x_ex * Math.Sqrt(Math.Abs(avv * avv - x_0i * x_0i)) / avv * Math.Sign(y_0);
				double k0 = y_0i - pend0 * x_0i;

				x_1i = Math.Abs(avv * avv * pend1 / Math.Sqrt(avv * avv * pend1 * pend1 + x_ex * x_ex)) * Math.Sign(x_1);
				y_1i = x_ex * Math.Sqrt(Math.Abs(avv * avv - x_1i * x_1i)) / avv * Math.Sign(y_1);
				double k1 = y_1i - pend1 * x_1i;

				// The result is where the two ellipse tangents cross. When the tangent length is
				// below 1e-6 the point lies on the circle, the two slopes match and pend0 - pend1
				// would be near zero, so the single ellipse point is used instead.
				if(mp < 0.000001) {
					x_1i = x_0i;
					y_1i = y_0i;
				} else {
					x_1i = (k1 - k0) / (pend0 - pend1);
					y_1i = (pend0 * k1 - pend1 * k0) / (pend0 - pend1);
				}
			}


			//Le coordinate vengono passate al sistema di riferimento del pezzo
			x0 = xc + x_1i * Math.Cos(-alpha) + y_1i * Math.Sin(-alpha);
			y0 = yc - x_1i * Math.Sin(-alpha) + y_1i * Math.Cos(-alpha);

			// (xt, dep) is rotated by the tilt in the vertical plane: xt1 = xt·sin β − dep·cos β
			// and z1 = dep·sin β + xt·cos β, then the inverse alpha rotation is applied. Example:
			// input tilt π/4, xt 0 and dep -10 give xt1 ≈ 7.07 and z1 ≈ -7.07.
			double xt1 = xt * Math.Cos(Math.PI / 2 - beta) - dep * Math.Cos(beta);
			double yt1 = yt;


			x1 = xc + xt1 * Math.Cos(-alpha) + yt1 * Math.Sin(-alpha);
			y1 = yc - xt1 * Math.Sin(-alpha) + yt1 * Math.Cos(-alpha);

			z1 = Math.Sin(beta) * dep + xt * Math.Sin(Math.PI / 2 - beta);
		}

		/// <summary>
		/// Re-expresses a tool direction, given as heading alpha and tilt beta, in the frame of
		/// face tfw, updating both angles in place. The direction is n0 = (cos α sin β, sin α sin
		/// β, -cos β), so beta 0 gives (0, 0, -1). The frame has w0 along p0→p1, w1 along p0→p2 and
		/// w2 = w0 × w1, negated on left-handed faces. Multiplying by the inverse of the matrix
		/// with those columns gives face components, which are clamped and turned back into angles.
		/// A null face or null frame vector leaves the angles unchanged.
		/// </summary>
		internal static void ConvAlphaBetaToFace(FaceWorkings tfw, ref double alpha, ref double beta) {
			if(tfw != null) {
				Point3D n0;
				n0.x = Math.Cos(alpha) * Math.Sin(beta);
				n0.y = Math.Sin(alpha) * Math.Sin(beta);
				n0.z = -Math.Cos(beta);

				Point3D p0, p1, p2;
				p0.x = tfw.p0[0];
				p0.y = tfw.p0[1];
				p0.z = tfw.p0[2];
				p1.x = tfw.p1[0];
				p1.y = tfw.p1[1];
				p1.z = tfw.p1[2];
				p2.x = tfw.p2[0];
				p2.y = tfw.p2[1];
				p2.z = tfw.p2[2];

				Point3D w0, w1, w2;
				w0 = versor(p1 - p0);
				w1 = versor(p2 - p0);

				if(!w0.Null() && !w1.Null()) {
					w2.x = w0.y * w1.z - w1.y * w0.z;
					w2.y = w0.z * w1.x - w1.z * w0.x;
					w2.z = w0.x * w1.y - w1.x * w0.y;
					if(tfw.leftHand) {
						w2.x = -w2.x;
						w2.y = -w2.y;
						w2.z = -w2.z;
					}
					double[] m0, m1;
					m0 = new double[]
						{w0.x, w1.x, w2.x,
						w0.y, w1.y, w2.y,
						w0.z, w1.z, w2.z };
					m1 = new double[9];
					m3_inverse(m1, m0);
					Point3D n1;
					n1.x = satTri(m1[0]*n0.x + m1[1]*n0.y + m1[2]*n0.z);
					n1.y = satTri(m1[3]*n0.x + m1[4]*n0.y + m1[5]*n0.z);
					n1.z = satTri(m1[6]*n0.x + m1[7]*n0.y + m1[8]*n0.z);

					alpha = Math.Atan2(n1.y, n1.x);
					beta = Math.Acos(-n1.z);
				}
			}
		}

		/// <summary>
		/// Returns, in the alpha/beta convention that ConvAlphaBetaToFace reads, the direction
		/// opposite to w0 × w1 on right-handed faces and along it on left-handed ones. Example:
		/// p0→p1 along X and p0→p2 along Y on a right-handed face give (0, 0, -1), so alpha = 0 and
		/// beta = acos(1) = 0. Both stay 0 for a null or degenerate face.
		/// </summary>
		internal static void GetNormAlphaBetaToFace(FaceWorkings tfw, out double alpha, out double beta) {
			alpha = 0;
			beta = 0;

			if(tfw != null) {
				Point3D w0, w1, w2;
				Point3D p0, p1, p2;
				p0.x = tfw.p0[0];
				p0.y = tfw.p0[1];
				p0.z = tfw.p0[2];
				p1.x = tfw.p1[0];
				p1.y = tfw.p1[1];
				p1.z = tfw.p1[2];
				p2.x = tfw.p2[0];
				p2.y = tfw.p2[1];
				p2.z = tfw.p2[2];

				w0 = versor(p1 - p0);
				w1 = versor(p2 - p0);

				if(!w0.Null() && !w1.Null()) {
					w2.x = w0.y * w1.z - w1.y * w0.z;
					w2.y = w0.z * w1.x - w1.z * w0.x;
					w2.z = w0.x * w1.y - w1.x * w0.y;
					if(!tfw.leftHand) {
						w2.x = -w2.x;
						w2.y = -w2.y;
						w2.z = -w2.z;
					}
					alpha = Math.Atan2(w2.y, w2.x);
					beta = Math.Acos(-w2.z);
				}
			}
		}

		#region Mouse management

		/// <summary>
		/// Sets the clear colour from the panel background at full opacity and uses GL_LEQUAL depth
		/// testing, so a later pass at the same depth still passes. The 3-pixel point size applies
		/// to the GL_POINTS markers that CreateSawList compiles.
		/// </summary>
		public override void Initialize() {
			base.Initialize();

			OpenGL.glClearColor(data.bkColor.R/255F, data.bkColor.G/255F, data.bkColor.B/255F, 1);
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT);

			OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);
			OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
			OpenGL.glPointSize(3);
		}

		/// <summary>
		/// Reports the cursor position on the face that the view is aligned to. A press in one of
		/// the add modes drops the alignment, and every move then reports invalid until a Show
		/// method sets it again.
		/// </summary>
		public override void MouseMove(object sender, MouseEventArgs e) {
			base.MouseMove (sender, e);

			if(notify != null) {
				if(mousePressed) {
					if(mode == MouseModeEnum.addCarriage || mode == MouseModeEnum.addCarriageLimitApproach || mode == MouseModeEnum.addClosedPacketTop || mode == MouseModeEnum.addOpenPacketTop) {
						alignment = AlignmentType.None;
					}
				}
				if(!mousePressed && alignment != AlignmentType.None) {
					// The cursor is unprojected at window depth 0 (the near plane) with Y flipped,
					// because window Y grows downward and GL's grows upward. The model is centred
					// on the origin, so adding half of larghezza, altezza or spessore moves the
					// result to panel-corner coordinates; with larghezza 600, x = -300 becomes 0.
					// Side views use the vertical model axis plus spessore as the second
					// coordinate.
					GL.glGetDoublev(OpenGL.GL_PROJECTION_MATRIX, MxProjection);
					GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
					GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, MxModelView);

					double x, y, z;
					GL.gluUnProject(e.X, pxHeight - e.Y, 0, MxModelView, MxProjection, MxViewport, out x, out y, out z);
					double _x, _y;
					int _face;
					switch(alignment) {
						case AlignmentType.Up:
							_face = 1;
							_x = x + data.larghezza / 2;
							_y = y + data.altezza / 2;
							break;
						case AlignmentType.Down:
							_face = 2;
							_x = x + data.larghezza / 2;
							_y = y + data.altezza / 2;
							break;
						case AlignmentType.Left:
							_face = 6;
							_x = y + data.altezza / 2;
							_y = z + data.spessore;
							break;
						case AlignmentType.Right:
							_face = 4;
							_x = y + data.altezza / 2;
							_y = z + data.spessore;
							break;
						case AlignmentType.Front:
							_face = 3;
							_x = x + data.larghezza / 2;
							_y = z + data.spessore;
							break;
						case AlignmentType.Back:
							_face = 5;
							_x = x + data.larghezza / 2;
							_y = z + data.spessore;
							break;
						default:
							_face = -1;
							_x = 0;
							_y = 0;
							break;
					}
					notify(true, _face, _x, _y);
				} else notify(false, 0, 0, 0);
			}
		}

		public override void MouseUp(object sender, MouseEventArgs e) {
			// The press state is read before base.MouseUp runs, so the switch acts on whether a
			// press was in progress when this release arrived.
			bool lmd = mousePressed;
			base.MouseUp (sender, e);

			if(lmd) {
				switch(mode) {
					// Picks the working under the cursor by redrawing in GL_SELECT mode with a
					// 6x6-pixel pick region around the release point.
					case MouseModeEnum.workingInfo:
						int i;
						for(i=0; i<selBuf.Length; i++) {
							selBuf[i] = 0;
						}
						GL.glSelectBuffer(selBuf.Length, selBuf);

						OpenGL.glRenderMode(OpenGL.GL_SELECT);

						OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
						OpenGL.glPushMatrix();
						OpenGL.glLoadIdentity();
						GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
						GL.gluPickMatrix(e.X, pxHeight - e.Y, 6, 6, MxViewport);

						double h, w;
						// Rebuilds the orthographic volume of the view. If the model rectangle is
						// relatively wider than the window, width is kept and the height derived;
						// otherwise the reverse. Example: width 100, height 50, an 800x400 window
						// and aspect 1 give 2 > 2 false, so w = 50·800/400 = 100 and the volume is
						// ±50 by ±25.
						if(width/height > ((double)pxWidth / (double)pxHeight) / aspect) {
							h = width * pxHeight / pxWidth * aspect;
							OpenGL.glOrtho(-width/2, width/2, -h/2, h/2, nearClip, farClip);
						} else {
							w = height * pxWidth / pxHeight / aspect;
							OpenGL.glOrtho(-w/2, w/2, -height/2, height/2, nearClip, farClip);
						}
						OpenGL.glTranslated(-campos[0], -campos[1], -campos[2]);

						// A placeholder name is pushed so that each working list's glLoadName has
						// a stack entry to replace; each hit then carries exactly one name.
						OpenGL.glInitNames();
						OpenGL.glPushName(0);

						OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
						// In GL_SELECT mode, Draw skips the base drawing, the face outlines, the
						// selected-workings pass and PostDraw. Only working lists, which load
						// their own names, can produce hits.
						Draw(OpenGL.GL_SELECT);

						OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
						OpenGL.glPopMatrix();
						OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
						// Leaving select mode returns the hit count. Reshape is called before the
						// working is looked up by the name in selBuf[3]; an absent key yields null
						// from the Hashtable indexer.
						int hits = OpenGL.glRenderMode(OpenGL.GL_RENDER);

						Reshape();
						if(hits != 0 && info != null)
							info((Working) wkHash[selBuf[3]]);
						else if(info != null)
							info(null);
						break;
					// The release that ends workingInfoStart only switches to workingInfo; picking
					// starts with the next release.
					case MouseModeEnum.workingInfoStart:
						mode = MouseModeEnum.workingInfo;
						break;
				}
			}
		}

		#endregion

		#region Drawing methods

		/// <summary>
		/// Counts the leading characters that can belong to a signed decimal (digits, '.', '-').
		/// For example "12.5 Y3" gives 4 and an empty string gives 0.
		/// </summary>
		private int CountDigit(string s) {
			int i = 0;
			foreach (char c in s) {
				if((c >= '0' && c <= '9') || c == '.' || c == '-')
					i++;
				else break;
			}
			return i;
		}

		/// <summary>
		/// Turns one ISO program line into a point. G92 lines and lines starting with '(', '[' or
		/// ';' are skipped, and lines with no X, Y or Z add nothing. Coordinates are modal: an axis
		/// absent from the line keeps its last value. With last (0, 0, 0), "G1 X10 Z-5" adds (10,
		/// 0, -5) and updates lastX and lastZ.
		/// </summary>
		private void ParseIsoLine(string isoLine, ref float lastX, ref float lastY, ref float lastZ, System.Collections.ArrayList isoLines) {
			if(isoLine.IndexOf("G92") >= 0) //Linea di dichiarazione dello start point: non serve
				return;
			if(isoLine.IndexOf("(") == 0 || isoLine.IndexOf("[") == 0 ||
				isoLine.IndexOf(";") == 0)
				return;
			
			int ixp = isoLine.IndexOf("X");
			int iyp = isoLine.IndexOf("Y");
			int izp = isoLine.IndexOf("Z");
			if(ixp >= 0 || iyp >= 0 || izp >= 0) {
				Point3DF p = new Point3DF();
				p.x = lastX; p.y = lastY; p.z = lastZ;

				//Estraggo i numeri
				if(ixp >= 0) {
					// Numbers are read with the invariant culture, so the decimal separator is
					// always a dot. An axis letter with no digits after it throws.
					p.x = Single.Parse(isoLine.Substring(ixp+1, CountDigit(isoLine.Substring(ixp+1))), System.Globalization.CultureInfo.InvariantCulture);
					lastX = p.x;
				}
				if(iyp >= 0) {
					p.y = Single.Parse(isoLine.Substring(iyp+1, CountDigit(isoLine.Substring(iyp+1))), System.Globalization.CultureInfo.InvariantCulture);
					lastY = p.y;
				}
				if(izp >= 0) {
					p.z = Single.Parse(isoLine.Substring(izp+1, CountDigit(isoLine.Substring(izp+1))), System.Globalization.CultureInfo.InvariantCulture);
					lastZ = p.z;
				}

				isoLines.Add(p);
			}
		}

		/// <summary>
		/// Scales Width and Height by 0.8 and calls Reshape. ZoomOut uses 1.2, so one of each
		/// leaves 96% of the starting size.
		/// </summary>
		public void ZoomIn() {
			Width *= 0.8;
			Height *= 0.8;
			Reshape();
		}

		public void ZoomOut() {
			Width *= 1.2;
			Height *= 1.2;
			Reshape();
		}

		public override void Draw() {
			Draw(OpenGL.GL_RENDER);
		}

		/// <summary>
		/// Draws in three passes: face outlines, the selected face on top, then the workings of
		/// each visible face. The outline passes and PostDraw run only in GL_RENDER mode, so
		/// picking sees only workings.
		/// </summary>
		public void Draw(uint mode) {
			if(mode == OpenGL.GL_RENDER)
				base.Draw();

			// Faces numbered 6 or below get the panel colour and others the fictitious-face
			// colour. A face's position list only sets a transform, so it is called inside a
			// push/pop pair before the outline.
			if(mode == OpenGL.GL_RENDER)
				foreach(FaceWorkings fw in data.faces) {
					if(fw.glListPos3d != 0 && fw.face != selectedFace) {
						if(fw.face <= 6)
							glColor(data.panelColor);
						else
							glColor(data.fictitiousFace3DColor);

						OpenGL.glPushMatrix();
						OpenGL.glCallList(fw.glListPos3d);
						OpenGL.glCallList(fw.gl3dViewList);
						OpenGL.glPopMatrix();
					}
				}

			if(mode == OpenGL.GL_RENDER)
				foreach(FaceWorkings fw in data.faces) {
					// The selected face is drawn again with depth testing off, so its outline
					// shows through the panel.
					if(fw.face == selectedFace) {
						glColor(data.selectedFace3DColor);
						OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
						OpenGL.glPushMatrix();
						OpenGL.glCallList(fw.glListPos3d);
						OpenGL.glCallList(fw.gl3dViewList);
						OpenGL.glPopMatrix();
						OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
						break;
					}
				}

			// A face's workings are drawn when the face has a position list, passes the
			// showOnlyFace filter and is not face 2 with viewFace2 off. glIsList skips ids whose
			// list has been deleted.
			foreach(FaceWorkings fw in data.faces) {
				if(fw.glListPos3d != 0 && (showOnlyFace == -1 || showOnlyFace == fw.face) && !(fw.face == 2 && !data.viewFace2)) {
					if(OpenGL.glIsList(fw.glListPos3d) == OpenGL.GL_TRUE) {
						// With depth testing off, the colour groups are drawn in a fixed order,
						// and a working that matches several groups ends up in the colour of the
						// last one: secondary key -1, then construction, then rapid. The per-type
						// groups at the end take only workings that match none of these.
						OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
						OpenGL.glPushMatrix();

						OpenGL.glCallList(fw.glListPos3d);
						glColor(data.rfColor);
						foreach(Drilling d in fw.drillings)
							if(d.secondaryKey == -1) OpenGL.glCallList(d.glList3);
						foreach(Insert d in fw.insertions)
							if(d.secondaryKey == -1) OpenGL.glCallList(d.glList3);
						foreach(Setup d in fw.setups)
							if(d.secondaryKey == -1) OpenGL.glCallList(d.glList3);
						foreach(Linear d in fw.linears)
							if(d.secondaryKey == -1) OpenGL.glCallList(d.glList3);
						foreach(Arc d in fw.helics)
							if(d.secondaryKey == -1) OpenGL.glCallList(d.glList3);
						foreach(Saw d in fw.saws)
							if(d.secondaryKey == -1) OpenGL.glCallList(d.glList3);
						foreach(Spline5Axis d in fw.splines)
							if(d.secondaryKey == -1) OpenGL.glCallList(d.glList3);

						glColor(data.constructionColor);
						foreach(Drilling d in fw.drillings)
							if(d.construction) OpenGL.glCallList(d.glList3);
						foreach(Insert d in fw.insertions)
							if(d.construction) OpenGL.glCallList(d.glList3);
						foreach(Setup d in fw.setups)
							if(d.construction) OpenGL.glCallList(d.glList3);
						foreach(Linear d in fw.linears)
							if(d.construction) OpenGL.glCallList(d.glList3);
						foreach(Arc d in fw.helics)
							if(d.construction) OpenGL.glCallList(d.glList3);
						foreach(Saw d in fw.saws)
							if(d.construction) OpenGL.glCallList(d.glList3);
						foreach(Spline5Axis d in fw.splines)
							if(d.construction) OpenGL.glCallList(d.glList3);

						glColor(data.rapidColor);
						foreach(Drilling d in fw.drillings)
							if(d.rapid) OpenGL.glCallList(d.glList3);
						foreach(Insert d in fw.insertions)
							if(d.rapid) OpenGL.glCallList(d.glList3);
						foreach(Setup d in fw.setups)
							if(d.rapid) OpenGL.glCallList(d.glList3);
						foreach(Linear d in fw.linears)
							if(d.rapid) OpenGL.glCallList(d.glList3);
						foreach(Arc d in fw.helics)
							if(d.rapid) OpenGL.glCallList(d.glList3);
						foreach(Saw d in fw.saws)
							if(d.rapid) OpenGL.glCallList(d.glList3);
						foreach(Spline5Axis d in fw.splines)
							if(d.rapid) OpenGL.glCallList(d.glList3);

						// Setups, linears, arcs and splines share routerColor; saws use sawColor
						// and inserts use insertColor.
						glColor(data.drillColor);
						foreach(Drilling d in fw.drillings)
							if(d.secondaryKey != -1 && !d.construction && !d.rapid)
								OpenGL.glCallList(d.glList3);
						glColor(data.insertColor);
						foreach(Insert d in fw.insertions)
							if(d.secondaryKey != -1 && !d.construction && !d.rapid)
								OpenGL.glCallList(d.glList3);
						glColor(data.routerColor);
						foreach(Setup d in fw.setups)
							if(d.secondaryKey != -1 && !d.construction && !d.rapid)
								OpenGL.glCallList(d.glList3);
						foreach(Linear d in fw.linears)
							if(d.secondaryKey != -1 && !d.construction && !d.rapid)
								OpenGL.glCallList(d.glList3);
						foreach(Arc d in fw.helics)
							if(d.secondaryKey != -1 && !d.construction && !d.rapid)
								OpenGL.glCallList(d.glList3);
						foreach(Spline5Axis d in fw.splines)
							if(d.secondaryKey != -1 && !d.construction && !d.rapid)
								OpenGL.glCallList(d.glList3);
						glColor(data.sawColor);
						foreach(Saw d in fw.saws)
							if(d.secondaryKey != -1 && !d.construction && !d.rapid)
								OpenGL.glCallList(d.glList3);



						// Workings in fw.selected are drawn last in modifyColor, on screen only.
						if(mode == OpenGL.GL_RENDER) {
							glColor(data.modifyColor);
							foreach(Working w in fw.selected)
								OpenGL.glCallList(w.glList3);
						}

						OpenGL.glPopMatrix();

						OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
					}
				}
			}

			if(mode == OpenGL.GL_RENDER)
				PostDraw();
		}

		/// <summary>
		/// Draws the axis gizmo at a fixed pixel size near the lower-left corner of the viewport,
		/// then defers to base.PostDraw.
		/// </summary>
		public override void PostDraw() {
			if(axis) {
				GL.glGetDoublev(OpenGL.GL_PROJECTION_MATRIX, MxProjection);
				GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
				// With the modelview reset, unprojecting window points (0, 0) and (60, 60) gives
				// the world size of one pixel; if 60 pixels span 30 units, delta is 0.5.
				ResetMx(MxModelView);

				double x0, y0, z0;
				GL.gluUnProject(0, 0, 0, MxModelView, MxProjection, MxViewport, out x0, out y0, out z0);

				double x1, y1, z1;
				GL.gluUnProject(60, 60, 0, MxModelView, MxProjection, MxViewport, out x1, out y1, out z1);

				double delta = (x1 - x0) / 60;

				OpenGL.glPushMatrix();
				// Colour and enable state are saved, so the gizmo's colours and depth test do not
				// carry into base.PostDraw.
				OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT | OpenGL.GL_ENABLE_BIT);
				OpenGL.glCullFace(OpenGL.GL_BACK);
				OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
				// The scene modelview is read here and multiplied after the translation, so the
				// gizmo turns with the model while sitting at the unprojected corner point in
				// front of the near plane. Scaling by delta makes one list unit one pixel, so each
				// arrow ends about 40 pixels out.
				GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, MxModelView);
				OpenGL.glLoadIdentity();
				OpenGL.glTranslated(x1, y1, campos[2] - nearClip - 50 * delta);
				GL.glMultMatrixd(MxModelView);
				OpenGL.glScaled(delta, delta, delta);
				OpenGL.glCallList(AXIS_DISPLAYLIST);

				// Multiplying by the inverse of the rotation part undoes the scene rotation for
				// the glyphs. Each glyph sits 48 units along its axis, just past the 40-unit arrow
				// tip, and faces the screen.
				CopyToMat3x3(tmpMat0, MxModelView);
				m3_inverse(tmpMat1, tmpMat0);
				CopyFromMat3x3(MxModelView, tmpMat1);

				OpenGL.glPushMatrix();
				OpenGL.glTranslated(48, 0, 0);
				GL.glMultMatrixd(MxModelView);
				OpenGL.glCallList(AXIS_DISPLAYLIST + 1);
				OpenGL.glPopMatrix();

				OpenGL.glPushMatrix();
				OpenGL.glTranslated(0, 48, 0);
				GL.glMultMatrixd(MxModelView);
				OpenGL.glCallList(AXIS_DISPLAYLIST + 2);
				OpenGL.glPopMatrix();

				OpenGL.glPushMatrix();
				OpenGL.glTranslated(0, 0, 48);
				GL.glMultMatrixd(MxModelView);
				OpenGL.glCallList(AXIS_DISPLAYLIST + 3);
				OpenGL.glPopMatrix();

				OpenGL.glPopAttrib();
				OpenGL.glPopMatrix();
			}

			base.PostDraw();
		}

		#endregion

		#region Face movements
		/// <summary>
		/// Fits the view to the bounding box of all face parallelograms, and does nothing when
		/// larghezza, altezza or spessore is 0. Each face contributes p0, p1, p2 and its fourth
		/// corner p1 + p2 - p0. The bounds start at 0, so the box always includes the origin.
		/// </summary>
		public void ShowAll() {
			if(data.larghezza == 0 || data.altezza == 0 || data.spessore == 0) return;

			double xm = 0, xM = 0, ym = 0, yM = 0, zm = 0, zM = 0;
			double[] x = new double[8], y = new double[8], z = new double[8];

			foreach(FaceWorkings fw in data.faces) {
				if(fw.p0[0] < xm) xm = fw.p0[0];
				if(fw.p1[0] < xm) xm = fw.p1[0];
				if(fw.p2[0] < xm) xm = fw.p2[0];
				if(fw.p1[0] + fw.p2[0] - fw.p0[0] < xm) xm = fw.p1[0] + fw.p2[0] - fw.p0[0];
				if(fw.p0[0] > xM) xM = fw.p0[0];
				if(fw.p1[0] > xM) xM = fw.p1[0];
				if(fw.p2[0] > xM) xM = fw.p2[0];
				if(fw.p1[0] + fw.p2[0] - fw.p0[0] > xM) xM = fw.p1[0] + fw.p2[0] - fw.p0[0];

				if(fw.p0[1] < ym) ym= fw.p0[1];
				if(fw.p1[1] < ym) ym= fw.p1[1];
				if(fw.p2[1] < ym) ym= fw.p2[1];
				if(fw.p1[1] + fw.p2[1] - fw.p0[1] < ym) ym = fw.p1[1] + fw.p2[1] - fw.p0[1];
				if(fw.p0[1] > yM) yM= fw.p0[1];
				if(fw.p1[1] > yM) yM= fw.p1[1];
				if(fw.p2[1] > yM) yM= fw.p2[1];
				if(fw.p1[1] + fw.p2[1] - fw.p0[1] > yM) yM = fw.p1[1] + fw.p2[1] - fw.p0[1];

				if(fw.p0[2] < zm) zm= fw.p0[2];
				if(fw.p1[2] < zm) zm= fw.p1[2];
				if(fw.p2[2] < zm) zm= fw.p2[2];
				if(fw.p1[2] + fw.p2[2] - fw.p0[2] < zm) zm = fw.p1[2] + fw.p2[2] - fw.p0[2];
				if(fw.p0[2] > zM) zM= fw.p0[2];
				if(fw.p1[2] > zM) zM= fw.p1[2];
				if(fw.p2[2] > zM) zM= fw.p2[2];
				if(fw.p1[2] + fw.p2[2] - fw.p0[2] > zM) zM = fw.p1[2] + fw.p2[2] - fw.p0[2];
			}

			// The eight box corners are shifted by half of larghezza, altezza and spessore into
			// the centred model space.
			x[0] = xm - data.larghezza / 2; y[0] = yM - data.altezza / 2; z[0] = zM - data.spessore / 2;
			x[1] = xm - data.larghezza / 2; y[1] = ym - data.altezza / 2; z[1] = zM - data.spessore / 2;
			x[2] = xM - data.larghezza / 2; y[2] = yM - data.altezza / 2; z[2] = zM - data.spessore / 2;
			x[3] = xM - data.larghezza / 2; y[3] = ym - data.altezza / 2; z[3] = zM - data.spessore / 2;
			x[4] = xm - data.larghezza / 2; y[4] = yM - data.altezza / 2; z[4] = zm - data.spessore / 2;
			x[5] = xm - data.larghezza / 2; y[5] = ym - data.altezza / 2; z[5] = zm - data.spessore / 2;
			x[6] = xM - data.larghezza / 2; y[6] = yM - data.altezza / 2; z[6] = zm - data.spessore / 2;
			x[7] = xM - data.larghezza / 2; y[7] = ym - data.altezza / 2; z[7] = zm - data.spessore / 2;

			base.ShowExtents(x, y, z);

			double dx, dy, dz;
			// Camera distance comes from the diagonal of a box symmetric about the centre. With dx
			// 300, dy 200 and dz 10 the diagonal is √(600² + 400² + 20²) ≈ 721.4, so the camera
			// sits 360.7 + nearClip + 500 away, and the far plane lies one diagonal plus nearClip
			// plus 500 beyond that.
			dx = Math.Max(Math.Abs(xm - data.larghezza / 2), Math.Abs(xM - data.larghezza / 2));
			dy = Math.Max(Math.Abs(ym - data.altezza / 2), Math.Abs(yM - data.altezza / 2));
			dz = Math.Max(Math.Abs(zm - data.spessore / 2), Math.Abs(zM - data.spessore / 2));

			double allx2 = Math.Sqrt(Math.Pow(2 * dx, 2) + Math.Pow(2 * dy, 2) + Math.Pow(2 * dz, 2));
			camZPos = allx2 / 2 + nearClip + 500;

			ResetCam();
			FarClippingPlane = (float) (camZPos + allx2 + nearClip + 500);
		}

		/// <summary>
		/// Builds the isometric rotation (-45° about X, then 45° about Z) on a scratch matrix,
		/// captures it into base.MxModelviewTmp and calls Reshape. The push/pop leaves the GL stack
		/// as it was. No face is aligned in this view, so face reporting stops.
		/// </summary>
		public void ShowIso() {
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-45, 1, 0, 0);
			OpenGL.glRotated(45, 0, 0, 1);
			GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.None;
		}
		/// <summary>
		/// Up, Down and Front reuse the base plane views. The alignment set here selects the face
		/// number and coordinate mapping that MouseMove uses.
		/// </summary>
		public void ShowUp() {
			ViewPlaneYX();
			alignment = AlignmentType.Up;
		}
		public void ShowDown() {
			ViewPlaneXY();
			alignment = AlignmentType.Down;
		}
		/// <summary>
		/// Left, Right and Back tip the model -90° about X, then turn it about Z by 90°, -90° and
		/// 180° respectively.
		/// </summary>
		public void ShowLeft() {
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-90, 1, 0, 0);
			OpenGL.glRotated(90, 0, 0, 1);
			GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.Left;
		}
		public void ShowRight() {
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-90, 1, 0, 0);
			OpenGL.glRotated(-90, 0, 0, 1);
			GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.Right;
		}
		public void ShowFront() {
			ViewPlaneZX();
			alignment = AlignmentType.Front;
		}
		public void ShowBack() {
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-90, 1, 0, 0);
			OpenGL.glRotated(180, 0, 0, 1);
			GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.Back;
		}
		/// <summary>
		/// Turns the view to face the given face and fits it. The rotation has rows w0, w1 and w2
		/// (w0 × w1, negated on left-handed faces), so for an orthonormal frame p0→p1 becomes view
		/// X and p0→p2 view Y. Nothing changes if no face has that number or a frame vector is
		/// null, and the alignment that MouseMove uses stays as it was.
		/// </summary>
		public void AlignToFace(int face) {
			foreach(FaceWorkings fw in data.faces) {
				if(fw.face == face) {
					Point3D p0, p1, p2;
					p0.x = fw.p0[0];
					p0.y = fw.p0[1];
					p0.z = fw.p0[2];
					p1.x = fw.p1[0];
					p1.y = fw.p1[1];
					p1.z = fw.p1[2];
					p2.x = fw.p2[0];
					p2.y = fw.p2[1];
					p2.z = fw.p2[2];

					Point3D w0, w1;
					w0 = versor(p1 - p0);
					w1 = versor(p2 - p0);

					if(w0.Null() || w1.Null())
						break;

					Point3D w2;
					w2.x = w0.y * w1.z - w1.y * w0.z;
					w2.y = w0.z * w1.x - w1.z * w0.x;
					w2.z = w0.x * w1.y - w1.x * w0.y;
					if(fw.leftHand) {
						w2.x = -w2.x;
						w2.y = -w2.y;
						w2.z = -w2.z;
					}

					double[] m0, m1;
					m0 = new double[]
						{w0.x, w0.y, w0.z,
						 w1.x, w1.y, w1.z,
						 w2.x, w2.y, w2.z};
					// OpenGL reads the 16 values column-major, so this layout puts w0, w1 and w2
					// in the matrix rows.
					m1 = new double[]
						{m0[0], m0[3], m0[6], 0,
						 m0[1], m0[4], m0[7], 0,
						 m0[2], m0[5], m0[8], 0,
						 0, 0, 0, 1};

					OpenGL.glPushMatrix();
					OpenGL.glLoadIdentity();
					GL.glMultMatrixd(m1);
					GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
					OpenGL.glPopMatrix();

					Reshape();

					// The extents use only the three defining corners, shifted into centred model
					// space.
					double[] X = new double[]{
												 p0.x - data.larghezza / 2,
												 p1.x - data.larghezza / 2,
												 p2.x - data.larghezza / 2
											 };
					double[] Y = new double[]{
												 p0.y - data.altezza / 2,
												 p1.y - data.altezza / 2,
												 p2.y - data.altezza / 2
											 };
					double[] Z = new double[]{
												 p0.z - data.spessore / 2,
												 p1.z - data.spessore / 2,
												 p2.z - data.spessore / 2
											 };
					base.ShowExtents(X, Y, Z);
					base.Recenter();
					break;
				}
			}
		}
		#endregion

		#region Display lists generation
		/// <summary>
		/// Create the displaylist, so we do it only one time
		/// and not every frame
		/// </summary>
		public void BuildDisplayLists() {
			// Piece outlines come first, then the per-face transforms that Draw calls before each
			// outline and working.
			BuildPieceDisplayList();

			BuildFaceDisplayList();
		}

		/// <summary>
		/// Deletes every working's display list on all faces and drops it from wkHash. The Working
		/// objects stay in allworks with their old ids, and Hashtable.Remove ignores absent keys.
		/// </summary>
		public void Clear() {
			foreach(FaceWorkings fw in data.faces) {
				foreach(KeyWorkingPair kwp in fw.allworks.Values)
					foreach(Working wk in kwp.workings) {
						OpenGL.glDeleteLists(wk.glList3, 1);
							wkHash.Remove(wk.glList3);
					}
			}
		}

		/// <summary>
		/// Same as Clear, limited to the first face with that number.
		/// </summary>
		public void ClearFace(int face) {
			foreach(FaceWorkings fw in data.faces) {
				if(fw.face == face) {
					foreach(KeyWorkingPair kwp in fw.allworks.Values)
						foreach(Working wk in kwp.workings) {
							OpenGL.glDeleteLists(wk.glList3, 1);
							wkHash.Remove(wk.glList3);
						}
					break;
				}
			}
		}
		
		/// <summary>
		/// Clears the workings stored under one primary key of one face; an absent key ends the
		/// call.
		/// </summary>
		public void Clear1Key(int face, int key) {
			foreach(FaceWorkings fw in data.faces) {
				if(fw.face == face) {
					KeyWorkingPair kwp = (KeyWorkingPair) fw.allworks[key];
					if(kwp == null) break;
					foreach(Working wk in kwp.workings) {
							OpenGL.glDeleteLists(wk.glList3, 1);
						wkHash.Remove(wk.glList3);
					}
					break;
				}
			}
		}
		/// <summary>
		/// On every face, clears the workings whose secondaryKey equals key, whatever their primary
		/// key.
		/// </summary>
		public void ClearAll2Key(int key) {
			foreach(FaceWorkings fw in data.faces) {
				foreach(KeyWorkingPair kwp in fw.allworks.Values)
					foreach(Working wk in kwp.workings)
						if(wk.secondaryKey == key) {
							OpenGL.glDeleteLists(wk.glList3, 1);
							wkHash.Remove(wk.glList3);
						}
			}
		}
		/// <summary>
		/// Clears several primary keys of one face, skipping keys that allworks does not hold.
		/// </summary>
		public void ClearArr1Key(int face, int[] arr) {
			foreach(FaceWorkings fw in data.faces) {
				if(fw.face == face) {
					for(int i = 0; i < arr.Length; i++) {
						KeyWorkingPair kwp = (KeyWorkingPair) fw.allworks[arr[i]];
						if(kwp != null)
							foreach(Working wk in kwp.workings) {
								OpenGL.glDeleteLists(wk.glList3, 1);
								wkHash.Remove(wk.glList3);
							}
					}
					break;
				}
			}
		}
		/// <summary>
		/// Clears at most one working: the first under key1 whose secondaryKey is key2.
		/// </summary>
		public void ClearWork(int face, int key1, int key2) {
			foreach(FaceWorkings fw in data.faces) {
				if(fw.face == face) {
					KeyWorkingPair kwp = (KeyWorkingPair) fw.allworks[key1];
					if(kwp == null) break;
					foreach(Working wk in kwp.workings) {
						if(wk.secondaryKey == key2) {
							OpenGL.glDeleteLists(wk.glList3, 1);
							wkHash.Remove(wk.glList3);
							break;
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Compiles the position and outline lists for a face added after BuildDisplayLists. The
		/// outline is the fw.x by fw.y rectangle in face coordinates, which the position list then
		/// places.
		/// </summary>
		public void AddFace(FaceWorkings tfw) {
			tfw.glListPos3d = OpenGL.glGenLists(1);
			OpenGL.glNewList(tfw.glListPos3d, OpenGL.GL_COMPILE);
			PosOnFace(tfw);
			OpenGL.glEndList();

			tfw.gl3dViewList = OpenGL.glGenLists(1);
			OpenGL.glNewList(tfw.gl3dViewList, OpenGL.GL_COMPILE);
			OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
			OpenGL.glVertex2d(0, 0);
			OpenGL.glVertex2d(tfw.x, 0);
			OpenGL.glVertex2d(tfw.x, tfw.y);
			OpenGL.glVertex2d(0, tfw.y);
			OpenGL.glEnd();
			OpenGL.glEndList();
		}

		/// <summary>
		/// Linear search by face number. It returns null when no face matches, and
		/// ConvAlphaBetaToFace then leaves the angles unchanged.
		/// </summary>
		public FaceWorkings GetFaceFromID(int face) {
			foreach(FaceWorkings fw in data.faces)
				if(fw.face == face)
					return fw;
			return null;
		}

		/// <summary>
		/// Deletes the face's position list and rebuilds the outlines of faces numbered 6 or below.
		/// The workings pass of Draw then skips this face because glIsList fails on the deleted id.
		/// </summary>
		public void clearFictitiousList(FaceWorkings face) {
			OpenGL.glDeleteLists(face.glListPos3d, 1);
			BuildPieceDisplayList();
		}

		/// <summary>
		/// Compiles a drilling as minCircleSegments chords at z 0 and, when quota1[2] is negative,
		/// a matching polygon at that depth joined to the top by vertical lines. Example: 4
		/// segments with diameter 10 at (0, 0) start at (5, 0) and pass (0, 5), (-5, 0) and (0, -5)
		/// before returning to (5, 0).
		/// </summary>
		public void CreateDrillingList(Drilling d) {
			double x0 = d.diameter/2+d.quota1[0], y0 = d.quota1[1];
			d.glList3 = OpenGL.glGenLists(1);
			OpenGL.glNewList(d.glList3, OpenGL.GL_COMPILE);

			// The list id doubles as the selection name. It keys the working in wkHash, where
			// Hashtable.Add throws if the id is already present, and the compiled glLoadName makes
			// GL_SELECT hits report it; in GL_RENDER mode the name command has no effect.
			wkHash.Add(d.glList3, d);
			OpenGL.glLoadName(d.glList3);

			OpenGL.glBegin(OpenGL.GL_LINES);
			for(int i = 1; i <= data.minCircleSegments; i++) {
				double px, py;
				px = Math.Cos(2 * Math.PI * i / data.minCircleSegments) * d.diameter / 2 + d.quota1[0];
				py = Math.Sin(2 * Math.PI * i / data.minCircleSegments) * d.diameter / 2 + d.quota1[1];

				OpenGL.glVertex3d(x0, y0, 0);
				OpenGL.glVertex3d(px, py, 0);
				if(d.quota1[2] < 0) {
					OpenGL.glVertex3d(x0, y0, d.quota1[2]);
					OpenGL.glVertex3d(px, py, d.quota1[2]);

					OpenGL.glVertex3d(px, py, 0);
					OpenGL.glVertex3d(px, py, d.quota1[2]);
				}
				x0 = px;
				y0 = py;
			}
			OpenGL.glEnd();
			OpenGL.glEndList();
		}

		public void CreateInsertList(Insert d) {		}

		/// <summary>
		/// Compiles a tool circle of the setup's diameter around quota1, tilted by its angles after
		/// conversion from degrees into the face frame. Each circle point goes through orientSeg,
		/// giving the outline at z 0 and, for negative depth, the tilted outline at depth with
		/// connecting lines. The previous point is carried forward, so each pass adds one chord,
		/// starting from angle 0.
		/// </summary>
		public void CreateSetupList(Setup s) {
			double alpha = s.alpha * Math.PI / 180;
			double beta = s.beta * Math.PI / 180;
			ConvAlphaBetaToFace(GetFaceFromID(s.faccia), ref alpha, ref beta);

			s.glList3 = OpenGL.glGenLists(1);
			OpenGL.glNewList(s.glList3, OpenGL.GL_COMPILE);
			wkHash.Add(s.glList3, s);
			OpenGL.glLoadName(s.glList3);

			double px0, py0, px1, py1, px2, py2, px3, py3;
			double pz2, pz3;

			orientSeg(s.quota1[0], s.quota1[1], s.diameter / 2,
				alpha, beta,
				s.quota1[0] + s.diameter / 2, s.quota1[1], s.quota1[2],
				out px0, out py0, out px2, out py2, out pz2);

			OpenGL.glBegin(OpenGL.GL_LINES);
			for(int i = 1; i <= data.minCircleSegments; i++) {
				double ang = 2 * Math.PI * i / data.minCircleSegments;
				orientSeg(s.quota1[0], s.quota1[1], s.diameter / 2,
					alpha, beta,
					s.quota1[0] + Math.Cos(ang) * s.diameter / 2,
					s.quota1[1] + Math.Sin(ang) * s.diameter / 2,
					s.quota1[2],
					out px1, out py1, out px3, out py3, out pz3);

				OpenGL.glVertex3d(px0, py0, 0);
				OpenGL.glVertex3d(px1, py1, 0);

				if(s.quota1[2] < 0) {
					OpenGL.glVertex3d(px2, py2, pz2);
					OpenGL.glVertex3d(px3, py3, pz3);

					OpenGL.glVertex3d(px1, py1, 0);
					OpenGL.glVertex3d(px3, py3, pz3);
				}

				px0 = px1;
				py0 = py1;
				px2 = px3;
				py2 = py3;
				pz2 = pz3;
			}
			OpenGL.glEnd();
			OpenGL.glEndList();
		}

		/// <summary>
		/// Compiles a saw cut from quota1 to quota2 along heading alpha, for a blade of radius r.
		/// </summary>
		public void CreateSawList(Saw s) {
			double beta = s.beta * Math.PI / 180 - Math.PI / 2;
			double depth;
			// A blade sunk less than its radius (0 > z > -r) meets the surface along a chord of
			// half-length √(r² − (z + r)²); for r 100 and z -20 that is √(10000 − 6400) = 60.
			// Deeper cuts, and z at or above 0, use the full radius and put the end points at
			// depth z + r, which is -50 for z -150.
			double m = Math.Pow(s.r, 2) - Math.Pow(s.quota1[2] + s.r, 2);
			if(m < 0) m = 0;
			Point p0 = new Point(), p1 = new Point(), p2 = new Point(), p3 = new Point();
			PointDepth P0, P1;
			PointDepth pi0, pf1;
			if(s.quota1[2] < 0 && s.quota1[2] > -s.r) {
				depth = Math.Sqrt(m);
				P0.depth = 0;
				P1.depth = 0;
			} else {
				depth = s.r;
				P0.depth = s.quota1[2] + s.r;
				P1.depth = s.quota1[2] + s.r;
			}

			pi0.x = s.quota1[0];
			pi0.y = s.quota1[1];
			pi0.depth = s.quota1[2];
			pf1.x = s.quota2[0];
			pf1.y = s.quota2[1];
			pf1.depth = s.quota2[2];

			// P0 lies that distance behind the start, against the heading, and P1 the same
			// distance past the end.
			P0.x = pi0.x + depth * Math.Cos(s.alpha * Math.PI / 180 + Math.PI);
			P0.y = pi0.y + depth * Math.Sin(s.alpha * Math.PI / 180 + Math.PI);
			P1.x = pf1.x + depth * Math.Cos(s.alpha * Math.PI / 180);
			P1.y = pf1.y + depth * Math.Sin(s.alpha * Math.PI / 180);

			s.glList3 = OpenGL.glGenLists(1);
			OpenGL.glNewList(s.glList3, OpenGL.GL_COMPILE);
			wkHash.Add(s.glList3, s);
			OpenGL.glLoadName(s.glList3);

			// With showPath, the start gets a point marker and is joined to the end on the
			// surface.
			if(data.showPath) {
				OpenGL.glBegin(OpenGL.GL_POINTS);
				OpenGL.glVertex3d(pi0.x, pi0.y, 0);
				OpenGL.glEnd();

				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(pi0.x, pi0.y, 0);
				OpenGL.glVertex3d(pf1.x, pf1.y, 0);
				OpenGL.glEnd();
			}

			PointDepth p00, p11, p22, p33;
			// Only cuts below the surface draw the blade: a bottom line between the tilted start
			// and end, edges down from P0 and P1 when the blade is fully sunk, and entry and exit
			// arcs around centres r above each end. Arc segments grow with r; r 100 adds 25 to
			// minCircleSegments.
			if(s.quota1[2] < 0) {
				OpenGL.glBegin(OpenGL.GL_POINTS);
				OpenGL.glVertex3d(P0.x, P0.y, 0);
				OpenGL.glEnd();

				orientSeg(pi0.x, pi0.y, width, s.alpha * Math.PI / 180 + Math.PI / 2, beta,
					pi0.x, pi0.y, pi0.depth,
					out p1.x, out p1.y, out p00.x, out p00.y, out p00.depth);

				orientSeg(pf1.x, pf1.y, width, s.alpha * Math.PI / 180 + Math.PI / 2, beta,
					pf1.x, pf1.y, pf1.depth,
					out p2.x, out p2.y, out p11.x, out p11.y, out p11.depth);

				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(p00.x, p00.y, p00.depth);
				OpenGL.glVertex3d(p11.x, p11.y, p11.depth);
				OpenGL.glEnd();

				if(s.quota1[2] <= -s.r) {
					orientSeg(pi0.x, pi0.y, width, s.alpha * Math.PI / 180 + Math.PI / 2, beta,
						P0.x, P0.y, P0.depth,
						out p0.x, out p0.y, out p22.x, out p22.y, out p22.depth);

					orientSeg(pf1.x, pf1.y, width, s.alpha * Math.PI / 180 + Math.PI / 2, beta,
						P1.x, P1.y, P1.depth,
						out p3.x, out p3.y, out p33.x, out p33.y, out p33.depth);

					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(P0.x, P0.y, 0);
					OpenGL.glVertex3d(p22.x, p22.y, p22.depth);
					OpenGL.glEnd();

					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(P1.x, P1.y, 0);
					OpenGL.glVertex3d(p33.x, p33.y, p33.depth);
					OpenGL.glEnd();

				}

				//Ora faccio gli archi
				DrawArcZ(P0.x, P0.y, P0.depth, pi0.x, pi0.y, pi0.depth, pi0.x, pi0.y, pi0.depth + s.r, true, s.alpha * Math.PI / 180 + Math.PI / 2, beta, (int) (s.r / 4) + data.minCircleSegments, data.showPath);
				DrawArcZ(pf1.x, pf1.y, pf1.depth, P1.x, P1.y, P1.depth, pf1.x, pf1.y, pf1.depth + s.r, true, s.alpha * Math.PI / 180 + Math.PI / 2, beta, (int) (s.r / 4) + data.minCircleSegments, data.showPath);
			}

			OpenGL.glEndList();
		}

		/// <summary>
		/// Compiles a straight tool move. orientSeg with radius 0 returns each end's tilted
		/// position at its depth, and the two are joined. With showPath, both ends are also joined
		/// to their surface points, and the surface points to each other.
		/// </summary>
		public void CreateLinearList(Linear s) {
			double alpha = s.alpha * Math.PI / 180;
			double beta = s.beta * Math.PI / 180;
			ConvAlphaBetaToFace(GetFaceFromID(s.faccia), ref alpha, ref beta);

			s.glList3 = OpenGL.glGenLists(1);
			OpenGL.glNewList(s.glList3, OpenGL.GL_COMPILE);
			wkHash.Add(s.glList3, s);
			OpenGL.glLoadName(s.glList3);
			double px1, py1, px2, py2, pz1;

			orientSeg(s.quota1[0], s.quota1[1], 0, alpha, beta,
				s.quota1[0], s.quota1[1], s.quota1[2],
				out px1, out py1, out px2, out py2, out pz1);

			double px3, py3, px4, py4, pz2;

			orientSeg(s.quota2[0], s.quota2[1], 0, alpha, beta,
				s.quota2[0], s.quota2[1], s.quota2[2],
				out px3, out py3, out px4, out py4, out pz2);

			OpenGL.glBegin(OpenGL.GL_LINES);
			OpenGL.glVertex3d(px2, py2, pz1);
			OpenGL.glVertex3d(px4, py4, pz2);
			OpenGL.glEnd();
			if(data.showPath) {
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(s.quota1[0], s.quota1[1], 0);
				OpenGL.glVertex3d(px2, py2, pz1);
				OpenGL.glEnd();

				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(s.quota2[0], s.quota2[1], 0);
				OpenGL.glVertex3d(px4, py4, pz2);
				OpenGL.glEnd();

				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(s.quota1[0], s.quota1[1], 0);
				OpenGL.glVertex3d(s.quota2[0], s.quota2[1], 0);
				OpenGL.glEnd();
			}

			OpenGL.glEndList();
		}

		/// <summary>
		/// Compiles an arc from quota1 to quota2 around quotaCentro in the plane that plane
		/// selects: 0 XY, 1 XZ, 2 YZ. Any other value compiles an empty list.
		/// </summary>
		public void CreateArcList(Arc s) {
			double alpha = s.alpha * Math.PI / 180;
			double beta = s.beta * Math.PI / 180;
			ConvAlphaBetaToFace(GetFaceFromID(s.faccia), ref alpha, ref beta);

			s.glList3 = OpenGL.glGenLists(1);
			OpenGL.glNewList(s.glList3, OpenGL.GL_COMPILE);
			wkHash.Add(s.glList3, s);
			OpenGL.glLoadName(s.glList3);

			switch(s.plane) {
				case 0: //XY
					double rad = Math.Sqrt(Math.Pow(s.quota1[1] - s.quotaCentro[1], 2) + Math.Pow(s.quota1[0] - s.quotaCentro[0], 2));
					double a0 = Math.Atan2(s.quota1[1] - s.quotaCentro[1], s.quota1[0] - s.quotaCentro[0]);
					double a1 = Math.Atan2(s.quota2[1] - s.quotaCentro[1], s.quota2[0] - s.quotaCentro[0]);

					// DrawArcXY always sweeps with increasing angle, so clockwise arcs are drawn
					// from end to start with the depths swapped. Segments per full turn grow with
					// the radius; radius 40 adds 10 to minCircleSegments.
					if(s.ccw)
						DrawArcXY(s.quotaCentro[0], s.quotaCentro[1], rad, s.quota1[2], s.quota2[2], a0, a1, alpha, beta, (int) (rad / 4 + data.minCircleSegments), data.showPath);
					else DrawArcXY(s.quotaCentro[0], s.quotaCentro[1], rad, s.quota2[2], s.quota1[2], a1, a0, alpha, beta, (int) (rad / 4 + data.minCircleSegments), data.showPath);
					break;
				case 1: //XZ
					// DrawArcZ orients its vertical plane from start to end, so the sense is
					// inverted when the end is not at a greater X (for YZ, Y) than the start.
					DrawArcZ(s.quota1[0], s.quota1[1], s.quota1[2], s.quota2[0], s.quota2[1], s.quota2[2], s.quotaCentro[0], s.quotaCentro[1], s.quotaCentro[2], (s.quota2[0] > s.quota1[0] ? s.ccw : !s.ccw), alpha, beta, data.minCircleSegments, data.showPath);
					break;
				case 2: //YZ
					DrawArcZ(s.quota1[0], s.quota1[1], s.quota1[2], s.quota2[0], s.quota2[1], s.quota2[2], s.quotaCentro[0], s.quotaCentro[1], s.quotaCentro[2], (s.quota2[1] > s.quota1[1] ? s.ccw : !s.ccw), alpha, beta, data.minCircleSegments, data.showPath);
					break;
			}

			OpenGL.glEndList();
		}

		/// <summary>
		/// Compiles a spline as a line strip through the points of an ISO file named after the
		/// program and spline number, in the Iso5 folder under GetDirProduct. An empty program
		/// name, or no such file, compiles nothing and leaves glList3 unchanged.
		/// </summary>
		public void CreateSplineList(Spline5Axis spline) {
			if(spline.programName == "")
				return;

			String path = RalneVo.ClassLibraries.TpaIni.GetDirProduct() + "\\Iso5\\" + Path.GetFileNameWithoutExtension(spline.programName) + "_" + spline.splineNumber.ToString() + ".iso";
			if(!File.Exists(path))
				return;

			spline.glList3 = OpenGL.glGenLists(1);
			OpenGL.glNewList(spline.glList3, OpenGL.GL_COMPILE);

			wkHash.Add(spline.glList3, spline);
			OpenGL.glLoadName(spline.glList3);

			// Parsing delle linee
			float lastX = 0, lastY = 0, lastZ = 0;
			ArrayList isoLines = new ArrayList();
			StreamReader sr = null;
			// The list is already open, so a read or parse exception first closes it with
			// glEndList, taking GL out of compile mode, and is then rethrown. The finally block
			// closes the file either way.
			try {
				sr = new StreamReader(path);
				while(sr.Peek() >= 0) {
					ParseIsoLine(sr.ReadLine(), ref lastX, ref lastY, ref lastZ, isoLines);
				}
			} catch {
				OpenGL.glEndList();
				throw;
			} finally {
				if(sr != null)
					sr.Close();
			}

			OpenGL.glPushMatrix();
			OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT | OpenGL.GL_ENABLE_BIT);

			// Points are placed relative to quota1, with spessore subtracted from its depth.
			OpenGL.glTranslated(spline.quota1[0], spline.quota1[1], spline.quota1[2] - data.spessore);

			OpenGL.glBegin(OpenGL.GL_LINE_STRIP);
			// File coordinates are taken as millimetres and scaled by MM2INCH for other panel
			// units, so 25.4 becomes 1.
			if(data.panelUnit == RalneVo.ClassLibraries.measureUnit.mm) {
				foreach(Point3DF p in isoLines)
					OpenGL.glVertex3f(p.x, p.y, p.z);
			} else foreach(Point3DF p in isoLines)
				OpenGL.glVertex3f(p.x * (float) MM2INCH, p.y * (float) MM2INCH, p.z * (float) MM2INCH);
			OpenGL.glEnd();

			OpenGL.glPopAttrib();
			OpenGL.glPopMatrix();

			OpenGL.glEndList();
		}
		#endregion

		#region Draw arcs
		/// <summary>
		/// Draw an arc in the XY plane
		/// </summary>
		/// 
		/// <param name="x">Center X</param>
		/// <param name="y">Center Y</param>
		/// <param name="rad">Radius</param>
		/// <param name="alpha0">Starting angle</param>
		/// <param name="alpha1">Ending angle</param>
		/// <param name="seg">Number of segments in which arc is split</param>
		private void DrawArcXY(double x, double y, double rad, double dep0, double dep1, double alpha0, double alpha1, double alpha, double beta, int seg, bool showPath) {
			double x0, y0;
			double x1 = 0, y1 = 0;

			double xn0, yn0, zn0;
			double xn1 = 0, yn1 = 0, zn1 = 0;

			// After wrapping, the end moves forward by whole turns until it exceeds the start, so
			// the sweep lies in (0, 2π] and equal angles give a full circle. Steps scale with the
			// sweep: a quarter turn with seg 20 gives n = ceil(5) = 5 steps of π/10.
			alpha0 = sat2PI(alpha0);
			alpha1 = sat2PI(alpha1);

			while(alpha1 - alpha0 <= 0)
				alpha1 += 2 * Math.PI;
			int n = (int) Math.Ceiling((alpha1 - alpha0) / Math.PI / 2 * seg);

			double dif = (alpha1 - alpha0) / n;
			double difdep = (dep1 - dep0) / n;

			double dsd = dep0 + difdep;

			orientSeg(Math.Cos(alpha0) * rad + x, Math.Sin(alpha0) * rad + y, 0,
				alpha, beta,
				Math.Cos(alpha0) * rad + x, Math.Sin(alpha0) * rad + y, dep0,
				out x0, out y0, out xn0, out yn0, out zn0);
			if(showPath) {
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(x0, y0, 0);
				OpenGL.glVertex3d(xn0, yn0, zn0);
				OpenGL.glEnd();
			}

			OpenGL.glBegin(OpenGL.GL_LINES);
			// The bound alpha1 + dif/2 lets the last step through despite rounding in the
			// accumulated angle. dsd starts one depth step past dep0, which matches the first
			// point at alpha0 + dif.
			for(double alpha01 = alpha0 + dif; alpha01 < (alpha1 + dif / 2); alpha01 += dif) {
				orientSeg(Math.Cos(alpha01) * rad + x, Math.Sin(alpha01) * rad + y, 0,
					alpha, beta,
					Math.Cos(alpha01) * rad + x, Math.Sin(alpha01) * rad + y, dsd,
					out x1, out y1, out xn1, out yn1, out zn1);

				if(showPath) {
					OpenGL.glVertex3d(x0, y0, 0);
					OpenGL.glVertex3d(x1, y1, 0);
				}

				OpenGL.glVertex3d(xn0, yn0, zn0);
				OpenGL.glVertex3d(xn1, yn1, zn1);

				x0 = x1;
				y0 = y1;
				xn0 = xn1;
				yn0 = yn1;
				zn0 = zn1;

				dsd += difdep;
			}
			OpenGL.glEnd();
			// With showPath the surface arc is drawn too, plus lines from the surface to the tool
			// path at both ends.
			if(showPath) {
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(x1, y1, 0);
				OpenGL.glVertex3d(xn1, yn1, zn1);
				OpenGL.glEnd();
			}
		}

		/// <summary>
		/// Draw an arc in the XZ plane
		/// </summary>
		/// 
		/// <param name="xi">Starting point</param>
		/// <param name="yi">Starting point</param>
		/// <param name="zi">Starting point</param>
		/// <param name="xf">Ending point</param>
		/// <param name="yf">Ending point</param>
		/// <param name="zf">Ending point</param>
		/// <param name="xc">Center</param>
		/// <param name="yc">Center</param>
		/// <param name="zc">Center</param>
		/// <param name="ccw">Direction of motion</param>
		/// <param name="seg">Number of segments in which arc is split</param>
		private void DrawArcZ(double xi, double yi, double zi, double xf, double yf, double zf, double xc, double yc, double zc, bool ccw, double alpha, double beta, int seg, bool showPath) {
			double xn0 = 0, yn0 = 0, zn1 = 0;
			double xx1 = xi, yy1 = yi, zz1 = zi;
			double alphar, phi;
			double phiz, phi0z, phi1z;
			double rad;

			double x = 0, y = 0, z = 0;
			double xb = 0, yb = 0, zb = 0;
			double deltas;
			int n;

			// Headings within QUASI_ZERO of 0 or π are snapped to those values so the signs below
			// are stable. s0 is +1 for headings in [0, π) and -1 otherwise, and s1, s2 do the same
			// for the directions from the centre to the start and end.
			alphar = Math.Atan2(yf - yi, xf - xi);

			if(alphar < QUASI_ZERO && alphar > -QUASI_ZERO)
				alphar = 0;
			if(alphar < Math.PI + QUASI_ZERO && alphar > Math.PI - QUASI_ZERO)
				alphar = Math.PI;

			int s0 = Math.Sign(alphar);
			if(alphar == 0) s0 = 1;
			if(alphar == Math.PI) s0 = -1;

			rad = Math.Sqrt(Math.Pow(xi - xc, 2) + Math.Pow(yi - yc, 2) + Math.Pow(zi - zc, 2));

			phi = Math.Atan2((yi - yc), (xi - xc));


			if(phi < QUASI_ZERO && phi > -QUASI_ZERO)
				phi = 0;
			if(phi < Math.PI + QUASI_ZERO && phi > Math.PI - QUASI_ZERO)
				phi = Math.PI;


			int s1 = Math.Sign(phi);
			if(phi == 0) s1 = 1;
			if(phi == Math.PI) s1 = -1;

			double phir = Math.Atan2((yf - yc), (xf - xc));

			if(phir < QUASI_ZERO && phir > -QUASI_ZERO)
				phir = 0;
			if(phir < Math.PI + QUASI_ZERO && phir > Math.PI - QUASI_ZERO)
				phir = Math.PI;

			int s2 = Math.Sign(phir);
			if(phir == 0) s2 = 1;
			if(phir == Math.PI) s2 = -1;

			//phiz rappresenta l'asse z rotato sul piano X;Z
			phiz = Math.Sqrt((xi - xc) * (xi - xc) + (yi - yc) * (yi - yc)) * s1 * s0;
			phi1z = Math.Sqrt((xf - xc) * (xf - xc) + (yf - yc) * (yf - yc)) * s2 * s0;

			phi0z = Math.Atan2(zi - zc, phiz);
			phi = Math.Atan2(zf - zc, phi1z);

			OpenGL.glBegin(OpenGL.GL_LINES);

			if(showPath) {
				OpenGL.glVertex3d(xi, yi, 0);
				OpenGL.glVertex3d(xf, yf, 0);
			}

			// Counter-clockwise moves the end angle up by whole turns until it exceeds the start,
			// and the else branch mirrors this downward. n = ceil(sweep / 2π · seg), so a half
			// turn with seg 16 takes 8 steps.
			if(ccw) {
				while(phi <= phi0z)
					phi += 2 * Math.PI;
				n = (int) Math.Ceiling((phi - phi0z) / Math.PI / 2 * seg);

				deltas = (phi - phi0z) / n;

				// Both output pairs of orientSeg are bound to the same variables, and it assigns
				// the depth point last, so xn0 and yn0 end up holding the tilted point.
				orientSeg(xx1, yy1, 0, alpha, beta, xx1, yy1, zz1, out xn0, out yn0, out xn0, out yn0, out zn1);
				if(showPath) {
					OpenGL.glVertex3d(xx1, yy1, 0);
					OpenGL.glVertex3d(xn0, yn0, zn1);
				}
				for(double alp = phi0z + deltas; alp < phi + deltas / 2; alp += deltas) {
					x = Math.Cos(alphar) * Math.Cos(alp) * rad + xc;
					y = Math.Sin(alphar) * Math.Cos(alp) * rad + yc;
					z = Math.Sin(alp) * rad + zc;

					orientSeg(x, y, 0, alpha, beta, x, y, z, out xb, out yb, out xb, out yb, out zb);
					OpenGL.glVertex3d(xn0, yn0, zn1);
					OpenGL.glVertex3d(xb, yb, zb);
					xn0 = xb;
					yn0 = yb;
					zn1 = zb;
				}
				if(showPath) {
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(xb, yb, zb);
				}
			} else {

				while(phi >= phi0z)
					phi = phi - 2 * Math.PI;
				n = (int) Math.Ceiling((phi0z - phi) / Math.PI / 2 * seg);

				deltas = (phi0z - phi) / n;

				orientSeg(xx1, yy1, 0, alpha, beta, xx1, yy1, zz1, out xn0, out yn0, out xn0, out yn0, out zn1);
				if(showPath) {
					OpenGL.glVertex3d(xx1, yy1, 0);
					OpenGL.glVertex3d(xn0, yn0, zn1);
				}
				for(double alp = phi0z - deltas; alp > phi - deltas / 2; alp -= deltas) {
					x = Math.Cos(alphar) * Math.Cos(alp) * rad + xc;
					y = Math.Sin(alphar) * Math.Cos(alp) * rad + yc;
					z = Math.Sin(alp) * rad + zc;

					orientSeg(x, y, 0, alpha, beta, x, y, z, out xb, out yb, out xb, out yb, out zb);
					OpenGL.glVertex3d(xn0, yn0, zn1);
					OpenGL.glVertex3d(xb, yb, zb);
					xn0 = xb;
					yn0 = yb;
					zn1 = zb;
				}
				if(showPath) {
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(xb, yb, zb);
				}
			}
			OpenGL.glEnd();
		}

		/// <summary>
		/// Closed polygon of segments vertices around point in the current XY plane, starting at
		/// angle 0.
		/// </summary>
		private void drawCircle(PointF point, double radius, int segments) {
			OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
			for(int i = 0; i < segments; i++) {
				OpenGL.glVertex2f((float) (Math.Cos(2 * Math.PI * i / segments) * radius) + point.X,
					(float) (Math.Sin(2 * Math.PI * i / segments) * radius) + point.Y);
			}
			OpenGL.glEnd();
		}
		#endregion

		#region Init methods
		/// <summary>
		/// Compiles the axis gizmo into four consecutive lists: the 3D arrows, then flat glyphs in
		/// xColor, yColor and zColor, drawn within a ±5 square.
		/// </summary>
		private void BuildAxisDisplayList() {
			double length = 30;
			double gridsz = 1;
			double cylsx = 10, pntsz = 3;
			GLUquadric o = GLU.gluNewQuadric();

			if(OpenGL.glIsList(AXIS_DISPLAYLIST) == OpenGL.GL_TRUE)
				OpenGL.glDeleteLists(AXIS_DISPLAYLIST, 1);
			AXIS_DISPLAYLIST = OpenGL.glGenLists(4);

			OpenGL.glNewList(AXIS_DISPLAYLIST, OpenGL.GL_COMPILE);
			OpenGL.glPushMatrix();
			OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT | OpenGL.GL_ENABLE_BIT);

			// Back-face culling hides the inner faces of the quadrics. The attribute push means
			// the enable state and colour are restored when the list ends.
			OpenGL.glCullFace(OpenGL.GL_BACK);
			OpenGL.glEnable(OpenGL.GL_CULL_FACE);

			//Z+
			glColor(colorMult(colorSum(zColor, colorSum(xColor, yColor)), 0.8));
			// The origin sphere gets the average of the Z colour with the X/Y average, darkened to
			// 0.8. With the default red, green and blue that is about (50, 25, 101).
			GLU.gluSphere(o, gridsz * 2, 6, 6);

			// Each arrow is a shaft of radius 1 and length 30, a 0.01-long flat cap closing the
			// cone base, and a cone of radius 3 and length 10, so its tip sits about 40 units out.
			// Translating back by the same distance returns to the origin before the next arrow.
			glColor(colorMult(zColor, 0.7));
			GLU.gluCylinder(o, gridsz, gridsz, length, 6, 1);
			OpenGL.glTranslated(0, 0, length);
			glColor(colorMult(zColor, 0.5));
			GLU.gluCylinder(o, 0, pntsz, 1D / 100D, 6, 1);
			OpenGL.glTranslated(0, 0, 1D / 100D);
			glColor(colorMult(zColor, 0.7));
			GLU.gluCylinder(o, pntsz, 0, cylsx, 6, 1);

			OpenGL.glTranslated(0, 0, -length - 1D / 100D);

			// Rotating the frame reuses the Z-arrow drawing for X, and then, from that rotated
			// frame, for Y.
			OpenGL.glRotated(90, 0, 1, 0);
			glColor(colorMult(xColor, 0.7));
			GLU.gluCylinder(o, gridsz, gridsz, length, 6, 1);
			OpenGL.glTranslated(0, 0, length);
			glColor(colorMult(xColor, 0.5));
			GLU.gluCylinder(o, 0, pntsz, 1D / 100D, 6, 1);
			OpenGL.glTranslated(0, 0, 1D / 100D);
			glColor(colorMult(xColor, 0.7));
			GLU.gluCylinder(o, pntsz, 0, cylsx, 6, 1);

			OpenGL.glTranslated(0, 0, -length - 1D / 100D);

			OpenGL.glRotated(90, -1, 0, 0);
			glColor(colorMult(yColor, 0.7));
			GLU.gluCylinder(o, gridsz, gridsz, length, 6, 1);
			OpenGL.glTranslated(0, 0, length);
			glColor(colorMult(yColor, 0.5));
			GLU.gluCylinder(o, 0, pntsz, 1D / 100D, 6, 1);
			OpenGL.glTranslated(0, 0, 1D / 100D);
			glColor(colorMult(yColor, 0.7));
			GLU.gluCylinder(o, pntsz, 0, cylsx, 6, 1);

			OpenGL.glTranslated(0, 0, -length - 1D / 100D);

			OpenGL.glPopAttrib();
			OpenGL.glPopMatrix();

			OpenGL.glEndList();

			//X
			OpenGL.glNewList(AXIS_DISPLAYLIST + 1, OpenGL.GL_COMPILE);

			glColor(xColor);

			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(5, 4);
			OpenGL.glVertex2d(4, 5);
			OpenGL.glVertex2d(-5, -4);
			OpenGL.glVertex2d(-4, -5);
			OpenGL.glEnd();
			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(5, -4);
			OpenGL.glVertex2d(-4, 5);
			OpenGL.glVertex2d(-5, 4);
			OpenGL.glVertex2d(4, -5);
			OpenGL.glEnd();
			OpenGL.glEndList();

			//Y
			OpenGL.glNewList(AXIS_DISPLAYLIST + 2, OpenGL.GL_COMPILE);

			glColor(yColor);

			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(5, 4);
			OpenGL.glVertex2d(4, 5);
			OpenGL.glVertex2d(-5, -4);
			OpenGL.glVertex2d(-4, -5);
			OpenGL.glEnd();

			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(1, 0);
			OpenGL.glVertex2d(-4, 5);
			OpenGL.glVertex2d(-5, 4);
			OpenGL.glVertex2d(0, -1);
			OpenGL.glEnd();
			OpenGL.glEndList();

			//Z
			OpenGL.glNewList(AXIS_DISPLAYLIST + 3, OpenGL.GL_COMPILE);

			glColor(zColor);

			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(5, -4);
			OpenGL.glVertex2d(-5, -4);
			OpenGL.glVertex2d(-5, -5);
			OpenGL.glVertex2d(5, -5);
			OpenGL.glEnd();

			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(5, 5);
			OpenGL.glVertex2d(-5, 5);
			OpenGL.glVertex2d(-5, 4);
			OpenGL.glVertex2d(5, 4);
			OpenGL.glEnd();

			OpenGL.glBegin(OpenGL.GL_POLYGON);
			OpenGL.glVertex2d(5, 4);
			OpenGL.glVertex2d(4, 5);
			OpenGL.glVertex2d(-5, -4);
			OpenGL.glVertex2d(-4, -5);
			OpenGL.glEnd();
			OpenGL.glEndList();

			GLU.gluDeleteQuadric(o);
		}

		/// <summary>
		/// Compiles each face's position transform into a new list id stored in glListPos3d.
		/// </summary>
		private void BuildFaceDisplayList() {
			foreach(FaceWorkings fw in data.faces) {
				fw.glListPos3d = OpenGL.glGenLists(1);
				OpenGL.glNewList(fw.glListPos3d, OpenGL.GL_COMPILE);
				PosOnFace(fw);
				OpenGL.glEndList();
			}
		}

		/// <summary>
		/// Rebuilds the outline rectangle of faces numbered 6 or below, deleting any previous list
		/// first. Face 1 also carries the origin marker, a circle at depth -spessore. Its vertex
		/// count is the larger of minCircleSegments and ceil(originSize · curveResolution); size 5
		/// at resolution 2 gives 10, so a minimum of 16 wins.
		/// </summary>
		private void BuildPieceDisplayList() {
			foreach(FaceWorkings fw in data.faces) {
				if(fw.face <= 6) {
					if(OpenGL.glIsList(fw.gl3dViewList) == OpenGL.GL_TRUE)
						OpenGL.glDeleteLists(fw.gl3dViewList, 1);
					fw.gl3dViewList = OpenGL.glGenLists(1);
					OpenGL.glNewList(fw.gl3dViewList, OpenGL.GL_COMPILE);
					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					OpenGL.glVertex2d(0, 0);
					OpenGL.glVertex2d(fw.x, 0);
					OpenGL.glVertex2d(fw.x, fw.y);
					OpenGL.glVertex2d(0, fw.y);
					OpenGL.glEnd();
					if(fw.face == 1) { //La primera face contiene anche l'origine
						OpenGL.glPushMatrix();
						OpenGL.glTranslated(0, 0, -data.spessore);
						// The colour attribute is saved, so the colour current before the marker
						// is restored when the list finishes.
						OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
						glColor(data.originColor);

						drawCircle(new PointF(0, 0), data.originSize,
							data.originSize * data.curveResolution < data.minCircleSegments ? data.minCircleSegments : (int) Math.Ceiling(data.originSize * data.curveResolution));

						OpenGL.glPopAttrib();
						OpenGL.glPopMatrix();
					}
					OpenGL.glEndList();
				}
			}
		}

		/// <summary>
		/// Emits the transform from face coordinates to the centred model. Face 1 only moves its
		/// origin to (-larghezza/2, -altezza/2, +spessore/2). Other faces move to p0 in centred
		/// space and then apply the inverse of the matrix whose rows are w0, w1 and w2. For an
		/// orthonormal frame its columns are those vectors, so face X runs along p0→p1 and Y along
		/// p0→p2. A null frame vector emits nothing.
		/// </summary>
		private void PosOnFace(FaceWorkings fw) {
			if(fw.face == 1) {
				OpenGL.glTranslated(-data.larghezza / 2, -data.altezza / 2, data.spessore / 2);
				return;
			}

			Point3D p0, p1, p2;
			p0.x = fw.p0[0];
			p0.y = fw.p0[1];
			p0.z = fw.p0[2];
			p1.x = fw.p1[0];
			p1.y = fw.p1[1];
			p1.z = fw.p1[2];
			p2.x = fw.p2[0];
			p2.y = fw.p2[1];
			p2.z = fw.p2[2];

			Point3D w0, w1;
			w0 = versor(p1 - p0);
			w1 = versor(p2 - p0);

			if(w0.Null() || w1.Null())
				return;

			Point3D w2;
			w2.x = w0.y * w1.z - w1.y * w0.z;
			w2.y = w0.z * w1.x - w1.z * w0.x;
			w2.z = w0.x * w1.y - w1.x * w0.y;
			if(fw.leftHand) {
				w2.x = -w2.x;
				w2.y = -w2.y;
				w2.z = -w2.z;
			}

			double[] m0, m1, m2;
			m0 = new double[]
						{w0.x, w0.y, w0.z,
						w1.x, w1.y, w1.z,
						w2.x, w2.y, w2.z };
			m1 = new double[9];
			m3_inverse(m1, m0);
			m2 = new double[]
						{m1[0], m1[3], m1[6], 0,
						 m1[1], m1[4], m1[7], 0,
						 m1[2], m1[5], m1[8], 0,
						 0, 0, 0, 1};

			OpenGL.glTranslated(-data.larghezza / 2, -data.altezza / 2, -data.spessore / 2);

			OpenGL.glTranslated(p0.x, p0.y, p0.z);
			GL.glMultMatrixd(m2);
		}

		#endregion
	}
}
