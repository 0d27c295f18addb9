// Choice of a function of the piece engine to put into an edited text (a parameter formula):
// the chosen name replaces the selection of the text (CommonSet.UpdateStringEdit).
using System.Windows.Forms;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	public class frmTBParam : frmValues
	{
		private readonly ListBox lstFun = new ListBox { Height = 200 };
		private string m_stEdit = string.Empty;
		private int m_nStart, m_nLength = -1;

		/// <summary>The text with the function put in.</summary>
		public string m_stNewEdit = string.Empty;
		/// <summary>The chosen function.</summary>
		public string m_stToolTip = string.Empty;

		public frmTBParam()
		{
			Text = "Functions";
			AddRow("", lstFun);
			lstFun.DoubleClick += (s, e) => cmdOk.PerformClick();
		}

		public void SettaEdit(CAD_PIECEFUNZ nFunz, string szEdit, int lStart, int lLength)
		{
			m_stEdit = szEdit ?? string.Empty;
			m_nStart = lStart;
			m_nLength = lLength;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			lstFun.Items.AddRange((CommonSet.mIdFunOk ?? "").Split(new[] { ';', ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
			base.OnLoad(e);
		}

		protected override bool OnOk()
		{
			if (lstFun.SelectedItem == null) return false;
			m_stToolTip = lstFun.SelectedItem.ToString();
			m_stNewEdit = CommonSet.UpdateStringEdit(m_stToolTip + "()", m_stEdit, ref m_nStart, ref m_nLength);
			return true;
		}
	}
}
