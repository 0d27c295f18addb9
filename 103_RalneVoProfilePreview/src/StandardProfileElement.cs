/*
 * Builds and draws one segment of a profile outline with OpenGL, a line or an arc from the
 * previous element's end point to its own. Init reads the start from Global.XLavPrec/YLavPrec and
 * writes its end back, so segments must be built in outline order and share that position with any
 * other element type built in between. Draw scales the unscaled polyline by the view factor each
 * call and draws it as one line strip, solid or stippled.
 */
using System;
using Tao.OpenGl;

namespace RalneVo.ProfilePreview
{
    internal class StandardProfileElement : GeomElement
    {
        #region FIELDS
        private const double PRECISIONE = 1e-5;
        private const int PATTERN = 0x0f0f;
        private double _xStart;
        private double _yStart;
        private int[] _indici;
        private double[] _vertici;
        private double[] _verticiOrig; // unscaled
        /// <summary>
        /// Selects the stippled strip in Draw; false gives a solid strip.
        /// </summary>
        private bool _tratteggiato;
        #endregion

        #region METHODS
        /// <summary>
        /// Line segment without centre or radius; the id from the base constructor decides in Init
        /// whether the start comes from the previous element.
        /// </summary>
        internal StandardProfileElement(bool IsLine
                     , double XFin
                     , double YFin
                     , Pezzo Pz)
            : base(IsLine, XFin, YFin, 0, 0, 0, true)
        {
            Init(IsLine);
        }
        internal StandardProfileElement(bool IsLine
                     , double XFin
                     , double YFin
                     , double CX
                     , double CY
                     , double R
                     , bool Cw
                     , Pezzo Pz)
            : base(IsLine, XFin, YFin, CX, CY, R, Cw)
        {
            Init(IsLine);
        }
        private void Init(bool Line)
        {
            // Id 0 has no predecessor, so its start is its own end and a line becomes a single
            // point.
            if (Id > 0)
            {
                _xStart = RalneVo.ProfilePreview.Global.XLavPrec;
                _yStart = RalneVo.ProfilePreview.Global.YLavPrec;
            }
            else
            {
                _xStart = X;
                _yStart = Y;
            }
            if (Line)
            {
                _indici = new[] { 0, 1 };
                _verticiOrig = new[] { _xStart, _yStart, X, Y };
            }
            else
            {
                LinearizzaArco(Raggio);
            }
            RalneVo.ProfilePreview.Global.XLavPrec = X;
            RalneVo.ProfilePreview.Global.YLavPrec = Y;
        }
        /// <summary>
        /// When the computed segment count is 0, no vertices are made and the element draws
        /// nothing.
        /// </summary>
        private void LinearizzaArco(double Raggio)
        {
            double angoloInizio = GetAngleWithXpositiveAxes(this.XC, _xStart, this.YC, _yStart);
            double angoloFine = GetAngleWithXpositiveAxes(this.XC, X, this.YC, Y);
            if (angoloInizio < 0) angoloInizio += 2 * Math.PI;
            if (angoloFine < 0) angoloFine += 2 * Math.PI;
            double angoloDelta;
            if (angoloFine > angoloInizio) angoloDelta = angoloFine - angoloInizio;
            else angoloDelta = 2 * Math.PI - (angoloInizio - angoloFine);
            // A clockwise arc with equal start and end angles keeps +2π here and is traced
            // counter-clockwise as a full circle; any other clockwise arc turns negative, so start
            // 0 and end π/2 become -3π/2.
            if (CW && angoloDelta != 2 * Math.PI) angoloDelta = -(2 * Math.PI - angoloDelta);
            int numSegmenti = NumeroSegmenti(Raggio, angoloDelta * 180 / Math.PI);
            if (numSegmenti > 0)
            {
                _indici = new int[numSegmenti + 1];
                for (int i = 0; i < _indici.Length; i++) _indici[i] = i;
                _verticiOrig = new double[(numSegmenti + 1) * 2];
                for (int i = 0; i < (numSegmenti + 1) * 2; i += 2)
                {
                    double angolo = angoloInizio + (i / 2 * angoloDelta / numSegmenti);
                    if (angolo > 2 * Math.PI) angolo -= 2 * Math.PI;
                    _verticiOrig[i] = this.XC + Math.Cos(angolo) * Raggio;
                    _verticiOrig[i + 1] = this.YC + Math.Sin(angolo) * Raggio;
                }
            }
        }
        /// <summary>
        /// Snaps to an axis when a component is within PRECISIONE of zero; coincident points give
        /// 3π/2 and Atan2 results may be negative.
        /// </summary>
        private double GetAngleWithXpositiveAxes(double xStart, double xEnd, double yStart, double yEnd)
        {
            if (Math.Abs(xEnd - xStart) > PRECISIONE)
            {
                return (Math.Abs(yEnd - yStart) > PRECISIONE) ? Math.Atan2(yEnd - yStart, xEnd - xStart) :
                    (xEnd > xStart) ? 0 : Math.PI;
            }
            return (yEnd > yStart) ? Math.PI / 2 : 3 * Math.PI / 2;
        }
        /// <summary>
        /// Chord count keeping the sag within CHORDAL_ERROR; a full circle of radius 2.5 gives 111
        /// chords.
        /// </summary>
        private int NumeroSegmenti(double Raggio, double Delta)
        {
            return (int)(Math.Round(Math.PI / Math.Acos((Raggio - RalneVo.ProfilePreview.Global.CHORDAL_ERROR) / Raggio)
                * Math.Abs(Delta) / 360));
        }

        /// <summary>
        /// Only the polyline is rescaled; a null unscaled array from an arc of zero segments leaves
        /// _vertici null too.
        /// </summary>
        private void AssegnaCoordinateVertici(double FattoreDiScala)
        {
            if (_verticiOrig != null)
            {
                _vertici = new double[_verticiOrig.Length];
                for (int i = 0; i < _verticiOrig.Length; i++) _vertici[i] = _verticiOrig[i] * FattoreDiScala;
            }
        }
        /// <summary>
        /// Colore should be set before drawing; the default Color has zero red, green and blue and
        /// draws black, since only those three channels are passed.
        /// </summary>
        internal void Draw(double FattoreDiScala)
        {
            AssegnaCoordinateVertici(FattoreDiScala);
            Gl.glColor3ub(Colore.R, this.Colore.G, this.Colore.B);
            if (!_tratteggiato)
            {
                if (_vertici != null)
                {
                    Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                    Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _vertici);
                    Gl.glDrawElements(Gl.GL_LINE_STRIP, _indici.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indici);
                    Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                }
            }
            else
            {
                if (_vertici != null)
                {
                    // Pattern 0x0f0f with factor 1 alternates four drawn and four skipped pixels;
                    // stippling is disabled after the strip.
                    Gl.glEnable(Gl.GL_LINE_STIPPLE);
                    Gl.glLineStipple(1, PATTERN);
                    Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                    Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _vertici);
                    Gl.glDrawElements(Gl.GL_LINE_STRIP, _indici.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indici);
                    Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                    Gl.glDisable(Gl.GL_LINE_STIPPLE);
                }
            }
        }
        #endregion
    }
}
