/*
 * Translates user-interface text for several languages, reading messages from the language store
 * mCadLng. LeggiMessaggio takes a string that may carry a message id, picks the message file,
 * looks the text up with fallbacks, then cleans it and may prefix an RTL marker. The
 * ApplyMessages* methods walk a form's controls and the DotNetBar ribbon, bar, tab and item
 * collections, passing each Text and Tooltip through LeggiMessaggio, so mCadLng and the message
 * file ids must be set before they run. AssegnaCombo fills a combo box from its Tag, and
 * ApplyDirectsToItems shows or hides items whose names start with CAD_NAME, following a directive
 * string.
 */
using System;
using System.Windows.Forms;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadModel.v2;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace RalneVo.TaltaNo
{
    using TabControl = DevComponents.DotNetBar.TabControl;

    internal static partial class CommonSet
    {
        #region MESSAGGI      // LINGUA MULTIPLA
        /// <summary>
        /// nIdfile selects the message file, textDef is either plain text or text carrying a
        /// message id, and bPulito also strips "{$0}" markers from the result.
        /// </summary>
        internal static string LeggiMessaggio(int nIdfile, string textDef, bool bPulito)
        {
            // Null or empty input returns an empty string, never null, so callers can assign the
            // result straight to a Text property.
            if (string.IsNullOrEmpty(textDef))
                return string.Empty;

            string textMsg = textDef.Trim();
            // SplittaIdMsg can rewrite textMsg through ref; a zero result means no message id was
            // found, and the code below treats it that way.
            int cMsg = SplittaIdMsg(ref textMsg);
            string sText = textMsg;
            string sFind = string.Empty;
            // These flags record that the id was found through the '?' or '#' prefix, so the
            // lookup further down reads from that alternative file instead of nIdfile.
            bool bFile10stato = false, bFile255 = false;   // 20180131-20180131
            if (cMsg == 0)
            {
                // This is tried only when no id was found and the caller targets the application
                // file or the nIdMessCstaux file.
                if (nIdfile == nIdMessApp || nIdfile == nIdMessCstaux)
                {
                    if (nIdMessCstaux > 0 && textMsg.IndexOf('?') == 0)     // 2018-01-26: ?msgs.. sempre in file?0 gestito da carica?
                    {
                        // The leading '?' is swapped for the cge prefix and the text parsed again;
                        // textMsg and sText are overwritten only on success, so a failed try keeps
                        // the original text.
                        sFind = cge + textMsg.Substring(1);                        // 20180206 due carica10 e 255msgs sono distinti e vanno gestiti bene
                        cMsg = SplittaIdMsg(ref sFind);
                        if (cMsg > 0)
                        {
                            textMsg = sFind;
                            sText = sFind;
                            bFile10stato = true;
                        }
                    }
                }
            }
            if (cMsg == 0)
            {
                // This uses the same scheme as the '?' branch, but with a leading '#' and the
                // nIdMessMix file; it runs only if the '?' branch found nothing.
                if (nIdfile == nIdMessApp || nIdfile == nIdMessMix)
                {
                    if (nIdMessMix > 0 && textMsg.IndexOf('#') == 0)     // 2018-01-26: ?msgs.. sempre in file?0 gestito da carica?
                    {
                        sFind = cge + textMsg.Substring(1);                        // 20180206 due carica10 e 255msgs sono distinti e vanno gestiti bene
                        cMsg = SplittaIdMsg(ref sFind);
                        if (cMsg > 0)
                        {
                            textMsg = sFind;
                            sText = sFind;
                            bFile255 = true;
                        }
                        if (nIdMessMix <= 0)   // 20180131 - se 255 non trovato, non caricato - considero proprio non trovato!
                            cMsg = 0;
                    }
                }
            }
            string sPreMsg = string.Empty;
            // A leading "{msg#time}" token is split off so only the rest serves as fallback text.
            // For example, "{msg#time}abc" gives sPreMsg "{msg#time}" and sText "abc".
            if (sText.StartsWith("{msg#time}") && sText.IndexOf('}') > 1)
            {
                sPreMsg = sText.Substring(0, sText.IndexOf('}') + 1);
                sText = sText.Substring(sText.IndexOf('}') + 1);
            }

            if (cMsg > 0)
            {
                // When no language store is loaded, the text left after the id is used
                // untranslated.
                if (mCadLng != null)
                {
                    // The alternative file found through '?' or '#' takes precedence over the file
                    // the caller passed.
                    if (bFile10stato)   // 20180201
                        textDef = mCadLng.GetMessage(nIdMessCstaux, cMsg);
                    else if (bFile255)  // 20180201
                        textDef = mCadLng.GetMessage(nIdMessMix, cMsg);
                    else
                        textDef = mCadLng.GetMessage(nIdfile, cMsg);

                    // Fallbacks are tried in order: the caller's own file, but only when the id
                    // came through '?'; then the resource string ">>Id" plus the number, for the
                    // application file and not for the '#' case (id 12 gives ">>Id12"); then the
                    // literal text after the id.
                    if (string.IsNullOrEmpty(textDef))
                    {
                        if (bFile10stato)
                            textDef = mCadLng.GetMessage(nIdfile, cMsg);
                        if (string.IsNullOrEmpty(textDef) && nIdfile == nIdMessApp && !bFile255)     // PER AVERE MESSAGGIO
                            textDef = ResourceMessaggio(">>Id" + cMsg.ToString("D", System.Threading.Thread.CurrentThread.CurrentCulture));
                        if (string.IsNullOrEmpty(textDef) && !string.IsNullOrEmpty(sText))
                            textDef = sText;
                    }
                }
                else
                    textDef = sText;

                // The split-off token goes back in front of the translated text, followed by
                // "{$b}{$0}". This only happens in the message-id branch.
                if (!string.IsNullOrEmpty(sPreMsg))    // COME NUOVO CONCETTO SUI TXT EDIT!!
                    textDef = textDef.Insert(0, sPreMsg + "{$b}{$0}");
            }
            else
                textDef = textMsg;
            if (string.IsNullOrEmpty(textDef))
                return textDef;
            if (textDef.IndexOf('&') >= 0)
            {
                textDef = textDef.Replace("&&", "{$&,passato&backup}");
                textDef = textDef.Replace("&", string.Empty);
                textDef = textDef.Replace("{$&,passato&backup}", "&");
            }
            // Doubled bars collapse to one, e.g. "A||B" becomes "A|B". Lists that are later split
            // on '|', as in AssegnaCombo, split on the result.
            textDef = textDef.Replace("||", "|");  // CONTENUTO IN DXFEXTMSG!!! // 2013/02/15
            // The right-to-left marker rleChar is added only to text that came from a message id,
            // and only when both RTL flags are set.
            if (mRealRTL && mUseRealRTL && cMsg > 0)
                textDef = rleChar + textDef;    // PER M$OFFICE

            // Trim runs before "{$0}" is removed, so spaces next to a removed marker can remain in
            // the returned text.
            if (bPulito)
                return textDef.Trim().Replace("{$0}", string.Empty);

            return textDef.Trim();
        }
        /// <summary>
        /// This overload uses the application message file, and the result keeps "{$0}" markers
        /// unless bPulito is set.
        /// </summary>
        internal static string LeggiMessaggio(string textDef, bool bPulito = false)
        {
            return LeggiMessaggio(nIdMessApp, textDef, bPulito);
        }
        /// <summary>
        /// The numeric id is looked up in the application file with an empty default text.
        /// </summary>
        internal static string LeggiMessaggio(int nIdMsg, bool bPulito = false)
        {
            return LeggiMessaggio(nIdMessApp, nIdMsg, string.Empty, bPulito);
        }
        /// <summary>
        /// Applies LeggiMessaggio's ampersand and "{$0}" cleanup to already resolved text, with no
        /// lookup; textMsg must not be null, since IndexOf is called on it directly.
        /// </summary>
        internal static string PulisciMessaggio(string textMsg)
        {
            if (textMsg.IndexOf('&') >= 0)
            {
                textMsg = textMsg.Replace("&&", "{$&,passato&backup}");
                textMsg = textMsg.Replace("&", string.Empty);
                textMsg = textMsg.Replace("{$&,passato&backup}", "&");
            }
            return textMsg.Trim().Replace("{$0}", string.Empty);
        }

        /// <summary>
        /// Backup maps to message 792, Stato to 793, and any other mode to 791.
        /// </summary>
        internal static string SelectLavMessaggio(CAD_SELLAV bMode)
        {
            int nMsg = 791;    // contorno
            if (bMode == CAD_SELLAV.Backup)
                nMsg = 792;    // backup
            if (bMode == CAD_SELLAV.Stato)
                nMsg = 793;    // stato

            return LeggiMessaggio(nMsg);
        }
        /// <summary>
        /// The message is read without cleaning, so "{$0}" markers stay in the text handed to the
        /// substitution.
        /// </summary>
        internal static string ReplaceMultMessaggio(int nIdMsg, string repPerc1, string repPerc2 = "")
        {
            return ReplaceMultMessaggio(LeggiMessaggio(nIdMessApp, nIdMsg, string.Empty, false), repPerc1, repPerc2);
        }
        /// <summary>
        /// "%s1" takes priority over "%1", and only one style is replaced for each slot; the same
        /// holds for "%s2" and "%2". For example, "Copy %1 to %s2" with "a" and "b" gives "Copy a
        /// to b". When repPerc2 is omitted, the second placeholder is replaced by an empty string.
        /// </summary>
        internal static string ReplaceMultMessaggio(string stIniMsg, string repPerc1, string repPerc2 = "")
        {
            string stRepMsg = stIniMsg;
            if (stRepMsg.IndexOf("%s1") >= 0)
                stRepMsg = stRepMsg.Replace("%s1", repPerc1);
            else if (stRepMsg.IndexOf("%1") >= 0)
                stRepMsg = stRepMsg.Replace("%1", repPerc1);

            if (stRepMsg.IndexOf("%s2") >= 0)
                return stRepMsg.Replace("%s2", repPerc2);

            return stRepMsg.Replace("%2", repPerc2);
        }


        /// <summary>
        /// textSplit is a '|' list of message ids and nSel picks one. For example, "10|20|30" with
        /// nSel 1 reads message 20, cleaned. A negative index, an index past the end, or an entry
        /// that CastToInt turns into zero or less all return an empty string.
        /// </summary>
        internal static string LeggiSplitMessaggio(string textSplit, short nSel)    // Per EditBox.DefaultText
        {
            if (string.IsNullOrEmpty(textSplit) || nSel < 0)
                return string.Empty;

            string[] headSplit = textSplit.Split('|');
            if (headSplit.GetUpperBound(0) < (int)nSel)
                return string.Empty;
            int msg = CadType.CastToInt(headSplit[nSel], 0);
            if (msg <= 0)
                return string.Empty;
            return LeggiMessaggio(nIdMessApp, msg, string.Empty, true);
        }
        /// <summary>
        /// An empty textMsg deletes the message and any other text sets it. The return value is
        /// re-read from the store, so it reflects what the store now holds. When the file id is not
        /// positive or no store is loaded, the result is empty and nothing is written.
        /// </summary>
        internal static string ScriviMessaggio(int nIdfile, int nIdMsg, string textMsg, bool wrAllLanguage)
        {
            if (nIdfile <= 0 || mCadLng == null)
                return string.Empty;

            if (string.IsNullOrEmpty(textMsg))
                mCadLng.DelMessage(nIdfile, nIdMsg);
            else
                mCadLng.SetMessage(nIdfile, nIdMsg, textMsg);

            return mCadLng.GetMessage(nIdfile, nIdMsg);
        }

        #region AUTO GESTIONE
        /// <summary>
        /// The title is always read with cleaning, whatever forcePulito is. Each direct child
        /// copies the form's RTL setting, ignoring any failure to do so, and is then routed by
        /// type; the first matching 'is' check wins. ListView and DataGridViewX are always cleaned,
        /// and any other control recurses through ApplyMessagesToControl.
        /// </summary>
        internal static void ApplyMessagesToForm(Form f, bool forcePulito = true, bool bMainIcon = false)    // LINGUA MULTIPLA
        {
            f.Text = LeggiMessaggio(f.Text, true);
            f.Icon = bMainIcon ? Properties.Resources.Icon1 : Properties.Resources.Icon2;
            foreach (Control c in f.Controls)    // CONTENGONO Tables con ICONE NECESSARIE!!!
            {
                try
                {
                    if (f.RightToLeft == RightToLeft.Yes)
                        c.RightToLeft = f.RightToLeft;
                }
                catch
                {
                }

                if (c is RibbonControl)
                    ApplyMessagesToRibbon((RibbonControl)c, forcePulito);
                else if (c is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)c, forcePulito);
                else if (c is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)c, forcePulito);
                else if (c is SideBar)
                    ApplyMessagesToRibbon((SideBar)c, forcePulito);
                else if (c is ListView)
                    ApplyMessagesToRibbon((ListView)c, true);
                else if (c is DataGridViewX)
                    ApplyMessagesToRibbon((DataGridViewX)c, true);
                else if (c is TabControl)
                    ApplyMessagesToRibbon((TabControl)c, forcePulito);
                else if (c is TabStrip)
                    ApplyMessagesToRibbon((TabStrip)c, forcePulito);
                else if (c is Bar)
                    ApplyMessagesToRibbon((Bar)c, forcePulito);
                else
                    ApplyMessagesToControl(c, forcePulito);
            }
        }
        /// <summary>
        /// A CadEditBox is skipped together with all its children. MaskedTextBoxAdv and TextBox
        /// keep their own text, but their children are still walked. A failure while setting Text
        /// is ignored, and dispatch into children follows the same type order as
        /// ApplyMessagesToForm.
        /// </summary>
        internal static void ApplyMessagesToControl(Control cont, bool forcePulito)    // LINGUA MULTIPLA
        {
            if (cont is RalneVo.CadEditControl.v2.CadEditBox == true)
                return;
            if (cont is MaskedTextBoxAdv == false && cont is System.Windows.Forms.TextBox == false)  // BUGS CrossHair PropGrid & ExpEXtVars!
            {
                try // 20160908
                {
                    cont.Text = LeggiMessaggio(cont.Text, forcePulito);
                }
                catch
                {
                }
            }

            foreach (Control c in cont.Controls)    // CONTENGONO Tables con ICONE NECESSARIE!!!
            {
                if (c is RibbonControl)
                    ApplyMessagesToRibbon((RibbonControl)c, forcePulito);
                else if (c is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)c, forcePulito);
                else if (c is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)c, forcePulito);
                else if (c is SideBar)
                    ApplyMessagesToRibbon((SideBar)c, forcePulito);
                else if (c is ListView)
                    ApplyMessagesToRibbon((ListView)c, true);
                else if (c is DataGridViewX)
                    ApplyMessagesToRibbon((DataGridViewX)c, true);
                else if (c is TabControl)
                    ApplyMessagesToRibbon((TabControl)c, forcePulito);
                else if (c is TabStrip)
                    ApplyMessagesToRibbon((TabStrip)c, forcePulito);
                else if (c is Bar)
                    ApplyMessagesToRibbon((Bar)c, forcePulito);
                else
                    ApplyMessagesToControl(c, forcePulito);
            }
        }

        /// <summary>
        /// Handles the ribbon's own caption and its child panels and bars, then its quick-toolbar
        /// items and regular items, which ApplyMessagesToBaseItem visits recursively.
        /// </summary>
        internal static void ApplyMessagesToRibbon(RibbonControl cont, bool forcePulito)    // RIBBON Multilingua!
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);
            foreach (Control c in cont.Controls)    // CONTENGONO Tables con ICONE NECESSARIE!!!
            {
                if (c is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)c, forcePulito);
                else if (c is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)c, forcePulito);
                else
                    ApplyMessagesToControl(c, forcePulito);
            }

            int i = 0;
            for (i = 0; i < cont.QuickToolbarItems.Count; ++i)
                ApplyMessagesToBaseItem(cont.QuickToolbarItems[i], forcePulito);
            for (i = 0; i < cont.Items.Count; ++i)
                ApplyMessagesToBaseItem(cont.Items[i], forcePulito);
        }
        /// <summary>
        /// Only the panel's caption and its child controls are handled; nested panels and bars
        /// recurse through their own overloads.
        /// </summary>
        internal static void ApplyMessagesToRibbon(RibbonPanel cont, bool forcePulito)  // RIBBON Multilingua!
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);
            foreach (Control c in cont.Controls)    // CONTENGONO Tables con ICONE NECESSARIE!!!
            {
                if (c is RibbonPanel)
                    ApplyMessagesToRibbon((RibbonPanel)c, forcePulito);
                else if (c is RibbonBar)
                    ApplyMessagesToRibbon((RibbonBar)c, forcePulito);
                else
                    ApplyMessagesToControl(c, forcePulito);
            }
        }
        /// <summary>
        /// The bar's items, and through ApplyMessagesToBaseItem all their sub-items, are
        /// translated.
        /// </summary>
        internal static void ApplyMessagesToRibbon(RibbonBar cont, bool forcePulito)    // RIBBON Multilingua!
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);
            for (int i = 0; i < cont.Items.Count; ++i)
                ApplyMessagesToBaseItem(cont.Items[i], forcePulito);
        }
        /// <summary>
        /// This goes only two levels deep: each panel's caption and that panel's direct sub-items;
        /// deeper sub-items are not visited.
        /// </summary>
        internal static void ApplyMessagesToRibbon(SideBar cont, bool forcePulito)    // RIBBON Multilingua!
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);
            for (int i = 0; i < cont.Panels.Count; ++i)
            {
                cont.Panels[i].Text = LeggiMessaggio(cont.Panels[i].Text, forcePulito);
                for (int j = 0; j < cont.Panels[i].SubItems.Count; ++j)
                {
                    cont.Panels[i].SubItems[j].Text = LeggiMessaggio(cont.Panels[i].SubItems[j].Text, forcePulito);
                }
            }
        }
        /// <summary>
        /// Column headers, then each item's text and each of its sub-items, are passed through
        /// LeggiMessaggio.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ListView cont, bool forcePulito)
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);
            for (int i = 0; i < cont.Columns.Count; ++i)
            {
                cont.Columns[i].Text = LeggiMessaggio(cont.Columns[i].Text, forcePulito);
            }
            for (int k = 0; k < cont.Items.Count; ++k)
            {
                cont.Items[k].Text = LeggiMessaggio(cont.Items[k].Text, forcePulito);
                for (int j = 0; j < cont.Items[k].SubItems.Count; ++j)
                {
                    cont.Items[k].SubItems[j].Text = LeggiMessaggio(cont.Items[k].SubItems[j].Text, forcePulito);
                }
            }
        }
        /// <summary>
        /// The control walk above never dispatches to this type, so it must be called directly for
        /// a context menu. Only top-level items are visited, and tooltips are always cleaned.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ContextMenuStrip cont, bool forcePulito = false)    // RIBBON Multilingua!
        {
            for (int i = 0; i < cont.Items.Count; ++i)
            {
                cont.Items[i].Text = LeggiMessaggio(cont.Items[i].Text, forcePulito);
                cont.Items[i].ToolTipText = LeggiMessaggio(cont.Items[i].ToolTipText, true);
            }
        }

        /// <summary>
        /// Text follows forcePulito and the tooltip is always cleaned; sub-items are handled
        /// through ApplyMessagesToBaseItem.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ItemContainer cont, bool forcePulito)    // RIBBON Multilingua!
        {
            cont.Text = LeggiMessaggio(cont.Text, forcePulito);
            cont.Tooltip = LeggiMessaggio(cont.Tooltip, true);
            for (int i = 0; i < cont.SubItems.Count; ++i)
                ApplyMessagesToBaseItem(cont.SubItems[i], forcePulito);
        }
        /// <summary>
        /// A header of exactly "-" becomes blank with no lookup. Unlike the other overloads,
        /// tooltips here follow forcePulito.
        /// </summary>
        internal static void ApplyMessagesToRibbon(DataGridViewX cont, bool forcePulito)    // RIBBON Multilingua!
        {
            for (int i = 0; i < cont.ColumnCount; ++i)
            {
                if (cont.Columns[i].HeaderText == "-")
                    cont.Columns[i].HeaderText = string.Empty;
                else
                    cont.Columns[i].HeaderText = LeggiMessaggio(cont.Columns[i].HeaderText, forcePulito);
                cont.Columns[i].ToolTipText = LeggiMessaggio(cont.Columns[i].ToolTipText, forcePulito);
            }
        }
        /// <summary>
        /// After the tab captions, every child control goes through ApplyMessagesToControl, which
        /// handles ribbons or other types nested inside it.
        /// </summary>
        internal static void ApplyMessagesToRibbon(TabControl cont, bool forcePulito)    // RIBBON Multilingua!
        {
            for (int i = 0; i < cont.Tabs.Count; ++i)
            {
                cont.Tabs[i].Text = LeggiMessaggio(cont.Tabs[i].Text, forcePulito);
            }
            foreach (Control c in cont.Controls)    // CONTENGONO Tables con ICONE NECESSARIE!!!
            {
                ApplyMessagesToControl(c, forcePulito);
            }
        }
        /// <summary>
        /// Works the same way as the TabControl overload: tab captions first, then the child
        /// controls.
        /// </summary>
        internal static void ApplyMessagesToRibbon(TabStrip cont, bool forcePulito)    // RIBBON Multilingua!
        {
            for (int i = 0; i < cont.Tabs.Count; ++i)
            {
                cont.Tabs[i].Text = LeggiMessaggio(cont.Tabs[i].Text, forcePulito);
            }
            foreach (Control c in cont.Controls)    // CONTENGONO Tables con ICONE NECESSARIE!!!
            {
                ApplyMessagesToControl(c, forcePulito);
            }
        }
        /// <summary>
        /// Only the bar's items are translated; controls hosted in the bar are not walked here.
        /// </summary>
        internal static void ApplyMessagesToRibbon(Bar cont, bool forcePulito)    // RIBBON Multilingua!
        {
            for (int i = 0; i < cont.Items.Count; ++i)
                ApplyMessagesToBaseItem(cont.Items[i], forcePulito);
        }

        /// <summary>
        /// Text follows forcePulito, the tooltip is always cleaned, and sub-items recurse through
        /// ApplyMessagesToBaseItem.
        /// </summary>
        internal static void ApplyMessagesToRibbon(ButtonItem item, bool forcePulito = false)    // RIBBON Multilingua!
        {
            item.Text = LeggiMessaggio(item.Text, forcePulito);
            item.Tooltip = LeggiMessaggio(item.Tooltip, true);
            for (int i = 0; i < item.SubItems.Count; ++i)
                ApplyMessagesToBaseItem(item.SubItems[i], forcePulito);
        }
        /// <summary>
        /// Depth-first over any BaseItem tree. Text follows forcePulito and the tooltip is always
        /// cleaned, because tooltips are shown without mnemonic or marker handling.
        /// </summary>
        internal static void ApplyMessagesToBaseItem(BaseItem item, bool forcePulito)     // RIBBON Multilingua!
        {
            item.Text = LeggiMessaggio(item.Text, forcePulito);
            item.Tooltip = LeggiMessaggio(item.Tooltip, true);
            for (int i = 0; i < item.SubItems.Count; ++i)
                ApplyMessagesToBaseItem(item.SubItems[i], forcePulito);
        }
        #endregion

        /// <summary>
        /// The Tag picks one of three modes. An empty Tag gives "Item0" to "Item{nCount-1}". A
        /// positive numeric Tag is a message id whose text is split on '|'. Anything else is a ';'
        /// list where each entry is a message id or literal text.
        /// </summary>
        internal static void AssegnaCombo(ComboBox cont, int nCount) // 180424   // ASPETTA MULTILINGUA!!! // Ok x Propriet?
        {
            cont.Items.Clear();
            string stMsg = cont.Tag != null ? cont.Tag.ToString() : string.Empty;
            int j = 0;
            if (string.IsNullOrEmpty(stMsg))
            {
                for (j = 0; j < nCount; j++)
                    cont.Items.Add("Item" + j.ToString());
                return;
            }

            string[] headList = null;
            int msg = CadType.CastToInt(stMsg, -1);
            if (msg > 0)
            {
                // When the message has fewer parts than nCount, the remaining rows get "Item" plus
                // their zero-based index, so the combo always ends up with exactly nCount entries.
                headList = LeggiMessaggio(msg).Split('|');
                for (j = 1; j <= nCount; j++)
                {
                    if (headList != null && headList.Length >= j)
                        cont.Items.Add(headList[j - 1]);
                    else
                        cont.Items.Add("Item" + (j - 1).ToString());
                }
                return;
            }
            // Each entry that CastToInt makes positive is read as a message, a non-empty one is
            // shown literally, and an empty or missing one becomes "Item" plus its index. For
            // example, with nCount 3, a two-entry Tag leaves the third row as "Item2".
            headList = stMsg.Split(';');
            for (j = 1; j <= nCount; j++)
            {
                msg = headList != null && headList.Length >= j ? CadType.CastToInt(headList[j - 1], 0, 0) : 0;
                string stMsgVis = msg > 0 ? LeggiMessaggio(msg) : headList.Length >= j && !string.IsNullOrEmpty(headList[j - 1]) ? headList[j - 1] : "Item" + (j - 1).ToString();
                cont.Items.Add(stMsgVis);
            }
        }
        /// <summary>
        /// An empty directive returns true and changes nothing. A directive starting with "*" makes
        /// every CAD_NAME item visible. Any other directive is wrapped in angle brackets and
        /// matched by token, ignoring case: if any &lt;NoIf token is present, CAD_NAME items not
        /// named by one are hidden, and an &lt;IsNo token hides the item it names. For example,
        /// "NoIfK1" becomes "&lt;NoIfK1&gt;", which keeps K1 and hides every other CAD_NAME item.
        /// </summary>
        internal static bool ApplyDirectsToItems(RibbonBar cont, string stDirect)
        {
            if (string.IsNullOrEmpty(stDirect))
                return true;

            bool bAll = stDirect.StartsWith("*");
            string stDir = bAll ? "*" : ("<" + stDirect + ">");
            bool bRet = bAll;
            foreach (BaseItem item in cont.Items)
            {
                // Items already hidden are skipped and do not count toward the result, so a
                // directive can only narrow visibility, never reveal an item.
                if (!bAll && item.Visible == false)  // IMPOSTO AL MASSIMO VISIBILIT? PIENA!
                    continue;
                if (item.Name.StartsWith(CAD_NAME))
                {
                    if (bAll)
                        item.Visible = true;
                    else if (stDir.IndexOf("<NoIf") >= 0 && stDir.IndexOf("<NoIf" + item.Name + ">",
                                                                StringComparison.OrdinalIgnoreCase) < 0)  // VERIFICO LA PRESENZA X Nascondere TUTTI NON ESPLICITI... // 170617 - 170811
                        item.Visible = false;
                    else if (stDir.IndexOf("<IsNo" + item.Name + ">", StringComparison.OrdinalIgnoreCase) >= 0)    // NASCONDO questo esplicito...
                        item.Visible = false;
                    else
                        bRet = true;
                }
                else
                {
                    // Items without the CAD_NAME prefix act as containers: their sub-items are
                    // checked with the bracketed directive, and any sub-item kept makes the bar
                    // count as used.
                    for (int i = 0; i < item.SubItems.Count; i++)
                    {
                        if (ApplyDirectsToItems(item.SubItems[i], stDir))
                            bRet = true;
                    }
                }
            }
            // The whole bar is hidden when no item or sub-item stayed visible under the directive.
            cont.Visible = bRet;
            return bRet;
        }
        /// <summary>
        /// stDirect must already be bracketed by the caller and must not be null. Unlike the
        /// RibbonBar overload, this one does not skip items that are already hidden.
        /// </summary>
        internal static bool ApplyDirectsToItems(BaseItem item, string stDirect)
        {
            bool bAll = stDirect.StartsWith("*");
            bool bRet = bAll;
            if (item.Name.StartsWith(CAD_NAME))
            {
                if (bAll)
                    item.Visible = true;
                else if (stDirect.IndexOf("<NoIf") >= 0 && stDirect.IndexOf("<NoIf" + item.Name + ">",
                                                            StringComparison.OrdinalIgnoreCase) < 0)  // VERIFICO LA PRESENZA X Nascondere TUTTI NON ESPLICITI... // 170617 - 170811
                    item.Visible = false;
                else if (stDirect.IndexOf("<IsNo" + item.Name + ">", StringComparison.OrdinalIgnoreCase) >= 0)    // NASCONDO questo esplicito...
                    item.Visible = false;
                else
                    bRet = true;
                // A CAD_NAME item returns its own result without looking at its sub-items.
                return bRet;
            }
            // A container reports true when any descendant was kept, or when the directive is "*".
            for (int i = 0; i < item.SubItems.Count; i++)
            {
                if (ApplyDirectsToItems(item.SubItems[i], stDirect))
                    bRet = true;
            }
            return bRet;
        }
        #endregion
    }
}
