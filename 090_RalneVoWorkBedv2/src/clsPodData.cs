/*
 * Holds one pod's placement state (position, angles, home side, type and error flag) on top of its
 * inherited geometry parameters, and exposes it to COM.
 */
using System.Runtime.InteropServices;

using RalneVo.ClassLibraries;

namespace RalneVo.WorkBed.v2
{
    public enum PodHomePosition : short
    {
        HomeUp = 0,
        HomeDown = 1
    }

    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class PodData : PodParameters
    {
        public double OpeningValue;

        public double XPod;

        public double YPod;
        public double YBasePod;

        public double BaseAngle;
        public double PodAngle;

        public PodHomePosition HomePosition;
        public int PodType;
        public bool InError;

        /// <summary>
        /// Hides the base Clone so callers get a PodData typed result; MemberwiseClone copies every
        /// field, including the inherited ones.
        /// </summary>
        public new PodData Clone()
        {
            return (PodData) this.MemberwiseClone();
        }
    }
}
