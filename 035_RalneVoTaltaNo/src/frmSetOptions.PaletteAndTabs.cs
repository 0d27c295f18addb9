/*
 * Handles the palette and ribbon-tab pages of the options dialog. Palette handlers edit the
 * locPaletteDB entry at the index of the selected button in lstPalette, keep list order and array
 * order in step, and set isPaletteChanged. Tab handlers fill the propTabs grid from the directives
 * of a ribbon or context menu of the owner FormMain, and write edits back into the tab button's
 * Tag before another tab is shown. The isLoad flag gates every event handler here; methods that
 * open dialogs or refill the grid clear it and set it again afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmSetOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Handles the browse button of the palette grid: id 5 picks an image, id 4 a tooltip
		/// message, id 6 a set of works. e.FillWidth receives the text shown in the cell and starts
		/// as the current value, so a cancelled dialog leaves the cell unchanged.
		/// </summary>
		private void PropPalette_Browse(object sender, BrowserEventArg e)
		{
			if(!isLoad || !propPalette.Enabled)	return;
			ButtonItem	m_Item	= (ButtonItem)lstPalette.Items[itemBtnName];
			// nRow is the position of the selected button in lstPalette and also the index into
			// locPaletteDB, so both must keep the same order (see BtnUp_Click and BtnDown_Click).
			nRow = lstPalette.Items.IndexOf (itemBtnName);
			string	stType	= m_Item.Tag.ToString();
			char	chTipo	= stType[0];
			char	chTop	= stType[1];
			Property prop = (Property) sender;
			if (prop == null)	return;
			string str1 = CadType.CastStFromObj(((CadEditBox) prop).Value);
			e.FillWidth = str1;
			frmSetList frm = null;
			string	stPath	= string.Empty;
			string	stPathDir	= string.Empty;
			if(prop.Id == 5)
			{
				// While isLoad is false the guarded handlers return at once, so events raised
				// while the dialog runs are ignored; it is set back to true at the end of this
				// method.
				isLoad	= false;
				stPathDir	= CommonSet.mCadSystem.GetDirCadCstConfig() + "\\ImageBtn";
				str1 = CommonSet.OpenImageDialog(this, prop.Label, str1, stPathDir, false);
				if(!string.IsNullOrEmpty(str1))
				{
					stPath = CommonSet.ExamePathSimb(stPathDir, true, true);
					stPathDir = CommonSet.ExamePathSimb(str1, true, false);
					// Only images under the ImageBtn folder are accepted. The part of the path
					// after the folder prefix is stored, and leading backslashes are trimmed only
					// from the displayed text.
					if(stPathDir.StartsWith(stPath, StringComparison.OrdinalIgnoreCase))
					{
						locPaletteDB[nRow].stFileImage = stPathDir.Substring(stPath.Length);
						e.FillWidth = locPaletteDB[nRow].stFileImage.TrimStart(new char[] {'\\'}); 
						stPathDir = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\ImageBtn";
						// The full path is rebuilt from the stored relative name, so the preview
						// shows what will be saved; a missing file hides the preview.
						stPath = (!string.IsNullOrEmpty(locPaletteDB[nRow].stFileImage) ? stPathDir + "\\" + locPaletteDB[nRow].stFileImage : string.Empty);
						if(!string.IsNullOrEmpty(stPath) && File.Exists(stPath))
						{
							picPalette.Image = CadUtily.ImageFromFile(stPath, false);
							picPalette.Visible = true;
						}
						else
						{
							picPalette.Visible = false;
						}
						isPaletteChanged = true;
					}
					else
					{
						// A file outside the folder is refused with message 110, and nothing is
						// stored.
						CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false), "BaseCad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
					}					
				}
			}
			else if(prop.Id == 4)
			{
				isLoad = false;
				frm = new frmSetList();
				frm.Text = prop.Label;
				frm.StartPosition	= FormStartPosition.CenterScreen;
				// Tooltips are messages 1 to 50 of the auxiliary message set. The list is
				// zero-based, so the stored 1-based id is shifted down by one, and an id of 0
				// preselects the first entry.
				frm.SistemaLista (CommonSet.nIdMessCstaux, 1, 50, "BaseCad", true, true, false, (locPaletteDB[nRow].nIdToolTip > 0? (locPaletteDB[nRow].nIdToolTip - 1) : 0));
				if(frm.ShowDialog(this) == DialogResult.OK)
				{
					// Stored back 1-based: choosing list row 0 saves id 1.
					locPaletteDB[nRow].nIdToolTip = (short) (frm.IdSel + 1);
					// The displayed text is the message for that id, with "Btn" plus the 1-based
					// row (e.g. "Btn3" for nRow 2) as the third argument.
					stPath = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locPaletteDB[nRow].nIdToolTip, "Btn" + (nRow + 1).ToString(), false);
					e.FillWidth = stPath;
					isPaletteChanged = true;
				}
				// Disposal errors are swallowed so the method still reaches the line that restores
				// isLoad.
				try
				{
					frm.Dispose();
					frm = null;
				}
				catch
				{}
			}
			else if(prop.Id == 6)	// Lavorazione optioni
			{
				// Collects the works whose "Node" field matches this entry's node, ignoring case;
				// GetWork takes 1-based indexes.
				short nWorks = (short) CommonSet.mCadWorks.CountWorks;
				stPathDir = locPaletteDB[nRow].stNode;
				// With no works or no node, the method returns before isLoad is cleared, so no
				// dialog opens.
				if(nWorks == 0 || string.IsNullOrEmpty(stPathDir))	return;
				// The buffers hold 100 entries; the break stops at 100 matches, and Array.Resize
				// trims both arrays to the matched count.
				string [] codici = new string[100];
				string [] descrizione = new string[100];
				int	 nOk	= 0;
				for(short i = 0; i < nWorks; i++)
				{
					// This assigns the shared CommonSet.mCadWork, so after the loop it holds the
					// last work read.
					CommonSet.mCadWork = CommonSet.mCadWorks.GetWork((short)(i + 1));					
					if(CommonSet.mCadWork != null)
					{
						stPath = CommonSet.mCadWork.FieldDescrAux("Node").ToUpperInvariant();
						if(!string.IsNullOrEmpty(stPath) && string.Compare(stPathDir, stPath, true) == 0)
						{
							codici[nOk] = CommonSet.mCadWork.FormatoAscii;
							descrizione[nOk] = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
							nOk++;
							if(nOk > 99)	break;
						}
					}
				}
				if(nOk == 0)	return;
				isLoad = false;
				Array.Resize<string>(ref codici, nOk);
				Array.Resize<string>(ref descrizione, nOk);
				string [] items = null;
				// The current selection is stored as codes joined by ';'; splitting it preselects
				// those codes in the list.
				if(!string.IsNullOrEmpty(locPaletteDB[nRow].stAsciiOff))
				{
					items = locPaletteDB[nRow].stAsciiOff.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
				}
				frm = new frmSetList();
				frm.Text = prop.Label;
				frm.StartPosition	= FormStartPosition.CenterScreen;
				frm.SistemaLista(codici, descrizione, false, true, items);
				if(frm.ShowDialog(this) == DialogResult.OK)
				{
					// The cell shows only a check mark when any code is selected, and stays blank
					// when none is.
					e.FillWidth = string.IsNullOrEmpty(frm.StringSel) ? string.Empty : CommonSet.stChkChar;
					locPaletteDB[nRow].stAsciiOff = frm.StringSel;
					// stCodesOff is cleared whenever stAsciiOff changes, here and in the clear
					// handler.
					locPaletteDB[nRow].stCodesOff = string.Empty;
					isPaletteChanged = true;
				}
				try
				{
					frm.Dispose();
					frm = null;
				}
				catch
				{}
			}
			isLoad = true;
		}

		/// <summary>
		/// Handles checkbox edits: id 1 toggles whether the button is in the palette, and ids 2 and
		/// 3 set bMode and bList of the entry.
		/// </summary>
		private void PropPalette_Changed(object sender, ValueEventArgs e)
		{
			if(!isLoad || !propPalette.Enabled)	return;
			ButtonItem	m_Item	= (ButtonItem)lstPalette.Items[itemBtnName];
			nRow = lstPalette.Items.IndexOf (itemBtnName);
			string	stType	= m_Item.Tag.ToString();
			Property prop = (Property) sender;
			if(prop == null)	return;
			bool	bSet = false;
			if(prop.Id == 1)
			{
				isPaletteChanged = true;
				bSet = CadType.CastToBool(e.NewValue, false);
				// The Tag holds a type character followed by a check character; only the second
				// character is replaced.
				m_Item.Tag = stType[0].ToString() + (bSet ? CommonSet.chCheck : CommonSet.chUnCheck);
				m_Item.ImageIndex = imgSector.Images.IndexOfKey(bSet ? "_NAlarmSelect" : "_NAlarmDeselect");
				if(bSet)
				{
					// nBtnPalette counts the checked buttons and moves by one per change.
					nBtnPalette++;
				}
				else
				{
					nBtnPalette--;
				}
			}
			else if(prop.Id == 2)
			{
				isPaletteChanged = true;
				locPaletteDB[nRow].bMode = CadType.CastToBool(e.NewValue, false);
			}
			else if(prop.Id == 3)
			{
				isPaletteChanged = true;
				locPaletteDB[nRow].bList = CadType.CastToBool(e.NewValue, false);
			}
		}

		/// <summary>
		/// Clear button of the works cell: both code fields are emptied only after the user
		/// confirms message 169.
		/// </summary>
		private void PropPalette_ButtonClearClick(object sender, CancelEventArgs e)
		{
			if(!isLoad || !propPalette.Enabled)	return;
			ButtonItem	m_Item	= (ButtonItem)lstPalette.Items[itemBtnName];
			nRow = lstPalette.Items.IndexOf (itemBtnName);
			string	stType	= m_Item.Tag.ToString();
			Property prop = (Property) sender;
			if(prop == null)return;
			if(prop.Id == 6)
			{
				if(!string.IsNullOrEmpty(locPaletteDB[nRow].stAsciiOff) && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(169, false), prop.Label, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
				{
					locPaletteDB[nRow].stAsciiOff = string.Empty;
					locPaletteDB[nRow].stCodesOff = string.Empty;
					isPaletteChanged = true;
				}
				else
				{
					// The cancel also covers an already empty field, so the cell is left as it is.
					e.Cancel = true;
				}					
			}
		}

		/// <summary>
		/// Moves the selected button one place up and swaps the matching locPaletteDB entries.
		/// Example: with nRow 3, entries 2 and 3 swap, and the item is removed at 3 and inserted at
		/// 2.
		/// </summary>
		private void BtnUp_Click(object sender, EventArgs e)
		{
			if(!isLoad)return;
			ButtonItem	m_Item	= (ButtonItem)lstPalette.Items[itemBtnName];
			nRow = lstPalette.Items.IndexOf(itemBtnName);
			if(nRow == 0)	return;
			CommonSet.SETBUTTON_SET	Appo;
			Appo				= new CommonSet.SETBUTTON_SET();
			Appo				= locPaletteDB[(nRow - 1)];
			locPaletteDB[(nRow - 1)]	= locPaletteDB[nRow];
			locPaletteDB[nRow] = Appo;
			lstPalette.Enabled = false;
			lstPalette.Items.RemoveAt(nRow);
			nRow--;
			// The moved item is checked again after insertion, so it stays the selected one.
			lstPalette.Items.Insert(nRow, m_Item);
			((ButtonItem)lstPalette.Items[nRow]).Checked	= true;
			lstPalette.Enabled = true;
			isPaletteChanged = true;
		}

		private void BtnDown_Click(object sender, EventArgs e)
		{
			if(!isLoad)	return;
			ButtonItem	m_Item	= (ButtonItem)lstPalette.Items[itemBtnName];
			nRow = lstPalette.Items.IndexOf(itemBtnName);
			if(nRow >= (lstPalette.Items.Count - 1))	return;
			CommonSet.SETBUTTON_SET	Appo;
			Appo = new CommonSet.SETBUTTON_SET();
			Appo				= locPaletteDB[(nRow + 1)];
			locPaletteDB[(nRow + 1)]	= locPaletteDB[nRow];
			locPaletteDB[nRow] = Appo;
			lstPalette.Enabled = false;
			lstPalette.Items.RemoveAt(nRow);
			// The pre-increment puts the item one place lower, and nRow follows it; nothing
			// happens on the last item.
			lstPalette.Items.Insert((++nRow), m_Item);
			((ButtonItem)lstPalette.Items[nRow]).Checked	= true;
			lstPalette.Enabled = true;
			isPaletteChanged = true;
		}
		
		/// <summary>
		/// Shows the directives of one ribbon or menu in propTabs. UpdateActTabs runs first, while
		/// itemTabsName still names the previous tab, so pending edits are saved to that tab before
		/// the grid is cleared.
		/// </summary>
		private void UpdateTabsClick(ButtonItem buttonItem)
		{
			UpdateActTabs();
			bool bLoad = isLoad;
			isLoad = false;
			nRow = listTabs.Items.IndexOf(buttonItem);
			itemTabsName = buttonItem.Name;
			// The tab button's Tag holds the directives saved by UpdateActTabs; it decides each
			// row's value.
			string	stStop	= CadType.CastStFromObj(buttonItem.Tag);
			this.propTabs.BegingRefresh();
			// Every row is hidden and reset first, so rows left over from a longer tab do not stay
			// visible.
			foreach(Property entry in propTabs.Properties.Values)
			{
				entry.Visible = false;
				entry.Enabled = false;
				entry.Tag = "";
				entry.Value = false;
				entry.EditBackColor = propTabs.EditorBackColor;
			}
			RibbonBar	ribbon	=	null;
			ContextMenuStrip	menu	= null;
			bool	bMenu	= false;
			// Names not listed leave ribbon and menu null and use the parameterless
			// ListDirectsToItems; "MenCtxEV" also sets bMenu.
			if(itemTabsName == "barEdit")		ribbon	= ((FormMain)Owner).barEdit;
			else if(itemTabsName == "barEditWork") ribbon	= ((FormMain)Owner).barEditWork;
			else if(itemTabsName == "barApply")	ribbon	= ((FormMain)Owner).barApply;
			else if(itemTabsName == "barDraw")	ribbon	= ((FormMain)Owner).barDraw;
			else if(itemTabsName == "barToolAdv")	ribbon	= ((FormMain)Owner).barToolAdv;
			else if(itemTabsName == "barToolGen")	ribbon	= ((FormMain)Owner).barToolGen;
			else if(itemTabsName == "barToolPr")	ribbon	= ((FormMain)Owner).barToolPr;
			else if(itemTabsName == "barToolBuild")	ribbon	= ((FormMain)Owner).barToolBuild;
			else if(itemTabsName == "barToolNest")	ribbon	= ((FormMain)Owner).barToolNest;
			else if(itemTabsName == "barZoom")	ribbon	= ((FormMain)Owner).barZoom;
			else if(itemTabsName == "barViste")	ribbon	= ((FormMain)Owner).barViste;
			else if(itemTabsName == "barViewCst")	ribbon	= ((FormMain)Owner).barViewCst;
			else if(itemTabsName == "barViewRf")	ribbon	= ((FormMain)Owner).barViewRf;
			else if(itemTabsName == "barViewGeo")	ribbon	= ((FormMain)Owner).barViewGeo;
			else if(itemTabsName == "MenCtxGD")	menu	= ((FormMain)Owner).cntDraw.locMenu;
			else if(itemTabsName == "MenCtxGV")	menu	= ((FormMain)Owner).cntAscii.locMenu;
			else if(itemTabsName == "MenCtxEV")	bMenu	= true;
			string	stAppo	= "";
			string	stRibbon = "";
			if(ribbon != null)		 stRibbon = CommonSet.ListDirectsToItems(ribbon, ref stAppo);
			else if(menu != null)	 stRibbon = CommonSet.ListDirectsToItems(menu, ref stAppo);
			else	 		stRibbon = CommonSet.ListDirectsToItems(ref stAppo);

			// stRibbon holds the directives separated by ';' and stAppo the labels separated by
			// '|'; iii pairs them by position.
			string [] stDirIte	= stRibbon.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
			string [] stName	= stAppo.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
			nRow = 0;
			int iii = -1;
			bool	bClosed = false;
			bool	bOpened = false;
			foreach(string s1 in stDirIte)
			{
				iii = iii + 1;
				if(!string.IsNullOrEmpty(s1))
				{
					// Grid properties are keyed 1 to 50, so nRow is pre-incremented, and a 51st
					// directive ends the loop.
					if((++nRow) > 50)	break;
					((PropertyItem)propTabs.Properties[nRow]).Label	= stName[iii];
					((PropertyItem)propTabs.Properties[nRow]).Visible	= true;
					((CadEditBox)propTabs.Properties[nRow]).Enabled	= true;
					// A leading check or uncheck mark is removed before the directive goes into
					// Tag, where UpdateActTabs reads it.
					stRibbon	= (s1.StartsWith(CommonSet.chCheck) || s1.StartsWith(CommonSet.chUnCheck) ? s1.Substring(1) : s1);
					((Property)propTabs.Properties[nRow]).Tag		= stRibbon;
					((CadEditBox)propTabs.Properties[nRow]).Value = CommonSet.ApplyDirectsToItems(stRibbon, stStop, bMenu);
					// The marks drive the shading of row groups. Trace: marks check, uncheck and
					// none give shaded, shaded and plain, because the check turns shading on and
					// the first unmarked row after it turns it off.
					if(s1.StartsWith(CommonSet.chCheck))
					{
						bClosed = !bClosed;
						bOpened = true;
					}
					else if(!s1.StartsWith(CommonSet.chUnCheck))
					{
						if(bOpened) bClosed = !bClosed;
						bOpened = false;
					}
					if(bClosed)
					{
						((CadEditBox)propTabs.Properties[nRow]).EditBackColor = propTabs.SelectBackColor1;
					}
				}
			}
			propTabs.EndRefresh();
			// isLoad is restored to its value on entry rather than forced to true.
			isLoad = bLoad;
		}

		/// <summary>
		/// Writes the grid back into the tab button's Tag when PropTabs_Changed has flagged an
		/// edit, and sets isTabsChanged. The loop reuses the shared nRow field.
		/// </summary>
		private void UpdateActTabs()
		{
			if(!isOneTabChanged)	return;
			isTabsChanged = true;
			isOneTabChanged = false;
			ButtonItem	m_ItemTabs	= (ButtonItem)listTabs.Items[itemTabsName];
			if(m_ItemTabs == null)	return;
			string	stNewTabs	= "";
			bool	bMenu	= (itemTabsName == "MenCtxEV");
			bool	bOk	= false;
			// All 50 rows the grid can show are read. Reading stops at
			// the first hidden row.
			for(nRow = 1; nRow <= 50; nRow++)
			{
				if(!((Property)propTabs.Properties[nRow]).Visible)	break;
				bool	bCopy = CadType.CastToBool(((CadEditBox)propTabs.Properties[nRow]).Value, false);
				// Ribbons store their unchecked rows, each as chUnCheck, the directive and "1".
				// The "MenCtxEV" menu stores its checked rows instead, without a mark.
				if(!bMenu)
				{
					if(!bCopy) stNewTabs	= stNewTabs + CommonSet.chUnCheck + propTabs.Properties[nRow].Tag + "1";
					else	bOk	= true;
				}
				else
				{
					if(bCopy)
					{
						stNewTabs	= stNewTabs + propTabs.Properties[nRow].Tag + "1";
						bOk	= true;
					}
				}
			}
			if(!bMenu)
			{
				// With no row checked, a ribbon gets "Directs3D" and the menu an empty tag. A
				// ribbon with every row checked stores an empty string.
				if(bOk)	m_ItemTabs.Tag	= stNewTabs;
				else 	m_ItemTabs.Tag	= "Directs3D";
			}
			else
			{
				if(bOk)	m_ItemTabs.Tag	= stNewTabs;
				else 	m_ItemTabs.Tag	= "";
			}
		}
		private void ListTabs_ItemClick(object sender, EventArgs e)
		{
			if(!isLoad || !listTabs.Enabled)	return;
			// Only senders whose exact runtime type is named ButtonItem pass; derived types are
			// rejected.
			if(sender.GetType().Name != "ButtonItem")	return;
			ButtonItem m_NewItem = (ButtonItem)sender;
			UpdateTabsClick(m_NewItem);
		}

		private void PropTabs_Changed(object sender, ValueEventArgs e)
		{
			if(!isLoad || !listTabs.Enabled)	return;
			// Only sets the flag; UpdateActTabs reads the values when another tab is clicked.
			isOneTabChanged	= true;
		}
		// nSel: 0=Variabili non viste - 1=Variabili viste
		private void UpdateNodeOneVar(int nSel, int nId, int nDim, string stName)
		{
			// Builds a variable category label. Example: nSel 0, nId 2, nDim 1 and inch setting 0
			// give "CadVarNotView2 ", then message 53 and "] " if a message set exists, then the
			// name part and the mask "        # ##0.00". The label goes to listVars category 5.
			string stAppo	= "CadVar" + (nSel == 0 ? "NotView" : "View") + nId.ToString() + " ";	
			if(CommonSet.nIdMessCstaux > 0)
			{
				stAppo	= stAppo + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (nSel == 0 ? 51 : 911) + nId, string.Empty, true) + "] ";	
			}
			if(!string.IsNullOrEmpty(stName))
			{
				stAppo	= stAppo + " - " + (nSel == 0 ? "NotView" : "View") + " : \"" + stName + "\" ";	
			}
			// nDim 1 uses a space-grouped mask and nDim 2 a comma-grouped one; a locSettingInch
			// other than 0 gives four to five decimals instead of two.
			if(nDim == 1)
			{
				stAppo	+= (locSettingInch == 0 ?	"        # ##0.00" : "        # ##0.0000#");
			}
			else if(nDim == 2)
			{
				stAppo	+= (locSettingInch == 0 ?	"     #,##0.00" : 	"     #,##0.0000#");
			}
			if(nSel == 0)
			{
				listVars.Categories[3 + nId].Label = stAppo;
			}
			else
			{
				listVarsV.Categories[3 + nId].Label	= stAppo;
			}
		}

		void CntWcust_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!isLoad)	return;
			// An empty Tag on cntWcust leaves the crypto controls as they are.
			if(string.IsNullOrEmpty(CadType.CastStFromObj(cntWcust.Tag))) return;
			cntWcrypto.Enabled = cntWcust.Checked;
			lblWcrypto.Visible = cntWcust.Checked;
			cntWcrypto.Visible = cntWcust.Checked;
		}
	}
}
