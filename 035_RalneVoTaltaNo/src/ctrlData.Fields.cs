// Fields of ctrlData that its Designer creates (ctrlData.Designer.cs) and no file declares.
namespace RalneVo.TaltaNo
{
	public partial class ctrlData
	{
		internal System.ComponentModel.IContainer components;
		internal RalneVo.CadDataWork.v2.CadDataWork cadWork;
		internal System.Windows.Forms.ContextMenuStrip locMenu;
		internal System.Windows.Forms.ToolStripMenuItem ParWord;
		internal System.Windows.Forms.ToolStripMenuItem ParWordParam;
		internal System.Windows.Forms.ToolStripMenuItem ParWordHelp;
		internal System.Windows.Forms.ToolStripMenuItem ParVars;
		internal System.Windows.Forms.ToolStripMenuItem ParTecno;
		internal System.Windows.Forms.ToolStripMenuItem ParGlobal;
		internal System.Windows.Forms.ToolStripSeparator toolStripPar;
		internal System.Windows.Forms.ToolStripMenuItem idEditCut;
		internal System.Windows.Forms.ToolStripMenuItem idEditCopy;
		internal System.Windows.Forms.ToolStripMenuItem idEditPaste;
		internal DevComponents.DotNetBar.Bar barWork;
		internal DevComponents.DotNetBar.ButtonItem btnAscii;
		internal DevComponents.DotNetBar.ButtonItem btnFifty;
		internal DevComponents.DotNetBar.ButtonItem btnPini;
		internal DevComponents.DotNetBar.ButtonItem btnNew;
		internal DevComponents.DotNetBar.ButtonItem btnInit;
		internal DevComponents.DotNetBar.ButtonItem btnRowUp;
		internal DevComponents.DotNetBar.ButtonItem btnRowDown;
		internal DevComponents.DotNetBar.ButtonItem btnRowLink;
		internal DevComponents.DotNetBar.ButtonItem btnSideLink;
		internal DevComponents.DotNetBar.ButtonItem btnFirst;
		internal DevComponents.DotNetBar.ButtonItem btnLast;
		internal DevComponents.DotNetBar.ButtonItem btnUp;
		internal DevComponents.DotNetBar.ButtonItem btnDown;
		internal DevComponents.DotNetBar.ButtonItem btnIniPr;
		internal DevComponents.DotNetBar.ButtonItem btnEndPr;
	}
}
