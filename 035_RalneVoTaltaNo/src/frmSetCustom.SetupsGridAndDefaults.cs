/*
 * Handles editing in a grid of global setup codes and switching between two tabs of default
 * parameters shown in one shared ctrlDefaults control. The grid handlers filter keys typed into
 * the code column, warn about empty, badly formed or duplicate active codes, and reset a row on
 * delete; they set bEditTecno to mark the technology data as changed. The tab and edit handlers
 * keep one parameter string per tab in step with the control. Leaving a tab or confirming reads
 * stActParams back into that tab's string, while entering a tab or cancelling reloads the control
 * from it. The grid handlers ignore events while isLoad is false.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;

using RalneVo.CadGeos.v2;
using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using RalneVo.TaltaNo;
using RalneVo.CadViewTecno.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// gestione defaults laminazioni ed utensili - piazzole fori dispositivo pezzi
    /// </summary>
    public partial class frmSetCustom : Form
    {
        #region gestione colonne grid utensili/piazzole

        private void GlbSetups_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (DesignMode || !isLoad)
                return;

            // Only keys typed into the dtbGlbCode column are filtered; other cells accept any
            // character.
            if (dtbGlbSetups.CurrentCell == null || dtbGlbSetups.CurrentCell.ColumnIndex != dtbGlbSetups.Columns[dtbGlbCode.Name].Index)
                return;

            // The typed key is replaced by what TestValidChar returns for the LTR_DIG set with
            // these flags.
            e.KeyChar = CommonSet.TestValidChar(e.KeyChar, CAD_DATASTR.LTR_DIG, true, false, false);
        }

        private void dtbGlbSetups_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DesignMode || !isLoad)
                return;

            // Negative indices come from header cells, which hold no value to check.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // The active flag is read first, so the checks below use the state of the row being
            // edited.
            bool isAttivo = CadType.CastToBool(dtbGlbSetups[dtbAttivo.Name, e.RowIndex].Value);
            // aggiorna codice attivo
            if (e.ColumnIndex == dtbGlbSetups.Columns[this.dtbGlobCode.Name].Index)
            {
                string mCode = CadType.CastStFromObj(dtbGlbSetups[dtbGlobCode.Name, e.RowIndex].Value);
                // isLoad is cleared so the grid handlers skip any events raised while a warning is
                // shown, and it is restored at the end.
                isLoad = false;
                if (string.IsNullOrEmpty(mCode))
                {
                    // A blank code is only reported on an active row; inactive rows may keep an
                    // empty code.
                    if (isAttivo)
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1443), CommonSet.AppName, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                }
                else if (Char.IsDigit(mCode[0]) || mCode.Length > CadPezzo.MaxFieldN) // verifica primo carattere
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(207) + GlobalMethod.Spazio + CommonSet.LeggiMessaggio(1501),
                                                 CommonSet.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (isAttivo)
                {
                    // nRow is a field reused as the loop counter. Every other active row whose
                    // code matches exactly (case-sensitive) gives its own warning: with an active
                    // row holding "AB", typing "AB" warns but "ab" does not. The new value stays
                    // in the cell either way.
                    for (nRow = 0; nRow < dtbGlbSetups.Rows.Count; nRow++)
                    {
                        if (nRow != e.RowIndex && CadType.CastToBool(dtbGlbSetups[dtbAttivo.Name, nRow].Value))
                        {
                            string otherCode = CadType.CastStFromObj(dtbGlbSetups[dtbGlobCode.Name, nRow].Value);
                            if (!string.IsNullOrEmpty(otherCode) && string.Compare(otherCode, mCode, false) == 0)
                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(154), CommonSet.AppName, MessageBoxButtons.OK,
                                         MessageBoxIcon.Warning);
                        }
                    }
                }
                isLoad = true;
            }
            // Any cell change, including the active flag, marks the data as edited, even when a
            // warning was shown.
            bEditTecno = true;
        }

        private void btnGlbDel_Click(object sender, EventArgs e)
        {
            if (DesignMode || !isLoad || !bCanEditTecno)
                return;

            // A row is needed, so nothing happens when no cell is current.
            if (dtbGlbSetups.CurrentCell == null || dtbGlbSetups.CurrentCell.RowIndex < 0 || dtbGlbSetups.CurrentCell.RowIndex >= dtbGlbSetups.RowCount)
                return;

            bEditTecno = true;
            // With isLoad cleared, the six writes below do not run the value-change checks.
            isLoad = false;

            nRow = dtbGlbSetups.CurrentCell.RowIndex;
            // The row stays in the grid but is reset: inactive, parameter 0 and all text columns
            // empty.
            dtbGlbSetups[dtbAttivo.Name, nRow].Value = false;
            dtbGlbSetups[this.dtbParams.Name, nRow].Value = 0;
            dtbGlbSetups[dtbGlobCode.Name, nRow].Value = string.Empty;
            dtbGlbSetups["dtbInfo", nRow].Value = string.Empty;
            dtbGlbSetups["dtbAltInfo1", nRow].Value = string.Empty;
            dtbGlbSetups["dtbAltInfo2", nRow].Value = string.Empty;
            isLoad = true;
        }
        #endregion

        private void tabCodes_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (e.NewTab.Name == e.OldTab.Name)
                return;

            // Pending edits are saved into the old tab's string only when editing is allowed, the
            // control reports changes and the user answers Yes. Otherwise they are lost when the
            // control is reloaded below.
            if (bCanEditTecno && ctrlDefaults.IsChangedWork && CommonSet.MessageShow(this, e.OldTab.Text + GlobalMethod.Spazio + CommonSet.LeggiMessaggio(119),
                                            CommonSet.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // aggiorna override selezionato
                bEditTecno = true;
                ctrlDefaults.UpdateCurLav(); // modifica controlli e mette in mUserOver (tutti i valori)
                // aggiorna parametri spostamento
                if (e.OldTab.Name == tabSetups.Name)
                    mDefSetupParams = ctrlDefaults.stActParams;
                else
                    mDefPointParams = ctrlDefaults.stActParams;
                
            }

            // aggiorna parametri spostamento
            string mActParams = e.NewTab.Name == tabSetups.Name ? mDefSetupParams : mDefPointParams;


            // A tab with no stored parameters starts from stZero.
            if (string.IsNullOrEmpty(mActParams))
                mActParams = CommonSet.stZero;

            // The control is reloaded with the new tab's side code, so it now works on that tab's
            // defaults.
            ctrlDefaults.ActiveCurLav(e.NewTab.Name == tabSetups.Name ? CommonSet.mDefSetupSide.nCode : CommonSet.mDefPointSide.nCode, mActParams,
                                        string.Empty, strParsOn, CommonSet.stZero, bCanEditTecno);



        }

        /// <summary>
        /// Cancelling throws away the edits by reloading the control from the stored string of the
        /// current tab. Index 0 is taken as the setups tab.
        /// </summary>
        private void ctrlDefaults_EditCancel()
        {
            // aggiorna parametri
            string mActParams = tabCodes.SelectedTabIndex == 0 ? mDefSetupParams : mDefPointParams;

            if (string.IsNullOrEmpty(mActParams))
                mActParams = CommonSet.stZero;

            ctrlDefaults.ActiveCurLav(tabCodes.SelectedTabIndex == 0 ? CommonSet.mDefSetupSide.nCode : CommonSet.mDefPointSide.nCode, mActParams, string.Empty,
                strParsOn, CommonSet.stZero, bCanEditTecno);
            // Clearing the flag stops the discarded edits from being reported as unsaved on the
            // next tab change.
            ctrlDefaults.cadWork.Changed = false;
        }

        private void ctrlDefaults_EditConfirme(bool bDuplicate, bool AutoConfirm = false)
        {
            bEditTecno = true;
            ctrlDefaults.UpdateCurLav(false); // modifica controlli e mette in mUserOver (tutti i valori)

            // Tab index 0 is taken as the setups tab, matching ctrlDefaults_EditCancel.
            if (tabCodes.SelectedTabIndex == 0)
                mDefSetupParams = ctrlDefaults.stActParams;
            else
                mDefPointParams = ctrlDefaults.stActParams;

            // The values are now stored, so the control no longer counts as changed.
            ctrlDefaults.cadWork.Changed = false;
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
