/*
 * Event handlers for a CAD work parameter editor. One handler decides which items of the shared
 * context menu locMenu to show. Others open helper dialogs for words, variables, globals and
 * technology values and write the chosen text back through StrEditRes, and two resolve tooltips
 * and help topics. Each handler returns at once while IsInEvent is set or while a positive
 * mActualMode coincides with mLocWork, and the working ones hold IsInEvent to block re-entry.
 * CadWork_ParHlpMenu stores nTipo_Help and mHelpParamSpec, which CadWork_ParVars and
 * CadWork_ParTecno read later, so it must run first for them to reflect the current parameter.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlData : UserControl
	{
		/// <summary>
		/// Prepares locMenu for parameter IdParametro and sets Cancel when no item ends up visible.
		/// </summary>
		private void CadWork_ParHlpMenu(int IdParametro, string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
		{
			if (IsInEvent || (mActualMode > 0 && mLocWork))
			{
				Cancel = true;
				return;
			}
			string sFileHelp = string.Empty;
			int ID_Fun = 0;

			// These fields are reset on every call so that a previous parameter's type and
			// special-help flag never reach the later dialog handlers.
			nTipo_Help = enEdiVariable.DA_TIPO_INT;
			mHelpParamSpec = false;
			bool enableParam = false;
			// Positive ids are work parameters; zero and negative ids take the else branch, where
			// the absolute value is a character code.
			if (IdParametro > 0)
			{
				CommonSet.IsValidWork(Codice, false);
				enableParam = true;
				// The type and auxiliary description are read only when the current work matches
				// Codice and positioning on the parameter succeeds; otherwise nTipo_Help stays
				// DA_TIPO_INT.
				if ((CommonSet.mCadWork != null)
					&& (CommonSet.mCadWork.Codice == Codice)
					&& CommonSet.mCadWork.SetParameter(enEdiPosition.DA_POSIZIONE_HELPPARAM, IdParametro))
				{
					nTipo_Help = CommonSet.mCadWork.FormatParameter;
					sFileHelp = CommonSet.mCadWork.DescrAuxParameter.ToLowerInvariant();
					if ((nTipo_Help == enEdiVariable.DA_TIPO_INT2)
						&& (mActualMode == 0)
						&& (CommonSet.mCadPiece != null)
						&& CommonSet.mCadPiece.IsPiece
						&& (CommonSet.mCadWork.Tipo == enTipoLav.PRINEFEN_DE_Bordo))
					{
						// Ids 8500 through 8799 inclusive with a non-empty description yield a
						// function id from that description, and only a positive id marks special
						// help.
						if (CommonSet.IsInRange(IdParametro, 8500, 8799, true, true)
							&& !string.IsNullOrEmpty(sFileHelp))
						{
							CadStr.SbufToOneField(sFileHelp, CadStr.PRINEFEN_KEY, CadStr.PRINEFEN_RECHELP, ref ID_Fun);
							if (ID_Fun > 0)
							{
								mHelpParamSpec = true;
							}
						}
						else if ((IdParametro == 8130) || (IdParametro == 8131))
						{
							mHelpParamSpec = true;
							enableParam = false;
						}
						else if (IdParametro == 8117)
						{
							mHelpParamSpec = true;
						}
					}
				}
				// This check only takes effect when the type is DA_TIPO_INT2, and it disables
				// properties for any Codice outside 1 through 1000.
				if ((nTipo_Help == enEdiVariable.DA_TIPO_INT2)
					&& (mTipoCode == enTipoLav.PRINEFEN_DE_Faccia)
					&& !CommonSet.IsInRange((int)Codice, 1, 1000, true, true))
				{
					enableParam = false;
				}
			}
			else
			{
				nTipo_Help = enEdiVariable.DA_TIPO_PAR;
				// For example, IdParametro -65 gives ID_Fun 65 and the key "A" plus
				// PRINEFEN_RECHELP. That key enables properties only if it occurs in mStPropsLim,
				// and id 0 enables nothing.
				ID_Fun = Math.Abs(IdParametro);
				if (ID_Fun > 0)
				{
					sFileHelp = Convert.ToChar(ID_Fun).ToString() + CadStr.PRINEFEN_RECHELP;
					if (CommonSet.mStPropsLim.IndexOf(sFileHelp) >= 0)
					{
						enableParam = true;
					}
				}
			}
			// True when the edit text is empty or numeric.
			bool condition = (!string.IsNullOrEmpty(StrEdit) && !CadType.IsNumeric(StrEdit, false)) ? false : true;

			bool showMenu = false;
			if (!mHelpParamSpec)
			{
				// The fifth argument is true only when a piece is loaded and either mode is 0 or
				// the SetViewStart command is active.
				showMenu = CommonSet.CommonEnableWordParam(ref locMenu, CAD_PIECEFUNZ.ID_FUN_Default, nTipo_Help, enableParam,
					((mActualMode > 0 
					  && !CommonSet.CommandIs(CadKeys.PRINEFEN_KEY_SetViewStart)) 
					|| (CommonSet.mCadPiece == null) 
					|| !CommonSet.mCadPiece.IsPiece) 
					? false : true, condition);
			}
			else
			{
				// Special help suppresses the standard parameter items. For 8130 and 8131 the
				// name-path item is then shown only during global setup.
				showMenu = CommonSet.CommonEnableWordParam(ref locMenu, CAD_PIECEFUNZ.ID_FUN_Default, nTipo_Help, false, false, condition);
				if ((IdParametro == 8130) || (IdParametro == 8131))
				{
					if (CommonSet.mIsSetupGlobal)
					{
						locMenu.Items[CadStr.PRINEFEN_RECNAMEPATH].Visible = true;
						showMenu = true;
					}
				}
			}
			
			// The rectangle item is considered only for a loaded piece when CommonEnableWordParam
			// has not already shown it.
			condition = (CommonSet.mCadPiece != null) && CommonSet.mCadPiece.IsPiece
				&& !locMenu.Items[CadStr.PRINEFEN_RECNAMERECT].Visible;
			// In an active mode it stays available only for the listed tool keys, and not at all
			// on a face without side unless the key starts with SetFrom.
			if (condition && (mActualMode > 0))
			{
				if (CommonSet.IsFaceNoSIDE && !CommonSet.m_KeyTool.StartsWith(CadKeys.PRINEFEN_KEY_SetFrom))
				{
					condition = false;
				}
				else if ((CommonSet.mActualFace > -1)
					&& !CommonSet.m_KeyTool.StartsWith(CadKeys.PRINEFEN_KEY_SetCenD2)
					&& !CommonSet.m_KeyTool.StartsWith(CadKeys.PRINEFEN_KEY_SetSize)
					&& !CommonSet.m_KeyTool.StartsWith(CadKeys.PRINEFEN_KEY_SetRot))
				{
					condition = false;
				}
			}
			if (condition)
			{
				// Non-INT2 types accept any active view flag, while INT2 types need the properties
				// enabled and the R view active.
				if ((nTipo_Help != enEdiVariable.DA_TIPO_INT2)
					&& (CommonSet.mViewActO || CommonSet.mViewActV || CommonSet.mViewActR))
				{
					locMenu.Items[CadStr.PRINEFEN_RECNAMERECT].Visible = true;
					showMenu = true;
				}
				else if (enableParam && CommonSet.mViewActR)
				{
					locMenu.Items[CadStr.PRINEFEN_RECNAMERECT].Visible = true;
					showMenu = true;
				}
			}
			locMenu.Items[CadStr.PRINEFEN_RECPROPOB].Visible = enableParam;
			// The title and optimisation items need non-empty text with a non-zero selection
			// length.
			condition = (string.IsNullOrEmpty(StrEdit) ? false : true);
			if (SelLenEdit == 0)
			{
				condition = false;
			}
			if (condition)
			{
				showMenu = true;
			}
			locMenu.Items[CadStr.PRINEFEN_RECTITLE].Visible = condition;
			locMenu.Items[CadStr.PRINEFEN_RECOTTIMIZ].Visible = condition;
			// The list item depends only on whether the clipboard holds a valid numeric value.
			if (CommonSet.IsClipValid(Mask.NUMBER | Mask.Integer | Mask.Decimal, CadPezzo.MaxFormatStr))
			{
				locMenu.Items[CadStr.PRINEFEN_RECLIST].Visible = true;
				showMenu = true;
			}
			else
			{
				locMenu.Items[CadStr.PRINEFEN_RECLIST].Visible = false;
				// Without clipboard content or a selection, the property item is hidden even if
				// enableParam was true.
				if (!condition)
				{
					locMenu.Items[CadStr.PRINEFEN_RECPROPOB].Visible = false;
				}
			}
			if (!showMenu)
			{
				Cancel = true;
			}

		}

		private void CadWork_ParWord(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref string StrToolTip, ref bool Cancel)
		{
			if (IsInEvent || (mActualMode > 0 && mLocWork))
			{
				Cancel = true;
				return;
			}
			IsInEvent = true;

			bool allowUndock = true;
			// By default the dialog anchor is the editor's own location. A non-zero AttivaModo or
			// an undocked bar adds the parent form's offset and forbids undocking.
			Point locPoint = new Point(cadWork.GetLocation.X, cadWork.GetLocation.Y);
			if ((AttivaModo != 0) || !CommonSet.m_barWork_Docked)
			{
				locPoint = new Point(cadWork.GetLocation.X + this.ParentForm.Location.X, cadWork.GetLocation.Y + this.ParentForm.Location.Y);
				allowUndock = false;
			}
			// toolTipText starts as the current text and receives the edited result, which is
			// copied out only when the helper succeeds.
			string toolTipText = StrEdit;
			if (CommonSet.CommonParWord(this, CAD_PIECEFUNZ.ID_FUN_Macro,
				  StrEdit, PosCurEdit, SelLenEdit, ref toolTipText, ref StrToolTip, locPoint, allowUndock))
			{
				StrEditRes = toolTipText;
			}
			else
			{
				Cancel = true;
			}
			IsInEvent = false;
		}

		private void CadWork_ParVars(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
		{
			if (IsInEvent || (mActualMode > 0 && mLocWork))
			{
				Cancel = true;
				return;
			}
			IsInEvent = true;
			// The O and V view flags are saved here and restored after the dialog, so the
			// suppression for special INT2 help lasts only while it is open.
			bool tmpActO = CommonSet.mViewActO;
			bool tmpActV = CommonSet.mViewActV;
			if (mHelpParamSpec && (nTipo_Help == enEdiVariable.DA_TIPO_INT2))
			{
				CommonSet.mViewActO = false;
				CommonSet.mViewActV = false;
			}

			bool allowUndock = true;
			Point locPoint = new Point(cadWork.GetLocation.X, cadWork.GetLocation.Y);
			if ((AttivaModo != 0) || !CommonSet.m_barWork_Docked)
			{
				locPoint = new Point(cadWork.GetLocation.X + this.ParentForm.Location.X, cadWork.GetLocation.Y + this.ParentForm.Location.Y);
				allowUndock = false;
			}
			string toolTipText = StrEdit;
			if (CommonSet.CommonParVars(this, CAD_PIECEFUNZ.ID_FUN_Macro, nTipo_Help,
				  StrEdit, PosCurEdit, SelLenEdit, ref toolTipText, locPoint, allowUndock))
			{
				StrEditRes = toolTipText;
			}
			else
			{
				Cancel = true;
			}
			CommonSet.mViewActO = tmpActO;
			CommonSet.mViewActV = tmpActV;
			IsInEvent = false;
		}
		private void CadWork_ParGlobal(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
		{
			if (IsInEvent || (mActualMode > 0 && mLocWork))
			{
				Cancel = true;
				return;
			}
			IsInEvent = true;

			bool allowUndock = true;
			Point locPoint = new Point(cadWork.GetLocation.X, cadWork.GetLocation.Y);
			if ((AttivaModo != 0) || !CommonSet.m_barWork_Docked)
			{
				locPoint = new Point(cadWork.GetLocation.X + this.ParentForm.Location.X, cadWork.GetLocation.Y + this.ParentForm.Location.Y);
				allowUndock = false;
			}
			string toolTipText = StrEdit;
			if (CommonSet.CommonParGlobal(this, StrEdit, PosCurEdit, SelLenEdit, ref toolTipText, locPoint, allowUndock))
			{
				StrEditRes = toolTipText;
			}
			else
			{
				Cancel = true;
			}
			IsInEvent = false;
		}
		private void CadWork_ParTecno(string StrEdit, int PosCurEdit, int SelLenEdit, ref string StrEditRes, ref bool Cancel)
		{
			if (IsInEvent || (mActualMode > 0 && mLocWork))
			{
				Cancel = true;
				return;
			}
			IsInEvent = true;

			string toolTipText = StrEdit;

			// Without special help the shared technology helper is used. With special help a
			// variable dialog opens only during global setup, and otherwise the edit is cancelled.
			if (!mHelpParamSpec)
			{
				if (CommonSet.CommonParTecno(this, StrEdit, PosCurEdit, SelLenEdit, ref toolTipText))
				{
					StrEditRes = toolTipText;
				}
				else
				{
					Cancel = true;
				}
			}
			else if (CommonSet.mIsSetupGlobal)
			{
				frmTBVar fTbVar = new frmTBVar();
				// The dialog is shown modally, and its result is read from m_stEdit before
				// Dispose.
				fTbVar.Location = AdjustLocation(fTbVar.Bounds);
				fTbVar.SettaEdit(CAD_PIECEFUNZ.ID_FUN_Intest, enEdiVariable.DA_TIPO_INT, StrEdit, PosCurEdit, SelLenEdit);
				if (fTbVar.ShowDialog(this) == DialogResult.OK)
				{
					StrEditRes = fTbVar.m_stEdit;
				}
				else
				{
					Cancel = true;
				}
				fTbVar.Dispose();
			}
			else
			{
				Cancel = true;
			}
			IsInEvent = false;
		}

		private void CadWork_ParWordParam(string StrEdit, int PosCurEdit, ref string StrToolTip)
		{
			// The tooltip is cleared first, so every early return leaves it empty.
			StrToolTip = string.Empty;
			if (IsInEvent || string.IsNullOrEmpty(StrEdit)
				|| (mActualMode > 0 && mLocWork))
			{
				return;
			}
			IsInEvent = true;
			int ID_Fun = 0;
			int ID_Fun_File = -1;
			StrToolTip = CommonSet.CommonHelpWordParam(StrEdit, PosCurEdit, CAD_PIECEFUNZ.ID_FUN_Macro, ref ID_Fun, ref ID_Fun_File);
			IsInEvent = false;
		}
		private void CadWork_ParWordHelp(string StrEdit, int PosCurEdit)
		{
			if (IsInEvent || ((mActualMode > 0 && mLocWork) || string.IsNullOrEmpty(StrEdit)))
			{
				return;
			}
			IsInEvent = true;
			// ID_Fun starts at 1 and ID_Fun_File at -1. A file id that stays negative selects a
			// topic in the general help file, and otherwise a function-specific help file.
			int ID_Fun = 1;
			int ID_Fun_File = -1;
			CommonSet.CommonHelpWordParam(StrEdit, PosCurEdit, CAD_PIECEFUNZ.ID_FUN_Macro, ref ID_Fun, ref ID_Fun_File);
			if (ID_Fun > 0)
			{
				if (ID_Fun_File < 0)
				{
					if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp))
					{
						Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " " + ID_Fun.ToString());
						try
						{
							// Errors while showing help are swallowed, so a failing help viewer
							// does not break editing.
							Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, ID_Fun.ToString());
						}
						catch
						{ }
					}
				}
				else
				{
					string stHelpFile = CommonSet.FindFunHelpFile(ID_Fun_File);
					try
					{
						if (!string.IsNullOrEmpty(stHelpFile))
						{
							Help.ShowHelp(this, stHelpFile);
						}
					}
					catch
					{ }
				}
			}
			IsInEvent = false;
		}
		/// <summary>
		/// Standard disposal, which releases the designer components container when disposing is
		/// true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
