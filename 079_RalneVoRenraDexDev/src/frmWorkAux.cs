/*
 * Edits a string of space-separated key tokens in a modal dialog. SistemaForm splits the string
 * into the page grid, the drawing tab and a free-text box of leftover tokens. cmdOk_Click
 * validates those controls and joins them back into stAll. The constructor builds the icon menu,
 * the eleven grid rows and the node combo that SistemaForm writes into, so SistemaForm only works
 * after construction. The bIsLoad flag keeps the grid and checkbox handlers inert until Load and
 * while code changes cells itself. With bFromParam true the form becomes a read-only page picker
 * whose result is the selected row in numPageSelect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.RenraDexDev
{
    /// <summary>
    /// Dialog whose results are left in the internal string and index fields for the caller to read
    /// after DialogResult is OK.
    /// </summary>
    public class frmWorkAux : System.Windows.Forms.Form
    {
        // Variabili d'ambiente della form
        private bool bIsLoad;
        /// <summary>
        /// True when the form edits and rebuilds the string; false when it only lets the user pick
        /// a page.
        /// </summary>
        private bool bEditMode;
        /// <summary>
        /// Row index shared by SistemaForm, cmdOk_Click and dtbGroups_CellValueChanged, each of
        /// which overwrites it as its own loop or target row.
        /// </summary>
        private int nRow;
        //
        private short numCode;
        /// <summary>
        /// Kept with numCode only for the BAR enabling test in SistemaForm.
        /// </summary>
        private RalneVo.CadModel.v2.enTipoLav numTipo;
        /// <summary>
        /// Starts as the list of handled keys and loses each key once it has been read, so a second
        /// token with the same key is neither applied nor kept in stAlter.
        /// </summary>
        private string stAllField;
        /// <summary>
        /// Keys the current mode may read and write; view mode and the BAR test remove entries from
        /// it, and cmdOk_Click checks it before emitting L4, ØL and BAR.
        /// </summary>
        private string stEnabledField;
        // valori di modifica
        internal string stAlter;
        /// <summary>
        /// Input string after Trim, then replaced by the rebuilt string in cmdOk_Click.
        /// </summary>
        internal string stAll;
        /// <summary>
        /// Page row chosen in view mode, or -1 when none is chosen.
        /// </summary>
        internal int numPageSelect;
        /// <summary>
        /// Node from the L4 token at load time, left empty when the combo stays on "-".
        /// </summary>
        internal string stNodeIn;
        /// <summary>
        /// Node written on OK, set only when the combo is past its "-" entry.
        /// </summary>
        internal string stNodeOut;
        //
        private System.ComponentModel.IContainer components;
        //
        private DevComponents.DotNetBar.Controls.TextBoxX txtAlter;
        private System.Windows.Forms.Label lblAlter;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabGroup;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabDraw;
        private DevComponents.DotNetBar.Controls.DataGridViewX dtbGroups;
        private DevComponents.DotNetBar.ColorPickerButton cntColore;
        private DevComponents.DotNetBar.Controls.TextBoxX txtBar;
        private System.Windows.Forms.Label lblBar;
        private System.Windows.Forms.CheckBox cntColor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cntButton;
        private System.Windows.Forms.Label lblButton;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox picEmpty;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ON;
        private System.Windows.Forms.DataGridViewTextBoxColumn TITLE;
        private DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn ICONA;
        private System.Windows.Forms.DataGridViewComboBoxColumn STATE;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PROP;

        /// <summary>
        /// Sets the defaults, hooks the handlers and fills the static parts of the controls before
        /// any string is loaded.
        /// </summary>
        public frmWorkAux()
        {
            bEditMode = true;
            stAllField = string.Empty;
            stEnabledField = string.Empty;
            stAlter = string.Empty;
            stAll = string.Empty;
            numPageSelect = -1;
            stNodeIn = string.Empty;
            stNodeOut = string.Empty;
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;
            //
            // Richiesto per il supporto della finestra di progettazione.
            //
            InitializeComponent();
            ((Control)txtAlter).ContextMenuStrip = new ContextMenuStrip();
            ((Control)txtBar).ContextMenuStrip = new ContextMenuStrip();
            ((DataGridView)dtbGroups).CellBeginEdit += dtbGroups_CellBeginEdit;
            ((DataGridView)dtbGroups).CellValueChanged += dtbGroups_CellValueChanged;
            ((DataGridView)dtbGroups).CurrentCellDirtyStateChanged += dtbGroups_CurrentCellDirtyStateChanged;
            cntColor.CheckedChanged += cntColor_CheckedChanged;
            ICONA.BeforeCellPaint += dtbGroupsICONA_BeforeCellPaint;
            ((PopupItemControl)cntColore).PopupOpen += cntColore_PopupOpen;
            Load += frmWorkAux_Load;
            HelpButtonClicked += HelpButton_Click;
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += cmdCancel_Click;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            // Cancel is the default, so closing by any path other than OK reports Cancel.
            DialogResult = DialogResult.Cancel;
            //
            bEditMode = true;
            // Copies the button images into imageList1, whose order gives the icon numbers stored
            // in the grid: image k is number k+1.
            RalneVo.CadDataWork.v2.CadDataWork AppWork = new RalneVo.CadDataWork.v2.CadDataWork();
            imageList1.Images.Clear();
            imageList1.ImageSize = AppWork.ButtonImageList.ImageSize;
            foreach (Image img in AppWork.ButtonImageList.Images)
            {
                imageList1.Images.Add(img);
            }
            AppWork = null;
            // The empty-picture item has Tag "0", which the paint handler turns into no image.
            ButtonItem Itm = new ButtonItem { ButtonStyle = eButtonStyle.ImageAndText };
            Itm.Text = CommonSet.LeggiMessaggio(358, false);
            Itm.Size = picEmpty.Image.Size;
            Itm.Image = picEmpty.Image;
            Itm.Tag = "0";
            Itm.Click += new EventHandler(dtbGroupsICONA_DefaultButtonClick);
            ICONA.SubItems.Clear();
            ICONA.SubItems.Add(Itm);
            // Groups the images ten to a horizontal row; with 23 images the menu gets rows of 10,
            // 10 and 3 items, each Tag being the image position plus one.
            int i = 0;
            while (i < imageList1.Images.Count)
            {
                ItemContainer ImgContainer = new ItemContainer();
                ImgContainer.Orientation = eOrientation.Horizontal;
                for (int j = 0; j < 10; j++)
                {
                    ButtonItem itmImg = new ButtonItem { ButtonStyle = eButtonStyle.ImageAndText };
                    itmImg.Text = string.Empty;
                    itmImg.Size = imageList1.ImageSize;
                    itmImg.Image = imageList1.Images[i];
                    itmImg.Tag = (i + 1).ToString();
                    itmImg.Click += new EventHandler(dtbGroupsICONA_DefaultButtonClick);
                    ImgContainer.SubItems.Add(itmImg);
                    i++;
                    if (i >= imageList1.Images.Count) break;
                }
                ICONA.SubItems.Add(ImgContainer);
            }
            // inizializzo la tab con il DataGridView
            ((DataGridView)dtbGroups).RowCount = 11;
            for (i = 0; i < 10; i++)
            {
                ((DataGridView)dtbGroups).Rows[i].HeaderCell.Value = "PAGINA  "+ i.ToString();
            }
            DataGridViewRowCollection DataRows = ((DataGridView)dtbGroups).Rows;
            i = 10;
            DataRows[i].HeaderCell.Value = "GENERALE";
            ((DataGridViewComboBoxColumn)((DataGridView)dtbGroups).Columns["STATE"]).Items.AddRange(new object[] { CommonSet.LeggiMessaggio(349, false), CommonSet.LeggiMessaggio(350, false), CommonSet.LeggiMessaggio(357, false) });
            for (i = 0; i <= 10; i++)
            {
                ((DataGridView)dtbGroups)["ON", i].Value = false;
                ((DataGridView)dtbGroups)["TITLE", i].Value = string.Empty;
                ((DataGridView)dtbGroups)["ICONA", i].Value = string.Empty;
                ((DataGridView)dtbGroups)["ICONA", i].Tag = string.Empty;
                ((DataGridView)dtbGroups)["STATE", i].Value = ((DataGridViewComboBoxColumn)((DataGridView)dtbGroups).Columns["STATE"]).Items[0];
                ((DataGridView)dtbGroups)["PROP", i].Value = false;
            }
            ((DataGridView)dtbGroups)["STATE", 10].ReadOnly = true;
            ((DataGridView)dtbGroups)["PROP", 10].ReadOnly = true;
            ((Control)cntColore).Enabled = false;
            // Starts disabled because only a checked cntColor turns it on.
            cntColore.CustomStandardColors = CommonSet.CustomStandardColors();

            cntButton.Items.Clear();
            // Index 0 "-" means no node; the later entries come from the ';'-separated
            // mPaletteNodes, with empty entries dropped.
            cntButton.Items.Add("-");
            string[] arrProd = CommonSet.mPaletteNodes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (i = 0; i < arrProd.Length; i++)
            {
                string strTmp = arrProd[i];
                if (!string.IsNullOrEmpty(strTmp))
                {
                    cntButton.Items.Add(strTmp);
                }
            }
            cntButton.SelectedIndex = 0;
        }
        // inizializzo la form

        private void frmWorkAux_Load(System.Object sender, System.EventArgs e)
        {
            // voci di menu e lingua
            CommonSet.ApplyMessagesToForm(this, true, false);
            // Without write permission the OK button stays off, so the caller only ever gets
            // Cancel.
            if (!CommonSet.m_bCanWrite) cmdOk.Enabled = false;
            // Set after localisation so the grid and checkbox handlers ignore every change made
            // before this point.
            bIsLoad = true;
        }
        /// <summary>
        /// Replaces the texts of the first and the second-to-last popup items each time the colour
        /// popup opens, guarding on the item count.
        /// </summary>
        void cntColore_PopupOpen(object sender, EventArgs e)
        {
            // testi localizzati del popup colori
            if (((DevComponents.DotNetBar.ButtonX)cntColore).SubItems.Count > 0) ((DevComponents.DotNetBar.ButtonX)cntColore).SubItems[0].Text = CommonSet.LeggiMessaggio(386, true);
            if (((DevComponents.DotNetBar.ButtonX)cntColore).SubItems.Count > 3) ((DevComponents.DotNetBar.ButtonX)cntColore).SubItems[((DevComponents.DotNetBar.ButtonX)cntColore).SubItems.Count - 2].Text = CommonSet.LeggiMessaggio(387, true);
        }
        /// <summary>
        /// Loads szValue into the controls. bFromParam picks view mode and numPage is the row to
        /// preselect there. Each token is matched by its key prefix, and anything unmatched goes to
        /// stAlter.
        /// </summary>
        internal void SistemaForm(string szValue, short nCode, RalneVo.CadModel.v2.enTipoLav nTip, bool bFromParam = false, int numPage = -1)
        {
            // Both field lists start from the same six keys wrapped in TXT_SIGN and ended by ';'.
            bEditMode = !bFromParam;
            stAllField = stEnabledField = CommonSet.TXT_SIGN + "TION" + CommonSet.TXT_SIGN + ";TOP" + CommonSet.TXT_SIGN + ";"
                + CommonSet.TXT_SIGN + "BOT" + CommonSet.TXT_SIGN + ";" + CommonSet.TXT_SIGN + "L4" + CommonSet.TXT_SIGN + ";"
                + CommonSet.TXT_SIGN + "ØL" + CommonSet.TXT_SIGN + ";" + CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";";

            numCode = nCode;
            numTipo = nTip;
            numPageSelect = -1;
            if (!bEditMode)
            {
                // View mode hides row 10 and the alter and drawing parts, and removes L4, ØL and
                // BAR from the enabled keys so their tokens are dropped.
                numPageSelect = numPage;
                ((DataGridView)dtbGroups).Rows[10].Visible = false;
                splitContainer1.Panel2Collapsed = true;
                tabDraw.Visible = false;
                stEnabledField = stEnabledField.Replace(CommonSet.TXT_SIGN + "L4" + CommonSet.TXT_SIGN + ";", string.Empty);
                stEnabledField = stEnabledField.Replace(CommonSet.TXT_SIGN + "ØL" + CommonSet.TXT_SIGN + ";", string.Empty);
                stEnabledField = stEnabledField.Replace(CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";", string.Empty);
            }
            else // attivazione tasti in verifica modifica
            {
                // In edit mode BAR stays usable only when numCode passes the 1 to 1000 range test,
                // or when numTipo is Template01 and numCode fails the 2010 to 2014 test.
                if (!CommonSet.IsInRange(numCode, 1, 1000, true, true))
                {
                    if (numTipo != enTipoLav.Template01 || CommonSet.IsInRange(numCode, 2010, 2014, true, true))
                    {
                        stEnabledField = stEnabledField.Replace(CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";", string.Empty);
                        ((Control)txtBar).Enabled = false;
                    }
                }
            }
            stAll = szValue.Trim();
            stAlter = string.Empty;
            // An empty string leaves every control at the constructor defaults.
            if (string.IsNullOrEmpty(stAll)) return;
            // Row named by the TION token; -1 means no such token was read.
            int i = -1;
            int j = 0;
            int n = 0;
            string Valore = string.Empty;

            foreach (string sKey in stAll.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (sKey.StartsWith("TION" + CommonSet.TXT_SIGN))
                {
                    if (stAllField.IndexOf(CommonSet.TXT_SIGN + "TION" + CommonSet.TXT_SIGN + ";") >= 0 && stEnabledField.IndexOf(CommonSet.TXT_SIGN + "TION" + CommonSet.TXT_SIGN + ";") >= 0)
                    {
                        stAllField = stAllField.Replace(CommonSet.TXT_SIGN + "TION" + CommonSet.TXT_SIGN + ";", string.Empty);
                        Valore = sKey.Substring(("TION" + CommonSet.TXT_SIGN).Length);
                        // Parsed with CadType.CastToInt and checked against the grid only after
                        // the loop, because the row it names may be switched on by a later token.
                        i = CadType.CastToInt(Valore, -1, -1, 9);
                    }
                }
                else if (sKey.StartsWith("TOP" + CommonSet.TXT_SIGN) || (sKey.StartsWith("ACT", StringComparison.InvariantCultureIgnoreCase) && sKey.Length > 4 && (sKey[3] >= '0' && sKey[3] <= '9') && sKey[4] == '='))
                {
                    if (sKey.StartsWith("TOP" + CommonSet.TXT_SIGN, StringComparison.InvariantCultureIgnoreCase))
                    {
                        Valore = "TOP" + CommonSet.TXT_SIGN;
                        nRow = 10;
                    }
                    else
                    {
                        nRow = CadType.CastToInt(sKey[3].ToString(), 0);
                        Valore = "ACT" + nRow.ToString() + "=";
                    }
                    // Page keys are not in stAllField; a page already switched on is not read again.
                    if (!(bool)((DataGridView)dtbGroups)["ON", nRow].Value)
                    {
                        // The value is split on '%' into title, icon number and state. For example
                        // "ACT3=Big_box%5%1" sets row 3 to title "Big box", icon Tag "5" if at
                        // least five images exist, and STATE item 1.
                        Valore = sKey.Substring(Valore.Length);
                        ((DataGridView)dtbGroups)["ON", nRow].Value = true;
                        string[] arrPar = Valore.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
                        for (j = 0; j < arrPar.Length; j++)
                        {
                            string strPart = arrPar[j];
                            if (j == 0)
                            {
                                // Underscores stand for spaces in the stored title; SplittaIdMsg
                                // strips a leading message id into n, and a positive id is
                                // replaced by MESS_SIGN, the id and the localised text.
                                Valore = strPart.Replace('_', ' ');
                                n = CommonSet.SplittaIdMsg(ref Valore);
                                if (n > 0)
                                {
                                    Valore = CommonSet.MESS_SIGN + n.ToString() + " " + CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, n, Valore, false);
                                }
                                ((DataGridView)dtbGroups)["TITLE", nRow].Value = Valore;
                            }
                            else if (j == 1)
                            {
                                // An icon number outside 1 to the image count leaves the Tag
                                // empty, which paints no image.
                                n = CadType.CastToInt(strPart, 0, 0, imageList1.Images.Count);
                                if (n > 0 && n <= imageList1.Images.Count)
                                {
                                    ((DataGridView)dtbGroups)["ICONA", nRow].Tag = n.ToString();
                                }
                            }
                            else if (j == 2)
                            {
                                // Row 10 has no state part; a third value on the TOP token is
                                // ignored.
                                if (nRow < 10)
                                {
                                    n = CadType.CastToInt(strPart, 0, 0, 2);
                                    ((DataGridView)dtbGroups)["STATE", nRow].Value = ((DataGridViewComboBoxColumn)((DataGridView)dtbGroups).Columns["STATE"]).Items[n];
                                }
                            }
                        }
                    }
                }
                else if (sKey.StartsWith("L4" + CommonSet.TXT_SIGN))
                {
                    if (stAllField.IndexOf(CommonSet.TXT_SIGN + "L4" + CommonSet.TXT_SIGN + ";") >= 0 && stEnabledField.IndexOf(CommonSet.TXT_SIGN + "L4" + CommonSet.TXT_SIGN + ";") >= 0)
                    {
                        stAllField = stAllField.Replace(CommonSet.TXT_SIGN + "L4" + CommonSet.TXT_SIGN + ";", string.Empty);
                        Valore = sKey.Substring(("L4" + CommonSet.TXT_SIGN).Length).ToUpperInvariant();
                        // The node key is accepted only if it appears in mPaletteNodes wrapped in
                        // ';'. Otherwise the combo stays on "-".
                        if (!string.IsNullOrEmpty(Valore) && CommonSet.mPaletteNodes.IndexOf(";" + Valore + ";") >= 0)
                        {
                            cntButton.SelectedItem = Valore;
                        }
                    }
                }
                else if (sKey.StartsWith("ØL" + CommonSet.TXT_SIGN))
                {
                    if (stAllField.IndexOf(CommonSet.TXT_SIGN + "ØL" + CommonSet.TXT_SIGN + ";") >= 0 && stEnabledField.IndexOf(CommonSet.TXT_SIGN + "ØL" + CommonSet.TXT_SIGN + ";") >= 0)
                    {
                        stAllField = stAllField.Replace(CommonSet.TXT_SIGN + "ØL" + CommonSet.TXT_SIGN + ";", string.Empty);
                        Valore = sKey.Substring(("ØL" + CommonSet.TXT_SIGN).Length);
                        // Sets cntColore.Enabled directly, because cntColor_CheckedChanged does
                        // nothing while bIsLoad is false.
                        cntColor.Checked = true;
                        cntColore.Enabled = true;
                        cntColore.SelectedColor = ColorTranslator.FromOle(CommonSet.RgbToColor(Valore));
                    }
                }
                else if (sKey.StartsWith("BAR" + CommonSet.TXT_SIGN))
                {
                    if (stAllField.IndexOf(CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";") >= 0 && stEnabledField.IndexOf(CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";") >= 0)
                    {
                        stAllField = stAllField.Replace(CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";", string.Empty);
                        // Reverses the encoding used on OK: "A-10:B-20" becomes "A=10 B=20" in
                        // txtBar.
                        Valore = sKey.Substring(("BAR" + CommonSet.TXT_SIGN).Length).ToUpperInvariant();
                        Valore = Valore.Replace('-', '=');
                        Valore = Valore.Replace(':', ' ');
                        ((Control)txtBar).Text = Valore;
                    }
                }
                else
                {
                    // Unmatched tokens keep their order, each followed by one space.
                    stAlter += sKey + " ";
                }
            }
            ((Control)txtAlter).Text = stAlter;
            // Remembers the node loaded from the string so the caller can compare it with
            // stNodeOut.
            if (cntButton.SelectedIndex > 0)
            {
                stNodeIn = cntButton.SelectedItem.ToString();
            }
            // PROP is set only when the TION row was also switched on by its own page token.
            if (i >= 0 && (bool)((DataGridView)dtbGroups)["ON", i].Value)
            {
                ((DataGridView)dtbGroups)["PROP", i].Value = true;
            }
            if (!bEditMode)
            {
                // Preselects the requested page only when it is one of rows 0 to 9.
                if (numPageSelect >= 0 && numPageSelect < 10)
                {
                    ((DataGridView)dtbGroups).CurrentCell = ((DataGridView)dtbGroups)[0, numPageSelect];
                    ((DataGridView)dtbGroups).Rows[numPageSelect].Selected = true;
                }
                ((DataGridView)dtbGroups).Columns["ON"].ReadOnly = true;
                ((DataGridView)dtbGroups).Columns["TITLE"].ReadOnly = true;
                ((DataGridView)dtbGroups).Columns["ICONA"].ReadOnly = true;
                ((DataGridView)dtbGroups).Columns["STATE"].ReadOnly = true;
                ((DataGridView)dtbGroups).Columns["PROP"].ReadOnly = true;
                ICONA.Enabled = false;
            }
        }
        /// <summary>
        /// ON cells are always editable, other cells of a switched-off row are refused, TITLE may
        /// open a picker dialog instead of inline editing, and PROP on row 10 is refused.
        /// </summary>
        private void dtbGroups_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A disabled grid means the title picker is already open, so editing is refused while
            // the picker is open.
            if (!bIsLoad || !((Control)dtbGroups).Enabled) return;
            if (e.ColumnIndex == ((DataGridView)dtbGroups).Columns["ON"].Index) return;
            if (!(bool)((DataGridView)dtbGroups)["ON", e.RowIndex].Value) // controllo mostra pagina
            {
                e.Cancel = true;
                return;
            }
            string Parm = string.Empty;
            int nId = 0;
            // With a message table present the title is chosen by id in frmSetList rather than
            // typed; the inline edit is cancelled and the grid disabled until the dialog closes.
            if (e.ColumnIndex == ((DataGridView)dtbGroups).Columns["TITLE"].Index)
            {
                // modifica a plance
                if (CommonSet.nIdMessWorks > 0)
                {
                    e.Cancel = true;
                    ((Control)dtbGroups).Enabled = false;
                    Parm = CadType.CastStFromObj(((DataGridView)dtbGroups)[e.ColumnIndex, e.RowIndex].Value);
                    if (CommonSet.mRealRTL)
                    {
                        // The RTL marker characters are removed before SplittaIdMsg reads the id
                        // from the start of the text.
                        Parm = Parm.Replace(CommonSet.rleChar.ToString(), "");
                    }
                    nId = CommonSet.SplittaIdMsg(ref Parm);
                    frmSetList frm = new frmSetList();
                    frm.Text = ((DataGridView)dtbGroups).Columns["TITLE"].HeaderText;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.SistemaLista(false, CommonSet.mOpenLngRW, nId > 0 ? nId : -1, Parm);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        nId = frm.m_nIdxSel;
                        Parm = frm.m_StrSel;
                        
                        // A positive id is stored as MESS_SIGN, the id, a space and the localised
                        // text, the same form SistemaForm writes; otherwise the picked text is
                        // stored as is.
                        if (nId > 0)
                        {
                            Parm = CommonSet.MESS_SIGN + nId.ToString() + " " + CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, nId, string.Empty, true);
                        }
                        ((DataGridView)dtbGroups)[e.ColumnIndex, e.RowIndex].Value = Parm;
                    }
                    try
                    {
                        frm.Dispose();
                        frm = null;
                    }
                    catch { }
                    ((Control)dtbGroups).Enabled = true;
                    return;
                }
                else if (CommonSet.mRealRTL)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (e.ColumnIndex == ((DataGridView)dtbGroups).Columns["PROP"].Index)
            {
                if (e.RowIndex == 10)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Commits check box and combo edits at once, so CellValueChanged runs on the click rather
        /// than when the cell loses focus.
        /// </summary>
        void dtbGroups_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            if (!bIsLoad || !((Control)dtbGroups).Enabled) return;
            if (((DataGridView)dtbGroups).IsCurrentCellDirty)
            {
                ((DataGridView)dtbGroups).CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// Makes PROP act like a radio button: checking one row clears it in every other row.
        /// </summary>
        void dtbGroups_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!bIsLoad || !((Control)dtbGroups).Enabled) return;
            if (e.ColumnIndex == ((DataGridView)dtbGroups).Columns["PROP"].Index)
            {
                if (CadType.CastToBool(((DataGridView)dtbGroups)[e.ColumnIndex, e.RowIndex].Value, false))
                {
                    // Cleared with bIsLoad false so the writes to the other rows do not run this
                    // handler again.
                    bIsLoad = false;
                    for (nRow = 0; nRow < ((DataGridView)dtbGroups).RowCount; nRow++)
                    {
                        if (nRow != e.RowIndex)
                        {
                            ((DataGridView)dtbGroups)[e.ColumnIndex, nRow].Value = false;
                        }
                    }
                    bIsLoad = true;
                }
            }
        }
        /// <summary>
        /// Applies a picture from the ICONA menu to the current row by copying the item Tag, from
        /// "0" to the image count, into the cell Tag, then repaints that cell.
        /// </summary>
        private void dtbGroupsICONA_DefaultButtonClick(object sender, EventArgs e)
        {
            // Clicks are ignored unless the current cell is in ICONA, so the menu never writes to
            // another column.
            if (((DataGridView)dtbGroups).CurrentCell == null || ((DataGridView)dtbGroups).CurrentCell.ColumnIndex != ((DataGridView)dtbGroups).Columns["ICONA"].Index) return;
            ButtonItem btnitm = sender as ButtonItem;
            if (btnitm != null)
            {
                int index = CadType.CastToInt(btnitm.Tag, 0, 0);
                ((DataGridView)dtbGroups)["ICONA", ((DataGridView)dtbGroups).CurrentCell.RowIndex].Tag = index.ToString();
                ((DataGridView)dtbGroups).InvalidateCell(((DataGridView)dtbGroups).CurrentCell.ColumnIndex, ((DataGridView)dtbGroups).CurrentCell.RowIndex);
            }
        }
        /// <summary>
        /// The column has one Image, so it is set per cell just before painting: Tag k shows
        /// imageList1 image k-1, and 0 or an out-of-range number shows none.
        /// </summary>
        private void dtbGroupsICONA_BeforeCellPaint(object sender, BeforeCellPaintEventArgs e)
        {
            DataGridViewButtonXColumn btncol = sender as DataGridViewButtonXColumn;
            if (btncol != null)
            {
                int index = CadType.CastToInt(((DataGridView)dtbGroups)[e.ColumnIndex, e.RowIndex].Tag, 0, 0);
                btncol.Image = index > 0 && index <=imageList1.Images.Count ? imageList1.Images[index-1] : null ;
            }
        }

        /// <summary>
        /// Links the colour button to the check box once the form is loaded.
        /// </summary>
        void cntColor_CheckedChanged(object sender, EventArgs e)
        {
            if (!bIsLoad) return;
            cntColore.Enabled = cntColor.Checked;
        }

        /// <summary>
        /// gestisce l'ok
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // In view mode OK only records the selected row and closes; stAll is left as loaded.
            if (!bEditMode)
            {
                if (((DataGridView)dtbGroups).CurrentRow != null && ((DataGridView)dtbGroups).CurrentRow.Index >= 0 && ((DataGridView)dtbGroups).CurrentRow.Index < ((DataGridView)dtbGroups).RowCount)
                {
                    numPageSelect = ((DataGridView)dtbGroups).CurrentRow.Index;
                }
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // in editMode = true
            stAll = string.Empty;
            // Controllo ora la stringa su txtAlter    
            stAlter = ((Control)txtAlter).Text;
            // Gives TestStAlter the handled keys with TXT_SIGN removed, prefixed by '='. A false
            // result shows a message and keeps the dialog open, and txtAlter gets the value
            // TestStAlter returned.
            stAllField = "=" + (CommonSet.TXT_SIGN + "TION" + CommonSet.TXT_SIGN + ";TOP" + CommonSet.TXT_SIGN + ";"
                + CommonSet.TXT_SIGN + "BOT" + CommonSet.TXT_SIGN + ";" + CommonSet.TXT_SIGN + "L4" + CommonSet.TXT_SIGN + ";"
                + CommonSet.TXT_SIGN + "ØL" + CommonSet.TXT_SIGN + ";" + CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";").Replace(CommonSet.TXT_SIGN, "");
            bool bFlag = CommonSet.TestStAlter(ref stAlter, stAllField, true);
            //
            // resetto il campo
            ((Control)txtAlter).Text = stAlter;
            if (!bFlag)
            {
                CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(212, lblAlter.Text, string.Empty), CommonSet.TXT_CADMESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //
            int numOn = -1;
            string sstr = string.Empty;
            string sst2 = string.Empty;
            int nId = 0;
            // Writes one token per switched-on row. For example, row 3 titled "Big box" with icon
            // 5 and state index 1 gives "ACT3=Big_box%5%1 ", and row 10 gives the TOP key followed
            // by title and icon only.
            for (nRow = 0; nRow <= 10; nRow++)
            {
                bFlag = (bool)((DataGridView)dtbGroups)["ON", nRow].Value;
                if (bFlag)
                {
                    sstr = CadType.CastStFromObj(((DataGridView)dtbGroups)["TITLE", nRow].Value).Trim();
                    // Any switched-on row with an empty title stops the save with a message.
                    if (string.IsNullOrEmpty(sstr))
                    {
                        CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(209, tabGroup.Text, string.Empty), CommonSet.TXT_CADMESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    nId = CommonSet.SplittaIdMsg(ref sstr);
                    // Spaces and '%' are replaced because the token would otherwise split at
                    // spaces or gain extra '%' fields when read back.
                    sstr = sstr.Replace(' ', '_');
                    sstr = sstr.Replace('%', '/');
                    if (nRow < 10)
                    {
                        stAll += "ACT" + nRow.ToString() + "=";
                    }
                    else
                    {
                        stAll += "TOP" + CommonSet.TXT_SIGN;
                    }
                    // A message id is always written. Its text follows only without a custom
                    // database and outside real RTL, and is then appended straight after the id
                    // digits.
                    if (nId > 0)
                    {
                        stAll += CommonSet.MESS_SIGN + nId.ToString();
                        if (!CommonSet.m_DbCustom && !CommonSet.mRealRTL)
                        {
                            stAll += sstr;
                        }
                    }
                    else
                    {
                        stAll += sstr;
                    }
                    nId = CadType.CastToInt(CadType.CastStFromObj(((DataGridView)dtbGroups)["ICONA", nRow].Tag), 0, 0);
                    stAll += "%" + nId.ToString();
                    if (nRow < 10)
                    {
                        // The STATE text is looked up by position in the column items; text not
                        // among them gives -1.
                        nId = (short)((DataGridViewComboBoxColumn)((DataGridView)dtbGroups).Columns["STATE"]).Items.IndexOf(CadType.CastStFromObj(((DataGridView)dtbGroups)["STATE", nRow].Value));
                        stAll += "%" + nId.ToString();
                    }
                    stAll += " ";
                    bFlag = (bool)((DataGridView)dtbGroups)["PROP", nRow].Value;
                    // Only the first switched-on row with PROP checked becomes the TION value.
                    if (numOn < 0 & bFlag)
                    {
                        numOn = nRow;
                    }
                }
            }
            if (numOn >= 0)
            {
                stAll += "TION" + CommonSet.TXT_SIGN + numOn.ToString() + " ";
            }
            // L4, ØL and BAR are emitted only when still in stEnabledField and their control holds
            // a value.
            if (stEnabledField.IndexOf(CommonSet.TXT_SIGN + "L4" + CommonSet.TXT_SIGN + ";") >= 0)
            {
                if (cntButton.SelectedIndex > 0)
                {
                    stNodeOut = cntButton.SelectedItem.ToString();
                    stAll += "L4" + CommonSet.TXT_SIGN + stNodeOut + " ";
                }
            }
            if (stEnabledField.IndexOf(CommonSet.TXT_SIGN + "ØL" + CommonSet.TXT_SIGN + ";") >= 0)
            {
                if (cntColor.Checked && cntColore.SelectedColor != Color.Empty)
                {
                    // The colour is stored as its OLE integer, which SistemaForm reads back
                    // through RgbToColor and FromOle.
                    stAll += "ØL" + CommonSet.TXT_SIGN + ColorTranslator.ToOle(cntColore.SelectedColor).ToString() + " ";
                }
            }

            if (stEnabledField.IndexOf(CommonSet.TXT_SIGN + "BAR" + CommonSet.TXT_SIGN + ";") >= 0)
            {
                if (!string.IsNullOrEmpty(txtBar.Text.Trim()))
                {
                    sstr = txtBar.Text.Trim();
                    // Each entry must be NAME=value with a non-empty name and value, the value 1
                    // to 10000, the name at most 20 characters, and no more than 10 entries.
                    string[] arrColums = sstr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    sstr = string.Empty;
                    numOn = 0;
                    bFlag = true;
                    foreach (string sParm in arrColums)
                    {
                        nId = sParm.IndexOf('=');
                        if (sParm.Length < 3 || nId <= 0 || nId == sParm.Length - 1)
                        {
                            bFlag = false;
                            continue;
                        }
                        sst2 = sParm.Substring(0, nId);
                        nId = CadType.CastToInt(sParm.Substring(nId + 1), 0, 0);
                        if (nId <= 0 || nId > 10000)
                        {
                            bFlag = false;
                            continue;
                        }
                        // A long name is cut to 20 characters and kept, but still marks the input
                        // as wrong so the user sees the shortened form.
                        if (sst2.Length > 20)
                        {
                            sst2 = sst2.Substring(0, 20);
                            bFlag = false;
                        }
                        numOn++;
                        if (numOn > 10)
                        {
                            bFlag = false;
                            break;
                        }
                        sstr += sst2 + "=" + nId.ToString() + " ";
                    }
                    // On any error the tab switches to the drawing page and txtBar shows only the
                    // entries that passed, so a second OK can save them.
                    if (!bFlag)
                    {
                        tabControl1.SelectedTabIndex = 1;
                        txtBar.Text = sstr.Trim();
                        CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(212, lblBar.Text, string.Empty), CommonSet.TXT_CADMESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Encodes for the token: "A=10 B=20 " becomes "A-10:B-20", the trailing ':'
                    // from the last space being trimmed.
                    sstr = sstr.Replace('=', '-').Replace(' ', ':').Trim(new char[] { ':' });
                    if (!string.IsNullOrEmpty(sstr))
                    {
                        stAll += "BAR" + CommonSet.TXT_SIGN + sstr + " ";
                    }
                }
            }
            if (!string.IsNullOrEmpty(stAlter))
            {
                stAll += stAlter;
            }
            // Removes the trailing space left by the last token so stAll never ends with a
            // separator.
            stAll = stAll.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Closes with the Cancel result set in the constructor, leaving stAll and stAlter as
        /// SistemaForm left them.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the help topic named by the form Tag when the help file exists. Setting e.Cancel
        /// stops Windows Forms from switching to the help cursor.
        /// </summary>
        private void HelpButton_Click(object sender, CancelEventArgs e)
        {
            if (File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString()))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + @"\" + this.Tag.ToString(), "Trace");
                try
                {
                    // Errors from the help viewer are swallowed so the dialog stays usable.
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                }
                catch { };
            }
            e.Cancel = true;
        }

        /// <summary>
        /// per la creazione della form con visual studio
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls and their layout; the constructor then overrides several of the
        /// form properties set here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmWorkAux));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 =
                new System.Windows.Forms.DataGridViewCellStyle();
            this.txtAlter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblAlter = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntButton = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblButton = new System.Windows.Forms.Label();
            this.txtBar = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblBar = new System.Windows.Forms.Label();
            this.cntColor = new System.Windows.Forms.CheckBox();
            this.cntColore = new DevComponents.DotNetBar.ColorPickerButton();
            this.tabDraw = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.dtbGroups = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ON = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TITLE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ICONA = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.STATE = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PROP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabGroup = new DevComponents.DotNetBar.TabItem(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.picEmpty = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEmpty)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAlter
            // 
            this.txtAlter.Border.Class = "TextBoxBorder";
            this.txtAlter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtAlter.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtAlter.Location = new System.Drawing.Point(180, 5);
            this.txtAlter.MaxLength = 200;
            this.txtAlter.Multiline = true;
            this.txtAlter.Name = "txtAlter";
            this.txtAlter.Size = new System.Drawing.Size(368, 60);
            this.txtAlter.TabIndex = 1;
            // 
            // lblAlter
            // 
            this.lblAlter.Location = new System.Drawing.Point(13, 5);
            this.lblAlter.Name = "lblAlter";
            this.lblAlter.Size = new System.Drawing.Size(140, 18);
            this.lblAlter.TabIndex = 0;
            this.lblAlter.Text = "Attributi alterati";
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(215, 390);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(317, 390);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // tabControl1
            // 
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 2;
            this.tabControl1.Size = new System.Drawing.Size(625, 301);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabGroup);
            this.tabControl1.Tabs.Add(this.tabDraw);
            this.tabControl1.Text = "tabControl1";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.cntButton);
            this.tabControlPanel2.Controls.Add(this.lblButton);
            this.tabControlPanel2.Controls.Add(this.txtBar);
            this.tabControlPanel2.Controls.Add(this.lblBar);
            this.tabControlPanel2.Controls.Add(this.cntColor);
            this.tabControlPanel2.Controls.Add(this.cntColore);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(625, 276);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 0;
            this.tabControlPanel2.TabItem = this.tabDraw;
            // 
            // cntButton
            // 
            this.cntButton.DisplayMember = "Text";
            this.cntButton.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cntButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cntButton.FormattingEnabled = true;
            this.cntButton.ItemHeight = 14;
            this.cntButton.Location = new System.Drawing.Point(343, 19);
            this.cntButton.Name = "cntButton";
            this.cntButton.Size = new System.Drawing.Size(205, 20);
            this.cntButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cntButton.TabIndex = 1;
            // 
            // lblButton
            // 
            this.lblButton.BackColor = System.Drawing.Color.Transparent;
            this.lblButton.Location = new System.Drawing.Point(5, 19);
            this.lblButton.Name = "lblButton";
            this.lblButton.Size = new System.Drawing.Size(333, 18);
            this.lblButton.TabIndex = 0;
            this.lblButton.Text = "Node tasto selezionata";
            // 
            // txtBar
            // 
            this.txtBar.Border.Class = "TextBoxBorder";
            this.txtBar.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtBar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBar.Location = new System.Drawing.Point(14, 105);
            this.txtBar.MaxLength = 200;
            this.txtBar.Multiline = true;
            this.txtBar.Name = "txtBar";
            this.txtBar.Size = new System.Drawing.Size(526, 49);
            this.txtBar.TabIndex = 5;
            // 
            // lblBar
            // 
            this.lblBar.BackColor = System.Drawing.Color.Transparent;
            this.lblBar.Location = new System.Drawing.Point(5, 84);
            this.lblBar.Name = "lblBar";
            this.lblBar.Size = new System.Drawing.Size(333, 18);
            this.lblBar.TabIndex = 4;
            this.lblBar.Text = "Nodi selezionabili al tasto  {lettera=valoreInPixels …}";
            // 
            // cntColor
            // 
            this.cntColor.BackColor = System.Drawing.Color.Transparent;
            this.cntColor.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cntColor.Location = new System.Drawing.Point(5, 55);
            this.cntColor.Name = "cntColor";
            this.cntColor.Size = new System.Drawing.Size(330, 17);
            this.cntColor.TabIndex = 2;
            this.cntColor.Text = "Colore della icona personalizzato";
            this.cntColor.UseVisualStyleBackColor = false;
            // 
            // cntColore
            // 
            this.cntColore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cntColore.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.cntColore.Image = ((System.Drawing.Image)(resources.GetObject("cntColore.Image")));
            this.cntColore.Location = new System.Drawing.Point(343, 55);
            this.cntColore.Name = "cntColore";
            this.cntColore.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cntColore.Size = new System.Drawing.Size(40, 23);
            this.cntColore.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cntColore.TabIndex = 3;
            this.cntColore.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Center;
            // 
            // tabDraw
            // 
            this.tabDraw.AttachedControl = this.tabControlPanel2;
            this.tabDraw.Name = "tabDraw";
            this.tabDraw.Text = "Opzioni di disegno";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.dtbGroups);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(625, 276);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabGroup;
            // 
            // dtbGroups
            // 
            this.dtbGroups.AllowUserToAddRows = false;
            this.dtbGroups.AllowUserToDeleteRows = false;
            this.dtbGroups.AllowUserToResizeColumns = false;
            this.dtbGroups.AllowUserToResizeRows = false;
            this.dtbGroups.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dtbGroups.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtbGroups.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dtbGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtbGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ON,
            this.TITLE,
            this.ICONA,
            this.STATE,
            this.PROP});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtbGroups.DefaultCellStyle = dataGridViewCellStyle2;
            this.dtbGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtbGroups.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dtbGroups.Location = new System.Drawing.Point(1, 1);
            this.dtbGroups.MultiSelect = false;
            this.dtbGroups.Name = "dtbGroups";
            this.dtbGroups.RowHeadersWidth = 80;
            this.dtbGroups.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dtbGroups.RowTemplate.Height = 24;
            this.dtbGroups.SelectAllSignVisible = false;
            this.dtbGroups.ShowCellErrors = false;
            this.dtbGroups.ShowCellToolTips = false;
            this.dtbGroups.ShowEditingIcon = false;
            this.dtbGroups.ShowRowErrors = false;
            this.dtbGroups.Size = new System.Drawing.Size(623, 274);
            this.dtbGroups.StandardTab = true;
            this.dtbGroups.TabIndex = 0;
            // 
            // ON
            // 
            this.ON.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ON.HeaderText = "ON";
            this.ON.MinimumWidth = 20;
            this.ON.Name = "ON";
            this.ON.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ON.Width = 29;
            // 
            // TITLE
            // 
            this.TITLE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TITLE.HeaderText = "TITOLO";
            this.TITLE.Name = "TITLE";
            this.TITLE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ICONA
            // 
            this.ICONA.HeaderText = "";
            this.ICONA.Name = "ICONA";
            this.ICONA.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ICONA.Text = null;
            this.ICONA.Width = 40;
            // 
            // STATE
            // 
            this.STATE.HeaderText = "STATO";
            this.STATE.MinimumWidth = 50;
            this.STATE.Name = "STATE";
            this.STATE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // PROP
            // 
            this.PROP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.PROP.HeaderText = "PROP.";
            this.PROP.MinimumWidth = 25;
            this.PROP.Name = "PROP";
            this.PROP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PROP.Width = 76;
            // 
            // tabGroup
            // 
            this.tabGroup.AttachedControl = this.tabControlPanel1;
            this.tabGroup.Name = "tabGroup";
            this.tabGroup.Text = "Pacchi delle pagine";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // picEmpty
            // 
            this.picEmpty.Image = ((System.Drawing.Image)(resources.GetObject("picEmpty.Image")));
            this.picEmpty.Location = new System.Drawing.Point(95, 388);
            this.picEmpty.Name = "picEmpty";
            this.picEmpty.Size = new System.Drawing.Size(16, 16);
            this.picEmpty.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picEmpty.TabIndex = 59;
            this.picEmpty.TabStop = false;
            this.picEmpty.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(7, 7);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtAlter);
            this.splitContainer1.Panel2.Controls.Add(this.lblAlter);
            this.splitContainer1.Size = new System.Drawing.Size(625, 377);
            this.splitContainer1.SplitterDistance = 301;
            this.splitContainer1.TabIndex = 2;
            // 
            // frmWorkAux
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 420);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.picEmpty);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWorkAux";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "0801000";
            this.Text = "frmWorkAux";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtbGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEmpty)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
