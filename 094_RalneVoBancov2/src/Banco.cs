using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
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

        private BenchData _benchData;
        private bool _modified;
        private bool _viewGridLeft, _viewGridRight;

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

        /// <summary>
        /// One rail per RailsParameters entry up to the rails of both areas (RailsNumber_SA +
        /// RailsNumber_TR), placed at 0; the router table when either area has one; one pod type
        /// per named PodsParameters entry (type n is entry n - 1).
        /// </summary>
        public void Init(BenchData benchData, TecParameter parTech)
        {
            _benchData = benchData;
            _parTech = parTech;
            GrabContext();

            BancoMod.direzione = parTech.ParMachine[0].Fields[0].YField == 0 ? -1 : 1;
            BenchParameters glob = benchData.GlobalBenchParameters;

            mod.traverse.Clear();
            int rails = Math.Min(glob.RailsNumber_SA + glob.RailsNumber_TR, benchData.RailsParameters.Length);
            for (int i = 0; i < rails; i++)
                mod.traverse.Add(new Traversa(i + 1, benchData.RailsParameters[i], glob, 0, BancoMod.direzione));

            mod.piano = null;
            if (glob.RouterTable_SA || glob.RouterTable_TR)
            {
                mod.piano = new Piano(this, mod, parTech.ParMachine[0].Fields, benchData, glob.yBenchSize);
                mod.piano.ViewRouterGridTableLeft = _viewGridLeft;
                mod.piano.ViewRouterGridTableRight = _viewGridRight;
            }

            ventTypeHash.Clear();
            for (int i = 0; i < benchData.PodsParameters.Length; i++)
            {
                PodParameters pp = benchData.PodsParameters[i];
                if (!string.IsNullOrEmpty(pp.Name))
                    ventTypeHash[pp.Name] = new VentosaDaD(pp, i, pp.Name, i + 1);
            }
            Loaded = true;
        }

        /// <summary>The drawing settings are the host's; nothing is kept apart from them.</summary>
        public void LoadSettings() { }

        public void SaveSettings() { }

        /// <summary>Turns the pod under the context menu (mod.ventContext); refused when it would overlap another pod.</summary>
        public bool RotateVentosa(double angle)
        {
            Ventosa pod = mod.ventContext;
            if (pod == null || pod.parametri.PodRotation == PodRotationMode.RotationNone)
                return false;
            double old = pod.AngoloVentosa;
            pod.AngoloVentosa = angle;
            if (pod.AngoloVentosa != angle || (mod.piano != null && mod.piano.PodsList.Contains(pod) && mod.piano.IsPodOverPod(pod)))
            {
                pod.AngoloVentosa = old;
                return false;
            }
            Modified = true;
            Refresh();
            return true;
        }

        /// <summary>Turns the base of the pod under the context menu; on the router table only where base rotation is enabled.</summary>
        public bool RotateBase(double angle)
        {
            Ventosa pod = mod.ventContext;
            if (pod == null)
                return false;
            bool onTable = mod.piano != null && mod.piano.PodsList.Contains(pod);
            if (onTable && !mod.piano.IsBaseRotationEnabled(pod.XPod))
                return false;
            double old = pod.Angolo;
            pod.Angolo = angle;
            if (onTable && mod.piano.IsPodOverPod(pod))
            {
                pod.Angolo = old;
                return false;
            }
            pod.MakeList();
            Modified = true;
            Refresh();
            return true;
        }

        /// <summary>The rails and pods as they stand now.</summary>
        public BenchPosition GetBench()
        {
            BenchPosition pos = new BenchPosition();
            FillBenchPos(ref pos);
            return pos;
        }

        public void FillBenchPos(ref BenchPosition benchPos)
        {
            for (int i = 0; i < mod.traverse.Count && i < benchPos.Rails.Length; i++)
            {
                Traversa trav = (Traversa)mod.traverse[i];
                RailData rail = benchPos.Rails[i];
                rail.XRail = trav.Posizione;
                rail.Length = trav.parametri.Length;
                rail.TotalLength = trav.ingombroX();
                rail.PodCount = (short)trav.ventose.Count;
                for (int k = 0; k < trav.ventose.Count && k < rail.Pods.Length; k++)
                {
                    Ventosa pod = (Ventosa)trav.ventose[k];
                    rail.Pods[k].YPod = pod.Posizione;
                    rail.Pods[k].PodType = pod.type;
                    rail.Pods[k].BaseAngle = pod.Angolo;
                    rail.Pods[k].PodAngle = pod.AngoloVentosa;
                }
            }
            benchPos.RouterTablePods.Clear();
            if (mod.piano != null)
            {
                foreach (Ventosa pod in mod.piano.PodsList)
                {
                    PodData pd = new PodData();
                    pd.Name = pod.nome;
                    pd.XPod = pod.XPod;
                    pd.YPod = pod.Posizione;
                    pd.PodType = pod.type;
                    pd.BaseAngle = pod.Angolo;
                    pd.PodAngle = pod.AngoloVentosa;
                    benchPos.RouterTablePods.Add(pd);
                }
            }
        }

        /// <summary>
        /// Puts the rails and pods where tsp says; pods of an unknown type are left off. With
        /// clearPiece the pieces on the bench are removed too.
        /// </summary>
        public bool SetBench(BenchPosition tsp, bool clearPiece)
        {
            if (tsp == null)
                return false;
            GrabContext();
            if (clearPiece)
            {
                mod.pezzi.Clear();
                mod.nomiPezzi.Clear();
            }
            for (int i = 0; i < mod.traverse.Count && i < tsp.Rails.Length; i++)
            {
                Traversa trav = (Traversa)mod.traverse[i];
                RailData rail = tsp.Rails[i];
                trav.Posizione = rail.XRail;
                trav.ventose.Clear();
                for (int k = 0; k < rail.PodCount && k < rail.Pods.Length; k++)
                {
                    VentosaDaD vd = PodType(rail.Pods[k].PodType);
                    if (vd == null)
                        continue;
                    Ventosa pod = new Ventosa(vd.vent, rail.Pods[k].YPod, rail.Pods[k].BaseAngle, k + 1, vd.type, vd.nome, mod);
                    pod.AngoloVentosa = rail.Pods[k].PodAngle;
                    trav.AddVentosa(pod);
                }
            }
            if (mod.piano != null)
            {
                mod.piano.RemovePods();
                foreach (PodData pd in tsp.RouterTablePods)
                {
                    VentosaDaD vd = PodType(pd.PodType);
                    if (vd != null)
                        mod.piano.AddPod(pd.XPod, pd.YPod, pd.BaseAngle, pd.PodAngle, vd);
                }
            }
            Modified = true;
            return true;
        }

        private VentosaDaD PodType(int type)
        {
            foreach (VentosaDaD vd in ventTypeHash.Values)
                if (vd.type == type)
                    return vd;
            return null;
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

        /// <summary>Writes the rails and their pods in the bench layout file format (1-based indexes).</summary>
        public bool SaveBench(string fileName)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                using (XmlWriter w = XmlWriter.Create(fileName, settings))
                {
                    w.WriteStartElement("Bench");
                    for (int i = 0; i < mod.traverse.Count; i++)
                    {
                        Traversa trav = (Traversa)mod.traverse[i];
                        w.WriteStartElement("Rail");
                        w.WriteAttributeString("Index", (i + 1).ToString(CultureInfo.InvariantCulture));
                        w.WriteAttributeString("Encumbrance", Conversion.DoubleToString(trav.ingombroX()));
                        w.WriteAttributeString("Width", Conversion.DoubleToString(trav.parametri.Length));
                        w.WriteAttributeString("Position", Conversion.DoubleToString(trav.Posizione));
                        w.WriteAttributeString("Pods", trav.ventose.Count.ToString(CultureInfo.InvariantCulture));
                        for (int k = 0; k < trav.ventose.Count; k++)
                        {
                            Ventosa pod = (Ventosa)trav.ventose[k];
                            w.WriteStartElement("Pod");
                            w.WriteAttributeString("Index", (k + 1).ToString(CultureInfo.InvariantCulture));
                            w.WriteAttributeString("Type", pod.type.ToString(CultureInfo.InvariantCulture));
                            w.WriteAttributeString("Degrees", Conversion.DoubleToString(pod.Angolo));
                            w.WriteString(Conversion.DoubleToString(pod.Posizione));
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                Modified = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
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
