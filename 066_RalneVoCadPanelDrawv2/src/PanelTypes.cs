using System;
using System.Drawing;

namespace RalneVo.CadPanelDraw.v2
{
	/// <summary>Commands of the step-by-step simulation (Simulatore) as the panel receives them.</summary>
	public enum enSimState { Create, Destroy, Start, Stop, End }

	/// <summary>
	/// State of a work on the panel. The callers of other versions use other names for the same
	/// states; they are mapped to the value they mean.
	/// </summary>
	public enum enWorkState
	{
		Normal = 0,
		Disable = 1,
		Hide = 2,
		Remove = 3,
		WORK_NORMAL = Normal, STATE_NORMAL = Normal, SHOW = Normal, Show = Normal, WRK_FREE = Normal,
		WORK_DISABLED = Disable, WRK_DARK = Disable,
		HIDE = Hide, STATE_NONE = Hide, NONE = Hide,
		REMOVE = Remove,
		// names of the CAD program (035): the face's own works and the works of the other faces shown
		UNSELECTED = Normal, Show2Work = Normal, STATE_WORK2D = Normal, WRK_LINKED = Normal,
		// the state the CAD program hands with its plain rectangles (AddWorkRect), as UNSELECTED
		evVai = Normal, IdleWork = Normal,
	}

	/// <summary>Result of adding an item to the panel.</summary>
	public enum enError
	{
		dpeNone = 0,
		dpeInvalidFace = 1,
		dpeInvalidGeometry = 2,
		GERR_NO = dpeNone,
		GERR_DRAWINGERROR = dpeInvalidGeometry,
	}

	/// <summary>How the panel is looked at: a face flat (2D), the faces unfolded, or the piece in 3D.</summary>
	public enum enViewMode
	{
		enMode2D_XY = 0,
		enMode2D_3D = 1,
		enMode3D = 2,
		enVM_Face = enMode2D_XY,
		// names of the CAD program (035): the face flat, the box of the faces, the piece in 3D
		None = enMode2D_XY, NORMAL = enMode2D_XY, VIEWMODE_FRONTE = enMode2D_XY, v2DLord = enMode2D_XY,
		DRAW_VIEW2D = enMode2D_XY, ORTHOGONAL_VIEW = enMode2D_XY, VIEWMODE_FACE = enMode2D_XY, VIEW_1VIA = enMode2D_XY,
		VIEWMODE_BOX = enMode2D_3D, v2DBouning = enMode2D_3D, Mode_2D = enMode2D_3D,
		VIEWMODE_3D = enMode3D, v3Dims = enMode3D, Mode_3D = enMode3D, DRAW_VIEW3D = enMode3D, T3D = enMode3D,
		N3D = enMode3D, AXOMETRIC_VIEW = enMode3D,
		// pairs chosen by the "draw the piece in 3D" setting (mDrawPiece ? 3D : 2D), as ctrlDraw.PropertiesAndSetup names them
		END = enMode3D, TOP_VIEW = enMode3D, VIEW_WIDTH = enMode3D, DRAW_FULL = enMode3D,
		PROSPETTO = enMode2D_XY, BOTTOM_VIEW = enMode2D_XY, VIEW_HEIGHT = enMode2D_XY, WIREFRAME = enMode2D_XY,
		// the drawing's menu (035 ctrlDraw.EditMenu): 3D, box, face (the face view needs an actual face)
		IsometricSetup3dd = enMode3D, IsometricProfile3d = enMode2D_3D, FaceView3d = enMode2D_XY,		// 035's names: the face flat, the box of the faces, the piece in 3D
		PezzoIntero = enMode2D_XY, VIEW_DRAW_SIDE0 = enMode2D_XY, CAD_MODEL = enMode2D_XY, VIEW_ORTHO = enMode2D_XY,
		Mode_FrontTrasparent = enMode2D_XY, DRAW_25D = enMode2D_XY, VM_LINE_2D = enMode2D_XY, MOVE = enMode2D_XY,
		TEXTURE = enMode2D_XY,
		CAD_2D = enMode2D_3D, VIEW_ALL = enMode2D_3D, noSide = enMode2D_3D, MODE_NONE = enMode2D_3D,
		MODEAUX_FREE = enMode2D_3D, FITTIVE = enMode2D_3D, BLANK_VIEW = enMode2D_3D,
		VIEW3D = enMode3D, VIEW_3D = enMode3D, Is3DT = enMode3D, EXTERNAL = enMode3D,
	}

	/// <summary>How works are cut to the piece in the 3D view.</summary>
	public enum enTrim
	{
		enAutomatic = 0,
		enIncrease = 1,
		enDecrease = 2,
		// 035's names: the ini's ViewTrim3d 0/1/2 (eTX10/eTZ100/eTZ1000) and the ribbon's three buttons
		// F/P/L; with trim off 035 uses eTZ1000 and checks L
		eTX10 = enAutomatic, TRIM_FACE_INTERSECT = enAutomatic, TRIM_PIPE_PROF = enAutomatic,
		eTZ100 = enIncrease, TRIM_PROFILE = enIncrease, TRIM_PROF = enIncrease,
		eTZ1000 = enDecrease, TRIM_LINE = enDecrease, TRIM_CUTTER = enDecrease, NOTrim = enDecrease,
	}

	/// <summary>Cursor shapes of the panel.</summary>
	public enum enCursors { enNone = 0, MOVE, MOVEH, MOVEV, NonCursore = enNone }

	/// <summary>Mouse command the panel is in (pan and zoom window are finished with the mouse).</summary>
	public enum enCommandAction { CMD_NULL = 0, CMD_PAN, CMD_ZOOMWIN, COMMAND_MOVE_NONE = CMD_NULL, Action_None = CMD_NULL, CMD_RECTSEL }

	/// <summary>Which ends of a work get their point or arrow mark.</summary>
	public enum enViewPoint { eNone = 0, eArrowBegin, eArrowEnd, eArrow, VIEW_NONE = eNone, VIEW_START = eArrowBegin, VIEW_END = eArrowEnd, VIEW_ALL_NO_RESET = eArrow }

	/// <summary>Step of a 3D construction drawn element by element (first, inner, last, extra) and its kind (fence, line).</summary>
	public enum enViewCostructor3D { eTop = 0, eInit_AddEle, eAdd, eInner_AddEle, eExtra_AddEle, H_FENCE, H_FENCE_NOARC, HP_LINE, HP_LINE_NOARC, COSTRUTTO3D_ELEMENTFORCE }

	/// <summary>Pen of a work: plain, dashed, thin.</summary>
	public enum enViewPenStyles { evNONE = 0, DASH, NETRHAL }

	/// <summary>What a click on the model matches: the model's profile, the work's original profile, a surface.</summary>
	public enum enMatchMode { ORIGINAL_MODEL = 0, ORIGINAL_WORK, MATCH_SURFACE }

	/// <summary>How the grid of a surface is shown.</summary>
	public enum enGridViewMode { ViewAll = 0, ViewTrim, GRID_SHADE, GRID_24MESH, GRID_CLEANMESH }

	/// <summary>Side of the faces the piece's thickness is drawn to.</summary>
	public enum enViewEspanceMode { ViewExtPos = 0, ViewExtNeg }

	/// <summary>One step applied to the auxiliary works: 1 moves by (Qx, Qy), 2 turns by Ang degrees round (Qx, Qy), 3 mirrors on the line (Qx, Qy)-(Qx1, Qy1).</summary>
	public class Command
	{
		public int Type;
		public double Qx, Qy, Ang, Qx1, Qy1;
	}

	/// <summary>The steps applied in order to the auxiliary works.</summary>
	public class AuxCommands : System.Collections.Generic.List<Command> { }

	/// <summary>Drawing options handed with each work (point and arrow marks, pen).</summary>
	public class WorkArgs
	{
		public enViewPoint ViewPoint;
		public bool ViewArrow;
		public enViewCostructor3D Costrutto3D;
		public int NumEle;
		public double PenWidth = 1.0;
		public enViewPenStyles PenStyle;
		/// <summary>The plane of the face the work's geometry lies on (0: the face's own).</summary>
		public byte PlaneFaceGeo;

		public void Reset()
		{
			ViewPoint = enViewPoint.eNone;
			ViewArrow = false;
			Costrutto3D = enViewCostructor3D.eTop;
			NumEle = 0;
			PenWidth = 1.0;
			PenStyle = enViewPenStyles.evNONE;
			PlaneFaceGeo = 0;
		}
	}

	/// <summary>Tool data handed with the extended adds (tool length and diameter).</summary>
	public class ToolArgs
	{
		public double Length;
		public double Diameter;
	}

	internal enum PanelWorkKind { Linear, Arc, Rect, Point, Poly, Text }

	/// <summary>One item drawn on the panel: a work's element on a face.</summary>
	internal class PanelWork
	{
		internal short Face;
		internal short FaceGeo;
		internal int PrimaryKey;
		internal int GroupKey;
		internal int ExtendKey;
		internal PanelWorkKind Kind;
		internal CadGeos.v2.CAD_PNT3D[] Points;
		internal short Ccw;
		internal bool IsCircle;
		internal bool Closed;
		internal double Diameter;
		internal Color Color;
		internal bool ForceColor;
		internal string Text;
		internal enWorkState State;
		internal bool Selected;
		/// <summary>A copy drawn from the auxiliary list (moved, rotated or mirrored preview).</summary>
		internal bool Aux;
		internal enViewPenStyles PenStyle;
		internal float PenWidth = 1f;

		internal PanelWork Copy() { PanelWork w = (PanelWork)MemberwiseClone(); w.Points = (CadGeos.v2.CAD_PNT3D[])Points.Clone(); return w; }
	}
}
