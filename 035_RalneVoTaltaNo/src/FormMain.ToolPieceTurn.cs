using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    partial class FormMain
    {
        private bool ToolPieceTurn()
{
    if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
        return false;

    cntCommand.ReportCommand(CommonSet.m_stInputOpen + CommonSet.m_stCommandCaption + CommonSet.m_stInputClose, false, false, false);

    bool IsAlignRect = false;
    RalneVo.CadPiece.v2.CAD_SELLAV lavFilterType = 0;
    if (!CommonSet.mViewActive)
    {
        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(167, false), CommonSet.m_stCommandCaption,
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        CommonExitTool(-1, false, false, false);
        return false;
    }
    if (CommonSet.nLavActFace_Free == 0)
    {
        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168, false), CommonSet.m_stCommandCaption,
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        CommonExitTool(-1, false, false, false);
        return false;
    }
    RalneVo.CadPanelDraw.v2.enViewMode EntryViewSide = CommonSet.mDrawViewSide;
    CommonSet.mDrawViewSide = 0;
    if (!ToolFilterMatch(true, true, false, true, "", "", ref lavFilterType, true))
    {
        CommonSet.mDrawViewSide = EntryViewSide;
        CommonExitTool(-1, false, false, false);
        return false;
    }
    CommonSet.mDrawViewSide = EntryViewSide;
    ActiveCurLav(0, true, false, true); // Lavorazioni disattivate
    short WorkListID = 0;
    string stWork = "", stWorkTmp = "";
    RalneVo.CadGeos.v2.CAD_RECT3D auxRect = new RalneVo.CadGeos.v2.CAD_RECT3D();
    bool AuxPushed = true; // Lavorazione grafica aggiuntiva
    CommonSet.mCadPiece.GetRectLavs(CommonSet.m_stInputOpen + ((int)lavFilterType).ToString() + "," + CommonSet.mLineeForBig.ToString() +
        (CommonSet.mViewInOut ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(41252) : "") +
        (AuxPushed ? ",57" : ""), "", ref auxRect, ref stWorkTmp, ref stWork);
    if (AuxPushed && !string.IsNullOrEmpty(stWork))
        cntDraw.locPanel.PushWorkListAux(
            (short)(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace), stWork, 1, CommonSet.mColors[3].num_value);
    else
        AuxPushed = false;
    // assicura minimale dimensione quote forzata
    RalneVo.CadGeos.v2.CAD_PNT3D pnt3;
    double auxQuota = CommonSet.ConvertiQuota(1);
    if (auxRect.DIMX < auxQuota)
        auxRect.RectExpandeX(auxQuota);
    if (auxRect.DIMY < auxQuota)
        auxRect.RectExpandeY(auxQuota);
    pnt3 = new RalneVo.CadGeos.v2.CAD_PNT3D(auxRect.MC); // centro rettangolo lavorazione
    pnt3.z = 0;
    // imposta lavorazioni
    CommonSet.mquoteBuildXY[WorkListID, 0] = pnt3.x;
    CommonSet.mquoteBuildXY[WorkListID, 1] = pnt3.y;
    CommonSet.mquoteBuildXY[WorkListID++, 2] = pnt3.z;
    CommonSet.mquoteBuildXY[WorkListID, 0] = auxRect.LX;
    CommonSet.mquoteBuildXY[WorkListID++, 1] = auxRect.LY;
    CommonSet.mquoteBuildXY[WorkListID, 0] = auxRect.UX;
    CommonSet.mquoteBuildXY[WorkListID++, 1] = auxRect.UY;
    CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = 0;
    auxQuota = Math.Min(auxRect.DIMX, auxRect.DIMY) * 0.25;
    CommonSet.mquoteBuildXY[WorkListID, 0] = pnt3.x + auxQuota;
    CommonSet.mquoteBuildXY[WorkListID, 1] = pnt3.y;
    CommonSet.mquoteBuildXY[WorkListID, CommonSet.m_idAdd] = auxQuota;
    // init lavorazioni
    CommonSet.mquoteBuildXY[4, 0] = CommonSet.mquoteBuildXY[40, 0] = pnt3.x;
    CommonSet.mquoteBuildXY[4, 1] = CommonSet.mquoteBuildXY[40, 1] = pnt3.y;
    CommonSet.mquoteBuildXY[4, 2] = CommonSet.mquoteBuildXY[40, 2] = pnt3.z;
    CommonSet.mquoteBuildXY[5, 0] = CommonSet.mquoteBuildXY[3, 0];
    CommonSet.mquoteBuildXY[5, 1] = CommonSet.mquoteBuildXY[3, 1];
    CommonSet.mquoteBuildXY[5, CommonSet.m_idAdd] = CommonSet.mquoteBuildXY[5, 2] = 0;
    CommonSet.mquoteBuildXY[50, 0] = CommonSet.mquoteBuildXY[3, 0];
    CommonSet.mquoteBuildXY[50, 1] = CommonSet.mquoteBuildXY[3, 1];
    CommonSet.mquoteBuildXY[50, CommonSet.m_idAdd] = CommonSet.mquoteBuildXY[50, 2] = 0;
    CommonSet.InitAuxSnap(9, CommonSet.ConvertiQuota(CommonSet.mMarkerDim.num_value) / 2, auxRect);
    short i = 0;
    string stCommand = "", stCoord = string.Empty, stMess, TmpStr;
    CommonSet.mbIsCommandXY = true;
    SetFilterSnap(true);
    CommonSet.mQuoteLockXY.PntSet(CommonSet.mquoteBuildXY[0, 0], CommonSet.mquoteBuildXY[0, 1]);
    CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
    bool ExitNOK = false;
    short lastquoteIndex = 0;
    short[] quotePres = { 0, 0, 0 };
    string[] quoteValue = { "", "", "" };
    DisattivaVista3d(true, true, false);
    CommonSet.mbIsCommandXY = true;
    WorkListID = 6;

    short quoteMode = 0;
    while (true)
    {
        quoteMode = (short)CommonSet.IntValue(CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd]);
        stCommand = CommonSet.m_stInputOpen + (quoteMode == 0 ? CommonSet.m_stPlane : CommonSet.m_stQuote);
        //
        // ===== attivazione alla gestione puntamenti lavorazione
        //
        DisableForPanelXY(true, lastquoteIndex != 0, true, WorkListID, false);
        // ===== messaggio di comando specifico
        if (quoteMode == 0)
            stMess = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(177100) + CommonSet.LeggiMessaggio(652, false);
        else
            stMess = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(177112) + CommonSet.LeggiMessaggio(651, false);
        stMess += CommonSet.m_stInputOpen + CommonSet.LeggiMessaggio(1048, false);
        stMess += CommonSet.m_stInputOpen + CommonSet.LeggiMessaggio(1008, false);
        stMess += CommonSet.m_stInputClose + CommonSet.LeggiMessaggio(1009, false) + CommonSet.m_stInputClose;
        cntCommand.ReportCommand(stMess, false, false, true);
        CommonSet.mSnap3D = true;
        // attiva il popup
        cntDraw.EnablePopupXY(stCommand, quotePres, quoteValue, CommonSet.m_stExit, false);
        //
        // ===== attiva il prelievo delle coordinate
        //
        do
        {
            if (quoteMode == 0 && (string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) ? 0 : (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, CommonSet.m_stPlane) ? -1 : 0)) < 0)
            {
                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = 1;
                quoteMode = -1;
                break;
            }
            else if (quoteMode != 0 && (string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) ? 0 : (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, CommonSet.m_stQuote) ? -1 : 0)) < 0)
            {
                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = 0;
                quoteMode = -1;
                break;
            }
            cntDraw.GetKeySnap(CommonSet.m_stExit, true, true); // immissioni di tastiera
            cntDraw.GetKeySnap(CommonSet.m_stEnter, true, true); // immissioni di tastiera

            cntDraw.GetKeySnap(CommonSet.mVistaKey, true, false); // switch vista 3d

            cntDraw.GetKeySnap(CommonSet.mDynKey, true, false); // switch modalita' dinamica

            cntDraw.GetKeySnap(CommonSet.mFaceSwapKey, true, false); // switch falda corrente

            cntDraw.GetKeySnap(CommonSet.mFilterKey, true, false); // switch piani filtri "#"
            CommonSet.mbsPlaneCmd = string.Empty;
            Application.DoEvents();
        } while (CommonSet.mbApprendiQuotaXY);
        //
        // ===== controlla cosa è stato immesso
        //
        stCoord = CommonSet.mbsPlaneQuotaXY;
        if (quoteMode >= 0 && string.IsNullOrEmpty(stCoord))
        {
            ExitNOK = true;
            break;
        }
        //
        // ===== disabilita il tutto
        //
        EnableAfterPanelXY(false, false);
        if (quoteMode >= 0)
        {
            if (String.Compare(stCoord, CommonSet.m_stQuoteEnd) == 0)
                break;  // termina l'input delle quote
            else
                if (CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] == 0) // imposta 50 come ultimo 40
            {
                CommonSet.mquoteBuildXY[50, 0] = CommonSet.mquoteBuildXY[50, 0] - CommonSet.mquoteBuildXY[40, 0] + CommonSet.mquoteBuildXY[4, 0];
                CommonSet.mquoteBuildXY[50, 1] = CommonSet.mquoteBuildXY[50, 1] - CommonSet.mquoteBuildXY[40, 1] + CommonSet.mquoteBuildXY[4, 1];
                CommonSet.mquoteBuildXY[40, 0] = CommonSet.mquoteBuildXY[4, 0];
                CommonSet.mquoteBuildXY[40, 1] = CommonSet.mquoteBuildXY[4, 1];
                CommonSet.mquoteBuildXY[40, 2] = CommonSet.mquoteBuildXY[4, 2];
            }
            else
            {
                CommonSet.mquoteBuildXY[50, 0] = CommonSet.mquoteBuildXY[5, 0];
                CommonSet.mquoteBuildXY[50, 1] = CommonSet.mquoteBuildXY[5, 1];
                CommonSet.mquoteBuildXY[50, 2] = CommonSet.mquoteBuildXY[5, 2];
                CommonSet.mquoteBuildXY[50, CommonSet.m_idAdd] = CommonSet.mquoteBuildXY[5, CommonSet.m_idAdd];
            }
            ++lastquoteIndex;
        }
    }
    if (AuxPushed)
        cntDraw.locPanel.PopWorkListAux((short)(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace), 1);
    if (ExitNOK)
    {
        CommonExitTool(-1, false, false, false);
        return false;
    }
    SetAllStatusFree(1);
    TmpStr = CommonSet.LeggiMessaggio(790, false).Replace(CommonSet.m_stInputClose, CommonSet.m_stInputOpen + CommonSet.m_stCommandCaption + CommonSet.m_stInputClose);
    TmpStr += CommonSet.m_stInputSep + CommonSet.SelectLavMessaggio(CommonSet.bSelectedMatch ? RalneVo.CadPiece.v2.CAD_SELLAV.SELEZIONATE : lavFilterType);
    if (IsAlignRect)
        TmpStr += CommonSet.m_stSep + CommonSet.LeggiMessaggio(794, false);
    cntCommand.ReportCommand(TmpStr, false, false, false); // Attesa lavorazione
    //
    // ===== preparazione al termine o iterazione
    //
    string DllErr = "", fltOld = CommonSet.m_stInputOpen + ((int)lavFilterType).ToString();
    if (lavFilterType == RalneVo.CadPiece.v2.CAD_SELLAV.LINEA_APERTA)
        CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);

    stWorkTmp = string.Empty;
    auxQuota = Math.Abs(CommonSet.mquoteBuildXY[40, 0] - CommonSet.mquoteBuildXY[0, 0]);
    if (!CommonSet.IsMisuraNull(auxQuota))
    {
        stWorkTmp += CommonSet.m_stLX + CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[40, 0]) + CommonSet.m_stInputSep;
        pnt3.x = CommonSet.mquoteBuildXY[40, 0];
    }
    auxQuota = Math.Abs(CommonSet.mquoteBuildXY[40, 1] - CommonSet.mquoteBuildXY[0, 1]);
    if (!CommonSet.IsMisuraNull(auxQuota))
    {
        stWorkTmp += CommonSet.m_stLY + CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[40, 1]) + CommonSet.m_stInputSep;
        pnt3.y = CommonSet.mquoteBuildXY[40, 1];
    }
    auxQuota = Math.Abs(CommonSet.mquoteBuildXY[40, 2] - CommonSet.mquoteBuildXY[0, 2]);
    if (!CommonSet.IsMisuraNull(auxQuota))
        stWorkTmp += CommonSet.m_stLZ + CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[40, 2]) + CommonSet.m_stInputSep;
    lastquoteIndex = 0;
    if (!string.IsNullOrEmpty(stWorkTmp))
        lastquoteIndex = 1;
    if (Math.Abs(CommonSet.mquoteBuildXY[50, 2]) > 0.001)
        lastquoteIndex += 2;
    // ===== salva il pezzo dopo la modifica (tool)
    if ((lastquoteIndex & 1) > 0)
    {
        stWorkTmp += CommonSet.m_stCloseVect;
        if (CommonSet.IsFaceSIDE0)
            stWorkTmp += CommonSet.m_stInputSep + CommonSet.m_stViewProgram + CommonSet.mFaceF0_View.ToString();
        i = CommonSet.mCadPiece.Tool(RalneVo.CadPiece.v2.CAD_TOOL.TRASLA, fltOld + ((lastquoteIndex & 2) > 0 ? CommonSet.m_stInputSep + CommonSet.m_FilterAuto : ""),
           "", stWorkTmp, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref DllErr);
    }
    if (Math.Abs(CommonSet.mquoteBuildXY[50, 2]) > 0.001)
    {
        stWorkTmp = CommonSet.FormattaQuota(pnt3, CommonSet.m_stVectStart, 0) + CommonSet.m_stInputSep +
            hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(65154) + CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[50, 2]) + CommonSet.m_stInputSep;
        if (CommonSet.IsFaceSIDE0)
            stWorkTmp += CommonSet.m_stInputSep + CommonSet.m_stViewProgram + CommonSet.mFaceF0_View.ToString();
        // ===== salva il pezzo dopo la modifica (tool)
        fltOld += ((lastquoteIndex & 1) > 0 ? CommonSet.m_stInputSep + CommonSet.m_FilterAuto : "");
        i = CommonSet.mCadPiece.Tool(RalneVo.CadPiece.v2.CAD_TOOL.RUOTA, fltOld,
           "", stWorkTmp, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref DllErr);
    }
    CommonExitTool(i, !string.IsNullOrEmpty(DllErr), false, false);
    return true;
}
    }
}
