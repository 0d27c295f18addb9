// Tool "rotate": centre and angle of the rotation, and whether a copy is inserted. "Direct"
// takes the centre from the current work (when FormMain allows it).
using System.Windows.Forms;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	public class frmToolRotate : frmToolBase
	{
		private readonly TextBox txtX, txtY, txtAngle;
		private readonly Label lblAngle = new Label { AutoSize = true };
		private readonly CheckBox chkDirect;

		/// <summary>Smallest angle and its point found for the selection (suggested values).</summary>
		public double _angleMin;
		public CAD_PNT2D _pntMin;

		public bool m_bDirect => chkDirect.Checked;

		public frmToolRotate()
		{
			Text = "Rotate";
			txtX = AddField("X", "0");
			txtY = AddField("Y", "0");
			txtAngle = AddField("Angle", "0");
			AddRow("", lblAngle);
			chkDirect = AddCheck("Direct");
		}

		protected override void OnLoad(System.EventArgs e)
		{
			chkDirect.Enabled = m_bEnableDirect;
			if (!m_bEnableDirect) chkDirect.Checked = false;
			if (_angleMin != 0 && txtAngle.Text == "0")
				txtAngle.Text = _angleMin.ToString(CommonSet.mNumberFormat);
			base.OnLoad(e);
		}

		/// <summary>Counter 0: the centre; counter 1: the angle, with the text that tells its sense.</summary>
		public void AssignPoint(string a, string b)
		{
			if (CounterQuotaXY == 0)
				Fill(new[] { txtX, txtY }, a, b);
			else
			{
				Fill(new[] { txtAngle }, a);
				lblAngle.Text = b ?? "";
			}
		}

		protected override string Plane() => Vect(txtX.Text, txtY.Text) + Pair("A=", txtAngle.Text);
	}
}
