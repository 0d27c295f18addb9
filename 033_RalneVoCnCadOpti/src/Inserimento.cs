/*
 * Machining row with no behaviour beyond the base class. Clone copies the line index, row, Pt0 and
 * _matVersor into an instance built with the parameterless constructor.
 */
using RalneVo.CadOpti.v2;

namespace RalneVo.CnCadOpti
{
    class Inserimento : Lavorazione
    {
        public Inserimento() : base() { }
        public Inserimento(CommonSet ProgrInfo, RowMxPezzoIn RowPzIn, int LineaRowPzIn)
            : base(ProgrInfo, RowPzIn, LineaRowPzIn) { }

        internal Inserimento Clone()
        {
            Inserimento Inserimentocl = new Inserimento()
            {
                LineaMxPezzoIn = this.LineaMxPezzoIn,
                RigaMx = this.RigaMx,
                Pt0 = this.Pt0,
                _matVersor = this._matVersor,
            };
            return Inserimentocl;
        }
    }
}
