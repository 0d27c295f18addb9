/*
 * A Windows Forms dialog for CAD tool parameters. The constructor applies the right-to-left
 * settings from CommonSet and wires the help context menu. The Load handler reads the active tool
 * key from CommonSet.m_KeyTool, picks the tab to show and a help topic id, then restores saved
 * values. Per-show state is reset on every Load, but localization, decimals, tab choice and state
 * restoring run only on the first Load of an instance, guarded by isLoad. The help button, closing
 * the form and leaving a quota edit box use the topic id kept in Tag or the shared super tooltip.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
  public partial class frmPrTools : Form
  {
    /// <summary>
    /// Set to true as the last step of the first Load. Later Loads skip initialization, and
    /// txtQuota_Leave does nothing until it is set.
    /// </summary>
    private bool isLoad;
    /// <summary>
    /// Index into tabTools.Tabs chosen from the tool key in Load. It keeps its prior value, 0 at
    /// first, when the key matches none of the listed keys.
    /// </summary>
    private int nidTab;
    /// <summary>
    /// Copy of CommonSet.m_KeyTool taken in Load and compared against the ToolKeys constants.
    /// </summary>
    private string nameKey = string.Empty;
    private string nameQuotaXY = string.Empty;
    /// <summary>
    /// Quota tolerance. 0.001 applies only until Load replaces it with CommonSet.EpsilonQuota().
    /// </summary>
    private double qEps = 0.001;
    /// <summary>
    /// Decimal count for values. Load replaces the initial 3 with the millimetre or inch setting,
    /// depending on CommonSet.mPrgUnit.
    /// </summary>
    private short iDec = 3;
    internal bool m_bEnableDirect;
    internal string mbsPlane = string.Empty;
    /// <summary>
    /// Fixed array of ten slots; each element is null until something assigns it.
    /// </summary>
    internal string[] mbsPlaneMult = new string[10];
    internal bool m_bIns;
    internal short m_bDirect;
    internal short m_bModo;
    private bool bIsEventMenu;
    /// <summary>
    /// Current tooltip text. It is cleared together with hiding superTooltipEdit in Load,
    /// FormClosing and txtQuota_Leave.
    /// </summary>
    private string StrToolTip = string.Empty;
    /// <summary>
    /// Tooltip description built with empty title, body and footer, no images and the system color
    /// scheme.
    /// </summary>
    private SuperTooltipInfo info = new SuperTooltipInfo(string.Empty, string.Empty, string.Empty, null, null, eTooltipColor.System);
    /// <summary>
    /// Backing field for IsQuotaXY, reset to false on every Load.
    /// </summary>
    private bool mIsQuotaXY;
    /// <summary>
    /// Backing field for CounterQuotaXY; only the form itself can write it through the property.
    /// </summary>
    private short mCounterQuotaXY;
    /// <summary>
    /// Backing field for IsMouseWhell, reset to false on every Load.
    /// </summary>
    private bool mIsMouseWhell;

    private System.ComponentModel.IContainer components;
    private CheckBox cntMaxArc;
    private CheckBox cntMaxCord;
    private CheckBox cntMaxRes;
    private DevComponents.DotNetBar.TabControl tabTools;
    private TabControlPanel tabControlPanel1;
    private CadEditBox txtMinA;
    private LabelX lblMinA;
    private TabItem Tmin;
    private TabControlPanel tabControlPanel3;
    private CheckBox cntLink3d;
    private CheckBox cntLinkInv;
    private CadEditBox txtLinkL;
    private LabelX lblLinkL;
    private TabItem Tlink;
    private TabControlPanel tabControlPanel2;
    private CheckBox cntMax3d;
    private CheckBox cntMaxLine;
    private CadEditBox txtMaxCord;
    private CadEditBox txtMaxL;
    private LabelX lblMaxL;
    private TabItem Tmax;
    private System.Windows.Forms.Button cmdOk;
    private System.Windows.Forms.Button cmdCancel;
    private CheckBox chkIns;
    private CheckBox chkMaxNum;
    private CadEditBox txtMaxNum;
    private DevComponents.DotNetBar.Controls.GroupPanel grpMaxDir;
    private RadioButton opzMaxDir2;
    private RadioButton opzMaxDir1;
    private RadioButton opzMaxDir0;
    private TabControlPanel tabControlPanel4;
    private TabItem Tspline;
    private CadEditBox txtSplineN;
    private DevComponents.DotNetBar.Controls.GroupPanel grpSpline;
    private RadioButton opzSpline1;
    private RadioButton opzSpline0;
    private CadEditBox txtSplineF;
    private LabelX lblSplineF;
    private TabControlPanel tabControlPanel5;
    private DevComponents.DotNetBar.TabControl tabP;
    private TabControlPanel tabControlPanel6;
    private CadEditBox txtStretchN;
    private LabelX lblStretchN;
    private TabItem tabP0;
    private TabControlPanel tabControlPanel7;
    private CadEditBox txtStretchL;
    private CadEditBox txtStretchR;
    private LabelX lblStretchL;
    private LabelX lblStretchR;
    private TabItem tabP1;
    private TabItem Tstretch;
    private DevComponents.DotNetBar.Controls.GroupPanel grpStretch;
    private RadioButton opzStretch1;
    private RadioButton opzStretch0;
    private LabelX lblStretchQy;
    private LabelX lblStretchQx;
    private TabControlPanel tabControlPanel9;
    private CadEditBox txtStretchY;
    private CadEditBox txtStretchX;
    private LabelX lblStretchY;
    private LabelX lblStretchX;
    private TabItem tabP2;
    private CheckBox cntStretch3d;
    private CheckBox cntStretchDirect;
    private TabControlPanel tabControlPanel8;
    private TabItem Tsetups;
    private DevComponents.DotNetBar.Controls.DataGridViewX dtbSetups;
    private TabControlPanel tabControlPanel10;
    private TabItem Tlinez;
    private DevComponents.DotNetBar.Controls.GroupPanel grpLinez;
    private RadioButton opzLinez1;
    private RadioButton opzLinez0;
    private CadEditBox txtLinezZ2;
    private CadEditBox txtLinezZ1;
    private LabelX lblLinezZ2;
    private LabelX lblLinezZ1;
    private TabControlPanel tabControlPanel11;
    private CadEditBox txtDeltazStep;
    private LabelX lblDeltazStep;
    private CadEditBox txtDeltazZ2;
    private CadEditBox txtDeltazZ1;
    private LabelX lblDeltazZ2;
    private LabelX lblDeltazZ1;
    private TabItem Tdeltaz;
    private CheckBox cntDeltazInvRf;
    private CheckBox cntDeltazInv;
    private TabControlPanel tabControlPanel12;
    private CadEditBox txtFilletU;
    private LabelX lblFilletU;
    private TabItem Tfillet;
    private DevComponents.DotNetBar.TabControl tabFillet;
    private TabControlPanel tabControlPanel15;
    private LabelX lblSmussoU;
    private CadEditBox txtSmussoU;
    private TabItem tabF1;
    private TabControlPanel tabControlPanel13;
    private TabItem tabF0;
    private DevComponents.DotNetBar.Controls.GroupPanel grpFilletDir;
    private RadioButton opzFilletDir2;
    private RadioButton opzFilletDir1;
    private RadioButton opzFilletDir0;
    private DevComponents.DotNetBar.Controls.GroupPanel grpSmusso;
    private RadioButton opzSmusso1;
    private RadioButton opzSmusso0;
    private TabControlPanel tabControlPanel14;
    private TabItem Tcorner;
    private TabControlPanel tabControlPanel16;
    private TabItem Tclose;
    private DevComponents.DotNetBar.Controls.GroupPanel grpCorner;
    private RadioButton opzCorner3;
    private RadioButton opzCorner2;
    private RadioButton opzCorner1;
    private RadioButton opzCorner0;
    private DevComponents.DotNetBar.Controls.GroupPanel grpClose;
    private RadioButton opzClose2;
    private RadioButton opzClose1;
    private RadioButton opzClose0;
    private TabControlPanel tabControlPanel17;
    private CheckBox cntPrfilletRed;
    private DevComponents.DotNetBar.Controls.GroupPanel grpPrfilletSide;
    private RadioButton opzPrfilletSide1;
    private RadioButton opzPrfilletSide0;
    private DevComponents.DotNetBar.Controls.GroupPanel grpPrfilletMode;
    private RadioButton opzPrfilletMode1;
    private RadioButton opzPrfilletMode0;
    private LabelX lblPrfilletU;
    private CadEditBox txtPrfilletU;
    private TabItem Tprfillet;
    private TabControlPanel tabControlPanel18;
    private TabItem Tbreak;
    private CheckBox cntBreak;
    private DevComponents.DotNetBar.Controls.GroupPanel grpBreak2;
    private CadEditBox txtBreakY2;
    private CadEditBox txtBreakX2;
    private LabelX lblBreakY2;
    private LabelX lblBreakX2;
    private DevComponents.DotNetBar.Controls.GroupPanel grpBreak;
    private CadEditBox txtBreakY;
    private CadEditBox txtBreakX;
    private LabelX lblBreakY;
    private LabelX lblBreakX;
    private TabControlPanel tabControlPanel19;
    private DevComponents.DotNetBar.Controls.GroupPanel grpExtend;
    private RadioButton cntExtend4;
    private RadioButton cntExtend3;
    private RadioButton cntExtend2;
    private RadioButton cntExtend1;
    private RadioButton cntExtend0;
    private TabItem Textend;
    private TabControlPanel tabControlPanel20;
    private TabItem Tattac;
    private DevComponents.DotNetBar.TabControl tabExtend;
    private TabControlPanel tabControlPanel23;
    private CadEditBox txtExtendX1;
    private LabelX lblExtendX1;
    private TabItem tabExt1;
    private TabControlPanel tabControlPanel21;
    private CadEditBox txtExtendY0;
    private CadEditBox txtExtendX0;
    private LabelX lblExtendY0;
    private LabelX lblExtendX0;
    private TabItem tabExt0;
    private TabControlPanel tabControlPanel22;
    private CadEditBox txtExtendY21;
    private CadEditBox txtExtendX21;
    private LabelX lblExtendX21;
    private CadEditBox txtExtendY20;
    private CadEditBox txtExtendX20;
    private LabelX lblExtendX20;
    private TabItem tabExt2;
    private DevComponents.DotNetBar.Controls.GroupPanel grpExtend1;
    private RadioButton cntExtMode1;
    private RadioButton cntExtMode0;
    private DevComponents.DotNetBar.Controls.GroupPanel grpAttac;
    private RadioButton cntAttac1;
    private RadioButton cntAttac0;
    private CadEditBox txtAttacL;
    private LabelX lblAttacL;
    private CadEditBox txtAttacN;
    private LabelX lblAttacN;
    private CheckBox cntAttacRes;
    private CadEditBox txtAttacZ;
    private LabelX lblAttacZ;
    private TabControlPanel tabControlPanel24;
    private DevComponents.DotNetBar.TabControl tabChange;
    private TabControlPanel tabControlPanel25;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    private TabItem tChange0;
    private TabControlPanel tabControlPanel26;
    private TabItem tChange1;
    private TabItem Tchange;
    private RadioButton opzChange00;
    private RadioButton opzChange01;
    private RadioButton opzChange02;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
    private RadioButton opzChange10;
    private RadioButton opzChange11;
    private RadioButton opzChange12;
    private RadioButton opzChange14;
    private RadioButton opzChange13;
    private RadioButton opzChange15;
    private DevComponents.DotNetBar.TabControl tabChange1;
    private TabControlPanel tabControlPanel29;
    private TabItem tChange10;
    private TabControlPanel tabControlPanel28;
    private TabItem tChange11;
    private CadEditBox txtChangeY;
    private CadEditBox txtChangeX;
    private LabelX lblChangeY;
    private LabelX lblChangeX;
    private CheckBox cntChangeT;
    private LabelX lblChangeT;
    private CadEditBox txtChangeT;
    private TabControlPanel tabControlPanel30;
    private TabItem tChange12;
    private CadEditBox txtChangeA;
    private CadEditBox txtChangeL;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
    private RadioButton cntChangeA;
    private RadioButton cntChangeL;
    private System.Windows.Forms.Button btnStDown;
    private System.Windows.Forms.Button btnStUp;
    private CheckBox cntBreakCut;
    private CheckBox chkMaxRad;
    private CadEditBox txtMaxRad;
    private System.Windows.Forms.Button btnStDel;
    private TabControlPanel tabControlPanel27;
    private TabItem Tplane;
    private CheckBox cntPlanePnt;
    private DevComponents.DotNetBar.Controls.GroupPanel grpPlanePl;
    private RadioButton opzPlane1;
    private RadioButton opzPlane0;
    private LabelX lblPlanePl;
    private DevComponents.DotNetBar.Controls.GroupPanel grpPlaneSgn;
    private RadioButton opzPlaneSgn1;
    private RadioButton opzPlaneSgn0;
    private RadioButton opzSpline2;
    private CadEditBox txtSplineT;
    private LabelX lblSplineT;
    private CheckBox cntSpline3d;
    private CadEditBox txtSplineEps;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
    private DevComponents.DotNetBar.Controls.GroupPanel grpSpline2;
    private RadioButton opzSpline3;
    private RadioButton cntSplineN;
    private RadioButton cntSplineEps;
    private DevComponents.DotNetBar.Controls.GroupPanel groupAttacRes;
    private RadioButton cntAttacOuter;
    private RadioButton cntAttacInner;
    private CadEditBox txtChangeZ;
    private LabelX lblChangeZ;
    private ContextMenuStrip locMenuHelp;
    private ToolStripMenuItem idEditCut;
    private ToolStripMenuItem idEditCopy;
    private ToolStripMenuItem idEditPaste;
    private ToolStripMenuItem ParWord;
    private ToolStripMenuItem ParWordParam;
    private ToolStripMenuItem ParWordHelp;
    private ToolStripMenuItem ParVars;
    private ToolStripMenuItem ParTecno;
    private ToolStripMenuItem ParGlobal;
    private ToolStripSeparator toolStripSeparator1;
    private SuperTooltip superTooltipEdit;
    private CadEditBox txtDeltazZ1e;
    private LabelX lblDeltazZ1e;
    private CheckBox cntStretchRect;
    private CadEditBox txtStretchQy;
    private CadEditBox txtStretchQx;
    private CadEditBox txtAttacQ;
    private LabelX lblAttacQ;
    private CheckBox cntMinAngle;
    private CadEditBox txtMinL;
    private LabelX lblMinL;
    private CheckBox cntMinL;
    private DevComponents.DotNetBar.Controls.GroupPanel grpMinL;
    private CheckBox cntMinChord;
    private CheckBox cntMinArc;
    private DevComponents.DotNetBar.Controls.GroupPanel grpAttacM;
    private RadioButton cntAttacM1;
    private RadioButton cntAttacM0;
    private DataGridViewCheckBoxColumn ON;
    private DataGridViewTextBoxColumn NAME;
    private DataGridViewTextBoxColumn COP;
    private DataGridViewTextBoxColumn PAR;
    private DataGridViewTextBoxColumn PROP;

    /// <summary>
    /// The direction settings come from CommonSet before InitializeComponent, so the form already
    /// carries them when the designer code builds its controls.
    /// </summary>
    public frmPrTools()
    {
      //the constructor
      this.RightToLeft = CommonSet.mRightToLeft;
      this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

      InitializeComponent();

      // The panels behind every tab of the outer and nested tab controls get RightToLeftLayout set
      // one by one. Each cast assumes the tab's AttachedControl is a TabControlPanel.
      if (this.RightToLeftLayout)
      {
        foreach (TabItem ti1 in this.tabTools.Tabs)
        {
          ((TabControlPanel)ti1.AttachedControl).RightToLeftLayout = true;
        }
        foreach (TabItem ti1 in this.tabP.Tabs)
        {
          ((TabControlPanel)ti1.AttachedControl).RightToLeftLayout = true;
        }
        foreach (TabItem ti1 in this.tabFillet.Tabs)
        {
          ((TabControlPanel)ti1.AttachedControl).RightToLeftLayout = true;
        }
        foreach (TabItem ti1 in this.tabExtend.Tabs)
        {
          ((TabControlPanel)ti1.AttachedControl).RightToLeftLayout = true;
        }
        foreach (TabItem ti1 in this.tabChange.Tabs)
        {
          ((TabControlPanel)ti1.AttachedControl).RightToLeftLayout = true;
        }
        foreach (TabItem ti1 in this.tabChange1.Tabs)
        {
          ((TabControlPanel)ti1.AttachedControl).RightToLeftLayout = true;
        }
        foreach (TabItem ti1 in this.tabExtend.Tabs)
        {
          ((TabControlPanel)ti1.AttachedControl).RightToLeftLayout = true;
        }
      }


      // Handlers are attached here in code, once per form instance, rather than in the designer
      // file.
      this.locMenuHelp.ItemClicked += new ToolStripItemClickedEventHandler(locMenuHelp_ItemClicked);
      this.locMenuHelp.Opening += new System.ComponentModel.CancelEventHandler(locMenuHelp_Opening);

      // Starting with Cancel means a close that never sets another result reports Cancel to the
      // caller.
      this.DialogResult = DialogResult.Cancel;
    }
    /// <summary>
    /// Runs each time the form is loaded. The three resets come before the isLoad guard, so every
    /// showing starts with no quota mode, no wheel flag and no tooltip text.
    /// </summary>
    private void frmPrTools_Load(object sender, EventArgs e)
    {
      this.IsQuotaXY = false;
      this.IsMouseWhell = false;
      this.StrToolTip = string.Empty;

      if (this.isLoad)
        return;

      // One-time setup: localized texts for the form and its context menu, then the decimal
      // resources and the quota tolerance.
      CommonSet.ApplyMessagesToForm(this, true, false);
      CommonSet.ApplyMessagesToRibbon(this.locMenuHelp, true);

      CommonSet.LoadResDecimal(this, true);
      this.qEps = CommonSet.EpsilonQuota();
      // For example, mPrgUnit 0 selects mDecMM; any other value selects mDecINCH.
      this.iDec = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;

      base.Text = CommonSet.m_stCommandCaption;
      this.nameKey = CommonSet.m_KeyTool;
      // Help topic id for the generic parameters key. It also stays in effect for keys that match
      // none of the branches below.
      int imgH = 98531;
      // Several keys share a tab but keep their own topic id: arc and circle use tab 4, both
      // stretch keys tab 7, both link keys tab 8, and break, cut and part tab 12.
      if (nameKey == ToolKeys.CmdTools_PARM)
      {
        nidTab = 0;
      }
      else if (nameKey == ToolKeys.PARM_SEG)
      {
        nidTab = 1; imgH = 98532;
      }
      else if (nameKey == ToolKeys.PARM_DIR)
      {
        nidTab = 2; imgH = 98572;
      }
      else if (nameKey == ToolKeys.PARM_SPLINE)
      {
        nidTab = 3; imgH = 98537;
      }
      else if (nameKey == ToolKeys.PARM_ARC)
      {
        nidTab = 4; imgH = 98514;
      }
      else if (nameKey == ToolKeys.PARM_CIRCLE)
      {
        nidTab = 4; imgH = 98539;
      }
      else if (nameKey == ToolKeys.PARM_STRETCH_Y)
      {
        nidTab = 5; imgH = 98524;
      }
      else if (nameKey == ToolKeys.PARM_STRETCH_X)
      {
        nidTab = 6; imgH = 98521;
      }
      else if (nameKey == ToolKeys.PARM_STRETCH)
      {
        nidTab = 7; imgH = 98544;
      }
      else if (nameKey == ToolKeys.PARM_STRETCH_RECT)
      {
        nidTab = 7; imgH = 98543;
      }
      else if (nameKey == ToolKeys.PARM_LINK)
      {
        imgH = 98517;
        nidTab = 8;
      }
      else if (nameKey == ToolKeys.PARM_LINK_S)
      {
        imgH = 98518;
        nidTab = 8;
      }
      else if (nameKey == ToolKeys.PARM_LINEZ)
      {
        imgH = 98545;
        nidTab = 9;
      }
      else if (nameKey == ToolKeys.PARM_FILLET)
      {
        imgH = 98510;
        nidTab = 10;
      }
      else if (nameKey == ToolKeys.PARM_PRFILLET)
      {
        imgH = 98530;
        nidTab = 11;
      }
      else if (nameKey == ToolKeys.PARM_BREAK)
      {
        imgH = 98513;
        nidTab = 12;
      }
      else if (nameKey == ToolKeys.PARM_CUT)
      {
        imgH = 98535;
        nidTab = 12;
      }
      else if (nameKey == ToolKeys.PARM_PART)
      {
        imgH = 98549;
        nidTab = 12;
      }
      else if (nameKey == ToolKeys.PARM_EXTEND)
      {
        imgH = 98516;
        nidTab = 13;
      }
      else if (nameKey == ToolKeys.PARM_ATTAC)
      {
        nidTab = 14; imgH = 98533;
      }
      else if (nameKey == ToolKeys.PARM_PLANE)
      {
        imgH = 98502;
        nidTab = 15;
      }
      else if (nameKey == ToolKeys.PARM_CHANGE)
      {
        nidTab = 16; imgH = 98538;
      }

      // Makes the tab for the current tool visible. The index must exist in tabTools.Tabs.
      tabTools.SelectedTab = tabTools.Tabs[nidTab];

      // The topic id is kept as a string in Tag, where frmPrTools_HelpButtonClicked reads it.
      this.Tag = imgH.ToString();
      // The setups grid gets its ten rows before the saved state is restored.
      dtbSetups.RowCount = 10;
      // Spline default set before LoadPreviousState, so the restore step runs after this value is
      // in place.
      txtSplineT.Value = 0.5;

      // Order matters: saved values are loaded first, then ImpostaTabState works on the restored
      // controls.
      LoadPreviousState();
      ImpostaTabState();

      // The copy option is checked only when chkIns is visible and CommonSet.mEnAllApplyCopia is
      // true, and then it takes CommonSet.mApplyCopia. Otherwise it is false.
      chkIns.Checked = chkIns.Visible && CommonSet.mEnAllApplyCopia ? CommonSet.mApplyCopia : false;

      // Set last, so a failure earlier in the first Load leaves the flag false.
      this.isLoad = true;
    }
    /// <summary>
    /// Hides any open super tooltip and clears its text so nothing stays on screen after the dialog
    /// closes.
    /// </summary>
    private void frmPrTools_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.StrToolTip = string.Empty;
      superTooltipEdit.HideTooltip();
    }
    /// <summary>
    /// Opens the help file at the topic stored in Tag. This happens only when the file exists and
    /// Tag holds a non-empty value, and any exception from ShowHelp is swallowed.
    /// </summary>
    private void frmPrTools_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString()))
      {
        // Written only when CommonSet.mDebugTrace is true; the message names the help file and
        // topic id.
        Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + ", " + this.Tag.ToString(), "start");
        try
        {
          Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
        }
        catch
        {
        }
      }

      // Always cancelled, so the standard help-cursor mode never starts, whether or not the help
      // was shown.
      e.Cancel = true;
    }

    /// <summary>
    /// Plain read/write wrapper over mIsQuotaXY with assembly-wide access. Load sets it back to
    /// false.
    /// </summary>
    internal bool IsQuotaXY
    {
      get { return this.mIsQuotaXY; }
      set { this.mIsQuotaXY = value; }
    }
    /// <summary>
    /// Readable inside the assembly, writable only by the form.
    /// </summary>
    internal short CounterQuotaXY
    {
      get { return this.mCounterQuotaXY; }
      private set { this.mCounterQuotaXY = value; }
    }
    /// <summary>
    /// Publicly readable, writable only by the form; Load resets it to false.
    /// </summary>
    public bool IsMouseWhell
    {
      get { return this.mIsMouseWhell; }
      private set { this.mIsMouseWhell = value; }
    }

    /// <summary>
    /// Ignored until the first Load has finished. After that, leaving the box clears the tooltip
    /// text and hides superTooltipEdit.
    /// </summary>
    private void txtQuota_Leave(object sender, EventArgs e)
    {
      if (!this.isLoad)
        return;

      this.StrToolTip = string.Empty;
      superTooltipEdit.HideTooltip();
    }
  }
}
