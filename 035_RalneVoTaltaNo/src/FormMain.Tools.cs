/*
 * Interactive tools for the drawing area, covering quotes or marks, measuring, marker points and
 * free or chained drawing. Most start by checking that a piece and a usable face are loaded, turn
 * the drawing cursor off, and then loop on ApprendiOnCommand or InsertDrawOne to collect picks.
 * The loop ends when a pick is abandoned, an insertion fails or a limit is reached. Afterwards the
 * cursor is turned back on only if it had been on, and CommonExitTool is called with a success or
 * failure code. All state passes through static CommonSet fields such as mQuoteLockXY,
 * mInsertMode, mItemsMarker and modo_Draw.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;


namespace RalneVo.TaltaNo
{
	public partial class FormMain: Office2007RibbonForm
	{		
		/// <summary>
		/// Inserts one work per three-pick cycle. The first two points become A1@x1,y1,x2,y2 and
		/// the third adds A2, X or Y fields. Cycles repeat until a pick is abandoned or InsertLav
		/// returns an error.
		/// </summary>
		private void ToolQuota()
		{
			if (!CommonSet.mCadPiece.IsPiece) return;
			if (CommonSet.IsFaceNoSIDE) return;
			// Nothing happens unless mEnQuota is nonzero and mCopQuota, the value later passed to
			// InsertLav, is positive.
			if (CommonSet.mEnQuota == 0  || CommonSet.mCopQuota <= 0) return;
			if (!CommonSet.mViewActive)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(167, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
				return;
			}
			cntCommand.ReportCommand("Acquisizione Quote o Marcature: " + CommonSet.m_stCommandCaption, false, false, false);
			// Works out where the new work goes: nPg is the line given to ActiveCurLav and nCi
			// becomes mInsertMode.
			short nCi = CommonSet.mInsertMode;
			int nPg = CommonSet.stcActualLine.numProg;
			if (CommonSet.nLavActFace == 0)
			{
				nCi = 0;
				nPg = 0;
			}
			else
			{
				if (CommonSet.actLinkedList != 0 && CommonSet.prog_Setup != CommonSet.prog_End)
				{
					// A line strictly inside the linked block, or on setup with nCi 0, or on end
					// with nCi 1, is moved out of the block. For example, with setup 3, end 8 and
					// nPg 5, nPg becomes 3 when nCi is 1 and 8 when nCi is 0.
					if (nPg > CommonSet.prog_Setup && nPg < CommonSet.prog_End || (nPg == CommonSet.prog_Setup && nCi == 0) || (nPg == CommonSet.prog_End && nCi == 1))
					{
						nPg = nCi == 1 ? CommonSet.prog_Setup : CommonSet.prog_End;
					}
				}
				if (CommonSet.nLavActFace_Free == 0)
				{
					nPg = 1;
					nCi = 1;
				}
				else
				{
					if (nPg > CommonSet.nLavActFace_Free)
					{
						nPg = CommonSet.nLavActFace_Free;
						nCi = 0;
					}
				}
			}
			ActiveCurLav(nPg, false, false, false);
			CommonSet.mInsertMode = nCi;
			StateMenuItems(false);
			bool cmdFirst = true;
			DisattivaVista3d(true, true, false); 
			SetFilterSnap(true); 
			string keyboardString = string.Empty;
			string valStr = string.Empty;
			string numbStr = string.Empty;
			CAD_PNT3D p1 = new CAD_PNT3D(), p2 = new CAD_PNT3D(), pCenter = new CAD_PNT3D();
			short ptPos = 0;
			bool bRetX;
			bool bOnCircle = false;
			string rifacComString = String.Empty
				,relatedPieceParent = String.Empty;

			// On the SIDE0 face the chosen view face is appended to the common string passed to
			// InsertLav.
			if (CommonSet.IsFaceSIDE0) rifacComString = ";FV" + CommonSet.mFaceF0_View.ToString();
			// The cursor is disabled while picking and is re-enabled after the loop only if it was
			// enabled here.
			bool cur_enabled = cntDraw.locPanel.EnableCursor;
			if (cur_enabled) cntDraw.locPanel.EnableCursor = false;
			cntAscii.HoldState = true;
			expSplitAscii.Enabled = false;
			CommonSet.InitializeForXYForm(true, false, true, false);
			while (true)
			{
				if (ptPos == 0)
				{
					CommonSet.mbIsCommandXY = true;
					// The lock point is cleared at the start of each cycle and set to the first
					// pick once it is parsed.
					CommonSet.mQuoteLockXY.PntSet(0, 0);
					bRetX = ApprendiOnCommand(cmdFirst, 1073, ptPos, "Primo punto (oppure Circonferenza): ", CommonSet.apSTRING, false, true, ref keyboardString);
				}
				else
					bRetX = ApprendiOnCommand(cmdFirst, ptPos == 1 ? 1074 : 1017, ptPos, ptPos == 1 ? "Secondo punto: " : "Terzo punto: ", CommonSet.apSTRING, false, true, ref keyboardString);
				cmdFirst = false;
				if (!bRetX) break; 
				// Restore command steps back one pick. At the first pick ptPos stays at 0.
				if (CommonSet.CommandIs(keyboardString, CommonSet.cmCANRIPRISTINA))
				{
					if (ptPos > 0) ptPos--;
					continue;
				}
				// Each pick arrives as a keyboard string; its csESCI field is read as X and its
				// csALTRI field as Y.
				CadStr.SbufToOneField(keyboardString, CommonSet.csESCI, CommonSet.STR_SEPARE_SUB, ref valStr);
				CadStr.SbufToOneField(keyboardString, CommonSet.csALTRI, CommonSet.STR_SEPARE_SUB, ref numbStr);
				if (ptPos == 0)
				{
					// Unparseable first-point fields default to 0.
					p1.PntSet(CadType.CastToDbl(valStr, (double)0), CadType.CastToDbl(numbStr, (double)0));
					CommonSet.mQuoteLockXY.PntSet(p1.x, p1.y); 
				}
				else if (ptPos == 1)
				{
					// An unparseable second-point field falls back to the first point, so giving
					// only X keeps Y equal to p1.y.
					p2.PntSet(CadType.CastToDbl(valStr, p1.x), CadType.CastToDbl(numbStr, p1.y));
				}
				// After the first and second picks the loop only advances; the third pick falls
				// through to insertion.
				if (ptPos < 2)
				{
					ptPos = (short)(ptPos + 1); continue;
				}
				pCenter.PntSet(CadType.CastToDbl(valStr, (double)0), CadType.CastToDbl(numbStr, (double)0));
				string rifacAll = "A1@" + CommonSet.FormattaQuota(p1.x) + ","
									+ CommonSet.FormattaQuota(p1.y) + ","
									+ CommonSet.FormattaQuota(p2.x) + ","
									+ CommonSet.FormattaQuota(p2.y);
				// A vertical gate adds only the third point's Y as A2, and a horizontal gate only
				// its X. An inclined gate adds both as A2 and Y, and any other command adds X and
				// Y.
				if (CommonSet.CommandIs(CommonSet.csGATEVERTICALE))
					rifacAll += ",A2@" + CommonSet.FormattaQuota(pCenter.y);
				else
				if (CommonSet.CommandIs(CommonSet.csGATEORIZZONTALE))
					rifacAll += ",A2@" + CommonSet.FormattaQuota(pCenter.x);
				else
				if (CommonSet.CommandIs(CommonSet.csGATEINCLINATA))
					rifacAll += ",A2@" + CommonSet.FormattaQuota(pCenter.x)
						  + ",Y@" + CommonSet.FormattaQuota(pCenter.y);
				else
					rifacAll += ",X@" + CommonSet.FormattaQuota(pCenter.x)
						  + ",Y@" + CommonSet.FormattaQuota(pCenter.y);
				SetAllStatusFree(1, false);
				// Spaces in the command caption become underscores in the name passed to
				// InsertLav. A nonzero return code shows the error and ends the tool.
				short rc = CommonSet.mCadPiece.InsertLav(CommonSet.mInsertMode, CommonSet.mCopQuota, 
							rifacAll, rifacComString, string.Empty, string.Empty, (short)0, (short)0, 
							CommonSet.m_stCommandCaption.Replace(' ', '_'), ref relatedPieceParent);
				SetAllStatusFree(0, false);
				if (rc != 0)
				{
					CommonSet.ShowError(this, rc, string.Empty, String.Empty, "", true);
					break;
				}

				//---------------------------------------------------------------
				//	Dopo una richiesta va tutto aggiornato
				//---------------------------------------------------------------
				CommonSet.nLavActFace = CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace,
					ref CommonSet.nLavActFace_Free, ref CommonSet.nLavActFace_Slave);
				// From the refreshed counts, the current line is reactivated, the work panel title
				// and the "n di total" counter are rebuilt, and the face is redrawn.
				ActiveCurLav(0, true, false, true);
				bool vCodeIsWork = CommonSet.IsValidWork(CommonSet.stcActualLine.nCode);
				dockContainerWork.Text = (vCodeIsWork ? CommonSet.stcActualLine.numProg.ToString() + CommonSet.STR_SEPARE + CommonSet.mCadWork.FormatoAscii + CommonSet.STR_SEPARE_SPECIAL + CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione), CommonSet.mCadWork.NomeLavorazione, false) : string.Empty);
				qidLines.Text = CommonSet.stcActualLine.numProg.ToString() + " di " + CommonSet.nLavActFace_Free.ToString();
				cntWork.ActiveCurLav(false);
				cntDraw.DrawSide(CommonSet.mActualFace, false, true, false); 
				ptPos = 0;
				// Records that at least one work was inserted, which selects the success exit at
				// the end.
				bOnCircle = true;
				//---------------------------------------------------------------
				if (CommonSet.mInsertMode == 1)
				{
					// Only the first insertion uses mode 1; later cycles switch to mode 0 and
					// refresh the menus.
					CommonSet.mInsertMode = 0;
					StateMenuItems(false);
				}
			}
			if (cur_enabled) cntDraw.locPanel.EnableCursor = true;
			if (!bOnCircle)
				CommonExitTool(-1, false, false, false, 0, false, false);
			else CommonExitTool(0, true, false, false, 0, false, false);
		}

		/// <summary>
		/// Measures between picks and shows the result in the measure controls without changing the
		/// piece. ptPos returns to 0 after each result, so measuring repeats until a pick is
		/// abandoned. The exit is always the failure code -1.
		/// </summary>
		private void ToolMisura()
		{
			if (!CommonSet.mCadPiece.IsPiece) return;
			if (CommonSet.IsFaceNoSIDE) return;
			cntCommand.ReportCommand("Visualizza Funzione: " + CommonSet.m_stCommandCaption, false, false, false);
			if (!CommonSet.mViewActive)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(167, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
				CommonExitTool(-1, false, false, false, 0, false, false);
				return;
			}
			bool cmdFirst = true;
			DisattivaVista3d(true, true, false); 
			SetFilterSnap(true); 
			string keyboardString = string.Empty;
			string numbStr = string.Empty;
			short ptPos = 0;
			bool bRetX;
			// Decimals follow the program unit, millimetres or inches, except for csInterno, which
			// always uses 3.
			short dec = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
			if (CommonSet.CommandIs(CommonSet.csInterno)) dec = 3;
			cntAscii.HoldState = true;
			expSplitAscii.Enabled = false;
			bool cur_enabled = cntDraw.locPanel.EnableCursor;
			if (cur_enabled) cntDraw.locPanel.EnableCursor = false;
			CommonSet.InitializeForXYForm(true, false, true, false);
			while (true)
			{
				if (ptPos == 0)
				{
					CommonSet.mbIsCommandXY = true;
					CommonSet.mQuoteLockXY.PntReset();
					// csInterno takes three picks with its own prompt ids; other commands compute
					// after two.
					bRetX = ApprendiOnCommand(cmdFirst, CommonSet.CommandIs(CommonSet.csInterno) ? 1020 : 1073, ptPos, "Primo punto: ", CommonSet.apSTRING, false, true, ref keyboardString);
				}
				else if (ptPos == 1)
					bRetX = ApprendiOnCommand(cmdFirst, CommonSet.CommandIs(CommonSet.csInterno) ? 1024 : 1074, ptPos, "Secondo punto: ", CommonSet.apSTRING, false, true, ref keyboardString);
				else
					bRetX = ApprendiOnCommand(cmdFirst, 1025, ptPos, "Secondo punto: ", CommonSet.apSTRING, false, true, ref keyboardString);
				cmdFirst = false;
				if (!bRetX) break; 
				if (CommonSet.CommandIs(keyboardString, CommonSet.cmCANRIPRISTINA))
				{
					ptPos--;
					continue;
				}
				if (ptPos == 0)
				{
					// The first pick is parsed straight into mQuoteLockXY.
					CadStr.SbufToPnt3d(keyboardString, CommonSet.STR_SEPARE, CommonSet.STR_SEPARE_SUB, ref CommonSet.mQuoteLockXY);
					ptPos = (short)(ptPos + 1);
					continue;
				}
				// For csInterno the second pick only advances, so the result is computed after the
				// third.
				if (ptPos == 1 && CommonSet.CommandIs(CommonSet.csInterno))
				{
					ptPos = (short)(ptPos + 1);
					continue;
				}
				// Delta mode stores each axis's absolute difference between rows 1 and 0 of
				// mquoteBuildXY in the X, Y and Z tags; for example, X values 10 and 4 give 6. The
				// shown value comes from column m_idAdd of the last pick's row.
				if (CommonSet.CommandIs(CommonSet.csMul_Delta))
				{
					string valueDsp;
					for (int i = 0; i <= 2; i++)
					{
						numbStr = CommonSet.FormattaQuota(Math.Abs(CommonSet.mquoteBuildXY[1, i] - CommonSet.mquoteBuildXY[0, i]), dec);
						//	Distanza
						if (i == 0)	idMisuraX.Tag = numbStr;
						else if (i == 1) idMisuraY.Tag = numbStr;
						else idMisuraZ.Tag = numbStr;
					}
					//	Ultima misura inserita
					valueDsp = CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[ptPos, CommonSet.m_idAdd], dec);
					idMisuraXYZ.Tag = valueDsp;
					idMisuraUnit.Text = idMisuraXYZ.Text;
					idMisuraV.Text = valueDsp;
					keyboardString = CommonSet.csXComp + valueDsp;
				}
				else
				{
					// Other modes clear the axis tags and show a single value together with the
					// cmAssI text.
					idMisuraXYZ.Tag = "";
					idMisuraX.Tag = "";
					idMisuraY.Tag = "";
					idMisuraZ.Tag = "";
					string valueDsp = CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[ptPos, CommonSet.m_idAdd], dec);
					idMisuraUnit.Text = CommonSet.cmAssI;
					idMisuraV.Text = valueDsp;
					keyboardString = "{" + valueDsp + CommonSet.cmAssI;
				}
				// The XYZ entry is left checked and the axis entries unchecked.
				idMisuraX.Checked = false;
				idMisuraY.Checked = false;
				idMisuraZ.Checked = false;
				idMisuraXYZ.Checked = true;
				idMisuraV.Refresh();
				// The result is echoed on the command line, prefixed by cmMisura.
				cntCommand.ReportCommand(CommonSet.cmMisura + keyboardString, false, true, false);
				ptPos = 0;
			}
			if (cur_enabled) cntDraw.locPanel.EnableCursor = true;
			CommonExitTool(-1, false, false, false, 0, false, false);
		}

		/// <summary>
		/// Collects marker points into mquoteMarker, one per pick, until 50 are held or a pick is
		/// abandoned. Each entry stores its face, the picked point and its absolute conversion.
		/// </summary>
		private void ToolMarker()
		{
			if (!CommonSet.mCadPiece.IsPiece) return;
			if (CommonSet.IsFaceNoSIDE) return;
			// 50 is also the loop's stopping count; mItemsMarker is the next free slot.
			if (CommonSet.mItemsMarker == 50) return;
			CommonSet.m_KeyTool = CommonSet.chkMarker;
			bool cmdFirst = true;
			SetFilterSnap(true); 
			string keyboardString = string.Empty;
			CAD_PNT3D p1 = new CAD_PNT3D();
			short ptPos = 0;
			bool bRetX;
			cntAscii.HoldState = true;
			expSplitAscii.Enabled = false;
			bool cur_enabled = cntDraw.locPanel.EnableCursor;
			if (cur_enabled) cntDraw.locPanel.EnableCursor = false;
			// Existing markers are drawn before picking starts.
			cntDraw.DrawMarker(true, cntMarker.MarkerSlave);
			CommonSet.mbApprendiXYZ = true;
			CommonSet.InitializeForXYForm(true, false, true, false);

			short locFace = CommonSet.mActualFace;
			do
			{
				CommonSet.mbIsCommandXY = true;
				CommonSet.mQuoteLockXY.PntReset();
				CommonSet.mSnap3D = true;
				bRetX = ApprendiOnCommand(cmdFirst, 1017, ptPos, "Marcatura(fine): ", CommonSet.apSTRING, false, true, ref keyboardString);
				cmdFirst = false;
				if (!bRetX) break; 
				// On SIDE0 the marker is stored against the viewed face, and locFace keeps that
				// value for later markers.
				if (CommonSet.IsFaceSIDE0)
					locFace = CommonSet.mFaceF0_View;
				CommonSet.mquoteMarker[CommonSet.mItemsMarker].nSide = locFace;
				CadStr.SbufToPnt3d(keyboardString, CommonSet.STR_SEPARE, CommonSet.STR_SEPARE_SUB, ref CommonSet.mquoteMarker[CommonSet.mItemsMarker].pntAct);
				CommonSet.mquoteMarker[CommonSet.mItemsMarker].pntSide = CommonSet.mquoteMarker[CommonSet.mItemsMarker].pntAct;
				// The picked point is kept as pntAct and pntSide, and GetPntToSide on the actual
				// face fills pntAbs.
				CommonSet.mCadPiece.GetPntToSide(CommonSet.mActualFace, (short)0, CommonSet.mquoteMarker[CommonSet.mItemsMarker].pntAct, ref p1);
				CommonSet.mquoteMarker[CommonSet.mItemsMarker].pntAbs = p1;
				// The counter advances before drawing, so the new marker is drawn at index count
				// minus one.
				CommonSet.mItemsMarker++;	
				cntDraw.DrawMarker(true, cntMarker.MarkerSlave, CommonSet.mItemsMarker - 1);
			} while (CommonSet.mItemsMarker != 50);
			if (cur_enabled) cntDraw.locPanel.EnableCursor = true;
			CommonExitTool(-1, false, false, false, 0, false, false);
		}

		/// <summary>
		/// Draws a free polyline: each InsertDrawOne call adds a line or arc starting where the
		/// last one ended, and the key it returns chooses the next segment type. A Z command
		/// removes the last segment added in this session.
		/// </summary>
		private void InsertDrawPolilinea()
		{
			string nameKeyRet = string.Empty;
			CommonSet.modo_Draw = true;
			CommonSet.modo_InProfile = false;
			// The first call, with true, sets up the tool; if it fails, drawing mode is switched
			// off and nothing else runs.
			if (!InsertDrawOne(CommonSet.m_KeyTool, true, ref nameKeyRet))
			{
				CommonSet.modo_Draw = false;
				return;
			}
			CommonSet.mSnapTgLav = false;
			CommonSet.bFirst_Draw = true;
			CommonSet.bFirst_Link = false;
			cntAscii.HoldState = true;
			expSplitAscii.Enabled = false;
			bool cur_enabled = cntDraw.locPanel.EnableCursor;
			if (cur_enabled) cntDraw.locPanel.EnableCursor = false;
			cntCommand.ReportCommand("Disegno libero: " + CommonSet.m_stCommandCaption, false, false, false);
			bool toDraw = true;
			int nUndoStep = 0;
			int nDispl = CommonSet.stcActualLine.numProg;
			string lineClicked = String.Empty;
			// Drawing starts with the tangent key, which takes the starting point.
			string curKey = CommonSet.csDSP_TANGENT; 
			nameKeyRet = CommonSet.csDSP_TANGENT;
			CAD_PNT3D locPnt = new CAD_PNT3D();
			// nVariOk counts the segments added in this session, so undo stops once it reaches 0.
			int nVariOk = 0;
			bool bOk = false;
			do
			{
				CommonSet.m_KeyTool = curKey;
				InsertDrawOne(curKey, false, ref nameKeyRet);
				if (!CommonSet.modo_Draw)
				{
					toDraw = false;
					break;
				}
				// The first tangent pick fixes the start point and switches to tangent-line
				// drawing. Tangency to a work is allowed only when both bCan_Link and bFirst_Link
				// are set.
				if (CommonSet.bFirst_Draw && CommonSet.CommandIs(curKey, CommonSet.csDSP_TANGENT))
				{
					locPnt = CommonSet.st_punto;
					CommonSet.st_PntPrev = CommonSet.st_punto;
					CommonSet.bCan_TgLav = (CommonSet.bCan_Link && CommonSet.bFirst_Link) ? true : false;
					nameKeyRet = CommonSet.csDSP_LINEATAN;
				}
				else if (CommonSet.bZetaCmd)
				{
					if (nVariOk == 0)
					{
						toDraw = false;
						break;
					}
					nDispl = CommonSet.stcActualLine.numProg;
					CommonSet.mCadPiece.CutLavs(CAD_SELLAV.qcLAV_TUTTE, 0, (short)0, true, false, ref nUndoStep, String.Empty, ref lineClicked);
					cntDraw.DrawSide(CommonSet.mActualFace, true);
					nVariOk--;	
					if (nVariOk == 0) 
					{
						toDraw = false; 
						break; 
					}
					nDispl--;
					ActiveCurLav(nDispl, false, false, true);
					CommonSet.mSnapAngTg = CommonSet.actEndTg;
					locPnt = CommonSet.st_PntPrev = CommonSet.actPend;
					CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_PntPrev, CommonSet.STR_SEPARE);
				}
				else if (String.Compare(nameKeyRet, curKey) == 0)
				{
					CommonSet.bFirst_Draw = false;
					nVariOk++; 
					bOk = true;
					CommonSet.bCan_TgLav = true;
					locPnt = CommonSet.CommandIs(curKey, CommonSet.csDSP_LINEATAN) ? CommonSet.st_line.p2 : CommonSet.st_arco.ep;
				}
				// Each continuing pass sets the next line start, arc start and lock point to
				// locPnt.
				CommonSet.st_line.p1 = locPnt;
				CommonSet.st_arco.sp = locPnt;
				CommonSet.mQuoteLockXY = locPnt;
				curKey = nameKeyRet;
			} while (toDraw);
			CommonSet.modo_Draw = false;
			if (cur_enabled) cntDraw.locPanel.EnableCursor = true;
			// The failure exit is used when no segment was accepted, except on SIDE0.
			if (!bOk && !CommonSet.IsFaceSIDE0)	CommonExitTool(-1, false, false, false, 0, false, false);
			else CommonExitTool(0, true, false, false, 0, false, false);
		}
		/// <summary>
		/// Chains drawing commands: each InsertDrawOne call may name the next key in nameKeyRet.
		/// The chain stops on a false return or an empty key, and nameKeyRet is cleared before each
		/// call so that a step naming nothing ends it. The exit is always the success code.
		/// </summary>
		private void InsertDraw(string nameKey)
		{
			cntAscii.HoldState = true;
			expSplitAscii.Enabled = false;
			bool cur_enabled = cntDraw.locPanel.EnableCursor;
			if (cur_enabled) cntDraw.locPanel.EnableCursor = false;
			CommonSet.modo_Draw = false;
			CommonSet.modo_InProfile = false;
			string curKey = nameKey;
			string nameKeyRet = string.Empty;
			while (true)
			{
				if (!InsertDrawOne(curKey, false, ref nameKeyRet)) break;
				if (String.IsNullOrEmpty(nameKeyRet)) break;
				curKey = nameKeyRet;
				nameKeyRet = string.Empty;
			}
			if (cur_enabled) cntDraw.locPanel.EnableCursor = true;
			CommonExitTool(0, true, false, false, 0, false, false);
		}
	}
}
