/*
 * Copies stored sector settings into the tabbed editors and then decides which editors the user
 * may change. AssegnaListe walks up to ten pages. Indices 0 to 8 are property lists named by page
 * number, and index 9 is the grid cstTable. Each value comes from LeggiCampoInSection, which reads
 * either the working piece or the auxiliary piece used for defaults. While filling, AssegnaListe
 * records the page, property or grid cell whose name matches nRowDoubleClick. InitEnabled reads
 * the values the property lists currently show, including the Tag that AssegnaListe stores for the
 * tool table field, and applies each setting's stEnable condition against another setting's value.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Tao.Platform.Windows;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;


namespace RalneVo.TaltaNo
{
  public partial class ctrlSector : System.Windows.Forms.UserControl
  {
    #region IMPORTANTE Componenti Sviluppatore

    /// <summary>
    /// Fills every page when bPageAct is false, or only the selected tab when it is true. bDefault
    /// selects the auxiliary piece as the source instead of the working piece. Each editor is
    /// disabled while it is being filled and enabled again afterwards.
    /// </summary>
    private void AssegnaListe(bool bDefault, bool bPageAct)
    {
      int nValue = 0;
      int nM = 0;
      int nMax = 0;
      int nI = 0;
      double dValue = 0;
      short nError = 0;
      string sRow = CtrlSettingControl.CONS_CHARROW;
      int actPage = tabControl1.SelectedTabIndex;

      if ((!bDefault) && (!bPageAct))
      {
        // The remembered double-click target is cleared only on a full load from the working
        // piece. A default load or a single-page refresh keeps the previous target unless a new
        // match is found below.
        pageDoubleClick = -1;
        propDoubleClick = null;
        rowDoubleClick = -1;
        colDoubleClick = -1;
      }
      CommonSet.SETCUST_SET nSet;
      CadPropertyList LocProp;
      string sValue = string.Empty;

      // With bPageAct the loop starts at the selected tab index, and the break at the bottom stops
      // it after that one page.
      for (short nI2 = (short)((!bPageAct) ? 0 : actPage); nI2 < 10; nI2++)
      {
        // A page with no settings is skipped. On a single-page refresh there is then nothing to
        // fill, so the method returns.
        if (pageSetting[nI2] <= 0)
        {
          if (bPageAct)
            return;
          continue;
        }
        // Indices 0 to 8 map to tpPage1..tpPage9 and cstPage1..cstPage9, the index plus one. Index
        // 9 is the grid.
        if (nI2 < 9)
        {
          LocProp = (CadPropertyList)((TabControlPanel)((TabItem)components.Components["tpPage" + (nI2 + 1).ToString()]).AttachedControl).Controls["cstPage" + (nI2 + 1).ToString()];
          LocProp.Enabled = false;

          foreach (Property cProp in LocProp.Properties.Values)
          {
            // The property Id is the index of its setting in the section's list, which supplies
            // type, name and limits.
            nSet = CommonSet.mSectionCst[(int)nIdSection].mListSettings[((PropertyItem)cProp).Id];
            if (nSet.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) continue;

            // nError is reset for each field by LeggiCampoInSection and later sets InError on the
            // property.
            sValue = LeggiCampoInSection(nSet.stName, bDefault, ref nError);

            // Records the page and property whose setting name equals nRowDoubleClick.
            if (!String.IsNullOrEmpty(nRowDoubleClick))
            {
              if (String.Compare(nRowDoubleClick, nSet.stName) == 0)
              {
                pageDoubleClick = nI2;
                propDoubleClick = cProp;
              }
            }
            switch (nSet.nTipo)
            {
              case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
                dValue = CadType.CastToDbl(sValue, 0);
                ((CadEditBox)cProp).Value = dValue;
                break;
              case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
 
                nValue = CadType.CastToInt(sValue, 0);
                // The tool table setting with an integer mask shows the title from mCadTecno, cut
                // to MaxLenght, or the bare number when there is no title. The number itself goes
                // into Tag, where InitEnabled reads it back.
                if ((nSet.stName == CommonSet.CONS_NAMECUSTSET_TBLTK) &&
                    (((CadEditBox)cProp).Mask == Mask.IntegerValue))
                {
                  sValue = CommonSet.mCadTecno.LeggiAttrezzaggioTitle((short) nValue);
                  if (!String.IsNullOrEmpty(sValue))
                  {
                    if (sValue.Length > ((CadEditBox) cProp).MaxLenght)
                    {
                      sValue = sValue.Substring(0, ((CadEditBox) cProp).MaxLenght);
                    }
                    ((CadEditBox)cProp).Value = sValue;
                  }
                  else
                  {
                    ((CadEditBox)cProp).Value = nValue.ToString();
                  }
                  ((Control)cProp).Tag = nValue;
                }
                else
                {
                  ((CadEditBox)cProp).Value = nValue;
                }
                break;
              case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
                // qMax gives the upper bound, defaulting to 1, and the stored value is converted
                // with 0 to nMax as its range.
                nMax = CadType.CastToInt(nSet.qMax, 1);
                nValue = CadType.CastToInt(sValue, 0, 0, nMax);
                ((CadEditBox)cProp).Value = nValue;
                break;
              case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
                // stList holds one label per index, separated by '%'. The stored value is a
                // '%'-separated order of indices, which is rebuilt so that each index 0..nMax
                // appears exactly once.
                string[] LocRec = nSet.stList.Split('%');
                int[] nAllPos = new int[10]{-1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
                nMax = CadType.CastToInt(nSet.qMax, 1);
                // An empty value falls back to the order 0 to 9.
                if (String.IsNullOrEmpty(sValue)) sValue = "0=%1=%2=%3=%4=%5=%6=%7=%8=%9=";
                sValue = sValue.Trim('%');
                // Splitting into at most nMax+1 parts leaves any extra text in the last part. The
                // resize pads with nulls so that indexing up to nMax stays in bounds.
                string[] LocVal = sValue.Split(new char[] { '%' }, nMax + 1);

                if (LocVal.Length < (nMax+1)) Array.Resize<string>(ref LocVal, nMax+1);
 
                sValue = string.Empty;
                string sValue1 = string.Empty;
                // The first pass keeps the stored indices in their order and drops values that are
                // out of range, unreadable (-1) or repeated. nAllPos has ten slots, one per index
                // 0..9, and marks which indices are already used.
                for (nI = 0; nI <= nMax; nI++)
                {
                  nM = CadType.CastToInt(LocVal[nI], -1);
                  if ((nM >= 0) && (nM <= nMax) && (nAllPos[nM] < 0))
                  {
                    nAllPos[nM] = nI;
                    // Each kept index adds "%index, separator, label;" to the display text and
                    // "separator, index" to the text saved in Tag.
                    sValue += "%" + nM.ToString() + CommonSet.CONS_VALUESEPARATOR + LocRec[nM] + ";";
                    sValue1 += CommonSet.CONS_VALUESEPARATOR + nM.ToString();
                  }
                }
                // The second pass appends the unused indices in ascending order. Example with nMax
                // 2 and stored entries read as 2, 2, 0: the first pass emits 2 then 0 and skips
                // the second 2, and this pass adds 1, giving the order 2, 0, 1.
                for (nI = 0; nI <= nMax; nI++)
                {
                  if (nAllPos[nI] < 0)
                  {
                    sValue += "%" + nI.ToString() + CommonSet.CONS_VALUESEPARATOR + LocRec[nI] + ";";
                    sValue1 += CommonSet.CONS_VALUESEPARATOR + nI.ToString(); 
                  }
                }
                ((CadEditBox)cProp).Value = sValue.Trim(';');
                ((Control)cProp).Tag = sValue1;
                break;
              case CommonSet.TIPO_CUSTSET.SETTIPO_STRING:
              case CommonSet.TIPO_CUSTSET.SETTIPO_PAR:
              case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
              case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
                // Text longer than the editor's MaxLenght is cut to fit, and an empty value clears
                // the editor.
                if (!String.IsNullOrEmpty(sValue))
                {
                  if (sValue.Length > ((CadEditBox)cProp).MaxLenght)
                  {
                    sValue = sValue.Substring(0, ((CadEditBox)cProp).MaxLenght);
                  }
                  ((CadEditBox)cProp).Value = sValue;
                }
                else
                {
                  ((CadEditBox)cProp).Value = String.Empty;
                }
                break;
              // The editor shows the colour's name and its background shows the colour itself.
              // With no stored value the background is the list's own, and black is passed as the
              // default for the conversion.
              case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
                ((CadEditBox)cProp).Value = CommonSet.ColorToName(sValue);
                ((Control)cProp).BackColor = String.IsNullOrEmpty(sValue) ? 
                  LocProp.BackColor : ColorTranslator.FromOle(CommonSet.NameToColor(sValue, ColorTranslator.ToOle(Color.Black)));
                break;
            }
            ((PropertyItem)cProp).InError = nError > 0;
          }
          LocProp.Enabled = true;
        }
        else
        {
          // On the grid page, each column's Tag holds a setting index and each row holds a variant
          // of that setting.
          cstTable.Enabled = false;

          for (int nIdCol = 0; nIdCol < cstTable.ColumnCount; nIdCol++)
          {
            int nId = CadType.CastToInt(cstTable.Columns[nIdCol].Tag, 0);
            nSet = CommonSet.mSectionCst[(int)nIdSection].mListSettings[nId];
            for (int nIdRow = 0; nIdRow < cstTable.RowCount; nIdRow++)
            {
              // Row 0 reads the base name. Row n reads the name plus CONS_PROPSEPARATOR plus
              // character n-1 of CONS_CHARROW, so the grid can have at most that string's length
              // plus one rows. Example: row 2 uses the second character.
              sValue = LeggiCampoInSection(nIdRow == 0 ? nSet.stName : nSet.stName + CommonSet.CONS_PROPSEPARATOR + sRow.Substring(nIdRow - 1, 1), bDefault, ref nError);
              // Clears the previous error so that only a failure from the current read is shown.
              cstTable[nIdCol, nIdRow].ErrorText = string.Empty;

              switch (nSet.nTipo)
              {
                case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
                  dValue = CadType.CastToDbl(sValue, 0);
                  cstTable[nIdCol, nIdRow].Value = CommonSet.FormattaQuota(dValue);
                  break;
                case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
                  nValue = CadType.CastToInt(sValue, 0);
                  cstTable[nIdCol, nIdRow].Value = nValue.ToString();
                  break;
                case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
                  nMax = CadType.CastToInt(nSet.qMax, 1);
                  nValue = CadType.CastToInt(sValue, 0, 0, nMax);
                  // columnTipo decides the cell kind. A LIST column is a checkbox, checked when
                  // the value is above zero. Other columns are combo boxes, and the value is an
                  // index into their Items.
                  if (columnTipo[nIdCol] == CommonSet.TIPO_CUSTSET.SETTIPO_LIST)
                    cstTable[nIdCol, nIdRow].Value = nValue > 0;
                  else
                  {

                    cstTable[nIdCol, nIdRow].Value = ((DataGridViewComboBoxColumn) cstTable.Columns[nIdCol]).Items[nValue];
                  }
                  break;
                case CommonSet.TIPO_CUSTSET.SETTIPO_STRING:
                case CommonSet.TIPO_CUSTSET.SETTIPO_PAR:
                case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
                case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
                  if (!String.IsNullOrEmpty(sValue))
                  {
                    // The length limit comes from colTable, the column definitions, not from
                    // cstTable.
                    if (sValue.Length > ((DataGridViewTextBoxColumn) colTable[nIdCol]).MaxInputLength)
                    {
                      sValue = sValue.Substring(0, ((DataGridViewTextBoxColumn) colTable[nIdCol]).MaxInputLength);
                    }
                  }
                  cstTable[nIdCol, nIdRow].Value = sValue;
                  break;
              }
              if (nError > 0) cstTable[nIdCol, nIdRow].ErrorText = "param.message.error.conversion";

              if (!String.IsNullOrEmpty(nRowDoubleClick))
              {
                // A grid match stores the row and column and clears propDoubleClick, so the target
                // is a cell rather than a property.
                if (String.Compare(nRowDoubleClick, (nIdRow == 0) ? nSet.stName : nSet.stName + CommonSet.CONS_PROPSEPARATOR + sRow.Substring(nIdRow - 1, 1)) == 0) 
                {
                  // trovato il controllo
                  pageDoubleClick =  nI2;
                  propDoubleClick = null;
                  rowDoubleClick = nIdRow;
                  colDoubleClick = nIdCol;
                }
              }
            }
          }
          cstTable.Enabled = true;
        }
        if (bPageAct) break;
      }
    }
      
    /// <summary>
    /// Returns the stored text of one setting in locSection. A null or empty name returns an empty
    /// string with nError 0. The numeric output of GetCstSector is read but not returned.
    /// </summary>
    private string LeggiCampoInSection(string stName, bool bDefault, ref short nError)
    {
      string sValue = string.Empty;
      nError = 0;
      double dValue = 0;
      if (string.IsNullOrEmpty(stName)) return sValue;

      if (!bDefault)
        CommonSet.mCadPiece.GetCstSector(locSection, stName, ref sValue, ref dValue, ref nError);
      else
        CommonSet.mAuxPiece.GetCstSector(locSection, stName, ref sValue, ref dValue, ref nError);

      return sValue;
    }

    /// <summary>
    /// If nId = -1 Refresh i campi CONTROLLANDO i dipendenti; in nId recupero l'indice per il controllo
    /// In caso diverso Refresh il campo SOLO controllando la relazione con il parametro stName
    /// </summary>
    private void InitEnabled(int nId = -1, string sIdValue = "")
    {
      // Runs two passes over the settings. Pass 0 sets every listed editor to mEnableEdit, and
      // pass 1 applies the view, level and stEnable rules. When nId names a real setting, bAll is
      // set and only pass 1 runs. In that case it is limited to settings whose condition refers to
      // that setting, and it tests against sIdValue instead of the editor's value.
      bool bAll = false;
      string sParName = string.Empty;

      if ((nId >= 0) && (nId < CommonSet.mSectionCst[(int)nIdSection].mNumSettings))
      {
        sParName = CommonSet.mSectionCst[(int) nIdSection].mListSettings[nId].stName;
        if (!string.IsNullOrEmpty(sParName))
        {
          bAll = true;
        }
      }

      for (int nI = bAll ? 1 : 0; nI <= 1; nI++)
      {
        for (int nI2 = 0; nI2 < CommonSet.mSectionCst[(int)nIdSection].mNumSettings; nI2++)
        {
          // Skips settings of type 0, headers, and nView 2 entries, which have no displayed
          // control. Page 10 settings live in the grid, which this method does not touch.
          if ((short) CommonSet.mSectionCst[(int) nIdSection].mListSettings[nI2].nTipo == 0) continue;
          if (CommonSet.mSectionCst[(int) nIdSection].mListSettings[nI2].nTipo == 
            CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) continue;
          if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nI2].nView == 2) continue; // non ci sono controlli visualizzati

          CommonSet.SETCUST_SET nSet = CommonSet.mSectionCst[(int)nIdSection].mListSettings[nI2];
          if (nSet.nPage == 10) continue;

          // The property is looked up by the setting index within the list of the setting's own
          // page.
          Property cProp = ((CadPropertyList)((TabControlPanel)((TabItem)components.Components["tpPage" + nSet.nPage.ToString()]).AttachedControl).Controls["cstPage" + nSet.nPage.ToString()]).Properties[nI2];
          if (cProp == null) continue;

          // nView 1, or a level above nLivello, always ends disabled in both passes.
          if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nI2].nView == 1)
          {
            ((CadEditBox) cProp).Enabled = false;
            continue;
          }
          if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nI2].nLevel > nLivello)
          {
            ((CadEditBox) cProp).Enabled = false;
            continue;
          }
          // In pass 0, and in pass 1 when editing is off, the editor simply takes the value of
          // mEnableEdit.
          if ((!mEnableEdit) || (nI == 0))
          {
            ((CadEditBox) cProp).Enabled = mEnableEdit;
            continue;
          }
          // stEnable has the form NAME, then one of = # < >, then a value. No operator, or an
          // operator in the first position, leaves the editor as it is. Example: "MODE=2" gives
          // sName "MODE", chMode '=' and sSet "2".
          int nEndStm =
            !string.IsNullOrEmpty(nSet.stEnable) ? nSet.stEnable.IndexOfAny(new char[] {'=', '#', '<', '>'}) : 0;
          if (nEndStm <= 0) continue;

          char chMode = nSet.stEnable[nEndStm];
          string sName = nSet.stEnable.Substring(0, nEndStm).ToUpperInvariant();
          // A condition that names its own setting is ignored.
          if (String.Compare(sName, nSet.stName, true) == 0) continue;

          if (bAll) // richiedo controllo
          {
            // In targeted mode, conditions that refer to other settings are skipped.
            if (String.Compare(sName, sParName, true) != 0) continue;
          }

          // i CONTROLLI sono visualizzabili
          ((CadEditBox) cProp).Enabled = true;

          // The editor has just been enabled, and the checks below only ever turn it off. A
          // condition that cannot be evaluated therefore leaves it enabled.
          string sSet = nSet.stEnable.Substring(nEndStm + 1);

          // Finds the referenced setting by name. With bAll the search starts at nId, which
          // already matches, so only that entry is examined.
          for (int nP = bAll? nId: 0; nP < CommonSet.mSectionCst[(int)nIdSection].mNumSettings; nP++)
          {
            if (String.Compare(sName, CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].stName, true) != 0)
            {
              if (bAll) break;
              continue;
            }
            // Grid settings, nView 2 entries, type 0, headers, and colour, ordered list, file and
            // path types all end the search without a test.
            if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nPage ==
                10) break;
            if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nView == 2) break; // non ci sono controlli visualizzati
            if ((short) CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nTipo ==
                0) break;
            if (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nTipo ==
                CommonSet.TIPO_CUSTSET.SETTIPO_HEADER) break;
            if ((CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR) ||
              (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST) ||
              (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE) ||
              (CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP].nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE)
              ) break; // valore non verificabile

            CommonSet.SETCUST_SET nSetTmp = CommonSet.mSectionCst[(int)nIdSection].mListSettings[nP];
            Property cPropTmp = ((CadPropertyList)((TabControlPanel)((TabItem)components.Components["tpPage" + nSetTmp.nPage.ToString()]).AttachedControl).Controls["cstPage" + nSetTmp.nPage.ToString()]).Properties[nP];
            if (cPropTmp == null) break;

            double dValueParTmp = 0;
            double dValueSetTmp = 0;
            int nValueParTmp = 0;
            int nValueSetTmp = 0;
            string sValueParTmp = string.Empty;
            
            switch (nSetTmp.nTipo)
            {
              // Values within 0.001 count as equal. '=' disables unless they are equal, and '#'
              // disables when they are equal. '<' keeps the editor only when the referenced value
              // is below sSet, and '>' only when it is above.
              case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
                dValueParTmp = CadType.CastToDbl(((CadEditBox) cPropTmp).Value, 0);
                if (bAll)
                {
                  // In targeted mode the incoming sIdValue replaces the editor's value.
                  dValueParTmp = CadType.CastToDbl(sIdValue, 0);
                }
                if (!String.IsNullOrEmpty(sSet))
                {
                  dValueSetTmp = CadType.CastToDbl(sSet, 0);
                }
                if (((chMode == '=') && (Math.Abs(dValueParTmp - dValueSetTmp) >= 0.001)) ||
                    ((chMode == '#') && (Math.Abs(dValueParTmp - dValueSetTmp) < 0.001)) ||
                    ((chMode == '<') && (dValueParTmp >= dValueSetTmp)) ||
                    ((chMode == '>') && (dValueParTmp <= dValueSetTmp))
                ) ((CadEditBox) cProp).Enabled = false;
                break;
              case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
              case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
                // The tool table field reads its number from Tag, because its Value may hold the
                // title text.
                if ((nSetTmp.nTipo == CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER) && 
                  (nSetTmp.stName == CommonSet.CONS_NAMECUSTSET_TBLTK) && (((CadEditBox) cPropTmp).Mask == Mask.IntegerValue))
                {
                  nValueParTmp = CadType.CastToInt(((Control)cPropTmp).Tag, 0);
                }
                else
                {
                  nValueParTmp = CadType.CastToInt(((CadEditBox) cPropTmp).Value, 0);
                }
                if (bAll)
                {
                  nValueParTmp = CadType.CastToInt(sIdValue, 0);
                }

                if (!String.IsNullOrEmpty(sSet))
                {
                  // An unparsable sSet leaves 0 as the value to compare against.
                  int.TryParse(sSet, out nValueSetTmp);
                }
                if (((chMode == '=') && (nValueParTmp != nValueSetTmp)) ||
                    ((chMode == '#') && (nValueParTmp == nValueSetTmp)) ||
                    ((chMode == '<') && (nValueParTmp >= nValueSetTmp)) ||
                    ((chMode == '>') && (nValueParTmp <= nValueSetTmp))
                ) ((CadEditBox) cProp).Enabled = false;
                break;
              case CommonSet.TIPO_CUSTSET.SETTIPO_STRING:
              case CommonSet.TIPO_CUSTSET.SETTIPO_PAR:
                sValueParTmp = CadType.CastStFromObj(((CadEditBox) cPropTmp).Value);
                if (bAll)
                {
                  sValueParTmp = sIdValue;
                }
                // Strings are compared ignoring case, and two empty strings count as equal. With
                // '=', both empty keeps the editor enabled, while '#', '<' and '>' disable it.
                if (chMode == '=')
                {
                  if ((!(string.IsNullOrEmpty(sValueParTmp) && string.IsNullOrEmpty(sSet))) && (string.Compare(sValueParTmp, sSet, true) != 0)) ((CadEditBox)cProp).Enabled = false;
                }
                else if (chMode == '#')
                {
                  if ((string.IsNullOrEmpty(sValueParTmp) && string.IsNullOrEmpty(sSet)) || (string.Compare(sValueParTmp, sSet, true) == 0)) ((CadEditBox)cProp).Enabled = false;
                }
                else if (chMode == '<')
                {
                  if ((string.IsNullOrEmpty(sValueParTmp) && string.IsNullOrEmpty(sSet)) || (string.Compare(sValueParTmp, sSet, true) >= 0)) ((CadEditBox)cProp).Enabled = false;
                }
                else
                {
                  // This branch handles '>', the only operator left.
                  if ((string.IsNullOrEmpty(sValueParTmp) && string.IsNullOrEmpty(sSet)) || (string.Compare(sValueParTmp, sSet, true) <= 0)) ((CadEditBox)cProp).Enabled = false;
                }
                break;
            }
            // Only the first setting with the referenced name is tested.
            break; // ho trovato e controllato il comando
          }
        }
      }
    }
    #endregion
  }
}
