/*
 * Hosts a ctrlData editor in a dialog that edits one work entry, identified by a short code,
 * together with its parameter and property strings. Callers first call InitializeMode to fill the
 * code list from a semicolon-separated string, then one of the ActiveCurLav overloads to load the
 * entry, and the Load handler then selects the matching list item. When the active tool key is the
 * machine configuration command, a bottom panel with two checkboxes and OK/Cancel is shown, and
 * the last code, parameters and properties are read from and written back to the first ini store.
 * Results stay in numCode, stActParams, stActProperty, stActPropertyW, mCodeASCII, m_bIns and
 * m_bTecno for the caller to read after the dialog closes.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmSetWork : Form
    {
        /// <summary>
        /// Set only at the end of the Load handler, so the SelectedIndex assignment made during
        /// Load returns early in lstCodes_SelectedIndexChanged instead of switching code.
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// Active work code; 0 means none chosen, and each ActiveCurLav overload replaces 0 with
        /// arrCodes[0] when the code list is enabled.
        /// </summary>
        internal short numCode;
        private string nameKey = "";
        internal string mCodeASCII = "";
        /// <summary>
        /// True only while the code list holds at least one valid entry; Load uses it to decide
        /// whether the list panel is shown.
        /// </summary>
        private bool bEnableCodes;
        private string stListWorks = "";
        /// <summary>
        /// Starts with 50 slots and grows as needed; unused slots stay zero, so a lookup for code 0 would match an
        /// empty slot.
        /// </summary>
        private short[] arrCodes = new short[50];
        internal string stActParams = "";
        /// <summary>
        /// Both filled only by SetTwoProperty: stActProperty holds the accepted tokens without
        /// prefix, stActPropertyW holds each with PREFIX_PROPERTY in front.
        /// </summary>
        internal string stActProperty = "";
        internal string stActPropertyW = "";
        /// <summary>
        /// Passed unchanged to ctrlData1 on every activation, including the one made when the list
        /// selection changes.
        /// </summary>
        private string stParState = "";
        private string stPropState = "";
        private bool bModeEdit = true;
        public short AttivaPiece
        {
            // Any positive value is stored as 1, zero or negative as 0; setting 5 stores 1.
            set { ctrlData1.AttivaPiece = (short)(value > 0 ? 1 : 0); }
            get { return ctrlData1.AttivaPiece; }
        }

        /// <summary>
        /// Copied from the checkboxes only in cmdOk_Click; any other way of closing leaves their
        /// earlier values.
        /// </summary>
        internal bool m_bIns;
        internal bool m_bTecno;

        /// <summary>
        /// DialogResult is preset to Cancel so every close that does not pass through a confirm
        /// path reports Cancel.
        /// </summary>
        public frmSetWork()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();

            ctrlData1.AttivaModo = 1;
            ctrlData1.AttivaPiece = 0;
            ctrlData1.ShowToolBar = false;
            ctrlData1.cadWork.TextRTL = CommonSet.mRealRTL;
            ctrlData1.cadWork.UnicodeString = true;
            this.Load += new System.EventHandler(this.frmSetWork_Load);
            cmdOk.Click += new EventHandler(cmdOk_Click);
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            lstCodes.SelectedIndexChanged += new EventHandler(lstCodes_SelectedIndexChanged);
            ctrlData1.EditCancel += new ctrlData.EditCancelDelegate(ctrlData1_EditCancel);
            ctrlData1.EditConfirme += new ctrlData.EditConfirmeDelegate(ctrlData1_EditConfirme);
            this.DialogResult = DialogResult.Cancel;

            nameKey = CommonSet.m_KeyTool;
            bEnableCodes = false;
            arrCodes.Initialize();
            numCode = 0;
            mCodeASCII = "";
            ctrlData1.AttivaModo = 1;
            ctrlData1.Initialize(true);
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmSetWork_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            this.Text = ctrlData1.cadWork.Caption;
            if (!bEnableCodes)
            {
                splitUp.Panel1Collapsed = true;
            }
            else
            {
                splitUp.Panel1Collapsed = false;
                splitUp.FixedPanel = FixedPanel.Panel1;
                // pos stays 0 when numCode is 0 or not found, so the first item is selected; list
                // items and arrCodes share index order because InitializeMode adds to both
                // together.
                int pos = 0;
                if (numCode > 0)
                    for (int k = 0; k < arrCodes.Length; k++)
                    {
                        if (arrCodes[k] == numCode)
                        {
                            pos = k;
                            break;
                        }
                    }
                lstCodes.SelectedIndex = pos;
            }

            // Re-read here, so a change to CommonSet.m_KeyTool between construction and showing
            // decides which panel appears.
            nameKey = CommonSet.m_KeyTool;
            if (CommonSet.CommandIs(nameKey, CommonSet.KeyCfgToolMachin))
            {
                splitMain.Panel2Collapsed = false;
                ctrlData1.cadWork.ShowCommand = false;
                // chkIns starts as mApplyCopia only when mEnAllApplyCopia is set, otherwise
                // unchecked.
                chkIns.Checked = CommonSet.mEnAllApplyCopia ? CommonSet.mApplyCopia : false;
            }
            else
            {
                splitMain.Panel2Collapsed = true;
                ctrlData1.cadWork.ShowCommand = true;
                if (bEnableCodes)
                {
                    this.Text = CommonSet.m_stCommandCaption;
                }
            }

            this.isLoad = true;
        }
        /// <summary>
        /// Returns true when codes are not requested, false when they are requested but stWorks is
        /// empty or yields no valid code, and true once at least one code is loaded. Example:
        /// "12;abc;0;7" with 12 and 7 accepted by IsValidWork gives two items and arrCodes starting
        /// 12, 7.
        /// </summary>
        public bool InitializeMode(bool bCodes, string stWorks = "")
        {
            lstCodes.Items.Clear();
            arrCodes.Initialize();
            bEnableCodes = bCodes;
            stListWorks = (bEnableCodes) ? stWorks : "";
            if (!bEnableCodes) return true;

            if (string.IsNullOrEmpty(stListWorks))
            {
                bEnableCodes = false;
                return false;
            }

            short code = 0;
            int kC = 0;
            string[] cr = stListWorks.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sc in cr)
            {
                // Entries that are not numbers, are zero or negative, or are rejected by
                // IsValidWork are skipped. arrCodes grows when more valid entries arrive than it holds.
                if (short.TryParse(sc, out code) && code > 0 && CommonSet.IsValidWork(code, false))
                {
                    string stDesc = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0),
                                   CommonSet.mCadWork.NomeLavorazione, false);
                    ComboItem cItem = new ComboItem("(" + CommonSet.mCadWork.FormatoAscii + ") - " + stDesc);
                    // The Tag keeps the code as text; lstCodes_SelectedIndexChanged parses it back
                    // to choose the work.
                    cItem.Tag = code.ToString();
                    lstCodes.Items.Add(cItem);
                    // Growth is one slot per extra entry: the 51st valid code resizes the array to
                    // 51.
                    if (kC >= arrCodes.Length)
                        Array.Resize(ref arrCodes, kC + 1);
                    arrCodes[kC++] = code;
                }
            }
            if (lstCodes.Items.Count == 0)
                bEnableCodes = false;
            return bEnableCodes;
        }

        public void InitializeFlags(bool bSintaxParam, bool bShowHelpImage, bool bSintaxState = false)
        {
            // Flag della funzionalità

            ctrlData1.InitializeFlags(bSintaxParam, bShowHelpImage, bSintaxState);

        }

        // Attiva la lavorazione
        public bool ActiveCurLav(short codOp, string szParams, string szProperties, string szParState, string szPropsOff, bool bEdit)
        {
            // All three overloads follow one sequence: store the inputs, default numCode to the
            // first listed code, let ctrlData1 load the work, then copy back mCodeASCII and the
            // caption and mark the work changed.
            numCode = codOp;
            stActParams = szParams;
            SetTwoProperty(szProperties);
            stParState = szParState;
            stPropState = szPropsOff;
            bModeEdit = bEdit;
            // arrCodes[0] is a real code here because bEnableCodes stays true only when
            // InitializeMode stored at least one code.
            if (numCode == 0 && bEnableCodes)
                numCode = arrCodes[0];

            bool res = ctrlData1.ActiveCurLav(numCode, stActParams, stActProperty, stParState, stPropState, bModeEdit);

            mCodeASCII = ctrlData1.mCodeASCII;
            this.Text = ctrlData1.cadWork.Caption;
            ctrlData1.cadWork.Changed = true;
            return res;
        }

        /// <summary>
        /// Starts empty; for the machine configuration command it restores the last saved code,
        /// parameters and properties.
        /// </summary>
        public bool ActiveCurLav(string szParState, string szPropsOff, bool bEdit)
        {
            numCode = 0;
            stActParams = "";
            SetTwoProperty("");
            if (CommonSet.CommandIs(nameKey, CommonSet.KeyCfgToolMachin))
            {
                LoadPreviousState();
            }
            // If no code was restored, parameters and properties LoadPreviousState did read are
            // discarded. Example: a saved line whose code is not in arrCodes leaves numCode 0, so
            // its parameters are cleared here.
            if (numCode == 0)
            {
                stActParams = "";
                SetTwoProperty("");
            }
            stParState = szParState;
            stPropState = szPropsOff;
            bModeEdit = bEdit;
            if (numCode == 0 && bEnableCodes)
                numCode = arrCodes[0];

            bool res = ctrlData1.ActiveCurLav(numCode, stActParams, stActProperty, stParState, stPropState, bModeEdit);

            mCodeASCII = ctrlData1.mCodeASCII;
            this.Text = ctrlData1.cadWork.Caption;
            ctrlData1.cadWork.Changed = true;
            return res;
        }
        /// <summary>
        /// numCode comes from the model's Codice, but ctrlData1 receives mOneWork and codeRef
        /// rather than numCode, so the arrCodes[0] fallback changes only the code kept on this
        /// form.
        /// </summary>
        public bool ActiveCurLav(CadWModel mOneWork, short codeRef, string szParams, string szProperties, string szParState, string szPropsOff, bool bEdit)
        {
            numCode = mOneWork.Codice;
            stActParams = szParams;
            SetTwoProperty(szProperties);
            stParState = szParState;
            stPropState = szPropsOff;
            bModeEdit = bEdit;
            if (numCode == 0 && bEnableCodes)
                numCode = arrCodes[0];

            bool res = ctrlData1.ActiveCurLav(mOneWork, codeRef, stActParams, stActProperty, stParState, stPropState, bModeEdit);

            mCodeASCII = ctrlData1.mCodeASCII;
            this.Text = ctrlData1.cadWork.Caption;
            ctrlData1.cadWork.Changed = true;
            return res;
        }

        /// <summary>
        /// Confirming inside the editor stores the values and closes with OK, but unlike
        /// cmdOk_Click it does not call EndEdit, read the checkboxes or save the state.
        /// </summary>
        void ctrlData1_EditConfirme(bool bDuplicate, bool AutoConfirm)
        {
            if (DesignMode)
                return;
            ctrlData1.UpdateCurLav(true);
            stActParams = ctrlData1.stActParams;
            SetTwoProperty(ctrlData1.stActProperty);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void ctrlData1_EditCancel()
        {
            if (DesignMode)
                return;
            this.Close();
        }

        /// <summary>
        /// The values are copied from ctrlData1 before SavePreviousState because that method writes
        /// numCode, stActParams and stActProperty.
        /// </summary>
        void cmdOk_Click(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            ctrlData1.cadWork.EndEdit();
            ctrlData1.UpdateCurLav(true);
            stActParams = ctrlData1.stActParams;
            SetTwoProperty(ctrlData1.stActProperty);
            m_bIns = chkIns.Checked;
            m_bTecno = chkTecno.Checked;
            SavePreviousState();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Closing here keeps the Cancel result preset in the constructor.
        /// </summary>
        void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        void lstCodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during Load and when codes are disabled; choosing the code already active
            // does nothing.
            if (DesignMode || !isLoad || !bEnableCodes)
                return;

            short nextC = (short)CadType.CastToInt(((ComboItem)lstCodes.SelectedItem).Tag.ToString(), 0, 0);
            if (nextC == numCode)
                return;
            ctrlData1.UpdateCurLav(true);

            // Parameters belong to the previous work and are cleared, while the properties just
            // read back from ctrlData1 carry over to the new code.
            stActParams = string.Empty;
            SetTwoProperty(ctrlData1.stActProperty);
            numCode = nextC;
            ctrlData1.ActiveCurLav(numCode, stActParams, stActProperty, stParState, stPropState, bModeEdit);
            mCodeASCII = ctrlData1.mCodeASCII;
            this.Text = ctrlData1.cadWork.Caption;
            ctrlData1.cadWork.Changed = true;
        }

        /// <summary>
        /// Reads one line from the user section chosen by mPrgUnit (0 picks KeyCfgToolUserW) under
        /// KeyCfgToolState plus nameKey; the line holds name=value entries separated by ESCAPE_CAD.
        /// </summary>
        private void LoadPreviousState()
        {
            if (CommonSet.mCadIni == null) return;

            string line = CommonSet.mCadIni[0].IniReadValueString(CommonSet.mPrgUnit == 0 ? CommonSet.KeyCfgToolUserW : CommonSet.KeyCfgToolUserM,
               CommonSet.KeyCfgToolState + nameKey, string.Empty);
            if (string.IsNullOrEmpty(line)) return;
            line = line.Replace(CommonSet.ESCAPE_TOOL, CommonSet.ESCAPE_2X_TOOL);
            string[] ss = line.Split(new char[] { CommonSet.ESCAPE_CAD }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ss)
            {
                int pos = s.IndexOf('=');
                // Entries with no '=', starting with '=', or ending right after it are skipped,
                // and names match case-insensitively; "codework=12" gives name codework and value
                // 12.
                if (pos < 1 || (s.Length == pos + 1)) continue;
                string field = s.Substring(pos + 1).Trim();
                if (string.IsNullOrEmpty(field)) continue;
                switch (s.Substring(0, pos).ToLowerInvariant())
                {
                    case "codework":
                        pos = CadType.CastToInt(field, 0, 0);
                        // A non-positive value moves to the next entry; a code not found in
                        // arrCodes leaves numCode unchanged, so with the list disabled no code is
                        // restored.
                        if (pos <= 0) continue;
                        for (int k = 0; k < arrCodes.Length; k++)
                        {
                            if (arrCodes[k] == pos)
                            {
                                numCode = (short)pos;
                                break;
                            }
                        }
                        break;
                    case "parameters":
                        stActParams = field;
                        break;
                    case "properties":
                        SetTwoProperty(field);
                        break;
                }
            }

        }

        /// <summary>
        /// Writes the line LoadPreviousState reads, only for the machine configuration command;
        /// empty parameters or properties are left out, so numCode 12 with neither gives
        /// KeyCfgToolCodeWork followed by "12".
        /// </summary>
        private void SavePreviousState()
        {
            if (CommonSet.mCadIni == null) return;
            if (!CommonSet.CommandIs(nameKey, CommonSet.KeyCfgToolMachin)) return;

            string line = CommonSet.KeyCfgToolCodeWork + numCode.ToString();
            if (!string.IsNullOrEmpty(stActParams))
                line += CommonSet.ESCAPE_CAD + CommonSet.KeyCfgToolParams + stActParams;
            if (!string.IsNullOrEmpty(stActProperty))
                line += CommonSet.ESCAPE_CAD + CommonSet.KeyCfgToolProper + stActProperty;

            CommonSet.mCadIni[0].IniWriteValueString(CommonSet.mPrgUnit == 0 ? CommonSet.KeyCfgToolUserW : CommonSet.KeyCfgToolUserM,
               CommonSet.KeyCfgToolState + nameKey, line);

        }

        /// <summary>
        /// Null or empty input leaves both strings empty. PREFIX_PROPERTY is stripped everywhere,
        /// then each space-separated token is kept only if its first character is still in the
        /// mask, and that character is removed, so the first token per letter wins: with A and B in
        /// the mask, "A1 B2 A3" keeps A1 and B2 and drops A3.
        /// </summary>
        private void SetTwoProperty(string szProperties)
        {
            stActProperty = stActPropertyW = string.Empty;
            if (string.IsNullOrEmpty(szProperties)) return;
            szProperties = szProperties.Replace(CommonSet.PREFIX_PROPERTY, string.Empty);
            string stMask = CommonSet.GetPropertyMask();
            string[] ss = szProperties.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ss)
            {
                int pos = stMask.IndexOf(s[0]);
                if (pos < 0) continue;
                stMask = stMask.Remove(pos, 1);
                stActProperty += s + CommonSet.PROPSEPARATOR1;
                stActPropertyW += CommonSet.PREFIX_PROPERTY + s + CommonSet.PROPSEPARATOR1;
            }
            stActProperty = stActProperty.Trim();
            stActPropertyW = stActPropertyW.Trim();
        }
    }
}
