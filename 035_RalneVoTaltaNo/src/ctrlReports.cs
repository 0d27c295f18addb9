/*
 * Shows a piece's errors and warnings in a read-only grid and lets the user jump to the reported
 * place, open help for an error, or recompute. ListErrors clears the grid through ClosePezzo,
 * picks a source by AttivaPiece (main piece, auxiliary piece, or the optimizer errors held by
 * CommonSet), filters entries by the active info tab, drops duplicates and fills at most 100 rows.
 * Side, function and line values are stored in cell Tags, and BtnGo_Click reads them back to raise
 * PreActualLine and then ActualLine, so the Tag formats written and read must stay in step.
 * Initialize translates the headers and resets state, and UpdateBars sets the command bar to match
 * each fill.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using RalneVo.CadLabel;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo {
    public partial class ctrlReports : UserControl {

        /// <summary>
        /// Raised before any navigation or compute. Every handler gets the same bCancel by
        /// reference, and any one of them can set it to true to stop the action that follows.
        /// </summary>
        public delegate void PreActualLineDelegate(short nSide,bool bForceClose,ref bool bCancel);
        public event PreActualLineDelegate PreActualLine;
        private void OnPreActualLine(short nSide,bool bForceClose,ref bool bCancel) {
            if(PreActualLine != null) PreActualLine(nSide,bForceClose,ref bCancel);
        }

        /// <summary>
        /// nSide is the raw side index taken from the row, or -1 for an error with no side. nProg
        /// is the line number, and stProg carries the row's text reference only when nSide is -1.
        /// </summary>
        public delegate void ActualLineDelegate(short nSide, CAD_PIECEFUNZ nFunz, int nProg, string stProg);

        public event ActualLineDelegate ActualLine;
        private void OnActualLine(short nSide, CAD_PIECEFUNZ nFunz, int nProg, string stProg) {
            if(ActualLine != null) ActualLine(nSide,nFunz,nProg,stProg);
        }

        /// <summary>
        /// Raised by the compute button. The grid is rebuilt right after the handlers return, so
        /// they must have refreshed the piece's errors by then.
        /// </summary>
        public delegate void ComputeDelegate();
        public event ComputeDelegate Compute;
        private void OnCompute() {
            if(Compute != null) Compute();
        }

        //================================================== Properties

        [System.ComponentModel.Browsable(false)]
        internal short AttivaPiece {
          // 0 picks the main piece, 1 the auxiliary piece and 2 the optimizer error list. Any
          // other value is clamped into that range.
          get { return mActualPiece; }
          // For example, 5 becomes 2, -3 becomes 0 and 1 stays 1.
          set { mActualPiece = (short)((value>0) ? ((value==1) ? 1 : 2) : 0); }
        } short mActualPiece = 0;
              
        [System.ComponentModel.Browsable(false)]
        internal bool BarVisible {
          // The getter is private and only the click handlers and UpdateBars read it. Setting the
          // property also shows or hides the bar at once.
          private get { return mBarVisible; }
          set { mBarVisible = value; barCommand.Visible = mBarVisible; }
        } bool mBarVisible = true;
        
        [System.ComponentModel.Browsable(false)]
        internal bool TooErrors {
          // Set when a piece has more than 100 distinct errors and the list was cut off. It is
          // only read back to show btnNok.
          get { return mTooErrors; }
          private set { mTooErrors = value; }
        } private bool mTooErrors = false;
        
        [System.ComponentModel.Browsable(false)]
        internal bool IsErrors {
          // True once at least one shown entry has a warning level of zero or less.
          get { return mIsErrors; }
          private set { mIsErrors = value; }
        } private bool mIsErrors = false;

        [System.ComponentModel.Browsable(false)]
        internal bool IsWarnings {
          // True when any entry at warning level 1 or at a higher warning level was counted in the
          // last fill.
          get { return (mItemsWarning + mItemsWarErr) > 0; }
        }
        /// <summary>
        /// Counts entries with bWarning equal to 1.
        /// </summary>
        int mItemsWarning;
        /// <summary>
        /// Counts entries with bWarning above 1, which also get the E_WNO icon instead of E_WAR.
        /// </summary>
        int mItemsWarErr;

        //================================================== 
        public ctrlReports()
        {
            // The handlers below can only be attached after InitializeComponent, because the
            // buttons and grid are created there.
            InitializeComponent();
            mBarVisible = true;

            // The buttons have no text in the designer, so Initialize takes their captions and
            // tooltips from the message table.
            btnHelp.Click += new EventHandler(BtnHelp_Click);
            btnGo.Click += new EventHandler(BtnGo_Click);
            btnCompute.Click += new EventHandler(BtnCompute_Click);
            btnNok.Click += new EventHandler(BtnNok_Click);

            dataReport.CellDoubleClick += new DataGridViewCellEventHandler(DataReport_CellDoubleClick);
            // The CellPainting handler draws icons over the blank side-column headers.
            dataReport.CellPainting += new DataGridViewCellPaintingEventHandler(DataReport_CellPainting);
        }

        //======================================================
        internal void Initialize() {

           // Takes the right-to-left setting from the shared CommonSet settings, and the control
           // is kept out of the tab order.
           this.RightToLeft = CommonSet.mRightToLeft;
           this.TabStop = false;

            // Design-time header texts are message keys that get translated here. Headers equal to
            // "E" are blanked instead, because their header is drawn as an icon by CellPainting.
            for(int n=0;n<dataReport.ColumnCount;++n) {
                dataReport.Columns[n].HeaderText = (dataReport.Columns[n].HeaderText == "E") 
                    ? "" : CommonSet.LeggiMessaggio(dataReport.Columns[n].HeaderText,false);
                if(!String.IsNullOrEmpty(dataReport.Columns[n].ToolTipText)) {
                   dataReport.Columns[n].ToolTipText = CommonSet.LeggiMessaggio(dataReport.Columns[n].ToolTipText,false);
                }
            }
            // The slave-side column gets its own tooltip and stays hidden until a fill finds an
            // entry with a distinct slave side.
            dataReport.Columns["E_SIDE_S"].ToolTipText = 
                CommonSet.ReplaceMultMessaggio(873,"1326","");

            dataReport.Columns["E_SIDE_S"].Visible = false;

            for(int n=0;n<barCommand.Items.Count;++n) {
                // The text and tooltip of each bar item are translated the same way as the column
                // headers.
                barCommand.Items[n].Text = CommonSet.LeggiMessaggio(barCommand.Items[n].Text,true);
                barCommand.Items[n].Tooltip = CommonSet.LeggiMessaggio(barCommand.Items[n].Tooltip,true);
            }
            // Leaves the grid empty and the counters reset before the first fill.
            ClosePezzo();
        }

        //======================================================
        internal void ClosePezzo() {
            // Clears every row and every flag and counter that ListErrors accumulates, so each
            // fill starts from zero.
            dataReport.RowCount = 0;
            dataReport.Columns["E_SIDE_S"].Visible = false;
            TooErrors = false;
            IsErrors = false;
            mItemsWarning = 0;
            mItemsWarErr = 0;
            // Refreshes button states to match the now-empty grid.
            UpdateBars();
        }

        //======================================================
        ///////////////////
        // DRAWING
        //
        //======================================================
        void DataReport_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {

            // In the designer the image list may not be usable, so the default painting is kept.
            if(DesignMode) return;

            // Only header cells (RowIndex -1) of real columns are custom drawn, and data cells
            // paint their image values normally.
            if(e.ColumnIndex < 0  || e.RowIndex >= 0) return;

            string stBitmp = string.Empty;
            if(dataReport.Columns[e.ColumnIndex].Name == "E_SIDE") {
                stBitmp = "H_SIDE";
            }
            else if(dataReport.Columns[e.ColumnIndex].Name == "E_SIDE_S") {
                stBitmp = "NO_ERR";
            }
            else return;

            // Centers the icon in the header cell. For a 20-pixel cell and a 16-pixel image the
            // offset is 2. When the image is wider than the cell, the icon is pinned to the left
            // edge instead of drawing outside it.
            int x = (int)((e.CellBounds.Width - imageList1.ImageSize.Width) * 0.5F);
            x = (x > 0) ? e.CellBounds.Left + x : e.CellBounds.Left;
            int y = (int)((e.CellBounds.Height - imageList1.ImageSize.Height) * 0.5F);
            y = (y > 0) ? e.CellBounds.Top + y : e.CellBounds.Top;
            e.Graphics.DrawImage(imageList1.Images[stBitmp], new Point(x,y));
            // Stops the grid from painting the default header over the icon.
            e.Handled = true;
        }


        //======================================================
        internal void ListErrors(bool bTestErrors = false) {

            // Each call starts from an empty grid and zeroed counters, so errors are never merged
            // with a previous fill.
            ClosePezzo();

            CadPezzo mmPiece = null;
            // AttivaPiece 2 leaves mmPiece null, which sends every later step down the optimizer
            // branch. Modes 0 and 1 return early when their piece is missing or holds no piece.
            if(AttivaPiece != 2) {
              mmPiece = (AttivaPiece == 0) ? CommonSet.mCadPiece : CommonSet.mAuxPiece;
              if(mmPiece == null || !mmPiece.IsPiece) return;
            }

            // The report is left empty while the XY quota capture mode is on.
            if(CommonSet.mbApprendiQuotaXY) return;

            //===== RISETTA CONTROLLI
            bool bfz_VarO = AttivaPiece == 2;
              // All function filters start true in optimizer mode and false otherwise, and the
              // checks below then switch some of them on.
              bool bfz_VarV = bfz_VarO;
              bool bfz_VarR = bfz_VarO;
              bool bfz_Modify = bfz_VarO;
              bool bfz_CstInfo = bfz_VarO;
              bool bfz_GeoCq = bfz_VarO;
              bool bfz_Specif = bfz_VarO;
              bool bfz_OptiSag = bfz_VarO;
              bool bfz_LinkOpti = bfz_VarO;
              bool bfz_Side = bfz_VarO;

              // When the current face has a side, only the side flag is set, and the other
              // function filters stay as they were initialized. Otherwise only the filter for the
              // open info tab is turned on, and any unknown tab turns all of them on.
              if(AttivaPiece != 2) {
                if(!CommonSet.IsFaceNoSIDE) {
                  // e' Cst oppure e' un disegno CAD in fase di modifica
                  bfz_Side = true;
                }
                else {
                  // Each tab enables just its own flag.
                  if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_VARO)
                    bfz_VarO =  true;
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_VARV)
                    bfz_VarV =  true;
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_VARR)
                    bfz_VarR =  true;
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_SPEC)
                    bfz_Specif =  true;
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_INFO)
                    bfz_CstInfo =  true;
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL)
                    bfz_Modify =  true;
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO) {
                    bfz_GeoCq =  true;
                    // On the geometry tab the errors are read from the auxiliary piece, whatever
                    // AttivaPiece selected.
                    mmPiece = CommonSet.mAuxPiece;  //Il Generatore Quota/Cerchio scrive qui gli errori
                  }
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_OPTI)
                    bfz_OptiSag =  true;
                  else if(CommonSet.mainInfoPage == BARINFO_TAB.TAB_LINK)
                    bfz_LinkOpti =  true;
                  else
                    bfz_LinkOpti = bfz_OptiSag = bfz_CstInfo = bfz_Specif = bfz_Side = bfz_GeoCq = bfz_Modify = bfz_VarR = bfz_VarV = bfz_VarO = true;
                }
              }
            //===== COMMON
            CommonSet.LeggiMessaggio(812,false);
            // nSide and nSideSlave hold the side numbers used for the tooltips. bErrorSlave
            // records whether any row shows a slave side, which decides the visibility of E_SIDE_S
            // at the end.
            short nError = 0, nSide = -1, nSideSlave;
            PieceOneError mpErr = new PieceOneError();
            bool bErrorSlave = false;

            // COMUNE
            int errCount = (mmPiece == null) 
                    ? 100 : mmPiece.ErrorCount();
            // In optimizer mode 100 is only an upper bound on how many entries to try, because the
            // loop stops at the first index that GetOptimizeError reports as empty.
            short nPezzoError = (short)errCount;
            // The grid is sized to at most 100 rows before filling; line 385 later trims it to the
            // rows actually written. Test mode on a piece writes no rows and leaves the grid empty.
            if(!bTestErrors || mmPiece == null)
            dataReport.RowCount = (nPezzoError <= 100) ? nPezzoError : 100;             

            // nOnlyOne is the index of the next grid row to write, and so also the count of
            // distinct rows written so far.
            short nOnlyOne = 0;
            for(short n = 0;n < nPezzoError; ++n) {

                string stEsit = string.Empty;
                string stPair = string.Empty;
                if(mmPiece == null) {
                    // A return value of 0 from GetOptimizeError means there are no more optimizer
                    // errors.
                    if(CommonSet.GetOptimizeError(n,ref mpErr,ref stEsit) == 0) break;
                    
                    // The duplicate key is number;side;aux text;result, stored in the Tag of the
                    // "E" cell. For example, error 5 on side 2 with aux text "A" and result "R"
                    // gives "5;2;A;R".
                    stPair = mpErr.numError+";" + mpErr.nSide
                                          +";" + mpErr.stAux
                                          +";" + stEsit;
                    // Compares the key with every row already written. A match zeroes numError so
                    // the entry is skipped, and an entry whose number is already 0 is also
                    // skipped.
                    for(short q = 0; q < nOnlyOne && mpErr.numError != 0; ++q) {
                        if(String.Compare(dataReport["E",q].Tag.ToString(),stPair) == 0) mpErr.numError = 0;
                    }
                    if(mpErr.numError == 0) continue;

                    // Negative error numbers are shown as "_". The help button then reads "_" as 0
                    // and opens nothing.
                    dataReport["E_NERR",nOnlyOne].Value = (mpErr.numError > 0) ? mpErr.numError.ToString() : "_";
                    dataReport["E",nOnlyOne].Value = imageList1.Images[(mpErr.bWarning == 0) ? "E_ERR" : "E_WAR"];
                    dataReport["E",nOnlyOne].Tag = stPair;
                    dataReport["E_MSG",nOnlyOne].Value = mpErr.stMsgErr;
                    // A side of -1 means the error has no side. The generic icon and an empty Tag
                    // make BtnGo_Click fall back to -1.
                    if(mpErr.nSide == -1) {
                        dataReport["E_SIDE",nOnlyOne].Value = imageList1.Images["S_ERR"];
                        dataReport["E_SIDE",nOnlyOne].Tag = "";
                        dataReport["E_SIDE",nOnlyOne].ToolTipText = "";
                        dataReport["E_SIDE_S",nOnlyOne].Value = imageList1.Images["S_ERR"];
                        dataReport["E_SIDE_S",nOnlyOne].Tag = "";
                        dataReport["E_SIDE_S",nOnlyOne].ToolTipText = "";
                    }
                    else {
                        nSide = mpErr.nSide;
                        // Sides up to 6 map to the icon keys "S_ERR1" to "S_ERR6", and any higher
                        // side uses "SPEC_ERR".
                        dataReport["E_SIDE",nOnlyOne].Value = imageList1.Images[(mpErr.nSide <= 6) ? "S_ERR"+mpErr.nSide.ToString() : "SPEC_ERR"];
                        dataReport["E_SIDE",nOnlyOne].Tag = mpErr.nSide.ToString();
                        dataReport["E_SIDE",nOnlyOne].ToolTipText = nSide.ToString();
                        nSideSlave = mpErr.nSideSlave;
                        // The slave icon is shown only when a slave side exists and differs from
                        // the master side. Any such row later makes the E_SIDE_S column visible.
                        if(mpErr.nSideSlave > -1 && mpErr.nSideSlave != mpErr.nSide) {
                            dataReport["E_SIDE_S",nOnlyOne].Value = imageList1.Images[(mpErr.nSideSlave <= 6) 
                                            ? "S_ERR"+mpErr.nSideSlave.ToString() : "SPEC_ERR"];
                            dataReport["E_SIDE_S",nOnlyOne].Tag = mpErr.nSideSlave.ToString();
                            dataReport["E_SIDE_S",nOnlyOne].ToolTipText = nSideSlave.ToString();
                            bErrorSlave = true;
                        }
                        else {
                            dataReport["E_SIDE_S",nOnlyOne].Value = imageList1.Images["S_ERR"];
                            dataReport["E_SIDE_S",nOnlyOne].Tag = "";
                            dataReport["E_SIDE_S",nOnlyOne].ToolTipText = "";
                        }
                    }
                    // The aux text is both shown and stored in the Tag. The navigation code then
                    // passes it as text because the side is -1.
                    dataReport["E_MANGIA",nOnlyOne].Value = mpErr.stAux;
                    dataReport["E_MANGIA",nOnlyOne].Tag = mpErr.stAux;
                    dataReport["E_ESITO",nOnlyOne].Value = stEsit;
                    ++nOnlyOne;
                }
                else {
                    // ErrorRead fills mpErr and returns the error number, which becomes the first
                    // field of the duplicate key and the source of the help topic.
                    nError = mmPiece.ErrorRead(n,ref mpErr);
                    // Skips an entry whose function filter is off, and any sided entry when side
                    // errors are not enabled. Entries with other function values pass when they
                    // have no side.
                    if(mpErr.nFnz == CAD_PIECEFUNZ.enFunzVarO && !bfz_VarO ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzVarV && !bfz_VarV ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzVarR && !bfz_VarR ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzCstSpec && !bfz_Specif ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzCstInfo && !bfz_CstInfo ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzCstOpti && !bfz_LinkOpti ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzGeo && !bfz_OptiSag ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzModel && !bfz_Modify ||
                        mpErr.nFnz == CAD_PIECEFUNZ.enFunzSide && !bfz_GeoCq ||
                        (mpErr.nSide != -1 && !bfz_Side) ) continue;

                    // In test mode no rows are written, so there is no duplicate check and no cap.
                    if(!bTestErrors) {
                      // The piece key is number;side;aux;function code;aux text. For example,
                      // error 12 on side 3, aux 40, function 2, text "" gives "12;3;40;2;".
                      stPair = nError.ToString()+";" + mpErr.nSide
                                            +";" + mpErr.nAux
                                            +";" + (int)mpErr.nFnz
                                            +";" + mpErr.stAux;
                      for(short q = 0; q < nOnlyOne && nError != 0; ++q) {
                          if(String.Compare(dataReport["E",q].Tag.ToString(),stPair) == 0) nError = 0;
                      }
                      if(nError == 0) continue;
                      // The duplicate check runs before the cap, so only distinct entries count
                      // toward the 100 rows. A 101st distinct entry sets TooErrors and ends the
                      // fill.
                      if(nOnlyOne == 100) { TooErrors = true; break; }
                    }
                    // Warnings are counted and real errors flagged before test mode can leave the
                    // loop, so callers of the test mode see IsErrors and IsWarnings.
                    if(mpErr.bWarning > 0) {
                        if(mpErr.bWarning == 1) ++mItemsWarning; else ++mItemsWarErr;
                    }
                    else IsErrors = true;

                    if(bTestErrors) {
                        // Test mode stops at the first real error, and warnings alone let it go on
                        // through the whole list.
                        if(IsErrors) break; else continue;
                    }
                    // A level of 0 or less shows E_ERR, 1 shows E_WAR and any higher level shows
                    // E_WNO.
                    dataReport["E",nOnlyOne].Value = imageList1.Images[(mpErr.bWarning <= 0) ? "E_ERR" : ((mpErr.bWarning == 1) 
                                                         ? "E_WAR" : "E_WNO")];
                    dataReport["E",nOnlyOne].Tag = stPair;

                    if(mpErr.nSide != -1) {
                        // The tooltip shows the name the piece gives the side, while the Tag keeps
                        // the raw index that navigation needs.
                        nSide = mmPiece.GetSideCstName(mpErr.nSide);
                        nSideSlave = nSide;
                        // For sided errors the line column holds the numeric aux value.
                        // BtnGo_Click requires it to parse as a non-negative number.
                        dataReport["E_MANGIA",nOnlyOne].Value = mpErr.nAux.ToString();
                        dataReport["E_MANGIA",nOnlyOne].Tag = mpErr.nAux.ToString();
                        dataReport["E_SIDE",nOnlyOne].Value = imageList1.Images[(mpErr.nSide <= 6)
                                        ? "S_ERR"+mpErr.nSide.ToString() : "SPEC_ERR"];
                        dataReport["E_SIDE",nOnlyOne].Tag = mpErr.nSide.ToString();
                        dataReport["E_SIDE",nOnlyOne].ToolTipText = nSide.ToString();
                        if(mpErr.nSideSlave > -1 && mpErr.nSideSlave != mpErr.nSide) {
                            nSideSlave = mmPiece.GetSideCstName(mpErr.nSideSlave);
                            dataReport["E_SIDE_S",nOnlyOne].Value = imageList1.Images[(mpErr.nSideSlave <= 6)
                                            ? "S_ERR"+mpErr.nSideSlave.ToString() : "SPEC_ERR"];
                            dataReport["E_SIDE_S",nOnlyOne].Tag = mpErr.nSideSlave.ToString();
                            dataReport["E_SIDE_S",nOnlyOne].ToolTipText = nSideSlave.ToString();
                            bErrorSlave = true;
                        }
                        else {
                            // Clears a slave side that equals the master side, so it is neither
                            // shown nor counted.
                            mpErr.nSideSlave = -1;
                            nSideSlave =  -1;
                            dataReport["E_SIDE_S",nOnlyOne].Value = imageList1.Images["S_ERR"];
                            dataReport["E_SIDE_S",nOnlyOne].Tag = "";
                            dataReport["E_SIDE_S",nOnlyOne].ToolTipText = "";
                        }
                    }
                    else {
                        dataReport["E_SIDE",nOnlyOne].Value = imageList1.Images["S_ERR"];
                        dataReport["E_SIDE",nOnlyOne].Tag = "";
                        dataReport["E_SIDE",nOnlyOne].ToolTipText = "";
                        dataReport["E_SIDE_S",nOnlyOne].Value = imageList1.Images["S_ERR"];
                        dataReport["E_SIDE_S",nOnlyOne].Tag = "";
                        dataReport["E_SIDE_S",nOnlyOne].ToolTipText = "";
                        // These functions report a text reference, so the text itself is shown and
                        // stored.
                        if(mpErr.nFnz == CAD_PIECEFUNZ.enFunzCstSpec || mpErr.nFnz == CAD_PIECEFUNZ.enFunzCstInfo
                              || mpErr.nFnz == CAD_PIECEFUNZ.enFunzGeo || mpErr.nFnz == CAD_PIECEFUNZ.enFunzCstOpti) {
                            dataReport["E_MANGIA",nOnlyOne].Value = mpErr.stAux;
                            dataReport["E_MANGIA",nOnlyOne].Tag = mpErr.stAux;
                        }
                        else {
                            // For the other functions a one-letter prefix is added to the number
                            // in the display. The Tag keeps the bare number so navigation can
                            // parse it.
                            if(mpErr.nFnz == CAD_PIECEFUNZ.enFunzVarO)
                                dataReport["E_MANGIA",nOnlyOne].Value = "L." + mpErr.nAux.ToString();
                            else if(mpErr.nFnz == CAD_PIECEFUNZ.enFunzVarV)
                                dataReport["E_MANGIA",nOnlyOne].Value = "S." + mpErr.nAux.ToString();
                            else if(mpErr.nFnz == CAD_PIECEFUNZ.enFunzVarR)
                                dataReport["E_MANGIA",nOnlyOne].Value = "C." + mpErr.nAux.ToString();
                            else if(mpErr.nFnz == CAD_PIECEFUNZ.enFunzSide)
                                dataReport["E_MANGIA",nOnlyOne].Value = "G." + mpErr.nAux.ToString();
                            else if(mpErr.nFnz == CAD_PIECEFUNZ.enFunzModel)
                                dataReport["E_MANGIA",nOnlyOne].Value = mpErr.nAux.ToString();

                            dataReport["E_MANGIA",nOnlyOne].Tag = mpErr.nAux.ToString();
                        }
                    }
                    // Translates the entry's message. IsSpecialError may then rewrite the error
                    // number, the aux text and the message, so the number shown can differ from
                    // the one in the duplicate key.
                    stEsit = CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece,(int)mpErr.nMsgErr,mpErr.stMsgErr,false);
                    CommonSet.IsSpecialError(ref nError,ref mpErr.AuxText,ref stEsit);
                    if(!String.IsNullOrEmpty(stEsit)) {
                        if(!String.IsNullOrEmpty(mpErr.stAux)) {
                            // The aux text goes into a "$$" placeholder if there is one, or else
                            // into a "#0" placeholder. Otherwise it is appended. For example,
                            // "Hole too close" with aux text "12" becomes "Hole too close - 12.".
                            if(stEsit.IndexOf("$$") >= 0)
                                stEsit = stEsit.Replace("$$",mpErr.stAux);
                            else if(stEsit.IndexOf("#0") >= 0)
                                stEsit = stEsit.Replace("#0",mpErr.stAux);
                            else
                                stEsit = stEsit + " - " + mpErr.stAux + ".";
                        }
                        dataReport["E_MSG",nOnlyOne].Value = stEsit;
                    }
                    dataReport["E_NERR",nOnlyOne].Value = (nError > 0) ? nError.ToString() : "_";
                    // GetMsgFunz overwrites the message fields of mpErr with the description of
                    // the function, and that description fills the result column.
                    mpErr.stMsgErr = mmPiece.GetMsgFunz(mpErr.nFnz,ref mpErr.nMsgErr);
                    dataReport["E_ESITO",nOnlyOne].Value = CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece,(int)mpErr.nMsgErr,mpErr.stMsgErr,false);
                    // The function code kept in this Tag is passed to ActualLine on navigation.
                    dataReport["E_ESITO",nOnlyOne].Tag = ((int)mpErr.nFnz).ToString();
                    ++nOnlyOne;
                }
            }
            // Test mode leaves the grid at the zero rows set by ClosePezzo.
            if(bTestErrors) return;
            // Trims the grid from its preset size down to the rows actually written, since skipped
            // and duplicate entries leave unused rows.
            dataReport.RowCount = nOnlyOne;
            dataReport.Columns["E_SIDE_S"].Visible = bErrorSlave;

            // Button states depend on the final row count and on TooErrors.
            UpdateBars();
        }
        //======================================================
        private void BtnHelp_Click(object sender, EventArgs e) {

            if(DesignMode || !BarVisible) return;
            // Returns quietly when the help file is missing.
            if(!System.IO.File.Exists(CommonSet.sz_LanleRioHelp)) return;

            if(CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;
            if(dataReport.RowCount == 0 || dataReport.CurrentCell == null) return;
            if(dataReport.CurrentCell.RowIndex < 0 || dataReport.CurrentCell.RowIndex >= dataReport.RowCount) return;
            if(CommonSet.mbApprendiQuotaXY) return;

            int nRow = dataReport.CurrentCell.RowIndex;
            // "_" or an empty cell gives 0 here, so no help is shown for it.
            short nNumErr = (short)CadType.CastToInt(dataReport["E_NERR",nRow].Value,0);

            if(nNumErr > 0) {
                // Topics are found by adding 97000 to the error number, so error 42 opens topic
                // 97042.
                int nHelpId = nNumErr + 97000;
                Trace.WriteLineIf(CommonSet.mDebugTrace,CommonSet.sz_LanleRioHelp + " @ " + nHelpId.ToString(),"TRACE");
                // Failures from the help viewer are ignored, so a bad topic does not break the
                // report.
                try { Help.ShowHelp(this,CommonSet.sz_LanleRioHelp,HelpNavigator.TopicId,nHelpId.ToString()); }
                catch { }
            }
        }

        private void BtnGo_Click(object sender, EventArgs e) {

            if(DesignMode || !BarVisible) return;

            if(CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;
            if(dataReport.RowCount == 0 || dataReport.CurrentCell == null) return;
            if(dataReport.CurrentCell.RowIndex < 0 || dataReport.CurrentCell.RowIndex >= dataReport.RowCount) return;
            if(CommonSet.mbApprendiQuotaXY) return;

            int nRow = dataReport.CurrentCell.RowIndex;
            // An empty side Tag gives -1, which is the marker for an error with no side.
            short nSide = (short)CadType.CastToInt(dataReport["E_SIDE",nRow].Tag,-1);
            if(nSide < -1) return;

            CAD_PIECEFUNZ nFunz = (CAD_PIECEFUNZ)CadType.CastToInt(dataReport["E_ESITO",nRow].Tag,(int)CAD_PIECEFUNZ.enFunzNone);
            // The line comes from the E_MANGIA Tag. A text reference that is not a number gives
            // -1, which is only accepted when there is no side.
            int nLine = CadType.CastToInt(dataReport["E_MANGIA",nRow].Tag,-1);
            if(nSide != -1 && nLine < 0) return;

            bool bCancel = false;
            // bForceClose is false, so subscribers may refuse the jump by setting bCancel.
            OnPreActualLine(nSide,false,ref bCancel);
            if(bCancel) return;

            // Sided errors move to a numeric line. Errors with no side also pass their stored
            // reference text.
            if(nSide != -1)
              OnActualLine(nSide,nFunz,nLine,string.Empty);
            else
              OnActualLine(nSide,nFunz,nLine,CadType.CastStFromObj(dataReport["E_MANGIA",nRow].Tag));
          }

        private void DataReport_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A double-click on any cell works like the Go button and uses the current cell, not
            // the clicked one.
            BtnGo_Click(sender,e);
        }

        private void BtnCompute_Click(object sender, EventArgs e) {
            if(DesignMode || !BarVisible) return;
            if(CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;
            if(CommonSet.mbApprendiQuotaXY) return;
            // Computing is allowed only on the dimensions tab when the face has no side.
            // UpdateBars uses the same test to enable the button.
            if(CommonSet.IsFaceNoSIDE && CommonSet.mainInfoPage != BARINFO_TAB.TAB_DIM) return;

            bool bCancel = false;
            // Subscribers are asked first using the active face, and can cancel before any compute
            // happens.
            OnPreActualLine(CommonSet.mActualFace,false,ref bCancel);
            if(bCancel) return;

            OnCompute();
            // Rebuilds the grid from the current AttivaPiece so it shows the new result of the
            // compute.
            ListErrors(false);
        }

        private void BtnNok_Click(object sender, EventArgs e) {
            // The message is shown only when the last fill hit the 100-row cap.
            if(TooErrors) {
                CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(1242,false),"Report",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,false);
            }
        }

        //======================================================
        void UpdateBars() {

            // When the auxiliary or optimizer source is active, the bar is hidden for good. It
            // stays hidden after AttivaPiece goes back to 0, until a caller sets BarVisible again.
            if(mActualPiece > 0 && BarVisible) BarVisible = false;
            barCommand.Visible = BarVisible;

            // Everything is disabled first, so a hidden bar leaves no button active.
            btnHelp.Enabled = false;
            btnGo.Enabled = false;
            btnCompute.Enabled = false;
            btnNok.Visible = false;
            btnNok.Enabled = false;

            if(!BarVisible) return;

            // Go and Compute are allowed when the face has a side, or when the dimensions tab is
            // open.
            bool bCstModify = (CommonSet.IsFaceNoSIDE && CommonSet.mainInfoPage != BARINFO_TAB.TAB_DIM) ? false : true; 
            int nRow = dataReport.RowCount;
            // Help and Go need at least one row, while Compute does not.
            btnHelp.Enabled = nRow > 0;
            btnGo.Enabled = (nRow > 0) && bCstModify;
            btnCompute.Enabled = bCstModify;
            if(TooErrors) {
                btnNok.Visible = true;
                btnNok.Enabled = true;
            }
        }

        //################################################################# 
        // COLLECTION & FINAL
        // ****************************************************************
        protected override void Dispose(bool disposing) {
            // Releases the image list and other designer components created with the components
            // container.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
