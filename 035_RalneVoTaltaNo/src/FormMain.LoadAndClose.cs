/*
 * Runs the main window's start-up and shutdown and handles a few window events, with shared state
 * kept in CommonSet. FormMain_Load first checks the abort conditions held in CommonSet and the
 * form's Tag, and exits if any applies. It then parses the process command line into either a
 * watcher request (arguments starting with two slashes) or a file to open, runs the optional
 * account, machine or configuration dialogs, and restores the saved toolbar layout. Finally it
 * opens the file, starts folder monitoring, reopens the first recent file, creates an empty page
 * or closes the program. FormMain_FormClosing asks for confirmations only on user closes, saves
 * layout and window state on a valid close and sets CommonSet._validClose, which Dispose reads
 * before detaching the handlers that Load attached.
 */
using System;

using System.IO;
using System.Reflection;

using System.Drawing;
using System.Media;
using System.Diagnostics;
using System.Windows.Forms;



using DevComponents.DotNetBar;

using RalneVo.TaltaNo;

using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;

using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadEditControl.v2;

using RalneVo.DxfLibrary.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
#region Gestione eventi di FormMain, LanleRio

		//****************************
		// Eventi della FormMain di Prinefen 
		//****************************

		private void FormMain_Load(object sender, System.EventArgs e)
        {
            base.TopMost = false;       // Questa proprietà e forzata true dall'assembly PrinefenSplash.dll
            ToRestart = false;

            string strErr = string.Empty;
            // abortLoad starts true and is cleared only in the final else branch, so each matching
            // condition leaves it true and leaves its text in strErr; only the first matching
            // condition in this chain is reported.
            bool abortLoad = true;
            
            if (CommonSet.mAbsInstance > 4)
            {
                CommonSet.InitFileReport(true, @"Stop() (Execution)");
                strErr = @"Stop() (Execution)";
            }
            else if (this.Tag != null && this.Tag.ToString().StartsWith(@"ABORT:"))
            {
                CommonSet.InitFileReport(true, @"Stop(), Severe Error:" + CommonSet.mInitCriticalError);
                strErr = @"Stop(), Severe Error:" + CommonSet.mInitCriticalError;
            }
            else if (this.Tag != null && this.Tag.ToString().StartsWith(@"Execution:") ||
                CommonSet.mEnOFFLine && CommonSet.mAbsInstance > 1)
            {
                CommonSet.InitFileReport(true, @"Stop(), Too many program's instances");
                strErr = @"Stop(), Too many program's instances";
            }
            else if (!cntDraw.IsValidVersion)
            {
                CommonSet.InitFileReport(true, @"Stop(), invalid OS Version, WinXP only.");
                strErr = @"Stop(), invalid OS Version, WinXP only.";
            }
            else  
            {
                abortLoad = false;
            }

			if (abortLoad)
			{
                // A throwaway topmost form owns the message box so the error appears in front,
                // since the main form was just made non-topmost and is not yet shown during Load.
                var k1 = new System.Windows.Forms.Form() { TopMost = true, TopLevel = true };
                System.Windows.Forms.MessageBox.Show(k1, strErr, @"Prinefen", 
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

				// Application.Exit stops the message loop, and the return keeps the rest of the
				// start-up from running meanwhile.
				Application.Exit(); 
				return;
			}

            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);

            // li and offs are reused several times: first as a position in the command line and a
            // watcher marker, then as a flag that a dialog returned true, and finally as the saved
            // report-area height and width.
            int li = 0;
            int offs = 0;
            // fileCmdLine marks that the account dialog ran and later widens to "skip
            // configuration dialogs"; fileStrHandle means strErr holds an error message;
            // fileStrLow means strErr holds the path of an existing file.
            bool fileCmdLine = false;
            bool fileMonitoring = false;
            bool fileStrHandle = false;
            bool fileStrLow = false;

            strErr = string.Empty;
            abortLoad = false;
            Activate();

            // When mRequiredCode is false, the account dialog runs first and sets fileCmdLine,
            // which later blocks watcher mode and the machine and configuration dialogs; a true
            // result from EditActiveAccount ends the program.
            if (!CommonSet.mRequiredCode)
            {
                fileCmdLine = true;
                if (this.EditActiveAccount(0, ref CommonSet.ToRestart))
                {
                    Application.Exit();
                    return;
                }
            }

            if (CommonSet.mDebugSw)
                CommonSet.MessageShow(this, @"FormMain_Load()", @"Prinefen", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);

            strErr = System.Environment.CommandLine;

            // Parsing is skipped offline or when ".exe" is not found after index 0, leaving strErr
            // empty. For example, with a quoted executable followed by a space and a path, the
            // text after ".exe" starts with the closing quote, which TrimStart removes before the
            // outer Trim.
            if (!CommonSet.mEnOFFLine && !string.IsNullOrEmpty(strErr) && 
                ((li = strErr.IndexOf(@".exe")) > 0))
            {
                // The remainder starts after ".exe", at the closing quote of a quoted executable
                // name or at the space before the arguments; both are dropped.
                li = li + 4;
                if (li < strErr.Length)
                {
                    strErr = strErr.Substring(li).TrimStart('"').Trim();
                    // A leading double slash or double backslash selects watcher mode, and li = 1
                    // marks that request until one of the checks below cancels it by setting li to
                    // 0.
                    if (strErr.StartsWith(@"\\") || strErr.StartsWith(@"//"))
                    {
                        li = 1;
                        strErr = (strErr.Length > 2 ? strErr.Substring(2).Trim() : string.Empty);
                        // Watcher mode is refused after the account dialog has run or when
                        // CanHandleWatcher(false) returns false; the remainder must then be empty
                        // or begin with the CADSQUARE_MULTI_NESTING prefix.
                        if (fileCmdLine || !CommonSet.CanHandleWatcher(false))
                        {
                            strErr = string.Empty;
                            li = 0;
                        }
                        else if (!string.IsNullOrEmpty(strErr) &&
                                !strErr.StartsWith(@Costanti.CADSQUARE_MULTI_NESTING))
                        {
                            strErr = string.Empty;
                            li = 0;
                        }
                        else if (!string.IsNullOrEmpty(strErr) && strErr.Length > 1)
                        {
                            // The first character of the remainder is dropped and the rest
                            // trimmed; a remainder of a single character becomes empty in the else
                            // branch.
                            strErr = strErr.Substring(1).Trim();
                        }
                        else
                        {
                            strErr = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(strErr))
                        {
                            strErr = strErr.Trim('"');
                        }
                        // HandleWatcher runs only while li is still 1, and it may receive an empty
                        // string.
                        if (li > 0)
                        {
                            fileMonitoring = CommonSet.HandleWatcher(false, strErr);
                        }
                        else
                        {
                            fileMonitoring = false;
                        }
                        // A successful watcher setup sets the shared mWatcherCommand flag, which
                        // routes the final dispatch to folder monitoring; fileMonitoring is reset
                        // because the variable is reused later.
                        if (fileMonitoring)
                        {
                            CommonSet.mWatcherCommand = true;
                            fileMonitoring = false;
                            AddMRU(string.Empty, false);
                        }
                    }
                    else
                    {
                        // Either open switch causes the first three characters to be removed, and
                        // li = 3 also marks that a switch was present for the watcher check
                        // further down.
                        li = ((strErr.StartsWith(@Costanti.PRINEFEN_ARGV_OPEN1) ||
                               strErr.StartsWith(@Costanti.PRINEFEN_ARGV_OPEN2)) ? 3 : 0);
                        if (li > 0)
                        {
                            strErr = (li < strErr.Length ? strErr.Substring(li).Trim() : string.Empty);
                        }
                        if (!string.IsNullOrEmpty(strErr))
                        {
                            strErr = strErr.Trim('"');
                        }
                        if (!string.IsNullOrEmpty(strErr))
                        {
                            // The FileInfo constructor throws on a malformed path; its message is
                            // appended to the quoted path so strErr becomes the text shown to the
                            // user later.
                            try
                            {
                                var prinefenFileInfo = new FileInfo(strErr);
                            }
                            catch (Exception err)
                            {
                                fileStrHandle = true;
                                strErr = @Costanti.CS_QUOTE + strErr + @"""; " + err.Message;
                            }
                            // A well-formed path that does not exist also becomes an error, using
                            // a text read from the message table.
                            if (!fileStrHandle && !File.Exists(strErr))
                            {
                                fileStrHandle = true;
                                strErr = @Costanti.CS_QUOTE + strErr + @"""; " + CommonSet.LeggiMessaggio(113, false);
                            }
                            if (!fileStrHandle)
                            {
                                fileStrLow = true;
                            }
                        }
                        // An open switch with an existing file may also enable watcher mode, but
                        // fileStrLow stays true, so the final dispatch still opens the file
                        // because that branch is tested before mWatcherCommand.
                        if (li > 0 && fileStrLow && !fileCmdLine && CommonSet.CanHandleWatcher(true))
                        {
                            CommonSet.mWatcherCommand = true;
                            AddMRU(string.Empty, false);
                        }
                    }
                }
                else
                {
                    strErr = string.Empty;
                }
            }
            else
            {
                strErr = string.Empty;
            }

            bool loadConfig = false;
            li = 0;
            // The non-short-circuit | evaluates all three operands; fileCmdLine is set here only
            // to skip the machine and configuration dialogs.
            if (fileCmdLine | fileStrLow | CommonSet.mWatcherCommand)
            {
                // fileCmdLine   forza sw a non eseguire EditConfig()
                // fileStrLow    forza sw a non eseguire EditConfig()
                // mWatcherCommand    forza sw a non eseguire EditConfig()
                fileCmdLine = true;
            }
            else if (!CommonSet.RunDemo(this, false, false) && !CommonSet.IsLevelEssential(true) &&
                !CommonSet.mEnOFFLine && CommonSet.mSettingMachine == 2 &&
                CommonSet.mCadSystem.GetCountMachine() > 0)
            {
                // li = 1 records that the dialog returned true; it keeps the password handler
                // below from being attached.
                if (this.EditMachine(true, ref loadConfig))
                {
                    li = 1;
                }
                else if (loadConfig)
                {
                    // When the dialog returns false but sets loadConfig, a Yes answer to the
                    // question ends the program.
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(513, false) + @" " +
                        CommonSet.LeggiMessaggio(229, false), @"PRINEFEN",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
                    {
                        Application.Exit();
                        return;
                    }
                }
            }
            else if (!CommonSet.mEnOFFLine && !CommonSet.RunDemo(this, false, false) &&
                CommonSet.CanChangeConfig(false, false))
            {
                // The configuration dialog opens when mQueryForAmbient is set or MasterInstanceCAD
                // returns false.
                if (CommonSet.mQueryForAmbient || !CommonSet.MasterInstanceCAD(true, false))
                {
                    if (this.EditConfig(true, ref loadConfig))
                    {
                        li = 1;
                    }
                    else if (loadConfig)
                    {
                        if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(513, false) + @" " +
                            CommonSet.LeggiMessaggio(229, false), @"PRINEFEN",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
                        {
                            Application.Exit();
                            return;
                        }
                    }
                }
            }

            if (CommonSet.IsAccountCustom(false, true) && !string.IsNullOrEmpty(CommonSet.mWorksPsw))
            {
                this.EditActiveAccount(1);
            }

            // The password handler is attached only when neither dialog returned true, while
            // Dispose detaches it whenever mCadPass is not null; removing a handler that was never
            // added has no effect in C#.
            if (CommonSet.mCadPass != null && li == 0)
            {
                CommonSet.mCadPass.SendPassword +=
                    new RalneVo.CadLibrary.v2.CadPsw.SendPasswordEventHandler(CadPass_SendPassword);
            }

            // Layout stays suspended while bars and the report area are restored, until
            // ResumeLayout further down.
            this.SuspendLayout();

            bool mainStatus = true, asciiStatus = true;
            li = 0;
            offs = 0;
            var dock = DockStyle.Bottom;
            // The five variables hold defaults that InizializeFormMain overwrites with the saved
            // state; li and offs come back as the saved report-area height and width.
            CommonSet.InizializeFormMain(this, ref mainStatus, ref asciiStatus, ref dock, ref li, ref offs);
            // Alle variabili  npMAIN  e npASCII   vengono assegnati i modi in cui era il BarControl in esecuzione precedente.

            // Testa se l'ultima esecuzione del programma e avvenuta da un'altra versione
            CommonSet.mLayoutSave = this.dotNetBarManager1.LayoutDefinition;
            // This is the same layout path that FormMain_FormClosing saves to, so both must be
            // built the same way.
            string strIni = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\lanlerio.cwin." + CommonSet.mPrimaryVersion;
            string strExe = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\LanleRio.exe";
            // Without an ini object, strLastExe takes the current version with dots turned into
            // commas, so the version comparison below passes.
            string strLastExe = CommonSet.mCadIni != null ? 
                CommonSet.mCadIni[0].IniReadValueString("Startup", "Ini_pgm", "") : Application.ProductVersion.Replace('.', ',');

            // The saved layout is considered only if the file exists, beta mode is off,
            // IsAccountPrinefen(false) is false, and the version recorded at the last save matches
            // the current one (case-insensitive).
            if (File.Exists(strIni) && !CommonSet.mRunBeta && !CommonSet.IsAccountPrinefen(false) &&
                String.Compare(strLastExe, Application.ProductVersion.Replace('.', ','), true) == 0)
            {
                DateTime dtIni, dtExe;
                dtIni = default(DateTime);
                dtExe = default(DateTime);

                // An unreadable timestamp becomes year 1, the minimum date: an unreadable ini date
                // makes dtExe < dtIni false and skips the load, while an unreadable executable
                // date lets the load go ahead.
                try
                { dtIni = File.GetLastWriteTime( strIni ); }
                catch
                { dtIni = new DateTime(1, 1, 1, 0, 0, 0); }

                try
                { dtExe = File.GetLastWriteTime( strExe ); }
                catch
                { dtExe = new DateTime(1, 1, 1, 0, 0, 0); }
                        
                try
                {
                    // The layout is loaded only when the ini is newer than the executable; a
                    // failed load is ignored and the designer layout stays.
                    if ( dtExe < dtIni)
                        this.dotNetBarManager1.LoadLayout(strIni);
                }
                catch
                {}
            }

            // Questo codice deve esistere perchè loadLayout() fa ricomparire le toolbar sempre avanti
            this.InitBarVisible(true, true, false);

            var s = System.Windows.Forms.Screen.FromControl(menuMain);
            // forceSave becomes true if any floating bar's saved float position is off-screen;
            // once it is true, the remaining bar checks are skipped.
            bool forceSave = false;

            // A floating bar counts as off-screen only when both its top-left corner and its
            // centre lie outside the working area of its screen; for example, location (-500, 100)
            // with size 400x60 gives the centre (-300, 130), both outside, so forceSave is set.
            if (!forceSave && !barWork.Docked)
            {
                s = System.Windows.Forms.Screen.FromControl(barWork);
                var ptINIT = barWork.InitalFloatLocation;
                ptINIT.X = ptINIT.X + (int)(barWork.Size.Width * 0.5);
                ptINIT.Y = ptINIT.Y + (int)(barWork.Size.Height * 0.5);
                if (!s.WorkingArea.Contains(barWork.InitalFloatLocation))
                {
                    if (!s.WorkingArea.Contains(ptINIT))
                    {
                        forceSave = true;
                    }
                }
            }

            // The same two-point test as for barWork, applied to barReport.
            if (!forceSave && !barReport.Docked)
            {
                s = System.Windows.Forms.Screen.FromControl(barReport);
                var ptINIT = barReport.InitalFloatLocation;
                ptINIT.X = ptINIT.X + (int)(barReport.Size.Width * 0.5);
                ptINIT.Y = ptINIT.Y + (int)(barReport.Size.Height * 0.5);
                if (!s.WorkingArea.Contains(barReport.InitalFloatLocation))
                {
                    if (!s.WorkingArea.Contains(ptINIT))
                    {
                        forceSave = true;
                    }
                }
            }

            // The same two-point test, applied to barInfo.
            if (!forceSave && !barInfo.Docked)
            {
                s = System.Windows.Forms.Screen.FromControl(barInfo);
                var ptINIT = barInfo.InitalFloatLocation;
                ptINIT.X = ptINIT.X + (int)(barInfo.Size.Width * 0.5);
                ptINIT.Y = ptINIT.Y + (int)(barInfo.Size.Height * 0.5);
                if (!s.WorkingArea.Contains(barInfo.InitalFloatLocation))
                {
                    if (!s.WorkingArea.Contains(ptINIT))
                    {
                        forceSave = true;
                    }
                }
            }

            try
            {
                // The restore click handler is called directly with null arguments; any exception
                // is ignored.
                if (forceSave)
                    this.QidRestore_Click(null, null);
            }
            catch { }

            // Setting valore correnti di Docked per Re-Save ini delle toolbar
            CommonSet.m_barWork_Docked = barWork.Docked;
            CommonSet.m_barInfo_Docked = barInfo.Docked;
            CommonSet.m_barReport_Docked = barReport.Docked;

            try
            {
                // The saved expanded states and dock side are applied to the menu and report area;
                // a size is restored only while the area is expanded and only when positive: the
                // height for top or bottom docking, the width for left or right.
                this.menuMain.Expanded = mainStatus;
                this.expSplitAscii.Expanded = asciiStatus;
                this.expSplitAscii.Dock = dock;
                this.cntAscii.Dock = dock;

                if (asciiStatus)
                {
                    if (dock == System.Windows.Forms.DockStyle.Bottom || dock == System.Windows.Forms.DockStyle.Top)
                    {
                        if (li > 0)
                            this.cntAscii.Size = new Size(this.cntAscii.Size.Width, li);
                    }
                    else if (dock == System.Windows.Forms.DockStyle.Right || dock == System.Windows.Forms.DockStyle.Left)
                    {
                        if (offs > 0)
                            this.cntAscii.Size = new Size(offs, this.cntAscii.Size.Height);
                    }
                }
            }		// fine blocco "try"
            catch
            {}
            // The saved style index is applied only within 0 to the number of eStyle values minus
            // one; the colour tint is applied in any case.
            if (CommonSet.mManagerStyle >= 0 &&
                CommonSet.mManagerStyle < Enum.GetValues(typeof(eStyle)).GetLength(0))
                this.styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)CommonSet.mManagerStyle;

            StyleManager.ColorTint = CommonSet.mManagerColor;
            this.ResumeLayout();

            // L'assitente deve intervenire dopo avere reso completamente visibile la FormMain, e
            // in particolare il controllo CadAscii (Area del Report)
            CommonSet.mMaskAssistance = -1;
            // mSetAssistance records whether the assistant has any tabs, but the dialog is shown
            // modally only with more than one tab or a warning; it is then disposed, ignoring
            // errors.
            frmAssistent cntAssist = new frmAssistent();
            CommonSet.mSetAssistance = cntAssist.numTab > 0;
            if (cntAssist.numTab > 1 || cntAssist.bWarning)
                cntAssist.ShowDialog(this);

            try
            {
                cntAssist.Dispose();
                cntAssist = null;
            }
            catch { }
            // ----------------------------------------------------------------------------

            strIni = CadUtily.FindImageFile(CommonSet.mCadSystem.GetDirCadCstConfig(),
                Costanti.FNAME_LOGOTPA_JPG);
            // Porta a default l'immaginde del logo Prinefen
            string str2 = CommonSet.bChangedIni ? CadUtily.FindImageFile(
                CommonSet.mCadSystem.GetDirCadCstConfig(), Costanti.FNAME_ICSICON1_PNG) : string.Empty;
            // The icon image is searched for only when bChangedIni is set and takes precedence
            // over the logo file; if neither is found, the button image is left unchanged.
            if (!string.IsNullOrEmpty(str2))
            {
                this.idBtnPRINEFEN.Image = CadUtily.ImageFromFile(str2, false);
            }
            else if (!string.IsNullOrEmpty(strIni))
            {
                // Prova file tipo Logotpa.jpg
                this.idBtnPRINEFEN.Image = CadUtily.ImageFromFile(strIni, false);
            }

            // Attiva evendo per il timer scadenza edit (serve per salvati scaduti)
            if (CommonSet.mSaveTimer != null && !CommonSet.mDemoTest)
            {
                // The save-timer handler is not attached in demo-test mode; Dispose removes it
                // whenever the timer exists.
                CommonSet.mSaveTimer.Tick += new EventHandler(FormMain_TickSaveTimer);
            }

            // Esegue il rinominamento di File di backup lanlerio.tbk
            if (File.Exists(CommonSet.sz_LanleRioTbk))
            {
                // The backup is copied under the backup extension before the original is deleted,
                // so a copy exists before the file is removed.
                strIni = Path.ChangeExtension(CommonSet.sz_LanleRioTbk, @Costanti.EXT_BACKUP);
                CadUtily.CopiaFile(CommonSet.sz_LanleRioTbk, strIni);
                CadUtily.EliminaFile(CommonSet.sz_LanleRioTbk);
            }

            // The nesting progress handler is detached again in Dispose.
            if (CommonSet.m_CadNesting != null)
                CommonSet.m_CadNesting.Progres += 
                    new CadMulti.ProgresDelegate(FormMain_NestProgres);

            // Esegue apertura commandline o lista MRU
            fileMonitoring = true;
            
            // Only the first matching branch runs. fileMonitoring stays true only when a program
            // is left open, which decides whether the menu is refreshed at the end.
            if (CommonSet.mEnOFFLine)
            {
                // Informa dell'errore se presente: fileStrHandle
                if (fileStrHandle)
                {
                    CommonSet.MessageShow( this, strErr, @"Prinefen",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                }

                // Abort applicazione
                fileMonitoring = false;
                CloseProgram( true, true );				// Chiusura programma
            }
            else if ( fileStrLow )
            {
                // A file with the square extension, with nesting active and FileType returning 0,
                // is routed through the idFileSQU menu item via mDragDropMRU instead of being
                // opened as a program.
                if (CommonSet.IsActiveNesting(true) && strErr.EndsWith(@Costanti.CAD_EXT_SQU,
        StringComparison.InvariantCultureIgnoreCase) && CommonSet.m_CadNesting.Square.FileType(strErr) == 0)
                {
                    CommonSet.mDragDropMRU = strErr;
                    CommonSet.mDragDropConv = -1;
                    MenuItemClick(ITEM_FROM.ITEM_FORM_MAIN, null, @"idFileSQU");
                }
                else
                {
                    // Apertura commandline
                    CommonSet.m_KeyTool = @"KEY_OPEN";
                    CommonSet.m_stCommandCaption = this.idFileOpen.Text;
                    OpenProgram(true, strErr, -1);
                }
            }
            else if (CommonSet.mWatcherCommand && CommonSet.mWatcher != null)
            {
                fileMonitoring = false;
                // Any open program is closed before monitoring starts, and events are raised only
                // on last-write changes.
                CloseProgram( true, true );
                // Forza monitoraggio cartella di uscita dallo Squadratore

                // Specifica il tipo di modifiche da monitorare;
                CommonSet.mWatcher.NotifyFilter = NotifyFilters.LastWrite;
                // Aggiunge l'handler per l'evento Changed.
                CommonSet.mWatcher.Changed += new FileSystemEventHandler(FormMain_WatcherChanged);
                // Imposta la form stessa come l'oggetto sincronizzatore, cosi i gestori degli eventi per i FileSystemWatcher non devono fare il marshalling
                // per i controlli appartenenti alla form-
                CommonSet.mWatcher.SynchronizingObject = this;
                // Inizia il monitoraggio.
                CommonSet.mWatcher.EnableRaisingEvents = true;
            }
            else if (!fileStrHandle && CommonSet.mLastMRU == 1 && CommonSet.mListMRU != null &&
                    !string.IsNullOrEmpty(CommonSet.mListMRU[0]))
            {
                CommonSet.m_KeyTool = @"KEY_OPEN";
                CommonSet.m_stCommandCaption = this.idFileOpen.Text;
                OpenProgram(true, CommonSet.mListMRU[0], -1);
            }
            else if (CommonSet.mLastMRU == 0)
            {
                if (fileStrHandle)
                {
                    CommonSet.MessageShow( this, strErr, @"Prinefen",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                }

                // The message is written to the report area before an empty page of undefined
                // piece type is created.
                cntCommand.ReportCommand(@"ASCII_MSG " + CommonSet.LeggiMessaggio(501, false)
                    + Costanti.PAGINA_VUOTA,
                    false, false, false);
                NewProgram(CAD_PIECETYPE.IS_UNDEFINED, string.Empty, true);
            }
            else
            {
                if (fileStrHandle)
                {
                    CommonSet.MessageShow( this, strErr, @"Prinefen",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                }

                // Abort applicazione
                fileMonitoring = false;
                CloseProgram( true, true );				// Chiusura programma
            }

            // The menu is refreshed only when a program stays open and the current piece's IsPiece
            // is false.
            if (fileMonitoring && !CommonSet.mCadPiece.IsPiece)
                this.SettaFaceMenu(false);

            // isFormMainLoad is set only here, so an early return leaves it false, and FormClosing
            // and Dispose treat the load as incomplete.
            this.isFormMainLoad = true;
            this.barInfo.Enabled = true;
            CommonSet.m_barInfoBlocked = false;

            this.barReport.Enabled = true;
        }

        /// <summary>
        /// Decides whether the window may close and, on a valid close, saves layout and window
        /// state; the confirmation steps run only for user closes.
        /// </summary>
        private void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.isFormToClose = false;
            DialogResult dr;
            bool validChanged = false;

            // validChanged receives the old _validClose value only when the first two tests pass,
            // because of short-circuiting; with that flag set and XY learning active, the close is
            // cancelled and the flag cleared.
            if (this.isFormMainLoad && CommonSet.IsValidCloseReason(e.CloseReason) && 
                (validChanged = CommonSet._validClose) && CommonSet.mbApprendiQuotaXY)
            {
                CommonSet._validClose = false;
                e.Cancel = true;
                return;
            }

            // From here the close is allowed by default and the flag is cleared; it is set true
            // again only at the end of a valid close.
            e.Cancel = false;
            CommonSet._validClose = false;

            // Other close reasons skip the confirmations and keep validChanged as assigned in the
            // first test, which is false if that test short-circuited.
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            // UserClosing
            {
                // While monitoring is active, the user cannot close the window.
                if (CommonSet.mWatcherCommand && CommonSet.mWatcher != null)
                {
                    // Monitoraggio steso in Lavora dallo Squadratore
                    e.Cancel = true;
                    return;
                }

				if (CommonSet.mViewNesting)
				{
					// Chiusura Applicazione o nessuna Lastra in Nesting, oppure:
					// Chiusura Nesting
					if (!this.CheckActualNesting())
					{
						e.Cancel = true;
						return;
					}

					this.CloseNesting(false);			// Chiude Nesting
				}
				else
				{
                    // XY learning is ended before the confirmations run.
                    if (CommonSet.mbApprendiQuotaXY)
                    {
                        this.EnableAfterPanelXY(CommonSet.mResetSnap, false);
                    }

					// The checks run in order, and the first Abort or false result cancels the
					// close without running the later ones.
					if (this.AutoConfirmeLav(false, false) == DialogResult.Abort)
					{
						e.Cancel = true;
						return;
					}

					if ((dr = this.UpdatePageModified(true, false, true)) == DialogResult.Abort)
					{
						e.Cancel = true;
						return;
					}

					if (!this.CheckActualProgram())
					{
						e.Cancel = true;
						return;
					}
				}

                // Reaching here means every user confirmation passed, so the close counts as
                // valid.
                validChanged = true;
            }

            // CheckMessagesAux runs on every close that is not cancelled.
            this.CheckMessagesAux(true);
            if (this.isFormMainLoad && CommonSet.IsValidCloseReason(e.CloseReason) && validChanged)
            { 
                this.SetAllStatusFree(1, false);
                // Current expanded states, dock side and both report-area dimensions are handed to
                // TerminateFormMain, the counterpart of InizializeFormMain in Load.
                CommonSet.TerminateFormMain(this, menuMain.Expanded, expSplitAscii.Expanded,
                        cntAscii.Dock, cntAscii.Size.Height, cntAscii.Size.Width);

                // When MasterInstanceCAD returns false, no layout is saved; pending custom or
                // configuration writes are reported once and the flags cleared, except in watcher
                // mode.
                if (!CommonSet.MasterInstanceCAD(true, false))
                {
                    // Esistono due Programmi in esecuzione
                    if (!CommonSet.mWatcherCommand && (CommonSet.mWriteCustom || CommonSet.mWriteConfig))
                    {
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1367, false), @"PRINEFEN",
                            CommonSet.LeggiMessaggio(1337, false),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, string.Empty, string.Empty);

                        CommonSet.mWriteCustom = false;
                        CommonSet.mWriteConfig = false;
                    }
                }
				else if (CommonSet.mCadSystem != null)
				{
					string strPath = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\lanlerio.cwin." + CommonSet.mPrimaryVersion;
	
					// With mLayoutRestore set, the saved layout is deleted so the next start uses
					// the designer layout; a failed save also deletes it, and on success the
					// version written alongside lets Load's version check accept the file.
					if (!CommonSet.mLayoutRestore)
					{
						try
						{
							this.dotNetBarManager1.SaveLayout(strPath);

							if (CommonSet.mCadIni != null)
								CommonSet.mCadIni[0].IniWriteValueString(@"Startup", @"Ini_pgm", Application.ProductVersion.Replace('.', ','));
						}
						catch
						{
							CadUtily.EliminaFile(strPath);
						}
					}
					else
					{
						CadUtily.EliminaFile(strPath);
					}
				}

                this.SetAllStatusFree(0, false);
				
                // _validClose marks the close as completed; Dispose checks it together with
                // isFormMainLoad.
                CommonSet._validClose = true;
                base.DialogResult = DialogResult.Cancel;
            }
        }

		protected override bool WindowsMessageNCActivate(ref Message m)
		{
			// Visual styles for both client and non-client areas are switched back on whenever
			// they have been changed, and the method returns true in every case.
			if (Application.VisualStyleState != System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled)
				Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
			return true;
		}

		protected override void Dispose( bool disposing )
		{
			// Handlers are removed with new delegate instances, which works because delegate
			// equality compares target and method.
			CommonSet.ProgresClose();

			if (CommonSet.mSaveTimer != null)
			{
				CommonSet.mSaveTimer.Tick -= new EventHandler(FormMain_TickSaveTimer);
			}

			if (CommonSet.mWatcher != null)
			{
				CommonSet.mWatcher.Changed -= new FileSystemEventHandler(FormMain_WatcherChanged);
			}

			if (CommonSet.m_CadNesting != null)
				CommonSet.m_CadNesting.Progres -=
					new CadMulti.ProgresDelegate(FormMain_NestProgres);

            if (CommonSet.mCadPass != null)
            {
                CommonSet.mCadPass.SendPassword -=
                    new RalneVo.CadLibrary.v2.CadPsw.SendPasswordEventHandler(CadPass_SendPassword);
            }

            // The trace line is written only when mDebugTrace is set and either the load did not
            // finish or the close was not valid.
            if (this.isFormMainLoad == false || CommonSet._validClose == false)
                System.Diagnostics.Trace.WriteLineIf(CommonSet.mDebugTrace, @"FormMain_Disposed", @"Startup");

			// The result of TerminateComponent is appended to the report file before the
			// components and the base form are disposed, with errors from either ignored.
			bool ret = CommonSet.TerminateComponent( true, this.isFormMainLoad, true );
            CommonSet.AppendFileReport(@"CommonSet.TerminateComponent(acdev) = " + ret.ToString() + Costanti.PAGINA_VUOTA);

			// Quest blocco provoca :  "Final Release Mode"
			if( disposing && (components != null) )
			{
				try
				{
					components.Dispose();
				}
				catch
				{}
			}

			try
			{
                base.Dispose(disposing);
			}
			catch
			{}
		}

		private void CadPass_SendPassword(short passwordLevel)
		{
            // Offline, nothing is done; otherwise mLastLevel is reset to -1 before the busy-state
            // checks, so the reset happens even when the rest is skipped.
            if (CommonSet.mEnOFFLine)
            {
                return;
            }

            CommonSet.mLastLevel = -1;

            if (CommonSet.mViewNesting || CommonSet.mViewPrint ||
                CommonSet.mbApprendiQuotaXY || CommonSet.mWatcherProgres)
            {
                return;
            }

            if (CommonSet.mInEventWatcher)
            {
                return;
            }

			// An Abort from either confirmation leaves the menu unchanged; only when both pass is
			// the menu refreshed.
			if (this.AutoConfirmeLav(false, true) == DialogResult.Abort)
			{
				return;
			}

			if (this.UpdatePageModified(false, true, true) == DialogResult.Abort)
			{
				return;
			}

			this.SettaFaceMenu(false);
		}

		private void FormMain_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Every drag is refused while printing, XY learning, watcher progress, a running
			// command, a watcher event or offline mode is active.
			if (CommonSet.mViewPrint || CommonSet.mbApprendiQuotaXY || CommonSet.mWatcherProgres ||
                CommonSet.m_isInCommand || CommonSet.mInEventWatcher || CommonSet.mEnOFFLine)
            {
				e.Effect = System.Windows.Forms.DragDropEffects.None;
				return;					
			}

			// Only file drops are accepted, and only as copies.
			if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
			}
			else
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
			}
		}
#endregion
	}
}
