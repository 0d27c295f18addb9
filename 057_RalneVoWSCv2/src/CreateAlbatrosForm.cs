using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// The splash shown while the supervisor's automation object is created (Program).
	/// </summary>
	internal class CreateAlbatrosForm : Form
	{
		public CreateAlbatrosForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			Size = new Size(320, 80);
			Label text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Albatros32" };
			Controls.Add(text);
		}
	}
}
