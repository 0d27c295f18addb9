// RalneVo.CadDataWork.v2.CadDataWork: the editor of one machining work's parameters, which no
// file of the tree holds. Written from what 035 (ctrlData, frmSetWork) and 079 (FrmSetWork,
// frmWorkAux) call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.CadDataWork.v2
{
    /// <summary>
    /// A property list showing the parameters of a work (CadWModel) and its property fields
    /// (the letters D C B L O M K F N H J V E). SetWork gives the work, ResettaAllPar builds the
    /// rows, SetDataAll fills them from the "#kind=value|" text the work writes (GetDataString)
    /// and the property text ("&amp;"-separated "X=value" items), DBShow shows them read-only or
    /// editable. An edit sets Changed and raises OnModify; GetDataParameter and GetDataProperty
    /// read the values back as text.
    /// Keys in a field: F3 data help (OnDataHelp), F4 switches the field's state when
    /// EnabledKeyState is on (Keychg), the Par* keys of CadPropertyList; the OK, Cancel and Help
    /// buttons (ShowCommand) raise OnOk, OnCancel and OnHelp.
    /// </summary>
    public class CadDataWork : CadPropertyList
    {
        public delegate void OnOkEventHandler(bool AutoConfirm);
        public delegate void OnCancelEventHandler();
        public delegate void OnModifyEventHandler();
        public delegate void OnRnnnEventHandler(string sPathIn, ref bool Cancel, ref bool AutoConfirm);
        public delegate void OnHelpEventHandler(int CodOp);
        public delegate void OnDataHelpEventHandler(ref string sData, ref bool Cancel, ref bool AutoConfirm);
        public delegate void ParResolEventHandler(string sDataIn, int IdParametro, ref int nMode);
        public delegate void LoadMsgDBEventHandler(int idMessaggio, ref string stMessaggio);
        public delegate void LoadBmpWorkEvenetHandler(ref string filename);
        public delegate void KeyfnzEvenetHandler(string strKey, int IdParametro, ref int nKey, ref int nMode);
        public delegate void KeychgEvenetHandler(string strKey, int IdParametro, ref int nKey);
        public delegate void PassEvenetHandler(ref int NLivelloPass);
        public delegate void CampoBrowseEventHandler(string sDataIn, int IdParametro, ref string sDataOut, ref bool Cancel, ref bool AutoConfirm);
        public delegate void BrowseSpecEventHandler(string sDataIn, int IdParametro, int nBtn, ref string sDataOut, ref bool Cancel, ref bool AutoConfirm);
        public delegate void BrowseSpecStateEvenetHandler(int nIdParametro, ref int nMode);
        public delegate void ValueKeyStateEventHandler(string StrEdit, ref double value, ref bool bCancel);
        public delegate void SubBrowserEventHeader(string sPathIn, ref string sPathOut, ref bool Cancel, ref bool AutoConfirm);

        public event OnOkEventHandler OnOk;
        public event OnCancelEventHandler OnCancel;
        public event OnModifyEventHandler OnModify;
        public event OnRnnnEventHandler OnRnnn;
        public event OnHelpEventHandler OnHelp;
        public event OnDataHelpEventHandler OnDataHelp;
        public event ParResolEventHandler ParResol;
        public event LoadMsgDBEventHandler LoadMsgDB;
        public event LoadBmpWorkEvenetHandler LoadBmpWork;
        public event KeyfnzEvenetHandler Keyfnz;
        public event KeychgEvenetHandler Keychg;
        public event PassEvenetHandler Pass;
        public event CampoBrowseEventHandler CampoBrowse;
        public event BrowseSpecEventHandler BrowseSpec;
        public event BrowseSpecStateEvenetHandler PreBrowseSpec;
        public event ValueKeyStateEventHandler ValueKeyState;
        public event SubBrowserEventHeader SubBrowser;

        /// <summary>The property letters in list order (enPropertyIndex), with their label message ids (enPropertyIdMsg).</summary>
        private const string Letters = "DCBLOMKFNHJVE";
        private static readonly enPropertyIdMsg[] LetterMsg =
        {
            enPropertyIdMsg.IdMessageD, enPropertyIdMsg.IdMessageC, enPropertyIdMsg.IdMessageB, enPropertyIdMsg.IdMessageL,
            enPropertyIdMsg.IdMessageO, enPropertyIdMsg.IdMessageM, enPropertyIdMsg.IdMessageK, enPropertyIdMsg.IdMessageF,
            enPropertyIdMsg.IdMessageN, enPropertyIdMsg.IdMessageH, enPropertyIdMsg.IdMessageJ, enPropertyIdMsg.IdMessageV,
            enPropertyIdMsg.IdMessageE,
        };
        /// <summary>Property fields have ids below this, so they never meet a parameter kind.</summary>
        private const int PropertyIdBase = -1000;

        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, Visible = false, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly PictureBox image = new PictureBox { Dock = DockStyle.Bottom, Height = 120, SizeMode = PictureBoxSizeMode.Zoom, Visible = false };
        private readonly FlowLayoutPanel command = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, FlowDirection = FlowDirection.RightToLeft, Visible = false };
        private readonly Button btnOk = new Button { Text = "OK" };
        private readonly Button btnCancel = new Button { Text = "Cancel" };
        private readonly Button btnHelp = new Button { Text = "?" };
        private readonly Dictionary<char, string> letterLabels = new Dictionary<char, string>();
        private readonly Dictionary<char, string> props = new Dictionary<char, string>();
        private readonly List<string> otherProps = new List<string>();
        private readonly HashSet<int> states = new HashSet<int>();
        private readonly Dictionary<int, string> forced = new Dictionary<int, string>();
        private CadWModel work;
        private string description = "", keys = "";
        private bool loading;

        public CadDataWork()
        {
            command.Controls.AddRange(new Control[] { btnCancel, btnOk, btnHelp });
            Controls.Add(command);
            Controls.Add(image);
            Controls.Add(caption);
            btnOk.Click += (s, e) => Confirm(false);
            btnCancel.Click += (s, e) => OnCancel?.Invoke();
            btnHelp.Click += (s, e) => OnHelp?.Invoke(CodOp);
        }

        #region settings
        /// <summary>True once a field was edited; the callers reset it.</summary>
        public new bool Changed { get; set; }
        public int CodOp { get; private set; }
        public string Caption { get => caption.Text; set => caption.Text = value; }
        public bool ShowCaption { get => caption.Visible; set => caption.Visible = value; }
        public bool ShowCommand { get => command.Visible; set => command.Visible = value; }
        public bool ConfirmButtonEnable { get => btnOk.Enabled; set => btnOk.Enabled = value; }
        public bool ShowHelpImage { get; set; }
        /// <summary>Labels show the parameters' ASCII names instead of their descriptions.</summary>
        public bool ViewAsciiPar { get; set; }
        /// <summary>Off: parameter names are offered to LoadMsgDB for translation.</summary>
        public bool StopRqMessage { get; set; } = true;
        public bool EnabledKeyState { get; set; }
        public bool ModeEdit { get; private set; }
        public bool SintaxParam { get; set; }
        public bool TextRTL { get; set; }
        public string PropertyLayout { get; set; }
        /// <summary>The property letters the work may show.</summary>
        public string PropertyLimits { get; set; }
        public string PropertyEntry { get; set; }
        public string NumToolTip { get; set; }
        public string ParToolTip { get; set; }
        public ImageList ButtonImageList { get; set; }
        private int PasswordLevel { get; set; } = -1;

        /// <summary>The current field's id, kept by the callers between sessions.</summary>
        public string PageState
        {
            get => CurrentProperty?.Id.ToString(CultureInfo.InvariantCulture) ?? "";
            set { if (int.TryParse(value, out int id) && Properties.TryGetValue(id, out Property p)) CurrentProperty = p; }
        }

        /// <summary>The label of a property letter (instead of the message LoadMsgDB gives).</summary>
        public void PropertyLabel(char letter, string label) => letterLabels[letter] = label;
        #endregion

        #region building and filling
        /// <summary>The work whose parameters are shown.</summary>
        public void SetWork(CadWModel w)
        {
            work = w;
            CodOp = w?.Codice ?? 0;
            Caption = w == null ? "" : w.FormatoAscii + "  " + w.NomeLavorazione;
            string file = "";
            if (w != null && ShowHelpImage) LoadBmpWork?.Invoke(ref file);
            image.Image = !string.IsNullOrEmpty(file) && File.Exists(file) ? Image.FromFile(file) : null;
            image.Visible = image.Image != null;
        }

        /// <summary>
        /// Builds the rows: one per parameter the work shows (id = its kind), then one per property
        /// letter of PropertyLimits. keysOff is the work's key list (handed to Keyfnz); parStates
        /// names the kinds whose state starts switched on.
        /// </summary>
        public void ResettaAllPar(string keysOff, string parStates)
        {
            keys = keysOff ?? "";
            loading = true;
            BeginUpdate();
            Clear();
            props.Clear();
            otherProps.Clear();
            states.Clear();
            foreach (string t in (parStates ?? "").Split(new[] { ' ', ';', ',', '|', '#', '@' }, StringSplitOptions.RemoveEmptyEntries))
                if (int.TryParse(t, out int k)) states.Add(k);
            if (work != null && work.SetParameter(enEdiPosition.pos_First, 0))
            {
                do
                {
                    if (work.ViewParameter == enViewMode.enHide) continue;
                    AddParameterRow();
                } while (work.SetParameter(enEdiPosition.pos_Next, 0));
            }
            string limits = PropertyLimits ?? "";
            for (int i = 0; i < Letters.Length; i++)
            {
                char c = Letters[i];
                if (limits.IndexOf(c) < 0) continue;
                if (!letterLabels.TryGetValue(c, out string label))
                {
                    label = c.ToString();
                    LoadMsgDB?.Invoke((int)LetterMsg[i], ref label);
                }
                Property p = CreateProperty(PropertyIdBase - i, label, Mask.String, MaskEditor.EditBox);
                p.AllowNull = p.AllowSpace = true;
                p.Tag = c;
            }
            int key = 0, mode = 0;
            Keyfnz?.Invoke(keys, 0, ref key, ref mode);
            EndUpdate();
            loading = false;
            Changed = false;
        }

        private void AddParameterRow()
        {
            int kind = work.KindParameter;
            string label = ViewAsciiPar || string.IsNullOrEmpty(work.NomeParameter) ? work.AsciiParameter : work.NomeParameter;
            if (!StopRqMessage) LoadMsgDB?.Invoke(kind, ref label);
            enEdiVariable f = work.FormatParameter;
            Mask m = f == enEdiVariable.enVarInteger ? Mask.Integer : f == enEdiVariable.enVarString ? Mask.String : Mask.Decimal;
            Property p = CreateProperty(kind, label, m, f == enEdiVariable.enVarString ? MaskEditor.Browser : MaskEditor.EditNumeric);
            p.Description = work.DescrAuxParameter;
            p.AllowNull = p.AllowSpace = true;
            p.MinValue = work.VMinParameter;
            p.MaxValue = work.VMaxParameter;
            p.ReadOnly = work.ViewParameter == enViewMode.enOnlyView;
            p.Tag = work.AsciiParameter;
            p.Value = string.IsNullOrEmpty(work.DataParameter) ? work.DefaultParameter : work.DataParameter;
        }

        /// <summary>Fills the parameters from "#kind=value|" (or "#kind=value #kind=value", or "@kind value") text.</summary>
        public void SetDataAll(string pars) => SetDataAll(pars, null, null);

        /// <summary>Fills the parameters, the property letters ("&amp;"-separated "X=value" items) and the description.</summary>
        public void SetDataAll(string pars, string properties, string descr)
        {
            loading = true;
            foreach (KeyValuePair<int, string> kv in ParseData(pars))
                if (Properties.TryGetValue(kv.Key, out Property p)) p.Value = kv.Value;
            if (properties != null)
            {
                props.Clear();
                otherProps.Clear();
                foreach (string t in properties.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (t.Length > 1 && t[1] == '=' && Letters.IndexOf(t[0]) >= 0) props[t[0]] = t.Substring(2);
                    else otherProps.Add(t);
                }
                foreach (Property p in Properties.Values)
                    if (p.Tag is char c) p.Value = props.TryGetValue(c, out string v) ? v : "";
            }
            if (descr != null) description = descr;
            UpdateForcedNotOperativeParameter();
            loading = false;
        }

        internal static IEnumerable<KeyValuePair<int, string>> ParseData(string pars)
        {
            if (string.IsNullOrEmpty(pars)) yield break;
            bool hash = pars.IndexOf('#') >= 0;
            char[] sep = !hash ? new[] { '@' } : pars.IndexOf('|') >= 0 ? new[] { '|' } : new[] { ' ' };
            foreach (string t in pars.Split(sep, StringSplitOptions.RemoveEmptyEntries))
            {
                string s = hash ? t.TrimStart('#') : t;
                int cut = hash ? s.IndexOf('=') : s.IndexOf(' ');
                if (cut > 0 && int.TryParse(s.Substring(0, cut), NumberStyles.Integer, CultureInfo.InvariantCulture, out int kind))
                    yield return new KeyValuePair<int, string>(kind, s.Substring(cut + 1));
            }
        }

        /// <summary>Shows the rows; readOnly locks every field. The third flag asks for the password level (Pass) on an editable show.</summary>
        public void DBShow(bool show, bool readOnly, bool askLevel)
        {
            ModeEdit = show && !readOnly;
            foreach (Property p in Properties.Values)
                if (work == null || p.Id <= PropertyIdBase || !work.SetParameter(enEdiPosition.pos_Kind, p.Id) || work.ViewParameter != enViewMode.enOnlyView)
                    p.ReadOnly = readOnly;
            Visible = show;
            if (ModeEdit && askLevel && Pass != null)
            {
                int level = PasswordLevel;
                Pass(ref level);
                PasswordLevel = level;
            }
        }
        #endregion

        #region reading and writing values
        public string GetDataParameter(int kind) =>
            Properties.TryGetValue(kind, out Property p) ? Convert.ToString(p.Value, CultureInfo.InvariantCulture) ?? "" : "";

        /// <summary>All parameters with a value, as "#kind=value|" (the text CadWModel.PutDataString reads).</summary>
        public string GetDataParameter() =>
            string.Concat(Properties.Values.Where(p => p.Id > 0).Select(p => new { p.Id, v = GetDataParameter(p.Id) })
                .Where(x => x.v.Length > 0).Select(x => "#" + x.Id.ToString(CultureInfo.InvariantCulture) + "=" + x.v + "|"));

        public void SetDataParameter(int kind, string value)
        {
            if (Properties.TryGetValue(kind, out Property p)) { loading = true; p.Value = value; loading = false; }
        }

        /// <summary>A property letter's value, or '$' for the description.</summary>
        public string GetDataProperty(char letter)
        {
            if (letter == '$') return description;
            Property p = Properties.Values.FirstOrDefault(x => x.Tag is char c && c == letter);
            if (p != null) return Convert.ToString(p.Value) ?? "";
            return props.TryGetValue(letter, out string v) ? v : "";
        }

        /// <summary>The property text for the letters asked ("*" first: all of it, other items included).</summary>
        public string GetDataProperty(string letters)
        {
            bool all = !string.IsNullOrEmpty(letters) && letters[0] == '*';
            var items = new List<string>();
            foreach (char c in Letters)
            {
                if (!all && (letters ?? "").IndexOf(c) < 0) continue;
                string v = GetDataProperty(c);
                if (v.Length > 0) items.Add(c + "=" + v);
            }
            if (all) items.AddRange(otherProps);
            return string.Join("&", items);
        }

        public bool GetStateParameter(int kind) => states.Contains(kind);

        public void SetHighLightParameter(int kind, bool on)
        {
            if (Properties.TryGetValue(kind, out Property p)) p.HighLight = on;
        }

        /// <summary>Parameters (";"-separated kinds) that show a text (first of texts) while empty, as not operative.</summary>
        public void SetForcedNotOperativeParameter(string kinds, string texts)
        {
            forced.Clear();
            string text = (texts ?? "").Split(';')[0];
            foreach (string t in (kinds ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                if (int.TryParse(t, out int k)) forced[k] = text;
            UpdateForcedNotOperativeParameter();
        }

        public void UpdateForcedNotOperativeParameter()
        {
            foreach (KeyValuePair<int, string> kv in forced)
                if (Properties.TryGetValue(kv.Key, out Property p))
                    p.Description = string.IsNullOrEmpty(GetDataParameter(kv.Key)) ? kv.Value : work != null && work.SetParameter(enEdiPosition.pos_Kind, kv.Key) ? work.DescrAuxParameter : "";
        }

        /// <summary>Whether a work is loaded (and, when asked, open for editing).</summary>
        public bool GetCurrentState(bool editing) => work != null && Properties.Count > 0 && (!editing || ModeEdit);

        /// <summary>Hands a menu shortcut to the current field, as if its key was pressed there.</summary>
        public void DispatchShortCuts(eShortcut shortCut)
        {
            if (CurrentProperty != null) OnFieldKey(CurrentProperty, (Keys)shortCut);
        }
        #endregion

        #region events of the fields
        protected override void OnFieldChanged(Property p, ValueEventArgs e)
        {
            if (loading) return;
            if (p.Id > 0 && states.Contains(p.Id) && ValueKeyState != null)
            {
                double value = 0;
                bool cancel = false;
                ValueKeyState(Convert.ToString(e.NewValue), ref value, ref cancel);
                if (cancel) { e.Cancel = true; return; }
            }
            base.OnFieldChanged(p, e);
        }

        protected override void OnFieldAfterChanged(Property p)
        {
            base.OnFieldAfterChanged(p);
            if (loading) return;
            if (p.Id > 0)
            {
                int mode = 0;
                ParResol?.Invoke(GetDataParameter(p.Id), p.Id, ref mode);
            }
            Changed = true;
            OnModify?.Invoke();
        }

        protected override void OnFieldBrowse(Property p, BrowserEventArg e)
        {
            base.OnFieldBrowse(p, e);
            string outText = e.FillWidth;
            bool cancel = false, auto = false;
            if (work != null && work.Tipo == enTipoLav.enSub && SubBrowser != null)
            {
                SubBrowser(e.FillWidth, ref outText, ref cancel, ref auto);
                if (!cancel) OnRnnn?.Invoke(outText, ref cancel, ref auto);
            }
            else
            {
                int mode = 0;
                PreBrowseSpec?.Invoke(p.Id, ref mode);
                if (mode > 0) BrowseSpec?.Invoke(e.FillWidth, p.Id, mode, ref outText, ref cancel, ref auto);
                else CampoBrowse?.Invoke(e.FillWidth, p.Id, ref outText, ref cancel, ref auto);
            }
            if (!cancel) e.FillWidth = outText;
            if (!cancel && auto) BeginInvoke(new Action(() => Confirm(true)));
        }

        protected override bool OnFieldKey(Property p, Keys key)
        {
            if (key == Keys.F3 && OnDataHelp != null)
            {
                string data = Convert.ToString(p.GetCurrText);
                bool cancel = false, auto = false;
                OnDataHelp(ref data, ref cancel, ref auto);
                if (!cancel) p.OnValueChanged(data);
                if (!cancel && auto) Confirm(true);
                return true;
            }
            if (key == Keys.F4 && EnabledKeyState && p.Id > 0)
            {
                int nKey = states.Contains(p.Id) ? 0 : 1;
                Keychg?.Invoke(keys, p.Id, ref nKey);
                if (nKey != 0) states.Add(p.Id); else states.Remove(p.Id);
                return true;
            }
            return base.OnFieldKey(p, key);
        }

        private void Confirm(bool auto)
        {
            EndEdit();
            if (btnOk.Enabled || auto) OnOk?.Invoke(auto);
        }
        #endregion
    }
}
