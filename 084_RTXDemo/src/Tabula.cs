/*
 * Holds run flags, timer settings, latency statistics and a histogram in one value type whose
 * layout can be marshaled to unmanaged memory.
 */
using System.Runtime.InteropServices;

namespace RTXDemo
{
    public struct tabula
    {
        public bool READY;
        public bool SOUND;
        public bool HIST;
        public bool FASTEST;
        public bool STOP;
        public bool STOPPED;


        public uint CLOCKRESOLUTION;
        public uint CLOCKTIMERPERIOD;
        public uint TIMERPERIOD;

        public uint OUTOFRANGECOUNT;
        public uint MINLATENCY;
        public uint AVGLATENCY;
        public uint MAXLATENCY;

       /// <summary>
       /// Marshaled inline as exactly 1000 elements, so the array must hold 1000 entries.
       /// </summary>
       [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
        public uint[] BUCKETS;
        public uint BUCKETSIZE;
        public ulong PERIOD;
        public ulong PREVIOUSTIME;
        public ulong STARTTIME;
    }
}
