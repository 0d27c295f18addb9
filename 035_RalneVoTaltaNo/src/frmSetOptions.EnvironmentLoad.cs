/*
 * Loads the options form's controls from the shared CommonSet settings in one method,
 * ImpostaAmbiente, which runs in a fixed order: plain check boxes, combos and the path tree first;
 * then the listTabs buttons and the 50-row propTabs grid; then the lstPalette list, its
 * locPaletteDB working copy and the propPalette detail grid; and last the tabOle grid of command
 * categories. The tabOle grid is built inside BeginUpdate/EndUpdate and filled inside
 * BegingRefresh/EndRefresh. The checks IsLevelEssential, bChangedIni and IsActiveNesting decide
 * both which tabOle categories are created and which are filled, so the two guards must stay in
 * step. The change flags isTabsChanged, isOneTabChanged, isPaletteChanged and isOleChanged are
 * cleared after their sections load, so the loading itself does not count as an edit.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
    using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPanelDraw.v2;
    using RalneVo.CadDataWork.v2;
    using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmSetOptions : Form
	{
        /// <summary>
        /// Copies the current CommonSet values into every page of the form. The first tab button
        /// and the first palette entry are selected through UpdateTabsClick and UpdateButtonClick,
        /// so those handlers run once during loading. Any later save code has to read the same
        /// property ids that are created here.
        /// </summary>
        private void ImpostaAmbiente()
		{
			int 	nCod;
			int 	nRow;
			string  szAll;
			// szNodes starts empty and collects the palette node names followed by ';'. Later it
			// is reused as the ref buffer for IsWork, which replaces what it held.
			string 	szNodes = string.Empty;
			ButtonItem cBtn;

            // The list choices offered by properties 15 and 56 come from message 309, split at '|'
            // with empty entries dropped. If fewer than three entries remain, the text from
            // ResourceMessaggio(sz45) is split instead, and that split keeps empty entries.
            string[] stData = CommonSet.LeggiMessaggio(309, false).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (stData.Length < 3)
                stData = CommonSet.ResourceMessaggio(sz45).Split(new char[] { '|' });
            // Only the first three entries are trimmed. Whichever source was used, stData is
            // indexed from 0 to 2 here.
            for (nRow = 0; nRow < 3; nRow++)
                stData[nRow] = stData[nRow].Trim();

            CommonSet.AssegnaCombo(cntMachine, 3);
            // The stored mSettingMachine value is cast straight to a combo index. It has to fall
            // within the items AssegnaCombo set up for cntMachine.
            cntMachine.SelectedIndex = (int) CommonSet.mSettingMachine;
            if (CommonSet.IsLevelEssential(true))
            {
                // At the essential level the machine choice is hidden, but its value is still
                // loaded above.
                lblMachine.Visible = false;
                cntMachine.Visible = false;
            }
            // The check box is ticked for any positive mSettingConfig. The combo next to it shows
            // mLevelConfig as an index.
            chkLanlerioAdv.Checked = (CommonSet.mSettingConfig > 0);
            CommonSet.AssegnaCombo(cntLanlerioAdv, 3);
            cntLanlerioAdv.SelectedIndex = (int)CommonSet.mLevelConfig;
            // When CanChangeConfig(true, false) returns false, both the check box and the combo
            // are hidden. Their loaded values stay in place.
            if (!CommonSet.CanChangeConfig(true, false))
            {
                chkLanlerioAdv.Visible = false;
                cntLanlerioAdv.Visible = false;
            }
            // The format combo is always set to index 1 and disabled, so the user cannot change it
            // here.
            CommonSet.AssegnaCombo(cntTcnFormat, 2);
            cntTcnFormat.SelectedIndex = 1;
            cntTcnFormat.Enabled = false;
            cntOptiFormat.Checked = CommonSet.mOptimizeUnicode;
            cntSetInch.Checked = CommonSet.mSettingInch > 0;
            cntDebug.Checked = CommonSet.mDebugEdit;
            cntConfig.Checked = CommonSet.mReadOnlyConfig;
            cntAlone .Checked = CommonSet.mStandAlone;
            // While bChangedIni is set, the stand-alone check box shows its value but cannot be
            // edited.
            cntAlone.Enabled = !CommonSet.bChangedIni;
            cntOffLine.Checked = CommonSet.mHwOffLine;
            // The cntPaths tree is expected to have at least three top nodes, each with one child,
            // and every child text is upper-cased with the invariant culture. Node 1 also needs a
            // second child, used below.
            cntPaths.Nodes[0].Nodes[0].Text = CommonSet.mCadSystem.FullPathIni.ToUpperInvariant();
            cntPaths.Nodes[1].Nodes[0].Text = CommonSet.sz_CadIniBase.ToUpperInvariant();
            // The second child of node 1 shows sz_CadIniFile only when bChangedIni is set.
            // Otherwise that child is removed, so node 1 keeps just the base ini path.
            if (CommonSet.bChangedIni)
                cntPaths.Nodes[1].Nodes[1].Text = CommonSet.sz_CadIniFile.ToUpperInvariant();
            else
                cntPaths.Nodes[1].Nodes[1].Remove();
            // Node 2 shows the directory returned by GetDirProduct.
            cntPaths.Nodes[2].Nodes[0].Text = CommonSet.mCadSystem.GetDirProduct().ToUpperInvariant();
            // The value is loaded even when the control is hidden just below.
            cntAddTypes.Value = CommonSet.mAddFileTypes;
            if (!CommonSet.mEnHighCad)
            {
                // This chained assignment hides both the label and the control when mEnHighCad is
                // false.
                lblAddTypes.Visible =
                cntAddTypes.Visible = false;
            }
            cntSaveLormeBex.Checked = CommonSet.mSaveLormeBex;
            // Several options are stored as numbers and shown as check boxes: any value above 0
            // counts as on.
            cntEditSub.Checked = (CommonSet.mEnEditSub > 0);
            CommonSet.AssegnaCombo(cntEditDim, 3);
            cntEditDim.SelectedIndex = (int)CommonSet.mEnEditDim;
            cntPrgVarj.Checked = CommonSet.mPrgHideJ;
            cntPrgVarr.Checked = CommonSet.mPrgHideR;
            // The snap-side and marker boxes are ticked only when mEnHighCad is set and their own
            // value is positive. They are visible only with mEnHighCad. With mEnHighCad off, a
            // stored value of 1 still shows as unticked.
            cntSnapSide.Checked = (CommonSet.mEnHighCad && CommonSet.mEnSnapSide > 0);
            cntSnapSide.Visible = CommonSet.mEnHighCad;
            cntMarker.Checked = (CommonSet.mEnHighCad && CommonSet.mEnMarker > 0);
            cntMarker.Visible = CommonSet.mEnHighCad;
            cntUndock.Checked = CommonSet.mEnUndockCtrl;
            // At the essential level the undock option is hidden, and the value set just above
            // stays in the control.
            if (CommonSet.IsLevelEssential(true))
                cntUndock.Visible = false;
            cntEditFind.Checked = CommonSet.mEnFindReplace > 0;
            cntEditProps.Checked = CommonSet.mEnEditProps > 0;
            cntEditSet.Checked = CommonSet.mEnEditSet > 0;
            // Outside the essential level, each filter box is loaded from its stored value. The
            // whole filter group is enabled only while mEnFilterSpec is positive. At the essential
            // level the filter controls are hidden instead, and their values are not loaded.
            if (!CommonSet.IsLevelEssential(true))
            {
                cntFilterSpec.Checked = (CommonSet.mEnFilterSpec > 0);
                groupFilter.Enabled = (CommonSet.mEnFilterSpec > 0);
                cntFilterB.Checked = CommonSet.mEnFilterB > 0;
                cntFilterO.Checked = CommonSet.mEnFilterO > 0;
                cntFilterK.Checked = CommonSet.mEnFilterK > 0;
                cntFilterK1.Checked = CommonSet.mEnFilterK1 > 0;
                cntFilterK2.Checked = CommonSet.mEnFilterK2 > 0;
                cntFilterTec.Checked = CommonSet.mEnFilterTec > 0;
            }
            else
            {
                cntFilterSpec.Visible = false;
                groupFilter.Visible = false;
            }
            cntEditDraw.Checked = CommonSet.mEnMenuDraw > 0;
            cntEditPiece.Checked = CommonSet.mEnApplyPiece > 0;
            cntEditBlock.Checked = CommonSet.mEnApplyBlock > 0;
            cntToolAdv.Checked = CommonSet.mEnApplyAdv > 0;
            cntToolMisura.Checked = CommonSet.mEnApplyMisura > 0;
            // Like snap-side and marker, the dimension tool is ticked and shown only when
            // mEnHighCad is set.
            cntToolQuota.Checked = (CommonSet.mEnHighCad && CommonSet.mEnApplyQuota > 0);
            cntToolQuota.Visible = CommonSet.mEnHighCad;
            cntEditGen.Checked = CommonSet.mEnMenuToolGen > 0;
            cntEditPr.Checked = CommonSet.mEnMenuToolPr > 0;
            cntEditBuild.Checked = CommonSet.mEnMenuBuild > 0;
            cntEditPal.Checked = CommonSet.mEnMenuWork > 0;
            cntEditAdded.Checked = CommonSet.mEnMenuAdded > 0;
            cntPalOne.Checked = CommonSet.mEnMenuUnic > 0;
            cntEditGrpr.Checked = CommonSet.mEnMenuViewPr > 0;
            cntEditTools.Checked = CommonSet.mEnMenuTools > 0;

            // listTabs is disabled while its buttons are built. The tab change flags and
            // itemTabsName are reset here so that the selection made below starts from a clean
            // state.
            listTabs.Enabled = false;
            isTabsChanged = false;
            isOneTabChanged = false;
            itemTabsName = string.Empty;
            // Each tab button is named with its own sz constant. Its text joins two messages with
            // sz44 between them, and its Tag holds the CommonSet value that belongs to that tab.
            // All of them share OptionGroup sz48, so in DotNetBar only one of them can be checked
            // at a time.
            cBtn = new ButtonItem(sz27, string.Concat(CommonSet.LeggiMessaggio(516, false), sz44, CommonSet.LeggiMessaggio(600, false)));
            cBtn.Tag = CommonSet.mEdit_barEdit;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz28, string.Concat(CommonSet.LeggiMessaggio(516, false), sz44, CommonSet.LeggiMessaggio(611, false)));
            cBtn.Tag = CommonSet.mEdit_barEditWork;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz29, string.Concat(CommonSet.LeggiMessaggio(355, false), sz44, CommonSet.LeggiMessaggio(800, false)));
            cBtn.Tag = CommonSet.mApplica_barApply;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz30, string.Concat(CommonSet.LeggiMessaggio(355, false), sz44, CommonSet.LeggiMessaggio(950, false)));
            cBtn.Tag = CommonSet.mApplica_barDraw;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz31, string.Concat(CommonSet.LeggiMessaggio(355, false), sz44, CommonSet.LeggiMessaggio(647, false)));
            cBtn.Tag = CommonSet.mApplica_barToolAdv;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz32, string.Concat(CommonSet.LeggiMessaggio(650, false), sz44, CommonSet.LeggiMessaggio(653, false)));
            cBtn.Tag = CommonSet.mTools_barToolGen;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz33, string.Concat(CommonSet.LeggiMessaggio(650, false), sz44, CommonSet.LeggiMessaggio(648, false)));
            cBtn.Tag = CommonSet.mTools_barToolPr;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz34, string.Concat(CommonSet.LeggiMessaggio(650, false), sz44, CommonSet.LeggiMessaggio(649, false)));
            cBtn.Tag = CommonSet.mTools_barToolBuild;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz35, string.Concat(CommonSet.LeggiMessaggio(650, false), sz44, CommonSet.LeggiMessaggio(1843, false)));
            cBtn.Tag = CommonSet.mTools_barToolNest;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz36, string.Concat(CommonSet.LeggiMessaggio(700, false), sz44, CommonSet.LeggiMessaggio(746, false)));
            cBtn.Tag = CommonSet.mView_barZoom;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz37, string.Concat(CommonSet.LeggiMessaggio(700, false), sz44, CommonSet.LeggiMessaggio(713, false)));
            cBtn.Tag = CommonSet.mView_barViste;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz38, string.Concat(CommonSet.LeggiMessaggio(700, false), sz44, CommonSet.LeggiMessaggio(707, false)));
            cBtn.Tag = CommonSet.mView_barViewCst;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz39, string.Concat(CommonSet.LeggiMessaggio(700, false), sz44, CommonSet.LeggiMessaggio(742, false)));
            cBtn.Tag = CommonSet.mView_barViewRf;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz40, string.Concat(CommonSet.LeggiMessaggio(700, false), sz44, CommonSet.LeggiMessaggio(1294, false)));
            cBtn.Tag = CommonSet.mView_barViewGeo;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            // The last three buttons use a single message as their text instead of a joined pair.
            cBtn = new ButtonItem(sz41, CommonSet.LeggiMessaggio(326, false));
            cBtn.Tag = CommonSet.mMenu_CtrlAscii;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz42, CommonSet.LeggiMessaggio(1251, false));
            cBtn.Tag = CommonSet.mMenu_CtrlDraw;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            cBtn = new ButtonItem(sz43, CommonSet.LeggiMessaggio(1432, false));
            cBtn.Tag = CommonSet.mCommand_Silent;
            cBtn.OptionGroup = sz48;
            listTabs.Items.Add(cBtn);
            // Closes the update of listTabs after all 17 buttons are added.
            listTabs.EndUpdate();

            // propTabs gets 50 fixed boolean rows with ids 1 to 50, labelled "riga: 1" to "riga:
            // 50". The toolbar and help pane are hidden.
            propTabs.Clear();
            propTabs.ShowToolBar = false;
            propTabs.ShowHelp = false;
            propTabs.BeginUpdate();
            for (nRow = 1; nRow <= 50; nRow++)
                propTabs.CreateProperty(nRow, String.Concat("riga: ", nRow.ToString()), Mask.Bool, MaskEditor.None);
            propTabs.EndUpdate();
            // The list is enabled again and the first button is checked. Passing it to
            // UpdateTabsClick gives the grid a selected tab from the start.
            listTabs.Enabled = true;
            ((ButtonItem)listTabs.Items[0]).Checked = true;
            UpdateTabsClick((ButtonItem)listTabs.Items[0]);

            // szAll is the DB node string wrapped in ';' on both sides. This lets each name be
            // searched for as the whole token ";name;", so that, for example, "AB" does not match
            // inside ";XAB;".
            picPalette.Visible = false;
            szAll = string.Concat(';', CommonSet.mDBnodes, ';');
            // nBtnPalette counts the entries taken from arrPaletteDB.
            nBtnPalette = 0;
            lstPalette.BeginUpdate();
            lstPalette.Items.Clear();
            // arrPaletteDB is scanned for at most 30 entries. The scan stops at the first empty
            // stNode, so entries after a gap are never shown.
            for (nRow = 0; nRow < 30; nRow++)
            {
                if (string.IsNullOrEmpty(CommonSet.arrPaletteDB[nRow].stNode))
                    break;
                nBtnPalette++;
                szNodes = string.Concat(szNodes, CommonSet.arrPaletteDB[nRow].stNode, ';');
                cBtn = new ButtonItem(CommonSet.arrPaletteDB[nRow].stNode,
                                    CommonSet.arrPaletteDB[nRow].stNode);
                cBtn.ButtonStyle = eButtonStyle.ImageAndText;
                cBtn.OptionGroup = sz50;
                // Palette entries get image sz52. Extra DB nodes added later get image sz55.
                cBtn.ImageIndex = imgSector.Images.IndexOfKey(sz52);
                // nCod is 1 when the palette node also appears in the DB node string, and the
                // button Tag is then sz53; otherwise nCod is 0 and the Tag is sz54. Example: with
                // mDBnodes "A;B", node A is found (sz53) and node D is not (sz54).
                nCod = (szAll.IndexOf(string.Concat(';', CommonSet.arrPaletteDB[nRow].stNode, ';')) >= 0) ? 1 : 0;
                cBtn.Tag = ((nCod > 0) ? sz53 : sz54);
                lstPalette.Items.Add(cBtn);
                // A matched token is replaced by sz51 in szAll. The split below then works on the
                // string without that ";name;" token.
                if (nCod > 0)
                    szAll = szAll.Replace(string.Concat(';', CommonSet.arrPaletteDB[nRow].stNode, ';'), sz51);
            }
            // Whatever names are left in szAll after the palette loop become extra buttons with
            // Tag sz56. They share the palette's option group, so only one palette button can be
            // checked at a time.
            string[] data = szAll.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (data != null)
            {
                foreach (string item in data)
                {
                    cBtn = new ButtonItem(item, item);
                    cBtn.ButtonStyle = eButtonStyle.ImageAndText;
                    cBtn.OptionGroup = sz50;
                    cBtn.ImageIndex = imgSector.Images.IndexOfKey(sz55);
                    cBtn.Tag = sz56;
                    lstPalette.Items.Add(cBtn);
                }
            }
            lstPalette.EndUpdate();
            if (lstPalette.Items.Count > 0)
            {
                // locPaletteDB is sized to every list item, palette entries and extra DB nodes
                // alike. The loop below fills only the slots that match arrPaletteDB entries,
                // stopping at the same empty stNode, so its indexes line up with the first list
                // items.
                locPaletteDB = new CommonSet.SETBUTTON_SET[lstPalette.Items.Count];
                for (nRow = 0; nRow < 30; nRow++)
                {
                    if (string.IsNullOrEmpty(CommonSet.arrPaletteDB[nRow].stNode))
                        break;
                    locPaletteDB[nRow].stNode = CommonSet.arrPaletteDB[nRow].stNode;
                    locPaletteDB[nRow].bMode = CommonSet.arrPaletteDB[nRow].bMode;
                    locPaletteDB[nRow].bList = CommonSet.arrPaletteDB[nRow].bList;
                    locPaletteDB[nRow].stFileImage = CommonSet.arrPaletteDB[nRow].stFileImage;
                    locPaletteDB[nRow].nIdToolTip = CommonSet.arrPaletteDB[nRow].nIdToolTip;
                    locPaletteDB[nRow].stCodesOff = CommonSet.arrPaletteDB[nRow].stCodesOff;
                    // stAsciiOff is rebuilt here from stCodesOff and is not copied from
                    // arrPaletteDB.
                    locPaletteDB[nRow].stAsciiOff = string.Empty;
                    if (!string.IsNullOrEmpty(locPaletteDB[nRow].stCodesOff))
                    {
                        short sw_config = 0;
                        // stCodesOff is a ';' separated list of codes. Each code is converted by
                        // CadType.CastToInt with 0 as its fallback, and only codes above 0 are
                        // passed to IsWork. When IsWork returns true, whatever szNodes holds after
                        // the ref call is added to stAsciiOff with a trailing ';'.
                        foreach (string dw in locPaletteDB[nRow].stCodesOff.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            nCod = (short)CadType.CastToInt(dw, 0, 0);
                            if (nCod > 0 && CommonSet.mCadWorks.IsWork((short)nCod, ref szNodes, ref sw_config))
                                locPaletteDB[nRow].stAsciiOff += string.Concat(szNodes, ';');
                        }
                    }
                }
            }
            // The detail grid has six rows: three booleans (ids 1 to 3) and three read-only text
            // rows (ids 4 to 6). Rows 4 and 5 accept null and up to 250 characters. Row 6 has a
            // cancel button. Disabled rows are drawn in DimGray.
            propPalette.Clear();
            propPalette.ShowToolBar = false;
            propPalette.ShowHelp = true;
            propPalette.BeginUpdate();
            propPalette.ForeColorDisabled = Color.DimGray;
            locProp = propPalette.CreateProperty(1, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.None);
            locProp = propPalette.CreateProperty(2, CommonSet.LeggiMessaggio(1191, false), Mask.Bool, MaskEditor.None);
            locProp = propPalette.CreateProperty(3, CommonSet.LeggiMessaggio(1179, false), Mask.Bool, MaskEditor.None);
            locProp = propPalette.CreateProperty(4, CommonSet.LeggiMessaggio(1602, false), Mask.Text, MaskEditor.Man);
            locProp.Description = CommonSet.LeggiMessaggio(1706, false);
            ((CadEditBox)locProp).MaxLenght = 250;
            ((CadEditBox)locProp).AllowNull = true;
            ((CadEditBox)locProp).ReadOnly = true;
            locProp = propPalette.CreateProperty(5, CommonSet.LeggiMessaggio(1631, false), Mask.Text, MaskEditor.Man);
            locProp.Description = CommonSet.LeggiMessaggio(1705, false);
            ((CadEditBox)locProp).MaxLenght = 250;
            ((CadEditBox)locProp).AllowNull = true;
            ((CadEditBox)locProp).ReadOnly = true;
            locProp = propPalette.CreateProperty(6, CommonSet.LeggiMessaggio(1606, false), Mask.Text, MaskEditor.Man);
            ((CadEditBox)locProp).ShowCancel = true;
            locProp.Description = CommonSet.LeggiMessaggio(1708, false);
            ((CadEditBox)locProp).ReadOnly = true;
            propPalette.EndUpdate();
            // When the list has items, the first one is checked and passed to UpdateButtonClick,
            // which loads the detail grid. With no items, the working copy is dropped and the
            // list, the grid and the move buttons are disabled.
            if (lstPalette.Items.Count > 0)
            {
                ((ButtonItem)lstPalette.Items[0]).Checked = true;
                UpdateButtonClick((ButtonItem)lstPalette.Items[0]);
            }
            else
            {
                locPaletteDB = null;
                lstPalette.Enabled = false;
                propPalette.Enabled = false;
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            }
            // Cleared after loading, so that selecting the first entry does not count as a palette
            // change.
            isPaletteChanged = false;

            // tabOle holds one category per external command. Properties are addressed later by
            // the numeric ids given here, so any id must match between creation and filling.
            tabOle.Clear();
            tabOle.ShowToolBar = false;
            tabOle.ShowHelp = true;
            tabOle.BeginUpdate();
            tabOle.ForeColorDisabled = Color.DimGray;

            // szAll is reused here: it now holds message 1749, which serves as the help text for
            // every argument property.
            szAll = CommonSet.LeggiMessaggio(1749, false);
            //=== CADTECNO ===
            locCat = tabOle.CreateCategory(1, CommonSet.LeggiMessaggio(1613, false));
            // Each command category opens with a read-only text row of up to 260 characters, with
            // a cancel button, for the command itself. Next comes a boolean enable row and a
            // lower-case argument row of up to 200 characters that may contain spaces or be empty.
            locProp = tabOle.CreateProperty(locCat, 10, CommonSet.LeggiMessaggio(1622, false), Mask.Text, MaskEditor.Man);
            ((CadEditBox)locProp).ReadOnly = true;
            ((CadEditBox)locProp).ShowCancel = true;
            ((CadEditBox)locProp).MaxLenght = 260;
            locProp.Description = CommonSet.LeggiMessaggio(1759, false);
            locProp = tabOle.CreateProperty(locCat, 12, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.None);
            locProp = tabOle.CreateProperty(locCat, 11, CommonSet.LeggiMessaggio(1623, false), Mask.Text, MaskEditor.Text);
            ((CadEditBox)locProp).ShowCancel = true;
            ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
            ((CadEditBox)locProp).AllowSpace = true;
            ((CadEditBox)locProp).AllowNull = true;
            ((CadEditBox)locProp).MaxLenght = 200;
            locProp.Description = szAll;
            locProp = tabOle.CreateProperty(locCat, 13, CommonSet.LeggiMessaggio(1316, false), Mask.Bool, MaskEditor.None);
            locProp = tabOle.CreateProperty(locCat, 14, CommonSet.LeggiMessaggio(1977, false), Mask.Bool, MaskEditor.None);
            // Property 15 offers the stData entries as a list showing at most four at a time. The
            // next row starts after an empty line.
            locProp = tabOle.CreateProperty(locCat, 15, CommonSet.LeggiMessaggio(1429, false), Mask.Text, MaskEditor.List);
            ((CadEditBox)locProp).ListItems = stData;
            ((CadEditBox)locProp).MaxShowItems = 4;
            locProp.EmptyLine = true;
            locProp = tabOle.CreateProperty(locCat, 16, CommonSet.LeggiMessaggio(1326, false), Mask.Bool, MaskEditor.None);
            locProp = tabOle.CreateProperty(locCat, 17, CommonSet.LeggiMessaggio(1327, false), Mask.Text, MaskEditor.Text);
            ((CadEditBox)locProp).MaxLenght = 150;
            //=== CADTECNO PIANO ===
            locCat = tabOle.CreateCategory(2, CommonSet.LeggiMessaggio(1428, false));
            // Same layout as category 1, with ids 20 to 22 and no custom rows.
            locProp = tabOle.CreateProperty(locCat, 20, CommonSet.LeggiMessaggio(1622, false), Mask.Text, MaskEditor.Man);
            ((CadEditBox)locProp).ReadOnly = true;
            ((CadEditBox)locProp).ShowCancel = true;
            ((CadEditBox)locProp).MaxLenght = 260;
            locProp.Description = CommonSet.LeggiMessaggio(1759, false);
            locProp = tabOle.CreateProperty(locCat, 22, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.None);
            locProp = tabOle.CreateProperty(locCat, 21, CommonSet.LeggiMessaggio(1623, false), Mask.Text, MaskEditor.Text);
            ((CadEditBox)locProp).ShowCancel = true;
            ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
            ((CadEditBox)locProp).AllowSpace = true;
            ((CadEditBox)locProp).AllowNull = true;
            ((CadEditBox)locProp).MaxLenght = 200;
            locProp.Description = szAll;
            //=== CADTECNO GRAFICO ===
            locCat = tabOle.CreateCategory(3, CommonSet.LeggiMessaggio(1614, false));
            locProp = tabOle.CreateProperty(locCat, 30, CommonSet.LeggiMessaggio(1622, false), Mask.Text, MaskEditor.Man);
            ((CadEditBox)locProp).ReadOnly = true;
            ((CadEditBox)locProp).ShowCancel = true;
            ((CadEditBox)locProp).MaxLenght = 260;
            locProp.Description = CommonSet.LeggiMessaggio(1759, false);
            // The enable row of this category uses id 332 rather than 32. The filling code below
            // reads Properties[332] to match.
            locProp = tabOle.CreateProperty(locCat, 332, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.None);
            locProp = tabOle.CreateProperty(locCat, 31, CommonSet.LeggiMessaggio(1623, false), Mask.Text, MaskEditor.Text);
            ((CadEditBox)locProp).ShowCancel = true;
            ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
            ((CadEditBox)locProp).AllowSpace = true;
            ((CadEditBox)locProp).AllowNull = true;
            ((CadEditBox)locProp).MaxLenght = 200;
            locProp.Description = szAll;
            locProp = tabOle.CreateProperty(locCat, 33, CommonSet.LeggiMessaggio(1504, false), Mask.Bool, MaskEditor.None);
            // Each of the three custom rows 33 to 35 is created, then hidden at the essential
            // level.
            if (CommonSet.IsLevelEssential(true))
                locProp.Visible = false;
            locProp = tabOle.CreateProperty(locCat, 34, CommonSet.LeggiMessaggio(1315, false), Mask.Bool, MaskEditor.None);
            if (CommonSet.IsLevelEssential(true))
                locProp.Visible = false;
            locProp = tabOle.CreateProperty(locCat, 35, CommonSet.LeggiMessaggio(1508, false), Mask.Bool, MaskEditor.None);
            if (CommonSet.IsLevelEssential(true))
                locProp.Visible = false;
            // The CADOPTI category (id 4, rows 40 to 43) exists only when bChangedIni is false.
            // Its argument row has a custom button with image sz57, and row 42 is read-only.
            if (!CommonSet.bChangedIni)
            {
                //=== CADOPTI ===
                locCat = tabOle.CreateCategory(4, CommonSet.LeggiMessaggio(1615, false));
                locProp = tabOle.CreateProperty(locCat, 40, CommonSet.LeggiMessaggio(1622, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).ReadOnly = true;
                ((CadEditBox)locProp).ShowCancel = true;
                ((CadEditBox)locProp).MaxLenght = 260;
                locProp.Description = CommonSet.LeggiMessaggio(1759, false);
                locProp = tabOle.CreateProperty(locCat, 43, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.None);
                locProp = tabOle.CreateProperty(locCat, 41, CommonSet.LeggiMessaggio(1623, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).CustomButtonImage = imgSector.Images[sz57];
                ((CadEditBox)locProp).ShowCancel = true;
                ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
                ((CadEditBox)locProp).AllowSpace = true;
                ((CadEditBox)locProp).AllowNull = true;
                ((CadEditBox)locProp).MaxLenght = 200;
                locProp.Description = szAll;
                locProp = tabOle.CreateProperty(locCat, 42, CommonSet.LeggiMessaggio(1641, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).ReadOnly = true;
            }
            if (!CommonSet.bChangedIni)
            {
                // The label category (id 7) offers a dpi list. Its list index is set from nDPI
                // further down. Rows 63 to 65 are read-only text.
                locCat = tabOle.CreateCategory(7, CommonSet.LeggiMessaggio(2020, false));
                locProp = tabOle.CreateProperty(locCat, 60, CommonSet.LeggiMessaggio(1670,false), Mask.Bool, MaskEditor.None);
                locProp = tabOle.CreateProperty(locCat, 61, CommonSet.LeggiMessaggio(2015, false), Mask.Bool, MaskEditor.None);
                locProp = tabOle.CreateProperty(locCat, 62, "dpi pixel", Mask.Text, MaskEditor.List);
                ((CadEditBox)locProp).ListItems = "203;305;406;600";
                locProp = tabOle.CreateProperty(locCat, 63, CommonSet.LeggiMessaggio(1868, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).ReadOnly = true;
                ((CadEditBox)locProp).ShowCancel = true;
                locProp = tabOle.CreateProperty(locCat, 64, CommonSet.LeggiMessaggio(1869, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).ReadOnly = true;
                ((CadEditBox)locProp).ShowCancel = true;
                locProp = tabOle.CreateProperty(locCat, 65, CommonSet.LeggiMessaggio(1870, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).ReadOnly = true;
            }
            //=== LAVORAZIONE ANTEPRIMA ===
            if (!CommonSet.IsLevelEssential(true))
            {
                // The preview category (id 5, rows 45 to 50) is created only outside the essential
                // level. The same check guards the filling code below.
                locCat = tabOle.CreateCategory(5, CommonSet.LeggiMessaggio(961, false));
                locProp = tabOle.CreateProperty(locCat, 45, CommonSet.LeggiMessaggio(1622, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).ReadOnly = true;
                ((CadEditBox)locProp).ShowCancel = true;
                ((CadEditBox)locProp).MaxLenght = 260;
                locProp.Description = CommonSet.LeggiMessaggio(1759, false);
                locProp = tabOle.CreateProperty(locCat, 48, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.None);
                locProp = tabOle.CreateProperty(locCat, 46, CommonSet.LeggiMessaggio(1623, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).CustomButtonImage = imgSector.Images[sz57];
                ((CadEditBox)locProp).ShowCancel = true;
                ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
                ((CadEditBox)locProp).AllowSpace = true;
                ((CadEditBox)locProp).AllowNull = true;
                ((CadEditBox)locProp).MaxLenght = 200;
                locProp.Description = szAll;
                locProp = tabOle.CreateProperty(locCat, 47, CommonSet.LeggiMessaggio(1641, false), Mask.Text, MaskEditor.Man);
                ((CadEditBox)locProp).ReadOnly = true;
                locProp = tabOle.CreateProperty(locCat, 49, CommonSet.LeggiMessaggio(509, false), Mask.Bool, MaskEditor.None);
                locProp = tabOle.CreateProperty(locCat, 50, CommonSet.LeggiMessaggio(1662, false), Mask.Bool, MaskEditor.None);
            }
            // The nesting category (id 6) needs both bChangedIni false and IsActiveNesting(true,
            // false). Its list row 56 reuses stData.
            if (!CommonSet.bChangedIni && CommonSet.IsActiveNesting(true,false))
            {
                //=== NESTING ===
                locCat = tabOle.CreateCategory(6, CommonSet.LeggiMessaggio(1461, false));
                locProp = tabOle.CreateProperty(locCat, 55, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.None);
                locProp = tabOle.CreateProperty(locCat, 56, CommonSet.LeggiMessaggio(844, false), Mask.Text, MaskEditor.List);
                ((CadEditBox)locProp).ListItems = stData;
                ((CadEditBox)locProp).MaxShowItems = 4;
            }
            // Building ends here. The values are set inside BegingRefresh/EndRefresh.
            tabOle.EndUpdate();
            tabOle.BegingRefresh();
            //=== CADTECNO ===
            tabOle.Categories[1].Expanded = CommonSet.mClsTecno.bEnable;
            // A category starts expanded when its command is enabled, and its icon is sz58 when
            // enabled, otherwise sz59. A new Bitmap is made from the image list entry for each
            // category.
            tabOle.Categories[1].NodeImage = new Bitmap(imgSector.Images[(CommonSet.mClsTecno.bEnable) ? sz58 : sz59]);
            ((CadEditBox)tabOle.Properties[10]).Value = CommonSet.mClsTecno.stCommand;
            ((CadEditBox)tabOle.Properties[12]).Value = CommonSet.mClsTecno.bEnable;
            ((CadEditBox)tabOle.Properties[11]).Value = CommonSet.mClsTecno.stArgs;
            ((CadEditBox)tabOle.Properties[13]).Value = CommonSet.mClsTecno.bCustomB;
            ((CadEditBox)tabOle.Properties[14]).Value = CommonSet.mClsTecno.bCustomC;
            ((CadEditBox)tabOle.Properties[15]).Value = CommonSet.mClsTecno.iCustomA;
            ((CadEditBox)tabOle.Properties[16]).Value = CommonSet.mClsTecno.bCustomA;
            ((CadEditBox)tabOle.Properties[17]).Value = CommonSet.mClsTecno.stCustomA;
            // The command row is marked as an error only when the command is enabled and not
            // empty. If mCadTecno is null, sz46, message 1446 and sz1 are added to the
            // description. Otherwise, if ErrorMessage is set, sz60, the error, sz61, the source
            // and sz1 are added.
            if (CommonSet.mClsTecno.bEnable && !string.IsNullOrEmpty(CommonSet.mClsTecno.stCommand))
            {
                if (CommonSet.mCadTecno == null || (CommonSet.mCadTecno != null && !string.IsNullOrEmpty(CommonSet.mCadTecno.ErrorMessage)))
                {
                    tabOle.Properties[10].InError = true;
                    if (CommonSet.mCadTecno == null)
                        tabOle.Properties[10].Description += string.Concat(sz46, CommonSet.LeggiMessaggio(1446, false), sz1);
                    else
                        tabOle.Properties[10].Description += string.Concat(sz60, CommonSet.mCadTecno.ErrorMessage, sz61, CommonSet.mCadTecno.SourceMessage, sz1);
                }
            }
            //=== CADTECNO PIANO ===
            tabOle.Categories[2].Expanded = CommonSet.mClsTecnoPlane.bEnable;
            // The plane category has the same layout and checks the same mCadTecno object, but
            // reads its ErrorMessagePlane and SourceMessagePlane.
            tabOle.Categories[2].NodeImage = new Bitmap(imgSector.Images[(CommonSet.mClsTecnoPlane.bEnable) ? sz58 : sz59]);
            ((CadEditBox)tabOle.Properties[20]).Value = CommonSet.mClsTecnoPlane.stCommand;
            ((CadEditBox)tabOle.Properties[22]).Value = CommonSet.mClsTecnoPlane.bEnable;
            ((CadEditBox)tabOle.Properties[21]).Value = CommonSet.mClsTecnoPlane.stArgs;
            if (CommonSet.mClsTecnoPlane.bEnable && !string.IsNullOrEmpty(CommonSet.mClsTecnoPlane.stCommand))
            {
                if (CommonSet.mCadTecno == null || (CommonSet.mCadTecno != null && !string.IsNullOrEmpty(CommonSet.mCadTecno.ErrorMessagePlane)))
                {
                    tabOle.Properties[20].InError = true;
                    if (CommonSet.mCadTecno == null)
                        tabOle.Properties[20].Description += string.Concat(sz46, CommonSet.LeggiMessaggio(1446, false), sz1);
                    else
                        tabOle.Properties[20].Description += string.Concat(sz60, CommonSet.mCadTecno.ErrorMessagePlane, sz61, CommonSet.mCadTecno.SourceMessagePlane, sz1);
                }
            }
            //=== CADTECNO GRAFICO ===
            tabOle.Categories[3].Expanded = CommonSet.mCtrlTecno.bEnable;
            // The graphic category checks mCadViewTecno instead, and its error text starts with
            // sz62 rather than sz60.
            tabOle.Categories[3].NodeImage = new Bitmap(imgSector.Images[(CommonSet.mCtrlTecno.bEnable) ? sz58 : sz59]);
            ((CadEditBox)tabOle.Properties[30]).Value = CommonSet.mCtrlTecno.stCommand;
            ((CadEditBox)tabOle.Properties[332]).Value = CommonSet.mCtrlTecno.bEnable;
            ((CadEditBox)tabOle.Properties[31]).Value = CommonSet.mCtrlTecno.stArgs;
            ((CadEditBox)tabOle.Properties[33]).Value = CommonSet.mCtrlTecno.bCustomA;
            ((CadEditBox)tabOle.Properties[34]).Value = CommonSet.mCtrlTecno.bCustomC;
            ((CadEditBox)tabOle.Properties[35]).Value = CommonSet.mCtrlTecno.bCustomB;
            if (CommonSet.mCtrlTecno.bEnable && !string.IsNullOrEmpty(CommonSet.mCtrlTecno.stCommand))
            {
                if (CommonSet.mCadViewTecno == null || (CommonSet.mCadViewTecno != null && !string.IsNullOrEmpty(CommonSet.mCadViewTecno.ErrorMessage)))
                {
                    tabOle.Properties[30].InError = true;
                    if (CommonSet.mCadViewTecno == null)
                        tabOle.Properties[30].Description += string.Concat(sz46, CommonSet.LeggiMessaggio(1446, false), sz1);
                    else
                        tabOle.Properties[30].Description += string.Concat(sz62, CommonSet.mCadViewTecno.ErrorMessage, sz61, CommonSet.mCadViewTecno.SourceMessage, sz1);
                }
            }
            // This guard matches the one that created category 4. Without it, Categories[4] and
            // Properties[40] would not exist when bChangedIni is set.
            if (!CommonSet.bChangedIni)
            {
                //======== OTTIMIZZAZIONE
                tabOle.Categories[4].Expanded = CommonSet.mClsOptimize.bEnable;
                // Here the error check looks at the _comObject held by mClsOptimize, not at a
                // separate CommonSet object.
                tabOle.Categories[4].NodeImage = new Bitmap(imgSector.Images[(CommonSet.mClsOptimize.bEnable) ? sz58 : sz59]);
                ((CadEditBox)tabOle.Properties[40]).Value = CommonSet.mClsOptimize.stCommand;
                ((CadEditBox)tabOle.Properties[43]).Value = CommonSet.mClsOptimize.bEnable;
                ((CadEditBox)tabOle.Properties[41]).Value = CommonSet.mClsOptimize.stArgs;
                if (CommonSet.mClsOptimize.bEnable && !string.IsNullOrEmpty(CommonSet.mClsOptimize.stCommand))
                {
                    if (CommonSet.mClsOptimize._comObject == null || (CommonSet.mClsOptimize._comObject != null && !string.IsNullOrEmpty(CommonSet.mClsOptimize._comObject.ErrorMessage)))
                    {
                        tabOle.Properties[40].InError = true;
                        if (CommonSet.mClsOptimize._comObject == null)
                            tabOle.Properties[40].Description += string.Concat(sz46, CommonSet.LeggiMessaggio(1446, false), sz1);
                        else
                            tabOle.Properties[40].Description += string.Concat(sz60, CommonSet.mClsOptimize._comObject.ErrorMessage, sz61, CommonSet.mClsOptimize._comObject.SourceMessage, sz1);
                    }
                }
            }
            // Category 7 is filled under the same bChangedIni guard that created it.
            if (!CommonSet.bChangedIni)
            {
                // Unlike the other categories, expansion and icon depend on whether stCommand is
                // non-empty, not on bEnable.
                nRow = (!string.IsNullOrEmpty(CommonSet.mClsLabel.stCommand)) ? 1 : 0;
                tabOle.Categories[7].Expanded = (nRow > 0);
                tabOle.Categories[7].NodeImage = new Bitmap(imgSector.Images[(nRow > 0) ? sz58 : sz59]);
                ((CadEditBox)tabOle.Properties[60]).Value = CommonSet.mClsLabel.bEnable;
                ((CadEditBox)tabOle.Properties[61]).Value = CommonSet.mClsLabel.bFontSizeToFit;
                // nDPI is mapped to the index of the "203;305;406;600" list: 203 gives 0, 406
                // gives 2 and 600 gives 3. Any other value, 305 included, gives 1. For example, a
                // stored 300 is shown as 305.
                int nDpi = 1;
                if (CommonSet.mClsLabel.nDPI == 203)
                    nDpi = 0;
                else if (CommonSet.mClsLabel.nDPI == 406)
                    nDpi = 2;
                else if (CommonSet.mClsLabel.nDPI == 600)
                    nDpi = 3;
                ((CadEditBox)tabOle.Properties[62]).Value = nDpi;
                ((CadEditBox)tabOle.Properties[63]).Value = CommonSet.mClsLabel.stCommand;
                ((CadEditBox)tabOle.Properties[64]).Value = CommonSet.mClsLabel.stLabelImage;
            }
            // This guard matches the one that created the preview category.
            if (!CommonSet.IsLevelEssential(true))
            {
                //======== LAV PREVIEW
                tabOle.Categories[5].Expanded = CommonSet.mClsPreview.bEnable;
                tabOle.Categories[5].NodeImage = new Bitmap(imgSector.Images[(CommonSet.mClsPreview.bEnable) ? sz58 : sz59]);
                ((CadEditBox)tabOle.Properties[45]).Value = CommonSet.mClsPreview.stCommand;
                ((CadEditBox)tabOle.Properties[48]).Value = CommonSet.mClsPreview.bEnable;
                ((CadEditBox)tabOle.Properties[46]).Value = CommonSet.mClsPreview.stArgs;
                ((CadEditBox)tabOle.Properties[49]).Value = CommonSet.mClsPreview.bCustomB;
                ((CadEditBox)tabOle.Properties[50]).Value = CommonSet.mClsPreview.bCustomA;
                // The preview row is flagged when it is enabled and has a command but bIsCommand
                // is false. The added text is always sz46, message 1446 and sz1.
                if (CommonSet.mClsPreview.bEnable && !string.IsNullOrEmpty(CommonSet.mClsPreview.stCommand) && !CommonSet.mClsPreview.bIsCommand)
                {
                    tabOle.Properties[45].InError = true;
                    tabOle.Properties[45].Description += string.Concat(sz46, CommonSet.LeggiMessaggio(1446, false), sz1);
                }
            }
            // This uses the same combined guard as the creation of the nesting category, so
            // Categories[6] and rows 55 and 56 exist when they are filled.
            if (!CommonSet.bChangedIni && CommonSet.IsActiveNesting(true,false))
            {
				//======== NESTING
				tabOle.Categories[6].Expanded = CommonSet.bNest_Enable;
				tabOle.Categories[6].NodeImage = new Bitmap(imgSector.Images[(CommonSet.bNest_Enable) ? sz58 : sz59]);
				((CadEditBox)tabOle.Properties[55]).Value = CommonSet.bNest_Enable;
				((CadEditBox)tabOle.Properties[56]).Value = CommonSet.bNest_Level;
			}
            // isOleChanged is cleared only after all values are set, so the values loaded above do
            // not count as user edits.
            tabOle.EndRefresh();
            isOleChanged = false;
        }
    }
}
