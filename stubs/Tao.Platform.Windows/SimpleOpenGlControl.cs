// Stand-in for Tao.Platform.Windows.SimpleOpenGlControl (Tao Framework OpenGL control). Nothing is
// rendered: the control shows its BackColor; it keeps the pixel-format values it is given, owns a
// GL state (matrices, viewport, lists) made current by InitializeContexts/MakeCurrent, and raises
// Paint (once its context is initialised), Load and Resize as the real control does, so the
// caller's drawing code runs.
using System.Windows.Forms;
using GlStandIn;

namespace Tao.Platform.Windows
{
	public class SimpleOpenGlControl : UserControl
	{
		private GlState state;

		public byte AccumBits { get; set; }
		public byte ColorBits { get; set; } = 32;
		public byte DepthBits { get; set; } = 16;
		public byte StencilBits { get; set; }
		public bool AutoCheckErrors { get; set; }
		public bool AutoFinish { get; set; }
		public bool AutoMakeCurrent { get; set; } = true;
		public bool AutoSwapBuffers { get; set; } = true;

		public void InitializeContexts()
		{
			if (state == null)
				state = new GlState(new GlNames());
			MakeCurrent();
		}

		public void DestroyContexts()
		{
			if (state != null && GlState.Current == state)
				GlState.Current = null;
			state = null;
		}

		public void MakeCurrent()
		{
			if (state != null)
				GlState.Current = state;
		}

		public void SwapBuffers() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (state == null)
				return;
			if (AutoMakeCurrent)
				MakeCurrent();
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			DestroyContexts();
			base.Dispose(disposing);
		}
	}
}
