/*
 * Shows, in a tool window, the expanded listing of the current work line and of the works on faces
 * linked to it, and highlights in the drawing the step of the row the user enters. On load
 * CreaFile walks the expansion of whatever work is current in CommonSet.mCadPiece and writes it to
 * temp files as RigaN entries of an [Asc] section. The same is done for each linked face after
 * making that face and work current, and the original side and line are restored afterwards.
 * InitListAscii fills only the visible grid rows for the main listing (nActLinked -1) or a linked
 * one, and dataAscii_RowStateChanged fills the others as they scroll into view. Prev/Next move
 * nActLinked among linked entries; closing deletes the temp files and resets the highlight.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmExpand : Form
    {
        /// <summary>
        /// Row count of the main listing as returned by CreaFile for the main work; 0 in limited
        /// mode.
        /// </summary>
        private int numLines;
        /// <summary>
        /// Index of the last used slot of _tmpfile: -1 before any main file exists, 0 with one
        /// file, and one more for each 10000-line split.
        /// </summary>
        private int numTotFiles = -1;
        /// <summary>
        /// Paths of the main listing's temp files in split order; the first empty slot ends the
        /// list for FormClosing, and the 100 slots set by the constructor cap the splits.
        /// </summary>
        private string[] _tmpfile;

        /// <summary>
        /// Set by CreaFile when the main temp file is created; dataAscii_RowStateChanged does
        /// nothing while it is null.
        /// </summary>
        private CadIniFile mHelpIni;
        /// <summary>
        /// Filled by ActualExpLav for each work read in CreaFile.
        /// </summary>
        private PieceOneLav stcLav;
        /// <summary>
        /// Filled by GetStatesLav in CreaFile; expHook is also reused as a scratch flag for the
        /// hook marker while rows are parsed and painted.
        /// </summary>
        private short expOk, expExe, expSel, expCond, expHook;
        /// <summary>
        /// Scratch colour values shared by the row parsers and CellPainting; a negative colour in a
        /// row marks the hook style and is kept here as its absolute value.
        /// </summary>
        private int oleColor = 0;
        private System.Drawing.Color stateColor = Color.Empty;

        /// <summary>
        /// Scratch values for the linked entry being processed; CreaFile reads pKeySlave to start
        /// its key numbering at pKeySlave * 10000 when pTipoLink is positive.
        /// </summary>
        private short nSideSlave;
        private int pProgSlave;
        private int pKeySlave;

        /// <summary>
        /// Number of usable linked entries; Load trims it so it ends at the last entry with rows,
        /// or at the last resolved entry in limited mode.
        /// </summary>
        private int nTotLinked;
        /// <summary>
        /// Linked entry shown in the grid, -1 meaning the main listing. During Load it is reused
        /// first as the packing index and then as CreaFile's row count.
        /// </summary>
        private int nActLinked = -1;
        /// <summary>
        /// Row count of the linked entry currently shown, taken from its Count field.
        /// </summary>
        private int nActLines;
        /// <summary>
        /// Per linked entry: temp file path (the earlier entry's path when rows were appended to
        /// it), a pipe-separated info string with FaceSlave, ProgSlave, KeySlave, Count, Ascii and
        /// RowEsp fields, the face number (0 marks an entry merged away), and a 1/0 flag telling
        /// whether it has rows.
        /// </summary>
        private string[] _tmpLinkedFile;
        private string[] _tmpLinkedInfo;
        private short[] _tmpLinkedFace;
        private byte[] _tmpLinkedCount;
        /// <summary>
        /// ASCII format name of the current work, shown in titles unless AsciiSubMain is set.
        /// </summary>
        private string nameASCII = string.Empty;

        /// <summary>
        /// Key, face and colour passed to the drawing highlight; face numbers get 1000 added when
        /// IsFaceSIDE0 holds, and locColor comes from mColors[15].
        /// </summary>
        private int numKey;
        private short numFace;
        private Color locColor = Color.Empty;

        /// <summary>
        /// Drawing control of the main form, or null when it can't be reached; every highlight call
        /// checks it.
        /// </summary>
        private ctrlDraw cntDraw;

        /// <summary>
        /// False while loading, navigating or closing, so grid, key and button handlers ignore
        /// events raised by the form's own updates.
        /// </summary>
        private bool mIsLoad;
        private bool IsLoad { get { return mIsLoad; } set { mIsLoad = value; } }
        /// <summary>
        /// When true no listing is built or shown: only the linked-face header with Prev/Next is
        /// kept. It must be set before the form loads.
        /// </summary>
        private bool mLimitedExpansion; //modalità limitata
        public bool LimitedExpansion { get { return mLimitedExpansion; } set { mLimitedExpansion = value; } }

		/// <summary>
		/// Name shown instead of nameASCII in the main listing's titles when not empty.
		/// </summary>
		private String mAsciiSubMain = "";
		public string AsciiSubMain { get { return mAsciiSubMain; } set { mAsciiSubMain = value; } }
		public frmExpand()
        {
			InitializeComponent();

			this.RightToLeft = CommonSet.mRightToLeft;
			this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

			// Rows are added through RowCount and filled directly, so the designer's virtual mode
			// is turned off.
			dataAscii.VirtualMode = false;

            this.Load += new System.EventHandler(frmExpand_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExpand_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmExpand_KeyDown);
            dataAscii.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataAscii_RowEnter);
            dataAscii.KeyDown += new System.Windows.Forms.KeyEventHandler(dataAscii_KeyDown);
            dataAscii.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataAscii_RowStateChanged);
            // State dots are painted only when ASCII RGB display is on; otherwise the RGB column
            // stays hidden and needs no painter.
            if (CommonSet.mbAsciiRGB) dataAscii.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataAscii_CellPainting);
            btnNext.Click += new System.EventHandler(this.btnNext_Click);
            btnPrev.Click += new System.EventHandler(this.btnPrev_Click);

            numTotFiles = -1;
            // Room for up to 100 main temp files, that is up to 100 blocks of 10000 rows before
            // CreaFile stops splitting.
            _tmpfile = new string[100];
        }

        private void frmExpand_Load(object sender, EventArgs e)
        {
            if (_tmpfile == null || _tmpfile.Length < 1)
            {
                this.Close();
                return;
            }

            CommonSet.IsValidWork(CommonSet.stcActualLine.nCode, false);
            nameASCII = CommonSet.mCadWork.FormatoAscii;

            // The linked-face header starts hidden and is shown only if at least one linked entry
            // survives below.
            splitMain.Panel1Collapsed = true;

            if (!LimitedExpansion)
            {
                // Builds the main listing from the work currently selected in mCadPiece; with no
                // rows and no linked faces there is nothing to show.
                this.numLines = CreaFile(-1, -1, 0);
                if (this.numLines == 0 && string.IsNullOrEmpty(CommonSet.mLinkedFaces))
                {
                    this.Close();
                    return;
                }
            }
            else this.numLines = 0;

            int jj = 0, kk = 0, jtemp = 0;
            bool btemp = false;

            //lati collegati geometricamente
            nTotLinked = 0;
            nSideSlave = 0;
            nActLinked = -1;
            if (!string.IsNullOrEmpty(CommonSet.mLinkedFaces))
            {
                // mLinkedFaces is a ';'-separated list of face numbers; empty items are dropped,
                // so "3;;5;" gives two entries.
                string[] _tmpLink = CommonSet.mLinkedFaces.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (_tmpLink != null) nTotLinked = _tmpLink.GetLength(0);
                string strSlave = string.Empty;
                if (nTotLinked > 0)
                {
                    _tmpLinkedFile = new string[nTotLinked];
                    _tmpLinkedInfo = new string[nTotLinked];
                    _tmpLinkedFace = new short[nTotLinked];
                    _tmpLinkedCount = new byte[nTotLinked];
                    nActLinked = 0;
                    // With positive pTipoLink, jForSlave counts every list item, so the Nth link
                    // is asked for even when earlier items failed to resolve.
                    int jForSlave = 0;
                    for (jj = 0; jj < nTotLinked; jj++)
                    {
                        _tmpLinkedFile[jj] = string.Empty;
                        _tmpLinkedInfo[jj] = string.Empty;
                        _tmpLinkedFace[jj] = 0;
                        _tmpLinkedCount[jj] = 0;
                        nSideSlave = (short)(CadType.CastToInt(_tmpLink[jj].Trim(), 0));
                        // Only linked faces with a positive number that GetLinkedLav resolves are
                        // stored, packed from index nActLinked.
                        if (nSideSlave > 0 && CommonSet.mCadPiece.GetLinkedLav(nSideSlave, jForSlave, ref pProgSlave, ref pKeySlave, ref strSlave) == 0)
                        {
                            // With positive pTipoLink the key is the 1-based position in the list
                            // rather than the value GetLinkedLav returned.
                            if (CommonSet.pTipoLink > 0) pKeySlave = jForSlave + 1;
                            // Count=@n is a placeholder replaced by the real row count once the
                            // linked listing is written; limited mode writes no listing and leaves
                            // it out.
                            _tmpLinkedInfo[nActLinked] = "FaceSlave=" + nSideSlave.ToString() + "|ProgSlave=" + pProgSlave.ToString() + "|KeySlave=" + pKeySlave.ToString() +
                                (this.LimitedExpansion ? string.Empty : "|Count=@n") + "|Ascii=" + this.nameASCII + "|RowEsp=" + strSlave;
                            _tmpLinkedFace[nActLinked] = nSideSlave;
                            nActLinked++;
                        }
                        if (CommonSet.pTipoLink > 0) jForSlave++;
                    }
                    // Only resolved entries count from here on.
                    nTotLinked = nActLinked;
                    if (!LimitedExpansion && nTotLinked > 0)
                    {
                        // For each entry its face and work are made current in mCadPiece, and then
                        // CreaFile writes the expansion of that current work.
                        for (jj = 0; jj < nTotLinked; jj++)
                        {
                            CadStr.SbufToOneField(_tmpLinkedInfo[jj], "FaceSlave", "|", ref strSlave);
                            nSideSlave = (short)(CadType.CastToInt(strSlave, 0));
                            CadStr.SbufToOneField(_tmpLinkedInfo[jj], "ProgSlave", "|", ref strSlave);
                            pProgSlave = CadType.CastToInt(strSlave, 0);
                            CadStr.SbufToOneField(_tmpLinkedInfo[jj], "KeySlave", "|", ref strSlave);
                            pKeySlave = CadType.CastToInt(strSlave, 0);
                            int kLink = -1;
                            // Switches the active side to the linked face unless all faces are
                            // shown together.
                            if (!CommonSet.IsFaceSIDE0) CommonSet.mCadPiece.ActiveSideEx(nSideSlave, 0);
                            // With positive pTipoLink, an earlier entry on the same face becomes
                            // kLink, and this entry's rows are appended to that entry's file
                            // instead of a new one.
                            if (CommonSet.pTipoLink > 0)
                            {
                                for (kk = 0; kk < jj; kk++)
                                {
                                    if (_tmpLinkedFace[kk] == nSideSlave)
                                    {
                                        kLink = kk;
                                        break;
                                    }
                                }
                            }
                            // Selects the linked work by its progressive number; CreaFile reads
                            // from this selection.
                            CommonSet.mCadPiece.ActualLav(CAD_POSLAV.ALBPOS_KEY, pProgSlave);
                            kk = 0;
                            // kk becomes the earlier entry's row count, used as line offset so
                            // appended rows continue its numbering.
                            if (kLink >= 0)
                            {
                                CadStr.SbufToOneField(_tmpLinkedInfo[kLink], "Count", "|", ref strSlave);
                                kk = CadType.CastToInt(strSlave, 0);
                            }
                            // Example: the earlier entry on face 3 has Count=5; this entry yields
                            // 4 rows written as Riga6..Riga9, the earlier Count becomes 9 and this
                            // entry's face is zeroed for removal.
                            nActLinked = CreaFile(jj, kLink, kk);
                            _tmpLinkedInfo[jj] = _tmpLinkedInfo[jj].Replace("|Count=@n", "|Count=" + nActLinked.ToString());
                            if (kLink >= 0)
                            {
                                nActLinked += kk;
                                _tmpLinkedInfo[kLink] = _tmpLinkedInfo[kLink].Replace("|Count=" + kk.ToString(), "|Count=" + nActLinked.ToString());
                                _tmpLinkedFace[jj] = 0;
                                btemp = true;
                            }
                        }

                        // Restores the side and the form's own work line, which the loop above
                        // changed.
                        if (!CommonSet.IsFaceSIDE0) CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
                        CommonSet.mCadPiece.ActualLav(CAD_POSLAV.ALBPOS_KEY, CommonSet.stcActualLine.numProg);

                        // Removes merged entries (face 0) by shifting later entries down one
                        // place, restarting the scan after each removal until none is left.
                        if (btemp)
                        {
                            //eliminazione lati senza collegamento effettivo
                            do
                            {
                                btemp = false;
                                for (jj = 0; jj < nTotLinked; jj++)
                                {
                                    if (_tmpLinkedFace[jj] <= 0)
                                    {
                                        for (kk = jj + 1; kk < nTotLinked; kk++)
                                        {
                                            _tmpLinkedFile[kk - 1] = _tmpLinkedFile[kk];
                                            _tmpLinkedInfo[kk - 1] = _tmpLinkedInfo[kk];
                                            _tmpLinkedFace[kk - 1] = _tmpLinkedFace[kk];
                                        }
                                        nTotLinked--;
                                        btemp = true;
                                    }
                                    if (btemp) break;
                                }
                            }
                            while (btemp);
                        }
                    }
                    // Sets each entry's has-rows flag and trims nTotLinked to end at the last
                    // entry with rows; in limited mode every entry counts. Counts 4, 0, 0 give
                    // nTotLinked 1.
                    jtemp = -1;
                    for (jj = 0; jj < nTotLinked; jj++)
                    {
                        kk = 0;
                        CadStr.SbufToOneField(_tmpLinkedInfo[jj], "Count", "|", ref kk);
                        _tmpLinkedCount[jj] = (byte)(kk > 0 ? 1 : 0);
                        if (kk > 0 || LimitedExpansion) jtemp = jj;
                    }
                    nTotLinked = jtemp + 1;
                    if (nTotLinked > 0)
                    {
                        splitMain.Panel1Collapsed = false;
                        // Limited mode keeps only the header strip: the grid is emptied and
                        // disabled, the window shrinks by the grid panel's height and can no
                        // longer be resized.
                        if (LimitedExpansion)
                        {
                            dataAscii.Enabled = false;
                            dataAscii.RowCount = 0;
                            this.Height -= splitMain.Panel2.Height;
                            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                        }
                    }
                    else if (LimitedExpansion) { this.Close(); return; }
                }
            }

            numKey = CommonSet.stcActualLine.numKey;
            // Face id for the drawing highlight: the viewed face plus 1000 when all faces are
            // shown together, else the active face.
            numFace = (short)(CommonSet.IsFaceSIDE0 ? (CommonSet.mFaceF0_View + 1000) : CommonSet.mActualFace);
            locColor = CommonSet.mColors[15].num_value;

            // When the drawing control can't be reached the form works without drawing highlights.
            try { cntDraw = CommonSet.MyFormMain.cntDraw; }
            catch { cntDraw = null; }

            // Resets the scratch values used during load so the grid opens on the main listing.
            nActLinked = -1;
            nSideSlave = 0;

            this.InitListAscii();
            // Prev is off because the main listing (-1) comes first; Next stays on and does
            // nothing when there are no linked entries.
            btnPrev.Enabled = false;
            btnNext.Enabled = true;

            // The title shows the progressive number and ASCII name only when the linked header,
            // which shows the same text, is hidden.
            if (splitMain.Panel1Collapsed) this.Text = CommonSet.stcActualLine.numProg.ToString() + " / " + (string.IsNullOrEmpty(AsciiSubMain) ? nameASCII : AsciiSubMain);

            // Handlers start reacting only now, after the grid has been filled.
            IsLoad = true;

        }

        private void frmExpand_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the handlers before the arrays are cleared.
            IsLoad = false;
            // Deletes each main temp file up to the first empty slot.
            if (!(_tmpfile == null || _tmpfile.Length == 0)) 
				foreach (string str in _tmpfile)
					if (string.IsNullOrEmpty(str)) break;
					else CadUtily.EliminaFile(str);
			// Deletes the linked temp files the same way.
			if (!(_tmpLinkedFile == null || _tmpLinkedFile.Length == 0)) 
				foreach (string str in _tmpLinkedFile)
					if (string.IsNullOrEmpty(str)) break;
					else CadUtily.EliminaFile(str);

            mHelpIni = null;
            _tmpfile = null;
            _tmpLinkedFile = null;
            _tmpLinkedInfo = null;
            _tmpLinkedFace = null;


            // Resets the drawing highlight to the face with no key, step or colour.
            if ((cntDraw != null) && CommonSet.mViewActive) cntDraw.locPanel.ActiveWorkActual(numFace, 0, 0, 0, System.Drawing.Color.Empty);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Nothing to do while busy, with no linked entries, or when already on the main
            // listing.
            if (!IsLoad || nTotLinked == 0 || nActLinked < 0) return;
            IsLoad = false;
            // Steps back, skipping linked entries without rows unless in limited mode; stepping
            // past entry 0 reaches -1, the main listing.
            do
            {
                nActLinked--;
            }
            while (!LimitedExpansion && nActLinked >= 0 && _tmpLinkedCount[nActLinked] <= 0);
            InitListAscii();
            btnPrev.Enabled = nActLinked >= 0;
            btnNext.Enabled = true;
            IsLoad = true;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Stops at the last linked entry.
            if (!IsLoad || nTotLinked == 0 || nActLinked == nTotLinked - 1) return;
            IsLoad = false;
            // Steps forward past entries without rows but never beyond the last entry, which in
            // non-limited mode Load made sure has rows.
            do
            {
                nActLinked++;
            }
            while (!LimitedExpansion && nActLinked != nTotLinked - 1 && _tmpLinkedCount[nActLinked] <= 0);
            InitListAscii();
            btnPrev.Enabled = true;
            btnNext.Enabled = nActLinked != nTotLinked - 1;
            IsLoad = true;
        }

        private void InitListAscii()
        {
            // Clears the grid before loading the listing chosen by nActLinked.
            dataAscii.RowCount = 0;
            dataAscii.Columns["RGB"].Visible = CommonSet.mbAsciiRGB;
            int expFace = 0;
            int jinex, kinex, numChar;
            string rec = string.Empty;
            string tmp = string.Empty;
            string tmp1 = string.Empty;

            if (nActLinked < 0)
            {
                // The header shows the line's face, or the active face when all faces are shown
                // together; faces above 6 use the face0 image.
                expFace = CommonSet.IsFaceSIDE0 ? CommonSet.mActualFace : CommonSet.stcActualLine.numSide;
                picSub.Image = imageList1.Images["face" + (expFace > 6 ? "0" : expFace.ToString())];
                txtSub.Text = CommonSet.stcActualLine.numProg.ToString() + "/face" + expFace.ToString() + " / " +
                    (string.IsNullOrEmpty(AsciiSubMain) ? nameASCII : AsciiSubMain);

                if (!LimitedExpansion)
                {
                    // Only rows already on screen are read here: the loop stops at the first
                    // hidden row and dataAscii_RowStateChanged fills the rest when they appear.
                    dataAscii.RowCount = numLines;
                    for (expFace = 1; expFace <= numLines; expFace++)
                    {
                        if (!dataAscii.Rows[expFace - 1].Displayed) break;
                        // Each row is the RigaN entry of the [Asc] section, N being the 1-based
                        // row number.
                        rec = CommonSet.GetPrivateProfileStringUTF8("Asc", "Riga" + expFace.ToString(), string.Empty, _tmpfile[0]);
                        jinex = rec.IndexOf('^');
                        kinex = rec.LastIndexOf("[Exp]");
                        expHook = 0;
                        stateColor = Color.Empty;
                        oleColor = 0;
                        // Without a '^', or with it at position 0, the row number is the header
                        // and the text up to the [Exp] marker is the cell.
                        if (jinex <= 0)
                        {
                            dataAscii.Rows[expFace - 1].HeaderCell.Value = expFace.ToString();
                            dataAscii["ASC", expFace - 1].Value = rec.Substring(0, kinex);
                            dataAscii["RGB", expFace - 1].Tag = "";
                        }
                        else
                        {
                            // With a '^', the text before it is the row header and the text up to
                            // [Exp] is the cell, indented by two spaces per '.' in the header:
                            // header 1.2.3 gives four spaces.
                            tmp = rec.Substring(jinex + 1, kinex - jinex - 1);
                            if (CommonSet.mbAsciiRGB)
                            {
                                // A trailing |RGB=n holds the colour in OLE form; a negative n
                                // marks the hook style, kept as a leading '-' in the RGB cell's
                                // Tag for CellPainting. The part is cut from the shown text.
                                numChar = tmp.IndexOf("|RGB=");
                                if (numChar > 0)
                                {
                                    oleColor = CadType.CastToInt(tmp.Substring(numChar + 5), ColorTranslator.ToOle(stateColor));
                                    if (oleColor < 0) { oleColor = -oleColor; expHook = 1; }
                                    stateColor = ColorTranslator.FromOle(oleColor);
                                    tmp = tmp.Substring(0, numChar);
                                }
                            }
                            dataAscii.Rows[expFace - 1].HeaderCell.Value = rec.Substring(0, jinex);
                            dataAscii["ASC", expFace - 1].Value = new string(' ', 2 * CadStr.NumCharInString(rec.Substring(0, jinex), '.')) + tmp;
                            if (stateColor != Color.Empty)
                            {
                                dataAscii["RGB", expFace - 1].Tag = ((expHook == 0) ? "" : "-").ToString() + oleColor.ToString();
                            }
                            else dataAscii["RGB", expFace - 1].Tag = "";
                        }
                        // The tail past the marker is split at its last '|': the part before goes
                        // to EXP, the step used by RowEnter, the part after to EXP2; without a '|'
                        // EXP2 is 0, and values that don't parse become 0.
                        tmp1 = rec.Substring(kinex + 2);
                        kinex = tmp1.LastIndexOf("|");
                        if (kinex <= 0)
                        {
                            dataAscii["EXP", expFace - 1].Value = CadType.CastToInt(tmp1, 0);
                            dataAscii["EXP2", expFace - 1].Value = 0;
                        }
                        else
                        {
                            dataAscii["EXP", expFace - 1].Value = CadType.CastToInt(tmp1.Substring(0, kinex), 0);
                            dataAscii["EXP2", expFace - 1].Value = CadType.CastToInt(tmp1.Substring(kinex + 1), 0);
                        }
                    }
                }

                // Resets the highlight to the whole work (step -1) in the highlight colour.
                if ((cntDraw != null) && CommonSet.mViewActive) cntDraw.locPanel.ActiveWorkActual(numFace, numKey, 0, -1, locColor);
                return;
            }

            //linked part
            kinex = _tmpLinkedInfo[nActLinked].LastIndexOf("|Ascii=");
            // Fields are parsed from the part before |Ascii=; everything from the Ascii value
            // onward becomes the header text below.
            rec = _tmpLinkedInfo[nActLinked].Substring(0, kinex);
            tmp1 = string.Empty;
            CadStr.SbufToOneField(rec, "FaceSlave", "|", ref tmp1);
            nSideSlave = (short)CadType.CastToInt(tmp1, 0);
            picSub.Image = imageList1.Images["face" + (nSideSlave>6 ? "0" : nSideSlave.ToString())];
            CadStr.SbufToOneField(rec, "Count", "|", ref tmp1);
            // nActLines is the entry's Count, the rows in its file, including rows appended from
            // merged entries.
            nActLines = CadType.CastToInt(tmp1, 0);
            CadStr.SbufToOneField(rec, "ProgSlave", "|", ref tmp1);
            pProgSlave = CadType.CastToInt(tmp1, 0);
            // kinex + 7 skips the seven characters of "|Ascii=".
            txtSub.Text = "face" + CommonSet.mCadPiece.GetSideCstName(nSideSlave).ToString() + "/" + _tmpLinkedInfo[nActLinked].Substring(kinex + 7);
            if (CommonSet.IsFaceSIDE0) nSideSlave += 1000;
            
            if (!LimitedExpansion)
            {
                // Same visible-rows-only fill as the main listing, reading the entry's own file.
                dataAscii.RowCount = nActLines;
                for (expFace = 1; expFace <= nActLines; expFace++)
                {
                    if (!dataAscii.Rows[expFace - 1].Displayed) break;
                    rec = CommonSet.GetPrivateProfileStringUTF8("Asc", "Riga" + expFace.ToString(), string.Empty, _tmpLinkedFile[nActLinked]);
                    jinex = rec.IndexOf('^');
                    kinex = rec.LastIndexOf("[Exp]");
                    expHook = 0;
                    stateColor = Color.Empty;
                    oleColor = 0;
                    if (jinex <= 0)
                    {
                        dataAscii.Rows[expFace - 1].HeaderCell.Value = expFace.ToString();
                        dataAscii["ASC", expFace - 1].Value = rec.Substring(0, kinex);
                        dataAscii["RGB", expFace - 1].Tag = "";
                    }
                    else
                    {
                        tmp = rec.Substring(jinex + 1, kinex - jinex - 1);
                        if (CommonSet.mbAsciiRGB)
                        {
                            numChar = tmp.IndexOf("|RGB=");
                            if (numChar > 0)
                            {
                                oleColor = CadType.CastToInt(tmp.Substring(numChar + 5), ColorTranslator.ToOle(stateColor));
                                if (oleColor < 0) { oleColor = -oleColor; expHook = 1; }
                                stateColor = ColorTranslator.FromOle(oleColor);
                                tmp = tmp.Substring(0, numChar);
                            }
                        }
                        dataAscii.Rows[expFace - 1].HeaderCell.Value = rec.Substring(0, jinex);
                        dataAscii["ASC", expFace - 1].Value = new string(' ', 2 * CadStr.NumCharInString(rec.Substring(0, jinex), '.')) + tmp;
                        if (stateColor != Color.Empty)
                        {
                            dataAscii["RGB", expFace - 1].Tag = ((expHook == 0) ? "" : "-").ToString() + oleColor.ToString();
                        }
                        else dataAscii["RGB", expFace - 1].Tag = "";
                    }
                    tmp1 = rec.Substring(kinex + 2);
                    kinex = tmp1.LastIndexOf("|");
                    if (kinex <= 0)
                    {
                        dataAscii["EXP", expFace - 1].Value = CadType.CastToInt(tmp1, 0);
                        dataAscii["EXP2", expFace - 1].Value = 0;
                    }
                    else
                    {
                        dataAscii["EXP", expFace - 1].Value = CadType.CastToInt(tmp1.Substring(0, kinex), 0);
                        dataAscii["EXP2", expFace - 1].Value = CadType.CastToInt(tmp1.Substring(kinex + 1), 0);
                    }
                }
            }

            // The highlight is reset the same way as for the main listing.
            if ((cntDraw != null) && CommonSet.mViewActive) cntDraw.locPanel.ActiveWorkActual(numFace, numKey, 0, -1, locColor);
        }

        private void frmExpand_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc or Enter closes the form once it has loaded.
            if (!IsLoad) return;
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter) this.Close();
        }

        private void dataAscii_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Fills a row when it first becomes displayed; skipped during load or navigation and
            // when the main listing's ini helper wasn't created.
            if (!IsLoad || this.mHelpIni == null || e.StateChanged != DataGridViewElementStates.Displayed) return;
            string rec = CadType.CastStFromObj(dataAscii.Rows[e.Row.Index].HeaderCell.Value);
            // A row with a header value has already been filled.
            if (!string.IsNullOrEmpty(rec) && rec.Length > 0) return;
            int jinex = e.Row.Index + 1;
            // The main listing beyond row 10000 may live in a later split file; otherwise the
            // first main file or the current linked file is read.
            if (numTotFiles <= 0 || jinex <= 10000 || nActLinked >= 0)
            {
                if (nActLinked < 0)
                    rec = CommonSet.GetPrivateProfileStringUTF8("Asc", "Riga" + jinex.ToString(), string.Empty, this._tmpfile[0]);
                else
                    rec = CommonSet.GetPrivateProfileStringUTF8("Asc", "Riga" + jinex.ToString(), string.Empty, this._tmpLinkedFile[this.nActLinked]);
            }
            else
            {
                //jinex > 10000
                int jj = jinex, kk = 0;
                // Counts whole blocks of 10000 above the row: row 10001 gives file 1, row 20000
                // file 1, row 20001 file 2, capped at the last file. The key keeps the absolute
                // row number, as CreaFile numbers rows across splits.
                while (jj > 10000)
                {
                    jj -= 10000;
                    kk++;
                }
                if (kk > numTotFiles) kk = numTotFiles;
                rec = CommonSet.GetPrivateProfileStringUTF8("Asc", "Riga" + jinex.ToString(), string.Empty, _tmpfile[kk]);
            }
            // Same parsing as in InitListAscii: '^' separates header from text, [Exp] precedes the
            // step values, and |RGB= carries the colour.
            int kinex = rec.IndexOf('^');
            int numChar = rec.LastIndexOf("[Exp]");
            int posRgb = 0;
            expHook = 0;
            stateColor = Color.Empty;
            oleColor = 0;
            string tmp = string.Empty;
            if (kinex <= 0)
            {
                dataAscii.Rows[jinex - 1].HeaderCell.Value = jinex.ToString();
                dataAscii["ASC", jinex - 1].Value = rec.Substring(0, numChar);
                dataAscii["RGB", jinex - 1].Tag = "";
            }
            else
            {
                tmp = rec.Substring(kinex + 1, numChar - kinex - 1);
                if (CommonSet.mbAsciiRGB)
                {
                    posRgb = tmp.IndexOf("|RGB=");
                    if (posRgb > 0)
                    {
                        oleColor = CadType.CastToInt(tmp.Substring(posRgb + 5), ColorTranslator.ToOle(stateColor));
                        if (oleColor < 0) { oleColor = -oleColor; expHook = 1; }
                        stateColor = ColorTranslator.FromOle(oleColor);
                        tmp = tmp.Substring(0, posRgb);
                    }
                }
                dataAscii.Rows[jinex - 1].HeaderCell.Value = rec.Substring(0, kinex);
                dataAscii["ASC", jinex - 1].Value = new string(' ', 2 * CadStr.NumCharInString(rec.Substring(0, kinex), '.')) + tmp;
                if (stateColor != Color.Empty)
                {
                    dataAscii["RGB", jinex - 1].Tag = ((expHook == 0) ? "" : "-") + oleColor.ToString();
                }
                else dataAscii["RGB", jinex - 1].Tag = "";
            }
            tmp = rec.Substring(numChar + 2);
            kinex = tmp.LastIndexOf("|");
            if (kinex <= 0)
            {
                dataAscii["EXP", jinex - 1].Value = CadType.CastToInt(tmp, 0);
                dataAscii["EXP2", jinex - 1].Value = 0;
            }
            else
            {
                dataAscii["EXP", jinex - 1].Value = CadType.CastToInt(tmp.Substring(0, kinex), 0);
                dataAscii["EXP2", jinex - 1].Value = CadType.CastToInt(tmp.Substring(kinex + 1), 0);
            }
        }

        private void dataAscii_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (this.DesignMode) return;
            // Row headers and the column header row are left to the grid.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (dataAscii.Columns[e.ColumnIndex].Name != "RGB") return;
            // The Tag holds the signed colour set by the row parsers; -123456789 is the fallback
            // when it doesn't parse, and such cells are painted by the grid.
            oleColor = CadType.CastToInt(dataAscii["RGB", e.RowIndex].Tag, -123456789);
            if (oleColor == -123456789) return;
            expHook = 0;
            // A negative colour means hook style.
            if (oleColor < 0) { expHook = 1; oleColor = -oleColor; }
            stateColor = ColorTranslator.FromOle(oleColor);
            if (stateColor == Color.Empty) return;
            // Marker rectangle inset from the cell: a 20x22 cell gives a 16x18 ellipse starting
            // one pixel in.
            Rectangle rect = new System.Drawing.Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
            using (Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor))
            {
                using (Pen gridLinePen = new Pen(dataAscii.GridColor))
                {
                    using (Pen backColorPen = new Pen(e.CellStyle.BackColor))
                    {
                        //draw backgroud color ' e.CellStyle.BackColor
                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
                        // With Handled set the grid draws nothing for this cell, so the background
                        // and the bottom and right grid lines are drawn here.
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                        // Hook style is a translucent fill (alpha 100) with an opaque outline;
                        // otherwise a solid dot.
                        if (expHook > 0)
                        {
                            using (Brush hookBrush = new SolidBrush(Color.FromArgb(100,stateColor)))
                            using (Pen hookPen = new System.Drawing.Pen(Color.FromArgb(255,stateColor)))
                            {
                                e.Graphics.FillEllipse(hookBrush, rect);
                                e.Graphics.DrawEllipse(hookPen, rect);
                            }
                        }
                        else using (Brush stateBrush = new SolidBrush(stateColor)) e.Graphics.FillEllipse(stateBrush, rect);
                    }
                }
            }
            e.Handled = true;
        }

        private void dataAscii_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsLoad || LimitedExpansion) return;
            int jj = 0;
            // Home and End jump to the first and last row; when already there the key is passed
            // on.
            if (e.KeyCode == Keys.Home) jj = 1;
            else if (e.KeyCode == Keys.End) jj = dataAscii.RowCount;
            if (jj > 0 && jj != dataAscii.CurrentCell.RowIndex + 1)
            {
                e.Handled = true;
                // Column 0 is the ASC column.
                dataAscii.CurrentCell = dataAscii[0, jj - 1];
                return;
            }
        }

        private void dataAscii_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Highlights in the drawing the expansion step of the entered row; rows with a
            // missing, empty or zero EXP leave the highlight unchanged.
            if (!IsLoad || LimitedExpansion || cntDraw == null || !CommonSet.mViewActive) return;
            if (dataAscii["EXP", e.RowIndex].Value == null) return;
            string strTemp = CadType.CastStFromObj(dataAscii["EXP", e.RowIndex].Value);
            if (string.IsNullOrEmpty(strTemp)) return;
            int expStep = CadType.CastToInt(strTemp, 0);
            if (expStep == 0) return;
            // Reads EXP2 into a local that hides the field of the same name.
            int expHook = CadType.CastToInt(CadType.CastStFromObj(dataAscii["EXP2", e.RowIndex].Value), 0);
            if (nActLinked < 0)
            {
                if (expHook <= 0) cntDraw.locPanel.ActiveWorkActual(numFace, numKey, 0, expStep, locColor);
                else cntDraw.locPanel.ActiveWorkActual(numFace, numKey, 0, expStep, locColor);
            }
            else
            {
                if (expHook <= 0) cntDraw.locPanel.ActiveWorkActual(numFace, numKey, 0, expStep, locColor);
                else cntDraw.locPanel.ActiveWorkActual(numFace, numKey, 0, expStep, locColor);
            }
        }

        /// <summary>
        /// Writes the expansion of the work currently selected in mCadPiece as RigaN lines of an
        /// [Asc] section and returns the number of rows. nActList -1 writes the main listing into
        /// _tmpfile, starting a new file every 10000 lines; otherwise it writes linked entry
        /// nActList into a new file or, when nAppend names an earlier entry, appends to that
        /// entry's file with rows numbered after nOffsetLine.
        /// </summary>
        private int CreaFile(int nActList, int nAppend, int nOffsetLine)
        {
            int expFace = 0;
            if (nActList < 0)
            {
                // A failed temp file leaves numTotFiles at -1 and returns 0 rows.
                numTotFiles = -1;
                _tmpfile[expFace] = CommonSet.GetTempFile("ASC", "", "");
                if (string.IsNullOrEmpty(_tmpfile[expFace])) return 0;
                numTotFiles = 0;
                // Its creation is what enables row filling in dataAscii_RowStateChanged.
                mHelpIni = new CadIniFile(_tmpfile[expFace], true);
            }
            else
            {
                expFace = nActList;
                if (nAppend < 0)
                {
                    _tmpLinkedFile[expFace] = CommonSet.GetTempFile("ASC", "", "");
                    if (string.IsNullOrEmpty(_tmpLinkedFile[expFace])) return 0;
                }
                else _tmpLinkedFile[expFace] = _tmpLinkedFile[nAppend];
            }

            Cursor.Current = Cursors.WaitCursor;
            PieceAddressLav stcAddress = new PieceAddressLav();
            PieceOnePar stcPar = new PieceOnePar();
            string rec = string.Empty;
            short ret = 0;
            double dtemp = 0.0, dimX = 0, dimY = 0, dimZ = 0, d3 = 0, d4 = 0, d5 = 0;
            string strTemp = string.Empty;
            string strTemp1 = string.Empty;
            int numOut = 0;
            string rec3 = string.Empty;
            string rec2 = string.Empty;
            int numOutDone = 0;
            int numFileLines = 0;
            int locKey = 0;
            int numChar = 0;

            // Linked entries with positive pTipoLink number their keys from pKeySlave * 10000:
            // KeySlave 2 gives keys 20001, 20002 and so on.
            if (nActList >= 0 && CommonSet.pTipoLink > 0) locKey = this.pKeySlave * 10000;
            // bAddFile true means no more splitting: linked listings never split, and the main one
            // stops when _tmpfile is full or no temp file can be had.
            bool bAddFile = nActList >= 0;
            CAD_POSLAV pos = CAD_POSLAV.ALBPOS_FIRST;
            stcAddress.nList = 1;
            stcAddress.numProg = 0;
            stcAddress.numKey = 0;
            bool bNewFile;
            // Each pass writes into one file; a split ends the pass with bNewFile set, and the
            // next pass continues reading where it stopped, as pos is already ALBPOS_NEXT.
            do
            {
                bNewFile = false;
                // A new file starts with the [Asc] header; appended linked rows go after the
                // earlier entry's lines.
                if (nAppend < 0)
                {
                    using (StreamWriter regWriter = File.CreateText(nActList < 0 ? _tmpfile[expFace] : _tmpLinkedFile[expFace]))
                    {
                        regWriter.WriteLine("[Asc]");
                    }
                }

                using (StreamWriter regWriter = File.AppendText(nActList < 0 ? _tmpfile[expFace] : _tmpLinkedFile[expFace]))
                {
                    // Reads the expansion one work at a time, from the first, until ActualExpLav
                    // returns non-zero.
                    while (CommonSet.mCadPiece.ActualExpLav(pos, ref stcLav, ref rec) == 0)
                    {
                        // Every work read, shown or not, gets the next key.
                        locKey++;
                        pos = CAD_POSLAV.ALBPOS_NEXT;
                        // Inside a collapsed expansion numOut counts the works still to skip: each
                        // child uses up one and adds its own numExp, so a parent with numExp 2
                        // whose first child has numExp 1 skips three works. At zero the held
                        // parent line is written with the last child's key after '|', which
                        // becomes EXP2.
                        if (numOut > 0)
                        {
                            numOut--;
                            numOut += stcLav.numExp;
                            if (numOut != 0 || string.IsNullOrEmpty(rec2)) continue;
                            regWriter.WriteLine(rec2 + "|" + locKey.ToString());
                            numFileLines++;
                            rec2 = string.Empty;
                            // Split check for the main listing, as at the bottom of the loop.
                            if (numFileLines != 10000 || bAddFile) continue;
                            if (numTotFiles == _tmpfile.Length - 1)
                            {
                                bAddFile = true;
                                continue;
                            }
                            _tmpfile[expFace + 1] = CommonSet.GetTempFile("ASC", "", "");
                            if (string.IsNullOrEmpty(_tmpfile[expFace + 1]))
                            {
                                bAddFile = true;
                                continue;
                            }
                            expFace++;
                            numTotFiles++;
                            numFileLines = 1;
                            bNewFile = true;
                            break;
                        }

                        CommonSet.IsValidWork(stcLav.nCode, false);
                        // stcAddress keeps list 1 with prog and key 0 throughout the loop.
                        CommonSet.mCadPiece.GetStatesLav(stcAddress, ref expOk, ref expExe, ref expSel, ref expCond, ref expHook);
                        CommonSet.mCadPiece.AssignGeoLav(stcAddress, 0);
                        // bValidA tells whether a work with an expansion is listed expanded, its
                        // children getting their own rows, or collapsed into one row.
                        bool bValidA = stcLav.numExp > 0 ? true : false;

                        // Unless debug editing runs under the account IsAccountPrinefen checks,
                        // sub works whose insert mode contains 'E' are collapsed.
                        if (!CommonSet.mDebugEdit || !CommonSet.IsAccountPrinefen(false))
                        {
                            if (stcLav.nTipo == enTipoLav.enSub && stcLav.numExp > 0)
                            {
                                CommonSet.mCadPiece.GetModeInsCode(stcLav.nCode, CAD_PIECETYPE.piece_prg, -1, -1, ref strTemp, ref strTemp1);
                                if (strTemp1.IndexOf('E') >= 0) bValidA = false;
                            }
                        }

                        // Lines for which GeoConicaInfoLav succeeds and arcs with code 2224 are
                        // also collapsed.
                        if (stcLav.numExp > 0)
                        {
                            if (stcLav.nTipo == enTipoLav.LAV_LINE && CommonSet.mCadPiece.GeoConicaInfoLav(ref ret, ref dtemp, ref dimX, ref dimY, ref dimZ, ref d3, ref d4, ref d5) == 0
                                || stcLav.nTipo == enTipoLav.enArc && stcLav.nCode == 2224) bValidA = false;
                        }
                        // Row text: the record with ';' turned into '.', cut after its first '.',
                        // then ': ' and the dimension text; "a;b" gives "b: ".
                        strTemp = rec.Trim().Replace(';', '.'); 
						numChar = strTemp.IndexOf('.'); 
						strTemp = strTemp.Substring(numChar + 1) + ": ";
                        rec3 = CommonSet.OttieneTestoQuote(1, false, stcLav.numExp == 0 ? false : true, false);
                                
                        // Non-empty fields are added as a bracketed list: L=2 and K=5 give
                        // |[L=2|K=5|]. S and V appear only in debug edit mode.
                        strTemp1 = string.Empty;
                        if (!string.IsNullOrEmpty(stcLav.fieldN)) strTemp1 += "N=" + stcLav.fieldN + "|";
                        if (stcLav.fieldL > 0) strTemp1 +="L=" + stcLav.fieldL.ToString() + "|";
                        if (stcLav.fieldB > 0) strTemp1 += "B=" + stcLav.fieldB.ToString() + "|";
                        if (stcLav.fieldM > 0) strTemp1 += "M=" + stcLav.fieldM.ToString() + "|";
                        if (stcLav.fieldO > 0) strTemp1 += "O=" + stcLav.fieldO.ToString() + "|";
                        if (stcLav.fieldK > 0) strTemp1 += "K=" + stcLav.fieldK.ToString() + "|";
                        if (stcLav.fieldH > 0) strTemp1 += "H=" + stcLav.fieldH.ToString() + "|";
                        if (stcLav.fieldJ > 0) strTemp1 += "J=" + stcLav.fieldJ.ToString() + "|";
                        if (CommonSet.mDebugEdit && stcLav.fieldS > 0) strTemp1 += "S=" + stcLav.fieldS.ToString() + "|";
                        if (CommonSet.mDebugEdit && stcLav.fieldV > 0) strTemp1 += "V=" + stcLav.fieldV.ToString() + "|";
                        if (!string.IsNullOrEmpty(strTemp1)) rec3 += "|[" + strTemp1.Trim() + "]";
                                
                        if (CommonSet.mbAsciiRGB)
                        {
                            bool bValidC = true;
                            // Works on the level or build marked as not drawn get no colour when
                            // the matching apply flag is on.
                            if (CommonSet.mLevelNoGraf > 0 && stcLav.fieldL == CommonSet.mLevelNoGraf && CommonSet.bApplyLNoGraf) bValidC = false;
                            if (bValidC && CommonSet.mBuildNoGraf > 0 && stcLav.fieldB == CommonSet.mBuildNoGraf && CommonSet.bApplyBNoGraf) bValidC = false;
                            if (bValidC)
                            {
                                stateColor = Color.Empty;
                                long clrlong = 0;
                                // A non-negative aux value 7 of the work is used as its colour;
                                // otherwise a default by work type applies, and none for unlisted
                                // types or sub codes 2010-2014 and 2030-2049.
                                CommonSet.mCadWorks.ReadAuxNWork(stcLav.nCode, 7, ref clrlong);
                                if (clrlong >= 0) stateColor = ColorTranslator.FromOle((int)clrlong);
                                else if (stcLav.nTipo == enTipoLav.enTipoGeoProfilo) stateColor = CommonSet.mColors[9].num_value;
                                else if (stcLav.nTipo == enTipoLav.LAV_LINE || stcLav.nTipo == enTipoLav.enArc) stateColor = CommonSet.mColors[10].num_value;
                                else if (stcLav.nTipo == enTipoLav.enLinear) stateColor = CommonSet.mColors[8].num_value;
                                else if (stcLav.nTipo == enTipoLav.enSub && !CommonSet.IsInRange((int)stcLav.nCode, 2010, 2014, true, true) && !CommonSet.IsInRange((int)stcLav.nCode, 2030, 2049, true, true))
                                {
                                    if (CommonSet.mCadWork.SottoTipo == 0) stateColor = CommonSet.mColors[8].num_value;
                                    else if (CommonSet.mCadWork.SottoTipo == 1) stateColor = CommonSet.mColors[10].num_value;
                                }
                                if (stateColor != Color.Empty)
                                {
                                    // A profile with expHook set gets a negative colour, painted
                                    // in hook style, unless its parameter 8096 reads above 0.
                                    if (expHook > 0 && stcLav.nTipo == enTipoLav.enTipoGeoProfilo)
                                    {
                                        stcPar.nID = 8096;
                                        if (CommonSet.mCadPiece.GetParLav(stcAddress, ref stcPar) == 0 && CommonSet.IntValue(stcPar.numValue) > 0)
                                            rec3 += "|RGB=" + System.Drawing.ColorTranslator.ToOle(stateColor).ToString();
                                        else rec3 += "|RGB=-" + System.Drawing.ColorTranslator.ToOle(stateColor).ToString();
                                    }
                                    else rec3 += "|RGB=" + System.Drawing.ColorTranslator.ToOle(stateColor).ToString();
                                }
                            }
                        }

                        // Counts this work as a row, whether it is written now or held until its
                        // children are skipped.
                        numOutDone++;

                        // Collapsed works and works without expansion set numOut to numExp, 0 for
                        // the latter; a collapsed work's line is held in rec2 and not written yet.
                        if (!(stcLav.numExp > 0 && bValidA))
                        {
                            numOut = stcLav.numExp;
                            if (stcLav.numExp > 0 && !bValidA)
                            {
                                rec2 = "Riga" + (numOutDone + nOffsetLine).ToString() + "=" + strTemp + rec3 + "[Exp]" + locKey.ToString();
                                continue;
                            }
                        }

                        numFileLines++;
                        // Written line: Riga<n>=<text><dims>[Exp]<key>, n being numOutDone plus
                        // nOffsetLine.
                        regWriter.WriteLine("Riga" + (numOutDone + nOffsetLine).ToString() + "=" + strTemp + rec3 + "[Exp]" + locKey.ToString());
                        // After 10000 lines the main listing moves to a new temp file; when
                        // _tmpfile is full or no temp file is available, further lines stay in the
                        // current file.
                        if (numFileLines == 10000 && !bAddFile)
                        {
                            if (numTotFiles == _tmpfile.Length - 1) bAddFile = true;
                            else
                            {
                                _tmpfile[expFace + 1] = CommonSet.GetTempFile("ASC", "", "");
                                if (string.IsNullOrEmpty(_tmpfile[expFace + 1])) bAddFile = true;
                                else
                                {
                                    expFace++;
                                    numTotFiles++;
                                    numFileLines = 1;
                                    bNewFile = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            } while (bNewFile);

            Cursor.Current = Cursors.Default;
            // Number of rows including held lines; callers store it as the listing's row count.
            return numOutDone;
        }
    }
}
