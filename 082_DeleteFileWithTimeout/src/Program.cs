/*
 * Deletes the file named by the first command-line argument on a background worker, then blocks
 * the main thread for a timeout before returning. The timeout is the second argument in seconds,
 * defaulting to five.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace DeleteFileWithTimeout
{
    static class Program
    {

        [STAThread]
        static void Main(string[] argv)
        {
            int tiempoEspera=5000;

            Application.EnableVisualStyles();

            Directory.GetCurrentDirectory();
            Thread.Sleep(200);
            System.Diagnostics.Trace.WriteLine("DeleteFileWithTimeout >>>> running");

            if (argv.Length > 0)
            {
                string SpPath = argv[0];
                if (argv.Length > 1)
                {
                    if (Int32.TryParse(argv[1], out tiempoEspera))
                    {
                        // Seconds become milliseconds, so "3" gives 3000.
                        tiempoEspera *= 1000;
                    }
                    else
                    {
                        // TryParse leaves zero on failure, so the five-second default is restored
                        // here.
                        tiempoEspera = 5000;
                    }
                }
                try
                {
                    DeleteInstallationFile(SpPath, tiempoEspera);
                }
                catch { }
            }
        }

        public static void DeleteInstallationFile(string SpPathFile)
        {
            DeleteInstallationFile(SpPathFile, 5000);
        }

        private static void DeleteInstallationFile(string SpPathFile, int tiempoEspera)
        {
            var bw = new BackgroundWorker { WorkerSupportsCancellation = true };
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerAsync(SpPathFile);

            // Negative timeouts clamp to zero, and the wait ends at the timeout whether or not the
            // delete has finished.
            Thread.Sleep(Math.Max(tiempoEspera, 0));
            // This only sets a flag that bw_DoWork never reads, so a delete already running is not
            // interrupted.
            bw.CancelAsync();
            bw.Dispose();

        }

        static void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            File.Delete((string)e.Argument);
        }
    }
}
