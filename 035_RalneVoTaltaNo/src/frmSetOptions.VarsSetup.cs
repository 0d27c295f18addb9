/*
 * Builds and drives two property lists inside the options form, listVars for horizontal variable
 * sets and listVarsV for vertical ones, and loads them from the CommonSet fields. ImpostaVars runs
 * once and creates fixed id blocks: 1 is the enable checkbox, 2 is the count, 3+i is a category,
 * 19+i a name, 35+i a dimension choice, and 51+i and 67+i are list browsers that exist only when
 * CommonSet.nIdMessCstaux > 0. The change, clear and browse handlers do nothing until isLoad is
 * set. They keep each field's Enabled state in step with the checkbox, set isVarsChanged, and pass
 * name edits to UpdateNodeOneVar with 0 for horizontal and 1 for vertical. ListOrder_ItemClick
 * forwards ButtonItem clicks to UpdatePropertyClick.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;
using System.Drawing;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmSetOptions : System.Windows.Forms.Form
	{
        #region funzioni relative alla gestione variabili
        // procedura per impostare gli oggetti gestione le variabili
        private void ImpostaVars()
        {
            // Later calls return at once, so whatever the user has edited in the lists is not
            // overwritten by a second load from CommonSet.
            if (isVarsInit)
            {
                return;
            }
            // These locals are reused by both the horizontal and the vertical passes below.
            string locStr = string.Empty;
            string locStrAux = string.Empty;
            bool locBool = false;
            int i = 0;
            int locId = 0;
            // Clearing first lets the id blocks be created from scratch, so the Properties[id]
            // lookups further down find exactly the items made here.
            listVars.Clear();
            listVars.ShowToolBar = false;
            listVars.ShowHelp = true;
            listVars.ForeColorDisabled = Color.DimGray;
            // Creation is wrapped in BeginUpdate/EndUpdate, and the values are only filled after
            // EndUpdate.
            listVars.BeginUpdate();
            // Id 1 switches the whole section on or off, and its value decides the Enabled state
            // of every other item in this list.
            locProp = listVars.CreateProperty(1, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.Checkbox);
            locProp.Description = CommonSet.LeggiMessaggio(1260, false);
            // Id 2 is the number of variables in use, limited to 1..CadPezzo.MaxVarsO and at most
            // two characters. ListVars_Changed checks against these same limits.
            locProp = listVars.CreateProperty(2, CommonSet.LeggiMessaggio(1516, false), Mask.Numeric);
            ((CadEditBox)locProp).MinValue = 1;
            ((CadEditBox)locProp).MaxValue = CadPezzo.MaxVarsO;
            ((CadEditBox)locProp).MaxLenght = 2;
            // The help text is message 130 with message 1148 and the maximum count substituted
            // into it.
            locProp.Description = CommonSet.ReplaceMultMessaggio(130, CommonSet.LeggiMessaggio(1148), CadPezzo.MaxVarsO.ToString());
            // These captions are read once and shared by the slot items of both lists.
            string stTipo = CommonSet.LeggiMessaggio(1534, false);
            string stDim = CommonSet.LeggiMessaggio(1535, false);
            string stAgg = CommonSet.LeggiMessaggio(1548, false);
            string stQta = CommonSet.LeggiMessaggio(325, false);
            // Each slot i gets its own category and items, with every block starting 16 ids after
            // the previous one, so slot 2 uses ids 5, 21, 37, 53 and 69.
            for (i = 0; i < CadPezzo.MaxVarsO; i++)
            {
                locCat = listVars.CreateCategory(3 + i, "Set. Orizzontali N. " + i.ToString());
                // The variable name is forced to lower case, letters and digits only, no spaces,
                // and at most CadPezzo.MaxFieldN characters.
                locProp = listVars.CreateProperty(19 + i, stTipo, Mask.String, MaskEditor.TextBox);
                ((CadEditBox)locProp).ShowCancel = true;
                ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
                ((CadEditBox)locProp).AlphaNumeric = true;
                ((CadEditBox)locProp).AllowSpace = false;
                ((CadEditBox)locProp).MaxLenght = CadPezzo.MaxFieldN;
                // The dimension is picked from three entries whose index (0, 1 or 2) is the stored
                // value. Index 0 is message 469 wrapped in "(= =)", and indexes 1 and 2 use the
                // metric or inch captions chosen by locSettingInch. ReadOnly limits input to the
                // list.
                locProp = listVars.CreateProperty(35 + i, stDim, Mask.String, MaskEditor.ComboList);
                ((CadEditBox)locProp).ListItems = new string[] {"(= " + CommonSet.LeggiMessaggio(469, false) + " =)",
                    (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1136, false) : CommonSet.LeggiMessaggio(1137, false)),
                    (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1120, false) : CommonSet.LeggiMessaggio(1138, false))};
                ((CadEditBox)locProp).ReadOnly = true;
                // The two browser items exist only with a message set configured, so every later
                // access to ids 51+i and 67+i is behind the same test.
                if (CommonSet.nIdMessCstaux > 0)
                {
                    locProp = listVars.CreateProperty(51 + i, stAgg, Mask.String, MaskEditor.Browser);
                    ((CadEditBox)locProp).ReadOnly = true;
                    locProp = listVars.CreateProperty(67 + i, stQta, Mask.String, MaskEditor.Browser);
                    ((CadEditBox)locProp).ReadOnly = true;
                }
            }
            listVars.EndUpdate();
            // The vertical list repeats the same layout, bounded by CadPezzo.MaxVarsV.
            listVarsV.Clear();
            listVarsV.ShowToolBar = false;
            listVarsV.ShowHelp = true;
            listVarsV.ForeColorDisabled = Color.DimGray;
            listVarsV.BeginUpdate();
            locProp = listVarsV.CreateProperty(1, CommonSet.LeggiMessaggio(1236, false), Mask.Bool, MaskEditor.Checkbox);
            locProp.Description = CommonSet.LeggiMessaggio(1260, false);
            locProp = listVarsV.CreateProperty(2, CommonSet.LeggiMessaggio(1516, false), Mask.Numeric);
            ((CadEditBox)locProp).MinValue = 1;
            ((CadEditBox)locProp).MaxValue = CadPezzo.MaxVarsV;
            ((CadEditBox)locProp).MaxLenght = 2;
            locProp.Description = CommonSet.ReplaceMultMessaggio(130, CommonSet.LeggiMessaggio(1148), CadPezzo.MaxVarsV.ToString());
            for (i = 0; i < CadPezzo.MaxVarsV; i++)
            {
                locCat = listVarsV.CreateCategory(3 + i, "Set. Verticali N. " + i.ToString());
                locProp = listVarsV.CreateProperty(19 + i, stTipo, Mask.String, MaskEditor.TextBox);
                ((CadEditBox)locProp).ShowCancel = true;
                ((CadEditBox)locProp).CharacterCasing = CharacterCasing.Lower;
                ((CadEditBox)locProp).AlphaNumeric = true;
                ((CadEditBox)locProp).AllowSpace = false;
                ((CadEditBox)locProp).MaxLenght = CadPezzo.MaxFieldN;
                locProp = listVarsV.CreateProperty(35 + i, stDim, Mask.String, MaskEditor.ComboList);
                ((CadEditBox)locProp).ListItems = new string[] {"(= " + CommonSet.LeggiMessaggio(469, false) + " =)",
                    (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1136, false) : CommonSet.LeggiMessaggio(1137, false)),
                    (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1120, false) : CommonSet.LeggiMessaggio(1138, false))};
                ((CadEditBox)locProp).ReadOnly = true;
                if (CommonSet.nIdMessCstaux > 0)
                {
                    locProp = listVarsV.CreateProperty(51 + i, stAgg, Mask.String, MaskEditor.Browser);
                    ((CadEditBox)locProp).ReadOnly = true;
                    locProp = listVarsV.CreateProperty(67 + i, stQta, Mask.String, MaskEditor.Browser);
                    ((CadEditBox)locProp).ReadOnly = true;
                }
            }
            listVarsV.EndUpdate();
            // A zero mVarO means the section is off. The count field then shows 1 instead of 0, so
            // it stays inside its 1..max range.
            locBool = CommonSet.mVarO != 0 ? true : false;
            ((CadEditBox)listVars.Properties[1]).Value = locBool;
            ((CadEditBox)listVars.Properties[2]).Value = (CommonSet.mVarO != 0 ? CommonSet.mVarO : 1);
            // Splitting with a count keeps any extra text in the last element. With MaxVarsO = 3,
            // "a;b;c;d" gives "a", "b" and "c;d", and the Trim below removes only leading or
            // trailing ';', so "c;d" stays whole.
            string[] locVarONames = CommonSet.mVarONames.Split(new char[] { ';' }, CadPezzo.MaxVarsO);
            for (i = 0; i < CadPezzo.MaxVarsO; i++)
            {
                // If there are fewer names than slots, the remaining slots get an empty name.
                locStr = locVarONames.GetLength(0) > i && !string.IsNullOrEmpty(locVarONames[i]) ? locVarONames[i].Trim() : string.Empty;
                locStr = locStr.Trim(new char[] {';'});
                ((CadEditBox)listVars.Properties[19 + i]).Value = locStr;
                locId = 0;
                // mVarODim holds one digit per slot, and only '1' or '2' are kept; any other
                // character or a short string gives 0. For example, "0210" sets slot 1 to 2 and
                // slot 2 to 1.
                if (CommonSet.mVarODim.Length > i && (CommonSet.mVarODim[i] == '1' || CommonSet.mVarODim[i] == '2'))
                {
                    locId = CadType.CastToInt(CommonSet.mVarODim[i].ToString(), 0);
                }
                ((CadEditBox)listVars.Properties[35 + i]).Value = locId;
                // For horizontal slot i, the two browsers show message entries 51+i and 71+i of
                // the nIdMessCstaux set, so item 67+i shows entry 71+i.
                if (CommonSet.nIdMessCstaux > 0)
                {
                    ((CadEditBox)listVars.Properties[51 + i]).Value = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 51 + i, string.Empty, true);
                    ((CadEditBox)listVars.Properties[67 + i]).Value = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 71 + i, string.Empty, true);
                }
                // The category label grows step by step. For slot 0 named "h" with dimension 1 and
                // no message set, it becomes "Set. Orizzontali N. 0 - h" followed by the text of
                // message 1136 (or 1137 in inch mode).
                locStrAux = "Set. Orizzontali N. " + i.ToString();
                if (CommonSet.nIdMessCstaux > 0)
                {
                    locStrAux += " (" + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 51 + i, string.Empty, true) + ")";
                }
                if (!string.IsNullOrEmpty(locStr))
                {
                    locStrAux += " - " + locStr + "";
                }
                if (locId == 1)
                {
                    locStrAux += (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1136, false) : CommonSet.LeggiMessaggio(1137, false));
                }
                else if (locId == 2)
                {
                    locStrAux += (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1120, false) : CommonSet.LeggiMessaggio(1138, false));
                }
                ((PropertyItem)listVars.Categories[3 + i]).Label = locStrAux;
            }
            // When the section is off, the count and every slot item are disabled so they cannot
            // be edited until the checkbox is ticked.
            if (!locBool)
            {
                ((CadEditBox)listVars.Properties[2]).Enabled = false;
                for (i = 0; i < CadPezzo.MaxVarsO; i++)
                {
                    ((CadEditBox)listVars.Properties[19 + i]).Enabled = false;
                    ((CadEditBox)listVars.Properties[35 + i]).Enabled = false;
                    if (CommonSet.nIdMessCstaux > 0)
                    {
                        ((CadEditBox)listVars.Properties[51 + i]).Enabled = false;
                        ((CadEditBox)listVars.Properties[67 + i]).Enabled = false;
                    }
                }
            }
            // The vertical pass works the same way, but reads mVarV, mVarVNames and mVarVDim, and
            // its browser entries are 911+i and 931+i.
            locBool = CommonSet.mVarV != 0 ? true : false;
            ((CadEditBox)listVarsV.Properties[1]).Value = locBool;
            ((CadEditBox)listVarsV.Properties[2]).Value = CommonSet.mVarV != 0 ? CommonSet.mVarV : 1;
            // The names array is reused for the vertical names, split at most into
            // CadPezzo.MaxVarsV parts.
            locVarONames = CommonSet.mVarVNames.Split(new char[] { ';' }, CadPezzo.MaxVarsV);
            for (i = 0; i < CadPezzo.MaxVarsV; i++)
            {
                locStr = locVarONames.GetLength(0) > i && !string.IsNullOrEmpty(locVarONames[i]) ? locVarONames[i].Trim() : string.Empty;
                locStr = locStr.Trim(new char[] { ';' });
                ((CadEditBox)listVarsV.Properties[19 + i]).Value = locStr;
                locId = 0;
				if (CommonSet.mVarVDim.Length > i && (CommonSet.mVarVDim[i] == '1' || CommonSet.mVarVDim[i] == '2'))
                {
                    locId = CadType.CastToInt(CommonSet.mVarVDim[i].ToString(), 0);
                }
                ((CadEditBox)listVarsV.Properties[35 + i]).Value = locId;
                if (CommonSet.nIdMessCstaux > 0)
                {
                    ((CadEditBox)listVarsV.Properties[51 + i]).Value = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 911 + i, string.Empty, true);
                    ((CadEditBox)listVarsV.Properties[67 + i]).Value = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 931 + i, string.Empty, true);
                }
                locStrAux = "Set. Verticali N. " + i.ToString();
                if (CommonSet.nIdMessCstaux > 0)
                {
                    locStrAux += " (" + CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 911 + i, string.Empty, true) + ")";
                }
                if (!string.IsNullOrEmpty(locStr))
                {
                    locStrAux += " - " + locStr + "";
                }
                if (locId == 1)
                {
                    locStrAux += (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1136, false) : CommonSet.LeggiMessaggio(1137, false));
                }
                else if (locId == 2)
                {
                    locStrAux += (locSettingInch == 0 ? CommonSet.LeggiMessaggio(1120, false) : CommonSet.LeggiMessaggio(1138, false));
                }
                ((PropertyItem)listVarsV.Categories[3 + i]).Label = locStrAux;
            }
            if (!locBool)
            {
                ((CadEditBox)listVarsV.Properties[2]).Enabled = false;
                for (i = 0; i < CadPezzo.MaxVarsV; i++)
                {
                    ((CadEditBox)listVarsV.Properties[19 + i]).Enabled = false;
                    ((CadEditBox)listVarsV.Properties[35 + i]).Enabled = false;
                    if (CommonSet.nIdMessCstaux > 0)
                    {
                        ((CadEditBox)listVarsV.Properties[51 + i]).Enabled = false;
                        ((CadEditBox)listVarsV.Properties[67 + i]).Enabled = false;
                    }
                }
            }
            // The flag is set only after everything has been loaded. If an exception happens
            // earlier, it stays false and the next call rebuilds the lists.
            isVarsInit = true;
        }

        // evento comando di lanciare l'editor della lista
        void ListVars_Browse(object sender, BrowserEventArg e)
        {
            // Events raised before the form has finished loading are ignored.
            if (!isLoad)
            {
                return;
            }
            // Without a message set there are no browser items to edit.
            if (CommonSet.nIdMessCstaux <= 0)
            {
                return;
            }
            // Nothing happens while the horizontal section is switched off.
            if (!((CadEditBox)listVars.Properties[1]).Value.CastToBool(false))
            {
                return;
            }
            locProp = (Property)sender;
            if (locProp == null)
            {
                return;
            }
            string locStr = ((CadEditBox)locProp).Value.CastStFromObj();
            // e.FillWidth is set to the current text first, so it keeps that value unless the
            // dialog returns OK.
            e.FillWidth = locStr;
            // The id is mapped back to a slot and a message entry. Ids 51..51+MaxVarsO-1 map to
            // entry 51+slot, and all others map to 71+slot. For example, id 69 gives locNr 67,
            // locLin 2 and locLista 73, which matches what ImpostaVars loaded into that item.
            int locNr = locProp.Id >= 51 && locProp.Id < 51 + CadPezzo.MaxVarsO ? 51 : 67;
            int locLin = locProp.Id - locNr;
            int locLista = locNr == 51 ? 51 : 71;
            locLista += locLin;
            frmSetList f = new frmSetList();
            f.Text = locProp.Label + " - Imposta N." + locLin.ToString() + " sulla messaggistica N." + locLista.ToString();
            f.StartPosition = FormStartPosition.CenterScreen;
            // The list dialog receives the message set, the entry number and the text currently
            // shown.
            f.SistemaLista(CommonSet.nIdMessCstaux, locLista, locStr);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // On OK the entry is read back from the message store. The slot's current
                // dimension index and name are then passed to UpdateNodeOneVar with list 0.
                e.FillWidth = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locLista, string.Empty, true);
                UpdateNodeOneVar(0, locLin,
                    ((CadEditBox)listVars.Properties[locLin + 35]).Value.CastToInt(0),
                    ((CadEditBox)listVars.Properties[locLin + 19]).Value.CastStFromObj());
            }
            // The dialog is always disposed, whatever the result, and any error during disposal is
            // ignored.
            try
            {
                f.Dispose();
                f = null;
            }
            catch
            {
            }
        }

        // evento comando di lanciare l'editor della lista
        void ListVarsV_Browse(object sender, BrowserEventArg e)
        {
            // This is the vertical counterpart, with the same guards, checking the vertical enable
            // checkbox.
            if (!isLoad)
            {
                return;
            }
            if (CommonSet.nIdMessCstaux <= 0)
            {
                return;
            }
            if (!((CadEditBox)listVarsV.Properties[1]).Value.CastToBool(false))
            {
                return;
            }
            locProp = (Property)sender;
            if (locProp == null)
            {
                return;
            }
            string locStr = ((CadEditBox)locProp).Value.CastStFromObj();
            e.FillWidth = locStr;
            // The slot is computed as in ListVars_Browse, but the entries are 911+slot and
            // 931+slot. For example, id 52 gives locLin 1 and locLista 912.
            int locNr = locProp.Id >= 51 && locProp.Id < 51 + CadPezzo.MaxVarsO ? 51 : 67;
            int locLin = locProp.Id - locNr;
            int locLista = locNr == 51 ? 911 : 931;
            locLista += locLin;
            frmSetList f = new frmSetList();
            f.Text = locProp.Label + " - Imposta N." + locLin.ToString() + " sulla messaggistica N." + locLista.ToString();
            f.StartPosition = FormStartPosition.CenterScreen;
            f.SistemaLista(CommonSet.nIdMessCstaux, locLista, locStr);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                e.FillWidth = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locLista, string.Empty, true);
                // List 1 identifies the vertical set when the node is refreshed.
                UpdateNodeOneVar(1, locLin,
                    ((CadEditBox)listVarsV.Properties[locLin + 35]).Value.CastToInt(0),
                    ((CadEditBox)listVarsV.Properties[locLin + 19]).Value.CastStFromObj());
            }
            try
            {
                f.Dispose();
                f = null;
            }
            catch
            {
            }
        }

        // evento variazione variabili
        void ListVars_Changed(object sender, ValueEventArgs e)
        {
            // Changes made while the form is still loading values are not treated as user edits.
            if (!isLoad)
            {
                return;
            }
            locProp = (Property)sender;
            if (locProp == null)
            {
                return;
            }
            string locStr = e.NewValue.CastStFromObj();
            int iVal = 0;
            // Ticking or clearing the checkbox enables or disables the count and all slot items
            // together, the same way ImpostaVars does at load.
            if (locProp.Id == 1)
            {
                bool locBool = locStr.CastToBool(false);
                ((CadEditBox)listVars.Properties[2]).Enabled = locBool;
                for (iVal = 0; iVal < CadPezzo.MaxVarsO; iVal++)
                {
                    ((CadEditBox)listVars.Properties[19 + iVal]).Enabled = locBool;
                    ((CadEditBox)listVars.Properties[35 + iVal]).Enabled = locBool;
                    if (CommonSet.nIdMessCstaux > 0)
                    {
                        ((CadEditBox)listVars.Properties[51 + iVal]).Enabled = locBool;
                        ((CadEditBox)listVars.Properties[67 + iVal]).Enabled = locBool;
                    }
                }
            }
            else if (locProp.Id == 2)
            {
                // Text that is not a number is read as 1. A value outside the MinValue..MaxValue
                // set in ImpostaVars cancels the edit, so it is not marked as a change.
                iVal = locStr.CastToInt(1);
                if (iVal < ((CadEditBox)locProp).MinValue || iVal > ((CadEditBox)locProp).MaxValue)
                {
                    e.Cancel = true;
                }
            }
            else if (locProp.Id >= 19 && locProp.Id < 19 + CadPezzo.MaxVarsO)
            {
                int locNr = locProp.Id - 19;
                UpdateNodeOneVar(0, locNr, ((CadEditBox)listVars.Properties[locNr + 35]).Value.CastToInt(0), locStr);
            }
            // Every edit that is not cancelled, including the checkbox, sets isVarsChanged.
            if (!e.Cancel)
            {
                isVarsChanged = true;
            }
        }

        // evento variazione variabili
        void ListVarsV_Changed(object sender, ValueEventArgs e)
        {
            // This is the vertical counterpart of ListVars_Changed, with the same rules, bounded
            // by CadPezzo.MaxVarsV.
            if (!isLoad)
            {
                return;
            }
            locProp = (Property)sender;
            if (locProp == null)
            {
                return;
            }
            string locStr = e.NewValue.CastStFromObj();
            int iVal = 0;
            if (locProp.Id == 1)
            {
                bool locBool = locStr.CastToBool(false);
                ((CadEditBox)listVarsV.Properties[2]).Enabled = locBool;
                for (iVal = 0; iVal < CadPezzo.MaxVarsV; iVal++)
                {
                    ((CadEditBox)listVarsV.Properties[19 + iVal]).Enabled = locBool;
                    ((CadEditBox)listVarsV.Properties[35 + iVal]).Enabled = locBool;
                    if (CommonSet.nIdMessCstaux > 0)
                    {
                        ((CadEditBox)listVarsV.Properties[51 + iVal]).Enabled = locBool;
                        ((CadEditBox)listVarsV.Properties[67 + iVal]).Enabled = locBool;
                    }
                }
            }
            else if (locProp.Id == 2)
            {
                iVal = locStr.CastToInt(1);
                if (iVal < ((CadEditBox)locProp).MinValue || iVal > ((CadEditBox)locProp).MaxValue)
                {
                    e.Cancel = true;
                }
            }
            else if (locProp.Id >= 19 && locProp.Id < 19 + CadPezzo.MaxVarsV)
            {
                int locNr = locProp.Id - 19;
                // List 1 identifies the vertical set.
                UpdateNodeOneVar(1, locNr, ((CadEditBox)listVarsV.Properties[locNr + 35]).Value.CastToInt(0), locStr);
            }
            if (!e.Cancel)
            {
                isVarsChanged = true;
            }
        }

        // evento annulla proprieta'
        void ListVars_ButtonClearClick(object sender, CancelEventArgs e)
        {
            // Clearing is handled only after loading is complete.
            if (!isLoad)
            {
                return;
            }
            locProp = (Property)sender;
            if (locProp == null)
            {
                return;
            }
            // Only the name items react to a clear. The node is refreshed with an empty name and
            // the slot's current dimension index, and the change is recorded.
            if (locProp.Id >= 19 && locProp.Id < 19 + CadPezzo.MaxVarsO)
            {
                isVarsChanged = true;
                int locNr = locProp.Id - 19;
                UpdateNodeOneVar(0, locNr, ((CadEditBox)listVars.Properties[locNr + 35]).Value.CastToInt(0), string.Empty);
            }
        }

        // evento annulla proprieta'
        void ListVarsV_ButtonClearClick(object sender, CancelEventArgs e)
        {
            // This is the vertical counterpart of the clear handler.
            if (!isLoad)
            {
                return;
            }
            locProp = (Property)sender;
            if (locProp == null)
            {
                return;
            }
            if (locProp.Id >= 19 && locProp.Id < 19 + CadPezzo.MaxVarsV)
            {
                isVarsChanged = true;
                int locNr = locProp.Id - 19;
                // List 1 identifies the vertical set, with an empty name.
                UpdateNodeOneVar(1, locNr, ((CadEditBox)listVarsV.Properties[locNr + 35]).Value.CastToInt(0), string.Empty);
            }
        }


        #endregion

        #region funzioni piece editor per i corrispondenti

        // evento click sul bottone opzione
        void ListOrder_ItemClick(object sender, EventArgs e)
        {
            // Clicks are ignored during loading and while listOrder is disabled.
            if (!isLoad || !listOrder.Enabled)
            {
                return;
            }
            // The check compares the runtime type's simple name, so only senders whose class is
            // named exactly ButtonItem get through to the cast.
            if (sender.GetType().Name != "ButtonItem")
            {
                return;
            }
            ButtonItem b = (ButtonItem)sender;
            // The clicked button is passed to UpdatePropertyClick, which handles the response.
            UpdatePropertyClick(b);
        }
        #endregion
    }
}
