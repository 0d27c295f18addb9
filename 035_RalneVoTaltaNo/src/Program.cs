// The program's start: runs the main window, and runs it again while it asks for a restart
// (CommonSet.ToRestart, set by FormMain.CloseApplication, e.g. after a change of account or
// configuration). The command line is read by FormMain_Load.
using System;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			do
			{
				CommonSet.ToRestart = false;
				using (FormMain form = new FormMain())
					Application.Run(form);
			}
			while (CommonSet.ToRestart);
		}
	}
}
