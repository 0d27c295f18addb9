/*
 * Runs a shared progress window (CadSplashScreen, with its own form and thread) and the
 * application-load splash, and builds tooltip text and help topics for the word under the caret in
 * a parameter edit box. ProgresShow either reuses an open window or closes it through
 * ProgresClose, resets the progress state, starts the window and waits until its form is loaded;
 * ProgresStatusBar, the request properties and AdvProgresRequestClose then read and write that
 * same static state. CommonHelpWordParam pulls the word at a caret position and looks it up in an
 * ini file, and both the tooltip wrapper and CommonParWordHelp depend on it. The other members
 * wrap modal dialogs, splice text through UpdateStringEdit, and expose face, password-level and
 * key state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using RalneVo.CadLibrary.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.DxfLibrary.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Summary description for CommonSet.
	/// </summary>
	static partial class CommonSet
	{
		// parametri aggiuntivi funzioni per progresbar ------------------------------
		internal static bool ProgresShow(IntPtr hWnd, bool bCanBeOpen, string Title, string MainInstruction = "",
										 bool bEnableClose = false, bool bEnablePause = false, bool bVerboseClose = false,
										 TASK_CONTEXT bContext = TASK_CONTEXT.TASK_NONE, bool bMarqueeProgres = false)
		{
			// se la finestra la riutilizzo non cancello la finestra
			if (bCanBeOpen && CadSplashScreen.isActive &&
				CadSplashScreen.EnableClose == bEnableClose && CadSplashScreen.EnablePause == bEnablePause)
			{
				// Reuse returns at once without touching caption, status, progress or request
				// flags, so a caller reusing the window must set its own status through
				// ProgresStatusBar.
				return true;
			}

			// se una gia aperta la chiudo
			ProgresClose();

			// titolo
			if (!string.IsNullOrEmpty(Title))
			{
				CadSplashScreen.Caption = Title;
			}

			// reset parametri
			if (!bCanBeOpen)
			{
				// Only a fresh open clears pending close and pause requests; when reuse was
				// allowed but the enable flags differed, requests made on the old window carry
				// over to the new one.
				CadSplashScreen.RequestClose = false;
				CadSplashScreen.RequestPause = false;
			}

			CadSplashScreen.Progress = 0;
			CadSplashScreen.EnableClose = bEnableClose;
			// Pause can only be on together with close: bEnableClose false with bEnablePause true
			// gives EnablePause false.
			CadSplashScreen.EnablePause = bEnableClose ? bEnablePause : false;
			CadSplashScreen.VerboseClose = bVerboseClose;
			CadSplashScreen.Context = bContext;
			// Marquee is for work of unknown length; the status that follows drops any "..." from
			// MainInstruction and appends one, so "Loading... data" becomes "Loading data...", and
			// an empty instruction shows only "...".
			CadSplashScreen.ProgressStyle = bMarqueeProgres ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;

			// barra di avanzamento e stato 
			CadSplashScreen.Status = !string.IsNullOrEmpty(MainInstruction) ? MainInstruction.Replace("...", "") + "..."
																		 : "...";

			// apertura del nuovo thread
			CadSplashScreen.Show();

			// If Show produced no thread or form, false is returned without waiting.
			if (CadSplashScreen.MySplashThread == null) return false;
			if (CadSplashScreen.MySplashForm == null) return false;
			// Spins with no sleep or timeout until the form sets isLoad, so the caller does not
			// continue until the window is loaded.
			do
			{
			} while (!CadSplashScreen.MySplashForm.isLoad);
			return true;
		}

		/// <summary>
		/// Pass-through to the window's close request flag, so long loops can poll it and reset it.
		/// </summary>
		internal static bool ProgresRequestClose
		{
			get
			{
				return CadSplashScreen.RequestClose;
			}
			set
			{
				CadSplashScreen.RequestClose = value;
			}
		}

		internal static bool ProgresRequestPause
		{
			get
			{
				return CadSplashScreen.RequestPause;
			}
			set
			{
				CadSplashScreen.RequestPause = value;
			}
		}

		/// <summary>
		/// Consumes a pending close request: the flag is cleared before the yes/no question is
		/// shown over the progress form, so answering No lets work go on and a later request asks
		/// again; true only on Yes.
		/// </summary>
		internal static bool AdvProgresRequestClose(string stTitle)
		{
			if (CadSplashScreen.RequestClose)
			{
				CadSplashScreen.RequestClose = false;
				if (MessageShow(CadSplashScreen.MySplashForm, stTitle, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Writes status and progress to the load splash when bAppLoad is set, otherwise to the
		/// progress window. Status has trailing dots trimmed and "..." appended. A positive
		/// nProgres is an absolute value that only moves the bar forward; 0 and -1 leave it alone;
		/// below -1 its magnitude is added, clamped at 100, and a bar already at 100 restarts at
		/// that magnitude. Example: at 95, -10 gives 100; another -10 gives 10.
		/// </summary>
		internal static void ProgresStatusBar(bool bAppLoad, string stMessage, int nProgres = 0)
		{
			// m is the step size, used only in the negative branches.
			int m = Math.Abs(nProgres);
			if (bAppLoad)
			{
				RalneVo.SplashAbout.v2.SplashScreen.Status = stMessage.TrimEnd(new char[] { '.' }) + "...";

				// Example: with the bar at 40, nProgres 30 is ignored and 60 sets it to 60.
				if (nProgres > 0 && RalneVo.SplashAbout.v2.SplashScreen.Progress < nProgres)
				{
					RalneVo.SplashAbout.v2.SplashScreen.Progress = nProgres;
				}
				else if (nProgres < -1)
				{
					if (RalneVo.SplashAbout.v2.SplashScreen.Progress == 100)
					{
						RalneVo.SplashAbout.v2.SplashScreen.Progress = m;
					}
					else
					{
						if (RalneVo.SplashAbout.v2.SplashScreen.Progress + m >= 100)
						{
							RalneVo.SplashAbout.v2.SplashScreen.Progress = 100;
						}
						else
						{
							RalneVo.SplashAbout.v2.SplashScreen.Progress += m;
						}
					}
				}
			}
			else
			{
				CadSplashScreen.Status = stMessage.TrimEnd(new char[] { '.' }) + "...";

				if (nProgres > 0 && CadSplashScreen.Progress < nProgres)
				{
					CadSplashScreen.Progress = nProgres;
				}
				else if (nProgres < -1)
				{
					if (CadSplashScreen.Progress == 100)
					{
						CadSplashScreen.Progress = m;
					}
					else
					{
						if (CadSplashScreen.Progress + m >= 100)
						{
							CadSplashScreen.Progress = 100;
						}
						else
						{
							CadSplashScreen.Progress += m;
						}
					}
				}
			}
		}

		/// <summary>
		/// Progress-only variant with no clamp: with bAdd false the bar is raised to nProgres only
		/// when higher; with bAdd true nProgres is added as given, so it can pass 100 and a
		/// negative value lowers the bar.
		/// </summary>
		internal static void ProgresStatusBar(bool bAppLoad, int nProgres, bool bAdd = false)
		{
			// NON TOCCARE I PARENTESI !!!!!

			if (bAppLoad)
			{
				if (!bAdd && RalneVo.SplashAbout.v2.SplashScreen.Progress < nProgres)
				{
					RalneVo.SplashAbout.v2.SplashScreen.Progress = nProgres;
				}
				else if (bAdd)
				{
					RalneVo.SplashAbout.v2.SplashScreen.Progress += nProgres;
				}
			}
			else
			{
				if (!bAdd && CadSplashScreen.Progress < nProgres)
				{
					CadSplashScreen.Progress = nProgres;
				}
				else if (bAdd)
				{
					CadSplashScreen.Progress += nProgres;
				}
			}

		}

		/// <summary>
		/// Clears EnableClose before closing; when a window was open, pumps messages and sleeps
		/// half a second to give it time to go before another opens. Returns whether one was open.
		/// </summary>
		internal static bool ProgresClose()
		{
			bool bActive = CadSplashScreen.isActive;
			CadSplashScreen.EnableClose = false;
			CadSplashScreen.Close();
			if (bActive)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(500);
			}
			return bActive;
		}

		/// <summary>
		/// Takes the word (letters, digits, backslashes) around nStartTx and returns its tooltip
		/// text, setting nHelpId to a help topic and nFunHelpId to a custom-function index. The
		/// incoming nHelpId only picks the mode: nonzero turns on the letter lookup used for help,
		/// 0 is tooltip mode. Both outputs are reset before any early return, so empty text or a
		/// caret past the end gives "" with 0 and -1.
		/// </summary>
		internal static string CommonHelpWordParam(string stText, int nStartTx, CAD_PIECEFUNZ nFunz, ref int nHelpId, ref int nFunHelpId)
		{
			byte bType = (byte)(nHelpId == 0 ? 0 : 1);
			nHelpId = 0;
			nFunHelpId = -1;
			if (string.IsNullOrEmpty(stText) || nStartTx >= stText.Length) return string.Empty;

			string stParam = stText;
			int nStart = nStartTx;

			// The caret must sit on a word character; on a space or operator the result is "".
			if (!char.IsLetterOrDigit(stParam[nStart]) && stParam[nStart] != '\\') return string.Empty;

			while (nStart > 0 && (char.IsLetterOrDigit(stParam[nStart - 1]) || stParam[nStart - 1] == '\\')) nStart--;

			// Example: "A=TTO[X1;2]" with caret 3 walks back to 2 and forward to 4, so nLen is 3,
			// the word is "TTO" and the rest is "[X1;2]".
			int nLen = nStart;
			while ((nLen + 1) < stParam.Length && (char.IsLetterOrDigit(stParam[nLen + 1]) || stParam[nLen + 1] == '\\')) nLen++;
			nLen = nLen - nStart + 1;

			string stComm = stParam.Substring(nStart, nLen);
			stParam = stParam.Substring(nStart + nLen);

			CadIniFile miniHTooltip = new CadIniFile(mCadSystem.GetDirCadConfig() + "PrinefenHtooltips.ini");
			int nInd;
			string stTipsTitolo = string.Empty;

			// trovato un comando o un testo
			if (CommandIs(stComm, "TTO"))
			{
				// TTO gets topic 200 even when no tooltip text is found for it.
				nHelpId = 200;

				if (stParam.StartsWith("["))
				{
					stParam = stParam.Substring(1);
					nInd = stParam.IndexOf(';');
					if (nInd < 0) nInd = stParam.IndexOf(']');
					// The key runs to the first ';' or, failing that, ']', so "[X1;2]" gives "X1";
					// nInd > 0 skips an empty key such as "[]".
					if (nInd > 0)
					{
						stParam = stParam.Substring(0, nInd);

						// When mFieldN.nValMax is 0 the key with "_SP" appended is tried first,
						// falling back to the bare key.
						if (mFieldN.nValMax == 0)
						{
							stTipsTitolo = miniHTooltip.IniReadValueString("FUNZIONI_TTO_SP", stParam + "_SP", "");
						}
						if (string.IsNullOrEmpty(stTipsTitolo))
						{
							stTipsTitolo = miniHTooltip.IniReadValueString("FUNZIONI_TTO_SP", stParam, "");
						}
					}
				}
			}
			else
			{
				// Any other word is looked up by its exact text in TIPS_COMMANDS_SP.
				stTipsTitolo = (miniHTooltip.IniReadValueString("TIPS_COMMANDS_SP", stComm, ""));
			}

			//SE C'E' encode special '@312,205'
			if (!string.IsNullOrEmpty(stTipsTitolo))
			{
				// A tip may carry "@" then a topic: the number read from two characters after the
				// "@" replaces nHelpId and the text is cut at the "@"; a tip starting with "@" is
				// left whole because nInd must be above 0.
				nInd = stTipsTitolo.IndexOf("@");
				if (nInd > 0)
				{
					nHelpId = CadType.CastToInt(stTipsTitolo.Substring(nInd + 2), 0);
					stTipsTitolo = stTipsTitolo.Substring(0, nInd);
				}
				// Both a literal backslash-r-backslash-n and ";rn" become real line breaks.
				stTipsTitolo = stTipsTitolo.Replace("\\r\\n", "\r\n");
				stTipsTitolo = stTipsTitolo.Replace(";rn", "\r\n");

			}


			// Help mode only: FUN_LETTER_SP maps a word to a numeric topic; a hit becomes nHelpId
			// and the text is cleared, since help needs only the topic.
			if (string.IsNullOrEmpty(stTipsTitolo) && bType > 0)
			{
				stTipsTitolo = miniHTooltip.IniReadValueString("FUN_LETTER_SP", stComm, "");
				if (string.IsNullOrEmpty(stTipsTitolo))
				{
					nLen = stComm.Length;
					// A word of letters ending in a digit falls back to its leading letters, e.g.
					// "G01" tries "G01" then "G"; the letter loop stops inside the string because
					// the last character is a digit.
					if (stComm.Length > 1 && char.IsLetter(stComm[0]) && char.IsNumber(stComm[nLen - 1]))
					{
						nLen = 0;
						while (char.IsLetter(stComm[nLen])) nLen++;
						stTipsTitolo = miniHTooltip.IniReadValueString("FUN_LETTER_SP", stComm.Substring(0, nLen), "");
					}
				}
				if (!string.IsNullOrEmpty(stTipsTitolo))
				{
					nHelpId = CadType.CastToInt(stTipsTitolo, 0);
					stTipsTitolo = string.Empty;
				}
			}

			// Outside the draw function and at professional level, a word matching one of the ';'
			// separated custom names gets a prototype tip such as "Name(void)" or "Name(args)
			// ret", with topic 300 and its index in nFunHelpId; mNamesFunProto and mNamesFunRet
			// are read at the same index as the names, so they need at least as many entries.
			if (nFunz != CAD_PIECEFUNZ.FUNZ_DRAW && string.IsNullOrEmpty(stTipsTitolo) && IsLevelProfessional(true))
			{
				if (mEnFunz > 0 && !string.IsNullOrEmpty(mNamesFunCst))
				{
					string[] stNames = mNamesFunCst.Split(new char[] { ';' });
					nInd = 0;
					foreach (string stla in stNames)
					{
						if (CommandIs(stla, stComm))
						{
							stTipsTitolo = stComm + "(" + (!string.IsNullOrEmpty(mNamesFunProto[nInd]) ? mNamesFunProto[nInd] : "void") + ")";
							if (!string.IsNullOrEmpty(mNamesFunRet[nInd]))
							{
								stTipsTitolo += " " + mNamesFunRet[nInd];
							}
							nHelpId = 300;
							nFunHelpId = nInd;
							break;
						}
						nInd++;
					}
				}
			}

			// A found topic is offset by 96000, e.g. 200 becomes 96200; 0 stays 0 so callers can
			// test for > 0.
			if (nHelpId > 0)
			{
				// tolto il 90000 continua a segnalare pagina non trovata
				nHelpId += (96000);
			}

			return stTipsTitolo;
		}

		/// <summary>
		/// Tooltip wrapper: starting nHelpId at 0 keeps the letter lookup off, and the help ids are
		/// dropped.
		/// </summary>
		internal static void CommonParWordParam(CAD_PIECEFUNZ nFunz, string StrEdit, int PosCurEdit, ref string StrToolTip)
		{
			StrToolTip = string.Empty;
			int nHelpId = 0;
			int nFunHelpId = -1;
			StrToolTip = CommonHelpWordParam(StrEdit, PosCurEdit, nFunz, ref nHelpId, ref nFunHelpId);
		}

		/// <summary>
		/// Replaces the selection (m_nLength chars at m_nStart) with insertText, or inserts at
		/// m_nStart, clamped to the ends, when no selection is given; then moves m_nStart past the
		/// insert and clears the length. Example: "ABCDEF", start 2, length 2, insert "xy" gives
		/// "ABxyEF", start 4, length 0. With a selection, start plus length must not exceed the
		/// text length.
		/// </summary>
		internal static string UpdateStringEdit(string insertText, string m_stEdit, ref int m_nStart, ref int m_nLength)
		{
			string stRet = insertText;
			string stEdit = string.Empty;

			if (string.IsNullOrEmpty(m_stEdit))
			{
				stEdit = stRet;
			}
			else
			{
				if (m_nStart >= 0 && m_nLength > 0)
				{
					if (m_nStart == 0)
					{
						stEdit = stRet + m_stEdit.Substring(m_nLength);
					}
					else
					{
						stEdit = m_stEdit.Substring(0, m_nStart) + stRet + m_stEdit.Substring(m_nStart + m_nLength);
					}
				}
				else if (m_nStart <= 0)
				{
					stEdit = stRet + m_stEdit;
				}
				else if (m_nStart < m_stEdit.Length)
				{
					stEdit = m_stEdit.Substring(0, m_nStart) + stRet + m_stEdit.Substring(m_nStart);
				}
				else
				{
					stEdit = m_stEdit + stRet;
				}
			}
			m_nLength = 0;
			m_nStart += stRet.Length;

			return stEdit;
		}


		/// <summary>
		/// Opens frmTBParam near pntHook with the edit text and selection; on OK copies the new
		/// text and tooltip and returns true, otherwise the refs are left unchanged. The dialog is
		/// disposed on both paths.
		/// </summary>
		internal static bool CommonParWord(IWin32Window owner,
			CAD_PIECEFUNZ nFunz, string StrEdit, int PosCurEdit, int SelLenEdit,
			ref string StrEditRes, ref string StrToolTip, Point pntHook, bool bAddApp)
		{
			bool bExecFun = false;

			frmTBParam dlg = new frmTBParam();

			dlg.Location = AdjustLocation(pntHook, dlg.Bounds, bAddApp);
			dlg.SettaEdit(nFunz, StrEdit, PosCurEdit, SelLenEdit);
			if (dlg.ShowDialog(owner) == DialogResult.OK)
			{
				StrEditRes = dlg.m_stNewEdit;
				StrToolTip = dlg.m_stToolTip;
				bExecFun = true;
			}
			try
			{
				dlg.Dispose();
				dlg = null;
			}
			catch
			{
			}

			return bExecFun;
		}

		/// <summary>
		/// Same pattern with frmTBVar for the given variable type; only the edited text is
		/// returned.
		/// </summary>
		internal static bool CommonParVars(IWin32Window owner,
			CAD_PIECEFUNZ nFunz, enEdiVariable nTipo,
			string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, Point pntHook, bool bAddApp)
		{
			bool bExecVar = false;

			frmTBVar dlg = new frmTBVar();

			dlg.Location = AdjustLocation(pntHook, dlg.Bounds, bAddApp);
			dlg.SettaEdit(nFunz, nTipo, StrEdit, PosCurEdit, SelLenEdit);
			if (dlg.ShowDialog(owner) == DialogResult.OK)
			{
				StrEditRes = dlg.m_stEdit;
				bExecVar = true;
			}
			try
			{
				dlg.Dispose();
				dlg = null;
			}
			catch
			{
			}

			return bExecVar;
		}

		/// <summary>
		/// Same dialog with no function and NO_VARS, used for global variables.
		/// </summary>
		internal static bool CommonParGlobal(IWin32Window owner,
			string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, Point pntHook, bool bAddApp)
		{
			bool bExec = false;

			frmTBVar dlg = new frmTBVar();

			dlg.Location = AdjustLocation(pntHook, dlg.Bounds, bAddApp);
			dlg.SettaEdit(CAD_PIECEFUNZ.FUNZ_NONE, enEdiVariable.NO_VARS, StrEdit, PosCurEdit, SelLenEdit);
			if (dlg.ShowDialog(owner) == DialogResult.OK)
			{
				StrEditRes = dlg.m_stEdit;
				bExec = true;
			}
			try
			{
				dlg.Dispose();
				dlg = null;
			}
			catch
			{
			}

			return bExec;
		}

		/// <summary>
		/// The chosen technology parameter is inserted at the caret through UpdateStringEdit on
		/// local copies, so the caller's caret and selection values are not moved; an empty choice
		/// returns false.
		/// </summary>
		internal static bool CommonParTecno(IWin32Window owner, string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes)
		{
			bool bExec = false;

			string stParam = string.Empty;

			if (SelectParTecno(owner, ref stParam))
			{
				if (!string.IsNullOrEmpty(stParam))
				{
					int nPosCu = PosCurEdit;
					int nLen = SelLenEdit;
					StrEditRes = UpdateStringEdit(stParam, StrEdit, ref nPosCu, ref nLen);
					bExec = true;
				}
			}

			return bExec;
		}

		// menu aggiuntivi per fare comparire le ricerche e i parametri operativi
		internal static bool CommonEnableWordParam(ref ContextMenuStrip locMenu, CAD_PIECEFUNZ idFunz,
												   enEdiVariable nType, bool bParam, bool isPiece, bool bEditEmpty)
		{
			// With bParam false every listed item is hidden and false is returned.
			if (!bParam)
			{
				if (locMenu.Items["cmHelpWordSelection"] != null) locMenu.Items["cmHelpWordSelection"].Visible = false;
				if (locMenu.Items["cmSelectWordGlobals"] != null) locMenu.Items["cmSelectWordGlobals"].Visible = false;
				if (locMenu.Items["cmSelectWordParam"] != null) locMenu.Items["cmSelectWordParam"].Visible = false;
				if (locMenu.Items["cmSelectWordTecno"] != null) locMenu.Items["cmSelectWordTecno"].Visible = false;
				if (locMenu.Items["cmCreateWordParam"] != null) locMenu.Items["cmCreateWordParam"].Visible = false;
				if (locMenu.Items["cmListWordParCst"] != null) locMenu.Items["cmListWordParCst"].Visible = false;
				return false;
			}

			// nCos counts the items left visible; the result says whether the menu has any of them
			// to show.
			Int16 nCos = 0;
			if (locMenu.Items["cmHelpWordSelection"] != null) { locMenu.Items["cmHelpWordSelection"].Visible = true; nCos++; }
			if (locMenu.Items["cmSelectWordParam"] != null)
			{
				// The parameter item is hidden outside pieces and for the two join cut functions;
				// the scribe function shows it with mViewActO or mViewActV, others also with
				// mViewActR.
				if (!isPiece || idFunz == CAD_PIECEFUNZ.FUNZ_CUT_JOINLAMINE || idFunz == CAD_PIECEFUNZ.FUNZ_CUT_JOINFORM)
				{
					locMenu.Items["cmSelectWordParam"].Visible = false;
				}
				else if (idFunz == CAD_PIECEFUNZ.FUNZ_SCRIBO)
				{
					locMenu.Items["cmSelectWordParam"].Visible = mViewActO || mViewActV;
				}
				else
				{
					locMenu.Items["cmSelectWordParam"].Visible = mViewActO || mViewActV || mViewActR;
				}

				if (locMenu.Items["cmSelectWordParam"].Visible) nCos++;
			}
			if (locMenu.Items["cmSelectWordGlobals"] != null)
			{
				locMenu.Items["cmSelectWordGlobals"].Visible = !IsLevelEssential(true) && mEnGlobal > 0 && nVarsGlb != 0;
				if (locMenu.Items["cmSelectWordGlobals"].Visible) nCos++;
			}
			if (locMenu.Items["cmSelectWordTecno"] != null)
			{
				locMenu.Items["cmSelectWordTecno"].Visible = !IsLevelEssential(true) && mCadTecno != null && mCadTecno.StatePar && mEnToolsWork && mCtrlTecno.bCustomA;
				if (locMenu.Items["cmSelectWordTecno"].Visible) nCos++;
			}

			if (locMenu.Items["cmCreateWordParam"] != null)
			{
				locMenu.Items["cmCreateWordParam"].Visible = !bEditEmpty;
			}
			if (locMenu.Items["cmListWordParCst"] != null)
			{
				locMenu.Items["cmListWordParCst"].Visible = !bEditEmpty;
			}
			// The create and list items share a single count, and only when the edit is not empty.
			if (!bEditEmpty)
			{
				if (locMenu.Items["cmCreateWordParam"] != null || locMenu.Items["cmListWordParCst"] != null) nCos++;
			}

			return nCos > 0;
		}


		/// <summary>
		/// Starting nHelpId at 1 turns on the letter lookup. A plain topic opens the main help file
		/// at that topic id if the file exists; a custom function opens its own file from
		/// FindFunHelpFile. Errors from Help.ShowHelp are swallowed.
		/// </summary>
		internal static void CommonParWordHelp(Control owner, CAD_PIECEFUNZ nFunz, string StrEdit, int PosCurEdit)
		{
			int nHelpId = 1;
			int nFunHelpId = -1;
			CommonHelpWordParam(StrEdit, PosCurEdit, nFunz, ref nHelpId, ref nFunHelpId);
			if (nHelpId > 0)
			{
				if (nFunHelpId < 0)
				{
					if (File.Exists(sz_LanleRioHelp))
					{
						Trace.WriteLineIf(mDebugTrace, sz_LanleRioHelp + " : " + nHelpId.ToString(), "Help");
						try
						{
							Help.ShowHelp(owner, sz_LanleRioHelp, HelpNavigator.TopicId, nHelpId.ToString());
						}
						catch
						{
						}
					}
				}
				else
				{
					string stFileFunHelp = FindFunHelpFile(nFunHelpId);

					try
					{
						if (!string.IsNullOrEmpty(stFileFunHelp))
						{
							Help.ShowHelp(owner, stFileFunHelp);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Returns the chosen image path, or "" when the default folder is empty, the dialog is
		/// cancelled or the file is rejected. With bMustInPath the file must lie under the default
		/// folder, compared case-insensitively after ExamePathSimb, and the result is the part
		/// after that prefix with leading backslashes removed.
		/// </summary>
		internal static string OpenImageDialog(IWin32Window owner, string caption, string stEntryName, string stPathDefault, bool bMustInPath = false)
		{
			if (string.IsNullOrEmpty(stPathDefault))
			{
				return string.Empty;
			}

			string stImage = stEntryName;
			string stPathImage = stPathDefault;
			string stSelImage = string.Empty;
			if (!string.IsNullOrEmpty(stImage))
			{
				stSelImage = stPathImage + "\\" + stImage;
				// The entry name may hold subfolders; splitting the combined path moves them into
				// the initial directory, and a path that cannot be split falls back to the default
				// folder with no file.
				try
				{
					stPathImage = Path.GetDirectoryName(stSelImage);
					stImage = Path.GetFileName(stSelImage);
				}
				catch
				{
					stPathImage = stPathDefault;
					stImage = string.Empty;
				}
			}


			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Reset();
			if (!string.IsNullOrEmpty(caption)) dlg.Title = caption;
			dlg.ShowHelp = false;
			dlg.ShowReadOnly = false;
			dlg.Multiselect = false;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.Filter = LeggiMessaggio(1629, false) + "|*.BMP; *.PNG; *.JPG";

			dlg.InitialDirectory = stPathImage;
			dlg.FileName = stImage;
			stSelImage = string.Empty;
			if (dlg.ShowDialog(owner) == DialogResult.OK)
			{
				if (!bMustInPath)
				{
					stSelImage = dlg.FileName;
				}
				else
				{
					stPathImage = stPathDefault;
					stImage = ExamePathSimb(stPathImage, true, true);
					stPathImage = ExamePathSimb(dlg.FileName, true, false);
					if (!stPathImage.StartsWith(stImage, StringComparison.OrdinalIgnoreCase))
					{
						MessageShow(owner, LeggiMessaggio(110, false), "", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
						stSelImage = string.Empty;
					}
					else
					{
						stSelImage = stPathImage.Substring(stImage.Length);
						if (!string.IsNullOrEmpty(stSelImage))
						{
							stSelImage = stSelImage.TrimStart(new char[] { '\\' });
						}
					}
				}
			}

			try
			{
				dlg.Dispose();
				dlg = null;
			}
			catch
			{ }

			return stSelImage;
		}

		internal static DialogResult FolderDialog(IWin32Window owner, string caption, bool enNewFolder, string inSelectedPath, ref string outSelectedPath)
		{
			DialogResult eRes = DialogResult.Cancel;

			// Set before the dialog so a cancel hands back the input path; the dialog result is
			// returned for the caller to test.
			outSelectedPath = inSelectedPath;

			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Reset();
			dlg.Description = caption;
			dlg.ShowNewFolderButton = enNewFolder;
			dlg.RootFolder = Environment.SpecialFolder.Desktop;
			dlg.SelectedPath = inSelectedPath;
			eRes = dlg.ShowDialog(owner);
			if (eRes == DialogResult.OK)
			{
				outSelectedPath = !string.IsNullOrEmpty(dlg.SelectedPath) ? dlg.SelectedPath : string.Empty;
			}

			try
			{
				dlg.Dispose();
				dlg = null;
			}
			catch
			{ }
			return eRes;
		}


		internal static bool IsFaceNoSIDE
		{
			// mActualFace: -1 is no side, 0 is side 0, 1 to 6 are real faces, above 6 fictitious;
			// other negatives match none of these.
			get { return mActualFace == -1; }
		}

		internal static bool IsFaceSIDE0
		{
			get { return mActualFace == 0; }
		}


		internal static bool IsFaceREAL
		{
			get { return 0 < mActualFace && mActualFace <= 6; }
		}

		internal static bool IsFaceFittive
		{
			get { return mActualFace > 6; }
		}




		internal static FormMain MyFormMain
		{
			get
			{

				// Null when no open form has that name; a form of another type under that name
				// makes the cast throw.
				return (FormMain)Application.OpenForms["FormMain"];
			}
		}

		internal static Int16 CurrentPasswordLevel
		{
			get
			{

				// Below level 2 and online, mCadPass is asked at most once per mLevelTimeout ticks
				// and mLastLevel serves in between; a TickCount wrap, seen as nTime below the
				// stamp, resets the stamp. A queried level never falls below mLocalLevel, and an
				// exception falls back to it.
				Int16 nLevel = mLocalLevel;
				if (nLevel < 2 && !mEnOFFLine)
				{
					Int32 nTime = Environment.TickCount;
					if (nTime < mLevelTimeLoc) mLevelTimeLoc = 0;
					if (mLastLevel >= 0 && (nTime - mLevelTimeLoc) < mLevelTimeout)
					{
						nLevel = mLastLevel;
					}
					else
					{

						mLevelTimeLoc = nTime;
						try
						{
							nLevel = (Int16)(mCadPass != null ? mCadPass.CurrentPasswordLevel : 0);
							if (mLocalLevel > nLevel) nLevel = mLocalLevel;
						}
						catch
						{
							nLevel = mLocalLevel;
						}
					}
				}

				mLastLevel = nLevel;
				// Level 2 is raised to 3 for that account when the local level is below 2 or
				// mLevelDay is set; the 3 is cached in mLastLevel, so cached reads keep returning
				// it.
				if (m_IsAccountPrinefen && nLevel == 2)
				{
					if (mLocalLevel < 2 || mLevelDay)
					{
						mLastLevel = (Int16)(nLevel + 1);
					}
				}

				return mLastLevel;
			}
		}

		internal static Int16 TypeOfKey
		{
			get
			{
				// 0 when mModeKey is positive, -1 in demo test, otherwise the type read from
				// mCadKey.
				if (mModeKey > 0)
				{
					return 0;
				}
				if (mDemoTest)
				{
					return -1;
				}
				return (Int16)(mCadKey.ReadTypeKey(string.Empty));
			}
		}

		internal static bool TestUserTicket(string stTicket, ref Int16 nTicLevel)
		{
			// False when mCadPass is missing or login is not allowed; otherwise the verification
			// decides.
			return mCadPass == null ? false : (mCadPass.CanLogin ? mCadPass.VerifyTicketForUser(stTicket, ref nTicLevel) : false);
		}

		internal static bool SetUserTicket(string Ticket, ref Int16 nTicLevel)
		{
			return mCadPass == null ? false : (mCadPass.CanLogin ? mCadPass.SetUserTicket(Ticket, ref nTicLevel) : false);
		}


		// ------------
		internal static string PieceLicenseKey
		{
			get
			{
				return RalneVo.GalriVia.ClassCP.SP;
			}
		}
		internal static string ModelLicenseKey
		{
			get
			{
				return RalneVo.GalriVia.ClassCM.SP;
			}
		}
		internal static string LicenseLicenseKey
		{
			get
			{
				return RalneVo.GalriVia.ClassCL.SP;
			}
		}
		internal static string GeosLicenseKey
		{
			get
			{
				return RalneVo.GalriVia.ClassCG.SP;
			}
		}
		internal static string RegistroSign
		{
			get
			{
				return "MAKER_NUMBI_OBB";
			}
		}
		internal static string RegistroRelease
		{
			get
			{
				return "hhf_F58573422CB12A7317030E608CAEDB96E2B7B439B0B2141305ADE716A0";
			}
		}


		// --

		internal static int IdIniBase
		{
			// 1 when bChangedIni is set, else 0.
			get
			{
				return bChangedIni ? 1 : 0;
			}
		}
	}
}
