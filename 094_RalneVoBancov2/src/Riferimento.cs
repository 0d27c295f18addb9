/*
 * Builds and owns an OpenGL display list that draws a reference marker near the point (X, Y). The
 * constructor stores the placement flags, reserves one list name and compiles it at once through
 * the virtual MakeList. A subclass override therefore already runs during base construction, and
 * it can only rely on base fields, which are all assigned before that call. The base marker is a
 * 12-segment circle moved off the point by one radius, plus a square when InX is set.
 * RiferimentoFittizio draws an L-shaped corner instead.
 */
using System;
using System.Collections.Generic;
using RalneVo.CsGL.OpenGL;
using System.Drawing;

namespace RalneVo.Banco.v2
{
    /// <summary>
    /// Riferimento gestisce un menisco rappresentante la presenza di un riferimento alla posizione da ScriptEditor.
    /// </summary>
    internal class Riferimento
    {
        /// <summary>
        /// Number of vertices in the circle's line loop; each step advances the angle by 2π/12,
        /// i.e. 30 degrees.
        /// </summary>
        protected const int SEGMENTI = 12;
        public double raggio;
        protected double _x;
        protected double _y;
        protected bool _inSpinta;
        protected bool _inX;
        protected bool _dx;
        protected bool _sin;
        protected uint _list;

        /// <summary>
        /// The colour is read only while MakeList compiles the list, so a new Colore shows only
        /// after MakeList is called again.
        /// </summary>
        public Color Colore
        {
            get { return _colore; }
            set { _colore = value; }
        }

        public uint List { get { return _list; } }
        public double X { get { return _x; } }
        public double Y { get { return _y; } }
        public bool InSpinta { get { return _inSpinta; } }
        public bool EnabledRef
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        public bool InX { get { return _inX; } }
        public bool Dx { get { return _dx; } }
        public bool Sin { get { return _sin; } }
        public string FieldName { get { return _fieldName; } }

        protected bool _enabled = true;

        protected Color _colore = Color.Yellow;
        protected string _fieldName="";
        #region Costruttori & Distruttori
        public Riferimento(bool inX, bool dx, bool sin, double x, double y,double raggio,bool inSpinta)
            : this(inX, dx, sin, x, y, raggio, inSpinta, "")
        {
        }

        public Riferimento(bool inX,bool dx,bool sin,double x,double y,double raggio,bool inSpinta,string fieldName)
        {
            _inSpinta = inSpinta;
            _inX = inX;
            _dx = dx;
            _sin = sin;
            _x = x;
            _y = y;
            this.raggio = raggio;
            _fieldName = fieldName;
            // One list name per instance, recompiled in place by every later MakeList call and
            // released by Dispose.
            _list = OpenGL.glGenLists(1);
            MakeList();
        }

        ~Riferimento()
        {
        }

        public void Dispose()
        {
            // Zeroing _list after deletion makes a second Dispose call do nothing.
            if (_list != 0)
            {
                OpenGL.glDeleteLists(_list, 1);
                _list = 0;
            }
        }
        #endregion

        /// <summary>
        /// Crea la display list di questo riferimento.
        /// </summary>
        public virtual void MakeList()
        {
            // The centre moves one radius right for Dx, otherwise left for Sin, and stays put if
            // neither is set; vertically the InSpinta direction flips when InX is set. Example:
            // x=100, y=50, raggio=5, Dx, not InX, InSpinta gives centre (105, 55).
            double centroX = _x;
            double centroY = _y;

            if (_dx)
                centroX += raggio;
            else if (_sin)
                centroX -= raggio;

            if (!_inX)
                if (_inSpinta)
                    centroY += raggio;
                else
                    centroY -= raggio;
            else
                if (_inSpinta)
                    centroY -= raggio;
                else
                    centroY += raggio;

            OpenGL.glNewList(_list, GLEnum.GL_COMPILE);
                GLUtil.glColor(_colore);
                OpenGL.glBegin(GLEnum.GL_LINE_LOOP);
                    // Vertex i lies at angle 2πi/12; with the example above i=0 gives (110, 55)
                    // and i=3 gives (105, 60), all at z = -10.
                    for (int i = 0; i < SEGMENTI; i++)
                    {
                        OpenGL.glVertex3d(Math.Cos((Math.PI * 2.0f * i) / SEGMENTI) * raggio + centroX,
                                  Math.Sin((Math.PI * 2.0f * i) / SEGMENTI) * raggio + centroY,
                                  -10.0f);
                    }
                OpenGL.glEnd();
                if (_inX)
                    GLUtil.glSquare(centroX, centroY, -10, raggio * 2);
            OpenGL.glEndList();
        }
    }

    /// <summary>
    /// Draws two perpendicular arms, each twice the radius long, meeting at (X, Y); Sin and InX are
    /// not read here.
    /// </summary>
    internal class RiferimentoFittizio : Riferimento
    {        
        public RiferimentoFittizio(bool inX, bool dx, bool sin, double x, double y, double raggio, bool inSpinta, string fieldName)
            : base (inX, dx, sin, x, y, raggio, inSpinta, fieldName)
        {
        }

        /// <summary>
        /// Crea la display list di questo riferimento.
        /// </summary>
        public override void MakeList()
        {
            double centroX = _x;
            double centroY = _y;
            // Lo stesso codice , con origine e destinazione invertite.
            double p2X = centroX;
            double p2Y = centroY;

            double p3X = centroX;
            double p3Y = centroY;

            // The horizontal arm goes left when Dx, else right; the vertical arm goes down with
            // InSpinta, else up. Example: x=100, y=50, raggio=5, Dx and InSpinta give the strip
            // (100, 40), (100, 50), (90, 50).
            p2X += (_dx == true ? -raggio * 2 : raggio * 2);
            
            if (_inSpinta)
                p3Y -= raggio * 2;
            else
                p3Y += raggio * 2;

            OpenGL.glNewList(_list, GLEnum.GL_COMPILE);
                GLUtil.glColor(_colore);
                OpenGL.glBegin(GLEnum.GL_LINE_STRIP);
                    OpenGL.glVertex3d(p3X,p3Y,-10);
                    OpenGL.glVertex3d(centroX, centroY, -10);
                    OpenGL.glVertex3d(p2X, p2Y, -10);
                OpenGL.glEnd();
            OpenGL.glEndList();
        }
    }
}
