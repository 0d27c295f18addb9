/*
 * Watches for running processes whose names are on a built-in list or in an optional text file,
 * shows them in a list view, kills them on request, and packs product folders into zip archives.
 * The constructor fills _names first. After that, CheckActiveProcesses rebuilds _activeProcesses
 * from the live process table, UpdateLists mirrors that map into the list view, and
 * KillActiveProcesses reads both the map and the selection. With the install flag the form kills
 * every match once and then ends its own process; otherwise a one-second timer repeats the
 * check-and-refresh cycle. The two archive buttons copy files into a shared temporary folder, zip
 * it and delete it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.IO.Compression;

namespace ZenvoDex
{
    public partial class TaskManager : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Uppercased process names to watch: the built-in entries plus one per line of the
        /// external file. Duplicates do no harm because the list is only queried with Contains.
        /// </summary>
        private List<string> _names;
        /// <summary>
        /// Maps an uppercase name to its Process. A second instance of a name is stored under the
        /// name plus "$" and a millisecond, so the kill-all path reaches it but it never gets a
        /// list item of its own.
        /// </summary>
        private Hashtable _activeProcesses;
        /// <summary>
        /// A WinForms timer, so Tick is raised on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer _tmr;
        /// <summary>
        /// Shared by both archive buttons, so the file name chosen last stays preselected on the
        /// next click.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog sfd;

        public TaskManager(bool bCalledFromInstall)
        {
            _names = new List<string>();
            _activeProcesses = new Hashtable();
            _tmr = new System.Windows.Forms.Timer();
            sfd = new System.Windows.Forms.SaveFileDialog();

            InitializeComponent();

            if (!bCalledFromInstall)
                this.Visible = false;
            // A missing or unreadable name file must not stop start-up. The exception is dropped,
            // the built-in names are still added, and any lines read before the failure stay in
            // _names.
            try
            {
                LoadExternalProcessNames();
            }
            catch
            {
            }
            InitProcessNames();

            // Install mode: the list view is still empty here, so KillActiveProcesses takes its
            // kill-everything branch. After a two-second pause every process with this program's
            // name is killed, this one included, which ends the run before any timer starts.
            if (bCalledFromInstall)
            {
                DirectlyKillAll();
                Thread.Sleep(2000);
                Process[] prs = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
                foreach (Process pr in prs)
                    pr.Kill();
            }
            else
                StartTimer();

        }

        /// <summary>
        /// A single pass without list refreshes: fill the map, then kill. The kill must come after
        /// the check because it reads the map.
        /// </summary>
        void DirectlyKillAll()
        {
            CheckActiveProcesses();
            KillActiveProcesses();
        }
        #region Tools zur Aktualisierung der aktuellen Zustände

        void StartTimer()
        {
            _tmr.Interval = 1000;
            _tmr.Tick += new EventHandler(_tmr_Tick);
            _tmr.Start();
        }

        /// <summary>
        /// Because this runs on the UI thread, Invoke calls UpdateLists right away, and the map
        /// cannot change between the two calls.
        /// </summary>
        private void _tmr_Tick(object sender, EventArgs e)
        {
            CheckActiveProcesses();
            listViewEx1.Invoke(new MethodInvoker(UpdateLists));
        }



        /// <summary>
        /// Syncs the list view with the map in two passes: first drop items whose uppercased text
        /// is no longer a key, then add one item per process name not yet shown. Example: two
        /// devenv processes under keys DEVENV and DEVENV$512 yield a single item "devenv". When one
        /// of them exits, the next check stores the survivor under DEVENV, so the item stays.
        /// </summary>
        void UpdateLists()
        {
            listViewEx1.BeginUpdate();
            for (int i = 0; i < listViewEx1.Items.Count; i++)
            {
                ListViewItem item = listViewEx1.Items[i];

                if (!_activeProcesses.ContainsKey(item.Text.ToUpperInvariant()))
                {
                    listViewEx1.Items.Remove(item);
                    // Step back because removal shifts the following items down by one index;
                    // without this the item after a removed one would be skipped.
                    i--;
                }
            }
            // Alle aktuellen werte
            foreach (DictionaryEntry entry in _activeProcesses)
            {
                Process pr = (Process)entry.Value;
                if (!YetIn(pr.ProcessName))
                    listViewEx1.Items.Add(pr.ProcessName, pr.ProcessName);
            }

            listViewEx1.EndUpdate();
            // The machine archive can only be made while no watched process is listed.
            btnMachine.Enabled = listViewEx1.Items.Count == 0;
        }

        /// <summary>
        /// Rebuilds the map from scratch on every call, so an exited process simply drops out.
        /// Names are compared uppercased, so matching ignores case.
        /// </summary>
        void CheckActiveProcesses()
        {
            Process[] prs = Process.GetProcesses();
            int self = Process.GetCurrentProcess().Id;
            _activeProcesses.Clear();
            foreach (Process p in prs)
            {
                // Mono reads a process name when first asked: a process that ended since the list was made has none.
                try { if (p.ProcessName == null) continue; } catch (InvalidOperationException) { continue; }
                // this program itself is neither listed nor killed (its own name is in the list for its other copies)
                if (p.Id == self) continue;
                if (_names.Contains(p.ProcessName.ToUpperInvariant()))
                {
                    if (_activeProcesses.ContainsKey(p.ProcessName.ToUpperInvariant()))
                    {
                        // try to write in same context object 2x
                        _activeProcesses.Add(p.ProcessName.ToUpperInvariant() + "$" + DateTime.Now.Millisecond, p);
                        // The pause moves the clock on by at least 10 ms before another duplicate
                        // of a name is keyed, so the next one gets a different millisecond suffix.
                        Thread.Sleep(10);
                    }
                    else
                        _activeProcesses.Add(p.ProcessName.ToUpperInvariant(), p);
                }
            }
        }

        /// <summary>
        /// An exact, case-sensitive match on item text. Items are added with ProcessName as their
        /// text, so the same casing is compared on both sides.
        /// </summary>
        bool YetIn(string p)
        {
            foreach (ListViewItem item in listViewEx1.Items)
            {
                if (item.Text == p)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Appends each line of the file, uppercased, to _names. The file name is joined directly
        /// to the string returned by GetDirSystem, and if the file is absent nothing is added.
        /// </summary>
        void LoadExternalProcessNames()
        {
            if (!File.Exists(PrinefenIni.GetDirSystem() + "PrinefenTasManIgnored.txt"))
                return;

            using (StreamReader reader = new StreamReader(PrinefenIni.GetDirSystem() + "PrinefenTasManIgnored.txt"))
            {
                while (!reader.EndOfStream)
                    _names.Add(reader.ReadLine().ToUpperInvariant());
                reader.Close();
            }
        }
        /// <summary>
        /// Built-in watch list, uppercased like the external entries so the lookup in
        /// CheckActiveProcesses matches whatever casing is written here.
        /// </summary>
        void InitProcessNames()
        {
            _names.Add("ACAD".ToUpperInvariant());
            _names.Add("winword".ToUpperInvariant());
            _names.Add("PrinefenInstallationLauncher".ToUpperInvariant());
            _names.Add("installer".ToUpperInvariant());
            _names.Add("PrinefenExit".ToUpperInvariant());
            _names.Add("ecpro".ToUpperInvariant());
            _names.Add("ZenvoDex".ToUpperInvariant());
            _names.Add("PrinefenIconManager".ToUpperInvariant());
            _names.Add("PrinefenModeler".ToUpperInvariant());
            _names.Add("PrinefenConnect".ToUpperInvariant());
            _names.Add("N911".ToUpperInvariant());
            _names.Add("TpgEis".ToUpperInvariant());
            _names.Add("CDispl".ToUpperInvariant());
            _names.Add("CAUTOMAT".ToUpperInvariant());
            _names.Add("TpgCsr".ToUpperInvariant());
            _names.Add("PrinefenRepair".ToUpperInvariant());
            _names.Add("T2P".ToUpperInvariant());
            _names.Add("PrinefenDesigner2Process".ToUpperInvariant());
            _names.Add("PrinefenDesigner".ToUpperInvariant());
            _names.Add("PrinefenConvert2D".ToUpperInvariant());
            _names.Add("PrinefenGps".ToUpperInvariant());
            _names.Add("PrinefenSAFEReport".ToUpperInvariant());
            _names.Add("PrinefenTemplates".ToUpperInvariant());
            _names.Add("CGen".ToUpperInvariant());
            _names.Add("GLFSAUTOGEN".ToUpperInvariant());
            _names.Add("CWIRING".ToUpperInvariant());
            _names.Add("PrinefenInstaller".ToUpperInvariant());
            _names.Add("WINCAD".ToUpperInvariant());
            _names.Add("PrinefenDesigner2Doc".ToUpperInvariant());
            _names.Add("PrinefenVisualize".ToUpperInvariant());
            _names.Add("PrinefenDxf2sdf".ToUpperInvariant());
            _names.Add("PADTASR".ToUpperInvariant());
            _names.Add("TIPSMGE".ToUpperInvariant());
            _names.Add("CAUTOMATAE".ToUpperInvariant());
            _names.Add("FRS".ToUpperInvariant());
            _names.Add("PADT".ToUpperInvariant());
            _names.Add("WBWM".ToUpperInvariant());
            _names.Add("WBICM".ToUpperInvariant());
            _names.Add("WBSC".ToUpperInvariant());
            _names.Add("BROWSERNET".ToUpperInvariant());
            _names.Add("JMESELC".ToUpperInvariant());
            _names.Add("core_upgrade".ToUpperInvariant());
            _names.Add("DocumentsRep".ToUpperInvariant());
            _names.Add("3002R".ToUpperInvariant());
            _names.Add("CLASSFICATN".ToUpperInvariant());
            _names.Add("VALIDATE".ToUpperInvariant());
            _names.Add("OFFLINVALID".ToUpperInvariant());
            _names.Add("BUDGETEST".ToUpperInvariant());
            _names.Add("BOMVALID".ToUpperInvariant());
            _names.Add("MEKA".ToUpperInvariant());
            _names.Add("PrinefenViewer".ToUpperInvariant());
            _names.Add("PrinefenForgeScript.Cmd".ToUpperInvariant());
            // VS
            _names.Add("PerfWatson2".ToUpperInvariant());
            _names.Add("devenv".ToUpperInvariant());
        }

        #region

        /// <summary>
        /// Kills the selected items if there are any, otherwise every process in the map. Each
        /// failure shows a message box, and the remaining kills go on. A selected name only reaches
        /// its first instance.
        /// </summary>
        void KillActiveProcesses()
        {
            string sName = "";

            // A selection can only exist once the timer has filled the list; in install mode it is
            // always empty.
            if (listViewEx1.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listViewEx1.SelectedItems)
                {
                    try//DieTopliste  
                    {
                        // sName is set before the lookup so the error caption names the item. A
                        // name no longer in the map yields null, and the call then throws into the
                        // message box below.
                        sName = item.Text;
                        ((Process)_activeProcesses[item.Text.ToUpperInvariant()]).Kill();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Kills " + sName + " failed");
                    }
                }
            }
            else
            {
                // Walks the map itself rather than the list, so the "$"-suffixed duplicates are
                // killed too.
                foreach (DictionaryEntry de in _activeProcesses)
                {
                    try
                    {
                        Process pr = (Process)de.Value;

                        sName = pr.ProcessName;
                        pr.Kill();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Kills " + sName + " failed");
                    }
                }
            }
        }

        #endregion
        #endregion

        #region Buttons
        private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The timer is paused while killing because each error message box runs a modal loop, in
        /// which Tick could fire and clear the map the kill loop is still enumerating.
        /// </summary>
        void kIll_Click(object sender, EventArgs e)
        {
            _tmr.Stop();
            KillActiveProcesses();
            _tmr.Start();
        }

        /// <summary>
        /// Zips machine settings: module folders 0 to 9 under DirCad, stopping at the first missing
        /// index, then PrinefenI.ini from the bin folder, the system folder, and usr from the CAD
        /// config folder. Example: if modules 0 and 1 exist but 2 does not, the archive gets
        /// DirCad\0 and DirCad\1, and indexes 3 to 9 are never checked.
        /// </summary>
        private void btnMachine_Click(object sender, EventArgs e)
        {
            try
            {
                // temporary directory : we save all needed files, then zip and delete
                string sTempDir = PrinefenIni.GetDirTmp() + "$kill_to_do$";
                // Deleted first so stale files from an earlier run cannot end up in the archive or
                // make CopyTo fail on an existing name.
                if (Directory.Exists(sTempDir))
                    Directory.Delete(sTempDir, true);
                Directory.CreateDirectory(sTempDir);
                Directory.CreateDirectory(sTempDir + "\\DirCad");

                sfd.Filter = "Zip Files|*.zip";
                sfd.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

                // On cancel the empty staging folder stays behind; the next click of either button
                // deletes it.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    for (int nModule = 0; nModule < 10; nModule++)
                    {
                        if (!Directory.Exists(PrinefenIni.GetDirModule(nModule)))
                            break;

                        CopyFilesRecursively(PrinefenIni.GetDirModule(nModule), sTempDir + "\\DirCad\\" + nModule);
                    }

                    // Unlike the folder copies, this throws if the ini file is missing, which
                    // sends control to the failure message and leaves the staging folder in place.
                    File.Copy(PrinefenIni.GetDirBin() + "PrinefenI.ini", sTempDir + "\\PrinefenI.ini");

                    CopyFilesRecursively(PrinefenIni.GetDirSystem(), sTempDir + "\\system");
                    CopyFilesRecursively(PrinefenIni.GetDirCadConfig() + "\\usr", sTempDir + "\\usr");

                    // delete existing zip-file 
                    if (File.Exists(sfd.FileName)) File.Delete(sfd.FileName);

                    // star zip
                    ZipFile.CreateFromDirectory(sTempDir, sfd.FileName, CompressionLevel.Optimal, false);

                    // remove temporary files
                    Directory.Delete(sTempDir, true);
                    // Reached only after both the zip and the cleanup succeeded. Because the base
                    // folder is excluded, the zip root holds DirCad, system, usr and PrinefenI.ini
                    // directly.
                    MessageBox.Show("SAFE succesfully generated", "Infos", MessageBoxButtons.OK);
                }
            }
            catch (Exception exc)
            {
                // Any failure while staging, copying or zipping ends here. The staging folder may
                // remain until the next click.
                MessageBox.Show(exc.Message, "SAFEs creation failure");
            }
        }

        /// <summary>
        /// Archives the whole product folder under "PrinefenWin" in the zip. It uses the same
        /// temporary folder as the machine archive.
        /// </summary>
        private void btnPrograms_Click(object sender, EventArgs e)
        {
            try
            {
                // temporary directory : we save all needed files, then zip and delete
                string sTempDir = PrinefenIni.GetDirTmp() + "$kill_to_do$";
                if (Directory.Exists(sTempDir))
                    Directory.Delete(sTempDir, true);
                Directory.CreateDirectory(sTempDir);

                sfd.Filter = "Zip Files|*.zip";
                sfd.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // If the product folder does not exist, nothing is copied and the zip is
                    // written empty.
                    CopyFilesRecursively(PrinefenIni.GetDirProduct(), sTempDir + "\\PrinefenWin");

                    // delete existing zip-file 
                    if (File.Exists(sfd.FileName)) File.Delete(sfd.FileName);

                    // star zip
                    ZipFile.CreateFromDirectory(sTempDir, sfd.FileName, CompressionLevel.Optimal, false);

                    // remove temporary files
                    Directory.Delete(sTempDir, true);
                    MessageBox.Show("SAFE succesfully generated", "Infos", MessageBoxButtons.OK);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "SAFEs creation failure");
            }
        }

        #endregion

        /// <summary>
        /// Entry point that takes paths. It returns silently when the source is missing, so callers
        /// need no existence check for optional folders such as usr, and it creates the target and
        /// any missing parents before recursing.
        /// </summary>
        public static void CopyFilesRecursively(string sourcePath, string targetPath)
        {
            // abort if source directory doesn't exist
            if (!Directory.Exists(sourcePath)) return;

            DirectoryInfo source = new DirectoryInfo(sourcePath);
            DirectoryInfo target = Directory.CreateDirectory(targetPath);

            CopyFilesRecursively(source, target);
        }

        /// <summary>
        /// Depth first: each subfolder is recreated under target and filled before the files of the
        /// current level are copied, and empty subfolders are recreated as well. CopyTo does not
        /// overwrite, so a same-named file already in target throws; the freshly emptied staging
        /// folder keeps that from happening.
        /// </summary>
        public static void CopyFilesRecursively(DirectoryInfo source, DirectoryInfo target)
        {
            // we do not create folders, but copy existing content
            DirectoryInfo[] dirs = source.GetDirectories();

            // Copy each subdirectory using recursion, recursively.
            foreach (DirectoryInfo dir in dirs)
            {
                CopyFilesRecursively(dir, target.CreateSubdirectory(dir.Name));
            }

            // Copy all files in the directory
            FileInfo[] files = source.GetFiles();
            foreach (FileInfo file in files)
            {
                file.CopyTo(Path.Combine(target.FullName, file.Name));
            }
        }
    }
}
