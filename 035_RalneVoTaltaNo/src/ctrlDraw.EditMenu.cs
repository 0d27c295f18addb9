/*
 * Handles the drawing control's context menus: two Opening handlers decide whether a menu may open
 * and set which items are visible or checked, and one click handler acts on the chosen item by its
 * Name. Opening always runs before a click, so the visibility and Tag values it sets reflect the
 * current piece, face, view mode and CommonSet flags. Clicks change view modes or zoom on
 * locPanel, enable or disable the setup and end lines, run paste commands through OnEditCommand,
 * and toggle display flags kept in locPanel or CommonSet. While a click is handled, mIsInEvent can
 * be set, and it is cleared once the switch ends.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;

using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlDraw : UserControl
	{
		#region Members


		CadPezzo myPiece;

	    internal System.Windows.Forms.ContextMenuStrip locMenu;
        internal System.Windows.Forms.ContextMenuStrip locMenuEdit;
        internal System.Windows.Forms.ContextMenuStrip locMenuEx;

        /// <summary>
		/// Impedisce apertura o richiesta alberi dove non previsto
		/// </summary>
		private void LocMenuEdit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // bOk starts true and the guard chain below clears it on the first failing condition,
            // so only one reason is ever recorded.
            bool bOk = true;

            // The menu is refused when menus are disabled, when no piece is loaded, or while the
            // panel is still running a move command.
            if (!this.EnableMenu || !myPiece.IsPiece || locPanel.Command != enCommandAction.COMMAND_MOVE_NONE )
            {
                bOk = false;

            }else if( (( (Control.ModifierKeys & Keys.Control) == Keys.Control ) ||
                       ((Control.ModifierKeys & Keys.Alt) == Keys.Alt) ||
                       ((Control.ModifierKeys & Keys.Shift)==Keys.Shift ) ))
            {
                        // Any held Control, Alt or Shift key also blocks the menu, so modified
                        // clicks can be used for other actions.
                        bOk = false;

            }else if ( AttivaVista != MODE_DRAW.DRAW_GEOSINGLE &&
                       (CommonSet.mbApprendiQuotaXY || CommonSet.mbIsCommandXY) ){

                    // Outside the single-geometry view, the menu is blocked while an XY dimension
                    // is being learned or an XY command is active.
                    bOk = false;

            }else if( locPanel.ActualFace == -1 )
            {
                    // An ActualFace of -1 means no face is current, so no edit item applies.
                    bOk = false;
            }

            if (!bOk)
            {
                // e may be null when the handler is called directly instead of by the ToolStrip,
                // so Cancel is only set when it exists.
                if (e != null)
                {
                    e.Cancel = true;
                }
                return;
            }

			// The setup and end items can only be shown in piece view and when the active linked
			// list is not the default one.
			bool bLocVis = AttivaVista == MODE_DRAW.DRAW_PIECE;
            if (CommonSet.actLinkedList == (int)enumActLinkedListFore.enumActDefault)
            {
                bLocVis = false;
            }
			// Both setup items are hidden when the current line is the setup line itself. In
			// nesting view only the enable item is hidden. Hidden items also get their Tag reset
			// to vbLongZero.
			if( bLocVis == false || CommonSet.stcActualLine.numProg == CommonSet.prog_Setup )
			{
				locMenuEdit.Items[ kMnuiLocDisableSetup].Visible = false;
				locMenuEdit.Items[ kMnuiLocDisableSetup].Tag = vbLongZero;
				locMenuEdit.Items[ kMnuiLocEnableSetup].Visible = false;
				locMenuEdit.Items[ kMnuiLocEnableSetup].Tag = vbLongZero;
			}else if( CommonSet.mViewNesting ){

				locMenuEdit.Items[ kMnuiLocEnableSetup].Visible = false;
				locMenuEdit.Items[ kMnuiLocEnableSetup].Tag = vbLongZero;
			}

			// Same rule as for the setup items, applied to the end line and its two items.
			if( bLocVis == false || CommonSet.stcActualLine.numProg == CommonSet.prog_End ){

				locMenuEdit.Items[ kMnuiLocDisableEnd].Visible = false;
				locMenuEdit.Items[ kMnuiLocDisableEnd].Tag = vbLongZero;
				locMenuEdit.Items[ kMnuiLocEnableEnd].Visible = false;
				locMenuEdit.Items[ kMnuiLocEnableEnd].Tag = vbLongZero;
			}else if( CommonSet.mViewNesting ){

				locMenuEdit.Items[ kMnuiLocEnableEnd].Visible = false;
				locMenuEdit.Items[ kMnuiLocEnableEnd].Tag = vbLongZero;
			}
			
			// The paste items need piece view with a valid face and are never offered in nesting
			// view.
			bLocVis = AttivaVista == MODE_DRAW.DRAW_PIECE && locPanel.ActualFace > -1;
			if( CommonSet.mViewNesting )
			{
                bLocVis = false;
			}
			
			// With no free face counter in nLavActFace_Free, neither face paste nor special face
			// paste is offered.
			if( bLocVis == false || CommonSet.nLavActFace_Free == 0 ){

                locMenuEdit.Items[kMnuiLocPasteLavFace].Visible = false;
                locMenuEdit.Items[kMnuiLocPasteLavFace].Tag = vbLongZero;
                locMenuEdit.Items[kMnuiLocPasteSpecLavFace].Visible = false;
                locMenuEdit.Items[kMnuiLocPasteSpecLavFace ].Tag = vbLongZero;
            }

            // A non-zero result from CanPasteLavs hides the plain paste item.
            if (bLocVis == false || CommonSet.mCadPiece.CanPasteLavs() != 0)
            {
                locMenuEdit.Items[kMnuiLocPasteLav].Visible = false;
                locMenuEdit.Items[kMnuiLocPasteLav ].Tag = vbLongZero;
            }

            // bLocVis is reused here as the state of the current group while the items are walked
            // in order. bOutVis records whether any group was opened.
            bLocVis = false;
            bool bOutVis = false;
            int numloc = locMenuEdit.Items.Count;
            int numi = 0;
            // Items named with the kParzXSel prefix are never hidden by this loop. A prefix item
            // with a positive Tag opens a group. A non-prefix item is hidden when no group is open
            // or when it is the last item; otherwise it is left as it is and closes the group.
            // Example: [A prefix Tag 1, S1, B prefix Tag 0, S2]. A opens a group. S1 stays and
            // closes it. B changes nothing. S2 is hidden.
            foreach (ToolStripItem item in locMenuEdit.Items)
            {
                numi++;
                if(!item.Name.StartsWith(kParzXSel) && ( !bLocVis || ( numi == numloc)))
                {
                        item.Visible = false;

                }else if(!bLocVis && item.Name.StartsWith(kParzXSel) && CadType.CastToInt(item.Tag, 0) > 0 )
                {
                    bLocVis = true;
                    bOutVis = true;
                    
                }else if( !item.Name.StartsWith(kParzXSel) ){

                    bLocVis = false;
                }
            }

            // If no prefix item had a positive Tag, the menu would have nothing to show, so
            // opening is cancelled.
            if (!bOutVis && e != null)
            {
				e.Cancel = true;

            }
		}


		/// <summary>
		/// Gates the extended view menu with the same checks as the edit menu, and additionally
		/// requires EnableMenuEx and an outer control. When opening is allowed, it copies the
		/// current arrow, point, setup and profile 3D settings and the two CommonSet view flags
		/// into the check marks, so the toggles in LocMenu_ItemClicked start from the real state.
		/// </summary>
		private void LocMenuEx_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            bool bOk = true;

            if (!this.EnableMenu || !myPiece.IsPiece || locPanel.Command != enCommandAction.COMMAND_MOVE_NONE)
            {
                bOk = false;

            } else if ((((Control.ModifierKeys & Keys.Control) == Keys.Control) ||
                       ((Control.ModifierKeys & Keys.Alt) == Keys.Alt) ||
                       ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)))
            {
                bOk = false;

            }else if( !this.EnableMenuEx || !this.IsOuterControl){

                bOk = false;
            }

            if (!bOk)
            {
                if (e != null)
                {
                    e.Cancel = true;
                }
                return;
            }

            ((ToolStripMenuItem)locMenuEx.Items[kMnuiLocViewArrow]).Checked = locPanel.EnableArrow;
			((ToolStripMenuItem)locMenuEx.Items[kMnuiLocViewPoint]).Checked = locPanel.EnablePoint;
			((ToolStripMenuItem)locMenuEx.Items[kMnuiLocViewSetup3d]).Checked = locPanel.EnableSetupZ3D;
			((ToolStripMenuItem)locMenuEx.Items[kMnuiLocViewProfile3d]).Checked = locPanel.EnableProfileZ3D;
			((ToolStripMenuItem)locMenuEx.Items[kMnuiLocViewAllways]).Checked = CommonSet.mViewInOut;
			((ToolStripMenuItem)locMenuEx.Items[kMnuiLocViewAllFi]).Checked = CommonSet.mViewFiAlways;
		}

        /// <summary>
		/// Menu di contesto
		/// </summary>
		private void LocMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
            // i and j carry program line numbers for the setup and end cases. bRefreshData is
            // filled by OnPreActualLine and OnEditCommand.
            int i;
			int j;
			bool bRefreshData = false;
			string sz;
			string sz1;
			bool bTemp = false;

			string strName = e.ClickedItem.Name;
			switch( e.ClickedItem.Name)
			{
				case kMnuiLocMenuModSetup:
				case kMnuiLocMenuModEnd:
				case kMnuiLocMenuModFace:
						
                        // An inner control does not change its own view; it passes the item name
                        // up through OnItemCommand and stops.
                        if (!IsOuterControl)
						{
								OnItemCommand(e.ClickedItem.Name, IsOuterControl);
								break;
						}

                        enViewMode mode = locPanel.ViewMode;
						// Nothing is done when the requested mode is already active, or when face
						// view is asked for while no face is current.
						if( ( strName == kMnuiLocMenuModSetup &&  mode == enViewMode.IsometricSetup3dd ) ||
								( strName == kMnuiLocMenuModEnd &&  mode == enViewMode.IsometricProfile3d ) ||
								( strName == kMnuiLocMenuModFace &&  ( mode == CadPanelDraw.v2.enViewMode.FaceView3d || locPanel.ActualFace == -1 ) ))
						{
							break;
						}

						// BeginUpdate and EndUpdate wrap the mode change and repaint, so the panel
						// redraws once.
						locPanel.BeginUpdate();
						if( strName == kMnuiLocMenuModSetup )
						{
							mode = enViewMode.IsometricSetup3dd;

						}else if( strName == kMnuiLocMenuModEnd ){

							mode = enViewMode.IsometricProfile3d;
						
						}else{

							mode = enViewMode.FaceView3d;
						}
						locPanel.ViewMode = mode;
						
                        locPanel.DrawPaint();
						locPanel.EndUpdate();
						break;

				case kModLavsIni:

						// Modifying the initial machinings is only meaningful in piece view.
						if( AttivaVista != MODE_DRAW.DRAW_PIECE )
						{
							break;
						}

						// The menu is closed first, so it does not stay open over whatever
						// OnEditCommand shows.
						locMenu.Close();
						OnEditCommand (kModLavsIni, e.ClickedItem.Text, ref bRefreshData);

                        break;

                case kMnuiLocViewZoomExtents:

                    locPanel.ZoomExtends();
                    break;

                case kMnuiLocViewZoomWin:

                    locPanel.ZoomWindowUser();
                    break;

                case kMnuiLocViewZoomBuck:

                    locPanel.ZoomPrevious();
                    break;

                case kMnuiLocViewZoomAll:

                    locPanel.ZoomAll();
                    break;

                case kMnuiLocViewZoomPlus:

                    locPanel.ZoomIn();
                    break;

                case kMnuiLocViewZoomMinus:

                    locPanel.ZoomOut();
                    break;

                case kMnuiLocViewZoomMplusM:

                    locPanel.ZoomInOut();
                    break;

                case kMnuiAddMenu11d:
                case kMnuiAddMenu12d:
                case kMnuiAddMenu13d:
                case kMnuiAddMenu14d:
                case kMnuiAddMenu23d:
                case kMnuiAddMenu24d:
                case kMnuiAddMenu34d:

                    MenuItemClick(e.ClickedItem.Name, e.ClickedItem.Text);
                    break;

                case kMnuiLocViewProfile3dxx:
                case kMnuiLocViewSetup3dxx:

                    // The setup item applies the stored CommonSet.mDraw3dAngle values to the
                    // panel. The profile item does the opposite and reads the panel's current
                    // rotation into those same array slots.
                    if (e.ClickedItem.Name == kMnuiLocViewSetup3dxx)
                    {
                        locPanel.SetAngleRotorner(CommonSet.mDraw3dAngle[0], CommonSet.mDraw3dAngle[1], CommonSet.mDraw3dAngle[2], 1);

                    }
                    else
                    {
                        locPanel.GetAngleRotorner(out CommonSet.mDraw3dAngle[0], out CommonSet.mDraw3dAngle[1], out CommonSet.mDraw3dAngle[2]);
                    }

                    // The report shows the item's text, then a second line with the three angles
                    // to three decimals, for example "RX = 12.500".
                    OnReportMessage("Visualizzato : " + e.ClickedItem.Text + "    ; Angoli di rotazione :", bTemp);

                    sz = "   RX = " + CommonSet.mDraw3dAngle[0].ToString("##############0.000");
                    sz += ";   RY = " + CommonSet.mDraw3dAngle[1].ToString("##############0.000");
                    sz += ";   RZ = " + CommonSet.mDraw3dAngle[2].ToString("##############0.000");
                    sz += "   .";
                    OnReportMessage(sz, bTemp);
                    break;

                case kMnuiLocViewPan:

						locPanel.Pan();
						break;

                case kMnuiLocDisableSetup:
                case kMnuiLocDisableEnd:

                    // This repeats the visibility rules of LocMenuEdit_Opening, so a click can't
                    // disable the line that is already current or act outside piece view.
                    if (AttivaVista != MODE_DRAW.DRAW_PIECE
                        || CommonSet.actLinkedList == (int)enumActLinkedListFore.enumActDefault
                        || (e.ClickedItem.Name == kMnuiLocDisableSetup && CommonSet.stcActualLine.numProg == CommonSet.prog_Setup)
                        || (e.ClickedItem.Name == kMnuiLocDisableEnd && CommonSet.stcActualLine.numProg == CommonSet.prog_End))
                    {
                        break;
                    }

                    i = (e.ClickedItem.Name == kMnuiLocDisableSetup ? CommonSet.prog_Setup : CommonSet.prog_End);

                    // mIsInEvent marks that the following line-change calls come from this menu.
                    // It is reset after the switch.
                    mIsInEvent = true;
                    // OnPreActualLine can set bRefreshData to veto the change. In that case
                    // OnActualLine is skipped.
                    OnPreActualLine(false, ref bRefreshData);
                    if (bRefreshData)
                    {
                        break;
                    }
                    OnActualLine(i, false, 0, 0);
                    break;

                case kMnuiLocEnableSetup:
                case kMnuiLocEnableEnd:

                    if (AttivaVista != MODE_DRAW.DRAW_PIECE
                        || CommonSet.actLinkedList == (int)enumActLinkedListFore.enumActDefault
                        || (e.ClickedItem.Name == kMnuiLocEnableSetup && CommonSet.stcActualLine.numProg == CommonSet.prog_Setup)
                        || (e.ClickedItem.Name == kMnuiLocEnableEnd && CommonSet.stcActualLine.numProg == CommonSet.prog_End))
                    {
                        break;
                    }

                    mIsInEvent = true;
                    // Linked-list statuses are set to statusFore before the selection is rebuilt,
                    // and to statusPre once it is done.
                    OnSetAllStatusFree((int)enStatusLinkedListFore.statusFore);


                    //	Se esiste un solo bordo libero
                    //
                    SelectedList = string.Empty;
                    i = j = CommonSet.stcActualLine.numProg;
                    if (e.ClickedItem.Name == kMnuiLocEnableSetup)
                    {
                        i = CommonSet.prog_Setup;

                    }
                    else
                    {
                        j = CommonSet.prog_End;
                    }

                    string szSel = i.ToString() + ";" + j.ToString();
                    sz = string.Empty;
                    sz1 = string.Empty;

                    //		Imposta la selezione degli unico bordo possibile
                    //
                    CommonSet.mCadPiece.SelectLav(szSel, 1, 0, 1, 0, ref sz, ref sz1);

                    //		Aggiorna griglia bordi
                    //
                    CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace, 2, ref sz, ref sz1);
                    // An empty sz1 from IsSelectedLav means nothing is selected on the face, so
                    // the face's works are deselected. SIDE0 faces use FC_SIDE0 instead of
                    // mActualFace.
                    if (string.IsNullOrEmpty(sz1))
                    {
                        locPanel.DeselectWorkByFace(CommonSet.IsFaceSIDE0 ? (short)KindFaceSide.FC_SIDE0 : CommonSet.mActualFace);

                    }
                    else
                    {

                        // SelectedList becomes the lavOrigin code when sz1 starts with it, and the
                        // lavFromApp code otherwise.
                        SelectedList = System.Convert.ToString((int)KindLavApp.lavOrigin);
                        if (!sz1.StartsWith(System.Convert.ToString((int)KindLavApp.lavOrigin)))
                        {
                            SelectedList = System.Convert.ToString((int)KindLavApp.lavFromApp);

                        }

                        // Lists that do not start with the lavFromApp code are selected directly.
                        // The others are shown by redrawing the whole side.
                        if (!sz1.StartsWith(System.Convert.ToString((int)KindLavApp.lavFromApp)))
                        {
                            locPanel.SelectWorkList(CommonSet.IsFaceSIDE0 ? (short)KindFaceSide.FC_SIDE0 : CommonSet.mActualFace, sz1, false);
                        }
                        else
                        {
                            //		Marker
                            locPanel.BeginUpdate();

                            // The marker state is read once, so the marker is removed before
                            // DrawSide and put back afterwards with the same setting and the slave
                            // flag.
                            bool locIsViewMarker = bViewMarker;
                            if( locIsViewMarker )
                            {
                                DrawMarker(false, false, -1);
                            }

                            DrawSide (CommonSet.mActualFace, true);

                            if( locIsViewMarker )
                            {
                                DrawMarker(true, bSlaveMarker, -1);
                            }

                            locPanel.EndUpdate();
                        }
                    }

					// OnActualLine is called again with the new range i..j, and with the refresh
					// flag set this time.
					OnActualLine(0, true, i, j );
                    OnSetAllStatusFree((int)enStatusLinkedListFore.statusPre);
                    break;

                case kMnuiLocPasteLavFace:
                    OnEditCommand(kMnuiLocPasteLavFace, e.ClickedItem.Text, ref bRefreshData);
                    break;
                case kMnuiLocPasteSpecLavFace:
                    OnEditCommand(kMnuiLocPasteSpecLavFace, e.ClickedItem.Text, ref bRefreshData);
                    break;
                case kMnuiLocPasteLav:
                    OnEditCommand(kMnuiLocPasteLav, e.ClickedItem.Text, ref bRefreshData);

                    break;
                //	Flags
                case kMnuiLocViewArrow:
                case kMnuiLocViewPoint:
                case kMnuiLocViewSetup3d:
                case kMnuiLocViewProfile3d:
                case kMnuiLocViewAllways:
                case kMnuiLocViewAllFi:

                    if (!IsOuterControl)
                    {
                        this.OnItemCommand(e.ClickedItem.Name, this.IsOuterControl);
                        break;
                    }

                    ((ToolStripMenuItem)locMenuEx.Items[strName]).Checked = !((ToolStripMenuItem)locMenuEx.Items[strName]).Checked;
                    bTemp = ((ToolStripMenuItem)locMenuEx.Items[strName]).Checked;

                    locPanel.BeginUpdate();

                    if (strName == kMnuiLocViewArrow)
                    {
                        locPanel.EnableArrow = bTemp;

                    }else if (strName == kMnuiLocViewPoint)
                    {
                        locPanel.EnablePoint = bTemp;

                    }else if (strName == kMnuiLocViewSetup3d)
                    {
                        locPanel.EnableSetupZ3D = bTemp;

                    }else if (strName == kMnuiLocViewProfile3d)
                    {
                        locPanel.EnableProfileZ3D = bTemp;

                    }
                    else
                    {
                        // These two flags live in CommonSet rather than on the panel, so the piece
                        // must be rebuilt with DrawPiece for them to take effect.
                        if (strName == kMnuiLocViewAllways)
                        {
                            CommonSet.mViewInOut = bTemp;

                        }else if (strName == kMnuiLocViewAllFi)
                        {
                            CommonSet.mViewFiAlways = bTemp;
                        }

                        DrawPiece(false, locPanel.ViewMode);
                    }

                    locPanel.DrawPaint();
                    locPanel.EndUpdate();
                    break;
            }
            
            // This line is reached after every case, including early breaks, so mIsInEvent never
            // stays set past this handler.
            mIsInEvent = false;
		}

		#endregion


	}
}
