// Stand-in for the timer-latency programs of the RTX demo (the real-time RTSS process and its
// Windows twin), which are not here: a background thread that waits one timer period after
// another, measures how late each wake-up is, and keeps the statistics in a shared-memory block
// laid out as LatencyTable. Without a real-time subsystem both run as ordinary threads.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace RtxRealTime
{
    /// <summary>
    /// The block the latency program fills. Times are in 100 ns units, latencies in microseconds;
    /// BUCKETS[i] counts the wake-ups late by i * BUCKETSIZE up to (i + 1) * BUCKETSIZE µs, later
    /// ones count in OUTOFRANGECOUNT. The client sets SOUND, HIST, FASTEST and STOP; HIST off leaves
    /// the buckets alone, SOUND is kept only.
    /// </summary>
    public struct LatencyTable
    {
        public bool READY, SOUND, HIST, FASTEST, STOP, STOPPED;
        public uint CLOCKRESOLUTION, CLOCKTIMERPERIOD, TIMERPERIOD;
        public uint OUTOFRANGECOUNT, MINLATENCY, AVGLATENCY, MAXLATENCY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LatencyProcess.Buckets)]
        public uint[] BUCKETS;
        public uint BUCKETSIZE;
        public ulong PERIOD, PREVIOUSTIME, STARTTIME;
    }

    public sealed class LatencyProcess
    {
        public const int Buckets = 1000;
        private const uint ClockTimerPeriod = 10000; // 1 ms
        private readonly IntPtr table;
        private readonly Thread thread;

        private LatencyProcess(string sharedMemoryName)
        {
            table = SharedMemory.Create(sharedMemoryName, Marshal.SizeOf(typeof(LatencyTable)));
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Name = sharedMemoryName;
        }

        /// <summary>Starts the program on the named block (created when missing).</summary>
        public static LatencyProcess Start(string sharedMemoryName)
        {
            LatencyProcess process = new LatencyProcess(sharedMemoryName);
            process.thread.Start();
            return process;
        }

        public bool Running
        {
            get { return thread.IsAlive; }
        }

        private int Offset(string field)
        {
            return (int)Marshal.OffsetOf(typeof(LatencyTable), field);
        }

        private uint Get(string field) { return (uint)Marshal.ReadInt32(table, Offset(field)); }
        private void Set(string field, uint value) { Marshal.WriteInt32(table, Offset(field), (int)value); }
        private void Set64(string field, long value) { Marshal.WriteInt64(table, Offset(field), value); }

        private void Run()
        {
            long frequency = Stopwatch.Frequency;
            Set("STOPPED", 0);
            Set("CLOCKRESOLUTION", (uint)Math.Max(1, 10000000 / frequency));
            Set("CLOCKTIMERPERIOD", ClockTimerPeriod);
            if (Get("FASTEST") != 0 || Get("TIMERPERIOD") == 0)
                Set("TIMERPERIOD", ClockTimerPeriod);
            if (Get("BUCKETSIZE") == 0)
                Set("BUCKETSIZE", 1);
            for (int i = 0; i < Buckets; i++)
                Marshal.WriteInt32(table, Offset("BUCKETS") + 4 * i, 0);
            Set("OUTOFRANGECOUNT", 0);
            Set("MINLATENCY", uint.MaxValue);
            Set("MAXLATENCY", 0);
            Set("AVGLATENCY", 0);
            long start = Stopwatch.GetTimestamp();
            Set64("STARTTIME", start * 10000000 / frequency);
            Set("READY", 1);

            long count = 0, total = 0;
            long previous = start;
            while (Get("STOP") == 0)
            {
                uint period = Get("TIMERPERIOD");
                Set64("PERIOD", period);
                Thread.Sleep(Math.Max(1, (int)(period / 10000)));
                long now = Stopwatch.GetTimestamp();
                long late = (now - previous) * 1000000 / frequency - period / 10;
                uint latency = (uint)Math.Max(0, late);
                previous = now;
                Set64("PREVIOUSTIME", now * 10000000 / frequency);

                count++;
                total += latency;
                Set("MINLATENCY", Math.Min(Get("MINLATENCY"), latency));
                Set("MAXLATENCY", Math.Max(Get("MAXLATENCY"), latency));
                Set("AVGLATENCY", (uint)(total / count));
                if (Get("HIST") != 0)
                {
                    uint bucket = latency / Get("BUCKETSIZE");
                    if (bucket < Buckets)
                        Marshal.WriteInt32(table, Offset("BUCKETS") + 4 * (int)bucket, Marshal.ReadInt32(table, Offset("BUCKETS") + 4 * (int)bucket) + 1);
                    else
                        Set("OUTOFRANGECOUNT", Get("OUTOFRANGECOUNT") + 1);
                }
            }
            Set("READY", 0);
            Set("STOPPED", 1);
        }
    }
}
