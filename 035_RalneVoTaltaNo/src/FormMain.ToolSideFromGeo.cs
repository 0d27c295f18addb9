/*
 * Builds new geometric sides on the current piece from machining operations found near a point the
 * user picks, one side per pass. After checks on the piece and the active face, the piece is
 * stored to a temporary file and reloaded into CommonSet.mAuxPiece, and a filter pass runs with
 * the side view switched off. Each pass then takes the first free side ID and waits for an XY
 * pick. It walks MatchLav results for an operation with usable coordinates and derives three
 * points, which may be reoriented by alpha/beta angles, read from operation parameters, or given
 * arc data. The user confirms them in frmGeoPnt before SetGeoSide creates the side. Much state
 * travels through CommonSet, including the flag polled while waiting for the pick and the captured
 * coordinates.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.IO;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

using RalneVo.CadModel.v2;

using RalneVo.CadPiece.v2;

using RalneVo.CadTecno.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadViewTecno.v2;

using RalneVo.CadEditControl.v2;


using System.Xml.XPath;

namespace RalneVo.TaltaNo {
   public partial class FormMain : Office2007RibbonForm {

       #region Metodi di utility eseguibili in mazzo 

       #region Tracciatore from Geometria acquisita
       private void ToolSideFromGeo() {
           // These first guards return without calling CommonExitTool, unlike the later failures,
           // so nothing has been reported or changed yet when they fire.
           if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
               return;
           // controlli
           if (!CommonSet.mEnSecGeo || !CommonSet.mGeoSideR)
               return;
           // The auxiliary piece is required because the current piece is reloaded into it further
           // down.
           if (CommonSet.mAuxPiece == null)
               return;
           // SidesCount fills three counters; only the second one is used, as the running side
           // count that the loop also increments after each created side.
           short nSfc = 0, nSfd = 0, nSfe = 0;
           CommonSet.mCadPiece.SidesCount(ref nSfc, ref nSfd, ref nSfe);
           // Once the second counter reaches 93 no new side is attempted, and the loop checks the
           // same limit after every creation.
           if (nSfd == 93)       // limite su ID
               return;
           cntCommand.ReportCommand(CommonSet.LeggiMessaggio(453, false) 
               + CommonSet.m_stCommandCaption + CommonSet.LeggiMessaggio(17,false), false, false, false);
           //
           PieceSideSet m = default(PieceSideSet);
           // Reused by every pass of the main loop; Initialize(7) resets it at the start of each
           // pass.
           PieceSideGet g_so = default(PieceSideGet);
           PieceAddressLav pa = default(PieceAddressLav);
           PieceOneLav oLav = default(PieceOneLav);
           PieceOnePar codePar = default(PieceOnePar);
           CAD_FACE3D faceN = default(CAD_FACE3D);
           // Holds the message of the first failing face check; zero means every check passed.
           short nMsg = 0;
           short nFace;
           //
           if (CommonSet.IsFaceSIDE0 && CommonSet.mFaceF0_View >= 100)
               nMsg = 1196;
           else if (!CommonSet.mViewActive)
               nMsg = 167;
           else if (CommonSet.nLavActFace_Free == 0)
               nMsg = 168;
           else if (CommonSet.IsFaceFittive || 
                   (CommonSet.IsFaceSIDE0 && CommonSet.mFaceF0_View > 6)) {
               // The face tested for curved or surface geometry is the F0 view when face SIDE0 is
               // shown, otherwise the actual face; either kind blocks the tool with message 1196.
               nFace = CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View : CommonSet.mActualFace;
               if (CommonSet.mCadPiece.IsCurvedSide(nFace)
                   || CommonSet.mCadPiece.IsSurfaceSide(nFace))
                   nMsg = 1196;
           }
           // Any failed check shows an information box and leaves the tool with code -1.
           if (nMsg != 0) {
               CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nMsg, false), CommonSet.scAvvisi,
                   MessageBoxButtons.OK, MessageBoxIcon.Information, false);
               CommonExitTool(-1, false, false, false, 0, false, false);
               return;
           }
           #region Salvataggio temporaneo del pezzo come aux
           // An empty temp name means no file could be reserved, so the tool exits before anything
           // is stored.
           string stFileTmp = CommonSet.GetTempFile(CommonSet.m_Path.m_sTemp, "", "");
           if (string.IsNullOrEmpty(stFileTmp)) {
               CommonExitTool(-1, false, false, false, 0, false, false);
               return;
           }
           // salvo il pezzo
           CommonSet.mCadPiece.TemporaryStore(stFileTmp, "IMB");
           #region Verifico se il file della prevista apertura esiste
           // TemporaryStore gives no result here, so the file's existence is the only sign that
           // the store worked.
           if (!File.Exists(stFileTmp)) {
               CommonExitTool(-1, false, false, false, 0, false, false);
               return;
           }
           #endregion
           #endregion
           #region Si apre il pezzo come aux
           // The password level is copied onto the auxiliary piece before loading, so the load
           // runs at the same level as the current piece.
           CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
           CommonSet.mAuxPiece.FileLoad(stFileTmp, CommonSet.LeggiMessaggio(283, false));
           // The temp file is deleted as soon as it is loaded, so from here on the auxiliary piece
           // holds the only copy.
           CadUtily.EliminaFile(stFileTmp);          // elimino subito il temp
           #endregion
           #region .. controllo validita' del file pezzo aux
           // The side view mode is saved, forced to noSide for the filter pass and restored right
           // after. The filter key is the standard key unless curve geometry is active.
           CAD_SELLAV nSelLav = CAD_SELLAV.SELLEV_CURRENTS;
           enViewMode nMode = CommonSet.mDrawViewSide;
           CommonSet.mDrawViewSide = enViewMode.noSide;
           ToolFilterMatch(false, false, false, true,
                !CommonSet.IsActiveGeoCurve(false) ? CommonSet.m_stKeyStd :
                    "[ASP,SCN,PAN]*", 
                CommonSet.NOME_TAG, ref nSelLav, false);
           CommonSet.mDrawViewSide = nMode;
           #endregion
           #region ..setup
           // Counts sides actually created; at exit it decides the second argument of
           // CommonExitTool.
           short iDef = 0;          // contatore di operazione
           short j;
           short nSideA = 0, nSideB = 0;
           short nx;
           string stStatusMessage = string.Empty;
           CommonSet.mSnapPoints = false;
           string st = "";
           // Snap coordinate arrays passed to EnablePopupXY; every entry starts at zero or empty.
           short[] vX = new short[3];       // coordinate di snap
           string[] vY = new string[3];
           vX[1] = vX[0] = 0;
           vX[2] = 0;
           vY[0] = "";
           vY[1] = "";
           vY[2] = "";
           //
           CAD_PNT3D p1 = default(CAD_PNT3D);
           CAD_PNT3D p2 = default(CAD_PNT3D);
           CAD_PNT3D p3 = default(CAD_PNT3D);
           CAD_ARC3D geoArc = default(CAD_ARC3D);
           short nGeoSw = 0;
           bool bIsGeoN = false;
           string sX1 = string.Empty, sY1 = string.Empty, sZ1 = string.Empty;
           string sX2 = string.Empty, sY2 = string.Empty, sZ2 = string.Empty;
           string sX3 = string.Empty, sY3 = string.Empty, sZ3 = string.Empty;
           string sAlpha = string.Empty, sBeta = string.Empty;
           string stLavType = "";
           string sLavHead = "", sLavBody = "", sField = "";     //parti di stringhe di matchLav
           int nLavList = 0, numLav = 0;
           #endregion
           CommonSet.mbIsCommandXY = true;
           DisattivaVista3d(true, true, false);
           // The relative face is the F0 view when the actual face is 0, otherwise the actual
           // face. It is stored here and written into m again after each Initialize.
           short idRel = m.nIDRel = (CommonSet.mActualFace == 0) ? 
               CommonSet.mFaceF0_View : CommonSet.mActualFace;     // id faccia relativo
           CommonSet.mCadPiece.GetGeoSide(idRel, ref g_so, 1);
           // Reference face built from the relative side's orientation and three points;
           // ResolOrientedPoint uses it to turn the alpha/beta angles into points.
           CAD_FACE3D faceR = new CAD_FACE3D(g_so.nOrZ, g_so.p1, g_so.p2, g_so.p3);
           double lu = 0, lv = 0, lz = 0;
           // Only lz is used below, as the default depth (-lz or +lz by mZdirIn) for points whose
           // Z is null.
           CommonSet.mCadPiece.GetDimsSide(idRel, ref lu, ref lv, ref lz);
           bool bEnd = false;
           cntAscii.HoldState = true;
           expSplitAscii.Enabled = false;
           frmGeoPnt frmSpec = null;

           // Each pass creates at most one side; bEnd is set by ID exhaustion, an empty pick, no
           // matching operation or a confirmed abort.
           while (!bEnd) {
               m.Initialize(7);
               m.nIDRel = idRel;
               // For a relative side above 6 the search for a free ID starts just after it;
               // otherwise it starts from the nID left by Initialize.
               if (m.nIDRel > 6)       // non e' una spalla / corpo elementare.. pre-setup
                   m.nID = (short)(m.nIDRel + 1);
               // cerco il primo ID libero
               for (j = m.nID; j <= 99; j++) {
                   if (!CommonSet.mCadPiece.IsValidSide(j, ref nSideA, ref nSideB)) {
                       m.nID = j;
                       break;
                   }
                   if (j == 99) {
                       bEnd = true;
                       break;
                   }
               }
               if (bEnd) {
                   break;                   // finito 
               }
               //
               DisableForPanelXY(false, false, true, 0, false);
               //
               CommonSet.mSnapPoints = true;
               // Near snapping is enabled so that the pick can land on existing geometry.
               CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_NEAR;
               stStatusMessage = CommonSet.LeggiMessaggio(1016, false)
                   + " " + CommonSet.LeggiMessaggio(1009, false)
                   + Environment.NewLine;
               cntCommand.ReportCommand(stStatusMessage, false, false, true);
               st = "";
               cntDraw.EnablePopupXY(st, vX, vY, "[ASP,SCN,PAN]*", false);
               // Busy wait that pumps the message loop until the XY panel clears
               // mbApprendiQuotaXY; the plane command is cleared on every pass.
               do {
                   CommonSet.mbsPlaneCmd = string.Empty;
                   Application.DoEvents();
               } while (CommonSet.mbApprendiQuotaXY);
               stStatusMessage = CommonSet.mbsPlaneQuotaXY;
               // An empty captured text means the pick was cancelled, which ends the whole command
               // after message 143.
               if (string.IsNullOrEmpty(stStatusMessage)) {
                   cntCommand.ReportCommand("** " + CommonSet.LeggiMessaggio(143, false), false, false, false);
                   bEnd = true;
                   break;
               }
               EnableAfterPanelXY(false, false);
               cntCommand.ReportCommand("**"+stStatusMessage+"**", false, true, false);

               // Only the first captured XY pair is used, at Z 0, as the probe point for MatchLav.
               p3.PntSet(CommonSet.mquoteBuildXY[0,0], CommonSet.mquoteBuildXY[0,1], 0d);
               // The first search uses "LPC"; later searches use stToken followed by the last
               // matched list number, so each MatchLav call continues past the previous candidate.
               stLavType = "LPC";
               #region Ricerca lavorazione
               bool bFound = false;
               int iList;
               // MatchLav returns nonzero when nothing more matches, which leaves bFound false.
               while (true) {
                   sLavHead = sLavBody = sField = "";
                   bIsGeoN = false;
                   if (CommonSet.mCadPiece.MatchLav(
                       stLavType, p3, 0,
                       ref nLavList, ref numLav,
                       ref sLavHead, ref sLavBody, ref sField
                       ) != 0) {
                       break;                   // nessuna lavorazione
                   }
                   //
                   iList = 0;
                   // A candidate is skipped when its CodeType is 2224 or its body has no X value.
                   CadStr.SbufToOneField(sLavHead, "CodeType", "=", ref iList);
                   CadStr.SbufToOneField(sLavBody, "X", "=", ref sX1);
                   CadStr.SbufToOneField(sLavBody, "CodTranslate", "=", ref sField);
                   if (iList != 2224 && !string.IsNullOrEmpty(sX1)) {
                       // An operation carrying CodTranslate is accepted only while curve geometry
                       // is active; NumAstracted then marks it as an arc, circleAngle goes to
                       // nGeoSw, and a circleMeasured value rejects it.
                       if (string.IsNullOrEmpty(sField) || CommonSet.IsActiveGeoCurve(false)) {
                           nGeoSw = 0;
                           if (!string.IsNullOrEmpty(sField)) {
                               // verifico se curva
                               CadStr.SbufToOneField(sLavBody, "NumAstracted", "=", ref sField);
                               if (!string.IsNullOrEmpty(sField))
                                   bIsGeoN = true;
                               //
                               CadStr.SbufToOneField(sLavBody, "circleAngle", "=", ref nGeoSw);
                               CadStr.SbufToOneField(sLavBody, "circleMeasured", "=", ref sField);
                           }
                           // sField is empty here either because there was no CodTranslate or
                           // because circleMeasured was absent.
                           if (string.IsNullOrEmpty(sField)) {
                               // Each field is read both as text and as a number:
                               // X_Form/Y_Form/Z_Form give the second point and X/Y/Z the first.
                               CadStr.SbufToOneField(sLavBody, "X_Form", "=", ref sX2, ref p2.x);
                               CadStr.SbufToOneField(sLavBody, "Y_Form", "=", ref sY2, ref p2.y);
                               CadStr.SbufToOneField(sLavBody, "Z_Form", "=", ref sZ2, ref p2.z);
                               CadStr.SbufToOneField(sLavBody, "X", "=", ref sX1, ref p1.x);
                               CadStr.SbufToOneField(sLavBody, "Y", "=", ref sY1, ref p1.y);
                               CadStr.SbufToOneField(sLavBody, "Z", "=", ref sZ1, ref p1.z);
                               //
                               p3 = p1;
                               p3.z = p2.z;
                               sX3 = p1.x.ToString(CommonSet.FORMATO_QUOTE);
                               sY3 = p1.y.ToString(CommonSet.FORMATO_QUOTE);
                               sZ3 = "";
                               if (bIsGeoN) {
                                   // dati dell'arco
                                   geoArc.sp = p1;
                                   geoArc.ep = p2;
                                   geoArc.sp.z = geoArc.ep.z = 0d;
                                   CadStr.SbufToOneField(sLavBody, "NumAstracted", "=", ref geoArc.cp.x);
                                   CadStr.SbufToOneField(sLavBody, "", "=", ref geoArc.cp.y);
                                   CadStr.SbufToOneField(sLavBody, "CodTranslate", "=", ref geoArc.rad);
                                   CadStr.SbufToOneField(sLavBody, "", "=", ref geoArc.sr);
                                   // With a positive circleAngle the end point is the start
                                   // reflected through the centre: centre (10,0) and start (0,0)
                                   // give end (20,0), and p2 and its texts take that value.
                                   if (nGeoSw > 0) {
                                       geoArc.ep.PntSet(2d * geoArc.cp.x - geoArc.sp.x, 2d * geoArc.cp.y - geoArc.sp.y, geoArc.sp.z);
                                       p2 = geoArc.ep;
                                       sX2 = p2.x.ToString(CommonSet.FORMATO_QUOTE);
                                       sY2 = p2.y.ToString(CommonSet.FORMATO_QUOTE);
                                       sZ2 = p2.z.ToString(CommonSet.FORMATO_QUOTE);
                                   }
                               }
                               bFound = true;
                               break;
                           }
                       }
                   }
                   // lavorazione successiva
                   stLavType = CommonSet.stToken + nLavList.ToString();
               }
               // When no usable operation is found, message 189 is shown and the command ends.
               if (!bFound) {
                   CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(189, false), CommonSet.scAvvisi,
                       MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                   bEnd = true;
               }
               if (bEnd)
                   break;
               // leggo info
               pa.nList = 0;
               pa.numProg = nLavList;
               pa.numKey = 0;
               CommonSet.mCadPiece.GetInfoLav(pa, ref oLav);
               string sLinkField1 = "", sLinkField2 = "", sLinkField3 = "", sLinkField4 = "";
               // Reads the operation's linked-list entry; its second field is the source of the
               // angle and orientation values parsed below.
               CommonSet.mCadPiece.IsInLinkedList(1, ref sLinkField1, ref sLinkField2, ref sLinkField3, ref sLinkField4, nLavList, 0);
               CadStr.SbufToOneField(sLinkField2, "", "=", ref sLinkField1);
               CadType.CastToInt(sLinkField1, 0);
               #endregion

               #region Calcolo punti
               double dBeta = 0, dAlpha = 0, dVal = 0, dDist = 0;
               short nOrient = 0, nBetaMode = 0;
               CAD_PNT3D q1 = default(CAD_PNT3D);
               CAD_PNT3D q2 = default(CAD_PNT3D);
               CAD_PNT3D q3 = default(CAD_PNT3D);
               // Only straight operations use the angles. When both are present the user is asked
               // (message 205), and answering No clears them so the points stay as read.
               if (!bIsGeoN) {
                   CadStr.SbufToOneField(sLinkField2, "", "=", ref sAlpha, ref dAlpha);
                   CadStr.SbufToOneField(sLinkField2, "", "=", ref sBeta, ref dBeta);
                   if (!string.IsNullOrEmpty(sAlpha) && !string.IsNullOrEmpty(sBeta)
                       && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(205, false), CommonSet.scAvvisi,
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No) {
                       sAlpha = sBeta = "";
                   }
               }
               // Arc operations reach this branch only if sAlpha and sBeta still hold text from an
               // earlier pass, because these variables are not reset per pass.
               if (!string.IsNullOrEmpty(sAlpha) && !string.IsNullOrEmpty(sBeta)) {
                   CadStr.SbufToOneField(sLinkField2, "", "=", ref sField, ref dVal);
                   // Orientation is clamped to 0..2. When it stays 0, a beta mode of 0 or 1 turns
                   // it into 10 or 11.
                   if (!string.IsNullOrEmpty(sField))
                       nOrient = (short)CommonSet.TestRange(CommonSet.IntValue(dVal), 0, 2);
                   if (nOrient == 0) {
                       CadStr.SbufToOneField(sLinkField2, "", "=", ref sField, ref dVal);
                       if (!string.IsNullOrEmpty(sField)) {
                           nBetaMode = (short)CommonSet.TestRange(CommonSet.IntValue(dVal), 0, 1);
                           nOrient = (short)(nBetaMode == 0 ? 10 : 11);
                       }
                   }
                   // Both angles are reduced in degrees before the beta tests that follow.
                   dAlpha = CadGeo.GeoRiduceAngle(CAD_ANGLE.ANGLE_DEG, dAlpha, true);
                   dBeta = CadGeo.GeoRiduceAngle(CAD_ANGLE.ANGLE_DEG, dBeta, true);
                   // In beta mode 0, a beta within 0.001 of 180 snaps to 180 and one near 360
                   // snaps to 0. Any other nonzero beta is negated when mBmodeBeta is 1 or 2, and
                   // mode 2 also adds 90 to alpha: beta 30, alpha 10 become -30 and 100.
                   if (nBetaMode == 0) {
                       if (Math.Abs(dBeta - 180d) < 0.001) {
                           dBeta = 180d;
                       } else if (Math.Abs(dBeta - 360d) < 0.001) {
                           dBeta = 0d;
                       } else if (Math.Abs(dBeta) >= 0.001) {
                           if (CommonSet.mBmodeBeta == 2) {
                               dBeta = -dBeta;
                               dAlpha += 90d;
                           } else if (CommonSet.mBmodeBeta == 1) {
                               dBeta = -dBeta;
                           }
                       }
                   }
                   // Resolving the first point at length 100 gives the new third point (q1) and
                   // the new first point (q2).
                   CadFace.ResolOrientedPoint(CAD_ANGLE.ANGLE_DEG, faceR, p1, nOrient, 100d, dBeta, dAlpha,
                       CommonSet.EpsilonQuota(), ref q1, ref q2, ref q3);
                   p3 = q1;
                   p1 = q2;
                   // Only q2 is kept from the second call, as the new second point; then all nine
                   // coordinate texts are rebuilt, including Z3.
                   CadFace.ResolOrientedPoint(CAD_ANGLE.ANGLE_DEG, faceR, p2, nOrient, 100d, dBeta, dAlpha,
                       CommonSet.EpsilonQuota(), ref q1, ref q2, ref q3);
                   p2 = q2;
                   sX1 = p1.x.ToString(CommonSet.FORMATO_QUOTE);
                   sY1 = p1.y.ToString(CommonSet.FORMATO_QUOTE);
                   sZ1 = p1.z.ToString(CommonSet.FORMATO_QUOTE);
                   sX2 = p2.x.ToString(CommonSet.FORMATO_QUOTE);
                   sY2 = p2.y.ToString(CommonSet.FORMATO_QUOTE);
                   sZ2 = p2.z.ToString(CommonSet.FORMATO_QUOTE);
                   sX3 = p3.x.ToString(CommonSet.FORMATO_QUOTE);
                   sY3 = p3.y.ToString(CommonSet.FORMATO_QUOTE);
                   sZ3 = p3.z.ToString(CommonSet.FORMATO_QUOTE);
               } else {
                   // Parameter values are used only for a complex operation with numExp 0 whose
                   // parameter 8015 reads as integer 0.
                   bool bUsePar = false;
                   if (oLav.nTipo == enTipoLav.Complessa && oLav.numExp == 0) {
                       codePar.nID = 8015;
                       if (CommonSet.mCadPiece.GetParLav(pa, ref codePar) == 0 && CommonSet.IntValue(codePar.numValue) == 0)
                           bUsePar = true;
                   }
                   if (bUsePar) {
                       // Parameters 1 to 3 override the second point's texts and 8121 to 8123 the
                       // first point's. Any first-point text still empty falls back to the numeric
                       // p1 value.
                       codePar.nID = 1;
                       if (CommonSet.mCadPiece.GetParLav(pa, ref codePar) == 0 && !string.IsNullOrEmpty(codePar.stData))
                           sX2 = codePar.stData;
                       codePar.nID = 2;
                       if (CommonSet.mCadPiece.GetParLav(pa, ref codePar) == 0 && !string.IsNullOrEmpty(codePar.stData))
                           sY2 = codePar.stData;
                       codePar.nID = 3;
                       if (CommonSet.mCadPiece.GetParLav(pa, ref codePar) == 0 && !string.IsNullOrEmpty(codePar.stData))
                           sZ2 = codePar.stData;
                       sX1 = "";
                       sY1 = "";
                       sZ1 = "";
                       codePar.nID = 8121;
                       if (CommonSet.mCadPiece.GetParLav(pa, ref codePar) == 0 && !string.IsNullOrEmpty(codePar.stData))
                           sX1 = codePar.stData;
                       codePar.nID = 8122;
                       if (CommonSet.mCadPiece.GetParLav(pa, ref codePar) == 0 && !string.IsNullOrEmpty(codePar.stData))
                           sY1 = codePar.stData;
                       codePar.nID = 8123;
                       if (CommonSet.mCadPiece.GetParLav(pa, ref codePar) == 0 && !string.IsNullOrEmpty(codePar.stData))
                           sZ1 = codePar.stData;
                       if (string.IsNullOrEmpty(sX1))
                           sX1 = p1.x.ToString(CommonSet.FORMATO_QUOTE);
                       if (string.IsNullOrEmpty(sY1))
                           sY1 = p1.y.ToString(CommonSet.FORMATO_QUOTE);
                       if (string.IsNullOrEmpty(sZ1))
                           sZ1 = p1.z.ToString(CommonSet.FORMATO_QUOTE);
                   }
               }
               #endregion

               #region Composizione dati del lato
               // The three point strings take the X and Y texts first; the Z part is appended by
               // the branch below.
               m.stDimS = "";
               m.stP1 = "X_Form" + sX1 + "" + sY1 + "";
               m.stP2 = "X_Form" + sX2 + "" + sY2 + "";
               m.stP3 = "X_Form" + sX3 + "" + sY3 + "";
               // When p1 has null Z and the same Z as p3, the first two points go to the side
               // depth (-lz when mZdirIn is 0, else lz) and the third to Z 0.
               if (CommonSet.IsMisuraNull(p1.z - p3.z) && CommonSet.IsMisuraNull(p1.z)) {
                   m.stP1 += CommonSet.mZdirIn == 0 ? "" : "";
                   m.stP2 += CommonSet.mZdirIn == 0 ? "" : "";
                   p1.z = p2.z = CommonSet.mZdirIn == 0 ? -lz : lz;
                   m.stP3 += "";
                   p3.z = 0d;
               } else {
                   m.stP1 += sZ1;
                   m.stP2 += sZ2;
                   // A Z3 text exists only after orientation. Without it, p3 goes to the side
                   // depth when p1's Z is null, otherwise to Z 0.
                   if (!string.IsNullOrEmpty(sZ3)) {
                       m.stP3 += sZ3;
                   } else if (CommonSet.IsMisuraNull(p1.z)) {
                       p3.z = CommonSet.mZdirIn == 0 ? -lz : lz;
                       m.stP3 += CommonSet.mZdirIn == 0 ? "" : "";
                   } else {
                       m.stP3 += "";
                       p3.z = 0d;
                   }
               }
               if (bIsGeoN) {
                   m.stCurveRad = geoArc.rad.ToString(CommonSet.FORMATO_QUOTE);
                   // Without circleAngle, an arc longer than half its circumference is flagged
                   // with nCurveL: radius 10 gives a limit of about 31.42, so a length of 40 sets
                   // it.
                   if (nGeoSw == 0) {
                       dVal = CadGeo.GeoLengthArcPlane(geoArc);
                       if (dVal > geoArc.rad * Math.PI)
                           m.nCurveL = 1;
                   }
                   m.nCurveM = nGeoSw;
                   // The three points are mapped into the relative side's frame to build a face;
                   // FaceSet must return a positive value before the curve direction is judged.
                   CommonSet.mCadPiece.GetPntToSide(m.nIDRel, 0, p1, ref q1);
                   CommonSet.mCadPiece.GetPntToSide(m.nIDRel, 0, p2, ref q2);
                   CommonSet.mCadPiece.GetPntToSide(m.nIDRel, 0, p3, ref q3);
                   if (CadFace.FaceSet(0, q1, q2, q3, ref faceN) > 0) {
                       q1 = CadFace.PntNormalFace(faceN);
                       // The face normal is mapped back with mode 1. nCurveZ is set when the arc
                       // midpoint is nearer to p1 than to that mapped normal point, measured in
                       // XY.
                       CommonSet.mCadPiece.GetPntToSide(m.nIDRel, 1, q1, ref q3);
                       CadPnt.PntMidArc(geoArc, ref q1);
                       q2.PntSet(geoArc.cp.x, geoArc.cp.y, 0d);
                       dVal = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_XY, q1, p1);
                       dDist = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_XY, q1, q3);
                       if (dVal < dDist)
                           m.nCurveZ = 1;
                   }
               }
               #endregion

               #region Disegno&Azioni Pezzo/Lavorazione
               //
               CommonSet.mCadPiece.ActiveSideEx(-1, 0);
               //
               while (true) {
                   // Any earlier dialog is disposed before a new one is made; disposal errors are
                   // ignored.
                   if (frmSpec != null) {
                        try {
                            frmSpec.Dispose();
                            frmSpec = null;
                        }
                        catch { }
                   }
                   frmSpec = new frmGeoPnt();
                   frmSpec.SideSet = m;
                   frmSpec.DrawFittives = false;
                   frmSpec.Tag = 98411;
                   // On OK the edited side data replaces m and SetGeoSide tries to create the
                   // face. A zero result leaves this loop, and any other code is shown and the
                   // dialog reopens with the edited data.
                   if (frmSpec.ShowDialog(this) == DialogResult.OK) {
                       Cursor.Current = Cursors.WaitCursor;
                       m = frmSpec.SideSet;
                       nx = CommonSet.mCadPiece.SetGeoSide(m, "", "", 0, 1);    // crea faccia geometrica
                       Cursor.Current = Cursors.Default;
                       if (nx == 0)
                           break;
                       CommonSet.ShowError(this, nx, "", "", "", true);
                   } else {
                       // On cancel the user confirms the abort. Yes ends the whole command, No
                       // skips only this side. Either way the auxiliary copy of the ID is removed
                       // and nID is cleared.
                       if (CommonSet.MessageShow(this,
                           CommonSet.m_stCommandCaption + CommonSet.sWarnAbort + CommonSet.LeggiMessaggio(232, false),
                           CommonSet.scAvvisi, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes) {
                               cntCommand.ReportCommand("** " + CommonSet.LeggiMessaggio(143, false), false, false, false);
                               bEnd = true;
                       }
                       CommonSet.mAuxPiece.RemoveSide(m.nID);                 // ripulisco la sago aux
                       m.nID = 0;
                       break;
                   }
               }
               #region Completa se annullato
               if (frmSpec != null) {
                   try {
                       frmSpec.Dispose();
                       frmSpec = null;
                   } catch { }
               }

               // The actual face is made active again after the dialog loop, whatever its outcome.
               CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
               if (bEnd)
                   break;
               #endregion
               // A nonzero ID here means SetGeoSide succeeded, since every cancel path clears it.
               if (m.nID > 0) {
                   CommonSet.mAuxPiece.RemoveSide(m.nID);   // ripulisco la sago aux
                   #region Completa creazione nuovo lato
                   // The new side is added to the drawing and its tab is updated, then the
                   // operation counter and side count increase.
                   cntDraw.AddFace(m.nID);
                   UpdateTabOneFace(1, m.nID, "");
                   cntCommand.ReportCommand("New Side S" + CommonSet.LeggiMessaggio(812, false) + m.nID.ToString(), false, true, false);
                   ++iDef;     // incremento contatore di operazione
                   ++nSfd;
                   // Reaching 93 sides ends the loop with the same limit checked at the start.
                   if (nSfd == 93)       // limite su ID
                       break;
                   #endregion
               }
               #endregion
           }
            #region uscite
            // Covers a dialog that the inner loop left undisposed when the main loop ended.
            if (frmSpec != null) {
                try {
                    frmSpec.Dispose();
                    frmSpec = null;
                } catch { }
            }
            // Exits with code 0; the second argument is true only if at least one side was
            // created.
            CommonExitTool(0, (iDef == 0 ? 0 : 1) == 0 ? false : true, false, false, 0, false, false);
            #endregion
       }
       #endregion

       #endregion
   }
}
