using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RalneVo.CsGL.OpenGL;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;

namespace RalneVo.Banco.v2
{
    /// <summary>
    /// The 2D bench view: the rails with their pods and the router table (Piano) of the machine,
    /// built from the bench data (BenchData.xml) and the machine's fields (TecParameter.xml), drawn
    /// through OpenGL display lists. Bench positions are read and written in the bench layout file
    /// format that BenchPosition.LoadBench reads.
    /// </summary>
    public class Banco : OpenGLControl
    {
        /// <summary>A pod type the user can drop on the bench: its parameters, list index, name and type number.</summary>
        public class VentosaDaD
        {
            public PodParameters vent;
            public int listIndex;
            public string nome;
            public int type;

            public VentosaDaD(PodParameters vent, int listIndex, string nome, int type)
            {
                this.vent = vent;
                this.listIndex = listIndex;
                this.nome = nome;
                this.type = type;
            }
        }

        public delegate void OnLoadFileVentEventHandler();
        public delegate void OnModifiedEventHandler();
        public delegate void OnAddProgramEventHandler(string fileName, double xRif, double yRif, double L, double H, List<string> fieldNames);
        public delegate void OnDisabledWorksChangedEventHandler(List<int> disabledWorks);
        public delegate void OnSequencedWscWorksChangedEventHandler(List<int> sequenceWscWorks);
        public delegate void OnDinamicBenchPositioningEventHandler(int nRail, BenchPosition actualPos, ref bool calculated, ref BenchPosition newPos);
        public delegate void OnDinamicBenchCheckCupsCollisionEventHandler(int nRail, BenchPosition actualPos, ref bool collision);
        public delegate void OnSelChangeSequenceEventHandler(int nProg);

        public event OnLoadFileVentEventHandler OnLoadFileVent;
        public event OnModifiedEventHandler OnModified;
        public event OnAddProgramEventHandler OnAddProgram;
        public event OnDinamicBenchPositioningEventHandler OnDinamicBenchPositioning;
        public event OnDinamicBenchCheckCupsCollisionEventHandler OnDinamicBenchCheckCupsCollision;
        public event OnSelChangeSequenceEventHandler SelectionSequenceChange;

        public static TecParameter _parTech = new TecParameter();

        public BancoMod mod = new BancoMod();
        public Hashtable ventTypeHash = new Hashtable();
        public int fieldType;
        public bool Loaded, DinamicPositioning, MemorizeWork, ViewVentose = true, ViewProgramsList, ViewSequence;
        public bool Disabled, DisableSequence, DisableDisplayList, EnabledTurnbuckleHookupToProfile, ViewPanelTexture;

        private bool _modified;
        private bool _viewGridLeft = true, _viewGridRight = true;

        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                if (value && OnModified != null)
                    OnModified();
            }
        }

        public int RailsCount
        {
            get { return mod.traverse.Count; }
        }

        public bool ViewRouterGridTableLeft
        {
            get { return mod.piano != null ? mod.piano.ViewRouterGridTableLeft : _viewGridLeft; }
            set { _viewGridLeft = value; if (mod.piano != null) mod.piano.ViewRouterGridTableLeft = value; }
        }

        public bool ViewRouterGridTableRight
        {
            get { return mod.piano != null ? mod.piano.ViewRouterGridTableRight : _viewGridRight; }
            set { _viewGridRight = value; if (mod.piano != null) mod.piano.ViewRouterGridTableRight = value; }
        }

        /// <summary>Reads the bench data and the machine parameters of the installation and builds the bench.</summary>
        public void Init()
        {
            BenchData benchData = new BenchData();
            benchData.Load();
            TecParameter parTech = new TecParameter();
            parTech.Load();
            Init(benchData, parTech);
        }

        /// <summary>Builds the bench from the given bench data and machine parameters (BancoMod.Build).</summary>
        public void Init(BenchData benchData, TecParameter parTech)
        {
            GrabContext();
            mod.Build(this, benchData, parTech, _viewGridLeft, _viewGridRight);
            ventTypeHash = mod.ventTypeHash;
            Loaded = true;
            ZoomAll();
        }

        /// <summary>Where the view's own settings are kept (current user).</summary>
        public const string REGISTRY_KEY = "Software\\RalneVo\\Banco.v2";

        /// <summary>Reads which tabs and grids the view shows, as SaveSettings left them.</summary>
        public void LoadSettings()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REGISTRY_KEY))
            {
                ViewVentose = RegistryAPI.ReadRegBool(key, "ViewVentose", ViewVentose);
                ViewProgramsList = RegistryAPI.ReadRegBool(key, "ViewProgramsList", ViewProgramsList);
                ViewSequence = RegistryAPI.ReadRegBool(key, "ViewSequence", ViewSequence);
                ViewRouterGridTableLeft = RegistryAPI.ReadRegBool(key, "ViewRouterGridTableLeft", ViewRouterGridTableLeft);
                ViewRouterGridTableRight = RegistryAPI.ReadRegBool(key, "ViewRouterGridTableRight", ViewRouterGridTableRight);
            }
        }

        public void SaveSettings()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REGISTRY_KEY))
            {
                RegistryAPI.WriteRegBool(key, "ViewVentose", ViewVentose);
                RegistryAPI.WriteRegBool(key, "ViewProgramsList", ViewProgramsList);
                RegistryAPI.WriteRegBool(key, "ViewSequence", ViewSequence);
                RegistryAPI.WriteRegBool(key, "ViewRouterGridTableLeft", ViewRouterGridTableLeft);
                RegistryAPI.WriteRegBool(key, "ViewRouterGridTableRight", ViewRouterGridTableRight);
            }
        }

        /// <summary>Turns the pod under the context menu (mod.ventContext); see BancoMod.RuotaVentosa.</summary>
        public bool RotateVentosa(double angle)
        {
            if (!mod.RuotaVentosa(mod.ventContext, angle))
                return false;
            Modified = true;
            Refresh();
            return true;
        }

        /// <summary>Turns the base of the pod under the context menu; see BancoMod.RuotaBase.</summary>
        public bool RotateBase(double angle)
        {
            if (!mod.RuotaBase(mod.ventContext, angle))
                return false;
            Modified = true;
            Refresh();
            return true;
        }

        /// <summary>The rails and pods as they stand now.</summary>
        public BenchPosition GetBench()
        {
            BenchPosition pos = new BenchPosition();
            mod.FillBenchPos(pos);
            return pos;
        }

        public void FillBenchPos(ref BenchPosition benchPos)
        {
            mod.FillBenchPos(benchPos);
        }

        public bool SetBench(BenchPosition tsp, bool clearPiece)
        {
            GrabContext();
            if (!mod.SetBench(tsp, clearPiece))
                return false;
            Modified = true;
            return true;
        }

        public bool LoadBench(string fileName, bool clearPiece)
        {
            BenchPosition pos = new BenchPosition();
            if (!pos.LoadBench(fileName, ref pos) || !SetBench(pos, clearPiece))
                return false;
            Modified = false;
            if (OnLoadFileVent != null)
                OnLoadFileVent();
            return true;
        }

        public bool SaveBench(string fileName)
        {
            if (!mod.SaveBench(fileName))
                return false;
            Modified = false;
            return true;
        }

        /// <summary>Shows the table of rail and pod positions.</summary>
        public void ShowTabVent()
        {
            int maxVent = 0;
            foreach (Traversa trav in mod.traverse)
                maxVent = Math.Max(maxVent, trav.ventose.Count);
            using (TabPosVent tab = new TabPosVent())
            {
                tab.init(mod.traverse, maxVent, new PrinefenLanguage());
                tab.ShowDialog(this);
            }
        }

        /// <summary>The field stops a reference can be switched off by (ReferenceAbilitation): field name, enabled.</summary>
        public readonly Dictionary<string, bool> riferimentiAbilitati = new Dictionary<string, bool>();

        public void ReferenceAbilitation(string refToRemoved, bool enabled)
        {
            riferimentiAbilitati[refToRemoved] = enabled;
            Refresh();
        }

        /// <summary>The bench position last sent to the machine's display (none is attached here).</summary>
        public BenchPosition quoteDisplay;

        public void SendQuoteToDisplay()
        {
            quoteDisplay = GetBench();
        }

        public void SendQuoteToDisplay(BenchPosition benchPosition)
        {
            quoteDisplay = benchPosition;
        }

        /// <summary>
        /// The working sequence of the programs on the bench, one row a work: side, operation code,
        /// program number, sequence at its five levels, tag and name; disabled marks the rows the
        /// host disabled (CompileSequenceGrid).
        /// </summary>
        public readonly DataTable Sequence = NewSequenceTable();
        public readonly List<string> ProgramsList = new List<string>();

        public static DataTable NewSequenceTable()
        {
            DataTable t = new DataTable("Sequence");
            t.Columns.Add("side", typeof(short));
            t.Columns.Add("codeOp", typeof(int));
            t.Columns.Add("nProg", typeof(int));
            foreach (string c in new string[] { "seq", "seq1", "seq2", "seq3", "seq4", "tag" })
                t.Columns.Add(c, typeof(int));
            t.Columns.Add("name", typeof(string));
            t.Columns.Add("disabled", typeof(bool));
            return t;
        }

        public void NewSequence(int p)
        {
            Sequence.Rows.Clear();
            mod.SelectedSequenceProg = p;
        }

        public void AddSequenceRow(short side, int codeOp, int nProg, int seq, int seq1, int seq2, int seq3, int seq4, int tag, string name)
        {
            Sequence.Rows.Add(side, codeOp, nProg, seq, seq1, seq2, seq3, seq4, tag, name, false);
        }

        /// <summary>Marks as disabled the rows whose tag the host lists, then shows the sequence.</summary>
        public void CompileSequenceGrid(int index, List<int> disWorks)
        {
            foreach (DataRow r in Sequence.Rows)
                r["disabled"] = disWorks != null && disWorks.Contains((int)r["tag"]);
            ViewSequence = !DisableSequence;
            mod.SelectedSequenceProg = index;
        }

        /// <summary>Shows the sequence already added.</summary>
        public void LoadSequence()
        {
            ViewSequence = !DisableSequence && Sequence.Rows.Count > 0;
        }

        public void ClearSequence()
        {
            Sequence.Rows.Clear();
        }

        public void ClearProgramsList()
        {
            ProgramsList.Clear();
            mod.pezzi.Clear();
            mod.nomiPezzi.Clear();
        }

        // the part of the bench in view: centre and size, and the views before (ZoomPrec)
        private double _cx, _cy, _w, _h;
        private readonly Stack<double[]> _zoomStack = new Stack<double[]>();
        private bool _zoomFinestra, _pan;
        private System.Drawing.Point _mouseDown;

        /// <summary>The part of the bench in view: centre X, centre Y, width and height.</summary>
        public double[] Vista
        {
            get { return new double[] { _cx, _cy, _w, _h }; }
        }

        /// <summary>Frames the whole bench: the M stop's X and the bench's Y size.</summary>
        public void ZoomAll()
        {
            PushZoom();
            double x = _parTech.ParMachine.Length > 0 ? _parTech.ParMachine[0].Fields[0].MField.OffSetX : 0;
            double y = mod.benchData != null ? mod.benchData.GlobalBenchParameters.yBenchSize : 0;
            foreach (Traversa trav in mod.traverse)
            {
                x = Math.Max(x, trav.Posizione + trav.ingombroX());
                y = Math.Max(y, trav.parametri.Height);
            }
            _cx = x / 2;
            _cy = BancoMod.direzione * y / 2;
            _w = x * 1.1;
            _h = y * 1.1;
            Refresh();
        }

        public void ZoomIn()
        {
            PushZoom();
            _w /= 2;
            _h /= 2;
            Refresh();
        }

        public void ZoomOut()
        {
            PushZoom();
            _w *= 2;
            _h *= 2;
            Refresh();
        }

        public void ZoomPrec()
        {
            if (_zoomStack.Count == 0)
                return;
            double[] v = _zoomStack.Pop();
            _cx = v[0]; _cy = v[1]; _w = v[2]; _h = v[3];
            Refresh();
        }

        /// <summary>The next drag with the left button frames the area to zoom to.</summary>
        public void ZoomFinestra()
        {
            _zoomFinestra = true;
            _pan = false;
        }

        /// <summary>While on, a drag with the left button moves the view.</summary>
        public void Pan(bool panVal)
        {
            _pan = panVal;
            _zoomFinestra = false;
        }

        private void PushZoom()
        {
            _zoomStack.Push(new double[] { _cx, _cy, _w, _h });
        }

        /// <summary>The bench point under a pixel of the control.</summary>
        public System.Drawing.PointF ToBench(System.Drawing.Point p)
        {
            double sx = _w / Math.Max(1, ClientSize.Width), sy = _h / Math.Max(1, ClientSize.Height);
            return new System.Drawing.PointF((float)(_cx - _w / 2 + p.X * sx), (float)(_cy + _h / 2 - p.Y * sy));
        }

        public Banco()
        {
            AllowDrop = true;
        }

        /// <summary>
        /// The stops of the first field a dropped program can be placed against, as the bench draws
        /// them: N, T, A, M and the second stops N2, T2, A2, M2 measured from them.
        /// </summary>
        private double[][] Stops()
        {
            FieldsStruct f = _parTech.ParMachine[0].Fields[0];
            return new double[][] {
                new double[] { f.NField.OffSetX, f.NField.OffSetY }, new double[] { f.TField.OffSetX, f.TField.OffSetY },
                new double[] { f.AField.OffSetX, f.AField.OffSetY }, new double[] { f.MField.OffSetX, f.MField.OffSetY },
                new double[] { f.NField.OffSetX + f.N2Field.OffSetX, f.NField.OffSetY }, new double[] { f.TField.OffSetX + f.T2Field.OffSetX, f.TField.OffSetY },
                new double[] { f.AField.OffSetX - f.A2Field.OffSetX, f.AField.OffSetY }, new double[] { f.MField.OffSetX - f.M2Field.OffSetX, f.MField.OffSetY } };
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            e.Effect = Loaded && !Disabled && e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
            base.OnDragEnter(e);
        }

        /// <summary>
        /// A program file dropped on the bench is handed to the host (OnAddProgram) with the stop
        /// nearest the drop point along the bench (X); the bench knows neither the piece's size (0)
        /// nor fictitious fields.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (Loaded && !Disabled && files != null && files.Length > 0 && OnAddProgram != null)
            {
                System.Drawing.PointF p = ToBench(PointToClient(new System.Drawing.Point(e.X, e.Y)));
                double[] nearest = null;
                foreach (double[] stop in Stops())
                    if (nearest == null || Math.Abs(stop[0] - p.X) < Math.Abs(nearest[0] - p.X))
                        nearest = stop;
                OnAddProgram(files[0], nearest[0], nearest[1], 0, 0, new List<string>());
            }
            base.OnDragDrop(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _mouseDown = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            System.Drawing.PointF a = ToBench(_mouseDown), b = ToBench(e.Location);
            if (e.Button == MouseButtons.Left && _zoomFinestra && a != b)
            {
                PushZoom();
                _cx = (a.X + b.X) / 2;
                _cy = (a.Y + b.Y) / 2;
                _w = Math.Abs(b.X - a.X);
                _h = Math.Abs(b.Y - a.Y);
                _zoomFinestra = false;
                Refresh();
            }
            else if (e.Button == MouseButtons.Left && _pan)
            {
                PushZoom();
                _cx -= b.X - a.X;
                _cy -= b.Y - a.Y;
                Refresh();
            }
            base.OnMouseUp(e);
        }

        public override void glDraw()
        {
            OpenGL.glViewport(0, 0, ClientSize.Width, ClientSize.Height);
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            OpenGL.glLoadIdentity();
            OpenGL.glOrtho(_cx - _w / 2, _cx + _w / 2, _cy - _h / 2, _cy + _h / 2, -100, 100);
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            OpenGL.glLoadIdentity();
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            if (mod.piano != null && mod.drawTrav)
                mod.piano.Draw();
            if (mod.drawVent && ViewVentose)
                foreach (Traversa trav in mod.traverse)
                    foreach (Ventosa pod in trav.ventose)
                        OpenGL.glCallList(pod.List);
        }
    }
}
