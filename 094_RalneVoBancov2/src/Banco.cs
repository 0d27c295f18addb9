using System;
using System.Collections;
using System.Collections.Generic;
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
        }

        /// <summary>The drawing settings are the host's; nothing is kept apart from them.</summary>
        public void LoadSettings() { }

        public void SaveSettings() { }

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

        public override void glDraw()
        {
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
