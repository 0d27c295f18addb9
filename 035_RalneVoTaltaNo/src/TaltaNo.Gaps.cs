// Types of RalneVo.TaltaNo that the program's files use and no file declares:
// the command-source and info/report page enums, the event delegates some controls raise,
// and ctrlVars, the variable page (a section page like ctrlSector for one kind of variable).
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	/// <summary>Where a command comes from (FormMain.MenuItemClick).</summary>
	public enum ITEM_FROM { ITEM_FORM_MAIN, ITEM_MENU, ITEM_STATUS }

	/// <summary>Pages of the info bar (barInfo).</summary>
	public enum BARINFO_TAB
	{
		// the first twelve in the order of barInfo's pages (their Tag): the page index is the value
		TAB_DIM, TAB_VARO, TAB_VARV, TAB_VARR, TAB_SPEC, TAB_INFO, TAB_MODEL, TAB_GEO, TAB_OPTI,
		TAB_LINK, TAB_SEQ, TAB_NESTING, TAB_START, TAB_MACRO, TAB_WNEST, TAB_WORK,
		Nesting = TAB_NESTING, Dev_Nest = TAB_WNEST
	}

	/// <summary>Pages of the report bar (barReport), in the order of its pages (their Tag).</summary>
	public enum BARREPORT_TAB { TAB_ERR, TAB_CMD, TAB_VARJ, TAB_DEBUG, TAB_MARKER, TAB_PIECEERRORS, TAB_CONSOLE_BOTTOM }

	/// <summary>Error bits of one row of the nesting list (OR'd into its mask; 0 = no error).</summary>
	[System.Flags]
	public enum TYPE_ERR_NEST : short
	{
		FileIsNull = 1, FileLoadFail = 2, DimUnitErr = 4, DimSizeErr_X = 8, DimSizeErr_Y = 16, DimSizeErr_S = 32,
		NoMirrorx = 64, NoRotable = 128
	}

	public partial class ctrlDim
	{
		public delegate void ChangeStateDelegate(int nState);
		public delegate void ChangeInfoDelegate();
		public delegate void QueryInfoDelegate(ref DialogResult vbRes);
		public delegate void UpdateInfoDelegate(bool bInfo, bool bLoopUpdate);
		public delegate void UpdateReportDelegate();
	}

	public partial class ctrlSheet
	{
		public delegate void ChangeInfoDelegate(bool bRemoveResult);
		public delegate void OpenFileDelegate(string stPathName, string stNameTcn);
		public delegate void ReportMessageDelegate(string stMessage, bool cAdd);
	}

	public partial class ctrlDraw
	{
		public delegate void ItemCommandDelegate(string nameCommand, bool isOuterControl);
		public delegate void OutCommandDelegate(MouseEventArgs e);
		public delegate void EditCommandDelegate(string nameCommand, string txtCommand, ref bool bCancel);
	}

	public partial class ctrlMarker
	{
		public delegate void NewMarkerDelegate(ref bool bCancel);
		public delegate void DrawMarkerDelegate(bool bDraw);
	}

	/// <summary>Variable page of the info bar: a section page of one kind of variable ("O", "V", "R").</summary>
	public class ctrlVars : ctrlSector
	{
		internal readonly string KindVars;

		public ctrlVars(string kind) : base()
		{
			KindVars = kind;
		}

		/// <summary>The variable the program's current line points at: the row of that number is
		/// the one a double click goes to (the section page's RowClick).</summary>
		internal new int RowClick
		{
			set { base.RowClick = value.ToString(); }
		}
	}
}
