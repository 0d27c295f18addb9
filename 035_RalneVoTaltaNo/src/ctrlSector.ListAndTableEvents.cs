/*
 * Event handlers for a sector settings control: property-list editing (browse button, clear
 * button, value change, double click), the parameter-editor callbacks (help menu, word, variables,
 * globals, tecno, word help, tooltip) and the cstTable grid (mouse enter, keys, double click).
 * Each property's setting row comes from CommonSet.mSectionCst[nIdSection].mListSettings[property
 * Id]. Its nTipo and stName decide how the value is edited. Most handlers check mEnableEdit and
 * set mIsInEvent around their work, so events raised by their own changes are ignored. The first
 * modification calls OnChangeState(1) and sets mEditModify; later edits only keep the flag set.
 * Per-tab property lists are found by the names "tabPage"+n and "propList1"+n.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Summary description for ctrlSector.
	/// </summary>
	public partial class ctrlSector : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Handles a property's browse button by opening a dialog chosen by the setting's nTipo,
        /// then passes the picked text back through e.FillWidth. FillWidth is first set to the
        /// current value, so a cancelled or rejected dialog leaves the shown value unchanged.
        /// mIsInEvent stays true until the end, so PropList_Changed and PropList_ButtonClearClick
        /// ignore events raised while the dialog works; the early return on a bad config path also
        /// clears it.
        /// </summary>
        private void PropList_Browse(object sender, RalneVo.CadEditControl.v2.BrowserEventArg e)
        {
            #region Browse Property

            // With editing disabled, the browse button does nothing.
            if (!mEnableEdit)
                return;
            Property curProp = (Property)sender;
            if (curProp == null)
                return;

            mIsInEvent = true;
            
            // Current value as text. It is the starting point for every dialog below.
            string sVal = CadType.CastStFromObj(curProp.Value);
            e.FillWidth = sVal;

            string strPath = string.Empty;
            string strFil = string.Empty;
            bool pathRic = false;
            int ii = 0;

            // stName picks out special settings such as "VTPA" and TFILE; nTipo selects the
            // branch. An integer setting with any other name gets no dialog.
            CommonSet.SETCUST_SET stCST = CommonSet.mSectionCst[nIdSection].mListSettings[curProp.Id];
            CommonSet.TIPO_CUSTSET iTp = stCST.nTipo;
            if (iTp == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
            {
                #region TIPATECNO
                if (stCST.stName == "VTPA")
                {
                    int vtpa = 0;
                    string vtpAttr = string.Empty;
                    // Two storage forms: with an Integer mask, the numeric code is kept in the
                    // control's Tag and the text is a description. Otherwise the text itself is
                    // the number, and sVal is emptied so the selection starts from the default
                    // description.
                    if (((CadEditBox)curProp).Mask == Mask.Integer)
                        vtpa = CadType.CastToInt(curProp.Tag, 0);
                    else
                    {
                        vtpa = CadType.CastToInt(sVal, 0);
                        sVal = string.Empty; //DEFAULT tipoTecno
                    }

                    // Finds the property list on the same page as this setting. For example, nPage
                    // 3 gives "tabPage3" and the control "propList13".
                    CadPropertyList locProp = (CadPropertyList)((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)components.Components["tabPage" + stCST.nPage.ToString()]).AttachedControl).Controls["propList1" + stCST.nPage.ToString()];
                    int jj = 0;
                    // vIdPr maps an attribute number from 1 to 20 onto the Id of the matching
                    // VTPAn property on this page; -1 means this page has no such property.
                    int[] vIdPr = new int[20];
                    for (jj = 0; jj < 20; jj++)
                        vIdPr[jj] = -1;
                    
                    jj = 0;
                    foreach (Property tmpP in locProp.Properties.Values)
                    {
                        CommonSet.SETCUST_SET stTmp = CommonSet.mSectionCst[nIdSection].mListSettings[tmpP.Id];
                        // Keeps sibling settings named VTPA plus a suffix, such as "VTPA7",
                        // leaving out the dialog-driven types. The ones kept are read as
                        // CadEditBox below.
                        if (stTmp.stName.StartsWith("VTPA", StringComparison.CurrentCultureIgnoreCase) && stTmp.stName.Length != 4
                            && stTmp.nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST
                            && stTmp.nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR
                            && stTmp.nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE
                            && stTmp.nTipo != CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE)
                        {
                            // The suffix is the attribute number; a non-numeric suffix parses to 0
                            // and is dropped by the range check. vtpAttr becomes space-separated
                            // "Tn=value" pairs: VTPA3 = 2.5 and VTPA12 = AB give "T3=2.5 T12=AB ".
                            // jj counts the properties found.
                            ii = CadType.CastToInt(stTmp.stName.Substring(4), 0);
                            if (ii > 0 && ii <= 20)
                            {
                                vtpAttr = vtpAttr + "T" + ii.ToString() + "=" +
                                    CadType.CastStFromObj(((CadEditBox)tmpP).Value) + " ";
                                jj++;
                                vIdPr[ii - 1] = tmpP.Id;
                            }
                        }
                    }

                    //
                    //Scelta tipatecno
                    //
                    if (CommonSet.SelectAttrTecno(ref vtpa, ref sVal, ref vtpAttr))
                    {
                        // SelectAttrTecno edits the code, description and attribute string by ref
                        // and returns true on acceptance. A negative code afterwards is treated as
                        // no selection, and nothing is written.
                        if (vtpa >= 0)
                        {
                            // Integer mask: show the description, or the number when the
                            // description is empty, and keep the code in Tag. Otherwise the number
                            // itself becomes the text.
                            if (((CadEditBox)curProp).Mask == Mask.Integer)
                            {
                                if (string.IsNullOrEmpty(sVal))
                                    sVal = vtpa.ToString();
                                e.FillWidth = sVal;
                                ((Control)curProp).Tag = vtpa;
                            }
                            else
                                e.FillWidth = vtpa.ToString();
                            
                            // Attributes are written back only when at least one VTPA property
                            // exists on the page and the returned attribute string is not empty.
                            if(jj > 0 && !string.IsNullOrEmpty(vtpAttr))
                            {
                                string[] tmp = vtpAttr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach(string ss in tmp)
                                {
                                    #region CheckTecnoAttr
                                    // A token needs "T", at least one character and then "=". For
                                    // "T12=AB", '=' is at 3, the number is Substring(1, 2) = 12
                                    // and the value is "AB".
                                    if(ss.StartsWith("T") && ss.IndexOf('=') >= 2)
                                    {
                                        ii = ss.IndexOf('=');
                                        int kk = 0;
                                        kk = CadType.CastToInt(ss.Substring(1, ii - 1), 0);
                                        // Attribute numbers with no matching property on this page
                                        // are ignored.
                                        if(kk > 0 && kk <= 20 && vIdPr[kk - 1] >= 0)
                                        {
                                            Property locPr = locProp.Properties[vIdPr[kk - 1]];
                                            if (locPr != null)
                                            {
                                                CommonSet.SETCUST_SET stTipo = CommonSet.mSectionCst[nIdSection].mListSettings[vIdPr[kk - 1]];
                                                // Text after '=', trimmed; "T5=" yields an empty
                                                // value.
                                                sVal = ii + 1 < ss.Length ? ss.Substring(ii + 1).Trim() : string.Empty;
                                                double vv = 0.0;
                                                int vals = 0;
                                                if (stTipo.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_STRING
                                                    || stTipo.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PAR)
                                                {
                                                    // String and PAR values are cut to the property's
                                                    // MaxLenght: with a limit of 4, "ABCDEF" becomes
                                                    // "ABCD".
                                                    if (sVal.Length > locPr.MaxLenght)
                                                        sVal = sVal.Substring(0, locPr.MaxLenght);
                                                    locPr.Value = sVal;
                                                }
                                                else
                                                {
                                                    // Both parses fall back to 0 on unparsable text.
                                                    vv = CadType.CastToDbl(sVal, 0.0);
                                                    vals = CadType.CastToInt(sVal, 0);

                                                    if (stTipo.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE)
                                                        locPr.Value = vv;
                                                    else if (stTipo.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER)
                                                        locPr.Value = vals;
                                                    else
                                                    {
                                                        // Any other type is stored as an index clamped to
                                                        // 0..qMax, where qMax defaults to 1 if it is not
                                                        // numeric. With qMax 3, 7 becomes 3 and -2 becomes
                                                        // 0.
                                                        ii = CadType.CastToInt(stTipo.qMax, 1);
                                                        if (vals < 0) vals = 0;
                                                        else if (vals > ii) vals = ii;
                                                        locPr.Value = vals;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                // The state change is raised once, on the first modification;
                                // later edits only keep mEditModify true.
                                if (!mEditModify)
                                    OnChangeState(1);
                                mEditModify = true;
                            }
                        }
                    }
                }
                #endregion
            }
            else if (iTp == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST)
            {
                #region ORDLIST

                ii = 1 + CadType.CastToInt(stCST.qMax, 1);
                frmSetList locDlg = new frmSetList();
                locDlg.Text = curProp.Label;
                locDlg.StartPosition = FormStartPosition.CenterParent;
                // The list dialog is loaded from the current string. On OK, StringSel becomes the
                // shown text unchanged.
                locDlg.SistemaLista(sVal);
                if (locDlg.ShowDialog(this) == DialogResult.OK)
                {
                    sVal = locDlg.StringSel;
                    e.FillWidth = sVal;
                    // Tag receives a compact code made of the character at index 1 of each
                    // ';'-separated item: items "xA1;yB2" give "AB". Each item must be at least
                    // two characters long, or Substring throws.
                    string[] arrCST = sVal.Split(new char[] { ';' });
                    sVal = string.Empty;
                    foreach (string sTmp in arrCST)
                        sVal = sVal + "" + sTmp.Substring(1, 1);
                    ((Control)curProp).Tag = sVal;

                    if (!mEditModify)
                        OnChangeState(1);
                    mEditModify = true;
                }
                // Any exception from Dispose is swallowed.
                try { locDlg.Dispose(); locDlg = null; }
                catch { }

                #endregion
            }
            else if (iTp == CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE)
            {
                #region FILEBROWSE

                OpenFileDialog locDlg = new OpenFileDialog();
                locDlg.Reset();
                locDlg.Title = curProp.Label;
                locDlg.ShowHelp = false;
                locDlg.ShowReadOnly = false;
                locDlg.Multiselect = false;
                locDlg.CheckFileExists = true;
                locDlg.CheckPathExists = true;

                // For the user section and a setting named TFILE (case-insensitive), the dialog
                // opens in the CAD custom-config directory with an .ini filter. pathRic then
                // requires the chosen file to lie under that directory and stores it relative to
                // it.
                if (locSection == CAD_PIECESECT.CADPCT_USER
                    && string.Compare(stCST.stName, "TFILE", true) == 0)
                {
                    pathRic = true;
                    strPath = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\";
                    locDlg.InitialDirectory = strPath;
                    locDlg.Filter = CommonSet.LeggiMessaggio(1629, false) + "|*.ini";
                }
                else
                {
                    // Otherwise stVarie is used as the start folder, but only when it names an
                    // existing directory.
                    if (!string.IsNullOrEmpty(stCST.stVarie) && Directory.Exists(stCST.stVarie))
                        locDlg.InitialDirectory = stCST.stVarie;
                }
                locDlg.FileName = sVal;
                if (locDlg.ShowDialog(this) == DialogResult.OK)
                {
                    strFil = !string.IsNullOrEmpty(locDlg.FileName) ? locDlg.FileName : string.Empty;
                    // TestValidString may rewrite strFil by ref. On failure a warning is shown and
                    // FillWidth keeps the old value.
                    if (!CommonSet.TestValidString(ref strFil, CAD_DATASTR.DATACSTFILE, true, true, true))
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(207, false),
                            CommonSet.mTpaTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                    else
                    {
                        if (pathRic && !string.IsNullOrEmpty(strFil))
                        {
                            // Both paths go through ExamePathSimb (with different last flags)
                            // before the case-insensitive prefix test. If the root becomes C:\Cfg
                            // and the file C:\Cfg\Sub\A.ini, the remainder \Sub\A.ini loses its
                            // leading backslashes and is stored lowercased as sub\a.ini.
                            string beginP = CommonSet.ExamePathSimb(strPath, true, true);
                            strPath = CommonSet.ExamePathSimb(strFil, true, false);
                            if (!strPath.StartsWith(beginP, StringComparison.OrdinalIgnoreCase))
                            {
                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false), CommonSet.mTpaTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                                locDlg.Dispose();
                                mIsInEvent = false;
                                return;
                            }
                            else
                            {
                                beginP = strPath.Substring(beginP.Length);
                                if (!string.IsNullOrEmpty(beginP))
                                    beginP = beginP.TrimStart(new char[] { '\\' });
                                e.FillWidth = beginP.ToLowerInvariant();
                            }
                        }
                        else
                            e.FillWidth = !string.IsNullOrEmpty(strFil) ? strFil.ToLowerInvariant() : string.Empty;

                        // The file dialog is disposed here on success, before the return on an
                        // invalid path, and at the end of this branch on cancel.
                        locDlg.Dispose();
                        locDlg = null;
                        if (!mEditModify)
                            OnChangeState(1);
                        mEditModify = true;
                    }
                }
                // Reached after a cancel or a failed validation, when the dialog has not yet been
                // disposed.
                if (locDlg != null)
                    locDlg.Dispose();

                #endregion
            }
            else if (iTp == CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE)
            {
                #region PATHBROWSE

                // FolderDialog opens at the current value and returns the chosen folder through
                // strFil. The folder is validated like a file before it is stored.
                if (CommonSet.FolderDialog(this,
                    curProp.Label, true, sVal, ref strFil) == DialogResult.OK)
                {
                    if (!CommonSet.TestValidString(ref strFil, CAD_DATASTR.DATACSTFILE, true, true, true))
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(207, false),
                            CommonSet.mTpaTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                    else
                    {
                        e.FillWidth = strFil;
                        if (!mEditModify)
                            OnChangeState(1);
                        mEditModify = true;
                    }
                }

                #endregion
            }
            else if (iTp == CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR)
            {
                #region DLGCOLOR
                // The stored name is converted to an OLE color, with Black as the fallback, and
                // then to a Color. An empty value opens the dialog with Color.Empty.
                frmDialogColor locDlg = new frmDialogColor
                {
                    StartPosition = FormStartPosition.CenterParent,
                    Text = curProp.Label,
                    Colore = string.IsNullOrEmpty(sVal) ? Color.Empty : ColorTranslator.FromOle(CommonSet.NameToColor(sVal, ColorTranslator.ToOle(Color.Black))),
                };

                if (locDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // An empty choice stores empty text and restores the list's background. Any
                    // other colour stores its name and tints the control with it.
                    e.FillWidth = locDlg.Colore == Color.Empty ? "" : CommonSet.ColorToName(locDlg.Colore);
                    ((Control)curProp).BackColor = locDlg.Colore == Color.Empty ? this.propList1.BackColor : locDlg.Colore;
                    if (!mEditModify)
                        OnChangeState(1);
                    mEditModify = true;
                }
                try { locDlg.Dispose(); locDlg = null; }
                catch { }
                #endregion
            }

            // Normal end of the browse: the guard is released for other handlers.
            mIsInEvent = false;

            #endregion
        }

        /// <summary>
        /// Asks for confirmation before a non-empty value is cleared; answering No sets e.Cancel,
        /// which keeps the value. An empty value returns without asking and without cancelling.
        /// When a colour setting is cleared, its tint goes back to the list background. Skipped
        /// while another handler holds mIsInEvent.
        /// </summary>
        private void PropList_ButtonClearClick(object sender, CancelEventArgs e)
        {
            #region Button Clear
            if (!mEnableEdit || mIsInEvent)
                return;
            Property curProp = (Property)sender;
            if (curProp == null)
                return;
            if (string.IsNullOrEmpty(CadType.CastStFromObj(curProp.Value)))
                return;

            CommonSet.SETCUST_SET stCST = CommonSet.mSectionCst[nIdSection].mListSettings[curProp.Id];
            mIsInEvent = true;
            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(169, false),
                    curProp.Label,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
                e.Cancel = true;
            else if(stCST.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR)
                ((Control)curProp).BackColor = this.propList1.BackColor;
            mIsInEvent = false;

            #endregion
        }

        /// <summary>
        /// Sends the new value to the piece with SetCstSector, keyed by section and setting name. A
        /// positive nMod coming back marks the property InError. The handler then updates the
        /// modified state, calls InitEnabled with the property Id and new text, and refreshes the
        /// report. The guard keeps changes made by InitEnabled from re-entering here.
        /// </summary>
        private void PropList_Changed(object sender, RalneVo.CadEditControl.v2.ValueEventArgs e)
        {
            #region Changed Property

            if (!mEnableEdit || mIsInEvent)
                return;
            Property curProp = (Property)sender;
            if (curProp == null)
                return;
            // The error mark is reset first, so an accepted value clears a previous error.
            curProp.InError = false;

            mIsInEvent = true;
            CommonSet.SETCUST_SET stCST = CommonSet.mSectionCst[nIdSection].mListSettings[curProp.Id];

            short nMod = (short)0;
            string strAdd = CadType.CastStFromObj(e.NewValue);

            CommonSet.mCadPiece.SetCstSector(locSection, stCST.stName, strAdd, (short)0, ref nMod);

            if (nMod > 0)
                curProp.InError = true;

            if (!mEditModify)
                OnChangeState(1);
            mEditModify = true;

            InitEnabled(curProp.Id, strAdd);

            OnUpdateReport();

            mIsInEvent = false;

            #endregion
        }

        /// <summary>
        /// Double-clicking the list opens the info window only in read-only mode, with a piece
        /// loaded and mbApprendiQuotaXY false. The guard blocks re-entry while OnChangeInfo runs.
        /// </summary>
        private void PropList_DoubleClick(object sender, EventArgs e)
        {
            #region Open Window Tecnoaregole per Associazione codice
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY || 
                mEnableEdit)
                return;
            if (mIsInEvent)
                return;
            mIsInEvent = true;

            OnChangeInfo();

            mIsInEvent = false;
            #endregion
        }

        /// <summary>
        /// Prepares the parameter editor's help menu. It is cancelled when busy, when editing is
        /// off, on tab index 9, or when the current property does not enable parameter events.
        /// </summary>
        private void PropList1_ParHlpMenu(int IdParametro, string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
        {
            if (mIsInEvent || !mEnableEdit)
            {
                Cancel = true;
                return;
            }
            // Tab index 9 is the one the cstTable handlers work on, so the parameter callbacks
            // refuse it. Tab indexes start at 0 and page names at 1: index 2 maps to "tabPage3"
            // and "propList13".
            int kk = tabControl1.SelectedTabIndex;
            if (kk == 9)
            {
                Cancel = true;
                return;
            }

            CadPropertyList locProp =
                    (CadPropertyList)
                    ((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)components.Components["tabPage" + (kk + 1).ToString()]).AttachedControl).Controls["propList1" + (kk + 1).ToString()];
            if (locProp.CurrentProperty == null || !locProp.CurrentProperty.EnableParEvent)
            {
                Cancel = true;
                return;
            }

            // bb is true only for non-empty, non-numeric edit text. CommonEnableWordParam receives
            // its negation as the last flag.
            bool bb = string.IsNullOrEmpty(StrEdit) || CadType.IsNumeric(StrEdit, false) ? false : true;
            CommonSet.CommonEnableWordParam(ref locMenuHelp,
                CAD_PIECEFUNZ.PIECE_NONE, enEdiVariable.VAR_NONE,
                true, true, !bb);

            // Copy and cut appear only when there is text and a selection; paste appears when
            // IsClipValid(0) holds.
            bb = string.IsNullOrEmpty(StrEdit) ? false : true;
            if (bb && SelLenEdit == 0)
                bb = false;
            locMenuHelp.Items["mnuParCopy"].Visible = bb;
            locMenuHelp.Items["mnuParCut"].Visible = bb;
            locMenuHelp.Items["mnuParPaste"].Visible = CommonSet.IsClipValid(0);
        }

        /// <summary>
        /// Runs CommonParWord on a copy of the edit text. Only on success is the result handed back
        /// and the change recorded; otherwise Cancel is set and the editor keeps its text. The
        /// tooltip is passed straight through by ref, and the property's GetLocation goes with the
        /// call.
        /// </summary>
        private void PropList1_ParWord(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref string StrToolTip, ref bool Cancel)
        {
            if (mIsInEvent || !mEnableEdit)
            {
                Cancel = true;
                return;
            }

            int kk = tabControl1.SelectedTabIndex;
            if (kk == 9)
            {
                Cancel = true;
                return;
            }

            CadPropertyList locProp =
                    (CadPropertyList)
                    ((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)components.Components["tabPage" + (kk + 1).ToString()]).AttachedControl).Controls["propList1" + (kk + 1).ToString()];
            if (locProp.CurrentProperty == null || !locProp.CurrentProperty.EnableParEvent)
            {
                Cancel = true;
                return;
            }

            mIsInEvent = true;
            string strRes = StrEdit;
            if (CommonSet.CommonParWord(this, CAD_PIECEFUNZ.PIECE_PARAM,
                    StrEdit, PosCurEdit, SelLenEdit, ref strRes, ref StrToolTip,
                    locProp.CurrentProperty.GetLocation, true))
            {
                StrEditRes = strRes;

                if (!mEditModify)
                    OnChangeState(1);
                mEditModify = true;
            }
            else
                Cancel = true;
            mIsInEvent = false;
        }

        /// <summary>
        /// Same flow as PropList1_ParWord, but through CommonParVars with VAR_NONE and without a
        /// tooltip.
        /// </summary>
        private void PropList1_ParVars(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
        {
            if (mIsInEvent || !mEnableEdit)
            {
                Cancel = true;
                return;
            }

            int kk = tabControl1.SelectedTabIndex;
            if (kk == 9)
            {
                Cancel = true;
                return;
            }

            CadPropertyList locProp =
                    (CadPropertyList)
                    ((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)components.Components["tabPage" + (kk + 1).ToString()]).AttachedControl).Controls["propList1" + (kk + 1).ToString()];
            if (locProp.CurrentProperty == null || !locProp.CurrentProperty.EnableParEvent)
            {
                Cancel = true;
                return;
            }

            mIsInEvent = true;
            string strRes = StrEdit;
            if (CommonSet.CommonParVars(this, CAD_PIECEFUNZ.PIECE_PARAM,
                    enEdiVariable.VAR_NONE,
                    StrEdit, PosCurEdit, SelLenEdit, ref strRes,
                    locProp.CurrentProperty.GetLocation, true))
            {
                StrEditRes = strRes;

                if (!mEditModify)
                    OnChangeState(1);
                mEditModify = true;
            }
            else
                Cancel = true;
            mIsInEvent = false;
        }

        /// <summary>
        /// Same flow again, through CommonParGlobal.
        /// </summary>
        private void PropList1_ParGlobal(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
        {
            if (mIsInEvent || !mEnableEdit)
            {
                Cancel = true;
                return;
            }

            int kk = tabControl1.SelectedTabIndex;
            if (kk == 9)
            {
                Cancel = true;
                return;
            }

            CadPropertyList locProp =
                    (CadPropertyList)
                    ((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)components.Components["tabPage" + (kk + 1).ToString()]).AttachedControl).Controls["propList1" + (kk + 1).ToString()];
            if (locProp.CurrentProperty == null || !locProp.CurrentProperty.EnableParEvent)
            {
                Cancel = true;
                return;
            }

            mIsInEvent = true;
            string strRes = StrEdit;
            if (CommonSet.CommonParGlobal(this,
                    StrEdit, PosCurEdit, SelLenEdit, ref strRes,
                    locProp.CurrentProperty.GetLocation, true))
            {
                StrEditRes = strRes;
                if (!mEditModify)
                    OnChangeState(1);
                mEditModify = true;
            }
            else
                Cancel = true;
            mIsInEvent = false;
        }

        /// <summary>
        /// Unlike the other parameter callbacks, this one does not look up the tab's property list
        /// or check EnableParEvent. Only the busy, edit and tab-9 checks apply before
        /// CommonParTecno runs.
        /// </summary>
        private void PropList1_ParTecno(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
        {
            if (mIsInEvent || !mEnableEdit)
            {
                Cancel = true;
                return;
            }
            if (tabControl1.SelectedTabIndex == 9)
            {
                Cancel = true;
                return;
            }

            mIsInEvent = true;
            string strRes = StrEdit;
            if (CommonSet.CommonParTecno(this, StrEdit, PosCurEdit,
                    SelLenEdit, ref strRes))
            {
                StrEditRes = strRes;

                if (!mEditModify)
                    OnChangeState(1);
                mEditModify = true;
            }
            else
                Cancel = true;
            mIsInEvent = false;
        }

        /// <summary>
        /// CommonHelpWordParam returns a topic id (nHlp, starting at 1) and a function index (nFn,
        /// starting at -1) by ref. A negative nFn opens that topic in the main help file, but only
        /// if the file exists, with a trace line when mDebugTrace is set. Otherwise the help file
        /// found for that function is opened. Errors from Help.ShowHelp are swallowed, and nHlp of
        /// 0 or less shows nothing.
        /// </summary>
        private void PropList1_ParWordHelp(string StrEdit, int PosCurEdit)
        {
            if (mIsInEvent || !mEnableEdit)
                return;
            if (tabControl1.SelectedTabIndex == 9)
                return;
            mIsInEvent = true;
            int nHlp = 1;
            int nFn = -1;
            CommonSet.CommonHelpWordParam(StrEdit, PosCurEdit, 
                CAD_PIECEFUNZ.PIECE_PARAM, ref nHlp, ref nFn);
            if (nHlp > 0)
            {
                if (nFn < 0)
                {
                    if (File.Exists(CommonSet.sz_LanleRioHelp))
                    {
                        Trace.WriteLineIf(CommonSet.mDebugTrace,
                            CommonSet.sz_LanleRioHelp + " - HelpId = " + nHlp.ToString(),
                            CommonSet.DEBUGCMDTAG);
                        try
                        {
                            Help.ShowHelp(this, CommonSet.sz_LanleRioHelp,
                                HelpNavigator.TopicId, nHlp.ToString());
                        }
                        catch { }
                    }
                }
                else
                {
                    string strFile = CommonSet.FindFunHelpFile(nFn);
                    try
                    {
                        if(!string.IsNullOrEmpty(strFile))
                            Help.ShowHelp(this, strFile);
                    }
                    catch { }
                }
            }
            mIsInEvent = false;
        }

        /// <summary>
        /// The tooltip is the return value of the same helper used for word help. It is emptied
        /// first, so every early exit yields an empty tooltip.
        /// </summary>
        private void PropList1_ParWordParam(string StrEdit, int PosCurEdit, ref string StrToolTip)
        {
            StrToolTip = string.Empty;
            if (mIsInEvent || !mEnableEdit)
                return;
            if (tabControl1.SelectedTabIndex == 9)
                return;
            mIsInEvent = true;
            int nHlp = 0;
            int nFn = -1;
            StrToolTip = CommonSet.CommonHelpWordParam(StrEdit, PosCurEdit,
                CAD_PIECEFUNZ.PIECE_PARAM, ref nHlp, ref nFn);
            mIsInEvent = false;
        }

        /// <summary>
        /// Shows the hovered column's ToolTipText in lblTable, but only on tab 9 with a non-empty
        /// grid. The label is cleared first, so a row-header cell (column -1) leaves it empty.
        /// colTable is read at the grid column index, so it needs at least ColumnCount entries.
        /// </summary>
        private void CstTable_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DesignMode || CommonSet.mCadPiece == null
                || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY)
                return;

            if (tabControl1.SelectedTabIndex != 9)
                return;
            if (cstTable.RowCount == 0 || cstTable.ColumnCount == 0)
                return;

            lblTable.Text = string.Empty;
            int ii = e.ColumnIndex;
            if (ii < 0 || ii >= cstTable.ColumnCount)
                return;
            lblTable.Text = colTable[ii].ToolTipText;
        }

        /// <summary>
        /// Return commits or reloads, and only when editing is on and something was modified.
        /// OnQueryInfo fills nRis: Yes saves through UpdatePezzo(false, true, true), No does
        /// nothing, and any other answer reloads through ReadPezzo(false). On tab 9, Home and End
        /// move to the first or last row.
        /// </summary>
        private void CstTable_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            #region cstTable_KeyDown
            if (this.DesignMode || CommonSet.mCadPiece == null || !((Control)cstTable).Enabled)
                return;
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY)
                return;

            // Keys are ignored while a cell editor is open, so the grid's own editing keeps them.
            if (cstTable.RowCount == 0 || cstTable.ColumnCount == 0 || cstTable.EditingControl != null)
                return;

            if (e.KeyCode == Keys.Return)
            {
                if (!mEnableEdit || !mEditModify)
                    return;

                DialogResult nRis = DialogResult.No;
                OnQueryInfo(ref nRis);
                if (nRis == DialogResult.Yes)
                    UpdatePezzo(false, true, true);
                else if (nRis != DialogResult.No)
                    ReadPezzo(false); //aggiorno visualizzazione
            }
            else if (tabControl1.SelectedTabIndex == 9)
            {
                // A single row leaves nothing to move.
                if (cstTable.RowCount == 1)
                    return;
                int ii = cstTable.CurrentCell != null ? cstTable.CurrentCell.RowIndex : -1;
                switch (e.KeyCode)
                {
                    case Keys.Home:
                        ii = 0;
                        break;

                    case Keys.End:
                        ii = cstTable.RowCount - 1;
                        break;
                    default:
                        return;
                }

                // The current cell is set only when the row changes, always in column 0. Any
                // exception from the assignment is swallowed, and the current cell stays as it
                // was.
                if (cstTable.CurrentCell == null || ii != cstTable.CurrentCell.RowIndex)
                {
                    try
                    {
                        cstTable.CurrentCell = cstTable[0, ii];
                    }
                    catch { }
                }
            }
            #endregion
        }

        /// <summary>
        /// Opens the info window for a cell double click under the same conditions as the list:
        /// read-only mode, a piece loaded, mbApprendiQuotaXY false, not busy and tab 9 showing.
        /// </summary>
        private void CstTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece 
                || CommonSet.mbApprendiQuotaXY || mEnableEdit)
                return;
            if (mIsInEvent)
                return;
            if (tabControl1.SelectedTabIndex != 9)
                return;

            OnChangeInfo();
        }
        /// <summary>
        /// Control-level double click with the same checks as the cell handler, so a double click
        /// anywhere on the grid can open the info window.
        /// </summary>
        private void CstTable_DoubleClick(object sender, EventArgs e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece
                || CommonSet.mbApprendiQuotaXY || mEnableEdit)
                return;
            if (mIsInEvent)
                return;
            if (tabControl1.SelectedTabIndex != 9)
                return;

            OnChangeInfo();
        }
    }
}
