/*
 * Plain record of one pod's values: seven double fields plus the short fields Parcheggio and
 * TipoVentosa, all public and left at zero by the empty constructor.
 */
namespace RalneVo.BrinoRen.v2 
{
    public  class PodData
    {

        public double QuotaYVentosa;
        public double QuotaYBase;
        public double DimensioneX;
        public double DimensioneY;
        public double DimensioneBaseX;
        public double DimensioneBaseY;
        public double Rotazione;
        public short Parcheggio;
        public short TipoVentosa;
        [System.Diagnostics.DebuggerNonUserCode()]
        public PodData()
        {
        }


    }
}
