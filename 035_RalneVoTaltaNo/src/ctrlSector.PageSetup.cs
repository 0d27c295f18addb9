/*
 * Builds the settings pages of this control from the custom settings of the current section. Pages
 * 1 to 9 are the tabs tabSettings1..9, each holding a CadPropertyList named propertyView1..9, and
 * page 10 is the grid cstTable shown on pgT. Initialize first resets every page and the
 * double-click state, then walks the section's setting list and turns each entry into a property
 * or a grid column, counting entries per page in pageSetting. It then hides empty categories,
 * shows only the pages that have entries, sizes the table rows and calls ClosePezzo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadEditControl.v2;

using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
	public partial class ctrlSector : UserControl
	{
		/// <summary>
		/// bAppLoad also applies ribbon messages to the menus; bUpdateNesting without bAppLoad asks
		/// for a rebuild that happens only when the edge checks below pass.
		/// </summary>
		internal void Initialize(bool bAppLoad, bool bUpdateNesting = false)
		{

			// These checks read isSpec_Edge and isSpec_EdgeList before they are reset below, so
			// they see the result of the previous build. A nesting update therefore rebuilds only
			// the nest section, only if it had a string edge field, and only if an edge list was
			// built or more than one edge is now configured.
			if (!bAppLoad && bUpdateNesting)
			{
				if (locSection != CAD_PIECESECT._NEST)
					return;
				if (nIdSection < 0)
					return;
				if (!isSpec_Edge)
					return;
				if (!isSpec_EdgeList && CommonSet.mNestNumEdges <= 1)
					return;
			}

			RightToLeft = CommonSet.mRightToLeft;
			TabStop = false;
			mEnableEdit = false;
			mIsInEvent = false;

			// Double-click tracking is cleared because the properties and cells it pointed to are
			// rebuilt.
			nRowDoubleClick = "";
			pageDoubleClick = -1;
			propDoubleClick = null;
			rowDoubleClick = -1;
			colDoubleClick = -1;
			// Both edge flags are set again by the settings loop when an edge field is found.
			isSpec_Edge = false;
			isSpec_EdgeList = false;

			int i = 0;
			int j = 0;
			int k = 0;

			// Indexes 0..8 map to tab i+1 and index 9 to the table page. A page title is message i
			// + msgIniPage of the section, with "propPage" + (i+1) as the fallback text.
			for (i = 0; i < 10; i++)
			{
				pageSetting[i] = 0;
				if (i < 9)
				{
					TabItem tbi = (TabItem)components.Components["tabSettings" + (i + 1).ToString()];
					CadPropertyList cpl = (CadPropertyList)tbi.AttachedControl.Controls["propertyView" + (i + 1).ToString()];

					tbi.Visible = false;
					tbi.Text = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,
					i + (nIdSection < 0 ? 0 : CommonSet.mSectionCst[(int)nIdSection].msgIniPage), "propPage" + (i + 1).ToString(), false);

					cpl.Clear();
					cpl.ShowToolBar = false;
					cpl.ShowHelp = true;
					cpl.ShowColError = true;
					// mPrgUnit 0 selects the millimetre decimal count; any other value selects the
					// inch count.
					cpl.DecimalNumber = (int)(CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);
					cpl.DecimalSeparator = CommonSet.mCharSep == '.' ?
						DecimalSeparator.Dot : DecimalSeparator.Comma;
					cpl.MaxShowItems = 5;
					cpl.EnableParEvent = false;
					// Each list starts with an empty context menu; a PAR property later replaces
					// it with locMenuHelp.
					cpl.ContextMenuStrip = new ContextMenuStrip();
					cpl.UnicodeString = true;
					cpl.ForeColorDisabled = System.Drawing.Color.DimGray;
					cpl.LabelWidthPercent = 100;
					cpl.LabelMaxWidthPercent = 70;
				}
				else
				{
					// columnTipo has 20 slots, the same count as colTable and the page-10 limit
					// checked in the settings loop.
					for (j = 0; j < 20; j++)
					{
						columnTipo[j] = CommonSet.TIPO_CUSTSET.SETTIPO_NONE;
					}

					pgT.Visible = false;
					pgT.Text = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,
					i + (nIdSection < 0 ? 0 : CommonSet.mSectionCst[(int)nIdSection].msgIniPage), "propPage" + (i + 1).ToString(), false);
					cstTable.RowCount = 0;
					cstTable.ColumnCount = 0;
				}
			}

			colTable = null;

			if (bAppLoad)
			{
				CommonSet.ApplyMessagesToRibbon(locMenu, true);
				CommonSet.ApplyMessagesToRibbon(locMenuHelp, true);
			}

			// These exits leave every page hidden and do not reach ClosePezzo.
			if (locSection == CAD_PIECESECT._NONE)
				return;
			if (nIdSection < 0)
				return;
			if ((CommonSet.mSectionCst[(int)nIdSection].mEnabled == 0) ||
				(!CommonSet.mSectionCst[(int)nIdSection].bFoundFieldON))
				return;

			// Message 556 is the default item text for a one-choice LIST with no items of its own.
			string stpard = CommonSet.LeggiMessaggio(556);

			// colTable is allocated only for table sections; page-10 settings write into it by
			// column index.
			if (CommonSet.mSectionCst[(int)nIdSection].mIsTable > 0)
				colTable = new
				DataGridViewColumn[20];

			// catItem is the open header category, enCat says whether properties go inside it, and
			// nCat counts the properties created under it.
			Category catItem = null;
			bool enCat = false;
			int nCat = 0;
			int nPage = 0;
			// Every list is put in update mode here; the matching EndUpdate runs in the loop after
			// the settings.
			for (i = 0; i < 9; i++)
			{
				CadPropertyList cpl = (CadPropertyList)((TabItem)components.Components["tabSettings" + (i + 1).ToString()]).
						AttachedControl.Controls["propertyView" + (i + 1).ToString()];
				cpl.BeginUpdate();
			}

			string[] stList = null;
			// The setting index i is passed as the property id and stored in each column's Tag,
			// which links every control back to mListSettings[i].
			for (i = 0; i < CommonSet.mSectionCst[(int)nIdSection].mNumSettings; i++)
			{

				if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_NONE)
					continue;
				if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nView == 2)
					continue;
				// Page 10 takes no header, ordered list, colour, file or path settings, and
				// accepts at most 20 columns.
				if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nPage == 10 &&
				(pageSetting[9] == 20 ||
				CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_HEADER ||
				CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST ||
				CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR ||
				CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE ||
				CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE))
					continue;

				CommonSet.SETCUST_SET ss = CommonSet.mSectionCst[(int)nIdSection].mListSettings[i];
				// Changing page closes the open category by writing its property count into Tag;
				// that count decides later whether the category stays visible.
				if (ss.nPage != nPage)
				{
					if (catItem != null && nCat > 0)
					{
						catItem.Tag = nCat.ToString();
					}
					catItem = null;
					enCat = false;
					nCat = 0;
				}

				nPage = ss.nPage;
				// nPage is 1-based, so page 1 is counted in pageSetting[0] and page 10 in
				// pageSetting[9].
				pageSetting[ss.nPage - 1]++;

				string stDescrD = ss.nIdToolTip > 0 ?
					CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (int)ss.nIdToolTip, ss.stToolTip) :
					ss.stToolTip;
				// An empty description is built from message templates. A STRING shows its length
				// limit. An INTEGER, DOUBLE or PAR shows its bounds: for INTEGER, min "0" and max
				// "10" use 130 with both values, only min uses 131, and only max uses 132. With
				// neither bound set, the description stays empty.
				if (String.IsNullOrEmpty(stDescrD))
				{
					if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_STRING)
					{
						// qMax is used only when it lies strictly between 0 and MaxFormatStr; 0 or
						// a larger value gives MaxFormatStr.
						j = CadType.CastToInt(ss.qMax, 0);
						j = j > 0 && j < CadPiece.v2.CadPezzo.MaxFormatStr ? j : CadPiece.v2.CadPezzo.MaxFormatStr;
						stDescrD = CommonSet.ReplaceMultMessaggio(136, j.ToString(), "");
					}
					else
					{
						j = 0;
						if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
							j = 128;
						else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
							j = 129;
						else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
							j = 140;

						if (j > 0)
						{
							if (!String.IsNullOrEmpty(ss.stValMin) && !String.IsNullOrEmpty(ss.stValMax))
							{
								if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
									j = 130;
								else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
									j = 133;
								else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
									j = 137;
								stDescrD = CommonSet.ReplaceMultMessaggio(j, ss.stValMin, ss.stValMax);
							}
							else if (!String.IsNullOrEmpty(ss.stValMin))
							{
								if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
									j = 131;
								else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
									j = 134;
								else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
									j = 138;
								stDescrD = CommonSet.ReplaceMultMessaggio(j, ss.stValMin, "");
							}
							else if (!String.IsNullOrEmpty(ss.stValMax))
							{
								if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
									j = 132;
								else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
									j = 135;
								else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
									j = 139;
								stDescrD = CommonSet.ReplaceMultMessaggio(j, ss.stValMax, "");
							}
						}
					}
				}

				bool enAddImageSett = false;
				bool enEdgeProp = false;
				j = 0;
				// In the nest section the known field names get a default label message and an
				// image, and the four edge fields are marked as edge properties.
				if (locSection == CAD_PIECESECT._NEST)
				{
					enAddImageSett = true;
					// && binds tighter than ||, so each name is matched only when its own field
					// switch is above 0.
					if (CommonSet.m_enFieldATTR > 0 &&
					ss.stName == CmnStr.St_ATTR ||
					CommonSet.m_enFieldATTRNAMED > 0 &&
					ss.stName == CmnStr.St_ATTRNAMED)
					{
						j = 369;
					}
					else if (CommonSet.m_enFieldGRAIN > 0 &&
					ss.stName == CmnStr.St_GRAIN)
					{
						j = 1936;
					}
					else if (CommonSet.m_enFieldNEST > 0 &&
					ss.stName == CmnStr.St_NEST)
					{
						j = 1486;
					}
					else if (CommonSet.m_enFieldEDGET > 0 &&
					ss.stName == CmnStr.St_EDGET)
					{
						j = 2031;
						enEdgeProp = true;
					}
					else if (CommonSet.m_enFieldEDGEB > 0 &&
					ss.stName == CmnStr.St_EDGEB)
					{
						j = 2032;
						enEdgeProp = true;
					}
					else if (CommonSet.m_enFieldEDGEL > 0 &&
					ss.stName == CmnStr.St_EDGEL)
					{
						j = 2034;
						enEdgeProp = true;
					}
					else if (CommonSet.m_enFieldEDGER > 0 &&
					ss.stName == CmnStr.St_EDGER)
					{
						j = 2033;
						enEdgeProp = true;
					}
					else
					{
						enAddImageSett = false;
					}

					// Only string edge fields become edge lists.
					if (ss.nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_STRING)
						enEdgeProp = false;

					// isSpec_Edge is set for any string edge field whatever the edge count, while
					// isSpec_EdgeList needs more than one configured edge; the nesting-update
					// check at the top reads both.
					if (enEdgeProp)
						isSpec_Edge = true;

					if (CommonSet.mNestNumEdges <= 1)
						enEdgeProp = false;
					else if (enEdgeProp)
						isSpec_EdgeList = true;
				}

				// The label is the translated description, else the nest default message when no
				// description id is set, else the setting name.
				string titLab = ss.nIdDescr > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,
					(int)ss.nIdDescr, ss.stDescr) : ss.stDescr;
				if (ss.nIdDescr <= 0 && j > 0)
					titLab = CommonSet.LeggiMessaggio(j);
				if (String.IsNullOrEmpty(titLab))
					titLab = ss.stName;
				// titParamLab keeps the label without the parameter suffix and names the default
				// list items.
				string titParamLab = titLab;
				// With parameters enabled, numeric and list labels get a hint. For example, help
				// "p." and name "Len" turn "Length" into "Length (p.len). ".
				if (CommonSet.mSectionCst[(int)nIdSection].mEnParam > 0)
				{
					if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE ||
					ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR ||
					ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER ||
					ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_LIST)
					{
						titLab = titLab + " (" + CommonSet.mSectionCst[(int)nIdSection].stHelpParam +
							ss.stName.ToLowerInvariant() + "). ";
					}
				}

				string addList = "";
				if (ss.nPage < 10)
				{
					CadPropertyList cpl = (CadPropertyList)((TabItem)components.Components["tabSettings" + ss.nPage.ToString()]).
					AttachedControl.Controls["propertyView" + ss.nPage.ToString()];

					Property newProp = null;

					switch (ss.nTipo)
					{
						// A header closes the previous category and opens a new one with Tag "0".
						// An empty title sets enCat false, so the following properties are created
						// outside any category but are still counted.
						case CommonSet.TIPO_CUSTSET.SETTIPO_HEADER:
							if (catItem != null && nCat > 0)
							{
								catItem.Tag = nCat.ToString();
							}
							j = CadType.CastToInt(ss.stVarie, 0, 0, 1);
							catItem = cpl.CreateCategory(titLab);
							catItem.Expanded = true;
							catItem.Tag = "0";
							enCat = !String.IsNullOrEmpty(titLab) ? true : false;
							nCat = 0;
							break;
						case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
							// Every property created while a category is open increments nCat,
							// including those placed outside an untitled category.
							if (catItem != null)
								nCat++;
							newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null, i, titLab, Mask.EnFloat);
							newProp.Description = stDescrD;
							((CadEditBox)newProp).MaxLenght = 20;
							break;
						case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
							if (catItem != null)
								nCat++;
							// The nest tool-setup attribute is read-only. It is a text field when
							// a tool-setup title exists, otherwise an integer field.
							if (locSection == CAD_PIECESECT._NEST &&
							ss.stName == CmnStr.St_ATTR &&
							CommonSet.mCadTecno != null && CommonSet.mCadTecno.StatePar &&
							CommonSet.mEnAttrsWork && CommonSet.mCtrlTecno.bCustomB)
							{
								addList = CommonSet.mCadTecno.LeggiAttrezzaggioTitle((short)0);
								if (!String.IsNullOrEmpty(addList))
								{
									newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
										i, titLab, Mask.EnChar, MaskEditor.MaskStr);
									{
										((CadEditBox)newProp).MaskString = MaskString.Alphanumeric_Dot;
										((CadEditBox)newProp).AllowSpace = true;
										((CadEditBox)newProp).AllowNull = true;
										((CadEditBox)newProp).CharacterCasing = CharacterCasing.Normal;
										((CadEditBox)newProp).MaxLenght = CadPiece.v2.CadPezzo.MaxFormatStr;
									}
								}
								else
								{
									newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
										i, titLab, Mask.EnInteger, MaskEditor.MaskStr);
									((CadEditBox)newProp).MaxLenght = 20;
								}

								((CadEditBox)newProp).ReadOnly = true;
								newProp.Description = stDescrD;

							}
							else
							{
								newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
									i, titLab, Mask.EnInteger);
								newProp.Description = stDescrD;
								((CadEditBox)newProp).MaxLenght = 20;
							}
							break;
						case CommonSet.TIPO_CUSTSET.SETTIPO_STRING:
						case CommonSet.TIPO_CUSTSET.SETTIPO_PAR:
							{
								if (catItem != null)
									nCat++;

								// An edge field becomes a list of the configured edge names, with
								// the same length limit as a string.
								if (enEdgeProp)
								{
									stList = new string[CommonSet.mNestNumEdges];
									for (j = 0; j < CommonSet.mNestNumEdges; j++)
										stList[j] = CommonSet.mNestEdges[j];

									newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
										i, titLab, Mask.EnChar, MaskEditor.AsList);
									((CadEditBox)newProp).ListItems = stList;
									((CadEditBox)newProp).MaskString = MaskString.Alphanumeric_Dot;
									((CadEditBox)newProp).AllowSpace = true;
									((CadEditBox)newProp).AllowNull = true;
									((CadEditBox)newProp).AlphaNumeric = false;
									j = CadType.CastToInt(ss.qMax, 0);
									((CadEditBox)newProp).MaxLenght =
										j > 0 && j < CadPiece.v2.CadPezzo.MaxFormatStr ?
										j : CadPiece.v2.CadPezzo.MaxFormatStr;
									((CadEditBox)newProp).ShowCancel = true;

								}
								else
								{
									newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
										i, titLab, Mask.EnChar);
									// A PAR uses a file-name mask without spaces and turns on the
									// list's parameter event, switching its context menu to
									// locMenuHelp the first time.
									if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
									{
										{
											((CadEditBox)newProp).MaskString = MaskString.FileName;
											((CadEditBox)newProp).AllowSpace = false;
											((CadEditBox)newProp).AlphaNumeric = false;
										}
										if (!cpl.EnableParEvent)
										{
											cpl.EnableParEvent = true;
											cpl.ContextMenuStrip = locMenuHelp;
										}
										newProp.EnableParEvent = true;

									}
									else
									{
										{
											((CadEditBox)newProp).MaskString = MaskString.Alphanumeric_Dot;
											((CadEditBox)newProp).AllowSpace = true;
										}
									}
									((CadEditBox)newProp).AllowNull = true;
									((CadEditBox)newProp).CharacterCasing = CharacterCasing.Lower;
									// qMax limits the length only for STRING; a PAR always gets
									// MaxFormatStr.
									j = CadType.CastToInt(ss.qMax, 0);
									((CadEditBox)newProp).MaxLenght = j > 0 && j < CadPiece.v2.CadPezzo.MaxFormatStr &&
										ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_STRING ?
										j : CadPiece.v2.CadPezzo.MaxFormatStr;
								}

								newProp.Description = stDescrD;
							}
							break;
						case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
						case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
							// qMax is the highest item index, so the list has qMax+1 items,
							// indexed 0..j.
							j = CadType.CastToInt(ss.qMax, 1);
							addList = ss.nIdVarie > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,
								(int)ss.nIdVarie, ss.stVarie) : ss.stVarie;
							if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_LIST &&
							String.IsNullOrEmpty(addList))
							{
								// An empty nest attribute list is built from tool-setup titles
								// 0..j. Any '%' inside a title becomes a space so it does not
								// split the list.
								if (locSection == CAD_PIECESECT._NEST &&
							ss.stName == CmnStr.St_ATTR &&
								CommonSet.mCadTecno != null)
								{
									addList = CommonSet.mCadTecno.LeggiAttrezzaggioTitle((short)0);
									if (!String.IsNullOrEmpty(addList))
									{
										for (k = 1; k <= j; k++)
										{
											addList += '%' + CommonSet.mCadTecno.LeggiAttrezzaggioTitle((short)k).Replace(
												'%', ' ');
										}
									}
								}
								else if (j == 1)
									addList = stpard;
							}

							// Splitting into at most j+1 pieces keeps any further '%' in the last
							// item. Missing or empty items are named after the label. For example,
							// j = 2 and "A%B" give "A", "B" and "Length_2".
							string[] vList = addList.Split(new Char[] { '%' }, j + 1);
							if (vList.Length < j + 1)
								Array.Resize(ref vList, j + 1);
							for (k = 0; k <= j; k++)
							{
								vList[k] = String.IsNullOrEmpty(vList[k]) ?
									titParamLab + '_' + k : vList[k].Trim();
							}

							// A LIST becomes a drop-down starting at item 0. An ORDLIST becomes a
							// text field whose items are saved back into the section settings.
							if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_LIST)
							{
								if (catItem != null)
									nCat++;
								newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
									i, titLab, Mask.EnChar, MaskEditor.AsDropDown);
								((CadEditBox)newProp).ListItems = vList;
								((CadEditBox)newProp).Value = 0;
							}
							else
							{
								// For ORDLIST the item list is written back into the shared
								// section settings, with spaces encoded as &nbsp;. The '%' still
								// separates items.
								ss.stList = string.Join("%", vList);
								ss.stList = ss.stList.Replace(" ", "&nbsp;");
								CommonSet.mSectionCst[(int)nIdSection].mListSettings[i].stList = ss.stList;

								if (catItem != null)
									nCat++;
								newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
									i, titLab, Mask.EnChar, MaskEditor.MaskStr);
								((CadEditBox)newProp).AllowNull = true;
							}

							// Both kinds are read-only, so values change only through the list or
							// dialogs.
							newProp.Description = stDescrD;
							((CadEditBox)newProp).ReadOnly = true;
							break;
						// File and path fields accept up to 255 characters and can be cleared.
						case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
						case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
							if (catItem != null)
								nCat++;
							newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
								i, titLab, Mask.EnChar, MaskEditor.MaskStr);
							{
								newProp.Description = stDescrD;
								((CadEditBox)newProp).MaxLenght = 255;
								((CadEditBox)newProp).AllowNull = true;
								((CadEditBox)newProp).AllowSpace = true;
								((CadEditBox)newProp).CharacterCasing = CharacterCasing.Lower;
								((CadEditBox)newProp).ShowCancel = true;
							}
							break;
						// A colour field is read-only and can be cleared.
						case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
							if (catItem != null)
								nCat++;
							newProp = cpl.CreateProperty(catItem != null && enCat ? catItem : null,
								i, titLab, Mask.EnChar, MaskEditor.MaskStr);
							{
								newProp.Description = stDescrD;
								((CadEditBox)newProp).ShowCancel = true;
								((CadEditBox)newProp).ReadOnly = true;
							}
							break;
					}

					// The image is found by the setting name and scaled to 16x16.
					if (enAddImageSett)
					{
						if (newProp != null && imageList1.Images.IndexOfKey(ss.stName) >= 0)
						{
							newProp.NodeImage = new System.Drawing.Bitmap(imageList1.Images[ss.stName], 16, 16);
						}
					}

				}
				else
				{
					// The new column's index is the current column count, so columns follow
					// setting order and columnTipo[j] and colTable[j] describe the same column.
					j = cstTable.ColumnCount;
					columnTipo[j] = ss.nTipo;
					// Text columns allow 20 characters for numbers and MaxFormatStr otherwise.
					if (ss.nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_LIST)
					{
						colTable[j] = new DataGridViewTextBoxColumn();
						k = CadPezzo.MaxFormatStr;
						if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER) { k = 20; }
						else if (ss.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE) { k = 20; }
						((DataGridViewTextBoxColumn)colTable[j]).MaxInputLength = k;
					}
					else
					{
						k = CadType.CastToInt(ss.qMax, 1);
						addList = ss.nIdVarie > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (int)ss.nIdVarie, ss.stVarie) :
							ss.stVarie;
						// A LIST with qMax 1 and no items becomes a check box. Any other LIST
						// becomes a combo box, recorded as ORDLIST, with empty items named "_0",
						// "_1" and so on.
						if (String.IsNullOrEmpty(addList) && k == 1)
						{
							colTable[j] = new DataGridViewCheckBoxColumn();
						}
						else
						{
							columnTipo[j] = CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST;
							string[] vList = addList.Split(new Char[] { '%' }, k + 1);
							if (vList.Length < k + 1)
								Array.Resize(ref vList, k + 1);
							for (int ii = 0; ii <= k; ii++)
							{
								vList[ii] = String.IsNullOrEmpty(vList[ii]) ?
									"_" + ii : vList[ii].Trim();
							}

							colTable[j] = new DataGridViewComboBoxColumn();
							((DataGridViewComboBoxColumn)colTable[j]).Items.AddRange(vList);
							((DataGridViewComboBoxColumn)colTable[j]).MaxDropDownItems = k;
						}
					}
					colTable[j].SortMode = DataGridViewColumnSortMode.NotSortable;
					colTable[j].Tag = i.ToString();
					colTable[j].HeaderText = titLab;
					colTable[j].ToolTipText = stDescrD;
					colTable[j].MinimumWidth = 50;
					// Check box columns size to their header, combo columns to displayed cells,
					// and text columns fill the remaining width.
					if (columnTipo[j] == CommonSet.TIPO_CUSTSET.SETTIPO_LIST)
					{
						colTable[j].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
					}
					else
					{
						colTable[j].AutoSizeMode = columnTipo[j] == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST ?
						DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.Fill;
					}
					colTable[j].FillWeight = 100;
					cstTable.Columns.Add(colTable[j]);
				}
			}


			// The last open category is closed here because no page change follows it.
			if (catItem != null && nCat > 0)
			{
				catItem.Tag = nCat.ToString();
			}

			// Categories with a count of 0 are hidden, and each one reduces the page count. A page
			// holding one header and no properties drops from 1 to 0, so its list is cleared and
			// its tab stays hidden.
			for (i = 0; i < 9; i++)
			{
				CadPropertyList cpl = (CadPropertyList)((TabItem)components.Components["tabSettings" + (i + 1).ToString()]).
				AttachedControl.Controls["propertyView" + (i + 1).ToString()];
				if (pageSetting[i] > 0)
				{

					foreach (Category cat in cpl.Categories.Values)
					{
						if (CadType.CastToInt(cat.Tag, 0) <= 0)
						{
							cat.Visible = false;
							pageSetting[i]--;
						}
					}

					if (pageSetting[i] <= 0)
					{
						cpl.Clear();
					}

				}

				cpl.EndUpdate();
			}

			// Only pages with a positive count are shown; for page 10 the grid gets its rows as
			// well.
			for (i = 0; i < 10; i++)
			{
				if (pageSetting[i] > 0)
				{
					if (i < 9)
					{
						TabItem tbi = (TabItem)components.Components["tabSettings" + (i + 1).ToString()];
						TabControlPanel tbp = (TabControlPanel)tbi.AttachedControl;
						CadPropertyList cpl = (CadPropertyList)tbp.Controls["propertyView" + (i + 1).ToString()];
						tbi.Visible = true;
						tbp.Visible = true;
						cpl.Visible = true;
					}
					else
					{
						// Row headers show the row index, or with parameters enabled the help
						// prefix with "valoreProgressivo" for row 0 and "valore" plus the index
						// for the other rows.
						cstTable.RowCount = (int)CommonSet.mSectionCst[(int)nIdSection].mRowsTable;
						for (j = 0; j < cstTable.RowCount; j++)
						{
							if (CommonSet.mSectionCst[(int)nIdSection].mEnParam <= 0)
							{
								cstTable.Rows[j].HeaderCell.Value = j.ToString();
							}
							else
							{
								if (j == 0)
								{
									cstTable.Rows[j].HeaderCell.Value =
									"(" + CommonSet.mSectionCst[(int)nIdSection].stHelpParam + "valoreProgressivo). ";
								}
								else if (j > 0)
								{
									cstTable.Rows[j].HeaderCell.Value =
									"(" + CommonSet.mSectionCst[(int)nIdSection].stHelpParam + "valore" + j.ToString() + "). ";
								}

							}
						}
						pgT.Visible = true;
					}
				}
			}

			// ClosePezzo is reached only after a full build.
			ClosePezzo();
		}
	}
}
