/*
 * Edits eight import slots held in locArrImport through the property list listOneImport, and
 * builds the list of export slot buttons. UpdateOneImport copies the chosen slot (1 to 8) into the
 * editors and stores its number in the Tag of the enabled field. The browse, change, clear,
 * delete, move and test handlers all read the slot back from that Tag, write edits into the slot
 * and set isImportChanged. The shared isLoad flag gates every handler, so values the code itself
 * puts into the editors while isLoad is false are not written back to the slot.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;

using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace RalneVo.TaltaNo
{
    public partial class frmSetOptions : Form
    {
        #region Import Methods
 
        /// <summary>
        /// Shows one import slot in the editors and enables the move buttons for its position.
        /// isLoad is saved and cleared first, so assigning editor Values here cannot run
        /// ListOneImport_Changed and write them back; it is restored on exit. The Tag assignment is
        /// what lets the other handlers find the shown slot later.
        /// </summary>
        private void UpdateOneImport(ButtonItem buttonItem)
        {
            // Holds the caller's isLoad so nested calls, for example from ListOneImport_Browse,
            // return it unchanged.
            bool isLoad1 = false;

            isLoad1 = isLoad;
            isLoad = false;

            // The button Name is taken as the 1-based slot number, with 1 as the default; a Name
            // outside 1..8 leaves the editors untouched and also skips restoring isLoad.
            nRow = (Int16)CadType.CastToInt(buttonItem.Name, 1);
            if (nRow < 1 || nRow > 8) { return; }

            // Here the flag is the slot's own enable state; it is reused at the next stage for
            // editor enabling.
            bool isComEnable = locArrImport[nRow - 1].bEnable;

            ///ABILITAZIONE
            listOneImport.BegingRefresh();
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Value = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag = nRow;
            // The button icon mirrors the enable flag: a green tick when the slot is enabled, a
            // red one when it is not.
            buttonItem.ImageIndex = imgSector.Images.IndexOfKey(locArrImport[nRow - 1].bEnable ? "spuntaVerde" : "spuntaRossa");
            
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ENABLED_EXE]).Value = locArrImport[nRow - 1].bEnableExe;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_VIEW_SUB]).Value = locArrImport[nRow - 1].bImportSub;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_SET_EXT]).Value = locArrImport[nRow - 1].bExternalSetting;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_SETTINGS]).Value = locArrImport[nRow - 1].bSettings;
            
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_EXE]).Value = locArrImport[nRow - 1].stCommand;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_MENU]).Value = locArrImport[nRow - 1].stMenu;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_FILEDESCR]).Value = locArrImport[nRow - 1].stFileDescr;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_FILETYPES]).Value = locArrImport[nRow - 1].stFileTypes;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_VIEW_PREVIEW]).Value = locArrImport[nRow - 1].bPreview;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ARGS]).Value = locArrImport[nRow - 1].stArgs;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ASKARGS]).Value = locArrImport[nRow - 1].bAskArgs;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_CUSTOM]).Value = locArrImport[nRow - 1].bCustom;
            
            // Every editor except the executable path is enabled only once a command is set, so an
            // empty slot can only be filled by choosing an executable first.
            isComEnable = !string.IsNullOrEmpty(locArrImport[nRow - 1].stCommand);

            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ENABLED_EXE]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_VIEW_SUB]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_SET_EXT]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_SETTINGS]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_SETTINGS_EXE]).Enabled = isComEnable;
            
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_MENU]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_FILEDESCR]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_FILETYPES]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_VIEW_PREVIEW]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ARGS]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ASKARGS]).Enabled = isComEnable;
            ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_CUSTOM]).Enabled = isComEnable;
            
            // Closes the BegingRefresh batch opened above; the two calls must stay paired around
            // all the editor updates.
            listOneImport.EndRefresh();
                 
            ///PULSANTI
            btnImportUp.Enabled = nRow > 1;
            // Row 1 cannot move up and row 8 cannot move down, which matches the bounds checked by
            // BtnImportUp_Click and BtnImportDown_Click.
            btnImportDown.Enabled = nRow < 8;

            isLoad = isLoad1;
        }

        /// <summary>
        /// in questa funzione gestisco il caso di apertura dei dialoghi per scegliere il programma di importazione,
        /// la stringa di avvio e la stringa del menu di importazione
        /// per il caso Pulsante EXE: ci pensa la funzione standard "ImportSettings"
        /// per il caso Pulsante Args: ci pensa la funzione standard "ImportSettings"
        /// per il caso Pulsante Menu: devo lanciare frmSetList in caso di pulsante
        /// </summary>
        void ListOneImport_Browse(object sender, BrowserEventArg e)
        {
            // Browse events raised while the code is filling the editors are ignored.
            if (!isLoad) { return; }
            
            locProp = (Property)sender;
            if (locProp == null) { return; }

            // The slot number comes from the Tag set by UpdateOneImport, with 0 as the default so
            // a missing Tag fails the range check below.
            nRow = CadType.CastToInt(((Control)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag.ToString(), 0 /* default */);
            if (nRow < 1 || nRow > 8) { return; }

            ButtonItem buttonItem = (ButtonItem)lstImport.Items[nRow - 1];
            
     
            // Current editor text; it is written back to e.FillWidth at once, so a cancelled
            // dialog leaves the field as it was.
            string stReturn = CadType.CastStFromObj(((CadEditBox)locProp).Value);
            e.FillWidth = stReturn;
            
            if (locProp.Id == FIELD_IMPORT_EXE)
            { 
                ///Caso del file eseguibile
                isLoad = false;
             
                // isLoad is cleared above so the editor updates made in UpdateOneImport do not
                // re-enter ListOneImport_Changed. The dialog starts in the folder and on the file
                // name of the current path when one is set.
                OpenFileDialog PrinefenOpenFile = new OpenFileDialog();
                PrinefenOpenFile.Reset();
                PrinefenOpenFile.Title = locProp.Label;
                PrinefenOpenFile.ShowHelp = false;
                PrinefenOpenFile.ShowReadOnly = false;
                PrinefenOpenFile.Multiselect = false;
                PrinefenOpenFile.CheckFileExists = true;
                PrinefenOpenFile.CheckPathExists = true;
                // The filter shows only .exe files, under a caption read from the message table.
                PrinefenOpenFile.Filter = CommonSet.LeggiMessaggio(1628, false) /* Exe */ + "|*.exe";
                PrinefenOpenFile.InitialDirectory = !string.IsNullOrEmpty(stReturn) ? Path.GetDirectoryName(stReturn) : string.Empty;
                PrinefenOpenFile.FileName = !string.IsNullOrEmpty(stReturn) ? Path.GetFileName(stReturn) : string.Empty;
                DialogResult prinefenDialog = PrinefenOpenFile.ShowDialog(this);
                if (prinefenDialog == DialogResult.OK)
                {
                    // Choosing a program also turns on the slot and its external-command flag,
                    // then refreshes the editors so the remaining fields become editable.
                    e.FillWidth = PrinefenOpenFile.FileName;
                    locArrImport[nRow - 1].stCommand = PrinefenOpenFile.FileName;
                    locArrImport[nRow - 1].bEnable = true;
                    locArrImport[nRow - 1].bEnableExe = true;
                    isImportChanged = true;

                    // After the refresh, ImportSettings is asked for default arguments for the new
                    // program; only a true result with non-empty text replaces stArgs, after
                    // TestStringArgs has normalised it.
                    UpdateOneImport(buttonItem);
                    
                    ///guardo se esiste il settings relativo...
                    if (CommonSet.ImportSettings(locArrImport[nRow - 1], true /* -update */, ref stReturn) && !string.IsNullOrEmpty(stReturn))
                    {
                        stReturn = CommonSet.TestStringArgs(stReturn);
                        
                        locArrImport[nRow - 1].stArgs = stReturn;
                        ((CadEditBox)listOneImport.Properties[FIELD_IMPORT_ARGS]).Value = stReturn;
                    }
                }
                // The dialog is disposed whatever the result.
                PrinefenOpenFile.Dispose();
                PrinefenOpenFile = null;
            }

            else if (locProp.Id == FIELD_IMPORT_ARGS)
            {
                ///Caso delle stringhe di struttura (argomenti)
                if (CommonSet.ImportSettings(locArrImport[nRow - 1], true /* -update */, ref stReturn) && !string.IsNullOrEmpty(stReturn))
                {
                    // Arguments come only from ImportSettings; a false result or empty text
                    // empties stReturn so the warning below is shown and stArgs stays unchanged.
                    stReturn = CommonSet.TestStringArgs(stReturn);
                }
                else { stReturn = string.Empty; }

                if (!string.IsNullOrEmpty(stReturn))
                {
                    e.FillWidth = stReturn;

                    locArrImport[nRow - 1].stArgs = stReturn;
                    isImportChanged = true;
                }
                else
                {
                    // Shown when no argument string was produced; the slot is not marked changed.
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1241, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }   
            }
            
            else if (locProp.Id == FIELD_IMPORT_MENU)
            {
                ///caso stringhe del ribbon menu (lookup table menu voci)
                frmSetList frmLista = new frmSetList();
                // The list dialog offers the auxiliary message entries 950 to 999. A stored id
                // above 0 preselects its index (953 gives 3); otherwise -1 is passed. Free text is
                // passed only when the id is 0.
                frmLista.Text = locProp.Label;
                frmLista.StartPosition = FormStartPosition.CenterScreen;
               
                frmLista.SistemaLista(CommonSet.nIdMessCstaux, 950, 999, string.Empty /* prefix */, 
                                      false /* isLang */, true /* isAuxList */, false /* -calcString */,
                                      locArrImport[nRow - 1].nIdMenu > 0 ? locArrImport[nRow - 1].nIdMenu - 950 : -1,
                                      locArrImport[nRow - 1].nIdMenu == 0 ? stReturn : string.Empty);

                // A negative IdSel means free text: the id is reset to 0 and an empty entry
                // becomes "?". Otherwise the index maps back to an id (index 5 gives 955), and its
                // text is read from the message table with "?" as fallback.
                if (frmLista.ShowDialog(this) == DialogResult.OK)
                {
                    if (frmLista.IdSel < 0)
                    {
                        locArrImport[nRow - 1].nIdMenu = 0; 
                        stReturn = string.IsNullOrEmpty(frmLista.StringSel) ? "?" : frmLista.StringSel;
                    }
                    else
                    {
                        locArrImport[nRow - 1].nIdMenu = frmLista.IdSel + 950;
                        stReturn = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locArrImport[nRow - 1].nIdMenu, "?", false);
                    }

                    // The chosen text goes to the editor, to the slot and to the slot's button
                    // caption, so the list shows the new menu name.
                    e.FillWidth = stReturn;
                    locArrImport[nRow - 1].stMenu = stReturn;
                    buttonItem.Text = stReturn;

                    isImportChanged = true;
                }
                // Disposal errors are swallowed so closing the list dialog cannot break the
                // handler.
                try
                {
                    frmLista.Dispose();
                    frmLista = null;
                }
                catch { }
            }
            
            else if (locProp.Id == FIELD_IMPORT_FILEDESCR)
            {
                ///caso stringhe del ribbon file (lookup table file descrizioni)
                isLoad = false;
                
                frmSetList frmLista = new frmSetList();
                frmLista.Text = locProp.Label;
                frmLista.StartPosition = FormStartPosition.CenterScreen;

                // Same 950 to 999 lookup as the menu case, but stored in nIdFileDescr and
                // stFileDescr; the button caption is left unchanged.
                frmLista.SistemaLista(CommonSet.nIdMessCstaux, 950, 999, string.Empty /* prefix */, 
                                      false /* isLang */, true /* isAuxList */, false /* -calcString */,
                                      locArrImport[nRow - 1].nIdFileDescr > 0 ? locArrImport[nRow - 1].nIdFileDescr - 950 : -1,
                                      locArrImport[nRow - 1].nIdFileDescr == 0 ? stReturn : string.Empty);

                if (frmLista.ShowDialog(this) == DialogResult.OK)
                {
                    if (frmLista.IdSel < 0)
                    {
                        locArrImport[nRow - 1].nIdFileDescr = 0; 
                        stReturn = string.IsNullOrEmpty(frmLista.StringSel) ? "?" : frmLista.StringSel;
                    }
                    else
                    {
                        locArrImport[nRow - 1].nIdFileDescr = frmLista.IdSel + 950;
                        stReturn = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locArrImport[nRow - 1].nIdFileDescr, "?", false);
                    }

                    e.FillWidth = stReturn;
                    locArrImport[nRow - 1].stFileDescr = stReturn;

                    isImportChanged = true;
                }
                // Disposal errors are swallowed here as in the menu case.
                try
                {
                    frmLista.Dispose();
                    frmLista = null;
                }
                catch { }
            }
            else if (locProp.Id == FIELD_IMPORT_SETTINGS_EXE)
            {
                ///Caso esecuzione impostazioni programmi esterni
                if (!CommonSet.ImportSettings(CommonSet.mCadSystem.GetDirCadCstConfig(), locArrImport[nRow - 1], true /* -update */, string.Empty))
                {
                    // A false result from the settings call for the external program, given the
                    // configuration folder, shows a warning; the slot is not changed.
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }
            }
            // isLoad is set to true on every path that reaches this point, including after a
            // cancelled dialog.
            isLoad = true;
        }
        
        /// <summary>
        /// Writes one edited property back to the current slot. The new value is read as text and
        /// also as an integer with default 0, so each flag becomes true only for a non-zero value.
        /// </summary>
        void ListOneImport_Changed(object sender, ValueEventArgs e)
        {
            // Changes raised while UpdateOneImport or the move handlers fill the editors are
            // ignored.
            if (!isLoad) { return; }

            locProp = (Property)sender;
            if (locProp == null) { return; }

            // The slot number is read from the enabled field's Tag, which UpdateOneImport sets.
            nRow = CadType.CastToInt(((Control)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag.ToString(), 0 /* default */);
            if (nRow < 1 || nRow > 8) { return; }

            ButtonItem buttonItem = (ButtonItem)lstImport.Items[nRow - 1];


            string stNewFill = CadType.CastStFromObj(e.NewValue);
            int nNewValue = CadType.CastToInt(stNewFill, 0 /*default */);
            

            if (locProp.Id == FIELD_IMPORT_ENABLED)
            {
                ///ABILITAZIONE
                locArrImport[nRow - 1].bEnable = nNewValue != 0;
                // The slot button's icon follows the enable flag straight away, as it does in
                // UpdateOneImport.
                buttonItem.ImageIndex = imgSector.Images.IndexOfKey(locArrImport[nRow - 1].bEnable ? "spuntaVerde" : "spuntaRossa");
            }
            else if (locProp.Id == FIELD_IMPORT_FILETYPES)
            {
                ///TIPI DI FILE
                if (!string.IsNullOrEmpty(stNewFill))
                {
                    // File types are normalised by CadUtily.TestFileTypes with the wildcard
                    // string. Writing the result into e.NewValue makes the editor show the
                    // normalised text; empty text is stored as it is.
                    stNewFill = CadUtily.TestFileTypes(stNewFill, false /* -lower */, Cad3DBase.WILDCART_STRING);
                }
                e.NewValue = stNewFill;
                locArrImport[nRow - 1].stFileTypes = stNewFill;
            }
            else if (locProp.Id == FIELD_IMPORT_ENABLED_EXE)
            {
                ///FLAG INVIO COMANDO A APPLICAZIONE ESTERNA
                locArrImport[nRow - 1].bEnableExe = nNewValue != 0;
            }
            else if (locProp.Id == FIELD_IMPORT_VIEW_SUB)
            {
                ///FLAG MOSTRA ELEMENTI ASSEMBLATI DI CONTENITORE
                locArrImport[nRow - 1].bImportSub = nNewValue != 0;
            }
            else if (locProp.Id == FIELD_IMPORT_SET_EXT)
            {
                ///FLAG USA CONFIGURAZIONE PROGRAMMA ESTERNO
                locArrImport[nRow - 1].bExternalSetting = nNewValue != 0;
            }
            else if (locProp.Id == FIELD_IMPORT_SETTINGS)
            {
                ///FLAG USA CONFIGURAZIONE IMPORT
                locArrImport[nRow - 1].bSettings = nNewValue != 0;
            }
            else if (locProp.Id == FIELD_IMPORT_VIEW_PREVIEW)
            {
                ///FLAG VISUALIZZA IMMAGINE ANTEPRIMA MENU
                locArrImport[nRow - 1].bPreview = nNewValue != 0;
            }
            else if (locProp.Id == FIELD_IMPORT_ARGS)
            {
                ///STRINGA ARGS
                if (!string.IsNullOrEmpty(stNewFill))
                {
                    // Non-empty arguments are normalised with TestStringArgs and fed back to the
                    // editor; empty text clears stArgs.
                    stNewFill = CommonSet.TestStringArgs(stNewFill);
                    e.NewValue = stNewFill;
                }

                locArrImport[nRow - 1].stArgs = stNewFill;
            }
            else if (locProp.Id == FIELD_IMPORT_ASKARGS)
            {
                //////FLAG USA STRINGA ARGS PER COMANDI EXE SECONDARI DI CONTROLLO APERTURA PRIMA DEL COMANDO DI IMPORTAZIONE
                locArrImport[nRow - 1].bAskArgs = nNewValue != 0;
            }
            else if (locProp.Id == FIELD_IMPORT_CUSTOM)
            {
                ///FLAG SOSTITUISCI COMANDI DEL MENU
                locArrImport[nRow - 1].bCustom = nNewValue != 0;
            }

            // Any change that reaches this point marks the import settings as changed, even for a
            // property with none of the listed ids.
            isImportChanged = true;
        }

        /// <summary>
        /// Handles the clear button of an editor after asking for confirmation; an empty field
        /// returns at once without asking.
        /// </summary>
        void ListOneImport_ButtonClearClick(object sender, CancelEventArgs e)
        {
            if (!isLoad) { return; }

            locProp = (Property)sender;
            if (locProp == null) { return; }

            // Nothing to clear when the editor text is already empty.
            if (string.IsNullOrEmpty(CadType.CastStFromObj(((CadEditBox)locProp).Value)))
            {
                return;
            }

            // The slot number is read from the enabled field's Tag, as in the other handlers.
            nRow = CadType.CastToInt(((Control)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag.ToString(), 0 /* default */);
            if (nRow < 1 || nRow > 8) { return; }

            ButtonItem buttonItem = (ButtonItem)lstImport.Items[nRow - 1];

            DialogResult prinefenResult = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(169, false) /* Vuoi cancellare */, 
                                                           locProp.Label /* valore */, 
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
            // Answering No sets e.Cancel so the editor keeps its value.
            if (prinefenResult == DialogResult.No) { e.Cancel = true; return; }

            if (locProp.Id == FIELD_IMPORT_EXE)
            {
                ///EXE
                locArrImport[nRow - 1].stCommand = string.Empty;
                // Clearing the executable also disables the slot. The refresh then disables every
                // other editor, because they depend on a command being set.
                locArrImport[nRow - 1].bEnable = false;
                buttonItem.ImageIndex = imgSector.Images.IndexOfKey("spuntaRossa");
                UpdateOneImport(buttonItem);
            }
            else if (locProp.Id == FIELD_IMPORT_FILETYPES)
            {
                ///Tipi file
                locArrImport[nRow - 1].stFileTypes = string.Empty;
            }
            else if (locProp.Id == FIELD_IMPORT_ARGS)
            {
                ///STRINGA ARGS
                locArrImport[nRow - 1].stArgs = string.Empty;
            }
            
            // The import settings are marked changed for any confirmed clear, including fields
            // without a branch here.
            isImportChanged = true;
        }
  
        /// <summary>
        /// Resets the current slot after confirmation. A slot with no command is left alone and no
        /// question is asked.
        /// </summary>
        private void BtnImportDel_Click(object sender, EventArgs e)
        {
            if (!isLoad) { return; }
          
            nRow = CadType.CastToInt(((Control)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag.ToString(), 0 /* default */);
            if (nRow < 1 || nRow > 8) { return; }

            if (string.IsNullOrEmpty(locArrImport[nRow - 1].stCommand))
            {
                return;
            }

            DialogResult prinefenResult = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(169, false) /* Vuoi cancellare */,
                                                           locArrImport[nRow - 1].stCommand /* valore */, MessageBoxButtons.YesNo,
                                                           MessageBoxIcon.Question, false);
            if (prinefenResult == DialogResult.No) { return; }


            // Initialize resets the whole slot record; the button then shows the red tick and the
            // "?" placeholder caption.
            locArrImport[nRow - 1].Initialize();
            
            ButtonItem butItem = (ButtonItem)lstImport.Items[nRow - 1];
            butItem.ImageIndex = imgSector.Images.IndexOfKey("spuntaRossa");
            butItem.Text = "?";
            
            // Redraws the editors from the reset slot, which disables them since the command is
            // now empty.
            UpdateOneImport(butItem);
            isImportChanged = true;
        }

        /// <summary>
        /// Swaps the current slot with the one above it. Selected row 3 gives nRowMove 2, which
        /// swaps indices 1 and 2 (rows 2 and 3). Decrementing to 1 then selects the button at row
        /// 2, where the slot now is.
        /// </summary>
        private void BtnImportUp_Click(object sender, EventArgs e)
        {
            if (!isLoad) { return; }

            CommonSet.SET_IMPORT setTemp;

            int nRowMove = CadType.CastToInt(((Control)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag.ToString(), 0 /* default */);

            // Row 1 has nothing above it, so the range starts above 1.
            if (nRowMove <= 1 || nRowMove > 8) { return; }
            nRowMove -= 1;

            // The SET_IMPORT value made here is replaced by the slot at once; setTemp only holds
            // the slot during the swap.
            setTemp = new CommonSet.SET_IMPORT();
            setTemp = locArrImport[nRowMove - 1];
            locArrImport[nRowMove - 1] = locArrImport[nRowMove];
            locArrImport[nRowMove] = setTemp;

            // isLoad stays false while the list is rebuilt and the moved slot is checked and
            // shown, so no editor event writes stale values back.
            isLoad = false;
            UpdateListImport();
            nRowMove--;
            ((ButtonItem)lstImport.Items[nRowMove]).Checked = true;
            UpdateOneImport((ButtonItem)lstImport.Items[nRowMove]);
            isImportChanged = true;
            isLoad = true;
        }

        /// <summary>
        /// Swaps the current slot with the one below it. Selected row 3 gives index 2, which swaps
        /// indices 2 and 3 (rows 3 and 4). Adding 1 then selects the button at row 4, where the
        /// slot now is.
        /// </summary>
        private void BtnImportDown_Click(object sender, EventArgs e)
        {
            if (!isLoad) { return; }

            CommonSet.SET_IMPORT setTemp;

            int nRowMove = CadType.CastToInt(((Control)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag.ToString(), 0 /* default */);
            
            // The slot number is range-checked with CommonSet.IsInRange before it is used as an
            // index.
            if (!CommonSet.IsInRange(nRowMove, 1, 8, true, false)) { return; }
            nRowMove -= 1;

            // setTemp holds the lower slot during the swap; the newly built value is replaced at
            // once.
            setTemp = new CommonSet.SET_IMPORT();
            setTemp = locArrImport[nRowMove + 1];
            locArrImport[nRowMove + 1] = locArrImport[nRowMove];
            locArrImport[nRowMove] = setTemp; 
            
            // Handler events are kept off while the list is rebuilt and the moved slot is selected
            // and shown.
            isLoad = false;
            UpdateListImport();
            ((ButtonItem)lstImport.Items[nRowMove += 1]).Checked = true;
            UpdateOneImport((ButtonItem)lstImport.Items[nRowMove]);
            isImportChanged = true;
            isLoad = true;
        }

        /// <summary>
        /// Tries to create the external program's COM object for the current slot and reports the
        /// outcome; a slot without a command is skipped.
        /// </summary>
        private void BtnImportTest_Click(object sender, EventArgs e)
        {
            if (!isLoad) { return; }

            nRow = CadType.CastToInt(((Control)listOneImport.Properties[FIELD_IMPORT_ENABLED]).Tag.ToString(), 0 /* default */);
            if (nRow < 1 || nRow > 8) { return; }

            if (string.IsNullOrEmpty(locArrImport[nRow - 1].stCommand))
            {
                return;
            }
            // The created object is kept in the slot's _comObject, which the checks below inspect.
            locArrImport[nRow - 1].CreateCom("ImportOptionsExeExternal", false, false);
            
            
            // No object at all gives the generic warning. An object with an ErrorMessage adds that
            // message and its source on new lines. Otherwise message 241 is shown.
            if (locArrImport[nRow - 1]._comObject == null)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
            else if (!string.IsNullOrEmpty(locArrImport[nRow - 1]._comObject.ErrorMessage))
            {                
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111, false) + 
                                      "\n" + locArrImport[nRow - 1]._comObject.ErrorMessage + 
                                      "\n[" + locArrImport[nRow - 1]._comObject.SourceMessage + "]", "LanleRio", 
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
            else
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(241, false), "LanleRio", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
            // The COM object is destroyed after every outcome, so the test leaves nothing running.
            locArrImport[nRow - 1].DestroyCom(false);
        }
        #endregion

        #region Export Methods
 
  

        /// <summary>
        /// Rebuilds the eight export buttons from locArrExport. The loop uses the shared nRow field
        /// and leaves it at 9.
        /// </summary>
        private void UpdateListExport()
        {
            // BeginUpdate and EndUpdate batch the clear and the eight additions into one redraw.
            lstExport.BeginUpdate();
            lstExport.Items.Clear();
            
            ButtonItem butItem = null;
            string stTemp = string.Empty;
            // The caption is the message-table text for nIdMenu, with stMenu passed as the
            // fallback text; empty text becomes "?".
            for (nRow = 1; nRow <= 8; nRow++)
            {
                ///descrizione
                stTemp = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locArrExport[nRow - 1].nIdMenu, locArrExport[nRow - 1].stMenu, false);
                // Each button's Name is its 1-based slot number as text.
                butItem = new ButtonItem(nRow.ToString(), !string.IsNullOrEmpty(stTemp) ? stTemp : "?");
                // The icon shows a green tick when the export slot is enabled and a red one when
                // it is not.
                butItem.ImageIndex = imgSector.Images.IndexOfKey(locArrExport[nRow - 1].bEnable ? "spuntaVerde" : "spuntaRossa");
                butItem.ButtonStyle = eButtonStyle.ImageAndText;
                // The shared OptionGroup makes the export buttons act as one choice group.
                butItem.OptionGroup = "listaExport";
                lstExport.Items.Add(butItem);
            }
            // Ends the batch opened by BeginUpdate.
            lstExport.EndUpdate();
        }

        /// <summary>
        /// Shows the clicked export slot. Clicks are ignored while loading, while the list is
        /// disabled, or when the sender is not a ButtonItem.
        /// </summary>
        private void LstExport_ItemClick(object sender, EventArgs e)
        {
            // isLoad is false while the code is rebuilding or filling the lists, so clicks during
            // that time are dropped.
            if (!isLoad || !lstExport.Enabled) { return; }

            // The check compares the type's name only; anything else returns before the cast
            // below.
            if (sender.GetType().Name != "ButtonItem") { return; }
            ButtonItem itemButton = (ButtonItem)sender;

            // The clicked export button is handed on to UpdateOneExport.
            UpdateOneExport(itemButton);
        }
        #endregion

    }
}
