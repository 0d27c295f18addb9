/*
 * Checks every enabled row of the nesting grid against its geometry and leaves, for each tested
 * row, a temporary geometry file whose path is stored at that row's index in
 * CommonSet._tmpShapeFile. Each row is read from the square with GetIdxRow into the shared
 * nItemRow, has its derived fields reset, and is then loaded through CommonSet.mAuxPiece with
 * options built from the global nesting settings. The descriptor text returned by the load
 * supplies the bounding box, slot box, exclusion, rotate and mirror flags, which become margins,
 * masks and the master rectangle. Rows that allow rotation can be turned to their minimal
 * rectangle and stored again. The grid is disabled while this runs, and the piece database is
 * opened with the exclusion setting and restored at the end.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
    public partial class ctrlNesting : System.Windows.Forms.UserControl {
        /// <summary>
        /// Returns 0 when every enabled row passes. Otherwise it returns a non-zero code and fills
        /// stError with one line naming the row where the loop stopped.
        /// </summary>
        internal short ValidateTempShape(ref string stError) {
            short retError = 0;
            Int32 nRow = 0, nRef = 0;
            int i;
            bool bMasterMatch, bUseFlip;
            ClassSquare.TYPE_NEST tipo;
            CAD_RECT3D rctTmp = new CAD_RECT3D(), rctB = new CAD_RECT3D(), rctT = new CAD_RECT3D();
            CAD_PNT2D pntTmp = new CAD_PNT2D();
            Double dimX = 0, dimY = 0, tmpUnit, tmpTecno, tmpArea;
            bool bRetError;
            Int16 nErr = 0, nDepth = 3;
            string stFileSHP, uBuf = "", sbuf = "", messaggio = "", opti, stCustom;
            bool bok;
            double tmpSmallDim;
            string opti1, opti2;
            double tmpDbl;
            // se ci sono file temporanei contenti l'eventuale geoemtria aggiornate di ogni singola riga...
            if (CommonSet._tmpShapeFile != null && CommonSet._tmpShapeFile.Length > 0) {
                // Files left by a previous run are deleted before the array is replaced, so each
                // run starts with no stale geometry.
                foreach (string stFileClear in CommonSet._tmpShapeFile) {
                    if (!string.IsNullOrEmpty(stFileClear)) {
                        CadUtily.EliminaFile(stFileClear);
                    }
                }
            }
            CommonSet._tmpShapeFile = null;
            // memorizza la nuova dimensione delle righe da trattare...
            nRef = CommonSet.m_CadNesting.Square.NumRow;
            // crea un nuovo memorizzatore di file geometrie temporanee per eventuali square e rectmin...
            CommonSet._tmpShapeFile = new string[nRef];
            // Rows that are skipped or never reached keep an empty string, which marks them as
            // having no temporary geometry.
            for (i = 0; i < nRef; i++)
                CommonSet._tmpShapeFile[i] = string.Empty;
            // decifra il tipo di matching...
            bMasterMatch = CommonSet.m_CadNesting.Square.Works;
            // bMasterMatch decides whether default rows are tested at all, and bUseFlip adds the
            // auto-flip option and the second-side rotation further down.
            bUseFlip = CommonSet.IsActiveNestingFlip(false, true, false);
            tipo = tipNesting;
            // With the high-to-low setting, T-shape nesting is treated as rectangle nesting for
            // the rest of this method. That changes how slot boxes are merged and whether rotation
            // is tried.
            if (tipo == ClassSquare.TYPE_NEST.NEST_TSHAPE && CommonSet.bNest_HtoLow)
                tipo = ClassSquare.TYPE_NEST.NEST_RCT;
            // inizializza le variabili temporanee...
            rctTmp = new CAD_RECT3D();
            rctB = new CAD_RECT3D();
            rctT = new CAD_RECT3D();
            pntTmp = new CAD_PNT2D();
            tmpDbl = 0;
            dimX = 0;
            dimY = 0;
            // memorizza i fattori di scala globali...
            tmpUnit = CommonSet.m_CadNesting.Square.UnitPiece == 0 ? 1 : 0.03937007874015748;
            // The tool value goes the other way: with a non-zero unit setting it is multiplied by
            // 25.4, so FiTool 0.1 gives 2.54.
            tmpTecno = CommonSet.m_CadNesting.Square.UnitPiece == 0 ? CommonSet.m_CadNesting.Square.FiTool : CommonSet.m_CadNesting.Square.FiTool / 0.03937007874015748;
            // scorre le righe...
            bRetError = true;
            retError = 0;
            nErr = 0;
            nRef = 0;
            stFileSHP = string.Empty;
            uBuf = string.Empty;
            messaggio = string.Empty;
            sbuf = string.Empty;
            bok = false;
            stError = string.Empty;
            opti = string.Empty;
            stCustom = string.Empty;
            // soglie dei pezzi piccoli...
            tmpArea = Math.Abs(CommonSet.mNest_SmallArea * tmpUnit * tmpUnit);
            // The area is scaled by the factor squared because it is a surface. Both thresholds
            // are made positive.
            tmpSmallDim = Math.Abs(CommonSet.mNest_SmallDim * tmpUnit);
            // When no usable area is set, the small dimension squared is used instead; for
            // example, a small dimension of 30 gives an area of 900.
            if (tmpArea < epsQ * epsQ)
                tmpArea = tmpSmallDim * tmpSmallDim;
            // opzioni aggiuntive per i programmi di taglio...
            opti1 = string.Empty;
            // opti1 collects the small-part, multi-Z and attachment settings for cut rows. Each
            // threshold is written only when it is meaningful, so an area below epsQ squared or a
            // dimension not above epsQ is left out.
            if (CommonSet.mNest_ShapePrgSmall) {
                if (tmpArea >= epsQ * epsQ)
                    opti1 += STR_KSMALLAREA + CommonSet.FormattaQuota(tmpArea, _nDec, false);
                if (tmpSmallDim > epsQ)
                    opti1 += STR_KSMALLDIM + CommonSet.FormattaQuota(tmpSmallDim, _nDec, false);
            }
            if (CommonSet.bNest_ShapePrgMultiZ)
                opti1 += STR_KSMALLZETA + CommonSet.FormattaQuota(CommonSet.mNest_SmallZeta * tmpUnit, _nDec, false);
            if (CommonSet.bNest_ShapePrgAtt) {
                opti1 += STR_KATTITEMS + CommonSet.mNest_AttItems.ToString()
                    + STR_KATTDIST + CommonSet.FormattaQuota(CommonSet.mNest_AttDist * tmpUnit, _nDec, false)
                    + STR_KATTLL + CommonSet.FormattaQuota(CommonSet.mNest_AttLL * tmpUnit, _nDec, false)
                    + STR_KATTZETA + CommonSet.FormattaQuota(CommonSet.mNest_AttZeta * tmpUnit, _nDec, false)
                    + (CommonSet.bNest_AttTool ? STR_KATTTOOL : "");
            }
            // opzioni aggiuntive per le sagome...
            opti2 = string.Empty;
            // opti2 holds the same kind of settings for form rows, controlled by the
            // shape-specific flags. The two strings can therefore differ even though they use the
            // same thresholds.
            if (CommonSet.mNest_ShapeSmall) {
                if (tmpArea >= epsQ * epsQ)
                    opti2 += STR_KSMALLAREA + CommonSet.FormattaQuota(tmpArea, _nDec, false);
                if (tmpSmallDim > epsQ)
                    opti2 += STR_KSMALLDIM + CommonSet.FormattaQuota(tmpSmallDim, _nDec, false);
            }
            if (CommonSet.bNest_ShapeMultiZ)
                opti2 += STR_KSMALLZETA + CommonSet.FormattaQuota(CommonSet.mNest_SmallZeta * tmpUnit, _nDec, false);
            if (CommonSet.bNest_ShapeAtt) {
                opti2 += STR_KATTITEMS + CommonSet.mNest_AttItems.ToString()
                    + STR_KATTDIST + CommonSet.FormattaQuota(CommonSet.mNest_AttDist * tmpUnit, _nDec, false)
                    + STR_KATTLL + CommonSet.FormattaQuota(CommonSet.mNest_AttLL * tmpUnit, _nDec, false)
                    + STR_KATTZETA + CommonSet.FormattaQuota(CommonSet.mNest_AttZeta * tmpUnit, _nDec, false)
                    + (CommonSet.bNest_AttTool ? STR_KATTTOOL : "");
            }
            // Any piece still open is closed before the nesting database is started with the
            // exclusion setting, which the loop relies on for every FileLoadNesting call.
            CommonSet.mAuxPiece.FileClose();
            CommonSet.mAuxPiece.InitNestDB(CommonSet.nNest_Exclusion);
            // The grid stays disabled until the loop ends, because row cells and tags are written
            // while the rows are processed.
            dataPrg.Enabled = false;
            nRow = 0;
            for (nRow = 0; nRow < CommonSet.m_CadNesting.Square.NumRow; nRow++) {
                // legge la riga...
                CommonSet.m_CadNesting.Square.GetIdxRow(nRow, ref nItemRow, ref retError);
                if(nItemRow.bON){
                    messaggio = string.Empty;
                    nItemErrorText = "";
                    CadType.CastToInt(dataPrg.Rows[nRow].Tag, 0);
                    // All derived values are cleared first, so a row that is skipped below is
                    // stored without margins, master box or masks from an earlier run.
                    nItemRow.qbL = 0;
                    nItemRow.qbR = 0;
                    nItemRow.qbB = 0;
                    nItemRow.qbT = 0;
                    nItemRow.rctMaster.RectReset();
                    nItemRow.fiTecno = 0;
                    // Only form rows get a tool value here, and it is doubled when the shape
                    // correction setting is on.
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eFORM) {
                        nItemRow.fiTecno = tmpTecno;
                        if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eFORM && CommonSet.bNest_ShapeCrf) {
                            nItemRow.fiTecno = tmpTecno * 2;
                        }
                    }
                    nItemRow.mask_Nogeo = 0;
                    nItemRow.isSmall = false;
                    // Default and sheet rows are marked small by their nominal size: first by
                    // area, otherwise by either side. For example, with an area of 900, a 20 by 40
                    // row (800) is small.
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eDFLT || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eSHEET) {
                        if (tmpArea >= epsQ * epsQ && (nItemRow.L * nItemRow.H) <= tmpArea) {
                            nItemRow.isSmall = true;
                        }
                        else if (tmpSmallDim >= epsQ) {
                            if (nItemRow.L <= tmpSmallDim || nItemRow.H <= tmpSmallDim) {
                                nItemRow.isSmall = true;
                            }
                        }
                    }
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eSHEET || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eFORM) {
                        nItemRow.valCustB = 0;
                    }
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eDFLT || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eSHEET) {
                        nItemRow.stCustB = string.Empty;
                    }
                    // The reset row is written back before the test, so rows skipped by the next
                    // check still keep the cleared values.
                    CommonSet.m_CadNesting.Square.SetIdxRow(nRow, nItemRow, true, true);
                    // verifica se bisogna eseguire la prova...
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eSHEET || (!bMasterMatch && nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eDFLT)) {
                        continue;
                    }
                    dimS = nItemRow.S;
                    if (!CommonSet.m_CadNesting.Square.MatchZeta) {
                        // When Z matching is off, the row takes the S of the first sheet whose
                        // read code equals retError from the row read. If none matches, the row
                        // keeps its own S.
                        for (i = 0; i < CommonSet.m_CadNesting.Square.NumSheet; i++) {
                            CommonSet.m_CadNesting.Square.GetIdxSheet(i, ref nItemSheet, ref nErr);
                            if (nErr == retError) {
                                dimS = nItemSheet.S;
                                break;
                            }
                        }
                        nItemRow.S = dimS;
                    }
                    // cambiamento lettura exclusion...
                    stCustom = nItemRow.stCustC;
                    // For non-default rows, stCustB holds the path of the source shape. Default
                    // rows carry no such path.
                    if (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.eDFLT)
                        uBuf = nItemRow.stCustB;
                    else
                        uBuf = string.Empty;
                    stFileSHP = string.Empty;
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eFORM) {
                        // When a form row's source file is missing, the row is tested and its
                        // error is refreshed, and the fields are read again. If the file is still
                        // missing, the loop stops with the row's error text.
                        if (string.IsNullOrEmpty(uBuf) || !File.Exists(uBuf)) {
                            PrgTestRow(true, false);
                            PrgUpdateRowError(nRow, false);
                            stCustom = nItemRow.stCustC;
                            uBuf = nItemRow.stCustB;
                            if (string.IsNullOrEmpty(uBuf) || !File.Exists(uBuf)) {
                                messaggio = nItemErrorText;
                                retError = -1;
                                bRetError = false;
                                break;
                            }
                        }
                        // The form shape is imported into a temporary CAD file that acts as the
                        // load source. That file is deleted right after loading.
                        stFileSHP = CommonSet.GetTempFile(CommonSet.TEMP_FILE_CAD, "", "");
                        if (!CommonSet.ImportShapeToTcn(uBuf, stFileSHP, nItemRow)) {
                            messaggio = CommonSet.LeggiMessaggio(156, false);
                            retError = -1;
                            bRetError = false;
                            break;
                        }
                    }
                    // Auto-flip applies to every tested row except form rows.
                    if (bUseFlip && nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.eFORM)
                        opti = "/AUTOFLIP";
                    else
                        opti = string.Empty;
                    // Cut rows use the general tool value and the cut-program flags, and form rows
                    // use the shape tool value and the shape flags. Default rows get no tool
                    // option.
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eCUT) {
                        opti += "/tscut=" + _fiTecno.ToString(TPAFORMAT_1F1);
                        if (tipo != ClassSquare.TYPE_NEST.NEST_TSHAPE && CommonSet.mNest_ShapeRectALL)
                            opti += DBL_KFRM;
                        if (CommonSet.mNest_ShapePrgSmall) 			// SOLO nel caso di CUT/RECT...
                            opti += STR_KSMAP;
                        if (CommonSet.bNest_ShapePrgMultiZ)
                            opti += STR_KAZMA;
                        if (CommonSet.bNest_ShapePrgAtt)
                            opti += STR_KAGAP;
                    }
                    else if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eFORM) {
                        opti += "/tscut=" + _fiTecnoShape.ToString(TPAFORMAT_1F1);
                        if (CommonSet.mNest_ShapeSmall) 			// unico caso di shape small/assignment Z/ Att anche per la Square...
                            opti += STR_KSMAP;						// solo nel caso di CUT / RECT
                        if (CommonSet.bNest_ShapeMultiZ)
                            opti += STR_KAZMA;
                        if (CommonSet.bNest_ShapeAtt)
                            opti += STR_KAGAP;
                    }
                    // A fresh temporary file is reserved at this row's index, and the load writes
                    // the row's geometry into it.
                    CommonSet._tmpShapeFile[nRow] = CommonSet.GetTempFile(CommonSet.TEMP_FILE_CAD, "", "");
                    if (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.eFORM) {
                        // Non-form rows load the file named by the label, resolved against the
                        // product directory, and are scaled to L, H and the chosen S in that
                        // order. For example, 600, 400 and 20 produce three comma-separated
                        // values.
                        stFileSHP = CadUtily.ResolvePath(nItemRow.label, CommonSet.mCadSystem.GetDirProduct());
                        opti += "/SCALE=" + nItemRow.L.ToString(TPAFORMAT_1F1) + "," + nItemRow.H.ToString(TPAFORMAT_1F1) + "," + dimS.ToString(TPAFORMAT_1F1);
                        if (nItemRow.mirror)
                            opti += "/mirror";
                    }
                    // Default rows are loaded without extra options and without a second output
                    // file. Other rows get a new temporary file in uBuf as their second output,
                    // with opti1 for cut rows and opti2 for form rows.
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eDFLT)
                        retError = CommonSet.mAuxPiece.FileLoadNesting(stFileSHP, opti, nItemRow.arrVars, "", CommonSet._tmpShapeFile[nRow], uBuf, ref stCustom);
                    else {
                        uBuf = CommonSet.GetTempFile(CommonSet.TEMP_FILE_CAD, "", "");
                        retError = CommonSet.mAuxPiece.FileLoadNesting(stFileSHP, opti, nItemRow.arrVars, nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eCUT ? opti1 : opti2, CommonSet._tmpShapeFile[nRow], uBuf, ref stCustom);
                    }
                    // The imported form source is only needed for the load, so it is removed here.
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eFORM) {
                        CadUtily.EliminaFile(stFileSHP);
                        stFileSHP = string.Empty;
                    }
                    if (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.eDFLT) {
                        // For non-default rows, both output files must exist, or the load counts
                        // as failed even when it returned 0.
                        if (!File.Exists(CommonSet._tmpShapeFile[nRow]) || !File.Exists(uBuf))
                            retError = -1;
                    }
                    // On failure, the unused second output is deleted. A code of plus or minus 1
                    // gives a message built from the row type, and any other code gives the
                    // message for that code. The loop then stops.
                    if (retError != 0) {
                        if (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.eDFLT) {
                            CadUtily.EliminaFile(uBuf);
                        }
                        if (Math.Abs(retError) == 1)
                            messaggio = CommonSet.ReplaceMultMessaggio(2010, MsgFromTip(nItemRow.rowTipo), "");
                        else
                            messaggio = CommonSet.ShowError(null, 1, retError, "", false);
                        PrgUpdateRowError(nRow, 1, messaggio);
                        bRetError = false;
                        break;
                    }
                    // aggiorna il tipo di coordinate File...
                    if (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.eDFLT) {
                        CadUtily.EliminaFile(nItemRow.stCustB);
                        nItemRow.stCustB = uBuf;
                        dataPrg["cNestCustB", nRow].Tag = uBuf;
                    }
                    nRef = 0;
                    CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_EXCLUSION, STR_DBLQUOTE, ref nRef);
                    // valCustB becomes 1 only when the exclusion field in the descriptor parses to
                    // a positive value.
                    nItemRow.valCustB = (short)(nRef > 0 ? 1 : 0);
                    // aggiorna stringa exclusion...
                    CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_EXCLUSION, STR_DBLQUOTE, ref nRef);
                    nItemRow.stCustC = stCustom;
                    // legge lo stato rotable... 
                    noRotable = 0;
                    noMirrorx = 0;
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eDFLT ||
                        nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eCUT) {
                        if (!string.IsNullOrEmpty(stCustom)) {
                            CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_ROTABLE, STR_DBLQUOTE, ref noRotable);
                            CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_NOMIRRORX, STR_DBLQUOTE, ref noMirrorx);
                        }
                    }
                    // The mask packs the flags as bits: 1 for no rotation and 2 for no X mirror,
                    // so both set gives 3.
                    nRef = 0;
                    if (noRotable > 0)
                        nRef += 1;
                    if (noMirrorx > 0)
                        nRef += 2;
                    nItemRow.mask_Nogeo = (short)nRef;
                    // A row set to mirror whose geometry forbids X mirroring stops the loop, with
                    // the row marked using error flag 128.
                    if (noMirrorx > 0 && nItemRow.mirror) {
                        CommonSet.mCadPiece.GetNumError(PIEMSG_NO_MIRRORX, ref nErr, ref messaggio);
                        PrgUpdateRowError(nRow, 128, messaggio);
                        bRetError = false;
                        break;
                    }
                    // legge il file per aggiornare rct_min...
                    rctTmp.RectReset();
                    if (!string.IsNullOrEmpty(stCustom)) {
                        CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_LOWER_X, STR_DBLQUOTE, ref dimX);
                        CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_LOWER_Y, STR_DBLQUOTE, ref dimY);
                        rctTmp.RectSet(dimX, dimY, 0, dimX, dimY, 0);
                        CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_UPPER_X, STR_DBLQUOTE, ref dimX);
                        CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_UPPER_Y, STR_DBLQUOTE, ref dimY);
                        rctTmp.RectAdd(dimX, dimY, 0);
                    }
                    // For default rows, the margins are how far the box extends beyond 0 to L and
                    // 0 to H. For example, LX -5 and UX L+3 give qbL 5 and qbR 3, while LY 2 gives
                    // qbB 0.
                    if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eDFLT) {
                        // per i quadri ovviamente...
                        dimX = rctTmp.LX;
                        dimX = dimX >= 0 ? 0 : Math.Abs(dimX);
                        dimY = rctTmp.LY;
                        dimY = dimY >= 0 ? 0 : Math.Abs(dimY);
                        nItemRow.qbL = dimX;
                        nItemRow.qbB = dimY;
                        dimX = rctTmp.UX;
                        dimX = dimX <= nItemRow.L ? 0 : Math.Abs(dimX - nItemRow.L);
                        dimY = rctTmp.UY;
                        dimY = dimY <= nItemRow.H ? 0 : Math.Abs(dimY - nItemRow.H);
                        nItemRow.qbR = dimX;
                        nItemRow.qbT = dimY;
                    }
                    else if (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.eDFLT) {
                        tmpDbl = 0;
                        // For the other tested rows, the box becomes the master rectangle. A tool
                        // thickness above epsQ in the descriptor overrides fiTecno, and a positive
                        // small flag marks the row as small.
                        nItemRow.rctMaster.RectSet(PLN_XY, rctTmp);
                        CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_TOOL_THICK, STR_DBLQUOTE, ref dimX);
                        if (dimX > epsQ)		// possono essere osservazioni differenziate s0,ss...
                            nItemRow.fiTecno = dimX;
                        nRef = 0;
                        CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_IS_SMALL, STR_DBLQUOTE, ref nRef);
                        if (nRef > 0)
                            nItemRow.isSmall = true;
                        // spostati gli slot che NON considerano il FITOOL e non usano sotra-processing...
                        bok = false;
                        // The slot box is read only when the slot field is present, and its value
                        // is the lower X corner. bok records whether a slot box exists for the
                        // steps below.
                        if (CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX, STR_DBLQUOTE, ref dimX) > 0) {
                            CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX_LOWER_Y, STR_DBLQUOTE, ref dimY);
                            rctB.RectSet(dimX, dimY, 0, dimX, dimY, 0);
                            CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX_UPPER_X, STR_DBLQUOTE, ref dimX);
                            CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX_UPPER_Y, STR_DBLQUOTE, ref dimY);
                            rctB.RectAdd(dimX, dimY, 0);
                            bok = true;
                        }
                        // In T-shape nesting, the slot box is merged into the master rectangle.
                        // Otherwise, how far it extends past the box on each side becomes the
                        // margins; for example, box LX 0 and slot LX -4 give qbL 4.
                        if (tipo == ClassSquare.TYPE_NEST.NEST_TSHAPE & bok) {
                            // unisce con la geometria di taglio...
                            rctTmp.RectAdd(rctB);
                            nItemRow.rctMaster.RectSet(PLN_XY, rctTmp);
                        }
                        else if (tipo != ClassSquare.TYPE_NEST.NEST_TSHAPE & bok) {
                            // estensioni in tutte le direzioni...
                            dimX = rctB.LX;
                            dimX = dimX >= rctTmp.LX ? 0 : Math.Abs(dimX - rctTmp.LX);
                            dimY = rctB.LY;
                            dimY = dimY >= rctTmp.LY ? 0 : Math.Abs(dimY - rctTmp.LY);
                            nItemRow.qbL = dimX;
                            nItemRow.qbB = dimY;
                            dimX = rctB.UX;
                            dimX = dimX <= rctTmp.UX ? 0 : Math.Abs(dimX - rctTmp.UX);
                            dimY = rctB.UY;
                            dimY = dimY <= rctTmp.UY ? 0 : Math.Abs(dimY - rctTmp.UY);
                            nItemRow.qbR = dimX;
                            nItemRow.qbT = dimY;
                        }
                        // Rotation is tried only outside T-shape nesting, for rows with rotate
                        // above 0, and only when rectangle minimising is on or rotate is above 1.
                        // It needs the second output file, and the loop stops if that file is
                        // missing.
                        if (tipo != ClassSquare.TYPE_NEST.NEST_TSHAPE && nItemRow.rotate > 0) {
                            if (CommonSet.m_CadNesting.Square.RctMinimize || nItemRow.rotate > 1) {
                                if (string.IsNullOrEmpty(uBuf) || !File.Exists(uBuf)) {
                                    retError = -1;
                                    bRetError = false;
                                    messaggio = string.Empty;
                                    break;
                                }
                                // The line count is passed negated with a fixed 5. The call
                                // returns the rectangle rctT plus tmpDbl and pntTmp, which become
                                // the rotation arguments; a tmpDbl below 0.01 in magnitude leaves
                                // the geometry as it is.
                                nRef = CommonSet.ReadTextLines(uBuf, true);
                                CadGeo.GeometryToRect(uBuf, -nRef, 5, ref rctT, ref tmpDbl, ref pntTmp);
                                if (Math.Abs(tmpDbl) >= 0.01) {
                                    // imposta effetivamente il sample da girare...
                                    messaggio = CommonSet._tmpShapeFile[nRow];
                                    opti = CommonSet.FormattaQuota(pntTmp, TPAFORMAT_2F3, _nDec) + STR_COMMA + CommonSet.FormattaQuota(tmpDbl, 3, false);
                                    retError = CommonSet.mAuxPiece.FileLoad(CommonSet._tmpShapeFile[nRow], PIEFORM_LAYERONLY);
                                    CommonSet.mAuxPiece.ActiveSideEx(1, 0);
                                    // Side 1 is always rotated. Side 2 is rotated too only when
                                    // flip is active, the row is not a form, side 1 succeeded and
                                    // side 2 has items.
                                    retError = CommonSet.mAuxPiece.Tool(CAD_TOOL.TOOL_RUOTA, STR_DEPTH + nDepth.ToString(), TOOL_DIRECT, opti, "", ref sbuf);
                                    if(retError == 0 && bUseFlip && nItemRow.rowTipo !=  ClassSquare.TYPE_ROW_NEST.eFORM){
                                        if (CommonSet.mAuxPiece.LavsCount(2) > 0) {
                                            CommonSet.mAuxPiece.ActiveSideEx(2, 0);
                                            retError = CommonSet.mAuxPiece.Tool(CAD_TOOL.TOOL_RUOTA, STR_DEPTH + nDepth.ToString(), TOOL_DIRECT, opti, "", ref sbuf);
                                        }
                                    }
                                    // A failed rotation clears rotate and updates whichever grid
                                    // column is visible. bRetError stays true, so the loop goes on
                                    // and the method can still return 0.
                                    if (retError != 0) {
                                        nItemRow.rotate = 0;
                                        if (dataPrg.Columns["cNestRctMin"].Visible)
                                            dataPrg["cNestRctMin", nRow].Value = false;
                                        else
                                            dataPrg["cNestRotate", nRow].Value = ((DataGridViewComboBoxColumn)dataPrg.Columns["cNestRotate"]).Items[nItemRow.rotate];
                                    }
                                    else {
                                        if (bok) {
                                            messaggio = CommonSet.GetTempFile(CommonSet.TEMP_FILE_CAD, "", "");
                                        }
                                        CommonSet.mAuxPiece.FileStore(messaggio, "");
                                    }
                                    if (retError == 0) {
                                        // Without a slot, the rotated rectangle becomes the master
                                        // and the margins are cleared. With a slot, the stored
                                        // file is reloaded with layer-only and tool options,
                                        // copied over the row file, and the box and slot margins
                                        // are recomputed.
                                        if (!bok) {
                                            // per il rct_min ovviamente...
                                            nItemRow.rctMaster.RectSet(PLN_XY, rctT);
                                            nItemRow.qbL = 0;
                                            nItemRow.qbB = 0;
                                            nItemRow.qbR = 0;
                                            nItemRow.qbT = 0;
                                        }
                                        else {
                                            // rilegge le caratteristiche - sicuramente la box - poiche' corretta...
                                            opti = PIEFORM_LAYERONLY;
                                            if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eCUT && CommonSet.mNest_ShapeRectALL)
                                                opti += DBL_KFRM;
                                            opti += STR_KTOOL + (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.eCUT ? _fiTecno.ToString(TPAFORMAT_1F1) : _fiTecnoShape.ToString(TPAFORMAT_1F1));
                                            retError = CommonSet.mAuxPiece.FileLoadNesting(messaggio, opti, "", "", "", "", ref stCustom);
                                            if (retError == 0) {
                                                CadUtily.CopiaFile(messaggio, CommonSet._tmpShapeFile[nRow]);
                                                CadUtily.EliminaFile(messaggio);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_LOWER_X, STR_DBLQUOTE, ref dimX);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_LOWER_Y, STR_DBLQUOTE, ref dimY);
                                                rctTmp.RectSet(dimX, dimY, 0, dimX, dimY, 0);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_UPPER_X, STR_DBLQUOTE, ref dimX);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_BOX_UPPER_Y, STR_DBLQUOTE, ref dimY);
                                                rctTmp.RectAdd(dimX, dimY, 0);
                                                nItemRow.rctMaster.RectSet(PLN_XY, rctTmp);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX, STR_DBLQUOTE, ref dimX);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX_LOWER_Y, STR_DBLQUOTE, ref dimY);
                                                rctB.RectSet(dimX, dimY, 0, dimX, dimY, 0);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX_UPPER_X, STR_DBLQUOTE, ref dimX);
                                                CadStr.SbufToOneField(stCustom, CostCST.CST_EL_FMT_SLOT_BOX_UPPER_Y, STR_DBLQUOTE, ref dimY);
                                                rctB.RectAdd(dimX, dimY, 0);
                                                dimX = rctB.LX;
                                                dimX = dimX >= rctTmp.LX ? 0 : Math.Abs(dimX - rctTmp.LX);
                                                dimY = rctB.LY;
                                                dimY = dimY >= rctTmp.LY ? 0 : Math.Abs(dimY - rctTmp.LY);
                                                // Margins smaller than epsQ are dropped to 0 so that
                                                // rounding left by the rotation does not create a
                                                // margin.
                                                nItemRow.qbL = (dimX >= epsQ ? dimX : 0);
                                                nItemRow.qbB = (dimY >= epsQ ? dimY : 0);
                                                dimX = rctB.UX;
                                                dimX = dimX <= rctTmp.UX ? 0 : Math.Abs(dimX - rctTmp.UX);
                                                dimY = rctB.UY;
                                                dimY = dimY <= rctTmp.UY ? 0 : Math.Abs(dimY - rctTmp.UY);
                                                nItemRow.qbR = (dimX >= epsQ ? dimX : 0);
                                                nItemRow.qbT = (dimY >= epsQ ? dimY : 0);
                                            }
                                            else {
                                                CadUtily.EliminaFile(messaggio);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The row is stored with its derived values and the piece is closed before the
                    // next row. The loop stops after this store when an error was flagged.
                    CommonSet.m_CadNesting.Square.SetIdxRow(nRow, nItemRow, false, false);
                    CommonSet.mAuxPiece.FileClose();
                    if (!bRetError) break;
                }
            }
            CommonSet.mAuxPiece.FileClose();
            // ripristino...dB1
            CommonSet.mAuxPiece.InitNestDB();
            dataPrg.Enabled = true;
            // A stop that left retError at 0, such as the mirror check, is turned into -1 so that
            // callers never see 0 on failure.
            if (!bRetError && retError == 0) retError = -1;
            stError = string.Empty;
            if (!bRetError) {
                // The line uses the 1-based row number and the label from the last row read; for
                // example, nRow 2 is shown as 3.
                stError += (nRow + 1).ToString() + " - 'E' - " + nItemRow.label + " : " + messaggio + "\r\n";
            }
            return bRetError ? (short)0 : retError ;
        }
    }
}
