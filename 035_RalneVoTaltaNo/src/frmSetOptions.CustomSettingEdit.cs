/*
 * Drives the per-setting editor of the options form. UpdateItemClick loads the selected sector
 * entry into the listCstOne property grid, and the browse and clear callbacks write the user's
 * edits back into mLocSettings for the current section. Entries whose name starts with '#' are
 * page rows that carry only a message-based description; every other entry holds in its Tag an
 * index into mLocSettings[nIdSection, ...]. The methods share itemName, isLoad, locProp and
 * nIdSection. UpdateItemClick sets itemName and clears isLoad while it fills the grid, so the
 * callbacks, which return at once when isLoad is false, ignore events raised by that filling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
  public partial class frmSetOptions : Form
  {
    /// <summary>
    /// Fills the grid for the clicked entry. Every type-specific field is first reset and disabled,
    /// then only the fields that the entry's setting type uses are filled and enabled. The move,
    /// delete, add and init buttons are then set from the entry's position and the section's count.
    /// Some normalized values are also written back into mLocSettings, so merely selecting an entry
    /// can change the stored setting.
    /// </summary>
    private void UpdateItemClick(ButtonItem buttonItem)
    {
      // The previous isLoad is saved and restored at the end rather than set to true, so a caller
      // that had it false keeps it false.
      var lfLoad = isLoad;
      isLoad = false;

      int pp = 0, nn = 0;
      var nIdPrima = -1;

      var nt = CommonSet.TIPO_CUSTSET.SETTIPO_NONE;
      itemName = buttonItem.Name;
      // Names without a leading '#' hold the setting index in Tag, and a Tag that isn't a number
      // gives index 0. For '#' names nIdPrima stays -1 and nt stays NONE.
      if (itemName[0] != '#')
      {
        nIdPrima = RalneVo.CadGeos.v2.CadType.CastToInt(buttonItem.Tag.ToString(), 0);
        nt = mLocSettings[nIdSection, nIdPrima].nTipo;
      }

      // Every path between here and EndRefresh runs straight through; there is no early return in
      // between.
      listCstOne.BegingRefresh();

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Ppage_N]).Value = 0;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Ppage_N]).Enabled = false;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Value = string.Empty;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Enabled = false;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Value = string.Empty;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Enabled = false;
      ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Description = string.Empty;
      CommonSet.LeggiMessaggio(1730);
      ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Description = string.Empty;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListVary_T]).Value = string.Empty;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListVary_T]).Enabled = false;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtToolTip_T]).Value = string.Empty;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtToolTip_T]).Enabled = false;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Value = string.Empty;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Enabled = false;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.DlgBrowse_T]).Value = string.Empty;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.DlgBrowse_T]).Enabled = false;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).Value = 0;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).Enabled = false;
      ((PropertyItem)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).InError = false;

      ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMax_N]).Value = 1;
      ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMax_N]).Enabled = false;
      ((PropertyItem)listCstOne.Properties[(int)SetCustField.SecVarMax_N]).InError = false;

      ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).InError = false;

      // Reached for '#' page rows and also for any entry whose stored nTipo is NONE; in both cases
      // the text after the first character of itemName is parsed as the page number.
      if (nt == CommonSet.TIPO_CUSTSET.SETTIPO_NONE)
      {
        // Substring(1) drops the leading character, and a non-number gives page 1.
        nn = RalneVo.CadGeos.v2.CadType.CastToInt(itemName.Substring(1), 1);

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtSet_T]).Value = string.Empty;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtSet_T]).Enabled = false;

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Tipo_N]).Value = 1;
        ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).Visible = false;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Tipo_N]).Enabled = false;

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Page_N]).Value = 0;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Page_N]).Enabled = false;

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Level_N]).Value = 0;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Level_N]).Enabled = false;
        // Message id of the page description, counted from the section's first page message.
        // Example: msgIniPage 300 and item "#3" give 300 + 3 - 1 = 302. The id is kept in the
        // Descr_T Tag, and "Setting_3" is passed as the text argument.
        pp = nn + CommonSet.mSectionCst[nIdSection].msgIniPage - 1;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Descr_T]).Value =
          CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, pp, "Setting_" + nn, false);

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Descr_T]).Tag = pp.ToString();

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Descr_T]).Enabled = true;

        // Page rows can't be moved or deleted from this grid.
        btnCstUp.Enabled = false;
        btnCstDown.Enabled = false;
        btnCstDel.Enabled = false;
      }
      else
      {
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Tipo_N]).Value = (int)((short)nt - 1);
        ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).Visible = true;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Tipo_N]).Enabled = true;

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Page_N]).Value = mLocSettings[nIdSection, nIdPrima].nView;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Page_N]).Enabled = true;

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Level_N]).Value = mLocSettings[nIdSection, nIdPrima].nLevel;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Level_N]).Enabled = true;

        // The description is read from the message table when nIdDescr is positive, with stDescr
        // passed as the text argument. An id of 0 means free text, which is shown as it is stored.
        // ListCstOne_Browse stores ids as list index + 141, or 0 for free text.
        var st = mLocSettings[nIdSection, nIdPrima].nIdDescr > 0
          ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, mLocSettings[nIdSection, nIdPrima].nIdDescr,
            mLocSettings[nIdSection, nIdPrima].stDescr, false)
          : mLocSettings[nIdSection, nIdPrima].stDescr;

        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Descr_T]).Value = st;
        ((CadEditBox)listCstOne.Properties[(int)SetCustField.Descr_T]).Enabled = true;

        // Headers use no name, view page or level, so those fields are cleared and disabled again
        // after being filled above.
        if (nt == CommonSet.TIPO_CUSTSET.SETTIPO_HEADER)
        {
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtSet_T]).Value = string.Empty;
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtSet_T]).Enabled = false;

          ((CadEditBox)listCstOne.Properties[(int)SetCustField.Page_N]).Value = 0;
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.Page_N]).Enabled = false;

          ((CadEditBox)listCstOne.Properties[(int)SetCustField.Level_N]).Value = 0;
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.Level_N]).Enabled = false;
        }
        else
        {
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtSet_T]).Value =
            mLocSettings[nIdSection, nIdPrima].stName;
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtSet_T]).Enabled = true;

          // Same id-or-text rule as the description, applied to the tooltip.
          st = mLocSettings[nIdSection, nIdPrima].nIdToolTip > 0
            ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, mLocSettings[nIdSection, nIdPrima].nIdToolTip,
              mLocSettings[nIdSection, nIdPrima].stToolTip, false)
            : mLocSettings[nIdSection, nIdPrima].stToolTip;

          ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtToolTip_T]).Value = st;
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtToolTip_T]).Enabled = true;

          // Only nPage below 10 fills the enable condition here. From 10 up the field stays
          // cleared and disabled unless a type case below enables it.
          if (mLocSettings[nIdSection, nIdPrima].nPage < 10)
          {
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Value = mLocSettings[nIdSection, nIdPrima].stEnable;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Enabled = true;
          }

          // nRow and nCol are form fields, not locals, so the values left here stay visible to the
          // rest of the form. qMin and qMax are stored as strings; values that don't parse fall
          // back to 0 and 1.
          nRow = RalneVo.CadGeos.v2.CadType.CastToInt(mLocSettings[nIdSection, nIdPrima].qMin, 0);
          nCol = RalneVo.CadGeos.v2.CadType.CastToInt(mLocSettings[nIdSection, nIdPrima].qMax, 1);
          if (mLocSettings[nIdSection, nIdPrima].nPage < 10)
          {
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).Enabled = true;
          }
          else
          {
            // For nPage 10 or more the row is forced to 10 and written back to qMin. This changes
            // the stored setting on selection alone, and the user can't edit the field.
            nRow = 10;
            mLocSettings[nIdSection, nIdPrima].qMin = nRow.ToString();
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).Enabled = false;
          }

          ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).Value = nRow;
          ((PropertyItem)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).InError = false;

          ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMax_N]).Value = nCol;
          ((CadEditBox)listCstOne.Properties[(int)SetCustField.SecVarMax_N]).Enabled = true;
          ((PropertyItem)listCstOne.Properties[(int)SetCustField.SecVarMax_N]).InError = false;
          // Looks for another setting of the section with the same row/column pair. The entry
          // itself and settings whose qMin parses to 0 are skipped. Example: this entry at 2/1 and
          // another at 2/1 flag both fields; an entry at 0/1 never clashes.
          for (pp = 0; pp < mNumSettings[nIdSection]; pp++)
          {
            if (pp == nIdPrima)
              continue;
            if (RalneVo.CadGeos.v2.CadType.CastToInt(mLocSettings[nIdSection, pp].qMin, 0) == 0)
              continue;
            if (nRow == RalneVo.CadGeos.v2.CadType.CastToInt(mLocSettings[nIdSection, pp].qMin, 0) &&
                nCol == RalneVo.CadGeos.v2.CadType.CastToInt(mLocSettings[nIdSection, pp].qMax, 1))
            {
              ((PropertyItem)listCstOne.Properties[(int)SetCustField.SecVarMin_N]).InError = true;
              ((PropertyItem)listCstOne.Properties[(int)SetCustField.SecVarMax_N]).InError = true;
              // The first clash is enough to flag both fields, so the search stops there.
              break;
            }
          }
        }

        // Each case enables just the fields its type uses. It also empties, in mLocSettings, the
        // stored values the type doesn't use, so stale min, max or extra text are dropped when the
        // setting is selected.
        switch (nt)
        {
          case CommonSet.TIPO_CUSTSET.SETTIPO_HEADER:
            // For headers, ordered lists, color, file browse and path browse settings, the type
            // field is marked in error when nPage is exactly 10.
            if (mLocSettings[nIdSection, nIdPrima].nPage == 10)
            {
              ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).InError = true;
            }

            mLocSettings[nIdSection, nIdPrima].stValMin = string.Empty;
            mLocSettings[nIdSection, nIdPrima].stValMax = string.Empty;
            break;

          // Double settings show the unit field plus min and max, each with its own description
          // message. Integer settings below show only min and max.
          case CommonSet.TIPO_CUSTSET.SETTIPO_DOUBLE:
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Ppage_N]).Value = mLocSettings[nIdSection, nIdPrima].nUnit;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Ppage_N]).Enabled = true;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMin;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Enabled = true;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Description =
              CommonSet.LeggiMessaggio(1735); //  da attribuire se Min/Max abilitati

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMax;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Enabled = true;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Description =
              CommonSet.LeggiMessaggio(1738); // da attribuire se Min/Max abilitati
            break;

          case CommonSet.TIPO_CUSTSET.SETTIPO_INTEGER:
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMin;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Enabled = true;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Description =
              CommonSet.LeggiMessaggio(1736); //  da attribuire se Min/Max abilitati

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMax;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Enabled = true;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Description =
              CommonSet.LeggiMessaggio(1739); // da attribuire se Min/Max abilitati
            break;

          // List and ordered list share this case. Min is unused, max holds the default value, and
          // the list items come from stVarie or from message nIdVarie by the same id-or-text rule.
          case CommonSet.TIPO_CUSTSET.SETTIPO_LIST:
          case CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST:
            mLocSettings[nIdSection, nIdPrima].stValMin = string.Empty;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMax;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Enabled = true;
            // The number inserted into message 1742 is 19 for a list and 9 for an ordered list; it
            // is the only difference between their max descriptions.
            pp = nt == CommonSet.TIPO_CUSTSET.SETTIPO_LIST ? 19 : 9;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Description =
              CommonSet.ReplaceMultMessaggio(1742, pp.ToString()); // da attribuire Val di Default
            st = mLocSettings[nIdSection, nIdPrima].nIdVarie > 0
              ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, mLocSettings[nIdSection, nIdPrima].nIdVarie,
                mLocSettings[nIdSection, nIdPrima].stVarie, false)
              : mLocSettings[nIdSection, nIdPrima].stVarie;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListVary_T]).Value = st;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListVary_T]).Enabled = true;

            // Only ordered lists get the enable condition field and the nPage 10 check.
            if (nt == CommonSet.TIPO_CUSTSET.SETTIPO_ORDLIST)
            {
              if (mLocSettings[nIdSection, nIdPrima].nPage == 10)
              {
                ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).InError = true;
              }

              ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Value = mLocSettings[nIdSection, nIdPrima].stEnable;
              ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Enabled = true;
            }

            break;

          // String settings keep only a default value in stValMax.
          case CommonSet.TIPO_CUSTSET.SETTIPO_STRING:
            mLocSettings[nIdSection, nIdPrima].stValMin = string.Empty;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMax;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Enabled = true;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Description =
              CommonSet.LeggiMessaggio(1741); // da attribuire Val di Default
            break;

          // PAR settings drop any extra text in stVarie and otherwise show unit, min and max like
          // doubles, with their own description messages.
          case CommonSet.TIPO_CUSTSET.SETTIPO_PAR:
            mLocSettings[nIdSection, nIdPrima].stVarie = string.Empty;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Ppage_N]).Value = mLocSettings[nIdSection, nIdPrima].nUnit;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Ppage_N]).Enabled = true;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMin;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Enabled = true;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Min_N]).Description =
              CommonSet.LeggiMessaggio(1737); //  da attribuire se Min/Max abilitati

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Value = mLocSettings[nIdSection, nIdPrima].stValMax;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Enabled = true;
            ((PropertyItem)listCstOne.Properties[(int)SetCustField.Val_Max_N]).Description =
              CommonSet.LeggiMessaggio(1740); // da attribuire se Min/Max abilitati
            break;

          // Color settings keep no min or max and show no extra fields.
          case CommonSet.TIPO_CUSTSET.SETTIPO_DLGCOLOR:
            mLocSettings[nIdSection, nIdPrima].stValMin = string.Empty;
            mLocSettings[nIdSection, nIdPrima].stValMax = string.Empty;
            if (mLocSettings[nIdSection, nIdPrima].nPage == 10)
            {
              ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).InError = true;
            }

            break;

          // For file browse settings, stVarie holds the folder shown in DlgBrowse_T.
          // ListCstOne_Browse fills it through the folder dialog, and ListCstOne_ButtonClearClick
          // empties it.
          case CommonSet.TIPO_CUSTSET.SETTIPO_FILEBROWSE:
            mLocSettings[nIdSection, nIdPrima].stValMin = string.Empty;
            mLocSettings[nIdSection, nIdPrima].stValMax = string.Empty;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.DlgBrowse_T]).Value = mLocSettings[nIdSection, nIdPrima].stVarie;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.DlgBrowse_T]).Enabled = true;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Value = mLocSettings[nIdSection, nIdPrima].stEnable;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Enabled = true;
            if (mLocSettings[nIdSection, nIdPrima].nPage == 10)
            {
              ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).InError = true;
            }

            break;

          // Path browse settings work like file browse settings, but without the DlgBrowse_T
          // field.
          case CommonSet.TIPO_CUSTSET.SETTIPO_PATHBROWSE:
            mLocSettings[nIdSection, nIdPrima].stValMin = string.Empty;
            mLocSettings[nIdSection, nIdPrima].stValMax = string.Empty;

            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Value = mLocSettings[nIdSection, nIdPrima].stEnable;
            ((CadEditBox)listCstOne.Properties[(int)SetCustField.ListTxtEnable_T]).Enabled = true;
            if (mLocSettings[nIdSection, nIdPrima].nPage == 10)
            {
              ((PropertyItem)listCstOne.Properties[(int)SetCustField.Tipo_N]).InError = true;
            }

            break;
        }

        btnCstDel.Enabled = true;
        // Up is disabled at positions 0 and 1, so nothing moves above position 1; down is disabled
        // on the last entry. Example: with 5 entries, index 1 has up off and down on, and index 4
        // has up on and down off.
        btnCstUp.Enabled = lstSector.Items.IndexOf(itemName) <= 1 ? false : true;
        btnCstDown.Enabled = lstSector.Items.IndexOf(itemName) == lstSector.Items.Count - 1 ? false : true;
      }

      listCstOne.EndRefresh();

      // Add is blocked once the section holds 150 settings, and the init button needs at least
      // one.
      btnCstAdd.Enabled = mNumSettings[nIdSection] < 150 ? true : false;
      btnCstIniMx.Enabled = mNumSettings[nIdSection] > 0 ? true : false;

      isLoad = lfLoad;
    }

    #region CALLBACK DI LISTACAO

    /// <summary>
    /// Handles a field's browse button. For DlgBrowse_T it opens a folder dialog. For the
    /// description, list items and tooltip fields it opens frmSetList to pick a message from the
    /// custom table or to give free text. The result is stored in mLocSettings and handed back to
    /// the grid through e.FillWidth.
    /// </summary>
    private void ListCstOne_Browse(object sender, BrowserEventArg e)
    {
      // Ignored while UpdateItemClick is filling the grid.
      if (!isLoad)
        return;

      var bItem = (ButtonItem)lstSector.Items[itemName];

      // Page rows edit only their description, which lives in the message table rather than in
      // mLocSettings, so nothing is written to mLocSettings for them.
      var bIsSecond = itemName[0] == '#';
      var nPrg = 0;

      locProp = (Property)sender;
      if (locProp == null)
        return;

      if (bIsSecond && (int)SetCustField.Descr_T != locProp.Id)
        return; // si tratta di una di due righe di editazione

      if (bIsSecond)
        nPrg = RalneVo.CadGeos.v2.CadType.CastToInt(itemName.Substring(1), 1);

      var nIdPrima = !bIsSecond
        ? RalneVo.CadGeos.v2.CadType.CastToInt(bItem.Tag.ToString(), 0)
        : -1; // riga di editazione propria di setting per primo livello

      // The field's current value is handed back unchanged unless a dialog below supplies a new
      // one.
      var st = RalneVo.CadGeos.v2.CadType.CastStFromObj(((CadEditBox)locProp).Value);

      e.FillWidth = st;

      // Only reached for setting entries, since page rows returned above for every field but
      // Descr_T. On OK the chosen folder becomes stVarie and the change flags are set; otherwise
      // nothing changes.
      if ((int)SetCustField.DlgBrowse_T == locProp.Id)
      {
        if (CommonSet.FolderDialog(this, locProp.Label, true, st, ref st) == DialogResult.OK)
        {
          e.FillWidth = st;
          mLocSettings[nIdSection, nIdPrima].stVarie = e.FillWidth;
          isSectorChanged = true;
          isCstChanged[nIdSection] = true;
        }
        return;
      }

      // nn is the position of the stored message counted from id 141. It stays -1 when the field
      // holds free text or belongs to a page row. Example: nIdDescr 150 gives 9, while nIdDescr 0
      // keeps -1.
      var nn = -1;
      if ((int)SetCustField.Descr_T == locProp.Id)
      {
        if (!bIsSecond)
        {
          if (mLocSettings[nIdSection, nIdPrima].nIdDescr > 0)
            nn = mLocSettings[nIdSection, nIdPrima].nIdDescr - 141;
        }
      }
      else if ((int)SetCustField.ListVary_T == locProp.Id)
      {
        if (mLocSettings[nIdSection, nIdPrima].nIdVarie > 0)
          nn = mLocSettings[nIdSection, nIdPrima].nIdVarie - 141;
      }
      else if ((int)SetCustField.ListTxtToolTip_T == locProp.Id)
      {
        if (mLocSettings[nIdSection, nIdPrima].nIdToolTip > 0)
          nn = mLocSettings[nIdSection, nIdPrima].nIdToolTip - 141;
      }
      else
      {
        // Any other field has no browse action.
        return;
      }

      // A page row's description needs the custom message table; without a positive table id no
      // dialog opens.
      if (bIsSecond && CommonSet.nIdMessCstaux <= 0)
        return;

      var dlg = new frmSetList
      {
        Text = locProp.Label,
        StartPosition = FormStartPosition.CenterScreen
      };

      // Setting entries get the list built with the range arguments 141 and 850, with nn as the
      // current position; the current text is passed only when nn is -1. Page rows get the single
      // message of their page, whose id is also shown in the title.
      if (!bIsSecond)
        dlg.SistemaLista(CommonSet.nIdMessCstaux, 141, 850, "IMPORT DA CSV/TXT", false, true, false, nn, nn < 0 ? st : string.Empty);
      else
      {
        dlg.Text = locProp.Label + " - " + (CommonSet.mSectionCst[nIdSection].msgIniPage + nPrg - 1) + "(xx)";
        dlg.SistemaLista(CommonSet.nIdMessCstaux, CommonSet.mSectionCst[nIdSection].msgIniPage + nPrg - 1, string.Empty);
      }

      // Only setting entries take the dialog's result; for page rows the result is not used
      // directly.
      if (dlg.ShowDialog(this) == DialogResult.OK && !bIsSecond)
      {
        // A selection at list index k is stored as id k + 141, the reverse of the -141 above. Free
        // text (IdSel below 0) is stored with id 0, which UpdateItemClick shows as the plain
        // stored text. Example: IdSel 9 gives id 150.
        nn = 0;
        st = dlg.StringSel;
        if (dlg.IdSel >= 0)
          nn = dlg.IdSel + 141;
        e.FillWidth = st;
        if ((int)SetCustField.Descr_T == locProp.Id)
        {
          mLocSettings[nIdSection, nIdPrima].nIdDescr = (ushort)nn;
          mLocSettings[nIdSection, nIdPrima].stDescr = st;
        }
        else if ((int)SetCustField.ListVary_T == locProp.Id)
        {
          mLocSettings[nIdSection, nIdPrima].nIdVarie = (ushort)nn;
          mLocSettings[nIdSection, nIdPrima].stVarie = st;
        }
        else if ((int)SetCustField.ListTxtToolTip_T == locProp.Id)
        {
          mLocSettings[nIdSection, nIdPrima].nIdToolTip = (ushort)nn;
          mLocSettings[nIdSection, nIdPrima].stToolTip = st;
        }

        isSectorChanged = true;
        isCstChanged[nIdSection] = true;
      }
      else if (bIsSecond)
      {
        // For a page row the description is read again from the message table whatever the dialog
        // returned. The grid then shows the message as it is now stored.
        e.FillWidth = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mSectionCst[nIdSection].msgIniPage + nPrg - 1, string.Empty, false);
      }
      // Any exception thrown while disposing the dialog is ignored.
      try
      {
        dlg.Dispose();
        dlg = null;
      }
      catch
      {
        ;
      }
    }

    /// <summary>
    /// Handles a field's clear button for setting entries. After a Yes/No question it empties the
    /// tooltip or browse folder stored in mLocSettings. Answering No sets e.Cancel, so the field
    /// keeps its value.
    /// </summary>
    private void ListCstOne_ButtonClearClick(object sender, CancelEventArgs e)
    {
      if (!isLoad)
        return;

      if (itemName[0] == '#')
        return; // si tratta di una di due righe di editazione

      locProp = (Property)sender;
      if (locProp == null)
        return;

      // An already empty field is left alone without asking.
      if (string.IsNullOrEmpty(RalneVo.CadGeos.v2.CadType.CastStFromObj(((CadEditBox)locProp).Value)))
        return; // Il campo è già vuoto

      if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(169), locProp.Label, MessageBoxButtons.YesNo,
            MessageBoxIcon.Question) == DialogResult.No)
      {
        e.Cancel = true;
        return;
      }

      // The setting index comes from the selected entry's Tag, as in UpdateItemClick.
      var nSet = RalneVo.CadGeos.v2.CadType.CastToInt(((ButtonItem)lstSector.Items[itemName]).Tag.ToString(), 0);
      // Only the tooltip and browse folder are cleared in mLocSettings here. For other fields a
      // Yes leaves the stored data and the change flags as they were.
      if ((int)SetCustField.ListTxtToolTip_T == locProp.Id)
      {
        // Zeroing the id as well makes UpdateItemClick show the now empty stToolTip instead of
        // reading the message again.
        mLocSettings[nIdSection, nSet].nIdToolTip = 0;
        mLocSettings[nIdSection, nSet].stToolTip = string.Empty;
        isSectorChanged = true;
        isCstChanged[nIdSection] = true;
      }
      else if ((int)SetCustField.DlgBrowse_T == locProp.Id)
      {
        mLocSettings[nIdSection, nSet].stVarie = string.Empty;
        isSectorChanged = true;
        isCstChanged[nIdSection] = true;
      }
    }

    #endregion // CALLBACK DI LISTACAO
  }
}
