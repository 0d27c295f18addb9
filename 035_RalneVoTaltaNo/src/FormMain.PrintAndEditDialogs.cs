/*
 * Prints the drawing and runs the main form's dialogs for switching machine, demo level,
 * configuration and code filters. EditDemo and EditConfig both finish by calling the four-argument
 * EditMachine, which tears down the shared components held in CommonSet, updates the machine or
 * configuration flags, then reinitializes the components and rebuilds the form. The task dialog is
 * a static shared object, so each caller initializes ShowTaskStruct before filling it and resets
 * it, with its command images, after showing it. Handlers on the save timer, nesting and password
 * objects are detached before teardown and attached again after reinitialization.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;
using EditControl = RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Il form dell'applicazione
    /// </summary>
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Stampa il disegno
        /// </summary>
        private void PrintProgram(short nMode)
        {
            // The document is created outside the try block so its handlers can still be detached
            // after the finally block, whatever happens while printing.
            System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument();

            try
            {
                
                // BeginPrint goes to an empty handler. PrintPage never sets HasMorePages, so each
                // job prints exactly one page.
                document.BeginPrint += new System.Drawing.Printing.PrintEventHandler(PrintBeginPage);
                document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPage);

                // Page ranges, current page, selection, print to file and help are all turned off,
                // because only the whole drawing is printed on a single page.
                this.printDialog1.AllowSomePages = false;
                this.printDialog1.AllowCurrentPage = false;
                this.printDialog1.AllowSelection = false;
                this.printDialog1.AllowPrintToFile = false;
                this.printDialog1.ShowHelp = false;
                // The dialog needs the document so the printer settings the user picks are applied
                // to it before Print is called.
                this.printDialog1.Document = document;

                // Only OK starts printing. Cancel falls through to the cleanup.
                if (this.printDialog1.ShowDialog() == DialogResult.OK)
                {
                    document.Print();
                }
            }
            catch (Exception error)
            {
                // Any exception from the dialog or from printing is reported as a localized
                // message followed by the exception text, and is not rethrown.
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + "\n" + error.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Clears the reference so the reused printDialog1 does not keep this document
                // alive between calls.
                this.printDialog1.Document = null;
            }

            // Removing with a fresh delegate works because delegates compare equal when their
            // target and method match.
            document.BeginPrint -= new System.Drawing.Printing.PrintEventHandler(PrintBeginPage);
            document.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(PrintPage);
        }
        /// <summary>
        /// Inizia la stampa del disegno
        /// </summary>
        private void PrintBeginPage(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        /// <summary>
        /// Stampa la pagina il disegno
        /// </summary>
        private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The program path is printed as a header line above the top margin.
            string st = CommonSet.m_PrgPathName;
            // A bold copy of the form font, used for both header strings and disposed at the end
            // of the method.
            System.Drawing.Font myfont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            //Draw the Path
            e.Graphics.DrawString(st, myfont, System.Drawing.Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top - e.Graphics.MeasureString(st, myfont, e.MarginBounds.Width).Height - 13);
            //Draw the DateTime
            string des = (System.DateTime.Now.ToLongDateString() + " - " + System.DateTime.Now.ToShortTimeString());
            // The date is right-aligned: x = left + (width - text width). Its y repeats the path's
            // formula, so both strings share one row. For example, top margin 100 and text height
            // 15 give y = 100 - 15 - 13 = 72.
            e.Graphics.DrawString(des, myfont, System.Drawing.Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString(des, myfont, e.MarginBounds.Width).Width), e.MarginBounds.Top - e.Graphics.MeasureString(st, myfont, e.MarginBounds.Width).Height - 13);
            // The drawing panel renders a bitmap for the margin rectangle. It is drawn at the
            // margin's top-left corner and disposed here, so this method owns it.
            System.Drawing.Bitmap bmp = cntDraw.locPanel.GraphicPrint(e.MarginBounds);
            if (bmp != null)
            {
                e.Graphics.DrawImage(bmp, e.MarginBounds.Location);
                bmp.Dispose();
            }
            myfont.Dispose();
        }

        /// <summary>
        /// Seleziona il livello della versione dimostrativa
        /// </summary>
        private bool EditDemo()
        {
            bool bExec;
            bool bDemo;
            int nOpt;
            // The demo level dialog opens only in demo mode, when no piece is loaded, the ini set
            // exists and the alternate configuration is not active. Otherwise the method returns
            // false.
            bDemo = CommonSet.mDemoTest
                   && ((CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece)
                       && CommonSet.mCadIni != null && !CommonSet.bChangedIni);
            if (!bDemo)
                return false;
            // Echoes the command caption, wrapped in '!', to the command panel.
            cntCommand.ReportCommand("!" + CommonSet.m_stCommandCaption + "!", false, false, false);
            // Maps the current level to a button index: essential gives 2, neither essential nor
            // professional gives 1, otherwise 0. This matches the image order Pro, Base, Essential
            // set just below.
            nOpt = 0;
            if (CommonSet.IsLevelEssential(true))
                nOpt = 2;
            else if (!CommonSet.IsLevelProfessional(true))
                nOpt = 1;
            // The command button images are static and are set back to null right after the
            // dialog, so later task dialogs do not show them.
            EditControl.CadTaskDialog.CommandButtonImages = new System.Drawing.Bitmap[3];
            EditControl.CadTaskDialog.CommandButtonImages[0] = global::RalneVo.TaltaNo.Properties.Resources.Pro;
            EditControl.CadTaskDialog.CommandButtonImages[1] = global::RalneVo.TaltaNo.Properties.Resources.Base;
            EditControl.CadTaskDialog.CommandButtonImages[2] = global::RalneVo.TaltaNo.Properties.Resources.Essential;
            EditControl.CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
            EditControl.CadTaskDialog.TraceCategory = "ZBox";
            EditControl.CadTaskDialog.ShowTaskStruct.Initialize();
            EditControl.CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
            EditControl.CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.m_stCommandCaption;
            // Builds three command buttons separated by newlines. Each text has its ':' characters
            // trimmed and is lowercased, and the last one has no trailing newline.
            EditControl.CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(912, false).Trim(new char[] { ':' }).ToLowerInvariant() + "\n";
            EditControl.CadTaskDialog.ShowTaskStruct.CommandButtons += CommonSet.LeggiMessaggio(911, false).Trim(new char[] { ':' }).ToLowerInvariant() + "\n";
            EditControl.CadTaskDialog.ShowTaskStruct.CommandButtons += CommonSet.LeggiMessaggio(1391, false).Trim(new char[] { ':' }).ToLowerInvariant();
            // Only a Cancel button is shown, so the choice itself is made through the command
            // buttons.
            EditControl.CadTaskDialog.ShowTaskStruct.Buttons = EditControl.eTaskDialogButtons.Cancel;
            EditControl.CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
            // Preselects the button for the current level.
            EditControl.CadTaskDialog.ShowTaskStruct.DefaultIndex = nOpt;
            DialogResult res;
            res = EditControl.CadTaskDialog.ShowTaskDialogBox(this);
            EditControl.CadTaskDialog.CommandButtonImages = null;
            // Resets the shared dialog settings so the next caller starts clean.
            EditControl.CadTaskDialog.ShowTaskStruct.Initialize();
            // Cancel reports a message to the command panel and changes nothing.
            if (res == DialogResult.Cancel)
            {
                cntCommand.ReportCommand("!" + CommonSet.LeggiMessaggio(143, false) + "!", false, true, false);
                return false;
            }
            // Choosing the level that is already active leaves everything as it is and returns
            // false.
            if (EditControl.CadTaskDialog.CommandButtonResult == nOpt)
                return false;
            // The button index is stored with 0 and 2 swapped and 1 unchanged. For example,
            // choosing the first button writes 2 and choosing the third writes 0.
            nOpt = EditControl.CadTaskDialog.CommandButtonResult;
            if (nOpt == 0)
                nOpt = 2;
            else if (nOpt == 2)
                nOpt = 0;

            // The value is written to the ini file before the reload. EditMachine in update mode
            // then rebuilds the components from the ini without showing the machine picker.
            CommonSet.mCadIni[0].IniWriteValueLong("ZBox", "Optimize_1", (Int64)nOpt);
            // bExec only receives the cancel flag, and its value is not read afterwards.
            bExec = false;
            return this.EditMachine(false, true, false, ref bExec);
        }
        /// <summary>
        /// Seleziona l'editing della macchina
        /// </summary>
        private bool EditMachine(bool bAppLoad, ref bool bCancel)
        {
            // bCancel starts as true, so both early returns count as cancelled.
            bCancel = true;
            // Switching machine is blocked while a piece is loaded.
            if (CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece)
                return false;
            // Returns false when there is no system or it has no machines.
            if (CommonSet.mCadSystem == null || CommonSet.mCadSystem.GetCountMachine() == 0)
                return false;
            // Both flags false selects the full path: the machine picker followed by the reload.
            return this.EditMachine(bAppLoad, false, false, ref bCancel);
        }
        /// <summary>
        /// Seleziona l'editing della macchina
        /// </summary>
        private bool EditMachine(bool bAppLoad, bool bUpdateConfig, bool bChgConfig, ref bool bCancel)
        {
            string st;
            int i, m;
            string[] arMachines;
            DialogResult res;
            int nToSel;

            // Echoes the command caption to the command panel.
            cntCommand.ReportCommand("!" + CommonSet.m_stCommandCaption + "!", false, false, false);
            bCancel = false;
            // st starts as the current machine name. In picker mode it is replaced by the chosen
            // name, which later becomes the ini main section.
            st = CommonSet.mCadSystem.GetMachineName();

            if (!bUpdateConfig && !bChgConfig)
            {
                //Legge elenco
                m = CommonSet.mCadSystem.GetCountMachine();
                // Copies the names and sorts them, so the radio buttons appear in alphabetical
                // order. The dialog's index refers to this sorted array, not to the system's own
                // order.
                arMachines = new string[m];
                for (i = 0; i < m; i++)
                {
                    arMachines[i] = CommonSet.mCadSystem.GetItemMachine(i);
                }
                Array.Sort(arMachines);
                nToSel = 0;
                EditControl.CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                EditControl.CadTaskDialog.TraceCategory = "ZBox";
                EditControl.CadTaskDialog.ShowTaskStruct.Initialize();
                EditControl.CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
                EditControl.CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(1305, false);
                // Finds the current machine by a case-insensitive match to preselect it. If
                // nothing matches, the first entry stays selected. Names are joined with newlines
                // and no leading separator.
                for (i = 0; i < m; i++)
                {
                    if (String.Compare(st, arMachines[i], StringComparison.InvariantCultureIgnoreCase) == 0)
                        nToSel = i;
                    if (EditControl.CadTaskDialog.ShowTaskStruct.RadioButtons.Length > 0)
                        EditControl.CadTaskDialog.ShowTaskStruct.RadioButtons += "\n";
                    EditControl.CadTaskDialog.ShowTaskStruct.RadioButtons += arMachines[i];
                }
                EditControl.CadTaskDialog.ShowTaskStruct.Buttons = EditControl.eTaskDialogButtons.OKCancel;
                EditControl.CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(300, false) + "\n" + CommonSet.LeggiMessaggio(301, false);
                EditControl.CadTaskDialog.ShowTaskStruct.MainIcon = EditControl.eSysIcons.Information;
                EditControl.CadTaskDialog.ShowTaskStruct.DefaultIndex = nToSel;
                // The help link and its topic parameter are set only when the help file exists.
                if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp))
                {
                    EditControl.CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
                    EditControl.CadTaskDialog.ShowTaskStruct.param = "1400";
                }
                res = EditControl.CadTaskDialog.ShowTaskDialogBox(this);
                EditControl.CadTaskDialog.ShowTaskStruct.Initialize();
                // Cancel returns false with bCancel set to true.
                if (res == DialogResult.Cancel)
                {
                    bCancel = true;
                    return false;
                }
                // The chosen index is read from the sorted array.
                i = EditControl.CadTaskDialog.RadioButtonResult;
                // Picking the current machine, ignoring case, returns false with bCancel false and
                // skips the reload.
                if (String.Compare(st, arMachines[i], StringComparison.InvariantCultureIgnoreCase) == 0)
                    return false;
                st = arMachines[i];
                // Logs the chosen machine in upper case, together with the current password level,
                // to the report file.
                CommonSet.AppendFileReport("CADselezionatoGestionale: " + st.ToUpperInvariant() + ", CurrentPassword_[" + CommonSet.CurrentPasswordLevel.ToString() + "]\n");
            }
            // Paired with SetAllStatusFree(0, ...) at the successful end of this method.
            this.SetAllStatusFree(1, false);
            // The progress window stays open until after InitializeForm, when ProgresClose is
            // called.
            CommonSet.ProgresShow(this.Handle, false, CommonSet.m_stCommandCaption, CommonSet.LeggiMessaggio(888, false), false, false, false, CommonSet.TASK_CONTEXT.TASK_NONE, false);
            // Outside application load, the handlers are detached and the form state is saved
            // before teardown, so the rebuilt components do not keep calling the old handlers.
            if (!bAppLoad)
            {
                if (CommonSet.mSaveTimer != null)
                    CommonSet.mSaveTimer.Tick -= new EventHandler(FormMain_TickSaveTimer);
                if (CommonSet.m_CadNesting != null)
                    CommonSet.m_CadNesting.Progres -= new RalneVo.CadSquare.CadMulti.ProgresDelegate(FormMain_NestProgres);
                if (CommonSet.mCadPass != null)
                    CommonSet.mCadPass.SendPassword -= new CadPsw.SendPasswordEventHandler(CadPass_SendPassword);
                // Passes the menu and alarm panel expansion, dock side and size.
                // InizializeFormMain reads them back further down.
                CommonSet.TerminateFormMain(this, this.menuMain.Expanded, this.expSplitAscii.Expanded, this.cntAscii.Dock, this.cntAscii.Size.Height, this.cntAscii.Size.Width);
                // The ribbon layout is saved only when this is the master instance and the method
                // is in picker mode.
                if (CommonSet.MasterInstanceCAD(true, false))
                {
                    if ((!bUpdateConfig && !bChgConfig))
                    {
                        string xmlPath = CommonSet.mCadSystem.GetDirCadCstConfig() + "Ribbon" + CommonSet.mPrimaryVersion;
                        // When mLayoutRestore is set, the saved layout file is deleted instead of
                        // saved. If saving fails, the file is also deleted so a partial layout is
                        // never loaded later. DocVersion stores the product version with dots
                        // replaced by commas, the same form used in the later comparison.
                        if (!CommonSet.mLayoutRestore)
                        {
                            try
                            {
                                dotNetBarManager1.SaveLayout(xmlPath);
                                //SALVO VERSIONE FILE
                                if (CommonSet.mCadIni != null)
                                    CommonSet.mCadIni[0].IniWriteValueString("ZBox", "DocVersion", System.Windows.Forms.Application.ProductVersion.Replace('.', ','));
                            }
                            catch
                            {
                                CadUtily.EliminaFile(xmlPath);
                            }
                        }
                        else
                        {
                            CadUtily.EliminaFile(xmlPath);
                        }
                    }
                }
            }
            // Tears down the shared components, and the two write flags are cleared for the new
            // session.
            CommonSet.TerminateComponent(true, true, false);
            CommonSet.mWriteConfig = false;
            CommonSet.mWriteCustom = false;
            // Picker mode stores the new section name, marks the machine as changed and clears the
            // configuration flag. Change-config mode toggles bChangedIni, so each pass through
            // EditConfig flips between the two configurations. Update mode leaves both unchanged.
            if (!bUpdateConfig)
            {
                if (!bChgConfig)
                {
                    CommonSet.bChangedMachine = true;
                    CommonSet.sz_TpaIniMainSection = st;
                    CommonSet.bChangedIni = false;
                }
                else
                {
                    CommonSet.bChangedIni = !CommonSet.bChangedIni;
                }
            }

            //qui leggo da ini e ritorno i parametri azzerati senza legasy
            if (!CommonSet.InitializeComponent(false, 0))
            {
                CommonSet.MessageShow(this, "~<#(85)" + CommonSet.mInitCriticalError, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                this.CloseApplication(false, false, false);
                return false;
            }
            // The autosave handler is attached again only outside demo mode.
            if (CommonSet.mSaveTimer != null && !CommonSet.mDemoTest)
                CommonSet.mSaveTimer.Tick += new EventHandler(FormMain_TickSaveTimer);
            if (CommonSet.m_CadNesting != null)
                CommonSet.m_CadNesting.Progres += new RalneVo.CadSquare.CadMulti.ProgresDelegate(FormMain_NestProgres);
            if (CommonSet.mCadPass != null)
                CommonSet.mCadPass.SendPassword += new CadPsw.SendPasswordEventHandler(CadPass_SendPassword);
            // Rebuilds the form against the reinitialized components.
            this.InitializeForm(false);
            if (!bUpdateConfig)
            {
                // Outside update mode, the layout button's tooltip, check state and disabled image
                // follow the configuration flag.
                idLayout.Tooltip = CommonSet.LeggiMessaggio(CommonSet.bChangedIni ? 1301 : 1300, false);
                idLayout.Checked = CommonSet.bChangedIni;
                idLayout.DisabledImage = (CommonSet.bChangedIni ? imageLayout.Images[1] : null);
            }
            CommonSet.ProgresClose();
            // The account check, layout restore and styling run only when the application is not
            // being loaded.
            if (!bAppLoad)
            {
                //! Controllo se devo abilitare il cambio di Gestionale
                if (!CommonSet.mRequiredCode && this.EditActiveAccount(0))
                {
                    // When the account check asks for it, the application is closed and the method
                    // returns true.
                    this.CloseApplication(true, false, false);
                    return true;
                }
                if (CommonSet.IsAccountCustom(false, true))
                {
                    if (!String.IsNullOrEmpty(CommonSet.mWorksPsw))
                        this.EditActiveAccount(1);
                }
                // Layout is suspended until ResumeLayout below, so the panel changes are applied
                // in one pass.
                this.SuspendLayout();
                //Layout
                bool oStart_Menu = true;
                bool ostart_Window_Alarm = true;
                System.Windows.Forms.DockStyle DockSide = System.Windows.Forms.DockStyle.Bottom;
                int nHeight = 0;
                int nWidth = 0;
                CommonSet.InizializeFormMain(this, ref oStart_Menu, ref ostart_Window_Alarm, ref DockSide, ref nHeight, ref nWidth);
                if (!bUpdateConfig && !bChgConfig)
                {
                    // Keeps the current layout definition before a saved layout may replace it.
                    CommonSet.mLayoutSave = dotNetBarManager1.LayoutDefinition;
                    //CARICO DA XML ultima versione passata.
                    string xmlPath = CommonSet.mCadSystem.GetDirCadCstConfig() + "Ribbon" + CommonSet.mPrimaryVersion;
                    string xmlPath2 = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\TPA_LanleRio.exe.config";
                    // Defaults to "2,0,0,1" when the key is missing. Without an ini set, the
                    // running version is used, so the comparison below matches.
                    string sDocVersion = (CommonSet.mCadIni != null ? CommonSet.mCadIni[0].IniReadValueString("ZBox", "DocVersion", "2,0,0,1") : System.Windows.Forms.Application.ProductVersion.Replace('.', ','));
                    if (System.IO.File.Exists(xmlPath))
                    {
                        // In a beta run, the saved layout is loaded only when the account check
                        // passes.
                        if (!CommonSet.mRunBeta || CommonSet.IsAccountTpa(false))
                        {
                            // The saved layout is used only if it was written by the same product
                            // version, compared as comma-separated strings ignoring case.
                            if (String.Compare(sDocVersion, System.Windows.Forms.Application.ProductVersion.Replace('.', ','), true) == 0)
                            {
                                DateTime dh01;
                                DateTime dh02;
                                //VERIFICO DATE E ORA DEI DUE FILE PER IL CARICAMENTO CORRETTO
                                try
                                {
                                    // A file whose time cannot be read gets year 1 as its time.
                                    dh01 = System.IO.File.GetLastWriteTime(xmlPath);
                                }
                                catch
                                {
                                    dh01 = new DateTime(1, 1, 1, 0, 0, 0);
                                }
                                try
                                {
                                    dh02 = System.IO.File.GetLastWriteTime(xmlPath2);
                                }
                                catch
                                {
                                    dh02 = new DateTime(1, 1, 1, 0, 0, 0);
                                }
                                try
                                {
                                    // Loads the layout only when the exe config file is older than
                                    // the saved layout. If the layout's time could not be read, it
                                    // gets year 1 and is never loaded. If only the config's time
                                    // failed, the layout loads. Load errors are ignored.
                                    if (dh02 < dh01)
                                    {
                                        dotNetBarManager1.LoadLayout(xmlPath);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

                // Applies bar visibility before the saved panel state is restored.
                this.InitBarVisible(true, true, false);
                try
                {
                    this.menuMain.Expanded = oStart_Menu;
                    this.expSplitAscii.Expanded = ostart_Window_Alarm;
                    expSplitAscii.Dock = DockSide;
                    this.cntAscii.Dock = DockSide;
                    // Restores size only when the alarm window is expanded and a positive size was
                    // saved: height for top or bottom docking, width for left or right. Errors are
                    // ignored.
                    if (ostart_Window_Alarm)
                    {
                        if (DockSide == DockStyle.Bottom || DockSide == DockStyle.Top)
                        {
                            if (nHeight > 0)
                                this.cntAscii.Size = new System.Drawing.Size(this.cntAscii.Size.Width, nHeight);
                        }
                        else if (DockSide == DockStyle.Right || DockSide == DockStyle.Left)
                        {
                            if (nWidth > 0)
                                this.cntAscii.Size = new System.Drawing.Size(nWidth, this.cntAscii.Size.Height);
                        }
                    }
                }
                catch
                {
                }
                // The style index is applied only when it is non-negative and smaller than the
                // number of eStyle values.
                if (CommonSet.mManagerStyle >= 0 && CommonSet.mManagerStyle < System.Enum.GetValues(typeof(DevComponents.DotNetBar.eStyle)).GetLength(0))
                    this.styleManager1.ManagerStyle = ((DevComponents.DotNetBar.eStyle)CommonSet.mManagerStyle);
                DevComponents.DotNetBar.StyleManager.ColorTint = CommonSet.mManagerColor;
                string imgPath = CadUtily.FindImageFile(CommonSet.mCadSystem.GetDirCadCstConfig(), "lyam_big.png");
                // The alternate image is used only in update or change mode with the alternate
                // configuration active. Otherwise the default image is used, or none if it is not
                // found.
                string imgPath2 = ((bUpdateConfig | bChgConfig) && CommonSet.bChangedIni ? CadUtily.FindImageFile(CommonSet.mCadSystem.GetDirCadCstConfig(), "Sae.png") : String.Empty);
                if (!String.IsNullOrEmpty(imgPath2))
                    this.idBtnTPA.Image = CadUtily.ImageFromFile(imgPath2, false);
                else
                    this.idBtnTPA.Image = (!String.IsNullOrEmpty(imgPath) ? CadUtily.ImageFromFile(imgPath, false) : null);
                this.ResumeLayout();
                this.SettaFaceMenu(false);
            }
            // Clears the busy status set at the start of the reload.
            this.SetAllStatusFree(0, false);
            return true;
        }

        /// <summary>
        /// Effettua editing della configurazione
        /// </summary>
        private bool EditConfig(bool bAppLoad, ref bool bCancel)
        {
            // When changes are not allowed, the method returns false and bCancel is left as it
            // was.
            if (!CommonSet.CanChangeConfig(false, false))
                return false;
            bCancel = false;

            DialogResult res;
            if (!bAppLoad)
            {
                // Asks yes/no outside application load. The text id is swapped relative to the
                // layout button tooltip set in EditMachine.
                res = CommonSet.MessageShow(
                                this,
                                CommonSet.LeggiMessaggio((CommonSet.bChangedIni ? 1300 : 1301), false),
                                "",
                                CommonSet.LeggiMessaggio(1306, false),
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                EditControl.eSysIcons.Information,
                                bAppLoad,
                                (System.IO.File.Exists(CommonSet.sz_LanleRioHelp) ? CommonSet.sz_LanleRioHelp : ""),
                                "1306");
            }
            else
            {
                //Gestisco pulsante
                bool bMasterTPA = CommonSet.MasterInstanceCAD(true, false);
                EditControl.CadTaskDialog.CommandButtonImages = new System.Drawing.Bitmap[2];
                EditControl.CadTaskDialog.CommandButtonImages[0] = new System.Drawing.Bitmap(imageLayout.Images[bMasterTPA ? 0 : 2]);
                EditControl.CadTaskDialog.CommandButtonImages[1] = new System.Drawing.Bitmap(imageLayout.Images[bMasterTPA ? 2 : 0]);
                EditControl.CadTaskDialog.ShowTaskStruct.Initialize();
                EditControl.CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
                EditControl.CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(1306, false);
                // The "don't ask again" style verification box is shown only to the master
                // instance.
                if (bMasterTPA)
                {
                    EditControl.CadTaskDialog.ShowTaskStruct.VerificationText = CommonSet.LeggiMessaggio(210, false);
                }
                EditControl.CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio((bMasterTPA ? 1300 : 1301), false) + "\n" + CommonSet.LeggiMessaggio((bMasterTPA ? 1301 : 1300), false);
                EditControl.CadTaskDialog.ShowTaskStruct.Buttons = EditControl.eTaskDialogButtons.Cancel;
                EditControl.CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
                EditControl.CadTaskDialog.ShowTaskStruct.MainIcon = EditControl.eSysIcons.Information;
                if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp))
                {
                    EditControl.CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
                    EditControl.CadTaskDialog.ShowTaskStruct.param = "1306";
                }
                res = EditControl.CadTaskDialog.ShowTaskDialogBox(this);
                EditControl.CadTaskDialog.CommandButtonImages = null;
                EditControl.CadTaskDialog.ShowTaskStruct.Initialize();

                // Cancel behaves like No and also sets bCancel.
                if (res == DialogResult.Cancel)
                {
                    res = DialogResult.No;
                    bCancel = true;
                }
                else
                    res = (bMasterTPA ? (EditControl.CadTaskDialog.CommandButtonResult == 0 ? DialogResult.No : DialogResult.Yes) : (EditControl.CadTaskDialog.CommandButtonResult == 0 ? DialogResult.Yes : DialogResult.No));
                // Stored even on cancel. At load, a checked box turns off the ambient query and
                // enables custom writing, and this happens before the No check, so it applies even
                // when nothing is switched.
                CommonSet.mVerifyChecked = EditControl.CadTaskDialog.VerificationChecked;
            }
            if (bAppLoad && CommonSet.mVerifyChecked)
            {
                CommonSet.mQueryForAmbient = false;
                CommonSet.mWriteCustom = true;
            }
            // No skips the reload.
            if (res == DialogResult.No)
                return false;
            CommonSet.AppendFileReport("ForzaSessioneLoad_[" + CommonSet.CurrentPasswordLevel.ToString() + "]\n");
            // Change-config mode makes EditMachine toggle bChangedIni and reload without the
            // picker.
            return this.EditMachine(bAppLoad, false, true, ref bCancel);
        }

        /// <summary>
        /// Seleziona l'editing dei filtri codici
        /// </summary>
        private void EditFilter()
        {
            // The filter dialog is modal. Only OK applies filters.
            frmFilter frm = new frmFilter();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                cntCommand.ReportCommand("!" + CommonSet.m_stCommandCaption + "!", false, false, false);
                // The current command decides which filter set is applied and which view is
                // refreshed.
                if (CommonSet.CommandIs("_FILTROCONFIGURAZIONI"))
                {
                    CommonSet.ImpostaFilterL(false);
                    MenuItemView("VistaFiltroL", true, true);
                }
                else if (CommonSet.CommandIs("_FILTROCODICI"))
                {
                    CommonSet.ImpostaFilterSpec(false);
                    MenuItemView("VistaFiltroC", true, true);
                }
                else if (CommonSet.CommandIs("_FILTROESCLUSIONI"))
                {
                    CommonSet.ImpostaEsclusioni(false);
                    // For a piece, face selection is turned off unless the current face counts as
                    // no-side, the exclusions are applied as a string, and the saved face is
                    // selected again unless it was -1.
                    if (CommonSet.mCadPiece.IsPiece)
                    {
                        short nSaveFace = CommonSet.mActualFace;
                        if (!CommonSet.IsFaceNoSIDE)
                            DisattivaSelezioneFaccia(false, false, false);
                        string st = CommonSet.mstExclusion.ToString();
                        CommonSet.mCadPiece.PieceEsclude(1, st);
                        if (nSaveFace != -1)
                            AttivaSelezioneFaccia(false, nSaveFace);
                        MenuItemView("VistaEsclusione", true, true);
                    }
                }
            }
            // The form is disposed here, and any exception from that is ignored.
            try
            {
                frm.Dispose();
                frm = null;
            }
            catch
            {
            }
        }
    }
}
