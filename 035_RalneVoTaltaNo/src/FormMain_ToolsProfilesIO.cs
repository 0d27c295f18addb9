/*
 * Two ribbon-form command handlers build text commands from the user's choices and pass them to
 * the piece model through PrTool. Each handler reads and writes shared static state in CommonSet.
 * Each one first checks that state (piece present, free machining on the active face, linked
 * list), narrows the machining selection with ToolFilterMatch and then shows a dialog. It ends by
 * handing PrTool's result to CommonExitTool, as do the later early exits. ToolProfilesInOut seeds
 * mquoteBuildXY from the selected program's start or end point and proposes default profiles
 * before letting the user pick points. ToolProfilesAttach either applies the dialog text directly
 * or collects a sequence of XY points and issues one PrTool call per point.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadModel.v2;
using System.Runtime.InteropServices;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.TaltaNo;


namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region - IN OUT -

        /// <summary>
        /// Runs the in/out command: pre-checks, filter, default profile queries, the frmToolInOut
        /// dialog loop and a final PrTool call whose kind depends on the active tool key.
        /// </summary>
        private void ToolProfilesInOut()
        {
            // Leaves silently, with no message and no CommonExitTool call, when there is no piece
            // or IsFaceNoSIDE is set.
            if (CommonSet.mCadPiece.IsPiece == false || CommonSet.IsFaceNoSIDE == true)
                return;
            // Echoes the command caption, wrapped in begCommand and endCommand, to the command
            // panel.
            this.cntCommand.ReportCommand(CommonSet.begCommand + CommonSet.m_stCommandCaption + CommonSet.endCommand, false, false, false);

            // sTool picks several branches below: which endpoint fills row 1, which geometry field
            // is read, the ApprendiOnCommand code and the final PrTool kind.
            string sTool = CommonSet.m_KeyTool;
            // nExit stays -1 unless every pre-check passes; any nonzero value leaves through
            // CommonExitTool.
            short nExit = -1;
            //Actions PreControlli
            if (CommonSet.nLavActFace_Free == 0)
            {
                // Message 168 is shown when nLavActFace_Free is zero.
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168), CommonSet.m_MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (CommonSet.actLinkedList == 0 || CommonSet.actIsEmpty > 0 || (sTool == CommonSet.strTool_Center && CommonSet.actIniLink == 0 && CommonSet.type_Setup == enTipoLav.Polyline) || (sTool == CommonSet.strTool_Nesting && CommonSet.actEndLink == 0))
            {
                // Message 175 covers an empty or missing linked list, a Center tool on a polyline
                // setup without actIniLink, and a Nesting tool without actEndLink.
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(175), CommonSet.m_MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                nExit = 0;
            }
            if (nExit != 0)
            {
                this.CommonExitTool(nExit, false, false, false);
                return;
            }
            // ToolFilterMatch may change nLav by ref; its short value is embedded in every command
            // string built below.
            CAD_SELLAV nLav = CAD_SELLAV.ALBLAV_PROG;
            if (!this.ToolFilterMatch(false, true, false, true, "", "", ref nLav, true))
            {
                this.CommonExitTool(-1, false, false, false);
                return;
            }

            //Actions
            bool bExit = false;
            string sbPlnOut = string.Empty, sbPlnOff = string.Empty, sbLeadText = string.Empty;
            CAD_PNT3D ptIni = new CAD_PNT3D();
            CAD_PNT3D ptEnd = new CAD_PNT3D();
            // The start point is read after addressing the setup program and the end point after
            // addressing the end program; each read follows its own AssignGeoLav with the address
            // just set.
            CommonSet.stcAddrLav.nList = 0;
            CommonSet.stcAddrLav.numProg = CommonSet.prog_Setup;
            CommonSet.stcAddrLav.numKey = 0;
            CommonSet.mCadPiece.AssignGeoLav(CommonSet.stcAddrLav, 0);
            CommonSet.mCadPiece.GeoPiniLav(0, 0, ref ptIni);
            CommonSet.stcAddrLav.numProg = CommonSet.prog_End;
            CommonSet.mCadPiece.AssignGeoLav(CommonSet.stcAddrLav, 0);
            CommonSet.mCadPiece.GeoPendLav(0, 0, ref ptEnd);
            // Row 1 of mquoteBuildXY receives the start point for Center and the end point for
            // every other tool.
            if (sTool == CommonSet.strTool_Center)
            {
                CommonSet.mquoteBuildXY[1, 0] = ptIni.x;
                CommonSet.mquoteBuildXY[1, 1] = ptIni.y;
                CommonSet.mquoteBuildXY[1, 2] = ptIni.z;
            }
            else
            {
                CommonSet.mquoteBuildXY[1, 0] = ptEnd.x;
                CommonSet.mquoteBuildXY[1, 1] = ptEnd.y;
                CommonSet.mquoteBuildXY[1, 2] = ptEnd.z;
            }
            CommonSet.mquoteBuildXY[0, 0] = 0;
            CommonSet.mquoteBuildXY[0, 1] = 0;

            short nKeyItemApp = 0;
            string sbApp = "", sbPrg = "", sbLin = "";
            // numProg is reset to 0 for the GetGeosLav lookup; only a return of 0 is used, and
            // Nesting reads sbPrg in place of sbApp.
            CommonSet.stcAddrLav.numProg = 0;
            if (CommonSet.mCadPiece.GetGeosLav(CommonSet.stcAddrLav, ref nKeyItemApp, ref sbApp, ref sbPrg, ref sbLin) == 0)
            {
                if (sTool == CommonSet.strTool_Nesting)
                    sbApp = sbPrg;
                if (!string.IsNullOrEmpty(sbApp))
                {
                    // The fld_App_Pnt3d field is cast to double into mquoteBuildXY[0,0]; when the
                    // buffer is empty, [0,0] keeps the 0 set above.
                    CadStr.SbufToOneField(sbApp, CommonSet.fld_App_Pnt3d, CommonSet.sepStd, ref sbPrg);
                    CommonSet.mquoteBuildXY[0, 0] = CadType.CastToDbl(sbPrg, 0);
                }
            }

            string sbOut = string.Empty;
            string sbCmd = string.Empty;
            int nChkApod = 0;
            // Default profiles are only queried when start and end coincide within EpsilonQuota;
            // otherwise nExit is -1 and the lead text becomes strTool_Pass.
            nExit = (short)(CadPnt.PntEQPnt(ptIni, ptEnd, CommonSet.EpsilonQuota()) ? 0 : -1);
            if (nExit == 0)
            {
                //Profilo OUT
                sbCmd = CommonSet.fld_Tool_1_Parametri + ":" + ((short)nLav).ToString() + CommonSet.fld_Tool_1_Parametri;
                // The two queries differ only in the field that closes the command
                // (fld_Tool_1_Parametri, then fld_Tool_2_Parametri); a failed query blanks its
                // result.
                nExit = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_INPROFILE, sbCmd, "", "", CommonSet.m_stCommandCaption.Replace(' ', '_'), ref sbPlnOut);
                if (nExit != 0)
                {
                    sbPlnOut = "";
                }

                //Profilo OFF
                sbCmd = CommonSet.fld_Tool_1_Parametri + ":" + ((short)nLav).ToString() + CommonSet.fld_Tool_2_Parametri;
                nExit = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_INPROFILE, sbCmd, "", "", CommonSet.m_stCommandCaption.Replace(' ', '_'), ref sbPlnOff);
                if (nExit != 0)
                {
                    sbPlnOff = "";
                }
                // Succeeds when at least one of the two profiles came back, even if the other is
                // empty.
                nExit = (short)(!string.IsNullOrEmpty(sbPlnOut) || !string.IsNullOrEmpty(sbPlnOff) ? 0 : -1);
            }

            // The lead text is either strTool_Pass, or strTool_InOut followed by the out and off
            // profiles separated by sepStd.
            if (nExit != 0)
            {
                sbLeadText = CommonSet.strTool_Pass;
            }
            else
            {
                //Parametri
                sbLeadText = CommonSet.strTool_InOut + sbPlnOut + CommonSet.sepStd + sbPlnOff;
            }

            //Seconda Quota
            sbCmd = CommonSet.fld_Tool_1_Parametri + ":" + ((short)nLav).ToString() + CommonSet.fld_BLD_2_Parametri;
            // This query overwrites sbPlnOut; on failure only sepPrg is appended, otherwise the
            // returned text is.
            nExit = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_INPROFILE, sbCmd, "", "", CommonSet.m_stCommandCaption.Replace(' ', '_'), ref sbPlnOut);
            if (nExit != 0)
            {
                sbLeadText += CommonSet.sepPrg;
            }
            else
            {
                sbLeadText += sbPlnOut;
            }
            CommonSet.mbIsCommandXY = true;
            //Editor X Y
            bool bItem3D = (CommonSet.mEnApprendi3D <= 0 && (CommonSet.mEnMarker <= 0 || CommonSet.mItemsMarker <= 0)) ? false : true;
            CommonSet.mbApprendiXYZ = bItem3D;
            CommonSet.InitializeForXYForm(true, false, true, false);
            // The dialog receives the assembled lead text in mbsPlane and returns the edited text
            // there on OK.
            frmToolInOut frmX = new frmToolInOut();
            frmX.mbsPlane = sbLeadText;

            bool bFirst = true;
            // An OK result ends the loop with text and selection. Any other result with IsQuotaXY
            // set requests a point pick, and the dialog is then shown again. A non-OK result
            // without that flag cancels.
            while (true)
            {
                if (frmX.ShowDialog(this) == DialogResult.OK)
                {
                    sbLeadText = frmX.mbsPlane;
                    nChkApod = frmX.mbSelect;
                    break;
                }
                else
                {
                    if (frmX.IsQuotaXY)
                    {
                        // mbSelect is stored in mquoteBuildXY[0,1] before picking; the code is
                        // 1010 for Center and 1011 otherwise, and bFirst is true only on the first
                        // pick.
                        CommonSet.mquoteBuildXY[0, 1] = frmX.mbSelect;
                        if (this.ApprendiOnCommand(bFirst, sTool == CommonSet.strTool_Center ? 1010 : 1011, 2, CommonSet.sepGeo, CommonSet.sepPrg, false, true, ref sbLeadText))
                        {
                            // The pick result is split into its Xy0, Xy1 and Xy2 fields, reusing
                            // sbPlnOut, sbPlnOff and sbOut as temporaries, and handed to the
                            // dialog.
                            CadStr.SbufToOneField(sbLeadText, CommonSet.fld_TLX_Return_Xy0, CommonSet.sepStd, ref sbPlnOut);
                            CadStr.SbufToOneField(sbLeadText, CommonSet.fld_TLX_Return_Xy1, CommonSet.sepStd, ref sbPlnOff);
                            CadStr.SbufToOneField(sbLeadText, CommonSet.fld_TLX_Return_Xy2, CommonSet.sepStd, ref sbOut);
                            frmX.AssignPoint(sbPlnOut, sbPlnOff, sbOut);
                        }
                        bFirst = false;
                        // Clearing IsQuotaXY makes a later non-OK close without a new pick request
                        // count as cancel.
                        frmX.IsQuotaXY = false;
                    }
                    else
                    {
                        bExit = true;
                    }
                }
                if (bExit)
                    break;
            }
            // Exceptions from Dispose are swallowed so the exit path below still runs.
            try
            {
                frmX.Dispose();
                frmX = null;
            }
            catch { }
            if (bExit)
            {
                this.CommonExitTool(-1, false, false, false);
                return;
            }
            //Edit

            this.SetAllStatusFree(1, true);

            // For example, with nLav as 3 and selection 2, the command is fld_Tool_1_Parametri
            // followed by ":3.2". Center sends it as TOOL_INPROFILE and other tools as
            // TOOL_DEPLACE. A non-empty sbLin is reported to CommonExitTool.
            sbCmd = CommonSet.fld_Tool_1_Parametri + ":" + ((short)nLav).ToString() + "." + nChkApod.ToString();
            sbLin = "";
            nExit = CommonSet.mCadPiece.PrTool(sTool == CommonSet.strTool_Center ? CAD_PRTOOL.TOOL_INPROFILE : CAD_PRTOOL.TOOL_DEPLACE, sbCmd, "", sbLeadText, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref sbLin);
            this.CommonExitTool(nExit, !string.IsNullOrEmpty(sbLin), false, false);
        }

        #endregion

        #region - ATTACH -

        /// <summary>
        /// Runs the attach command: pre-checks, filter, the frmPrTools dialog, then either one
        /// direct PrTool call or point collection followed by one call per point.
        /// </summary>
        private void ToolProfilesAttach()
        {
            if (CommonSet.mCadPiece.IsPiece == false || CommonSet.IsFaceNoSIDE == true)
                return;
            this.cntCommand.ReportCommand(CommonSet.begCommand + CommonSet.m_stCommandCaption + CommonSet.endCommand, false, false, false);

            short nExit = -1;
            //Actions PreControlli
            if (CommonSet.nLavActFace_Free == 0)
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168), CommonSet.m_MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (CommonSet.actLinkedList == 0 || CommonSet.actIsEmpty > 0)
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(175), CommonSet.m_MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                nExit = 0;
            if (nExit != 0)
            {
                this.CommonExitTool(nExit, false, false, false);
                return;
            }
            CAD_SELLAV nLav = CAD_SELLAV.ALBLAV_PROG;
            // Same filter call as the in/out command except for the third flag, which is true
            // here.
            if (!this.ToolFilterMatch(false, true, true, true, "", "", ref nLav, true))
            {
                this.CommonExitTool(-1, false, false, false);
                return;
            }

            string sbOut = string.Empty;
            short sDir = 0;
            short sModo = 0;
            // The copy flag defaults to the stored mApplyCopia only when mEnAllApplyCopia is set;
            // OK overrides it, and it is written back at the end.
            bool bCPO_Sameple = CommonSet.mEnAllApplyCopia ? CommonSet.mApplyCopia : false;
            bool bExit = false;
            frmPrTools frmX = new frmPrTools();
            if (frmX.ShowDialog(this) == DialogResult.OK)
            {
                sbOut = frmX.mbsPlane;
                sDir = frmX.m_bDirect;
                sModo = frmX.m_bModo;
                bCPO_Sameple = frmX.m_bIns;
            }
            else
            {
                bExit = true;
            }
            try
            {
                frmX.Dispose();
                frmX = null;
            }
            catch { }
            if (bExit)
            {
                this.CommonExitTool(-1, false, false, false);
                return;
            }
            // The command is nLav and sDir joined by "."; strSpecPlus is appended when the copy
            // flag is set.
            string sbCmd = CommonSet.fld_Tool_1_Parametri + ":" + ((short)nLav).ToString() + "." + sDir.ToString();
            if (bCPO_Sameple)
                sbCmd += CommonSet.strSpecPlus;
            string sbLin = "";
            // A positive sDir sends the dialog text in one PrTool call and exits; zero or negative
            // falls through to point picking.
            if (sDir > 0)//Diretta
            {
                this.SetAllStatusFree(1, true);
                nExit = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_PRATT, sbCmd, "", sbOut, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref sbLin);
                this.CommonExitTool(nExit, !string.IsNullOrEmpty(sbLin), false, false);
                return;
            }
            // The decimal count comes from mDecMM when mPrgUnit is 0 and from mDecINCH otherwise;
            // FormattaQuota uses it for every coordinate.
            short nPrg = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
            CAD_PNT3D pt = new CAD_PNT3D();
            string sbX = string.Empty, sbY = string.Empty;
            string sbLeadText = string.Empty;
            string sbPlane = "";
            int k = 0;
            int nArea = 0;
            string sbEntt = string.Empty;
            string sbLinMatch = "";
            string sbOutMatch = "";

            // Row 0 holds the dialog's Xy0 value, mPrgDim[2] and the mode; rows from 1 upward hold
            // picked points.
            CadStr.SbufToOneField(sbOut, CommonSet.fld_TLX_Return_Xy0, CommonSet.sepStd, ref sbX);
            CommonSet.mquoteBuildXY[0, 0] = CadType.CastToDbl(sbX, 0);
            CommonSet.mquoteBuildXY[0, 1] = CommonSet.mPrgDim[2];
            CommonSet.mquoteBuildXY[0, 2] = sModo;

            short nIndex = 1;

            DisattivaVista3d(true, true, false);

            CommonSet.mbIsCommandXY = true;

            short[] sError = new short[3] { 0, 0, 0 };
            string[] sbsError = new string[] { "", "", "" };

            // nIndex is the row being picked. After "previous" or Xy2 it is decremented and the
            // loop ends, so it then equals the number of stored points. For example, Xy2 at index
            // 4 leaves 3, and "previous" at index 1 leaves 0, so no PrTool call runs.
            while (true)
            {
                //Editor X Y
                sbPlane = CommonSet.fld_TLX_Return_Xy0;
                // From the second point onward, the panel also accepts Xy2 and shows the label of
                // message 1008.
                DisableForPanelXY(false, nIndex == 1 ? false : true, true, nIndex);

                string strNomiTasti = CommonSet.LeggiMessaggio(1014) + CommonSet.sepStd + nIndex.ToString() + CommonSet.sepGeo +  CommonSet.LeggiMessaggio(1048);
                if (nIndex > 1)
                {
                    sbPlane += CommonSet.fld_TLX_Return_Xy2;
                    strNomiTasti += CommonSet.sepPrg + CommonSet.LeggiMessaggio(1008);
                }

                strNomiTasti += CommonSet.sepPrg + CommonSet.LeggiMessaggio(1009) + CommonSet.sepGeo;
                this.cntCommand.ReportCommand(strNomiTasti, false, false, true);
                CommonSet.mSnap3D = true;

                this.cntDraw.EnablePopupXY(sbPlane, sError, sbsError, CommonSet.fld_TLX_Return_Xy2, false);
                // Keeps the snap keys and the message pump running while mbApprendiQuotaXY is set;
                // from the second point onward, a pending Xy2 in mbsPlaneCmd ends the wait early.
                do
                {
                    if (nIndex > 1)
                    {
                        if (!string.IsNullOrEmpty(CommonSet.mbsPlaneCmd))
                        {
                            k = CommonSet.CommandIs(CommonSet.mbsPlaneCmd, CommonSet.fld_TLX_Return_Xy2) ? 1 : 0;
                            if (k > 0)
                            {
                                if ((k & 1) == 1)
                                {
                                    EnableAfterPanelXY(false);
                                    CommonSet.mbsPlaneQuotaXY = CommonSet.fld_TLX_Return_Xy2;
                                    break;
                                }
                            }
                        }
                    }
                    cntDraw.GetKeySnap(ToolSnapStd, true, true);
                    cntDraw.GetKeySnap(ToolSnapDim, true, true);
                    cntDraw.GetKeySnap(ToolSnapCentro, true, false);
                    // mbsPlaneCmd is cleared on each pass so a typed command is acted on only
                    // once.
                    CommonSet.mbsPlaneCmd = "";
                    System.Windows.Forms.Application.DoEvents();
                }
                while (CommonSet.mbApprendiQuotaXY);
                sbLeadText = CommonSet.mbsPlaneQuotaXY;
                // An empty result cancels the whole command and discards every picked point.
                if (string.IsNullOrEmpty(sbLeadText))
                {
                    this.CommonExitTool(-1, false, false, false);
                    return;
                }
                EnableAfterPanelXY(false);
                // fld_Go_Prev ends collection, keeping points 1 to nIndex-1; it does not reopen
                // the previous point.
                if (string.Compare(sbLeadText, CommonSet.fld_Go_Prev) == 0)
                {
                    nIndex--;
                    break;
                }
                else
                {
                    if ((nIndex > 1) && (string.Compare(sbLeadText, CommonSet.fld_TLX_Return_Xy2) == 0))
                    {
                        nIndex--;
                        break;
                    }
                    else
                    {
                        // The coordinates in row nIndex are matched against existing machining; on
                        // a match the row is replaced with the match's Xy0 and Xy1, and the echoed
                        // text is rebuilt from them.
                        pt.PntSet(CommonSet.mquoteBuildXY[nIndex, 0], CommonSet.mquoteBuildXY[nIndex, 1], 0);
                        sbEntt = "";
                        sbLinMatch = "";
                        sbOutMatch = "";
                        if (CommonSet.mCadPiece.MatchLav(CommonSet.fld_App_Item_Ref, pt, 0, ref k, ref nArea, ref sbEntt, ref sbLinMatch, ref sbOutMatch) == 0)
                        {
                            CadStr.SbufToOneField(sbOutMatch, CommonSet.fld_TLX_Return_Xy0, CommonSet.sepStd, ref sbX);
                            CadStr.SbufToOneField(sbOutMatch, CommonSet.fld_TLX_Return_Xy1, CommonSet.sepStd, ref sbY);
                            CommonSet.mquoteBuildXY[nIndex, 0] = CadType.CastToDbl(sbX, 0);
                            CommonSet.mquoteBuildXY[nIndex, 1] = CadType.CastToDbl(sbY, 0);
                            sbLeadText = CommonSet.fld_TLX_Return_Xy0 + CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[nIndex, 0], nPrg, false) + CommonSet.sepGeo + CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[nIndex, 1], nPrg, false);
                        }
                        this.cntCommand.ReportCommand(sbLeadText, false, true, false);
                        // At most 99 points are collected: at index 99 the loop ends without
                        // incrementing.
                        if (nIndex == 99)
                            break;
                        nIndex++;
                    }
                }
            }

            this.SetAllStatusFree(1, true);

            // The first call's command ends with ":", and each later call's ends with "-". Each
            // call sends sbOut, then fld_CRD_Paragrafo, then x and y joined by sepGeo.
            sbCmd = CommonSet.fld_Tool_1_Parametri + ":" + ((short)nLav).ToString() + "." + sDir.ToString() + ":";
            if (bCPO_Sameple)
                sbCmd += CommonSet.strSpecPlus;
            for (k = 1; k <= nIndex; k++)
            {
                sbLeadText = CommonSet.fld_CRD_Paragrafo +
                    CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[k, 0], nPrg, false) + CommonSet.sepGeo +
                    CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[k, 1], nPrg, false);
                nExit = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.TOOL_PRATT, sbCmd, "", sbOut + sbLeadText, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref sbLin);
                // The first failing call stops the remaining points; its nExit and the last sbLin
                // go to CommonExitTool.
                if (nExit != 0)
                {
                    break;
                }
                //Seguenti Uniti
                sbCmd = CommonSet.fld_Tool_1_Parametri + ":" + ((short)nLav).ToString() + "." + sDir.ToString() + "-";
            }
            // The copy choice is saved only when mEnAllApplyCopia allows it.
            if (CommonSet.mEnAllApplyCopia)
                CommonSet.mApplyCopia = bCPO_Sameple;
            this.CommonExitTool(nExit, !string.IsNullOrEmpty(sbLin), false, false);
        }

        #endregion - ATTACH

    }
}
