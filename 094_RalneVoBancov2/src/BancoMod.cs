using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;

namespace RalneVo.Banco.v2
{
    /// <summary>
    /// The bench model behind the Banco control: its rails (traverse), the router table (piano),
    /// the pieces placed, the pod under the context menu (ventContext) and the drawing settings
    /// the host copies in. direzione is -1 when the machine's Y runs negative (first field YField 0).
    /// </summary>
    public class BancoMod
    {
        public static int direzione = 1;

        public ArrayList traverse = new ArrayList();
        public Piano piano;
        public Ventosa ventContext;
        public List<Pezzo> pezzi = new List<Pezzo>();
        public List<string> nomiPezzi = new List<string>();

        public bool riempiVent, corrRaggioUte, drawOrig = true, drawPanel = true, drawTrav = true, drawVent = true, drawVuoto = true;
        public bool tandFori, tandFrese, tandIns, tandLame, travDoubleBorder, EnableThroughWorksColor;
        public double raggioRiferimenti = 5, MillTransparency = 1, SawTransparency = 1;
        public int SelectedSequenceProg = -1;
        public BancoColor ColorAree, ColorBasi, ColorFori, ColorIns, ColorIntBasi, ColorIntVent, ColorMill, ColorOrig, ColorPanel;
        public BancoColor ColorSaw, ColorSetup, ColorSfondo, ColorTrav, ColorVent, ColorVent1 = Color.Red, ColorVent2, ColorVuoto, ColorSpina;
        public BancoColor ColorReggiripiano, ColorWorkSelection, RouterTypeTableGridColor, VacuumHoleColor, EncumbrancesColor, PodOutsideVacuumColor, ThroughWorksColor;

        /// <summary>The bench area views the controller asked for, by index: colour and height.</summary>
        public readonly Dictionary<int, double[]> areeViste = new Dictionary<int, double[]>();

        public BenchData benchData;
        /// <summary>The pod types by name (Banco.VentosaDaD).</summary>
        public Hashtable ventTypeHash = new Hashtable();

        /// <summary>
        /// One rail per RailsParameters entry up to the rails of both areas (RailsNumber_SA +
        /// RailsNumber_TR), placed at 0; the router table when either area has one; one pod type
        /// per named PodsParameters entry (type n is entry n - 1). The first field of the first
        /// machine gives the Y direction. A GL context must be current (display lists).
        /// </summary>
        public void Build(Banco banco, BenchData benchData, TecParameter parTech, bool viewGridLeft, bool viewGridRight)
        {
            this.benchData = benchData;
            Banco._parTech = parTech;
            direzione = parTech.ParMachine[0].Fields[0].YField == 0 ? -1 : 1;
            BenchParameters glob = benchData.GlobalBenchParameters;

            traverse.Clear();
            int rails = Math.Min(glob.RailsNumber_SA + glob.RailsNumber_TR, benchData.RailsParameters.Length);
            for (int i = 0; i < rails; i++)
                traverse.Add(NewTraversa(i + 1, benchData.RailsParameters[i], glob, direzione));

            piano = null;
            if (glob.RouterTable_SA || glob.RouterTable_TR)
            {
                piano = new Piano(banco, this, parTech.ParMachine[0].Fields, benchData, glob.yBenchSize);
                piano.ViewRouterGridTableLeft = viewGridLeft;
                piano.ViewRouterGridTableRight = viewGridRight;
            }

            ventTypeHash.Clear();
            for (int i = 0; i < benchData.PodsParameters.Length; i++)
            {
                PodParameters pp = benchData.PodsParameters[i];
                if (!string.IsNullOrEmpty(pp.Name))
                    ventTypeHash[pp.Name] = new Banco.VentosaDaD(pp, i, pp.Name, i + 1);
            }
        }

        /// <summary>The rail a bench view shows; a view with its own rail type overrides it.</summary>
        protected virtual Traversa NewTraversa(int index, RailParameters parametri, BenchParameters glob, int direzione)
        {
            return new Traversa(index, parametri, glob, 0, direzione);
        }

        protected virtual Ventosa NewVentosa(PodParameters parametri, double posizione, double angolo, int index, int type, string nome)
        {
            return new Ventosa(parametri, posizione, angolo, index, type, nome, this);
        }

        public Banco.VentosaDaD PodType(int type)
        {
            foreach (Banco.VentosaDaD vd in ventTypeHash.Values)
                if (vd.type == type)
                    return vd;
            return null;
        }

        public void FillBenchPos(BenchPosition benchPos)
        {
            for (int i = 0; i < traverse.Count && i < benchPos.Rails.Length; i++)
            {
                Traversa trav = (Traversa)traverse[i];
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
                    rail.Pods[k].BaseAngle = Gradi(pod);
                    rail.Pods[k].PodAngle = pod.AngoloVentosa;
                }
            }
            benchPos.RouterTablePods.Clear();
            if (piano != null)
            {
                foreach (Ventosa pod in piano.PodsList)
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
            if (clearPiece)
            {
                pezzi.Clear();
                nomiPezzi.Clear();
            }
            for (int i = 0; i < traverse.Count && i < tsp.Rails.Length; i++)
            {
                Traversa trav = (Traversa)traverse[i];
                RailData rail = tsp.Rails[i];
                trav.Posizione = rail.XRail;
                trav.ventose.Clear();
                for (int k = 0; k < rail.PodCount && k < rail.Pods.Length; k++)
                {
                    Banco.VentosaDaD vd = PodType(rail.Pods[k].PodType);
                    if (vd == null)
                        continue;
                    Ventosa pod = NewVentosa(vd.vent, rail.Pods[k].YPod, rail.Pods[k].BaseAngle, k + 1, vd.type, vd.nome);
                    if (vd.vent.PodRotation != PodRotationMode.Complete)
                        pod.AngoloVentosa = rail.Pods[k].PodAngle;
                    trav.AddVentosa(pod);
                }
            }
            if (piano != null)
            {
                piano.RemovePods();
                foreach (PodData pd in tsp.RouterTablePods)
                {
                    Banco.VentosaDaD vd = PodType(pd.PodType);
                    if (vd != null)
                        piano.AddPod(pd.XPod, pd.YPod, pd.BaseAngle, pd.PodAngle, vd);
                }
            }
            return true;
        }

        /// <summary>
        /// The angle a rail pod is stored with: for a freely rotating pod the base and pod angles
        /// packed into one (Ventosa.FormAnglesToAngle, which its constructor unpacks), else the
        /// base angle.
        /// </summary>
        private static double Gradi(Ventosa pod)
        {
            if (pod.parametri.PodRotation == PodRotationMode.Complete)
                return Ventosa.FormAnglesToAngle(pod.Angolo, pod.AngoloVentosa);
            return pod.Angolo;
        }

        /// <summary>
        /// Writes the rails and their pods in the bench layout file format that
        /// BenchPosition.LoadBench reads (1-based indexes).
        /// </summary>
        public bool SaveBench(string fileName)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                using (XmlWriter w = XmlWriter.Create(fileName, settings))
                {
                    w.WriteStartElement("Bench");
                    for (int i = 0; i < traverse.Count; i++)
                    {
                        Traversa trav = (Traversa)traverse[i];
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
                            w.WriteAttributeString("Degrees", Conversion.DoubleToString(Gradi(pod)));
                            w.WriteString(Conversion.DoubleToString(pod.Posizione));
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Turns a pod to the given angle (-180..180); refused for a pod that does not rotate, an
        /// angle out of range, or when the pod would then overlap another pod on the router table.
        /// </summary>
        public bool RuotaVentosa(Ventosa pod, double angle)
        {
            if (pod == null || pod.parametri.PodRotation == WorkBed.v2.PodRotationMode.RotationNone)
                return false;
            double old = pod.AngoloVentosa;
            pod.AngoloVentosa = angle;
            if (pod.AngoloVentosa != angle || (piano != null && piano.PodsList.Contains(pod) && piano.IsPodOverPod(pod)))
            {
                pod.AngoloVentosa = old;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns a pod's base; on the router table only where base rotation is enabled and when
        /// the pod then overlaps no other pod.
        /// </summary>
        public bool RuotaBase(Ventosa pod, double angle)
        {
            if (pod == null)
                return false;
            bool onTable = piano != null && piano.PodsList.Contains(pod);
            if (onTable && !piano.IsBaseRotationEnabled(pod.XPod))
                return false;
            double old = pod.Angolo;
            pod.Angolo = angle;
            if (onTable && piano.IsPodOverPod(pod))
            {
                pod.Angolo = old;
                return false;
            }
            pod.MakeList();
            return true;
        }

        /// <summary>The locked areas: field number and whether its second stop (field2) is the one locked.</summary>
        public readonly List<KeyValuePair<int, bool>> blocchi = new List<KeyValuePair<int, bool>>();

        /// <summary>Locks the table in a field (field2: at its second stop).</summary>
        public void Blocca(int field, bool field2)
        {
            KeyValuePair<int, bool> b = new KeyValuePair<int, bool>(field, field2);
            if (!blocchi.Contains(b))
                blocchi.Add(b);
        }

        /// <summary>Unlocks a field at both its stops.</summary>
        public void Sblocca(int field)
        {
            blocchi.RemoveAll(b => b.Key == field);
        }

        public void sbloccaTutte()
        {
            blocchi.Clear();
        }

        /// <summary>1 when the field is locked at that stop, else 0.</summary>
        public double findBlocchi(int field, bool field2)
        {
            return blocchi.Contains(new KeyValuePair<int, bool>(field, field2)) ? 1 : 0;
        }

        /// <summary>
        /// Parks every rail: a rail parked on the right (ParkingArea Dx, Dx_Cross) goes to the right
        /// end of the bench (the M stop), the others to the left end, side by side in index order.
        /// </summary>
        public void parcheggia()
        {
            double left = 0;
            double right = Banco._parTech.ParMachine[0].Fields[0].MField.OffSetX;
            List<Traversa> destra = new List<Traversa>();
            foreach (Traversa trav in traverse)
            {
                if (trav.parametri.ParkingArea == ParkingAreaMode.Dx || trav.parametri.ParkingArea == ParkingAreaMode.Dx_Cross)
                    destra.Add(trav);
                else
                {
                    trav.Posizione = left + trav.parametri.OverallDimensionXneg;
                    left += trav.ingombroX();
                }
            }
            for (int i = destra.Count - 1; i >= 0; i--)
            {
                destra[i].Posizione = right - destra[i].parametri.Length - destra[i].parametri.OverallDimensionXpos;
                right -= destra[i].ingombroX();
            }
            foreach (Traversa trav in traverse)
                foreach (Ventosa pod in trav.ventose)
                    pod.MakeList();
        }

        /// <summary>
        /// Whether a rail stands over the reference stop of baseField (N, T, A or M of the first
        /// machine; dx/sin take the second stop of the right/left side instead): trav is the rail's
        /// index (1-based), 0 when none.
        /// </summary>
        public bool sovrappRif(bool dx, bool sin, string baseField, double OffsetYFict, out int trav)
        {
            trav = 0;
            FieldsStruct f = Banco._parTech.ParMachine[0].Fields[0];
            double x;
            switch ((baseField ?? "").ToUpperInvariant())
            {
                case "N": x = f.NField.OffSetX + (sin ? f.N2Field.OffSetX : 0); break;
                case "T": x = f.TField.OffSetX + (dx ? f.T2Field.OffSetX : 0); break;
                case "A": x = f.AField.OffSetX - (sin ? f.A2Field.OffSetX : 0); break;
                case "M": x = f.MField.OffSetX - (dx ? f.M2Field.OffSetX : 0); break;
                default: return false;
            }
            foreach (Traversa t in traverse)
            {
                if (x >= t.Posizione - t.parametri.OverallDimensionXneg && x <= t.Posizione + t.parametri.Length + t.parametri.OverallDimensionXpos)
                {
                    trav = t.index;
                    return true;
                }
            }
            return false;
        }

        public void AddPezzo(Pezzo tp, string txtPiece)
        {
            pezzi.Add(tp);
            nomiPezzi.Add(txtPiece);
        }

        public void SetAreaWiew(int index, double r, double g, double b, double alfa, double z)
        {
            areeViste[index] = new double[] { r, g, b, alfa, z };
        }

        public void ResetAreaWiew()
        {
            areeViste.Clear();
        }

        public void ResetAreaWiew(int index)
        {
            areeViste.Remove(index);
        }

        /// <summary>Rebuilds every display list with the current settings.</summary>
        public void regenLists()
        {
            if (piano != null)
                piano.MakeList();
            foreach (Traversa trav in traverse)
                foreach (Ventosa pod in trav.ventose)
                    pod.MakeList();
        }

        /// <summary>True when some rail carries fewer than four pods.</summary>
        public bool check1vent4trav()
        {
            foreach (Traversa trav in traverse)
                if (trav.ventose.Count < 4)
                    return true;
            return false;
        }
    }

    /// <summary>
    /// A drawing colour as the host hands it (a packed ARGB number) and as the drawing code reads
    /// it (a Color).
    /// </summary>
    public struct BancoColor
    {
        private readonly int _argb;

        private BancoColor(int argb) { _argb = argb; }

        public static implicit operator BancoColor(uint argb) { return new BancoColor(unchecked((int)argb)); }
        public static implicit operator BancoColor(int argb) { return new BancoColor(argb); }
        public static implicit operator BancoColor(Color c) { return new BancoColor(c.ToArgb()); }
        public static implicit operator Color(BancoColor c) { return Color.FromArgb(c._argb); }
        public static implicit operator uint(BancoColor c) { return unchecked((uint)c._argb); }
    }
}
