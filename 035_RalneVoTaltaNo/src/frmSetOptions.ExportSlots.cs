/*
 * Edits up to eight export slots held in locArrExport, one slot at a time, through the
 * listOneExport property grid. UpdateOneExport copies the selected slot into the grid and stores
 * its one-based slot number in the Tag of property 1. The grid and button handlers read that Tag
 * back to find the array entry to edit. Grid edits are written straight into that entry and set
 * isExportChanged. isLoad guards against reentry: handlers return at once while it is false, and
 * code that fills the grid clears it first so its own writes are not taken as user edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Descrizione di riepilogo per frmSetOptions.
	/// </summary>
	public partial class frmSetOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills the grid from the slot whose number is parsed from the button's Name, then enables
		/// or disables properties to match. The caller's isLoad value is saved and restored so the
		/// many Value writes do not reach ListOneExport_Changed.
		/// </summary>
		private void UpdateOneExport(DevComponents.DotNetBar.ButtonItem buttonItem){
			bool loadx;
			loadx=isLoad;
			isLoad=false;
			// nRow is a class field, so the row set here stays visible to the handlers that run
			// afterwards.
			nRow=(short)CadType.CastToInt(buttonItem.Name ,1);
			if(nRow<1||nRow>8)return;
			bool isenabled=locArrExport[nRow-1].bEnable ;
			listOneExport.BegingRefresh();
			listOneExport.Properties[1].Value=isenabled;
			// The slot number is kept in this Tag; every handler below reads the current slot from
			// it.
			listOneExport.Properties[1].Tag =nRow;
			// The sector icon reflects bEnable, so it is refreshed each time the slot is shown,
			// not only when bEnable is toggled.
			buttonItem.ImageIndex=imgSector.Images.IndexOfKey(isenabled ?"Sector_On.png":"Sector_Off.png");
			listOneExport.Properties[3].Value=locArrExport[nRow-1].stMenu;
			listOneExport.Properties[2].Value=locArrExport[nRow-1].stCommand;
			listOneExport.Properties[4].Value=locArrExport[nRow-1].stArgs;
			listOneExport.Properties[13].Value=locArrExport[nRow-1].bSettings;
			listOneExport.Properties[5].Value=locArrExport[nRow-1].stFileDescr;
			listOneExport.Properties[9].Value=locArrExport[nRow-1].stFileType;

			listOneExport.Properties[18].Value=locArrExport[nRow-1].mOnExport;
			listOneExport.Properties[16].Value=locArrExport[nRow-1].mEnSaveTo;
			listOneExport.Properties[19].Value=locArrExport[nRow-1].mOnNesting;
			listOneExport.Properties[15].Value=locArrExport[nRow-1].stOutPath;
			listOneExport.Properties[17].Value=locArrExport[nRow-1].mOnSave;
			listOneExport.Properties[20].Value=locArrExport[nRow-1].mOnExpTCN;

			// The optimisation flags are stored as bytes; any non-zero byte is shown as a checked
			// box, so 0 becomes false and 2 becomes true.
			listOneExport.Properties[30].Value=(locArrExport[nRow-1].mOptiRf==0 ? false:true);
			listOneExport.Properties[31].Value=(locArrExport[nRow-1].mOptiUnit==0 ? false:true);
			listOneExport.Properties[32].Value=(locArrExport[nRow-1].mOptiUnFeed==0 ? false:true);
			listOneExport.Properties[33].Value=(locArrExport[nRow-1].mOptiZeta==0 ? false:true);
			listOneExport.Properties[34].Value=(locArrExport[nRow-1].mOptiTecno==0 ? false:true);
			listOneExport.Properties[41].Value=(locArrExport[nRow-1].mOptiBuild==0 ? false:true);
			listOneExport.Properties[42].Value=(locArrExport[nRow-1].mOptiPrun==0 ? false:true);
			listOneExport.Properties[35].Value=locArrExport[nRow-1].mOptiArcs.ArcsAll;
			listOneExport.Properties[36].Value=true;//Velocità ciclo di lavorazione sempre attivo (ora solo lettura)
			listOneExport.Properties[37].Value=locArrExport[nRow-1].mOptiArcs.ArcsZ;
			listOneExport.Properties[38].Value=locArrExport[nRow-1].mOptiArcs.ArcsElic;
			listOneExport.Properties[39].Value=locArrExport[nRow-1].mOptiArcs.ArcsBeta;
			listOneExport.Properties[40].Value=locArrExport[nRow-1].mOptiArcs.ArcsRad;

			// From here on isenabled means "a command file is set". A slot without a command has
			// its editable properties disabled, leaving only the browse on property 2 to choose
			// one.
			isenabled=string.IsNullOrEmpty(locArrExport[nRow-1].stCommand)==false;
			listOneExport.Properties[1].Enabled=isenabled;
			listOneExport.Properties[3].Enabled=isenabled;
			listOneExport.Properties[13].Enabled=isenabled;
			listOneExport.Properties[14].Enabled=isenabled;
			listOneExport.Properties[4].Enabled=isenabled;
			listOneExport.Properties[15].Enabled=isenabled;
			listOneExport.Properties[5].Enabled=isenabled;
			listOneExport.Properties[9].Enabled=isenabled;

			listOneExport.Properties[17].Enabled=isenabled;//To
			listOneExport.Properties[18].Enabled=isenabled;//Eo
			listOneExport.Properties[16].Enabled=isenabled;//Sd
			listOneExport.Properties[19].Enabled=isenabled;//Opt
			listOneExport.Properties[20].Enabled=isenabled;//Btcs

			// The optimisation category needs both a command and mOnExpTCN off. For example, a
			// command set with mOnExpTCN true collapses and disables the whole category.
			if(isenabled)isenabled=locArrExport[nRow-1].mOnExpTCN==false;//Opt

			listOneExport.Properties[30].Category.Expanded=isenabled;//Turbo Nesting cat
			listOneExport.Properties[30].Category.Enabled=isenabled;//Turbo Nesting cat
			listOneExport.Properties[30].Enabled=isenabled;//Rifilo
			listOneExport.Properties[31].Enabled=isenabled;//Unit
			listOneExport.Properties[32].Enabled=isenabled;//Feed
			listOneExport.Properties[33].Enabled=isenabled;//Zeta
			listOneExport.Properties[34].Enabled=isenabled;//Tessitura
			listOneExport.Properties[41].Enabled=isenabled;//Build
			listOneExport.Properties[42].Enabled=isenabled;//Prun
			listOneExport.Properties[35].Enabled=isenabled;//Subs Arcs
			listOneExport.Properties[36].Enabled=false;//Velocità ciclo di lavorazione sempre attivo (ora solo lettura)
			listOneExport.Properties[37].Enabled=isenabled;//Z
			listOneExport.Properties[38].Enabled=isenabled;//Elic
			listOneExport.Properties[39].Enabled=isenabled;//Beta
			listOneExport.Properties[40].Enabled=isenabled;//Rad
			listOneExport.EndRefresh();
			// Up is offered only from slot 2 on and Down only up to slot 7, matching the bounds
			// that BtnExportUp_Click and BtnExportDown_Click check.
			btnExportUp.Enabled =nRow>1;
			btnExportDown.Enabled =nRow<8;
			isLoad=loadx;
		}

		/// <summary>
		/// Handles the browse button of a grid property. A value accepted in a dialog goes to the
		/// array entry and to e.FillWidth, which starts as the current text so a cancelled dialog
		/// leaves the value unchanged.
		/// </summary>
		private void ListOneExport_Browse(object sender, BrowserEventArg e){
			if(isLoad==false)return;
			locProp=sender as Property;
			if(locProp==null)return;
			nRow=CadType.CastToInt(listOneExport.Properties[1].Tag.ToString() ,0);
			if(nRow<1||nRow>8)return;
			CommonSet.SET_EXPORT setOptions= locArrExport[nRow-1];
			ButtonItem buttonItem=lstExport.Items[nRow-1] as ButtonItem;
			string strval=CadType.CastStFromObj(locProp.Value);
			e.FillWidth=strval;
			// isLoad stays false while dialogs run and the grid is rewritten, and is set back to
			// true at the end of the method.
			isLoad=false;
			if(locProp.Id==2)//File command
			{
				OpenFileDialog dlg=new OpenFileDialog();
				dlg.Reset();
				dlg.Title =locProp.Label;
				dlg.ShowHelp=false;
				dlg.ShowReadOnly=false;
				dlg.Multiselect=false;
				dlg.CheckFileExists=true;
				dlg.CheckPathExists=true;
				dlg.Filter=CommonSet.LeggiMessaggio(1628,false) + "(*.dll)|*.dll|(*.exe)|*.exe";
				// With an empty current value the dialog opens without a folder or file name
				// preset, because GetDirectoryName would have nothing to parse.
				dlg.InitialDirectory=string.IsNullOrEmpty(strval) ? string.Empty : System.IO.Path.GetDirectoryName(strval);
				dlg.FileName=string.IsNullOrEmpty(strval)? string.Empty : System.IO.Path.GetFileName(strval);
				if(dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK){
					e.FillWidth=dlg.FileName ;
					locArrExport[nRow-1].stCommand=dlg.FileName;
					locArrExport[nRow-1].bEnable=true;
					isExportChanged=true;
					// UpdateOneExport restores isLoad to the false value set above, so the
					// settings call below still runs with the guard down.
					UpdateOneExport(buttonItem);
					//Pannello settings su default
					if(CommonSet.ExportSettings(locArrExport[nRow-1],true,ref strval) && string.IsNullOrEmpty(strval)==false){
						strval=CommonSet.TestStringArgs(strval);
						locArrExport[nRow-1].stArgs=strval;
						listOneExport.Properties[4].Value=strval;
					}
				}
				dlg.Dispose();dlg=null;
		   }else if(locProp.Id==4){ //Arguments
				//Chiede gli argomenti con maschera
				if(CommonSet.ExportSettings(locArrExport[nRow-1],true,ref strval) && string.IsNullOrEmpty(strval)==false){
					strval=CommonSet.TestStringArgs(strval);
				}else strval=string.Empty;
				if(string.IsNullOrEmpty(strval)==false){
					e.FillWidth=strval;
					locArrExport[nRow-1].stArgs=strval;
					isExportChanged=true;
				}else CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1241,false),TAPCAD ,MessageBoxButtons.OK,MessageBoxIcon.Warning,false);
			}else if(locProp.Id==3){//Label menu
				frmSetList frm=new frmSetList();
				frm.Text =locProp.Label ;
				frm.StartPosition=FormStartPosition.CenterScreen ;
				// Menu labels come from the message range 950 to 999. nIdMenu holds 950 plus the
				// list index, and 0 means free text. For example, nIdMenu 953 preselects index 3,
				// while nIdMenu 0 passes the current text in for editing.
				frm.SistemaLista(CommonSet.nIdMessCstaux,950,999,"",false,true,false,locArrExport[nRow-1].nIdMenu>0 ? locArrExport[nRow-1].nIdMenu-950:-1,locArrExport[nRow-1].nIdMenu==0 ? strval : string.Empty);
				if(frm.ShowDialog(this)==DialogResult.OK){
					// A negative IdSel means free text. An empty entry is shown as "(...)" so the
					// button never gets a blank caption.
					if(frm.IdSel <0){
						locArrExport[nRow-1].nIdMenu=0;
						strval=string.IsNullOrEmpty(frm.StringSel) ? "(...)" : frm.StringSel;
					}
					else{
						// Picking index 5 stores 955, and the label is read back from message 955,
						// with "(...)" as the fallback.
						locArrExport[nRow-1].nIdMenu=frm.IdSel+950;
						strval=CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,locArrExport[nRow-1].nIdMenu,"(...)",false);
					}
					e.FillWidth=strval;
					// The menu label is also the caption of the slot's button in lstExport.
					buttonItem.Text=strval;
					locArrExport[nRow-1].stMenu=strval;
					isExportChanged=true;
				}
				try{
					frm.Dispose();frm=null;
				}catch {
				}
			}else if(locProp.Id==5){//File description
				isLoad=false;
				frmSetList frm=new frmSetList();
				frm.Text =locProp.Label ;
				frm.StartPosition=FormStartPosition.CenterScreen ;
				// Uses the same 950-based numbering as the menu label. Here an empty free text or
				// a missing message stays empty, and the button caption is not touched.
				frm.SistemaLista(CommonSet.nIdMessCstaux,950,999,"",false,true,false,locArrExport[nRow-1].nIdFileDescr>0 ? locArrExport[nRow-1].nIdFileDescr-950:-1,locArrExport[nRow-1].nIdFileDescr==0 ? strval : string.Empty);
				if(frm.ShowDialog(this)==DialogResult.OK){
					if(frm.IdSel <0){
						locArrExport[nRow-1].nIdFileDescr=0;
						strval=frm.StringSel;
					}else{
						locArrExport[nRow-1].nIdFileDescr=frm.IdSel +950;
						strval=CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,locArrExport[nRow-1].nIdFileDescr,string.Empty ,false);
					}
					e.FillWidth=strval;
					locArrExport[nRow-1].stFileDescr =strval;
					isExportChanged=true;
				}
				try{
					frm.Dispose();frm=null;
				}catch {
				}
		   }else if(locProp.Id==15){//Path di output
				if(CommonSet.FolderDialog(this,locProp.Label ,true,strval, ref strval)==DialogResult.OK){
					e.FillWidth=strval;
					locArrExport[nRow-1].stOutPath =strval;
					isExportChanged=true;
				}
			}else if(locProp.Id==14){
				// Property 14 only opens the settings panel for the slot; nothing in the array is
				// changed here, and a false result shows a warning.
				if (CommonSet.ExportSettings(CommonSet.mCadSystem.GetDirCadCstConfig(), locArrExport[nRow - 1], true, string.Empty) == false)
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111, false), TAPCAD, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
			}
			isLoad=true;
		}

		/// <summary>
		/// Writes one edited grid value into the current slot. The new value is read as a string
		/// and then as an integer, so a checkbox becomes nVal 0 or 1 and every flag is set by
		/// testing for non-zero.
		/// </summary>
		private void ListOneExport_Changed(object sender, ValueEventArgs e)
		{
			if(isLoad==false)return;
			locProp=sender as Property;
			if(locProp==null)return;
			nRow=CadType.CastToInt(listOneExport.Properties[1].Tag.ToString() ,0);
			if(nRow<1||nRow>8)return;
			CommonSet.SET_EXPORT setOptions=locArrExport[nRow-1];
			ButtonItem buttonItem=lstExport.Items[nRow-1] as ButtonItem;
			string strval=CadType.CastStFromObj(e.NewValue);
			int nVal=CadType.CastToInt(strval,0);
			if(locProp.Id ==1){//Enable export
				locArrExport[nRow-1].bEnable=nVal!=0;
				buttonItem.ImageIndex=imgSector.Images.IndexOfKey(locArrExport[nRow-1].bEnable ?"Sector_On.png":"Sector_Off.png");
			}else if(locProp.Id ==13){//Enable pannel per opzioni
				locArrExport[nRow-1].bSettings=nVal!=0;
			}else if(locProp.Id ==4){//Settings
				//Maschera argomenti
				if(string.IsNullOrEmpty(strval)==false){
					strval=CommonSet.TestStringArgs(strval);
					// The normalised text is written back into e.NewValue so the grid shows what
					// was actually stored.
					e.NewValue =strval;
				}
				locArrExport[nRow-1].stArgs=strval;
			}else if(locProp.Id ==17){//To
				locArrExport[nRow-1].mOnSave=nVal!=0;
			}else if(locProp.Id ==18){//Eo
				locArrExport[nRow-1].mOnExport=nVal!=0;
			}else if(locProp.Id ==19){//Opt
				locArrExport[nRow-1].mOnNesting=nVal!=0;
			}else if(locProp.Id ==9){//extensions
				//Maschera il tipo
				if(string.IsNullOrEmpty(strval)==false){
					// File types are normalised the same way and echoed back to the grid, while an
					// empty value is stored as it is.
					strval=CadUtily.TestFileTypes(strval,true,string.Empty);
					e.NewValue =strval;
				}
				locArrExport[nRow-1].stFileType=strval;
			}else if(locProp.Id ==16){//Sd
				locArrExport[nRow-1].mEnSaveTo=nVal!=0;
			}else if(locProp.Id ==20){//Btcs
				locArrExport[nRow-1].mOnExpTCN=nVal!=0;
			}else if(locProp.Id ==30){//Rifilo
				locArrExport[nRow-1].mOptiRf=byte.Parse(nVal == 0?"0":"1");
			}else if(locProp.Id ==31){//Unit
				locArrExport[nRow-1].mOptiUnit =byte.Parse(nVal == 0?"0":"1");
			}else if(locProp.Id ==32){//Feed
				locArrExport[nRow-1].mOptiUnFeed =byte.Parse(nVal == 0?"0":"1");
			}else if(locProp.Id ==33){//Zeta
				locArrExport[nRow-1].mOptiZeta =byte.Parse(nVal == 0?"0":"1");
			}else if(locProp.Id ==34){//Tessitura
				locArrExport[nRow-1].mOptiTecno =byte.Parse(nVal == 0?"0":"1");
			}else if(locProp.Id ==41){//Building
				locArrExport[nRow-1].mOptiBuild =byte.Parse(nVal == 0?"0":"1");
			}else if(locProp.Id ==42){//Prun
				locArrExport[nRow-1].mOptiPrun =byte.Parse(nVal == 0?"0":"1");
			}else if(locProp.Id ==35){//Subs
				locArrExport[nRow-1].mOptiArcs.ArcsAll =nVal>0;
			}else if(locProp.Id ==37){//Z
				locArrExport[nRow-1].mOptiArcs.ArcsZ =nVal>0;
			}else if(locProp.Id ==38){//Elic
				locArrExport[nRow-1].mOptiArcs.ArcsElic =nVal>0;
			}else if(locProp.Id ==39){//Beta
				locArrExport[nRow-1].mOptiArcs.ArcsBeta =nVal>0;
			}else if(locProp.Id ==40){//Rad
				locArrExport[nRow-1].mOptiArcs.ArcsRad =nVal>0;
			}
			// These three properties affect the icon or which properties are enabled, so the grid
			// is rebuilt after them; the other edits need no refresh.
			if(locProp.Id ==1 || locProp.Id ==17 || locProp.Id ==20) UpdateOneExport(buttonItem);
			// This is set for any property that gets past the guards, including ids that no branch
			// handles.
			isExportChanged=true;
		  }

		/// <summary>
		/// Clears a property after the user confirms. Answering No sets e.Cancel so the grid keeps
		/// its value, and an already empty value returns before any prompt.
		/// </summary>
		private void ListOneExport_ButtonClearClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(isLoad==false)return;
			locProp=sender as Property;
			if(locProp==null)return;
			string strval=CadType.CastStFromObj(locProp.Value);
			if(string.IsNullOrEmpty(strval))return;
			nRow=CadType.CastToInt(listOneExport.Properties[1].Tag.ToString() ,0);
			if(nRow<1||nRow>8)return;
			if(CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(169,false),locProp.Label,MessageBoxButtons.YesNo,MessageBoxIcon.Question,false)==DialogResult.No){
				e.Cancel=true;
				return;
			}
			CommonSet.SET_EXPORT setOptions=locArrExport[nRow-1];
			ButtonItem buttonItem=lstExport.Items[nRow-1] as ButtonItem;
			if(locProp.Id ==2){//Command file
				locArrExport[nRow-1].stCommand=string.Empty;
				locArrExport[nRow-1].bEnable=false;
				buttonItem.ImageIndex=imgSector.Images.IndexOfKey("Sector_Off.png");
				// With stCommand now empty, UpdateOneExport disables the dependent properties and
				// the optimisation category.
				UpdateOneExport(buttonItem);
			}else if(locProp.Id ==4){//Arguments
				locArrExport[nRow-1].stArgs=string.Empty;
			}else if(locProp.Id ==15){//Path di output
				locArrExport[nRow-1].stOutPath =string.Empty;
			}else if(locProp.Id ==9){//extensions
				locArrExport[nRow-1].stFileType =string.Empty;
			}
			isExportChanged=true;
		}

		private void BtnExportDel_Click(object sender, System.EventArgs e)
		{
			if(isLoad==false)return;
			nRow=CadType.CastToInt(listOneExport.Properties[1].Tag.ToString() ,0);
			if(nRow<1||nRow>8)return;
			if(string.IsNullOrEmpty(locArrExport[nRow-1].stCommand))return;
			if(CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(169 ,false),locArrExport[nRow-1].stCommand ,MessageBoxButtons.YesNo,MessageBoxIcon.Question,false)==DialogResult.No) return;
			// Initialize resets the whole slot, so the button caption and icon are reset by hand
			// to match.
			locArrExport[nRow-1].Initialize();
			ButtonItem buttonItem=lstExport.Items[nRow-1] as ButtonItem;
			buttonItem.ImageIndex=imgSector.Images.IndexOfKey("Sector_Off.png");
			buttonItem.Text="(...)";
			UpdateOneExport(buttonItem);
			isExportChanged=true;
		}

		private void BtnExportUp_Click(object sender, System.EventArgs e)
		{
			if(isLoad==false)return;
			// nr is one-based. Slot 1 cannot move up, so the accepted range is 2 to 8.
			int nr=CadType.CastToInt(listOneExport.Properties[1].Tag.ToString() ,0);
			if(nr<=1 || nr>8) return;
			CommonSet.SET_EXPORT locusrex;
			// After the decrement nr is the zero-based index, and the entry is swapped with the
			// one before it. For example, slot 3 swaps indices 2 and 1.
			nr--;
			locusrex=locArrExport[nr-1];
			locArrExport[nr-1]=locArrExport[nr];
			locArrExport[nr]=locusrex;
			isLoad=false;
			UpdateListExport();
			// The selection follows the moved entry: for slot 3 the button at index 1, which is
			// slot 2, is checked and shown.
			nr--;
			ButtonItem buttonItem=lstExport.Items[nr] as ButtonItem;
			buttonItem.Checked =true;
			UpdateOneExport(buttonItem);
			isExportChanged=true;
			// UpdateOneExport put back the false value set above, so the guard is only lifted
			// here, after the list and grid are rebuilt.
			isLoad=true;
		}

		private void BtnExportDown_Click(object sender, System.EventArgs e)
		{
			if(isLoad==false)return;
			int nr=CadType.CastToInt(listOneExport.Properties[1].Tag.ToString() ,0);
			if(CommonSet.IsInRange(nr,1,8,true,false)==false)return;
			// Swaps the zero-based entry with the next one. Slot 3 swaps indices 2 and 3, and the
			// selection then moves to index 3, which is slot 4.
			nr--;
			CommonSet.SET_EXPORT locusrex;
			locusrex=locArrExport[nr+1];
			locArrExport[nr+1]=locArrExport[nr];
			locArrExport[nr]=locusrex;
			isLoad=false;
			UpdateListExport();
			nr++;
			ButtonItem buttonItem=lstExport.Items[nr] as ButtonItem;
			buttonItem.Checked =true;
			UpdateOneExport(buttonItem);
			isExportChanged=true;
			isLoad=true;
		}

		/// <summary>
		/// Creates the command object for the slot only to check that it loads, shows one of three
		/// messages (not created, created with an error text, or success), and always destroys it
		/// again.
		/// </summary>
		private void BtnExportTest_Click(object sender, System.EventArgs e)
		{
			if(isLoad==false)return;
			nRow=CadType.CastToInt(listOneExport.Properties[1].Tag.ToString() ,0);
			if(nRow<1||nRow>8)return;
			if(string.IsNullOrEmpty(locArrExport[nRow-1].stCommand))return;
			locArrExport[nRow-1].CreateCom("NG02",false);//Chiama cosi in verifica
			if(locArrExport[nRow-1]._comObject==null) CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(111,false),TAPCAD,MessageBoxButtons.OK,MessageBoxIcon.Warning,false);
			else if(string.IsNullOrEmpty(locArrExport[nRow-1]._comObject.ErrorMessage)==false) CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(111,false) + "\r\n" + locArrExport[nRow-1]._comObject.ErrorMessage+ "\r\n"+ locArrExport[nRow-1]._comObject.SourceMessage+ "'." , TAPCAD ,MessageBoxButtons.OK,MessageBoxIcon.Warning,false);
			else CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(241,false),TAPCAD,MessageBoxButtons.OK,MessageBoxIcon.Warning,false);
			locArrExport[nRow-1].DestroyCom(false);
		}

		/// <summary>
		/// The two balloon tips close each other, so only one is shown at a time.
		/// </summary>
		private void BalloonTipHover_BalloonDisplaying(object sender, System.EventArgs e)
		{
			balloonTipFocus.CloseBalloon();
		}

		private void BalloonTipFocus_BalloonDisplaying(object sender, System.EventArgs e)
		{
			balloonTipHover.CloseBalloon();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from a finalizer call.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
