/*
 * Shows a modal text prompt and returns what the user typed. The ShowDialog overload sets the
 * title, prompt and default text, then runs the form modally. Clicking OK stores the text box
 * contents and sets the OK result, and editing the text enables OK only when it is non-empty or
 * blanks are allowed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Bratelix.MDE.maintenance
{
	public partial class frmInputBoxCustom : Form
	{
		protected bool m_BlankValid;
		protected string m_ReturnText;
		public frmInputBoxCustom()
		{
			m_BlankValid = true;
			this.m_ReturnText = "";
			//This call is required by the Windows Form Designer.
			InitializeComponent();

		}

		/// <summary>
		/// EnteredText receives m_ReturnText, which only bOK_Click sets, so closing the window any
		/// other way passes back the earlier value, empty on first use.
		/// </summary>
		public DialogResult ShowDialog(string TitleText, string PromptText, string DefaultText, ref string EnteredText, bool BlankValid)
		{
			m_BlankValid = BlankValid;
			lbText.Text = PromptText;
			this.Text = TitleText;
			tbName.Text = DefaultText;
			try {
				ShowDialog();
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				Exception exc = ex;
				ProjectData.ClearProjectError();
			}

			EnteredText = m_ReturnText;
			return DialogResult;
		}
		private void tbName_TextChanged(object sender, EventArgs e)
		{
			// With an empty box, OK follows m_BlankValid: with BlankValid false, clearing the text
			// disables OK until something is typed.
			if (Operators.CompareString(tbName.Text, "", false) == 0) {
				bOK.Enabled = m_BlankValid;
			} else {
				bOK.Enabled = true;
			}
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			m_ReturnText = tbName.Text;
			this.Close();
		}
	}
}
