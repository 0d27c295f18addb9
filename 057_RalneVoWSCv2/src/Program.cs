/*
 * Starts the WinForms application. It allows one running instance, decides the licence level,
 * optionally opens the Albatros connection, then runs a CncBoard form. CheckHardwareKey queries
 * the hardware key first. If no key is found, it tries CheckFlexera only when the Simulation ini
 * value is non-zero, and otherwise forces WSCcode to WSC_F. Its inverted result tells CncBoard
 * whether to run in no-hard-key mode. The static WSCcode, SimulatorEnabled, Bench3DLicense and
 * AlbatrosConnection hold what startup found.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using PrinefenUBQ;

namespace RalneVo.WSC.v2
{
    static class Program
    {
        private const int SW_RESTORE = 9;
        /// <summary>
        /// Bit flags tested in byte 32 of the key data. Their numeric order matters because WSCcode
        /// is compared with WSC_F (4).
        /// </summary>
        internal const int WSC_LITE = 0x0001; 
        internal const int WSC_M = 0x0002; 
        internal const int WSC_F = 0x0004; 
        internal const int WSC_BENCH_3D = 0x0008; 

        /// <summary>
        /// Feature names passed to AcquireFeature in CheckFlexera.
        /// </summary>
        private const string FEATURE_LITE = "WSC-lite";
        private const string FEATURE_BENCH = "WSC-bench";
        private const string FEATURE_BENCH3D = "WSC-bench3d";
        private const string FEATURE_BRATELIX = "WSC-bratelix";
        private const string FEATURE_COLLISION = "SIMUL3D-collision";
        
        static HWKeysQueryClass PrinefenUBQKey = null;
        /// <summary>
        /// Stays 0 until checked, becomes -1 when the key has none of the three bits, and otherwise
        /// holds one of the WSC_ flags.
        /// </summary>
        internal static short WSCcode = 0;
        private static RalneVo.PrinefenXUBQ.Licenses _flexLic = null;
        
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Process current = Process.GetCurrentProcess();
            Process[] pList = Process.GetProcessesByName(current.ProcessName);

            // A second process with this name means another instance is already running. Its
            // window is restored if minimized and brought to the front, and this instance ends
            // before any licence check.
            if (pList.Length > 1)	//process already running
            {
                int index = 0;
                // Uses entry 0 unless that entry is this process, in which case it uses entry 1.
                if (pList[0].Id == current.Id)
                {
                    index = 1;
                }
                IntPtr handle = pList[index].MainWindowHandle;

                if (IsIconic(handle))
                {
                    ShowWindowAsync(handle, SW_RESTORE);
                }
                SetForegroundWindow(handle);

                Application.ExitThread(); //terminate this instance
                return;
            }

            // When the process name contains "vshost", the same startup runs without the catch
            // below, so exceptions are not turned into a message box.
            if (current.ProcessName.ToLowerInvariant().Contains("vshost"))
            {
                var noHardKeyRunMode = !CheckHardwareKey();
                ManageAlbatrosObject();
                Application.Run(new CncBoard(noHardKeyRunMode));
                return;
            }

            try
            {
                // An exception thrown by CheckHardwareKey lands in this catch, and the form never
                // runs.
                var noHardKeyRunMode = !CheckHardwareKey();
                ManageAlbatrosObject();
                Application.Run(new CncBoard(noHardKeyRunMode));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "General Error");
            }
        }

        public static bool AlbatrosConnection
        {
            get
            {
                return albatrosConnection;
            }
        }

        private static bool albatrosConnection = false;
        internal static CncInizialization.v2.CncError CncOleInitialization = new CncInizialization.v2.CncError();

        private static bool CheckHardwareKey()
        {
            int kCode = 0;

            // Controllo dati su chiave Hardware
            PrinefenUBQKey = new HWKeysQueryClass();
            kCode = 0;
            // A zero result for this key id counts as found; any other value falls back to the ini
            // and licence checks.
            if (PrinefenUBQKey.CheckHardwareKeyPresence(16034) == 0) // hw key 16034 found
            {
                kCode = 16034;
            }
            else // try flexera
            {
                // Both a failed CheckFlexera and a zero Simulation value end in SetForcedLicense.
                if (RalneVo.ClassLibraries.PrinefenIni.GetIniStringInSection("CNCTPA", "Simulation", "0") != "0")
                {
                    if (CheckFlexera())
                        return true;

                    return SetForcedLicense();
                }

                return SetForcedLicense();
            }

            object indata = PrinefenUBQKey.ReadHardwareKey(kCode);
            byte[] hwData = (byte[])indata;

            // Bit 2 of byte 34 sets CncBoard's laser flag; for example, byte 0x04 gives 1.
            if (hwData != null)
                if (GetBitFlag(hwData[34], 2) == 1)
                    CncBoard._laserEnable = true;

            // WSCcode first check 
            WSCcode = -1;
            // The lowest matching flag wins, so a byte 32 of 0x05 yields WSC_LITE even though the
            // WSC_F bit is also set.
            if ((hwData[32] & WSC_LITE) > 0) WSCcode = WSC_LITE;
            else if ((hwData[32] & WSC_M) > 0) WSCcode = WSC_M;
            else if ((hwData[32] & WSC_F) > 0) WSCcode = WSC_F;

            // Settings
            SimulatorEnabled = (hwData[39] == 48 || hwData[39] == 16);
            Bench3DLicense = ((hwData[32] & WSC_BENCH_3D) > 0);

            // WSC_LITE (1), WSC_M (2) and -1 throw here, so past this check the method always
            // returns true.
            if (WSCcode < WSC_F)
                throw new System.Exception("WSC License not found!");

            return (WSCcode >= WSC_F);
        }

        private static bool CheckFlexera()
        {
            try
            {
                _flexLic = new RalneVo.PrinefenXUBQ.Licenses();

                SimulatorEnabled = _flexLic.AcquireFeature(string.Empty, FEATURE_COLLISION);
                Bench3DLicense = _flexLic.AcquireFeature(string.Empty, FEATURE_BENCH3D);

                // Features are tried from the highest level down, and the first one acquired sets
                // WSCcode. The simulator and bench flags above are set regardless. Any exception
                // returns false, keeping whatever was already set.
                if (_flexLic.AcquireFeature(string.Empty, FEATURE_BRATELIX))
                    WSCcode = WSC_F;
                else if (_flexLic.AcquireFeature(string.Empty, FEATURE_BENCH))
                    WSCcode = WSC_M;
                else if (_flexLic.AcquireFeature(string.Empty, FEATURE_LITE))
                    WSCcode = WSC_LITE;
            }
            catch
            {
                return false;
            }

            return (WSCcode >= WSC_F);
        }


        private static void ManageAlbatrosObject()
        {

            // Any OffLine value other than "0" skips the connection, leaving AlbatrosConnection
            // false.
            var offLine = PrinefenIni.GetIniStringInSection("PRINEFEN", "OffLine", "0") != "0";

            if (!offLine) /* run online */
            {
                var isAlbatrosInstalled = CncBoard.GetAlbatrosVersion();

                // The splash is shown and repainted so that it is visible while InitConnection
                // runs on this thread.
                var splash = new CreateAlbatrosForm();
                splash.Show();
                splash.Refresh();

                CncOleInitialization.Albatros32 = isAlbatrosInstalled;
                albatrosConnection = CncOleInitialization.InitConnection();

                splash.Close();
            }

        }

        /// <summary>
        /// Returns bit BitN of MyByte as 0 or 1 by masking and shifting. Example: 0x06 with BitN 2
        /// gives 6 &amp; 4 = 4, then 4 &gt;&gt; 2 = 1. A BitN outside 0–7 returns -1.
        /// </summary>
        private static int GetBitFlag(byte MyByte, int BitN)
        {
            byte temp;
            int ritorno;

            switch (BitN)
            {
                case 0:
                    temp = (byte)(MyByte & 1);
                    ritorno = Convert.ToInt32(temp);
                    break;
                case 1:
                    temp = (byte)(MyByte & 2);
                    temp = Convert.ToByte(temp >> 1);
                    ritorno = Convert.ToInt32(temp);
                    break;
                case 2:
                    temp = (byte)(MyByte & 4);
                    temp = Convert.ToByte(temp >> 2);
                    ritorno = Convert.ToInt32(temp);
                    break;
                case 3:
                    temp = (byte)(MyByte & 8);
                    temp = Convert.ToByte(temp >> 3);
                    ritorno = Convert.ToInt32(temp);
                    break;
                case 4:
                    temp = (byte)(MyByte & 16);
                    temp = Convert.ToByte(temp >> 4);
                    ritorno = Convert.ToInt32(temp);
                    break;
                case 5:
                    temp = (byte)(MyByte & 32);
                    temp = Convert.ToByte(temp >> 5);
                    ritorno = Convert.ToInt32(temp);
                    break;
                case 6:
                    temp = (byte)(MyByte & 64);
                    temp = Convert.ToByte(temp >> 6);
                    ritorno = Convert.ToInt32(temp);
                    break;
                case 7:
                    temp = (byte)(MyByte & 128);
                    temp = Convert.ToByte(temp >> 7);
                    ritorno = Convert.ToInt32(temp);
                    break;
                default:
                    ritorno = -1;
                    break;
            }
            return (ritorno);
        }

        /// <summary>
        /// Grants the WSC_F level without a key but returns false, so Main passes true for
        /// no-hard-key mode.
        /// </summary>
        private static bool SetForcedLicense()
        {
            WSCcode = WSC_F;
            return false;
        }

        internal static bool SimulatorEnabled = false;
        internal static bool Bench3DLicense = false;

        private static bool SetForegroundWindow(IntPtr hWnd) { return WinApi.User32.SetForegroundWindow(hWnd); }
        private static bool ShowWindowAsync(IntPtr hWnd, int nCmdShow) { return WinApi.User32.ShowWindowAsync(hWnd, nCmdShow); }
        private static bool IsIconic(IntPtr hWnd) { return WinApi.User32.IsIconic(hWnd); }
    }
}
