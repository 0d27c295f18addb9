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
	}

	/// <summary>How works are cut to the piece in the 3D view.</summary>
	public enum enTrim
	{
		enAutomatic = 0,
		enIncrease = 1,
		enDecrease = 2,
	}

	/// <summary>Cursor shapes of the panel.</summary>
	public enum enCursors { enNone = 0, MOVE, MOVEH, MOVEV, NonCursore = enNone }

	/// <summary>Mouse command the panel is in (pan and zoom window are finished with the mouse).</summary>
	public enum enCommandAction { CMD_NULL = 0, CMD_PAN, CMD_ZOOMWIN, COMMAND_MOVE_NONE = CMD_NULL, Action_None = CMD_NULL }

	/// <summary>Drawing options handed with each work (point and arrow marks, pen).</summary>
	public class WorkArgs
	{
		public bool ViewPoint;
		public bool ViewArrow;
		public bool Costrutto3D;
		public int NumEle;
		public float PenWidth = 1f;
		public int PenStyle;

		public void Reset()
		{
			ViewPoint = ViewArrow = Costrutto3D = false;
			NumEle = 0;
			PenWidth = 1f;
			PenStyle = 0;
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
	}
}
