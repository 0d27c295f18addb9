// The suite's about box (RalneVo.SplashAbout.v2): program name, version and the caller's lines,
// with optional system information and loaded components.
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace RalneVo.SplashAbout.v2
{
	public static class About
	{
		/// <summary>Version text shown instead of the program's own version.</summary>
		public static string ExternalVersion { get; set; }

		public static bool HideSysInfoButton { get; set; }

		public static bool HideComponentsButton { get; set; }

		/// <summary>Lines shown under the version.</summary>
		public static string[] CustomMessages { get; set; }

		/// <summary>Owner of the box; it is centred on it.</summary>
		public static Form FormParent { get; set; }

		/// <summary>Shows the box modally with the given icon.</summary>
		public static void Show(Icon icon)
		{
			using (Form form = new Form())
			{
				string product = Application.ProductName;
				form.Text = product;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MaximizeBox = false;
				form.MinimizeBox = false;
				form.ShowInTaskbar = false;
				form.StartPosition = FormParent != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
				form.ClientSize = new Size(460, 300);
				if (icon != null)
					form.Icon = icon;

				PictureBox picture = new PictureBox();
				picture.Location = new Point(12, 12);
				picture.Size = new Size(48, 48);
				picture.SizeMode = PictureBoxSizeMode.Zoom;
				if (icon != null)
					picture.Image = icon.ToBitmap();

				StringBuilder text = new StringBuilder();
				text.AppendLine(product);
				text.AppendLine("Version " + (string.IsNullOrEmpty(ExternalVersion) ? Application.ProductVersion : ExternalVersion));
				if (!string.IsNullOrEmpty(Application.CompanyName))
					text.AppendLine(Application.CompanyName);
				if (CustomMessages != null)
				{
					text.AppendLine();
					foreach (string line in CustomMessages)
						text.AppendLine((line ?? "").TrimEnd('\r', '\n'));
				}

				TextBox info = new TextBox();
				info.Multiline = true;
				info.ReadOnly = true;
				info.ScrollBars = ScrollBars.Vertical;
				info.Location = new Point(72, 12);
				info.Size = new Size(376, 236);
				info.Font = new Font(FontFamily.GenericMonospace, 9f);
				info.Text = text.ToString();

				FlowLayoutPanel buttons = new FlowLayoutPanel();
				buttons.FlowDirection = FlowDirection.RightToLeft;
				buttons.Location = new Point(12, 258);
				buttons.Size = new Size(436, 34);

				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				buttons.Controls.Add(ok);
				form.AcceptButton = ok;
				form.CancelButton = ok;

				if (!HideComponentsButton)
				{
					Button components = new Button();
					components.Text = "Components";
					components.AutoSize = true;
					components.Click += (s, e) => info.Text = ComponentsText();
					buttons.Controls.Add(components);
				}
				if (!HideSysInfoButton)
				{
					Button sysInfo = new Button();
					sysInfo.Text = "System Info";
					sysInfo.AutoSize = true;
					sysInfo.Click += (s, e) => info.Text = SystemText();
					buttons.Controls.Add(sysInfo);
				}

				form.Controls.Add(picture);
				form.Controls.Add(info);
				form.Controls.Add(buttons);
				form.ShowDialog(FormParent);
			}
		}

		private static string ComponentsText()
		{
			StringBuilder text = new StringBuilder();
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				AssemblyName name = assembly.GetName();
				text.AppendLine(name.Name + "  " + name.Version);
			}
			return text.ToString();
		}

		private static string SystemText()
		{
			StringBuilder text = new StringBuilder();
			text.AppendLine("Operating system: " + Environment.OSVersion);
			text.AppendLine("Runtime: " + Environment.Version);
			text.AppendLine("64-bit process: " + Environment.Is64BitProcess);
			text.AppendLine("Machine: " + Environment.MachineName);
			text.AppendLine("User: " + Environment.UserName);
			text.AppendLine("Processors: " + Environment.ProcessorCount);
			text.AppendLine("Folder: " + Application.StartupPath);
			return text.ToString();
		}
	}
}
