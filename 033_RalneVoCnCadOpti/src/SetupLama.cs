/*
 * Machining row with no extra state. Clone copies the line index, row, Pt0 and _matVersor into an
 * instance built with the parameterless constructor.
 */
using RalneVo.CadOpti.v2;


namespace RalneVo.CnCadOpti
{
    class SetupLama : Lavorazione
    {
        internal SetupLama() : base() { }
        internal SetupLama(CommonSet ProgrInfo, RowMxPezzoIn MxPezzoIn, int LineaRowPzIn)
            : base(ProgrInfo, MxPezzoIn, LineaRowPzIn)
        {       }

        internal SetupLama Clone()
        {
            SetupLama SetupLamacl = new SetupLama()
            {
                LineaMxPezzoIn = this.LineaMxPezzoIn,
                RigaMx = this.RigaMx,
                Pt0 = this.Pt0,
                _matVersor = this._matVersor
            };
            return SetupLamacl;
        }

    }
}
