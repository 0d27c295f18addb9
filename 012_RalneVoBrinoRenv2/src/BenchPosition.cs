/*
 * Models a bench as 16 RailData entries, each holding 16 PodData entries, and can copy that whole
 * grid. The constructor fills every slot, so Clone can build a new BenchPosition, whose own
 * constructor has already allocated all 256 PodData objects, and copy values into those objects
 * instead of sharing references.
 */
namespace RalneVo.BrinoRen.v2
{
    public  class BenchPosition
    {
        public RailData[] Rails;
        public BenchPosition()
        {
            // Sixteen slots; the loop below and both loops in Clone stop at index 15, so resizing
            // this array means changing them too.
            Rails = new RailData[16];
            int i = 0;
            do
            {
                Rails[i] = new RailData();
                i = checked(i + 1);
            }
            while (i <= 15);
        }

        public BenchPosition Clone()
        {
            // Values go into fresh objects, so later edits to the clone leave this instance
            // untouched.
            BenchPosition benchPosition = new BenchPosition();
            int i = 0;
            do
            {
                benchPosition.Rails[i].xTraversa = Rails[i].xTraversa;
                benchPosition.Rails[i].numVentose = Rails[i].numVentose;
                benchPosition.Rails[i].larghezza = Rails[i].larghezza;
                benchPosition.Rails[i].ingombroX = Rails[i].ingombroX;
                // All 16 pods are copied, whatever numVentose holds.
                int j = 0;
                do
                {
                    benchPosition.Rails[i].Pods[j].QuotaYVentosa = Rails[i].Pods[j].QuotaYVentosa;
                    benchPosition.Rails[i].Pods[j].QuotaYBase = Rails[i].Pods[j].QuotaYBase;
                    benchPosition.Rails[i].Pods[j].DimensioneX = Rails[i].Pods[j].DimensioneX;
                    benchPosition.Rails[i].Pods[j].DimensioneY = Rails[i].Pods[j].DimensioneY;
                    benchPosition.Rails[i].Pods[j].DimensioneBaseX = Rails[i].Pods[j].DimensioneBaseX;
                    benchPosition.Rails[i].Pods[j].DimensioneBaseY = Rails[i].Pods[j].DimensioneBaseY;
                    benchPosition.Rails[i].Pods[j].Rotazione = Rails[i].Pods[j].Rotazione;
                    benchPosition.Rails[i].Pods[j].Parcheggio = Rails[i].Pods[j].Parcheggio;
                    benchPosition.Rails[i].Pods[j].TipoVentosa = Rails[i].Pods[j].TipoVentosa;
                    j = checked(j + 1);
                }
                while (j <= 15);
                i = checked(i + 1);
            }
            while (i <= 15);
            return benchPosition;
        }
    }
}
