/*
 * Two commands read the profile between the program's setup and end points and write it into the
 * current piece: ToolSurfaceFromGeo stores it as a new geometric surface side made of line and arc
 * segments (PCS_GEODIMS), and ToolModelFromGeo appends each entry as a model dimension item
 * (PCS_MODELDIMS). Both follow the same path: guard checks, a Yes/No confirmation, a temporary INI
 * file assigned to the shared CommonSet.iniUtili, FileIniFromProfile to get the entry count, and
 * entries read back as cEntryPoint plus index. The piece data is then edited between
 * ActiveSideEx(-1) plus OpenSpecEdit and CloseSpecEdit plus ActiveSideEx(mActualFace). Finally
 * iniUtili is cleared, the temp file deleted and the drawing panel refreshed.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Form per gli Strumenti di LanleRio - Gestione Comandi
    /// </summary>
    partial class FormMain
    {
        #region Comandi
        /// <summary>
        /// Converts the profile into a new side whose ID is the first free one found from 7 upward
        /// (or from the reference side plus one), with reference side nIDRel, and redraws the
        /// piece.
        /// </summary>
        private void ToolSurfaceFromGeo()
        {
            // Returns silently, before any command report, when there is no piece or the current
            // face is a no-side face.
            if ((CommonSet.mCadPiece.IsPiece == false) || (CommonSet.IsFaceNoSIDE))
                return;

            short nNumFace = 0, nNumSideFin = 0, nNumSideRib = 0;
            CommonSet.mCadPiece.SidesCount(ref nNumFace, ref nNumSideFin, ref nNumSideRib);
            // When SidesCount reports this exact number of finished sides, the command also exits
            // without any report or message.
            if (nNumSideFin == 93)
                return;

            cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Start + CommonSet.m_stCommandCaption + CommonSet.m_stCommandCaption_End, false, false, false);

            string stDatiApp = string.Empty;
            short nMsgErr = 0;
            // The checks run in priority order, so only the first failing condition's message is
            // shown, followed by the standard cancel report built with message 143.
            if (CommonSet.nLavActFace_Free == 0)
                nMsgErr = 168;
            else if ((CommonSet.actLinkedList == 0) || (CommonSet.actIsEmpty > 0))
                nMsgErr = 175;
            else if (CommonSet.actIsExt > 0)
                nMsgErr = 848;
            if (nMsgErr > 0)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nMsgErr), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Canceled + CommonSet.LeggiMessaggio(143), false, true, false);
                return;
            }

            // Only a fictive face, or side 0 viewed through a side above 6, gets the extra check;
            // the side tested is mFaceF0_View on side 0, otherwise mActualFace.
            if (CommonSet.IsFaceFittive || ((CommonSet.IsFaceSIDE0) && (CommonSet.mFaceF0_View > 6)))
            {
                if (CommonSet.mCadPiece.IsCurvedSide(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View : CommonSet.mActualFace) ||
                     CommonSet.mCadPiece.IsSurfaceSide(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View : CommonSet.mActualFace))
                {
                    nMsgErr = 1196;
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nMsgErr), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Canceled + CommonSet.LeggiMessaggio(143), false, true, false);
                    return;
                }
            }

            nMsgErr = 229;
            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nMsgErr), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) != DialogResult.Yes)
            {
                cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Canceled + CommonSet.LeggiMessaggio(143), false, true, false);
                return;
            }

            // Working geometry: stParam is the start of the current segment, stP2 its end, stP1
            // the previous start used as a third point for the normal test, and stArc the arc read
            // from the entry.
            CAD_ARC3D stArc = new CAD_ARC3D();
            CAD_PNT3D stP1 = new CAD_PNT3D();
            CAD_PNT3D stP2 = new CAD_PNT3D();
            CAD_PNT3D stParam = new CAD_PNT3D();

            stArc.ArcReset();
            stP1.PntReset();
            stP2.PntReset();
            stParam.PntReset();

            double pLen = 0, dDist = 0;

            CAD_FACE3D stFace = new CAD_FACE3D();
            CAD_PNT3D stMid = new CAD_PNT3D();
            CAD_PNT3D p0Render = new CAD_PNT3D();
            CAD_PNT3D p1Render = new CAD_PNT3D();
            CAD_PNT3D p3Render = new CAD_PNT3D();

            PieceSideSet stSideSet = new PieceSideSet();

            stSideSet.Initialize();

            // The new side is related to the current face, or to the side-0 view when no face is
            // active (mActualFace == 0).
            stSideSet.nIDRel = (CommonSet.mActualFace == 0 ? CommonSet.mFaceF0_View : CommonSet.mActualFace);

            double pDataA = 0;
            // Only pDataA is kept from this call; the x and y written into stParam are overwritten
            // by the first profile point.
            CommonSet.mCadPiece.GetDimsSide(stSideSet.nIDRel, ref stParam.x, ref stParam.y, ref pDataA);

            bool isErrore = false;
            short nI = 0;
            short nIA = 0, nIB = 0, nIC = 0;
            // The search for a free side ID starts at 7, or just past the reference side when that
            // is above 6. If the start is already above 99, the loop never runs and the ID stays
            // nIDRel + 1.
            stSideSet.nID = 7;
            if (stSideSet.nIDRel > 6)
                stSideSet.nID = (short)(stSideSet.nIDRel + 1);
            for (nI = stSideSet.nID; nI <= 99; nI++)
            {
                // The first ID that IsValidSide rejects becomes the new side's ID. If every ID up
                // to 99 is valid, the command stops with isErrore.
                if (!CommonSet.mCadPiece.IsValidSide(nI, ref nIA, ref nIB))
                {
                    stSideSet.nID = nI;
                    break;
                }
                if (nI == 99)
                {
                    isErrore = true;
                    break;
                }
            }
            if (isErrore)
            {
                CommonExitTool(-1, false, false, false, 0, false, false);
                return;
            }

            stSideSet.nCurvePl = 0;
            // nOrZ flips the sense of the arc side test further down; it is 1 only for reference
            // sides 3 and 4.
            stSideSet.nOrZ = (short)((stSideSet.nIDRel == 3) || (stSideSet.nIDRel == 4) ? 1 : 0);

            // Status is set busy here, so the exits after this point go through CommonExitTool
            // rather than a plain return.
            SetAllStatusFree(1);

            // The temporary INI file must be assigned to CommonSet.iniUtili before
            // FileIniFromProfile, because the profile entries are read back from iniUtili
            // afterwards.
            string nomeTempIni = CommonSet.GetTempFile(CommonSet.cTEMP + "tpaP", "", "");
            if (String.IsNullOrEmpty(nomeTempIni))
            {
                CommonExitTool(-1, false, false, false, 0, false, false);
                return;
            }
            CommonSet.iniUtili = new CadIniFile(nomeTempIni, true);


            int nCount = CommonSet.FileIniFromProfile(CommonSet.prog_Setup, CommonSet.prog_End, "", false, false, false);
            // At least three entries are required. On fewer, iniUtili is cleared and the temp file
            // deleted before the message and exit.
            if (nCount < 3)
            {
                CommonSet.iniUtili = null;

                CadUtily.EliminaFile(nomeTempIni);
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(189), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                CommonExitTool(-1, false, false, false, 0, false, false);
                return;
            }

            // Side -1 is activated while the geometric section is open; the active face is
            // restored right after CloseSpecEdit.
            CommonSet.mCadPiece.ActiveSideEx(-1, 0);
            CommonSet.mCadPiece.OpenSpecEdit(CAD_PIECESECT.PCS_GEODIMS, "");

            // Every segment start and end lies at depth pDataA, negated when mZdirIn is 0, while
            // stP1 stays at z 0.
            stParam.z = (CommonSet.mZdirIn == 0 ? -pDataA : pDataA);
            stP2.z = stParam.z;
            stP1.z = 0;
            bool isPrimo = true;
            // Entry 0 only seeds the start points. Each later entry produces one segment from the
            // previous end to its own X/Y, so n entries give n-1 segments, plus one more for each
            // full circle.
            for (nI = 0; nI <= nCount - 1; nI++)
            {
                stDatiApp = CommonSet.iniUtili.IniReadValueString(wrdApp.CAD_V2_SECT_GENERIC, CommonSet.cEntryPoint + nI.ToString(), "");
                CadStr.SbufToOneField(stDatiApp, CommonSet.sqlXpos, CommonSet.cApp, ref stP2.x);
                CadStr.SbufToOneField(stDatiApp, CommonSet.sqlYpos, CommonSet.cApp, ref stP2.y);

                if (nI == 0)
                {
                    stParam.x = stP1.x = stP2.x;
                    stParam.y = stP1.y = stP2.y;
                }
                else
                {
                    isErrore = false;
                    do
                    {
                        // Segment end points are written as formatted coordinates followed by the
                        // first-face or last-face marker chosen by mZdirIn; stP3 marks the start
                        // as a curve point.
                        stSideSet.stP1 = CommonSet.FormattaQuota(stParam, 1) + CommonSet.cSepSpost + (CommonSet.mZdirIn == 0 ? CommonSet.pFACE_FIRST : CommonSet.pFACE_LAST);
                        stSideSet.stP2 = CommonSet.FormattaQuota(stP2, 1) + CommonSet.cSepSpost + (CommonSet.mZdirIn == 0 ? CommonSet.pFACE_FIRST : CommonSet.pFACE_LAST);
                        stSideSet.stP3 = CommonSet.FormattaQuota(stParam, 1) + CommonSet.cPipCurva;

                        // The curve fields are reset on every pass, so an entry without a usable
                        // radius is written as a straight segment.
                        isErrore = false;
                        stSideSet.stCurveRad = "";
                        stSideSet.nCurveZ = 0;
                        stSideSet.nCurveL = 0;
                        stSideSet.nCurveM = 0;
                        stSideSet.nCurveTan = 0;
                        stSideSet.nIniTan = 0;
                        stSideSet.nOutTan = 0;

                        stArc.rad = 0;
                        CadStr.SbufToOneField(stDatiApp, CommonSet.sqlRadius, CommonSet.cApp, ref stArc.rad);
                        if (CadStr.SbufToOneField(stDatiApp, CommonSet.sqlRadius, CommonSet.cApp, ref stArc.rad) > 0)
                        {
                            // A radius within EpsilonQuota is treated as no arc. stCurveRad is
                            // formatted with the millimetre or inch six-digit pattern according to
                            // mPrgUnit.
                            if (stArc.rad > CommonSet.EpsilonQuota())
                            {
                                stArc.sp = stParam;
                                stArc.ep = stP2;
                                CadStr.SbufToOneField(stDatiApp, CommonSet.sqlDispComp, CommonSet.cApp, ref stArc.sr);
                                CadStr.SbufToOneField(stDatiApp, CommonSet.sqlXc, CommonSet.cApp, ref stArc.cp.x);
                                CadStr.SbufToOneField(stDatiApp, CommonSet.sqlYc, CommonSet.cApp, ref stArc.cp.y);

                                stSideSet.stCurveRad = stArc.rad.ToString(CommonSet.mPrgUnit == 0 ? CommonSet.pMMRound6 : CommonSet.pInchRound6);
                                // A start equal to the end means a full circle, which is split
                                // into two halves. With centre (0,0) and start (10,0), the end
                                // becomes (-10,0); this pass writes (10,0)→(-10,0). The swap below
                                // then makes the next pass (-10,0)→(10,0), whose ends differ, so
                                // the loop ends.
                                if (CadPnt.PntEQPnt(0, stArc.sp, stArc.ep, CommonSet.EpsilonQuota()))
                                {
                                    isErrore = true;
                                    stP2.PntSet(2 * stArc.cp.x - stParam.x, 2 * stArc.cp.y - stParam.y, stParam.z);
                                    stSideSet.stP2 = CommonSet.FormattaQuota(stP2, 1) + CommonSet.cSepSpost + (CommonSet.mZdirIn == 0 ? CommonSet.pFACE_FIRST : CommonSet.pFACE_LAST);
                                }
                                else
                                {
                                    // nCurveL marks the longer arc: with radius 10 the half-circle
                                    // length is about 31.4, so an arc length of 40 sets nCurveL to
                                    // 1.
                                    pLen = CadGeo.GeoLengthArcPlane(stArc);
                                    if (pLen > stArc.rad * Math.PI)
                                        stSideSet.nCurveL = 1;
                                }

                                // Start, end and previous start are mapped into the reference
                                // side's frame. When they form a face, its normal is mapped back,
                                // and the distances from the arc midpoint to the start and to that
                                // normal point decide nCurveZ. The comparison is reversed when
                                // nOrZ is 1.
                                CommonSet.mCadPiece.GetPntToSide(stSideSet.nIDRel, 0, stParam, ref p0Render);
                                CommonSet.mCadPiece.GetPntToSide(stSideSet.nIDRel, 0, stP2, ref p1Render);
                                CommonSet.mCadPiece.GetPntToSide(stSideSet.nIDRel, 0, stP1, ref p3Render);

                                if (CadFace.FaceSet(0, p0Render, p1Render, p3Render, ref stFace) > 0)
                                {
                                    p0Render = CadFace.PntNormalFace(stFace);
                                    CommonSet.mCadPiece.GetPntToSide(stSideSet.nIDRel, 1, p0Render, ref p3Render);

                                    CadPnt.PntMidArc(stArc, ref p0Render);
                                    stMid.PntSet(stArc.cp.x, stArc.cp.y, 0);

                                    dDist = CadGeo.GeoDistancePntToPnt(0, p0Render, stParam);
                                    pLen = CadGeo.GeoDistancePntToPnt(0, p0Render, p3Render);

                                    if (((dDist < pLen) && (stSideSet.nOrZ == 0)) || ((dDist > pLen) && (stSideSet.nOrZ == 1)))
                                        stSideSet.nCurveZ = 1;
                                }
                            }
                        }

                        //Se Sono alla riga 0 e non inizializzo, devo inizializzare per forza
                        if (isPrimo)
                            CommonSet.mCadPiece.SetGeoSurf(stSideSet, 0, "", "", 1, 0);
                        else if (isErrore)
                            CommonSet.mCadPiece.SetGeoSurf(stSideSet, false, 1, 0);
                        else
                            CommonSet.mCadPiece.SetGeoSurf(stSideSet, nI == (nCount - 1), 1, 0);

                        // In the normal case the next segment starts at this end. After a
                        // full-circle half, the X/Y swap makes the second half run from the
                        // opposite point back to the original start. stP1 then follows the new
                        // start.
                        if (isErrore == false)
                            stParam = stP2;
                        else
                        {
                            CommonSet.Swap(ref stParam.x, ref stP2.x);
                            CommonSet.Swap(ref stParam.y, ref stP2.y);
                        }
                        stP1.PntSet(stParam.x, stParam.y);

                        isPrimo = false;
                    } while (isErrore == true);
                }
            }
            // The edit is closed and the real active face restored before the temp data is
            // released.
            CommonSet.mCadPiece.CloseSpecEdit(1, "");
            CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);

            CommonSet.iniUtili = null;

            CadUtily.EliminaFile(nomeTempIni);

            // Drawing is batched between BeginUpdate and EndUpdate. The marker is hidden before
            // DrawPiece and redrawn only when MarkerDraw is set.
            SetAllStatusFree(1);
            cntDraw.locPanel.BeginUpdate();

            cntDraw.DrawMarker(false, false, -1);

            // The panel face read before DrawPiece is put back when not on side 0; on side 0 the
            // work state is set with 1000 instead of a face number.
            short nOldFace = cntDraw.locPanel.ActualFace;

            cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);
            if (CommonSet.IsFaceSIDE0 == false)
            {
                cntDraw.locPanel.ActualFace = nOldFace;
                cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace, enWorkState.WRK_FREE, false, CommonSet.mViewShow ? enWorkState.WRK_LINKED : enWorkState.WRK_DARK, !CommonSet.mViewSides, CommonSet.enViewLinked);
            }
            else
                cntDraw.locPanel.SetStateWorkByFace(1000, enWorkState.WRK_FREE, false, CommonSet.mViewShow ? enWorkState.WRK_LINKED : enWorkState.WRK_DARK, !CommonSet.mViewSides, CommonSet.enViewLinked);

            ActiveCurLav(0, true, false, false);

            if (cntMarker.MarkerDraw)
                cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);

            cntDraw.locPanel.EndUpdate();
            // Unlike the model command, the surface command refreshes the face tabs, since a new
            // side was added.
            this.UpdateTabFaces();

            cntCommand.ReportCommand(CommonSet.m_stCommandCaption_End, false, true, false);

            // Releasing the busy status is the last step, after the end-of-command report.
            SetAllStatusFree(0);
        }

        /// <summary>
        /// Appends every profile entry as a model dimension item, typed by its sqlTipoOggetto
        /// field. The total is capped at CadPezzo.MaxModelItems, and the user is asked whether to
        /// truncate when the profile does not fit.
        /// </summary>
        private void ToolModelFromGeo()
        {
            if ((CommonSet.mCadPiece.IsPiece == false) || (CommonSet.IsFaceNoSIDE))
                return;

            cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Start + CommonSet.m_stCommandCaption + CommonSet.m_stCommandCaption_End, false, false, false);

            string stDatiApp = string.Empty;
            short nMsgErr = 0;
            if (CommonSet.nLavActFace_Free == 0)
                nMsgErr = 168;
            else if ((CommonSet.actLinkedList == 0) || (CommonSet.actIsEmpty > 0))
                nMsgErr = 175;
            else if (CommonSet.actIsExt > 0)
                nMsgErr = 848;
            if (nMsgErr > 0)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nMsgErr), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Canceled + CommonSet.LeggiMessaggio(143), false, true, false);
                return;
            }

            if (CommonSet.IsFaceFittive || ((CommonSet.IsFaceSIDE0) && (CommonSet.mFaceF0_View > 6)))
            {
                if (CommonSet.mCadPiece.IsCurvedSide(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View : CommonSet.mActualFace) ||
                     CommonSet.mCadPiece.IsSurfaceSide(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View : CommonSet.mActualFace))
                {
                    nMsgErr = 1196;
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nMsgErr), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    // On a custom fictive face or on side 0 with a custom view, only curved or
                    // surface sides cancel the command.
                    cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Canceled + CommonSet.LeggiMessaggio(143), false, true, false);
                    return;
                }
            }

            // NumDims is read with side -1 active; it returns the current number of model items
            // and fills nSideFinale, which names the side in the confirmation text.
            CommonSet.mCadPiece.ActiveSideEx(-1, 0);

            short nSideFinale = 1, nModeSpec = 0, nCodeError = 0;
            int nFinModelItems = CommonSet.mCadPiece.NumDims(0, 0, ref nSideFinale, ref nModeSpec, ref nCodeError);

            CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);

            // When the existing items already reach MaxModelItems - 1, the piece's own error text
            // from GetNumError is shown and the command is cancelled before anything is created.
            if (nFinModelItems == (int)CadPezzo.MaxModelItems - 1)
            {
                nCodeError = 0;
                stDatiApp = string.Empty;
                CommonSet.mCadPiece.GetNumError(CommonSet.cApp, ref nCodeError, ref stDatiApp);

                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece, (int)nCodeError, stDatiApp), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Canceled + CommonSet.LeggiMessaggio(143), false, true, false);
                return;
            }

            nMsgErr = 229;
            // The confirmation prefixes message 229 with message 271 and the custom name of side
            // nSideFinale.
            if (CommonSet.MessageShow(this, 
                                      CommonSet.LeggiMessaggio(271) + CommonSet.cDiSpost + CommonSet.mCadPiece.GetSideCstName(nSideFinale).ToString() + CommonSet.cPipEt + CommonSet.LeggiMessaggio(nMsgErr),
                                      CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) != DialogResult.Yes)
            {
                cntCommand.ReportCommand(CommonSet.m_stCommandCaption_Canceled + CommonSet.LeggiMessaggio(143), false, true, false);
                return;
            }

            string nomeTempIni = CommonSet.GetTempFile(CommonSet.cTEMP + "tpaP", "", "");
            if (String.IsNullOrEmpty(nomeTempIni))
            {
                CommonExitTool(-1, false, false, false, 0, false, false);
                return;
            }
            CommonSet.iniUtili = new CadIniFile(nomeTempIni, true);

            int nCount = CommonSet.FileIniFromProfile(CommonSet.prog_Setup, CommonSet.prog_End, "", false, false, false);
            // For an empty profile nCodeError stays 0 and the command exits. For an overflowing
            // one, the user may accept truncation. For example, with a maximum of 100, 95 existing
            // items and 8 entries, the total is 103; on Yes, nCount becomes 5 and only the first
            // five entries are added.
            if ((nCount == 0) || ((nFinModelItems + nCount) > (int)CadPezzo.MaxModelItems))
            {
                nCodeError = 0;
                stDatiApp = string.Empty;
                if (nCount > 0)
                {
                    CommonSet.mCadPiece.GetNumError(CommonSet.cApp, ref nCodeError, ref stDatiApp);

                    stDatiApp = CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece, (int)nCodeError, stDatiApp) + CommonSet.cPipEt + CommonSet.LeggiMessaggio(232);
                    nCodeError = (short)(CommonSet.MessageShow(this, stDatiApp, wrdApp.CAD_V2_Msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes ? 1 : 0);
                }

                // Any answer other than Yes clears iniUtili, deletes the temp file and exits
                // through CommonExitTool.
                if (nCodeError == 0)
                {
                    CommonSet.iniUtili = null;

                    CadUtily.EliminaFile(nomeTempIni);
                    CommonExitTool(-1, false, false, false, 0, false, false);
                    return;
                }
                nCount = (int)CadPezzo.MaxModelItems - nFinModelItems;
            }

            SetAllStatusFree(1);

            CommonSet.mCadPiece.ActiveSideEx(-1, 0);
            CommonSet.mCadPiece.OpenSpecEdit(CAD_PIECESECT.PCS_MODELDIMS, "");

            short nValModel = 0;
            // Each entry's full text is passed to AddOneDims, which gets the item type cast from
            // the value parsed out of that same text. If the field is missing, nValModel keeps the
            // previous entry's type, or 0 for the first.
            for (int i = 0; i < nCount; i++)
            {
                stDatiApp = CommonSet.iniUtili.IniReadValueString(wrdApp.CAD_V2_SECT_GENERIC, CommonSet.cEntryPoint + i.ToString(), "");
                CadStr.SbufToOneField(stDatiApp, CommonSet.sqlTipoOggetto, CommonSet.cApp, ref nValModel);

                CommonSet.mCadPiece.AddOneDims((CAD_TIPOMODEL)nValModel, false, false, stDatiApp);
            }
            CommonSet.mCadPiece.CloseSpecEdit(1, "");

            CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);

            CommonSet.iniUtili = null;
            CadUtily.EliminaFile(nomeTempIni);

            cntDraw.locPanel.BeginUpdate();

            cntDraw.DrawMarker(false, false, -1);

            // The refresh follows the same order as the surface command: save the panel face,
            // redraw, then restore it or use the side-0 work state.
            short nOldFace = cntDraw.locPanel.ActualFace;

            cntDraw.DrawPiece(true, CommonSet.mDrawViewSide);
            if (CommonSet.IsFaceSIDE0 == false)
            {
                cntDraw.locPanel.ActualFace = nOldFace;
                cntDraw.locPanel.SetStateWorkByFace(CommonSet.mActualFace, enWorkState.WRK_FREE, false, CommonSet.mViewShow ? enWorkState.WRK_LINKED : enWorkState.WRK_DARK, !CommonSet.mViewSides, CommonSet.enViewLinked);
            }
            else
                cntDraw.locPanel.SetStateWorkByFace(1000, enWorkState.WRK_FREE, false, CommonSet.mViewShow ? enWorkState.WRK_LINKED : enWorkState.WRK_DARK, !CommonSet.mViewSides, CommonSet.enViewLinked);

            ActiveCurLav(0, true, false, false);

            if (cntMarker.MarkerDraw)
                cntDraw.DrawMarker(true, cntMarker.MarkerSlave, -1);

            cntDraw.locPanel.EndUpdate();

            cntCommand.ReportCommand(CommonSet.m_stCommandCaption_End, false, true, false);

            SetAllStatusFree(0);
        }

        #endregion
    }
}
