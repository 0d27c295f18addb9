using System;
using System.Runtime.InteropServices;
using System.IO;
using ALBPIECEOPLib;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;

namespace RalneVo.CadPiece.v2
{
    /// <summary>
    /// Classe per istanze oggetto @Piece
    /// </summary>
    public partial class CadPezzo : IDisposable
    {
		#region GetPieceExecute
        /// <summary>
        /// Carica tutte le strutture
        /// </summary>
        /// <param name="structExe"></param>
        /// <returns></returns>
        public short GetPieceExecute(ref PieceExe structExe)
        {
            // The structure is cleared before the guard, so on -1 the caller gets an empty
            // structure and never stale data.
            structExe.Initialize();
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            string stPieceExecute;
            short nRet = GetPieceExecute(out stPieceExecute);
            // The flat setting string from the engine is parsed into the structure using the VAR_O
            // separator.
            structExe.Initialize(stPieceExecute, ModuleCommon.VAR_O);
            return nRet;
        }
		#endregion

		#region PieceWrap
        /// <summary>
        /// Esegue il Wrap del  pezzo
        /// </summary>
        /// <param name="stSetting">Setting di lavoro</param>
        /// <param name="bValidate">se 1 convalida tutti i lati senza eseguire le lavs</param>             
        /// <returns></returns>
        public short PieceWrap(string stSetting, short bValidate)
        {
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            return initPezzo.PieceWrap(stSetting, bValidate);
        }
		/// <summary>
        /// Esegue il Wrap del  pezzo
        /// </summary>
        /// <param name="structWrap">Setting di lavoro</param>
        /// <param name="bValidate">se 1 convalida tutti i lati senza eseguire le lavs</param>             
        /// <returns></returns>
        public short PieceWrap(PieceWrap structWrap, short bValidate)
        {
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            string stSetting = structWrap.GetString(CadPiece.v2.ModuleCommon.VAR_O);
            return initPezzo.PieceWrap(stSetting, bValidate);
        }
		#endregion
        
		#region GetPieceWrap
        /// <summary>
        /// Demanda al Wrap di azzeerare, chiudere lati aperti, etc 
        /// </summary>
        /// <param name="stSettingOut">Setting standard di Save</param>             
        /// <returns></returns>
        public short GetPieceWrap(out string stSettingOut)
        {
            stSettingOut = "";
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            // The engine may return a null string, and it is normalised to "" so that callers can
            // parse it without a null check.
            short nRet = initPezzo.GetPieceWrap(out stSettingOut);
            if (stSettingOut == null)
                stSettingOut = "";

            return nRet;
        }

		/// <summary>
        /// Demanda al Wrap di azzeerare, chiudere lati aperti, etc 
        /// </summary>
        /// <param name="structWrap">Setting standard di Save</param>             
        /// <returns></returns>
        public short GetPieceWrap(ref PieceWrap structWrap)
        {
            // The structure is cleared first, so a failed guard still leaves a valid, empty
            // structure.
            structWrap.Initialize();

            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            string stSetting;
            short nRet = GetPieceWrap(out stSetting);
            structWrap.Initialize(stSetting, ModuleCommon.VAR_O);
            return nRet;
        }  
		#endregion
        
		#region PieceEsclude

        /// <summary>
        /// Escludi lati dal Compute
        /// </summary>
        /// <param name="bMode">1 escludi, 0 ripristina</param>
        /// <param name="stEsclude">stringa di lati separati da virgola</param>
        /// <returns></returns>
        public short PieceEsclude(short bMode, string stEsclude)
        {
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

           return initPezzo.PieceEsclude(bMode, stEsclude);
        }

        /// <summary>
        /// Leggi lati esclusi dal Compute
        /// </summary>
        /// <param name="stEsclude">stringa di lati separati da virgola</param>
        /// <returns></returns>
        public short GetPieceEsclude(out string stEsclude)
        {
            stEsclude = "";
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            short nRet = initPezzo.GetPieceEsclude(out stEsclude);
            if (stEsclude == null)
                stEsclude = "";

            return nRet;
        }
        #endregion

        #region SetGlobal
        public short SetGlobal(string stSetting)
        {
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            return initPezzo.SetGlobal(stSetting); 
        }
        #endregion
        
		#region GetGlobal
        public short GetGlobal(string stName,
                               ref double dValue)
        {
            // dValue is zeroed first, so when the guard returns -1 the caller never reads an
            // uninitialised value.
            dValue = 0.0;
            if (pezzo == null ||
               initPezzo == null ||
               !m_isInit ||
               initPezzo.IsPiece == 0)
                return -1;

            return initPezzo.GetGlobal(stName, out dValue);
        } 
		#endregion
        
		#region PieceRunVars

        /// <summary>
        /// esegue i settings delle variabili 
        /// per PieceValidate
        /// </summary>
        /// <param name="nMode">primo sector
        /// - 0 forza tutto da database
        /// - 1 solo spec
        /// - 2 anche opti
        /// - 3 anche link
        /// - 4 info
        /// </param>
        /// <param name="bsVars">seconda da: tutte/stringa</param>
        /// <param name="bReset">3 azzerare altri</param>
        /// <param name="bValidate">4 convalidare</param>
        /// <param name="bOnlyNum">5 solo numeriche</param>
        /// <returns></returns>
        public short PieceRunVars(CAD_PIECESECT nMode, 
                                  string bsVars, 
                                  short bReset, 
                                  short bValidate, 
                                  short bOnlyNum)
        {
            if (pezzo == null ||
               initPezzo == null ||
               !m_isInit ||
               initPezzo.IsPiece == 0)
                return -1;

            string BSVARS = bsVars;
            // The section enum is narrowed to short for the COM signature, so its values must fit
            // in the 0–4 range documented above.
            return initPezzo.PieceRunVars((short) nMode, BSVARS, 
                                          bReset, bValidate, bOnlyNum);
        }
		#endregion

		#region PieceFunction

        /// <summary>
        /// esegue le operazioni tecnologiche
        /// </summary>
        /// <param name="nFnzTool">funzione
        /// 1 Load
        /// 2 Model
        /// 3 VarO
        /// 4 VarV
        /// 5 VarR
        /// 6 Geo
        /// 7 Side
        /// 8 If
        /// 9 Rf
        /// 10 StpMlt
        /// 11 Fresa            
        /// 12 ArcXyz
        /// 13 In/Out
        /// 14 CstSpec
        /// 15 CstOpti 
        /// 16 CstLink
        /// 17 CstInfo       
        /// </param>
        /// <param name="stSetting">setting variabili</param>
        /// <param name="bValidate">allarga i limiti tipo rf ed if</param>
        /// <param name="bModeUndo">memorizza per UNDO  gli aggiornamenti</param>
        /// <param name="stCommandUndo">RUVAR:VARA=VARB</param>
        /// <param name="bsUpdate">RUVAR:VARA=VARB
        /// anche le variabili modificate/inserite</param>
        public short PieceFunction(CAD_FNZTOOL  nFnzTool,
                                   string       stSetting,
                                   short        bValidate,
                                   short        bModeUndo,
                                   string       stCommandUndo,
                                   ref string   bsUpdate)
        {
            //inizializza se UNDO
            string bsUndo = stCommandUndo;
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            short nRet = initPezzo.PieceFunction(
                                    (short)nFnzTool,
                                    stSetting,
                                    bValidate,
                                    bModeUndo,
                                    ref bsUndo);

            // A null or empty undo string from the engine always comes back as "" in bsUpdate,
            // never null.
            bsUpdate = string.IsNullOrEmpty(bsUndo) ? "" : bsUndo;
            return nRet;
        } 
		#endregion
        
		#region PieceSides
        /// <summary>
        /// esegue la lista lati oppure la ristabilisce
        /// </summary>
        /// <param name="stSetting">setting variabili</param>
        /// <param name="pszPathName">memorizza per riferimento in SIDE/FNz</param>
        /// <param name="bValidate">alloca tutti i lati</param>
        /// <param name="bModeUndo">memorizza per UNDO  gli aggiornamenti</param>
        /// <param name="stCommandUndo">RUVAR:VARA=VARB</param>
        /// <param name="bsUpdate">RUVAR:VARA=VARB
        /// anche le variabili modificate/inserite</param>
        public short PieceSides(string      stSetting,
                                string      pszPathName,
                                short       bValidate,
                                short       bModeUndo,
                                string      stCommandUndo,
                                ref string  bsUpdate)
        {
            // IsPiece is used here in place of the expanded four-part guard that the other methods
            // repeat.
            if (!IsPiece)
                return -1;

            //inizializza se UNDO
            string bsUndo = stCommandUndo;
            short nRet = initPezzo.PieceSides(stSetting, pszPathName, bValidate, bModeUndo, ref bsUndo);
            bsUpdate = string.IsNullOrEmpty(bsUndo) ? "" : bsUndo;
            return nRet;
        }
		#endregion

        #region SetPieceFromModel

        /// <summary>
        /// Assegna i dati dal modello
        /// </summary>
        /// <param name="nTipo">Tipo di modello</param>
        /// <param name="isImported">
        /// False = Importa solo se non interpretato o con dati modificati da fuori
        /// True = "forza" sempre anche se interpretato con dati modificati da fuori
        /// </param>
        /// <param name="setLockedSection">se vero fa la copia anche delle sezioni di sola lettura o locked da fuori</param>
        /// <param name="mSetSections">Sezioni da Modificare se non Imported</param>
        /// <param name="setSide0">Imposta Side0</param>
        /// <param name="bTest">solo verifica esistenza</param>
        /// <returns>eseguita l'eventuale operazione</returns>
        public bool SetPieceFromModel(CAD_PIECETYPE nTipo, bool isImported, bool setLockedSection, string mSetSections, bool setSide0, bool bTest)
        {
            if (!IsPiece)
                return false;

            string sPathMod = GetModelFile(nTipo, true);
            if (!File.Exists(sPathMod))
                return false;

            // A forced import treats the piece as release 200 with progressive 1, so the release
            // and database state of the current piece are ignored.
            short nRel = isImported ? (short)200 : initPezzo.PieceRelease;
            long nProg = isImported ? 1 : (long)initPezzo.PieceProgDB;
            // Geometry and constant sections are only re-applied when the import is forced, the
            // release is not 200, or the piece has no database progressive (nProg == 0). With
            // isImported true this is always the case, because nRel becomes 200 and nProg becomes
            // 1.
            bool isSetGeoCst = isImported || nRel != 200 || nProg == 0;
            // If the geometry sections are not to be re-applied and Side0 is not requested, there
            // is nothing to do, so the method returns false before any work is done.
            if (!isSetGeoCst && !setSide0)
                return false;

            // mType collects one letter per section locked from outside. "$" is a non-empty start,
            // so IndexOf checks never match against an empty string. When setLockedSection is true
            // no letters are added and every section can be copied.
            string mType = "$";
            if (!setLockedSection)
            {
                if (GetPieceAttribute(PiAttrStandard.ATTR_LOCVAROPIECE))
                    mType += "O";
                if (GetPieceAttribute(PiAttrStandard.ATTR_LOCVARVPIECE))
                    mType += "V";
                if (GetPieceAttribute(PiAttrStandard.ATTR_LOCGEOPIECE))
                    mType += "C";
                if (GetPieceAttribute(PiAttrStandard.ATTR_LOCSIDEPIECE))
                    mType += "S";
                if (GetPieceAttribute(PiAttrStandard.ATTR_LOCMACHPIECE))
                    mType += "P";
                if (GetPieceAttribute(PiAttrStandard.ATTR_LOCLINKPIECE))
                    mType += "L";
                if (GetPieceAttribute(PiAttrStandard.ATTR_LOCINFOPIECE))
                    mType += "I";
            }

            // The sector string of the piece is read once, and every following block measures one
            // field of it through nLen.
            string sSector = stInitSector.Replace(CadPiece.v2.ModuleCommon.VAR_O, ModuleCommon.VAR_O);
            int nLen = 0;
            bool bRetVal = false;
            if (isSetGeoCst)
            {
                CadStr.SbufToOneField(sSector, ModuleCommon.SECT_COMMON_VAR_SPEC, ModuleCommon.VAR_O, ref nLen);
                // Sides (the "S" lock) are executed from the model only when the field has
                // content. When the piece is not forced and nProg is 0, the caller must also ask
                // for them with 'e' in mSetSections. mSetSections is read here, so it must not be
                // null whenever this condition reaches IndexOf.
                if (mType.IndexOf("S") < 0 && nLen > 0 && (isImported || nProg != 0 || mSetSections.IndexOf('e') >= 0))
                {
                    // In test mode the first import that would run ends the method with true, so
                    // later sections are neither checked nor applied.
                    if (bTest)
                        return true;

                    bRetVal = true;
                    PieceExecute(string.Empty, sPathMod, 0);
                }
                // VAR_O is imported from the model only for a piece without a database progressive
                // that asked for 'o', unless the import is forced. Unlike the sections below, an
                // existing nProg blocks it.
                if (mType.IndexOf("O") < 0 && NumVars(CAD_PIECESECT.enSectVarO) > 0 && (isImported || (nProg == 0 && mSetSections.IndexOf('o') >= 0)))
                {
                    if (bTest)
                        return true;

                    bRetVal = true;
                    ImportVars(CAD_PIECESECT.enSectVarO, sPathMod);
                }
                if (mType.IndexOf("V") < 0 && NumVars(CAD_PIECESECT.enSectVarV) > 0 && (isImported || (nProg == 0 && mSetSections.IndexOf('v') >= 0)))
                {
                    if (bTest)
                        return true;

                    bRetVal = true;
                    ImportVars(CAD_PIECESECT.enSectVarV, sPathMod);
                }
            }
            // The constant sections (spec, opti, link, info) are re-imported when forced, on
            // release 0, or on a piece with no database progressive.
            if (isImported || nRel == 0 || nProg == 0)
            {
                CadStr.SbufToOneField(sSector, ModuleCommon.SECT_COMMON_VAR_SPEC, ModuleCommon.VAR_O, ref nLen);
                // The spec section is guarded by the "S" lock letter, the same letter as the
                // sides, and not by a letter of its own.
                if (mType.IndexOf("S") < 0 && nLen > 0 && (isImported || (nProg != 0 || mSetSections.IndexOf('s') >= 0)))
                {
                    if (bTest)
                        return true;

                    bRetVal = true;
                    ImportCstSector(CAD_PIECESECT.enSectSpec, sPathMod);
                }

                CadStr.SbufToOneField(sSector, ModuleCommon.SECT_COMMON_VAR_OPTI, ModuleCommon.VAR_O, ref nLen);
                if (mType.IndexOf("P") < 0 && nLen > 0 && (isImported || (nProg != 0 || mSetSections.IndexOf('p') >= 0)))
                {
                    if (bTest)
                        return true;

                    bRetVal = true;
                    ImportCstSector(CAD_PIECESECT.enSectOpti, sPathMod);
                }

                CadStr.SbufToOneField(sSector, ModuleCommon.SECT_COMMON_VAR_LINK, ModuleCommon.VAR_O, ref nLen);
                if (mType.IndexOf("L") < 0 && nLen > 0 && (isImported || (nProg != 0 || mSetSections.IndexOf('l') >= 0)))
                {
                    if (bTest)
                        return true;

                    bRetVal = true;
                    ImportCstSector(CAD_PIECESECT.enSectLink, sPathMod);
                }

                CadStr.SbufToOneField(sSector, ModuleCommon.SECT_COMMON_INFO, ModuleCommon.VAR_O, ref nLen);
                if (mType.IndexOf("I") < 0 && nLen > 0 && (isImported || (nProg != 0 || mSetSections.IndexOf('i') >= 0)))
                {
                    if (bTest)
                        return true;

                    bRetVal = true;
                    ImportCstSector(CAD_PIECESECT.enSectInfo, sPathMod);
                }
            }
            // nLen is reset by this read, so setting Side0 depends only on the side field of the
            // sector and not on the earlier sections.
            CadStr.SbufToOneField(sSector, ModuleCommon.SECT_COMMON_SIDE, ModuleCommon.VAR_O, ref nLen);
            if (setSide0 && nLen > 0 && PieceType == CAD_PIECETYPE.enNoMill)
            {
                if (bTest)
                    return true;

                bRetVal = true;
                // This applies only to non-milled pieces. The model path is passed both as the
                // path and as the ref output, so after this call sPathMod holds the update string.
                // This is harmless only because sPathMod is not read again afterwards.
                PieceSides("$D=3,$U=3,$F=3,$B=3", sPathMod, 0, 0, string.Empty, ref sPathMod);
            }
            return bRetVal;
        }

        #endregion

		#region UI
        /// <summary>
        /// Ha un'invalidazione
        /// </summary>
        /// <returns></returns>
        public bool IsInvalidAll()
        {
            if (initPezzo == null)
            {
                return false;
            }
            if (initPezzo.IsInvalidAll != 0)
                return true;

            return false;
        }
		#endregion

		#region Compute
        /// <summary>
        /// Esegue il calcolo  del  pezzo
        /// </summary>
        /// <param name="stSetting">Setting di lavoro</param>
        /// <returns></returns>
        public short ComputeNoSide(string stSetting)
        {
			if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            return initPezzo.ComputeNoSide(stSetting);
        }

        /// <summary>
        /// Esegue il calcolo  del  pezzo
        /// </summary>
        /// <param name="bMode">Mode Del compute </param>
        /// <param name="bInvalidate">Se è 1 prima invalida il PIECE</param>
        /// <param name="stSetting">Setting di Compute: $C=t il default</param>
        /// <returns></returns> 
        public short Compute(long bMode,
                             long bInvalidate,
                             string stSetting)
        {
			if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -1;

            return initPezzo.Compute((int)bMode, (int)bInvalidate, stSetting);
        }
		#endregion

        #region ComputeRun
        public short ComputeRun(string stSetting,
                                ref long num_exe)
        {
            if (pezzo == null ||
                initPezzo == null ||
                !m_isInit ||
                initPezzo.IsPiece == 0)
                return -2;

            int actExe;
            short nRet;
            nRet = initPezzo.ComputeRun(stSetting,out actExe);
            // The engine count is an int, and it is widened into the caller's long.
            num_exe = actExe;
            return nRet;
        }
		#endregion
        
		#region Lato da lavorare

        /// <summary>
        /// Viene demandata all'applicazione per la ristampa della LAVORAZIONE
        /// perchè ha attivo un percorso o ha caduto un quadro o moduli di opti
        /// o perchè è presente il Rotoasse o Barrel
        /// </summary>
        /// <param name="nSide">lato di ritorno passato dal Bscan</param>
        /// <param name="bIsPrOpen">Se è 1: Ha aperto il Percorso Profili</param>
        /// <param name="bIsSetupGeo">se è 1: Ha specifica CstSetupXxxx geometrica variabile o no</param>
        /// <param name="bIsPntGeo">se è 1: Ha specifica PntXxx geometrica variabile o no</param>
        /// <returns></returns>
        public short GetGeosWorks(short nSide, ref short bIsPrOpen, ref short bIsSetupGeo, ref short bIsPntGeo)
        {
            string szStDescr = string.Empty;
            if (initPezzo == null)
                return 0;

            // Only initPezzo is checked here. If no engine object exists, 0 is returned and the
            // ref flags keep whatever values the caller passed in.
            return initPezzo.GetGeosWorks(nSide, out bIsPrOpen, out bIsSetupGeo, out bIsPntGeo, out szStDescr);
        }
		#endregion
        
		#region GetMasterFromSlave

        /// <summary>
        /// Cerca il lato master corrispondente 
        /// allo slave passato 
        /// sia dal punto di vista geometrico
        /// solo per quelli che hanno la stessa configurazione
        /// di  assi XYZ e Q
        /// </summary>
        /// <param name="nSideSlave">lato slave</param>
        /// <param name="nProgSlave">prog della lav</param>
        /// <param name="nKeySlave">key della lav</param>
        /// <param name="pSideSlaveIn0">lato in0</param>
        /// <param name="pProgMaster">prog della lav mastere Default nProgSlave</param>
        /// <param name="pKeyMaster">key della lav mastere Default  nKeySlave</param>
        /// <returns>
        /// -1 Impossibile
        /// 0 Trasla in
        /// 1 Trasla in out
        /// 2 Trasla face
        /// 3 Trasla out interno
        /// </returns>
        public short GetMasterFromSlave(
                        short nSideSlave, int nProgSlave, int nKeySlave,
                        ref short pSideSlaveIn0,
                        ref int pProgMaster, ref int pKeyMaster)
        {
            string szMessErr = string.Empty;
			if (initPezzo == null)
                return -1;

			// The engine error text is discarded. Callers get only the translation code and the
			// master references.
			return initPezzo.GetMasterFromSlave(
						 nSideSlave, nProgSlave, nKeySlave,
						 out pSideSlaveIn0,
						 out pProgMaster, out pKeyMaster, out szMessErr);
        }
        #endregion
        
        #region ActiveSideEx
        /// <summary>
        /// Attiva il lato da cui leggere le VAR_O
        /// anche rispetto il lato 0
        /// </summary>
        /// <param name="nSide">lato del pezzo</param>
        /// <param name="bValidate">allarga i limiti in validate tipo rf ed if</param>
        /// <returns></returns>
        public short ActiveSideEx(short nSide, short bValidate)
        {
            if (initPezzo == null)
                return -1;

            return initPezzo.ActiveSideEx(nSide, bValidate);
        }
		#endregion
		
		#region GetRelCompute

        /// <summary>
        /// Dammi la release da cui è passato nell'ultimo compute
        /// </summary>
        /// <param name="nSide">lato per capire se ricomputare tutto/solo vis 0/solo lato</param>
        /// <returns></returns>
        public long GetRelCompute(short nSide)
        {
            if (initPezzo == null)
                return 0;

            return initPezzo.GetRelCompute(nSide);
        }
		#endregion
        
		#region GetLavsComputed

        /// <summary>
        /// le lavorazioni caricate sul 
        /// side specificato
        /// </summary>
        /// <param name="nSide">lato: -1/-2 tutti altrimenti quello attivo posizionato </param>
        /// <param name="nList">tipo lista:
        ///					  0 Default: (1+2) no proiezioni,no disabilitate
        ///                   1 Disabilitate
        ///                   2 Proiezioni
        ///					    ATTENZIONE: Se manca 1/2 destra da 0<BR/></param>
        /// <param name="nLinked">-1 ds liberi, -2 ds associati altrimenti assoluta</param>
        /// <param name="numStop">numContarefine riferimenti interni dei vari caricamenti</param>
        /// <returns></returns>
        public long GetLavsComputed(short nSide, short nList = 0, short nLinked = 0, long numStop = 0)
        {
            if (initPezzo == null)
                return 0;

            return initPezzo.GetLavsComputed(nSide, nList, nLinked, (int)numStop);
        }
		#endregion
        
		#region Gestione Errori Compute

        /// <summary>
        /// E' Errore critico
        /// </summary>
        /// <param name="nErr">errore di compute</param>
        /// <returns></returns>
        public bool IsCriticalError(short nErr)
        {
            // Math.Abs on short.MinValue throws OverflowException, so nErr must be greater than
            // -32768.
            short nErrComp = Math.Abs(nErr);

            // Only the absolute codes 1 to 40 count as critical. For example, -12 and 12 are
            // critical, while 0 and 41 are not.
            if (nErrComp <= 0 ||
                nErrComp > 40)
                return false;

            return true;
        }

        /// <summary>
        /// Maschera degli errori pezzo
        /// </summary>
        /// <returns>Restituisce maschera per gli errori</returns>
        public long ErrorMask()
        {
            if (initPezzo == null)
                return 0;

            return (long)initPezzo.ErrorMask;
        }

        /// <summary>
        /// Numero di errori  dopo Compute
        /// </summary>
        /// <returns>Restituisce il numero degli errori,</returns>
        public short ErrorCount()
        {
            if (initPezzo == null)
                return 0;

            return (short)initPezzo.ErrorCount;
        }

        /// <summary>
        /// Ci sono errori in uno dei tipi
        /// </summary>
        /// <param name="bError">Error(longrun) Un lato non è stato eseguito</param>
        /// <param name="bWarning">Warning(compute) Un lato non è stato calcolato</param>
        /// <param name="bAdvise">Advise(setup) Non verificato i limiti validi dopo setup vedi validate</param>
        /// <returns></returns>
        public short ErrorState(ref bool bError,
                                ref bool bWarning,
                                ref bool bAdvise)
        {
            bError = false;
            bWarning = false;
            bAdvise = false;

            if (initPezzo == null)
                return 0;

            short b_isError = 0;
            short b_isWarning = 0;
            short b_isAdvise = 0;
            initPezzo.ErrorState(out b_isError, out b_isWarning, out b_isAdvise);

            if (b_isError > 0)
                bError = true;

            if (b_isWarning > 0)
                bWarning = true;

            if (b_isAdvise > 0)
                bAdvise = true;

            // The return value is 1 when any of the three severities is set. The ref flags give
            // the detail.
            return (short)((bError | bWarning | bAdvise) ? 1 : 0);
        }

        /// <summary>
        /// Leggi l'errore i-esimo
        /// </summary>
        /// <param name="nId">Id dell'errore</param>
        /// <param name="stcErr"></param>
        /// <returns></returns>
        public short ErrorRead(short nId, ref PieceOneError stcErr)
        {
            stcErr.Initialize();
            if (initPezzo == null)
                return 0;

            short nFnz = 0;
            initPezzo.ErrorRead(nId, out stcErr.numError, out nFnz,
                                out stcErr.nSide, out stcErr.nSideSlave,
                                out stcErr.AuxValue, out stcErr.AuxText,
                                out stcErr.bWarning);

            // The engine may report errors as negative numbers. They are stored as absolute values
            // so that message lookup and comparisons use a single sign.
            stcErr.numError = Math.Abs(stcErr.numError);
            stcErr.Function = (CAD_PIECEFUNZ)nFnz;
            if (stcErr.AuxText == null)
                stcErr.AuxText = "";

            // The message id is derived from the absolute error. See GetMsgError for the 200
            // offset.
            stcErr.stMsgErr = GetMsgError(stcErr.numError, ref stcErr.nMsgErr);
            return stcErr.numError;
        }

        /// <summary>
        /// Trovato errore spcifico per funzione tecno
        /// </summary>
        /// <param name="nFnz">funzione</param>
        /// <param name="nSide">-3 tutte, altrimenti quelle del side</param>
        /// <param name="nLine">-1 tutte le linee</param>
        /// <param name="bWarning">la severita dell'errore
        /// e' un warning</param>
        /// <returns></returns>
        public short ErrorRead(CAD_PIECEFUNZ nFnz, short nSide, int nLine, ref short bWarning)
        {
            // Only the first matching error is returned. The filter order is function, then side,
            // then line.
            PieceOneError stcErr;
            //errori del pezzo
            short nErrAll = ErrorCount();
            if (nErrAll == 0)
            {
                return 0;
            }
            stcErr = new PieceOneError();
            // Each iteration overwrites the same structure, so bWarning is copied out before
            // returning.
            for (short k = 0; k < nErrAll; k++)
            {
                ErrorRead(k, ref stcErr);
                // A function value of 0 acts as a wildcard for every function.
                if (nFnz == 0 || nFnz == stcErr.Function)
                {
                    if (nSide == -3 || nSide == stcErr.nSide)
                    {
                        // For errors, AuxValue holds the line number, so a negative nLine matches
                        // any line.
                        if (nLine < 0 || nLine == stcErr.AuxValue)
                        {
                            bWarning = stcErr.bWarning;
                            return stcErr.numError;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// messaggio associato all'errore nErr
        /// </summary>
        /// <param name="nErr">errore</param>,
        /// <param name="nMsgErr">errore di ritorno</param>,
        /// <returns></returns>
        public string GetMsgError(short nErr, ref short nMsgErr)
        {
            //se arriva minore reimposta l'errore generico
            short nAbsError = Math.Abs(nErr);
            // Every error in the custom-function range shares one message, because the code is
            // remapped to 139.
            if (nAbsError >= ErrorFunCstIni &&
                nAbsError <= ErrorFunCstEnd)
            {
                nAbsError = 139;
            }
            // Message ids are 200 plus the absolute error, formatted to four digits. For example,
            // error 12 gives 212, and the key becomes "$MSG0212".
            nMsgErr = (short)(200 + nAbsError);
            string stMessaggio = ResourceMessaggio("$MSG" + nMsgErr.ToString("D4"));
            if (!String.IsNullOrEmpty(stMessaggio))
                return stMessaggio;
            return "";
        }

        /// <summary>
        /// Ricava l'errore dal simbolo
        /// </summary>
        /// <param name="bsSimbErr">simbolo</param>,
        /// <param name="nMsgErr">id della stringa</param>,
        /// <param name="stMsgErr">relativo messaggio</param>,
        /// <returns></returns>
        public short GetNumError(string bsSimbErr, ref short nMsgErr, ref string stMsgErr)
        {
            nMsgErr = 0;
            stMsgErr = string.Empty;
            short nErr = GetNumError(bsSimbErr);
            if (nErr != 0)
            {
                stMsgErr = GetMsgError(nErr, ref nMsgErr);
            }
            return nErr;
        }


        /// <summary>
        /// Ricava l'errore dal simbolo
        /// </summary>
        /// <param name="bsSimbErr">simbolo</param>,
        /// <returns></returns>
        public short GetNumError(string bsSimbErr)
        {
            if (string.IsNullOrEmpty(bsSimbErr))
                return 0;

            short nErr = 0;
            int nInd = 0;
            // The symbol is matched case-insensitively against the PN_ERROR names. The value is
            // taken by index, which relies on GetNames and GetValues returning the same order.
            foreach (string item in Enum.GetNames(typeof(ModuleCommon.PN_ERROR)))
            {
                if (string.Compare(item, bsSimbErr, true) == 0)
                {
                    nErr = (short)Enum.GetValues(typeof(ModuleCommon.PN_ERROR)).GetValue(nInd);
                    break;
                }
                nInd++;
            }
            // An unknown symbol returns 0, which callers treat as no error.
            return nErr;
        }

        /// <summary>
        /// messaggio associata alla funzione
        /// </summary>
        /// <param name="nFnz">funzione</param>,
        /// <param name="nMsgFnz">errore di ritorno</param>,
        /// <returns></returns>
        public string GetMsgFunz(CAD_PIECEFUNZ nFnz, ref short nMsgFnz)
        {
            //converti funz CAD_PIECEFUNZ in 
            short nAbsFnc = -170;
            switch (nFnz)
            {
                case CAD_PIECEFUNZ.enFunzLoad: nAbsFnc = -171; break;
                case CAD_PIECEFUNZ.enFunzModel: nAbsFnc = -189; break;
                case CAD_PIECEFUNZ.enFunzVarO: nAbsFnc = -172; break;
                case CAD_PIECEFUNZ.enFunzVarV: nAbsFnc = -173; break;
                case CAD_PIECEFUNZ.enFunzVarR: nAbsFnc = -174; break;
                case CAD_PIECEFUNZ.enFunzGeo: nAbsFnc = -175; break;
                case CAD_PIECEFUNZ.enFunzSide: nAbsFnc = -176; break;
                case CAD_PIECEFUNZ.enFunzIf: nAbsFnc = -177; break;
                case CAD_PIECEFUNZ.enFunzRf: nAbsFnc = -178; break;
                case CAD_PIECEFUNZ.enFunzStpMlt: nAbsFnc = -179; break;
                case CAD_PIECEFUNZ.enFunzFresa: nAbsFnc = -180; break;
                case CAD_PIECEFUNZ.enFunzArcXyz: nAbsFnc = -181; break;
                case CAD_PIECEFUNZ.enFunzInOut: nAbsFnc = -182; break;
                case CAD_PIECEFUNZ.enFunzCstSpec: nAbsFnc = -183; break;
                case CAD_PIECEFUNZ.enFunzCstOpti: nAbsFnc = -187; break;
                case CAD_PIECEFUNZ.enFunzCstLink: nAbsFnc = -188; break;
                case CAD_PIECEFUNZ.enFunzCstInfo: nAbsFnc = -184; break;
            }
            // The sign is dropped and 200 is added. For example, enFunzLoad (-171) becomes 371,
            // with the key "$MSG0371".
            nMsgFnz = (short)(200 + Math.Abs(nAbsFnc));
            string stMessaggio = ResourceMessaggio("$MSG" + nMsgFnz.ToString("D4"));
            if (!String.IsNullOrEmpty(stMessaggio))
                return stMessaggio;
            return "";
        }

        /// <summary>
        /// Solo n errore di tipo falso errore di sistema
        /// </summary>
        /// <param name="nFnz">funzione</param>
        /// <param name="nSide">lato</param>
        /// <returns></returns>
        public short IsErrorType(CAD_PIECEFUNZ nFnz, short nSide)
        {
            if (initPezzo == null)
                return 0;

            return (short)initPezzo.IsErrorType((short)nFnz, (short)nSide);
        }

        #endregion

		#region MatrixPiece(Wi)

        /// <summary>
        /// Memorizza Matrice di Proiezione
        /// </summary>
        /// <param name="bStore">tipo d memorizza</param>
        /// <param name="pszPathName">path del pezzo su cui riconoscere le proiezioni</param>
        /// <param name="stSetting">parametri di settings</param>
        /// <returns></returns>
        public short StoreMatrixPiece(short bStore, string pszPathName, string stSetting)
        {
            short nRet = -1;
            if (pezzo == null)
                return nRet;
            // Values 1 and 2 select the binary and constant stores. Any other value falls back to
            // the standard store.
            switch (bStore)
            {
                case 1: nRet = ((IPieceOpti)pezzo).StoreMatrixBinPiece(pszPathName, stSetting); break;
                case 2: nRet = ((IPieceOpti)pezzo).StoreMatrixCstPiece(pszPathName, stSetting); break;
                default: nRet = ((IPieceOpti)pezzo).StoreMatrixPiece(pszPathName, stSetting); break;
            }
            return nRet;
        }

        /// <summary>
        /// Ottieni o Calcola la matrice di proiezione pezzo
        /// </summary>
        /// <param name="stSetting">stringa di sector</param>
        /// <returns>matrice</returns>
        public object GetMatrixPiece(string stSetting)
        {
            if (pezzo == null)
                return null;
            // Exceptions from the COM call are swallowed, so callers see only null for a failed
            // matrix.
            try
            {
                return ((IPieceOpti)pezzo).GetMatrixPiece(stSetting);
            }
            catch { return null; }
        }

        /// <summary>
        /// Ottieni o Calcola la matrice di proiezione pezzo
        /// </summary>
        /// <param name="bStore">Se è 1 memorizza su file pszPathName</param>
        /// <param name="pszPathName">Nome del file pezzo:
        ///"" prende il modo corrente</param>
        /// <param name="stSetting">stringa di sector</param>
        /// <param name="bExit">
        /// se è uguale a 0 non ha errori</param>
        /// <returns>matrice</returns>
        public object GetMatrixPiece(short bStore, 
                                     string pszPathName, 
									 string stSetting, 
									 ref short bExit)
        {
            // bExit starts at -1 for a missing piece. It is set to 0 only when a matrix is
            // actually returned, and to -2 when the engine call throws.
            bExit = -1;
            object oMatDyn = null;
            if (pezzo == null)
                return oMatDyn;
            try
            {
                oMatDyn = ((IPieceOpti)pezzo).GetMatrixPiece(stSetting);
                if (oMatDyn != null)
                {
                    bExit = 0;
                    return oMatDyn;
                }
            }
            catch
            {
                oMatDyn = null;
                bExit = -2;
            }
            // Without a path there is no fallback store, so bExit keeps -1 or -2.
            if (String.IsNullOrEmpty(pszPathName))
                return null;

            // After a fallback store the method still returns null. bExit carries the store
            // result, so callers must check bExit and not the return value.
            if (bStore == 1)
            {
                bExit = ((IPieceOpti)pezzo).StoreMatrixBinPiece(pszPathName, stSetting);
            }
            else
            {
                bExit = ((IPieceOpti)pezzo).StoreMatrixPiece(pszPathName, stSetting);
            }
            return null;
        }

        /// <summary>
        /// Calcola la matrice di proiezione pezzo 
        /// e la rende disponibile ad eventuali loops
        /// </summary>
        /// <param name="stSetting">stringa di sector</param>
        /// <returns>matrice</returns>
        public object GetMatrixPieceLoop(string stSetting)
        {
            if (pezzo == null)
                return null;
            try
            {
                // VAR_P is appended to the setting to request the loop-reusable matrix.
                return ((IPieceOpti)pezzo).GetMatrixPiece(stSetting + ModuleCommon.VAR_P);
            }
            catch { return null; }
        }

        /// <summary>
        /// Inizializzazione della matrice per conto di un lato
        /// </summary>
        /// <param name="nSide">1,2,3,4,5,... lato calcolato</param>
        /// <returns></returns>
        public long MatrixPieceFaceInit(short nSide)
        {
            if (pezzo == null)
            {
                return 0;
            }
            // InitSideMatrixPiece must be called before MatrixPieceFaceNext on the same side.
            return ((IPieceOpti)pezzo).InitSideMatrixPiece(nSide);
        }
        /// <summary>
        /// Dalla matrice di proiezione dopo l'init 
        /// Restituisce il matrice quadro relativo al lato 
        /// </summary>
        /// <param name="nSide">lato</param>
        /// <param name="nErr">se 0 ok</param>
        /// <returns>matrice</returns>
        public object MatrixPieceFaceNext(short nSide, ref short nErr)
        {
            // nErr is -1 whenever no matrix can be produced, including when the COM call throws.
            nErr = -1;
            if (pezzo == null)
                return null;
            try
            {
                return ((IPieceOpti)pezzo).NextSideMatrixPiece(nSide, out nErr);
            }
            catch
            {
                nErr = -1;
                return null;
            }
        }
        #endregion

        #region Gestione Lavorazioni

        /// <summary>
        /// Numero di lav per un lato
        /// </summary>
        /// <param name="nSide">lato</param>
        /// <param name="nFree">num lav free</param>
        /// <param name="nLinked">num lav linked</param>
        /// <returns>No lav</returns>
        public int LavsCount(short nSide, ref int nFree, ref int nLinked)
        {
            // This has no null guard, so it throws if pezzo is null. The cast also requires that
            // the COM object implements IPieceSide.
            return ((IPieceSide)pezzo).LavsCount(nSide, out nFree, out nLinked);
        }

        /// <summary>
        /// Numero di lav per un lato senza distinzione 
        /// proiezioni/proiettate
        /// </summary>
        /// <param name="nSide">lato</param>
        /// <returns>No lav</returns>
        public int LavsCount(short nSide)
        {
            int nFree = 0, nLinked = 0;
            return LavsCount(nSide, ref nFree, ref nLinked);
        }

        /// <summary>
        /// Restituisce il n progressivo della lavorazione attraverso il n chiave
        /// </summary>
        /// <param name="nSide">lato</param>
        /// <param name="numKey">n chiave</param>
        /// <returns></returns>
        public int LavFromKey(short nSide, int numKey)
        {
            return ((IPieceSide)pezzo).LavFromKey(nSide, numKey);
        }

        /// <summary>
        /// Restituisce il n chiave attraverso il n progressivo della lavorazione 
        /// </summary>
        /// <param name="nSide">lato</param>
        /// <param name="numProg">n progressivo</param>
        /// <returns></returns>
        public int KeyFromLav(short nSide, int numProg)
        {
            return ((IPieceSide)pezzo).KeyFromLav(nSide, numProg);
        }

        /// <summary>
        /// Restituisce la stringa con i n progressivi
        /// delle lav free o linked separate da blank
        /// </summary>
        /// <param name="nSide">lato</param>
        /// <param name="stKeys">stringa con chiavi</param>
        /// <returns>stringa di keys corrispondenti</returns>
        public string ListLavFromKey(short nSide, string stKeys)
        {
            return ((IPieceSide)pezzo).ListLavFromKey(nSide, stKeys);
        }

        /// <summary>
        /// Restituisce la stringa con i n chiave
        /// delle lav free o linked separate da blank
        /// </summary>
        /// <param name="nSide">lato</param>
        /// <param name="stProgs">stringa con key</param>
        /// <returns>stringa di keys corrispondenti</returns>
        public string ListKeyFromLav(short nSide, string stProgs)
        {
            return ((IPieceSide)pezzo).ListKeyFromLav(nSide, stProgs);
        }

        /// <summary>
        /// Restituisce la stringa con la lista delle prog/key
        /// delle lav free o linked
        /// </summary>
        /// <param name="stFree">stringa con le prog/key</param>
        /// <param name="stLinked">stringa con le prog/key</param>
        /// <returns>numero di prog separate da blank</returns>
        public int ListLavsSides(ref string stFree, ref string stLinked)
        {
            return ((IPieceSide)pezzo).ListLavsSides(out stFree, out stLinked);
        }

        /// <summary>
        /// Parcheggia la lav attiva
        /// </summary>
        /// <returns>>0 il n progressivo dentro lo stack delle lav
        /// -1 file vuoto, -2 errore di matrice</returns>
        public int PushActualLav()
        {
            return ((IPieceSide)pezzo).PushActiveLav();
        }

        /// <summary>
        /// Riprende dal parcheggio la lav con numProg passato
        /// </summary>
        /// <param name="nProg">n progressivo</param>
        /// <returns> -1 file vuoto, -2 errore di matrice,
        /// -3 possibile update lavsnum= (setting di $u),
        /// -4 lav non trovata</returns>
        public int PopActualLav(int nProg)
        {
            return ((IPieceSide)pezzo).PopActiveLav(nProg);
        }

        /// <summary>
        /// Riclassifica la lavorazione attiva per trattarla nella ModifyData
        /// ed aggiunge al cs 0 i dati trasposti
        /// </summary>
        /// <param name="nPos">modo di escludere la lav attiva
        /// 0 non escludere, 1 sdoppia a precedente, 2 sdoppia ad entrambe
        /// </param>
        /// <param name="nProg">0, record progressivo di matrice pezzo
        /// pquad->s[cell_pQUAD->side].lavs[ cell_pQUAD->progressive ]
        /// potra  essere numProg come per cell_pQuad->progressive  o
        /// una chiave key come per numKey
        /// </param>
        /// <param name="bReduceInfo">
        /// per salvare la key progr good 
        /// se è 1 è pezzo da originale altrimenti 
        /// modificato pQuad type2 valgono
        /// zero i dati di state
        /// </param>
        /// <param name="stcLav">struttura dati di lavorazione</param>
        /// <returns>0 normale, -1 matrice inesistente, -101, -102... 
        /// -140 record non esistente in matrice pezzo
        /// </returns>
        public short ActualLav(CAD_POSLAV nPos, int nProg,
                               bool bReduceInfo,
                               ref PieceOneLav stcLav)
        {
            stcLav.Initialize();

            // The active side is read before ActiveLav, which may move the active work. This
            // assumes initPezzo is not null.
            short nSideActive = initPezzo.ActiveSide;
            short numTipo = 0;
            short nRet = ((IPieceSide)pezzo).ActiveLav((short)nPos, nProg,
                      out stcLav.nCode, out numTipo, out stcLav.numProg,
                      out stcLav.numKey, out stcLav.stDescr, out stcLav.fieldN);
            stcLav.nTipo = (enTipoLav)numTipo;
            if (nRet == 0)
            {
                //carica i settings di management ed i valori di state
                string stDati = string.Empty;
                int numExpiry = 0;
                short nLinked = 0;
                // The expiry state is read before GetPropsLav. With reduced info and fieldC > 0
                // the method returns right after, so the later E, V, F and S fields stay at their
                // initialised values.
                stcLav.numExp = ((IPieceSide)pezzo).StateExpLav(0,0,0);
                ((IPieceSide)pezzo).GetPropsLav((byte)(bReduceInfo ? 1 : 0),
                            out stcLav.fieldC, out stcLav.fieldB,
                            out stcLav.fieldL, out stcLav.fieldO,
                            out stcLav.fieldM, out stcLav.fieldK,
                            out stcLav.fieldH, out stcLav.fieldJ,
                            out stcLav.stPropsPar, out stcLav.stPropsState,
                            0,0,0);
                if (bReduceInfo && stcLav.fieldC > 0)
                {
                    return nRet;
                }
                if (!bReduceInfo)
                {
                    // With full info the expiry state is read again after GetPropsLav, so it
                    // reflects any refresh done by that call.
                    stcLav.numExp = ((IPieceSide)pezzo).StateExpLav(0, 0, 0);
                }
              ((IPieceSide)pezzo).GetPropLav(
                   Convert.ToByte('E'),
                   out stDati, out numExpiry, out nLinked,0,0,0);
                stcLav.fieldE = (short)numExpiry;

                ((IPieceSide)pezzo).GetPropLav(
                   Convert.ToByte('V'),
                   out stDati, out numExpiry, out nLinked, 0, 0, 0);
                stcLav.fieldV = (short)numExpiry;

                ((IPieceSide)pezzo).GetPropLav(
                    Convert.ToByte('F'),
                    out stcLav.fieldF, out stcLav.numSide,
                    out stcLav.fieldSO, 0, 0, 0);
                // The F property's third output is appended to the state properties. It is then
                // cleared, because fieldSO is reused as an output of the 'S' read below.
                stcLav.stPropsState += "," + stcLav.fieldSO.ToString();
                stcLav.fieldSO = 0;

                stDati = string.Empty;
                ((IPieceSide)pezzo).GetPropLav(
                            Convert.ToByte('S'),
                            out stDati, out stcLav.fieldS, out stcLav.fieldSO, 0, 0, 0);
            }
            // The structure is finalised with a flag that says whether the work was loaded
            // successfully.
            stcLav.Initialize(nRet == 0);
            return nRet;
        }

        /// <summary>
        /// Imposta come attiva la i-esima lavorazione di un lato
        /// IMPIMP le successive operazioni vengono fatte sulla lav attiva 
        /// di volta in volta  e non ci vendono passati i progressivi
        /// o le chiavi di  lavorazione 
        /// </summary>
        /// <param name="nPos">modo di escludere la lav attiva
        /// 0 non escludere, 1 sdoppia a precedente, 2 sdoppia ad entrambe
        /// </param>
        /// <param name="nProg"> 0, record progressivo di matrice pezzo
        /// pquad->s[cell_pQUAD->side].lavs[ cell_pQUAD->progressive ]
        /// potra  essere numProg come per cell_pQuad->progressive  o
        /// una chiave key come per numKey
        /// </param>
        /// <returns>0 normale, -1 matrice inesistente, -101, -102... 
        /// -140 record non esistente in matrice pezzo</returns>
        public short ActualLav(CAD_POSLAV nPos, int nProg)
        {
            //ritorna il side attivo
            short nSide = 0;
            short numTipo = 0;
            int numProg = 0;
            int numKey = 0;
            string stDescr = string.Empty;
            string fieldN = string.Empty;
            // Only the return code matters here. The outputs, including the side, are discarded.
            return ((IPieceSide)pezzo).ActiveLav((short)nPos, nProg,
                        out nSide, out numTipo, out numProg,
                        out numKey, out stDescr, out fieldN);
        }

        /// <summary>
        /// Imposta come attiva la i-esima lavorazione di un lato
        /// IMPIMP le successive operazioni vengono fatte sulla lav attiva 
        /// di volta in volta  e non ci vendono passati i progressivi
        /// o le chiavi di  lavorazione 
        /// </summary>
        /// <param name="nMode">
        /// modo di localizzare la lav attiva:
        /// 0 Prog esatto, 1 Key esatto, 2 Key puntate,3 Key pulites
        /// </param>
        /// <param name="nValue">valore per riferimento</param>
        /// <param name="nSide0">-1 qualiasi lato
        /// 0 lato del pezzo, 1/2...n lato specifico</param>
        /// <param name="bActMatch">
        /// se il lato e la prog del puntatore corrente 
        /// coincidono con la sorgente sono dati di identificazione
        /// 0 non fare matching</param>
        /// <param name="stcLav">struttura dati di lavorazione</param>
        /// <returns>Se 0 esatto altrimenti nulla trovato</returns>
        public short ActualLavExt(CAD_POSLAV_EX nMode, int nValue,
                                    short nSide0, bool bActMatch,
                                    ref PieceOneLav stcLav)
        {
            stcLav.Initialize();

            short numTipo = 0;
            short nRet = ((IPieceSide)pezzo).ActiveLavEx((short)nMode, nValue,
                          nSide0, (byte)(bActMatch ? 1 : 0),
                          out stcLav.nCode, out numTipo, out stcLav.numProg,
                          out stcLav.numKey, out stcLav.stDescr, out stcLav.fieldN);
            stcLav.nTipo = (enTipoLav)numTipo;
            if (nRet == 0)
            {
                //carica i settings di management ed i valori di state
                string stDati = string.Empty;
                int numExpiry = 0;
                short nLinked = 0;
                // When matching is requested, 0 refreshes the current pointer. Otherwise the found
                // progressive is refreshed explicitly in every following property read.
                int refreshLav = bActMatch ? 0 : stcLav.numProg;
                stcLav.numExp = ((IPieceSide)pezzo).StateExpLav(0, refreshLav, 0);
                ((IPieceSide)pezzo).GetPropsLav(0,
                            out stcLav.fieldC, out stcLav.fieldB,
                            out stcLav.fieldL, out stcLav.fieldO,
                            out stcLav.fieldM, out stcLav.fieldK,
                            out stcLav.fieldH, out stcLav.fieldJ,
                            out stcLav.stPropsPar, out stcLav.stPropsState,
                            0, refreshLav, 0);

                ((IPieceSide)pezzo).GetPropLav(
                     Convert.ToByte('E'),
                     out stDati, out numExpiry, out nLinked, 0, refreshLav, 0);
                stcLav.fieldE = (short)numExpiry; 
                ((IPieceSide)pezzo).GetPropLav(
                     Convert.ToByte('V'),
                     out stDati, out numExpiry, out nLinked, 0, refreshLav, 0);
                stcLav.fieldV = (short)numExpiry;
                ((IPieceSide)pezzo).GetPropLav(
                    Convert.ToByte('F'),
                    out stcLav.fieldF, out stcLav.numSide, out stcLav.fieldSO, 0, refreshLav, 0);
                stcLav.stPropsState += "," + stcLav.fieldSO.ToString();
                stcLav.fieldSO = 0;

                stDati = string.Empty;
                ((IPieceSide)pezzo).GetPropLav(
                            Convert.ToByte('S'),
                            out stDati, out stcLav.fieldS, out stcLav.fieldSO, 0, refreshLav, 0);
            }
            stcLav.Initialize(nRet == 0);

            return nRet;
        }

        #endregion

    }
}
