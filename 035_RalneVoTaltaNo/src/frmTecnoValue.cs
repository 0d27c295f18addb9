// The type number of a tool technology ("Tipo di tecnologia" of frmSetTecno).
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmTecnoValue : frmValues
	{
		private readonly NumericUpDown numType = new NumericUpDown { Minimum = 0, Maximum = 999 };

		public bool CanWrite { get; set; }

		public int NumType
		{
			get { return (int)numType.Value; }
			set { numType.Value = System.Math.Max(numType.Minimum, System.Math.Min(numType.Maximum, value)); }
		}

		public frmTecnoValue()
		{
			Text = "Type";
			AddRow("Type", numType);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			numType.Enabled = CanWrite;
			base.OnLoad(e);
		}
	}
}
