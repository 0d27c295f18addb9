/*
 * Handles the toolbar of a nesting editor that holds two grids, piece rows on tab 0 (dataPrg) and
 * sheet rows on tab 1 (dataSheet), by dispatching on the clicked button's name. Commands insert,
 * copy, delete, clear and reorder rows, re-test all pieces, and import files as piece rows, either
 * one by one, several at once, through a CSV list, or as shapes converted to temporary files. Rows
 * move through the nItemRow and nItemSheet buffers: PrgReadRow or SheetReadRow fill them and
 * PrgTableInitRow or SheetTableInitRow write them back to the grid. Each imported piece is first
 * staged in the shared CommonSet.strCSV record, with CommonSet.mAuxPiece opened and closed around
 * every file read. Most branches end at the EndEvents label, which renumbers rows and raises the
 * change notifications.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

using DevComponents.DotNetBar;

using RalneVo.CadGeos.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLabel;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo {
	public partial class ctrlNesting : System.Windows.Forms.UserControl {
		/// <summary>
		/// Every branch except btnSingle, btnView and the early guards passes through EndEvents, so
		/// row renumbering, BarsUpdate and the modified flags are handled there once rather than in
		/// each branch.
		/// </summary>
		private void Bars_ItemClick(object sender, System.EventArgs e) {
			// Returns without changing any state. mIsInEvent is the re-entry guard: it is set
			// before any dialog can open and cleared at the end or just before the two early
			// returns for the toggle buttons.
			if((DesignMode) || (!barNesting.Enabled) || (!mEnableEdit) || (mIsInEvent))
				return;
			// While a nesting run is in progress, every toolbar command is ignored.
			if(CommonSet.mNest_InProcess)
				return;
			// Calls the grid's mouse-leave handler directly with null arguments, so any hover
			// state is dropped before rows change.
			DataPrg_CellMouseLeave(null, null);
			// Compares the exact runtime type name, so only a plain ButtonItem continues; any
			// other sender ends here with mIsInEvent still false.
			if(sender == null ||
				sender.GetType().Name != "ButtonItem")
				return;
			mIsInEvent = true;
			// Keeps the incoming edit flag. mEditModify is then cleared so EndEvents can tell
			// whether this command changed anything, and it restores the flag when nothing
			// changed.
			bool IsModify = mEditModify;
			ButtonItem btnitem = (ButtonItem)sender;
			// Tab 0 is the piece grid and tab 1 the sheet grid. Any other tab leaves nCount at 0
			// and nRow at -1, which disables the row commands below.
			int nSheet = tabSheet.SelectedTabIndex;
			int nRow = -1;
			int nCount = 0;
			int i, ii = 0, insertRow;
			if(nSheet == 0){
				nCount = dataPrg.RowCount;
				// Without a current row, nRow falls on the last row; on an empty grid that is 0 -
				// 1 = -1.
				nRow = (dataPrg.CurrentRow != null ? dataPrg.CurrentRow.Index : nCount - 1);
			}else if(nSheet == 1){
				nCount = dataSheet.RowCount;
				nRow = (dataSheet.CurrentRow != null ? dataSheet.CurrentRow.Index : nCount - 1);
			}
			// nRes holds library return codes, with 0 tested as success; nFormat receives a reader
			// or format code.
			short nRes = 0, nFormat = 0;
			// Controls how CSV dimensions merge with file dimensions: -1 asks the user once, 1
			// keeps CSV values unless they are too small, and 0 takes the file values.
			short nState = -1;
			// Conversion type for imported files. A value of 0 or more routes each file through
			// OnPrgImport, and -2 marks the start of probing a CSV list.
			int nIsMulti = 0;
			bool bCancel = false;
			mEditModify = false;
			DialogResult showOverWrite = DialogResult.None;
			string resPath = string.Empty;
			// nSingles counts files that were skipped or failed, and nValid counts rows added;
			// both appear in the final summary message.
			int nSingles =  0; 
			int nRows = 0;
			int nTop = 0;
			int nValid = 0;
			string[] nameRow = null;
			string[] datRow = null;
			// bIsCSV means each file is converted with OnPrgImport, bImportCSV means the chosen
			// file is a CSV list of pieces, and bImportShape means DXF or tcn shapes are turned
			// into temporary files.
			bool bIsCSV = false;
			bool bImportCSV = false;
			bool bImportShape = false;
			bool bVerbose = false;
			bool bWriteOver = false;
			bool bLoadTecno, bRetryPlain;
			string sFile = string.Empty;
			string sFileCSV = string.Empty;
			string sFileOut = string.Empty;
			string sDescr = string.Empty;
			// Output folder passed to OnPrgImport; it is replaced when conversion is active.
			string sAppPath = CommonSet.mCadSystem.GetDirProduct();
			string vTip = btnitem.Name;
			// On an empty piece grid, "new row" has no row to copy, so it becomes open when
			// btnOpenM is visible and otherwise insert rectangle.
			if((nSheet == 0) && (vTip == "btnNewRow") && (nCount == 0))
				vTip = btnOpenM.Visible ? "btnOpen" : "btnIns";
			// Piece rows are capped at 300, here and in every import path.
			if(vTip == "btnIns" && nSheet == 0 && nCount < 300){
				OnReportMessage("'" + btnitem.Tooltip + ".", false);
				// The new rectangle starts as a copy of the current row's values held in nItemRow.
				PrgReadRow(nRow);				
				nItemRow.rowTipo = ClassSquare.TYPE_ROW_NEST.RCT_RCT;
				// The new rectangle owns no temporary file; the current row keeps its own.
				nItemRow.stCustB = string.Empty;
				// Inserts just below the current row, so current row 4 gives a new row at 5; on an
				// empty grid nRow is -1 and becomes RowCount, which is 0.
				nRow = (nRow >= 0 ? nRow + 1 : dataPrg.RowCount);
				// The first row gets a def_Piece square, with thickness taken from the selected
				// sheet or, if none is selected, the first sheet.
				if(nRow == 0){
					nItemRow.L = nItemRow.H = def_Piece;
					if(dataSheet.RowCount > 0){
						SheetReadRow(dataSheet.CurrentRow != null ? dataSheet.CurrentRow.Index : 0);
						nItemRow.S = nItemSheet.S;
					}
				}
				// A copied quantity of 0 becomes 1.
				if(nItemRow.N == 0)
					nItemRow.N = 1;
				dataPrg.Rows.Insert(nRow, 1);
				PrgTableInitRow(nRow, true);
				// bState keeps the test result for the row.
				bState = PrgTestRow(true, false);
				PrgUpdateRowError(nRow, false);
				mEditModify = true;
				goto EndEvents;
			}else if(vTip == "btnOpen" || vTip == "btnOpenM" || vTip == "btnOpenC" || vTip == "btnInsM"){
				if(nSheet == 0){
					// Any open auxiliary piece is closed and the nest DB is initialised with the
					// exclusion setting before dialogs open; it is initialised again without that
					// argument once the import finishes.
					CommonSet.mAuxPiece.FileClose();
					CommonSet.mAuxPiece.InitNestDB(CommonSet.nNest_Exclusion);
					OnReportMessage("'" + btnitem.Tooltip + ".", false);
					// In single-insert mode, except for btnInsM, the main form's import dialog
					// picks one file and returns a full path, which is split into resPath and the
					// file name.
					if(vTip != "btnInsM" && bInsertSingle) {
						// mViewNesting is switched off only while the dialog is open.
						CommonSet.mViewNesting = false;
						datRow = new string[1];
						CommonSet.mImpDXF_args = "tecno_w=" + _fiTecnoShape.ToString(CultureInfo.InvariantCulture);
						datRow[0] = CommonSet.MyFormMain.ImportPrgDialog(BARINFO_TAB.Dev_Nest, this, vTip == "btnOpenC" ? 1 : 0, string.Empty, string.Empty, btnitem.Tooltip);
						CommonSet.mViewNesting = true;
						if(string.IsNullOrEmpty(datRow[0])){
							datRow = null;
						}else{
							bVerbose = true;
							bWriteOver = false;
							resPath = Path.GetDirectoryName(datRow[0]);
							datRow[0] = Path.GetFileName(datRow[0]);
							if(vTip == "btnOpenC")
								bImportShape = true;
							else{
								// The dialog's conversion id decides whether the file is
								// converted; 0 or more sets bIsCSV.
								nIsMulti = CommonSet.strOpenResult.nIdConv;
								if(nIsMulti >= 0)
									bIsCSV = true;
							}
						}
					}else if(vTip == "btnOpen" || vTip == "btnOpenM"){
						// apertura di piu' files
						frmOpenMulti frmMulti = new frmOpenMulti();
						frmMulti.Text = btnitem.Tooltip;
						if(frmMulti.ShowDialog(this) == DialogResult.OK){
							bVerbose = frmMulti.Verbose;
							bWriteOver = frmMulti.WriteOver;
							resPath = CommonSet.mPathReadMulti;
							nIsMulti = CommonSet.mTipoReadMulti;
							if(nIsMulti >= 0)
								bIsCSV = true;
							datRow = new string[frmMulti.sN.Length];
							nTop = 0;
							for(; nTop < frmMulti.sN.Length; nTop++)
								datRow[nTop] = frmMulti.sN[nTop];
						}
						// Errors while disposing the form are ignored.
						try{
							frmMulti.Dispose();
							frmMulti = null;
						}catch{}
					}else{
						// apertura di 1 file
						if(vTip == "btnOpenC")
							bImportShape = true;
						else
							bImportCSV = true;
						OpenFileDialog dOpen = new OpenFileDialog();
						dOpen.Reset();
						dOpen.Title = btnitem.Tooltip;
						dOpen.ShowHelp = false;
						dOpen.ShowReadOnly = false;
						dOpen.CheckFileExists = true;
						dOpen.CheckPathExists = true;
						// Only shape import allows multiple selection. resPath briefly holds the
						// filter string, the .cnt filter is added only when bit 0 of mKeyHight3 is
						// set, and resPath is overwritten with the folder once a file is chosen.
						if(bImportShape){
							dOpen.Multiselect = true;
							resPath = "Dxf (*.dxf)|*.dxf|Tecno (*.tcn)|*.tcn";
							if((CommonSet.mKeyHight3 & 1) != 0)
								resPath += "|Tecno old (*.cnt)|*.cnt";
							dOpen.Filter = resPath;
							dOpen.FilterIndex = 1;
						}
						// Starts in the last used folder if it still exists, otherwise in the
						// product folder.
						if(!string.IsNullOrEmpty(CommonSet.strOpen.bFileDlgInitialDirectory) &&
							Directory.Exists(CommonSet.strOpen.bFileDlgInitialDirectory)){
							dOpen.InitialDirectory = CommonSet.strOpen.bFileDlgInitialDirectory;
						}else
							dOpen.InitialDirectory = CommonSet.mCadSystem.GetDirProduct();
						if(dOpen.ShowDialog(this) == DialogResult.OK){
							// The chosen folder becomes both resPath and the initial folder for
							// the next dialog.
							resPath = CommonSet.strOpen.bFileDlgInitialDirectory = Path.GetDirectoryName(dOpen.FileName);
							bVerbose = true;
							// SafeFileNames holds names without folders; each is joined to resPath
							// when read.
							if(dOpen.SafeFileNames.Length != 0){
								datRow = new string[dOpen.SafeFileNames.Length];
								nTop = 0;
								for(; nTop < dOpen.SafeFileNames.Length; nTop++)
									datRow[nTop] = dOpen.SafeFileNames[nTop];
							}
						}
						try{
							dOpen.Dispose();
							dOpen = null;
						}catch{}
					}
					// A cancelled or empty choice is reported and the command ends.
					if(datRow == null || datRow.Length == 0){
						OnReportMessage(strMsgReadOp + CommonSet.LeggiMessaggio(143, false), true);
						goto EndEvents;
					}
					CommonSet.mAuxPiece.FileClose();
					nameRow = null;
					// First scan of a CSV list: it stops at the first line containing ',' or ';'.
					// Only if that line passes IsFormatValid is the user asked. Yes makes it the
					// reading format in sFileCSV, No keeps the default format, and Cancel aborts.
					// After Yes or No, showOverWrite is Yes, so the two passes below skip that
					// line.
					if(bImportCSV){
						// solo per csv
						ii = 0;
						nTop = 0;
						sFile = resPath + @"\" + datRow[0];
						bCancel = false;
						showOverWrite = DialogResult.None;
						sFileCSV = string.Empty;
						try{
							using(StreamReader f = new StreamReader(File.Open(sFile, FileMode.Open, FileAccess.Read, FileShare.Read))){
								while(!f.EndOfStream){
									sFileOut = f.ReadLine();
									if(!string.IsNullOrEmpty(sFileOut) && sFileOut.IndexOfAny(new char[]{',',';'}) >= 0){
										if(!CommonSet.strCSV.IsFormatValid(sFileOut))
											break;
										showOverWrite = CommonSet.MessageShow(this, 
											"'" + sFile + "." + Environment.NewLine + CommonSet.LeggiMessaggio(2019, false),
											btnitem.Tooltip,
											"'" + sFileOut + "'",
											MessageBoxButtons.YesNoCancel,
											MessageBoxIcon.Question);
										if(showOverWrite == DialogResult.Cancel)
											bCancel = true;
										else if(showOverWrite == DialogResult.Yes)
											sFileCSV = sFileOut;
										showOverWrite = DialogResult.Yes;
										break;
									}
								}
							}
						}catch(Exception ex){
							CommonSet.MessageShow(this,
								CommonSet.LeggiMessaggio(1446, false) + "\n" + ex.Message,
								"",
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							bCancel = true;
						}
						if(bCancel){
							OnReportMessage(strMsgReadOp + CommonSet.LeggiMessaggio(143, false), true);
							datRow = null;
							nameRow = null;
							goto EndEvents;
						}
						// Pass 0 counts the accepted lines in nTop and sizes the arrays; pass 1
						// fills datRow with labels and nameRow with normalised settings. A line is
						// accepted if it is enabled and either IsMaskTypeRow(false, true, ...)
						// holds with a label naming an existing file in the folder, or there is no
						// usable label and both L and H exceed 1. For example, an unlabelled 500
						// by 300 line is accepted and a 0.5 by 300 line is rejected.
						for(int nPass = 0; nPass < 2; nPass++){
							try{
								using(StreamReader f = new StreamReader(File.Open(sFile, FileMode.Open, FileAccess.Read, FileShare.Read))){
									nSingles = 0;
									while(!f.EndOfStream){
										sFileOut = f.ReadLine();
										if(!string.IsNullOrEmpty(sFileOut)){
											if(sFileOut.IndexOf(',') >= 0 ||
												sFileOut.IndexOf(';') >= 0){
												// Skips the first delimited line when the first scan
												// treated it as a format line.
												if(nSingles == 0 && showOverWrite == DialogResult.Yes){
													// non considero per il solo overwrite
													nSingles++;
													continue;
												}
												nSingles++;
												// Parses with the chosen format line if there is
												// one, otherwise the default bNest_CSVformat, in the
												// project unit.
												CommonSet.strCSV.ReadSettings(sFileOut, (!string.IsNullOrEmpty(sFileCSV) ? sFileCSV : CommonSet.bNest_CSVformat), unitProject);
												if(CommonSet.strCSV._bON){
													if((CommonSet.IsMaskTypeRow(false, true, false, false, false) &&
														!string.IsNullOrEmpty(CommonSet.strCSV._label) &&
														File.Exists(resPath + @"\" + CommonSet.strCSV._label)) ||
														((string.IsNullOrEmpty(CommonSet.strCSV._label) || !CommonSet.IsMaskTypeRow(false, true, false, false, false)) &&
														(CommonSet.strCSV._L > 1d && CommonSet.strCSV._H > 1d))
													){
														// nCount holds the pass-0 count here. If pass 1
														// accepts more lines than pass 0, nTop is reset to
														// 0, which leads to the warning after the loop.
														if(nPass > 0 && nTop < nCount){
															datRow[nTop] = CommonSet.strCSV._label;
															nameRow[nTop] = CommonSet.strCSV.WriteSettings();
														}else if(nPass > 0){
															// too much...
															nTop = 0;
															break;
														}
														nTop++;
													}
												}
											}
										}
									}
								}
							}catch(Exception ex){
								// A read error sets nTop to -1, which also ends in the warning.
								CommonSet.MessageShow(this,
									CommonSet.LeggiMessaggio(1446, false) + "\n" + ex.Message,
									"",
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
								nTop = -1;
								datRow = null;
								nameRow = null;
								break;
							}
							// Pass 0 with no accepted line leaves nTop at 0, so the warning is
							// shown. Otherwise the arrays get empty strings and nTop is reset for
							// pass 1.
							if(nPass == 0){
								if(nTop <= 0)
									break;
								nameRow = new string[nTop];
								datRow = new string[nTop];
								for(nRows = 0; nRows < nTop; nRows++){
									nameRow[nRows] = string.Empty;
									datRow[nRows] = string.Empty;
								}
								nCount = nTop;
								nTop = 0;
							}else if(nTop > 0){
								nIsMulti = -2;
								ii = 0;
								if(!CommonSet.IsMaskTypeRow(false, true, false, false, false))
									break;
								for(nRows = 0; nRows < nTop; nRows++){
									if(!string.IsNullOrEmpty(datRow[nRows]) &&
										File.Exists(resPath + @"\" + datRow[nRows])){
										ii++;
										sFileOut = string.Empty;
										if(CommonSet.mAuxPiece.FileType(resPath + @"\" + datRow[nRows], "", out sFileOut) == 0)
											break;
										nFormat = (short)CommonSet.RecognizeFormat(resPath + @"\" + datRow[nRows]);
										if(nFormat >= 0){
											nIsMulti = nFormat;
											break;
										}
										ii = -1;
										break;
									}
								}
								if(nIsMulti < 0)
									break;
								bIsCSV = true;
								break;
							}
						}
						// nTop of 0 or less selects one warning text and ii of -1 the other.
						if((nTop <= 0) || (ii < 0)){
							CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nTop <= 0 ? 1446 : 107, false),
								btnitem.Tooltip,
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							goto EndEvents;
						}
						bCancel = false;
						// If any listed file exists, the multi-open form is shown preloaded with
						// names, folder and conversion type; closing it without OK cancels the
						// import.
						if(ii > 0){
							// verifico se multifile oppure no
							frmOpenMulti frmMulti = new frmOpenMulti();
							frmMulti.Text = btnitem.Tooltip;
							frmMulti.sN = new string[nTop];
							for(nRows = 0; nRows < nTop; nRows++)
								frmMulti.sN[nRows] = datRow[nRows];
							bCancel = true;
							CommonSet.mPathReadMulti = resPath;
							CommonSet.mTipoReadMulti = (short)nIsMulti;
							if(frmMulti.ShowDialog(this) == DialogResult.OK){
								bVerbose = frmMulti.Verbose;
								bWriteOver = frmMulti.WriteOver;
								bCancel = false;
							}
							try{
								frmMulti.Dispose();
								frmMulti = null;
							}catch{}
						}
						if(bCancel){
							nameRow = null;
							datRow = null;
							goto EndEvents;
						}
					}
					// Exceeding 300 rows only warns. After Yes, files beyond the cap are counted
					// as skipped inside the loop.
					nCount = dataPrg.RowCount;
					if(nCount + datRow.Length > 300){
						if(CommonSet.MessageShow(this,
							CommonSet.ReplaceMultMessaggio(1968, 300.ToString(), "") + "\n" +
							CommonSet.LeggiMessaggio(1496, false),
							btnitem.Tooltip,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question) == DialogResult.No){
							nameRow = null;
							datRow = null;
							goto EndEvents;
						}
					}
					// mApplyOpenMulti defaults to 2 and becomes 1 when any apply option is enabled
					// and either mImpApplyYesNo is 0 or the user answers Yes. Converted programs
					// go to mPathWriteMulti, or next to their source in single-insert mode.
					if(bIsCSV){
						CommonSet.mApplyOpenMulti = 2;
						if(CommonSet.mImpApplModel.bEnable > 0 || CommonSet.mImpApplSetup.bEnable > 0 ||
							CommonSet.mImpApplPoint.bEnable > 0 || CommonSet.mImpApplMin.bEnable > 0 || CommonSet.mImpApplMax.bEnable > 0 ||
							CommonSet.mImpApplLink.bEnable > 0 || CommonSet.mImpApplZeta.bEnable > 0)
						{
							// definisco se applico gli apprendimenti oppure no
							if(CommonSet.mImpApplyYesNo == 0 || CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(185, false), "",
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) == DialogResult.Yes)
								CommonSet.mApplyOpenMulti = 1;
						}
						CommonSet.strOpen.bCopia = false;
						CommonSet.mOpenMulti = true;
						sAppPath = !bInsertSingle ? CommonSet.mPathWriteMulti : resPath;
					}
					// Only a CSV list whose files are converted starts by asking about dimension
					// conflicts; every other import keeps CSV values unless they are too small.
					nState = (short)(bImportCSV && bIsCSV ? -1 : 1);
					// Uses the tecno load for btnOpenM, or for a plain program open when the
					// nesting type is not NEST_RSHAPE and IsMaskTypeRow(false, false, true, ...)
					// holds.
					bLoadTecno = vTip == "btnOpenM";
					if(!bLoadTecno && !bImportShape && !(bImportCSV && bIsCSV) && tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE && CommonSet.IsMaskTypeRow(false, false, true, false, false))
						bLoadTecno = true;
					// Allows a retry without tecno options when the tecno load fails.
					bRetryPlain = (vTip == "btnOpen" || CommonSet.IsMaskTypeRow(false, true, false, false, false));
					// inizio lettura
					nValid = 0;
					nSingles = 0;
					// leggo i files, 1 o piu...
					insertRow = dataPrg.RowCount;
					for(nTop = 0; nTop < datRow.Length; nTop++){
						string sTempFile = string.Empty;
						// Cleared for each file so values from the previous file do not carry
						// over.
						nsNoempty = 0;
						actSetting.Initialize();
						// CSV slots that pass 1 left empty are skipped.
						if(bImportCSV && string.IsNullOrEmpty(datRow[nTop]) && string.IsNullOrEmpty(nameRow[nTop]))
							continue;
						_unit = unitProject;
						// At 300 rows, every remaining file is counted as skipped.
						if(dataPrg.RowCount == 300){
							nSingles += datRow.Length - nTop;
							OnReportMessage("." + CommonSet.ReplaceMultMessaggio(1968, 300.ToString(), ""), false);
							break;
						}
						// lettura del csv
						if(bImportCSV){
							// Re-reads the settings line written by WriteSettings in pass 1.
							CommonSet.strCSV.ReadSettings(nameRow[nTop], 0);
							// correggo per le unita e queste proprieta come previsto
							nRes = 0;
							// A fiber given as a name is looked up case-insensitively in
							// mNestPanels entries 1 to 50 and replaced by its index; a numeric
							// fiber is used as is. Unmatched names and values above 50 become 0,
							// so "75" is stored as "0".
							if(!string.IsNullOrEmpty(CommonSet.strCSV._fiber) && 
								!CadType.IsNumeric(CommonSet.strCSV._fiber, true)){
								nRes = 0;
								for(ii = 1; ii <= 50; ii++){
									if(string.Compare(CommonSet.mNestPanels[ii, 0], CommonSet.strCSV._fiber, StringComparison.InvariantCultureIgnoreCase) == 0){
										nRes = (short)ii;
										break;
									}
								}
							}else if(!string.IsNullOrEmpty(CommonSet.strCSV._fiber) &&
								CadType.IsNumeric(CommonSet.strCSV._fiber, true)){
								nRes = (short)CadType.CastToInt(CommonSet.strCSV._fiber, 0);
							}
							if(nRes > 50)
								nRes = 0;
							CommonSet.strCSV._fiber = nRes.ToString();
							// Limits the quantity to 0–999, order to 0–100, grain and rotate to
							// 0–2, and mirror to 0 or 1.
							CommonSet.strCSV._N = CommonSet.TestRange(CommonSet.strCSV._N, 0, 999);
							CommonSet.strCSV._order = (short)CommonSet.TestRange(CommonSet.strCSV._order, 0, 100);
							CommonSet.strCSV._grain = (short)CommonSet.TestRange(CommonSet.strCSV._grain, 0, 2);
							CommonSet.strCSV._rotate = (short)CommonSet.TestRange(CommonSet.strCSV._rotate, 0, 2);
							CommonSet.strCSV._mirror = (short)(CommonSet.strCSV._mirror > 0 ? 1 : 0);
							if(bIsCSV) {
								CommonSet.strCSV._arrVars = string.Empty;
							}
						}else{
							// A file not listed in a CSV starts from a fresh record in the current
							// unit.
							CommonSet.strCSV.Initialize(_unit);
						}
						sFileCSV = string.Empty;
						sFileOut = string.Empty;
						ClassSquare.TYPE_ROW_NEST nTipo = (bImportShape ? ClassSquare.TYPE_ROW_NEST.SHAPE : ClassSquare.TYPE_ROW_NEST.PROGRAM);
						// Reads a file unless this is a CSV line without a label, or
						// IsMaskTypeRow(false, true, ...) does not hold; those lines become plain
						// rectangles.
						if(!bImportCSV || (!string.IsNullOrEmpty(datRow[nTop]) && CommonSet.IsMaskTypeRow(false, true, false, false, false))){
							sFileOut = resPath + @"\" + datRow[nTop];
							OnReportMessage("." + sFileOut + ": ", false);
							if(!File.Exists(sFileOut)){
								OnReportMessage(CommonSet.LeggiMessaggio(113, false), true);
								nSingles++;
								continue;
							}
							bCancel = false;
							// OnPrgImport converts the file and leaves the result path in
							// m_PrgPathName. After a failure, Cancel in the verbose message stops
							// the whole loop, and mVerifyChecked turns off further messages.
							if(bIsCSV){
								// richiamo direttamente la conversione in prg
								OnPrgImport(
									sFileOut,
									(short)nIsMulti,
									string.Empty,
									sAppPath,
									bVerbose, 
									bWriteOver,
									ref bCancel);
								if(bCancel){
									OnReportMessage(". ", true);
									if(bVerbose && CommonSet.mResultMessageShow == DialogResult.Cancel)
										break;
									if(bVerbose && CommonSet.mVerifyChecked)
										bVerbose = false;
									nSingles++;
									continue;
								}
								sFileOut = CommonSet.m_PrgPathName;
							}else if(bImportShape){
								// A shape is written to a new temporary file, which is deleted
								// again on failure. On success its dimensions are raised to at
								// least minSizePiece.
								sTempFile = CommonSet.GetTempFile(tempBASE, "", "");
								nRes = CommonSet.ImportShapeToTcn(sFileOut, sTempFile, "", "tecno_w=" + _fiTecnoShape.ToString(CultureInfo.InvariantCulture), ref prgDescr, ref _unit, ref dimL, ref dimH, ref dimS);
								if(nRes != 0){
									CadUtily.EliminaFile(sTempFile);
									sTempFile = string.Empty;
									bCancel = true;
									OnReportMessage(CommonSet.LeggiMessaggio(108, false) + ". " , true);
									if(bVerbose){
										CommonSet.mResultMessageShow = CommonSet.MessageShow(this,
											"'" + sFileOut + "'\n" + CommonSet.LeggiMessaggio(108, false) + "\n" + CommonSet.LeggiMessaggio(nRes, false),
											"",
											MessageBoxButtons.OKCancel,
											MessageBoxIcon.Warning,
											true);
										if(CommonSet.mResultMessageShow == DialogResult.Cancel){
											break;
										}
										if(CommonSet.mVerifyChecked)
											bVerbose = false;
									}
									nSingles++;
									continue;
								}
								sFileCSV = string.Empty;
								dimL = Math.Max(dimL, minSizePiece);
								dimH = Math.Max(dimH, minSizePiece);
							}
							// se .tcn -> leggo le dimensioni totali
							if(!bImportShape){
								sDescr = string.Empty;
								nRes = CommonSet.mAuxPiece.FileType(sFileOut, "", out sDescr);
								if(nRes == 0){
									CadStr.SbufToOneField(sDescr, "reader=", ",", ref nFormat);
									if(nFormat == 1){
										nRes = -1;
									}else{
										nRes = CommonSet.mAuxPiece.FileNoemptySides(sFileOut, out sDescr);
										if(nRes == 0)
											nRes = CommonSet.mAuxPiece.FileOpen(sFileOut, "non_m");
									}
								}
								if(nRes == 0){
									CommonSet.ReadSectSpecPiece(false, ref actSetting);
									// Without the tecno option, the nesting is loaded directly.
									// With it, the result goes to a temporary file; if that fails,
									// the file is removed and the plain load is retried when
									// allowed, otherwise the result becomes -1. Success marks the
									// row as RCT_PRG.
									if(!bLoadTecno){
										nRes = CommonSet.mAuxPiece.FileLoadNesting(sFileOut,
											(!bFlip ? "angle = 0" : "-180 <= angle") + "; edge_offs<1>=on; exact=1",
											"",
											"",
											"",
											"",
											ref sFileCSV);
									}else{
										sTempFile = CommonSet.GetTempFile(tempBASE, "", "");
										nRes = CommonSet.mAuxPiece.FileLoadNesting(sFileOut,
											(!bFlip ? "angle = 0" : "-180 <= angle") + "; edge_left=2,5,off; edge_offs=on; exact=1;tecno_file=" + _fiTecno.ToString(CultureInfo.InvariantCulture),
											"",
											"",
											"",
											sTempFile,
											ref sFileCSV);
										if(!File.Exists(sTempFile) || nRes != 0){
											CadUtily.EliminaFile(sTempFile);
											sTempFile = string.Empty;
											if(bRetryPlain){
												nRes = CommonSet.mAuxPiece.FileLoadNesting(sFileOut,
													(!bFlip ? "angle = 0" : "-180 <= angle") + "; edge_offs<1>=on; exact=1",
													"",
													"",
													"",
													"",
													ref sFileCSV);
											}else if(nRes == 0)
												nRes = -1;
										}else
											nTipo = ClassSquare.TYPE_ROW_NEST.RCT_PRG;
									}
								}
								// Codes of 1 or -1 give a message built from the current row's
								// type; other codes go through ShowError. sTempFile carries only
								// this message text and is reset at the top of the next pass.
								if(nRes != 0){
									// imposso leggere
									bCancel = true;
									if(Math.Abs(nRes) != 1)
										sTempFile = CommonSet.ShowError(this, 1, nRes, "", false);
									else
										sTempFile = CommonSet.ReplaceMultMessaggio(2010, MsgFromTip(nItemRow.rowTipo), "");
									CommonSet.mAuxPiece.FileClose();
									OnReportMessage(sTempFile + ". ", true);
									if(bVerbose){
										CommonSet.mResultMessageShow = CommonSet.MessageShow(this, 
											"'" + sFileOut + "';\n" + sTempFile,
											"",
											MessageBoxButtons.OKCancel,
											MessageBoxIcon.Warning,
											true);
										if(CommonSet.mResultMessageShow == DialogResult.Cancel){
											break;
										}
										if(CommonSet.mVerifyChecked)
											bVerbose = false;
									}
									nSingles++;
									continue;
								}
								// Dimensions and description come from the piece just loaded.
								CommonSet.mAuxPiece.GetDims(ref _unit, ref dimL, ref dimH, ref dimS);
								prgDescr = CommonSet.mAuxPiece.PieceDescr;
								// nsNoempty starts from _unl_sides. It loses one when the wrapped
								// base-plane text contains "{^$}", and one more with bFlip when it
								// contains "{ }". For example, 2 with "{^$}" present gives 1. A
								// result of 0 falls back to tot_sides from the load result.
								CadStr.SbufToOneField(sDescr, "_unl_sides=", ",", ref nsNoempty);
								CadStr.SbufToOneField(sDescr, "_base_plane=", ",", ref sDescr);
								if(nsNoempty > 0){
									sDescr = CommonSet._strSep + sDescr + CommonSet._strSep;
									sDescr = sDescr.Replace(CommonSet._cstm, CommonSet._strSep);
									if(sDescr.IndexOf("{" + "^" + "$" + "}") >= 0)
										nsNoempty--;
									if(bFlip && nsNoempty > 0 && sDescr.IndexOf("{ }") >= 0)
										nsNoempty--;
								}
								if(nsNoempty == 0)
									CadStr.SbufToOneField(sFileCSV, "tot_sides=", ",", ref nsNoempty);
							}
							// Without a CSV, file dimensions are used; nState decides how a CSV's
							// own dimensions merge with them.
							if(!bImportCSV){
								CommonSet.strCSV._L = dimL;
								CommonSet.strCSV._H = dimH;
								CommonSet.strCSV._S = dimS;
							}else if(nState == 1){
								if(CommonSet.strCSV._L <= 1d || CommonSet.strCSV._H <= 1d){
									CommonSet.strCSV._L = dimL;
									CommonSet.strCSV._H = dimH;
								}
								if(!CommonSet.strCSV.IsField("thick") || CommonSet.strCSV._S < epsQ * 10d){
									CommonSet.strCSV._S = dimS;
								}
							}else{
								if(nState < 0){
									// in caso di incongruenza chiedo conferma
									nState = (short)(CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1862, false) + "\n" + CommonSet.LeggiMessaggio(229, false),
										"",
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Question) == DialogResult.Yes ? 1 : 0);
								}
								if(nState == 0 || CommonSet.strCSV._L < epsQ * 10d)
									CommonSet.strCSV._L = dimL;
								if(nState == 0 || CommonSet.strCSV._H < epsQ * 10d)
									CommonSet.strCSV._H = dimH;
								if(nState == 0 || CommonSet.strCSV._S < epsQ * 10d)
									CommonSet.strCSV._S = dimS;
							}
							// a meno che in import csv lasci il vecchio
							if(!bImportCSV || (bImportCSV && nState == 1 || string.IsNullOrEmpty(CommonSet.strCSV._descr)))
								CommonSet.strCSV._descr = prgDescr;
							// A CSV grain is replaced by the file's grain when both are nonzero,
							// or when the CSV has no grain column.
							if(!bImportCSV || (CommonSet.strCSV._grain > 0 && actSetting.actGrain > 0))
								CommonSet.strCSV._grain = actSetting.actGrain;
							else if(bImportCSV && !CommonSet.strCSV.IsField("grain") && actSetting.actGrain > 0)
								CommonSet.strCSV._grain = actSetting.actGrain;
							// With a CSV, only empty edges are filled from the file settings.
							if(!bImportCSV){
								CommonSet.strCSV._edgeT = actSetting.actEdgeTop;
								CommonSet.strCSV._edgeB = actSetting.actEdgeBottom;
								CommonSet.strCSV._edgeL = actSetting.actEdgeLeft;
								CommonSet.strCSV._edgeR = actSetting.actEdgeRight;
							}else{
								if(string.IsNullOrEmpty(CommonSet.strCSV._edgeT) && !string.IsNullOrEmpty(actSetting.actEdgeTop))
									CommonSet.strCSV._edgeT = actSetting.actEdgeTop;
								if(string.IsNullOrEmpty(CommonSet.strCSV._edgeB) && !string.IsNullOrEmpty(actSetting.actEdgeBottom))
									CommonSet.strCSV._edgeB = actSetting.actEdgeBottom;
								if(string.IsNullOrEmpty(CommonSet.strCSV._edgeL) && !string.IsNullOrEmpty(actSetting.actEdgeLeft))
									CommonSet.strCSV._edgeL = actSetting.actEdgeLeft;
								if(string.IsNullOrEmpty(CommonSet.strCSV._edgeR) && !string.IsNullOrEmpty(actSetting.actEdgeRight))
									CommonSet.strCSV._edgeR = actSetting.actEdgeRight;
							}
						}else{
							// Lines with no file become plain rectangles.
							nTipo = ClassSquare.TYPE_ROW_NEST.RCT_RCT;
							OnReportMessage("." + MsgFromTip(ClassSquare.TYPE_ROW_NEST.RCT_RCT) + ",", false);
						}
						// aggiungo la riga
						dataPrg.Rows.Add();
						PrgTableInitRow(insertRow, false);
						nItemRow.Initialize();
						// Rectangles never mirror, are cut and carry no vars; shapes are not cut.
						if(nTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT){
							nItemRow.rowTipo = ClassSquare.TYPE_ROW_NEST.RCT_RCT;
							CommonSet.strCSV._mirror = 0;
							CommonSet.strCSV._bCut = true;
							CommonSet.strCSV._arrVars = string.Empty;
						}else if(bImportShape){
							nItemRow.rowTipo = ClassSquare.TYPE_ROW_NEST.SHAPE;
							CommonSet.strCSV._bCut = false;
						}else
							nItemRow.rowTipo = nTipo;
						// assegnazioni
						nItemRow.bON = CommonSet.strCSV._bON;
						nItemRow.L = CommonSet.strCSV._L;
						nItemRow.H = CommonSet.strCSV._H;
						nItemRow.S = CommonSet.strCSV._S;
						// custom
						nItemRow.stCustA = CommonSet.strCSV._descr;
						nItemRow.arrVars = CommonSet.strCSV._arrVars;
						nItemRow.N = CommonSet.strCSV._N;
						// nmax
						nItemRow.Nmax = 0;
						dataPrg["nmax", insertRow].Value = string.Empty;
						dataPrg["nmax", insertRow].Style.BackColor = dataPrg.Columns["nmax"].DefaultCellStyle.BackColor;
						nItemRow.fiber = (short)CadType.CastToInt(CommonSet.strCSV._fiber, 0);
						nItemRow.grain = CommonSet.strCSV._grain;
						nItemRow.edgeTop = CommonSet.strCSV._edgeT;
						nItemRow.edgeBottom = CommonSet.strCSV._edgeB;
						nItemRow.edgeLeft = CommonSet.strCSV._edgeL;
						nItemRow.edgeRight = CommonSet.strCSV._edgeR;
						nItemRow.rotate = CommonSet.strCSV._rotate;
						nItemRow.mirror = (CommonSet.strCSV._mirror > 0);
						nItemRow.bCut = CommonSet.strCSV._bCut;
						nItemRow.order = CommonSet.strCSV._order;
						nItemRow.refRow = CommonSet.strCSV._refRow;
						// Builds up to 10 comma-separated references as strNProg, a 1-based index,
						// an apostrophe and the value. For example, {"", "x"} gives strNProg +
						// "2'x".
						if(bImportCSV && CommonSet.bNest_ItemsCst > 0 && CommonSet.strCSV._refRowN != null){
							for(nRows = 0; nRows < 10; nRows++){
								if(CommonSet.strCSV._refRowN.Length <= nRows)
									break;
								if(!string.IsNullOrEmpty(CommonSet.strCSV._refRowN[nRows])){
									if(!string.IsNullOrEmpty(nItemRow.refRowAdd))
										nItemRow.refRowAdd += ",";
									nItemRow.refRowAdd += strNProg + (nRows + 1).ToString() + "'" + CommonSet.strCSV._refRowN[nRows];
								}
							}
						}
						nItemRow.valCustA = (short)(nsNoempty > 0 ? 1 : 0);
						// stCustB owns the temporary file, which is deleted when the row is
						// deleted or cleared; stCustC keeps the text returned by the load.
						nItemRow.stCustB = sTempFile;
						nItemRow.stCustC = sFileCSV;
						// File rows are labelled with their path relative to the product folder;
						// with bNest_EditName, rectangles take the CSV description.
						if(nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.RCT_RCT)
							nItemRow.label = CadUtily.ReducePath(sFileOut, CommonSet.mCadSystem.GetDirProduct());
						else if(CommonSet.bNest_EditName && !string.IsNullOrEmpty(CommonSet.strCSV._descr))
							nItemRow.label = CommonSet.strCSV._descr;
						// resetto
						CommonSet.mAuxPiece.FileClose();
						// aggiorno
						PrgTableInitRow(insertRow, true);
						bState = PrgTestRow(false, false);
						// Post-increment moves insertRow to the next append position.
						PrgUpdateRowError(insertRow++, false);
						nValid++;
					}
					CommonSet.mOpenMulti = false;
					// imposto l'index
					if(nCount != dataPrg.RowCount){
						for(nRow = 0; nRow < dataPrg.RowCount; nRow++)
							dataPrg.Rows[nRow].HeaderCell.Value = (nRow + 1).ToString();
						mEditModify = true;
					}
					// aggiorno eventualmente il foglio..
					if(bIsCSV){
						CommonSet.mCadPiece.FileClose();
						OnUpdateSheet();
					}
					// finito
					CommonSet.MessageShow(this,
						CommonSet.LeggiMessaggio(932, false) + ": " + nValid.ToString() + "\n" +
						CommonSet.LeggiMessaggio(933, false) + ": " + nSingles.ToString(),
						btnitem.Tooltip,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					// resetto
					CommonSet.mAuxPiece.FileClose();
					CommonSet.mAuxPiece.InitNestDB();
					goto EndEvents;
				}
			}else if(vTip == "btnUpdateAll" && nSheet == 0){
				if(nCount != 0 && 
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(548, false) + "\n" + CommonSet.LeggiMessaggio(229, false),
						"",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning) == DialogResult.Yes){
					for(nRows = 0; nRows < dataPrg.RowCount; nRows++){
						PrgReadRow(nRows);
						bState = PrgTestRow(true, true);
						PrgTableInitRow(nRows, true);
						PrgUpdateRowError(nRows, false);
					}
					mEditModify = true;
				}
			}else if(vTip == "btnNewRow"){
				// A new row copies the current row, so the first row gets defaults: a def_Piece
				// square with thickness from the first sheet, or minSizePiece if there are no
				// sheets.
				if(nSheet <= 1){
					if(nSheet == 0 && nCount < 300){
						PrgReadRow(nRow);
						nRow = (nRow >= 0 ? nRow + 1 : dataPrg.RowCount);
						if(nRow == 0 && nCount < 300){
							nItemRow.L = nItemRow.H = def_Piece;
							nItemRow.S = minSizePiece;
							if(dataSheet.RowCount > 0){
								SheetReadRow(0);
								nItemRow.S = nItemSheet.S;
							}
						}
						// The temporary file is copied so each row owns its own stCustB; deleting
						// one row would otherwise remove the other row's file.
						if(!string.IsNullOrEmpty(nItemRow.stCustB)){
							resPath = CommonSet.GetTempFile(tempBASE, "", "");
							CadUtily.CopiaFile(nItemRow.stCustB, resPath);
							nItemRow.stCustB = resPath;
						}
						dataPrg.Rows.Insert(nRow, 1);
						nItemRow.bON = true;
						insertRow = nRow;
						OnReportMessage("'" + btnitem.Tooltip + "." + MsgFromTip(nItemRow.rowTipo), false);
						bState = PrgTestRow(true, false);
						PrgTableInitRow(nRow, true);
						PrgUpdateRowError(nRow, false);
						// aggiorno dopo
						for(nRow = 0; nRow < dataPrg.RowCount; nRow++){
							dataPrg.Rows[nRow].HeaderCell.Value = (nRow + 1).ToString();
						}
						// Focuses the inserted row after renumbering.
						dataPrg.CurrentCell = dataPrg[ndTable, insertRow];
					}else if(nSheet == 1 && nCount < 100){
						SheetReadRow(nRow);
						nRow = (nRow >= 0 ? nRow + 1 : dataSheet.RowCount);
						if(nRow == 0){
							nItemSheet.L = nItemSheet.H = def_Piece * 10d;
							nItemSheet.S = minSizePiece;
						}
						dataSheet.Rows.Insert(nRow, 1);
						nItemSheet.bON = true;
						SheetTableInitRow(nRow, true);
						insertRow = nRow;
						bState = SheetTestRow();
						SheetUpdateRowError(nRow, false);
						if(!CommonSet.bNest_SheetName){
							// aggiorno dopo
							for(nRow = 0; nRow < dataSheet.RowCount; nRow++){
								dataSheet.Rows[nRow].HeaderCell.Value = (nRow + 1).ToString();
								dataSheet["sconame", nRow].Value = "sh_" + (nRow + 1).ToString();
							}
						}
						dataSheet.CurrentCell = dataSheet["xdim", insertRow];
					}
					mEditModify = true;
				}
			}else if(vTip == "btnDelRow"){
				// Selected rows are removed from the bottom up so the remaining indices stay
				// valid, and their temporary files are deleted. Focus then stays at the old index,
				// clamped to the new range: deleting row 4 of 5 leaves row 3 current.
				if(nSheet <= 1 && nCount != 0 && nRow >= 0){
					insertRow = nRow;
					if(nSheet == 0){
						// multiple ?
						if(nCount > 1 && dataPrg.SelectedRows.Count > 0){
							for(nRow = nCount - 1; nRow >= 0; nRow--){
								if(dataPrg.Rows[nRow].Selected){
									PrgReadRow(nRow);
									if(!string.IsNullOrEmpty(nItemRow.stCustB)){
										CadUtily.EliminaFile(nItemRow.stCustB);
										nItemRow.stCustB = string.Empty;
									}
									dataPrg.Rows.RemoveAt(nRow);
								}
							}
						}else{
							PrgReadRow(nRow);
							if(!string.IsNullOrEmpty(nItemRow.stCustB)){
								CadUtily.EliminaFile(nItemRow.stCustB);
								nItemRow.stCustB = string.Empty;
							}
							dataPrg.Rows.RemoveAt(nRow);
						}
						if(dataPrg.Rows.Count > 0){
							nRow = (insertRow >= dataPrg.Rows.Count ? dataPrg.Rows.Count - 1 : insertRow);
							dataPrg.CurrentCell = dataPrg[ndTable, nRow];
							PrgReadRow(nRow);
						}
					}else if(nSheet == 1){
						// multiple ?
						if(nCount > 1 && dataSheet.SelectedRows.Count > 0){
							for(nRow = nCount - 1; nRow >= 0; nRow--){
								if(dataSheet.Rows[nRow].Selected){
									dataSheet.Rows.RemoveAt(nRow);
								}
							}
						}else
							dataSheet.Rows.RemoveAt(nRow);
						if(dataSheet.RowCount > 0){
							for(nRow = 0; nRow < dataSheet.RowCount; nRow++){
								dataSheet.Rows[nRow].HeaderCell.Value = (nRow + 1).ToString();
								if(!CommonSet.bNest_SheetName)
									dataSheet["sconame", nRow].Value = "sh_" + (nRow + 1).ToString();
							}
							nRow = (insertRow >= dataSheet.RowCount ? dataSheet.RowCount - 1 : insertRow);
							dataSheet.CurrentCell = dataSheet["xdim", nRow];
						}
					}
					mEditModify = true;
				}
			}else if(vTip == "btnClsAll"){
				// Temporary files of every piece row are deleted before the grid is cleared.
				if(nCount != 0){
					if(nSheet == 0){
						for(nRow = 0; nRow < dataPrg.RowCount; nRow++){
							PrgReadRow(nRow);
							if(!string.IsNullOrEmpty(nItemRow.stCustB)){
								CadUtily.EliminaFile(nItemRow.stCustB);
							}
						}
						dataPrg.Rows.Clear();
						mEditModify = true;
					}else if(nSheet == 1){
						dataSheet.Rows.Clear();
						mEditModify = true;
					}
				}
			}else if(vTip == "btnUp" || vTip == "btnDown"){
				// A row moves by removing it and reinserting the buffered copy one place away, so
				// row 2 moved up lands at row 1; piece headers are renumbered at EndEvents.
				if(nCount != 0 && nRow >= 0 && 
					((vTip == "btnUp" && nRow != 0) || (vTip == "btnDown" && nRow != nCount - 1))){
					insertRow = (vTip == "btnUp" ? -1 : 1);
					if(nSheet == 0){
						PrgReadRow(nRow);
						dataPrg.Rows.RemoveAt(nRow);
						nRow += insertRow;
						dataPrg.Rows.Insert(nRow, 1);
						PrgTableInitRow(nRow, true);
						PrgUpdateRowError(nRow, false);
						dataPrg.CurrentCell = dataPrg[ndTable, nRow];
						mEditModify = true;
					}else if(nSheet == 1){
						SheetReadRow(nRow);
						dataSheet.Rows.RemoveAt(nRow);
						nRow += insertRow;
						dataSheet.Rows.Insert(nRow, 1);
						SheetTableInitRow(nRow, true);
						SheetUpdateRowError(nRow, false);
						dataSheet.CurrentCell = dataSheet["xdim", nRow];
						for(nRow = 0; nRow < dataSheet.RowCount; nRow++){
							dataSheet.Rows[nRow].HeaderCell.Value = (nRow + 1).ToString();
							// Moving sheets renames them "sh_n" only when sheet names are not
							// user-edited.
							if(!CommonSet.bNest_SheetName)
								dataSheet["sconame", nRow].Value = "sh_" + (nRow + 1).ToString();
						}
						mEditModify = true;
					}
				}
			}else if(vTip == "btnSingle"){
				// Toggles return before EndEvents, so they neither renumber rows nor raise change
				// notifications.
				bInsertSingle = !bInsertSingle;
				btnSingle.Checked = bInsertSingle;
				mIsInEvent = false;
				return;
			}else if(vTip == "btnView"){
				bPrgDraw = !bPrgDraw;
				btnView.Checked = bPrgDraw;
				mIsInEvent = false;
				DataPrg_CellMouseLeave(null, null);
				if(!bPrgDraw)
					locPreview = false;
				if(myPreview != null)
					myPreview.UserClosed = false;
				return;
			}else if(vTip == "btnHelp" && File.Exists(CommonSet.sz_LanleRioNtHelp)){
				if(this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString())){
					Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioNtHelp + ". HelpNavigator.TopicId " + this.Tag.ToString(), "");
					try{
						Help.ShowHelp(this, CommonSet.sz_LanleRioNtHelp, HelpNavigator.TopicId, this.Tag.ToString());
					}catch{}
				}else{
					try{
						Help.ShowHelp(this, CommonSet.sz_LanleRioNtHelp);
					}catch{}
				}
			}
			// Renumbers the piece rows and restores the current cell. Rows whose ndImgTip cell Tag
			// is 1 get the default name strNProg plus their number unless bNest_EditName is set.
			// OnChangeInfo fires only on the first change, and when nothing changed the saved flag
			// is restored.
			EndEvents:
			if(mEditModify){
				if(nSheet == 0 && dataPrg.CurrentCell != null){
					nRow = dataPrg.CurrentCell.RowIndex;
					for(i = 0; i < dataPrg.RowCount; i++){
						dataPrg.Rows[i].HeaderCell.Value = (i + 1).ToString();
						if(CadType.CastToInt(dataPrg[ndImgTip, i].Tag, 0) == 1){
							if(!CommonSet.bNest_EditName)
								dataPrg[ndName, i].Value = strNProg + (i + 1).ToString();
						}
					}
					dataPrg.CurrentCell = dataPrg[ndTable, nRow];
				}
				BarsUpdate();
				mNestModify = true;
				nRowPreview = -1;
				if(!IsModify)
					OnChangeInfo();
			}else if(IsModify)
				mEditModify = true;
			mIsInEvent = false;
		}
	}
}
