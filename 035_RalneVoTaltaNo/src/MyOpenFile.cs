/*
 * Shows a file-open form that wraps a CadOpenDialog control and a preview strip, and returns the
 * chosen path in selectedFileName with DialogResult.OK. The filter and directory properties and
 * the EnableSpec and EnableIndex values must be set before the form loads, because Load reads them
 * to configure the control and to decide whether the preview strip is needed. Each file-name or
 * filter change from the control runs ValidateFileNameChanged. That method clears the preview,
 * opens the file read-only through CommonSet.mAuxPiece, fills in its dimensions and description,
 * and sets bOkPrg. The Open button revalidates when the clicked path differs from the previewed
 * one, and it accepts the file only when bOkPrg is set.
 */
namespace RalneVo.TaltaNo {
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    using RalneVo.CadPiece.v2;

    public partial class MyOpenFile : System.Windows.Forms.Form {
        #region Fields (15) 

        /// <summary>
        /// These flags are set only by EnableSpec. m_bMacros lets files of type PIECE through the
        /// content check, m_bCrypto lets encrypted PIECE files through, m_bPass turns on the
        /// password-level gate, and m_bIso switches from piece checks to the ISO-file test.
        /// </summary>
        private bool m_bMacros;
        private bool m_bCrypto;
        private bool m_bPass;
        private bool m_bIso;
        /// <summary>
        /// These filter indexes are compared with FileDlgFilterIndex during validation; when the
        /// program and macro indexes are both 0, Load collapses the preview strip.
        /// </summary>
        private int m_IdxPrg;
        private int m_IdxMacro;
        private int m_IdxAll;
        /// <summary>
        /// Password level taken once at Load and compared with each file's read and write levels.
        /// </summary>
        private short actLevel;
        /// <summary>
        /// Set only in Load and never cleared; while true, validation accepts any existing file
        /// without opening it.
        /// </summary>
        private bool bNoPrg;
        /// <summary>
        /// Holds the path from the last validation, after shortcut resolution; Open compares the
        /// clicked path with it to decide whether to revalidate.
        /// </summary>
        private string m_sPreviewFileName = string.Empty;
        /// <summary>
        /// Holds the result of the last validation; Open refuses the file while this is false.
        /// </summary>
        private bool bOkPrg;
        /// <summary>
        /// Filled only by a successful Open, so it stays empty when the form closes through Cancel.
        /// </summary>
        internal string selectedFileName = string.Empty;

        private string ij = "tpv";
        private string ik = @"File programmabile PRINEFEN|*.tpv|Tutti i file programmabili|*.tpv;*.tp2;*.tp2|Tutti i file|*.*";
        private int il = 1;
        private string im = string.Empty;
        private string io = string.Empty;
        private bool ip;
        private System.ComponentModel.IContainer components;
        private Label lblDescr;
        private PictureBox picWr;
        private PictureBox picRd;
        private PictureBox picDim;
        private Label lblDims;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private SplitContainer splitMain;
        private RalneVo.CadDialogs.v2.CadOpenDialog cadOpenDlg;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// The right-to-left settings are applied before InitializeComponent creates the controls.
        /// </summary>
        public MyOpenFile() {
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();
            Load += MyOpenFile_Load;
            FormClosing += MyOpenFile_FormClosing;
            //
            HelpButtonClicked += MyOpenFile_HelpButtonClicked;
            //
            cadOpenDlg.EventFileNameChanged += CadOpenDlg_EventFileNameChanged;
            cadOpenDlg.EventFolderNameChanged += CadOpenDlg_EventFolderNameChanged;
            cadOpenDlg.EventFilterChanged += CadOpenDlg_EventFilterChanged;
            cadOpenDlg.ExceptionError += CadOpenDlg_ExceptionError;
            cadOpenDlg.ClickOpenButton += CadOpenDlg_ClickOpenButton;
            cadOpenDlg.ClickCancelButton += CadOpenDlg_ClickCancelButton;
            //
            cadOpenDlg.DefaultExt = "tpv";
            //
            DialogResult = DialogResult.Cancel;
        }

        #endregion Constructors 

        #region Properties (8) 

        /// <summary>
        /// Load copies this value into cadOpenDlg.DefaultExt, which replaces the tpv that the
        /// constructor set.
        /// </summary>
        public string FileDlgDefaultExt {
            get { return ij; }
            set { ij = value; }
        }

        public string FileDlgFilter {
            get { return ik; }
            set { ik = value; }
        }

        /// <summary>
        /// EventFilterChanged keeps this in step with the control, and validation reads it to
        /// decide which checks apply.
        /// </summary>
        public int FileDlgFilterIndex {
            get { return il; }
            set { il = value; }
        }

        public string FileDlgInitialDirectory {
            get { return im; }
            set { im = value; }
        }

        /// <summary>
        /// Load passes this value to cadOpenDlg.FileName, not to InitialDirectory, so it preselects
        /// a file name.
        /// </summary>
        public string FilenameDlgInitialDirectory {
            get { return io; }
            set { io = value; }
        }

        /// <summary>
        /// ConvArguments, ConvCustom, CheckPrev and CheckCopia return fixed values that nothing in
        /// this form changes.
        /// </summary>
        public string ConvArguments {
            get {
                return "";
            }
        }

        public bool ConvCustom {
            get {
                return false;
            }
        }

        public bool CheckPrev {
            get { return false; }
        }

        public bool CheckCopia {
            get { return false; }
        }

        /// <summary>
        /// Stored for the caller; nothing in this form reads it.
        /// </summary>
        public bool RecoverPiece {
            get { return ip; }
            set { ip = value; }
        }

        #endregion Properties 

        #region Methods (11) 

        /// <summary>
        /// Only stores the flags; they take effect at the next Load and at each validation.
        /// </summary>
        public void EnableSpec(bool mMacros, bool mCrypto, bool mPass, bool mIso, bool mCopia) {
            m_bMacros = mMacros;
            m_bCrypto = mCrypto;
            m_bPass = mPass;
            m_bIso = mIso;
        }

        /// <summary>
        /// Each index is compared with the current filter index; a value of 0 for both program and
        /// macro means there is no piece preview.
        /// </summary>
        public void EnableIndex(int mIdxPrg, int mIdxMacro, int mIdxAll) {
            m_IdxPrg = mIdxPrg;
            m_IdxMacro = mIdxMacro;
            m_IdxAll = mIdxAll;
        }

        private void MyOpenFile_Load(object sender, System.EventArgs e) {
            CommonSet.ApplyMessagesToForm(this, true, false);
            //
            cadOpenDlg.DefaultExt = FileDlgDefaultExt;
            cadOpenDlg.FilterItems = FileDlgFilter;
            cadOpenDlg.FilterIndex = FileDlgFilterIndex;
            //
            if (!String.IsNullOrEmpty(FileDlgInitialDirectory) && System.IO.Directory.Exists(FileDlgInitialDirectory)) {
                // When the configured directory is empty or does not exist, the product directory
                // from the CAD system is used instead.
                cadOpenDlg.InitialDirectory = FileDlgInitialDirectory;
            } else {
                cadOpenDlg.InitialDirectory = CommonSet.mCadSystem.GetDirProduct();
            }

            //
            cadOpenDlg.FileName = FilenameDlgInitialDirectory;
            cadOpenDlg.ShowHelpButton = false;
            cadOpenDlg.ShowPlaceToolBar = false;
            //
            cadOpenDlg.ToolBarCaptionToolTip = CommonSet.LeggiMessaggio(1281, true) + "; " +
                                                CommonSet.LeggiMessaggio(1282, true) + "; " +
                                                CommonSet.LeggiMessaggio(1283, true) + "; " +
                                                CommonSet.LeggiMessaggio(1284, true) + "; " +
                                                CommonSet.LeggiMessaggio(1285, true);
            // Message texts are joined with "; " into the same semicolon-separated form as the
            // designer default, which lists four view names to match these four message ids.
            cadOpenDlg.ViewMenuItemsCaption = CommonSet.LeggiMessaggio(1286, true) + "; " +
                                                CommonSet.LeggiMessaggio(1287, true) + "; " +
                                                CommonSet.LeggiMessaggio(1288, true) + "; " +
                                                CommonSet.LeggiMessaggio(1289, true);
            cadOpenDlg.FileNameLabel = CommonSet.LeggiMessaggio(1290, true);
            cadOpenDlg.FileTypeLabel = CommonSet.LeggiMessaggio(1291, true);
            //
            cadOpenDlg.OkCaption = CommonSet.LeggiMessaggio(300, true);
            cadOpenDlg.CancelCaption = CommonSet.LeggiMessaggio(301, true);
            cadOpenDlg.EnableOkBtn = true;

            /* Trace events occurring in the FileSystemDialog class. */
            cadOpenDlg.IsTrace = CommonSet.mDebugTrace;
            cadOpenDlg.TraceCategory = "FileDlg";

            //
            actLevel = CommonSet.CurrentPasswordLevel;
            //
            CommonSet.ApplySuperTooltip(this, superTooltip1);
            //
            if (!m_bIso && m_IdxPrg == 0 && m_IdxMacro == 0) {
                // With ISO mode off and no program or macro filter, no piece check can run, so
                // validation will accept any existing file.
                bNoPrg = true;
            }
            if (bNoPrg || (m_IdxPrg == 0 && m_IdxMacro == 0)) {
                // The preview strip is collapsed whenever both indexes are 0, including in ISO
                // mode where bNoPrg stays false.
                splitMain.Panel2Collapsed = true;
            }

            this.Refresh();
        }

        private void MyOpenFile_FormClosing(object sender, FormClosingEventArgs e) {
            // The tooltip is not registered in components, so it is disposed here rather than by
            // Dispose.
            superTooltip1.Dispose();
        }

        /// <summary>
        /// The form Tag holds the help topic id. Help opens only when the help file exists and the
        /// Tag is non-empty, and errors from ShowHelp are swallowed. Setting Cancel stops Windows
        /// Forms from entering its default question-mark help mode.
        /// </summary>
        private void MyOpenFile_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) {
            // Apri help in corrispondenza della form   
            if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !String.IsNullOrEmpty(this.Tag.ToString())) {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + "; Topic=" + this.Tag.ToString(), "FileDlg");
                try {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                } catch { }
            }
            //
            e.Cancel = true;
        }

        //per la gestione dell'autochek è stato utilizzato l'evento FileNameChanged


		/// <summary>
		/// Gestisce l'evento FileNameChanged perchè abbia effetto solo se extln incluse nel filtro type corrente
		/// le imaginette relative e mettere Notok se non rispetta i requisiti livelli, modo, formato protetto, ecc
		/// </summary>
		/// <param name="path"></param>
		private bool ValidateFileNameChanged(string path, bool bOnlyValidate) {
            // Returns false only for an empty path or a missing file. Any existing file returns
            // true even when bOkPrg ends up false, so callers must also check bOkPrg.
            // bOnlyValidate only decides whether a missing file is reported to the user.
            string selectedPath = path;
            //
            m_sPreviewFileName = selectedPath;
            // The state is reset and the preview cleared first, so a rejected file leaves no stale
            // preview and the OK button stays disabled.
            bOkPrg = false;
            PulisciPreview();
            if (String.IsNullOrEmpty(selectedPath)) {
				return false;
			}

			// A shortcut is replaced by its target before the existence check, and the preview
			// name is updated to that target.
			RalneVo.CadDialogs.v2.CadOpenDialog.ResolveShortCut(ref selectedPath);
            m_sPreviewFileName = selectedPath;
            //
            if (!System.IO.File.Exists(selectedPath)) {
                if (bOnlyValidate) {
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(121, selectedPath, ""), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }
                return false;
            }

            //
            if (bNoPrg) {
                // The file is accepted without being opened, so no dimensions or description are
                // shown.
                bOkPrg = true;
                cadOpenDlg.EnableOkBtn = true;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				return true;
            }


            //
            short nType = 0;
            double[] pDims = new double[3];
            short nMethodToDraw = CommonSet.mDecMM;
            bool bPrg = false;
            //
            int nFilterIndex = FileDlgFilterIndex;
            //
            Cursor.Current = Cursors.WaitCursor;
            // Piece checks run only when the current filter is one of the three configured indexes
            // and ISO mode is off. Example: with indexes 1, 2 and 3, filter 2 sets bPrg to true,
            // while filter 4 leaves both bPrg and bOkPrg false.
            if (nFilterIndex == m_IdxPrg || nFilterIndex == m_IdxMacro || nFilterIndex == m_IdxAll) {
                if (m_bIso == false) {
                    bPrg = true;
                }
            }
            // In ISO mode only the all-files filter can accept a file, and only when the file is
            // recognised as ISO; the preview stays empty in that case.
            if (nFilterIndex == m_IdxAll && (m_bIso == true && CommonSet.mAuxPiece.FileTypeISO(selectedPath) == true)) {
                bOkPrg = true; //Piece o Iso
            }
            if (bPrg) {
                //
                CommonSet.mAuxPiece.PieceLevel = actLevel; //default
                //
                if (CommonSet.mAuxPiece.FileOpen(selectedPath, "Sola_lettura") == 0) {
                    // If FileOpen returns a non-zero result, this block is skipped, so bOkPrg
                    // stays false and the preview stays empty.
                    CAD_PIECETYPE tType = CommonSet.mAuxPiece.PieceType;
                    CommonSet.mAuxPiece.GetDims(ref nType, ref pDims[0], ref pDims[1], ref pDims[2]);
                    //
                    short nLevR = CommonSet.mAuxPiece.PiecePassR;
                    short nLevW = CommonSet.mAuxPiece.PiecePassW;
                    // The write level is raised to at least the read level. Example: read 3 and
                    // write 1 gives write 3, so at current level 2 both lock icons show.
                    if (nLevW < nLevR) {
                        nLevW = nLevR;
                    }
                    short nSubType = 0;
                    //0=NONE 1=CUSTOM 2=PRINEFEN
                    short nCrypted = CommonSet.mAuxPiece.PieceCrypted(ref nSubType);
                    //
                    if (m_bMacros == true || tType != CAD_PIECETYPE.PIECE) {
                        // Encrypted files (nCrypted > 0) pass only when they are programming
                        // pieces and m_bCrypto is set; after that, type 2 needs the PRINEFEN
                        // account and type 1 needs the PRINEFEN or a custom account. If any check
                        // fails, bOkPrg stays false and Open shows the warning.
                        if (nCrypted <= 0 || (tType == CAD_PIECETYPE.PIECE && m_bCrypto == true)) {
                            if (nCrypted != 2 || CommonSet.IsAccountPrinefen(false)) {
                                if (nCrypted != 1 || (CommonSet.IsAccountPrinefen(false) || CommonSet.IsAccountCustom(true, true))) {
                                    //
                                    if (m_bPass && CommonSet.mEnEditSub > 0 && tType == CAD_PIECETYPE.SUB_PIECE) {
                                        //E' consentito forzare TYPEPRGW match e file Pattern, usare minimo livello
                                        nLevR = nLevW = (short)CadPezzo.MinLevelMacro;
                                    }
                                    // An nType of 0 selects millimetres and any other value
                                    // selects inches, both for the number format and for the unit
                                    // suffix.
                                    nMethodToDraw = (nType == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);
                                    lblDims.Text = CommonSet.MessDimLarg + CommonSet.FormattaQuota(pDims[0], nMethodToDraw, false) + ";" +
                                                    CommonSet.FormattaQuota(pDims[1], nMethodToDraw, false) + ";" +
                                                    CommonSet.FormattaQuota(pDims[2], nMethodToDraw, false) + (nType == 0 ? "mm" : "inch");
                                    lblDescr.Text = CommonSet.mAuxPiece.PieceDescr;
                                    // With m_bPass off the level gate is skipped, yet the lock
                                    // icons below still show. Example: current level 2, read 1 and
                                    // write 4 give bOkPrg true and only the write icon.
                                    if (nLevR <= actLevel || m_bPass == false) {
                                        bOkPrg = true;
                                    }
                                    //
                                    if (nLevR > actLevel) {
                                        picRd.Visible = true;
                                    }
                                    if (nLevW > actLevel) {
                                        picWr.Visible = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // OK is re-enabled for every existing file, accepted or not; Open then reports any
            // refusal.
            cadOpenDlg.EnableOkBtn = true;
            CommonSet.mAuxPiece.FileClose();
            //
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			return true;
		}

        private void PulisciPreview() {
            // Disabled here and re-enabled only once a validation finds an existing file.
            cadOpenDlg.EnableOkBtn = false;
            lblDims.Text = "";
            lblDescr.Text = "";
            picRd.Visible = false;
            picWr.Visible = false;
        }

        private void CadOpenDlg_ClickOpenButton(string path) {
            // Revalidates, with warnings, when the path is empty or differs from the previewed one
            // ignoring case; an empty path returns at once because validation fails.
            if (string.IsNullOrEmpty(path) || string.Compare(m_sPreviewFileName, path, true) != 0) {
                if (!ValidateFileNameChanged(path, true)) {
                    return;
                }
            }
            //
            if (!bOkPrg) {
                // Shows message 115 when the read-lock icon is visible and message 107 otherwise.
                CommonSet.MessageShow(this, path + "; " + CommonSet.LeggiMessaggio(picRd.Visible ? 115 : 107, false), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                return;
            }
            //
            this.selectedFileName =m_sPreviewFileName;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CadOpenDlg_ClickCancelButton(object sender, EventArgs e) {
            // DialogResult stays at the Cancel set in the constructor, because only Open sets OK.
            Close();
        }

        /// <summary>
        /// Fires when the FileSystemDialog object throws an exception. 
        /// To recover form the exception and take appropriate actions,
        /// implement the ExceptionError event handler.
        /// </summary>
        /// <param name="e"></param>
        private void CadOpenDlg_ExceptionError(System.Exception e) {
            if (e == null) {
                return;
            }

            // Argument, not-supported and path-too-long errors map to message 113 and anything
            // else maps to 1446; the exception text is appended to the message.
            int message;
            if (e is System.ArgumentNullException) {
                message = 113; /*The specified parameter is invalid.*/
            } else if (e is System.ArgumentException || e is System.NotSupportedException) {
                message = 113; /*The specified parameter is invalid.*/
            } else if (e is System.IO.PathTooLongException) {
                message = 113; /*The specified parameter is invalid.*/
            } else {
                message = 1446; /*Esecuzione Fallita, Premere ?cancel? per continuare.*/
            }

            //
            if (message > 0) {
                CommonSet.MessageShow(this,
                    CommonSet.LeggiMessaggio(message, false) + "\nError Message:" + e.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
        }

        /// <summary>
        /// Fires when FilePath property value has changed, either programmatically or by user interaction.
        /// </summary>
        /// <remarks>
        /// Quando si cambia il nome del file effettua i controlli e rivaluta il generale,
        /// </remarks>
        /// <param name="path"></param>
        private void CadOpenDlg_EventFileNameChanged(string path) {
            // Warnings are suppressed here; only Open reports a missing file.
            ValidateFileNameChanged(path, false);
        }

        /// <summary>
        /// Fires when a navigation event has occurred and the directory has successfully changed. 
        /// This is an opportunity to update the ToolBar history buttons and layout.
        /// </summary>
        /// <param name="path"></param>
        private void CadOpenDlg_EventFolderNameChanged(string path) {
            // Clearing the preview name forces Open to revalidate any path chosen after a folder
            // change.
            PulisciPreview();
            m_sPreviewFileName = string.Empty;
        }

        /// <summary>
        /// Fires when FilterIndex property value has changed value, either programmatically or by user interaction.
        /// </summary>
        private void CadOpenDlg_EventFilterChanged(int index) {
            // The index is stored before revalidating because validation reads FileDlgFilterIndex
            // to choose its checks.
            FileDlgFilterIndex = index;
            ValidateFileNameChanged(m_sPreviewFileName, false);
        }

        #endregion Methods 

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyOpenFile));
            this.lblDescr = new System.Windows.Forms.Label();
            this.picWr = new System.Windows.Forms.PictureBox();
            this.picRd = new System.Windows.Forms.PictureBox();
            this.picDim = new System.Windows.Forms.PictureBox();
            this.lblDims = new System.Windows.Forms.Label();
            this.superTooltip1 = new global::DevComponents.DotNetBar.SuperTooltip();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.cadOpenDlg = new RalneVo.CadDialogs.v2.CadOpenDialog();
            ((System.ComponentModel.ISupportInitialize)(this.picWr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDim)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescr
            // 
            this.lblDescr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescr.Enabled = false;
            this.lblDescr.Location = new System.Drawing.Point(30, 2);
            this.lblDescr.Name = "lblDescr";
            this.lblDescr.Size = new System.Drawing.Size(480, 48);
            this.lblDescr.TabIndex = 0;
            // 
            // picWr
            // 
            this.picWr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picWr.Image = ((System.Drawing.Image)(resources.GetObject("picWr.Image")));
            this.picWr.Location = new System.Drawing.Point(2, 28);
            this.picWr.Name = "picWr";
            this.picWr.Size = new System.Drawing.Size(22, 22);
            this.picWr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picWr.TabIndex = 26;
            this.picWr.TabStop = false;
            this.picWr.Tag = "5315";
            this.picWr.Visible = false;
            // 
            // picRd
            // 
            this.picRd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picRd.Image = ((System.Drawing.Image)(resources.GetObject("picRd.Image")));
            this.picRd.Location = new System.Drawing.Point(2, 2);
            this.picRd.Name = "picRd";
            this.picRd.Size = new System.Drawing.Size(22, 22);
            this.picRd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picRd.TabIndex = 25;
            this.picRd.TabStop = false;
            this.picRd.Tag = "5314";
            this.picRd.Visible = false;
            // 
            // picDim
            // 
            this.picDim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDim.Image = ((System.Drawing.Image)(resources.GetObject("picDim.Image")));
            this.picDim.Location = new System.Drawing.Point(2, 56);
            this.picDim.Name = "picDim";
            this.picDim.Size = new System.Drawing.Size(22, 22);
            this.picDim.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picDim.TabIndex = 29;
            this.picDim.TabStop = false;
            this.picDim.Tag = "5307";
            // 
            // lblDims
            // 
            this.lblDims.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDims.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDims.Enabled = false;
            this.lblDims.Location = new System.Drawing.Point(30, 58);
            this.lblDims.Name = "lblDims";
            this.lblDims.Size = new System.Drawing.Size(480, 21);
            this.lblDims.TabIndex = 1;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // splitMain
            // 
            this.splitMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(1);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.cadOpenDlg);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lblDescr);
            this.splitMain.Panel2.Controls.Add(this.lblDims);
            this.splitMain.Panel2.Controls.Add(this.picWr);
            this.splitMain.Panel2.Controls.Add(this.picDim);
            this.splitMain.Panel2.Controls.Add(this.picRd);
            this.splitMain.Size = new System.Drawing.Size(515, 490);
            this.splitMain.SplitterDistance = 399;
            this.splitMain.TabIndex = 0;
            // 
            // cadOpenDlg
            // 
            this.cadOpenDlg.AutoSize = true;
            this.cadOpenDlg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cadOpenDlg.Location = new System.Drawing.Point(0, 0);
            this.cadOpenDlg.MinimumSize = new System.Drawing.Size(274, 215);
            this.cadOpenDlg.Name = "cadOpenDlg";
            this.cadOpenDlg.Size = new System.Drawing.Size(513, 397);
            this.cadOpenDlg.TabIndex = 0;
            this.cadOpenDlg.TraceCategory = null;
            this.cadOpenDlg.ViewMenuItemsCaption = "Elenco file;Anteprime;Particolari;Dettagli";
            this.cadOpenDlg.ViewMode = RalneVo.CadDialogs.v2.ShellViewStyle.Details;
            // 
            // MyOpenFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 490);
            this.Controls.Add(this.splitMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 450);
            this.Name = "MyOpenFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "34471";
            this.Text = "File";
            ((System.ComponentModel.ISupportInitialize)(this.picWr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDim)).EndInit();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
