using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.Drawing;
using System;
using RalneVo.ClsSquare;
using RalneVo.CadEditControl.v2;
namespace RalneVo.TaltaNo
{
    partial class ctrlNesting
    {
        internal void Initialize(bool bAppLoad)
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.TabStop = false;
            mEnableEdit = false;
            int i;
            if (bAppLoad)
            {
                this.tabNestP.Text = CommonSet.LeggiMessaggio(this.tabNestP.Text, true);
                this.tabNestS.Text = CommonSet.LeggiMessaggio(this.tabNestS.Text, true);
                this.tabNestC.Text = CommonSet.LeggiMessaggio(this.tabNestC.Text, true);
                for (i = 0; i < this.dataPrg.ColumnCount; i++)
                {
                    if (this.dataPrg.Columns[i].HeaderText == "_") this.dataPrg.Columns[i].HeaderText = string.Empty;
                    else this.dataPrg.Columns[i].HeaderText = CommonSet.LeggiMessaggio(this.dataPrg.Columns[i].HeaderText, false);
                    this.dataPrg.Columns[i].ToolTipText = CommonSet.LeggiMessaggio(this.dataPrg.Columns[i].ToolTipText, false);
                }
                for (i = 0; i < this.dataSheet.ColumnCount; i++)
                {
                    if (this.dataSheet.Columns[i].HeaderText == "_") this.dataSheet.Columns[i].HeaderText = string.Empty;
                    else this.dataSheet.Columns[i].HeaderText = CommonSet.LeggiMessaggio(this.dataSheet.Columns[i].HeaderText, false);
                    this.dataSheet.Columns[i].ToolTipText = CommonSet.LeggiMessaggio(this.dataSheet.Columns[i].ToolTipText, false);
                }
                CommonSet.ApplyMessagesToRibbon(this.locMenu, true);
            }
            this.propParam.Clear();
            this.dataPrg.RowCount = 0;
            this.dataSheet.RowCount = 0;
            this.tipNesting = CommonSet.GetActiveTypeNest(true, true);
            if (!CommonSet.IsActiveNesting(true)) return;
            this.tabSheet.SelectedTabIndex = 0;
            AdapteDisplay(bAppLoad);
            int nums = 0;
            for (i = 0; i < 4; i++)
            {
                if ((CommonSet.bNest_PieceGeo & (byte)Math.Pow(2, i)) == 0) continue;
                nums++;
            }
            this.PSEL.Visible = (nums > 1);
            ((DataGridViewComboBoxColumn)this.dataPrg.Columns["PTYP"]).Items.Clear();
            this.PTYP.Visible = (CommonSet.mNestNumPanels > 0);
            for (i = 0; i <= CommonSet.mNestNumPanels; i++)
            {
                ((DataGridViewComboBoxColumn)this.dataPrg.Columns["PTYP"]).Items.Add(CommonSet.mNestPanels[i, 0]);
            }
            this.PL.MinValue = 0.0;
            this.PL.MaxValue = 10000.0;
            this.PH.MinValue = 0.0;
            this.PH.MaxValue = 10000.0;
            this.PS.MinValue = 0.0;
            this.PS.MaxValue = 10000.0;
            this.PR.Visible = (CommonSet.bNest_EditRnn && CommonSet.IsMaskTypeRow(false, true, true, false, false));
            this.PN.MinValue = 0;
            this.PN.MaxValue = 999;
            this.PP.MinValue = 0;
            this.PP.MaxValue = 999;
            this.PPR.Visible = CommonSet.bNest_Order;
            this.PPR.MinValue = 0;
            this.PPR.MaxValue = 100;
            this.PRGB.Visible = CommonSet.bNest_Color;
            this.PE.Visible = (CommonSet.nNest_Exclusion.IsSetting(true, true, true) && CommonSet.IsMaskTypeRow(false, true, true, false, false));
            this.PF.Visible = CommonSet.IsMaskTypeRow(false, true, true, false, false);
            this.PA.Visible = (this.tipNesting != ClassSquare.TYPE_NEST.NEST_TSHAPE);
            this.PANY.Visible = (this.tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE);
            this.PANY.Items.Clear();
            string[] SsTmp = CommonSet.LeggiMessaggio(1961, false).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (SsTmp.Length < 3) SsTmp = CommonSet.ResourceMessaggio("1961;!;|!;4|!;175|!;176").Split('|');
            for (i = 0; i < 3; ) this.PANY.Items.Add(SsTmp[i++]);
            this.PM.Visible = CommonSet.IsMaskTypeRow(false, true, true, true, true);
            this.PCUT.Visible = CommonSet.IsMaskTypeRow(false, true, false, false, false);
            this.PHOLE.Visible = (this.tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE);
            this.PCL.Visible = (this.tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE);
            this.PGR.Visible = (this.tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE);
            this.lstEdges.BorderStyle = BorderStyle.None;
            this.lstEdges.Items.Clear();
            this.PET.Visible = CommonSet.bNest_Edge;
            this.PEB.Visible = CommonSet.bNest_Edge;
            this.PEL.Visible = CommonSet.bNest_Edge;
            this.PER.Visible = CommonSet.bNest_Edge;
            this.PET.ButtonDropDown.Enabled = this.PET.ButtonDropDown.Visible = (CommonSet.bNest_Edge && CommonSet.mNestNumEdges > 0);
            this.PEB.ButtonDropDown.Enabled = this.PEB.ButtonDropDown.Visible = (CommonSet.bNest_Edge && CommonSet.mNestNumEdges > 0);
            this.PEL.ButtonDropDown.Enabled = this.PEL.ButtonDropDown.Visible = (CommonSet.bNest_Edge && CommonSet.mNestNumEdges > 0);
            this.PER.ButtonDropDown.Enabled = this.PER.ButtonDropDown.Visible = (CommonSet.bNest_Edge && CommonSet.mNestNumEdges > 0);
            if (CommonSet.bNest_Edge && CommonSet.mNestNumEdges > 0)
            {
                for (i = 0; i < CommonSet.mNestNumEdges; ) this.lstEdges.Items.Add(CommonSet.mNestEdges[i++]);
                this.PET.DropDownControl = this.lstEdges;
                this.PEB.DropDownControl = this.lstEdges;
                this.PEL.DropDownControl = this.lstEdges;
                this.PER.DropDownControl = this.lstEdges;
            }
            this.PREFN.Visible = (CommonSet.bNest_ItemsCst > 0);
            ((DataGridViewComboBoxColumn)this.dataSheet.Columns["STYP"]).Items.Clear();
            this.STYP.Visible = (CommonSet.mNestNumPanels > 0);
            for (i = 0; i <= CommonSet.mNestNumPanels; i++)
            {
                ((DataGridViewComboBoxColumn)this.dataSheet.Columns["STYP"]).Items.Add(CommonSet.mNestPanels[i, 0]);
            }
            this.SNAME.ReadOnly = !CommonSet.bNest_SheetName;
            this.SL.MinValue = 0.0;
            this.SL.MaxValue = 10000.0;
            this.SH.MinValue = 0.0;
            this.SH.MaxValue = 10000.0;
            this.SS.MinValue = 0.0;
            this.SS.MaxValue = 10000.0;
            this.SN.MinValue = 0;
            this.SN.MaxValue = 100;
            this.SPR.Visible = CommonSet.bNest_OrderSheet;
            this.SPR.MinValue = 0;
            this.SPR.MaxValue = 100;
            this.SRGB.Visible = CommonSet.bNest_Color;
            string[] SsTag = new string[]{"1426", "1046", "1300"};
            this.PG.Items.Clear();
            for (i = 0; i < 3; ) ((DataGridViewComboBoxColumn)dataPrg.Columns["PG"]).Items.Add(SsTag[i++]);
            this.SG.Items.Clear();
            for (i = 0; i < 3; ) ((DataGridViewComboBoxColumn)dataSheet.Columns["SG"]).Items.Add(SsTag[i++]);
            this.propParam.BeginUpdate();
            this.propParam.UnicodeString = true;
            this.propParam.ShowToolBar = false;
            this.propParam.ShowHelp = false;
            this.propParam.DecimalNumber = (int)Math.Max(CommonSet.mDecMM, CommonSet.mDecINCH);
            this.propParam.DecimalSeparator = (CommonSet.mCharSep == '.') ? RalneVo.CadEditControl.v2.DecimalSeparator.Point : RalneVo.CadEditControl.v2.DecimalSeparator.Comma;
            RalneVo.CadEditControl.v2.Property propTmp;
            propTmp = propParam.CreateProperty(20, CommonSet.LeggiMessaggio(1914, false), RalneVo.CadEditControl.v2.Mask.Text);
            propTmp.AllowSpace = true;
            propTmp.MaxLenght = 255;
            propTmp = propParam.CreateProperty(21, CommonSet.LeggiMessaggio(1919, false), RalneVo.CadEditControl.v2.Mask.Text);
            propTmp.AllowSpace = true;
            propTmp.MaxLenght = 255;
            propTmp.EmptyLine = true;
            propTmp = propParam.CreateProperty(1, CommonSet.LeggiMessaggio(324, false), RalneVo.CadEditControl.v2.Mask.Text, RalneVo.CadEditControl.v2.MaskEditor.ComboListEdit);
            propTmp.ListItems = new string[] { "x0 < x1 > x3 / y0 y1 y2 y3", "x0 x1 x2 x3 / y0 < y1 > y3" };
            propTmp = propParam.CreateProperty(100, CommonSet.LeggiMessaggio(486, false), RalneVo.CadEditControl.v2.Mask.Number);
            propTmp.Enabled = false;
            RalneVo.CadEditControl.v2.Category categoryTmp = propParam.CreateCategory(50, CommonSet.LeggiMessaggio(1473, false));
            categoryTmp.Expanded = false;
            Property prop_a2 = propParam.CreateProperty(categoryTmp, 2, CommonSet.LeggiMessaggio(1852, false), RalneVo.CadEditControl.v2.Mask.Number);
            prop_a2.MaxLenght = 20;
            prop_a2.MinValue = -1.0;
            prop_a2.MaxValue = 1000.0;
            prop_a2.ValidateRange = false;
            Property prop_a3 = propParam.CreateProperty(categoryTmp, 3, CommonSet.LeggiMessaggio(1474, false), RalneVo.CadEditControl.v2.Mask.Number);
            prop_a3.MaxLenght = 20;
            prop_a3.MinValue = 0.0;
            prop_a3.MaxValue = 1000.0;
            prop_a3.ValidateRange = false;
            Property prop_a4 = propParam.CreateProperty(categoryTmp, 4, CommonSet.LeggiMessaggio(1475, false), RalneVo.CadEditControl.v2.Mask.Number);
            prop_a4.MaxLenght = 20;
            prop_a4.MinValue = 0.0;
            prop_a4.MaxValue = 1000.0;
            prop_a4.ValidateRange = false;
            Property prop_a6 = propParam.CreateProperty(categoryTmp, 6, CommonSet.LeggiMessaggio(1477, false), RalneVo.CadEditControl.v2.Mask.Number);
            prop_a6.MaxLenght = 20;
            prop_a6.MinValue = 0.0;
            prop_a6.MaxValue = 1000.0;
            prop_a6.ValidateRange = false;
            Property prop_a5 = propParam.CreateProperty(categoryTmp, 5, CommonSet.LeggiMessaggio(1476, false), RalneVo.CadEditControl.v2.Mask.Number);
            prop_a5.MaxLenght = 20;
            prop_a5.MinValue = 0.0;
            prop_a5.MaxValue = 1000.0;
            prop_a5.ValidateRange = false;
            Property prop_a7 = propParam.CreateProperty(categoryTmp, 7, CommonSet.LeggiMessaggio(1478, false), RalneVo.CadEditControl.v2.Mask.Number);
            prop_a7.MaxLenght = 20;
            prop_a7.MinValue = 0.0;
            prop_a7.MaxValue = 1000.0;
            prop_a7.ValidateRange = false;
            propParam.CreateCategory(string.Empty);
            propTmp = propParam.CreateProperty(8, CommonSet.LeggiMessaggio(1479, false), RalneVo.CadEditControl.v2.Mask.Text, RalneVo.CadEditControl.v2.MaskEditor.ComboListEdit);
            propTmp.ListItems = new string[] { CommonSet.LeggiMessaggio(971, false), CommonSet.LeggiMessaggio(972, false) };
            propTmp.MaxShowItems = 2;
            propTmp = propParam.CreateProperty(9, CommonSet.LeggiMessaggio(1480, false), RalneVo.CadEditControl.v2.Mask.Text, RalneVo.CadEditControl.v2.MaskEditor.ComboListEdit);
            propTmp.ListItems = new string[] { CommonSet.LeggiMessaggio(1481, false), CommonSet.LeggiMessaggio(1482, false), CommonSet.LeggiMessaggio(1483, false), CommonSet.LeggiMessaggio(1484, false) };
            propTmp.MaxShowItems = 4;
            propTmp = propParam.CreateProperty(10, CommonSet.LeggiMessaggio(1491, false), RalneVo.CadEditControl.v2.Mask.Bool, RalneVo.CadEditControl.v2.MaskEditor.Bool);
            propTmp.Visible = CommonSet.bNest_Order;
            propTmp = propParam.CreateProperty(11, CommonSet.LeggiMessaggio(1492, false), RalneVo.CadEditControl.v2.Mask.Bool, RalneVo.CadEditControl.v2.MaskEditor.Bool);
            propTmp.Visible = CommonSet.bNest_OrderSheet;
            propTmp = propParam.CreateProperty(12, CommonSet.LeggiMessaggio(1493, false), RalneVo.CadEditControl.v2.Mask.Bool, RalneVo.CadEditControl.v2.MaskEditor.Bool);
            propTmp.Visible = (CommonSet.mNestNumPanels > 0);
            propTmp = propParam.CreateProperty(13, CommonSet.LeggiMessaggio(1494, false), RalneVo.CadEditControl.v2.Mask.Bool, RalneVo.CadEditControl.v2.MaskEditor.Bool);
            propTmp.Visible = CommonSet.bNest_Color;
            propTmp = propParam.CreateProperty(14, CommonSet.LeggiMessaggio(1495, false), RalneVo.CadEditControl.v2.Mask.Bool, RalneVo.CadEditControl.v2.MaskEditor.Bool);
            propTmp = propParam.CreateProperty(15, CommonSet.LeggiMessaggio(1877, false), RalneVo.CadEditControl.v2.Mask.Bool, RalneVo.CadEditControl.v2.MaskEditor.Bool);
            propTmp = propParam.CreateProperty(16, CommonSet.LeggiMessaggio(1834, false), RalneVo.CadEditControl.v2.Mask.Bool, RalneVo.CadEditControl.v2.MaskEditor.Bool);
            propTmp.Visible = (tipNesting != ClassSquare.TYPE_NEST.NEST_RCT);
            this.propParam.EndUpdate();
            if (bAppLoad)
            {
                for (i = 0; i < this.barNesting.Items.Count; i++) this.barNesting.Items[i].Tooltip = CommonSet.LeggiMessaggio(this.barNesting.Items[i].Tooltip, false);
                this.btnOpenM.Tooltip += "(F2)";
                this.btnOpenS.Tooltip += "(F2)";
                this.btnShape.Tooltip += ((CommonSet.mKeyHight3 & 1) != 0) ? "(F3 + Stile)" : "(F1)";
                this.btnPath.Tooltip = CommonSet.LeggiMessaggio(this.btnPath.Tooltip, false);
            }
            this.btnPath.Visible = true;
            this.btnError.Visible = false;
            this.btnWarning.Visible = false;
            this.btnRect.Visible = true;
            this.btnOpenM.Visible = CommonSet.IsMaskTypeRow(false, true, false, false, false);
            if (this.btnOpenM.Visible)
            {
                this.btnOpenS.Visible = false;
            }
            else
            {
                this.btnOpenS.Visible = (this.tipNesting != ClassSquare.TYPE_NEST.NEST_RCT && CommonSet.IsMaskTypeRow(false, false, true, false, false));
            }
            this.btnShape.Visible = (this.tipNesting != ClassSquare.TYPE_NEST.NEST_RCT && CommonSet.IsMaskTypeRow(false, false, false, true, false));
            this.btnCsv.Visible = (!string.IsNullOrEmpty(CommonSet.bNest_CSVformat));
            this.btnUpdate.Visible = CommonSet.IsMaskTypeRow(false, true, true, true, false);
            this.btnSingle.Visible = CommonSet.IsMaskTypeRow(false, true, true, true, false);
            this.btnSingle.Checked = bInsertSingle;
            this.btnView.Visible = CommonSet.IsMaskTypeRow(false, true, true, true, false);
            this.btnView.Checked = (this.btnView.Visible && this.bPrgDraw);
            this.btnHelp.Visible = System.IO.File.Exists(CommonSet.sz_LanleRioNtHelp);
            this.barNesting.RecalcLayout();
            ClosePezzo();
        }
        internal void Reset()
        {
            locPreview = false;
            nRowPreview = -1;
        }
        internal void ClosePreview()
        {
            this.DataPrg_CellMouseLeave(null, null);
            nRowPreview = -1;
        }
        internal void ClosePezzo()
        {
            this.DataPrg_CellMouseLeave(null, null);
            nRowPreview = -1;
            mEnableEdit = false;
            mEditModify = false;
            mNestModify = false;
            mSheetModify = false;
            mRowWr = false;
            mParamWr = false;
            bReqUpdate = true;
            this.barNesting.Enabled = false;
            this.dataPrg.Enabled = false;
            this.dataSheet.Enabled = false;
            this.propParam.Enabled = false;
            this.tabSheet.SelectedTabIndex = 0;
            unitProject = 0;
            this.dataPrg.RowCount = 1;
            this.dataSheet.RowCount = 1;
            PrgTableInitRow(0, false);
            SheetTableInitRow(0, false);
            ((Property)this.propParam.Properties[20]).Value = string.Empty;
            ((Property)this.propParam.Properties[21]).Value = string.Empty;
            ((Property)this.propParam.Properties[1]).Value = 0;
            ((Property)this.propParam.Properties[100]).Value = 0.0;
            ((Property)this.propParam.Properties[2]).Value = 0.0;
            ((Property)this.propParam.Properties[3]).Value = 0.0;
            ((Property)this.propParam.Properties[4]).Value = 0.0;
            ((Property)this.propParam.Properties[5]).Value = 0.0;
            ((Property)this.propParam.Properties[6]).Value = 0.0;
            ((Property)this.propParam.Properties[7]).Value = 0.0;
            ((Property)this.propParam.Properties[8]).Value = 0;
            ((Property)this.propParam.Properties[9]).Value = 0;
            ((Property)this.propParam.Properties[10]).Value = false;
            ((Property)this.propParam.Properties[11]).Value = false;
            ((Property)this.propParam.Properties[12]).Value = false;
            ((Property)this.propParam.Properties[13]).Value = false;
            ((Property)this.propParam.Properties[14]).Value = false;
            ((Property)this.propParam.Properties[15]).Enabled = true;
            ((Property)this.propParam.Properties[16]).Enabled = ((Property)this.propParam.Properties[16]).Visible;
            this._numRowPiece = 0;
            this._numPiece = 0;
            this._numPieceUsed = 0;
            this._numPieceAdded = 0;
            this._numRowSheet = 0;
            this._numSheet = 0;
            this._numSheetUsed = 0;
        }
    }
}
