/*
 * Handles editing of the nesting parts grid (dataPrg) through two handlers: one decides, before an
 * edit starts, whether the cell may be typed into or whether a dialog replaces the edit, and the
 * other corrects values after an edit ends. Both share the mEnableEdit and mIsInEvent flags as a
 * re-entrancy lock, and both read the row into nItemRow through PrgReadRow before they branch on
 * its row type. For the path column, the begin-edit handler loads the chosen program or shape
 * through CommonSet.mAuxPiece. It then writes the sizes, description, sides, grain and edge values
 * back into the row. Other columns open colour or variable dialogs, or are locked depending on the
 * row type and the CommonSet edit switches.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using RalneVo.TaltaNo;

using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;
using RalneVo.ClsSquare;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadViewTecno.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlNesting : UserControl
    {
        // EVENTI
        private void DataPrg_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // lascia INVARIATO l'oggetto . . . 
            if ((this.DesignMode) || (!dataPrg.Enabled) || (!mEnableEdit) || (mIsInEvent))
            {
                // Cancelling here leaves the flags untouched, because the lock has not been taken
                // yet; a nested call made while mIsInEvent is set ends up here as well.
                e.Cancel = true;
                return;
            }

            // No cell of the grid may be edited while a nesting run is in progress.
            if (CommonSet.mNest_InProcess)
            {
                e.Cancel = true;
                return;
            }

            // stop mouse

            DataPrg_CellMouseLeave(null, null);

            // lock edit

            mEnableEdit = false;

            // stFilein holds the temporary file produced by an import; it ends up in the Tag of
            // column 1 of the row, or stays empty.
            string stFilein = string.Empty;
            string stTemp = string.Empty;
            short shRetCod = 0;

            // non sollecita la tabella
            e.Cancel = false;

            // permette di dare ready al sistema, evento chiamato sul valore di inizio modifica
            mIsInEvent = true;

            // Anchor for the dialogs: the right edge of the cell, two cell heights below its top.
            // For example, a cell at (100, 50) with size 80×20 gives (180, 90). It is converted
            // with this.PointToScreen further down.
            Point ptMouseCell = new Point(dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.X + dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Width,
                                          dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location.Y + 2 * dataPrg.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height);

            // Fills nItemRow from the row, so every rowTipo test below reflects the row being
            // edited.
            PrgReadRow(e.RowIndex);

            string stInfo = string.Empty;
            string stProgInfo = string.Empty;

            // The flip-face state picks which flag value is passed to FileLoadNesting and whether
            // the UPZ face marker is counted when the sides are computed.
            bool bIsUpzActive = CommonSet.IsActiveNestingFlip(false, true, false);

            // Path column. The aux piece is closed and its nesting database is reset with the
            // exclusion setting; the matching reset without an argument happens at the end of this
            // branch.
            if (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_PATH].Index)
            {
                CommonSet.mAuxPiece.FileClose();
                CommonSet.mAuxPiece.InitNestDB(CommonSet.nNest_Exclusion);

                // PIEC rows take a typed name instead of a file, and only when bNest_EditName is
                // on.
                if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PIEC)
                {
                    if (!CommonSet.bNest_EditName)
                        e.Cancel = true;
                }
                else
                {
                    // Other row types never edit the path inline; the file is chosen through the
                    // import dialog, and the row is rewritten here when that succeeds.
                    e.Cancel = true;

                    // The stored path may be relative to the product directory; it is resolved so
                    // that the dialog can open on its folder and file. stCodeChk keeps the full
                    // old path for the comparison made after loading.
                    string stPrgChk = CadType.CastStFromObj(dataPrg[e.ColumnIndex, e.RowIndex].Value);
                    string stCodeChk = string.Empty;

                    if (!string.IsNullOrEmpty(stPrgChk))
                    {
                        stCodeChk = CadUtily.ResolvePath(stPrgChk, CommonSet.mCadSystem.GetDirProduct());
                        stFilein = Path.GetDirectoryName(stCodeChk);
                        stPrgChk = Path.GetFileName(stCodeChk);
                    }

                    // With no previous file, the dialog starts from the product directory.
                    if (string.IsNullOrEmpty(stPrgChk))
                        stPrgChk = CommonSet.mCadSystem.GetDirProduct();

                    // mViewNesting is switched off only while the import dialog is open.
                    CommonSet.mViewNesting = false;
                    // Passing 1 tells the dialog that the row is a SPEC (shape) row and 0 that it
                    // is any other type. An empty result means the user chose nothing, and the row
                    // stays as it was.
                    stPrgChk = CommonSet.MyFormMain.ImportPrgDialog(BARINFO_TAB.Nesting, this, (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SPEC ? 1 : 0), stFilein, stPrgChk, string.Empty);
                    CommonSet.mViewNesting = true;

                    // Cleared so that a PROG row, which creates no temporary file, stores an empty
                    // Tag.
                    stFilein = string.Empty;

                    if (!string.IsNullOrEmpty(stPrgChk))
                    {
                        shRetCod = 0;

                        stInfo = string.Empty;
                        stProgInfo = string.Empty;

                        // Resets the optimisation settings before ReadSectSpecPiece may fill them;
                        // the grain and edge Tags written below come from here.
                        actSetting.Initialize();

                        // SPEC row: the shape is converted into a new temporary TCN file, and the
                        // import returns the description, unit and sizes directly.
                        if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SPEC)
                        {
                            // UNIT: mm

                            stFilein = CommonSet.GetTempFile("TCN");

                            shRetCod = CommonSet.ImportShapeToTcn(stPrgChk, stFilein,
                                                                  string.Empty,
                                                                  CadDesignType.ADSST_SHAPE + _fiTecnoShape.ToString(MyCStringFunct.POINT10),
                                                                  ref prgDescr, ref _unit, ref dimL, ref dimH, ref dimS);

                            // On failure the temporary file is deleted and the message for the
                            // return code is shown; shRetCod stays non-zero, so the row is not
                            // updated.
                            if (shRetCod != 0)
                            {
                                CadUtily.EliminaFile(stFilein);
                                stFilein = string.Empty;

                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(shRetCod),
                                                      NestingWindows.MSG_BOX_NEST, string.Empty);
                                                      
                                                      
                            }
                            else
                            {
                                // On success the previous temporary file of the row (stCustB) is
                                // deleted, because the new one replaces it.
                                CadUtily.EliminaFile(nItemRow.stCustB);
                                nItemRow.stCustB = string.Empty;

                                // Sizes are raised to at least minSizePiece; if that were 10, a 3
                                // × 40 shape would be stored as 10 × 40.
                                dimL = Math.Max(dimL, minSizePiece);
                                dimH = Math.Max(dimH, minSizePiece);
                            }
                        }
                        else
                        {
                            shRetCod = 0;
                            bool bExport = false;

                            // A non-negative conversion id means the file first has to be imported
                            // into a new program. The converted path taken from
                            // CommonSet.m_PrgPathName replaces the chosen one.
                            if (CommonSet.strOpenResult.nIdConv >= 0)
                            {
                                // import del file non protetto ottenendo un file nuovo
                                OnPrgImport(stPrgChk, CommonSet.strOpenResult.nIdConv, string.Empty, Path.GetDirectoryName(stPrgChk), true, false, ref bExport);

                                // When the import reports an export, the code is set to -1. That
                                // skips loading, the error message and the row update.
                                if (bExport)
                                    shRetCod = -1;
                                else
                                    stPrgChk = CommonSet.m_PrgPathName;
                            }

                            if (shRetCod == 0)
                            {
                                CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;

                                // Each following step runs only while shRetCod is still 0, so the
                                // first failing call decides the error reported below.
                                shRetCod = CommonSet.mAuxPiece.FileType(stPrgChk, string.Empty, out stInfo);

                                // Fills stInfo with the side information whose fields are
                                // extracted after loading.
                                if (shRetCod == 0)
                                    CommonSet.mAuxPiece.FileNoemptySides(stPrgChk, out stInfo);

                                if (shRetCod == 0)
                                    shRetCod = CommonSet.mAuxPiece.FileOpen(stPrgChk, NestingWindows.ACTIVE_TREE_IN + ClassPieceWork.PIECEWORK_OPENED_NO_EMPTY_XP);

                                if (shRetCod == 0)
                                    // carica parametri ottimizzazione
                                    // 1. ove impostati localmente
                                    // 2. per grana e bordi
                                    CommonSet.ReadSectSpecPiece(false, ref actSetting);

                                // PROG row: the previous temporary file is deleted and stFilein
                                // stays empty. The program is loaded for nesting with the flip
                                // flag and no DXF output.
                                if ((shRetCod == 0) && (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PROG))
                                {
                                    stFilein = nItemRow.stCustB;
                                    if (!String.IsNullOrEmpty(stFilein))
                                        CadUtily.EliminaFile(stFilein); 
                                        
                                    stFilein = string.Empty;

                                    shRetCod = CommonSet.mAuxPiece.FileLoadNesting(stPrgChk, // i file excl faccia non letto
                                                                                   (!bIsUpzActive ? NestingWindows.MY_NEST_FLIP_UPZ_NOTACTIVE.ToString() : NestingWindows.MY_NEST_FLIP_UPZ_ISACTIVE.ToString())
                                                                                                     + MyCStringFunct.POINT0,
                                                                                   string.Empty, string.Empty,
                                                                                   string.Empty, string.Empty,
                                                                                   ref stProgInfo);
                                }
                                else
                                {
                                    // COST row: loading also writes a DXF file to a new temporary
                                    // path, and that file becomes the row's geometry file.
                                    if ((shRetCod == 0) && (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.COST))
                                    {
                                        stFilein = CommonSet.GetTempFile("DXF");                                   

                                        shRetCod = CommonSet.mAuxPiece.FileLoadNesting(stPrgChk,
                                                                                       (!bIsUpzActive ? NestingWindows.MY_NEST_FLIP_UPZ_NOTACTIVE.ToString() : NestingWindows.MY_NEST_FLIP_UPZ_ISACTIVE.ToString())
                                                                                                         + NestingWindows.IMPORT_PROGOUT_DXF.ToString() + MyCStringFunct.POINT1
                                                                                                         + _fiTecno.ToString(MyCStringFunct.POINT10),
                                                                                       string.Empty, string.Empty,
                                                                                       string.Empty, stFilein,
                                                                                       ref stProgInfo);

                                        // A zero return code without an output file still counts
                                        // as a failure, so a row never points at a missing DXF.
                                        if (!File.Exists(stFilein) && (shRetCod == 0))
                                            shRetCod = -1;

                                        if (shRetCod != 0)
                                        {
                                            CadUtily.EliminaFile(stFilein);
                                            stFilein = string.Empty;
                                        }
                                    }
                                }

                                // On success, sizes, unit and description come from the loaded
                                // piece. A COST row drops its old temporary file here because a
                                // new DXF replaces it.
                                if (shRetCod == 0)
                                {
                                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.COST)
                                    {
                                        CadUtily.EliminaFile(nItemRow.stCustB);
                                        nItemRow.stCustB = string.Empty;
                                    }

                                    CommonSet.mAuxPiece.GetDims(ref _unit, ref dimL, ref dimH, ref dimS);

                                    prgDescr = CommonSet.mAuxPiece.PieceDescr;
                                }

                                if (shRetCod != 0)
                                {
                                    // Codes 1 and -1 both show message 2010 with the row type
                                    // text; other codes are turned into an error text by
                                    // ShowError. The path is quoted on the first line of the
                                    // message box.
                                    if (Math.Abs(shRetCod) == 1)
                                    {
                                        stInfo = CommonSet.ReplaceMultMessaggio(2010,
                                                                                MsgFromTip(nItemRow.rowTipo));
                                    }
                                    else
                                        stInfo = CommonSet.ShowError(null, ErrActionType.EAT_1_FILE, shRetCod, string.Empty, false);

                                    CommonSet.MessageShow(this, "\"" + stPrgChk + "\"" + MyCStringFunct.CAPO + stInfo,
                                                          NestingWindows.MSG_BOX_NEST, string.Empty);
                                }

                                CommonSet.mAuxPiece.FileClose();
                            }
                        }

                        // Everything below runs only after a successful load or import, and writes
                        // the result into the row.
                        if (shRetCod == 0)
                        {
                            // The unit goes into the Tag of the length cell so that the sizes can
                            // be read in their own unit.
                            dataPrg[CommonSet.GRIGLIA_PRG_DIMLUNG, e.RowIndex].Value = dimL;
                            dataPrg[CommonSet.GRIGLIA_PRG_DIMLUNG, e.RowIndex].Tag = _unit.ToString();
                            dataPrg[CommonSet.GRIGLIA_PRG_DIMLARG, e.RowIndex].Value = dimH;
                            dataPrg[CommonSet.GRIGLIA_PRG_DIMSPESS, e.RowIndex].Value = dimS;

                            // Column 1 shows the description, and its Tag keeps the temporary TCN
                            // or DXF file (empty for PROG).
                            dataPrg[1, e.RowIndex].Value = prgDescr;
                            dataPrg[1, e.RowIndex].Tag = stFilein;

                            // The grooves cell is emptied for every SPEC row. For other rows it is
                            // emptied only when bNest_EditRnn is on and the chosen path differs
                            // from the old one, ignoring case.
                            if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SPEC) ||
                                ((CommonSet.bNest_EditRnn) && (String.Compare(stCodeChk, stPrgChk, StringComparison.InvariantCultureIgnoreCase) != 0)))
                            {
                                // sbiancare scanalature da riconsiderare
                                dataPrg[CommonSet.GRIGLIA_PRG_SCANLP, e.RowIndex].Value = string.Empty;
                            }

                            nsNoempty = 0;
                            // The count of non-empty sides is read from stInfo first; the next
                            // line then replaces stInfo with its dimension/unit field.
                            CadStr.SbufToOneField(stInfo, NestingWindows.MY_NEST2_SUBINFOBUF_SIDES, MyCStringFunct.POINbe, ref nsNoempty);
                            CadStr.SbufToOneField(stInfo, NestingWindows.MY_NEST2_SUBINFOBUF_DIM_UNIT, MyCStringFunct.POINbe, ref stInfo);

                            if (nsNoempty > 0)
                            {
                                // The field is wrapped in double quotes, and doubled quotes are
                                // collapsed, before the face markers are searched. The ALL face
                                // marker always lowers the count by one. The UPZ marker lowers it
                                // again only when flipping is active and a side is still left.
                                stInfo = MyCStringFunct.D_QUOTE + stInfo + MyCStringFunct.D_QUOTE;
                                stInfo = stInfo.Replace(MyCStringFunct.D_QUOTE2, MyCStringFunct.D_QUOTE);

                                if (stInfo.IndexOf(NestingWindows.MY_NEST_FLIPFACE_ALL_YES) >= 0)
                                    nsNoempty--;

                                if ((bIsUpzActive) && (nsNoempty > 0) &&
                                    (stInfo.IndexOf(NestingWindows.MY_NEST_FLIPFACE_UPZ_YES) >= 0))
                                        nsNoempty--;
                            }

                            // If no side remains, the total side count from the nesting info is
                            // used instead. For example, 1 side with the ALL marker gives 0, and
                            // the value is then taken from TOTALSIDES.
                            if (nsNoempty == 0)
                                CadStr.SbufToOneField(stProgInfo, NestingWindows.MY_NEST2_SUBINFOBUF_TOTALSIDES, MyCStringFunct.POINbe, ref nsNoempty);

                            // The empty-side cell shows true when at least one side counts; its
                            // Tag keeps the full nesting info.
                            dataPrg[CommonSet.GRIGLIA_PRG_EMPTYSIDE, e.RowIndex].Value = (nsNoempty > 0);
                            dataPrg[CommonSet.GRIGLIA_PRG_EMPTYSIDE, e.RowIndex].Tag = stProgInfo;

                            // The grain from the piece settings overrides the row only when it is
                            // positive. The grain value is used as an index into the combo items
                            // of column 9.
                            if (actSetting.actGrain > 0)
                                nItemRow.grain = (short)actSetting.actGrain;

                            dataPrg[9, e.RowIndex].Value = ((DataGridViewComboBoxColumn)dataPrg.Columns[9]).Items[nItemRow.grain];
                            // The Tags of columns 9 to 13 keep the grain and edge values read from
                            // the piece settings next to the values shown in the row.
                            dataPrg[9, e.RowIndex].Tag = actSetting.actGrain;

                            dataPrg[10, e.RowIndex].Value = nItemRow.edgeTop;
                            dataPrg[10, e.RowIndex].Tag = actSetting.actEdgeTop;

                            dataPrg[11, e.RowIndex].Value = nItemRow.edgeBottom;
                            dataPrg[11, e.RowIndex].Tag = actSetting.actEdgeBottom;

                            dataPrg[12, e.RowIndex].Value = nItemRow.edgeRight;
                            dataPrg[12, e.RowIndex].Tag = actSetting.actEdgeRight;

                            dataPrg[13, e.RowIndex].Value = nItemRow.edgeLeft;
                            dataPrg[13, e.RowIndex].Tag = actSetting.actEdgeLeft;

                            // The path is stored reduced against the product directory, the
                            // inverse of the ResolvePath call above.
                            stPrgChk = CadUtily.ReducePath(stPrgChk, CommonSet.mCadSystem.GetDirProduct());

                            dataPrg[e.ColumnIndex, e.RowIndex].Value = stPrgChk;
                            dataPrg[e.ColumnIndex, e.RowIndex].Tag = String.Empty;

                            // The row is read again after the writes, so that the check and the
                            // error display use the new values.
                            PrgReadRow(e.RowIndex);
                            bState = PrgTestRow(false, false);
                            PrgUpdateRowError(e.RowIndex, false);

                            mEditModify = true;
                            mNestModify = true;

                            // Resetting the preview row index makes the next preview reload the
                            // piece instead of reusing the previous one.
                            nRowPreview = -1;
                        }
                    }


                    // Runs whether or not a file was chosen, leaving the aux piece closed and its
                    // nesting database reset without the exclusion setting.
                    CommonSet.mAuxPiece.FileClose();
                    CommonSet.mAuxPiece.InitNestDB();
                }
            }
            else
            {
                // Length and width: SPEC rows never allow them to be typed. PROG and COST rows
                // allow it only when bNest_EditLH is on, and PIEC rows always allow it.
                if ((e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_DIMLUNG].Index) ||
                    (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_DIMLARG].Index))
                {
                    if (((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SPEC) ||
                         ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PROG) ||
                          (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.COST)) && (!CommonSet.bNest_EditLH)))
                        e.Cancel = true;
                }
                else
                {
                    // Thickness is locked for PROG and COST rows unless bNest_EditS is on; other
                    // row types can always edit it.
                    if (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_DIMSPESS].Index)
                    {
                        if (((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PROG) ||
                             (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.COST)) && (!CommonSet.bNest_EditS))
                            e.Cancel = true;
                    }
                    else
                    {
                        // Grooves column: typing is always cancelled, and only PROG and COST rows
                        // get the variables dialog.
                        if (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_SCANLP].Index)
                        {
                            CommonSet.mAuxPiece.FileClose();

                            e.Cancel = true;

                            if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PROG) ||
                                (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.COST))
                            {
                                stTemp = string.Empty;
                                string stInOld = CadType.CastStFromObj(dataPrg[e.ColumnIndex, e.RowIndex].Value);

                                stFilein = CadType.CastStFromObj(dataPrg[CommonSet.GRIGLIA_PRG_PATH, e.RowIndex].Value);
                                if (!string.IsNullOrEmpty(stFilein))
                                    stTemp = CadUtily.ResolvePath(stFilein, CommonSet.mCadSystem.GetDirProduct());

                                // When the row has no path, a leftover value is cleared and
                                // counted as an edit.
                                if (string.IsNullOrEmpty(stTemp))
                                {
                                    if (!string.IsNullOrEmpty(stInOld))
                                    {
                                        dataPrg[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                                        mEditModify = true;
                                    }
                                }
                                else
                                {
                                    string stLstD = string.Empty;
                                    string stLstU = string.Empty;
                                    string stLstN = string.Empty;

                                    // Lists the variables of the program. The dialog opens only
                                    // when the list of names is not empty.
                                    CommonSet.mAuxPiece.GetListRSub(stTemp, 0, string.Empty,
                                                                    ref stLstN, ref stLstU, ref stLstD);

                                    if (!string.IsNullOrEmpty(stLstN))
                                    {
                                        // An empty piece with side 1 active is opened for the
                                        // dialog and closed again afterwards.
                                        CommonSet.mAuxPiece.FileNew(string.Empty);
                                        CommonSet.mAuxPiece.ActiveSideEx(1, 0);

                                        frmVarRSub vrs = new frmVarRSub();
                                        vrs.Location = CommonSet.AdjustLocation(this.PointToScreen(ptMouseCell), vrs.Bounds);
                                        // non reposizionare

                                        vrs.LoadVarTable(0, stInOld, stLstU, stLstD, stLstN);

                                        if (vrs.ShowDialog(this) == DialogResult.OK)
                                        {
                                            // The reduced variable string (stVarsMin) is stored,
                                            // and the row is checked again.
                                            stInOld = vrs.stVarsMin;
                                            dataPrg[e.ColumnIndex, e.RowIndex].Value = stInOld;

                                            PrgReadRow(e.RowIndex);
                                            bState = PrgTestRow(true, false);
                                            PrgUpdateRowError(e.RowIndex, false);

                                            mEditModify = true;
                                            mNestModify = true;
                                        }

                                        // Errors raised while disposing the dialog are swallowed,
                                        // so the lock is still released at the end.
                                        try
                                        {
                                            vrs.Dispose();
                                            vrs = null;
                                        }
                                        catch { }

                                        CommonSet.mAuxPiece.FileClose();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Report text and list: PIEC rows cannot edit either one. The list
                            // column can be edited only on PROG rows.
                            if ((e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_REP_TESTO].Index) ||
                                (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_REP_LIST].Index))
                            {
                                if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PIEC) ||
                                    ((nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.PROG) && (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_REP_LIST].Index)))
                                    e.Cancel = true;
                            }
                            else
                            {
                                // The three quantity columns are locked for PIEC and PROG rows.
                                if (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_QTAMIN].Index ||
                                    e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_QTAMUL].Index ||
                                    e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_QTAMAX].Index)
                                {
                                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PIEC || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PROG)
                                        e.Cancel = true;
                                }
                                else
                                {
                                    // The colour cell keeps an OLE colour number in its Tag, with
                                    // -1 meaning none. For example, Color.Red is stored as 255.
                                    if (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_COLOR].Index)
                                    {
                                        int ix = CadType.CastToInt(dataPrg[CommonSet.GRIGLIA_PRG_COLOR, e.RowIndex].Tag, -1);

                                        frmListColor frmA = new frmListColor();
                                        frmA.StartPosition = FormStartPosition.Manual;

                                        frmA.Location = CommonSet.AdjustLocation(this.PointToScreen(ptMouseCell), frmA.Bounds);

                                        frmA.Colore = (ix < 0 ? Color.Transparent : ColorTranslator.FromOle(ix));

                                        if (frmA.ShowDialog(this) == DialogResult.OK)
                                        {
                                            // Both empty and transparent are stored as -1, the
                                            // no-colour value.
                                            dataPrg[CommonSet.GRIGLIA_PRG_COLOR, e.RowIndex].Tag = (frmA.Colore == Color.Empty || frmA.Colore == Color.Transparent ? 
                                                                                                    (-1).ToString() :
                                                                                                    ColorTranslator.ToOle(frmA.Colore).ToString());

                                            mEditModify = true;
                                            mNestModify = true;
                                        }

                                        try
                                        {
                                            frmA.Dispose();
                                            frmA = null;
                                        }
                                        catch { }

                                        // The edit is cancelled even after OK, because the Tag is
                                        // already set and there is nothing to type.
                                        e.Cancel = true;
                                    }
                                    else
                                    {
                                        // Cost index column: the dialog opens only when
                                        // bNest_ItemsCst is 1 or more. The full variable string
                                        // (stVars) is stored, and only mEditModify is set.
                                        if (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_COSTIDX].Index)
                                        {
                                            CommonSet.mAuxPiece.FileClose();
                                            e.Cancel = true;

                                            if (CommonSet.bNest_ItemsCst >= 1)
                                            {
                                                string stInOld = CadType.CastStFromObj(dataPrg[e.ColumnIndex, e.RowIndex].Value);

                                                frmVarRSub vrs = new frmVarRSub();
                                                vrs.Location = CommonSet.AdjustLocation(this.PointToScreen(ptMouseCell), vrs.Bounds);
                                                // non reposizionare
                                                // da non dimensionare

                                                vrs.UseFree = true;
                                                vrs.Text = dataPrg.Columns[e.ColumnIndex].ToolTipText;

                                                vrs.LoadVarTable(CommonSet.bNest_ItemsCst, 1,
                                                                CommonSet.nIdMessCstaux, 1601, stInOld);

                                                if (vrs.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    stInOld = vrs.stVars;
                                                    dataPrg[e.ColumnIndex, e.RowIndex].Value = stInOld;

                                                    mEditModify = true;
                                                }

                                                try
                                                {
                                                    vrs.Dispose();
                                                    vrs = null;
                                                }
                                                catch { }

                                                CommonSet.mAuxPiece.FileClose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // mEditModify is not cleared in this handler, so a flag already set before this edit
            // also triggers the refresh.
            if (mEditModify)
            {
                BarsUpdate();
                OnChangeInfo();
            }

            // Releases the lock taken before the column dispatch; the cancel paths above all fall
            // through to here.
            mIsInEvent = false;
            mEnableEdit = true;
        }

        /// <summary>
        /// Corrects the value just committed in a cell, under the same lock as the begin-edit
        /// handler.
        /// </summary>
        private void DataPrg_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if ((this.DesignMode) || (!dataPrg.Enabled) || (!mEnableEdit) || (mIsInEvent))
                return;

            DataPrg_CellMouseLeave(null, null);

            mEnableEdit = false;
            mIsInEvent = true;

            int peRotSet = 0;

            PrgReadRow(e.RowIndex);

            // The rotate combo is limited to index 1 for PIEC and PROG rows; any higher choice is
            // reset to item 1.
            if ((e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_ROTATE].Index) &&
                ((nItemRow.rotate > 1) && ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PIEC) || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PROG))))
            {
                nItemRow.rotate = 1;
                dataPrg[e.ColumnIndex, e.RowIndex].Value = ((DataGridViewComboBoxColumn)dataPrg.Columns[e.ColumnIndex]).Items[nItemRow.rotate];
            }
            else
            {
                // For PROG and COST rows, the grain from the piece settings (kept in the Tag) wins
                // when it and the chosen grain are both positive and differ. For example, Tag 2
                // with choice 1 puts item 2 back.
                if (e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_GRAIN].Index)
                {
                    if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PROG) || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.COST))
                    {
                        peRotSet = CadType.CastToInt(dataPrg[e.ColumnIndex, e.RowIndex].Tag, 0);
                        if ((peRotSet > 0) && (nItemRow.grain > 0) &&
                            (peRotSet != nItemRow.grain))
                        {
                            nItemRow.grain = (short)peRotSet;
                            dataPrg[e.ColumnIndex, e.RowIndex].Value = ((DataGridViewComboBoxColumn)dataPrg.Columns[e.ColumnIndex]).Items[nItemRow.grain];
                        }
                    }
                }
                else
                {
                    // edit NAME ?
                    if ((e.ColumnIndex == dataPrg.Columns[CommonSet.GRIGLIA_PRG_PATH].Index) &&
                        (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.PIEC) &&
                        (String.IsNullOrEmpty(nItemRow.label)))
                    {
                        nItemRow.label = NestingWindows.NAME_PIECE + (e.RowIndex + 1).ToString();
                        dataPrg[e.ColumnIndex, e.RowIndex].Value = nItemRow.label;
                    }
                }
            }


            // Repaints the grid so that the values corrected above are shown at once.
            dataPrg.Refresh();

            mIsInEvent = false;
            mEnableEdit = true;
        }
    }
}
