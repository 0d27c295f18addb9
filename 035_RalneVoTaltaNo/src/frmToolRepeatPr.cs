// Tool "repeat along a profile": the work whose profile the selection is repeated along (picked
// on the drawing: FormMain finds the work nearest to the point) and the number of copies.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmToolRepeatPr : frmToolBase
	{
		private readonly TextBox txtWork, txtNum;

		public frmToolRepeatPr()
		{
			Text = "Repeat on profile";
			txtWork = AddField("Work", "0");
			txtNum = AddField("Number", "1");
			chkIns.Visible = false;
		}

		/// <summary>The work found at the learned point (0: none).</summary>
		public void AssignWork(int nLav) => txtWork.Text = nLav.ToString();

		protected override bool OnOk() => RalneVo.CadGeos.v2.CadType.CastToInt(txtWork.Text, 0) > 0 && base.OnOk();

		protected override string Plane() => Pair("L=", txtWork.Text) + Pair("N=", txtNum.Text);
	}
}
