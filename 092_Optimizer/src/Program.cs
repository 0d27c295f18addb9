using System;
using System.Windows.Forms;
using RalneVo.Elaborator.v2;

namespace Optimizer
{
	/// <summary>
	/// Start of the optimiser: serves the controller's modules from a small window.
	/// Optimizer.exe [module] — module: serve only that module; without it (-1) every module of the line.
	/// </summary>
	internal static class Program
	{
		/// <summary>The one module served, or -1 for all the modules of the line configuration.</summary>
		public static int module = -1;

		[STAThread]
		private static void Main(string[] args)
		{
			if (args.Length > 0)
				module = int.Parse(args[0]);
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}

	/// <summary>The optimiser's window: owns the IPC channels and opens the state and debug windows.</summary>
	internal class MainForm : Form
	{
		private readonly Optimize optimize = new Optimize();
		private readonly IpcManager ipcManager;
		private readonly CheckBox chkDebug = new CheckBox();

		public MainForm()
		{
			this.Text = Application.ProductName;
			this.ipcManager = new IpcManager(this.optimize);
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.Controls.Add(Button("Modules", delegate { new ModuleInfoForm(this.ipcManager).Show(this); }));
			panel.Controls.Add(Button("MxPezzoIn", delegate { new MxPezzoInForm(this.optimize.MxPezzoIn).Show(this); }));
			panel.Controls.Add(Button("MxPezzoOut", delegate { new MxPezzoOutForm(this.optimize.MxPezzoOut).Show(this); }));
			panel.Controls.Add(Button("Settings", delegate { new OptimizeSettingsForm(this.optimize.ProgramInfo).ShowDialog(this); }));
			this.chkDebug.Text = "Debug";
			this.chkDebug.CheckedChanged += delegate { this.ipcManager.DebugActive = this.chkDebug.Checked; };
			panel.Controls.Add(this.chkDebug);
			this.Controls.Add(panel);
			this.ClientSize = new System.Drawing.Size(420, 80);
		}

		private static Button Button(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.AutoSize = true;
			button.Click += click;
			return button;
		}
	}
}
