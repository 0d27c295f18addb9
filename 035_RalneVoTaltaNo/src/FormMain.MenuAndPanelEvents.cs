/*
 * Handles the main form's menu, ribbon, status bar, splitter and face-tab events, and relays
 * events raised by the cntAscii and cntDraw controls. Most handlers first check shared static
 * flags in CommonSet (mbApprendiQuotaXY, mViewNesting, mEnOFFLine) and return or cancel when one
 * is set. Command handlers raise CommonSet.m_isInCommand, do their work, then call CheckAutoStore,
 * and usually SettaFaceMenu. A face-tab switch runs in two steps: the Changing handler may veto it
 * through AutoConfirmeLav or UpdatePageModified, and the Changed handler then activates the face.
 * Selection is mirrored both ways between cntAscii and cntDraw through their ActualLine events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
        /// <summary>
        /// Runs a choice from the locMenuMru popup, using the key stored in the menu's Tag.
        /// </summary>
        private void LocMenuMru_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string stMru = CadType.CastStFromObj(this.locMenuMru.Tag);
            // Without a key in the Tag nothing is done. The Tag is emptied right after it is read,
            // so a repeated click returns here until the Tag is set again.
            if (string.IsNullOrEmpty(stMru))
                return;

            this.locMenuMru.Tag = string.Empty;
            // Errors from closing the cadFile popup are swallowed so the chosen action still runs.
            try { this.cadFile.ClosePopup(); }
            catch { }

            // Items nameA, nameB and nameC go to MenuItemClick with the key, and nameD removes an
            // entry. Any other item does nothing beyond the Tag having been cleared.
            switch (e.ClickedItem.Name)
            {
                case nameA:
                case nameB:
                case nameC:
                    this.MenuItemClick(ITEM_FROM.ITEM_MENU, e.ClickedItem, stMru);
                    return;
                case nameD:
                    {
                        // m_isInCommand is raised only around the removal and lowered straight
                        // after it.
                        CommonSet.m_isInCommand = true;
                        // The number follows the nameRemove prefix in the key, and only 1 to 10
                        // are accepted. RemoveMRU takes a zero-based index, so a trailing 3
                        // removes position 2.
                        int nIndex = CadType.CastToInt(stMru.Substring(nameRemove.Length), 0, 0);
                        if (nIndex > 0 && nIndex <= 10)
                            this.RemoveMRU(nIndex - 1, false);
                        CommonSet.m_isInCommand = false;
                    }
                    return;
            }
        }

        /// <summary>
        /// Before the help menu opens, SettaFaceMenu refreshes item states. idSetAccount is
        /// disabled and hidden unless mStandAlone is set and mDemoTest is not. The three shortcut
        /// items stay hidden while the popup is open.
        /// </summary>
        private void IdMenuHelp_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            this.SettaFaceMenu(false);
            if (!CommonSet.mStandAlone || CommonSet.mDemoTest)
            {
                this.idSetAccount.Enabled = false;
                this.idSetAccount.Visible = false;
            }
            this.idSetShortCut.Visible = false;
            this.idSetShortCopy.Visible = false;
            this.idSetShortPaste.Visible = false;
        }

        private void IdMenuHelp_PopupClose(object sender, EventArgs e)
        {
            // On close, each shortcut item becomes visible exactly when it is enabled.
            this.idSetShortCut.Visible = this.idSetShortCut.Enabled;
            this.idSetShortCopy.Visible = this.idSetShortCopy.Enabled;
            this.idSetShortPaste.Visible = this.idSetShortPaste.Enabled;

            // idSetAccount is reset only when not stand-alone, and it is shown and enabled unless
            // mDemoTest is set. In stand-alone mode it keeps the state left by the open handler.
            if (!CommonSet.mStandAlone)
            {
                bool bEnabled = !CommonSet.mDemoTest;
                this.idSetAccount.Enabled = bEnabled;
                this.idSetAccount.Visible = bEnabled;
            }
        }

        private void IdMenuRibbon_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // While mbApprendiQuotaXY is set the ribbon menu is cancelled outright.
            if (CommonSet.mbApprendiQuotaXY)
            {
                e.Cancel = true;
                return;
            }
            // One item of each pair is visible: below or over, depending on the QAT position, and
            // minimise or maximise, depending on whether the ribbon is expanded.
            this.qidBelowRibbon.Visible = !this.menuMain.QatPositionedBelowRibbon;
            this.qidOverRibbon.Visible = this.menuMain.QatPositionedBelowRibbon;
            this.qidMinRibbon.Visible = this.menuMain.Expanded;
            this.qidMaxRibbon.Visible = !this.menuMain.Expanded;

            // The style items act like radio buttons. The item whose number equals the integer
            // value of ManagerStyle is checked, and a value above 7 leaves none checked.
            int nManagerStyle = (int)this.styleManager1.ManagerStyle;
            this.qidStyle0.Checked = nManagerStyle == 0;
            this.qidStyle1.Checked = nManagerStyle == 1;
            this.qidStyle2.Checked = nManagerStyle == 2;
            this.qidStyle3.Checked = nManagerStyle == 3;
            this.qidStyle4.Checked = nManagerStyle == 4;
            this.qidStyle5.Checked = nManagerStyle == 5;
            this.qidStyle6.Checked = nManagerStyle == 6;
            this.qidStyle7.Checked = nManagerStyle == 7;
        }

        /// <summary>
        /// Flips the Quick Access Toolbar between above and below the ribbon, except while
        /// mbApprendiQuotaXY is set.
        /// </summary>
        private void QidPosRibbon_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;
            this.menuMain.QatPositionedBelowRibbon = !this.menuMain.QatPositionedBelowRibbon;
        }

        private void QidMinRibbon_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;
            // Toggles the ribbon between expanded and collapsed.
            this.menuMain.Expanded = !this.menuMain.Expanded;
        }

        private void QidStyle_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;
            // Each style button holds its eStyle number in Tag. A Tag of 3 sets ManagerStyle to
            // (eStyle)3 and stores 3 in CommonSet.mManagerStyle.
            int nValue = CadType.CastToInt(((ButtonItem)sender).Tag, 0);
            int nManagerStyle = (int)this.styleManager1.ManagerStyle;
            // Clicking the style already in use returns without reapplying it.
            if (nValue == nManagerStyle)
                return;
            this.styleManager1.ManagerStyle = (eStyle)nValue;
            CommonSet.mManagerStyle = nValue;
        }

        private void QidStyleColor_PopupOpen(object sender, EventArgs e)
        {
            // Seeds the picker with the stored tint, then relabels the first sub-item and the
            // second-to-last one with message texts. The count checks keep both indexes in range.
            this.qidStyleColor.SelectedColor = CommonSet.mManagerColor;
            if (((ColorPickerDropDown)sender).SubItems.Count > 0)
                ((ColorPickerDropDown)sender).SubItems[0].Text = CommonSet.LeggiMessaggio(1108, true);
            // More than three items are required here, so with four items index 2 is relabelled,
            // and it never overlaps index 0.
            if (((ColorPickerDropDown)sender).SubItems.Count > 3)
                ((ColorPickerDropDown)sender).SubItems[((ColorPickerDropDown)sender).SubItems.Count - 2].Text = CommonSet.LeggiMessaggio(1109, true);
        }

        private void QidStyleColor_SelectedColorChanged(object sender, EventArgs e)
        {
            // Applies the tint through the static StyleManager.ColorTint and keeps it in
            // mManagerColor, which the popup handler reads back on its next open.
            StyleManager.ColorTint = this.qidStyleColor.SelectedColor;
            CommonSet.mManagerColor = this.qidStyleColor.SelectedColor;
        }

        /// <summary>
        /// Reloads the saved layout CommonSet.mLayoutSave and puts the splitter and cntAscii back
        /// at the bottom.
        /// </summary>
        private void QidRestore_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;

            // The current layout is kept so it can be put back if the saved one fails to load.
            string stLayout = this.dotNetBarManager1.LayoutDefinition;

            bool bRestore = false;
            // Layout is suspended so the layout load and the dock changes are laid out in one
            // pass.
            this.SuspendLayout();
            try
            {
                this.dotNetBarManager1.LayoutDefinition = CommonSet.mLayoutSave;
            }
            catch
            {
                // A failed load raises a restore request only when isFormMainLoad is set.
                if (this.isFormMainLoad)
                    bRestore = true;
                this.dotNetBarManager1.LayoutDefinition = stLayout;
            }
            this.expSplitAscii.Dock = DockStyle.Bottom;
            this.cntAscii.Dock = DockStyle.Bottom;
            // cntAscii takes 30% of cntDraw's height, so 600 pixels gives 180.
            this.cntAscii.Size = new Size(this.cntDraw.Size.Width, (int)(this.cntDraw.Size.Height * 0.30));
            this.ResumeLayout();

            if (bRestore)
            {
                DialogResult result = DialogResult.No;

                // When MasterInstanceCAD(true, false) is true the user is asked Yes or No.
                // Otherwise only a notice is shown and result stays No, which clears bRestore.
                if (CommonSet.MasterInstanceCAD(true, false))
                {
                    result = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(998, false) + "\r\n\r\n" + CommonSet.LeggiMessaggio(999, false),
                                CommonSet.LeggiMessaggio(262, true),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
                }
                else
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(998, false),
                                CommonSet.LeggiMessaggio(262, true),
                                MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                }
                if (result == DialogResult.No)
                    bRestore = false;
            }
            // mLayoutRestore ends true only after a failed load with isFormMainLoad set, on the
            // master instance, and with the user answering Yes.
            CommonSet.mLayoutRestore = bRestore;
        }

        #region "Evento pulsanti StatusBar"
        /// <summary>
        /// Ignored while mViewNesting is set. Otherwise it routes the clicked status item to
        /// MenuItemClick as ITEM_STATUS.
        /// </summary>
        private void StatusBar_ItemClick(object sender, EventArgs e)
        {
            if (CommonSet.mViewNesting)
                return;
            CommonSet.m_isInCommand = true;
            this.MenuItemClick(ITEM_FROM.ITEM_STATUS, sender, "");
            // If that call set isFormToClose, the application exits instead of auto-storing.
            // Errors from Exit are swallowed.
            if (this.isFormToClose)
            {
                try
                {
                    Application.Exit();
                }
                catch { }
                return;
            }
            this.CheckAutoStore(true);
        }

        /// <summary>
        /// Picks between the full stBar text and a copy with stTitleQuota removed. It is skipped in
        /// the designer, when IsFaceNoSIDE is set, or when qidXYZ is empty.
        /// </summary>
        private void StatusBar_ClientSizeChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            if (CommonSet.IsFaceNoSIDE)
                return;
            if (string.IsNullOrEmpty(this.qidXYZ.Text))
                return;
            string stIn = CommonSet.stBar.Replace(CommonSet.stTitleQuota, "");
            stIn = stIn.Replace(CommonSet.stTitleQuota, "");
            SizeF size;
            using (Graphics g = Graphics.FromHwnd(this.statusBar.Handle))
                size = g.MeasureString(stIn, this.statusBar.Font);
            // The full text is shown when the shortened text's width fits in qidXYZ less 18
            // pixels. With a box 300 wide, a width of 250 keeps stBar and a width of 290 shows the
            // shortened text.
            this.qidXYZ.Text = (size.Width <= (this.qidXYZ.Size.Width - 18) ? CommonSet.stBar : stIn);
            this.qidXYZ.Refresh();
        }
        #endregion

        private void ExpSplitAscii_SplitterMoving(object sender, SplitterEventArgs e)
        {
            // Repaints cntDraw while the splitter is dragged.
            this.cntDraw.Refresh();
        }

        /// <summary>
        /// Keeps the splitter inside panelDraw after a resize. It does nothing when the splitter is
        /// collapsed or the form is minimised.
        /// </summary>
        private void PanelDraw_SizeChanged(object sender, EventArgs e)
        {
            if (!this.expSplitAscii.Expanded)
                return;
            if (this.WindowState == FormWindowState.Minimized)
                return;

            int nSplitPos = 0;
            if (this.expSplitAscii.Dock == DockStyle.Top || this.expSplitAscii.Dock == DockStyle.Bottom)
            {
                int nSplitWide = this.expSplitAscii.MinExtra;
                // The maximum position is the panel height less MinExtra less the splitter's
                // thickness. With a height of 500, MinExtra 100 and thickness 5, a position of 450
                // is clamped to 395, and a result below MinSize is raised to MinSize.
                if (this.expSplitAscii.SplitPosition > (this.panelDraw.Height - nSplitWide - this.expSplitAscii.Size.Height))
                {
                    nSplitPos = this.panelDraw.Height - nSplitWide - this.expSplitAscii.Size.Height;
                    this.expSplitAscii.SplitPosition = (nSplitPos < this.expSplitAscii.MinSize ? this.expSplitAscii.MinSize : nSplitPos);
                    return;
                }
            }
            // The same clamp applies along the width when the splitter is docked left or right.
            if (this.expSplitAscii.Dock == DockStyle.Left || this.expSplitAscii.Dock == DockStyle.Right)
            {
                int nSplitWide = this.expSplitAscii.MinExtra;
                if (this.expSplitAscii.SplitPosition > (this.panelDraw.Width - nSplitWide - this.expSplitAscii.Size.Width))
                {
                    nSplitPos = this.panelDraw.Width - nSplitWide - this.expSplitAscii.Size.Width;
                    this.expSplitAscii.SplitPosition = (nSplitPos < this.expSplitAscii.MinSize ? this.expSplitAscii.MinSize : nSplitPos);
                    return;
                }
            }
        }

        #region "Menu del tavolo di lavoro"
        private void LocMenuSplit_Opening(object sender, CancelEventArgs e)
        {
            // Ticks the item matching the current dock. A Top dock ticks none of them.
            DockStyle dck = this.expSplitAscii.Dock;
            ((ToolStripMenuItem)this.locMenuSplit.Items[nameSplitBottom]).Checked = (dck == DockStyle.Bottom);
            ((ToolStripMenuItem)this.locMenuSplit.Items[nameSplitLeft]).Checked = (dck == DockStyle.Left);
            ((ToolStripMenuItem)this.locMenuSplit.Items[nameSplitRight]).Checked = (dck == DockStyle.Right);
        }

        /// <summary>
        /// Moves the splitter and cntAscii to the same side. Any item other than left or right
        /// means Bottom.
        /// </summary>
        private void LocMenuSplit_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DockStyle dckOld = this.expSplitAscii.Dock;
            DockStyle dck = DockStyle.Bottom;
            if (e.ClickedItem.Name == nameSplitLeft)
                dck = DockStyle.Left;
            else if (e.ClickedItem.Name == nameSplitRight)
                dck = DockStyle.Right;
            this.expSplitAscii.Dock = dck;
            this.cntAscii.Dock = dck;

            // Only when the orientation changes does cntAscii get 30% of cntDraw along the new
            // axis, for example 300 of a width of 1000. A move within the same orientation keeps
            // its size.
            if (((dckOld == DockStyle.Bottom || dckOld == DockStyle.Top)
                        && (dck == DockStyle.Left || dck == DockStyle.Right)))
            {
                this.cntAscii.Size = new Size((int)(this.cntDraw.Size.Width * 0.30), this.cntDraw.Size.Height);
                return;
            }
            if (((dck == DockStyle.Bottom || dck == DockStyle.Top)
                        && (dckOld == DockStyle.Left || dckOld == DockStyle.Right)))
            {
                this.cntAscii.Size = new Size(this.cntDraw.Size.Width, (int)(this.cntDraw.Size.Height * 0.30));
                return;
            }
        }
        #endregion

        #region "Menu dei tabs delle facce"
        /// <summary>
        /// Activates the face chosen in the tab strip. Tab names after the prefix nameficNum hold
        /// the face number.
        /// </summary>
        private void TabFaces_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // Ignored when the strip is disabled, during mbApprendiQuotaXY or mEnOFFLine, or when
            // the bare nameficNum tab is selected.
            if (this.tabFaces.Enabled == false)
                return;
            if (CommonSet.mbApprendiQuotaXY)
                return;
            if (CommonSet.mEnOFFLine)
                return;
            string stActiveTab = this.tabFaces.SelectedTab.Name;
            if (stActiveTab == nameficNum)
                return;
            // faceNum starts at the current face. The nameficCur tab proceeds only when
            // IsFaceNoSIDE is false.
            short faceNum = CommonSet.mActualFace;
            if (stActiveTab == nameficCur)
            {
                if (CommonSet.IsFaceNoSIDE)
                    return;
            }
            else
            {
                // A tab named nameficNum followed by 4 yields face 4. A result of -1 or less, or
                // the face already active, stops here.
                faceNum = (short)CadType.CastToInt(stActiveTab.Substring(nameficNum.Length), -1);
                if (faceNum <= -1 || faceNum == CommonSet.mActualFace)
                    return;
            }

            // The status is set busy here and freed at the end.
            SetAllStatusFree(1, false);
            // m_isInCommand is raised for the face switch.
            CommonSet.m_isInCommand = true;
            if (e.EventSource == eEventSource.Mouse)
            {
                // When the strip can scroll, a tab picked with the mouse is scrolled into view and
                // the strip is shrunk and regrown by one pixel, which puts it through a resize.
                if (this.tabFaces._TabSystemBox.BackEnabled || this.tabFaces._TabSystemBox.ForwardEnabled)
                {
                    this.tabFaces.EnsureVisible(e.NewTab);
                    this.tabFaces.Size -= new Size(1, 1);
                    this.tabFaces.Size += new Size(1, 1);
                }
            }

            // The nameficCur tab turns face selection off, and a numbered tab activates faceNum.
            if (stActiveTab == nameficCur)
                this.DisattivaSelezioneFaccia(true, false, false);
            else
                this.AttivaSelezioneFaccia(true, faceNum);

            // A change not made with the mouse returns focus to the strip.
            if (e.EventSource != eEventSource.Mouse)
                this.tabFaces.Focus();
            this.CheckAutoStore(true);
            // Frees the status (state 0) to match the busy state set before the switch.
            SetAllStatusFree(0, false);
        }
        /// <summary>
        /// Vetoes the switch when AutoConfirmeLav returns Abort, or, for any target except
        /// nameficCur, when UpdatePageModified returns Abort. The checks are skipped when the strip
        /// is disabled or under mbApprendiQuotaXY or mViewNesting.
        /// </summary>
        private void TabFaces_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            if (this.tabFaces.Enabled == false)
                return;
            if (CommonSet.mbApprendiQuotaXY)
                return;
            if (CommonSet.mViewNesting)
                return;
            if (this.AutoConfirmeLav(false, false) == DialogResult.Abort)
            {
                e.Cancel = true;
                return;
            }
            string stActiveTab = e.NewTab.Name;
            if (stActiveTab == nameficCur)
                return;
            if (UpdatePageModified(true, false, true) == DialogResult.Abort)
            {
                e.Cancel = true;
                return;
            }
        }

        private void LocMenuFaces_Opening(object sender, CancelEventArgs e)
        {
            // The menu needs a loaded piece (mCadPiece non-null with IsPiece set), neither flag
            // set, and an enabled strip.
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY
                    || CommonSet.mViewNesting || this.tabFaces.Enabled == false)
            {
                e.Cancel = true;
                return;
            }
            // The menu opens only while the mouse is over the active tab: nameficCur under
            // IsFaceNoSIDE, otherwise nameficNum followed by mActualFace.
            if ((CommonSet.IsFaceNoSIDE && !this.tabFaces.Tabs[nameficCur].IsMouseOver)
                    || (CommonSet.IsFaceNoSIDE == false
                    && !this.tabFaces.Tabs[nameficNum + CommonSet.mActualFace.ToString()].IsMouseOver))
            {
                e.Cancel = true;
                return;
            }

            // bOpen is true when the strip has scroll arrows. Under IsFaceNoSIDE only the go-to
            // items could show, so the menu is cancelled when there is nothing to scroll.
            bool bOpen = (this.tabFaces._TabSystemBox.BackEnabled || this.tabFaces._TabSystemBox.ForwardEnabled);
            if (CommonSet.IsFaceNoSIDE && !bOpen)
            {
                e.Cancel = true;
                return;
            }

            // The rename item is shown only for numbered sides. The go-to label, text box and
            // button are shown only when the strip scrolls, and the text box is cleared on each
            // open.
            this.locMenuFaces.Items[nameficNot].Visible = (CommonSet.IsFaceNoSIDE == false);
            this.locMenuFaces.Items[nameficLab].Visible = bOpen;
            this.locMenuFaces.Items[nameficTxo].Visible = bOpen;
            this.locMenuFaces.Items[nameficTxt].Visible = bOpen;
            this.locMenuFaces.Items[nameficTxt].Text = string.Empty;
        }

        private void LocMenuFaces_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The dialog is placed from the menu's top-left corner, adjusted by AdjustLocation.
            Point pnt = new Point(this.locMenuFaces.Left, this.locMenuFaces.Top);
            string stValue = string.Empty;

            CommonSet.m_isInCommand = true;
            switch (e.ClickedItem.Name)
            {
                case nameficNot:
                    {
                        // Renames the current side through frmOneValue, prefilled with its name.
                        // On OK the name is stored and stValue is marked so the tab is refreshed,
                        // while Cancel leaves stValue empty and skips the refresh.
                        if (CommonSet.IsFaceNoSIDE)
                            break;
                        frmOneValue dlgValue = new frmOneValue();
                        dlgValue.Location = CommonSet.AdjustLocation(pnt, dlgValue.Bounds, false);
                        dlgValue.Testo = CommonSet.mCadPiece.GetSideName(CommonSet.mActualFace);
                        if (dlgValue.ShowDialog(this) == DialogResult.OK)
                        {
                            stValue = dlgValue.Testo;
                            CommonSet.mCadPiece.SetSideName(CommonSet.mActualFace, stValue);
                            stValue = "*";
                        }
                        try
                        {
                            // Errors on disposing the dialog are swallowed.
                            dlgValue.Dispose();
                            dlgValue = null;
                        }
                        catch { }
                        if (string.IsNullOrEmpty(stValue))
                            break;
                        this.UpdateTabActualFace(-2);
                    }
                    break;
                case nameficTxo:
                    {
                        stValue = ((ToolStripTextBox)this.locMenuFaces.Items[nameficTxt]).Text;
                        // Goes to the face typed in the box, if IsInRange accepts it against -1
                        // and 99. -1 selects nameficCur.
                        short nStartFace = (short)(CadType.CastToInt(stValue, -1));
                        if (CommonSet.IsInRange(nStartFace, -1, 99, true, true))
                        {
                            // Numbers 0 to 6 are first mapped by GetSideRealName, so typing 2
                            // selects nameficNum followed by GetSideRealName(2).
                            if (nStartFace > -1 && nStartFace <= 6)
                                nStartFace = CommonSet.mCadPiece.GetSideRealName(nStartFace);
                            stValue = (nStartFace == -1 ? nameficCur : nameficNum + nStartFace.ToString());
                            TabItem tabSel = this.tabFaces.Tabs[stValue];
                            // A tab that is missing or hidden is ignored.
                            if (tabSel != null && tabSel.Visible)
                            {
                                this.tabFaces.SelectedTab = tabSel;
                                this.tabFaces.EnsureVisible(tabSel);
                            }
                        }
                    }
                    break;

            }
            // Auto-store runs after every item click, even one that matched no case.
            this.CheckAutoStore(true);
        }

        #endregion

        #region "Eventi interni usercontrol del disegno"
        private void CntAscii_SetAllStatusFree(short state)
        {
            // Forwards cntAscii's busy or free state to the form.
            this.SetAllStatusFree(state, false);
        }
        private void CntAscii_PreActualLine(bool bForceClose, bool bTestClose, ref bool bCancel)
        {
            bCancel = false;
            // cntAscii keeps its current line when AutoConfirmeLav returns Abort.
            if (this.AutoConfirmeLav(bForceClose, bTestClose) == DialogResult.Abort)
                bCancel = true;
        }
        private void CntAscii_ActualLine(int nProg, bool bChgSel, bool bAddSel, bool bStateSel)
        {
            // Mirrors cntAscii's selection into cntDraw. Without bAddSel the whole key set is
            // replaced; with it, the single key is set to bStateSel.
            if (bChgSel)
            {
                if (!bAddSel)
                    this.cntDraw.DrawUpdateSelect(this.cntAscii.SelectedListKey);
                else
                    this.cntDraw.DrawUpdateSelect(CadType.CastToInt(this.cntAscii.SelectedListKey, 0), bStateSel);
            }
            // A positive nProg makes that work item current, and the face menu is refreshed either
            // way.
            if (nProg > 0)
                this.ActiveCurLav(nProg, true, true, false);
            this.SettaFaceMenu(false);
        }
        private void CntAscii_EditConfirme(string nameColumn, string stValue, ref bool bCancel)
        {
            bCancel = false;
            // The edited cell is accepted only when LavEntryOnOk returns true.
            if (!this.LavEntryOnOk(nameColumn, stValue))
                bCancel = true;
        }
        /// <summary>
        /// The key and caption are published in CommonSet while the command runs and cleared
        /// afterwards. The earlier m_isInCommand value decides whether CheckAutoStore gets true,
        /// which happens only when no command was already running.
        /// </summary>
        private void CntAscii_EditCommand(string nameCommand, string txtCommand, ref bool bCancel)
        {
            bCancel = false;
            CommonSet.m_KeyTool = nameCommand;
            CommonSet.m_stCommandCaption = txtCommand;
            bool bSetFace = true;
            bool bSaveCommand = CommonSet.m_isInCommand;
            CommonSet.m_isInCommand = true;

            switch (nameCommand)
            {
                case CadControl_v2.nameMenuCopy:
                    {
                        // An empty caption falls back to the text of the matching menu item.
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditCopy.Text;
                        this.CopyWork();
                        // Copy always reports bCancel, whatever CopyWork does.
                        bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuCut:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditCut.Text;
                        // Cut, paste, delete and explode set bCancel when the work returns false.
                        // The true source arguments separate this caller from cntDraw, which
                        // passes false.
                        if (!this.CutWork(true, true, true, false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuPaste:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditPaste.Text;
                        if (!this.PasteWork(true, false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuDelete:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditDel.Text;
                        if (!this.CutWork(false, true, true, false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuToolExplode:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idToolExplode.Text;
                        if (!this.ToolExplode(true))
                            bCancel = true;
                    }
                    break;
                default:
                    // Names starting with nameMenuProperty go to ApplyProp with caption 805. Any
                    // other name is cancelled and skips SettaFaceMenu.
                    if (nameCommand.StartsWith(CadControl_v2.nameMenuProperty))
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = CommonSet.LeggiMessaggio(805, false);
                        if (!this.ApplyProp(nameCommand, true))
                            bCancel = true;
                    }
                    else
                    {
                        bSetFace = false;
                        bCancel = true;
                    }
                    break;
            }
            CommonSet.m_KeyTool = string.Empty;
            CommonSet.m_stCommandCaption = string.Empty;
            if (bSetFace)
            {
                SettaFaceMenu(false);
            }
            CheckAutoStore(!bSaveCommand);
        }

        /// <summary>
        /// Same flow as the cntAscii handler, but it passes false as the source argument. It also
        /// handles nameMenuToolPieceTurnOver, which keeps whatever caption was given.
        /// </summary>
        private void CntDraw_EditCommand(string nameCommand, string txtCommand, ref bool bCancel)
        {
            bCancel = false;
            CommonSet.m_KeyTool = nameCommand;
            CommonSet.m_stCommandCaption = txtCommand;
            bool bSetFace = true;
            bool bSaveCommand = CommonSet.m_isInCommand;
            CommonSet.m_isInCommand = true;

            switch (nameCommand)
            {
                case CadControl_v2.nameMenuCopy:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditCopy.Text;
                        this.CopyWork();
                        bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuCut:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditCut.Text;
                        if (!this.CutWork(true, true, false, false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuPaste:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditPaste.Text;
                        if (!this.PasteWork(false, false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuDelete:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditDel.Text;
                        if (!this.CutWork(false, true, false, false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuToolExplode:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idToolExplode.Text;
                        if (!this.ToolExplode(false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuToolPieceTurnOver:
                    {
                        // The turn-over fails the command when ToolPieceTurn returns false.
                        if (!this.ToolPieceTurn())
                            bCancel = true;
                    }
                    break;
                default:
                    if (nameCommand.StartsWith(CadControl_v2.nameMenuProperty))
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = CommonSet.LeggiMessaggio(805, false);
                        if (!this.ApplyProp(nameCommand, false))
                            bCancel = true;
                    }
                    else
                    {
                        bSetFace = false;
                        bCancel = true;
                    }
                    break;
            }
            CommonSet.m_KeyTool = string.Empty;
            CommonSet.m_stCommandCaption = string.Empty;
            if (bSetFace)
            {
                this.SettaFaceMenu(false);
            }
            // CheckAutoStore gets true only when no command was in progress before this one.
            this.CheckAutoStore(!bSaveCommand);
        }

        private void CntDraw_SetAllStatusFree(short state)
        {
            // Forwards cntDraw's busy or free state.
            this.SetAllStatusFree(state, false);
        }
        private void CntDraw_PreActualLine(bool bForceClose, ref bool bCancel)
        {
            bCancel = false;
            // AutoConfirmeLav is never asked to test closing for cntDraw.
            if (this.AutoConfirmeLav(bForceClose, false) == DialogResult.Abort)
                bCancel = true;
        }
        private void CntDraw_ActualLine(int nProg, bool bChgSel, int nProgIni, int nProgEnd)
        {
            // Copies cntDraw's selection into cntAscii for the nProgIni to nProgEnd range. A
            // positive nProg then becomes the current item.
            if (bChgSel)
                this.cntAscii.UpdateSelect(this.cntDraw.SelectedList, nProgIni, nProgEnd);
            if (nProg > 0)
                this.ActiveCurLav(nProg, true, false, false);
            this.SettaFaceMenu(false);
        }
        #endregion
    }
}
