#pragma warning disable CS1591

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
#if(C2013)
#endif

using DevComponents.DotNetBar;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo {
	public partial class frmSetCustom : Form {
		#region Events

		private void frmSetCustom_Load(object sender,EventArgs e)
		{
			CommonSet.ApplyMessagesToForm(this,true,false);
			CommonSet.ApplySuperTooltip(this,superTooltip1);

			Text += CommonSet.TextDemoBeta(true);
			nLivello= CommonSet.CurrentPasswordLevel;
			decSep= (CommonSet.mCharSep == '.' ? DecimalSeparator.Point : DecimalSeparator.Comma);

			msgUnit	= (CommonSet.mSettingInch == 0 ? CommonSet.LeggiMessaggio(5019,false)				:CommonSet.LeggiMessaggio(5020,false));
			convFatt= (CommonSet.mSettingInch == 0 ? 1												:0.03937007874015748);

			bCanEditTecno = (CommonSet.mCadPiece.IsPiece || CommonSet.bChangedIni || CommonSet.mWatcherCommand || !CommonSet.MasterInstanceCAD(true,false) ? false : true);
			if(bCanEditTecno && !CommonSet.LeggiChiave(this,false,true,false)) {bCanEditTecno=false;}

			if(!CommonSet.mCadPiece.IsPiece && CommonSet.mAuxPiece != null) {CommonSet.mAuxPiece.FileNew(string.Empty);}	//*HY 8.9s3 preventivo
			if(CommonSet.CanChangeConfig()) {sidePanEdit.Image = imgAdded.Images[CommonSet.bChangedIni ? CADConst.CADIMG_16_Requery1 : CADConst.CADIMG_16_Requery0];}

			ImpostaEditor();
			ImpostaColors();
			ImpostaViste();
			ImpostaTecnologia();

			picMaster.Visible=CommonSet.IsAccountPrinefen();	//*ACC
			groupAccount.Visible=false;		//*5.7a4
			btnNok.Visible=false;
			picAccount.Visible=false;
			if(CommonSet.IsAccountCustom()) {
				groupAccount.Visible=(!string.IsNullOrEmpty(CommonSet.mWorksPsw) && !CommonSet.mMemoPassword);
				picAccount.Visible=true;
			}

			lblVersion.Text=string.Empty;	//*2.3.8.g
			string	stSize=CommonSet.LeggiVersioneCustom();
			if(!string.IsNullOrEmpty(stSize)) {
				lblVersion.Text=CommonSet.LeggiMessaggio(256) + " " + stSize;
			}

			nRow=nCol=0;
			if(!string.IsNullOrEmpty(CommonSet.mSetCustomTab) && CommonSet.mSetCustomTab.StartsWith("tab")) {
				string stTmp=CommonSet.mSetCustomTab.Substring(3);
				if(stTmp.Length == 2) {
					nRow=CadType.CastToInt(stTmp[0].ToString());
					nCol=CadType.CastToInt(stTmp[1].ToString());
				}
			}
			isLoad=true;

			sidePages.ExpandedPanel = (SideBarPanelItem)sidePages.Panels[nRow];     //*HY 365a low
			sidePages.ExpandedPanel.SubItems[nCol].RaiseClick();
		}
		private void frmSetCustom_FormClosing(object sender,FormClosingEventArgs e)
		{
			listProps.Clear();
			listExport.Clear();
			listImport.Clear();
			listImpTools.Clear();
			lstColors1.Items.Clear();
			lstColors2.Items.Clear();
			lstColors3.Items.Clear();
			lstDefSetups.Items.Clear();
			superTooltip1.Dispose();
		}
		private void cmdOk_Click(object sender,EventArgs e)
		{
			UpdateEditor();
			UpdateColors();
			UpdateViste();
			UpdateTecnologia();
			CommonSet.mSetCustomTab=tabControl1.SelectedTab.Name;
			DialogResult = DialogResult.OK;
			Close();
		}
		private void cmdCancel_Click(object sender,EventArgs e)
		{
			Close();
		}
		private void frmSetCustom_HelpButtonClicked(object sender,CancelEventArgs e)
		{
			int	nHelp=((this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString())) ? CadType.CastToInt(this.Tag.ToString()) : 0);
			if(!string.IsNullOrEmpty(tabControl1.SelectedTab.Tooltip)) {nHelp=CadType.CastToInt(tabControl1.SelectedTab.Tooltip);}
			if(File.Exists(CommonSet.sz_LanleRioHelp) && nHelp > 0) {
				Trace.WriteLineIf(CommonSet.mDebugTrace,CommonSet.sz_LanleRioHelp + " - Help #=" + nHelp.ToString(),"LanleRio");
				try {
					Help.ShowHelp(this,CommonSet.sz_LanleRioHelp,HelpNavigator.TopicId,nHelp.ToString());
				} catch {
				}
			}
			e.Cancel=true;
		}
		private void sidePages_ItemClick(object sender,EventArgs e)
		{
			if(!isLoad) {return;}
			if(mIsTabDefParams && bCanEditTecno && ctrlDefaults.IsChangedWork) {
				if(CommonSet.MessageShow(this,tabCodes.SelectedTab.Text + " - " + CommonSet.LeggiMessaggio(119),CommonSet.mMsgCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes) {ctrlDefaults_EditConfirme(false,false);} else {ctrlDefaults_EditCancel();}
			}
			string	stTab=string.Empty;
			if(sender.GetType().Name == "SideBarPanelItem") {
				SideBarPanelItem	oSideBar=(SideBarPanelItem)sender;
				stTab=oSideBar.Tag.ToString();
				sidePages.Tag=oSideBar.SubItems[0].Name;
				oSideBar.SubItems[0].RaiseClick();
			} else if(sender.GetType().Name == "ButtonItem") {
				ButtonItem	oButton=(ButtonItem)sender;
				stTab=oButton.Tag.ToString();
				sidePages.Tag=oButton.Name;
			} else {
				return;
			}
			tabControl1.SelectedTab = tabControl1.Tabs[stTab];
		}
		private void tabControl1_SelectedTabChanged(object sender,TabStripTabChangedEventArgs e)
		{
			if(!isLoad) {return;}
			mIsTabDefParams= (tabControl1.SelectedTab.Name == mTabDefParams);
		}
		private void locMenuHelp_Opening(object sender,CancelEventArgs e)
		{
			e.Cancel=true;
		}
		private void locMenuHelp_ItemClicked(object sender,ToolStripItemClickedEventArgs e)
		{
		}

		#endregion Events

		#region Editor

		private void ImpostaEditor()
		{
			bool			bLock;

			bLock=false;
			opzMRU0.Checked	= (CommonSet.mLastMRU == 0);
			opzMRU1.Checked	= (CommonSet.mLastMRU == 1);
			opzMRU2.Checked	= (CommonSet.mLastMRU == 2);
			cntLastDIR.Checked			= CommonSet.mLastDir;
			cntLoadFilterL.Checked		= CommonSet.mLoadFilterL;
			cntLoadFilterL.Visible		= (CommonSet.mFieldL.nValMax > 0);
			cntLoadFilterSpec.Checked	= CommonSet.mLoadFilterSpec;
			cntLoadFilterSpec.Visible	= (CommonSet.mEnFilterSpec > 0);		//*Spec PROF!!
			cntLoadMarker.Checked		= CommonSet.mLoadMarker;
			cntLoadMarker.Visible		= (CommonSet.mEnMarker > 0);			//*Marker PROF!!
			bLock		=		CommonSet.CanChangeConfig();					//*2.3.8.h
			cntQueryForAmbient.Checked	= CommonSet.mQueryForAmbient;
			cntQueryForAmbient.Visible	= bLock;
			cntQueryForAmbient.Enabled= (bLock && !CommonSet.bChangedIni);	//*2.7.6.a
			cntQueryForWatcher.Checked	= CommonSet.mQueryForWatcher;			//*Query WATCHER # v 2.3.3
			cntQueryForWatcher.Visible	= (CommonSet.mWatcherCommand && CommonSet.mWatcher != null);	//*2.7.6.a

			opzEditPiece0.Checked	= (CommonSet.mInfoEntryModless == 2);
			opzEditPiece1.Checked	= (CommonSet.mInfoEntryModless == 1);
			opzEditPiece2.Checked	= (CommonSet.mInfoEntryModless == 0);
			opzEditWork0.Checked	= (CommonSet.mLavEntryModless == 2);
			opzEditWork1.Checked	= (CommonSet.mLavEntryModless == 1);
			opzEditWork2.Checked	= (CommonSet.mLavEntryModless == 0);
			opzEditRelease0.Checked	= (CommonSet.mOpenOldRelease == 2);
			opzEditRelease1.Checked	= (CommonSet.mOpenOldRelease == 1);
			opzEditRelease2.Checked	= (CommonSet.mOpenOldRelease == 0);
			//PROF:DATA
			cntQueryForModify.Checked	= CommonSet.mQueryForModify;
			cntEntryToNext.Checked		= CommonSet.mbLavEntryToNext;
			cntQueryForError.Checked	= CommonSet.mQueryForError;
			cntEntryAutoIns.Checked		= CommonSet.mbLavEntryAutoIns;
			if(!CommonSet.mIs_Wcust) {cntEntryAutoIns.Visible=false;}
			cntPaletteExpand.Checked	= CommonSet.mEnPaletteExpand;
			cntSelectAdd.Checked		= CommonSet.mEnSelectAdd;
			cntEntryMouse.Checked		= CommonSet.mbLavEntryMouse;
			cntEntryMouseAuto.Checked	= CommonSet.mbLavEntryMouseAUTO;
			if(CommonSet.IsLevelEssential(true)) {cntEntryMouse.Visible=cntEntryMouseAuto.Visible=false;}	//*2.8.6
			cntEntryPini.Checked		= CommonSet.mbLavEntryPINI;
			cntEntryDESCR.Checked		= CommonSet.mbLavEntryDESCR;
			cntEntrySintax.Checked		= CommonSet.mbLavEntrySintax;
			//PROF
			cntAscBlock.Checked		= CommonSet.mbAsciiBlock;
			cntAscView.Checked		= CommonSet.mbAsciiView;
			cntAscIF.Checked		= CommonSet.mbAsciiIf;
			cntAscRGB.Checked		= CommonSet.mbAsciiRGB;

			listProps.Clear();
			listProps.ShowToolBar = false;
			listProps.ShowHelp = false;

			listProps.BeginUpdate();
			if(CommonSet.mFieldL.nValMax > 0) {
				locCat= listProps.CreateCategory(CommonSet.LeggiMessaggioField('L'));
				locCat.NodeImage=new System.Drawing.Bitmap(imageList1.Images[CADConst.CADIMG_16_FIGURE]);
				if(CommonSet.mFieldL.nValMax <= CADConst.FIELD_DIM16) {
					listProps.CreateProperty(1,CommonSet.LeggiMessaggio(1179),Mask.String,MaskEditor.TextBox);	//*FREE1
				}
				listProps.CreateProperty(2,CommonSet.LeggiMessaggio(1185),Mask.String,MaskEditor.TextBox);		//*FREE2
			}

			if(CommonSet.mFieldB.nValMax > 0) {
				locCat= listProps.CreateCategory(CommonSet.LeggiMessaggioField('B'));
				locCat.NodeImage=new System.Drawing.Bitmap(imageList1.Images[CADConst.CADIMG_16_BLOCK]);
				if(CommonSet.mFieldB.nValMax <= CADConst.FIELD_DIM16) {
					listProps.CreateProperty(4,CommonSet.LeggiMessaggio(1179),Mask.String,MaskEditor.TextBox);
				}
				listProps.CreateProperty(5,CommonSet.LeggiMessaggio(1185),Mask.String,MaskEditor.TextBox);
			}

			if(CommonSet.mFieldO.nValMax > 0) {
				locCat= listProps.CreateCategory(CommonSet.LeggiMessaggioField('O'));
				locCat.NodeImage=new System.Drawing.Bitmap(imageList1.Images[CADConst.CADIMG_16_PANEL]);
				if(CommonSet.mFieldO.nValMax <= CADConst.FIELD_DIM16) {
					listProps.CreateProperty(7,CommonSet.LeggiMessaggio(1179),Mask.String,MaskEditor.TextBox);
				}
				listProps.CreateProperty(8,CommonSet.LeggiMessaggio(1185),Mask.String,MaskEditor.TextBox);
				if(CommonSet.mImageFieldO) {
					if(CommonSet.mFieldO.nValMax == 1 || CommonSet.mFieldO.nValMax == 2) {
						locProp=listProps.CreateProperty(9,CommonSet.LeggiMessaggio(1184),Mask.NonEdit,MaskEditor.ListSel);
						locProp.ReadOnly=true;	//*2#V659b
						locProp.ListItems=new string[] {CommonSet.LeggiMessaggio(1161),CommonSet.LeggiMessaggio(1162)};	//*1210606#2#
					}
				}
			}

			if(CommonSet.mFieldK.nValMax > 0 && CommonSet.mFieldK.nValMax <= CADConst.FIELD_DIM16) {
				locCat= listProps.CreateCategory(CommonSet.LeggiMessaggioField('K'));
				listProps.CreateProperty(10,CommonSet.LeggiMessaggio(1179),Mask.String,MaskEditor.TextBox);
			}

			if(CommonSet.mFieldK1.nValMax > 0 && CommonSet.mFieldK1.nValMax <= CADConst.FIELD_DIM16) {
				locCat= listProps.CreateCategory(CommonSet.LeggiMessaggioField('H'));
				listProps.CreateProperty(11,CommonSet.LeggiMessaggio(1179),Mask.String,MaskEditor.TextBox);
			}

			if(CommonSet.mFieldK2.nValMax > 0 && CommonSet.mFieldK2.nValMax <= CADConst.FIELD_DIM16) {
				locCat= listProps.CreateCategory(CommonSet.LeggiMessaggioField('J'));
				listProps.CreateProperty(12,CommonSet.LeggiMessaggio(1179),Mask.String,MaskEditor.TextBox);
			}
			listProps.EndUpdate();

			if(CommonSet.mFieldL.nValMax > 0) {
				if(CommonSet.mFieldL.nValMax <= CADConst.FIELD_DIM16) {listProps.Properties[1].Value=CommonSet.mSetFieldL.mEditList;}
				listProps.Properties[2].Value=CommonSet.mSetFieldL.mDrawColor;
			}
			if(CommonSet.mFieldB.nValMax > 0) {
				if(CommonSet.mFieldB.nValMax <= CADConst.FIELD_DIM16) {listProps.Properties[4].Value=CommonSet.mSetFieldB.mEditList;}
				listProps.Properties[5].Value=CommonSet.mSetFieldB.mDrawColor;
			}
			if(CommonSet.mFieldO.nValMax > 0) {
				if(CommonSet.mFieldO.nValMax <= CADConst.FIELD_DIM16) {listProps.Properties[7].Value=CommonSet.mSetFieldO.mEditList;}
				listProps.Properties[8].Value=CommonSet.mSetFieldO.mDrawColor;
				if(CommonSet.mImageFieldO) {
					if(CommonSet.mFieldO.nValMax == 1 || CommonSet.mFieldO.nValMax == 2) {listProps.Properties[9].Value=(CommonSet.mSetFieldO.mAuxField == 0 || CommonSet.mSetFieldO.mAuxField == 1 ? CommonSet.mSetFieldO.mAuxField : 0);}
				}
			}
			if(CommonSet.mFieldK.nValMax > 0 && CommonSet.mFieldK.nValMax <= CADConst.FIELD_DIM16) {listProps.Properties[10].Value=CommonSet.mSetFieldK.mEditList;}
			if(CommonSet.mFieldK1.nValMax > 0 && CommonSet.mFieldK1.nValMax <= CADConst.FIELD_DIM16) {listProps.Properties[11].Value=CommonSet.mSetFieldK1.mEditList;}
			if(CommonSet.mFieldK2.nValMax > 0 && CommonSet.mFieldK2.nValMax <= CADConst.FIELD_DIM16) {listProps.Properties[12].Value=CommonSet.mSetFieldK2.mEditList;}

			cntSaveAscii.Checked	= CommonSet.mSaveAsc;
			cntOptiSave.Checked		= CommonSet.mSaveOpti;
			cntWrMx.Visible			= CommonSet.mClsOptimize.bIsCommand;	//*Work23DF #2! + VISIBLE in OPTIMIZE (setCustom)
			cntWrMx.Checked			= CommonSet.mSaveMx;
			//AUTOSAVE
			cntSaveBig.Checked		= CommonSet.mQueryForBig;
			dimSaveBig.Value		= CommonSet.mDimForBig;
			superTooltip1.SetSuperTooltip(dimSaveBig,new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty,string.Empty,CommonSet.LeggiMessaggio(publicSet.MESSAGGIO_Al_di_sotto_di_bytes,-1),null,null,DevComponents.DotNetBar.eTooltipColor.System,false,false,new System.Drawing.Size(0,0)));	//*2.8.n
			cntSaveTimer.Checked	= CommonSet.mSaveOnTimer;	//*2.2
			dimSaveTimer.Value		= CommonSet.mTimerForSave;	//*2.2
			superTooltip1.SetSuperTooltip(dimSaveTimer,new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty,string.Empty,CommonSet.LeggiMessaggio(249),null,null,DevComponents.DotNetBar.eTooltipColor.System,false,false,new System.Drawing.Size(0,0)));	//*2.8.n	//*2.3.8.h

			ImpostaExport();	//*2.2.9 - xLevel
			ImpostaImport();	//*2.2.9 - xLevel
		}

		private void txtPsw_TextChanged(object sender,EventArgs e)
		{
			if(!isLoad || !groupAccount.Visible) {return;}
			btnNok.Visible=(string.IsNullOrEmpty(txtPsw.Text) || !CadDBModel.FileVerifyPass(CommonSet.ModelLicenseKey,txtPsw.Text,CommonSet.mWorksPsw));	//*ACC
		}

		private void UpdateEditor()
		{
			if(groupAccount.Visible && !string.IsNullOrEmpty(txtPsw.Text) && CadDBModel.FileVerifyPass(CommonSet.ModelLicenseKey,txtPsw.Text,CommonSet.mWorksPsw)) {CommonSet.mMemoPassword=true;}	//*ACC

			CommonSet.mLastMRU=0;	//*HY106#K
			if(opzMRU1.Checked) {CommonSet.mLastMRU=1;}
			if(opzMRU2.Checked) {CommonSet.mLastMRU=2;}
			CommonSet.mLastDir			= cntLastDIR.Checked;
			CommonSet.mLoadFilterL		= cntLoadFilterL.Checked;
			CommonSet.mLoadFilterSpec	= cntLoadFilterSpec.Checked;
			CommonSet.mLoadMarker		= cntLoadMarker.Checked;
			CommonSet.mQueryForAmbient	= cntQueryForAmbient.Checked;
			CommonSet.mInfoEntryModless=2;
			if(opzEditPiece1.Checked) {CommonSet.mInfoEntryModless=1;}	//*1306316#
			if(opzEditPiece2.Checked) {CommonSet.mInfoEntryModless=0;}	//*1306316#
			CommonSet.mLavEntryModless=2;
			if(opzEditWork1.Checked) {CommonSet.mLavEntryModless=1;}	//*HY64.2#
			if(opzEditWork2.Checked) {CommonSet.mLavEntryModless=0;}	//*HY64.2#
			CommonSet.mOpenOldRelease=2;
			if(opzEditRelease1.Checked) {CommonSet.mOpenOldRelease=1;}
			if(opzEditRelease2.Checked) {CommonSet.mOpenOldRelease=0;}
			CommonSet.mQueryForModify=cntQueryForModify.Checked;
			CommonSet.mbLavEntryToNext=cntEntryToNext.Checked;
			CommonSet.mQueryForError=cntQueryForError.Checked;
			CommonSet.mbLavEntryAutoIns=cntEntryAutoIns.Checked;
			CommonSet.mQueryForWatcher	= cntQueryForWatcher.Checked;
			CommonSet.mEnPaletteExpand	= cntPaletteExpand.Checked;
			CommonSet.mEnSelectAdd		= cntSelectAdd.Checked;	//*2.2.6
			CommonSet.mbLavEntryMouse	= cntEntryMouse.Checked;
			CommonSet.mbLavEntryMouseAUTO	= cntEntryMouseAuto.Checked;
			CommonSet.mbLavEntryPINI	= cntEntryPini.Checked;
			CommonSet.mbLavEntryDESCR	= cntEntryDESCR.Checked;
			CommonSet.mbLavEntrySintax	= cntEntrySintax.Checked;
			//PROF
			CommonSet.mbAsciiBlock	= cntAscBlock.Checked;
			CommonSet.mbAsciiView	= cntAscView.Checked;
			CommonSet.mbAsciiIf		= cntAscIF.Checked;
			CommonSet.mbAsciiRGB	= cntAscRGB.Checked;

			if(CommonSet.mFieldL.nValMax > 0) {
				if(CommonSet.mFieldL.nValMax <= CADConst.FIELD_DIM16) {CadType.ObjectTryParse(listProps.Properties[1].Value,ref CommonSet.mSetFieldL.mEditList);}	//*FREE1
				CadType.ObjectTryParse(listProps.Properties[2].Value,ref CommonSet.mSetFieldL.mDrawColor);	//*FREE2
			}
			if(CommonSet.mFieldB.nValMax > 0) {
				if(CommonSet.mFieldB.nValMax <= CADConst.FIELD_DIM16) {CadType.ObjectTryParse(listProps.Properties[4].Value,ref CommonSet.mSetFieldB.mEditList);}
				CadType.ObjectTryParse(listProps.Properties[5].Value,ref CommonSet.mSetFieldB.mDrawColor);
			}
			if(CommonSet.mFieldO.nValMax > 0) {
				if(CommonSet.mFieldO.nValMax <= CADConst.FIELD_DIM16) {CadType.ObjectTryParse(listProps.Properties[7].Value,ref CommonSet.mSetFieldO.mEditList);}
				CadType.ObjectTryParse(listProps.Properties[8].Value,ref CommonSet.mSetFieldO.mDrawColor);
				if(CommonSet.mImageFieldO) {
					if(CommonSet.mFieldO.nValMax == 1 || CommonSet.mFieldO.nValMax == 2) {CadType.ObjectTryParse(listProps.Properties[9].Value,ref CommonSet.mSetFieldO.mAuxField);}
				}
			}
			if(CommonSet.mFieldK.nValMax > 0 && CommonSet.mFieldK.nValMax <= CADConst.FIELD_DIM16) {CadType.ObjectTryParse(listProps.Properties[10].Value,ref CommonSet.mSetFieldK.mEditList);}
			if(CommonSet.mFieldK1.nValMax > 0 && CommonSet.mFieldK1.nValMax <= CADConst.FIELD_DIM16) {CadType.ObjectTryParse(listProps.Properties[11].Value,ref CommonSet.mSetFieldK1.mEditList);}
			if(CommonSet.mFieldK2.nValMax > 0 && CommonSet.mFieldK2.nValMax <= CADConst.FIELD_DIM16) {CadType.ObjectTryParse(listProps.Properties[12].Value,ref CommonSet.mSetFieldK2.mEditList);}

			CommonSet.mSaveAsc			= cntSaveAscii.Checked;
			CommonSet.mSaveOpti			= cntOptiSave.Checked;
			CommonSet.mSaveMx			= cntWrMx.Checked;

			CommonSet.mQueryForBig		= cntSaveBig.Checked;
			CommonSet.mDimForBig		= dimSaveBig.Value;
			CommonSet.mSaveOnTimer		= cntSaveTimer.Checked;	//*2.2
			CommonSet.mTimerForSave		= dimSaveTimer.Value;	//*2.2

			UpdateImport();	//*2.2.9 - xLevel
		}

		#endregion Editor

		#region ExportImport

		private void ImpostaExport()
		{
			int	nCount=0;

			listExport.Clear();
			listExport.ShowToolBar = false;
			listExport.ShowHelp = false;
			if(CommonSet.IsLevelProfessional() && !CommonSet.RunOffLine(null)) {		//*2.8.s xLevel + controllo offline
				for(nRow=0;nRow<=7;nRow++) {
					if(CommonSet.mArrExport[nRow].bEnable && !string.IsNullOrEmpty(CommonSet.mArrExport[nRow].stCommand)) {if(CommonSet.mArrExport[nRow].bSettings || nLivello >= 2) {nCount++;}}	//*strComplementare
				}
			}
			if(nCount == 0) {		//*2.4.16
				labelExport.Visible=false;
				listExport.Visible=false;
				listExport.Enabled=false;
				return;
			}
			listExport.BeginUpdate();
			for(nRow=0;nRow<=7;nRow++) {
				if(CommonSet.mArrExport[nRow].bEnable && !string.IsNullOrEmpty(CommonSet.mArrExport[nRow].stCommand)) {
					if(CommonSet.mArrExport[nRow].bSettings || nLivello >= 2) {
						string	stDesc=CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux,CommonSet.mArrExport[nRow].nIdMenu,CommonSet.mArrExport[nRow].stMenu,false);
						locProp=listExport.CreateProperty(1+nRow,stDesc,Mask.NonEdit,MaskEditor.OneClick);  //Description  Name
						locProp.ReadOnly=true;	//*2
					}
				}
			}
			listExport.EndUpdate();
		}
		#endregion  ExportImport
	}
}
