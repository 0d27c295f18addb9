// Fields of ctrlData that its Designer creates (ctrlData.Designer.cs) and no file declares.
namespace RalneVo.TaltaNo
{
	public partial class ctrlData
	{
		private System.ComponentModel.IContainer components;
		private RalneVo.CadDataWork.v2.CadDataWork cadWork;
		private System.Windows.Forms.ContextMenuStrip locMenu;
		private System.Windows.Forms.ToolStripMenuItem ParWord;
		private System.Windows.Forms.ToolStripMenuItem ParWordParam;
		private System.Windows.Forms.ToolStripMenuItem ParWordHelp;
		private System.Windows.Forms.ToolStripMenuItem ParVars;
		private System.Windows.Forms.ToolStripMenuItem ParTecno;
		private System.Windows.Forms.ToolStripMenuItem ParGlobal;
		private System.Windows.Forms.ToolStripSeparator toolStripPar;
		private System.Windows.Forms.ToolStripMenuItem idEditCut;
		private System.Windows.Forms.ToolStripMenuItem idEditCopy;
		private System.Windows.Forms.ToolStripMenuItem idEditPaste;
		private DevComponents.DotNetBar.Bar barWork;
		private DevComponents.DotNetBar.ButtonItem btnAscii;
		private DevComponents.DotNetBar.ButtonItem btnFifty;
		private DevComponents.DotNetBar.ButtonItem btnPini;
		private DevComponents.DotNetBar.ButtonItem btnNew;
		private DevComponents.DotNetBar.ButtonItem btnInit;
		private DevComponents.DotNetBar.ButtonItem btnRowUp;
		private DevComponents.DotNetBar.ButtonItem btnRowDown;
		private DevComponents.DotNetBar.ButtonItem btnRowLink;
		private DevComponents.DotNetBar.ButtonItem btnSideLink;
		private DevComponents.DotNetBar.ButtonItem btnFirst;
		private DevComponents.DotNetBar.ButtonItem btnLast;
		private DevComponents.DotNetBar.ButtonItem btnUp;
		private DevComponents.DotNetBar.ButtonItem btnDown;
		private DevComponents.DotNetBar.ButtonItem btnIniPr;
		private DevComponents.DotNetBar.ButtonItem btnEndPr;
	}
}
