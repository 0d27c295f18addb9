/*
 * Draws one face of a panel in a 2D OpenGL viewport built on Model2D. Each face's outline and
 * origin marker are compiled into one display list, and each machining working on the face
 * (drillings, insertions, setups, linears, arcs, saws) into a list of its own shape. Draw then
 * replays these lists, choosing a color from each working's state. The shared ModelData supplies
 * the faces, dimensions, colors and display switches, and the mouse handlers write the
 * selection-rectangle corners back into it. Lists must be built by CreateBaseLists and
 * MakeFaceList before Draw shows anything, and the Clear methods free working lists by face and
 * key.
 */
using System;
using System.Drawing;
using System.Collections;

using Application=System.Windows.Forms.Application;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

using RalneVo.CsGL.OpenGL;
using RalneVo.OpenGLViewport.v2;
// using RalneVo.Licensing.v2; (no file holds it; nothing of it is used)
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)

namespace RalneVo.PanelViewer.v2
{
    /// <summary>
    /// Model2D supplies the camera (Width, Height, SetCamera, Reshape), the frame stack (PushFrame,
    /// PopFrame), the mouse mode and the GL matrix buffers that the methods below use.
    /// </summary>
    public class FaceVModel2d: Model2D
    {
        #region Events
        /// <summary>
        /// Combined delegate of every notify subscriber; the mouse handlers call it only when it is
        /// non-null.
        /// </summary>
        private Notify u;
        /// <summary>
        /// Explicit accessors so that subscribing and unsubscribing go through the synchronized
        /// methods below rather than the compiler's default ones.
        /// </summary>
        public event Notify notify
        {
            // Synchronized on an instance method locks the instance, so two threads adding
            // handlers cannot lose one another's Combine result.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new invocation list; adding the same handler twice
                // makes it run twice per event.
                this.u = (Notify) System.Delegate.Combine(this.u, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops the last matching occurrence, and removing a handler that
                // was never added leaves u unchanged.
                this.u = (Notify) System.Delegate.Remove(this.u, value);
            }
        }
        #endregion
        #region Privates
        private Stack viewFrames = new System.Collections.Stack();
        #endregion
        #region Publics
        /// <summary>
        /// Shared model state: faces, panel dimensions, colors, display switches and the selection
        /// rectangle read and written by every method here.
        /// </summary>
        public ModelData data;
        /// <summary>
        /// Face id whose lists are drawn and whose mouse events are forwarded; Draw requires it to
        /// be above 0, while the mouse handlers and ViewPiece only require it to be non-zero.
        /// </summary>
        public int selectedFace=-1;
        #endregion
        #region Constructor
        /// <summary>
        /// Stores the model and then frees any working display lists its faces already reference,
        /// so those ids are not reused while stale.
        /// </summary>
        public FaceVModel2d(ModelData d)
        {
            data = d;
            Clear();
        }
        #endregion
        #region Functions
        #region Private
        /// <summary>
        /// Determinant of a 3x3 matrix stored as nine values, expanded along entries 0, 3 and 6;
        /// for the identity (1,0,0,0,1,0,0,0,1) it gives 1·(1·1−0·0) = 1.
        /// </summary>
        private static double m3_det(double[] mat)
        {
            double det;
            det = mat[0] * (mat[4]*mat[8] - mat[5]*mat[7])
                - mat[3] * (mat[1]*mat[8] - mat[2]*mat[7])
                + mat[6] * (mat[1]*mat[5] - mat[2]*mat[4]);

            return det;
        }

        /// <summary>
        /// Writes the inverse of ma into mr as the adjugate divided by the determinant. mr must be
        /// a separate array, because each entry is computed from ma values that an aliased write
        /// would already have changed.
        /// </summary>
        private static void m3_inverse(double[] mr, double[] ma)
        {
            // A zero determinant is not checked; double division by zero yields infinities or NaN
            // instead of throwing.
            double det = m3_det(ma);

            // Each entry is a signed 2x2 cofactor taken in transposed position, so mr[1] comes
            // from the minor of ma[3] with its sign flipped.
            mr[ 0] =  (ma[4]*ma[8] - ma[7]*ma[5]) / det;
            mr[ 1] = -(ma[1]*ma[8] - ma[7]*ma[2]) / det;
            mr[ 2] =  (ma[1]*ma[5] - ma[2]*ma[4]) / det;

            mr[ 3] = -(ma[3]*ma[8] - ma[5]*ma[6]) / det;
            mr[ 4] =  (ma[0]*ma[8] - ma[2]*ma[6]) / det;
            mr[ 5] = -(ma[0]*ma[5] - ma[2]*ma[3]) / det;

            mr[ 6] =  (ma[3]*ma[7] - ma[4]*ma[6]) / det;
            mr[ 7] = -(ma[0]*ma[7] - ma[1]*ma[6]) / det;
            mr[ 8] =  (ma[0]*ma[4] - ma[3]*ma[1]) / det;
        }

        /// <summary>
        /// Converts a System.Drawing color with 0–255 channels to OpenGL's 0–1 doubles, alpha
        /// included; for example R=255 gives 1.0 and R=51 gives 0.2.
        /// </summary>
        private static void glColor(Color c)
        {
            OpenGL.glColor4d((double)c.R/255,(double)c.G/255,(double)c.B/255,(double)c.A/255);
        }

        /// <summary>
        /// Emits an axis-aligned rectangle, filled as a polygon or outlined as a closed loop. It
        /// must be called outside any other glBegin/glEnd pair.
        /// </summary>
        private void drawRect(RectangleF rect,bool fill)
        {
            if (fill)
            {
                OpenGL.glBegin(OpenGL.GL_POLYGON);
            }
            else
            {
                OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
            }
        
                // For RectangleF, Top is Y and Bottom is Y+Height, so a rectangle from (0,0) of
                // size 600×400 visits (0,0), (600,0), (600,400), (0,400).
                OpenGL.glVertex2f(rect.Left, rect.Top);
                OpenGL.glVertex2f(rect.Right, rect.Top);
                OpenGL.glVertex2f(rect.Right, rect.Bottom);
                OpenGL.glVertex2f(rect.Left, rect.Bottom);
        
            OpenGL.glEnd();
        }

        /// <summary>
        /// Draws a band of the given thickness centred on the segment from (xi,yi) to (xf,yf), used
        /// as the body of saw cuts and linear tool paths.
        /// </summary>
        private void drawRectAng(double xi, double yi, double xf, double yf, double thickness, bool fill)
        {
            // Segment direction; the corners are pushed off it by ±90°. From (0,0) to (10,0) with
            // thickness 4, angle is 0 and the corners are (0,2), (10,2), (10,−2), (0,−2).
            double angle = Math.Atan2(yf-yi,xf-xi);
            
            if (fill)
            {
                OpenGL.glBegin(OpenGL.GL_POLYGON);
            }
            else
            {
                OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
            }
                // The first two vertices lie on the left side of the segment and the last two on
                // the right, so the loop runs around the band without crossing itself.
                OpenGL.glVertex2d(xi + thickness/2 * Math.Cos(angle + Math.PI/2), yi + thickness/2 * Math.Sin(angle + Math.PI/2));
                OpenGL.glVertex2d(xf + thickness/2 * Math.Cos(angle + Math.PI/2), yf + thickness/2 * Math.Sin(angle + Math.PI/2));
                OpenGL.glVertex2d(xf + thickness/2 * Math.Cos(angle - Math.PI/2), yf + thickness/2 * Math.Sin(angle - Math.PI/2));
                OpenGL.glVertex2d(xi + thickness/2 * Math.Cos(angle - Math.PI/2), yi + thickness/2 * Math.Sin(angle - Math.PI/2));
            OpenGL.glEnd();
        }

        /// <summary>
        /// Approximates a circle by a regular polygon of the given number of vertices starting at
        /// angle 0. With segments 0 nothing is emitted between glBegin and glEnd.
        /// </summary>
        private void drawCircle(PointF point, float radius, int segments, bool fill)
        {
            if (fill)
            {
                OpenGL.glBegin(OpenGL.GL_POLYGON);
            }
            else
            {
                OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
            }

            for(int i=0; i<segments; i++)
		    {
                // Vertex i lies at angle 2πi/segments; with 4 segments and radius 1 around (0,0)
                // the points are (1,0), (0,1), (−1,0), (0,−1).
                OpenGL.glVertex2f((float)(Math.Cos((double)(2.0F*Math.PI*i/segments))*radius+point.X), (float)(Math.Sin((double)(2.0F*Math.PI*i/segments))*radius+point.Y));
		    }
		    
	        OpenGL.glEnd();
        }
        #endregion
        #region Public
        #region Fictitious List
        /// <summary>
        /// Compiles a face outline from the face's own x and y extents rather than from the panel
        /// dimensions, storing the new list id in face.gl2dList.
        /// </summary>
        public void makeFictitiousList(FaceWorkings face)
        {
            // Segment count scales with the origin marker's radius and is floored at
            // minCircleSegments. With originSize 5, curveResolution 4 and minimum 12, 20 is not
            // below 12, so 20 segments are used; the test uses the unrounded product.
            int circleSegments = (data.originSize*data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling((double)(data.originSize*data.curveResolution));

            // A fresh id is generated and any id already held in gl2dList is overwritten without
            // being deleted here; clearFictitiousList frees it.
            face.gl2dList = OpenGL.glGenLists(1);
            OpenGL.glNewList(face.gl2dList, OpenGL.GL_COMPILE);

            // The fill is drawn before the outline so the border stays visible on top of it.
            glColor(data.selectedFaceColor);
            OpenGL.glBegin(OpenGL.GL_POLYGON);
                
                OpenGL.glVertex2d(0, 0);
                OpenGL.glVertex2d(face.x, 0);
                OpenGL.glVertex2d(face.x, face.y);
                OpenGL.glVertex2d(0, face.y);
            
            OpenGL.glEnd();

            glColor(data.panelColor);
            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
                
                OpenGL.glVertex2d(0, 0);
                OpenGL.glVertex2d(face.x, 0);
                OpenGL.glVertex2d(face.x, face.y);
                OpenGL.glVertex2d(0, face.y);

            OpenGL.glEnd();

            glColor(data.originColor);
            // The origin marker is an unfilled circle at (0,0), the corner where every face
            // rectangle starts.
            drawCircle(new PointF((float)(0),(float)(0)),(float)(data.originSize),circleSegments,false);

            OpenGL.glEndList();
        }

        /// <summary>
        /// Frees the single list made by makeFictitiousList; the id remains stored in the face.
        /// </summary>
        public void clearFictitiousList(FaceWorkings face)
        {
            OpenGL.glDeleteLists(face.gl2dList,1);
        }
        #endregion
        #region Faces
        /// <summary>
        /// Rebuilds the outline lists of the first six entries of data.faces, which must therefore
        /// hold at least six FaceWorkings. Entries 0 and 1 are larghezza×altezza, entries 2 and 4
        /// are larghezza×spessore, and entries 3 and 5 are altezza×spessore.
        /// </summary>
        public void CreateBaseLists()
        {
            // Same segment rule as in makeFictitiousList, shared by all six origin circles.
            int circleSegments = (data.originSize*data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling(((double)data.originSize*data.curveResolution));

            //primo
            FaceWorkings face = (FaceWorkings)data.faces[0];

            // The previous list is deleted before a new id is generated, so calling this again on
            // resize does not leave old outlines allocated.
            OpenGL.glDeleteLists(face.gl2dList,1);
            face.gl2dList = OpenGL.glGenLists(1);
            OpenGL.glNewList(face.gl2dList, OpenGL.GL_COMPILE);

            glColor(data.selectedFaceColor);
                drawRect(new RectangleF( 0, 0, (float)data.larghezza, (float)data.altezza), true);

            glColor(data.panelColor);
                drawRect(new RectangleF( 0, 0, (float)data.larghezza, (float)data.altezza),false);

            glColor(data.originColor);
            drawCircle(new PointF((float)(0),(float)(0)),(float)(data.originSize),circleSegments,false);

            OpenGL.glEndList();
            // Stores the face extents that ViewPiece and ViewPieceExt use to frame the face and
            // makeFictitiousList uses to draw it.
            face.x = data.larghezza;
            face.y = data.altezza;
            
            //secondo
            face = (FaceWorkings)data.faces[1];

            OpenGL.glDeleteLists(face.gl2dList,1);
            face.gl2dList = OpenGL.glGenLists(1);
            OpenGL.glNewList(face.gl2dList, OpenGL.GL_COMPILE);

            glColor(data.selectedFaceColor);
                drawRect(new RectangleF( 0, 0, (float)data.larghezza, (float)data.altezza), true);

            glColor(data.panelColor);
                drawRect(new RectangleF( 0, 0, (float)data.larghezza, (float)data.altezza), false);

            glColor(data.originColor);
            drawCircle(new PointF((float)(0),(float)(0)),(float)(data.originSize),circleSegments,false);

            OpenGL.glEndList();
            face.x = data.larghezza;
            face.y = data.altezza;
            
            //terzo
            face = (FaceWorkings)data.faces[2];

            // From here on the outline is drawn with inline vertices instead of drawRect, with the
            // same fill-then-outline order.
            OpenGL.glDeleteLists(face.gl2dList,1);
            face.gl2dList = OpenGL.glGenLists(1);
            OpenGL.glNewList(face.gl2dList, OpenGL.GL_COMPILE);

            glColor(data.selectedFaceColor);
            OpenGL.glBegin(OpenGL.GL_POLYGON);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.larghezza, 0f);
                OpenGL.glVertex2f((float)data.larghezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);
            
            OpenGL.glEnd();

            glColor(data.panelColor);
            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.larghezza, 0f);
                OpenGL.glVertex2f((float)data.larghezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);

            OpenGL.glEnd();

            glColor(data.originColor);
            drawCircle(new PointF((float)(0),(float)(0)),(float)(data.originSize),circleSegments,false);

            OpenGL.glEndList();
            face.x = data.larghezza;
            // A larghezza×spessore face records spessore as its height.
            face.y = data.spessore;
            
            //quarto
            face = (FaceWorkings)data.faces[3];

            // Entry 3 is altezza×spessore, so its width comes from altezza.
            OpenGL.glDeleteLists(face.gl2dList,1);
            face.gl2dList = OpenGL.glGenLists(1);
            OpenGL.glNewList(face.gl2dList, OpenGL.GL_COMPILE);

            glColor(data.selectedFaceColor);
            OpenGL.glBegin(OpenGL.GL_POLYGON);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.altezza, 0f);
                OpenGL.glVertex2f((float)data.altezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);
            
            OpenGL.glEnd();

            glColor(data.panelColor);
            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.altezza, 0f);
                OpenGL.glVertex2f((float)data.altezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);

            OpenGL.glEnd();

            glColor(data.originColor);
            drawCircle(new PointF((float)(0),(float)(0)),(float)(data.originSize),circleSegments,false);

            OpenGL.glEndList();
            // The width of this face is altezza, matching the vertices above.
            face.x = data.altezza;
            face.y = data.spessore;
            
            //quinto
            face = (FaceWorkings)data.faces[4];

            // Entry 4 repeats the larghezza×spessore shape of entry 2.
            OpenGL.glDeleteLists(face.gl2dList,1);
            face.gl2dList = OpenGL.glGenLists(1);
            OpenGL.glNewList(face.gl2dList, OpenGL.GL_COMPILE);

            glColor(data.selectedFaceColor);
            OpenGL.glBegin(OpenGL.GL_POLYGON);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.larghezza, 0f);
                OpenGL.glVertex2f((float)data.larghezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);
            
            OpenGL.glEnd();

            glColor(data.panelColor);
            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.larghezza, 0f);
                OpenGL.glVertex2f((float)data.larghezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);

            OpenGL.glEnd();

            glColor(data.originColor);
            drawCircle(new PointF((float)(0),(float)(0)),(float)(data.originSize),circleSegments,false);

            OpenGL.glEndList();
            face.x = data.larghezza;
            face.y = data.spessore;

            //sesto
            face = (FaceWorkings)data.faces[5];

            // Entry 5 repeats the altezza×spessore shape of entry 3.
            OpenGL.glDeleteLists(face.gl2dList,1);
            face.gl2dList = OpenGL.glGenLists(1);
            OpenGL.glNewList(face.gl2dList, OpenGL.GL_COMPILE);

            glColor(data.selectedFaceColor);
            OpenGL.glBegin(OpenGL.GL_POLYGON);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.altezza, 0f);
                OpenGL.glVertex2f((float)data.altezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);
            
            OpenGL.glEnd();

            glColor(data.panelColor);
            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
                
                OpenGL.glVertex2f(0f, 0f);
                OpenGL.glVertex2f((float)data.altezza, 0f);
                OpenGL.glVertex2f((float)data.altezza, (float)data.spessore);
                OpenGL.glVertex2f(0f, (float)data.spessore);

            OpenGL.glEnd();

            glColor(data.originColor);
            drawCircle(new PointF((float)(0),(float)(0)),(float)(data.originSize),circleSegments,false);

            OpenGL.glEndList();
            face.x = data.altezza;
            face.y = data.spessore;
        }
        #endregion
        #region Workings
        /// <summary>
        /// Compiles a filled circle at the drilling's position. No color is set inside the list, so
        /// Draw picks the color at replay time.
        /// </summary>
        public void CreateDrillingList(Drilling d)
        {
            // The segment count always comes from the drilling's own diameter, so a drilling with
            // diameter 0 gets minCircleSegments even when it is drawn with fixedDrillDiameter.
            int circleSegments = ((d.diameter/2) * data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling((double)((d.diameter/2) * data.curveResolution));

            d.glList2 = OpenGL.glGenLists(1);
            OpenGL.glNewList(d.glList2, OpenGL.GL_COMPILE);
                
                // The real diameter is used only when it is non-zero and showDrillByDiameter is
                // on; otherwise every drilling shows at fixedDrillDiameter.
                if ((d.diameter != 0)&&(data.showDrillByDiameter))
                {
                    drawCircle(new PointF((float)(d.quota1[0]), (float)(d.quota1[1])),(float)(d.diameter/2),circleSegments, true);
                }
                else
                {
                    drawCircle(new PointF((float)(d.quota1[0]), (float)(d.quota1[1])),(float)(data.fixedDrillDiameter/2),circleSegments, true);
                }

            OpenGL.glEndList();
        }

        /// <summary>
        /// Compiles an insertion as an X of two diagonal lines through its position, with the same
        /// diameter choice as drillings.
        /// </summary>
        public void CreateInsertList(Insert d)
        {
            d.glList2 = OpenGL.glGenLists(1);
            OpenGL.glNewList(d.glList2, OpenGL.GL_COMPILE);
                
                if ((d.diameter != 0)&&(data.showDrillByDiameter))
                {
                    OpenGL.glBegin(OpenGL.GL_LINES);
                    // Each end is offset r·√2 on both axes from the centre, with r half the
                    // diameter, so each arm reaches 2r from the centre; for diameter 10 the ends
                    // sit at ±7.07 on x and y.
                    OpenGL.glVertex2d(d.quota1[0] - (d.diameter/2)*Math.Sqrt(2), d.quota1[1] - (d.diameter/2)*Math.Sqrt(2));
                    OpenGL.glVertex2d(d.quota1[0] + (d.diameter/2)*Math.Sqrt(2), d.quota1[1] + (d.diameter/2)*Math.Sqrt(2));
                    OpenGL.glEnd();
                    
                    OpenGL.glBegin(OpenGL.GL_LINES);
                    OpenGL.glVertex2d(d.quota1[0] - (d.diameter/2)*Math.Sqrt(2), d.quota1[1] + (d.diameter/2)*Math.Sqrt(2));
                    OpenGL.glVertex2d(d.quota1[0] + (d.diameter/2)*Math.Sqrt(2), d.quota1[1] - (d.diameter/2)*Math.Sqrt(2));
                    OpenGL.glEnd();
                }
                else
                {
                    OpenGL.glBegin(OpenGL.GL_LINES);
                    OpenGL.glVertex2d(d.quota1[0] - (data.fixedDrillDiameter/2)*Math.Sqrt(2), d.quota1[1] - (data.fixedDrillDiameter/2)*Math.Sqrt(2));
                    OpenGL.glVertex2d(d.quota1[0] + (data.fixedDrillDiameter/2)*Math.Sqrt(2), d.quota1[1] + (data.fixedDrillDiameter/2)*Math.Sqrt(2));
                    OpenGL.glEnd();
                    
                    OpenGL.glBegin(OpenGL.GL_LINES);
                    OpenGL.glVertex2d(d.quota1[0] - (data.fixedDrillDiameter/2)*Math.Sqrt(2), d.quota1[1] + (data.fixedDrillDiameter/2)*Math.Sqrt(2));
                    OpenGL.glVertex2d(d.quota1[0] + (data.fixedDrillDiameter/2)*Math.Sqrt(2), d.quota1[1] - (data.fixedDrillDiameter/2)*Math.Sqrt(2));
                    OpenGL.glEnd();
                }

            OpenGL.glEndList();
        }

        /// <summary>
        /// Compiles a circle at the setup's position whose size follows showSetupByDiameter, while
        /// its fill follows showInterpolationByDiameter.
        /// </summary>
        public void CreateSetupList(Setup s)
        {
            int circleSegments = ((s.diameter/2) * data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling((double)((s.diameter/2) * data.curveResolution));

            s.glList2 = OpenGL.glGenLists(1);
            OpenGL.glNewList(s.glList2, OpenGL.GL_COMPILE);
                
                if ((s.diameter != 0)&&(data.showSetupByDiameter))
                {
                    // The fill flag passed here is data.showInterpolationByDiameter, so with that
                    // switch off the setup shows only as an outline.
                    drawCircle(new PointF((float)(s.quota1[0]), (float)(s.quota1[1])),(float)(s.diameter/2),circleSegments, data.showInterpolationByDiameter);
                }
                else
                {
                    drawCircle(new PointF((float)(s.quota1[0]), (float)(s.quota1[1])),(float)(data.fixedSetupDiameter/2),circleSegments, data.showInterpolationByDiameter);
                }

            OpenGL.glEndList();
        }

        /// <summary>
        /// Compiles a saw cut as its centre line from quota1 to quota2, plus a filled band when a
        /// width is available.
        /// </summary>
        public void CreateSawList(Saw s)
        {
            s.glList2 = OpenGL.glGenLists(1);
            OpenGL.glNewList(s.glList2, OpenGL.GL_COMPILE);

            // The centre line is always emitted, so a saw stays visible even with a zero width.
            OpenGL.glBegin(OpenGL.GL_LINES);
                OpenGL.glVertex2d(s.quota1[0], s.quota1[1]);
                OpenGL.glVertex2d(s.quota2[0], s.quota2[1]);
            OpenGL.glEnd();

            // The band is drawn only when showSetupByDiameter is on and either the saw's diameter
            // or fixedSetupDiameter is non-zero; the saw's own diameter is preferred.
            if (data.showSetupByDiameter)
            {
                if ((s.diameter != 0)||(data.fixedSetupDiameter != 0))
                {
                    if (s.diameter != 0)
                        drawRectAng(s.quota1[0], s.quota1[1], s.quota2[0], s.quota2[1], s.diameter, true);   
                    else
                        drawRectAng(s.quota1[0], s.quota1[1], s.quota2[0], s.quota2[1], data.fixedSetupDiameter, true);
                }
            }

            OpenGL.glEndList();
        }

        /// <summary>
        /// Compiles a linear tool path either as a plain line or as a stadium shape: end discs plus
        /// a band, sized by the tool width.
        /// </summary>
        public void CreateLinearList(Linear s)
        {
            int circleSegments = ((s.diameter/2) * data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling((double)((s.diameter/2) * data.curveResolution));
        
            s.glList2 = OpenGL.glGenLists(1);
            OpenGL.glNewList(s.glList2, OpenGL.GL_COMPILE);

            // Both the switch-off case and the case with no width at all fall back to the same
            // thin line.
            if (data.showInterpolationByDiameter)
            {
                if ((s.diameter != 0)||(data.fixedSetupDiameter != 0))
                {
                    if (s.diameter != 0)
                    {
                        // A disc at each end rounds off the rectangular band, so the shape matches
                        // a round tool swept along the segment.
                        drawCircle(new PointF((float)(s.quota1[0]), (float)(s.quota1[1])),(float)(s.diameter/2),circleSegments, true);
                        drawRectAng(s.quota1[0], s.quota1[1], s.quota2[0], s.quota2[1], s.diameter, true);
                        drawCircle(new PointF((float)(s.quota2[0]), (float)(s.quota2[1])),(float)(s.diameter/2),circleSegments, true);
                    }
                    else
                    {
                        drawCircle(new PointF((float)(s.quota1[0]), (float)(s.quota1[1])),(float)(data.fixedSetupDiameter/2),circleSegments, true);
                        drawRectAng(s.quota1[0], s.quota1[1], s.quota2[0], s.quota2[1], data.fixedSetupDiameter, true);
                        drawCircle(new PointF((float)(s.quota2[0]), (float)(s.quota2[1])),(float)(data.fixedSetupDiameter/2),circleSegments, true);
                    }
                }
                else
                {
                    // Used when the shape is switched on but neither the linear's diameter nor
                    // fixedSetupDiameter is non-zero.
                    OpenGL.glBegin(OpenGL.GL_LINES);
                        OpenGL.glVertex2d(s.quota1[0], s.quota1[1]);
                        OpenGL.glVertex2d(s.quota2[0], s.quota2[1]);
                    
                    OpenGL.glEnd();
                }
            }
            else
            {
                OpenGL.glBegin(OpenGL.GL_LINES);
                    OpenGL.glVertex2d(s.quota1[0], s.quota1[1]);
                    OpenGL.glVertex2d(s.quota2[0], s.quota2[1]);
                
                OpenGL.glEnd();
            }

            OpenGL.glEndList();
        }

        /// <summary>
        /// Compiles an arc working. Plane 0 is drawn as a circular arc around quotaCentro, planes 1
        /// and 2 as a straight linear between its end points, and any other plane value creates no
        /// list.
        /// </summary>
        public void CreateArcList(Arc s)
        {
            // The variables declared inside case 0 share the switch scope, which is why case 1/2
            // declares its own name l.
            switch (s.plane)
            {
                case 0:
                    #region arco
                    s.glList2 = OpenGL.glGenLists(1);
                    OpenGL.glNewList(s.glList2, OpenGL.GL_COMPILE);
                
                    //Disegna le due circonferenze
                    double bigRadius, smallRadius, radius;
                    int circleSegments;
                    circleSegments = ((s.diameter/2) * data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling((double)((s.diameter/2) * data.curveResolution));
                    
                    //Disegna l'arco
                    double diagonal;
                    double initialAngle;
                    double finalAngle;
                    double alpha;
                    
                    // The arc radius is taken from the end point quota2 to the centre, and both
                    // angles are measured from the centre with Atan2 in (−π, π].
                    diagonal = Math.Sqrt(Math.Pow(s.quota2[0] - s.quotaCentro[0], 2)+Math.Pow(s.quota2[1] - s.quotaCentro[1], 2));
                    // The start angle is measured from quota1; only its direction is used, so a
                    // start point at a different distance still sets only where the sweep begins.
                    initialAngle = Math.Atan2(s.quota1[1] - s.quotaCentro[1], s.quota1[0] - s.quotaCentro[0]);
                    finalAngle = Math.Atan2(s.quota2[1] - s.quotaCentro[1], s.quota2[0] - s.quotaCentro[0]);
                    // Raw sweep from start to end; the branches below turn it into a positive
                    // counterclockwise amount.
                    alpha = finalAngle - initialAngle;
                    // Counterclockwise keeps a positive sweep or adds 2π to a negative one. Start
                    // 0 and end −π/2 gives −π/2 + 2π = 3π/2, and equal angles give a full 2π turn.
                    if (s.ccw)
                    {
                        //antiorario
                        if (alpha == 0)
                            alpha = 2 * Math.PI;
                        else if (alpha < 0)
                            alpha = 2 * Math.PI + alpha;
                    }
                    else
                    {
                        //orario
                        if (alpha == 0)
                            alpha = 2 * Math.PI;
                        else if (alpha > 0)
                            alpha = 2 * Math.PI - alpha;
                        else
                            alpha = -alpha;

                        // For clockwise arcs the sweep is drawn counterclockwise from the end
                        // point back to the start, which covers the same path. Start 0 and end π/2
                        // gives alpha = 3π/2, drawn from π/2 through π to 2π.
                        initialAngle = finalAngle;
                    }
                
                    // Coincident end points make a full circle when s.circle is set and otherwise
                    // a zero sweep, which then draws every vertex at the start angle.
                    if ((s.quota1[0] == s.quota2[0]) && (s.quota1[1] == s.quota2[1]))
                    {
                        if (s.circle)
                            alpha = 2 * Math.PI;
                        else
                            alpha = 0;
                    }
                    int arcSegments;
            
                    // Segment count is proportional to the arc's length fraction, floored at
                    // minCircleSegments. Radius 50, resolution 1 and alpha π give 25; with a
                    // minimum of 12 that becomes 25 segments, each delta π/25.
                    arcSegments = (diagonal * data.curveResolution * Math.Abs(alpha) / (2 * Math.PI)) < data.minCircleSegments ? data.minCircleSegments : (int)Math.Ceiling((double)(diagonal * data.curveResolution * Math.Abs(alpha) / (2 * Math.PI)));
                    double delta;

                    // Sweep per segment; the loops below use arcSegments+1 vertices so the last
                    // one lands exactly on initialAngle + alpha.
                    delta = alpha / arcSegments;

                    // With a width, the arc becomes a ring sector between radius ± half the width,
                    // capped by discs at both end points; the working's own diameter is preferred
                    // over fixedSetupDiameter.
                    if ((data.showInterpolationByDiameter) && ((s.diameter != 0)||(data.fixedSetupDiameter != 0)))
                    {
                        if (s.diameter != 0)
                        {
                            // Inner and outer radii of the swept band; with radius 50 and diameter
                            // 10 they are 45 and 55.
                            smallRadius = diagonal - s.diameter/2;
                            bigRadius = diagonal + s.diameter/2;
                            radius = s.diameter/2;
                        }
                        else
                        {
                            smallRadius = diagonal - data.fixedSetupDiameter/2;
                            bigRadius = diagonal + data.fixedSetupDiameter/2;
                            radius = data.fixedSetupDiameter/2;
                        }
                        drawCircle(new PointF((float)(s.quota1[0]), (float)(s.quota1[1])),(float)(radius),circleSegments, true);
                        // The quad strip alternates outer and inner vertices at each angle step,
                        // so consecutive pairs form the quads of the band.
                        OpenGL.glBegin(OpenGL.GL_QUAD_STRIP);
                            for(int i = 0; i<= arcSegments; i++)
                            {
                                OpenGL.glVertex2d(s.quotaCentro[0] + Math.Cos(initialAngle + (delta * i)) * bigRadius, s.quotaCentro[1] + Math.Sin(initialAngle + (delta * i)) * bigRadius);
                                OpenGL.glVertex2d(s.quotaCentro[0] + Math.Cos(initialAngle + (delta * i)) * smallRadius, s.quotaCentro[1] + Math.Sin(initialAngle + (delta * i)) * smallRadius);
                            }
                        OpenGL.glEnd();
                        drawCircle(new PointF((float)(s.quota2[0]), (float)(s.quota2[1])),(float)(radius),circleSegments, true);
                    }
                    else
                    {
                        // Without a width the arc is a polyline on the centre radius alone.
                        OpenGL.glBegin(OpenGL.GL_LINE_STRIP);
                            for(int i = 0; i<= arcSegments; i++)
                            {
                                OpenGL.glVertex2d(s.quotaCentro[0] + Math.Cos(initialAngle + (delta * i)) * diagonal, s.quotaCentro[1] + Math.Sin(initialAngle + (delta * i)) * diagonal);
                            }
                        OpenGL.glEnd();
                    }

                    OpenGL.glEndList();
                    break;
                    #endregion
                // For planes 1 and 2 the arc is flattened to a straight Linear between its end
                // points, built with its face, both 3D end points, diameter and construction flag.
                case 1:
                case 2:
                    #region spirale
                    // The temporary Linear exists only to compile the list; its id is copied into
                    // s.glList2, so freeing the arc frees this list.
                    Linear l = new Linear(s.faccia, s.quota1[0], s.quota1[1], s.quota1[2], s.quota2[0], s.quota2[1], s.quota2[2],s.diameter, 0, 0, s.construction, false);
                    CreateLinearList(l);
                    s.glList2 = l.glList2;
                    break;
                    #endregion
            }
        }
        #endregion
        #region OtherGLFunctions
        /// <summary>
        /// Compiles working lists for the faces whose id matches and whose list flag is clear, then
        /// sets the flag so repeated calls do not regenerate them.
        /// </summary>
        public void MakeFaceList(int face)
        {
            FaceWorkings f;
            
            for(int i=0; i<data.faces.Count; i++)
            {
                f = (FaceWorkings)data.faces[i];
                // The flag is checked per face entry, so a second call for the same face does
                // nothing until MakeList resets it.
                if ((f.face == face)&&(!f.list))
                {
                    // The flag is set before compiling; if a Create call throws, the face stays
                    // marked as built.
                    f.list = true;
                    foreach(Drilling d in f.drillings)
                    {
                        CreateDrillingList(d);                        
                    }
                    foreach(Insert d in f.insertions)
                    {
                        CreateInsertList(d);                        
                    }
                    foreach(Setup s in f.setups)
                    {
                        CreateSetupList(s);
                    }
                    foreach(Linear l in f.linears)
                    {
                        CreateLinearList(l);
                    }
                    foreach(Arc a in f.helics)
                    {
                        CreateArcList(a);
                    }
                    foreach(Saw s in f.saws)
                    {
                        CreateSawList(s);
                    }
    			}
            }
        }
        /// <summary>
        /// Clears the built flag on every face so the next MakeFaceList call recompiles; it frees
        /// no lists by itself.
        /// </summary>
        public void MakeList()
        {
            foreach(FaceWorkings face in data.faces)
            {
                face.list = false;
            }
        }
        /// <summary>
        /// Delete all lists
        /// </summary>
        public void Clear()
        {
            // Walks every key table of every face and deletes each working's list. The stored
            // glList2 ids are left as they were.
            foreach(FaceWorkings face in data.faces)
            {
                foreach(KeyWorkingPair table in face.allworks.Values)
                {
                    foreach(Working w in table.workings)
                    {
                        OpenGL.glDeleteLists(w.glList2, 1);
                    }
                }
            }
        }
        /// <summary>
        /// Delete only the current face lists
        /// </summary>
        /// <param name="face"></param>
        public void ClearFace(int face)
        {
            // Like Clear but limited to the first face entry with the given id; the break stops
            // after that entry.
            foreach(FaceWorkings ff in data.faces)
            {
                if (ff.face == face)
                {
                    foreach(KeyWorkingPair table in ff.allworks.Values)
                    {
                        foreach(Working w in table.workings)
                        {
                            OpenGL.glDeleteLists(w.glList2, 1);
                        }
                    }
                    // Only the first face with a matching id is cleared.
                    break;
                }
            }
        }
        /// <summary>
        /// Delete only one key lists in the current face
        /// </summary>
        /// <param name="face"></param>
        /// <param name="key"></param>
        public void Clear1Key(int face, int key)
        {
        	// Deletes the lists of every working under one key on one face; a key with no table
        	// ends the search quietly.
        	foreach(FaceWorkings ff in data.faces)
            {
                if (ff.face == face)
                {
                    // The lookup is cast with as, so a key that yields no KeyWorkingPair produces
                    // null instead of an exception.
                    KeyWorkingPair table = ff.allworks[key] as KeyWorkingPair;
                    if (table == null) break;
                    foreach(Working w in table.workings)
                    {
                        OpenGL.glDeleteLists(w.glList2, 1);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Delete all lists of a given secondary key on every face
        /// </summary>
        /// <param name="key"></param>
        public void ClearAll2Key(int key)
        {
        	// Scans every face and every table, deleting only workings whose secondaryKey equals
        	// key, so matches in several tables are all freed.
        	foreach(FaceWorkings ff in data.faces)
            {
                foreach(KeyWorkingPair table in ff.allworks.Values)
                {
                    foreach(Working w in table.workings)
                    {
                        if (w.secondaryKey == key)
                        {
                            OpenGL.glDeleteLists(w.glList2, 1);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Delete just the lists of the given keys in current face
        /// </summary>
        /// <param name="face"></param>
        /// <param name="arr"></param>
        public void ClearArr1Key(int face, int[] arr)
        {
            // Deletes the lists of several keys on one face; keys that yield no table are skipped
            // and the rest still run.
            foreach(FaceWorkings ff in data.faces)
            {
                if (ff.face == face)
                {
                    for (int i=0; i<arr.Length; i++)
                    {
                        // Each key in arr is looked up separately, so a duplicate key just deletes
                        // the same lists twice.
                        KeyWorkingPair table = ff.allworks[arr[i]] as KeyWorkingPair;
                        if (table != null)
                        {
                            foreach(Working w in table.workings)
                            {
                                OpenGL.glDeleteLists(w.glList2, 1);
                            }
                        }
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Delete just the lists of a given key and secondary key
        /// </summary>
        /// <param name="face"></param>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        public void ClearWork(int face, int key1, int key2)
        {
        	// Deletes the list of a single working, selected by face, key and secondary key.
        	foreach(FaceWorkings ff in data.faces)
            {
                if (ff.face == face)
                {
                    KeyWorkingPair table = ff.allworks[key1] as KeyWorkingPair;
                    if (table == null) break;
                    foreach(Working w in table.workings)
                    {
                        if (w.secondaryKey == key2)
                        {
                            OpenGL.glDeleteLists(w.glList2, 1);
                            // Only the first working with a matching secondaryKey is freed; any
                            // later duplicates in the same table keep their lists.
                            break;
                        }
                    }
                    break;
                }
            }
        }
        #endregion
        #region Zoom
        /// <summary>
        /// Pushes the current frame first so popView can return to the pre-zoom view, then shrinks
        /// the visible area.
        /// </summary>
        public void ZoomIn()
        {
            PushFrame();
            // Scaling the visible size by 0.8 magnifies by 1.25; a width of 100 becomes 80.
            Width *= 0.8;
            Height *= 0.8;
            Reshape();
        }
        
        /// <summary>
        /// The zoom steps are not inverses: 100 × 0.8 × 1.2 gives 96, not 100.
        /// </summary>
        public void ZoomOut()
        {
            PushFrame();
            // Scaling by 1.2 shows 20% more of the model in each direction.
            Width *= 1.2;
            Height *= 1.2;
            Reshape();
        }
        #endregion
        #region Idle Events
        /// <summary>
        /// After the base setup, the clear color is set from data.bkColor with alpha forced to 1.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Channels are scaled from 0–255 to 0–1 as glClearColor expects.
            OpenGL.glClearColor((float)data.bkColor.R/255,(float)data.bkColor.G/255,(float)data.bkColor.B/255,1);
        }

        /// <summary>
        /// Replays the selected face's lists: outline first, then each working kind in a fixed
        /// order, the selected workings on top, then the selection rectangle, then PostDraw.
        /// </summary>
        public override void Draw()
        {
            base.Draw();
            
            // selectedFace must be above 0 here, so its initial −1 draws nothing beyond the base
            // scene and PostDraw.
            if (selectedFace>0)
            {
                foreach(FaceWorkings f in data.faces)
                {
                    if (f.face == selectedFace)
                    {
                        // Face 2, and any face whose outline list id is 0, is drawn only when
                        // data.viewFace2 is set; otherwise the loop ends and only the selection
                        // rectangle can still appear.
                        if (((f.gl2dList == 0)||(f.face == 2))&&(!data.viewFace2))
                        {
                            break;
                        }
                        // The matrix push and pop keep any transform made by the lists from
                        // leaking into later drawing.
                        OpenGL.glPushMatrix();
                            OpenGL.glCallList(f.gl2dList);

                            foreach(Drilling drill in f.drillings)
                            {
                                // Color priority for every working kind: secondaryKey −1 first,
                                // then construction, then rapid, and only then the color of the
                                // working's type.
                                if (drill.secondaryKey == -1)
                                    glColor(data.rfColor);
                                else if (drill.construction)
                                    glColor(data.constructionColor);
                                else if (drill.rapid)
                                    glColor(data.rapidColor);
                                else
                                    glColor(data.drillColor);

                                OpenGL.glCallList(drill.glList2);
                            }

                            foreach(Insert drill in f.insertions)
                            {
                                if (drill.secondaryKey == -1)
                                    glColor(data.rfColor);
                                else if (drill.construction)
                                    glColor(data.constructionColor);
                                else if (drill.rapid)
                                    glColor(data.rapidColor);
                                else
                                    glColor(data.insertColor);

                                OpenGL.glCallList(drill.glList2);
                            }

                            foreach(Setup setup in f.setups)
                            {
                                if (setup.secondaryKey == -1)
                                    glColor(data.rfColor);
                                else if (setup.construction)
                                    glColor(data.constructionColor);
                                else if (setup.rapid)
                                    glColor(data.rapidColor);
                                else
                                    glColor(data.routerColor);

                                OpenGL.glCallList(setup.glList2);
                            }

                            foreach(Linear linear in f.linears)
                            {
                                if (linear.secondaryKey == -1)
                                    glColor(data.rfColor);
                                else if (linear.construction)
                                    glColor(data.constructionColor);
                                else if (linear.rapid)
                                    glColor(data.rapidColor);
                                else
                                    glColor(data.routerColor);

                                OpenGL.glCallList(linear.glList2);
                            }

                            foreach(Arc helics in f.helics)
                            {
                                if (helics.secondaryKey == -1)
                                    glColor(data.rfColor);
                                else if (helics.construction)
                                    glColor(data.constructionColor);
                                else if (helics.rapid)
                                    glColor(data.rapidColor);
                                else
                                    glColor(data.routerColor);

                                OpenGL.glCallList(helics.glList2);
                            }

                            foreach(Saw saw in f.saws)
                            {
                                if (saw.secondaryKey == -1)
                                    glColor(data.rfColor);
                                else if (saw.construction)
                                    glColor(data.constructionColor);
                                else if (saw.rapid)
                                    glColor(data.rapidColor);
                                else
                                    glColor(data.sawColor);

                                OpenGL.glCallList(saw.glList2);
                            }

                            // Selected workings are replayed a second time in modifyColor after
                            // all kinds, so they cover their normal rendering.
                            glColor(data.modifyColor);

                            foreach(Working w in f.selected)
                            {
                                // Workings whose runtime type name is Spline5Axis are not replayed
                                // in the selection pass.
                                if (w.GetType().Name != "Spline5Axis")
                                    OpenGL.glCallList(w.glList2);
                            }

                        OpenGL.glPopMatrix();
                        break;
                    }
                }

                // The rectangle uses model coordinates written by MouseDown and MouseMove, so it
                // follows pan and zoom.
                if (data.selRect)
                {
                    glColor(Color.White);
                    OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
                    OpenGL.glVertex2d(data.selRectStart.X, data.selRectStart.Y);
                    OpenGL.glVertex2d(data.selRectEnd.X, data.selRectStart.Y);
                    OpenGL.glVertex2d(data.selRectEnd.X, data.selRectEnd.Y);
                    OpenGL.glVertex2d(data.selRectStart.X, data.selRectEnd.Y);
                    OpenGL.glEnd();
                }
            }

            // PostDraw runs whether or not a face was drawn.
            PostDraw();
        }
        /// <summary>
        /// Asks OpenGL to delete list names in a range starting at 0 with count int.MaxValue; names
        /// not in use in that range are ignored by OpenGL.
        /// </summary>
        public void DeleteAllList()
        {
            OpenGL.glDeleteLists(0,int.MaxValue);
        }
        /// <summary>
        /// Frames the selected face with a 20% margin, centring the camera on it and recording the
        /// view as a frame.
        /// </summary>
        public void ViewPiece()
        {   
            if (selectedFace != 0)
            {
                foreach(FaceWorkings f in data.faces)
                {
                    if (f.face == selectedFace)
                    {
                        // For a 600×400 face the visible area becomes 720×480 with the camera at
                        // (300,200).
                        Width = f.x * 1.2;
                        Height = f.y * 1.2;
                        SetCamera((double)(f.x/2),(double)(f.y/2));
                        // The push happens inside the loop, so every face entry matching
                        // selectedFace sets the view and pushes a frame.
                        PushFrame();
                    }
                }
            }
        }

        /// <summary>
        /// Same framing as ViewPiece but with no margin, so the face edges touch the viewport.
        /// </summary>
        public void ViewPieceExt()
        {   
            if (selectedFace != 0)
            {
                foreach(FaceWorkings f in data.faces)
                {
                    if (f.face == selectedFace)
                    {
                        Width = f.x;
                        Height = f.y;
                        SetCamera((double)(f.x/2),(double)(f.y/2));
                        PushFrame();
                    }
                }
            }
        }
        
        /// <summary>
        /// Frames an arbitrary window given by two corners in either order; Abs gives a positive
        /// size and the centre is their midpoint.
        /// </summary>
        public void ViewWin(double xi, double yi, double xf, double yf)
        {   
            Width = Math.Abs(xf-xi);
            Height = Math.Abs(yf-yi);
            // Corners (10,50) and (30,10) give a 20×40 view centred at (20,30).
            SetCamera((double)(xi + ((xf-xi)/2)),(double)(yi + ((yf-yi)/2)));
            PushFrame();
        }

        /// <summary>
        /// Returns to the previously pushed frame through the base frame stack.
        /// </summary>
        public void popView()
        {
            PopFrame();
        }
        #endregion
        #region FaceVModel2d_Unified

        /// <summary>
        /// Executed every time Mouse move is detected, no matter of the event need.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgs e)
		{
            // The base handler runs first so its camera and mouse-mode handling see the event
            // before the notification.
            base.MouseMove(sender, e);

            // Coordinates are computed only when someone listens and a face is selected.
            if (u != null && selectedFace != 0)
            {
                //Aggiorna le coordinate del mouse e chiama le eventuali funzioni esterne
                double tx,ty,tz;

                foreach(FaceWorkings f in data.faces)
                {
                    if (f.face == selectedFace)
                    {
                        // The current matrices and viewport are read back so the unprojection
                        // matches what was last drawn.
                        GL.glGetDoublev(OpenGL.GL_PROJECTION_MATRIX, MxProjection);
                        GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
                        GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, MxModelView);

                        // Window y grows downward while OpenGL y grows upward, hence pxHeight −
                        // e.Y; depth 0 unprojects onto the near plane, which gives the model x,y
                        // in this 2D view.
                        GL.gluUnProject(e.X, pxHeight - e.Y, 0, MxModelView, MxProjection, MxViewport, out tx, out ty, out tz);
                        // Action code 0 marks a move; MouseUp sends 1 and MouseDown sends 2.
                        u(tx,ty,e,0);
                        // The rectangle's moving corner follows the cursor in model coordinates
                        // even when data.selRect is off.
                        data.selRectEnd = new PointF((float)tx,(float)ty);
                    }
                }
            }
		}
        
        /// <summary>
        /// Executed every time mouse up is detected, no matter of the event need.
        /// </summary>
        public override void MouseUp(object sender, MouseEventArgs e)
		{
            base.MouseUp(sender, e);

            // The view reached by panning is recorded as a frame once the button is released.
            if (MouseMode == MouseModeEnum.Pan)
            {
                PushFrame();
            }
    
            // Spin mode persists across releases; every other mode is cleared after one drag.
            if (MouseMode != MouseModeEnum.Spin) MouseMode = MouseModeEnum.None;

            //Aggiorna le coordinate del mouse e chiama le eventuali funzioni esterne
            if (u != null && selectedFace != 0)
            {
                double tx,ty,tz;
                
                foreach(FaceWorkings f in data.faces)
                {
                    if (f.face == selectedFace)
                    {
                        GL.glGetDoublev(OpenGL.GL_PROJECTION_MATRIX, MxProjection);
                        GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
                        GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, MxModelView);

                        GL.gluUnProject(e.X, pxHeight - e.Y, 0, MxModelView, MxProjection, MxViewport, out tx, out ty, out tz);
                        // The up notification is sent before selRect is cleared, so listeners can
                        // still read the final rectangle.
                        u(tx,ty,e,1);
                    }
                }
            }
            // Cleared even when no listener is attached or no face is selected, so the rectangle
            // never outlives the drag.
            data.selRect = false;
        }

        /// <summary>
        /// Executed every time mouse down is detected, no matter of the event need.
        /// </summary>
        public override void MouseDown(object sender, MouseEventArgs e)
        {
            // In zoom mode the current frame is pushed before the base handler changes the view,
            // so popView returns to it.
            if (MouseMode == MouseModeEnum.Zoom)
            {
                PushFrame();
            }
            
            base.MouseDown(sender, e);
            //Aggiorna le coordinate del mouse e chiama le eventuali funzioni esterne
            if (u != null && selectedFace != 0)
            {
                double tx,ty,tz;
                
                foreach(FaceWorkings f in data.faces)
                {
                    if (f.face == selectedFace)
                    {
                        GL.glGetDoublev(OpenGL.GL_PROJECTION_MATRIX, MxProjection);
                        GL.glGetIntegerv(OpenGL.GL_VIEWPORT, MxViewport);
                        GL.glGetDoublev(OpenGL.GL_MODELVIEW_MATRIX, MxModelView);

                        GL.gluUnProject(e.X, pxHeight - e.Y, 0, MxModelView, MxProjection, MxViewport, out tx, out ty, out tz);
                        u(tx,ty,e,2);
                        // The start corner is set after notifying, at the same model point sent
                        // with action code 2.
                        data.selRectStart = new PointF((float)tx,(float)ty);
                    }
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
