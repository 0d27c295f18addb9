/*
 * Handlers for the find/replace form. They keep the form's shared gFind*, gRep* and mode fields in
 * step with the edit boxes and radio buttons, and they enable or disable the find, report and
 * replace buttons. Each value-changed handler writes trimmed, normalized text back to e.NewValue
 * and stores it in a field. CmdFind_Click and CmdReplace_Click reload every field from the
 * selected tab before acting, so they do not rely on earlier edits. Replace searches again through
 * FindIt while gFirstTime is set, then rewrites the item at gLastFound through
 * CommonSet.mCadPiece. Both commands cast Owner to FormMain, so the form must be shown with such
 * an owner.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadSquare;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLabel;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using Tao.Platform.Windows;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Descrizione di riepilogo per frmFind.
	/// </summary>
	public partial class frmFind : System.Windows.Forms.Form
	{
		/// <summary>
		/// One handler serves all the search edit boxes and picks the target field by the sender's
		/// Name. Parameter and property text goes through SistemaStringPar, with the second
		/// argument true for properties. A box whose name matches no branch updates no field, but
		/// its trimmed text is still written back. Case conversion of the work and name criteria
		/// happens only in CmdFind_Click and CmdReplace_Click.
		/// </summary>
		private void TxtWhat_ValueChanged(object sender, RalneVo.CadEditControl.v2.ValueEventArgs e)
		{
			string sVal = CadType.CastStFromObj(e.NewValue).Trim();
			CadEditBox txtC = (CadEditBox)sender;
			if (txtC.Name == "txtWhatCop" || txtC.Name == "txtWhatCopR" || txtC.Name == "txtWhatCopV")
				gFindString = sVal;
			else if (txtC.Name == "txtWhatName" || txtC.Name == "txtWhatNameR" || txtC.Name == "txtWhatNameV")
				gFindNameString = sVal;
			else if (txtC.Name == "txtWhatPar" || txtC.Name == "txtWhatParR" || txtC.Name == "txtWhatParV")
				gFindParString = sVal = CommonSet.SistemaStringPar(sVal, false, false, false, "");
			else if (txtC.Name == "txtWhatProp" || txtC.Name == "txtWhatPropR" || txtC.Name == "txtWhatPropV")
				gFindPropString = sVal = CommonSet.SistemaStringPar(sVal, true, false, false, "");
			else if (txtC.Name == "txtWhatVarV" || txtC.Name == "txtWhatVar")
				gFindVarString = sVal;

			// Writing the normalized text back makes the box show the same value that was stored
			// in the field.
			e.NewValue = sVal;
			// Any edit to a criterion makes the next replace run a fresh FindIt instead of reusing
			// gLastFound.
			gFirstTime = true;
			// When IsFaceNoSIDE is set, the fields are updated but the buttons keep their current
			// state.
			if (CommonSet.IsFaceNoSIDE)
				return;
			bool bEn = true;
			if (tabControl1.SelectedTab.Name == "pgeTesto" || tabControl1.SelectedTab.Name == "pgeR" || gVarResolve || gVarSelection)
			{
				// On the text tabs, and in the resolve or selection modes, any one of the four
				// text criteria is enough to enable find and report; the variable string is not
				// counted here.
				cmdFind.Enabled = (!String.IsNullOrEmpty(gFindString) || !string.IsNullOrEmpty(gFindNameString) || !string.IsNullOrEmpty(gFindParString) || !string.IsNullOrEmpty(gFindPropString));
				cmdReport.Enabled = cmdFind.Enabled;
			}
			else if (tabControl1.SelectedTab.Name == "pgeVar" || tabControl1.SelectedTab.Name == "pgeVS")
			{
				cmdFind.Enabled = !String.IsNullOrEmpty(gFindVarString);
				cmdReport.Enabled = cmdFind.Enabled;
				// Replace on the variable tabs needs both the variable to find and its
				// replacement, matching the check in TxtReplaceVar_ValueChanged.
				if (String.IsNullOrEmpty(gFindVarString) || String.IsNullOrEmpty(gRepVarString))
					bEn = false;
				cmdReplace.Enabled = bEn;
				cmdReplaceAll.Enabled = bEn;
			}
		}

		private void TxtReplaceCop_ValueChanged(object sender, RalneVo.CadEditControl.v2.ValueEventArgs e)
		{
			// Mode comes from the radio buttons in priority order: work if cntReplaceCop is
			// checked, otherwise parameter if cntReplacePar is checked, otherwise property.
			if (cntReplaceCop.Checked)
				gReplaceMode = REPLACE_MODE.REPLACE_WORK;
			else
				gReplaceMode = cntReplacePar.Checked ? REPLACE_MODE.REPLACE_PAR : REPLACE_MODE.REPLACE_PROP;
			gRepString = CadType.CastStFromObj(e.NewValue).Trim().ToUpperInvariant();
			// The other two replacement boxes are read from their controls; only this box's new
			// value arrives through e.
			gRepParString = CadType.CastStFromObj(this.txtReplacePar.Value).Trim();
			gRepPropString = CadType.CastStFromObj(this.txtReplaceProp.Value).Trim();
			e.NewValue = gRepString;
			bool bEn = false;
			// Replace is enabled only if the string for the active mode is non-empty. Example: in
			// PAR mode with an empty parameter box and "ABC" in the work box, both replace buttons
			// stay disabled.
			if (gReplaceMode == REPLACE_MODE.REPLACE_WORK && !String.IsNullOrEmpty(gRepString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PAR && !String.IsNullOrEmpty(gRepParString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PROP && !String.IsNullOrEmpty(gRepPropString))
				bEn = true;
			cmdReplace.Enabled = bEn;
			cmdReplaceAll.Enabled = bEn;
		}

		/// <summary>
		/// Fills a search or replace box with the work name of the current line, choosing the box
		/// by the button's Name.
		/// </summary>
		private void BtnPic_Click(object sender, System.EventArgs e)
		{
			// A code of zero or less means there is no current work, so nothing is filled.
			if (CommonSet.stcActualLine.nCode <= 0)
				return;
			Button btn = (Button)sender;
			string sNameWork = String.Empty;
			short nLoavorazione = 0;
			bool bOk = CommonSet.mCadWorks.IsWork(CommonSet.stcActualLine.nCode, ref sNameWork, ref nLoavorazione);
			// An unknown code still gives a placeholder name, for example "TipoLavorazione 57",
			// but only the btnPicW and btnPicWR targets accept it.
			if (!bOk)
				sNameWork = "TipoLavorazione " + CommonSet.stcActualLine.nCode;
			if (btn.Name == "btnPicW")
				txtWhatCop.Value = sNameWork;
			else if (btn.Name == "btnPicWR")
				txtWhatCopR.Value = sNameWork;
			else if (btn.Name == "btnPicWRepR")
			{
				// An unrecognized work is never put into the replacement box, because
				// CmdReplace_Click would reject it when it is validated as a work.
				if (!bOk)
					return;
				txtReplaceCop.Value = sNameWork;
			}
			else if (btn.Name == "btnPicV")
			{
				if (!bOk)
					return;
				txtWhatCopV.Value = sNameWork;
			}
			return;
		}

		private void TxtReplacePar_ValueChanged(object sender, RalneVo.CadEditControl.v2.ValueEventArgs e)
		{
			if (cntReplaceCop.Checked)
				gReplaceMode = REPLACE_MODE.REPLACE_WORK;
			else
				gReplaceMode = cntReplacePar.Checked ? REPLACE_MODE.REPLACE_PAR : REPLACE_MODE.REPLACE_PROP;
			// The parameter replacement is normalized with the same SistemaStringPar flags used
			// for parameter search strings. The work and property boxes are re-read so all three
			// fields stay current for the enable check.
			gRepParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(e.NewValue).Trim(), false, false, false, "");
			gRepString = CadType.CastStFromObj(this.txtReplaceCop.Value).Trim().ToUpperInvariant();
			gRepPropString = CadType.CastStFromObj(this.txtReplaceProp.Value).Trim();
			e.NewValue = gRepParString;
			bool bEn = false;
			if (gReplaceMode == REPLACE_MODE.REPLACE_WORK && !String.IsNullOrEmpty(gRepString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PAR && !String.IsNullOrEmpty(gRepParString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PROP && !String.IsNullOrEmpty(gRepPropString))
				bEn = true;
			cmdReplace.Enabled = bEn;
			cmdReplaceAll.Enabled = bEn;
		}

		private void TxtReplaceProp_ValueChanged(object sender, RalneVo.CadEditControl.v2.ValueEventArgs e)
		{
			if (cntReplaceCop.Checked)
				gReplaceMode = REPLACE_MODE.REPLACE_WORK;
			else
				gReplaceMode = cntReplacePar.Checked ? REPLACE_MODE.REPLACE_PAR : REPLACE_MODE.REPLACE_PROP;
			// Properties use the true flag in SistemaStringPar, as in the property search box.
			gRepPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(e.NewValue).Trim(), true, false, false, "");
			gRepString = CadType.CastStFromObj(this.txtReplaceCop.Value).Trim().ToUpperInvariant();
			gRepParString = CadType.CastStFromObj(this.txtReplacePar.Value).Trim();
			e.NewValue = gRepPropString;
			bool bEn = false;
			if (gReplaceMode == REPLACE_MODE.REPLACE_WORK && !String.IsNullOrEmpty(gRepString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PAR && !String.IsNullOrEmpty(gRepParString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PROP && !String.IsNullOrEmpty(gRepPropString))
				bEn = true;
			cmdReplace.Enabled = bEn;
			cmdReplaceAll.Enabled = bEn;
		}

		/// <summary>
		/// Editing the variable replacement always switches the mode to REPLACE_VAR, whatever the
		/// radio buttons show.
		/// </summary>
		private void TxtReplaceVar_ValueChanged(object sender, RalneVo.CadEditControl.v2.ValueEventArgs e)
		{
			gReplaceMode = REPLACE_MODE.REPLACE_VAR;
			gRepVarString = CadType.CastStFromObj(e.NewValue).Trim();
			e.NewValue = gRepVarString;
			bool bEn = true;
			if (string.IsNullOrEmpty(gFindVarString) || String.IsNullOrEmpty(gRepVarString))
				bEn = false;
			cmdReplace.Enabled = bEn;
			cmdReplaceAll.Enabled = bEn;
		}

		/// <summary>
		/// A radio change recomputes the mode, re-reads all three replacement boxes and leaves only
		/// the box for the active mode editable. Here the parameter and property text is only
		/// trimmed; CmdReplace_Click normalizes it later.
		/// </summary>
		private void CntReplace_CheckedChanged(object sender, System.EventArgs e)
		{
			if (cntReplaceCop.Checked)
				gReplaceMode = REPLACE_MODE.REPLACE_WORK;
			else
				gReplaceMode = cntReplacePar.Checked ? REPLACE_MODE.REPLACE_PAR : REPLACE_MODE.REPLACE_PROP;
			gRepString = CadType.CastStFromObj(this.txtReplaceCop.Value).Trim().ToUpperInvariant();
			gRepParString = CadType.CastStFromObj(this.txtReplacePar.Value).Trim();
			gRepPropString = CadType.CastStFromObj(this.txtReplaceProp.Value).Trim();
			bool bEn = false;
			if (gReplaceMode == REPLACE_MODE.REPLACE_WORK && !String.IsNullOrEmpty(gRepString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PAR && !String.IsNullOrEmpty(gRepParString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PROP && !String.IsNullOrEmpty(gRepPropString))
				bEn = true;
			cmdReplace.Enabled = bEn;
			cmdReplaceAll.Enabled = bEn;
			this.txtReplaceCop.Enabled = gReplaceMode == REPLACE_MODE.REPLACE_WORK;
			this.txtReplacePar.Enabled = gReplaceMode == REPLACE_MODE.REPLACE_PAR;
			this.txtReplaceProp.Enabled = gReplaceMode == REPLACE_MODE.REPLACE_PROP;
		}

		/// <summary>
		/// Reloads the criteria of the selected tab. Work names are upper-cased and item names
		/// lower-cased, then FindIt runs, or the report path runs when gIsReport is set.
		/// </summary>
		private void CmdFind_Click(object sender, System.EventArgs e)
		{
			if (tabControl1.SelectedTab.Name == "pgeTesto")
			{
				gFindString = CadType.CastStFromObj(this.txtWhatCop.Value).Trim().ToUpperInvariant();
				gFindNameString = CadType.CastStFromObj(this.txtWhatName.Value).Trim().ToLowerInvariant();
				gFindParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatPar.Value).Trim(), false, false, false, "");
				gFindPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatProp.Value).Trim(), true, false, false, "");
				gFindVarString = string.Empty;
				gRepVarString = string.Empty;
			}
			else if (tabControl1.SelectedTab.Name == "pgeR")
			{
				gFindString = CadType.CastStFromObj(this.txtWhatCopR.Value).Trim().ToUpperInvariant();
				gFindNameString = CadType.CastStFromObj(this.txtWhatNameR.Value).Trim().ToLowerInvariant();
				gFindParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatParR.Value).Trim(), false, false, false, "");
				gFindPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatPropR.Value).Trim(), true, false, false, "");
				gFindVarString = string.Empty;
				gRepVarString = string.Empty;
			}
			else if (tabControl1.SelectedTab.Name == "pgeVar")
			{
				gFindString = string.Empty;
				gFindNameString = string.Empty;
				gFindParString = string.Empty;
				// This clears the replacement property and the property search string, so no
				// criterion left over from an earlier search narrows this one.
				gFindPropString = string.Empty;
				gRepPropString = string.Empty;
				gFindVarString = CadType.CastStFromObj(this.txtWhatVar.Value).Trim();
				gRepVarString = CadType.CastStFromObj(this.txtReplaceVar.Value).Trim();
				// Without a variable string there is nothing to search on this tab, so it returns
				// with no message.
				if (String.IsNullOrEmpty(gFindVarString))
					return;
				gVarSintax = cntSintax.Checked;
				// When the syntax box is checked, a RecognizeStringVar result of 2 stops the
				// search with message 235 naming the string.
				gVarUse = RecognizeStringVar(gFindVarString);
                if (gVarSintax && gVarUse == 2)
                {
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(235, gFindVarString, ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                    return;
                }
			}
			else
			{
				gFindString = CadType.CastStFromObj(this.txtWhatCopV.Value).Trim().ToUpperInvariant();
				gFindNameString = CadType.CastStFromObj(this.txtWhatNameV.Value).Trim().ToLowerInvariant();
				gFindParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatParV.Value).Trim(), false, false, false, "");
				gFindPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatPropV.Value).Trim(), true, false, false, "");
				// In the resolve or selection modes the variable criterion is dropped and gVarUse
				// is reset to 0, so only the text filters of this tab apply.
				if (!gVarResolve && !gVarSelection)
				{
					gFindVarString = CadType.CastStFromObj(this.txtWhatVarV.Value).Trim();
					gRepVarString = CadType.CastStFromObj(this.txtReplaceVarV.Value).Trim();
					if (String.IsNullOrEmpty(gFindVarString))
						return;
					gVarSintax = cntSintaxV.Checked;
					gVarUse = RecognizeStringVar(gFindVarString);
                    if (gVarSintax && gVarUse == 2)
                    {
                        CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(235, gFindVarString, ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                        return;
                    }
				}
				else
				{
					gVarUse = 0;
					gFindVarString = string.Empty;
					gRepVarString = string.Empty;
				}
			}
			// Builds a summary with one line for each non-empty criterion; for example a work
			// "FORO" and a name "abc" give two labelled lines.
			string sMex = "";
            if (!string.IsNullOrEmpty(gFindVarString))
                sMex = CommonSet.LeggiMessaggio(825, false) + gFindVarString + "\n";
			if (!String.IsNullOrEmpty(gFindString))
				sMex += CommonSet.LeggiMessaggio(348, false) + " " + gFindString + "\n";
			if (!String.IsNullOrEmpty(gFindNameString))
				sMex += CommonSet.LeggiMessaggio(638, false) + " " + gFindNameString + "\n";
			if (!String.IsNullOrEmpty(gFindParString))
				sMex += CommonSet.LeggiMessaggio(349, false) + " " + gFindParString + "\n";
			if (!String.IsNullOrEmpty(gFindPropString))
				sMex += CommonSet.LeggiMessaggio(343, false) + " " + gFindPropString + "\n";
			string sNul = String.Empty;
			// The third FindIt argument is false only on pgeTesto. The result is kept in
			// gLastFound for a later replace.
			if (!gIsReport)
				gLastFound = FindIt(true, false, tabControl1.SelectedTab.Name != "pgeTesto");
			else
			{
				((FormMain)(this.Owner)).cntCommand.ReportCommand(sMex, false, false, false);
				// Report mode logs the summary to the owner's command panel and forces a fresh
				// search before calling the ref overload.
				gFirstTime = true;
				FindIt(false, false, true, ref sNul);
			}
			// The message appears in report mode with the gItemMatch count, and in normal mode
			// only when nothing was found, with "Nessuno".
			if ((!gIsReport && gLastFound <= 0) || gIsReport)
				CommonSet.MessageShow(this, sMex + CommonSet.ReplaceMultMessaggio(1303, gIsReport ? gItemMatch.ToString() : "Nessuno", ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
		}

		/// <summary>
		/// Replaces the item at gLastFound, searching first while gFirstTime is set. Only pgeR
		/// takes its mode from the radio buttons; pgeVar and every other tab force REPLACE_VAR.
		/// Every early return happens before SetAllStatusFree(1, true), so the paired reset at the
		/// end is never left out.
		/// </summary>
		private void CmdReplace_Click(object sender, System.EventArgs e)
		{
			if (tabControl1.SelectedTab.Name == "pgeR")
			{
				gFindString = CadType.CastStFromObj(this.txtWhatCopR.Value).Trim().ToUpperInvariant();
				gFindNameString = CadType.CastStFromObj(this.txtWhatNameR.Value).Trim().ToLowerInvariant();
				gFindParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatParR.Value).Trim(), false, false, false, "");
				gFindPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatPropR.Value).Trim(), true, false, false, "");
				if (cntReplaceCop.Checked)
					gReplaceMode = REPLACE_MODE.REPLACE_WORK;
				else
					gReplaceMode = cntReplacePar.Checked ? REPLACE_MODE.REPLACE_PAR : REPLACE_MODE.REPLACE_PROP;
				gRepString = CadType.CastStFromObj(this.txtReplaceCop.Value).Trim().ToUpperInvariant();
				gRepParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtReplacePar.Value).Trim(), false, false, false, "");
				gRepPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtReplaceProp.Value).Trim(), true, false, false, "");
			}
			else if (tabControl1.SelectedTab.Name == "pgeVar")
			{
				gReplaceMode = REPLACE_MODE.REPLACE_VAR;
				gFindString = string.Empty;
				gFindNameString = string.Empty;
				gFindParString = string.Empty;
				gFindPropString = string.Empty;
				gRepPropString = string.Empty;
				gFindVarString = CadType.CastStFromObj(this.txtWhatVar.Value).Trim();
				gRepVarString = CadType.CastStFromObj(this.txtReplaceVar.Value).Trim();
				gVarSintax = cntSintax.Checked;
			}
			else
			{
				gReplaceMode = REPLACE_MODE.REPLACE_VAR;
				gFindString = CadType.CastStFromObj(this.txtWhatCopV.Value).Trim().ToUpperInvariant();
				gFindNameString = CadType.CastStFromObj(this.txtWhatNameV.Value).Trim().ToLowerInvariant();
				gFindParString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatParV.Value).Trim(), false, false, false, "");
				gFindPropString = CommonSet.SistemaStringPar(CadType.CastStFromObj(this.txtWhatPropV.Value).Trim(), true, false, false, "");
				gFindVarString = CadType.CastStFromObj(this.txtWhatVarV.Value).Trim();
				gRepVarString = CadType.CastStFromObj(this.txtReplaceVarV.Value).Trim();
				gVarSintax = cntSintaxV.Checked;
			}
			// Both variable strings are checked with RecognizeStringVar, and gVarUse becomes the
			// larger result. Example: 0 for the find string and 1 for the replacement gives 1.
			if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && !gVarResolve && !gVarSelection)
			{
				if (String.IsNullOrEmpty(gFindVarString) || String.IsNullOrEmpty(gRepVarString))
					return;
				gVarUse = RecognizeStringVar(gFindVarString);
                if (gVarSintax && gVarUse == 2)
                {
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(235, gFindVarString, ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                    return;
                }
				gVarUseRep = RecognizeStringVar(gRepVarString);
                if (gVarSintax && gVarUseRep == 2)
                {
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(235, gRepVarString, ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                    return;
                }
				if (gVarUseRep > gVarUse)
					gVarUse = gVarUseRep;
			}
			// The && parts bind before ||. The method returns when there is no earlier hit and no
			// fresh search is pending, or when the active mode's replacement string is empty.
			if (gLastFound <= 0 && !gFirstTime || gReplaceMode == REPLACE_MODE.REPLACE_WORK && String.IsNullOrEmpty(gRepString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PAR && String.IsNullOrEmpty(gRepParString) ||
				gReplaceMode == REPLACE_MODE.REPLACE_PROP && String.IsNullOrEmpty(gRepPropString))
				return;
			short nCode = 0;
			// When a work criterion is present it must be a valid work. An invalid one aborts with
			// message 211 in non-work modes, or 186 in work mode when cntCaseView is checked; in
			// work mode with that box unchecked it carries on.
			bool bOk = !String.IsNullOrEmpty(gFindString) ? CommonSet.IsValidWork(gFindString, false, ref nCode) : true;
			if (!bOk)
			{
				if (cntCaseView.Checked || gReplaceMode != REPLACE_MODE.REPLACE_WORK)
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(gReplaceMode != REPLACE_MODE.REPLACE_WORK ? 211 : 186, false), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
					return;
				}
			}
			if (gFirstTime)
			{
				// A fresh search sets the target item. If nothing is found, replace is disabled
				// until a criterion changes.
				gLastFound = FindIt(false, true, true);
				cmdReplace.Enabled = gLastFound > 0;
				if (gLastFound <= 0)
					return;
			}
			string sNameWork = String.Empty;
			string sComandoSpec = String.Empty;
			string sCommand = String.Empty;
			short sResult = -1;
			((FormMain)(this.Owner)).cntCommand.ReportCommand("Replace [" + tabControl1.SelectedTab.Text + "]", false, false, false);
			// The replacement work must be valid, must pass TestModeInsLav and must get a return
			// of 0 from GetModeInsCode for the current program type and face; otherwise message
			// 183 names it.
			if (gReplaceMode == REPLACE_MODE.REPLACE_WORK)
			{
				bOk = CommonSet.IsValidWork(gRepString, false, ref nCode);
				if (bOk)
					bOk = CommonSet.TestModeInsLav(nCode, this, false, ref sNameWork);
				if (!bOk || CommonSet.mCadPiece.GetModeInsCode(nCode, CommonSet.mPrgTipo, CommonSet.mActualFace, -1, ref sNameWork, ref sComandoSpec) != 0)
				{
					CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(183, gRepString, ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
					return;
				}
				((FormMain)(this.Owner)).SetAllStatusFree(1, true);
				// Every replace call gets the tab caption, with spaces turned into underscores, as
				// a label.
				sResult = CommonSet.mCadPiece.ReplaceLavs(CAD_SELLAV.ALBLAV_SEL, gLastFound, nCode, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref sCommand);
			}
			else if (gReplaceMode == REPLACE_MODE.REPLACE_PAR)
			{
				((FormMain)(this.Owner)).SetAllStatusFree(1, true);
				sResult = CommonSet.mCadPiece.ReplaceParLavs(CAD_SELLAV.ALBLAV_SEL, gLastFound, gFindParString, gRepParString, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref sCommand);
			}
			else if (gReplaceMode == REPLACE_MODE.REPLACE_PROP)
			{
				((FormMain)(this.Owner)).SetAllStatusFree(1, true);
				// Both property strings are normalized again with the second flag true before
				// being passed to ReplacePropLavs.
				sResult = CommonSet.mCadPiece.ReplacePropLavs(CAD_SELLAV.ALBLAV_SEL, gLastFound, CommonSet.SistemaStringPar(gFindPropString, true, true, false, ""), CommonSet.SistemaStringPar(gRepPropString, true, true, false, ""), tabControl1.SelectedTab.Text.Replace(' ', '_'), ref sCommand);
			}
			else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && !gVarResolve && !gVarSelection)
			{
				((FormMain)(this.Owner)).SetAllStatusFree(1, true);
				sResult = CommonSet.mCadPiece.ReplaceParamLavs(CAD_SELLAV.ALBLAV_SEL, gLastFound, (short)gVarUse, gFindVarString, gRepVarString, 0, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref sCommand);
			}
			else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarResolve)
			{
				((FormMain)(this.Owner)).SetAllStatusFree(1, true);
				// Resolve mode passes 0 and empty strings, so the find and replace text is not
				// used.
				sResult = CommonSet.mCadPiece.ReplaceParamLavs(CAD_SELLAV.ALBLAV_SEL, gLastFound, 0, "", "", 0, tabControl1.SelectedTab.Text.Replace(' ', '_'), ref sCommand);
			}
			else if (gReplaceMode == REPLACE_MODE.REPLACE_VAR && gVarSelection)
			{
				((FormMain)(this.Owner)).SetAllStatusFree(1, true);
				// Selection mode only selects the found item; on a 0 result the selection is
				// redrawn in the draw and text views.
				sResult = CommonSet.mCadPiece.SelectLav(1, gLastFound, gLastFound);
				if (sResult == 0)
				{
					((FormMain)(this.Owner)).cntDraw.DrawUpdateSelect(CommonSet.mCadPiece.KeyFromLav(CommonSet.mActualFace, gLastFound), true);
					((FormMain)(this.Owner)).cntAscii.UpdateSelect(gLastFound.ToString(), 0, 0);
				}
			}
			// Outside selection mode, a nonzero result shows an error after the cursor is
			// restored. The tool exit and the filter refresh run whether or not the call
			// succeeded.
			if (!gVarSelection)
			{
				if (sResult != 0)
				{
					Cursor.Current = Cursors.Default;
					CommonSet.ShowError(this, sResult, string.Empty, string.Empty, "", true);
				}
				((FormMain)(this.Owner)).CommonExitTool(0, false, false, false, 0, false, false);
				CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
			}
			((FormMain)(this.Owner)).SetAllStatusFree(0, false);
		}
	}
}
