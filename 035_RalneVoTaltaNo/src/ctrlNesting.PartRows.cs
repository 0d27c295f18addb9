/*
 * Reads one row of the nesting grid `dataPrg` into the shared record `nItemRow`, checks that
 * record against the program file it names, and keeps each row's error and warning state in the
 * grid itself. `PrgReadRow` fills `nItemRow` from cell values and tags, then restores the row's
 * stored state through `PrgUpdateRowError(nRow, true)`. `PrgTestRow` then works on `nItemRow` as
 * it stands: it reloads the file through `CommonSet.mAuxPiece`, refreshes sizes and descriptive
 * fields, and runs the size, unit, mirror and rotation checks. Its results go into the shared
 * fields `nItem_maskError`, `nItem_maskWarning` and their texts. `PrgUpdateRowError(nRow)` writes
 * those fields back to the row. Row `Tag` holds a positive error mask, a negative warning mask, or
 * "" when the row has neither.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
    public partial class ctrlNesting : System.Windows.Forms.UserControl
    {
        #region FUNZIONI GESTIONE GRID
        /// <summary>
        /// Fills `nItemRow` from grid row `nRow` and returns true when the row's stored state has
        /// no error bits; it does not run a new check. An out-of-range index returns false, leaving
        /// a cleared record and zero masks.
        /// </summary>
        private bool PrgReadRow(int nRow)
        {
            // Clearing happens before the range test, so a bad index never leaves data from the
            // previous row in the shared record.
            nItemRow.Initialize();
            // The unit starts as the project unit; only Piece and Shape rows take their own unit
            // from the ArrayX tag below.
            _unit = unitProject;

            nItem_maskError = 0; nItemErrorText = string.Empty;
            nItem_maskWarning = 0; nItemWarningText = string.Empty;
            if ((nRow < 0) || (nRow >= dataPrg.RowCount)) return false;

            // `nID` is one-based: grid row 0 becomes ID 1.
            nItemRow.nID = (Int16)(nRow + 1);
            nItemRow.bON = CadType.CastToBool(dataPrg["Execute", nRow].Value, false);
            // The row type is kept in the Label cell's Tag, not its Value; a missing tag gives
            // type 0.
            Int32 iTmp = (Int16)CadType.CastToInt(dataPrg["Label", nRow].Tag, 0);
            nItemRow.rowTipo = (ClassSquare.TYPE_ROW_NEST)(Int16)iTmp;
            // The Label value is the program path, which `PrgTestRow` resolves against the product
            // directory.
            nItemRow.label = CadType.CastStFromObj(dataPrg["Label", nRow].Value);
            nItemRow.L = CadType.CastToDbl(dataPrg["ArrayX", nRow].Value, 0.0);
            //unit di dimen di prg
            if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Piece)
                || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Shape)
                )
            {
                // For Piece and Shape rows the ArrayX Tag carries the unit the dimensions were
                // read in, and `PrgTestRow` compares it with `unitProject`.
                _unit = (Int16)CadType.CastToInt(dataPrg["ArrayX", nRow].Tag, 0);
            }
            nItemRow.H = CadType.CastToDbl(dataPrg["ArrayY", nRow].Value, 0.0);
            nItemRow.S = CadType.CastToDbl(dataPrg["Thickness", nRow].Value, 0.0);
            nItemRow.arrVars = CadType.CastStFromObj(dataPrg["vars", nRow].Value);
            nItemRow.N = CadType.CastToInt(dataPrg["Qta", nRow].Value, 0);
            nItemRow.Nmax = CadType.CastToInt(dataPrg["QtaMax", nRow].Value, 0);
            // Fiber is stored as the position of the shown text in the combo column's Items list;
            // text not in the list gives -1.
            nItemRow.fiber = (Int16)((DataGridViewComboBoxColumn)dataPrg.Columns["fiber"]).Items.IndexOf(CadType.CastStFromObj(dataPrg["fiber", nRow].Value));
            nItemRow.refRow = CadType.CastStFromObj(dataPrg["refRow", nRow].Value);
            // The extra reference is read only when `bNest_ItemsCst` is positive; otherwise it is
            // empty.
            nItemRow.refRowAdd = CommonSet.bNest_ItemsCst > 0 ? CadType.CastStFromObj(dataPrg["refRowAdd", nRow].Value) : "";
            // The colour index comes from the refRow Tag; a missing tag or any negative value
            // becomes -1, so a tag of -5 is stored as -1.
            Int32 iClr = CadType.CastToInt(dataPrg["refRow", nRow].Tag, -1);
            nItemRow.colore = (iClr >= 0 ? iClr : -1);
            nItemRow.order = (Int16)CadType.CastToInt(dataPrg["grid", nRow].Value, 0);
            nItemRow.grain = (Int16)((DataGridViewComboBoxColumn)dataPrg.Columns["grain"]).Items.IndexOf(CadType.CastStFromObj(dataPrg["grain", nRow].Value));
            nItemRow.edgeTop = CadType.CastStFromObj(dataPrg["edgeTop", nRow].Value);
            nItemRow.edgeBottom = CadType.CastStFromObj(dataPrg["edgeBottom", nRow].Value);
            nItemRow.edgeLeft = CadType.CastStFromObj(dataPrg["edgeLeft", nRow].Value);
            nItemRow.edgeRight = CadType.CastStFromObj(dataPrg["edgeRight", nRow].Value);
            // When the checkbox column "rotate" is visible, rotation is 0 or 1; otherwise it is
            // the Items index of the "rotate n" combo text, which is -1 when the text is not
            // found.
            if (dataPrg.Columns["rotate"].Visible)
            {
                nItemRow.rotate = (Int16)((CadType.CastToBool(dataPrg["rotate", nRow].Value, false) == true) ? 1 : 0);
            }
            else
            {
                nItemRow.rotate = (Int16)((DataGridViewComboBoxColumn)dataPrg.Columns["rotate n"]).Items.IndexOf(CadType.CastStFromObj(dataPrg["rotate n", nRow].Value));
            }
            nItemRow.mirror = CadType.CastToBool(dataPrg["mirror", nRow].Value, false);
            nItemRow.bCut = CadType.CastToBool(dataPrg["bCut", nRow].Value, false);
            nItemRow.bUseIsle = CadType.CastToBool(dataPrg["isle", nRow].Value, false);
            nItemRow.bAutoPair = CadType.CastToBool(dataPrg["pair", nRow].Value, false);
            nItemRow.bAutoGrid = CadType.CastToBool(dataPrg["auto", nRow].Value, false);
            // The custom fields read here are the ones `PrgTestRow` fills after a load: `stCustA`
            // description, `stCustB` temporary shape file, `valCustA` count, and `stCustC` view
            // string.
            nItemRow.stCustA = CadType.CastStFromObj(dataPrg["label", nRow].Value);
            nItemRow.stCustB = CadType.CastStFromObj(dataPrg["label", nRow].Tag);
            // From the grid `valCustA` is only 0 or 1 (the exec check), while `PrgTestRow` stores
            // the full non-empty count in it.
            nItemRow.valCustA = (Int16)(CadType.CastToBool(dataPrg["exec", nRow].Value, false) == true ? 1 : 0);
            nItemRow.stCustC = CadType.CastStFromObj(dataPrg["exec", nRow].Tag);
            nItemRow.valCustB = (Int16)(CadType.CastToBool(dataPrg["borderLimit", nRow].Value, false) == true ? 1 : 0);

            // With `tableToData` true the stored row `Tag` and texts are decoded into the mask
            // fields instead of being written.
            PrgUpdateRowError(nRow, true);

            // A warning-only row has a negative `Tag`, which decodes to error mask 0, so it still
            // counts as readable.
            return nItem_maskError == 0;
        }
        /// <summary>
        /// Checks `nItemRow` in place and returns true when no error bit is set. With `bTestFile`
        /// false, no file is loaded and only the size, unit, mirror and rotation checks run on the
        /// current values. With `bWriteFile` true, the load does not force the row's LX/LY/S and
        /// variables, and the row then takes its dimensions, grain and edges from the file.
        /// </summary>
        private bool PrgTestRow(bool bTestFile = true, bool bWriteFile = false)
        {
            // Masks are reset so the result reflects only this run.
            nItem_maskError = 0; nItemErrorText = string.Empty;
            nItem_maskWarning = 0; nItemWarningText = string.Empty;
            //--------- esclusi
            if (!nItemRow.bON)
            {
                // Excluded rows are not checked: any temporary shape file left from an earlier run
                // is deleted, and the method returns true.
                if (!string.IsNullOrEmpty(nItemRow.stCustB))
                {
                    CadUtily.EliminaFile(nItemRow.stCustB);
                    nItemRow.stCustB = string.Empty;
                }
                return nItem_maskError == 0;
            }
            //-----------------------------
            string outStrNoemptyAll, stFileName;
            outStrNoemptyAll = string.Empty;
            string outStrView = string.Empty;
            string outDimVar = string.Empty;
            // Across the auxiliary-piece calls, 0 in `outProcOk` means success.
            Int16 outProcOk = 0, outTypeProcess = 0;
            string outStrDatiProcess = string.Empty;
            string errorText = string.Empty;
            Int16 errCode = 0;
            //i componenti (zeri) nidificati con setting individuale
            actSetting.Initialize();
            //parametri external
            string stShapeFile = string.Empty;
            // RCT_BOUND rows never load a file and go straight to the size checks with the L and H
            // already in the row.
            if (
                (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.RCT_BOUND)
                && bTestFile
                )
            {
                if (!string.IsNullOrEmpty(nItemRow.label))
                {
                    // A relative label is resolved against the product directory.
                    stFileName = CadUtily.ResolvePath(nItemRow.label, CommonSet.mCadSystem.GetDirProduct());
                }
                else stFileName = string.Empty;
                // These defaults are what a failed load leaves: no description, the project unit,
                // the row's own dimensions and a count of 0.
                prgDescr = string.Empty;
                _unit = unitProject;
                dimL = nItemRow.L; dimH = nItemRow.H; dimS = nItemRow.S;
                nsNoempty = 0;

                CommonSet.mAuxPiece.FileClose();
                CommonSet.mAuxPiece.InitNestDB(CommonSet.nNest_Exclusion);

                if (!string.IsNullOrEmpty(nItemRow.stCustB))
                {
                    CadUtily.EliminaFile(nItemRow.stCustB);
                    nItemRow.stCustB = string.Empty;
                }
                // A missing file sets only the error and code 113. It skips the storing block
                // below, so description, count and view string keep their earlier values.
                if (string.IsNullOrEmpty(stFileName) || !File.Exists(stFileName))
                {
                    nItem_maskError |= (Int16)TYPE_ERR_NEST.FileIsNull;
                    errCode = 113;
                }
                else
                {
                    outProcOk = 0;
                    // In the SHAPE branch the file is imported into a temporary file, and the
                    // import also returns description, unit and dimensions. On failure the
                    // temporary file is deleted and the returned code becomes `errCode`.
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE)
                    {
                        stShapeFile = CommonSet.GetTempFile("$nesting", "", "");
                        outProcOk = CommonSet.ImportShapeToTcn(stFileName, stShapeFile, "",
                            "_tana/" + _fiTecnoShape.ToString("0.0"), ref prgDescr, ref _unit, ref dimL, ref dimH, ref dimS);
                        if (outProcOk != 0)
                        {
                            CadUtily.EliminaFile(stShapeFile);
                            stShapeFile = string.Empty;
                            nItem_maskError |= (Int16)TYPE_ERR_NEST.FileLoadFail;
                            errCode = outProcOk;
                        }
                        outStrNoemptyAll = string.Empty;
                        outStrView = string.Empty;
                        // Clamping to `minSizePiece` keeps this branch from ever tripping the
                        // minimum-size check: with a minimum of 10, an imported width of 4 is
                        // stored as 10.
                        dimL = Math.Max(dimL, minSizePiece);
                        dimH = Math.Max(dimH, minSizePiece);
                        nItemRow.L = dimL; nItemRow.H = dimH;
                        nItemRow.arrVars = "";
                    }
                    else
                    {
                        // `FileType` returns a descriptor whose "Type" field is parsed into
                        // `outTypeProcess`.
                        outProcOk = CommonSet.mAuxPiece.FileType(stFileName, "", out outStrDatiProcess);
                        if (outProcOk == 0)
                        {
                            CadStr.SbufToOneField(outStrDatiProcess, "Type", "Val=", ref outTypeProcess);
                        }
                        // Non-empty sides are read, and the file opened, only when the type is
                        // known and is not 1; type 1 is reported as a null file with code 107.
                        if ((outProcOk == 0) && (outTypeProcess != 1))
                        {
                            outProcOk = CommonSet.mAuxPiece.FileNoemptySides(stFileName, out outStrNoemptyAll);
                            if (outProcOk == 0)
                            {
                                outProcOk = CommonSet.mAuxPiece.FileOpen(stFileName, "Open");
                            }
                        }
                        if (outTypeProcess == 1)
                        {
                            nItem_maskError |= (Int16)TYPE_ERR_NEST.FileIsNull;
                            if (string.IsNullOrEmpty(errorText))
                            {
                                errCode = 107; //-107	File non aperto.
                            }
                        }
                        else if (outProcOk != 0)
                        {
                            // A failure in `FileType`, `FileNoemptySides` or `FileOpen` gets a
                            // `ShowError` text, which later takes precedence over the numeric
                            // code.
                            nItem_maskError |= (Int16)TYPE_ERR_NEST.FileIsNull;
                            errCode = 107; //-107	File non aperto.
                            errorText = CommonSet.ShowError(null, outProcOk, "", "", "", false);
                        }
                        else
                        {
                            CommonSet.ReadSectSpecPiece(false, ref actSetting);
                            // Example: `bFlip` false, `_fiTecno` 1.5, a Shape row, not writing, L
                            // 600, H 400, S 18 gives
                            // "FLIPOFF;Scale=1.5;Fillpiece;LX=600.0;LY=400.0;S=18.0", with
                            // ";MirrorX" added when mirrored.
                            outStrDatiProcess = (bFlip == false ? "FLIPOFF;" : "FLIPON;") +
                                    "Scale=" + _fiTecno.ToString("0.0");
                            if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Shape) outStrDatiProcess += ";Fillpiece";
                            // When not writing, the row's dimensions and variables are imposed on
                            // the load; when writing, the file's own values are kept and read back
                            // afterwards.
                            if (!bWriteFile)
                            {
                                outStrDatiProcess += ";LX=" + dimL.ToString("0.0") +
                                                 ";LY=" + dimH.ToString("0.0") + ";S=" + dimS.ToString("0.0");
                                outDimVar = nItemRow.arrVars;
                            }
                            if (nItemRow.mirror) outStrDatiProcess += ";MirrorX";
                            // Only Shape rows get a temporary file to receive the generated
                            // outline; other types pass an empty path.
                            stShapeFile = (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Shape) ?
                                            CommonSet.GetTempFile("$nesting", "", "") : string.Empty;
                            outProcOk = CommonSet.mAuxPiece.FileLoadNesting(stFileName, outStrDatiProcess, outDimVar,
                                "", "", stShapeFile, ref outStrView);
                            if (outProcOk != 0)
                            {
                                nItem_maskError |= (Int16)TYPE_ERR_NEST.FileIsNull;
                                // A result of 1 or -1 gets message 2010 filled with the row-type
                                // text; any other code gets the generic error text.
                                if (Math.Abs(outProcOk) == 1)
                                {
                                    errorText = CommonSet.ReplaceMultMessaggio(2010, MsgFromTip(nItemRow.rowTipo), "");
                                }
                                else
                                {
                                    errorText = CommonSet.ShowError(null, 1, outProcOk, "", false);
                                }
                            }
                            else
                            {
                                // A reported success that produced no shape file is turned into a
                                // load failure. Setting `outProcOk` to -1 keeps the dimension
                                // read-back below from running.
                                if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Shape) && (!File.Exists(stShapeFile) && outProcOk == 0))
                                {
                                    outProcOk = -1;
                                    nItem_maskError |= (Int16)TYPE_ERR_NEST.FileLoadFail;
                                    if (string.IsNullOrEmpty(errorText))
                                    {
                                        errCode = 1967; //Forma della Contornatura errata
                                    }
                                    stShapeFile = string.Empty;
                                }
                            }

                            if (outProcOk == 0)
                            {
                                CommonSet.mAuxPiece.GetDims(ref _unit, ref dimL, ref dimH, ref dimS);
                                prgDescr = CommonSet.mAuxPiece.PieceDescr;
                                CadStr.SbufToOneField(outStrNoemptyAll, "NoemptyAll", "Val=", ref nsNoempty);
                                CadStr.SbufToOneField(outStrNoemptyAll, "Dati", "Val=", ref outStrDatiProcess);
                                if (nsNoempty > 0)
                                {
                                    // Wrapping in "~" and collapsing "~~" gives every entry a
                                    // delimiter on both sides for the token search. Each special
                                    // token found lowers the count by one, the flip token only
                                    // when `bFlip` is set: count 3 with both tokens and flip on
                                    // becomes 1.
                                    outStrDatiProcess = "~" + outStrDatiProcess + "~";
                                    outStrDatiProcess = outStrDatiProcess.Replace("~~", "~");
                                    if (outStrDatiProcess.IndexOf(CommonSet.L_asola_SB_sband) >= 0) nsNoempty--;
                                    if (bFlip && nsNoempty > 0)
                                    {
                                        if (outStrDatiProcess.IndexOf(CommonSet.L_asola_SB_inflip) >= 0) nsNoempty--;
                                    }
                                }
                                // When nothing remains, the count falls back to the DimensioneXb
                                // value of the view string.
                                if (nsNoempty == 0)
                                {
                                    CadStr.SbufToOneField(outStrView, "DimensioneXb", "Val=", ref nsNoempty);
                                }
                                // When L/H or S are user-editable, the user's values are kept;
                                // otherwise the file's values overwrite the row.
                                if (!CommonSet.bNest_EditLH)
                                {
                                    nItemRow.L = dimL;
                                    nItemRow.H = dimH;
                                }
                                if (!CommonSet.bNest_EditS)
                                {
                                    nItemRow.S = dimS;
                                }
                            }
                        }
                    }
                    // Runs for every row whose file exists, whether the load worked or not, so the
                    // piece is always closed afterwards.
                    CommonSet.mAuxPiece.FileClose();
                    CommonSet.mAuxPiece.InitNestDB();
                    // The custom fields take this run's results; `stCustB` is empty when no shape
                    // file survived, and `stCustC` feeds the mirror and rotation test below.
                    nItemRow.stCustA = prgDescr;
                    nItemRow.valCustA = nsNoempty;
                    nItemRow.stCustB = stShapeFile;
                    nItemRow.stCustC = outStrView;
                    // Grain is replaced by the file setting only when both are positive, so a row
                    // whose grain is 0 or -1 keeps it.
                    if (actSetting.actGrain > 0 && nItemRow.grain > 0)
                    {
                        nItemRow.grain = actSetting.actGrain;
                    }
                    // In write mode the row takes the file's values wholesale, including a grain
                    // of 0.
                    if (bWriteFile)
                    {
                        nItemRow.L = dimL; nItemRow.H = dimH; nItemRow.S = dimS; nItemRow.arrVars = "";
                        nItemRow.grain = actSetting.actGrain;
                        nItemRow.edgeTop = actSetting.actEdgeTop;
                        nItemRow.edgeBottom = actSetting.actEdgeBottom;
                        nItemRow.edgeLeft = actSetting.actEdgeLeft;
                        nItemRow.edgeRight = actSetting.actEdgeRight;
                    }
                }
            }
            //---------------------
            //6 verifica dimensioni alle minime !!!
            double epsQtmp = epsQ * 50.0;
            // `bSizeOk` gates the later checks, so a unit mismatch suppresses the size errors and
            // a size error suppresses the mirror and rotation checks.
            bool bSizeOk = true;
            if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Piece)
                || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Shape)
                )
            {
                // Piece and Shape dimensions in a unit other than the project's cannot be
                // compared, so the row is rejected.
                if (_unit != unitProject)
                {
                    bSizeOk = false;
                    nItem_maskError |= (Int16)TYPE_ERR_NEST.DimUnitErr;
                }
            }
            if (bSizeOk)
            {
                // Example: with a minimum of 10 and L = 8, DimSizeErr_X is set and the limit shown
                // in the message becomes 10.
                bSizeOk=(nItemRow.L< minSizePiece || nItemRow.H< minSizePiece)?false:true;
                if (!bSizeOk)
                {
                    if (nItemRow.L < minSizePiece) nItem_maskError |= (Int16)TYPE_ERR_NEST.DimSizeErr_X;
                    if (nItemRow.H < minSizePiece) nItem_maskError |= (Int16)TYPE_ERR_NEST.DimSizeErr_Y;
                    // The limit in the message is `minSizePiece` for L/H errors and otherwise
                    // stays at `epsQ * 50` for thickness.
                    epsQtmp = minSizePiece;
                }
                if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Piece)
                    || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Shape)
                    )
                {
                    // Thickness is checked only when it is user-editable, since otherwise it came
                    // from the file.
                    if (CommonSet.bNest_EditS && nItemRow.S < epsQ * 50.0)
                    {
                        bSizeOk = false;
                        nItem_maskError |= (Int16)TYPE_ERR_NEST.DimSizeErr_S;
                    }
                }
            }
            //-------
            noRotable = 0; noMirrorx = 0;
            // The flags come from `stCustC`, which is the view string stored in this run or, when
            // `bTestFile` is false, the value read from the grid.
            if (bSizeOk)
            {
                if ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Piece)
                    || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.Shape)
                    )
                {
                    if (!string.IsNullOrEmpty(nItemRow.stCustC))
                    {
                        CadStr.SbufToOneField(nItemRow.stCustC, "DimensioneYb", "Val=", ref noRotable);
                        CadStr.SbufToOneField(nItemRow.stCustC, "DimensioneSb", "Val=", ref noMirrorx);
                        // A mirror conflict is an error, while a rotation conflict is only a
                        // warning; because of the else, a mirror error hides the rotation warning.
                        if (nItemRow.mirror && noMirrorx > 0)
                        {
                            bSizeOk = false;
                            nItem_maskError |= (Int16)TYPE_ERR_NEST.NoMirrorx;
                        }
                        else if (nItemRow.rotate > 0 && noRotable > 0)
                        {
                            nItem_maskWarning |= (Int16)TYPE_ERR_NEST.NoRotable;
                            CommonSet.mCadPiece.GetNumError("123691", ref outProcOk, ref nItemWarningText);  // Pezzo non ruotabile
                        }

                    }
                }
            }
            // Error text is chosen in this order: an explicit text, a numeric code, the unit
            // mismatch, the size errors, then the mirror error.
            if (nItem_maskError > 0)
            {
                if ((!string.IsNullOrEmpty(errorText)) || errCode != 0)
                {
                    // A text from `ShowError` or `ReplaceMultMessaggio` wins over a code that is
                    // looked up with `LeggiMessaggio`.
                    nItemErrorText = (!string.IsNullOrEmpty(errorText)) ?
                        errorText : CommonSet.LeggiMessaggio(errCode,
                        false
                        );
                }
                else if ((nItem_maskError & (Int16)TYPE_ERR_NEST.DimUnitErr) != 0)
                {
                    nItemErrorText =
                        CommonSet.LeggiMessaggio(324, false) +
                        @": " +
                        CommonSet.LeggiMessaggio(189, false) + @".";
                }
                else if (((nItem_maskError & (Int16)TYPE_ERR_NEST.DimSizeErr_X) != 0) ||
                        ((nItem_maskError & (Int16)TYPE_ERR_NEST.DimSizeErr_Y) != 0) ||
                        ((nItem_maskError & (Int16)TYPE_ERR_NEST.DimSizeErr_S) != 0)
                    )
                {
                    // When both X and Y fail, only the first column named here appears in the
                    // message.
                    if ((nItem_maskError & (Int16)TYPE_ERR_NEST.DimSizeErr_X) != 0)
                    {
                        outStrDatiProcess = dataPrg.Columns["ArrayX"].HeaderText;
                    }
                    else if ((nItem_maskError & (Int16)TYPE_ERR_NEST.DimSizeErr_Y) != 0)
                    {
                        outStrDatiProcess = dataPrg.Columns["ArrayY"].HeaderText;
                    }
                    else
                    {
                        outStrDatiProcess = dataPrg.Columns["Thickness"].HeaderText;
                    }
                    nItemErrorText = "Il valore di " + outStrDatiProcess +
                                        @" deve essere maggiore od uguale a " +
                                    CommonSet.ReplaceMultMessaggio(134,
                                    CommonSet.FormattaQuota(epsQtmp), "");
                }
                else if ((nItem_maskError & (Int16)TYPE_ERR_NEST.NoMirrorx) != 0)
                {
                    // The message text comes from the piece's error table by key, with `outProcOk`
                    // reused as the output code.
                    CommonSet.mCadPiece.GetNumError("123675", ref outProcOk, ref nItemErrorText); //123675	Asole non specchiabili
                }
            }
            return nItem_maskError == 0;
        }

        /// <summary>
        /// Moves error state between the shared fields and the grid row. With `tableToData` false
        /// it writes: `Tag` gets the error mask, or the negated warning mask, or ""; the row's
        /// `ErrorText` shows only errors; the Execute tag keeps whichever text applies. With
        /// `tableToData` true it decodes the same encoding back into the fields.
        /// </summary>
        private void PrgUpdateRowError(int nRow, bool tableToData = false)
        {
            if (tableToData == false)
            {
                if (nItem_maskError > 0)
                {
                    dataPrg.Rows[nRow].Tag = (nItem_maskError).ToString();
                    dataPrg.Rows[nRow].ErrorText = nItemErrorText;
                    dataPrg["Execute", nRow].Tag = nItemErrorText;
                }
                else if (nItem_maskWarning > 0)
                {
                    // A warning with mask 4 is stored as "-4", and the row's `ErrorText` is
                    // cleared so only errors mark the row.
                    dataPrg.Rows[nRow].Tag = (-nItem_maskWarning).ToString();
                    dataPrg.Rows[nRow].ErrorText = "";
                    dataPrg["Execute", nRow].Tag = nItemWarningText;
                }
                else
                {
                    dataPrg.Rows[nRow].Tag = "";
                    dataPrg.Rows[nRow].ErrorText = "";
                    dataPrg["Execute", nRow].Tag = "";
                }
            }
            else
            {
                // An empty or non-numeric `Tag` decodes to 0, meaning neither error nor warning.
                nItem_maskError = (Int16)CadType.CastToInt(dataPrg.Rows[nRow].Tag, 0);
                nItemErrorText = dataPrg.Rows[nRow].ErrorText;
                nItem_maskWarning = 0;
                nItemWarningText = "";
                // A negative value is a warning: its magnitude becomes the warning mask, and its
                // text is read from the Execute tag.
                if (nItem_maskError < 0)
                {
                    nItem_maskWarning = (Int16)Math.Abs(nItem_maskError);
                    nItemWarningText = CadType.CastStFromObj(dataPrg["Execute", nRow].Tag);
                    nItem_maskError = 0; nItemErrorText = string.Empty;

                }
            }
        }
        /// <summary>
        /// Writes a given mask and text to the row without changing the shared fields. A mask of
        /// zero or below is stored as "", so this overload cannot record a warning, while the text
        /// is still written to both places.
        /// </summary>
        private void PrgUpdateRowError(int nRow, Int16 maskError, string stErrorText)
        {
            dataPrg.Rows[nRow].Tag = (maskError > 0) ? maskError.ToString() : "";
            dataPrg.Rows[nRow].ErrorText = stErrorText;
            dataPrg["Execute", nRow].Tag = stErrorText;
        }

        #endregion
    }
}
