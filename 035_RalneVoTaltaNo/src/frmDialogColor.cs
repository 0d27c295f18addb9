// Choice of a colour for a custom field: the colour dialog's colours, or none (Colore empty).
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmDialogColor : frmValues
	{
		private readonly Panel pnlColor = new Panel { Height = 32, BorderStyle = BorderStyle.FixedSingle };

		public Color Colore
		{
			get { return pnlColor.BackColor == SystemColors.Control ? Color.Empty : pnlColor.BackColor; }
			set { pnlColor.BackColor = value.IsEmpty ? SystemColors.Control : value; }
		}

		public frmDialogColor()
		{
			AddRow("", pnlColor);
			AddButton("...", (s, e) =>
			{
				using (ColorDialog d = new ColorDialog { Color = Colore, FullOpen = true })
					if (d.ShowDialog(this) == DialogResult.OK) Colore = d.Color;
			});
			AddButton("None", (s, e) => Colore = Color.Empty);
		}
	}
}
