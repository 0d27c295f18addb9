/*
 * Orthographic 2D camera on top of Model: a camera point (x, y, z fixed at 5000) and a 2D up
 * vector, with width and height as the world extent to show. Reshape puts the whole camera into
 * the projection matrix: it fits the extent to the window shape, rotates by the up angle and
 * translates by the camera. The mouse handlers change the camera according to MouseMode and call
 * Reshape to apply the change. During a ZoomFrame drag, PostDraw draws the rubber band. A stack of
 * ViewFrames saves and restores views.
 */
using System;
using RalneVo.CsGL.OpenGL;
using OpenGL = RalneVo.CsGL.OpenGL;
namespace RalneVo.OpenGLViewport.v2 {
	public abstract class Model2D : Model {
		/// <summary>
		/// Fraction of the extent per pixel of vertical drag; 10 px downward shrinks the extent by
		/// 10%.
		/// </summary>
		private const float zoomSpeed = 0.01f;
		
		private struct Camera {
			public double[] pos;
			public double[] up;
			
			/// <summary>
			/// Puts the camera over the origin at z 5000 with up along +y, which gives no rotation.
			/// </summary>
			public void Center()
			{
				pos[0] = 0;
				pos[1] = 0;
				pos[2] = 5000;
				up[0] = 0;
				up[1] = 1;
			}
		}		
		
		public struct ViewFrame {
			public double left;
			public double top;
			public double width;
			public double height;
		}
		
		private Camera cam;
		/// <summary>
		/// Holds boxed ViewFrame values, pushed by PushFrame and by a Zoom press and restored by
		/// PopFrame.
		/// </summary>
		private System.Collections.Stack viewFrameStack;
		private int pxDist;
		private bool mousePressed;
		private int currX, currY;
		/// <summary>
		/// Window pixels of the press point (rectX, rectY) and the current point (rectX1, rectY1)
		/// for the rubber band.
		/// </summary>
		private int rectX, rectY, rectX1, rectY1;
		private bool drawRect;

		public Model2D()
		{
			cam.pos = new double[3];
			cam.up = new double[2];
			cam.Center();
			viewFrameStack = new System.Collections.Stack();
		}		
				
		/// <summary>
		/// Left and top are the world top-left corner; with the camera at (10,20) and extent 4x3,
		/// left is 8 and top is 21.5. The setter does not call Reshape.
		/// </summary>
		public ViewFrame Frame {
			get {
				ViewFrame vw;
				vw.left = cam.pos[0] - width/2;
				vw.top = cam.pos[1] + height/2;
				vw.width = width;
				vw.height = height;
				return vw;
			}
			set {
				Width = value.width;
				Height = value.height;
				cam.pos[0] = value.left + width/2;
				cam.pos[1] = value.top - height/2;
			}
		}
		
		public bool EmptyViewStack {
			get {
				if (viewFrameStack.Count == 0) 
					return true;
				return false;
			}
		}
		
		public override void Draw()
		{			
			base.Draw();
		}
		
		public override void PostDraw()
		{			
			if (drawRect) {
				// Reshape keeps the camera in the projection, so an identity modelview makes
				// gluUnProject give world points; y is flipped because GL counts rows from the
				// bottom.
				GL.glGetDoublev(OpenGL.OpenGL.GL_PROJECTION_MATRIX, MxProjection);
				GL.glGetIntegerv(OpenGL.OpenGL.GL_VIEWPORT, MxViewport);
				ResetMx(MxModelView);
				double x1,x2,x3,x4,y1,y2,y3,y4,tmp;
				GL.gluUnProject(rectX,pxHeight-rectY,0,MxModelView,MxProjection,MxViewport,out x1,out y1, out tmp);
				GL.gluUnProject(rectX,pxHeight-rectY1,0,MxModelView,MxProjection,MxViewport,out x2,out y2, out tmp);
				GL.gluUnProject(rectX1,pxHeight-rectY1,0,MxModelView,MxProjection,MxViewport,out x3,out y3, out tmp);
				GL.gluUnProject(rectX1,pxHeight-rectY,0,MxModelView,MxProjection,MxViewport,out x4,out y4, out tmp);
				OpenGL.OpenGL.glPushMatrix();
				OpenGL.OpenGL.glLoadIdentity();
				OpenGL.OpenGL.glColor3f(1,1,1);
				// With the projection's -cam.z shift, this puts the loop at eye depth
				// -(nearClip+0.01), just past the near plane and in front of the scene.
				OpenGL.OpenGL.glTranslated(0,0, cam.pos[2]-nearClip-0.01);
				OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINE_LOOP);
				OpenGL.OpenGL.glVertex2d(x1,y1);
				OpenGL.OpenGL.glVertex2d(x2,y2);
				OpenGL.OpenGL.glVertex2d(x3,y3);
				OpenGL.OpenGL.glVertex2d(x4,y4);
				OpenGL.OpenGL.glEnd();				
				OpenGL.OpenGL.glPopMatrix();
			}
			base.PostDraw();
		}
		
		public override void Reshape()
		{
			base.Reshape();
			OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_PROJECTION);
			OpenGL.OpenGL.glLoadIdentity();			
			// Grows whichever axis is short so the extent fits the window; extent 4x3 in 800x400
			// px with aspect 1: 1.33 is not above 2, so x spans ±3 and y spans ±1.5.
			if (width/height > pxWidth/(double)pxHeight/(aspect)) {
				double newHeight = width*pxHeight/pxWidth*(aspect);
				OpenGL.OpenGL.glOrtho(-width/2, width/2, -newHeight/2, newHeight/2, nearClip, farClip);
			} else {
				double newWidth = height*pxWidth/pxHeight/(aspect);
				OpenGL.OpenGL.glOrtho(-newWidth/2, newWidth/2, -height/2, height/2, nearClip, farClip);
			}
			// Up (0,1) has angle 90°, so it gives no rotation; the translate then brings the
			// camera to the origin.
			OpenGL.OpenGL.glRotated(Math.Atan2(cam.up[1],cam.up[0])/Math.PI*180-90,0,0,1);
			OpenGL.OpenGL.glTranslated(-cam.pos[0], -cam.pos[1], -cam.pos[2]);			
			OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_MODELVIEW);
		}
		
		public void PopFrame()
		{
			// An empty stack leaves the view unchanged.
			if (viewFrameStack.Count > 0) {
				Frame = (ViewFrame)(viewFrameStack.Pop());
				Reshape();
			}
		}
		
		public void PushFrame()
		{
			// Saves the view without redrawing.
			viewFrameStack.Push(Frame);
		}
		
		public void SetCamera(double x, double y)
		{			
			cam.pos[0] = x;
			cam.pos[1] = y;			
			Reshape();
		}
		
		public void ResetCameraUp()
		{
			cam.up[0] = 0;
			cam.up[1] = 1;
			Reshape();
		}
		
		public override void MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mousePressed = true;
			currX = e.X;
			currY = e.Y;
			// Only Zoom saves the view on press, so PopFrame can undo a drag zoom.
			switch (mode) {
			case MouseModeEnum.Zoom:
				ViewFrame frame;
				frame = new ViewFrame();
				frame = Frame;
				viewFrameStack.Push(frame);			
				break;			
			}
		}
		
		public override void MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left && mousePressed) {
				switch (mode) {
				case MouseModeEnum.Pan:
					// Turns the pixel movement into world units with the same fit as Reshape,
					// rotates it by the up angle and subtracts it so the scene follows the cursor.
					if (width/height > pxWidth/(double)pxHeight/(aspect)) {
						double newHeight = width*pxHeight/pxWidth*(aspect);
						cam.pos[0] -= (e.X-currX)/(float)pxWidth*width*Math.Sin(Math.Atan2(cam.up[1], cam.up[0])) -
							(currY-e.Y)/(float)pxHeight*newHeight*Math.Cos(Math.Atan2(cam.up[1], cam.up[0]));
						cam.pos[1] -= (currY-e.Y)/(float)pxHeight*newHeight*Math.Sin(Math.Atan2(cam.up[1], cam.up[0])) +
							(e.X-currX)/(float)pxWidth*width*Math.Cos(Math.Atan2(cam.up[1], cam.up[0]));
					} else {
						double newWidth = height*pxWidth/pxHeight/(aspect);
						cam.pos[0] -= (e.X-currX)/(float)pxWidth*newWidth*Math.Sin(Math.Atan2(cam.up[1], cam.up[0])) -
							(currY-e.Y)/(float)pxHeight*height*Math.Cos(Math.Atan2(cam.up[1], cam.up[0]));
						cam.pos[1] -= (currY-e.Y)/(float)pxHeight*height*Math.Sin(Math.Atan2(cam.up[1], cam.up[0])) +
							(e.X-currX)/(float)pxWidth*newWidth*Math.Cos(Math.Atan2(cam.up[1], cam.up[0]));
					}
					// Resetting the reference point makes the next move use only the new movement.
					currX = e.X;
					currY = e.Y;
					Reshape();						
					break;
				
				case MouseModeEnum.RotateZ:
					// let's change the reference point that we use to calculate angles
					// this will make everything much smoother when the rotation point is far outf center
					int half_px_width = pxWidth/2, half_px_height = pxHeight/2;
					int mouse_x_rel_center = e.X - half_px_width, mouse_y_rel_center = half_px_height - e.Y;
					double x_rel_center = currX - pxWidth/2.0, y_rel_center = pxHeight/2.0 - currY;
					double old_angle = Math.Atan2(y_rel_center, x_rel_center),
						new_angle = Math.Atan2(mouse_y_rel_center, mouse_x_rel_center),
						current_angle = Math.Atan2(cam.up[1], cam.up[0]);
					// Adds the cursor's change of angle about the window centre to the up angle;
					// moving from 0° to 90° turns up by 90°.
					cam.up[0] = Math.Cos(current_angle + new_angle - old_angle);
					cam.up[1] = Math.Sin(current_angle + new_angle - old_angle);
					currX = e.X;
					currY = e.Y;
					Reshape();						
					break;
				
				case MouseModeEnum.Zoom:
					// Dragging down shrinks the extent (zoom in) and dragging up 20 px scales it
					// by 1.2; one move shrinks it to no less than 1% of its size.
					pxDist = e.Y-currY;
					double newWidth_ = width*(1-pxDist*(double)zoomSpeed);
					double newHeight_ = height*(1-pxDist*(double)zoomSpeed);
					if (newWidth_ > width*0.01 && newHeight_ > height*0.01) {
						Width = newWidth_;
						Height = newHeight_;
					} else {
						Width = width*0.01;
						Height = height*0.01;
					}
					currX = e.X;
					currY = e.Y;
					Reshape();
					break;
					
				case MouseModeEnum.ZoomFrame:
					// Only records the rectangle for PostDraw to draw; the zoom happens on
					// release.
					drawRect = true;
					rectX = currX;
					rectY = currY;					
					rectX1 = e.X;
					rectY1 = e.Y;
					break;
				}
			}			
		}
		
		public override void MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
		{						
			if (mousePressed) {
				switch (mode) {
				case MouseModeEnum.Center:
					double x,y,tmp;
					GL.glGetDoublev(OpenGL.OpenGL.GL_PROJECTION_MATRIX, MxProjection);
					GL.glGetIntegerv(OpenGL.OpenGL.GL_VIEWPORT, MxViewport);
					ResetMx(MxModelView);
					// Unprojects the release point to world space and moves the camera there.
					GL.gluUnProject(e.X,pxHeight-e.Y,0,MxModelView,MxProjection,MxViewport,out x,out y, out tmp);
					cam.pos[0] = x;
					cam.pos[1] = y;
					Reshape();
					break;
					
				case MouseModeEnum.ZoomFrame:
					if (e.Button == System.Windows.Forms.MouseButtons.Left) {
						int dX = e.X - currX;
						int dY = e.Y - currY;
						// A drag with no width or no height is ignored, which also keeps dY from
						// being a divisor of zero.
						if (dX != 0 && dY != 0) {
							GL.glGetDoublev(OpenGL.OpenGL.GL_PROJECTION_MATRIX, MxProjection);
							GL.glGetIntegerv(OpenGL.OpenGL.GL_VIEWPORT, MxViewport);
							ResetMx(MxModelView);
							double x1,x2,y1,y2;
							GL.gluUnProject(currX,pxHeight-currY,0,MxModelView,MxProjection,MxViewport,out x1,out y1, out tmp);						 
							GL.gluUnProject(e.X,pxHeight-e.Y,0,MxModelView,MxProjection,MxViewport,out x2,out y2, out tmp);
							// Scales both extents by the ratio on the dominant axis so the whole
							// box fits; in 640x480 px with extent 4x3, a 160x40 px box gives
							// 1x0.75, centred on the box midpoint.
							if (Math.Abs(dX/(double)dY) > pxWidth/(double)pxHeight) {
								width = Math.Abs(width*dX/pxWidth);
								height = Math.Abs(height*dX/pxWidth);
							} else {
								width = Math.Abs(width*dY/pxHeight);
								height = Math.Abs(height*dY/pxHeight);
							}
							cam.pos[0] = (x1+x2)/2;
							cam.pos[1] = (y1+y2)/2;
							Reshape();
						}
					}
					// Cleared on every ZoomFrame release, any button, so the band stops drawing.
					drawRect = false;
					break;
				}
				mousePressed = false;
			}
		}		
	}		
}
