/*
 * Renders a rectangular panel of size L by H by S together with the drilling, milling and saw
 * operations placed on its faces, using OpenGL display lists, and lets the user pick an operation
 * with the mouse. Callers register face frames and operations, then call BuildDisplayLists, which
 * compiles one list per face, operation kind and drawing style. Draw only replays those lists,
 * gated by the static show flags. Each operation draws itself in a given style and consults its
 * neighbours in insertion order to join tool-radius offsets. Picking re-renders in GL selection
 * mode, maps the hit name back to an operation, and raises the info event.
 */
using System;
using System.Drawing;
using System.Resources;
using RalneVo.OpenGLViewport.v2;
using RalneVo.CsGL.OpenGL;

namespace RalneVo.PanelViewer.v2 {
		public class Evo3DModel : Model3D {
			
			/****** Define Areas ******/
			//Int di correz raggio
			public const int INTERSEZIONE =  0;
			/// <summary>
			/// Result codes of the native corner routine as Linear.Draw tests them: only
			/// INTERSEZIONE and RACCORDO count as a usable corrected corner. RACCORDO also makes
			/// Linear draw a connecting arc of tool radius at the joint, while INTERSEZIONE keeps
			/// the returned point as the corner. The negative codes are not named anywhere else in
			/// this file.
			/// </summary>
			public const int RACCORDO     =  1;
			public const int RAGGIO_NULLO =   -1; 
			public const int PUNTI_COINC12     =   -2;
			public const int PUNTI_COINC23     =   -3;
		        public const int PUNTI_COINC123     =   -4;
		        public const int NON_LAVORO     =   -5;
		        public const int NOK_TIPO       =   -6;
		        public const int NOK_RAGGIO1    =   -7;
		        public const int NOK_RAGGIO2    =   -8;
		        //Tipi di interpolaz
		        public const int LINEARE  = 10;
		        /// <summary>
		        /// Element type codes passed to the native routine as tp1 and tp2: LINEARE for
		        /// straight segments, whose centres are passed as 0,0, and CIRC_CW or CIRC_CCW
		        /// chosen from an arc's ccw flag.
		        /// </summary>
		        public const int CIRC_CW  = 11;
		        public const int CIRC_CCW = 12;
			
			/****** Variabili Globali ******/
			const uint PIECE_DISPLAYLIST         =   500;
			/// <summary>
			/// Display list ids. The axis gizmo uses this id plus 1 to 3 for its label quads, and
			/// the grid uses 601 to 603. Each per-face base below gets the face key added, so face
			/// keys must stay below 100 to keep, for example, 1000+face clear of 1100. Face keys
			/// are also used directly as the ids of the face transform lists, so they must not
			/// reach any of these fixed ids.
			/// </summary>
			const uint AXIS_DISPLAYLIST          =   550;
			const uint GRID_DISPLAYLIST_BASE     =   600;
			const uint FACE_DRILL_PROFILES_DISPLAYLIST_BASE       =   1000;
			const uint FACE_MILL_PROFILES_DISPLAYLIST_BASE     =   1100;
			const uint FACE_SAW_PROFILES_DISPLAYLIST_BASE      =   1200;
			const uint FACE_MILL_PROFILES_RADS_DISPLAYLIST_BASE       =   2000;
			const uint FACE_SAW_PROFILES_RADS_DISPLAYLIST_BASE        =   2100;
			const uint FACE_DRILL_PROG_DISPLAYLIST_BASE        =   3000;
			const uint FACE_MILL_PROG_DISPLAYLIST_BASE      =   3100;
			const uint FACE_SAW_PROG_DISPLAYLIST_BASE       =   3200;
			const uint FACE_DRILL_POINT_DISPLAYLIST_BASE =   4000;
			const uint FACE_MILLING_END_DISPLAYLIST_BASE =   4100;
			const uint FACE_SAW_END_DISPLAYLIST_BASE     =   4200;			
			const uint FACE_MILLING_RADS_DISPLAYLIST_BASE     =   5000;
			const uint FACE_SAW_RADS_DISPLAYLIST_BASE         =   5100;
			/// <summary>
			/// Single lists rebuilt by BuildSelectedDisplayList for whichever operation is
			/// selected; they only ever hold the latest selection.
			/// </summary>
			const uint SELECTED_END_DISPLAYLIST       =  10000;
			const uint SELECTED_PROFILE_DISPLAYLIST        =  10001;
			const uint SELECTED_PROG_DISPLAYLIST      =  10002;
			/// <summary>
			/// Unit drill shapes used in memoryOptimize mode, one per segment count: this base plus
			/// the segment count, scaled to each drill when it is drawn.
			/// </summary>
			const uint DRILL_DISPLAYLIST_BASE =  20000;
			
			/// <summary>
			/// Tolerance used by DrawArcZ to snap Atan2 results lying within it of 0 or PI to
			/// exactly 0 or PI, so the signs derived from those angles do not flip on rounding
			/// noise.
			/// </summary>
			const double QUASI_ZERO = 1E-11;
			
			/* Opzioni */
                      public static bool memoryOptimize = false;
                      /// <summary>
                      /// Static switches, shared by every instance. Draw reads the show flags on
                      /// every frame. memoryOptimize is read while lists are compiled, so it must
                      /// be set before BuildDisplayLists: it decides both whether unit drill lists
                      /// are built and whether drills call them or draw inline.
                      /// </summary>
                      public static bool showProfiles   = true;
                      public static bool showMilling    = false;
                      public static bool showMillingEnds = false;
                      public static bool showRads       = false;
                      public static bool showDrill      = true;
                      public static bool showMill       = true;
                      public static bool showSaw        = true;
			
			/// <summary>
			/// Raised from MouseMove. While a face-aligned view is shown and no button is held, it
			/// passes valid true, the face code and the cursor position on that face; otherwise it
			/// passes valid false.
			/// </summary>
			public event Notify notify;
			/// <summary>
			/// Raised by the SelectedLav setter with the picked operation's type code, face, keys
			/// and text, or with valid false and keys -1 when the selection is cleared.
			/// </summary>
			public event InfoLav info;
			/// <summary>
			/// When true, PostDraw overlays the orientation gizmo in the lower-left corner of the
			/// window.
			/// </summary>
			public bool axis = true;
			/// <summary>
			/// Static, so it is shared by all instances. The Show* view methods set it, and
			/// rotating with the mouse resets it to None. MouseMove reports face coordinates only
			/// while it is not None.
			/// </summary>
			private static AlignmentType alignment = AlignmentType.None;
			/// <summary>
			/// Piece length, height and thickness along X, Y and Z. The piece is centred in X and Y
			/// and spans Z from -S to 0, with its top at Z=0. ShowAll does nothing if any of the
			/// three is zero.
			/// </summary>
			public double L;
			public double H;
			public double S;
			/// <summary>
			/// Step between grid lines in BuildGridDisplayList. It must be positive, because each
			/// grid loop steps by it toward a fixed limit; with zero the loops never end.
			/// </summary>
			public double gridSpacing = 10; 
			/// <summary>
			/// Unless this is true, Draw skips grids, operations, face axes and the piece outline,
			/// and replays only the base scene and PostDraw.
			/// </summary>
			public bool enabled;
			/// <summary>
			/// Select which of the three grid planes Draw replays.
			/// </summary>
			public bool planex;
			public bool planey;
			public bool planez;
			/// <summary>
			/// When true, Draw shows a half-size axis gizmo at the origin of each enabled face,
			/// with depth testing turned on for it.
			/// </summary>
			public bool face_axis;
			/// <summary>
			/// Colours are static and are read when display lists are compiled, so a change shows
			/// only after the lists are rebuilt. backgroundColor is read only in Initialize, and
			/// selectionColor also at each pick.
			/// </summary>
			public static Color selectionColor;
			public static Color backgroundColor;
			public static Color pieceColor;
			public static Color xColor;
			public static Color yColor;
			public static Color zColor;
			public static Color xGridColor;
			public static Color yGridColor;
			public static Color zGridColor;
			public static Color movementColor;
			public static Color millingColor;
			public static Color millingRadColor;
			public static Color millingEndColor;
			public static Color profileRadColor;
			public static Color drillProfileColor;
			public static Color drillWithDumpProfileColor;
			public static Color millProfileColor;
			public static Color millABProfileColor;
			public static Color sawProfileColor;
			
			/// <summary>
			/// Faces by key. The key is also the id of the face's transform list and the number
			/// added to each per-face list base. Keys above 6 get their own outline in the piece
			/// list.
			/// </summary>
			FacesHashtable faces;
			/// <summary>
			/// Every operation in insertion order. This order defines the previous and next
			/// neighbours used to join mill paths, and each entry's id equals its index.
			/// </summary>
			LavArray lav;
			/// <summary>
			/// Currently picked operation, or null. Assign it through SelectedLav so the selected
			/// flag and the info event stay in step.
			/// </summary>
			Lavorazione selLav;
			
			/// <summary>
			/// GL selection buffer of four words: exactly one hit record carrying one name (name
			/// count, minimum depth, maximum depth, name).
			/// </summary>
			uint[] selBuf;
			/// <summary>
			/// Texture names for the X, Y and Z labels, generated on the first BuildAxisTextures
			/// call and reused by later rebuilds.
			/// </summary>
			uint[] axisTex; 
			/// <summary>
			/// Scratch matrices filled by glGet and used with gluUnProject in PostDraw and
			/// MouseMove. PostDraw also overwrites MxModelView in place with the inverted rotation.
			/// </summary>
			double[] MxModelView;
			/// <summary>
			/// The constructor initialises this field, while the Show* methods write
			/// base.MxModelviewTmp instead.
			/// </summary>
			double[] MxModelviewTmp; 
			double[] MxProjection;
			int[] MxViewport;
			/// <summary>
			/// 3x3 buffers for inverting the rotation part of the model-view matrix in PostDraw.
			/// They are kept as fields, so PostDraw allocates nothing per frame.
			/// </summary>
			double[] tmpMat0 = new double[9];
			double[] tmpMat1 = new double[9];
			
			/// <summary>
			/// face is the aligned face code from MouseMove, or 0 when valid is false. x and y are
			/// the cursor position measured from the piece corner.
			/// </summary>
			public delegate void Notify(bool valid, int face, double x, double y);
			/// <summary>
			/// typeCode is the per-class code from GetInfo, and primaryKey and secondaryKey are the
			/// operation's pk and sk, or -1 when nothing is selected.
			/// </summary>
			public delegate void InfoLav(bool valid, int typeCode, uint face, int primaryKey, int secondaryKey, string info);
			
			/****** Utility functions ******/
		// Corr Radius
		[System.Runtime.InteropServices.DllImport("raggio32.dll")]
		private static extern long CorRadius(
			double  rf, // +Correz|-Controrotaz 
			double  eps, 
			// Elem 1 ------------------
			short   tp1,  
			out double xp1, 
			out double yp1, 
			double xc1, 
			double yc1,
			// Elem 2 ------------------
			short   tp2,  
			out double xp2, 
			out double yp2, 
			double xc2, 
			double yc2, 
			out double xp3, 
			out double yp3,
			// ------Elem-Corr
			out short   tpn, 
			out double xpn, 
			out double ypn, 
			out double xcn, 
			out double ycn); 
		
		/// <summary>
		/// Adapts the native routine for int and float callers. It narrows the type codes to short,
		/// widens rf and eps back to double, and truncates the long result to int. rf and eps pass
		/// through float, so a radius keeps only about seven significant digits.
		/// </summary>
		private static int CorRadius(float rf, float eps, int tp1, out double xp1, out double yp1, double xc1, double yc1, int tp2, out double xp2, out double yp2, double xc2, double yc2, out double xp3, out double yp3, out int tpn, out double xpn, out double ypn, out double xcn, out double ycn) {
			short tpnShort;
			int taddr = (int)(CorRadius((double)rf, (double)eps, (short)tp1, out xp1, out yp1, xc1, yc1, (short)tp2, out xp2, out yp2, xc2, yc2, out xp3, out yp3, out tpnShort, out xpn, out ypn, out xcn, out ycn));
			tpn = (int)tpnShort;
			return taddr;
		}
			
		/// <summary>
		/// Corner between segment p0→p1 and segment p1→p2 for offset rad. Callers pass +millRad for
		/// one side and -millRad for the other, and treat pi as the offset corner. Point is a
		/// struct passed by value, so the routine writes into the local copies: pi is the value it
		/// leaves in p1's copy, and the caller's points stay unchanged.
		/// </summary>
		private static int CorRadiusLinLin(double rad, Point p0, Point p1, Point p2, out Point pi) {
			int tpn;
			double xc, yc, xpn, ypn;
			// The three points' coordinates are passed by reference as out arguments. The centres
			// are 0,0 because both elements are lines. The other outputs are discarded.
			int res = CorRadius((float)rad, (float)0.005, LINEARE, out p0.x, out p0.y, 0.0, 0.0, LINEARE, out p1.x, out p1.y, 0.0, 0.0, out p2.x, out p2.y, out tpn, out xpn, out ypn, out xc, out yc);
			pi.x = p1.x;
			pi.y = p1.y;
			return res;
		}
			
		/// <summary>
		/// Same as CorRadiusLinLin for a line p0→p1 followed by an arc p1→p2 around c0. ccw picks
		/// CIRC_CCW or CIRC_CW as the second element type.
		/// </summary>
		private static int CorRadiusLinArc(double rad, Point p0, Point p1, Point p2, Point c0, bool ccw, out Point pi) {
			int tpn, tp;
			if (ccw) tp = CIRC_CCW;
			else     tp = CIRC_CW;
			double xc, yc, xpn, ypn;
			int res = CorRadius((float)rad, (float)0.005, LINEARE, out p0.x, out p0.y, 0.0, 0.0, tp, out p1.x, out p1.y, c0.x, c0.y, out p2.x, out p2.y, out tpn, out xpn, out ypn, out xc, out yc);
			pi.x = p1.x;
			pi.y = p1.y;
			return res;
		}
			
		/// <summary>
		/// For an arc p0→p1 around c0 followed by the line p1→p2. The parameter order puts the
		/// centre and direction before p2.
		/// </summary>
		private static int CorRadiusArcLin(double rad, Point p0, Point p1, Point c0, bool ccw, Point p2, out Point pi) {
			int tpn, tp;
			if (ccw) tp = CIRC_CCW;
			else     tp = CIRC_CW;
			double xc, yc, xpn, ypn;
			int res = CorRadius((float)rad, (float)0.005, tp, out p0.x, out p0.y, c0.x, c0.y, LINEARE, out p1.x, out p1.y, 0.0, 0.0, out p2.x, out p2.y, out tpn, out xpn, out ypn, out xc, out yc);
			pi.x = p1.x;
			pi.y = p1.y;
			return res;
		}
			
		/// <summary>
		/// For two consecutive arcs, each with its own centre and direction. The first arc's centre
		/// is passed for element 1 and the second arc's for element 2.
		/// </summary>
		private static int CorRadiusArcArc(double rad, Point p0, Point p1, Point c0, bool ccw0, Point p2, Point c1, bool ccw1, out Point pi) {
			int tp0, tp1, tpn;
			if (ccw0) tp0 = CIRC_CCW; else tp0 = CIRC_CW;
			if (ccw1) tp1 = CIRC_CCW; else tp1 = CIRC_CW;
			double xc, yc, xpn, ypn;
			int res = CorRadius((float)rad, (float)0.005, tp0, out p0.x, out p0.y, c0.x, c0.y, tp1, out p1.x, out p1.y, c1.x, c1.y, out p2.x, out p2.y, out tpn, out xpn, out ypn, out xc, out yc);
			pi.x = p1.x;
			pi.y = p1.y;
			return res;
		}
			
			
		/// <summary>
		/// Wraps an angle into -PI..PI by whole turns. For example, 4.0 becomes 4.0-2PI ≈ -2.283.
		/// Exactly PI and -PI are left as they are. The loops run once per turn.
		/// </summary>
		private static double sat2PI(double a) {
			while (a >  System.Math.PI*2/2) a -= System.Math.PI*2;
			while (a < -System.Math.PI*2/2) a += System.Math.PI*2;
			return a;
		}
		
		/// <summary>
		/// Clamps to -1..1, so Asin in orientSeg gets a valid argument when rounding pushes a ratio
		/// just past 1. For example, 1.0000001 becomes 1 and yields PI/2 instead of NaN.
		/// </summary>
		private static double satTri(double v) {
			if (v > 1.0) v = 1.0;
			if (v<-1.0) v =-1.0;
			return v;
		}
		
		/// <summary>
		/// Unit vector by dividing by the Euclidean length. A zero vector divides 0 by 0, so every
		/// component becomes NaN.
		/// </summary>
		private static Point3D versor(Point3D p0) {
			Point3D res;
			double norma = System.Math.Sqrt(System.Math.Pow(p0.x,2) + System.Math.Pow(p0.y,2) + System.Math.Pow(p0.z,2));
			res.x = p0.x / norma;
			res.y = p0.y / norma;
			res.z = p0.z / norma;
			return res;
		} 
			
		/// <summary>
		/// Determinant of a row-major 3x3 matrix, expanded along the first column (indices 0, 3,
		/// 6). For example, the identity gives 1·(1·1-0·0) = 1.
		/// </summary>
		private static double m3_det(double[] mat) {
			double det;
			det  = mat[0] * (mat[4]*mat[8] - mat[5]*mat[7]);
			det -= mat[3] * (mat[1]*mat[8] - mat[2]*mat[7]);
			det += mat[6] * (mat[1]*mat[5] - mat[2]*mat[4]);
			return det;
		}
		
		/// <summary>
		/// Writes the inverse of ma into mr as the adjugate divided by the determinant. mr must be
		/// a different array from ma, because ma is read in every formula after mr's elements start
		/// to be written. A singular matrix gives det 0, so the entries become infinite or NaN.
		/// </summary>
		private static void m3_inverse(double[] mr, double[] ma) {
			double det;
			det = m3_det(ma);
			mr[0] =  (ma[4]*ma[8]-ma[7]*ma[5])/det;
			mr[1] = -(ma[1]*ma[8]-ma[7]*ma[2])/det;
			mr[2] =  (ma[1]*ma[5]-ma[2]*ma[4])/det;
			mr[3] = -(ma[3]*ma[8]-ma[5]*ma[6])/det;
			mr[4] =  (ma[0]*ma[8]-ma[2]*ma[6])/det;
			mr[5] = -(ma[0]*ma[5]-ma[2]*ma[3])/det;
			mr[6] =  (ma[3]*ma[7]-ma[4]*ma[6])/det;
			mr[7] = -(ma[0]*ma[7]-ma[1]*ma[6])/det;
			mr[8] =  (ma[0]*ma[4]-ma[3]*ma[1])/det;
		}
			
		/// <summary>
		/// Takes the upper-left 3x3 block of a 16-element OpenGL matrix (elements 0-2, 4-6, 8-10),
		/// keeping GL's column order. Inversion and transposition commute, so inverting this block
		/// and writing it back with CopyFromMat3x3 replaces the rotation with its inverse.
		/// </summary>
		private static void CopyToMat3x3(double[] mres, double[] min) {
			mres[0] = min[0]; mres[1] = min[1]; mres[2] = min[2];
			mres[3] = min[4]; mres[4] = min[5]; mres[5] = min[6];
			mres[6] = min[8]; mres[7] = min[9]; mres[8] = min[10];
		}
			
		/// <summary>
		/// Writes a 3x3 block back into the rotation part of a 16-element matrix. Elements 3, 7, 11
		/// and 12-15 (the translation and last row) are left as they were.
		/// </summary>
		private static void CopyFromMat3x3(double[] mres, double[] min) {
			mres[ 0] = min[0]; mres[ 1] = min[1]; mres[ 2] = min[2];
			mres[ 4] = min[3]; mres[ 5] = min[4]; mres[ 6] = min[5];
			mres[ 8] = min[6]; mres[ 9] = min[7]; mres[10] = min[8];
		}
		
		
		/* Determina se un angolo è interno all'altro */
		/* ANGOLI DA 0 A 1 GIRO IN ORARIO !!!!!! */
		private static bool InternArc(double alpha0, double alpha1, double beta0, double beta1) {
			// Tests whether arc beta0→beta1 lies inside arc alpha0→alpha1, both taken in the same
			// rotational sense, with a tolerance of 1e-3 rad. alpha0 is raised to non-negative,
			// and the other angles are raised by whole turns until they are no earlier than
			// alpha0.
			const double minAng = 1.0E-3;
			
			while (alpha0 <                 0.0) alpha0 += System.Math.PI*2;
			while (alpha1 < (alpha0 - minAng)  ) alpha1 += System.Math.PI*2;
			// Equal start and end mean a full turn. alpha1 is pushed one turn on, and beta1 with
			// it so the tested arc keeps its position relative to the reference.
			if (alpha0 == alpha1) {
				alpha1 += System.Math.PI*2;
				beta1  += System.Math.PI*2;
			}
			while (beta0 < (alpha0 - minAng))    beta0  += System.Math.PI*2;
			while (beta1 < (alpha0 - minAng))    beta1  += System.Math.PI*2;
			
			// For example, alpha 0→PI/2 and beta PI/4→PI/3: beta0 0.785 is not before 0, beta1
			// 1.047 does not pass 1.571, and beta1 follows beta0, so the result is true. With
			// beta1 = PI, it passes the end and the result is false.
			if (beta0 < (alpha0 - minAng) ||
			    beta1 > (alpha1 + minAng) ||
			    beta1 < (beta0  - minAng)) return false;
			return true;
		}
		
		
		/****** Opengl functions ******/
		private static void glColor(Color c) {
			// Converts a 0-255 Color, including alpha, to GL's 0-1 doubles and sets the current
			// colour. When called during list compilation, it is recorded into the list.
			OpenGL.glColor4d((double)c.R/255, (double)c.G/255, (double)c.B/255, (double)c.A/255);
		}
		
		/// <summary>
		/// Channel-wise average, not a sum, with integer division. For example, red (255,0,0) and
		/// green (0,255,0), both opaque, give (127,127,0) with alpha 255.
		/// </summary>
		private static Color colorSum(Color c0, Color c1) {
			return Color.FromArgb(
				(c0.A + c1.A)/2,
				(c0.R + c1.R)/2,
				(c0.G + c1.G)/2,
				(c0.B + c1.B)/2);
		}
		
		/// <summary>
		/// Scales R, G and B by d, truncating, and fixes alpha at 1 of 255. The factor must keep
		/// every channel within 0..255 or FromArgb throws; the factors 0.5 to 0.8 used here do.
		/// </summary>
		private static Color colorMult(Color c, double d) {
			return Color.FromArgb(
				1,
				(int)((double)c.R * d),
				(int)((double)c.G * d),
				(int)((double)c.B * d));
		}
		
		
		/****** Util Functions ******/
		private static void swap(ref double a, ref double b) {
			double t = a;
			a = b;
			b = t;
		}
		
		/// <summary>
		/// Maps one outline point of a tool tilted from vertical. alpha is the azimuth of the tilt
		/// and beta the tilt from straight down, as in ConvAlphaBetaToFace. x0,y0 is where point
		/// (px,py) lands on the surface ellipse of a tool of radius rad centred at (xc,yc).
		/// x1,y1,z1 is the same point carried down to depth dep along the tilted axis. When called
		/// with rad 0 and the point equal to the centre, x0,y0 is the centre, and callers use only
		/// the depth point.
		/// </summary>
		private static void orientSeg(double xc, double yc, double rad, double alpha, double beta, double px, double py, 
		double dep, out double x0, out double y0, out  double x1, out  double y1, out double z1) {
			
			// beta arrives as the tilt from vertical and is turned into its complement here. Later
			// lines undo this, so cos(PI/2-beta) below is the cosine of the tilt.
			beta = System.Math.PI/2 - beta;
			// carr is p-c rotated by -alpha, i.e. expressed in a frame whose x axis points along
			// the tilt direction. For example, alpha=PI/2 and p-c=(0,3) give carr=(3,0).
			double carr_x = (px-xc)*System.Math.Cos(-alpha) - (py-yc)*System.Math.Sin(-alpha);
			double carr_y = (px-xc)*System.Math.Sin(-alpha) + (py-yc)*System.Math.Cos(-alpha);
			double  radh0 = rad;
			double  radh1 = 0;
			double  dist = System.Math.Sqrt(System.Math.Pow(carr_x, 2) + System.Math.Pow(carr_y, 2));
			// Half-angle between the two tangents from carr to the circle of radius rad, equal to
			// asin(rad/dist). A point on or inside that circle clamps to PI/2, which makes the
			// tangent length dist0 zero, so both tangents collapse into one. tcs0 and tcs1 are the
			// tangent points, and ang0_1 and ang1_1 are the slopes of the two tangent lines.
			double  alph = System.Math.Asin(satTri((radh0 - radh1)/dist));
			double  dist0 = dist * System.Math.Cos(alph);
			double  alpb = System.Math.Atan2(-carr_y, -carr_x);
			double  tcs0_x = carr_x + System.Math.Cos(alpb - alph) * dist0;
			double  tcs0_y = carr_y + System.Math.Sin(alpb - alph) * dist0;
			double  ang0_1 = System.Math.Tan(alpb - alph);
			
			double  tcs1_x = carr_x + System.Math.Cos(alpb + alph) * dist0;
			double  tcs1_y = carr_y + System.Math.Sin(alpb + alph) * dist0;
			double  ang1_1 = System.Math.Tan(alpb + alph);
			
			// Semi-axis along the tilt of the ellipse in which a cylinder of radius rad, tilted by
			// the tilt angle, cuts the surface: rad/cos(tilt). For example, rad 5 at a 60° tilt
			// gives 10, while the cross axis stays rad.
			double  ang1_2 = rad / System.Math.Sin(beta);
			double  cpp0_x, cpp0_y;
			double  cpp1_x, cpp1_y;
			
			// A point with carr_x exactly ±rad skips the tangent construction and is stretched
			// along x to ±ang1_2, keeping carr_y. Only exact equality takes this path.
			if      (carr_x ==  rad) {
				cpp1_x =  ang1_2;
				cpp1_y =  carr_y;
			} else if (carr_x == -rad) {
				cpp1_x = -ang1_2;
				cpp1_y =  carr_y;
			} else {
				// For each tangent slope m, finds the ellipse point x²/A²+y²/rad²=1 (A = ang1_2)
				// whose tangent has that slope. x = A²m/sqrt(A²m²+rad²), y follows from the
				// ellipse equation, and the signs are taken from the matching circle tangent
				// point. tcs0_y is then reused as that tangent line's intercept.
				cpp0_x = System.Math.Abs(ang1_2*ang1_2*ang0_1 / System.Math.Sqrt(ang1_2*ang1_2*ang0_1*ang0_1 + rad*rad)) * System.Math.Sign(tcs0_x);
				cpp0_y =          rad * System.Math.Sqrt(System.Math.Abs(ang1_2*ang1_2 - cpp0_x*cpp0_x)) / ang1_2 * System.Math.Sign(tcs0_y);
				tcs0_y = cpp0_y - ang0_1*cpp0_x;
				
				cpp1_x = System.Math.Abs(ang1_2*ang1_2*ang1_1 / System.Math.Sqrt(ang1_2*ang1_2*ang1_1*ang1_1 + rad*rad)) * System.Math.Sign(tcs1_x);
				cpp1_y =          rad * System.Math.Sqrt(System.Math.Abs(ang1_2*ang1_2 - cpp1_x*cpp1_x)) / ang1_2 * System.Math.Sign(tcs1_y);
				tcs1_y = cpp1_y - ang1_1*cpp1_x;
				
				// With a zero tangent length the two tangents coincide, so the ellipse tangent
				// point itself is the result. Otherwise the two ellipse tangents parallel to the
				// circle tangents are intersected, giving the ellipse-side counterpart of corner
				// carr.
				if (dist0 < 1.0E-6) {
					cpp1_x = cpp0_x;
					cpp1_y = cpp0_y;
				} else {
					// Intersection of y = m0·x + t0 and y = m1·x + t1: x = (t1-t0)/(m0-m1) and y =
					// (m0·t1-m1·t0)/(m0-m1).
					cpp1_x = (tcs1_y - tcs0_y) / (ang0_1 - ang1_1);
					cpp1_y = (ang0_1*tcs1_y - ang1_1*tcs0_y) / (ang0_1 - ang1_1);
				}
			}
			// Rotates the surface point back by +alpha and adds the centre. x0,y0 lie in the
			// surface plane.
			x0 = xc + cpp1_x * System.Math.Cos(-alpha) + cpp1_y * System.Math.Sin(-alpha);
			y0 = yc - cpp1_x * System.Math.Sin(-alpha) + cpp1_y * System.Math.Cos(-alpha);
			
			// The depth point rotates (carr_x, dep) by the tilt about the axis across alpha: x =
			// carr_x·cos t - dep·sin t and z = carr_x·sin t + dep·cos t. For example, carr=(0,0),
			// dep=-10 and a 30° tilt give x=5 and z=-8.66, so the bottom shifts 5 along alpha.
			// With no tilt it stays at (px,py,dep).
			double  no_corr_x = carr_x * System.Math.Cos(System.Math.PI/2 - beta) - dep * System.Math.Cos(beta);
			double  no_corr_y = carr_y;
			x1 = xc + no_corr_x * System.Math.Cos(-alpha) + no_corr_y * System.Math.Sin(-alpha);
			y1 = yc - no_corr_x * System.Math.Sin(-alpha) + no_corr_y * System.Math.Cos(-alpha);
			z1 = System.Math.Sin(beta) * dep + carr_x * System.Math.Sin(System.Math.PI/2 - beta);
		}
		
		/// <summary>
		/// Re-expresses a tool direction, given as azimuth alpha and tilt beta, in a face's
		/// coordinates. It builds the unit direction v (beta 0 points along -Z) and the face basis:
		/// x and y are the normalised edges p1-p0 and p2-p0, and z is their cross product, negated
		/// for ternSx faces. m33 holds these basis vectors as columns, so its inverse applied to v
		/// gives v's coordinates o in that basis. If either edge is zero, alpha and beta are
		/// returned as given.
		/// </summary>
		private static void ConvAlphaBetaToFace(Face face, ref double alpha, ref double beta) {
			double[] m22;
			double[] m33;
			Point3D v;
			v.x = System.Math.Cos(alpha) * System.Math.Sin(beta);
			v.y = System.Math.Sin(alpha) * System.Math.Sin(beta);
			v.z = -System.Math.Cos(beta);
			Point3D o;
			Point3D x = versor(face.p1 - face.p0);
			Point3D y = versor(face.p2 - face.p0);
			if (!(face.p1 - face.p0).Null() && !(face.p2 - face.p0).Null()) {
				Point3D z;
				z.x = x.y*y.z - y.y*x.z;
				z.y = x.z*y.x - y.z*x.x;
				z.z = x.x*y.y - y.x*x.y;
				if (face.ternSx) {
					z.x = -z.x;
					z.y = -z.y;
					z.z = -z.z;
				}
				m33 = new double[] {x.x, y.x, z.x, x.y, y.y, z.y, x.z, y.z, z.z};
				m22 = new double[9];
				m3_inverse(m22, m33);
				o.x = m22[0]*v.x + m22[1]*v.y + m22[2]*v.z;
				o.y = m22[3]*v.x + m22[4]*v.y + m22[5]*v.z;
				o.z = m22[6]*v.x + m22[7]*v.y + m22[8]*v.z;
				// Reads the angles back from o in the same convention: v.z = -cos(beta) gives beta
				// = acos(-o.z). For a face whose basis is the world axes, o equals v and the
				// angles come back unchanged.
				alpha = System.Math.Atan2(o.y, o.x);
				beta  = System.Math.Acos(-o.z);
			}
		}
		
		/// <summary>
		/// Up to two decimals with at least one integer digit, using the current culture's decimal
		/// separator. For example, 12.3456 gives "12.35", 3 gives "3" and 0.5 gives "0.5".
		/// </summary>
		private static string dFormat(double d) {
			return String.Format("{0:#####0.##}", d);
		}
	
		/****** Definizioni Interne ******/
		public struct Point {
			public double x;
			public double y;
			/// <summary>
			/// Exact coordinate equality. Linear.Draw relies on this to notice when the corner
			/// routine returned the segment's own end point.
			/// </summary>
			public static bool operator==(Point p0, Point p1) {
				return (p0.x == p1.x && p0.y == p1.y);
			}
			public static bool operator!=(Point p0, Point p1) {
				return (p0.x != p1.x || p0.y != p1.y);
			}
			public override bool Equals(object o) {
				if (!(o is Point)) return false;
				return (this == (Point)o);
			}
			/// <summary>
			/// Truncates both coordinates to int before the XOR, so points differing only in their
			/// fractions hash alike. For example, (1.2,3.7) and (1.9,3.1) both give 1^3 = 2.
			/// </summary>
			public override int GetHashCode() {
				return (int)x^(int)y;
			}
		}
		
		/// <summary>
		/// x and y on the face plus a depth along its normal. 0 is the surface, negative values lie
		/// in the material, and positive values lie above it; the drawing code treats segments with
		/// both ends above 0 as moves.
		/// </summary>
		public struct PointDepth {
			public double x;
			public double y;
			public double depth;
			public static bool operator==(PointDepth p0, PointDepth p1) {
				return (p0.x == p1.x && p0.y == p1.y && p0.depth == p1.depth);
			}
			public static bool operator!=(PointDepth p0, PointDepth p1) {
				return (p0.x != p1.x || p0.y != p1.y || p0.depth != p1.depth);
			}
			public override bool Equals(object o) {
				if (!(o is PointDepth)) return false;
				return (this == (PointDepth)o);
			}
			public override int GetHashCode() {
				return (int)x^(int)y^(int)depth;
			}
		}
		
		/// <summary>
		/// The minus operator takes the component-wise difference. Null is true only for an exactly
		/// zero vector.
		/// </summary>
		public struct Point3D {
			public double x;
			public double y;
			public double z;
			public static Point3D operator-(Point3D p0, Point3D p1) {
				Point3D res;
				res.x = p0.x - p1.x;
				res.y = p0.y - p1.y;
				res.z = p0.z - p1.z;
				return res;
			}
			public bool Null() {
				return (x == 0.0 && y == 0.0 && z == 0.0);
			}
		}
		
		/// <summary>
		/// A face frame: p0 is its origin, and p1-p0 and p2-p0 are its X and Y edges. ternSx
		/// negates the normal, making the frame left-handed. BuildDisplayLists sets enabled when
		/// any operation drew on the face, and SetFaceVisibility can change it.
		/// </summary>
		public class Face {
			public Point3D p0;
			public Point3D p1;
			public Point3D p2;
			public bool ternSx;
			public bool enabled;
		}
		
		public enum AlignmentType {
			None, Up, Down, Left, Right, Front, Back
		}
		
		/// <summary>
		/// Chooses which group of per-face lists an operation is compiled into, and which of
		/// showDrill, showMill and showSaw hides it.
		/// </summary>
		public enum WorkType {
			DRILL, MILL, SAW
		}
		
		public enum ToolCorrType {
			None, Sx, Dx
		}
		
		/// <summary>
		/// Drawing style passed to every Draw. Each override handles only some styles and emits
		/// nothing for the rest. For example, Linear ignores MILLING_END and MILLING_RADS, and
		/// ArcXY ignores both PROFILES styles.
		/// </summary>
		public enum DrawType {
			PROFILES, PROFILES_RADS, MILLING, MILLING_RADS, MILLING_END
		}
		
		/// <summary>
		/// AddArc maps XY to ArcXY and both XZ and YZ to ArcZ.
		/// </summary>
		public enum ArcPlane {
			XY, XZ, YZ
		}
		
		/// <summary>
		/// Typed wrapper over a Hashtable keyed by uint. Add throws on a duplicate key. The indexer
		/// returns null for a missing key, so every operation's face must be added with AddFace
		/// before the operation is added or drawn.
		/// </summary>
		class FacesHashtable {
			System.Collections.Hashtable hash;
			
			public FacesHashtable() {
				hash = new System.Collections.Hashtable();
			}
			
			/// <summary>
			/// The size is only an initial capacity; the table grows beyond it.
			/// </summary>
			public FacesHashtable(int size) {
				hash = new System.Collections.Hashtable(size);
			}
			
			/// <summary>
			/// Keys are stored boxed as uint, so lookups must also use uint; a boxed int with the
			/// same value is a different key.
			/// </summary>
			public void Add(uint key, Face face) {
				hash.Add(key, face);
			}
			
			public void Clear() {
				hash.Clear();
			}
			
			public bool ContainsKey(uint key) {
				return hash.ContainsKey(key);
			}
			
			public Face this[uint key] {
				get {
					return (Face)hash[key];
				}
				set {
					hash[key] = value;
				}
			}
			
			/// <summary>
			/// Hashtable key order is unspecified, so faces are compiled and drawn in no particular
			/// order.
			/// </summary>
			public System.Collections.ICollection Keys {
				get {
					return hash.Keys;
				}
			}
		}
		
		/// <summary>
		/// List that numbers its operations. Add sets id to the new index, which is the name loaded
		/// for GL picking and the index MouseUp uses to find the hit. The indexer setter does not
		/// renumber, so only Add keeps id and index equal.
		/// </summary>
		class LavArray {
			System.Collections.ArrayList arr;
			public LavArray() {
				arr = new System.Collections.ArrayList();
			}
			
			public void Add(Lavorazione lav) {
				lav.id = arr.Count;
				arr.Add(lav);
			}
			
			public void Clear() {
				arr.Clear();
			}
			
			public Lavorazione this[int idx] {
				get {
					return (Lavorazione)arr[idx];
				}
				set {
					arr[idx] = value;
				}
			}
			
			public int Length {
				get {
					return arr.Count;
				}
			}
		}
		
		/// <summary>
		/// Base of every operation. face selects the face frame it is drawn in, and pk and sk are
		/// passed back through the info event. tool appears as T= only when non-zero, and type
		/// picks the per-face list group.
		/// </summary>
		public abstract class Lavorazione {
			public uint face;
			public int pk;
			public int sk;
			public int tool;
			public bool selected;
			public int id;
			public WorkType type;
			
			/// <summary>
			/// Loads id as the current GL selection name so picking can tell operations apart.
			/// prevLav and nextLav are the neighbours in lav, or the operation itself at either end
			/// of the list. Linear calls this only for a segment of non-zero length.
			/// </summary>
			public virtual void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				OpenGL.glLoadName((uint)id);
			}
			
			/// <summary>
			/// Reports a fixed type code per class, the face, and a readable parameter string built
			/// with dFormat.
			/// </summary>
			public abstract void GetInfo(out int typeCode, out uint face, out string info);
		}
		
		/// <summary>
		/// center lies on the face, depth is the signed Z of the bottom (negative below the
		/// surface), and segments is the number of sides of the polygon drawn for the circle.
		/// </summary>
		public abstract class DrillBase: Lavorazione {
			public Point center;
			public double radius;
			public double depth;
			public int segments;
		}
		
		public class Drill: DrillBase {
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				base.Draw(prevLav, nextLav, draw, select);
				switch (draw) {
				  case DrawType.PROFILES:
				    // With select true, the caller has already set the selection colour, so the
				    // drill colour is not applied over it.
				    if (!select) glColor(drillProfileColor);
				    // In memoryOptimize mode, the unit list (radius 1, bottom at -1) is translated
				    // and then scaled by radius in X and Y and by -depth in Z. For example, depth
				    // -8 gives a Z scale of 8, taking the unit bottom to -8. BuildDrillDisplayList
				    // compiles that list for each segment count a Drill uses.
				    if (!memoryOptimize)
                                      DrawDrill(draw, center.x, center.y, depth, radius, 0.0, segments);
				    else {
                                      OpenGL.glPushMatrix();
                                      OpenGL.glTranslated(center.x, center.y, 0.0);
                                      OpenGL.glScaled(radius, radius, -depth);
				      OpenGL.glCallList(DRILL_DISPLAYLIST_BASE+(uint)segments);
                                      OpenGL.glPopMatrix();
                                    }
				    break;

				  // In the path styles a drill is shown as its full outline, always drawn inline.
				  case DrawType.MILLING:
				  case DrawType.MILLING_END:
				    if (!select) glColor(drillProfileColor);
				    DrawDrill(DrawType.PROFILES, center.x, center.y, depth, radius, 0.0, segments);
				    break;
				}
			}
			public override void GetInfo(out int typeCode, out uint face, out string info) {
				typeCode = 2001;
				face = this.face;
				info = "X="+dFormat(center.x)+", Y="+dFormat(center.y)+", Z="+dFormat(depth)+", D="+dFormat(radius*2)+(tool == 0 ? "" : ", T="+tool);
			}
		}
		
		/// <summary>
		/// Drawn like Drill, in drillWithDumpProfileColor, and reported with its own type code.
		/// </summary>
		public class DrillWithDump: DrillBase {
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				base.Draw(prevLav, nextLav, draw, select);
				switch (draw) {
				  case DrawType.PROFILES:
				    if (!select) glColor(drillWithDumpProfileColor);
				    if (!memoryOptimize)
				      DrawDrill(draw, center.x, center.y, depth, radius, 0.0, segments);
				    else {
				      OpenGL.glPushMatrix();
                                      OpenGL.glTranslated(center.x, center.y, 0.0);
                                      OpenGL.glScaled(radius, radius, -depth);
				      OpenGL.glCallList(DRILL_DISPLAYLIST_BASE+(uint)segments);
				      OpenGL.glPopMatrix();
				    }
				    break;

				  case DrawType.MILLING:
				  case DrawType.MILLING_END:
				    if (!select) glColor(drillWithDumpProfileColor);
				    DrawDrill(DrawType.PROFILES, center.x, center.y, depth, radius, 0.0, segments);
				    break;
				}
			}
			public override void GetInfo(out int typeCode, out uint face, out string info) {
				typeCode = 2002;
				face = this.face;
				info = "X="+dFormat(center.x)+", Y="+dFormat(center.y)+", Z="+dFormat(depth)+", D="+dFormat(radius*2)+(tool == 0 ? "" : ", T="+tool);
			}
		}
		
		/// <summary>
		/// A drill outline rotated about the vertical by alpha, which is the angle of the polygon's
		/// first vertex. Inline it goes to DrawDrill; when the unit list is replayed it becomes
		/// glRotated in degrees. Draw ignores the style, so the same outline appears in every list
		/// of its group.
		/// </summary>
		public class SetMill: DrillBase {
			public double alpha;
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				base.Draw(prevLav, nextLav, draw, select);
				if (!select) glColor(drillProfileColor);
				if (!memoryOptimize)
                                  DrawDrill(DrawType.PROFILES, center.x, center.y, depth, radius, alpha, segments);
                                else {
                                  OpenGL.glPushMatrix();
                                  OpenGL.glTranslated(center.x, center.y, 0.0);
                                  OpenGL.glRotated((alpha*180/System.Math.PI), 0.0, 0.0, 1.0);
                                  OpenGL.glScaled(radius, radius, -depth);
				  OpenGL.glCallList(DRILL_DISPLAYLIST_BASE+(uint)segments);
				  OpenGL.glPopMatrix();
                                }
			}
			public override void GetInfo(out int typeCode, out uint face, out string info) {
				typeCode = 2003;
				face = this.face;
				info = "X="+dFormat(center.x)+", Y="+dFormat(center.y)+", Z="+dFormat(depth)+", D="+dFormat(radius*2)+(tool == 0 ? "" : ", T="+tool);
			}
		}
		
		/// <summary>
		/// Drill outline for a tilted tool. alpha and beta are converted into face coordinates by
		/// SetAlphaBeta, gamma rotates the polygon, and DrawDrillAB maps each vertex through
		/// orientSeg so the bottom follows the tilted axis. Like SetMill, it draws the profile
		/// whatever the style.
		/// </summary>
		public class SetMillAB: DrillBase {
			public double alpha;
			public double beta;
			public double gamma;
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				base.Draw(prevLav, nextLav, draw, select);
				if (!select) glColor(millABProfileColor);
				DrawDrillAB(DrawType.PROFILES, center.x, center.y, depth, radius, alpha, beta, gamma, segments);
			}
			public override void GetInfo(out int typeCode, out uint face, out string info) {
				typeCode = 2004;
				face = this.face;
				info = "X="+dFormat(center.x)+", Y="+dFormat(center.y)+", Z="+dFormat(depth)+", D="+dFormat(radius*2)+", Alpha="+dFormat(alpha*180/System.Math.PI)+", Beta="+dFormat(beta*180/System.Math.PI)+(tool == 0 ? "" : ", T="+tool);
			}
			/// <summary>
			/// Must be given the operation's own face, since the angles are converted into that
			/// face's frame.
			/// </summary>
			public void SetAlphaBeta(Face face, double alpha, double beta) {
				ConvAlphaBetaToFace(face, ref alpha, ref beta);
				this.alpha = alpha;
				this.beta = beta;
			}
		}
		
		/// <summary>
		/// Common data of path segments. p0 and p1 are the ends with depths, millRad is the tool
		/// radius, and alpha and beta are the tilt in face coordinates. initial and final mark the
		/// first and last segment of a path. segments sets the sides used for end caps.
		/// </summary>
		public abstract class Fresatura: Lavorazione {
			public double millRad;
			public double alpha;
			public double beta;
			public PointDepth p0;
			public bool initial;
			public PointDepth p1;
			public bool final;
			public int segments;
			public void SetAlphaBeta(Face face, double alpha, double beta) {
				ConvAlphaBetaToFace(face, ref alpha, ref beta);
				this.alpha = alpha;
				this.beta = beta;
			}
		}
		
		public class Linear: Fresatura {
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				// A zero-length segment draws nothing and does not even load its pick name.
				if (p0 != p1) {
					base.Draw(prevLav, nextLav, draw, select);
					Point p0n, p1n, cnl, cnr;
					double pp0_x, pp0_y;
					Point3D pp0, pp1, p0p, p1p;
					int tipo;
					// ang is the travel direction. (ad_x, ad_y) = millRad·(sin, cos) gives the
					// left offset (-ad_x, +ad_y) and the right offset (+ad_x, -ad_y). For example,
					// travel along +X with millRad 3 gives left (0,3) and right (0,-3).
					double ang = System.Math.Atan2(p1.y-p0.y, p1.x-p0.x);
					double ad_x = System.Math.Sin(ang)*millRad;
					double ad_y = System.Math.Cos(ang)*millRad;
					// The start corners default to plain perpendicular offsets; a join with the
					// previous segment may replace them below.
					p0n.x = p0.x-ad_x;
					p0n.y = p0.y+ad_y;
					p1n.x = p0.x+ad_x;
					p1n.y = p0.y-ad_y;
					switch (draw) {
					  // Draws the path on the surface, the same path at depth carried along the
					  // tilted axis, and connectors between the two at each end. When both ends
					  // are above the surface, the lines use movementColor under a pushed
					  // attribute, so the path colour returns afterwards.
					  case DrawType.MILLING:
					    if (!select) glColor(millProfileColor);
					    if (p0.depth > 0 && p1.depth > 0) {
					      OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
					      if (!select) glColor(movementColor);
					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(p0.x, p0.y, 0.0);
					      OpenGL.glVertex3d(p1.x, p1.y, 0.0);
					      OpenGL.glEnd();
					      OpenGL.glPopAttrib();
					    } else {
					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(p0.x, p0.y, 0.0);
					      OpenGL.glVertex3d(p1.x, p1.y, 0.0);
					      OpenGL.glEnd();
					    }
					    // Only the depth outputs are used: pp0_x and pp0_y receive the surface
					    // point and are overwritten by the second call.
					    orientSeg(p0.x, p0.y, 0.0, alpha, beta, p0.x, p0.y, p0.depth, out pp0_x, out pp0_y, out pp0.x, out pp0.y, out pp0.z);
					    orientSeg(p1.x, p1.y, 0.0, alpha, beta, p1.x, p1.y, p1.depth, out pp0_x, out pp0_y, out pp1.x, out pp1.y, out pp1.z);
					    if (p0.depth > 0 && p1.depth > 0) {
					      OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
					      if (!select) glColor(movementColor);
					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(pp0.x, pp0.y, pp0.z);
					      OpenGL.glVertex3d(pp1.x, pp1.y, pp1.z);
					      OpenGL.glEnd();
					      OpenGL.glPopAttrib();
					    } else {
					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(pp0.x, pp0.y, pp0.z);
					      OpenGL.glVertex3d(pp1.x, pp1.y, pp1.z);
					      OpenGL.glEnd();
					    }
					    if (p0.depth > 0 && p1.depth > 0) {
					      OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
					      if (!select) glColor(movementColor);
					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(p0.x,  p0.y,  0.0);
					      OpenGL.glVertex3d(pp0.x, pp0.y, pp0.z);
					      OpenGL.glEnd();

					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(p1.x,  p1.y,  0.0);
					      OpenGL.glVertex3d(pp1.x, pp1.y, pp1.z);
					      OpenGL.glEnd();
					      OpenGL.glPopAttrib();
					    } else {
					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(p0.x,  p0.y,  0.0);
					      OpenGL.glVertex3d(pp0.x, pp0.y, pp0.z);
					      OpenGL.glEnd();

					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(p1.x,  p1.y,  0.0);
					      OpenGL.glVertex3d(pp1.x, pp1.y, pp1.z);
					      OpenGL.glEnd();
					    }
					    break;

					  case DrawType.PROFILES:
					  case DrawType.PROFILES_RADS:
					    
					    // A segment that is neither the first of its path nor the first in the
					    // list tries to join its start corners to the previous operation. prevLav
					    // is the operation itself only at index 0.
					    if (!initial && (Object)this != prevLav) {
					      // A segment that starts above the surface and ends at or below it draws
					      // a tilted tool outline at p1 instead of joining.
					      if (p0.depth > 0.0 && p1.depth <= 0.0) {
						DrawDrillAB(draw, p1.x, p1.y, p1.depth, millRad, alpha, beta, 0.0, segments);
					      } else {
						// The previous operation's kind is chosen by comparing its full type name
						// as a string. A name that matches no case leaves the plain offsets.
						// Linear and ArcZ predecessors are both treated as a straight line from
						// their p0 to this p0.
						switch (prevLav.GetType().ToString()) {
						  case "Evo3D.Evo3DModel+Linear":
						  case "Evo3D.Evo3DModel+ArcZ":
						    Point pPL0, pPL1;
						    pPL0.x  = ((Fresatura)prevLav).p0.x;
						    pPL0.y  = ((Fresatura)prevLav).p0.y;
						    pPL1.x  = p0.x;
						    pPL1.y  = p0.y;
						    Point pCL1;
						    pCL1.x  = p1.x;
						    pCL1.y  = p1.y;
						    // Corner on the +millRad side between the previous segment and this
						    // one. It is kept only for INTERSEZIONE or RACCORDO, and only if it
						    // differs from the previous start pPL0; otherwise the plain offset is
						    // restored. The -millRad call does the same for the other side.
						    tipo = CorRadiusLinLin(millRad, pPL0, pPL1, pCL1, out p0n);
						    if (!((tipo == INTERSEZIONE || tipo == RACCORDO) && p0n != pPL0)) {
						      p0n.x = p0.x-ad_x;
						      p0n.y = p0.y+ad_y;
						    } 
						    tipo = CorRadiusLinLin(-millRad, pPL0, pPL1, pCL1, out p1n);
						    if (!((tipo == INTERSEZIONE || tipo == RACCORDO) && p1n != pPL0)) {
						      p1n.x = p0.x+ad_x;
						      p1n.y = p0.y-ad_y;
						    }
						    break;
						    
						  // An arc predecessor passes its start, centre and direction, so the
						  // corner routine works with the arc rather than its chord.
						  case "Evo3D.Evo3DModel+ArcXY":
						    Point pPA0, pPAc0, pPA1;
						    pPA0.x = ((ArcXY)prevLav).p0.x;
						    pPA0.y = ((ArcXY)prevLav).p0.y;
						    pPAc0.x = ((ArcXY)prevLav).center.x;
						    pPAc0.y = ((ArcXY)prevLav).center.y;
						    pPA1.x  = p0.x;
						    pPA1.y  = p0.y;
						    Point pCL0;
						    pCL0.x  = p1.x;
						    pCL0.y  = p1.y;
						    tipo = CorRadiusArcLin(millRad, pPA0, pPA1, pPAc0, ((ArcXY)prevLav).ccw, pCL0, out p0n);
						    if (!((tipo == INTERSEZIONE || tipo == RACCORDO) && p0n != pPA0)) {
						      p0n.x = p0.x-ad_x;
						      p0n.y = p0.y+ad_y;
						    }
						    tipo = CorRadiusArcLin(-millRad, pPA0, pPA1, pPAc0, ((ArcXY)prevLav).ccw, pCL0, out p1n);
						    if (!((tipo == INTERSEZIONE || tipo == RACCORDO) && p1n != pPA0)) {
						      p1n.x = p0.x+ad_x;
						      p1n.y = p0.y-ad_y;
						    }
						    break;
						    
						}
					      }
					    }
					    
					    // The end corners default to plain offsets at p1; the join toward the next
					    // segment below may replace them.
					    cnl.x = p1.x-ad_x;
					    cnl.y = p1.y+ad_y;
					    cnr.x = p1.x+ad_x;
					    cnr.y = p1.y-ad_y;
					    // Three end cases. A segment rising from at or below the surface to above
					    // it draws an upright drill outline at p0. The last segment of a path, or
					    // of the list, gets a half-circle cap around p1 from ang-90° to ang+90°,
					    // unless the previous operation is a saw. Any other segment joins toward
					    // the next one.
					    if (p0.depth <= 0.0 && p1.depth > 0.0) {
					      // Profondita da 0 a 1 (positiva)
  					      DrawDrill(draw, p0.x, p0.y, p0.depth, millRad, 0.0, segments);
					    } else if (final || (Object)this == nextLav) {
					      // Finalne o ultima
					      switch (prevLav.GetType().ToString()) {
					      	case "Evo3D.Evo3DModel+SetSaw":
					      	  break;
					      	default:  
						  DrawArcCorrXY(draw, p1.x, p1.y, millRad, p1.depth, p1.depth,
						    ang-System.Math.PI/2, ang+System.Math.PI/2, alpha, beta, segments, true);
					      	  break;
					      }
					      
					    } else {
					      // Successiva
					      switch (nextLav.GetType().ToString()) {
						// Corner toward the next straight element on each side. If the routine
						// returns p1 itself, the plain offset is used. For RACCORDO the plain
						// offset is kept and an arc of radius millRad is drawn around p1 to fill
						// the corner. For INTERSEZIONE the returned point is the corner.
						case "Evo3D.Evo3DModel+Linear": 
						case "Evo3D.Evo3DModel+ArcZ":
						  Point cLa0, cLa1, cLa2;
						  cLa0.x = p0.x;
						  cLa0.y = p0.y;
						  cLa1.x = p1.x;
						  cLa1.y = p1.y;
						  cLa2.x = ((Fresatura)nextLav).p1.x;
						  cLa2.y = ((Fresatura)nextLav).p1.y;
						  tipo = CorRadiusLinLin(millRad, cLa0, cLa1, cLa2, out cnl);
						  if (cnl == cLa1) {
						    cnl.x = p1.x-ad_x;
						    cnl.y = p1.y+ad_y;
						  }
						  switch (tipo) {
						    case RACCORDO:
						      cnl.x = p1.x-ad_x;
						      cnl.y = p1.y+ad_y;
						      // The fill arc runs from the next segment's left-offset direction to
						      // this one's. For example, this segment along +X (ang 0) and the
						      // next along -Y (a1 = -PI/2) give an arc from 0 to PI/2.
						      double a1 = System.Math.Atan2(cLa2.y-cLa1.y, cLa2.x-cLa1.x);
						      DrawArcCorrXY(draw, p1.x, p1.y, millRad, p1.depth, p1.depth,
								    a1+System.Math.PI/2, ang+System.Math.PI/2, alpha, beta, segments, true);
						      break;
						      
						    case INTERSEZIONE:
						      break;
						  }
						  tipo = CorRadiusLinLin(-millRad, cLa0, cLa1, cLa2, out cnr);
						  if (cnr == cLa1) {
						    cnr.x = p1.x+ad_x;
						    cnr.y = p1.y-ad_y;
						  } 
						  switch (tipo) {
						    case RACCORDO:
						      cnr.x = p1.x+ad_x;
						      cnr.y = p1.y-ad_y;
						      // On the right side the arc runs from this segment's right-offset
						      // direction (ang-90°) to the next segment's (a1-90°).
						      double a1 = System.Math.Atan2(cLa2.y-cLa1.y, cLa2.x-cLa1.x);
						      DrawArcCorrXY(draw, p1.x, p1.y, millRad, p1.depth, p1.depth,
								    ang-System.Math.PI/2, a1-System.Math.PI/2, alpha, beta, segments, true);
						      break;
						      
						    case INTERSEZIONE:
						      break;
						  }
						  break;
						  
						// Same join toward a following arc. a2 is the radius direction at p1. A
						// clockwise arc has its left offset pointing away from the centre (a2),
						// while a counter-clockwise arc has its centre on its left, so the left
						// offset points toward it (a2-PI).
						case "Evo3D.Evo3DModel+ArcXY":
						  Point cCa0, cCa1, cCa2, cCac1;
						  cCa0.x  = p0.x;
						  cCa0.y  = p0.y;
						  cCa1.x  = p1.x;
						  cCa1.y  = p1.y;
						  cCac1.x = ((ArcXY)nextLav).center.x;
						  cCac1.y = ((ArcXY)nextLav).center.y;
						  cCa2.x  = ((ArcXY)nextLav).p1.x;
						  cCa2.y  = ((ArcXY)nextLav).p1.y;
						  tipo = CorRadiusLinArc(millRad, cCa0, cCa1, cCa2, cCac1, ((ArcXY)nextLav).ccw, out cnl);
						  if (cnl == cCa1) {
						    cnl.x = p1.x-ad_x;
						    cnl.y = p1.y+ad_y;
						  }
						  switch (tipo) {
						    case RACCORDO:
						      cnl.x = p1.x-ad_x;
						      cnl.y = p1.y+ad_y;
						      // For example, with the arc centre directly below p1, a2 is PI/2. A
						      // clockwise arc's fill then starts at PI/2, and a counter-clockwise
						      // arc's at -PI/2.
						      double a2 = System.Math.Atan2(cCa1.y-cCac1.y, cCa1.x-cCac1.x);
						      DrawArcCorrXY(draw, p1.x, p1.y, millRad, p1.depth, p1.depth,
								    ((ArcXY)nextLav).ccw ? a2-System.Math.PI : a2, ang+System.Math.PI/2, alpha, beta, segments, true);
						      break;
						      
						    case INTERSEZIONE:
						      break;
						  }
						  tipo = CorRadiusLinArc(-millRad, cCa0, cCa1, cCa2, cCac1, ((ArcXY)nextLav).ccw, out cnr);
						  if (cnr == cCa1) {
						    cnr.x = p1.x+ad_x;
						    cnr.y = p1.y-ad_y;
						  } 
						  switch (tipo) {
						    case RACCORDO:
						      cnr.x = p1.x+ad_x;
						      cnr.y = p1.y-ad_y;
						      // Mirror of the left side: the right offset is toward the centre
						      // (a2+PI) for a clockwise arc and away from it (a2) for a
						      // counter-clockwise one.
						      double a2 = System.Math.Atan2(cCa1.y-cCac1.y, cCa1.x-cCac1.x);
						      DrawArcCorrXY(draw, p1.x, p1.y, millRad, p1.depth, p1.depth,
								    ang-System.Math.PI/2, ((ArcXY)nextLav).ccw ? a2 : a2+System.Math.PI, alpha, beta, segments, true);
						      break;
						      
						    case INTERSEZIONE:
						      break;
						  }
						  break;
							  
					      }
					    }
					    // Side walls are drawn only for PROFILES, and only when both ends are at
					    // or below the surface. Each corner is replaced in place by its surface
					    // point on the tilted tool's ellipse around its end, and its bottom point
					    // goes to depth. The bottom edges are added only if an end is strictly
					    // below the surface.
					    if (draw == DrawType.PROFILES && p0.depth <= 0.0 && p1.depth <= 0.0) {
					      orientSeg(p0.x, p0.y, millRad, alpha, beta, p0n.x, p0n.y, p0.depth, out p0n.x, out p0n.y, out pp0.x, out pp0.y, out pp0.z);
					      orientSeg(p0.x, p0.y, millRad, alpha, beta, p1n.x, p1n.y, p0.depth, out p1n.x, out p1n.y, out pp1.x, out pp1.y, out pp1.z);
					      orientSeg(p1.x, p1.y, millRad, alpha, beta, cnl.x, cnl.y, p1.depth, out cnl.x, out cnl.y, out p0p.x, out p0p.y, out p0p.z);
					      orientSeg(p1.x, p1.y, millRad, alpha, beta, cnr.x, cnr.y, p1.depth, out cnr.x, out cnr.y, out p1p.x, out p1p.y, out p1p.z);
					      OpenGL.glBegin(OpenGL.GL_LINES);
					      OpenGL.glVertex3d(p0n.x, p0n.y, 0.0);
					      OpenGL.glVertex3d(cnl.x, cnl.y, 0.0);
					      OpenGL.glVertex3d(p1n.x, p1n.y, 0.0);
					      OpenGL.glVertex3d(cnr.x, cnr.y, 0.0);
					      if (p0.depth < 0.0 || p1.depth < 0.0) {
						OpenGL.glVertex3d(pp0.x, pp0.y, pp0.z);
						OpenGL.glVertex3d(p0p.x, p0p.y, p0p.z);
						OpenGL.glVertex3d(pp1.x, pp1.y, pp1.z);
						OpenGL.glVertex3d(p1p.x, p1p.y, p1p.z);
					      }
					      OpenGL.glEnd();
					    }
					    break;
					}
				}
			}
			public override void GetInfo(out int typeCode, out uint face, out string info) {
				typeCode = 2005;
				face = this.face;
				info = "Xi="+dFormat(p0.x)+", Yi="+dFormat(p0.y)+", Zi="+dFormat(p0.depth)+", Xf="+dFormat(p1.x)+", Yf="+dFormat(p1.y)+", Zf="+dFormat(p1.depth)+", D="+dFormat(millRad*2)+", Alpha="+dFormat(alpha*180/System.Math.PI)+", Beta="+dFormat(beta*180/System.Math.PI)+(tool == 0 ? "" : ", T="+tool);
			}
		}
		
		/// <summary>
		/// Arc segment from p0 to p1 around center with radius radius. ccw gives the direction,
		/// arcSegments the sampling of the arc, and segments the end caps. Both arc kinds report
		/// the same type code.
		/// </summary>
		public abstract class Arc: Fresatura {
			public bool ccw;
			public PointDepth center;
			public double radius;
			public int arcSegments;
			
			public override void GetInfo(out int typeCode, out uint face, out string info) {
				typeCode = 2006;
				face = this.face;
				info = "Xi="+dFormat(p0.x)+", Yi="+dFormat(p0.y)+", Zi="+dFormat(p0.depth)+", Xf="+dFormat(p1.x)+", Yf="+dFormat(p1.y)+", Zf="+dFormat(p1.depth)+", Xc="+dFormat(center.x)+", Yc="+dFormat(center.y)+", Zc="+dFormat(center.depth)+", R="+dFormat(radius)+(ccw ? ", CCW" : ", CW")+", D="+dFormat(millRad*2)+", Alpha="+dFormat(alpha*180/System.Math.PI)+", Beta="+dFormat(beta*180/System.Math.PI)+(tool == 0 ? "" : ", T="+tool);
			}
		}
		
		/// <summary>
		/// Arc in the face plane. It draws the path styles and radius lines, but nothing for the
		/// PROFILES styles.
		/// </summary>
		public class ArcXY: Arc {
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				base.Draw(prevLav, nextLav, draw, select);
				// Start and end angles around the centre. A clockwise arc is drawn by swapping its
				// ends, because DrawArcXY always sweeps counter-clockwise from its first angle to
				// its second.
				double ap0 = System.Math.Atan2(p0.y-center.y, p0.x-center.x);
				double ap1 = System.Math.Atan2(p1.y-center.y, p1.x-center.x);
				double p0x_1, p0y_1;
				Point3D p0x_2;
				double p1x_1, p1y_1;
				Point3D p1x_2;
				switch (draw) {
				  case DrawType.MILLING:
				  case DrawType.MILLING_END:
				    if (!select) glColor(millProfileColor);
				    // An arc wholly above the surface is drawn in selectionColor when selected,
				    // else movementColor, under a pushed attribute. Otherwise it falls through to
				    // the MILLING_RADS code in the current colour.
				    if (p0.depth > 0 && p1.depth > 0) {
				      OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
				      if (selected) glColor(selectionColor); else glColor(movementColor);
				      orientSeg(p0.x, p0.y, 0.0, alpha, beta, p0.x, p0.y, p0.depth, out p0x_1, out p0y_1, out p0x_2.x, out p0x_2.y, out p0x_2.z);
				      orientSeg(p1.x, p1.y, 0.0, alpha, beta, p1.x, p1.y, p1.depth, out p1x_1, out p1y_1, out p1x_2.x, out p1x_2.y, out p1x_2.z);
				      OpenGL.glBegin(OpenGL.GL_LINES);
				      OpenGL.glVertex3d(p0.x,  p0.y,  0.0);
				      OpenGL.glVertex3d(p0x_2.x, p0x_2.y, p0x_2.z);
				      OpenGL.glEnd();
				      OpenGL.glBegin(OpenGL.GL_LINES);
				      OpenGL.glVertex3d(p1.x,  p1.y,  0.0);
				      OpenGL.glVertex3d(p1x_2.x, p1x_2.y, p1x_2.z);
				      OpenGL.glEnd();
				      // millRad is passed as 0, so samples lie on the path itself rather than
				      // offset by the tool radius.
				      if (ccw) DrawArcXY(draw, center.x, center.y, radius, p0.depth, p1.depth, ap0, ap1, 0.0, alpha, beta, arcSegments, false, false);
				      else     DrawArcXY(draw, center.x, center.y, radius, p1.depth, p0.depth, ap1, ap0, 0.0, alpha, beta, arcSegments, false, false);
				      OpenGL.glPopAttrib();
				    } else goto case DrawType.MILLING_RADS;
				    break;
				    
				  // Also reached by the goto from MILLING and MILLING_END. draw keeps its original
				  // value then, so DrawArcXY draws the surface path or the depth path rather than
				  // radii.
				  case DrawType.MILLING_RADS:
				    orientSeg(p0.x, p0.y, 0.0, alpha, beta, p0.x, p0.y, p0.depth, out p0x_1, out p0y_1, out p0x_2.x, out p0x_2.y, out p0x_2.z);
				    orientSeg(p1.x, p1.y, 0.0, alpha, beta, p1.x, p1.y, p1.depth, out p1x_1, out p1y_1, out p1x_2.x, out p1x_2.y, out p1x_2.z);
				    OpenGL.glBegin(OpenGL.GL_LINES);
				    OpenGL.glVertex3d(p0.x,  p0.y,  0.0);
				    OpenGL.glVertex3d(p0x_2.x, p0x_2.y, p0x_2.z);
				    OpenGL.glEnd();
				    OpenGL.glBegin(OpenGL.GL_LINES);
				    OpenGL.glVertex3d(p1.x,  p1.y,  0.0);
				    OpenGL.glVertex3d(p1x_2.x, p1x_2.y, p1x_2.z);
				    OpenGL.glEnd();
				    if (ccw) DrawArcXY(draw, center.x, center.y, radius, p0.depth, p1.depth, ap0, ap1, 0.0, alpha, beta, arcSegments, false, false);
				    else     DrawArcXY(draw, center.x, center.y, radius, p1.depth, p0.depth, ap1, ap0, 0.0, alpha, beta, arcSegments, false, false);
				    break;
				}
			}
		}
		
		/// <summary>
		/// Arc in a vertical plane through p0 and p1. ccw is passed unchanged when the chord runs
		/// exactly along +X or +Y and inverted otherwise. For example, p0=(0,0) to p1=(10,0) keeps
		/// it, while p1=(-10,0) inverts it.
		/// </summary>
		public class ArcZ: Arc {
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				base.Draw(prevLav, nextLav, draw, select);
				double p0x_1, p0y_1;
				Point3D p0x_2;
				double p1x_1, p1y_1;
				Point3D p1x_2;
				switch (draw) {
				  case DrawType.MILLING:
				  case DrawType.MILLING_RADS:
				  case DrawType.MILLING_END:
				    if (!select) glColor(millProfileColor);
				    orientSeg(p0.x, p0.y, 0.0, alpha, beta, p0.x, p0.y, p0.depth, out p0x_1, out p0y_1, out p0x_2.x, out p0x_2.y, out p0x_2.z);
				    orientSeg(p1.x, p1.y, 0.0, alpha, beta, p1.x, p1.y, p1.depth, out p1x_1, out p1y_1, out p1x_2.x, out p1x_2.y, out p1x_2.z);
				    OpenGL.glBegin(OpenGL.GL_LINES);
				    OpenGL.glVertex3d(p0.x,  p0.y,  0.0);
				    OpenGL.glVertex3d(p0x_2.x, p0x_2.y, p0x_2.z);
				    OpenGL.glEnd();
				    OpenGL.glBegin(OpenGL.GL_LINES);
				    OpenGL.glVertex3d(p1.x,  p1.y,  0.0);
				    OpenGL.glVertex3d(p1x_2.x, p1x_2.y, p1x_2.z);
				    OpenGL.glEnd();
				    // In the path styles the arc is drawn without side walls, after the connectors
				    // from each surface end to its tilted depth point.
				    DrawArcZ(draw, p0.x, p0.y, p0.depth, p1.x, p1.y, p1.depth, center.x, center.y, center.depth, ((p0.y == p1.y && p1.x > p0.x) || (p0.x == p1.x && p1.y > p0.y)) ? ccw : !ccw, millRad, alpha, beta, arcSegments, false);
				    break;
				    
				  // The outline is drawn with side walls, then capped at p1 with a half circle of
				  // radius millRad facing along the chord.
				  case DrawType.PROFILES:
				  case DrawType.PROFILES_RADS:
				    DrawArcZ(draw, p0.x, p0.y, p0.depth, p1.x, p1.y, p1.depth, center.x, center.y, center.depth, ((p0.y == p1.y && p1.x > p0.x) || (p0.x == p1.x && p1.y > p0.y)) ? ccw : !ccw, millRad, alpha, beta, arcSegments, true);
				    
				    double ap1 = System.Math.Atan2(p1.y-p0.y, p1.x-p0.x);
				    DrawArcCorrXY(draw, p1.x, p1.y, millRad, p1.depth, p1.depth, ap1-System.Math.PI/2, ap1+System.Math.PI/2, alpha, beta, segments, true);
				    break;
				}
			}
		}
		
		/// <summary>
		/// Saw cut from center to p1, both at depth center.depth, which is the lowest point of a
		/// blade of radius radius. Its walls lie width either side of the cut line. alpha is the
		/// cut direction: the surface ends d1 and d2 lie behind center and beyond p1 along it.
		/// </summary>
		public class SetSaw: Lavorazione {
			public PointDepth center;
			public PointDepth p1;
			public double width;
			public double radius;
			public double alpha;
			public double beta;
			public ToolCorrType correction;
			public bool calcoloCorda;
			public int arcSegments;
			public override void Draw(Lavorazione prevLav, Lavorazione nextLav, DrawType draw, bool select) {
				base.Draw(prevLav, nextLav, draw, select);
				// alpha+PI/2 is passed as the tilt azimuth and ap2 as the tilt, so the blade leans
				// across the cut. beta PI/2 gives ap2 0, an upright blade.
				double ap2 = beta-System.Math.PI/2;
				double d1y;
				// The half chord the blade leaves on the surface. It is used only when
				// the blade crosses the surface. Otherwise the full radius is used, and the cut ends are
				// drawn at center.depth + radius.
				double d1yy = System.Math.Pow(radius, 2)-System.Math.Pow((center.depth+radius), 2);
				PointDepth d1, d2;
				// For example, radius 100 and center.depth -20 put the blade centre at 80, so d1yy
				// = 10000-6400 = 3600 and d1y = 60. With center.depth -250, d1yy is negative, and
				// the ends sit at -150 with d1y 100.
				if (d1yy > 0) {
					d1y = System.Math.Sqrt(d1yy);
					d1.depth = 0.0;
					d2.depth = 0.0;
				} else {
					d1y = radius;
					d1.depth = center.depth+radius;
					d2.depth = center.depth+radius;
				}
				//Calcolo coordinate dell'origine e del punto finale del taglio
				PointDepth center1;
				// The same blade profile repeated at p1, at the same depth.
				center1.x = p1.x;
				center1.y = p1.y;
				center1.depth = center.depth;
				d1.x = center.x + d1y * System.Math.Cos(alpha + System.Math.PI);
				d1.y = center.y + d1y * System.Math.Sin(alpha + System.Math.PI);
				d2.x = p1.x + d1y * System.Math.Cos(alpha);
				d2.y = p1.y + d1y * System.Math.Sin(alpha);
				double ftx;
				double fty;
				double r_x;
				double r_y;
				Point d1d, d2d, center1d, center0d;
				PointDepth c0d, c1d, d1dt, d2dt;
				// MILLING, PROFILES, PROFILES_RADS and any other style return early. MILLING_END
				// and MILLING_RADS fall through to the two blade arcs at the end, which are drawn
				// without sides.
				switch (draw) {
					
					// The cut line on the surface, with a point marking its start.
					case DrawType.MILLING:
						if (!select) glColor(sawProfileColor);
						OpenGL.glBegin(OpenGL.GL_POINTS);
						OpenGL.glVertex3d(center.x, center.y, 0.0);
						OpenGL.glEnd();
						OpenGL.glBegin(OpenGL.GL_LINES);
						OpenGL.glVertex3d(center.x, center.y, 0.0);
						OpenGL.glVertex3d(p1.x, p1.y, 0.0);
						OpenGL.glEnd();
						return;
						
					// Entry and exit blade arcs from each surface end to the bottom point, with
					// sides. Then the straight walls either side of the cut line, both on the
					// surface and at depth through orientSeg.
					case DrawType.PROFILES:
						if (!select) glColor(sawProfileColor);
						DrawArcZ(draw, d1.x, d1.y, d1.depth, center.x, center.y, center.depth, center.x, center.y, center.depth+radius, true, width, alpha+System.Math.PI/2, ap2, arcSegments, true);
						DrawArcZ(draw, center1.x, center1.y, center1.depth, d2.x, d2.y, d2.depth, center1.x, center1.y, center1.depth+radius, true, width, alpha+System.Math.PI/2, ap2, arcSegments, true);
						// dpa is the direction from center to p1. (dpaf1, dpaf) is width times its
						// normal, so each wall sits a full width from the line and the walls are
						// 2·width apart.
						double dpa = System.Math.Atan2(p1.y-center.y, p1.x-center.x);
						double dpaf1 = System.Math.Sin(dpa)*width;
						double dpaf = System.Math.Cos(dpa)*width;
						d1d.x = center.x-dpaf1;
						d1d.y = center.y+dpaf;
						d2d.x = center.x+dpaf1;
						d2d.y = center.y-dpaf;
						center1d.x = center1.x-dpaf1;
						center1d.y = center1.y+dpaf;
						center0d.x = center1.x+dpaf1;
						center0d.y = center1.y-dpaf;
						orientSeg(center.x, center.y, width, alpha+System.Math.PI/2.0, ap2, d1d.x, d1d.y, center.depth, out d1d.x, out d1d.y, out c0d.x, out c0d.y, out c0d.depth);
						orientSeg(center.x, center.y, width, alpha+System.Math.PI/2.0, ap2, d2d.x, d2d.y, center.depth, out d2d.x, out d2d.y, out d1dt.x, out d1dt.y, out d1dt.depth);
						orientSeg(center1.x, center1.y, width, alpha+System.Math.PI/2.0, ap2, center1d.x, center1d.y, center1.depth, out center1d.x, out center1d.y, out c1d.x, out c1d.y, out c1d.depth);
						orientSeg(center1.x, center1.y, width, alpha+System.Math.PI/2.0, ap2, center0d.x, center0d.y, center1.depth, out center0d.x, out center0d.y, out d2dt.x, out d2dt.y, out d2dt.depth);
						OpenGL.glBegin(OpenGL.GL_LINES);
						OpenGL.glVertex3d(d1d.x, d1d.y, 0.0);
						OpenGL.glVertex3d(center1d.x, center1d.y, 0.0);
						OpenGL.glVertex3d(d2d.x, d2d.y, 0.0);
						OpenGL.glVertex3d(center0d.x, center0d.y, 0.0);
						OpenGL.glVertex3d(c0d.x, c0d.y, c0d.depth);
						OpenGL.glVertex3d(c1d.x, c1d.y, c1d.depth);
						OpenGL.glVertex3d(d1dt.x, d1dt.y, d1dt.depth);
						OpenGL.glVertex3d(d2dt.x, d2dt.y, d2dt.depth);
						OpenGL.glEnd();
						return;
						
					case DrawType.PROFILES_RADS:
						DrawArcZ(draw, d1.x, d1.y, 0.0, center.x, center.y, center.depth, center.x, center.y, center.depth+radius, true, width, alpha+System.Math.PI/2, ap2, arcSegments, true);
						DrawArcZ(draw, center1.x, center1.y, center1.depth, d2.x, d2.y, 0.0, center1.x, center1.y, center1.depth+radius, true, width, alpha+System.Math.PI/2, ap2, arcSegments, true);
						return;
						
					// Marks the start point and draws each end's surface point down to its tilted
					// depth point, plus the bottom line between the tilted blade centres at
					// center.depth. It then falls through to the arcs.
					case DrawType.MILLING_END:
						if (!select) glColor(sawProfileColor);
						OpenGL.glBegin(OpenGL.GL_POINTS);
						OpenGL.glVertex3d(d1.x, d1.y, 0.0);
						OpenGL.glEnd();
						orientSeg(center.x, center.y, width, alpha+System.Math.PI/2.0, ap2, center.x, center.y, center.depth, out ftx, out fty, out c0d.x, out c0d.y, out c0d.depth);
						orientSeg(center1.x, center1.y, width, alpha+System.Math.PI/2.0, ap2, center1.x, center1.y, center1.depth, out ftx, out fty, out c1d.x, out c1d.y, out c1d.depth);
						orientSeg(center.x, center.y, width, alpha+System.Math.PI/2, ap2, d1.x, d1.y, d1.depth, out r_x, out r_y, out d1dt.x, out d1dt.y, out d1dt.depth);
						orientSeg(center1.x, center1.y, width, alpha+System.Math.PI/2, ap2, d2.x, d2.y, d2.depth, out r_x, out r_y, out d2dt.x, out d2dt.y, out d2dt.depth);
						OpenGL.glBegin(OpenGL.GL_LINES);
						OpenGL.glVertex3d(d1.x, d1.y, 0.0);
						OpenGL.glVertex3d(d1dt.x, d1dt.y, d1dt.depth);
						OpenGL.glEnd();
						OpenGL.glBegin(OpenGL.GL_LINES);
						OpenGL.glVertex3d(d2.x, d2.y, 0.0);
						OpenGL.glVertex3d(d2dt.x, d2dt.y, d2dt.depth);
						OpenGL.glEnd();
						OpenGL.glBegin(OpenGL.GL_LINES);
						OpenGL.glVertex3d(c0d.x, c0d.y, c0d.depth);
						OpenGL.glVertex3d(c1d.x, c1d.y, c1d.depth);
						OpenGL.glEnd();
						break;
						
					// Only the two blade arcs after the switch are drawn.
					case DrawType.MILLING_RADS:
						break;
						
					default:
						return;
				}
				// Reached only from MILLING_END and MILLING_RADS, which reuse the blade arcs in
				// their own style.
				DrawArcZ(draw, d1.x, d1.y, d1.depth, center.x, center.y, center.depth, center.x, center.y, center.depth+radius, true, width, alpha+System.Math.PI/2, ap2, arcSegments, false);
				DrawArcZ(draw, center1.x, center1.y, center1.depth, d2.x, d2.y, d2.depth, center1.x, center1.y, center1.depth+radius, true, width, alpha+System.Math.PI/2, ap2, arcSegments, false);
			}
			public override void GetInfo(out int typeCode, out uint face, out string info) {
				typeCode = 2007;
				face = this.face;
				// ToolCorr and Compute Chord appear only when set. D is the blade diameter, and W
				// is the width as stored.
				info = "Xi="+dFormat(center.x)+", Yi="+dFormat(center.y)+", Xf="+dFormat(p1.x)+", Yf="+dFormat(p1.y)+", Z="+dFormat(center.depth)+(correction != 0 ? ", ToolCorr="+correction : "")+(calcoloCorda != false ? ", Compute Chord" : "") +", D="+dFormat(radius*2)+", W="+dFormat(width)+(tool == 0 ? "" : ", T="+tool);
			}
		}
		
		/****** Costruttore ******/
		public Evo3DModel()
		{
			// The size 5 is only an initial capacity. selBuf's four words hold exactly one hit
			// record with one name, which is all MouseUp reads.
			faces = new FacesHashtable(5);
			lav = new LavArray();
			MxModelviewTmp = new double[16];
			ResetMx(MxModelviewTmp);
			MxModelView = new double[16];
			MxProjection = new double[16];
			MxViewport = new int[4];
			selBuf = new uint[4];
		}
		
		/****** Metodi ******/

		// Reset Modello
		public void Reset() {
			// Clears faces and operations and deletes every display list, so BuildDisplayLists
			// must run again after new data is added.
			faces.Clear();
			lav.Clear();
			ResetDisplayLists();
		}
		
		// Inizializzazione dello scenario 
		public override void Initialize() {
			// The background colour is read only here. LEQUAL lets a fragment at exactly the
			// stored depth pass, and the point size applies to the GL_POINTS markers.
			base.Initialize();
			OpenGL.glClearColor((float)backgroundColor.R/255, (float)backgroundColor.G/255, (float)backgroundColor.B/255, 1f);
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT);
			OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);
			OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
			OpenGL.glPointSize(3);
		}
		
		
		// Override del Disegno
		public override void Draw() {
			Draw(OpenGL.GL_RENDER);
		}
		/// <summary>
		/// Shared by normal rendering and picking. In GL_SELECT mode it skips the base scene,
		/// grids, highlight lists, face axes, piece outline and PostDraw, so only the operation
		/// lists, which load pick names, are hit-tested.
		/// </summary>
		public void Draw(uint mode) {
			if (mode == OpenGL.GL_RENDER) base.Draw();
			if (enabled) {
				OpenGL.glPushAttrib(OpenGL.GL_ENABLE_BIT);
				// Operations are replayed with depth testing off, so lines inside the piece are
				// not hidden by nearer ones. The pushed enable bits restore the earlier state at
				// the end.
				OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
				if (mode == OpenGL.GL_RENDER) {
					if (planex) OpenGL.glCallList(GRID_DISPLAYLIST_BASE+1);
					if (planey) OpenGL.glCallList(GRID_DISPLAYLIST_BASE+2);
					if (planez) OpenGL.glCallList(GRID_DISPLAYLIST_BASE+3);
				}
				
				// For each enabled face, the kind flags (showDrill, showMill, showSaw) gate the
				// style flags (ends, profiles, paths). showRads adds the radius lists beside mill
				// and saw profiles and paths.
				foreach (uint facen in faces.Keys) {
				if (faces[facen].enabled) {
					
					if (showDrill) 
					{
					if (showMillingEnds) OpenGL.glCallList(FACE_DRILL_POINT_DISPLAYLIST_BASE+facen);
					if (showProfiles) OpenGL.glCallList(FACE_DRILL_PROFILES_DISPLAYLIST_BASE+facen);
					if (showMilling) OpenGL.glCallList(FACE_DRILL_PROG_DISPLAYLIST_BASE+facen);
					}
					
					if (showMill) {
					if (showMillingEnds) OpenGL.glCallList(FACE_MILLING_END_DISPLAYLIST_BASE+facen);
					if (showProfiles) {
					  if (showRads) OpenGL.glCallList(FACE_MILL_PROFILES_RADS_DISPLAYLIST_BASE+facen);
					  OpenGL.glCallList(FACE_MILL_PROFILES_DISPLAYLIST_BASE+facen);
					}
					if (showMilling) {
					  if (showRads) OpenGL.glCallList(FACE_MILLING_RADS_DISPLAYLIST_BASE+facen);
					  OpenGL.glCallList(FACE_MILL_PROG_DISPLAYLIST_BASE+facen);
					  }
					}
					
					if (showSaw) {
					if (showMillingEnds) OpenGL.glCallList(FACE_SAW_END_DISPLAYLIST_BASE+facen);
					if (showProfiles) {
					  if (showRads) OpenGL.glCallList(FACE_SAW_PROFILES_RADS_DISPLAYLIST_BASE+facen);
					  OpenGL.glCallList(FACE_SAW_PROFILES_DISPLAYLIST_BASE+facen);
					}
					if (showMilling) {
					  if (showRads) OpenGL.glCallList(FACE_SAW_RADS_DISPLAYLIST_BASE+facen);
					  OpenGL.glCallList(FACE_SAW_PROG_DISPLAYLIST_BASE+facen);
					}
					}
				} // face enabled
				}
				
				// Highlight lists are replayed on top only when rendering, when the selection's
				// face is visible, and when its kind is shown. The selection's face must be
				// present in faces.
				if (mode == OpenGL.GL_RENDER && selLav != null && faces[selLav.face].enabled)
				{
				if (selLav.type == WorkType.DRILL && showDrill || selLav.type == WorkType.MILL && showMill || selLav.type == WorkType.SAW && showSaw)
				{
				if(showMillingEnds) OpenGL.glCallList(SELECTED_END_DISPLAYLIST);
				if(showProfiles) OpenGL.glCallList(SELECTED_PROFILE_DISPLAYLIST);
				if(showMilling) OpenGL.glCallList(SELECTED_PROG_DISPLAYLIST);
				}
				} // is_some_lav
				
				// The solid face gizmos need depth testing, so it is switched on around them and
				// off again. Each face's transform list places its gizmo at the face origin at
				// half size.
				if (mode == OpenGL.GL_RENDER && face_axis) {
                                  OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
				  foreach (uint facen in faces.Keys) {
				    if (faces[facen].enabled) {
                                      OpenGL.glPushMatrix();
				      OpenGL.glCallList(facen);
				      OpenGL.glScaled(0.5, 0.5, 0.5);
				      OpenGL.glCallList(AXIS_DISPLAYLIST);
				      OpenGL.glPopMatrix();
				    }
				  }
				  OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
                                }

				OpenGL.glPopAttrib();
				// The piece outline is drawn after the attribute pop, so it uses whatever depth
				// state was active before Draw.
				if (mode == OpenGL.GL_RENDER) OpenGL.glCallList(PIECE_DISPLAYLIST);
			}
			if (mode == OpenGL.GL_RENDER) PostDraw();
		}
		
		/// <summary>
		/// Draws the orientation gizmo at a fixed screen corner and size. Window points (0,0) and
		/// (60,60) are unprojected with MxModelView after ResetMx. Their X difference over 60 is
		/// the world size of one pixel, used as the scale so the gizmo keeps its size under zoom.
		/// The current model-view is multiplied after the corner translation, so the gizmo turns
		/// with the model.
		/// </summary>
		public override void PostDraw() {
			if (axis) {
				GL.glGetDoublev(OpenGL.GL_PROJECTION_MATRIX, MxProjection);
				GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
				ResetMx(MxModelView);
				double org_x, org_y, org_z;
				GL.gluUnProject(0, 0, 0, MxModelView, MxProjection, MxViewport, out org_x, out org_y, out org_z);
				double traslx, trasly, traslz;
				GL.gluUnProject(60, 60, 0, MxModelView, MxProjection, MxViewport, out traslx, out trasly, out traslz);
				
				OpenGL.glPushMatrix();
				GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, MxModelView);
				OpenGL.glLoadIdentity();
				OpenGL.glTranslated(traslx, trasly, 0.0);
				GL.glMultMatrixd(MxModelView);
				double nuovaSizeAxis = (traslx-org_x)/60;
				OpenGL.glScaled(nuovaSizeAxis, nuovaSizeAxis, nuovaSizeAxis);
				
				OpenGL.glCallList(AXIS_DISPLAYLIST);
				// The rotation block of the saved model-view is replaced by its inverse. Each
				// label is drawn with that matrix so the rotation applied to it is undone. The
				// labels sit 48 units out along their axes, past the arrow tips at 30+0.01+10.
				CopyToMat3x3(tmpMat0, MxModelView);
				m3_inverse(tmpMat1, tmpMat0);
				CopyFromMat3x3(MxModelView, tmpMat1);
				
				OpenGL.glPushMatrix();
				OpenGL.glTranslated(48, 0, 0);
				GL.glMultMatrixd(MxModelView);
				OpenGL.glCallList(AXIS_DISPLAYLIST+1);
				OpenGL.glPopMatrix();
				
				OpenGL.glPushMatrix();
				OpenGL.glTranslated(0, 48, 0);
				GL.glMultMatrixd(MxModelView);
				OpenGL.glCallList(AXIS_DISPLAYLIST+2);
				OpenGL.glPopMatrix();
				
				OpenGL.glPushMatrix();
				OpenGL.glTranslated(0, 0, 48);
				GL.glMultMatrixd(MxModelView);
				OpenGL.glCallList(AXIS_DISPLAYLIST+3);
				OpenGL.glPopMatrix();
				
				OpenGL.glPopMatrix();
			}	
			
			base.PostDraw();
		}
		
		// Override del Movimento
		public void ShowAll() {
			// Fits the view to the eight corners of the piece box and sets the camera distance and
			// far clip from the diagonal d. For example, L=H=200 and S=100 give d=300, camZPos =
			// 150+nearClip+100+100, and a far plane at 300+nearClip+200+100.
			if (L != 0 && H != 0 && S != 0) {
				double[] x = new double[8], y = new double[8], z = new double[8];
				x[0] = -L/2; y[0] =  H/2; z[0] =  0;
				x[1] = -L/2; y[1] = -H/2; z[1] =  0;
				x[2] =  L/2; y[2] =  H/2; z[2] =  0;
				x[3] =  L/2; y[3] = -H/2; z[3] =  0;
				x[4] = -L/2; y[4] =  H/2; z[4] = -S;
				x[5] = -L/2; y[5] = -H/2; z[5] = -S;
				x[6] =  L/2; y[6] =  H/2; z[6] = -S;
				x[7] =  L/2; y[7] = -H/2; z[7] = -S;
				ShowExtents(x, y, z);
				double d = System.Math.Sqrt(Math.Pow(L, 2) + Math.Pow(H, 2) + Math.Pow(S, 2));
				// Math.Sqrt(Math.Pow(S,2)) is the absolute value of S.
				camZPos = d/2 + nearClip + Math.Sqrt(Math.Pow(S, 2)) + 100;
				ResetCam();
				FarClippingPlane = (float)d + nearClip + 2f*(float)System.Math.Sqrt(System.Math.Pow(S, 2)) + 100f;
			}
		}
		
		// Vedi Iso
		public void ShowIso() {
			// Builds the view rotation on the GL stack without disturbing the current matrix
			// (push, identity, rotate, read back, pop) and stores it in the base view matrix
			// before Reshape. Setting alignment to None stops MouseMove from reporting face
			// coordinates in this view.
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-30.0, 0, 1, 0);
			OpenGL.glRotated(-60.0, 1, 0, 0);
			GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.None;
		}
		
		// Vedi Sopra
		public void ShowUp() {
			// alignment records which face the view looks at; MouseMove uses it to pick the face
			// code and the two axes it reports.
			ViewPlaneYX();
			alignment = AlignmentType.Up;
		}
		
		// Vedi Sotto
		public void ShowDown() {
			ViewPlaneXY();
			alignment = AlignmentType.Down;
		}
		
		// Vedi Sx
		public void ShowLeft() {
			// Rotates -90° about X, then +90° about Z. With alignment Left, MouseMove reports face
			// 6 with Y and Z as its coordinates.
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-90.0, 1, 0, 0);
			OpenGL.glRotated( 90.0, 0, 0, 1);
			GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.Left;
		}
		
		// Vedi Dx
		public void ShowRight() {
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-90.0, 1, 0, 0);
			OpenGL.glRotated(-90.0, 0, 0, 1);
			GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.Right;
		}
		
		// Vedi Fronte
		public void ShowFront() {
			ViewPlaneZX();
			alignment = AlignmentType.Front;
		}
		
		// Vedi Dietro
		public void ShowBack() {
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();
			OpenGL.glRotated(-90.0, 1, 0, 0);
				OpenGL.glRotated( 180.0, 0, 0, 1);
				GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, base.MxModelviewTmp);
			OpenGL.glPopMatrix();
			Reshape();
			alignment = AlignmentType.Back;
		}

		// Costruzione di tutte le display list del pezzo
		public void BuildDisplayLists() {
			// Clears the selection first, which raises info with valid false. It then builds the
			// fixed lists, the face transforms and, in memoryOptimize mode, the unit drills,
			// before the per-face lists that call them.
			SelectedLav = null;
			BuildAxisDisplayList();
			BuildGridDisplayList();
			BuildPieceDisplayList();
			BuildFaceDisplayList();
			if (memoryOptimize) BuildDrillDisplayList();
			
			// Each face is disabled, then enabled again by BuildFaceLavDisplayList if any of its
			// thirteen lists drew an operation. Faces without operations are hidden, and earlier
			// SetFaceVisibility choices are overwritten.
			foreach (uint facen in faces.Keys) {
				faces[facen].enabled = false;
				// Profile lists set no colour, leaving it to each operation. The other lists start
				// with a style colour, which an operation can still replace with its own glColor
				// call.
				BuildFaceLavDisplayList(FACE_DRILL_PROFILES_DISPLAYLIST_BASE+facen, facen, WorkType.DRILL, DrawType.PROFILES, false, Color.Empty);
				BuildFaceLavDisplayList(FACE_MILL_PROFILES_DISPLAYLIST_BASE+facen, facen, WorkType.MILL, DrawType.PROFILES, false, Color.Empty);
				BuildFaceLavDisplayList(FACE_SAW_PROFILES_DISPLAYLIST_BASE+facen, facen, WorkType.SAW, DrawType.PROFILES, false, Color.Empty);
				BuildFaceLavDisplayList(FACE_MILL_PROFILES_RADS_DISPLAYLIST_BASE+facen, facen, WorkType.MILL, DrawType.PROFILES_RADS, true, profileRadColor);
				BuildFaceLavDisplayList(FACE_SAW_PROFILES_RADS_DISPLAYLIST_BASE+facen, facen, WorkType.SAW, DrawType.PROFILES_RADS, true, profileRadColor);
				BuildFaceLavDisplayList(FACE_DRILL_PROG_DISPLAYLIST_BASE+facen, facen, WorkType.DRILL, DrawType.MILLING, true, millingColor);
				BuildFaceLavDisplayList(FACE_MILL_PROG_DISPLAYLIST_BASE+facen, facen, WorkType.MILL, DrawType.MILLING, true, millingColor);
				BuildFaceLavDisplayList(FACE_SAW_PROG_DISPLAYLIST_BASE+facen, facen, WorkType.SAW, DrawType.MILLING, true, millingColor);
				BuildFaceLavDisplayList(FACE_DRILL_POINT_DISPLAYLIST_BASE+facen, facen, WorkType.DRILL, DrawType.MILLING_END, true, millingEndColor);
				BuildFaceLavDisplayList(FACE_MILLING_END_DISPLAYLIST_BASE+facen, facen, WorkType.MILL, DrawType.MILLING_END, true, millingEndColor);
				BuildFaceLavDisplayList(FACE_SAW_END_DISPLAYLIST_BASE+facen, facen, WorkType.SAW, DrawType.MILLING_END, true, millingEndColor);
				BuildFaceLavDisplayList(FACE_MILLING_RADS_DISPLAYLIST_BASE+facen, facen, WorkType.MILL, DrawType.MILLING_RADS, true, millingRadColor);
				BuildFaceLavDisplayList(FACE_SAW_RADS_DISPLAYLIST_BASE+facen, facen, WorkType.SAW, DrawType.MILLING_RADS, true, millingRadColor);
			}
		}
		
		/// <summary>
		/// Compiles one list: the face transform (the list whose id is the face key), then every
		/// operation of that face and kind in one style. During compilation the operations' GL
		/// calls, colours and pick names are recorded rather than executed. DrawLavorazioni's
		/// result marks the face as having content.
		/// </summary>
		private void BuildFaceLavDisplayList(uint list, uint face, WorkType work, DrawType draw, bool useColor, Color color) {
			OpenGL.glNewList(list, OpenGL.GL_COMPILE);
			OpenGL.glPushMatrix();
			if (useColor) glColor(color);
			OpenGL.glCallList(face);
			if (DrawLavorazioni(face, work, draw)) faces[face].enabled = true;
			OpenGL.glPopMatrix();
			OpenGL.glEndList();
		}

		/// <summary>
		/// Loads the three label bitmaps from the assembly's resources, flips them vertically to
		/// GL's bottom-up row order, and uploads each one. The 8-bit pixel rows are read as
		/// luminance-alpha byte pairs, so the texture is half the bitmap's width: a 64-pixel-wide
		/// bitmap gives 32 texels.
		/// </summary>
		private void BuildAxisTextures() {
      			ResourceManager rm = new ResourceManager("PanelViewer.axis", this.GetType().Assembly);
			// Texture names are generated once and reused, so rebuilding the lists re-uploads into
			// the same textures.
			if (axisTex == null) {
				axisTex = new uint[3];
				GL.glGenTextures(3, axisTex);
			}
			
			Bitmap bitmap;
			Rectangle rect;
			System.Drawing.Imaging.BitmapData bitmapData;

			bitmap = (Bitmap)rm.GetObject("x_axis");
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                        rect = new Rectangle(0, 0,
                                                      bitmap.Width,
                                                      bitmap.Height);
                        bitmapData = bitmap.LockBits(rect,
                                                          System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                          System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                        OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, axisTex[0]);
                        GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER, (int)OpenGL.GL_LINEAR);
                        GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER, (int)OpenGL.GL_LINEAR);
                        GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, (int)OpenGL.GL_RGBA8,
                                                    bitmap.Width/2, bitmap.Height, 0,
                                                    OpenGL.GL_LUMINANCE_ALPHA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);
                        bitmap.UnlockBits(bitmapData);
                        bitmap.Dispose();
                        
			bitmap = (Bitmap)rm.GetObject("y_axis");
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                        rect = new Rectangle(0, 0,
                                                      bitmap.Width,
                                                      bitmap.Height);
                        bitmapData = bitmap.LockBits(rect,
                                                          System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                          System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                        OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, axisTex[1]);
                        GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER, (int)OpenGL.GL_LINEAR);
                        GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER, (int)OpenGL.GL_LINEAR);
                        GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, (int)OpenGL.GL_RGBA8,
                                                    bitmap.Width/2, bitmap.Height, 0,
                                                    OpenGL.GL_LUMINANCE_ALPHA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);
                        bitmap.UnlockBits(bitmapData);
                        bitmap.Dispose();
        
			bitmap = (Bitmap)rm.GetObject("z_axis");
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                        rect = new Rectangle(0, 0,
                                                      bitmap.Width,
                                                      bitmap.Height);
                        bitmapData = bitmap.LockBits(rect,
                                                          System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                                          System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                        OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, axisTex[2]);
                        GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER, (int)OpenGL.GL_LINEAR);
                        GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER, (int)OpenGL.GL_LINEAR);
                        GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, (int)OpenGL.GL_RGBA8,
                                                    bitmap.Width/2, bitmap.Height, 0,
                                                    OpenGL.GL_LUMINANCE_ALPHA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);
                        bitmap.UnlockBits(bitmapData);
                        bitmap.Dispose();
		}
		
		/// <summary>
		/// Builds the gizmo in local units: a small sphere at the origin, then for each axis a
		/// shaft of radius 1 and length 30, a 0.01-thick disc out to radius 3, and a cone of length
		/// 10 to the tip. Z is drawn first. The frame is then rotated +90° about Y for X, then -90°
		/// about X from there for Y, returning to the origin each time.
		/// </summary>
		private void BuildAxisDisplayList() {
		  double singLen   = 30;
		  double singRad   = 1;
		  double spheRad   = 10;
		  double cylRad    = 3;
		  
		  GLUquadric qAxis = GLU.gluNewQuadric();
		  OpenGL.glNewList(AXIS_DISPLAYLIST, OpenGL.GL_COMPILE);
		  OpenGL.glPushMatrix();
		  OpenGL.glPushAttrib(OpenGL.GL_ENABLE_BIT | OpenGL.GL_CURRENT_BIT);
		  OpenGL.glCullFace(OpenGL.GL_BACK);
		  OpenGL.glEnable(OpenGL.GL_CULL_FACE);
		  
		  // Sphere colour: Z averaged with the average of X and Y, weighting Z half and each of X
		  // and Y a quarter, then scaled by 0.8.
		  glColor(colorMult(colorSum(zColor, colorSum(xColor, yColor)), 0.8));
		  GLU.gluSphere(qAxis, singRad*2, 6, 6);
		  
		  glColor(colorMult(zColor, 0.7));
		  GLU.gluCylinder(qAxis, singRad, singRad, singLen, 6, 1);
		  OpenGL.glTranslated(0, 0, singLen);
		  glColor(colorMult(zColor, 0.5));
		  GLU.gluCylinder(qAxis, 0, cylRad, 0.01, 6, 1);
		  OpenGL.glTranslated(0, 0, 0.01);
		  glColor(colorMult(zColor, 0.7));
		  GLU.gluCylinder(qAxis, cylRad, 0, spheRad, 6, 1);
		  OpenGL.glTranslated(0, 0, -singLen-0.01);
		  
		  OpenGL.glRotated(90.0, 0, 1, 0);
		  glColor(colorMult(xColor, 0.7));
		  GLU.gluCylinder(qAxis, singRad, singRad, singLen, 6, 1);
		  OpenGL.glTranslated(0, 0, singLen);
		  glColor(colorMult(xColor, 0.5));
		  GLU.gluCylinder(qAxis, 0, cylRad, 0.01, 6, 1);
		  OpenGL.glTranslated(0, 0, 0.01);
		  glColor(colorMult(xColor, 0.7));
		  GLU.gluCylinder(qAxis, cylRad, 0, spheRad, 6, 1);
		  OpenGL.glTranslated(0, 0, -singLen-0.01);
		  
		  OpenGL.glRotated(90.0, -1, 0, 0);
		  glColor(colorMult(yColor, 0.7));
		  GLU.gluCylinder(qAxis, singRad, singRad, singLen, 6, 1);
		  OpenGL.glTranslated(0, 0, singLen);
		  glColor(colorMult(yColor, 0.5));
		  GLU.gluCylinder(qAxis, 0, cylRad, 0.01, 6, 1);
		  OpenGL.glTranslated(0, 0, 0.01);
		  glColor(colorMult(yColor, 0.7));
		  GLU.gluCylinder(qAxis, cylRad, 0, spheRad, 6, 1);
		  OpenGL.glTranslated(0, 0, -singLen-0.01);
		  
		  OpenGL.glPopAttrib();
		  OpenGL.glPopMatrix();
		  OpenGL.glEndList();
		  
		  // The quadric is needed only while compiling; the list keeps the generated geometry.
		  GLU.gluDeleteQuadric(qAxis);
		  BuildAxisTextures();
		  
		  // Label quad: a 10x10 square around the origin, textured with the axis label and tinted
		  // with the axis colour. It is blended with ONE and ONE_MINUS_SRC_ALPHA, with the
		  // texture, blend and colour state restored after.
		  OpenGL.glNewList(AXIS_DISPLAYLIST+1, OpenGL.GL_COMPILE);
		  OpenGL.glPushAttrib(OpenGL.GL_TEXTURE_BIT | OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_CURRENT_BIT);
		  OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, axisTex[0]);
		  OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
		  OpenGL.glBlendFunc(OpenGL.GL_ONE, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
		  OpenGL.glEnable(OpenGL.GL_BLEND);
		  glColor(xColor);
		  OpenGL.glBegin(OpenGL.GL_POLYGON);
		  OpenGL.glVertex2d(-5, -5);
		  OpenGL.glTexCoord2d(1, 0);
		  OpenGL.glVertex2d(5, -5);
		  OpenGL.glTexCoord2d(1,1);
		  OpenGL.glVertex2d(5, 5);
		  OpenGL.glTexCoord2d(0,1);
		  OpenGL.glVertex2d(-5, 5);
		  OpenGL.glTexCoord2d(0,0);
		  OpenGL.glEnd();
		  OpenGL.glPopAttrib();
		  OpenGL.glEndList();
		  
		  OpenGL.glNewList(AXIS_DISPLAYLIST+2, OpenGL.GL_COMPILE);
		  OpenGL.glPushAttrib(OpenGL.GL_TEXTURE_BIT | OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_CURRENT_BIT);
		  OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, axisTex[1]);
		  OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
		  OpenGL.glBlendFunc(OpenGL.GL_ONE, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
		  OpenGL.glEnable(OpenGL.GL_BLEND);
		  glColor(yColor);
		  OpenGL.glBegin(OpenGL.GL_POLYGON);
		  OpenGL.glVertex2d(-5, -5);
		  OpenGL.glTexCoord2d(1, 0);
		  OpenGL.glVertex2d(5, -5);
		  OpenGL.glTexCoord2d(1,1);
		  OpenGL.glVertex2d(5, 5);
		  OpenGL.glTexCoord2d(0,1);
		  OpenGL.glVertex2d(-5, 5);
		  OpenGL.glTexCoord2d(0,0);
		  OpenGL.glEnd();
		  OpenGL.glPopAttrib();
		  OpenGL.glEndList();
		  
		  OpenGL.glNewList(AXIS_DISPLAYLIST+3, OpenGL.GL_COMPILE);
		  OpenGL.glPushAttrib(OpenGL.GL_TEXTURE_BIT | OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_CURRENT_BIT);
		  OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, axisTex[2]);
		  OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
		  OpenGL.glBlendFunc(OpenGL.GL_ONE, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
		  OpenGL.glEnable(OpenGL.GL_BLEND);
		  glColor(zColor);
		  OpenGL.glBegin(OpenGL.GL_POLYGON);
		  OpenGL.glVertex2d(-5, -5);
		  OpenGL.glTexCoord2d(1, 0);
		  OpenGL.glVertex2d(5, -5);
		  OpenGL.glTexCoord2d(1,1);
		  OpenGL.glVertex2d(5, 5);
		  OpenGL.glTexCoord2d(0,1);
		  OpenGL.glVertex2d(-5, 5);
		  OpenGL.glTexCoord2d(0,0);
		  OpenGL.glEnd();
		  OpenGL.glPopAttrib();
		  OpenGL.glEndList();
	}

		/// <summary>
		/// Three grid planes drawn in face 1's frame, which starts at the piece corner
		/// (-L/2,-H/2,0). If no face has key 1, that call draws nothing and the grid starts at the
		/// world origin. Lines span -L..2L, -H..2H and -2S..S. For example, H=100 with spacing 10
		/// gives lines at 0..-100 (11) and 10..200 (20) along Y.
		/// </summary>
		private void BuildGridDisplayList() {
		  OpenGL.glNewList(GRID_DISPLAYLIST_BASE+1, OpenGL.GL_COMPILE);
		  OpenGL.glPushMatrix();
		  OpenGL.glCallList(1);
	          glColor(xGridColor);
	          OpenGL.glBegin(OpenGL.GL_LINES);
	          // Stepping starts at 0 (or at -S for depth), so a grid line always falls on the
	          // piece corner, or on the bottom for depth.
	          for (double h = 0; h>=-H; h-=gridSpacing) { 
	            OpenGL.glVertex3d(0,  h, S);
	            OpenGL.glVertex3d(0,  h, -2*S);
	          }
	          for (double h = gridSpacing; h<=2*H; h+=gridSpacing) {
	            OpenGL.glVertex3d(0,  h, S);
	            OpenGL.glVertex3d(0,  h, -2*S);
	          }
	          for (double d = -S; d>=-2*S; d-=gridSpacing) { 
	            OpenGL.glVertex3d(0, 2*H, d);
	            OpenGL.glVertex3d(0,  -H, d);
	          }
	          for (double d = -S+gridSpacing; d<=S; d+=gridSpacing) {
	            OpenGL.glVertex3d(0, 2*H, d);
	            OpenGL.glVertex3d(0,  -H, d);
	          }
	          OpenGL.glEnd();
		  OpenGL.glPopMatrix();
		  OpenGL.glEndList();
		  // Plane Y
		  OpenGL.glNewList(GRID_DISPLAYLIST_BASE+2, OpenGL.GL_COMPILE);
		  OpenGL.glPushMatrix();
		  OpenGL.glCallList(1);
	          glColor(yGridColor);
	          OpenGL.glBegin(OpenGL.GL_LINES);
	          for (double l = 0; l>=-L; l-=gridSpacing) { 
            	    OpenGL.glVertex3d( l,  0, S);
	            OpenGL.glVertex3d( l,  0, -2*S);
	          }
	          for (double l = gridSpacing; l<=2*L; l+=gridSpacing) {
	            OpenGL.glVertex3d( l,  0, S);
	            OpenGL.glVertex3d( l,  0, -2*S);
	          }
	          for (double d = -S; d>=-2*S; d-=gridSpacing) { 
	            OpenGL.glVertex3d(2*L,  0, d);
	            OpenGL.glVertex3d( -L,  0, d);
	          }
	          for (double d = -S+gridSpacing; d<=S; d+=gridSpacing) {
	            OpenGL.glVertex3d(2*L,  0, d);
	            OpenGL.glVertex3d( -L,  0, d);
	          }
	          OpenGL.glEnd();
		  OpenGL.glPopMatrix();
		  OpenGL.glEndList();
		  // Plane Z
		  OpenGL.glNewList(GRID_DISPLAYLIST_BASE+3, OpenGL.GL_COMPILE);
		  OpenGL.glPushMatrix();
		  OpenGL.glCallList(1);
	          glColor(zGridColor);
	          OpenGL.glBegin(OpenGL.GL_LINES);
	          for (double l = 0; l>=-L; l-=gridSpacing) { 
	            OpenGL.glVertex3d( l, 2*H, 0);
	            OpenGL.glVertex3d( l,  -H, 0);
	          }
	          for (double l = gridSpacing; l<=2*L; l+=gridSpacing) {
	            OpenGL.glVertex3d( l, 2*H, 0);
	            OpenGL.glVertex3d( l,  -H, 0);
	          }
	          for (double h = 0; h>=-H; h-=gridSpacing) { 
	            OpenGL.glVertex3d(2*L, h, 0);
	            OpenGL.glVertex3d( -L, h, 0);
	          }
	          for (double h = gridSpacing; h<=2*H; h+=gridSpacing) {
	            OpenGL.glVertex3d(2*L, h, 0);
	            OpenGL.glVertex3d( -L, h, 0);
	          }
	          OpenGL.glEnd();
		  OpenGL.glPopMatrix();
		  OpenGL.glEndList();
		  
		}
		
		/// <summary>
		/// Builds one list per face, with the face key as its id, holding only the transform from
		/// world coordinates into that face's frame; other lists call it inside push and pop. An
		/// existing list is kept, so a face whose points change keeps its old transform until
		/// ResetDisplayLists.
		/// </summary>
		private void BuildFaceDisplayList() {
		  foreach (uint faceKey in faces.Keys) {
		    if (OpenGL.glIsList(faceKey) == 0) {
		      OpenGL.glNewList(faceKey, OpenGL.GL_COMPILE);
		      PosOnFace(faceKey);
                      OpenGL.glEndList();
		    }
		  }
		}

		/// <summary>
		/// Compiles a unit drill (radius 1, bottom at Z=-1, centred at the origin) once for each
		/// distinct segment count among Drill operations.
		/// </summary>
		private void BuildDrillDisplayList() {
		  for (int i = 0; i < lav.Length; ++i)
		    if (lav[i] is Drill &&
		        OpenGL.glIsList(DRILL_DISPLAYLIST_BASE + (uint)((Drill)lav[i]).segments) == 0) {
		      OpenGL.glNewList(DRILL_DISPLAYLIST_BASE + (uint)((Drill)lav[i]).segments, OpenGL.GL_COMPILE);
		      DrawDrill(DrawType.PROFILES, 0, 0, -1, 1, 0, ((Drill)lav[i]).segments);  
		      OpenGL.glEndList();
		    }
		}

		/// <summary>
		/// Draws the box edges. The frame is shifted by (-L/2,-H/2,-S) and the box drawn from Z=0
		/// to S, so in world terms it is centred in X and Y with its top at Z=0. This is the same
		/// shifted frame that PosOnFace uses for faces other than 1.
		/// </summary>
		private void BuildPieceDisplayList() {
		  OpenGL.glNewList(PIECE_DISPLAYLIST, OpenGL.GL_COMPILE);
		  OpenGL.glPushMatrix();
		  OpenGL.glTranslated(-L/2, -H/2, -S);
		  
		  glColor(pieceColor);
		  OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
		  OpenGL.glVertex3d( 0, 0, S);
		  OpenGL.glVertex3d( L, 0, S);
		  OpenGL.glVertex3d( L, H, S);
		  OpenGL.glVertex3d( 0, H, S);
		  OpenGL.glEnd();
		  
		  OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
		  OpenGL.glVertex3d( 0, 0, 0);
		  OpenGL.glVertex3d( L, 0, 0);
		  OpenGL.glVertex3d( L, H, 0);
		  OpenGL.glVertex3d( 0, H, 0);
		  OpenGL.glEnd();
		  
		  OpenGL.glBegin(OpenGL.GL_LINES);
		  OpenGL.glVertex3d( 0, 0, S);
		  OpenGL.glVertex3d( 0, 0, 0);
		  OpenGL.glVertex3d( L, 0, S);
		  OpenGL.glVertex3d( L, 0, 0);
		  OpenGL.glVertex3d( L, H, S);
		  OpenGL.glVertex3d( L, H, 0);
		  OpenGL.glVertex3d( 0, H, S);
		  OpenGL.glVertex3d( 0, H, 0);
		  OpenGL.glEnd();
		  
		  foreach (uint faceKey in faces.Keys) {
		    // Faces with keys above 6 also get a parallelogram outline through p0, p1, p1+p2-p0
		    // and p2.
		    if (faceKey > 6) {
		      OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
		      OpenGL.glVertex3d(  faces[faceKey].p0.x, faces[faceKey].p0.y, faces[faceKey].p0.z );
		      OpenGL.glVertex3d(  faces[faceKey].p1.x, faces[faceKey].p1.y, faces[faceKey].p1.z );
		      OpenGL.glVertex3d(  faces[faceKey].p1.x+faces[faceKey].p2.x-faces[faceKey].p0.x, 
		      			  faces[faceKey].p1.y+faces[faceKey].p2.y-faces[faceKey].p0.y, 
		      			  faces[faceKey].p1.z+faces[faceKey].p2.z-faces[faceKey].p0.z );
		      OpenGL.glVertex3d(  faces[faceKey].p2.x, faces[faceKey].p2.y, faces[faceKey].p2.z );
		      OpenGL.glEnd();
		    }
		  }
		  
		  OpenGL.glPopMatrix();
		  OpenGL.glEndList();
		}
		
		/// <summary>
		/// Deletes every list id from 1 to int.MaxValue in the current GL context. It is static, so
		/// it affects all instances sharing that context.
		/// </summary>
		public static void ResetDisplayLists() {
			OpenGL.glDeleteLists(1, int.MaxValue);
		}
		
		
		/* Esterne per caricamento */
		public void AddFace(uint face, double x0, double y0, double z0, double x1, double y1, double z1, double x2, double y2, double z2, bool ternSx) {
			// The face starts disabled and becomes visible only if BuildDisplayLists finds
			// operations on it. A duplicate key throws from the underlying Hashtable.
			Face f = new Face();
			f.p0.x = x0;
			f.p0.y = y0;
			f.p0.z = z0;
			f.p1.x = x1;
			f.p1.y = y1;
			f.p1.z = z1;
			f.p2.x = x2;
			f.p2.y = y2;
			f.p2.z = z2;
			f.enabled = false;
			f.ternSx = ternSx;
			faces.Add(face, f);
		}
		
		/// <summary>
		/// Returns false for an unknown face rather than throwing.
		/// </summary>
		public bool GetFaceVisibility(uint face) {
			return faces.ContainsKey(face) && faces[face].enabled;
		}
		
		/// <summary>
		/// Ignores unknown faces. The change lasts until the next BuildDisplayLists, which
		/// recomputes enabled.
		/// </summary>
		public void SetFaceVisibility(uint face, bool visible) {
			if (faces.ContainsKey(face))
				faces[face].enabled = visible;
		}
		
		/// <summary>
		/// z is the signed bottom depth and r the radius. The drill's id becomes its position in
		/// lav.
		/// </summary>
		public void AddDrill(uint face, int pk, int sk, int tool, double x, double y, double z, double r, int segments) {
			Drill l = new Drill();
			l.face = face;
			l.pk = pk;
			l.sk = sk;
			l.tool = tool;
			l.center.x = x;
			l.center.y = y;
			l.depth = z;
			l.radius = r;
			l.segments = segments;
			l.type = WorkType.DRILL;
			l.selected = false;
			lav.Add(l);
		}
		
		public void AddDrillWithDump(uint face, int pk, int sk, int tool, double x, double y, double z, double r, int segments) {
			DrillWithDump l = new DrillWithDump();
			l.face = face;
			l.pk = pk;
			l.sk = sk;
			l.tool = tool;
			l.center.x = x;
			l.center.y = y;
			l.depth = z;
			l.radius = r;
			l.segments = segments;
			l.type = WorkType.DRILL;
			l.selected = false;
			lav.Add(l);
		}
		
		/// <summary>
		/// The gamma argument is stored as alpha, the rotation of the outline polygon.
		/// </summary>
		public void AddSetMill(uint face, int pk, int sk, int tool, double x, double y, double z, double r, double gamma, int segments) {
			SetMill l = new SetMill();
			l.face = face;
			l.pk = pk;
			l.sk = sk;
			l.tool = tool;
			l.center.x = x;
			l.center.y = y;
			l.depth = z;
			l.radius = r;
			l.alpha = gamma;
			l.segments = segments;
			l.type = WorkType.MILL;
			l.selected = false;
			lav.Add(l);
		}
		
		/// <summary>
		/// face must already have been added, since alpha and beta are converted into its frame
		/// immediately.
		/// </summary>
		public void AddSetOrientedMill(uint face, int pk, int sk, int tool, double x, double y, double z, double r, double alpha, double beta, double gamma, int segments) {
			SetMillAB l = new SetMillAB();
			l.face = face;
			l.pk = pk;
			l.sk = sk;
			l.tool = tool;
			l.center.x = x;
			l.center.y = y;
			l.depth = z;
			l.radius = r;
			l.SetAlphaBeta(faces[face], alpha, beta);
			l.gamma = gamma;
			l.segments = segments;
			l.type = WorkType.MILL;
			l.selected = false;
			lav.Add(l);
		}
		
		/// <summary>
		/// The order of calls defines the path. Neighbours are adjacent entries in lav, so a path's
		/// segments must be added consecutively, with initial set on the first and final on the
		/// last.
		/// </summary>
		public void AddLinear(uint face, int pk, int sk, int tool, double x0, double y0, double z0, double x1, double y1, double z1, double r, double alpha, double beta, bool initial, bool final, int segments) {
			Linear l = new Linear();
			l.face = face;
			l.pk = pk;
			l.sk = sk;
			l.tool = tool;
			l.p0.x = x0;
			l.p0.y = y0;
			l.p0.depth = z0;
			l.p1.x = x1;
			l.p1.y = y1;
			l.p1.depth = z1;
			l.millRad = r;
			l.SetAlphaBeta(faces[face], alpha, beta);
			l.initial = initial;
			l.final = final;
			l.segments = segments;
			l.type = WorkType.MILL;
			l.selected = false;
			lav.Add(l);
		}
		
		public void AddArc(uint face, int pk, int sk, int tool, ArcPlane plane, double x0, double y0, double z0, double x1, double y1, double z1, double xc, double yc, double zc, double radius, bool circle, bool ccw, double r, double alpha, double beta, bool initial, bool final, int arcSegments, int segments) {
			// The arc is stored only when its ends coincide, which is a full circle, or when
			// circle is false. A call with circle true and distinct ends adds nothing and takes no
			// id.
			if (((x0 == x1) && (y0 == y1) && (z0 == z1)) || (!circle)) {
				Arc l;
				switch (plane) {
					case ArcPlane.XY:
						l = new ArcXY();
						break;
					
					// XZ and YZ both become ArcZ, which finds its vertical plane from the chord
					// direction.
					case ArcPlane.XZ:
						l = new ArcZ();
						break;
						
					case ArcPlane.YZ:
						l = new ArcZ();
						break;
						
					default:
						l = new ArcXY();
						break;
				}
				l.face = face;
				l.pk = pk;
				l.sk = sk;
				l.tool = tool;
				l.p0.x = x0;
				l.p0.y = y0;
				l.p0.depth = z0;
				l.p1.x = x1;
				l.p1.y = y1;
				l.p1.depth = z1;
				l.center.x = xc;
				l.center.y = yc;
				l.center.depth = zc;
				l.ccw = ccw;
				l.radius = radius;
				l.millRad = r;
				l.SetAlphaBeta(faces[face], alpha, beta);
				l.initial = initial;
				l.final = final;
				l.arcSegments = arcSegments;
				l.segments = segments;
				l.type = WorkType.MILL;
				l.selected = false;
				lav.Add(l);
			}
		}
		
		/// <summary>
		/// x0,y0 to x1,y1 is the cut, with depth z at both ends. radius is the blade radius, and
		/// thickness is stored as width.
		/// </summary>
		public void AddSaw(uint face, int pk, int sk, int tool, double x0, double y0, double x1, double y1, double z, double alpha, double beta, double radius, double thickness, ToolCorrType toolCorr, bool corrChord, int arcSegments) {
			SetSaw l = new SetSaw();
			l.face = face;
			l.pk = pk;
			l.sk = sk;
			l.tool = tool;
			l.center.x = x0;
			l.center.y = y0;
			l.center.depth = z;
			l.p1.x = x1;
			l.p1.y = y1;
			l.p1.depth = z;
			l.alpha = alpha;
			l.beta = beta;
			l.radius = radius;
			l.width = thickness;
			l.correction = toolCorr;
			l.calcoloCorda = corrChord;
			l.arcSegments = arcSegments;
			l.type = WorkType.SAW;
			l.selected = false;
			lav.Add(l);
		}
		
		public int LavCount {
			get {
				return lav.Length;
			}
		}
		
		// Lavorazione selezionata
		private Lavorazione SelectedLav {
			get {
				return selLav;
			}
			// The old flag is cleared first, so at most one operation is marked selected. null
			// raises info(false, 0, 0, -1, -1, ""); any other value raises info with its GetInfo
			// data and keys. The event is raised only when it has subscribers.
			set {
				if (selLav != null) selLav.selected = false;
				if (value == null) {
					selLav = null;
					if (info != null) info(false, 0, 0, -1, -1, "");
				} else {
					selLav = value;
					selLav.selected = true;
					int typeCode;
					uint lavFace;
					string lavInfo;
					selLav.GetInfo(out typeCode, out lavFace, out lavInfo);
					if (info != null) info(true, typeCode, lavFace, selLav.pk, selLav.sk, lavInfo);
				}
			}
		}

  		/* Gestione Mouse */
		public override void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Nothing is reported without a notify subscriber. Dragging in one of the four
			// rotation modes drops the face alignment.
			base.MouseMove(sender, e);
 			if (notify != null) {
  			    if (mousePressed) {
				if (mode == MouseModeEnum.ZX ||
				    mode == MouseModeEnum.ZY ||
				    mode == MouseModeEnum.XY ||
				    mode == MouseModeEnum.Iso) {
				  alignment = AlignmentType.None;
				}
  			    }
 			    // While no button is held in a face-aligned view, the cursor is unprojected at
 			    // window depth 0, with Y flipped because GL counts from the bottom. The result is
 			    // shifted by half the piece size, or by S for Z, so coordinates start at the piece
 			    // corner. For example, with L=200, world X=-100 reports 0.
 			    if (!mousePressed && alignment != AlignmentType.None) {
 				double org_x, org_y, org_z;
 				GL.glGetDoublev(OpenGL.GL_PROJECTION_MATRIX, MxProjection);
 				GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
 				GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, MxModelView);
 				GL.gluUnProject(e.X, pxHeight-e.Y, 0, MxModelView, MxProjection, MxViewport, out org_x, out org_y, out org_z);
 				double xx, yy;
 				int st;
				switch (alignment) {
				  // Face codes 1 to 6 per view. Up and Down report X and Y, Front and Back report
				  // X and Z, and Left and Right report Y and Z.
				  case AlignmentType.Up:    st = 1; xx = org_x+L/2; yy = org_y+H/2; break;
				  case AlignmentType.Down:  st = 2; xx = org_x+L/2; yy = org_y+H/2; break;
				  case AlignmentType.Left:  st = 6; xx = org_y+H/2; yy = org_z+S; break;
				  case AlignmentType.Right: st = 4; xx = org_y+H/2; yy = org_z+S; break;
				  case AlignmentType.Front: st = 3; xx = org_x+L/2; yy = org_z+S; break;
				  case AlignmentType.Back:  st = 5; xx = org_x+L/2; yy = org_z+S; break;
				  default:                  st = -1; xx = 0; yy = 0; break;
				}
				notify(true, st, xx, yy);
			    } else notify(false, 0, 0, 0);
			}
		}
		
		public override void MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// The pressed state is captured before base.MouseUp runs, so only a release that ends
			// a press acts.
			bool Mpres = mousePressed;
			base.MouseUp(sender, e);
			
			if (Mpres) switch (mode) {
				// Re-renders in GL_SELECT with a 6x6-pixel pick region around the cursor and an
				// orthographic projection rebuilt like the viewport's. The hit's name is then
				// mapped back to an operation.
				case MouseModeEnum.Pick:
					for (int i = 0; i < selBuf.Length; i++)
						selBuf[i] = 0;
						
					GL.glSelectBuffer(selBuf.Length, selBuf);
					OpenGL.glRenderMode(OpenGL.GL_SELECT);
					OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
					OpenGL.glPushMatrix();
					OpenGL.glLoadIdentity();
					GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
					GL.gluPickMatrix((double)e.X, pxHeight - (double)e.Y, 6.0, 6.0, MxViewport);
					// The limiting dimension of the view box is kept and the other widened to
					// match the window's pixel ratio, adjusted by aspect. For example, width 200,
					// height 100, a 400x400 window and aspect 1 give 2 > 1, so the box height
					// becomes 200·400/400·1 = 200.
					if ((width/height) > (((double)pxWidth)/(double)pxHeight)/(aspect)) {
					  double nheight = width*pxHeight/pxWidth*aspect;
					  OpenGL.glOrtho(
					    -width/2, width/2 ,
					    -nheight/2, nheight/2,
					    nearClip, farClip
					    );
					} else {
					  double nwidth = height*pxWidth/pxHeight/aspect;
					  OpenGL.glOrtho(
					    -nwidth/2,  nwidth/2,
					    -height/2, height/2,
					    nearClip, farClip
					    );
					}
					OpenGL.glTranslated(-campos[0], -campos[1], -campos[2]);
					OpenGL.glInitNames();
					// One name slot is pushed so that each operation's glLoadName replaces it, and
					// every hit record carries exactly one name.
					OpenGL.glPushName(0);
					OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
					OpenGL.glPushMatrix();
					Draw(OpenGL.GL_SELECT);
					OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
					OpenGL.glPopMatrix();
					OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
					OpenGL.glPopMatrix();
					OpenGL.glFlush();
					// Leaving select mode returns the hit count. selBuf[3] is the first record's
					// name, which is the operation's id and its index in lav. The buffer holds a
					// single record, so only the first recorded hit can be read.
					int hits = OpenGL.glRenderMode(OpenGL.GL_RENDER);
					if (hits != 0) SelectedLav = lav[(int)selBuf[3]];
					else SelectedLav = null;

					// Rebuilds the highlight lists for the new selection (nothing is compiled when
					// it is null), then calls Reshape.
					BuildSelectedDisplayList();
					Reshape();
					break;
				
				// A release in mode None switches to Pick; the pick itself happens on the next
				// press and release.
				case MouseModeEnum.None:
					mode = MouseModeEnum.Pick;
					break;
			}
		}
		
		/// <summary>
		/// Compiles the three highlight lists for selLav in selectionColor. Its neighbours are
		/// found the same way as in DrawLavorazioni, with itself at either end of lav, so its joins
		/// match the face lists. select true stops the operation from setting its own colour. With
		/// no selection the old lists remain, but Draw does not call them.
		/// </summary>
		private void BuildSelectedDisplayList() {
		if (selLav != null) {
		int id0;
		if (selLav.id == 0) id0 = 0;
		else    id0 = selLav.id-1;
			
		int id1;
		if (selLav.id == lav.Length-1) id1 = lav.Length-1;
		else    id1 = selLav.id+1;
			
				
		OpenGL.glNewList(SELECTED_END_DISPLAYLIST, OpenGL.GL_COMPILE);
		OpenGL.glPushMatrix();
		OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
		OpenGL.glCallList(selLav.face);
		glColor(selectionColor);
		selLav.Draw(lav[id0], lav[id1], DrawType.MILLING_END, true);  
		OpenGL.glPopAttrib();
		OpenGL.glPopMatrix();
		OpenGL.glEndList();
		
		OpenGL.glNewList(SELECTED_PROFILE_DISPLAYLIST, OpenGL.GL_COMPILE);
		OpenGL.glPushMatrix();
		OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
		OpenGL.glCallList(selLav.face);
		glColor(selectionColor);
		selLav.Draw(lav[id0], lav[id1], DrawType.PROFILES, true);  
		OpenGL.glPopAttrib();
		OpenGL.glPopMatrix();
		OpenGL.glEndList();
		
		OpenGL.glNewList(SELECTED_PROG_DISPLAYLIST, OpenGL.GL_COMPILE);
		OpenGL.glPushMatrix();
		OpenGL.glPushAttrib(OpenGL.GL_CURRENT_BIT);
		OpenGL.glCallList(selLav.face);
		glColor(selectionColor);
		selLav.Draw(lav[id0], lav[id1], DrawType.MILLING, true);  
		OpenGL.glPopAttrib();
		OpenGL.glPopMatrix();
		OpenGL.glEndList();
		}
		}
		
		/*
		 * LAVORAZIONI PRIVATE 
		 * Metodi utili per il rendering del pezzo
		 */
		private void PosOnFace(uint face) {
			// Face 1 gets only the shift to the corner (-L/2,-H/2) at Z=0 and no rotation,
			// whatever points it stores.
			if (face == 1) {
				OpenGL.glTranslated(-L/2, -H/2, 0);
			} else {
				// Other faces build their frame from the normalised edges and their cross product,
				// flipped for ternSx. The frame is then inverted and applied after moving to p0.
				// For perpendicular edges the inverse is the transpose, whose columns are the
				// basis vectors, so local X, Y and Z land on the face's edges and normal.
				Point3D px = versor(faces[face].p1 - faces[face].p0);
				Point3D py = versor(faces[face].p2 - faces[face].p0);
				if (!(px.Null() || py.Null())) {
					double[] orig;
					double[] inv;
					Point3D pz;
					pz.x = px.y*py.z - py.y*px.z;
					pz.y = px.z*py.x - py.z*px.x;
					pz.z = px.x*py.y - py.x*px.y;
					if (faces[face].ternSx) {
						pz.x = -pz.x;
						pz.y = -pz.y;
						pz.z = -pz.z;
					}
					orig = new double[] {px.x, px.y, px.z, py.x, py.y, py.z, pz.x, pz.y, pz.z};
					inv = new double[9];
					m3_inverse(inv, orig);
					// m lays the inverse out column-major, so GL applies the inverse matrix itself
					// rather than its transpose.
					double[] m = new double[] {inv[0], inv[3], inv[6], 0, inv[1], inv[4], inv[7], 0, inv[2], inv[5], inv[8], 0, 0, 0, 0, 1};
					// The shift to the piece's corner at Z=-S matches BuildPieceDisplayList, so
					// face points are given from that bottom corner.
					OpenGL.glTranslated(-L/2, -H/2, -S);
					OpenGL.glTranslated(faces[face].p0.x, faces[face].p0.y, faces[face].p0.z);
					GL.glMultMatrixd(m);
				}
			}
		}
		
		/// <summary>
		/// Draws every operation of one face and one kind in the given style, and reports whether
		/// any was drawn. Neighbours come from the whole list regardless of face or kind, with the
		/// operation itself standing in at either end. Linear relies on this to skip joins and to
		/// cap at the list ends.
		/// </summary>
		private bool DrawLavorazioni(uint face, WorkType work, DrawType draw) {
			bool res = false;
			if (lav != null) {
				Lavorazione prev, next;
				for (int i = 0; i < lav.Length; ++i) {
					if (lav[i].face == face) {
						if (i == 0) prev = lav[0];
						else        prev = lav[i-1];
						if (i == lav.Length-1) next = lav[lav.Length-1];
						else        next = lav[i+1];
						if (lav[i].type == work) {
							lav[i].Draw(prev, next, draw, false);
							res = true;
						}
					}
				}
			}
			return res;
		}
		
		/// <summary>
		/// Outline of a seg-sided polygon around (x,y), starting at angle alpha. PROFILES draws the
		/// top ring at Z=0 and, for dep &lt; 0, the bottom ring plus a vertical at each vertex.
		/// MILLING_END draws the centre axis, then falls into MILLING, which marks the centre. For
		/// example, seg 4, alpha 0 and rad 1 give vertices at (1,0), (0,1), (-1,0) and (0,-1); with
		/// seg 0 nothing is drawn.
		/// </summary>
		private static void DrawDrill(DrawType draw, double x, double y, double dep, double rad, double alpha, int seg) {
			double x0 = System.Math.Cos(alpha)*rad+x;
			double y0 = System.Math.Sin(alpha)*rad+y;
			double x1, y1;
			switch (draw) {
				case DrawType.PROFILES:
					OpenGL.glBegin(OpenGL.GL_LINES);
					for (int i = 1; i <= seg; ++i) {
						x1 = System.Math.Cos(System.Math.PI*2/seg*i+alpha)*rad + x;
						y1 = System.Math.Sin(System.Math.PI*2/seg*i+alpha)*rad + y;
						OpenGL.glVertex3d(x0, y0, 0);
						OpenGL.glVertex3d(x1, y1, 0);
						if (dep < 0) {
						    OpenGL.glVertex3d(x0, y0, dep);
						    OpenGL.glVertex3d(x1, y1, dep);
						    OpenGL.glVertex3d(x1, y1, 0);
						    OpenGL.glVertex3d(x1, y1, dep);
						}
						x0 = x1;
						y0 = y1;
					}
					OpenGL.glEnd();
					break;
				case DrawType.MILLING_END:
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x, y, dep);
					OpenGL.glEnd();
					goto case DrawType.MILLING;
				case DrawType.MILLING:
					OpenGL.glBegin(OpenGL.GL_POINTS);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glEnd();
					break;
			}
		}
		
		/// <summary>
		/// Same outline for a tilted tool. Each vertex at angle gamma+k·2PI/seg goes through
		/// orientSeg, which gives its surface point on the tool's ellipse and its bottom point
		/// along the tilted axis. MILLING_END draws the tilted axis from the centre down to depth.
		/// </summary>
		private static void DrawDrillAB(DrawType draw, double x, double y, double dep, double rad, double alpha, double beta, double gamma, int seg) {
			double x0, y0, x1, y1, x2, y2, z2, x3, y3, z3, ang;
			switch (draw) {
				case DrawType.PROFILES:
					orientSeg(x, y, rad, alpha, beta, x+System.Math.Cos(gamma)*rad, y+System.Math.Sin(gamma)*rad, dep, out x0, out y0, out x2, out y2, out z2);
					OpenGL.glBegin(OpenGL.GL_LINES);
					for (int id = 1; id <= seg; id++) {
						ang = System.Math.PI*2/seg*id + gamma;
						orientSeg(x, y, rad, alpha, beta, x+System.Math.Cos(ang)*rad, y+System.Math.Sin(ang)*rad, dep, out x1, out y1, out x3, out y3, out z3);
						OpenGL.glVertex3d(x0, y0, 0);
						OpenGL.glVertex3d(x1, y1, 0);
						if (dep < 0) {
						    OpenGL.glVertex3d(x2, y2, z2);
						    OpenGL.glVertex3d(x3, y3, z3);
						    OpenGL.glVertex3d(x1, y1, 0);
						    OpenGL.glVertex3d(x3, y3, z3);
						}
						x0 = x1;
						y0 = y1;
						x2 = x3;
						y2 = y3;
						z2 = z3;
					}
					OpenGL.glEnd();
					break;
				case DrawType.MILLING_END:
					orientSeg(x, y, 0, alpha, beta, x, y, dep, out x0, out y0, out x2, out y2, out z2);
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x2, y2, z2);
					OpenGL.glEnd();
					goto case DrawType.MILLING;
				case DrawType.MILLING:
				    OpenGL.glBegin(OpenGL.GL_POINTS);
				    OpenGL.glVertex3d(x, y, 0);
				    OpenGL.glEnd();
				    break;
			}
		}
		
		/// <summary>
		/// Draws an arc of radius rad around (x,y), counter-clockwise from alpha0 to alpha1, used
		/// for corner fills and end caps. Both angles are wrapped to -PI..PI, then alpha1 is raised
		/// by whole turns until it exceeds alpha0, so equal angles give a full circle.
		/// </summary>
		private static void DrawArcCorrXY(DrawType draw, double x, double y, double rad, double dep0, double dep1, double alpha0, double alpha1,  double alpha, double beta, int seg, bool drawSides) {
			alpha0 = sat2PI(alpha0);
			alpha1 = sat2PI(alpha1);
			while (alpha1 - alpha0 <= 0)
				alpha1 += System.Math.PI*2;
			double x0, y0, x1, y1, x10, y10, z0, x11, y11, z1;
			// The step count is seg per full turn, rounded up. For example, a half circle with seg
			// 16 gives ceil(1·16/2) = 8 steps of PI/8. Depth is interpolated linearly over the
			// steps.
			double der = System.Math.Ceiling(((alpha1-alpha0)/System.Math.PI*seg/2.0));
			double alpha_der = (alpha1-alpha0)/der;
			double dep_der = (dep1-dep0)/der;
			double cdep = dep0 + dep_der;
			switch (draw) {
				// The radius styles draw only the two radii from the centre to the arc ends on the
				// surface.
				case DrawType.PROFILES_RADS:
				case DrawType.MILLING_RADS:
					orientSeg(x, y, rad, alpha, beta, System.Math.Cos(alpha0)*rad+x, System.Math.Sin(alpha0)*rad+y, dep0, out x0, out y0, out x10, out y10, out z0);
					orientSeg(x, y, rad, alpha, beta, System.Math.Cos(alpha1)*rad+x, System.Math.Sin(alpha1)*rad+y, dep1, out x1, out y1, out x11, out y11, out z1);
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x0, y0, 0);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x1, y1, 0);
					OpenGL.glEnd();
					break;
				// The outline styles walk the arc through orientSeg. With drawSides they draw the
				// surface ring, plus the bottom ring and a vertical at each step when below the
				// surface; without it, only the bottom ring.
				case DrawType.PROFILES:
				case DrawType.MILLING_END:
					orientSeg(x, y, rad, alpha, beta, System.Math.Cos(alpha0)*rad+x, System.Math.Sin(alpha0)*rad+y, dep0, out x0, out y0, out x10, out y10, out z0);
					OpenGL.glBegin(OpenGL.GL_LINES);
					if (dep0 < 0) {
					    if (drawSides) {
					      OpenGL.glVertex3d(x0, y0, 0);
					      OpenGL.glVertex3d(x10, y10, z0);
					    }
					}
					// The bound adds half a step, so accumulated rounding in da cannot drop the
					// last sample.
					for (double da = alpha0+alpha_der; da < (alpha1+alpha_der/2); da+=alpha_der) {
					    orientSeg(x, y, rad, alpha, beta, System.Math.Cos(da)*rad+x, System.Math.Sin(da)*rad+y, cdep, out x1, out y1, out x11, out y11, out z1);
					    if (drawSides) {
						OpenGL.glVertex3d(x0, y0, 0);
						OpenGL.glVertex3d(x1, y1, 0);
						if (cdep < 0.0) {
						    OpenGL.glVertex3d(x10, y10, z0);
						    OpenGL.glVertex3d(x11, y11, z1);
						    OpenGL.glVertex3d(x1, y1, 0);
						    OpenGL.glVertex3d(x11, y11, z1);
						}
					    } else {
						OpenGL.glVertex3d(x10, y10, z0);
						OpenGL.glVertex3d(x11, y11, z1);
					    }
					    x0 = x1;
					    y0 = y1;
					    x10 = x11;
					    y10 = y11;
					    z0 = z1;
					    cdep += dep_der;
					}
					OpenGL.glEnd();
					break;
				// A plain surface arc with no tilt applied.
				case DrawType.MILLING:
					x0 = System.Math.Cos(alpha0)*rad+x;
					y0 = System.Math.Sin(alpha0)*rad+y;
					OpenGL.glBegin(OpenGL.GL_LINES);
					for (double da = alpha0+alpha_der; da < (alpha1+alpha_der/2); da+=alpha_der) {
						x1 = System.Math.Cos(da)*rad+x;
						y1 = System.Math.Sin(da)*rad+y;
						OpenGL.glVertex3d(x0, y0, 0);
						OpenGL.glVertex3d(x1, y1, 0);
						x0 = x1;
						y0 = y1;
					}
					OpenGL.glEnd();
					break;
			}	
		}
		/// <summary>
		/// Like DrawArcCorrXY, but samples the arc of radius rad and offsets each point radially by
		/// millRad, inward for intSide and outward otherwise. The offset point then goes through
		/// orientSeg around its arc point. MILLING_RADS draws the radii at the arc's own radius,
		/// without offset.
		/// </summary>
		private static void DrawArcXY(DrawType draw, double x, double y, double rad, double dep0, double dep1, double alpha0, double alpha1,  double millRad, double alpha, double beta, int seg, bool drawSides, bool intSide) {
			alpha0 = sat2PI(alpha0);
			alpha1 = sat2PI(alpha1);
			while (alpha1 - alpha0 <= 0)
				alpha1 += System.Math.PI*2;
			double x0, y0, x1, y1, x10, y10, z0, x11, y11, z1;
			double der = System.Math.Ceiling(((alpha1-alpha0)/System.Math.PI*seg/2.0));
			double alpha_der = (alpha1-alpha0)/der;
			double dep_der = (dep1-dep0)/der;
			double cdep = dep0 + dep_der;
			switch (draw) {
				case DrawType.PROFILES_RADS:
					orientSeg(System.Math.Cos(alpha0)*rad+x, System.Math.Sin(alpha0)*rad+y, millRad, alpha, beta, intSide ? System.Math.Cos(alpha0)*(rad-millRad)+x : System.Math.Cos(alpha0)*(rad+millRad)+x, intSide ? System.Math.Sin(alpha0)*(rad-millRad)+y : System.Math.Sin(alpha0)*(rad+millRad)+y, dep0, out x0, out y0, out x10, out y10, out z0);
					orientSeg(System.Math.Cos(alpha1)*rad+x, System.Math.Sin(alpha1)*rad+y, millRad, alpha, beta, intSide ? System.Math.Cos(alpha1)*(rad-millRad)+x : System.Math.Cos(alpha1)*(rad+millRad)+x, intSide ? System.Math.Sin(alpha1)*(rad-millRad)+y : System.Math.Sin(alpha1)*(rad+millRad)+y, dep1, out x1, out y1, out x11, out y11, out z1);
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x0, y0, 0);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x1, y1, 0);
					OpenGL.glEnd();
					break;
				case DrawType.MILLING_RADS:
					x0 = System.Math.Cos(alpha0)*rad+x;
					y0 = System.Math.Sin(alpha0)*rad+y;
					x1 = System.Math.Cos(alpha1)*rad+x;
					y1 = System.Math.Sin(alpha1)*rad+y;
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x0, y0, 0);
					OpenGL.glVertex3d(x, y, 0);
					OpenGL.glVertex3d(x1, y1, 0);
					OpenGL.glEnd();
					break;
				case DrawType.PROFILES:
				case DrawType.MILLING_END:
					orientSeg(System.Math.Cos(alpha0)*rad+x, System.Math.Sin(alpha0)*rad+y, millRad, alpha, beta, intSide ? System.Math.Cos(alpha0)*(rad-millRad)+x : System.Math.Cos(alpha0)*(rad+millRad)+x, intSide ? System.Math.Sin(alpha0)*(rad-millRad)+y : System.Math.Sin(alpha0)*(rad+millRad)+y, dep0, out x0, out y0, out x10, out y10, out z0);
					OpenGL.glBegin(OpenGL.GL_LINES);
					if (dep0 < 0) {
					    if (drawSides) {
					      OpenGL.glVertex3d(x0, y0, 0);
					      OpenGL.glVertex3d(x10, y10, z0);
					    }
					}
					for (double da = alpha0+alpha_der; da < (alpha1+alpha_der/2); da+=alpha_der) {
						orientSeg(System.Math.Cos(da)*rad+x, System.Math.Sin(da)*rad+y, millRad, alpha, beta, intSide ? System.Math.Cos(da)*(rad-millRad)+x : System.Math.Cos(da)*(rad+millRad)+x, intSide ? System.Math.Sin(da)*(rad-millRad)+y : System.Math.Sin(da)*(rad+millRad)+y, cdep, out x1, out y1, out x11, out y11, out z1);
						if (drawSides) {
						    OpenGL.glVertex3d(x0, y0, 0);
						    OpenGL.glVertex3d(x1, y1, 0);
						    if (cdep < 0.0) {
							OpenGL.glVertex3d(x10, y10, z0);
							OpenGL.glVertex3d(x11, y11, z1);
							OpenGL.glVertex3d(x1, y1, 0);
							OpenGL.glVertex3d(x11, y11, z1);
						    }
						} else {
						    OpenGL.glVertex3d(x10, y10, z0);
						    OpenGL.glVertex3d(x11, y11, z1);
						}
						x0 = x1;
						y0 = y1;
						x10 = x11;
						y10 = y11;
						z0 = z1;
						cdep += dep_der;
					}
					
					OpenGL.glEnd();
					break;
				case DrawType.MILLING:
					x0 = System.Math.Cos(alpha0)*rad+x;
					y0 = System.Math.Sin(alpha0)*rad+y;
					OpenGL.glBegin(OpenGL.GL_LINES);
					for (double da = alpha0+alpha_der; da < (alpha1+alpha_der/2); da+=alpha_der) {
						x1 = System.Math.Cos(da)*rad+x;
						y1 = System.Math.Sin(da)*rad+y;
						OpenGL.glVertex3d(x0, y0, 0);
						OpenGL.glVertex3d(x1, y1, 0);
						x0 = x1;
						y0 = y1;
					}
					OpenGL.glEnd();
					break;
			}	
		}
	
		/// <summary>
		/// Draws an arc in the vertical plane through the chord from (xi,yi) to (xf,yf), around
		/// (xc,yc,zc), as a band of half-width width. A sample at angle ang lies cos(ang)·dist
		/// along the chord direction tpnew and sin(ang)·dist above zc. dist is the 3D distance from
		/// the centre to the start, so every sample stays at that distance.
		/// </summary>
		private static void DrawArcZ(DrawType draw, double xi, double yi, double zi, double xf, double yf, double zf, double xc, double yc, double zc, bool ccw, double width, double alpha, double beta, int seg, bool drawSides) {
			double x = xi;
			double y = yi;
			double z = zi;
			
			double epsilon = QUASI_ZERO;
			//Direzione della corda nel piano
			double tpnew = System.Math.Atan2(yf-yi, xf-xi);
			// Snaps near-0 and near-PI directions so the derived signs are stable. An angle of
			// exactly 0 counts as +1 and PI as -1, replacing Sign's 0 and +1.
			if((tpnew<epsilon)&&(tpnew>(-epsilon)))
			tpnew = 0;
			if((tpnew<(System.Math.PI+epsilon))&&(tpnew>(System.Math.PI-epsilon)))
			tpnew = System.Math.PI;
			// tpnew1 is +1 for a chord pointing into the upper half plane or along +X, and -1 for
			// the lower half or along -X.
			int tpnew1=System.Math.Sign(tpnew);
			if(tpnew == 0)
			tpnew1=1;
			if(tpnew == System.Math.PI)
			tpnew1=-1;
			
			double disp_x, disp_y;
			// disp is width along the chord's left normal: the band's offset on each side.
			disp_x = System.Math.Cos(tpnew + (System.Math.PI/2))*width;
			disp_y = System.Math.Sin(tpnew + (System.Math.PI/2))*width;
			// The last slice goes to (xf,yf,zf) itself, so an end point at a different distance
			// still closes the band.
			double dist = System.Math.Sqrt(System.Math.Pow(xi-xc, 2) + System.Math.Pow(yi-yc, 2) + System.Math.Pow(zi-zc, 2));
			
			//Angolo del punto iniziale rispetto al centro
			double tapip=System.Math.Atan2(yi-yc,xi-xc);
			if((tapip<epsilon)&&(tapip>(-epsilon)))
			tapip = 0;
			if((tapip<(System.Math.PI+epsilon))&&(tapip>(System.Math.PI-epsilon)))
			tapip = System.Math.PI;
			int tapipsign=System.Math.Sign(tapip);
			if(tapip == 0)
			tapipsign=1;
			if(tapip == System.Math.PI)
			tapipsign=-1;
			
			//Angolo del punto finale rispetto al centro
			double taptp=System.Math.Atan2(yf-yc,xf-xc);
			if((taptp<epsilon)&&(taptp>(-epsilon)))
			taptp = 0;
			if((taptp<(System.Math.PI+epsilon))&&(taptp>(System.Math.PI-epsilon)))
			taptp = System.Math.PI;
			int taptpsign=System.Math.Sign(taptp);
			if(taptp == 0)
			taptpsign=1;
			if(taptp == System.Math.PI)
			taptpsign=-1;
			
			double tptp1,tptp2;
			// Signed horizontal distances of the start and end from the centre along the chord;
			// with heights above zc they give the in-plane angles. For example, centre (0,0,0),
			// start (-5,0,0) and end (5,0,0) give tptp1=-5 and tptp2=5, so RangPP=PI and
			// RangPP1=0.
			tptp1=System.Math.Sqrt((xi-xc)*(xi-xc)+(yi-yc)*(yi-yc))*tapipsign*tpnew1;
			tptp2=System.Math.Sqrt((xf-xc)*(xf-xc)+(yf-yc)*(yf-yc))*taptpsign*tpnew1; 
			double RangPP= System.Math.Atan2(zi-zc,tptp1);
			double RangPP1=System.Math.Atan2(zf-zc,tptp2);
			
			double parz_i, dist_ang, ang, xpd, ypd, zpd;
			double gxp1, gyp1, gxp2, gyp2, gzp2, gxp3, gyp3, gzp3;
			switch (draw) {
				case DrawType.MILLING_RADS:
					// Radii from the centre to both ends, with all three points carried along the
					// tilt. xc, yc and zc are overwritten with the tilted centre.
					orientSeg(xc, yc, 0, alpha, beta, xc, yc, zc, out gxp1, out gyp1, out xc, out yc, out zc);
					orientSeg(xi, yi, 0, alpha, beta, xi, yi, zi, out gxp1, out gyp1, out gxp2, out gyp2, out gzp2);
					orientSeg(xf, yf, 0, alpha, beta, xf, yf, zf, out gxp1, out gyp1, out gxp3, out gyp3, out gzp3);
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(xc, yc, zc);
					OpenGL.glVertex3d(gxp2, gyp2, gzp2);
					OpenGL.glVertex3d(xc, yc, zc);
					OpenGL.glVertex3d(gxp3, gyp3, gzp3);
					OpenGL.glEnd();
					break;
					
				case DrawType.PROFILES:
					OpenGL.glBegin(OpenGL.GL_LINES);
					// The surface outline is the straight chord offset to both sides. At the
					// start, both sides drop to the start's depth and are joined there.
					if (drawSides) {
						double xad0, yad0, xad1, yad1, xac0, yac0, xac1, yac1;
						double xad2, yad2, zad2, xad3, yad3, zad3, xac2, yac2, zac2, xac3, yac3, zac3;
						orientSeg(xi, yi, width, alpha, beta, xi-disp_x, yi-disp_y, zi, out xad0, out yad0, out xad2, out yad2, out zad2);
						orientSeg(xi, yi, width, alpha, beta, xi+disp_x, yi+disp_y, zi, out xad1, out yad1, out xad3, out yad3, out zad3);
						orientSeg(xf, yf, width, alpha, beta, xf-disp_x, yf-disp_y, zf, out xac0, out yac0, out xac2, out yac2, out zac2);
						orientSeg(xf, yf, width, alpha, beta, xf+disp_x, yf+disp_y, zf, out xac1, out yac1, out xac3, out yac3, out zac3);
						OpenGL.glVertex3d(xad0, yad0, 0);   OpenGL.glVertex3d(xac0, yac0, 0);
						OpenGL.glVertex3d(xad1, yad1, 0);   OpenGL.glVertex3d(xac1, yac1, 0);
						OpenGL.glVertex3d(xad0, yad0, 0);   OpenGL.glVertex3d(xad2, yad2, zad2);
						OpenGL.glVertex3d(xad1, yad1, 0);   OpenGL.glVertex3d(xad3, yad3, zad3);
						OpenGL.glVertex3d(xad2, yad2, zad2); OpenGL.glVertex3d(xad3, yad3, zad3);
					}
					// ccw sweeps angles upward and clockwise downward. In the example above, ccw
					// runs from PI up to 2PI through points below the centre, and clockwise from
					// PI down to 0 through points above it.
					if (ccw) {
						while (RangPP1 <= RangPP)
							RangPP1 += System.Math.PI*2;
						// The step count is seg per full turn, rounded up; a half turn with seg 12
						// gives 6 steps of PI/6. The loop bound adds half a step so the last
						// sample survives rounding.
						parz_i = System.Math.Ceiling((RangPP1-RangPP)/System.Math.PI/2.0*seg);
						dist_ang = (RangPP1-RangPP)/parz_i;
						for (ang = RangPP+dist_ang; ang < RangPP1+dist_ang/2; ang += dist_ang) {
							xpd = System.Math.Cos(tpnew) * System.Math.Cos(ang) * dist + xc;
							ypd = System.Math.Sin(tpnew) * System.Math.Cos(ang) * dist + yc;
							zpd = System.Math.Sin(ang) * dist + zc;
							DrawArcZSlice(x, y, z, xpd, ypd, zpd, disp_x, disp_y, width, alpha, beta, drawSides);
							x = xpd;
							y = ypd;
							z = zpd;
						}
					} else {
						while (RangPP1 >= RangPP)
							RangPP1 -= System.Math.PI*2;
						parz_i = System.Math.Ceiling((RangPP-RangPP1)/System.Math.PI/2.0*seg);
						dist_ang = (RangPP-RangPP1)/parz_i;
						for (ang = RangPP-dist_ang; ang > RangPP1-dist_ang/2; ang -= dist_ang) {
							xpd = System.Math.Cos(tpnew) * System.Math.Cos(ang) * dist + xc;
							ypd = System.Math.Sin(tpnew) * System.Math.Cos(ang) * dist + yc;
							zpd = System.Math.Sin(ang) * dist + zc;
							DrawArcZSlice(x, y, z, xpd, ypd, zpd, disp_x, disp_y, width, alpha, beta, drawSides);
							x = xpd;
							y = ypd;
							z = zpd;
						}
					}
					// A final slice to the exact end point closes the arc without side walls.
					DrawArcZSlice(x, y, z, xf, yf, zf, disp_x, disp_y, width, alpha, beta, false);
					OpenGL.glEnd();
					break;
					
				// Only the chord on the surface.
				case DrawType.MILLING:
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(xi, yi, 0);
					OpenGL.glVertex3d(xf, yf, 0);
					OpenGL.glEnd();
					break;
					
				// Only the arc at depth, each sample carried along the tilted axis, starting from
				// the tilted start point.
				case DrawType.MILLING_END:
					OpenGL.glBegin(OpenGL.GL_LINES);
					orientSeg(x, y, 0, alpha, beta, x, y, z, out gxp1, out gyp1, out gxp2, out gyp2, out gzp2);
					if (ccw) {
						while (RangPP1 <= RangPP)
							RangPP1 += System.Math.PI*2;
						parz_i = System.Math.Ceiling((RangPP1-RangPP)/System.Math.PI/2.0*seg);
						dist_ang = (RangPP1-RangPP)/parz_i;
						for (ang = RangPP+dist_ang; ang < RangPP1+dist_ang/2; ang += dist_ang) {
							xpd = System.Math.Cos(tpnew) * System.Math.Cos(ang) * dist + xc;
							ypd = System.Math.Sin(tpnew) * System.Math.Cos(ang) * dist + yc;
							zpd = System.Math.Sin(ang) * dist + zc;
							orientSeg(xpd, ypd, 0, alpha, beta, xpd, ypd, zpd, out gxp1, out gyp1, out gxp3, out gyp3, out gzp3);
							OpenGL.glVertex3d(gxp2, gyp2, gzp2);
							OpenGL.glVertex3d(gxp3, gyp3, gzp3);
							gxp2 = gxp3;
							gyp2 = gyp3;
							gzp2 = gzp3;
						}
					} else {
						while (RangPP1 >= RangPP)
							RangPP1 -= System.Math.PI*2;
						parz_i = System.Math.Ceiling((RangPP-RangPP1)/System.Math.PI/2.0*seg);
						dist_ang = (RangPP-RangPP1)/parz_i;
						for (ang = RangPP-dist_ang; ang > RangPP1-dist_ang/2; ang -= dist_ang) {
							xpd = System.Math.Cos(tpnew) * System.Math.Cos(ang) * dist + xc;
							ypd = System.Math.Sin(tpnew) * System.Math.Cos(ang) * dist + yc;
							zpd = System.Math.Sin(ang) * dist + zc;
							orientSeg(xpd, ypd, 0, alpha, beta, xpd, ypd, zpd, out gxp1, out gyp1, out gxp3, out gyp3, out gzp3);
							OpenGL.glVertex3d(gxp2, gyp2, gzp2);
							OpenGL.glVertex3d(gxp3, gyp3, gzp3);
							gxp2 = gxp3;
							gyp2 = gyp3;
							gzp2 = gzp3;
						}
					}
					OpenGL.glEnd();
					break;
			}
		}
		
		// Tratto di arco in Z con offset di larghezza
		private static void DrawArcZSlice(double x0, double y0, double z0, double x1, double y1, double z1, double disp_x, double disp_y, double width, double alpha, double beta, bool drawSides) {
			// One step of a DrawArcZ band from (x0,y0,z0) to (x1,y1,z1): two arc lines at ±disp,
			// each point mapped along the tilt. With drawSides, the end of the step also gets
			// verticals up to the surface and a cross line at depth. The vertices go into the
			// caller's open GL_LINES block.
			double xad0, yad0, xad1, yad1, xac0, yac0, xac1, yac1;
			double xad2, yad2, zad2, xad3, yad3, zad3, xac2, yac2, zac2, xac3, yac3, zac3;
			orientSeg(x0, y0, width, alpha, beta, x0-disp_x, y0-disp_y, z0, out xad0, out yad0, out xad2, out yad2, out zad2);
			orientSeg(x0, y0, width, alpha, beta, x0+disp_x, y0+disp_y, z0, out xad1, out yad1, out xad3, out yad3, out zad3);
			orientSeg(x1, y1, width, alpha, beta, x1-disp_x, y1-disp_y, z1, out xac0, out yac0, out xac2, out yac2, out zac2);
			orientSeg(x1, y1, width, alpha, beta, x1+disp_x, y1+disp_y, z1, out xac1, out yac1, out xac3, out yac3, out zac3);
			OpenGL.glVertex3d(xad2, yad2, zad2);
			OpenGL.glVertex3d(xac2, yac2, zac2);
			OpenGL.glVertex3d(xad3, yad3, zad3);
			OpenGL.glVertex3d(xac3, yac3, zac3);
			if (drawSides) {
				OpenGL.glVertex3d(xac0, yac0, 0);
				OpenGL.glVertex3d(xac2, yac2, zac2);
				OpenGL.glVertex3d(xac1, yac1, 0);
				OpenGL.glVertex3d(xac3, yac3, zac3);
				OpenGL.glVertex3d(xac2, yac2, zac2);
				OpenGL.glVertex3d(xac3, yac3, zac3);
			}
		}

	}
}
