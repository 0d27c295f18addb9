using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.CadPreview.v2
{
	/// <summary>
	/// The preview of a piece program: the toolbar and the drawing panel (InitComp), the program read
	/// through CadPezzo and its works shown on the panel, the view commands and the display options,
	/// which SaveStatus/LoadStatus keep in a file.
	/// </summary>
	public partial class CadPreviewCnt
	{
		private ToolStrip ToolBar;
		private ToolStripButton idViewDraw, idView3D, idViewXY1, idViewXY2, idViewXY3, idViewXY4, idViewXY5, idViewXY6,
			idViewBox, idViewGrid, idViewPoint, idViewArrow, idViewZ3d, idViewFiNone, idViewFiEmpty, idViewFi,
			idViewTrim3d, idViewTrimF, idViewTrimP, idViewTrimL, idModelFill, idStart, idStop, idEnd,
			idSpeedDef, idSpeedDown, idSpeedUp, idShowCursor, idProfile_Single;
		private ToolStripSeparator toolStripSeparator1, toolStripSeparator2, toolStripSeparator3, toolStripSeparator4,
			toolStripSeparator5, idSepCmd1, idSepCmd2;
		private RalneVo.CadPanelDraw.v2.CadPanelDraw GLPreview;

		private CadPezzo pezzo;
		private CadIni cadIni;
		private RalneVo.CadModel.v2.CadDBModel cadWorks;
		private string setting = "", settingRun = "";
		private bool enableDrawing = true;
		private double[] angleDef = { -60, 0, -30 };
		private readonly Dictionary<string, enOnOff> switches = new Dictionary<string, enOnOff>();
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public CadPreviewCnt()
		{
			InitComp();
			ViewSide = -1;
			BorderSpace = 50;
			BorderEspance = 25;
			LenghtArrow = 10;
			ProfileColor = Color.White;
			PointColor = Color.Yellow;
		}

		/// <summary>The drawing panel (the preview draws on it).</summary>
		public RalneVo.CadPanelDraw.v2.CadPanelDraw PanelDraw { get { return GLPreview; } }

		/// <summary>True when InitEnviron accepted the installation given to UpdateAll (Compute needs it).</summary>
		public bool IsInit { get; private set; }

		/// <summary>Text of the last drawing error the panel reported.</summary>
		public string LastError { get; private set; }

		#region Options
		public enDockStyle DockToolBar
		{
			get
			{
				switch (ToolBar.Dock)
				{
					case DockStyle.Left: return enDockStyle.enLeft;
					case DockStyle.Bottom: return enDockStyle.enBottom;
					case DockStyle.Right: return enDockStyle.enRight;
					default: return enDockStyle.enTop;
				}
			}
			set
			{
				ToolBar.Dock = value == enDockStyle.enLeft ? DockStyle.Left : value == enDockStyle.enBottom ? DockStyle.Bottom
					: value == enDockStyle.enRight ? DockStyle.Right : DockStyle.Top;
				ToolBar.LayoutStyle = ToolBar.Dock == DockStyle.Left || ToolBar.Dock == DockStyle.Right
					? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
			}
		}

		public bool ShowToolBar { get { return ToolBar.Visible; } set { ToolBar.Visible = value; } }

		public enViewMode ViewMode
		{
			get { return GLPreview.ViewMode; }
			set
			{
				GLPreview.ViewMode = value;
				idView3D.Checked = value == enViewMode.enMode3D;
				idViewDraw.Checked = value == enViewMode.enMode2D_3D;
				if (enableDrawing)
					GLPreview.ZoomAll();
			}
		}

		/// <summary>The side shown (-1: all); side 0 is face 1000 on the panel.</summary>
		public short ViewSide
		{
			get { return GLPreview.ActualFace == CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 ? (short)0 : GLPreview.ActualFace; }
			set { GLPreview.ActualFace = value == 0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : value; }
		}

		public enTrim TrimType { get { return GLPreview.TrimType; } set { GLPreview.TrimType = value; } }
		public enDepthTool ViewDepthTool { get; set; }
		public double BorderSpace { get { return GLPreview.BorderSpace; } set { GLPreview.BorderSpace = value; } }
		public double BorderEspance { get; set; }
		public double LenghtArrow { get { return GLPreview.LenghtArrow; } set { GLPreview.LenghtArrow = value; } }
		public double MinLenghLineForArrow { get { return GLPreview.MinLenghLineForArrow; } set { GLPreview.MinLenghLineForArrow = value; } }
		public double DiameterPoint { get { return GLPreview.DiameterPoint; } set { GLPreview.DiameterPoint = value; } }

		public override Color BackColor
		{
			get { return GLPreview == null ? base.BackColor : GLPreview.BackColor; }
			set { base.BackColor = value; if (GLPreview != null) GLPreview.BackColor = value; }
		}

		public Color PanelColor { get { return GLPreview.PanelColor; } set { GLPreview.PanelColor = value; } }
		public Color SelectFaceColor { get { return GLPreview.SelectFaceColor; } set { GLPreview.SelectFaceColor = value; } }
		public Color Costructor3DColor { get { return GLPreview.CostructorColor3D; } set { GLPreview.CostructorColor3D = value; } }
		public Color PointColor { get { return GLPreview.PointColor; } set { GLPreview.PointColor = value; } }
		public Color AreaFillColor { get { return GetColor("AreaFill"); } set { colors["AreaFill"] = value; } }
		public Color AirColor { get { return GetColor("Air"); } set { colors["Air"] = value; } }
		public Color SetupColor { get { return GetColor("Setup"); } set { colors["Setup"] = value; } }
		/// <summary>Color of the works' paths.</summary>
		public Color ProfileColor { get { return GetColor("Profile"); } set { colors["Profile"] = value; } }
		public Color ExtraColor { get { return GetColor("Extra"); } set { colors["Extra"] = value; } }
		public Color CostructoColor { get { return GetColor("Costructo"); } set { colors["Costructo"] = value; } }

		private Color GetColor(string name)
		{
			Color c;
			return colors.TryGetValue(name, out c) ? c : Color.Empty;
		}

		/// <summary>While false, the view and zoom commands are not drawn.</summary>
		public bool EnableDrawing
		{
			get { return enableDrawing; }
			set
			{
				if (value == enableDrawing)
					return;
				enableDrawing = value;
				if (value)
					GLPreview.EndUpdate();
				else
					GLPreview.BeginUpdate();
			}
		}

		/// <summary>When set, a program is shown only where the panel's system check passes.</summary>
		public bool EnableValidVersion { get; set; }
		public bool EnablePieceIntersect { get; set; }

		private enOnOff Get(string name) { enOnOff v; return switches.TryGetValue(name, out v) ? v : enOnOff.enMyOff; }
		private static bool On(enOnOff v) { return v == enOnOff.enMyOn; }

		public enOnOff LowDetails { get { return Get("LowDetails"); } set { switches["LowDetails"] = value; GLPreview.LowDetails = On(value); } }
		public enOnOff ViewEspanceHorizzontal { get { return Get("ViewEspanceHorizzontal"); } set { switches["ViewEspanceHorizzontal"] = value; } }
		public enOnOff ViewArrow { get { return Get("ViewArrow"); } set { switches["ViewArrow"] = value; GLPreview.EnableArrow = idViewArrow.Checked = On(value); } }
		public enOnOff ViewPoint { get { return Get("ViewPoint"); } set { switches["ViewPoint"] = value; GLPreview.EnablePoint = idViewPoint.Checked = On(value); } }
		public enOnOff ViewCostructor3D { get { return Get("ViewCostructor3D"); } set { switches["ViewCostructor3D"] = value; } }
		public enOnOff ViewPYY { get { return Get("ViewPYY"); } set { switches["ViewPYY"] = value; GLPreview.ViewPYY = On(value); } }
		public enOnOff ViewGrid { get { return Get("ViewGrid"); } set { switches["ViewGrid"] = value; GLPreview.EnableGrid = idViewGrid.Checked = On(value); } }
		public enOnOff AirWorkDot { get { return Get("AirWorkDot"); } set { switches["AirWorkDot"] = value; GLPreview.AirWorkDot = On(value); } }
		public enOnOff AirWork3D { get { return Get("AirWork3D"); } set { switches["AirWork3D"] = value; GLPreview.AirWork3D = On(value); } }
		public enOnOff EnableDisplayList { get { return Get("EnableDisplayList"); } set { switches["EnableDisplayList"] = value; GLPreview.EnableDisplayList = On(value); } }
		public enOnOff TriadAxis { get { return Get("TriadAxis"); } set { switches["TriadAxis"] = value; GLPreview.TriadAxis = On(value); } }
		public enOnOff TriadAxisFace3D { get { return Get("TriadAxisFace3D"); } set { switches["TriadAxisFace3D"] = value; GLPreview.TriadAxisFace3D = On(value); } }
		public enOnOff Draw3DReduce { get { return Get("Draw3DReduce"); } set { switches["Draw3DReduce"] = value; } }
		public enOnOff PrgPanelColor { get { return Get("PrgPanelColor"); } set { switches["PrgPanelColor"] = value; } }
		public enOnOff PrgViewCostructor { get { return Get("PrgViewCostructor"); } set { switches["PrgViewCostructor"] = value; } }

		public string PanelPattern { get { return GLPreview.PanelPattern; } set { GLPreview.PanelPattern = value; } }
		public string SelectFacePattern { get { return GLPreview.SelectFacePattern; } set { GLPreview.SelectFacePattern = value; } }
		#endregion

		#region View commands
		public void Redraw() { if (enableDrawing) GLPreview.DrawPaint(); }

		/// <summary>Closes the program and empties the panel.</summary>
		public void Clear()
		{
			if (pezzo != null && pezzo.IsPiece)
				pezzo.FileClose();
			GLPreview.Clear();
		}

		/// <summary>The rotation the 3D reset goes back to.</summary>
		public void SetAngleViewDef(double defAngleX, double defAngleY, double defAngleZ)
		{
			angleDef = new[] { defAngleX, defAngleY, defAngleZ };
		}

		public void SetAngleRotorner(double angleX, double angleY, double angleZ) { GLPreview.SetAngleRotorner(angleX, angleY, angleZ); }
		public void GetAngleRotorner(out double angleX, out double angleY, out double angleZ) { GLPreview.GetAngleRotorner(out angleX, out angleY, out angleZ); }

		/// <summary>Shows one side flat (side 0 is face 1000 on the panel).</summary>
		public void ViewXYFace(short faceNumber, int autoRot)
		{
			GLPreview.ViewXYFace(faceNumber == 0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : faceNumber, autoRot != 0);
			idView3D.Checked = false;
		}

		public void GridMode(double originX, double originY, double stepX, double stepY) { GLPreview.GridMode(originX, originY, stepX, stepY); }
		public void Pan() { GLPreview.Pan(); }
		public void ZoomAll() { GLPreview.ZoomAll(); }
		public void ZoomWin() { GLPreview.ZoomWindowUser(); }
		public void ZoomPrevious() { GLPreview.ZoomPrevious(); }
		public void ZoomExtends() { GLPreview.ZoomExtends(); }

		private void View3DReset()
		{
			GLPreview.BeginUpdate();
			GLPreview.SetAngleRotorner(angleDef[0], angleDef[1], angleDef[2]);
			GLPreview.ActualFace = -1;
			ViewMode = enViewMode.enMode3D;
			GLPreview.EndUpdate();
		}
		#endregion

		#region Program
		/// <summary>The settings handed to the piece library when a program is read (szSetting) and computed (szSettingRun).</summary>
		public void InitMode(string szSetting, string szSettingRun)
		{
			setting = szSetting ?? "";
			settingRun = szSettingRun ?? "";
		}

		/// <summary>
		/// The installation (folder and machine): its works DB is loaded and the piece library set up
		/// on it. InitEnviron checks the library's licence key; where it refuses, programs are still
		/// read and shown, but not computed.
		/// </summary>
		public void UpdateAll(string newFolder, string newMachine)
		{
			cadIni = new CadIni(newFolder, newMachine);
			cadWorks = new RalneVo.CadModel.v2.CadDBModel();
			cadWorks.Initialize(newFolder, newMachine, '.');
			cadWorks.FileLoadDB();
			IsInit = Piece().InitEnviron(ref cadIni, ref cadWorks, CAD_PIECEINST.inst_main, 1);
		}

		private CadPezzo Piece()
		{
			if (pezzo == null)
			{
				// CadPezzo's constructor sets the thread's number format; the control's thread keeps its own.
				CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
				pezzo = new CadPezzo();
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			return pezzo;
		}

		/// <summary>
		/// Reads a program: its setting, description, dimensions ("L;H;S") and variables ("name=data;...")
		/// come back in the fields, and its works are shown. Answers 0, or the library's error with Error set.
		/// </summary>
		public short ReadDataField(string PathFile, ref string Setting, ref string Descr, ref string ModeExe, ref string Dims,
			ref string VarsO, ref string VarsV, ref string VarsR, ref string CstSpec, ref string CstOpti,
			ref string CstLink, ref string CstInfo, ref string Error)
		{
			string settingOut;
			short r = Piece().FileOpen(PathFile, string.IsNullOrEmpty(Setting) ? setting : Setting, out settingOut);
			if (r != 0)
			{
				Error = PathFile;
				GLPreview.Clear();
				return r;
			}
			Setting = settingOut ?? "";
			Descr = pezzo.PieceDescr;
			short unit = 0;
			double l = 0, h = 0, s = 0;
			pezzo.GetDims(ref unit, ref l, ref h, ref s);
			Dims = string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", l, h, s);
			VarsO = ReadVars(CAD_PIECESECT.enSectVarO);
			VarsV = ReadVars(CAD_PIECESECT.enSectVarV);
			VarsR = ReadVars(CAD_PIECESECT.enSectVarR);
			Error = "";
			return ShowPiece(ref Error);
		}

		private string ReadVars(CAD_PIECESECT sector)
		{
			StringBuilder sb = new StringBuilder();
			short n = pezzo.NumVars(sector);
			for (short i = 1; i <= n; i++)
			{
				PieceOneVar v = new PieceOneVar();
				v.Initialize(i);
				if (pezzo.GetVars(sector, ref v) != 0)
					continue;
				if (sb.Length > 0)
					sb.Append(';');
				sb.Append(v.stName).Append('=').Append(v.stData);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Opens a program, applies the dimensions ("L;H;S") and variables ("name=data;...") given,
		/// computes it and shows it. Answers 0, or the error with Error set.
		/// </summary>
		public short Compute(string PathFile, string ModeExe, string Dims, string VarsO, string VarsV, string VarsR,
			string CstSpec, string CstOpti, string CstLink, string CstInfo, string Esclude, ref string Error)
		{
			string settingOut;
			short r = Piece().FileOpen(PathFile, setting, out settingOut);
			if (r != 0)
			{
				Error = PathFile;
				return r;
			}
			if (!string.IsNullOrEmpty(Dims))
			{
				string[] d = Dims.Split(';');
				double l, h, s;
				short unit = 0;
				double l0 = 0, h0 = 0, s0 = 0;
				pezzo.GetDims(ref unit, ref l0, ref h0, ref s0);
				if (d.Length != 3 || !double.TryParse(d[0], NumberStyles.Float, CultureInfo.InvariantCulture, out l)
					|| !double.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out h)
					|| !double.TryParse(d[2], NumberStyles.Float, CultureInfo.InvariantCulture, out s))
				{
					Error = Dims;
					return -1;
				}
				r = pezzo.SetDims(unit, l, h, s);
				if (r != 0)
				{
					Error = Dims;
					return r;
				}
			}
			foreach (var sector in new[] { new { S = CAD_PIECESECT.enSectVarO, V = VarsO }, new { S = CAD_PIECESECT.enSectVarV, V = VarsV },
				new { S = CAD_PIECESECT.enSectVarR, V = VarsR } })
			{
				if (string.IsNullOrEmpty(sector.V))
					continue;
				foreach (string pair in sector.V.Split(';'))
				{
					int eq = pair.IndexOf('=');
					if (eq <= 0)
						continue;
					PieceOneVar v = new PieceOneVar();
					v.Initialize(-1);
					v.stName = pair.Substring(0, eq).Trim();
					if (pezzo.GetVars(sector.S, ref v) != 0)
					{
						Error = pair;
						return -1;
					}
					v.stData = pair.Substring(eq + 1);
					r = pezzo.SetVars(sector.S, ref v, 0, 1);
					if (r != 0)
					{
						Error = pair;
						return r;
					}
				}
			}
			r = pezzo.Compute(1, 0, string.IsNullOrEmpty(settingRun) ? ".ALL." : settingRun);
			if (r != 0)
			{
				Error = PathFile;
				return r;
			}
			Error = "";
			return ShowPiece(ref Error);
		}

		/// <summary>Puts the piece's box and its works (from the piece matrix) on the panel and fits them.</summary>
		private short ShowPiece(ref string error)
		{
			if (EnableValidVersion && !GLPreview.IsValidVersion)
			{
				error = "IsValidVersion";
				return -1;
			}
			short exit = 0;
			object[,] m = pezzo.GetMatrixPiece(0, "", setting, ref exit) as object[,];
			short unit = 0;
			double l = 0, h = 0, s = 0;
			pezzo.GetDims(ref unit, ref l, ref h, ref s);
			GLPreview.BeginUpdate();
			GLPreview.Clear();
			GLPreview.PanelDimensions(l, h, s, true, 0);
			GLPreview.PanelAddItem(new CAD_PNT2D(0, 0), new CAD_PNT2D(l, 0), true, false, 0);
			GLPreview.PanelAddItem(new CAD_PNT2D(l, 0), new CAD_PNT2D(l, h), false, false, 0);
			GLPreview.PanelAddItem(new CAD_PNT2D(l, h), new CAD_PNT2D(0, h), false, false, 0);
			GLPreview.PanelAddItem(new CAD_PNT2D(0, h), new CAD_PNT2D(0, 0), false, false, 0);
			short result = 0;
			for (int i = 0; m != null && i < m.GetLength(0); i++)
			{
				short side = Convert.ToInt16(m[i, 0]);
				short face = side == 0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : side;
				int prog = Convert.ToInt32(m[i, 1]);
				CAD_PNT3D a = new CAD_PNT3D(Convert.ToDouble(m[i, 4]), Convert.ToDouble(m[i, 5]), Convert.ToDouble(m[i, 6]));
				CAD_PNT3D b = new CAD_PNT3D(Convert.ToDouble(m[i, 7]), Convert.ToDouble(m[i, 8]), Convert.ToDouble(m[i, 9]));
				enError e;
				if (a.x == b.x && a.y == b.y && a.z == b.z)
					e = GLPreview.AddWorkArc(face, face, new CAD_PNT3D(a.x + DiameterPoint, a.y, a.z), new CAD_PNT3D(a.x + DiameterPoint, a.y, a.z),
						a, 1, true, 0, DiameterPoint, prog, 0, 0, PointColor, false, null);
				else
					e = GLPreview.AddWorkLinear(face, face, a, b, 0, prog, 0, 0, ProfileColor, false, null);
				if (e != enError.dpeNone && result == 0)
				{
					result = (short)e;
					error = LastError;
				}
			}
			GLPreview.EndUpdate();
			if (enableDrawing)
				GLPreview.ZoomAll();
			return result;
		}
		#endregion

		#region Status
		private static readonly string[] statusNames = {
			"ViewMode", "ViewSide", "TrimType", "ViewDepthTool", "DockToolBar", "ShowToolBar", "BorderSpace", "BorderEspance",
			"LenghtArrow", "MinLenghLineForArrow", "DiameterPoint", "LowDetails", "ViewEspanceHorizzontal", "ViewArrow",
			"ViewPoint", "ViewCostructor3D", "ViewPYY", "ViewGrid", "AirWorkDot", "AirWork3D", "EnableDisplayList",
			"TriadAxis", "TriadAxisFace3D", "Draw3DReduce", "PrgPanelColor", "PrgViewCostructor", "BackColor", "PanelColor",
			"SelectFaceColor", "Costructor3DColor", "AreaFillColor", "AirColor", "PointColor", "SetupColor", "ProfileColor",
			"ExtraColor", "CostructoColor" };

		private static string DefaultStatusPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CadPreview.v2.status"); }
		}

		/// <summary>Writes the view and display options as "name=value" lines.</summary>
		public void SaveStatus(string PathName)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string name in statusNames)
			{
				var p = GetType().GetProperty(name);
				sb.Append(name).Append('=').Append(TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(p.GetValue(this, null))).AppendLine();
			}
			double x, y, z;
			GetAngleRotorner(out x, out y, out z);
			sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "Angles={0};{1};{2}", x, y, z));
			File.WriteAllText(PathName, sb.ToString());
		}

		public void LoadStatus() { LoadStatus(DefaultStatusPath); }

		/// <summary>Reads the options SaveStatus wrote; a missing file or unknown line changes nothing.</summary>
		public void LoadStatus(string PathName)
		{
			if (!File.Exists(PathName))
				return;
			foreach (string line in File.ReadAllLines(PathName))
			{
				int eq = line.IndexOf('=');
				if (eq <= 0)
					continue;
				string name = line.Substring(0, eq), value = line.Substring(eq + 1);
				if (name == "Angles")
				{
					string[] a = value.Split(';');
					if (a.Length == 3)
						SetAngleRotorner(double.Parse(a[0], CultureInfo.InvariantCulture), double.Parse(a[1], CultureInfo.InvariantCulture),
							double.Parse(a[2], CultureInfo.InvariantCulture));
					continue;
				}
				if (Array.IndexOf(statusNames, name) < 0)
					continue;
				var p = GetType().GetProperty(name);
				p.SetValue(this, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(value), null);
			}
		}
		#endregion

		#region Handlers
		private void GLPreview_GLErrors(string message)
		{
			LastError = message;
		}

		private void toolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ToolStripItem item = e.ClickedItem;
			ToolStripButton button = item as ToolStripButton;
			if (item == idViewDraw)
				ViewMode = enViewMode.enMode2D_3D;
			else if (item == idView3D)
				View3DReset();
			else if (item == idViewXY1 || item == idViewXY2 || item == idViewXY3 || item == idViewXY4 || item == idViewXY5 || item == idViewXY6)
				ViewXYFace((short)(ToolBar.Items.IndexOf(item) - ToolBar.Items.IndexOf(idViewXY1) + 1), 1);
			else if (item == idViewBox)
				ZoomAll();
			else if (item == idViewGrid)
				ViewGrid = idViewGrid.Checked ? enOnOff.enMyOff : enOnOff.enMyOn;
			else if (item == idViewPoint)
				ViewPoint = idViewPoint.Checked ? enOnOff.enMyOff : enOnOff.enMyOn;
			else if (item == idViewArrow)
				ViewArrow = idViewArrow.Checked ? enOnOff.enMyOff : enOnOff.enMyOn;
			else if (item == idViewZ3d)
				GLPreview.EnableDirZ3D = idViewZ3d.Checked = !idViewZ3d.Checked;
			else if (item == idViewFiNone || item == idViewFiEmpty || item == idViewFi)
			{
				// filament (tool path) modes: none, empty moves, the path
				idViewFiNone.Checked = item == idViewFiNone;
				idViewFiEmpty.Checked = item == idViewFiEmpty;
				idViewFi.Checked = item == idViewFi;
				GLPreview.AirWork3D = item == idViewFiEmpty;
				GLPreview.EnableToolPath = item == idViewFi;
			}
			else if (item == idViewTrim3d)
				idViewTrim3d.Checked = !idViewTrim3d.Checked;
			else if (item == idViewTrimF || item == idViewTrimP || item == idViewTrimL)
			{
				idViewTrimF.Checked = item == idViewTrimF;
				idViewTrimP.Checked = item == idViewTrimP;
				idViewTrimL.Checked = item == idViewTrimL;
			}
			else if (item == idModelFill)
				GLPreview.ModelAlfa = idModelFill.Checked = !idModelFill.Checked;
			else if (item == idProfile_Single)
				idProfile_Single.Checked = !idProfile_Single.Checked;
			else if (item == idStart)
			{
				if (GLPreview.SimState == enSimState.Destroy)
					GLPreview.Simulation(enSimState.Create);
				GLPreview.Simulation(enSimState.Start);
			}
			else if (item == idStop)
				GLPreview.Simulation(enSimState.Stop);
			else if (item == idEnd)
				GLPreview.Simulation(enSimState.End);
			else if (item == idSpeedDef)
				GLPreview.SimulationSpeed(0);
			else if (item == idSpeedDown)
				GLPreview.SimulationSpeed(1);
			else if (item == idSpeedUp)
				GLPreview.SimulationSpeed(-1);
			else if (item == idShowCursor)
				GLPreview.EnableCursor = idShowCursor.Checked = !idShowCursor.Checked;
			Redraw();
		}
		#endregion
	}
}
