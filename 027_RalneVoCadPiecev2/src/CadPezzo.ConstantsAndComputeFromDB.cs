using System;

namespace RalneVo.CadPiece.v2
{
  public partial class CadPezzo : IDisposable
  {
    #region code constant

    // costanti di caratterizzazione del pezzo 

    public short PrText(string stSetting, string stText, string stFont, string stPlane, string stDefPars, string stCommandUndo, ref string bsUpdate)
    {
      string stUndo = stCommandUndo;
      short nRet = ((ALBPIECEOPLib.IPieceTools)pezzo).PrText(stSetting, stText, stFont, stPlane, stDefPars, ref stUndo);
      bsUpdate = string.IsNullOrEmpty(stUndo) ? string.Empty : stUndo;
      return nRet;
    }

    public short PrEmpty(string stSetting, string bsLines, string stPlane, string stDefPars, string stDefPars1, string stCommandUndo, ref string bsUpdate)
    {
      string stUndo = stCommandUndo;
      short nRet = ((ALBPIECEOPLib.IPieceTools)pezzo).PrEmpty(stSetting, bsLines, stPlane, stDefPars, stDefPars1, ref stUndo);
      bsUpdate = string.IsNullOrEmpty(stUndo) ? string.Empty : stUndo;
      return nRet;
    }

    public short PrNest(string stSetting, string stDefPars, string stPlane, string stPathStorage, string stCommandUndo, ref string bsUpdate)
    {
      string stUndo = stCommandUndo;
      short nRet = ((ALBPIECEOPLib.IPieceTools)pezzo).PrNest(stSetting, stDefPars, stPlane, stPathStorage, ref stUndo);
      bsUpdate = string.IsNullOrEmpty(stUndo) ? string.Empty : stUndo;
      return nRet;
    }

    /// <summary>
    /// Semicolon-delimited name array buffer (array of "name") (PROPERTY_NAMES_TEXTLENGTH)
    /// </summary>
    public static int MaxTecGlobal
    {
      get { return 8; }
    }

    /// <summary>
    /// istanze massime variabili o  
    /// </summary>
    public static int MaxVarsO
    {
      get { return 16; }
    }
    
    /// <summary>
    /// istanze massime variabili v  
    /// </summary>
    public static int MaxVarsV
    {
      get { return 16; }
    }
    
    /// <summary>
    /// istanze massime variabili r
    /// </summary>
    public static int MaxVarsR
    {
      get { return 300; }
    }
    /// <summary>
    /// istanze massime variabili JS 
    /// </summary>
    public static int MaxVarsJ
    {
      get { return 100; }
    }

    /// <summary>
    /// Semicolon-delimited name array buffer (array of "name")
    /// </summary>
    public static int MaxSurfaceItems
    {
      get { return 300; }
    }

    /// <summary>
    /// Semicolon-delimited name array buffer (array of "name")
    /// </summary>
    public static int MaxModelItems
    {
      get { return 300; }
    }

    /// <summary>
    /// lunghezza massima dei parametri legatie al  lato (MaxSideParam)
    /// </summary>
    public static int MaxSideParam
    {
      get { return 5; }
    }

    /// <summary>
    /// lunghezza massima dei parametri legatie exe/JS (MaxExeParam)
    /// </summary>
    public static int MaxExeParam
    {
      get { return 8; }
    }

    /// <summary>
    /// lunghezza massima campo L del pezzo (PROPERTY_LENGTH)
    /// </summary>
    public static int MaxFieldL
    {
      get { return 255; }
    }

    /// <summary>
    /// lunghezza massima campo B del pezzo (PROPERTY_BASEDUE)
    /// </summary>
    public static int MaxFieldB
    {
      get { return 255; }
    }

    /// <summary>
    /// lunghezza massima campo O del pezzo (PROPERTY_OUTDATA)
    /// </summary>
    public static int MaxFieldO
    {
      get { return 255; }
    }

    /// <summary>
    /// lunghezza massima campo M del pezzo (PROPERTY_ADDMATDATA)
    /// </summary>
    public static int MaxFieldM
    {
      get { return 65000; }
    }

    /// <summary>
    /// lunghezza massima campo H del pezzo
    /// </summary>
    public static int MaxFieldH
    {
      get { return 255; }
    }

    /// <summary>
    /// lunghezza massima campo J del pezzo
    /// </summary>
    public static int MaxFieldJ
    {
      get { return 255; }
    }

    /// <summary>
    /// lunghezza massima campo K del pezzo (PROPERTY_COMMSAWPT)
    /// </summary>
    public static int MaxFieldK
    {
      get { return 65000; }
    }

    /// <summary>
    /// lunghezza massima campo V del pezzo (PROPERTY_VARIABLES)
    /// </summary>
    public static int MaxFieldV
    {
      get { return 255; }
    }

    /// <summary>
    /// lunghezza massima campo N del pezzo (PROPERTY_NOTE)
    /// </summary>
    public static int MaxFieldN
    {
      get { return 16; }
    }

    /// <summary>
    /// lunghezza massima buffer descrizione programma di taglio (MaxPrgDescr)
    /// </summary>
    public static int MaxPrgDescr
    {
      get { return 500; }
    }

    /// <summary>
    /// lunghezza massima buffer stringa formato variabili JS (MaxFormatStr)
    /// </summary>
    public static int MaxFormatStr
    {
      get { return 100; }
    }

    /// <summary>
    ///  lunghezza massima buffer stringa costruzioni in JS o EXE (MaxCstStr)
    /// </summary>
    public static int MaxCstStr
    {
      get { return 1024; }
    }

    /// <summary>
    ///  lunghezza massima righe cst file mx (MaxMxCstRow)
    /// </summary>
    public static int MaxMxCstRow
    {
      get { return 20; }
    }

    /// <summary>
    ///  ampiezza massima colonna cst file mx (MaxMxColumn)
    /// </summary>
    public static int MaxMxColumn
    {
      get { return 100; }
    }

    /// <summary>
    /// binarizzazione macro (CHARBIS)
    /// </summary>
    public static char CharBis
    {
      get { return (char)126; }
    }

    /// <summary>
    /// livello minimo per creazione file macro
    /// </summary>
    public static int MinLevelMacro
    {
      get { return 2; }
    }

    /// <summary>
    /// stringa per il riconoscimento di un file di construction 
    /// </summary>
    public static string ExtensionMacro
    {
      get { return "qxc"; }
    }

    // costanti funzioni custom

    /// <summary>
    /// lunghezza massima funzioni da caricare
    /// </summary>
    public static int MaxFunCst
    {
      get { return 100; }
    }

    /// <summary>
    /// lunghezza massima funzioni da caricare
    /// </summary>
    public static int MaxLineFunCst
    {
      get { return 300; }
    }

    /// <summary>
    /// lunghezza massima funzioni da caricare
    /// </summary>
    public static int MaxArgsFunCst
    {
      get { return 30; }
    }

    /// <summary>
    /// lunghezza massima funzioni da caricare
    /// </summary>
    public static int MaxRetsFunCst
    {
      get { return 30; }
    }

    #endregion

    #region code errors

    // errori specifici di caricamento

    // errore caricamento custom
    public static int ErrorCustom
    {
      get { return 227; }
    }

    // errore caricamento funzioni custom
    public static int ErrorFunCustom
    {
      get { return 139; } 
    }

    // errore caricamento funzioni custom
    public static int ErrorFunCstIni
    {
      get { return 301; } 
    }

    // errore caricamento funzioni custom
    public static int ErrorFunCstEnd
    {
      get { return 1800; } 
    }

    #endregion
    
    #region private method

    /// <summary>
    /// metodo per settaggio working
    /// </summary>
    private void ComputeFromDB()
    {
      // SOLO se inizializzato e non gia eseguito
      if (m_isInit == false || m_dbWorksWr)
        return;

      // spengo il flag
      m_dbWorksWr = true;

      // vado in uscita
      if(outerCadWorks == null)
        return;

      int nNumb = 0;

      #region abilitazioni per tmp

      // trattamento per trace high
      string stXInit = stInitHighCad.Replace(RalneVo.CadGeos.v2.CadTypeConst.CrStr, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);
      bool onValld = false;
      bool onValmu = false;
      bool onValgr = false;
      bool onValra = false;
      bool onValkt = false;

      // array per Trace
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "ValLD", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref onValld);
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "ValMU", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref onValmu);
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "ValGR", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref onValgr);
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "ValRA", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref onValra);
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "ValKT", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref onValkt);

      // trattamento per trace high direct
      stXInit = stInitHWCadDirect.Replace(RalneVo.CadGeos.v2.CadTypeConst.CrStr, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);
      int nModeHWCad = 0;
      int nModeHWDraw = 0;
      int nModeMMByte = 0;

      // spec
      bool onShlbar = false;
      bool onShinbar = false;
      string lpBufU = string.Empty;

      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "DR0", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nNumb);
      // DR0 keeps its numeric value, while DR1 is reduced to a 0/1 flag and LM is kept as a
      // bitmask of enabled terminal codes 1 to 8.
      nModeHWCad = (nNumb > 0) ? nNumb : 0;

      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "DR1", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nNumb);
      nModeHWDraw = (nNumb > 0) ? 1 : 0;

      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "LM", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nNumb);
      nModeMMByte = (nNumb > 0) ? nNumb : 0;

      // spec
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "BAR_PEZZO", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nNumb);

      // spec
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "RC_RPZ_INZIO", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nNumb);
      onShlbar = nNumb > 0;
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "RC_RPZ_FINE", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nNumb);
      onShinbar = nNumb > 0;

      // spec
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "USR_CUST_FUNC", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref lpBufU);
      // USR_CUST_FUNC rules: empty or containing '#' disables custom functions, '*' selects the
      // SBUFCST marker, otherwise the list is padded with spaces so codes can be matched as whole
      // tokens, e.g. " 3 5 " matches " 3 " but not " 35 ".
      if(string.IsNullOrEmpty(lpBufU) || lpBufU.IndexOf('#') >= 0)
        lpBufU = string.Empty;
      else
      if (lpBufU.IndexOf('*') >= 0)
        lpBufU = RalneVo.CadGeos.v2.CadStr.SBUFCST;
      else
        lpBufU = RalneVo.CadGeos.v2.CadTypeConst.SpcStr + lpBufU + RalneVo.CadGeos.v2.CadTypeConst.SpcStr;

      #endregion

      #region abilitazioni per settori rapid

      // trattamento per trace high
      stXInit = stInitSector.Replace(RalneVo.CadGeos.v2.CadTypeConst.CrStr, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);
      int nCntSetta07 = 0;

      // add
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "RC_LINEE_ASSI", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nCntSetta07);

      #endregion

      #region speciali per tlp

      // trattamento per trace high
      stXInit = stInitSpec.Replace(RalneVo.CadGeos.v2.CadTypeConst.CrStr, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);
      int nShwDefMinW = 1;

      // add
      RalneVo.CadGeos.v2.CadStr.SbufToOneField(stXInit, "NoPropMinW", RalneVo.CadGeos.v2.CadTypeConst.SpcStr, ref nShwDefMinW);

      #endregion

      short sCtrLst = 0;
      short sCntWrk = 0;
      short nValLim = 0;
      short sCodWrk = 0;
      int nCntCmps = 0;
      RalneVo.CadModel.v2.enTipoLav enTypeWork = RalneVo.CadModel.v2.enTipoLav.Profilato_EC;
      RalneVo.CadModel.v2.enEdiVariable enFormatPar;
      bool onRedamo = false;
      string stValPars = string.Empty;
      string[] arValspr = new string[2];
      // Each override list holds at most 25 entries; index 0 collects entries for external
      // profiles (m_stInidefPoint) and index 1 for internal profiles (m_stInidefSetup).
      int nIndSet = 25;
      string[,] lpRetSet07 = new string[2, nIndSet];
      string[,] lpRetSet08 = new string[2, nIndSet];
      short[,] lpRetSet09 = new short[2, nIndSet];
      stXInit = string.Empty;

      // ottengo numero lavorazioni correnti
      short nLenghtWork = (short)outerCadWorks.CountWorks;
      // The instance created here is only a placeholder; every loop iteration replaces it with
      // GetWork.
      RalneVo.CadModel.v2.CadWModel mdlWrk = new RalneVo.CadModel.v2.CadWModel();

      // verifico tipo istanza
      if ((short)numInstPezzo != (short)ALBPIECEOPLib.CAD_PIECEINST.INSTPIECE_UNDEFINED)
      {
        // se ho lavorazioni
        if (nLenghtWork > 0)
        {
          // mando in ciclo
          sCntWrk = 1;
          // Works are addressed 1-based, from 1 to CountWorks inclusive.
          while (sCntWrk <= nLenghtWork)
          {
            // reperisco la lavorazione ed il suo codice
            mdlWrk = outerCadWorks.GetWork(sCntWrk);
            // Works already hidden are skipped, so this pass only ever moves works to NotShow and
            // never re-enables them.
            if (mdlWrk != null && mdlWrk.Abilita != RalneVo.CadModel.v2.enKindWnd.NotShow)
            {
              // reperisco campi da util
              sCodWrk = mdlWrk.Codice;
              enTypeWork = mdlWrk.Tipo;
              onRedamo = false;

              // se verifico tipo INTAGLIO o recesso o parziale
              if (enTypeWork == RalneVo.CadModel.v2.enTipoLav.Intaglio)
              {
                // predispongo
                if ((onValmu == false && mdlWrk.SetParameter(RalneVo.CadModel.v2.enEdiPosition.InInfor, 8140))
                  || (onValra == false && mdlWrk.SetParameter(RalneVo.CadModel.v2.enEdiPosition.InInfor, 8170))
                  || (onValgr == false && mdlWrk.SetParameter(RalneVo.CadModel.v2.enEdiPosition.InInfor, 8117)))
                {
                  // esco
                  onRedamo = true;
                }

                // trattamento campi da util
                if (onRedamo == false && mdlWrk.SetParameter(RalneVo.CadModel.v2.enEdiPosition.InInfor, 8098))
                {
                  // ottengo
                  stValPars = mdlWrk.DefaultParameter;

                  // trattamento classico
                  if ((nModeHWCad == 0 || onValld == false) && stValPars.IndexOf("950,950") >= 0)
                  {
                    // rendo non valido
                    onRedamo = true;
                  }
                  else
                  if (nModeHWCad == 0 && stValPars.IndexOf("570,570") >= 0)
                  {
                    // rendo non valido
                    onRedamo = true;
                  }
                  else
                  if (nModeHWDraw > 0 && stValPars.IndexOf("500,500") >= 0)
                  {
                    // rendo non valido
                    onRedamo = true;
                  }
                }

                // ultimo inserimento attivo/disattivo lavorazione
                if (onRedamo == false)
                {
                  // provo a farlo solo sulla terminale
                  stXInit = mdlWrk.FieldLimitaApplica("u-qyu0");

                  // OK se valida
                  if (string.IsNullOrEmpty(stXInit) == false)
                  {
                    // codice da attivare o meno in terminale
                    nValLim = (short)RalneVo.CadGeos.v2.CadType.CastToInt(stXInit, -1);

                    // ok
                    if (nValLim < 0 || nValLim > 99 || nModeHWCad == 0)
                    {
                      // rendo non valido
                      onRedamo = true;
                    }
                    else
                    if (nValLim >= 1 && nValLim <= 8 && (nModeMMByte & (int)Math.Pow(2.0, (double)(nValLim - 1))) == 0)
                    {
                      // rendo non valido
                      onRedamo = true;
                    }
                    else
                    if (mdlWrk.IsCustom > 0 && onShlbar == false && onShinbar == false)
                    {
                      // rendo non valido
                      onRedamo = true;
                    }
                    else
                    if (mdlWrk.IsCustom > 0 && string.IsNullOrEmpty(lpBufU))
                    {
                      // rendo non valido
                      onRedamo = true;
                    }
                    else
                    if (mdlWrk.IsCustom <= 0 || lpBufU.IndexOf('*') < 0)
                    {
                      // For custom works with an explicit list, the code must appear as a whole
                      // token; when the list holds the SBUFCST marker, a listed code is hidden
                      // instead, so the list then works as an exclusion.
                      if (mdlWrk.IsCustom > 0 && lpBufU.IndexOf(RalneVo.CadGeos.v2.CadStr.SBUFCST) < 0 && lpBufU.IndexOf(RalneVo.CadGeos.v2.CadTypeConst.SpcStr + nValLim.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr) < 0)
                      {
                        // rendo non valido
                        onRedamo = true;
                      }
                      else
                      if (mdlWrk.IsCustom > 0 && lpBufU.IndexOf(RalneVo.CadGeos.v2.CadStr.SBUFCST) >= 0 && lpBufU.IndexOf(RalneVo.CadGeos.v2.CadTypeConst.SpcStr + nValLim.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr) >= 0)
                      {
                        // rendo non valido
                        onRedamo = true;
                      }
                    }
                  }
                }
              }

              // ultima fase abilito o meno
              if (nCntSetta07 <= 0 && sCodWrk == 2020)
              {
                // rendo non valido
                onRedamo = true;
              }
              else
              {
                if (sCodWrk == 2021 && (nModeHWDraw > 0 || nShwDefMinW == 0))
                {
                  // rendo non valido
                  onRedamo = true;
                }
                else
                if (sCodWrk == 2021 && nCntSetta07 <= 0 && nShwDefMinW < 2)
                {
                  // rendo non valido
                  onRedamo = true;
                }
                else
                if (m_isFunzCustom == false && sCodWrk >= 2701 && sCodWrk <= 2800)
                {
                  // rendo non valido
                  onRedamo = true;
                }
                else
                if ((nModeHWCad == 0 || onValkt == false) && sCodWrk == 2224)
                {
                  // rendo non valido
                  onRedamo = true;
                }
              }

              // eventuale applicazione abilitazioni
              if (onRedamo == false && nModeHWCad == 0)
              {
                // provo a farlo solo sulla terminale
                stXInit = mdlWrk.FieldLimitaApplica("u-qyu4");

                // OK se valida
                if (string.IsNullOrEmpty(stXInit) == false)
                {
                  // codice da attivare o meno in terminale
                  nValLim = (short)RalneVo.CadGeos.v2.CadType.CastToInt(stXInit, -1);

                  // ok
                  if (nValLim > 0)
                  {
                    // rendo non valido
                    onRedamo = true;
                  }
                }
              }

              // sde rendo non valido
              if (onRedamo)
              {
                // rendo non attiva la lavorazione
                mdlWrk.Abilita = RalneVo.CadModel.v2.enKindWnd.NotShow;
              }
            }

            // ok prossimo
            sCntWrk++;
          }

          // ricalcolo numero di lavorazioni correnti
          nLenghtWork = (short)outerCadWorks.CountWorks;

          // verifico se ho INCC/INC /WJS tenendo conto degli override
          arValspr[0] = m_stInidefPoint;
          // Overrides come from two space-separated lists; only the first 25 pieces of each are
          // read by Split.
          arValspr[1] = m_stInidefSetup;

          // verifico
          if (nLenghtWork > 0)
          {
            // verifico se ho WJS/JS
            if (string.IsNullOrEmpty(arValspr[0]) == false || string.IsNullOrEmpty(arValspr[1]) == false)
            {
              // mando in ciclo
              sCntWrk = 0;
              // Both tables are cleared so an empty name at slot 0 marks a list with no entries.
              while (sCntWrk <= 1)
              {
                // azzero
                sCtrLst = 0;
                while (sCtrLst < nIndSet)
                {
                  // azzero
                  lpRetSet07[sCntWrk, sCtrLst] = string.Empty;
                  lpRetSet08[sCntWrk, sCtrLst] = string.Empty;
                  lpRetSet09[sCntWrk, sCtrLst] = 0;
                  sCtrLst++;
                }

                // ok prossimo
                sCntWrk++;
              }

              // attivo elaborazione  parametri
              sCntWrk = 0;
              while (sCntWrk <= 1)
              {
                // verifico
                if (string.IsNullOrEmpty(arValspr[sCntWrk]) == false)
                {
                  // azzero
                  nValLim = 0;

                  // mando in ciclo
                  foreach (string stLstValprs in arValspr[sCntWrk].Split(new char[] { ' ' }, nIndSet, StringSplitOptions.RemoveEmptyEntries))
                  {
                    // verifico
                    if (string.IsNullOrEmpty(stLstValprs) == false)
                    {
                      // normalizzo stringa
                      stXInit = stLstValprs.Trim().ToLower();
                      stXInit = stXInit.Replace(RalneVo.CadGeos.v2.CadTypeConst.SpcStr, string.Empty);

                      // verifico se ok
                      if (string.IsNullOrEmpty(stXInit) == false && stXInit.IndexOf('#') == 0)
                      {
                        // ottengo posizione separatore
                        nCntCmps = stXInit.IndexOf('=');
                        // The '=' must follow at least one name character; "#=x" and entries
                        // without '=' are ignored.
                        if (nCntCmps > 0)
                        {
                          // ottengo 
                          stValPars = stXInit.Substring(1, nCntCmps - 1);
                          if (string.IsNullOrEmpty(stValPars) == false)
                          {
                            // assegno 
                            stXInit = (stXInit.Substring(++nCntCmps));
                            if (string.IsNullOrEmpty(stXInit) == false)
                            {
                              // mando in ciclo
                              nCntCmps = 0;
                              // A name already stored in this list is dropped, so the first
                              // occurrence of a name wins.
                              while (nCntCmps < nValLim)
                              {
                                // ottengo
                                if (string.Compare(lpRetSet07[sCntWrk, nCntCmps], stValPars) == 0)
                                {
                                  // esco
                                  stValPars = string.Empty;
                                  break;
                                }

                                // ok prossimo
                                nCntCmps++;
                              }
                            }

                            // verifico finale
                            if (string.IsNullOrEmpty(stValPars) == false)
                            {
                              // determino tipo confronto
                              if ((stXInit.StartsWith("s'") && stXInit.EndsWith("'+"))
                                  || (stXInit.StartsWith("p\"") && stXInit.EndsWith("\"=")))
                              {
                                // assegno 
                                lpRetSet09[sCntWrk, nValLim] = (stXInit.StartsWith("s'")) ? (short)1 : (short)2;

                                // depuro
                                if (stXInit.Length > 2)
                                  stXInit = stXInit.Substring(1, stXInit.Length - 2);
                                else
                                  stXInit = string.Empty;
                              }
                              else
                              if (stXInit.StartsWith("m'") || stXInit.StartsWith("c\""))
                              {
                                // assegno 
                                lpRetSet09[sCntWrk, nValLim] = (stXInit.StartsWith("m'")) ? (short)1 : (short)2;

                                // depuro
                                if (stXInit.Length > 2)
                                  stXInit = stXInit.Substring(2, stXInit.Length - 2);
                                else
                                  stXInit = string.Empty;
                              }
                              else
                              if (string.IsNullOrEmpty(stXInit))
                              {
                                // skip
                                continue;
                              }

                              // aggiungo
                              lpRetSet07[sCntWrk, nValLim] = stValPars;
                              lpRetSet08[sCntWrk, nValLim] = stXInit;
                              nValLim++;
                            }
                          }
                        }
                      }
                    }
                  }
                }

                // ok prossimo
                sCntWrk++;
              }

              // verifico elaborazione se ho match
              if (string.IsNullOrEmpty(lpRetSet07[0, 0]) == false || string.IsNullOrEmpty(lpRetSet07[1, 0]) == false)
              {
                // mando in ciclo
                sCntWrk = 1;
                // Overrides apply to visible works other than m_CodeInidef; intaglio sub-types 0
                // and 1 use the external and internal list, and internal profiles of sub-type
                // above 1 are left untouched.
                while (sCntWrk <= nLenghtWork)
                {
                  // reperisco la lavorazione ed il suo codice
                  mdlWrk = outerCadWorks.GetWork(sCntWrk);
                  if (mdlWrk != null && mdlWrk.Abilita != RalneVo.CadModel.v2.enKindWnd.NotShow)
                  {
                    // reperisco campi da util
                    sCodWrk = mdlWrk.Codice;
                    enTypeWork = mdlWrk.Tipo;

                    // tratttamento per WJS
                    if (sCodWrk != m_CodeInidef)
                    {
                      // verifico tipo
                      if (enTypeWork == RalneVo.CadModel.v2.enTipoLav.Profilato_IC || enTypeWork == RalneVo.CadModel.v2.enTipoLav.Profilato_EC || enTypeWork == RalneVo.CadModel.v2.enTipoLav.Intaglio)
                      {
                        // tratattamento per WJS
                        if (enTypeWork == RalneVo.CadModel.v2.enTipoLav.Profilato_IC && mdlWrk.SottoTipo > 1)
                        {
                        }
                        else
                        {
                          // gestione su extended
                          if (enTypeWork == RalneVo.CadModel.v2.enTipoLav.Intaglio)
                          {
                            // ottengo
                            if (mdlWrk.SottoTipo == 0)
                              enTypeWork = RalneVo.CadModel.v2.enTipoLav.Profilato_EC;
                            else
                            if (mdlWrk.SottoTipo == 1)
                              enTypeWork = RalneVo.CadModel.v2.enTipoLav.Profilato_IC;
                          }

                          // determino lista
                          if (enTypeWork == RalneVo.CadModel.v2.enTipoLav.Profilato_EC || enTypeWork == RalneVo.CadModel.v2.enTipoLav.Profilato_IC)
                          {
                            // setto indice
                            nCntCmps = (enTypeWork == RalneVo.CadModel.v2.enTipoLav.Profilato_EC) ? 0 : 1;

                            // ciclo se ho match
                            if (string.IsNullOrEmpty(lpRetSet07[nCntCmps, 0]) == false)
                            {
                              // ciclo
                              sCtrLst = 1;
                              // Parameters are walked from 1 until SetParameter fails; each one's
                              // FldDefault rule name is matched against the list.
                              stValPars = RalneVo.CadModel.v2.CadDBModel.FldDefault;

                              // mando in ciclo
                              while (mdlWrk.SetParameter(RalneVo.CadModel.v2.enEdiPosition.InParam, (int)sCtrLst))
                              {
                                // riposiziono primo flag
                                sCtrLst++;

                                // reperisco campo default
                                stXInit = mdlWrk.FieldRulesParameter(stValPars);
                                if (string.IsNullOrEmpty(stXInit) == false)
                                {
                                  // accorpo
                                  stXInit = stXInit.ToLower();

                                  // ciclo
                                  nValLim = 0;
                                  while (nValLim < nIndSet)
                                  {
                                    // ottengo
                                    if (string.IsNullOrEmpty(lpRetSet07[nCntCmps, nValLim]))
                                      break;
                                    else
                                    if (string.Compare(stXInit, lpRetSet07[nCntCmps, nValLim]) == 0)
                                    {
                                      // reperisco modo view
                                      RalneVo.CadModel.v2.enViewMode onSta00 = mdlWrk.ViewParameter;
                                      enFormatPar = mdlWrk.FormatParameter;

                                      // verifico se da elaborare
                                      if (onSta00 != RalneVo.CadModel.v2.enViewMode.VnrStd || enFormatPar == RalneVo.CadModel.v2.enEdiVariable.Evt)
                                        break;

                                      // modifico flag
                                      mdlWrk.ViewParameter = (RalneVo.CadModel.v2.enViewMode)lpRetSet09[nCntCmps, nValLim];

                                      // assegno default
                                      mdlWrk.DefaultParameter = lpRetSet08[nCntCmps, nValLim];

                                      break;
                                    }

                                    // ok prossimo
                                    nValLim++;
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }

                  // ok prossimo
                  sCntWrk++;
                }
              }
            }
          }
        }
      }

      // -----------------
      // aggiorno con INCC/INC per TMP
      // -----------------
      stValPars = string.Empty;
      // The four strings built below are passed to CloseInitTecno; each is a space-separated token
      // list with a leading space added at the end when non-empty.
      stXInit = string.Empty;
      string stValSec = string.Empty;
      string stValGeo = string.Empty;
      string stValprs = string.Empty;

      // ricalcolo numero di lavorazioni correnti
      nLenghtWork = (short)outerCadWorks.CountWorks;

      // mando in ciclo
      sCntWrk = 1;
      // This pass runs over all visible works regardless of instance type, so it also sees the
      // effect of the hiding above.
      while (sCntWrk <= nLenghtWork)
      {
        // reperisco la lavorazione ed il suo codice
        mdlWrk = outerCadWorks.GetWork(sCntWrk);
        if (mdlWrk != null && mdlWrk.Abilita != RalneVo.CadModel.v2.enKindWnd.NotShow)
        {
          // reperisco campi da util
          sCodWrk = mdlWrk.Codice;
          enTypeWork = mdlWrk.Tipo;

          // reperisco campi da util
          if ((sCodWrk >= 1 && sCodWrk <= 1000) || (sCodWrk >= 3001 && sCodWrk <= 5000) || (sCodWrk >= 1001 && sCodWrk <= 2000))
          {
            short tW06D13 = 0;

            // se ho tendina attiva
            stXInit = mdlWrk.FieldLimitaApplicaGeo(RalneVo.CadModel.v2.CadDBModel.FldGeo06D13);
            if (short.TryParse(stXInit, out tW06D13) == false)
              tW06D13 = 0;
            // A valid target different from the work itself is recorded as a "target work" pair,
            // e.g. target 12 for work 40 appends "12 40 ".
            if (tW06D13 > 0 && tW06D13 != sCodWrk)
            {
              // settore consentito
              if ((tW06D13 >= 1 && tW06D13 <= 1000) || (tW06D13 >= 3001 && tW06D13 <= 5000) || (tW06D13 >= 1001 && tW06D13 <= 2000))
              {
                // elaboro stringa limitazione
                stValSec += tW06D13.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr + sCodWrk.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr;
              }
            }

            // se ho tendina attiva
            stXInit = mdlWrk.FieldLimitaApplicaGeo(RalneVo.CadModel.v2.CadDBModel.FldGeo21D13);
            if (short.TryParse(stXInit, out tW06D13) == false)
              tW06D13 = 0;
            if (tW06D13 > 0 && tW06D13 != sCodWrk)
            {
              // settore consentito
              if ((tW06D13 >= 1 && tW06D13 <= 1000) || (tW06D13 >= 3001 && tW06D13 <= 5000) || (tW06D13 >= 1001 && tW06D13 <= 2000))
              {
                // elaboro stringa limitazione
                stValGeo += tW06D13.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr + sCodWrk.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr;
              }
            }

            // regole
            byte onAuxSec = 0;
            byte onAuxGeo = 0;

            // mando in ciclo regole
            sCtrLst = 1;
            // Each work code is listed at most once per rule field: the scan stops recording a
            // field after the first parameter that has it and ends when both are found.
            while (mdlWrk.SetParameter(RalneVo.CadModel.v2.enEdiPosition.InParam, (int)sCtrLst))
            {
              // riposiziono primo flag
              sCtrLst++;

              // eseguo
              if (onAuxSec == 0)
              {
                // aggancio
                stXInit = mdlWrk.FieldRulesParameter(RalneVo.CadModel.v2.CadDBModel.FldGeo06D13);
                if (string.IsNullOrEmpty(stXInit) == false)
                {
                  // accorpo
                  stValPars += sCodWrk.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr;

                  // disattivo
                  onAuxSec = 1;
                }
              }

              // eseguo
              if (onAuxGeo == 0)
              {
                // aggancio
                stXInit = mdlWrk.FieldRulesParameter(RalneVo.CadModel.v2.CadDBModel.FldGeo21D13);
                if (string.IsNullOrEmpty(stXInit) == false)
                {
                  // accorpo
                  stValprs += sCodWrk.ToString() + RalneVo.CadGeos.v2.CadTypeConst.SpcStr;

                  // disattivo
                  onAuxGeo = 1;
                }
              }

              // esco se completo
              if (onAuxSec > 0 && onAuxGeo > 0)
                break;
            }
          }
        }

        // ok prossimo
        sCntWrk++;
      }

      // accorpo spazio
      if (stValSec.Length > 0)
        stValSec = stValSec.Insert(0, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);
      if (stValPars.Length > 0)
        stValPars = stValPars.Insert(0, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);
      if (stValGeo.Length > 0)
        stValGeo = stValGeo.Insert(0, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);
      if (stValprs.Length > 0)
        stValprs = stValprs.Insert(0, RalneVo.CadGeos.v2.CadTypeConst.SpcStr);

      // chiudo inizializzazione TECNOLOGIA
      ((ALBPIECEOPLib.IPieceInit)pezzo).CloseInitTecno(stValSec, stValPars, stValGeo, stValprs);
    }

    #endregion
  }
}
