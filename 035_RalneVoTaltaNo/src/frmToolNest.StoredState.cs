/*
 * Saves and restores the nesting dialog's settings through the first entry of CommonSet.mCadIni,
 * and also switches the wait cursor and disposes the form's components. SaveState flattens
 * property-grid values, toolbar button states and the fields nCop, strPars and strProps into two
 * strings of key=value pairs joined by '¶'. LoadPreviousState parses those same two strings back
 * into the controls and fields. Both methods pick the section from CommonSet.mPrgUnit and use the
 * keys NestConfigKey plus nameKey and NestConfigKey plus "_S2", so they must agree on section, key
 * names and the propParam.Properties index each key maps to. bSelectMode and bCanTrueShape decide
 * which pairs are written and which are applied.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;

namespace RalneVo.TaltaNo
{
  public partial class frmToolNest : System.Windows.Forms.Form
  {
    /// <summary>
    /// Shows the wait cursor for any nonzero state and the default cursor for 0; UseWaitCursor
    /// covers the form and its child controls, while Cursor.Current changes the cursor shown now.
    /// </summary>
    void SetAllStatusFree(short state)
    {
      this.UseWaitCursor = (state == 0 ? false : true);
      System.Windows.Forms.Cursor.Current = (state == 0 ?
        System.Windows.Forms.Cursors.Default : System.Windows.Forms.Cursors.WaitCursor);
    }

    /// <summary>
    /// Reads up to two stored strings and applies each recognised key=value pair to the dialog. A
    /// missing INI store, an empty stored string, malformed entries and unknown keys are all
    /// skipped, so the affected controls keep the values they already had.
    /// </summary>
    void LoadPreviousState()
    {
      // Without an INI store nothing is read and the dialog keeps its current values.
      if (CommonSet.mCadIni == null)
        return;

      string strKey = CadPieceToolKey.NestConfigKey + nameKey;
      // Pass 0 reads the parameter string keyed by nameKey and fills property-grid cells and
      // toolbar buttons; pass 1 reads the "_S2" string holding nCop, strPars, strProps and two
      // flags.
      for (int i=0; i<2; i++)
      {
        // The section follows the unit setting, DefConfigKey when mPrgUnit is 0 and MMConfigKey
        // otherwise, the same choice SaveState makes; the empty default makes an absent key behave
        // like an empty value.
        string strDef = CommonSet.mCadIni[0].IniReadValueString(
          (CommonSet.mPrgUnit == 0) ? CadPieceToolKey.DefConfigKey : CadPieceToolKey.MMConfigKey, strKey, string.Empty);

        // The key is switched to "_S2" after the read but before the empty check, so an empty
        // first string still lets the second pass read "_S2".
        strKey = CadPieceToolKey.NestConfigKey + "_S2";
        if (string.IsNullOrEmpty(strDef))
          continue;

        // Turns CR LF line breaks into the '¶' separator, so multi-line values split the same way
        // as SaveState's single-line form; RemoveEmptyEntries drops blanks from doubled
        // separators, e.g. "A=1\r\nB=2" gives "A=1" and "B=2".
        strDef = strDef.Replace("\r\n", "¶");
        foreach(string str in strDef.Split(new char[] { '¶' }, StringSplitOptions.RemoveEmptyEntries))
        {
          int i1 = str.IndexOf('=');
          // i1 is -1 when there is no '=' and 0 when the key is empty, and both are skipped, as is
          // an entry ending in '='; for example "=5" and "X=" are dropped, while "X=5" yields key
          // "X" and value "5".
          if (i1 < 1 || str.Length == i1 + 1)
            continue;

          // Only the value is trimmed; the key is compared as it stands and case-sensitively, so
          // spaces around a key name leave it unrecognised.
          string strVal = str.Substring(i1 + 1).Trim();
          // A value made only of spaces is treated as missing.
          if (string.IsNullOrEmpty(strVal))
            continue;

          string strKey1 = str.Substring(0, i1);
          if (i == 0)
          {
            // Each key sets one fixed propParam.Properties index, for example NestRandNampX goes
            // to index 5 and NestMaxLim to 45, and these indices must stay in step with SaveState
            // and the grid layout. Keys guarded by !bSelectMode or bSelectMode apply only in that
            // mode, and the true-shape buttons only when bCanTrueShape is set.
            if(string.Compare(strKey1, CadPieceToolKey.NestRandNampX) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[5])).Value = CadType.CastToDbl(strVal, 0);
            else if(string.Compare(strKey1, CadPieceToolKey.NestRandNampY) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[6])).Value = CadType.CastToDbl(strVal, 0);
            else if(string.Compare(strKey1, CadPieceToolKey.NestRandAngCnt) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[7])).Value = CadType.CastToInt(strVal, 0, 0, 1);
            else if(string.Compare(strKey1, CadPieceToolKey.NestRandAngInc) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[8])).Value = CadType.CastToInt(strVal, 0, 0, 3);
            else if(string.Compare(strKey1, CadPieceToolKey.Nest90) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[40])).Value = CadType.CastToBool(strVal, false);
            else if(string.Compare(strKey1, CadPieceToolKey.NestSymPer) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[41])).Value = CadType.CastToBool(strVal, false);
            else if(string.Compare(strKey1, CadPieceToolKey.NestSymMir) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[42])).Value = CadType.CastToBool(strVal, false);
            else if(!bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestRandAng) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[43])).Value = CadType.CastToBool(strVal, false);
            else if(!bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestSlideVer) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[10])).Value = CadType.CastToBool(strVal, false);
            else if(!bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestOnX) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[12])).Value = CadType.CastToDbl(strVal, 0);
            else if(!bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestOnY) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[13])).Value = CadType.CastToDbl(strVal, 0);
            else if(!bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestOnXMax) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[14])).Value = CadType.CastToDbl(strVal, 0);
            else if(!bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestOnYMax) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[15])).Value = CadType.CastToDbl(strVal, 0);
            else if(bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestDxDy) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[20])).Value = CadType.CastToDbl(strVal, 0);
            else if(bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestTotArea) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[21])).Value = CadType.CastToDbl(strVal, 0);
            else if(bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestTotPerc) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[22])).Value = CadType.CastToDbl(strVal, 0);
            else if(bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestLev) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[30])).Value = CadType.CastToInt(strVal, 0, 0, 100);
            else if(string.Compare(strKey1, CadPieceToolKey.NestMaxLim) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[45])).Value = CadType.CastToInt(strVal, 0, 0, 10000);
            else if(string.Compare(strKey1, CadPieceToolKey.NestTrueShapeIs) == 0 && bCanTrueShape)
              btnNestIsle.Checked = CadType.CastToBool(strVal, false);
            else if(string.Compare(strKey1, CadPieceToolKey.NestTrueShapeIm) == 0 && bCanTrueShape)
              btnNestIslem.Checked = CadType.CastToBool(strVal, false);
            else if(string.Compare(strKey1, CadPieceToolKey.NestTrueShapeIp) == 0 && bCanTrueShape)
              btnNestIslep.Checked = CadType.CastToBool(strVal, false);
            else if(string.Compare(strKey1, CadPieceToolKey.NestTrueShapePair) == 0 && bCanTrueShape)
              btnNestPair.Checked = CadType.CastToBool(strVal, false);
            else if(string.Compare(strKey1, CadPieceToolKey.NestTrueShapeGrid) == 0 && bCanTrueShape)
              btnNestGrid.Checked = CadType.CastToBool(strVal, false);
            else if(bSelectMode && string.Compare(strKey1, CadPieceToolKey.NestExtra) == 0)
              btnNestExtra.Checked = CadType.CastToBool(strVal, false);
          }
          else if (i == 1)
          {
            // The piece count is narrowed to short, strPars and strProps take the raw value text,
            // and the two flags go to property cells 4 and 1.
            if(string.Compare(strKey1, CadPieceToolKey.NestPiece) == 0)
              nCop = (short)CadType.CastToInt(strVal, 0, 0);
            else if(string.Compare(strKey1, CadPieceToolKey.NestPiecePar) == 0)
              strPars = strVal;
            else if(string.Compare(strKey1, CadPieceToolKey.NestPieceProp) == 0)
              strProps = strVal;
            else if(string.Compare(strKey1, CadPieceToolKey.NestPieceIsPar) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[4])).Value = CadType.CastToBool(strVal, false);
            else if(string.Compare(strKey1, CadPieceToolKey.NestPieceIsPro) == 0)
              ((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[1])).Value = CadType.CastToBool(strVal, false);
          }
        }
      }
    }

    /// <summary>
    /// Writes the dialog state as two '¶'-joined key=value strings, the mode-dependent parameter
    /// string under NestConfigKey plus nameKey and the piece string under NestConfigKey plus "_S2",
    /// in the section chosen by mPrgUnit; booleans are written as "1" or "0". Nothing is written
    /// when there is no INI store.
    /// </summary>
    void SaveState()
    {
      if (CommonSet.mCadIni == null)
        return;

      // Pairs written in every mode: cells 5 to 8, the flags in cells 40 to 42 and the limit in
      // cell 45. Every later pair is prefixed with '¶', so the string has no leading or trailing
      // separator.
      string strInit = CadPieceToolKey.NestRandNampX + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[5])).Value);
        strInit += "¶" + CadPieceToolKey.NestRandNampY + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[6])).Value);
        strInit += "¶" + CadPieceToolKey.NestRandAngCnt + "=" + CadType.CastToInt(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[7])).Value, 0).ToString();
        strInit += "¶" + CadPieceToolKey.NestRandAngInc + "=" + CadType.CastToInt(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[8])).Value, 0).ToString();

        strInit += "¶" + CadPieceToolKey.Nest90 + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[40])).Value, false) ? "1" : "0");
        strInit += "¶" + CadPieceToolKey.NestSymPer + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[41])).Value, false) ? "1" : "0");
        strInit += "¶" + CadPieceToolKey.NestSymMir + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[42])).Value, false) ? "1" : "0");
        strInit += "¶" + CadPieceToolKey.NestMaxLim + "=" + CadType.CastToInt(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[45])).Value, 0, 0).ToString();

      // Non-select mode stores cells 43, 10 and 12 to 15; select mode instead stores cells 10, 20
      // to 22 and 30 plus the btnNestExtra state.
      if (!bSelectMode) // not in selection mode
      {
        strInit += "¶" + CadPieceToolKey.NestRandAng + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[43])).Value, false) ? "1" : "0");
        strInit += "¶" + CadPieceToolKey.NestSlideVer + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[10])).Value, false) ? "1" : "0");
        strInit += "¶" + CadPieceToolKey.NestOnX + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[12])).Value);
        strInit += "¶" + CadPieceToolKey.NestOnY + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[13])).Value);
        strInit += "¶" + CadPieceToolKey.NestOnXMax + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[14])).Value);
        strInit += "¶" + CadPieceToolKey.NestOnYMax + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[15])).Value);
      }
      else
      {
        strInit += "¶" + CadPieceToolKey.NestSlideVer + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[10])).Value, false) ? "1" : "0");
        strInit += "¶" + CadPieceToolKey.NestDxDy + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[20])).Value);
        strInit += "¶" + CadPieceToolKey.NestTotArea + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[21])).Value);
        strInit += "¶" + CadPieceToolKey.NestTotPerc + "=" + CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[22])).Value);
        strInit += "¶" + CadPieceToolKey.NestLev + "=" + CadType.CastToInt(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[30])).Value, 0, 0).ToString();
        strInit += "¶" + CadPieceToolKey.NestExtra + "=" + (btnNestExtra.Checked ? "1" : "0");
      }

      // The true-shape button states are written only when bCanTrueShape is set, and
      // LoadPreviousState likewise applies them only then.
      if (bCanTrueShape)
        strInit += "¶" + CadPieceToolKey.NestTrueShapeIs + "=" + (btnNestIsle.Checked ? "1" : "0")
          + "¶" + CadPieceToolKey.NestTrueShapeIm + "=" + (btnNestIslem.Checked ? "1" : "0")
          + "¶" + CadPieceToolKey.NestTrueShapeIp + "=" + (btnNestIslep.Checked ? "1" : "0")
          + "¶" + CadPieceToolKey.NestTrueShapePair + "=" + (btnNestPair.Checked ? "1" : "0")
          + "¶" + CadPieceToolKey.NestTrueShapeGrid + "=" + (btnNestGrid.Checked ? "1" : "0");

      // The whole string is written as one value for this key, so a setting not appended above is
      // no longer in the stored string after a save.
      CommonSet.mCadIni[0].IniWriteValueString(
        (CommonSet.mPrgUnit == 0) ? CadPieceToolKey.DefConfigKey : CadPieceToolKey.MMConfigKey,
        CadPieceToolKey.NestConfigKey + nameKey, strInit);

      // The "_S2" key does not include nameKey, so every dialog using this code reads and writes
      // the same piece string whatever its nameKey.
      strInit = CadPieceToolKey.NestPiece + "=" + nCop.ToString();
      strInit += "¶" + CadPieceToolKey.NestPiecePar + "=" + strPars;
      strInit += "¶" + CadPieceToolKey.NestPieceProp + "=" + strProps;
      strInit += "¶" + CadPieceToolKey.NestPieceIsPar + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[4])).Value, false) ? "1" : "0");
      strInit += "¶" + CadPieceToolKey.NestPieceIsPro + "=" + (CadType.CastToBool(((RalneVo.CadEditControl.v2.CadEditBox)(propParam.Properties[1])).Value, false) ? "1" : "0");

      CommonSet.mCadIni[0].IniWriteValueString(
        (CommonSet.mPrgUnit == 0) ? CadPieceToolKey.DefConfigKey : CadPieceToolKey.MMConfigKey,
        CadPieceToolKey.NestConfigKey + "_S2", strInit);
    }

    /// <summary>
    /// Disposes the components container only when disposing is true, then lets the base form
    /// release its own resources; components may be null when the form has none.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }
  }
}
