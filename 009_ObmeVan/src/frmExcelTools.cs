/*
 * Shows a two-button dialog and reports the choice as a number: 1 for export and 2 for import. The
 * number is set by the button clicked just before the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace ObmeVan
{
	public partial class frmExcelTools
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		public frmExcelTools() : base()
		{
			Load += new System.EventHandler(frmExcelTools_Load);

			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private int ActionForm;

		/// <summary>
		/// Blocks in ShowDialog until the form closes. The choice comes back only through Action,
		/// and the return value is always 0.
		/// </summary>
		public int GetUserAction(ref int Action)
		{
			ShowDialog();
			Action = ActionForm;
			return default;
		}

		private void frmExcelTools_Load(object sender, EventArgs e)
		{
			this.Text = mGlobals.mMsg.GetMessage(440);
			ExportTools.Text = mGlobals.mMsg.GetMessage(441);
			ImportTools.Text = mGlobals.mMsg.GetMessage(442);
		}
		private void ExportTools_Click(object sender, EventArgs e)
		{
			ActionForm = 1;
			Close();
		}

		private void ImportTools_Click(object sender, EventArgs e)
		{
			ActionForm = 2;
			Close();
		}
	}
}
