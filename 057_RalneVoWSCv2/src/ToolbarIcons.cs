using System;
using System.IO;
using System.Windows.Forms;
using RalneVo.ClassLibraries;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// Picks the icon of a user tool among the image files of the list manager's folder
	/// (Tools form); IconName is the chosen file's name, "" when none.
	/// </summary>
	internal class ToolbarIcons : Form
	{
		private readonly ListBox icons = new ListBox();

		public string IconName { get; private set; } = "";

		public ToolbarIcons(CncBoard cnc)
		{
			icons.Dock = DockStyle.Fill;
			Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			ok.Click += (s, e) => IconName = icons.SelectedItem as string ?? "";
			Controls.Add(icons);
			Controls.Add(ok);
			AcceptButton = ok;
			string dir = PrinefenIni.GetDirWsc();
			if (Directory.Exists(dir))
				foreach (string file in Directory.GetFiles(dir))
				{
					string ext = Path.GetExtension(file).ToLowerInvariant();
					if (ext == ".ico" || ext == ".bmp" || ext == ".png" || ext == ".gif" || ext == ".jpg")
						icons.Items.Add(Path.GetFileName(file));
				}
		}
	}
}
