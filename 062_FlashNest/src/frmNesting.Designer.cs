namespace FlashNest
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	internal partial class frmNesting : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _ok;
		private System.Windows.Forms.TabControl _TabControl;
		private System.Windows.Forms.TabPage _TabList;
		private FlexCell.Grid _ListGrid;
		private System.Windows.Forms.Button _AddLine;
		private System.Windows.Forms.Button _EraseLine;
		private System.Windows.Forms.MenuStrip _MainMenu;
		private System.Windows.Forms.ToolStripMenuItem _mFile;
		private System.Windows.Forms.ToolStripMenuItem _mOpenNesting;
		private System.Windows.Forms.ToolStripMenuItem _mSaveNesting;
		private System.Windows.Forms.ToolStripMenuItem _mSaveAs;
		private System.Windows.Forms.ToolStripMenuItem _mEdit;
		private System.Windows.Forms.ToolStrip _ToolMenu;
		private System.Windows.Forms.ToolStripButton _bOpenNesting;
		private System.Windows.Forms.ToolStripButton _bSaveNesting;
		private System.Windows.Forms.ToolStripButton _bSaveAs;
		private System.Windows.Forms.SaveFileDialog _SaveFileDialog;
		private System.Windows.Forms.OpenFileDialog _OpenFileDialog;
		private System.Windows.Forms.ToolStripButton _bNew;
		private System.Windows.Forms.ToolStripMenuItem _mNew;
		private System.Windows.Forms.ToolStripMenuItem _mOptions;
		private System.Windows.Forms.ToolStripMenuItem _mAbout;
		private System.Windows.Forms.PictureBox _Pict;
		private System.Windows.Forms.RadioButton _DFFShape;
		private System.Windows.Forms.RadioButton _FFShape;
		private System.Windows.Forms.RadioButton _RectShape;
		private System.Windows.Forms.TextBox _PathDist;
		private System.Windows.Forms.Label _DistPath;
		private System.Windows.Forms.TextBox _EdgeDist;
		private System.Windows.Forms.Label _DistEdge;
		private System.Windows.Forms.TextBox _HS;
		private System.Windows.Forms.TextBox _LS;
		private System.Windows.Forms.Label _DimSheet;
		private System.Windows.Forms.Label _Label3;
		private System.Windows.Forms.TextBox _SS;
		private System.Windows.Forms.Label _Label2;
		private System.Windows.Forms.Timer _Timerpreview;
		private System.Windows.Forms.Button _AddLineD;
		private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;
		private System.Windows.Forms.ToolStripButton _bOptions;
		private System.Windows.Forms.ToolStripButton _bAbout;
		private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;
		private System.Windows.Forms.ToolStripButton _bSlugs;
		private System.Windows.Forms.ToolStripSeparator _ToolStripSeparatorSlugs;
		private System.Windows.Forms.Panel _PanelVelNest;
		private System.Windows.Forms.RadioButton _RaVeloce;
		private System.Windows.Forms.RadioButton _RaNormale;
		private System.Windows.Forms.RadioButton _RaLento;
		private System.Windows.Forms.ToolStripButton _bImportNesting;
		private System.Windows.Forms.ToolStripMenuItem _mImportNesting;
		private System.Windows.Forms.ToolStripMenuItem _mLabelManager;
		private System.Windows.Forms.ToolStripButton _bLabelManager;
		private System.Drawing.Printing.PrintDocument _PrintDocument1;
		private System.Windows.Forms.RadioButton _ProfessionalShape;
		private Bratelix.FileBrowser.v2.Browser _BratelixBrowser;
		private FlexCell.Grid _GridMultiSelection;
		private System.Windows.Forms.StatusStrip _StatusStrip;
		private System.Windows.Forms.ToolStripStatusLabel _MessageError;
		private System.Windows.Forms.Panel _PanelNormalNesting;
		private System.Windows.Forms.Panel _PanelMagazineNesting;
		private System.Windows.Forms.Label _DimSheetPan;
		private System.Windows.Forms.Label _DistEdgePan;
		private System.Windows.Forms.TextBox _EdgeDistPan;
		private System.Windows.Forms.Label _DistPathPan;
		private System.Windows.Forms.TextBox _PathDistPan;
		private System.Windows.Forms.Button _selMagBar;
		private System.Windows.Forms.TextBox _tMagBarName;
		private System.Windows.Forms.ToolStripStatusLabel _MagPanName;
		private System.Windows.Forms.CheckBox _chUseScraps;
		private System.Windows.Forms.ToolStripButton _bMagazine;
		private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator5;
		private System.Windows.Forms.ToolStripButton _bMagazineInterface;
		private System.Windows.Forms.ToolStripMenuItem _mPrintoutLabels;
		private System.Drawing.Printing.PrintDocument _docToPrint;
		private PrintConfiguration ActualLabel;
		private bool bUseScraps;
		private bool magazineManagement;
		private frmMakeProgramsRequest _frmMakePrograms;
		private int makeProgAns;
		private frmMagazineSelection _frmBarSelection;
		public PrintConfiguration LabelPars;
		private FullLabelList GlobalLabelList;
		private System.Collections.ArrayList GlobalmySortedList;
		private Bratelix.Services.v2.CallBack _CallBackManagment;
		private bool bOpening;
		private string LastErrorRadnest;
		private Bratelix.Algoritmic.v2.clToolsAreasWithLimit ToolsAreasLimit;
		private RalneVo.GLPreview.v2.FilePreviewForm previewForm;
		private bool bUpdating;
		private RalneVo.ProgList.v2.ProgList ListToCreate;
		private const int MaxColsGrid = 12;
		private clFillArea TempRectNestFillArea;
		private frmWorking myWorking;
		private System.Windows.Forms.TabPage TabGraph;
		private System.Windows.Forms.PictureBox PictureResult;
		private System.Collections.ArrayList ListArray;
		private clImageToNest AcualImageToNest;
		private DiskImageManager ImagesToWork;
		private DiskImageManager ImagesToShow;
		private byte TipoOttimizzatore;
		private double _SheetL;
		private double _SheetH;
		private double _SheetS;
		private double ActSheetL;
		private double ActSheetH;
		private int VelNesting;
		private string myNestingFileName;
		private string myProjectName;
		private string myProjectNameBackup;
		private bool bChangingEnabled;
		private int MouseX;
		private int MouseY;
		private RalneVo.Password.v2.TpaPassword _PwWdFlash;
		private System.Collections.ArrayList ObjectsToNest;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing) {
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}
	}
}
