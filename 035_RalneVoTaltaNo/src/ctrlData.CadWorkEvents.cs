using System;
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDataWork.v2;
using DevComponents.DotNetBar2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlData : System.Windows.Forms.UserControl
	{
		#region " FUNZIONI DI SERVIZIO "
		// NOTA: questa chiamata evita di fare un pre-TEST di nTipo ed evita il "BestEffort" del doReadFormatAll
		// infatti il test di variabilità su parametro lo eseguo solo in doSenseKeyInParam
			// ATTIVA la lavorazione mCadWork per la modifica
		internal bool ActiveCurLav(short codOp,string szParams,string szProperties)
		{
			// This overload serves only the direct-edit mode; a positive mActualMode means the
			// piece assistant owns the panel, and the later overloads refuse the opposite case.
			if(mActualMode > 0)	return false;	// L'assistente pezzi è aperto
			isResetData	= false;
			stResetParams=string.Empty;
			stResetProperty=string.Empty;
			stResetDescr=string.Empty;
			mLocWork	= false;
			IsInEvent	= false;
			nTipo_Help	= enEdiVariable.RINone;
			mHelpParamSpec=false;
			// INFO: il RESET il RESET setta un Activework = mCadWork.Init();
			if(cadWork.CodOp > 0)
			{
				// ci assumiamo la responsabilità di salvare i dati di questo pezzo con la versione 1.7.2
				// in quanto il FRAMEWORK usa questo salvataggio
				mIsValid = CommonSet.IsValidWork((short)cadWork.CodOp,false);
				// The page state of the operation being left is saved in aux slot 3 before Codice
				// is replaced, and is read back from the same slot below for the new one.
				if (mIsValid) CommonSet.mCadWork.WriteAuxSWork(3, cadWork.PageState);
			}
			mKey		= -1;	// Nessun tasto è premuto su controllo dati
			mbInInsertLav	= mbInModifyLav	= false;	// reset di controllo
			bActLocked	= false;
			Codice		= codOp;
			mIsValid	= CommonSet.IsValidWork(Codice,false);
			if(!mIsValid){
				ClosePezzo();	// esci senza salvare
				return false;
			}
			mCodeASCII	= CommonSet.mCadWork.FormatoAscii;
			mTipoCode	= CommonSet.mCadWork.Tipo;
			mIsCustom	= (CommonSet.mCadWork.IsCustom > 0);
			mActModeR	= (CommonSet.mCadWork.Tipo == enTipoLav.RCM && CommonSet.mCadWork.ModoVarR!=0);
			stActPathSub	= string.Empty;
			stActVars		= string.Empty;
			stActDescrVars	= string.Empty;
			stActNameVars	= string.Empty;
			mIdMessages = CommonSet.nIdMessWorks;	// memorizza valore per replace..
			CommonSet.ReplaceMsgLav(Codice);		// sostituisce i messaggi di questa lavorazione con quelli impostati esternamente...
			cadWork.SetWork(CommonSet.mCadWork);
			// secondo il TIPO controlla se abilitare la KeyState (PEZZO a CAVO o PROFILATO)
			cadWork.EnabledKeyState = (CommonSet.mPrgTipo != CAD_PIECETYPE.PEZZO);
			cadWork.StopRqMessage	= (mIdMessages == 0);
			// Recupero ultimo stato di visualizzazione del CadWork
			cadWork.PageState = CommonSet.mCadWork.ReadAuxSWork(3);
			// CLASSE CADPIECE
			// reset nuovo livello 1.5.18
			string szIn = string.Empty, szOu = string.Empty;
			// szIn collects the parameter codes to reset; the codes appended below extend it
			// before ResettaAllPar.
			CommonSet.mCadPiece.GetModeInsCode(codOp,CommonSet.mPrgTipo,CommonSet.mActualFace,(short)(CommonSet.IsFaceSIDE0?1:0), ref szIn, ref szOu);
			// aggiunta della par 8919 = isSelLine
			int nVal=0;
			// Only on face SIDE0, and only when the one field read from the 8610/8600 list is 0,
			// the limit of 8610 picks 8604 (value above 1) or 8605 (value 1); any other value
			// appends nothing.
			if(CommonSet.IsFaceSIDE0 && CadStr.SbufToOneField(szIn,"8610;8600;",CommonSet.strSepVar,ref nVal) > 0 && nVal == 0){
				nVal	= CadType.CastToInt(CommonSet.mCadWork.FieldLimitaApplica("8610"),0,0);	// talloncino inclinato
				if(nVal > 1)		szIn += "8604;";	// seleziona
				else if(nVal ==1 )	szIn += "8605;";	// dalla distanza MIN al punto
			}
			// Same rule for the 8609/8606 pair, driven by limit 8615, with no face condition.
			if(CadStr.SbufToOneField(szIn,"8609;8606;",CommonSet.strSepVar,ref nVal) > 0 && nVal == 0)
			{
				nVal	= CadType.CastToInt(CommonSet.mCadWork.FieldLimitaApplica("8615"),0,0);	// talloncino inclinato
				if(nVal > 1)		szIn += "8607;";	// seleziona
				else if(nVal ==1 )	szIn += "8608;";	// dalla distanza MIN al punto
			}
			if(mTipoCode == enTipoLav.RCS)	szIn += "8619;";	// puntatore verticale
			cadWork.ResettaAllPar(szIn, string.Empty);
			//	INIZIALIZZA (SE VUOTO) LA STRINGA IN INPUT
			string szData = string.Empty;
			// With no incoming parameters the defaults are built in the CNC unit setting,
			// mPrgUnit, not mSettingInch as in the other overloads.
			if(string.IsNullOrEmpty(szParams)){
				// oggi x modificabili usiamo sempre il tipo aggiornato dello UNIT setting di cnc
				CommonSet.mCadWork.ClearParameters(0,CommonSet.mPrgUnit);
				szData = CommonSet.mCadWork.GetDataString();
			}else{
				szData = szParams;
			}
			// aggiunta 1.5.56...noTALLONCINO 
			// mostra il PINI tuttora anche se off
			mbHidePini	= false;
			if(!CommonSet.mbLavEntryPINI	||	// indica nascondi la PROPRIETA' PINI
				bViewToolbar)					// la chiamata è dalla ToolBar				
			{
				if(mTipoCode==enTipoLav.RCTopBot || mTipoCode==enTipoLav.RCLat)
				{
					string szValue	=string.Empty;
					// The three lookups are joined by && and then || bViewToolbar, so a toolbar
					// call always passes, and otherwise all of 8121, 8122 and 8123 must be missing
					// from szData.
					if(	CadStr.SbufToOneField(szData,CAD_KEYVAR_ASCII+8121.ToString()+CAD_STATUS_D1,CommonSet.strSepVar,ref szValue)<=0 &&
						CadStr.SbufToOneField(szData,CAD_KEYVAR_ASCII+8122.ToString()+CAD_STATUS_D1,CommonSet.strSepVar,ref szValue)<=0 &&
						CadStr.SbufToOneField(szData,CAD_KEYVAR_ASCII+8123.ToString()+CAD_STATUS_D1,CommonSet.strSepVar,ref szValue)<=0	||	// non è richiesta nemmeno pini3
						bViewToolbar	// la chiamata è dalla toolbar
						){
						if(CommonSet.nLavActFace_Free>0){
							// na ulteriore check, sennò nel primo inserimento arriva qua e vanifica il secondo!
							if(CommonSet.stcActualLine.numProg > 2 || CommonSet.mInsertMode==0)
							{
								// - oppure da StartLineCod ; ma devo testarlo!
								if((CommonSet.mInsertMode==0 && CommonSet.actLinkedList>0) || 
									(CommonSet.mInsertMode==1 && CommonSet.actLinkedList>0 && CommonSet.stcActualLine.numProg>CommonSet.prog_Setup)){
									// The PINI fields start hidden only after the first insert, on
									// a linked list, and past the setup line in insert mode 1;
									// CadWork_Keyfnz reads this flag for 8121-8123.
									mbHidePini	= true;	// dapprima lo nasconde e può essere mostrato dopo il control _Leave
								}
							}
						}
					}
				}
			}
			// INFO: l'impostazione di targa in pietra viene fatta nel controllo del framework
			// a questo livello ho già eseguito la funzione di applicazione avendo impostato i tipi di materiale...
			// nella chiamata changeKey compreso il reset..
			// è importante settarlo dopo aver eseguito il ResettALLPAR
			// in cui ci sono info sulle variabili utilizzari nel pannello aggiuntivo...
			cadWork.SetDataAll(szData, szProperties.Trim(), string.Empty);
			// memorizza in attesa di dover resettare per esci senza salvare
			stActParams		= szData;
			stActProperty	= szProperties;
			stActDescr		= string.Empty;
			// salva invariato (cmq già predefiniti nell'ininferface del pezzo)
			isResetData	= true;
			stResetParams	= stActParams;
			stResetProperty	= stActProperty;
			stResetDescr	= stActDescr;
			// A failing DBShow is swallowed so activation still returns true.
			try{
				cadWork.DBShow(true,false,true);
			}catch{
			}
			// Marked changed right away because this path inserts, whereas the edit overloads
			// clear Changed and disable the confirm button.
			cadWork.Changed				= true;
			mbInInsertLav=true;mbInModifyLav=false;	// In inserimento
			UpdateBarWork();	// aggiunto...
			// ATTENZIONE...qui sotto la gestione dell'interfaccia ha modificato
			// mKey 
			return true;
		}
		// attiva la lavorazione indicata
		internal bool ActiveCurLav(short codOp,string szParams,string szProperties, string szParState, string szPropsOff,bool bEdit)
		{
			if(mActualMode == 0)	return false;
			mLocWork	= false;
			IsInEvent	= false;
			nTipo_Help	= enEdiVariable.RINone;
			mHelpParamSpec=false;
			Codice		= codOp;
			mIsValid	= CommonSet.IsValidWork(Codice,false);
			if(!mIsValid){
				ClosePezzo();	// esci senza salvare
				return false;
			}
			mCodeASCII	= CommonSet.mCadWork.FormatoAscii;
			mTipoCode	= CommonSet.mCadWork.Tipo;
			mIsCustom	= (CommonSet.mCadWork.IsCustom > 0);
			mActModeR	= (CommonSet.mCadWork.Tipo == enTipoLav.RCM && CommonSet.mCadWork.ModoVarR!=0);
			stActPathSub	= string.Empty;
			stActVars		= string.Empty;
			stActDescrVars	= string.Empty;
			stActNameVars	= string.Empty;
			mIdMessages	= CommonSet.nIdMessWorks;	// memorizza valore per replace..

			CommonSet.ReplaceMsgLav(Codice);		// sostituisce i messaggi di questa lavorazione con quelli impostati esternamente...
			// traduci x LAV EDIT
			string	szParamsW	= string.Empty,
					szPropertiesW = string.Empty;
			// anch'essa importante x creare IPARM
			if(!string.IsNullOrEmpty(szParams)) {
				// spostamo il GETDATA per mostrare mm ro inch GLOBALE
				CommonSet.mCadWork.PutDataString(szParams,1,(short)CommonSet.mSettingInch, 0);
				szParamsW = CommonSet.mCadWork.GetDataString();
			} else {
				CommonSet.mCadWork.ClearParameters(0,(short)CommonSet.mSettingInch);
				szParamsW = CommonSet.mCadWork.GetDataString();
			}
			string strOff=string.Empty, strMove=string.Empty;
			// Same rule as in the third overload: a '*' in szPropsOff means no off list is looked
			// up.
			if(szPropsOff.IndexOf('*') < 0) {
				// PRIMA RECUPERIAMO la stringa con le variabili attive
				// reset nuovo livello 1.5.18
				CommonSet.mCadPiece.GetModeInsCode(Codice,CAD_PIECETYPE.UNKNOW,-1,-1, ref strOff, ref strMove);
				strOff += "*";
			}
			if(!string.IsNullOrEmpty(strOff)) {
				strMove	= "#!&";
				foreach(char cH in strMove) {
					if(szPropsOff.IndexOf(cH)	>= 0)	strOff = strOff.Replace(cH,'Z');
				}
			}
			// The ASCII key prefix is stripped from every property before loading.
			szPropertiesW	= (!string.IsNullOrEmpty(szProperties))?szProperties.Replace(CAD_KEYVAR_ASCII,string.Empty):string.Empty;
			stActParams		= szParamsW;
			stActProperty	= szPropertiesW;
			stActDescr		= string.Empty;	// sempre in inch
			cadWork.SetWork(CommonSet.mCadWork);
			cadWork.EnabledKeyState = true;
			cadWork.StopRqMessage	= (mIdMessages == 0);
			// FONDAMENTALE PRIMA DI SET DATA----SE NO IL RESET VANFIFICA
			cadWork.ResettaAllPar((!string.IsNullOrEmpty(strOff))?strOff:string.Empty,(!string.IsNullOrEmpty(szParState))?szParState:string.Empty);
			cadWork.SetDataAll(szParamsW,szPropertiesW,string.Empty);
			try{
				cadWork.DBShow(true,!bEdit,true);
			}catch{
			}
			cadWork.Changed				= false;
			cadWork.ConfirmButtonEnable	= false;
			return true;
		}
		// attiva la lavorazione indicata x la possente funzione di controllo sui parametri da terzi
		internal bool ActiveCurLav(RalneVo.CadModel.v2.CadWModel mOneWork,short codeRef,string szParams,string szProperties, string szParState, string szPropsOff,bool bEdit)
		{
			if(mActualMode == 0)	return false;
			mLocWork	= true;
			IsInEvent	= false;
			nTipo_Help	= enEdiVariable.RINone;
			mHelpParamSpec=false;
			// Codice falls back to 0 when mOneWork is null, then the null test below closes the
			// piece and returns false.
			Codice		= (short)(mOneWork?.Codice ?? 0);
			mIsValid	= (mOneWork!=null);
			if(!mIsValid){
				ClosePezzo();	// esci senza salvare
				return false;
			}
			mCodeASCII	= mOneWork.FormatoAscii;
			mTipoCode	= mOneWork.Tipo;
			// Any non-null model is treated as custom here, so image and help lookups go to the
			// custom config folder first.
			mIsCustom	= (mOneWork!=null);
			mActModeR	= (mOneWork.Tipo == enTipoLav.RCM && mOneWork.ModoVarR!=0);
			stActPathSub	= string.Empty;
			stActVars		= string.Empty;
			stActDescrVars	= string.Empty;
			stActNameVars	= string.Empty;
			mIdMessages		= CommonSet.nIdMessWorks;	// memorizza valore per replace..
			// traduci x LAV EDIT
			string	szParamsW	= string.Empty,
					szPropertiesW = string.Empty;
			// anch'essa importante x creare IPARM
			if(!string.IsNullOrEmpty(szParams)){
				// spostamo il GETDATA per mostrare mm ro inch GLOBALE
				mOneWork.PutDataString(szParams,1,(short)CommonSet.mSettingInch, 0);
				szParamsW = mOneWork.GetDataString();
			}else{
				mOneWork.ClearParameters(0,(short)CommonSet.mSettingInch);
				szParamsW = mOneWork.GetDataString();
			}
			string strOff=string.Empty, strMove=string.Empty;
			// A '*' in szPropsOff skips the lookup, leaving strOff empty, so ResettaAllPar below
			// gets no off list at all.
			if(szPropsOff.IndexOf('*') < 0){
				// PRIMA RECUPERIAMO la stringa con le variabili attive
				// reset nuovo livello 1.5.18
				CommonSet.mCadPiece.GetModeInsCode(codeRef>0?codeRef:Codice,CAD_PIECETYPE.UNKNOW,-1,-1, ref strOff, ref strMove);
				strOff += "*";
			}
			// Each of '#', '!' and '&' present in szPropsOff is replaced by 'Z' throughout strOff;
			// the '*' appended above is never touched.
			if(!string.IsNullOrEmpty(strOff)){
				strMove	= "#!&";
				foreach(char cH in strMove){
					if(szPropsOff.IndexOf(cH)	>= 0)	strOff = strOff.Replace(cH,'Z');
				}
			}
			szPropertiesW =!string.IsNullOrEmpty(szProperties)?szProperties.Replace(CAD_KEYVAR_ASCII,string.Empty):string.Empty;
			stActParams		= szParamsW;
			stActProperty	= szPropertiesW;
			stActDescr		= string.Empty;	// sempre in inch
			cadWork.SetWork(mOneWork);
			cadWork.EnabledKeyState = true;
			cadWork.StopRqMessage	= (mIdMessages == 0);
			// FONDAMENTALE PRIMA DI SET DATA----SE NO IL RESET VANFIFICA
			cadWork.ResettaAllPar((!string.IsNullOrEmpty(strOff))?strOff:string.Empty,(!string.IsNullOrEmpty(szParState))?szParState:string.Empty);
			cadWork.SetDataAll(szParamsW,szPropertiesW,string.Empty);
			try{
				cadWork.DBShow	(true,!bEdit,true);
			}catch{
			}
			cadWork.Changed				= false;			
			cadWork.ConfirmButtonEnable	= false;
			return true;
		}
		#endregion
		#region " PROC. EVENTI IMPOSTATE IN MODO CLASSICO "
		///<summary>
		/// carica il messaggio mancante
		/// CHIAMATA DA doSetData....
		///</summary>
		void CadWork_LoadMsgDB(int idMessaggio,ref string stMessaggio)
		{
			// Negative ids are served with the same message as their absolute value.
			int nID = Math.Abs(idMessaggio);	// gestito simmetrico (id ')' )
			stMessaggio = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess("",nID),nID,string.Empty,false);
		}
		///<summary>
		/// Restituisce il LIVELLO di PASSWORD attivo attualmente
		/// CHIAMATA DA doValidOneField.... doFillValue...
		///</summary>
		void CadWork_Pass(ref int NLivelloPass)
		{
			// The password level counts only while a piece is loaded; otherwise level 0 is
			// reported.
			NLivelloPass = (CommonSet.mCadPiece!=null && CommonSet.mCadPiece.IsPiece) ? CommonSet.CurrentPasswordLevel : 0;
		}
		///<summary>
		/// Notifica il click della funzione con il tasto indicato e consente di attribuire BLOCCO/VISIBILE...
		/// CHIAMATA DA doSenseKeyFnz...doRefreshAllPar....doValidOneField
		///</summary>
		void CadWork_Keyfnz(string strKey,int IdPar,ref int nKey,ref int nMode)
		{
			// default libero e invisibile
			nKey=(mActualMode==0)?(int)CAD_CTEDIT.SeBloccoNonVisibileInEditing:(int)CAD_CTEDIT.SeBloccoNonVisibile;
			// nMode	-1 : utilizzato (riferimento a stessa origine)
			//			 0 : disabilitato o comunque non utilizzabile
			//			>0 : utilizzabile
			nMode=-1;	// default libero
			if(string.IsNullOrEmpty(strKey))	return;	// nessuna variazione
			// controllo se l'evento non fa parte di questa richiesta esci
			string tmpView = CAD_STATUS_D1 + strKey + CAD_STATUS_D1;
			// The filter compares against nKey, which was just set to the default state code, not
			// against IdPar; a key list without "*" that lacks that code leaves both defaults in
			// place.
			if(tmpView.IndexOf("*") < 0  && tmpView.IndexOf(CAD_STATUS_D1 + nKey.ToString() + CAD_STATUS_D1)<0)	return;
			int nID = IdPar;
			IsInEvent=true;
			// Test VARIABILE Reale; non si applica per DMFT-assistente
			string szParams="";
			CommonSet.IsValidWork(Codice,false);
			// costruisco la stringa altrimenti ad ogni istanza esce dalla funzione e devo fare tutti IF / &&
			if((CommonSet.mCadWork != null && CommonSet.mCadWork.Codice == Codice)	&& CommonSet.mCadWork.Tipo==enTipoLav.RCM){
				// prima memorizzo ultimo id incriminato
				// AGGIUNTO TEST sull'input
				// Migliorata la LEZIONE 19 x modificabilità parametri
				// esprimenti dati identici ma ritornanti valori diversi
				if(CommonSet.IsInRange(nID,8500,8799,true,true) &&
					CommonSet.mCadWork.SetParameter(enEdiPosition.None,nID)){
					szParams= CommonSet.mCadWork.FieldAuxParameter("8045");
					if(!string.IsNullOrEmpty(szParams))
						nID = CadType.CastToInt(szParams,0,0);
					if(nID<=0)	nID=IdPar;
				}
			}
			switch(nID){
			case 52:
			case 54:
			case 8128:	// Asola
			case 8129:	// Asola
				// mInter5x 0 hides all four; above 1 it hides only 54; otherwise they need an RCF
				// operation, and for subtype 0 on a piece a curve or surface geometry on a
				// non-real face.
				if(CommonSet.mInter5x==0){
						nMode=0;
				}else if(CommonSet.mInter5x>1 && nID==54){
						nMode=0;
				}else{
					CommonSet.IsValidWork(Codice,false);
					if(CommonSet.mCadWork==null || mTipoCode!=enTipoLav.RCF)
						nMode=0;
					else if(CommonSet.mCadWork.SottoTipo==0 && CommonSet.mCadPiece.IsPiece &&
						((!CommonSet.IsActiveGeoCurve(false) && !CommonSet.IsActiveGeoSurf(false)) || CommonSet.IsFaceREAL)){
						nMode=0;
					}
				}
				break;
			case 8130:	// Asola
			case 8131:	// Asola
				CommonSet.IsValidWork(Codice,false);
				if(CommonSet.mCadWork != null && CommonSet.mCadWork.Codice==Codice &&
					CommonSet.mCadWork.SetParameter(enEdiPosition.None,nID)){
						if(CommonSet.mCadWork.FormatParameter != enEdiVariable.RINum){
							szParams= (nID==8131?CommonSet.mSetupWorks:CommonSet.mPointWorks);
							if(string.IsNullOrEmpty(szParams))	nMode=0;
						}else{
							// A numeric 8130/8131 stays usable when a maximum is set or setup is
							// global; a non-numeric one needs the setup or point list to be
							// non-empty.
							if(CommonSet.mFieldN.nValMax>0 || CommonSet.mIsSetupGlobal)	break;
							nMode=0;
						}
				}
				break;
			// 8121 / 22 / 23 x questi di delimitazione inserimento versione 1.5.56
			case 8121:
			case 8122:
			case 8123:
				// From the toolbar the PINI fields stay shown while any of 8121-8123 holds a
				// value; elsewhere they are switched off.
				if(!CommonSet.mbLavEntryPINI && (mTipoCode==enTipoLav.RCTopBot || mTipoCode==enTipoLav.RCLat) && mbHidePini){
					if(!bViewToolbar){
						nMode=0;	// spegni
					}else{
						if(string.IsNullOrEmpty(cadWork.GetDataParameter(8121)) &&
							string.IsNullOrEmpty(cadWork.GetDataParameter(8122)) &&
							string.IsNullOrEmpty(cadWork.GetDataParameter(8123))
							)	nMode=0;
					}
				}
				break;
			case 42:	// NO L'EURO se CTEcno		v 58
				if(CommonSet.mEnRfVar==0)	nMode=0;
				else
				{
					// mEnRfVar 1 gives mode 2 and 2 gives mode 3; without the professional level
					// mode 3 drops to 2.
					nMode = 1 + CommonSet.mEnRfVar;
					if(!CommonSet.IsLevelProfessional(true) && nMode==3)
						nMode=2;
				}
				break;
			case 45:	// NO PIETRA RETRO
			case 46:	// NO QUOTA RETRO
				if(CommonSet.mEnRfRed == 0)	nMode=0;
				break;
			case 49:	// NO INVERTI
				if(!CommonSet.IsLevelProfessional(true) || CommonSet.mEnRfInverte == 0)	nMode=0;
				break;
			case 38:	// NO SOTTOSQUADRO
				if(CommonSet.mEnRfZp == 0)	nMode=0;break;
			case 56:	// SPALLETTA CUSTOM v 1.5.3
				if(!CommonSet.IsLevelProfessional(true) || !CommonSet.mClsTecno.bCustomC)	nMode=0;break;
			case 37:	// RAGGIO x quota ALTO SX
				// ATTENZIONE impostazione mEnCorner conterrà sia ANGOLO(2048) che RAGGIO(1024)
				// il test credo vada fatto ad hoc, con mLavId 
				if(!CommonSet.IsLevelProfessional(true) || CommonSet.mEnCorner == 0)	nMode=0;break;
			case 47:
			case 53:
				break;
			default:
			{
				if(Codice==2020){
					if ((nID == 31 || nID == 32 || nID == 33) && !CommonSet.IsActiveGeoCurve(false)) nMode = 0;
					if ((nID == 8109 || nID == 8097) && !CommonSet.mGeoSideR) nMode = 0;
					if ((nID == 8113 || nID == 8114) && CommonSet.mGeoVirt == 0) nMode = 0;
					// Side parameters start at 8041; with mGeoParam 3, ids 8041-8043 stay usable
					// and 8044 upward is disabled.
					if (CommonSet.IsInRange(nID,8041,8041 + CadPezzo.MaxSideParam, true, false))
					{
						if(CommonSet.mGeoParam == 0) nMode = 0;
						else if((nID - 8041 + 1) > CommonSet.mGeoParam) nMode = 0;
					}
				}else{
					// staffetta profilatura v 56
					CommonSet.IsValidWork(Codice,false);	// imposta area di lavoro mCadWork
					// The check reads mCadWork.Codice with no null test, unlike the branches
					// above.
					if(CommonSet.mCadWork.Codice==Codice && mTipoCode==enTipoLav.RCS){		// v1.5.62 allarg->STAFF...
						if((CommonSet.IsInRange(nID,8850,8899,true,true) || CommonSet.IsInRange(nID,8960,8979,true,true)) &&	// aggiunto 8960/79 x STAFFETTA
							CommonSet.mCadWork.SetParameter(enEdiPosition.None,nID) &&
							CommonSet.mCadWork.FormatParameter==enEdiVariable.RINum){
							// su staffetta/allarg. la descrizione eeè sempre nascosta - aggiunto 8960/79 x STAFFETTA
							if(Codice!=2022 && !CommonSet.mbLavEntryDESCR){
								nMode=0; break;	// allarg non mostra la descr fisicamente
							}else if(Codice==2022 && nID!=8850){
								nMode=0; break; // staffetta x testo unico mostra solo la prima								
							}else break;	// qui finisce rimane MODE=-1
						}
					}
					// Any id not kept by an explicit break ends disabled; only the RCS numeric
					// cases above break out with mode -1.
					nMode=0;
				}
				break;
			}
			}
			// FINE
			IsInEvent=false;
		}	//	CadWork_Keyfnz;
		///<summary>
		/// CAMBIO TESTA/FIANCO dall'interno dei parametri...
		/// il valore di ritorno indica come intercettare il cambio...
		///</summary>
		void CadWork_Keychg(string strKey,int IdParametro,ref int nKey)
		{
			// BOOL di impostazione lavFace su singolo parametro 
			nKey=0;
			if(string.IsNullOrEmpty(strKey))	return;	// valore dullo != SIDE0 SIDE90 SIDE180
			if(CommonSet.mCadPiece==null || CommonSet.mEnKeyChg==0	||	// se la lavorazione ha il flag no Keychanging attivo
				(mActualPiece==0 && !CommonSet.mCadPiece.IsPiece) || 
				(mActualPiece>0  && (CommonSet.mAuxPiece==null || !CommonSet.mAuxPiece.IsPiece))
				)	return;		// esci in assenza di un pezzo o di un pezzo aggiuntivo
			int nVal=CadType.CastToInt(strKey,0);
			if(nVal==1 || nVal==2 || nVal==3)
			{
				// Keys 1 to 3 index mActFaceType from zero, so key 2 reads mActFaceType[1]; key 5
				// depends on the vertical face instead.
				if(CommonSet.mActFaceType[nVal-1]>0)	nKey = nVal;
			}
			if(nVal == 5 && CommonSet.mActFaceVertX>0)	nKey = nVal;
		}	// END CadWork_Keychg;
		///<summary>
		/// Impostazione di valori con #ST
		/// CHIAMATA: doSetDataSender_Change
		///</summary>
		void CadWork_ValueKeyState(string StrEdit,ref double value,ref bool bCancel)
		{
			// questa funzione intercetta i codici in #ST
			value	= 0;bCancel=false;
			// Numeric text is a plain value, not a #ST code, and is left to the caller with value
			// 0.
			if(string.IsNullOrEmpty(StrEdit) || CadType.IsNumeric(StrEdit,true))	return;
			// Variables are read only from the main piece; any auxiliary piece cancels the edit.
			if((CommonSet.mCadPiece==null) || (mActualPiece==0 && !CommonSet.mCadPiece.IsPiece) || (mActualPiece>0))
			{
				bCancel=true;
				return;
			}
			short nID				= 0;
			CAD_PIECESECT nSezione	= CAD_PIECESECT.RESULT;
			PieceOneVar stcLettura	= new PieceOneVar();
			stcLettura.Initialize();
			if(StrEdit.StartsWith("#STg") && StrEdit.Length>2 && StrEdit.Length<=2 + CadPezzo.MaxFieldN)
			{
				stcLettura.nID		= -1;
				stcLettura.stName	= StrEdit;
				if(CommonSet.mCadPiece.GetVars(nSezione,ref stcLettura)!=0)
					return;
				value				= stcLettura.numValue;
				return;
			}
			else if(StrEdit.StartsWith("#STp") && StrEdit.Length>4 && StrEdit.Length<=4 + CadPezzo.MaxFieldN){
				CommonSet.mCadPiece.GetGlobal(StrEdit.Substring(4),ref value);
				return;
			}
			if(StrEdit.Length>1)
			{
				if(StrEdit.StartsWith("#STvr") || StrEdit.StartsWith("#STvo") || StrEdit.StartsWith("#STvv") || StrEdit.StartsWith("#STvj"))
				{
					// The number is parsed from the text after the five-character prefix;
					// an id outside the section limits returns with value 0.
					nID = (short)CadType.CastToInt(StrEdit.Substring(5),-1);
					if(nID<0 || 
						(StrEdit.StartsWith("#STvr") && nID>=CadPezzo.MaxVarsR) ||
						(StrEdit.StartsWith("#STvo") && nID>=CommonSet.mVarO) ||
						(StrEdit.StartsWith("#STvv") && nID>=CommonSet.mVarV) ||
						(StrEdit.StartsWith("#STvj") && nID>=CadPezzo.MaxVarsJ)
						 )	return;
					if(StrEdit.StartsWith("#STvr"))		nSezione = CAD_PIECESECT.RESULT;
					else if(StrEdit.StartsWith("#STvo"))	nSezione = CAD_PIECESECT.CONTORNO;
					else if(StrEdit.StartsWith("#STvv"))	nSezione = CAD_PIECESECT.VARIABILI;
					else				nSezione = CAD_PIECESECT.UNKNOWN;
					if(nSezione!=CAD_PIECESECT.UNKNOWN){
						stcLettura.Initialize(nID);
						if(CommonSet.mCadPiece.GetVars(nSezione,ref stcLettura)==0)
							value = stcLettura.numValue;
					}else
					{
						// FASE 6 : Apprendimento con utilizzo del GetSide + Locale
						CommonSet.mCadPiece.GetVarsJ(mbInInsertLav ? CommonSet.mInsertMode : (short)1, nID, ref value, 0, 0);
					}
				}
			}
		}	// END CadWork_ValueKeyState
		#endregion
		#region " PROC. EVENTI IMPOSTATE IN MODO TOTALE "
		///<summary>
		/// carica la picture della lavorazione
		///</summary>
		void CadWork_LoadBmpWork(ref string filename)
		{
			filename=string.Empty;
			if(CommonSet.mCadSystem==null || !mIsValid)	return;
			IsInEvent=true;
			// ATTIVO
			string szPath="", szPath2="";
			if(mIsCustom){
				szPath = CommonSet.mCadSystem.GetDirCadCstConfig() + CAD_THUMB_DIR;
				// Test ID singolo della lav in png png png
				szPath2= CadUtily.FindImageFile(szPath,CAD_KEYVAR_ASCII + Codice.ToString());
				// Custom images are searched by code id, then by ASCII code, before falling back
				// to the standard config folder.
				if(string.IsNullOrEmpty(szPath2)){
					// se non s'italia...prova CODOP x avere la stessa cartella dei custom
					szPath2 = CadUtily.FindImageFile(szPath,mCodeASCII);
				}
			}
			// Se settings è diverso da CST di default in config...
			if(string.IsNullOrEmpty(szPath2)){
				szPath = CommonSet.mCadSystem.GetDirCadConfig() + CAD_THUMB_DIR;
				// Test ID singolo della lav in png png png
				szPath2= CadUtily.FindImageFile(szPath,CAD_KEYVAR_ASCII + Codice.ToString());
			}
			filename = szPath2;
			IsInEvent=false;
		}
		///<summary>
		/// notifica l'azione sul punto di aiuto...
		///</summary>
		void CadWork_OnHelp(int CodOp)
		{
			// IsInEvent guards against re-entry while the help file is being resolved.
			if(CodOp != Codice || !mIsValid || IsInEvent)	return;
			IsInEvent=true;
			string stHelp = CommonSet.FindWorkHelpFile(Codice,mCodeASCII,mIsCustom);
			IsInEvent=false;
			try{
				if(!string.IsNullOrEmpty(stHelp))
				{
					Help.ShowHelp(this,stHelp);
				}
				else if(!mIsCustom)
					CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(269,false),mCodeASCII,"",
						MessageBoxButtons.OK,eSysIcons.Information,false,string.Empty,string.Empty);	// all'assenza dell'help
			}catch{
				// errore fungo...non fa vedere dati
			}
		}
		#region " FUTUREEEEEEEEE "
		void CadWork_OnModify(){return;}
		#endregion
		#endregion
	}
}
