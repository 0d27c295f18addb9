/*
 * Event handlers of the options form that edit the custom settings of the current section. The
 * settings live in the table mLocSettings[nIdSection, n], whose used length is
 * mNumSettings[nIdSection], and the lstSector button list mirrors that table. Buttons whose Name
 * starts with '#' are separators or headers; every other button holds its table slot as a string
 * in Tag. Each handler returns early unless isLoad is set and finds the selected button through
 * itemName. It then changes the table first and the list second, renumbers the Tags, sets
 * isSectorChanged and isCstChanged, and calls UpdateItemClick to refresh the editor. Settings on
 * page 10 are counted in numInTable, which is capped at MAX_LIST_LIST, and some setting types are
 * not allowed on that page.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmSetOptions : Form
    {
        /// <summary>
        /// Validates one property edit of the selected setting and stores it in its table slot. On
        /// failure it cancels the edit and shows the chosen message; on success it marks the
        /// section as changed.
        /// </summary>
        private void ListCstOne_Changed(object sender, ValueEventArgs e)
        {
            if (!this.isLoad) return;
            // The button is fetched before the '#' test. Separators and headers have no slot to
            // edit, so changes made on them are ignored.
            ButtonItem bo = (ButtonItem)this.lstSector.Items[this.itemName];
            if (this.itemName[0] == '#') return;
            int index = CadType.CastToInt(bo.Tag.ToString(), 0);
            this.locProp = (Property)sender;
            if(this.locProp == null) return;
            CommonSet.TIPO_CUSTSET tp = CommonSet.TIPO_CUSTSET.SETTIPO_NONE;
            // CUST_Title is the property that picks the setting type. For every other property, tp
            // is the type already stored, and the value checks below depend on it.
            if (this.locProp.Id != cons.CUST_Title)
                tp = this.mLocSettings[this.nIdSection, index].nTipo;
            string valueRes = CadType.CastStFromObj(e.NewValue);
            bool Error = false;
            // 207 is the default message. The CUSTQ range error sets no id of its own, so it shows
            // message 207.
            int idMsg = 207;
            int num = 0;
            int num2 = 0;
            switch (this.locProp.Id)
            {
                case cons.CUST_Label:
                    // A label is rejected with message 154 when it is empty, longer than
                    // MAX_LABELCUST, starts with a digit, or matches another label in the section.
                    if ((string.IsNullOrEmpty(valueRes)) || (valueRes.Length > cons.MAX_LABELCUST)) 
                    {
                        Error = true;
                        idMsg = 154;
                    } 
                    else if(valueRes[0] >= '0' && valueRes[0] <= '9') 
                    {
                        Error = true;
                        idMsg = 154;
                    } 
                    else 
                    {
                        // The name comparison ignores case and skips the setting's own slot, so
                        // "Width" is rejected when another slot already holds "width".
                        for(num = 0; num < this.mNumSettings[this.nIdSection]; ++num)
                        {
                            if ((num != index && string.Compare(this.mLocSettings[this.nIdSection, num].stName, valueRes, true) == 0)) 
                            {
                                Error = true;
                                idMsg = 154;
                                break;
                            }
                        }
                        if (!Error) 
                        {
                            mLocSettings[nIdSection, index].stName = valueRes;
                            // itemName is updated together with the button Name, because every
                            // handler finds the selected button by that name.
                            this.itemName = valueRes;
                            bo.Name = valueRes;
                            bo.Text = valueRes;
                        }
                    }
                    break;
                case cons.CUST_Title:
                    // The selected list position plus one gives the enum value, so position 0 maps
                    // to 1.
                    tp = (CommonSet.TIPO_CUSTSET)(short)(1 + CadType.CastToInt(valueRes, 0));
                    // On page 10 the same five types are refused as in BtnCstAdd_Click and
                    // BtnCstDown_Click. This keeps the page-10 rules the same however a setting
                    // reaches that page.
                    if (this.mLocSettings[this.nIdSection, index].nPage == 10) 
                    {
                        switch (tp) 
                        {
                            case CommonSet.TIPO_CUSTSET.SETTIPO_HEADER:
                            case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
                            case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
                            case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
                            case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
                                Error = true;
                                idMsg = 207;
                                break;
                        }
                        if (Error) break;
                    }
                    if (tp == CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) 
                    {
                        // Giving the header a '#' name makes the other handlers treat it as a
                        // separator. Each header takes a new number from nidHeader.
                        bo.Name = "#H" + this.nidHeader.ToString();
                        this.nidHeader++;
                        bo.Text = CommonSet.cstHeaderIni;
                        bo.ImageIndex = this.imgSector.Images.IndexOfKey(CommonSet.nameHdrContr);
                    } 
                    else 
                    {
                        bo.ImageIndex = this.imgSector.Images.IndexOfKey(CommonSet.nameContrX);
                        // An unnamed setting gets a default name built from its slot, for example
                        // slot 7 gives "Set#007".
                        if (string.IsNullOrEmpty(mLocSettings[nIdSection, index].stName)) 
                        {
                            mLocSettings[nIdSection, index].stName = "Set#" + index.ToString("000");
                        }
                    }
                    this.mLocSettings[this.nIdSection, index].nTipo = tp;
                    break;
                case cons.CUST_View:
                    num = CadType.CastToInt(valueRes, 0);
                    this.mLocSettings[this.nIdSection, index].nView = (byte)num;
                    break;
                case cons.CUST_Level:
                    num = CadType.CastToInt(valueRes, 0);
                    this.mLocSettings[this.nIdSection, index].nLevel = (byte)num;
                    break;
                case cons.CUST_Unit:
                    num = CadType.CastToInt(valueRes, 0);
                    this.mLocSettings[this.nIdSection, index].nUnit = (byte)num;
                    break;
                case cons.CUST_ValMin:
                case cons.CUST_ValMax:
                    // An empty limit skips every check and is stored as it is.
                    if (!string.IsNullOrEmpty(valueRes))
                    {
                        if(tp == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
                        {
                            if(int.TryParse(valueRes, out num) == false)
                            {
                                Error = true;
                                idMsg = 128;
                            }
                        }
                        else if((tp == CommonSet.TIPO_CUSTSET.SETTIPO_LIST) || (tp == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST))
                        {
                            if(int.TryParse(valueRes, out num) == false)
                            {
                                Error = true;
                                idMsg = 128;
                            }
                            // For list types the maximum must fall between 1 and the type's cap
                            // minus one. With a cap of 10, a maximum of 0 or 10 is rejected with
                            // message 1742.
                            num2 = tp == CommonSet.TIPO_CUSTSET.SETTIPO_LIST ? cons.MAX_LIST_LIST : cons.MAX_LIST_ORD;
                            if((locProp.Id == cons.CUST_ValMax) && ((num < 1) || (num >= num2)))
                            {
                                Error = true;
                                idMsg = 1742;
                            }
                        }
                        else
                        {
                            if((tp == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE) && (CadType.IsNumeric(valueRes, false) == false))
                            {
                                Error = true;
                                idMsg = 129;
                            }
                        }
                        if (Error)
                        {
                            // This break leaves the whole switch, so an invalid limit is never
                            // stored.
                            break;
                        }
                    }
                    if (locProp.Id == cons.CUST_ValMin)
                        this.mLocSettings[this.nIdSection, index].stValMin = valueRes;
                    else
                        this.mLocSettings[this.nIdSection, index].stValMax = valueRes;
                    break;
                case cons.CUST_PrgEnable:
                    this.mLocSettings[this.nIdSection, index].stEnable = valueRes;
                    break;
                case cons.CUSTQ_MIN:
                case cons.CUSTQ_MAX:
                    num = CadType.CastToInt(valueRes, 0);
                    // The allowed range comes from the MinValue and MaxValue of the edit box that
                    // raised the event.
                    if (num < (int)((CadEditBox)locProp).MinValue || num > (int)((CadEditBox)locProp).MaxValue) 
                    {
                        Error = true;
                    } 
                    else 
                    {
                        if (this.locProp.Id == cons.CUSTQ_MIN)
                            this.mLocSettings[this.nIdSection, index].qMin = num.ToString();
                        else
                            this.mLocSettings[this.nIdSection, index].qMax = num.ToString();
                    }
                    // The shared nRow and nCol fields are set from the stored pair, using 0 and 1
                    // when a value does not convert. This also runs when the new value was
                    // rejected.
                    this.nRow = CadType.CastToInt(mLocSettings[nIdSection, index].qMin, 0);
                    this.nCol = CadType.CastToInt(mLocSettings[nIdSection, index].qMax, 1);
                    listCstOne.Properties[cons.CUSTQ_MIN].InError = false;
                    listCstOne.Properties[cons.CUSTQ_MAX].InError = false;
                    // Both fields are flagged when another placed setting (qMin not 0) has the
                    // same qMin and qMax pair. A duplicate pair is only marked; the value is still
                    // stored.
                    for(num2 = 0; num2 < this.mNumSettings[this.nIdSection]; ++num2)
                    {
                        if (num2 == index) continue;
                        if (CadType.CastToInt(mLocSettings[nIdSection, num2].qMin, 0) == 0) continue;
                        if ((nRow != CadType.CastToInt(mLocSettings[nIdSection, num2].qMin, 0)) || (nCol != CadType.CastToInt(mLocSettings[nIdSection, num2].qMax, 1)))
                            continue;
                        listCstOne.Properties[cons.CUSTQ_MIN].InError = true;
                        listCstOne.Properties[cons.CUSTQ_MAX].InError = true;
                        break;
                    }
                    break;
            }
            if (Error) 
            {
                // Cancelling makes the property editor keep its old value.
                e.Cancel = true;
                if (idMsg > 0)
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(idMsg, false), CommonSet.cstCadDev3,
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
            } 
            else 
            {
                this.isSectorChanged = true;
                this.isCstChanged[this.nIdSection] = true;
                // A type change can alter the button's name, text and image, so the editor is
                // rebuilt for that button.
                if (this.locProp.Id == cons.CUST_Title)
                    this.UpdateItemClick(bo);
            }
        }

        private void BtnCstTitle_Click(object sender, EventArgs e)
        {
            if (!this.isLoad) return;
            // The message id is the section's first page id plus 10. The dialog title shows the
            // selected sector and this id.
            int id = CommonSet.mSectionCst[this.nIdSection].msgIniPage + 10;
            string msg = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, id, string.Empty, true);
            frmSetList frmSetListLoc = new frmSetList();
            frmSetListLoc.Text = this.cntSectors.Items[cntSectors.SelectedIndex].ToString() + " - Msg[" + id.ToString() + "]";
            frmSetListLoc.StartPosition = FormStartPosition.CenterScreen;
            frmSetListLoc.SistemaLista(CommonSet.nIdMessCstaux, id, msg);
            frmSetListLoc.ShowDialog(this);
            try 
            {
                // The dialog is disposed once it is closed. Any exception during disposal is
                // swallowed.
                frmSetListLoc.Dispose();
                frmSetListLoc = null;
            }
            catch
            {
            }
        }

        //  Add a new property after the selected one
        //  First check if the selected is a separator
        //  If so add the new element before the next property or after the last
        //  If the selected is a property the new one is added after (if feasable)
        private void BtnCstAdd_Click(object sender, EventArgs e)
        {
            // index is the table slot for the new setting, num is its page (1 unless changed
            // below), and num3 is scratch.
            int index, num, num3;
            // Nothing is added once the section holds MAX_NUM_CUST settings.
            if (!this.isLoad || (this.mNumSettings[this.nIdSection] == cons.MAX_NUM_CUST)) return;
            ButtonItem bo = (ButtonItem)this.lstSector.Items[this.itemName];
            int i = this.lstSector.Items.IndexOf(this.itemName);
            index = num3 = 0;
            num = 1;
            // Only an item that is neither first nor last in the list is handled here. The first
            // item keeps slot 0 on page 1.
            if((i > 0) && (i < lstSector.Items.Count - 1))
            {
                if (this.itemName[0] != '#') 
                {
                    // When a setting is selected, the new one goes into the next slot on the same
                    // page.
                    index = CadType.CastToInt(bo.Tag.ToString(), 0);
                    num = this.mLocSettings[this.nIdSection, index].nPage;
                    index++;
                } 
                else 
                {
                    // When a separator is selected, the page number comes from its name after the
                    // '#', with 1 passed to CastToInt as the fallback.
                    num = CadType.CastToInt(this.itemName.Substring(1), 1);
                    ButtonItem bo2 = (ButtonItem)this.lstSector.Items[i + 1];
                    if (bo2.Name[0] != '#') 
                    {
                        // If the next item is a setting, the new one takes that setting's slot and
                        // pushes it down by one.
                        index = CadType.CastToInt(bo2.Tag.ToString(), 0);
                    } 
                    else 
                    {
                        // If two separators are adjacent, the code scans upward for the nearest
                        // setting and uses the slot after it. If none is found, it uses slot 0.
                        index = 0;
                        num3 = i - 1;
                        while(num3 >= 0)
                        {
                            bo2 = (ButtonItem)this.lstSector.Items[num3];
                            if (bo2.Name[0] != '#') 
                            {
                                index = CadType.CastToInt(bo2.Tag.ToString(), 0);
                                index++;
                                break;
                            }
                            num3--;
                        }
                    }
                }
            } 
            else if(i == this.lstSector.Items.Count - 1)
            {
                // When the last item is selected, the new setting is appended at the end of the
                // table on page 10.
                num = 10;
                index = this.mNumSettings[this.nIdSection];
            }
            if (num == 10) 
            {
                // Page 10 takes no more than MAX_LIST_LIST settings and refuses the same five
                // types as the type validation.
                if (this.numInTable == cons.MAX_LIST_LIST) return;
                CommonSet.TIPO_CUSTSET tcs = (CommonSet.TIPO_CUSTSET)(short)(cntCstTipo.SelectedIndex + 1);
                switch (tcs) 
                {
                    case CommonSet.TIPO_CUSTSET.SETTIPO_HEADER:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
                        return;
                }
            }
            // Rows from index to the end move up one place to free the slot. Example: with a count
            // of 5 and an index of 2, rows 4→5, 3→4 and 2→3.
            if (index < this.mNumSettings[this.nIdSection]) 
            {
                num3 = this.mNumSettings[this.nIdSection];
                while (num3 > index)
                {
                    this.mLocSettings[this.nIdSection, num3] = this.mLocSettings[this.nIdSection, num3 - 1];
                    num3--;
                }
            }
            if (num == 10) 
            {
                this.numInTable++;
            }
            // The freed slot still holds a copy of the row that moved, so it is reset before it is
            // filled.
            this.mLocSettings[this.nIdSection, index].Initialize();
            this.mLocSettings[this.nIdSection, index].nPage = (byte)num;
            this.mLocSettings[this.nIdSection, index].nTipo = (CommonSet.TIPO_CUSTSET)(short)(cntCstTipo.SelectedIndex + 1);
            if (this.mLocSettings[this.nIdSection, index].nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) 
            {
                this.mLocSettings[this.nIdSection, index].stName = "Set#" + index.ToString("000");
            }
            if (mLocSettings[nIdSection, index].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) 
            {
                // A header is named '#' plus the next nidHeader value, so it is handled like a
                // separator.
                bo = new ButtonItem("#H" + this.nidHeader.ToString(), CommonSet.cstHeaderIni);
                bo.ImageIndex = this.imgSector.Images.IndexOfKey(CommonSet.nameHdrContr);
                nidHeader++;
            } 
            else 
            {
                bo = new ButtonItem(mLocSettings[nIdSection, index].stName, mLocSettings[nIdSection, index].stName);
                bo.ImageIndex = this.imgSector.Images.IndexOfKey(CommonSet.nameContrX);
            }
            bo.ButtonStyle = eButtonStyle.ImageAndText;
            bo.OptionGroup = "ListaCustom";
            bo.Tag = index.ToString();
            // The list is disabled while items are inserted and renumbered, and enabled again at
            // the end.
            this.lstSector.Enabled = false;
            // The new button goes right after the selected item. From here on, i is its position.
            this.lstSector.Items.Insert(i += 1, bo);
            this.mNumSettings[this.nIdSection]++;
            num3 = 0;
            // Every other setting button whose Tag is at or above the new slot is raised by one to
            // match the shifted table. With an insert at slot 3, Tags 3 and 4 become 4 and 5.
            while (num3 < this.lstSector.Items.Count)
            {
                if (num3 != i) 
                {
                    bo = (ButtonItem)this.lstSector.Items[num3];
                    if (bo.Name[0] != '#') 
                    {
                        num = CadType.CastToInt(bo.Tag.ToString(), 0);
                        if (num >= index) 
                        {
                            num++;
                            bo.Tag = num.ToString();
                        }
                    }
                }
                num3++;
            }
            ((ButtonItem)this.lstSector.Items[i]).Checked = true;
            this.lstSector.Enabled = true;
            this.isSectorChanged = true;
            this.isCstChanged[this.nIdSection] = true;
            this.UpdateItemClick((ButtonItem)this.lstSector.Items[i]);
        }

        /// <summary>
        /// Removes the selected setting, closes the gap in the table and renumbers the buttons.
        /// Separators cannot be deleted.
        /// </summary>
        private void BtnCstDel_Click(object sender, EventArgs e)
        {
            if (!this.isLoad || this.mNumSettings[this.nIdSection] == 0) return;
            int index;
            ButtonItem bo = (ButtonItem)this.lstSector.Items[this.itemName];
            if (this.itemName[0] == '#') return;
            int i = this.lstSector.Items.IndexOf(this.itemName);
            index = CadType.CastToInt(bo.Tag.ToString(), 0);
            // The page-10 counter must drop when a setting on that page is deleted.
            if (mLocSettings[nIdSection, index].nPage == 10)
            {
                numInTable--;
            }
            int num2 = 0;
            // Each following row is copied down one place, overwriting the deleted one. The old
            // last row is left in place but falls outside the new count.
            for (num2 = index + 1; num2 < this.mNumSettings[this.nIdSection]; ++num2)
            {
                this.mLocSettings[this.nIdSection, num2 - 1] = this.mLocSettings[this.nIdSection, num2];
            }
            this.lstSector.Enabled = false;
            this.mNumSettings[this.nIdSection]--;
            this.lstSector.Items.RemoveAt(i);
            // Tags above the deleted slot drop by one, so a Tag of 4 becomes 3 after slot 2 is
            // deleted.
            for (num2 = 0; num2 < this.lstSector.Items.Count; ++num2)
            {
                bo = (ButtonItem)this.lstSector.Items[num2];
                if (bo.Name[0] != '#')
                {
                    int num = CadType.CastToInt(bo.Tag.ToString(), 0);
                    if (num > index)
                    {
                        num--;
                        bo.Tag = num.ToString();
                    }
                }
            }
            // If the removed button was the last item, the new last item is selected instead.
            if (i == this.lstSector.Items.Count)
            {
                ((ButtonItem)this.lstSector.Items[i -= 1]).Checked = true;
            }
            else
            {
                ((ButtonItem)this.lstSector.Items[i]).Checked = true;
            }
            this.lstSector.Enabled = true;
            this.isSectorChanged = true;
            this.isCstChanged[this.nIdSection] = true;
            this.UpdateItemClick((ButtonItem)this.lstSector.Items[i]);
        }

        //  Up a property - Invert with the previous one if possible
        private void BtnCstUp_Click(object sender, EventArgs e)
        {
            // Moves the selected setting one place up. Positions 0 and 1 cannot move; a separator
            // cannot move either.
            if (!this.isLoad || this.mNumSettings[this.nIdSection] == 0) return;
            ButtonItem bo = (ButtonItem)this.lstSector.Items[this.itemName];
            if (this.itemName[0] == '#') return;
            if (this.lstSector.Items.IndexOf(this.itemName) <= 1) return;
            int i = this.lstSector.Items.IndexOf(this.itemName);
            ButtonItem bo2 = (ButtonItem)this.lstSector.Items[i - 1];
            bool Adct = (bo2.Name[0] == '#');
            int num = CadType.CastToInt(bo.Tag.ToString(), 0);
            int num2 = CadType.CastToInt(bo2.Tag.ToString(), 0);
            // When the item above is a setting, the two table rows swap places.
            if (!Adct)
            {
                CommonSet.SETCUST_SET set;
                set = new CommonSet.SETCUST_SET();
                set = this.mLocSettings[this.nIdSection, num2];
                this.mLocSettings[this.nIdSection, num2] = this.mLocSettings[this.nIdSection, num];
                this.mLocSettings[this.nIdSection, num] = set;
            }
            else
            {
                // When the item above is a separator, the table is left as it is and the setting
                // moves to the previous page. Leaving page 10 lowers numInTable.
                if (this.mLocSettings[this.nIdSection, num].nPage == 10)
                {
                    this.numInTable--;
                }
                mLocSettings[nIdSection, num].nPage--;
            }
            this.lstSector.Enabled = false;
            // The two buttons then swap their visible fields, so the selected content appears at
            // position i - 1.
            string strName = bo.Name;
            string strText = bo.Text;
            int num3 = bo.ImageIndex;
            bool flag2 = bo.FontBold;
            bo.Name = bo2.Name;
            bo.Text = bo2.Text;
            bo.FontBold = bo2.FontBold;
            bo.ImageIndex = bo2.ImageIndex;
            // After a row swap, each button's Tag points to the slot that now holds its content.
            // After a page change, the separator gets an empty Tag and the setting keeps its slot.
            bo.Tag = !Adct ? num.ToString() : String.Empty;
            bo2.Name = strName;
            bo2.Text = strText;
            bo2.FontBold = flag2;
            bo2.ImageIndex = num3;
            bo2.Tag = !Adct ? num2.ToString() : num.ToString();
            ((ButtonItem)this.lstSector.Items[i -= 1]).Checked = true;
            // The editor is refreshed for the button at the new position.
            this.UpdateItemClick((ButtonItem)this.lstSector.Items[i]);
            this.lstSector.Enabled = true;
            this.isSectorChanged = true;
            this.isCstChanged[this.nIdSection] = true;
        }

        //  Down a property - Invert with the next one if possible
        private void BtnCstDown_Click(object sender, EventArgs e)
        {
            // Moves the selected setting one place down, mirroring BtnCstUp_Click. The last item
            // cannot move.
            if (!this.isLoad || this.mNumSettings[this.nIdSection] == 0) return;
            ButtonItem bo = (ButtonItem)this.lstSector.Items[this.itemName];
            if (this.itemName[0] == '#') return;
            if (this.lstSector.Items.IndexOf(this.itemName) == this.lstSector.Items.Count - 1) return;
            int i = this.lstSector.Items.IndexOf(this.itemName);
            ButtonItem bo2 = (ButtonItem)this.lstSector.Items[i + 1];
            bool Adct = (bo2.Name[0] == '#');
            int num = CadType.CastToInt(bo.Tag.ToString(), 0);
            int num2 = CadType.CastToInt(bo2.Tag.ToString(), 0);
            // Crossing a separator from page 9 moves the setting into page 10. That is refused
            // when the page is full or the type is not allowed there; otherwise numInTable is
            // raised.
            if (Adct && mLocSettings[nIdSection, num].nPage == 9)
            {
                if (this.numInTable == cons.MAX_LIST_LIST)
                {
                    return;
                }
                CommonSet.TIPO_CUSTSET tp = this.mLocSettings[this.nIdSection, num].nTipo;
                switch (tp)
                {
                    case CommonSet.TIPO_CUSTSET.SETTIPO_HEADER:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
                    case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
                        return;
                }
                numInTable++;
            }
            // When the item below is a setting, the two table rows swap places.
            if (!Adct)
            {
                CommonSet.SETCUST_SET set;
                set = new CommonSet.SETCUST_SET();
                set = this.mLocSettings[this.nIdSection, num2];
                this.mLocSettings[this.nIdSection, num2] = this.mLocSettings[this.nIdSection, num];
                this.mLocSettings[this.nIdSection, num] = set;
            }
            else
            {
                // When the item below is a separator, the setting moves to the next page and its
                // slot stays the same.
                mLocSettings[nIdSection, num].nPage++;
            }
            this.lstSector.Enabled = false;
            string strName = bo.Name;
            string strText = bo.Text;
            bool flag2 = bo.FontBold;
            int num3 = bo.ImageIndex;
            bo.Name = bo2.Name;
            bo.Text = bo2.Text;
            bo.FontBold = bo2.FontBold;
            bo.ImageIndex = bo2.ImageIndex;
            // After a row swap, each Tag is set to the slot holding its content. After a page
            // change, the separator's Tag is cleared.
            bo.Tag = !Adct ? num.ToString() : String.Empty;
            bo2.Name = strName;
            bo2.Text = strText;
            bo2.FontBold = flag2;
            bo2.ImageIndex = num3;
            bo2.Tag = !Adct ? num2.ToString() : num.ToString();
            ((ButtonItem)this.lstSector.Items[i += 1]).Checked = true;
            this.UpdateItemClick((ButtonItem)this.lstSector.Items[i]);
            this.lstSector.Enabled = true;
            this.isSectorChanged = true;
            this.isCstChanged[this.nIdSection] = true;
        }

        /// <summary>
        /// After the user confirms message 1729, this assigns a qMin and qMax pair to every
        /// non-header setting.
        /// </summary>
        private void BtnCstIniMx_Click(object sender, EventArgs e)
        {
            if (!this.isLoad || this.mNumSettings[this.nIdSection] == 0) return;
            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1729, false), CommonSet.cstCadDev3,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No) return;
            int num = 0;
            // numArray holds one running position per page, for pages 1 to 10, and each starts at
            // 1.
            int[] numArray = new int[10];
            for(num = 0; num < 10; num++)
            {
                numArray[num] = 1;
            }
            for (num = 0; num < this.mNumSettings[this.nIdSection]; ++num)
            {
                if (this.mLocSettings[this.nIdSection, num].nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_HEADER)
                {
                    // The shared nRow field is used as scratch here and keeps the page of the last
                    // setting processed.
                    this.nRow = this.mLocSettings[this.nIdSection, num].nPage;
                    if ((this.nRow >= 1) && (this.nRow <= 10))
                    {
                        this.mLocSettings[this.nIdSection, num].qMin = this.nRow.ToString();
                        // qMin gets the page and qMax gets the next position on that page.
                        // Settings on pages 1, 1 and 2 get (1,1), (1,2) and (2,1).
                        this.mLocSettings[this.nIdSection, num].qMax = numArray[this.nRow - 1].ToString();
                        numArray[this.nRow - 1]++;
                    }
                    else
                    {
                        // A page outside 1 to 10 gets qMin "0" and qMax "20". A qMin of 0 is
                        // skipped by the duplicate check in ListCstOne_Changed.
                        this.mLocSettings[this.nIdSection, num].qMin = "0";
                        this.mLocSettings[this.nIdSection, num].qMax = "20";
                    }
                }
            }
            this.isSectorChanged = true;
            this.isCstChanged[this.nIdSection] = true;
            // The editor is refreshed for the current item so it shows the new values.
            int i = this.lstSector.Items.IndexOf(this.itemName);
            this.UpdateItemClick((ButtonItem)this.lstSector.Items[i]);
        }
    }
}
