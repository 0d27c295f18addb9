/*
 * Runs the dialog that collects the text, font, size and placement geometry for a CAD text tool.
 * The constructor applies right-to-left settings and wires the help menu. The first Load fills the
 * font lists and default values, restores the previous state, and clears the fields of every
 * placement mode that is not selected. The geometry button raises a flag and hides the form so a
 * shape can be picked. A caller then uses the matching AssignWork overload to fill the point,
 * line, arc or conic tab; each overload holds isLoad false while it writes. The close handler and
 * IsQuotaXY use the same flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    public partial class frmToolText : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set true only at the end of the first Load, so Load's setup runs once per instance. Each
        /// AssignWork overload clears it while it writes fields and sets it again afterwards.
        /// </summary>
        private bool isLoad;
        private string nameKey = string.Empty;
        /// <summary>
        /// Holds 0.001 until Load replaces it with CommonSet.EpsilonQuota().
        /// </summary>
        double qEps = 0.001;
        private string stAvailableStyle = string.Empty;
        private short nCop;
        private string strPars = string.Empty;
        private string strProps = string.Empty;
        /// <summary>
        /// True from a btnGeo click until the next Load or a caller resets it through IsQuotaXY.
        /// While it is true, FormClosing keeps the tooltip component alive.
        /// </summary>
        private bool bEnableQuotaXY;
        internal string mbsSetting = string.Empty;
        internal string mbsPlane = string.Empty;
        internal string mbsText = string.Empty;
        internal string mbsFont = string.Empty;
        internal string mbsTecno = string.Empty;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private RalneVo.CadEditControl.v2.CadEditBox txtText;
        private DevComponents.DotNetBar.LabelX lblText;
        private DevComponents.DotNetBar.TabControl tabPage;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private RalneVo.CadEditControl.v2.CadEditBox txtL;
        private System.Windows.Forms.ComboBox comboStyle;
        private DevComponents.DotNetBar.LabelX lblStyle;
        private DevComponents.DotNetBar.LabelX lblFont;
        private System.Windows.Forms.ComboBox comboFont;
        private RalneVo.CadEditControl.v2.CadEditBox txtS;
        private RalneVo.CadEditControl.v2.CadEditBox txtH;
        private DevComponents.DotNetBar.LabelX lblH;
        private System.Windows.Forms.Button btnGeo;
        private DevComponents.DotNetBar.Controls.GroupPanel grpGeo;
        private System.Windows.Forms.RadioButton opzGeo2;
        private System.Windows.Forms.RadioButton opzGeo1;
        private System.Windows.Forms.RadioButton opzGeo0;
        private DevComponents.DotNetBar.TabControl tabGeo;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        private DevComponents.DotNetBar.TabItem tabP0;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel9;
        private DevComponents.DotNetBar.TabItem tabP2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
        private DevComponents.DotNetBar.TabItem tabP1;
        private RalneVo.CadEditControl.v2.CadEditBox txtYp;
        private RalneVo.CadEditControl.v2.CadEditBox txtXp;
        private DevComponents.DotNetBar.LabelX lblYp;
        private DevComponents.DotNetBar.LabelX lblXp;
        private RalneVo.CadEditControl.v2.CadEditBox txtAp;
        private DevComponents.DotNetBar.LabelX lblAp;
        private DevComponents.DotNetBar.LabelX lblPl0;
        private System.Windows.Forms.CheckBox cntInvl;
        private RalneVo.CadEditControl.v2.CadEditBox txtYl1;
        private RalneVo.CadEditControl.v2.CadEditBox txtXl1;
        private DevComponents.DotNetBar.LabelX lblPl1;
        private RalneVo.CadEditControl.v2.CadEditBox txtYl0;
        private RalneVo.CadEditControl.v2.CadEditBox txtYa2;
        private RalneVo.CadEditControl.v2.CadEditBox txtXa2;
        private DevComponents.DotNetBar.LabelX lblPa2;
        private System.Windows.Forms.CheckBox cntInva;
        private RalneVo.CadEditControl.v2.CadEditBox txtYa1;
        private RalneVo.CadEditControl.v2.CadEditBox txtXa1;
        private DevComponents.DotNetBar.LabelX lblPa1;
        private RalneVo.CadEditControl.v2.CadEditBox txtYa0;
        private RalneVo.CadEditControl.v2.CadEditBox txtXa0;
        private DevComponents.DotNetBar.LabelX lblPa0;
        private System.Windows.Forms.CheckBox cntInner;
        private System.Windows.Forms.CheckBox cntRot;
        private System.Windows.Forms.Button btnTecno;
        private RalneVo.CadEditControl.v2.CadEditBox txtF;
        private DevComponents.DotNetBar.LabelX lblF;
        private RalneVo.CadEditControl.v2.CadEditBox txtZ;
        private DevComponents.DotNetBar.LabelX lblZ;
        private RalneVo.CadEditControl.v2.CadEditBox txtXl0;
        private RalneVo.CadEditControl.v2.CadEditBox txtCode;
        private DevComponents.DotNetBar.TabControl tabFonts;
        private DevComponents.DotNetBar.TabControlPanel tabFont;
        private DevComponents.DotNetBar.TabItem tF0;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tf1;
        private System.Windows.Forms.CheckBox cntFontSystem;
        private System.Windows.Forms.ComboBox comboFontCst;
        private DevComponents.DotNetBar.LabelX lblFontCst;
        private System.Windows.Forms.CheckBox cntSpline;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.ContextMenuStrip locMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem idEditCut;
        private System.Windows.Forms.ToolStripMenuItem idEditCopy;
        private System.Windows.Forms.ToolStripMenuItem idEditPaste;
        private DevComponents.DotNetBar.LabelX lblZd;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cntZd;
        private System.Windows.Forms.CheckBox chkS;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private System.Windows.Forms.RadioButton cntL;
        private System.Windows.Forms.RadioButton cntR;
        private System.Windows.Forms.RadioButton cntC;
        private System.Windows.Forms.RadioButton cntS;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.RadioButton opzGeo3;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private System.Windows.Forms.CheckBox cntInnerc;
        private System.Windows.Forms.CheckBox cntRotc;
        private RalneVo.CadEditControl.v2.CadEditBox txtYc2;
        private RalneVo.CadEditControl.v2.CadEditBox txtXc2;
        private DevComponents.DotNetBar.LabelX lblPc2;
        private System.Windows.Forms.CheckBox cntInvc;
        private RalneVo.CadEditControl.v2.CadEditBox txtYc1;
        private RalneVo.CadEditControl.v2.CadEditBox txtXc1;
        private DevComponents.DotNetBar.LabelX lblPc1;
        private RalneVo.CadEditControl.v2.CadEditBox txtYc0;
        private RalneVo.CadEditControl.v2.CadEditBox txtXc0;
        private DevComponents.DotNetBar.LabelX lblPc0;
        private DevComponents.DotNetBar.TabItem tabP3;
        private RalneVo.CadEditControl.v2.CadEditBox txtA1;
        private RalneVo.CadEditControl.v2.CadEditBox txtYc3;
        private RalneVo.CadEditControl.v2.CadEditBox txtXc3;
        private DevComponents.DotNetBar.LabelX lblPc4;
        private DevComponents.DotNetBar.LabelX lblPc3;
        private RalneVo.CadEditControl.v2.CadEditBox txtAu;
        private System.Windows.Forms.CheckBox chkRTL;
        private RalneVo.CadEditControl.v2.CadEditBox txtO;
        private DevComponents.DotNetBar.LabelX lblO;
        #region Codice generato da Progettazione Windows Form
        /// <summary>
        /// The form's RightToLeft is set before InitializeComponent, so the controls created there
        /// take it up as an ambient value.
        /// </summary>
        public frmToolText()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();

            // RightToLeftLayout is not ambient, so the loops set it on each tab's panel directly.
            // Each cast expects every tab's AttachedControl to be a DotNetBar TabControlPanel.
            if (this.RightToLeftLayout)
            {
                foreach (object item in this.tabPage.Tabs)
                    ((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)item).AttachedControl).RightToLeftLayout = true;
                foreach (object item in this.tabGeo.Tabs)
                    ((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)item).AttachedControl).RightToLeftLayout = true;
                foreach (object item in this.tabFonts.Tabs)
                    ((DevComponents.DotNetBar.TabControlPanel)((DevComponents.DotNetBar.TabItem)item).AttachedControl).RightToLeftLayout = true;
            }

            // Load clears these captions again after ApplyMessagesToForm has run, so they stay
            // empty even if the message pass fills them.
            this.tabItem1.Text = "";
            this.tabItem2.Text = "";
            this.locMenuHelp.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.locMenuHelp_ItemClicked);
            this.locMenuHelp.Opening += new System.ComponentModel.CancelEventHandler(this.locMenuHelp_Opening);

            // Sets the form's result to Cancel before it is shown, so a close that sets no other
            // result leaves Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
        private void frmToolText_Load(object sender, System.EventArgs e)
        {
            // The pick flag is reset before the isLoad guard, so it is cleared on every Load,
            // including those that skip the setup.
            this.bEnableQuotaXY = false;
            if (this.isLoad == true)
                return;
            // Localized texts, combo items, decimal settings and tooltips are applied before the
            // captions and fields below, so the later assignments take precedence.
            CommonSet.ApplyMessagesToForm(this, true, false);
            CommonSet.AssegnaCombo(this.cntZd, 2);
            CommonSet.ApplyMessagesToRibbon(this.locMenuHelp, true);
            CommonSet.LoadResDecimal(this, false);
            CommonSet.ApplySuperTooltip(this, this.superTooltip1);
            // The main text box takes any Unicode string of up to 50 characters, spaces included,
            // and keeps the case as typed.
            this.txtText.AutoScaleMode = AutoScaleMode.None;
            this.txtText.Mask = RalneVo.CadEditControl.v2.Mask.Stringa;
            this.txtText.MaskEditor = RalneVo.CadEditControl.v2.MaskEditor.Stringa;
            this.txtText.MaskString = RalneVo.CadEditControl.v2.MaskString.Qualsiasi;
            this.txtText.MaxLenght = 50;
            this.txtText.AllowSpace = true;
            this.txtText.CharacterCasing = CharacterCasing.Normal;
            this.txtText.UnicodeString = true;
            this.tabItem1.Text = string.Empty;
            this.tabItem2.Text = string.Empty;
            this.Text = CommonSet.m_stCommandCaption;
            this.nameKey = CommonSet.m_KeyTool;
            this.qEps = CommonSet.EpsilonQuota();

            // The wait cursor covers font enumeration and list building and is restored after the
            // default values are set.
            Cursor.Current = Cursors.WaitCursor;
            // System fonts are the default choice. The checkbox that switches to custom fonts
            // stays hidden unless custom font files are found below.
            this.cntFontSystem.Visible = false;
            cntFontSystem.Checked = true;
            this.tabFonts.SelectedTabIndex = 0;
            comboFont.Items.Clear();
            this.stAvailableStyle = string.Empty;
            int iStyle = 0;
            // Collects the installed families that have at least one usable style.
            // stAvailableStyle gets one hex digit per family added, in the same order as comboFont,
            // and each digit is a bitmask: 1 regular, 2 italic, 4 bold, 8 bold italic. For
            // example, a family with regular and bold adds "5", and one with all four styles adds
            // "F".
            System.Drawing.Text.InstalledFontCollection FC = new System.Drawing.Text.InstalledFontCollection();
            foreach (FontFamily f in FC.Families)
            {
                iStyle = 0;
                if (f.IsStyleAvailable(FontStyle.Regular))
                    iStyle += 1;
                if (f.IsStyleAvailable(FontStyle.Italic))
                    iStyle += 2;
                if (f.IsStyleAvailable(FontStyle.Bold))
                    iStyle += 4;
                if (f.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                    iStyle += 8;
                if (iStyle != 0)
                {
                    stAvailableStyle += iStyle.ToString("X");
                    comboFont.Items.Add(f.Name);
                }
            }

            FC.Dispose();
            FC = null;
            // Selecting index 0 needs at least one installed family to have passed the style
            // check.
            this.comboFont.SelectedIndex = 0;

            comboStyle.Items.Clear();
            // The four style entries come from message numbers 981 to 984, in that order, and the
            // first one is preselected.
            comboStyle.Items.Add(CommonSet.LeggiMessaggio(981, false));
            comboStyle.Items.Add(CommonSet.LeggiMessaggio(982, false));
            comboStyle.Items.Add(CommonSet.LeggiMessaggio(983, false));
            comboStyle.Items.Add(CommonSet.LeggiMessaggio(984, false));
            comboStyle.SelectedIndex = 0;

            comboFontCst.Items.Clear();
            // Custom font files are listed only at the professional level and when mEnGlyphCst is
            // positive.
            if (CommonSet.IsLevelProfessional(true) && CommonSet.mEnGlyphCst > 0)
            {
                string strDir, strFile;
                strDir = CommonSet.mCadSystem.GetDirCadCstConfig() + @"\Font\";
                try
                {
                    // Each .TDF file name is shown with its first letter upper case and the rest
                    // lower case. For example, ROMAN.TDF becomes "Roman", and a one-letter name
                    // "a" becomes "A".
                    foreach (string t in System.IO.Directory.GetFiles(strDir, "*.TDF"))
                    {
                        strFile = System.IO.Path.GetFileNameWithoutExtension(t);
                        if (strFile.Length > 1)
                            comboFontCst.Items.Add(strFile.Substring(0, 1).ToUpperInvariant() + strFile.Substring(1).ToLowerInvariant());
                        else
                            comboFontCst.Items.Add(strFile.ToUpperInvariant());
                    }
                }
                catch
                {
                    comboFontCst.Items.Clear();
                }
                if (comboFontCst.Items.Count > 0)
                {
                    comboFontCst.SelectedIndex = 0;
                    cntFontSystem.Visible = true;
                }
            }
            // These defaults are in place before LoadPreviousState is called.
            this.txtH.Value = 50.0;
            this.txtS.Value = 10.0;
            this.cntZd.SelectedIndex = 0;
            this.txtL.Value = 10.0;
            this.txtO.Value = 0.0;
            this.txtXp.Value = "0";
            this.txtYp.Value = "0";
            this.txtAp.Value = "0";
            Cursor.Current = Cursors.Default;

            this.LoadPreviousState();
            this.tabPage.SelectedTabIndex = 0;

            // With system fonts the text box font is set by ValidateFontSistem. Otherwise it uses
            // the generic monospace family at its current size.
            if (this.cntFontSystem.Checked == true)
                ValidateFontSistem();
            else
                this.txtText.Font = new Font(FontFamily.GenericMonospace, this.txtText.Font.Size, FontStyle.Regular);

            // The txtS value can be edited only while chkS is checked.
            this.txtS.Enabled = this.chkS.Checked;

            // Geometry picking is removed when no view is active or nLavActFace_Free is zero.
            // btnGeo_Click checks mViewActive again.
            if (CommonSet.mViewActive == false || CommonSet.nLavActFace_Free == 0)
            {
                this.btnGeo.Visible = false;
                this.btnGeo.Enabled = false;
            }

            // The selected option is mapped to a tab index: 0 point, 1 line, 2 arc, 3 conic. These
            // match the tab indexes that the AssignWork overloads select.
            int defOpz = 0;
            if (this.opzGeo1.Checked == true)
                defOpz = 1;
            else if (this.opzGeo2.Checked == true)
                defOpz = 2;
            else if (this.opzGeo3.Checked == true)
                defOpz = 3;

            this.tabGeo.SelectedTabIndex = defOpz;

            // Only the fields of the selected mode survive. For example, with opzGeo2 checked
            // (defOpz = 2), the line and conic fields are cleared and the arc fields keep their
            // restored values.
            if (defOpz != 1)
            {
                this.txtXl0.Value = string.Empty;
                this.txtYl0.Value = string.Empty;
                this.txtXl1.Value = string.Empty;
                this.txtYl1.Value = string.Empty;
                this.cntInvl.Checked = false;
            }
            if (defOpz != 2)
            {
                this.txtXa0.Value = string.Empty;
                this.txtYa0.Value = string.Empty;
                this.txtXa1.Value = string.Empty;
                this.txtYa1.Value = string.Empty;
                this.txtXa2.Value = string.Empty;
                this.txtYa2.Value = string.Empty;
                this.cntRot.Checked = false;
                this.cntInner.Checked = false;
                this.cntInva.Checked = false;
            }
            if (defOpz != 3)
            {
                this.txtXc0.Value = string.Empty;
                this.txtYc0.Value = string.Empty;
                this.txtXc1.Value = string.Empty;
                this.txtYc1.Value = string.Empty;
                this.txtXc2.Value = string.Empty;
                this.txtYc2.Value = string.Empty;
                this.cntRotc.Checked = false;
                this.cntInnerc.Checked = false;
                this.cntInvc.Checked = false;
                // The conic option stays disabled unless it was the restored choice. Only the
                // conic AssignWork overload enables it again.
                this.opzGeo3.Enabled = false;
            }

            isLoad = true;
        }
        /// <summary>
        /// A close while the pick flag is set leaves superTooltip1 undisposed.
        /// </summary>
        private void frmToolText_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.bEnableQuotaXY == true)
                return;
            this.superTooltip1.Dispose();
        }
        /// <summary>
        /// Lets the caller check whether the form was hidden for a geometry pick, and reset the
        /// flag.
        /// </summary>
        public bool IsQuotaXY
        {
            get { return this.bEnableQuotaXY; }
            set { this.bEnableQuotaXY = value; }
        }
        /// <summary>
        /// The form is hidden, not closed, so its field values are kept for the AssignWork call
        /// that follows the pick.
        /// </summary>
        private void btnGeo_Click(object sender, EventArgs e)
        {
            if (CommonSet.mViewActive == false)
                return;

            this.bEnableQuotaXY = true;
            this.Hide();
        }
        /// <summary>
        /// Selects the point mode and tab, and writes the picked x and y as text. The option
        /// buttons are set so that only opzGeo0 stays checked.
        /// </summary>
        public void AssignWork(RalneVo.CadGeos.v2.CAD_PNT3D geoRes)
        {
            this.isLoad = false;
            this.opzGeo1.Checked = this.opzGeo2.Checked = this.opzGeo3.Checked = false;
            this.opzGeo0.Checked = true;
            this.tabGeo.SelectedTabIndex = 0;
            this.txtXp.Value = geoRes.x.ToString();
            this.txtYp.Value = geoRes.y.ToString();
            this.isLoad = true;
        }
        /// <summary>
        /// Selects the line mode. p1 goes to the first point fields and p2 to the second; cntInvl
        /// is not changed.
        /// </summary>
        public void AssignWork(RalneVo.CadGeos.v2.CAD_LINE3D geoRes)
        {
            this.isLoad = false;
            this.opzGeo0.Checked = this.opzGeo2.Checked = this.opzGeo3.Checked = false;
            this.opzGeo1.Checked = true;
            this.tabGeo.SelectedTabIndex = 1;
            this.txtXl0.Value = geoRes.p1.x.ToString();
            this.txtYl0.Value = geoRes.p1.y.ToString();
            this.txtXl1.Value = geoRes.p2.x.ToString();
            this.txtYl1.Value = geoRes.p2.y.ToString();
            this.isLoad = true;
        }
        /// <summary>
        /// Selects the arc mode. sp, ep and cp fill the start, end and center fields. cntInner and
        /// cntInva are not changed.
        /// </summary>
        public void AssignWork(RalneVo.CadGeos.v2.CAD_ARC3D geoRes)
        {
            this.isLoad = false;
            this.opzGeo0.Checked = this.opzGeo1.Checked = this.opzGeo3.Checked = false;
            this.opzGeo2.Checked = true;
            this.tabGeo.SelectedTabIndex = 2;

            this.txtXa0.Value = geoRes.sp.x.ToString();
            this.txtYa0.Value = geoRes.sp.y.ToString();
            this.txtXa1.Value = geoRes.ep.x.ToString();
            this.txtYa1.Value = geoRes.ep.y.ToString();
            this.txtXa2.Value = geoRes.cp.x.ToString();
            this.txtYa2.Value = geoRes.cp.y.ToString();
            // The box is checked only for a positive sr. For example, sr = 1 checks it, and sr = 0
            // or sr = -1 clears it.
            this.cntRot.Checked = geoRes.sr > 0;
            this.isLoad = true;
        }
        /// <summary>
        /// Selects the conic mode and enables its option, which Load may have disabled. Start, end
        /// and axis points come from the separate parameters, and the center comes from
        /// geoRes.ell.cp.
        /// </summary>
        public void AssignWork(RalneVo.CadGeos.v2.CAD_ARCCONICA geoRes, RalneVo.CadGeos.v2.CAD_PNT3D pIni, RalneVo.CadGeos.v2.CAD_PNT3D pEnd, RalneVo.CadGeos.v2.CAD_PNT3D pAxeX)
        {
            this.isLoad = false;
            this.opzGeo0.Checked = this.opzGeo1.Checked = this.opzGeo2.Checked = false;
            this.opzGeo3.Checked = true;
            this.opzGeo3.Enabled = true;
            this.tabGeo.SelectedTabIndex = 3;
            this.txtXc0.Value = pIni.x.ToString();
            this.txtYc0.Value = pIni.y.ToString();
            this.txtXc1.Value = pEnd.x.ToString();
            this.txtYc1.Value = pEnd.y.ToString();
            this.txtXc2.Value = geoRes.ell.cp.x.ToString();
            this.txtYc2.Value = geoRes.ell.cp.y.ToString();
            this.txtXc3.Value = pAxeX.x.ToString();
            this.txtYc3.Value = pAxeX.y.ToString();
            // This sets cntRotc, the rotation box on the elliptic tab.
            this.cntRotc.Checked = geoRes.sr > 0;
            // txtA1 takes ell.ay. txtAu is emptied first and gets ell.rad only when ell.tipo is
            // positive, so tipo = 0 leaves it blank.
            this.txtA1.Value = geoRes.ell.ay;
            this.txtAu.Value = "";
            if (geoRes.ell.tipo > 0)
                this.txtAu.Value = geoRes.ell.rad;
            this.isLoad = true;
        }
        /// <summary>
        /// Opens the help topic whose id is the form's Tag, but only when the help file exists and
        /// Tag is non-empty. Errors from the help viewer are ignored.
        /// </summary>
        private void frmToolText_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (File.Exists(CommonSet.sz_LanleRioHelp) == true && this.Tag != null && !String.IsNullOrEmpty(this.Tag.ToString()))
            {
                // The trace line is written only when CommonSet.mDebugTrace is true.
                System.Diagnostics.Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + "     ID:" + this.Tag.ToString(), "AUTOCAD");
                try { Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString()); }
                catch { }
            }
            // Cancel is set on every path, so the default help-button handling never runs, even
            // when no topic was opened.
            e.Cancel = true;
        }
    }
}
