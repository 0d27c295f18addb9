/*
 * Restores and saves the text tool dialog's settings as two key=value records, separated by
 * semicolons, in the first entry of CommonSet.mCadIni. The section is chosen by
 * CommonSet.mPrgUnit: metric when it is 0, English otherwise. The keys are built from nameKey. The
 * main record holds the text, font, sizing, alignment and the fields of whichever of four geometry
 * modes is active; the ".VIEW" record holds nCop, strPars and strProps. LoadPreviousState parses
 * what SaveState writes, so key names and value encodings must stay in step between the two. The
 * other methods keep txtText's preview font, the font and geometry tabs and the spacing field in
 * line with the controls, using isLoad to ignore events raised by their own changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmToolText : Form
    {
        void LoadPreviousState()
        {
            // Without an INI object the controls keep whatever values they already have.
            if (CommonSet.mCadIni == null)
                return;
            // Pass 0 reads the main record into the form controls, and pass 1 reads the ".VIEW"
            // record into nCop, txtCode, strPars and strProps; an empty or missing value skips
            // that pass.
            for (int i = 0; i < 2; i++)
            {
                string stPrecV = CommonSet.mCadIni[0].IniReadValueString(
                    (CommonSet.mPrgUnit == 0) ? "SPA.FORM.APP.TOOLS.TEXT.METRIC" : "SPA.FORM.APP.TOOLS.TEXT.ENGLISH",
                    (i == 0) ? "SPA.FORM.APP.TOOLS.TEXT.REC." + nameKey : "SPA.FORM.APP.TOOLS.TEXT.REC." + nameKey + ".VIEW",
                    String.Empty);
                if (!String.IsNullOrEmpty(stPrecV))
                {
                    // The text is written first and as typed, so it runs up to ";FONT=" and may
                    // hold ';' itself.
                    int posFont = stPrecV.LastIndexOf(";FONT=");
                    // Example: for "TEXT=A;B;FONT=Arial;STYLE=1", posFont is 8, so the text is
                    // Substring(5, 3) = "A;B" and parsing continues from "FONT=Arial;STYLE=1".
                    if (i == 0 && stPrecV.StartsWith("TEXT=") && posFont > 0)
                    {
                        // The text is trimmed, so a text of only spaces leaves txtText as it was.
                        string stText = stPrecV.Substring(5, posFont - 5).Trim();
                        if (stText.Length > 0)
                            txtText.Value = stText;
                        // After this cut the record starts at "FONT=", so the TEXT branch in the
                        // loop below only runs when this step was skipped, for example when no
                        // ";FONT=" exists, and then the text ends at its first ';'.
                        stPrecV = stPrecV.Substring(posFont + 1);
                    }
                    stPrecV = stPrecV.Replace(";", "\u00a7");
                    // After the replace, both ';' and any '§' already in the record act as
                    // separators; RemoveEmptyEntries drops the empty pieces left by ";;" or a
                    // trailing ';'.
                    string[] stpr = stPrecV.Split(new char[] { '\u00a7' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string stw in stpr)
                    {
                        int pos = stw.IndexOf('=');
                        // An entry needs at least one character before its first '=' and something
                        // after it, so "=5", "ALT" and "ALT=" are skipped. Only the first '='
                        // splits, so a value may hold '='; keys are not trimmed and are compared
                        // case-sensitively.
                        if (pos >= 1 && stw.Length != pos + 1)
                        {
                            string stw2 = stw.Substring(pos + 1).Trim();
                            // A value of only spaces is skipped, leaving that control unchanged.
                            if (String.IsNullOrEmpty(stw2))
                                continue;
                            string stw1 = stw.Substring(0, pos);
                            if (i == 0)
                            {
                                if (String.Compare(stw1, "TEXT") == 0)
                                    txtText.Value = stw2;
                                else if (String.Compare(stw1, "FONT") == 0)
                                {
                                    // FindString returns the first item that starts with the saved
                                    // name, ignoring case; a name no longer in the list leaves the
                                    // selection as it is.
                                    pos = comboFont.FindString(stw2);
                                    if (pos >= 0)
                                        comboFont.SelectedIndex = pos;
                                }
                                else if (String.Compare(stw1, "STYLE") == 0)
                                {
                                    pos = CadType.CastToInt(stw2, 0, 0, 3);
                                    comboStyle.SelectedIndex = pos;
                                }
                                else if (String.Compare(stw1, "SYSTEM") == 0)
                                {
                                    // SYSTEM=1 means a custom font, matching SaveState's "1" when
                                    // cntFontSystem is unchecked; it is ignored when comboFontCst
                                    // has no items, so the form stays on system fonts.
                                    pos = CadType.CastToInt(stw2, 0, 0, 1);
                                    if (pos > 0 && comboFontCst.Items.Count > 0)
                                    {
                                        cntFontSystem.Checked = false;
                                        tabFonts.SelectedTabIndex = 1;
                                    }
                                }
                                else if (String.Compare(stw1, "FONTCST") == 0)
                                {
                                    pos = comboFontCst.FindString(stw2);
                                    if (pos >= 0)
                                        comboFontCst.SelectedIndex = pos;
                                }
                                else if (String.Compare(stw1, "USESPLINE") == 0)
                                    cntSpline.Checked = CadType.CastToInt(stw2, 0, 0, 1) != 0;
                                else if (String.Compare(stw1, "ALT") == 0)
                                    txtH.Value = CadType.CastToDbl(stw2, 0.0);
                                else if (String.Compare(stw1, "ISSPA") == 0)
                                    chkS.Checked = CadType.CastToInt(stw2, 0, 0, 1) != 0;
                                else if (String.Compare(stw1, "SPA") == 0)
                                    txtS.Value = CadType.CastToDbl(stw2, 0.0);
                                else if (String.Compare(stw1, "ZERO") == 0)
                                    cntZd.SelectedIndex = CadType.CastToInt(stw2, 0, 0, 1);
                                else if (String.Compare(stw1, "LEN") == 0)
                                    txtL.Value = CadType.CastToDbl(stw2, 0.0);
                                else if (String.Compare(stw1, "DIRTOLEFT") == 0)
                                    chkRTL.Checked = CadType.CastToInt(stw2, 0, 0, 1) != 0;
                                else if (String.Compare(stw1, "PITCH") == 0)
                                    txtO.Value = CadType.CastToDbl(stw2, 0.0);
                                else if (String.Compare(stw1, "ALIGN") == 0)
                                {
                                    // ALIGN 0 to 3 checks exactly one of cntS, cntC, cntR and
                                    // cntL, the inverse of iAlign in SaveState.
                                    pos = CadType.CastToInt(stw2, 0, 0, 3);
                                    cntS.Checked = pos == 0;
                                    cntC.Checked = pos == 1;
                                    cntR.Checked = pos == 2;
                                    cntL.Checked = pos == 3;
                                }
                                else if (String.Compare(stw1, "ZCOORD") == 0)
                                    txtZ.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "THICKNESS") == 0)
                                    txtF.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "GEOE") == 0)
                                {
                                    // GEOE 0 to 3 selects one of the four geometry options,
                                    // matching iGeo in SaveState.
                                    pos = CadType.CastToInt(stw2, 0, 0, 3);
                                    opzGeo0.Checked = pos == 0;
                                    opzGeo1.Checked = pos == 1;
                                    opzGeo2.Checked = pos == 2;
                                    opzGeo3.Checked = pos == 3;
                                }
                                else if (String.Compare(stw1, "XP") == 0)
                                {
                                    // SaveState writes only the active mode's start point under XP
                                    // and YP, so loading copies it into the start fields of all
                                    // four modes. Switching mode after a reload then shows the
                                    // same point. L1 goes to three modes, A2 to two, and C3 only
                                    // to the fourth.
                                    stw2 = CommonSet.CastStringParameter(stw2, "");
                                    txtXp.Value = stw2;
                                    txtXl0.Value = stw2;
                                    txtXa0.Value = stw2;
                                    txtXc0.Value = stw2;
                                }
                                else if (String.Compare(stw1, "YP") == 0)
                                {
                                    stw2 = CommonSet.CastStringParameter(stw2, "");
                                    txtYp.Value = stw2;
                                    txtYl0.Value = stw2;
                                    txtYa0.Value = stw2;
                                    txtYc0.Value = stw2;
                                }
                                else if (String.Compare(stw1, "L1X") == 0)
                                {
                                    stw2 = CommonSet.CastStringParameter(stw2, "");
                                    txtXl1.Value = stw2;
                                    txtXa1.Value = stw2;
                                    txtXc1.Value = stw2;
                                }
                                else if (String.Compare(stw1, "L1Y") == 0)
                                {
                                    stw2 = CommonSet.CastStringParameter(stw2, "");
                                    txtYl1.Value = stw2;
                                    txtYa1.Value = stw2;
                                    txtYc1.Value = stw2;
                                }
                                else if (String.Compare(stw1, "LA") == 0)
                                    txtAp.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "RC") == 0)
                                    txtA1.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "APC1") == 0)
                                    txtAu.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "A2X") == 0)
                                    txtXa2.Value = txtXc2.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "A2Y") == 0)
                                    txtYa2.Value = txtYc2.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "C3X") == 0)
                                    txtXc3.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "C3Y") == 0)
                                    txtYc3.Value = CommonSet.CastStringParameter(stw2, "");
                                else if (String.Compare(stw1, "BINV") == 0)
                                    cntInvl.Checked = cntInva.Checked = cntInvc.Checked = (CadType.CastToInt(stw2, 0, 0, 1) != 0);
                                else if (String.Compare(stw1, "ROT") == 0)
                                    cntRot.Checked = cntRotc.Checked = (CadType.CastToInt(stw2, 0, 0, 1) != 0);
                                else if (String.Compare(stw1, "INNER") == 0)
                                    cntInner.Checked = cntInnerc.Checked = (CadType.CastToInt(stw2, 0, 0, 1) != 0);
                            }
                            else
                            {
                                // The ".VIEW" record only carries CODE, PARS and PROPS; any other
                                // key in it is ignored.
                                if (String.Compare(stw1, "CODE") == 0)
                                {
                                    pos = CadType.CastToInt(stw2, 0, 0);
                                    // nCop and txtCode change only when IsValidWork accepts the
                                    // code; txtCode is then built from CommonSet.mCadWork as it
                                    // stands right after that check.
                                    if (CommonSet.IsValidWork((short)pos, true))
                                    {
                                        nCop = (short)pos;
                                        stw2 = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
                                        txtCode.Value = "X " + CommonSet.mCadWork.FormatoAscii + " - " + stw2;
                                    }
                                }
                                else if (String.Compare(stw1, "PARS") == 0)
                                    strPars = stw2;
                                else if (String.Compare(stw1, "PROPS") == 0)
                                    strProps = stw2;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Overwrites both INI records with the current state of the form, in the format
        /// LoadPreviousState parses.
        /// </summary>
        void SaveState()
        {
            if (CommonSet.mCadIni == null)
                return;
            int idx = comboFont.SelectedIndex;
            // With no valid selection, the last font in the list is stored.
            if (idx < 0 || idx >= comboFont.Items.Count)
                idx = comboFont.Items.Count - 1;
            // Later checks override earlier ones, so with cntR checked iAlign is 2; cntS is not
            // tested and is stored as 0 when none of the other three is checked.
            int iAlign = 0;
            if (cntC.Checked)
                iAlign = 1;
            if (cntR.Checked)
                iAlign = 2;
            if (cntL.Checked)
                iAlign = 3;
            // TEXT is written first and unescaped, and LoadPreviousState finds its end through the
            // last ";FONT=", so FONT must come straight after TEXT.
            string stWriteRecord =
                "TEXT=" + CadType.CastStFromObj(txtText.Value) +
                ";FONT=" + comboFont.Items[idx].ToString() +
                ";STYLE=" + comboStyle.SelectedIndex.ToString() +
                ";SYSTEM=" + (cntFontSystem.Checked ? "0" : "1") +
                ";USESPLINE=" + (cntSpline.Checked ? "1" : "0") +
                ";ALT=" + CadType.CastStFromObj(txtH.Value) +
                ";ISSPA=" + (chkS.Checked ? "1" : "0") +
                ";SPA=" + CadType.CastStFromObj(txtS.Value) +
                ";ZERO=" + cntZd.SelectedIndex.ToString() +
                ";LEN=" + CadType.CastStFromObj(txtL.Value) +
                ";DIRTOLEFT=" + (chkRTL.Checked ? "1" : "0") +
                ";PITCH=" + CadType.CastStFromObj(txtO.Value) +
                ";ALIGN=" + iAlign.ToString() +
                ";ZCOORD=" + CadType.CastStFromObj(txtZ.Value) +
                ";THICKNESS=" + CadType.CastStFromObj(txtF.Value);
            // FONTCST is written only when custom fonts exist; when it is absent, loading leaves
            // comboFontCst's selection unchanged.
            if (comboFontCst.Items.Count > 0)
            {
                idx = comboFontCst.SelectedIndex;
                if (idx < 0 || idx >= comboFontCst.Items.Count)
                    idx = comboFontCst.Items.Count - 1;
                stWriteRecord += ";FONTCST=" + comboFontCst.Items[idx].ToString();
            }
            int iGeo = 0;
            if (opzGeo1.Checked)
                iGeo = 1;
            else if (opzGeo2.Checked)
                iGeo = 2;
            else if (opzGeo3.Checked)
                iGeo = 3;
            stWriteRecord += ";GEOE=" + iGeo.ToString();
            // Each mode writes only its own fields, under keys shared between modes (XP, YP, L1X,
            // ...), so the record holds one mode's geometry. Mode 0 also writes LA, and mode 3
            // writes RC and APC1.
            if (iGeo == 0)
            {
                stWriteRecord += ";XP=" + CadType.CastStFromObj(txtXp.Value) +
                    ";YP=" + CadType.CastStFromObj(txtYp.Value) +
                    ";LA=" + CadType.CastStFromObj(txtAp.Value);
            }
            else if (iGeo == 1)
            {
                stWriteRecord += ";XP=" + CadType.CastStFromObj(txtXl0.Value) +
                    ";YP=" + CadType.CastStFromObj(txtYl0.Value) +
                    ";L1X=" + CadType.CastStFromObj(txtXl1.Value) +
                    ";L1Y=" + CadType.CastStFromObj(txtYl1.Value) +
                    ";BINV=" + (cntInvl.Checked ? "1" : "0");
            }
            else if (iGeo == 2)
            {
                stWriteRecord += ";XP=" + CadType.CastStFromObj(txtXa0.Value) +
                    ";YP=" + CadType.CastStFromObj(txtYa0.Value) +
                    ";L1X=" + CadType.CastStFromObj(txtXa1.Value) +
                    ";L1Y=" + CadType.CastStFromObj(txtYa1.Value) +
                    ";A2X=" + CadType.CastStFromObj(txtXa2.Value) +
                    ";A2Y=" + CadType.CastStFromObj(txtYa2.Value) +
                    ";BINV=" + (cntInva.Checked ? "1" : "0") +
                    ";ROT=" + (cntRot.Checked ? "1" : "0") +
                    ";INNER=" + (cntInner.Checked ? "1" : "0");
            }
            else
            {
                // APC1 is left out when txtAu is empty, so a later load keeps txtAu's current
                // value rather than clearing it.
                stWriteRecord += ";XP=" + CadType.CastStFromObj(txtXc0.Value) +
                    ";YP=" + CadType.CastStFromObj(txtYc0.Value) +
                    ";L1X=" + CadType.CastStFromObj(txtXc1.Value) +
                    ";L1Y=" + CadType.CastStFromObj(txtYc1.Value) +
                    ";A2X=" + CadType.CastStFromObj(txtXc2.Value) +
                    ";A2Y=" + CadType.CastStFromObj(txtYc2.Value) +
                    ";C3X=" + CadType.CastStFromObj(txtXc3.Value) +
                    ";C3Y=" + CadType.CastStFromObj(txtYc3.Value) +
                    ";RC=" + CadType.CastStFromObj(txtA1.Value) +
                    (string.IsNullOrEmpty(CadType.CastStFromObj(txtAu.Value)) ? "" : ";APC1=" + CadType.CastStFromObj(txtAu.Value)) +
                    ";BINV=" + (cntInvc.Checked ? "1" : "0") +
                    ";ROT=" + (cntRotc.Checked ? "1" : "0") +
                    ";INNER=" + (cntInnerc.Checked ? "1" : "0");
            }
            CommonSet.mCadIni[0].IniWriteValueString(
                    (CommonSet.mPrgUnit == 0) ? "SPA.FORM.APP.TOOLS.TEXT.METRIC" : "SPA.FORM.APP.TOOLS.TEXT.ENGLISH",
                    "SPA.FORM.APP.TOOLS.TEXT.REC." + nameKey, stWriteRecord);
            // The second record stores PARS and PROPS exactly as held, under the ".VIEW" key read
            // by pass 1 of LoadPreviousState.
            stWriteRecord =
                "CODE=" + nCop.ToString() +
                ";PARS=" + strPars +
                ";PROPS=" + strProps;
            CommonSet.mCadIni[0].IniWriteValueString(
                    (CommonSet.mPrgUnit == 0) ? "SPA.FORM.APP.TOOLS.TEXT.METRIC" : "SPA.FORM.APP.TOOLS.TEXT.ENGLISH",
                    "SPA.FORM.APP.TOOLS.TEXT.REC." + nameKey + ".VIEW", stWriteRecord);
        }
        /// <summary>
        /// Applies the selected system font and style to the txtText preview and keeps the font
        /// name in mbsFont. If the font cannot be built with that style, it falls back to a style
        /// the font supports.
        /// </summary>
        void ValidateFontSistem()
        {
            int idx = comboFont.SelectedIndex;
            // With no valid selection, the first font is selected, so comboFont itself changes as
            // well.
            if (idx < 0 || idx >= comboFont.Items.Count)
                comboFont.SelectedIndex = idx = 0;
            mbsFont = comboFont.Items[idx].ToString();
            int iStyle = comboStyle.SelectedIndex;
            FontStyle fs = FontStyle.Regular;
            // Style index 0 is Regular, 1 Italic, 2 Bold and 3 Bold Italic, the same order as the
            // STYLE value in the saved record.
            if (iStyle > 0)
            {
                if (iStyle == 1)
                    fs = FontStyle.Italic;
                else if (iStyle == 2)
                    fs = FontStyle.Bold;
                else
                    fs = FontStyle.Bold | FontStyle.Italic;
            }
            try
            {
                // GDI+ throws when the font family does not support the requested style, which
                // sends control to the fallback below.
                txtText.Font = new Font(mbsFont, txtText.Font.Size, fs);
            }
            catch
            {
                // The entry for this font is read as a hex bit mask and tested in the order
                // regular (1), italic (2), bold (4); for example 6 gives Italic and index 1, while
                // 0 or 8 gives Bold Italic. Convert.ToInt32 with base 16 accepts the "0x" prefix.
                int iSt = Convert.ToInt32("0x" + stAvailableStyle[idx].ToString(), 16);
                if ((iSt & 1) != 0)
                {
                    iStyle = 0;
                    fs = FontStyle.Regular;
                }
                else if ((iSt & 2) != 0)
                {
                    iStyle = 1;
                    fs = FontStyle.Italic;
                }
                else if ((iSt & 4) != 0)
                {
                    iStyle = 2;
                    fs = FontStyle.Bold;
                }
                else
                {
                    iStyle = 3;
                    fs = FontStyle.Bold | FontStyle.Italic;
                }
                // comboStyle is moved to the style actually used, so the next SaveState stores the
                // style shown in the preview.
                comboStyle.SelectedIndex = iStyle;
                txtText.Font = new Font(mbsFont, txtText.Font.Size, fs);
            }
        }
        /// <summary>
        /// isLoad is cleared during the update, so the comboFont change that ValidateFontSistem may
        /// make does not run comboFont_SelectedIndexChanged again. A checked box shows the system
        /// font tab (0), and an unchecked box shows the custom font tab (1).
        /// </summary>
        private void cntFontSystem_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoad)
                return;
            isLoad = false;
            int ix = (cntFontSystem.Checked ? 0 : 1);
            tabFonts.SelectedTabIndex = ix;
            // While a custom font is chosen, the preview uses the generic monospace family in
            // regular style.
            if (ix == 0)
                ValidateFontSistem();
            else
                txtText.Font = new Font(FontFamily.GenericMonospace, txtText.Font.Size, FontStyle.Regular);
            isLoad = true;
        }
        private void comboFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoad)
                return;
            // Clearing isLoad keeps this handler from re-entering when ValidateFontSistem changes
            // comboFont's selection itself.
            isLoad = false;
            ValidateFontSistem();
            isLoad = true;
        }
        private void chkS_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoad)
                return;
            // The spacing value can be edited only while chkS is checked.
            txtS.Enabled = chkS.Checked;
        }
        private void opzGeo0_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoad)
                return;
            // All four options are read rather than the sender, so the result is the same
            // whichever option raised the event; the tab index uses the same 0 to 3 order as GEOE.
            int ix = 0;
            if (opzGeo1.Checked)
                ix = 1;
            else if (opzGeo2.Checked)
                ix = 2;
            else if (opzGeo3.Checked)
                ix = 3;
            tabGeo.SelectedTabIndex = ix;
        }
    }
}
