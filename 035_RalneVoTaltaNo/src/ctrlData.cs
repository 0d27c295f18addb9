/*
 * A user control that edits one work entry through the embedded cadWork editor and reports user
 * actions through its own events. The constructor routes the toolbar buttons and the cadWork
 * notifications to handlers. Initialize copies settings from CommonSet into the fields, the
 * toolbar and cadWork, and ends with ClosePezzo, which clears all per-work state. Codice acts as
 * the shared "work loaded" marker: zero means empty, and most members return early on it.
 * UpdateCurLav snapshots the editor's parameters, properties and sub-path variables into the
 * stAct* fields, where other members of the class can read them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevComponents.DotNetBar;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDataWork.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlData : UserControl
    {
        /// <summary>
        /// These flags are overwritten from CommonSet in Initialize. bViewAsciiPar drives
        /// cadWork.ViewAsciiPar, bLabelFifty picks a label width of 50 or 100 percent, and the two
        /// link flags set the checked state of btnRowLink and btnSideLink.
        /// </summary>
        bool bViewAsciiPar = true;
        bool bLabelFifty = true;
        bool bLinkProfile = true;
        bool bLinkSide = true;

        /// <summary>
        /// mFace is reset to -1 by ClosePezzo; mFaceUpdate is zeroed by both ClosePezzo and
        /// InvalidaWork.
        /// </summary>
        short mFace = -1;
        long mFaceUpdate = 0L;

        /// <summary>
        /// The sub-path cache is filled by UpdateCurLav only when the parameter 8098 path resolves.
        /// It is emptied when the path is rejected and by ClosePezzo.
        /// </summary>
        internal string stActPathSub = string.Empty;
        internal string stActVars = string.Empty;
        internal string stActDescrVars = string.Empty;
        internal string stActNameVars = string.Empty;

        /// <summary>
        /// mKey is 0 after ClosePezzo and -1 after InvalidaWork or a successful UpdateCurLav.
        /// </summary>
        int mKey = 0;
        /// <summary>
        /// UpdateCurLav refuses to run unless this is true. ClosePezzo sets it back to false.
        /// </summary>
        bool mIsValid = false;
        internal bool mIsCustom = false;
        internal string mCodeASCII = string.Empty;
        internal enTipoLav mTipoCode = enTipoLav.typEmpty;
        bool mActModeR = false;
        bool mLocWork = false;


        /// <summary>
        /// This is the last snapshot taken by UpdateCurLav: the parameter string, the "*olhj"
        /// properties (plus the side property when it applies) and the '$' description.
        /// </summary>
        internal string stActParams = string.Empty;
        internal string stActProperty = string.Empty;
        internal string stActDescr = string.Empty;

        /// <summary>
        /// ClosePezzo sets this to true whenever a work is closed.
        /// </summary>
        internal bool bActLocked = false;

        /// <summary>
        /// The reset snapshot is cleared together with the flag in ClosePezzo.
        /// </summary>
        internal bool isResetData = false; // per verificare se ha subito un reset lavorazione forzato sulla base della propria variabile di esito
        internal string stResetParams = string.Empty;
        internal string stResetProperty = string.Empty;
        internal string stResetDescr = string.Empty;

        int mIdMessages = 0;
        bool mSintaxSpec = false;

        enEdiVariable nTipo_Help = enEdiVariable.typEdiEmpty;
        bool mHelpParamSpec = false;


        #region eventi
        /// <summary>
        /// Subscribers may set bCancel to true through the ref argument, and the raiser then reads
        /// the changed value.
        /// </summary>
        public delegate void PreActualLineDelegate(bool bForceClose, ref bool bCancel);
        public event PreActualLineDelegate PreActualLine;
        /// <summary>
        /// All'update di attual line
        /// </summary>
        private void OnPreActualLine(bool bForceClose, ref bool bCancel)
        {
            // Each On* wrapper checks for subscribers first, so raising an event with no handlers
            // attached does nothing instead of throwing.
            if (PreActualLine != null) { PreActualLine(bForceClose, ref bCancel); }
        }

        public delegate void ActualLineDelegate(int nProg);
        public event ActualLineDelegate ActualLine;
        /// <summary>
        /// All'update di attual line
        /// </summary>
        private void OnActualLine(int nProg)
        {
            if (ActualLine != null) { ActualLine(nProg); }
        }

        bool mbInInsertLav = false;
        bool mbInModifyLav = false;
        bool mbHidePini = false;
        public delegate void MoveLineDelegate(short nModo, short nHeadTail, bool bLinkProfile, bool bLinkSide);
        public event MoveLineDelegate MoveLine;
        /// <summary>
        /// Al toolbar move line
        /// </summary>
        private void OnMoveLine(short nModo, short nHeadTail, bool bLinkProfile, bool bLinkSide)
        {
            if (MoveLine != null) { MoveLine(nModo, nHeadTail, bLinkProfile, bLinkSide); }
        }

        public delegate void EditCancelDelegate();
        public event EditCancelDelegate EditCancel;
        /// <summary>
        /// Al cancel
        /// </summary>
        private void OnEditCancel()
        {
            if (EditCancel != null) { EditCancel(); }
        }

        public delegate void EditConfirmeDelegate(bool bDuplicate, bool AutoConfirm);
        public event EditConfirmeDelegate EditConfirme;
        /// <summary>
        /// Al confirme
        /// </summary>
        private void OnEditConfirme(bool bDuplicate, bool AutoConfirm)
        {
            if (EditConfirme != null) { EditConfirme(bDuplicate, AutoConfirm); }
        }

        /// <summary>
        /// szProps is passed by reference, so a handler can replace the property string the caller
        /// receives.
        /// </summary>
        public delegate void EditResetDelegate(short codOp, ref string szProps);
        public event EditResetDelegate EditReset;
        /// <summary>
        /// Al reset
        /// </summary>
        private void OnEditReset(short codOp, ref string szProps)
        {
            if (EditReset != null) { EditReset(codOp, ref szProps); }
        }
        #endregion

        bool bViewToolbar = false;

        /// <summary>
        /// The setter changes Visible and Enabled together, so a hidden toolbar can never take
        /// clicks. Initialize applies the stored value again.
        /// </summary>
        [Browsable(true)]
        public bool ShowToolBar { 
            get { return bViewToolbar;  }
            set
            {
                bViewToolbar = value;
                barWork.Visible = bViewToolbar;
                barWork.Enabled = bViewToolbar;
            }
        }

        short mActualMode = 0;
        [Browsable(true)]
        public short AttivaModo {
            get { return mActualMode; }
            set
            {
                // Any positive value is stored as 1, and zero or negative as 0. For example,
                // AttivaModo = 5 stores 1. Switching to 0 also forces AttivaPiece back to 0.
                mActualMode = (short)(value > 0 ? 1 : 0);
                if (mActualMode == 0) { mActualPiece = 0; }
            }
        }
        short mActualPiece = 0;
        [Browsable(true)]
        public short AttivaPiece
        {
            get { return mActualPiece; }
            // This uses the same clamp as AttivaModo: a value of 3 stores 1, and -2 stores 0.
            set { mActualPiece = (short)(value > 0 ? 1 : 0); }
        }

        short mCodice = 0;
        public short Codice
        {
            get { return mCodice; }
            // Zero means no work is loaded. Only this class can change it, and ClosePezzo sets it
            // to 0.
            private set { mCodice = value; }
        }

        bool mIsInEvent = false;
        [Browsable(false)]
        public bool IsInEvent
        {
            get { return mIsInEvent; }
            private set { mIsInEvent = value; }
        }

        [Browsable(false)]
        public bool IsInsertWork
        {
            get
            {
                // An insert is reported only while a work is loaded and the mode is 0.
                if (Codice <= 0 || mActualMode != 0) { return false; }
                return mbInInsertLav;
            }
        }
        [Browsable(false)]
        public bool IsModifyWork
        {
            get
            {
                // A pending insert counts as a modification by itself. Otherwise EndEdit commits
                // any edit still in progress in cadWork before Changed is read, so reading this
                // property has that side effect.
                if (Codice == 0 || mActualMode > 0) { return false; }
                if (mbInInsertLav) { return true; }
                if (!mbInModifyLav) { return false; }
                this.cadWork.EndEdit();
                return (this.cadWork.Changed);
            }
        }
        [Browsable(false)]
        public bool IsChangedWork
        {
            get
            {
                // Unlike IsModifyWork, this ignores the mode and the insert/modify flags and
                // relies only on cadWork.Changed, after committing the current edit.
                if (Codice == 0) { return false; }
                this.cadWork.EndEdit();
                return (this.cadWork.Changed);
            }
        }

        /// <summary>
        /// All fifteen toolbar buttons share the single BarWork_ItemClick handler.
        /// </summary>
        public ctrlData()
        {
            InitializeComponent();

            this.btnAscii.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnFifty.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnPini.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnNew.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnInit.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnRowUp.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnRowDown.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnRowLink.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnSideLink.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnUp.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnDown.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnFirst.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnLast.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnIniPr.Click += new EventHandler(this.BarWork_ItemClick);
            this.btnEndPr.Click += new EventHandler(this.BarWork_ItemClick);

            this.cadWork.LoadMsgDB += new RalneVo.CadDataWork.v2.CadDataWork.LoadMsgDBEventHandler(CadWork_LoadMsgDB);
            this.cadWork.OnModify += new RalneVo.CadDataWork.v2.CadDataWork.OnModifyEventHandler(CadWork_OnModify);
            this.cadWork.Pass += new RalneVo.CadDataWork.v2.CadDataWork.PassEvenetHandler(CadWork_Pass);
            this.cadWork.CampoBrowse += new RalneVo.CadDataWork.v2.CadDataWork.CampoBrowseEventHandler(CadWork_CampoBrowse);
            this.cadWork.OnRnnn += new RalneVo.CadDataWork.v2.CadDataWork.OnRnnnEventHandler(CadWork_OnRnnn);
            this.cadWork.OnOk += new RalneVo.CadDataWork.v2.CadDataWork.OnOkEventHandler(CadWork_OnOk);
            this.cadWork.ParVars += new RalneVo.CadDataWork.v2.CadDataWork.ParVarsEventHandler(CadWork_ParVars);
            this.cadWork.ParGlobal += new RalneVo.CadDataWork.v2.CadDataWork.ParGlobalEventHandler(CadWork_ParGlobal); 
            this.cadWork.ParResol += new RalneVo.CadDataWork.v2.CadDataWork.ParResolEventHandler(CadWork_ParResol);
            this.cadWork.OnDataHelp += new RalneVo.CadDataWork.v2.CadDataWork.OnDataHelpEventHandler(CadWork_OnDataHelp);
            this.cadWork.LoadBmpWork += new RalneVo.CadDataWork.v2.CadDataWork.LoadBmpWorkEvenetHandler(CadWork_LoadBmpWork);
            this.cadWork.Keychg += new RalneVo.CadDataWork.v2.CadDataWork.KeychgEvenetHandler(CadWork_Keychg); 
            this.cadWork.ValueKeyState += new RalneVo.CadDataWork.v2.CadDataWork.ValueKeyStateEventHandler(CadWork_ValueKeyState); 
            this.cadWork.ParWordHelp += new RalneVo.CadDataWork.v2.CadDataWork.ParWordHelpEventHandler(CadWork_ParWordHelp);
            this.cadWork.OnCancel += new RalneVo.CadDataWork.v2.CadDataWork.OnCancelEventHandler(CadWork_OnCancel);
            this.cadWork.ParWord += new RalneVo.CadDataWork.v2.CadDataWork.ParWordEventHandler(CadWork_ParWord);
            this.cadWork.BrowseSpec += new RalneVo.CadDataWork.v2.CadDataWork.BrowseSpecEventHandler(CadWork_BrowseSpec);
            this.cadWork.ParTecno += new RalneVo.CadDataWork.v2.CadDataWork.ParTecnoEventHandler(CadWork_ParTecno);
            this.cadWork.Keyfnz += new RalneVo.CadDataWork.v2.CadDataWork.KeyfnzEvenetHandler(CadWork_Keyfnz);
            this.cadWork.ParWordParam += new RalneVo.CadDataWork.v2.CadDataWork.ParWordParamEventHandler(CadWork_ParWordParam); 
            this.cadWork.PreBrowseSpec += new RalneVo.CadDataWork.v2.CadDataWork.BrowseSpecStateEvenetHandler(CadWork_OnPreBrowseSpec); 
            this.cadWork.SubBrowser += new RalneVo.CadDataWork.v2.CadDataWork.SubBrowserEventHeader(CadWork_SubBrowser);
            this.cadWork.OnHelp += new RalneVo.CadDataWork.v2.CadDataWork.OnHelpEventHandler(CadWork_OnHelp); 
            this.cadWork.ParHlpMenu += new RalneVo.CadDataWork.v2.CadDataWork.ParHlpMenuEventHandler(CadWork_ParHlpMenu);

            // The control starts with mode and piece at 0 and the toolbar flag off. barWork itself
            // is shown or hidden later by ShowToolBar or Initialize.
            mActualMode = 0;
            mActualPiece = 0;

            bViewToolbar = false;
        }

        /// <summary>
        /// Called with bAppLoad true, it replaces every menu and toolbar text and tooltip with the
        /// result of CommonSet.LeggiMessaggio on the current text. It always finishes by closing
        /// any loaded work.
        /// </summary>
        internal void Initialize(bool bAppLoad)
        {
            this.bViewAsciiPar = CommonSet.mbLavEntryASCII;
            this.bLabelFifty = CommonSet.mbLavEntryFIFTY;
            this.bLinkProfile = CommonSet.mbLavEntryLINK;
            this.bLinkSide = CommonSet.mbLavEntrySIDE;

            this.RightToLeft = CommonSet.mRightToLeft;
            this.cadWork.TextRTL = CommonSet.mRealRTL;
            this.cadWork.UnicodeString = true;

            int i = 0;

            if (bAppLoad)
            {
                for (i = 0; i < locMenu.Items.Count; i++)
                {
                    locMenu.Items[i].Text = CommonSet.LeggiMessaggio(locMenu.Items[i].Text, false);
                    locMenu.Items[i].ToolTipText = CommonSet.LeggiMessaggio(locMenu.Items[i].ToolTipText, false);
                }

                for (i = 0; i < barWork.Items.Count; i++)
                {
                    barWork.Items[i].Text = CommonSet.LeggiMessaggio(barWork.Items[i].Text, false);
                    barWork.Items[i].Tooltip = CommonSet.LeggiMessaggio(barWork.Items[i].Tooltip, false);
                }
            }

            this.barWork.Visible = bViewToolbar;
            this.barWork.Enabled = bViewToolbar;

            // bViewEn is always true here, so visibility depends only on the CommonSet switches.
            // These buttons are adjusted only while the toolbar is shown.
            bool bViewEn = true;
            if (bViewToolbar)
            {
                btnNew.Visible = btnNew.Enabled = bViewEn;
                btnInit.Visible = btnInit.Enabled = bViewEn;

                btnRowUp.Visible = btnRowUp.Enabled = bViewEn;
                btnRowDown.Visible = btnRowDown.Enabled = bViewEn;
                // The row-link button needs mEnMenuViewPr > 0. The side-link button also needs
                // mEnSecSide0 and mEnF0_Auto > 0.
                btnRowLink.Visible = (bViewEn && CommonSet.mEnMenuViewPr > 0);
                btnRowLink.Enabled = (bViewEn && CommonSet.mEnMenuViewPr > 0);
                btnSideLink.Visible = (bViewEn && CommonSet.mEnSecSide0 && CommonSet.mEnF0_Auto > 0);
                btnSideLink.Enabled = (bViewEn && CommonSet.mEnSecSide0 && CommonSet.mEnF0_Auto > 0);
                btnIniPr.Visible = (CommonSet.mEnMenuViewPr > 0);
                btnEndPr.Visible = (CommonSet.mEnMenuViewPr > 0);
            }

            // An empty or null setting falls back to "*olhj", the same layout UpdateCurLav uses
            // when reading properties.
            this.cadWork.PropertyLayout = (string.IsNullOrEmpty(CommonSet.mszLavEntryProps) ? "*olhj" : CommonSet.mszLavEntryProps);
            this.cadWork.PropertyLimits = CommonSet.mStPropsLim;
            this.cadWork.PropertyEntry = CommonSet.mStPropsList;
            this.cadWork.SintaxParam = CommonSet.mbLavEntrySintax;
            this.cadWork.ShowCaption = false;
            this.cadWork.ShowHelpImage = true;
            this.cadWork.ViewAsciiPar = bViewAsciiPar;
            this.cadWork.LabelWidthPercent = (bLabelFifty ? 50 : 100);
            // Only '.' selects the point separator; any other character selects the comma.
            this.cadWork.DecimalSeparator = (CommonSet.mCharSep == '.' ? DecimalSeparator.Point : DecimalSeparator.Comma);

            // This builds the list "8121;8122;8123" and passes it with "notDefined;" to
            // cadWork.SetForcedNotOperativeParameter.
            string ss = 8121.ToString() + ";" + 8122.ToString() + ";" + 8123.ToString();
            this.cadWork.SetForcedNotOperativeParameter(ss, "notDefined;");

            // The labels for O, K, H and J are prefixed with their own letter, while the V label
            // below uses the message text alone.
            this.cadWork.PropertyLabel('O', "O" + CommonSet.LeggiMessaggioField('O', -1, false));
            this.cadWork.PropertyLabel('K', "K" + CommonSet.LeggiMessaggioField('K', -1, false));
            this.cadWork.PropertyLabel('H', "H" + CommonSet.LeggiMessaggioField('H', -1, false));
            this.cadWork.PropertyLabel('J', "J" + CommonSet.LeggiMessaggioField('J', -1, false));

            this.cadWork.PropertyLabel('V',  CommonSet.LeggiMessaggioField('V', -1, false) );

            this.cadWork.NumToolTip = CommonSet.LeggiMessaggio(130, false);
            this.cadWork.ParToolTip = CommonSet.LeggiMessaggio(137, false);

            this.cadWork.MaxShowItems = 8;

            ((ButtonItem)this.barWork.Items["btnAscii"]).Checked = bViewAsciiPar;
            ((ButtonItem)this.barWork.Items["btnFifty"]).Checked = bLabelFifty;
            ((ButtonItem)this.barWork.Items["btnPini"]).Checked = CommonSet.mbLavEntryPINI;
            ((ButtonItem)this.barWork.Items["btnRowLink"]).Checked = this.bLinkProfile;
            ((ButtonItem)this.barWork.Items["btnSideLink"]).Checked = this.bLinkSide;


            // ClosePezzo runs last, so each Initialize call leaves no work loaded and refreshes
            // the toolbar through UpdateBarWork.
            ClosePezzo();
        }

        /// <summary>
        /// In mode 0 this does nothing. Otherwise it runs a full Initialize(true), which also
        /// closes the current work. Only after that does it override SintaxParam and ShowHelpImage;
        /// reversing the order would let Initialize overwrite them.
        /// </summary>
        internal void InitializeFlags(bool bSintaxParam, bool bShowHelpImage, bool bSintaxState)
        {
            if (this.mActualMode == 0) { return; }

            this.Initialize(true);

            this.cadWork.SintaxParam = bSintaxParam;
            this.cadWork.ShowHelpImage = bShowHelpImage;
            this.mSintaxSpec = bSintaxState;
        }

        /// <summary>
        /// This returns true only when a work is loaded and cadWork.GetCurrentState(true) is true;
        /// in that case the shortcut is forwarded to cadWork.
        /// </summary>
        internal bool DispatchShortCut(eShortcut shortCut)
        {
            if (Codice == 0) { return false; }
            if (cadWork.GetCurrentState(true))
            {
                cadWork.DispatchShortCuts(shortCut);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This marks the current snapshot as stale (mKey -1, mFaceUpdate 0) without unloading the
        /// work.
        /// </summary>
        internal void InvalidaWork()
        {
            this.mFaceUpdate = 0;
            this.mKey = -1; 
        }

        /// <summary>
        /// Before validating its own code, it saves the code of CommonSet.mCadWork. Then it writes
        /// the editor's page state through WriteAuxSWork(3, ...), and if a different nonzero code
        /// was active it calls IsValidWork with it again. For example, with an old code of 12 and
        /// Codice 7, it calls IsValidWork(7), writes the state, then calls IsValidWork(12).
        /// </summary>
        internal void ClosePezzo()
        {
            if (Codice > 0)
            {
                short nOldIdBack = (short)(CommonSet.mCadWork == null ? 0 : CommonSet.mCadWork.Codice);
                CommonSet.IsValidWork(Codice, false);
                if (CommonSet.mCadWork != null) { CommonSet.mCadWork.WriteAuxSWork((short)3, this.cadWork.PageState); }
                if (nOldIdBack > 0 && nOldIdBack != Codice) { CommonSet.IsValidWork(nOldIdBack, false); }
            }
            // After the work is detached from the editor, every per-work field is reset. Codice
            // goes to 0 last among the identifiers, so the guards in the other members treat the
            // control as empty.
            this.cadWork.SetWork(null);
            UpdateBarWork();
            mbInInsertLav = mbInModifyLav = false;
            mbHidePini = false;
            mFace = -1;
            this.mFaceUpdate = 0L;
            mKey = 0; 
            mIsValid = false;
            mIsCustom = false;
            Codice = 0;
            mCodeASCII = string.Empty;
            mTipoCode = enTipoLav.typEmpty;
            mActModeR = false;
            stActPathSub = string.Empty;
            stActVars = string.Empty;
            stActDescrVars = string.Empty;
            stActNameVars = string.Empty;

            nTipo_Help = enEdiVariable.typEdiEmpty; 
            mHelpParamSpec = false;

            bActLocked = true;
            isResetData = false;
            stResetParams = string.Empty; 
            stResetProperty = string.Empty;
            stResetDescr = string.Empty;
        }

        /// <summary>
        /// Returns false with no changes when no valid work is loaded. Otherwise it refreshes the
        /// stAct* snapshot and returns true, even when the sub-path lookup is rejected.
        /// </summary>
        internal bool UpdateCurLav(bool bMathParams = false)
        {
            if (Codice <= 0 || !mIsValid) { return false; }
            this.mKey = -1; 
            stActParams = cadWork.GetDataParameter();
            // With bMathParams, the parameter string goes through CommonSet.mCadWork and is read
            // back from it. The unit passed is mPrgUnit for a piece, otherwise mSettingInch.
            if (bMathParams)
            {
                CommonSet.IsValidWork(Codice, false);
                CommonSet.mCadWork.PutDataString(stActParams, 0, (CommonSet.mCadPiece.IsPiece ? CommonSet.mPrgUnit : CommonSet.mSettingInch));
                stActParams = CommonSet.mCadWork.GetDataString();
            }

            stActProperty = cadWork.GetDataProperty("*olhj");
            stActDescr = cadWork.GetDataProperty('$');

            // The side property is appended after a ';' only in mode 0 with IsFaceSIDE0, and only
            // when it is not empty.
            if (this.mActualMode == 0 && CommonSet.IsFaceSIDE0)
            {
                short nSide = -1;
                string ssS = this.LeggiPropertySide(ref nSide);
                if (!string.IsNullOrEmpty(ssS)) { stActProperty += (";" + ssS); }
            }

            string szOut = string.Empty,
                   szPath = string.Empty;
            // The sub-path is read from parameter 8098 only in R mode. An empty value, or a
            // nonzero result from ResolStrPath, rejects it and clears the variable lists.
            string ssPSub = (mActModeR ? cadWork.GetDataParameter(8098) : string.Empty);
            bool bReject = false;
            if (!string.IsNullOrEmpty(ssPSub))
            {
                if (CommonSet.mCadPiece.ResolStrPath(ssPSub, ref szOut, ref szPath, true, Codice, CommonSet.mActualFace) == 0)
                {
                    // The lists are reloaded only when the resolved path differs from the cached
                    // one, ignoring case. Resolving the same path again keeps the cached
                    // variables.
                    if (string.Compare(szPath, stActPathSub, true) != 0)
                    {
                        stActPathSub = szPath;
                        CommonSet.mCadPiece.GetListRSub(ssPSub, 0, "", ref stActVars, ref stActDescrVars, ref stActNameVars);
                    }
                }
                else
                {
                    bReject = true;
                }
            }
            else
            {
                bReject = true;
            }
            if (bReject)
            {
                stActVars = string.Empty;
                stActDescrVars = string.Empty;
                stActNameVars = string.Empty;
            }

            return true;
        }

        /// <summary>
        /// Reads property 'F' from the editor and passes it to CommonSet.LeggiPropertySide, which
        /// also sets nSide through the ref argument.
        /// </summary>
        private string LeggiPropertySide(ref short nSide)
        {
            return CommonSet.LeggiPropertySide(this.cadWork.GetDataProperty('F'), ref nSide);
        }
    }
}
