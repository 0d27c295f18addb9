/*
 * Switches the drawing panel between a whole-piece view and a single face view, then refreshes the
 * info and report panels to match. DisattivaSelezioneFaccia leaves face selection: it picks
 * rotation angles, fully redraws the piece when opening or restores zoom otherwise, then rereads
 * the active info tab and flags the others. AttivaSelezioneFaccia enters a face, where side 0 maps
 * to panel face 1000. It saves the previous face and view mode, draws, sets work states for that
 * face and restores zoom per face. VistaSinglePlane and DisattivaVista3d test and adjust the face
 * and view mode for the SIDE0 case. All state is shared through CommonSet and cntDraw.locPanel,
 * with panel changes bracketed by BeginUpdate and EndUpdate.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;
using System.Drawing;

using RalneVo.SplashAbout.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadOpti.v2;

using RalneVo.CadDialogs.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadGeos.v2;

using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;


using RalneVo.DxfLibrary.v2;

using RalneVo.CadSquare;



namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
		/// <summary>
		/// bOpen takes the full load path, and bOnlyInfo skips the redraw when not opening.
		/// bIsCommand reaches ActiveSideEx as 1 or 0, and the info tabs are read with !bOpen, so a
		/// load reads them with false.
		/// </summary>
		void DisattivaSelezioneFaccia(bool bIsCommand, bool bOpen, bool bOnlyInfo)
		{
			qidXYZ.Text = string.Empty;
			qidXYZ.Image = null;
			dockContainerWork.Text = string.Empty;

			ResetViewInfo();

			// Restores the view side that AttivaSelezioneFaccia saved in mLastDrawNoSide when it
			// entered a face with no side.
			if (CommonSet.mDrawViewSide == enViewMode.None)
				CommonSet.mDrawViewSide = CommonSet.mLastDrawNoSide;

			// The info bar stays disabled while the view is rebuilt and is enabled again near the
			// end.
			barInfo.Enabled = false;

			// Free 3D rotation is on outside nesting, but is turned off for a piece with F0
			// rotation whose "tabSIDE 7" tab is visible, when opening or when the info page is not
			// geo, model or seq.
			bool bView3D = CommonSet.mViewNesting == false;
			if (bView3D)
			{
				if (CommonSet.mEnF0_Rotate > 0 && CommonSet.mPrgTipo == CAD_PIECETYPE.CPT_PIECE)
				{
					if (tabFaces.Tabs["tabSIDE 7"] != null && tabFaces.Tabs["tabSIDE 7"].Visible)
					{
						if (bOpen || (CommonSet.mainInfoPage != BARINFO_TAB.TAB_GEO &&
							CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL && CommonSet.mainInfoPage != BARINFO_TAB.TAB_SEQ))
						{
							bView3D = false;
						}
					}
				}
			}

			// Angles come from a face when rotation is off, or on open with a previous side from 1
			// to 6. That face is 1 in nesting or when m_enFieldSIDEPREV <= 0, else actSidePrev, so
			// actSidePrev 4 gives face 4's angles. Otherwise the stored mDraw3dAngle values are
			// used.
			double[] nFaceAngle = new double[3];
			if ((bView3D == false) ||
				(bOpen == true && CommonSet.m_enFieldSIDEPREV > 0 && CommonSet.m_actSetting.actSidePrev > 0 && CommonSet.m_actSetting.actSidePrev <= 6))
				cntDraw.GetAngleFace((short)(CommonSet.mViewNesting || CommonSet.m_enFieldSIDEPREV <= 0 ?
					1 : CommonSet.m_actSetting.actSidePrev), ref nFaceAngle[0], ref nFaceAngle[1], ref nFaceAngle[2]);
			else
			{
				nFaceAngle[0] = CommonSet.mDraw3dAngle[0];
				nFaceAngle[1] = CommonSet.mDraw3dAngle[1];
				nFaceAngle[2] = CommonSet.mDraw3dAngle[2];
			}

			if (bOpen)
			{ // ANTEPRIMA
				// -1 means no active face; AttivaSelezioneFaccia reads it back as nOldSide and
				// treats -1 as arriving from the whole-piece view.
				CommonSet.mActualFace = -1;

				if (CommonSet.mViewNesting == false)
				{
					string strLabel = CommonSet.mstExclusion.ToString();
					CommonSet.mCadPiece.PieceEsclude((short)1, strLabel);
				}

				cntAscii.ClosePezzo();
				if (CommonSet.mViewNesting == false)
				{
					CommonSet.mainInfoPage = BARINFO_TAB.TAB_DIM;
					barInfo.SelectedDockTab = (int)BARINFO_TAB.TAB_DIM;
					if (cadNesting.Checked)
						cadEdit.Checked = true;
				}
				cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
				cntDraw.locPanel.EnableInternalRotate3D = bView3D;

				cntDraw.locPanel.SetAngleRotorner(nFaceAngle[0], nFaceAngle[1], nFaceAngle[2]);

				// Both zoom stacks are emptied before the first draw of the loaded piece.
				cntDraw.locPanel.ClearZoomStack();
				if (cntDraw.panelGeos != null)
					cntDraw.panelGeos.ClearZoomStack();

				// StartTime and StopTime bracket the draw; LoadTime is reported only in debug edit
				// mode.
				CommonSet.StartTime();
				cntDraw.DrawPiece(false, false, true, CommonSet.mDrawViewSide, CommonSet.mViewNesting);
				CommonSet.StopTime();

				// report end load
				if (CommonSet.mDebugEdit)
					cntCommand.ReportCommand(CommonSet.LeggiMessaggio(281) + " = " +
						CommonSet.LoadTime().ToString("f4") + " sec."
						, false, true);

			}
			else if (bOnlyInfo == false)
			{
				short j;

				// j is -1 for piece selection or a face with no side, else the SelectLav result; j
				// == 0 later deselects all works.
				j = (CommonSet.mEnSelectPiece || CommonSet.IsFaceNoSIDE) ? (short)-1 : CommonSet.mCadPiece.SelectLav((short)0);
				if (CommonSet.IsFaceNoSIDE == false)
				{
					// Markers are cleared and the zoom pushed only when the face has a side.
					cntDraw.DrawMarker(false, false, -1);
					cntDraw.locPanel.PushZoom();
				}

				// Captured before ActualFace is reset below, this records whether a face was
				// active in plain (None) mode, which decides whether zoom is restored.
				bool bEditZoom = (cntDraw.locPanel.ActualFace != -1 && cntDraw.locPanel.ViewMode == enViewMode.None);

				bool bNeedExtends = false;
				// Side -1 is passed, matching the mActualFace = -1 set next.
				CommonSet.mCadPiece.ActiveSideEx(-1, (short)(bIsCommand ? 1 : 0));
				CommonSet.mActualFace = -1;
				cntAscii.ClosePezzo();
				cntWork.ClosePezzo();

				// If the Rf or logic view was on but the piece no longer reports it active, the
				// flag is cleared and a full redraw is forced.
				bool bForce = false;
				if (CommonSet.mViewRf)
				{
					CommonSet.mViewRf = CommonSet.mCadPiece.IsActiveRf;
					if (CommonSet.mViewRf == false)
						bForce = true;
				}
				if (CommonSet.mViewIf)
				{
					CommonSet.mViewIf = CommonSet.mCadPiece.IsActiveLogic;
					if (CommonSet.mViewIf == false)
						bForce = true;
				}
				// Show-only-selected is kept only while at least one work is selected.
				if (CommonSet.mViewSelect)
					CommonSet.mViewSelect = CommonSet.mCadPiece.IsSelectedLav((short)0) > 0;

				// This outer BeginUpdate pairs with the EndUpdate at the end of this branch; the
				// inner pair below nests inside it.
				cntDraw.locPanel.BeginUpdate();
				// The info page comes from the first two characters of the selected tab's Tag,
				// parsed as an int with a fallback of 0. With Tag "03..." (or "3") the page is 3.
				CommonSet.mainInfoPage = (BARINFO_TAB)CadType.CastToInt(CadType.CastStFromObj(barInfo.SelectedDockContainerItem.Tag).PadLeft(2, '0').Substring(0, 2), 0);
				// Geo, model and seq pages skip this redraw because the tab switch below sets
				// their own draw mode.
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_GEO && CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL &&
					CommonSet.mainInfoPage != BARINFO_TAB.TAB_SEQ)
				{
					CommonSet.StartTime();
					cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
					cntDraw.locPanel.BeginUpdate();
					cntDraw.locPanel.EnableInternalRotate3D = bView3D;
					if (bView3D == false)
					{
						cntDraw.locPanel.SetAngleRotorner(nFaceAngle[0], nFaceAngle[1], nFaceAngle[2]);
					}
					cntDraw.locPanel.ShowOnlySelected = CommonSet.mViewSelect;
					// A false result from CompareRelPezzo(-3, true) forces a full redraw instead
					// of the lighter update.
					if (CommonSet.CompareRelPezzo(-3, true) == false) bForce = true;
					if (bForce)
						cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);
					else
					{
						// Without a redraw, only the view mode is applied and works keyed 2 are
						// removed; works are deselected when nothing was selected (j == 0).
						cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
						cntDraw.locPanel.RemoveWork2Key((short)-1, 2);
						if (j == 0)
							cntDraw.locPanel.DeselectWorks();
					}
					cntDraw.locPanel.ActualFace = -1;
					// When a face had been active in None mode, the saved zoom for face -1 in the
					// current mode is popped. If there is none, ZoomExtends runs after the inner
					// EndUpdate.
					if (bEditZoom && cntDraw.locPanel.CheckZoomStack(-1, cntDraw.locPanel.ViewMode))
						cntDraw.locPanel.PopZoom(-1);
					else if (bEditZoom)
						bNeedExtends = true;
					cntDraw.locPanel.SetStateWorks(enWorkState.STATE_NORMAL);
					cntDraw.locPanel.EndUpdate();

					// report end load
					CommonSet.StopTime();
					if (CommonSet.mDebugEdit)
						cntCommand.ReportCommand(CommonSet.LeggiMessaggio(281) + " = " +
							 CommonSet.LoadTime().ToString("f4") + " sec."
							 , false, false);
				}

				if (bNeedExtends)
					cntDraw.locPanel.ZoomExtends();

				cntDraw.locPanel.EndUpdate();
			}

			// Only the active info tab rereads the piece. Model and geo switch the draw mode to
			// CAD_MODEL, and seq picks CAD_2D or CAD_MODEL from mDrawPiece when no side is set.
			if (CommonSet.mViewNesting == false)
			{
				switch (CommonSet.mainInfoPage)
				{
					case BARINFO_TAB.TAB_DIM:
						cntDim.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_VARO:
						cntVarsO.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_VARV:
						cntVarsV.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_VARR:
						cntVarsR.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_SPEC:
						cntSezS.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_INFO:
						cntSezI.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_MODEL:
						cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_MODEL;
						cntDraw.locPanel.ViewMode = enViewMode.CAD_MODEL;
						cntModel.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_GEO:
						cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_GEO;
						cntDraw.locPanel.ViewMode = enViewMode.CAD_MODEL;
						cntGeos.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_OPTI:
						cntSezO.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_LINK:
						cntSezL.ReadPezzo(!bOpen);
						break;
					case BARINFO_TAB.TAB_SEQ:
						cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_SEQ;
						if (CommonSet.mDrawViewSide == enViewMode.None && cntDraw.locPanel.ViewMode == enViewMode.None)
							CommonSet.mDrawViewSide = CommonSet.mDrawPiece ? enViewMode.CAD_2D : enViewMode.CAD_MODEL;
						cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
						cntSeq.ReadPezzo(!bOpen);
						break;
				}

				// Each inactive tab gets change state 2 if its control reports ReadHooked, else 0;
				// AttivaSelezioneFaccia always passes 2.
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_DIM)
					UpdateChangeState(cntDim.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_DIM);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_VARO)
					UpdateChangeState(cntVarsO.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_VARO);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_VARV)
					UpdateChangeState(cntVarsV.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_VARV);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_VARR)
					UpdateChangeState(cntVarsR.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_VARR);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_SPEC)
					UpdateChangeState(cntSezS.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_SPEC);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_INFO)
					UpdateChangeState(cntSezI.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_INFO);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL)
					UpdateChangeState(cntModel.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_MODEL);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_GEO)
					UpdateChangeState(cntGeos.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_GEO);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_OPTI)
					UpdateChangeState(cntSezO.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_OPTI);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_LINK)
					UpdateChangeState(cntSezL.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_LINK);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_SEQ)
					UpdateChangeState(cntSeq.ReadHooked ? 2 : 0, BARINFO_TAB.TAB_SEQ);
			}

			// The report page is the Tag converted with Convert.ToInt32, with no fallback value
			// unlike the info page parse above; a null Tag yields 0.
			CommonSet.mainReportPage = (BARREPORT_TAB)System.Convert.ToInt32(barReport.SelectedDockContainerItem.Tag);

			// The report is rebuilt except in nesting with mNest_CreateReport set.
			if (CommonSet.mViewNesting == false || CommonSet.mNest_CreateReport == false)
				CntInfo_UpdateReport();

			if (CommonSet.mViewNesting == false)
			{
				if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_VARJ)
					cntJset.ReadPezzo();
				else if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_DEBUG)
					cntDebug.ReadPezzo();
				else if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_MARKER)
					cntMarker.ListMarker();
			}

			barReport.Enabled = true;
			barInfo.Enabled = true;
			if (CommonSet.mViewNesting == false)
				tabFaces.Enabled = true;

			SettaFaceMenu(bOpen);
		}

		/// <summary>
		/// nSide 0 is shown as panel face 1000, and any other value is used as the panel face
		/// directly.
		/// </summary>
		void AttivaSelezioneFaccia(bool bIsCommand, short nSide)
		{
			short nOldSide, j, jSide;

			// j is taken before the side is activated and jSide after it; either being 0 deselects
			// works later.
			j = (CommonSet.mEnSelectPiece || CommonSet.IsFaceNoSIDE) ? (short)-1 : CommonSet.mCadPiece.SelectLav((short)0);
			// Zoom is pushed when leaving a face with no side or when the panel face changes. For
			// example, ActualFace 3 with nSide 3 pushes nothing, while nSide 0 with ActualFace 3
			// pushes, since 3 differs from 1000.
			if (CommonSet.IsFaceNoSIDE || (nSide != 0 && cntDraw.locPanel.ActualFace != nSide) ||
				(nSide == 0 && cntDraw.locPanel.ActualFace != 1000))
			{
				cntDraw.locPanel.PushZoom();
			}
			if (CommonSet.IsFaceNoSIDE == false)
			{
				cntDraw.DrawMarker(false, false, -1);
			}
			else if (CommonSet.mDrawViewSide != enViewMode.None)
				CommonSet.mLastDrawNoSide = CommonSet.mDrawViewSide;

			CommonSet.mCadPiece.CloseSpecEdit((short)0, string.Empty);
			CommonSet.mCadPiece.ActiveSideEx(nSide, (short)(bIsCommand ? 1 : 0));
			// The old face and mode must be read before they are overwritten; the zoom and flip
			// choices below compare against them.
			nOldSide = CommonSet.mActualFace;
			enViewMode nOldMode = CommonSet.mDrawViewSide;
			CommonSet.mActualFace = nSide;
			CommonSet.mFaceF0_View = nSide;
			CommonSet.ReadActualPezzo(false);
			jSide = CommonSet.mEnSelectPiece ? (short)-1 : CommonSet.mCadPiece.SelectLav((short)0);

			dockContainerWork.Text = string.Empty;
			cntWork.ClosePezzo();
			cntAscii.ClosePezzo();

			bool bForce = false;
			if (CommonSet.mViewRf)
			{
				CommonSet.mViewRf = CommonSet.mCadPiece.IsActiveRf;
				if (CommonSet.mViewRf == false)
					bForce = true;
			}
			if (CommonSet.mViewIf)
			{
				CommonSet.mViewIf = CommonSet.mCadPiece.IsActiveLogic;
				if (CommonSet.mViewIf == false)
					bForce = true;
			}
			if (CommonSet.mViewSelect)
				CommonSet.mViewSelect = CommonSet.mCadPiece.IsSelectedLav((short)0) > 0;

			CommonSet.StartTime();
			cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
			cntDraw.locPanel.BeginUpdate();

			// A redraw is also forced when the draw panel is not valid for piece mode.
			if (CommonSet.CompareRelPezzo(-3, true) == false || cntDraw.IsValidPanel(ctrlDraw.MODE_DRAW.DRAW_PIECE) == false)
				bForce = true;
			if (bForce)
				cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);
			else
				cntDraw.locPanel.RemoveWork2Key((short)-1, 2);

			if (j == 0 || jSide == 0)
				cntDraw.locPanel.DeselectWorks();

			cntDraw.locPanel.ShowOnlySelected = CommonSet.mViewSelect;

			short exFace = 0, exEsp = 0;
			bool bNeedExtends = false;
			bool bNeedFlip = false;
			if (nSide != 0)
			{
				if (CommonSet.mViewNesting)
				{
					if (CommonSet.IsActiveNestingFlip(false, true, false) == false)
						bNeedFlip = true;
				}
				else if (nOldSide == -1 && nSide <= 6 && CommonSet.mCadPiece.IsValidSide(0, ref exFace, ref exEsp) == false &&
					CommonSet.mStrFaces.Length == 1 && CommonSet.mPrgTipo != CAD_PIECETYPE.CPT_PANEL &&
					CommonSet.mEnSecGeo == false)
				{
					bNeedFlip = true;
				}

				cntDraw.locPanel.ActualFace = nSide;
				if (CommonSet.mViewNesting)
				{
					// In nesting, face 1 or face 2 with FlipXY 0 gets no rotation. Face 2 with
					// FlipXY 1 gets (0, 0, -180), and any other FlipXY gets (0, -180, 0).
					if (nSide == 1 || (nSide == 2 && CommonSet.bNest_FlipXY == 0))
						cntDraw.locPanel.SetAngleRotorner(0, 0, 0);
					else if (nSide == 2)
					{
						double rot1, rot2;
						rot1 = CommonSet.bNest_FlipXY == 1 ? 0 : -180;
						rot2 = CommonSet.bNest_FlipXY == 1 ? -180 : 0;
						cntDraw.locPanel.SetAngleRotorner(0, rot1, rot2);
					}
				}
				else
					cntDraw.locPanel.EnableInternalRotate3D = true;

				// Faces above 6 cannot stay in CAD_2D, and mViewFace2D forces None too, so the
				// mode is reset on both panel and CommonSet.
				if ((nSide > 6 && CommonSet.mDrawViewSide == enViewMode.CAD_2D) ||
					(CommonSet.mViewFace2D && CommonSet.mDrawViewSide != enViewMode.None))
				{
					CommonSet.mDrawViewSide = enViewMode.None;
					cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
				}

				if (bNeedFlip == false)
					cntDraw.locPanel.SetStateWorkByFace(nSide,
										enWorkState.STATE_NORMAL,
										false,
										CommonSet.mViewShow ? enWorkState.STATE_WORK2D : enWorkState.STATE_NONE,
										CommonSet.mViewSides == false/*disable nested side*/,
										CommonSet.enViewLinked
										);

				cntDraw.locPanel.ActiveWorkActual(nSide, 0, 0, 0);

				cntDraw.locPanel.ViewGridMode = enGridViewMode.GRID_SHADE;
				// Zoom choice, in order: a changed mode pops saved zoom for this face and mode,
				// else extends. An unchanged mode pops the None zoom when coming from -1 or in
				// None mode, and extends in None mode with none saved. The stack for the face is
				// then cleared.
				if (nOldMode != cntDraw.locPanel.ViewMode && cntDraw.locPanel.CheckZoomStack(nSide, cntDraw.locPanel.ViewMode))
					cntDraw.locPanel.PopZoom(nSide);
				else if (nOldMode != cntDraw.locPanel.ViewMode)
					bNeedExtends = true;
				else if (nOldSide == -1 && cntDraw.locPanel.CheckZoomStack(nSide, enViewMode.None))
					cntDraw.locPanel.PopZoom(nSide);
				else if (cntDraw.locPanel.ViewMode == enViewMode.None && cntDraw.locPanel.CheckZoomStack(nSide, enViewMode.None))
					cntDraw.locPanel.PopZoom(nSide);
				else if (cntDraw.locPanel.ViewMode == enViewMode.None)
					bNeedExtends = true;

				cntDraw.locPanel.ClearZoomStack(nSide);
			}
			else
			{
				// For face 0, the flip path is taken on first entry for a piece with SIDE0
				// sections and F0 sides at 0, and it sets the 2D work state to NONE.
				if (nOldSide == -1 && CommonSet.mEnSecSide0 && CommonSet.mEnF0_Sides == 0 &&
					CommonSet.mPrgTipo == CAD_PIECETYPE.CPT_PIECE)
				{
					bNeedFlip = true;
				}

				cntDraw.locPanel.ActualFace = (short)(1000);
				// Internal 3D rotation is allowed only when F0 rotation is 0 or less.
				cntDraw.locPanel.EnableInternalRotate3D = CommonSet.mEnF0_Rotate > 0 ? false : true;

				cntDraw.locPanel.SetStateWorkByFace((short)(1000),
									enWorkState.STATE_NORMAL,
									false,
									bNeedFlip == false && CommonSet.mViewShow ? enWorkState.STATE_WORK2D : enWorkState.STATE_NONE,
									CommonSet.mViewSides == false/*disable nested side*/,
									CommonSet.enViewLinked
									);

				cntDraw.locPanel.ActiveWorkActual((short)(1000), 0, 0, 0);
				cntDraw.locPanel.ViewGridMode = enGridViewMode.GRID_SHADE;
				if (nOldMode != cntDraw.locPanel.ViewMode &&
					cntDraw.locPanel.CheckZoomStack((short)(1000), cntDraw.locPanel.ViewMode))
				{
					cntDraw.locPanel.PopZoom((short)(1000));
				}
				else if (nOldMode != cntDraw.locPanel.ViewMode)
					bNeedExtends = true;

				cntDraw.locPanel.ClearZoomStack((short)(1000));
			}

			// Markers are redrawn only when the marker control draws them, passing its slave flag.
			if (cntMarker.MarkerDraw)
				cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);

			if (bNeedExtends)
				cntDraw.locPanel.ZoomExtends();


			cntDraw.locPanel.EndUpdate();
			// report end load
			CommonSet.StopTime();
			if (CommonSet.mDebugEdit)
				cntCommand.ReportCommand(CommonSet.LeggiMessaggio(281) + " = " +
					 CommonSet.LoadTime().ToString("f4") + " sec."
					 , false, false);
			// Syncs CommonSet with whatever view mode the panel ended up in after the resets and
			// zoom logic above.
			CommonSet.mDrawViewSide = cntDraw.locPanel.ViewMode;

			// Unlike the exit path, every tab is read with true, and inactive tabs are always
			// marked state 2 outside nesting.
			switch (CommonSet.mainInfoPage)
			{
				case BARINFO_TAB.TAB_DIM:
					cntDim.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_VARO:
					cntVarsO.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_VARV:
					cntVarsV.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_VARR:
					cntVarsR.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_SPEC:
					cntSezS.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_INFO:
					cntSezI.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_MODEL:
					cntModel.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_GEO:
					cntGeos.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_OPTI:
					cntSezO.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_LINK:
					cntSezL.ReadPezzo(true);
					break;
				case BARINFO_TAB.TAB_SEQ:
					cntSeq.ReadPezzo(true);
					break;
			}

			if (CommonSet.mViewNesting == false)
			{
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_DIM)
					UpdateChangeState(2, BARINFO_TAB.TAB_DIM);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_VARO)
					UpdateChangeState(2, BARINFO_TAB.TAB_VARO);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_VARV)
					UpdateChangeState(2, BARINFO_TAB.TAB_VARV);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_VARR)
					UpdateChangeState(2, BARINFO_TAB.TAB_VARR);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_SPEC)
					UpdateChangeState(2, BARINFO_TAB.TAB_SPEC);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_INFO)
					UpdateChangeState(2, BARINFO_TAB.TAB_INFO);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_MODEL)
					UpdateChangeState(2, BARINFO_TAB.TAB_MODEL);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_GEO)
					UpdateChangeState(2, BARINFO_TAB.TAB_GEO);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_OPTI)
					UpdateChangeState(2, BARINFO_TAB.TAB_OPTI);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_LINK)
					UpdateChangeState(2, BARINFO_TAB.TAB_LINK);
				if (CommonSet.mainInfoPage != BARINFO_TAB.TAB_SEQ)
					UpdateChangeState(2, BARINFO_TAB.TAB_SEQ);
			}

			CommonSet.mainReportPage = (BARREPORT_TAB)System.Convert.ToInt32(barReport.SelectedDockContainerItem.Tag);
			CntInfo_UpdateReport();

			// Only the VARJ and marker report pages reread here; the debug page does not.
			switch (CommonSet.mainReportPage)
			{
				case BARREPORT_TAB.TAB_VARJ:
					cntJset.ReadPezzo();
					break;
				case BARREPORT_TAB.TAB_MARKER:
					cntMarker.ListMarker();
					break;
			}

			barReport.Enabled = true;

			// Toolbar, side text, current work (index 0) and the face menu are refreshed after the
			// view is settled.
			AbilitaTBLav();

			cntAscii.InitSide(true, false);
			ActiveCurLav(0, true, false, false);
			SettaFaceMenu(false);
		}

		/// <summary>
		/// Returns true when not in a SIDE0 face. Otherwise it checks the actual or viewed F0 face:
		/// CAD_MODEL or None need a positive face other than 100, and CAD_2D needs 1–6. So face 7
		/// is true in CAD_MODEL but false in CAD_2D, and 100 is always false.
		/// </summary>
		bool VistaSinglePlane(bool bActFace)
		{
			if (CommonSet.IsFaceSIDE0 == false) return true;

			short nFace = bActFace ? CommonSet.mFaceF0_Actual : CommonSet.mFaceF0_View;
			if (CommonSet.mDrawViewSide == enViewMode.CAD_MODEL && nFace > 0 && nFace != 100)
				return true;
			if (CommonSet.mDrawViewSide == enViewMode.None && nFace > 0 && nFace != 100)
				return true;
			if (CommonSet.mDrawViewSide == enViewMode.CAD_2D && nFace > 0 && nFace <= 6)
				return true;

			return false;
		}

		void DisattivaVista3d(bool bTestXYZ, bool bResetViewRf = true, bool bForceSide = false)
		{
			// With bTestXYZ the learn flag is recomputed: on when 3D learning is enabled or
			// markers are enabled and present.
			if (bTestXYZ)
				CommonSet.mbApprendiXYZ = CommonSet.mEnApprendi3D > 0 ||
					(CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0);

			// bSearchTab redraws the active side and reactivates the current work; bNewTab applies
			// a new face or view mode.
			bool bSearchTab = bResetViewRf && CommonSet.mViewRf;
			bool bNewTab = false;
			if (CommonSet.IsFaceSIDE0)
			{
				// In SIDE0 with no viewed face (≤0 or 100), the first character of mStrFaces
				// becomes the face, with a fallback of 1. "3..." gives 3 and "A" gives 1, while an
				// empty string returns with nothing changed.
				if (CommonSet.mFaceF0_View <= 0 || CommonSet.mFaceF0_View == 100)
				{
					if (string.IsNullOrEmpty(CommonSet.mStrFaces))
						return;
					short nFirstFace;
					CommonSet.mFaceF0_View = short.TryParse(CommonSet.mStrFaces.Substring(0, 1), out nFirstFace) ? nFirstFace : (short)1;
					bNewTab = true;
				}
			}

			// Panel faces from 1000 upward are offset by 1000, so 1002 compares as face 2.
			short nActFix = cntDraw.locPanel.ActualFace;
			if (nActFix >= 1000) nActFix -= 1000;

			enViewMode mode = enViewMode.None;
			// In None mode a new tab is needed only when forced onto a different face. The panel
			// face may be set before the early return.
			if (CommonSet.mDrawViewSide == enViewMode.None)
			{
				if (CommonSet.IsFaceSIDE0 && bForceSide &&
					nActFix != CommonSet.mFaceF0_View)
				{
					bNewTab = true;
				}
				if (CommonSet.IsFaceSIDE0 && bNewTab)
					cntDraw.locPanel.ActualFace = (short)(1000 + CommonSet.mFaceF0_View);

				if (bSearchTab == false && bNewTab == false)
					return;
			}
			else if (CommonSet.mDrawViewSide == enViewMode.CAD_2D)
			{
				// In CAD_2D, a fictitious face or a SIDE0 face above 6 leaves mode None; a
				// different SIDE0 face keeps CAD_2D.
				if (CommonSet.IsFaceFittive)
					bNewTab = true;
				else if (CommonSet.IsFaceSIDE0)
				{
					if (CommonSet.mFaceF0_View > 6)
						bNewTab = true;
					else if (nActFix != CommonSet.mFaceF0_View)
					{
						bNewTab = true;
						mode = enViewMode.CAD_2D;
					}
				}
			}
			else
			{
				// Any other mode opens a new tab unless XYZ learning is on, using CAD_MODEL for
				// SIDE0 or non-2D views and None otherwise.
				if (CommonSet.mbApprendiXYZ == false)
					bNewTab = true;
				if (CommonSet.IsFaceSIDE0 || CommonSet.mIsView2D == false)
					mode = enViewMode.CAD_MODEL;
			}

			if (bSearchTab == false && bNewTab == false)
				return;

			bool isNeedExtends = false;

			cntDraw.locPanel.BeginUpdate();
			// Applying a new tab sets mode and panel face (reading the F0 geometry first for
			// SIDE0), and zooms to extents once updates resume.
			if (bNewTab)
			{
				CommonSet.mDrawViewSide = mode;
				if (CommonSet.IsFaceSIDE0)
				{
					CommonSet.ReadGeoViewInFace0();
					cntDraw.locPanel.ActualFace = (short)(1000 + CommonSet.mFaceF0_View);
				}
				cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
				isNeedExtends = true;
			}

			if (bSearchTab)
			{
				cntDraw.DrawSide(CommonSet.mActualFace, true);
				// The current work is reactivated only when the work control is not inside its own
				// event.
				if (cntWork.IsInEvent == false)
					ActiveCurLav((short)0, true);
			}

			if (isNeedExtends)
				cntDraw.locPanel.ZoomExtends();

			cntDraw.locPanel.EndUpdate();

			StateMenuItems(false);
		}
	}
}
