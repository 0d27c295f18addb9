/*
 * Builds the import part of the settings form and copies it back: ImpostaImport fills listImport
 * with the qualifying import slots and fills listImpTools from the CommonSet import structures,
 * and UpdateImport writes the edited rows back into those same CommonSet fields. In listImpTools
 * each odd property Id is a yes/no toggle and the even Id after it is a read-only row whose Tag
 * carries that category's stored parameters. The Browse handlers open editors that rewrite those
 * Tags, and the values reach CommonSet only when UpdateImport runs later. Every handler ignores
 * events while isLoad is false and clears isLoad itself while its own work runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadDialogs.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadLabel;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmSetCustom : System.Windows.Forms.Form
    {
        #region Methods --------------------------------------------------------

		/// <summary>
		/// Runs two passes over the eight import slots with the same filter: the first pass counts
		/// the visible rows, and the second builds them only if the count is non-zero.
		/// </summary>
		void ImpostaImport()
		{
			// import
			listImport.Clear();
			listImport.ShowToolBar = false;
			listImport.ShowHelp = false;
			int nPath = 0;
			// nRow is a form field rather than a local, so this loop leaves it at 8, and the
			// Browse handlers overwrite it later.
			for (nRow = 0; nRow < 8; nRow++)
			{
				if (!(CommonSet.mArrImport[nRow].bEnable)) continue; 
				if (string.IsNullOrEmpty(CommonSet.mArrImport[nRow].stCommand)) continue; 
				// A slot is shown only if it is enabled, has a command, and either has bSettings
				// set or nLivello is at least 2.
				if (CommonSet.mArrImport[nRow].bSettings || nLivello >= 2) nPath++; 
			}
			// With no qualifying slot, the label and list are hidden and disabled, so
			// listImport_Browse cannot be triggered.
			if (nPath == 0)
			{
				labelImport.Visible = false;
				listImport.Visible = false; 
				listImport.Enabled = false; 
			}
			else
			{
				listImport.BeginUpdate();
				for (nRow = 0; nRow < 8; nRow++)
				{
					if (!(CommonSet.mArrImport[nRow].bEnable)) continue; 
					if (string.IsNullOrEmpty(CommonSet.mArrImport[nRow].stCommand)) continue; 
					if (!(CommonSet.mArrImport[nRow].bSettings || nLivello >= 2)) continue; 
					string stImport = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrImport[nRow].nIdMenu, CommonSet.mArrImport[nRow].stMenu);
					// Property Id is the slot index plus one, so slot 0 becomes Id 1; the Browse
					// handlers subtract one to get the slot back.
					locProp = listImport.CreateProperty(nRow+1, stImport, Mask.TextBoxNoMask, MaskEditor.EditBox);
					locProp.ReadOnly = true;
				}
				listImport.EndUpdate();
			}
			// tools
			listImpTools.Clear();
			listImpTools.ShowToolBar = false;
			listImpTools.ShowHelp = false;
			listImpTools.BeginUpdate();

			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(384));
			locCat.NodeImage = new Bitmap(imageListImport.Images[0]);
			locProp = listImpTools.CreateProperty(1, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            // The even row is read-only: its text and Tag change only through listImpTools_Browse
            // or the clear button.
            locProp = listImpTools.CreateProperty(2, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;

			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(815));
			locCat.NodeImage = new Bitmap(imageListImport.Images[1]);
			locProp = listImpTools.CreateProperty(3, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            locProp = listImpTools.CreateProperty(4, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;
			// ShowCancel is set only on the setup row (Id 4) and the point row (Id 6), the two
			// rows handled by listImpTools_ButtonClearClick.
			locProp.ShowCancel = true;
			
			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(816));
			locCat.NodeImage = new Bitmap(imageListImport.Images[2]);
			locProp = listImpTools.CreateProperty(5, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            locProp = listImpTools.CreateProperty(6, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;
			locProp.ShowCancel = true;

			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(806));
			locCat.NodeImage = new Bitmap(imageListImport.Images[3]);
			locProp = listImpTools.CreateProperty(7, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            locProp = listImpTools.CreateProperty(8, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;

			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(807));
			locCat.NodeImage = new Bitmap(imageListImport.Images[4]);
			locProp = listImpTools.CreateProperty(9, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            locProp = listImpTools.CreateProperty(10, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;

			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(808));
			locCat.NodeImage = new Bitmap(imageListImport.Images[5]); 
			locProp = listImpTools.CreateProperty(11, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            locProp = listImpTools.CreateProperty(12, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;

			// The images are taken by position 0 to 6 from imageListImport, so the image list must
			// hold at least seven entries.
			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(1360));
			locCat.NodeImage = new Bitmap(imageListImport.Images[6]);
			locProp = listImpTools.CreateProperty(13, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            locProp = listImpTools.CreateProperty(14, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;
			
			// This last category gets no NodeImage.
			locCat = listImpTools.CreateCategory(CommonSet.LeggiMessaggio(825));
			locProp = listImpTools.CreateProperty(15, CommonSet.LeggiMessaggio(1236), Mask.Boolean, MaskEditor.BooleanYesNo);
            locProp = listImpTools.CreateProperty(16, string.Empty, Mask.TextBoxNoMask, MaskEditor.EditBox);
            locProp.ReadOnly = true;

			listImpTools.EndUpdate();
			((CadEditBox)listImpTools.Properties[1]).Value = (CommonSet.mImpApplModel.bEnable > 0);
			// The model toggle's Tag becomes "1148" when a model code is stored or mEnProtoSide0
			// is set, and "1188" otherwise; the model branch of listImpTools_Browse rewrites this
			// Tag.
			listImpTools.Properties[1].Tag = (CommonSet.mImpApplModel.nCode > 0 || CommonSet.mEnProtoSide0) ? "1148" : "1188";
			
			bool vWork = (CommonSet.mImpApplSetup.nCode > 0
				? CommonSet.IsValidWork(CommonSet.mImpApplSetup.nCode, false) : false);
			((CadEditBox)listImpTools.Properties[3]).Value = (CommonSet.mImpApplSetup.bEnable > 0);
			// When the stored setup code passes IsValidWork, the Tag keeps that code as text;
			// otherwise it gets "1188", the same value the clear button writes.
			listImpTools.Properties[3].Tag = (vWork ? CommonSet.mImpApplSetup.nCode.ToString() : "1188");
			((CadEditBox)listImpTools.Properties[4]).Value = (vWork ? CommonSet.mCadWork.FormatoAscii : string.Empty); 
			// Parameters and properties are joined with '^' into one Tag; UpdateImport and
			// listImpTools_Browse split them at the first '^'.
			listImpTools.Properties[4].Tag = (vWork ? CommonSet.mImpApplSetup.stParams + "^" + CommonSet.mImpApplSetup.stProps : string.Empty);
			
			// The point row repeats the setup logic: it reuses vWork and reads
			// mCadWork.FormatoAscii right after its own IsValidWork check.
			vWork = (CommonSet.mImpApplPoint.nCode > 0 ? CommonSet.IsValidWork(CommonSet.mImpApplPoint.nCode, false) : false);
			((CadEditBox)listImpTools.Properties[5]).Value = (CommonSet.mImpApplPoint.bEnable > 0);
			listImpTools.Properties[5].Tag = (vWork ? CommonSet.mImpApplPoint.nCode.ToString() : "1188");
			((CadEditBox)listImpTools.Properties[6]).Value = (vWork ? CommonSet.mCadWork.FormatoAscii : string.Empty); 
			listImpTools.Properties[6].Tag = (vWork ? CommonSet.mImpApplPoint.stParams + "^" + CommonSet.mImpApplPoint.stProps : string.Empty);
			
			((CadEditBox)listImpTools.Properties[7]).Value = (CommonSet.mImpApplMin.bEnable > 0);
			// For the tool categories the enable flag goes on the odd row, and the raw stParams
			// string goes in the Tag of the even row.
			listImpTools.Properties[8].Tag = CommonSet.mImpApplMin.stParams;

			((CadEditBox)listImpTools.Properties[9]).Value = (CommonSet.mImpApplMax.bEnable > 0);
			listImpTools.Properties[10].Tag = CommonSet.mImpApplMax.stParams;

			((CadEditBox)listImpTools.Properties[11]).Value = (CommonSet.mImpApplLink.bEnable > 0);
			listImpTools.Properties[12].Tag = CommonSet.mImpApplLink.stParams;

			((CadEditBox)listImpTools.Properties[13]).Value = (CommonSet.mImpApplNeutral.bEnable > 0);
			listImpTools.Properties[14].Tag = CommonSet.mImpApplNeutral.stParams;

			((CadEditBox)listImpTools.Properties[15]).Value = (CommonSet.mImpApplZeta.bEnable > 0);
			listImpTools.Properties[16].Tag = CommonSet.mImpApplZeta.stParams;

			cntToolPiece.Checked = (CommonSet.mImpApplyYesNo > 0); 
		}

		/// <summary>
		/// Reverses ImpostaImport, reading Values and Tags by the same property Ids.
		/// </summary>
		void UpdateImport()
		{
			int nCode = 0;
			bool bAct = false;
			string stTemp = string.Empty;

			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[1]).Value, ref bAct);
			CommonSet.mImpApplModel.bEnable = (byte)(bAct ? 1 : 0);
			// A Tag of "1188" is parsed like any other number, so it is stored as code 1188; any
			// value of 0 or less is stored as 0.
			CadType.ObjectTryParse(listImpTools.Properties[1].Tag, ref nCode);
			CommonSet.mImpApplModel.nCode = (short)(nCode > 0 ? nCode : 0);

			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[3]).Value, ref bAct);
			CommonSet.mImpApplSetup.bEnable = (byte)(bAct ? 1 : 0);
			CadType.ObjectTryParse(listImpTools.Properties[3].Tag, ref nCode);
			CommonSet.mImpApplSetup.nCode = (short)(nCode > 0 ? nCode : 0);
			stTemp = CadType.CastStFromObj(listImpTools.Properties[4].Tag);
			// Both strings are cleared first, so a zero code or an empty Tag leaves them empty.
			CommonSet.mImpApplSetup.stParams = string.Empty; 
			CommonSet.mImpApplSetup.stProps = string.Empty; 
			if (CommonSet.mImpApplSetup.nCode > 0 && !string.IsNullOrEmpty(stTemp))
			{
				// The Tag is split at the first '^'. For example, "A^B" gives index 1, stParams
				// "A", and Substring(1) "^B", which the trim turns into "B". For "^B" the index is
				// 0, so stParams stays empty.
				nCode = stTemp.IndexOf("^");
				if (nCode > 0)
				{
					CommonSet.mImpApplSetup.stParams = stTemp.Substring(0,nCode);
				}
				CommonSet.mImpApplSetup.stProps = stTemp.Substring(nCode);
				// Trim also removes any '^' at the end of the property part.
				CommonSet.mImpApplSetup.stProps = CommonSet.mImpApplSetup.stProps.Trim('^');
			}

			// The point row uses the same parse and split as the setup row above.
			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[5]).Value, ref bAct);
			CommonSet.mImpApplPoint.bEnable = (byte)(bAct ? 1 : 0);
			CadType.ObjectTryParse(listImpTools.Properties[5].Tag, ref nCode);
			CommonSet.mImpApplPoint.nCode = (short)(nCode > 0 ? nCode : 0);
			stTemp = CadType.CastStFromObj(listImpTools.Properties[6].Tag);
			CommonSet.mImpApplPoint.stParams = string.Empty; 
			CommonSet.mImpApplPoint.stProps = string.Empty; 
			if (CommonSet.mImpApplPoint.nCode > 0 && !string.IsNullOrEmpty(stTemp))
			{
				nCode = stTemp.IndexOf("^");
				if (nCode > 0)
				{
					CommonSet.mImpApplPoint.stParams = stTemp.Substring(0,nCode);
				}
				CommonSet.mImpApplPoint.stProps = stTemp.Substring(nCode);
				CommonSet.mImpApplPoint.stProps = CommonSet.mImpApplPoint.stProps.Trim('^');
			}

			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[7]).Value, ref bAct);
			CommonSet.mImpApplMin.bEnable = (byte)(bAct ? 1 : 0);
			// Tool parameters are stored exactly as the Tag holds them, with no splitting.
			CommonSet.mImpApplMin.stParams = CadType.CastStFromObj(listImpTools.Properties[8].Tag);

			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[9]).Value, ref bAct);
			CommonSet.mImpApplMax.bEnable = (byte)(bAct ? 1 : 0);
			CommonSet.mImpApplMax.stParams = CadType.CastStFromObj(listImpTools.Properties[10].Tag);
			
			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[11]).Value, ref bAct);
			CommonSet.mImpApplLink.bEnable = (byte)(bAct ? 1 : 0);
			CommonSet.mImpApplLink.stParams = CadType.CastStFromObj(listImpTools.Properties[12].Tag);

			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[13]).Value, ref bAct);
			CommonSet.mImpApplNeutral.bEnable = (byte)(bAct ? 1 : 0);
			CommonSet.mImpApplNeutral.stParams = CadType.CastStFromObj(listImpTools.Properties[14].Tag);

			CadType.ObjectTryParse(((CadEditBox)listImpTools.Properties[15]).Value, ref bAct);
			CommonSet.mImpApplZeta.bEnable = (byte)(bAct ? 1 : 0);
			CommonSet.mImpApplZeta.stParams = CadType.CastStFromObj(listImpTools.Properties[16].Tag);

			CommonSet.mImpApplyYesNo = (byte)(cntToolPiece.Checked ? 1 : 0);
		}

		/// <summary>
		/// nRow is the export slot for the clicked row. isLoad is cleared during the export so that
		/// nested events are ignored, and it is set again afterwards.
		/// </summary>
		private void listExport_Browse(object sender, BrowserEventArg e)
		{
			if (!isLoad) return; 
			Property prop = sender as Property; if (prop == null) return;
			isLoad = false; 
			nRow = prop.Id-1; 
			// If ExportSettings returns false, a warning is shown and the user can retry.
			if (!CommonSet.ExportSettings(CommonSet.mCadSystem.GetDirCadCstConfig(), nRow, true, ""))
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			isLoad = true; 
		}

		/// <summary>
		/// Works like listExport_Browse, but calls ImportSettings on the slot chosen from
		/// listImport.
		/// </summary>
		private void listImport_Browse(object sender, BrowserEventArg e)
		{
			if (!isLoad) return; 
			Property prop = sender as Property; if (prop == null) return;
			isLoad = false; 
			nRow = prop.Id-1; 
			if (!CommonSet.ImportSettings(CommonSet.mCadSystem.GetDirCadCstConfig(), nRow, true))
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			isLoad = true; 
		}

		/// <summary>
		/// Clearing the setup or point row puts the code Tag back to "1188" and empties the
		/// parameter Tag, which matches the state ImpostaImport sets for a work that is not valid.
		/// </summary>
		private void listImpTools_ButtonClearClick(object sender, CancelEventArgs e)
		{
			if (!isLoad) return; 
			Property prop = sender as Property; if (prop == null) return;
			if (prop.Id == 4)
			{
				listImpTools.Properties[3].Tag = "1188"; 
				prop.Tag = string.Empty;
			}
			else if (prop.Id == 6)
			{
				listImpTools.Properties[5].Tag = "1188"; 
				prop.Tag = string.Empty;
			}
		}

		/// <summary>
		/// Dispatches by property Id to the editor for that row; whatever is left in e.FillWidth
		/// becomes the text shown in the row.
		/// </summary>
		private void listImpTools_Browse(object sender, BrowserEventArg e)
		{
			if (!isLoad) return; 
			Property prop = sender as Property; if (prop == null) return;
			string stTemp = CadType.CastStFromObj(((CadEditBox)prop).Value);
			// Starts from the current text, so a cancelled dialog leaves the row unchanged.
			e.FillWidth = stTemp; 
			isLoad = false; 
			int nTask = 0;
			string stText = string.Empty;
			if (prop.Id == 2)
			{
				stTemp = CommonSet.mCadPiece.GetModelFile(CAD_PIECETYPE.MODEL, false);
				// Unless mEnSecSide0 is set, mEnF0_Sides is non-zero and mEnProtoSide0 is clear,
				// the model file name is only displayed. Otherwise a task dialog lets the user
				// choose between two options.
				if (!CommonSet.mEnSecSide0 || CommonSet.mEnF0_Sides == 0 || CommonSet.mEnProtoSide0)
				{
					CommonSet.MessageShow(this, stTemp.ToUpperInvariant(), CommonSet.LeggiMessaggio(384), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					stText = CommonSet.LeggiMessaggio(811) + " / " + CommonSet.LeggiMessaggio(1835); 
					nTask = CadType.CastToInt(CadType.CastStFromObj(listImpTools.Properties[1].Tag), 0); 
					// ShowTaskStruct is shared, so it is reset before it is filled and again after
					// the dialog closes.
					CadTaskDialog.ShowTaskStruct.Initialize(); 
					CadTaskDialog.ShowTaskStruct.Title = CommonSet.LeggiMessaggio(384);
					CadTaskDialog.ShowTaskStruct.MainInstruction = stTemp.ToUpperInvariant();
					CadTaskDialog.ShowTaskStruct.RadioButtons = "--table--" + stText;
					CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.YesNo; 
					CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(300) + "---*---" + CommonSet.LeggiMessaggio(301);
					CadTaskDialog.ShowTaskStruct.DefaultIndex = nTask;
					if (CadTaskDialog.ShowTaskDialogBox(this) == DialogResult.OK)
					{
						// A positive CheckButtonResult stores "1148" in the toggle's Tag and
						// anything else stores "1188"; UpdateImport later turns this Tag into
						// mImpApplModel.nCode.
						listImpTools.Properties[1].Tag = (CadTaskDialog.CheckButtonResult > 0 ? "1148" : "1188");
					}
					CadTaskDialog.ShowTaskStruct.Initialize(); 
				}
			}
			else if (prop.Id == 4 || prop.Id == 6)
			{
				frmSetWork _frmSetWork;
				_frmSetWork = new frmSetWork();
				_frmSetWork.InitializeFlags(true, true, false);
				// Id 4 edits the setup work with the mSetupWorks list, and Id 6 edits the point
				// work with the mPointWorks list; the work code is kept in the Tag of the toggle
				// row above (Id 3 or 5).
				_frmSetWork.InitializeMode(true, prop.Id == 4 ? CommonSet.mSetupWorks : CommonSet.mPointWorks);
				// carico filtro
				short nActCode = (short)CadType.CastToInt(CadType.CastStFromObj(listImpTools.Properties[prop.Id == 4 ? 3 : 5].Tag), 0);
				string stMap = string.Empty; 
				string stProps = string.Empty; 
				// The map and properties are passed to the work form only when a code is selected.
				// They are split at the first '^' as in UpdateImport, so "M^P" gives stMap "M" and
				// stProps "P".
				if (nActCode > 0)
				{
					stText = CadType.CastStFromObj(prop.Tag);  
					nTask = (!string.IsNullOrEmpty(stText) ? stText.IndexOf("^") : -1); 
					if (nTask >= 0)
					{
						stMap = stText.Substring(0,nTask);
						if (stText.Length > nTask)
						{
							stProps = stText.Substring(nTask);
							stProps = stProps.Trim('^');
						}
					}
				}
				// The work form is opened with the current code, map and properties, under the
				// "EXT_IMPORT" tag.
				_frmSetWork.ActiveCurLav(nActCode, stMap, stProps, string.Empty, "EXT_IMPORT", true);
				if (_frmSetWork.ShowDialog(this) == DialogResult.OK)
				{
					nTask = _frmSetWork.numCode; 
					// On OK the chosen code goes to the toggle row's Tag, the ASCII form goes to
					// the row text, and params^props goes to this row's Tag.
					listImpTools.Properties[prop.Id == 4 ? 3 : 5].Tag = nTask.ToString(); 
					e.FillWidth = _frmSetWork.mCodeASCII;
					prop.Tag = _frmSetWork.stActParams + "^" + _frmSetWork.stActProperty;
				}
				try {_frmSetWork.Dispose(); _frmSetWork = null; } catch {}
			}
			else if (prop.Id == 8 || prop.Id == 10 || prop.Id == 12 || prop.Id == 14 || prop.Id == 16)
			{
				frmPTools frmP = new frmPTools();
				// carico tools applica
				string stType = string.Empty;
				// Each tool row gets a key and a caption message id, and the id matches its
				// category header in ImpostaImport; Id 8, for example, gives "TOOLMIN" and 806.
				if (prop.Id == 8) {stType = "TOOLMIN"; nTask = 806;}
				else if (prop.Id == 10) {stType = "TOOLMAX"; nTask = 807;}
				else if (prop.Id == 12) {stType = "TOOLLINK"; nTask = 808;}
				else if (prop.Id == 14) {stType = "TOOLNEUTRAL"; nTask = 1360;}
				else if (prop.Id == 16) {stType = "TOOLZETA"; nTask = 825;}
				// The key is placed in the shared CommonSet.m_KeyTool before the dialog opens, so
				// frmPTools runs with the right tool type.
				CommonSet.m_KeyTool = stType;
				frmP.bIsDirect = true; 
				frmP.mUnit = CommonSet.mSettingInch; 
				frmP.stCaption = CommonSet.LeggiMessaggio(nTask);
				frmP.stIniSettings = CadType.CastStFromObj(prop.Tag); 
				// apro tools
				if (frmP.ShowDialog(this) == DialogResult.OK)
				{
					// The settings string is written back into the Tag only on OK; cancelling
					// keeps the previous string.
					prop.Tag = frmP.stIniSettings;
				}
				try {frmP.Dispose(); frmP = null; } catch {}
			}
			// isLoad is set again only when this line is reached at the end of the method.
			isLoad = true; 
		}
		
		/// <summary>
		/// Sets the localized text on the first entry of the colour picker, and on the
		/// third-from-last entry when there are more than three.
		/// </summary>
		private void cntColore_PopupOpen(object sender, EventArgs e)
		{
			ColorPickerDropDown cnt = sender as ColorPickerDropDown; if (cnt == null) return;
			if (cnt.SubItems.Count > 0)
			{
				cnt.SubItems[0].Text = CommonSet.LeggiMessaggio(1108, true);
			}
			if (cnt.SubItems.Count > 3)
			{
				// Count-1-2 is the third entry from the end; with five sub-items it is index 2.
				cnt.SubItems[cnt.SubItems.Count-1-2].Text = CommonSet.LeggiMessaggio(1109, true);
			}
		}
		#endregion Methods -------------------------------------------------------
	}
}
