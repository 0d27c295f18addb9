/*
 * Draws a piece's sides into the 3D panel of this control, either as a full rebuild or as an
 * incremental update. DrawPiece sets validity flags, loads data from the piece and calls the
 * four-argument DrawSide for each valid side. UpdateDrawPiece compares sides, flags the changed
 * ones in mLocCompute, redraws them and refreshes the others. The two-argument DrawSide draws one
 * side, and when that side turns out to be a master face it also redraws every other side that has
 * profiles. Drawing happens between locPanel.BeginUpdate and EndUpdate, and the panel is disabled
 * while it runs.
 */
using System;
using System.Windows.Forms;

using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadGeos.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
    /// The ctrlDraw user control
	/// </summary>
	public partial class ctrlDraw : UserControl
	{
        /// <summary>
        /// Draw Piece from active  file
        /// </summary>
        /// <param name="bInitFlags"></param>
        /// <param name="bInitMin"></param>
        /// <param name="bDrawPanel"></param>
        /// <param name="ViewMode"></param>
        /// <param name="bZoomAll"></param>
        internal void DrawPiece(bool bInitFlags, bool bInitMin, Boolean bDrawPanel, RalneVo.CadPanelDraw.v2.enViewMode ViewMode, Boolean bZoomAll)
        {
            // Returns before the panel is disabled, so with no piece loaded the panel's enabled
            // state stays as it was.
            if (!myPiece.IsPiece) return;

            locPanel.Enabled = false;
            // Piece view and the other views each keep their own validity flag. The first draw
            // after a flag is cleared calls InitFlags(false) whatever bInitFlags says, so
            // bInitFlags and bInitMin only apply when the flag is already set.
            if ((AttivaVista == MODE_DRAW.DRAW_PIECE && !mIsValidPiece) || (AttivaVista != MODE_DRAW.DRAW_PIECE && !mIsValidGeos))
            {
                InitFlags(false);
                if (AttivaVista == MODE_DRAW.DRAW_PIECE) mIsValidPiece = true; else mIsValidGeos = true;
                //initialization control
                if (panelGeos == null)
                {
                    // With no panelGeos, both flags are set at once, so neither view re-runs the
                    // first-draw initialization.
                    mIsValidPiece = true;
                    mIsValidGeos = true;
                }
            }
            else
            {
                if (bInitFlags) InitFlags(bInitMin);
            }

            InitFromPiece();

            prgTipo = AttivaPiece == 0 ? CommonSet.mPrgTipo : myPiece.PieceType;

            // When bDrawPanel is false, no 3D drawing happens here and all works are removed from
            // the panel instead.
            if (bDrawPanel) {
                DrawPiece3d(false,ViewMode, -1, 0, true);
            } else {
                locPanel.RemoveAllWorks();
            }

            drawSettings.Initialize();
            //check GL errors
            bIsGLErrors = locPanel.GlError;

            //Drawing
            short numSides = 0;
            short profiles = 0;

            //start after transformation of 3d pieces
            locPanel.ActualFace = -1;
            // The geo, single-geo and model views skip the side loop and the zoom, so they only
            // get the flag handling, the piece initialization and the settings reset.
            if (AttivaVista != MODE_DRAW.DRAW_GEO && AttivaVista != MODE_DRAW.DRAW_GEOSINGLE && AttivaVista != MODE_DRAW.DRAW_MODEL) {
                locPanel.Enabled = false;
                locPanel.BeginUpdate();
                //piece or children
                if (AttivaPiece != 0 || CommonSet.mViewActive) {
                    //Drawing piece
                    if (AttivaVista == MODE_DRAW.DRAW_PIECE) CommonSet.mViewUseVPrint = false;
                    // The loop is inclusive, so sides 0 through 6 are checked by default. With
                    // mEnSecGeo and SidesNumbers returning 10, sides 0 through 10 are checked.
                    short lFacesLoops = 6;
                    if (CommonSet.mEnSecGeo) {
                        myPiece.SidesNumbers(ref numSides,ref profiles);
                        if (numSides > lFacesLoops) lFacesLoops = numSides;
                    }
                    for (short nSide = 0; nSide <= lFacesLoops; nSide++) {
                        short numLavs = 0, numProfs = 0;
                        // Only valid sides with at least one lav are drawn. A GL error stops the
                        // remaining sides, but the active face is still restored and EndUpdate
                        // still runs.
                        if (myPiece.IsValidSide(nSide, ref numLavs, ref numProfs) && numLavs != 0) {
                            DrawSide(nSide, false, false, true);
                            if (bIsGLErrors) break;
                        }
                    }

                }
                //return to actual face
                myPiece.ActiveSideEx(CommonSet.mActualFace, 0);

                // Zooms while updates are still suspended, so the zoom takes effect together with
                // the new geometry.
                if (bZoomAll) locPanel.ZoomAll();

                locPanel.EndUpdate();
            }

            if (AttivaVista == MODE_DRAW.DRAW_PIECE) {
                // Only piece view stores the written draw settings in the panel's Tag.
                locPanel.Tag = drawSettings.WriteSettings();
            }
            locPanel.Enabled = true;

            // On a GL error the panel is emptied. The same text goes to the report and to a
            // warning box, and message 125 is used when MessageGLError is empty.
            if (IsGLError) {
                locPanel.RemoveAllWorks();
                OnReportMessage("_INFO_ Can't draw 3D!" + (string.IsNullOrEmpty(MessageGLError) ? ", Func: " + CommonSet.LeggiMessaggio(125) : MessageGLError), false);
                CommonSet.MessageShow(this, string.IsNullOrEmpty(MessageGLError) ? ", Func: " + CommonSet.LeggiMessaggio(125) : MessageGLError, "INFO_", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
        }

        /// <summary>
        /// Update Draw Face after Piece Manager actions
        /// </summary>
        internal void UpdateDrawPiece ()
        {
            if (!myPiece.IsPiece || AttivaVista != MODE_DRAW.DRAW_PIECE) return;
            
            bIsGLErrors = locPanel.GlError;

            // This exit comes after bIsGLErrors has been refreshed but before the panel is
            // disabled, so no BeginUpdate is left unmatched.
            if (!CommonSet.mViewActive || IsGLError) return;

            // The active side is saved so it can be restored after the DrawSide calls below switch
            // sides.
            short actSide = myPiece.ActiveSide;
            
            //local variable
            short profiles = 0;
            short modeWork = 0;
            short nSide = 0;
           
            //begin update model
            locPanel.Enabled = false;
            locPanel.BeginUpdate();

            myPiece.GetPieceWrap(ref pieceStructWRAP);

            //SIDE model progress
            if (CommonSet.IsActiveModelSide() && UpdateSideModel()) {
                //draw side model
                if (CommonSet.mModelPrg[mActualModel].modelProfiles > 0) modeWork = CommonSet.mModelPrg[mActualModel].modelSide;
                //start after transformation of 3d pieces
                locPanel.ActualFace = -1;
                // A model with zero profiles is initialized with 0 and draws nothing. Otherwise it
                // is initialized with its model side and drawn.
                if (CommonSet.mModelPrg[mActualModel].modelProfiles == 0) {
                    locPanel.InitModel(0);
                } else {
                    locPanel.InitModel(modeWork);
                    //initialize side and call
                    DrawSideModel();
                }
                locPanel.ActualFace = actSide == 0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : actSide;
            }

            //Find Work Changes
            for (nSide = 0; nSide < mLocCompute.Length; nSide++) mLocCompute[nSide] = 0;
            // With mEnSecGeo, sides 0 through 99 are scanned; otherwise sides 0 through 6 are
            // scanned.
            short sides = CommonSet.mEnSecGeo ? (short)99 : (short)6;
            //update changed flags in active sides only
            for (nSide = 0; nSide <= sides && !IsGLError; nSide++) {
                short numLavs = 0;
                // A side is flagged when CompareRelPezzo reports a difference and the side is
                // valid with lavs. Flagged sides are then drawn without clearing the flags. Every
                // unflagged side from 1 upward is then redrawn through the four-argument overload
                // with its first flag true.
                if (!CommonSet.CompareRelPezzo(nSide, true) && myPiece.IsValidSide(nSide, ref numLavs, ref profiles) && numLavs != 0) {
                    mLocCompute[nSide] = 1;
                }
            }
            //draw active side if change
            for (nSide = 0; nSide <= sides && !IsGLError; nSide++) if (mLocCompute[nSide] > 0) DrawSide(nSide, false);

            //call update on all sides if sides must change
            for (nSide = 1; nSide <= sides && !IsGLError; nSide++) if (mLocCompute[nSide] != 1) DrawSide(nSide, true, false, false);

            //finalize
            locPanel.EndUpdate();
            myPiece.ActiveSideEx(actSide, 0);

            CommonSet.UpdateRelPezzo(-3);

            //show pezzo
            if (!CommonSet.IsFaceNoSIDE) {
                locPanel.BeginUpdate();

                // For side 0, the value 1000 is passed as the face to SetStateWorkByFace, while
                // the active work uses the FACE_SIDE0 constant.
                if (!CommonSet.IsFaceSIDE0) {
                    locPanel.ActualFace = CommonSet.mActualFace;
                    locPanel.SetStateWorkByFace(CommonSet.mActualFace, enWorkState.Show2Work, false, CommonSet.mViewShow ? enWorkState.Show : enWorkState.Hide, !CommonSet.mViewSides, CommonSet.enViewLinked);
                } else {
                    locPanel.SetStateWorkByFace(1000, enWorkState.Show2Work, false, CommonSet.mViewShow ? enWorkState.Show : enWorkState.Hide, !CommonSet.mViewSides, CommonSet.enViewLinked);
                }
                locPanel.ActiveWorkActual(CommonSet.IsFaceSIDE0 ? CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0 : CommonSet.mActualFace, 0, 0, 0, 0, -1);
                
                locPanel.EndUpdate();
            }
            
            //draw
            locPanel.Enabled = true;
            
            // This uses the same GL error handling as DrawPiece, after the panel has been
            // re-enabled.
            if (IsGLError) {
                locPanel.RemoveAllWorks();
                OnReportMessage("_INFO_ Can't draw 3D!" + (string.IsNullOrEmpty(MessageGLError) ? ", Func: " + CommonSet.LeggiMessaggio(125) : MessageGLError), false);
                CommonSet.MessageShow(this, string.IsNullOrEmpty(MessageGLError) ? ", Func: " + CommonSet.LeggiMessaggio(125) : MessageGLError, "INFO_", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
        }

        /// <summary>
        /// Update Draw working by direct pieceStruct call/mLocCompute data
        /// </summary>
        /// <param name="nSide">The drawing index</param>
        /// <param name="resetArrayCompute">The mLocCompute flags if Reset before update</param>
        internal void DrawSide(short nSide, Boolean resetArrayCompute = true)
        {
            // With the default true, all flags are cleared so that only nSide is marked. Passing
            // false keeps flags set by a caller, as UpdateDrawPiece does.
            if (resetArrayCompute)
                for (short nTemp = 0; nTemp < mLocCompute.Length; nTemp++) mLocCompute[nTemp] = 0;

            //force update indices
            if (nSide >= 0 && nSide < mLocCompute.Length) mLocCompute[nSide] = 1;

            // This BeginUpdate is matched by an EndUpdate on both the early-return path and the
            // normal path.
            locPanel.BeginUpdate();

            // mFaceMaster is cleared first so that a value left over from an earlier draw cannot
            // trigger the cascade. Only when it is true after the draw below are the other sides
            // redrawn.
            mFaceMaster = false;
            DrawSide(nSide, false, false, false);

            // Side 0, or a side that is not a master face, needs no further sides redrawn.
            if (nSide == 0 || !mFaceMaster) {
                locPanel.EndUpdate();
                return;
            }

            //update all other sides with profiles
            short sides = CommonSet.mEnSecGeo ? (short)99 : (short)6;
            // LavsCount fills these counts again for each side checked.
            int numLavs = 0, numProfs = 0;
            for (short k = 1; k <= sides; k++) {
                // Only sides other than nSide are redrawn, and only those with profiles. For
                // example, nSide 2 without mEnSecGeo checks sides 1, 3, 4, 5 and 6.
                if (k != nSide) {
                    myPiece.LavsCount(k,ref numLavs,ref numProfs);
                    if (numProfs != 0) DrawSide(k, true, false, false);
                }
            }
  
            //return to flag-changed face
            myPiece.ActiveSideEx(nSide,0);

            //finalize
            locPanel.EndUpdate();
        }
    }
}
