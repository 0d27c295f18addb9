/*
 * Drives an orthographic 3D view from mouse input, keeping a camera position and a stored rotation
 * matrix as shared state. Every change ends in Reshape, which rebuilds the projection from width,
 * height and the viewport's pixel aspect, shifts it by the camera position, and loads the stored
 * rotation as the modelview. MouseDown records the press point, MouseMove pans, rotates, zooms or
 * marks a zoom rectangle according to the current mode, and MouseUp either centres on a click or
 * zooms to the marked rectangle. Screen and world points are converted with gluProject and
 * gluUnProject against matrices read back from the context, and ShowExtents fits the view around a
 * set of points.
 */
using System;
using System.Windows.Forms;
using RalneVo.CsGL.OpenGL;

namespace RalneVo.OpenGLViewport.v2
{
	public abstract class Model3D : Model
	{
		public Model3D()
		{
			// campos must be allocated before ResetCam, which copies the home position (camXPos,
			// camYPos, camZPos) into it.
			campos = new double[3];
			ResetCam();
		}

		/// <summary>
		/// Snapshot of the view for ViewFrame; the arrays are cloned on both get and set, so a
		/// saved frame and the live view never share storage.
		/// </summary>
		public struct View
		{
			internal double width;
			internal double height;
			internal double[] campos;
			internal double[] modelview;
		}

		public View ViewFrame
		{
			get 
			{
				return new View()
							{width = this.Width, height = this.Height,
								campos = (double[])this.campos.Clone(),
								modelview = (double[])this.MxModelviewTmp.Clone()};
			}

			set 
			{
				this.Width = value.width;
				this.Height = value.height;
				this.campos = (double[])value.campos.Clone();
				this.MxModelviewTmp = (double[])value.modelview.Clone();
				// Reshape applies the restored size, camera and rotation at once.
				this.Reshape();
			}
		}

		private int pxDistX;
		private int pxDistY;

		/// <summary>
		/// Mouse position at the last handled event, in window pixels with y growing downward; most
		/// modes update it after each move so the next delta is incremental.
		/// </summary>
		private int currX;
		private int currY;

		/// <summary>
		/// Press corner and current corner of the zoom rectangle, set in MouseMove and drawn once
		/// by PostDraw.
		/// </summary>
		private int rectX;
		private int rectY;
		private int rectX1;
		private int rectY1;

		private bool drawRect = false;

		/// <summary>
		/// Scratch outputs of the project and unproject calls; after MouseDown, tmpX and tmpY hold
		/// the window position that RotateZ uses as its pivot.
		/// </summary>
		private double tmpX;
		private double tmpY;
		private double tmpZ;

		// Pozicija kamere
		protected double[] campos;

		protected bool mousePressed = false;

		/// <summary>
		/// Home camera position restored by ResetCam; ShowExtents overwrites the X and Y parts.
		/// </summary>
		public double camXPos = 0.0;
		public double camYPos = 0.0;
		public double camZPos = 10000.0;

		/// <summary>
		/// rotSpeed is radians per pixel of drag, so 10 pixels turn 0.05 rad, about 2.86 degrees;
		/// zoomSpeed is the fraction of the size changed per pixel.
		/// </summary>
		private float rotSpeed = 0.005f;
		private float zoomSpeed = 0.005f;

		public override void Draw()
		{
			base.Draw ();
		}

		public override void PostDraw()
		{
			// The flag is cleared after one frame, so the rectangle only shows on draws that
			// follow a ZoomFrame mouse move.
			if (drawRect)
			{
				double rectx;
				double recty;
				double rectx1;
				double recty1;
				
				GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, this.MxProjection); // Only way to get projection
				GL.glGetIntegerv(GL.GL_VIEWPORT, this.MxViewport); // and viewport

				ResetMx(MxModelView); // To avoid nasty transformations on our projection
				// pxHeight - y turns the top-down window coordinate into the bottom-up one
				// gluUnProject expects, and depth 0 maps each corner onto the near plane.
				GL.gluUnProject(rectX, pxHeight - rectY, 0.0, this.MxModelView, this.MxProjection, 
					this.MxViewport, out rectx, out recty, out tmpZ);
				GL.gluUnProject(rectX1, pxHeight - rectY1, 0.0, this.MxModelView, this.MxProjection, 
					this.MxViewport, out rectx1, out recty1, out tmpZ);

				OpenGL.glPushMatrix();
				OpenGL.glLoadIdentity();

				// The projection already subtracts campos[2], so this puts the outline at eye z =
				// -nearClip - 0.001, just past the near plane and in front of the model.
				OpenGL.glTranslated(0, 0, campos[2] -nearClip - 0.001);
				// Colour and lighting state are saved so the white, unlit outline doesn't carry
				// into later drawing.
				OpenGL.glPushAttrib(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_LIGHTING_BIT);
				OpenGL.glColor3f(1.0f, 1.0f, 1.0f);
				OpenGL.glDisable(OpenGL.GL_LIGHTING);
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				OpenGL.glVertex3d(rectx,recty,0.0);
				OpenGL.glVertex3d(rectx1,recty,0.0);
				OpenGL.glVertex3d(rectx1,recty1,0.0);
				OpenGL.glVertex3d(rectx,recty1,0.0);
				OpenGL.glEnd();
				OpenGL.glPopAttrib();
				OpenGL.glPopMatrix();
				drawRect = false;
			}
			base.PostDraw ();
		}

		public override void Reshape()
		{
			base.Reshape ();

			// Reset projection matrix
			OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
			OpenGL.glLoadIdentity();
			// Whichever side is relatively larger sets the box. For example, width 200 and height
			// 100 on a 400x400 viewport with aspect 1 gives 2 > 1, so h = 200*400/400*1 = 200 and
			// the box spans x -100..100, y -100..100.
			if (width/height > (double)pxWidth/(double)pxHeight/this.aspect)
				// Model is fatter than viewport
			{
				double h = this.width*(double)pxHeight/(double)pxWidth*this.aspect;
				OpenGL.glOrtho(-this.width/2.0,this.width/2.0,
					-h/2.0,h/2.0,
					this.nearClip,this.farClip);
			}
			else
				// Model is taller than viewport
			{
				double w = this.height*(double)pxWidth/(double)pxHeight/this.aspect;
				OpenGL.glOrtho(-w/2.0,w/2.0,
					-this.height/2.0,this.height/2.0,
					this.nearClip,this.farClip);
			}
			// The camera translation lives in the projection matrix, so the modelview carries only
			// the rotation stored in MxModelviewTmp.
			OpenGL.glTranslated(-this.campos[0], -this.campos[1], -this.campos[2]);

			// Reset modelview matrix
			OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
			GL.glLoadMatrixd(this.MxModelviewTmp);
		}

		public void ResetCam()
		{
			this.campos[0] = this.camXPos;
			this.campos[1] = this.camYPos;
			this.campos[2] = this.camZPos;
		}

		public void Recenter()
		{
			// Returns to the home position but keeps the current rotation and size.
			ResetCam();
			Reshape();
		}

		// X coordinate facing towards viewer
		public void ViewPlaneXY()
		{
			// The rotation is built on a fresh identity between push and pop only to read it back
			// into MxModelviewTmp. The stack is left as it was, and Reshape then loads the result
			// into the matrix mode it sets.
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();

			OpenGL.glRotated(180.0, 0.0, 1.0, 0.0);

			GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX,MxModelviewTmp);

			OpenGL.glPopMatrix();

			Reshape();
		}

		// X coordinate facing right
		public void ViewPlaneYX()
		{
			ResetMx(MxModelviewTmp);
			Reshape();
		}

		// X coordinate facing towards viewer
		public void ViewPlaneXZ()
		{
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();

			OpenGL.glRotated(90.0, 1.0, 0.0, 0.0);

			GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX,MxModelviewTmp);

			OpenGL.glPopMatrix();

			Reshape();
		}

		// Z coordinate facing right
		public void ViewPlaneZX()
		{
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();

			OpenGL.glRotated(-90.0, 1.0, 0.0, 0.0);

			GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX, MxModelviewTmp);

			OpenGL.glPopMatrix();

			Reshape();
		}

		// Y coordinates facing towards viewer
		public void ViewPlaneYZ()
		{
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();

			OpenGL.glRotated(90.0, 0.0, 1.0, 0.0);

			GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX,MxModelviewTmp);

			OpenGL.glPopMatrix();

			Reshape();
		}

		// Z coordinate facing right
		public void ViewPlaneZY()
		{
			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();

			OpenGL.glRotated(-90.0, 0.0, 1.0, 0.0);

			GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX,MxModelviewTmp);

			OpenGL.glPopMatrix();

			Reshape();
		}

		/// <summary>
		/// x, y and z must be equal in length and non-empty; an empty x throws at pointX[0].
		/// </summary>
		public void ShowExtents(double[] x, double[] y, double[] z)
		{
			double extx;
			double extx1;
			double exty;
			double exty1;
			double border = 0.1;

			double[] pointX = new double[x.Length];
			double[] pointY = new double[y.Length];

			GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, this.MxProjection); // Only way to get projection
			GL.glGetIntegerv(GL.GL_VIEWPORT, this.MxViewport); // and viewport

			GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX, this.MxModelView); // These guys are needed later

			// Each point is projected to window pixels with the current matrices, and the loop
			// below keeps the pixel bounding box.
			for (int i=0; i<x.Length; i++)
			{
				GL.gluProject(x[i], y[i], z[i],
					this.MxModelView, this.MxProjection, this.MxViewport,
					out pointX[i], out pointY[i], out tmpZ);
			}

			extx = pointX[0];
			extx1 = pointX[0];
			exty = pointY[0];
			exty1 = pointY[0];

			for (int i=1; i<pointX.Length; i++)
			{
				if (pointX[i] > extx)
					extx = pointX[i];
				if (pointX[i] < extx1)
					extx1 = pointX[i];
				if (pointY[i] > exty)
					exty = pointY[i];
				if (pointY[i] < exty1)
					exty1 = pointY[i];
			}

			// The box corners are mapped back to world X and Y on the near plane, with ex/eY as
			// the lower-left corner and ex1/ey as the upper-right.
			ResetMx(MxModelView); // To avoid nasty transformations on our projection
			double ex, ey, eY, ex1;
			GL.gluUnProject(extx1, exty1, 0.0, this.MxModelView, this.MxProjection, 
				this.MxViewport, out ex, out eY, out tmpZ);
			GL.gluUnProject(extx, exty, 0.0, this.MxModelView, this.MxProjection, 
				this.MxViewport, out ex1, out ey, out tmpZ);

			// border widens the fit by 10%, so a box 50 units wide becomes 55.
			this.width = (ex1-ex)*(1.0 + border);
			this.height = (ey-eY)*(1.0 + border);
				
			// camXPos and camYPos become the new home position, and campos is moved with them so
			// the view is centred on the points at once.
			this.camXPos = (ex1+ex)/2.0;
			this.camYPos = (ey+eY)/2.0;
			this.campos[0] = this.camXPos;
			this.campos[1] = this.camYPos;

			this.Reshape();
		}

		public override void MouseDown(object sender, MouseEventArgs e)
		{
			mousePressed = true;

			currX = e.X; // by keeping the current position we can determine movement!
			currY = e.Y;

			// Origin dobiti do koordinate z = 0 u viewport-u.
			GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, this.MxProjection); // Only way to get projection
			GL.glGetIntegerv(GL.GL_VIEWPORT, this.MxViewport); // and viewport

			ResetMx(MxModelView); // To avoid nasty transformations on our projection
			// Projects (0, 0, -campos[2]) to window coordinates; tmpX and tmpY keep that pixel as
			// the pivot RotateZ measures angles around.
			GL.gluProject(0, 0, -this.campos[2],
				this.MxModelView, this.MxProjection, this.MxViewport, out tmpX, out tmpY, out tmpZ);

			// MxModelView is read back here so it holds the press-time rotation that RotateZ
			// builds on.
			GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX, this.MxModelView); // These guys are needed later
		}

		public override void MouseMove(object sender, MouseEventArgs e)
		{
			if (mousePressed)
			{
				switch (this.mode)
				{
					case MouseModeEnum.Pan:
						// jaka udaljenost (pomicanje) miseva
						GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, this.MxProjection); // Only way to get projection
						GL.glGetIntegerv(GL.GL_VIEWPORT, this.MxViewport); // and viewport
		
						ResetMx(MxModelView); // To avoid nasty transformations on our projection
						// Unprojects the previous and the new mouse position and moves campos by
						// old minus new, so the camera shifts by the world distance the cursor
						// covered, in the opposite direction.
						GL.gluUnProject(currX, pxHeight-currY, this.campos[2], 
							this.MxModelView, this.MxProjection, this.MxViewport, out tmpX, out tmpY, out tmpZ);
						this.campos[0]+=tmpX;
						this.campos[1]+=tmpY;
						
						GL.gluUnProject(e.X, pxHeight-e.Y, this.campos[2], 
							this.MxModelView, this.MxProjection, this.MxViewport, out tmpX, out tmpY, out tmpZ);
						this.campos[0]-=tmpX;
						this.campos[1]-=tmpY;
						
						this.currX = e.X;
						this.currY = e.Y;
						
						this.Reshape();
						
						break;

					case MouseModeEnum.RotateX:
						// jaka udaljenost (pomicanje) miseva
						this.pxDistX = e.X-this.currX;

						OpenGL.glPushMatrix();
						OpenGL.glLoadIdentity();

						// Degrees come from pxDistX * rotSpeed radians times 180/pi. The rotation
						// is set first and the stored matrix multiplied after, so the new turn is
						// about the screen axis, not the model's own.
						OpenGL.glRotated(this.pxDistX*this.rotSpeed/Math.PI*180,
							0.0, 1.0, 0.0);
						GL.glMultMatrixd(this.MxModelviewTmp);

						GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX,this.MxModelviewTmp);

						OpenGL.glPopMatrix();

						this.currX = e.X;
				
						this.Reshape();
					
						break;

					case MouseModeEnum.RotateY:
						// jaka udaljenost (pomicanje) miseva
						this.pxDistY = e.Y-this.currY;

						OpenGL.glPushMatrix();
						OpenGL.glLoadIdentity();
					
						OpenGL.glRotated(this.pxDistY*this.rotSpeed/Math.PI*180,
							1.0, 0.0, 0.0);
						GL.glMultMatrixd(this.MxModelviewTmp);
					
						GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX,this.MxModelviewTmp);
					
						OpenGL.glPopMatrix();
						
						this.currY = e.Y;
						
						this.Reshape();
					
						break;

					case MouseModeEnum.RotateZ:
						// jaka udaljenost (pomicanje) miseva
						this.pxDistX = e.X - (int)this.tmpX;
						this.pxDistY = pxHeight - (int)this.tmpY - e.Y;

						double a = Math.Atan2(pxHeight - this.tmpY - this.currY, this.currX - this.tmpX);
						double b = Math.Atan2(this.pxDistY, this.pxDistX);

						OpenGL.glPushMatrix();
						OpenGL.glLoadIdentity();

						OpenGL.glRotated((a - b)/Math.PI*180,
							0.0, 0.0, -1.0);
						GL.glMultMatrixd(this.MxModelView);

						GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX, this.MxModelviewTmp);

						OpenGL.glPopMatrix();
				
						this.Reshape();
					
						break;

					case MouseModeEnum.RotateXY:
						// jaka udaljenost (pomicanje) miseva
						this.pxDistX = e.X-this.currX;
						this.pxDistY = e.Y-this.currY;

						OpenGL.glPushMatrix();
						OpenGL.glLoadIdentity();

						OpenGL.glRotated(this.pxDistX*this.rotSpeed/Math.PI*180,
							0.0, 1.0, 0.0);
						OpenGL.glRotated(this.pxDistY*this.rotSpeed/Math.PI*180,
							1.0, 0.0, 0.0);
						GL.glMultMatrixd(this.MxModelviewTmp);

						GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX,this.MxModelviewTmp);

						OpenGL.glPopMatrix();

						this.currX = e.X;
						this.currY = e.Y;
				
						this.Reshape();
					
						break;

					case MouseModeEnum.Zoom:
						// Dragging up makes pxDistY positive and shrinks the visible size: 20
						// pixels gives a factor of 1 - 20*0.005 = 0.9, while dragging down
						// enlarges it.
						this.pxDistY = currY-e.Y;

						double w = this.width*(1.0-(double)this.pxDistY*(double)zoomSpeed);
						double h = this.height*(1.0-(double)this.pxDistY*(double)zoomSpeed);

						// Don't allow zoom more than 99%
						if (w > this.width*0.01 && h > this.height*0.01)
						{
							this.Width = w;
							this.Height = h;
						}
						else
						{
							// When the factor falls to 0.01 or below (198 pixels or more in one
							// event), the size becomes 1% of the current one instead.
							this.Width = this.width*0.01;
							this.Height = this.height*0.01;
						}

						this.currX = e.X;
						this.currY = e.Y;
	
						this.Reshape();
						
						break;

					case MouseModeEnum.ZoomFrame:
						// Only records the rectangle for PostDraw; currX/currY stay at the press
						// point, which MouseUp uses as the first corner.
						this.drawRect = true;
						this.rectX = this.currX;
						this.rectY = this.currY;
						this.rectX1 = e.X;
						this.rectY1 = e.Y;
						break;
				}
			}
		}

		public override void MouseUp(object sender, MouseEventArgs e)
		{
			if (mousePressed)
			{
				double rectx;
				double recty;
				double rectx1;
				double recty1;

				switch (this.mode)
				{
					case MouseModeEnum.Center:
						GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, this.MxProjection); // Only way to get projection
						GL.glGetIntegerv(GL.GL_VIEWPORT, this.MxViewport); // and viewport
								
						ResetMx(MxModelView); // To avoid nasty transformations on our projection
						// Unprojects the click straight into campos X and Y, making that point the
						// new centre.
						GL.gluUnProject(e.X, pxHeight-e.Y, 0, 
							this.MxModelView, this.MxProjection, this.MxViewport, out this.campos[0], out this.campos[1], out tmpZ);
						
						this.Reshape();

						break;

					case MouseModeEnum.ZoomFrame:
						switch (e.Button)
						{
							case MouseButtons.Left:
								this.pxDistX = e.X-this.currX;
								this.pxDistY = e.Y-this.currY;
								
								// A drag with zero width or height is ignored, which also keeps
								// the ratio below from dividing by zero.
								if (this.pxDistX != 0 && this.pxDistY != 0)
								{
									GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, this.MxProjection); // Only way to get projection
									GL.glGetIntegerv(GL.GL_VIEWPORT, this.MxViewport); // and viewport
									
									ResetMx(MxModelView); // To avoid nasty transformations on our projection
									GL.gluUnProject(currX, pxHeight-currY, 0.0, 
										this.MxModelView, this.MxProjection, this.MxViewport, out rectx, out recty, out tmpZ);
									GL.gluUnProject(e.X, pxHeight-e.Y, 0.0, 
										this.MxModelView, this.MxProjection, this.MxViewport, out rectx1, out recty1, out tmpZ);
									
									// The drag side that is larger relative to the viewport sets
									// the scale. Dragging 100x50 pixels on a 400x400 viewport
									// gives a ratio of 2 > 1, so both sizes shrink to 100/400, a
									// quarter; Math.Abs covers leftward or upward drags.
									if (Math.Abs((double)this.pxDistX/(double)this.pxDistY) 
										> (double)this.pxWidth/(double)this.pxHeight)
									{
										this.width = Math.Abs(this.width*this.pxDistX/this.pxWidth);
										this.height = Math.Abs(this.height*this.pxDistX/this.pxWidth);
									}
									else
									{
										this.width = Math.Abs(this.width*this.pxDistY/this.pxHeight);
										this.height = Math.Abs(this.height*this.pxDistY/this.pxHeight);
									}
									// The camera moves to the rectangle's centre, using the
									// corners unprojected before the size changed.
									this.campos[0] = (rectx+rectx1)/2;
									this.campos[1] = (recty+recty1)/2;
								
									this.Reshape();
								}
								break;
							default:
								// Other buttons only clear the press; mousePressed is cleared
								// again below for every mode.
								this.mousePressed = false;
								break;
						}
						break;
				}

				mousePressed = false;
			}
		}
	}
}
