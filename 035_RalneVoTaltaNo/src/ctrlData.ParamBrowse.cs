/*
 * Handles the browse, help and expression-resolution callbacks that the parameter editor raises,
 * letting the user pick or check a value through modal dialogs. Each handler first refuses work
 * while another handler is running or while a locked mode is active, and reports the refusal
 * through Cancel. When it does proceed, it sets IsInEvent and forces CommonSet.m_isInCommand to
 * true for the length of the dialog, then restores the saved flag afterwards. Results flow back to
 * the caller through the ref parameters, and the shared piece objects in CommonSet do the path and
 * expression work.
 */
using System;
using System.Windows.Forms;
using System.IO;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadGeos.v2;
using DevComponents.DotNetBar;
using System.Windows.Forms.VisualStyles;

namespace RalneVo.TaltaNo
{
	public partial class ctrlData : System.Windows.Forms.UserControl
	{
		#region Eventi di Parameter (CadDataWork)

		private void CadWork_CampoBrowse(string sDataIn, int IdParametro, ref string sDataOut, ref bool Cancel, ref bool AutoConfirm)
		{
			// IsInEvent blocks re-entry, because a modal dialog can cause further editor events
			// while it is open.
			if ((this.IsInEvent || (mActualMode > 0 && mLocWork)) == true)
			{
				Cancel = true;
				return;
			}
			this.IsInEvent = true;
			//Modal adjust prev
			bool bIsInCommand = CommonSet.m_isInCommand;
			// The previous value is saved so that nesting inside a command that is already running
			// leaves that command's state as it was.
			CommonSet.m_isInCommand = true;
			CommonSet.IsValidWork(Codice, false);
			string sHelpMsg = CommonSet.LeggiMessaggioField((char)IdParametro);
			// Parameter 86 opens a view form that returns free text; every other parameter opens a
			// list form.
			if (IdParametro == 86)
			{
				frmPropView frmParam;
				frmParam = new frmPropView();
				frmParam.Text = sHelpMsg;
				frmParam.Location = this.AdjustLocation(frmParam.Bounds);
				frmParam.SistemaForm(sDataIn);
				frmParam.HelpButton = false;
				if (frmParam.ShowDialog(this) == DialogResult.OK)
				{
					sDataOut = frmParam.StringSel;
				}
				else
				{
					Cancel = true;
				}
				try
				{
					frmParam.Dispose();
					frmParam = null;
				}
				catch
				{
				}
			}
			else
			{
				//Valori optional
				string sOpt = string.Empty;
				if (IdParametro == 70)
				{
					// For parameter 70 the list of choices is filled into sOpt. The first argument
					// is 0 only while inserting a work with mInsertMode 0, and 1 otherwise.
					CommonSet.mCadPiece.GetNamesLav((short)((mbInInsertLav == true && CommonSet.mInsertMode == 0) ? 0 : 1), 2020, 0, -1, string.Empty, ref sOpt, 0, 0);
				}
				frmPropList frmParam;
				frmParam = new frmPropList();
				frmParam.Text = sHelpMsg;
				frmParam.Location = this.AdjustLocation(frmParam.Bounds);
				frmParam.SistemaForm(((short)IdParametro), sDataIn, sOpt);
				frmParam.HelpButton = false;
				if (frmParam.ShowDialog(this) == DialogResult.OK)
				{
					// Parameter 70 returns the selected text, while the other list parameters
					// return the selected index written as a number string.
					sDataOut = ((IdParametro == 70) ? frmParam.StringSel : frmParam.NumSel.ToString());
				}
				else
				{
					Cancel = true;
				}
				try
				{
					frmParam.Dispose();
					frmParam = null;
				}
				catch
				{
				}
			}
			this.IsInEvent = false;
			//Ripristina
			CommonSet.m_isInCommand = bIsInCommand;
		}

		private void CadWork_OnRnnn(string sPathIn, ref bool Cancel, ref bool AutoConfirm)
		{
			if (mActualMode > 0 && mLocWork == true)
			{
				Cancel = true;
				return;
			}
			// Variable editing needs mActModeR and a valid main piece. Without them the event is
			// cancelled.
			if (this.IsInEvent || mActualMode > 0 || CommonSet.mCadPiece == null ||
				CommonSet.mCadPiece.IsPiece == false || mActModeR == false)
			{
				Cancel = true;
				return;
			}
			// The subroutine path is read from parameter 8098 of the current work and not from
			// sPathIn.
			string sPath = cadWork.GetDataParameter(8098);
			if (string.IsNullOrEmpty(sPath) == true)
			{
				Cancel = true;
				return;
			}
			string st = string.Empty;
			string s1 = string.Empty;
			if (CommonSet.mCadPiece.ResolStrPath(sPath, ref st, ref s1, true, Codice, CommonSet.mActualFace) != 0)
			{
				Cancel = true;
				return;
			}
			string stVarSub = "";
			// The variable tables stActVars, stActDescrVars and stActNameVars are cached per
			// subroutine and compared without regard to case. They are reloaded only when the
			// subroutine changes, so edits kept from an earlier dialog survive for the same
			// subroutine.
			if (string.Compare(s1, this.stActPathSub, true) != 0)
			{
				stActPathSub = s1;
				CommonSet.mCadPiece.GetListRSub(sPath, 0, "", ref stActVars, ref stActDescrVars, ref stActNameVars);
			    stVarSub = stActVars;
			    
            }
			else
			{
                // For the same subroutine only the default variable list is fetched, and s1 and st
                // serve as scratch outputs here.
                CommonSet.mCadPiece.GetListRSub(sPath, 0, "", ref stVarSub, ref s1, ref st);
			}
			if (string.IsNullOrEmpty(stVarSub) == true)
			{
				Cancel = true;
				return;
			}
			this.IsInEvent = true;
			//Modal adjust prev
            bool bIsInCommand = CommonSet.m_isInCommand;
			CommonSet.m_isInCommand = true;
			//Variabili
			frmVarRSub frmVar = new frmVarRSub();
			frmVar.Location = this.AdjustLocation(frmVar.Bounds);
			frmVar.LoadVarTable(Codice, stActVars, stActDescrVars, stActNameVars, stVarSub);
			if (frmVar.ShowDialog(this) == DialogResult.OK)
			{
				// Only a confirmed dialog replaces the cached values.
				stActVars = frmVar.stVars;
			}
			else
			{
				Cancel = true;
			}
			try
			{
				frmVar.Dispose();
				frmVar = null;
			}
			catch
			{
			}
			this.IsInEvent = false;
			//Ripristina
			CommonSet.m_isInCommand = bIsInCommand;
		}

		private void CadWork_SubBrowser(string sPathIn, ref string sPathOut, ref bool Cancel, ref bool AutoConfirm)
		{
			if (mActualMode > 0 && mLocWork == true)
			{
				Cancel = true;
				return;
			}
			if (this.IsInEvent || mActualMode > 0 || CommonSet.mCadPiece == null ||
				CommonSet.mCadPiece.IsPiece == false ||
				CommonSet.IsValidWork(Codice, false) == false)
			{
				Cancel = true;
				return;
			}
			this.IsInEvent = true;
			//Modal adjust prev
            bool bIsInCommand = CommonSet.m_isInCommand;
			CommonSet.m_isInCommand = true;
			string s = string.Empty;
			string s1 = string.Empty;
			string s2 = string.Empty;
			// When the current path resolves to an existing file, its folder and file name preset
			// the import dialog. Otherwise both stay empty.
			if (string.IsNullOrEmpty(sPathIn) == false)
			{
				CommonSet.mCadPiece.ResolStrPath(sPathIn, ref s);
				if (string.IsNullOrEmpty(s) == false && File.Exists(s) == true)
				{
					s2 = Path.GetDirectoryName(s);
					s1 = Path.GetFileName(s);
				}
			}
			s1 = CommonSet.MyFormMain.ImportPrgDialog(BARINFO_TAB.TAB_WORK, this, 0, s2, s1, "");
			if (string.IsNullOrEmpty(s1) == true)
			{
				Cancel = true;
			}
			else
			{
				// Spaces are replaced with CadPezzo.CharBis before the path is reduced to its
				// stored form, in the same way as expressions are prepared for resolution.
				CommonSet.mCadPiece.RiduceStrPath(s1.Replace(' ', CadPezzo.CharBis), ref sPathOut);
			}
			this.IsInEvent = false;
			//Ripristina
			CommonSet.m_isInCommand = bIsInCommand;
		}

		private void CadWork_ParResol(string sDataIn, int IdParametro, ref int nMode)
		{
			// nMode 0 means the value was accepted or not checked. A non-zero value is the
			// resolver's error code.
			nMode = 0;
			//end mode
			if (this.IsInEvent == true || string.IsNullOrEmpty(sDataIn) == true || IdParametro == 0)
			{
				return;
			}
			if (mActualMode > 0 && mLocWork == true)
			{
				return;
			}
			// mActualPiece selects the piece to check against: 0 means the main piece, and a
			// positive value means the auxiliary piece.
			if (CommonSet.mCadPiece == null || (mActualPiece == 0 && CommonSet.mCadPiece.IsPiece == false) ||
				(mActualPiece > 0 && (CommonSet.mAuxPiece == null || CommonSet.mAuxPiece.IsPiece == false)) ||
				CommonSet.IsValidWork(Codice, false) == false)
				return;
			//elimina box [] o {} oppure [[ o ]] iniziali
			string sx = sDataIn;
			// With special syntax on, enclosing brackets are removed, so "[L1]" or "{L1}" becomes
			// "L1". A leading "[[" or "]]" is also dropped, so "[[L1" becomes "L1".
			if (this.mSintaxSpec == true)
			{
				if ((sDataIn.StartsWith("[") == true && sDataIn.EndsWith("]") == true) ||
					(sDataIn.StartsWith("{") == true && sDataIn.EndsWith("}") == true))
					sx = sDataIn.Substring(1, sDataIn.Length - 2);
				else if (sDataIn.StartsWith("[[") == true || sDataIn.StartsWith("]]") == true)
					sx = sDataIn.Substring(2);
				if (string.IsNullOrEmpty(sx) == true) return;
			}
			//no numerici
			if (CadType.IsNumeric(sx, false) == true)
				return;
			// FormatParam stays 0 unless the parameter format can be read. That format decides
			// whether the expression resolves to a number or to text.
			enEdiVariable FormatParam = 0;
			if (IdParametro > 0)
			{
				//Recupera il formato del parametro
				if (CommonSet.mCadWork.SetParameter(enEdiPosition.EDI_POS_EDIT_FORM, IdParametro) == true)
				{
					FormatParam = CommonSet.mCadWork.FormatParameter;
				}
			}
			this.IsInEvent = true;
			//Modal adjust prev
			bool bIsInCommand = CommonSet.m_isInCommand;
			CommonSet.m_isInCommand = true;
			double dRetVal = 0;
			string sRetVal = string.Empty;
			short nError = 0;
			if (FormatParam != enEdiVariable.EDI_VARIABLE_TEXT)
			{
				nError = (mActualPiece == 0) ? CommonSet.mCadPiece.ResolStrPar(sx.Replace(' ', CadPezzo.CharBis), ref dRetVal, 0, (short)(-2)) :
					CommonSet.mAuxPiece.ResolStrPar(sx.Replace(' ', CadPezzo.CharBis), ref dRetVal, 0, (short)(-2));
			}
			else
			{
				nError = (mActualPiece == 0) ? CommonSet.mCadPiece.ResolStrPar(sx.Replace(' ', CadPezzo.CharBis), ref sRetVal, 0, (short)(-2)) :
					CommonSet.mAuxPiece.ResolStrPar(sx.Replace(' ', CadPezzo.CharBis), ref sRetVal, 0, (short)(-2));
			}
			if (nError != 0)
			{
				// The error is shown here and also returned, so the caller can reject the entry.
				CommonSet.ShowError(this, nError);
				nMode = nError;
			}
			this.IsInEvent = false;
			//Ripristina
			CommonSet.m_isInCommand = bIsInCommand;
		}

		private void CadWork_OnDataHelp(ref string sData, ref bool Cancel, ref bool AutoConfirm)
		{
			if (mActualMode > 0 && mLocWork == true)
			{
				Cancel = true;
				return;
			}
			if (this.IsInEvent || mActualMode > 0 || CommonSet.mCadPiece == null ||
				CommonSet.mCadPiece.IsPiece == false ||
				CommonSet.IsValidWork(Codice, false) == false)
			{
				Cancel = true;
				return;
			}
			if (CommonSet.mCadIni == null)
			{
				Cancel = true;
				return;
			}
			this.IsInEvent = true;
			//Modal adjust prev
			bool bIsInCommand = CommonSet.m_isInCommand;
			CommonSet.m_isInCommand = true;
			// Work code 2020 gets help on variables and nearby zones. An empty setup work gets a
			// work selection, but only when parameter 8140 can be set for editing.
			if (Codice == 2020)
			{
				//Help variabili e zone vicine
				DataHelpSide(ref sData, ref Cancel);
			}
			else if (CommonSet.mCadWork.Tipo == enTipoLav.LAV_TIPO_EMPTY)
			{
				//Selezione lavorazioni setup
				if (CommonSet.mCadWork.SetParameter(enEdiPosition.EDI_POS_EDIT_FORM, 8140) == true)
				{
					DataHelpEmpty(ref sData, ref Cancel);
				}
				else
				{
					Cancel = true;
				}
			}
			else
			{
				Cancel = true;
			}
			//Auto
			if (Cancel == false && CommonSet.mbLavEntryDialogAUTO == true && mActualMode == 0)
			{
				AutoConfirm = true;
			}
			this.IsInEvent = false;
			//Ripristina
			CommonSet.m_isInCommand = bIsInCommand;
		}


		#endregion

	}
}
