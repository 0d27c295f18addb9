using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public partial class ctrlDraw
	{
		/// <summary>Adds to a menu the entries of the space-separated names it lacks (separators for "sep..." and "...Separator").</summary>
		private static void AddEntries(ToolStrip menu, string names)
		{
			foreach (string name in names.Split(' '))
				if (!menu.Items.ContainsKey(name))
					menu.Items.Add(name.StartsWith("sep") || name.EndsWith("Separator") ? (ToolStripItem)new ToolStripSeparator { Name = name } : new ToolStripMenuItem { Name = name });
		}
	}
}
