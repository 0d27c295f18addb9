/*
 * Draws cues for the current program line and a side model on the shared panel locPanel.
 * CursorAtActualLav reads the line in CommonSet.stcActualLine and picks a face. It activates the
 * line's work item and, when quotes are shown, adds labelled points, a start-to-centre line or
 * nesting margin bands. UpdateSideModel exports the piece's profiles for the current side into a
 * temporary INI file recorded in CommonSet.mModelPrg[mActualModel], and DrawSideModel reads that
 * file back, so the export must come first. Every BeginUpdate here is matched by EndUpdate on each
 * return path, and the methods share point fields such as strP0, strPX, strPY and strPXY.
 */
using System;
using System.Drawing;

using RalneVo.CadPanelDraw.v2;
using RalneVo.ClsSquare;

using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns at once, leaving stAddedInfo empty, unless the geometry view is active and
        /// myPiece holds a piece. A line with numProg 0 or a positive fieldC only activates a face.
        /// Any other line places a marker at its working point and may add quote text, a centre
        /// line or nesting margin bands.
        /// </summary>
        internal void CursorAtActualLav(short nSide, ref string stAddedInfo)
        {
            stAddedInfo = string.Empty;
            if (((AttivaVista != MODE_DRAW.DRAW_GEO) || (!myPiece.IsPiece)))
                return;

            short numSide = nSide; short numV = 0;
            short mm = 0;
            // Short path: the face is activated with zero coordinates and no item key, and the
            // method returns before any point is computed.
            if (((CommonSet.stcActualLine.numProg == 0) || (CommonSet.stcActualLine.fieldC > 0)))
            {
                locPanel.BeginUpdate();
                if (((CommonSet.mViewQuoteWork && (!CommonSet.mViewNesting))))
                    locPanel.RemoveWork2Key((nSide != 0 ? nSide : CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0), 2);
                if ((nSide != 0))
                    locPanel.ActiveWorkActual(nSide, 0d, 0d, 0d, 0, -1);
                else
                {
                    // Face view codes of 1000 or more carry a 1000 offset, so mFaceF0_View 1003
                    // and 3 both give face 3.
                    numSide = (short)((CommonSet.mFaceF0_View >= 1000 ? CommonSet.mFaceF0_View - 1000 : CommonSet.mFaceF0_View));
                    // When no face view is set, the first character of mStrFaces chooses the face.
                    // If it doesn't parse, face 1 is chosen.
                    if (((numSide == 0) && (!string.IsNullOrEmpty(CommonSet.mStrFaces))))
                    {
                        if (!short.TryParse(CommonSet.mStrFaces.Substring(0, 1), out numSide))
                            numSide = 1;
                        // The chosen face is written back, so later calls no longer fall through
                        // to mStrFaces.
                        CommonSet.mFaceF0_View = numSide;
                    }

                    locPanel.ActualFace = (short)(1000 + numSide);
                    locPanel.ActiveWorkActual(1000, 0d, 0d, 0d, 0, -1);
                }

                locPanel.EndUpdate();
                return;
            }

            bool bShowItem = true;
            // strP0 is a shared field, so it is reset before GeoPappLav writes into it, and no
            // earlier line's point survives.
            strP0.PntReset();
            myPiece.GeoPappLav(ref strP0);
            if (((AttivaVista == MODE_DRAW.DRAW_GEO) && (CommonSet.mViewRf && (myPiece.IsActiveRf && (!CommonSet.mViewPrgProfile)))))
            {
                // For these three line types, the point from GeoPendLav(1, 0) replaces the
                // GeoPappLav point, but only when that call returns 0.
                if ((((((CommonSet.stcActualLine.nTipo == enTipoLav.COMPLANARE) || (CommonSet.stcActualLine.nTipo == enTipoLav.ROTAZIONE_SUBPROG)) || (CommonSet.stcActualLine.nTipo == enTipoLav.FORO_TASCA))) && (myPiece.GeoPendLav(1, 0, ref strPX) == 0)))
                    strP0 = strPX;
            }

            QuotaOnDirZ(ref strP0);
            // Lines with code 2020 and a given side have their point mapped onto that side through
            // GetPntToSide.
            if (((nSide != 0) && (CommonSet.stcActualLine.nCode == 2020)))
            {
                myPiece.GetPntToSide(nSide, 1, strP0, ref strPX);
                strP0 = strPX;
            }
            else if (((nSide == 0) && (CommonSet.stcActualLine.nCode == 2020)))
            {
                // With no side given, GeoFaceInfoLav chooses the face; a face number of 100 or
                // less hides the marker and clears the point.
                myPiece.GeoFaceInfoLav(ref numV, ref mm);
                if (numV <= 100)
                {
                    bShowItem = false;
                    numV = 0;
                    strP0.PntReset();
                }
            }
            else if (((CommonSet.stcActualLine.nTipo == enTipoLav.SMUSSA_ARROTONDA))) 
            {
                bShowItem = false;
                strP0.PntReset();
            }

            // iZ becomes -1 when the origin view is off, nesting is shown, the type is
            // SMUSSA_ARROTONDA, fieldB or fieldC is positive, or mFieldO.nValMax is 0 or above 4.
            // For example, nValMax 3 with fieldO 4 and none of those conditions gives iZ 0.
            int iZ = CommonSet.stcActualLine.fieldO;
            if ((((((!CommonSet.mViewOrigineLav) || CommonSet.mViewNesting) || (CommonSet.stcActualLine.nTipo == enTipoLav.SMUSSA_ARROTONDA)) || (CommonSet.stcActualLine.fieldB > 0) || (CommonSet.stcActualLine.fieldC > 0) || (CommonSet.mFieldO.nValMax == 0)) || (CommonSet.mFieldO.nValMax > 4)))
                iZ = -1;
            else if ((iZ == 4))
                iZ = 0;

            locPanel.BeginUpdate();
            numSide = nSide;
            // When nSide is 0, numSide ends up with the 1000 offset, so face 2 becomes 1002. The
            // later test numSide == 1000 therefore catches the case where no face was resolved.
            if ((((nSide == 0) && (numV > 0))))
            {
                // A face taken from GeoFaceInfoLav is activated with no point, no origin marker
                // and item key -1.
                numSide = numV;
                strP0.PntReset();
                iZ = -1;
                locPanel.ActualFace = (short)(numSide + 1000);
                locPanel.ActiveWorkActual((short)(numSide + 1000), strP0.x, strP0.y, strP0.z, -1, iZ, ref stAddedInfo);
                numSide = (short)(numSide + 1000);
            }
            else if ((nSide == 0))
            {
                numSide = CommonSet.mFaceF0_View;
                // A face view of 0, a negative value or 100 falls back to face 0 with no origin
                // marker, which leaves numSide at 1000.
                if (((numSide <= 0) || (numSide == 100)))
                {
                    numSide = 0;
                    iZ = -1;
                }

                locPanel.ActualFace = (short)(numSide + 1000);
                locPanel.ActiveWorkActual((short)(numSide + 1000), strP0.x, strP0.y, strP0.z, (bShowItem ? CommonSet.stcActualLine.numKey : 0), iZ, ref stAddedInfo);
                numSide = (short)(numSide + 1000);
            }
            else
                locPanel.ActiveWorkActual(nSide, strP0.x, strP0.y, strP0.z, (bShowItem ? CommonSet.stcActualLine.numKey : 0), iZ, ref stAddedInfo);

            string stT = string.Empty;
            // Clears items held under key 2 for the face before this line's annotations are added;
            // FACE_SIDE0 is used when no side is given.
            if (((CommonSet.mViewQuoteWork || CommonSet.mViewNesting)))
                locPanel.RemoveWork2Key((nSide != 0 ? nSide : CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0), 2);

            // Nesting box path: when stDescr names a row with #ID:, that POSIZ row of the nesting
            // square gets its extra margins drawn as bands around the item. The method then
            // returns without drawing any quote text.
            if ((((CommonSet.mViewNesting && (CommonSet.stcActualLine.nCode == CommonSet.mCopSUBNEST)) && ((!string.IsNullOrEmpty(CommonSet.stcActualLine.stDescr)) && (CommonSet.mNest_ViewBox && CommonSet.m_CadNesting.Square.IsRowTip(0, -1, true))))))
            {
                // Only the text before the first ';' is used, and a ';' at index 0 leaves the
                // whole string. A missing #ID: prefix or an empty ID gives -1, and nothing is
                // drawn.
                iZ = CommonSet.stcActualLine.stDescr.IndexOf(';');
                stT = ((iZ > 0) ? CommonSet.stcActualLine.stDescr.Substring(0, iZ) : CommonSet.stcActualLine.stDescr);
                iZ = (((stT.StartsWith(@"#ID:")) && (stT.Length > @"#ID:".Length)) ? CadType.CastToInt(stT.Substring(@"#ID:".Length), -1) : -1);
                if ((iZ >= 0))
                {
                    if (((CommonSet.m_CadNesting.Square.GetRow(iZ, ref nItemRow) && nItemRow.rowTipo == ClsSquare.ClassSquare.TYPE_ROW_NEST.POSIZ)))
                    {
                        stT = nItemRow.stCustC;
                        // Each AddQuote value becomes a margin. L and B count only when negative,
                        // by their size, while R and T count only by how far they pass the row's L
                        // or H. For example, with L 500, AddQuote(R)=520 gives qbR 20, and
                        // AddQuote(L)=-15 gives qbL 15.
                        CadStr.SbufToOneField(stT, @"AddQuote(L)", "=", ref strOnePar.numValue);
                        nItemRow.qbL = (strOnePar.numValue >= 0.0 ? 0 : Math.Abs(strOnePar.numValue));
                        CadStr.SbufToOneField(stT, @"AddQuote(B)", "=", ref strOnePar.numValue);
                        nItemRow.qbB = (strOnePar.numValue >= 0.0 ? 0 : Math.Abs(strOnePar.numValue));
                        CadStr.SbufToOneField(stT, @"AddQuote(R)", "=", ref strOnePar.numValue);
                        nItemRow.qbR = (strOnePar.numValue <= nItemRow.L ? 0 : Math.Abs(strOnePar.numValue - nItemRow.L));
                        CadStr.SbufToOneField(stT, @"AddQuote(T)", "=", ref strOnePar.numValue);
                        nItemRow.qbT = (strOnePar.numValue <= nItemRow.H ? 0 : Math.Abs(strOnePar.numValue - nItemRow.H));
                        // strPY.x briefly holds the sum of the four margins; bands are drawn only
                        // when this sum exceeds ten times the quote epsilon.
                        strPY.x = (((nItemRow.qbL + nItemRow.qbR) + nItemRow.qbB) + nItemRow.qbT);
                        if ((strPY.x > (CommonSet.EpsilonQuota(mUnit) * 10)))
                        {
                            // Parameters of the addressed line are read: 8192 and 8193 go into
                            // strPY and 8020 and 8021 into strPXY, which r_ then uses as its size
                            // and lower corner. The values under 8044 and 8103 set the rotate and
                            // mirror flags.
                            stcAddrLav.Initialize();
                            strOnePar.nID = 8192;
                            myPiece.GetParLav(stcAddrLav, ref strOnePar);
                            strPY.x = strOnePar.numValue;
                            strOnePar.nID = 8193;
                            myPiece.GetParLav(stcAddrLav, ref strOnePar);
                            strPY.y = strOnePar.numValue;
                            strOnePar.nID = 8020;
                            myPiece.GetParLav(stcAddrLav, ref strOnePar);
                            strPXY.x = strOnePar.numValue;
                            strOnePar.nID = 8021;
                            myPiece.GetParLav(stcAddrLav, ref strOnePar);
                            strPXY.y = strOnePar.numValue;
                            strOnePar.nID = 8044;
                            myPiece.GetParLav(stcAddrLav, ref strOnePar);
                            bNest_RotateItem = (CommonSet.IntValue(strOnePar.numValue) > 0);
                            strOnePar.nID = 8103;
                            myPiece.GetParLav(stcAddrLav, ref strOnePar);
                            bNest_MirrorItem = (CommonSet.IntValue(strOnePar.numValue) > 0);
                            // Rotation swaps width and height. Exactly one of rotate or mirror
                            // moves the corner left by the width, while both together leave it in
                            // place.
                            if (bNest_RotateItem)
                                CommonSet.Swap(ref strPY.x, ref strPY.y);
                            if (((bNest_RotateItem || bNest_MirrorItem) && (!(bNest_RotateItem && bNest_MirrorItem))))
                                strPXY.x -= strPY.x;
                            CAD_RECT2D r_ = new CAD_RECT2D(strPXY.x, strPXY.y, (strPXY.x + strPY.x), (strPXY.y + strPY.y));
                            // Each orientation assigns the four margins to different rectangle
                            // edges. Unrotated and unmirrored, a corner (100,50), size (400,300),
                            // qbL 10, qbR 20 and qbT 5 give r_ (100,50)-(500,350) and r2transf
                            // (90,50)-(520,355).
                            if (((!(bNest_RotateItem) && !(bNest_MirrorItem))))
                            {
                                strPXY.x -= nItemRow.qbL;
                                strPXY.y -= nItemRow.qbB;
                                strPY.x = (strPY.x + (nItemRow.qbL + nItemRow.qbR));
                                strPY.y = (strPY.y + (nItemRow.qbB + nItemRow.qbT));
                            }
                            else if (((bNest_RotateItem && !(bNest_MirrorItem))))
                            {
                                strPXY.x -= nItemRow.qbT;
                                strPXY.y -= nItemRow.qbL;
                                strPY.x = (strPY.x + (nItemRow.qbT + nItemRow.qbB));
                                strPY.y = (strPY.y + (nItemRow.qbL + nItemRow.qbR));
                            }
                            else if (((!(bNest_RotateItem) && bNest_MirrorItem)))
                            {
                                strPXY.x -= nItemRow.qbR;
                                strPXY.y -= nItemRow.qbB;
                                strPY.x = (strPY.x + (nItemRow.qbL + nItemRow.qbR));
                                strPY.y = (strPY.y + (nItemRow.qbB + nItemRow.qbT));
                            }
                            else
                            {
                                strPXY.x -= nItemRow.qbB;
                                strPXY.y -= nItemRow.qbL;
                                strPY.x = (strPY.x + (nItemRow.qbT + nItemRow.qbB));
                                strPY.y = (strPY.y + (nItemRow.qbL + nItemRow.qbR));
                            }

                            CAD_RECT2D r2transf = new CAD_RECT2D(strPXY.x, strPXY.y, (strPXY.x + strPY.x), (strPXY.y + strPY.y));
                            // The bands use colour 15 together with a variant of it made by
                            // CambiaColore with factor 0.5.
                            Color cExtra = CommonSet.CambiaColore(CommonSet.mColors[15].num_value, 0.5);
                            // Four bands lie between r_ and r2transf: left, right, bottom and top.
                            // Each band is added only when its width (left, right) or height
                            // (bottom, top) exceeds the quote epsilon, so in the example above the
                            // bottom band of height 0 is skipped.
                            CAD_RECT2D rq_ = new CAD_RECT2D(r2transf.LX, r2transf.LY, r_.LX, r2transf.UY);
                            if ((rq_.DIMX > CommonSet.EpsilonQuota(mUnit)))
                                locPanel.AddWorkRect(numSide, numSide, rq_.LC, rq_.UC, 0d, 0, 2, 0, CommonSet.mColors[15].num_value, cExtra, false, enWorkState.Normal);

                            rq_.RectSet(r_.UX, r2transf.LY, r2transf.UX, r2transf.UY);
                            if ((rq_.DIMX > CommonSet.EpsilonQuota(mUnit)))
                                locPanel.AddWorkRect(numSide, numSide, rq_.LC, rq_.UC, 0d, 0, 2, 0, CommonSet.mColors[15].num_value, cExtra, false, enWorkState.Normal);

                            rq_.RectSet(r2transf.LX, r2transf.LY, r2transf.UX, r_.LY);
                            if ((rq_.DIMY > CommonSet.EpsilonQuota(mUnit)))
                                locPanel.AddWorkRect(numSide, numSide, rq_.LC, rq_.UC, 0d, 0, 2, 0, CommonSet.mColors[15].num_value, cExtra, false, enWorkState.Normal);

                            rq_.RectSet(r2transf.LX, r_.UY, r2transf.UX, r2transf.UY);
                            if ((rq_.DIMY > CommonSet.EpsilonQuota(mUnit)))
                                locPanel.AddWorkRect(numSide, numSide, rq_.LC, rq_.UC, 0d, 0, 2, 0, CommonSet.mColors[15].num_value, cExtra, false, enWorkState.Normal);
                        }
                    }
                }
                locPanel.EndUpdate();
                return;
            }

            // Quote text is drawn only when quotes are on, nesting is off, the Rf state allows it
            // and a face was resolved. The line must also have no positive fieldB or fieldC and
            // must not be one of the two excluded types; otherwise the update closes here.
            if (((!CommonSet.mViewQuoteWork || CommonSet.mViewNesting || (((CommonSet.mViewRf && !CommonSet.mCadPiece.IsActiveRf) || ((numSide == 1000) || (CommonSet.stcActualLine.fieldB > 0) || (CommonSet.stcActualLine.fieldC > 0) || (CommonSet.stcActualLine.nTipo == enTipoLav.SMUSSA_ARROTONDA) || (CommonSet.stcActualLine.nTipo == enTipoLav.MULTIFORO_LAT_VASCA)))))))
            {
                locPanel.EndUpdate();
                return;
            }

            // Faces above 6 that myPiece reports as curved or surface get no quote text.
            if (((((nSide > 6) || ((nSide == 0) && ((numSide - 1000) > 6))))))
            {
                iZ = ((nSide == 0) ? (numSide - 1000) : nSide);
                if (((myPiece.IsCurvedSide((short)iZ) || myPiece.IsSurfaceSide((short)iZ))))
                {
                    locPanel.EndUpdate();
                    return;
                }
            }

            if ((CommonSet.stcActualLine.nTipo == enTipoLav.MULTIFORO_LAT_VASCA))
            {
                myPiece.GeoPendLav(0, 0, ref strP0);
                QuotaOnDirZ(ref strP0);
            }

            // First annotation: the working point strP0, labelled with SPS text 37684 and its
            // formatted coordinates.
            stT = (SPS(37684) + CommonSet.FormattaQuota(strP0) + "");
            locPanel.AddWorkText(numSide, numSide, strP0, stT, 0, 2, 0, CommonSet.mColors[15].num_value, false, false);

            short iR = 0, iQ = 0, iP = 0, iO = 0;
            double dE = 0d, dD = 0d, dC = 0d, dB = 0d, dA = 0d, dz = 0d, dy = 0d, rC = 0d;
            bool bZQ = false;
            // For FORO_TASCA lines, conic data gives iR and arc data gives iQ and iP. When iR is
            // above zero or numExp is 0, the arc centre goes into strPXY.
            if ((CommonSet.stcActualLine.nTipo == enTipoLav.FORO_TASCA))
            {
                myPiece.GeoConicaInfoLav(ref iR, ref dE, ref dD, ref dC, ref dB, ref dA, ref dz, ref dy);
                myPiece.GeoArcInfoLav(0, 0, ref iQ, ref iP, ref iO, ref rC);
                if (((iR > 0) || ((CommonSet.stcActualLine.numExp == 0))))
                {
                    myPiece.GeoArcCenterLav(0, 0, ref strPXY);
                    QuotaOnDirZ(ref strPXY);
                }
            }

            // These codes always get the centre line, and bZQ also suppresses the start label.
            // Unless the line is also FORO_TASCA, iP stays 0, so the centre label shows x and y
            // with SPS(5310) in place of z.
            if ((((CommonSet.stcActualLine.nCode == 2216) || (CommonSet.stcActualLine.nCode == 2217) || (CommonSet.stcActualLine.nCode == 2225) || (CommonSet.stcActualLine.nCode == 2148) || (CommonSet.stcActualLine.nCode == 2149))))
            {
                bZQ = true;
                myPiece.GeoArcCenterLav(0, 0, ref strPXY);
                QuotaOnDirZ(ref strPXY);
            }

            // The start point is labelled only when it differs from strP0 by more than the quote
            // epsilon, no bZQ code applies, iQ is 0 and the type is one of those listed.
            myPiece.GeoPiniLav(0, 0, ref strPY);
            QuotaOnDirZ(ref strPY);
            if (((!bZQ && (!(CadPnt.PntEQPnt(strP0, strPY, CommonSet.EpsilonQuota(mUnit)))))))
            {
                if ((((((CommonSet.stcActualLine.nTipo == enTipoLav.FORO_TASCA) || (CommonSet.stcActualLine.nTipo == enTipoLav.ROTAZIONE_SUBPROG)) || (CommonSet.stcActualLine.nTipo == enTipoLav.MULTIFORO_LAT_VASCA))) && (iQ == 0)))
                {
                    stT = (SPS(37692) + CommonSet.FormattaQuota(strPY) + "");
                    locPanel.AddWorkText(numSide, numSide, strPY, stT, 0, 2, 0, CommonSet.mColors[15].num_value, false, false);
                }
            }

            // Draws a line from the start point to the centre and labels the centre. iP picks the
            // hidden coordinate, replaced by SPS(5310): 2 hides x, 1 hides y and 0 hides z.
            if (((((CommonSet.stcActualLine.nTipo == enTipoLav.FORO_TASCA) && ((iR > 0) || ((CommonSet.stcActualLine.numExp == 0))))) || bZQ))
            {
                locPanel.AddWorkLinear(numSide, numSide, strPY, strPXY, 0d, 0, 2, 0, CommonSet.mColors[15].num_value, 1d);
                stT = (SPS(37702) + (iP != 2 ? CommonSet.FormattaQuota(strPXY.x) : SPS(5310)) + " " + (iP != 1 ? CommonSet.FormattaQuota(strPXY.y) : SPS(5310)) + " " + (iP != 0 ? CommonSet.FormattaQuota(strPXY.z) : SPS(5310)) + "");
                locPanel.AddWorkText(numSide, numSide, strPXY, stT, 0, 2, 0, CommonSet.mColors[15].num_value, false, false);
            }

            locPanel.EndUpdate();
        }


        /// <summary>
        /// Overload for callers that do not need the extra info text, which is discarded.
        /// </summary>
        internal void CursorAtActualLav(short nSide)
        {
            string stT = string.Empty;
            CursorAtActualLav(nSide, ref stT);
        }

        /// <summary>
        /// Returns false when mFieldE.nValMax is 0, or when the stored model still matches the
        /// current side and GetRelCompute value; otherwise it returns true. In DRAW_GEOSINGLE, and
        /// in GEO or SEQ views with IsFaceNoSIDE, it returns true without touching the model.
        /// </summary>
        internal bool UpdateSideModel()
        {
            if (CommonSet.mFieldE.nValMax == 0)
                return false;

            if (AttivaVista == MODE_DRAW.DRAW_GEOSINGLE)
                return true;

            if (AttivaVista == MODE_DRAW.DRAW_GEO || AttivaVista == MODE_DRAW.DRAW_SEQ)
                if (CommonSet.IsFaceNoSIDE)
                    return true;

            myPiece.GetPieceWrap(ref pieceStructWRAP);
            // GetRelCompute is queried with 0 when the wrap is on side 0, while modelSide always
            // stores the wrap's nSide.
            short nSide =( pieceStructWRAP.bSide0 ? (short)0 : pieceStructWRAP.nSide);
            // A rebuild is skipped only when profiles exist, the side matches and the compute
            // value is unchanged, so a model with zero profiles is always rebuilt.
            if (CommonSet.mModelPrg[mActualModel].modelProfiles > 0 && CommonSet.mModelPrg[mActualModel].modelSide == pieceStructWRAP.nSide)
                if (myPiece.GetRelCompute(nSide) == CommonSet.mModelPrg[mActualModel].modelCompute)
                    return false;

            // The model entry is reset first. ExportDims then writes the profiles to a new
            // temporary file and returns their count in modelProfiles.
            CommonSet.mModelPrg[mActualModel].Initialize(true);
            CommonSet.mModelPrg[mActualModel].bInSide0 = pieceStructWRAP.bSide0;
            CommonSet.mModelPrg[mActualModel].modelSide = (short)pieceStructWRAP.nSide;
            short nR = 0;
            bool bMir = false;
            CommonSet.mModelPrg[mActualModel].modelFile = CommonSet.GetTempFile(SPS(37710), "", "");
            myPiece.ExportDims(CommonSet.mModelPrg[mActualModel].modelFile, ref nR, ref bMir, ref CommonSet.mModelPrg[mActualModel].modelProfiles);
            // With no profiles, the temporary file is deleted and modelFile is left empty.
            if (CommonSet.mModelPrg[mActualModel].modelProfiles == 0)
            {
                RalneVo.CadLibrary.v2.CadUtily.EliminaFile(CommonSet.mModelPrg[mActualModel].modelFile);
                CommonSet.mModelPrg[mActualModel].modelFile = string.Empty;
            }

            // The compute value is stored last, so the next call can compare against it.
            CommonSet.mModelPrg[mActualModel].modelCompute = myPiece.GetRelCompute(nSide);
            return true;
        }

        /// <summary>
        /// Reads the INI file written by UpdateSideModel and draws its profiles in ascending
        /// StepIndex order. In each step pass, profile sections Elem0, Elem1 and so on are walked
        /// twice: first those whose first line has TipoLine 0, then those with a non-zero TipoLine.
        /// Lines Line0, Line1 and so on are read until an empty value; label 0 starts a chain, 2 is
        /// an arc and other labels draw straight segments.
        /// </summary>
        internal void DrawSideModel()
        {
            short nGh = 0;
            short nGp = 0;
            short nGv = 0;
            short nCm = 0;
            string stK = string.Empty;
            strP0.PntReset();

            bool bStar = true;
            bool bHead = true;
            short nCp = 0;
            double dA = 0d;
            double dm = 0d;
            int iL = 0;
            int iM = 0;
            CAD_PNT2D[] pBuf = new CAD_PNT2D[2] { new CAD_PNT2D(), new CAD_PNT2D() };
            CAD_ARC3D cpArc = default(CAD_ARC3D);
            strP0.PntReset();
            drawArgs.Reset();
            locPanel.BeginUpdate();

            // dlrc is the target angle per polyline step for arcs given no point count, in
            // whatever unit GeoAngleArc returns.
            double dlrc = 10.0f;

            bool bSeq = true;

            RalneVo.CadLibrary.v2.CadIniFile locFile = new RalneVo.CadLibrary.v2.CadIniFile(CommonSet.mModelPrg[mActualModel].modelFile);

            // progSetups is read from the Setups key of the Comandi section before any drawing.
            CommonSet.mModelPrg[mActualModel].progSetups = locFile.IniReadValueString("Comandi", "Setups", ""); 

            // nStepCurr is the step drawn in this pass, and nStepMax gathers the smallest
            // StepIndex above it. For example, profiles with steps 0, 2 and 1 give passes 0, 1 and
            // 2, and the loop stops when a pass finds no larger step.
            short nStepCurr = 0;
            short nStepMax = -1;
            short nStepItem = 0;
            while (true)
            {
                int iP = 0;
                int iV = 0;
                byte bS = 0;
                // iI counts every read, empty ones included, and goes to PanelAddItem as the item
                // index; it restarts at 1 in each step pass.
                int iI = 1;
                for (; ; iI++)
                {
                    stK = locFile.IniReadValueString("Elem" + iP.ToString(), "Line" + iV.ToString(), "");
                    // An empty value ends a profile. After the last profile, the walk restarts at
                    // profile 0 as the second phase, and the end of that phase leaves the loop;
                    // with zero profiles, both phases end at once.
                    if (string.IsNullOrEmpty(stK))
                    {
                        iP++;
                        if (iP >= CommonSet.mModelPrg[mActualModel].modelProfiles)
                        {
                            if (bS > 0)
                                break;

                            bS = (byte)(bS + 1);
                            iP = 0;
                        }

                        iV = 0;
                        bStar = true;
                        nCp = 0;
                        continue;
                    }

                    if ((iV == 0))
                    {
                        if ((bSeq))
                        {
                            CadStr.SbufToOneField(stK, "StepIndex", "=", ref nStepItem);
                            if ((nStepItem != nStepCurr))
                            {
                                if (((nStepItem > nStepCurr) && (nStepMax < 0)))
                                    nStepMax = nStepItem;
                                else if (((nStepItem > nStepCurr) && (nStepItem < nStepMax)))
                                    nStepMax = nStepItem;

                                // A profile of another step is skipped whole, after its StepIndex
                                // has been counted for choosing the next pass.
                                iP++;
                                iV = 0;
                                bStar = true;
                                nCp = 0;
                                continue;
                            }
                        }

                        CadStr.SbufToOneField(stK, "TipoLine", "=", ref nGp);
                        // Phase 0 keeps only TipoLine 0 profiles and phase 1 only non-zero ones,
                        // so within each step the TipoLine 0 profiles are added first.
                        if ((((bS == 0) && (nGp > 0)) || ((bS > 0) && (nGp == 0))))
                        {
                            iP++;
                            iV = 0;
                            bStar = true;
                            nCp = 0;
                            continue;
                        }
                    }

                    CadStr.SbufToOneField(stK, "@Label", "=", ref nGv);
                    iV++;
                    // The first line drawn with a non-zero TipoLine adds the face outline, only
                    // once per call, as a rectangle from (0,0) to the width and height given by
                    // GetDimsSide.
                    if (bHead && nGp > 0)
                    {
                        myPiece.GetDimsSide(CommonSet.mModelPrg[mActualModel].modelSide, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);
                        locPanel.PanelAddItem(new CAD_PNT2D(0d, 0d), new CAD_PNT2D(0d, mFaceDim[1]), true, false, 0);
                        locPanel.PanelAddItem(new CAD_PNT2D(0d, mFaceDim[1]), new CAD_PNT2D(mFaceDim[0], mFaceDim[1]), false, false, 0);
                        locPanel.PanelAddItem(new CAD_PNT2D(mFaceDim[0], mFaceDim[1]), new CAD_PNT2D(mFaceDim[0], 0d), false, false, 0);
                        locPanel.PanelAddItem(new CAD_PNT2D(mFaceDim[0], 0d), new CAD_PNT2D(0d, 0d), false, false, 0);
                        bHead = false;
                    }

                    CadStr.SbufToPnt3d(stK, "XYZPnt", "=", ref strPX);
                    // Label 0 starts a chain with a zero-length start item at the point and saves
                    // the current TipoLine in nCp.
                    if ((nGv == 0))
                    {
                        nCp = nGp;
                        bStar = false;
                        locPanel.PanelAddItem(new CAD_PNT2D(strPX.x, strPX.y), new CAD_PNT2D(strPX.x, strPX.y), true, (nCp > 0), iI);
                    }
                    else
                    {
                        // If the previous line's label was not 0, 1 or 2, this line restarts the
                        // chain at its own point with a zero-length start item. Otherwise a
                        // running chain keeps the TipoLine saved in nCp.
                        if (((nCm != 0) && (nCm != 1) && (nCm != 2)))
                        {
                            nGv = 0;
                            strP0 = strPX;
                            bStar = true;
                        }
                        else if (!bStar)
                        {
                            nGp = nCp;
                        }

                        iL = 1;
                        if ((nGv == 2))
                        {
                            // PtsNum sets the number of arc steps, clamped to 0..99. A value of 1
                            // draws a straight chord, and 0 asks for an automatic count.
                            CadStr.SbufToOneField(stK, "PtsNum", "=", ref iL);
                            if (iL < 0)
                                iL = 0;
                            else if (iL > 99)
                                iL = 99;

                            if ((iL != 1))
                            {
                                CadStr.SbufToPnt3d(stK, "XYZC0", "=", ref strPZ);
                                // A non-zero z in XYZC0 sets the direction flag nGh, while its x
                                // and y act as the centre that points are rotated about.
                                nGh = (short)((CommonSet.IntValue(strPZ.z) == 0 ? 0 : 1));
                                cpArc.ArcSet(strP0.x, strP0.y, 0d, strPX.x, strPX.y, 0d, strPZ.x, strPZ.y, nGh);
                                dm = 0d;
                                CadGeo.GeoAngleArc(CAD_ANGLE.MAIN, cpArc, ref dm);
                                if ((iL > 1))
                                    dm = (Math.Abs((dm / (double)iL)));
                                else
                                {
                                    // The automatic count is the arc angle divided by dlrc,
                                    // truncated, plus one if the remainder is above 0.5; so 95
                                    // gives 10 steps of 9.5, and 90.3 gives 9 steps. With
                                    // IsActiveGeoCurve the count is negated, and the arc goes to
                                    // PanelAddItem as one arc item; otherwise a count of 1 or less
                                    // draws a chord.
                                    iL = (int)((dm / dlrc));
                                    if (((Math.Abs((dm - (dlrc * (double)iL))) > 0.5)))
                                        iL++;

                                    if ((iL <= 1))
                                        iL = 1;
                                    else
                                        dm = (Math.Abs((dm / (double)iL)));

                                    if (CommonSet.IsActiveGeoCurve(false))
                                        iL = -iL;
                                }
                            }
                        }

                        if ((nGv != 2 || iL == 1))
                        {
                            locPanel.PanelAddItem(new CAD_PNT2D(strP0.x, strP0.y), new CAD_PNT2D(strPX.x, strPX.y), bStar, (nGp > 0), iI);
                        }
                        else if ((iL <= 0))
                        {
                            locPanel.PanelAddItem(new CAD_PNT2D(strP0.x, strP0.y), new CAD_PNT2D(strPX.x, strPX.y), new CAD_PNT2D(strPZ.x, strPZ.y), nGh, bStar, nGp > 0, (Math.Abs(iL)), iI);
                        }
                        else
                        {
                            // Polyline path: nGh 0 reverses the rotation sign, and each point is
                            // the previous one rotated about the centre by dm. The last point is
                            // set to the stored end, so rounding leaves no gap.
                            if (nGh == 0)
                                dm = -dm;

                            iM = ((int)(iL));
                            pBuf[0].PntSet(strP0.x, strP0.y);
                            for (iL = 1; iL <= iM; iL++)
                            {
                                if ((iL == iM))
                                {
                                    pBuf[1].PntSet(strPX.x, strPX.y);
                                }
                                else
                                {
                                    CadPnt.PntRotate(CAD_ANGLE.MAIN, pBuf[0], new CAD_PNT2D(strPZ.x, strPZ.y), (short)1, dm, ref pBuf[1], ref dA);
                                }

                                // Only the first piece of the arc carries the chain's start flag.
                                locPanel.PanelAddItem(pBuf[0], pBuf[1], (iL == 1 ? bStar : false), (nGp > 0), iI);
                                pBuf[0] = pBuf[1];
                            }
                        }

                        // After a chain's first drawn item, its TipoLine is kept in nCp, and later
                        // lines are no longer treated as starts.
                        if ((bStar))
                        {
                            nCp = nGp;
                            bStar = false;
                        }
                    }

                    // The end point and label carry over as the start point and previous label of
                    // the next line, across profile boundaries as well.
                    strP0 = strPX;
                    nCm = nGv;
                }

                // bSeq is always true here, so the step loop ends once a pass leaves nStepMax at
                // -1.
                if (!bSeq || nStepMax < 0)
                    break;

                nStepCurr = nStepMax;
                nStepMax = -1;
            }

            locPanel.EndUpdate();
            locFile = null;
        }
    }
}
