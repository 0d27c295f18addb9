// The suite's wait message (RalneVo.SplashAbout.v2): a small window with one line of text, shown
// while the calling program does a long job on its own thread.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.SplashAbout.v2
{
	public class Message
	{
		private Form form;
		private Label label;
		private string text = "";

		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value ?? "";
				if (this.form != null)
				{
					this.label.Text = this.text;
					this.form.Refresh();
				}
			}
		}

		/// <summary>Shows the window (again, after Close) and paints it at once.</summary>
		public void Show()
		{
			if (this.form == null)
			{
				this.form = new Form();
				this.form.FormBorderStyle = FormBorderStyle.FixedSingle;
				this.form.ControlBox = false;
				this.form.ShowInTaskbar = false;
				this.form.StartPosition = FormStartPosition.CenterScreen;
				this.form.ClientSize = new Size(320, 80);
				this.label = new Label();
				this.label.Dock = DockStyle.Fill;
				this.label.TextAlign = ContentAlignment.MiddleCenter;
				this.label.Font = new Font(this.form.Font.FontFamily, 11f);
				this.form.Controls.Add(this.label);
			}
			this.label.Text = this.text;
			this.form.Show();
			// The caller goes on working on this thread, so the window is painted now.
			this.form.Refresh();
		}

		public void Close()
		{
			if (this.form == null)
				return;
			this.form.Close();
			this.form.Dispose();
			this.form = null;
			this.label = null;
		}
	}
}
