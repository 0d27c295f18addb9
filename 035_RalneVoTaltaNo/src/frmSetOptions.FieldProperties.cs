/*
 * Edits the settings of one entry of mLocalField at a time through the listProps property grid,
 * and handles the form's reorder and face-selection controls. UpdatePropertyClick finds the entry
 * whose nName matches a button's Tag, ignoring case. It hides and disables every grid property,
 * then shows and enables them by field name, by the entry's nEnable flag and by
 * CommonSet.IsLevelEssential(true). ListProps_Changed writes each edit back into that same entry
 * and sets isPropsChanged, while ListProps_Browse opens frmSetList dialogs for properties 3 and 4
 * of fields O, P, M and N. The shared isLoad flag gates every handler except CntDIM_xy_Click, and
 * it is cleared while code writes grid values so the change events those writes raise are ignored.
 */
namespace RalneVo.TaltaNo {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using RalneVo.CadEditControl.v2;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadPiece.v2;
    using DevComponents.DotNetBar;

    public partial class frmSetOptions : Form {

        /// <summary>
        /// Loads the grid for the field named by buttonItem.Tag and leaves itemPropertyName and
        /// itemPropertyId pointing at it for the change and browse handlers. Tag must not be null,
        /// because ToString is called on it.
        /// </summary>
        private void UpdatePropertyClick(ButtonItem buttonItem) {
            // Saves the caller's isLoad so it can be restored on both exit paths, whatever its
            // value was.
            bool isLoad = this.isLoad;
            this.isLoad = false;
            bool isEnb = true;
            this.itemPropertyName = buttonItem.Tag.ToString();
            this.itemPropertyId = -1;
            // Linear search over the first dimension, reusing the shared nRow field as its
            // counter. If no nName matches, itemPropertyId stays -1.
            for (this.nRow = 0; this.nRow < this.mLocalField.GetLength(0); this.nRow++) {
                if (string.Compare(this.mLocalField[this.nRow].nName.ToString(), this.itemPropertyName, true) == 0) {
                    this.itemPropertyId = this.nRow;
                    break;
                }
            }
            // BegingRefresh is paired with an EndRefresh on each of the two return paths below.
            this.listProps.BegingRefresh();
            // Starts from every property hidden and disabled, so the branches below only ever
            // switch properties on.
            foreach (Property p in this.listProps.Properties.Values) {
                p.Visible = false;
                p.Enabled = false;
            }
            // With no matching entry the grid is left empty and nothing in mLocalField is touched.
            if (this.itemPropertyId < 0) {
                this.listProps.EndRefresh();
                this.isLoad = isLoad;
                return;
            }
            bool isLocalEnable = this.mLocalField[this.itemPropertyId].nEnable;
            // Property 1 holds the entry's enable flag and is the only one shown for every field
            // name.
            this.listProps.Properties[1].Value = isLocalEnable;
            this.listProps.Properties[1].Visible = true;
            this.listProps.Properties[1].Enabled = true;
            // Shows 1 when the field is disabled or has no maximum. For example, nEnable true with
            // nValMax 0 gives 1, nEnable false with nValMax 5 gives 1, and nEnable true with
            // nValMax 5 gives 5.
            this.listProps.Properties[2].Value = (!isLocalEnable || this.mLocalField[this.itemPropertyId].nValMax == 0 ? 1 : this.mLocalField[this.itemPropertyId].nValMax);
            // nDefMax is only the default limit. Fields L, B, O, F, P, M and N replace it further
            // down, but the description text keeps nDefMax.
            this.listProps.Properties[2].MaxValue = this.mLocalField[this.itemPropertyId].nDefMax;
            this.listProps.Properties[2].Description = CommonSet.ReplaceMultMessaggio(132, this.mLocalField[this.itemPropertyId].nDefMax.ToString(), "");
            this.listProps.Properties[3].Value = this.mLocalField[this.itemPropertyId].nStMsg;
            this.listProps.Properties[5].Value = this.mLocalField[this.itemPropertyId].nEditAscii;
            this.listProps.Properties[6].Value = this.mLocalField[this.itemPropertyId].nViewAscii;
            this.listProps.Properties[7].Value = this.mLocalField[this.itemPropertyId].nEnProfilo;
            this.listProps.Properties[8].Value = this.mLocalField[this.itemPropertyId].nEnExp;
            ((Control)this.listProps.Properties[8]).Tag = string.Empty;
            this.listProps.Properties[9].Value = this.mLocalField[this.itemPropertyId].nEnExp0;
            ((Control)this.listProps.Properties[9]).Tag = string.Empty;
            this.listProps.Properties[10].Value = this.mLocalField[this.itemPropertyId].nEnParam;
            this.listProps.Properties[11].Value = this.mLocalField[this.itemPropertyId].nKindPar;
            // Properties 13 and 14 get neutral values unless the field is ADF. For ADF, 13 mirrors
            // nKindPar and 14 is true when nItemAdd is above 0.
            this.listProps.Properties[13].Value = 0;
            this.listProps.Properties[14].Value = false;
            if (string.Compare(this.itemPropertyName, "ADF", true) == 0) {
                this.listProps.Properties[13].Value = this.mLocalField[this.itemPropertyId].nKindPar;
                this.listProps.Properties[14].Value = (this.mLocalField[this.itemPropertyId].nItemAdd > 0);
            }
            this.listProps.Properties[12].Value = this.mLocalField[this.itemPropertyId].nEnEscl;
            // The grid is re-enabled for each field. isEnb can only disable it again at the end.
            this.listProps.Enabled = true;
            isEnb = true;
            // Property 5 appears for PZ and D, and for B only when its nValMax is 1.
            // ListProps_Changed shows or hides it when B's property 2 moves to or from 1.
            if (string.Compare(this.itemPropertyName, "PZ", true) == 0 ||
                string.Compare(this.itemPropertyName, "D", true) == 0 ||
                (string.Compare(this.itemPropertyName, "B", true) == 0 && this.mLocalField[this.itemPropertyId].nValMax == 1)) {
                this.listProps.Properties[5].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[5].Enabled = true;
                }
            }
            // Property 6 appears for every field except PZ and ADF.
            if (string.Compare(this.itemPropertyName, "PZ", true) != 0 &&
                string.Compare(this.itemPropertyName, "ADF", true) != 0) {
                this.listProps.Properties[6].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[6].Enabled = true;
                }
            }
            // At the essential level, D, ML and ADF make the whole grid read-only.
            if (string.Compare(this.itemPropertyName, "D", true) == 0 ||
                string.Compare(this.itemPropertyName, "ML", true) == 0 ||
                string.Compare(this.itemPropertyName, "ADF", true) == 0) {
                if (CommonSet.IsLevelEssential(true)) {
                    isEnb = false;
                }
            }
            // Fields other than PZ, ML, D and ADF show properties 2, 8, 9 and 10. Here property 8
            // stays disabled; only the P, M and N branch enables it.
            if (string.Compare(this.itemPropertyName, "PZ", true) != 0 &&
                string.Compare(this.itemPropertyName, "ML", true) != 0 &&
                string.Compare(this.itemPropertyName, "D", true) != 0 &&
                string.Compare(this.itemPropertyName, "ADF", true) != 0) {
                this.listProps.Properties[2].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[2].Enabled = true;
                }
                this.listProps.Properties[8].Visible = true;
                this.listProps.Properties[9].Visible = true;
                this.listProps.Properties[10].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[9].Enabled = true;
                    this.listProps.Properties[10].Enabled = true;
                }
            } else if (string.Compare(this.itemPropertyName, "ML", true) == 0) {
                this.listProps.Properties[8].Visible = true;
                this.listProps.Properties[9].Visible = true;
                this.listProps.Properties[10].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[10].Enabled = true;
                }
            } else if (string.Compare(this.itemPropertyName, "ADF", true) == 0) {
                this.listProps.Properties[13].Visible = true;
                this.listProps.Properties[14].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[13].Enabled = true;
                    this.listProps.Properties[14].Enabled = true;
                }
            }
            // Each of these names replaces the maximum limit of property 2 with its own CadPezzo
            // constant.
            if (string.Compare(this.itemPropertyName, "L", true) == 0) {
                this.listProps.Properties[2].MaxValue = CadPezzo.MaxFieldL;
                // Property 12 is hidden at the essential level, yet it is still enabled whenever
                // the field is enabled.
                if (!CommonSet.IsLevelEssential(true)) {
                    this.listProps.Properties[12].Visible = true;
                }
                if (isLocalEnable) {
                    this.listProps.Properties[12].Enabled = true;
                }
            } else if (string.Compare(this.itemPropertyName, "B", true) == 0) {
                this.listProps.Properties[2].MaxValue = CadPezzo.MaxFieldB;
            } else if (string.Compare(this.itemPropertyName, "O", true) == 0) {
                this.listProps.Properties[2].MaxValue = CadPezzo.MaxFieldO;
                this.listProps.Properties[3].Visible = true;
                this.listProps.Properties[4].Visible = true;
                this.listProps.Properties[7].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[3].Enabled = true;
                    this.listProps.Properties[4].Enabled = true;
                    this.listProps.Properties[7].Enabled = true;
                }
            } else if (string.Compare(this.itemPropertyName, "F", true) == 0) {
                this.listProps.Properties[2].MaxValue = CadPezzo.MaxFieldM;
                this.listProps.Properties[7].Visible = true;
                if (isLocalEnable) {
                    this.listProps.Properties[7].Enabled = true;
                }
            } else if (string.Compare(this.itemPropertyName, "P", true) == 0 ||
                        string.Compare(this.itemPropertyName, "M", true) == 0 ||
                        string.Compare(this.itemPropertyName, "N", true) == 0) {
                // P, M and N also lock the grid at the essential level.
                if (CommonSet.IsLevelEssential(true)) {
                    isEnb = false;
                }
                // P takes MaxFieldK, while M and N share MaxFieldH.
                this.listProps.Properties[2].MaxValue = (string.Compare(this.itemPropertyName, "P", true) == 0 ? CadPezzo.MaxFieldK : CadPezzo.MaxFieldH);
                this.listProps.Properties[3].Visible = true;
                this.listProps.Properties[4].Visible = true;
                this.listProps.Properties[11].Visible = true;
                if (!CommonSet.IsLevelEssential(true)) {
                    this.listProps.Properties[12].Visible = true;
                }
                if (isLocalEnable) {
                    this.listProps.Properties[3].Enabled = true;
                    this.listProps.Properties[4].Enabled = true;
                    this.listProps.Properties[11].Enabled = true;
                    // P, M and N passed the earlier branch that made property 8 visible, so this
                    // is where it becomes editable.
                    this.listProps.Properties[8].Enabled = true;
                    this.listProps.Properties[12].Enabled = true;
                }
                ((Control)this.listProps.Properties[8]).Tag = "CALC";
            }
            // Property 10 is hidden at the essential level whatever the branches above decided.
            if (CommonSet.IsLevelEssential(true)) {
                this.listProps.Properties[10].Visible = false;
            }
            if (!isEnb) {
                this.listProps.Enabled = isEnb;
            }
            this.listProps.EndRefresh();
            // Restores the saved flag, so calls made during loading leave isLoad false.
            this.isLoad = isLoad;
        }

        /// <summary>
        /// Handles the browse button of a grid property. It always puts the property's current
        /// value as text into e.FillWidth, and opens a list dialog only when
        /// CommonSet.nIdMessCstaux is above 0.
        /// </summary>
        private void ListProps_Browse(object sender, BrowserEventArg e) {
            if (!this.isLoad) {
                return;
            }
            this.locProp = (Property)sender;
            if (this.locProp == null) {
                return;
            }
            string strLbl = CadType.CastStFromObj(this.locProp.Value);
            e.FillWidth = strLbl;
            if (CommonSet.nIdMessCstaux <= 0) {
                return;
            }
            frmSetList fSetLst = null;
            int nId = 0;
            int nIdLbl = 0;
            // Property 3 of O, P, M or N chooses a list id and a label message id. Any other field
            // or property leaves nId at 0.
            if (this.locProp.Id == 3) {
                if (string.Compare(this.itemPropertyName, "O", true) == 0) {
                    nId = 900;
                    nIdLbl = 631;
                } else if (string.Compare(this.itemPropertyName, "P", true) == 0) {
                    nId = 901;
                    nIdLbl = 635;
                } else if (string.Compare(this.itemPropertyName, "M", true) == 0) {
                    nId = 902;
                    nIdLbl = 594;
                } else if (string.Compare(this.itemPropertyName, "N", true) == 0) {
                    nId = 903;
                    nIdLbl = 680;
                }
            }
            // The dialog is given the current text. Only an OK result replaces e.FillWidth, using
            // the text read back for message nIdLbl and list nId. The return keeps the property 4
            // branch from running.
            if (nId > 0) {
                fSetLst = new frmSetList {
                    Text = this.locProp.Label + " - ID=" + nId.ToString() + "-",
                    StartPosition = FormStartPosition.CenterScreen
                };
                fSetLst.SistemaLista(CommonSet.nIdMessCstaux, nId, strLbl);
                if (fSetLst.ShowDialog(this) == DialogResult.OK) {
                    strLbl = CommonSet.LeggiMessaggio(nIdLbl, false);
                    e.FillWidth = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, nId, strLbl, true);
                }
                // Disposal errors are swallowed, and the local reference is cleared.
                try {
                    fSetLst.Dispose();
                    fSetLst = null;
                } catch { }
                return;
            }
            // Property 4 of O, P, M or N chooses only a list id.
            if (this.locProp.Id == 4) {
                if (string.Compare(this.itemPropertyName, "O", true) == 0) {
                    nId = 1510;
                } else if (string.Compare(this.itemPropertyName, "P", true) == 0) {
                    nId = 1530;
                } else if (string.Compare(this.itemPropertyName, "M", true) == 0) {
                    nId = 1650;
                } else if (string.Compare(this.itemPropertyName, "N", true) == 0) {
                    nId = 1670;
                }
            }
            if (nId > 0) {
                fSetLst = new frmSetList {
                    StartPosition = FormStartPosition.CenterScreen
                };
                // The second list id is always 16 above the first, for example 1510 and 1526 for
                // O. The dialog result is not used, so e.FillWidth keeps the current value.
                fSetLst.SistemaLista(CommonSet.nIdMessCstaux, nId, nId + 16);
                fSetLst.ShowDialog(this);
                try {
                    fSetLst.Dispose();
                    fSetLst = null;
                } catch { }
            }
        }

        /// <summary>
        /// Copies an edited grid value into the entry selected by UpdatePropertyClick, using
        /// itemPropertyId. Out-of-range numbers are rejected through e.Cancel.
        /// </summary>
        private void ListProps_Changed(object sender, ValueEventArgs e) {
            if (!this.isLoad) {
                return;
            }
            this.locProp = (Property)sender;
            if (this.locProp == null) {
                return;
            }
            string strVal = CadType.CastStFromObj(e.NewValue);
            // loadPassed is true at this point, since the handler has already returned when isLoad
            // was false. Clearing isLoad makes the Enabled and Visible changes below leave the
            // handlers inert.
            bool loadPassed = this.isLoad;
            this.isLoad = false;
            bool isFlg = false;
            int nVal = 0;
            switch (this.locProp.Id) {
                // Changing the enable flag sets the enabled state of the dependent properties,
                // including ones that are currently hidden.
                case 1:
                    isFlg = CadType.CastToBool(strVal, false);
                    this.mLocalField[this.itemPropertyId].nEnable = isFlg;
                    this.listProps.Properties[2].Enabled = isFlg;
                    this.listProps.Properties[3].Enabled = isFlg;
                    this.listProps.Properties[4].Enabled = isFlg;
                    this.listProps.Properties[5].Enabled = isFlg;
                    this.listProps.Properties[6].Enabled = isFlg;
                    this.listProps.Properties[7].Enabled = isFlg;
                    // Property 8 follows the flag only when its Tag is non-empty, which
                    // UpdatePropertyClick does only for P, M and N.
                    if (!string.IsNullOrEmpty(CadType.CastStFromObj(((Control)this.listProps.Properties[8]).Tag))) {
                        this.listProps.Properties[8].Enabled = isFlg;
                    }
                    // Property 9 follows the flag only while its Tag is empty, as
                    // UpdatePropertyClick leaves it.
                    if (string.IsNullOrEmpty(CadType.CastStFromObj(((Control)this.listProps.Properties[9]).Tag))) {
                        this.listProps.Properties[9].Enabled = isFlg;
                    }
                    this.listProps.Properties[10].Enabled = isFlg;
                    this.listProps.Properties[11].Enabled = isFlg;
                    this.listProps.Properties[12].Enabled = isFlg;
                    // Properties 13 and 14 are enabled only when the flag is set and 13 is visible
                    // (ADF). Clearing the flag leaves their state unchanged.
                    if (isFlg && this.listProps.Properties[13].Visible) {
                        this.listProps.Properties[13].Enabled = isFlg;
                        this.listProps.Properties[14].Enabled = isFlg;
                    }
                    break;
                case 2:
                    // Text that does not parse becomes 0. A value outside MinValue and MaxValue
                    // cancels the edit and leaves nValMax as it was; for example, with MaxValue
                    // 10, entering 12 is refused.
                    nVal = CadType.CastToInt(strVal, 0);
                    if (nVal < (int)this.locProp.MinValue ||
                        nVal > (int)this.locProp.MaxValue) {
                        e.Cancel = true;
                    } else {
                        this.mLocalField[this.itemPropertyId].nValMax = nVal;
                        // For B, a maximum of exactly 1 is what shows property 5, matching the
                        // rule in UpdatePropertyClick.
                        if (string.Compare(this.itemPropertyName, "B", true) == 0) {
                            isFlg = (nVal == 1 ? true : false);
                            this.listProps.Properties[5].Visible = isFlg;
                            this.listProps.Properties[5].Enabled = isFlg;
                        }
                    }
                    break;
                case 5:
                    this.mLocalField[this.itemPropertyId].nEditAscii = CadType.CastToBool(strVal, false);
                    break;
                case 6:
                    this.mLocalField[this.itemPropertyId].nViewAscii = CadType.CastToBool(strVal, false);
                    break;
                case 8:
                    this.mLocalField[this.itemPropertyId].nEnExp = CadType.CastToBool(strVal, false);
                    break;
                case 9:
                    this.mLocalField[this.itemPropertyId].nEnExp0 = CadType.CastToBool(strVal, false);
                    break;
                case 12:
                    this.mLocalField[this.itemPropertyId].nEnEscl = CadType.CastToBool(strVal, false);
                    break;
                case 10:
                    this.mLocalField[this.itemPropertyId].nEnParam = CadType.CastToBool(strVal, false);
                    break;
                case 7:
                    this.mLocalField[this.itemPropertyId].nEnProfilo = CadType.CastToBool(strVal, false);
                    break;
                case 11:
                    // Same range check as property 2, but here it stores into nKindPar.
                    nVal = CadType.CastToInt(strVal, 0);
                    if (nVal < (int)this.locProp.MinValue ||
                        nVal > this.locProp.MaxValue) {
                        e.Cancel = true;
                    } else {
                        this.mLocalField[this.itemPropertyId].nKindPar = nVal;
                    }
                    break;
                case 13:
                case 14:
                    // Each of the two properties supplies its new value, and the current value of
                    // the other one is read from the grid. For example, turning 14 on while 13
                    // holds 2 stores nKindPar 2 and nItemAdd 1.
                    if (this.locProp.Id == 13) {
                        nVal = CadType.CastToInt(strVal, 0);
                        isFlg = CadType.CastToBool(this.listProps.Properties[14].Value, false);
                    } else {
                        nVal = CadType.CastToInt(this.listProps.Properties[13].Value, 0);
                        isFlg = CadType.CastToBool(strVal, false);
                    }
                    if (!e.Cancel) {
                        // nKindPar is shared with property 11, so ADF and the P, M, N fields write
                        // the same member.
                        this.mLocalField[this.itemPropertyId].nKindPar = nVal;
                        this.mLocalField[this.itemPropertyId].nItemAdd = (isFlg ? 1 : 0);
                    }
                    break;
            }
            // Ids with no case, such as 3 and 4, still mark the options as changed.
            if (!e.Cancel) {
                this.isPropsChanged = true;
            }
            this.isLoad = loadPassed;
        }

        /// <summary>
        /// Moves the first selected entry of listOrder up one place and keeps it checked.
        /// </summary>
        private void BtnUpProps_Click(object sender, EventArgs e) {
            if (!this.isLoad ||
                this.listOrder.SelectedItems == null ||
                this.listOrder.SelectedItems.Count == 0) {
                return;
            }
            ButtonItem locItem = (ButtonItem)this.listOrder.SelectedItems[0];
            string strName = locItem.Tag.ToString();
            // The index is looked up from the Tag text. A result of 0 (already at the top) or -1
            // (not found) stops here.
            this.nRow = this.listOrder.Items.IndexOf(strName);
            if (this.nRow <= 0) {
                return;
            }
            this.listOrder.Enabled = false;
            this.listOrder.Items.RemoveAt(this.nRow);
            // The pre-decrement both gives the insert position and leaves nRow at the item's new
            // index for the next line.
            this.listOrder.Items.Insert(--this.nRow, locItem);
            ((ButtonItem)this.listOrder.Items[this.nRow]).Checked = true;
            this.listOrder.Enabled = true;
        }

        /// <summary>
        /// Moves the first selected entry of listOrder down one place and keeps it checked.
        /// </summary>
        private void BtnDownProps_Click(object sender, EventArgs e) {
            if (!this.isLoad ||
                this.listOrder.SelectedItems == null ||
                this.listOrder.SelectedItems.Count == 0) {
                return;
            }
            ButtonItem locItem = (ButtonItem)this.listOrder.SelectedItems[0];
            string strName = locItem.Tag.ToString();
            this.nRow = listOrder.Items.IndexOf(strName);
            // An item already at the last index stays where it is.
            if (this.nRow >= this.listOrder.Items.Count - 1) {
                return;
            }
            this.listOrder.Enabled = false;
            this.listOrder.Items.RemoveAt(this.nRow);
            // The pre-increment puts the item one place later and leaves nRow at its new index.
            this.listOrder.Items.Insert(++this.nRow, locItem);
            ((ButtonItem)this.listOrder.Items[this.nRow]).Checked = true;
            this.listOrder.Enabled = true;
        }

        /// <summary>
        /// Reloads the face shown in listOneFace, whose number 1 to 6 is kept in the Tag of its
        /// property 1.
        /// </summary>
        private void CntSysFaces_SelectedIndexChanged(object sender, EventArgs e) {
            if (!this.isLoad) {
                return;
            }
            // Text that does not parse becomes 0 and is rejected by the range check. For example,
            // Tag "3" refreshes lstFaces item 2.
            this.nRow = CadType.CastToInt(((Control)this.listOneFace.Properties[1]).Tag.ToString(), 0);
            if (this.nRow < 1 || this.nRow > 6) {
                return;
            }
            this.UpdateOneFace((ButtonItem)this.lstFaces.Items[this.nRow - 1]);
        }

        /// <summary>
        /// Does the same reload as the handler above but without the isLoad check, so it also runs
        /// while loading.
        /// </summary>
        private void CntDIM_xy_Click(object sender, EventArgs e) {
            this.nRow = CadType.CastToInt(((Control)this.listOneFace.Properties[1]).Tag.ToString(), 0);
            if (this.nRow < 1 || this.nRow > 6) {
                return;
            }
            this.UpdateOneFace((ButtonItem)this.lstFaces.Items[this.nRow - 1]);
        }

        /// <summary>
        /// Shows a clicked face, but only when the form is loaded and lstFaces is enabled.
        /// </summary>
        private void LstFaces_ItemClick(object sender, EventArgs e) {
            if (!this.isLoad || !this.lstFaces.Enabled) {
                return;
            }
            // Compares the runtime type name, so senders of any other type are ignored before the
            // cast.
            if (sender.GetType().Name != "ButtonItem") {
                return;
            }
            ButtonItem locItem1 = (ButtonItem)sender;
            this.UpdateOneFace(locItem1);
        }
    }
}
