/*
 * Handles the drawing control's view commands and its two context menus: the draw menu and the
 * snap menu. MenuItemClick turns the panel to the front face or to one of six faces in 2.5D mode,
 * then reports the resulting angles. The draw menu handlers decide whether the menu may open. They
 * turn clicked items into a command name in CommonSet.mbsPlaneCmd, or close the XY panel. The snap
 * menu shows and sets CommonSet.mSnapTypes. The flags bDropDownSlave and bDropDownReset are set by
 * item clicks and read by LocMenuDraw_Closing to keep the draw menu open. locMenuSnap.Tag is
 * cleared on opening and closing and tested for '*' after a snap choice.
 */
using System;
using System.Windows.Forms;

namespace RalneVo.TaltaNo {
    public partial class ctrlDraw : UserControl {

        /// <summary>
        /// Only "mnuCadFront" and "mnuCadFace1" to "mnuCadFace6" touch the view. Any other key
        /// clears FixView and returns without reporting.
        /// </summary>
        internal void MenuItemClick(string nameKey, string stCommand) {
            // Holds the X, Y and Z angles. GetAngleFace fills it first, and the panel's actual
            // angles are read back into it later for the report.
            double[] locAngs = new double[3];
            bool FixView = true;
            string myMsg;

            switch (nameKey) {
                case "mnuCadFront":
                    // Front view applies only in DRAW_XY with a face above zero. If it does not
                    // apply, FixView stays true, so a panel already in 2.5D still gets its angles
                    // reported.
                    if (this.AttivaVista == MODE_DRAW.DRAW_XY && this.locPanel.ActualFace > 0) {
                        // Already in 2.5D, the face is applied with the flag true. Otherwise the
                        // mode change and the face change run inside BeginUpdate/EndUpdate and
                        // pass false.
                        if (this.locPanel.ViewMode == CadPanelDraw.v2.enViewMode.DRAW_25D) {
                            locPanel.ViewXYFace(this.locPanel.ActualFace, true);
                        }
                        else {
                            locPanel.BeginUpdate();
                            locPanel.ViewMode = CadPanelDraw.v2.enViewMode.DRAW_25D;
                            locPanel.ViewXYFace(this.locPanel.ActualFace, false);
                            locPanel.EndUpdate();
                        }
                        // Only the inner control writes its view mode to the shared CommonSet
                        // setting.
                        if (!this.IsOuterControl) {
                            CommonSet.mDrawViewSide = locPanel.ViewMode;
                        }
                    }
                    break;
                case "mnuCadFace1":
                case "mnuCadFace2":
                case "mnuCadFace3":
                case "mnuCadFace4":
                case "mnuCadFace5":
                case "mnuCadFace6":
                    Int16 myFace;
                    // The face number is the name suffix. For example, "mnuCadFace3" becomes
                    // Substring(10) = "3", which parses to 3. Only these six cases reach this
                    // line, so the parse has a digit to read.
                    Int16.TryParse(nameKey.Substring("mnuCadFace".Length), out myFace);
                    GetAngleFace(myFace, ref locAngs[0], ref locAngs[1], ref locAngs[2]);
                    // Same two-way pattern as the front view: rotate directly when already in
                    // 2.5D, or switch mode and rotate inside an update block.
                    if (locPanel.ViewMode == CadPanelDraw.v2.enViewMode.DRAW_25D) {
                        this.locPanel.SetAngleRotorner(locAngs[0], locAngs[1], locAngs[2], true);
                    }
                    else {
                        locPanel.BeginUpdate();
                        locPanel.ViewMode = CadPanelDraw.v2.enViewMode.DRAW_25D;
                        this.locPanel.SetAngleRotorner(locAngs[0], locAngs[1], locAngs[2], false);
                        locPanel.EndUpdate();
                    }
                    if (!this.IsOuterControl) {
                        CommonSet.mDrawViewSide = locPanel.ViewMode;
                    }
                    break;
                default:
                    FixView = false;
                    break;
            }

            // Reports only when a view case ran, the control is not an outer one, and the panel
            // has ended in 2.5D.
            if (!(FixView) || this.IsOuterControl || locPanel.ViewMode != CadPanelDraw.v2.enViewMode.DRAW_25D) {
                return;
            }

            // Reads the angles back from the panel so the message shows the panel's state, not the
            // requested values.
            locPanel.GetAngleRotorner(out locAngs[0], out locAngs[1], out locAngs[2]);
            OnReportMessage("Creazione vista per [" + stCommand + "]", false);
            // "f1" keeps one decimal, so 12.345 prints as 12.3, with the current culture's
            // separator.
            myMsg = "Angolo X: " + locAngs[0].ToString("f1");
            myMsg += ", Angolo Y: " + locAngs[1].ToString("f1");
            myMsg += ", Angolo Z: " + locAngs[2].ToString("f1");
            OnReportMessage(myMsg, false);
        }

        /// <summary>
        /// Resets the per-open flags, then cancels opening unless the piece, the learning flag and
        /// the popup flag are all set and no panel command is running. The null check lets the
        /// method be called without event args.
        /// </summary>
        private void LocMenuDraw_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            bDropDownSlave = false;
            bDropDownReset = false;
            mKeyDrawClose = false;
            // Clears the snap menu's tag so an old '*' cannot make LocMenuSnap_ItemClicked close
            // the draw menu.
            locMenuSnap.Tag = string.Empty;
            if (!(this.myPiece.IsPiece) || !(CommonSet.mbApprendiQuotaXY) || !(CommonSet.mbPopupXY) || locPanel.Command != CadPanelDraw.v2.enCommandAction.CMD_NULL) {
                if (e != null) {
                    e.Cancel = true;
                }
                return;
            }

            // Holding Ctrl, Alt or Shift also stops the menu from opening.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control || (Control.ModifierKeys & Keys.Alt) == Keys.Alt || (Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
                if (e != null) {
                    e.Cancel = true;
                }
                return;
            }

            ToolStripMenuItem myMenuSnap = (ToolStripMenuItem)locMenuDraw.Items["mnuDrawSnap"];
            // The snap item takes the image of the active grid mode. With neither grid on it shows
            // the block image. When both are on, H wins because it is tested first.
            if (!CommonSet.mSnapGridH && !CommonSet.mSnapGridV) {
                locMenuDraw.Items["mnuDrawSnap"].Image = myMenuSnap.DropDownItems["mnuDrawSnapBlock"].Image;
            }
            else {
                if (CommonSet.mSnapGridH) {
                    locMenuDraw.Items["mnuDrawSnap"].Image = myMenuSnap.DropDownItems["mnuDrawSnapGridH"].Image;
                }
                else {
                    if (CommonSet.mSnapGridV) {
                        locMenuDraw.Items["mnuDrawSnap"].Image = myMenuSnap.DropDownItems["mnuDrawSnapGridV"].Image;
                    }
                }
            }
        }

        /// <summary>
        /// While a slave drop-down is shown or a reset item was clicked, closing is cancelled so
        /// the draw menu stays up. Otherwise it records whether the keyboard closed it.
        /// </summary>
        private void LocMenuDraw_Closing(object sender, ToolStripDropDownClosingEventArgs e) {
            if (bDropDownSlave || bDropDownReset) {
                e.Cancel = true;
                return;
            }
            this.mKeyDrawClose = e.CloseReason == ToolStripDropDownCloseReason.Keyboard;
        }

        private void LocMenuDraw_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            bool SendMsg = false;

            // Clearing both flags first means a plain click lets the menu close, unless this click
            // sets a flag again.
            this.bDropDownSlave = false;
            this.bDropDownReset = false;
            this.bPntMove = false;
            string myTag = e.ClickedItem.Name;
            switch (myTag) {
                case "mnuLineo":
                    CommonSet.mbsPlaneCmd = "mnuOrtoMode";
                    break;
                case "mnuLineoDyna":
                    // Toggles the check mark. SendMsg holds the new checked state.
                    SendMsg = !((ToolStripMenuItem)e.ClickedItem).Checked;
                    ((ToolStripMenuItem)e.ClickedItem).Checked = SendMsg;
                    if (SendMsg) {
                        // When turning on with the ortho options visible, that item's drop-down
                        // opens at its right edge. Setting bDropDownSlave keeps the draw menu from
                        // closing underneath it.
                        if (locMenuDraw.Items["mnuOrtoOptions"].Visible) {
                            ToolStripMenuItem myMenuOrto = (ToolStripMenuItem)locMenuDraw.Items["mnuOrtoOptions"];
                            myMenuOrto.Enabled = true;
                            this.bDropDownSlave = true;
                            myMenuOrto.DropDown.Tag = "bold";
                            myMenuOrto.DropDown.Show(locMenuDraw, new System.Drawing.Point(myMenuOrto.Bounds.Right, myMenuOrto.Bounds.Top));
                        }
                    }
                    CommonSet.mbsPlaneCmd = "mnuOrtoDyna";
                    break;
                case "mnuDrawSnap":
                    // The four snap items close the menu themselves. The flags were just cleared,
                    // so the Closing handler lets this through.
                    CommonSet.mbsPlaneCmd = "cmdViewAll";
                    locMenuDraw.Close();
                    break;
                case "mnuDrawSnapBlock":
                    CommonSet.mbsPlaneCmd = "cmdVariableDx";
                    locMenuDraw.Close();
                    break;
                case "mnuDrawSnapGridH":
                    CommonSet.mbsPlaneCmd = "cmdPick2Point25";
                    locMenuDraw.Close();
                    break;
                case "mnuDrawSnapGridV":
                    CommonSet.mbsPlaneCmd = "cmdViewZoomExt";
                    locMenuDraw.Close();
                    break;
                case "mnuViewShaded":
                    CommonSet.mbsPlaneCmd = "cmdViewShaded";
                    break;
                case "mnuViewPrevious":
                    CommonSet.mbsPlaneCmd = "cmdViewPrevouvs";
                    break;
                case "mnuViewDynaPan":
                    CommonSet.mbsPlaneCmd = "cmdViewPan";
                    break;
                case "mnuViewLayout":
                    CommonSet.mbsPlaneCmd = "cmdViewLayout";
                    break;
                case "mnuViewSelect":
                    CommonSet.mbsPlaneCmd = "cmdViewSelection";
                    break;
                case "mnuQuotaX":
                    CommonSet.mbsPlaneCmd = "cmdQuotaX";
                    break;
                case "mnuQuotaY":
                    CommonSet.mbsPlaneCmd = "cmdQuotaY";
                    break;
                case "mnuViewRigth":
                    CommonSet.mbsPlaneCmd = "cmdViewRight";
                    break;
                case "mnuViewLeft":
                    CommonSet.mbsPlaneCmd = "cmdViewLeft";
                    break;
                case "mnuViewBottom":
                    CommonSet.mbsPlaneCmd = "cmdViewBottom";
                    break;
                case "mnuViewTop":
                    CommonSet.mbsPlaneCmd = "cmdViewTop";
                    break;
                case "mnuViewFront":
                    CommonSet.mbsPlaneCmd = "cmdViewFront";
                    break;
                case "mnuQuotaZ":
                    CommonSet.mbsPlaneCmd = "cmdQuotaZ";
                    break;
                case "mnuViewExit":
                    // Blanks the paired separator's text and sets bDropDownReset, which makes the
                    // Closing handler keep the menu open.
                    locMenuDraw.Items["mnuViewToolStripSeparator"].Text = string.Empty;
                    this.bDropDownReset = true;
                    break;
                case "mnuViewRegen":
                    locMenuDraw.Items["mnuViewRegenToolStripSeparator"].Text = string.Empty;
                    this.bDropDownReset = true;
                    break;
                case "mnuViewRedraw":
                    locMenuDraw.Items["mnuViewRedrawToolStripSeparator"].Text = string.Empty;
                    this.bDropDownReset = true;
                    break;
                case "mnuViewTRX":
                    // A tag of 0, the default for a missing or non-numeric tag, closes the panel
                    // and reports "TRYTRX" with false.
                    if ((short)CadGeos.v2.CadType.CastToInt(e.ClickedItem.Tag, 0) == 0) {
                        this.ClosePanelXY();
                        this.OnCloseXY("TRYTRX", false);
                        break;
                    }
                    string myRif = string.Empty;
                    string var = string.Empty;
                    string mTag = "cmdQuotaX";
                    // Visits three fields named "mnuCampoQuotaX" plus the lower-cased tag:
                    // cmdquotax, then cmdquotay, then cmdquotaz. mTag moves to Y after index 0 and
                    // to Z after index 1.
                    for (int myIndex = 0; myIndex < 3; myIndex++) {
                        short myTag2 = (short)CadGeos.v2.CadType.CastToInt(locMenuDraw.Items["mnuCampoQuotaX" + mTag.ToLowerInvariant()].Tag, 0);
                        // Fields whose tag is 0 or less are skipped. Text is appended as tag +
                        // text + "/". For example, X "10" and Z "5" give
                        // "cmdQuotaX10/cmdQuotaZ5/".
                        if (myTag2 > 0) {
                            var = !(string.IsNullOrEmpty(locMenuDraw.Items["mnuCampoQuotaX" + mTag.ToLowerInvariant()].Text)) ? locMenuDraw.Items["mnuCampoQuotaX" + mTag.ToLowerInvariant()].Text.Trim() : string.Empty;
                            if (!(string.IsNullOrEmpty(var))) {
                                myRif = myRif + mTag + var + "/";
                            }
                            else {
                                // An empty field with tag 1 wipes the result and stops the loop.
                                // An empty field with a higher tag is just skipped.
                                if (myTag2 == 1) {
                                    myRif = string.Empty;
                                    break;
                                }
                            }
                        }
                        mTag = myIndex == 0 ? "cmdQuotaY" : "cmdQuotaZ";
                    }

                    // If nothing was collected, or a tag-1 field was empty, the panel stays open.
                    if (!(string.IsNullOrEmpty(myRif))) {
                        this.ClosePanelXY();
                        this.OnCloseXY(myRif, true);
                    }
                    break;
                case "mnuViewCancel":
                    // Cancel closes the panel and reports an empty string with false.
                    this.ClosePanelXY();
                    this.OnCloseXY(string.Empty, false);
                    break;
            }
        }

        /// <summary>
        /// Checks the item that matches the current snap type and unchecks the rest, every time the
        /// menu opens.
        /// </summary>
        private void LocMenuSnap_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapPoint"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_POINT);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapNear"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_NEAR);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapMiddle"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MIDDLE);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapCenter"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_CENTER);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapIntersection"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_INTER);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapPerpendicular"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_PER);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapTangent"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_TAN);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapQuadrangle"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_QUA);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapCorner"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_CORNER);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapMarker"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MARKER);
            ((ToolStripMenuItem)locMenuSnap.Items["mnuFindSnapModel"]).Checked = (CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MODEL);
        }

        private void LocMenuSnap_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // Ignored unless the learning flag is set and CommonSet.mSnapKeys is non-empty.
            // Unknown item names leave the snap type unchanged.
            if (CommonSet.mbApprendiQuotaXY == false || string.IsNullOrEmpty(CommonSet.mSnapKeys)) {
                return;
            }

            string myTag = e.ClickedItem.Name;
            switch (myTag) {
                case "mnuFindSnapPoint":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;
                    break;
                case "mnuFindSnapNear":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_NEAR;
                    break;
                case "mnuFindSnapMiddle":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_MIDDLE;
                    break;
                case "mnuFindSnapCenter":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_CENTER;
                    break;
                case "mnuFindSnapIntersection":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_INTER;
                    break;
                case "mnuFindSnapPerpendicular":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_PER;
                    break;
                case "mnuFindSnapTangent":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_TAN;
                    break;
                case "mnuFindSnapQuadrangle":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_QUA;
                    break;
                case "mnuFindSnapCorner":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_CORNER;
                    break;
                case "mnuFindSnapMarker":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_MARKER;
                    break;
                case "mnuFindSnapModel":
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_MODEL;
                    break;
            }

            // A '*' in the snap menu's tag means the draw menu should close too. Clearing
            // bDropDownSlave first stops LocMenuDraw_Closing from cancelling that close.
            if (CadGeos.v2.CadType.CastStFromObj(locMenuSnap.Tag).IndexOf('*') >= 0) {
                this.bDropDownSlave = false;
                locMenuDraw.Close();
            }
        }

        /// <summary>
        /// Resets the slave flag and the tag on every close, so the draw menu can close normally
        /// afterwards.
        /// </summary>
        private void LocMenuSnap_Closing(object sender, ToolStripDropDownClosingEventArgs e) {
            this.bDropDownSlave = false;
            locMenuSnap.Tag = string.Empty;
        }

    }
}
