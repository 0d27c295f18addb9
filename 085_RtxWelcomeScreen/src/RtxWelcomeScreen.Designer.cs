using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;

namespace RtxWelcomeScreen
{
    /// <summary>
    /// Main class for this application.
    /// Generates the form that is displayed to user[s].
    /// </summary>
    public partial class RtxWelcomeScreen : Form
    {
        private bool checkRegKey;   // true if user is admin, false otherwise
        private string rtxdir, allUserprof;
        private bool isXp;
        private const string xpVersionNo = "5.1.2600";

        /// <summary>
        /// Default contructor.
        /// Initializes component, and 
        /// sets 4 private data registers.
        /// </summary>
        public RtxWelcomeScreen()
        {
            checkRegKey = false;    // automatically denies permission to edit registery
            rtxdir = trimPathStr(Environment.GetEnvironmentVariable("RtxDir"));
            allUserprof = trimPathStr(Environment.GetEnvironmentVariable("ALLUSERSPROFILE"));
            isXp = System.Text.RegularExpressions.Regex.Match(
                       Environment.OSVersion.ToString(), @"[0-9].[0-9].[0-9]+"
                       ).ToString().Equals(xpVersionNo);

            InitializeComponent();
        }

        /// <summary>
        /// Second constructor.
        /// Initializes component, and
        /// sets 4 private data registers.
        /// </summary>
        /// <param name="userRun"></param>
        public RtxWelcomeScreen(bool userRun)
        {
            rtxdir = trimPathStr(Environment.GetEnvironmentVariable("RtxDir"));
            allUserprof = trimPathStr(Environment.GetEnvironmentVariable("ALLUSERSPROFILE"));
            isXp = System.Text.RegularExpressions.Regex.Match(
                       Environment.OSVersion.ToString(), @"[0-9].[0-9].[0-9]+"
                       ).ToString().Equals(xpVersionNo);

            // negates bool value (user must have admin priviledges, set by form_load event
            checkRegKey = !userRun;

            // Finish constructing form
            InitializeComponent();
        }


        /// <summary>
        /// This is called after form's constructor. 
        /// If the current user has admin priviledges, allows user to
        /// alter the registery edited by the RTX SDK installer.
        /// If user does not have admin priviledges, hides regkey checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RtxWelcomeScreen_Load(object sender, EventArgs e)
        {
            // sets product name (from registery)
            string prodName = "RTX 2011 with Service pack 1";
            string regKey = @"SOFTWARE\RennoLix\RTX";

            // hide checkbox if form was not started by admin
            checkBox_disable.Visible = checkRegKey;

            using (RegistryKey regk = Registry.LocalMachine.OpenSubKey(regKey, false))
            {
                object result = null;
                if (regk != null)
                {
                    if ((result = regk.GetValue("DisplayName")) != null)
                    {
                        // sets product name
                        prodName = result.ToString();
                    }
                }
            }// end of using

            // removes company name
            prodName = prodName.Replace("RennoLix ", "");

            // finalize name and updates label
            label_prodName.Text = prodName;
        }// end of function

        /// <summary>
        /// Closes form (via the 'close' label).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }// end of function

        /// <summary>
        /// Called on exit of form.
        /// Changes status on whether to
        /// display that form at user login.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RtxWelcomeScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!checkRegKey || !checkBox_disable.Checked)
                return; // nothing to do
            // Else... flag not to show this screen at logon
            // .....This will inform the RTX installation program to 
            // .....not start this program next time somebody logs on.

            String keyName = "ShowWelcome";
            String regKey = @"SOFTWARE\RennoLix\RTX";

            try
            {
                makeHKCUKey(regKey); // assures that key to be changes already exists
                // creates VC based reg key for current user to handle
                using (RegistryKey regk = Registry.CurrentUser.OpenSubKey(regKey, true))
                {
                    if (regk == null)
                        throw new Exception(String.Format("Coould not create RTX regkey!"));
                    regk.SetValue(keyName, 0);  // turn to false exit
                }// end of using
            }
            catch (Exception ex)
            {
                showErrMsgBox(ex.Message);
            }// end of catch block

        }// end of function


        /// <summary>
        /// For windows installer to work, regkeys entering HKLM need to 
        /// be visible to VBscript. However, HKCU keys will be sent to VC-based
        /// path under currentUser before running any process (which could not 
        /// be read by VBScript.)
        /// 
        /// This function takes any HKLM key, and creates HKCU key (if not existing)
        /// </summary>
        /// <param name="regKeys"></param>
        private void makeHKCUKey(string regKeys)
        {
            int pos = 0;
            string visitedRegKey = null;

            // continue this while loop until the whole regKey string is not visited
            while (regKeys != null)
            {
                pos = regKeys.IndexOf('\\');// check if there are more subkeys

                // no more to check, add remaining chars to visisted string
                if (pos == -1)
                {
                    visitedRegKey += regKeys; // add string to visited
                    regKeys = null; // set out of scope for this loop
                }
                else
                {
                    // add visited keys, until encounter '\\' char
                    visitedRegKey += regKeys.Substring(0, pos) + @"\";

                    if (visitedRegKey == null)
                        throw new Exception(String.Format(
                            "Bad reg key given to function makeHKCUKey!"
                        )
                    );   // paranoid check

                    regKeys = regKeys.Substring(pos + 1, regKeys.Length - pos - 1);
                }

                using (RegistryKey regk = Registry.CurrentUser.OpenSubKey(visitedRegKey, true))
                {
                    // checks that createSubKey has been called on RTX regkey (in HKcu) --- VC SW will read path from HKCU
                    if (regk == null)
                        using (Registry.CurrentUser.CreateSubKey(visitedRegKey)) { }
                }// end of using

            }// end of while function

        }


        /// <summary>
        /// Opens overview video in media player
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_overview_Click(object sender, EventArgs e)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = allUserprof + @"\RTX\videos\RTXOverview.wmv";
                checkFileExists(proc.StartInfo.FileName);
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }
        }


        /// <summary>
        /// Opens quick start video in Windows Media Player
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_quickstart_Click(object sender, EventArgs e)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = allUserprof + @"\RTX\videos\RTXQuickStart.wmv";
                checkFileExists(proc.StartInfo.FileName);
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }
        }// end of function

        /// <summary>
        /// Open IE to visit support videos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_vidLib_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = "iexplore.exe";
                proc.StartInfo.Arguments = "http://www.videos.example/videolibrary.htm";
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }// end of try-catch construct
        }// end of function

        /// <summary>
        /// Opens RTX control panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_rtxClt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string controlpanelDir = rtxdir + @"\bin";
            try
            {
                if (isXp)
                {
                    controlpanelDir = trimPathStr(Environment.GetEnvironmentVariable("windir")) + @"\system32";
                }

                Process proc = new Process();
                // workaround: call RTX control panel with reference to RtxDir
                proc.StartInfo.FileName = controlpanelDir + @"\Rtx.cpl";
                proc.StartInfo.WorkingDirectory = controlpanelDir;
                checkFileExists(proc.StartInfo.FileName);
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }
        }// end of function

        /// <summary>
        /// Opens RTX demo executable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_rtxDemo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process proc = new Process();

                string demodir = rtxdir + @"\tools\RtxDemo";
                proc.StartInfo.FileName = demodir + "\\RtxDemoNative.exe";
                proc.StartInfo.WorkingDirectory = demodir;
                checkFileExists(proc.StartInfo.FileName);
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }
        }// end of function

        /// <summary>
        /// Upon firing, generates a thread to open RTX analyzer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_rtxAna_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Threading.Thread t =
                    new System.Threading.Thread(new System.Threading.ThreadStart(this.ProcController));
                t.IsBackground = true;
                t.Name = "Process Controller";
                t.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }// end of catch block
        }// end of function


        /// <summary>
        /// Waits for RTX analyzer to finish before opening txt file.
        /// This function is entered as delegate from a separate thread.
        /// If it doesn't exit in 60 s, function will end with 
        /// informative popup.
        /// </summary>
        private void ProcController()
        {
            try
            {
                using (Process proc = new Process())
                using (Process txproc = new Process())
                {

                string datstr, timestr;
                string txpath, wdir;
                // appends current date and time onto string
                datstr = DateTime.Now.ToString("dd.MM.yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                timestr = DateTime.Now.ToString("HH.mm.ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                // append to filename
                txpath = trimPathStr(Environment.GetFolderPath(
                            Environment.SpecialFolder.Desktop)
                         )
                         + @"\RTXAnalyzer"
                         + "_" + datstr
                         + "_" + timestr + ".txt";

                // opens rtx analyzer with parameter, adds path /bin
                wdir = rtxdir + @"\bin";
                proc.StartInfo.FileName = wdir + "\\RtxAnalyzer.exe";
                proc.StartInfo.WorkingDirectory = wdir;
                proc.StartInfo.Arguments = "/a /f \"" + txpath + "\"";
                checkFileExists(proc.StartInfo.FileName);
                // sets exe for subsequent starting
                txproc.StartInfo.FileName = txpath;

                // start proc , wait 60 s for process to finish
                proc.Start();
                proc.WaitForExit(60000); // wait for process to exit, else continue

                if (proc.HasExited && File.Exists(txpath))
                    txproc.Start();
                else
                    throw new Exception(String.Format(
                        "Rtx Analyzer could not finish properly!"));
                }
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }
        }// end of function

        /// <summary>
        /// Opens a releasenotes viewer and displays latest release notes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_relsnotes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = rtxdir + @"\RTXSDKRelNotes.pdf";
                checkFileExists(proc.StartInfo.FileName);
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }
        }// end of function

        /// <summary>
        /// Opens folder with minitutorial project folders/txt files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_tut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = "explorer.exe";
                proc.StartInfo.Arguments = "\"" + rtxdir + @"\help\minitutorials""";
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }// end of try-catch construct
        }// end of function
        /// <summary>
        /// Opens HTML help file for SDK & RTX product (Control editor, Job editor, API, tools, examples)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_prodDoc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = rtxdir + @"\help\RTX.chm";
                checkFileExists(proc.StartInfo.FileName);
                proc.Start();
            }
            catch (Exception err)
            {
                showErrMsgBox(err.Message);
            }
        }// end of function

        /// <summary>
        /// Closes form (via the 'close' button).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }// end of function

        /// <summary>
        /// Checks file exists, throws if not.
        /// </summary>
        /// <param name="fileName"></param>
        private void checkFileExists(string fileName)
        {
            if (!File.Exists(fileName))
                throw new Exception(String.Format("Cannot find file: '{0}'!", fileName));
        }// end of function


        /// <summary>
        /// Errorbox with hand icon.
        /// </summary>
        /// <param name="msg"></param>
        private void showErrMsgBox(String msg)
        {
            MessageBox.Show(msg, "RTX Welcome Screen",
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }// end of funtion


        /// <summary>
        /// Removes multiple '\' chars, or last appended '\' from regular path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string trimPathStr(string path)
        {
            if (path == null)
                return null;

            path = System.Text.RegularExpressions.Regex.Replace(path, @"[\\]+", @"\");

            if (path.EndsWith(@"\"))
                path = path.TrimEnd('\\');
            return path;
        }// end of function
    }// end of class

}// end of namespace
