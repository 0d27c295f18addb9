/*
 * Shows a small fixed tool window with two buttons: one runs StartConversion on the Sema object
 * held in SemaReference, the other opens a SemaSettings dialog. On load it applies language text
 * and loads parameters into Main.SemaPars. Each click creates a 500 ms System.Timers.Timer and
 * pumps messages until the timer's Elapsed handler sets JobToDo. The click then does its job and
 * closes the form. While that timer exists, further clicks on either button return at once.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using Microsoft.VisualBasic.CompilerServices;

namespace Bratelix.Services.v2
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class fSemaMainSelection : global::System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		
		[DebuggerNonUserCode()]
		public fSemaMainSelection()
		{
			// Attached before InitializeComponent, but the handler runs only when the form is
			// first shown.
			Load += this.fSemaMainSelection_Load;
			InitializeComponent();
		}
		//Required by the Windows Form Designer
		private IContainer components;
		 //NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SettingsSema = new global::System.Windows.Forms.Button();
			this.BrowseSema = new global::System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//SettingsSema
			//
			this.SettingsSema.Location = new System.Drawing.Point(12, 12);
			this.SettingsSema.Name = "SettingsSema";
			this.SettingsSema.Size = new System.Drawing.Size(310, 34);
			this.SettingsSema.TabIndex = 0;
			this.SettingsSema.Text = "151-Impostazioni di conversione";
			this.SettingsSema.UseVisualStyleBackColor = true;
			//
			//BrowseSema
			//
			this.BrowseSema.Location = new System.Drawing.Point(12, 52);
			this.BrowseSema.Name = "BrowseSema";
			this.BrowseSema.Size = new System.Drawing.Size(310, 34);
			this.BrowseSema.TabIndex = 1;
			this.BrowseSema.Text = "120-Seleziona cartella";
			this.BrowseSema.UseVisualStyleBackColor = true;
			//
			//fSemaMainSelection
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 93);
			this.Controls.Add(this.BrowseSema);
			this.Controls.Add(this.SettingsSema);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "fSemaMainSelection";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "150-Selezione principale conversione files SEMA";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		
		internal virtual Button SettingsSema
		{
			[DebuggerNonUserCode()]
			get
			{
				return _SettingsSema;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Assigning the button detaches this handler from the old button and attaches it
				// to the new one, so exactly one subscription remains; InitializeComponent's
				// assignments wire the clicks this way.
				EventHandler value_default = new EventHandler(this.SettingsSema_Click);
				if (_SettingsSema != null)
				{
					_SettingsSema.Click -= value_default;
				}
				_SettingsSema = value;
				if (_SettingsSema != null)
				{
					_SettingsSema.Click += value_default;
				}
			}
		}
		
		[AccessedThroughProperty("SettingsSema")]
		private Button _SettingsSema;
		internal virtual Button BrowseSema
		{
			[DebuggerNonUserCode()]
			get
			{
				return _BrowseSema;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler value_default = new EventHandler(this.BrowseSema_Click);
				if (_BrowseSema != null)
				{
					_BrowseSema.Click -= value_default;
				}
				_BrowseSema = value;
				if (_BrowseSema != null)
				{
					_BrowseSema.Click += value_default;
				}
			}
		}
		
		[AccessedThroughProperty("BrowseSema")]
		private Button _BrowseSema;
		/// <summary>
		/// Must be assigned by the caller before BrowseSema is clicked, since StartConversion is
		/// called on it.
		/// </summary>
		public Sema SemaReference;
		private System.Timers.Timer TimerDbClick
		{
			[DebuggerNonUserCode()]
			get
			{
				return _TimerDbClick;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				// Same move-the-handler pattern as the buttons, for the timer's Elapsed event.
				System.Timers.ElapsedEventHandler value_default = new System.Timers.ElapsedEventHandler(this.TimerDbClick_Elapsed);
				if (_TimerDbClick != null)
				{
					_TimerDbClick.Elapsed -= value_default;
				}
				_TimerDbClick = value;
				if (_TimerDbClick != null)
				{
					_TimerDbClick.Elapsed += value_default;
				}
			}
		}
		
		[AccessedThroughProperty("TimerDbClick")]
		private System.Timers.Timer _TimerDbClick;
		/// <summary>
		/// 1 for browse, 2 for settings; any nonzero value makes Elapsed release the wait.
		/// </summary>
		private int TimerJob;
		private void fSemaMainSelection_Load(object sender, EventArgs e)
		{
			Main.LoadLanguage(this);
			Text = Main.FWMessage(Text);
			Main.SemaPars = Main.LoadSemaParameters();
		}
		
		private void BrowseSema_Click(Object sender, EventArgs e)
		{
			// A non-null timer means a wait is already running, so this click is dropped.
			if ((TimerDbClick != null))
			{
				return;
			}
			
			TimerDbClick = new System.Timers.Timer();
			// Elapsed fires on a thread-pool thread after about 500 ms, not on the UI thread.
			TimerDbClick.Interval = 500;
			TimerDbClick.Enabled = true;
			
			TimerJob = 1;
			JobToDo = false;
			// Sleeping 10 ms and calling DoEvents keeps the form responsive until Elapsed sets
			// JobToDo.
			while ((JobToDo == false))
			{
				global::System.Threading.Thread.Sleep(10);
				global::System.Windows.Forms.Application.DoEvents();
			}
			
			SemaReference.StartConversion(this);
			Close();
		}
		
		private void SettingsSema_Click(Object sender, EventArgs e)
		{
			if ((TimerDbClick != null))
			{
				return;
			}
			
			TimerDbClick = new System.Timers.Timer();
			TimerDbClick.Interval = 500;
			TimerDbClick.Enabled = true;
			
			TimerJob = 2;
			JobToDo = false;
			// Unlike the browse wait, this loop has no Sleep, so it spins while pumping messages.
			while ((JobToDo == false))
			{
				global::System.Windows.Forms.Application.DoEvents();
			}
			
			SemaSettings semaSettings = new SemaSettings();
			// ShowDialog blocks until the settings dialog closes; only then does this form close.
			semaSettings.ShowDialog();
			semaSettings = null;
			Close();
		}
		
		private bool JobToDo;
		private void TimerDbClick_Elapsed(Object sender, ElapsedEventArgs e)
		{
			// Clearing the timer lets a later click start a new wait.
			TimerDbClick.Enabled = false;
			TimerDbClick = null;
			JobToDo = (TimerJob != 0);
		}
	}
}
