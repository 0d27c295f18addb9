/*
 * Fills the work-property editor from the shared current-work state and builds a
 * separator-delimited list of parameters from the parameter grid. It also switches the busy cursor
 * and handles closing the open program. CheckActualProgram offers to save an edited program, then
 * clears the edit flag and passes control to CheckMessagesProgram, which deals with changed
 * message files and resets both message-file ids. CloseProgram clears the program flags and
 * database references, has CheckMessagesProgram close the message files, then refreshes the form
 * through ActualWork. All of this state lives in static CommonSet fields, so these methods see
 * each other's changes.
 */
namespace RalneVo.RenraDexDev
{
    using CadModel.v2;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using RalneVo.CadEditControl.v2;
    using RalneVo.CadGeos.v2;

    /// <summary>
    /// Main form of PrinefenWork.
    /// </summary>
    public partial class FormMain : global::DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Show actual work properties.
        /// </summary>
        private void ActualAttrWork(int itemFrom = 0)
        {
            // Each property index from 1 to 14 is rewritten unless it equals itemFrom, so that one
            // property keeps its current value. With the default 0, every shown property is
            // refreshed.
            string mess;
            int nId;
            // Appends a header line to the command log. When m_bCanView is false, an extra message
            // text is inserted before the closing string.
            dataCommand.Text += string.Concat(new object[] { StringTable.Get(17524), CommonSet.m_ActualNode.Text, (CommonSet.m_bCanView ? "" : StringTable.Get(17540) + CommonSet.LeggiMessaggio(692, false)), StringTable.Get(402) });
            lblWork.Text = CommonSet.m_ActualNode.Text;
            // Cached here because the enable rule for property 9 further down reads m_nTipoWork,
            // not mActualWork.Tipo.
            CommonSet.m_nTipoWork = CommonSet.mActualWork.Tipo;
            if (itemFrom != 1)
            {
                ((CadEditBox)cadWork.Properties[1]).Value = CommonSet.m_CopWork.ToString();
                ((Control)cadWork.Properties[1]).Tag = CommonSet.m_CopWork.ToString();
                // The Tag always keeps the numeric work code, while the displayed value is
                // replaced by a name when one exists. Failing that, codes in the 2030–2049 range
                // get a numbered label. For example, code 2033 gives nId = 5 + 3 = 8, appended to
                // string 17554. Any other code stays numeric.
                mess = CommonSet.NameOfWork(CommonSet.m_CopWork);
                if (!string.IsNullOrEmpty(mess))
                {
                    ((CadEditBox)cadWork.Properties[1]).Value = mess;
                }
                else if (CommonSet.IsInRange(CommonSet.m_CopWork, 2030, 2049, true, true))
                {
                    nId = 5;
                    nId += CommonSet.m_CopWork - 2030;
                    ((CadEditBox)cadWork.Properties[1]).Value = StringTable.Get(17554) + nId;
                }
            }
            if (itemFrom != 2)
            {
                ((CadEditBox)cadWork.Properties[2]).Value = CommonSet.mActualWork.FormatoAscii;
            }
            if (itemFrom != 3)
            {
                mess = CommonSet.mActualWork.NomeLavorazione;
                // SplittaIdMsg receives mess by reference and returns a message id. A positive id
                // makes property 3 show that id plus the text from the works message file, and
                // locks the field; otherwise the raw name is shown and stays editable.
                nId = CommonSet.SplittaIdMsg(ref mess);
                if (nId > 0)
                {
                    ((CadEditBox)cadWork.Properties[3]).Value = StringTable.Get(3714) + nId + StringTable.Get(374) + CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, nId, mess, true);
                    ((CadEditBox)cadWork.Properties[3]).ReadOnly = true;
                }
                else
                {
                    ((CadEditBox)cadWork.Properties[3]).Value = CommonSet.mActualWork.NomeLavorazione;
                    ((CadEditBox)cadWork.Properties[3]).ReadOnly = false;
                }
            }
            if (itemFrom != 4)
            {
                ((CadEditBox)cadWork.Properties[4]).Value = (int) CommonSet.mActualWork.Abilita;
            }
            if (itemFrom != 5)
            {
                // Codes 1 to 1000 (0x3e8) get a three-entry list and an editable field. Groove is
                // mapped to index 2 because it is the third entry there. Other codes show the full
                // six-entry list with the raw Tipo value, and the field is disabled.
                if (CommonSet.IsInRange(CommonSet.m_CopWork, 1, 0x3e8, true, true))
                {
                    ((CadEditBox)cadWork.Properties[5]).ListItems = new string[] { 
                        CommonSet.LeggiMessaggio(0x112, false), CommonSet.LeggiMessaggio(0x113, false), CommonSet.LeggiMessaggio(0x116, false)
                     };
                    ((CadEditBox)cadWork.Properties[5]).Value = (CommonSet.mActualWork.Tipo == enTipoLav.Groove) ? 2 : ((int)CommonSet.mActualWork.Tipo);
                    ((CadEditBox)cadWork.Properties[5]).Enabled = true;
                }
                else
                {
                    ((CadEditBox)cadWork.Properties[5]).ListItems = new string[] { 
                        CommonSet.LeggiMessaggio(0x112, false), CommonSet.LeggiMessaggio(0x113, false), CommonSet.LeggiMessaggio(0x114, false), CommonSet.LeggiMessaggio(0x115, false), CommonSet.LeggiMessaggio(0x116, false), CommonSet.LeggiMessaggio(0x117, false)
                     };
                    ((CadEditBox)cadWork.Properties[5]).Value = (int) CommonSet.mActualWork.Tipo;
                    ((CadEditBox)cadWork.Properties[5]).Enabled = false;
                }
            }
            // Properties 6 to 14 are only refreshed when m_bCanView is set; otherwise they are
            // left untouched whatever itemFrom is.
            if (CommonSet.m_bCanView)
            {
                if (itemFrom != 6)
                {
                    ((CadEditBox)cadWork.Properties[6]).Value = (int) CommonSet.mActualWork.SottoTipo;
                }
                if (itemFrom != 7)
                {
                    ((CadEditBox)cadWork.Properties[7]).Value = (int) CommonSet.mActualWork.GruppoTipo;
                }
                // The variable-mode field can only be edited for Variable works.
                if (itemFrom != 8)
                {
                    ((CadEditBox)cadWork.Properties[8]).Value = (int) CommonSet.mActualWork.ModoVarR;
                    ((CadEditBox)cadWork.Properties[8]).Enabled = CommonSet.mActualWork.Tipo == enTipoLav.Variable;
                }
                // Disabled for Variable works and for Groove works whose code is above 1000;
                // enabled in every other case.
                if (itemFrom != 9)
                {
                    ((CadEditBox)cadWork.Properties[9]).Value = CommonSet.mActualWork.MatchPerMatrice;
                    ((CadEditBox)cadWork.Properties[9]).Enabled = ((CommonSet.m_nTipoWork == enTipoLav.Variable) || ((CommonSet.m_nTipoWork == enTipoLav.Groove) && (CommonSet.m_CopWork > 0x3e8))) ? false : true;
                }
                if (itemFrom != 10)
                {
                    ((CadEditBox)cadWork.Properties[10]).Value = CommonSet.mActualWork.LimitaApplicaGeo;
                }
                if (itemFrom != 11)
                {
                    ((CadEditBox)cadWork.Properties[11]).Value = CommonSet.mActualWork.LimitaApplica;
                }
                if (itemFrom != 12)
                {
                    ((CadEditBox)cadWork.Properties[12]).Value = CommonSet.mActualWork.ModoApplica;
                }
                if (itemFrom != 13)
                {
                    ((CadEditBox)cadWork.Properties[13]).Value = CommonSet.mActualWork.DefaultApplica;
                }
                if (itemFrom != 14)
                {
                    ((CadEditBox)cadWork.Properties[14]).Value = CommonSet.mActualWork.DescrAux;
                }
            }
        }

        /// <summary>
        /// Lista parametri di lavorazione
        /// </summary>
        private string ListaPars(bool bAsc)
        {
            int nPar;
            // An empty grid returns an empty string, not even a lone separator.
            if (dataPars.RowCount == 0)
            {
                return string.Empty;
            }
            // The result starts with the separator, and each accepted row appends its value
            // followed by the separator, so a non-empty result is wrapped on both sides. For
            // example, rows tagged 3, 0 and 7 with bAsc false give sep3sep7sep.
            string mDef = StringTable.Get(2978);
            for (int nr = 0; nr < dataPars.RowCount; ++nr)
            {
                // A tag that cannot be cast falls back to 0 and, like any non-positive value, the
                // row is skipped.
                nPar = CadType.CastToInt(dataPars[StringTable.Get(354), nr].Tag, 0);
                if (nPar > 0)
                {
                    if (!bAsc)
                    {
                        mDef += nPar + StringTable.Get(2978);
                    }
                    else
                    {
                        // In ASCII mode the text from the other column is used instead of the
                        // numeric tag, but rows are still selected by the tag.
                        mDef += CadType.CastStFromObj(dataPars[StringTable.Get(9460), nr].Value) + StringTable.Get(2978);
                    }
                }
            }
            return mDef;
        }

        /// <summary>
        /// Set all operation of status
        /// </summary>
        /// <param name="state">State = 0, normal status or 1 busy</param>
        private void SetAllStatusFree(short state)
        {
            // Any non-zero state counts as busy, not only 1.
            this.UseWaitCursor = (state != 0) ? true : false;
            Cursor.Current = (state == 0) ? Cursors.Default : Cursors.WaitCursor;
        }

        /// <summary>
        /// Before open program, check actual program and update.
        /// </summary>
        /// <returns></returns>
        private bool CheckActualProgram()
        {
            // The save prompt appears only when the program is both writable and marked as edited.
            if (CommonSet.CanWriteProgram() && CommonSet.m_EditProgram)
            {
                // Chiede se salvare modifiche programma
                DialogResult nResult = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(114, false),
                    StringTable.Get(3934),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (nResult == DialogResult.Cancel)
                {
                    // Cancel, or a failed save, returns false before the edit flag is cleared, so
                    // the program stays marked as edited.
                    return false;
                }
                if ((nResult == DialogResult.Yes) && SaveProgram(false) == false)
                {
                    return false;
                }
            }
            // Reached after No, after a successful save, or when no prompt was needed; unsaved
            // program edits are dropped from tracking here.
            CommonSet.m_EditProgram = false;
            CheckMessagesProgram(false);
            return true;
        }

        /// <summary>
        /// Se esistono messaggi di personalizzazione programma da salvare, chiede all'utente
        /// (a collegamento programma chiuso).
        /// </summary>
        /// <param name="bClose"></param>
        /// <returns></returns>
        private bool CheckMessagesProgram(bool bClose)
        {
            // The customisation message file takes priority over the works message file when
            // deciding whether anything changed.
            int nIdApp = (CommonSet.nIdMessWcust > 0) ? CommonSet.nIdMessWcust : CommonSet.nIdMessWorks;
            // The dialog is only offered while a program is open and the chosen message file
            // reports changes.
            int nRes = CommonSet.m_IsProgram && CommonSet.mCadLng.IsChanged(nIdApp) ? 1 : 0;
            if (nRes > 0)
            {
                // Preset to 2 so that cancelling the task dialog behaves like the third command
                // button.
                nRes = 2;
                CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                CadTaskDialog.TraceCategory = StringTable.Get(292);
                CadTaskDialog.ShowTaskStruct.Initialize();
                CadTaskDialog.ShowTaskStruct.Title = StringTable.Get(3934);
                CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(104, false);
                CadTaskDialog.ShowTaskStruct.Content = CommonSet.mCadLng.PathFileName(nIdApp);
                // The three button captions are joined with the separator string 8882.
                // CommandButtonResult is compared below as 0, 1 or 2.
                CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(0x69, false) + StringTable.Get(8882) + CommonSet.LeggiMessaggio(106, false) + StringTable.Get(8882) + CommonSet.LeggiMessaggio(107, false);
                CadTaskDialog.ShowTaskStruct.MainIcon = eSysIcons.Question;
                DialogResult mRes = CadTaskDialog.ShowTaskDialogBox(this);
                CadTaskDialog.ShowTaskStruct.Initialize();
                if (mRes != DialogResult.Cancel)
                {
                    nRes = CadTaskDialog.CommandButtonResult;
                }
                bool bOk = true;
                if (nRes != 2)
                {
                    if (CommonSet.nIdMessWcust > 0)
                    {
                        // With a customisation file open, only that file is closed with the second
                        // flag true; button 0 passes true as the third argument and button 1
                        // passes false. The works file is then closed with all flags false.
                        bOk = CommonSet.mCadLng.Close(CommonSet.nIdMessWcust, true, nRes == 0 ? true : false, false);
                        CommonSet.mCadLng.Close(CommonSet.nIdMessWorks, false, false, false);
                    }
                    else
                    {
                        bOk = CommonSet.mCadLng.Close(CommonSet.nIdMessWorks, true, nRes == 0 ? true : false, false);
                    }
                }
                else if (bClose)
                {
                    CommonSet.mCadLng.Close(CommonSet.nIdMessWorks, false, false, false);
                    if (CommonSet.nIdMessWcust > 0) CommonSet.mCadLng.Close(CommonSet.nIdMessWcust, false, false, false);
                }
                // Both ids are reset on every path through the changed-file branch.
                CommonSet.nIdMessWorks = 0;
                CommonSet.nIdMessWcust = 0;
                if (bOk == false)
                {
                    // Shown when the flagged Close call returned false.
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(147, false), StringTable.Get(3934),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (bClose)
            {
                // No changes to offer, so when closing, any open message file is closed without
                // flags and both ids are reset.
                if (CommonSet.nIdMessWorks > 0) CommonSet.mCadLng.Close(CommonSet.nIdMessWorks, false, false, false);
                if (CommonSet.nIdMessWcust > 0) CommonSet.mCadLng.Close(CommonSet.nIdMessWcust, false, false, false);
                CommonSet.nIdMessWorks = 0;
                CommonSet.nIdMessWcust = 0;
            }
            // Returns true on every path; callers cannot use the result to detect a failed close.
            return true;
        }


        /// <summary>
        /// Close program and update form.
        /// </summary>
        /// <param name="bIsCommand">Se "true" aggiorna il menu</param>
        private void CloseProgram(bool bIsCommand)
        {
            this.Text = StringTable.Get(3934);
            this.TitleText = StringTable.Get(3934);
            // m_IsProgram is cleared before CheckMessagesProgram runs, so that call takes its
            // no-prompt branch and just closes both message files.
            CommonSet.m_IsProgram = false;
            CommonSet.m_EditProgram = false;
            CommonSet.m_DbExtern = false;
            CommonSet.m_DbCustom = false;
            CheckMessagesProgram(true);
            CommonSet.mOpenLngRW = false;
            CommonSet.mCadWork = null;
            // The database is closed only when the works object exists; the reference itself is
            // kept.
            if (CommonSet.mCadWorks != null) CommonSet.mCadWorks.FileCloseDB();
            CommonSet.mActualWork = null;
            // mActualWork is null and the code is 0 before ActualWork refreshes the form, so the
            // refresh reflects an empty state.
            CommonSet.m_CopWork = 0;
            ActualWork();// Aggiorna il form
            treeGroup.Nodes.Clear();
            treeGroup.Enabled = false;
            dataCommandDB.Text = string.Empty;
            dataCommand.Text = string.Empty;
            // The menu is rebuilt only when the caller passes true.
            if (bIsCommand) SettaFaceMenu();
        }

    }
}
