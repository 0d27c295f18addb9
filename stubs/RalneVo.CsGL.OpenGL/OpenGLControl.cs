// Stand-in for the CsGL binding's OpenGLControl (RalneVo.CsGL.OpenGL). Nothing is rendered: the
// control shows its BackColor; painting grabs its context and calls glDraw, so the caller's drawing
// code runs against the kept GL state, then raises Paint as a control does.
using System.Windows.Forms;

namespace RalneVo.CsGL.OpenGL
{
	public class OpenGLControl : UserControl
	{
		private OpenGLContext context;

		/// <summary>The control's context, made by CreateContext on first use.</summary>
		public OpenGLContext Context
		{
			get { return context ?? (context = CreateContext()); }
		}

		protected virtual OpenGLContext CreateContext()
		{
			ControlGLContext c = new ControlGLContext(this);
			c.Create(new DisplayType(32, 16, 0, 0), null);
			return c;
		}

		public void GrabContext()
		{
			Context.Grab();
		}

		public virtual void glDraw() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			Context.Grab();
			glDraw();
			if (e != null)
				base.OnPaint(e);
		}
	}
}
