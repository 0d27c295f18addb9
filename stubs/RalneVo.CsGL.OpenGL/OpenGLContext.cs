// Stand-in for the CsGL binding's rendering contexts (RalneVo.CsGL.OpenGL). There is no GL driver:
// a context is the GL state (matrices, viewport, list and texture names) that the static GL calls
// work on while it is current; a context created to share with another shares its names.
using System.Windows.Forms;
using GlStandIn;

namespace RalneVo.CsGL.OpenGL
{
	public abstract class OpenGLContext
	{
		[System.ThreadStatic] private static OpenGLContext current;

		internal GlState State = new GlState(new GlNames());

		/// <summary>The context of this thread's GL calls; setting it grabs the given context.</summary>
		public static OpenGLContext Current
		{
			get { return current; }
			set
			{
				if (value != null)
					value.Grab();
				else
				{
					current = null;
					GlState.Current = null;
				}
			}
		}

		public virtual void Create(DisplayType type, OpenGLContext shareWith)
		{
			State = new GlState(shareWith != null ? shareWith.State.Names : new GlNames());
		}

		public void Grab()
		{
			current = this;
			GlState.Current = State;
		}
	}

	public class ControlGLContext : OpenGLContext
	{
		private readonly Control control;

		public ControlGLContext(Control control)
		{
			this.control = control;
		}
	}

	/// <summary>The pixel format asked for: colour, depth, stencil and accumulation bits.</summary>
	public class DisplayType
	{
		public readonly byte ColorBits, DepthBits, StencilBits, AccumBits;

		public DisplayType(byte colorBits, byte depthBits, byte stencilBits, byte accumBits)
		{
			ColorBits = colorBits;
			DepthBits = depthBits;
			StencilBits = stencilBits;
			AccumBits = accumBits;
		}
	}
}
