/*
 * Holds one rail's values and a fixed array of 16 PodData objects, which the constructor allocates
 * in full so no element is null once construction finishes.
 */
namespace RalneVo.BrinoRen.v2 
{
    public  class RailData
    {
        public double xTraversa;
        public short numVentose;
        public double larghezza;
        public double ingombroX;
        public PodData[] Pods;
        public RailData()
        {
            Pods = new PodData[16];
            int i = 0;
            do
            {
                Pods[i] = new PodData();
                i = checked(i + 1);
            }
            while (i <= 15);
        }
    }
}
