/*
 * Drives the sheet panel of the nesting view. It writes one pallet's scrap-cut paths as
 * semicolon-separated code:value records, shows a label image, and switches between nested sheets
 * kept as temporary files in _tmpfile. Sheet nodes in treeSheet are named by their index into
 * _tmpfile, _stateN, _nGroup and _nRepetition, and nodes whose name starts with "ND_" stand for
 * their parent sheet. ActiveCurSheet, SafeFileNames and the selection handler share
 * mNodeViewNested as the index of the sheet on view. OnOpenFile receives the temp file with a name
 * built from mNest_TcnName. The prefix and folder editors write back to CommonSet and rebuild the
 * label path, and RemoveTmpFiles resets all per-sheet state.
 */
namespace RalneVo.TaltaNo
{
    #region Using directives

    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using DevComponents.AdvTree;

    using RalneVo.DxfLibrary.v2;

    using RalneVo.CadGeos.v2;
    using RalneVo.CadLibrary.v2;
    using RalneVo.CadModel.v2;

    using RalneVo.CadEditControl.v2;

    #endregion

    public partial class ctrlSheet : UserControl
    {
        #region Public Members

        /// <summary>
        /// Ritagli IsCuts=30002 Punto di inserimento, PathDescr
        /// </summary>
        bool InsertCuts_Scrup(ref StreamWriter swriter, int numBox, int nPallet)
        {
            // Emits one pallet's scrap cuts as connected polylines. A segment whose start is not
            // joined to the previous end opens a new 30002 insertion record at that start, and
            // every segment then writes a 2201 point at its end. Both lines are reset so a
            // previous call's last segment cannot count as joined.
            nLinePre.LineReset();
            nItemLine.LineReset();

            int nIsCuts = 0;
            bool bPunto1;
            bool bPrimo;
            try
            {
                bPunto1 = true;
                bPrimo = true;
                int ind = 0;

                // GetPalletCutScrap fills nItemLine with the segment at index ind and returns
                // false past the last one. ind++ advances each pass, so an empty pallet writes
                // nothing and still returns true.
                while (CommonSet.m_CadNesting.Square.GetPalletCutScrap(nPallet, ind++, ref nItemLine))
                {
                    String stOut;

                    // The first segment, or a gap that fails the deltaXYneutral test between the
                    // previous end and this start, begins a new insertion record. That record
                    // holds the start coordinates, the scrap depth stZetaScrap and the parameter
                    // string chosen by nUnit.
                    if (bPrimo || (!bPrimo &&
                        !nLinePre.p2.PntEQPnt(nItemLine.p1, deltaXYneutral)))
                    {
                        nIsCuts = 30002;
                        stOut = "1:" + CommonSet.mNest_Tecno.nCode + ";2:" + nIsCuts +
                            CommonSet.mNest_Tecno.stProps +
                            ";5:1;19:" + CadType.FormattaQuota(nItemLine.p1.x, nDec, '.') +
                            ";5:2;19:" + CadType.FormattaQuota(nItemLine.p1.y, nDec, '.') +
                            ";5:3;19:" + stZetaScrap + ";5:8180;20:" + (nUnit == CommonSet.mSettingInch
                                                                    ? CommonSet.mNest_Tecno.stParams
                                                                    : CommonSet.mNest_Tecno.stParamsNamed) + ";";
                        swriter.WriteLine(stOut);
                        // Marks the next end point as the first move after an insertion, so it
                        // carries the feed.
                        bPunto1 = true;
                    }
                    else
                    {
                        // A gap within deltaXYneutral but beyond EpsilonQuota(nUnit) is bridged
                        // with an extra 2201 point at the segment start. A smaller gap writes
                        // nothing and the points are treated as joined.
                        if (!nLinePre.p2.PntEQPnt(nItemLine.p1, CommonSet.EpsilonQuota(nUnit)))
                        {
                            stOut = "1:2201;2:" + 2201 + ";3:1;19:" + CadType.FormattaQuota(nItemLine.p1.x, nDec, '.') +
                                ";5:2;19:" + CadType.FormattaQuota(nItemLine.p1.y, nDec, '.') + ";";
                            swriter.WriteLine(stOut);
                        }
                    }

                    // The end point record is written for every segment. The ';' terminator is
                    // appended only after the optional feed field, so both forms end the same way.
                    stOut = "1:2201;2:" + 2201 + ";3:1;19:" + CadType.FormattaQuota(nItemLine.p2.x, nDec, '.') +
                            ";5:2;19:" + CadType.FormattaQuota(nItemLine.p2.y, nDec, '.');
                    if (bUseFeed && bPunto1)
                    {
                        // Feed is written with one decimal fewer than coordinates; for example,
                        // nDec = 3 gives two decimals.
                        stOut += ";5:2008;19:" + CadType.FormattaQuota(feed, (short)(nDec - 1), '.');
                    }
                    stOut += ";";
                    swriter.WriteLine(stOut);

                    bPunto1 = false;
                    bPrimo = false;

                    // The current segment becomes the reference for the next join test.
                    nLinePre = nItemLine;
                }
            }
            catch
            {
                return (false);
            }

            // Any write or read error returns false, so callers can tell a partial output from a
            // full one.
            return (true);
        }

        #endregion

        #region Public Method

        internal void ActiveCurLav(String pathImage)
        {
            // Shows the label image at pathImage in picImage, and does nothing at all while
            // bStateImage is false.
            if (!bStateImage)
            {
                return;
            }

            // rilascio oggetto su control
            if (picImage.Image != null)
            {
                // The old image is released and cleared before the path is checked, so an empty or
                // missing path leaves the panel blank instead of showing a stale label.
                picImage.Image.Dispose();
            }
            picImage.Image = null;

            if (String.IsNullOrEmpty(pathImage))
            {
                return;
            }

            if (!File.Exists(pathImage))
            {
                return;
            }

            // rotazione a 90 gradi nel caso di squadre ratios uno
            bool bRoyt90 = (CommonSet.bNest_Label.bRotateLabelOnExec
                            || !CommonSet.bNest_Label.bRotate
                            || !CommonSet.mNest_RotateLabel
                            || CommonSet.mNest_ProtoLabel.LabelSizePixel.Height
                            != CommonSet.mNest_ProtoLabel.LabelSizePixel.Width)
                            ? false
                            : true;

            // The image panel is made expandable and opened before loading, so a load failure
            // leaves it open but empty.
            if (!cntImage.Expandable)
            {
                cntImage.Expandable = true;
            }

            cntImage.Expanded = true;

            try
            {
                picImage.Image = CadUtily.ImageFromFile(pathImage, false);

                // bRoyt90 is true only when four conditions hold: the label is square in pixels,
                // bRotate and mNest_RotateLabel are both set, and bRotateLabelOnExec is off. Any
                // other combination keeps the image as loaded.
                if (bRoyt90)
                {
                    picImage.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }

                // CenterImage is used only when the image fits the client area in both height and
                // width; otherwise Zoom scales it to fit while keeping its aspect ratio.
                // PicImage_ClientSizeChanged reapplies the same rule on resize.
                if ((picImage.ClientSize.Height >= picImage.Image.Size.Height)
                    && (picImage.ClientSize.Width >= picImage.Image.Size.Width))
                {
                    picImage.SizeMode = PictureBoxSizeMode.CenterImage;
                }
                else
                {
                    picImage.SizeMode = PictureBoxSizeMode.Zoom;
                }

                picImage.Refresh();
            }
            catch
            {
                // On a load or rotate failure the partly set image is released, so the control is
                // left without an image.
                if (picImage.Image != null)
                {
                    // rilascio oggetto su control
                    picImage.Image.Dispose();
                }

                picImage.Image = null;
            }
        }

        /// <summary>
        /// nIndex = -1 nella stampa del report
        /// </summary>
        internal void ActiveCurSheet(int nIndex)
        {
            // Opens the sheet at nIndex, or the sheet on view when nIndex is negative. It needs
            // the nesting view to be active, temp files to exist, and both the global and the
            // local state to say nested.
            if (!CommonSet.mViewNesting)
            {
                return;
            }

            if (_tmpfile == null)
            {
                return;
            }

            if (!CommonSet.m_CadNesting.IsNested || !IsNested)
            {
                return;
            }

            if (nIndex < 0)
            {
                // A negative index is usable only when mNodeViewNested already points inside
                // _tmpfile.
                if (mNodeViewNested<0 || mNodeViewNested >= _tmpfile.Length)
                {
                    return;
                }
            }
            else
            if (nIndex >= _tmpfile.Length)
            {
                return;
            }

            // While building a report, the file is opened directly without touching the tree
            // selection.
            if (CommonSet.mNest_CreateReport)
            {
                if (nIndex >= 0)
                {
                    mNodeViewNested = nIndex;
                }
                OnOpenFile(_tmpfile[mNodeViewNested], SafeFileNames(mNodeViewNested));
                return;
            }

            // visualizzazione stato corrente
            if (nIndex < 0 || mNodeViewNested == nIndex || SelectedSheet == nIndex)
            {
                // Reached when the index is negative, already on view or already selected, so the
                // file is opened here without changing the tree.
                if (nIndex>=0)
                {
                    mNodeViewNested = nIndex;
                }
                else
                if (mNodeViewNested < 0)
                {
                    mNodeViewNested = 0;
                }

                OnOpenFile(_tmpfile[mNodeViewNested], SafeFileNames(mNodeViewNested));
            }
            else
            {
                // Any other index is applied by moving the tree selection.
                // TreeSheet_SelectedIndexChanged then updates mNodeViewNested and the group
                // display and opens the file when it handles that change.
                treeSheet.SelectedIndex = nIndex;
            }
        }

        internal void UpdateFolderName()
        {
            // Copies the output folder and name prefix from CommonSet into the editors. Both are
            // editable only in the nesting view and only when mNest_Proto is not set.
            cntPath.Value = CommonSet.mNest_TcnPath;
            cntPrefix.Value = CommonSet.mNest_TcnName;

            cntPath.Enabled = CommonSet.mViewNesting && !CommonSet.mNest_Proto;
            cntPrefix.Enabled = CommonSet.mViewNesting && !CommonSet.mNest_Proto;
        }

        internal void UpdateNestingState()
        {
            if (!CommonSet.mViewNesting)
            {
                return;
            }

            if (!CommonSet.m_CadNesting.IsNested || !IsNested)
            {
                return;
            }

            // Pushes each tree node's state to the pallet model: the second argument is true when
            // that sheet's _stateN is 0, and the third is the node's check box. _stateN must have
            // at least as many entries as the tree has nodes.
            for (int i = 0; i < treeSheet.Nodes.Count; i++)
            {
                CommonSet.m_CadNesting.Square.SetPalletState(i, (_stateN[i] == 0) ? true : false, treeSheet.Nodes[i].Checked);
            }
        }

        internal string SafeFileNames(int nIndex, ref int nRepetition)
        {
            // Builds the output name for a sheet and returns its repetition count through
            // nRepetition, which stays 0 whenever an empty string is returned.
            int index = nIndex;
            nRepetition = 0;

            if (_tmpfile == null)
            {
                return (string.Empty);
            }

            // A negative index means the sheet on view, mNodeViewNested.
            if (nIndex < 0)
            {
                if (mNodeViewNested < 0 || mNodeViewNested >= _tmpfile.Length)
                {
                    return (string.Empty);
                }
                index = mNodeViewNested;
            }
            else
            if (nIndex >= _tmpfile.Length)
            {
                return (string.Empty);
            }

            if (String.IsNullOrEmpty(_tmpfile[index]))
            {
                return (String.Empty);
            }

            nRepetition = _nRepetition[index];

            // The name is taken from the node caption, from the first '_' (kept) up to the first
            // '[' after it, then trimmed. For example, caption "Sheet_07 [x2]" gives "_07", and
            // with prefix "Job" the result is "Job_07.tph". A caption lacking '_' or a '[' after
            // it makes Substring throw.
            string file_name = treeSheet.Nodes[index].Text;

            int nMax = file_name.IndexOf('_');
            file_name = file_name.Substring(nMax);
            nMax = file_name.IndexOf('[');
            file_name = file_name.Substring(0, nMax).Trim();

            return (CommonSet.mNest_TcnName + file_name + ".tph");
        }
        internal string SafeFileNames(int nIndex)
        {
            // Overload for callers that do not need the repetition count.
            int i = 0;
            return SafeFileNames(nIndex, ref i);
        }

        #region Status Bar Progress

        internal void ProgresShow()
        {
            // Resets the sheet progress bar to empty.
            progresSheet.Value = 0;
        }

        /// <summary>
        /// se nValue>=0 viene utilizzato il valore passato
        /// altrimenti incrementa del valore assoluto di nValue
        /// </summary>
        internal void ProgresStatusBar(int nValue)
        {
            // A non-negative value only moves the bar forward; a value at or below the current one
            // is ignored.
            if (nValue >= 0 && progresSheet.Value < nValue)
            {
                progresSheet.Value = nValue;
            }
            else
            if (nValue < 0)
            {
                // A negative value steps the bar by its magnitude and clamps at 100, and a bar
                // already at 100 restarts from the step. For example, 95 with -10 gives 100, and
                // the next -10 gives 10.
                int n = Math.Abs(nValue);

                if (progresSheet.Value == 100)
                {
                    progresSheet.Value = n;
                }
                else
                if ((progresSheet.Value + n) >= 100)
                {
                    progresSheet.Value = 100;
                }
                else
                {
                    progresSheet.Value = progresSheet.Value + n;
                }
            }
        }

        internal void ProgresClose(bool bMax)
        {
            // Ends at full or empty depending on bMax.
            progresSheet.Value = bMax ? 100 : 0;
        }

        #endregion

        #endregion

        #region Control Event

        private void PicImage_ClientSizeChanged(object sender, EventArgs e)
        {
            // Reapplies the fit rule from ActiveCurLav on resize. It is skipped while the image
            // panel is not expandable or holds no image.
            if (!cntImage.Expandable)
            {
                return;
            }

            if (picImage.Image == null)
            {
                return;
            }

            if ((picImage.ClientSize.Height >= picImage.Image.Size.Height)
                && (picImage.ClientSize.Width >= picImage.Image.Size.Width))
            {
                picImage.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            else
            {
                picImage.SizeMode = PictureBoxSizeMode.Zoom;
            }

            picImage.Refresh();
        }



        #region Edit Events

        private void CntPrefix_ValueChanged(object sender, ValueEventArgs e)
        {
            // Ignored during design, outside the nesting view, while a nesting run is in progress,
            // or when the control is disabled.
            if (DesignMode || !CommonSet.mViewNesting || CommonSet.mNest_InProcess || !Enabled)
            {
                return;
            }

            String str = CadType.CastStFromObj(e.NewValue).Trim();

            // Empty, invalid or reserved names cancel the edit, so the editor keeps the previous
            // prefix.
            if (String.IsNullOrEmpty(str) || !CadUtily.ValidateFileName(str))
            {
                e.Cancel = true;
                return;
            }

            if (CommonSet.CheckReservedNameFile(str))
            {
                e.Cancel = true;
                return;
            }

            // The comparison ignores case, so a change that only alters letter case is not stored
            // in CommonSet.
            if (String.Compare(CommonSet.mNest_TcnName, str, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                // res is fixed to Yes, so the image is released, the panel is collapsed, and
                // OnChangeInfo receives true.
                DialogResult res = DialogResult.Yes;

                if (res == DialogResult.Yes)
                {
                    // rilascio oggetto su control
                    if (picImage.Image != null)
                    {
                        picImage.Image.Dispose();
                    }
                    picImage.Image = null;
                    cntImage.Expanded = false;
                }
                OnChangeInfo(res == DialogResult.Yes);

                // The trimmed name is stored and written back into the editor.
                CommonSet.mNest_TcnName = str;
                e.NewValue = str;

                // An existing nest path keeps its folder and takes the new name with the .tph
                // extension.
                if (!String.IsNullOrEmpty(CommonSet.m_NestPathName))
                {
                    str = Path.GetDirectoryName(CommonSet.m_NestPathName);
                    CommonSet.m_NestPathName = Path.Combine(str, CommonSet.mNest_TcnName + ".tph");
                }

                CommonSet.mNest_TcnSubPath = String.Empty;
                CommonSet.mNest_LabelPath = CommonSet.BuildPathForLabel(true);

                // Reopens the sheet on view; SafeFileNames now builds its name from the new
                // prefix.
                ActiveCurSheet(-1);
            }
        }

        private void CntPath_Browser(object sender, BrowserEventArg e)
        {
            // Same guards as the prefix editor.
            if (DesignMode || !CommonSet.mViewNesting || CommonSet.mNest_InProcess || !Enabled)
            {
                return;
            }

            String oldRoot = CadType.CastStFromObj(cntPath.Value);
            // e.FillWidth starts as the old folder and is replaced only when the dialog returns
            // OK.
            e.FillWidth = oldRoot;

            String newpath = String.Empty;

            if (CommonSet.FolderDialog(this, CommonSet.LeggiMessaggio(1626, false) + " " + CommonSet.mNest_TcnName,
                                        true, oldRoot, ref newpath) == DialogResult.OK)
            {
                e.FillWidth = newpath;

                // A folder that differs ignoring case is stored, the sub path is cleared and the
                // label path rebuilt. OnChangeInfo receives true because res is fixed to Yes.
                if (String.Compare(CommonSet.mNest_TcnPath, newpath, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    DialogResult res = DialogResult.Yes;
                    if (res == DialogResult.Cancel)
                    {
                        e.FillWidth = oldRoot;
                    }
                    else
                    {
                        OnChangeInfo(res == DialogResult.Yes);

                        CommonSet.mNest_TcnPath = newpath;
                        CommonSet.mNest_TcnSubPath = String.Empty;
                        CommonSet.mNest_LabelPath = CommonSet.BuildPathForLabel(true);
                    }
                }
            }
        }

        private void TreeSheet_BeforeCheck(object sender, AdvTreeCellBeforeCheckEventArgs e)
        {
            // mIsInEvent blocks re-entry while the warning below is shown.
            if (DesignMode || !CommonSet.mViewNesting || mIsInEvent || CommonSet.mNest_InProcess || !Enabled)
            {
                return;
            }

            // la tab selezionata non ha file
            if (_tmpfile == null)
            {
                return;
            }

            // Only checking a box is vetted; unchecking passes through untouched.
            if (e.NewCheckState == CheckState.Unchecked)
            {
                return;
            }

            // nessun evento in stato nidification!
            if (!CommonSet.m_CadNesting.IsNested || !IsNested
                || e.Cell.Parent == null)
            {
                return;
            }

            // i foglio di tecnigrafo non hanno nidificazioni
            if (e.Cell.Parent.Name.StartsWith("ND_"))
            {
                return;
            }

            // The parent node's name is parsed as the sheet index, with -1 passed as the fallback
            // for names that are not numbers.
            int nIndex = CadType.CastToInt(e.Cell.Parent.Name, -1);
            if (nIndex < 0 || nIndex >= _tmpfile.Length)
            {
                return;
            }

            mIsInEvent = true;

            // A sheet with a positive _stateN cannot be checked: the change is cancelled and
            // warning message 292 is shown.
            if (_stateN[nIndex] > 0)
            {
                ((TreeCellCancelEventArgs)e).Cancel = true;
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(292, false), "Avvertenza",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }

            mIsInEvent = false;
        }

        private void TreeSheet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DesignMode || !CommonSet.mViewNesting || CommonSet.mNest_InProcess || !Enabled)
            {
                return;
            }

            if (_tmpfile == null)
            {
                return;
            }

            // nessun evento in stato nidification!
            if (!CommonSet.m_CadNesting.IsNested || !IsNested
                || treeSheet.SelectedNode == null)
            {
                return;
            }


            // Selecting an "ND_" child resolves to its parent sheet through SelectedSheet.
            int nIndex = SelectedSheet;
            if (nIndex < 0 || nIndex >= _tmpfile.Length)
            {
                return;
            }

            // viene selezionato lo stesso strato
            if (nIndex == mNodeViewNested)
            {
                return;
            }

            // Reselecting the sheet already on view returns above without reopening it. Otherwise
            // the new index becomes current before the file is opened.
            mNodeViewNested = nIndex;

            // The group display is one-based over the total; for example, _nGroup 0 of 3 groups
            // shows "1|3".
            cntGroup.Value = (_nGroup[nIndex] + 1).ToString() + "|" + nGroups.ToString();

            OnOpenFile(_tmpfile[nIndex], SafeFileNames(nIndex));
        }
        #endregion

        #endregion

        #region Private Function

        private int SelectedSheet
        {
            get
            {
                // Returns the sheet index of the selected node, or -1 when the tree is empty,
                // nothing is selected, or the name is not numeric.
                if (treeSheet.Nodes == null || treeSheet.Nodes.Count == 0
                    || treeSheet.SelectedNode == null)
                {
                    return (-1);
                }

                int nIndex = -1;

                if (treeSheet.SelectedNode.Name.StartsWith("ND_"))
                {

                    // For an "ND_" child the parent sheet is used, and reading this property also
                    // stores that parent in nd_sheet.
                    nd_sheet = treeSheet.SelectedNode.Parent;
                    if (nd_sheet == null)
                    {
                        return (-1);
                    }

                    nIndex = CadType.CastToInt(nd_sheet.Name, -1);
                }
                else
                {
                    nIndex = CadType.CastToInt(treeSheet.SelectedNode.Name, -1);
                }

                return (nIndex);
            }
        }

        private void RemoveTmpFiles()
        {
            // Clears the nested flag and every per-sheet array before deleting the files.
            IsNested = false;

            _stateN = null;
            _stateW = null;
            _nGroup = null;
            nGroups = 0;

            _nRepetition = null;

            if (_tmpfile != null && _tmpfile.Length != 0)
            {
                foreach (string fn in _tmpfile)
                {
                    // The loop stops at the first empty entry, so files listed after it are not
                    // deleted.
                    if (String.IsNullOrEmpty(fn))
                    {
                        break;
                    }

                    CadUtily.EliminaFile(fn);
                }
            }
            // With _tmpfile null, the sheet methods above return early until new files are set.
            _tmpfile = null;
        }

        #endregion

        #region Win Control

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
