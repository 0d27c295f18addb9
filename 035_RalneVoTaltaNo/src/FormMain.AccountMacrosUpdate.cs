/*
 * Handles the form's account, machine-parameter and suite-update flows. EditActiveAccount shows
 * the license dialog and reports whether it was accepted, optionally asking for a restart.
 * EditMacros either opens the machine-parameter dialog or, when called silently, skips it. In both
 * cases it then rebuilds the piece DB, the TBLav tables and the optimisation data inside a
 * SetAllStatusFree(1)/(0) bracket. CheckUpdateSuite compares the stored DB and CAD update stamps
 * with freshly loaded ones and, on a difference the user accepts, closes the open piece and aux
 * file. It then runs the matching silent editors and stores the new stamps, so the next check
 * finds nothing to do.
 */
using System;
using System.Windows.Forms;

//Namespace di DotNetBar bar
using DevComponents.DotNetBar;

//Namespace di DSCAD
using RalneVo.CadLibrary;
using RalneVo.DxfLibrary;
using RalneVo.CadPiece;
using RalneVo.CadLabel;
using RalneVo.CadTecno;
using RalneVo.CadViewTecno;
using RalneVo.CadModel;
using RalneVo.CadPanelDraw;
using RalneVo.CadEditControl;
using RalneVo.SplashAbout;
using RalneVo.CadDataWork;
using RalneVo.CadOpti;
using RalneVo.CadDialogs;


namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
        //*************************************************** ROUTINE GENERALI **************************************************
        /// <summary>
        /// Edita i parametri di connessione scrivendoli su registry
        /// </summary>
        private bool EditActiveAccount(short bMode, ref bool bRestart)
        {
            // Offline mode ends the edit before any dialog is built, so bRestart keeps whatever
            // value the caller passed in.
            if (CommonSet.RunOffLine(this, true))
            {
                return false;
            }
            
            bRestart = false;

            frmSetLicense locFrmLicense = new frmSetLicense();
            // Mode 0 opens the dialog with password level 1, and any other mode opens it with
            // level 2.
            locFrmLicense.PasswordActive = (bMode == 0) ? (short)1 : (short)2;
            DialogResult locRetVal = locFrmLicense.ShowDialog(this);
            bool locIsLicense = locFrmLicense.IsLicense;

            // Only mode 0 reports the change and asks for a restart. A Yes answer sets bRestart,
            // and the method returns true even when the user declines the restart.
            if ((locRetVal == DialogResult.OK) & bMode == 0 & locIsLicense)
            {
                CommonSet.AppendFileReport("PARAMETRI DI CONNESSIONE AGGIORNATI");
                locRetVal = CommonSet.MessageShow(
                    this,
                    CommonSet.LeggiMessaggio(267) + "\n" + CommonSet.LeggiMessaggio(1387),
                    "COMUNICAZIONE",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                try
                {
                    locFrmLicense.Dispose();
                    locFrmLicense = null;
                }
                catch { }

                if (locRetVal == DialogResult.Yes)
                {
                    bRestart = true;
                }

                return true;
            }
            else if (bMode == 0)
            {
                CommonSet.AppendFileReport("USCITA DA MODIFICA PARAMETRI DI CONNESSIONE");
                CommonSet.MessageShow(
                    this,
                    CommonSet.LeggiMessaggio(266),
                    "COMUNICAZIONE",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                try
                {
                    locFrmLicense.Dispose();
                    locFrmLicense = null;
                }
                catch { }

                return false;
            }
            else
            {
                try
                {
                    locFrmLicense.Dispose();
                    locFrmLicense = null;
                }
                catch { }
            }

            // Any mode other than 0 succeeds only when the dialog returned OK and a license is
            // present.
            if (!(locRetVal == DialogResult.OK & locIsLicense))
            {
                return false;
            }

            return true;
        }
                                
        /// <summary>
        /// Edita i parametri di connessione scrivendoli su registry
        /// (UNICA FIRMA)
        /// </summary>
        private bool EditActiveAccount(short bMode)
        {
            // The restart request is dropped, so callers of this overload only learn whether the
            // edit succeeded.
            bool locRestart = false;

            return EditActiveAccount(bMode, ref locRestart);
        }

        /// <summary>
        /// Edita i parametri macchina
        /// </summary>
        private void EditMacros(bool bOnlyUpdate, bool bAllUpdate)
        {
            // Nothing runs when there is no piece object or when a piece is currently open.
            if (CommonSet.mCadPiece == null || (CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece))
                return;

            if (CommonSet.RunOffLine(this, true))
            {
                return;
            }

            // Stays true on the silent path (bOnlyUpdate), so the rebuild below always runs there.
            // On the interactive path it turns false when the dialog is not confirmed or writing
            // is not allowed.
            bool locEdit = true;

            //Edito se non ho richiesto l'aggiornamento silente
            if (!bOnlyUpdate)
            {
                //Se non ho il file aux...
                if (CommonSet.mAuxPiece == null)
                {
                    return;
                }
                // With 5000 as the work code, the interactive edit stops here when that work is
                // not valid.
                if (!(CommonSet.IsValidWork((short)5000, false)))
                {
                    return;
                }

                //Verifico se ci sono aggiornamenti della suite
                CheckUpdateSuite(false);

                cntCommand.ReportCommand("COMANDO " + CommonSet.m_stCommandCaption + " ATTIVO.", false, false);

                //Verifico se ho l'istanza master
                bool locCanWrite = true;
                int locError = 0;
                // A non-master instance can still open the dialog, but read-only: CanWrite is
                // false and message 1337 is shown as the reason.
                if (!(CommonSet.MasterInstanceCAD()))
                {
                    locCanWrite = false;
                    locError = 1337;
                }
                if (!locCanWrite)
                {
                    if (locError == 0)
                    {
                        CommonSet.MessageShow(
                            this,
                            CommonSet.LeggiMessaggio(993),
                            "MESSAGGIO",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        CommonSet.MessageShow(
                            this,
                            CommonSet.LeggiMessaggio(993),
                            "MESSAGGIO",
                            CommonSet.LeggiMessaggio(locError),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }

                //Lancio la Edit
                frmSetMacros locFrmConfigurazione = new frmSetMacros();
                locFrmConfigurazione.CanWrite = locCanWrite;
                
                // Confirming the dialog is not enough: without write rights the edit counts as
                // cancelled and nothing is rebuilt.
                if (locFrmConfigurazione.ShowDialog(this) == DialogResult.OK && locCanWrite)
                {
                    CommonSet.AppendFileReport("MODIFICA PARAMETRI MACCHINA (PSW=" + CommonSet.CurrentPasswordLevel.ToString() + ").");

                    if (locFrmConfigurazione.isPaletteChanged)
                    {
                        // Copies the 30 palette entries (indexes 0 to 29) into the shared array
                        // and writes each one to the first ini file as COLOR1 to COLOR30. It then
                        // reloads the palette from there.
                        for (int i = 1; i <= 30; i++)
                        {
                            CommonSet.arrPaletteDB[i - 1] = locFrmConfigurazione.locPaletteDB[i - 1];
                            CommonSet.mCadIni[0].IniWriteValueString("PALETTEDB", "COLOR" + i.ToString(),
                                CommonSet.arrPaletteDB[i - 1].WriteSettings());
                        }
                        CommonSet.LoadRegistryPalette();
                    }
                }
                else
                {
                    locEdit = false;
                }

                try
                {
                    locFrmConfigurazione.Dispose();
                    locFrmConfigurazione = null;
                }
                catch { }
            }

            if (!locEdit)
            {
                return;
            }

            SetAllStatusFree(1);

            // A silent update of a single group reloads the palette here, because no dialog has
            // done it.
            if (bOnlyUpdate && !bAllUpdate)
            {
                CommonSet.LoadRegistryPalette();
            }

            //Configuratore aggiorna DB pezzi
            CommonSet.InitClassePezzo(false, false, !(bOnlyUpdate && bAllUpdate));
            CommonSet.SistemaNesting_Wescluded();

            //Non attivo il pezzo nella finestra di disegno
            cntDraw.AttivaPiece = 0;

            CommonSet.SpecialInDBWorks();

            //Ricreazione Delle TBLav
            ComponiTBLav();
            // The CAD update is written only after an interactive edit. Silent updates leave stamp
            // handling to CheckUpdateSuite.
            if (!bOnlyUpdate)
            {
                CommonSet.WriteUpdateCAD(false, true, false, false, false, false);
            }

            //Eventuale aggiornamento ottimizzazione
            CommonSet.UpdateOpti(true, true, true);

            SetAllStatusFree(0);
        }

        /// <summary>
        /// Verifica se ci sono aggiornamenti della suite
        /// </summary>
        private bool CheckUpdateSuite(bool bIsCommand, bool bCheckSpecialView = true, bool bIsRequired = false)
        {
            // Offline mode and, when bCheckSpecialView is set, the nesting view both count as "up
            // to date".
            if (CommonSet.mEnOFFLine)
            {
                return true;
            }

            if (bCheckSpecialView && CommonSet.mViewNesting)
                return true;

            // The group values are read before LoadUpdateCAD, so any change that call makes to
            // those fields shows up in the comparisons further down.
            ulong locDB_Update = CommonSet.LoadUpdateDB();
            Int64 locCAD_Setting = CommonSet.mCAD_Setting;
            Int64 locCAD_Macros = CommonSet.mCAD_Macros;
            Int64 locCAD_Funz = CommonSet.mCAD_Funz;
            Int64 locCAD_Global = CommonSet.mCAD_Global;
            Int64 locCAD_Tecno = CommonSet.mCAD_Tecno;
            Int64 locCAD_Nesting = CommonSet.mCAD_Nesting;
            ulong locCAD_Update = CommonSet.LoadUpdateCAD(false);

            //Verifico se ho aggiornamenti del DB e/o del CAD
            if (locDB_Update == CommonSet.mDB_Update && locCAD_Update == CommonSet.mCAD_Update)
                return true;

            //Non richiedo aggiornamenti in ciclo di lavoro (se ho richiesto un comando)
            if (!bIsCommand && !bIsRequired && qidSysUpdate.Visible || bIsCommand && CommonSet.mCadPiece.IsPiece)
                return false;

            // Message 1332 is used for a CAD change and 1330 for a DB-only change. A required
            // update offers only an OK button.
            DialogResult locResult = CommonSet.MessageShow(
                this,
                CommonSet.LeggiMessaggio(locCAD_Update != CommonSet.mCAD_Update ? 1332 : 1330),
                "Messaggio",
                !bIsRequired ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
                MessageBoxIcon.Question);

            // Declining keeps the pending update reachable through qidSysUpdate, which is enabled
            // only when no piece is open.
            if (locResult == DialogResult.No || locResult == DialogResult.Cancel)
            {
                qidSysUpdate.Visible = true;
                qidSysUpdate.Enabled = !CommonSet.mCadPiece.IsPiece;
                return false;
            }

            // With a piece open, a false result from CheckActualProgram stops the update the same
            // way as declining it.
            if (CommonSet.mCadPiece.IsPiece && !CheckActualProgram())
            {
                qidSysUpdate.Visible = true;
                qidSysUpdate.Enabled = !CommonSet.mCadPiece.IsPiece;
                return false;
            }

            SetAllStatusFree(1);

            //Se ho il pezzo lo chiudo
            if (CommonSet.mCadPiece.IsPiece)
            {
                CloseProgram(true, true);
            }

            //Chiudo il file ausiliario
            CommonSet.mAuxPiece.FileClose();

            //Editor tipo parametri/comandi
            bool locRestart = false;
            // A CAD change: if only one group changed, that group's own
            // editor reloads silently; two or more points, a Setting change or a DB change as well
            // reopen the full machine edit.
            if (locCAD_Update != CommonSet.mCAD_Update)
            {
                // The groups are counted only when Setting is unchanged. A Setting change goes to
                // EditMachine regardless of the count.
                int locCAD_Count = 0;
                if (locCAD_Setting == CommonSet.mCAD_Setting)
                {
                    if (locCAD_Macros != CommonSet.mCAD_Macros) locCAD_Count++;
                    if (locCAD_Funz != CommonSet.mCAD_Funz) locCAD_Count++;
                    if (locCAD_Global != CommonSet.mCAD_Global) locCAD_Count++;
                    // Tecno counts 1 like the other groups, so a Tecno change together with any
                    // other group passes the threshold of 1.
                    if (locCAD_Tecno != CommonSet.mCAD_Tecno) locCAD_Count++;
                    if (locCAD_Nesting != CommonSet.mCAD_Nesting) locCAD_Count++;
                }

                // Example: Macros and Funz both changed gives a count of 2, so EditMachine runs.
                // Only Global changed gives 1, so only EditGlobal(true) runs. If none of the five
                // groups, Setting or DB changed, no editor runs.
                if (locCAD_Count > 1 || locCAD_Setting != CommonSet.mCAD_Setting || locDB_Update != CommonSet.mDB_Update)
                {
                    EditMachine(false, true, false, ref locRestart);
                }
                else
                {
                    if (locCAD_Macros != CommonSet.mCAD_Macros) EditMacros(true, false);
                    if (locCAD_Funz != CommonSet.mCAD_Funz) EditFunz(true);
                    if (locCAD_Global != CommonSet.mCAD_Global) EditGlobal(true);
                    if (locCAD_Tecno != CommonSet.mCAD_Tecno) EditCustom(true);
                    if (locCAD_Nesting != CommonSet.mCAD_Nesting) NestingConfig(true);
                }
            }
            else
            {
                //Edit Macros
                EditMacros(true, true);
            }

            //Riscrivo i parametri di update aggiornati
            CommonSet.mDB_Update = CommonSet.LoadUpdateDB();
            // Storing the fresh stamps makes the next call return at the equality check until they
            // change again.
            CommonSet.mCAD_Update = CommonSet.LoadUpdateCAD(true);

            // The pending-update button is hidden and disabled once the update has been applied.
            qidSysUpdate.Visible = false;
            qidSysUpdate.Enabled = false;

            SettaFaceMenu(false);
            SetAllStatusFree(0);

            return true;
        }

        //*************************************************** GESTIONE COLORI GRUPPI **************************************************
        private void idGroupWorks_MouseHover(object sender, EventArgs e)
        {
            // Hover-expansion happens only when palette expansion is enabled. The sender must be a
            // ButtonItem, or the cast throws.
            if (!CommonSet.mEnPaletteExpand) return;

            ButtonItem locButton = (ButtonItem)sender;

            locButton.Expanded = true;
        }
    }
}
