// The suite's start-up window (RalneVo.SplashAbout.v2): a logo with a status line and a progress
// bar, shown on its own thread while a program loads, so that it paints while the program works.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RalneVo.SplashAbout.v2
{
	public static class SplashScreen
	{
		private static readonly object sync = new object();
		private static Thread splashThread;
		private static SplashForm splashForm;
		private static volatile string status = "";
		private static volatile int progress;

		/// <summary>Picture shown in the window; set it before Show.</summary>
		public static Image ExternalLogo { get; set; }

		public static string Status
		{
			get { return status; }
			set
			{
				status = value ?? "";
				Refresh();
			}
		}

		/// <summary>Percentage of the bar, held within 0..100.</summary>
		public static int Progress
		{
			get { return progress; }
			set
			{
				progress = Math.Max(0, Math.Min(100, value));
				Refresh();
			}
		}

		/// <summary>Opens the window; a second Show before Close does nothing.</summary>
		public static void Show()
		{
			lock (sync)
			{
				if (splashThread != null)
					return;
				splashThread = new Thread(ShowThread);
				splashThread.IsBackground = true;
				splashThread.Name = "SplashScreenThread";
				splashThread.SetApartmentState(ApartmentState.STA);
				splashThread.Start();
			}
		}

		/// <summary>Closes the window and ends its thread; without a window it does nothing.</summary>
		public static void Close()
		{
			Thread thread;
			SplashForm form;
			lock (sync)
			{
				thread = splashThread;
				form = splashForm;
				splashThread = null;
				splashForm = null;
			}
			if (thread == null)
				return;
			if (form != null)
				form.RequestClose();
			// The thread ends when its message loop does; it is a background thread in any case.
			thread.Join(2000);
		}

		private static void ShowThread()
		{
			try
			{
				SplashForm form = new SplashForm(ExternalLogo);
				lock (sync)
				{
					if (splashThread != Thread.CurrentThread)
					{
						form.Dispose();
						return;
					}
					splashForm = form;
				}
				Application.Run(form);
				form.Dispose();
			}
			catch (Exception)
			{
				// No display to show the window on: the program goes on without it.
			}
		}

		private static void Refresh()
		{
			SplashForm form = splashForm;
			if (form != null)
				form.ShowValues(status, progress);
		}

		private sealed class SplashForm : Form
		{
			private readonly PictureBox picture = new PictureBox();
			private readonly Label statusLabel = new Label();
			private readonly ProgressBar progressBar = new ProgressBar();
			private volatile bool closeRequested;

			public SplashForm(Image logo)
			{
				this.FormBorderStyle = FormBorderStyle.None;
				this.StartPosition = FormStartPosition.CenterScreen;
				this.ShowInTaskbar = false;
				this.BackColor = Color.White;
				Size logoSize = logo != null ? logo.Size : new Size(420, 220);
				this.ClientSize = new Size(Math.Max(logoSize.Width, 300), logoSize.Height + 40);

				this.picture.Dock = DockStyle.Fill;
				this.picture.SizeMode = PictureBoxSizeMode.Zoom;
				if (logo != null)
				{
					this.picture.Image = logo;
				}
				else
				{
					// Without a logo the program's name stands in its place.
					Font nameFont = new Font(this.Font.FontFamily, 20f, FontStyle.Bold);
					this.picture.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, Application.ProductName, nameFont,
						this.picture.ClientRectangle, Color.DarkBlue, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}

				this.statusLabel.Dock = DockStyle.Bottom;
				this.statusLabel.Height = 24;
				this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
				this.progressBar.Dock = DockStyle.Bottom;
				this.progressBar.Height = 16;
				this.progressBar.Minimum = 0;
				this.progressBar.Maximum = 100;

				this.Controls.Add(this.picture);
				this.Controls.Add(this.statusLabel);
				this.Controls.Add(this.progressBar);
			}

			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad(e);
				this.Apply(status, progress);
				if (this.closeRequested)
					this.Close();
			}

			public void RequestClose()
			{
				this.closeRequested = true;
				try
				{
					if (this.IsHandleCreated)
						this.BeginInvoke(new MethodInvoker(this.Close));
				}
				catch (InvalidOperationException)
				{
					// The window is already gone.
				}
			}

			public void ShowValues(string text, int value)
			{
				try
				{
					// Before the handle exists OnLoad shows the latest values.
					if (this.IsHandleCreated)
						this.BeginInvoke(new MethodInvoker(() => this.Apply(text, value)));
				}
				catch (InvalidOperationException)
				{
				}
			}

			private void Apply(string text, int value)
			{
				this.statusLabel.Text = text;
				this.progressBar.Value = value;
				this.Update();
			}
		}
	}
}
