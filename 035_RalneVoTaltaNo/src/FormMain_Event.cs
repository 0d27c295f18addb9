/*
 * Handles the main form's info dock bar. It switches info pages, redraws the piece to suit the
 * chosen page and reacts to update, query and state events raised by the page controls.
 * BarInfo_DockTabChange cancels a tab change by default and lets it through only after
 * UpdatePageModified accepts leaving the current page; it then stores the new page in
 * CommonSet.mainInfoPage, picks a draw mode and reloads that page's control through UpdateBarInfo.
 * Shared state lives in static CommonSet fields such as m_isInCommand, mainInfoPage and
 * mDrawViewSide. Redraws are wrapped in BeginUpdate/EndUpdate, with markers hidden before the
 * piece is drawn and drawn again after it.
 */
namespace RalneVo.TaltaNo
{
	using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;	// AddRange(CollectionBase)
	using System.Windows.Forms;
	using System.Reflection;		// Assembly

	using RalneVo.CadGeos.v2;
	using RalneVo.CadPanelDraw.v2;
	using RalneVo.CadTecno.v2;
	using RalneVo.CadViewTecno.v2;
	using RalneVo.SplashAbout.v2;
	using RalneVo.CadModel.v2;
	using RalneVo.CadDataWork.v2;
	using RalneVo.CadOpti.v2;
	using RalneVo.CadDialogs.v2;

	using DevComponents.DotNetBar;

	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{

		// TAB BAR MAIN ********************************************************************
		private void BarInfo_DockTabChange(object sender, DevComponents.DotNetBar.DockTabChangeEventArgs e)
		{
			// In the designer there is no runtime state to act on.
			if (this.DesignMode) return;

			// UNDER TABSTRIP
			if (CommonSet.stAllInfo.IndexOf("|" + e.NewTab.Name + "|") < 0)
			{
				// UNDER TABSTRIP REPORT AND UNDER BARREPORT
				if (CommonSet.stAllReport.IndexOf("|" + e.NewTab.Name + "|") >= 0 )
				{
					this.BarReport_DockTabChange(sender, e);
				}
				return;
			}

			// With no piece, while mbApprendiQuotaXY is set or with the bar disabled, the tab
			// change passes untouched.
			if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mbApprendiQuotaXY || !this.barInfo.Enabled) return;

			// From here the change is cancelled by default, so every early return below keeps the
			// old tab shown.
			e.Cancel = true;

			if (CommonSet.m_barInfoBlocked || this.UpdatePageBusy()) return;
			if (e.NewTab == null || string.IsNullOrEmpty(e.NewTab.Name)) return;

			// The first two characters of the tab Tag hold the BARINFO_TAB number; a tag "05abc"
			// selects page 5, and shorter tags are rejected.
			string stRef = CadType.CastStFromObj(e.NewTab.Tag);
			if (stRef.Length < 2) return;


			// Re-selecting the page already shown does nothing.
			if (CommonSet.mainInfoPage == (BARINFO_TAB)CadType.CastToInt(stRef.Substring(0, 2)) ) return;


			// While m_isInCommand is true, CntInfo_UpdateInfo passes false to CheckAutoStore.
			this.SetAllStatusFree(CTRL_STATUS.WRITE_IN_FIELD, false);
			CommonSet.m_isInCommand = true;

			// Asks the current page what to do with pending edits; Abort releases the status and
			// keeps the old tab.
			DialogResult vbRes = this.UpdatePageModified(false, false, true);

			if (vbRes == DialogResult.Abort) 
			{
				CommonSet.m_isInCommand = false;

				this.SetAllStatusFree(CTRL_STATUS.FREE, false);
				return;
			}

			// PAGE CHANGE
			e.Cancel = false;
			// The previous page decides below whether a full redraw is needed.
			BARINFO_TAB apriPage = CommonSet.mainInfoPage;
			CommonSet.mainInfoPage = (BARINFO_TAB)CadType.CastToInt(stRef.Substring(0, 2));
			CommonSet.mainInfoTitle = e.NewTab.Text;

			// Drawing is adjusted only when IsFaceNoSIDE holds; otherwise only the page control is
			// reloaded.
			if (CommonSet.mCadPiece.IsPiece && CommonSet.IsFaceNoSIDE)
			{
				// After an OK answer, when not leaving the sequence page, the piece is fully
				// redrawn; a box view is replaced by PROSPETTO for this draw.
				if (vbRes == DialogResult.OK && apriPage != BARINFO_TAB.TAB_SEQ)
				{
					// IF RENAME TWICE FORCE REDRAW FROM (#3399)
					this.cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;
					this.cntDraw.DrawPiece( true, (cntDraw.locPanel.ViewMode == enViewMode.VIEWMODE_BOX) ? enViewMode.PROSPETTO : cntDraw.locPanel.ViewMode);
					
					if (this.cntMarker.MarkerDraw) this.cntDraw.DrawMarker( true, this.cntMarker.MarkerSlave);
				}

				// The geo and model pages always show PROSPETTO, and the model page also turns on
				// the model panel.
				if (CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO)
				{
					this.cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_GEO;
					this.cntDraw.locPanel.ViewMode = enViewMode.PROSPETTO;
				}
				else if (CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL)
				{
					this.cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_MODEL;
					CommonSet.mDrawViewSide = enViewMode.PROSPETTO;
					CommonSet.mViewModel = true;
					this.cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
					this.cntDraw.locPanel.ViewModelPanel = CommonSet.mViewModel;
				}
				else if (CommonSet.mainInfoPage == BARINFO_TAB.TAB_SEQ)
				{
					this.cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_SEQ;
					// The sequence page does not keep a box view: it falls back to END when
					// mDrawPiece is set, else PROSPETTO.
					if (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_BOX) CommonSet.mDrawViewSide = CommonSet.mDrawPiece ? enViewMode.END : enViewMode.PROSPETTO;
					this.cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
				}
				else
				{
					// True when the current draw mode has any value other than 0.
					bool bForceFace = ((int)this.cntDraw.AttivaVista == 0) ? false : true;
					this.cntDraw.AttivaVista = ctrlDraw.MODE_DRAW.DRAW_PIECE;						// DRAW VISTAP

					// First the panel's own view is tried; if that is also a box view, the same
					// END/PROSPETTO fallback as the sequence page applies.
					if (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_BOX) 
						CommonSet.mDrawViewSide = cntDraw.locPanel.ViewMode;
					if (CommonSet.mDrawViewSide == enViewMode.VIEWMODE_BOX) 
						CommonSet.mDrawViewSide = CommonSet.mDrawPiece ? enViewMode.END : enViewMode.PROSPETTO;
					

					// When CompareRelPezzo reports true and the piece panel is valid, the existing
					// drawing is reused and only the face or view is reset; otherwise the piece is
					// redrawn.
					if ( CommonSet.CompareRelPezzo( PIECE_RECALC.JUST_DRAW, true) && this.cntDraw.IsValidPanel( ctrlDraw.MODE_DRAW.DRAW_PIECE) )
					{
						// A face selected on the panel (ActualFace not -1) also forces a return to
						// the whole piece.
						if (this.cntDraw.locPanel.ActualFace != -1) bForceFace = true;

						if (bForceFace)
						{
							// DRAW EXIT FROM SIDE OR NEW PANEL TYPE
							cntDraw.locPanel.BeginUpdate();

							// Markers are hidden before the face and state are cleared and drawn
							// again afterwards, so they match the new view.
							this.cntDraw.DrawMarker(false, false);

							cntDraw.locPanel.ActualFace = -1;
							cntDraw.locPanel.SetStateWorks(enWorkState.NONE);
							cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
							
							if (this.cntMarker.MarkerDraw) this.cntDraw.DrawMarker( true, this.cntMarker.MarkerSlave);
						
							cntDraw.locPanel.EndUpdate();
						}
						else
						{
							// ONLY TYPE VIEWER UPDATE
							if (cntDraw.locPanel.ViewMode != CommonSet.mDrawViewSide)
							{
								// The view is assigned only when it differs from the one shown.
								cntDraw.locPanel.ViewMode = CommonSet.mDrawViewSide;
							}
						}
					}
					else
					{
						cntDraw.locPanel.BeginUpdate();
						
						this.cntDraw.DrawMarker(false, false);

						this.cntDraw.DrawPiece( true, CommonSet.mDrawViewSide);

						if (this.cntMarker.MarkerDraw) this.cntDraw.DrawMarker( true, this.cntMarker.MarkerSlave);
						
						cntDraw.locPanel.EndUpdate();
					}
				}
			}

			// Reload the new page's control, then refresh menu colours, release the status and run
			// the auto-store check.
			this.UpdateBarInfo();

			// SETTA COLORI BUTTONS MENU AVANZATO
			this.SettaFaceMenu(false);

			// RELEASE CONTROL STATUS
			this.SetAllStatusFree(CTRL_STATUS.FREE, false);

			// X ULTERIORI CONTROLLI IMPLICITI
			this.CheckAutoStore(true);
		}

		private void UpdateBarInfo()
		{
            // Each page has its own control, read with the same ReadPezzo(true) call; pages not
            // listed, such as TAB_START, do nothing.
            switch (CommonSet.mainInfoPage)
            {
                default:
                    return;

                case BARINFO_TAB.TAB_DIM:
                    this.cntDim.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_VARO:
                    this.cntVarsO.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_VARV:
                    this.cntVarsV.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_VARR:
                    this.cntVarsR.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_SPEC:
                    this.cntSezS.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_INFO:
                    this.cntSezI.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_MODEL:
                    this.cntModel.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_GEO:
                    this.cntGeos.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_OPTI:
                    this.cntSezO.ReadPezzo(true);
                    return;

                case BARINFO_TAB.TAB_LINK:
                    this.cntSezL.ReadPezzo(true);
                    break;

                case BARINFO_TAB.TAB_SEQ:
                    this.cntSeq.ReadPezzo(true);
                    break;
            }
		}




		// INFO ENTER IN EVENT (UPDATEINFO)
		private void CntInfo_UpdateInfo(bool bInfo, bool bLoopUpdate)
		{
			// The value from before this call decides the CheckAutoStore argument at the end.
			bool bAppo = CommonSet.m_isInCommand;
			CommonSet.m_isInCommand = true;

			if (bInfo)
			{
				// The piece is recomputed only for a loop update for which CompareRelPezzo reports
				// false.
				if (bLoopUpdate && !CommonSet.CompareRelPezzo( PIECE_RECALC.JUST_DRAW, true))
				{

					// Flags are summed: with both views on, lInfo = ONLY_RF + ONLY_IF. After
					// Compute, each view is switched off if the piece no longer has it active.
					long lInfo = 0;
					if (CommonSet.mViewRf) lInfo += (long)PieceCtrl.FIELD_INFO.ONLY_RF;
					if (CommonSet.mViewIf) lInfo += (long)PieceCtrl.FIELD_INFO.ONLY_IF;

					CommonSet.mCadPiece.Compute( (long)lInfo, 0, "");
					if (CommonSet.mViewRf) CommonSet.mViewRf = CommonSet.mCadPiece.IsActiveRf;
					if (CommonSet.mViewIf) CommonSet.mViewIf = CommonSet.mCadPiece.IsActiveLogic;
					
					// DRAW PIECE
					if ((int)this.cntDraw.AttivaVista == 0)
					{
						// PER PICKGRIP EVIDENZIATURA
						this.SetAllStatusFree(CTRL_STATUS.WRITE_IN_FIELD, false);

						cntDraw.locPanel.BeginUpdate();
						this.cntDraw.DrawMarker(false, false);
						this.cntDraw.DrawPiece( true, CommonSet.mDrawViewSide);
						if (this.cntMarker.MarkerDraw) this.cntDraw.DrawMarker( true, this.cntMarker.MarkerSlave);
						cntDraw.locPanel.EndUpdate();

						this.SetAllStatusFree(CTRL_STATUS.FREE, false);
					}
					else if (this.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_MODEL || this.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO)
					{
						this.cntDraw.InvalidatePanel( ctrlDraw.MODE_DRAW.DRAW_PIECE);
					}

					this.StateMenuItems(false);
				}
				else if (CommonSet.mainInfoPage == BARINFO_TAB.TAB_SPEC)
				{
					// REDRAW FORCED WITH ACTUAL DRAW (REDRAW IF CHANGE COLOR PANEL)
					cntDraw.ValidatePanel();
				}

				// FORZA UPDATE LISTA VISTE (CAMBIO QUOTA IN ACTUAL FRONT)
				{
					// The face list is refreshed on the start, model and geo pages.
					if (CommonSet.mainInfoPage == BARINFO_TAB.TAB_START || CommonSet.mainInfoPage == BARINFO_TAB.TAB_MODEL || CommonSet.mainInfoPage == BARINFO_TAB.TAB_GEO)
					{
						this.UpdateTabFaces();
					}
				}
			}

			// COMMAND
			this.cntCommand.ReportCommand( CommonSet.LeggiMessaggio( (int)MsgCode.PIECE_INFOUPD, false) + "[" + this.barInfo.Text + "]", false, false, false);

			// X ULTERIORI CONTROLLI IMPLICITI
			this.CheckAutoStore( (bAppo == false) );
		}



		// INFO ENTER IN EVENT (CHANGEINFO)
		private void CntInfo_ChangeInfo()
		{
			// POSITION OVER TAB PIECE FIRST TAB
			if (CommonSet.IsFaceNoSIDE) return;

			// Selects the first face tab, which shows the whole piece.
			this.tabFaces.SelectedTabIndex = 0;
		}



		// INFO ENTER IN EVENT (QUERYINFO)
		private void CntInfo_QueryInfo(ref DialogResult vbRes)
		{
			// No is the answer whenever there is no piece or IsFaceNoSIDE is false.
			vbRes = DialogResult.No;

			if (!CommonSet.mCadPiece.IsPiece) return;
			// POSITION OVER TAB PIECE FIRST TAB
			if (!CommonSet.IsFaceNoSIDE) return;


			// Mode 0 asks every time and mode 1 answers Yes without asking; any other value
			// answers No. A Yes with mVerifyChecked switches to mode 1 and sets mWriteCustom.
			if (CommonSet.mInfoEntryModless == 0)
			{
				vbRes = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio( (int)MsgCode.MSG_YESNO_VERIFY, false), this.barInfo.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, true);
				if (vbRes == DialogResult.Yes && CommonSet.mVerifyChecked)				// FORZA MODELESS DA VERIFICA
				{
					CommonSet.mInfoEntryModless = 1;
					CommonSet.mWriteCustom = true;
				}
			}
			else if (CommonSet.mInfoEntryModless == 1) vbRes = DialogResult.Yes;
		}





		// REPORT LIST ENTER IN EVENT (UPDATEREPORT)
		private void CntInfo_UpdateReport()
		{
			// The argument is true when any report page other than value 0 is selected.
			this.cntReport.ListErrors( (uint)CommonSet.mainReportPage != 0);

			// Errors or warnings bring the bottom console tab forward and unpin an auto-hidden
			// report bar.
			if (this.cntReport.IsErrors || this.cntReport.IsWarnings)
			{
				if (CommonSet.mainReportPage != BARREPORT_TAB.TAB_CONSOLE_BOTTOM)
					this.barReport.SelectedDockTab = (int)BARREPORT_TAB.TAB_CONSOLE_BOTTOM;

				if (this.barReport.BarState == eBarState.AutoHide)
					this.barReport.AutoHide = false;
			}
		}




		// INFO ENTER IN EVENT (CHANGESTATE)
		private void CntInfo_ChangeState(int nState)
		{
            this.UpdateChangeState(nState, CommonSet.mainInfoPage);
		}



		private void BarInfo_BeforeAutoHideDisplayed(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The auto-hidden bar opens only while a mouse button is down and never while the page
			// is busy.
			if ( (int)Control.MouseButtons == 0) e.Cancel = true;
			if ( UpdatePageBusy()) e.Cancel = true;
		}

		private void BarInfo_BeforeAutoHideHidden(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The bar stays open while the page is busy.
			if ( UpdatePageBusy()) e.Cancel = true;
		}

		private void BarInfo_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Double-click returns to the first face tab, except while controls can be undocked,
			// with no piece, during mbApprendiQuotaXY or on IsFaceNoSIDE.
			if (CommonSet.mEnUndockCtrl) return;

			if (!CommonSet.mCadPiece.IsPiece) return;
			if (CommonSet.mbApprendiQuotaXY) return;
			if (CommonSet.IsFaceNoSIDE) return;

			// POSITION OVER TAB PIECE FIRST TAB
			this.tabFaces.SelectedTabIndex = 0;
		}

		private void BarInfo_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!CommonSet.mCadPiece.IsPiece) return;
			if (CommonSet.mbApprendiQuotaXY) return;
			if (CommonSet.IsFaceNoSIDE) return;
			
			// ONLY IF NOT CTRL
			if ( ((ModifierKeys & Keys.Control) == Keys.Control) ) return;
			// A single click acts only with Alt held and Ctrl not held.
			if ( ((ModifierKeys & Keys.Alt) != Keys.Alt) ) return;		// ONLY WITH LEFT ALT

			// POSITION OVER TAB PIECE FIRST TAB (#4708)
			this.tabFaces.SelectedTabIndex = 0;
		}




        // imposta stato immagini tab
        private void UpdateChangeState(int nState, BARINFO_TAB mPage)
        {
            // State 1 leaves the image unchanged, and hidden tabs are skipped.
            if (nState == 1) return;
            if (!((DockContainerItem)this.barInfo.Items[(int)mPage]).Visible) return;

            // CHECK CONTENT
            string stRef = CadType.CastStFromObj(((DockContainerItem)this.barInfo.Items[(int)mPage]).Tag);
            // The tab Tag is parsed as a number, giving -1 when it cannot be read.
            int nRef = CadType.CastToInt(stRef, -1);

            if (nRef < 0) return;

            // The image key is built from the tag number, with "H" added for state 2; tag 3 in
            // state 2 gives "@60.32-3H".
            stRef = "@60.32-" + nRef.ToString();
            // HIDDEN DATA IN STATE INFO OR MOD INFO
            if (nState == 2) stRef += "H";

            // Missing keys are skipped, and the assignment is also guarded against failure.
            if (!this.imageList2.Images.ContainsKey(stRef)) return;
            try 
            {
                ((DockContainerItem)this.barInfo.Items[(int)mPage]).Image = this.imageList2.Images[stRef];
            }
            catch
            {
                // MANCANO VARIE IMAMGINI
            }
        }


    }
}
