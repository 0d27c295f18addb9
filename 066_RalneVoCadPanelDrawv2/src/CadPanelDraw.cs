using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using Tao.OpenGl;

namespace RalneVo.CadPanelDraw.v2
{
	/// <summary>
	/// The drawing panel: it keeps the piece's faces and outline, the works drawn on them with their
	/// states and selection, the view (mode, face, rotation), the zoom window computed from the
	/// geometry and its stack, and runs the step-by-step simulation (Simulatore). Draw issues the
	/// GL calls for what is visible; the GL control it derives from does the rendering.
	/// </summary>
	public partial class CadPanelDraw : Tao.Platform.Windows.SimpleOpenGlControl
	{
		/// <summary>Side 0 of the piece is addressed on the panel as this face.</summary>
		public const short FACE_SIDE0 = 1000;

		public delegate void GlErrorsEventHeader(string message);
		public delegate void RectSelectionEventHeader(Point startPoint, Point endPoint);

		/// <summary>An error of the drawing (an item that cannot be drawn).</summary>
		public event GlErrorsEventHeader GLErrors;
		/// <summary>A window selected with the mouse (zoom window command).</summary>
		public event RectSelectionEventHeader RectSelect;

		internal WorksFaceList _worksFaceList;
		internal CAD_PNT3D? _cursor;

		private readonly Simulatore sim = new Simulatore();
		private readonly List<CAD_PNT2D[]> panelItems = new List<CAD_PNT2D[]>();
		private readonly Dictionary<short, CAD_PNT3D[]> faces = new Dictionary<short, CAD_PNT3D[]>();
		private readonly Stack<RectangleF> zoomStack = new Stack<RectangleF>();
		private PanelWork actualWork;
		private Color actualColor = Color.Empty;
		private int updateLevel;
		private bool contexts;
		private double[] angles = new double[3];
		private double dimL, dimH, dimS;
		private RectangleF window = RectangleF.Empty;
		private Point mouseDown;
		private bool dragging;

		public CadPanelDraw()
		{
			_worksFaceList = new WorksFaceList(this);
			ViewMode = enViewMode.enMode3D;
			BorderSpace = 50;
			PanelColor = Color.Wheat;
			SelectFaceColor = Color.Yellow;
			SelectColor = Color.Red;
			CursorColor = Color.Lime;
			PointColor = Color.White;
			DiameterPoint = 2.5;
		}

		#region Settings (the designer's property set)
		public bool AirWork3D { get; set; }
		public bool AirWorkDot { get; set; }
		public Font AxisFont { get; set; }
		public string BackPattern { get; set; }
		public string PanelPattern { get; set; }
		public string SelectFacePattern { get; set; }
		public string DebugPathName { get; set; }
		public double DiameterPoint { get; set; }
		public double DlStroke3D { get; set; }
		public bool EnableDirZ3D { get; set; }
		public bool EnableProfileZ3D { get; set; }
		public bool EnableSetupZ3D { get; set; }
		public bool EnableToolPath { get; set; }
		public bool GlError { get; set; }
		public bool TCError { get; set; }
		public short MeasureUnit { get; set; }
		public double MinLenghLineForExtremePoint { get; set; }
		public bool ModelAlfa { get; set; }
		public bool TextureStyle { get; set; }
		public bool TriadAxis { get; set; }
		public bool TriadAxisFace3D { get; set; }
		public bool ApplyActualfaceTexture { get; set; }
		public bool ApplyPanelTexture { get; set; }
		public bool EnableAcualColor { get; set; }
		public bool EnableFaceColor { get; set; }
		public bool EnableInternalRotate3D { get; set; }
		public bool ViewModelPanel { get; set; }
		public bool EnableArrow { get; set; }
		public bool EnablePoint { get; set; }
		public bool EnableGrid { get; set; }
		public bool EnableCursor { get; set; }
		/// <summary>Only the selected works are drawn.</summary>
		public bool ShowOnlySelected { get; set; }
		public bool ShowOriginalProfile { get; set; }
		public bool ShowRules { get; set; }
		public bool EnableFlags3D { get; set; }
		public bool ViewLogo { get; set; }
		public double DotLenght { get; set; }
		public double Epslon { get; set; }
		/// <summary>Color of the actual work when ActiveWorkActual gives none.</summary>
		public Color ActualColor { get; set; }
		public Color AirWorkColor { get; set; }
		public Color BorderPanelColor { get; set; }
		public Color GridColor { get; set; }
		public Color GridPntColor { get; set; }
		public Color GroupColor { get; set; }
		/// <summary>While false, PushZoom keeps nothing.</summary>
		public bool EnableZoomStack { get; set; } = true;
		public bool EnableDisplayList { get; set; }
		public bool LowDetails { get; set; }
		public bool ViewPYY { get; set; }
		public enTrim TrimType { get; set; }
		public double BorderSpace { get; set; }
		public double LenghtArrow { get; set; }
		public double MinLenghLineForArrow { get; set; }
		public Color PanelColor { get; set; }
		public Color SelectFaceColor { get; set; }
		public Color SelectColor { get; set; }
		public Color CursorColor { get; set; }
		public Color PointColor { get; set; }
		public Color ArrowColor { get; set; }
		public Color CostructorColor3D { get; set; }
		#endregion

		/// <summary>The OpenGL drawing needs Windows XP or later (NT 5.1), or a Unix system with Mesa.</summary>
		public bool IsValidVersion
		{
			get
			{
				OperatingSystem os = Environment.OSVersion;
				return os.Platform == PlatformID.Unix || os.Platform == PlatformID.MacOSX
					|| (os.Platform == PlatformID.Win32NT && os.Version >= new Version(5, 1));
			}
		}

		#region View
		private enViewMode viewMode;
		private short actualFace = -1;

		public enViewMode ViewMode
		{
			get { return viewMode; }
			set { viewMode = value; Redraw(); }
		}

		/// <summary>The face shown in the 2D face view (-1: none, all faces).</summary>
		public short ActualFace
		{
			get { return actualFace; }
			set { actualFace = value; Redraw(); }
		}

		public enCommandAction Command { get; private set; }

		public void SetAngleRotorner(double angleX, double angleY, double angleZ)
		{
			angles = new[] { angleX, angleY, angleZ };
			Redraw();
		}

		public void GetAngleRotorner(out double angleX, out double angleY, out double angleZ)
		{
			angleX = angles[0];
			angleY = angles[1];
			angleZ = angles[2];
		}

		/// <summary>Shows one face flat and fits it in the panel; autoRot first puts the rotation back to 0.</summary>
		public void ViewXYFace(short faceNumber, bool autoRot)
		{
			if (autoRot)
				angles = new double[3];
			actualFace = faceNumber;
			viewMode = enViewMode.enMode2D_XY;
			ZoomExtends();
		}

		public double GridOriginX { get; private set; }
		public double GridOriginY { get; private set; }
		public double GridStepX { get; private set; }
		public double GridStepY { get; private set; }

		public void GridMode(double originX, double originY, double stepX, double stepY)
		{
			GridOriginX = originX;
			GridOriginY = originY;
			GridStepX = stepX;
			GridStepY = stepY;
			Redraw();
		}
		#endregion

		#region Piece and works
		public void BeginUpdate() { updateLevel++; }

		public void EndUpdate()
		{
			if (updateLevel > 0)
				updateLevel--;
			Redraw();
		}

		/// <summary>The piece's box; reset clears the outline items and the zoom stack.</summary>
		public void PanelDimensions(double lx, double ly, double lz, bool reset, short nSideWrap)
		{
			dimL = lx;
			dimH = ly;
			dimS = lz;
			if (reset)
			{
				panelItems.Clear();
				zoomStack.Clear();
			}
		}

		/// <summary>
		/// The frame of a face in the piece: its origin p0, the ends of its X and Y edges (pX, pY) and
		/// the point over the origin on its normal (pZ). The 3D view places the face's works with it.
		/// A negative face number stands for the same face.
		/// </summary>
		public void FaceCorner(short faceNumber, CAD_PNT3D p0, CAD_PNT3D pX, CAD_PNT3D pXY, CAD_PNT3D pY, CAD_PNT3D pZ,
			CAD_PNT3D p3, short orderZ, short kind)
		{
			faces[Math.Abs(faceNumber)] = new[] { p0, Unit(p0, pX), Unit(p0, pY), Unit(p0, pZ) };
			Redraw();
		}

		/// <summary>Forgets the frame of a face (-1: of all faces).</summary>
		public void RemoveFace(short faceNumber)
		{
			if (faceNumber < 0)
				faces.Clear();
			else
				faces.Remove(faceNumber);
			Redraw();
		}

		private static CAD_PNT3D Unit(CAD_PNT3D from, CAD_PNT3D to)
		{
			double x = to.x - from.x, y = to.y - from.y, z = to.z - from.z;
			double l = Math.Sqrt(x * x + y * y + z * z);
			return l == 0 ? new CAD_PNT3D(0, 0, 0) : new CAD_PNT3D(x / l, y / l, z / l);
		}

		/// <summary>Adds one edge of the panel outline (first starts a new contour).</summary>
		public void PanelAddItem(CAD_PNT2D p1, CAD_PNT2D p2, bool first, bool faceEmpty, int nItem)
		{
			panelItems.Add(new[] { p1, p2 });
		}

		private enError Add(PanelWork w)
		{
			foreach (CAD_PNT3D p in w.Points)
			{
				if (double.IsNaN(p.x) || double.IsNaN(p.y) || double.IsNaN(p.z)
					|| double.IsInfinity(p.x) || double.IsInfinity(p.y) || double.IsInfinity(p.z))
				{
					OnGLError("invalid point in work " + w.PrimaryKey);
					return enError.dpeInvalidGeometry;
				}
			}
			if (w.Face < 0)
			{
				OnGLError("invalid face " + w.Face);
				return enError.dpeInvalidFace;
			}
			_worksFaceList.Add(w);
			Redraw();
			return enError.dpeNone;
		}

		public enError AddWorkLinear(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF,
			double diameter, int primaryKey, int groupKey, int extendKey, Color color, bool forceColor, WorkArgs args)
		{
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Linear,
				Points = new[] { pointI, pointF }, Diameter = diameter, PrimaryKey = primaryKey,
				GroupKey = groupKey, ExtendKey = extendKey, Color = color, ForceColor = forceColor });
		}

		public enError AddWorkLinearEx(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF, double dl,
			double diameter, int primaryKey, int groupKey, int extendKey, Color color, bool forceColor, WorkArgs args, ToolArgs tool)
		{
			return AddWorkLinear(faceNumber, faceGeo, pointI, pointF, diameter, primaryKey, groupKey, extendKey, color, forceColor, args);
		}

		public enError AddWorkArc(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF, CAD_PNT3D pointC,
			short ccw, bool isCircle, byte plane, double diameter, int primaryKey, int groupKey, int extendKey,
			Color color, bool forceColor, WorkArgs args)
		{
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Arc,
				Points = new[] { pointI, pointF, pointC }, Ccw = ccw, IsCircle = isCircle, Diameter = diameter,
				PrimaryKey = primaryKey, GroupKey = groupKey, ExtendKey = extendKey, Color = color, ForceColor = forceColor });
		}

		public enError AddWorkArcEx(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF, CAD_PNT3D pointC,
			short ccw, bool isCircle, byte plane, double dl, double diameter, int primaryKey, int groupKey, int extendKey,
			Color color, bool forceColor, WorkArgs args, ToolArgs tool)
		{
			return AddWorkArc(faceNumber, faceGeo, pointI, pointF, pointC, ccw, isCircle, plane, diameter,
				primaryKey, groupKey, extendKey, color, forceColor, args);
		}

		/// <summary>A polygon of the first count points (closed back to the first when closed is set).</summary>
		public enError AddWorkPoly(short faceNumber, short faceGeo, CAD_PNT3D[] points, int count, bool closed, double diameter,
			int primaryKey, int groupKey, int extendKey, Color color, Color fillColor, bool forceColor, WorkArgs args)
		{
			if (points == null || count < 1 || count > points.Length)
			{
				OnGLError("invalid polygon in work " + primaryKey);
				return enError.dpeInvalidGeometry;
			}
			CAD_PNT3D[] p = new CAD_PNT3D[count];
			Array.Copy(points, p, count);
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Poly, Points = p,
				Closed = closed, Diameter = diameter, PrimaryKey = primaryKey, GroupKey = groupKey, ExtendKey = extendKey,
				Color = color, ForceColor = forceColor });
		}

		public enError AddWorkPoly(short faceNumber, short faceGeo, CAD_PNT3D[] points, int count, bool closed, double diameter,
			int primaryKey, int groupKey, int extendKey, Color color, bool forceColor, WorkArgs args)
		{
			return AddWorkPoly(faceNumber, faceGeo, points, count, closed, diameter, primaryKey, groupKey, extendKey,
				color, Color.Empty, forceColor, args);
		}

		/// <summary>A sector: the arc from pointI to pointF round pointC, closed through the centre.</summary>
		public enError AddWorkPie(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF, CAD_PNT3D pointC,
			short ccw, bool isCircle, byte plane, double diameter, int primaryKey, int groupKey, int extendKey, Color color)
		{
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Arc,
				Points = new[] { pointI, pointF, pointC }, Ccw = ccw, IsCircle = isCircle, Closed = true, Diameter = diameter,
				PrimaryKey = primaryKey, GroupKey = groupKey, ExtendKey = extendKey, Color = color });
		}

		public enError AddWorkRect(short faceNumber, short faceGeo, CAD_PNT2D lowCorner, CAD_PNT2D upCorner,
			double diameter, int primaryKey, int groupKey, int extendKey, Color color, Color fillColor,
			bool forceColor, enWorkState state)
		{
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Rect,
				Points = new[] { new CAD_PNT3D(lowCorner.x, lowCorner.y, 0), new CAD_PNT3D(upCorner.x, upCorner.y, 0) },
				Diameter = diameter, PrimaryKey = primaryKey, GroupKey = groupKey, ExtendKey = extendKey,
				Color = color, ForceColor = forceColor, State = state });
		}

		public enError AddWorkText(short faceNumber, short faceGeo, CAD_PNT3D point, string text, double angle,
			double height, int primaryKey, Color color, bool forceColor, bool selectable)
		{
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Text,
				Points = new[] { point }, Text = text, Diameter = height, PrimaryKey = primaryKey,
				Color = color, ForceColor = forceColor });
		}

		public void RemoveAllWorks()
		{
			_worksFaceList.Clear();
			actualWork = null;
			Redraw();
		}

		public void RemoveWorkByFace(short faceNumber)
		{
			_worksFaceList.RemoveAll(w => w.Face == faceNumber);
			Redraw();
		}

		/// <summary>Removes the works of a group key (on one face, or on all with -1).</summary>
		public void RemoveWork2Key(short faceNumber, int groupKey)
		{
			_worksFaceList.RemoveAll(w => (faceNumber < 0 || w.Face == faceNumber) && w.GroupKey == groupKey);
			Redraw();
		}

		/// <summary>Clears works, outline, face frames and zoom stack.</summary>
		public void Clear()
		{
			_worksFaceList.Clear();
			panelItems.Clear();
			faces.Clear();
			zoomStack.Clear();
			actualWork = null;
			dimL = dimH = dimS = 0;
			window = RectangleF.Empty;
			Redraw();
		}

		public void SetStateWorks(enWorkState state)
		{
			foreach (PanelWork w in _worksFaceList)
				w.State = state;
			Redraw();
		}

		/// <summary>The works of the face take the state; those of the other faces take stateOthers.</summary>
		public void SetStateWorkByFace(short faceNumber, enWorkState state, enWorkState stateOthers)
		{
			foreach (PanelWork w in _worksFaceList)
				w.State = w.Face == faceNumber ? state : stateOthers;
			Redraw();
		}

		public void SetStateWork1Key(short faceNumber, int primaryKey, enWorkState state)
		{
			foreach (PanelWork w in _worksFaceList)
				if ((faceNumber < 0 || w.Face == faceNumber) && w.PrimaryKey == primaryKey)
					w.State = state;
			Redraw();
		}

		/// <summary>Selects the works of the face whose primary keys the list holds (";3;7;"); clear first deselects the others.</summary>
		public void SelectWorkList(short faceNumber, string keys, bool clear)
		{
			string list = ";" + (keys ?? "") + ";";
			foreach (PanelWork w in _worksFaceList)
			{
				if (w.Face != faceNumber || w.State == enWorkState.Hide)
					continue;
				if (list.Contains(";" + w.PrimaryKey + ";"))
					w.Selected = true;
				else if (clear)
					w.Selected = false;
			}
			Redraw();
		}

		public void SelectWorkByFace(short faceNumber) { Select(w => w.Face == faceNumber, true); }
		public void DeselectWorkByFace(short faceNumber) { Select(w => w.Face == faceNumber, false); }
		public void SelectWork1Key(short faceNumber, int primaryKey) { Select(w => w.Face == faceNumber && w.PrimaryKey == primaryKey, true); }
		public void DeselectWork1Key(short faceNumber, int primaryKey) { Select(w => w.Face == faceNumber && w.PrimaryKey == primaryKey, false); }
		public void DeselectWorks() { Select(w => true, false); }

		private void Select(Predicate<PanelWork> which, bool selected)
		{
			foreach (PanelWork w in _worksFaceList)
				if (which(w) && w.State != enWorkState.Hide)
					w.Selected = selected;
			Redraw();
		}

		/// <summary>Marks the actual work (drawn in color); ResetWorkActual clears the mark.</summary>
		public void ActiveWorkActual(short faceNumber, int primaryKey, int groupKey, int extendKey, Color color)
		{
			actualWork = _worksFaceList.Find(w => w.Face == faceNumber && w.PrimaryKey == primaryKey);
			actualColor = color;
			Redraw();
		}

		internal void ResetWorkActual()
		{
			actualWork = null;
			actualColor = Color.Empty;
		}
		#endregion

		#region Zoom and pan
		/// <summary>The part of the plane shown in the panel (empty until a zoom has been computed).</summary>
		internal RectangleF ZoomWindow { get { return window; } }

		/// <summary>Box of what is drawn in the current view (works and outline), in view coordinates.</summary>
		public bool GetIngombriDraw(out RectangleF rect)
		{
			double x0 = double.MaxValue, y0 = double.MaxValue, x1 = double.MinValue, y1 = double.MinValue;
			Action<PointF> grow = p =>
			{
				x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y);
				x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y);
			};
			foreach (PanelWork w in _worksFaceList)
				if (IsVisible(w))
					foreach (PointF p in Outline(w))
						grow(p);
			foreach (CAD_PNT2D[] it in panelItems)
				foreach (CAD_PNT2D p in it)
					grow(Project(new CAD_PNT3D(p.x, p.y, 0)));
			if (x0 > x1)
			{
				rect = RectangleF.Empty;
				return false;
			}
			rect = RectangleF.FromLTRB((float)x0, (float)y0, (float)x1, (float)y1);
			return true;
		}

		/// <summary>Fits the drawn works and outline in the panel.</summary>
		public void ZoomExtends()
		{
			RectangleF r;
			if (GetIngombriDraw(out r))
				Fit(r);
			Redraw();
		}

		/// <summary>Fits the whole piece (its box) in the panel, or the drawing when no box is set.</summary>
		public void ZoomAll()
		{
			if (dimL > 0 || dimH > 0)
			{
				float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
				foreach (CAD_PNT3D c in new[] { new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(dimL, 0, 0), new CAD_PNT3D(0, dimH, 0),
					new CAD_PNT3D(dimL, dimH, 0), new CAD_PNT3D(0, 0, dimS), new CAD_PNT3D(dimL, dimH, dimS),
					new CAD_PNT3D(dimL, 0, dimS), new CAD_PNT3D(0, dimH, dimS) })
				{
					PointF p = Project(c);
					x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y);
					x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y);
				}
				RectangleF box = RectangleF.FromLTRB(x0, y0, x1, y1);
				Fit(box);
				Redraw();
			}
			else
				ZoomExtends();
		}

		/// <summary>Shows the given part of the plane (kept in proportion with the panel).</summary>
		public void ZoomWindowUser(RectangleF rect)
		{
			PushZoom();
			Fit(rect, 0);
			Redraw();
		}

		/// <summary>The next drag of the mouse selects the window to zoom to.</summary>
		public void ZoomWindowUser() { Command = enCommandAction.CMD_ZOOMWIN; }

		/// <summary>The next drag of the mouse moves the view.</summary>
		public void Pan() { Command = enCommandAction.CMD_PAN; }

		public void ZoomIn() { ZoomFactor(0.5); }
		public void ZoomOut() { ZoomFactor(2); }

		private void ZoomFactor(double f)
		{
			if (window.IsEmpty)
				return;
			PushZoom();
			float cx = window.X + window.Width / 2, cy = window.Y + window.Height / 2;
			float w = (float)(window.Width * f), h = (float)(window.Height * f);
			window = new RectangleF(cx - w / 2, cy - h / 2, w, h);
			Redraw();
		}

		/// <summary>Moves the view by a distance in plane units.</summary>
		private void PanBy(double dx, double dy)
		{
			window.Offset((float)dx, (float)dy);
			Redraw();
		}

		/// <summary>Keeps the zoom window; answers the depth of the stack.</summary>
		public short PushZoom()
		{
			if (!window.IsEmpty && EnableZoomStack)
				zoomStack.Push(window);
			return (short)zoomStack.Count;
		}

		/// <summary>With -1 clears the stack; otherwise keeps the window only when the stack is not deeper than the level given.</summary>
		public short PushZoom(short level)
		{
			if (level < 0)
			{
				zoomStack.Clear();
				return 0;
			}
			return zoomStack.Count <= level ? PushZoom() : (short)zoomStack.Count;
		}

		/// <summary>Goes back to the window kept at that depth, as PushZoom answered it (-1: the last one; 0: the first).</summary>
		public void PopZoom(short level)
		{
			if (zoomStack.Count == 0)
				return;
			if (level < 0 || level > zoomStack.Count)
				level = (short)zoomStack.Count;
			while (zoomStack.Count > 0 && zoomStack.Count >= level)
				window = zoomStack.Pop();
			Redraw();
		}

		public void ZoomPrevious() { PopZoom(-1); }
		public void ClearZoomStack() { zoomStack.Clear(); }
		public bool CheckZoomStack() { return zoomStack.Count > 0; }

		private void Fit(RectangleF r) { Fit(r, BorderSpace); }

		private void Fit(RectangleF r, double border)
		{
			int cw = Math.Max(1, ClientSize.Width), ch = Math.Max(1, ClientSize.Height);
			double aw = Math.Max(1, cw - 2 * border), ah = Math.Max(1, ch - 2 * border);
			if (aw <= 1 || ah <= 1)
			{
				aw = cw;
				ah = ch;
				border = 0;
			}
			double w = Math.Max(r.Width, 1e-6), h = Math.Max(r.Height, 1e-6);
			double scale = Math.Max(w / aw, h / ah);
			double vw = cw * scale, vh = ch * scale;
			double cx = r.X + r.Width / 2.0, cy = r.Y + r.Height / 2.0;
			window = new RectangleF((float)(cx - vw / 2), (float)(cy - vh / 2), (float)vw, (float)vh);
		}

		/// <summary>Screen point (pixels) of a point of a face; answers 0, or -1 when the face is not shown.</summary>
		public short MousePoint(short faceNumber, CAD_PNT3D point, ref Point screen)
		{
			if (window.IsEmpty || (viewMode == enViewMode.enMode2D_XY && actualFace > 0 && faceNumber != actualFace))
				return -1;
			PointF p = Project(faceNumber, point);
			screen = ToScreen(p);
			return 0;
		}

		private Point ToScreen(PointF p)
		{
			double sx = (p.X - window.X) / window.Width * ClientSize.Width;
			double sy = (window.Bottom - p.Y) / window.Height * ClientSize.Height;
			return new Point((int)Math.Round(sx), (int)Math.Round(sy));
		}

		private PointF ToPlane(Point s)
		{
			return new PointF(window.X + (float)s.X / Math.Max(1, ClientSize.Width) * window.Width,
				window.Bottom - (float)s.Y / Math.Max(1, ClientSize.Height) * window.Height);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (Command != enCommandAction.CMD_NULL && e.Button == MouseButtons.Left)
			{
				mouseDown = e.Location;
				dragging = true;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!dragging)
				return;
			dragging = false;
			PointF a = ToPlane(mouseDown), b = ToPlane(e.Location);
			if (Command == enCommandAction.CMD_PAN)
			{
				PushZoom();
				PanBy(a.X - b.X, a.Y - b.Y);
			}
			else if (Command == enCommandAction.CMD_ZOOMWIN)
			{
				RectangleF r = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
				if (r.Width > 0 && r.Height > 0)
				{
					ZoomWindowUser(r);
					if (RectSelect != null)
						RectSelect(mouseDown, e.Location);
				}
			}
			else if (Command == enCommandAction.CMD_RECTSEL && RectSelect != null)
				RectSelect(mouseDown, e.Location);
			Command = enCommandAction.CMD_NULL;
		}
		#endregion

		#region Geometry of the view
		private bool IsVisible(PanelWork w)
		{
			if (w.State == enWorkState.Hide || w.State == enWorkState.Remove || (ShowOnlySelected && !w.Selected))
				return false;
			return viewMode != enViewMode.enMode2D_XY || actualFace <= 0 || w.Face == actualFace;
		}

		/// <summary>A point of a face as seen in the view: flat in 2D; in 3D placed on the piece by the face's frame.</summary>
		private PointF Project(short faceNumber, CAD_PNT3D p)
		{
			CAD_PNT3D[] f;
			if (viewMode == enViewMode.enMode3D && faces.TryGetValue(faceNumber, out f))
				p = new CAD_PNT3D(f[0].x + f[1].x * p.x + f[2].x * p.y + f[3].x * p.z,
					f[0].y + f[1].y * p.x + f[2].y * p.y + f[3].y * p.z,
					f[0].z + f[1].z * p.x + f[2].z * p.y + f[3].z * p.z);
			return Project(p);
		}

		/// <summary>A point of the piece as seen in the view: flat in 2D, rotated by the angles in 3D.</summary>
		private PointF Project(CAD_PNT3D p)
		{
			if (viewMode != enViewMode.enMode3D)
				return new PointF((float)p.x, (float)p.y);
			double x = p.x, y = p.y, z = p.z;
			double a = angles[0] * Math.PI / 180, b = angles[1] * Math.PI / 180, c = angles[2] * Math.PI / 180;
			double y1 = y * Math.Cos(a) - z * Math.Sin(a), z1 = y * Math.Sin(a) + z * Math.Cos(a);
			double x2 = x * Math.Cos(b) + z1 * Math.Sin(b);
			double x3 = x2 * Math.Cos(c) - y1 * Math.Sin(c), y3 = x2 * Math.Sin(c) + y1 * Math.Cos(c);
			return new PointF((float)x3, (float)y3);
		}

		/// <summary>The polyline that draws a work in the view.</summary>
		private List<PointF> Outline(PanelWork w)
		{
			List<PointF> pts = new List<PointF>();
			CAD_PNT3D[] p = w.Points;
			switch (w.Kind)
			{
				case PanelWorkKind.Arc:
				{
					CAD_PNT3D s = p[0], e = p[1], c = p[2];
					double r = Math.Sqrt((s.x - c.x) * (s.x - c.x) + (s.y - c.y) * (s.y - c.y));
					double a0 = Math.Atan2(s.y - c.y, s.x - c.x), a1 = Math.Atan2(e.y - c.y, e.x - c.x);
					double sweep = w.IsCircle ? 2 * Math.PI : a1 - a0;
					if (!w.IsCircle)
					{
						if (w.Ccw != 0 && sweep <= 0) sweep += 2 * Math.PI;
						if (w.Ccw == 0 && sweep >= 0) sweep -= 2 * Math.PI;
					}
					int n = Math.Max(4, (int)(Math.Abs(sweep) / (Math.PI / 18)));
					for (int i = 0; i <= n; i++)
					{
						double t = a0 + sweep * i / n;
						pts.Add(Project(w.Face, new CAD_PNT3D(c.x + r * Math.Cos(t), c.y + r * Math.Sin(t), s.z + (e.z - s.z) * i / n)));
					}
					if (w.Closed && !w.IsCircle)
					{
						pts.Add(Project(w.Face, new CAD_PNT3D(c.x, c.y, s.z)));
						pts.Add(pts[0]);
					}
					break;
				}
				case PanelWorkKind.Rect:
					pts.Add(Project(w.Face, new CAD_PNT3D(p[0].x, p[0].y, 0)));
					pts.Add(Project(w.Face, new CAD_PNT3D(p[1].x, p[0].y, 0)));
					pts.Add(Project(w.Face, new CAD_PNT3D(p[1].x, p[1].y, 0)));
					pts.Add(Project(w.Face, new CAD_PNT3D(p[0].x, p[1].y, 0)));
					pts.Add(pts[0]);
					break;
				default:
					foreach (CAD_PNT3D q in p)
						pts.Add(Project(w.Face, q));
					if (w.Closed && pts.Count > 2)
						pts.Add(pts[0]);
					break;
			}
			return pts;
		}
		#endregion

		#region Drawing
		private void Redraw()
		{
			if (updateLevel == 0)
				Draw();
		}

		/// <summary>Repaints the panel at once.</summary>
		public void DrawPaint() { Draw(); }

		/// <summary>Number of works drawn by the last Draw.</summary>
		internal int DrawnWorks { get; private set; }

		/// <summary>Issues the GL calls for the outline, the visible works (by state, selection and actual work) and the cursor.</summary>
		internal void Draw()
		{
			if (updateLevel > 0 || IsDisposed)
				return;
			if (!contexts)
			{
				InitializeContexts();
				contexts = true;
			}
			MakeCurrent();
			if (window.IsEmpty)
			{
				RectangleF r;
				if (GetIngombriDraw(out r))
					Fit(r);
			}
			Gl.glViewport(0, 0, ClientSize.Width, ClientSize.Height);
			Gl.glMatrixMode(Gl.GL_PROJECTION);
			Gl.glLoadIdentity();
			if (!window.IsEmpty)
				Gl.glOrtho(window.Left, window.Right, window.Top, window.Bottom, -1, 1);
			Gl.glMatrixMode(Gl.GL_MODELVIEW);
			Gl.glLoadIdentity();
			Gl.glClearColor(BackColor.R / 255f, BackColor.G / 255f, BackColor.B / 255f, 1f);
			Gl.glClear(Gl.GL_COLOR_BUFFER_BIT);

			SetColor(PanelColor);
			foreach (CAD_PNT2D[] it in panelItems)
			{
				Gl.glBegin(Gl.GL_LINES);
				foreach (CAD_PNT2D p in it)
				{
					PointF q = Project(new CAD_PNT3D(p.x, p.y, 0));
					Gl.glVertex2d(q.X, q.Y);
				}
				Gl.glEnd();
			}
			int drawn = 0;
			foreach (PanelWork w in _worksFaceList)
			{
				if (!IsVisible(w))
					continue;
				Color c = w == actualWork ? (actualColor.IsEmpty ? ActualColor : actualColor)
					: w.Selected ? SelectColor
					: w.State == enWorkState.Disable ? ControlPaint.Dark(w.Color.IsEmpty ? ForeColor : w.Color)
					: w.Color;
				SetColor(c);
				List<PointF> pts = Outline(w);
				Gl.glBegin(pts.Count == 1 ? Gl.GL_LINE_LOOP : Gl.GL_LINE_STRIP);
				foreach (PointF p in pts)
					Gl.glVertex2d(p.X, p.Y);
				Gl.glEnd();
				drawn++;
			}
			if (_cursor.HasValue && EnableCursor)
			{
				SetColor(CursorColor);
				PointF q = Project(_cursor.Value);
				double d = window.Width / 100;
				Gl.glBegin(Gl.GL_LINES);
				Gl.glVertex2d(q.X - d, q.Y); Gl.glVertex2d(q.X + d, q.Y);
				Gl.glVertex2d(q.X, q.Y - d); Gl.glVertex2d(q.X, q.Y + d);
				Gl.glEnd();
			}
			Gl.glFinish();
			DrawnWorks = drawn;
			if (!AutoSwapBuffers)
				SwapBuffers();
			Invalidate();
		}

		private static void SetColor(Color c) { Gl.glColor3ub(c.R, c.G, c.B); }

		private void OnGLError(string message)
		{
			GlError = true;
			if (GLErrors != null)
				GLErrors(message);
		}

		/// <summary>The panel's picture for printing: the visible works drawn into a bitmap of the given size.</summary>
		public Bitmap GraphicPrint(Rectangle bounds)
		{
			Bitmap bmp = new Bitmap(Math.Max(1, bounds.Width), Math.Max(1, bounds.Height));
			RectangleF r;
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				if (!GetIngombriDraw(out r))
					return bmp;
				double scale = Math.Max(r.Width / bmp.Width, r.Height / bmp.Height) * 1.05;
				if (scale <= 0) scale = 1;
				Func<PointF, PointF> map = p => new PointF((float)((p.X - r.X) / scale), (float)(bmp.Height - (p.Y - r.Y) / scale));
				foreach (PanelWork w in _worksFaceList)
				{
					if (!IsVisible(w))
						continue;
					List<PointF> pts = Outline(w).ConvertAll(p => map(p));
					using (Pen pen = new Pen(w.Color.IsEmpty || w.Color.ToArgb() == Color.White.ToArgb() ? Color.Black : w.Color))
					{
						if (pts.Count > 1)
							g.DrawLines(pen, pts.ToArray());
						else
							g.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
					}
				}
			}
			return bmp;
		}
		#endregion

		#region Simulation
		/// <summary>The last simulation command the panel received.</summary>
		public enSimState SimState { get; private set; } = enSimState.Destroy;

		internal void OnCommandStateSim(enSimState state)
		{
			SimState = state;
			Draw();
		}

		/// <summary>Runs a simulation command: Create binds the step timer, Start/Stop/End play, Destroy shows all works again.</summary>
		public void Simulation(enSimState command)
		{
			switch (command)
			{
				case enSimState.Create: sim.CreateSim(this); break;
				case enSimState.Destroy: sim.DestroySim(); break;
				case enSimState.Start: sim.Start(); break;
				case enSimState.Stop: sim.Stop(); break;
				case enSimState.End: sim.End(); break;
			}
		}

		/// <summary>Speed of the simulation: 0 default, above 0 slower, below 0 faster.</summary>
		public void SimulationSpeed(int mode)
		{
			if (mode == 0) sim.T_Initial();
			else if (mode > 0) sim.T_Increases();
			else sim.T_Decreases();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (!window.IsEmpty)
			{
				RectangleF r = window;
				Fit(r, 0);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				sim.Dispose();
			base.Dispose(disposing);
		}
		#endregion
	}
}
