/*
 * Reacts to the main form's menus, ribbon, status bar, splitter and face tabs, and forwards events
 * from cntAscii and cntDraw. Handlers check static flags in CommonSet first (mbApprendiQuotaXY,
 * mViewNesting, mEnOFFLine) and return or cancel when one is set. Command handlers set
 * CommonSet.m_isInCommand, run the work, then call CheckAutoStore and often SettaFaceMenu. A tab
 * switch is vetted in the Changing handler by AutoConfirmeLav and UpdatePageModified before the
 * Changed handler activates the face. Selection flows both ways between cntAscii and cntDraw
 * through their ActualLine events.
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
        /// Acts on a locMenuMru choice using the key held in the menu's Tag.
        /// </summary>
        private void LocMenuMru_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string stMru = CadType.CastStFromObj(this.locMenuMru.Tag);
            // An empty Tag stops the handler. The Tag is then cleared, so a repeat click returns
            // early until it is set again.
            if (string.IsNullOrEmpty(stMru))
                return;

            this.locMenuMru.Tag = string.Empty;
            // Errors from closing the cadFile popup are ignored so the action goes ahead.
            try { this.cadFile.ClosePopup(); }
            catch { }

            // nameA, nameB and nameC pass the key to MenuItemClick, and nameD removes an entry.
            // Other items do nothing.
            switch (e.ClickedItem.Name)
            {
                case nameA:
                case nameB:
                case nameC:
                    this.MenuItemClick(ITEM_FROM.ITEM_MENU, e.ClickedItem, stMru);
                    return;
                case nameD:
                    {
                        CommonSet.m_isInCommand = true;
                        // The number after the nameRemove prefix must be 1 to 10. RemoveMRU is
                        // zero-based, so 1 removes position 0.
                        int nIndex = CadType.CastToInt(stMru.Substring(nameRemove.Length), 0, 0);
                        if (nIndex > 0 && nIndex <= 10)
                            this.RemoveMRU(nIndex - 1, false);
                        CommonSet.m_isInCommand = false;
                    }
                    return;
            }
        }

        /// <summary>
        /// Refreshes face items, then hides and disables idSetAccount unless stand-alone without
        /// mDemoTest. The shortcut items are hidden while the popup is open.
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
            // After closing, each shortcut item is shown only if it is enabled.
            this.idSetShortCut.Visible = this.idSetShortCut.Enabled;
            this.idSetShortCopy.Visible = this.idSetShortCopy.Enabled;
            this.idSetShortPaste.Visible = this.idSetShortPaste.Enabled;

            // Outside stand-alone mode the account item follows mDemoTest. In stand-alone mode its
            // open-time state stays.
            if (!CommonSet.mStandAlone)
            {
                bool bEnabled = !CommonSet.mDemoTest;
                this.idSetAccount.Enabled = bEnabled;
                this.idSetAccount.Visible = bEnabled;
            }
        }

        private void IdMenuRibbon_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The ribbon menu is cancelled while mbApprendiQuotaXY is set.
            if (CommonSet.mbApprendiQuotaXY)
            {
                e.Cancel = true;
                return;
            }
            // Each toggle pair shows only its applicable item, based on the QAT position and the
            // Expanded state.
            this.qidBelowRibbon.Visible = !this.menuMain.QatPositionedBelowRibbon;
            this.qidOverRibbon.Visible = this.menuMain.QatPositionedBelowRibbon;
            this.qidMinRibbon.Visible = this.menuMain.Expanded;
            this.qidMaxRibbon.Visible = !this.menuMain.Expanded;

            // The item numbered like ManagerStyle is checked and all others are cleared. Values
            // above 7 check none.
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

        private void QidPosRibbon_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;
            // Moves the Quick Access Toolbar to the other side of the ribbon.
            this.menuMain.QatPositionedBelowRibbon = !this.menuMain.QatPositionedBelowRibbon;
        }

        private void QidMinRibbon_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;
            // Switches the ribbon between expanded and collapsed.
            this.menuMain.Expanded = !this.menuMain.Expanded;
        }

        private void QidStyle_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;
            // The Tag holds the eStyle number. Tag 5 applies (eStyle)5 and stores 5 in
            // mManagerStyle, while the current style returns early.
            int nValue = CadType.CastToInt(((ButtonItem)sender).Tag,0);
            int nManagerStyle = (int)this.styleManager1.ManagerStyle;
            if (nValue == nManagerStyle)
                return;
            this.styleManager1.ManagerStyle = (eStyle)nValue;
            CommonSet.mManagerStyle = nValue;
        }

        private void QidStyleColor_PopupOpen(object sender, EventArgs e)
        {
            // Shows the stored tint and relabels sub-item 0 and the second-to-last sub-item. The
            // latter needs at least four items, so with four it is index 2.
            this.qidStyleColor.SelectedColor = CommonSet.mManagerColor;
            if (((ColorPickerDropDown)sender).SubItems.Count > 0)
                ((ColorPickerDropDown)sender).SubItems[0].Text = CommonSet.LeggiMessaggio(1108,true);
            if (((ColorPickerDropDown)sender).SubItems.Count > 3)
                ((ColorPickerDropDown)sender).SubItems[((ColorPickerDropDown)sender).SubItems.Count - 2].Text = CommonSet.LeggiMessaggio(1109,true);
        }

        private void QidStyleColor_SelectedColorChanged(object sender, EventArgs e)
        {
            // Sets the global tint on StyleManager and remembers it for the next popup open.
            StyleManager.ColorTint = this.qidStyleColor.SelectedColor;
            CommonSet.mManagerColor = this.qidStyleColor.SelectedColor;
        }

        /// <summary>
        /// Loads mLayoutSave and resets the splitter and cntAscii to the bottom.
        /// </summary>
        private void QidRestore_Click(object sender, EventArgs e)
        {
            if (CommonSet.mbApprendiQuotaXY)
                return;

            // The prior layout is kept to put back if loading throws.
            string stLayout = this.dotNetBarManager1.LayoutDefinition;

            bool bRestore = false;
            // Suspending layout lets the load and the dock changes settle in one pass.
            this.SuspendLayout();
            try
            {
                this.dotNetBarManager1.LayoutDefinition = CommonSet.mLayoutSave;
            }
            catch
            {
                // A restore is requested only when loading fails while isFormMainLoad is set.
                if (this.isFormMainLoad)
                    bRestore = true;
                this.dotNetBarManager1.LayoutDefinition = stLayout;
            }
            this.expSplitAscii.Dock = DockStyle.Bottom;
            this.cntAscii.Dock = DockStyle.Bottom;
            // Height is 30% of cntDraw's, so 400 pixels gives 120.
            this.cntAscii.Size = new Size(this.cntDraw.Size.Width, (int) (this.cntDraw.Size.Height*0.30));
            this.ResumeLayout();

            if (bRestore)
            {
                DialogResult result = DialogResult.No;

                // Only the master instance gets a Yes or No question. Others see a notice, and
                // result stays No, which cancels the restore.
                if (CommonSet.MasterInstanceCAD(true, false))
                {
                    result = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(998,false) + "\r\n\r\n" + CommonSet.LeggiMessaggio(999,false),
                                CommonSet.LeggiMessaggio(262,true),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,false);
                }
                else
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(998,false),
                                CommonSet.LeggiMessaggio(262,true),
                                MessageBoxButtons.OK, MessageBoxIcon.Information,false);
                }
                if(result == DialogResult.No)
                    bRestore = false;
            }
            // Records whether a restore was both needed and confirmed.
            CommonSet.mLayoutRestore = bRestore;
        }

        #region "Evento pulsanti StatusBar"
        /// <summary>
        /// Skipped in mViewNesting. The item goes to MenuItemClick as a status source.
        /// </summary>
        private void StatusBar_ItemClick(object sender, EventArgs e)
        {
            if (CommonSet.mViewNesting)
                return;
            CommonSet.m_isInCommand = true;
            this.MenuItemClick(ITEM_FROM.ITEM_STATUS, sender,"");
            // If the click asked to close, the application exits, ignoring errors, and auto-store
            // is skipped.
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
        /// Shows stBar or stBar without stTitleQuota, depending on the measured width. It is
        /// skipped in the designer, under IsFaceNoSIDE, or with empty text.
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
            stIn = stIn.Replace(CommonSet.stTitleQuota,"");
            SizeF size;
            using (Graphics g = Graphics.FromHwnd(this.statusBar.Handle))
                size = g.MeasureString(stIn, this.statusBar.Font);
            // Full text is kept while the shortened width is at most the box width less 18. With a
            // box of 200, a width of 182 keeps stBar and 183 switches to the shortened text.
            this.qidXYZ.Text = (size.Width <= (this.qidXYZ.Size.Width - 18) ? CommonSet.stBar : stIn);
            this.qidXYZ.Refresh();
        }
        #endregion

        private void ExpSplitAscii_SplitterMoving(object sender, SplitterEventArgs e)
        {
            // Redraws cntDraw during splitter drags.
            this.cntDraw.Refresh();
        }

        /// <summary>
        /// Clamps the splitter after panelDraw resizes. It is skipped when collapsed or minimised.
        /// </summary>
        private void PanelDraw_SizeChanged(object sender, EventArgs e)
        {
            if (!this.expSplitAscii.Expanded)
                return;
            if (this.WindowState == FormWindowState.Minimized)
                return;

            int nSplitPos = 0;
            if(this.expSplitAscii.Dock ==  DockStyle.Top || this.expSplitAscii.Dock ==  DockStyle.Bottom)
            {
                int nSplitWide = this.expSplitAscii.MinExtra;
                // Limit is the panel height minus MinExtra minus the splitter height. With 400, 50
                // and 4, a position of 380 becomes 346, but never below MinSize.
                if (this.expSplitAscii.SplitPosition > (this.panelDraw.Height - nSplitWide - this.expSplitAscii.Size.Height))
                {
                    nSplitPos = this.panelDraw.Height - nSplitWide - this.expSplitAscii.Size.Height;
                    this.expSplitAscii.SplitPosition = (nSplitPos < this.expSplitAscii.MinSize ? this.expSplitAscii.MinSize : nSplitPos);
                    return;
                }
            }
            // The same limit is computed along the width for side docks.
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
            // Ticks the item for the current dock, and none for Top.
            DockStyle dck = this.expSplitAscii.Dock;
            ((ToolStripMenuItem)this.locMenuSplit.Items[nameSplitBottom]).Checked = (dck == DockStyle.Bottom);
            ((ToolStripMenuItem)this.locMenuSplit.Items[nameSplitLeft]).Checked = (dck == DockStyle.Left);
            ((ToolStripMenuItem)this.locMenuSplit.Items[nameSplitRight]).Checked = (dck == DockStyle.Right);
        }

        /// <summary>
        /// Docks the splitter and cntAscii together. Anything other than left or right means
        /// Bottom.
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

            // When the orientation changes, cntAscii is resized to 30% of cntDraw on the new axis,
            // so a height of 800 gives 240. Same-axis moves keep the size.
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
        /// Activates the face chosen in the tab strip.
        /// </summary>
        private void TabFaces_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // Skipped when the strip is disabled, under mbApprendiQuotaXY or mEnOFFLine, or for
            // the bare nameficNum tab.
            if (this.tabFaces.Enabled == false)
                return;
            if (CommonSet.mbApprendiQuotaXY)
                return;
            if (CommonSet.mEnOFFLine)
                return;
            string stActiveTab = this.tabFaces.SelectedTab.Name;
            if (stActiveTab == nameficNum)
                return;
            // The current face is the default. nameficCur proceeds only outside IsFaceNoSIDE.
            short faceNum = CommonSet.mActualFace;
            if(stActiveTab == nameficCur)
            {
                if (CommonSet.IsFaceNoSIDE)
                    return;
            } 
            else
            {
                // The face number is parsed from the tab name after its first six characters. A
                // result of -1 or below, or the active face, stops here.
                faceNum = (short)CadType.CastToInt(stActiveTab.Substring(6), -1);
                if (faceNum <= -1 || faceNum == CommonSet.mActualFace)
                    return;
            }

            // The status is set busy here and freed at the end.
            SetAllStatusFree(1,false);
            // The switch runs with m_isInCommand raised.
            CommonSet.m_isInCommand = true;
            if (e.EventSource == eEventSource.Mouse)
            {
                // On a mouse pick in a scrolling strip, the tab is brought into view and the strip
                // is sized down and up one pixel to pass through a resize.
                if (this.tabFaces._TabSystemBox.BackEnabled || this.tabFaces._TabSystemBox.ForwardEnabled)
                {
                    this.tabFaces.EnsureVisible(e.NewTab);
                    this.tabFaces.Size -= new Size(1, 1);
                    this.tabFaces.Size += new Size(1, 1);
                }
            }

            // nameficCur turns face selection off, and other tabs activate faceNum.
            if (stActiveTab == nameficCur)
                this.DisattivaSelezioneFaccia(true,false,false);
            else
                this.AttivaSelezioneFaccia(true, faceNum);

            // Non-mouse changes give focus back to the strip.
            if (e.EventSource != eEventSource.Mouse)
                this.tabFaces.Focus();
            this.CheckAutoStore(true);
            // State 0 releases the busy state 1 taken before the switch.
            SetAllStatusFree(0, false);
        }
        /// <summary>
        /// Cancels the switch on Abort from AutoConfirmeLav, or from UpdatePageModified for targets
        /// other than nameficCur. Skipped when disabled, in mbApprendiQuotaXY or in mViewNesting.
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
                e.Cancel= true;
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
            // The menu needs a piece (non-null mCadPiece with IsPiece set), no blocking flag, and
            // an enabled strip.
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY 
                    || CommonSet.mViewNesting ||  this.tabFaces.Enabled == false)
            {
                e.Cancel = true;
                return;
            }
            // The mouse must be over the active tab: nameficCur under IsFaceNoSIDE, otherwise
            // nameficNum followed by mActualFace.
            if((CommonSet.IsFaceNoSIDE && !this.tabFaces.Tabs[nameficCur].IsMouseOver)
                    || (CommonSet.IsFaceNoSIDE == false
                    && !this.tabFaces.Tabs[nameficNum + CommonSet.mActualFace.ToString()].IsMouseOver))
            {
                e.Cancel = true;
                return;
            }

            // bOpen is set when the strip can scroll. Under IsFaceNoSIDE without scrolling nothing
            // would be shown, so the menu is cancelled.
            bool bOpen = (this.tabFaces._TabSystemBox.BackEnabled || this.tabFaces._TabSystemBox.ForwardEnabled);
            if (CommonSet.IsFaceNoSIDE && !bOpen)
            {
                e.Cancel = true;
                return;
            }

            // Rename is shown only for numbered sides, and the go-to items only when scrolling.
            // The box is emptied on each open.
            this.locMenuFaces.Items[nameficNot].Visible = (CommonSet.IsFaceNoSIDE == false);
            this.locMenuFaces.Items[nameficLab].Visible = bOpen;
            this.locMenuFaces.Items[nameficTxo].Visible = bOpen;
            this.locMenuFaces.Items[nameficTxt].Visible = bOpen;
            this.locMenuFaces.Items[nameficTxt].Text = string.Empty;
        }

        private void LocMenuFaces_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu's top-left corner positions the dialog through AdjustLocation.
            Point pnt = new Point(this.locMenuFaces.Left, this.locMenuFaces.Top);
            string stValue = string.Empty;

            CommonSet.m_isInCommand = true;
            switch (e.ClickedItem.Name)
            {
                case nameficNot:
                    {
                        // Edits the current side's name in frmOneValue. OK stores it and sets
                        // stValue to CadType.stForceLav so UpdateTabActualFace(-2) refreshes the
                        // tab, while Cancel skips that.
                        if (CommonSet.IsFaceNoSIDE)
                            break;
                        frmOneValue dlgValue = new frmOneValue();
                        dlgValue.Location = CommonSet.AdjustLocation(pnt,dlgValue.Bounds,false);
                        dlgValue.Testo = CommonSet.mCadPiece.GetSideName(CommonSet.mActualFace);
                        if (dlgValue.ShowDialog( this) == DialogResult.OK)
                        {
                            stValue = dlgValue.Testo;
                            CommonSet.mCadPiece.SetSideName(CommonSet.mActualFace, stValue);
                            stValue = CadType.stForceLav;
                        }
                        try
                        {
                            // Dispose errors are swallowed.
                            dlgValue.Dispose();
                            dlgValue = null;
                        } catch{}
                        if (string.IsNullOrEmpty(stValue))
                            break;
                        this.UpdateTabActualFace(-2);
                    }
                    break;
                case nameficTxo:
                    {
                        stValue = ((ToolStripTextBox)this.locMenuFaces.Items[nameficTxt]).Text;
                        // Accepts a number that IsInRange passes against -1 and 99. -1 goes to
                        // nameficCur.
                        short nStartFace = (short)(CadType.CastToInt(stValue,-1));
                        if (CommonSet.IsInRange(nStartFace, -1, 99, true, true))
                        {
                            // 0 to 6 are translated by GetSideRealName first, so typing 6 opens
                            // nameficNum followed by GetSideRealName(6).
                            if (nStartFace > -1 && nStartFace <= 6)
                                nStartFace = CommonSet.mCadPiece.GetSideRealName(nStartFace);
                            stValue = (nStartFace == -1 ? nameficCur : nameficNum + nStartFace.ToString());
                            TabItem tabSel = this.tabFaces.Tabs[stValue];
                            // Missing or hidden tabs are left unselected.
                            if (tabSel != null && tabSel.Visible)
                            {
                                this.tabFaces.SelectedTab = tabSel;
                                this.tabFaces.EnsureVisible(tabSel);
                            }
                        }
                    }
                    break;

            }
            // Auto-store runs after any item.
            this.CheckAutoStore(true);
        }

        #endregion

        #region "Eventi interni usercontrol del disegno"
        private void CntAscii_SetAllStatusFree(short state)
        {
            // Passes cntAscii's status state on to the form.
            this.SetAllStatusFree(state,false);
        }
        private void CntAscii_PreActualLine(bool bForceClose, bool bTestClose, ref bool bCancel)
        {
            bCancel = false;
            // Abort from AutoConfirmeLav keeps cntAscii on its line.
            if (this.AutoConfirmeLav(bForceClose, bTestClose) == DialogResult.Abort)
                bCancel = true;
        }
        private void CntAscii_ActualLine(int nProg, bool bChgSel, bool bAddSel, bool bStateSel)
        {
            // Copies cntAscii's selection to cntDraw, either the whole key set or, with bAddSel,
            // one key set to bStateSel.
            if (bChgSel)
            {
                if(!bAddSel)
                    this.cntDraw.DrawUpdateSelect(this.cntAscii.SelectedListKey);
                else
                    this.cntDraw.DrawUpdateSelect(CadType.CastToInt(this.cntAscii.SelectedListKey, 0),bStateSel);
            }
            // A positive nProg becomes the current item, and the face menu is always refreshed.
            if (nProg > 0)
                this.ActiveCurLav(nProg, true,true,false);
            this.SettaFaceMenu(false);
        }
        private void CntAscii_EditConfirme(string nameColumn, string stValue, ref bool bCancel)
        {
            bCancel = false;
            // The cell edit stands only if LavEntryOnOk returns true.
            if (!this.LavEntryOnOk(nameColumn, stValue))
                bCancel = true;
        }
        /// <summary>
        /// Publishes the key and caption during the command and clears them after. CheckAutoStore
        /// gets true only if no command was running before.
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
                        // A missing caption takes the menu item's text.
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditCopy.Text;
                        this.CopyWork();
                        // Copy sets bCancel regardless of the outcome.
                        bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuCut:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditCut.Text;
                        // Each edit sets bCancel on false. The true source flag distinguishes this
                        // handler from cntDraw's.
                        if (!this.CutWork(true,true,true,false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuPaste:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditPaste.Text;
                        if (!this.PasteWork(true,false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuDelete:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditDel.Text;
                        if(!this.CutWork(false,true,true,false))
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
                    // Property commands use ApplyProp with message 805 as the fallback caption.
                    // Unknown names are cancelled without SettaFaceMenu.
                    if (nameCommand.StartsWith(CadControl_v2.nameMenuProperty))
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = CommonSet.LeggiMessaggio(805,false);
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
        /// Mirrors the cntAscii command flow with false source flags, and adds the piece turn-over
        /// command.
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
                        if (!this.CutWork(true,true,false,false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuPaste:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditPaste.Text;
                        if (!this.PasteWork(false,false))
                            bCancel = true;
                    }
                    break;
                case CadControl_v2.nameMenuDelete:
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = this.idEditDel.Text;
                        if(!this.CutWork(false,true,false,false))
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
                        // Turn-over cancels when ToolPieceTurn returns false, and it keeps
                        // whatever caption was passed.
                        if (!this.ToolPieceTurn())
                            bCancel = true;
                    }
                    break;
                default:
                    if (nameCommand.StartsWith(CadControl_v2.nameMenuProperty))
                    {
                        if (string.IsNullOrEmpty(txtCommand))
                            CommonSet.m_stCommandCaption = CommonSet.LeggiMessaggio(805,false);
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
            // Auto-store is told true only for a command that was not nested in another.
            this.CheckAutoStore(!bSaveCommand);
        }
        private void CntDraw_SetAllStatusFree(short state)
        {
            // Passes cntDraw's status state on.
            this.SetAllStatusFree(state,false);
        }
        private void CntDraw_PreActualLine(bool bForceClose, ref bool bCancel)
        {
            bCancel = false;
            // Only bForceClose is passed, and the test-close flag is always false.
            if (this.AutoConfirmeLav(bForceClose,false) == DialogResult.Abort)
                bCancel = true;
        }
        private void CntDraw_ActualLine(int nProg, bool bChgSel, int nProgIni, int nProgEnd)
        {
            // Sends cntDraw's selection for nProgIni to nProgEnd to cntAscii. A positive nProg
            // becomes current.
            if (bChgSel)
                this.cntAscii.UpdateSelect(this.cntDraw.SelectedList,nProgIni,nProgEnd);
            if (nProg > 0)
                this.ActiveCurLav(nProg, true,false,false);
            this.SettaFaceMenu(false);
        }
        #endregion
    }
}
