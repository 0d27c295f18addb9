/*
 * Abstract base for an OpenGL viewport model, holding the visible world extent, clipping planes,
 * window pixel size, an aspect factor, the current mouse mode and buffers for the modelview,
 * projection and viewport matrices. The constructor fills in defaults. Reshape(int, int) stores a
 * new pixel size and then calls the virtual Reshape, which here only sets the GL viewport.
 * Subclasses override Reshape, Draw, PostDraw and the mouse handlers to build the projection and
 * react to input.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.CsGL.OpenGL;
using OpenGL = RalneVo.CsGL.OpenGL;
namespace RalneVo.OpenGLViewport.v2 {
	public abstract class Model : GL {		
		public enum MouseModeEnum		
		{
			NoOp,
			Center,
			Pan,
			Zoom,
			ZoomFrame,
			RotateX,
			RotateY,
			RotateZ,
			RotateXY,
			Select,
			// Names the panel viewer's models use: the same modes under other names, and the
			// modes only they handle.
			arrow = NoOp,
			None = NoOp,
			MM_NONE = NoOp,
			pan = Pan,
			zoom = Zoom,
			zoomWindow = ZoomFrame,
			MM_ZOOM_SELECT = ZoomFrame,
			rotate = RotateXY,
			Spin = RotateXY,
			MM_ROTATE = RotateXY,
			Pick = Select,
			MM_SELECT = Select,
			/// <summary>
			/// The extra modes start one past Select so they take distinct values, each following
			/// name adding one.
			/// </summary>
			workingInfo = Select + 1,
			workingInfoStart,
			addCarriage,
			addCarriageLimitApproach,
			addClosedPacketTop,
			addOpenPacketTop,
			XY,
			ZX,
			ZY,
			Iso
		}
		
		protected float nearClip;
		protected float farClip;
		protected double width;
		protected double height;
		protected double aspect;
		protected int pxWidth;
		protected int pxHeight;
		
		protected MouseModeEnum mode;
		
		/// <summary>
		/// Column-major 4x4 matrices as 16 doubles and the viewport as x, y, width and height, in
		/// the layout glGetDoublev, glGetIntegerv and gluUnProject use.
		/// </summary>
		protected double[] MxModelView;
		protected double[] MxModelviewTmp;
		protected double[] MxProjection;
		protected int[] MxViewport;
				
		/// <summary>
		/// Writes the identity into the first 16 elements, so the array needs at least 16 entries.
		/// </summary>
		public void ResetMx(double[] mx)
		{
			mx[0] = 1;  mx[1] = 0;  mx[2] = 0;  mx[3] = 0;
			mx[4] = 0;  mx[5] = 1;  mx[6] = 0;  mx[7] = 0;
			mx[8] = 0;  mx[9] = 0;  mx[10] = 1; mx[11] = 0;
			mx[12] = 0; mx[13] = 0; mx[14] = 0; mx[15] = 1;
		}
	
		public Model()
		{
			nearClip = 0.01f;
			farClip = 10000f;
			width = 4.0;
			height = 3.0;
			aspect = 1.0;
			pxWidth = 640;
			pxHeight = 480;
			mode = MouseModeEnum.NoOp;
			MxModelviewTmp = new double[16];
			ResetMx(MxModelviewTmp);
			MxModelView = new double[16];
			MxProjection = new double[16];
			MxViewport = new int[4];
		}
		
		public double AspectRatio {
			get { return aspect; }
			set {
				// Zero or negative ratios fall back to 1.0, because Model2D divides by this value
				// when fitting the view.
				if (value > 0)
					aspect = value;
				else
					aspect = 1.0;
			}
		}
			
		public double Width {
			get { return width; }
			set { width = value; }
		}
		
		public double Height {
			get { return height; }
			set { height = value; }
		}
		
		public float NearClippingPlane {
			get { return nearClip; }
			// Issues GL calls at once through Reshape, so a GL context must be current when this
			// is set.
			set { nearClip = value; Reshape(); }
		}
		
		public float FarClippingPlane {
			get { return farClip; }
			set { farClip = value; Reshape(); }
		}

		public int PixelWidth {
			get { return pxWidth; }
			set { pxWidth = value; }
		}
		
		public int PixelHeight {
			get { return pxHeight; }
			set 
			{
				// Heights below 1 become 1, because the pixel height is a divisor in Model2D's
				// fitting and panning.
				if (value > 0)
					pxHeight = value;
				else
					pxHeight=1;
			}
		}
			
		public MouseModeEnum MouseMode {
			get { return mode; }
			set { mode = value; }
		}
		
		public virtual void Initialize()
		{
			// Opaque black background and the farthest depth value, 1.
			OpenGL.OpenGL.glClearColor(0.0f,0.0f,0.0f,1.0f);
			OpenGL.OpenGL.glClearDepth(1.0f);
			OpenGL.OpenGL.glClear(OpenGL.OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.OpenGL.GL_DEPTH_BUFFER_BIT | OpenGL.OpenGL.GL_STENCIL_BUFFER_BIT);
		}
		
		public virtual void Draw()
		{
			OpenGL.OpenGL.glClear(OpenGL.OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.OpenGL.GL_DEPTH_BUFFER_BIT | OpenGL.OpenGL.GL_STENCIL_BUFFER_BIT);			
		}
		
		public virtual void PostDraw()
		{
		}
		
		public virtual void Reshape()
		{
			OpenGL.OpenGL.glViewport(0, 0, pxWidth, pxHeight);
		}
		
		/// <summary>
		/// Stores w and h as given, without the PixelHeight clamp.
		/// </summary>
		public void Reshape(int w, int h)
		{
			pxWidth = w;
			pxHeight = h;
			Reshape();
		}
		
		public virtual void MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		
		public virtual void MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
		{			
		}
		
		public virtual void MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
	}		
}
