namespace RalneVo.TaltaNo
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadModel.v2;
    using RalneVo.CadPiece.v2;

    public partial class ctrlSector : UserControl
    {
        private void CstTable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.nRowEdit = -1;
            this.nColEdit = -1;
            this.stDataEdit = string.Empty;
            if (this.DesignMode || (CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                return;
            }
            if ((!this.mEnableEdit || !this.mEditModify) || !this.cstTable.Enabled)
            {
                return;
            }
            if (this.tabControl1.SelectedTabIndex != 9)
            {
                return;
            }
            this.StrToolTip = string.Empty;
            this.superTooltipEdit.HideTooltip();
            if ((this.cstTable.RowCount == 0) || (this.cstTable.ColumnCount == 0))
            {
                return;
            }
            if ((this.columnTipo[e.ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_LIST) || (this.columnTipo[e.ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST))
            {
                return;
            }
            this.nRowEdit = e.RowIndex;
            this.nColEdit = e.ColumnIndex;
            this.stDataEdit = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.cstTable[this.nColEdit, this.nRowEdit].Value);
        }

        private void CstTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode || !this.mEnableEdit || (CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                return;
            }
            this.StrToolTip = string.Empty;
            this.superTooltipEdit.HideTooltip();
            if (((this.nColEdit >= 0) && (this.nRowEdit >= 0)) && ((e.ColumnIndex == this.nColEdit) && (e.RowIndex == this.nRowEdit)))
            {
                string testo = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.cstTable[e.ColumnIndex, e.RowIndex].Value);
                this.nRowEdit = -1;
                this.nColEdit = -1;
                if (string.IsNullOrEmpty(testo) && string.IsNullOrEmpty(this.stDataEdit))
                {
                    return;
                }
                if ((!string.IsNullOrEmpty(testo) && !string.IsNullOrEmpty(this.stDataEdit)) && (string.Compare(this.stDataEdit, testo) == 0))
                {
                    return;
                }
            }
            this.nRowEdit = -1;
            this.nColEdit = -1;
            this.stDataEdit = string.Empty;
            if (!this.mEditModify)
            {
                this.OnChangeState(1);
            }
            this.mEditModify = true;
        }

        private void CstTable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (this.DesignMode || (CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                return;
            }
            if (((!this.mEnableEdit) || !this.cstTable.Enabled) || ((this.cstTable.RowCount == 0) || (this.cstTable.ColumnCount == 0)))
            {
                return;
            }
            if ((((this.nColEdit >= 0) && (this.nRowEdit >= 0)) && (e.ColumnIndex == this.nColEdit)) && (e.RowIndex == this.nRowEdit))
            {
                this.cstTable[e.ColumnIndex, e.RowIndex].ErrorText = string.Empty;
                CAD_PIECESECT bSection = this.locSection;
                int toShort = RalneVo.CadGeos.v2.CadType.CastToInt(this.cstTable.Columns[e.ColumnIndex].Tag, 0);
                CommonSet.SETCUST_SET mSet = CommonSet.mSectionCst[this.nIdSection].mListSettings[toShort];
                short nError = 0;
                string sFormat = RalneVo.CadGeos.v2.CadType.CastStFromObj(e.FormattedValue).Trim();
                string name = mSet.stName;
                if (e.RowIndex > 0)
                {
                    name = name + "_" + e.RowIndex;
                }
                CommonSet.mCadPiece.SetCstSector(bSection, name, sFormat, 0, ref nError);
                if (nError > 0)
                {
                    this.cstTable[e.ColumnIndex, e.RowIndex].ErrorText = CommonSet.LeggiMessaggio(0xc82, true);
                }
                if (!this.mEditModify)
                {
                    this.OnChangeState(1);
                }
                this.mEditModify = true;
                this.OnUpdateReport();
            }
        }

        private void CstTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.DesignMode || (CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                return;
            }
            if (((!this.mEnableEdit) || 
                (this.cstTable.RowCount == 0)) || 
                (this.cstTable.ColumnCount == 0))
            {
                return;
            }
            if (this.cstTable.IsCurrentCellDirty)
            {
                this.cstTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void CstTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode || (CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                return;
            }
            if (((!this.mEnableEdit) || 
                (this.cstTable.RowCount == 0)) || 
                (this.cstTable.ColumnCount == 0))
            {
                return;
            }
            string ValoreLocale = string.Empty;
            bool bTestStr = true;
            int nColumn = e.ColumnIndex;
            if (this.columnTipo[nColumn] == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
            {
                ValoreLocale = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.cstTable[e.ColumnIndex, e.RowIndex].Value);
                CommonSet.TestValidString(ref ValoreLocale, true);
            }
            else if (this.columnTipo[nColumn] == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
            {
                ValoreLocale = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.cstTable[e.ColumnIndex, e.RowIndex].Value);
                CommonSet.TestValidString(ref ValoreLocale, false);
            }
            else if (this.columnTipo[nColumn] == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
            {
                ValoreLocale = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.cstTable[e.ColumnIndex, e.RowIndex].Value);
                CommonSet.TestValidString(ref ValoreLocale, CAD_DATASTR.DATASTR_PAR, true, false, false);
            }
            else if (this.columnTipo[nColumn] == CommonSet.TIPO_CUSTSET.SETTIPO_STRING)
            {
                ValoreLocale = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.cstTable[e.ColumnIndex, e.RowIndex].Value);
                CommonSet.TestValidString(ref ValoreLocale, CAD_DATASTR.DATASTR_STRING, true, true, true);
            }
            else
            {
                bTestStr = false;
            }
            if (bTestStr)
            {
                this.mEnableEdit = false;
                this.cstTable[e.ColumnIndex, e.RowIndex].Value = ValoreLocale;
            }
            this.mEnableEdit = true;
        }

        private void CstTable_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.DesignMode || !this.mEnableEdit || (CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                return;
            }
            this.StrToolTip = string.Empty;
            this.superTooltipEdit.HideTooltip();
            DataGridViewCell dataCell = this.cstTable.CurrentCell;
            if ((dataCell.ColumnIndex < 0) || (dataCell.RowIndex < 0))
            {
                return;
            }
            if ((this.columnTipo[dataCell.ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_LIST) || (this.columnTipo[dataCell.ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST))
            {
                return;
            }
            this.nRowEdit = dataCell.RowIndex;
            this.nColEdit = dataCell.ColumnIndex;
            this.stDataEdit = RalneVo.CadGeos.v2.CadType.CastStFromObj(this.cstTable[this.nColEdit, this.nRowEdit].Value);
            try
            {
                TextBox textBox;
                if ((textBox = e.Control as TextBox) != null)
                {
                    if ((textBox.ContextMenuStrip != null) && (textBox.ContextMenuStrip != this.locMenuHelp))
                    {
                        textBox.ContextMenuStrip.Dispose();
                    }
                    if (this.columnTipo[dataCell.ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
                    {
                        textBox.ContextMenuStrip = this.locMenuHelp;
                    }
                    else
                    {
                        textBox.ContextMenuStrip = new ContextMenuStrip();
                        textBox.ContextMenu = null;
                    }
                    textBox.KeyPress -= new KeyPressEventHandler(this.TextBox_KeyPress);
                    textBox.KeyPress += new KeyPressEventHandler(this.TextBox_KeyPress);
                }
            }
            catch (Exception)
            {
            }
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.DesignMode || !this.mEnableEdit || (CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                return;
            }
            int ColumnIndex = this.cstTable.CurrentCell.ColumnIndex;
            TextBox textBox = (TextBox)sender;
            if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
            {
                if (textBox != null)
                {
                    e.KeyChar = CommonSet.TestValidChar(e.KeyChar, true, textBox.Text, textBox.SelectionStart, textBox.SelectionLength);
                }
                else
                {
                    e.KeyChar = CommonSet.TestValidChar(e.KeyChar, true);
                }
            }
            else if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
            {
                if (textBox != null)
                {
                    e.KeyChar = CommonSet.TestValidChar(e.KeyChar, false, textBox.Text, textBox.SelectionStart, textBox.SelectionLength);
                }
                else
                {
                    e.KeyChar = CommonSet.TestValidChar(e.KeyChar, false);
                }
            }
            else if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
            {
                e.KeyChar = CommonSet.TestValidChar(e.KeyChar, CAD_DATASTR.DATASTR_PAR, true, false, false);
            }
            else if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_STRING)
            {
                e.KeyChar = CommonSet.TestValidChar(e.KeyChar, CAD_DATASTR.DATASTR_STRING, true, true, true);
            }
        }

        private void SuperTooltipEdit_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
        {
            if (string.IsNullOrEmpty(this.StrToolTip))
            {
                e.Cancel = true;
            }
            if (CommonSet.LocalStopTime(this.startTime) >= this.superTooltipEdit.TooltipDuration)
            {
                this.StrToolTip = string.Empty;
                e.Cancel = true;
            }
        }

        private void LocMenuHelp_Opening(object sender, CancelEventArgs e)
        {
            if (this.DesignMode || (CommonSet.mCadPiece == null) || !this.mEnableEdit)
            {
                e.Cancel = true;
            }
            else if (this.tabControl1.SelectedTabIndex != 9)
            {
                return;
            }
            else
            {
                int ColumnIndex = this.cstTable.CurrentCell.ColumnIndex;
                if ((!this.cstTable.Enabled || (this.cstTable.CurrentCell == null)) || !this.cstTable.IsCurrentCellInEditMode || (this.cstTable.EditingControl == null))
                {
                    e.Cancel = true;
                }
                else
                {
                    this.StrToolTip = string.Empty;
                    this.superTooltipEdit.HideTooltip();
                    bool bPar = this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_PAR;
                    try
                    {
                        TextBox txt;
                        if ((txt = this.cstTable.EditingControl as TextBox) != null)
                        {
                            bool DataOk = !(!string.IsNullOrEmpty(RalneVo.CadGeos.v2.CadType.CastStFromObj(txt.Text)) && !RalneVo.CadGeos.v2.CadType.IsNumeric(RalneVo.CadGeos.v2.CadType.CastStFromObj(txt.Text), false));
                            CommonSet.CommonEnableWordParam(ref this.locMenuHelp, CAD_PIECEFUNZ.FUNZ_DEFAULT, enEdiVariable.EDIVAR_DEFAULT, bPar, true, DataOk);
                            DataOk = string.IsNullOrEmpty(RalneVo.CadGeos.v2.CadType.CastStFromObj(txt.Text)) ? false : true;
                            if (DataOk && (txt.SelectionLength == 0))
                            {
                                DataOk = false;
                            }
                            this.locMenuHelp.Items["parWordCut"].Visible = DataOk;
                            this.locMenuHelp.Items["parWordCopy"].Visible = DataOk;
                            this.locMenuHelp.Items["parWordPaste"].Visible = CommonSet.IsClipValid(0);
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    catch (Exception)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void LocMenuHelp_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (this.tabControl1.SelectedTabIndex != 9)
            {
                return;
            }
            TextBox txt;
            if ((txt = this.cstTable.EditingControl as TextBox) == null)
            {
                return;
            }
            this.StrToolTip = string.Empty;
            this.superTooltipEdit.HideTooltip();
            int ColumnIndex = this.cstTable.CurrentCell.ColumnIndex;
            CAD_PIECEFUNZ eFunzione = CAD_PIECEFUNZ.FUNZ_FIL;
            Point ptScreen = new Point(this.locMenuHelp.Left, this.locMenuHelp.Top);
            string textEdit = txt.Text;
            int nSelStart = txt.SelectionStart;
            int nSelLength = txt.SelectionLength;
            string name;
            if ((name = e.ClickedItem.Name) == "parWordParC")
            {
                if (CommonSet.CommonParWord(this, eFunzione, textEdit, nSelStart, nSelLength, ref textEdit, ref this.StrToolTip, ptScreen, false))
                {
                    txt.Text = textEdit;
                    if (!string.IsNullOrEmpty(this.StrToolTip))
                    {
                        this.info.BodyText = this.StrToolTip;
                        this.superTooltipEdit.SetSuperTooltip(txt, this.info);
                        this.startTime = CommonSet.LocalStartTime();
                        this.superTooltipEdit.ShowTooltip(txt, ptScreen);
                    }
                }
            }
            else if (name == "parWordVarCad")
            {
                if (CommonSet.CommonParVars(this, eFunzione, enEdiVariable.EDIVAR_DEFAULT, textEdit, nSelStart, nSelLength, ref textEdit, ptScreen, false))
                {
                    txt.Text = textEdit;
                }
            }
            else if (name == "parWordGlobal")
            {
                if (CommonSet.CommonParGlobal(this, textEdit, nSelStart, nSelLength, ref textEdit, ptScreen, false))
                {
                    txt.Text = textEdit;
                }
            }
            else if (name == "parWordTecno")
            {
                if (CommonSet.CommonParTecno(this, textEdit, nSelStart, nSelLength, ref textEdit))
                {
                    txt.Text = textEdit;
                }
            }
            else if (name == "parWordHelp")
            {
                if (!string.IsNullOrEmpty(textEdit) && (nSelStart < textEdit.Length))
                {
                    CommonSet.CommonParWordParam(eFunzione, textEdit, nSelStart, ref this.StrToolTip);
                    if (!string.IsNullOrEmpty(this.StrToolTip))
                    {
                        this.info.BodyText = this.StrToolTip;
                        this.superTooltipEdit.SetSuperTooltip(txt, this.info);
                        this.startTime = CommonSet.LocalStartTime();
                        this.superTooltipEdit.ShowTooltip(txt, ptScreen);
                    }
                }
            }
            else if (name == "parWordParamHelp")
            {
                if (!string.IsNullOrEmpty(textEdit) && (nSelStart < textEdit.Length))
                {
                    CommonSet.CommonParWordHelp(this, eFunzione, textEdit, nSelStart);
                }
            }
            else if (name == "parWordCut")
            {
                txt.Cut();
            }
            else if (name == "parWordCopy")
            {
                txt.Copy();
            }
            else if (name == "parWordPaste")
            {
                if (CommonSet.IsClipValid(0))
                {
                    bool validClip = false;
                    string ClipString = Clipboard.GetText();
                    if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
                    {
                        validClip = CommonSet.TestValidString(ref ClipString, true);
                    }
                    else if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
                    {
                        validClip = CommonSet.TestValidString(ref ClipString, false);
                    }
                    else if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
                    {
                        validClip = CommonSet.TestValidString(ref ClipString, CAD_DATASTR.DATASTR_PAR, true, false, false);
                    }
                    else if (this.columnTipo[ColumnIndex] == CommonSet.TIPO_CUSTSET.SETTIPO_STRING)
                    {
                        validClip = CommonSet.TestValidString(ref ClipString, CAD_DATASTR.DATASTR_STRING, true, true, true);
                    }
                    if (validClip)
                    {
                        txt.Paste();
                    }
                }
            }
        }

        private void LocMenu_Opening(object sender, CancelEventArgs e)
        {
            if ((CommonSet.mCadPiece == null) || !CommonSet.mCadPiece.IsPiece)
            {
                e.Cancel = true;
            }
            else if (CommonSet.mbApprendiQuotaXY)
            {
                e.Cancel = true;
            }
            else if (!this.mEnableEdit && this.bSectorHook)
            {
                e.Cancel = true;
            }
            else
            {
                this.locMenu.Items["subMenuQInf"].Visible = !(this.mEnableEdit || this.bSectorHook);
                this.locMenu.Items["subMenuSaveFile"].Visible = this.mEnableEdit;
                this.locMenu.Items["subMenuSaveFile"].Enabled = this.mEditModify;
                this.locMenu.Items["subMenuOpenFile"].Visible = this.mEnableEdit;
                this.locMenu.Items["subMenuOpenFile"].Enabled = this.mEditModify;
                this.locMenu.Items["tSepMenu2"].Visible = this.mEnableEdit;
                this.locMenu.Items["subMenuImportFile"].Visible = this.mEnableEdit;
                this.locMenu.Items["subMenuImportExpFile"].Visible = this.mEnableEdit && this.bIsDefault;
                this.locMenu.Items["subMenuResetFile"].Visible = this.mEnableEdit && this.bIsDefault;
            }
        }

        private void LocMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (this.mEnableEdit)
            {
                CommonSet.m_barInfoBlocked = false;
                CommonSet.MyFormMain.barInfo.CanAutoHide = true;
            }
        }

        private void LocMenu_Opened(object sender, EventArgs e)
        {
            if (this.mEnableEdit)
            {
                CommonSet.m_barInfoBlocked = true;
                CommonSet.MyFormMain.barInfo.CanAutoHide = false;
            }
        }

        private void LocMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string FullPath = string.Empty;
            string name = e.ClickedItem.Name;
            if (name == "subMenuQInf")
            {
                this.OnChangeInfo();
            }
            else if (name == "subMenuSaveFile")
            {
                if (this.mEditModify)
                {
                    this.UpdatePezzo(false, true, true);
                }
            }
            else if (name == "subMenuOpenFile")
            {
                this.ReadPezzo(false);
            }
            else if (name == "subMenuImportFile")
            {
                this.locMenu.Close();
                if (CommonSet.mAuxPiece != null)
                {
                    FullPath = CommonSet.MyFormMain.ImportPrgDialog(BARINFO_TAB.TAB_SPEC, this, 0, "", "", "");
                    if (!string.IsNullOrEmpty(FullPath))
                    {
                        this.tabControl1.Enabled = false;
                        CommonSet.mCadPiece.ImportCstSector(this.locSection, FullPath);
                        this.AssegnaListe(false, false);
                        this.InitEnabled(-1, "");
                        if (!this.mEditModify)
                        {
                            this.OnChangeState(1);
                        }
                        this.mEditModify = true;
                        this.tabControl1.Enabled = true;
                    }
                }
            }
            else if (name == "subMenuImportExpFile")
            {
                if (this.bIsDefault)
                {
                    this.locMenu.Close();
                    FullPath = CommonSet.mCadPiece.GetModelFile(CAD_PIECETYPE.MODEL_CUST, true);
                    this.tabControl1.Enabled = false;
                    CommonSet.mCadPiece.ImportCstSector(this.locSection, FullPath);
                    this.AssegnaListe(false, false);
                    this.InitEnabled(-1, "");
                    if (!this.mEditModify)
                    {
                        this.OnChangeState(1);
                    }
                    this.mEditModify = true;
                    this.tabControl1.Enabled = true;
                }
            }
            else if (name == "subMenuResetFile")
            {
                if (this.bIsDefault)
                {
                    if (!this.mEditModify || (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(190, false), CommonSet.m_strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, false) == DialogResult.Yes))
                    {
                        this.tabControl1.Enabled = false;
                        this.locMenu.Close();
                        FullPath = CommonSet.mCadPiece.GetModelFile(CAD_PIECETYPE.MODEL_CUST, true);
                        string Title = "CSG";
                        if (this.locSection == CAD_PIECESECT.SECT_EXT500)
                        {
                            Title = "SAT";
                        }
                        else if (this.locSection == CAD_PIECESECT.SECT_EXT1000)
                        {
                            Title = "MAA";
                        }
                        else if (this.locSection == CAD_PIECESECT.SECT_EXT1500)
                        {
                            Title = "MAC";
                        }
                        if (CommonSet.mAuxPiece.FileOpen(FullPath, "#Restore " + Title + " param") == 0)
                        {
                            this.AssegnaListe(true, true);
                        }
                        CommonSet.mAuxPiece.FileClose();
                        this.InitEnabled(-1, "");
                        if (!this.mEditModify)
                        {
                            this.OnChangeState(1);
                        }
                        this.mEditModify = true;
                        this.tabControl1.Enabled = true;
                    }
                }
            }
        }
    }
}
