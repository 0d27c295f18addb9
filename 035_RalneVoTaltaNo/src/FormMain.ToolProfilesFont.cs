/*
 * Runs an interactive tool that turns profile geometry picked on the active piece face into
 * character definitions of a font profile kept as an .ini file. The user first picks or types a
 * profile name from the .ini files in the configuration folder. An outer loop then repeats once
 * per character. In it, an inner loop collects picked starting points, each mapped to a linked run
 * of lavs, and their geometry is exported as coordinate lines into a temporary .ini file. After
 * frmChaFont sets the character code and offsets, those lines are rewritten into the profile as
 * Punto entries of that character's section, shifted to the profile's lower-left corner and base
 * line. Picked coordinates and wait flags pass between this method and the drawing panel through
 * the shared CommonSet state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;
using RalneVo.CadDialogs.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : Office2007RibbonForm
	{
		/// <summary>
		/// Every exit path, including cancellations and error messages, ends in CommonExitTool, so
		/// the command state is released however the tool stops.
		/// </summary>
		private void ToolProfilesFont()
		{
			if (!CommonSet.CommandIs(StringType.FromInteger(39468)))
			{
				return;
			}
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
			{
				return;
			}
			this.cntCommand.ReportCommand(string.Concat(StringType.FromInteger(41792), CommonSet.m_stCommandCaption, StringType.FromInteger(41798)), false, false, false);
			int messageId = 0;
			// An active view is checked first and a free face second, so only one of the two
			// messages is ever shown.
			if (!CommonSet.mViewActive)
			{
				messageId = 167;
			}
			else if (CommonSet.nLavActFace_Free == 0)
			{
				messageId = 168;
			}
			if (messageId > 0)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(messageId, false), StringType.FromInteger(262), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
				this.CommonExitTool(-1, false, false, false, 0, false, false);
				return;
			}
			messageId = 0;
			short hasStart = 0;
			string text = string.Empty;
			string profileFile = string.Empty;
			string keys = string.Empty;
			string oldKeys = string.Empty;
			int refChar = 65;
			// On the first pass, text holds the folder path; it is then reused to build the
			// newline-separated list shown in the selection dialog.
			text = string.Concat(CommonSet.mCadSystem.GetDirCadCstConfig(), "DocInf\\ProfInf\\");
			try
			{
				string[] files = Directory.GetFiles(text, "*.ini");
				text = string.Empty;
				// Each name is shown with only its first letter in upper case, so "ARIAL.ini" is
				// listed as "Arial" and "a.ini" as "A".
				if (files != null && files.Length != 0)
				{
					foreach (string fileName in files)
					{
						string name = Path.GetFileNameWithoutExtension(fileName);
						if (name.Length > 1)
						{
							text = string.Concat(text, name.Substring(0, 1).ToUpperInvariant(), name.Substring(1).ToLowerInvariant(), "\n");
						}
						else
						{
							text = string.Concat(text, name.ToUpperInvariant(), "\n");
						}
					}
				}
			}
			catch
			{
				// A missing folder or an access error just leaves the list empty, so the user can
				// still type a new profile name.
				text = string.Empty;
			}
			frmSetList setListForm = new frmSetList();
			setListForm.Text = CommonSet.LeggiMessaggio(836, false);
			setListForm.StartPosition = FormStartPosition.CenterScreen;
			// The typed name becomes a file name, so characters invalid in file names are refused
			// and the length is capped at 50.
			setListForm.invalidChars = Path.GetInvalidFileNameChars();
			setListForm.MaxTextLen = 50;
			setListForm.SistemaLista(text, true, false, false, false, "");
			string profileName = string.Empty;
			bool cancel = false;
			if (setListForm.ShowDialog(this) == DialogResult.OK)
			{
				// A name made only of blanks trims to empty and is handled like a cancel.
				profileName = setListForm.StringSel.Trim();
				if (string.IsNullOrEmpty(profileName))
				{
					cancel = true;
				}
				else
				{
					// The file may not exist yet; whether it does later decides between creating a
					// new profile and editing an existing one.
					profileFile = string.Concat(CommonSet.mCadSystem.GetDirCadCstConfig(), "DocInf\\ProfInf\\", profileName, ".ini");
				}
			}
			else
			{
				cancel = true;
			}
			try
			{
				setListForm.Dispose();
				setListForm = null;
			}
			catch
			{
			}
			if (cancel)
			{
				this.CommonExitTool(-1, false, false, false, 0, false, false);
				return;
			}
			// The temporary file holds the exported geometry of the current character between the
			// picking phase and the profile writing phase; it is deleted when the tool ends.
			string tempFile = CommonSet.GetTempFile(StringType.FromInteger(65070), "", "");
			if (string.IsNullOrEmpty(tempFile))
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(156, false), StringType.FromInteger(262), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
				this.CommonExitTool(-1, false, false, false, 0, false, false);
				return;
			}
			CadIniFile iniFile = new CadIniFile();
			CAD_SELLAV selLav = CAD_SELLAV.SELLAV_VISIBLE;
			RalneVo.CadPanelDraw.v2.enViewMode viewSide = CommonSet.mDrawViewSide;
			// ToolFilterMatch runs with the draw view side temporarily set to MODEAUX_FREE, and
			// the saved side is restored right after, so the change does not outlive the call.
			CommonSet.mDrawViewSide = RalneVo.CadPanelDraw.v2.enViewMode.MODEAUX_FREE;
			this.ToolFilterMatch(false, false, false, true, StringType.FromInteger(177728), "", ref selLav, false);
			CommonSet.mDrawViewSide = viewSide;
			PieceOneLav oneLav = default(PieceOneLav);
			PieceAddressLav lavAddress = new PieceAddressLav
			{
				nList = 0,
				numProg = 0,
				numKey = 0
			};
			// The coordinate precision follows the program unit here, but it is switched later to
			// the profile's unit when the two differ.
			short decimals = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
			text = string.Empty;
			CommonSet.mSnapPoints = false;
			string popupCommands = "";
			short[] colorsQuota = new short[3];
			string[] valueQuota = new string[]
			{
				"",
				"",
				""
			};
			CAD_PNT3D point = default(CAD_PNT3D);
			CAD_PNT3D rawPoint = default(CAD_PNT3D);
			string xText = string.Empty;
			string yText = string.Empty;
			string matchName = "";
			string matchInfo = "";
			string matchPos = "";
			string linkField = "";
			string linkStart = "";
			string linkEnd = "";
			string linkFlags = "";
			int lavId = 0;
			int startLav = 0;
			int endLav = 0;
			CAD_RECT3D lavRect = default(CAD_RECT3D);
			string rectInfo = "";
			string geomPath = "";
			CommonSet.mbIsCommandXY = true;
			this.DisattivaVista3d(true, true, false);
			int index = 0;
			// On side face 0 the view face number offset by 1000 is used as the key of the
			// auxiliary highlight list; otherwise the actual face number is used.
			short face = (short)(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View + 1000 : CommonSet.mActualFace);
			while (true)
			{
				// Each pass of this outer loop defines one character. The variable step is the
				// number of the pick being requested, so after the inner loop it is reduced to the
				// count of accepted picks.
				cancel = false;
				short step = 1;
				// paths[i - 1] keeps the highlight geometry of pick i, so earlier picks can be
				// redrawn after a step back.
				string[] paths = new string[99];
				while (true)
				{
					popupCommands = "";
					// Pick 1 and pick 2 have their own prompts, while picks 3 and up share one
					// prompt followed by the pick number, for example "(3)".
					text = CommonSet.LeggiMessaggio((step <= 2) ? (1005 + step - 1) : 1007, false);
					if (step > 2)
					{
						text = string.Concat(text, " (", step.ToString(), ")");
					}
					// From the second pick on, the popup offers two extra commands: one that
					// undoes the previous pick and one that ends the picking and goes on to the
					// character definition.
					if (step > 1)
					{
						this.DisableForPanelXY(false, true, true, step, false);
						popupCommands += StringType.FromInteger(20114);
						text = string.Concat(text, StringType.FromInteger(171812), CommonSet.LeggiMessaggio(1048, false));
						popupCommands += StringType.FromInteger(38034);
						text = string.Concat(text, StringType.FromInteger(171812), CommonSet.LeggiMessaggio(1008, false));
					}
					else
					{
						this.DisableForPanelXY(false, false, true, step, false);
					}
					CommonSet.mSnapPoints = true;
					CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_NEAR;
					text = string.Concat(text, StringType.FromInteger(121310), CommonSet.LeggiMessaggio(1009, false), StringType.FromInteger(20192));
					this.cntCommand.ReportCommand(text, false, false, true);
					this.cntDraw.EnablePopupXY(popupCommands, colorsQuota, valueQuota, StringType.FromInteger(4268), false);
					// Pumps the message loop until the drawing panel clears mbApprendiQuotaXY,
					// storing the user's choice in mbsPlaneQuotaXY and the picked point in
					// mquoteBuildXY.
					do
					{
						if (step > 1)
						{
							// When the back command arrives through mbsPlaneCmd, backResult is -1,
							// whose low bit is set, so the test below holds and the wait ends with
							// the back command as the result.
							int backResult = (!string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, StringType.FromInteger(20114))) ? -1 : 0;
							if (backResult < 0 && (backResult & 1) == 1)
							{
								this.EnableAfterPanelXY(false, false);
								CommonSet.mbsPlaneQuotaXY = StringType.FromInteger(20114);
								break;
							}
						}
						CommonSet.mbsPlaneCmd = string.Empty;
						Application.DoEvents();
					}
					while (CommonSet.mbApprendiQuotaXY);
					text = CommonSet.mbsPlaneQuotaXY;
					// An empty result means the picking was aborted, so the whole tool stops, not
					// only the current character.
					if (string.IsNullOrEmpty(text))
					{
						cancel = true;
						break;
					}
					this.EnableAfterPanelXY(false, false);
					if (string.Compare(text, StringType.FromInteger(38034)) == 0)
					{
						// Ending the picking reduces step to the number of accepted picks; with
						// two accepted picks, step goes from 3 to 2.
						step -= 1;
						break;
					}
					this.cntCommand.ReportCommand(string.Concat(text, ":"), false, true, false);
					// On a step back, the highlight list is cleared and rebuilt from the stored
					// paths of the picks that remain, 1 to step - 1.
					if (step > 1 && string.Compare(text, StringType.FromInteger(20114)) == 0)
					{
						step -= 1;
						this.cntDraw.locPanel.RemoveWorkListAux(face);
						this.cntDraw.locPanel.PopWorkListAux(face, 1);
						for (index = 1; index < step; index++)
						{
							if (!string.IsNullOrEmpty(paths[index - 1]))
							{
								this.cntDraw.locPanel.PushWorkListAux(face, paths[index - 1], 1, CommonSet.mColors[3].num_value, index != 1, 10000L);
							}
						}
					}
					else
					{
						// Column m_idAdd is cleared so that the duplicate test below does not
						// compare against a stale value for this pick.
						CommonSet.mquoteBuildXY[step, CommonSet.m_idAdd] = 0.0;
						point.PntSet(CommonSet.mquoteBuildXY[step, 0], CommonSet.mquoteBuildXY[step, 1], 0.0);
						CommonSet.mquoteBuildXY[step, CommonSet.m_idAdd] = 0.0;
						matchName = "";
						matchInfo = "";
						matchPos = "";
						// A non-zero result means no lav lies at the picked point, and the loop
						// prompts again for the same pick with no message.
						if (CommonSet.mCadPiece.MatchLav("", point, 0, ref lavId, ref startLav, ref matchName, ref matchInfo, ref matchPos) == 0)
						{
							startLav = (endLav = 0);
							messageId = 0;
							// The first field of the linked-list start and end entries gives the
							// lav range this pick covers; a lav outside any linked list leaves
							// startLav at 0.
							if (CommonSet.mCadPiece.IsInLinkedList(1, ref linkField, ref linkStart, ref linkEnd, ref linkFlags, lavId, 0) != 0)
							{
								CadStr.SbufToOneField(linkStart, "|", ":", ref linkField);
								startLav = CadType.CastToInt(linkField, 0, 0);
								CadStr.SbufToOneField(linkEnd, "|", ":", ref linkField);
								endLav = CadType.CastToInt(linkField, 0, 0);
							}
							if (startLav == 0)
							{
								messageId = 175;
							}
							else
							{
								// Rejects a run that has already been picked in an earlier step,
								// so each character contour is exported only once.
								for (index = 1; index < step; index++)
								{
									if ((int)CommonSet.mquoteBuildXY[index, CommonSet.m_idAdd] == startLav)
									{
										startLav = 0;
										break;
									}
								}
								if (startLav == 0)
								{
									messageId = 182;
								}
							}
							// A run whose flags carry a positive "&" or "!" field is refused with
							// its own message.
							if (startLav > 0)
							{
								CadStr.SbufToOneField(linkFlags, "&", ":", ref index);
								if (index > 0)
								{
									startLav = 0;
								}
								CadStr.SbufToOneField(linkFlags, "!", ":", ref index);
								if (index > 0)
								{
									startLav = 0;
								}
								if (startLav == 0)
								{
									messageId = 848;
								}
							}
							if (startLav == 0)
							{
								CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(messageId, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
							}
							else
							{
								// Columns m_idAdd and m_idAdd + 1 store the accepted lav range,
								// and the picked coordinates are replaced with the matched
								// position.
								CommonSet.mquoteBuildXY[step, CommonSet.m_idAdd] = startLav;
								CommonSet.mquoteBuildXY[step, CommonSet.m_idAdd + 1] = endLav;
								CadStr.SbufToOneField(matchPos, "X=", ":", ref xText);
								CadStr.SbufToOneField(matchPos, "Y=", ":", ref yText);
								CommonSet.mquoteBuildXY[step, 0] = CadType.CastToDbl(xText, 0.0);
								CommonSet.mquoteBuildXY[step, 1] = CadType.CastToDbl(yText, 0.0);
								text = string.Concat("X=", CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[step, 0], decimals, false), "/Y=", CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[step, 1], decimals, false));
								// At pick 99 the loop ends without increasing step, so step stays
								// 99, which is also the capacity of paths.
								if (step == 99)
								{
									break;
								}
								CommonSet.mCadPiece.GetRectLavs(string.Concat("NUM=1/CNT=", "1", "/FUNC=LBL(", startLav.ToString(), ")/"), "", ref lavRect, ref rectInfo, ref geomPath);
								paths[step - 1] = geomPath;
								if (!string.IsNullOrEmpty(geomPath))
								{
									this.cntDraw.locPanel.PushWorkListAux(face, geomPath, 1, CommonSet.mColors[3].num_value, step != 1, 10000L);
								}
								// Only an accepted pick moves on to the next step; a rejected one
								// is requested again.
								step += 1;
							}
						}
					}
				}
				// The pick highlights are removed before the tool either stops or goes on to
				// export.
				this.cntDraw.locPanel.RemoveWorkListAux(face);
				this.cntDraw.locPanel.PopWorkListAux(face, 1);
				if (cancel)
				{
					break;
				}
				double baseSize = 0.0;
				double heightSize = 0.0;
				short unitFont = CommonSet.mPrgUnit;
				double scale = 1.0;
				double epsilon = CommonSet.EpsilonQuota();
				// New profiles keep the program unit and the default epsilon; existing ones give
				// their stored base size, height and unit.
				bool newProfile = !File.Exists(profileFile);
				if (!newProfile)
				{
					baseSize = Math.Abs(iniFile.IniReadValueDouble("Setting", "CaratteriBase", 0.0, profileFile));
					heightSize = Math.Abs(iniFile.IniReadValueDouble("Setting", "CaratteriHeight", 0.0, profileFile));
					unitFont = (short)((iniFile.IniReadValueLong("Setting", "ModFonte", 0L, profileFile) == 0L) ? 0 : 1);
					if (unitFont != CommonSet.mPrgUnit)
					{
						// Profile coordinates are written in the profile's unit. With a millimetre
						// profile in an inch program, the scale is 25.4, so 2.0 in is written as
						// 50.8. The reverse case multiplies by 1/25.4.
						scale = (unitFont == 0) ? 25.4 : 0.03937007874015748;
						epsilon = (unitFont == 0) ? (0.001 * CommonSet.mEpsMult) : (0.001 * CommonSet.mEpsMult * 0.03937007874015748);
						decimals = (unitFont == 0) ? CommonSet.mDecMM : CommonSet.mDecINCH;
					}
				}
				string line = string.Empty;
				rawPoint.PntReset();
				point.PntReset();
				CAD_RECT3D boundRect = default(CAD_RECT3D);
				enTipoLav lavType = enTipoLav.DEGEN_XY;
				enTipoLav startType = enTipoLav.DEGEN_XY;
				enTipoLav endType = enTipoLav.DEGEN_XY;
				short geoInfo1 = 1;
				short geoInfo2 = 1;
				short arcInfo = 0;
				short arcNoCenter = 0;
				short arcDirection = 0;
				CAD_RECT3D partRect = default(CAD_RECT3D);
				int lineIndex = 0;
				short lavSide = 0;
				// Each pick gets its own Partenza section in the temporary file. That section is
				// written with a null key before its lines are written.
				for (index = 1; index <= step; index++)
				{
					iniFile.IniWriteValueString("Partenza" + index.ToString(), null, null, tempFile);
					startLav = (int)CommonSet.mquoteBuildXY[index, CommonSet.m_idAdd];
					endLav = (int)CommonSet.mquoteBuildXY[index, CommonSet.m_idAdd + 1];
					lineIndex = 0;
					// ActualLav is called with START for the first lav of the range and NEXT for
					// the rest, so the lavs are read in order along the run.
					for (int lav = startLav; lav <= endLav; lav++)
					{
						CommonSet.mCadPiece.ActualLav((lav == startLav) ? CAD_POSLAV.START : CAD_POSLAV.NEXT, lav, false, ref oneLav);
						// Lavs with a positive fieldC and NEG_LIMIT lavs are skipped. A LINE_SEL
						// lav is used only when it is the first of the range, and a DEGEN_XY or
						// END_START lav ends the run.
						if (oneLav.fieldC <= 0 && oneLav.nTipo != enTipoLav.NEG_LIMIT)
						{
							if (oneLav.nTipo != enTipoLav.LINE_SEL || lav <= startLav)
							{
								if (oneLav.nTipo == enTipoLav.DEGEN_XY || oneLav.nTipo == enTipoLav.END_START)
								{
									break;
								}
								lavSide = 0;
								lavAddress.Initialize();
								CommonSet.mCadPiece.AssignGeoLav(lavAddress, 0);
								CommonSet.mCadPiece.GeoInfoLav(ref lavType, ref startType, ref endType, ref geoInfo1, ref geoInfo2);
								double arcRadius = 0.0;
								double splineA = 0.0;
								double splineB = 0.0;
								double splineC = 1.0;
								bool isSpline;
								// A lav with expansions counts as a spline only when
								// GeoSplineInfoLav succeeds; its three coefficients are then
								// written with the end point.
								if (oneLav.numExp > 0 && CommonSet.mCadPiece.GeoSplineInfoLav(ref splineA, ref splineB, ref splineC) == 0)
								{
									isSpline = true;
								}
								else
								{
									isSpline = false;
								}
								line = string.Empty;
								if (oneLav.numExp == 0 | isSpline)
								{
									// Only the first line of a pick writes a start point. With the
									// in/out view on, a LINE_SEL lav that has a lead-in point
									// writes that point instead, takes its start type as its own
									// type, and uses side -1 for the end point.
									if (lineIndex == 0)
									{
										if (CommonSet.mViewInOut && oneLav.nTipo == enTipoLav.LINE_SEL && CommonSet.mCadPiece.GeoPiniLav(0, -1, ref point) == 0)
										{
											if (index == 1)
											{
												// The bounding rectangle is reset only at the first
												// point of pick 1, so it covers the geometry of all
												// picks of the character.
												boundRect.RectSet(point, point);
											}
											else
											{
												boundRect.RectAdd(point);
											}
											line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
											iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
											lineIndex++;
											oneLav.nTipo = startType;
											lavSide = -1;
										}
										else
										{
											startType = enTipoLav.DEGEN_XY;
											CommonSet.mCadPiece.GeoPiniLav(0, 0, ref point);
											if (index == 1)
											{
												boundRect.RectSet(point, point);
											}
											else
											{
												boundRect.RectAdd(point);
											}
											line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
											iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
											lineIndex++;
											// A plain LINE_SEL lav contributes only its start
											// point.
											if (oneLav.nTipo == enTipoLav.LINE_SEL)
											{
												continue;
											}
										}
									}
									CommonSet.mCadPiece.GeoPendLav(0, lavSide, ref point);
									boundRect.RectAdd(point);
									line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
									// An arc line carries the end point, the centre and a trailing
									// "&" when arcDirection is positive, for example "10,0,5,0&".
									// An arc without a centre keeps only its end point.
									if (oneLav.nTipo == enTipoLav.ARC)
									{
										CommonSet.mCadPiece.GeoArcInfoLav(0, lavSide, ref arcInfo, ref arcNoCenter, ref arcDirection, ref arcRadius);
										if (arcNoCenter == 0)
										{
											CommonSet.mCadPiece.GeoArcCenterLav(0, lavSide, ref point);
											line = string.Concat(line, ",", CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
											if (arcDirection > 0)
											{
												line += "&";
											}
											CommonSet.mCadPiece.GetRectLavs((lavSide == 0) ? "" : "NUM=2/FUNC=NEXT(1)/", "", ref partRect);
											boundRect.RectAdd(partRect);
										}
									}
									else if (isSpline)
									{
										line = string.Concat(new string[]
										{
											line,
											",",
											CommonSet.FormattaQuota(splineA, decimals, false),
											",",
											CommonSet.FormattaQuota(splineB, decimals, false),
											",",
											CommonSet.FormattaQuota(splineC, decimals, false),
											"/"
										});
										CommonSet.mCadPiece.GetRectLavs("", "", ref partRect);
										boundRect.RectAdd(partRect);
									}
									iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
									lineIndex++;
									lavSide = 1;
									// With the in/out view on, the lead-out end point is written
									// as an extra line, with its own centre when the end type is
									// an arc.
									if (CommonSet.mViewInOut && CommonSet.mCadPiece.GeoPendLav(0, 1, ref point) == 0)
									{
										boundRect.RectAdd(point);
										line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
										if (endType == enTipoLav.ARC)
										{
											CommonSet.mCadPiece.GeoArcInfoLav(0, lavSide, ref arcInfo, ref arcNoCenter, ref arcDirection, ref arcRadius);
											if (arcNoCenter == 0)
											{
												CommonSet.mCadPiece.GeoArcCenterLav(0, lavSide, ref point);
												line = string.Concat(line, ",", CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
												if (arcDirection > 0)
												{
													line += "&";
												}
												CommonSet.mCadPiece.GetRectLavs("NUM=2/FUNC=NEXT(1)/", "", ref partRect);
												boundRect.RectAdd(partRect);
											}
										}
										iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
										lineIndex++;
									}
								}
								else
								{
									// An expanded lav adds its whole rectangle to the bounds at
									// once. Its expansion sub-lavs are then exported one by one
									// below, without adding their points to the rectangle.
									CommonSet.mCadPiece.GetRectLavs(CommonSet.mViewInOut ? "NUM=2/FUNC=NEXT(1)/" : "", "", ref partRect);
									if (lineIndex == 0 && index == 1)
									{
										boundRect.RectSet(partRect.LC, partRect.UC);
									}
									else
									{
										boundRect.RectAdd(partRect);
									}
									lavAddress.nList = 1;
									lavAddress.numProg = 0;
									lavAddress.numKey = 0;
									CAD_POSLAV expPos = CAD_POSLAV.FIRST;
									// Walks the expansion entries from FIRST onward, exporting
									// only those that have no further expansion, with the same
									// start, end and lead-out rules as above.
									while (CommonSet.mCadPiece.ActualExpLav(expPos, ref oneLav, ref text) == 0)
									{
										expPos = CAD_POSLAV.NEXT;
										if (oneLav.numExp <= 0)
										{
											lavSide = 0;
											CommonSet.mCadPiece.AssignGeoLav(lavAddress, 0);
											CommonSet.mCadPiece.GeoInfoLav(ref lavType, ref startType, ref endType, ref geoInfo1, ref geoInfo2);
											if (lineIndex == 0)
											{
												if (CommonSet.mViewInOut && oneLav.nTipo == enTipoLav.LINE_SEL && CommonSet.mCadPiece.GeoPiniLav(0, -1, ref point) == 0)
												{
													line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
													iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
													lineIndex++;
													oneLav.nTipo = startType;
													lavSide = -1;
												}
												else
												{
													startType = enTipoLav.DEGEN_XY;
													CommonSet.mCadPiece.GeoPiniLav(0, 0, ref point);
													line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
													iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
													lineIndex++;
													if (oneLav.nTipo == enTipoLav.LINE_SEL)
													{
														continue;
													}
												}
											}
											CommonSet.mCadPiece.GeoPendLav(0, lavSide, ref point);
											line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
											if (oneLav.nTipo == enTipoLav.ARC)
											{
												CommonSet.mCadPiece.GeoArcInfoLav(0, lavSide, ref arcInfo, ref arcNoCenter, ref arcDirection, ref arcRadius);
												if (arcNoCenter == 0)
												{
													CommonSet.mCadPiece.GeoArcCenterLav(0, lavSide, ref point);
													line = string.Concat(line, ",", CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
													if (arcDirection > 0)
													{
														line += "&";
													}
												}
											}
											iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
											lineIndex++;
											lavSide = 1;
											if (CommonSet.mViewInOut && CommonSet.mCadPiece.GeoPendLav(0, 1, ref point) == 0)
											{
												line = string.Concat(CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
												if (endType == enTipoLav.ARC)
												{
													CommonSet.mCadPiece.GeoArcInfoLav(0, lavSide, ref arcInfo, ref arcNoCenter, ref arcDirection, ref arcRadius);
													if (arcNoCenter == 0)
													{
														CommonSet.mCadPiece.GeoArcCenterLav(0, lavSide, ref point);
														line = string.Concat(line, ",", CommonSet.FormattaQuota(point.x * scale, decimals, false), ",", CommonSet.FormattaQuota(point.y * scale, decimals, false));
														if (arcDirection > 0)
														{
															line += "&";
														}
													}
												}
												iniFile.IniWriteValueString("Partenza" + index.ToString(), "Frase" + lineIndex.ToString(), line, tempFile);
												lineIndex++;
											}
										}
									}
								}
							}
						}
					}
				}
				this.ActiveCurLav(0, true, false, true);
				// The bounds are converted to the profile's unit with the same scale as the
				// exported coordinates.
				CAD_RECT2D profileRect = new CAD_RECT2D(boundRect.LX * scale, boundRect.LY * scale, boundRect.UX * scale, boundRect.UY * scale);
				// A missing stored base size falls back to the height of the picked geometry, and
				// any base size is raised to at least 100 epsilons, for example 0.1 when epsilon
				// is 0.001.
				if (Math.Abs(baseSize) < epsilon)
				{
					baseSize = profileRect.DIMY;
				}
				if (baseSize < epsilon * 100.0)
				{
					baseSize = epsilon * 100.0;
				}
				keys = string.Empty;
				if (!newProfile)
				{
					// Collects every character code from 33 to 126 whose section has a non-empty
					// Def. The proposed code refChar starts at 65 and moves past each defined code
					// in turn, so with A and B defined but not C, refChar becomes 67.
					for (int charCode = 33; charCode <= 126; charCode++)
					{
						string charDef = iniFile.IniReadValueString((charCode < 126) ? charCode.ToString() : "126", "Def", null, profileFile);
						if (!string.IsNullOrEmpty(charDef))
						{
							charDef = charDef.Trim();
						}
						if (!string.IsNullOrEmpty(charDef))
						{
							keys += ((char)charCode).ToString();
							if (refChar == charCode && charCode < 125)
							{
								refChar++;
							}
						}
					}
				}
				frmChaFont fontForm = new frmChaFont();
				if (!newProfile)
				{
					fontForm.PathFont = profileFile;
				}
				// The dialog receives the profile name, whether it is new, the defined keys, the
				// proposed code, the temporary geometry, the pick count, the bounds and the base
				// size.
				fontForm.SistemaForm(profileName, newProfile, keys, (char)refChar, tempFile, step, profileRect, baseSize);
				// Cancelling this dialog ends the whole tool, not only the current character.
				if (fontForm.ShowDialog(this) != DialogResult.OK)
				{
					try
					{
						fontForm.Dispose();
						fontForm = null;
					}
					catch
					{
					}
					break;
				}
				// The chosen code is passed through TestRange with limits 33 and 125. When refChar
				// is not positive, the key list is emptied, so no key sections are kept.
				refChar = CommonSet.TestRange(fontForm.NumSel, 33, 125, 0, 0);
				keys = (refChar > 0) ? fontForm.UseKey : string.Empty;
				oldKeys = fontForm.UseKeyOld;
				double baseLine = 0.0;
				if (newProfile)
				{
					iniFile.IniWriteValueDouble("Setting", "CaratteriBase", baseSize, profileFile);
					iniFile.IniWriteValueLong("Setting", "ModFonte", (long)unitFont, profileFile);
				}
				else
				{
					baseLine = fontForm.BaseLine;
				}
				// For a new profile the height is written as the absolute base line, which is
				// still 0. For an existing one it is written only when the base line is negative
				// and deeper than the stored height; with a stored 2 and a base line of -3, 3 is
				// written.
				if (newProfile || (baseLine < 0.0 && heightSize < Math.Abs(baseLine)))
				{
					heightSize = Math.Abs(baseLine);
					iniFile.IniWriteValueDouble("Setting", "CaratteriHeight", heightSize, profileFile);
				}
				double offsetX = fontForm.OffsetX;
				double offsetXNext = fontForm.OffsetXnext;
				try
				{
					fontForm.Dispose();
					fontForm = null;
				}
				catch
				{
				}
				// Sections of keys dropped from the list are written with a null key. Each newly
				// added key gets a fresh section whose Def and Riferimento point at refChar.
				if (string.Compare(keys, oldKeys, false) != 0)
				{
					if (!string.IsNullOrEmpty(oldKeys))
					{
						for (int k = 0; k < oldKeys.Length; k++)
						{
							char key = oldKeys[k];
							if (keys.IndexOf(key) < 0)
							{
								iniFile.IniWriteValueString(((int)key).ToString(), null, null, profileFile);
							}
						}
					}
					if (!string.IsNullOrEmpty(keys))
					{
						for (int k = 0; k < keys.Length; k++)
						{
							char key = keys[k];
							if (oldKeys.IndexOf(key) < 0)
							{
								iniFile.IniWriteValueString(((int)key).ToString(), null, null, profileFile);
								iniFile.IniWriteValueString(((int)key).ToString(), "Def", string.Concat("Quota di riferimento #=", char.ToString(key), "#(Set in Riferimento Base)"), profileFile);
								iniFile.IniWriteValueString(((int)key).ToString(), "Riferimento", refChar.ToString(), profileFile);
							}
						}
					}
				}
				point.PntReset();
				rawPoint.PntReset();
				// lineIndex is reset so the offset entry is named Offset0 and the Punto entries of
				// this character are numbered from 1.
				lineIndex = 0;
				iniFile.IniWriteValueString(refChar.ToString(), null, null, profileFile);
				if (refChar > 0)
				{
					iniFile.IniWriteValueString(refChar.ToString(), "Def", string.Concat("Quota di riferimento #=", char.ToString((char)refChar), "#(Set in Riferimento Base)"), profileFile);
				}
				else
				{
					iniFile.IniWriteValueString(refChar.ToString(), "Def", "Nessuna quota di riferimento base per questo profilo", profileFile);
				}
				if (!CommonSet.IsMisuraNull(offsetX))
				{
					iniFile.IniWriteValueString(refChar.ToString(), "Offset" + lineIndex.ToString(), string.Concat("Ds=", CommonSet.FormattaQuota(offsetX, decimals, false)), profileFile);
				}
				// The Interspazio entry holds the gap between the next-character offset and the
				// character offset, and is written only when that gap is positive.
				if (offsetXNext > offsetX)
				{
					iniFile.IniWriteValueString(refChar.ToString(), "Interspazio", string.Concat("Is=", CommonSet.FormattaQuota(offsetXNext - offsetX, decimals, false)), profileFile);
				}
				for (index = 1; index <= step; index++)
				{
					// Only Partenza sections with a non-empty Count entry are rewritten into the
					// profile.
					line = iniFile.IniReadValueString("Partenza" + index.ToString(), "Count", "", tempFile);
					if (!string.IsNullOrEmpty(line))
					{
						hasStart = 0;
						// Punto numbering runs on across picks; startLav is reused to hold the
						// number of this pick's first Punto entry, which is patched below.
						startLav = lineIndex + 1;
						lavId = 0;
						short lineNumber = 0;
						while (true)
						{
							line = iniFile.IniReadValueString("Partenza" + index.ToString(), "Frase" + lineNumber.ToString(), "", tempFile);
							if (string.IsNullOrEmpty(line))
							{
								break;
							}
							string[] parts = line.Split(new char[]
							{
								'/'
							}, 6);
							// Each point is moved so the profile's lower-left corner becomes the
							// origin and the base line is added to y. With LX=10, LY=5, base line
							// -2, the raw point (12,8) becomes (2,1).
							rawPoint.PntSet(CadType.CastToDbl(parts[0], point.x), CadType.CastToDbl(parts[1], point.y));
							point.PntSet(rawPoint.x - profileRect.LX, rawPoint.y - profileRect.LY + baseLine);
							// The first line of each pick is always written as a Tipo=LIBERA
							// point. For later lines with four or more fields, the pick's first
							// Punto entry is given ",Tipo=LIBERA" once.
							if (hasStart > 0 && parts.GetLength(0) >= 4)
							{
								if (lavId == 0)
								{
									text = iniFile.IniReadValueString(refChar.ToString(), "Punto" + startLav.ToString(), "", profileFile);
									text += ",Tipo=LIBERA";
									iniFile.IniWriteValueString(refChar.ToString(), "Punto" + startLav.ToString(), text, profileFile);
								}
								lavId = 1;
								// Four fields give a RETTILINEO and five an ARCO segment, each
								// followed by a second shifted point after "@". Six fields give a
								// point with an "@CENTR" centre taken from fields 2 and 3 without
								// shifting.
								if (parts.GetLength(0) < 6)
								{
									text = string.Concat(new string[]
									{
										(parts.GetLength(0) == 4) ? "Tipo=RETTILINEO" : "Tipo=ARCO",
										", X=",
										CommonSet.FormattaQuota(point.x, decimals, false),
										", Y=",
										CommonSet.FormattaQuota(point.y, decimals, false)
									});
									rawPoint.PntSet(CadType.CastToDbl(parts[2], rawPoint.x), CadType.CastToDbl(parts[3], rawPoint.y));
									point.PntSet(rawPoint.x - profileRect.LX, rawPoint.y - profileRect.LY + baseLine);
									text = string.Concat(new string[]
									{
										text,
										"@",
										StringType.FromInteger(1536),
										", X=",
										CommonSet.FormattaQuota(point.x, decimals, false),
										", Y=",
										CommonSet.FormattaQuota(point.y, decimals, false)
									});
								}
								else
								{
									text = string.Concat(", X=", CommonSet.FormattaQuota(point.x, decimals, false), ", Y=", CommonSet.FormattaQuota(point.y, decimals, false));
									point.PntSet(CadType.CastToDbl(parts[2], 0.0), CadType.CastToDbl(parts[3], 0.0));
									text = string.Concat(new string[]
									{
										text,
										"@CENTR X=",
										CommonSet.FormattaQuota(point.x, decimals, false),
										", Y=",
										CommonSet.FormattaQuota(point.y, decimals, false)
									});
								}
							}
							else
							{
								text = string.Concat(new string[]
								{
									(hasStart == 0) ? "Tipo=LIBERA" : "",
									", X=",
									CommonSet.FormattaQuota(point.x, decimals, false),
									", Y=",
									CommonSet.FormattaQuota(point.y, decimals, false)
								});
							}
							hasStart = 1;
							lineIndex++;
							iniFile.IniWriteValueString(refChar.ToString(), "Punto" + lineIndex.ToString(), text, profileFile);
							lineNumber += 1;
						}
					}
				}
				// After each character the proposed code moves one up, capped at 125, so the next
				// pass offers the following character.
				if (refChar < 125)
				{
					refChar++;
				}
			}
			// Runs after the outer loop ends, through any of its cancel paths, so the temporary
			// file is deleted before the tool exits.
			CadUtily.EliminaFile(tempFile);
			iniFile = null;
			this.CommonExitTool(-1, false, false, false, 0, false, false);
		}
	}
}
