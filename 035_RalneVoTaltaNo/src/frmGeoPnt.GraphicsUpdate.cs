/*
 * Turns the dialog's point, curve and resolution inputs into a side definition and writes it into
 * the auxiliary piece model. It then reads back the resolved geometry, shows either an error
 * message or a coordinates-and-dimensions summary, and redraws the 3D preview. There are three
 * paths: a plain side, a side that belongs to a surface (items replayed one by one), and working
 * mode, where a resolver turns the concatenated parameter string into absolute points first. State
 * is shared through the form's fields (stSideSet, stSideSetAux, stSideGet, stSideGetXYZ,
 * m_szPparCOP, mFaceDim, bOkGrafica). The settings must be written before they are read back, and
 * the read-back must come before the summary text and the drawing.
 */
#pragma warning disable CA1416
namespace RalneVo.TaltaNo
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadOpti.v2;
    using RalneVo.CadPanelDraw.v2;

    /// <summary>
    /// Riepilogo di descrizione per frmGeoPnt.
    /// </summary>
    public partial class frmGeoPnt : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pass bValid false after inputs change: the parameter string and stSideSet fields are
        /// rebuilt from the controls and bOkGrafica is cleared. With bValid true nothing is rebuilt
        /// and, for surface sides, the SetGeoSurf calls are skipped because bOkGrafica is already
        /// true from the previous run.
        /// </summary>
        private void    UpdateGrafica(bool bValid)
        {
            // nRet ends up holding the error code to display; any non-zero value selects the error
            // branch further down. It is also passed as a throwaway output to IsSurfaceSide.
            short           nRet = 0;
            int             i;
            int             iDesc;
            double          fTmp = 0;
            string          stError = string.Empty;
            string          stP = string.Empty,stMode = string.Empty;
            short           oldErrorSf;
            
            // stSideSetAux starts as the current stSideSet; for a surface item other than the
            // first it is the value sent to SetGeoSurf and then assigned back to stSideSet.
            stSideSetAux = stSideSet;

            if (!bValid)
            {// cambiati parametri
                // Clearing the flag makes the surface branch below resend its geometry and replay
                // every item.
                bOkGrafica = false;
                // Editing an existing surface item (nItemSurface above zero) clears isNewSurface.
                if (isSideSurface == true && nItemSurface > 0) isNewSurface = false;

                // componi parametri
                m_szPparCOP = string.Empty;
            
                // In working mode a leading entry is added. When nIDRel is 98 it ends with
                // sPAR_TEXTPNT; otherwise it ends with sPAR_SIDEREL followed by the related side
                // id and sPAR_INT, or only sPAR_INT when nIDRel is -1 or lower.
                if (bFromWork == true)
                {
                    if (stSideSet.nIDRel == 98) m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + 8090.ToString() + CommonSet.sPAR_STRONLY + 8097.ToString() + CommonSet.sPAR_TEXTPNT;
                    else m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + 8090.ToString() + CommonSet.sPAR_STRONLY + 8097.ToString() + CommonSet.sPAR_SIDEREL + ((stSideSet.nIDRel > -1) ? stSideSet.nIDRel.ToString() + CommonSet.sPAR_INT : CommonSet.sPAR_INT);
                }

                // Point and mode strings are emptied first, so points skipped by the loop below
                // keep empty definitions.
                stSideSet.stModeP1 = string.Empty;
                stSideSet.stModeP2 = string.Empty;
                stSideSet.stModeP3 = string.Empty;
                stSideSet.stP1 = string.Empty;
                stSideSet.stP2 = string.Empty;
                stSideSet.stP3 = string.Empty;
                // The resolution dimension and the Z orientation flag (1 when optZeta is checked)
                // go both into stSideSet and into the parameter string as the CHK_RESOL and
                // MOD_RESOL entries.
                stSideSet.stDimS = CadType.CastStFromObj(txtSf.Value);
                stSideSet.nOrZ = (short)((optZeta.Checked == true) ? 1 : 0);
                m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + ((int)EnumFreePnt.CHK_RESOL).ToString() + CommonSet.sPAR_STRONLY + stSideSet.nOrZ.ToString() + CommonSet.sPAR_STR + ((int)EnumFreePnt.MOD_ORZ).ToString() + CommonSet.sPAR_STRONLY + stSideSet.stDimS + CommonSet.sPAR_TEXTPNT;

                // Tangency flags are stored as 1 when the toggle is checked, else 0.
                stSideSet.nIniTan = (short)(btnIni.Checked == true ? 1:0);
                stSideSet.nOutTan = (short)(btnOut.Checked == true ? 1:0);

                // The sign of the radius carries the checkbox state. Unchecked with text 25 gives
                // "-25"; checked with empty text gives sPAR_0; unchecked and empty stays empty;
                // checked with a value is kept as typed.
                stMode = CadType.CastStFromObj(txtRad.Value);
                if (chkRad.Checked == false && !string.IsNullOrEmpty(stMode)) stMode = "-" + stMode; else if (chkRad.Checked == true && string.IsNullOrEmpty(stMode))stMode = CommonSet.sPAR_0;
                stSideSet.stCurveRad = stMode;
                // The four curve options are stored as 0/1 flags.
                stSideSet.nCurvePl = (short)((chkRadPl.Checked == true) ? 1 : 0);
                stSideSet.nCurveZ = (short)((chkRadZ.Checked == true) ? 1 : 0);
                stSideSet.nCurveL = (short)((chkRadL.Checked == true) ? 1 : 0);
                stSideSet.nCurveM = (short)((chkRadM.Checked == true) ? 1 : 0);

                // Each pass builds one point: i = 0, 1, 2 for P1, P2, P3.
                for (i = 0; i < 3; i++)
                {
                    // While editing a surface item only one point is rebuilt: P2 when nAxeSurface
                    // is 0, P3 otherwise.
                    if (isSideSurface == true && nItemSurface > 0 && ((nAxeSurface == 0 && i != 1) || (nAxeSurface > 0 && i != 2))) continue;    // sono in modifica Surface ma non attivo questo SIDE

                    // iDesc is the id of the point's X entry; Y and Z use iDesc + 1 and iDesc + 2
                    // in the entries below.
                    iDesc = (i == 0 ? (int)EnumFreePnt.P1_REL_POINT : i == 1 ? (int)EnumFreePnt.P2_REL_POINT : (int)EnumFreePnt.P3_REL_POINT);
                    stP = string.Empty;stMode = string.Empty;

                    string stx;
                    string sty;
                    string stz;
                    int gruppo;
                    // gruppo selects the input mode: 0 absolute, 1 relative with a reference
                    // choice per axis, 2 polar. Only P3 has a third option button, so gruppo 2 can
                    // only occur for i = 2.
                    if (i == 0)
                        gruppo = (opzP00.Checked == true ? 0 : 1);
                    else if(i == 1)
                        gruppo = (opzP10.Checked == true ? 0 : 1);
                    else
                        gruppo =  (opzP20.Checked == true ? 0 : (opzP21.Checked == true ? 1 : 2));
                    // Absolute mode leaves stMode empty, so the point's mode string is stored
                    // empty.
                    if (gruppo == 0)
                    {// relativo assoluto
                        if (i == 0)
                        {
                            stx = CadType.CastStFromObj(txtX00.Value);
                            sty = CadType.CastStFromObj(txtY00.Value);
                            stz = CadType.CastStFromObj(txtZ00.Value);
                        }
                        else if (i == 1)
                        {
                            stx = CadType.CastStFromObj(txtX10.Value);
                            sty = CadType.CastStFromObj(txtY10.Value);
                            stz = CadType.CastStFromObj(txtZ10.Value);
                        }
                        else
                        {
                            stx = CadType.CastStFromObj(txtX20.Value);
                            sty = CadType.CastStFromObj(txtY20.Value);
                            stz = CadType.CastStFromObj(txtZ20.Value);
                        }
                        // The point definition is sPAR_RelPntDef followed by x, y and z joined by
                        // sPAR_SEP.
                        stP = CommonSet.sPAR_RelPntDef + stx + CommonSet.sPAR_SEP + sty + CommonSet.sPAR_SEP + stz;

                        // Point i's mode entry id is P1_REL_MODE + i, so for P3 it is P1_REL_MODE
                        // + 2; the same offset scheme is used for the CHGX, CHGY and CHGZ ids.
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_MODE) + i).ToString() + CommonSet.sPAR_STRONLY + 8133.ToString() + CommonSet.sPAR_TEXTPNT;
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (iDesc).ToString() + CommonSet.sPAR_STRONLY + stx + CommonSet.sPAR_STR + (iDesc + 1).ToString() + CommonSet.sPAR_STRONLY + sty + CommonSet.sPAR_STR + (iDesc + 2).ToString() + CommonSet.sPAR_STRONLY + stz + CommonSet.sPAR_TEXTPNT;
                    }
                    else if (gruppo == 1)
                    {// relativo libero
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_MODE) + i).ToString() + CommonSet.sPAR_STRONLY + 8133.ToString() + CommonSet.sPAR_TEXTPNT;

                        int iX;
                        // X reference index from the point's own combo: 0 maps to the default
                        // token, 1 to the X token, and anything else, including -1 when nothing is
                        // selected, maps to the L token.
                        if (i == 0)
                        iX = lblX01.SelectedIndex;
                        else if (i == 1)
                        iX = lblX11.SelectedIndex;
                        else
                        iX = lblX21.SelectedIndex;
                        
                        if (iX == 0) stMode += CommonSet.sPAR_ValRelChgDef;
                        else if (iX == 1) stMode += CommonSet.sPAR_ValRelChgX;
                        else stMode += CommonSet.sPAR_ValRelChgL;
                             
                        // The raw selected index is what goes into the parameter string; for
                        // example, selection 1 sends "1" under the CHGX id of that point.
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_CHGX) + i).ToString() + CommonSet.sPAR_STRONLY + iX.ToString() + CommonSet.sPAR_TEXTPNT;

                        // Y reference index: 0 maps to the AccY token, 1 to the Y token, anything
                        // else to the M token.
                        int iY;
                        if (i == 0)
                        iY = lblY01.SelectedIndex;
                        else if (i == 1)
                        iY = lblY11.SelectedIndex;
                        else
                        iY = lblY21.SelectedIndex;
                        
                        // stMode grows by one token per axis, so in relative mode it ends up with
                        // three tokens in X, Y, Z order.
                        if (iY == 0) stMode += CommonSet.sPAR_ValRelChgAccY;
                        else if (iY == 1) stMode += CommonSet.sPAR_ValRelChgY;
                        else stMode += CommonSet.sPAR_ValRelChgM;
                                                       
                         m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_CHGY) + i).ToString() + CommonSet.sPAR_STRONLY + iY.ToString() + CommonSet.sPAR_TEXTPNT;                       
                         
                         // Z reference index: 0 maps to the AccZ token, 1 to the Z token, anything
                         // else to the N token.
                         int iZ;
                         if (i == 0)
                         iZ = lblZ01.SelectedIndex;
                         else if (i == 1)
                         iZ = lblZ11.SelectedIndex;
                         else
                         iZ = lblZ21.SelectedIndex;
                         if (iZ == 0) stMode += CommonSet.sPAR_ValRelChgAccZ;
                         else if (iZ == 1) stMode += CommonSet.sPAR_ValRelChgZ;
                         else stMode += CommonSet.sPAR_ValRelChgN;
                         
                         m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_CHGZ) + i).ToString() + CommonSet.sPAR_STRONLY + iZ.ToString() + CommonSet.sPAR_TEXTPNT;                      
                           
                        // The relative-mode coordinates come from the column-1 text boxes of the
                        // current point.
                        if (i == 0)
                        {
                            stx = CadType.CastStFromObj(txtX01.Value);
                            sty = CadType.CastStFromObj(txtY01.Value);
                            stz = CadType.CastStFromObj(txtZ01.Value);
                        }
                        else if (i == 1)
                        {
                            stx = CadType.CastStFromObj(txtX11.Value);
                            sty = CadType.CastStFromObj(txtY11.Value);
                            stz = CadType.CastStFromObj(txtZ11.Value);
                        }
                        else
                        {
                            stx = CadType.CastStFromObj(txtX21.Value);
                            sty = CadType.CastStFromObj(txtY21.Value);
                            stz = CadType.CastStFromObj(txtZ21.Value);
                        }
                        stP = CommonSet.sPAR_RelPntDef + stx + CommonSet.sPAR_SEP + sty + CommonSet.sPAR_SEP + stz;
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (iDesc).ToString() + CommonSet.sPAR_STRONLY + stx + CommonSet.sPAR_STR + (iDesc + 1).ToString() + CommonSet.sPAR_STRONLY + sty + CommonSet.sPAR_STR + (iDesc + 2).ToString() + CommonSet.sPAR_STRONLY + stz + CommonSet.sPAR_TEXTPNT;
                    }
                    else
                    {// cordinate polari
                        // Polar mode reads the P3 controls directly, which works because only i =
                        // 2 reaches this branch.
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_MODE) + i).ToString() + CommonSet.sPAR_STRONLY + 8133.ToString() + CommonSet.sPAR_TEXTPNT;
                        
                        // Six X choices; index 5 or higher, or -1 with no selection, falls to the
                        // CP token.
                        int iX=lblX22.SelectedIndex;
                        if (iX == 0) stMode += CommonSet.sPAR_ValRelPolMod;
                        else if (iX == 1) stMode += CommonSet.sPAR_ValRelPolSF;
                        else if (iX == 2) stMode += CommonSet.sPAR_ValRelPolX;
                        else if (iX == 3) stMode += CommonSet.sPAR_ValRelPolY;
                        else if (iX == 4) stMode += CommonSet.sPAR_ValRelPolZ;
                        else stMode += CommonSet.sPAR_ValRelPolCP;

                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_CHGX) + i).ToString() + CommonSet.sPAR_STRONLY + iX.ToString() + CommonSet.sPAR_TEXTPNT;

                        // Four Y choices; index 3 or higher, or -1, falls to the last
                        // perpendicular token.
                        int iY=lblY22.SelectedIndex;
                        if (iY == 0) stMode += CommonSet.sPAR_ValRelPolPerpNP;
                        else if (iY == 1) stMode += CommonSet.sPAR_ValRelPolPerpWP;
                        else if (iY == 2) stMode += CommonSet.sPAR_ValRelPolPerpADT;
                        else stMode += CommonSet.sPAR_ValRelPolPerpADT_;
                                                        
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (((int)EnumFreePnt.P1_REL_CHGY) + i).ToString() + CommonSet.sPAR_STRONLY + iY.ToString() + CommonSet.sPAR_TEXTPNT;

                        // There is no Z reference choice in polar mode, so stMode holds only two
                        // tokens here.
                        stx = CadType.CastStFromObj(txtX22.Value);
                        sty = CadType.CastStFromObj(txtY22.Value);
                        stz = CadType.CastStFromObj(txtZ22.Value);
                        stP = CommonSet.sPAR_RelPntDef + stx + CommonSet.sPAR_SEP + sty + CommonSet.sPAR_SEP + stz;
                        m_szPparCOP += CommonSet.sPAR_FREE_PNT_INS + (iDesc).ToString() + CommonSet.sPAR_STRONLY + stx + CommonSet.sPAR_STR + (iDesc + 1).ToString() + CommonSet.sPAR_STRONLY + sty + CommonSet.sPAR_STR + (iDesc + 2).ToString() + CommonSet.sPAR_STRONLY + stz + CommonSet.sPAR_TEXTPNT;
                    }
                    // The collected mode tokens and the point definition are copied into the
                    // matching pair of stSideSet fields.
                    if (i == 0)
                    {
                        stSideSet.stModeP1 = stMode;
                        stSideSet.stP1 = stP;
                    }
                    else if (i == 1)
                    {
                        stSideSet.stModeP2 = stMode;
                        stSideSet.stP2 = stP;
                    }
                    else
                    {
                        stSideSet.stModeP3 = stMode;
                        stSideSet.stP3 = stP;
                    }
                }
                // The edited item is packed with its start-tangency flag and curve settings into
                // stItemSurface. Items are numbered from 1, so item 1 uses slot 0.
                if (isSideSurface == true && nItemSurface > 0)
                {// aggiorna lo stSurfaceItem
                    stItemSurface[nItemSurface - 1] = ComponiItemSurface(((nAxeSurface == 0) ? stSideSet.stP2 : stSideSet.stP3), ((nAxeSurface == 0) ? stSideSet.stModeP2 : stSideSet.stModeP3), (short)((btnItemIni.Checked == true) ? 1 : 0), stSideSet.stCurveRad, stSideSet.nCurveZ, stSideSet.nCurveL, stSideSet.nCurveM, stSideSet.nCurvePl);
                }
                
            }// end cambiati parametri
 
            // The error box and both error pictures are reset before each evaluation, and only the
            // branches below set them again.
            txtError.Text = string.Empty;
            txtError.Image = null;
            picSf.Visible = false;
            picRad.Visible = false;
            
            stError = string.Empty;oldErrorSf=-1;
            // Plain side, not in working mode and not part of a surface.
            if (bFromWork == false && isSideSurface == false)
            {// riga senza surface
                // The side is written, then read back twice: flag 0 fills stSideGet (error codes)
                // and flag 1 fills stSideGetXYZ (coordinates used in the summary text).
                oldErrorSf = CommonSet.mAuxPiece.SetGeoSide( stSideSet, CommonSet.sCHK_RESOL, CommonSet.sMOD_RESOL, (short)1, (short)1);
                CommonSet.mAuxPiece.GetGeoSide(stSideSet.nID, ref stSideGet, 0);
                CommonSet.mAuxPiece.GetGeoSide(stSideSet.nID, ref stSideGetXYZ, (short)1);
                
                // The first non-zero code wins in this order: general, curve, dimensions. For
                // example nError 0 with nCurveError -3 gives nRet 3.
                nRet = System.Math.Abs(stSideGet.nError);
                if (nRet == 0) nRet = System.Math.Abs(stSideGet.nCurveError);
                if (nRet == 0) nRet = System.Math.Abs(stSideGet.nDimsError);
            }
            else if (bFromWork == false)
            {// riga in surface
                // The first surface line sends stSideSet itself and becomes the new auxiliary
                // copy; a later item sends stSideSetAux and then copies it back into stSideSet.
                if (nItemSurface == 0)
                {// aggiornamento prima linea della surface
                    if (bOkGrafica == false) oldErrorSf = CommonSet.mAuxPiece.SetGeoSurf(stSideSet, nAxeSurface, CommonSet.sCHK_RESOL, CommonSet.sMOD_RESOL, (short)1, (short)0);
                    stSideSetAux = stSideSet;
                }
                else
                {
                    if (bOkGrafica == false) oldErrorSf = CommonSet.mAuxPiece.SetGeoSurf(stSideSetAux, nAxeSurface, CommonSet.sCHK_RESOL, CommonSet.sMOD_RESOL, (short)1, (short)0);
                    stSideSet = stSideSetAux;
                }
                
                if (bOkGrafica == false)
                {
                    // Every stored item from 1 to nNumSurface is replayed. Each one is split back
                    // into point, mode and curve fields, its point goes into P2 or P3 according to
                    // the axis, and it is sent with a true flag only for the last item. If
                    // nNumSurface is 0 nothing is replayed.
                    for (i = 1; i <= nNumSurface; i++)
                    {// riaggiorna tutte le linee della surface a cui serve
                    	// The split results land directly in stSideSetAux's curve fields, so after
                    	// the loop stSideSetAux holds the last item's curve settings.
                    	SplitItemSurface(stItemSurface[i - 1], ref stP, ref stMode, ref stSideSetAux.nCurveTan, ref stSideSetAux.stCurveRad, ref stSideSetAux.nCurveZ, ref stSideSetAux.nCurveL, ref stSideSetAux.nCurveM, ref stSideSetAux.nCurvePl);
                        if (nAxeSurface == 0)
                        {
                            stSideSetAux.stP2 = stP;
                            stSideSetAux.stModeP2 = stMode;
                        }
                        else
                        {
                            stSideSetAux.stP3 = stP;
                            stSideSetAux.stModeP3 = stMode;
                        }
                        oldErrorSf = CommonSet.mAuxPiece.SetGeoSurf(stSideSetAux, (i >= nNumSurface), (short)1, (short)1);
                    }
                }

                // Only nCloseSurface is of interest here; nRet receives the other outputs and is
                // reset on the next line.
                CommonSet.mAuxPiece.IsSurfaceSide(stSideSet.nID, ref nRet, ref nCloseSurface, ref nRet, ref nRet);

                nRet = 0;
                // For an item, its own geometry supplies the error (general, then curve;
                // dimensions are not checked) and, when there is no error, the coordinates text
                // kept for the summary.
                if (nItemSurface > 0)
                {
                    CommonSet.mAuxPiece.GetGeoSide(stSideSet.nID, (short)nItemSurface, ref stSideGet, (short)1);
                    
                    nRet = System.Math.Abs(stSideGet.nError);
                    if (nRet == 0) nRet = System.Math.Abs(stSideGet.nCurveError);
                    if (nRet == 0)
                    {
                        stError = "XP = " + CommonSet.FormattaQuota(stSideGet.p1, (short)(iDec - 1)) + " ,YP = " + CommonSet.FormattaQuota(stSideGet.p2, (short)(iDec - 1)) + " ,ZP = " + CommonSet.FormattaQuota(stSideGet.p3, (short)(iDec - 1)) + "";
                        if (stSideGet.nIsArc > 0)
                        {
                            stError += " ,Curv=" + ((stSideGet.nCurvePl == 0) ? CommonSet.sCHK_RAGGIO : CommonSet.sCHK_RADZ) + " ,r=" + CommonSet.FormattaQuota(stSideGet.arcRad.rad, (short)(iDec - 1), false) + "";
                        }
                    }
                }
                // The whole side is read back again; only for the first surface line does its
                // error, including dimensions, decide nRet.
                CommonSet.mAuxPiece.GetGeoSide(stSideSet.nID, ref stSideGet, 0);
                CommonSet.mAuxPiece.GetGeoSide(stSideSet.nID, ref stSideGetXYZ, (short)1);
                
                if (nItemSurface == 0)
                {
                    nRet = System.Math.Abs(stSideGet.nError);
                    if (nRet == 0) nRet = System.Math.Abs(stSideGet.nCurveError);
                    if (nRet == 0) nRet = System.Math.Abs(stSideGet.nDimsError);
                }
            }
            else
            {// aggiornamento in working
                // stMode is reused here for the insertion-mode entry: MOD_PNT with sPAR_0 when
                // InsertMode is 0, else sPAR_1.
                stMode = CommonSet.sPAR_FREE_PNT_INS + ((int)EnumFreePnt.MOD_PNT).ToString() +
					     CommonSet.sPAR_STRONLY + ((InsertMode == 0) ? CommonSet.sPAR_0 : CommonSet.sPAR_1);
					     
			    object nRetObj = null;
                object[,] stRetObj = null;
					     
				// The resolver consumes the whole parameter string; its out value, when not null,
				// is treated as a two-dimensional result table.
				nRet = CommonSet.mCadPiece.ResolGeoIns(stMode, PieceIns.INS_LINEAR, m_szPparCOP,out nRetObj);
                
                if (nRetObj != null)stRetObj = (object[,])nRetObj;
                
                // The working copy drops its relation (nIDRel -1) and its point strings, so the
                // resolved coordinates written below define the side.
                stSideSetWork = stSideSet;
                stSideSetWork.nIDRel = -1;
                stSideSetWork.stModeP1 = string.Empty;
                stSideSetWork.stModeP2 = string.Empty;
                stSideSetWork.stModeP3 = string.Empty;
                stSideSetWork.stP1 = string.Empty;
                stSideSetWork.stP2 = string.Empty;
                stSideSetWork.stP3 = string.Empty;
                // At least 2 rows and 12 columns are required, and all indexes are taken from the
                // lower bounds. Row one, columns 3 to 11, holds P1, P2 and P3 as x, y, z triples;
                // row two, column 2, holds the resolution dimension.
                if (stRetObj != null && stRetObj.GetLength(0) >= 2 && stRetObj.GetLength(1) >= 12)
                {// ridefinisci sideset
                    int oz = stRetObj.GetLowerBound(0),oe = stRetObj .GetLowerBound(1);
                    stSideSetWork.stP1 = CommonSet.sPAR_RelPntDef + CommonSet.FormattaQuota((double)stRetObj[oz, oe + 3]) + CommonSet.sPAR_SEP + CommonSet.FormattaQuota((double )stRetObj [oz,oe + 4]) + CommonSet.sPAR_SEP + CommonSet.FormattaQuota((double )stRetObj [oz,oe + 5]);
                    stSideSetWork.stP2 = CommonSet.sPAR_RelPntDef + CommonSet.FormattaQuota((double)stRetObj[oz, oe + 6]) + CommonSet.sPAR_SEP + CommonSet.FormattaQuota((double )stRetObj [oz, oe + 7]) + CommonSet.sPAR_SEP + CommonSet.FormattaQuota((double )stRetObj [oz, oe + 8]);
                    stSideSetWork.stP3 = CommonSet.sPAR_RelPntDef + CommonSet.FormattaQuota((double)stRetObj[oz, oe + 9]) + CommonSet.sPAR_SEP + CommonSet.FormattaQuota((double )stRetObj [oz,oe + 10]) + CommonSet.sPAR_SEP + CommonSet.FormattaQuota((double )stRetObj [oz,oe + 11]);

                    ++oz;
                    stSideSetWork.stDimS = CommonSet.FormattaQuota((double)stRetObj[oz, oe + 2]);
                    ++oz;

                    // The length test comes first, so the third row is only read when it exists. A
                    // positive value in its first column means a radius group follows, and a value
                    // above 1 sets nCurveM.
                    if (stRetObj.GetLength(0) > 2 && CadType.CastToInt(stRetObj[oz, oe], 0) > 0)
                    {// c'e' il gruppo per descrivere il raggio
                        stSideSetWork.nCurveM = (short)((CadType.CastToInt(stRetObj[oz, oe], 0) > 1) ? 1 : 0);
                        stSideSetWork.stCurveRad = CommonSet.FormattaQuota((double)stRetObj[oz, oe + 1]);
                        stSideSetWork.nCurvePl = (short)CadType.CastToInt(stRetObj[oz, oe + 2], 0);
                        stSideSetWork.nCurveZ = (short)CadType.CastToInt(stRetObj[oz, oe + 3], 0);
                        stSideSetWork.nCurveL = (short)CadType.CastToInt(stRetObj[oz, oe + 4], 0);
                    }
                    
                    // The status returned by SetGeoSide is replaced straight away by the error
                    // codes read back from the side.
                    nRet = CommonSet.mAuxPiece.SetGeoSide(stSideSetWork, CommonSet.sCHK_RESOL, CommonSet.sMOD_RESOL, (short)1, (short)1);
                    CommonSet.mAuxPiece.GetGeoSide(stSideSetWork.nID, ref stSideGet, 0);
                    CommonSet.mAuxPiece.GetGeoSide(stSideSetWork.nID, ref stSideGetXYZ, (short)1);
                
                    nRet = System.Math.Abs(stSideGet.nError);
                    if (nRet == 0) nRet = System.Math.Abs(stSideGet.nCurveError);
                    if (nRet == 0) nRet = System.Math.Abs(stSideGet.nDimsError);
                }
                else
                {// errore nella collocazione punto ? poi intercetto sotto
                    stSideSetWork.nIDRel = stSideSet.nIDRel;
                    stSideSetWork.stP1 = CommonSet.sPAR_TEXTPNT;
                    if (stSideSet.nIDRel == -1)
                    {// punto libero (il primo)
                        stSideSetWork.stP2 = CommonSet.sPAR_FREE_PNTD2;
                        stSideSetWork.stP3 = CommonSet.sPAR_FREE_PNTD3;
                    }
                    else
                    {
                        stSideSetWork.stP2 = CommonSet.sPAR_RelPntDef + "0,0,0";
                        stSideSetWork.stP3 = CommonSet.sPAR_RelPntDef + "0,0,0";
                    }
                    CommonSet.mAuxPiece.SetGeoSide(stSideSetWork, CommonSet.sCHK_RESOL, CommonSet.sMOD_RESOL, (short)1, (short)1);
                    CommonSet.mAuxPiece.GetGeoSide(stSideSet.nID, ref stSideGet, 0);
                    CommonSet.mAuxPiece.GetGeoSide(stSideSet.nID, ref stSideGetXYZ, (short)1);
                    
                    // nRet is forced to 1 when the resolver reported success, so this path always
                    // shows an error.
                    if (nRet == 0) nRet = 1;
                }
            }
            // The message text comes from GetMsgError and LeggiMessaggio. The two pictures flag
            // curve and dimension errors separately from stSideGet, whichever code was shown.
            if (nRet != 0)
            {// error
                short        nGroup = 0;
                
                stError = CommonSet.mAuxPiece.GetMsgError(nRet, ref nGroup);
                
                txtError.Image = imageList1.Images[0];
                txtError.Text = CommonSet.sPAR_ERRORVAL + nRet.ToString() + CommonSet.sPAR_ERROR + CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece, nGroup, stError, false);
                nRet = (short)Math.Abs(stSideGet.nCurveError);
                if (nRet != 0) picRad.Visible = true;
                nRet = (short)Math.Abs(stSideGet.nDimsError);
                if (nRet != 0) picSf.Visible = true;
            }
            else if (bFromWork == false)
            {
                // The coordinates text is built only for a plain side or the first surface line.
                // For a later item the text from the item read-back is kept.
                if (isSideSurface == false || nItemSurface == 0)
                {
                    stError = "XP = " + CommonSet.FormattaQuota(stSideGetXYZ.p1, (short)(iDec - 1)) + " ,YP = " + CommonSet.FormattaQuota(stSideGetXYZ.p2, (short)(iDec - 1)) + " ,ZP = " + CommonSet.FormattaQuota(stSideGetXYZ.p3, (short)(iDec - 1)) + "";
                    if (stSideGetXYZ.nIsArc > 0)
                    {
                        stError += " ,Curv=" + ((stSideGetXYZ.nCurvePl == 0) ? CommonSet.sCHK_RAGGIO : CommonSet.sCHK_RADZ) + " ,r=" + CommonSet.FormattaQuota(stSideGetXYZ.arcRad.rad, (short)(iDec - 1), false) + "";
                    }
                }
                // A plain side uses the whole-side dimensions; a surface side asks for the
                // dimensions of item nItemSurface, which is 0 for the first line.
                if (isSideSurface == false)
                {
                 CommonSet.mAuxPiece.GetDimsSide(stSideSet.nID, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);   
                }
                else
                {
                    CommonSet.mAuxPiece.GetDimsSide(stSideSet.nID, (short)nItemSurface, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2], ref fTmp);
                }
                txtError.Image = imageList1.Images[1];
                // Dimensions are formatted with iDec - 1 decimals and joined with '*'. In working
                // mode without an error no text is set, so the box stays empty.
                txtError.Text = stError + CommonSet.sMsgOk + ((!isSideSurface) ? "MsgNoSurface" : "MsgSurface") + "MsgSideDims" + CommonSet.FormattaQuota(mFaceDim[0], mFaceDim[1], mFaceDim[2], (short)(iDec - 1), '*') + CommonSet.sMM;
            }
            // end calcolo errore

            // ridisegna grafica
            pbxPreview.locPanel.BeginUpdate();

            // A surface side passes the item index plus 1; a plain side passes 0.
            pbxPreview.DrawPiece3d(true, enViewMode.AXOMETRIC_VIEW, stSideSet.nID, (isSideSurface==true)?(short)((short)(nItemSurface)+1):(short)0, bDrawSidesModel);

            // When the side is related to another, the reference side's X and Y extents and a Z
            // length taken from mNormalLL are drawn as coloured axes, together with a rectangle at
            // the reference zero.
            if (stSideSet.nIDRel != -1)
            {
                CommonSet.mAuxPiece.GetGeoSide(stSideSet.nIDRel, ref stSideGetRef, 0);
                CommonSet.mAuxPiece.GetDimsSide(stSideSet.nIDRel, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);
                // For an arc reference, the X axis length is the planar XY distance between the
                // arc's two end points instead of the reported dimension.
                if (stSideGetRef.nIsArc > 0)
                {
                    mFaceDim[0] = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, stSideGetRef.p1, stSideGetRef.p2);
                }
                pbxPreview.locPanel.AddWorkLinear(stSideSet.nIDRel, stSideSet.nIDRel, new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(mFaceDim[0], 0, 0), 0, 0, 1, 0, pbxPreview.locPanel.ColorAxeX, 1);
                pbxPreview.locPanel.AddWorkLinear(stSideSet.nIDRel, stSideSet.nIDRel, new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(0, mFaceDim[1], 0), 0, 0, 1, 0, pbxPreview.locPanel.ColorAxeY, 1);
                pbxPreview.locPanel.AddWorkLinear(stSideSet.nIDRel, stSideSet.nIDRel, new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(0, 0, CommonSet.ConvertiQuota(CommonSet.mNormalLL.num_value, 0)), 0, 0, 1, 0, pbxPreview.locPanel.ColorAxeZ, 1);
                pbxPreview.locPanel.AddWorkRect(stSideSet.nIDRel, stSideSet.nIDRel, new CAD_PNT2D(0, 0), new CAD_PNT2D(mFaceDim[0], mFaceDim[1]), 0, 0, 1, 0, Color.Empty, CommonSet.mColors[CadCst.CAD_COL_RELZERO].num_value, false, enWorkState.IdleWork);
            }
            // Projection lines are drawn only for a plain straight side. GetPoliSide fills the
            // side's corner points, and lines are drawn only when the end point p3 differs from
            // strPY by more than the quota epsilon.
            if (isSideSurface == false && stSideGet.nIsArc == 0)
            {// disegno linea proiezione su asse X senza surface ed e' un segmento !!!!
                CommonSet.mAuxPiece.GetPoliSide(stSideSet.nID, ref strP0, ref strPX, ref strPXY, ref strPY, ref strPZ, ref nOnlyEdit);	
                if (CadPnt.PntEQPnt(stSideGet.p3, strPY, CommonSet.EpsilonQuota()) == false)
                {// punto non e' quello di partenza
                    WorkArgs wa = new WorkArgs();
                    
                    wa.Reset();
                    wa.PenStyle = enViewPenStyles.NETRHAL;
                    wa.PlaneFaceGeo = 1;
                    CommonSet.mAuxPiece.GetDimsSide(stSideSet.nID, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);	
                    // strPY is replaced by the projection of p3 onto the side. Two lines are then
                    // drawn from the origin and from (0, Y dimension, 0) to that point.
                    CommonSet.mAuxPiece.GetPntToSide(stSideSet.nID, 1, true, stSideGet.p3, ref strPY);	
                    pbxPreview.locPanel.AddWorkLinear(stSideSet.nID,stSideSet.nID,new CAD_PNT3D(0, 0, 0),strPY, 0, 0, 1, 0, Color.DarkGreen, true, wa);
                    pbxPreview.locPanel.AddWorkLinear(stSideSet.nID,stSideSet.nID,new CAD_PNT3D(0, mFaceDim[1], 0),strPY, 0, 0, 1, 0, Color.DarkGreen, true, wa);
                }
            }
            pbxPreview.locPanel.EndUpdate();
            
            // Setting the flag last means a later call with bValid true skips the surface resend
            // and replay.
            bOkGrafica = true;
        }
    }
}
#pragma warning restore CA1416
