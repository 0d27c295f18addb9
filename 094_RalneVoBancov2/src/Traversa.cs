using System.Collections;
using RalneVo.WorkBed.v2;

namespace RalneVo.Banco.v2
{
    /// <summary>
    /// A rail (crossbar) of the bench: its type parameters, its X position on the bench and the
    /// pods (Ventosa) it carries, in Y order. direzione is -1 when its Y runs the other way.
    /// </summary>
    public class Traversa
    {
        public int index;
        public RailParameters parametri;
        public BenchParameters parametriMacchina;
        public double posizione;
        public int direzione = 1;
        public ArrayList ventose = new ArrayList();

        public Traversa(int index, RailParameters parametri, BenchParameters parametriMacchina, double posizione, int direzione)
        {
            this.index = index;
            this.parametri = parametri;
            this.parametriMacchina = parametriMacchina;
            this.posizione = posizione;
            this.direzione = direzione;
        }

        public double Posizione
        {
            get { return posizione; }
            set { posizione = value; }
        }

        /// <summary>X footprint of the rail: its length plus its overall dimensions on either side.</summary>
        public double ingombroX()
        {
            return parametri.OverallDimensionXneg + parametri.Length + parametri.OverallDimensionXpos;
        }

        /// <summary>Puts a pod on this rail, keeping the pods in Y order and linked to their neighbours.</summary>
        public void AddVentosa(Ventosa pod)
        {
            pod.traversa = this;
            int i = 0;
            while (i < ventose.Count && ((Ventosa)ventose[i]).Posizione <= pod.Posizione) i++;
            ventose.Insert(i, pod);
            for (int k = 0; k < ventose.Count; k++)
            {
                Ventosa v = (Ventosa)ventose[k];
                v.precedente = k > 0 ? (Ventosa)ventose[k - 1] : null;
                v.successiva = k < ventose.Count - 1 ? (Ventosa)ventose[k + 1] : null;
            }
            pod.MakeList();
        }
    }
}
