/*
 * Edits the per-face geometry settings and the per-section custom settings of the options form.
 * UpdateOneFace fills the listOneFace property list from one row of locGeoFaces, and stores that
 * row number in the Tag of property 1; ListOneFace_Changed and ListOneFace_Browse read that Tag to
 * write edits back into the same row. For sections, CntSectors_SelectedIndexChanged saves the
 * controls into the arrays of the previous section with SaveCstSector. It then calls
 * LoadCstSector, which copies the section from CommonSet on its first visit and rebuilds
 * lstSector. Both handlers act only while isLoad is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;

using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo {
	public partial class frmSetOptions: Form {

		/// <summary>
		/// Aggiorna dal dato della grigliaFaccia/Sezione la lista delle proprietà (una faccia)
		/// </summary>
		private void UpdateOneFace(DevComponents.DotNetBar.ButtonItem buttonItem) {

			// Remember isLoad and clear it, so the property edits below do not trigger the change
			// handlers; the old value is restored at the end.
			bool isCResetLoad = isLoad;
			isLoad = false;
			// The button name holds the face number; it falls back to 1 when it is not numeric.
			// Values outside 1..6 leave the list untouched.
			nRow = (short)CadType.CastToInt(((DevComponents.DotNetBar.BaseItem)buttonItem).Name, 1);
			if(nRow < 1 || nRow > 6) { return; }
			int nIsysFaces = cntSysFaces.SelectedIndex;
			bool isDIM_xy = cntDIM_xy.Checked;   

			picP01.Visible = (nIsysFaces > 0);
			picP01.Image = imgListP01.Images["_R" + nRow.ToString()];   
			// Column 0 of locGeoFaces is the active flag. Column 1 is the value shown in property
			// 2, and column 2 is the face direction shown in property 3.
			bool isActive = (locGeoFaces[nRow - 1, 0] != 0);
			listOneFace.BegingRefresh();
			((CadEditBox)listOneFace.Properties[1]).Value = isActive;
			((Control)listOneFace.Properties[1]).Tag = nRow;
			((CadEditBox)listOneFace.Properties[2]).Value = locGeoFaces[nRow - 1, 1];
			// The value in column 1 must be unique among the six faces; a duplicate marks property
			// 2 as in error.
			bool isTestOk = true;
			for(byte i = 1; i <= 6; i++) {
				if(i != nRow) {
					if(locGeoFaces[i - 1, 1] == locGeoFaces[nRow - 1, 1]) {
						isTestOk = false;
						break;
					}
				}
			}
			((PropertyItem)listOneFace.Properties[2]).InError = !isTestOk;

			((CadEditBox)listOneFace.Properties[3]).Value = locGeoFaces[nRow - 1, 2];
			//#### testfaces
			int[] arrTest = new int[5];
			// Each face is a closed loop of four vertex numbers, with the first repeated at the
			// end so the last edge closes the loop.
			if(nRow == 1) {
				arrTest[0] = 1; arrTest[1] = 2; arrTest[2] = 3; arrTest[3] = 4; arrTest[4] = 1;
			} else if(nRow == 2) {
				arrTest[0] = 5; arrTest[1] = 6; arrTest[2] = 7; arrTest[3] = 8; arrTest[4] = 5;
			} else if(nRow == 3) {
				arrTest[0] = 5; arrTest[1] = 6; arrTest[2] = 2; arrTest[3] = 1; arrTest[4] = 5;
			} else if(nRow == 4) {
				arrTest[0] = 6; arrTest[1] = 7; arrTest[2] = 3; arrTest[3] = 2; arrTest[4] = 6;
			} else if(nRow == 5) {
				arrTest[0] = 8; arrTest[1] = 7; arrTest[2] = 3; arrTest[3] = 4; arrTest[4] = 8;
			} else if(nRow == 6) {
				arrTest[0] = 5; arrTest[1] = 8; arrTest[2] = 4; arrTest[3] = 1; arrTest[4] = 5;
			}
			// Entry 0 is the empty choice. Entries 1..4 are the edges in loop order and 5..8 are
			// the same edges reversed; for face 1 they are 1;2, 2;3, 3;4, 4;1, then 1;4, 4;3, 3;2,
			// 2;1.
			arrFaceP0P1 = new string[] { "",    //none
        arrTest[0].ToString() + ";" + arrTest[1].ToString(),
        arrTest[1].ToString() + ";" + arrTest[2].ToString(),
        arrTest[2].ToString() + ";" + arrTest[3].ToString(),
        arrTest[3].ToString() + ";" + arrTest[4].ToString(),
        arrTest[4].ToString() + ";" + arrTest[3].ToString(),
        arrTest[3].ToString() + ";" + arrTest[2].ToString(),
        arrTest[2].ToString() + ";" + arrTest[1].ToString(),
        arrTest[1].ToString() + ";" + arrTest[0].ToString()
      };
			((CadEditBox)listOneFace.Properties[4]).ListItems = arrFaceP0P1;
			string locVal = "";
			int intIndex = 0;
			// The stored P0;P1 pair is looked up only when the face system index is 1. The counter
			// stops at the position of the matching entry; otherwise property 4 shows entry 0.
			if(nIsysFaces == 1) {
				if(locGeoFaces[nRow - 1, 3] > 0) {
					locVal = locGeoFaces[nRow - 1, 3].ToString() + ";" + locGeoFaces[nRow - 1, 4].ToString();
					foreach(string arrP0 in arrFaceP0P1) {
						if(arrP0 == locVal) {
							break;
						}
						intIndex += 1;
					}
				}
			}
			((CadEditBox)listOneFace.Properties[4]).Value = intIndex;
			((CadEditBox)listOneFace.Properties[4]).Enabled = isActive && (nIsysFaces != 0);

			// Columns 5 and 6 hold the direction flag and the number of the dimension. For
			// example, 0 and 3 display "DimX 3", and 1 and 3 display "DimY 3".
			locVal = "NONE";
			intIndex = 0;
			if(isDIM_xy) {
				locVal = locGeoFaces[nRow - 1, 5] == 0 ? "DimX " : "DimY ";
				locVal += locGeoFaces[nRow - 1, 6].ToString();
			}
			((CadEditBox)listOneFace.Properties[6]).Value = locVal;
			((CadEditBox)listOneFace.Properties[6]).Enabled = isActive && isDIM_xy;

			listOneFace.EndRefresh();
			isLoad = isCResetLoad;
		}

		/// <summary>
		/// Opens the dimension dialog for property 6 only. Other properties just get their current
		/// text echoed back through e.FillWidth.
		/// </summary>
		private void ListOneFace_Browse(object sender, BrowserEventArg e) {
			if(!isLoad) { return; }
			locProp = (Property)sender;
			if(locProp == null) { return; }
			// The face row comes from the Tag set by UpdateOneFace, not from the sender.
			nRow = CadType.CastToInt(((Control)listOneFace.Properties[1]).Tag.ToString(), 0);
			if(nRow < 1 || nRow > 6) { return; }
			string locVal = CadType.CastStFromObj(((CadEditBox)locProp).Value);

			e.FillWidth = locVal;
			//#### seleziona 
			if(locProp.Id != 6) { return; }
			frmGeoAdd setOneGeo = new frmGeoAdd();
			Int16 qdx = (Int16)locGeoFaces[nRow - 1, 5];
			Int16 qqxy = (Int16)locGeoFaces[nRow - 1, 6];
			setOneGeo.SistemaForm(qdx, qqxy);
			// The dialog result is written to columns 5 and 6 only on OK; a cancel keeps the old
			// values and the old text.
			if(setOneGeo.ShowDialog(this) == DialogResult.OK) {
				locGeoFaces[nRow - 1, 5] = setOneGeo.DirX;
				locGeoFaces[nRow - 1, 6] = setOneGeo.QuadXY;
				locVal = locGeoFaces[nRow - 1, 5] == 0 ? "DimX " : "DimY ";
				locVal += locGeoFaces[nRow - 1, 6].ToString();
				e.FillWidth = locVal;
			}
			try {
				setOneGeo.Dispose();
				setOneGeo = null;
			} catch { }
		}

		/// <summary>
		/// Writes a single property edit back into the current row of locGeoFaces.
		/// </summary>
		private void ListOneFace_Changed(object sender, ValueEventArgs e) {
			if(!isLoad) { return; }
			locProp = (Property)sender;
			if(locProp == null) { return; }
			nRow = CadType.CastToInt(((Control)listOneFace.Properties[1]).Tag.ToString(), 0);
			if(nRow < 1 || nRow > 6) { return; }
			bool isActive = (locGeoFaces[nRow - 1, 0] != 0);
			DevComponents.DotNetBar.ButtonItem setButton = (DevComponents.DotNetBar.ButtonItem)lstFaces.Items[nRow - 1];

			string locVal = CadType.CastStFromObj(e.NewValue);
			int loc_0 = 0;

			// Toggling the active flag also enables or disables properties 4 and 6. It switches
			// the face button between the images "_R n" and "_R n_F", where n is the face number.
			if(locProp.Id == 1) {
				loc_0 = CadType.CastToInt(locVal, 0);
				isActive = (loc_0 != 0);
				locGeoFaces[nRow - 1, 0] = (byte)(isActive ? 1 : 0);
				((CadEditBox)listOneFace.Properties[4]).Enabled = isActive && (cntSysFaces.SelectedIndex != 0);
				((CadEditBox)listOneFace.Properties[6]).Enabled = isActive && cntDIM_xy.Checked;
				setButton.ImageIndex = imageList1.Images.IndexOfKey(isActive ? ("_R" + nRow.ToString()) : "_R" + nRow.ToString() + "_F");
				return;
			}
			//####
			if(locProp.Id == 2) { //qDim
				// Values outside 1..6 are refused by cancelling the edit. Accepted values are
				// stored even when they duplicate another face; that case is only flagged as an
				// error.
				loc_0 = CadType.CastToInt(locVal, 0);
				if(loc_0 < 1 || loc_0 > 6) {
					e.Cancel = true;
					return;
				}
				locGeoFaces[nRow - 1, 1] = loc_0;
				isActive = true;
				for(byte i = 1; i <= 6; i++) {
					if(i != nRow) {
						if(locGeoFaces[i - 1, 1] == loc_0) {
							isActive = false;
							break;
						}
					}
				}
				((PropertyItem)locProp).InError = !isActive;
			} else if(locProp.Id == 4) {   //P0P1
				// The new value is an index into arrFaceP0P1, and an index out of range falls back
				// to the empty entry 0.
				loc_0 = CadType.CastToInt(locVal, 0);
				if(loc_0 < 0 || loc_0 >= arrFaceP0P1.GetLength(0)) {
					loc_0 = 0;
				}
				string locColl = arrFaceP0P1[loc_0];
				CommonSet.SET_CSTGEO newGeoSpot = new CommonSet.SET_CSTGEO();
				// Entries have the form "a;b" with single-digit vertex numbers, so characters 0
				// and 2 are the two points; the empty entry gives 0 and 0.
				newGeoSpot.nPnt0 = (byte)(locColl.Length > 2 ? CadType.CastToInt(locColl[0].ToString(), 0) : 0);
				newGeoSpot.nPnt1 = (byte)(locColl.Length > 2 ? CadType.CastToInt(locColl[2].ToString(), 0) : 0);
				// TestGeoFace works out nZdir from the point pair, the face number and the face
				// system. The point values are read back from newGeoSpot after the call rather
				// than from the chosen entry.
				newGeoSpot.TestGeoFace((Int16)nRow, (CommonSet.GEO_FACES)(Int16)cntSysFaces.SelectedIndex);
				//#### Update value
				locGeoFaces[nRow - 1, 3] = newGeoSpot.nPnt0;
				locGeoFaces[nRow - 1, 4] = newGeoSpot.nPnt1;
				locGeoFaces[nRow - 1, 2] = newGeoSpot.nZdir;     //facedir
				((CadEditBox)listOneFace.Properties[3]).Value = locGeoFaces[nRow - 1, 2];
			}
		}

		//================================================================================
		//Algoritmi della lista dello settings
		//================================================================================
		private void CntSectors_SelectedIndexChanged(object sender, EventArgs e) {
			// Saving must run first: SaveCstSector writes to nIdSection, which still points to the
			// old section until LoadCstSector reassigns it.
			if(!isLoad) { return; }
			//Update della precedente selezionata
			SaveCstSector();
			LoadCstSector();
		}

		/// <summary>
		/// Each UpdateOneType call stores a control value into the section's array and returns the
		/// section's change flag, which is passed on from call to call. Nothing is saved while
		/// CommonSet.bChangedIni is set.
		/// </summary>
		private void SaveCstSector() {
			if(CommonSet.bChangedIni) {
				return;
			}
			isCstChanged[nIdSection] = CommonSet.UpdateOneType(ref mEnError[nIdSection], (byte)(cntCstError.Checked ? 1 : 0), isCstChanged[nIdSection]);
			// The help flag is read only outside the essential level, the same condition under
			// which LoadCstSector sets that checkbox.
			if(!CommonSet.IsLevelEssential(true)) {
				isCstChanged[nIdSection] = CommonSet.UpdateOneType(ref mEnParam[nIdSection], (byte)(cntCstHelp.Checked ? 1 : 0), isCstChanged[nIdSection]);
			}
			isCstChanged[nIdSection] = CommonSet.UpdateOneType(ref mStoreMx[nIdSection], (byte)(cntCstMx.Checked ? 1 : 0), isCstChanged[nIdSection]);
			isCstChanged[nIdSection] = CommonSet.UpdateOneType(ref mRowTable[nIdSection], CadType.CastToInt(CadType.CastStFromObj(cntCstRow.Value), 1, 1, 16), isCstChanged[nIdSection]);
			//### User add setting
			if(isSectorChanged) {
				// isSectorChanged forces the section to count as changed and is then cleared for
				// the next section.
				isCstChanged[nIdSection] = true;
			}
			isSectorChanged = false;
		}

		private void LoadCstSector() {
			int iloc;
			int locId;
			int locPage;

			nIdSection = cntSectors.SelectedIndex;
			itemName = "";

			// A section is copied from CommonSet only on its first visit; later visits reuse the
			// local arrays, so unsaved edits survive switching sections.
			if(nLoadSection[nIdSection] == 0) {
				mNumSettings[nIdSection] = CommonSet.mSectionCst[nIdSection].mNumSettings;
				mStoreMx[nIdSection] = CommonSet.mSectionCst[nIdSection].mStoreMx;
				mEnParam[nIdSection] = CommonSet.mSectionCst[nIdSection].mEnParam;
				mEnError[nIdSection] = CommonSet.mSectionCst[nIdSection].mEnError;
				mRowTable[nIdSection] = CommonSet.mSectionCst[nIdSection].mRowsTable;
				// All 150 slots are reset to SETTIPO_NONE, and only the first mNumSettings are
				// filled from the section.
				for(iloc = 0; iloc < 150; iloc++) {
					mLocSettings[nIdSection, iloc].nTipo = CommonSet.TIPO_CUSTSET.SETTIPO_NONE;
					if(iloc < mNumSettings[nIdSection]) {
						mLocSettings[nIdSection, iloc] = CommonSet.mSectionCst[nIdSection].mListSettings[iloc];
						mLocSettings[nIdSection, iloc].qMin = "1";
						mLocSettings[nIdSection, iloc].qMax = "1";
						if(mLocSettings[nIdSection, iloc].nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) {
							locPage = 0;
							locId = 0;
							for(; locPage < 10; locPage++) {
								// Each of the 10 strings in mLocCstMx lists ';'-separated names,
								// some written as "name:...". A name counts as present only at the
								// start or right after a ';', and only when followed by ';' or
								// ':'.
								if(!string.IsNullOrEmpty(mLocCstMx[nIdSection, locPage])) {
									if(mLocCstMx[nIdSection, locPage].IndexOf(mLocSettings[nIdSection, iloc].stName) >= 0) {
										if(mLocCstMx[nIdSection, locPage].IndexOf((mLocSettings[nIdSection, iloc].stName + ";")) != 0 &&
												mLocCstMx[nIdSection, locPage].IndexOf((mLocSettings[nIdSection, iloc].stName + ":")) != 0 &&
												mLocCstMx[nIdSection, locPage].IndexOf((";" + mLocSettings[nIdSection, iloc].stName + ";")) < 0 &&
												mLocCstMx[nIdSection, locPage].IndexOf((";" + mLocSettings[nIdSection, iloc].stName + ":")) < 0) {
											locId = 0;
										} else {
											locId = 1;
										}
										if(locId != 0) {
											// The name's position among the tokens becomes qMax
											// and the page becomes qMin, both 1-based. For
											// example, with "A;B:3;C" on page index 2 and name B,
											// qMin is "3" and qMax is "2".
											string[] collItem = mLocCstMx[nIdSection, locPage].Split(new char[] { ';' });
											locId = 0;
											foreach(string locName in collItem) {
												if(locName != null && (locName == mLocSettings[nIdSection, iloc].stName || locName.IndexOf((mLocSettings[nIdSection, iloc].stName + ":")) == 0)) {
													break;
												}
												locId++;
											}
											mLocSettings[nIdSection, iloc].qMin = (++locPage).ToString();
											mLocSettings[nIdSection, iloc].qMax = (++locId).ToString();
										}
									}
								}
							}
						}
					}
				}
				nLoadSection[nIdSection] = 1;
			}
			// A section holds at most 150 settings, so adding is disabled at that count.
			btnCstAdd.Enabled = (mNumSettings[nIdSection] < 150);

			if(!CommonSet.IsLevelEssential(true)) {
				cntCstHelp.Checked = (mEnParam[nIdSection] > 0);
			}
			cntCstError.Checked = (mEnError[nIdSection] > 0);

			cntCstMx.Checked = (mStoreMx[nIdSection] > 0);
			cntCstRow.Value = mRowTable[nIdSection];
			//### Load par in list
			lstSector.BeginUpdate();
			lstSector.Items.Clear();
			DevComponents.DotNetBar.ButtonItem setButton = null;
			// Ten category buttons are added first, _c1 to _c10; the last one is labelled "Free
			// parameters".
			for(locPage = 1; locPage <= 10; locPage++) {
				if(locPage < 10) {
					setButton = new DevComponents.DotNetBar.ButtonItem("_c" + locPage.ToString(), "Cat." + locPage.ToString());
				} else {
					setButton = new DevComponents.DotNetBar.ButtonItem("_c" + locPage.ToString(), "Free parameters");
				}
				setButton.FontBold = true;
				setButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
				setButton.OptionGroup = "LstSector";
				setButton.ImageIndex = imgSector.Images.IndexOfKey("_parPage");
				lstSector.Items.Add(setButton);
			}
			numInTable = 0;
			for(iloc = 0; iloc < mNumSettings[nIdSection]; iloc++) {
				locPage = mLocSettings[nIdSection, iloc].nPage;
				// Pages outside 1..10 are shown under page 1.
				if(locPage < 1 || locPage > 10) {
					locPage = 1;
				}
				if(mLocSettings[nIdSection, iloc].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) {
					//#### add header
					setButton = new DevComponents.DotNetBar.ButtonItem("_hd" + nidHeader.ToString(),
						"Header");
					// nidHeader keeps the header button names unique.
					nidHeader++;
					setButton.ImageIndex = imgSector.Images.IndexOfKey("_separator");
				} else {
					setButton = new DevComponents.DotNetBar.ButtonItem(mLocSettings[nIdSection, iloc].stName,
						mLocSettings[nIdSection, iloc].stName);
					setButton.ImageIndex = imgSector.Images.IndexOfKey("_parsetting");
				}
				setButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
				setButton.OptionGroup = "LstSector";
				// The Tag holds the setting's index in mLocSettings.
				setButton.Tag = iloc.ToString();
				// For pages 1..9 the setting is inserted just before the next category button, so
				// it ends up last in its own group and the settings keep their order. Page 10 has
				// no following button, so its settings are appended and counted in numInTable.
				if(locPage < 10) {
					locId = lstSector.Items.IndexOf("_c" + (locPage + 1).ToString());
					lstSector.Items.Insert(locId, setButton);
				} else {
					lstSector.Items.Add(setButton);
					numInTable++;
				}
			}
			lstSector.EndUpdate();

			((DevComponents.DotNetBar.ButtonItem)lstSector.Items[0]).Checked = true;
			// The first category is selected. The change flag is then reset, because loading the
			// controls is not a user edit.
			UpdateItemClick((DevComponents.DotNetBar.ButtonItem)lstSector.Items[0]);
			isCstChanged[nIdSection] = false;
		}

		private void LstSector_ItemClick(object sender, EventArgs e) {
			if(!isLoad || !lstSector.Enabled) {
				return;
			}
			// Only ButtonItem senders are handled, compared by type name.
			if(sender.GetType().Name != "ButtonItem")
				return;

			DevComponents.DotNetBar.ButtonItem buttonItem = (DevComponents.DotNetBar.ButtonItem)sender;
			UpdateItemClick(buttonItem);
		}
	}
}
