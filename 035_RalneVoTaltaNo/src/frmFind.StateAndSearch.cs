/*
 * Saves the search form's inputs to one INI setting, restores them, and runs searches over the
 * piece's worked lines. LoadPreviousState parses the saved key=value string into the global search
 * fields and copies each value into the matching boxes of the find, replace and variable tabs.
 * SaveState rebuilds that string from whichever tab is selected. FindIt rebuilds the shared
 * CommonSet.mstFilterMatch filter only while gFirstTime is set. It then tests the current line,
 * takes one FindLav step, or loops over every match while collecting line numbers as ranges.
 * RecognizeStringVar returns 0, 1 or 2 to classify a variable name string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Description of FormFind.
	/// </summary>
	public partial class frmFind : Form
	{
		#region ***** Private Methods *****
			
		private void LoadPreviousState()
		{
			// check IniFile manager
			if (CommonSet.mCadIni == null)
				return;
			
			// read last state
			string sParams = CommonSet.mCadIni[0].IniReadValueString(Str.Str._CONFIG, Str.Str._CONFIG_SEARCH, string.Empty);
			// With nothing saved, the form keeps the values it already has.
			if (string.IsNullOrEmpty(sParams))
				return;
			
			// The property separator is replaced by the unique one before the split on '§', and
			// RemoveEmptyEntries drops blanks left by adjacent separators.
			sParams = sParams.Replace(Str.Str._CONFIG_PROP_SEP, Str.Str._CONFIG_UNIQUE_SEP);
			string[] sParamArray = sParams.Split(new char[]{'§'}, StringSplitOptions.RemoveEmptyEntries);
			
			foreach (string sParam in sParamArray)
			{
				// An entry with no '=' (iP -1) or with '=' first (iP 0) has no key and is skipped.
				int iP = sParam.IndexOf('=');
				if (iP < 1)
					continue;
				// An '=' as the last character means there is no value, so "D=" is skipped; a
				// value made only of spaces is caught after Trim below.
				if (sParam.Length == (iP + 1))
					continue;
				string stV = sParam.Substring(iP + 1).Trim();
				if (string.IsNullOrEmpty(stV))
					continue;
				// The key is not trimmed, so it must equal the HashId constant exactly.
				string stK = sParam.Substring(0, iP);
			
				// Unlisted keys have no effect, and a later duplicate key overwrites what an
				// earlier one set.
				switch (stK)
				{
						case Str.HashId._NCOP:
							gFindString = stV.ToUpperInvariant();
							txtWhatCop.Value = gFindString;
							this.txtWhatCopR.Value = gFindString;
							this.txtWhatCopV.Value = gFindString;
							break;
						case Str.HashId._NOME:
							// The name filter is restored only when mFieldN.nValMax is non-zero;
							// otherwise the saved name is dropped.
							if (CommonSet.mFieldN.nValMax != 0)
							{
								gFindNameString = stV.ToLowerInvariant();
								txtWhatName.Value = gFindNameString;
								this.txtWhatNameR.Value = gFindNameString;
								this.txtWhatNameV.Value = gFindNameString;
							}
							break;
						case Str.HashId._NPAR:
							// Parameter strings are normalised by SistemaStringPar; property
							// strings below differ only in passing true as the second argument.
							gFindParString = CommonSet.SistemaStringPar(stV, false, false, false, string.Empty);
							txtWhatPar.Value = gFindParString;
							this.txtWhatParR.Value = gFindParString;
							this.txtWhatParV.Value = gFindParString;
							break;
						case Str.HashId._NPROP:
							gFindPropString = CommonSet.SistemaStringPar(stV, true, false, false, string.Empty);
							txtWhatProp.Value = gFindPropString;
							this.txtWhatPropR.Value = gFindPropString;
							this.txtWhatPropV.Value = gFindPropString;
							break;
						// Decodes SaveState's nKey: 1 checks parameter replace, 2 checks property
						// replace, and any other number checks copy replace, so exactly one of the
						// three ends checked.
						case Str.HashId._NTYP:
							int iF = CadType.CastToInt(stV, 0);
							cntReplaceCop.Checked = (iF != 1 && iF != 2);
							cntReplacePar.Checked = (iF == 1);
							cntReplaceProp.Checked = (iF == 2);
							break;
						case Str.HashId._NREP:
							gRepString = stV.ToUpperInvariant();
							txtReplaceCop.Value = gRepString;
							break;
						case Str.HashId._NREPPAR:
							gRepParString = CommonSet.SistemaStringPar(stV, false, false, false, string.Empty);
							txtReplacePar.Value = gRepParString;
							break;
						case Str.HashId._NREPPROP:
							gRepPropString = CommonSet.SistemaStringPar(stV, true, false, false, string.Empty);
							txtReplaceProp.Value = gRepPropString;
							break;
						case Str.HashId._NVAR:
							this.txtWhatVar.Value = stV;
							this.txtWhatVarV.Value = stV;
							break;
						case Str.HashId._NREPVAR:
							this.txtReplaceVar.Value = stV;
							this.txtReplaceVarV.Value = stV;
							break;
						// Each flag is checked only for a value above 0, so "0" or "-1" both clear
						// it.
						case Str.HashId._DIR:
							iF = CadType.CastToInt(stV, 0);
							cntDirection.Checked = (iF > 0);
							break;
						case Str.HashId._CV:
							iF = CadType.CastToInt(stV, 0);
							cntCaseView.Checked = (iF > 0);
							break;
						case Str.HashId._CS:
							iF = CadType.CastToInt(stV, 0);
							cntCaseSel.Checked = (iF > 0);
							break;
				}
			}
		}
		
		/// <summary>
		/// Writes the current inputs back in the key=value form that LoadPreviousState reads.
		/// </summary>
		private void SaveState()
		{
			// check IniFile manager
			if (CommonSet.mCadIni == null)
				return;
			
			// format string
			string sKey = tabControl1.SelectedTab.Name;
			// Same encoding that LoadPreviousState decodes for _NTYP: copy 0, parameter 1,
			// otherwise property 2.
			int nKey = 0;
			if (cntReplaceCop.Checked)
				nKey = 0;
			else nKey = cntReplacePar.Checked ? 1 : 2;
			
			// verify state
			string sParams = string.Empty;
			// The search fields come from the visible tab: the R boxes on the replace tab, the V
			// boxes on _TAB_VAR_V, and the plain find boxes on any other tab. The name is
			// lowercased here, as it is on load.
			if (sKey == Str.Str._TAB_REP)
				sParams = Str.Str._CONFIG_NCOP + CadType.CastStFromObj(txtWhatCopR.Value).Trim() + Str.Str._CONFIG_NOME + CadType.CastStFromObj(txtWhatNameR.Value).Trim().ToLowerInvariant() + Str.Str._CONFIG_NPAR + CadType.CastStFromObj(txtWhatParR.Value).Trim() + Str.Str._CONFIG_NPROP + CadType.CastStFromObj(txtWhatPropR.Value).Trim();
			else if (sKey == Str.Str._TAB_VAR_V)
				sParams = Str.Str._CONFIG_NCOP + CadType.CastStFromObj(txtWhatCopV.Value).Trim() + Str.Str._CONFIG_NOME + CadType.CastStFromObj(txtWhatNameV.Value).Trim().ToLowerInvariant() + Str.Str._CONFIG_NPAR + CadType.CastStFromObj(txtWhatParV.Value).Trim() + Str.Str._CONFIG_NPROP + CadType.CastStFromObj(txtWhatPropV.Value).Trim();
			else
				sParams = Str.Str._CONFIG_NCOP + CadType.CastStFromObj(txtWhatCop.Value).Trim() + Str.Str._CONFIG_NOME + CadType.CastStFromObj(txtWhatName.Value).Trim().ToLowerInvariant() + Str.Str._CONFIG_NPAR + CadType.CastStFromObj(txtWhatPar.Value).Trim() + Str.Str._CONFIG_NPROP + CadType.CastStFromObj(txtWhatProp.Value).Trim();
			sParams += Str.Str._CONFIG_NREP + CadType.CastStFromObj(txtReplaceCop.Value).Trim() + Str.Str._CONFIG_NREPPAR + CadType.CastStFromObj(txtReplacePar.Value).Trim() + Str.Str._CONFIG_NREPPROP + CadType.CastStFromObj(txtReplaceProp.Value).Trim() + Str.Str._CONFIG_NTYP + nKey.ToString();
			// Variable strings are written only outside the _key_tKY_Assign command. With
			// IsFaceNoSIDE they come from the plain variable boxes; otherwise they come from the V
			// boxes unless the command is _key_tKY_AssignExp, in which case no variable strings
			// are written.
			if (!CommonSet.CommandIs(CommonSet.m_KeyTool, Str.ToolKey._key_tKY_Assign))
			{
				if (CommonSet.IsFaceNoSIDE)
					sParams += Str.Str._CONFIG_NVAR + CadType.CastStFromObj(txtWhatVar.Value).Trim() + Str.Str._CONFIG_NREPVAR + CadType.CastStFromObj(txtReplaceVar.Value).Trim();
				else if (!CommonSet.CommandIs(CommonSet.m_KeyTool, Str.ToolKey._key_tKY_AssignExp))
					sParams += Str.Str._CONFIG_NVAR + CadType.CastStFromObj(txtWhatVarV.Value).Trim() + Str.Str._CONFIG_NREPVAR + CadType.CastStFromObj(txtReplaceVarV.Value).Trim();
			}
			// Each of the three flags is stored as 1 or 0 after its own prefix.
			sParams += Str.Str._CONFIG_X + "D=" + (this.cntDirection.Checked ? Str.FixedStr._1 : Str.FixedStr._0) + Str.Str._CONFIG_X + "VIEW=" + (this.cntCaseView.Checked ? Str.FixedStr._1 : Str.FixedStr._0) + Str.Str._CONFIG_X + "SEL=" + (this.cntCaseSel.Checked ? Str.FixedStr._1 : Str.FixedStr._0);

			// write last state
			CommonSet.mCadIni[0].IniWriteValueString(Str.Str._CONFIG, Str.Str._CONFIG_SEARCH, sParams);
		}
		
		#endregion
		
		#region ***** Control Methods *****
		
		/// <summary>
		/// Same search, with the collected line list thrown away.
		/// </summary>
		private int FindIt(bool bGoFound, bool bMatcAct, bool bMatchHook)
		{
			string stNilMatchLines = string.Empty;
			return FindIt(bGoFound, bMatcAct, bMatchHook, ref stNilMatchLines);
		}
		/// <summary>
		/// Returns the program number of the accepted line when nPiece ends at 0, and 0 otherwise.
		/// strLines is filled by FindLav in the single-step branch or by the loop below.
		/// </summary>
		private int FindIt(bool bGoFound, bool bMatcAct, bool bMatchHook, ref string strLines)
		{
			// reset values
			strLines = string.Empty;
			
			// reset status
			if (!this.gFirstTime)
			{
				// A change to view, selection or direction since the last call forces gFirstTime,
				// so the filter is rebuilt and the search starts again as a first pass.
				if ((this.gFindView != this.cntCaseView.Checked) || (this.gFindSel != this.cntCaseSel.Checked) || (this.gFindDirection != this.cntDirection.Checked))
					this.gFirstTime = true;
			}
			gFindView = this.cntCaseView.Checked;
			gFindSel = this.cntCaseSel.Checked;
			gFindDirection = this.cntDirection.Checked;
			
			// detect featurs
			bool bIsVar = (this.tabControl1.SelectedTab.Name == Str.Str._TAB_VAR) || (this.tabControl1.SelectedTab.Name == Str.Str._TAB_VAR_V);
			// On a variable tab the syntax flag follows that tab's own checkbox; on every other
			// tab it is forced to true.
			if (bIsVar)
				gVarSintax = (this.tabControl1.SelectedTab.Name == Str.Str._TAB_VAR) ? this.cntSintax.Checked : this.cntSintaxV.Checked;
			else gVarSintax = true;
			// True only when the view filter is on, the special view is active, and both the
			// technical filter code and the search code are non-empty; it is compared against
			// stCop further down.
			bool bViewSign = (this.gFindView && CommonSet.mViewSpec && !string.IsNullOrEmpty(CommonSet.mstFilterTec.stCop) && !string.IsNullOrEmpty(gFindString));
			
			// local vars
			int nPiece;
			int nRow;
			bool bRipristineOk = true;
			string stMex;
			string stParVal;
			string stPropVal;
			int nProgRef;
			
			// create search info
			if (this.gFirstTime)
			{
				// update data
				CommonSet.mstFilterMatch.Initialize();
				if (!string.IsNullOrEmpty(gFindString))
				{
					// A valid work code goes into the filter as is. An invalid one clears
					// bRipristineOk, which later, with gFindView set, makes the search report no
					// match.
					if (CommonSet.IsValidWork(gFindString, false))
						CommonSet.mstFilterMatch.AppendWork(Str.MatchId._TAG_WORK + gFindString + Str.MatchId._TAG_ZIP);
					else
					{
						bRipristineOk = false;
						// A code made of _s followed by a positive integer is retried without its
						// first character.
						if ((gFindString.Length > 1) && gFindString.StartsWith(Str.FixedStr._s) && (CadType.CastToInt(gFindString.Substring(1), 0) > 0))
							CommonSet.mstFilterMatch.AppendWork(Str.MatchId._TAG_WORK + gFindString.Substring(1) + Str.MatchId._TAG_ZIP);
					}
				}
				if (!string.IsNullOrEmpty(gFindNameString))
					CommonSet.mstFilterMatch.AppendWork(Str.MatchId._TAG_NAME + gFindNameString + Str.MatchId._TAG_ZIP);
				
				// include view
				if (gFindView)
				{
					CommonSet.mstFilterMatch.AppendWork(Str.MatchId._TAG_VALZ + ((short)4).ToString());
					// gVarSelection takes precedence and adds _TAG_SEL; otherwise view selection
					// or the selection option adds _TAG_SEL_ANY.
					if (this.gVarSelection)
						CommonSet.mstFilterMatch.AppendState(Str.MatchId._TAG_SEL);
					else if (CommonSet.mViewSelect || this.gFindSel)
						CommonSet.mstFilterMatch.AppendState(Str.MatchId._TAG_SEL_ANY);
					if (CommonSet.mViewIf)
						CommonSet.mstFilterMatch.AppendState(Str.MatchId._TAG_IF);
					CommonSet.mstFilterMatch.AppendProps(Str.MatchId._TAG_VIEW);
					// With layer view on, the hook flag picks FilterAll over FilterView; without
					// layers, only the hook filter is added, and only when requested.
					if (CommonSet.mViewLayer)
						CommonSet.mstFilterMatch.AppendProps(bMatchHook ? CommonSet.FilterAll(true, false) : CommonSet.FilterView(true, false, false));
					else if (bMatchHook)
						CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterHook(true, false));
					// only for code
					CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterAll(false, CommonSet.mViewSpec));
					if (CommonSet.mViewSpec)
					{
						// The technical code is added only when bViewSign is false, because that
						// case is decided instead by comparing stCop with the search code.
						if ((CommonSet.mstFilterTec.nCode > 0) && (!bViewSign))
							CommonSet.mstFilterMatch.AppendWork(Str.MatchId._TAG_WORK + CommonSet.mstFilterTec.nCode.ToString());
						if (!string.IsNullOrEmpty(CommonSet.mstFilterTec.stPars))
						{
							CommonSet.mstFilterMatch.AppendPars(CommonSet.mstFilterTec.stPars);
							CommonSet.mstFilterMatch.AppendState(Str.MatchId._TAG_MAIN);
						}
					}
					else if (bMatchHook)
						CommonSet.mstFilterMatch.AppendProps(CommonSet.FilterHook(false, true));
				}
				// for selection
				else
				{
					// Without the view filter, only the selection state and hook filter narrow the
					// search.
					if (this.gVarSelection)
						CommonSet.mstFilterMatch.AppendState(Str.MatchId._TAG_SEL);
					else if (this.gFindSel)
						CommonSet.mstFilterMatch.AppendState(Str.MatchId._TAG_SEL_ANY);
					if (bMatchHook)
						CommonSet.mstFilterMatch.AppendProps(Str.MatchId._TAG_ZIP + CommonSet.FilterHook(true, true));
				}
				// always look for radd-face and select types with filter
				if (CommonSet.IsFaceSIDE0)
				{
					// The side filter is added only outside 3D view with the view filter on: face
					// mode uses the current face side, any other mode uses the average side.
					if ((CommonSet.mDrawViewSide != RalneVo.CadPanelDraw.v2.enViewMode.VIEWMODE_3D) && this.gFindView)
					{
						if (CommonSet.mDrawViewSide == RalneVo.CadPanelDraw.v2.enViewMode.VIEWMODE_FACE)
							CommonSet.mstFilterMatch.AppendProps(Str.MatchId._TAG_SIDE + CommonSet.mFaceF0_View.ToString());
						else CommonSet.mstFilterMatch.AppendProps(Str.MatchId._TAG_SIDE_AVG);
					}
				}
				
				// include keys
				if (!string.IsNullOrEmpty(gFindParString))
					CommonSet.mstFilterMatch.AppendPars(Str.MatchId._TAG_ZIP + gFindParString);
				
				// Ottimizzazione
				CommonSet.mstFilterMatch.RiduceString();
				
				// record for piece
				CommonSet.SetFilterMatchPiece(CommonSet.mstFilterMatch, true);
			}
			
			// reset data
			nProgRef = 0;
			nRow = 0;
			nPiece = 0;
			stPropVal = string.Empty;
			
			// try search
			bool bWorkFind = (bViewSign && (string.Compare(CommonSet.mstFilterTec.stCop, this.gFindString, true) != 0));
			// bWorkFind ends the search as no match: either the special-view code differs from the
			// search code (case ignored), or the search code was invalid while the view filter is
			// on.
			if (!bRipristineOk && this.gFindView)
				bWorkFind = true;
			// A non-empty property filter makes the method use the looping branch instead of the
			// single FindLav step.
			stParVal = CommonSet.SistemaStringPar(this.gFindPropString, true, true, false, string.Empty);
			int nCurSearch = CommonSet.stcActualLine.numProg;
			short usWhatOccurances = 0;
			stMex = "";
			this.gItemMatch = 0;
			// nPiece -1 skips every search and leads to a return of 0.
			if (bWorkFind) // non ci sono maestri con quel codice
				nPiece = -1;
			else if (bMatcAct)
			{
				// Tests only the current line; nPiece 0 means it matches, and its program number
				// is returned.
				this.oneAddrLav.nList = 0;
				this.oneAddrLav.numProg = CommonSet.stcActualLine.numProg;
				this.oneAddrLav.numKey = 0;
				nPiece = CommonSet.mCadPiece.MatchLav(this.oneAddrLav, stParVal, 0); // *** keep 0
				if (nPiece == 0)
					nProgRef = CommonSet.stcActualLine.numProg;
			}
			else if (!this.gIsReport && !bIsVar && string.IsNullOrEmpty(stParVal))
			{
				usWhatOccurances = (short)((this.gFindDirection && this.gFirstTime) ? 0 : 1);
				if (!bGoFound && !bMatcAct)
				{
					if (usWhatOccurances > 0)
					{
						if (nCurSearch > 1)
							nCurSearch--;
						else usWhatOccurances = 0;
					}
				}
				nPiece = CommonSet.mCadPiece.FindLav(usWhatOccurances, nCurSearch, (short)(bGoFound ? 1 : 0), ref nProgRef, ref nRow, ref strLines);
			}
			else
			{
				// -1 means no range of consecutive matches is open yet.
				int iChainMatchStart = -1;
				int iChainMatchTerm = -1;
				do
				{
					// look for path
					usWhatOccurances = (short)((this.gFindDirection && this.gFirstTime) ? 0 : 1);
					// The step back applies only on the first pass, because gFirstTime is cleared
					// at the end of each iteration.
					if (!bGoFound && this.gFirstTime)
					{
						if (usWhatOccurances > 0)
						{
							if (nCurSearch > 1)
								nCurSearch--;
							else usWhatOccurances = 0;
						}
					}
					// A non-zero result means no further line was found and ends the loop; this
					// overload leaves strLines to the loop.
					nPiece = CommonSet.mCadPiece.FindLav(usWhatOccurances, nCurSearch, 0, ref nProgRef, ref nRow);
					if (nPiece != 0) // *** keep 0
						break;
					
					// trovato
					this.oneAddrLav.nList = 0;
					this.oneAddrLav.numProg = nProgRef;
					this.oneAddrLav.numKey = 0;
					// The property filter is skipped while gVarSelection is set, since that case
					// is matched in the variable step below.
					if (!string.IsNullOrEmpty(stParVal) && !this.gVarSelection) // *** keep 0
						nPiece = CommonSet.mCadPiece.MatchLav(this.oneAddrLav, stParVal, (short)(bGoFound ? 1 : 0));
					// On a variable tab a line must also pass a test run of ReplaceParamLavs
					// (operation 1) or, for selection, MatchLav.
					if (nPiece == 0 & bIsVar) // *** keep 0
					{
						// test only
						if (this.gVarResolve)
							nPiece = CommonSet.mCadPiece.ReplaceParamLavs(CAD_SELLAV.ALBLAV_ACT, nProgRef, 0, string.Empty, string.Empty, 1/*operation*/, string.Empty, ref stPropVal);
						else if (this.gVarSelection)
							nPiece = CommonSet.mCadPiece.MatchLav(this.oneAddrLav, stParVal, (short)(bGoFound ? 1 : 0));
						else nPiece = CommonSet.mCadPiece.ReplaceParamLavs(CAD_SELLAV.ALBLAV_ACT, nProgRef, (short)this.gVarUse, gFindVarString, Str.MatchId._TAG_NUMBER, 1/*operation*/, string.Empty, ref stPropVal);
					}
					// With bGoFound the first accepted line ends the loop with nPiece 0. Otherwise
					// the loop runs until FindLav fails, so the method returns 0 and leaves the
					// results in strLines and gItemMatch.
					if (nPiece == 0 & bGoFound) // *** keep 0
						break;
					else if (nPiece == 0)
					{
						// Consecutive lines are merged into ranges. Matches 3, 4, 5, 8 give "3",
						// then extend the range to 5, then at 8 add _MATCH_SEPL "5" and
						// _MATCH_SEPR "8", and the closing step after the loop adds a final
						// _MATCH_SEPR.
						if (iChainMatchStart <= 0)
						{
							strLines += (nProgRef).ToString();
							iChainMatchStart = iChainMatchTerm = (nProgRef);
						}
						else if ((nProgRef) == (iChainMatchTerm + 1)) 
							iChainMatchTerm++;
						else
						{
							if (iChainMatchTerm > iChainMatchStart)
								strLines += Str.Str._MATCH_SEPL + iChainMatchTerm.ToString();
							strLines += Str.Str._MATCH_SEPR + (nProgRef).ToString();
							iChainMatchStart = iChainMatchTerm = (nProgRef);
						}
						// The count of accepted lines is kept in gItemMatch, which the final
						// report line uses.
						this.gItemMatch++;
						if (this.gIsReport)
						{
							// In report mode each match is written to the owner's command window,
							// with the work name for a valid code or the raw code otherwise.
							CommonSet.mCadPiece.GetInfoLav(this.oneAddrLav, ref this.oneLav);
							bWorkFind = CommonSet.IsValidWork(this.oneLav.nCode, false);
							if (bWorkFind)
								stMex = (nProgRef).ToString() + Str.Str._AS_ROW1 + CommonSet.mCadWork.FormatoAscii + Str.Str._AS_ROW2 +
									CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
							else
								stMex = (nProgRef).ToString() + Str.Str._AS_ROW0 + this.oneLav.nCode.ToString() + Str.Str._AS_ROW3;
							((FormMain)this.Owner).cntCommand.ReportCommand(stMex, false, false, false);
						}
					}
					this.gFirstTime = false;
					// The next FindLav call continues from the line just accepted.
					nCurSearch = nProgRef;
				} // until
				while(true);
				
				// chiudi riga di associazione....
				if ((iChainMatchStart > 0) && (iChainMatchTerm > iChainMatchStart))
					strLines += Str.Str._MATCH_SEPL + iChainMatchTerm.ToString() + Str.Str._MATCH_SEPR;
				else if (iChainMatchStart > 0)
					strLines += Str.Str._MATCH_SEPR;
			}
			// The report ends with message 1303 filled with the match count.
			if (this.gIsReport)
				((FormMain)this.Owner).cntCommand.ReportCommand(Str.Str._AS_ROW4 + CommonSet.ReplaceMultMessaggio(1303, this.gItemMatch.ToString(), string.Empty), false, false, false);
			// Later calls reuse the built filter until an option change or the caller sets
			// gFirstTime again.
			this.gFirstTime = false;
			
			// return
			if (nPiece == 0) // *** keep 0
			{
				// Jumping moves the owner form to the found line before its number is returned.
				if (bGoFound)
					((FormMain)this.Owner).ActiveCurLav(nProgRef, true, false, false);
				return nProgRef;
			}
			else return 0;
		}
		
		/// <summary>
		/// Returns 0 for an empty or accepted string, 2 when a character outside a–z and 0–9
		/// appears, and 1 when all characters are allowed but the string is neither a size form nor
		/// a user form.
		/// </summary>
		private int RecognizeStringVar(string stParams)
		{
			// check for null or empty
			if (string.IsNullOrEmpty(stParams))
				return 0; // OK
			
			// look for dimension
			int nTest = 0;
			bool bIsSize = false;
			bool bIsUser = false;
			// For the size prefixes, an integer from the second character on, such as a value of 0
			// or more, is accepted at once.
			if (stParams.StartsWith(Str.Str._VAR_TEST_W) || stParams.StartsWith(Str.Str._VAR_TEST_L) || stParams.StartsWith(Str.Str._VAR_TEST_TH) || stParams.StartsWith(Str.Str._VAR_TEST_TL) || stParams.StartsWith(Str.Str._VAR_TEST_TW)) 
			{
				nTest = CadType.CastToInt(stParams.Substring(1), -1);
				if (nTest >= 0)
					return 0; // OK
				// A backslash in second place after 'r', 'o' or 'v' marks a size form whose first
				// two characters are exempt from the check below.
				if ((stParams.Length > 1) && (stParams[1] == '\\') && ((stParams[0] == 'r') || (stParams[0] == 'o') || (stParams[0] == 'v')))
					bIsSize = true;
			}
			else if (stParams.StartsWith(Str.Str._VAR_TEST_U))
			{
				// The user prefix exempts the first four characters, but only outside the
				// essential level and with mEnGlobal non-zero.
				if (!CommonSet.IsLevelEssential(true) && CommonSet.mEnGlobal != 0)
					bIsUser = true;
			}
			
			// try test
			nTest = -1;
			foreach (char c in stParams)
			{
				nTest = nTest + 1;
				// Exempt leading characters are skipped; any other character must be a lowercase
				// letter or a digit. For example, "ab-c" returns 2 at the '-'.
				if (((nTest < 2) & bIsSize) || ((nTest < 4) & bIsUser))
					continue;
				else if (((c < 'a') || (c > 'z')) && ((c < '0') || (c > '9'))) 
					return 2;
			}
			// "abc" passes every character but matches no recognised form, so it yields 1.
			if (!bIsSize && !bIsUser)
				return 1;
			return 0; // OK
		}
		#endregion
	}
}
