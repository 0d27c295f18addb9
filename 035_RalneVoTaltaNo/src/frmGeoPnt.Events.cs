/*
 * Event handlers for a point-editing form that keep its controls consistent: changing a coordinate
 * combo rebuilds the option lists of its companion combos, and toggle buttons flip their own
 * state, clear the cached graphic, hide the edit tooltip, cancel model picking and redraw. When
 * side-surface mode is on, the toggles and the surface navigation buttons pass their own handler
 * name to CommonBtnSurface instead of acting locally. The shared flags isLoad and mIsInEvent stop
 * handlers from acting during loading or while another handler is changing controls.
 * CommonEnableAll recomputes which controls are enabled from the surface index, count, axis and
 * close state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadDataWork.v2;
using RalneVo.DxfLibrary.v2;
namespace RalneVo.TaltaNo
{
    public partial class frmGeoPnt : System.Windows.Forms.Form
    {

        /// <summary>
        /// The part and type are read from the sender's name, taking the single characters at
        /// zero-based positions 4 and 5. A name with '0' and '1' there gives part 0, type 1. Only
        /// type 1 combos whose names do not start with lblY or lblZ rebuild lists. The companion Y
        /// and Z combos of that part get new items, and their old selected indexes are put back.
        /// The text under a kept index can change: selecting index 2 turns the middle Y item from
        /// "Y" into "Z".
        /// </summary>
        private void lblXYZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoad) return;
            StrToolTip = string.Empty;
            superTooltipEdit.HideTooltip();
            bOkGrafica = false;
            ComboBoxEx obj = (ComboBoxEx)sender;
            int nWork = 0;
            if (obj.Name.StartsWith("lblZ")) nWork = 1; else if (obj.Name.StartsWith("lblY")) nWork = 2;
            if (nWork > 0) return;
            int nParte = CadType.CastToInt(obj.Name.Substring(4, 1), 0); ; int nTipo = CadType.CastToInt(obj.Name.Substring(5, 1), 0);
            int nSel = obj.SelectedIndex;
            if (nTipo != 1) return;
            // isLoad is cleared so handlers that check it return early while the lists are cleared
            // and refilled, then it is restored at the end.
            isLoad = false;
            switch (nParte)
            {
                case 0:
                    // Clearing Items drops the selection, so both indexes are saved first. Every
                    // branch adds three items, so a saved index of 0 to 2 stays valid, and -1
                    // leaves nothing selected.
                    nWork = lblY01.SelectedIndex;
                    int nWork1 = lblZ01.SelectedIndex;
                    lblY01.Items.Clear(); lblZ01.Items.Clear();
                    if (nSel == 0)
                    {
                        lblY01.Items.AddRange(new object[] { "X", "Y", "Z" });
                        lblZ01.Items.AddRange(new object[] { "Y", "X,Y,Z,Angle [°]", "X,Y,Z" });
                    }
                    else
                    {
                        lblY01.Items.AddRange(new object[] { "X", (nSel == 1) ? "Y" : "Z", "Angle [°]" });
                        if (nSel == 1)

                            lblZ01.Items.AddRange(new object[] { "Z", "X,Y,Z,Angle [°]", "X,Y,Z" });
                        else lblZ01.Items.AddRange(new object[] { "Y", "X", "X,Y,Z" });
                    }
                    lblY01.SelectedIndex = nWork; lblZ01.SelectedIndex = nWork1;
                    break;
                case 1:
                    nWork = lblY11.SelectedIndex;
                    nWork1 = lblZ11.SelectedIndex;
                    lblY11.Items.Clear(); lblZ11.Items.Clear();
                    if (nSel == 0)
                    {
                        lblY11.Items.AddRange(new object[] { "X", "Y", "Z" });
                        lblZ11.Items.AddRange(new object[] { "Y", "X,Y,Z,Angle [°]", "X,Y,Z" });
                    }
                    else
                    {
                        lblY11.Items.AddRange(new object[] { "X", (nSel == 1) ? "Y" : "Z", "Angle [°]" });
                        if (nSel == 1)

                            lblZ11.Items.AddRange(new object[] { "Z", "X,Y,Z,Angle [°]", "X,Y,Z" });
                        else lblZ11.Items.AddRange(new object[] { "Y", "X", "X,Y,Z" });
                    }
                    lblY11.SelectedIndex = nWork; lblZ11.SelectedIndex = nWork1;
                    break;
                case 2:
                    nWork = lblY21.SelectedIndex;
                    nWork1 = lblZ21.SelectedIndex;
                    lblY21.Items.Clear(); lblZ21.Items.Clear();
                    if (nSel == 0)
                    {
                        lblY21.Items.AddRange(new object[] { "X", "Y", "Z" });
                        lblZ21.Items.AddRange(new object[] { "Y", "X,Y,Z,Angle [°]", "X,Y,Z" });
                    }
                    else
                    {
                        lblY21.Items.AddRange(new object[] { "X", (nSel == 1) ? "Y" : "Z", "Angle [°]" });
                        if (nSel == 1)
                            lblZ21.Items.AddRange(new object[] { "Z", "X,Y,Z,Angle [°]", "X,Y,Z" });
                        else lblZ21.Items.AddRange(new object[] { "Y", "X", "X,Y,Z" });
                    }
                    lblY21.SelectedIndex = nWork; lblZ21.SelectedIndex = nWork1;
                    break;

            }
            isLoad = true;
        }
        /// <summary>
        /// mIsInEvent blocks re-entry while the Checked state is flipped by code. In surface mode
        /// the click is handed to CommonBtnSurface, and the local toggle and redraw are skipped.
        /// </summary>
        private void optZeta_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent) return;
            if (isSideSurface)
            {
                CommonBtnSurface("optZeta_Click");
                return;
            }
            mIsInEvent = true;
            // The button's checked state is flipped here rather than left to the control, then the
            // graphic is marked stale and redrawn.
            optZeta.Checked = !optZeta.Checked;
            bOkGrafica = false;
            StrToolTip = string.Empty;
            superTooltipEdit.HideTooltip();
            CommonResetPick();
            UpdateGrafica(false);
            mIsInEvent = false;
        }
        /// <summary>
        /// Any edit of a coordinate value cancels model picking and marks the graphic stale, but it
        /// does not redraw.
        /// </summary>
        private void txtXYZ_ValueChanged(object sender, ValueEventArgs e)
        {
            if (!isLoad) return;
            CommonResetPick();
            bOkGrafica = false;
        }

        private void txtXYZ_Leave(object sender, EventArgs e)
        {
            // bIsEventMenu keeps the tooltip visible when focus leaves for a menu action.
            if (!isLoad || bIsEventMenu) return;
            StrToolTip = string.Empty;
            superTooltipEdit.HideTooltip();
        }
        /// <summary>
        /// Unlike the toggle buttons, this also refreshes the enabled state, since the radius
        /// option can change what is editable.
        /// </summary>
        private void chkRad_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoad) return;
            bOkGrafica = false;
            StrToolTip = string.Empty;
            superTooltipEdit.HideTooltip();
            CommonResetPick();
            UpdateGrafica(false);
            CommonEnableAll();
        }
        /// <summary>
        /// Same flow as optZeta_Click: delegate in surface mode, otherwise toggle, reset picking
        /// and redraw under the mIsInEvent guard.
        /// </summary>
        private void btnIni_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent) return;
            if (isSideSurface)
            {
                CommonBtnSurface("btnIni_Click");
                return;
            }
            mIsInEvent = true;
            btnIni.Checked = !btnIni.Checked;
            bOkGrafica = false;
            StrToolTip = string.Empty;
            superTooltipEdit.HideTooltip();
            CommonResetPick();
            UpdateGrafica(false);
            mIsInEvent = false;
        }

        /// <summary>
        /// Same flow as btnIni_Click, for the outgoing toggle.
        /// </summary>
        private void btnOut_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent) return;
            if (isSideSurface)
            {
                CommonBtnSurface("btnOut_Click");
                return;
            }
            mIsInEvent = true;
            btnOut.Checked = !btnOut.Checked;
            bOkGrafica = false;
            StrToolTip = string.Empty;
            superTooltipEdit.HideTooltip();
            CommonResetPick();
            UpdateGrafica(false);
            mIsInEvent = false;
        }
        /// <summary>
        /// Turns pick mode off, keeping the cmdModel button and the preview's model matching in
        /// step with bStatePick.
        /// </summary>
        private void CommonResetPick()
        {
            bStatePick = false;
            cmdModel.Checked = bStatePick;
            pbxPreview.EnableMatchModel = bStatePick;
        }
        /// <summary>
        /// Derives control availability from state. For example, with nItemSurface 0 and
        /// nNumSurface 2 in surface mode, lblSurfID shows "1/3", Up/First/ItemIni/Del are disabled,
        /// and Down/Last are enabled.
        /// </summary>
        private void CommonEnableAll()
        {
            if (lstFaces.Visible) lstFaces.Enabled = nItemSurface == 0;
            if (cmdFace.Visible) cmdFace.Enabled = !isSideSurface && !(stSideSet.nIDRel == -1);
            if (optZeta.Visible) optZeta.Enabled = nItemSurface == 0;
            bool bIsOk = false;
            // Start/out toggles are allowed on the first surface item in surface mode, or when
            // stSideGet.nCurveM is 0 outside it.
            if (isSideSurface && nItemSurface == 0) bIsOk = true; else if (!isSideSurface && stSideGet.nCurveM == 0) bIsOk = true;
            if (btnIni.Visible) btnIni.Enabled = bIsOk;
            if (btnOut.Visible) btnOut.Enabled = bIsOk;
            if (btnX.Visible) btnX.Enabled = !isSideSurface || (isSideSurface && nItemSurface == 0);
            if (btnY.Visible) btnY.Enabled = !isSideSurface || (isSideSurface && nItemSurface == 0);
            if (btnA.Visible) btnA.Enabled = !isSideSurface;
            if (cmdModel.Visible && bPickModel) cmdModel.Enabled = nItemSurface == 0;
            if (grpSf.Visible) grpSf.Enabled = nItemSurface == 0;
            grpPanel0.Enabled = nItemSurface == 0;
            // When nItemSurface is above 0, exactly one of panels 1 and 2 stays enabled: panel 1
            // when nAxeSurface is 0, panel 2 when it is positive.
            grpPanel1.Enabled = nItemSurface == 0 || nAxeSurface == 0;
            grpPanel2.Enabled = nItemSurface == 0 || nAxeSurface > 0;
            if (btnSurf.Visible) btnSurf.Checked = isSideSurface;
            if (btnSurfX.Visible) btnSurfX.Enabled = isSideSurface;
            if (btnSurfX.Visible) btnSurfX.Checked = nAxeSurface > 0;
            if (btnSurfClose.Visible) btnSurfClose.Enabled = isSideSurface && nCloseSurface > 0;
            if (btnSurfClose.Visible) btnSurfClose.Checked = nCloseSurface > 0;
            if (btnSurfU.Visible) btnSurfU.Enabled = isSideSurface && nItemSurface > 0;
            if (btnSurfD.Visible) btnSurfD.Enabled = isSideSurface && nItemSurface < nNumSurface;
            if (btnSurfF.Visible) btnSurfF.Enabled = isSideSurface && nItemSurface > 0;
            if (btnSurfL.Visible) btnSurfL.Enabled = isSideSurface && nItemSurface < nNumSurface;
            if (btnItemIni.Visible) btnItemIni.Enabled = isSideSurface && nItemSurface > 0;
            // Adding is allowed until the current index reaches CadPezzo.MaxSurfaceItems - 1, the
            // same bound btnSurfAdd_Click checks.
            if (btnSurfAdd.Visible) btnSurfAdd.Enabled = isSideSurface && nItemSurface < CadPezzo.MaxSurfaceItems - 1;
            if (btnSurfDel.Visible) btnSurfDel.Enabled = isSideSurface && nItemSurface > 0;
            if (lblSurfID.Visible) lblSurfID.Text = (nItemSurface + 1).ToString() + "/" + (nNumSurface + 1).ToString();
        }

        #region test
        /// <summary>
        /// Leaving surface mode needs a Yes to the confirmation; No cancels. Entering it first
        /// clears chkRadM when both radius boxes are checked.
        /// </summary>
        private void btnSurf_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent) return;
            if (isSideSurface)
            {
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1369, false) + "\n" + CommonSet.LeggiMessaggio(229, false), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
                    return;
            }
            else
            {
                if (chkRad.Checked && chkRadM.Checked)
                {
                    // isLoad is cleared around the uncheck so handlers that check it return early
                    // and do not act on this change made by code.
                    isLoad = false;
                    chkRadM.Checked = false;
                    bOkGrafica = false;
                    isLoad = true;
                }
            }
            CommonBtnSurface("btnSurf_Click");
        }

        /// <summary>
        /// Only valid in surface mode; unlike the other surface buttons it does not check
        /// mIsInEvent.
        /// </summary>
        private void btnSurfX_Click(object sender, EventArgs e)
        {
            if (!isLoad || !isSideSurface) return;
            CommonBtnSurface("btnSurfX_Click");
        }

        /// <summary>
        /// The guards in these navigation handlers mirror the bounds in CommonEnableAll, so a click
        /// that reaches them outside those bounds does nothing.
        /// </summary>
        private void btnSurfU_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent || !isSideSurface || nItemSurface == 0) return;

            CommonBtnSurface("btnSurfU_Click");
        }

        private void btnSurfD_Click(object sender, EventArgs e)
        {
            // nNumSurface is the last valid index, so moving down stops when the current item
            // equals it.
            if (!isLoad || mIsInEvent || !isSideSurface || nItemSurface == nNumSurface) return;
            CommonBtnSurface("btnSurfD_Click");
        }

        private void btnSurfF_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent || !isSideSurface || nItemSurface == 0) return;
            CommonBtnSurface("btnSurfF_Click");
        }

        private void btnSurfL_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent || !isSideSurface || nItemSurface == nNumSurface) return;
            CommonBtnSurface("btnSurfL_Click");
        }

        private void btnItemIni_Click(object sender, EventArgs e)
        {
            if (!isLoad || mIsInEvent || !isSideSurface || nItemSurface == 0) return;

            CommonBtnSurface("btnItemIni_Click");
        }

        private void btnSurfAdd_Click(object sender, EventArgs e)
        {
            // Matches the enable rule for btnSurfAdd, so adding stops at the last allowed index.
            if (!isLoad || mIsInEvent || !isSideSurface || nItemSurface == CadPezzo.MaxSurfaceItems - 1) return;
            CommonBtnSurface("btnSurfAdd_Click");
        }

        private void btnSurfDel_Click(object sender, EventArgs e)
        {
            // Item 0 cannot be deleted, the same rule that disables btnSurfDel there.
            if (!isLoad || mIsInEvent || !isSideSurface || nItemSurface == 0) return;
            CommonBtnSurface("btnSurfDel_Click");
        }
        #endregion
    }
}
