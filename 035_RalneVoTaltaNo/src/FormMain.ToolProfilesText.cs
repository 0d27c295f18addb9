/*
 * Runs an interactive command that adds a text work to the current piece. It first runs a
 * selection filter step with the draw view forced to side 0, then loops on a text dialog. When the
 * user confirms, the dialog's setting, text, font, plane and tecno strings are kept. When the user
 * asks for an XY pick, the command picks a point and looks up the work under it, then passes a
 * point, line, arc or conic arc back to the dialog and shows it again. Any other close cancels the
 * command. On confirm, the plane string gets a face-dependent field and the piece builds the text
 * before the command exits with its return code.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.DxfLibrary.v2;
using Tao.Platform.Windows;
using RalneVo.CadLabel;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : Office2007RibbonForm
    {
		/// <summary>
		/// Runs once before the first use of FormMain, so every StringTable.Get call in the tool
		/// methods finds the table initialized.
		/// </summary>
		static FormMain()
		{
			AppRuntime.StringTable.Initialize();
		}

		private void ToolProfilesText()
		{
			// The double negation reduces to: a piece is loaded and IsFaceNoSIDE is false;
			// otherwise the method returns without reporting or exiting the command.
			if (!(!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE))
			{
				this.cntCommand.ReportCommand(AppRuntime.StringTable.Get(41792) + CommonSet.m_stCommandCaption + AppRuntime.StringTable.Get(41798), false, false, false);
				// Holds the kind of matched work while picking (0 line, 1 arc, 2 conic). It is
				// later reused for the PrText return code handed to CommonExitTool.
				short num = 0;
                CAD_SELLAV cad_SELLAV = CAD_SELLAV.SELLAV_NO;
				// The current view side is saved so it can be restored on both outcomes of the
				// filter step below.
				enViewMode savedViewSide = CommonSet.mDrawViewSide;
				CommonSet.mDrawViewSide = RalneVo.CadPanelDraw.v2.enViewMode.VIEW_DRAW_SIDE0;
				// ToolFilterMatch fills cad_SELLAV by reference. A false result ends the command
				// with code -1 after the view side is restored.
				if (!this.ToolFilterMatch(false, false, true, true, AppRuntime.StringTable.Get(180360), AppRuntime.StringTable.Get(171772), ref cad_SELLAV, true))
				{
					CommonSet.mDrawViewSide = savedViewSide;
					this.CommonExitTool(-1, false, false, false, 0, false, false);
				}
				else
				{
					CommonSet.mDrawViewSide = savedViewSide;
					bool isCancelled = false;
					bool isFirstPick = true;
					CAD_PNT3D cad_PNT3D = default(CAD_PNT3D);
					CAD_LINE3D cad_LINE = default(CAD_LINE3D);
					CAD_ARC3D cad_ARC = default(CAD_ARC3D);
					CAD_ARCCONICA cad_ARCCONICA = default(CAD_ARCCONICA);
					string text = string.Empty;
					string text2 = string.Empty;
					string text3 = "";
					string text4 = "";
					string text5 = "";
					int num2 = 0;
					int num3 = 0;
					string stSetting = string.Empty;
					string stPlane = string.Empty;
					string stText = string.Empty;
					string stFont = string.Empty;
					string stTecno = string.Empty;
					CommonSet.mbIsCommandXY = true;
					// The 3D-learning flag is set when 3D learning is enabled, or when markers are
					// enabled and at least one marker item exists.
					CommonSet.mbApprendiXYZ = (CommonSet.mEnApprendi3D > 0 || (CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0));
					CommonSet.InitializeForXYForm(true, false, true, false);
					frmToolText frmToolText = new frmToolText();
					// Repeats until the dialog returns OK or closes without an XY pick request.
					for (;;)
					{
						if (frmToolText.ShowDialog(this) == DialogResult.OK)
						{
							stSetting = frmToolText.mbsSetting;
							stText = frmToolText.mbsText;
							stFont = frmToolText.mbsFont;
							stPlane = frmToolText.mbsPlane;
							stTecno = frmToolText.mbsTecno;
							break;
						}
						bool isQuotaXY = frmToolText.IsQuotaXY;
						if (isQuotaXY)
						{
							// isFirstPick is true only for the first pick in this command and false
							// after it.
							if (this.ApprendiOnCommand(isFirstPick, 1017, 0, "", "", false, true, ref stPlane))
							{
								// The picked X and Y are read from stPlane into the point with Z
								// fixed at 0, passing 0.0 as the fallback to CastToDbl.
								CadStr.SbufToOneField(stPlane, AppRuntime.StringTable.Get(16794), AppRuntime.StringTable.Get(4054), ref text);
								CadStr.SbufToOneField(stPlane, AppRuntime.StringTable.Get(20108), AppRuntime.StringTable.Get(4054), ref text2);
								cad_PNT3D.PntSet(CadType.CastToDbl(text, 0.0), CadType.CastToDbl(text2, 0.0), 0.0);
								// These are cleared before MatchLav so values from an earlier pick
								// in this loop cannot be read as the current match.
								text3 = "";
								text4 = "";
								text5 = "";
								// A return of 0 takes the matched-work branch. Any other result
								// hands the bare picked point to the dialog.
								if (CommonSet.mCadPiece.MatchLav("", cad_PNT3D, 0, ref num2, ref num3, ref text3, ref text4, ref text5) == 0)
								{
									// The matched work's coordinates from text5 replace the picked
									// point.
									CadStr.SbufToOneField(text5, AppRuntime.StringTable.Get(16794), AppRuntime.StringTable.Get(4054), ref cad_PNT3D.x);
									CadStr.SbufToOneField(text5, AppRuntime.StringTable.Get(20108), AppRuntime.StringTable.Get(4054), ref cad_PNT3D.y);
									CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(41330), AppRuntime.StringTable.Get(4054), ref text);
									CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(41338), AppRuntime.StringTable.Get(4054), ref text2);
									// If either start coordinate is missing, only the point is
									// sent back.
									if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text2))
									{
										frmToolText.AssignWork(cad_PNT3D);
									}
									else
									{
										cad_LINE.p1.PntSet(CadType.CastToDbl(text, 0.0), CadType.CastToDbl(text2, 0.0), 0.0);
										// The line end and both arc ends start equal to the start
										// point, and the end is then overwritten from text4.
										cad_ARC.sp = (cad_ARC.ep = (cad_LINE.p2 = cad_LINE.p1));
										CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(16794), AppRuntime.StringTable.Get(4054), ref cad_LINE.p2.x);
										CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(20108), AppRuntime.StringTable.Get(4054), ref cad_LINE.p2.y);
										cad_ARC.ep = cad_LINE.p2;
										text = string.Empty;
										num = 0;
										if (!string.IsNullOrEmpty(text3))
										{
											CadStr.SbufToOneField(text3, AppRuntime.StringTable.Get(20), AppRuntime.StringTable.Get(4054), ref text);
										}
										// Here text3 is reused as a scratch target. The work is
										// treated as an arc (1) only when the first field read
										// returns 0 and the second returns a positive count.
										if (string.IsNullOrEmpty(text))
										{
											if (CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(20044), AppRuntime.StringTable.Get(4054), ref text3) == 0 && CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(29034), AppRuntime.StringTable.Get(4054), ref text3) > 0)
											{
												num = 1;
											}
										}
										else
										{
											// The conic type becomes 1 for a positive integer and
											// 0 otherwise, so "3" gives 1 and "0" or "-1" gives 0.
											cad_ARCCONICA.ell.tipo = ((short)((CadType.CastToInt(text, 0) <= 0) ? 0 : 1));
											// From here on the conic's fields, including both
											// endpoints, are read from the text3 buffer instead of
											// the original text4.
											text4 = text3;
											num = 2;
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(16794), AppRuntime.StringTable.Get(4054), ref cad_LINE.p2.x);
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(20108), AppRuntime.StringTable.Get(4054), ref cad_LINE.p2.y);
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(41330), AppRuntime.StringTable.Get(4054), ref cad_LINE.p1.x);
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(41338), AppRuntime.StringTable.Get(4054), ref cad_LINE.p1.y);
										}
										if (num == 0)
										{
											frmToolText.AssignWork(cad_LINE);
										}
										else
										{
											// Arcs and conics share the center, rotation flag and
											// radius, so both structures are filled at once.
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(29034), AppRuntime.StringTable.Get(4054), ref cad_ARCCONICA.ell.cp.x);
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(18564), AppRuntime.StringTable.Get(4054), ref cad_ARCCONICA.ell.cp.y);
											cad_ARC.cp = cad_ARCCONICA.ell.cp;
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(5424), AppRuntime.StringTable.Get(4054), ref text);
											// The rotation flag is 1 for a positive value and 0
											// otherwise.
											cad_ARCCONICA.sr = (cad_ARC.sr = ((short)((CadType.CastToInt(text, 0) <= 0) ? 0 : 1)));
											CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(37806), AppRuntime.StringTable.Get(4054), ref text);
											cad_ARCCONICA.ell.rad = (cad_ARC.rad = CadType.CastToDbl(text, 0.0));
											if (num == 1)
											{
												frmToolText.AssignWork(cad_ARC);
											}
											else
											{
												CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(19892), AppRuntime.StringTable.Get(4054), ref cad_ARCCONICA.ell.ay);
												CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(20026), AppRuntime.StringTable.Get(4054), ref cad_ARCCONICA.ell.ax);
												CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(28378), AppRuntime.StringTable.Get(4054), ref cad_ARCCONICA.ell.angx);
												CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(41398), AppRuntime.StringTable.Get(4054), ref cad_PNT3D.x);
												CadStr.SbufToOneField(text4, AppRuntime.StringTable.Get(41406), AppRuntime.StringTable.Get(4054), ref cad_PNT3D.y);
												// A conic is passed with its start point, end point
												// and the extra point read into cad_PNT3D.
												frmToolText.AssignWork(cad_ARCCONICA, cad_LINE.p1, cad_LINE.p2, cad_PNT3D);
											}
										}
									}
								}
								else
								{
									num = 0;
									frmToolText.AssignWork(cad_PNT3D);
								}
							}
							// The request flag is cleared so the dialog must be asked again for
							// another pick. Later picks then pass false as the first-pick
							// argument.
							frmToolText.IsQuotaXY = false;
							isFirstPick = false;
						}
						else
						{
							isCancelled = true;
						}
						if (isCancelled)
						{
							break;
						}
					}
					try
					{
						// Exceptions from disposing the dialog are swallowed so they cannot stop
						// the command from finishing.
						frmToolText.Dispose();
						frmToolText = null;
					}
					catch (Exception)
					{
					}
					// isCancelled is true only when the dialog was cancelled, so no work is added.
					if (isCancelled)
					{
						this.CommonExitTool(-1, false, false, false, 0, false, false);
					}
					else
					{
                        SetAllStatusFree(1, true);
						bool isFaceSIDE = CommonSet.IsFaceSIDE0;
						if (isFaceSIDE)
						{
							// On face side 0 the face's view value is appended to the plane
							// string. Otherwise a fixed field is added only when key change and
							// the first face type are both active.
							stPlane = stPlane + AppRuntime.StringTable.Get(41180) + CommonSet.mFaceF0_View.ToString();
						}
						else
						{
							if (CommonSet.mEnKeyChg > 0 && CommonSet.mActFaceType[0] > 0)
							{
								stPlane += AppRuntime.StringTable.Get(177442);
							}
						}
						// Spaces in the caption become underscores for the undo name, so "Add
						// text" becomes "Add_text".
						string stCommandUndo = CommonSet.m_stCommandCaption.Replace(' ', '_');
						string stUpdate = string.Empty;
						// PrText writes its update string into stUpdate, and its return code
						// replaces num.
						num = CommonSet.mCadPiece.PrText(stSetting, stText, stFont, stPlane, stTecno, stCommandUndo, ref stUpdate);
						int num4 = 0;
						// A positive count read from the update string triggers message 1351
						// before the command exits.
						CadStr.SbufToOneField(stUpdate, AppRuntime.StringTable.Get(180374), AppRuntime.StringTable.Get(4054), ref num4);
						if (num4 > 0)
						{
							CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1351, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
						}
						// The exit is told whether PrText produced any update string at all.
						this.CommonExitTool(num, !string.IsNullOrEmpty(stUpdate), false, false, 0, false, false);
					}
				}
			}
		}

	}
}
