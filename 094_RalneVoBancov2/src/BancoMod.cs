using System.Collections;
using System.Collections.Generic;
using System.Drawing;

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
        public static implicit operator BancoColor(Color c) { return new BancoColor(c.ToArgb()); }
        public static implicit operator Color(BancoColor c) { return Color.FromArgb(c._argb); }
        public static implicit operator uint(BancoColor c) { return unchecked((uint)c._argb); }
    }
}
