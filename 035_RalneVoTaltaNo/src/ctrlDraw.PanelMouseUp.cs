/*
 * Handles mouse-up and double-click on the drawing panel. Each click is routed by the active view:
 * source or single geometry, sequence, geometry or model, reference-dimension learning, or work
 * selection on the unfolded drawing. Hits are matched against the panel geometry through locPanel
 * and against the piece's works through CommonSet.mCadPiece, and the results are reported through
 * callbacks such as OnActualSequence, OnActualModel, OnActualLine and OnActualFace. mIsInEvent is
 * set while a click is handled, so the guard at the top of each handler ignores re-entrant mouse
 * events until it is cleared. MouseChangeFace is shared by Alt-clicks and double-clicks to pick
 * the face to activate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlDraw : UserControl
	{
		//
		//==========================================================
		// EVENTS MOUSE.
		//
		//==========================================================
		void PanelDraw_MouseUp(object sender, MouseEventArgs e)
		{
			// Ignore the click in the designer, while another mouse event is being handled, after
			// a GL error, or when no piece is loaded.
			if (DesignMode || mIsInEvent || IsGLError || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;

			if (CommonSet.mViewNesting && CommonSet.mNest_InProcess) return;

			// Clear the model match first so a click that fails to match leaves no result from an
			// earlier click.
			structMatchModel.bIsMatch = false;

			// Ctrl+Right click without Alt toggles zoom in every view, before any view-specific
			// handling.
			if ((e.Button == MouseButtons.Right) && 
				((ModifierKeys & Keys.Control) == Keys.Control) &&
				((ModifierKeys & Keys.Alt) != Keys.Alt))
			{
				locPanel.ZoomInOut();
				return;
			}

			// SORGENTE.
			if ((AttivaVista == MODE_DRAW.DRAW_SOURCE & AttivaPiece > 0) ||
				(AttivaVista == MODE_DRAW.DRAW_GEOSINGLE))
			{
				// With model matching enabled, a left click is matched against the original model
				// profile; a return of 0 from PanelModelMatch means a hit, and the side, hole
				// flag, id and direction are stored in structMatchModel.
				if (mEnMatchModel && e.Button == MouseButtons.Left)
				{
					locPanel.MatchModel = enMatchMode.ORIGINAL_MODEL;
					if (locPanel.PanelModelMatch(e.X, e.Y, out structMatchModel.nSide, out structMatchModel.bHole, out strP0, out strPX, out structMatchModel.Id, out structMatchModel.IsArcHoleOrig, out strPZ, out structMatchModel.CCW, out strPXY) == 0)
					{
						structMatchModel.bIsMatch = true;
						// Each matched panel point is converted to coordinates on the matched
						// side, in the same order PanelModelMatch returned them: start, X point,
						// Pc and Pd.
						CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strP0, ref structMatchModel.nPnt0);
						CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strPX, ref structMatchModel.nPntX);
						CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strPZ, ref structMatchModel.Pc);
						CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strPXY, ref structMatchModel.Pd);
					}
				}

				// OnMouseUp is raised for every click in this view, matched or not, so handlers
				// must check structMatchModel.bIsMatch.
				OnMouseUp(e);

			}
			else
			{
				// When side 0 is active, the viewed face is offset by 1000, the same offset
				// MouseChangeFace adds to faces chosen while side 0 is active.
				short nFace = (CommonSet.IsFaceSIDE0 ? (short)(CommonSet.mFaceF0_View + 1000) : CommonSet.mActualFace);
				short nAlt = 0;
				int nMatch = 0;
				bool bCancel = false;
                structMatchModel.bIsMatch = false;

				// Reset so the match fields read below come only from this click.
				structMatch.Initialize(0, 0);
				//-----------------------------------
				// Riposizionamento del PUNTO di WORK (SEQ).
				//
				if (AttivaVista == MODE_DRAW.DRAW_SEQ || AttivaVista == MODE_DRAW.DRAW_GEO || AttivaVista == MODE_DRAW.DRAW_MODEL)
				{
					if (e.Button != MouseButtons.Left) return;
					// nAlt is 1 only when Alt is held without Ctrl, so Alt gives 1, while Ctrl+Alt
					// or no modifier gives 0.
					nAlt = (short)((ModifierKeys & Keys.Control) == Keys.Control || (ModifierKeys & Keys.Alt) != Keys.Alt ? 0 : 1);
					// A plain click does nothing unless the view is active.
					if (nAlt == 0 && CommonSet.mViewActive == false) return;

					// No return follows before the flag is cleared below, so it cannot stay set
					// from this branch.
					mIsInEvent = true;
					if (nAlt > 0)
					{
						// The host may cancel the face change through bCancel before
						// MouseChangeFace runs.
						OnPreActualFace(false, false, ref bCancel);
						if (!bCancel) MouseChangeFace(e);
					}
					else
					{
						// SEQ.
						if (AttivaVista == MODE_DRAW.DRAW_SEQ)
						{
							// Outside the normal view mode, -3 is passed as the face instead of
							// the panel's current face.
							nFace = (locPanel.ViewMode == enViewMode.NORMAL ? locPanel.ActualFace : (short)-3);
							nMatch = PointToFaceMatch(nFace, e.X, e.Y, true, false, CommonSet.mViewFinder, ref strP0);
							// Testa le condirioni.
							if ((nMatch & 3) == 3 && structMatch.nSideOut > 0 && structMatch.MatchPrimaryKey > 0)
							{
								OnActualSequence(structMatch.nSideOut, structMatch.MatchPrimaryKey,
									((ModifierKeys & Keys.Control) == Keys.Control ? true : false));
							}
						}
						else if (AttivaVista == MODE_DRAW.DRAW_MODEL)
						{
							// The work profile is matched when the original profile is shown;
							// otherwise the original model is matched.
							locPanel.MatchModel = (locPanel.ShowOriginalProfile ? enMatchMode.ORIGINAL_WORK : enMatchMode.ORIGINAL_MODEL);
							if (locPanel.PanelModelMatch(e.X, e.Y, out structMatchModel.nSide, out structMatchModel.bHole, out strP0, out strPX, out structMatchModel.Id, out structMatchModel.IsArcHoleOrig, out strPZ, out structMatchModel.CCW, out strPXY) == 0)
							{
								structMatchModel.bIsMatch = true;
								CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strP0, ref structMatchModel.nPnt0);
								CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strPX, ref structMatchModel.nPntX);
								CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strPZ, ref structMatchModel.Pc);
								CommonSet.mCadPiece.GetPntToSide(structMatchModel.nSide, 1, strPXY, ref structMatchModel.Pd);
								// Raised only on a hit, with the Ctrl state passed on.
								OnActualModel((ModifierKeys & Keys.Control) == Keys.Control ? true : false);
							}
						}
					}
					mIsInEvent = false;
				}
				//-----------------------------------
				// Defininizio modalita' APPRENDI o MAXHOOK
				// Iposto la quota di riferimento (X,Y) o MacHook.
				//				
				else if (CommonSet.mbApprendiQuotaXY)
				{
					// While the draw or snap menu is open, the click belongs to the menu and
					// learning is skipped.
					if (locMenuDraw.Visible || locMenuSnap.Visible) return;

					mIsInEvent = true;
					// Out dal pannello.
					if (e.X < 0 || e.X > locPanel.Width || e.Y < 0 || e.Y > locPanel.Height) OnOutCommand(e);
					// Dentro il pannello.
					else
					{
						// A release outside the panel bounds goes to OnOutCommand for any button;
						// inside, only a left click learns the point, and not while an entry is
						// being built.
						if (!CommonSet.mbEntryBuild && e.Button == MouseButtons.Left) MouseApprendi(true, e.X, e.Y);
					}
					mIsInEvent = false;
				}
				//-----------------------------------
				// Disegni svolgimenti (do' informazioni).
				//
				else
				{
					// On the unfolded drawing, clicks outside the panel and clicks during an XY
					// command are ignored.
					if (e.X < 0 || e.X > locPanel.Width || e.Y < 0 || e.Y > locPanel.Height) return;
					if (CommonSet.mbIsCommandXY) return;

					// Determino punto e faccia matching.
					byte[] arrMatchWorkStart = new byte[3];
					// Defaults are match and start enabled and point disabled; they are
					// overwritten from the bits of nMatch when a match is found.
					arrMatchWorkStart[0] = 1;
					arrMatchWorkStart[1] = 1;
					arrMatchWorkStart[2] = 0;

					bCancel = false;
					// Unlike the earlier test, nAlt here also needs the left button: a left click
					// with Alt and without Ctrl.
					nAlt = (short)(e.Button == MouseButtons.Left &&
						((ModifierKeys & Keys.Control) != Keys.Control) &&
						((ModifierKeys & Keys.Alt) == Keys.Alt) ? 1 : 0);

					// ALT premuto: Modifica la faccia.
					if (nAlt > 0)
					{
						if (locPanel.ViewMode == enViewMode.NORMAL) return;

						mIsInEvent = true;
						bCancel = false;
						OnPreActualFace(false, false, ref bCancel);
						if (!bCancel) MouseChangeFace(e);
						mIsInEvent = false;
					}
					// Tentativo apprendimento.
					else
					{
						// Se faccia 0 non lavoro.
						if (CommonSet.IsFaceNoSIDE || CommonSet.nLavActFace_Free == 0)
						{
							// Nothing can be learned when no side face is active or the active
							// face has no free works.
							return;
						}
						else
						{
							// Determino il punto selezionato.
							if (e.Button != MouseButtons.Left) return;

							mIsInEvent = true;
							bCancel = false;

							// OnPreActualLine lets the host cancel; mIsInEvent must be cleared
							// before leaving.
							OnPreActualLine(false, ref bCancel);
							if (bCancel) { mIsInEvent = false; return; }

							// Assegno il filtro per l'apprendimento matching.
							// ABSOLUTE: GSP, IE.
							// SELECTION: SEL, IF.
							// SPEC: Stack/Ridotte.
							CommonSet.mstFilterMatch.Initialize();
							// ABSOLUTE is always added; SELECTION and IF are added only outside
							// nesting and when those views are on.
							CommonSet.mstFilterMatch.AppendState("ABSOLUTE");

							if (!CommonSet.mViewNesting)
							{
								if (CommonSet.mViewSelect) CommonSet.mstFilterMatch.AppendState("SELECTION");
								if (CommonSet.mViewIf) CommonSet.mstFilterMatch.AppendState("IF");
							}

							// With the cutting view on, the cutting state is BLOCK_CUTTING in
							// program-profile view, otherwise PROFILE_CUTTING.
							if (CommonSet.mViewRf) CommonSet.mstFilterMatch.AppendState((CommonSet.mViewPrgProfile ? "BLOCK_CUTTING" : "PROFILE_CUTTING"));
							//
							if (!CommonSet.mViewNesting)
							{
								// Technology code and parameters are added only with the spec view
								// on, and any parameters also add the ANY_PARS state.
								CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterView(CommonSet.mViewLayer, CommonSet.mViewSpec, true));
								if (CommonSet.mViewSpec)
								{
									if (CommonSet.mstFilterTec.nCode > 0) CommonSet.mstFilterMatch.AppendWork("TECNO:" + CommonSet.mstFilterTec.nCode.ToString());
									if (!string.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
									{
										CommonSet.mstFilterMatch.AppendPars(CommonSet.mstFilterTec.stPars);
										CommonSet.mstFilterMatch.AppendState("ANY_PARS");
									}
								}
							}
							else if (CommonSet.mViewNesting)
							{
								// In nesting, works are limited to the sub-nest technology unless
								// cuts are shown without boxes.
								if (CommonSet.mNest_ViewCut == false || CommonSet.mNest_ViewBox == true)
								{
									CommonSet.mstFilterMatch.AppendWork("TECNO:" + CommonSet.mCopSUBNEST.ToString());
								}
							}
							// In a normal side-0 drawing, matching is limited to the side being
							// viewed.
							if (CommonSet.IsFaceSIDE0 && CommonSet.mDrawViewSide == enViewMode.NORMAL) CommonSet.mstFilterMatch.AppendProps("SIDE:" + CommonSet.mFaceF0_View.ToString());

							// With an empty filter, SetFilterMatch is called with no arguments;
							// otherwise the built filter is applied to the piece.
							if (CommonSet.mstFilterMatch.IsEmpty) CommonSet.mCadPiece.SetFilterMatch();
							else CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
							//
							// Assegno stringa selezione.
							SelectedList = string.Empty;
							nMatch = 0;
							nFace = CommonSet.mActualFace;
							structMatch.Initialize(0, 0);
							//
							if (CommonSet.IsFaceSIDE0 == true)
							{
								bCancel = false;
								// The viewed face becomes -1 outside normal mode, and bCancel is
								// reused here to mark the external view rather than a cancel.
								nFace = CommonSet.mFaceF0_View;
								if (locPanel.ViewMode != enViewMode.NORMAL)
								{
									nFace = -1;
									if (locPanel.ViewMode == enViewMode.EXTERNAL) bCancel = true;
								}
								else if (nFace >= 0) nFace += 1000;

								// Side F0.
								nMatch = PointToFaceMatch
								(
									(nFace == -1 ? (short)((bCancel ? 1000 : -1000)) : nFace),
									e.X, e.Y,
									bCancel, false, false,
									ref strP0
								);

								// Escludo se non dentro.
								if (bCancel == true && structMatch.MatchPrimaryKey <= 0) nMatch = 0;

								// Allineo.
								if (structMatch.nSideOut >= 1000) structMatch.nSideOut -= 1000;
								//
								if (nFace == -1 && structMatch.nSideOut <= 0)
								{
									if (locPanel.ViewMode == enViewMode.EXTERNAL)
									{
										structMatch.nSideOut = -1;
										nMatch = locPanel.FacePoint(structMatch.nSideOut, new CAD_PNT2D(e.X, e.Y), ref strP0);
										nMatch = (nMatch > 0 ? 3 : 0);
									}
									else if (CommonSet.mFaceF0_View > 0 && CommonSet.mFaceF0_View <= 6)
									{
										structMatch.nSideOut = CommonSet.mFaceF0_View;
										nMatch = PointToFaceMatch(CommonSet.mFaceF0_View, e.X, e.Y, false, false, false, ref strP0);
									}
									else nMatch = 0;

									// Clearing the key keeps MATCHID out of the MatchLav query
									// below.
									structMatch.MatchPrimaryKey = 0;
								}
								// Resetto il lavoro.
								else if (nFace != -1) structMatch.MatchPrimaryKey = 0;
							}
							else
							{
								// A click on a fictive face in fictive view never matches.
								if (locPanel.ViewMode == enViewMode.FITTIVE & CommonSet.IsFaceFittive)
								{
									nMatch = 0;
								}
								else
								{
									if (locPanel.ViewMode == enViewMode.NORMAL ||
										(CommonSet.mViewNesting && !locPanel.EnableInternalRotate3D))
										nMatch = PointToFaceMatch(nFace, e.X, e.Y, false, false, false, ref strP0);
									else
									{
										nMatch = PointToFaceMatch(nFace, e.X, e.Y, true, false, false, ref strP0);

										// Outside normal view, a hit without a work key is dropped
										// unless side-0 rotation is enabled.
										if (structMatch.MatchPrimaryKey <= 0 && CommonSet.mEnF0_Rotate <= 0) nMatch = 0;
									}
									CommonSet.StopTime();
								}
							}

							//
							int nSelectedItems = 0;
							short nResult = -1;
							int nAddrKey = 0;
							//
							// HOOK/MATCHING.
							if (nMatch != 0)
							{
								// nAlt is 0 with Ctrl and 1 without; only the Ctrl case reaches
								// the selection toggle below.
								nAlt = (short)((ModifierKeys & Keys.Control) == Keys.Control ? 0 : 1);
								// Example: nMatch 3 gives [1,1,0] and adds no flag, while nMatch 5
								// gives [1,0,1] and adds ";!START;!POINT" to the query.
								arrMatchWorkStart[0] = ((nMatch & 1) == 0 ? (byte)0 : (byte)1);
								arrMatchWorkStart[1] = ((nMatch & 2) == 0 ? (byte)0 : (byte)1);
								arrMatchWorkStart[2] = ((nMatch & 4) == 0 ? (byte)0 : (byte)1);
								//
								// Imposto la struttura Filter attiva.
								nResult = 0;
								// In match mode, the first query is HOOKID:1 with the current work
								// number; if it fails, match mode is turned off and the query is
								// retried as HOOKID:0,0. The loop therefore runs at most twice.
								for ( ; ; )
								{
									short nMemMatch = 0;
									nSelectedItems = 0;
									if (CommonSet.mMatchMode)
									{
										CommonSet.mCadPiece.GetInfoLav(ref stcLav);
										nSelectedItems = stcLav.numProg;
										nMemMatch = 1;
									}
									// The query reads for example "HOOKID:0,0;IN:3;MATCHID:12",
									// where IN appears only when the face was -1; MatchLav returns
									// 0 on success and fills nSelectedItems with the hooked work.
									nResult = CommonSet.mCadPiece.MatchLav
										(
											"HOOKID:" + nMemMatch.ToString() + "," + nSelectedItems +
											(nFace == -1 ? ";IN:" + structMatch.nSideOut.ToString() : string.Empty) +

											(arrMatchWorkStart[0] == 0 ? ";!MATCH" : "") +
											(arrMatchWorkStart[1] == 0 ? ";!START" : "") +
											(arrMatchWorkStart[2] > 0 ? ";!POINT" : string.Empty) +
											(structMatch.MatchPrimaryKey > 0 ? ";MATCHID:" + structMatch.MatchPrimaryKey.ToString() : string.Empty) +
											(CommonSet.mViewInOut ? ";OUT_IN" : string.Empty),
										strP0,
										nAlt,
										ref nSelectedItems, ref nAddrKey
									);
									// Escape da apprendimento singolo.
									if (nResult == 0 || !CommonSet.mMatchMode) break;
									CommonSet.mMatchMode = false;
								}
							}			
							// Seleziono.
							if (nResult == 0 && nAlt == 0)
							{
								// The hooked work is addressed by its number, and its selection
								// state is inverted: 0 becomes 1 and any other value becomes 0.
								stcAddrLav.nList = 0;
								stcAddrLav.numProg = nSelectedItems;
								stcAddrLav.numKey = 0;
								CommonSet.mCadPiece.GetStatesLav(stcAddrLav, ref stateOk, ref stateExe, ref stateSel,
									ref stateCond, ref stateHook);

								stateSel = (stateSel == 0 ? (short)1 : (short)0);
								nAlt = (short)((ModifierKeys & Keys.Alt) == Keys.Alt ? 1 : 0);
                                short nCopyAlt = 1;
								string stListLine = string.Empty;
								string stListWork = string.Empty;
								CommonSet.mCadPiece.SelectLav(stcAddrLav, stateSel, nAlt, nCopyAlt, (short)0, ref stListLine, ref stListWork);

								int nListLineCount = 0;
								int nListWorkCount = 0;
								// Ho lavori selezionati.
								CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, ref nListLineCount, ref nListWorkCount, (short)2, ref stListLine, ref stListWork);
								if (string.IsNullOrEmpty(stListWork))
									locPanel.DeselectWorkByFace(CommonSet.mActualFace == 0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : CommonSet.mActualFace);
								else
								{
									// A work list starting with "2" sets SelectedList to "2", any
									// other list to "1"; only lists starting with "1" redraw the
									// whole side instead of updating the panel selection.
									SelectedList = (stListWork.StartsWith("2") ? "2" : "1");
									if (!stListWork.StartsWith("1"))
										locPanel.SelectWorkList
										(
											CommonSet.IsFaceSIDE0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : CommonSet.mActualFace,
											stListWork, false
										);
									else
									{
										locPanel.BeginUpdate();
										// Markers are erased before DrawSide and drawn again
										// afterwards, all inside one BeginUpdate/EndUpdate pair.
										bool bIsViewAux = bViewMarker;
										if (bIsViewAux)
										{
											// Cancello le linee ausiliarie dalla vista corrente.
											DrawMarker(false, false, -1);
										}

										DrawSide(CommonSet.mActualFace, true);

										if (bIsViewAux)
										{
											DrawMarker(true, bSlaveMarker, -1);
										}
										locPanel.EndUpdate();
									}
								}
								//
								OnActualLine(0, true, nListLineCount, nListWorkCount);
							}
							else
							{
								// A failed match, or a click on the current line outside side 0,
								// reports no work.
								if (nResult != 0 || (nSelectedItems == CommonSet.stcActualLine.numProg && !CommonSet.IsFaceSIDE0))
									nSelectedItems = 0;

								//
								short nActFrameOldSel = (short)(CommonSet.mEnSelectAdd ? -1 : CommonSet.mCadPiece.SelectLav(0));
								if (nActFrameOldSel == 0)
								{
									CommonSet.mViewSelect = false;
									locPanel.BeginUpdate();
									locPanel.DeselectWorkByFace(CommonSet.IsFaceSIDE0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : CommonSet.mActualFace);
									locPanel.ShowOnlySelected = false;
									locPanel.EndUpdate();
								}
								//
								OnActualLine(nSelectedItems, (nActFrameOldSel == 0 ? true : false), 0, 0);
							}
							//
							mIsInEvent = false;
						} // fine selzionabile
					}
				}
			}
		}
		void PanelDraw_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Uses the same guards as mouse-up.
			if (DesignMode || mIsInEvent || IsGLError || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) return;

			if (CommonSet.mViewNesting && CommonSet.mNest_InProcess) return;

			if (e.Button != MouseButtons.Left) return;

			// SORGENTE.
			if ((AttivaVista == MODE_DRAW.DRAW_SOURCE && AttivaPiece > 0) ||
                (CommonSet.mbApprendiQuotaXY || CommonSet.mbIsCommandXY)) return;

			// Faces are changed by double click only when no side is active or the view is not in
			// normal mode; the result is the same face change as an Alt-click.
			if (!CommonSet.IsFaceNoSIDE && locPanel.ViewMode == enViewMode.NORMAL) return;

			mIsInEvent = true;
			bool bCancel = false;
			OnPreActualFace(false, false, ref bCancel);
			if (!bCancel) MouseChangeFace(e);
			mIsInEvent = false;
		}
		//
		// Gestisco il mouse pointer per il cambio della faccia.
		private void MouseChangeFace(MouseEventArgs e)
		{
			// Reset so OnActualFace receives an empty point and match 0 unless a match fills them.
			structMatch.nSideOut = 0;
			structMatch.MatchPrimaryKey = 0;

			// Disabilitato MatchStart.
			int nMatch = 0;
			strP0.PntReset();

			//
			// NESTING: Do' indicazioni.
			if (CommonSet.mViewNesting) return;

			// Determino la faccia di selezione.
			short nSidesMin = 0;
			short nSidesMax = 0;
			short nSidesSp = 0;
			// Leaves when there is no side-0 section, no configured face list and no sides.
			CommonSet.mCadPiece.SidesCount(ref nSidesMin, ref nSidesMax, ref nSidesSp);
			if (!CommonSet.mEnSecSide0 && string.IsNullOrEmpty(CommonSet.mStrFaces) && nSidesMax == 0) return;

			// Determino il 1° valore utile del nesting valido.
			short nFaceUtil;
			short nValidSide = 0;
			short nValidType = 0;

			nFaceUtil = 0;
			short idx;
			if (string.IsNullOrEmpty(CommonSet.mStrFaces) && nSidesMax > 0)
			{
				// Cerco la sequenza all'interno dell'UTILE (1000).
				for (idx = 7; idx < 100; idx++)
				{
					if (myPiece.IsValidSide(idx, ref nValidSide, ref nValidType) && nValidSide != 0)
					{
						nFaceUtil = idx;
						break;
					}
				}
				if (!CommonSet.mEnSecSide0 && string.IsNullOrEmpty(CommonSet.mStrFaces) && nFaceUtil == 0) return;
			}
			//
			// ENABLE F0 & COND OK.
			bool bCondF0 = CommonSet.mEnSecSide0 && CommonSet.mEnF0_Sides == 0 && CommonSet.mPrgTipo == CAD_PIECETYPE.BLOCK;
			//
			// SIDE F0.
			if (CommonSet.IsFaceNoSIDE &&
				(bCondF0 ||
				(CommonSet.mStrFaces.Length == 1 &&
					CommonSet.mPrgTipo != CAD_PIECETYPE.FRAME && (!CommonSet.mEnSecGeo || nSidesMax == 0)) ||
				(string.IsNullOrEmpty(CommonSet.mStrFaces) &&
					CommonSet.mPrgTipo != CAD_PIECETYPE.FRAME && nSidesMax == 1)))
			{
				// Setto la faccia all'inizio (SIDE).
				if (!bCondF0)
				{
					// The face comes from the first character of mStrFaces, so "3" gives face 3;
					// with no list, nFaceUtil is used.
					structMatch.nSideOut = (string.IsNullOrEmpty(CommonSet.mStrFaces) ? nFaceUtil :
						(short)CadType.CastToInt(CommonSet.mStrFaces.Substring(0, 1), 1));
					// A point is matched only in the normal drawing view; otherwise strP0 stays
					// reset.
					if (AttivaVista == MODE_DRAW.DRAW_NORMAL) nMatch = PointToFaceMatch(structMatch.nSideOut, e.X, e.Y, false, false, false, ref strP0);
					OnActualFace(structMatch.nSideOut, strP0, nMatch);
				}
				// Setto la faccia all'interno (SIDE 0).
				else
				{
					if (CommonSet.mStrFaces.Length == 1 ||
						(string.IsNullOrEmpty(CommonSet.mStrFaces) && nFaceUtil > 0))
					{
						structMatch.nSideOut = (string.IsNullOrEmpty(CommonSet.mStrFaces) ? nFaceUtil :
							(short)CadType.CastToInt(CommonSet.mStrFaces.Substring(0, 1), 1));

						if (AttivaVista == MODE_DRAW.DRAW_NORMAL)
							nMatch = PointToFaceMatch(structMatch.nSideOut, e.X, e.Y, false, false, false, ref strP0);

						// Under the side-0 condition the face is offset by 1000, so face 3 becomes
						// 1003; with nothing to choose, plain 1000 is sent.
						if (structMatch.nSideOut < 1000) structMatch.nSideOut += 1000;
						OnActualFace(structMatch.nSideOut, strP0, nMatch);
					}
					else
					{
						OnActualFace(1000, strP0, 0);
					}
				}
				return;
			}

			// Testa esterno o interno (faccia interrata).
			bool bSide0 = (CommonSet.IsFaceNoSIDE ? false : true);
			structMatch.nSideOut = -1;
			// The search runs across all faces, as -1 normally and as -1000 when side 0 is active.
			if (AttivaVista == MODE_DRAW.DRAW_NORMAL || (short)AttivaVista != 0)
			{
				// Cerco il primo SIDE valido (SIDE 0).
				if (!CommonSet.IsFaceSIDE0)
					nMatch = PointToFaceMatch(-1, e.X, e.Y, false, bSide0, false, ref strP0);
				// Cerco il primo SIDE valido (SIDE).
				else
					nMatch = PointToFaceMatch(-1000, e.X, e.Y, false, bSide0, false, ref strP0);
			}

			// Testo il risultqato dle matching.
			if (nMatch != 0 && structMatch.nSideOut != -1 && structMatch.nSideOut != CommonSet.mActualFace)
			{
				if (!CommonSet.IsFaceSIDE0)
					OnActualFace(structMatch.nSideOut, strP0, nMatch);
				else
				{
					if (structMatch.nSideOut < 1000) structMatch.nSideOut += 1000;
					OnActualFace(structMatch.nSideOut, strP0, nMatch);
				}
				return;
			}

			// Determino faccia utile da assegnare (SIDE 0 EXT).
			if (CommonSet.IsFaceNoSIDE)
			{
				if (!string.IsNullOrEmpty(CommonSet.mStrFaces) || nFaceUtil > 0)
				{
					structMatch.nSideOut = (short)(string.IsNullOrEmpty(CommonSet.mStrFaces) ? nFaceUtil :
						CadType.CastToInt(CommonSet.mStrFaces.Substring(0, 1), 1));
					OnActualFace(structMatch.nSideOut, strP0, 0);
				}
			}
		}
	}
}
