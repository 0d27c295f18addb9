/*
 * Moves side definitions between the dataGeos grid and a piece, with grid row n standing for side
 * 7 + n. UpdateOneSide takes the row held in nEditRow and either removes that side from
 * CommonSet.mAuxPiece or rebuilds it from the row's cells, as a plain side or as a multi-item
 * surface. It then calls ReadOneSide on that row and on every later row to refill the grid from
 * the auxiliary piece. ReadOneSide loads one side from the main or the auxiliary piece into
 * arr_rowGeo and the row's cells, and it builds m_stSURF, the string that UpdateOneSide later
 * parses, and the summary text m_stBAR. Both methods use shared scratch fields such as nOnlyEdit,
 * nSurfaceItems, isSurface, stSideAux and stPars, so each call overwrites what the previous call
 * left there.
 */
using System;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using DevComponents.DotNetBar.SuperGrid; 
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// ctrlGeo
	/// </summary>
	public partial class ctrlGeo : System.Windows.Forms.UserControl {

		#region Metodi
        /// <summary>
        /// UpdateOneSide
        /// </summary>
        /// <param name="bRes"></param>
        /// <param name="bVerbose"></param>
        /// <param name="bRealModify"></param>
        private void UpdateOneSide(bool bRes, bool bVerbose, bool bRealModify = true) {
			// A negative nEditRow means no row is pending, and it is set back to -1. Every exit
			// path of the method leaves nEditRow at -1.
			if (nEditRow < 0) {
				nEditRow = -1;
				return;
			}
			// When bRealModify is false, these checks are skipped and the title, relation, Z flag
			// and size cells are not copied into m_sideSet. The side is then re-sent from the
			// values already in m_sideSet, plus the flags and parameters read from the grid.
			if (bRealModify) {
				// For a real edit, nothing is applied while editing is disabled, or when a pending
				// edit is committed (bRes false) but the grid reported no modification.
				if (mEnableEdit == false || (bRes == false && mEditModify == false)) {
					nEditRow = -1;
					return;
				}
			}
			if (CommonSet.mAuxPiece == null) {
				nEditRow = -1;
				return;
			}
			// Editing stays off while the piece and the grid cells are rewritten. The earlier
			// returns happen before this point, so only the normal exit at the end restores
			// mEnableEdit.
			bool bOldEdit = mEnableEdit;
			mEnableEdit = false;
			int i = nEditRow;
			// Maps rows to side IDs, for example row 0 to side 7 and row 3 to side 10. ReadOneSide
			// uses the same mapping.
			short nIDSide = (short)(7 + i);
			bool bActiveSide = (bool)dataGeos["colActiveSide", i].Value;
			nOnlyEdit = (short)(string.IsNullOrEmpty(RalneVo.CadGeos.v2.CadType.CastStFromObj(dataGeos["colActiveSide", i].Tag)) ? 1 : 0);
			if (bRes == false || bActiveSide == false) {
				// Delete or remove only EditOnly
				if ((bRes && bActiveSide == false && nOnlyEdit != 0) || (bRes == false && bActiveSide == false)) {
					// A committed untick removes the side only when it is not a DUMMY_AUX side. A
					// cancelled edit on an unticked row removes it in every case. A cancelled edit
					// on a ticked row removes nothing and goes straight to the re-read.
					CommonSet.mAuxPiece.RemoveSide(nIDSide);
				}
			}
			else {
                string stAux = string.Empty;
                string stModeAux = string.Empty;
                // prepara l'aggiornamento del lato  
                if (bRealModify) {
					arr_rowGeo[i].m_sideSet.stName = RalneVo.CadGeos.v2.CadType.CastStFromObj(dataGeos["colSideTitle", i].Value);
					arr_rowGeo[i].m_sideSet.nIDRel = (short)RalneVo.CadGeos.v2.CadType.CastToInt(dataGeos["colSideIDRelat", i].Tag, 0);
					// A relation ID below 1 (0 when the tag is missing or not numeric) is stored
					// as -1.
					if (arr_rowGeo[i].m_sideSet.nIDRel < 1) {
						arr_rowGeo[i].m_sideSet.nIDRel = -1;
					}
					arr_rowGeo[i].m_sideSet.nOrZ = (short)((bool)dataGeos["colZorOr", i].Value ? 1 : 0);
					arr_rowGeo[i].m_sideSet.stDimS = RalneVo.CadGeos.v2.CadType.CastStFromObj(dataGeos["colSideSize", i].Value);	
				}
				// ReadOneSide stores the surface item count in this tag, or 0 for a plain side, so
				// any value above 0 selects the surface path.
				nSurfaceItems = (short)RalneVo.CadGeos.v2.CadType.CastToInt(dataGeos["colStartPnt", i].Tag, 0);
				isSurface = (nSurfaceItems > 0);
				nSurfaceAxe = arr_rowGeo[i].m_axeSURF;
				nDirX = 0;
				nQuadXY = 0;
                // The cell is expected to hold an axis and a quadrant separated by ';'. An axis
                // equal to SPEC_X gives nDirX 1, and anything else gives 0. If the quadrant does
                // not parse, TryParse sets nQuadXY to 0.
                stAux = RalneVo.CadGeos.v2.CadType.CastStFromObj(dataGeos["colSideGeoNear", i].Value);
                if (string.IsNullOrEmpty(stAux) == false) {
                    String[] arrField = stAux.Split(new char[] { ';' }, 2);
                    if (arrField[0] == CommonSet.SPEC_X) {
                        nDirX = 1;
                    }
                    short.TryParse(arrField[1], out nQuadXY);
                }
				nOnlyEdit = (short)(RalneVo.CadGeos.v2.CadType.CastToBool(dataGeos["colSideEnabled", i].Value, false) ? 1 : 0);
				// Extrusion gives 1, and extrusion with cavity gives 3. ReadOneSide tests bit 2 to
				// tick the cavity cell again. A ticked cavity without extrusion is dropped.
				nExtrusion = (short)(RalneVo.CadGeos.v2.CadType.CastToBool(dataGeos["colExtru", i].Value, false) ? 1 : 0);
				if (nExtrusion > 0 && RalneVo.CadGeos.v2.CadType.CastToBool(dataGeos["colCavita", i].Value, false)) {
					nExtrusion = (short)(nExtrusion + 2);
				}
				// With nDirX 1, quadrant 2, onlyEdit 1 and extrusion 3, the result is
				// GEOSIDE_INIT, then "1", "2", "1" and "3", with GEOSIDE_STEP between each.
				stGeoSide = CommonSet.GEOSIDE_INIT + nDirX.ToString() + CommonSet.GEOSIDE_STEP 
					+ nQuadXY.ToString() + CommonSet.GEOSIDE_STEP + nOnlyEdit.ToString()
					+ CommonSet.GEOSIDE_STEP + nExtrusion.ToString();
				// parametri
				stPars = string.Empty;
				// Each non-empty cell among param_ValParam1..mGeoParam adds NODE_PARAM, the index,
				// '#', the value and '|'. Empty cells are left out.
				if (CommonSet.mGeoParam >= 1) {
					for (int k = 1; k <= CommonSet.mGeoParam; k++) {
						if (string.IsNullOrEmpty(RalneVo.CadGeos.v2.CadType.CastStFromObj(dataGeos[CommonSet.param_ValParam + k.ToString(), i].Value)) == false) {
							stPars = stPars + CommonSet.NODE_PARAM + k.ToString() + "#"
								+ RalneVo.CadGeos.v2.CadType.CastStFromObj(dataGeos[CommonSet.param_ValParam + k.ToString(), i].Value) + "|";
						}
					}
				}
				// aggiornamento
				short nError = 0;
				short nErrorAux = 0;
				arr_rowGeo[i].m_sideCurved = false;
				// creazioni lati
				if (isSurface == false) {
					nError = CommonSet.mAuxPiece.SetGeoSide(arr_rowGeo[i].m_sideSet, stPars, stGeoSide, 1, 0);
					// for curved 
					if (CommonSet.mAuxPiece.IsCurvedSide(nIDSide)) {
						arr_rowGeo[i].m_sideCurved = true;
					}
				}
				else {
					// The surface header is set first, and then each item is sent separately with
					// a copy of the side set whose point and mode fields are cleared.
					nError = CommonSet.mAuxPiece.SetGeoSurf(arr_rowGeo[i].m_sideSet, nSurfaceAxe, stPars, stGeoSide, 1, 0);
					stSideAux = arr_rowGeo[i].m_sideSet;
					stSideAux.stP1 = string.Empty;
					stSideAux.stP2 = string.Empty;
					stSideAux.stP3 = string.Empty;
					stSideAux.stModeP1 = string.Empty;
					stSideAux.stModeP2 = string.Empty;
					stSideAux.stModeP3 = string.Empty;
                    stAux = arr_rowGeo[i].m_stSURF.Replace(CommonSet.mCHARSEP3D.ToString(), "£");
					// ReadOneSide writes items 1 to nSurfaceItems - 1, separated by mCHARSEP3D.
					// That separator is swapped for '£' so the item strings can be split.
					int nItemsSurf = nSurfaceItems - 1;
					String[] words = stAux.Split(new char[] { '£' }, nItemsSurf);
					for (int k = 1; k <= nItemsSurf; k++) {
						String[] arrSurf = null;
						if (string.IsNullOrEmpty(words[k - 1]) == false) {
							// Each item's fields are split on '|' in the order ReadOneSide writes
							// them: point, mode, tangent flag, radius, then the Z, L, M and Pl
							// flags. A missing or empty field gives an empty string or 0.
							arrSurf = words[k - 1].Split(new char[] { '|' }, 8);
						}
                        stAux = (arrSurf != null && arrSurf.Length >= 1 && string.IsNullOrEmpty(arrSurf[0]) == false ? arrSurf[0] : string.Empty);
                        stModeAux = (arrSurf != null && arrSurf.Length > 1 && string.IsNullOrEmpty(arrSurf[1]) == false ? arrSurf[1] : string.Empty);
						if (nSurfaceAxe == 0) {
                            stSideAux.stP2 = stAux;
                            stSideAux.stModeP2 = stModeAux;
						}
						else {
                            stSideAux.stP3 = stAux;
                            stSideAux.stModeP3 = stModeAux;
						}
						stSideAux.nCurveTan = (short)((arrSurf != null && arrSurf.Length > 2 && string.IsNullOrEmpty(arrSurf[2]) == false) ? RalneVo.CadGeos.v2.CadType.CastToInt(arrSurf[2], 0) : 0);
                        stSideAux.stCurveRad = (arrSurf != null && arrSurf.Length > 3 && string.IsNullOrEmpty(arrSurf[3]) == false) ? arrSurf[3] : string.Empty;
						stSideAux.nCurveZ = (short)((arrSurf != null && arrSurf.Length > 4 && string.IsNullOrEmpty(arrSurf[4]) == false) ? RalneVo.CadGeos.v2.CadType.CastToInt(arrSurf[4], 0) : 0);
						stSideAux.nCurveL = (short)((arrSurf != null && arrSurf.Length > 5 && string.IsNullOrEmpty(arrSurf[5]) == false) ? RalneVo.CadGeos.v2.CadType.CastToInt(arrSurf[5], 0) : 0);
						stSideAux.nCurveM = (short)((arrSurf != null && arrSurf.Length > 6 && string.IsNullOrEmpty(arrSurf[6]) == false) ? RalneVo.CadGeos.v2.CadType.CastToInt(arrSurf[6], 0) : 0);
						stSideAux.nCurvePl = (short)((arrSurf != null && arrSurf.Length > 7 && string.IsNullOrEmpty(arrSurf[7]) == false) ? RalneVo.CadGeos.v2.CadType.CastToInt(arrSurf[7], 0) : 0);
						// Only the last item passes true. The first non-zero error, from the
						// header or from any item, is the one that is kept.
						nErrorAux = CommonSet.mAuxPiece.SetGeoSurf(stSideAux, (k < nItemsSurf ? false : true), 1, 0);
						if (nError == 0) {
							nError = nErrorAux;
						}
					}
				}
				if (nError != 0 & bVerbose == true) {
					CommonSet.ShowError(this, nError, CommonSet.LeggiMessaggio(812, false) + CommonSet.NODE_CELL + nIDSide.ToString(), string.Empty, "", true);
				}
				dataGeos.Rows[i].ErrorText = (nError == 0 ? string.Empty : CommonSet.ERR_BAR);
			}
			// This and every following row are re-read from the auxiliary piece, so the grid shows
			// what the piece now holds.
			i = nEditRow;
			while (i < dataGeos.RowCount)
				ReadOneSide(i++, 1);
			
			// The auxiliary piece is drawn as 2D lines, and then the active piece is set back to
			// 0.
			if (CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO && CommonSet.IsFaceNoSIDE) {
                CommonSet.MyFormMain.cntDraw.AttivaPiece = 1;
				CommonSet.MyFormMain.cntDraw.DrawPiece(true, enViewMode.VM_LINE_2D);
                CommonSet.MyFormMain.cntDraw.AttivaPiece = 0;
			}
			if (bVerbose == true) {
				this.OnUpdateReport();
			}
			nEditRow = -1;
			mEnableEdit = bOldEdit;
		}
        /// <summary>
        /// ReadOneSide
        /// </summary>
        /// <param name="nRow"></param>
        /// <param name="mActualPiece"></param>
        private void ReadOneSide(int nRow, short mActualPiece) {
			// Piece 0 selects CommonSet.mCadPiece, and any other value selects
			// CommonSet.mAuxPiece. A missing piece or an invalid side blanks the row through
			// ResettaRow.
			short nIDSide = (short)(7 + nRow);
			CadPezzo MyPzz = (mActualPiece == 0 ? CommonSet.mCadPiece : CommonSet.mAuxPiece);
			if (MyPzz == null || MyPzz.IsValidSide(nIDSide, ref nOnlyEdit, ref nErrorSide) == false) {
				ResettaRow(nRow);
				return;
			}
			// The row error combines the side error, the size and curve errors, and the parameter
			// errors found below.
			bool bRowError = (nErrorSide == 0 ? false : true);
			arr_rowGeo[nRow].Initialize(nIDSide);
			short i = 0;
			isCurved = MyPzz.IsCurvedSide(nIDSide);
			isSurface = MyPzz.IsSurfaceSide(nIDSide, ref nSurfaceAxe, ref nSurfaceClose, ref nSurfaceItems, ref i);
			// The surface string is built only when there are at least two items. Item 0 is not
			// written, so the string holds nSurfaceItems - 1 entries.
			if (isSurface && nSurfaceItems > 1) {
				// di tipo surface
				if (nSurfaceAxe > 0) {
					arr_rowGeo[nRow].m_axeSURF = 1;
				}
				i = 1;
				for (; i < nSurfaceItems; i++) {
					MyPzz.GetGeoSide(nIDSide, i, ref stSideAux);
					MyPzz.GetGeoSide(nIDSide, i, ref stSideGet, 0);
					if (i > 1) {
						arr_rowGeo[nRow].m_stSURF += CommonSet.mCHARSEP3D;
					}
                	if (nSurfaceAxe == 0) {   
						arr_rowGeo[nRow].m_stSURF += (stSideAux.stP2 + CommonSet.CH_SEP_ROW + stSideAux.stModeP2 + CommonSet.CH_SEP_ROW);
					}
					else {
						arr_rowGeo[nRow].m_stSURF += (stSideAux.stP3 + CommonSet.CH_SEP_ROW + stSideAux.stModeP3 + CommonSet.CH_SEP_ROW);
					}
					arr_rowGeo[nRow].m_stSURF += (stSideAux.nCurveTan > 0 ? "1" : "0") + CommonSet.CH_SEP_ROW;
					// When the radius is empty, only the point, mode and tangent fields are
					// written. UpdateOneSide then reads the remaining flags as 0.
					if (string.IsNullOrEmpty(stSideAux.stCurveRad) == false) {
						arr_rowGeo[nRow].m_stSURF += (
							stSideAux.stCurveRad + CommonSet.CH_SEP_ROW 
							+ (stSideAux.nCurveZ > 0 ? "1" : "0") + CommonSet.CH_SEP_ROW
							+ (stSideAux.nCurveL > 0 ? "1" : "0") + CommonSet.CH_SEP_ROW
							+ (stSideAux.nCurveM > 0 ? "1" : "0") + CommonSet.CH_SEP_ROW
							+ (stSideAux.nCurvePl > 0 ? "1" : "0")
							);
					}
				}
			}
			else if (isCurved == true) {
				arr_rowGeo[nRow].m_sideCurved = true;
			}
            // carica dati lato
			MyPzz.GetGeoSide(nIDSide, ref arr_rowGeo[nRow].m_sideSet);
            // This call replaces whatever stSideGet held after the surface loop, and its state and
            // error fields are used below.
            MyPzz.GetGeoSide(nIDSide, ref stSideGet, 0);
			MyPzz.GetDimsSide(nIDSide, 
				ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);
			MyPzz.GetPoliSide(nIDSide, ref strP0, ref strPX, ref strPXY, ref strPY, ref strPZ,  
				ref nOnlyEdit);
			MyPzz.GetGrafSide(nIDSide, ref nDirX, ref nQuadXY, ref nOnlyEdit, ref nExtrusion);
			MyPzz.GetParamSide(nIDSide, 
				ref stValuePars, ref stPars, ref stErrorPars);
			// aggiorna cella control
			dataGeos["colActiveSide", nRow].Value = true;
			// For the main piece, a side with state 0 gets the DUMMY_AUX tag. For the auxiliary
			// piece, the state is taken back from the existing tag, so the marker survives later
			// re-reads.
			if (mActualPiece == 0) {
				// MyPzz.SIDE_INF piece
				dataGeos["colActiveSide", nRow].Tag = (stSideGet.nState == 0 ?  CommonSet.DUMMY_AUX : string.Empty);
			}
			else {
				// MyPzz.SIDE_AUX piece
                stSideGet.nState = (short)(string.IsNullOrEmpty(RalneVo.CadGeos.v2.CadType.CastStFromObj(dataGeos["colActiveSide", nRow].Tag)) ? 1 : 0);
			}
			// This only ever sets the dummy tick. A row that was ticked earlier is not cleared
			// here.
			if (stSideGet.nState == 0) {
				dataGeos["colDummudySide", nRow].Value = true;
			}
			dataGeos["colSideEnabled", nRow].Value = (nOnlyEdit != 0);
			dataGeos["colExtru", nRow].Value = (nExtrusion > 0);
			dataGeos["colCavita", nRow].Value = ((nExtrusion & 2) > 0);
			dataGeos["colSideTitle", nRow].Value = arr_rowGeo[nRow].m_sideSet.stName;
			dataGeos["colSideGeoNear", nRow].Value = 
				(nDirX == 0 ? CommonSet.SPEC_Y : CommonSet.SPEC_X) + CommonSet.CH_SEP_ROW + nQuadXY.ToString();
			dataGeos["colZorOr", nRow].Value = arr_rowGeo[nRow].m_sideSet.nOrZ == 0 ? false : true;
			dataGeos["colSideSize", nRow].Value = arr_rowGeo[nRow].m_sideSet.stDimS;
			dataGeos["colSideSize", nRow].ErrorText = (stSideGet.nDimsError == 0 ? string.Empty : CommonSet.ERR_BAR);
			if (stSideGet.nCurveError != 0 || stSideGet.nDimsError != 0) {
				bRowError = true;
			}
			// The image shows the relation, and the tag keeps the raw nIDRel that UpdateOneSide
			// reads back.
			dataGeos["colSideIDRelat", nRow].Value = imageList1.Images[ImageReferenceFace(arr_rowGeo[nRow].m_sideSet.nIDRel)];
			dataGeos["colSideIDRelat", nRow].Tag = arr_rowGeo[nRow].m_sideSet.nIDRel;
			dataGeos["colStartPnt", nRow].Value = ComponiStPnt(nRow);
			dataGeos["colStartPnt", nRow].ErrorText = (nErrorSide == 0 ? string.Empty : CommonSet.ERR_BAR);
			// The tag stores 0 for a plain side and the item count for a surface. UpdateOneSide
			// uses it to choose its path.
			dataGeos["colStartPnt", nRow].Tag = (short)(isSurface == false ? 0 : nSurfaceItems);
			string stMsg = string.Empty;
			string stValPars = string.Empty;
			if (CommonSet.mGeoParam >= 1 && string.IsNullOrEmpty(stPars) == false) {
				i = 1;
				for (; i <= CommonSet.mGeoParam; i++) {
					dataGeos[CommonSet.param_ValParam + i.ToString(), nRow].ErrorText = string.Empty;
					dataGeos[CommonSet.param_ValParam + i.ToString(), nRow].ToolTipText = string.Empty;
					// Each parameter value is looked up by its key NODE_PARAM + index + '#' in
					// stPars. A cell is filled only when that lookup returns a positive result
					// with non-empty text.
					if (CadStr.SbufToOneField(stPars, CommonSet.NODE_PARAM + i.ToString() + "#", 
						CommonSet.CH_SEP_ROW, ref stMsg) > 0) {
						if (string.IsNullOrEmpty(stMsg) == false) {
							dataGeos[CommonSet.param_ValParam + i.ToString(), nRow].Value = stMsg;
							if (CadStr.SbufToOneField(stErrorPars, CommonSet.NODE_PARAM + i.ToString() + "#", 
								CommonSet.CH_SEP_ROW, ref stMsg) > 0) {
								// A non-zero number under the same key in stErrorPars flags the
								// cell and the row.
								if (RalneVo.CadGeos.v2.CadType.CastToInt(stMsg, 0) != 0) {
									dataGeos[CommonSet.param_ValParam + i.ToString(), nRow].ErrorText = CommonSet.ERR_BAR;
									bRowError = true;
								}	
							}
							// The value text from stValuePars becomes the cell tooltip and is
							// added to the summary as "__Name" + index + '#' + text.
							CadStr.SbufToOneField(stValuePars, CommonSet.NODE_PARAM + i.ToString() + "#", 
								CommonSet.CH_SEP_ROW, ref stMsg);
							stValPars = stValPars + "__Name" + i.ToString() + "#" + stMsg + CommonSet.CH_SEP_ROW;
							dataGeos[CommonSet.param_ValParam + i.ToString(), nRow].ToolTipText = stMsg;
						}
					}
				}
			}
			dataGeos.Rows[nRow].ErrorText = (bRowError == false ? string.Empty : CommonSet.ERR_BAR); 
			// The summary has these parts: "__pp" with P0, PX and PY at iDec decimals, arc data,
			// "__surface", "__quote" with the three sizes at iDec - 1 decimals joined by '*', and
			// finally the parameter names.
			string stData = "__pp" + CommonSet.FormattaQuota(strP0, iDec)
				+ CommonSet.mCHARQXYZ + CommonSet.FormattaQuota(strPX, iDec)
				+ CommonSet.mCHARQXYZ + CommonSet.FormattaQuota(strPY, iDec)
				+ CommonSet.NODE_ARGSEP;
			if (stSideGet.nIsArc > 0) {
				stData += "__raggio" + CommonSet.FormattaQuota(stSideGet.arcRad.cp, iDec)
				+ CommonSet.NODE_ARGSEP;
				// CHAR_INSIDE is used when nCurvePl is 0 and CHAR_OUTSIDE otherwise. It is
				// followed by the radius at one decimal fewer than iDec.
				stData += "__curva" + (stSideGet.nCurvePl == 0 ? CommonSet.CHAR_INSIDE : CommonSet.CHAR_OUTSIDE)
				+ CommonSet.NODE_PARAM + CommonSet.FormattaQuota(stSideGet.arcRad.rad, (short)(iDec - 1), false)
				+ CommonSet.NODE_ARGSEP;
			}
			if (isSurface == true) {
				stData += "__surface";
            }
			stData += "__quote" + CommonSet.FormattaQuota(mFaceDim[0], mFaceDim[1], mFaceDim[2], (short)(iDec - 1), '*')
				+ CommonSet.NODE_ARGSEP
				+ stValPars;
			arr_rowGeo[nRow].m_stBAR = stData;
		}

		#endregion
	}
}
