// Tool "move": the displacement (or, with "Position", the target point) of the selection, the
// base point of the selection box it is measured from, and whether a copy is inserted.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmToolMove : frmToolBase
	{
		private readonly TextBox[] txtXYZ;
		private readonly ComboBox cmbBase;
		private readonly CheckBox chkPos;

		/// <summary>1 = move to a position (three learned points), 0 = move by a displacement.</summary>
		public short m_bDirect => (short)(chkPos.Checked ? 1 : 0);

		/// <summary>Base point: 0 snap point, 1 centre, 2 to 5 the box corners counter-clockwise from lower-left.</summary>
		public int m_bRect => cmbBase.SelectedIndex;

		public frmToolMove()
		{
			Text = "Move";
			txtXYZ = new[] { AddField("X", "0"), AddField("Y", "0"), AddField("Z", "0") };
			cmbBase = AddChoice("Base", "Snap", "Centre", "Lower left", "Lower right", "Upper right", "Upper left");
			chkPos = AddCheck("Position");
		}

		/// <summary>Learned values: from the field CounterQuotaXY on.</summary>
		public void AssignPoint(string x, string y, string z)
		{
			TextBox[] from = new TextBox[txtXYZ.Length - CounterQuotaXY];
			System.Array.Copy(txtXYZ, CounterQuotaXY, from, 0, from.Length);
			Fill(from, x, y, z);
		}

		protected override string Plane() => Vect(txtXYZ[0].Text, txtXYZ[1].Text, txtXYZ[2].Text);
	}
}
