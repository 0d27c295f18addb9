/*
 * Fills the nesting settings form when it loads by copying shared `CommonSet` values into its
 * checkboxes, grids, tree, numeric fields and two property grids. When the inch setting is on,
 * lengths are converted from millimetres to inches for display. The single Load handler runs top
 * to bottom through the part options, edge names, sheet types, excluded work codes, sort and order
 * options, the cutting property grid, the CSV column layout and the report and label property
 * grid. Each property grid is first built between `BeginUpdate` and `EndUpdate`, and its values
 * are assigned afterwards by property id, so any id set later must have been created earlier under
 * the same condition. The change flags are cleared and `isLoad` is set only after all of this.
 */
using System;
using RalneVo.DxfLibrary;
using RalneVo.CadLibrary;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using RalneVo.ClsSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmSetNesting : System.Windows.Forms.Form
    {
        
        #region "SUBROUTINE"
      /// <summary>
      /// Load handler that reads settings from `CommonSet` into the controls and writes nothing
      /// back to `CommonSet`. Several locals are reused for unrelated values further down, so check
      /// the latest assignment before reading one.
      /// </summary>
      private void frmSetNesting_Load(object sender, EventArgs e)
      {
          int i;
          // `ScanCodes` first holds the number of works to scan and later the 1-based position of
          // the label printer. `prCut` is first the technology loop index, then the 1-based
          // position of the PDF printer, then the DPI list index.
          int ScanCodes = 0;
          int prCut=0;
          // Applies localized texts to the form and to the CSV ribbon menu before the menu item
          // texts are prefixed below. The prefix is therefore added to the translated text.
          CommonSet.ApplyMessagesToForm(this,true,false);  
          CommonSet.ApplyMessagesToRibbon(locMenuCSV,true);

          foreach(ToolStripItem strip in locMenuCSV.Items)
          {
               // Prefixes each menu entry with its name minus the first character, in brackets.
               // For example, an item named `xA` with text `Name` becomes `[A] Name`.
               strip.Text = "[" + strip.Name.Substring(1) + "] " + strip.Text;
          }
          
          CommonSet.ApplySuperTooltip(this, superTooltip1);
          // Appends the text returned by `CommonSet.TextDemoBeta` to the window title.
          this.Text = this.Text +  CommonSet.TextDemoBeta(true);
          // `tipNesting` controls several later branches: when it equals `NEST_RSHAPE`, the
          // part-program and shape options are unchecked and disabled, and shape categories 66 and
          // 67 with properties 50 to 59 are not created.
          tipNesting = CommonSet.GetActiveTypeNest(true,false);
          // Display factor for lengths. It is 1 in millimetre mode and 1/25.4 in inch mode, so a
          // stored 25.4 mm shows as 1.00. Lengths are multiplied by it and areas by its square.
          convFatt = CommonSet.mSettingInch == 0 ? 1 : 0.03937007874015748;
          // `mTitle` is the length unit label, `[mm]` or `[inch]`, used in tooltips and property
          // descriptions. It is reused as the printer list in the report section.
          string mTitle = "[" + (CommonSet.mSettingInch == 0 ? "mm" : "inch") + "]";
          // Feed unit label. Metric mode gives `mm/min` when `mFeedMM` is positive and `m/min`
          // otherwise. Inch mode, meaning `mSettingInch` greater than 0, gives `inch/min` when
          // `mFeedINCH` is positive and `ft/min` when it is 0. Any other combination keeps
          // `m/min`.
          string stFeed = "m/min";
          if (CommonSet.mSettingInch == 0 && CommonSet.mFeedMM > 0)
          {
                stFeed = "mm/min";
          }
          else if(CommonSet.mSettingInch > 0 && CommonSet.mFeedINCH == 0)
          {
                stFeed = "ft/min";
          }
          else if(CommonSet.mSettingInch > 0 && CommonSet.mFeedINCH > 0)
          {
                stFeed = "inch/min";
          }
      
          // `mTed` captures the feed unit now, because `stFeed` is overwritten with each work's
          // `FormatoAscii` in the work-code loop below.
          string mTed = "[" + stFeed + "]";
          // Scratch string, used for each work's localized name in the work-code loop and later
          // for message 130.
          string mMarfi = "";
         
          lblMaxTime.Text += " [s]";
          lblAngleAny.Text += " [°]";
          // Sets the overrun field's tooltip to its allowed range in display units. In millimetres
          // it reads `0.10...10.00 [mm]`. In inches, 0.1 × 0.03937 rounds to 0.00 and 10 × 0.03937
          // to 0.39, giving `0.00...0.39 [inch]`.
          superTooltip1.SetSuperTooltip(cntOverrun, new DevComponents.DotNetBar.SuperTooltipInfo("", "", ((0.1*convFatt).ToString("0.00") + "..." + (10*convFatt).ToString("0.00") + " " + mTitle), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
          CommonSet.ApplySuperTooltip(this, superTooltip1);
          
          // parametri
          cntPRG.Checked = CommonSet.IsMaskTypeRow(false,true,false,false,false);
          // The `cntRCT` option is always shown checked and cannot be changed from this form.
          cntRCT.Checked = true;
          cntRCT.Enabled = false;
          // `PRGS` and `SHAPE` are checked only when the nesting type is not `NEST_RSHAPE` and the
          // mask from `CommonSet.IsMaskTypeRow` allows them. For `NEST_RSHAPE` they are also
          // disabled, so they stay off.
          cntPRGS.Checked = tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE && CommonSet.IsMaskTypeRow(false,false,true,false,false);
          cntSHAPE.Checked = tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE && CommonSet.IsMaskTypeRow(false,false,false,true,false);
          cntPRGS.Enabled = tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE;
          cntSHAPE.Enabled = tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE;
          cntPLxH.Checked = CommonSet.bNest_EditLH;
          cntPS.Checked = CommonSet.bNest_EditS; 
          cntPRnn.Checked = CommonSet.bNest_EditRnn; 
          cntPOrder.Checked = CommonSet.bNest_Order;
          cntRname.Checked = CommonSet.bNest_EditName;
          cntPEdge.Checked = CommonSet.bNest_Edge;
          cntPinfo.Value = CommonSet.bNest_ItemsCst;
          // `locNumEdges` is the count of edge names in use. The grid always has 50 rows, so
          // `CommonSet.mNestEdges` must hold at least 50 entries.
          locNumEdges = CommonSet.mNestNumEdges;
          ((DataGridViewTextBoxColumn)dataEdge.Columns[0]).MaxInputLength = 25;
          dataEdge.RowCount = 50;
          for (i = 0; i < 50; i++)
          {
                dataEdge[0, i].Value = CommonSet.mNestEdges[i];
                if (i >= locNumEdges)
                {
                    // Rows at index `locNumEdges` and above are hidden. With `locNumEdges` = 3,
                    // rows 0 to 2 show and rows 3 to 49 are kept but hidden.
                    dataEdge.Rows[i].Visible = false;
                }
          }
          // sheet
          cntSname.Checked = CommonSet.bNest_SheetName;
          cntSOrder.Checked = CommonSet.bNest_OrderSheet;
          cntSColor.Checked = CommonSet.bNest_Color;
          // `locNumPanels` is the number of sheet types after the fixed row 0. It also limits the
          // add and delete buttons at the end of the handler.
          locNumPanels =  CommonSet.mNestNumPanels;

          // 51 rows, indexed 0 to 50 and labelled with their index, read from the first two
          // columns of `CommonSet.mNestPanels`. That array must have at least 51 rows.
          dataSType.RowCount = 51;
          for (i = 0; i <= 50; i++)
          {
                dataSType.Rows[i].HeaderCell.Value = i.ToString();
                dataSType[0, i].Value = CommonSet.mNestPanels[i, 0];
                dataSType[1, i].Value = CommonSet.mNestPanels[i, 1];

                // Uses `>` rather than `>=` because row 0 is always present. With `locNumPanels` =
                // 3, rows 0 to 3 (four rows) show and rows 4 to 50 are hidden.
                if (i > locNumPanels)
                {
                    dataSType.Rows[i].Visible = false;
                }
          }
          // Row 0 cannot be edited, unlike the sheet types added after it.
          dataSType.Rows[0].ReadOnly = true;
          lstCodes.Nodes.Clear();
          // `BeginUpdate` and `EndUpdate` bracket the node additions so the tree is not redrawn
          // for each work.
          lstCodes.BeginUpdate();
          lstCodes.CheckBoxes = true;
          loc_Wescluded = string.Empty;
          // Wraps the stored exclusion list in commas so the search below matches whole codes
          // only. With `stCodes` = `3,12` the string is `,3,12,`. Code 1 looks for `,1,` and is
          // not matched, although a plain `1` would be found inside `12`.
          string exPc = "," + CommonSet.nNest_Exclusion.stCodes + ",";
          ScanCodes = (int)CommonSet.mCadWorks.CountWorks;
          // Works are fetched by 1-based index from 1 to `CountWorks` inclusive. Each fetched work
          // is stored in `CommonSet.mCadWork`, so after the loop that field holds the last work
          // fetched.
          for (i=1;i <= ScanCodes; i++)
          {
                CommonSet.mCadWork = CommonSet.mCadWorks.GetWork(Convert.ToInt16(i));
                // Only works passing `CommonSet.SistemaNesting_Wvalidate` get a node. The others
                // can never be marked as excluded on this form.
                if (CommonSet.SistemaNesting_Wvalidate())
                {
                    // Here `stFeed` is reused to hold the work's `FormatoAscii`, which is shown in
                    // brackets before the localized work name.
                    stFeed = CommonSet.mCadWork.FormatoAscii;
                    mMarfi = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione,0), CommonSet.mCadWork.NomeLavorazione, false);
                    TreeNode newNode = new TreeNode();
                    // The node tag keeps the work code as a string, and its checkbox starts ticked
                    // when the code is in the stored exclusion list.
                    newNode.Tag =  CommonSet.mCadWork.Codice.ToString();
                    newNode.Text =  "[" + stFeed + "] " + mMarfi;
                    lstCodes.Nodes.Add(newNode);
                    if (exPc.IndexOf("," + CommonSet.mCadWork.Codice.ToString() + ",") >= 0)
                    {
                        newNode.Checked = true;
                    }
                }
          }
          lstCodes.EndUpdate();
          txtCode_opz2.Value = CommonSet.nNest_Exclusion.stProps;
          CommonSet.AssegnaCombo(cntSort,4);
          // The sort combo is filled with `CommonSet.AssegnaCombo` first, then selected by the
          // stored sort value cast to an index. That value must be within the number of items the
          // combo received.
          cntSort.SelectedIndex = (int)CommonSet.bNest_Sort;
          cntExtShape.Checked = CommonSet.mNest_ShapeRectALL;
          // The stored overrun is in millimetres and is scaled for display. A stored 2 shows as
          // 0.08 in inch mode.
          cntOverrun.Value = CommonSet.mNest_secureOverrun*convFatt;
          cntSolArea.Checked = CommonSet.bNest_MaxArea;
          cntSolXY.Checked = CommonSet.bNest_MaxArrange;
          cntSolPerc.Value = CommonSet.mNest_MaxScrapIn;
          cntMaxTime.Value = CommonSet.mNext_MaxTimeCompute;
          cntMinSheet.Value = CommonSet.mNest_MinInSheet;
          cntAngleAny.Value = CommonSet.mNext_AnyAngle;
          cntAutoPairs.Value = CommonSet.mNest_AutoAreaPair;
          cntMinPairs.Value = CommonSet.mNest_MinAreaPair;
          cntProfileOverrun.Checked = CommonSet.mNest_TSoverrun;
          
          // The sheet folder option is always checked and locked.
          cntSheetFolder.Checked = true;
          cntSheetFolder.Enabled = false;
          cntSheetOptimize.Checked = CommonSet.bNest_TcnOptimize;
          // The export option is shown only when `mEnHighCad` is set and at least one entry in
          // `CommonSet.mArrExport` has `tipo` equal to 1. Its checked state is loaded either way.
          cntSheetExport.Visible = CommonSet.mEnHighCad && Array.FindIndex(CommonSet.mArrExport, u => u.tipo == 1) >= 0;
          cntSheetExport.Checked = CommonSet.bNest_TcnExport;
          cntToolProto.Checked = CommonSet.mToolNest_UseProto;
          CommonSet.AssegnaCombo(cntOrder,5);
          // As with the sort combo, the order combo is filled first and then selected by the
          // stored order type.
          cntOrder.SelectedIndex = (int)CommonSet.bNest_OrderType;
          cntOrderSingle.Checked = CommonSet.bNest_OrderSingle;
          cntOrderType.Checked = CommonSet.bNest_OrderWorkType;
          cntOrderTools.Checked = CommonSet.bNest_OrderTools;
          
          #region "PROPERTIES PRG"
          // The cutting property grid is cleared and rebuilt on every load. Properties and
          // categories are created with numeric ids, and those ids are used later to assign values
          // and expand categories.
          propCut.Clear();
          propCut.ShowToolBar = false;
          propCut.ShowHelp = true;
          propCut.ShowColNode = true;
          propCut.ShowColError = true;
          
          propCut.BeginUpdate();
          RalneVo.CadEditControl.v2.Category cat1 = null;
          RalneVo.CadEditControl.v2.Property prop = null;

          // `stLavCut` first holds message 133, a template in which the placeholder 0 is replaced
          // by the maximum Z overrun. It is later reused for the title of category 61.
          string stLavCut = CommonSet.LeggiMessaggio(133,false);
          // Property 1 is the technology dropdown. Its list is filled only if the loop below finds
          // at least one usable technology.
          prop = propCut.CreateProperty(1, CommonSet.LeggiMessaggio(1442,false) + ": ", RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditDropDown);
          locNumTecno= 0;
          stAllTecno = string.Empty;
          locItemTecno = 0;
          locSmallTecno = 0;
          locShapeTecno = 0;
          // Collects the global technologies that are enabled, have a positive code and pass
          // `CommonSet.IsValidWork`. Their names are joined with trailing commas and counted.
          // `locItemTecno`, `locSmallTecno` and `locShapeTecno` receive the 1-based position of
          // the name matching each stored setting, ignoring case, or stay 0 when nothing matches.
          // If names repeat, the last match wins.
          for (prCut = 0;prCut <  CadPezzo.MaxTecGlobal;prCut++)
          {         
                if (CommonSet.mCopSetupGlobal[prCut].bEnable > 0 && CommonSet.mCopSetupGlobal[prCut].nCode > 0 && CommonSet.IsValidWork(CommonSet.mCopSetupGlobal[prCut].nCode,true) )
                {
                    stAllTecno = stAllTecno + CommonSet.mCopSetupGlobal[prCut].stName + ",";
                    locNumTecno++;
                    if (!string.IsNullOrEmpty(CommonSet.mNest_TecnoName) && string.Compare(CommonSet.mCopSetupGlobal[prCut].stName,CommonSet.mNest_TecnoName,true) == 0)
                    {
                        // For example, if global technologies A (disabled), B and C (enabled)
                        // exist and `mNest_TecnoName` is `c`, then `stAllTecno` is `B,C,`,
                        // `locNumTecno` is 2 and `locItemTecno` is 2.
                        locItemTecno = locNumTecno;
                    }
                    if (!string.IsNullOrEmpty(CommonSet.mNest_CutSmallName) && string.Compare(CommonSet.mCopSetupGlobal[prCut].stName,CommonSet.mNest_CutSmallName,true) == 0)
                    {
                        locSmallTecno = locNumTecno;
                    }
                     if (!string.IsNullOrEmpty(CommonSet.mNest_ShapeTecnoName) && string.Compare(CommonSet.mCopSetupGlobal[prCut].stName,CommonSet.mNest_ShapeTecnoName,true) == 0)
                    {
                        locShapeTecno = locNumTecno;
                    }
                }
          }
          // With no usable technology the dropdown is disabled and gets no list, so the 0 assigned
          // to it later selects nothing from the names.
          if (locNumTecno == 0)
          {
                prop.Enabled = false;
          }
          else
          {
                // The names are placed after `CommonSet.emptyTabCENTER`, so position 0 comes
                // before the first name and the 1-based positions from the loop line up with the
                // names.
                prop.ListItems = CommonSet.emptyTabCENTER + stAllTecno;
          }
          prop.EmptyLine = true;
          prop = propCut.CreateProperty(2, CommonSet.LeggiMessaggio(1854,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          // The Z overrun range scales with the unit. The maximum is 5 in millimetres, or 5 ×
          // 0.03937 ≈ 0.20 in inches, and that same value is written into the description.
          prop.MaxValue = 5*convFatt;
          prop.Description = CommonSet.ReplaceMultMessaggio(stLavCut,"0",(5*convFatt).ToString("0.00")) + " " + mTitle;
          prop = propCut.CreateProperty(13, CommonSet.LeggiMessaggio(468,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          // The feed limit of 50 is not multiplied by `convFatt`. Feed values are converted by
          // `CommonSet.ConvertiFeed` instead, and the description shows the feed unit label.
          prop.MaxValue = 50;
          prop.Description = mTed;
          prop = propCut.CreateProperty(19, CommonSet.LeggiMessaggio(333,false), RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditColor);
          prop.MaxShowItems = 10;
              
          // Category 60 groups properties 40 to 46, which are the small-part precut settings. It
          // shares the technology list with property 1.
          cat1 = propCut.CreateCategory(60, CommonSet.LeggiMessaggio(1970,false));
          
          propCut.CreateProperty(cat1,40, CommonSet.LeggiMessaggio(1236,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1, 41, CommonSet.LeggiMessaggio(1442,false) + ": ", RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditDropDown);
          if (locNumTecno == 0)
          {
              prop.Enabled = false;
          }
          else
          {
              prop.ListItems = CommonSet.emptyTabCENTER + stAllTecno;
              
          }
          prop = propCut.CreateProperty(cat1, 42, CommonSet.LeggiMessaggio(1971,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 0;
          prop.ValidateRange = false;
          // This value is an area, so its unit is the length unit followed by
          // `CommonSet.quadrChar`. Its value is later scaled by `convFatt` squared, so 1000 mm²
          // displays as about 1.55 in².
          prop.Description = mTitle + CommonSet.quadrChar.ToString();
          prop = propCut.CreateProperty(cat1, 43, CommonSet.LeggiMessaggio(1972,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 0;
          prop.ValidateRange = false;
          prop.Description = mTitle;
          prop = propCut.CreateProperty(cat1, 44, CommonSet.LeggiMessaggio(444,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 10*convFatt;
          prop.ValidateRange = false;
          prop.Description = mTitle;
          prop.EmptyLine = true;
          prop = propCut.CreateProperty(cat1,45, CommonSet.LeggiMessaggio(2029,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1,46, CommonSet.LeggiMessaggio(2022,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          
          
          // The title of category 61 defaults to message 1850. When `mCopCUTRECT` is positive, it
          // becomes the localized name of that work instead.
          stLavCut = CommonSet.LeggiMessaggio(1850,false);
          if (CommonSet.mCopCUTRECT > 0)
          {
              // The title on the next line is read from `CommonSet.mCadWork`, so it is taken from
              // whatever work that field holds after this call.
              CommonSet.IsValidWork(CommonSet.mCopCUTRECT,false);
              stLavCut = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione,0), CommonSet.mCadWork.NomeLavorazione, false);           
          }
          cat1 = propCut.CreateCategory(61, stLavCut);
          
          propCut.CreateProperty(cat1,6, CommonSet.LeggiMessaggio(462,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          propCut.CreateProperty(cat1,7, CommonSet.LeggiMessaggio(1929,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1,8, CommonSet.LeggiMessaggio(419,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 10*convFatt;
          prop.ValidateRange = false;
          prop.Description = mTitle;
          
          // Category 62 holds properties 10 to 16. The initial expanded state of this category and
          // of category 61 is set further down.
          cat1 = propCut.CreateCategory(62, CommonSet.LeggiMessaggio(1855,false));
          propCut.CreateProperty(cat1,10, CommonSet.LeggiMessaggio(1236,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1,11, CommonSet.LeggiMessaggio(1930,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 100000*convFatt;
          prop.Description = mTitle;
          // `stTex1` is message 134, a template whose first placeholder is replaced by a
          // recommended value in display units. For example, 1 × `convFatt` shows 1.00 in
          // millimetres or 0.04 in inches.
          string stTex1 = CommonSet.LeggiMessaggio(134,false);
          prop = propCut.CreateProperty(cat1,12, CommonSet.LeggiMessaggio(475,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          // The minimum of this range is also scaled: 1 mm in metric mode, about 0.04 in inch
          // mode. The maximum is 100 mm or about 3.94 in.
          prop.MinValue = 1*convFatt;
          prop.MaxValue = 100*convFatt;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(1*convFatt).ToString("0.00"),"") + " " + mTitle;
          prop = propCut.CreateProperty(cat1,14, CommonSet.LeggiMessaggio(469,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 50;
          prop.Description = mTed;
          prop.EmptyLine = true;
          propCut.CreateProperty(cat1,15, CommonSet.LeggiMessaggio(2018,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1,16, CommonSet.LeggiMessaggio(1700,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          // Range of 10 to 100 mm, or about 0.39 to 3.94 in.
          prop.MinValue = 10*convFatt;
          prop.MaxValue = 100*convFatt;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(10*convFatt).ToString("0.00"),"") + " " + mTitle;
            
          cat1 = propCut.CreateCategory(63, CommonSet.LeggiMessaggio(696,false));
          propCut.CreateProperty(cat1,3, CommonSet.LeggiMessaggio(1236,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1,4, CommonSet.LeggiMessaggio(1856,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 100*convFatt;
          prop.ValidateRange = false;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(1*convFatt).ToString("0.00"),"") + " " + mTitle;
         
          // Category 64 groups properties 21 to 27. It is expanded at load only when
          // `bNest_CutAtt` is set.
          cat1 = propCut.CreateCategory(64, CommonSet.LeggiMessaggio(675,false));
          propCut.CreateProperty(cat1,21, CommonSet.LeggiMessaggio(1236,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1,22, CommonSet.LeggiMessaggio(442,false), RalneVo.CadEditControl.v2.Mask.EditInteger, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          // `mMarfi` is reused here for message 130. Its placeholders are filled with the fixed
          // texts 4 and 3 for the description of property 22.
          mMarfi = CommonSet.LeggiMessaggio(130,false);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 50;
          prop.ValidateRange = false;
          prop.Description = CommonSet.ReplaceMultMessaggio(mMarfi,"4","3");
          prop = propCut.CreateProperty(cat1, 23, CommonSet.LeggiMessaggio(1404,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 100*convFatt;
          prop.ValidateRange = false;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(30*convFatt).ToString("0.00"),"") + " " + mTitle;
          prop = propCut.CreateProperty(cat1, 24, CommonSet.LeggiMessaggio(443,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 50*convFatt;
          prop.ValidateRange = false;
          prop.Description = mTitle;
          prop = propCut.CreateProperty(cat1, 25, CommonSet.LeggiMessaggio(444,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 10*convFatt;
          prop.ValidateRange = false;
          prop.Description = mTitle;
          prop = propCut.CreateProperty(cat1,26, CommonSet.LeggiMessaggio(441,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop.Description = CommonSet.LeggiMessaggio(1098,false);
          propCut.CreateProperty(cat1,27, CommonSet.LeggiMessaggio(1971,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          
          // Category 65 holds the scrap colour (property 20) and scrap sizes 31 to 36. Property 20
          // has a lower id than 30 but is still created in this category.
          cat1 = propCut.CreateCategory(65, CommonSet.LeggiMessaggio(1857,false));
          propCut.CreateProperty(cat1,30, CommonSet.LeggiMessaggio(1236,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propCut.CreateProperty(cat1,20, CommonSet.LeggiMessaggio(333,false), RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditColor);
          prop.MaxShowItems = 10;
          prop = propCut.CreateProperty(cat1,31, CommonSet.LeggiMessaggio(1854,false) + ": ", RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 0;
          prop.Description = mTitle;
                    
          propCut.CreateProperty(cat1,32, CommonSet.LeggiMessaggio(1879,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          // `stTex1` is read again from message 134 before the scrap size descriptions. It holds
          // the same text as before.
          stTex1 = CommonSet.LeggiMessaggio(134,false);
          prop = propCut.CreateProperty(cat1,33, CommonSet.LeggiMessaggio(1858,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 0;
          prop.ValidateRange = false;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(30*convFatt).ToString("0.00"),"") + " " + mTitle;
          prop = propCut.CreateProperty(cat1,34, CommonSet.LeggiMessaggio(1859,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 0;
          prop.ValidateRange = false;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(50*convFatt).ToString("0.00"),"") + " " + mTitle;         
          prop = propCut.CreateProperty(cat1,35, CommonSet.LeggiMessaggio(1860,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 0;
          prop.ValidateRange = false;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(30*convFatt).ToString("0.00"),"") + " " + mTitle;
          prop = propCut.CreateProperty(cat1,36, CommonSet.LeggiMessaggio(1861,false), RalneVo.CadEditControl.v2.Mask.EditLabel, RalneVo.CadEditControl.v2.MaskEditor.EditNumeric);
          prop.MaxLenght = 20;
          prop.MinValue = 0;
          prop.MaxValue = 0;
          prop.ValidateRange = false;
          prop.Description = CommonSet.ReplaceMultMessaggio(stTex1,(50*convFatt).ToString("0.00"),"") + " " + mTitle;
          
          // Categories 66 and 67 and properties 50 to 59 are created only outside `NEST_RSHAPE`.
          // Later code that sets their values or expands them is guarded by the same test because
          // they exist only when created here.
          if (tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE)
          {
                cat1 = propCut.CreateCategory(66, CommonSet.LeggiMessaggio(1966,false));
                propCut.CreateProperty(cat1,50, CommonSet.LeggiMessaggio(1970,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
                propCut.CreateProperty(cat1,51, CommonSet.LeggiMessaggio(675,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
                propCut.CreateProperty(cat1,52, CommonSet.LeggiMessaggio(1971,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
                cat1 = propCut.CreateCategory(67, CommonSet.LeggiMessaggio(1965,false));
                prop = propCut.CreateProperty(cat1, 55, CommonSet.LeggiMessaggio(1442,false) + ": ", RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditDropDown);
                if (locNumTecno == 0)
                {
                    prop.Enabled = false;
                }
                else
                {
                    prop.ListItems = CommonSet.emptyTabCENTER + stAllTecno;
                    
                }
                propCut.CreateProperty(cat1, 56, CommonSet.LeggiMessaggio(702,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
                propCut.CreateProperty(cat1,57, CommonSet.LeggiMessaggio(1970,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
                propCut.CreateProperty(cat1,58, CommonSet.LeggiMessaggio(675,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
                propCut.CreateProperty(cat1,59, CommonSet.LeggiMessaggio(1971,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          }
          
          // Ends the bulk build. Values are assigned after this through the `Properties` indexer,
          // using the ids given to `CreateProperty`.
          propCut.EndUpdate();
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[1]).Value = locItemTecno;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[2]).Value = CommonSet.mNest_CutZover*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[13]).Value = CommonSet.ConvertiFeed(CommonSet.mNest_CutFeed, 0, CommonSet.mSettingInch);
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[6]).Value = CommonSet.mNest_CutRot;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[7]).Value = CommonSet.mNest_CutP0;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[8]).Value = CommonSet.mNest_CutRad*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[19]).Value = CommonSet.mNest_ClrCut;
          // The colour property's background is set to the same colour as its value, so the chosen
          // colour is visible in the grid.
          propCut.Properties[19].BackColor = CommonSet.mNest_ClrCut;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[40]).Value = CommonSet.bNest_PrecutSmall && CommonSet.mCopCUTRECT > 0 ? true : false;
          // Precut of small parts needs a positive `mCopCUTRECT`. When it is 0, the value above
          // has already been forced to false and the property is disabled.
          if (CommonSet.mCopCUTRECT == 0)
          {
                ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[40]).Enabled = false;
          }
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[41]).Value = locSmallTecno;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[42]).Value = CommonSet.mNest_SmallArea*(convFatt*convFatt);
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[43]).Value = CommonSet.mNest_SmallDim*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[44]).Value = CommonSet.mNest_SmallZeta*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[45]).Value = CommonSet.bNest_PrecutSmallAll;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[46]).Value = CommonSet.bNest_CutSmallBefore;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[10]).Value = CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0 ? true: false;
          // When `mCopCUTRECT` is 0, property 10 was forced to true above and is locked here, so
          // the user cannot turn it off.
          if (CommonSet.mCopCUTRECT == 0)
          {
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[10]).Enabled = false;
          }
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[11]).Value = CommonSet.mNest_CutXYmaxAir*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[12]).Value = CommonSet.mNest_CutZair*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[14]).Value = CommonSet.ConvertiFeed(CommonSet.mNest_CutFeedAir, 0, CommonSet.mSettingInch);
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[15]).Value = CommonSet.bNest_CutInZeta;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[16]).Value = CommonSet.mNest_CutInZetaXY*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[3]).Value = CommonSet.bNest_CutMultiZ;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[4]).Value = CommonSet.mNest_CutZmax*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[21]).Value = CommonSet.bNest_CutAtt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[22]).Value = CommonSet.mNest_AttItems;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[23]).Value = CommonSet.mNest_AttDist*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[24]).Value = CommonSet.mNest_AttLL*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[25]).Value = CommonSet.mNest_AttZeta*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[26]).Value = CommonSet.bNest_AttTool;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[27]).Value = CommonSet.mNest_CutAttSmall;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[30]).Value = CommonSet.bNest_Scrap;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[20]).Value = CommonSet.mNest_ClrScrap;
          propCut.Properties[20].BackColor = CommonSet.mNest_ClrScrap;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[31]).Value = CommonSet.mNest_ScrapZeta*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[32]).Value = CommonSet.bNest_ScrapOut;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[33]).Value = CommonSet.mNest_ScrapMinL*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[34]).Value = CommonSet.mNest_ScrapMaxL*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[35]).Value = CommonSet.mNest_ScrapMinH*convFatt;
          ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[36]).Value = CommonSet.mNest_ScrapMaxH*convFatt;
          // Same `NEST_RSHAPE` test as the one used to create properties 50 to 59, which are set
          // only when they exist.
          if (tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE)
          {
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[50]).Value = CommonSet.bNest_ShapePrgMultiZ;
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[51]).Value = CommonSet.bNest_ShapePrgAtt;
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[52]).Value = CommonSet.mNest_ShapePrgSmall;
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[55]).Value = locShapeTecno;
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[56]).Value = CommonSet.bNest_ShapeCrf;
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[57]).Value = CommonSet.bNest_ShapeMultiZ;
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[58]).Value = CommonSet.bNest_ShapeAtt;
              ((RalneVo.CadEditControl.v2.CadEditBox)propCut.Properties[59]).Value = CommonSet.mNest_ShapeSmall;
          }
          
          // Category 60 opens only when small-part precut is on and possible.
          propCut.Categories[60].Expanded = CommonSet.bNest_PrecutSmall && CommonSet.mCopCUTRECT >0 ? true : false;
          ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[60]).NodeImage = new Bitmap(imgList.Images["400"]);
          // Categories 61 and 62 are opposites, so exactly one of them opens. 62 opens when
          // `bNest_CutOptimize` is set or `mCopCUTRECT` is 0, and 61 opens otherwise.
          propCut.Categories[61].Expanded = (CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0 ? false : true);
          ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[61]).NodeImage = new Bitmap(imgList.Images["304"]);
          propCut.Categories[62].Expanded = (CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0 ? true : false);
          ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[62]).NodeImage = new Bitmap(imgList.Images["455"]);
          propCut.Categories[63].Expanded = CommonSet.bNest_CutMultiZ;
          ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[63]).NodeImage = new Bitmap(imgList.Images["850"]);
          propCut.Categories[64].Expanded = CommonSet.bNest_CutAtt;
          ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[64]).NodeImage = new Bitmap(imgList.Images["473"]);
          propCut.Categories[65].Expanded = CommonSet.bNest_Scrap;
          ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[65]).NodeImage = new Bitmap(imgList.Images["289"]);
          if (tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE)
          {
                propCut.Categories[66].Expanded = false;
                ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[66]).NodeImage = new Bitmap(imgList.Images["753"]);
                propCut.Categories[67].Expanded = false;
                ((RalneVo.CadEditControl.v2.PropertyItem)propCut.Categories[67]).NodeImage = new Bitmap(imgList.Images["314"]);
          }
          #endregion
          
          #region "CSV"
        
          // The CSV grid gets one narrow, unsortable column per character of `stAlfa`, with that
          // character as the header and input limited to 3 characters.
          dataPcsv.ColumnCount = 0;
          for (i =0; i < stAlfa.Length; i++)
          {
                dataPcsv.Columns.Add(new DataGridViewTextBoxColumn());
          }
          for (i =0; i < stAlfa.Length; i++)
          {
                dataPcsv.Columns[i].HeaderText = stAlfa[i].ToString();
                ((DataGridViewTextBoxColumn)dataPcsv.Columns[i]).MaxInputLength =  3;
                dataPcsv.Columns[i].MinimumWidth = 10;
                dataPcsv.Columns[i].Width = 20;
                dataPcsv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
          }   
          // A single row holds the field code for each column.
          dataPcsv.RowCount = 1;
          string[] arrCard;
          // Commas are turned into semicolons so that either separator works. For example, `a,
          // B;c` becomes `a; B;c`, splits into `a`, ` B` and `c`, and is stored as `a`, `b` and
          // `c` after trimming and lowercasing.
          string stF = (!string.IsNullOrEmpty(CommonSet.bNest_CSVformat) ? CommonSet.bNest_CSVformat.Replace(',',';') : null);
          // An empty or null format yields no array, and the row is left blank.
          arrCard = (!string.IsNullOrEmpty(stF) ? stF.Split(';') : null);
          if (arrCard != null)
          {
              i = 0;
              foreach (string stF1 in arrCard)
              {
                    // An empty entry, as between the two separators in `a;;b`, leaves its column
                    // as an empty string.
                    dataPcsv[i,0].Value = (string.IsNullOrEmpty(stF1) ? "" : stF1.Trim().ToLowerInvariant());
                    i ++;
                    // Fields beyond the number of columns are dropped.
                    if (i == dataPcsv.ColumnCount)
                    {
                        break;
                    }
              }
          }
          #endregion
          
          #region "PROPERTIES REPORT"
          // `ScanCodes`, `prCut` and `mTitle` are reused here. `mTitle` becomes a comma-joined
          // list of installed printers, and the two counters become 1-based positions in that
          // list.
          ScanCodes = 0;
          prCut = 0;
          mTitle="";
          for(i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
          {
              mTitle = mTitle + PrinterSettings.InstalledPrinters[i] + ",";
              // Printer names are compared ignoring case. With printers P1 and P2 and a stored
              // label printer `p2`, `ScanCodes` is 2. A name that is not installed leaves 0.
              if (string.Compare(PrinterSettings.InstalledPrinters[i],CommonSet.bNest_Label.namePrinter,StringComparison.InvariantCultureIgnoreCase) == 0)
              {
                  ScanCodes= i+1;
              }
              if (string.Compare(PrinterSettings.InstalledPrinters[i],CommonSet.mNest_PdfPrinter,StringComparison.InvariantCultureIgnoreCase) == 0)
              {
                  prCut = i+1;
              }
          }
          // `bEnFlip` decides whether the FLIP properties 4 and 5 are created. The value
          // assignment below is guarded by the same flag.
          bEnFlip = CommonSet.IsActiveNestingFlip(false, true, true);
          
          // The report grid is rebuilt the same way as the cutting grid, but with help and the
          // error column hidden.
          propReport.Clear();
          propReport.ShowToolBar = false;
          propReport.ShowHelp = false;
          propReport.ShowColNode = true;
          propReport.ShowColError = false;
          
          propReport.BeginUpdate();
          cat1 = propReport.CreateCategory(50, CommonSet.LeggiMessaggio(825,false));
          prop = propReport.CreateProperty(cat1,1, CommonSet.LeggiMessaggio(1892,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop.EmptyLine = true;
          prop = propReport.CreateProperty(cat1,2, CommonSet.LeggiMessaggio(1472,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propReport.CreateProperty(cat1,3, CommonSet.LeggiMessaggio(2038,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop.EmptyLine = true;
          if (bEnFlip)
          {
                prop = propReport.CreateProperty(cat1,4, "FLIP", RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
                prop = propReport.CreateProperty(cat1,5, CommonSet.LeggiMessaggio(1955,false), RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditDropDown);
                prop.ListItems = CommonSet.LeggiMessaggio(2003,false) + "," + CommonSet.LeggiMessaggio(410,false)  + "," + CommonSet.LeggiMessaggio(411,false);
          }
          cat1 = propReport.CreateCategory(51, CommonSet.LeggiMessaggio(546,false));
          prop = propReport.CreateProperty(cat1,10, CommonSet.LeggiMessaggio(1236,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propReport.CreateProperty(cat1,11, CommonSet.LeggiMessaggio(1851,false) + " (1)" , RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propReport.CreateProperty(cat1,12, CommonSet.LeggiMessaggio(1916,false) + " (2)", RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propReport.CreateProperty(cat1,13, CommonSet.LeggiMessaggio(1973,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          prop = propReport.CreateProperty(cat1,14, CommonSet.LeggiMessaggio(126,false) + " (3)", RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditDropDown);
          // Report printer dropdown. Its value is `prCut`, the 1-based position of the stored PDF
          // printer, or 0 when that printer is not installed.
          prop.ListItems = CommonSet.emptyTabCENTER + mTitle;
          // The label category and properties 20 to 29 exist only when `mCopLABEL` is positive.
          // Their values and the category's image and expanded state are set under the same test.
          if (CommonSet.mCopLABEL > 0)
          {
               cat1 = propReport.CreateCategory(52, CommonSet.LeggiMessaggio(1450,false));
               prop = propReport.CreateProperty(cat1,20, CommonSet.LeggiMessaggio(1236,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
               prop.EmptyLine = true;
               propReport.CreateProperty(cat1,27, CommonSet.LeggiMessaggio(2015,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
               prop = propReport.CreateProperty(cat1,28, "DPI", RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditDropDown);
               // The DPI choices are fixed. The stored DPI is turned into an index into this list
               // further down.
               prop.ListItems = "203 [DPI],300 [DPI],406 [DPI],600 [DPI]";
               prop = propReport.CreateProperty(cat1,21, CommonSet.LeggiMessaggio(1868,false), RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditFile);
               ((RalneVo.CadEditControl.v2.CadEditBox)prop).ReadOnly = true;
               ((RalneVo.CadEditControl.v2.CadEditBox)prop).ShowCancel = true;
               prop = propReport.CreateProperty(cat1,22, CommonSet.LeggiMessaggio(1869,false), RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditFile);
               ((RalneVo.CadEditControl.v2.CadEditBox)prop).ReadOnly = true;
               ((RalneVo.CadEditControl.v2.CadEditBox)prop).ShowCancel = true;
               prop = propReport.CreateProperty(cat1,23, CommonSet.LeggiMessaggio(1870,false), RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditFile);
               ((RalneVo.CadEditControl.v2.CadEditBox)prop).ReadOnly = true;
               prop.EmptyLine = true;
               prop = propReport.CreateProperty(cat1,24, CommonSet.LeggiMessaggio(126,false), RalneVo.CadEditControl.v2.Mask.EditConList, RalneVo.CadEditControl.v2.MaskEditor.EditDropDown);
               prop.ListItems = CommonSet.emptyTabCENTER + mTitle;
               prop = propReport.CreateProperty(cat1,25, CommonSet.LeggiMessaggio(1915,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
               // The minimal-label option is both shown and enabled only when
               // `bNest_Label.bCanOptimize` is set.
               prop.Visible = prop.Enabled= CommonSet.bNest_Label.bCanOptimize;
               propReport.CreateProperty(cat1,29, CommonSet.LeggiMessaggio(2040,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
               propReport.CreateProperty(cat1,26, CommonSet.LeggiMessaggio(1905,false), RalneVo.CadEditControl.v2.Mask.EditText, RalneVo.CadEditControl.v2.MaskEditor.EditReadOnly);
          }
          propReport.EndUpdate();
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[1]).Value = CommonSet.bNest_Step;
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[2]).Value = CommonSet.bNest_SaveWsc;
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[3]).Value =  CommonSet.bNest_WscComplete;
          if (bEnFlip)
          {
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[4]).Value = CommonSet.bNest_Flip;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[5]).Value = CommonSet.bNest_FlipXY;
          }
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[10]).Value = CommonSet.bNest_SaveReport;
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[11]).Value = CommonSet.bNest_IDReport;
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[12]).Value = CommonSet.bNest_NUM_Report;
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[13]).Value = CommonSet.bNest_BmpMaxReport;
          ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[14]).Value = prCut;
          ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Properties[14]).NodeImage = new Bitmap(imgList.Images["123"]);
          if (CommonSet.mCopLABEL > 0)
          {     
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[20]).Value = CommonSet.bNest_Label.bEnable;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[27]).Value =CommonSet.bNest_Label.bFontSizeToFit;
                // Maps the stored DPI to a list index: 203 gives 0, 406 gives 2 and 600 gives 3.
                // Any other value, such as 300 or an unexpected 250, selects index 1, which is 300
                // DPI.
                prCut = 1;
                if (CommonSet.bNest_Label.nDPI == 203)
                {
                    prCut = 0;
                }
                else if (CommonSet.bNest_Label.nDPI == 406)
                {
                    prCut = 2;
                }
                else if (CommonSet.bNest_Label.nDPI == 600)
                {
                    prCut = 3;
                }
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[28]).Value =prCut;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[21]).Value = CommonSet.bNest_Label.stCommand;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[22]).Value = CommonSet.bNest_Label.stLabelImage;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[24]).Value = ScanCodes;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[25]).Value = CommonSet.bNest_Label.bCreateMinimal;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[29]).Value = CommonSet.bNest_Label.bRotateLabelOnExec;
                ((RalneVo.CadEditControl.v2.CadEditBox)propReport.Properties[26]).Value =CommonSet.bNest_Label.bRotate;
                ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Properties[21]).NodeImage = new Bitmap(imgList.Images["173"]);
                ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Properties[22]).NodeImage = new Bitmap(imgList.Images["514"]);
                ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Properties[23]).NodeImage = new Bitmap(imgList.Images["562"]);
                ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Properties[24]).NodeImage = new Bitmap(imgList.Images["123"]);
          }
          ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Categories[50]).NodeImage = new Bitmap(imgList.Images["272"]);
          // The first report category is always open. The report category follows
          // `bNest_SaveReport`, and the label category follows whether labels are enabled.
          propReport.Categories[50].Expanded = true;
          ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Categories[51]).NodeImage = new Bitmap(imgList.Images["198"]);
          propReport.Categories[51].Expanded = CommonSet.bNest_SaveReport;
          if (CommonSet.mCopLABEL > 0)
          {
                ((RalneVo.CadEditControl.v2.PropertyItem)propReport.Categories[52]).NodeImage = new Bitmap(imgList.Images["173"]);
                propReport.Categories[52].Expanded = CommonSet.bNest_Label.bEnable;
          }
          #endregion
          
          // The change flags are cleared only after all controls are filled, so the form starts
          // out as unchanged.
          IsOptionsChanged = false;
          isWizardChanged = false;
          // A sheet type can be added only while there are fewer than 50, and deleted only while
          // there is at least one besides row 0. Both buttons also require `bCanWrite`, as does
          // OK.
          btnTipoAdd.Enabled = bCanWrite && locNumPanels < 50 ? true : false;
          btnTipoDel.Enabled = bCanWrite && locNumPanels > 0 ? true : false;    
          cmdOk.Enabled = bCanWrite;
          // `isLoad` is set only after all values are in place, and the first side-bar panel is
          // opened with a click raised on its first subitem.
          isLoad = true;
          sideBar1.ExpandedPanel = (DevComponents.DotNetBar.SideBarPanelItem)sideBar1.Panels[0];
          sideBar1.ExpandedPanel.SubItems[0].RaiseClick();
     }
      #endregion
    }
}
