/*
 * Runs a profile nesting command on the current face of the loaded piece. It checks the piece, the
 * view and the free work, lets the user filter the work, and asks PrNest for a semicolon-separated
 * list of program ranges. When the command is NESTING_WORK_XML, the selected work is first copied
 * into the auxiliary piece (optionally built from a prototype file) and nested again there. Each
 * accepted range is written to its own temporary file and recorded in the shared
 * CommonSet._tmpNest array with its rectangle, centre and tool diameter, before frmToolNest runs
 * in a loop that may pick points on the drawing. Results are then reported (in XML mode per bin,
 * with optional export and a WSC XML list), and the normal path deletes the temporary files,
 * clears _tmpNest and ends with CommonExitTool.
 */
#pragma warning disable 162
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414
#pragma warning disable 649

using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Layout;
using DevComponents.Editors;
using RalneVo.ClsSquare;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        private void ToolProfilesNest()
		{
			// MODE_XML_TO_DCD is true only for the NESTING_WORK_XML command; it decides whether
			// geometry comes from mCadPiece or mAuxPiece and which reporting branch runs.
			bool MODE_XML_TO_DCD = (CommonSet.CommandIs("NESTING_WORK_XML")? true: false);

			// This exit happens before the command is reported and, unlike the later exits, does
			// not call CommonExitTool.
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
				return;
			cntCommand.ReportCommand("@2" + CommonSet.m_stCommandCaption + ".", false, false, false);
			//
			if (!CommonSet.mViewActive)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(167, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// CommonExitTool(-1, false) is the common abort used by each early exit once the
				// command has been reported.
				CommonExitTool(-1, false);
				return;
			}
			//
			if (CommonSet.nLavActFace_Free == 0)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				CommonExitTool(-1, false);
				return;
			}
			//
			CAD_SELLAV selavv = CAD_SELLAV.SELLAV_FREE;
			// The draw view side is forced to face mode only while ToolFilterMatch runs, and it is
			// restored on both outcomes so the user's view mode is not left changed.
			RalneVo.CadPanelDraw.v2.enViewMode emDrawbak = CommonSet.mDrawViewSide;
			CommonSet.mDrawViewSide = RalneVo.CadPanelDraw.v2.enViewMode.enVM_Face;
			// ToolFilterMatch receives selavv by ref, and the value it leaves there becomes the
			// PHASE filter passed to PrNest.
			if (!this.ToolFilterMatch(true, true, false, true, "", "", ref selavv, true))
			{
				CommonSet.mDrawViewSide = emDrawbak;
				CommonExitTool(-1, false);
				return;
			}
			CommonSet.mDrawViewSide = emDrawbak;
			//
			short nfaced = CommonSet.mActualFace;
			// On a SIDE0 face, the nest runs on mFaceF0_View instead of the active face number.
			if (CommonSet.IsFaceSIDE0)
				nfaced = CommonSet.mFaceF0_View;
			//
			string stnest = "";
			// The tag is built without a closing bracket; for face 3 it reads "<DIMBB:3".
			stnest = "<DIMBB:" + nfaced.ToString();
			ClassSquare.TYPE_NEST type = CommonSet.GetActiveTypeNest(true, false);
			// Tube nesting is handled as 2D nesting here, and this type is what
			// frmToolNest.Initialize receives.
			if (type == ClassSquare.TYPE_NEST.TYPE_TUBE_NEST)
				type = ClassSquare.TYPE_NEST.TYPE_2D_NEST;
			string stwork = "";

			// If selavv casts to 2, the filter string becomes "<PHASE=2>".
			string sraw = "<PHASE=" + ((short)selavv).ToString() + ">";
			// From here on, each exit path resets the status with SetAllStatusFree(0, false).
			this.SetAllStatusFree(1, false);
			// PrNest returns 0 on success and fills stwork. The list is split on ';' with empty
			// entries dropped, so "5-8;9;" yields the two entries "5-8" and "9".
			short res = CommonSet.mCadPiece.PrNest(sraw, "", stnest, "", "", ref stwork);
			string[] lraw = null;
			int idx = 0;
			if (res == 0 && !string.IsNullOrEmpty(stwork))
			{
				lraw = stwork.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				idx = (lraw != null) ? lraw.GetLength(0) : 0;
			}
			// idx stays zero when PrNest failed or returned no entries, so there is nothing to
			// nest.
			if (idx == 0)
			{
				this.SetAllStatusFree(0, false);
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(189, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				CommonExitTool(-1, false);
				return;
			}
			// The output path defaults to the product directory only when it is empty. The output
			// name is requested again from UnicNameSolution with "NEST" on every run.
			if (string.IsNullOrEmpty(CommonSet.mToolNest_TcnPath))
				CommonSet.mToolNest_TcnPath = CommonSet.mCadSystem.GetDirProduct();
			CommonSet.mToolNest_TcnName = CommonSet.UnicNameSolution(CommonSet.mToolNest_TcnPath, "NEST");
			//
			int prg = 0, prgs = 0, todo = 0;
			double diam = 0, diammax = 0;
			string[] lsplit = null;
			string stemp = string.Empty;
			//
			if (MODE_XML_TO_DCD)
			{
				// In XML mode stwork is reused to hold the path of the NESTING_WORK_XML.TCD
				// prototype in the CadCst configuration directory.
				stwork = CommonSet.mCadSystem.GetDirCadCstConfig() + "NESTING_WORK_XML.TCD";
				stemp = CommonSet.GetTempFile("WWW", "", "");
				// Without UseProto, or when the prototype is missing, the current piece itself
				// goes to the temp file. Otherwise the prototype is loaded into mAuxPiece, given
				// the current program unit and dimensions, and stored instead.
				if (!CommonSet.mToolNest_UseProto || !File.Exists(stwork))
				{
					CommonSet.mCadPiece.TemporaryStore(stemp, CommonSet.STYPE_INTER_NEST);
				}
				else
				{
					CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
					CommonSet.mAuxPiece.FileLoad(stwork, "");
					CommonSet.mAuxPiece.SetDims(CommonSet.mPrgUnit, CommonSet.mPrgDim[0], CommonSet.mPrgDim[1], CommonSet.mPrgDim[2]);
					CommonSet.mAuxPiece.TemporaryStore(stemp, CommonSet.STYPE_INTER_NEST);
				}
				//
				if (!File.Exists(stemp))
				{
					this.SetAllStatusFree(0, false);
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + ". " + CommonSet.LeggiMessaggio(156, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					CommonExitTool(-1, false);
					return;
				}			
				CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
				// The temp copy is loaded into mAuxPiece and the current face is activated, so
				// that the pasted work lands on that piece.
				CommonSet.mAuxPiece.FileLoad(stemp, "");
				CommonSet.mAuxPiece.ActiveSideEx(CommonSet.mActualFace, (short)0);
				//
				stwork = string.Empty;
				foreach (string s in lraw)
				{
					// Split with a count of 2 keeps at most two parts, so "5-8" gives "5" and "8".
					lsplit = s.Split(new char[] { '-' }, 2);
					if (lsplit == null || lsplit.GetLength(0) == 0)
						continue;
					//
					if (lsplit[0].StartsWith("-"))
					{
						if (lsplit[0].Length == 1)
							continue;
						lsplit[0] = lsplit[0].Substring(1);
					}
					// Only positive start numbers are collected, so the entries "5-8" and "9"
					// build the list "5,9,".
					prg = CadType.CastToInt(lsplit[0], 0);
					if (prg > 0)
						stwork += prg.ToString() + ",";
				}
				// The listed programs are copied from the main piece and pasted as free work on
				// face nfaced of mAuxPiece. The piece is then stored back to the temp file, so the
				// second nest and the later geometry queries use this copy.
				res = CommonSet.mCadPiece.CopyLavs(stwork, (short)1, ref prg);
				CommonSet.mAuxPiece.PasteLavs((short)CAD_SELLAV.SELLAV_FREE, (short)CAD_SELLAV.SELLAV_FREE, false, true, nfaced, ref prg, string.Empty, ref stwork);
				CommonSet.mAuxPiece.FileStore(stemp, "");
				//
				idx = 0;
				stwork = "";
				// The second PrNest runs on mAuxPiece with a SORT tag instead of the phase filter,
				// and its list replaces lraw. On failure the temp file is deleted and mAuxPiece is
				// closed before exiting.
				sraw = "<SORT=.T.>";
				stnest = "<DIMBB:" + nfaced.ToString();
				res = CommonSet.mAuxPiece.PrNest(sraw, "", stnest, "", "", ref stwork);
				if (res == 0 && !string.IsNullOrEmpty(stwork))
				{
					lraw = stwork.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					idx = (lraw != null) ? lraw.GetLength(0) : 0;
				}
				if (idx == 0)
				{
					this.SetAllStatusFree(0, false);
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + ". " + CommonSet.LeggiMessaggio(189, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					RalneVo.CadLibrary.v2.CadUtily.EliminaFile(stemp);
					CommonSet.mAuxPiece.FileClose();
					CommonExitTool(-1, false);
					return;
				}			
			}
			else
			{
				stemp = CommonSet.GetTempFile("WWW", "", "");
				// In normal mode the current piece is stored under STYPE_INTER_TOOL plus the face
				// number. This temp file is handed to frmToolNest.Initialize and deleted at the
				// end.
				CommonSet.mCadPiece.TemporaryStore(stemp, CommonSet.STYPE_INTER_TOOL + CommonSet.mActualFace.ToString());
			}
			//
			CommonSet._tmpNest = new CommonSet.SET_PRNEST[idx];
			prg = 0;
			while (prg < idx)
				CommonSet._tmpNest[prg++].Initialize();
			CommonSet.stcAddrLav.Initialize();		
			CAD_RECT3D brect = new CAD_RECT3D();
			int progini = (int)0;
			int progfin = (int)0;
			bool mbrotate = false;
			// mViewInOut is switched off while the profiles are written and is restored after the
			// loop.
			bool mbsaveinout = CommonSet.mViewInOut;
			CommonSet.mViewInOut = false;			
			idx = 0;
			//
			foreach (string s in lraw)
			{
				lsplit = s.Split(new char[] { '-' }, 2);
				if (lsplit == null || lsplit.GetLength(0) == 0)
					continue;
				//
				mbrotate = true;
				if (lsplit[0].StartsWith("-"))
				{
					mbrotate = false;
					if (lsplit[0].Length == 1)
						continue;
					lsplit[0] = lsplit[0].Substring(1);
				}
				// The second part sets the end of the range and falls back to the start when it
				// cannot be read. So "5-8" covers 5..8 and "9" covers 9..9, while a start below 1
				// or an end below the start skips the entry.
				progini = progfin = CadType.CastToInt(lsplit[0], 0);
				if (lsplit.GetLength(0) == 2 && !string.IsNullOrEmpty(lsplit[1]))
					progfin = CadType.CastToInt(lsplit[1], progini);
				if (progini < 1 || progfin < progini)
					continue;
				//
				CommonSet._tmpNest[idx]._tmpfile = CommonSet.GetTempFile("WWW", "", "");
				// iniUtili points at a CadIniFile on this entry's temp file while
				// FileIniFromProfile runs, and it is cleared again after every entry.
				CommonSet.iniUtili = new CadIniFile(CommonSet._tmpNest[idx]._tmpfile, true);
				CommonSet._tmpNest[idx]._rotable = mbrotate;
				if (mbrotate)
					CommonSet._tmpNest[idx]._rotate = (int)1;
				CommonSet._tmpNest[idx]._lines = CommonSet.FileIniFromProfile(progini, progfin, "", false, true, MODE_XML_TO_DCD, ref CommonSet._tmpNest[idx]._closed, ref mbrotate);
				// When no lines are written, the temp file is deleted and the slot is
				// reinitialized. idx is not advanced, so the next entry reuses this slot.
				if (CommonSet._tmpNest[idx]._lines == 0)
				{
					CommonSet.iniUtili = null;
					RalneVo.CadLibrary.v2.CadUtily.EliminaFile(CommonSet._tmpNest[idx]._tmpfile);
					CommonSet._tmpNest[idx].Initialize();
					continue;
				}
				CommonSet._tmpNest[idx]._enable = true;
				CommonSet._tmpNest[idx]._progIni = progini;
				//
				if (!MODE_XML_TO_DCD)
					CommonSet.mCadPiece.GetRectLavs("<PROGP=" + progini.ToString() + ">", "", ref brect);
				else
					CommonSet.mAuxPiece.GetRectLavs("<PROGP=" + progini.ToString() + ">", "", ref brect);
				//
				CommonSet._tmpNest[idx]._rect.RectSet(CAD_PLANE.ENG_2DXY, brect);
				CommonSet._tmpNest[idx]._rectMin.RectSet(CAD_PLANE.ENG_2DXY, brect);
				CommonSet._tmpNest[idx]._pntC.PntSet(CAD_PLANE.ENG_2DXY, brect.MC);
				// diammax ends as the largest DIMX or DIMY over all accepted entries; rectangles
				// of 100x40 and 60x120 give 120.
				if (idx == 0)
				{
					diammax = Math.Max(brect.DIMX, brect.DIMY);
				}
				else
				{
					if (brect.DIMX > diammax)
						diammax = brect.DIMX;
					if (brect.DIMY > diammax)
						diammax = brect.DIMY;
				}
				// _diameter stays -1 unless GetTecnoLav fills it for an entry that is still
				// rotatable.
				CommonSet._tmpNest[idx]._diameter = -1;
				//
				if (mbrotate)
				{
					CommonSet.stcAddrLav.numProg = progini;
					if (!MODE_XML_TO_DCD)
						CommonSet.mCadPiece.GetTecnoLav(CommonSet.stcAddrLav, ref todo, ref todo, ref todo, ref todo, ref todo, ref CommonSet._tmpNest[idx]._diameter, ref diam);
					else
						CommonSet.mAuxPiece.GetTecnoLav(CommonSet.stcAddrLav, ref todo, ref todo, ref todo, ref todo, ref todo, ref CommonSet._tmpNest[idx]._diameter, ref diam);
				}
				CommonSet.iniUtili = null;
				//
				++idx;				
			}
			CommonSet.mViewInOut = mbsaveinout;
			// mAuxPiece is closed in both modes once all geometry has been read.
			CommonSet.mAuxPiece.FileClose();
			stwork = string.Empty;
			this.SetAllStatusFree(0, false);
			// When every entry was rejected, _tmpNest is dropped and the temp file is deleted
			// before exiting.
			if (idx == 0)
			{
				CommonSet._tmpNest = null;
				if (res == -1)
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(189, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				RalneVo.CadLibrary.v2.CadUtily.EliminaFile(stemp);
				CommonExitTool(-1, false);
				return;
			}			
			// The point-input state (XY command flag, snap filter and mbApprendiXYZ) is set before
			// the dialog loop, because ApprendiOnCommand may ask for a point there.
			CommonSet.mbIsCommandXY = true;
			this.SetFilterSnap(true);
			CommonSet.mbApprendiXYZ = (CommonSet.mEnApprendi3D > 0 || (CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0)) ? true : false;
			CommonSet.InitializeForXYForm(true, false, true, false);
			//
			CAD_PNT3D p3dq = new CAD_PNT3D();
			CAD_PNT3D p3dp = new CAD_PNT3D();
			CAD_RECT3D z_brect = new CAD_RECT3D();
			res = 0;
			int t_nPrgIni = 0, t_nPrgFin = 0, t_nBin = 0, t_nBinRep = 1;
			char t_code = 'a';
			//
			frmToolNest fmn = new frmToolNest();
			fmn.Initialize(type, MODE_XML_TO_DCD, stemp, idx, diammax);

			bool mbvuoi_XX = true;
			bool mbconfirm = false;
			// OK ends the loop as confirmed, and any other result also ends it unless the mode is
			// normal and fmn.IsQuotaXY is set. In that case a point is picked, the work under it
			// is matched and the dialog is shown again. IsQuotaXY is cleared each round, and
			// mbvuoi_XX is true only for the first pick.
			for(;;)
			{
				if (fmn.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					type = fmn.TipoNesting;
					t_code = fmn.Suffix;
					t_nBin = fmn.NumBin;
					t_nBinRep = fmn.NumBinRepetition;
					// t_nPrgFin takes PlacesRequered and t_nPrgIni takes PlacesPlaced; the summary
					// below relies on this pairing.
					t_nPrgFin = fmn.PlacesRequered;
					t_nPrgIni = fmn.PlacesPlaced;
					mbconfirm = true;
					break;
				}
				if (MODE_XML_TO_DCD || !fmn.IsQuotaXY)
					break;

				if (this.ApprendiOnCommand(mbvuoi_XX, 1037, (short)0, "", "", false, true, ref stnest))
				{
					// The picked X and Y are read from the XPOS and YPOS fields of the reply in
					// stnest.
					CadStr.SbufToOneField(stnest, CommonSet.STYPE_INTER_XPOS, CommonSet.TPADELIMITER, ref p3dq.x);
					CadStr.SbufToOneField(stnest, CommonSet.STYPE_INTER_YPOS, CommonSet.TPADELIMITER, ref p3dq.y);
					string msrck = "";
					string mpfxk = "";
					string mpfyk = "";
					string mprgk = "";
					progini = 0;
					progfin = 0;
					z_brect.RectReset();
					// The work under the point must match and belong to a linked list. Its phase-1
					// rectangle is then flattened to Z = 0 for AssignWork.
					if (CommonSet.mCadPiece.MatchLav("", p3dq, (short)0, ref progini, ref progfin, ref msrck, ref mpfxk, ref mpfyk) == 0 && CommonSet.mCadPiece.IsInLinkedList((short)CAD_SELLAV.SELLAV_FREE, ref msrck, ref mpfxk, ref mpfyk, ref mprgk, progini, 0) != 0)
					{
						CommonSet.mCadPiece.GetRectLavs("<PHASE=" + ((short)1).ToString() + "><PROGF=" + progini.ToString() + ">", "", ref brect);
						z_brect.RectSet(brect.LX, brect.LY, (double)0, brect.UX, brect.UY, (double)0);
						//
						CadStr.SbufToOneField(mpfxk, CommonSet.STYPE_INTER_PROGINI, CommonSet.TPADELIMITER, ref progini);
						CadStr.SbufToOneField(mpfyk, CommonSet.STYPE_INTER_PROGINI, CommonSet.TPADELIMITER, ref progfin);
						type = fmn.TipoNesting;
						// For shape nesting, a link whose start is already an entry is rejected by
						// zeroing. So is one whose XYZ start and end points differ in XY by more
						// than 10 x EpsilonQuota; with an epsilon of 0.001 the tolerance is 0.01.
						if (type == ClassSquare.TYPE_NEST.TYPE_SHAPE_NEST)
						{
							for (prg = 0; prg < idx; ++prg)
							{
								if (CommonSet._tmpNest[prg]._progIni == progini)
								{
									progini = progfin = 0;
									break;
								}
							}
							if (progini > 0)
							{
								CadStr.SbufToPnt3d(mpfxk, CommonSet.STYPE_INTER_XYZ, CommonSet.TPADELIMITER, ref p3dp);
								CadStr.SbufToPnt3d(mpfyk, CommonSet.STYPE_INTER_XYZ, CommonSet.TPADELIMITER, ref p3dq);
								if (!p3dp.PntEQPnt(CAD_PLANE.ENG_2DXY, p3dq, (double)10 * CommonSet.EpsilonQuota()))
									progini = progfin = 0;
							}
						}
						// AssignWork also runs with zeroed programs whenever fmn.BoundWork is
						// false.
						if (progini > 0 || !fmn.BoundWork)
							fmn.AssignWork(progini, progfin, z_brect);
					}
				}
				fmn.IsQuotaXY = false;
				mbvuoi_XX = false;
			}
			// Any exit without OK sets idx to 0, which turns res into -1 below.
			if (!mbconfirm)
				idx = 0;
			//
			try { fmn.Dispose(); fmn = null; } catch { }
			//
			if (idx == 0)
			{
				res = -1;
			}
			else
			{
				cntCommand.ReportCommand("@-" + CommonSet.LeggiMessaggio(283, false) + ": " + CommonSet.LoadTime().ToString("0.000") + "$", false, true, false);
				if (!MODE_XML_TO_DCD)
				{
					// With 7 placed and 10 required the text is "7/10"; with 12 placed and 10
					// required it is "Of 10/10 +2".
					if (t_nPrgIni <= t_nPrgFin)
						stwork = t_nPrgIni.ToString() + "/" + t_nPrgFin.ToString();
					else
						stwork = "Of " + t_nPrgFin.ToString() + "/" + t_nPrgFin.ToString() + " +" + (t_nPrgIni - t_nPrgFin).ToString();
					cntCommand.ReportCommand("@-" + CommonSet.LeggiMessaggio(1873, false) + ": " + stwork, false, false, false);
					cntCommand.ReportCommand("@-" + CommonSet.LeggiMessaggio(283, false) + ": " + CommonSet.LoadTime().ToString("0.000") + "$", false, false, false);
					//
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1873, false) + ". " + stwork, CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else if (MODE_XML_TO_DCD)
				{
					// With zero bins, only the output path and message 1847 are reported.
					if (t_nBin == 0)
					{
						stwork = "<!" + CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName + "'!'" + CommonSet.ReplaceMultMessaggio(1847, "", "");
						cntCommand.ReportCommand("@-" + CommonSet.LeggiMessaggio(1873, false) + ": " + stwork, false, false, false);
						cntCommand.ReportCommand("@-" + CommonSet.LeggiMessaggio(283, false) + ": " + CommonSet.LoadTime().ToString("0.000") + "$", false, false, false);
						//
						stwork = "<!" + CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName + "'" + CommonSet.ReplaceMultMessaggio(1847, "", "");
						CommonSet.MessageShow(this, stwork, CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						todo = 0;
						prgs = 0;
						for (prg = 0; prg < idx; ++prg)
						{
							if (CommonSet._tmpNest[prg]._countPlaced <= 0)
								continue;
							if (CommonSet._tmpNest[prg]._count == 0 || CommonSet._tmpNest[prg]._count >= CommonSet._tmpNest[prg]._countPlaced)
							{
								todo += CommonSet._tmpNest[prg]._countPlaced;
							}
							else
							{
								todo += CommonSet._tmpNest[prg]._count;
								prgs = prgs + CommonSet._tmpNest[prg]._countPlaced - CommonSet._tmpNest[prg]._count;
							}
						}
						stnest = todo.ToString() + ((t_nPrgFin > 0) ? ("/" + t_nPrgFin.ToString()) : "") + ((prgs > 0) ? ("/" + prgs.ToString()) : "");
						cntCommand.ReportCommand("@--<!" + CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName + "' -> " + CommonSet.ReplaceMultMessaggio(1847, t_nBin.ToString(), "") + " " + ((t_nBin == 1 && t_nBinRep > 1) ? (CommonSet.LeggiMessaggio(417, false) + ": " + t_nBinRep.ToString() + " ") : "") + CommonSet.LeggiMessaggio(1873, false) + ": " + stnest, false, false, false);
						cntCommand.ReportCommand("@-" + CommonSet.LeggiMessaggio(283, false) + ": " + CommonSet.LoadTime().ToString("0.000") + "$", false, false, false);
						//
						todo = -1;
						progini = -1;
						if ((todo = CommonSet.NestingExport(true)) >= 0 || CommonSet.mIdExportSave >= 0)
						{
							CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
							CadTaskDialog.TraceCategory = CommonSet.mDebugTraceCat;
							//
							CadTaskDialog.ShowTaskStruct.Initialize();
							CadTaskDialog.ShowTaskStruct.Title = "";
							CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(591, false);
							CadTaskDialog.ShowTaskStruct.Buttons = RalneVo.CadEditControl.v2.eTaskDialogButtons.Cancel;
							CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
							if (CommonSet.mIdExportSave >= 0 && todo >= 0 && todo != CommonSet.mIdExportSave)
							{
								prg = CommonSet.mIdExportSave;
								CadTaskDialog.ShowTaskStruct.CommandButtons =
									 CommonSet.LeggiMessaggio(2003, false) + "\n" +
									"#" + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[prg].nIdMenu, CommonSet.mArrExport[prg].stMenu, true) + "\n" +
									"#" + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[todo].nIdMenu, CommonSet.mArrExport[todo].stMenu, true);
							}
							else
							{
								prg = (todo >= 0) ? todo : CommonSet.mIdExportSave;
								CadTaskDialog.ShowTaskStruct.CommandButtons =
									 CommonSet.LeggiMessaggio(2003, false) + "\n" +
									"#" + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[prg].nIdMenu, CommonSet.mArrExport[prg].stMenu, true);
							}
							System.Windows.Forms.DialogResult dres = CadTaskDialog.ShowTaskDialogBox(this);
							CadTaskDialog.ShowTaskStruct.Initialize();
							if (dres != System.Windows.Forms.DialogResult.Cancel && CadTaskDialog.CommandButtonResult > 0)
								progini = (CadTaskDialog.CommandButtonResult == 1) ? prg : todo;
						}
						//
						string sdir = CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName;
						string sdirtemp = sdir + CommonSet.mTlProfistartstemp;
						if (progini >= 0)
						{
							//creare directory temporanea ToolProfilesStarts
							RalneVo.CadLibrary.v2.CadUtily.CreateDirectory(sdirtemp);
							// Bins are numbered from 1. For name N, suffix 'a' and bin 2, the
							// source is sdir\N-a2.dcd with stFileType appended without its first
							// character, and the output goes to the temporary directory.
							for (prg = 1; prg <= t_nBin; ++prg)
							{
								sraw = sdir + @"\" + CommonSet.mToolNest_TcnName + "-" + t_code.ToString() + prg.ToString() + ".dcd";
								string sout = sdirtemp + @"\" + CommonSet.mToolNest_TcnName + "-" + t_code.ToString() + prg.ToString();
								if (!String.IsNullOrEmpty(CommonSet.mArrExport[progini].stFileType))
									sraw += CommonSet.mArrExport[progini].stFileType.Substring(1);
								this.ExportProgram(false, sraw, true, (short)progini, false, sout);
							}
						}
						stwork = "";
						// With fewer than 5 bins every name is listed. Otherwise the list keeps
						// the first two names, then "../", then the last name with ".dcd", so 6
						// bins give "N-a1/N-a2/../N-a6.dcd".
						for (prg = 1; prg <= t_nBin; ++prg)
						{
							cntCommand.ReportCommand("@<-" + CommonSet.mToolNest_TcnName + "-" + t_code.ToString() + prg.ToString() + ".dcd", false, false, false);
							if (prg <= 2 || t_nBin < 5)
							{
								stwork += CommonSet.mToolNest_TcnName + "-" + t_code.ToString() + prg.ToString() + "/";
							}
							else if (prg == 3)
							{
								stwork += "../";
							}
							else if (prg == t_nBin)
							{
								stwork += CommonSet.mToolNest_TcnName + "-" + t_code.ToString() + prg.ToString() + ".dcd";
							}
						}
						if (progini >= 0)
							stwork += "$\t" + sdirtemp + "<!";
						//
						CommonSet.msgVerifyChecked = 1472;
						CommonSet.MessageShow(this,
							"<!" + sdir + "'" + CommonSet.ReplaceMultMessaggio(1847, t_nBin.ToString(), "") + ". " + ((t_nBin == 1 && t_nBinRep > 1) ? (CommonSet.LeggiMessaggio(417, false) + ": " + t_nBinRep.ToString() + ". ") : "") + CommonSet.LeggiMessaggio(1873, false) + ": " + stnest + "." + "@" +
							"<-" + CommonSet.mTlProfistartsname + "'" + stwork,
							CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, CommonSet.bNest_SaveWsc);
						if (CommonSet.bNest_SaveWsc && CommonSet.mVerifyChecked && this.SaveNestingWSC(false, false))
						{
							// Bin paths are written relative to the product directory when they
							// lie under it, compared case-insensitively.
							stnest = CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName;
							string sprod = CommonSet.mCadSystem.GetDirProduct() + @"\";
							if (stnest.StartsWith(sprod, StringComparison.CurrentCultureIgnoreCase))
								stnest = stnest.Substring(sprod.Length);
							//				
							XmlWriter writerXML = null;
							// The XML root is Nestings, holding one Details element (Name, Format
							// 2) that contains a Nesting per bin with a PATH prompt, plus a
							// BIN_REPETITION prompt when repetitions exceed 1. On an exception the
							// writer is closed and the partial file is deleted.
							try
							{
								XmlWriterSettings settings = new XmlWriterSettings();
								settings.Indent = true;
								writerXML = XmlWriter.Create(CommonSet.m_NestPathWSC, settings);
								writerXML.WriteStartDocument();
								sraw = Path.GetFileName(CommonSet.m_NestPathWSC);
								//
								writerXML.WriteStartElement("Nestings");
								writerXML.WriteStartElement("Details");
								writerXML.WriteAttributeString("Name", sraw);
								writerXML.WriteAttributeString("Format", "2");

								for (prg = 1; prg <= t_nBin; ++prg)
								{
									sraw = stnest + @"\" + CommonSet.mToolNest_TcnName + "-" + t_code.ToString() + prg.ToString() + ".dcd";
									writerXML.WriteStartElement("Nesting");
									writerXML.WriteAttributeString("Bin", prg.ToString());
									writerXML.WriteAttributeString("Path", sraw);
										writerXML.WriteStartElement("PromptInfo");
										writerXML.WriteAttributeString("Name", "PATH");
										writerXML.WriteAttributeString("Workspace", "_cambiare_");
										writerXML.WriteValue(sraw);
										writerXML.WriteEndElement();
									if (t_nBinRep > 1)
									{
										writerXML.WriteStartElement("PromptInfo");
										writerXML.WriteAttributeString("Name", "BIN_REPETITION");
										writerXML.WriteAttributeString("Workspace", "Int");
										writerXML.WriteValue(t_nBinRep);
										writerXML.WriteEndElement();
									}
									writerXML.WriteEndElement();
								}
								writerXML.WriteEndElement();
								writerXML.WriteEndElement();
								//
								writerXML.WriteEndDocument();
								writerXML.Flush();
								writerXML.Close();
							}
							catch (Exception exc)
							{
								CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + ". " + exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								if (writerXML != null)
									writerXML.Close();
								RalneVo.CadLibrary.v2.CadUtily.EliminaFile(CommonSet.m_NestPathWSC);
							}
						}
					}
				}
			}
			//
			RalneVo.CadLibrary.v2.CadUtily.EliminaFile(stemp);
			// Cleanup runs for both confirmed and cancelled dialogs. Face 0 maps to panel key 1000
			// when removing and restyling the work.
			CommonSet.mAuxPiece.FileClose();
			short nfacen = CommonSet.mActualFace;
			this.cntDraw.locPanel.BeginUpdate();
			this.cntDraw.locPanel.RemoveWork2Key((nfacen != 0) ? nfacen : (short)1000, 1);
			this.cntDraw.locPanel.DrawStyleWorkByFace((nfacen != 0) ? nfacen : (short)1000, default(RalneVo.CadPanelDraw.v2.enViewPenStyles), System.Drawing.Color.Empty, (float)0);
			this.cntDraw.locPanel.EndUpdate();
			//
			if (MODE_XML_TO_DCD)
			{
				// An empty output folder is removed; otherwise it becomes the initial folder of
				// the open-file dialog.
				if (RalneVo.CadLibrary.v2.CadUtily.IsEmptyDirectory(CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName, "", true))
					RalneVo.CadLibrary.v2.CadUtily.RemoveDirectory(CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName, true);
				else
					CommonSet.strOpen.bFileDlgInitialDirectory = CommonSet.mToolNest_TcnPath + @"\" + CommonSet.mToolNest_TcnName;
			}
			if (CommonSet.m_ToolNesting != null)
			{
				CommonSet.m_ToolNesting.Clear();
				CommonSet.m_ToolNesting = null;
			}
			// Each slot's temp file is deleted, including slots left initialized after a
			// rejection.
			if (CommonSet._tmpNest != null)
			{
				prg = 0;
				while (prg < CommonSet._tmpNest.GetLength(0))
					RalneVo.CadLibrary.v2.CadUtily.EliminaFile(CommonSet._tmpNest[prg++]._tmpfile);
				CommonSet._tmpNest = null;
			}
			// Normal mode passes res (0 when confirmed, -1 when cancelled); XML mode always exits
			// with -1 and the extended arguments.
			if (!MODE_XML_TO_DCD)
				CommonExitTool(res, false);
			else
				CommonExitTool(-1, false, false, false, 0, false, true);
		}
	}
} //'End Namespace
