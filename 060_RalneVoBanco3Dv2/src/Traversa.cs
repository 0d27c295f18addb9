using RalneVo.WorkBed.v2;

namespace RalneVo.Banco3D.v2
{
    /// <summary>A rail of the 3D bench: the bench model's rail (RalneVo.Banco.v2.Traversa) as the 3D view holds it.</summary>
    public class Traversa : RalneVo.Banco.v2.Traversa
    {
        public Traversa(int index, RailParameters parametri, BenchParameters parametriMacchina, double posizione, int direzione)
            : base(index, parametri, parametriMacchina, posizione, direzione)
        {
        }
    }

    /// <summary>A pod of the 3D bench: the bench model's pod (RalneVo.Banco.v2.Ventosa) as the 3D view holds it.</summary>
    public class Ventosa : RalneVo.Banco.v2.Ventosa
    {
        public Ventosa(PodParameters parametri, double posizione, double angolo, int index, int type, string nome, RalneVo.Banco.v2.BancoMod mod)
            : base(parametri, posizione, angolo, index, type, nome, mod)
        {
        }
    }

    /// <summary>The bench model of the 3D view: the same model, with the 3D rail and pod types.</summary>
    internal class BancoMod3D : RalneVo.Banco.v2.BancoMod
    {
        protected override RalneVo.Banco.v2.Traversa NewTraversa(int index, RailParameters parametri, BenchParameters glob, int direzione)
        {
            return new Traversa(index, parametri, glob, 0, direzione);
        }

        protected override RalneVo.Banco.v2.Ventosa NewVentosa(PodParameters parametri, double posizione, double angolo, int index, int type, string nome)
        {
            return new Ventosa(parametri, posizione, angolo, index, type, nome, this);
        }
    }
}
