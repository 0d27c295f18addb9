/*
 * Builds and draws one machining move of a tool path with OpenGL: a line or arc from the previous
 * move's end to this element's end point. The base constructor assigns the next id, then Init
 * takes the start from Global.XLavPrec/YLavPrec, stores unscaled vertices and writes its own end
 * back, so moves must be built in path order. Each Draw rescales the vertices by the view factor
 * and, for a tool move, paints either the swept band and tool circles or a direction arrow with a
 * dashed path; other moves get a solid line.
 */
using System;
using Tao.OpenGl;

namespace RalneVo.ProfilePreview
{
    internal class Lavorazione : GeomElement
    {
        #region FIELDS
        /// <summary>
        /// Tolerance below which a coordinate difference counts as zero when snapping angles to the
        /// axes.
        /// </summary>
        private const double PRECISIONE = 1e-5;
        /// <summary>
        /// Stipple bits 0000111100001111: with factor 1 the line alternates four pixels drawn and
        /// four skipped.
        /// </summary>
        private const int PATTERN = 0x0f0f;
        private double _xStart;
        private double _yStart;
        /// <summary>
        /// Index lists and vertex arrays come in pairs: the Orig arrays hold model coordinates, the
        /// unsuffixed ones the same values multiplied by the current scale, which is what OpenGL
        /// receives.
        /// </summary>
        private int[] _indici;
        private double[] _vertici;
        private double[] _verticiOrig; // unscaled
        private int[] _indiciTess;
        private double[] _verticiTessOrig;
        private double[] _verticiTess;
        private int[] _indiciFreccia;
        private double[] _verticiFrecciaOrig;
        private double[] _verticiFreccia;
        private int[] _indiciFresa;
        private double[] _verticiFresaOrig;
        private double[] _verticiFresa;
        /// <summary>
        /// True for a tool move; selects the tool or dashed drawing in Draw and makes Init record
        /// this id in Global.LastIdFresa.
        /// </summary>
        private bool _fresa;
        double L_SEG = 8; // lunghezza del segmento del tratteggio
        double L_ARW = 8; // lunghezza della freccia
        /// <summary>
        /// Scale of the previous Frecciato call; starting at 1 means L_ARW is only recomputed once
        /// a call passes a scale different from the last one.
        /// </summary>
        double scalaPrec = 1.0;
        #endregion

        #region METHODS
        /// <summary>
        /// Line move: centre and radius are passed as 0, so the base radius becomes the distance
        /// from the origin to the end point, a value the line path never reads.
        /// </summary>
        internal Lavorazione(bool IsLine
                     , bool Fresa
                     , double XFin
                     , double YFin
                     , Pezzo Pz)
            : base(IsLine, XFin, YFin, 0, 0, 0, true)
        {
            _fresa = Fresa;
            Init(IsLine);
        }
        /// <summary>
        /// Arc move; an R of 0 lets the base derive the radius from end point and centre, and Cw
        /// chooses the sweep direction in LinearizzaArco.
        /// </summary>
        internal Lavorazione(bool IsLine
                    , bool Fresa
                    , double XFin
                    , double YFin
                    , double CX
                    , double CY
                    , double R
                    , bool Cw
                    , Pezzo Pz)
            : base(IsLine, XFin, YFin, CX, CY, R, Cw)
        {
            _fresa = Fresa;
            Init(IsLine);
        }
        private void Init(bool Line)
        {
            // Id 0, the first element built after Global.ID was at -1, has no predecessor, so its
            // start equals its end and a line collapses to a single point.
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
                LinearizzaArco(this.Raggio);
            }
            // Must run after the vertices are built, because the next element reads these values
            // as its start point.
            RalneVo.ProfilePreview.Global.XLavPrec = X;
            RalneVo.ProfilePreview.Global.YLavPrec = Y;
            if (_fresa)
            {
                RalneVo.ProfilePreview.Global.LastIdFresa = Id;
            }
        }

        /// <summary>
        /// Rebuilds the scaled arrays from the unscaled ones on every call; arrays still null stay
        /// null. Scale 2 turns (3, 4) into (6, 8).
        /// </summary>
        private void AssegnaCoordinateVertici(double FattoreDiScala)
        {
            if (_verticiOrig != null)
            {
                _vertici = new double[_verticiOrig.Length];
                for (int i = 0; i < _verticiOrig.Length; i++) _vertici[i] = _verticiOrig[i] * FattoreDiScala;
            }
            if (_verticiTessOrig != null)
            {
                _verticiTess = new double[_verticiTessOrig.Length];
                for (int i = 0; i < _verticiTessOrig.Length; i++) _verticiTess[i] = _verticiTessOrig[i] * FattoreDiScala;
            }
        }
        /// <summary>
        /// Builds a full tool circle around this element's end point; the computation matches the
        /// overload below with X, Y as the centre.
        /// </summary>
        private void GeneraFresa(double Scala)
        {
            double angoloInizio = GetAngleWithXpositiveAxes(this.X, this.X + (RalneVo.ProfilePreview.Global.DiamTool) / 2, this.Y, this.Y);
            double verificaAngoloInizio = angoloInizio;
            if (angoloInizio < 0) angoloInizio += 2 * Math.PI;
            if (verificaAngoloInizio < 0) verificaAngoloInizio += 2 * Math.PI;
            double angoloDelta;
            if (angoloInizio > verificaAngoloInizio) angoloDelta = angoloInizio - verificaAngoloInizio;
            else angoloDelta = 2 * Math.PI - (verificaAngoloInizio - angoloInizio);
            int numSegmenti = NumeroSegmenti((RalneVo.ProfilePreview.Global.DiamTool) / 2, angoloDelta * 180 / Math.PI);
            _indiciFresa = new int[numSegmenti + 1];
            for (int i = 0; i < _indiciFresa.Length; i++) _indiciFresa[i] = i;
            _verticiFresaOrig = new double[(numSegmenti + 1) * 2];
            for (int i = 0; i < (numSegmenti + 1) * 2; i += 2)
            {
                double angolo = angoloInizio + (i / 2 * angoloDelta / numSegmenti);
                if (angolo > 2 * Math.PI) angolo -= 2 * Math.PI;
                _verticiFresaOrig[i] = (this.X + Math.Cos(angolo) * (RalneVo.ProfilePreview.Global.DiamTool / 2));
                _verticiFresaOrig[i + 1] = (this.Y + Math.Sin(angolo) * (RalneVo.ProfilePreview.Global.DiamTool / 2));
            }
            _verticiFresa = new double[_verticiFresaOrig.Length];
            for (int i = 0; i < _verticiFresaOrig.Length; i++) _verticiFresa[i] = _verticiFresaOrig[i] * Scala;
        }
        /// <summary>
        /// Builds the tool outline as a closed polygon around (PointX, PointY). The start angle is
        /// that of the +X direction, 0, and the check angle equals it, so the else branch gives a
        /// sweep of 2π. With DiamTool 5 the radius is 2.5, NumeroSegmenti gives round(π /
        /// acos(2.499 / 2.5)) = 111 segments, and the arrays hold 112 points, the last equal to the
        /// first.
        /// </summary>
        private void GeneraFresa(double Scala,double PointX,double PointY)
        {
            double angoloInizio = GetAngleWithXpositiveAxes(PointX, PointX + (RalneVo.ProfilePreview.Global.DiamTool) / 2, PointY, PointY);
            double verificaAngoloInizio = angoloInizio;
            if (angoloInizio < 0) angoloInizio += 2 * Math.PI;
            if (verificaAngoloInizio < 0) verificaAngoloInizio += 2 * Math.PI;
            double angoloDelta;
            if (angoloInizio > verificaAngoloInizio) angoloDelta = angoloInizio - verificaAngoloInizio;
            else angoloDelta = 2 * Math.PI - (verificaAngoloInizio - angoloInizio);
            int numSegmenti = NumeroSegmenti((RalneVo.ProfilePreview.Global.DiamTool) / 2, angoloDelta * 180 / Math.PI);
            _indiciFresa = new int[numSegmenti + 1];
            for (int i = 0; i < _indiciFresa.Length; i++) _indiciFresa[i] = i;
            _verticiFresaOrig = new double[(numSegmenti + 1) * 2];
            for (int i = 0; i < (numSegmenti + 1) * 2; i += 2)
            {
                // i is even, so i / 2 is the exact point number before it is multiplied by the
                // step angle.
                double angolo = angoloInizio + (i / 2 * angoloDelta / numSegmenti);
                if (angolo > 2 * Math.PI) angolo -= 2 * Math.PI;
                _verticiFresaOrig[i] = (PointX + Math.Cos(angolo) * (RalneVo.ProfilePreview.Global.DiamTool / 2));
                _verticiFresaOrig[i + 1] = (PointY + Math.Sin(angolo) * (RalneVo.ProfilePreview.Global.DiamTool / 2));
            }
            _verticiFresa = new double[_verticiFresaOrig.Length];
            for (int i = 0; i < _verticiFresaOrig.Length; i++) _verticiFresa[i] = _verticiFresaOrig[i] * Scala;
        }
        /// <summary>
        /// Turns the arc from the start point to X, Y around XC, YC into a polyline of numSegmenti
        /// + 1 points. Both angles are brought into [0, 2π); the counter-clockwise sweep is end
        /// minus start, wrapped, with equal angles meaning a full turn of 2π. Clockwise arcs get a
        /// negative sweep: start 0 and end π/2 give +π/2 counter-clockwise and -3π/2 clockwise.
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
            // As for counter-clockwise arcs, a clockwise full circle (delta 2π) keeps a full
            // sweep here.
            if (CW) angoloDelta = (angoloFine == angoloInizio) ? -angoloDelta : -(2 * Math.PI - angoloDelta);
            // A rounded count of 0, as for a very short arc, leaves the arrays as they were, null
            // after construction, and the move then draws nothing.
            int numSegmenti = NumeroSegmenti(Raggio, angoloDelta * 180 / Math.PI);
            if (numSegmenti > 0)
            {
                _indici = new int[numSegmenti + 1];
                for (int i = 0; i < _indici.Length; i++) _indici[i] = i;
                _verticiOrig = new double[(numSegmenti + 1) * 2];
                for (int i = 0; i < (numSegmenti + 1) * 2; i += 2)
                {
                    // A negative sweep moves the angle down from the start and may go below zero,
                    // which Cos and Sin accept without wrapping.
                    double angolo = angoloInizio + (i / 2 * angoloDelta / numSegmenti);
                    if (angolo > 2 * Math.PI) angolo -= 2 * Math.PI;
                    _verticiOrig[i] = this.XC + Math.Cos(angolo) * Raggio;
                    _verticiOrig[i + 1] = this.YC + Math.Sin(angolo) * Raggio;
                }
            }
        }
        /// <summary>
        /// Returns the direction of the vector from (xStart, yStart) to (xEnd, yEnd), snapped to 0,
        /// π/2, π or 3π/2 when one component is within PRECISIONE of zero; otherwise Atan2 gives a
        /// value in (-π, π], so callers add 2π to negatives. Coincident points fall through to
        /// 3π/2.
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
        /// Chord count for an arc of Delta degrees whose chords sag at most CHORDAL_ERROR: acos((r
        /// - e) / r) is half the angle one chord may span, so π divided by it is the count for a
        /// full circle, then scaled by |Delta| / 360. Radius 2.5 and a 90 degree arc give
        /// round(111.07 / 4) = 28.
        /// </summary>
        private int NumeroSegmenti(double Raggio, double Delta)
        {
            return (int)(Math.Round(Math.PI / Math.Acos((Raggio - RalneVo.ProfilePreview.Global.CHORDAL_ERROR) / Raggio)
                * Math.Abs(Delta) / 360));
        }
        /// <summary>
        /// Builds the arrowhead triangle and its scaled copy; returns false only when no triangle
        /// has ever been built for this element, since a call matching no case keeps the earlier
        /// one.
        /// </summary>
        private bool Frecciato(double FattoreDiScala)
        {
            _indiciFreccia = new int[] { 0, 1, 2 };
            // L_SEG is 8, so this keeps the arrow 8 units long on screen when zoomed in: scale 2
            // gives 4 model units, while for scales of 1 or below the model length stays 8.
            if (FattoreDiScala!=scalaPrec)
            {
                L_ARW = (L_SEG / FattoreDiScala < 8) ? 8 / FattoreDiScala : 8;
            }
            scalaPrec = FattoreDiScala;
            // For lines the tip sits halfway along the move and the base lies L_ARW behind it,
            // L_ARW wide; horizontal movement is tested before vertical.
            if (this.Line)
            {
                if (this.X > _xStart)
                {
                    _verticiFrecciaOrig = new[] { (this.X - _xStart) / 2 + _xStart,
                        this.Y,
                        (this.X - _xStart) / 2 + _xStart - L_ARW,
                        this.Y - L_ARW / 2,
                        (this.X - _xStart) / 2 + _xStart - L_ARW,
                        this.Y + L_ARW / 2 };
                }
                else if (this.X < _xStart)
                {
                    _verticiFrecciaOrig = new[] { (_xStart - this.X) / 2 + this.X, 
                        this.Y, 
                        (_xStart - this.X) / 2 + this.X + L_ARW, 
                        this.Y - L_ARW / 2, 
                        (_xStart - this.X) / 2 + this.X + L_ARW, 
                        this.Y + L_ARW / 2 };                    
                }
                else if (this.Y > _yStart || this.Id==0)
                {
                    // Also reached by Id 0, whose start equals its end, giving an upward arrow on
                    // the point itself.
                    _verticiFrecciaOrig = new[] { this.X,
                        (this.Y - _yStart) / 2 + _yStart,
                        this.X - L_ARW / 2,
                        (this.Y - _yStart) / 2 + _yStart - L_ARW,
                        this.X + L_ARW / 2,
                        (this.Y - _yStart) / 2 + _yStart - L_ARW };
                }
                else if (this.Y < _yStart || this.Id==0)
                {
                    _verticiFrecciaOrig = new[] { this.X, 
                        (_yStart - this.Y) / 2 + this.Y, 
                        this.X - L_ARW / 2, 
                        (_yStart - this.Y) / 2 + this.Y  + L_ARW, 
                        this.X + L_ARW / 2, 
                        (_yStart - this.Y) / 2 + this.Y + L_ARW }; 
                }
            }
            else
            {
                // For arcs the arrow sits on the start point, pointing up when the end lies above
                // the start and down when below; equal heights with a non-zero id build nothing
                // new.
                if (this.Y > _yStart || this.Id == 0)
                {
                    _verticiFrecciaOrig = new[] { _xStart,
                        _yStart + L_ARW / 2,
                        _xStart - L_ARW / 2,
                        _yStart - L_ARW / 2,
                        _xStart + L_ARW / 2,
                        _yStart - L_ARW / 2 }; 
                }
                else if (this.Y < _yStart || this.Id == 0)
                {
                    _verticiFrecciaOrig = new[] { _xStart, 
                        _yStart-L_ARW / 2, 
                        _xStart - L_ARW / 2, 
                        _yStart + L_ARW / 2, 
                        _xStart + L_ARW / 2, 
                        _yStart + L_ARW / 2 }; 
                }
            }
            if (_verticiFrecciaOrig != null)
            {
                _verticiFreccia = new double[_verticiFrecciaOrig.Length];
                for (int i = 0; i < _verticiFrecciaOrig.Length; i++) _verticiFreccia[i] = _verticiFrecciaOrig[i] * FattoreDiScala;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rescales the vertices for FattoreDiScala and sets the element colour, then draws by
        /// mode: tool shown, tool hidden (arrow plus dashed path), or non-tool move (solid
        /// polyline).
        /// </summary>
        internal void Draw(double FattoreDiScala)
        {
            AssegnaCoordinateVertici(FattoreDiScala);
            Gl.glColor3ub(Colore.R, this.Colore.G, this.Colore.B);
            if (_fresa)
            {
                if (RalneVo.ProfilePreview.Global.ShowFresa)
                {
                    if (this.Line)
                    {
                        // The band is a quad of tool width along the move: offset in Y when X
                        // changes, offset in X for a purely vertical move or a single point.
                        _indiciTess = new int[]{0, 1, 2, 3};
                        if (this.X != _xStart)
                        {
                            _verticiTessOrig = new double[] { _xStart, 
                                _yStart - (RalneVo.ProfilePreview.Global.DiamTool) / 2, 
                                this.X, 
                                this.Y - (RalneVo.ProfilePreview.Global.DiamTool) / 2, 
                                this.X, 
                                this.Y + (RalneVo.ProfilePreview.Global.DiamTool) / 2, 
                                _xStart, 
                                _yStart + (RalneVo.ProfilePreview.Global.DiamTool) / 2 };
                        }
                        else if (this.Y != _yStart || (this.X==_xStart && this.Y==_yStart))
                        {
                            _verticiTessOrig = new double[] { _xStart - (RalneVo.ProfilePreview.Global.DiamTool) / 2, 
                                _yStart, 
                                _xStart + (RalneVo.ProfilePreview.Global.DiamTool) / 2, 
                                _yStart, 
                                this.X + (RalneVo.ProfilePreview.Global.DiamTool) / 2, 
                                this.Y, 
                                this.X - (RalneVo.ProfilePreview.Global.DiamTool) / 2, 
                                this.Y };
                        }
                        // This second call is needed because the band vertices were only just
                        // built; the call at the top of Draw scaled the band from the previous
                        // draw or skipped it.
                        AssegnaCoordinateVertici(FattoreDiScala);
                        Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                        Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _verticiTess);
                        Gl.glDrawElements(Gl.GL_POLYGON, _indiciTess.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indiciTess);
                        Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                        // Tool circles at the unscaled start and end of the line; GeneraFresa
                        // takes model coordinates and scales them itself.
                        GeneraFresa(FattoreDiScala, _verticiOrig[0], _verticiOrig[1]);
                        Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                        Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _verticiFresa);
                        Gl.glDrawElements(Gl.GL_POLYGON, _indiciFresa.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indiciFresa);
                        Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                        GeneraFresa(FattoreDiScala, _verticiOrig[2], _verticiOrig[3]);
                        Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                        Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _verticiFresa);
                        Gl.glDrawElements(Gl.GL_POLYGON, _indiciFresa.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indiciFresa);
                        Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                        // Returning here skips the arrow and dashed path for lines while the tool
                        // is shown.
                        return;
                    }
                    else
                    {
                        // For arcs a tool circle is drawn at each polyline point, so a 28-segment
                        // arc draws 29 circles.
                        if (_verticiOrig != null)
                        {
                            for (int i = 0; i < _verticiOrig.Length; i+=2)
                            {
                                GeneraFresa(FattoreDiScala, _verticiOrig[i], _verticiOrig[i+1]);
                                Gl.glColor3ub(Colore.R, this.Colore.G, this.Colore.B);
                                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                                Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _verticiFresa);
                                Gl.glDrawElements(Gl.GL_POLYGON, _indiciFresa.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indiciFresa);
                                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                            }
                        }
                    }
                }
                else
                {
                    // Arrows go only on lines after the first element and on the arc whose id is
                    // 1.
                    if (((this.Line && Id!=0) || (!this.Line && Id==1) ))
                    {
                        if (Frecciato(FattoreDiScala))
                        {
                            Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                            Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _verticiFreccia);
                            Gl.glDrawElements(Gl.GL_POLYGON, _indiciFreccia.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indiciFreccia);
                            Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                        }
                    }
                    // When this flag is set, dashes are drawn by hand with GL_LINES instead of
                    // line stippling.
                    if (RalneVo.ProfilePreview.Global.Win_7_Embd)
                    {
                        Gl.glBegin(Gl.GL_LINES);
                        // With more than three points, draws the chord from each point whose
                        // number is a multiple of three to the next point, so one chord in three
                        // is visible.
                        if (_vertici!=null && _vertici.Length>6)
                        {
                            for (int i = 0; i + 3 < _vertici.Length; i+=6)
                            {
                                Gl.glVertex2d(_vertici[i], _vertici[i + 1]);
                                Gl.glVertex2d(_vertici[i + 2], _vertici[i + 3]);
                            }
                        }
                        else if (_vertici != null)
                        {
                            // Lines and arcs of at most three points: w is the scaled length
                            // divided by L_SEG, rounded, and each even j draws one dash of L_SEG
                            // from the scaled start; a horizontal length of 40 gives w 5 and
                            // dashes 0-8, 16-24 and 32-40.
                            int w=0;
                            if (this.X > _xStart)
                            {
                                w += (int)(Math.Round(Math.Abs((_vertici[2] - _vertici[0]) / L_SEG)));
                                for (int j = 0; j < w; j += 2)
                                {
                                    Gl.glVertex2d(_vertici[0] + j * L_SEG, _vertici[1]);
                                    Gl.glVertex2d(_vertici[0] + (j + 1) * L_SEG, _vertici[3]);
                                }
                            }
                            else if (this.X < _xStart)
                            {
                                w += (int)(Math.Round(Math.Abs((_vertici[2] - _vertici[0]) / L_SEG)));
                                for (int j = 0; j < w; j += 2)
                                {
                                    Gl.glVertex2d(_vertici[0] - j * L_SEG, _vertici[1]);
                                    Gl.glVertex2d(_vertici[0] - (j + 1) * L_SEG, _vertici[3]);
                                }
                            }
                            else if (this.Y > _yStart)
                            {
                                w += (int)(Math.Round(Math.Abs((_vertici[3] - _vertici[1]) / L_SEG)));
                                for (int j = 0; j < w; j += 2)
                                {
                                    Gl.glVertex2d(_vertici[0], _vertici[1] + j * L_SEG);
                                    Gl.glVertex2d(_vertici[2], _vertici[1] + (j + 1) * L_SEG);
                                }
                            }
                            else if (this.Y < _yStart)
                            {
                                w += (int)(Math.Round(Math.Abs((_vertici[3] - _vertici[1]) / L_SEG))) + 1;
                                for (int j = 0; j < w; j += 2)
                                {
                                    Gl.glVertex2d(_vertici[0], _vertici[1] - j * L_SEG);
                                    Gl.glVertex2d(_vertici[2], _vertici[1] - (j + 1) * L_SEG);
                                }
                            }
                        }
                        Gl.glEnd();
                        
                        return;                            
                    }
                    else
                    {
                        // Stippled strip of the scaled polyline; stippling is switched off
                        // afterwards so later drawing is solid.
                        if (_vertici != null)
                        {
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
            }
            else
            {
                // Non-tool moves: solid polyline of the scaled points; an arc that produced no
                // points draws nothing.
                if (_vertici != null)
                {
                    Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                    Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, _vertici);
                    Gl.glDrawElements(Gl.GL_LINE_STRIP, _indici.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, _indici);
                    Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                }
            }
        }
        #endregion
    }
}
