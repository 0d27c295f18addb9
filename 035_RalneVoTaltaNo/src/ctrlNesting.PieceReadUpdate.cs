/*
 * Moves a nesting job between the shared groan.m_CadNesting.Square model and this control's
 * editors: the propParam property grid, the dataSheet grid of parent sheets and the dataPrg grid
 * of child pieces. ReadPezzo(false) fills the editors from the model and sets bReqUpdate.
 * ReadPezzo(true) leaves the editors' input alone and only recomputes the placed-item columns and
 * counters from the nesting result. UpdatePezzo writes the editors back into the model, rebuilding
 * it fully or only patching references and edges depending on the modify flags. It then validates
 * the counters, can show a warning and jump to the faulty tab, and clears all modify flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.DxfLibrary.v2;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using groan=RalneVo.TaltaNo.CommonSet;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Descrizione di riepilogo per ctrlNesting.
	/// </summary>
	public partial class ctrlNesting : UserControl
	{
        //----------------------------------------------------------------
        internal void ReadPezzo(bool bUpdate)
		{
            // A full load first closes the current piece; an update keeps the loaded rows and only
            // refreshes counters.
            if (!bUpdate) ClosePezzo();
            // Held false while the grids and properties are being filled and set back to true at
            // the end, so code that checks mEnableEdit sees the load in progress.
            mEnableEdit = false;

			// Impostazioni flip
            bFlip = groan.IsActiveNestingFlip(false, true, false);
            // The unit read here drives epsQ, the number of decimals and every size conversion
            // below.
            unitProject = groan.m_CadNesting.Square.UnitPiece;
            epsQ = groan.EpsilonQuota(unitProject);
			// multi unit di misura x pannelli
            _nDec = unitProject == (short)groan.UNITMIS_INT.MM ? groan.mDecMM : groan.mDecINCH;
            _decFormat = "f" + _nDec.ToString();

			// Impostazione tecnologici standard
            _fiTecno = groan.m_CadNesting.Square.FiTool * (unitProject == (short)groan.UNITMIS_INT.MM ? 1.0 : 0.03937007874015748);
            // The shape diameter setting is first brought to millimetres (×25.4 when mSettingInch
            // is nonzero), then to the project unit. For example, a setting of 0.5 in an inch
            // setup gives 12.7 mm, which returns to 0.5 in an inch project.
            _fiTecnoShape = groan.mNest_ShapeTecnoFi * (groan.mSettingInch == 0 ? 1.0 : 25.4);
            _fiTecnoShape *= unitProject == (short)groan.UNITMIS_INT.MM ? 1.0 : 0.03937007874015748;
            minSizePiece = 20.0;
            // These two defaults (20 and 100) use unitProject > 0 as the test for converting, not
            // a comparison with MM.
            if (unitProject > 0) minSizePiece *= 0.03937007874015748;
            def_Piece = 100.0;
            if (unitProject > 0) def_Piece *= 0.03937007874015748;
            //
            DataPrg_CellMouseLeave(null, null);

            int g_int;
            double dblTmp;

			// ************
            if (!bUpdate)
            {
                // Setting this makes the next UpdatePezzo take its full rebuild path, even if
                // nothing was edited.
                bReqUpdate = true;

                // Parametri
                this.propParam.Properties[20].Value = groan.m_CadNesting.Square.OrderRef;
                this.propParam.Properties[21].Value = groan.m_CadNesting.Square.ProductRef;
               
                // multi unit di misura x pannelli
                this.propParam.Properties[1].Value = unitProject;

// Impostazione tecnologici standard
                this.propParam.Properties[100].Value = _fiTecno;
                this.propParam.Properties[3].Value = groan.m_CadNesting.Square.MarginLeft;
                this.propParam.Properties[4].Value = groan.m_CadNesting.Square.MarginRight;
                this.propParam.Properties[5].Value = groan.m_CadNesting.Square.MarginBottom;
                this.propParam.Properties[6].Value = groan.m_CadNesting.Square.MarginTop;
                this.propParam.Properties[7].Value = groan.m_CadNesting.Square.MarginInner;

                // If all five margins agree within epsQ, property 2 shows that common value.
                // Otherwise it shows -1 and category 50 is expanded so the separate margins are
                // visible. For example, left 10 and inner 12 with a small epsQ gives -1.
                dblTmp = groan.m_CadNesting.Square.MarginLeft;
                if (Math.Abs(dblTmp - groan.m_CadNesting.Square.MarginRight) >= epsQ
                    || Math.Abs(dblTmp - groan.m_CadNesting.Square.MarginBottom) >= epsQ
                    || Math.Abs(dblTmp - groan.m_CadNesting.Square.MarginTop) >= epsQ
                    || Math.Abs(dblTmp - groan.m_CadNesting.Square.MarginInner) >= epsQ)
                {
                    this.propParam.Properties[2].Value = -1.0;

                    this.propParam.Categories[50].Expanded = true;
                }
                else
                {
                    this.propParam.Properties[2].Value = dblTmp;
                }
                this.propParam.Properties[8].Value = groan.m_CadNesting.Square.Direction;
                this.propParam.Properties[9].Value = groan.m_CadNesting.Square.Corner;
                this.propParam.Properties[10].Value = groan.m_CadNesting.Square.OrderRect;
                this.propParam.Properties[11].Value = groan.m_CadNesting.Square.OrderSheet;

// Nuovi parametri Ver2.1.7.0 ****************************************************************
                this.propParam.Properties[12].Value = groan.m_CadNesting.Square.MatchType;
                this.propParam.Properties[13].Value = groan.m_CadNesting.Square.MatchColor;
                this.propParam.Properties[14].Value = groan.m_CadNesting.Square.MatchZeta;
                this.propParam.Properties[15].Value = groan.m_CadNesting.Square.Works;
                this.propParam.Properties[16].Value = groan.m_CadNesting.Square.RctMinimize;
// ****************************************************************



                this.tabSheet.SelectedTabIndex = 0;

                // righe \ fogli padre
                g_int = groan.m_CadNesting.Square.NumSheet;
                // Clearing RowCount before setting it drops any rows left over from a previous
                // job.
                this.dataSheet.RowCount = 0;
                if (g_int > 0)
                {
                    this.dataSheet.RowCount = g_int;
                    g_int = 0;
                    // GetIdxSheet fills nItemSheet by index and returns false past the last sheet.
                    // The index advances on both branches, so inactive rows are shown but not
                    // counted.
                    while (groan.m_CadNesting.Square.GetIdxSheet(g_int, ref nItemSheet))
                    {
                        SheetTableInitRow(g_int, true);

                        if (!nItemSheet.bON) g_int++;
                        else
                        {
                            // An active sheet that fails SheetTestRow is still counted; it is only
                            // marked with the error state.
                            if (!SheetTestRow())
                            {
                                SheetUpdateRowError(g_int, false);
                            }
                            // These counters accumulate over the active rows only and are not
                            // reset in this method.
                            _numRowSheet++;
                            _numSheet += nItemSheet.N;
                            g_int++;
                        }
                    }
                }

                // righe \ pannelli figli
                g_int = (short)groan.m_CadNesting.Square.NumRow;
                this.dataPrg.RowCount = 0;
                _unit = unitProject;
                if (g_int > 0)
                {
                    this.dataPrg.RowCount = g_int;
                    g_int = 0;
                    while (groan.m_CadNesting.Square.GetIdxRow(g_int, ref nItemRow))
                    {
                        // multi unit di misura x pannelli
                        nItemRow.label = nItemRow.label.Replace('~', ' ');
                        // impostazioni di riga copiate x la ricerca impostazioni set
                        actSetting.Initialize();

                        // actSetting is reset just before each row is initialised, so the Tag
                        // values read from it below belong to this row.
                        PrgTableInitRow(g_int, true);

                        if (!nItemRow.bON) g_int++;
                        else
                        {
                            PrgTestRow(true, false);
                            PrgUpdateRowError(g_int, false);

                            _numRowPiece++;
                            // A row counts toward _numPiece with the larger of N and Nmax. For
                            // example, N=5 and Nmax=8 adds 8.
                            _numPiece += (short)Math.Max(nItemRow.N, nItemRow.Nmax);

                            // The same prgDescr text goes into the cell and into the row's
                            // stCustA. The MIN checkbox is ticked when nsNoempty is positive, and
                            // nsNoempty is stored in valCustA. The Tags keep the row's stCustB and
                            // stCustC strings.
                            this.dataPrg[groan.SQC_NOEMPTY, g_int].Value = nItemRow.stCustA = prgDescr;
                            this.dataPrg[groan.SQC_NOEMPTY, g_int].Tag = nItemRow.stCustB;
                            this.dataPrg[groan.SQC_MIN, g_int].Value = (nsNoempty > 0) ? true : false;
                            nItemRow.valCustA = nsNoempty;
                            this.dataPrg[groan.SQC_MIN, g_int].Tag = nItemRow.stCustC;

                            // grain is used directly as an index into the combo column's items, so
                            // a value outside the item list throws.
                            this.dataPrg[groan.SQC_ORIENT, g_int].Value = ((DataGridViewComboBoxColumn)this.dataPrg.Columns[groan.SQC_ORIENT]).Items[(int)nItemRow.grain];
                            this.dataPrg[groan.SQC_ORIENT, g_int].Tag = actSetting.actGrain;

                            this.dataPrg[groan.SQC_EDGETOP, g_int].Value = nItemRow.edgeTop;
                            this.dataPrg[groan.SQC_EDGETOP, g_int].Tag = actSetting.actEdgeTop;
                            this.dataPrg[groan.SQC_EDGEBOTTOM, g_int].Value = nItemRow.edgeBottom;
                            this.dataPrg[groan.SQC_EDGEBOTTOM, g_int].Tag = actSetting.actEdgeBottom;
                            this.dataPrg[groan.SQC_EDGERIGHT, g_int].Value = nItemRow.edgeRight;
                            this.dataPrg[groan.SQC_EDGERIGHT, g_int].Tag = actSetting.actEdgeRight;
                            this.dataPrg[groan.SQC_EDGELEFT, g_int].Value = nItemRow.edgeLeft;
                            this.dataPrg[groan.SQC_EDGELEFT, g_int].Tag = actSetting.actEdgeLeft;

                            // multi unit di misura x pannelli
                            this.dataPrg[groan.SQC_PRESIZEX, g_int].Value = nItemRow.L;
                            this.dataPrg[groan.SQC_PRESIZEY, g_int].Value = nItemRow.H;

                            // Writes the row back, so the tilde-free label and the custom fields
                            // set above are kept in the model.
                            groan.m_CadNesting.Square.SetIdxRow(g_int, nItemRow, false, false);

                            g_int++;
                        }
                    }
                }
            }

			// ************
            else
            {
                // Aggiorna contatori impegnati
                _numPiece = 0;
                // Update mode recomputes the required, placed and extra totals from scratch on
                // each call.
                _numPieceUsed = 0;
                _numPieceAdded = 0;
                _numSheet = 0;
                _numSheetUsed = 0;
                //
                bool bView = ((groan.mViewNesting && groan.m_CadNesting.IsNested &&
                    groan.m_CadNesting.Square.NumPallet > 0) ? true : false);

                bool bON;
                int g_Items, totRowItem;
                //*******************************
                // righe\pezzi
                for (g_int = 0; g_int < this.dataPrg.RowCount; g_int++)
                {
                    groan.m_CadNesting.Square.GetIdxRow(g_int, ref nItemRow);
                    // A row takes part only if its NEST_IN cell is checked. With bView false every
                    // row is off, and its placed column is cleared.
                    bON = (bView ? CadType.CastToBool(this.dataPrg[groan.SQC_NEST_IN, g_int].Value, false) : false);

                    // GetRowItems and GetSheetItems take 1-based indexes, hence g_int + 1.
                    g_Items = (bON ? groan.m_CadNesting.Square.GetRowItems(g_int + 1, true) : 0);

                    this.dataPrg[groan.SQC_NEST_INPIECE, g_int].Value = (bON ? g_Items.ToString() : string.Empty);
                    this.dataPrg[groan.SQC_NEST_INPIECE, g_int].Style.BackColor = this.dataPrg.Columns[groan.SQC_NEST_INPIECE].DefaultCellStyle.BackColor;

                    // The find flag also needs at least one placed item and a positive valCustB on
                    // the row.
                    this.dataPrg[groan.SQC_NEST_FIND, g_int].Value = (bON && g_Items > 0 && nItemRow.valCustB > 0 ? true : false);
                    
                    if (bON)
                    {
                        // Example: required 10 and placed 7 adds 7 to used and turns the cell red;
                        // placed 12 adds 10 to used and 2 to added.
                        totRowItem = CadType.CastToInt(this.dataPrg[groan.SQC_PREQ_TOT, g_int].Value, 0, 0);

                        _numPiece += totRowItem;
                        if (g_Items <= totRowItem)
                        {
                            _numPieceUsed += g_Items;
                            if (g_Items < totRowItem) this.dataPrg[groan.SQC_NEST_INPIECE, g_int].Style.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            _numPieceUsed += totRowItem;
                            _numPieceAdded += (g_Items - totRowItem);
                        }
                    }
                }


                //*******************************
                // fogli
                for (g_int = 0; g_int < this.dataSheet.RowCount; g_int++)
                {
                    bON = (bView ? CadType.CastToBool(this.dataSheet[groan.SQC_SHEET_IN, g_int].Value, false) : false);
                    g_Items = (bON ? groan.m_CadNesting.Square.GetSheetItems(g_int + 1, true) : 0);

                    // The sheet grid always shows the count, "0" included, while the piece grid
                    // shows an empty cell for rows that are off.
                    this.dataSheet[groan.SQC_SHEET_INPIECE, g_int].Value = g_Items.ToString();
                    if (bON)
                    {
                        totRowItem = CadType.CastToInt(this.dataSheet[groan.SQC_SHEET_PREQ, g_int].Value, 0, 0);
                        // _numRowSheet is not reset here, so the row count from the last full load
                        // stays in effect.
                        _numSheet += totRowItem;
                        _numSheetUsed += g_Items;
                    }
                }
            }

            //****************
            // Selezioni prototipo
            if (groan.mNest_Proto)
			{
                // In prototype mode the piece tab is hidden and the sheet tab is selected instead.
                tabNestP.Visible = false;
                this.tabSheet.SelectedTabIndex = 1;
            }
            else
            {
                dataPrg.Enabled = true;
                tabNestP.Visible = true;
            }

            dataSheet.Enabled = true;
            this.propParam.Enabled = true;
            this.barNesting.Enabled = true;

            // Edits are enabled again only after the bars are refreshed.
            BarsUpdate();
            mEnableEdit = true;
		}

        
        //-----------------------------------------------------
        //
        //-----------------------------------------------------
        internal bool  UpdatePezzo(bool bforce, bool bVerbose)
		{
            // ret is overwritten with true just below, so the result depends only on the checks in
            // this method.
            bool ret = IsChanged;
            bool isMismatch = true;

			// assume da correggere #########################
            ret = true;
            bool forceFocus = false;
            short indPage = -1;
            short indItem = -1;

            double _sheetX = 0.0;
            int dimn;

            //*************************
            DataPrg_CellMouseLeave(null, null);

			//
            if (bforce || mEditModify || bReqUpdate)
            {
                mEnableEdit = false;

                // A forced call or a pending request is promoted to a full rebuild. Otherwise only
                // the lighter writes for mParamWr and mRowWr happen.
                if (bforce || bReqUpdate || mNestModify)
                {
                    mNestModify = true;
                    mSheetModify = false;
                }
                // memorizza attuale numero di aggiornamenti
                int cntUpdate = groan.m_CadNesting.Square.CountUpdate;

                // Cleared here and set only during a full rebuild, when active sheets differ in S.
                bSheetSmult = false;

                // Aggiorna definizione lavoro
                if (mNestModify)
                {
                    // Called before every row and sheet is appended again with AddRow and
                    // AddSheet.
                    groan.m_CadNesting.Square.FileInit();

                    groan.m_CadNesting.Square.OrderRef = CadType.CastStFromObj(this.propParam.Properties[20].Value);
                    groan.m_CadNesting.Square.ProductRef = CadType.CastStFromObj(this.propParam.Properties[21].Value);

                    // multi unit di misura x pannelli
                    groan.m_CadNesting.Square.UnitPiece = unitProject = (short)CadType.CastToInt(this.propParam.Properties[1].Value, 0);

                    groan.m_CadNesting.Square.MarginLeft = CadType.CastToDbl(this.propParam.Properties[3].Value, 0.0);
                    groan.m_CadNesting.Square.MarginRight = CadType.CastToDbl(this.propParam.Properties[4].Value, 0.0);
                    groan.m_CadNesting.Square.MarginBottom = CadType.CastToDbl(this.propParam.Properties[5].Value, 0.0);
                    groan.m_CadNesting.Square.MarginTop = CadType.CastToDbl(this.propParam.Properties[6].Value, 0.0);
                    groan.m_CadNesting.Square.MarginInner = CadType.CastToDbl(this.propParam.Properties[7].Value, 0.0);
                    groan.m_CadNesting.Square.Direction = (short)CadType.CastToDbl(this.propParam.Properties[8].Value, 0.0);
                    groan.m_CadNesting.Square.Corner = (short)CadType.CastToDbl(this.propParam.Properties[9].Value, 0.0);
                    groan.m_CadNesting.Square.OrderRect = CadType.CastToBool(this.propParam.Properties[10].Value, false);
                    groan.m_CadNesting.Square.OrderSheet = CadType.CastToBool(this.propParam.Properties[11].Value, false);

// Nuovi parametri Ver2.1.7.0 ****************************************************************
                    groan.m_CadNesting.Square.MatchType = CadType.CastToBool(this.propParam.Properties[12].Value, false);
                    groan.m_CadNesting.Square.MatchColor = CadType.CastToBool(this.propParam.Properties[13].Value, false);
                    groan.m_CadNesting.Square.MatchZeta = CadType.CastToBool(this.propParam.Properties[14].Value, false);
                    groan.m_CadNesting.Square.Works = CadType.CastToBool(this.propParam.Properties[15].Value, false);
                    groan.m_CadNesting.Square.RctMinimize = CadType.CastToBool(this.propParam.Properties[16].Value, false);
// ****************************************************************

                    // multi unit di misura x pannelli
                    epsQ = groan.EpsilonQuota(groan.m_CadNesting.Square.UnitPiece);
                    _nDec = groan.m_CadNesting.Square.UnitPiece == (short)groan.UNITMIS_INT.MM ?
                        groan.mDecMM : groan.mDecINCH;
                    _decFormat = "f" + _nDec.ToString();

                    // righe\fogli
                    _numRowSheet = 0;
                    _numSheet = 0;
                    // righe\pezzi
                    _numRowPiece = 0;
                    _numPiece = 0;

                    // Every grid row is appended, inactive ones included. Only active rows for
                    // which PrgReadRow returns true are counted; an active row that returns false
                    // makes the result false and points to the piece tab.
                    for (int nr = 0; nr < this.dataPrg.RowCount; nr++ )
                    {
                        isMismatch = PrgReadRow(nr);
                        groan.m_CadNesting.Square.AddRow(nItemRow);

                        if (nItemRow.bON)
                        {
                            if (isMismatch)
                            {
                                _numRowPiece++;
                                _numPiece += (short)Math.Max(nItemRow.N, nItemRow.Nmax);
                            }
                            else
                            {
                                ret = false;
                                indPage = 0;
                            }
                        }
                    }
                    //
                    if (_numPiece > 10000)
                    {
                        ret = false;
                        indPage = 0;
                    }

                    //
                    for (int nr = 0; nr < this.dataSheet.RowCount; nr++)
                    {
                        isMismatch = SheetReadRow(nr);
                        groan.m_CadNesting.Square.AddSheet(nItemSheet);

                        if (nItemSheet.bON)
                        {
                            if (isMismatch)
                            {
                                // The first counted sheet's S is the reference. A later one
                                // differing by more than epsQ sets bSheetSmult. For example, 18
                                // then 19 with a small epsQ.
                                if (_numRowSheet == 0) _sheetX = nItemSheet.S;
                                else
                                {
                                    if (!bSheetSmult && _numRowSheet > 0 && Math.Abs(_sheetX - nItemSheet.S) > epsQ) bSheetSmult = true;
                                }
                                _numRowSheet++;
                                _numSheet += nItemSheet.N;
                            }
                            else
                            {
                                ret = false;
                                // The sheet tab is chosen only if no piece error has already
                                // selected tab 0.
                                if (indPage < 0 || indPage > 1) indPage = 1;
                            }
                        }
                    }
                }
                else
                {
                    // Solo dati (Parametri e Spessori)
                    if (mParamWr)
                    {
                        groan.m_CadNesting.Square.OrderRef = CadType.CastStFromObj(this.propParam.Properties[20].Value);
                        groan.m_CadNesting.Square.ProductRef = CadType.CastStFromObj(this.propParam.Properties[21].Value);
                        // workflow
                        groan.m_CadNesting.Square.Works = CadType.CastToBool(this.propParam.Properties[15].Value, false);
                    }
                    //
                    if (mRowWr)
                    {
                        dimn=0;
                        while (groan.m_CadNesting.Square.GetIdxRow(dimn, ref nItemRow))
                        {
                            nItemRow.refRow = CadType.CastStFromObj(this.dataPrg[groan.SQC_REFERENCE, dimn].Value );
                            // The extra reference is read only when bNest_ItemsCst is positive;
                            // otherwise it becomes an empty string.
                            nItemRow.refRowAdd = groan.bNest_ItemsCst > 0 ? 
                                CadType.CastStFromObj(this.dataPrg[groan.SQC_REFERENCE_ADD, dimn].Value ) : "";

                            nItemRow.edgeTop = CadType.CastStFromObj(this.dataPrg[groan.SQC_EDGETOP, dimn].Value);
                            nItemRow.edgeBottom = CadType.CastStFromObj(this.dataPrg[groan.SQC_EDGEBOTTOM, dimn].Value);
                            nItemRow.edgeLeft = CadType.CastStFromObj(this.dataPrg[groan.SQC_EDGELEFT, dimn].Value);
                            nItemRow.edgeRight = CadType.CastStFromObj(this.dataPrg[groan.SQC_EDGERIGHT, dimn].Value);

                            groan.m_CadNesting.Square.SetIdxRow(dimn++, nItemRow, false, false);
                        }
                
                    }
                }

                mEnableEdit = true;
                bReqUpdate = false;
                // A forced call is recorded as a modification of the piece in the model.
                if (bforce) mEditModify = true;
                groan.m_CadNesting.Square.PieceModified = mEditModify;

                if (bforce || mNestModify)
                {
                    mSheetModify = false;
                    // riprista evento attuale, UpdatePezzo modifica la sequenza
                    groan.m_CadNesting.Square.CountUpdate = cntUpdate + 1;
                }
            }


            // *****************
            // Verifica dati
            int g_text = 0;
            string g_add = string.Empty;
            // Checks are tried in order and only the first failure supplies the message and tab.
            // No piece rows points to tab 0; otherwise no sheet rows points to tab 1.
            if (_numRowSheet == 0 || _numRowPiece == 0)
            {
                g_text = _numRowPiece == 0 ? 1488 : 1487;
                indPage = (short)(_numRowPiece == 0 ? 0 : 1);
                ret = false;
            }
            else if (_numPiece > 10000)
            {
                g_text = 1990;
                g_add = 10000.ToString();
                indPage = 0;
                ret = false;
            }
            else if (!groan.m_CadNesting.Square.MatchZeta && bSheetSmult)
            {
                g_text = 1988;
                indPage = 2;
                indItem = 14;
                ret = false;
            }

            // A message appears only when verbose and something failed. Without a specific text it
            // falls back to 1890.
            if (bVerbose && (!ret || forceFocus))
            {
                if (g_text == 0)
                {
                    g_text = (!ret ? 1890 : 191);
                }

                // The help file is passed only if it exists on disk.
                groan.MessageShow(this, groan.ReplaceMultMessaggio(g_text, g_add, ""),
                    groan.LeggiMessaggio(435), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    false, File.Exists(groan.sz_LanleRioNtHelp) ? groan.sz_LanleRioNtHelp : "", "neref=00003");

                if (indPage >= 0)
                {
                    // Tab 0 selects the dataPrg height cell and tab 1 the dataSheet
                    // required-quantity cell, while any other tab selects a propParam property,
                    // all at row or index indItem.
                    this.tabSheet.SelectedTabIndex = indPage;

                    if (indItem >= 0)
                    {
                        if (indPage == 0) this.dataPrg.CurrentCell = this.dataPrg[groan.SQC_HEIGHT, indItem];
                        else if (indPage == 1) this.dataSheet.CurrentCell = this.dataSheet[groan.SQC_SHEET_PREQ, indItem];
                        else this.propParam.CurrentProperty = this.propParam.Properties[indItem];
                    }
                }
            }



            // mSheetModify is cleared on the rebuild path, so this notification fires only when no
            // full rebuild took place.
            if (mSheetModify) OnChangeSheets(false);

            // All modify and write flags are cleared whatever the result, so a failed validation
            // does not repeat the write on the next call unless the editors change again.
            mEditModify = false;
            mNestModify = false;
            mSheetModify = false;
            mRowWr = false;
            mParamWr = false;
            return ret;
        }
    }
}
