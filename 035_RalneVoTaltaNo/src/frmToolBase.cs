// Base of the tool dialogs (move, rotate, mirror, repeat): their fields give the plane text of
// the command (mbsPlane, "key=value" pairs as FormMain reads them back); "Pick" closes the dialog
// with IsQuotaXY set, so that FormMain learns points on the drawing, hands them back through
// AssignPoint and shows the dialog again.
using System;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	public class frmToolBase : frmValues
	{
		/// <summary>Plane text of the command, built from the fields.</summary>
		public string mbsPlane = string.Empty;
		/// <summary>Set when the dialog was closed to learn points on the drawing.</summary>
		public bool IsQuotaXY;
		/// <summary>Which of the dialog's points the next learned value fills.</summary>
		public short CounterQuotaXY;
		/// <summary>Insert the result as a copy.</summary>
		public bool m_bIns;
		/// <summary>Whether the "direct" option may be chosen.</summary>
		public bool m_bEnableDirect;
		/// <summary>Bounds of the selection the tool works on.</summary>
		public CAD_RECT3D rctBound;

		protected readonly System.Windows.Forms.CheckBox chkIns;

		public frmToolBase()
		{
			chkIns = AddCheck("Copy", CommonSet.mApplyCopia);
			AddButton("Pick", (s, e) =>
			{
				mbsPlane = Plane();
				IsQuotaXY = true;
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			});
		}

		/// <summary>The plane text of the fields as they are now.</summary>
		protected virtual string Plane() => string.Empty;

		protected override bool OnOk()
		{
			mbsPlane = Plane();
			m_bIns = chkIns.Checked;
			IsQuotaXY = false;
			return true;
		}

		protected static string Pair(string key, string value) => key + (value ?? "").Trim() + CommonSet.DEL_PAR;

		protected static string Vect(string x, string y, string z = null) =>
			Pair(CommonSet.FORMAT_VECT_X, x) + Pair(CommonSet.FORMAT_VECT_Y, y) + (z == null ? "" : Pair(CommonSet.FORMAT_VECT_Z, z));

		/// <summary>Writes each non-empty value into the field of the same place.</summary>
		protected static void Fill(System.Windows.Forms.TextBox[] fields, params string[] values)
		{
			for (int i = 0; i < values.Length && i < fields.Length; i++)
				if (!string.IsNullOrEmpty(values[i])) fields[i].Text = values[i];
		}
	}
}
