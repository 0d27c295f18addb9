using System;
using System.Collections.Generic;
using System.Drawing;
using RalneVo.CadGeos.v2;

namespace RalneVo.CadPanelDraw.v2
{
	// The forms in which the CAD program (035) calls the panel.
	public partial class CadPanelDraw
	{
		/// <summary>A linear work in the given colour; the last value is the line width the caller asks for.</summary>
		public enError AddWorkLinear(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF,
			double diameter, int primaryKey, int groupKey, int extendKey, Color color, double lineWidth)
		{
			return AddWorkLinear(faceNumber, faceGeo, pointI, pointF, diameter, primaryKey, groupKey, extendKey, color, true, null);
		}

		/// <summary>An arc in the given colour; the last value is the line width the caller asks for.</summary>
		public enError AddWorkArc(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF, CAD_PNT3D pointC,
			short ccw, bool isCircle, byte plane, double diameter, int primaryKey, int groupKey, int extendKey, Color color, double lineWidth)
		{
			return AddWorkArc(faceNumber, faceGeo, pointI, pointF, pointC, ccw, isCircle, plane, diameter,
				primaryKey, groupKey, extendKey, color, true, null);
		}

		/// <summary>A closed triangle from the centre to the two points (the straight form of the pie).</summary>
		public enError AddWorkPie(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF, CAD_PNT3D pointC,
			double diameter, int primaryKey, int groupKey, int extendKey, Color color)
		{
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Poly,
				Points = new[] { pointC, pointI, pointF }, Closed = true, Diameter = diameter,
				PrimaryKey = primaryKey, GroupKey = groupKey, ExtendKey = extendKey, Color = color, ForceColor = true });
		}

		/// <summary>A turned rectangle given by its four corners, drawn closed in the colour (fillColor: its inside).</summary>
		public enError AddWorkRect(short faceNumber, short faceGeo, CAD_PNT3D p1, CAD_PNT3D p2, CAD_PNT3D p3, CAD_PNT3D p4,
			int primaryKey, int groupKey, int extendKey, Color color, Color fillColor, bool forceColor, enWorkState state)
		{
			return Add(new PanelWork { Face = faceNumber, FaceGeo = faceGeo, Kind = PanelWorkKind.Poly,
				Points = new[] { p1, p2, p3, p4 }, Closed = true, PrimaryKey = primaryKey, GroupKey = groupKey,
				ExtendKey = extendKey, Color = color, ForceColor = forceColor, State = state });
		}

		#region Settings the program sets
		public double BorderEspance { get; set; }
		public Color ColorAxeX { get; set; } = Color.Red;
		public Color ColorAxeY { get; set; } = Color.Green;
		public Color ColorAxeZ { get; set; } = Color.Blue;
		public short CombineMode { get; set; }
		/// <summary>Factor from millimetres to the panel's unit (1, or 1/25.4 for inches).</summary>
		public double ConvFat { get; set; } = 1;
		public bool CursorSameFaceDirection { get; set; }
		public enCursors CustomCursor { get; set; }
		public Color DepthThrowWorkColor { get; set; }
		public bool DrawGridPnt { get; set; }
		public bool EnableBorePath { get; set; }
		public bool EnableInternalZoomKey { get; set; }
		public bool EnablePieceIntersect { get; set; }
		public bool EnableZ3DFromLTool { get; set; }
		public string EnabledGridOn { get; set; }
		public bool FillCorrection { get; set; }
		public bool FillPoint3D { get; set; }
		public bool FlgDebug { get; set; }
		public bool IsTrace { get; set; }
		/// <summary>The program's technology (tools and their sizes), kept for the works drawn with their tool.</summary>
		public object CadTecno { get; set; }
		public double GroupLineWidth { get; set; } = 1;
		public double LenghTool { get; set; }
		public double LenghtNormal { get; set; }
		public enMatchMode MatchModel { get; set; }
		public Color ModelProfileColor { get; set; }
		public int MouseMinMove { get; set; }
		/// <summary>Pixels round the mouse a work is picked within (the least and the most).</summary>
		public int PickBoxSize { get; set; } = 4;
		public int PickBoxSizeMax { get; set; } = 12;
		public bool ReduceCostructor3D { get; set; }
		public bool RotateTexture { get; set; }
		public bool ShowMatchWin { get; set; }
		public int StrokeTratto3D { get; set; }
		public enViewEspanceMode ViewEspanceMode { get; set; }
		public enGridViewMode ViewGridMode { get; set; }
		/// <summary>The keys of the construction groups drawn in 3D, as the program lists them.</summary>
		public string CostructorKeys2 { get; private set; }
		public void DrawCostructorKey2(string keys) { CostructorKeys2 = keys; Redraw(); }
		#endregion

		#region Update and view
		public void EndUpdate(bool all)
		{
			if (all)
				updateLevel = 0;
			EndUpdate();
		}

		/// <summary>Drops every pending BeginUpdate and draws.</summary>
		public void ResetUpdate()
		{
			updateLevel = 0;
			Redraw();
		}

		/// <summary>The GL context is made again on the next drawing.</summary>
		public void UpdateContext()
		{
			contexts = false;
			Redraw();
		}

		/// <summary>Rotation of the 3D view; a reset (1 or true) also fits the piece again.</summary>
		public void SetAngleRotorner(double angleX, double angleY, double angleZ, int reset)
		{
			SetAngleRotorner(angleX, angleY, angleZ);
			if (reset != 0)
				ZoomExtends();
		}

		public void SetAngleRotorner(double angleX, double angleY, double angleZ, bool reset)
		{
			SetAngleRotorner(angleX, angleY, angleZ, reset ? 1 : 0);
		}

		public void GridMode(double originX, double originY, double stepX, double stepY, short mode, double dot, enGridViewMode view)
		{
			ViewGridMode = view;
			GridMode(originX, originY, stepX, stepY, mode, dot);
		}

		public void GridMode(double originX, double originY, double stepX, double stepY, short mode, double dot)
		{
			gridPntMode = mode;
			gridPntDot = dot;
			GridMode(originX, originY, stepX, stepY);
		}

		/// <summary>Zoom in when the view is wider than the works, else out: the one key that toggles the zoom.</summary>
		public void ZoomInOut()
		{
			RectangleF r;
			if (window.IsEmpty || !GetIngombriDraw(out r) || window.Width > r.Width * 1.5)
				ZoomIn();
			else
				ZoomOut();
		}

		/// <summary>The next window drawn with the mouse is handed to RectSelect (no zoom).</summary>
		public void BegingRectSelection() { Command = enCommandAction.CMD_RECTSEL; }

		public void ClearZoomStack(short faceNumber)
		{
			if (faceNumber < 0 || faceNumber == actualFace)
				ClearZoomStack();
		}

		/// <summary>Whether zooms are kept for that face seen in that mode (the stack belongs to the view shown).</summary>
		public bool CheckZoomStack(short faceNumber, enViewMode mode)
		{
			return CheckZoomStack() && (faceNumber < 0 || faceNumber == actualFace) && mode == viewMode;
		}

		public bool GetIngombriDraw(out CAD_RECT3D rect)
		{
			RectangleF r;
			bool ok = GetIngombriDraw(out r);
			rect = new CAD_RECT3D(r.Left, r.Top, 0, r.Right, r.Bottom, ok ? dimS : 0);
			return ok;
		}

		public short MousePoint(short faceNumber, CAD_PNT3D point, ref CAD_PNT2D screen)
		{
			Point s = Point.Empty;
			short r = MousePoint(faceNumber, point, ref s);
			screen = new CAD_PNT2D(s.X, s.Y);
			return r;
		}

		/// <summary>The point of the face under a screen point (2D views); answers 0, or -1 when nothing is shown.</summary>
		public short FacePoint(short faceNumber, CAD_PNT2D screen, ref CAD_PNT3D point)
		{
			if (window.IsEmpty || viewMode == enViewMode.enMode3D)
				return -1;
			PointF p = ToPlane(new Point((int)screen.x, (int)screen.y));
			point = new CAD_PNT3D(p.X, p.Y, 0);
			return 0;
		}
		#endregion

		#region Faces and outline
		private readonly Dictionary<short, double[]> faceDims = new Dictionary<short, double[]>();

		/// <summary>The size of a face (a negative number: the same face, not valid for works).</summary>
		public void FaceDimension(short faceNumber, double lx, double ly, double lz, short orderZ, short grafX, short grafY,
			bool isCurve, short item, short surfaceKind, short tanIn, short tanOut)
		{
			faceDims[Math.Abs(faceNumber)] = new[] { lx, ly, lz };
		}

		internal double[] FaceSize(short faceNumber)
		{
			double[] d;
			return faceDims.TryGetValue(faceNumber, out d) ? d : null;
		}

		private readonly Dictionary<short, CAD_ARCSPACE> faceArcs = new Dictionary<short, CAD_ARCSPACE>();

		/// <summary>The frame of a curved face: it starts at its arc's start point; the arc is kept with the face.</summary>
		public void FaceCorner(short faceNumber, CAD_ARCSPACE arc, CAD_PNT3D pX, CAD_PNT3D pXY, CAD_PNT3D pY, CAD_PNT3D pZ,
			CAD_PNT3D p3, short orderZ, bool isCurve, short curvePlane, short kind)
		{
			if (isCurve)
				faceArcs[Math.Abs(faceNumber)] = arc;
			else
				faceArcs.Remove(Math.Abs(faceNumber));
			FaceCorner(faceNumber, arc.sp, pX, pXY, pY, pZ, p3, orderZ, kind);
		}

		/// <summary>Forgets the faces whose numbers lie in the range "first;last" (any separator).</summary>
		public void RemoveFaceList(string range)
		{
			string[] p = (range ?? "").Split(new[] { ';', ',', '-', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries);
			short a, b;
			if (p.Length == 0 || !short.TryParse(p[0], out a))
				return;
			if (p.Length < 2 || !short.TryParse(p[p.Length - 1], out b))
				b = a;
			foreach (short f in new List<short>(faces.Keys))
				if (f >= a && f <= b)
					faces.Remove(f);
			_worksFaceList.RemoveAll(w => w.Face >= a && w.Face <= b);
			Redraw();
		}

		/// <summary>An edge of the outline with its third point (an arc's centre when arc is not 0).</summary>
		public void PanelAddItem(CAD_PNT2D p1, CAD_PNT2D p2, CAD_PNT2D p3, short arc, bool first, bool faceEmpty, int nItem, int row)
		{
			if (arc == 0)
			{
				PanelAddItem(p1, p2, first, faceEmpty, nItem);
				return;
			}
			double r = Math.Sqrt((p1.x - p3.x) * (p1.x - p3.x) + (p1.y - p3.y) * (p1.y - p3.y));
			double a0 = Math.Atan2(p1.y - p3.y, p1.x - p3.x), a1 = Math.Atan2(p2.y - p3.y, p2.x - p3.x);
			double sweep = a1 - a0;
			if (arc > 0 && sweep <= 0) sweep += 2 * Math.PI;
			if (arc < 0 && sweep >= 0) sweep -= 2 * Math.PI;
			CAD_PNT2D prev = p1;
			for (int i = 1; i <= 16; i++)
			{
				double t = a0 + sweep * i / 16;
				CAD_PNT2D q = i == 16 ? p2 : new CAD_PNT2D(p3.x + r * Math.Cos(t), p3.y + r * Math.Sin(t));
				PanelAddItem(prev, q, first && i == 1, faceEmpty, nItem);
				prev = q;
			}
		}
		#endregion

		#region Works: actual, states, styles
		public void ActiveWorkActual(short faceNumber, int primaryKey, int groupKey, int extendKey)
		{
			ActiveWorkActual(faceNumber, primaryKey, groupKey, extendKey, Color.Empty);
		}

		/// <summary>The actual work (key on the face) is marked and the cursor stands on the point; originIndex -1: no origin mark.</summary>
		public void ActiveWorkActual(short faceNumber, double x, double y, double z, int primaryKey, int originIndex)
		{
			_cursor = primaryKey < 0 ? (CAD_PNT3D?)null : new CAD_PNT3D(x, y, z);
			ActiveWorkActual(faceNumber, primaryKey, 0, originIndex, Color.Empty);
		}

		public void ActiveWorkActual(short faceNumber, double x, double y, double z, int primaryKey, int originIndex, ref string info)
		{
			ActiveWorkActual(faceNumber, x, y, z, primaryKey, originIndex);
			info = actualWork == null ? "" : actualWork.PrimaryKey + ";" + actualWork.GroupKey + ";" + actualWork.ExtendKey;
		}

		/// <summary>
		/// The face's works take state; with others set the works of the other faces take stateOthers,
		/// those linked to the face (same group) stateLinked; the rest stay as they are.
		/// </summary>
		public void SetStateWorkByFace(short faceNumber, enWorkState state, bool onlyFace, enWorkState stateOthers,
			bool others, enWorkState stateLinked)
		{
			foreach (PanelWork w in _worksFaceList)
			{
				if (w.Face == faceNumber)
					w.State = state;
				else if (others && !onlyFace)
					w.State = w.FaceGeo == faceNumber ? stateLinked : stateOthers;
			}
			Redraw();
		}

		public void DrawStyleWorkByFace(short faceNumber, enViewPenStyles style, Color color, float width)
		{
			DrawStyle(w => w.Face == faceNumber, style, color, width);
		}

		/// <summary>Pen style, colour and width of the works of the face whose keys the list holds (";3;7;").</summary>
		public void DrawStyleWorkList(short faceNumber, string keys, enViewPenStyles style, Color color, float width)
		{
			string list = ";" + (keys ?? "") + ";";
			DrawStyle(w => w.Face == faceNumber && list.Contains(";" + w.PrimaryKey + ";"), style, color, width);
		}

		private void DrawStyle(Predicate<PanelWork> which, enViewPenStyles style, Color color, float width)
		{
			foreach (PanelWork w in _worksFaceList)
				if (which(w))
				{
					w.PenStyle = style;
					w.PenWidth = width > 0 ? width : 1f;
					if (!color.IsEmpty)
						w.Color = color;
				}
			Redraw();
		}
		#endregion

		#region Auxiliary works (preview of moved, turned, mirrored works)
		private readonly Dictionary<short, List<PanelWork>> auxSource = new Dictionary<short, List<PanelWork>>();

		/// <summary>Keeps copies of the face's works whose keys the list holds, in the colour, as the source of the preview.</summary>
		public void PushWorkListAux(short faceNumber, string keys, int groupKey, Color color)
		{
			PushWorkListAux(faceNumber, keys, groupKey, color, false, long.MaxValue);
		}

		public void PushWorkListAux(short faceNumber, string keys, int groupKey, Color color, bool append)
		{
			PushWorkListAux(faceNumber, keys, groupKey, color, append, long.MaxValue);
		}

		public void PushWorkListAux(short faceNumber, string keys, int groupKey, Color color, bool append, long maxWorks)
		{
			List<PanelWork> src;
			if (!append || !auxSource.TryGetValue(faceNumber, out src))
				auxSource[faceNumber] = src = new List<PanelWork>();
			string list = ";" + (keys ?? "") + ";";
			foreach (PanelWork w in _worksFaceList)
			{
				if (src.Count >= maxWorks)
					break;
				if (w.Face == faceNumber && !w.Aux && list.Contains(";" + w.PrimaryKey + ";"))
				{
					PanelWork c = w.Copy();
					c.Color = color;
					c.GroupKey = groupKey;
					c.Selected = false;
					src.Add(c);
				}
			}
		}

		/// <summary>Forgets the face's preview source and its drawn copies.</summary>
		public void PopWorkListAux(short faceNumber, int groupKey)
		{
			auxSource.Remove(faceNumber);
			RemoveWorkListAux(faceNumber);
		}

		/// <summary>Removes the drawn preview copies of the face.</summary>
		public void RemoveWorkListAux(short faceNumber)
		{
			_worksFaceList.RemoveAll(w => w.Aux && (faceNumber < 0 || w.Face == faceNumber));
			Redraw();
		}

		/// <summary>Draws the face's preview source with the steps applied, as works of the group.</summary>
		public void DrawWorkListAux(short faceNumber, int groupKey, AuxCommands commands)
		{
			List<PanelWork> src;
			if (!auxSource.TryGetValue(faceNumber, out src))
				return;
			foreach (PanelWork w in src)
			{
				PanelWork c = w.Copy();
				c.Aux = true;
				c.GroupKey = groupKey;
				for (int i = 0; i < c.Points.Length; i++)
					foreach (Command cmd in commands ?? new AuxCommands())
						c.Points[i] = Apply(cmd, c.Points[i]);
				if (commands != null && c.Kind == PanelWorkKind.Arc)
					foreach (Command cmd in commands)
						if (cmd.Type == 3)
							c.Ccw = (short)(c.Ccw == 0 ? 1 : 0);
				_worksFaceList.Add(c);
			}
			Redraw();
		}

		internal static CAD_PNT3D Apply(Command cmd, CAD_PNT3D p)
		{
			switch (cmd.Type)
			{
				case 1:
					return new CAD_PNT3D(p.x + cmd.Qx, p.y + cmd.Qy, p.z);
				case 2:
				{
					double a = cmd.Ang * Math.PI / 180, dx = p.x - cmd.Qx, dy = p.y - cmd.Qy;
					return new CAD_PNT3D(cmd.Qx + dx * Math.Cos(a) - dy * Math.Sin(a), cmd.Qy + dx * Math.Sin(a) + dy * Math.Cos(a), p.z);
				}
				case 3:
				{
					double ux = cmd.Qx1 - cmd.Qx, uy = cmd.Qy1 - cmd.Qy, l = ux * ux + uy * uy;
					if (l == 0)
						return new CAD_PNT3D(2 * cmd.Qx - p.x, 2 * cmd.Qy - p.y, p.z);
					double t = ((p.x - cmd.Qx) * ux + (p.y - cmd.Qy) * uy) / l;
					double fx = cmd.Qx + t * ux, fy = cmd.Qy + t * uy;
					return new CAD_PNT3D(2 * fx - p.x, 2 * fy - p.y, p.z);
				}
				default:
					return p;
			}
		}
		#endregion

		#region Grid points, snap points
		private readonly List<CAD_PNT2D> gridPoints = new List<CAD_PNT2D>();
		private short gridPntMode;
		private double gridPntDot;

		public void AddOnePntGrid(double x, double y) { gridPoints.Add(new CAD_PNT2D(x, y)); }

		public void ClearPntGrid() { gridPoints.Clear(); }

		public void GridPntMode(short mode, double dot)
		{
			gridPntMode = mode;
			gridPntDot = dot;
			Redraw();
		}

		/// <summary>The grid points of the actual face as small point works of the group, in the colour.</summary>
		public void AddWorkRectSnap(int groupKey, Color color)
		{
			short face = actualFace < 0 ? (short)0 : actualFace;
			foreach (CAD_PNT2D p in gridPoints)
				Add(new PanelWork { Face = face, FaceGeo = face, Kind = PanelWorkKind.Point,
					Points = new[] { new CAD_PNT3D(p.x, p.y, 0) }, Diameter = gridPntDot, GroupKey = groupKey, Color = color, ForceColor = true });
		}
		#endregion

		#region Model and match
		private int modelMode = -1;

		/// <summary>Starts the model view in the mode (0: the model without profiles).</summary>
		public void InitModel(int mode)
		{
			modelMode = mode;
			Redraw();
		}

		/// <summary>The number of faces that can be matched (those with a frame).</summary>
		public int GetMasterCount() { return modelMode < 0 ? 0 : faces.Count; }

		/// <summary>
		/// The work under a screen point (within PickBoxSizeMax pixels), on the face (-1: any, -3: a work
		/// is wanted). Answers the point's coordinates (null where not known) or null when nothing is there.
		/// </summary>
		public object RelativeFacePoint(short faceNumber, int nextFace, int matchWork, int x, int y, out short faceOut, out int primaryKey)
		{
			faceOut = -1;
			primaryKey = 0;
			PanelWork hit;
			CAD_PNT3D p;
			if (!Pick(faceNumber, x, y, out hit, out p))
				return matchWork != 0 || window.IsEmpty ? null : FacePointObject(x, y);
			faceOut = hit.Face;
			primaryKey = hit.PrimaryKey;
			return new object[] { p.x, p.y, p.z };
		}

		private object FacePointObject(int x, int y)
		{
			PointF p = ToPlane(new Point(x, y));
			return new object[] { (double)p.X, (double)p.Y, null };
		}

		/// <summary>The model edge under a screen point (y from the bottom): its face, start and end; 0 found, -1 not.</summary>
		public short PanelModelMatch(int x, int y, out short face, out bool hole, out CAD_PNT3D p0, out CAD_PNT3D pX)
		{
			CAD_PNT3D pZ, pXY;
			int id;
			bool arc;
			short ccw;
			return PanelModelMatch(x, y, out face, out hole, out p0, out pX, out id, out arc, out pZ, out ccw, out pXY);
		}

		public short PanelModelMatch(int x, int y, out short face, out bool hole, out CAD_PNT3D p0, out CAD_PNT3D pX, out long id,
			out bool isArc, out CAD_PNT3D pZ, out short ccw, out CAD_PNT3D pXY)
		{
			int key;
			short r = PanelModelMatch(x, y, out face, out hole, out p0, out pX, out key, out isArc, out pZ, out ccw, out pXY);
			id = key;
			return r;
		}

		private short PanelModelMatch(int x, int y, out short face, out bool hole, out CAD_PNT3D p0, out CAD_PNT3D pX, out int id,
			out bool isArc, out CAD_PNT3D pZ, out short ccw, out CAD_PNT3D pXY)
		{
			PanelWork hit;
			CAD_PNT3D p;
			face = -1; hole = false; id = -1; isArc = false; ccw = 0;
			p0 = pX = pZ = pXY = new CAD_PNT3D();
			if (!Pick(-1, x, ClientSize.Height - y, out hit, out p))
				return -1;
			face = hit.Face;
			id = hit.PrimaryKey;
			isArc = hit.Kind == PanelWorkKind.Arc;
			hole = isArc && hit.IsCircle;
			ccw = hit.Ccw;
			p0 = hit.Points[0];
			pX = hit.Points.Length > 1 ? hit.Points[1] : hit.Points[0];
			pZ = isArc ? hit.Points[2] : p;
			pXY = p;
			return 0;
		}

		/// <summary>The nearest visible work to a screen point within the pick box, and the nearest point of its drawing.</summary>
		private bool Pick(short faceNumber, int x, int y, out PanelWork hit, out CAD_PNT3D at)
		{
			hit = null;
			at = new CAD_PNT3D();
			if (window.IsEmpty)
				return false;
			double best = Math.Max(PickBoxSize, PickBoxSizeMax);
			foreach (PanelWork w in _worksFaceList)
			{
				if (!IsVisible(w) || w.Aux || (faceNumber >= 0 && w.Face != faceNumber))
					continue;
				foreach (PointF q in Outline(w))
				{
					Point s = ToScreen(q);
					double d = Math.Sqrt((s.X - x) * (s.X - x) + (s.Y - y) * (s.Y - y));
					if (d <= best)
					{
						best = d;
						hit = w;
						at = new CAD_PNT3D(q.X, q.Y, w.Points[0].z);
					}
				}
			}
			return hit != null;
		}
		#endregion
	}
}
