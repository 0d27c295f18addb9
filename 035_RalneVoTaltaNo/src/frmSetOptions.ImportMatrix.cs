/*
 * Loads the import and export profile tables and the matrix reading options from CommonSet into
 * this options form, then writes them back. ImpostaMatrix copies mArrImport and mArrExport into
 * the working arrays locArrImport and locArrExport, builds the single-entry property grids, fills
 * the menu lists and sets every matrix control from the stored values. UpdateMatrix pushes the
 * edits back. The tables are copied only when isImportChanged or isExportChanged is set, and the
 * model options only while the INI is unchanged; each comparison is folded into IsChanged. The
 * minimum arc width is shown multiplied by convFatt and saved divided by it: a stored 0.5 with
 * convFatt 2 shows 1.0 and saves back as 0.5. ImpostaMatrix must run before UpdateMatrix, which
 * reads the working arrays and controls it fills.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevComponents.DotNetBar;

using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
  public partial class frmSetOptions : Form
  {
    //Usa matrice profili
    private void ImpostaMatrix()
    {
      //Profili
      locArrImport = new CommonSet.SET_IMPORT[CommonSet.DIM_MAX];
      // Working copy of the global import table: the grid and menu are built from locArrImport,
      // and UpdateMatrix later copies its non-empty rows back into CommonSet.mArrImport.
      for (nRow = 0; nRow < CommonSet.DIM_MAX; nRow++) locArrImport[nRow] = CommonSet.mArrImport[nRow];

      //Proprietà
      listOneImport.Clear();
      listOneImport.ShowToolBar = false;
      listOneImport.ShowHelp = true;
      // BeginUpdate here is matched by the EndUpdate after the last property. Every CreateProperty
      // call falls between them, and each property is keyed by a CommonSet.pc id with its caption
      // from LeggiMessaggio.
      listOneImport.BeginUpdate();
      listOneImport.ForeColorDisabled = Color.DimGray;

      //New [Identificativo]
      locProp = listOneImport.CreateProperty(CommonSet.pcIdent, CommonSet.LeggiMessaggio(1622), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;
      // Identifier and code are marked ReadOnly, so the grid shows them for the selected entry
      // without letting them be typed into.
      locProp.Description = CommonSet.LeggiMessaggio(1759);

      //New [Codice]
      locProp = listOneImport.CreateProperty(CommonSet.pcCommand, CommonSet.LeggiMessaggio(1621), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;
      locProp.Description = CommonSet.LeggiMessaggio(1760);

      //New [Attivo]
      locProp = listOneImport.CreateProperty(CommonSet.pcEnable, CommonSet.LeggiMessaggio(1236), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Sincronizzato]
      locProp = listOneImport.CreateProperty(CommonSet.pcIdentSync, CommonSet.LeggiMessaggio(1239), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Verifica prima riga]
      locProp = listOneImport.CreateProperty(CommonSet.pcIsData, CommonSet.LeggiMessaggio(1296), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Titolo nelle righe]
      locProp = listOneImport.CreateProperty(CommonSet.pcIsHeader, CommonSet.LeggiMessaggio(1652), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Readme]
      locProp = listOneImport.CreateProperty(CommonSet.pcAutoReadme, CommonSet.LeggiMessaggio(1636), Mask.CheckBox, MaskEditor.CheckBox);
      locProp.Description = CommonSet.LeggiMessaggio(1761);

      //New [Separatore]
      locProp = listOneImport.CreateProperty(CommonSet.pcSepara, CommonSet.LeggiMessaggio(1641), Mask.String, MaskEditor.LabelEx);
      locProp.EmptyLine = true;
      ((CadEditBox)locProp).ReadOnly = true;

      //New [Commenti]
      locProp = listOneImport.CreateProperty(CommonSet.pcPoint, CommonSet.LeggiMessaggio(1625), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;
      locProp.Description = CommonSet.LeggiMessaggio(1760);

      //New [Codice import]
      locProp = listOneImport.CreateProperty(CommonSet.pcImport, CommonSet.LeggiMessaggio(1624), Mask.String, MaskEditor.Edit);
      ((CadEditBox)locProp).MaxLenght = 100;
      ((CadEditBox)locProp).ShowCancel = true;
      ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
      // The import code is the one plain edit field in this list (MaskEditor.Edit instead of
      // LabelEx). It is limited to 100 characters, has a cancel button and folds input to lower
      // case.
      locProp.Description = CommonSet.LeggiMessaggio(1750);
      locProp.EmptyLine = true;

      //New [Tecnologia]
      locProp = listOneImport.CreateProperty(CommonSet.pcTecno, CommonSet.LeggiMessaggio(1633), Mask.CheckBox, MaskEditor.CheckBox);
      locProp.Description = CommonSet.LeggiMessaggio(1762);

      //New [Codice display]
      locProp = listOneImport.CreateProperty(CommonSet.pcCaption, CommonSet.LeggiMessaggio(1623), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).CustomButtonImage = imgSector.Images[CommonSet.nSelectCap];
      // The display code stays a LabelEx but is not marked ReadOnly. It carries a custom button
      // image from imgSector and, unlike the import code, accepts spaces and a null value.
      locProp.Description = CommonSet.LeggiMessaggio(1749);
      ((CadEditBox)locProp).MaxLenght = 100;
      ((CadEditBox)locProp).ShowCancel = true;
      ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
      ((CadEditBox)locProp).AllowSpace = true;
      ((CadEditBox)locProp).AllowNull = true;

      //Aggiunta [Finestra]
      locProp = listOneImport.CreateProperty(CommonSet.pcReadme, CommonSet.LeggiMessaggio(389), Mask.CheckBox, MaskEditor.CheckBox);
      // This and the next property are hidden when IsLevelEssential(true) holds, but they are
      // still created, so their ids exist in the grid at every level.
      locProp.Description = CommonSet.LeggiMessaggio(1763);

      //Personalizzati elaborazione
      if (CommonSet.IsLevelEssential(true)) locProp.Visible = false;

      //Note
      locProp = listOneImport.CreateProperty(CommonSet.pcEditable, CommonSet.LeggiMessaggio(1634), Mask.CheckBox, MaskEditor.CheckBox);
      locProp.Description = CommonSet.LeggiMessaggio(1764);

      //Personalizzati elaborazione
      if (CommonSet.IsLevelEssential(true)) locProp.Visible = false;

      //Fine
      listOneImport.EndUpdate();

      //Lista Menu
      UpdateListImport();
      ((ButtonItem)lstImport.Items[0]).Checked = true;
      // The first menu entry is checked and loaded into the grid so it shows row 1 on opening.
      // isImportChanged is cleared afterwards, so UpdateMatrix copies the import table back only
      // after a later edit.
      UpdateOneImport((ButtonItem)lstImport.Items[0]);
      isImportChanged = false;

      //Col
      cntMXcol.Value = CommonSet.mMatrixColumn;

      //Cambia var
      cntMXvars.Checked = (CommonSet.mVarsrMx > 0);

      //Legge x Y Z Normale
      cntMXmodel.Checked = (CommonSet.mModelMx > 0);

      //Visibile
      cntMXmodel.Visible = (CommonSet.IsActiveModel(true, false));

      //Cambia sezioni
      cntMXcst.Checked = (CommonSet.mSectionsMx > 0);

      //Reflection table
      cntMXrf.Checked = (CommonSet.mOptiRf > 0);

      //Unità
      cntMXmm.Checked = (CommonSet.mOptiUnit > 0);

      //Avanzamento
      cntMXfeed.Checked = (CommonSet.mOptiUnFeed > 0);

      //Angolo Z
      cntMXz.Checked = (CommonSet.mOptiZeta > 0);

      //Tecnologie
      cntMXtec.Checked = (CommonSet.mOptiTecno > 0);

      //Apertura
      CommonSet.AssegnaCombo(cntMXopen, 3);
      // AssegnaCombo must fill the combo before SelectedIndex is set, because mOptiOpen is used
      // directly as an item index; UpdateMatrix stores SelectedIndex back as a byte.
      cntMXopen.SelectedIndex = CommonSet.mOptiOpen;

      //Larghezza minima
      cntMXsmall.Value = CommonSet.mMinArc * convFatt;

      //Archi in autonomia
      cntMXarcs.Checked = CommonSet.mOptiArcs.ArcsAll;

      //Archi X Y
      cntMXaxyz.Checked = CommonSet.mOptiArcs.ArcsXYZ;

      //Archi Z
      cntMXaz.Checked = CommonSet.mOptiArcs.ArcsZ;

      //Archi From Ellipse
      cntMXelic.Checked = CommonSet.mOptiArcs.ArcsElic;

      //Archi con beta
      cntMXbeta.Checked = CommonSet.mOptiArcs.ArcsBeta;

      //Rai
      cntMXrad.Checked = (CommonSet.IsActiveGeoCurve(true) && CommonSet.mOptiArcs.ArcsRad);
      // cntMXrad is checked only when the curve level is active and ArcsRad is set, and it is
      // hidden otherwise. UpdateMatrix saves cntMXrad.Checked without that test, so with the level
      // inactive a save of the model group stores ArcsRad as false.
      cntMXrad.Visible = CommonSet.IsActiveGeoCurve(true);

      //Nasconde se modificata INI
      if (CommonSet.bChangedIni) grpMx.Enabled = false;

      //Lista parametri profondità
      dtbMxPars.RowCount = 1;

      //Rpporto elaborazione
      if (!CommonSet.IsLevelEssential(true))
      {
        //Crea build
        cntMxBuild.Checked = CommonSet.mOptiBuild > 0;

        //Crea report
        cntMxPars.Checked = CommonSet.mOptiParams > 0;

        //Larghezza profili profondità
        for (nCol = 0; nCol < CommonSet.DIM_GIUST; nCol++) dtbMxPars[nCol, 0].Value = CommonSet.mOptiPrun[nCol];
      }
      else
      {
        //Nasconde
        grpPreview.Visible = false;

        //Crea build
        cntMxBuild.Checked = CommonSet.mOptiBuild > 0;

        //Crea report
        cntMxPars.Checked = CommonSet.mOptiParams > 0;

        //Larghezza profili profondità
        for (nCol = 0; nCol < CommonSet.DIM_GIUST; nCol++) dtbMxPars[nCol, 0].Value = CommonSet.mOptiPrun[nCol];
        // At the essential level the preview group and depth table are hidden, but build, report
        // and depth values are still loaded. UpdateMatrix saves them at every level, so without
        // loading them the hidden controls would write their empty state back over the stored
        // values.
        dtbMxPars.Visible = false;
      }

      //Lista Export
      locArrExport = new CommonSet.SET_EXPORT[CommonSet.DIM_MAX];
      // Working copy of the global export table, filled the same way as the import one and copied
      // back by UpdateMatrix.
      for (nRow = 0; nRow < CommonSet.DIM_MAX; nRow++) locArrExport[nRow] = CommonSet.mArrExport[nRow];

      //Proprietà
      listOneExport.Clear();
      listOneExport.ShowToolBar = false;
      listOneExport.ShowHelp = true;
      // Same BeginUpdate/EndUpdate bracket as the import grid. This list has no sync, first-row or
      // header entries, but adds output and TMP options.
      listOneExport.BeginUpdate();
      listOneExport.ForeColorDisabled = Color.DimGray;

      //New [Identificativo]
      locProp = listOneExport.CreateProperty(CommonSet.pcIdent, CommonSet.LeggiMessaggio(1622), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;
      locProp.Description = CommonSet.LeggiMessaggio(1759);

      //New [Codice]
      locProp = listOneExport.CreateProperty(CommonSet.pcCommand, CommonSet.LeggiMessaggio(1621), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;
      locProp.Description = CommonSet.LeggiMessaggio(1760);

      //New [Attivo]
      locProp = listOneExport.CreateProperty(CommonSet.pcEnable, CommonSet.LeggiMessaggio(1236), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Readme]
      locProp = listOneExport.CreateProperty(CommonSet.pcAutoReadme, CommonSet.LeggiMessaggio(1636), Mask.CheckBox, MaskEditor.CheckBox);
      locProp.Description = CommonSet.LeggiMessaggio(1761);

      //New [Separatore]
      locProp = listOneExport.CreateProperty(CommonSet.pcSepara, CommonSet.LeggiMessaggio(1641), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;

      //New [Codice display]
      locProp = listOneExport.CreateProperty(CommonSet.pcCaption, CommonSet.LeggiMessaggio(1623), Mask.String, MaskEditor.LabelEx);
      // The display code here takes the same editor settings as in the import grid. EmptyLine is
      // then set on this same property after them.
      locProp.Description = CommonSet.LeggiMessaggio(1749);
      ((CadEditBox)locProp).MaxLenght = 100;
      ((CadEditBox)locProp).ShowCancel = true;
      ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
      ((CadEditBox)locProp).AllowSpace = true;
      ((CadEditBox)locProp).AllowNull = true;
      ((CadEditBox)locProp).CustomButtonImage = imgSector.Images[CommonSet.nSelectCap];

      //Esporta file
      locProp.EmptyLine = true;

      //New [Commenti]
      locProp = listOneExport.CreateProperty(CommonSet.pcPoint, CommonSet.LeggiMessaggio(1625), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;
      locProp.Description = CommonSet.LeggiMessaggio(1760);

      //New [Codice export]
      locProp = listOneExport.CreateProperty(CommonSet.pcImport, CommonSet.LeggiMessaggio(1624), Mask.String, MaskEditor.Edit);
      ((CadEditBox)locProp).MaxLenght = 100;
      ((CadEditBox)locProp).ShowCancel = true;
      ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
      // Same editor as the import code, with its own description message.
      locProp.Description = CommonSet.LeggiMessaggio(1751);
      locProp.EmptyLine = true;

      //New [Percorso]
      locProp = listOneExport.CreateProperty(CommonSet.pcMapped, CommonSet.LeggiMessaggio(1637), Mask.CheckBox, MaskEditor.CheckBox);
      locProp.Description = CommonSet.LeggiMessaggio(1765);

      //Note
      locProp = listOneExport.CreateProperty(18, CommonSet.LeggiMessaggio(1638), Mask.CheckBox, MaskEditor.CheckBox);
      // This entry and the later window and technology entries use the literal ids 18, 16 and 20,
      // where the others use CommonSet.pc constants; anything reading their values back must use
      // the same numbers.
      locProp.Description = CommonSet.LeggiMessaggio(1766);

      //New [Stampa]
      locProp = listOneExport.CreateProperty(CommonSet.pcPreview, CommonSet.LeggiMessaggio(2041), Mask.CheckBox, MaskEditor.CheckBox);

      //Riquadro
      locProp = listOneExport.CreateProperty(CommonSet.pcBox, CommonSet.LeggiMessaggio(1626), Mask.String, MaskEditor.LabelEx);
      ((CadEditBox)locProp).ReadOnly = true;
      ((CadEditBox)locProp).ShowCancel = true;

      //Aggiunta [Finestra]
      locProp = listOneExport.CreateProperty(16, CommonSet.LeggiMessaggio(504, true), Mask.CheckBox, MaskEditor.CheckBox);
      // The caption comes from LeggiMessaggio with a second true argument, as with all the entries
      // in the TMP category below.
      locProp.Description = CommonSet.LeggiMessaggio(1767);
      locProp.EmptyLine = true;

      //Tecnologia
      locProp = listOneExport.CreateProperty(20, CommonSet.LeggiMessaggio(1662), Mask.CheckBox, MaskEditor.CheckBox);

      //Categoria TMP
      locCat = listOneExport.CreateCategory(CommonSet.LeggiMessaggio(1654));
      // The category starts collapsed. The properties created with locCat as their first argument
      // go inside it rather than at the top level of the grid.
      locCat.Expanded = false;

      //New [Escludi TMP]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcDontTmp, CommonSet.LeggiMessaggio(1656, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Escludi INI]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcDontIni, CommonSet.LeggiMessaggio(1676, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Esporta report]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcExportReport, CommonSet.LeggiMessaggio(1438, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Esporta depth]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcExportDepth, CommonSet.LeggiMessaggio(1688, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Esporta current]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcExportCurrent, CommonSet.LeggiMessaggio(1691, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Esporta lavorazioni]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcExportLav, CommonSet.LeggiMessaggio(963, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Macro lavorazioni piano]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcExportXyzLav, CommonSet.LeggiMessaggio(965, true), Mask.CheckBox, MaskEditor.CheckBox);
      locProp.EmptyLine = true;

      //New [Esporta profilo]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcExportProf, CommonSet.LeggiMessaggio(1692, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Esporta supporti]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcExportSupp, CommonSet.LeggiMessaggio(1693, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Inverti prima coordinata]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcUnswap, CommonSet.LeggiMessaggio(1684, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Inverti ultima coordinata]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcSwap, CommonSet.LeggiMessaggio(1685, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Inverti X]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcInvX, CommonSet.LeggiMessaggio(1686, true), Mask.CheckBox, MaskEditor.CheckBox);

      //New [Stampa con Z]
      locProp = listOneExport.CreateProperty(locCat, CommonSet.pcViewPrinter, CommonSet.LeggiMessaggio(1293, true), Mask.CheckBox, MaskEditor.CheckBox);
      // Printing with Z is shown only under IsActiveGeoCurve(true), the same test that shows
      // cntMXrad.
      locProp.Visible = CommonSet.IsActiveGeoCurve(true);

      //Fine
      listOneExport.EndUpdate();

      //Lista Menu
      UpdateListExport();
      ((ButtonItem)lstExport.Items[0]).Checked = true;
      // As for import, the first export entry is selected and loaded, then isExportChanged is
      // reset so that loading does not count as an edit.
      UpdateOneExport((ButtonItem)lstExport.Items[0]);
      isExportChanged = false;
    }

    //Aggiorna matrice profili
    private void UpdateMatrix()
    {
      //Controlla reflection read only
      if ((bCanWrite) && (nLivello < CommonSet.nLevelEssential)) return;

      //Qui importo=============================
      bool bTestatto = false;

      //Aggiorna al massimo
      if (isImportChanged)
      {
        //Segna variato
        IsChanged = true;

        //Forza valori di default
        for (nRow = 0; nRow < CommonSet.DIM_MAX; nRow++) CommonSet.mArrImport[nRow].Initialize();

        //Ricopia su matrice
        int nOrd = 0;
        // Rows whose stCommand is null or empty are dropped and the rest are packed to the front
        // in order. For example, with DIM_MAX 5 and only locArrImport rows 0 and 3 filled, they
        // land in mArrImport[0] and [1], and rows 2 to 4 keep the defaults just set by Initialize.
        for (nRow = 0; nRow < CommonSet.DIM_MAX; nRow++) if (!string.IsNullOrEmpty(locArrImport[nRow].stCommand)) CommonSet.mArrImport[nOrd++] = locArrImport[nRow];
      }

      //Qui modello============================
      //Solo se possibile
      if (!CommonSet.bChangedIni)
      {
        //Colonna
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mMatrixColumn, CadType.CastToInt(cntMXcol.Value,
          CommonSet.mMatrixColumn, 64, CadPezzo.MaxMxColumn), IsChanged);

        //Variazione
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mVarsrMx, (byte)((cntMXvars.Checked) ? 1 : 0), IsChanged);

        //X Y Z Normale
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mModelMx, (byte)((cntMXmodel.Checked) ? 1 : 0), IsChanged);

        //Cst
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mSectionsMx, (byte)((cntMXcst.Checked) ? 1 : 0), IsChanged);

        //Rf
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiRf, (byte)((cntMXrf.Checked) ? 1 : 0), IsChanged);

        //Unità
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiUnit, (byte)((cntMXmm.Checked) ? 1 : 0), IsChanged);

        //Avanzamento
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiUnFeed, (byte)((cntMXfeed.Checked) ? 1 : 0), IsChanged);

        //Zeta
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiZeta, (byte)((cntMXz.Checked) ? 1 : 0), IsChanged);

        //Tecnologia
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiTecno, (byte)((cntMXtec.Checked) ? 1 : 0), IsChanged);

        //Verso
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiOpen, (byte)cntMXopen.SelectedIndex, IsChanged);

        //Larghezaa archi
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mMinArc, CommonSet.TestRange(
          CadType.CastToDbl(cntMXsmall.Value, 0.0d)/convFatt, 0.0d, 1.0d), qEps, IsChanged);

        //Legge tutti
        bTestatto = CommonSet.mOptiArcs.ArcsAll;
        // ArcsAll goes through the local bTestatto because UpdateOneType takes its target by ref
        // and must be handed a variable. The write-back on the next line stores the result;
        // dropping it would lose the edit while IsChanged still reports it.
        IsChanged = CommonSet.UpdateOneType(ref bTestatto, cntMXarcs.Checked, IsChanged);
        CommonSet.mOptiArcs.ArcsAll = bTestatto;

        //Legge x Y
        bTestatto = CommonSet.mOptiArcs.ArcsXYZ;
        // The same read, update and write-back sequence through bTestatto is repeated for each
        // remaining arc flag.
        IsChanged = CommonSet.UpdateOneType(ref bTestatto, cntMXaxyz.Checked, IsChanged);
        CommonSet.mOptiArcs.ArcsXYZ = bTestatto;

        //Legge Z
        bTestatto = CommonSet.mOptiArcs.ArcsZ;
        IsChanged = CommonSet.UpdateOneType(ref bTestatto, cntMXaz.Checked, IsChanged);
        CommonSet.mOptiArcs.ArcsZ = bTestatto;

        //Legge ellissi
        bTestatto = CommonSet.mOptiArcs.ArcsElic;
        IsChanged = CommonSet.UpdateOneType(ref bTestatto, cntMXelic.Checked, IsChanged);
        CommonSet.mOptiArcs.ArcsElic = bTestatto;

        //Media beta
        bTestatto = CommonSet.mOptiArcs.ArcsBeta;
        IsChanged = CommonSet.UpdateOneType(ref bTestatto, cntMXbeta.Checked, IsChanged);
        CommonSet.mOptiArcs.ArcsBeta = bTestatto;

        //Rai
        bTestatto = CommonSet.mOptiArcs.ArcsRad;
        IsChanged = CommonSet.UpdateOneType(ref bTestatto, cntMXrad.Checked, IsChanged);
        CommonSet.mOptiArcs.ArcsRad = bTestatto;
      }

      //Crea build
      IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiBuild, (byte)((cntMxBuild.Checked) ? 1 : 0), IsChanged);

      //Crea report
      IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiParams, (byte)((cntMxPars.Checked) ? 1 : 0), IsChanged);

      //Larghezza profili profondità
      for (nCol = 0; nCol < CommonSet.DIM_GIUST; nCol++)
        IsChanged = CommonSet.UpdateOneType(ref CommonSet.mOptiPrun[nCol], CadType.CastToInt(dtbMxPars[nCol, 0].Value, 0), IsChanged);

      //Qui esporta=============================
      //Aggiorna al massimo
      if (isExportChanged)
      {
        //Segna variato
        IsChanged = true;

        //Forza valori di default
        for (nRow = 0; nRow < CommonSet.DIM_MAX; nRow++) CommonSet.mArrExport[nRow].Initialize();

        //Ricopia su matrice
        int nOrd = 0;
        // Same packing as for the import table: export rows with an empty stCommand are skipped,
        // and the others move up to fill the gaps after every slot has been reset by Initialize.
        for (nRow = 0; nRow < CommonSet.DIM_MAX; nRow++) if (!string.IsNullOrEmpty(locArrExport[nRow].stCommand)) CommonSet.mArrExport[nOrd++] = locArrExport[nRow];
      }
    }

    #region [LISTA IMPORT]
    //Aggiorna lista Menu
    private void UpdateListImport()
    {
      // Items are cleared and rebuilt inside BeginUpdate/EndUpdate, so each call reflects the
      // current enabled state and menu text in locArrImport.
      lstImport.BeginUpdate();
      lstImport.Items.Clear();

      // locItm is reassigned for every row. Each new ButtonItem gets the stTool1 image when the
      // entry is enabled and stTool1b when it is not. All items share OptionGroup VarMenu, so they
      // act as one selection group.
      ButtonItem locItm = null;                          //Tasto menu

      //Vecchie condizioni
      string stOldMess;
      string stOldCaption;

      // nRow runs from 1 to DIM_MAX, so each item name is the 1-based row number while
      // locArrImport is read at nRow - 1. nRow is a form field that ImpostaMatrix also uses as its
      // loop counter.
      for (nRow = 1; nRow <= CommonSet.DIM_MAX; nRow++)
      {
        //Modifica titolo
        stOldMess = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locArrImport[nRow - 1].nIdMenu, locArrImport[nRow - 1].stMenu);
        // The caption is looked up from the entry's nIdMenu and stMenu under nIdMessCstaux. A null
        // or empty result falls back to the fixed text for an undefined menu.
        stOldCaption = (string.IsNullOrEmpty(stOldMess)) ? "Menù non definito" : stOldMess;

        //Tasto
        locItm = new ButtonItem(nRow.ToString(), stOldCaption)
        {
          ImageIndex = imgSector.Images.IndexOfKey((locArrImport[nRow - 1].bEnable) ? RalneVo.CadGeos.v2.CadUtil.stTool1 : RalneVo.CadGeos.v2.CadUtil.stTool1b),
          ButtonStyle = eButtonStyle.ImageAndText,
          OptionGroup = "VarMenu"
        };

        //Aggiunta
        lstImport.Items.Add(locItm);
      }

      lstImport.EndUpdate();
    }

    //Seleziona menu
    private void LstImport_ItemClick(object sender, EventArgs e)
    {
      // Clicks are ignored until isLoad is set and while the list is disabled.
      if (!isLoad || !lstImport.Enabled) return;                                              //Esce se non ok        
      // The sender's type name is compared with BUT_ITEM_NAME before the cast below, so a sender
      // with any other type name returns here instead of reaching the cast.
      if (sender.GetType().Name != CommonSet.BUT_ITEM_NAME) return;                           //Esce se non ok

      //Aggiorna
      ButtonItem vBut = (ButtonItem)sender;
      // The clicked button, whose Name holds the 1-based row set in UpdateListImport, is passed on
      // to UpdateOneImport.
      UpdateOneImport(vBut);
    }
    #endregion
  }
}
