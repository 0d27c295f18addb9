/*
 * Shows the piece held in CommonSet.mCadPiece on three tabbed property lists and a description
 * box, and writes edits back to it. pListLHS holds dimensions, unit, type, the two access lists,
 * crypto and wrap; pListEXE holds area, mode and zero point; pListProp holds file data, code and
 * attribute flags. Initialize builds the rows once and ends in ClosePezzo, which blanks and
 * disables everything; ReadPezzo loads the piece and decides whether editing is allowed. The
 * Changed handlers set mEditModify and a per-section flag, and UpdatePezzo writes back only the
 * flagged sections before optionally calling ReadPezzo again. mEnableEdit is also cleared briefly
 * inside handlers, so any Changed event raised by their own writes returns early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlDim : UserControl
    {
        /// <summary>
        /// mEnableEdit is true only after ReadPezzo found the piece editable; every Changed handler
        /// returns at once while it is false. mEditModify marks any unsaved edit and drives the
        /// Apply and Undo menu items. mIsInEvent is set while a handler runs and is read by IsBusy.
        /// </summary>
        private bool mEnableEdit = false, mEditModify = false, mIsInEvent = false;
        /// <summary>
        /// Per-section dirty flags. UpdatePezzo writes a section only when its flag is set, and
        /// ReadPezzo clears them all. PListLHS_Changed always sets mModifyDim and mModifyWrap
        /// together, so any accepted change in that list rewrites both the dimension block and the
        /// wrap block.
        /// </summary>
        private bool mModifyDim = false, mModifyDescr = false, mModifyWrap = false, mModifyExe = false, mModifyProps = false;
        /// <summary>
        /// nLivello is copied from CommonSet.CurrentPasswordLevel at the start of ReadPezzo. It is
        /// compared with CadPezzo.MinLevelMacro to decide attribute editing, the type choices and
        /// how many entries the access lists offer. It stays 0 until the first ReadPezzo, and
        /// ClosePezzo already reads it in its wrap visibility test.
        /// </summary>
        private short nLivello = 0;
        /// <summary>
        /// ReadPezzo sets these flags. bDimsHook locks the dimension, type, access and crypto rows
        /// and makes UpdatePezzo skip them; bExeHook does the same for the exe rows. bSectorHook is
        /// set when both are set and keeps mEnableEdit false. bExeView decides whether the exe tab
        /// is shown.
        /// </summary>
        private bool bSectorHook = false, bDimsHook = false, bExeHook = false, bExeView = false;
        /// <summary>
        /// Crypto mode offered for macros. ReadPezzo assigns it only when one of its three
        /// conditions holds, and ClosePezzo sets it back to 0. While it is 0 the crypto rows stay
        /// hidden and UpdatePezzo skips the crypto block.
        /// </summary>
        private int nUseCrypto = 0;
        /// <summary>
        /// Piece type chosen in the type list, set by UpdatePezzo. It is compared with
        /// CommonSet.mPrgTipo to decide whether SetPieceType must be called or only the access
        /// levels are written.
        /// </summary>
        private CAD_PIECETYPE nTipo;
        /// <summary>
        /// Unit and section mode snapshots. ReadPezzo copies them from CommonSet, UpdatePezzo reads
        /// them back from the lists before calling SetDims, and PListEXE_Changed overwrites mUnit
        /// from the unit row before reading area defaults.
        /// </summary>
        private int mUnit = 0, mSectionDim = (int)CAD_PIECE_SECTIONDIM.NORMAL;
        /// <summary>
        /// The three sizes passed to SetDims. In section mode UpdatePezzo puts the same DIM_SIDE
        /// value into entries 1 and 2.
        /// </summary>
        double[] mDim = new double[3];
        /// <summary>
        /// bSelAreaTecno is true when Initialize built EXE_AREA as a named list from
        /// CommonSet.mCadTecno instead of a plain integer. numSelAreaTecno is that list's length;
        /// ReadPezzo shows a stored area index at or above it as entry 0.
        /// </summary>
        bool bSelAreaTecno = false;
        int numSelAreaTecno = 0;

        #region Event handling members

        /// <summary>
        /// Raised with a CTRL_STATE value: OnModified on the first edit after a load, OnEntered or
        /// OnReleased after ReadPezzo, ClosePezzo or UpdatePezzo, depending on mEnableEdit.
        /// </summary>
        public event ChangeStateDelegate ChangeState;

        /// <summary>
        /// Handlers run synchronously, so the host sees the new state before the calling method
        /// goes on.
        /// </summary>
        private void OnChangeState(int nState)
        {
            if (ChangeState != null)
                ChangeState(nState);
        }

        /// <summary>
        /// Raised when the user asks to start editing: by a double click on a list while editing is
        /// off, and by the idChange menu item.
        /// </summary>
        public event ChangeInfoDelegate ChangeInfo;

        private void OnChangeInfo()
        {
            if (ChangeInfo != null)
                ChangeInfo();
        }

        /// <summary>
        /// Raised when Enter is pressed in a list with pending edits. The host sets vbRes;
        /// PropList_KeyDown saves on Yes, does nothing on No and reloads the piece on any other
        /// answer.
        /// </summary>
        public event QueryInfoDelegate QueryInfo;

        /// <summary>
        /// vbRes starts as No in the caller, so with no handler attached nothing is saved or
        /// discarded.
        /// </summary>
        private void OnQueryInfo(ref DialogResult vbRes)
        {
            if (QueryInfo != null)
                QueryInfo(ref vbRes);
        }

        /// <summary>
        /// Raised at the end of a save. bInfo is true when dimensions, exe data or wrap data were
        /// flagged as changed; bLoopUpdate is passed through from UpdatePezzo.
        /// </summary>
        public event UpdateInfoDelegate UpdateInfo;

        private void OnUpdateInfo(bool bInfo, bool bLoopUpdate)
        {
            if (UpdateInfo != null)
                UpdateInfo(bInfo, bLoopUpdate);
        }

        /// <summary>
        /// Raised by ReadPezzo after a load, only when CommonSet.IsFaceNoSIDE holds.
        /// </summary>
        public event UpdateReportDelegate UpdateReport;

        private void OnUpdateReport()
        {
            if (UpdateReport != null)
                UpdateReport();
        }

        #endregion

        #region Properties

        /// <summary>
        /// False whenever editing is off, even if the context menu is open. While editing, the
        /// control counts as busy when its context menu is showing or a handler has set mIsInEvent.
        /// </summary>
        [Browsable(false)]
        public bool IsBusy
        {
            get
            {
                if (!mEnableEdit)
                    return false;
                if (locMenu.Visible)
                    return true;
                return mIsInEvent;
            }
        }

        /// <summary>
        /// Before returning mEditModify, commits any value still being edited in the lists that are
        /// not hooked, so that a Changed handler raised by that commit can set mEditModify before
        /// it is read. With editing off nothing is committed and the stored flag is returned.
        /// </summary>
        [Browsable(false)]
        public bool IsChanged
        {
            get
            {
                if (mEnableEdit)
                {
                    if (!bDimsHook)
                        pListLHS.EndEdit();
                    if (!bExeHook)
                        pListEXE.EndEdit();
                }
                return mEditModify;
            }
        }

        /// <summary>
        /// True only when a piece is loaded, attribute editing is on, nLivello is below
        /// CadPezzo.MinLevelMacro, and the piece has DISABLED_DIMS, DISABLED_EXE and DISABLED_BACK
        /// all set. Example: with all three set and nLivello below the macro level the result is
        /// true; clearing any one gives false.
        /// </summary>
        [Browsable(false)]
        public bool ReadHooked
        {
            get
            {
                if (CommonSet.mCadPiece == null)
                    return false;

                // This is the condition ReadPezzo calls bActiveModel; when it holds, piece
                // attributes never lock anything, so the piece cannot count as hooked.
                if (CommonSet.mEnEditAttribute == 0 || nLivello >= CadPezzo.MinLevelMacro)
                    return false;

                if (CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_DIMS) &&
                    CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_EXE) &&
                    CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_BACK))
                    return true;

                return false;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// pListLHS, pListEXE and pListProp share one KeyDown and one DoubleClick handler; each
        /// list has its own Changed handler, and only pListProp has a Browse handler. The four
        /// context menu events are also wired here.
        /// </summary>
        public ctrlDim()
        {
            InitializeComponent();

            // Set before TextChanged is subscribed below, so clearing the box here never reaches
            // TextDescr_TextChanged.
            this.textDescr.Text = string.Empty;
            this.pListLHS.Changed += new PropertyValueChangedHeader(this.PListLHS_Changed);
            this.pListLHS.KeyDown += new KeyEventHandler(this.PropList_KeyDown);
            this.pListLHS.DoubleClick += new EventHandler(this.PropList_DoubleClick);
            this.textDescr.TextChanged += new EventHandler(this.TextDescr_TextChanged);

            this.pListEXE.Changed += new PropertyValueChangedHeader(this.PListEXE_Changed);
            this.pListEXE.KeyDown += new KeyEventHandler(this.PropList_KeyDown);
            this.pListEXE.DoubleClick += new EventHandler(this.PropList_DoubleClick);

            this.pListProp.Changed += new PropertyValueChangedHeader(this.PListProp_Changed);
            this.pListProp.KeyDown += new KeyEventHandler(this.PropList_KeyDown);
            this.pListProp.DoubleClick += new EventHandler(this.PropList_DoubleClick);
            this.pListProp.Browse += new PropertyBrowserHeader(this.PListProp_Browse);

            // Opening prepares the menu items, Opened and Closing block and release the info bar's
            // auto-hide, and ItemClicked runs the chosen action.
            this.locMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.LocMenu_ItemClicked);
            this.locMenu.Opening += new System.ComponentModel.CancelEventHandler(this.LocMenu_Opening);
            this.locMenu.Opened += new System.EventHandler(this.LocMenu_Opened);
            this.locMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.LocMenu_Closing);
        }

        /// <summary>
        /// Clears the three property lists before the components container and the base control are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            pListLHS.Clear();
            pListEXE.Clear();
            pListProp.Clear();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Implementing functions
        /// <summary>
        /// Builds every row once; ClosePezzo, ReadPezzo and UpdatePezzo index pListLHS, pListEXE
        /// and pListProp by CTRL_PROPID and so need Initialize to run first. Rows created only
        /// under a setting (DIM_FACE and DIM_SIDE under mEnSecDim, the wrap rows under mEnSecWrap,
        /// the exe rows under mEnSecExe) are touched elsewhere only under the same setting.
        /// bAppLoad controls only whether the menu texts are translated.
        /// </summary>
        internal void Initialize(bool bAppLoad)
        {
            short ii, jj;
            string sMess = string.Empty;

            this.RightToLeft = CommonSet.mRightToLeft;
            this.TabStop = false;
            // Editing stays off for the whole rebuild, so a Changed event raised while rows are
            // created and filled returns at once.
            this.mEnableEdit = false;

            this.pgLHS.Visible = true;
            // Each tab caption is passed through CommonSet.LeggiMessaggio with its current text,
            // and any tab icon set by an earlier load is dropped.
            this.pgLHS.Text = CommonSet.LeggiMessaggio(this.pgLHS.Text, false);
            this.pgLHS.Image = null;
            this.pgEXE.Text = CommonSet.LeggiMessaggio(this.pgEXE.Text, false);
            this.pgEXE.Image = null;
            this.pgProp.Text = CommonSet.LeggiMessaggio(this.pgProp.Text, false);
            this.pgProp.Image = null;

            this.pListLHS.Clear();
            this.pListEXE.Clear();

            // ClosePezzo, ReadPezzo and DispatchShortCut all compare tabControl1.TabIndex with the
            // same CTRL_TABIDX.PerSector value set here.
            this.tabControl1.TabIndex = (int)CTRL_TABIDX.PerSector;

            // Paired with the EndUpdate calls after the exe section; every row of both lists is
            // created between them.
            this.pListLHS.BeginUpdate();
            this.pListEXE.BeginUpdate();

            this.pListLHS.ShowToolBar = false;
            this.pListLHS.ShowHelp = false;
            // Decimals come from the program unit: mPrgUnit 0 picks mDecMM, any other value
            // mDecINCH. The separator is DOT only when mCharSep is '.', otherwise COMMA.
            this.pListLHS.DecimalNumber = (CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);
            this.pListLHS.DecimalSeparator = (CommonSet.mCharSep == '.' ? DecimalSeparator.DOT : DecimalSeparator.COMMA);
            this.pListLHS.ForeColorDisabled = Color.DimGray;

            // The exe tab is shown only when the exe section is enabled; ReadPezzo may hide it
            // again through bExeView.
            this.pgEXE.Visible = CommonSet.mEnSecExe;
            this.pListEXE.ShowToolBar = false;
            this.pListEXE.ShowHelp = false;
            this.pListEXE.DecimalNumber = (CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);
            this.pListEXE.DecimalSeparator = (CommonSet.mCharSep == '.' ? DecimalSeparator.DOT : DecimalSeparator.COMMA);
            this.pListEXE.ForeColorDisabled = Color.DimGray;

            // The trailing "|" and the resource fallback (padded to four) make sure four level names
            // exist; the loop below indexes sw[0..3].
            string[] sw = (CommonSet.LeggiMessaggio((int)CAD_MESSAGE.MACRODIMS, false) + "|").Split(new char[] { CadUtil.DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
            if (sw.Length < 4)
                sw = (CommonSet.ResourceMessaggio(CAD_MESSAGE.MACRODIMS) + "|||").Split(CadUtil.DELIMITER);
            // The loop reads sw[0] to sw[3], which the padding above guarantees; later code
            // indexes sw by the CAD_PIECE_PWLEV values in the same range.
            for (ii = 0; ii < 4; ii++)
                sw[ii] = sw[ii].Trim();

            string sProfile = string.Empty;
            Property pProperty = null;

            //PER SECTOR
            this.pListLHS.CreateCategory(CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PER_SECTOR, false));

            #region codice originale
            // Mask.String with no range check while empty; ReadPezzo turns ValidateRange on when
            // it loads a piece and ClosePezzo turns it off again.
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_DIMX, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.A_DIM, false), Mask.String);
            pProperty.MaxLenght = 20;
            pProperty.MinValue = 0;
            pProperty.MaxValue = 0;
            pProperty.ValidateRange = false;

            // The image row that switches between normal and section dimensions. PListLHS_Changed
            // uses its value to show either DIM_SIDE or the Y and Z rows.
            if (CommonSet.mEnSecDim)
            {
                pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.DIM_FACE, "", Mask.Special, MaskEditor.Image);
                pProperty.NodeImage = new Bitmap(imageList.Images[(int)CTRL_ICONS.FACE_SIDE]);
            }
            #endregion codice originale

            // The B size row; hidden in section mode, where DIM_SIDE replaces both B and C.
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_DIMY, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.B_DIM, false), Mask.String);
            pProperty.MaxLenght = 20;
            pProperty.MinValue = 0;
            pProperty.MaxValue = 0;
            pProperty.ValidateRange = false;

            // The C size row; UpdatePezzo reads it only when the section mode is NORMAL.
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_DIMZ, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.C_DIM, false), Mask.String);
            pProperty.MaxLenght = 20;
            pProperty.MinValue = 0;
            pProperty.MaxValue = 0;
            pProperty.ValidateRange = false;

            // DIM_SIDE starts hidden; ReadPezzo and PListLHS_Changed show it when the section mode
            // is above NORMAL.
            if (CommonSet.mEnSecDim)
            {
                pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.DIM_SIDE, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.SECTION_DIM, false), Mask.String);
                pProperty.MaxLenght = 20;
                pProperty.MinValue = 0;
                pProperty.MaxValue = 0;
                pProperty.ValidateRange = false;
                pProperty.Visible = false;
                pProperty.EmptyLine = true;
            }
            // List index 0 is the mm entry and 1 the inch entry; ReadPezzo stores mPrgUnit as the
            // index and UpdatePezzo reads the index back as the unit passed to SetDims.
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_UNIT, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.I_MEASURE_UNIT, false), Mask.Option, MaskEditor.List);
            ((CadEditBox)pProperty).ListItems = new string[] { CommonSet.LeggiMessaggio((int)CAD_MESSAGE.I_MEASURE_MM, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.I_MEASURE_INCH, false) };

            //DESCRIZIONE
            this.textDescr.ContextMenuStrip = new ContextMenuStrip();

            //SCHIENA AUTOMATICA
            if (CommonSet.mEnSecWrap)
            {
                // Created with an explicit category id so ClosePezzo and ReadPezzo can hide the
                // whole wrap block through CTRL_CATEGORY.PROP_WRAP.
                this.pListLHS.CreateCategory((int)CTRL_CATEGORY.PROP_WRAP, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.L_BACK, false));

                // WRAP_SIDE starts disabled; ReadPezzo sets only its value and visibility, so it
                // stays disabled.
                pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.WRAP_SIDE, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.L_SIDERT, false), Mask.Special, MaskEditor.Image);

                pProperty.Enabled = false;
                // When side 0 is off or mFieldE allows no values or no added items, the row is
                // hidden and its Tag is set to TRUE. ClosePezzo and ReadPezzo show it only while
                // the Tag is FALSE, so it stays hidden for the life of the control.
                if (!CommonSet.mEnSecSide0 || CommonSet.mFieldE.nValMax == 0 || CommonSet.mFieldE.nItemAdd == 0)
                {
                    pProperty.Visible = false;
                    ((Control)pProperty).Tag = (int)CAD_BOOL.TRUE;
                }

                // Text placed before each side name in the list.
                sMess = CommonSet.LeggiMessaggio((int)CAD_MESSAGE.MESS_LAT, false);
                pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.WRAP_NAME, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.L_NAME, false), Mask.Option, MaskEditor.List);

                // Builds one comma-separated string: for each ii from 1 to 6 it appends jj, then
                // sMess followed by jj, where jj comes from GetSideCstName. Example: jj 3 with
                // prefix "M" adds "3,M3". CommonSet.mCadPiece must already exist here when the
                // wrap section is on. ReadPezzo shows nSide minus 1 in this row and UpdatePezzo
                // writes the row value plus 1.
                sProfile = string.Empty;
                for (ii = 1; ii <= 6; ii++)
                {
                    jj = CommonSet.mCadPiece.GetSideCstName(ii);
                    sProfile += jj + "," + sMess + jj + (ii < 6 ? "," : "");
                }
                ((CadEditBox)pProperty).ListItems = sProfile;
            }

            //ALTRI DATI
            this.pListLHS.CreateCategory(CommonSet.LeggiMessaggio((int)CAD_MESSAGE.OTHER_COMM, false));

            // Entry order TPC, TPS, MAC matches the mapping in ReadPezzo, where SUB_PIECE shows as
            // 1, MACRO_PIECE as 2 and anything else as 0.
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_TYPE, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.GP_TYPE, false), Mask.Option, MaskEditor.List);
            ((CadEditBox)pProperty).ListItems = new string[] { CommonSet.LeggiMessaggio((int)CAD_MESSAGE.TPC_TYPE, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.TPS_TYPE, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.MAC_TYPE, false) };

            //PIECE PASS R
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_PASSR, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PASS_LEV_READ, false), Mask.Option, MaskEditor.List);
            ((CadEditBox)pProperty).ListItems = sw;
            ((CadEditBox)pProperty).MaxShowItems = 4;

            //PIECE PASS W
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_PASSW, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PASS_LEV_WRITE, false), Mask.Option, MaskEditor.List);
            ((CadEditBox)pProperty).ListItems = sw;
            ((CadEditBox)pProperty).MaxShowItems = 4;
            ((PropertyItem)pProperty).EmptyLine = true;

            //CRIPTOGRAFIA VAR
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_CRYPTO, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PASS_VAR_CRYPTO, false), Mask.Special, MaskEditor.Image);
            ((PropertyItem)pProperty).Visible = false;

            // CRYPTO LEVEL
            pProperty = this.pListLHS.CreateProperty((int)CTRL_PROPID.PIECE_LVC, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PASS_LEV_CRYPTO, false), Mask.Integer);
            // Allows at most two digits, 0 to 99; UpdatePezzo clamps the value again to
            // CAD_CRYPTO.MAXBIT.
            pProperty.MaxLenght = 2;
            pProperty.MinValue = 0;
            pProperty.MaxValue = 99;
            pProperty.ValidateRange = false;
            ((PropertyItem)pProperty).Visible = false;

            // Reset before the exe block, so both stay false and 0 when the exe section is off or
            // no named area list is built.
            bSelAreaTecno = false;
            numSelAreaTecno = 0;

            //ESECUZIONE
            if (CommonSet.mEnSecExe)
            {
                sProfile = string.Empty;
                int nAx = 0;
                double x = 0, y = 0, z = 0;

                // The named list is used only when mCadTecno exists and areas 0 and 1 can both be
                // read; otherwise EXE_AREA is a plain integer from 0 to 100.
                if (CommonSet.mCadTecno == null || !CommonSet.mCadTecno.LeggiArea(0, 0, 0, ref sProfile, ref nAx, ref x, ref y, ref z)
                    || !CommonSet.mCadTecno.LeggiArea(0, 0, 1, ref sProfile, ref nAx, ref x, ref y, ref z))
                {
                    pProperty = this.pListEXE.CreateProperty((int)CTRL_PROPID.EXE_AREA, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.P_AREA, false), Mask.Integer);
                    pProperty.MaxLenght = 3;
                    pProperty.MinValue = 0;
                    pProperty.MaxValue = 100;
                    pProperty.ValidateRange = false;
                }
                else
                {
                    //Nuova modalità impostazione lista
                    sMess = string.Empty;
                    // Reads at most 30 areas, indices 0 to 29, and stops at the first that cannot
                    // be read. An unnamed area is listed as the P_AREA text plus its index, and
                    // '|' inside a name becomes a space, since '|' is the separator written into
                    // sMess. Example: area 0 "Left" and an unnamed area 1 give "|Left|" followed
                    // by the P_AREA text and " 1", two entries.
                    for (ii = 0; ii < 30; ii++)
                    {
                        if (!CommonSet.mCadTecno.LeggiArea(0, 0, ii, ref sProfile, ref nAx, ref x, ref y, ref z))
                            break;
                        if (string.IsNullOrEmpty(sProfile))
                            sMess += "|" + CommonSet.LeggiMessaggio((int)CAD_MESSAGE.P_AREA, false) + " " + ii;
                        else
                            sMess += "|" + sProfile.Replace('|', ' ');
                    }
                    sw = sMess.Split(new char[] { CadUtil.DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
                    pProperty = this.pListEXE.CreateProperty((int)CTRL_PROPID.EXE_AREA, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.P_AREA, false), Mask.Option, MaskEditor.List);
                    ((CadEditBox)pProperty).ListItems = sw;
                    // The list index is the area index, because entries are added in read order
                    // from 0.
                    numSelAreaTecno = sw.GetLength(0);
                    bSelAreaTecno = true;
                }

                // The mode row exists only when mItemModoExe is above 0. A value of 3 gives four
                // entries, 2 gives three, and any other positive value gives two; ReadPezzo
                // accepts a stored nAreaMode only between 1 and mItemModoExe.
                if (CommonSet.mItemModoExe > 0)
                {
                    pProperty = this.pListEXE.CreateProperty((int)CTRL_PROPID.EXE_MODE, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PC_MODE, false), Mask.Option, MaskEditor.List);
                    if (CommonSet.mItemModoExe == 3)
                        ((CadEditBox)pProperty).ListItems = new string[] { CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PX_MODEP, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PAR_MODEP, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PAR2_MODEP, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PAR3_MODEP, false) };
                    else if (CommonSet.mItemModoExe == 2)
                        ((CadEditBox)pProperty).ListItems = new string[] { CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PX_MODEP, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PAR_MODEP, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PAR2_MODEP, false) };
                    else
                        ((CadEditBox)pProperty).ListItems = new string[] { CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PX_MODEP, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PAR_MODEP, false) };
                }

                // X, Y and Z of the area zero point are string rows of up to 20 characters;
                // ReadPezzo loads them from mPrgStructEXE.zeroArea.
                this.pListEXE.CreateCategory(CommonSet.LeggiMessaggio((int)CAD_MESSAGE.O_ZERO, false));
                pProperty = this.pListEXE.CreateProperty((int)CTRL_PROPID.EXE_X, "X", Mask.String);
                pProperty.MaxLenght = 20;
                pProperty = this.pListEXE.CreateProperty((int)CTRL_PROPID.EXE_Y, "Y", Mask.String);
                pProperty.MaxLenght = 20;
                pProperty = this.pListEXE.CreateProperty((int)CTRL_PROPID.EXE_Z, "Z", Mask.String);
                pProperty.MaxLenght = 20;
            }

            // Ends the batch started before the dimension rows for both lists.
            this.pListLHS.EndUpdate();
            this.pListEXE.EndUpdate();

            // The labels and tooltips on the description bar are passed through LeggiMessaggio
            // like the tab captions.
            this.labDescr.Text = CommonSet.LeggiMessaggio(this.labDescr.Text, false);
            this.btnRead.Tooltip = CommonSet.LeggiMessaggio(this.btnRead.Tooltip, false);
            this.btnWrite.Tooltip = CommonSet.LeggiMessaggio(this.btnWrite.Tooltip, false);

            // pListProp is cleared and rebuilt here; the first two lists were cleared near the top
            // of the method.
            this.pListProp.Clear();
            this.pListProp.BeginUpdate();

            this.pListProp.ShowToolBar = false;
            this.pListProp.ShowHelp = false;
            this.pListProp.ForeColorDisabled = Color.DimGray;

            // Read-only path row; its custom button uses the LINK icon and raises Browse, which
            // PListProp_Browse answers by copying the path to the clipboard.
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.PROPS_PATH, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PATH_PIECE, false), Mask.Option, MaskEditor.File);
            ((CadEditBox)pProperty).CustomButtonImage = imageList.Images[(int)CTRL_ICONS.LINK];
            ((CadEditBox)pProperty).ReadOnly = true;

            // Shown by ReadPezzo only when an import path is known.
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.PROPS_PATHORIG, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PATH_PIECE_ORIG, false), Mask.Option, MaskEditor.Text);
            ((CadEditBox)pProperty).ReadOnly = true;

            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.PROPS_LENGTH, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PROPS_LENGTH, false), Mask.Option, MaskEditor.Text);
            ((CadEditBox)pProperty).ReadOnly = true;

            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.PROPS_DATE, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PROPS_DATE, false), Mask.Option, MaskEditor.Text);
            ((CadEditBox)pProperty).ReadOnly = true;
            ((PropertyItem)pProperty).EmptyLine = true;

            //CODE
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.PROPS_CODE, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PROPS_CODE, false), Mask.Option, MaskEditor.List);
            // Same fallback as the level names: if the localized text gives fewer than two
            // entries, the resource text is split instead. The row value is the list index,
            // written back as PieceCode.
            sw = CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PROPS_CODE_MSG, false).Split(new char[] { CadUtil.DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
            if (sw.Length < 2)
                sw = CommonSet.ResourceMessaggio(CAD_MESSAGE.PROPS_CODE_MSG).Split(CadUtil.DELIMITER);
            ((CadEditBox)pProperty).ListItems = sw;

            //RELATIONS
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.PROPS_RELCOUNT, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PROPS_RELCOUNT, false), Mask.Option, MaskEditor.Text);
            ((CadEditBox)pProperty).ReadOnly = true;

            // ATTRIBUTI
            this.pListProp.CreateCategory((int)CTRL_CATEGORY.PROP_ATTRIB, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.PROPS_ATTRIB, false));
            // Each attribute row keeps a CAD_ENABLED value in its Tag. ReadPezzo loads and may
            // show a row only when the Tag is above OFF; every Tag is OFF while mEnEditAttribute
            // is 0.
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_DISABLED, "Informazioni", Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);
            ((PropertyItem)pProperty).EmptyLine = true;

            //INFO ITEMS
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_INFO, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.ATR_DISABLED, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);
            ((PropertyItem)pProperty).EmptyLine = true;

            // ESECUZIONE
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_SECEXE, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.P_EXECUTION, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnSecExe && CommonSet.mEnEditAttribute > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // VARIABILI ODBC
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_ODBC, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.ODBC_SEC, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mVarO > 0 && CommonSet.mEnEditAttribute > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // VARIABILI VARIANTE
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_TECNO, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.VARIANT_SEC, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mVarV > 0 && CommonSet.mEnEditAttribute > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // VARIABILI CUSTOM
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_CUST, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.CUSTOM_SEC1, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // CUSTOM 1
            sProfile = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (int)CAD_MESSAGE.M_CSTAUX + 0, string.Empty, false) : string.Empty);
            // The label uses the custom text found through nIdMessCstaux when it is not empty,
            // otherwise the default CUSTOM_0 text. The row can be edited only when mSectionCst[0]
            // is enabled and has at least one setting.
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_SPEC0, string.IsNullOrEmpty(sProfile) ? CommonSet.LeggiMessaggio((int)CAD_MESSAGE.CUSTOM_0, false) : sProfile, Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 && CommonSet.mSectionCst[0].mEnabled > 0 && CommonSet.mSectionCst[0].mNumSettings > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // CUSTOM 2
            sProfile = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (int)CAD_MESSAGE.M_CSTAUX + 1, string.Empty, false) : string.Empty);
            // Same as the row above, with offset 1 for the label and mSectionCst[1] for the Tag.
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_SPEC1, string.IsNullOrEmpty(sProfile) ? CommonSet.LeggiMessaggio((int)CAD_MESSAGE.CUSTOM_1, false) : sProfile, Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 && CommonSet.mSectionCst[1].mEnabled > 0 && CommonSet.mSectionCst[1].mNumSettings > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // SCHIENA
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_WRAP, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.L_BACK, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 && CommonSet.IsActiveModel(false, true) ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // CUSTOM 3
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_SPEC3, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.CUSTOM_3, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 && CommonSet.mEnSecGeo ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // CUSTOM 4
            sProfile = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (int)CAD_MESSAGE.M_CSTAUX + 2, string.Empty, false) : string.Empty);
            // Label offset 2; the Tag tests mSectionCst[3].
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_SPEC4, string.IsNullOrEmpty(sProfile) ? CommonSet.LeggiMessaggio((int)CAD_MESSAGE.CUSTOM_4, false) : sProfile, Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 && CommonSet.mSectionCst[3].mEnabled > 0 && CommonSet.mSectionCst[3].mNumSettings > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // CUSTOM 5
            sProfile = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (int)CAD_MESSAGE.M_CSTAUX + 3, string.Empty, false) : string.Empty);
            // Label offset 3; the Tag tests mSectionCst[2].
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_SPEC5, string.IsNullOrEmpty(sProfile) ? CommonSet.LeggiMessaggio((int)CAD_MESSAGE.CUSTOM_5, false) : sProfile, Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 && CommonSet.mSectionCst[2].mEnabled > 0 && CommonSet.mSectionCst[2].mNumSettings > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);

            // CUSTOM 2 FORATURE
            pProperty = this.pListProp.CreateProperty((int)CTRL_PROPID.ATR_SPEC2, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.CUSTOM_FORATURE, false), Mask.Special, MaskEditor.Image);
            ((Control)pProperty).Tag = (CommonSet.mEnEditAttribute > 0 && CommonSet.mFieldS.nValMax > 0 ? CAD_ENABLED.EDIT : CAD_ENABLED.OFF);
            this.pListProp.EndUpdate();

            // Menu texts are translated only when the application is loading.
            if (bAppLoad)
                CommonSet.ApplyMessagesToRibbon(this.locMenu, true);
            // Leaves the control blank and disabled, and raises OnReleased, until ReadPezzo loads
            // a piece.
            this.ClosePezzo();
        }

        /// <summary>
        /// Returns the control to its empty state: editing off, no pending change, lists disabled,
        /// values zeroed and optional rows hidden. It raises ChangeState with OnReleased at the
        /// end. The exe rows are reset only when the exe section exists, matching what Initialize
        /// created.
        /// </summary>
        internal void ClosePezzo()
        {
            // Cleared first, so any Changed event raised by the resets below returns at once and
            // nothing is marked modified.
            this.mEnableEdit = false;
            this.mEditModify = false;

            // Clearing the text runs TextDescr_TextChanged, which returns because editing is
            // already off.
            this.textDescr.Enabled = false;
            this.textDescr.Text = string.Empty;

            // The level and hook buttons and the tab hook icons are shown again only by ReadPezzo.
            this.btnRead.Visible = false;
            this.btnWrite.Visible = false;
            this.btnHook.Visible = false;
            this.pgLHS.Image = null;
            this.pgEXE.Image = null;
            this.pgProp.Image = null;

            this.tabControl1.TabIndex = (int)CTRL_TABIDX.PerSector;

            // Lists are disabled before their values change; ReadPezzo enables them again.
            this.pListLHS.Enabled = false;
            this.pListEXE.Enabled = false;
            this.pListProp.Enabled = false;

            short ii = 0;

            // BegingRefresh and EndRefresh bracket the batch of value changes in each list.
            this.pListLHS.BegingRefresh();

            ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMX]).Value = (double)0;
            ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMX]).ValidateRange = false;
            ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMY]).Value = (double)0;
            ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMY]).ValidateRange = false;
            ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMZ]).Value = (double)0;
            ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMZ]).ValidateRange = false;

            ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_UNIT]).Value = (int)0;

            // Type and both access rows are zeroed and hidden; ReadPezzo decides their visibility
            // from nLivello and the piece.
            Property pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_TYPE];
            ((CadEditBox)pProperty).Value = (int)0;
            ((PropertyItem)pProperty).Visible = false;

            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSR];
            ((CadEditBox)pProperty).Value = (int)0;
            ((PropertyItem)pProperty).Visible = false;

            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSW];
            ((CadEditBox)pProperty).Value = (int)0;
            ((PropertyItem)pProperty).Visible = false;

            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO];
            ((CadEditBox)pProperty).Value = false;
            ((PropertyItem)pProperty).Visible = false;

            // With nUseCrypto back at 0, the crypto rows stay hidden and UpdatePezzo skips the
            // crypto block until the next ReadPezzo.
            this.nUseCrypto = 0;
            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC];
            ((CadEditBox)pProperty).Value = (int)0;
            ((PropertyItem)pProperty).Visible = false;

            #region codice originale
            // Default wrap name index is nKindPar minus 1 when mFieldE allows values and nKindPar
            // is positive, otherwise 0. Example: nKindPar 3 gives entry 2.
            if (CommonSet.mEnSecWrap)
            {
                ii = (short)(CommonSet.mFieldE.nValMax > 0 && CommonSet.mFieldE.nKindPar > 0 ? CommonSet.mFieldE.nKindPar : 1);
                pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME];
                ((CadEditBox)pProperty).Value = (int)(ii - 1);

                pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_SIDE];

                // The side row is checked when mFieldE allows values and added items.
                ii = (CommonSet.mFieldE.nValMax > 0 && CommonSet.mFieldE.nItemAdd > 0 ? (short)1 : (short)0);
                ((CadEditBox)pProperty).Value = ii > 0;
                // ii is reused for the flag Initialize stored in the side row's Tag.
                ii = (short)CadType.CastToInt(((Control)pProperty).Tag, (int)CAD_BOOL.FALSE);

                // The whole wrap block is hidden when side 0 is enabled, mFieldE allows values and
                // added items, and either nLivello is below mLevelSecSide0 or side 0 is locked.
                // Otherwise it is shown, with the side row visible only while its Tag is FALSE.
                if (CommonSet.mFieldE.nValMax > 0 && CommonSet.mEnSecSide0 && (this.nLivello < CommonSet.mLevelSecSide0 || CommonSet.mLockSide0) && CommonSet.mFieldE.nItemAdd > 0)
                {
                    this.pListLHS.Categories[(int)CTRL_CATEGORY.PROP_WRAP].Visible = false;
                    this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME].Visible = false;
                    pProperty.Visible = false;
                }
                else
                {
                    this.pListLHS.Categories[(int)CTRL_CATEGORY.PROP_WRAP].Visible = true;
                    this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME].Visible = true;
                    pProperty.Visible = (ii == (int)CAD_BOOL.FALSE);
                }
            }
            #endregion codice originale

            this.pListLHS.EndRefresh();

            // Exe rows exist only when the exe section was enabled in Initialize.
            if (CommonSet.mEnSecExe)
            {
                this.pListEXE.BegingRefresh();

                // Range checking is switched off while the area is 0; ReadPezzo turns it on again
                // for the integer form.
                pProperty = this.pListEXE.Properties[(int)CTRL_PROPID.EXE_AREA];
                ((CadEditBox)pProperty).Value = (int)0;
                ((CadEditBox)pProperty).ValidateRange = false;

                if (CommonSet.mItemModoExe > 0)
                    ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_MODE]).Value = (int)0;

                ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_X]).Value = (double)0;
                ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Y]).Value = (double)0;
                ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Z]).Value = (double)0;

                this.pListEXE.EndRefresh();
            }

            // other
            this.pListProp.BegingRefresh();

            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_PATH]).Value = string.Empty;
            // The import path row is hidden and emptied until ReadPezzo finds an import path.
            pProperty = this.pListProp.Properties[(int)CTRL_PROPID.PROPS_PATHORIG];
            pProperty.Visible = false;
            ((CadEditBox)pProperty).Value = string.Empty;
            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_LENGTH]).Value = string.Empty;
            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_DATE]).Value = string.Empty;
            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_RELCOUNT]).Value = string.Empty;

            // The attribute category and every attribute row are hidden; ReadPezzo shows the ones
            // that apply.
            this.pListProp.Categories[(int)CTRL_CATEGORY.PROP_ATTRIB].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_WRAP].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_INFO].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_DISABLED].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_SECEXE].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_ODBC].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_TECNO].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_CUST].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC0].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC1].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC3].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC4].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC5].Visible = false;
            this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC2].Visible = false;

            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_CODE]).Value = 0;

            // The code row was reset to entry 0 inside this refresh batch.
            this.pListProp.EndRefresh();

            this.OnChangeState((int)CTRL_STATE.OnReleased);
        }

        /// <summary>
        /// Loads the piece in CommonSet into all three lists and decides what may be edited;
        /// CommonSet.mCadPiece must not be null. It first works out the hook flags, then fills
        /// pListLHS, pListEXE and pListProp, enables the lists, sets mEnableEdit, clears every
        /// dirty flag and raises UpdateReport and ChangeState. UpdatePezzo calls it to reload after
        /// a save, and the Enter key and the idUndo item call it to drop edits.
        /// </summary>
        internal void ReadPezzo(bool bUpdate)
        {
            // Any special edit open on the piece is closed before its data is read.
            CommonSet.mCadPiece.CloseSpecEdit((short)0, "");
            // Editing stays off during the load, so Changed events raised by the value writes
            // below return at once.
            mEnableEdit = false;
            nLivello = CommonSet.CurrentPasswordLevel;
            string sPath;

            // The same four level names as in Initialize, rebuilt so the sw[NOPWL] to sw[PWL4]
            // lookups below stay in range.
            string[] sw = (CommonSet.LeggiMessaggio((int)CAD_MESSAGE.MACRODIMS, false) + "|").Split(new char[] { CadUtil.DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
            if (sw.Length < 4)
                sw = (CommonSet.ResourceMessaggio(CAD_MESSAGE.MACRODIMS) + "|||").Split(CadUtil.DELIMITER);
            for (short ii = 0; ii < 4; ii++)
                sw[ii] = sw[ii].Trim();

            this.tabControl1.TabIndex = (int)CTRL_TABIDX.PerSector;

            this.pgLHS.Image = null;
            this.pgEXE.Image = null;
            this.pgProp.Image = null;

            this.btnRead.Visible = false;
            this.btnWrite.Visible = false;
            this.btnHook.Visible = false;
            // The description box is disabled and emptied first; its TextChanged handler returns
            // because editing is off.
            this.textDescr.Enabled = false;
            this.textDescr.Text = string.Empty;

            // Both lists stay disabled while they are filled and are enabled near the end of the
            // method.
            this.pListLHS.Enabled = false;
            this.pListEXE.Enabled = false;

            Property pProperty = null;
            bool bOk = false;
            int nAux = 0;

            // When attribute editing is off, or nLivello is at least MinLevelMacro, piece
            // attributes lock nothing. Example: with mEnEditAttribute 1, nLivello below
            // MinLevelMacro and DISABLED_DIMS set, bDimsHook becomes true.
            bool bActiveModel = (CommonSet.mEnEditAttribute == 0 || nLivello >= CadPezzo.MinLevelMacro);

            bDimsHook = (!bActiveModel ? CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_DIMS) : false);
            // The exe lock is read only when the exe section is enabled.
            bExeHook = (!bActiveModel && CommonSet.mEnSecExe ? CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_EXE) : false);
            // bSectorHook is true only when both sections are locked; it keeps mEnableEdit false
            // below and stops the context menu from opening.
            bSectorHook = (bDimsHook && bExeHook && !bActiveModel);
            bExeView = CommonSet.mEnSecExe;
            // With mHideSecLook set, a locked exe section hides its whole tab instead of showing
            // locked rows.
            if (bExeView && CommonSet.mHideSecLook && bExeHook)
                bExeView = false;

            this.pgEXE.Visible = bExeView;

            //PER SECTOR
            this.pListLHS.BegingRefresh();

            // Snapshots that UpdatePezzo overwrites from the lists before writing.
            mUnit = CommonSet.mPrgUnit;
            mSectionDim = CommonSet.mPrgSectionDim;
            // Decimals follow the piece unit: 0 uses mDecMM, any other value mDecINCH.
            nAux = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
            // Each size row gets its decimals and value, has its range checked, and can be edited
            // only on a face that is not the side face and when dimensions are not locked.
            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMX];
            ((CadEditBox)pProperty).DecimalNumber = nAux;
            ((CadEditBox)pProperty).Value = (double)CommonSet.mPrgDim[0];
            ((CadEditBox)pProperty).ValidateRange = true;
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook);

            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMY];
            ((CadEditBox)pProperty).DecimalNumber = nAux;
            ((CadEditBox)pProperty).Value = (double)CommonSet.mPrgDim[1];
            ((CadEditBox)pProperty).ValidateRange = true;
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook);

            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMZ];
            ((CadEditBox)pProperty).DecimalNumber = nAux;
            ((CadEditBox)pProperty).Value = (double)CommonSet.mPrgDim[2];
            ((CadEditBox)pProperty).ValidateRange = true;
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook);

            // DIM_SIDE is loaded from the B size, the same value as the Y row, since in section
            // mode UpdatePezzo writes it to both B and C.
            if (CommonSet.mEnSecDim)
            {
                pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.DIM_SIDE];
                ((CadEditBox)pProperty).DecimalNumber = nAux;
                ((CadEditBox)pProperty).Value = (double)CommonSet.mPrgDim[1];
                ((CadEditBox)pProperty).ValidateRange = true;
                ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook);

                pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.DIM_FACE];
                ((CadEditBox)pProperty).Value = (int)CommonSet.mPrgSectionDim;
                ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook);

                // Only one set shows: DIM_SIDE above NORMAL, the Y and Z rows at NORMAL.
                this.pListLHS.Properties[(int)CTRL_PROPID.DIM_SIDE].Visible = (CommonSet.mPrgSectionDim > (int)CAD_PIECE_SECTIONDIM.NORMAL);
                this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMY].Visible = (CommonSet.mPrgSectionDim == (int)CAD_PIECE_SECTIONDIM.NORMAL);
                this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMZ].Visible = (CommonSet.mPrgSectionDim == (int)CAD_PIECE_SECTIONDIM.NORMAL);
            }

            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_UNIT];
            ((CadEditBox)pProperty).Value = (int)CommonSet.mPrgUnit;

            // The unit row can be edited when unit editing is off entirely, the piece is a macro,
            // or it is a sub piece with sub editing on. Otherwise FOR_INCH allows it only when the
            // unit is not 0, FOR_MM only when the unit is not 1, and any other value allows it.
            // Example: FOR_MM with mPrgUnit 1 disables the row.
            if (CommonSet.mEnEditDim == (int)CAD_ENABLED.OFF ||
                CommonSet.mPrgTipo == CAD_PIECETYPE.MACRO_PIECE ||
                (CommonSet.mEnEditSub > (int)CAD_ENABLED.OFF && CommonSet.mPrgTipo == CAD_PIECETYPE.SUB_PIECE))
            {
                bOk = true;
            }
            else
            {
                bOk = (CommonSet.mEnEditDim == (int)CAD_ENABLED.FOR_INCH ?
                    (CommonSet.mPrgUnit == 0 ? false : true) :
                    (CommonSet.mEnEditDim == (int)CAD_ENABLED.FOR_MM ? (CommonSet.mPrgUnit == 1 ? false : true) : true));
            }
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook ? bOk : false);

            // The type row is hidden and disabled when sub editing is on and nLivello is below
            // MinLevelMacro.
            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_TYPE];

            if ((CommonSet.mEnEditSub != (int)CAD_ENABLED.OFF && this.nLivello < CadPezzo.MinLevelMacro))
                bOk = false;
            else
                bOk = true;

            ((PropertyItem)pProperty).Visible = bOk;
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook ? bOk : false);
            // When the row is editable and nLivello is below MinLevelMacro or
            // IsLevelEssential(true) holds, the macro entry is left out; otherwise all three types
            // are offered.
            if (((CadEditBox)pProperty).Enabled && (nLivello < CadPezzo.MinLevelMacro || CommonSet.IsLevelEssential(true)))
            {
                ((CadEditBox)pProperty).ListItems = new string[] { CommonSet.LeggiMessaggio((int)CAD_MESSAGE.TPC_TYPE, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.TPS_TYPE, false) };
            }
            else
            {
                ((CadEditBox)pProperty).ListItems = new string[] { CommonSet.LeggiMessaggio((int)CAD_MESSAGE.TPC_TYPE, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.TPS_TYPE, false), CommonSet.LeggiMessaggio((int)CAD_MESSAGE.MAC_TYPE, false) };
            }

            // Maps the stored type to the list index: SUB_PIECE to 1, MACRO_PIECE to 2, anything
            // else to 0.
            nAux = 0;
            switch (CommonSet.mPrgTipo)
            {
                case CAD_PIECETYPE.SUB_PIECE:
                    nAux = 1;
                    break;
                case CAD_PIECETYPE.MACRO_PIECE:
                    nAux = 2;
                    break;
            }
            ((CadEditBox)pProperty).Value = (int)nAux;

            // The read level row is hidden when nLivello is 0 or less and the stored level does
            // not exceed it. It can be edited only when nLivello is positive and not below the
            // stored level. An editable row offers two entries below MinLevelMacro and three at
            // it; otherwise all four are offered. Example: nLivello 1 below the macro level,
            // stored level 1: visible, editable, NOPWL and PWL1_2 only.
            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSR];
            ((CadEditBox)pProperty).ListItems = sw;
            bOk = true;
            if (nLivello <= 0 && CommonSet.mPrgLevelR <= nLivello)
            {
                bOk = false;
            }
            ((PropertyItem)pProperty).Visible = bOk;
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && nLivello > 0 && CommonSet.mPrgLevelR <= nLivello && !bDimsHook);
            if (((CadEditBox)pProperty).Enabled && this.nLivello < CadPezzo.MinLevelMacro)
            {
                ((CadEditBox)pProperty).ListItems = new string[] { sw[(int)CAD_PIECE_PWLEV.NOPWL], sw[(int)CAD_PIECE_PWLEV.PWL1_2] };
            }
            else if (((CadEditBox)pProperty).Enabled && this.nLivello == CadPezzo.MinLevelMacro)
            {
                ((CadEditBox)pProperty).ListItems = new string[] { sw[(int)CAD_PIECE_PWLEV.NOPWL], sw[(int)CAD_PIECE_PWLEV.PWL1_2], sw[(int)CAD_PIECE_PWLEV.PWL3] };
            }
            else
            {
                ((CadEditBox)pProperty).ListItems = new string[] { sw[(int)CAD_PIECE_PWLEV.NOPWL], sw[(int)CAD_PIECE_PWLEV.PWL1_2], sw[(int)CAD_PIECE_PWLEV.PWL3], sw[(int)CAD_PIECE_PWLEV.PWL4] };
            }
            ((CadEditBox)pProperty).Value = (int)CommonSet.mPrgLevelR;
            // The read button shows when the stored level is above the user's level, that is when
            // the row is shown but cannot be edited for lack of level.
            if (bOk && CommonSet.mPrgLevelR > nLivello)
                this.btnRead.Visible = true;

            // Same rules as the read level row, applied to the write level.
            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSW];
            ((CadEditBox)pProperty).ListItems = sw;
            bOk = true;
            if (nLivello <= 0 && CommonSet.mPrgLevelW <= nLivello)
            {
                bOk = false;
            }
            ((PropertyItem)pProperty).Visible = bOk;
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && nLivello > 0 && CommonSet.mPrgLevelW <= nLivello && !bDimsHook);
            if (((CadEditBox)pProperty).Enabled && this.nLivello < CadPezzo.MinLevelMacro)
            {
                ((CadEditBox)pProperty).ListItems = new string[] { sw[(int)CAD_PIECE_PWLEV.NOPWL], sw[(int)CAD_PIECE_PWLEV.PWL1_2] };
            }
            else if (((CadEditBox)pProperty).Enabled && this.nLivello == CadPezzo.MinLevelMacro)
            {
                ((CadEditBox)pProperty).ListItems = new string[] { sw[(int)CAD_PIECE_PWLEV.NOPWL], sw[(int)CAD_PIECE_PWLEV.PWL1_2], sw[(int)CAD_PIECE_PWLEV.PWL3] };
            }
            else
            {
                ((CadEditBox)pProperty).ListItems = new string[] { sw[(int)CAD_PIECE_PWLEV.NOPWL], sw[(int)CAD_PIECE_PWLEV.PWL1_2], sw[(int)CAD_PIECE_PWLEV.PWL3], sw[(int)CAD_PIECE_PWLEV.PWL4] };
            }
            ((CadEditBox)pProperty).Value = (int)CommonSet.mPrgLevelW;
            // The write button shows under the same condition as the read button, for the write
            // level.
            if (bOk && CommonSet.mPrgLevelW > nLivello)
                this.btnWrite.Visible = true;

            // crypto var
            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO];
            ((CadEditBox)pProperty).Value = false;
            ((PropertyItem)pProperty).Visible = false;

            // crypto level
            pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC];
            ((CadEditBox)pProperty).Value = (int)0;
            ((PropertyItem)pProperty).Visible = false;
            ((CadEditBox)pProperty).MaxValue = 99;

            // A macro saved with crypto keeps its saved mode; otherwise CUSTOM is used when
            // IsAccountCustom(true, true) holds, else STANDARD when IsAccountPrinefen(false)
            // holds.
            if (CommonSet.mPrgTipo == CAD_PIECETYPE.MACRO_PIECE && CommonSet.mSaveCrypto > 0)
                nUseCrypto = CommonSet.mSaveCrypto;
            else if (CommonSet.IsAccountCustom(true, true))
                nUseCrypto = CAD_CRYPTO.CUSTOM;
            else if (CommonSet.IsAccountPrinefen(false))
                nUseCrypto = CAD_CRYPTO.STANDARD;

            // Crypto rows are shown only for macros with a crypto mode; their saved values are
            // loaded only when the macro was saved with crypto.
            if (CommonSet.mPrgTipo == CAD_PIECETYPE.MACRO_PIECE && nUseCrypto > 0)
            {
                if (CommonSet.mSaveCrypto > 0)
                {
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO]).Value = (bool)true;
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).Value = (int)CommonSet.mSaveBitCrypto;
                }

                ((PropertyItem)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO]).Visible = true;
                ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO]).ReadOnly = false;
                ((PropertyItem)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).Visible = true;
                ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).ReadOnly = false;


                ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).MaxValue = 99;

                // When the saved crypto mode does not match an account that is currently active,
                // the rows stay visible but read-only. Example: a macro saved with CUSTOM while
                // IsAccountCustom(true, true) is false.
                if ((nUseCrypto == CAD_CRYPTO.CUSTOM && !CommonSet.IsAccountCustom(true, true)) ||
                    (nUseCrypto == CAD_CRYPTO.STANDARD && !CommonSet.IsAccountPrinefen(false)))
                {
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO]).ReadOnly = true;
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).ReadOnly = true;
                }
                else
                {
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO]).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook);
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).Enabled = (CommonSet.IsFaceNoSIDE && !bDimsHook);
                }
            }

            // Editing is still off here, so loading the text does not mark the description
            // modified.
            this.textDescr.Text = CommonSet.mCadPiece.PieceDescr;

            #region codice originale
            // GetPieceWrap refreshes CommonSet.mPrgStructWRAP, which UpdatePezzo later edits and
            // writes back.
            if (CommonSet.mEnSecWrap)
            {
                CommonSet.mCadPiece.GetPieceWrap(ref CommonSet.mPrgStructWRAP);

                pProperty = this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_SIDE];
                // The flag Initialize stored in the side row's Tag; TRUE keeps that row hidden.
                nAux = CadType.CastToInt(((Control)pProperty).Tag, (int)CAD_BOOL.FALSE);
                // The wrap name can be edited on a face that is not the side face, with dimensions
                // unlocked, and, when mFieldE allows values, only while the piece's wrap is
                // enabled.
                bOk = (CommonSet.IsFaceNoSIDE && !bDimsHook);
                if (CommonSet.mFieldE.nValMax > 0 && !CommonSet.mPrgStructWRAP.Enabled)
                    bOk = false;

                // Same hiding rule as ClosePezzo, but it tests the piece's stored side 0 flag
                // instead of mFieldE.nItemAdd.
                if (CommonSet.mFieldE.nValMax > 0 && CommonSet.mEnSecSide0 && (this.nLivello < CommonSet.mLevelSecSide0 || CommonSet.mLockSide0) && CommonSet.mPrgStructWRAP.bSide0)
                {
                    this.pListLHS.Categories[(int)CTRL_CATEGORY.PROP_WRAP].Visible = false;
                    this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME].Visible = false;
                    this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME].Enabled = false;
                    pProperty.Visible = false;
                }
                else
                {
                    this.pListLHS.Categories[(int)CTRL_CATEGORY.PROP_WRAP].Visible = true;
                    this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME].Visible = true;
                    this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME].Enabled = bOk;
                    pProperty.Visible = (nAux == (int)CAD_BOOL.FALSE);
                }
                ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME]).Value = CommonSet.mPrgStructWRAP.nSide - 1;

                ((CadEditBox)pProperty).Value = CommonSet.mPrgStructWRAP.bSide0;
            }
            #endregion codice originale

            this.pListLHS.EndRefresh();

            // Exe rows are refreshed only when the exe section is enabled and its tab is shown;
            // otherwise they keep the values ClosePezzo or the previous load left.
            if (CommonSet.mEnSecExe && bExeView)
            {
                this.pListEXE.BegingRefresh();

                pProperty = this.pListEXE.Properties[(int)CTRL_PROPID.EXE_AREA];
                ((CadEditBox)pProperty).Value = (int)0;
                // Range checking applies only to the integer form; list mode already limits the
                // choice.
                if (!bSelAreaTecno)
                {
                    ((CadEditBox)pProperty).ValidateRange = true;
                }
                ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bExeHook);

                if (CommonSet.mItemModoExe > 0)
                {
                    pProperty = this.pListEXE.Properties[(int)CTRL_PROPID.EXE_MODE];
                    ((CadEditBox)pProperty).Value = (int)0;
                    ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bExeHook);
                }

                // The zero point uses the same decimal count as the size rows.
                nAux = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
                pProperty = this.pListEXE.Properties[(int)CTRL_PROPID.EXE_X];
                ((CadEditBox)pProperty).DecimalNumber = nAux;
                ((CadEditBox)pProperty).Value = (double)0;
                ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bExeHook);

                pProperty = this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Y];
                ((CadEditBox)pProperty).DecimalNumber = nAux;
                ((CadEditBox)pProperty).Value = (double)0;
                ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bExeHook);

                pProperty = this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Z];
                ((CadEditBox)pProperty).DecimalNumber = nAux;
                ((CadEditBox)pProperty).Value = (double)0;
                ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE && !bExeHook);

                // GetPieceExecute fills CommonSet.mPrgStructEXE. A negative area leaves the row at
                // 0, and in list mode an index past the list also shows as 0. Example: five named
                // areas and a stored area 7 show area 0.
                CommonSet.mCadPiece.GetPieceExecute(ref CommonSet.mPrgStructEXE);
                if (CommonSet.mPrgStructEXE.nArea >= 0)
                {
                    if (!bSelAreaTecno)
                        ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_AREA]).Value = (int)CommonSet.mPrgStructEXE.nArea;
                    else
                        ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_AREA]).Value = (int)(CommonSet.mPrgStructEXE.nArea >= numSelAreaTecno ? 0 : CommonSet.mPrgStructEXE.nArea);
                }

                // A stored mode is shown only when it is between 1 and mItemModoExe; otherwise the
                // row keeps the 0 set above.
                nAux = CommonSet.mPrgStructEXE.nAreaMode;
                if (nAux > 0 && nAux <= CommonSet.mItemModoExe)
                {
                    ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_MODE]).Value = (int)nAux;
                }

                ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_X]).Value = (double)CommonSet.mPrgStructEXE.zeroArea.x;
                ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Y]).Value = (double)CommonSet.mPrgStructEXE.zeroArea.y;
                ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Z]).Value = (double)CommonSet.mPrgStructEXE.zeroArea.z;

                this.pListEXE.EndRefresh();
            }

            // OTHER PROPS
            this.pListProp.BegingRefresh();

            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_PATH]).Value = (string)CommonSet.m_PrgPathName;
            // The original import path row shows only when that path is not empty.
            sPath = CommonSet.m_PrgPathImport;
            pProperty = this.pListProp.Properties[(int)CTRL_PROPID.PROPS_PATHORIG];
            ((CadEditBox)pProperty).Value = (string)sPath;
            pProperty.Visible = !string.IsNullOrEmpty(sPath);

            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_LENGTH]).Value = (string)(CommonSet.m_lastPrgLength.ToString() + " " + CommonSet.LeggiMessaggio((int)CAD_MESSAGE.SIZE_BYTE, false));
            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_DATE]).Value = (string)(CommonSet.m_lastDateTime.Year == 1 ? string.Empty : CommonSet.m_lastDateTime.ToString("ddd dd/MM/yyyy HH:mm:ss"));
            ((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_RELCOUNT]).Value = (CommonSet.mCadPiece.PieceRelStore > 0 ? CommonSet.mCadPiece.PieceRelStore.ToString() : CadStr.STR_NULL);

            // The code row can be edited only on a face that is not the side face; its value is
            // the list index.
            pProperty = this.pListProp.Properties[(int)CTRL_PROPID.PROPS_CODE];
            ((CadEditBox)pProperty).Enabled = (CommonSet.IsFaceNoSIDE);
            ((CadEditBox)pProperty).Value = (int)CommonSet.mCadPiece.PieceCode;

            // The attribute category shows by default only when attribute editing is on and
            // nLivello is at least MinLevelMacro; any row shown below also turns it on.
            bool bShowAttrib = (CommonSet.mEnEditAttribute > 0 && nLivello >= CadPezzo.MinLevelMacro);
            // bAttrState holds the INFO attribute; while it stays true, every later attribute row
            // skips loading and stays hidden.
            bool bAttrState = false;

            // common attributes
            nAux = (int)CTRL_PROPID.ATR_INFO;
            // Each attribute row below is set read-only unless the face is not the side face and
            // bActiveModel holds, so users below the macro level only see set flags.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = false;
            ((PropertyItem)pProperty).Visible = false;
            // The Tag holds CAD_ENABLED from Initialize; OFF rows are never shown. The rows below
            // that stay unloaded hold the piece's own state, which UpdatePezzo writes back unchanged.
            if (CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                // The INFO row shows for active models or when the flag is set, and a set flag
                // also shows the category.
                bAttrState = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.INFO);
                ((CadEditBox)pProperty).Value = bAttrState;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bAttrState);
                if (bAttrState)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }
            // A set INFO flag with nLivello below MinLevelMacro hides the INFO row and the
            // category, and keeps bAttrState true so the rows below are not loaded. Otherwise the
            // flag is cleared and loading goes on.
            if (bAttrState && nLivello < CadPezzo.MinLevelMacro)
            {
                pProperty.Visible = false;
                bShowAttrib = false;
            }
            else
            {
                //reset flag
                bAttrState = false;
            }

            // DIMS + EXE attributes
            nAux = (int)CTRL_PROPID.ATR_DISABLED;
            // Row for DISABLED_DIMS; like the rows that follow, it shows for active models or when
            // its flag is set.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = false;
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_DIMS);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }
            // Row for DISABLED_EXE.
            nAux = (int)CTRL_PROPID.ATR_SECEXE;
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_EXE);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_EXE);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO ODBC
            nAux = (int)CTRL_PROPID.ATR_ODBC;
            // Row for the ODBC attribute.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.ODBC);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.ODBC);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO TECNO
            nAux = (int)CTRL_PROPID.ATR_TECNO;
            // Row for DISABLED_VARIANT.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_VARIANT);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_VARIANT);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO CUSTOM
            nAux = (int)CTRL_PROPID.ATR_CUST;
            // Row for DISABLED_CUSTOM.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUSTOM);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                // For a plain piece with mPrgHideR set, the custom row is neither loaded nor
                // shown, though its Tag allows it.
                if (!(CommonSet.mPrgTipo == CAD_PIECETYPE.PIECE && CommonSet.mPrgHideR))
                {
                    bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUSTOM);
                    ((CadEditBox)pProperty).Value = bOk;
                    ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                    if (bActiveModel || bOk)
                        bShowAttrib = true;
                    ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
                }
            }

            // NO CST 1
            nAux = (int)CTRL_PROPID.ATR_SPEC0;
            // Row for DISABLED_CUST1.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST1);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST1);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO CST 2
            nAux = (int)CTRL_PROPID.ATR_SPEC1;
            // Row for DISABLED_CUST2.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST2);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST2);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO WRAP
            nAux = (int)CTRL_PROPID.ATR_WRAP;
            // Row for DISABLED_BACK.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_BACK);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_BACK);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO CST 3
            nAux = (int)CTRL_PROPID.ATR_SPEC3;
            // Row for DISABLED_CUST3.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST3);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST3);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO CST 4
            nAux = (int)CTRL_PROPID.ATR_SPEC4;
            // Row for DISABLED_CUST4.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST4);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST4);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO CST 5
            nAux = (int)CTRL_PROPID.ATR_SPEC5;
            // Row for DISABLED_CUST5.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST5);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST5);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // NO CST FORATURE
            nAux = (int)CTRL_PROPID.ATR_SPEC2;
            // Row for DISABLED_DRILLING.
            pProperty = this.pListProp.Properties[nAux];
            ((CadEditBox)pProperty).Value = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_DRILLING);
            ((PropertyItem)pProperty).Visible = false;
            if (!bAttrState && CadType.CastToInt(((Control)this.pListProp.Properties[nAux]).Tag, (int)CAD_BOOL.FALSE) > (int)CAD_ENABLED.OFF)
            {
                bOk = CommonSet.mCadPiece.GetPieceAttribute(CAD_PIECEATTR.DISABLED_DRILLING);
                ((CadEditBox)pProperty).Value = bOk;
                ((PropertyItem)pProperty).Visible = (bActiveModel || bOk);
                if (bActiveModel || bOk)
                    bShowAttrib = true;
                ((CadEditBox)pProperty).ReadOnly = !(CommonSet.IsFaceNoSIDE && bActiveModel);
            }

            // Shown if the starting rule allowed it or any attribute row above turned it on,
            // unless a set INFO flag hid it.
            this.pListProp.Categories[(int)CTRL_CATEGORY.PROP_ATTRIB].Visible = bShowAttrib;
            this.pListProp.EndRefresh();

            this.pListLHS.Enabled = true;
            // The exe list is enabled whenever the section exists, even when bExeView hid its tab.
            this.pListEXE.Enabled = CommonSet.mEnSecExe;
            this.pListProp.Enabled = true;
            // The description can be typed only on a face that is not the side face.
            this.textDescr.Enabled = CommonSet.IsFaceNoSIDE;

            // Editing is allowed on a face that is not the side face unless both sections are
            // locked; a single lock only disables its own rows.
            if (CommonSet.IsFaceNoSIDE && !bSectorHook)
                this.mEnableEdit = true;

            // A locked section shows the hook button's icon on its tab.
            if (mEnableEdit)
            {
                if (bDimsHook)
                    this.pgLHS.Image = btnHook.Image;
                if (bExeHook)
                    this.pgEXE.Image = btnHook.Image;
            }

            // The load is the new baseline, so every dirty flag is cleared.
            this.mEditModify = false;
            this.mModifyDim = false;
            this.mModifyDescr = false;
            this.mModifyWrap = false;
            this.mModifyExe = false;
            this.mModifyProps = false;

            if (CommonSet.IsFaceNoSIDE)
                this.OnUpdateReport();
            // Hosts receive OnEntered when the piece can now be edited and OnReleased when it
            // cannot.
            this.OnChangeState(this.mEnableEdit ? (int)CTRL_STATE.OnEntered : (int)CTRL_STATE.OnReleased);
        }

        /// <summary>
        /// Writes the flagged sections back to the piece in order: type, crypto, sizes and levels;
        /// description; wrap; exe; code and attributes. It then refreshes CommonSet and raises
        /// UpdateInfo. It returns false only when a type change fails or crypto is set on a
        /// non-macro; then mEditModify and the dirty flags stay set, so the edit can be fixed and
        /// saved again. In every other case, including bCancel, editing off or no change, it
        /// returns true, clears mEditModify, and either reloads through ReadPezzo or raises
        /// ChangeState.
        /// </summary>
        internal bool UpdatePezzo(bool bCancel, bool bReload, bool bLoopUpdate = true)
        {
            int i, nAux = 0, nCrypto = 0, nCryptoBit = 0;

            double eps;

            short passr, passw;
            bool bOk = false;

            // Nothing is written when cancelling, when editing is off, or when nothing changed.
            if (!(bCancel || !this.mEnableEdit || !this.mEditModify))
            {
                // m_isInCommand brackets all piece writes; an early return on a type or crypto
                // error clears it and skips the reload.
                CommonSet.m_isInCommand = true;
                // The whole first block runs only for changes in pListLHS and only when dimensions
                // are not locked.
                if (this.mModifyDim && !bDimsHook)
                {
                    i = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_TYPE]).Value, (int)CAD_PIECE_TYPE.TPC_TYPE);
                    // The list index is mapped back to a piece type: the MAC_TYPE entry to
                    // MACRO_PIECE, TPS_TYPE to SUB_PIECE, anything else to PIECE.
                    this.nTipo = (i == (int)CAD_PIECE_TYPE.MAC_TYPE ? CAD_PIECETYPE.MACRO_PIECE : i == (int)CAD_PIECE_TYPE.TPS_TYPE ? CAD_PIECETYPE.SUB_PIECE : CAD_PIECETYPE.PIECE);
                    if (this.nTipo != CommonSet.mPrgTipo)
                    {
                        // A type change goes through SetPieceType twice: here with part 0 and an
                        // empty string, where an error aborts the save, and again below with
                        // CAD_PART.VIRTUAL and the two access levels.
                        nAux = CommonSet.mCadPiece.SetPieceType((short)0, this.nTipo, "");
                        if (nAux != (int)CAD_RESULT.NOERR)
                        {
                            CommonSet.ShowError(this, (short)nAux, string.Empty, string.Empty, string.Empty, true);
                            CommonSet.m_isInCommand = false;
                            return false;
                        }
                    }

                    // nCrypto is nUseCrypto when the crypto row is checked, otherwise NONE; crypto
                    // on anything but a macro is refused with a message.
                    if (this.nUseCrypto > 0)
                    {
                        nCrypto = (CadType.CastToBool(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO]).Value, false) ? this.nUseCrypto : (int)CAD_CRYPTO.NONE);
                        if (nCrypto > (int)CAD_CRYPTO.NONE && this.nTipo != CAD_PIECETYPE.MACRO_PIECE)
                        {
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.M_CRYPTO, false), CadUtil.W_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                            CommonSet.m_isInCommand = false;
                            return false;
                        }
                        else if (nCrypto > (int)CAD_CRYPTO.NONE)
                        {
                            // The crypto level is clamped between NONE and MAXBIT. Example: a
                            // value above MAXBIT is saved as MAXBIT, a negative one as NONE.
                            nCryptoBit = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).Value, (int) CAD_CRYPTO.NONE);
                            if (nCryptoBit < (int)CAD_CRYPTO.NONE)
                                nCryptoBit = (int)CAD_CRYPTO.NONE;
                            else if (nCryptoBit > (int)CAD_CRYPTO.MAXBIT)
                                nCryptoBit = (int)CAD_CRYPTO.MAXBIT;
                        }
                    }

                    mUnit = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_UNIT]).Value, (int)CAD_MEASURE_UNIT.MM);
                    // Without the section-dimension setting the mode is always NORMAL.
                    mSectionDim = (CommonSet.mEnSecDim ? CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.DIM_FACE]).Value, (int) CAD_PIECE_SECTIONDIM.NORMAL) : (int)CAD_PIECE_SECTIONDIM.NORMAL);

                    // eps comes from the chosen unit and is also the minimum size. Example: an X
                    // entered as 0, or one that cannot be parsed, is saved as eps.
                    eps = CommonSet.EpsilonQuota((short)mUnit);
                    mDim[0] = CadType.CastToDbl(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMX]).Value, eps);
                    if (mDim[0] < eps)
                        mDim[0] = eps;
                    if (mSectionDim == (int)CAD_PIECE_SECTIONDIM.NORMAL)
                    {
                        mDim[1] = CadType.CastToDbl(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMY]).Value, eps);
                        if (mDim[1] < eps)
                            mDim[1] = eps;

                        mDim[2] = CadType.CastToDbl(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMZ]).Value, eps);
                        if (mDim[2] < eps)
                            mDim[2] = eps;
                    }
                    else
                    {
                        // In section mode the single side value is used for both B and C.
                        mDim[1] = CadType.CastToDbl(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.DIM_SIDE]).Value, eps);
                        if (mDim[1] < eps)
                            mDim[1] = eps;
                        mDim[2] = mDim[1];
                    }

                    // SetDims receives the unit, the three sizes and "S" when a section mode above
                    // NORMAL is chosen.
                    nAux = CommonSet.mCadPiece.SetDims((short)mUnit, mDim[0], mDim[1], mDim[2], (mSectionDim > (int)CAD_PIECE_SECTIONDIM.NORMAL ? "S" : ""));

                    passr = (short)CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSR]).Value, (int)CAD_PIECE_PWLEV.NOPWL);
                    passw = (short)CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSW]).Value, (int)CAD_PIECE_PWLEV.NOPWL);
                    // The write level is never saved below the read level. Example: read 3 with
                    // write 1 saves write 3.
                    if (passw < passr)
                        passw = passr;
                    // With a type change both levels travel in the second SetPieceType call as
                    // "|read|write"; otherwise they are set on the piece directly.
                    if (this.nTipo != CommonSet.mPrgTipo)
                        CommonSet.mCadPiece.SetPieceType((short)CAD_PART.VIRTUAL, this.nTipo, "|" + passr.ToString() + "|" + passw.ToString());
                    else
                    {
                        CommonSet.mCadPiece.PiecePassR = passr;
                        CommonSet.mCadPiece.PiecePassW = passw;
                    }
                    // Written even when crypto is off, so a saved 0 makes the next ReadPezzo stop
                    // treating the piece as crypto-saved.
                    CommonSet.mSaveCrypto = (short)nCrypto;
                    CommonSet.mSaveBitCrypto = (short)nCryptoBit;
                }

                if (this.mModifyDescr)
                    CommonSet.mCadPiece.PieceDescr = this.textDescr.Text;

                #region codice originale
                // The wrap is written only when the piece's wrap is enabled; the name row's index
                // plus 1 becomes the side number.
                if (CommonSet.mEnSecWrap && this.mModifyWrap && !bDimsHook && CommonSet.mPrgStructWRAP.Enabled)
                {
                    CommonSet.mPrgStructWRAP.nSide = (short)(1 + CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.WRAP_NAME]).Value, 0));
                    CommonSet.mCadPiece.PieceWrap(CommonSet.mPrgStructWRAP, (short)CAD_PART.MACRO);
                }
                #endregion codice originale

                // mPrgStructEXE is reinitialized before being filled, so fields not set here take
                // their initial values; the mode is read only when the mode row exists.
                if (CommonSet.mEnSecExe && this.mModifyExe && !bExeHook)
                {
                    CommonSet.mPrgStructEXE.Initialize();
                    CommonSet.mPrgStructEXE.nArea = (short)CadType.CastToInt(((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_AREA]).Value, 0);
                    if (CommonSet.mItemModoExe > 0)
                        CommonSet.mPrgStructEXE.nAreaMode = (short)CadType.CastToInt(((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_MODE]).Value, 0);
                    CommonSet.mPrgStructEXE.zeroArea.PntSet(CadType.CastToDbl(((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_X]).Value, 0), CadType.CastToDbl(((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Y]).Value, 0), CadType.CastToDbl(((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Z]).Value, 0));
                    CommonSet.mCadPiece.PieceExecute(CommonSet.mPrgStructEXE, true, true, (short)CAD_PART.MACRO);
                }

                // The code is always written with the props; attributes only when attribute
                // editing is on and nLivello is at least MinLevelMacro.
                if (this.mModifyProps)
                {
                    CommonSet.mCadPiece.PieceCode = (short)CadType.CastToInt(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.PROPS_CODE]).Value, (int)0);
                    if (CommonSet.mEnEditAttribute > 0 && nLivello >= CadPezzo.MinLevelMacro)
                    {
                        // Every attribute is cleared first, then only checked rows set theirs, so
                        // an unchecked row leaves its attribute cleared.
                        CommonSet.mCadPiece.SetPieceAttribute("", false); //per tutti
                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_INFO]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.INFO, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_DISABLED]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_DIMS, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_SECEXE]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_EXE, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_ODBC]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.ODBC, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_TECNO]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_VARIANT, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_CUST]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_CUSTOM, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC0]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST1, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC1]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST2, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_WRAP]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_BACK, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC3]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST3, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC4]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST4, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC5]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_CUST5, bOk);

                        bOk = CadType.CastToBool(((CadEditBox)this.pListProp.Properties[(int)CTRL_PROPID.ATR_SPEC2]).Value, false);
                        if (bOk)
                            CommonSet.mCadPiece.SetPieceAttribute(CAD_PIECEATTR.DISABLED_DRILLING, bOk);
                    }

                }

                // The piece is read back into CommonSet and the menus are updated before hosts are
                // told through UpdateInfo.
                CommonSet.ReadActualPezzo(false);

                CommonSet.SetMenuViewForPiece();

                this.OnUpdateInfo((this.mModifyDim || this.mModifyExe || this.mModifyWrap), bLoopUpdate);

                CommonSet.m_isInCommand = false;
            }

            // Cleared on every path that reaches here, including cancel, so a cancelled edit is
            // dropped.
            this.mEditModify = false;
            // With bReload the lists show what the piece now holds; otherwise only the state event
            // is raised.
            if (bReload)
                this.ReadPezzo(false);
            else
                this.OnChangeState(this.mEnableEdit ? (int)CTRL_STATE.OnEntered : (int)CTRL_STATE.OnReleased);

            return true;
        }

        /// <summary>
        /// Returns true only when the shortcut was handled here. That needs a loaded piece, editing
        /// on, the tab index at PerSector, a shortcut other than F2 and focus in the description
        /// box. Copy and cut go straight to the box; paste runs only when the clipboard passes
        /// IsClipValid(0) and its text passes the NAME check. Any other shortcut is also swallowed
        /// while the box has focus.
        /// </summary>
        internal bool DispatchShortCut(DevComponents.DotNetBar.eShortcut shortCut)
        {
            if (this.DesignMode || CommonSet.mCadPiece == null || !this.mEnableEdit || tabControl1.TabIndex != (int)CTRL_TABIDX.PerSector || shortCut == DevComponents.DotNetBar.eShortcut.F2)
                return false;

            if (textDescr.Focused)
            {
                if (shortCut == DevComponents.DotNetBar.eShortcut.CtrlC)
                    textDescr.Copy();
                else if (shortCut == DevComponents.DotNetBar.eShortcut.CtrlX)
                    textDescr.Cut();
                else if (shortCut == DevComponents.DotNetBar.eShortcut.CtrlV)
                {
                    // A failed check leaves bOk false, so the paste is dropped without a message.
                    bool bOk = false;
                    if (CommonSet.IsClipValid(0))
                    {
                        string sClip = Clipboard.GetText();
                        bOk = CommonSet.TestValidString(ref sClip, CAD_DATASTR.NAME, false, true, true);
                    }
                    if (bOk)
                        textDescr.Paste();
                }
                return true;
            }
         
            return false;
        }
        #endregion

        #region Event handling functions
        /// <summary>
        /// A double click while editing is off asks the host, through ChangeInfo, to start editing;
        /// nothing happens without a real piece or while mbApprendiQuotaXY is set.
        /// </summary>
        private void PropList_DoubleClick(object sender, EventArgs e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY || this.mEnableEdit)
                return;

            this.mIsInEvent = true;
            this.OnChangeInfo();
            this.mIsInEvent = false;
        }

        /// <summary>
        /// Only Enter with editing on and pending changes asks the host what to do.
        /// </summary>
        private void PropList_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.mEnableEdit || !this.mEditModify || e.KeyCode != Keys.Return)
                return;

            this.mIsInEvent = true;
            DialogResult vbRes = DialogResult.No;
            this.OnQueryInfo(ref vbRes);
            // Yes saves and reloads, No keeps the pending edits, and any other answer reloads the
            // piece, dropping them.
            if (vbRes == DialogResult.Yes)
                this.UpdatePezzo(false, true);
            else if (vbRes != DialogResult.No)
                this.ReadPezzo(false);
            this.mIsInEvent = false;
        }


        /// <summary>
        /// Checks and follows up a change in pListLHS. Setting e.Cancel rejects the change and
        /// leaves the dirty flags untouched; any accepted change raises OnModified the first time,
        /// then marks dimensions and wrap as modified.
        /// </summary>
        private void PListLHS_Changed(object sender, ValueEventArgs e)
        {
            if (!this.mEnableEdit)
                return;

            Property pProp = (Property)sender;
            if (pProp == null)
                return;

            this.mIsInEvent = true;
            int nAux, n;

            // Switching the section mode swaps the visible rows: DIM_SIDE above NORMAL, Y and Z at
            // NORMAL.
            if (pProp.Id == (int)CTRL_PROPID.DIM_FACE)
            {
                nAux = CadType.CastToInt(e.NewValue, (int)CAD_PIECE_SECTIONDIM.NORMAL);
                ((PropertyItem)this.pListLHS.Properties[(int)CTRL_PROPID.DIM_SIDE]).Visible = (nAux > (int)CAD_PIECE_SECTIONDIM.NORMAL);
                ((PropertyItem)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMY]).Visible = (nAux == (int)CAD_PIECE_SECTIONDIM.NORMAL);
                ((PropertyItem)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_DIMZ]).Visible = (nAux == (int)CAD_PIECE_SECTIONDIM.NORMAL);
            }
            else if (pProp.Id == (int)CTRL_PROPID.PIECE_PASSR || pProp.Id == (int)CTRL_PROPID.PIECE_PASSW)
            {
                // For a macro, or a sub piece when sub editing is on, an access level below
                // MinLevelMacro is refused; the type is taken from the type row as it stands now.
                nAux = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_TYPE]).Value, (int)CAD_PIECE_TYPE.TPC_TYPE);
                n = CadType.CastToInt(e.NewValue, (int)CAD_PIECE_PWLEV.NOPWL);
                if ((nAux == (int)CAD_PIECE_TYPE.MAC_TYPE || (nAux == (int)CAD_PIECE_TYPE.TPS_TYPE && CommonSet.mEnEditSub > (int)CAD_ENABLED.OFF)) && n < CadPezzo.MinLevelMacro)
                {
                    e.Cancel = true;
                    this.mIsInEvent = false;
                    return;
                }

                // Raising the read level pulls the write level up with it. Example: read set to 3
                // while write is 1 sets write to 3. Lowering write below read is not blocked here;
                // UpdatePezzo raises it when saving.
                if (pProp.Id == (int)CTRL_PROPID.PIECE_PASSR)
                {
                    nAux = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSW]).Value, (int)CAD_PIECE_PWLEV.NOPWL);
                    if (nAux < n)
                        ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSW]).Value = (int)n;
                }
            }
            else if (pProp.Id == (int)CTRL_PROPID.PIECE_TYPE)
            {
                // Leaving the macro type with crypto checked is refused with a message; otherwise
                // the crypto rows are hidden. Choosing macro shows them again when a crypto mode
                // exists.
                nAux = CadType.CastToInt(e.NewValue, (int)CAD_PIECE_TYPE.TPC_TYPE);
                if (nAux != (int)CAD_PIECE_TYPE.MAC_TYPE && this.nUseCrypto > (int)CAD_CRYPTO.NONE)
                {
                    n = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO]).Value, (int)CAD_PIECE_PWLEV.NOPWL);
                    if (n > 0)
                    {
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.M_CRYPTO, false), CadUtil.W_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                        e.Cancel = true;
                        this.mIsInEvent = false;
                        return;
                    }
                    this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO].Visible = false;
                    this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC].Visible = false;
                }
                else if (nAux == (int)CAD_PIECE_TYPE.MAC_TYPE && this.nUseCrypto > (int)CAD_CRYPTO.NONE)
                {
                    this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_CRYPTO].Visible = true;
                    this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC].Visible = true;
                }

                // Choosing macro, or sub with sub editing on, sets both access levels to
                // MinLevelMacro, so the level check above then passes.
                if (nAux == (int)CAD_PIECE_TYPE.MAC_TYPE || (nAux == (int)CAD_PIECE_TYPE.TPS_TYPE && CommonSet.mEnEditSub > (int)CAD_ENABLED.OFF))
                {
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSR]).Value = (int)CadPezzo.MinLevelMacro;
                    ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_PASSW]).Value = (int)CadPezzo.MinLevelMacro;
                }
            }
            else if (pProp.Id == (int)CTRL_PROPID.PIECE_CRYPTO)
            {
                // Turning crypto on is allowed only for macros. When it is allowed, the crypto
                // level is clamped into NOPWL to MAXBIT; editing is switched off during that write
                // so its Changed event returns early.
                bool bOk = CadType.CastToBool(e.NewValue, false);
                n = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_TYPE]).Value, (int)CAD_PIECE_TYPE.TPC_TYPE);
                if (bOk && n != (int)CAD_PIECE_TYPE.MAC_TYPE)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.M_CRYPTO, false), CadUtil.W_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                    e.Cancel = true;
                    this.mIsInEvent = false;
                    return;
                }
                else if (bOk)
                {
                    this.mEnableEdit = false;
                    nAux = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).Value, (int)CAD_PIECE_PWLEV.NOPWL);
                    n = nAux;
                    nAux = CommonSet.TestRange(nAux, (int)CAD_PIECE_PWLEV.NOPWL, (int)CAD_CRYPTO.MAXBIT);
                    if (nAux != n)
                        ((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_LVC]).Value = (int)nAux;
                    this.mEnableEdit = true;
                }
            }
            else if (pProp.Id == (int)CTRL_PROPID.PIECE_LVC)
            {
                // An out-of-range crypto level is refused with a message giving the allowed upper
                // bound.
                nAux = CadType.CastToInt(e.NewValue, (int)CAD_PIECE_PWLEV.NOPWL);
                if (nAux < (int)CAD_PIECE_PWLEV.NOPWL || nAux > (int)CAD_CRYPTO.MAXBIT)
                {
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio((int)CAD_MESSAGE.M_RANGES, CadStr.STR_NULL, ((int)CAD_CRYPTO.MAXBIT).ToString()), CadUtil.W_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                    e.Cancel = true;
                    this.mIsInEvent = false;
                    return;
                }
            }

            // OnModified is raised only on the first change after a load or save.
            if (!this.mEditModify)
                this.OnChangeState((int)CTRL_STATE.OnModified);
            this.mEditModify = true;
            this.mModifyDim = true;
            this.mModifyWrap = true;
            this.mIsInEvent = false;
        }

        /// <summary>
        /// Checks the description with the DESCR rules on every change. When the text fails,
        /// TestValidString has returned a corrected string in sW, which replaces the text with the
        /// caret at the end, and a message names the field. Editing is switched off meanwhile, so
        /// that replacement does not run this handler again. The description is marked modified
        /// either way.
        /// </summary>
        private void TextDescr_TextChanged(object sender, EventArgs e)
        {
            if (!this.mEnableEdit)
                return;

            this.mEnableEdit = false;
            this.mIsInEvent = true;
            string sW = textDescr.Text;
            if (!CommonSet.TestValidString(ref sW, CAD_DATASTR.DESCR, false, true, true))
            {
                textDescr.Text = sW;
                textDescr.SelectionStart = textDescr.Text.Length;
                textDescr.SelectionLength = 0;
                CommonSet.MessageShow(this, this.labDescr.Text + CadUtil.W_SPACE + CommonSet.LeggiMessaggio((int)CAD_MESSAGE.STR_NOVALID, false), CadUtil.W_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
            }
            this.mEnableEdit = true;

            if (!this.mEditModify)
                this.OnChangeState((int)CTRL_STATE.OnModified);
            this.mEditModify = true;
            this.mModifyDescr = true;
            this.mIsInEvent = false;
        }

        /// <summary>
        /// Marks exe data modified and, in named area mode, can fill the mode and zero point from
        /// the chosen area. Editing is switched off on entry and back on near the end.
        /// </summary>
        private void PListEXE_Changed(object sender, ValueEventArgs e)
        {
            if (!this.mEnableEdit || !CommonSet.mEnSecExe)
                return;
            this.mEnableEdit = false;

            Property pProp = (Property)sender;
            if (pProp == null)
                return;

            this.mIsInEvent = true;
            
            // Picking a named area asks whether to load its defaults; on Yes, mode, X, Y and Z are
            // read from CommonSet.mCadTecno.LeggiArea for that index.
            if (this.bSelAreaTecno && pProp.Id == (int)CTRL_PROPID.EXE_AREA)
            {
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.M_DEFAREA, false), CadUtil.W_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
                {
                    int nAx = CadType.CastToInt(e.NewValue, 0);
                    // The unit comes from the unit row as it stands now, so area defaults follow
                    // an unsaved unit change; mUnit is overwritten with it.
                    mUnit = CadType.CastToInt(((CadEditBox)this.pListLHS.Properties[(int)CTRL_PROPID.PIECE_UNIT]).Value, (int)CAD_MEASURE_UNIT.MM);
                    string sMess = string.Empty;
                    int nLay = 0;
                    double x = 0, y = 0, z = 0;

                    CommonSet.mCadTecno.LeggiArea(mUnit, 0, nAx, ref sMess, ref nLay, ref x, ref y, ref z);
                    // The area's mode is used only when it is between 1 and mItemModoExe,
                    // otherwise 0.
                    if (CommonSet.mItemModoExe > 0)
                        ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_MODE]).Value = (int)(nLay > 0 && nLay <= CommonSet.mItemModoExe ? nLay : 0);
                    ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_X]).Value = (double)x;
                    ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Y]).Value = (double)y;
                    ((CadEditBox)this.pListEXE.Properties[(int)CTRL_PROPID.EXE_Z]).Value = (double)z;
                }
            }
            this.mEnableEdit = true;

            // The change is marked even when the area question was answered No; only the area
            // itself changes then.
            if (!this.mEditModify)
                this.OnChangeState((int)CTRL_STATE.OnModified);
            this.mEditModify = true;
            this.mModifyExe = true;
            this.mIsInEvent = false;
        }
        #endregion

        /// <summary>
        /// Marks code and attribute edits in pListProp. Setting the code to 0 on a piece whose
        /// InfoUnicode is set asks for confirmation, and No cancels the change without marking
        /// anything.
        /// </summary>
        private void PListProp_Changed(object sender, ValueEventArgs e)
        {
            if (!this.mEnableEdit)
                return;

            Property pProp = (Property)sender;
            if (pProp == null)
                return;

            // Editing is off while the confirmation shows, so a Changed event raised meanwhile
            // returns early.
            this.mEnableEdit = false;
            this.mIsInEvent = true;

            if (pProp.Id == (int)CTRL_PROPID.PROPS_CODE)
            {
                if (CadType.CastToInt(e.NewValue, (int)0) == (int)0 && CommonSet.mCadPiece.InfoUnicode)
                {
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)CAD_MESSAGE.M_UNIQUECODE, false), CadUtil.W_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, false) == DialogResult.No)
                        e.Cancel = true;
                }
            }

            // attributi
            this.mEnableEdit = true;
            if (!e.Cancel)
            {
                if (!this.mEditModify)
                    this.OnChangeState((int)CTRL_STATE.OnModified);
                this.mEditModify = true;
                this.mModifyProps = true;
            }
            this.mIsInEvent = false;
        }

        /// <summary>
        /// The path row's button copies the piece path to the clipboard; an empty path copies
        /// nothing.
        /// </summary>
        private void PListProp_Browse(object sender, BrowserEventArg e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece)
                return;

            string s = CadType.CastStFromObj(((CadEditBox)pListProp.Properties[(int)CTRL_PROPID.PROPS_PATH]).Value);
            if (string.IsNullOrEmpty(s))
                return;

            Clipboard.SetText(s);
        }

        /// <summary>
        /// The menu does not open without a real piece, while mbApprendiQuotaXY is set, or when
        /// editing is off and both sections are locked. Before opening it commits every list's
        /// pending edit, so mEditModify is current when the items are enabled.
        /// </summary>
        private void LocMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY)
            {
                e.Cancel = true;
                return;
            }

            if (!this.mEnableEdit && this.bSectorHook)
            {
                e.Cancel = true;
                return;
            }

            this.pListLHS.EndEdit();
            // The exe list is committed only when the section is on and is not locked.
            if (CommonSet.mEnSecExe && !bExeHook)
                this.pListEXE.EndEdit();
            this.pListProp.EndEdit();

            // idChange shows only when editing is off; idApply and idUndo show only while editing
            // and are enabled only when there is something to apply or undo.
            locMenu.Items["idChange"].Visible = (!this.mEnableEdit && !this.bSectorHook);
            locMenu.Items["idApply"].Visible = this.mEnableEdit;
            locMenu.Items["idApply"].Enabled = this.mEditModify;
            locMenu.Items["idUndo"].Visible = this.mEnableEdit;
            locMenu.Items["idUndo"].Enabled = this.mEditModify;
        }

        /// <summary>
        /// While editing, an open menu stops the info bar from auto-hiding; closing the menu lifts
        /// the block and allows auto-hide again.
        /// </summary>
        private void LocMenu_Closing(object sender, System.Windows.Forms.ToolStripDropDownClosingEventArgs e)
        {
            if (!this.mEnableEdit)
                return;
            CommonSet.m_barInfoBlocked = false;
            CommonSet.MyFormMain.barInfo.CanAutoHide = true;
        }

        /// <summary>
        /// Sets the block that LocMenu_Closing lifts; both do nothing while editing is off.
        /// </summary>
        private void LocMenu_Opened(object sender, EventArgs e)
        {
            if (!this.mEnableEdit)
                return;
            CommonSet.m_barInfoBlocked = true;
            CommonSet.MyFormMain.barInfo.CanAutoHide = false;
        }

        /// <summary>
        /// idChange asks the host to start editing, idApply commits the unlocked lists and saves
        /// with a reload, and idUndo reloads the piece, dropping pending edits. mIsInEvent stays
        /// set while the action runs, so IsBusy reports true.
        /// </summary>
        private void LocMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.mIsInEvent = true;
            switch (e.ClickedItem.Name)
            {
                case "idChange":
                    this.OnChangeInfo();
                    break;

                case "idApply":
                    // Apply does nothing when there is no pending change, matching the disabled
                    // item.
                    if (!this.mEditModify)
                        break;
                    if (!bDimsHook)
                        this.pListLHS.EndEdit();
                    if (!bExeHook)
                        this.pListEXE.EndEdit();
                    this.UpdatePezzo(false, true);
                    break;

                case "idUndo":
                    this.ReadPezzo(false);
                    break;
            }
            this.mIsInEvent = false;
        }
    }
}
