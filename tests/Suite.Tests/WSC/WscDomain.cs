using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Suite.Tests.WSC
{
    /// <summary>
    /// The list manager reads prinefen.ini once, beside its assemblies: each job runs in a new
    /// application domain whose folder holds a copy of the test's assemblies and an ini whose Bin is
    /// that folder and whose [CNCBOARD] RemotingPort is a free port. The job finds the folder under
    /// the domain's data "dir" and the port under "port", and leaves its results there.
    /// </summary>
    internal static class WscDomain
    {
        internal static void Run(CrossAppDomainDelegate job, Action<AppDomain> check)
        {
            string dir = Path.Combine(Path.GetTempPath(), "WscDomain" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "SYSTEM", "WSC"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(bin))
                if (file.EndsWith(".dll") || file.EndsWith(".exe"))
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            // the machines grid's language file, which the build puts in the list manager's folder
            string machineLanguage = Path.Combine(bin, "SYSTEM", "WSC", "machine.xmlng");
            if (File.Exists(machineLanguage))
                File.Copy(machineLanguage, Path.Combine(dir, "SYSTEM", "WSC", "machine.xmlng"));
            File.WriteAllText(Path.Combine(dir, "Albatros32.cfg"), "# no modules\n");
            int port = FreePort();
            File.WriteAllText(Path.Combine(dir, "prinefen.ini"), "[prinefen]\r\nBin=" + dir + "\r\n[CNCBOARD]\r\nRemotingPort=" + port + "\r\n");
            AppDomain domain = AppDomain.CreateDomain("WscDomain", null, new AppDomainSetup { ApplicationBase = dir });
            try
            {
                domain.SetData("dir", dir);
                domain.SetData("port", port);
                domain.DoCallBack(job);
                check(domain);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        internal static string Dir { get { return (string)AppDomain.CurrentDomain.GetData("dir"); } }
        internal static int Port { get { return (int)AppDomain.CurrentDomain.GetData("port"); } }

        internal static void Set(string name, object value)
        {
            AppDomain.CurrentDomain.SetData(name, value);
        }

        /// <summary>Pumps the window messages until done holds or the time is up.</summary>
        internal static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
