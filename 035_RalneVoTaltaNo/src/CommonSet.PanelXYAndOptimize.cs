/*
 * Static helpers shared by the program's panels: they turn piece parameters into tagged text, read
 * up to three lengths from a dimension string into a point, keep the XY panel state and its
 * auxiliary snap points, check strings that may hold a number or a variable, and drive an
 * optimizer reached through COM. Parameter lookups and variable resolution all go through
 * mCadPiece. OpenPanelXY sets the panel flags, and AzzeraApprendimentoQuota, called by
 * ClosePanelXY, clears them; the one-argument OpenPanelXY reads defaults stored earlier by
 * InitializeForXYForm. The optimizer methods share static argument and result fields, and
 * OptimizeIsVerbose and OptimizePrg act only on a live instance in mClsOptimize, which UpdateOpti
 * creates.
 */
using System;
using System.Windows.Forms;
using System.IO;
using RalneVo.CadLibrary;
using RalneVo.CadGeos;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece;
using RalneVo.CadPiece.v2;
using RalneVo.CadLabel;
using RalneVo.CadPanelDraw;
using RalneVo.CadPanelDraw.v2;
using DataWork = RalneVo.CadDataWork;
using Dlg = RalneVo.CadDialogs;


using System.Timers;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadEditControl;
using RalneVo.CadTecno;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
  static partial class CommonSet
  {
    #region ---Proc generali
    /// <summary>
    /// Builds text from stStatus, a ':'-separated list of name-id items such as "W-120". Each id is
    /// looked up as a parameter of list nList (program and key 0) through mCadPiece.GetParLav, and
    /// each parameter found adds one "name value" entry built with the TAG9W_ markers. Empty input
    /// returns empty. Items that have no name, have a non-positive or unparsable id, or whose
    /// lookup returns non-zero add nothing.
    /// </summary>
    internal static string TestoCustom(Int16 nCode, string stStatus, Int16 nList)
    {
      if (String.IsNullOrEmpty(stStatus)) return String.Empty;
      // Decimals for lengths follow the program unit: mDecMM when mPrgUnit is 0, otherwise
      // mDecINCH.
      Int16 iDigit = (mPrgUnit == 0 ? mDecMM : mDecINCH);
      // testo aggiuntivo da e per i.p.m.
      CadPiece.v2.PieceAddressLav curAddr = new CadPiece.v2.PieceAddressLav();
      curAddr.nList = nList;
      curAddr.numProg = 0;
      curAddr.numKey = 0;
      // The same par is reused for every item, and each lookup sets nID first.
      CadPiece.v2.PieceOnePar par = new CadPiece.v2.PieceOnePar();
      string stNew = "", stTpp = "";
      // scorre la stringa formato <et-value:ec-value> :
      //  - cerca i parametri datatable dei quali è noto il codie-id
      foreach (string stSplit in stStatus.Trim().Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries))
      {
        if (String.IsNullOrEmpty(stSplit)) continue;
        int j = stSplit.IndexOf('-');
        // j < 1 rejects both a missing '-' and an empty name before it.
        if (j < 1) continue;
        string stName = stSplit.Substring(0, j);
        // When the parse fails, TryParse sets j to 0, so the next test skips the item.
        Int32.TryParse(stSplit.Substring(j + 1), out j);
        if (j <= 0) continue;
        par.nID = j;
        if (mCadPiece.GetParLav(curAddr, ref par) != 0) continue;
        // Type 1 values are written as integers; the cast truncates, so 12.9 becomes 12.
        if (par.nTipo == 1)
        {
          stNew += TAG9W_1;
          stNew += stName + TAG9W_2 + ((long)par.numValue).ToString() + TAG9W_3;
        }
        else if (par.nTipo == 2 && !String.IsNullOrEmpty(par.stValue) && par.nID == 8350)
        {
          int idxMy8350 = -1;
          // Parameter 8350 holds ';'-separated values. A name such as "W.2" selects element 2 when
          // that index lies in 0..MaxVarsJ-1. A name with no dot, one ending in ".8350" or one
          // with an out-of-range index keeps the whole text.
          if (stName.IndexOf('.') > 0 && !stName.EndsWith(".8350"))
            idxMy8350 = RalneVo.CadGeos.v2.CadType.CastToInt(stName.Substring(1 + stName.IndexOf('.')), -1);
          if (idxMy8350 >= 0 && idxMy8350 < CadPiece.v2.CadPezzo.MaxVarsJ)
          {
            stName = stName.Substring(0, stName.IndexOf('.'));
            par.numValue = 0;
            // The split is capped at idx+2 pieces, so later elements stay joined in the last piece
            // and element idx is unchanged. For "W.2" and "10;20;30;40;50" the pieces are 10, 20,
            // 30 and "40;50", and the entry is W with 30 formatted. A missing or empty element
            // gives 0.
            string[] stsp = par.stValue.Split(new char[] { ';' }, idxMy8350 + 2);
            if (stsp != null && stsp.Length > idxMy8350 && !String.IsNullOrEmpty(stsp[idxMy8350]))
              par.numValue = RalneVo.CadGeos.v2.CadType.CastToDbl(stsp[idxMy8350], 0);
            stNew += TAG9W_1;
            stNew += stName + TAG9W_2 + FormattaQuota(par.numValue, iDigit, false) + TAG9W_3;
          }
          else
          {
            // Here the whole 8350 text is written, with TAG9W_4 between name and value and no
            // leading TAG9W_1.
            stNew += stName + TAG9W_4 + par.stValue + TAG9W_3;
          }
        }
        else if (mViewNesting && nList == 0 && nCode == mCopSUBNEST && par.nID == 8098 && par.nTipo == 2)
        {
          stTpp = (!String.IsNullOrEmpty(par.stValue) ? par.stValue : par.stData);
          if (!String.IsNullOrEmpty(stTpp))
          {
            j = -1;
            // Without shape-file lines, the text stays as read, full path included.
            if (_tmpShapeFile != null && _tmpShapeFile.GetLength(0) > 0)
            {
              // Only the file-name part is compared, case-insensitively, with the end of each
              // _tmpShapeFile line, and j ends as the index of the first match.
              stTpp = System.IO.Path.GetFileName(stTpp);
              foreach (string szLine in _tmpShapeFile)
              {
                j++;
                if (String.IsNullOrEmpty(szLine) || !szLine.EndsWith(stTpp, StringComparison.CurrentCultureIgnoreCase)) continue;
                ClassSquare.NEST_ROW oneRow = new ClassSquare.NEST_ROW();
                // That line index is used as the nest-row index. If the row can't be read, the
                // file name stays as the text.
                if (!m_CadNesting.Square.GetIdxRow(j, ref oneRow)) break;
                stTpp = oneRow.label;
                break;
              }
            }
            stNew += TAG9W_1;
            stNew += stName + TAG9W_2 + stTpp + TAG9W_3;
          }
        }
        else if (par.nTipo == 2)
        {
          // Other text parameters prefer stValue over stData and add nothing when both are empty.
          if (!String.IsNullOrEmpty(par.stValue) || !String.IsNullOrEmpty(par.stData))
          {
            stNew += TAG9W_1;
            stNew += stName + TAG9W_2 + (!String.IsNullOrEmpty(par.stValue) ? par.stValue : par.stData) + TAG9W_3;
          }
        }
        else
        {
          // Any other type is written as a length with iDigit decimals.
          stNew += TAG9W_1;
          stNew += stName + TAG9W_2 + FormattaQuota(par.numValue, iDigit, false) + TAG9W_3;
        }
      }
      // finito !
      return stNew;
    }

    /// <summary>
    /// Reads up to three length components (x, y, z) from stQuote into pntQuote and returns only
    /// the tags of the components present, not their values. Components pass through the shared
    /// arrStr buffer at slots nidxStart..nidxStart+2, overwriting what those slots held. A
    /// nidxStart outside 0..18 falls back to 0, so the highest slot used is 20.
    /// </summary>
    internal static string ExtractInfoDraw(string stQuote, short numSide, ref CAD_PNT3D pntQuote, Int32 nidxStart = 0)
    { // estrae le variabili stringa per il draw  ed i length sn(sl)(sm)
      // per il calcolo dimensionale e crea la stringa di ricostruzione intera
      pntQuote.PntReset();
      if (String.IsNullOrEmpty(stQuote)) return "";
      string ret = "";
      Int32 nInit = (nidxStart < 0 || nidxStart > 18 ? 0 : nidxStart);
      // The tagged form is tried first: each component is the field after tagSEMIC, tagUP or
      // tagDOWN, ended by tagCOMMA.
      CadStr.SbufToOneField(stQuote, tagSEMIC, tagCOMMA, ref arrStr[nInit + 0]);
      CadStr.SbufToOneField(stQuote, tagUP, tagCOMMA, ref arrStr[nInit + 1]);
      CadStr.SbufToOneField(stQuote, tagDOWN, tagCOMMA, ref arrStr[nInit + 2]);
      Int32 i = 0; bool bHeadFlag = true; string stTags;
      // When no tagged field is found, the string is read as space-separated values, so "10 20 5"
      // fills x, y and z. The split limit of 3 leaves any further text in the third piece.
      if (String.IsNullOrEmpty(arrStr[nInit + 0]) && String.IsNullOrEmpty(arrStr[nInit + 1]) && String.IsNullOrEmpty(arrStr[nInit + 2]))
      { // stringa cosi come proviene da pannello PREDEF
        i = 0; bHeadFlag = false;
        foreach (string tst in stQuote.Split(new char[] { ' ' }, 3))
        {
          if (!String.IsNullOrEmpty(tst))
            arrStr[nInit + i] = tst;
          // i advances for empty pieces too, so a piece's position decides its axis.
          if ((++i) > 2) break;
        }
      }
      // testa gli elementi della stringa
      stTags = (bHeadFlag ? tagSEMIC : tagSPACE);
      i = 0;
      for (; i < 3; i++)
      {
        double dLen = 0.0;
        // A missing component keeps its reset coordinate and adds no tag; tagged x and z alone
        // return tagSEMIC followed by tagDOWN.
        if (!String.IsNullOrEmpty(arrStr[nInit + i]))
        { // testa numero
          arrStr[nInit + i] = arrStr[nInit + i].ToLowerInvariant();
          // A literal number is parsed directly, and any other text is resolved as a variable for
          // side numSide.
          if (CadType.IsNumeric(arrStr[nInit + i], false))
            dLen = CadType.CastToDbl(arrStr[nInit + i], 0);
          else
          { // testa var o numero stringa [null == off]
            Int16 nOut = mCadPiece.ResolStrPar(arrStr[nInit + i], ref dLen, 0, numSide);
            if (nOut != 0)
            { // error! ferma la logica
              // If resolution fails, the error is shown with the text quoted by TAG1_CHAR and the
              // method returns empty, leaving pntQuote with only the components already read.
              ShowError(null, nOut, TAG1_CHAR + arrStr[nInit + i] + TAG1_CHAR, "", "", true);
              return String.Empty;
            }
          }
          // costruisce il punto
          if (i == 0) pntQuote.x = dLen;
          else if (i == 1) pntQuote.y = dLen;
          else pntQuote.z = dLen;
          //
          ret += stTags;
        }
        // calcola il successivo tag
        if (i == 0)
          stTags = (bHeadFlag ? tagUP : tagRIGHT);
        else
          stTags = (bHeadFlag ? tagDOWN : tagLEFT);
      }//for
      //
      return ret;
    }

    // apri panel
    internal static void OpenPanelXY(bool bSnapGrid, bool bEnd, bool bBuildXY, Int16 cBuildXY, bool bKeysBuild)
    {
      // Opens the panel with the given snap, end, build and key options, and clears plane,
      // entry-build, bZetaCmd and popup state left from an earlier use.
      mbApprendiQuotaXY = true;
      mbSnapQuotaXY = bSnapGrid;
      mbEndQuotaXY = bEnd;
      mbBuildXY = bBuildXY;
      mcountBuildXY = cBuildXY;
      mbKeysBuild = bKeysBuild;
      mbEntryBuild = false;
      mbsPlaneQuotaXY = String.Empty;
      bZetaCmd = false;
      mbPopupXY = false;
      mbsPlaneCmd = String.Empty;
    }

    // apri panel
    internal static void OpenPanelXY(Int16 cBuildXY)
    {
      // Takes its options from the mF defaults, so InitializeForXYForm must have run for them to
      // hold the form's settings.
      mbApprendiQuotaXY = true;
      mbSnapQuotaXY = mFSnapQuotaXY;
      mbEndQuotaXY = mFEndQuotaXY;
      mbBuildXY = mFBuildXY;
      mcountBuildXY = cBuildXY;
      mbKeysBuild = mFKeysBuild;
      mbEntryBuild = false;
      mbsPlaneQuotaXY = String.Empty;
      bZetaCmd = false;
      mbPopupXY = false;
      mbsPlaneCmd = String.Empty;
    }

    // prime inizializzazioni dal Form
    internal static void InitializeForXYForm(bool bSnapGrid, bool bEnd, bool bBuildXY, bool bKeysBuild)
    {
      // Only stores the defaults read by OpenPanelXY(Int16); it does not open the panel.
      mFSnapQuotaXY = bSnapGrid;
      mFEndQuotaXY = bEnd;
      mFBuildXY = bBuildXY;
      mFKeysBuild = bKeysBuild;
    }

    /// <summary>
    /// inizializza i punti per i puntamenti ausiliari [configurabili]
    /// e disattivati
    /// </summary>
    /// <param name="nPnt">quanti punti</param>
    /// <param name="dMarker">marker size</param>
    internal static void InitAuxSnap(Int16 nPnt, double dMarker)
    {
      // The count is stored as given, while all 20 slots are reset, so mAuxSnap needs at least 20
      // entries and no earlier point survives.
      numAuxSnap = nPnt;
      dimAuxMarker = dMarker;
      for (Int32 i = 0; i < 20; i++)
        mAuxSnap[i].PntReset(); // azzera la mAuxSnap
    }
    /// <summary>
    /// idem ma testa il marker in relazione a 
    /// draw area
    /// </summary>
    /// <param name="nPnt"></param>
    /// <param name="dMarker"></param>
    internal static void InitAuxSnap(Int16 nPnt, double dMarker, CAD_RECT3D rect)
    {
      // The marker is made positive and capped at half the rectangle's width and height, and at
      // 30% of each with 8 or more points. For a 100 x 40 rectangle, 8 points and marker 25, the
      // cap 20 applies first, then 12 (0.3 x 40).
      double dMrk = Math.Abs(dMarker);
      if (dMrk > rect.DIMX * 0.5) dMrk = rect.DIMX * 0.5;
      if (dMrk > rect.DIMY * 0.5) dMrk = rect.DIMY * 0.5;
      if (nPnt >= 8 && dMrk > rect.DIMX * 0.3) dMrk = rect.DIMX * 0.3;
      if (nPnt >= 8 && dMrk > rect.DIMY * 0.3) dMrk = rect.DIMY * 0.3;
      InitAuxSnap(nPnt, dMrk);
      // A count of 0 only clears the points.
      if (nPnt == 0) return;
      // in UNITA' puntamenti ausiliari
      Int16 nPA = 0;
      CAD_PNT3D pntMC = new CAD_PNT3D(rect.MC);
      // Points are filled in this order: the centre for 1, 5 or more than 8; the four corners for
      // 4 or more; the four edge midpoints for 8 or more. So 1, 4, 5 and 8 give that many points
      // and 9 or more give 9, while 2 and 3 fill none and 6 and 7 fill only the corners.
      if (nPnt == 1 || nPnt == 5 || nPnt > 8) mAuxSnap[nPA++].PntSet(pntMC.x, pntMC.y, 0);
      if (nPnt >= 4)
      {
        mAuxSnap[nPA++].PntSet(rect.LX, rect.LY, 0);
        mAuxSnap[nPA++].PntSet(rect.UX, rect.UY, 0);
        mAuxSnap[nPA++].PntSet(rect.LX, rect.UY, 0);
        mAuxSnap[nPA++].PntSet(rect.UX, rect.LY, 0);
      }
      if (nPnt >= 8)
      {
        mAuxSnap[nPA++].PntSet(rect.LX, (rect.LY + rect.UY) * 0.5, 0);
        mAuxSnap[nPA++].PntSet(rect.UX, (rect.LY + rect.UY) * 0.5, 0);
        mAuxSnap[nPA++].PntSet((rect.LX + rect.UX) * 0.5, rect.LY, 0);
        mAuxSnap[nPA++].PntSet((rect.LX + rect.UX) * 0.5, rect.UY, 0);
      }
    }

    internal static void ClosePanelXY(bool bResetSnap, bool bResetAux)
    {
      // Ends the panel state first. Snap modes and auxiliary points are cleared only on request,
      // the latter through InitAuxSnap with count and marker 0.
      AzzeraApprendimentoQuota("", false);
      if (bResetSnap)
      {
        mSnapPoints = false;
        mSnap3D = false;
        mSnapSide = false;
      }
      if (bResetAux)
        InitAuxSnap(0, 0.0);
    }

    internal static void AzzeraApprendimentoQuota(string bsPlane, bool bModePlane)
    {
      // Turns off the panel flag, mouse-wheel handling and the cursor mode. It stores bsPlane as
      // the plane and bModePlane as the entry-build mode, and clears build, key, popup and
      // axis-lock state.
      mbApprendiQuotaXY = false;
      mHandleMouseWhell = false;
      mApprendiCursor = enCursors.enNone;
      mbsPlaneQuotaXY = bsPlane;
      mbEntryBuild = bModePlane;
      mbBuildXY = false;
      mbKeysBuild = false;
      mbPopupXY = false;
      mSnapLockX = false;
      mSnapLockY = false;
    }

    /// <summary>
    /// testa la stringa per qualificare:
    /// - se dEVE essere numerica secca
    /// - se genericamente puo' avere una var
    /// - se ritorna vuoto [oneDefault] 
    /// NB: - NON TORNA VALORE DI RIUSCITA
    /// ATTENZIONE: restituice in caso di var, la minuscola
    /// </summary>
    /// <param name="oneSt"></param>
    /// <param name="oneDefault"></param>
    /// <returns></returns>
    internal static string CastStringParameter(string oneSt, string oneDefault = "")
    {
      // Returns oneDefault for empty input or for text that is neither a number nor a variable
      // mCadPiece resolves with side -2. Otherwise it returns the trimmed lowercase text itself,
      // not its value: " 12.5 " gives "12.5".
      if (String.IsNullOrEmpty(oneSt)) return oneDefault;
      string stVal = oneSt.Trim().ToLowerInvariant();
      if (CadType.IsNumeric(stVal, false)) return stVal;
      Double dVal = 0.0;
      if (mCadPiece.ResolStrPar(stVal, ref dVal, 0, -2) != 0)
        return oneDefault;
      return stVal; // var include eventuale R# 
    }

    /// <summary>
    /// testa un parametro stringa, restituendo il valore double
    /// derivato ed il suo stato di logica/validità
    /// In ingresso le variabili devono essere ingotte
    /// oneSt (must be string variable)
    /// </summary>
    internal static bool TestStringParameter(string oneSt, ref Double dValue, IWin32Window owner = null)
    { // no empty and no verbose
      // Every string overload ends in the seven-argument version; this one has no empty message
      // and no title, and shows nothing.
      return CommonSet.TestStringParameter(oneSt, 0, String.Empty, false, owner, ref dValue);
    }
    /// <summary>
    /// testa un parametro stringa, restituendo il valore double
    /// derivato ed il suo stato di logica/validità
    /// e lo stato di ritorno da mCadPiece
    /// </summary>
    internal static bool TestStringParameter(string oneSt, ref Double dValue, ref Int16 nError)
    { // no empty and no verbose
      // The same quiet check, also handing back the mCadPiece error code.
      return TestStringParameter(oneSt, 0, String.Empty, false, null, ref dValue, ref nError);
    }
    /// <summary>
    /// testa un parametro stringa ma non restituisce il double
    /// caso CMD => Apri variabile
    /// </summary>
    internal static bool TestStringParameter(string oneSt, string szTitle, bool bVerbose, IWin32Window owner)
    { // no value
      double dVal = 0.0;
      // Only validity is wanted here; the value is discarded.
      return TestStringParameter(oneSt, 0, szTitle, bVerbose, owner, ref dVal);
    }
    internal static bool TestStringParameter(string oneSt, Int32 idIsEmpty, string szTitle, bool bVerbose, IWin32Window owner)
    { // no value
      double dVal = 0.0;
      return TestStringParameter(oneSt, idIsEmpty, szTitle, bVerbose, owner, ref dVal);
    }
    internal static bool TestStringParameter(string oneSt, Int32 idIsEmpty, string szTitle, bool bVerbose, IWin32Window owner, ref Double dValue)
    {
      short nError = 0;
      return TestStringParameter(oneSt, idIsEmpty, szTitle, bVerbose, owner, ref dValue, ref nError);
    }
    internal static bool TestStringParameter(string oneSt, Int32 idIsEmpty, string szTitle, bool bVerbose, IWin32Window owner, ref Double dValue, ref Int16 nError)
    {
      // The text inside the empty message that is replaced by szTitle.
      const string szEmpty = "Empty string";
      dValue = 0.0;
      nError = 0;
      string st;
      Int16 nRet;
      // Empty input fails in every case, with nError 0. Message idIsEmpty is read anyway but shown
      // only when idIsEmpty is positive and bVerbose is set.
      if (String.IsNullOrEmpty(oneSt))
      { // emetti un generico empty
        st = LeggiMessaggio(idIsEmpty, false);
        if (st.IndexOf(szEmpty) >= 0) st = st.Replace(szEmpty, szTitle);
        if (idIsEmpty > 0 & bVerbose) // use custom text
        {
          if (owner != null)
            MessageShow(owner, st, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
          else
            MessageShow(null, st, szTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
        }
        return false;
      }
      // to valore
      st = oneSt.Trim().ToLowerInvariant();
      // A plain number succeeds without calling mCadPiece.
      if (CadType.IsNumeric(st, false))
      {
        dValue = CadType.CastToDbl(st, 0);
        return true;
      }
      // testa var
      nRet = mCadPiece.ResolStrPar(st, ref dValue, 0, -2);
      // Other text is resolved as a variable with side -2, and ResolStrPar writes its value into
      // dValue. A non-zero code means failure; it is shown when bVerbose is set and returned in
      // nError.
      if (nRet == 0) return true;
      if (bVerbose)
        CommonSet.ShowError(owner, nRet, "", "", szTitle, true);
      nError = nRet;
      return false;
    }

    /// <summary>
    /// idem, ma testa come arriva di ingresso, oggetto o stringa
    /// </summary>
    /// <param name="oneObj"></param>
    /// <param name="dValue"></param>
    /// <returns></returns>
    internal static bool TestStringParameter(Object oneObj, ref Double dValue, IWin32Window owner)
    {
      // The object overloads turn the object into a string with CastStFromObj and pass it to the
      // matching string overload.
      return TestStringParameter(RalneVo.CadGeos.v2.CadType.CastStFromObj(oneObj), ref dValue, owner);
    }
    internal static bool TestStringParameter(Object oneObj, ref Double dValue, ref Int16 nError)
    {
      return TestStringParameter(RalneVo.CadGeos.v2.CadType.CastStFromObj(oneObj), ref dValue, ref nError);
    }
    internal static bool TestStringParameter(Object oneObj, string szTitle, bool bVerbose, IWin32Window owner)
    {
      return TestStringParameter(RalneVo.CadGeos.v2.CadType.CastStFromObj(oneObj), szTitle, bVerbose, owner);
    }
    internal static bool TestStringParameter(Object oneObj, Int32 idIsEmpty, string szTitle, bool bVerbose, IWin32Window owner)
    {
      return TestStringParameter(RalneVo.CadGeos.v2.CadType.CastStFromObj(oneObj), idIsEmpty, szTitle, bVerbose, owner);
    }
    internal static bool TestStringParameter(Object oneObj, Int32 idIsEmpty, string szTitle, bool bVerbose, IWin32Window owner, ref Double dValue)
    {
      return TestStringParameter(RalneVo.CadGeos.v2.CadType.CastStFromObj(oneObj), idIsEmpty, szTitle, bVerbose, owner, ref dValue);
    }
    internal static bool TestStringParameter(Object oneObj, Int32 idIsEmpty, string szTitle, bool bVerbose, IWin32Window owner, ref Double dValue, ref Int16 nError)
    {
      return TestStringParameter(RalneVo.CadGeos.v2.CadType.CastStFromObj(oneObj), idIsEmpty, szTitle, bVerbose, owner, ref dValue, ref nError);
    }
    #endregion
    #region ---OPTIMIZER---
    /// <summary>
    /// Creates a COM instance of tagOptiClass on oneObject and sends it the configuration path with
    /// an argument string of key flag, current and default language, and szArgs. Returns true only
    /// when the call returns a value read as 0.
    /// </summary>
    internal static bool OptimizeSettings(string szPathConfig, SET_IMPORT oneObject, bool bDestroy, string szArgs)
    {
      oneObject.CreateCom(tagOptiClass, false, false);
      if (oneObject._comObject == null || oneObject._comObject.Instance == null) return false;
      string szWork = "";
      // SS0_WRK leads the string only when mIsChiave is set and mModeKey is above 0.
      if (mIsChiave && mModeKey > 0) szWork += SS0_WRK;
      // The current language comes from mCadLng when it exists, otherwise from mCadSystem.
      szWork += SS0 + (mCadLng != null ? mCadLng.GetLanguage() : mCadSystem.GetLanguage()) +
        SS1 + mCadSystem.GetDefaultLanguage();
      if (!String.IsNullOrEmpty(szArgs))
        szWork += TAG1_COLON + szArgs;
      // Every SS2 in the assembled text becomes TAG1_COLON, so szArgs may use either separator.
      szWork = szWork.Replace(SS2, TAG1_COLON);
      szWork = szWork.Trim();
      // All four arguments go by value. args_thread, modsValue_thread, mods_thread and nRet_thread
      // are static fields that every optimizer call overwrites.
      args_thread = new Object[] { String.Empty, sz_TpaIniMainSection, szPathConfig, szWork };
      modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
      mods_thread = new System.Reflection.ParameterModifier[] { modsValue_thread };
      nRet_thread = oneObject._comObject.InvokeCOMMethod(tagOptiSettings, args_thread, mods_thread);
      // The instance can be released at once because the result is already held in nRet_thread.
      if (bDestroy) oneObject.DestroyCom(false);
      if (nRet_thread == null) return false;
      long lOut = -1;
      Int64.TryParse(nRet_thread.ToString(), out lOut);
      if (lOut != 0) return false;
      return true;
    }

    /// <summary>
    /// Asks a new tagOptiClass instance to split its argument text and returns that text in szArgs,
    /// which stays empty when creation fails or nothing comes back.
    /// </summary>
    internal static bool OptimizeSettings(SET_IMPORT oneObject, bool bDestroy, ref string szArgs)
    {
      szArgs = String.Empty;
      oneObject.CreateCom(tagOptiClass, false, false);
      if (oneObject._comObject == null || oneObject._comObject.Instance == null) return false;
      // split di parte dell'argomento
      bool bExtOpto = false;
      args_thread = new Object[] { bExtOpto, szArgs };
      modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
      // Marking index 1 as by-reference lets the COM method write the text back into
      // args_thread[1], which is read after the call.
      modsValue_thread[1] = true;
      mods_thread = new System.Reflection.ParameterModifier[] { modsValue_thread };
      nRet_thread = oneObject._comObject.InvokeCOMMethod(tagOptiSplitArg, args_thread, mods_thread);
      if (bDestroy) oneObject.DestroyCom(false);
      if (nRet_thread == null) return false;
      if (args_thread[1] != null)
        szArgs = args_thread[1].ToString();
      long lOut = -1;
      Int64.TryParse(nRet_thread.ToString(), out lOut);
      if (lOut != 0) return false;
      return true;
    }

    /// <summary>
    /// Keeps mClsOptimize ready. Without bInit it needs an existing instance; with bInit it creates
    /// and binds a new one. A new instance always gets both the machine setup and the settings,
    /// while an existing one gets each step only when asked. Returns true when no step runs.
    /// </summary>
    internal static bool UpdateOpti(bool bInit, bool bSetMac, bool bSettings)
    {
      if (!bInit)
        if (mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null) return false;

      bool bRet = true, bTest = false;
      if (bInit || mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null)
      {
        mClsOptimize.CreateCom(tagOptiClass, true, true); // crea e lega
        if (mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null) return false;
        bTest = true;
      }
      //
      if (bSetMac || bTest)
      {
        args_thread = new Object[] { String.Empty, sz_TpaIniMainSection };
        modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
        mods_thread = new System.Reflection.ParameterModifier[] { modsValue_thread };
        nRet_thread = mClsOptimize._comObject.InvokeCOMMethod(tagOptiSetMacchina, args_thread, mods_thread);
        bRet = false;
        // The machine step counts as failed when the result is null or not a boolean.
        if (nRet_thread != null) Boolean.TryParse(nRet_thread.ToString(), out bRet);
      }
      // le magic parameters
      if (bSettings || bTest)
      {
        // SS1_WRK replaces SS1 after mszGROUPMASK when either field-attribute mode is above 0.
        string stMsk = mszGROUPMASK + (m_enFieldATTR > 0 || m_enFieldATTRNAMED > 0 ? SS1_WRK : SS1);
        string stApp = "";
        string stTp = "";
        // puo' passare stApp e Stmp con valori VUOTI !!!
        object[] args = new object[] { stMsk, stApp, stTp };
        System.Reflection.ParameterModifier modsValue = new System.Reflection.ParameterModifier(args.Length);
        System.Reflection.ParameterModifier[] mods = new System.Reflection.ParameterModifier[] { modsValue };
        nRet_thread = mClsOptimize._comObject.InvokeCOMMethod(tagOptiSettingsAll, args, mods);
        bool bSet = false;
        if (nRet_thread != null) Boolean.TryParse(nRet_thread.ToString(), out bSet);
        // The result is true only when every step that ran returned true.
        bRet = bRet && bSet;
      }
      //
      return bRet;
    }

    internal static bool OptimizeIsVerbose
    {
      get
      {
        // Without a live instance the getter reads false and the setter does nothing.
        if (mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null) return false;
        nRet_thread = mClsOptimize._comObject.InvokeCOMGetProperty(tagOptiIsVerbose);
        bool bRet = false;
        if (nRet_thread != null) Boolean.TryParse(nRet_thread.ToString(), out bRet);
        return bRet;
      }
      set
      {
        if (mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null) return;
        nRet_thread = mClsOptimize._comObject.InvokeCOMSetProperty(tagOptiIsVerbose, new Object[] { value });
      }
    }

    /// <summary>
    /// Runs the optimizer on szPathFile and stores its nine text outputs in the opti_ fields. It
    /// returns false only when mClsOptimize has no instance, setting message 298 and nError -1, so
    /// callers judge the run by nError, szError and isListError.
    /// </summary>
    internal static bool OptimizePrg(string szPathFile, Int16 fgModo, Int16 fgStore, string szEsclude, ref Int16 nError, ref string szError, ref bool isListError)
    {
      nError = -1;
      szError = String.Empty;
      isListError = false;
      if (mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null)
      {
        szError = LeggiMessaggio(298, false);
        nError = -1;
        return false;
      }
      // Outputs are cleared first so a failed call leaves no text from an earlier run.
      opti_szModeExe = "";
      opti_szDims = "";
      opti_szVarsO = "";
      opti_szVarsV = "";
      opti_szVarsR = "";
      opti_szCstSpec = "";
      opti_szCstOpti = "";
      opti_szCstLink = "";
      opti_szCstInfo = "";
      // The first flag is SS1_WRK when fgModo is positive, and the second when fgModo or fgStore
      // is. mClsOptimize.stArgs follows, and every SS22 is then rewritten as SS8.
      string szArg = SS20 +
                     (fgModo > 0 ? SS1_WRK : SS1) +
                     SS21 +
                     (fgModo > 0 || fgStore > 0 ? SS1_WRK : SS1) +
                     SS8 + mClsOptimize.stArgs;
      szArg = szArg.Replace(SS22, SS8);
      // Thirteen arguments: path and arguments by value at 0 and 1, nine outputs at 2 to 10,
      // szEsclude by value at 11, and the error text at 12.
      args_thread = new Object[] { szPathFile, szArg, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, 
              String.Empty, String.Empty, String.Empty, szEsclude, szError };
      modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
      // Marks the nine outputs and the error text as by-reference so the COM method can fill them.
      for (Int32 j = 2; j <= 10; j++) modsValue_thread[j] = true;
      modsValue_thread[12] = true;
      mods_thread = new System.Reflection.ParameterModifier[] { modsValue_thread };
      Int16 nRet = -1;
      nRet_thread = mClsOptimize._comObject.InvokeCOMMethod(tagOptiAppy, args_thread, mods_thread);
      // A null result keeps nError at -1 and sets message 298. Otherwise nError takes the returned
      // code and each non-null output is copied.
      if (nRet_thread == null) szError = LeggiMessaggio(298, false);
      else
      {
        Int16.TryParse(nRet_thread.ToString(), out nRet);
        nError = nRet;
        if (args_thread[2] != null) opti_szModeExe = args_thread[2].ToString();
        if (args_thread[3] != null) opti_szDims = args_thread[3].ToString();
        if (args_thread[4] != null) opti_szVarsO = args_thread[4].ToString();
        if (args_thread[5] != null) opti_szVarsV = args_thread[5].ToString();
        if (args_thread[6] != null) opti_szVarsR = args_thread[6].ToString();
        if (args_thread[7] != null) opti_szCstSpec = args_thread[7].ToString();
        if (args_thread[8] != null) opti_szCstOpti = args_thread[8].ToString();
        if (args_thread[9] != null) opti_szCstLink = args_thread[9].ToString();
        if (args_thread[10] != null) opti_szCstInfo = args_thread[10].ToString();
        if (args_thread[12] != null) szError = args_thread[12].ToString();
      }
      // The list-error state is read whenever the call was made, whatever its result.
      isListError = GetOptimizeError();
      return true;
    }
    #endregion
  }
}
