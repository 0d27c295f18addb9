using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.IO;
using System.Windows.Forms;

using MessageBox = System.Windows.Forms.MessageBox;

using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadTecno;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadLabel;
using RalneVo.CadGeos;
using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;
using DevComponents.DotNetBar;
using Tao.Platform.Windows;

#pragma warning disable CS0168, CS0219, CS0108

namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
		internal void CommonNewOpenFile()
		{
			// flags (se siamo in import piece)
			bool pieceModified = CommonSet.mCadPiece.PieceModified;

			// disegno
			cntDraw.locPanel.ViewLogo = false;

			// commons
			if (CommonSet.mNewProgram)
			{
				// A new program starts with store 0 and never with piece code 0. A code of 0
				// becomes 1.
				CommonSet.mCadPiece.PieceRelStore = 0;
				if (CommonSet.mCadPiece.PieceCode == 0)
					CommonSet.mCadPiece.PieceCode = 1;
			}

			// CSTMDATE
			if (!CommonSet.mNewProgram && !string.IsNullOrEmpty(CommonSet.m_PrgPathName) && File.Exists(CommonSet.m_PrgPathName))
			{
				try
				{
					CommonSet.m_lastDateTime = File.GetLastWriteTime(CommonSet.m_PrgPathName);
				}
				catch
				{
					// If the date can't be read, it is set to DateTime.MinValue.
					CommonSet.m_lastDateTime = new DateTime(1, 1, 1);
				}

				try
				{
					FileInfo fi = new FileInfo(CommonSet.m_PrgPathName);
					CommonSet.m_lastPrgLength = (fi != null) ? fi.Length : 0;
				}
				catch
				{
					// If the size can't be read, it is stored as 0.
					CommonSet.m_lastPrgLength = 0;
				}

			}


			// menu autovisualizzazione, se viene fatto qui per aggiustare la visualizzazione se la CommonSet.mDrawViewSide e' diversa al momento di draw
			CommonSet.SetMenuViewForPiece();

			// pezzo grande: disegno semplificato
			bool bBigPiece = false;
			if (!CommonSet.mNewProgram && CommonSet.mProtoProgram <= 0)
			{
				// dimensione del file
				if (CommonSet.mDimForBig > 0)
				{
					long lPrgLength = 0;
					try
					{
						FileInfo fi = new FileInfo(CommonSet.m_PrgPathName);
						lPrgLength = (fi != null) ? fi.Length : 0;
					}
					catch
					{
						lPrgLength = 0;
					}

					// The size is compared in whole thousands of bytes, because integer division
					// truncates. A 2,999-byte file gives 2, so with mDimForBig at 3 it is not
					// treated as big.
					if (lPrgLength / 1000 >= CommonSet.mDimForBig)
						bBigPiece = true;
				}

				// numero di linee
				if (!bBigPiece && CommonSet.m_actSetting.actGradd != 1 && CommonSet.mDraw3D_AutoDim &&
					CommonSet.mCadPiece.GetLavsComputed(-3, 1, 1, 0) >= CommonSet.mLineeForBig)
					bBigPiece = true;
			}
			else if (CommonSet.mNewProgram && CommonSet.mProtoProgram == 0 && CommonSet.m_actSetting.actGradd != 1 && CommonSet.mDraw3D_AutoDim &&
					CommonSet.mCadPiece.GetLavsComputed(-3, 1, 1, 0) >= CommonSet.mLineeForBig)
			{
				bBigPiece = true;
			}

			if (bBigPiece)
			{
				// Setting actGradd to 1 also turns off the line-count test above on later opens,
				// since that test needs actGradd != 1.
				CommonSet.m_actSetting.actGradd = 1;
				cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1831), false);
			}

			// Init del disegno
			//
			cntDraw.InitFromPiece(true, CommonSet.m_actSetting);
			cntDraw.InvalidatePanel(ctrlDraw.MODE_DRAW.DRAW_GEO);
			// The side view mode is reset on every open. mLastDrawNoSide starts out equal to it.
			CommonSet.mDrawViewSide = (CommonSet.mDrawPiece) ? enViewMode.VIEW_ALL : enViewMode.VIEW_3D;
			CommonSet.mLastDrawNoSide = CommonSet.mDrawViewSide;
			tabFaces.SelectedTabIndex = 0;
			UpdateTabFaces();
			tabFaces.EnsureVisible(tabFaces.Tabs[0]);
			cntReport.ClosePezzo();

			// se il file e' stato appena aperto non se in model o code view
			if (!CommonSet.mViewNesting)
			{
				// se barVarsJ e' hide e se ne vedono le vars appena si apre un file...
				if (CommonSet.mEnCodeJ > 0 && CommonSet.mPrgHideJ)
					barVarsJ.Visible = (CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_DPZ) ? false : true;


				// applica il setup di visualizzazione dei dock
				InitBarVisible(false, true, true);
			}

			// make activity ?
			if (!CommonSet.mViewActive)
			{
				// This is asked only while activity view is off. A Yes turns on both the menu
				// check and the flag.
				if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1088), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					qidView.Checked = true;
					CommonSet.mViewActive = true;
				}
			}
			DisattivaSelezioneFaccia(true, true, false);

			// reset del flag modified
			CommonSet.mCadPiece.PieceModified = pieceModified;

			// controlla se per caso c'e una backup
			CadUtily.EliminaFile(CommonSet.sz_LanleRioTbk);
			
			// tbk
			CommonSet.mSaveTimer.Tag = Environment.TickCount.ToString();
			// The tick count at open is stored in Tag. The timer runs only outside nesting view
			// and when timed saving is on.
			CommonSet.mSaveTimer.Enabled = (!CommonSet.mViewNesting && CommonSet.mSaveOnTimer) ? true : false;
		}

		internal void OpenMulti(bool bIsCommand)
		{
			// Verifica stato corrente
			//

			// info su dove ci troviamo
			cntCommand.ReportCommand(((CommonSet.mInWatcherCommand) ? CommonSet.LeggiMessaggio(1310) + ": " : "") + "/" +
									CommonSet.m_stCommandCaption + "/", true);

			// chiude il file se aperto
			CloseProgram(false, true);

			// recupera built e reset suites
			CheckUpdateSuite(false, true, false);

			// selezioniamo i file
			frmOpenMulti frmOpen = new frmOpenMulti();
			if (frmOpen.ShowDialog(this) != DialogResult.OK)
			{
				// eliminiamo form
				try
				{
					frmOpen.Dispose();
					frmOpen = null;
				}
				catch { }

				// exit
				cntCommand.ReportCommand(": " + CommonSet.LeggiMessaggio(143), false, true);
				return;
			}
			
			// toglie piece da aprire
			CommonSet.strOpen.bCopia = false;

			// verbose
			bool bVerbose = frmOpen.Verbose;

			// write over
			bool bWriteOver = frmOpen.WriteOver;

			//
			// Apertura
			//

			// problemi in read ?
			CommonSet.mOpenMulti = true;
			// mTipoReadMulti >= 0 selects an import plugin, and its index is used again below to
			// release it. mApplyOpenMulti 1 applies the pending preview fields and 2 skips them.
			if (CommonSet.mTipoReadMulti >= 0)
			{
				// procediamo sempre come fosse un ReadPreview (ma al di fuori di un dialogo in preview)
				CommonSet.mApplyOpenMulti = 2;

				// se ci sono ancora campi da valorizzare aggiorna flag
				bool bApplyPreview = (CommonSet.mImpApplModel.bEnable > 0 ||
									CommonSet.mImpApplSetup.bEnable > 0 ||
									CommonSet.mImpApplPoint.bEnable > 0 ||
									CommonSet.mImpApplMin.bEnable > 0 ||
									CommonSet.mImpApplMax.bEnable > 0 ||
									CommonSet.mImpApplLink.bEnable > 0 ||
									CommonSet.mImpApplZeta.bEnable > 0) &&
									(CommonSet.mImpApplyYesNo == 0 || CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(185), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);

				CommonSet.mApplyOpenMulti = (bApplyPreview) ? 1 : 2;
			}
			else
			{
				// usiamo il config se messo in autoread
				CommonSet.mApplyOpenMulti = CommonSet.mOpenOldRelease;
				// 0 in the config means ask the user. Yes maps to 1 and No to 2.
				if (CommonSet.mApplyOpenMulti == 0)
					CommonSet.mApplyOpenMulti = (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(112) + "\r\n" + CommonSet.LeggiMessaggio(230), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) ? 1 : 2;
			}

			// esclusioni
			string sExc = CommonSet.mstExclusion.ToString();
			if (!string.IsNullOrEmpty(sExc))
			{
				// Answering No clears the exclusions, so PieceEsclude is never called in the loop.
				if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(97) /* vuoi rimuovere i depositi */, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					sExc = string.Empty;
			}

			// sel message se in verbose
			barReport.SelectedDockTab = 1;

			// statusbar
			CommonSet.ProgresShow(Handle, false, CommonSet.m_stCommandCaption, "", true, false, false, CommonSet.TASK_CONTEXT.TASK_NONE);

			// reset stop
			bool bStopMe = false;

			// delta progress
			int dStepStatus = (frmOpen.sN.Length >= 100) ? 1 : 100 / frmOpen.sN.Length;

			// counters (OK/KO)
			int nUpDown = 0;
			int nFailed = 0;

			// salva button
			DialogResult yorn = DialogResult.No;

			// logica
			for (int i = 0; i < frmOpen.sN.Length; ++i)
			{
				// file exist ?
				string s = CommonSet.mPathReadMulti + "\\" + frmOpen.sN[i];
				// Names in the list that no longer exist are skipped, and they count neither as OK
				// nor as failed.
				if (File.Exists(s))
				{
					// stop ?
					if (CommonSet.AdvProgresRequestClose(CommonSet.m_stCommandCaption + "/" + CommonSet.LeggiMessaggio(232)))
					{
						bStopMe = true;
						break;
					}

					// reactivate
					CommonSet.ProgresShow(Handle, true, CommonSet.m_stCommandCaption, "", true, false, false, CommonSet.TASK_CONTEXT.TASK_NONE);
					CommonSet.ProgresStatusBar(false, idFileOpen.Text + ": " + s, dStepStatus * i);
					cntCommand.ReportCommand(idFileOpen.Text + ": " + s + "/", false);

					// varie
					bool bOK = false;		// se open riuscito
					// bFirst holds the outcome that decides whether this file counts as OK or
					// failed. It is set from the first read, and replaced by the result for panel
					// 0 when there is one.
					bool bFirst = false;
					// -1 means the first pass reads the main file. Values from 0 up index
					// m_PrgImported, and the loop stops once the index reaches its length.
					short i_xPanel = -1;

					// read file (usando come path quello reale di read ma verificando come lo scriviamo)
					while (true)
					{
						// se ci sono pannelli importati
						if (CommonSet.ArePrgImported > 0)
						{
							// last import ?
							if (i_xPanel >= CommonSet.m_PrgImported.Length)
								break;

							// set idx
							CommonSet.mIdx_PrgImported = i_xPanel;
						}

						// open program
						bOK = OpenProgram(false, s, CommonSet.mTipoReadMulti, frmOpen.cstArgs, frmOpen.cstCustom, bVerbose);

						// se primo ciclo...
						if (i_xPanel < 0)
						{
							// bOK
							bFirst = bOK;

							// messaggio se multi pannello
							if (CommonSet.mTipoReadMulti >= 0 && CommonSet.ArePrgImported > 0)
								cntCommand.ReportCommand("/" + CommonSet.ReplaceMultMessaggio(2024, (CommonSet.ArePrgImported + 1).ToString(), ""), false);
						}

						// process ?
						if (CommonSet.AdvProgresRequestClose(CommonSet.m_stCommandCaption + "/" + CommonSet.LeggiMessaggio(232)))
						{
							bStopMe = true;
							break;
						}

						// reactivate
						CommonSet.ProgresShow(Handle, true, CommonSet.m_stCommandCaption, "", true, false, false, CommonSet.TASK_CONTEXT.TASK_NONE);

						// if no read error ?
						if (bOK)
						{
							// create file to write
							int nExt = frmOpen.sN[i].LastIndexOf('.');
							string sToWrite = "";
							// LastIndexOf finds the last dot, so "a.b.prg" gives the stem "a.b".
							// Imported panels get "_X" plus index+2, so panel 0 is written as
							// "a.b_X2" plus stDefExt.
							if (i_xPanel < 0)
								sToWrite = ((nExt > 0) ? frmOpen.sN[i].Substring(0, nExt) : frmOpen.sN[i]) +
											((!string.IsNullOrEmpty(frmOpen.stDefExt)) ? "" + frmOpen.stDefExt : "");
							else
								sToWrite = ((nExt > 0) ? frmOpen.sN[i].Substring(0, nExt) : frmOpen.sN[i]) + "_X" + (i_xPanel + 2).ToString() +
											((!string.IsNullOrEmpty(frmOpen.stDefExt)) ? "" + frmOpen.stDefExt : "");

							// reset
							CommonSet.m_PrgPathName = CommonSet.mPathWriteMulti + "\\" + sToWrite;
							CommonSet.mNewProgram = false;

							// write over ? (solo se PRINEFEN(ALL) e non si scrivono DWG, DXF, etc)
							if (CommonSet.mTipoWriteMulti < -1)
							{
								// in questo caso lo salviamo con lo stesso nome nella cartella di destinazione
								CommonSet.m_PrgPathName = CommonSet.mPathWriteMulti + "\\" + frmOpen.sN[i];
							}

							// default esito msg
							yorn = DialogResult.Yes;

							// se non vogliamo la write over
							if (!bWriteOver && File.Exists(CommonSet.m_PrgPathName))
							{
								// The progress window is closed before the overwrite prompt and
								// shown again straight after it.
								CommonSet.ProgresClose();
								yorn = CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1362, CommonSet.m_PrgPathName, ""), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
							}

							// reactivate
							CommonSet.ProgresShow(Handle, true, CommonSet.m_stCommandCaption, "", true, false, false, CommonSet.TASK_CONTEXT.TASK_NONE);

							// se no salviamo si no il copia o il default rename era No... Yes+Cancel = si, Cancel stoppa ogni cosa
							if (yorn == DialogResult.No)
							{
								// Declining the overwrite skips only this write. The batch goes on
								// with the next file.
								cntCommand.ReportCommand(idFileSave.Text + ": " + CommonSet.m_PrgPathName + "/" + CommonSet.LeggiMessaggio(143), false);
								bOK = false;
							}
							else if (yorn == DialogResult.Cancel)
							{
								// Cancel at the overwrite prompt stops the whole batch, not just
								// this file.
								bStopMe = true;
								break;
							}
							else
							{
								// copia in export di 3beta generica
								if (CommonSet.mTipoWriteMulti < 0)
								{
									// etica
									CommonSet.ProgresStatusBar(false, idFileSave.Text + ": " + CommonSet.m_PrgPathName, dStepStatus * i);
									cntCommand.ReportCommand(idFileSave.Text + ": " + CommonSet.m_PrgPathName + "/.", false);

									// write da db
									bOK = SaveProgram(false, bVerbose, false, "");
								}
								else
								{
									// etica
									CommonSet.ProgresStatusBar(false, idFileExport.Text + ": " + CommonSet.m_PrgPathName, dStepStatus * i);
									cntCommand.ReportCommand(idFileExport.Text + ": " + CommonSet.m_PrgPathName + "/.", false);

									// escludiamo
									if (!string.IsNullOrEmpty(sExc))
										CommonSet.mCadPiece.PieceEsclude(1, sExc);

									// smartexport (devo comunque scriverlo temporaneamente)
									if (CommonSet.mArrExport[CommonSet.mTipoWriteMulti].mOnExpTCN)
									{
										// write da db in temp
										string s_ExpTemp = CommonSet.GetTempFile("PrinefenSXTmp", "", "");
										// m_PrgPathName is pointed at the temp file so SaveProgram
										// writes there. The export then gets the real target path,
										// and the temp file is deleted whatever the result.
										CommonSet.m_PrgPathName = s_ExpTemp;
										bOK = SaveProgram(false, bVerbose, false, "");

										// smartexport (se andato a buon fine...)
										if (bOK)
											bOK = ExportProgram(false, "", false, CommonSet.mTipoWriteMulti, bVerbose, CommonSet.mPathWriteMulti + "\\" + sToWrite);

										// elimina il temporaneo
										CadUtily.EliminaFile(s_ExpTemp);
									}
									else
									{
										// exportiamo
										bOK = ExportProgram(false, "", false, CommonSet.mTipoWriteMulti, bVerbose, CommonSet.m_PrgPathName);
									}
								}
							}

							// windows ok ?
							if (i_xPanel == 0)
								bFirst = bOK;

							// succes
							if (bOK)
								cntCommand.ReportCommand("/\r\n", false, true);
						}
						else
						{
							// ultima scelta fatta in verbose
							if (bVerbose && CommonSet.mResultMessageShow == DialogResult.Cancel)
							{
								// In verbose mode, Cancel in the last read-error message ends the
								// batch.
								bStopMe = true;
								break;
							}

							// checkbox attivo ma usciamo da verbose
							if (bVerbose && CommonSet.mVerifyChecked)
								bVerbose = false;
						}
						
						// exit o go next ?
						if (CommonSet.mTipoReadMulti < 0 || CommonSet.ArePrgImported == 0 || !bOK)
							break;

						// next
						++i_xPanel;
					}

					// stoppo ?
					if (bStopMe)
						break;

					// counters
					if (bFirst)
						++nUpDown;
					else
						++nFailed;

					// verbose e richiesta di exit ?
					if (yorn == DialogResult.Cancel)
					{
						bStopMe = true;
						break;
					}

					// se lettura multi... rimuove lista importati
					if (CommonSet.mTipoReadMulti >= 0)
						CommonSet.RemovePrgImported();
				}
			}

			// decommissiona plugin se caricato
			if (CommonSet.mTipoReadMulti >= 0)
				CommonSet.mArrImport[CommonSet.mTipoReadMulti].DestroyCom(false);

			// statusbar
			CommonSet.ProgresClose();

			// ripristino flags
			CommonSet.mOpenMulti = false;

			// chiudo i progetti aperti
			CloseProgram(false, true);

			// statusbar
			CommonSet.ProgresClose();

			// elimino form
			try
			{
				frmOpen.Dispose();
				frmOpen = null;
			}
			catch { }

			// visualizzo esito
			if (bStopMe)
			{
				cntCommand.ReportCommand(": " + CommonSet.LeggiMessaggio(143), false);
				cntCommand.ReportCommand("/" + CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString(), false);
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(143) + " - " + CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString(), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				cntCommand.ReportCommand("/" + CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString() + " - " + CommonSet.LeggiMessaggio(933) + ": " + nFailed.ToString(), false);
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString() + " - " + CommonSet.LeggiMessaggio(933) + ": " + nFailed.ToString(), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// verificare directory su write dlgs se ci sono stati OK
			if (CommonSet.mTipoWriteMulti < 0 && nUpDown > 0)
				CommonSet.strOpen.bFileDlgInitialDirectory = CommonSet.mPathWriteMulti;

			// free all statuses
			SetAllStatusFree(0, false);
		}

		internal void OptiMulti(bool bIsCommand)
		{
			// Verifica stato corrente
			//

			// info su dove ci troviamo
			cntCommand.ReportCommand(((CommonSet.mInWatcherCommand) ? CommonSet.LeggiMessaggio(1310) + ": " : "") + "/" +
									CommonSet.m_stCommandCaption + "/", true);

			// chiude il file se aperto
			CloseProgram(false, true);

			// recupera built e reset suites
			CheckUpdateSuite(false, true, false);

			// selezioniamo i file
			frmOpenMulti frmOpen = new frmOpenMulti();
			if (frmOpen.ShowDialog(this) != DialogResult.OK)
			{
				// eliminiamo form
				try
				{
					frmOpen.Dispose();
					frmOpen = null;
				}
				catch { }
				
				// esci
				cntCommand.ReportCommand(": " + CommonSet.LeggiMessaggio(143), false, true);
				return;
			}

			// verbose
			bool bVerbose = CommonSet.OptimizeIsVerbose;
			// The verbose setting is saved here and forced off during the batch, then put back
			// after the loop.
			CommonSet.OptimizeIsVerbose = false;

			// talks direct ?
			bool bDirect = CommonSet.OptimizeIsVerbose;

			// esclusioni
			string sExc = CommonSet.mstExclusion.ToString();
			if (!string.IsNullOrEmpty(sExc))
			{
			 	if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(97) /* vuoi rimuovere i depositi */, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			 		sExc = "";
			}

			// parte dll
			bool bPartJob = (bDirect) ? false : CommonSet.mClsOptimize._comObject.MapEventFromClient();

			// messaggi
			bool bMsgOn = frmOpen.Verbose;
			
			// sel message se in verbose
			barReport.SelectedDockTab = 1;

			// statusbar
			if (!bDirect)
				CommonSet.ProgresShow(Handle, false, CommonSet.m_stCommandCaption, "", true, false, true, (bPartJob) ? CommonSet.TASK_CONTEXT.TASK_OPTIMIZE : CommonSet.TASK_CONTEXT.TASK_NONE);

			// free all statuses
			SetAllStatusFree(1, false);

			// delta progress
			int dStepStatus = (frmOpen.sN.Length >= 100) ? 1 : 100 / frmOpen.sN.Length;

			// counters (OK/KO)
			int nUpDown = 0;
			int nFailed = 0;

			// messaggio generato
			int nPresentation = 0;
			short errGenerated = 0;
			string sErrGenerated = string.Empty;
			string sPath = string.Empty;
			bool bOnlyPresentation = false;
			DialogResult drStop = DialogResult.None;

			// logica
			for (int i = 0; i < frmOpen.sN.Length; ++i)
			{
				// file exist ?
				string s = CommonSet.mPathReadMulti + "\\" + frmOpen.sN[i];
				if (File.Exists(s))
				{
					// free all statuses
					SetAllStatusFree(1, false);

					// statusbar
					if (!bDirect)
						CommonSet.ProgresShow(Handle, true, CommonSet.m_stCommandCaption, "", true, false, true, (bPartJob) ? CommonSet.TASK_CONTEXT.TASK_OPTIMIZE : CommonSet.TASK_CONTEXT.TASK_NONE);
					CommonSet.ProgresStatusBar(false, idFileOpti.Text + ": " + s, dStepStatus * i);
					cntCommand.ReportCommand(": " + s + "/", false);

					// ottimizzo il file
					sPath = string.Empty;

					// file type
					errGenerated = CommonSet.mCadPiece.FileType(s, "", out sPath);
					// The Presentation field is read only when the file type is recognised.
					// Otherwise nPresentation keeps its value from the previous file.
					if (errGenerated == 0)
					{
						// legge Presentation
						CadStr.SbufToOneField(sPath, "", ": ", ref nPresentation);
					}

					// file non valido o solo Presentation: non si elabora
					if (errGenerated != 0 || nPresentation == 1)
					{
						// msg
						sErrGenerated = CommonSet.LeggiMessaggio((errGenerated != 0) ? 107 : 298);

						// no salvataggi dentro DB
						errGenerated = -1;
					}
					else
					{
						// stop ?
						if (CommonSet.ProgresRequestClose)
						{
							drStop = DialogResult.Cancel;
							break;
						}

						// optimized
						CommonSet.OptimizePrg(s, 1, 1, sExc, ref errGenerated, ref sErrGenerated, ref bOnlyPresentation);

						// stop ?
						if (CommonSet.ProgresRequestClose)
						{
							// A stop asked for after the last file, when it had no error, does not
							// cancel. That file is still counted and saved.
							if (errGenerated != 0 || i < (frmOpen.sN.Length - 1))
							{
								drStop = DialogResult.Cancel;
								break;
							}
						}
					}

					// statusbar + etica
					cntCommand.ReportCommand((errGenerated == 0) ? "/\r\n" : "/.\r\n", false, true);
					// This is reset for each file, so only Cancel in the failure message below
					// ends the batch with the stopped summary.
					drStop = DialogResult.None;

					// logica
					if (errGenerated == 0)
					{
						// counters
						++nUpDown;

						// salva sempre (attenzione graffe)
						if (WriteFromOptimize(false, true, false))
						{
							//
							// Salviamo il file sul filesystem e su DB
							//

							// opentype 
							sPath = "PRINEFEN_DB";

							// write in DB
							if (CommonSet.mCadPiece.FileLoad(s, sPath) == 0)
							{
								// write filesystem
								if (WriteFromOptimize(false, false, false))
									CommonSet.mCadPiece.FileStore(s, "");

								// close file
								CommonSet.mCadPiece.FileClose();
							}
						}
					}
					else
					{
						// counters
						++nFailed;

						// in 3beta generico solo se verbose... altrimenti passa avanti
						if (bMsgOn)
						{
							// beep message
							CommonSet.ProgresClose();

							// messaggio
							drStop = CommonSet.MessageShow(this, s + CommonSet.LeggiMessaggio(299) + ((!string.IsNullOrEmpty(sErrGenerated)) ? "\r\n" + sErrGenerated : ""), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

							// stop richiesto
							if (drStop == DialogResult.Cancel)
								break;
						}
						else
						{
							// etica
							cntCommand.ReportCommand(CommonSet.LeggiMessaggio(299) + ((!string.IsNullOrEmpty(sErrGenerated)) ? "\r\n" + sErrGenerated : ""), false);
						}
					}
				}
			}

			// statusbar
			CommonSet.ProgresClose();

			// ripristino flags
			CommonSet.mOpenMulti = false;

			// chiudo i progetti aperti
			CloseProgram(false, true);

			// verbose
			CommonSet.OptimizeIsVerbose = bVerbose;

			// elimino form
			try
			{
				frmOpen.Dispose();
				frmOpen = null;
			}
			catch { }

			// The optimize event mapping is removed only if it was set up before the loop.
			if (bPartJob)
				CommonSet.mClsOptimize._comObject.RemoveEventFromClient();

			// macro fine
			Application.DoEvents();
			// Pending messages are processed and the method waits half a second before the summary
			// is shown.
			System.Threading.Thread.Sleep(500);

			// messaggio
			if (drStop == DialogResult.Cancel)
			{
				cntCommand.ReportCommand(": " + CommonSet.LeggiMessaggio(143), false);
				cntCommand.ReportCommand("/" + CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString(), false);
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(143) + " - " + CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString(), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				cntCommand.ReportCommand("/" + CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString() + " - " + CommonSet.LeggiMessaggio(933) + ": " + nFailed.ToString(), false);
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(932) + ": " + nUpDown.ToString() + " - " + CommonSet.LeggiMessaggio(933) + ": " + nFailed.ToString(), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// free all statuses
			SetAllStatusFree(0, false);
		}
	}
}
