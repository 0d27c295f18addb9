/*
 * A Windows Forms control that hosts a Model and forwards size changes and mouse events to it. It
 * repaints after each press, after each release and after each move while a button is held,
 * drawing through the model on each paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RalneVo.CsGL.OpenGL;
using RalneVo.ClassLibraries;

namespace RalneVo.OpenGLViewport.v2
{
	public class OpenGLViewport : RalneVo.CsGL.OpenGL.OpenGLControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Model model;
		private OpenGLContext ctx;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.MouseUp += new MouseEventHandler(this.OpenGLViewport_MouseUp);
			this.MouseMove += new MouseEventHandler(this.OpenGLViewport_MouseMove);
			this.MouseDown += new MouseEventHandler(this.OpenGLViewport_MouseDown);
		}
		#endregion

		public OpenGLViewport()
		{
			if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
				PrinefenLicense.Validate("RalneVo.OpenGLViewport.v2");
			
			InitializeComponent();
		}

		/// <summary>
		/// Keeps another control's context so CreateContext creates this one sharing it; with the
		/// other constructor, ctx stays null.
		/// </summary>
		public OpenGLViewport(OpenGLControl toShareCtx)
		{
			ctx = toShareCtx.Context;
		}

		public Model Model
		{
			get {return model;}
			set 
			{
				model = value;
				if (model != null)
				{
					// The context is grabbed first so the reshape and initialization run against
					// this control's context.
					base.Context.Grab();
					// Passing null here hands the model the current pixel size before it
					// initializes.
					OnSizeChanged(null); // ovo resetira model trx
					model.Initialize();
				}
			}
		}

		public override void glDraw()
		{
			if (model != null)
				model.Draw();
		}

		protected override OpenGLContext CreateContext()
		{
			ControlGLContext context = new ControlGLContext(this);

			DisplayType type = new DisplayType(32, 24, 0, 0);

			((OpenGLContext)context).Create(type, ctx);

			return context;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			if (model != null)
			{
				Size size = this.Size;
				// A control with zero width or height doesn't reach the model.
				if (size.Width != 0 && size.Height != 0)
					model.Reshape(size.Width, size.Height);
			}
		}

		public void Redraw()
		{
			// Paints synchronously instead of waiting for an invalidate.
			this.OnPaint(null);
		}

		/// <summary>
		/// Tracks the button state so moves made with no button held are still forwarded but don't
		/// trigger a repaint.
		/// </summary>
		private bool mousePressed = false;

		private void OpenGLViewport_MouseUp(object sender, MouseEventArgs e)
		{
			mousePressed = false;
			if (model != null)
				model.MouseUp(sender, e);
			this.Redraw();
		}

		private void OpenGLViewport_MouseDown(object sender, MouseEventArgs e)
		{
			mousePressed = true;
			if (model != null)
				model.MouseDown(sender, e);
			this.Redraw();
		}

		private void OpenGLViewport_MouseMove(object sender, MouseEventArgs e)
		{
			if (model != null)
				model.MouseMove(sender, e);
			
			if (mousePressed)
				this.Redraw();
		}
	}
}
