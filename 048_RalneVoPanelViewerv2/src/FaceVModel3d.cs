using System.Drawing;
using RalneVo.CsGL.OpenGL;
using RalneVo.OpenGLViewport.v2;

namespace RalneVo.PanelViewer.v2
{
	/// <summary>
	/// The small 3D view of the faces page: the panel as a box of its faces (each face the
	/// parallelogram p0, p1, p2 of FaceWorkings), the selected face filled, fictitious faces drawn
	/// as their own planes.
	/// </summary>
	public class FaceVModel3d : Model3D
	{
		private readonly ModelData data;
		private uint pieceList;
		public int selectedFace = -1;

		public FaceVModel3d(ModelData d)
		{
			data = d;
		}

		public override void Initialize()
		{
			base.Initialize();
			OpenGL.glClearColor(data.bkColor.R / 255F, data.bkColor.G / 255F, data.bkColor.B / 255F, 1);
			OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);
			OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
		}

		public override void Draw()
		{
			base.Draw();
			OpenGL.glCallList(pieceList);
			foreach (FaceWorkings f in data.faces)
			{
				if (f.face == selectedFace)
					OpenGL.glCallList(f.gl3dSelList);
				else
					OpenGL.glCallList(f.gl3dList);
			}
		}

		/// <summary>The outline of the panel box, larghezza × altezza × spessore.</summary>
		public void make3DPezzoList()
		{
			if (pieceList != 0)
				OpenGL.glDeleteLists(pieceList, 1);
			pieceList = OpenGL.glGenLists(1);
			OpenGL.glNewList(pieceList, OpenGL.GL_COMPILE);
			glColor(data.panelColor);
			double l = data.larghezza, w = data.altezza, t = data.spessore;
			for (int k = 0; k < 2; k++)
			{
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				OpenGL.glVertex3d(0, 0, k * t);
				OpenGL.glVertex3d(l, 0, k * t);
				OpenGL.glVertex3d(l, w, k * t);
				OpenGL.glVertex3d(0, w, k * t);
				OpenGL.glEnd();
			}
			OpenGL.glBegin(OpenGL.GL_LINES);
			double[,] corners = { { 0, 0 }, { l, 0 }, { l, w }, { 0, w } };
			for (int i = 0; i < 4; i++)
			{
				OpenGL.glVertex3d(corners[i, 0], corners[i, 1], 0);
				OpenGL.glVertex3d(corners[i, 0], corners[i, 1], t);
			}
			OpenGL.glEnd();
			OpenGL.glEndList();
		}

		/// <summary>The lists of every base face.</summary>
		public void makeBaseFacesLists()
		{
			foreach (FaceWorkings f in data.faces)
				if (f.isBase)
					MakeFaceLists(f, data.deselectedFaceColor);
		}

		public void makeFictitiusLists(FaceWorkings face, double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3)
		{
			face.p0[0] = x1; face.p0[1] = y1; face.p0[2] = z1;
			face.p1[0] = x2; face.p1[1] = y2; face.p1[2] = z2;
			face.p2[0] = x3; face.p2[1] = y3; face.p2[2] = z3;
			MakeFaceLists(face, data.fictitiousFace3DColor);
		}

		public void clearFictitiusLists(FaceWorkings face)
		{
			OpenGL.glDeleteLists(face.gl3dList, 1);
			OpenGL.glDeleteLists(face.gl3dSelList, 1);
			face.gl3dList = 0;
			face.gl3dSelList = 0;
		}

		/// <summary>Frames the panel (and the fictitious faces) in the view.</summary>
		public void ViewPiece()
		{
			double l = data.larghezza, w = data.altezza, t = data.spessore;
			ShowExtents(new double[] { 0, l, 0, l, 0, l, 0, l }, new double[] { 0, 0, w, w, 0, 0, w, w }, new double[] { 0, 0, 0, 0, t, t, t, t });
			Recenter();
		}

		private void MakeFaceLists(FaceWorkings f, Color color)
		{
			if (f.gl3dList != 0)
				OpenGL.glDeleteLists(f.gl3dList, 1);
			if (f.gl3dSelList != 0)
				OpenGL.glDeleteLists(f.gl3dSelList, 1);
			f.gl3dList = OpenGL.glGenLists(1);
			OpenGL.glNewList(f.gl3dList, OpenGL.GL_COMPILE);
			glColor(color);
			FacePolygon(f, OpenGL.GL_LINE_LOOP);
			OpenGL.glEndList();
			f.gl3dSelList = OpenGL.glGenLists(1);
			OpenGL.glNewList(f.gl3dSelList, OpenGL.GL_COMPILE);
			glColor(data.selectedFace3DColor);
			FacePolygon(f, OpenGL.GL_POLYGON);
			OpenGL.glEndList();
		}

		private static void FacePolygon(FaceWorkings f, uint mode)
		{
			OpenGL.glBegin(mode);
			OpenGL.glVertex3d(f.p0[0], f.p0[1], f.p0[2]);
			OpenGL.glVertex3d(f.p1[0], f.p1[1], f.p1[2]);
			OpenGL.glVertex3d(f.p1[0] + f.p2[0] - f.p0[0], f.p1[1] + f.p2[1] - f.p0[1], f.p1[2] + f.p2[2] - f.p0[2]);
			OpenGL.glVertex3d(f.p2[0], f.p2[1], f.p2[2]);
			OpenGL.glEnd();
		}

		private static void glColor(Color c)
		{
			OpenGL.glColor4ub(c.R, c.G, c.B, c.A);
		}
	}
}
