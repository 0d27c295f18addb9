/*
 * Wraps a shell item as a combo box entry with an indent level. The item's icon is fetched once,
 * at construction, from the shell image list. ToString returns the item's path, not its display
 * text.
 */
using System.Windows.Forms;
using System.Drawing;
using ShellDll;

namespace Bratelix.FileBrowser.v2
{
	internal class BrowserComboItem
	{
		private ShellItem shellItem;
		private int indent;
		private Icon image;

		public BrowserComboItem(ShellItem shellItem, int indent)
		{
			this.shellItem = shellItem;
			this.indent = indent;

			image = ShellImageList.GetIcon(shellItem.ImageIndex, true);
		}

		public ShellItem ShellItem
		{
			get {return shellItem;}
		}
		public int Indent
		{
			get {return indent;}
		}
		public Icon Image
		{
			get {return image;}
		}
		public string Text
		{
			get {return ShellItem.Text;}
		}

		public override string ToString()
		{
			return ShellItem.Path;
		}
	}
}
