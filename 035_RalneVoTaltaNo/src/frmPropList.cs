// Choice of one value of a work property from its list: the given list (items separated by
// Cyr.UOM, as CommonSet builds mSetupWorks/mPointWorks), else for the faces property 'F' the
// faces, else the numbers 0..max of the property's field. NumSel is the index chosen, StringSel
// its text.
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmPropList : frmValues
	{
		private readonly ListBox lstValues = new ListBox { Height = 200 };
		private readonly CheckBox chkSel, chkView;

		public int NumSel { get; private set; }
		public string StringSel { get; private set; } = "";
		/// <summary>Shows the selection/view options.</summary>
		public bool SetMode { get; set; }
		public bool IsPropSel { get; set; }
		public bool IsPropView { get; set; }

		public frmPropList()
		{
			AddRow("", lstValues);
			chkSel = AddCheck("Selection");
			chkView = AddCheck("View");
			lstValues.DoubleClick += (s, e) => cmdOk.PerformClick();
		}

		public void SistemaForm(int nKind, string stSel, string stList)
		{
			lstValues.Items.Clear();
			if (!string.IsNullOrEmpty(stList))
				lstValues.Items.AddRange(stList.Split(new[] { Cyr.UOM }, System.StringSplitOptions.RemoveEmptyEntries));
			else if (nKind == 'F')
				for (int i = 0; i <= 6; i++) lstValues.Items.Add("F" + i.ToString());
			else
				for (int i = 0; i <= FieldMax((char)nKind); i++) lstValues.Items.Add(i.ToString());
			int n = lstValues.Items.IndexOf(stSel ?? "");
			if (n < 0) n = RalneVo.CadGeos.v2.CadType.CastToInt(stSel, 0);
			if (n >= 0 && n < lstValues.Items.Count) lstValues.SelectedIndex = n;
		}

		private static int FieldMax(char cProp)
		{
			switch (cProp)
			{
				case 'C': return CommonSet.mFieldC.nValMax;
				case 'L': return CommonSet.mFieldL.nValMax;
				case 'B': return CommonSet.mFieldB.nValMax;
				case 'O': return CommonSet.mFieldO.nValMax;
				case 'K': return CommonSet.mFieldK.nValMax;
				case 'H': return CommonSet.mFieldK1.nValMax;
				case 'J': return CommonSet.mFieldK2.nValMax;
				default: return 16;
			}
		}

		protected override void OnLoad(System.EventArgs e)
		{
			chkSel.Visible = SetMode && IsPropSel;
			chkSel.Checked = IsPropSel;
			chkView.Visible = SetMode;
			chkView.Checked = SetMode && IsPropView;
			base.OnLoad(e);
		}

		protected override bool OnOk()
		{
			if (lstValues.SelectedIndex < 0) return false;
			NumSel = lstValues.SelectedIndex;
			StringSel = lstValues.SelectedItem.ToString();
			IsPropSel = chkSel.Visible && chkSel.Checked;
			IsPropView = chkView.Visible && chkView.Checked;
			return true;
		}
	}
}
