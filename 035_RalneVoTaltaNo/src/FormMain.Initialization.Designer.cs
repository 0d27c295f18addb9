namespace RalneVo.TaltaNo
{
  using System;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using RalneVo.CadLibrary.v2;
  using RalneVo.CadPiece.v2;
  using RalneVo.CadModel.v2;

  public partial class FormMain : Office2007RibbonForm
  {
    private RibbonControl menuMain;
    private ButtonItem idFieldK;
    private ButtonItem idFieldO;
    private Bar barReport;
    private DockContainerItem barVarsR;
    private DockContainerItem barDim;
    private DockContainerItem barGeos;
    private Bar statusBar;
    private ButtonItem qidLightG;
    private DockContainerItem barSeq;
    private DockContainerItem barVarsJ;
    private DockContainerItem barErrors;
    private DockContainerItem barCommand;
    private DockContainerItem barDebug;
    private DockContainerItem barMarker;
    private DockContainerItem barVarsO;
    private DockContainerItem barVarsV;
    private DockContainerItem barSezS;
    private DockContainerItem barSezI;
    private DockContainerItem barSezO;
    private DockContainerItem barSezL;
    private TabStrip tabFaces;
    private Bar barWork;
    private ItemContainer galleryMRU;
    private ContextMenuStrip locMenuFaces;
    private ButtonItem idFieldH;
    private ButtonItem idFieldJ;
    private ContextMenuStrip locMenuAdded;
    private DockContainerItem barModel;
    private ContextMenuStrip locMenuSplit;
    internal Bar barInfo;
    private ButtonItem idNestOpen;
    private DockContainerItem barNesting;
    private ContextMenuStrip locMenuMru;

    #region Inizializzazione

    private void InitializeForm(bool bAppLoad)
    {
      // var locals //
      int nIndex = 0;
      string strMessage = "", strItem = "";

      // init //
      qidLightG.Checked = true;
      CommonSet.ProgresStatusBar(bAppLoad, CommonSet.LeggiMessaggio(881), -1);

      // area sinistra //
      barWork.Text = "Work";

      // toolbar di lavoro //
      barWork.CanUndock = CommonSet.mEnUndockCtrl;
      barWork.SelectedDockTab = 0; // active tab//
      barWork.Items[0].Visible = true; // Main Toolbar
      barWork.Items[1].Visible = false; // Shortcut bar

      // inizializzo working area //
      cntWork.AttivaModo = 0; // modo iniziale
      cntWork.ShowToolBar = true; // ho visibile la toolbar di default
      cntWork.Initialize(bAppLoad);
      cntSheet.Initialize(bAppLoad);

      // inizializzo l'area grafica vera e propria //
      CommonSet.ProgresStatusBar(bAppLoad, CommonSet.LeggiMessaggio(882), -1);
      cntDraw.Initialize(bAppLoad, CommonSet.mEnSecGeo || CommonSet.IsActiveModel() || CommonSet.mFieldS.nValMax > 0,
        ctrlDraw.MODE_DRAW.DRAW_PIECE);

      // visualizzo il log dalle conversioni
      cntAscii.Initialize(bAppLoad);

      // visualizzazione facce centrali //
      tabFaces.Enabled = false;
      tabFaces.Tabs["F0"].Text = string.Empty;
      tabFaces.Tabs["F0"].Tooltip = CommonSet.LeggiMessaggio(tabFaces.Tabs["F0"].Tooltip);
      tabFaces.Tabs["F7"].Text = string.Empty;
      tabFaces.Tabs["F7"].Tooltip = CommonSet.LeggiMessaggio(tabFaces.Tabs["F7"].Tooltip);
      tabFaces.Tabs["F7"].Visible = CommonSet.mEnSecSide0 && CommonSet.mLevelSecSide0 == 0 && !CommonSet.mLockSide0;
      bool bEnSide = !CommonSet.mEnSecSide0 || CommonSet.mEnF0_Sides != 0;
      for (nIndex = 1; nIndex <= 6; ++nIndex)
      {
        tabFaces.Tabs["F" + nIndex.ToString()].Visible = bEnSide && !string.IsNullOrEmpty(CommonSet.mStrFaces) &&
          CommonSet.mStrFaces.IndexOf(nIndex.ToString()) >= 0;
        tabFaces.Tabs["F" + nIndex.ToString()].Text =
          "F" + (!string.IsNullOrEmpty(CommonSet.mCustFaces) ? CommonSet.mCustFaces.Substring(nIndex - 1, 1) : nIndex.ToString()) + "";
      }
      tabFaces.SelectedTabIndex = 0; // nasconde la tab

      // rimuovo subito il tab stop per tutti i componenti
      if (bAppLoad)
        cntDraw.TabStop = cntWork.TabStop = cntAscii.TabStop = tabFaces.TabStop = false;

      // applico messaggi al menu facce
      CommonSet.ApplyMessagesToRibbon(locMenuFaces);

      // area bottom dei pannelli //
      strMessage = CommonSet.LeggiMessaggio(883).TrimEnd('.') + " ";
      CommonSet.ProgresStatusBar(bAppLoad, strMessage);

      // nascondo report per evitare flickering ridisegnamdo all'interno dei vari componenti
      barReport.Enabled = false;

      // abilito lo sgancio della barra //
      barReport.CanUndock = CommonSet.mEnUndockCtrl;

      // reimposta la barra a destra se necessario
      if (CommonSet.mRightToLeftLayout)
      {
        foreach (DockContainerItem it in barReport.Items)
          ((PanelDockContainer)it.Control).RightToLeftLayout = true;
      }

      // activo la tab iniziale
      barReport.SelectedDockTab = 0; // messaggi errori in genere
      CommonSet.mainReportPage = BARREPORT_TAB.TAB_ERR;

      // inizializzo area messaggi applicativi //
      barErrors.Text = CommonSet.LeggiMessaggio(barErrors.Text);
      barErrors.Tooltip = barErrors.Text;
      CommonSet.ProgresStatusBar(bAppLoad, strMessage + barErrors.Text);
      barErrors.Tag = 0;
      cntReport.Initialize();

      // inizializzo area messaggi da interpretare //
      barCommand.Text = CommonSet.LeggiMessaggio(barCommand.Text);
      barCommand.Tooltip = barCommand.Text;
      CommonSet.ProgresStatusBar(bAppLoad, strMessage + barCommand.Text);
      barCommand.Tag = 1;
      cntCommand.Initialize();

      // inizializzo area codice in esecuzione se abilitata //
      barVarsJ.Text = CommonSet.LeggiMessaggio(barVarsJ.Text);
      barVarsJ.Tooltip = barVarsJ.Text;
      if (CommonSet.mEnCodeJ > 0) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barVarsJ.Text);
      barVarsJ.Visible = (CommonSet.mEnCodeJ != 0 && !CommonSet.mPrgHideJ);
      barVarsJ.Tag = 2;
      cntJset.Initialize();
      barDebug.Text = CommonSet.LeggiMessaggio(barDebug.Text);
      barDebug.Tooltip = barDebug.Text;
      if (CommonSet.mDebugEdit) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barDebug.Text);
      barDebug.Visible = CommonSet.mDebugEdit;
      barDebug.Tag = 3;
      cntDebug.Initialize();

      // inizializzo area marker se abilitata //
      barMarker.Text = CommonSet.LeggiMessaggio(barMarker.Text);
      barMarker.Tooltip = barMarker.Text;
      if (CommonSet.IsLevelProfessional() && CommonSet.mEnMarker > 0) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barMarker.Text);
      barMarker.Visible = CommonSet.IsLevelProfessional() && CommonSet.mEnMarker != 0;
      barMarker.Tag = 4;
      cntMarker.Initialize();

      // inizializzo area informazioni dati //
      strMessage = CommonSet.LeggiMessaggio(884).TrimEnd('.') + " ";
      CommonSet.ProgresStatusBar(bAppLoad, strMessage);

      // nascondo info per evitare flickering ridisegnamdo all'interno dei vari componenti
      barInfo.Enabled = false;

      // abilito lo sgancio della barra //
      barInfo.CanUndock = CommonSet.mEnUndockCtrl;

      // reimposta la barra a destra se necessario
      if (CommonSet.mRightToLeftLayout)
      {
        foreach (DockContainerItem it in barInfo.Items)
          ((PanelDockContainer)it.Control).RightToLeftLayout = true;
      }

      // activo la tab iniziale
      barInfo.SelectedDockTab = 0; // informazioni quote pezzo
      CommonSet.mainInfoPage = BARINFO_TAB.TAB_DIM;

      // inizializzo quote //
      barDim.Text = CommonSet.LeggiMessaggio(barDim.Text);
      barDim.Tooltip = barDim.Text;
      CommonSet.ProgresStatusBar(bAppLoad, strMessage + barDim.Text);
      barDim.Visible = true;
      barDim.Tag = 0.ToString();
      cntDim.Initialize(bAppLoad);

      // inizializzo variabili O //
      barVarsO.Text = CommonSet.LeggiMessaggio(barVarsO.Text);
      barVarsO.Tooltip = barVarsO.Text;
      if (CommonSet.mVarO > 0) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barVarsO.Text);
      barVarsO.Visible = CommonSet.mVarO != 0;
      barVarsO.Tag = 1.ToString();
      cntVarsO.IdSection = CAD_PIECESECT.IVARIABLE_O;
      cntVarsO.Initialize(bAppLoad);

      // inizializzo variabili visibili al CN //
      barVarsV.Text = CommonSet.LeggiMessaggio(barVarsV.Text);
      barVarsV.Tooltip = barVarsV.Text;
      if (CommonSet.mVarV > 0) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barVarsV.Text);
      barVarsV.Visible = CommonSet.mVarV != 0;
      barVarsV.Tag = 2.ToString();
      cntVarsV.IdSection = CAD_PIECESECT.IVARIABLE_INT;
      cntVarsV.Initialize(bAppLoad);

      // inizializzo variabili di ritorno CN //
      barVarsR.Text = CommonSet.LeggiMessaggio(barVarsR.Text);
      barVarsR.Tooltip = barVarsR.Text;
      CommonSet.ProgresStatusBar(bAppLoad, strMessage + barVarsR.Text);
      barVarsR.Visible = !CommonSet.mPrgHideR;
      barVarsR.Tag = 3.ToString();
      cntVarsR.IdSection = CAD_PIECESECT.IVARIABLE_OUT;
      cntVarsR.Initialize(bAppLoad);

      // inizializzo sezione speciale //
      strItem = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 890, string.Empty) : string.Empty);
      barSezS.Text = string.IsNullOrEmpty(strItem) ? CommonSet.LeggiMessaggio(barSezS.Text) : strItem;
      barSezS.Tooltip = barSezS.Text;
      if (CommonSet.mEnSecSpec && CommonSet.mSectionCst[0].bFoundFieldON)
      {
        CommonSet.ProgresStatusBar(bAppLoad, strMessage + barSezS.Text);
        barSezS.Visible = true;
      }
      else
        barSezS.Visible = false;
      barSezS.Tag = 4.ToString();
      cntSezS.IdSection = CAD_PIECESECT.ISECTION_SPECIAL;
      cntSezS.Initialize(bAppLoad, false);

      // inizializzo sezione informazioni //
      strItem = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 891, string.Empty) : string.Empty);
      barSezI.Text = string.IsNullOrEmpty(strItem) ? CommonSet.LeggiMessaggio(barSezI.Text) : strItem;
      barSezI.Tooltip = barSezI.Text;
      if (CommonSet.mEnSecInfo && CommonSet.mSectionCst[1].bFoundFieldON)
      {
        CommonSet.ProgresStatusBar(bAppLoad, strMessage + barSezI.Text);
        barSezI.Visible = true;
      }
      else
        barSezI.Visible = false;
      barSezI.Tag = 5.ToString();
      cntSezI.IdSection = CAD_PIECESECT.ISECTION_INFODATA;
      cntSezI.Initialize(bAppLoad, false);

      // inizializzo sezione link multiple //
      strItem = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 893, string.Empty) : string.Empty);
      barSezL.Text = string.IsNullOrEmpty(strItem) ? CommonSet.LeggiMessaggio(barSezL.Text) : strItem;
      barSezL.Tooltip = barSezL.Text;
      if (CommonSet.mEnSecLink && CommonSet.mSectionCst[2].bFoundFieldON)
      {
        CommonSet.ProgresStatusBar(bAppLoad, strMessage + barSezL.Text);
        barSezL.Visible = true;
      }
      else
        barSezL.Visible = false;
      barSezL.Tag = 9.ToString();
      cntSezL.IdSection = CAD_PIECESECT.ISECTION_LINKED;
      cntSezL.Initialize(bAppLoad, false);

      // inizializzo sezione ottimizzazione //
      strItem = (CommonSet.nIdMessCstaux > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 892, string.Empty) : string.Empty);
      barSezO.Text = string.IsNullOrEmpty(strItem) ? CommonSet.LeggiMessaggio(barSezO.Text) : strItem;
      barSezO.Tooltip = barSezO.Text;
      if (CommonSet.mEnSecOpti && CommonSet.mSectionCst[3].bFoundFieldON)
      {
        CommonSet.ProgresStatusBar(bAppLoad, strMessage + barSezO.Text);
        barSezO.Visible = true;
      }
      else
        barSezO.Visible = false;
      barSezO.Tag = 8.ToString();
      cntSezO.IdSection = CAD_PIECESECT.ISECTION_OPTI;
      cntSezO.Initialize(bAppLoad, false);

      // inizializzo area di model //
      barModel.Text = CommonSet.LeggiMessaggio(barModel.Text);
      barModel.Tooltip = barModel.Text;
      if (CommonSet.IsActiveModel()) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barModel.Text);
      barModel.Visible = CommonSet.IsActiveModel();
      barModel.Tag = 6.ToString();
      cntModel.Initialize(bAppLoad);

      // inizializzo i geometrici dei pezzi //
      barGeos.Text = CommonSet.LeggiMessaggio(barGeos.Text);
      barGeos.Tooltip = barGeos.Text;
      if (CommonSet.mEnSecGeo) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barGeos.Text);
      barGeos.Visible = CommonSet.mEnSecGeo;
      barGeos.Tag = 7.ToString();
      cntGeos.Initialize(bAppLoad);

      // inizializzo area informazioni sequenza //
      barSeq.Text = CommonSet.LeggiMessaggio(barSeq.Text);
      barSeq.Tooltip = barSeq.Text;
      if (CommonSet.mFieldS.nValMax > 0) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barSeq.Text);
      barSeq.Visible = CommonSet.mFieldS.nValMax != 0;
      barSeq.Tag = 10.ToString();
      cntSeq.Initialize(bAppLoad);

      // inizializzo area nesting //
      barNesting.Text = CommonSet.LeggiMessaggio(barNesting.Text);
      barNesting.Tooltip = barNesting.Text;
      if (CommonSet.IsActiveNesting()) CommonSet.ProgresStatusBar(bAppLoad, strMessage + barNesting.Text);
      barNesting.Visible = false;
      barNesting.Tag = 11.ToString();
      cntNesting.Initialize(bAppLoad);

      // applico language al menu principale
      CommonSet.ProgresStatusBar(bAppLoad, CommonSet.LeggiMessaggio(885));
      ComponiTBLav();

      // applico language ai testi del menu
      CommonSet.ProgresStatusBar(bAppLoad, CommonSet.LeggiMessaggio(886));
      if (bAppLoad)
      {
        CommonSet.ApplyMessagesToForm(this, false, true);
        CommonSet.ApplyMessagesToRibbon(locMenuAdded);
        CommonSet.ApplyMessagesToRibbon(locMenuMru);
        CommonSet.ApplyMessagesToRibbon(locMenuSplit);
      }
      menuMain.RecalcLayout();

      // applico easy find
      CommonSet.ProgresStatusBar(bAppLoad, CommonSet.LeggiMessaggio(887));
      if (CommonSet.nIdMessCstaux > 0)
      {
        idFieldO.Tooltip =
          CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 900, idFieldO.Tooltip, true);
        idFieldK.Tooltip =
          CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 901, idFieldK.Tooltip, true);
        idFieldH.Tooltip =
          CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 902, idFieldH.Tooltip, true);
        idFieldJ.Tooltip =
          CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 903, idFieldJ.Tooltip, true);
      }

      // abilito voci del menu //
      EnableMenuItems(bAppLoad);

      // imposta lo stato degli item del menu //
      StateMenuItems(bAppLoad);

      // update MRU //
      UpdateMRU();
      UpdateMRU(true);

      // inserisce i percorsi preferiti
      UpdatePreferred(true, 0, 0);

      // applico language al control di status bar
      for (nIndex = 0; nIndex < statusBar.Items.Count; ++nIndex)
      {
        statusBar.Items[nIndex].Text = CommonSet.LeggiMessaggio(statusBar.Items[nIndex].Text);
        statusBar.Items[nIndex].Tooltip = CommonSet.LeggiMessaggio(statusBar.Items[nIndex].Tooltip);
      }

      // mostro area di report //
      qidLightG.Checked = false;
      if (!bAppLoad)
        barReport.Enabled = barInfo.Enabled = true;
    }
    #endregion


    private void UpdateMRU (bool listNesting = false)
    {
      // var locals //
      string strMRU;
      BaseItem bt1;
      int nIndex;

      // check init //
      if (!listNesting && CommonSet.mListMRU == null)
        CommonSet.mListMRU = new string[10];
      else if (listNesting && CommonSet.mNestingMRU == null)
        CommonSet.mNestingMRU = new string[10];

      // azzero caption e visibilità //
      for (nIndex = 1; nIndex <= 10; ++nIndex)
      {
        // transfer to alias
        strMRU = (!listNesting ? CommonSet.mListMRU[nIndex - 1] : CommonSet.mNestingMRU[nIndex - 1]);

        // get button item
        bool bEnable = !string.IsNullOrEmpty(strMRU);
        if (!listNesting)
        {
          bt1 = galleryMRU.SubItems["idMru"+nIndex.ToString()];
          bt1.Visible = bEnable;
          bt1.Text = (nIndex < 10 ? "&" + nIndex.ToString() + ": " : "10: ") + CadUtily.ReducePath(strMRU, 70);
        }
        else
        {
          bt1 = idNestOpen.SubItems["idNestMRU" + nIndex.ToString()];
          bt1.Visible = bEnable;
          bt1.Text = nIndex.ToString() + ": " + CadUtily.ReducePath(strMRU, 70);
        }
      }
    }

    private void AddMRU (string strPathFile, bool listNesting = false)
    {
      // var locals //
      int nIndex, nIndex2;
      string[] arrMru = new string[10];

      // check init //
      if (!listNesting && CommonSet.mListMRU == null)
        CommonSet.mListMRU = new string[10];
      else if (listNesting && CommonSet.mNestingMRU == null)
        CommonSet.mNestingMRU = new string[10];

      // aggiungo al primo posto //
      for (nIndex = 0; nIndex < 10; ++nIndex)
        arrMru[nIndex] = string.Empty;
      if (!string.IsNullOrEmpty(strPathFile))
      {
        arrMru[0] = strPathFile;
        nIndex = 0;
        nIndex2 = 1;
        for (; nIndex < 10; ++nIndex)
        {
          // transfer to alias
          string strFullPath = (!listNesting ? CommonSet.mListMRU[nIndex] : CommonSet.mNestingMRU[nIndex]);
          if (string.IsNullOrEmpty(strFullPath) || string.Compare(strFullPath, strPathFile,
            StringComparison.InvariantCultureIgnoreCase) == 0) continue;
          arrMru[nIndex2] = strFullPath;
          if (++nIndex2 == 10) break;
        }
      }
      for (nIndex = 0; nIndex < 10; ++nIndex)
      {
        // transfer to alias
        if (!listNesting)
          CommonSet.mListMRU[nIndex] = arrMru[nIndex];
        else
          CommonSet.mNestingMRU[nIndex] = arrMru[nIndex];
      }
      UpdateMRU(listNesting);
    }

    private void RemoveMRU (int nIdx, bool listNesting = false)
    {
      // check init //
      if (nIdx < 0 || nIdx >= 10) return;
      if ((!listNesting && CommonSet.mListMRU == null) || (listNesting && CommonSet.mNestingMRU == null)) return;

      // svuoto la posizione //
      if (!listNesting)
        CommonSet.mListMRU[nIdx] = string.Empty;
      else
        CommonSet.mNestingMRU[nIdx] = string.Empty;

      // compatto  //
      int nIndex = 0, nIndex2 = 0;
      string[] arrMru = new string[10];
      for (nIndex = 0; nIndex < 10; ++nIndex)
        arrMru[nIndex] = string.Empty;
      nIndex = 0;
      nIndex2 = 0;
      for (; nIndex < 10; ++nIndex)
      {
        // transfer to alias
        string strFullPath = (!listNesting ? CommonSet.mListMRU[nIndex] : CommonSet.mNestingMRU[nIndex]);
        if (string.IsNullOrEmpty(strFullPath))
          continue;
        arrMru[nIndex2++] = strFullPath;
        if (nIndex2 == 10) break;
      }
      for (nIndex = 0; nIndex < 10; ++nIndex)
      {
        // transfer to alias
        if (!listNesting)
          CommonSet.mListMRU[nIndex] = arrMru[nIndex];
        else
          CommonSet.mNestingMRU[nIndex] = arrMru[nIndex];
      }
      UpdateMRU(listNesting);
    }
  }
}
