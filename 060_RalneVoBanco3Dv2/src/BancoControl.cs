using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RalneVo.Banco.v2;
using RalneVo.Bench3DComponent.v2;
using RalneVo.CsGL.OpenGL;
using RalneVo.OpenGLViewport.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Banco2D = RalneVo.Banco.v2.Banco;

namespace RalneVo.Banco3D.v2
{
    /// <summary>
    /// The 3D bench view: the same bench model as the 2D view (rails, pods, router table, bench
    /// positions in the bench layout file format) shown in an OpenGL viewport (RalneVo.OpenGLViewport.v2)
    /// whose camera gives the standard views, zoom and pan. Its events have the 2D view's types, so
    /// a host wires both views alike.
    /// </summary>
    public partial class Banco
    {
        public event Banco2D.OnLoadFileVentEventHandler OnLoadFileVent;
        public event Banco2D.OnModifiedEventHandler OnModified;
        public event Banco2D.OnAddProgramEventHandler OnAddProgram;
        public event Banco2D.OnDisabledWorksChangedEventHandler OnDisabledWorksChanged;
        public event Banco2D.OnSequencedWscWorksChangedEventHandler OnSequencedWscWorksChanged;
        public event Banco2D.OnDinamicBenchPositioningEventHandler OnDinamicBenchPositioning;
        public event Banco2D.OnDinamicBenchCheckCupsCollisionEventHandler OnDinamicBenchCheckCupsCollision;
        public event Banco2D.OnSelChangeSequenceEventHandler SelectionSequenceChange;
        public event ZoomWindowExecuted ZoomWindowExecutedEv;

        /// <summary>The pod the rotation dialog (RotazioneVentosa) turns.</summary>
        public Ventosa ventosaSelezionata;
        public Hashtable ventTypeHash = new Hashtable();
        public int fieldType;
        public bool Loaded, DinamicPositioning, MemorizeWork, ViewVentose = true, ViewProgramsList, ViewSequence;
        public bool Disabled, DisableSequence, DisableDisplayList, EnabledTurnbuckleHookupToProfile, ViewPanelTexture;

        private readonly BancoMod3D mod = new BancoMod3D();
        private readonly RalneVo.OpenGLViewport.v2.OpenGLViewport viewport;
        private readonly BenchView view;
        private readonly Stack<double[]> zoomStack = new Stack<double[]>();
        private bool _modified;

        public Banco()
        {
            viewport = new RalneVo.OpenGLViewport.v2.OpenGLViewport();
            viewport.Dock = DockStyle.Fill;
            view = new BenchView(mod);
            viewport.GrabContext();
            viewport.Model = view;
            viewport.MouseUp += viewport_MouseUp;
            Controls.Add(viewport);
        }

        /// <summary>The camera of the view, for the host's navigation.</summary>
        public Model3D View
        {
            get { return view; }
        }

        /// <summary>The rails (Traversa), in index order.</summary>
        public ArrayList Traverse
        {
            get { return mod.traverse; }
        }

        public int RailsCount
        {
            get { return mod.traverse.Count; }
        }

        public int GetRailsCount()
        {
            return mod.traverse.Count;
        }

        public int GetPodsCountOnRTBench()
        {
            return mod.piano != null ? mod.piano.PodsList.Count : 0;
        }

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

        /// <summary>Reads the bench data and the machine parameters of the installation and builds the bench.</summary>
        public void Init()
        {
            BenchData benchData = new BenchData();
            benchData.Load();
            TecParameter parTech = new TecParameter();
            parTech.Load();
            Init(benchData, parTech);
        }

        public void Init(BenchData benchData, TecParameter parTech)
        {
            viewport.GrabContext();
            mod.Build(null, benchData, parTech, false, false);
            ventTypeHash.Clear();
            foreach (Banco2D.VentosaDaD vd in mod.ventTypeHash.Values)
            {
                VentosaDaD v = new VentosaDaD();
                v.vent = vd.vent;
                v.listIndex = vd.listIndex;
                v.type = vd.type;
                v.nome = vd.nome;
                ventTypeHash[vd.nome] = v;
            }
            Loaded = true;
            ZoomAll();
        }

        /// <summary>Where the view's own settings are kept (current user).</summary>
        public const string REGISTRY_KEY = "Software\\RalneVo\\Banco3D.v2";

        /// <summary>Reads which tabs the view shows, as SaveSettings left them.</summary>
        public void LoadSettings()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REGISTRY_KEY))
            {
                ViewVentose = RegistryAPI.ReadRegBool(key, "ViewVentose", ViewVentose);
                ViewProgramsList = RegistryAPI.ReadRegBool(key, "ViewProgramsList", ViewProgramsList);
                ViewSequence = RegistryAPI.ReadRegBool(key, "ViewSequence", ViewSequence);
            }
        }

        public void SaveSettings()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REGISTRY_KEY))
            {
                RegistryAPI.WriteRegBool(key, "ViewVentose", ViewVentose);
                RegistryAPI.WriteRegBool(key, "ViewProgramsList", ViewProgramsList);
                RegistryAPI.WriteRegBool(key, "ViewSequence", ViewSequence);
            }
        }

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
            viewport.GrabContext();
            if (!mod.SetBench(tsp, clearPiece))
                return false;
            ventosaSelezionata = null;
            Modified = true;
            viewport.Redraw();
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

        /// <summary>Moves a rail and the pods on it (pod k of indPod to posPods[k]).</summary>
        public void SetRailPositioning(int idRail, double posRail, int[] indPod, double[] posPods)
        {
            Traversa trav = (Traversa)mod.traverse[idRail];
            trav.Posizione = posRail;
            for (int k = 0; k < indPod.Length && k < posPods.Length; k++)
                ((Ventosa)trav.ventose[indPod[k]]).Posizione = posPods[k];
            viewport.GrabContext();
            foreach (Ventosa pod in trav.ventose)
                pod.MakeList();
            viewport.Redraw();
        }

        public bool RotateVentosa(double angle)
        {
            viewport.GrabContext();
            if (!mod.RuotaVentosa(ventosaSelezionata, angle))
                return false;
            Modified = true;
            viewport.Redraw();
            return true;
        }

        public bool RotateBase(double angle)
        {
            viewport.GrabContext();
            if (!mod.RuotaBase(ventosaSelezionata, angle))
                return false;
            Modified = true;
            viewport.Redraw();
            return true;
        }

        public void SetStandardView(Bench3DClass.Standard3DView pov)
        {
            viewport.GrabContext();
            switch (pov)
            {
                case Bench3DClass.Standard3DView.XY: view.ViewPlaneXY(); break;
                case Bench3DClass.Standard3DView.YX: view.ViewPlaneYX(); break;
                case Bench3DClass.Standard3DView.XZ: view.ViewPlaneXZ(); break;
                case Bench3DClass.Standard3DView.ZX: view.ViewPlaneZX(); break;
                case Bench3DClass.Standard3DView.YZ: view.ViewPlaneYZ(); break;
                case Bench3DClass.Standard3DView.ZY: view.ViewPlaneZY(); break;
            }
            ZoomAll();
        }

        private bool _view2D;

        /// <summary>The bench seen flat from above (the top view), as the 2D view shows it.</summary>
        public bool View2D
        {
            get { return _view2D; }
            set
            {
                _view2D = value;
                if (value)
                    SetStandardView(Bench3DClass.Standard3DView.YX);
            }
        }

        /// <summary>Fits the whole bench (rails and pods) in the view.</summary>
        public void ZoomAll()
        {
            double[][] ext = view.Extents();
            if (ext == null)
                return;
            viewport.GrabContext();
            PushZoom();
            view.ShowExtents(ext[0], ext[1], ext[2]);
            view.Recenter();
            viewport.Redraw();
        }

        public void ZoomIn()
        {
            Scale(0.5);
        }

        public void ZoomOut()
        {
            Scale(2);
        }

        /// <summary>While on, a drag in the view moves it.</summary>
        public void Pan(bool panVal)
        {
            view.MouseMode = panVal ? Model.MouseModeEnum.Pan : Model.MouseModeEnum.NoOp;
            if (panVal)
                PushZoom();
        }

        /// <summary>Goes back to the view before the last zoom or pan.</summary>
        public void ZoomPrec()
        {
            if (zoomStack.Count == 0)
                return;
            double[] z = zoomStack.Pop();
            view.Width = z[0];
            view.Height = z[1];
            view.camXPos = z[2];
            view.camYPos = z[3];
            viewport.GrabContext();
            view.Recenter();
            viewport.Redraw();
        }

        /// <summary>With zoomWin the next left drag in the view frames the area to zoom to; the host hears when it is done.</summary>
        public void ZoomFinestra(bool zoomWin)
        {
            view.MouseMode = zoomWin ? Model.MouseModeEnum.ZoomFrame : Model.MouseModeEnum.NoOp;
            if (zoomWin)
                PushZoom();
        }

        private void viewport_MouseUp(object sender, MouseEventArgs e)
        {
            if (view.MouseMode != Model.MouseModeEnum.ZoomFrame || e.Button != MouseButtons.Left)
                return;
            view.MouseMode = Model.MouseModeEnum.NoOp;
            if (ZoomWindowExecutedEv != null)
                ZoomWindowExecutedEv();
        }

        private void Scale(double factor)
        {
            viewport.GrabContext();
            PushZoom();
            view.Width *= factor;
            view.Height *= factor;
            view.Recenter();
            viewport.Redraw();
        }

        private void PushZoom()
        {
            zoomStack.Push(new double[] { view.Width, view.Height, view.camXPos, view.camYPos });
        }

        /// <summary>The camera over the bench: draws the router table, the rails and their pods.</summary>
        private class BenchView : Model3D
        {
            private readonly BancoMod3D _mod;

            public BenchView(BancoMod3D mod)
            {
                _mod = mod;
            }

            public override void Draw()
            {
                base.Draw();
                if (_mod.piano != null)
                    _mod.piano.Draw();
                foreach (Traversa trav in _mod.traverse)
                {
                    GL.glBegin(GL.GL_LINE_LOOP);
                    GL.glVertex3d(trav.Posizione, 0, 0);
                    GL.glVertex3d(trav.Posizione + trav.parametri.Length, 0, 0);
                    GL.glVertex3d(trav.Posizione + trav.parametri.Length, RalneVo.Banco.v2.BancoMod.direzione * trav.parametri.Height, 0);
                    GL.glVertex3d(trav.Posizione, RalneVo.Banco.v2.BancoMod.direzione * trav.parametri.Height, 0);
                    GL.glEnd();
                    foreach (Ventosa pod in trav.ventose)
                        GL.glCallList(pod.List);
                }
            }

            /// <summary>The corners of the rails (and of the router table's length); null with no rails.</summary>
            public double[][] Extents()
            {
                List<double> x = new List<double>(), y = new List<double>(), z = new List<double>();
                foreach (Traversa trav in _mod.traverse)
                {
                    double y1 = RalneVo.Banco.v2.BancoMod.direzione * trav.parametri.Height;
                    x.Add(trav.Posizione); y.Add(0); z.Add(0);
                    x.Add(trav.Posizione + trav.parametri.Length); y.Add(y1); z.Add(0);
                }
                if (x.Count == 0)
                    return null;
                return new double[][] { x.ToArray(), y.ToArray(), z.ToArray() };
            }
        }
    }
}
