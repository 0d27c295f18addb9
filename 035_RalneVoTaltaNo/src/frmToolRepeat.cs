// Tool "repeat": the step between the copies and their number; "Direct" repeats the works
// (CAD_TOOL.WorkRepeat) instead of copying them.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmToolRepeat : frmToolBase
	{
		private readonly TextBox txtX, txtY, txtNum;
		private readonly CheckBox chkDirect;

		public short m_bDirect => (short)(chkDirect.Checked ? 1 : 0);

		public frmToolRepeat()
		{
			Text = "Repeat";
			txtX = AddField("dX", "0");
			txtY = AddField("dY", "0");
			txtNum = AddField("Number", "1");
			chkDirect = AddCheck("Direct");
			chkIns.Visible = false;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			chkDirect.Enabled = m_bEnableDirect;
			if (!m_bEnableDirect) chkDirect.Checked = false;
			base.OnLoad(e);
		}

		public void AssignPoint(string x, string y) => Fill(new[] { txtX, txtY }, x, y);

		protected override string Plane() => Vect(txtX.Text, txtY.Text) + Pair("N=", txtNum.Text);
	}
}
