/*
 * Runs one profile-editing command, picked by CommonSet.m_KeyTool, on the current piece in two
 * passes. The first pass checks the piece and selection through ToolFilterMatch. It then gathers
 * parameters from frmSetWork, frmPrTools or a message box into strSetup, nDirect and
 * bEnableApplyCopia. Several frmPrTools dialogs loop so the user can pick points on the drawing
 * through ApprendiOnCommand, sharing coordinates through CommonSet.mquoteBuildXY. The second pass
 * adds flags to ss and calls mCadPiece.PrTool, SetupMult or ModifyLav, with ModifyLav strings
 * built by the Profile* helpers. Every path that gets past the first check ends in CommonExitTool.
 */
using System;

using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;




using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDialogs.v2;


namespace RalneVo.TaltaNo
   {
   public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
      {
      /// <summary>
      /// Reads and writes many CommonSet fields (stcAddrLav, mquoteBuildXY, mApplyCopia, mSnap3D,
      /// mHandleMouseWhell), so later commands see the values left here. Returns no value; the
      /// outcome goes to CommonExitTool as a return code and a flag saying whether output text came
      /// back.
      /// </summary>
      private void ToolProfiles()
         {
         // This early return skips CommonExitTool; every later failure calls CommonExitTool(-1,
         // ...) before returning.
         if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
            return;

         // Shows the command prompt before any dialog, built as the msgPRESEL text, then the
         // command caption, then the msgSIMP2 text.
         cntCommand.ReportCommand(CommonSet.LeggiMessaggio((int)MESSID.msgPRESEL) + CommonSet.m_stCommandCaption + CommonSet.LeggiMessaggio((int)MESSID.msgSIMP2), false, false, false);
         // With zero in nLavActFace_Free there is nothing to work on, so an error box is shown and
         // the tool ends with code -1.
         if (CommonSet.nLavActFace_Free == 0)
            {
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)MESSID.msgSelLavPlaneNULL), CommonSet.LeggiMessaggio((int)MESSID.msgError), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            CommonExitTool(-1, false, false, false, 0, false, false);
            return;
            }

         // This key drives both switch statements below and every tool-specific test in between.
         string szTypeTool = CommonSet.m_KeyTool;
         bool bNoCopia = szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_CO || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_TECNO || szTypeTool == STR_MENU_ID_SEL_PR_ARCDL || szTypeTool == STR_MENU_ID_SEL_PR_ARCCL ||
            szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_PD || szTypeTool == STR_MENU_ID_SEL_PR_SLOT2 || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_CID || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_P || szTypeTool == STR_MENU_ID_SEL_PR_ARCAX;
         bool bOkTecno = szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_CO || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_TECNO || szTypeTool == STR_MENU_ID_SEL_PR_ARCDL || szTypeTool == STR_MENU_ID_SEL_PR_ARCCL ||
            szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_PD || szTypeTool == STR_MENU_ID_SEL_PR_SLOT2 || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_CID || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_P || szTypeTool == STR_MENU_ID_SEL_PR_ARCDP ||
            szTypeTool == STR_MENU_ID_SEL_PR_NDXY || szTypeTool == STR_MENU_ID_SEL_PR_LINECL || szTypeTool == STR_MENU_ID_SEL_PR_SLOT || szTypeTool == STR_MENU_ID_SEL_PR_LINEA || szTypeTool == STR_MENU_ID_SEL_PR_ARCAX;

         // Because ?: binds loosest, this reads (bNoCopia || !mEnAllApplyCopia) ? false :
         // mApplyCopia. Example: bNoCopia false, mEnAllApplyCopia true and mApplyCopia true give
         // true; any excluded tool gives false.
         bool bEnableApplyCopia = bNoCopia || !CommonSet.mEnAllApplyCopia ? false : CommonSet.mApplyCopia;
         // Starts as NULL; ToolFilterMatch writes the selection kind through the ref argument, and
         // later code tests it and sends it as a number in flag strings.
         CAD_SELLAV stSel = CAD_SELLAV.CAD_SELLAV_NULL;

         // A false result from ToolFilterMatch ends the command with code -1.
         if (!ToolFilterMatch(!bOkTecno, true, bEnableApplyCopia, true, "", "", ref stSel, true))
            { CommonExitTool(-1, false, false, false, 0, false, false); return; }

         // && binds tighter than ||. The error fires for SLOT when actIsExt > 0 and actArcLineMode
         // is 0. It also fires when nothing is selected (NULL) and actLinkedList is 0 or
         // actIsEmpty > 0.
         if ((szTypeTool == STR_MENU_ID_SEL_PR_SLOT && CommonSet.actIsExt > 0 && CommonSet.actArcLineMode == 0) || stSel == CAD_SELLAV.CAD_SELLAV_NULL &&
             (CommonSet.actLinkedList == 0 || CommonSet.actIsEmpty > 0))
            {
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)MESSID.msgSelLavNULL), CommonSet.LeggiMessaggio((int)MESSID.msgError), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            CommonExitTool(-1, false, false, false, 0, false, false);
            return;
            }

         // When a dialog branch sets bExit, the tool ends with code -1 after the first switch.
         bool bExit = false;
         // Passed to every ApprendiOnCommand call; it is true only for the first pick of a dialog
         // session, and each branch clears it after a pick.
         bool bFirstQuotaXAss = true;
         // strSetup carries the main parameter text from the dialogs into the PrTool/ModifyLav
         // calls of the second switch.
         string strSetup = string.Empty;
         // These hold coordinate fields cut out of strSetup. Despite the Y/Z names, the code fills
         // them from the msgVarX and msgVarY fields, and strQuotaZ from msgVarZ.
         string strDirectQuotaY = string.Empty;
         string strDirectQuotaZ = string.Empty;
         string strQuotaZ = string.Empty;
         string strAuxQuotaY = string.Empty;
         string strAuxQuotaZ = string.Empty;
         // Filled only by the LINED branch with the non-empty plane strings, then handed to
         // SetupMult.
         string[] sbAnaPlaneMembers = null;
         string szComplTitle = string.Empty;
         int nCount = 0;
         // Default mode of 2. Most frmPrTools branches overwrite it with m_bDirect. The second
         // switch reads it for LINE, ARC, CIRCLE, ARCDL, ARCCL, NDXY and CIRCLE_CID.
         int nDirect = 2;
         bool nFlagT_F = true;
         // nFlagT_F goes to frmPrTools.m_bEnableDirect. It is false when the selection came back
         // TRUE or when the actual line is the setup entry.
         if (stSel == CAD_SELLAV.CAD_SELLAV_TRUE || CommonSet.stcActualLine.numProg == CommonSet.prog_Setup) nFlagT_F = false;

         // ssBuff receives output text from the CadPiece calls; whether it ends up non-empty
         // decides the second argument of the final CommonExitTool.
         string ssBuff = "";
         string ss = "";
         CAD_PNT3D pnt0 = new CAD_PNT3D();
         CAD_PNT3D pnt1 = new CAD_PNT3D();

         // 3 marks a Z-only move for CIRCLE_TECNO; in the LINEP/LINEMOVE wheel mode it holds 0 or
         // 1 and picks the cursor.
         int nMoveDir = 0;

         // These tools need to know whether the profile is closed. They compare the start point of
         // the setup entry with the end point of the end entry.
         if (szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_CO || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_TECNO || szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_P || szTypeTool == STR_MENU_ID_SEL_PR_LINEA)
            {
            // stcAddrLav is shared state. AssignGeoLav has to run before GeoPiniLav/GeoPappLav,
            // because those read whichever entry was assigned last.
            CommonSet.stcAddrLav.nList = 0;
            CommonSet.stcAddrLav.numProg = CommonSet.prog_Setup; CommonSet.stcAddrLav.numKey = 0;
            CommonSet.mCadPiece.AssignGeoLav(CommonSet.stcAddrLav, 0);
            CommonSet.mCadPiece.GeoPiniLav(0, 0, ref pnt0);

            // Only numProg changes, so the same list 0 address now points at prog_End before the
            // end point is read.
            CommonSet.stcAddrLav.numProg = CommonSet.prog_End; CommonSet.mCadPiece.AssignGeoLav(CommonSet.stcAddrLav, 0);
            CommonSet.mCadPiece.GeoPappLav(ref pnt1);
            // bOkTecno now means "start and end coincide within EpsilonQuota", i.e. a closed
            // profile.
            bOkTecno = CadPnt.PntEQPnt(pnt0, pnt1, CommonSet.EpsilonQuota());
            // CIRCLE_P is refused on a closed profile and LINEA on an open one. The message is
            // msgProgQuotaKO when open and msgProgQuotaOK when closed.
            if ((bOkTecno && szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_P) || (!bOkTecno && szTypeTool == STR_MENU_ID_SEL_PR_LINEA))
               {
               CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(!bOkTecno ? (int)MESSID.msgProgQuotaKO : (int)MESSID.msgProgQuotaOK), CommonSet.LeggiMessaggio((int)MESSID.msgError), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
               CommonExitTool(-1, false, false, false, 0, false, false);
               return;
               }

            // CIRCLE_TECNO needs start and end equal in XY but apart in Z. Example: pnt0 (10,5,0),
            // pnt1 (10,5,-2) with an epsilon below 2 gives nMoveDir 3; any other case shows
            // msgMovQuotaKO and exits.
            if (szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_TECNO)
               {
               bOkTecno = CadPnt.PntEQPnt(CAD_PLANE.CAD_PLANE_XY, pnt0, pnt1, CommonSet.EpsilonQuota());
               if (bOkTecno && Math.Abs(pnt0.z - pnt1.z) > CommonSet.EpsilonQuota()) nMoveDir = 3;
               if (nMoveDir == 0)
                  {
                  CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)MESSID.msgMovQuotaKO) + CommonSet.LeggiMessaggio((int)MESSID.msgSIMP1), CommonSet.LeggiMessaggio((int)MESSID.msgError), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                  CommonExitTool(-1, false, false, false, 0, false, false);
                  return;
                  }
               }
            }

         // These flags and InitializeForXYForm set up the shared picking state before any dialog
         // opens, so ApprendiOnCommand calls inside the loops below find it ready.
         CommonSet.mbIsCommandXY = true;
         // 3D learning is on when mEnApprendi3D > 0, or when markers are enabled and at least one
         // marker exists.
         CommonSet.mbApprendiXYZ = CommonSet.mEnApprendi3D > 0 || (CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0);
         CommonSet.InitializeForXYForm(true, false, true, false);

         CAD_RECT3D rect3 = new CAD_RECT3D();
         System.Windows.Forms.DialogResult DRValue = System.Windows.Forms.DialogResult.Cancel;
         bFirstQuotaXAss = true;
         string szRet = "";
         string szRetY = "";
         string szRetZ = "";
         double dExtY = 0;
         double dExtZ = 0;
         int ret = 0;
         int nResp = 0;
         short nRetCode = 0;
         System.Windows.Forms.Form frm = null;

         // First pass: each tool fills strSetup, nDirect and bEnableApplyCopia from its dialog, or
         // sets bExit on cancel or error.
         switch (szTypeTool)
            {
            case STR_MENU_ID_SEL_PR_LINE:
               // LINE builds strSetup from frmSetWork as the msgParam text plus the numeric code,
               // then ",", stActParams, ",", stActPropertyW.
               frm = new frmSetWork();
               ((frmSetWork)frm).InitializeFlags(true, true, false);
               ((frmSetWork)frm).InitializeMode(true, CommonSet.mSetupWorks);
               ((frmSetWork)frm).ActiveCurLav("", "", true);
               // InitializeFlags, InitializeMode and ActiveCurLav must run before ShowDialog so
               // the form opens with the current setup data.
               if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                  {
                  short nCode = ((frmSetWork)frm).numCode;
                  strSetup = CommonSet.LeggiMessaggio((int)MESSID.msgParam) + nCode.ToString();
                  strSetup += "," + ((frmSetWork)frm).stActParams;
                  strSetup += "," + ((frmSetWork)frm).stActPropertyW;
                  // m_bTecno is parked in bEnableApplyCopia only to pick nDirect (false gives 1,
                  // true gives 2); the next line replaces it with the real insert flag m_bIns.
                  bEnableApplyCopia = ((frmSetWork)frm).m_bTecno;

                  nDirect = !bEnableApplyCopia ? 1 : 2;
                  bEnableApplyCopia = ((frmSetWork)frm).m_bIns;
                  }
               else
                  bExit = true;

               // The form is disposed with any exception swallowed and frm cleared; every dialog
               // branch below ends the same way.
               try { ((frmSetWork)frm).Dispose(); frm = null; }
               catch { }
               break;

            // LINED takes several planes. Empty entries of mbsPlaneMult are dropped, and the rest
            // are copied in order into sbAnaPlaneMembers.
            case STR_MENU_ID_SEL_PR_LINED:
               frm = new frmPrTools();
               ((frmPrTools)frm).m_bEnableDirect = nFlagT_F;
               if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                  {
                  nCount = 0;
                  // GetLength(0) requires mbsPlaneMult to be a non-null array once the dialog
                  // returns OK.
                  ret = ((frmPrTools)frm).mbsPlaneMult.GetLength(0);
                  for (int i = 0; i < ret; i++)
                     {
                     strSetup = ((frmPrTools)frm).mbsPlaneMult[i];
                     if (!string.IsNullOrEmpty(strSetup))
                        nCount++;
                     }
                  // With no non-empty plane the command exits. The form is disposed here because
                  // break skips the dispose at the end of the case.
                  if (nCount == 0)
                     {
                     bExit = true;
                     try { ((frmPrTools)frm).Dispose(); frm = null; }
                     catch { }
                     break;
                     }
                  // Second pass over the same array. Example: {"A", "", "B"} gives nCount 2 and
                  // sbAnaPlaneMembers {"A", "B"}.
                  sbAnaPlaneMembers = new string[nCount];
                  nCount = 0;
                  for (int i = 0; i < ret; i++)
                     {
                     strSetup = ((frmPrTools)frm).mbsPlaneMult[i];
                     if (!string.IsNullOrEmpty(strSetup))
                        { sbAnaPlaneMembers[nCount] = strSetup; nCount++; }
                     }

                  bEnableApplyCopia = ((frmPrTools)frm).m_bIns;
                  }
               else
                  bExit = true;

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // LINEDL asks a Yes/No/Cancel question: Cancel exits, Yes turns apply-copy on and No
            // turns it off.
            case STR_MENU_ID_SEL_PR_LINEDL:
               DRValue = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)MESSID.msgApplyCopia), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
               if (DRValue == System.Windows.Forms.DialogResult.Cancel)
                  { bExit = true; break; }

               bEnableApplyCopia = DRValue == System.Windows.Forms.DialogResult.Yes;
               break;

            // LINECL uses a task dialog unless type_Setup is Punto or Linea. Yes sets strSetup to
            // "14" and No to "13". A ticked verification box turns apply-copy on but never off.
            case STR_MENU_ID_SEL_PR_LINECL:
               if (CommonSet.type_Setup != enTipoLav.Punto && CommonSet.type_Setup != enTipoLav.Linea)
                  {
                  // The help file path is passed only when File.Exists finds it; otherwise an
                  // empty string goes in.
                  DRValue = CadTaskDialog.MessageBox(this, CommonSet.m_stCommandCaption, CommonSet.LeggiMessaggio((int)MESSID.msgApplyCopiaNatCal), "", "", "",
                                                     CommonSet.LeggiMessaggio((int)MESSID.msgApplyCopia), eTaskDialogButtons.YesNoCancel, CommonSet.LeggiMessaggio((int)MESSID.msgEnableMSG) + "|" + CommonSet.LeggiMessaggio((int)MESSID.msgClick),
                                                     eSysIcons.Question, eSysIcons.Information, System.IO.File.Exists(CommonSet.sz_LanleRioHelp) ? CommonSet.sz_LanleRioHelp : "", "");
                  if (DRValue == System.Windows.Forms.DialogResult.Cancel)
                     { bExit = true; break; }
                  if (CadTaskDialog.VerificationChecked)
                     bEnableApplyCopia = true;

                  strSetup = DRValue == System.Windows.Forms.DialogResult.Yes ? "14" : "13";
                  }
               else
                  {
                  // For Punto or Linea setups no strSetup value is set; the answer only decides
                  // apply-copy, as in LINEDL.
                  DRValue = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)MESSID.msgApplyCopia), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
                  if (DRValue == System.Windows.Forms.DialogResult.Cancel)
                     { bExit = true; break; }

                  bEnableApplyCopia = DRValue == System.Windows.Forms.DialogResult.Yes;
                  }
               break;

            // These tools share one plain frmPrTools session that returns mbsPlane, m_bIns and
            // m_bDirect on OK.
            case STR_MENU_ID_SEL_PR_LINEDP:
            case STR_MENU_ID_SEL_PR_ARC:
            case STR_MENU_ID_SEL_PR_ARCD:
            case STR_MENU_ID_SEL_PR_ARCDL:
            case STR_MENU_ID_SEL_PR_ARCCL:
            case STR_MENU_ID_SEL_PR_ARCDP:
               frm = new frmPrTools();
               ((frmPrTools)frm).m_bEnableDirect = nFlagT_F;
               DRValue = frm.ShowDialog(this);
               if (DRValue == System.Windows.Forms.DialogResult.OK)
                  {
                  strSetup = ((frmPrTools)frm).mbsPlane;
                  bEnableApplyCopia = ((frmPrTools)frm).m_bIns;
                  nDirect = ((frmPrTools)frm).m_bDirect;
                  }
               else
                  bExit = true;

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // LINEP and LINEMOVE store the box around the selected entries in mquoteBuildXY so
            // picking and wheel moves can start from it. The filter text includes the selection
            // number and, when mViewInOut is set, the msgFlagInOut text.
            case STR_MENU_ID_SEL_PR_LINEP:
            case STR_MENU_ID_SEL_PR_LINEMOVE:
               CommonSet.mCadPiece.GetRectLavs(CommonSet.LeggiMessaggio((int)MESSID.msgFlagSel) + ((short)stSel).ToString() + CommonSet.LeggiMessaggio((int)MESSID.msgSelFilter) + (!CommonSet.mViewInOut ? "" : CommonSet.LeggiMessaggio((int)MESSID.msgFlagInOut)), "", ref rect3);
               // Sets the auxiliary snap from rect3 with half of the marker size after
               // ConvertiQuota.
               CommonSet.InitAuxSnap(9, CommonSet.ConvertiQuota(CommonSet.mMarkerDim.num_value, 0) * 0.5, rect3);
               // Row 0 holds the box MC point, row 1 the LX/LY pair and row 2 the UX/UY pair.
               CommonSet.mquoteBuildXY[0, 0] = rect3.MC.x;
               CommonSet.mquoteBuildXY[0, 1] = rect3.MC.y;
               CommonSet.mquoteBuildXY[1, 0] = rect3.LX;
               CommonSet.mquoteBuildXY[1, 1] = rect3.LY;
               CommonSet.mquoteBuildXY[2, 0] = rect3.UX;
               CommonSet.mquoteBuildXY[2, 1] = rect3.UY;
               // Row 3 at columns m_idAdd and m_idAdd+1 holds the wheel-mode direction and move
               // flags; it is cleared here and set in the wheel branch.
               CommonSet.mquoteBuildXY[3, CommonSet.m_idAdd] = 0;
               CommonSet.mquoteBuildXY[3, CommonSet.m_idAdd + 1] = 0;
               // Row 4 is reset to 0/1/0/1; the wheel branch reads columns 1 and 3 back as its
               // result values.
               CommonSet.mquoteBuildXY[4, 0] = CommonSet.mquoteBuildXY[4, 2] = 0;
               CommonSet.mquoteBuildXY[4, 1] = CommonSet.mquoteBuildXY[4, 3] = 1;

               frm = new frmPrTools();
               ((frmPrTools)frm).m_bEnableDirect = nFlagT_F;
               // The dialog is shown again and again. OK accepts; closing with IsQuotaXY set asks
               // for a pick on the drawing, then the dialog reopens; any other close exits.
               do
                  {
                  DRValue = frm.ShowDialog(this);
                  if (DRValue == System.Windows.Forms.DialogResult.OK)
                     {
                     strSetup = ((frmPrTools)frm).mbsPlane;
                     bEnableApplyCopia = ((frmPrTools)frm).m_bIns;
                     nDirect = ((frmPrTools)frm).m_bDirect;
                     break;
                     }
                  else if (((frmPrTools)frm).IsQuotaXY)
                     {
                     // Point-pick mode saves the row 0 point first and puts it back if the pick is
                     // abandoned, since the pick may overwrite it.
                     if (!((frmPrTools)frm).IsMouseWhell)
                        {
                        dExtY = CommonSet.mquoteBuildXY[0, 0];
                        dExtZ = CommonSet.mquoteBuildXY[0, 1];
                        if (ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValQuotaP, ((frmPrTools)frm).CounterQuotaXY,
                                              CommonSet.LeggiMessaggio((int)MESSID.msgProgQuota), CommonSet.LeggiMessaggio((int)MESSID.msgSIMP3),
                                              false, true, ref strSetup))
                           {
                           // SbufToOneField cuts the text after the msgVarX (then msgVarY) marker
                           // up to the msgParam marker out of the pick result.
                           CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                           CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaZ);
                           ((frmPrTools)frm).AssignPoint(strDirectQuotaY, strDirectQuotaZ, "");
                           }
                        else
                           {
                           CommonSet.mquoteBuildXY[0, 0] = dExtY;
                           CommonSet.mquoteBuildXY[0, 1] = dExtZ;
                           }
                        }
                     else
                        {
                        // Wheel mode stores the dialog direction and nMoveDir in row 3. nMoveDir
                        // is 0 for LINEP or when CounterQuotaXY is 3, otherwise 1.
                        CommonSet.mquoteBuildXY[3, CommonSet.m_idAdd] = ((frmPrTools)frm).m_bDirect;
                        nMoveDir = szTypeTool == STR_MENU_ID_SEL_PR_LINEP || ((frmPrTools)frm).CounterQuotaXY == 3 ? 0 : 1;
                        CommonSet.mquoteBuildXY[3, CommonSet.m_idAdd + 1] = nMoveDir;

                        // mHandleMouseWhell is true only for this ApprendiOnCommand call, and the
                        // cursor shows a horizontal or vertical move for LINEMOVE.
                        CommonSet.mHandleMouseWhell = true;
                        CommonSet.mApprendiCursor = enCursors.MOVE;
                        if (szTypeTool == STR_MENU_ID_SEL_PR_LINEMOVE)
                           CommonSet.mApprendiCursor = nMoveDir == 0 ? enCursors.MOVEH : enCursors.MOVEV;
                        if (ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValQuotaC, 3, "",
                                              "", false, true, ref strSetup))
                           {
                           strDirectQuotaY = CommonSet.mquoteBuildXY[4, 1].ToString();
                           strDirectQuotaZ = CommonSet.mquoteBuildXY[4, 3].ToString();
                           ((frmPrTools)frm).AssignPoint(strDirectQuotaY, strDirectQuotaZ, "");
                           }
                        CommonSet.mHandleMouseWhell = false;
                        }

                     ((frmPrTools)frm).IsQuotaXY = false;
                     // IsQuotaXY is reset (line above) so the next close is not read as another
                     // pick request; bFirstQuotaXAss is cleared after the first pick.
                     bFirstQuotaXAss = false;
                     }
                  else
                     { bExit = true; break; }
                  }
               while (!bExit);

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // NDXY, SLOT and LINEA preload mbsPlane with "1" for LINEA, or when actIsExt > 0 and
            // actArcLineMode is 0; otherwise it opens empty.
            case STR_MENU_ID_SEL_PR_NDXY:
            case STR_MENU_ID_SEL_PR_SLOT:
            case STR_MENU_ID_SEL_PR_LINEA:
               strSetup = string.Empty;
               if (szTypeTool == STR_MENU_ID_SEL_PR_LINEA || CommonSet.actIsExt > 0 && CommonSet.actArcLineMode == 0)
                  strSetup = "1";

               frm = new frmPrTools();
               ((frmPrTools)frm).mbsPlane = strSetup;
               ((frmPrTools)frm).m_bEnableDirect = nFlagT_F;
               do
                  {
                  DRValue = frm.ShowDialog(this);
                  if (DRValue == System.Windows.Forms.DialogResult.OK)
                     {
                     strSetup = ((frmPrTools)frm).mbsPlane;
                     bEnableApplyCopia = ((frmPrTools)frm).m_bIns;
                     nDirect = ((frmPrTools)frm).m_bDirect;
                     break;
                     }
                  else if (((frmPrTools)frm).IsQuotaXY)
                     {
                     nDirect = ((frmPrTools)frm).m_bDirect;
                     CommonSet.mSnap3D = true;

                     if (ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValLine, ((frmPrTools)frm).CounterQuotaXY, CommonSet.LeggiMessaggio((int)MESSID.msgProgQuota),
                                           CommonSet.LeggiMessaggio((int)MESSID.msgSIMP5), false, true, ref strSetup))
                        {
                        CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                        CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaZ);
                        // A second pick is needed when the tool is not LINEA, nDirect > 0, this is
                        // the first counter position, and the extension test does not hold. The
                        // first point is snapped to an entry and both points go to the
                        // four-argument AssignPoint.
                        if (szTypeTool != STR_MENU_ID_SEL_PR_LINEA && nDirect > 0 && ((frmPrTools)frm).CounterQuotaXY == 0 &&
                            (CommonSet.actIsExt <= 0 || CommonSet.actArcLineMode != 0))
                           {
                           // pnt0 is reused as scratch; CastToDbl falls back to 0 for text it
                           // cannot convert.
                           pnt0.PntSet(CadType.CastToDbl(strDirectQuotaY, 0), CadType.CastToDbl(strDirectQuotaZ, 0), 0);
                           szRet = "";
                           szRetY = "";
                           szRetZ = "";
                           // When MatchLav returns 0, the X/Y fields of its szRetZ output replace
                           // the picked point and are also stored in row 0 as the reference for
                           // the second pick.
                           if (CommonSet.mCadPiece.MatchLav(CommonSet.LeggiMessaggio((int)MESSID.msgSelFilter), pnt0, 0, ref ret, ref nResp, ref szRet, ref szRetY, ref szRetZ) == 0)
                              {
                              CadStr.SbufToOneField(szRetZ, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                              CadStr.SbufToOneField(szRetZ, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaZ);
                              CommonSet.mquoteBuildXY[0, 0] = CadType.CastToDbl(strDirectQuotaY, 0);
                              CommonSet.mquoteBuildXY[0, 1] = CadType.CastToDbl(strDirectQuotaZ, 0);
                              }

                           bFirstQuotaXAss = false;
                           CommonSet.mSnap3D = true;
                           // The second pick passes CounterQuotaXY + 1 and writes its result into
                           // the Aux strings, so the first point stays in strDirectQuotaY/Z.
                           if (ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValLine, (short)(((frmPrTools)frm).CounterQuotaXY + 1), CommonSet.LeggiMessaggio((int)MESSID.msgProgQuota),
                                                 CommonSet.LeggiMessaggio((int)MESSID.msgSIMP5), false, true, ref strSetup))
                              {
                              CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strAuxQuotaY);
                              CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strAuxQuotaZ);
                              ((frmPrTools)frm).AssignPoint(strDirectQuotaY, strDirectQuotaZ, strAuxQuotaY, strAuxQuotaZ);
                              }
                           }
                        else
                           ((frmPrTools)frm).AssignPoint(strDirectQuotaY, strDirectQuotaZ, "");
                        }

                     ((frmPrTools)frm).IsQuotaXY = false;
                     bFirstQuotaXAss = false;
                     }
                  else
                     { bExit = true; break; }
                  }
               while (!bExit);

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // ARCAX writes the chosen mode into mquoteBuildXY[0,0] before picking. Mode 0 uses the
            // msgSIMP4D prompt and the others msgSIMP4E.
            case STR_MENU_ID_SEL_PR_ARCAX:
               frm = new frmPrTools();
               do
                  {
                  DRValue = frm.ShowDialog(this);
                  if (DRValue == System.Windows.Forms.DialogResult.OK)
                     {
                     strSetup = ((frmPrTools)frm).mbsPlane;
                     nDirect = ((frmPrTools)frm).m_bDirect;
                     bEnableApplyCopia = ((frmPrTools)frm).m_bIns;
                     break;
                     }
                  else if (((frmPrTools)frm).IsQuotaXY)
                     {
                     nDirect = ((frmPrTools)frm).m_bDirect;
                     Boolean bAssigned = false;

                     CommonSet.mquoteBuildXY[0, 0] = nDirect;
                     if (nDirect == 0)
                        bAssigned = ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValCenterAbsolute, ((frmPrTools)frm).CounterQuotaXY, CommonSet.LeggiMessaggio((int)MESSID.msgProgQuota),
                                                      CommonSet.LeggiMessaggio((int)MESSID.msgSIMP4D), false, true, ref strSetup);
                     else
                        bAssigned = ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValCenterAbsolute, ((frmPrTools)frm).CounterQuotaXY, CommonSet.LeggiMessaggio((int)MESSID.msgProgQuota),
                                                      CommonSet.LeggiMessaggio((int)MESSID.msgSIMP4E), false, true, ref strSetup);

                     if (bAssigned)
                        {
                        CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                        CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaZ);
                        // Only mode 4 needs a second point; other modes pass the single point with
                        // an empty third argument.
                        if (nDirect != 4)
                           ((frmPrTools)frm).AssignPoint(strDirectQuotaY, strDirectQuotaZ, "");
                        else
                           {
                           bFirstQuotaXAss = false;
                           if (ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValCenterAbsolute, (short)(((frmPrTools)frm).CounterQuotaXY + 1), CommonSet.LeggiMessaggio((int)MESSID.msgProgQuota),
                                                 CommonSet.LeggiMessaggio((int)MESSID.msgSIMP4E), false, true, ref strSetup))
                              {
                              CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strAuxQuotaY);
                              CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strAuxQuotaZ);
                              ((frmPrTools)frm).AssignPoint(strDirectQuotaY, strDirectQuotaZ, strAuxQuotaY, strAuxQuotaZ);
                              }
                           }
                        }

                     ((frmPrTools)frm).IsQuotaXY = false; bFirstQuotaXAss = false;
                     }
                  else
                     { bExit = true; break; }
                  }
               while (!bExit);

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // CIRCLE_CID first runs a CAD_PRTTARCPXYA PrTool with the msgParCid text; a nonzero
            // code shows the error and exits before any dialog.
            case STR_MENU_ID_SEL_PR_CIRCLE_CID:
               ss = CommonSet.LeggiMessaggio((int)MESSID.msgFlagSel) + ((short)stSel).ToString() + CommonSet.LeggiMessaggio((int)MESSID.msgFlagProfile);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCPXYA, ss, "", CommonSet.LeggiMessaggio((int)MESSID.msgParCid), CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               if (nRetCode != 0)
                  {
                  CommonSet.ShowError(this, nRetCode, "", "", "", true);
                  bExit = true;
                  break;
                  }

               // ActiveCurLav fills the act* fields for the current entry, which the test below
               // and the CIRCLE_CID code in the second switch read.
               ActiveCurLav(0, true, false, true);
               // An entry with numExp > 0 is refused unless it is flagged conic, spline, polygon
               // or twist.
               if (CommonSet.actConica == 0 && CommonSet.actSpline == 0 && CommonSet.actPoligono == 0 && CommonSet.actTwist == 0 && CommonSet.stcActualLine.numExp > 0)
                  {
                  CommonSet.MessageShow(this, CommonSet.LeggiMessaggio((int)MESSID.msgErrSelExpLav), CommonSet.LeggiMessaggio((int)MESSID.msgError), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                  bExit = true;
                  break;
                  }

               frm = new frmPrTools();
               do
                  {
                  DRValue = frm.ShowDialog(this);
                  if (DRValue == System.Windows.Forms.DialogResult.OK)
                     {
                     strSetup = ((frmPrTools)frm).mbsPlane;
                     nDirect = ((frmPrTools)frm).m_bDirect;
                     break;
                     }
                  else if (((frmPrTools)frm).IsQuotaXY)
                     {
                     nDirect = ((frmPrTools)frm).m_bDirect;
                     // As in ARCAX, the mode is written into row 0 column 0 before the pick.
                     CommonSet.mquoteBuildXY[0, 0] = nDirect;

                     // The prompt is msgPRESEL unless nDirect is 2 or 3, which use msgProgQuota.
                     // The Z field reaches AssignPoint only when nDirect is 0.
                     if (ApprendiOnCommand(bFirstQuotaXAss, (int)MESSID.msgXValCircle, ((frmPrTools)frm).CounterQuotaXY, (nDirect != 2 && nDirect != 3) ? CommonSet.LeggiMessaggio((int)MESSID.msgPRESEL) : CommonSet.LeggiMessaggio((int)MESSID.msgProgQuota),
                                           CommonSet.LeggiMessaggio((int)MESSID.msgSIMP3), true, true, ref strSetup))
                        {
                        CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                        CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaZ);
                        CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarZ), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strQuotaZ);
                        ((frmPrTools)frm).AssignPoint(strDirectQuotaY, strDirectQuotaZ, nDirect == 0 ? strQuotaZ : string.Empty);
                        }

                     ((frmPrTools)frm).IsQuotaXY = false;
                     bFirstQuotaXAss = false;
                     }
                  else
                     { bExit = true; break; }
                  }
               while (!bExit);

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // nResp is the direct flag sent to the first PrTool: 0 for CIRCLE, 2 for CIRCLE_CO and
            // 3 for CIRCLE_TECNO.
            case STR_MENU_ID_SEL_PR_CIRCLE:
            case STR_MENU_ID_SEL_PR_CIRCLE_CO:
            case STR_MENU_ID_SEL_PR_CIRCLE_TECNO:
               nResp = 0;
               if (szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_CO)
                  nResp = 2;
               else if (szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_TECNO)
                  nResp = 3;

               ss = CommonSet.LeggiMessaggio((int)MESSID.msgFlagSel) + ((short)stSel).ToString() + CommonSet.LeggiMessaggio((int)MESSID.msgFlagDirect) + nResp.ToString() + CommonSet.LeggiMessaggio((int)MESSID.msgFlagProfile);
               // Runs a CAD_PRTTCRECT PrTool before the dialog opens; a nonzero code shows the
               // error and exits.
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTCRECT, ss, "", "", CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               if (nRetCode != 0)
                  {
                  CommonSet.ShowError(this, nRetCode, "", "", "", true);
                  bExit = true;
                  break;
                  }
               strSetup = CommonSet.LeggiMessaggio((int)MESSID.msgVarZ) + pnt0.z.ToString() + CommonSet.LeggiMessaggio((int)MESSID.msgParam) + pnt1.z.ToString();
               // ",90" is added for a closed CIRCLE_CO and always for CIRCLE_TECNO; ",T" is added
               // when mEnRfInverte > 0.
               if (szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_CO && CadPnt.PntEQPnt(pnt0, pnt1, CommonSet.EpsilonQuota()))
                  strSetup += ",90";
               else if (szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_TECNO)
                  strSetup += ",90";
               if (CommonSet.mEnRfInverte > 0)
                  strSetup += ",T";

               frm = new frmPrTools();
               ((frmPrTools)frm).mbsPlane = strSetup;
               if (((frmPrTools)frm).ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                  {
                  strSetup = ((frmPrTools)frm).mbsPlane;
                  nDirect = ((frmPrTools)frm).m_bDirect;
                  }
               else
                  bExit = true;

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // CIRCLE_PD gets its preset straight into strSetup from a CAD_PRTPFCERCH PrTool;
            // CIRCLE_P opens the dialog with strSetup still empty.
            case STR_MENU_ID_SEL_PR_CIRCLE_PD:
            case STR_MENU_ID_SEL_PR_CIRCLE_P:
               if (szTypeTool == STR_MENU_ID_SEL_PR_CIRCLE_PD)
                  {
                  ss = CommonSet.LeggiMessaggio((int)MESSID.msgFlagSel) + ((short)stSel).ToString() + CommonSet.LeggiMessaggio((int)MESSID.msgFlagPD);
                  nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTPFCERCH, ss, "", "", CommonSet.m_stCommandCaption.Replace(' ', '_'), ref strSetup);
                  if (nRetCode != 0)
                     {
                     CommonSet.ShowError(this, nRetCode, "", "", "", true);
                     bExit = true;
                     break;
                     }
                  }

               frm = new frmPrTools();
               ((frmPrTools)frm).mbsPlane = strSetup;
               if (((frmPrTools)frm).ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                  {
                  strSetup = ((frmPrTools)frm).mbsPlane;
                  }
               else
                  bExit = true;

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;

            // SLOT2 skips the dialog, so strSetup stays empty apart from the face flag added
            // later.
            case STR_MENU_ID_SEL_PR_SLOT2:
               break;

            // ARCA opens frmPrTools with strSetup still empty at this point.
            case STR_MENU_ID_SEL_PR_ARCA:
               frm = new frmPrTools();
               ((frmPrTools)frm).mbsPlane = strSetup;
               if (((frmPrTools)frm).ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                  {
                  strSetup = ((frmPrTools)frm).mbsPlane;
                  bEnableApplyCopia = ((frmPrTools)frm).m_bIns;
                  }
               else
                  bExit = true;

               try { ((frmPrTools)frm).Dispose(); frm = null; }
               catch { }
               break;
            }

         // Any cancel or failure in the first switch ends here with code -1, before menus or
         // status change.
         if (bExit)
            {
            CommonExitTool(-1, false, false, false, 0, false, false);
            return;
            }

         if (CommonSet.mEnAllApplyCopia)
            CommonSet.mApplyCopia = bEnableApplyCopia;

         // For IsFaceSIDE0, the m_arFlag_F0_View text and the mFaceF0_View value are appended to
         // strSetup for whichever call follows.
         if (CommonSet.IsFaceSIDE0)
            strSetup += CommonSet.m_arFlag_F0_View + CommonSet.mFaceF0_View.ToString();

         StateMenuItems(false);

         // The title takes the msgPRESEL_OP text, swaps its msgVarCLO marker for the command
         // prompt, then adds msgParam and the selection description. bSelectedMatch makes the
         // description use TRUE.
         szComplTitle = CommonSet.LeggiMessaggio((int)MESSID.msgPRESEL_OP).Replace(CommonSet.LeggiMessaggio((int)MESSID.msgVarCLO), CommonSet.LeggiMessaggio((int)MESSID.msgPRESEL) + CommonSet.m_stCommandCaption + CommonSet.LeggiMessaggio((int)MESSID.msgSIMP2)) +
                        CommonSet.LeggiMessaggio((int)MESSID.msgParam) + CommonSet.SelectLavMessaggio(CommonSet.bSelectedMatch ? CAD_SELLAV.CAD_SELLAV_TRUE : stSel);
         if (bEnableApplyCopia) szComplTitle += CommonSet.LeggiMessaggio((int)MESSID.msgCR) + CommonSet.LeggiMessaggio((int)MESSID.msgApplyCopiaAct);
         cntCommand.ReportCommand(szComplTitle, false, false, false);
         SetAllStatusFree(1, true);

         // ss starts with the msgFlagSel text and stSel as a number, with msgFARCOPIA added when
         // copy is on; each case below adds its own flags.
         ssBuff = "";
         ss = CommonSet.LeggiMessaggio((int)MESSID.msgFlagSel) + ((short)stSel).ToString();
         if (bEnableApplyCopia) ss += CommonSet.LeggiMessaggio((int)MESSID.msgFARCOPIA);

         // Second pass: each tool maps to one CAD_PRTOOL operation or a direct entry edit, and
         // nRetCode carries the result to CommonExitTool.
         switch (szTypeTool)
            {
            case STR_MENU_ID_SEL_PR_LINE:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagDirect) + nDirect.ToString();
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTLINDEF, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_LINED:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagMult);
               // The string array is boxed into an object so it can be passed by ref to SetupMult.
               Object objAppo = sbAnaPlaneMembers;
               nRetCode = CommonSet.mCadPiece.SetupMult(ss, "", CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff, ref objAppo);
               break;

            case STR_MENU_ID_SEL_PR_LINEDL:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTLINAG, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_LINEDP:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTLINPQ, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               // LINEDP reads a count from the msgFlagCount field of ssBuff. A count above 0 is
               // reported in the command line and in a message box with the number substituted.
               CadStr.SbufToOneField(ssBuff, CommonSet.LeggiMessaggio((int)MESSID.msgFlagCount), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref nCount);
               if (nCount > 0)
                  {
                  szComplTitle = CommonSet.ReplaceMultMessaggio((int)MESSID.msgLinQPBefore, nCount.ToString(), "");
                  cntCommand.ReportCommand(szComplTitle, false, false, false);
                  CommonSet.MessageShow(this, szComplTitle, CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                  }
               break;

            case STR_MENU_ID_SEL_PR_ARC:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagArcDir) + nDirect.ToString();
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARC, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_ARCD:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCD, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_LINEP:
            case STR_MENU_ID_SEL_PR_LINEMOVE:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTLINPR, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_CIRCLE:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagDirect) + nDirect.ToString();
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTCRECT, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_CIRCLE_CO:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagMult);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTCRECT, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_CIRCLE_TECNO:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagTecno);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTCRECT, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_ARCDL:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagArcDir) + nDirect.ToString();
               strSetup += CommonSet.LeggiMessaggio((int)MESSID.msgFlagArcDL);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCDL, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_ARCCL:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagArcDir) + nDirect.ToString();
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCCL, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_CIRCLE_PD:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTPFCERCH, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_SLOT2:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagSlot);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTPFCERCH, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_CIRCLE_P:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTCIRC, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_ARCDP:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCDP, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_NDXY:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagDirect) + nDirect.ToString();
               // NDXY uses CAD_PRTTLINAC when nDirect is 2 and CAD_PRTTLINXY for any other value.
               nRetCode = CommonSet.mCadPiece.PrTool(nDirect != 2 ? CAD_PRTOOL.CAD_PRTTLINXY : CAD_PRTOOL.CAD_PRTTLINAC, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_SLOT:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagMult);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTLINXY, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_LINECL:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagLineCL);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTLINAC, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_LINEA:
               ss += CommonSet.LeggiMessaggio((int)MESSID.msgFlagLineA);
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTLINA, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_ARCAX:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCPXYA, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            case STR_MENU_ID_SEL_PR_ARCA:
               nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCPEND, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               break;

            // Mode 1 hands the work to PrTool; every other mode edits the current entry itself
            // through ModifyLav with a rebuilt parameter string.
            case STR_MENU_ID_SEL_PR_CIRCLE_CID:
               if (nDirect == 1)
                  nRetCode = CommonSet.mCadPiece.PrTool(CAD_PRTOOL.CAD_PRTTARCPXYA, ss, "", strSetup, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref ssBuff);
               else
                  {
                  string szLavData = string.Empty;
                  // szLavData holds the entry's parameters. The working copy ss drops parameters 1
                  // and 2 so later code can add new values, and szComplTitle is reused as an
                  // output slot.
                  CommonSet.mCadPiece.DataFromLav(1, ref szLavData, ref szComplTitle);
                  ss = CommonSet.LeggiMessaggio((int)MESSID.msgParam) + szLavData;
                  ss = ProfileParRemove(ss, 1);
                  ss = ProfileParRemove(ss, 2);

                  string szSepar = CommonSet.LeggiMessaggio((int)MESSID.msgParSepar);
                  string szCaption = CommonSet.m_stCommandCaption.Replace(' ', '_');
                  double dAngle = 0;
                  double dValue = 0;
                  PieceOneLav stInfoLav = new PieceOneLav();
                  PieceOnePar stPar = new PieceOnePar();
                  CAD_LINE2D stLine2 = new CAD_LINE2D();
                  CAD_LINE3D stLineA = new CAD_LINE3D();
                  CAD_LINE3D stLineB = new CAD_LINE3D();
                  CAD_ARC3D stArc = new CAD_ARC3D();
                  // The decimal count follows the program unit (mDecMM when mPrgUnit is 0, else
                  // mDecINCH); it is appended to the msgNumFormat text to make szFormat.
                  short nDec = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
                  string szFormat = CommonSet.LeggiMessaggio((int)MESSID.msgNumFormat) + nDec.ToString();
                  short nGeo = 0;
                  bool bFormula = false;
                  // When parameter 8015 can be read and its integer value is above 0, bFormula is
                  // set and ProfileParAdd puts the msgParFormula marker before the values it
                  // writes.
                  stPar.nID = 8015;
                  stPar.numValue = 0;
                  if (CommonSet.mCadPiece.GetParLav(ref stPar) == 0 && CommonSet.IntValue(stPar.numValue) > 0)
                     bFormula = true;

                  // Modes 2 and 3 set a tangent angle. It defaults to the entry's start tangent
                  // (2) or end tangent (3) and is overridden by an angle field in strSetup.
                  if (nDirect == 2 || nDirect == 3)
                     {
                     dAngle = nDirect == 2 ? CommonSet.actIniTg : CommonSet.actEndTg;
                     CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarAngle), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                     // With mode 2, no typed angle and no spline, the loop walks back from the
                     // previous entry to prog_Setup. It skips entries with fieldC > 0, Setup or
                     // Logica entries, and entries whose geometry cannot be read. The first usable
                     // entry's end-tangent field becomes dAngle; if none is found, actIniTg stays.
                     if (nDirect == 2 && string.IsNullOrEmpty(strDirectQuotaY) && CommonSet.actSpline == 0)
                        {
                        CommonSet.stcAddrLav.Initialize();
                        CommonSet.stcAddrLav.numProg = CommonSet.stcActualLine.numProg - 1;
                        while (CommonSet.stcAddrLav.numProg >= CommonSet.prog_Setup)
                           {
                           CommonSet.mCadPiece.GetInfoLav(CommonSet.stcAddrLav, ref stInfoLav);
                           if (stInfoLav.fieldC > 0 || stInfoLav.nTipo == enTipoLav.Setup || stInfoLav.nTipo == enTipoLav.Logica ||
                               CommonSet.mCadPiece.GetGeosLav(CommonSet.stcAddrLav, ref nGeo, ref strDirectQuotaY, ref strDirectQuotaZ, ref strAuxQuotaY) != 0)
                              CommonSet.stcAddrLav.numProg--;
                           else
                              {
                              // strDirectQuotaY is reused here for the text of the end-tangent
                              // field cut out of that entry's geometry string.
                              CadStr.SbufToOneField(strDirectQuotaZ, CommonSet.LeggiMessaggio((int)MESSID.msgVarEndTg), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                              CommonSet.TestStringParameter(strDirectQuotaY, 0, "", false, this, ref dAngle);
                              break;
                              }
                           }
                        }
                     else if (!string.IsNullOrEmpty(strDirectQuotaY))
                        CommonSet.TestStringParameter(strDirectQuotaY, 0, "", false, this, ref dAngle);

                     // Splines rebuild ss from the full entry data and replace parameter 8044
                     // (mode 2, only when an angle text is present) or 8046 (mode 3); ModifyLav is
                     // then called with code 0.
                     if (CommonSet.actSpline > 0)
                        {
                        ss = CommonSet.LeggiMessaggio((int)MESSID.msgParam) + szLavData;
                        if (nDirect == 2)
                           {
                           ss = ProfileParRemove(ss, 8044);
                           if (!string.IsNullOrEmpty(strDirectQuotaY))
                              ss = ProfileParAdd(ss, 8044, false, dAngle.ToString(szFormat));
                           }
                        else
                           {
                           ss = ProfileParRemove(ss, 8046);
                           ss = ProfileParAdd(ss, 8046, false, dAngle.ToString(szFormat));
                           }
                        nRetCode = CommonSet.mCadPiece.ModifyLav(0, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                        }
                     else if (CommonSet.stcActualLine.nTipo == enTipoLav.Linea)
                        {
                        // A straight entry keeps its XY length from actPini to actPend and gets a
                        // new end point along dAngle from actPini, written to parameters 1 and 2
                        // with code 2201.
                        dValue = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_XY, CommonSet.actPini, CommonSet.actPend);
                        CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANGLE_DEG, CommonSet.actPini, dValue, dAngle, ref stLineA);
                        ss = ProfileParAdd(ss, 1, bFormula, stLineA.p2.x.ToString(szFormat));
                        ss = ProfileParAdd(ss, 2, bFormula, stLineA.p2.y.ToString(szFormat));
                        nRetCode = CommonSet.mCadPiece.ModifyLav(2201, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                        }
                     else if (nDirect == 2)
                        {
                        // Mode 2 on an arc measures the turn between the current start tangent and
                        // dAngle using two 100-long lines from actPini, then rotates the arc about
                        // its start point by that turn.
                        CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANGLE_DEG, CommonSet.actPini, 100, CommonSet.actIniTg, ref stLineA);
                        CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANGLE_DEG, CommonSet.actPini, 100, dAngle, ref stLineB);
                        CadGeo.GeoAngleTwoLin(CAD_PLANE.CAD_PLANE_XY, CAD_ANGLE.CAD_ANGLE_DEG, stLineA, stLineB, ref dValue);
                        // Turns above 180 become the equivalent negative turn, e.g. 270 becomes
                        // -(360-270) = -90, so the rotation takes the short way.
                        if (dValue > 180)
                           dValue = -(360 - dValue);
                        CadArc.Arc3dRotate(CAD_ANGLE.CAD_ANGLE_DEG, new CAD_ARC3D(CommonSet.actPini, CommonSet.actPend, new CAD_PNT2D(CommonSet.actPctr.x, CommonSet.actPctr.y), CommonSet.actRot),
                                           new CAD_PNT2D(CommonSet.actPini.x, CommonSet.actPini.y), dValue, ref stArc);
                        ss = ProfileArcEndParams(ss, stArc, bFormula, szFormat);
                        ss = ProfileArcCenterParams(ss, stArc, szFormat);
                        nRetCode = CommonSet.mCadPiece.ModifyLav(2101, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                        }
                     else
                        {
                        CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANGLE_DEG, CommonSet.actPend, 100, dAngle, ref stLineA);
                        if (CadArc.ArcInpLinPnt(stLineA, CommonSet.actPini, ref stArc) > 0)
                           {
                           ss = ProfileArcEndParams(ss, stArc, bFormula, szFormat);
                           ss = ProfileArcCenterParams(ss, stArc, szFormat);
                           nRetCode = CommonSet.mCadPiece.ModifyLav(2101, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                           }
                        }
                     }
                  else
                     {
                     // Other modes read the target point's X, Y and optional Z fields from
                     // strSetup.
                     CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarX), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaY);
                     CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarY), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strDirectQuotaZ);
                     CadStr.SbufToOneField(strSetup, CommonSet.LeggiMessaggio((int)MESSID.msgVarZ), CommonSet.LeggiMessaggio((int)MESSID.msgParam), ref strQuotaZ);
                     // Mode 0 on a straight entry writes the point into parameters 1 and 2, and
                     // into 3 when a Z was given, using code 0 for splines and 2201 otherwise.
                     if (nDirect == 0 && CommonSet.stcActualLine.nTipo == enTipoLav.Linea)
                        {
                        ss = ProfileParRemove(ss, 1);
                        ss = ProfileParRemove(ss, 2);
                        ss = ProfileParAdd(ss, 1, bFormula, strDirectQuotaY);
                        ss = ProfileParAdd(ss, 2, bFormula, strDirectQuotaZ);
                        if (nDirect == 0 && !string.IsNullOrEmpty(strQuotaZ))
                           {
                           ss = ProfileParRemove(ss, 3);
                           ss = ProfileParAdd(ss, 3, bFormula, strQuotaZ);
                           }
                        nRetCode = CommonSet.mCadPiece.ModifyLav((short)(CommonSet.actSpline > 0 ? 0 : 2201), ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                        }
                     else
                        {
                        // nRetCode starts at -1, so if no geometry branch below reaches ModifyLav,
                        // the tool still ends with -1.
                        nRetCode = -1;
                        // TestStringParameter parses the X and Y texts into stArc.ep; Z is set to
                        // 0, so the work below is planar.
                        CommonSet.TestStringParameter(strDirectQuotaY, 0, "", false, this, ref stArc.ep.x);
                        CommonSet.TestStringParameter(strDirectQuotaZ, 0, "", false, this, ref stArc.ep.y);
                        stArc.ep.z = 0;
                        if (nDirect == 0)
                           {
                           // Mode 0 on an arc draws a 100-long line from actPini at the start
                           // tangent + 180 and swaps its ends, so the line ends at actPini along
                           // the tangent. ArcOutLinPnt then fits an arc from it to the picked
                           // point.
                           CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANGLE_DEG, CommonSet.actPini, 100, CommonSet.actIniTg + 180, ref stLineB);
                           stLineA.p1 = stLineB.p2;
                           stLineA.p2 = stLineB.p1;
                           if (CadArc.ArcOutLinPnt(stLineA, stArc.ep, ref stArc) > 0)
                              {
                              ss = ProfileParRemove(ss, 1);
                              ss = ProfileParRemove(ss, 2);
                              ss = ProfileArcEndParams(ss, stArc, bFormula, szFormat);
                              if (nDirect == 0 && !string.IsNullOrEmpty(strQuotaZ))
                                 {
                                 ss = ProfileParRemove(ss, 3);
                                 ss = ProfileParAdd(ss, 3, bFormula, strQuotaZ);
                                 }
                              ss = ProfileArcCenterParams(ss, stArc, szFormat);
                              nRetCode = CommonSet.mCadPiece.ModifyLav(2101, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                              }
                           }
                        else if (nDirect == 4 && CommonSet.actCircle == 0 && CommonSet.actPoligono <= 0 && CommonSet.actTwist <= 0)
                           {
                           stLine2.p1.PntSet(CommonSet.actPctr.x, CommonSet.actPctr.y);
                           stLine2.p2.PntSet((CommonSet.actPini.x + CommonSet.actPend.x) * 0.5, (CommonSet.actPini.y + CommonSet.actPend.y) * 0.5);
                           // When centre and chord midpoint coincide, that line has no direction,
                           // so it is replaced by a 10000-long line from the centre at the chord
                           // angle + 90.
                           if (CadPnt.PntEQPnt(stLine2.p1, stLine2.p2, CommonSet.EpsilonQuota()))
                              {
                              CadGeo.GeoAngleTwoPnt(CAD_PLANE.CAD_PLANE_XY, CAD_ANGLE.CAD_ANGLE_DEG, CommonSet.actPini, CommonSet.actPend, ref dValue);
                              CadLine.LinPntLengthAng(CAD_ANGLE.CAD_ANGLE_DEG, CommonSet.actPctr, 10000, dValue + 90, ref stLineA);
                              stLine2.LineSet(CAD_PLANE.CAD_PLANE_XY, stLineA);
                              }
                           // The picked point projected onto that line gives the new centre
                           // stArc.cp; ArcAdjust must then succeed without reversing the arc
                           // before the entry is changed.
                           if (CadPnt.PntIntPntLin(new CAD_PNT2D(stArc.ep.x, stArc.ep.y), stLine2, ref stArc.cp) != CAD_RESOLTYPE.CAD_RESOLTYPE_NONE)
                              {
                              bool bReverse = false;
                              stArc.sp = CommonSet.actPini;
                              stArc.ep = CommonSet.actPend;
                              stArc.sr = CommonSet.actRot;
                              stArc.rad = CommonSet.actRad;
                              if (CadArc.ArcAdjust(ref stArc, ref bReverse) && !bReverse)
                                 {
                                 ss = ProfileParRemove(ss, 1);
                                 ss = ProfileParRemove(ss, 2);
                                 ss = ProfileArcEndParams(ss, stArc, bFormula, szFormat);
                                 ss = ProfileArcCenterParams(ss, stArc, szFormat);
                                 nRetCode = CommonSet.mCadPiece.ModifyLav(2101, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                                 }
                              }
                           }
                        else if (nDirect == 4)
                           {
                           ss = ProfileParRemove(ss, 1);
                           ss = ProfileParRemove(ss, 2);
                           ss = ProfileParRemove(ss, 31);
                           ss = ProfileParRemove(ss, 32);
                           ss = ProfileParAdd(ss, 31, false, (stArc.ep.x - CommonSet.actPini.x).ToString(szFormat));
                           ss = ProfileParAdd(ss, 32, false, (stArc.ep.y - CommonSet.actPini.y).ToString(szFormat));
                           if (CommonSet.stcActualLine.nCode == 2145)
                              nRetCode = CommonSet.mCadPiece.ModifyLav(CommonSet.stcActualLine.nCode, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                           else if (CommonSet.actPoligono == 0 && CommonSet.actTwist == 0)
                              nRetCode = CommonSet.mCadPiece.ModifyLav(2101, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                           else
                              nRetCode = CommonSet.mCadPiece.ModifyLav(CommonSet.stcActualLine.nCode, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                           }
                        else
                           {
                           // Modes other than 0 to 4 rebuild ss from the full data, put X and Y
                           // into parameters 8020 and 8021, drop 8019 and call ModifyLav with code
                           // 2104.
                           ss = CommonSet.LeggiMessaggio((int)MESSID.msgParam) + szLavData;
                           ss = ProfileParRemove(ss, 8020);
                           ss = ProfileParRemove(ss, 8021);
                           ss = ProfileParAdd(ss, 8020, bFormula, strDirectQuotaY);
                           ss = ProfileParAdd(ss, 8021, bFormula, strDirectQuotaZ);
                           ss = ProfileParRemove(ss, 8019);
                           nRetCode = CommonSet.mCadPiece.ModifyLav(2104, ss.Trim(), szSepar, szSepar, szSepar, 0, 0, szCaption, ref ssBuff);
                           }
                        }
                     }
                  }
               break;
            }

         if (CommonSet.mEnAllApplyCopia)
            CommonSet.mApplyCopia = bEnableApplyCopia;

         // The second argument is true exactly when ssBuff came back non-empty.
         CommonExitTool(nRetCode, (string.IsNullOrEmpty(ssBuff) ? 0 : 1) == 0 ? false : true, false, false, 0, false, false);
         }

      /// <summary>
      /// A key is the msgParPrefix text, the number and the msgParSepar text, so parameter 31
      /// becomes that prefix + "31" + that separator.
      /// </summary>
      private static string ProfileParKey(int nPar)
         {
         return CommonSet.LeggiMessaggio((int)MESSID.msgParPrefix) + nPar.ToString() + CommonSet.LeggiMessaggio((int)MESSID.msgParSepar);
         }

      /// <summary>
      /// Replaces each occurrence of the key with the msgParRemoved text; only the key text
      /// changes, and the value after it stays in the string.
      /// </summary>
      private static string ProfileParRemove(string ss, int nPar)
         {
         return ss.Replace(ProfileParKey(nPar), CommonSet.LeggiMessaggio((int)MESSID.msgParRemoved));
         }

      /// <summary>
      /// Appends the key, the msgParFormula marker when bFormula is true, and the value at the end
      /// of ss. It does not check for an existing key, so callers remove the key first.
      /// </summary>
      private static string ProfileParAdd(string ss, int nPar, bool bFormula, string szValue)
         {
         return ss + ProfileParKey(nPar) + (bFormula ? CommonSet.LeggiMessaggio((int)MESSID.msgParFormula) : "") + szValue;
         }

      private static string ProfileArcEndParams(string ss, CAD_ARC3D stArc, bool bFormula, string szFormat)
         {
         ss = ProfileParAdd(ss, 1, bFormula, stArc.ep.x.ToString(szFormat));
         ss = ProfileParAdd(ss, 2, bFormula, stArc.ep.y.ToString(szFormat));
         return ss;
         }

      /// <summary>
      /// Stores the centre as an offset from the start point, e.g. cp (5,2) and sp (1,2) give 4 and
      /// 0 in szFormat. Parameter 34 gets the rotation sense sr in its default ToString form.
      /// </summary>
      private static string ProfileArcCenterParams(string ss, CAD_ARC3D stArc, string szFormat)
         {
         ss = ProfileParRemove(ss, 31);
         ss = ProfileParRemove(ss, 32);
         ss = ProfileParAdd(ss, 31, false, (stArc.cp.x - stArc.sp.x).ToString(szFormat));
         ss = ProfileParAdd(ss, 32, false, (stArc.cp.y - stArc.sp.y).ToString(szFormat));
         ss = ProfileParRemove(ss, 34);
         ss = ProfileParAdd(ss, 34, false, stArc.sr.ToString());
         return ss;
         }
      }
   }
