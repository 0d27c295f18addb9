using System;
using System.Windows.Forms;

namespace ISOCNC
{
	internal static class Program
	{
		/// <summary>Starts the operator window for the CNC module given on the command line (0 when none).</summary>
		[STAThread]
		private static void Main(string[] args)
		{
			ushort module = 0;
			if (args.Length > 0)
				ushort.TryParse(args[0], out module);
			Application.EnableVisualStyles();
			ISOCNCForm form = new ISOCNCForm(module);
			// A failed start has shown its error and closed the window in the constructor.
			if (!form.IsDisposed)
				Application.Run(form);
		}
	}
}
