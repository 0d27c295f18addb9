// The five linked parameters of a work's link (X, Y, mirror flag, Z, angle) edited together.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmL24 : frmValues
	{
		private readonly TextBox txtX, txtY, txtZ, txtQ;
		private readonly CheckBox chkMir;

		public frmL24()
		{
			txtX = AddField("X");
			txtY = AddField("Y");
			txtZ = AddField("Z");
			txtQ = AddField("Angle");
			chkMir = AddCheck("Mirror");
		}

		/// <summary>sAdd: the parameters' texts to show (kept as the title's end).</summary>
		public void SistemaForm(string x, string y, bool bMir, string z, string q, string sAdd)
		{
			txtX.Text = x;
			txtY.Text = y;
			txtZ.Text = z;
			txtQ.Text = q;
			chkMir.Checked = bMir;
			if (!string.IsNullOrEmpty(sAdd)) Text += " " + sAdd;
		}

		public void RetreiveForm(ref string x, ref string y, ref bool bMir, ref string z, ref string q)
		{
			x = txtX.Text.Trim();
			y = txtY.Text.Trim();
			bMir = chkMir.Checked;
			z = txtZ.Text.Trim();
			q = txtQ.Text.Trim();
		}
	}
}
