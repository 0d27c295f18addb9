/*
 * Keeps the shared static state of the current piece in step with the CAD piece object, from
 * closing and resetting it to reloading it and tracking its change counters. mRelCompute holds
 * snapshots of those counters: slot 0 is for the whole piece (side code -1) and slots 1 to 100 are
 * for sides 0 to 99. UpdateRelPezzo takes snapshots, InvalidateRelPezzo spoils them and
 * CompareRelPezzo checks them. InitActualPezzo clears everything, ReadActualPezzo reloads either
 * whole-piece data or active-face data, and ReadSectSpecPiece fills the settings that
 * InitTecnoSpec later pushes to the tecno object. The remaining methods are lookups and tool
 * geometry helpers.
 */
using System;
using System.Drawing;
using RalneVo.CadTecno.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    static partial class CommonSet
    {
        // -------------------------------------- UPDATE INDICE LIVELLO PEZZO ---------------------------------------------
        internal static void UpdateRelPezzo(short nSide)
        {
            // Side 0..99 maps to slot nSide+1, for example side 5 goes to mRelCompute[6]; the
            // loops below write up to index 100, so the array needs at least 101 slots.
            if (IsInRange((int)nSide, 0, 99, true, true))
            {
                mRelCompute[nSide + 1] = mCadPiece.GetRelCompute(nSide);
            }
            else if ((nSide == -1) || (nSide == -3))
            {
                // Code -1 refreshes only the whole-piece slot, while -3 also refreshes all 100
                // side slots; any other code, such as -2 or 100, changes nothing.
                mRelCompute[0] = mCadPiece.GetRelCompute(-1);
                if (nSide == -3)
                {
                    for (short k = 0; k <= 99; k++)
                    {
                        mRelCompute[k + 1] = mCadPiece.GetRelCompute(k);
                    }
                }

            }
        }


        /// <summary>
        /// Decrementing makes the stored value differ from the snapshot just taken, so the next
        /// CompareRelPezzo on that slot reports a change unless the piece's own counter has moved
        /// to that same value; side codes are handled as in UpdateRelPezzo.
        /// </summary>
        internal static void InvalidateRelPezzo(short nSide)
        {
            if (IsInRange((int)nSide, 0, 99, true, true))
            {
                mRelCompute[nSide + 1] -= 1;
            }
            else if ((nSide == -1) || (nSide == -3))
            {
                mRelCompute[0] -= 1;
                if (nSide == -3)
                {
                    for (short k = 0; k <= 99; k++)
                    {
                        mRelCompute[k + 1] -= 1;
                    }
                }

            }
        }

        /// <summary>
        /// Returns true only when the snapshot equals the piece's current counter; on a mismatch
        /// with bUpdate set, the snapshot is refreshed before false is returned.
        /// </summary>
        internal static bool CompareRelPezzo(short nSide, bool bUpdate)
        {
            long lVal = 0;

            if (IsInRange((int)nSide, 0, 99, true, true))
            {
                lVal = mCadPiece.GetRelCompute(nSide);
                if (lVal != mRelCompute[nSide + 1])
                {
                    if (bUpdate)
                    {
                        mRelCompute[nSide + 1] = lVal;
                    }
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if ((nSide == -1) || (nSide == -3))
            {
                lVal = mCadPiece.GetRelCompute(-1);
                if (lVal != mRelCompute[0])
                {
                    if (bUpdate)
                    {
                        if (nSide == -1)
                        {
                            mRelCompute[0] = lVal;
                        }
                        else
                        {
                            // For -3 a mismatch in slot 0 re-snapshots every slot, not just slot
                            // 0.
                            UpdateRelPezzo(nSide);
                        }
                    }
                    return false;
                }
                else if (nSide != -3)
                {
                    return true;
                }
                else
                {
                    // Sides are checked in order and the loop stops at the first mismatch; with
                    // bUpdate, the whole array is then refreshed through UpdateRelPezzo(-3).
                    for (short k = 0; k <= 99; k++)
                    {
                        lVal = mCadPiece.GetRelCompute(k);
                        if (lVal != mRelCompute[k + 1])
                        {
                            if (bUpdate)
                            {
                                UpdateRelPezzo(nSide);
                            }
                            return false;
                        }
                    }
                    return true;
                }
            }

            // Unrecognised side codes always report a change.
            return false;
        }

        internal static void InitActualPezzo()
        {
            // inizializziamo le variabili shared relative al pezzo attuale ...
            //
            if (mCadPiece != null)
            {
                // The password level is written while the piece is still open, before FileClose.
                mCadPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
                mCadPiece.FileClose();
            }
            // From here every field of the current piece goes back to its empty default, so a
            // later ReadActualPezzo(true) starts from a known state.
            mPrgTipo = CAD_PIECETYPE.CADNone;        // tipo di un elemento facente parte dell'albero
            m_PrgRelease = 200;        // livello di release del programma
            mNewProgram = false;       // non e' nuovo se e' aperto ...
            m_PrgPathName = string.Empty;
            m_PrgPathImport = string.Empty;
            mPrgUnit = 0;
            mPrgSectionDim = 0;
            mPrgDim[0] = 0;
            mPrgDim[1] = 0;
            mPrgDim[2] = 0;
            mPrgLevelR = 0;
            mPrgLevelW = 0;
            mPrgStructEXE.Initialize();
            mPrgStructWRAP.Initialize();
            mHideSecLook = false;
            mPrgCrypto = 0;
            mPrgBitCrypto = 0;
            mSaveCrypto = 0;
            mSaveBitCrypto = 0;
            for (int k = 0; k < mRelCompute.Length; k++)
            {
                // -1 marks a slot that holds no snapshot yet; UpdateRelPezzo(-3) in
                // ReadActualPezzo fills it.
                mRelCompute[k] = -1;
            }
            // Year 1, January 1 is the same value as DateTime.MinValue.
            m_lastDateTime = new DateTime(1, 1, 1);
            m_lastPrgLength = 0;
            //
            // stato pezzo corrente
            mViewUseVPrint = false;    // utilizzo della viewport di stampa BMP da processo esterno
            mViewActO = false;         // visibilita' layer azzurro
            mViewActV = false;         // visibilita' layer viola 
            mViewActR = false;         // visibilita' layer rosso 
            //
            m_actSetting.Initialize();
            // -1 selects the whole-piece branch of ReadActualPezzo instead of the single-face
            // branch.
            mActualFace = -1;          // faccia visualizzata ==> -1 ==> ALL
            mActFaceType[0] = 0;            // tipo di faccia visualizzata
            mActFaceType[1] = 0;
            mActFaceType[2] = 0;
            mActFaceType[3] = 0;
            mActFaceVertX = 0;
            nActFaceXY = 0;
            m_FaceAngle[0] = -45.0;
            m_FaceAngle[1] = 45.0;
            m_FaceAngle[2] = 0.0;
            nLavActFace = 0;                  // numero di lavorazioni nel pezzo facce tutte ...
            nLavActFace_Free = 0;             // numero di lavorazioni libere nella faccia attiva
            nLavActFace_Slave = 0;            // numero di lavorazioni slave nella faccia attiva      
            // Fresh instances replace the previous work line and filters, so nothing from the
            // closed piece survives.
            stcActualLine = new PieceOneLav();
            //
            // in apertura setta default vuoto
            mstFilterMatch = new SET_FILTERMATCH();
            mstFilterSnap = new SET_FILTERMATCH();
            //
            // inizializziamo l'eventuale parametro modellatore
            mModelPrg[0].Initialize(true);
            //
            // definizione eventuale editing da programmi esterni ... sempre attiva inizialmente ..
            mbApprendiQuotaXY = false;
            mbIsCommandXY = false;
            mbApprendiXYZ = false;            // apprendimento XY o solo XY
            //
        }

        // ---------------------------- FUNZIONI GESTIONE FILE CORRENTE ----------------------------
        internal static void ReadActualPezzo(bool bInitPezzo = false)
        {
            // carichiamo i parametri del pezzo corrente ...
            //
            string stErr = CmnStr.Txt_TabMem;
            //
            if (bInitPezzo)
            {
                // With bInitPezzo the view is forced back to the whole piece, and the method
                // returns early, leaving the other fields untouched, when the object holds no
                // piece.
                mPrgTipo = CAD_PIECETYPE.CADNone;        // tipo di un elemento facente parte dell'albero
                mActualFace = -1;          // faccia visualizzata ==> -1 ==> ALL
                //
                if (!mCadPiece.IsPiece)
                    return;
            }
            //
            if (mActualFace == -1)
            {
                // Whole-piece branch: it reads type, dimensions, passwords, encryption, execute
                // and wrap structs and attributes, then returns at the end without touching face
                // data.
                mPrgTipo = mCadPiece.PieceType;
                mCadPiece.GetDims(ref mPrgUnit, ref mPrgDim[0], ref mPrgDim[1], ref mPrgDim[2], ref stErr);
                // Txt_TabMem is put on both sides of the dimension text, so a search for a token
                // sees the same delimiter at the start and at the end.
                stErr = CmnStr.Txt_TabMem + stErr + CmnStr.Txt_TabMem;
                mPrgSectionDim = 0;
                if (mEnSecDim)
                {
                    // When section dimensions are enabled and the text contains Txt_QUOTA, the
                    // second dimension is copied into the third and one section is declared.
                    if (stErr.IndexOf(CmnStr.Txt_QUOTA) >= 0)
                    {
                        mPrgDim[2] = mPrgDim[1];
                        if (mEnSecDim)
                            mPrgSectionDim = 1;          // inseriamo una sezione dimensioni fittizia ...
                    }
                }
                mPrgLevelR = mCadPiece.PiecePassR;
                mPrgLevelW = mCadPiece.PiecePassW;
                // The write level is raised to at least the read level, for example R=3 and W=1
                // give W=3.
                if (mPrgLevelW < mPrgLevelR)
                    mPrgLevelW = mPrgLevelR;
                //
                if (mPrgTipo == CAD_PIECETYPE.CADPiece)
                {
                    // Encryption is queried only for CADPiece; every other type gets both values
                    // cleared.
                    mPrgCrypto = mCadPiece.PieceCrypted(ref mPrgBitCrypto);
                }
                else
                {
                    mPrgCrypto = 0;
                    mPrgBitCrypto = 0;
                }
                //
                mCadPiece.GetPieceExecute(ref mPrgStructEXE);
                mCadPiece.GetPieceWrap(ref mPrgStructWRAP);
                // verifichiamo la presenza delle sezioni ATTR per inserire nella dlg le sezioni hidden ...
                mHideSecLook = mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FACE);
                mStrSecLook = CmnStr.Txt_TabMem;
                if (mHideSecLook)
                {
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_ECC))
                        mStrSecLook += CmnStr.Txt_ATTR_ECC;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FTT))
                        mStrSecLook += CmnStr.Txt_ATTR_FTT;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FBB))
                        mStrSecLook += CmnStr.Txt_ATTR_FBB;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FLL))
                        mStrSecLook += CmnStr.Txt_ATTR_FLL;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FRR))
                        mStrSecLook += CmnStr.Txt_ATTR_FRR;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FTL))
                        mStrSecLook += CmnStr.Txt_ATTR_FTL;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FTR))
                        mStrSecLook += CmnStr.Txt_ATTR_FTR;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FBL))
                        mStrSecLook += CmnStr.Txt_ATTR_FBL;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_FBR))
                        mStrSecLook += CmnStr.Txt_ATTR_FBR;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_EHT))
                        mStrSecLook += CmnStr.Txt_ATTR_EHT;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_EHHT))
                        mStrSecLook += CmnStr.Txt_ATTR_EHHT;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_EHB))
                        mStrSecLook += CmnStr.Txt_ATTR_EHB;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_EHL))
                        mStrSecLook += CmnStr.Txt_ATTR_EHL;
                    if (mCadPiece.GetPieceAttribute(CmnStr.St_ATTR_EHR))
                        mStrSecLook += CmnStr.Txt_ATTR_EHR;
                }
                // A result shorter than two characters is cleared to an empty string.
                if (mStrSecLook.Length < 2)
                    mStrSecLook = "";
                //
                if (bInitPezzo)
                {
                    // On first load the encryption values just read are copied, the settings of
                    // the active piece are read, and every change counter is snapshotted, so later
                    // CompareRelPezzo calls start from a match.
                    mSaveCrypto = mPrgCrypto;
                    mSaveBitCrypto = mPrgBitCrypto;
                    //
                    ReadSectSpecPiece(true, ref m_actSetting);
                    // memorizziamo tutto ...
                    UpdateRelPezzo(-3);
                    //
                    mViewUseVPrint = false;
                }
                return;
            }
            //
            // ricarichiamo i parametri della faccia attiva di stampa ....
            //
            short xLav = 0;
            short nLavs = 0;
            // Face branch: it reads geometry and graphic data for mActualFace, then
            // ScriveGeoFaceFlags runs on those values.
            mCadPiece.GetGeoSide(mActualFace, ref mActSideGet, 0);
            //
            mCadPiece.GetGrafSide(mActualFace, ref mActFaceVertX, ref nActFaceXY, ref xLav, ref nLavs);
            ScriveGeoFaceFlags();

            // LavsCount returns the total number of works and fills in the free and slave counts
            // through its ref arguments.
            nLavActFace = mCadPiece.LavsCount(mActualFace, ref nLavActFace_Free, ref nLavActFace_Slave);
            //
            stcActualLine.numProg = 0;
            if (nLavActFace_Free > 0)
            {
                stcAddrLav.Initialize();
                mCadPiece.GetInfoLav(stcAddrLav, ref stcActualLine);
            }
        }
        
        /// <summary>
        /// All three views start on and are only turned off by the tests below; mIsView2D stays
        /// true, so only mIsViewShow can trigger the reset at the end.
        /// </summary>
        internal static void SetMenuViewForPiece()
        {
            // per vedere o non le viste di anteprima ...
            mIsViewBOX = true;
            mIsView2D = true;
            mIsViewShow = true;
            // A non-CADPiece with no faces loses the box view, and it loses the preview too when
            // neither the geometry section nor the side-0 section is enabled.
            if ((mStrFaces.Length < 1) && (mPrgTipo != CAD_PIECETYPE.CADPiece))
            {
                mIsViewBOX = false;
                if ((mEnSecGeo == false) && (mEnSecSide0 == false)) // una qualunque sezione di programmazione abilitata ...
                    mIsViewShow = false;
            }
            // A model with side 0 enabled but mEnF0_Sides at 0 has nothing to preview.
            if ((mPrgTipo == CAD_PIECETYPE.CADModel) && (mEnSecSide0 == true) && (mEnF0_Sides == 0))
            {
                mIsViewShow = false;
            }
            if ((mIsViewShow == false) || ((mIsViewBOX == false) && (mIsView2D == false)))
            {
                // These two flags are only cleared here, never set.
                mViewShow = false;
                mViewSides = false;
            }
        }

        /// <summary>
        /// Reads from the active piece or the auxiliary one; actSetting is reset first, so a
        /// disabled field or an empty note value leaves that field at its default.
        /// </summary>
        internal static void ReadSectSpecPiece(bool bActPiece, ref SETPRGSET_SET actSetting)
        {
            //
            CadPezzo objPezzo = bActPiece ? mCadPiece : mAuxPiece;
            string stVar = String.Empty;
            int nVar = 0;
            short xVar = 0;

            // leggiamo i parametri sezione specifica del pezzo corrente ...
            actSetting.Initialize();

            // facoltativo attributo ... inteso come attributo speciale utensili ...
            if (m_enFieldATTR > 0)
            {
                // Numeric fields go through CastToInt with a fallback of 0 and are then narrowed
                // to short.
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_ATTR, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actAttr = (short)CadType.CastToInt(stVar, 0);

            }
            // facoltativo attributo NAMED ... inteso come attributo speciale utensili ...
            if (m_enFieldATTRNAMED > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_ATTRNAMED, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actAttrNamed = stVar.Trim();              //  non si puo piu' castare a int (v.2.4.4)..
            }
            // campo specifico ___GRAIN_ ...
            if (m_enFieldGRAIN > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_GRAIN, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actGrain = (short)CadType.CastToInt(stVar, 0);
            }
            // campo specifico ___EDGET_ ...
            if (m_enFieldEDGET > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_EDGET, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actEdgeTop = stVar.Trim();
            }
            // campo specifico ___EDGEB_ ...
            if (m_enFieldEDGEB > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_EDGEB, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actEdgeBottom = stVar.Trim();
            }
            // campo specifico ___EDGEL_ ...
            if (m_enFieldEDGEL > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_EDGEL, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actEdgeLeft = stVar.Trim();
            }
            // campo specifico ___EDGER_ ...
            if (m_enFieldEDGER > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_EDGER, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actEdgeRight = stVar.Trim();
            }
            // campo specifico ___NEST_ ...
            if (m_enFieldNEST > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_NEST, ref stVar, ref nVar, ref xVar);
                // NEST is reduced to 0 or 1, for example "5" gives 1 and "-2" gives 0.
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actNest = (short)(CadType.CastToInt(stVar, 0) > 0 ? 1 : 0);
            }
            // campo specifico ___USE_ ...
            if (m_enFieldUSE > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_USE, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actUse = (short)CadType.CastToInt(stVar, 0);
            }
            // campo specifico ___GRADD_ ...
            if (m_enFieldGRADD > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_GRADD, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actGradd = (short)CadType.CastToInt(stVar, 0);
            }
            // campo specifico ___CLRPREV_ ...
            if (m_enFieldCLRPREV > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_CLRPREV, ref stVar, ref nVar, ref xVar);
                // FromOle reads the integer as an OLE colour with red in the low byte, for example
                // 255 gives red.
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actClrPrev = System.Drawing.ColorTranslator.FromOle(CadType.CastToInt(stVar, 0));
            }
            // campo specifico ___TEXTUREPREV_ ...
            if (m_enFieldTEXTUREPREV > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_TEXTUREPREV, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actClrPieceNamed = stVar.Trim();
            } 
            // campo specifico ___SIDEPREV_ ...
            if (m_enFieldSIDEPREV > 0)
            {
                objPezzo.GetCstSector(CAD_PIECESECT.pezNote, CmnStr.St_SIDEPREV, ref stVar, ref nVar, ref xVar);
                if (!String.IsNullOrEmpty(stVar))
                    actSetting.actSidePrev = (short)CadType.CastToInt(stVar, 0);

            }
            return;
        }

        /// <summary>
        /// Sends the five filter parts to the chosen piece; if that piece is null, the call does
        /// nothing.
        /// </summary>
        internal static void SetFilterMatchPiece(SET_FILTERMATCH stFilter, bool bActPiece = true)
        {
            if (bActPiece && (mCadPiece != null))
            {
                mCadPiece.SetFilterMatch(stFilter.mstWork, stFilter.mstState, stFilter.mstProps,
                                         stFilter.mstPars, stFilter.mstList);
            } else if (!bActPiece && (mAuxPiece != null))
            {
                mAuxPiece.SetFilterMatch(stFilter.mstWork, stFilter.mstState, stFilter.mstProps,
                                         stFilter.mstPars, stFilter.mstList);
            }
            return;
        }
        // ---------------------------------- TECNOLOGIE SPECIALI SULLA FACCIA ATTIVA ----------------------------------
        internal static bool InitTecnoSpec(bool bForceInit, bool bUpdatePezzo = false, long maskUpdate = 0)
        {
            //
            if ((mCadTecno == null) && (maskUpdate == 0))
                return false;
            //
            bool bRet = true;
            string stPar = string.Empty;
            //
            long fPar = maskUpdate;
            // Only one setting is pushed per call: the numeric one is checked first, and the named
            // one only when the numeric one is disabled or already equal. If nothing changed and
            // bForceInit is false, the result is false.
            if (mCadTecno != null)
            {
                if (bForceInit)
                    mCadTecno.UpdatePar();
                //
                if ((m_enFieldATTR > 0) && (mCadTecno.Attrezzaggio != m_actSetting.actAttr))
                {
                    mCadTecno.Attrezzaggio = m_actSetting.actAttr;
                }
                else if ((m_enFieldATTRNAMED) > 0 && (String.Compare(mCadTecno.AttrezzaNamed, m_actSetting.actAttrNamed, true) != 0))
                {
                    mCadTecno.AttrezzaNamed = m_actSetting.actAttrNamed;
                } else if (!bForceInit)
                {
                    bRet = false;   // se non c'e' niente da ricaricare ...
                }
                // When a reload is due, bit 64 is added to the mask unless it is already set, for
                // example a mask of 3 becomes 67 and 64 stays 64.
                if ((bRet == true) && ((fPar & 64) == 0))
                    fPar += 64;
            } else
            {
                // With no tecno object, only a positive maskUpdate can turn the result back to
                // true; a negative mask gets past the early return but still yields false.
                bRet = false;
            }
            //
            if (maskUpdate > 0)
                bRet = true;    // forzatura aggiornamento ...
            //
            String stUpdate = CmnStr.St_UPDATE + fPar.ToString();
            //
            if (bRet && bUpdatePezzo && mCadPiece.IsPiece && (mActualFace == -1))
            {
                // se la faccia indicata e' quella attiva aggiorniamo il pezzo
                mCadPiece.PieceFunction(CAD_FNZTOOL.CADTool, stUpdate, 1, (short)0, string.Empty, ref stPar);
            }
            // The piece is sent St_UPDATE followed by the decimal mask only when updating is asked
            // for, a piece is loaded and the whole piece is being viewed.
            return bRet;
        }
        /// <summary>
        /// Sides accepted by IsInRange(0..6) use their own slot, sides above 6 share slot 7, and
        /// anything else uses slot 0. Setup reads mCopSetupSide and Lavorazione reads
        /// mCopPointSide.
        /// </summary>
        internal static short GetTecnoSide(short nSide, enTipoLav tipoWork, ref string stParams, ref string stProps)
        {
            //
            short nCode = 0;
            //
            if (IsInRange(nSide, 0, 6, false, true))
            {
                nCode = nSide;
            } else if (nSide > 6)
                nCode = 7;

            // The outputs are cleared before the work-type test, so every path that returns 0
            // leaves them empty.
            stParams = string.Empty;
            stProps = string.Empty;
            //
            if ((tipoWork != enTipoLav.Lavorazione) && (tipoWork != enTipoLav.Setup))
                return 0;
            //
            if (tipoWork == enTipoLav.Setup)
            {
                // A slot whose code is 0 or less falls back to slot 0, for example side 9 uses
                // slot 7 and then slot 0 if slot 7 is unset.
                if (mCopSetupSide[nCode].nCode <= 0)
                    nCode = 0;
                if (mCopSetupSide[nCode].nCode <= 0)
                    return 0;
                //
                stParams = mCopSetupSide[nCode].stParams;
                stProps = mCopSetupSide[nCode].stProps;
                //
                return mCopSetupSide[nCode].nCode;
            }
            //
            if (mCopPointSide[nCode].nCode <= 0)
                nCode = 0;
            if (mCopPointSide[nCode].nCode <= 0)
                return 0;
            //
            stParams = mCopPointSide[nCode].stParams;
            stProps = mCopPointSide[nCode].stProps;
            //
            return mCopPointSide[nCode].nCode;
        }

        internal static bool VerificaUtensileCono(short tecUnit, double qFi, double qLtool, 
                                                  double qAng, double qRflat, double qRad, ref double qLC)
        {
            //
            bool bRet = false;
            // Fills qLC with the length of the conical tip and returns true only when a cone could
            // be built; every other case returns false with qLC 0.
            qLC = 0;
            double qAngle = qAng;
            double qRfla = Math.Abs(qRflat);
            double qRadg = Math.Abs(qRad);
            //
            if ((qAngle > 0.01) && (qAngle < 89.9))
            {
                // Radii within the unit epsilon count as zero, and a flat radius takes precedence,
                // so the corner radius is then ignored.
                double qEps = CommonSet.EpsilonQuota(tecUnit);
                qAngle = RalneVo.CadGeos.v2.CadGeo.GeoAngle(CAD_ANGLE.ANGLE_RAD, CAD_ANGLE.KEEPPOS, qAngle);
                if (qRfla <= qEps)
                    qRfla = 0;
                if (qRadg <= qEps)
                    qRadg = 0;
                if (qRfla > qEps)
                    qRadg = 0;
                //
                if ((qRfla > qFi * 0.5 - qEps * 10) || (qRadg > qFi * 0.5 - qEps * 10))
                {
                    // non verifica il diametro punta ....
                    qAngle = 0;
                }
                // If either radius came within ten epsilons of half the diameter, the angle was
                // zeroed above and no cone is built.
                if (qAngle > 0.05)
                {
                    // costuiamo l'ipotetica base cono della punta ....
                    bRet = true;
                    //
                    if ((qRfla <= qEps) && (qRadg <= qEps))
                    {
                        // Sharp tip: the length is half the diameter divided by tan(angle), so the
                        // angle is measured from the tool axis; for qFi=10 at 45° this gives 5.
                        qLC = (qFi * 0.5) / Math.Tan(qAngle);
                    }
                    else if (qRfla > qEps)
                    {
                        // Flat tip: only the part outside the flat tapers, so qFi=10, flat 2 at
                        // 45° gives 3.
                        qLC = (qFi * 0.5 - qRfla) / Math.Tan(qAngle);
                    }
                    else
                    {
                        // Rounded tip: the arc's height is added to the straight taper beyond it;
                        // qFi=10 and radius 2 at 45° give 0.586 + 3.586 ≈ 4.17.
                        qLC = qRadg - qRadg * Math.Sin(qAngle) + ((qFi * 0.5 - qRadg * Math.Cos(qAngle)) / Math.Tan(qAngle));
                    }
                    // A negative result is clamped to zero.
                    if (qLC <= 0)
                        qLC = 0;
                }

            }

            return bRet;
        }

        internal static int GlobalTecnoIdx(string nameTecno)
        {
            // Returns -1 when global setups are off or the table is null.
            if (!mIsSetupGlobal || (mCopSetupGlobal == null))
            {
                return -1;
            } else
            {
                int iRet = 0;
                // A linear scan over the first MaxTecGlobal entries returns the first enabled
                // entry whose name matches by a case-sensitive, culture-aware String.Compare, and
                // -1 if none matches.
                for (iRet = 0;  iRet < CadPezzo.MaxTecGlobal; iRet++)
                {
                    if ((mCopSetupGlobal[iRet].bEnable > 0) && (String.Compare(mCopSetupGlobal[iRet].stName, nameTecno) == 0))
                        return iRet;
                }
            }
            return -1;
        }
    }
}
