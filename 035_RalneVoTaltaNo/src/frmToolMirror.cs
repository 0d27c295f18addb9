// Tool "mirror": the kind of mirror (the command key, one of CommonSet's CMD_MIRROR, CMD_MIRRY,
// CMD_MIRRYW, CMD_MIRROT; the dialog starts on the one given by the ribbon) and the point(s)
// of its axis.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmToolMirror : frmToolBase
	{
		private static readonly string[] keys = { CommonSet.CMD_MIRROR, CommonSet.CMD_MIRRY, CommonSet.CMD_MIRRYW, CommonSet.CMD_MIRROT };
		private readonly ComboBox cmbKind;
		private readonly TextBox[] txtPoints;

		/// <summary>The command key of the chosen kind of mirror.</summary>
		public string nameKey
		{
			get { return keys[System.Math.Max(0, cmbKind.SelectedIndex)]; }
		}

		public frmToolMirror()
		{
			Text = "Mirror";
			cmbKind = AddChoice("Axis", "X", "Y", "Work", "Two points");
			int i = System.Array.IndexOf(keys, CommonSet.m_KeyTool);
			if (i >= 0) cmbKind.SelectedIndex = i;
			txtPoints = new[] { AddField("X1", "0"), AddField("Y1", "0"), AddField("X2", "0"), AddField("Y2", "0") };
		}

		/// <summary>Counter 0: the first point of the axis; counter 1: the second.</summary>
		public void AssignPoint(string x, string y)
		{
			int n = CounterQuotaXY > 0 ? 2 : 0;
			Fill(new[] { txtPoints[n], txtPoints[n + 1] }, x, y);
		}

		protected override string Plane() =>
			Vect(txtPoints[0].Text, txtPoints[1].Text) + Pair("X2=", txtPoints[2].Text) + Pair("Y2=", txtPoints[3].Text);
	}
}
