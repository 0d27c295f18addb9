/*
 * Writes a leveled, timestamped text log for the barcode tool, taking its threshold and folder
 * from the BarCode section of the shared INI file held in MainWindow.TPAini. The first call to Log
 * or GetInstance builds the single instance. That instance writes defaults for missing or invalid
 * settings back into the INI file, empties the log file and writes a header with the start time
 * and operating system. Later Log calls append a line only when their level reaches the threshold.
 */
using ConfigFiles;
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace Barcode4._2
{
    class Logger
    {
        private static Logger instance;
        public enum Level { All, Trace, Debug, Info, Warning, Error, Fatal, Off };
        /// <summary>
        /// Set once in the constructor; later changes to LogLevel in the INI file have no effect on
        /// this instance.
        /// </summary>
        private Level currentLevel;
        private string logFilePath = "C:\\WdFlash\\TMP\\";
        private string logFilePathName = "C:\\WdFlash\\TMP\\Barcode.log";

        private Logger() {

            if (MainWindow.TPAini == null)
            {
                MainWindow.TPAini = new INIFile("TPA.ini");
            }
            string loglevel = MainWindow.TPAini.GetValue("BarCode", "LogLevel");
            // Enum.IsDefined matches names case-sensitively, so "warning" or "3" is rejected and
            // replaced in the file by "Warning".
            if (loglevel == null || !Enum.IsDefined(typeof(Level), loglevel))
            {
                MainWindow.TPAini.SetValue("BarCode", "LogLevel", Level.Warning.ToString());
                loglevel = Level.Warning.ToString();
            }
            currentLevel = (Level) Enum.Parse(typeof(Level), loglevel);
            // Logfile folder
            logFilePath = MainWindow.TPAini.GetValue("BarCode", "LogFolder");
            // GetValue returns null both for an absent key and for an empty value such as
            // "LogFolder=", so both cases get the default folder.
            if (logFilePath == null)
            {
                MainWindow.TPAini.SetValue("BarCode", "LogFolder", logFilePath = "C:\\WdFlash\\TMP\\");
            }
            try
            {
                // Used only for its exception: GetFullPath throws on a malformed path, and the
                // result is discarded.
                string _ = Path.GetFullPath(logFilePath);
            }
            catch (Exception err){
                MessageBox.Show("The logfile path set in the config is invalid: " + err, "Invalid Path");
                logFilePath = "C:\\WdFlash\\TMP\\";
                MainWindow.TPAini.SetValue("BarCode", "LogFolder", logFilePath);
            }
            

            // Plain concatenation, so the folder needs a trailing backslash: "D:\Logs" gives the
            // file "D:\LogsBarcode.log".
            logFilePathName = logFilePath + "Barcode.log";

            // create the folders/files if they don't exist
            if (!Directory.Exists(logFilePath))
            {
                Directory.CreateDirectory(logFilePath);
            }
            // initialize logfile
            File.WriteAllText(logFilePathName, String.Empty);
            String osDesc = "";
            String osArch = "";
            // Query Management Information
            ManagementObjectSearcher os = new ManagementObjectSearcher("select * from Win32_OperatingSystem");
            // If several instances come back, the last one wins. A missing property leaves its
            // header line empty.
            // Mono has no WMI on Linux: the header then names the system from Environment.
            ManagementObjectCollection found = null;
            try { found = os.Get(); } catch (NotImplementedException) { osDesc = "Operating System Name  :  " + Environment.OSVersion; }
            if (found != null)
            foreach (ManagementObject os_1 in found)
            {
                if (os_1["Caption"] != null)
                {
                    osDesc = "Operating System Name  :  " + os_1["Caption"].ToString();
                }
                if (os_1["OSArchitecture"] != null)
                {
                    osArch = "Operating System Architecture  :  " + os_1["OSArchitecture"].ToString();
                }            
            }

            File.AppendAllLines(logFilePathName, new string[] {"F4 Barcode Logfile", "Started: " + DateTime.Now.ToString(), osDesc, osArch});
        }

        // 
        // Singleton:
        // Returns Logger Object instance and instantiates once, if not already instantiated
        //
        public static Logger GetInstance()
        {
            if (instance == null)
            {
                instance = new Logger();
            }
            return instance;
        }
        
        public static void Log(String message, Level level)
        {
            GetInstance().InstanceLog(message, level);
           
        }


        // writes a message to the log file
        public void InstanceLog(String message, Level level)
        {
            // Levels compare by declaration order: with threshold Warning, Info is dropped and
            // Error is written; All lets every level through, and Off passes only messages logged
            // at Off.
            if (level>= currentLevel)
                File.AppendAllText(logFilePathName, DateTime.Now.ToString("HH:mm:ss") + " [" + Enum.GetName(typeof(Level), level) + "] " +
                    message + Environment.NewLine);
        }

    }
}
