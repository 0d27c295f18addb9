/*
 * Partial of the ctrlDraw control with three jobs: turning a profile table into work entries,
 * turning mouse positions into face or piece points, and snapping the cursor. DrawProfileExp reads
 * the table from myPiece.GeoConicaLav and walks its rows as consecutive segments. Each segment is
 * added through AddWorkLinear or AddWorkArc, while the shared drawArgs carries construct type,
 * arrow and point-marker settings into those calls. The point lookups go through
 * locPanel.RelativeFacePoint and leave their result in the shared structMatch. MousePosToGrid
 * tries snap sources in a fixed order, calls MousePosToSide for corner snaps, reads its settings
 * from CommonSet, and returns the name of the snap kind it applied.
 */
using System;
using System.Windows.Forms;
using TSD = RalneVo.DxfLibrary.v2;
using RalneVo.CadViewTecno.v2;
using TXP = RalneVo.CadPanelDraw.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo {
    public partial class ctrlDraw : System.Windows.Forms.UserControl {

        /// <summary>
        /// Returns 0 (no error) when GeoConicaLav gives no table or one with fewer than 3 columns.
        /// Otherwise it returns DrawLevelError of the last AddWork result, and the loop stops at
        /// the first non-zero one.
        /// </summary>
        private TXP.enError DrawProfileExp(bool bIsConica, short nSideParent, short nSideGeo, short bCrf,
                                            short nMode, int numLineExp, double qFi) {
            CadGeos.v2.CAD_PNT3D centro = new CAD_PNT3D();
            int i;
            double dTmp2 = 0d;

            // The arc centre is only needed for conical profiles, where the angle swept around it
            // decides when to force a new element.
            if (bIsConica) {
                myPiece.GeoArcCenterLav(bCrf, nMode, ref centro);
            }
            // curlin is the line number passed with each added work. It starts at numLineExp, is
            // raised to 1 when zero or negative, and goes up by one per row.
            int curlin = numLineExp;
            if (curlin <= 0)
                curlin = 1;
            object objTmp = myPiece.GeoConicaLav(bCrf);
            if (objTmp == null) {
                return 0;
            }

            object[,] gCons = (object[,])objTmp;
            // Three columns are the minimum for an X, Y, Z triple, so narrower tables draw
            // nothing.
            if (gCons.GetLength(1) < 3) {
                gCons = null;
                objTmp = null;
                return 0;
            }

            // All column indices are offset by lb1, so tables with a non-zero lower bound are read
            // correctly.
            int lb1 = gCons.GetLowerBound(1);

            // With exactly 3 columns the table is plain X, Y, Z. Any wider table holds X, Y, Z in
            // columns 3 to 5, and arcs are possible only from 9 columns up, because arc rows read
            // their centre from columns 6 to 8.
            bool bIsCot = gCons.GetLength(1) != 3;
            bool bIsGra = bIsCot && gCons.GetLength(1) >= 9 ? true : false;
            int addIndice = bIsCot == false ? 0 : 3;

            int indX = addIndice;
            int indY = indX + 1;
            int indZ = indX + 2;

            // A row span of at most 1 means a single segment. Rows 0..1 give 1 > 1, false, so this
            // is a single line; rows 0..2 give a multi-segment profile.
            bool isSingleLine = (gCons.GetUpperBound(0) - gCons.GetLowerBound(0) > 1) == false;
            // For multi-segment profiles the NOARC constructs are switched to their arc-capable
            // forms. A start view point becomes an end view point and any other becomes none.
            // NumEle is set to 2 for conical profiles and 1 otherwise.
            if (!isSingleLine) {
                if (drawArgs.Costrutto3D == TXP.enViewCostructor3D.HP_LINE_NOARC)
                    drawArgs.Costrutto3D = TXP.enViewCostructor3D.HP_LINE;
                else if (drawArgs.Costrutto3D == TXP.enViewCostructor3D.H_FENCE_NOARC)
                    drawArgs.Costrutto3D = TXP.enViewCostructor3D.H_FENCE;
                drawArgs.ViewPoint = drawArgs.ViewPoint == TXP.enViewPoint.VIEW_START ? TXP.enViewPoint.VIEW_END : TXP.enViewPoint.VIEW_NONE;
                drawArgs.NumEle = bIsConica ? 2 : 1;
            }

            int j = 0;
            double dTmpR = 0d;
            double dTmp = 0d;
            double dTmp1 = 0d;

            bool bArco = true;
            bool bEmpty = false;
            int numFirst = 0;
            int numColl = 1;
            TXP.enError z = 0;

            // Each pass draws the segment from strP0, the last kept point, to row i, so the loop
            // starts one row above the lower bound.
            for (i = 1 + gCons.GetLowerBound(0); i <= gCons.GetUpperBound(0); i++) {
                // j is 0 only on the first pass. Setting it to the upper bound lets later passes
                // recognise the last row by i == j.
                if (j == 0) {
                    strP0.PntSet((double)gCons[i - 1, lb1 + indX], (double)gCons[i - 1, lb1 + indY], (double)gCons[i - 1, lb1 + indZ]);
                    QuotaOnDirZ(ref strP0);
                    j = gCons.GetUpperBound(0);
                    if (!isSingleLine) {
                        // numColl is the smallest row index where a length-based arrow may appear.
                        // For example, upper bound 5 gives 2, and upper bound 3 gives 1 raised to
                        // 2. Upper bound 2 stays 1. In single-line mode it stays 1.
                        numColl = j / 2;
                        if (numColl == 1 && j > 2) {
                            numColl = 2;
                        }
                    }
                }
                strPY.PntSet((double)gCons[i, lb1 + indX], (double)gCons[i, lb1 + indY], (double)gCons[i, lb1 + indZ]);
                QuotaOnDirZ(ref strPY);

                if (bIsConica) {
                    // CALCOLO SE RADIALE 
                    CadGeo.GeoAngleThreePnt(CAD_ANGLE.ANGLE_OMEGA, new CAD_PNT2D(centro.x, centro.y),
                                            new CAD_PNT2D(strP0.x, strP0.y), new CAD_PNT2D(strPY.x, strPY.y), ref dTmp2);
                    dTmp1 += Math.Abs(dTmp2);
                }
				if (isSingleLine == false) {
					// On the last row NumEle changes sign and the construct becomes H_FENCE_NOARC.
					if (i == j) {
						drawArgs.NumEle =-drawArgs.NumEle;
						drawArgs.Costrutto3D = TXP.enViewCostructor3D.H_FENCE_NOARC;
					} else if (bArco == false) {
						if (bIsConica && dTmp1 >= qLAngItems) {
							drawArgs.Costrutto3D = TXP.enViewCostructor3D.COSTRUTTO3D_ELEMENTFORCE;
							dTmp1 = 0d;
						} else {
							drawArgs.Costrutto3D = TXP.enViewCostructor3D.H_FENCE;
						}
					}
					// ViewArrow is cleared on every pass and set again only when the checks below
					// pass.
					drawArgs.ViewArrow = false;
					// Each of the three conditions blocks arrows only while its build mask lacks
					// bit 2.
					if (bPrGeo == false || (CommonSet.mDrawGeoBuild & 2) != 0) {
						if (bPrEmpty == false || (CommonSet.mDrawEmptyBuild & 2) != 0) {
							if (stcLav.fieldB <= 0 || (CommonSet.mDrawFieldbBuild & 2) != 0) {
								if (numColl > 0) {
									// dTmp is the running ZX-plane length of the whole profile.
									// Because && binds tighter than ||, the last row always gets
									// an arrow. Any other row gets one only when the length
									// exceeds the converted minimum arrow length and i has reached
									// numColl.
									dTmp += CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_ZX, strP0, strPY);
									if (i == j || dTmp > CommonSet.ConvertiQuota(CommonSet.mArrowLmin.num_value, 0) && i >= numColl) {
										drawArgs.ViewArrow = true;
									}
								}
							}
						}
					}
				}
                // A row is linear unless the table is wide enough for arcs and its flag column is
                // non-zero.
                if (!bIsCot || !bIsGra || (int)gCons[i, lb1] == 0) {
                    dTmpR += CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_ZX, strP0, strPY);
                    bEmpty = dTmpR < mEpsilon;
                    if (bDraw_addWorks) {
                        if (bEmpty) {
                            numFirst++;
                        } else {
                            z = AddWorkLinear(nSideParent, nSideGeo, strP0, strPY, qLLTool, qFi, stcLav.numKey, bCrf == 0 ? 0 : 5, curlin, nColorLav, bColorSpec);
                            if (drawArgs.ViewArrow) {
                                numColl = 0;
                            }
                        }
                    }
                } else {
                    bEmpty = false;
                    // The arc centre comes from columns 6 to 8, but its Z is replaced by the
                    // segment start's Z.
                    strPXY.PntSet((double)gCons[i, lb1 + 6], (double)gCons[i, lb1 + 7], (double)gCons[i, lb1 + 8]);
                    strPXY.z = strP0.z;
                    short b = (short)(int)gCons[i, lb1 + 2];
                    // A flag value of 1 gives e = 0, passed as false; any other non-zero flag
                    // gives true.
                    short e = (int)gCons[i, lb1 + 0] == 1 ? (short)0 : (short)1;
                    if (bDraw_addWorks) {
						z = AddWorkArc(nSideParent, nSideGeo, strP0, strPY, strPXY, b, e == 0 ? false : true, 0, qLLTool, qFi, stcLav.numKey, 
											bCrf == 0 ? 0 : 5, curlin, nColorLav, bColorSpec);
						if (drawArgs.ViewArrow) {
                            numColl = 0;
                        }
                    }
                }
                // The line number advances even for skipped empty segments.
                curlin++;

                TXP.enViewPoint viewPnt = TXP.enViewPoint.VIEW_NONE;
                if (bPrGeo == false || (CommonSet.mDrawGeoBuild & 1) != 0) {
                    if (bPrEmpty == false || (CommonSet.mDrawEmptyBuild & 1) != 0) {
                        if (stcLav.fieldB <= 0 || (CommonSet.mDrawFieldbBuild & 1) != 0) {
                            // Points are marked only on row j - 1, the last row but one, under bit
                            // 1 of the build masks. In single-line mode i only takes the value j,
                            // so no point is ever marked.
                            viewPnt = i != j - 1 ? TXP.enViewPoint.VIEW_NONE : TXP.enViewPoint.VIEW_ALL_NO_RESET;
                        }
                    }
                }
                drawArgs.ViewPoint = viewPnt;
                // Nesting view on a sub-nest copy suppresses point markers whatever was chosen
                // above.
                if (CommonSet.mViewNesting && isCopSUBNEST) {
                    drawArgs.ViewPoint = TXP.enViewPoint.VIEW_NONE;
                }

                // The start moves forward only past a non-empty segment, so short runs are summed
                // in dTmpR until they reach mEpsilon.
                if (bEmpty == false) {
                    dTmpR = 0;
                    strP0 = strPY;
                }
                bArco = false;

                if (z != 0)
                    break;
            }
            gCons = null;
            objTmp = null;

            return DrawLevelError(z);
        }

        /// <summary>
        /// PointToFaceMatch reinitialises structMatch. Saving and restoring it here keeps the
        /// caller's match state unchanged, and the result is the same coordinate mask.
        /// </summary>
        private int PointToFace(short nSide, int posX, int posY, ref CAD_PNT3D pOut) {
            SET_MATCH matchSave;
            matchSave = new SET_MATCH();
            matchSave.Initialize(structMatch);
            int r = PointToFaceMatch(nSide, posX, posY, false, false, false, ref pOut);
            structMatch.Initialize(matchSave);
            return r;
        }

        private int PointToPieceMatch(int posX, int posY, bool matchWork, bool viewFinder, ref CAD_PNT3D pOut) {
            // Side -3 asks for a match on works and -1 a plain piece lookup. In both cases the
            // search is not limited to the next face.
            return PointToFaceMatch(matchWork == true ? (short)-3 : (short)-1,
                                    posX, posY, matchWork, false, viewFinder, ref pOut);
        }

        /// <summary>
        /// Returns a bitmask of which coordinates came back non-null: 1 for X, 2 for Y, 4 for Z.
        /// For example, {1.5, 2.0, null} gives 3 with pOut (1.5, 2.0, 0). A null result or any
        /// exception gives 0, and timeTime records the elapsed time on both paths.
        /// </summary>
        private int PointToFaceMatch(short nSide, int posX, int posY, bool matchWork, bool nextFace, bool viewFinder, ref CAD_PNT3D pOut) {
            startTime = CommonSet.LocalStartTime();

            // structMatch is cleared first, so a failed lookup leaves it reset rather than holding
            // a stale match.
            structMatch.Initialize((short)0, 0);

            pOut.PntReset();

            try {
                locPanel.ShowMatchWin = matchWork && viewFinder ? true : false;

                object z = (object[])locPanel.RelativeFacePoint(nSide, nextFace == true ? 1 : 0, matchWork == true ? 1 : 0,
                                                posX, posY, out structMatch.nSideOut,
                                                out structMatch.MatchPrimaryKey);

                locPanel.ShowMatchWin = false;

                if (z != null) {
                    object[] p = (object[])z;
                    if (p != null) {
                        // A missing coordinate becomes 0 in pOut. Its bit in the returned mask
                        // stays clear, so callers can tell it from a real zero.
                        pOut.PntSet((double)(p[0] ?? 0d), (double)(p[1] ?? 0d), (double)(p[2] ?? 0d));
                        int r = (p[0] != null ? 1 : 0) + (p[1] != null ? 2 : 0) + (p[2] != null ? 4 : 0);
                        timeTime = CommonSet.LocalStopTime(startTime);
                        return r;
                    }
                }
            } catch(Exception eSys) {
                // Errors are only reported in a message box, and the method then falls through to
                // return 0.
                CommonSet.MessageShow(this, eSys.Message, "utask_findPiecePoint", MessageBoxButtons.OK, MessageBoxIcon.Error, false);
            }
            locPanel.ShowMatchWin = false;
            timeTime = CommonSet.LocalStopTime(startTime);

            return 0;
        }

        /// <summary>
        /// Returns the name of the snap applied, or an empty string. pntSnap starts as pntPos with
        /// Z = 0. An entity snap returns at once; otherwise auxiliary points, the grid and axis
        /// locks are applied in that order.
        /// </summary>
        private string MousePosToGrid(CAD_PNT2D pntMouse, CAD_PNT3D pntPos, CAD_RECT3D rectDraw,
                                     bool bSnapGrid, bool bSnapEntity, short nSideFilter,
                                     ref CAD_PNT3D pntSnap, ref bool bZetaSnap) {
            bZetaSnap = false;
            pntSnap = new CAD_PNT3D(pntPos.x, pntPos.y, 0d);
            CommonSet.mSnapMarker = 0;
            // Without a loaded piece no snap applies, and pntSnap keeps the raw position.
            if (CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece) {
                return string.Empty;
            }
            // Snaps are computed on the face shown for side 0, or on the active face otherwise.
            short myF = CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View : CommonSet.mActualFace;
            double dMin = 0d, dDis = 0d;
            double x = 0d, y = 0d, z = 0d;
            CAD_PNT3D pn3 = new CAD_PNT3D(), pnt = new CAD_PNT3D(), pntSur = new CAD_PNT3D();
            CAD_PNT3D pntSide = new CAD_PNT3D(), pntFace = new CAD_PNT3D();
            CAD_PNT2D pn2 = new CAD_PNT2D();

            string snapRes = string.Empty;

            // SE C'E' UNO SNAP DA FAIRE ----------------------------------------
            if (bSnapEntity && CommonSet.mSnapPoints) {
                CommonSet.TIPO_SNAP acS = CommonSet.mSnapTypes;
                // ---------------------------------------------------------
                if (acS == CommonSet.TIPO_SNAP.SNAP_CORNER) {
                    // SE SNAP CORNER
                    snapRes = MousePosToSide(myF, ref pntSnap, ref bZetaSnap);
                    // MousePosToSide returns an empty string only for a negative side. The corner
                    // request then falls through to MousePosToSnap.
                    if (!string.IsNullOrEmpty(snapRes))
                        return snapRes;
                }

                if (acS == CommonSet.TIPO_SNAP.SNAP_MARKER) {
                    // Without markers the request is downgraded to a point snap, which skips the
                    // model branch and goes to MousePosToSnap.
                    if (CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0) {
                        snapRes = CommonSet.S_SNAP_MARKERS;
                        if (CommonSet.mSnap3D) {
                            bZetaSnap = true;
                        }
                        // A sentinel larger than any real distance, so the first measured marker
                        // always wins.
                        dMin = 1e+09;

                        for (short j = 0; j < CommonSet.mItemsMarker; j++) {
                            // Distance depends on the view mode. The orthogonal view compares
                            // model points with pntPos. The axonometric view compares screen
                            // points with pntMouse after projecting the marker on myF. Other views
                            // project on the marker's own side, and markers on sides above 6 are
                            // skipped.
                            CommonSet.mCadPiece.GetPntToSide(myF, (short)1, CommonSet.mquoteMarker[j].pntAbs, ref pn3);
                            if (locPanel.ViewMode == CadPanelDraw.v2.enViewMode.ORTHOGONAL_VIEW) {
                                dDis = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pntPos, pn3);
                            } else if (locPanel.ViewMode == CadPanelDraw.v2.enViewMode.AXOMETRIC_VIEW) {
                                if (locPanel.MousePoint(myF, CommonSet.mquoteMarker[j].pntAbs, ref pn2) == 0)
                                    continue;
                                dDis = CadGeo.GeoDistancePntToPnt(pntMouse, pn2);
                            } else {
                                if (CommonSet.mquoteMarker[j].nSide > 6 || locPanel.MousePoint(CommonSet.mquoteMarker[j].nSide, CommonSet.mquoteMarker[j].pntAbs, ref pn2) == 0)
                                    continue;
                                dDis = CadGeo.GeoDistancePntToPnt(pntMouse, pn2);
                            }
                            if (dDis < dMin) {
                                dMin = dDis;
                                pntSnap = pn3;
                                CommonSet.mSnapMarker = (short)(j + 1);
                                // An exact hit cannot be beaten, so the search stops early.
                                if (CommonSet.IsMisuraNull(dDis))
                                    break;
                            }
                        }

                        // Without 3D snapping only X and Y are snapped and Z is cleared. If every
                        // marker was skipped, pntSnap is still the raw position.
                        if (!bZetaSnap) {
                            pntSnap.z = 0d;
                        }
                        return snapRes;
                    }

                    acS = CommonSet.TIPO_SNAP.SNAP_POINT;
                }
                // -------------------------------------------------------------
                if (acS == CommonSet.TIPO_SNAP.SNAP_MODEL) {
                    short nSurFind;
                    bool bHolModel;
                    locPanel.MatchModel = CadPanelDraw.v2.enMatchMode.MATCH_SURFACE;
                    // The mouse Y is mirrored against the panel height before the model hit test;
                    // a return of 0 means a surface was hit.
                    if (locPanel.PanelModelMatch((int)pntMouse.x, (int)(locPanel.Height - pntMouse.y), out nSurFind, out bHolModel, out pnt, out pntSur) == 0) {
                        snapRes = CommonSet.S_SNAP_MODELS;
                        if (CommonSet.mSnap3D) {
                            bZetaSnap = true;
                        }
                        dMin = 1e+09;
                        // Only the depth z of the hit surface is used, to test each candidate at
                        // the surface (z = 0) and at -z.
                        CommonSet.mCadPiece.GetDimsSide(nSurFind, ref x, ref y, ref z);
                        for (short i = 0; i <= 1; i++) {
                            CommonSet.mCadPiece.GetPntToSide(nSurFind, (short)1, pnt, ref pn3);
                            pntSide = new CAD_PNT3D(pn3.x, pn3.y, 0d);
                            for (short k2 = 0; k2 <= 1; k2++) {
                                CommonSet.mCadPiece.GetPntSideToSide(nSurFind, myF, pntSide, ref pntFace);
                                if (locPanel.ViewMode == CadPanelDraw.v2.enViewMode.ORTHOGONAL_VIEW) {
                                    dDis = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pntPos, pntFace);
                                } else if (locPanel.ViewMode == CadPanelDraw.v2.enViewMode.AXOMETRIC_VIEW) {
                                    CommonSet.mCadPiece.GetPntToSide(nSurFind, (short)0, pntSide, ref pntSide);
                                    if (locPanel.MousePoint(myF, pntSide, ref pn2) == 0)
                                        continue;
                                    dDis = CadGeo.GeoDistancePntToPnt(pntMouse, pn2);
                                } else {
                                    CommonSet.mCadPiece.GetPntToSide(nSurFind, (short)0, pntSide, ref pntSide);
                                    if (locPanel.MousePoint(nSurFind, pntSide, ref pn2) == 0)
                                        continue;
                                    dDis = CadGeo.GeoDistancePntToPnt(pntMouse, pn2);
                                }
                                if (dDis < dMin) {
                                    dMin = dDis;
                                    pntSnap = pntFace;
                                    if (CommonSet.IsMisuraNull(dDis))
                                        break;
                                }
                                pntSide.z = -z;
                            }
                            pnt = pntSur;
                        }
                        if (!bZetaSnap) {
                            pntSnap.z = 0d;
                        }
                        return snapRes;
                    }
                    // No model hit falls back to a point snap.
                    acS = CommonSet.TIPO_SNAP.SNAP_POINT;
                }
                //-----------------------------------------------------------
                return MousePosToSnap(pntMouse, acS, rectDraw, nSideFilter, ref pntSnap, ref bZetaSnap);
            }
            // FINE SNAP PUNTO '------------------------------------------------------

            short idAux = -1;
            double dMinAux = 0d;
            double dTmp;
            // The unsnapped position is kept so a grid result can be compared with the nearest
            // auxiliary point.
            CAD_PNT3D pnt3Start = new CAD_PNT3D(pntSnap.x, pntSnap.y, 0d);
            // CONTROLLO SNAP AUXILIARY ---------------------------------------------
            if (CommonSet.numAuxSnap > 0 && CommonSet.mSnapAux) {
                // Finds the auxiliary point nearest the cursor; it is dropped again when farther
                // than half of dimAuxMarker.
                for (short i = 0; i < CommonSet.numAuxSnap; i++) {
                    dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, CommonSet.mAuxSnap[i], pntSnap);
                    if (i == 0 || i > 0 && dTmp < dMinAux) {
                        idAux = i;
                        dMinAux = dTmp;
                    }
                }
                if (dMinAux > CommonSet.dimAuxMarker * 0.5)
                    idAux = -1;
            }

            // SE OGGETTO SNAP IN GRIGLIA ---------------------------------------
            if (bSnapGrid && CommonSet.mSnapGrid) {
                if (CommonSet.mViewGridS == false) {
                    double unMM = CommonSet.mGrigliaPnt.mUnitPnt == 0 ? 1d : 0.03937007874015748;
                    // A grid axis snaps only when its lock flag is off and its step is above
                    // epsilon, which also avoids dividing by zero.
                    if (!CommonSet.mSnapGridH && CommonSet.mGriglia.mgrid_stepX > CommonSet.EpsilonQuota(0)) {
                        // The position is rounded to the nearest grid line, with halves going away
                        // from zero. With zero 0 and step 10, x = 23 gives 20, while 25 and 27
                        // both give 30.
                        pntSnap.x = (pntPos.x - CommonSet.mGriglia.mgrid_zeroX * unMM) / (CommonSet.mGriglia.mgrid_stepX * unMM);
                        pntSnap.x = Math.Round(pntSnap.x, MidpointRounding.AwayFromZero) * (CommonSet.mGriglia.mgrid_stepX * unMM) + CommonSet.mGriglia.mgrid_zeroX * unMM;
                    }
                    if (!CommonSet.mSnapGridV && CommonSet.mGriglia.mgrid_stepY > CommonSet.EpsilonQuota(0)) {
                        pntSnap.y = (pntPos.y - CommonSet.mGriglia.mgrid_zeroY * unMM) / (CommonSet.mGriglia.mgrid_stepY * unMM);
                        pntSnap.y = Math.Round(pntSnap.y, MidpointRounding.AwayFromZero) * (CommonSet.mGriglia.mgrid_stepY * unMM) + CommonSet.mGriglia.mgrid_zeroY * unMM;
                    }
                    snapRes = CommonSet.S_SNAP_GRID;
                } else if (CommonSet.mActualFace == 1 || CommonSet.mActualFace == 2) {
                    dMin = 1e+09;
                    double unMM = 1d;
                    // Point-grid coordinates are rescaled only when the grid unit differs from the
                    // program unit.
                    if (CommonSet.mGrigliaPnt.mUnitPnt != CommonSet.mPrgUnit) {
                        unMM = CommonSet.mGrigliaPnt.mUnitPnt == 0 ? 0.03937007874015748 : 25.4;
                    }
                    // pn2 receives the side's X and Y sizes; the Z size written to dDis is
                    // overwritten later.
                    CommonSet.mCadPiece.GetDimsSide(myF, ref pn2.x, ref pn2.y, ref dDis);
                    double unDia = CommonSet.mGrigliaPnt.mgrid_dot * unMM * 0.5;
                    for (short i = 0; i < CommonSet.mGrigliaPnt.mItemGridPnt; i++) {
                        x = CommonSet.mGrigliaPnt.mArrPnt[i, 0] * unMM;
                        y = CommonSet.mGrigliaPnt.mArrPnt[i, 1] * unMM;
                        // Points whose dot of radius unDia lies wholly outside the side rectangle
                        // are skipped.
                        if (x + unDia < 0d || x - unDia > pn2.x || y + unDia < 0d || y - unDia > pn2.y)
                            continue;
                        dDis = (pntPos.x - x) * (pntPos.x - x) + (pntPos.y - y) * (pntPos.y - y);
                        if (dDis > 0d)
                            dDis = Math.Sqrt(dDis);
                        if (dDis >= dMin)
                            continue;
                        pntSnap.PntSet(x, y);
                        // An exact hit stops the search; otherwise dMin shrinks to the best
                        // distance so far.
                        if (CommonSet.IsMisuraNull(dDis))
                            break;
                        dMin = dDis;
                    }
                    snapRes = CommonSet.S_SNAP_GRID;
                }
            }
            // FINE SNAP GRIGLIA '----------------------------------------------------

            // SE SNAP GRIGLIA, O SNAP STE, VERIFICO DIFFERENZA E PRENDO QUELLO MINORE
            if (String.Compare(snapRes, CommonSet.S_SNAP_GRID, true) == 0 && idAux >= 0) {
                // SNAP PUNTO 
                dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pnt3Start, pntSnap);
                // Both grid and auxiliary snaps are available here, and the one nearer the
                // original cursor position wins.
                if (dMinAux < dTmp) {
                    snapRes = CommonSet.S_SNAP_TEMP;
                    pntSnap.PntSet(CommonSet.mAuxSnap[idAux].x, CommonSet.mAuxSnap[idAux].y);
                }
            } else if (idAux >= 0 && dMinAux <= CommonSet.dimAuxMarker * 0.5) {
                // Without a grid snap, any auxiliary point found within half a marker is used.
                snapRes = CommonSet.S_SNAP_TEMP;
                pntSnap.PntSet(CommonSet.mAuxSnap[idAux].x, CommonSet.mAuxSnap[idAux].y);
            }

            // SE SONO IN LOCK SU X O Y -----------------------------------------
            if (bSnapEntity) {
                // Axis locks override one coordinate of whatever snap was chosen, and the X lock
                // takes precedence over the Y lock.
                if (CommonSet.mSnapLockX) {
                    pntSnap.x = CommonSet.mQuoteLockXY.x;
                } else if (CommonSet.mSnapLockY) {
                    pntSnap.y = CommonSet.mQuoteLockXY.y;
                }
            }
            return snapRes;
            // FINE 
        }

        /// <summary>
        /// Returns an empty string for a negative side and the corner snap name otherwise. It finds
        /// the nearest of the side's four corners (0,0), (xMax,0), (0,yMax) and (xMax,yMax). With
        /// 3D snapping, each corner is also tried at depth -zMax, measured in the ZX plane.
        /// </summary>
        private string MousePosToSide(short nSide, ref CAD_PNT3D pntSnap, ref bool bZetaSnap) {
            if (nSide <= -1) {
                return string.Empty;
            }
            double xMAx = 0d, yMax = 0d, zMax = 0d;
            double dTmp = 0;
            CAD_PNT3D pntExit, pnt2, pntTmp2;
            string snapRes = CommonSet.S_SNAP_CORNER;

            if (CommonSet.mSnap3D) {
                bZetaSnap = true;
            }
            CommonSet.mCadPiece.GetDimsSide(nSide, ref xMAx, ref yMax, ref zMax);
            pntExit = new CAD_PNT3D();
            double dDis = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pntExit, pntSnap);
            // ADD 3D ------------------------------------------------------------
            if (CommonSet.mSnap3D) {
                pnt2 = pntExit;
                pnt2.z = -zMax;
                dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_ZX, pnt2, pntSnap);
                if (dTmp < dDis) {
                    dDis = dTmp;
                    pntExit = pnt2;
                }
            }
            // --------------------------------------------------------------------
            pnt2 = new CAD_PNT3D(xMAx, 0d, 0d);
            dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pnt2, pntSnap);
            if (dTmp < dDis) {
                dDis = dTmp;
                pntExit = pnt2;
            }
            // ADD 3D ------------------------------------------------------------
            if (CommonSet.mSnap3D) {
                pnt2.z = -zMax;
                dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_ZX, pnt2, pntSnap);
                if (dTmp < dDis) {
                    dDis = dTmp;
                    pntExit = pnt2;
                }
            }
            // --------------------------------------------------------------------
            pnt2 = new CAD_PNT3D(0d, yMax, 0d);
            dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pnt2, pntSnap);
            if (dTmp < dDis) {
                dDis = dTmp;
                pntExit = pnt2;
            }
            // ADD 3D ------------------------------------------------------------
            if (CommonSet.mSnap3D) {
                pnt2.z = -zMax;
                dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_ZX, pnt2, pntSnap);
                if (dTmp < dDis) {
                    dDis = dTmp;
                    pntExit = pnt2;
                }
            }
            // --------------------------------------------------------------------
            pnt2 = new CAD_PNT3D(xMAx, yMax, 0d);
            dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pnt2, pntSnap);
            if (dTmp < dDis) {
                dDis = dTmp;
                pntExit = pnt2;
            }
            // ADD 3D ------------------------------------------------------------
            if (CommonSet.mSnap3D) {
                pnt2.z = -zMax;
                dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_ZX, pnt2, pntSnap);
                if (dTmp < dDis) {
                    dDis = dTmp;
                    pntExit = pnt2;
                }
            }
            // --------------------------------------------------------------------

            if (CommonSet.mSnapLockX) {
                pntSnap.PntSet(CommonSet.mQuoteLockXY.x, pntExit.y);
                if (CommonSet.mSnap3D) {
                    pntSnap.z = pntExit.z;
                    return snapRes;
                }
            } else if (CommonSet.mSnapLockY) {
                pntSnap.PntSet(pntExit.x, CommonSet.mQuoteLockXY.y);
                if (CommonSet.mSnap3D) {
                    pntSnap.z = pntExit.z;
                    return snapRes;
                }
            } else if (pntSnap.x >= 0d && pntSnap.x <= xMAx && pntSnap.y >= 0d && pntSnap.y <= yMax) {
                pnt2 = new CAD_PNT3D(pntExit.x, pntSnap.y, pntSnap.z);
                dDis = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pnt2, pntSnap);
                dDis *= 0.5;
                pntTmp2 = new CAD_PNT3D(pntSnap.x, pntExit.y, pntSnap.z);
                dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pntTmp2, pntSnap);
                if (dTmp < dDis) {
                    dDis = dTmp;
                    pnt2 = pntTmp2;
                }
                dTmp = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_FREE, pntExit, pnt2);
                if (dTmp <= dDis) {
                    pntSnap.PntSet(pntExit.x, pntExit.y);
                } else {
                    pntSnap.PntSet(pnt2.x, pnt2.y);
                }
                if (CommonSet.mSnap3D) {
                    pntSnap.z = pntExit.z;
                    return snapRes;
                }
            } else {
                // Outside the rectangle the cursor snaps straight to the nearest corner.
                pntSnap.PntSet(pntExit.x, pntExit.y);
                if (CommonSet.mSnap3D) {
                    pntSnap.z = pntExit.z;
                }
            }
            return snapRes;
        }
    }
}
