/*
 * Saves the program's settings into the INI store mCadIni[0], with some customizer data going to
 * two separate config files in the customizer config directory. The method returns early unless an
 * INI store exists and MasterInstanceCAD accepts this instance. After that, groups of keys are
 * written in a fixed order. Each group is gated by its own flag: offline mode, mWriteConfig,
 * mWriteCustom, bChangedIni or active nesting. Some keys are written on every save. Several
 * sub-components are read through WriteSettings and then released with DestroyCom(false), always
 * in that order. The save also advances the debug-edit run counter, which switches debug editing
 * off after enough saves.
 */
using System;
using System.Drawing;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadLabel;
using RalneVo.CadDataWork.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadSquare;
using RalneVo.CadOpti.v2;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	// static definitions
	static partial class CommonSet
	{
		/// <summary>
		/// Everything is written through the IniWriteValue* helpers keyed by section and key name,
		/// so a reader of these values must use the same section constants and key strings.
		/// </summary>
		private static void SaveRegistryValues()
		{
			// Every write goes to mCadIni[0]. With no INI array loaded, the method writes nothing
			// and returns, so none of the state changes below (debug counter, added-items string)
			// happen either.
			if (mCadIni == null)
				return;
			// Only when MasterInstanceCAD(false, false) passes does this instance write. Otherwise
			// the settings files are left as they are.
			if (!MasterInstanceCAD(false, false))
				return;
			//
			int i, j, k;
			// Holds the descriptor string built for each customizer setting in the CUSTSET_FILECFG
			// loop. It is reset at the start of each setting, so nothing carries over between
			// entries.
			string stgMisuraUnit = String.Empty;
			//
			if (!mEnOFFLine)
			{
				// save only not offline
				for (i = 1; i <= 10; i++)
				{
					// Writes exactly ten MRU keys, suffixed 1 to 10, taken from list indexes 0 to
					// 9. For example, key 3 takes mListMRU[2]. A null list or an empty entry
					// passes null as the value. A non-null list must hold at least ten entries.
					mCadIni[0].IniWriteValueString(Stg_Directory_MRU, Stg_FileName_MRU + i.ToString(), ((mListMRU == null || String.IsNullOrEmpty(mListMRU[i - 1])) ? null : mListMRU[i - 1]));
				}
				// Stores the open dialog's initial folder and initial conversion type in the MRU
				// section, next to the recent-file keys.
				mCadIni[0].IniWriteValueString(Stg_Directory_MRU, Stg_OpenDirIniT, strOpen.bFileDlgInitialDirectory);
				mCadIni[0].IniWriteValueLong(Stg_Directory_MRU, Stg_OpenTypeIniT, strOpen.bFileConvInitial);
				// The multi-file read and write paths and types, the code point and the verbose
				// and overwrite flags all share the MRU section. Like the MRU list, they are
				// skipped while mEnOFFLine is set.
				mCadIni[0].IniWriteValueString(Stg_Directory_MRU, Stg_PathRead, mPathReadMulti);
				mCadIni[0].IniWriteValueLong(Stg_Directory_MRU, Stg_TipoRead, mTipoReadMulti);
				mCadIni[0].IniWriteValueString(Stg_Directory_MRU, Stg_PathWrite, mPathWriteMulti);
				mCadIni[0].IniWriteValueLong(Stg_Directory_MRU, Stg_TipoWrite, mTipoWriteMulti);
				mCadIni[0].IniWriteValueLong(Stg_Directory_MRU, Stg_CodePoint, mCodeMulti);
				mCadIni[0].IniWriteValueBool(Stg_Directory_MRU, Stg_WriteVerbose, mMultiVerbose);
				mCadIni[0].IniWriteValueBool(Stg_Directory_MRU, Stg_WriteOver, mWriteOver);
			}
			// The field itself is rebuilt on every save, not just the written value, so after this
			// call mStringAdded always matches the stored key.
			mStringAdded = String.Empty;
			if (mListADDED != null)
			{
				// Scans at most 15 entries and stops at the first value of zero or below, which
				// acts as a terminator. Each kept value is followed by STR_UNITSEP. For example,
				// {4, 9, 0, ...} gives "4" + sep + "9" + sep. A null list or a leading zero gives
				// an empty string. The list needs 15 entries unless a terminator comes earlier.
				for (i = 0; i < 15; i++)
				{
					if (mListADDED[i] <= 0)
						break;
					mStringAdded = mStringAdded + mListADDED[i].ToString() + STR_UNITSEP;
				}
			}
			// Written on every save, online or offline, unlike the MRU group above.
			mCadIni[0].IniWriteValueString(Stg_Directory_MRU, Stg_ItemsADDED, mStringAdded);
			// internal debug
			if (!mDebugEdit || CurrentPasswordLevel >= CadPezzo.MinLevelMacro)
				mDebugRun = 0;
			else
			{
				// Debug editing counts saves. While it is on and the password level is below
				// CadPezzo.MinLevelMacro, each save adds one to mDebugRun. The save that finds the
				// counter at 20 turns debug editing off and zeroes the counter. With editing off,
				// or with a high enough level, the counter is simply zeroed.
				if (mDebugRun >= 20)
				{
					mDebugEdit = false;
					mDebugRun = 0;
				}
				else
					mDebugRun++;
			}
			// restart run
			mCadIni[0].IniWriteValueLong("App_Settings", "DebugRun", mDebugRun);
			// DebugEditRuns is stored as false on every save whatever mDebugEdit holds. The live
			// flag reaches mCadSystem.SetDebug only inside the mWriteConfig block.
			mCadIni[0].IniWriteValueBool("App_Settings", "DebugEditRuns", false);
			// write style program
			mCadIni[0].IniWriteValueLong("App_Settings", "bManagerStyle", mManagerStyle);
			// ColorTranslator.ToOle turns the Color into an OLE colour integer so it fits a long
			// key. The same conversion is used for the nesting colours further down.
			mCadIni[0].IniWriteValueLong("App_Settings", "bManagerColorBar", ColorTranslator.ToOle(mManagerColor));
			// only if can write
			if (mWriteConfig)
			{
				// Info
				mCadIni[0].IniWriteValueString("App_Settings", Stg_CadAppVer, Application.ProductVersion.Replace('.', ','));	// last version save
				// The debug flag and the machine setting go to the mCadSystem object rather than
				// to mCadIni[0], so they are not in this INI section.
				mCadSystem.SetDebug(mDebugEdit);
				//
				mCadSystem.PutIniLong(CadUtility.SYS_CvtMachine, mSettingMachine);
				mCadIni[0].IniWriteValueLong("App_Settings", "SettingConfig", mSettingConfig);
				mCadIni[0].IniWriteValueLong("App_Settings", "ConfigLevel", mLevelConfig);
				mCadIni[0].IniWriteValueBool("App_Settings", "bStandAlone", mStandAlone);
				// MasterInstanceCAD is asked again, this time with true as its first argument. The
				// watcher file name is stored only when this stricter call also passes.
				if (MasterInstanceCAD(true, false))
					mCadIni[0].IniWriteValueString("App_Settings", "FileToSendWatcher", mWatcherFile);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "SettingInch", mSettingInch);
				// The decimal separator is stored as a code, not as a character: 0 when mCharSep
				// is '.', 1 for any other character such as ','.
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "SettingDecim", ((mCharSep == '.') ? 0 : 1));
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bSaveTecnoCfgEdi", mSaveLormeBex);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bReadOnlyConfig", mReadOnlyConfig);
				mCadIni[0].IniReadValueBool("App_Settings", "LavoroOFFLine", mHwOffLine);
				//
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEditSub", mEnEditSub);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEditDim", mEnEditDim);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEditAttribute", mEnEditAttribute);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "PrgHideJ", mPrgHideJ);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "PrgHideR", mPrgHideR);
				//
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEsclL", mEnEsclL);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEsclK", mEnEsclK);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEsclK1", mEnEsclK1);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEsclK2", mEnEsclK2);
				//
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFindReplace", mEnFindReplace);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEditProps", mEnEditProps);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEditSet", mEnEditSet);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFilterSpec", mEnFilterSpec);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFilterB", mEnFilterB);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFilterO", mEnFilterO);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFilterK", mEnFilterK);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFilterK1", mEnFilterK1);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFilterK2", mEnFilterK2);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnFilterDraw", mEnFilterTec);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMarker", mEnMarker);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnSnapSide", mEnSnapSide);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "mEnKeyChg", mEnKeyChg);
				//
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuViewPr", mEnMenuViewPr);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuToolGen", mEnMenuToolGen);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuToolPr", mEnMenuToolPr);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuBuild", mEnMenuBuild);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuDraw", mEnMenuDraw);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnApplyPiece", mEnApplyPiece);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnApplyBlock", mEnApplyBlock);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnApplyApp", mEnApplyAdv);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnApplyMisura", mEnApplyMisura);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnApplyQuota", mEnApplyQuota);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuWork", mEnMenuWork);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuUnic", mEnMenuUnic);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuAdded", mEnMenuAdded);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnMenuTools", mEnMenuTools);
				//
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bViewTecnoLocal", mViewTecnoLocal);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnGlyph", mEnGlyph);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnGlyphCst", mEnGlyphCst);
				//
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnEmpty", mEnEmpty);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnTrim", mEnTrim);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnBuild", mEnBuild);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnTlav", mEnTlav);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnSpline", mEnSpline);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "EnPlotter",mEnPlotter);
				//
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarEdit", mEdit_barEdit);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarEditWork", mEdit_barEditWork);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarApply", mApplica_barApply);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarDraw", mApplica_barDraw);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarToolAdv", mApplica_barToolAdv);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarToolGen", mTools_barToolGen);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarToolPr", mTools_barToolPr);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarToolBuild", mTools_barToolBuild);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarToolNest", mTools_barToolNest);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarZoom", mView_barZoom);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarViste", mView_barViste);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarViewCst", mView_barViewCst);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarViewRf", mView_barViewRf);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.bBarViewGeo", mView_barViewGeo);
				//
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.mMenu_CtrlAscii", mMenu_CtrlAscii);
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.mMenu_CtrlDraw", mMenu_CtrlDraw);
				// silent commands
				mCadIni[0].IniWriteValueString(Stg_Section_BarLoc, "SSS.mCommand_Silent", mCommand_Silent);
				//
				for (i = 0; i < 4; i++)
				{
					// Exactly four customizer sections are saved, so mSectionCst needs at least
					// four entries. Each section gets four counters under its own mNameIni, and
					// then SaveRegistrySection handles the section-specific part with the same
					// index.
					mCadIni[0].IniWriteValueLong(mSectionCst[i].mNameIni, "StoreMxPar", mSectionCst[i].mStoreMx);
					mCadIni[0].IniWriteValueLong(mSectionCst[i].mNameIni, "EnError", mSectionCst[i].mEnError);
					mCadIni[0].IniWriteValueLong(mSectionCst[i].mNameIni, "EnParam", mSectionCst[i].mEnParam);
					mCadIni[0].IniWriteValueLong(mSectionCst[i].mNameIni, "RowsTable", mSectionCst[i].mRowsTable);
					SaveRegistrySection((short)i);
				}
				// write customizer values
				if (!bChangedIni)
				{
					// USER_DIM_1.CFG gets 25 custom parameter keys per section, STR_ParMxCustom
					// plus 1 to 25, taken from m_protCstMx[i, k - 1]. Empty or null entries are
					// passed as null, so m_protCstMx must be at least 4 by 25.
					CadIniFile cus_ini = new CadIniFile(mCadSystem.GetDirCadCstConfig() + "USER_DIM_1.CFG");
					for (i = 0; i < 4; i++)
					{
						for (k = 1; k <= 25; k++)
							cus_ini.IniWriteValueString(mSectionCst[i].mNameIni, STR_ParMxCustom + k.ToString(), (!String.IsNullOrEmpty(m_protCstMx[i, (k - 1)]) ? m_protCstMx[i, (k - 1)] : null));
					}
					// The same local variable is reused for the second file. For each section, a
					// null key and null value are written first, and then the section is filled
					// from up to 150 mListSettings entries. Each section therefore needs a list of
					// at least 150 items.
					cus_ini = new CadIniFile(mCadSystem.GetDirCadCstConfig() + CUSTSET_FILECFG);
					for (i = 0; i < 4; i++)
					{
						// remove old section
						cus_ini.IniWriteValueString(mSectionCst[i].mNameIni, null, null);
						//
						for (j = 0; j < 150; j++)
						{
							//
							if ((short)mSectionCst[i].mListSettings[j].nTipo == 0 || mSectionCst[i].mListSettings[j].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_HEADER || mSectionCst[i].mListSettings[j].nView == 2)
								continue;
							// prepare section
							stgMisuraUnit = String.Empty;
							// Entries of type 0, header rows and entries with nView 2 are skipped
							// before reaching here. The descriptor opens with one type letter: A
							// for integer, list and colour dialog; N for double; L for parameter;
							// T for every other type.
							if (mSectionCst[i].mListSettings[j].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER || mSectionCst[i].mListSettings[j].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_LIST || mSectionCst[i].mListSettings[j].nTipo == TIPO_CUSTSET.SETTIPO_DLGCOLOR)
								stgMisuraUnit = "A";	// integer
							else if (mSectionCst[i].mListSettings[j].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
								stgMisuraUnit = "N";	// double
							else if (mSectionCst[i].mListSettings[j].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
								stgMisuraUnit = "L";	// param
							else
								stgMisuraUnit = "T";	// text
							// Ordered lists, colour dialogs and file or path browsers get a bare
							// '#'. All other types get '#min#max' from stValMin and stValMax, so a
							// double limited to 0 and 100 becomes N#0#100.
							if (mSectionCst[i].mListSettings[j].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST || mSectionCst[i].mListSettings[j].nTipo == TIPO_CUSTSET.SETTIPO_DLGCOLOR || mSectionCst[i].mListSettings[j].nTipo == TIPO_CUSTSET.SETTIPO_FILEBROWSE || mSectionCst[i].mListSettings[j].nTipo == TIPO_CUSTSET.SETTIPO_PATHBROWSE)
								stgMisuraUnit += "#";
							else
								stgMisuraUnit = stgMisuraUnit + "#" + mSectionCst[i].mListSettings[j].stValMin + "#" + mSectionCst[i].mListSettings[j].stValMax;
							// A positive nUnit appends '#unit', so the same double with unit 2
							// becomes N#0#100#2; zero or negative adds nothing. The descriptor is
							// saved under stName. For page-10 settings in a section with more than
							// one table row, copies also go to stName_01 up to stName_(rows - 1),
							// so three rows give _01 and _02.
							if (mSectionCst[i].mListSettings[j].nUnit > 0)
								stgMisuraUnit = stgMisuraUnit + "#" + mSectionCst[i].mListSettings[j].nUnit.ToString();
							// save
							cus_ini.IniWriteValueString(mSectionCst[i].mNameIni, mSectionCst[i].mListSettings[j].stName, stgMisuraUnit);
							// table
							if (mSectionCst[i].mRowsTable > 1 && mSectionCst[i].mListSettings[j].nPage == 10)
							{
								// save other rows
								for (k = 1; k < mSectionCst[i].mRowsTable; k++)
									cus_ini.IniWriteValueString(mSectionCst[i].mNameIni, mSectionCst[i].mListSettings[j].stName + "_" + k.ToString("00"), stgMisuraUnit);
							}
						}
					}
				}
				// write config options
				if (!bChangedIni)
					mCadIni[0].IniWriteValueString("Config_Options", SEC_Sub_Optimize, mClsOptimize.WriteSettings());
				// Each sub-component's WriteSettings string is captured before DestroyCom(false)
				// is called on it, so the settings are read while the component is still live. The
				// optimizer is released even when bChangedIni skipped its write.
				mClsOptimize.DestroyCom(false);			// not delete var
				// The preview, model, plane and send-model components follow the same
				// write-then-release order. None of them depends on bChangedIni.
				mCadIni[0].IniWriteValueString("Config_Options", SEC_Sub_Preview, mClsPreview.WriteSettings());
				mClsPreview.DestroyCom(false);			// not delete var
				mCadIni[0].IniWriteValueString("Config_Options", SEC_Sub_Model, mClsTecno.WriteSettings());
				mClsTecno.DestroyCom(false);			// not delete var
				mCadIni[0].IniWriteValueString("Config_Options", SEC_Sub_Piano, mClsTecnoPlane.WriteSettings());
				mClsTecnoPlane.DestroyCom(false);
				mCadIni[0].IniWriteValueString("Config_Options", SEC_Sub_SendModel, mCtrlTecno.WriteSettings());
				mCtrlTecno.DestroyCom(false);
				// selection plotter
				if (!bChangedIni)
					mCadIni[0].IniWriteValueString("Config_Options", SEC_Sub_Selection, mClsLabel.WriteSettings());
				// import tasks
				mCadIni[0].IniWriteValueString("IMPORT", "FileTypes", mAddFileTypes);
				// Import task keys 1 to 8 map to mArrImport[0] to [7]. Each task's settings are
				// written and then the task is released with DestroyCom(false), so the array needs
				// at least eight entries.
				mCadIni[0].IniWriteValueBool("IMPORT", "EnableTask", mEnableImportTask);
				for (i = 1; i <= 8; i++)
				{
					mCadIni[0].IniWriteValueString("IMPORT", SEC_Task_Import + i.ToString(), mArrImport[i - 1].WriteSettings());
					mArrImport[i - 1].DestroyCom(false);
				}
				// export tasks
				mCadIni[0].IniWriteValueBool("EXPORT", "EnableTask", mEnableExportTask);
				// Each of the eight export tasks writes two strings before its release:
				// WriteSettings under SEC_Task_Export plus n, and WriteSettingsExp under
				// SEC_Task_ExportEx plus n.
				for (i = 1; i <= 8; i++)
				{
					mCadIni[0].IniWriteValueString("EXPORT", SEC_Task_Export + i.ToString(), mArrExport[i - 1].WriteSettings());
					mCadIni[0].IniWriteValueString("EXPORT", SEC_Task_ExportEx + i.ToString(), mArrExport[i - 1].WriteSettingsExp());
					mArrExport[i - 1].DestroyCom(false);
				}
				// palette stored files
				for (i = 1; i <= 30; i++)
				{
					// Thirty palette entries go to Persistent_Layout under SEC_ItemPalette1 to 30,
					// read from arrPaletteDB[0] to [29]. These are not released afterwards.
					mCadIni[0].IniWriteValueString("Persistent_Layout", SEC_ItemPalette + i.ToString(), arrPaletteDB[(i - 1)].WriteSettings());
				}
			}
			// This key and the five entry flags below are written on every save that gets past the
			// opening checks, whatever the config flags hold.
			mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "SettingsMatchting", mMatchProfile);
			// bool
			mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryASCII", mbLavEntryASCII);
			mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryFIFTY", mbLavEntryFIFTY);
			mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryPINI", mbLavEntryPINI);
			mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryLINK", mbLavEntryLINK);
			mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntrySIDE", mbLavEntrySIDE);
			// config values
			if (mWriteConfig || mWriteCustom)
			{
				// This block runs when either mWriteConfig or mWriteCustom is set, so a
				// custom-only save still stores these load, save, query and entry options.
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "mLoadFilterL", mLoadFilterL);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "mLoadFilterSpec", mLoadFilterSpec);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "mLoadMarker", mLoadMarker);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLastDir", mLastDir);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "MaxItemsMRU", mLastMRU);
				//
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bPrintAscii", mPrintAsc);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bSaveAscii", mSaveAsc);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bSaveOpti", mSaveOpti);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bSaveMx", mSaveMx);
				//
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "QueryForBig", mQueryForBig);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "DimForBig", mDimForBig);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "SaveOnTimer", mSaveOnTimer);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "TimerForSave", mTimerForSave);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "mOpenOldRelease", mOpenOldRelease);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "QueryForModify", mQueryForModify);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "QueryForError", mQueryForError);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "QueryForWatcher", mQueryForWatcher);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "QueryForAmbient", mQueryForAmbient);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "InfoEntryModal", mInfoEntryModless);
				// select type
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "mEnSelectAdd", mEnSelectAdd);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "mEnUndockCtrl", mEnUndockCtrl);
				mCadIni[0].IniWriteValueBool("Persistent_Layout", "mEnPaletteExpand", mEnPaletteExpand);
				// hard settings
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "NomeConfigLavPropsDll", mszLavEntryProps);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryPINI", mbLavEntryPINI);
				//
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryMouse", mbLavEntryMouse);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryMouseAUTO", mbLavEntryMouseAUTO);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryDialogAUTO", mbLavEntryDialogAUTO);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryToNext", mbLavEntryToNext);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryAutoIns", mbLavEntryAutoIns);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntryDESCR", mbLavEntryDESCR);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bLavEntrySintax", mbLavEntrySintax);
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "LavEntryModeless", mLavEntryModless);
				//
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "PropLimITab", mStPropsLim);
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "PropListTab", mStPropsList);
				// ASCII commands
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bEditAsciiC", mbEditAsciiC);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bEditAsciiN", mbEditAsciiN);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bEditAsciiB", mbEditAsciiB);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bEditAsciiD", mbEditAsciiD);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bAsciiBlock", mbAsciiBlock);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bAsciiView", mbAsciiView);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bAsciiIf", mbAsciiIf);
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bAsciiRGB", mbAsciiRGB);
				// view grid
				mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "mResetSnap", mResetSnap);
				// style grid
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "mSetFieldL", mSetFieldL.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "mSetFieldB", mSetFieldB.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "mSetFieldO", mSetFieldO.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "mSetFieldK", mSetFieldK.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "mSetFieldK1", mSetFieldK1.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, "mSetFieldK2", mSetFieldK2.WriteSettings());
				// Each draw-field item list is written only when its matching field has a positive
				// nValMax. When it is, every element of the array goes out as Item0, Item1 and so
				// on. These are zero-based, unlike the one-based colour items further down.
				if (mFieldL.nValMax > 0)
				{
					for (i = 0; i < mDrawFieldL.GetLength(0); i++)
						mCadIni[0].IniWriteValueString(Stg_Section_NameCstL, "Item" + i.ToString(), mDrawFieldL[i].WriteSettings());
				}
				if (mFieldB.nValMax > 0)
				{
					for (i = 0; i < mDrawFieldB.GetLength(0); i++)
						mCadIni[0].IniWriteValueString(Stg_Section_NameCstB, "Item" + i.ToString(), mDrawFieldB[i].WriteSettings());
				}
				if (mFieldO.nValMax > 0)
				{
					for (i = 0; i < mDrawFieldO.GetLength(0); i++)
						mCadIni[0].IniWriteValueString(Stg_Section_NameCstO, "Item" + i.ToString(), mDrawFieldO[i].WriteSettings());
				}
				if (mFieldK.nValMax > 0)
				{
					for (i = 0; i < mDrawFieldK.GetLength(0); i++)
						mCadIni[0].IniWriteValueString(Stg_Section_NameCstK, "Item" + i.ToString(), mDrawFieldK[i].WriteSettings());
				}
				if (mFieldK1.nValMax > 0)
				{
					for (i = 0; i < mDrawFieldK1.GetLength(0); i++)
						mCadIni[0].IniWriteValueString(Stg_Section_NameCstK1, "Item" + i.ToString(), mDrawFieldK1[i].WriteSettings());
				}
				if (mFieldK2.nValMax > 0)
				{
					for (i = 0; i < mDrawFieldK2.GetLength(0); i++)
						mCadIni[0].IniWriteValueString(Stg_Section_NameCstK2, "Item" + i.ToString(), mDrawFieldK2[i].WriteSettings());
				}
				// filter file
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_StyleTec, mstFilterTec.WriteSettings());
				// impa config
				mCadIni[0].IniWriteValueLong(Stg_SettingsInternal, "mImpApplyYesNo", mImpApplyYesNo);
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaModel, mImpApplModel.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaSetup, mImpApplSetup.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaPoint, mImpApplPoint.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaMin, mImpApplMin.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaMax, mImpApplMax.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaLink, mImpApplLink.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaNeutral, mImpApplNeutral.WriteSettings());
				mCadIni[0].IniWriteValueString(Stg_SettingsInternal, Stg_Section_ImpaZeta, mImpApplZeta.WriteSettings());
			}
			// save this style (update view)
			mCadIni[0].IniWriteValueBool(Stg_SettingsInternal, "bCheckPrev", mCheckPrev);
			// custom values
			if (mWriteCustom)
			{
				// The view-config group is gated by mWriteCustom alone. The size and distance
				// options store the num_value of their wrapper objects as doubles.
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "DrawPiece", mDrawPiece);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "DrawBox", mDrawBox);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bViewFace2D", mViewFace2D);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "BorderSpace", mBorderSpace.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "BorderBox", mBorderBox.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "ArrowLL", mArrowLL.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "ArrowLmin", mArrowLmin.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "PointFI", mPointFI.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "ZeroFI", mZeroFI.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "ZeroLL", mZeroLL.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "MarkerDim", mMarkerDim.num_value);
				mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "mNormalLL", mNormalLL.num_value);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bTernaFace3D", mTernaFace3D);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bCursorFace3D", mCursorFace3D);
				//
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bDrawPanelPiece", mDrawPanelPiece);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bViewSeqAll", mViewSeqAll);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bViewIfBuild", mViewIfBuild);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bDrawAria", mDrawAria);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bDrawFiAria", mDrawFiAria);
				//
				mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "LevelNoGraf", mLevelNoGraf);
				mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "BuildNoGraf", mBuildNoGraf);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "ApplyLNoGraf", bApplyLNoGraf);
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "ApplyBNoGraf", bApplyBNoGraf);
				//
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "bViewRules", mViewRules);
				// more
				mCadIni[0].IniWriteValueString(Stg_Section_ViewConfig, CstStg_Griglia, mGriglia.WriteSettings());
				// Grid and grid-point settings are serialized strings from their own
				// WriteSettings. The twenty type colours that follow use keys Item1 to Item20 from
				// mColors[0] to [19].
				mCadIni[0].IniWriteValueString(Stg_Section_ViewConfig, CstStg_GrigliaPnt, mGrigliaPnt.WriteSettings());
				// colors
				for (i = 1; i <= 20; i++)
					mCadIni[0].IniWriteValueString(Stg_Section_ColorType, "Item" + i.ToString(), mColors[i - 1].WriteSettings());
				// colors nesting 25
				if (IsActiveNesting(true))
				{
					// Nesting colours are written only when IsActiveNesting(true) holds: 25 keys,
					// Item1 to Item25. Because this goes through the string writer, each OLE
					// colour integer is stored as its decimal text.
					for (i = 1; i <= 25; i++)
						mCadIni[0].IniWriteValueString(Stg_Section_NestColor, "Item" + i.ToString(), ColorTranslator.ToOle(arrNestingColor[(i - 1)]).ToString());
				}
				//
				mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mTextureStyle", mTextureStyle);
				// Texture panel and face names are stored as plain strings next to the
				// texture-style flag.
				mCadIni[0].IniWriteValueString(Stg_Section_ViewConfig, "mTexturePanel", mTexturePanel);
				mCadIni[0].IniWriteValueString(Stg_Section_ViewConfig, "mTextureFace", mTextureFace);
			}
			// preview 3D
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDrawPnt3D", mDrawPnt3D);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDrawProfile3D", mDrawProfile3D);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mProfile3DReduce", mProfile3DReduce);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDraw3D_AutoDim", mDraw3D_AutoDim);
			// This key and mDrawShapeEng below are written as constant true instead of from a
			// field, so every save turns both options back on in the file.
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDraw3YNNormal", true);			// force normalize
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDrawFillPnt3D", mDrawFillPnt3D);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDrawFillProfile", mDrawFillProfile);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDrawShapeMilling", mDrawShapeMilling);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDrawShapeBore", mDrawShapeBore);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewConfig, "mDrawShapeEng", true);		// force eng operation
			//
			mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "DrawGeoBuild", mDrawGeoBuild);
			mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "DrawEmptyBuild", mDrawEmptyBuild);
			mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "DrawFieldbBuild", mDrawFieldbBuild);
			// mDraw3dAngle indexes 0, 1 and 2 are stored as theta, phi and si, so the array must
			// hold at least three values.
			mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "mDraw3dAngleTheta", mDraw3dAngle[0]);
			mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "mDraw3dAnglePhi", mDraw3dAngle[1]);
			mCadIni[0].IniWriteValueDouble(Stg_Section_ViewConfig, "mDraw3dAngleSi", mDraw3dAngle[2]);
			// The pixel move and click thresholds store the num_value of their wrappers as longs,
			// unlike the double view sizes above.
			mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "PixelMove", mPixelMove.num_value);
			mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "ClicMin", mPixelClicMin.num_value);
			mCadIni[0].IniWriteValueLong(Stg_Section_ViewConfig, "ClicMax", mPixelClicMax.num_value);
			// finder
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewFinder", mViewFinder);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewArrowProfile", mViewArrowProfile);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewPointProfile", mViewPointProfile);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewQuoteWork", mViewQuoteWork);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewOrigineLav", mViewOrigineLav);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewGrid", mViewGrid);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewGridS", mViewGridS);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mSnapGrid", mSnapGrid);
			// view stuff
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "ViewCursor", mViewCursor);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "ViewPYY", mViewPYY);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "ViewSides", mViewSides);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "ViewShow", mViewShow);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewModel", mViewModel);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewModelAlfa", mViewModelAlfa);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mApplyIngombri3D", mApplyIngombri3D);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewInOut", mViewInOut);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewFiProfile", mViewFiProfile);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewFiAlways", mViewFiAlways);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mViewPrgProfile", mViewPrgProfile);
			mCadIni[0].IniWriteValueBool(Stg_Section_ViewOptions, "mEnableTrim3d", mEnableTrim3d);
			// The trim view mode is cast to int so it can be written through the long helper.
			mCadIni[0].IniWriteValueLong(Stg_Section_ViewOptions, "mViewTrim3d", (int)mViewTrim3d);
			// nesting config
			if (IsActiveNesting(true, false))
			{
				// Nesting options are written only when the two-argument IsActiveNesting(true,
				// false) holds, rather than the one-argument check used for the nesting colours.
				// SaveMRU_Nesting runs last inside the same check.
				mCadIni[0].IniWriteValueLong(Stg_Sec_Nesting, "Nest_Compute", bNest_Compute);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_HtoLow", bNest_HtoLow);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_Enable", bNest_Enable);
				mCadIni[0].IniWriteValueLong(Stg_Sec_Nesting, "Nest_Level", bNest_Level);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_TSisle", bNest_TSisle);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_TSismul", bNest_TSislemul);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_TSispre", bNest_TSislepre);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_AutoCluster", bNest_AutoCluster);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_AutoGrid", bNest_AutoGrid);
				mCadIni[0].IniWriteValueBool(Stg_Sec_Nesting, "Nest_ExtraFiller", bNest_ExtraFiller);
				// The order type is cast to int before being written as a long.
				mCadIni[0].IniWriteValueLong(Stg_Sec_Nesting, "Nest_OrderType", (int)bNest_OrderType);
				// save nesting
				SaveMRU_Nesting();
			}
			// save marker
			mCadIni[0].IniRemoveOneSection(Stg_Section_ViewMarkerSet);
			// The marker section is removed first and then rewritten with mItemsMarker entries,
			// Mk_Item0 upward, so markers deleted since the last save do not remain. With zero
			// markers, the section ends up absent.
			for (i = 0; i < mItemsMarker; i++)
				mCadIni[0].IniWriteValueString(Stg_Section_ViewMarkerSet, "Mk_Item" + i.ToString(), mquoteMarker[i].WriteSettings());
		}
	}
}
