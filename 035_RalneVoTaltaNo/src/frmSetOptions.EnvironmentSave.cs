/*
 * Copies the options dialog's control states back into the shared CommonSet settings when the
 * environment is saved, and validates two inputs as they are edited. UpdateAmbiente works through
 * the control groups in order: machine and unit settings, editor options, menu and filter
 * switches, the external-command property grid, the palette list and the tab bars. Each setting
 * goes through CommonSet.UpdateOneType, and the flag it returns is fed into the next call, so
 * IsChanged builds up across the whole pass. The nLivello level and CommonSet.bChangedIni decide
 * which groups are written. The OLE, palette and tab groups are copied only when their own change
 * flags are set.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadOpti.v2;
using DevComponents.DotNetBar;
using RalneVo.TaltaNo.Properties;

namespace RalneVo.TaltaNo
{
	public partial class frmSetOptions : Form
	{
		/// <summary>
		/// Writes every edited option into CommonSet and leaves IsChanged set when anything was
		/// written. Settings under the nLivello &gt; 1 checks are skipped at lower levels, and
		/// those under !CommonSet.bChangedIni are skipped while that flag is set.
		/// </summary>
		private void UpdateAmbiente()
		{
			// num and str are scratch values, reused first for the label DPI lookup and then for
			// the palette copy.
			int num = 0;
			string str = string.Empty;
			if (nLivello > 1)
			{
				// The return value replaces IsChanged each time, so a true from any earlier call
				// stays in the chain as long as UpdateOneType keeps it.
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mSettingMachine, (byte)(cntMachine.SelectedIndex), IsChanged);
				if (!CommonSet.bChangedIni)
				{
					IsChanged = CommonSet.UpdateOneType(ref CommonSet.mSettingConfig, (byte)(chkLanlerioAdv.Checked ? 1 : 0), IsChanged);
					IsChanged = CommonSet.UpdateOneType(ref CommonSet.mLevelConfig, (byte)(cntLanlerioAdv.SelectedIndex), IsChanged);
					IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptimizeUnicode, cntOptiFormat.Checked, IsChanged);
				}
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mSettingInch, (byte)(cntSetInch.Checked ? 1 : 0), IsChanged);
				// qEps is derived after mSettingInch is updated, so it follows the value just
				// saved: 0.001 when mSettingInch is 0, otherwise 0.001 / 25.4 =
				// 3.937007874015748e-05.
				qEps = (CommonSet.mSettingInch == 0 ? 0.001 : 3.937007874015748e-05);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mDebugEdit, cntDebug.Checked, IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mReadOnlyConfig, cntConfig.Checked, IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mStandAlone, cntAlone.Checked, IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mHwOffLine, cntOffLine.Checked, IsChanged);
			}
			if (nLivello > 1)
			{
				// The text in cntAddTypes has already been normalised by CntAddTypes_ValueChanged
				// when it was edited.
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mAddFileTypes, CadType.CastStFromObj(cntAddTypes.Value), IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mSaveLormeBex, cntSaveLormeBex.Checked, IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnEditSub, (byte)(cntEditSub.Checked ? 1 : 0), IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnEditDim, (byte)(cntEditDim.SelectedIndex), IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mPrgHideJ, cntPrgVarj.Checked, IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mPrgHideR, cntPrgVarr.Checked, IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMarker, (byte)(cntMarker.Checked ? 1 : 0), IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnSnapSide, (byte)(cntSnapSide.Checked ? 1 : 0), IsChanged);
				IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnUndockCtrl, cntUndock.Checked, IsChanged);
			}
			// These menu, filter and tool switches are saved at every nLivello level, each stored
			// as a byte, 1 for checked and 0 for unchecked.
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFindReplace, (byte)(cntEditFind.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnEditProps, (byte)(cntEditProps.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnEditSet, (byte)(cntEditSet.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFilterSpec, (byte)(cntFilterSpec.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFilterB, (byte)(cntFilterB.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFilterO, (byte)(cntFilterO.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFilterK, (byte)(cntFilterK.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFilterK1, (byte)(cntFilterK1.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFilterK2, (byte)(cntFilterK2.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnFilterTec, (byte)(cntFilterTec.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnApplyPiece, (byte)(cntEditPiece.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuDraw, (byte)(cntEditDraw.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnApplyBlock, (byte)(cntEditBlock.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnApplyAdv, (byte)(cntToolAdv.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnApplyMisura, (byte)(cntToolMisura.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnApplyQuota, (byte)(cntToolQuota.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuToolGen, (byte)(cntEditGen.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuToolPr, (byte)(cntEditPr.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuBuild, (byte)(cntEditBuild.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuWork, (byte)(cntEditPal.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuAdded, (byte)(cntEditAdded.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuUnic, (byte)(cntPalOne.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuViewPr, (byte)(cntEditGrpr.Checked ? 1 : 0), IsChanged);
			IsChanged = CommonSet.UpdateOneType(ref CommonSet.mEnMenuTools, (byte)(cntEditTools.Checked ? 1 : 0), IsChanged);
			// The property grid is read by fixed positions in tabOle.Properties, so these indexes
			// must stay in step with the grid's layout. Any edit there forces IsChanged to true,
			// whatever the values are.
			if (isOleChanged && nLivello > 1)
			{
				IsChanged = true;
				CommonSet.mClsTecno.stCommand = CadType.CastStFromObj(tabOle.Properties[10].Value);
				CommonSet.mClsTecno.stArgs = CadType.CastStFromObj(tabOle.Properties[11].Value);
				CommonSet.mClsTecno.bEnable = CadType.CastToBool(tabOle.Properties[12].Value, false);
				CommonSet.mClsTecno.bCustomB = CadType.CastToBool(tabOle.Properties[13].Value, false);
				CommonSet.mClsTecno.bCustomC = CadType.CastToBool(tabOle.Properties[14].Value, false);
				CommonSet.mClsTecno.iCustomA = (byte)CadType.CastToInt(tabOle.Properties[15].Value, 0);
				CommonSet.mClsTecno.bCustomA = CadType.CastToBool(tabOle.Properties[16].Value, false);
				CommonSet.mClsTecno.stCustomA = CadType.CastStFromObj(tabOle.Properties[17].Value);
				// An empty stCustomA string turns bCustomA off, even when its box was ticked.
				if (string.IsNullOrEmpty(CommonSet.mClsTecno.stCustomA))
				{
					CommonSet.mClsTecno.bCustomA = false;
				}
				CommonSet.mClsTecnoPlane.stCommand = CadType.CastStFromObj(tabOle.Properties[20].Value);
				CommonSet.mClsTecnoPlane.stArgs = CadType.CastStFromObj(tabOle.Properties[21].Value);
				CommonSet.mClsTecnoPlane.bEnable = CadType.CastToBool(tabOle.Properties[22].Value, false);
				CommonSet.mCtrlTecno.stCommand = CadType.CastStFromObj(tabOle.Properties[30].Value);
				CommonSet.mCtrlTecno.stArgs = CadType.CastStFromObj(tabOle.Properties[31].Value);
				CommonSet.mCtrlTecno.bEnable = CadType.CastToBool(tabOle.Properties[32].Value, false);
				CommonSet.mCtrlTecno.bCustomA = CadType.CastToBool(tabOle.Properties[33].Value, false);
				CommonSet.mCtrlTecno.bCustomC = CadType.CastToBool(tabOle.Properties[34].Value, false);
				CommonSet.mCtrlTecno.bCustomB = CadType.CastToBool(tabOle.Properties[35].Value, false);
				// While bChangedIni is set, the mClsOptimize and mClsLabel settings keep their
				// current values.
				if (!CommonSet.bChangedIni)
				{
					CommonSet.mClsOptimize.stCommand = CadType.CastStFromObj(tabOle.Properties[40].Value);
					CommonSet.mClsOptimize.stArgs = CadType.CastStFromObj(tabOle.Properties[41].Value);
					CommonSet.mClsOptimize.bEnable = CadType.CastToBool(tabOle.Properties[43].Value, false);
				}
				if (!CommonSet.bChangedIni)
				{
					CommonSet.mClsLabel.bEnable = CadType.CastToBool(tabOle.Properties[60].Value, false);
					CommonSet.mClsLabel.stCommand = CadType.CastStFromObj(tabOle.Properties[63].Value);
					CommonSet.mClsLabel.stLabelImage = CadType.CastStFromObj(tabOle.Properties[64].Value);
					CommonSet.mClsLabel.bFontSizeToFit = CadType.CastToBool(tabOle.Properties[61].Value, false);
					// Property 62 holds the index of the chosen entry, not the text, so it must be
					// a valid index into its ListItems array. For example, Value 1 with the list
					// {"150","300","600"} gives str "300" and nDPI 300. Text that cannot be read
					// as a number falls back to 300.
					num = CadType.CastToInt(tabOle.Properties[62].Value, 0);
					str = CadType.CastStFromObj(((string[])tabOle.Properties[62].ListItems)[num]);
					CommonSet.mClsLabel.nDPI = CadType.CastToInt(str, 300);
				}
				CommonSet.mClsPreview.stCommand = CadType.CastStFromObj(tabOle.Properties[45].Value);
				CommonSet.mClsPreview.stArgs = CadType.CastStFromObj(tabOle.Properties[46].Value);
				CommonSet.mClsPreview.bEnable = CadType.CastToBool(tabOle.Properties[48].Value, false);
				CommonSet.mClsPreview.bCustomB = CadType.CastToBool(tabOle.Properties[49].Value, false);
				CommonSet.mClsPreview.bCustomA = CadType.CastToBool(tabOle.Properties[50].Value, false);
				// The nesting values are saved only when the ini flag is clear and
				// CommonSet.IsActiveNesting(true, false) returns true.
				if (!CommonSet.bChangedIni && CommonSet.IsActiveNesting(true, false))
				{
					CommonSet.bNest_Enable = CadType.CastToBool(tabOle.Properties[55].Value, false);
					CommonSet.bNest_Level = (byte)CadType.CastToInt(tabOle.Properties[56].Value, 0);
				}
			}
			// The scratch values are reset here because the palette section reuses num as its
			// write index.
			str = string.Empty;
			num = 0;
			if (isPaletteChanged)
			{
				// All 30 slots are cleared first, so slots beyond the new entry count do not keep
				// entries from the previous palette.
				IsChanged = true;
				nRow = 0;
				while (nRow < 30)
				{
					CommonSet.arrPaletteDB[nRow].stNode = string.Empty;
					CommonSet.arrPaletteDB[nRow].bMode = false;
					CommonSet.arrPaletteDB[nRow].bList = false;
					CommonSet.arrPaletteDB[nRow].stFileImage = string.Empty;
					CommonSet.arrPaletteDB[nRow].nIdToolTip = 0;
					CommonSet.arrPaletteDB[nRow].stCodesOff = string.Empty;
					nRow++;
				}
				num = 0;
				nRow = 0;
				// locPaletteDB is read with the same nRow as lstPalette.Items, so the two must
				// stay parallel. num counts only the copied entries, which packs them into
				// consecutive slots of arrPaletteDB.
				while (nRow < lstPalette.Items.Count)
				{
					ButtonItem item = (ButtonItem)lstPalette.Items[nRow];
					str = (item.Tag).ToString();
					// Only items whose Tag text has '!' as its second character are saved, so each
					// Tag needs at least two characters. Items without the mark are skipped and
					// leave no gap in arrPaletteDB.
					if (str[1] == '!')
					{
						CommonSet.arrPaletteDB[num].stNode = item.Name;
						CommonSet.arrPaletteDB[num].bMode = locPaletteDB[nRow].bMode;
						CommonSet.arrPaletteDB[num].bList = locPaletteDB[nRow].bList;
						CommonSet.arrPaletteDB[num].stFileImage = locPaletteDB[nRow].stFileImage;
						CommonSet.arrPaletteDB[num].nIdToolTip = locPaletteDB[nRow].nIdToolTip;
						CommonSet.arrPaletteDB[num].stCodesOff = string.Empty;
						// The code list is rebuilt from stAsciiOff, which is split on ';' with
						// empty parts dropped. For example, "A;;B", where only A is accepted by
						// IsWorkAscii and returns num1 = 5, gives "5;".
						if (!string.IsNullOrEmpty(locPaletteDB[nRow].stAsciiOff))
						{
							// The local code list is emptied before rebuilding, so saving again
							// does not append the same codes twice.
							locPaletteDB[nRow].stCodesOff = string.Empty;
							short num1 = 0;
							short num2 = 0;
							string[] strArrays = locPaletteDB[nRow].stAsciiOff.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
							for (int i = 0; i < strArrays.Length; i++)
							{
								string code = strArrays[i];
								if (CommonSet.mCadWorks.IsWorkAscii(code, ref num1, ref num2))
								{
									string codes = string.Concat(locPaletteDB[nRow].stCodesOff, num1.ToString(), ";");
									locPaletteDB[nRow].stCodesOff = codes;
								}
							}
							CommonSet.arrPaletteDB[num].stCodesOff = locPaletteDB[nRow].stCodesOff;
						}
						num++;
						// arrPaletteDB holds 30 entries, and marked items past the thirtieth are
						// dropped.
						if (num == 30)
						{
							break;
						}
					}
					nRow++;
				}
			}
			// UpdateActTabs runs on every save, before the isTabsChanged check.
			UpdateActTabs();
			if (isTabsChanged)
			{
				IsChanged = true;
				// Each bar setting comes from the Tag of a fixed position in listTabs: items 7 to
				// 20 and 24 to 26. Reordering the list would store values under the wrong
				// settings.
				CommonSet.mEdit_barEdit = CadType.CastStFromObj(listTabs.Items[7].Tag);
				CommonSet.mEdit_barEditWork = CadType.CastStFromObj(listTabs.Items[8].Tag);
				CommonSet.mApplica_barApply = CadType.CastStFromObj(listTabs.Items[9].Tag);
				CommonSet.mApplica_barDraw = CadType.CastStFromObj(listTabs.Items[10].Tag);
				CommonSet.mApplica_barToolAdv = CadType.CastStFromObj(listTabs.Items[11].Tag);
				CommonSet.mTools_barToolGen = CadType.CastStFromObj(listTabs.Items[12].Tag);
				CommonSet.mTools_barToolPr = CadType.CastStFromObj(listTabs.Items[13].Tag);
				CommonSet.mTools_barToolBuild = CadType.CastStFromObj(listTabs.Items[14].Tag);
				CommonSet.mTools_barToolNest = CadType.CastStFromObj(listTabs.Items[15].Tag);
				CommonSet.mView_barZoom = CadType.CastStFromObj(listTabs.Items[16].Tag);
				CommonSet.mView_barViste = CadType.CastStFromObj(listTabs.Items[17].Tag);
				CommonSet.mView_barViewCst = CadType.CastStFromObj(listTabs.Items[18].Tag);
				CommonSet.mView_barViewRf = CadType.CastStFromObj(listTabs.Items[19].Tag);
				CommonSet.mView_barViewGeo = CadType.CastStFromObj(listTabs.Items[20].Tag);
				CommonSet.mMenu_CtrlAscii = CadType.CastStFromObj(listTabs.Items[24].Tag);
				CommonSet.mMenu_CtrlDraw = CadType.CastStFromObj(listTabs.Items[25].Tag);
				CommonSet.mCommand_Silent = CadType.CastStFromObj(listTabs.Items[26].Tag);
			}
		}

		/// <summary>
		/// Cleans the file types typed into cntAddTypes by replacing e.NewValue with the result of
		/// CadUtily.TestFileTypes. Empty input returns at once and leaves NewValue untouched.
		/// </summary>
		private void CntAddTypes_ValueChanged(object sender, ValueEventArgs e)
		{
			string str = CadType.CastStFromObj(e.NewValue);
			if (string.IsNullOrEmpty(str))
			{
				return;
			}
			str = CadUtily.TestFileTypes(str, true, string.Empty);
			// A result that matches either resource string, ignoring case, is replaced with an
			// empty string, so those values are never stored.
			if (!string.IsNullOrEmpty(str) && (string.Compare(str, Resources.res_7004, true) == 0 || string.Compare(str, Resources.res_7033, true) == 0))
			{
				str = string.Empty;
			}
			e.NewValue = str;
		}

		/// <summary>
		/// Enables the groupFilter controls only while cntFilterSpec is checked.
		/// </summary>
		private void CntFilterSpec_CheckedChanged(object sender, EventArgs e)
		{
			this.groupFilter.Enabled = this.cntFilterSpec.Checked;
		}
	}
}
