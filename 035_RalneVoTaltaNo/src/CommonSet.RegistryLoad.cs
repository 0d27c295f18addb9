/*
 * Loads the shared static settings of CommonSet from INI data by overwriting fields rather than
 * merging into them. LoadRegistryValues first clears transient mode and view flags. It then reads
 * values mainly from mCadIni[0], and for the four custom sections from mCadIni[IdIniBase] and a
 * separate custom-config ini, turning each value into a range, an enum or a 0/1 byte. Many options
 * are forced off when IsLevelEssential(true) holds, and the optimize and label plugin settings are
 * skipped while bChangedIni is set. Plugin, import and export entries go through
 * CreateCom/DestroyCom pairs before menu flags are derived from them. LoadRegistryPalette,
 * SetMenuViewForPiece and InitActualPezzo are called at fixed points, so each sees only the values
 * loaded before it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadViewTecno.v2;

namespace RalneVo.TaltaNo
{
	internal static partial class CommonSet
	{
        /// <summary>
        /// bAppLoad is used only by strOpen.Initialize; every other step runs the same way either
        /// way. Each field assigned here is replaced outright, so a value set before the call does
        /// not survive for any member this method touches.
        /// </summary>
        private static void LoadRegistryValues(bool bAppLoad)
        {
            // i and j are reused as loop counters, compaction indices and temporary parsed numbers
            // across the whole method, so each block sets them again before relying on them.
            int i, j;
            string stName = "";
            // These editing and view states are reset on every load and are never read from the
            // ini, so a reload always starts them from a neutral state.
            mInsertMode = 0;
            mApplyCopia = false;
            mMatchMode = false;
            mMatchProfile = false;
            mViewSelect = false;
            mViewRf = false;
            mViewIf = false;
            mViewLayer = false;
            mViewSpec = false;
            mViewFieldV = false;
            mViewPrint = false;
            mStatusbarXY = false;
            m_barInfoBlocked = false;
            mEnQuota = 0;
            mCopQuota = 0;
            mEnCodeJ = 0;
            mEnClient = 0;
            mSetupWorks = string.Empty;
            mPointWorks = string.Empty;
            // The array is allocated before the offline check, so in offline mode all ten MRU
            // slots stay null rather than empty.
            mListMRU = new string[10];
            if (!mEnOFFLine)
            {
                // j is the next slot to fill; it advances only when an entry is kept, so valid
                // files are packed at the front of the list.
                j = 0;
                for (i = 1; i <= 10; i++)
                {
                    // A rejected entry is blanked and its slot is reused by the next key. For
                    // example, if MRU1 exists, MRU2 is missing and MRU3 exists, the kept files
                    // land in slots 0 and 1. Slots past the last one written stay null.
                    mListMRU[j] = mCadIni[0].IniReadValueString("LAST", "MRU" + i.ToString(), string.Empty);
                    if (!string.IsNullOrEmpty(mListMRU[j]) && File.Exists(mListMRU[j]))
                    {
                        j++;
                    }
                    else
                    {
                        mListMRU[j] = string.Empty;
                    }
                }
            }

            // Initialize runs first, so the stored DlgDir and DlgInit values replace whatever it
            // set; a missing DlgInit key yields -1.
            strOpen.Initialize(bAppLoad);
            strOpen.bFileDlgInitialDirectory = mCadIni[0].IniReadValueString("LAST", "DlgDir", string.Empty);
            strOpen.bFileConvInitial = (int)mCadIni[0].IniReadValueLong("LAST", "DlgInit", -1L);

            mPathReadMulti = mCadIni[0].IniReadValueString("LAST", "PathReadMulti", string.Empty);
            // The value is cast to short before the check. Only -2 through 7 are kept; for example
            // a stored 8 or -5 becomes -1, the same as a missing key.
            mTipoReadMulti = (short)mCadIni[0].IniReadValueLong("LAST", "TipoReadMulti", -1L);
            if (mTipoReadMulti < -2 || mTipoReadMulti >= 8)
            {
                mTipoReadMulti = -1;
            }

            mPathWriteMulti = mCadIni[0].IniReadValueString("LAST", "PathWriteMulti", string.Empty);
            mTipoWriteMulti = (short)mCadIni[0].IniReadValueLong("LAST", "TipoWriteMulti", -1L);
            // Uses the same -2..7 rule as the read type, so both multi-file types share one valid
            // set.
            if (mTipoWriteMulti < -2 || mTipoWriteMulti >= 8)
            {
                mTipoWriteMulti = -1;
            }
            mCodeMulti = (short)mCadIni[0].IniReadValueLong("LAST", "CodeMulti", 1L);
            // Collapses any positive stored value to 1 and zero or negative to 0; for example 5
            // gives 1 and -3 gives 0. The default of 1 leaves the code on when the key is absent.
            mCodeMulti = (short)(mCodeMulti > 0 ? 1 : 0);
            mMultiVerbose = mCadIni[0].IniReadValueBool("LAST", "MultiVerbose", false);

            mWriteOver = mCadIni[0].IniReadValueBool("LAST", "WriteOver", false);

            // The `== 0L ? 0 : 1` pattern used throughout makes any nonzero value, negative ones
            // included, count as enabled, so these bytes only ever hold 0 or 1.
            mEnEditSub = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEditSub", 0L) == 0L ? 0 : 1);
            // Unlike its neighbours, this option keeps a small range instead of a flag; TestRange
            // is given the bounds 0 and 2.
            mEnEditDim = (byte)TestRange((int)mCadIni[0].IniReadValueLong("SETUP", "EnEditDim", 0L), 0, 2, 0, 0);
            mEnEditAttribute = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEditAttribute", 0L) == 0L ? 0 : 1);
            // The essential-level check comes after the read, so the stored value is ignored at
            // that level rather than never being read.
            if (IsLevelEssential(true))
            {
                mEnEditAttribute = 0;
            }

            mPrgHideJ = mCadIni[0].IniReadValueBool("SETUP", "PrgHideJ", false);
            mPrgHideR = mCadIni[0].IniReadValueBool("SETUP", "PrgHideR", false);

            mEnEsclL = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEsclL", 0L) == 0L ? 0 : 1);
            mEnEsclK = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEsclK", 0L) == 0L ? 0 : 1);
            mEnEsclK1 = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEsclK1", 0L) == 0L ? 0 : 1);
            mEnEsclK2 = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEsclK2", 0L) == 0L ? 0 : 1);
            // All four exclusion flags are cleared together at the essential level, whatever the
            // ini holds.
            if (IsLevelEssential(true))
            {
                mEnEsclL = 0;
                mEnEsclK = 0;
                mEnEsclK1 = 0;
                mEnEsclK2 = 0;
            }

            // Options with a 0x1 default are on when their key is missing; only an explicit 0
            // turns them off.
            mEnFindReplace = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFindReplace", 0x1L) == 0L ? 0 : 1);
            mEnEditProps = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEditProps", 0x1L) == 0L ? 0 : 1);
            mEnEditSet = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEditSet", 0x1L) == 0L ? 0 : 1);
            mEnFilterSpec = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFilterSpec", 0x1L) == 0L ? 0 : 1);
            // Only the spec filter is forced off at the essential level; the other filter flags
            // below keep their stored values.
            if (IsLevelEssential(true))
            {
                mEnFilterSpec = 0;
            }
            mEnFilterB = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFilterB", 0x1L) == 0L ? 0 : 1);
            mEnFilterO = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFilterO", 0x1L) == 0L ? 0 : 1);
            // The K, K1 and K2 filters default to off, unlike the B, O and technology filters,
            // which default to on.
            mEnFilterK = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFilterK", 0L) == 0L ? 0 : 1);
            mEnFilterK1 = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFilterK1", 0L) == 0L ? 0 : 1);
            mEnFilterK2 = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFilterK2", 0L) == 0L ? 0 : 1);
            mEnFilterTec = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnFilterTec", 0x1L) == 0L ? 0 : 1);

            mEnMarker = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMarker", 0L) == 0L ? 0 : 1);
            mEnSnapSide = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnSnapSide", 0L) == 0L ? 0 : 1);

            mEnKeyChg = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnKeyChg", 0L) == 0L ? 0 : 1);

            mEnMenuViewPr = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuViewPr", 0x1L) == 0L ? 0 : 1);
            mEnMenuToolGen = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuToolGen", 0x1L) == 0L ? 0 : 1);
            mEnMenuToolPr = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuToolPr", 0x1L) == 0L ? 0 : 1);
            mEnMenuBuild = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuBuild", 0x1L) == 0L ? 0 : 1);
            mEnMenuDraw = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuDraw", 0x1L) == 0L ? 0 : 1);
            mEnApplyPiece = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnApplyPiece", 0x1L) == 0L ? 0 : 1);
            mEnApplyBlock = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnApplyBlock", 0x1L) == 0L ? 0 : 1);
            mEnApplyAdv = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnApplyAdv", 0x1L) == 0L ? 0 : 1);
            mEnApplyMisura = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnApplyMisura", 0x1L) == 0L ? 0 : 1);
            mEnApplyQuota = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnApplyQuota", 0x1L) == 0L ? 0 : 1);
            mEnMenuWork = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuWork", 0x1L) == 0L ? 0 : 1);
            mEnMenuUnic = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuUnic", 0L) == 0L ? 0 : 1);
            mEnMenuAdded = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuAdd", 0x1L) == 0L ? 0 : 1);
            mEnMenuTools = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnMenuTool", 0x1L) == 0L ? 0 : 1);
            // Read as a bool with a true default, not as a 0/1 byte like the surrounding menu
            // options.
            mViewTecnoLocal = mCadIni[0].IniReadValueBool("SETUP", "ViewTecnoLocal", true);

            mEnGlyph = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnGlyph", 0L) == 0L ? 0 : 1);
            mEnGlyphCst = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnGlyphCst", 0L) == 0L ? 0 : 1);
            mEnEmpty = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnEmpty", 0L) == 0L ? 0 : 1);
            mEnTrim = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnTrim", 0L) == 0L ? 0 : 1);
            mEnBuild = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnBuild", 0L) == 0L ? 0 : 1);
            mEnTlav = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnTlav", 0L) == 0L ? 0 : 1);
            mEnSpline = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnSpline", 0L) == 0L ? 0 : 1);

            mEnPlotter = (byte)(mCadIni[0].IniReadValueLong("SETUP", "EnPlotter", 0L) == 0L ? 0 : 1);

            // Toolbar and menu layouts are stored as raw strings, and no parsing or validation
            // happens at this point.
            mEdit_barEdit = mCadIni[0].IniReadValueString("TOOLBAR", "barEdit", "");
            mEdit_barEditWork = mCadIni[0].IniReadValueString("TOOLBAR", "barEditWork", "");

            mApplica_barApply = mCadIni[0].IniReadValueString("TOOLBAR", "barApply", "");
            mApplica_barDraw = mCadIni[0].IniReadValueString("TOOLBAR", "barDraw", "");
            mApplica_barToolAdv = mCadIni[0].IniReadValueString("TOOLBAR", "barToolAdv", "");

            mTools_barToolGen = mCadIni[0].IniReadValueString("TOOLBAR", "barToolGen", "");
            mTools_barToolPr = mCadIni[0].IniReadValueString("TOOLBAR", "barToolPr", "");
            mTools_barToolBuild = mCadIni[0].IniReadValueString("TOOLBAR", "barToolBuild", "");
            mTools_barToolNest = mCadIni[0].IniReadValueString("TOOLBAR", "barToolNest", "");

            // The key barView feeds mView_barZoom, so a rename on either side must keep this
            // mapping in step.
            mView_barZoom = mCadIni[0].IniReadValueString("TOOLBAR", "barView", "");
            mView_barViste = mCadIni[0].IniReadValueString("TOOLBAR", "barViste", "");
            mView_barViewCst = mCadIni[0].IniReadValueString("TOOLBAR", "barViewCst", "");
            mView_barViewRf = mCadIni[0].IniReadValueString("TOOLBAR", "barViewRf", "");
            mView_barViewGeo = mCadIni[0].IniReadValueString("TOOLBAR", "barViewGeo", "");

            mMenu_CtrlAscii = mCadIni[0].IniReadValueString("TOOLBAR", "menuCtrlAscii", "");
            mMenu_CtrlDraw = mCadIni[0].IniReadValueString("TOOLBAR", "menuCtrlDraw", "");

            mCommand_Silent = mCadIni[0].IniReadValueString("TOOLBAR", "CmdSilent", "");

            // The four custom sections keep their ini section name, hook name, help id and message
            // page in fixed slots 0 to 3. m_protCstMx uses the same row order.
            mSectionCst = new SETCUST_SECTION[4];
            m_protCstMx = new string[4, 25];

            mSectionCst[0].mSection = CAD_PIECESECT.SECT_RULE;
            mSectionCst[0].stHelpParam = "DLG_SETCUSTSPEC";
            mSectionCst[0].mNameIni = "CustRules";
            mSectionCst[0].mNameHook = "SpecCustom";
            mSectionCst[0].msgIniPage = 101;

            mSectionCst[1].mSection = CAD_PIECESECT.SECT_INFO;
            mSectionCst[1].stHelpParam = "DLG_SETCUSTINFO";
            mSectionCst[1].mNameIni = "CustInfo";
            mSectionCst[1].mNameHook = "InfoCustom";
            mSectionCst[1].msgIniPage = 111;

            mSectionCst[2].mSection = CAD_PIECESECT.SECT_LINK;
            mSectionCst[2].stHelpParam = "DLG_SETCUSTLINK";
            mSectionCst[2].mNameIni = "CustLink";
            mSectionCst[2].mNameHook = "LinkCustom";
            mSectionCst[2].msgIniPage = 131;

            mSectionCst[3].mSection = CAD_PIECESECT.ePieceSetupCust;
            mSectionCst[3].stHelpParam = "DLG_SETCUSTOPTI";
            mSectionCst[3].mNameIni = "CustOpti";
            mSectionCst[3].mNameHook = "OptiCustom";
            mSectionCst[3].msgIniPage = 121;

            // Each section's flags come from mCadIni[IdIniBase], not mCadIni[0], under the
            // section's own ini name. mEnabled is held at 0 throughout this loop.
            for (i = 0; i < 4; i++)
            {
                mSectionCst[i].mEnabled = 0;
                mSectionCst[i].mStoreMx = (byte)(mCadIni[IdIniBase].IniReadValueLong(mSectionCst[i].mNameIni, "Store", 0L) == 0L ? 0 : 1);
                mSectionCst[i].mEnError = (byte)(mCadIni[IdIniBase].IniReadValueLong(mSectionCst[i].mNameIni, "EnError", 0L) == 0L ? 0 : 1);
                // At the essential level EnParam is 0 whatever is stored; otherwise it follows the
                // usual nonzero-means-on rule.
                mSectionCst[i].mEnParam = (byte)((IsLevelEssential(true) || mCadIni[IdIniBase].IniReadValueLong(mSectionCst[i].mNameIni, "EnParam", 0L) == 0L) ? 0 : 1);
                // The page count is zeroed before LoadRegistrySection, so the value tested after
                // the call is the one that call leaves in place.
                mSectionCst[i].mNumPage = 0;
                mSectionCst[i].mNumSettings = 0;
                mSectionCst[i].bFoundFieldON = false;
                mSectionCst[i].mIsTable = 0;
                // The row count is clamped to 1 through 16. For example, a stored 0 becomes 1, 40
                // becomes 16, and a missing key gives 1.
                mSectionCst[i].mRowsTable = (short)mCadIni[IdIniBase].IniReadValueLong(mSectionCst[i].mNameIni, "RowsTable", 1L);
                if (mSectionCst[i].mRowsTable > 16)
                {
                    mSectionCst[i].mRowsTable = 16;
                }
                else if (mSectionCst[i].mRowsTable < 1)
                {
                    mSectionCst[i].mRowsTable = 1;
                }
                LoadRegistrySection((short)i);
                // A section becomes a table only when exactly ten pages were loaded; any other
                // count leaves mIsTable at 0.
                if (mSectionCst[i].mNumPage == 10)
                {
                    mSectionCst[i].mIsTable = 1;
                }
            }
            // Enabling is applied after every section has loaded, from the mEnSec flags and not
            // from the ini, so LoadRegistrySection always ran with mEnabled at 0.
            mSectionCst[0].mEnabled = (byte)(mEnSecSpec ? 1 : 0);
            mSectionCst[1].mEnabled = (byte)(mEnSecInfo ? 1 : 0);
            mSectionCst[2].mEnabled = (byte)(mEnSecLink ? 1 : 0);
            mSectionCst[3].mEnabled = (byte)(mEnSecOpti ? 1 : 0);

            // The protection entries come from a separate ini in the custom config folder. Keys
            // Prot1 to Prot25 fill columns 0 to 24 of each section's row, and a missing key gives
            // an empty string.
            string stPath = mCadSystem.GetDirCadCstConfig() + SETCUST_SECTION.DEF_CSTCONFIG;
            RalneVo.CadLibrary.v2.CadIniFile ini = new RalneVo.CadLibrary.v2.CadIniFile(stPath);
            for (i = 0; i < 4; i++)
            {
                for (j = 1; j <= 25; j++)
                {
                    m_protCstMx[i, j - 1] = ini.IniReadValueString(mSectionCst[i].mNameIni, "Prot" + j.ToString(), string.Empty);
                }
            }

            // Fresh plugin objects are created on every load, so no earlier plugin state survives
            // even when the reads below are skipped.
            mClsOptimize = new SET_PLUGIN();
            mClsPreview = new SET_PLUGIN();
            mClsTecno = new SET_PLUGIN();
            mClsTecnoPlane = new SET_PLUGIN();
            mCtrlTecno = new SET_PLUGIN();

            mClsLabel = new SET_LABEL();
            mClsLabel.Initialize();
            // The label prototype is dropped here and rebuilt only if the label block below finds
            // a usable file.
            mProtoLabel = null;

            // While bChangedIni is set the optimize plugin is not read and stays at its freshly
            // constructed state.
            if (!bChangedIni)
            {
                mClsOptimize.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ClsOptimize", string.Empty), true);
                // A non-empty command forces the plugin on unless MatchVersionIni(2, 0, 0, 0)
                // returns true; the same test is repeated for the preview, technology and control
                // plugins.
                if (!string.IsNullOrEmpty(mClsOptimize.stCommand) && !MatchVersionIni(2, 0, 0, 0))
                {
                    mClsOptimize.bEnable = true;
                }
            }
            // At the essential level the whole preview block is skipped, so mClsPreview keeps its
            // constructed defaults.
            if (!IsLevelEssential(true))
            {
                mClsPreview.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ClsPreview", string.Empty), true);
                if (!string.IsNullOrEmpty(mClsPreview.stCommand) && !MatchVersionIni(2, 0, 0, 0))
                {
                    mClsPreview.bEnable = true;
                }
                else if (!mClsPreview.bEnable && !MatchVersionIni(2, 4, 1, 0) && mCadIni[0].IniReadValueBool("SETUP", "EnPreviewTecno", false))
                {
                    mClsPreview.bEnable = true;
                }
                // An enabled preview without a command gets a default executable path, built by
                // ExamePathSimb from a %EXE%-relative name.
                if (mClsPreview.bEnable && string.IsNullOrEmpty(mClsPreview.stCommand))
                {
                    mClsPreview.stCommand = mCadSystem.ExamePathSimb("%EXE%PrinefenPvTecno.Exe", false, false);
                }
                // DestroyCom follows CreateCom at once and nothing between them uses the object,
                // so the pair matters only for state that CreateCom leaves on mClsPreview.
                mClsPreview.CreateCom("ClsPreview", true, true);
                mClsPreview.DestroyCom(false);
            }
            // Label settings are skipped under bChangedIni too. In that case bIsCommand and
            // bIsPrinter are not reset here either.
            if (!bChangedIni)
            {
                mClsLabel.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ClsLabel", string.Empty));
                // Both flags are cleared before the file checks, so bIsCommand ends up true only
                // when a label file loads below.
                mClsLabel.bIsCommand = false;
                mClsLabel.bIsPrinter = false;
                if (!string.IsNullOrEmpty(mClsLabel.stCommand))
                {
                    // The command is treated as a file name relative to the Label subfolder of the
                    // custom config directory.
                    stPath = mCadSystem.GetDirCadCstConfig() + @"Label\" + mClsLabel.stCommand;
                    stName = "";
                    // An image that is not configured or is missing on disk leaves stName empty,
                    // and the label is still initialized without it.
                    if (!string.IsNullOrEmpty(mClsLabel.stLabelImage))
                    {
                        stName = mCadSystem.GetDirCadCstConfig() + @"Label\" + mClsLabel.stLabelImage;
                        if (!File.Exists(stName))
                        {
                            stName = "";
                        }
                    }
                    if (File.Exists(stPath))
                    {
                        mProtoLabel = new ClassLabel(1);
                        // A FileType result other than 0 discards the prototype, leaving
                        // mProtoLabel null and bIsCommand false. Only a 0 result goes on to
                        // Initialize.
                        if (mProtoLabel.FileType(stPath) != 0)
                        {
                            mProtoLabel = null;
                        }
                        else
                        {
                            mClsLabel.bIsCommand = true;
                            mProtoLabel.Initialize(stPath, stName);
                            // Font fitting and DPI are copied from the label settings after
                            // Initialize, so they replace anything Initialize set.
                            mProtoLabel.FontAdjust = mClsLabel.bFontSizeToFit;
                            mProtoLabel.SetDPI = mClsLabel.nDPI;
                        }
                    }
                }
            }

            mClsTecno.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ClsTecno", string.Empty), true);
            if (!string.IsNullOrEmpty(mClsTecno.stCommand) && !MatchVersionIni(2, 0, 0, 0))
            {
                mClsTecno.bEnable = true;
            }
            // Rebuilds stCustomA from ';'-separated fields. Each field is a number in 1..10000,
            // optionally followed by '-' and a number in 1..100, and the result is written as "n;"
            // or "n,m;". For example "12-5;;-3;20000;7-" gives "12,5;7;": the empty field is
            // dropped by the split, "-3" starts with '-', 20000 is out of range, and "7-" has
            // nothing after the dash.
            if (!string.IsNullOrEmpty(mClsTecno.stCustomA))
            {
                string[] strFlds = mClsTecno.stCustomA.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string stCustomA = string.Empty;
                foreach (string stFld in strFlds)
                {
                    i = 0;
                    // A field whose first character is '-' is skipped entirely; a field with no
                    // dash is parsed whole.
                    if (stFld.IndexOf('-') != 0)
                    {
                        if (stFld.IndexOf('-') < 0)
                        {
                            i = CadType.CastToInt(stFld, 0);
                        }
                        else
                        {
                            i = CadType.CastToInt(stFld.Substring(0, stFld.IndexOf('-')), 0);
                        }
                        // A prefix that comes out as 0 or above 10000 drops the whole field,
                        // suffix included.
                        if (i > 0 && i <= 10000)
                        {
                            stCustomA += i.ToString();
                            // The suffix is parsed only when the dash is neither the first nor the
                            // last character; otherwise i becomes -1 and no ",m" part is written.
                            i = (stFld.IndexOf('-') > 0 && stFld.IndexOf('-') < (stFld.Length - 1)) ? CadType.CastToInt(stFld.Substring(1 + stFld.IndexOf('-')), 0) : -1;
                            if (i > 0 && i <= 100)
                            {
                                stCustomA += "," + i.ToString();
                            }
                            stCustomA += ';';
                        }
                    }
                }
				mClsTecno.stCustomA = stCustomA;
            }
            // Custom A is turned off whenever no valid field survives, including the case where
            // stCustomA was empty from the start.
            if (string.IsNullOrEmpty(mClsTecno.stCustomA))
            {
                mClsTecno.bCustomA = false;
            }
            // iCustomA is passed through TestRange with the bounds 0 and 2 before the byte cast.
            mClsTecno.iCustomA = (byte)TestRange((int)mClsTecno.iCustomA, 0, 2);

            // The plane plugin is read with no version check and no forced enable, unlike its
            // neighbours.
            mClsTecnoPlane.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ClsTecPlane", string.Empty), true);

            mCtrlTecno.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "CtrlTecno", string.Empty), true);
            if (!string.IsNullOrEmpty(mCtrlTecno.stCommand) && !MatchVersionIni(2, 0, 0, 0))
            {
                mCtrlTecno.bEnable = true;
            }
            // At the essential level the control plugin keeps its command and enable state, but
            // all three custom flags are cleared.
            if (IsLevelEssential(true))
            {
                mCtrlTecno.bCustomA = false;
                mCtrlTecno.bCustomB = false;
                mCtrlTecno.bCustomC = false;
            }

            mAddFileTypes = mCadIni[0].IniReadValueString("IMPORT", "FileTypes", string.Empty);
            // The global import types are passed through TestFileTypes with true and no default,
            // unlike the per-task types below.
            mAddFileTypes = CadUtily.TestFileTypes(mAddFileTypes, true, string.Empty);
            // Import tasks are packed into mArrImport with j, in the same way as the MRU list.
            // Keys Task1 to Task8 are read in order, and an entry without a command is
            // reinitialized and its slot reused.
            mArrImport = new SET_IMPORT[8];
            j = 0;
            // The import menu starts off and is switched on only if some enabled task reports
            // bIsCommand after the COM probe below.
            mEnMenuImport = false;
            mEnableImportTask = mCadIni[0].IniReadValueBool("IMPORT", "EnableTask", true);
            for (i = 1; i <= 8; i++)
            {
                stName = mCadIni[0].IniReadValueString("IMPORT", "Task" + i.ToString(), string.Empty);
                if (!string.IsNullOrEmpty(stName))
                {
                    mArrImport[j].ReadSettings(stName);
                    if (string.IsNullOrEmpty(mArrImport[j].stCommand))
                    {
                        mArrImport[j].Initialize();
                    }
                    else
                    {
                        // A missing menu text becomes the literal "Cancel". Otherwise SplittaIdMsg
                        // returns the id for nIdMenu and may rewrite the text through ref.
                        if (string.IsNullOrEmpty(mArrImport[j].stMenu))
                        {
                            mArrImport[j].stMenu = "Cancel";
                        }
                        else
                        {
                            mArrImport[j].nIdMenu = SplittaIdMsg(ref mArrImport[j].stMenu);
                        }

                        // Per-task file types fall back to "*.dxf" through TestFileTypes.
                        mArrImport[j].stFileTypes = CadUtily.TestFileTypes(mArrImport[j].stFileTypes, false, "*.dxf");
                        if (string.IsNullOrEmpty(mArrImport[j].stFileDescr))
                        {
                            mArrImport[j].stFileDescr = "Cancel";
                        }
                        else
                        {
                            mArrImport[j].nIdFileDescr = SplittaIdMsg(ref mArrImport[j].stFileDescr);
                        }
                        // At the essential level an import task keeps its command but cannot
                        // prompt for arguments or use custom mode.
                        if (IsLevelEssential(true))
                        {
                            mArrImport[j].bAskArgs = false;
                            mArrImport[j].bCustom = false;
                        }

                        if (mArrImport[j].bEnable)
                        {
                            // The bIsCommand value left after this CreateCom/DestroyCom pair is
                            // what decides whether the import menu is shown.
                            mArrImport[j].CreateCom(cPrinefen.Application.FORMATS_TEC_NOENGINE, true, false);
                            mArrImport[j].DestroyCom(false);
                            if (mArrImport[j].bIsCommand)
                            {
                                mEnMenuImport = true;
                            }
                        }
                        j++;
                    }
                }
            }

            mArrExport = new SET_EXPORT[8];
            // The export enable defaults to the import enable just read, so setting only the
            // IMPORT key also governs export when the EXPORT key is missing.
            mEnableExportTask = mCadIni[0].IniReadValueBool("EXPORT", "EnableTask", mEnableImportTask);
            // -1 means no export task runs on save; the first enabled task with mOnSave claims
            // this index.
            mIdExportSave = -1;
            mEnMenuExport = 0;
            j = 0;
            // Every export slot is initialized first, so unused slots after compaction hold clean
            // defaults.
            for (j = 0; j < 8; j++)
            {
                mArrExport[j].Initialize();
            }
            j = 0;
            // Export tasks are packed the same way as imports. An entry without a command is
            // reinitialized and its slot reused.
            for (i = 1; i <= 8; i++)
            {
                stName = mCadIni[0].IniReadValueString("EXPORT", "Task" + i.ToString(), string.Empty);
                if (!string.IsNullOrEmpty(stName))
                {
                    mArrExport[j].ReadSettings(stName);
                    if (string.IsNullOrEmpty(mArrExport[j].stCommand))
                    {
                        mArrExport[j].Initialize();
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(mArrExport[j].stMenu))
                        {
                            mArrExport[j].stMenu = "Cancel";
                        }
                        else
                        {
                            mArrExport[j].nIdMenu = SplittaIdMsg(ref mArrExport[j].stMenu);
                        }

                        // Export file types are passed through TestFileTypes with true and no
                        // default, unlike the import tasks' "*.dxf" fallback.
                        mArrExport[j].stFileType = CadUtily.TestFileTypes(mArrExport[j].stFileType, true, string.Empty);
                        // A missing export description gives id 0, where a missing import
                        // description becomes "Cancel".
                        if (string.IsNullOrEmpty(mArrExport[j].stFileDescr))
                        {
                            mArrExport[j].nIdFileDescr = 0;
                        }
                        else
                        {
                            mArrExport[j].nIdFileDescr = SplittaIdMsg(ref mArrExport[j].stFileDescr);
                        }
                        mArrExport[j].InitializeExp();

                        // mOnExport and mOnSave are tested after InitializeExp but before ExpTask
                        // is read, so they reflect the values present at that point.
                        if (mArrExport[j].bEnable)
                        {
                            if (mArrExport[j].mOnExport)
                            {
                                mEnMenuExport = 1;
                            }
                            // Only the first matching task is recorded. For example, if packed
                            // tasks 1 and 3 both have mOnSave set, mIdExportSave becomes 1.
                            if (mIdExportSave < 0 && mArrExport[j].mOnSave)
                            {
                                mIdExportSave = j;
                            }
                        }
                        // The extra key uses the original task number i, not the packed slot j, so
                        // ExpTask3 always goes with Task3.
                        stName = mCadIni[0].IniReadValueString("EXPORT", "ExpTask" + i.ToString(), string.Empty);
                        if (!string.IsNullOrEmpty(stName))
                        {
                            mArrExport[j].ReadSettingsExp(stName);
                        }

                        // The enable flag is read again here, after ReadSettingsExp, to decide the
                        // COM probe.
                        if (mArrExport[j].bEnable)
                        {
                            mArrExport[j].CreateCom(cPrinefen.Application.FORMATS_TEC_NOENGINE, true);
                            mArrExport[j].DestroyCom(false);
                        }
                        j++;
                    }
                }
            }

            // Nesting state always starts idle, and its paths are fixed defaults rather than ini
            // values.
            mViewNesting = false;
            mNest_InProcess = false;
            mNest_InPause = false;
            m_NestPathName = string.Empty;
            m_NestPathWSC = string.Empty;
            m_NestPathReportCRM = string.Empty;
            mNest_TcnPath = mCadSystem.GetDirProduct();
            mNest_TcnSubPath = string.Empty;
            mNest_TcnName = "NestPanel";
            // The label path is built from the product folder, the fixed name NestPanel and a .cfm
            // extension.
            mNest_LabelPath = mNest_TcnPath + @"\" + mNest_TcnName + @".cfm";
            mNest_TcnPrefix = "nest";

            // The palette is loaded here, after plugins and tasks and before the filter and draw
            // settings.
            LoadRegistryPalette();

            mLoadFilterL = mCadIni[0].IniReadValueBool("SETUP", "LoadFilterL", false);
            mLoadFilterSpec = mCadIni[0].IniReadValueBool("SETUP", "LoadFilterSpec", false);
            mLoadMarker = mCadIni[0].IniReadValueBool("SETUP", "LoadMarker", false);

            mLastDir = mCadIni[0].IniReadValueBool("SETUP", "LastDir", false);
            // mLastMRU is passed through TestRange with the bounds 0 and 2 plus two extra zero
            // arguments, like mEnEditDim.
            mLastMRU = (byte)TestRange((int)mCadIni[0].IniReadValueLong("SETUP", "LastMRU", 0L), 0, 2, 0, 0);

            mPrintAsc = mCadIni[0].IniReadValueBool("SETUP", "PrintAsc", false);
            mSaveAsc = mCadIni[0].IniReadValueBool("SETUP", "SaveAsc", false);
            mSaveOpti = mCadIni[0].IniReadValueBool("SETUP", "SaveOpti", false);
            mSaveMx = mCadIni[0].IniReadValueBool("SETUP", "SaveMx", false);

            mQueryForBig = mCadIni[0].IniReadValueBool("SETUP", "QueryBig", false);
            // The size threshold defaults to 1000 and is checked against 10..50000. The line
            // threshold is twenty times that value, checked against 5000..100000; for example 1000
            // gives 20000.
            mDimForBig = TestRange((int)mCadIni[0].IniReadValueLong("SETUP", "BigDim", 1000L), 10, 50000);
            mLineeForBig = TestRange(mDimForBig * 20, 5000, 100000);

            mSaveOnTimer = mCadIni[0].IniReadValueBool("SETUP", "SaveOnTimer", false);
            // Demo mode turns timed saving off whatever the ini holds.
            if (mDemoTest)
            {
                mSaveOnTimer = false;
            }
            mTimerForSave = TestRange((int)mCadIni[0].IniReadValueLong("SETUP", "TimerSave", 10L), 1, 60);
            // The interval is a third of the configured minutes, in milliseconds. For example, the
            // default 10 gives 10*60000/3 = 200000 ms. The timer is created disabled.
            mSaveTimer = new Timer() { Interval = (mTimerForSave * 60000) / 3, Tag = string.Empty, Enabled = false };

            mCheckPrev = mCadIni[0].IniReadValueBool("SETUP", "CheckPrev", false);

            mOpenOldRelease = (int)mCadIni[0].IniReadValueLong("SETUP", "OpenOldRel", 0L);
            // Only 0, 1 and 2 are accepted; any other value falls back to 0.
            if (mOpenOldRelease != 1 && mOpenOldRelease != 2 && mOpenOldRelease != 0)
            {
                mOpenOldRelease = 0;
            }

            mQueryForModify = mCadIni[0].IniReadValueBool("SETUP", "QueryModify", true);
            mQueryForError = mCadIni[0].IniReadValueBool("SETUP", "QueryError", false);
            mQueryForWatcher = mCadIni[0].IniReadValueBool("SETUP", "QueryWatcher", true);
            mQueryForAmbient = mCadIni[0].IniReadValueBool("SETUP", "QueryAmbient", false);

            mInfoEntryModless = (int)mCadIni[0].IniReadValueLong("SETUP", "InfoEModless", 1L);
            // The same 0/1/2 rule applies here, but the fallback is 1, the same as the default.
            if (mInfoEntryModless != 1 && mInfoEntryModless != 2 && mInfoEntryModless != 0)
            {
                mInfoEntryModless = 1;
            }
            mEnSelectAdd = mCadIni[0].IniReadValueBool("SETUP", "EnSelectAdd", false);
            mEnUndockCtrl = mCadIni[0].IniReadValueBool("SETUP", "EnUndockCtrl", false);
            // Undocking controls is forced off at the essential level after the stored value is
            // read.
            if (IsLevelEssential(true))
            {
                mEnUndockCtrl = false;
            }

            mEnPaletteExpand = mCadIni[0].IniReadValueBool("PALETTE", "EnExpand", true);

            mMatchProfile = mCadIni[0].IniReadValueBool("SETUP", "MatchProfile", false);

            // The stored property string is completed, never trimmed. Each of the 15 standard
            // characters that is missing, compared case-sensitively, is appended in list order.
            // For example the default "<Standard>" becomes "<Standard>:LWPMToFONGK^", since only
            // '<' and '>' were already present.
            mszLavEntryProps = mCadIni[0].IniReadValueString("SETUP", "LavEntryProps", "<Standard>");
            char[] szStd = new char[] { '<', '>', ':', 'L', 'W', 'P', 'M', 'T', 'o', 'F', 'O', 'N', 'G', 'K', '^' };
            foreach (char chsz in szStd)
            {
                if (mszLavEntryProps.IndexOf(chsz) < 0)
                {
                    mszLavEntryProps += chsz.ToString();
                }
            }
            mbLavEntryASCII = mCadIni[0].IniReadValueBool("SETUP", "LavEntryASCII", true);
            mbLavEntryFIFTY = mCadIni[0].IniReadValueBool("SETUP", "LavEntryFIFTY", true);
            mbLavEntryLINK = mCadIni[0].IniReadValueBool("SETUP", "LavEntryLINK", true);
            mbLavEntrySIDE = mCadIni[0].IniReadValueBool("SETUP", "LavEntrySIDE", true);
            mbLavEntryPINI = mCadIni[0].IniReadValueBool("SETUP", "LavEntryPINI", true);
            mbLavEntryMouse = mCadIni[0].IniReadValueBool("SETUP", "LavEntryMouse", true);
            mbLavEntryMouseAUTO = mCadIni[0].IniReadValueBool("SETUP", "LavEntryMouseAUTO", false);
            // The dialog-auto flag is fixed to true and has no ini key.
            mbLavEntryDialogAUTO = true;
            mbLavEntryToNext = mCadIni[0].IniReadValueBool("SETUP", "LavEntryToNext", true);
            mbLavEntryAutoIns = mCadIni[0].IniReadValueBool("SETUP", "LavEntryAutoIns", true);
            mbLavEntryDESCR = mCadIni[0].IniReadValueBool("SETUP", "LavEntryDesc", true);
            mbLavEntrySintax = mCadIni[0].IniReadValueBool("SETUP", "LavEntrySintax", false);
            mLavEntryModless = (int)mCadIni[0].IniReadValueLong("SETUP", "LavEntryModless", 1L);
            if (mLavEntryModless != 1 && mLavEntryModless != 2 && mLavEntryModless != 0)
            {
                mLavEntryModless = 1;
            }

            mbEditAsciiC = mCadIni[0].IniReadValueBool("SETUP", "EditAsciiC", false);
            mbEditAsciiN = mCadIni[0].IniReadValueBool("SETUP", "EditAsciiN", false);
            mbEditAsciiB = mCadIni[0].IniReadValueBool("SETUP", "EditAsciiB", false);
            // As with the dialog-auto flag above, this option is always on and is not read from
            // the ini.
            mbEditAsciiD = true;
            mbAsciiBlock = mCadIni[0].IniReadValueBool("SETUP", "AsciiSelBlock", true);
            mbAsciiView = mCadIni[0].IniReadValueBool("SETUP", "AsciiView", true);
            mbAsciiIf = mCadIni[0].IniReadValueBool("SETUP", "AsciiIf", true);
            mbAsciiRGB = mCadIni[0].IniReadValueBool("SETUP", "AsciiRGB", false);
            mResetSnap = true;

            mSetFieldL = new FIELD_EDIT(false, true);
            mSetFieldL.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "BarsListL", string.Empty));
            // The list editor is turned off when the matching mField count is above 16. The same
            // limit caps the draw arrays below.
            if (mFieldL.nValMax > 16)
            {
                mSetFieldL.mEditList = false;
            }

            mSetFieldB = new FIELD_EDIT(false, true);
            mSetFieldB.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "BarsListB", string.Empty));
            if (mFieldB.nValMax > 16)
            {
                mSetFieldB.mEditList = false;
            }

            mSetFieldO = new FIELD_EDIT(false, false);
            mSetFieldO.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "BarsListO", string.Empty));

            if (mFieldO.nValMax > 16)
            {
                mSetFieldO.mEditList = false;
            }

            mSetFieldK = new FIELD_EDIT(false, false);
            mSetFieldK.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "BarsListK", string.Empty));

            if (mFieldK.nValMax > 16)
            {
                mSetFieldK.mEditList = false;
            }

            mSetFieldK1 = new FIELD_EDIT(false, false);
            mSetFieldK1.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "BarsListK1", string.Empty));

            if (mFieldK1.nValMax > 16)
            {
                mSetFieldK1.mEditList = false;
            }

            mSetFieldK2 = new FIELD_EDIT(false, false);
            mSetFieldK2.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "BarsListK2", string.Empty));

            if (mFieldK2.nValMax > 16)
            {
                mSetFieldK2.mEditList = false;
            }

            // Each draw array holds entries 0 through min(nValMax, 16). For example nValMax 20
            // gives 17 entries, read from keys Task0 to Task16 of the matching BarsList section.
            j = (int)(mFieldL.nValMax > 16 ? 16 : mFieldL.nValMax);
            mDrawFieldL = new FIELD_DRAW[1 + j];
            for (i = 0; i <= j; i++)
            {
                mDrawFieldL[i].Initialize(Color.Yellow);
                mDrawFieldL[i].ReadSettings(mCadIni[0].IniReadValueString("BarsListL", "Task" + i.ToString(), string.Empty));
                // Hide and lock survive only when the L filter is loaded. Exclusion is governed
                // separately by mLoadFilterEsclude.
                if (!mLoadFilterL)
                {
                    mDrawFieldL[i].mHide = 0;
                    mDrawFieldL[i].mLock = 0;
                }
                if (!mLoadFilterEsclude)
                {
                    mDrawFieldL[i].mExclude = 0;
                }
            }

            j = (int)(mFieldB.nValMax > 16 ? 16 : mFieldB.nValMax);
            mDrawFieldB = new FIELD_DRAW[1 + j];
            for (i = 0; i <= j; i++)
            {
                mDrawFieldB[i].Initialize(Color.Green);
                mDrawFieldB[i].ReadSettings(mCadIni[0].IniReadValueString("BarsListB", "Task" + i.ToString(), string.Empty));
                // For B, O, K, K1 and K2 hide and lock depend on mLoadFilterSpec instead of
                // mLoadFilterL.
                if (!mLoadFilterSpec)
                {
                    mDrawFieldB[i].mHide = 0;
                    mDrawFieldB[i].mLock = 0;
                }
                // B and O exclusion is cleared unconditionally, while L, K, K1 and K2 keep it when
                // mLoadFilterEsclude is set.
                mDrawFieldB[i].mExclude = 0;
            }

            j = (int)(mFieldO.nValMax > 16 ? 16 : mFieldO.nValMax);
            mDrawFieldO = new FIELD_DRAW[1 + j];
            for (i = 0; i <= j; i++)
            {
                mDrawFieldO[i].Initialize(Color.Magenta);
                mDrawFieldO[i].ReadSettings(mCadIni[0].IniReadValueString("BarsListO", "Task" + i.ToString(), string.Empty));
                if (!mLoadFilterSpec)
                {
                    mDrawFieldO[i].mHide = 0;
                    mDrawFieldO[i].mLock = 0;
                }
                mDrawFieldO[i].mExclude = 0;
                // O entries also have their name cleared after reading, so any stored name is
                // discarded.
                mDrawFieldO[i].stName = string.Empty;
            }

            // Image mode for O applies only when its count is between 1 and 4.
            mImageFieldO = (mFieldO.nValMax > 0 && mFieldO.nValMax <= 4) ? true : false;

            j = (int)(mFieldK.nValMax > 16 ? 16 : mFieldK.nValMax);
            mDrawFieldK = new FIELD_DRAW_RED[1 + j];
            for (i = 0; i <= j; i++)
            {
                mDrawFieldK[i].Initialize();
                mDrawFieldK[i].ReadSettings(mCadIni[0].IniReadValueString("BarsListK", "Task" + i.ToString(), string.Empty));
                if (!mLoadFilterSpec)
                {
                    mDrawFieldK[i].mHide = 0;
                    mDrawFieldK[i].mLock = 0;
                }
                if (!mLoadFilterEsclude)
                {
                    mDrawFieldK[i].mExclude = 0;
                }
            }

            j = (int)(mFieldK1.nValMax > 16 ? 16 : mFieldK1.nValMax);
            mDrawFieldK1 = new FIELD_DRAW_RED[1 + j];
            for (i = 0; i <= j; i++)
            {
                mDrawFieldK1[i].Initialize();
                mDrawFieldK1[i].ReadSettings(mCadIni[0].IniReadValueString("BarsListK1", "Task" + i.ToString(), string.Empty));
                if (!mLoadFilterSpec)
                {
                    mDrawFieldK1[i].mHide = 0;
                    mDrawFieldK1[i].mLock = 0;
                }
                if (!mLoadFilterEsclude)
                {
                    mDrawFieldK1[i].mExclude = 0;
                }
            }
            j = (int)(mFieldK2.nValMax > 16 ? 16 : mFieldK2.nValMax);
            mDrawFieldK2 = new FIELD_DRAW_RED[1 + j];
            for (i = 0; i <= j; i++)
            {
                mDrawFieldK2[i].Initialize();
                mDrawFieldK2[i].ReadSettings(mCadIni[0].IniReadValueString("BarsListK2", "Task" + i.ToString(), string.Empty));
                if (!mLoadFilterSpec)
                {
                    mDrawFieldK2[i].mHide = 0;
                    mDrawFieldK2[i].mLock = 0;
                }
                if (!mLoadFilterEsclude)
                {
                    mDrawFieldK2[i].mExclude = 0;
                }
            }

            mstFilterTec = new SET_FILTERTEC();
            mstFilterTec.Initialize();
            // The technology filter is initialized in every case but is read from the ini only
            // when spec filters are loaded.
            if (mLoadFilterSpec)
            {
                mstFilterTec.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "FilterTec", string.Empty));
            }

            // This flag uses `> 0`, so a negative stored value counts as off, unlike the nonzero
            // rule used for the SETUP flags.
            mImpApplyYesNo = (byte)(mCadIni[0].IniReadValueLong("SETUP", "ApplyYesNo", 0L) > 0L ? 1 : 0);
            // Each application code gets a new TECNO_CODE, read from its own SETUP key.
            mImpApplModel = new TECNO_CODE();
            mImpApplModel.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplyModel", string.Empty));
            mImpApplSetup = new TECNO_CODE();
            mImpApplSetup.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplySetup", string.Empty));
            mImpApplPoint = new TECNO_CODE();
            mImpApplPoint.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplyPoint", string.Empty));
            mImpApplMin = new TECNO_CODE();
            mImpApplMin.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplyMin", string.Empty));
            mImpApplMax = new TECNO_CODE();
            mImpApplMax.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplyMax", string.Empty));
            mImpApplLink = new TECNO_CODE();
            mImpApplLink.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplyLink", string.Empty));
            mImpApplNeutral = new TECNO_CODE();
            mImpApplNeutral.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplyNeutral", string.Empty));
            mImpApplZeta = new TECNO_CODE();
            mImpApplZeta.ReadSettings(mCadIni[0].IniReadValueString("SETUP", "ApplyZeta", string.Empty));

            // Called after the field and filter arrays are rebuilt and before the DRAW section is
            // read.
            SetMenuViewForPiece();

            mDrawPiece = mCadIni[0].IniReadValueBool("DRAW", "DrawPiece", false);
            mDrawBox = mCadIni[0].IniReadValueBool("DRAW", "DrawBox", false);
            mViewFace2D = mCadIni[0].IniReadValueBool("DRAW", "DrawFace2D", false);
            // Each measure passes its current value as the ini default, so a missing key keeps the
            // preset value. TestRange also receives the setting itself by ref.
            mBorderSpace.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "BorderSpace", mBorderSpace.num_value), (byte)0, ref mBorderSpace);
            mBorderBox.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "BorderBox", mBorderBox.num_value), (byte)0, ref mBorderBox);
            mArrowLL.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "ArrowLL", mArrowLL.num_value), (byte)0, ref mArrowLL);
            mArrowLmin.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "ArrowLmin", mArrowLmin.num_value), (byte)0, ref mArrowLmin);
            mPointFI.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "PointFI", mPointFI.num_value), (byte)0, ref mPointFI);
            mZeroFI.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "ZeroFI", mZeroFI.num_value), (byte)0, ref mZeroFI);
            mZeroLL.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "ZeroLL", mZeroLL.num_value), (byte)0, ref mZeroLL);
            mMarkerDim.num_value = TestRange(mCadIni[0].IniReadValueDouble("DRAW", "MarkerDim", mMarkerDim.num_value), (byte)0, ref mMarkerDim);
            // This length is fixed at 30 and has no ini key.
            mNormalLL.num_value = 30.0;
            mTernaFace3D = mCadIni[0].IniReadValueBool("DRAW", "TernaFace3D", false);
            mCursorFace3D = mCadIni[0].IniReadValueBool("DRAW", "CursorFace3D", false);
            mDrawPanelPiece = mCadIni[0].IniReadValueBool("DRAW", "DrawPanelPiece", false);
            mViewSeqAll = mCadIni[0].IniReadValueBool("DRAW", "ViewSeqAll", false);
            mViewIfBuild = mCadIni[0].IniReadValueBool("DRAW", "ViewIfBuild", false);

            mDrawAria = mCadIni[0].IniReadValueBool("DRAW", "DrawAria", true);
            mDrawFiAria = mCadIni[0].IniReadValueBool("DRAW", "DrawFiAria", false);

            mDrawPnt3D = mCadIni[0].IniReadValueBool("DRAW", "DrawPnt3D", true);
            mDrawProfile3D = mCadIni[0].IniReadValueBool("DRAW", "DrawProfile3D", true);
            mProfile3DReduce = mCadIni[0].IniReadValueBool("DRAW", "DrawProfile3DLess", false);
            mDraw3D_AutoDim = mCadIni[0].IniReadValueBool("DRAW", "Draw3DAutoDim", true);
            mDrawFillPnt3D = mCadIni[0].IniReadValueBool("DRAW", "DrawFillPnt3D", false);
            mDrawFillProfile = mCadIni[0].IniReadValueBool("DRAW", "DrawFillProfile", true);
            mDrawShapeMilling = mCadIni[0].IniReadValueBool("DRAW", "DrawShapeMilling", true);
            mDrawShapeBore = mCadIni[0].IniReadValueBool("DRAW", "DrawShapeBore", false);
            // The three build masks default to 15 and go through TestRange with the bounds 0 and
            // 15.
            mDrawGeoBuild = (byte)TestRange((int)mCadIni[0].IniReadValueLong("DRAW", "DrawGeoBuild", 15L), 0, 15);
            mDrawEmptyBuild = (byte)TestRange((int)mCadIni[0].IniReadValueLong("DRAW", "DrawEmptyBuild", 15L), 0, 15);
            mDrawFieldbBuild = (byte)TestRange((int)mCadIni[0].IniReadValueLong("DRAW", "DrawFieldbBuild", 15L), 0, 15);
            // Unless DrawUnFilter3D is set, bit 8 is added to each mask. It is added only when
            // clear, so the mask stays within 15; for example 5 becomes 13, while 12 stays 12.
            if (!mCadIni[0].IniReadValueBool("DRAW", "DrawUnFilter3D", false))
            {
                if ((mDrawGeoBuild & 8) == 0)
                {
                    mDrawGeoBuild += 8;
                }
                if ((mDrawEmptyBuild & 8) == 0)
                {
                    mDrawEmptyBuild += 8;
                }
                if ((mDrawFieldbBuild & 8) == 0)
                {
                    mDrawFieldbBuild += 8;
                }
            }
            mDraw3dAngle[0] = mCadIni[0].IniReadValueDouble("DRAW", "Draw3dAngle1", -45.0);
            mDraw3dAngle[1] = mCadIni[0].IniReadValueDouble("DRAW", "Draw3dAngle2", -45.0);
            mDraw3dAngle[2] = mCadIni[0].IniReadValueDouble("DRAW", "Draw3dAngle3", 0.0);
            // The pixel settings are read as integers with their current values as defaults, then
            // passed through TestRange by ref.
            mPixelMove.num_value = TestRange((int)(mCadIni[0].IniReadValueLong("DRAW", "PixelMove", (long)mPixelMove.num_value)), ref mPixelMove);
            mPixelClicMin.num_value = TestRange((int)(mCadIni[0].IniReadValueLong("DRAW", "PixelClicMin", (long)mPixelClicMin.num_value)), ref mPixelClicMin);
            mPixelClicMax.num_value = TestRange((int)(mCadIni[0].IniReadValueLong("DRAW", "PixelClicMax", (long)mPixelClicMax.num_value)), ref mPixelClicMax);
            // A maximum below the minimum is raised to it; for example a minimum of 5 and a
            // maximum of 3 leave both at 5.
            if (mPixelClicMax.num_value < mPixelClicMin.num_value)
            {
                mPixelClicMax.num_value = mPixelClicMin.num_value;
            }

            mLevelNoGraf = (short)mCadIni[0].IniReadValueLong("DRAW", "LevelNoGraf", -1L);
            // Valid levels are 1 through CadPezzo.MaxFieldL. Zero, negative or larger values all
            // become -1.
            if (mLevelNoGraf <= 0 || mLevelNoGraf > CadPezzo.MaxFieldL)
            {
                mLevelNoGraf = -1;
            }
            mBuildNoGraf = (short)mCadIni[0].IniReadValueLong("DRAW", "BuildNoGraf", -1L);
            // The same rule is bounded by CadPezzo.MaxFieldB.
            if (mBuildNoGraf <= 0 || mBuildNoGraf > CadPezzo.MaxFieldB)
            {
                mBuildNoGraf = -1;
            }
            bApplyLNoGraf = mCadIni[0].IniReadValueBool("DRAW", "ApplyLNoGraf", true);
            bApplyBNoGraf = mCadIni[0].IniReadValueBool("DRAW", "ApplyBNoGraf", true);

            mViewRules = mCadIni[0].IniReadValueBool("DRAW", "DrawRules", false);

            // The grid is constructed with fixed defaults, and ReadSettings then applies the
            // GridType string.
            mGriglia = new SET_GRID(0.0, 0.0, 100.0, 100.0, 0, 20.0, false);
            mGriglia.ReadSettings(mCadIni[0].IniReadValueString("DRAW", "GridType", string.Empty), 0);

            mGrigliaPnt = new SET_GRIDPNT(0, 20.0, 0, 250);
            // At the essential level the point grid keeps its constructor defaults, which also
            // controls whether mViewGridS can be turned on below.
            if (!IsLevelEssential(true))
            {
                mGrigliaPnt.ReadSettings(mCadIni[0].IniReadValueString("DRAW", "GridType2", string.Empty));
            }

            // The 20 default colors and their bFree flags are set slot by slot, and each slot's
            // default is copied into num_value before its ini entry is read.
            mColorsDef = new Color[20];
            mColors = new SET_COLOR[20];

            i = 0;
            mColorsDef[i] = ColorTranslator.FromOle(11450043);
            mColors[i].bFree = false;

            i = 1;
            mColorsDef[i] = ColorTranslator.FromOle(13882323);
            mColors[i].bFree = true;

            i = 2;
            mColorsDef[i] = ColorTranslator.FromOle(10855845);
            mColors[i].bFree = true;

            i = 3;
            mColorsDef[i] = ColorTranslator.FromOle(16777215);
            mColors[i].bFree = false;

            i = 4;
            mColorsDef[i] = ColorTranslator.FromOle(62207);
            mColors[i].bFree = true;

            i = 5;
            mColorsDef[i] = ColorTranslator.FromOle(16777200);
            mColors[i].bFree = false;

            i = 6;
            mColorsDef[i] = ColorTranslator.FromOle(3937500);
            mColors[i].bFree = false;

            i = 7;
            mColorsDef[i] = ColorTranslator.FromOle(255);
            mColors[i].bFree = false;

            i = 8;
            mColorsDef[i] = ColorTranslator.FromOle(2838138);
            mColors[i].bFree = false;

            i = 9;
            mColorsDef[i] = ColorTranslator.FromOle(8210719);
            mColors[i].bFree = false;

            i = 10;
            mColorsDef[i] = ColorTranslator.FromOle(8210719);
            mColors[i].bFree = false;

            i = 11;
            mColorsDef[i] = ColorTranslator.FromOle(5330263);
            mColors[i].bFree = true;

            i = 12;
            mColorsDef[i] = ColorTranslator.FromOle(255);
            mColors[i].bFree = true;

            i = 13;
            mColorsDef[i] = ColorTranslator.FromOle(9732408);
            mColors[i].bFree = false;

            i = 14;
            mColorsDef[i] = ColorTranslator.FromOle(5992311);
            mColors[i].bFree = true;

            i = 15;
            mColorsDef[i] = ColorTranslator.FromOle(5676533);
            mColors[i].bFree = false;

            i = 16;
            mColorsDef[i] = ColorTranslator.FromOle(65535);
            mColors[i].bFree = false;

            i = 17;
            mColorsDef[i] = ColorTranslator.FromOle(32768);
            mColors[i].bFree = false;

            i = 18;
            mColorsDef[i] = ColorTranslator.FromOle(13020235);
            mColors[i].bFree = true;

            i = 19;
            mColorsDef[i] = ColorTranslator.FromOle(9157775);
            mColors[i].bFree = false;

            // The keys are the enum member name followed by 1 to 20, e.g. IdC_Background1, and map
            // to slots 0 to 19.
            for (i = 1; i <= 20; i++)
            {
                mColors[i - 1].num_value = mColorsDef[i - 1];
                mColors[i - 1].ReadSettings(mCadIni[0].IniReadValueString("COLORS", enCStdIdx.IdC_Background.ToString() + i.ToString(), string.Empty));
            }

            mTextureStyle = mCadIni[0].IniReadValueBool("DRAW", "TextureStyle", true);
            mTexturePanel = mCadIni[0].IniReadValueString("DRAW", "TexturePanel", string.Empty);
            mTextureFace = mCadIni[0].IniReadValueString("DRAW", "TextureFace", string.Empty);

            mViewFinder = mCadIni[0].IniReadValueBool("VIEW", "ViewFinder", false);
            mViewArrowProfile = mCadIni[0].IniReadValueBool("VIEW", "ViewArrowProfile", false);
            mViewPointProfile = mCadIni[0].IniReadValueBool("VIEW", "ViewPointProfile", false);
            mViewQuoteWork = mCadIni[0].IniReadValueBool("VIEW", "ViewQuoteWork", false);
            mViewOrigineLav = mCadIni[0].IniReadValueBool("VIEW", "ViewOrigineLav", false);
            mViewGrid = mCadIni[0].IniReadValueBool("VIEW", "ViewGrid", false);
            // The secondary grid view is on only when the main grid is off, the point grid is
            // active and the key is set.
            mViewGridS = !mViewGrid && mGrigliaPnt.mIsGridPnt && mCadIni[0].IniReadValueBool("VIEW", "ViewGridS", false);
            mSnapGrid = mCadIni[0].IniReadValueBool("VIEW", "SnapGrid", false);
            mViewCursor = mCadIni[0].IniReadValueBool("VIEW", "ViewCursor", false);
            mViewPYY = mCadIni[0].IniReadValueBool("VIEW", "ViewPYY", false);
            mViewSides = mCadIni[0].IniReadValueBool("VIEW", "ViewSides", false);
            mViewShow = mCadIni[0].IniReadValueBool("VIEW", "ViewShow", true);
            mViewModel = mCadIni[0].IniReadValueBool("VIEW", "ViewModel", true);
            mViewModelAlfa = mCadIni[0].IniReadValueBool("VIEW", "ViewModelAlfa", false);
            mApplyIngombri3D = mCadIni[0].IniReadValueBool("VIEW", "ApplyIngombri3D", false);
            mViewInOut = mCadIni[0].IniReadValueBool("VIEW", "ViewInOut", false);
            mViewFiProfile = mCadIni[0].IniReadValueBool("VIEW", "ViewFiProfile", false);
            mViewFiAlways = mCadIni[0].IniReadValueBool("VIEW", "ViewFiAlways", false);
            mViewPrgProfile = mCadIni[0].IniReadValueBool("VIEW", "ViewPrgProfile", false);
            mEnableTrim3d = mCadIni[0].IniReadValueBool("VIEW", "EnableTrim3d", false);
            // With 3D trim enabled, a stored 1 selects eTZ100, 2 selects eTZ1000 and anything else
            // eTX10. With it disabled the value is always eTZ1000 and the key is not read.
            if (mEnableTrim3d)
            {
                mViewTrim3d = enTrim.eTX10;
                i = (int)mCadIni[0].IniReadValueLong("VIEW", "ViewTrim3d", 0L);
                if (i == 1)
                {
                    mViewTrim3d = enTrim.eTZ100;
                }
                else if (i == 2)
                {
                    mViewTrim3d = enTrim.eTZ1000;
                }
            }
            else
            {
                mViewTrim3d = enTrim.eTZ1000;
            }

            // The marker count starts at 0 and the array is reallocated on every load, so markers
            // are read only when mLoadMarker is set.
            mItemsMarker = 0;
            mquoteMarker = new SETMARKER_SET[50];
            if (mLoadMarker)
            {
                for (i = 0; i < 50; ++i)
                {
                    mquoteMarker[i].ReadSettings(mCadIni[0].IniReadValueString("COLORMARKER", "Marker" + i.ToString(), string.Empty));
                    // Reading stops at the first entry with nSide of 0 or less. mItemsMarker
                    // counts only the valid entries from Marker0 up to that point, so a gap hides
                    // every later marker.
                    if (mquoteMarker[i].nSide <= 0)
                    {
                        break;
                    }
                    mItemsMarker++;
                }
            }

            // Called last, so it sees every setting loaded above.
            InitActualPezzo();
        }
    }
}
