/*
 * Draws a flattened six-face panel in an OpenGL 2D view and keeps the selection and deletion state
 * of the machining operations on each face. The constructor's Clear builds faces 1 to 6.
 * MakeBaseFace then compiles one display list per face that moves that face's local coordinates
 * into the unfolded layout. MakeList compiles one list per drilling, insert, setup, linear, arc
 * and saw, and MakePieceList compiles the outlines and origin markers. Draw replays these lists
 * inside each face's transform, in colour passes. The mouse handlers unproject the cursor into
 * world coordinates, pass it to notify subscribers and track the selection rectangle corners in
 * data.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Collections;

using RalneVo.CsGL.OpenGL;
using RalneVo.OpenGLViewport.v2;

namespace RalneVo.PanelViewer.v2
{
	/// <summary>
	/// Depends on the Model2D base for Width, Height, SetCamera, Reshape, PushFrame/PopFrame,
	/// MouseMode and the matrix buffers used by the mouse handlers.
	/// </summary>
	public class EditorModel : Model2D
	{
		/// <summary>
		/// Raised with unprojected world X and Y, the mouse event and a code: 0 for move, 1 for
		/// button up, 2 for button down.
		/// </summary>
		public event Notify notify;
		public ModelData data;
		Stack viewFrames = new Stack();
		/// <summary>
		/// Display list id for the panel outline; it stays 0 until MakePieceList runs, and Draw
		/// treats 0 as "nothing to draw yet".
		/// </summary>
		uint pieceList;
		/// <summary>
		/// Face number to fill with selectedFaceColor, or -1 for none; it only takes effect when
		/// MakePieceList is called again.
		/// </summary>
		public int selectedFace=-1;
		/// <summary>
		/// Clear iterates data.faces before replacing its contents, so d.faces must already be a
		/// non-null collection.
		/// </summary>
		public EditorModel(ModelData d)
		{
			data=d;
			Clear();
		}
		/// <summary>
		/// Row-major 3x3 determinant by cofactor expansion down the first column; the identity
		/// matrix gives 1.
		/// </summary>
		static double m3_det(double[] mat)
		{
			double det;
 
			det =  mat[0] * (mat[4]*mat[8] - mat[5]*mat[7])-
				mat[3] * (mat[1]*mat[8] - mat[2]*mat[7])+
				mat[6] * (mat[1]*mat[5] - mat[2]*mat[4]);
 
			return det;
		}
 
		/// <summary>
		/// Writes the inverse of ma into mr as the adjugate divided by the determinant, both
		/// row-major; ma must be non-singular, since a determinant of 0 makes every division return
		/// infinity or NaN.
		/// </summary>
		static void m3_inverse(double[] mr, double[] ma)
		{
			double det = m3_det(ma);
			mr[0] =  (ma[4]*ma[8] - ma[7]*ma[5]) / det;
			mr[1] = -(ma[1]*ma[8] - ma[7]*ma[2]) / det;
			mr[2] =  (ma[1]*ma[5] - ma[2]*ma[4]) / det;
			mr[3] = -(ma[3]*ma[8] - ma[5]*ma[6]) / det; 
			mr[4] =  (ma[0]*ma[8] - ma[2]*ma[6]) / det;
			mr[5] = -(ma[0]*ma[5] - ma[2]*ma[3]) / det;
			mr[6] =  (ma[3]*ma[7] - ma[4]*ma[6]) / det;
			mr[7] = -(ma[0]*ma[7] - ma[1]*ma[6]) / det;
			mr[8] =  (ma[0]*ma[4] - ma[3]*ma[1]) / det;
		}
		/// <summary>
		/// Scales the 0-255 channels, alpha included, to 0-1; for example (255,128,0) becomes (1,
		/// 0.502, 0).
		/// </summary>
		static void glColor(Color c)
		{
			OpenGL.glColor4d(c.R/255.0,c.G/255.0,c.B/255.0,c.A/255.0);
		}
		/// <summary>
		/// RectangleF.Bottom is Top plus Height, so with GL's upward Y the "Top" corners are the
		/// lower edge; the four corners go out in loop order either way.
		/// </summary>
		void drawRect(RectangleF rect,bool fill)
		{
			if(fill)
				glBegin(GL_POLYGON);
			else
				glBegin(GL_LINE_LOOP);
			glVertex2f(rect.Left,rect.Top); 
			glVertex2f(rect.Right,rect.Top); 
			glVertex2f(rect.Right,rect.Bottom); 
			glVertex2f(rect.Left,rect.Bottom); 
			glEnd();
		}
		/// <summary>
		/// Builds a band of the given thickness centred on the segment by offsetting both ends
		/// perpendicular to its direction m; for (0,0)-(10,0) with thickness 2 the corners are
		/// (0,1), (10,1), (10,-1), (0,-1).
		/// </summary>
		void drawRectAng(double xi,double yi, double xf, double yf, double thickness,bool fill)
		{
			double m=Math.Atan2(yf-yi,xf-xi);
			if(fill)
				glBegin(GL_POLYGON);
			else
				glBegin(GL_LINE_LOOP);
			glVertex2d(xi + Math.Cos(m+Math.PI/2)*thickness/2,yi + Math.Sin(m+Math.PI/2)*thickness/2); 
			glVertex2d(xf + Math.Cos(m+Math.PI/2)*thickness/2,yf + Math.Sin(m+Math.PI/2)*thickness/2); 
			glVertex2d(xf + Math.Cos(m-Math.PI/2)*thickness/2,yf + Math.Sin(m-Math.PI/2)*thickness/2); 
			glVertex2d(xi + Math.Cos(m-Math.PI/2)*thickness/2,yi + Math.Sin(m-Math.PI/2)*thickness/2); 
			glEnd();
		}
		/// <summary>
		/// Places segments vertices evenly, starting at angle 0; with 4 segments, radius 1 at the
		/// origin, it emits (1,0), (0,1), (-1,0), (0,-1), and 0 segments emits no vertices.
		/// </summary>
		void drawCircle(PointF point, float radius, int segments, bool fill)
		{
			if(fill)
				glBegin(GL_POLYGON);
			else
				glBegin(GL_LINE_LOOP);
			int i;
			for(i=0;i<segments;i++)
				glVertex2f((float)Math.Cos(2*Math.PI*i/segments)*radius+point.X,(float)Math.Sin(2*Math.PI*i/segments)*radius+point.Y);
			glEnd();
		}
		public void DeleteAllList()
		{
			// Frees a block of Int32.MaxValue list names starting at 0, which covers lists whose
			// ids are not tracked; ids stored in pieceList or any glList field keep their old
			// values.
			OpenGL.glDeleteLists(0,Int32.MaxValue);
		}
		/// <summary>
		/// Returns a list that holds only one glMultMatrixd, so calling it multiplies the current
		/// matrix rather than replacing it. The three vectors are the rows of a rotation, and the
		/// compiled matrix is their inverse plus a translation of location. For face 4 the rows
		/// (0,1,0),(-1,0,0) invert to the mapping (x,y) to (-y,x), so local (10,0) lands at (0,10)
		/// before the offset.
		/// </summary>
		public uint CreateFaceList(float[] v1,float[] v2,float[] v3,PointF location)
		{
			double[] ma = {
							  v1[0],v1[1],v1[2],
							  v2[0],v2[1],v2[2],
							  v3[0],v3[1],v3[2],
						  };
			double[] mr = new double[9];
			m3_inverse(mr,ma);

			// OpenGL reads this array column-major, so columns 0-2 are the columns of the
			// row-major mr and column 3 holds the translation; the GL matrix therefore applies mr
			// itself.
			double[] d = {	mr[0],mr[3],mr[6],0,
							  mr[1],mr[4],mr[7],0,
							  mr[2],mr[5],mr[8],0,
							  location.X,location.Y,0,1
						  };
			uint list=OpenGL.glGenLists(1);

			OpenGL.glPushMatrix();
			OpenGL.glLoadIdentity();

			OpenGL.glNewList(list,OpenGL.GL_COMPILE);
			GL.glMultMatrixd(d);
			OpenGL.glEndList();
			OpenGL.glPopMatrix();
			return list;
		}
		/// <summary>
		/// Compiles a fresh list for every working in each face's typed collections and overwrites
		/// the stored glList ids; splines are not compiled here. It calls glGenLists, so it needs a
		/// current GL context and should run after the data changes and before Draw.
		/// </summary>
		public void MakeList()
		{
			foreach(FaceWorkings fw in data.faces)
			{
				foreach(Drilling d in fw.drillings)
					CreateDrillingList(d);
				foreach(Insert i in fw.insertions)
					CreateInsertList(i);
				foreach(Setup s in fw.setups)
					CreateSetupList(s);
				foreach(Linear s in fw.linears)
					CreateLinearList(s);
				foreach(Arc s in fw.helics)
					CreateArcList(s);
				foreach(Saw s in fw.saws)
					CreateSawList(s);
			}
		}
		public void CreateDrillingList(Drilling d)
		{
			// The radius times curveResolution is floored for the comparison but rounded up when
			// used, with minCircleSegments as the floor. With min 12 and resolution 2, diameter 8
			// gives 12 and diameter 20 gives 20. The real diameter drives this count even when the
			// fixed size is drawn.
			int segments=(int)(d.diameter/2*data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling(d.diameter/2*data.curveResolution);
			d.glList=OpenGL.glGenLists(1);
			OpenGL.glNewList(d.glList,OpenGL.GL_COMPILE);
			// A zero diameter, or the option turned off, falls back to fixedDrillDiameter; only X
			// and Y of quota1 are used.
			if(d.diameter!=0 && data.showDrillByDiameter)
				drawCircle(new PointF((float)d.quota1[0],(float)d.quota1[1]),(float)d.diameter/2,segments,true);
			else
				drawCircle(new PointF((float)d.quota1[0],(float)d.quota1[1]),data.fixedDrillDiameter/2,segments,true);
			OpenGL.glEndList();
		}
		/// <summary>
		/// Draws an X through quota1. Each axis offset is radius times sqrt(2), so each arm end
		/// lies a full diameter from the centre; diameter 10 gives offsets of 7.07 and arm ends 10
		/// away.
		/// </summary>
		public void CreateInsertList(Insert d)
		{
			d.glList=OpenGL.glGenLists(1);
			OpenGL.glNewList(d.glList,OpenGL.GL_COMPILE);
			if(d.diameter!=0 && data.showDrillByDiameter)
			{
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex2d(d.quota1[0]-d.diameter/2*Math.Sqrt(2),d.quota1[1]-d.diameter/2*Math.Sqrt(2));
				OpenGL.glVertex2d(d.quota1[0]+d.diameter/2*Math.Sqrt(2),d.quota1[1]+d.diameter/2*Math.Sqrt(2));
				OpenGL.glEnd();
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex2d(d.quota1[0]-d.diameter/2*Math.Sqrt(2),d.quota1[1]+d.diameter/2*Math.Sqrt(2));
				OpenGL.glVertex2d(d.quota1[0]+d.diameter/2*Math.Sqrt(2),d.quota1[1]-d.diameter/2*Math.Sqrt(2));
				OpenGL.glEnd();
			}
			else
			{
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex2d(d.quota1[0]-data.fixedDrillDiameter/2*Math.Sqrt(2),d.quota1[1]-data.fixedDrillDiameter/2*Math.Sqrt(2));
				OpenGL.glVertex2d(d.quota1[0]+data.fixedDrillDiameter/2*Math.Sqrt(2),d.quota1[1]+data.fixedDrillDiameter/2*Math.Sqrt(2));
				OpenGL.glEnd();
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex2d(d.quota1[0]-data.fixedDrillDiameter/2*Math.Sqrt(2),d.quota1[1]+data.fixedDrillDiameter/2*Math.Sqrt(2));
				OpenGL.glVertex2d(d.quota1[0]+data.fixedDrillDiameter/2*Math.Sqrt(2),d.quota1[1]-data.fixedDrillDiameter/2*Math.Sqrt(2));
				OpenGL.glEnd();
			}
			OpenGL.glEndList();
		}
		/// <summary>
		/// Uses the same segment rule and fallback as drillings but is controlled by
		/// showSetupByDiameter. The circle is filled only when burglary is set; otherwise only the
		/// outline is drawn.
		/// </summary>
		public void CreateSetupList(Setup s)
		{
			int segments=(int)(s.diameter/2*data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling(s.diameter/2*data.curveResolution);
			s.glList=OpenGL.glGenLists(1);
			OpenGL.glNewList(s.glList,OpenGL.GL_COMPILE);
			if(s.diameter!=0 && data.showSetupByDiameter)
				drawCircle(new PointF((float)s.quota1[0],(float)s.quota1[1]),(float)s.diameter/2,segments,s.burglary);
			else
				drawCircle(new PointF((float)s.quota1[0],(float)s.quota1[1]),data.fixedSetupDiameter/2,segments,s.burglary);
			OpenGL.glEndList();
		}
		/// <summary>
		/// Always draws the centre line from quota1 to quota2, then a filled band around it when
		/// there is a width to use.
		/// </summary>
		public void CreateSawList(Saw s)
		{			
			s.glList=OpenGL.glGenLists(1);
			OpenGL.glNewList(s.glList,OpenGL.GL_COMPILE);
			glBegin(GL_LINES);
			glVertex2d(s.quota1[0],s.quota1[1]);
			glVertex2d(s.quota2[0],s.quota2[1]);
			glEnd();
			// The band width is s.diameter, or fixedSetupDiameter when that is 0; if both are 0,
			// or showSetupByDiameter is off, only the line is drawn.
			if(data.showSetupByDiameter && (s.diameter!=0 || data.fixedSetupDiameter!=0))
			{
				if(s.diameter!=0)
					drawRectAng(s.quota1[0],s.quota1[1],s.quota2[0],s.quota2[1],s.diameter,true);
				else
					drawRectAng(s.quota1[0],s.quota1[1],s.quota2[0],s.quota2[1],data.fixedSetupDiameter,true);
			}
			OpenGL.glEndList();
		}
		/// <summary>
		/// When burglary is set and a width exists, draws a slot shape from an end cap at each end
		/// joined by a band; otherwise it draws a thin line. Unlike saws, it does not check
		/// showSetupByDiameter.
		/// </summary>
		public void CreateLinearList(Linear s)
		{			
			int segments=(int)(s.diameter/2*data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling(s.diameter/2*data.curveResolution);
			s.glList=OpenGL.glGenLists(1);
			OpenGL.glNewList(s.glList,OpenGL.GL_COMPILE);
			if(s.burglary && ((s.diameter!=0 || data.fixedSetupDiameter!=0)))
			{
				if(s.diameter!=0)
				{
					
					drawCircle(new PointF((float)s.quota1[0],(float)s.quota1[1]),(float)s.diameter/2,segments,true);
					drawRectAng(s.quota1[0],s.quota1[1],s.quota2[0],s.quota2[1],s.diameter,true);
					drawCircle(new PointF((float)s.quota2[0],(float)s.quota2[1]),(float)s.diameter/2,segments,true);
				}
				else
				{
					drawCircle(new PointF((float)s.quota1[0],(float)s.quota1[1]),data.fixedSetupDiameter/2,segments,true);
					drawRectAng(s.quota1[0],s.quota1[1],s.quota2[0],s.quota2[1],data.fixedSetupDiameter,true);
					drawCircle(new PointF((float)s.quota2[0],(float)s.quota2[1]),data.fixedSetupDiameter/2,segments,true);
				}
			}
			else
			{
				glBegin(GL_LINES);
				glVertex2d(s.quota1[0],s.quota1[1]);
				glVertex2d(s.quota2[0],s.quota2[1]);
				glEnd();
			}
			OpenGL.glEndList();
		}
		/// <summary>
		/// Only plane 0 draws a true arc; planes 1 and 2 reuse a straight Linear list, and any
		/// other plane value leaves glList unchanged.
		/// </summary>
		public void CreateArcList(Arc s)
		{
			int segments;
			switch(s.plane)
			{
				case 0://XY
					s.glList=OpenGL.glGenLists(1);
					OpenGL.glNewList(s.glList,OpenGL.GL_COMPILE);
					// This count sizes only the end caps, from the tool radius; the arc itself is
					// divided by indexCount below.
					segments=(int)(s.diameter/2*data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling(s.diameter/2*data.curveResolution);
					
					// The radius is measured from quotaCentro to quota2, and quota1 is taken to
					// lie on the same circle.
					double radius=Math.Sqrt(Math.Pow(s.quota2[0]-s.quotaCentro[0],2)+Math.Pow(s.quota2[1]-s.quotaCentro[1],2));
					double ai=Math.Atan2(s.quota1[1]-s.quotaCentro[1],(s.quota1[0]-s.quotaCentro[0]));
					double af=Math.Atan2(s.quota2[1]-s.quotaCentro[1],(s.quota2[0]-s.quotaCentro[0]));
					// Raw sweep between the two atan2 angles, each in (-pi, pi]; the branches
					// below turn it into a positive counter-clockwise sweep.
					double angle=af-ai;
					double ia;
					// Counter-clockwise arcs wrap a negative sweep into (0, 2pi]: from -pi/2 to 0
					// gives pi/2, and from 0 to -pi/2 gives 3pi/2.
					if(s.ccw)
					{
						if(angle==0)
							angle=2*Math.PI;
						else if(angle<0)
							angle=2*Math.PI
								+angle;
						ia=ai;
					}
					else
					{
						// Clockwise arcs are drawn as the matching counter-clockwise sweep from af
						// back to ai. From 0 to -pi/2 clockwise gives angle pi/2 starting at
						// -pi/2.
						if(angle==0)
							angle=2*Math.PI;
						else if(angle>0)
							angle=2*Math.PI
								-angle;
						else
							angle=-angle;
						ia=af;
					}
					// Matching endpoints already produced 2pi above; this step keeps a full turn
					// only when the working is flagged as a circle and otherwise collapses it to
					// zero.
					if(s.quota1[0]==s.quota2[0] &&s.quota1[1]==s.quota2[1])
					{
						if(s.circle)
							angle=2*Math.PI;
						else
							angle=0;
					}
					// Scales the segment count by the fraction of a full turn. Radius 10,
					// resolution 2 and a half turn give 10, which rises to a minimum of 12. A zero
					// sweep still gets the minimum count, with every vertex on the same point.
					int indexCount=(int)(radius*data.curveResolution*Math.Abs(angle)/(2*Math.PI))<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling(radius*data.curveResolution*Math.Abs(angle)/(2*Math.PI));
					double angleStep=angle/indexCount;
					double innerRadius, outterRadius,burgRadius;
					// Builds the slot version: a cap disc at each endpoint and a quad strip of
					// indexCount+1 outer/inner vertex pairs spanning the tool width.
					if(s.burglary && ((s.diameter!=0 || data.fixedSetupDiameter!=0)))
					{
						if(s.diameter!=0)
						{
							innerRadius=radius-s.diameter/2;
							outterRadius=radius+s.diameter/2;
							burgRadius=s.diameter/2;
						}
						else
						{
							innerRadius=radius-data.fixedSetupDiameter/2;
							outterRadius=radius+data.fixedSetupDiameter/2;
							burgRadius=data.fixedSetupDiameter/2;
						}
						drawCircle(new PointF((float)s.quota1[0],(float)s.quota1[1]),(float)burgRadius,segments,true);
						glBegin(GL_QUAD_STRIP);
						for(int i=0;i<=indexCount;i++)
						{
							glVertex2d(s.quotaCentro[0]+Math.Cos(ia+angleStep*i)*outterRadius,s.quotaCentro[1]+Math.Sin(ia+angleStep*i)*outterRadius);
							glVertex2d(s.quotaCentro[0]+Math.Cos(ia+angleStep*i)*innerRadius,s.quotaCentro[1]+Math.Sin(ia+angleStep*i)*innerRadius);
						}
						glEnd();
						drawCircle(new PointF((float)s.quota2[0],(float)s.quota2[1]),(float)burgRadius,segments,true);
					}
					else
					{
						glBegin(GL_LINE_STRIP);
						for(int i=0;i<=indexCount;i++)
							glVertex2d(s.quotaCentro[0]+Math.Cos(ia+angleStep*i)*radius,s.quotaCentro[1]+Math.Sin(ia+angleStep*i)*radius);
						glEnd();
					}
					OpenGL.glEndList();
					break;
				case 1://XZ
					// The arc is replaced by a Linear built from its endpoints. The list id is
					// copied into s.glList so Draw finds it on the arc; the temporary Linear is
					// not added to any face collection.
					Linear l=new Linear(s.faccia,s.quota1[0],s.quota1[1],s.quota1[2],s.quota2[0],s.quota2[1],s.quota2[2],s.diameter,0,0,s.construction,false);
					CreateLinearList(l);
					s.glList=l.glList;
					break;
				case 2://YZ
					l=new Linear(s.faccia,s.quota1[0],s.quota1[1],s.quota1[2],s.quota2[0],s.quota2[1],s.quota2[2],s.diameter,0,0,s.construction,false);
					CreateLinearList(l);
					s.glList=l.glList;
					break;
			}
		}
		/// <summary>
		/// For each face numbered 1 to 6, replaces its transform list and stores three 3D corners
		/// of the panel. The corners are p0 (origin), p1 (along the face's first axis) and p2
		/// (along its second), using larghezza in X, altezza in Y and spessore in Z. Other face
		/// numbers are left untouched, and leftHand is only ever set to true here.
		/// </summary>
		public void MakeBaseFace()
		{
			foreach(FaceWorkings f in data.faces)
			{
				int i=f.face;
				switch(i)
				{
					case 1:
						OpenGL.glDeleteLists(f.glList,1);
						f.glList=CreateFaceList(new float[]{1,0,0},new float[]{0,1,0},new float[]{0,0,1},new PointF(0,0));
						f.p0[0]=0;
						f.p0[1]=0;
						f.p0[2]=data.spessore;
						f.p1[0]=data.larghezza;
						f.p1[1]=0;
						f.p1[2]=data.spessore;
						f.p2[0]=0;
						f.p2[1]=data.altezza;
						f.p2[2]=data.spessore;
						f.orthoAlpha=0;
						f.orthoBeta=0;
						break;
					case 2:
						OpenGL.glDeleteLists(f.glList,1);
						f.glList=CreateFaceList(new float[]{1,0,0},new float[]{0,1,0},new float[]{0,0,1},new PointF(0,-2*data.facesDistance-data.spessore-data.altezza));
						f.p0[0]=0;
						f.p0[1]=0;
						f.p0[2]=0;
						f.p1[0]=data.larghezza;
						f.p1[1]=0;
						f.p1[2]=0;
						f.p2[0]=0;
						f.p2[1]=data.altezza;
						f.p2[2]=0;
						f.orthoAlpha=0;
						f.orthoBeta=180;
						f.leftHand=true;
						break;
					case 3:
						OpenGL.glDeleteLists(f.glList,1);
						f.glList=CreateFaceList(new float[]{1,0,0},new float[]{0,1,0},new float[]{0,0,1},new PointF(0,-data.facesDistance-data.spessore));
						f.p0[0]=0;
						f.p0[1]=0;
						f.p0[2]=0;
						f.p1[0]=data.larghezza;
						f.p1[1]=0;
						f.p1[2]=0;
						f.p2[0]=0;
						f.p2[1]=0;
						f.p2[2]=data.spessore;
						f.orthoAlpha=90;
						f.orthoBeta=90;
						break;
					case 4:
						OpenGL.glDeleteLists(f.glList,1);
						// Rotates 90 degrees, mapping (x,y) to (-y,x). Local y=0 lands at
						// x=facesDistance+larghezza+spessore and y=spessore at
						// larghezza+facesDistance, matching face 4's rectangle in MakePieceList.
						f.glList=CreateFaceList(new float[]{0,1,0},new float[]{-1,0,0},new float[]{0,0,1},new PointF(data.facesDistance+data.larghezza+data.spessore,0));
						f.p0[0]=data.larghezza;
						f.p0[1]=0;
						f.p0[2]=0;
						f.p1[0]=data.larghezza;
						f.p1[1]=data.altezza;
						f.p1[2]=0;
						f.p2[0]=data.larghezza;
						f.p2[1]=0;
						f.p2[2]=data.spessore;
						f.orthoAlpha=180;
						f.orthoBeta=90;
						break;
					case 5:
						OpenGL.glDeleteLists(f.glList,1);
						// Flips Y, so local y=0 lands at the top edge
						// altezza+facesDistance+spessore and the thickness grows downward into
						// face 5's rectangle.
						f.glList=CreateFaceList(new float[]{1,0,0},new float[]{0,-1,0},new float[]{0,0,1},new PointF(0,data.facesDistance+data.altezza+data.spessore));
						f.p0[0]=0;
						f.p0[1]=data.altezza;
						f.p0[2]=0;
						f.p1[0]=data.larghezza;
						f.p1[1]=data.altezza;
						f.p1[2]=0;
						f.p2[0]=0;
						f.p2[1]=data.altezza;
						f.p2[2]=data.spessore;
						f.orthoAlpha=270;
						f.orthoBeta=90;
						f.leftHand=true;
						break;
					case 6:
						OpenGL.glDeleteLists(f.glList,1);
						// Swaps the axes, mapping (x,y) to (y,x), so the face's length along
						// altezza runs up the GL Y axis, and its thickness spans x from
						// -facesDistance-spessore to -facesDistance.
						f.glList=CreateFaceList(new float[]{0,1,0},new float[]{1,0,0},new float[]{0,0,1},new PointF(-data.facesDistance-data.spessore,0));
						f.p0[0]=0;
						f.p0[1]=0;
						f.p0[2]=0;
						f.p1[0]=0;
						f.p1[1]=data.altezza;
						f.p1[2]=0;
						f.p2[0]=0;
						f.p2[1]=0;
						f.p2[2]=data.spessore;
						f.orthoAlpha=0;
						f.orthoBeta=90;
						f.leftHand=true;
						break;
				}
			}
		}
		/// <summary>
		/// Frees the face and working lists, then rebuilds the face set as exactly faces 1 to 6,
		/// the numbers MakeBaseFace and Draw expect.
		/// </summary>
		public void Clear()
		{
			foreach(FaceWorkings f in data.faces)
			{
				OpenGL.glDeleteLists(f.glList,1);
				foreach(KeyWorkingPair k in f.allworks.Values)
					foreach(Working w in k.workings)
						OpenGL.glDeleteLists(w.glList,1);
			}
			data.faces.Clear();
			data.faces.Add(new FaceWorkings(1));
			data.faces.Add(new FaceWorkings(2));
			data.faces.Add(new FaceWorkings(3));
			data.faces.Add(new FaceWorkings(4));
			data.faces.Add(new FaceWorkings(5));
			data.faces.Add(new FaceWorkings(6));
		}
		/// <summary>
		/// Removes every working from every face, along with the selection, but keeps the faces and
		/// their transform lists.
		/// </summary>
		public void ClearWorks()
		{
			foreach(FaceWorkings f in data.faces)
			{
				foreach(KeyWorkingPair k in f.allworks.Values)
					foreach(Working w in k.workings)
						OpenGL.glDeleteLists(w.glList,1);
				f.allworks.Clear();
				f.drillings.Clear();
				f.insertions.Clear();
				f.setups.Clear();
				f.linears.Clear();
				f.helics.Clear();
				f.saws.Clear();
				f.splines.Clear();
				f.selected.Clear();
			}
		}
		/// <summary>
		/// Acts only on the first face whose number matches; an unknown number changes nothing.
		/// </summary>
		public void ClearFace(int face)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					foreach(KeyWorkingPair k in f.allworks.Values)
						foreach(Working w in k.workings)
							OpenGL.glDeleteLists(w.glList,1);
					f.allworks.Clear();
					f.drillings.Clear();
					f.insertions.Clear();
					f.setups.Clear();
					f.linears.Clear();
					f.helics.Clear();
					f.saws.Clear();
					f.splines.Clear();
					f.selected.Clear();
					break;
				}
			}
		}

		/// <summary>
		/// Frees the lists of the workings under key and sets toDel on them, but leaves them in
		/// allworks and the typed collections. A null entry for the key ends the call with no
		/// change.
		/// </summary>
		public void Clear1Key(int face,int key)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					KeyWorkingPair k=(KeyWorkingPair)f.allworks[key];
					if(k==null)
						break;
					foreach(Working w in k.workings)
					{
						OpenGL.glDeleteLists(w.glList,1);
						w.toDel=true;
					}
					break;
				}
			}
		}
		/// <summary>
		/// Searches every face and every primary key, matching on secondaryKey.
		/// </summary>
		public void ClearAll2Key(int key)
		{
			foreach(FaceWorkings f in data.faces)
			{
				foreach(KeyWorkingPair k in f.allworks.Values)
					foreach(Working w in k.workings)
					{
						if(w.secondaryKey==key)
						{
							OpenGL.glDeleteLists(w.glList,1);
							w.toDel=true;
						}
					}
			}
		}
		/// <summary>
		/// Keys with no entry are skipped, and the remaining keys of arr are still processed.
		/// </summary>
		public void ClearArr1Key(int face,int[] arr)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					for(int i=0;i<arr.Length;i++)
					{
						KeyWorkingPair k=(KeyWorkingPair)f.allworks[arr[i]];
						if(k!=null)
							foreach(Working w in k.workings)
							{
								OpenGL.glDeleteLists(w.glList,1);
								w.toDel=true;
							}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Marks only the first working under key1 whose secondaryKey equals key2.
		/// </summary>
		public void ClearWork(int face,int key1, int key2)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					KeyWorkingPair k=(KeyWorkingPair)f.allworks[key1];
					if(k==null)
						break;
					foreach(Working w in k.workings)
					{
						if(w.secondaryKey==key2)
						{
							OpenGL.glDeleteLists(w.glList,1);
							w.toDel=true;
							break;
						}
					}
					break;
				}
			}
		}
		/// <summary>
		/// Appends without checking for duplicates, so repeated selection calls leave a working in
		/// selected more than once; the Deselect methods keyed by primary key remove every copy.
		/// </summary>
		public void SelectAll()
		{
			foreach(FaceWorkings f in data.faces)
				foreach(KeyWorkingPair k in f.allworks.Values)
					foreach(Working w in k.workings)
						f.selected.Add(w);
		}
		public void SelectFace(int face)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					foreach(KeyWorkingPair k in f.allworks.Values)
						foreach(Working w in k.workings)
							f.selected.Add(w);
					break;
				}
			}
		}

		public void Select1Key(int face,int key)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					KeyWorkingPair k=(KeyWorkingPair)f.allworks[key];
					if(k==null)
						break;
					foreach(Working w in k.workings)
					{
						f.selected.Add(w);
					}
					break;
				}
			}
		}

		public void SelectArr1Key(int face,int[] arr)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					for(int i=0;i<arr.Length;i++)
					{
						KeyWorkingPair k=(KeyWorkingPair)f.allworks[arr[i]];
						if(k!=null)
							foreach(Working w in k.workings)
								f.selected.Add(w);
					}
					break;
				}
			}
		}

		public void SelectWork(int face,int key1, int key2)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					KeyWorkingPair k=(KeyWorkingPair)f.allworks[key1];
					if(k==null)
						break;
					foreach(Working w in k.workings)
					{
						if(w.secondaryKey==key2)
						{
							f.selected.Add(w);
							break;
						}
					}
					break;
				}
			}
		}

		public void DeselectAll()
		{
			foreach(FaceWorkings f in data.faces)
				f.selected.Clear();
		}
		public void DeselectFace(int face)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					f.selected.Clear();
					break;
				}
			}
		}

		/// <summary>
		/// RemoveAt(i--) makes the loop test the element that slid into slot i. For [a(key 5),
		/// b(key 5), c(key 7)] with key 5, both a and b are removed and c stays.
		/// </summary>
		public void Deselect1Key(int face,int key)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					for(int i=0;i<f.selected.Count;i++)
					{
						Working w=(Working)f.selected[i];
						if(w.primaryKey==key)
							f.selected.RemoveAt(i--);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Scans the whole selection once per key in arr, removing every working with that primary
		/// key.
		/// </summary>
		public void DeselectArr1Key(int face,int[] arr)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					for(int i=0;i<arr.Length;i++)
					{
						for(int j=0;j<f.selected.Count;j++)
						{
							Working w=(Working)f.selected[j];
							if(w.primaryKey==arr[i])
								f.selected.RemoveAt(j--);
						}
					}
					break;
				}
			}
		}
		/// <summary>
		/// Removes only the first match, so a duplicate left by repeated selection stays selected.
		/// </summary>
		public void DeselectWork(int face,int key1, int key2)
		{
			foreach(FaceWorkings f in data.faces)
			{
				if(f.face==face)
				{
					for(int i=0;i<f.selected.Count;i++)
					{
						Working w=(Working)f.selected[i];
						if(w.primaryKey==key1 && w.secondaryKey==key2)
						{
							f.selected.RemoveAt(i--);
							break;
						}
					}
					break;
				}
			}
		}
		/// <summary>
		/// Compiles three passes, so the later ones draw on top. The first fills each face
		/// rectangle, using selectedFaceColor for selectedFace. The second outlines the faces in
		/// panelColor, and the third draws an origin circle of radius originSize at each face's
		/// origin. Face 2 is included only when viewFace2 is set. The origin positions equal the
		/// translations in MakeBaseFace, so both must change together.
		/// </summary>
		public void MakePieceList()
		{
			int segments=(int)(data.originSize*data.curveResolution)<data.minCircleSegments?data.minCircleSegments:(int)Math.Ceiling(data.originSize*data.curveResolution);
			OpenGL.glDeleteLists(pieceList,1);
			pieceList=OpenGL.glGenLists(1);
			OpenGL.glNewList(pieceList,OpenGL.GL_COMPILE);
			
			glColor(selectedFace==1?data.selectedFaceColor:data.deselectedFaceColor);
			drawRect(new RectangleF(0,0,data.larghezza,data.altezza),true);
			glColor(selectedFace==3?data.selectedFaceColor:data.deselectedFaceColor);
			drawRect(new RectangleF(0,-data.facesDistance-data.spessore,data.larghezza,data.spessore),true);
			glColor(selectedFace==4?data.selectedFaceColor:data.deselectedFaceColor);
			drawRect(new RectangleF(data.larghezza+data.facesDistance,0,data.spessore,data.altezza),true);
			glColor(selectedFace==5?data.selectedFaceColor:data.deselectedFaceColor);
			drawRect(new RectangleF(0,data.altezza+data.facesDistance,data.larghezza,data.spessore),true);
			glColor(selectedFace==6?data.selectedFaceColor:data.deselectedFaceColor);
			drawRect(new RectangleF(-data.facesDistance-data.spessore,0,data.spessore,data.altezza),true);
			if(data.viewFace2)
			{
				glColor(selectedFace==2?data.selectedFaceColor:data.deselectedFaceColor);
				drawRect(new RectangleF(0,-data.facesDistance*2-data.spessore-data.altezza,data.larghezza,data.altezza),true);
			}
			
			glColor(data.panelColor);
			drawRect(new RectangleF(0,0,data.larghezza,data.altezza),false);
			drawRect(new RectangleF(0,-data.facesDistance-data.spessore,data.larghezza,data.spessore),false);
			drawRect(new RectangleF(data.larghezza+data.facesDistance,0,data.spessore,data.altezza),false);
			drawRect(new RectangleF(0,data.altezza+data.facesDistance,data.larghezza,data.spessore),false);
			drawRect(new RectangleF(-data.facesDistance-data.spessore,0,data.spessore,data.altezza),false);
			if(data.viewFace2)
			{
				drawRect(new RectangleF(0,-data.facesDistance*2-data.spessore-data.altezza,data.larghezza,data.altezza),false);
			}
			
			glColor(data.originColor);
			drawCircle(new PointF(0,0),data.originSize,segments,false);
			drawCircle(new PointF(0,-data.facesDistance-data.spessore),data.originSize,segments,false);
			drawCircle(new PointF(data.larghezza+data.facesDistance+data.spessore,0),data.originSize,segments,false);
			drawCircle(new PointF(0,data.altezza+data.facesDistance+data.spessore),data.originSize,segments,false);
			drawCircle(new PointF(-data.facesDistance-data.spessore,0),data.originSize,segments,false);
			if(data.viewFace2)
			{
				drawCircle(new PointF(0,-data.facesDistance*2-data.spessore-data.altezza),data.originSize,segments,false);
			}
			OpenGL.glEndList();
		}
		/// <summary>
		/// PushFrame runs before the scale. The view then shrinks to 80%, so a width of 1000
		/// becomes 800 and the picture enlarges.
		/// </summary>
		public void ZoomIn()
		{
			PushFrame();
			Width=Width*0.8;
			Height=Height*0.8;
			Reshape();
		}
		/// <summary>
		/// Also pushes a frame first, then grows the view to 120%, for example from 1000 to 1200.
		/// </summary>
		public void ZoomOut()
		{
			PushFrame();
			Width=Width*1.2;
			Height=Height*1.2;
			Reshape();
		}
		/// <summary>
		/// Takes the background from bkColor but always sets alpha to 1.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			OpenGL.glClearColor(data.bkColor.R/255F,data.bkColor.G/255F,data.bkColor.B/255F,1F);
		}
		/// <summary>
		/// Until MakePieceList has run, only the base drawing and PostDraw happen.
		/// </summary>
		public override void Draw()
		{
			base.Draw();
			if(pieceList==0)
			{
				PostDraw();
				return;
			}
			OpenGL.glCallList(pieceList);
			// A face is drawn only if it has a transform list, is not a hidden face 2, and is
			// flagged isBase.
			foreach(FaceWorkings f in data.faces)
			{
				if(f.glList!=0)
				{
					if(f.face!=2 || data.viewFace2)
					{
						if(f.isBase)
						{
							// Push/pop keeps each face's transform from building up onto the next
							// face.
							OpenGL.glPushMatrix();
							OpenGL.glCallList(f.glList);
							// The passes run in a fixed order: secondaryKey -1, then construction,
							// then rapid, then normal workings by type, then the selection. A
							// later pass draws the same list again, so a working that is both
							// construction and rapid ends up in rapidColor, and selected workings
							// end in modifyColor.
							glColor(data.rfColor);
							foreach(Drilling d in f.drillings)
							{
								if(d.secondaryKey==-1)
									OpenGL.glCallList(d.glList);
							}
							foreach(Insert i in f.insertions)
							{
								if(i.secondaryKey==-1)
									OpenGL.glCallList(i.glList);
							}
							foreach(Setup s in f.setups)
							{
								if(s.secondaryKey==-1)
									OpenGL.glCallList(s.glList);
							}
							foreach(Linear l in f.linears)
							{
								if(l.secondaryKey==-1)
									OpenGL.glCallList(l.glList);
							}
							foreach(Arc h in f.helics)
							{
								if(h.secondaryKey==-1)
									OpenGL.glCallList(h.glList);
							}
							foreach(Saw s in f.saws)
							{
								if(s.secondaryKey==-1)
									OpenGL.glCallList(s.glList);
							}

							glColor(data.constructionColor);
							foreach(Drilling d in f.drillings)
							{
								if(d.construction)
									OpenGL.glCallList(d.glList);
							}
							foreach(Insert i in f.insertions)
							{
								if(i.construction)
									OpenGL.glCallList(i.glList);
							}
							foreach(Setup s in f.setups)
							{
								if(s.construction)
									OpenGL.glCallList(s.glList);
							}
							foreach(Linear l in f.linears)
							{
								if(l.construction)
									OpenGL.glCallList(l.glList);
							}
							foreach(Arc h in f.helics)
							{
								if(h.construction)
									OpenGL.glCallList(h.glList);
							}
							foreach(Saw s in f.saws)
							{
								if(s.construction)
									OpenGL.glCallList(s.glList);
							}
							glColor(data.rapidColor);
							foreach(Drilling d in f.drillings)
							{
								if(d.rapid)
									OpenGL.glCallList(d.glList);
							}
							foreach(Insert i in f.insertions)
							{
								if(i.rapid)
									OpenGL.glCallList(i.glList);
							}
							foreach(Setup s in f.setups)
							{
								if(s.rapid)
									OpenGL.glCallList(s.glList);
							}
							foreach(Linear l in f.linears)
							{
								if(l.rapid)
									OpenGL.glCallList(l.glList);
							}
							foreach(Arc h in f.helics)
							{
								if(h.rapid)
									OpenGL.glCallList(h.glList);
							}
							foreach(Saw s in f.saws)
							{
								if(s.rapid)
									OpenGL.glCallList(s.glList);
							}

							// Only workings with a real secondary key that are neither
							// construction nor rapid get their type colour; linears and arcs share
							// routerColor with setups.
							glColor(data.drillColor);
							foreach(Drilling d in f.drillings)
							{
								if(d.secondaryKey!=-1 && !d.construction && !d.rapid)
									OpenGL.glCallList(d.glList);
							}
							glColor(data.insertColor);
							foreach(Insert i in f.insertions)
							{
								if(i.secondaryKey!=-1 && !i.construction && !i.rapid)
									OpenGL.glCallList(i.glList);
							}
							glColor(data.routerColor);
							foreach(Setup s in f.setups)
							{
								if(s.secondaryKey!=-1 && !s.construction && !s.rapid)
									OpenGL.glCallList(s.glList);
							}
							foreach(Linear l in f.linears)
							{
								if(l.secondaryKey!=-1 && !l.construction && !l.rapid)
									OpenGL.glCallList(l.glList);
							}
							foreach(Arc h in f.helics)
							{
								if(h.secondaryKey!=-1 && !h.construction && !h.rapid)
									OpenGL.glCallList(h.glList);
							}
							glColor(data.sawColor);
							foreach(Saw s in f.saws)
							{
								if(s.secondaryKey!=-1 && !s.construction && !s.rapid)
									OpenGL.glCallList(s.glList);
							}
							glColor(data.modifyColor);
							// Selection is drawn last so its colour wins; workings whose runtime
							// type name is Spline5Axis are skipped.
							foreach(Working w in f.selected)
							{
								if(w.GetType().Name!="Spline5Axis")
									OpenGL.glCallList(w.glList);
								
							}
							OpenGL.glPopMatrix();
						}
					}
				}
			}
			// The rectangle is drawn after every face's matrix has been popped, so its corners are
			// in world coordinates.
			if(data.selRect)
			{
				glColor(Color.White);
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				OpenGL.glVertex2d(data.selRectStart.X,data.selRectStart.Y);
				OpenGL.glVertex2d(data.selRectEnd.X,data.selRectStart.Y);
				OpenGL.glVertex2d(data.selRectEnd.X,data.selRectEnd.Y);
				OpenGL.glVertex2d(data.selRectStart.X,data.selRectEnd.Y);
				OpenGL.glEnd();
			}
			PostDraw();
		}
		/// <summary>
		/// Sizes the view to the unfolded layout plus borderSpace on each side. With face 2 the
		/// layout spans Y from -2*facesDistance-spessore-altezza to altezza+facesDistance+spessore.
		/// That range has height 2*altezza+2*spessore+3*facesDistance and midpoint
		/// -facesDistance/2. X spans -facesDistance-spessore to larghezza+facesDistance+spessore,
		/// with midpoint larghezza/2.
		/// </summary>
		public void ViewPiece()
		{
			if(data.viewFace2)
			{
				Width=data.larghezza+2*data.spessore+2*data.borderSpace+2*data.facesDistance;
				Height=2*data.altezza+2*data.spessore+2*data.borderSpace+3*data.facesDistance;
				SetCamera(data.larghezza/2,-data.facesDistance/2);
			}
			else
			{
				Width=data.larghezza+2*data.spessore+2*data.borderSpace+2*data.facesDistance;
				Height=data.altezza+2*data.spessore+2*data.borderSpace+2*data.facesDistance;
				SetCamera(data.larghezza/2,data.altezza/2);
			}
			PushFrame();
		}
		/// <summary>
		/// Same layout fit as ViewPiece without the borderSpace margins.
		/// </summary>
		public void ViewPieceExt()
		{
			if(data.viewFace2)
			{
				Width=data.larghezza+2*data.spessore+2*data.facesDistance;
				Height=2*data.altezza+2*data.spessore+3*data.facesDistance;
				SetCamera(data.larghezza/2,-data.facesDistance/2);
			}
			else
			{
				Width=data.larghezza+2*data.spessore+2*data.facesDistance;
				Height=data.altezza+2*data.spessore+2*data.facesDistance;
				SetCamera(data.larghezza/2,data.altezza/2);
			}
			PushFrame();
		}
		/// <summary>
		/// Abs lets the corners come in any order; the camera goes to their midpoint.
		/// </summary>
		public void ViewWin(double xi,double yi,double xf, double yf)
		{
			Width=Math.Abs(xf-xi);
			Height=Math.Abs(yf-yi);
			SetCamera(xi+(xf-xi)/2,yi+(yf-yi)/2);
			PushFrame();
		}
		/// <summary>
		/// Calls PopFrame, the counterpart of the PushFrame calls made by the zoom, view and mouse
		/// methods.
		/// </summary>
		public void popView()
		{
			PopFrame();
		}
		/// <summary>
		/// The new corner of the selection rectangle is stored only while a notify handler is
		/// attached.
		/// </summary>
		public override void MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.MouseMove(sender,e);
			if(notify!=null)
			{
				double ox, oy ,oz;
				GL.glGetDoublev(GL_PROJECTION_MATRIX,MxProjection);
				GL.glGetIntegerv(GL_VIEWPORT,MxViewport);
				GL.glGetDoublev(GL_MODELVIEW_MATRIX,MxModelView);
				// Window Y grows downward and the GL viewport grows upward, so Y is flipped. With
				// pxHeight 600, e.Y 0 becomes 600, the top row.
				GL.gluUnProject(e.X,pxHeight-e.Y,0,MxModelView,MxProjection,MxViewport,out ox,out oy,out oz);
				notify(ox,oy,e,0);
				data.selRectEnd=new PointF((float)ox,(float)oy);
			}
		}
		/// <summary>
		/// The base handler runs first, so a zoom-select frame is pushed after it has acted. Any
		/// mode except rotate is reset to none, and the selection rectangle is hidden afterwards
		/// even with no handler attached.
		/// </summary>
		public override void MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			base.MouseUp(sender,e);
			if(MouseMode==MouseModeEnum.MM_ZOOM_SELECT)
				PushFrame();
			if(MouseMode!=MouseModeEnum.MM_ROTATE)
				MouseMode=MouseModeEnum.MM_NONE;
			if(notify!=null)
			{
				double ox, oy ,oz;
				GL.glGetDoublev(GL_PROJECTION_MATRIX,MxProjection);
				GL.glGetIntegerv(GL_VIEWPORT,MxViewport);
				GL.glGetDoublev(GL_MODELVIEW_MATRIX,MxModelView);
				GL.gluUnProject(e.X,pxHeight-e.Y,0,MxModelView,MxProjection,MxViewport,out ox,out oy,out oz);
				notify(ox,oy,e,1);
			}
			data.selRect=false;
		}
		/// <summary>
		/// In select mode the frame is pushed before the base handler runs, and the unprojected
		/// point becomes the selection rectangle's start corner.
		/// </summary>
		public override void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(MouseMode==MouseModeEnum.MM_SELECT)
				PushFrame();
			base.MouseDown(sender,e);
			if(notify!=null)
			{
				double ox, oy ,oz;
				GL.glGetDoublev(GL_PROJECTION_MATRIX,MxProjection);
				GL.glGetIntegerv(GL_VIEWPORT,MxViewport);
				GL.glGetDoublev(GL_MODELVIEW_MATRIX,MxModelView);
				GL.gluUnProject(e.X,pxHeight-e.Y,0,MxModelView,MxProjection,MxViewport,out ox,out oy,out oz);
				notify(ox,oy,e,2);
				data.selRectStart=new PointF((float)ox,(float)oy);
			}
		}
	}
}
