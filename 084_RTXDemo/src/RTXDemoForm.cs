using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RtxRealTime;

namespace RTXDemo
{
    /// <summary>
    /// The demo's window: starts the timer-latency programs on the Windows side and the real-time
    /// side, shows the latency statistics each one keeps in its shared-memory block (read through
    /// Utility's worker threads once a second) and the real-time side's histogram, and can put a
    /// disk load on the machine meanwhile.
    /// </summary>
    public class RTXDemoForm : Form
    {
        public const string WinSharedMemoryName = "RTXDemoWinSharedMemory";
        public const string RtssSharedMemoryName = "RTXDemoRtssSharedMemory";

        public CheckBox bothProcess = new CheckBox();
        public Delegate winWorkerDoneDelegate;
        public Delegate RtssWorkerDoneDelegate;
        public volatile bool stopWorkerThread = true;
        public volatile bool stopLoadThread = true;

        private readonly CheckBox chkFastest = new CheckBox();
        private readonly CheckBox chkHistogram = new CheckBox();
        private readonly Button btnStart = new Button();
        private readonly Button btnLoad = new Button();
        private readonly Label lblWin = new Label();
        private readonly Label lblRtss = new Label();
        private readonly PictureBox chart = new PictureBox();

        private readonly Utility utility;
        private LatencyProcess winProcess, rtssProcess;
        private Thread winWorker, rtssWorker, loadThread;
        private SrtmParameters chartParameters;
        private tabula rtssTable;

        public RTXDemoForm()
        {
            utility = new Utility(this);
            winWorkerDoneDelegate = new MethodInvoker(WinWorkerDone);
            RtssWorkerDoneDelegate = new MethodInvoker(RtssWorkerDone);

            btnStart.Text = "Start";
            btnStart.SetBounds(12, 12, 100, 28);
            btnStart.Click += delegate { if (stopWorkerThread) StartDemo(); else StopDemo(); };
            btnLoad.Text = "Start load";
            btnLoad.SetBounds(120, 12, 100, 28);
            btnLoad.Click += delegate { if (stopLoadThread) StartLoad(); else StopLoad(); };
            bothProcess.Text = "Update both from the RTX thread";
            bothProcess.SetBounds(230, 8, 230, 18);
            chkFastest.Text = "Fastest timer";
            chkFastest.SetBounds(230, 26, 110, 18);
            chkHistogram.Text = "Histogram";
            chkHistogram.Checked = true;
            chkHistogram.SetBounds(350, 26, 110, 18);
            lblWin.SetBounds(12, 50, 460, 20);
            lblRtss.SetBounds(12, 72, 460, 20);
            chart.SetBounds(12, 98, 460, 200);
            chart.BackColor = Color.Black;
            chart.Paint += chart_Paint;

            Controls.AddRange(new Control[] { btnStart, btnLoad, bothProcess, chkFastest, chkHistogram, lblWin, lblRtss, chart });
            ClientSize = new Size(484, 310);
            Text = "RTX Demo";
            FormClosing += delegate { stopLoadThread = true; StopDemo(); };
        }

        /// <summary>True while a worker thread or a latency program still runs.</summary>
        public bool Running
        {
            get
            {
                return (winWorker != null && winWorker.IsAlive) || (rtssWorker != null && rtssWorker.IsAlive)
                    || (winProcess != null && winProcess.Running) || (rtssProcess != null && rtssProcess.Running)
                    || (loadThread != null && loadThread.IsAlive);
            }
        }

        /// <summary>Starts both latency programs and the two threads that read their blocks.</summary>
        public void StartDemo()
        {
            foreach (string name in new string[] { WinSharedMemoryName, RtssSharedMemoryName })
            {
                IntPtr block = SharedMemory.Create(name, Marshal.SizeOf(typeof(tabula)));
                tabula table = (tabula)Marshal.PtrToStructure(block, typeof(tabula));
                table.STOP = false;
                table.FASTEST = chkFastest.Checked;
                table.HIST = chkHistogram.Checked;
                table.BUCKETSIZE = 1;
                table.TIMERPERIOD = 0;
                table.BUCKETS = new uint[1000];
                Marshal.StructureToPtr(table, block, false);
            }
            winProcess = LatencyProcess.Start(WinSharedMemoryName);
            rtssProcess = LatencyProcess.Start(RtssSharedMemoryName);
            chartParameters = new SrtmParameters();

            stopWorkerThread = false;
            winWorker = new Thread(utility.CheckWinSharedMemory);
            rtssWorker = new Thread(utility.CheckRtssSharedMemory);
            winWorker.IsBackground = rtssWorker.IsBackground = true;
            winWorker.Start();
            rtssWorker.Start();
            btnStart.Text = "Stop";
        }

        /// <summary>Asks the workers and the latency programs to stop; they end within a second.</summary>
        public void StopDemo()
        {
            stopWorkerThread = true;
            foreach (string name in new string[] { WinSharedMemoryName, RtssSharedMemoryName })
            {
                IntPtr block = SharedMemory.Open(name);
                if (block != IntPtr.Zero)
                    Marshal.WriteInt32(block, (int)Marshal.OffsetOf(typeof(tabula), "STOP"), 1);
            }
            btnStart.Text = "Start";
        }

        public void StartLoad()
        {
            stopLoadThread = false;
            loadThread = new Thread(utility.StartLoad);
            loadThread.IsBackground = true;
            loadThread.Start();
            btnLoad.Text = "Stop load";
        }

        public void StopLoad()
        {
            stopLoadThread = true;
            btnLoad.Text = "Start load";
        }

        private static tabula Read(string name)
        {
            IntPtr block = SharedMemory.Open(name);
            return block == IntPtr.Zero ? new tabula() : (tabula)Marshal.PtrToStructure(block, typeof(tabula));
        }

        private static string Describe(string side, tabula table)
        {
            if (!table.READY)
                return side + ": not running";
            return string.Format("{0}: min {1} µs, avg {2} µs, max {3} µs, out of range {4}, period {5} µs",
                side, table.MINLATENCY, table.AVGLATENCY, table.MAXLATENCY, table.OUTOFRANGECOUNT, table.TIMERPERIOD / 10);
        }

        private void WinWorkerDone()
        {
            lblWin.Text = Describe("Windows", Read(WinSharedMemoryName));
        }

        private void RtssWorkerDone()
        {
            rtssTable = Read(RtssSharedMemoryName);
            lblRtss.Text = Describe("RTX", rtssTable);
            chartParameters.pass++;
            chartParameters.maxlatency = rtssTable.MAXLATENCY > 0;
            chartParameters.yMax = 1;
            if (rtssTable.BUCKETS != null)
                foreach (uint count in rtssTable.BUCKETS)
                    chartParameters.yMax = Math.Max(chartParameters.yMax, count);
            chart.Invalidate();
        }

        /// <summary>
        /// The real-time side's histogram: one bar a bucket, up to the bucket of the largest latency,
        /// scaled to the fullest bucket.
        /// </summary>
        private void chart_Paint(object sender, PaintEventArgs e)
        {
            if (chartParameters.pass == 0 || rtssTable.BUCKETS == null)
                return;
            int last = chartParameters.maxlatency
                ? (int)Math.Min(rtssTable.BUCKETS.Length - 1, rtssTable.MAXLATENCY / Math.Max(1, rtssTable.BUCKETSIZE))
                : rtssTable.BUCKETS.Length - 1;
            float width = (float)chart.Width / (last + 1);
            for (int i = 0; i <= last; i++)
            {
                float height = (float)chart.Height * rtssTable.BUCKETS[i] / chartParameters.yMax;
                e.Graphics.FillRectangle(Brushes.LimeGreen, i * width, chart.Height - height, Math.Max(1, width), height);
            }
        }
    }
}
