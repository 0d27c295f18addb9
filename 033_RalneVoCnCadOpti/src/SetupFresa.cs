/*
 * Machining row that also keeps indexEndProf, which is derived at construction and carried over by
 * Clone together with the base fields.
 */
using RalneVo.CadOpti.v2;


namespace RalneVo.CnCadOpti
{
    class SetupFresa : Lavorazione
    {
        private int indexEndProf;
        internal SetupFresa() : base() { }
        internal SetupFresa(CommonSet ProgrInfo, RowMxPezzoIn MxPezzoIn, int LineaRowPzIn)
            : base(ProgrInfo, MxPezzoIn, LineaRowPzIn)
        {
            indexEndProf = LineaRowPzIn + (int)MxPezzoIn.Colonna((int)ColonneMxPzIn.QueIndex);
       }

        internal SetupFresa Clone()
        {
            SetupFresa SetupFresacl = new SetupFresa()
            {
                LineaMxPezzoIn = this.LineaMxPezzoIn,
                RigaMx = this.RigaMx,
                Pt0 = this.Pt0,
                _matVersor = this._matVersor,
                indexEndProf = this.indexEndProf
            };
            return SetupFresacl;
        }
    
    }
}
