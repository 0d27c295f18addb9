/*
 * Draws a 2D machining profile preview in an OpenGL child control: a piece outline, an optional
 * tenon or mortise, a tool-centre path, a programmed path and any number of standard profiles, all
 * filled and outlined at one shared scale. Callers pass lists of GeomElement lines and arcs
 * through the SetNewProfile overloads. CreaProfilo, or the tenon/mortise overload, turns them into
 * Pezzo, BaseElement, Lavorazione or StandardProfileElement objects and requests a repaint. On
 * each paint the handler makes the context current, resets the orthographic projection, recomputes
 * the scale from the piece size when the piece is stretched, centres the piece and draws the
 * elements in a fixed order. BaseElement splits arcs into short chords, keeps the unscaled
 * vertices and rebuilds scaled ones on each draw, while Pezzo reports its width and height back to
 * the control for the scale calculation. Several values live in the shared Global class and are
 * reset before paths are rebuilt.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Tao.OpenGl;
using Tao.Platform.Windows;
using System.Linq;

namespace RalneVo.ProfilePreview
{
    /// <summary>
    /// Nothing is drawn until the child control's Load handler has set _loaded, and nothing but the
    /// background is drawn while no piece is set, even if paths, a tenon or standard profiles
    /// exist.
    /// </summary>
    public class ProfilePreview : UserControl
    {
        #region CLASS VARIABLES 

        //*** COSTANTI *********************************************************************
        // stringa della versione windows
        // "Microsoft Windows NT 6.1.7600.0" = Windows 7
        private const string WIN_7_EMBD = @"Microsoft Windows NT 6.1.7600.0";
        /// margine viewport finestra in pixel
        private const int MARGINE_VIEWPORT = 30;
        /// fattore di scala
        private const double NO_SCALA = 1.0;
        // tipo di profilo
        private const int GENERIC = 0,
                          PEZZO = 1,
                          TENONE_CAVA = 2,
                          CENTRO_FERSA = 3,
                          PROF_PROG = 4;

        //***********************************************************************************
        private nint _hDC = (nint)0;
        /// <summary>
        /// Static, so every instance shares the base id of the 96 bitmap-font display lists; each
        /// BuildFont call overwrites it with the newest lists.
        /// </summary>
        private static int _fontBase;
        /// <summary>
        /// Refreshed by GL_Resize to the full client size and its width-to-height ratio.
        /// </summary>
        private RectangleF viewportRect;
        internal float viewportAspect;
        // colori usati per plottaggio elemnti profilo
        private Color _backColor; 
        /// <summary>
        /// Default colours for each element kind; the matching public properties also recolour
        /// elements that are already built.
        /// </summary>
        private Color _colorePezzo;
        private Color _coloreCava;
        private Color _coloreTenone;
        private Color _colorePercosoCentro; 
        private Color _colorePercosoProg; 
        // varibili pezzi per visualizzazione profili
        private Pezzo _pz; // profilo iniziale ( contorno pezzo)
        /// <summary>
        /// _ten and _mor are never both set: the tenon/mortise overload of SetNewProfile clears
        /// both and then builds only one.
        /// </summary>
        private BaseElement _ten; // tenone
        private BaseElement _mor; // mortasa
        /// <summary>
        /// One inner list per SetNewProfile(List) call; the outer index is the id
        /// SetProfileHighlight takes, and the GENERIC branch of CreaProfilo always appends to the
        /// last list.
        /// </summary>
        private List<List<StandardProfileElement>> _stdProfiles = new List<List<StandardProfileElement>>(); // profili standard
        private List<Lavorazione> _percorsoCentroFresa = new List<Lavorazione>(); // profilo percorso utensile
        private List<Lavorazione> _percorsoProgrammato = new List<Lavorazione>(); // profilo percorso programmato
        /// <summary>
        /// Multiplies every stored coordinate at draw time; it changes only when a stretched piece
        /// is present during GL_Resize, so otherwise it keeps its last value, initially 1.
        /// </summary>
        private double _scale = NO_SCALA;
        /// <summary>
        /// Becomes true only after the GL contexts and font are set up in ctrOGL_Load; Redraw and
        /// GL_Resize both check it and touch no GL state before that.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Width and height of the last piece built with stretching on; they drive both the scale
        /// and the centring translation in Redraw.
        /// </summary>
        private double _lPan;
        private double _hPan;

        private System.ComponentModel.IContainer components;
        private SimpleOpenGlControl ctrOGL;

        #endregion

        #region PROPERTIES

        // utilizzato per segnalare quale profilo è usato
        public int ID_PEZZO
        {
            // Exposes the profile-type constants that callers pass as IdProfile; GENERIC has no
            // accessor and is reached through SetNewProfile(List).
            get { return PEZZO; }
        }
        public int ID_TENONE_CAVA
        {
            get { return TENONE_CAVA; }
        }
        public int ID_CENTRO_FERSA
        {
            get { return CENTRO_FERSA; }
        }
        public int ID_PROF_PROG
        {
            get { return PROF_PROG; }
        }
        // colori profilo base
        public Color ColorePezzo { get { return _colorePezzo; } set { _colorePezzo = value; if (_pz != null) { _pz.Colore = value; } } }
        /// <summary>
        /// Colour setters update an element that already exists but request no repaint, so the
        /// change shows on the next paint.
        /// </summary>
        public Color ColoreCava { get { return _coloreCava; } set { _coloreCava = value; if (_mor != null) { _mor.Colore = value; } } }
        public Color ColoreTenone { get { return _coloreTenone; } set { _coloreTenone = value; if (_ten != null) { _ten.Colore = value; } } }
        // colori percorsi
        public Color ColorePercorsoCentro { get { return _colorePercosoCentro; } set { _colorePercosoCentro = value; if (_percorsoCentroFresa != null && _percorsoCentroFresa.Count > 0) { foreach (Lavorazione le in _percorsoCentroFresa) { le.Colore = value; } } } }
        /// <summary>
        /// Path colour setters recolour every element of the existing path, which also removes any
        /// highlight set by SetHighlight.
        /// </summary>
        public Color ColorePercorsoProg { get { return _colorePercosoProg; } set { _colorePercosoProg = value; if (_percorsoProgrammato != null && _percorsoProgrammato.Count > 0) { foreach (Lavorazione le in _percorsoProgrammato) { le.Colore = value; } } } }
        // colore di sfondo
        public Color ColoreSfondo
        {
            // Write-only; the new colour goes to glClearColor in the next Redraw, which Invalidate
            // requests.
            set
            {
                _backColor = value;
                ctrOGL.Invalidate();
            }
        }
        /// <summary>
        /// Imposta il diametro dell utensile per evidenziare una circonferenza
        /// </summary>
        public double DiametroUtensile
        {
            // Stored in Global only; no repaint is requested here.
            set
            {
                Global.DiamTool = value;
            }
        }
        public bool VisualizzaIngombroFresa
        {
            set
            {
                // Stored in Global, and a repaint is requested at once.
                Global.ShowFresa = value;
                ctrOGL.Invalidate();
            }
        }
        /// <summary>
        /// Written by Pezzo when it is built with stretching on; read by RiduzioneInScala and by
        /// the centring translation in Redraw.
        /// </summary>
        internal double LPan  // sets larghezza massima per calcolo scala di riduzione del pezzo
        {
            get { return _lPan; }
            set { _lPan = value; }
        }
        internal double HPan    // sets altezza massima per calcolo scala di riduzione del pezzo
        {
            get { return _hPan; }
            set { _hPan = value; }
        }
        #endregion

        #region METHODS
        public ProfilePreview()
        {
            // InitializeComponent must run first so that ctrOGL exists before its window handle is
            // used for the device context that BuildFont later reads glyphs from.
            InitializeComponent();
            // Handle the hdc for the f
            _hDC = User.GetDC(ctrOGL.Handle);

            // Inizializzazione colori dei profili ( come valore di default)
            _backColor = Color.LightGray;
            _coloreCava = Color.Brown;
            _colorePercosoCentro = Color.Blue;
            _colorePercosoProg = Color.Green;
            _colorePezzo = Color.Yellow;
            _coloreTenone = Color.LightYellow;
            // copia della cultura corrente
            CultureInfo p = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            // reimposta la cifra dei decimali nelle strighe di double
            p.NumberFormat.NumberDecimalSeparator = ".";
            // non usare simboli separatori delle migliaia
            p.NumberFormat.NumberGroupSeparator = "";
            // assegna il tutto alla Cultura corrente
            Thread.CurrentThread.CurrentCulture = p;

            // The culture change above affects the whole calling thread, not just this control:
            // doubles formatted or parsed on that thread afterwards use a dot and no grouping. The
            // embedded-OS flag goes into Global because BaseElement.Draw reads it to choose the
            // outline primitive.
            Global.Win_7_Embd = ClassLibraries.Utility.IsEmbeddedOS();

            _loaded = false;
        }

        // determina la scala di riduzione in modo che il pezzo esca in pieno nella finestra di calcolo
        private double RiduzioneInScala(int Width, int Height)
        {
            // The scale is first fitted on the piece's larger side to the window size minus the
            // margin, then lowered in steps of 0.001 until the other side fits too. Example: Width
            // 200, Height 100, _lPan 100, _hPan 80 gives 170/100 = 1.7, but 80 × 1.7 = 136 exceeds
            // 70, so the loop steps down to about 0.875. A window smaller than the margin yields a
            // negative scale, which Redraw's guard skips.
            double Scala = NO_SCALA;

            if (_pz != null)
            {
                // rimpicciolisco solo il pezzo risultante dalla funzione cubica risultante
                // seleziono la dimensione maggiore traq le altezze e larghezze del pezzo
                if (_lPan >= _hPan)
                {
                    Scala = (Width - MARGINE_VIEWPORT) / _lPan;
                }
                else
                {
                    Scala = (Height - MARGINE_VIEWPORT) / _hPan;
                }
                // verifica se la dimensione è maggiore dell'area di disegno  e se è maggiore vado a più piccole scale
                while (_lPan * Scala > Width - MARGINE_VIEWPORT || _hPan * Scala > Height - MARGINE_VIEWPORT)
                {
                    Scala -= 0.001;
                }
            }
            else
            {
                Scala = NO_SCALA;
            }
            return Scala;
        }
        /// <summary>
        /// Makes 96 display lists, one bitmap glyph per ANSI character from code 32 upward, in a
        /// bold face of the given font; _fontBase is the list id of the first glyph. The negative
        /// height asks GDI for character height rather than cell height. A current GL context is
        /// needed, which GL_Init provides by creating the contexts first. The GDI font only has to
        /// be selected while wglUseFontBitmapsA copies the glyphs, so the previous font is restored
        /// and the new one deleted right after.
        /// </summary>
        private static void BuildFont(IntPtr hDC, Font f)
        {
            // Generiamo 96 display lists
            _fontBase = Gl.glGenLists(96);
            // decidiamo uale font utilizzare. Carattere di dimensione "f" grossezza "FW_BOLD" e con nome "f.Name"
            nint font = Gdi.CreateFont(
                   -f.Height,										        // Height Of Font
                   0,									                    // Width Of Font
                   0,									                    // Angle Of Escapement
                   0,									                    // Orientation Angle
                   Gdi.FW_BOLD,							                    // Font Weight
                   false,						                            // Italic
                   false,						                            // Underline
                   false,						                            // Strikeout
                   Gdi.ANSI_CHARSET,						                // Character Set Identifier
                   Gdi.OUT_TT_PRECIS,						                // Output Precision
                   Gdi.CLIP_DEFAULT_PRECIS,					                // Clipping Precision
                   Gdi.ANTIALIASED_QUALITY,					                // Output Quality
                   Gdi.FF_DONTCARE | Gdi.DEFAULT_PITCH,                     // Family And Pitch
                   f.Name										            // Font Name
            );

            // recuperiamo il font system
            nint oldfont = Gdi.SelectObject(hDC, font);

            // Builds 96 character starting at character 32
            Wgl.wglUseFontBitmapsA(hDC, 32, 96, _fontBase);
            // libreriamo il font system
            Gdi.SelectObject(hDC, oldfont);
            // costruirà una lista nuova di visualizzazione
            Gdi.DeleteObject(font);
        }
        /// <summary>
        /// Draws one frame in a fixed order: background, piece, tenon, mortise, tool-centre path,
        /// programmed path, standard profiles, each drawn over the earlier ones. It runs from the
        /// Paint handler, which makes the context current before it and swaps buffers after it.
        /// </summary>
        private void Redraw()
        {
            // Skips drawing before load, when the control is smaller than the margin in either
            // direction, or with a negative scale.
            if (!_loaded || Width < MARGINE_VIEWPORT || Height < MARGINE_VIEWPORT || _scale < 0.0) { return; }
            //pulisce lo schermo con colore di sfondo
            Gl.glClearColor((float)_backColor.R / 255.0f, (float)_backColor.G / 255.0f, (float)_backColor.B / 255.0f, (float)_backColor.A / 255.0f);
            // Only the colour buffer is cleared; GL_Init enables no depth test, so draw order
            // alone decides what shows on top.
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT);
            //impostiamo la dimensione dell OpenGlControl
            ctrOGL.Width = Width;
            ctrOGL.Height = Height;
            //resize della finestra
            GL_Resize(ctrOGL.Width, ctrOGL.Height);

            // Without a piece nothing is drawn, even if paths or profiles are set.
            if (_pz != null)
            {
                // GL_Resize has just reset the modelview matrix to identity, so this translation
                // applies once per frame instead of adding up. The ortho box is centred on the
                // origin and a stretched piece spans 0..lPan×scale by 0..hPan×scale, so shifting
                // by half of each centres it; for example, lPan 100 at scale 1.7 moves everything
                // left by 85.
                Gl.glTranslated(-_lPan * _scale / 2, -_hPan * _scale / 2, 0);

                // Push and pop keep anything the piece's Draw does to the modelview matrix from
                // affecting the elements drawn after it.
                Gl.glPushMatrix();
                _pz.Draw(_scale);
                Gl.glPopMatrix();

                if (_ten != null)
                {
                    _ten.Draw(_scale);
                }
                if (_mor != null)
                {
                    _mor.Draw(_scale);
                }
                if (_percorsoCentroFresa.Count > 0)
                {
                    foreach (Lavorazione l in _percorsoCentroFresa)
                    {
                        l.Draw(_scale);
                    }
                }
                if (_percorsoProgrammato.Count > 0)
                {
                    foreach (Lavorazione l in _percorsoProgrammato)
                    {
                        l.Draw(_scale);
                    }
                }
                if (_stdProfiles.Count > 0)
                {
                    foreach (List<StandardProfileElement> s in _stdProfiles)
                    {
                        foreach (StandardProfileElement e in s)
                        {
                            e.Draw(_scale);
                        }
                    }
                }
                // Writes a line to standard output on every frame that has a piece.
                System.Console.WriteLine (">>>>>>>>>>>>>>> FINE Redraw con pezzo");
            }
                
        }
        /// <summary>
        /// Turns one list of geometric elements into drawable objects of the kind chosen by
        /// IdProfile, then requests a repaint. TENONE_CAVA and unknown ids build nothing here,
        /// since tenon and mortise go through the three-argument SetNewProfile. Reset is only used
        /// for the piece, to say whether it is stretched to fill the window.
        /// </summary>
        private void CreaProfilo(int IdProfile, List<GeomElement> ListElem, bool Reset)
        {
            switch (IdProfile)
            {
                // Profili standard
                case GENERIC:
                    // Needs at least one list in _stdProfiles, which SetNewProfile(List) adds just
                    // before; with an empty outer list the index would be -1. Lines carry only
                    // their end point, while arcs also carry centre, radius and direction, and
                    // each element is given the current piece.
                    foreach (GeomElement g in ListElem)
                    {
                        if (g.Line)
                        {
                            // profilo generico
                            _stdProfiles[_stdProfiles.Count - 1].Add (new StandardProfileElement(g.Line, g.X, g.Y, _pz));
                        }
                        else
                        {
                            _stdProfiles[_stdProfiles.Count - 1].Add(new StandardProfileElement(g.Line, g.X, g.Y, g.XC, g.YC, g.Raggio, g.CW, _pz));
                        }
                    }
                    break;
                // profilo pezzo
                case PEZZO:
                    // The previous piece is replaced; the new one updates the control's LPan/HPan
                    // only when Reset is true, otherwise the old values stay in use for scaling
                    // and centring.
                    _pz = null;
                    _pz = new Pezzo(ColorePezzo, ListElem, Reset, this);
                    break;
                case CENTRO_FERSA:
                    // Global.XLavPrec, YLavPrec and ID are reset and the old path dropped, so
                    // every rebuild starts from the same initial values. The second constructor
                    // argument, true here and false for the programmed path, is what tells the two
                    // path kinds apart.
                    Global.XLavPrec = 0;
                    Global.YLavPrec = 0;
                    Global.ID = -1;
                    _percorsoCentroFresa.Clear();
                    foreach (GeomElement g in ListElem)
                    {
                        if (g.Line)
                        {
                            _percorsoCentroFresa.Add(new Lavorazione(g.Line, true, g.X, g.Y, _pz));
                        }
                        else
                        {
                            _percorsoCentroFresa.Add(new Lavorazione(g.Line, true, g.X, g.Y, g.XC, g.YC, g.Raggio, g.CW, _pz));
                        }
                    }
                    // Colour is assigned after building, so a highlight on the old path does not
                    // carry over.
                    foreach (Lavorazione l in _percorsoCentroFresa)
                    {
                        l.Colore = ColorePercorsoCentro;
                    }
                    break;
                case PROF_PROG:
                    Global.XLavPrec = 0;
                    Global.YLavPrec = 0;
                    Global.ID = -1;
                    _percorsoProgrammato.Clear();
                    foreach (GeomElement g in ListElem)
                    {
                        if (g.Line)
                        {
                            _percorsoProgrammato.Add(new Lavorazione(g.Line, false, g.X, g.Y, _pz));
                        }
                        else
                        {
                            _percorsoProgrammato.Add(new Lavorazione(g.Line, false, g.X, g.Y, g.XC, g.YC, g.Raggio, g.CW, _pz));
                        }
                    }
                    foreach (Lavorazione l in _percorsoProgrammato)
                    {
                        l.Colore = ColorePercorsoProg;
                    }
                    break;
            }
            // Every branch ends with this repaint request, including the ones that build nothing.
            ctrOGL.Invalidate();
        }
        /// <summary>
        /// _loaded is set only after the contexts and font exist, so the GL work in Redraw and
        /// GL_Resize cannot run before that.
        /// </summary>
        private void ctrOGL_Load(object sender, EventArgs e)
        {
            // resize della finestra
            GL_Resize(ctrOGL.Width, ctrOGL.Height);
            // Inizializzazione drivers grafici
            GL_Init();
            // Controllo caricamento 
            _loaded = true;
        }
        /// <summary>
        /// The control is set up with AutoMakeCurrent, AutoFinish and AutoSwapBuffers off, so this
        /// handler does all three steps itself around Redraw; if one is switched on, the control
        /// does that step and the handler skips it.
        /// </summary>
        private void ctrOGL_Paint(object sender, PaintEventArgs e)
        {
            // faccio un controllo se l'autoMakeCurrentIsaffectivamente a FAlse.
            if (!ctrOGL.AutoMakeCurrent)
            {
                // forza l'oggetto ad essere corrente
                ctrOGL.MakeCurrent();
            }
            // creazione del grafico o dell'animazione
            Redraw();
            //  Se AutoFinish è falso, allora chiamo Gl Finish
            if (!ctrOGL.AutoFinish)
            {
                Gl.glFinish();
            }
            //  Quindi, se autoSwapBuffersèfalse, chiamo SwapBuffers.
            if (!ctrOGL.AutoSwapBuffers)
            {
                ctrOGL.SwapBuffers();
            }
        }
        /// <summary>
        /// The contexts must exist before BuildFont, since it creates display lists in the current
        /// context. Polygons are filled on both faces, which the tessellated fill in
        /// BaseElement.Draw depends on.
        /// </summary>
        private void GL_Init()
        {
            // inizializzazione del drivers grafici
            ctrOGL.InitializeContexts();
            // Create our OpenGL font
            BuildFont(_hDC, this.Font);
            Gl.glEnable(Gl.GL_POINT_SMOOTH);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            Gl.glShadeModel(Gl.GL_SMOOTH);
            Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
        }
        /// <summary>
        /// Sets a pixel-for-pixel orthographic projection centred on the origin, so one drawing
        /// unit is one pixel. For example, a 200×100 control maps x to [-100, 100] and y to [-50,
        /// 50]; integer division gives a 201-wide control the same x range. It ends with an
        /// identity modelview, which Redraw relies on before translating.
        /// </summary>
        private void GL_Resize(int Width, int Height)
        {
            if (!_loaded) { return; };
            if (!ctrOGL.AutoMakeCurrent)
            {
                // forza l'oggetto ad essere corrente
                ctrOGL.MakeCurrent();
            };
            //  impostiamo la prospettiva del viewport
            Gl.glViewport(0, 0, Width, Height);
            // aggiorno la scala di disegno
            // solo se il pezzo deve occupare tutta l'area disponibile in finestra
            if (_pz != null && _pz.Res)
            {
                // Recomputed only for a stretched piece; otherwise _scale keeps its previous
                // value.
                _scale = RiduzioneInScala(Width, Height);
            }
            #region Prospettiva standard del viewport
            viewportRect = new RectangleF(0, 0, Width, Height);
            viewportAspect = (float)Width / (float)Height;
            /* passiamo alla modalità di matrice di proiezione */
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            // resettiamo la matrice corrente
            Gl.glLoadIdentity();
            // inseriamo i valori di orto
            Gl.glOrtho(-Width / 2, Width / 2, -Height / 2, Height / 2, -200, 200);
            // selezioniamo la matrice di disegno delle scene
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            // resettiamo la matrice corrente
            Gl.glLoadIdentity();
            #endregion
        }
        /// <summary>
        /// Same as SetNewProfile(int, List) but with Reset true, which only matters for PEZZO: the
        /// piece is moved to the origin and scaled to fill the window.
        /// </summary>
        public void SetNewStretchedProfile(int IdProfile, List<GeomElement> ListElem)
        {
            CreaProfilo(IdProfile, ListElem, true);
        }
        /// <summary>
        /// Each call adds a new standard profile instead of replacing one; its position in
        /// _stdProfiles is the index SetProfileHighlight expects. Global.ID is reset to -1 first.
        /// </summary>
        public void SetNewProfile(List<GeomElement> ListElem)
        {
            Global.ID = -1;
            _stdProfiles.Add(new List<StandardProfileElement>());
            CreaProfilo(GENERIC, ListElem, false);
        }
        /// <summary>
        /// Passing GENERIC here skips the new inner list that the one-argument overload adds.
        /// </summary>
        public void SetNewProfile(int IdProfile, List<GeomElement> ListElem)
        {
            CreaProfilo(IdProfile, ListElem, false);
        }
        /// <summary>
        /// IdProfile is not read. Tenone chooses between tenon and mortise and the other one is
        /// cleared, so only one is shown at a time; it gets its own colour but no piece reference
        /// or stretching.
        /// </summary>
        public void SetNewProfile(int IdProfile, List<GeomElement> ListElem, bool Tenone)
        {
            _ten = null;
            _mor = null;
            if (Tenone)
            {
                _ten = new BaseElement(ColoreTenone, ListElem);

            }
            else
            {
                _mor = new BaseElement(ColoreCava, ListElem);
            }
            ctrOGL.Invalidate();
        }
        /// <summary>
        /// Recolours every element of the chosen path whose Id equals idEntity; other ids change
        /// nothing but still repaint. The colour stays until ResetHighlight, a path colour setter
        /// or a rebuild of that path.
        /// </summary>
        public void SetHighlight(int IdProfile, int idEntity, Color ColoreDiSelezione)
        {
            switch (IdProfile)
            {
                case CENTRO_FERSA:
                    foreach (Lavorazione le in _percorsoCentroFresa)
                    {
                        if (le.Id == idEntity) 
                        { 
                            le.Colore = ColoreDiSelezione;
                        }
                    }
                    break;
                case PROF_PROG:
                    foreach (Lavorazione le in _percorsoProgrammato)
                    {
                        if (le.Id == idEntity)
                        {
                            le.Colore = ColoreDiSelezione;
                        }
                    }
                    break;
            }
            ctrOGL.Invalidate();
        }
        /// <summary>
        /// IdProfile is an index into _stdProfiles here, not a profile-type constant; an index out
        /// of range returns without repainting.
        /// </summary>
        public void SetProfileHighlight(int IdProfile, Color ColoreDiSelezione)
        {
            if (IdProfile < 0 || IdProfile >= _stdProfiles.Count )
            {
                return;
            }
            foreach ( StandardProfileElement e in _stdProfiles[IdProfile])
            {
                e.Colore = ColoreDiSelezione;
            }
            ctrOGL.Invalidate();
        }
        /// <summary>
        /// Restores the path colours; standard profiles get ColorePercorsoCentro. Piece, tenon and
        /// mortise colours are left alone.
        /// </summary>
        public void ResetHighlight()
        {
            foreach (Lavorazione le in _percorsoCentroFresa)
            {
                le.Colore = ColorePercorsoCentro;
            }

            foreach (Lavorazione le in _percorsoProgrammato)
            {
                le.Colore = ColorePercorsoProg;
            }

            foreach ( List<StandardProfileElement> l in _stdProfiles)
            {
                foreach ( StandardProfileElement e in l)
                {
                    e.Colore = ColorePercorsoCentro;
                }
            }

            ctrOGL.Invalidate();
        }
        /// <summary>
        /// Drops every element and resets the shared Global values; after this, Redraw shows only
        /// the background until a new piece is set.
        /// </summary>
        public void ResetProfiles()
        {
            Global.XLavPrec = 0;
            Global.YLavPrec = 0;
            Global.ID = -1;
            _pz = null;
            _ten = null; 
            _mor = null;
            _percorsoCentroFresa.Clear();
            _percorsoProgrammato.Clear();
            _stdProfiles.Clear();
            ctrOGL.Invalidate();
        }
        /// <summary>
        /// Changes only the flag, and no repaint is requested. The new scale applies at the next
        /// GL_Resize, and LPan/HPan keep the values set when the piece was built.
        /// </summary>
        public void SetStretchProfileProperty(bool Value)
        {
            if (_pz != null)
            {
                _pz.Res = Value;
            }
        }
        /// <summary>
        /// The GL contexts are destroyed on each Dispose call, whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // rilascio dei contesti OpenGL
            ctrOGL.DestroyContexts();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The child control fills this control and has automatic make-current, finish and buffer
        /// swap turned off, which ctrOGL_Paint handles itself. The 6-point font set last is the one
        /// GL_Init turns into bitmap glyphs.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrOGL = new SimpleOpenGlControl();
            this.SuspendLayout();
            // 
            // ctrOGL
            // 
            this.ctrOGL.AccumBits = ((byte)(0));
            this.ctrOGL.AutoCheckErrors = true;
            this.ctrOGL.AutoFinish = false;
            this.ctrOGL.AutoMakeCurrent = false;
            this.ctrOGL.AutoSwapBuffers = false;
            this.ctrOGL.BackColor = Color.LightGray;
            this.ctrOGL.ColorBits = ((byte)(16));
            this.ctrOGL.DepthBits = ((byte)(16));
            this.ctrOGL.Dock = DockStyle.Fill;
            this.ctrOGL.Location = new Point(0, 0);
            this.ctrOGL.Margin = new Padding(2);
            this.ctrOGL.Name = "ctrOGL";
            this.ctrOGL.Size = new Size(128, 106);
            this.ctrOGL.StencilBits = ((byte)(0));
            this.ctrOGL.TabIndex = 0;
            this.ctrOGL.Load += new EventHandler(this.ctrOGL_Load);
            this.ctrOGL.Paint += new PaintEventHandler(this.ctrOGL_Paint);
            // 
            // ProfilePreview
            // 
            this.AutoScaleDimensions = new SizeF(5F, 9F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ctrOGL);
            this.DoubleBuffered = true;
            this.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(2);
            this.Name = "ProfilePreview";
            this.Size = new Size(128, 106);
            this.ResumeLayout(false);
        }
        #endregion
    }

    // classe primaria per tutti gli elementi manipolabili
    // profilo iniziale, tenone, mortasa, percorso centrofresa, percorso programmato
    internal class BaseElement
    {
        #region CLASS VARIABLES 

        /// <summary>
        /// Colour used for the filled polygon; the outline is drawn in black.
        /// </summary>
        Color _col;
        /// <summary>
        /// The profile after arcs are split into points, each holding only x and y.
        /// </summary>
        List<GeomElement> _elem;
        Glu.GLUtesselator _tess;
        /// <summary>
        /// Copy of the points scaled for the last Draw, as interleaved x,y pairs.
        /// </summary>
        double[] _vertici;
        /// <summary>
        /// Unscaled x,y pairs; Pezzo may shift them in place to the origin.
        /// </summary>
        double[] _verticiOrig;
        /// <summary>
        /// Holds 0..n-1, one entry per point, so glDrawElements outlines the points in order.
        /// </summary>
        int[] _indici;
        /// <summary>
        /// Each is a {min, max} pair filled by GetBoundingBox.
        /// </summary>
        double[] _verticeXMinMax;
        double[] _verticeYMinMax;
        /// <summary>
        /// End point of the previous element while arcs are split; it starts at 0, so an arc given
        /// first begins at the origin.
        /// </summary>
        double _xPrec;
        double _yPrec;
        #endregion
        #region PROPERTIES

        internal Color Colore { get { return _col; } set { _col = value; } }
        internal List<GeomElement> Elem { get { return _elem; } }
        /// <summary>
        /// Returns the array itself, so callers such as Pezzo can move the original vertices in
        /// place.
        /// </summary>
        internal double[] VerticiOrig { get { return _verticiOrig; } }
        internal double[] Vertici { get { return _vertici; } }
        internal double[] MinMaxX { get { return _verticeXMinMax; } }
        internal double[] MinMaxY { get { return _verticeYMinMax; } }
        internal int[] Indici { get { return _indici; } }

        #endregion
        #region METHODS
        /// <summary>
        /// Points are built first and the vertex arrays second, because InizializzaVertici reads
        /// the Elem property set by the line above.
        /// </summary>
        internal BaseElement(Color Col, List<GeomElement> Elem)
        {
            _col = Col;
            _elem = InizializzaProfilo(Elem);
            InizializzaVertici();
        }
        /// <summary>
        /// Static wrappers so they can be passed as GLU tessellation callbacks; the tessellator
        /// calls Begin and End around each primitive it emits.
        /// </summary>
        private static void Begin(int which)
        {
            Gl.glBegin(which);
        }
        private static void Vertex(double[] vertex)
        {
            Gl.glVertex3dv(vertex);
        }
        private static void End()
        {
            Gl.glEnd();
        }
        /// <summary>
        /// Tessellation errors are ignored.
        /// </summary>
        private static void Error(int errorCode)
        {

        }
        public static void Combine(double[] coordinates, double[] vertexData, float[] weight, double[] dataOut)
        {
            double[] vertex = new double[3];

            vertex[0] = coordinates[0];
            vertex[1] = coordinates[1];
            vertex[2] = coordinates[2];

            dataOut = vertex;
        }
        /// <summary>
        /// Produces a list of points: a line adds its end point, an arc adds the points from
        /// LinearizzaArco. A clockwise arc is passed end first and its points added in reverse, so
        /// in both directions the points run from the previous end point to the arc's end.
        /// </summary>
        private List<GeomElement> InizializzaProfilo(List<GeomElement> Elem)
        {
            List<GeomElement> ltmp = new List<GeomElement>();
            double[] arcPoints;

            foreach (GeomElement e in Elem)
            {
                if (e.Line)
                {
                    ltmp.Add(new GeomElement(e.X, e.Y));
                }
                else
                {
                    if (e.CW)
                    {
                        arcPoints = LinearizzaArco(e.X, e.Y, _xPrec, _yPrec, e.XC, e.YC, e.Raggio);
                        // Steps back by pairs, where i is the x index and i + 1 its y; for
                        // example, 4 points in an array of length 8 give i = 6, 4, 2, 0.
                        for (int i = arcPoints.Length - 2; i >= 0; i = i - 2)
                        {
                            ltmp.Add( new GeomElement( arcPoints[i], arcPoints[i + 1]));
                        }
                    }
                    else
                    {
                        arcPoints = LinearizzaArco(_xPrec, _yPrec, e.X, e.Y, e.XC, e.YC, e.Raggio);
                        for (int i = 0; i < arcPoints.Length; i = i + 2)
                        {
                            ltmp.Add( new GeomElement( arcPoints[i], arcPoints[i + 1]));
                        }
                    }
                }
                // aggiorno il precedente
                _xPrec = e.X;
                _yPrec = e.Y;
            }
            return ltmp;
        }
        /// <summary>
        /// Flattens the points into interleaved x,y pairs; for example, (0,0), (10,0), (10,5) give
        /// _vertici {0,0,10,0,10,5} and _indici {0,1,2}. _verticiOrig is a separate copy, so
        /// scaling in Draw never builds on an earlier scale.
        /// </summary>
        private void InizializzaVertici()
        {
            int idx = 0;
            int indY = 1;

            _indici = new int[_elem.Count];
            for (int i = 0; i < _indici.Length; i++)
            {
                _indici[i] = i;
            }

            _vertici = new double[_indici.Length * 2];
            foreach (GeomElement g in Elem)
            {
                _vertici[idx] = g.X;
                _vertici[indY] = g.Y;
                idx = idx + 2;
                indY = indY + 2;
            }
            _verticiOrig = new double[_vertici.Length];
            for (int i = 0; i < _vertici.Length; i++)
            {
                _verticiOrig[i] = _vertici[i];
            }
        }
        /// <summary>
        /// The angle always grows from the start to the end, so every arc is traced
        /// counterclockwise here; a clockwise arc is passed end first and its points reversed.
        /// </summary>
        private double[] LinearizzaArco(double XStart, double YStart, double XEnd, double YEnd, double XC, double YC, double Raggio)
        {
            // calcolo angolatura iniziale e finale in gradi
            double startAngle = Math.Atan2(YStart - YC, XStart - XC) * (180.0 / Math.PI);
            // Atan2 gives angles in [-180, 180], so DeltaAngle folds negative differences into a
            // counterclockwise sweep. Example: centre (0,0), radius 10, start (10,0), end (0,10)
            // gives start 0°, end 90°, delta 90°; NumeroSegmenti returns 56, so 57 points are
            // spaced evenly from 0 to π/2.
            double endAngle = Math.Atan2(YEnd - YC, XEnd - XC) * (180.0 / Math.PI);
            double[] points;
            double delta = DeltaAngle(startAngle, endAngle);
            double rad = (delta * Math.PI) / 180;
            double cStart = (startAngle * Math.PI) / 180;
            // calcolo il numero di segmenti da dividere
            int numSeg = Math.Max(1, NumeroSegmenti(Raggio, delta));
            // numSeg + 1 points include both ends of the arc.
            points = new double[(numSeg + 1) * 2];

            double angolo;
            // i runs over x indices, so i × 0.5 is the point number k, and the angle is cStart + k
            // × delta / numSeg.
            for (int i = 0; i < (numSeg + 1) * 2; i = i + 2)
            {
                // angolo del punto corrente in radianti
                angolo = cStart +  (i * 0.5f * rad / numSeg);
                // Angles past 2π are brought back by one turn; cos and sin give the same point
                // either way.
                if (angolo > 2*Math.PI)
                {
                    angolo = angolo - 2 * Math.PI;
                }
                points[i] = XC + Math.Cos(angolo) * Raggio;
                points[i + 1] = YC + Math.Sin(angolo) * Raggio;
            }
            return points;
        }
        /// <summary>
        /// Counterclockwise sweep in degrees from Start to End; for example, Start 90 and End -90
        /// give -180, folded to 360 - 90 - 90 = 180. Equal angles give 0, not 360.
        /// </summary>
        double DeltaAngle(double Start, double End)
        {
            double D = End - Start;
            if (D < 0)
            {
                // il valore trovato è <0. nn va bene
                D = 360 - Start + End;
            }
            return D; // se è O il cerchio è chiuso
        }
        int NumeroSegmenti(double Raggio, double Delta)
        {
            // A chord whose middle lies 0.001 inside a circle of radius R spans 2·acos((R -
            // 0.001)/R), so π divided by that acos is the chord count for a full circle, scaled by
            // the sweep's share of 360. For R = 10, acos(0.9999) ≈ 0.014142 gives about 222.1
            // chords per circle, so a 90° sweep gives about 55.5, rounded to 56.
            return (int)Math.Round(Math.PI / Math.Acos((Raggio - 0.001) / Raggio) * Math.Abs(Delta) / 360);
        }
        /// <summary>
        /// Rebuilds _vertici from the unscaled copy each time, so the factor applies once and not
        /// on top of earlier draws.
        /// </summary>
        private void AssegnaCoordinateVertici(double FattoreDiScala)
        {
            _vertici = new double[_verticiOrig.Length];
            for (int i = 0; i < _vertici.Length; i++)
            {
                _vertici[i] = _verticiOrig[i] * FattoreDiScala;
            }
        }
        /// <summary>
        /// Reads Vertici, which holds scaled coordinates after a Draw; Pezzo calls it in its
        /// constructor, when Vertici still equals the unscaled points. With no vertices each pair
        /// keeps its starting MaxValue/MinValue.
        /// </summary>
        internal void GetBoundingBox()
        // degli elementi del pezzo
        {
            _verticeXMinMax = new double[] { double.MaxValue, double.MinValue };
            _verticeYMinMax = new double[] { double.MaxValue, double.MinValue };

            for (int i = 0; i <= Vertici.Length - 1; i = i + 2)
            {
                if (Vertici[i] < _verticeXMinMax[0])
                {
                    _verticeXMinMax[0] = Vertici[i];
                }
                if (Vertici[i] > _verticeXMinMax[1])
                {
                    _verticeXMinMax[1] = Vertici[i];
                }

                if (Vertici[i + 1] < _verticeYMinMax[0])
                {
                    _verticeYMinMax[0] = Vertici[i + 1];
                }
                if (Vertici[i + 1] > _verticeYMinMax[1])
                {
                    _verticeYMinMax[1] = Vertici[i + 1];
                }

            }
        }
        /// <summary>
        /// Draws the element twice: first a filled polygon by GLU tessellation, which splits the
        /// single contour, even a concave one, into primitives emitted through the callbacks; then
        /// a black outline over the same vertices. A new tessellator is created and deleted on
        /// every call.
        /// </summary>
        internal void Draw(double FattoreDiScala)
        {
            AssegnaCoordinateVertici (FattoreDiScala);
            // colore con cui verrà disegnato il poligono
            Gl.glColor3ub(_col.R, _col.G, _col.B);
            // creazione oggetto di tesselazione
            _tess = Glu.gluNewTess();
            // definizione callbacks
            Glu.gluTessCallback(_tess, Glu.GLU_TESS_VERTEX, (Tao.OpenGl.Glu.TessVertexCallback)Gl.glVertex3dv);
            Glu.gluTessCallback(_tess, Glu.GLU_TESS_BEGIN, (Tao.OpenGl.Glu.TessBeginCallback)Begin);
            Glu.gluTessCallback(_tess, Glu.GLU_TESS_END, (Tao.OpenGl.Glu.TessEndCallback)End);
            Glu.gluTessCallback(_tess, Glu.GLU_TESS_ERROR, (Tao.OpenGl.Glu.TessErrorCallback)Error);
            Glu.gluTessCallback(_tess, Glu.GLU_TESS_COMBINE, (Tao.OpenGl.Glu.TessCombineCallback1)Combine);

            /// begin polygon
            Glu.gluTessBeginPolygon(_tess, IntPtr.Zero);

            //begin contour 0
            Glu.gluTessBeginContour(_tess);

            // insert vertising
            for (int i = 0; i < _vertici.Length; i = i + 2)
            {
                // z is 0, and the same array is both the location and the data the vertex callback
                // receives, which glVertex3dv draws.
                double[] p = new double[] { _vertici[i], _vertici[i + 1], 0 };
                Glu.gluTessVertex(_tess, p, p);
            }

            // coordinate contoro esterno
            Glu.gluTessEndContour(_tess);

            /// end polygon
            Glu.gluTessEndPolygon(_tess);

            // delete tess object
            Glu.gluDeleteTess(_tess);

            // Disegno contorno profilo
            Color c = Color.Black;
            // All three components come from black, so the outline is black whatever _col is.
            Gl.glColor3ub(c.R, Color.Black.G, Color.Black.B);
            // definizione tipo di disegno dell'elemento drawn arrays
            Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
            // definizione del tipo di struttura che contiene gli elementi vertice  1 2 doubles per vertex
            Gl.glVertexPointer(2, Gl.GL_DOUBLE, 0, Vertici);
            // draw elements _indici è il numero totale dei vertici che compongono il poligono
            // SU WINDOWS 7 embedded si usa GL_LINE_STRIP, altrimenti GL_LINE_LOOP
            if (Global.Win_7_Embd)
            {
                // LINE_STRIP leaves the last vertex unjoined to the first, while LINE_LOOP closes
                // the outline; the count is the number of indices, one per vertex.
                Gl.glDrawElements(Gl.GL_LINE_STRIP, Indici.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, Indici);
            }
            else
            {
                Gl.glDrawElements(Gl.GL_LINE_LOOP, Indici.GetUpperBound(0) + 1, Gl.GL_UNSIGNED_INT, Indici);
            }
            // Disabled again so later draws in the frame do not pick up this vertex array.
            Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
        } 
        #endregion
    }

    // classe riferita al pezzo intero
    internal class Pezzo : BaseElement
    {
        /// <summary>
        /// Width and height of the piece's unscaled bounding box.
        /// </summary>
        double _l; //larghezza
        double _h; //altezza

        bool _reset; // indica se il pezzo deve essere portato a grandezza max in viewport
        /// <summary>
        /// Owner control, which DimensioniPezzo writes the piece size back to.
        /// </summary>
        ProfilePreview _pp;

        internal double L { get { return _l; } }
        internal double H { get { return _h; } }
        internal bool Res { get { return _reset; } set { _reset = value; } }

        /// <summary>
        /// The base constructor has already built the vertices by the time DimensioniPezzo runs.
        /// </summary>
        internal Pezzo(Color Col, List<GeomElement> Elem, bool Res, ProfilePreview Own)
           : base(Col, Elem)
        {
            _reset = Res;
            _pp = Own;
            DimensioniPezzo();
        }

        /// <summary>
        /// With reset on, the size goes to the owner's LPan/HPan and the original vertices are
        /// moved so the lower-left corner of the box sits at (0,0); for example, x from 20 to 120
        /// becomes 0 to 100, with L = 100. MinMaxX, MinMaxY and Vertici keep the unshifted values
        /// until the next Draw rebuilds Vertici.
        /// </summary>
        private void DimensioniPezzo()
        {
            GetBoundingBox();
            _l = MinMaxX[1] - MinMaxX[0];
            _h = MinMaxY[1] - MinMaxY[0];
            if (_reset)
            {
                _pp.LPan = _l;
                _pp.HPan = _h;
                // trasportiamo l'origine degli elementi nel minimo del pezzo per uniformità con tutti gli altri utenti
                for (int i = 0; i < VerticiOrig.Length; i = i + 2)
                {
                    VerticiOrig[i] = VerticiOrig[i] - MinMaxX[0];
                    VerticiOrig[i + 1] = VerticiOrig[i + 1] - MinMaxY[0];
                }
            }
        }
    }
}
