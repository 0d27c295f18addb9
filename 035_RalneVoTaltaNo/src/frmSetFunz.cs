// The piece engine's functions the program can use: those it enabled (CommonSet.mIdFunOk),
// those refused (mIdFunNok) and, with SelectedFile, the custom ones (mNamesFunCst), as lists of
// names. The functions themselves belong to the engine; the dialog shows them.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmSetFunz : frmValues
	{
		private readonly ListBox lstOk = new ListBox { Height = 160 }, lstNok = new ListBox { Height = 80 };

		/// <summary>Shows the custom functions instead of the standard ones.</summary>
		public bool SelectedFile { get; set; }
		public bool CanWrite { get; set; }

		public frmSetFunz()
		{
			Text = "Functions";
			AddRow("Active", lstOk);
			AddRow("Refused", lstNok);
		}

		private static string[] Names(string list) =>
			(list ?? "").Split(new[] { ';', ',', ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

		protected override void OnLoad(System.EventArgs e)
		{
			lstOk.Items.AddRange(Names(SelectedFile ? CommonSet.mNamesFunCst : CommonSet.mIdFunOk));
			lstNok.Items.AddRange(Names(CommonSet.mIdFunNok));
			base.OnLoad(e);
		}
	}
}
