using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Controls
{
	/// <summary>
	/// Button showing a colour; a click opens the colour dialog, and the colour chosen there
	/// becomes Color. ColorChanged is raised on every change of Color.
	/// </summary>
	public class ColorPicker : Button
	{
		private Color color = Color.Empty;

		public event EventHandler ColorChanged;

		public Color Color
		{
			get { return color; }
			set
			{
				if (value == color)
					return;
				color = value;
				Invalidate();
				OnColorChanged(EventArgs.Empty);
			}
		}

		protected virtual void OnColorChanged(EventArgs e)
		{
			if (ColorChanged != null)
				ColorChanged(this, e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = color;
				dialog.FullOpen = true;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					Color = dialog.Color;
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (color.IsEmpty)
				return;
			Rectangle swatch = ClientRectangle;
			swatch.Inflate(-4, -4);
			if (swatch.Width <= 0 || swatch.Height <= 0)
				return;
			using (Brush brush = new SolidBrush(color))
				pevent.Graphics.FillRectangle(brush, swatch);
			pevent.Graphics.DrawRectangle(SystemPens.ControlDarkDark, swatch);
		}
	}
}
