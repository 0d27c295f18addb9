// Tool "empty" (pocketing of closed profiles): the plane text and the default parameters of the
// two technologies (roughing and finishing) handed to CadPezzo.PrEmpty.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmToolEmpty : frmValues
	{
		private readonly TextBox txtStep, txtDepth, txtTecno, txtTecno2;

		public string mbsPlane = string.Empty;
		public string mbsTecno = string.Empty;
		public string mbsTecno2 = string.Empty;

		public frmToolEmpty()
		{
			Text = "Empty";
			txtStep = AddField("Step", "0");
			txtDepth = AddField("Depth", "0");
			txtTecno = AddField("Tecno 1");
			txtTecno2 = AddField("Tecno 2");
		}

		protected override bool OnOk()
		{
			mbsPlane = "STEP=" + txtStep.Text.Trim() + CommonSet.DEL_PAR + "DEPTH=" + txtDepth.Text.Trim() + CommonSet.DEL_PAR;
			mbsTecno = txtTecno.Text.Trim();
			mbsTecno2 = txtTecno2.Text.Trim();
			return true;
		}
	}
}
