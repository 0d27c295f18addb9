/*
 * Shows a modal dialog for editing the numeric parameters of one tool shape, where nType picks one
 * of three layouts (120, 121 or 122) and any other value falls back to 120. The caller fills the
 * internal fields (tecUnit, nType, bCanWrite and the value_ fields) before showing the form, and
 * the Load handler builds the matching rows in propOneTool and copies those fields into them.
 * While the user edits, the Changed handler refuses negative entries for layouts 120 and 122. For
 * layout 120 it also keeps the read-only row 112 in step through CommonSet.VerificaUtensileCono.
 * On OK the rows are read back into the value_ fields and DialogResult becomes OK; any other close
 * leaves it Cancel.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.TaltaNo.Properties;
namespace RalneVo.TaltaNo
{
	public class frmTecnoShape : Form
	{
		/// <summary>
		/// Stays false until the Load handler has filled every row, so Changed events raised while
		/// the rows are being filled are ignored.
		/// </summary>
		private bool isLoad;
		/// <summary>
		/// Unit selector: 0 picks CommonSet.mDecMM decimals and any other value picks mDecINCH. It
		/// is also passed to EpsilonQuota and VerificaUtensileCono.
		/// </summary>
		internal short tecUnit;
		/// <summary>
		/// Tolerance from CommonSet.EpsilonQuota for the current unit, used only to build row
		/// descriptions.
		/// </summary>
		private double qeps;
		internal bool bCanWrite;
		/// <summary>
		/// Layout selector; after Load it holds only 120, 121 or 122.
		/// </summary>
		internal int nType;
		/// <summary>
		/// In/out values shared with the caller: they are read into the rows on Load and written
		/// back on OK. Which of them a layout uses is set in the Load and OK handlers.
		/// </summary>
		internal double value_FITOOL;
		internal double value_LTOOL;
		internal double value_LLAUX;
		internal double value_RAD1;
		internal double value_RAD2;
		internal double value_ANG1;
		internal double value_ANG2;
		/// <summary>
		/// Scratch reference to the row just created, reused while each row is configured in turn.
		/// </summary>
		private Property locProp;
		private IContainer components;

		private DevComponents.DotNetBar.TabControl tabControl1;

		private TabControlPanel tabControlPanel1;

		private TabItem tb120;

		private DevComponents.DotNetBar.Controls.GroupPanel grpP0;

		private RadioButton cnt120_2;

		private RadioButton cnt120_1;

		private RadioButton cnt120_0;

		private TabControlPanel tabControlPanel2;

		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

		private RadioButton cnt121_3;

		private RadioButton cnt121_2;

		private RadioButton cnt121_1;

		private RadioButton cnt121_0;

		private TabItem tb121;

		private TabControlPanel tabControlPanel3;

		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;

		private PictureBox cnt122_0;

		private TabItem tb122;

		private CadPropertyList propOneTool;

		private PictureBox cnt122_2;

		private PictureBox cnt122_1;

		private Button cmdOk;

		private Button cmdCancel;

		/// <summary>
		/// Same flag as bCanWrite. It must be set before the form loads, because Load copies it
		/// into cmdOk.Enabled only once.
		/// </summary>
		public bool CanWrite
		{
			get
			{
				return this.bCanWrite;
			}
			set
			{
				this.bCanWrite = value;
			}
		}

		/// <summary>
		/// Defaults to a writable 120 layout. DialogResult is set to Cancel last, so any close
		/// other than OK reports Cancel.
		/// </summary>
		public frmTecnoShape()
		{
			this.bCanWrite = true;
			this.nType = 120;
			base.RightToLeft = CommonSet.mRightToLeft;
			base.RightToLeftLayout = CommonSet.mRightToLeftLayout;
			this.InitializeComponent();
			base.Load += new EventHandler(this.frmTecnoShape_Load);
			this.cmdOk.Click += new EventHandler(this.btnOk_Click);
			this.cmdCancel.Click += new EventHandler(this.btnCancel_Click);
			this.propOneTool.Changed += new PropertyValueChangedHeader(this.propOneTool_Changed);
			base.DialogResult = DialogResult.Cancel;
		}

		private void frmTecnoShape_Load(object sender, EventArgs e)
		{
			CommonSet.ApplyMessagesToForm(this, true, false);
			string caption = CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 165, "", false);
			// The caption and the visible tab follow nType. Tab indices 0, 1 and 2 hold tb120,
			// tb121 and tb122, in the order they were added to Tabs.
			if (this.nType == 121)
			{
				caption = CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 159, "", false) + " / " + "М‍ункейп";
				this.tabControl1.SelectedTabIndex = 1;
			}
			else if (this.nType == 122)
			{
				caption = CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 159, "", false) + " / " + "ὰψФющ";
				this.tabControl1.SelectedTabIndex = 2;
			}
			else
			{
				// Unknown types are normalised here, so every later nType test sees only 120, 121
				// or 122.
				this.nType = 120;
				this.tabControl1.SelectedTabIndex = 0;
			}
			base.Text = caption;
			this.qeps = CommonSet.EpsilonQuota(this.tecUnit);
			this.propOneTool.Clear();
			this.propOneTool.ShowToolBar = false;
			this.propOneTool.ShowHelp = true;
			this.propOneTool.ShowColError = true;
			// Decimal places and separator come from global settings chosen by tecUnit and
			// CommonSet.mCharSep.
			this.propOneTool.DecimalNumber = (int)((this.tecUnit == 0) ? CommonSet.mDecMM : CommonSet.mDecINCH);
			this.propOneTool.DecimalSeparator = ((CommonSet.mCharSep == '.') ? RalneVo.CadEditControl.v2.DecimalSeparator.Dot : RalneVo.CadEditControl.v2.DecimalSeparator.Comma);
			// Rows are created between BeginUpdate and EndUpdate. Ids 1002 and 109 exist in every
			// layout; the other rows depend on nType.
			this.propOneTool.BeginUpdate();
			this.propOneTool.ForeColorDisabled = Color.DimGray;
			this.locProp = this.propOneTool.CreateProperty(1002, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 136, "", true), Mask.Numeric);
			((CadEditBox)this.locProp).MaxLenght = 20;
			((CadEditBox)this.locProp).MinValue = 0.0;
			((CadEditBox)this.locProp).MaxValue = 0.0;
			((CadEditBox)this.locProp).ValidateRange = false;
			this.locProp = this.propOneTool.CreateProperty(109, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 138, "", true), Mask.Numeric);
			((CadEditBox)this.locProp).MaxLenght = 20;
			((CadEditBox)this.locProp).MinValue = 0.0;
			((CadEditBox)this.locProp).MaxValue = 0.0;
			((CadEditBox)this.locProp).ValidateRange = false;
			this.locProp.EmptyLine = true;
			if (this.nType == 120)
			{
				// For layout 120 the range 0.5 to 89.5 is stored with ValidateRange off.
				this.locProp = this.propOneTool.CreateProperty(1015, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 146, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.5;
				((CadEditBox)this.locProp).MaxValue = 89.5;
				((CadEditBox)this.locProp).ValidateRange = false;
				this.locProp.Description = CommonSet.ReplaceMultMessaggio(133, "▲", "≄");
				this.locProp = this.propOneTool.CreateProperty(1010, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 147, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 0.0;
				((CadEditBox)this.locProp).ValidateRange = false;
				// The hint scales qeps by ten; for example, a qeps of 0.001 shows "> " followed by
				// 0.01 as formatted by FormattaQuota.
				this.locProp.Description = "> " + CommonSet.FormattaQuota(this.qeps * 10.0) + "мм";
				this.locProp = this.propOneTool.CreateProperty(1011, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 148, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 0.0;
				((CadEditBox)this.locProp).ValidateRange = false;
				this.locProp.Description = "> " + CommonSet.FormattaQuota(this.qeps * 10.0) + "мм";
				// Row 112 is read-only and grey in this layout, and its value comes only from
				// VerificaUtensileCono.
				this.locProp = this.propOneTool.CreateProperty(112, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 145, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 0.0;
				((CadEditBox)this.locProp).ValidateRange = false;
				((CadEditBox)this.locProp).ReadOnly = true;
				((CadEditBox)this.locProp).EditBackColor = Color.LightGray;
			}
			else if (this.nType == 121)
			{
				this.locProp = this.propOneTool.CreateProperty(1010, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 149, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 0.0;
				((CadEditBox)this.locProp).ValidateRange = false;
				// Unlike layout 120, this hint uses qeps unscaled.
				this.locProp.Description = "> " + CommonSet.FormattaQuota(this.qeps) + "";
				this.locProp = this.propOneTool.CreateProperty(1011, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 150, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 0.0;
				((CadEditBox)this.locProp).ValidateRange = false;
				this.locProp.Description = "";
			}
			else
			{
				this.locProp = this.propOneTool.CreateProperty(112, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 145, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 0.0;
				((CadEditBox)this.locProp).ValidateRange = false;
				this.locProp.Description = "Ход";
				this.locProp = this.propOneTool.CreateProperty(1010, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 151, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 0.0;
				((CadEditBox)this.locProp).ValidateRange = false;
				this.locProp.Description = "> 0";
				this.locProp = this.propOneTool.CreateProperty(1015, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 152, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 90.0;
				((CadEditBox)this.locProp).ValidateRange = true;
				this.locProp.Description = CommonSet.ReplaceMultMessaggio(133, "=Шз+", "≄≣");
				this.locProp = this.propOneTool.CreateProperty(1016, "" + CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 153, "", true), Mask.Numeric);
				((CadEditBox)this.locProp).MaxLenght = 20;
				((CadEditBox)this.locProp).MinValue = 0.0;
				((CadEditBox)this.locProp).MaxValue = 90.0;
				((CadEditBox)this.locProp).ValidateRange = true;
				this.locProp.Description = CommonSet.ReplaceMultMessaggio(133, "=Шз+", "≄≣");
			}
			// Values are assigned after EndUpdate while isLoad is still false, so any Changed
			// events these assignments raise are skipped.
			this.propOneTool.EndUpdate();
			((CadEditBox)this.propOneTool.Properties[1002]).Value = this.value_FITOOL;
			((CadEditBox)this.propOneTool.Properties[109]).Value = this.value_LTOOL;
			if (this.nType == 120)
			{
				((CadEditBox)this.propOneTool.Properties[1015]).Value = this.value_ANG1;
				((CadEditBox)this.propOneTool.Properties[1010]).Value = this.value_RAD1;
				((CadEditBox)this.propOneTool.Properties[1011]).Value = this.value_RAD2;
				// value_LLAUX is recomputed by reference from the five cone inputs before it is
				// shown, so in layout 120 any value the caller supplied for it is replaced.
				CommonSet.VerificaUtensileCono(this.tecUnit, this.value_FITOOL, this.value_LTOOL, this.value_ANG1, this.value_RAD1, this.value_RAD2, ref this.value_LLAUX);
				((CadEditBox)this.propOneTool.Properties[112]).Value = this.value_LLAUX;
			}
			else if (this.nType == 121)
			{
				((CadEditBox)this.propOneTool.Properties[1010]).Value = this.value_RAD1;
				((CadEditBox)this.propOneTool.Properties[1011]).Value = this.value_RAD2;
			}
			else
			{
				((CadEditBox)this.propOneTool.Properties[112]).Value = this.value_LLAUX;
				((CadEditBox)this.propOneTool.Properties[1010]).Value = this.value_RAD1;
				((CadEditBox)this.propOneTool.Properties[1015]).Value = this.value_ANG1;
				((CadEditBox)this.propOneTool.Properties[1016]).Value = this.value_ANG2;
			}
			// isLoad is set last, so only later edits reach propOneTool_Changed.
			this.cmdOk.Enabled = this.bCanWrite;
			this.isLoad = true;
		}

		/// <summary>
		/// Reacts to a row edit before or as it is applied; setting e.Cancel rejects the entry.
		/// </summary>
		private void propOneTool_Changed(object sender, ValueEventArgs e)
		{
			if (base.DesignMode || !this.isLoad)
			{
				return;
			}
			Property property = (Property)sender;
			if (property == null)
			{
				return;
			}
			int id = property.Id;
			// Converts the raw new value to a number, using 0.0 as the fallback.
			double newValue = CadType.CastToDbl(e.NewValue, 0.0);
			if (this.nType == 120)
			{
				if (newValue < 0.0)
				{
					e.Cancel = true;
					return;
				}
				// Every input is reread, but the edited row takes the incoming value instead of
				// its control's value. For example, editing 1010 to 3 sets value_RAD1 to 3, while
				// the other four inputs come from their rows.
				this.value_FITOOL = ((id != 1002) ? CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1002]).Value, 0.0, 0.0) : newValue);
				this.value_LTOOL = ((id != 109) ? CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[109]).Value, 0.0, 0.0) : newValue);
				this.value_ANG1 = ((id != 1015) ? CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1015]).Value, 0.0, 0.0) : newValue);
				this.value_RAD1 = ((id != 1010) ? CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1010]).Value, 0.0, 0.0) : newValue);
				this.value_RAD2 = ((id != 1011) ? CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1011]).Value, 0.0, 0.0) : newValue);
				// The derived value is pushed into read-only row 112 so the user sees it update
				// while typing.
				CommonSet.VerificaUtensileCono(this.tecUnit, this.value_FITOOL, this.value_LTOOL, this.value_ANG1, this.value_RAD1, this.value_RAD2, ref this.value_LLAUX);
				((CadEditBox)this.propOneTool.Properties[112]).Value = this.value_LLAUX;
				return;
			}
			// Negative values are accepted for layout 121 and cancelled for layout 122. Neither
			// layout updates fields here; OK reads them later.
			if (this.nType != 121 && newValue < 0.0)
			{
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Reads the rows of the active layout into the value_ fields, then closes with OK.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			this.value_FITOOL = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1002]).Value, 0.0, 0.0);
			this.value_LTOOL = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[109]).Value, 0.0, 0.0);
			if (this.nType == 120)
			{
				this.value_ANG1 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1015]).Value, 0.0, 0.0);
				this.value_RAD1 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1010]).Value, 0.0, 0.0);
				this.value_RAD2 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1011]).Value, 0.0, 0.0);
				// value_LLAUX is recomputed once more so it matches the final inputs. value_ANG2
				// is cleared because layout 120 has no row for it.
				CommonSet.VerificaUtensileCono(this.tecUnit, this.value_FITOOL, this.value_LTOOL, this.value_ANG1, this.value_RAD1, this.value_RAD2, ref this.value_LLAUX);
				this.value_ANG2 = 0.0;
			}
			else if (this.nType == 121)
			{
				// Layout 121 uses the two-argument CastToDbl and zeroes the fields it has no rows
				// for.
				this.value_RAD1 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1010]).Value, 0.0);
				this.value_RAD2 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1011]).Value, 0.0);
				this.value_ANG1 = 0.0;
				this.value_ANG2 = 0.0;
				this.value_LLAUX = 0.0;
			}
			else
			{
				// Layout 122 passes a fourth argument to CastToDbl: value_LTOOL for row 112, half
				// of value_FITOOL for row 1010 (a value_FITOOL of 10 gives 5) and 90 for both
				// angles. value_RAD2 is zeroed because this layout has no row for it.
				this.value_LLAUX = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[112]).Value, 0.0, 0.0, this.value_LTOOL);
				this.value_RAD1 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1010]).Value, 0.0, 0.0, this.value_FITOOL * 0.5);
				this.value_ANG1 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1015]).Value, 0.0, 0.0, 90.0);
				this.value_ANG2 = CadType.CastToDbl(((CadEditBox)this.propOneTool.Properties[1016]).Value, 0.0, 0.0, 90.0);
				this.value_RAD2 = 0.0;
			}
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// Closes without touching any field; DialogResult is still the Cancel set in the
		/// constructor.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Releases designer-created components, then lets the base form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout: a three-page tab control with its tabs hidden, so pages change
		/// only through SelectedTabIndex in the Load handler. The image buttons have AutoCheck off
		/// and get no handlers here. ShowColError starts false and is turned on in Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmTecnoShape));
			this.tabControl1 = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanel1 = new TabControlPanel();
			this.grpP0 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cnt120_2 = new System.Windows.Forms.RadioButton();
			this.cnt120_1 = new System.Windows.Forms.RadioButton();
			this.cnt120_0 = new System.Windows.Forms.RadioButton();
			this.tb120 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cnt122_2 = new System.Windows.Forms.PictureBox();
			this.cnt122_1 = new System.Windows.Forms.PictureBox();
			this.cnt122_0 = new System.Windows.Forms.PictureBox();
			this.tb122 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cnt121_3 = new System.Windows.Forms.RadioButton();
			this.cnt121_2 = new System.Windows.Forms.RadioButton();
			this.cnt121_1 = new System.Windows.Forms.RadioButton();
			this.cnt121_0 = new System.Windows.Forms.RadioButton();
			this.tb121 = new DevComponents.DotNetBar.TabItem(this.components);
			this.propOneTool = new CadPropertyList();
			this.cmdOk = new Button();
			this.cmdCancel = new Button();
			((System.ComponentModel.ISupportInitialize)this.tabControl1).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabControlPanel1.SuspendLayout();
			this.grpP0.SuspendLayout();
			this.tabControlPanel3.SuspendLayout();
			this.groupPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.cnt122_2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cnt122_1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cnt122_0).BeginInit();
			this.tabControlPanel2.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			base.SuspendLayout();
			this.tabControl1.CanReorderTabs = true;
			this.tabControl1.Controls.Add(this.tabControlPanel1);
			this.tabControl1.Controls.Add(this.tabControlPanel3);
			this.tabControl1.Controls.Add(this.tabControlPanel2);
			this.tabControl1.FixedTabSize = new Size(0, 8);
			this.tabControl1.Location = new Point(5, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabFont = new Font("Segoe UI", 8.25f, FontStyle.Bold);
			this.tabControl1.SelectedTabIndex = 0;
			this.tabControl1.Size = new Size(123, 446);
			this.tabControl1.TabAlignment = eTabStripAlignment.Bottom;
			this.tabControl1.TabIndex = 0;
			this.tabControl1.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			this.tabControl1.Tabs.Add(this.tb120);
			this.tabControl1.Tabs.Add(this.tb121);
			this.tabControl1.Tabs.Add(this.tb122);
			this.tabControl1.TabsVisible = false;
			this.tabControlPanel1.Controls.Add(this.grpP0);
			this.tabControlPanel1.Dock = DockStyle.Fill;
			this.tabControlPanel1.Location = new Point(0, 0);
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.Padding = new Padding(1);
			this.tabControlPanel1.Size = new Size(123, 432);
			this.tabControlPanel1.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
			this.tabControlPanel1.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
			this.tabControlPanel1.Style.Border = eBorderType.SingleLine;
			this.tabControlPanel1.Style.BorderColor.Color = Color.FromArgb(59, 97, 156);
			this.tabControlPanel1.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Top);
			this.tabControlPanel1.Style.GradientAngle = -90;
			this.tabControlPanel1.TabIndex = 1;
			this.tabControlPanel1.TabItem = this.tb120;
			this.grpP0.AutoSize = true;
			this.grpP0.BackColor = Color.Transparent;
			this.grpP0.CanvasColor = SystemColors.Control;
			this.grpP0.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.grpP0.Controls.Add(this.cnt120_2);
			this.grpP0.Controls.Add(this.cnt120_1);
			this.grpP0.Controls.Add(this.cnt120_0);
			this.grpP0.Location = new Point(7, 3);
			this.grpP0.Name = "grpP0";
			this.grpP0.Size = new Size(107, 318);
			this.grpP0.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpP0.Style.BackColorGradientAngle = 90;
			this.grpP0.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpP0.Style.BorderBottomWidth = 1;
			this.grpP0.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpP0.Style.BorderLeftWidth = 1;
			this.grpP0.Style.BorderRightWidth = 1;
			this.grpP0.Style.BorderTopWidth = 1;
			this.grpP0.Style.Class = "";
			this.grpP0.Style.CornerDiameter = 4;
			this.grpP0.Style.CornerType = eCornerType.Rounded;
			this.grpP0.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpP0.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpP0.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpP0.StyleMouseDown.Class = "";
			this.grpP0.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpP0.StyleMouseOver.Class = "";
			this.grpP0.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpP0.TabIndex = 10;
			this.cnt120_2.Appearance = Appearance.Button;
			this.cnt120_2.AutoCheck = false;
			this.cnt120_2.AutoSize = true;
			this.cnt120_2.FlatAppearance.CheckedBackColor = Color.Orange;
			this.cnt120_2.FlatStyle = FlatStyle.Flat;
			this.cnt120_2.Image = (Image)componentResourceManager.GetObject("cnt120_2.Image");
			this.cnt120_2.Location = new Point(5, 213);
			this.cnt120_2.Name = "cnt120_2";
			this.cnt120_2.Size = new Size(98, 99);
			this.cnt120_2.TabIndex = 2;
			this.cnt120_2.Tag = "";
			this.cnt120_2.TextAlign = ContentAlignment.BottomCenter;
			this.cnt120_2.UseVisualStyleBackColor = true;
			this.cnt120_1.Appearance = Appearance.Button;
			this.cnt120_1.AutoCheck = false;
			this.cnt120_1.AutoSize = true;
			this.cnt120_1.FlatAppearance.CheckedBackColor = Color.Orange;
			this.cnt120_1.FlatStyle = FlatStyle.Flat;
			this.cnt120_1.Image = (Image)componentResourceManager.GetObject("cnt120_1.Image");
			this.cnt120_1.Location = new Point(5, 108);
			this.cnt120_1.Name = "cnt120_1";
			this.cnt120_1.Size = new Size(98, 99);
			this.cnt120_1.TabIndex = 1;
			this.cnt120_1.Tag = "";
			this.cnt120_1.TextAlign = ContentAlignment.BottomCenter;
			this.cnt120_1.UseVisualStyleBackColor = true;
			this.cnt120_0.Appearance = Appearance.Button;
			this.cnt120_0.AutoCheck = false;
			this.cnt120_0.AutoSize = true;
			this.cnt120_0.BackColor = Color.Gainsboro;
			this.cnt120_0.FlatAppearance.CheckedBackColor = Color.Orange;
			this.cnt120_0.FlatStyle = FlatStyle.Flat;
			this.cnt120_0.Image = (Image)componentResourceManager.GetObject("cnt120_0.Image");
			this.cnt120_0.Location = new Point(5, 3);
			this.cnt120_0.Name = "cnt120_0";
			this.cnt120_0.Size = new Size(98, 99);
			this.cnt120_0.TabIndex = 0;
			this.cnt120_0.Tag = "";
			this.cnt120_0.TextAlign = ContentAlignment.BottomCenter;
			this.cnt120_0.UseVisualStyleBackColor = false;
			this.tb120.AttachedControl = this.tabControlPanel1;
			this.tb120.Name = "tb120";
			this.tb120.Text = "tb120";
			this.tabControlPanel3.Controls.Add(this.groupPanel2);
			this.tabControlPanel3.Dock = DockStyle.Fill;
			this.tabControlPanel3.Location = new Point(0, 0);
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.Padding = new Padding(1);
			this.tabControlPanel3.Size = new Size(123, 432);
			this.tabControlPanel3.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
			this.tabControlPanel3.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
			this.tabControlPanel3.Style.Border = eBorderType.SingleLine;
			this.tabControlPanel3.Style.BorderColor.Color = Color.FromArgb(59, 97, 156);
			this.tabControlPanel3.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Top);
			this.tabControlPanel3.Style.GradientAngle = -90;
			this.tabControlPanel3.TabIndex = 3;
			this.tabControlPanel3.TabItem = this.tb122;
			this.groupPanel2.AutoSize = true;
			this.groupPanel2.BackColor = Color.Transparent;
			this.groupPanel2.CanvasColor = SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel2.Controls.Add(this.cnt122_2);
			this.groupPanel2.Controls.Add(this.cnt122_1);
			this.groupPanel2.Controls.Add(this.cnt122_0);
			this.groupPanel2.Location = new Point(7, 7);
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Size = new Size(107, 318);
			this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel2.Style.BackColorGradientAngle = 90;
			this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel2.Style.BorderBottomWidth = 1;
			this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel2.Style.BorderLeftWidth = 1;
			this.groupPanel2.Style.BorderRightWidth = 1;
			this.groupPanel2.Style.BorderTopWidth = 1;
			this.groupPanel2.Style.Class = "";
			this.groupPanel2.Style.CornerDiameter = 4;
			this.groupPanel2.Style.CornerType = eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.Class = "";
			this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel2.StyleMouseOver.Class = "";
			this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
			this.groupPanel2.TabIndex = 11;
			this.cnt122_2.Image = (Image)componentResourceManager.GetObject("cnt122_2.Image");
			this.cnt122_2.Location = new Point(15, 207);
			this.cnt122_2.Name = "cnt122_2";
			this.cnt122_2.Size = new Size(77, 92);
			this.cnt122_2.SizeMode = PictureBoxSizeMode.AutoSize;
			this.cnt122_2.TabIndex = 5;
			this.cnt122_2.TabStop = false;
			this.cnt122_1.Image = (Image)componentResourceManager.GetObject("cnt122_1.Image");
			this.cnt122_1.Location = new Point(15, 110);
			this.cnt122_1.Name = "cnt122_1";
			this.cnt122_1.Size = new Size(77, 92);
			this.cnt122_1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.cnt122_1.TabIndex = 4;
			this.cnt122_1.TabStop = false;
			this.cnt122_0.Image = (Image)componentResourceManager.GetObject("cnt122_0.Image");
			this.cnt122_0.Location = new Point(8, 13);
			this.cnt122_0.Name = "cnt122_0";
			this.cnt122_0.Size = new Size(90, 91);
			this.cnt122_0.SizeMode = PictureBoxSizeMode.AutoSize;
			this.cnt122_0.TabIndex = 3;
			this.cnt122_0.TabStop = false;
			this.tb122.AttachedControl = this.tabControlPanel3;
			this.tb122.Name = "tb122";
			this.tb122.Text = "tb122";
			this.tabControlPanel2.Controls.Add(this.groupPanel1);
			this.tabControlPanel2.Dock = DockStyle.Fill;
			this.tabControlPanel2.Location = new Point(0, 0);
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.Padding = new Padding(1);
			this.tabControlPanel2.Size = new Size(123, 432);
			this.tabControlPanel2.Style.BackColor1.Color = Color.FromArgb(142, 179, 231);
			this.tabControlPanel2.Style.BackColor2.Color = Color.FromArgb(223, 237, 254);
			this.tabControlPanel2.Style.Border = eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = Color.FromArgb(59, 97, 156);
			this.tabControlPanel2.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Top);
			this.tabControlPanel2.Style.GradientAngle = -90;
			this.tabControlPanel2.TabIndex = 2;
			this.tabControlPanel2.TabItem = this.tb121;
			this.groupPanel1.AutoSize = true;
			this.groupPanel1.BackColor = Color.Transparent;
			this.groupPanel1.CanvasColor = SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel1.Controls.Add(this.cnt121_3);
			this.groupPanel1.Controls.Add(this.cnt121_2);
			this.groupPanel1.Controls.Add(this.cnt121_1);
			this.groupPanel1.Controls.Add(this.cnt121_0);
			this.groupPanel1.Location = new Point(7, 3);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new Size(107, 423);
			this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.Class = "";
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.Class = "";
			this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel1.StyleMouseOver.Class = "";
			this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
			this.groupPanel1.TabIndex = 11;
			this.cnt121_3.Appearance = Appearance.Button;
			this.cnt121_3.AutoCheck = false;
			this.cnt121_3.AutoSize = true;
			this.cnt121_3.FlatAppearance.CheckedBackColor = Color.Orange;
			this.cnt121_3.FlatStyle = FlatStyle.Flat;
			this.cnt121_3.Image = (Image)componentResourceManager.GetObject("cnt121_3.Image");
			this.cnt121_3.Location = new Point(5, 318);
			this.cnt121_3.Name = "cnt121_3";
			this.cnt121_3.Size = new Size(98, 99);
			this.cnt121_3.TabIndex = 3;
			this.cnt121_3.Tag = "";
			this.cnt121_3.TextAlign = ContentAlignment.BottomCenter;
			this.cnt121_3.UseVisualStyleBackColor = true;
			this.cnt121_2.Appearance = Appearance.Button;
			this.cnt121_2.AutoCheck = false;
			this.cnt121_2.AutoSize = true;
			this.cnt121_2.FlatAppearance.CheckedBackColor = Color.Orange;
			this.cnt121_2.FlatStyle = FlatStyle.Flat;
			this.cnt121_2.Image = (Image)componentResourceManager.GetObject("cnt121_2.Image");
			this.cnt121_2.Location = new Point(5, 213);
			this.cnt121_2.Name = "cnt121_2";
			this.cnt121_2.Size = new Size(98, 99);
			this.cnt121_2.TabIndex = 2;
			this.cnt121_2.Tag = "";
			this.cnt121_2.TextAlign = ContentAlignment.BottomCenter;
			this.cnt121_2.UseVisualStyleBackColor = true;
			this.cnt121_1.Appearance = Appearance.Button;
			this.cnt121_1.AutoCheck = false;
			this.cnt121_1.AutoSize = true;
			this.cnt121_1.FlatAppearance.CheckedBackColor = Color.Orange;
			this.cnt121_1.FlatStyle = FlatStyle.Flat;
			this.cnt121_1.Image = (Image)componentResourceManager.GetObject("cnt121_1.Image");
			this.cnt121_1.Location = new Point(5, 108);
			this.cnt121_1.Name = "cnt121_1";
			this.cnt121_1.Size = new Size(98, 99);
			this.cnt121_1.TabIndex = 1;
			this.cnt121_1.Tag = "";
			this.cnt121_1.TextAlign = ContentAlignment.BottomCenter;
			this.cnt121_1.UseVisualStyleBackColor = true;
			this.cnt121_0.Appearance = Appearance.Button;
			this.cnt121_0.AutoCheck = false;
			this.cnt121_0.AutoSize = true;
			this.cnt121_0.BackColor = Color.Gainsboro;
			this.cnt121_0.FlatAppearance.CheckedBackColor = Color.Orange;
			this.cnt121_0.FlatStyle = FlatStyle.Flat;
			this.cnt121_0.Image = (Image)componentResourceManager.GetObject("cnt121_0.Image");
			this.cnt121_0.Location = new Point(5, 3);
			this.cnt121_0.Name = "cnt121_0";
			this.cnt121_0.Size = new Size(98, 99);
			this.cnt121_0.TabIndex = 0;
			this.cnt121_0.Tag = "";
			this.cnt121_0.TextAlign = ContentAlignment.BottomCenter;
			this.cnt121_0.UseVisualStyleBackColor = false;
			this.tb121.AttachedControl = this.tabControlPanel2;
			this.tb121.Name = "tb121";
			this.tb121.Text = "tb121";
			this.propOneTool.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.propOneTool.CurrentProperty = null;
			this.propOneTool.HelpHeight = 26;
			this.propOneTool.LabelMaxWidthPercent = 50;
			this.propOneTool.LabelWidthPercent = 70;
			this.propOneTool.Location = new Point(135, 5);
			this.propOneTool.MinimumSize = new Size(0, 86);
			this.propOneTool.Name = "propOneTool";
			this.propOneTool.RightToLeft = RightToLeft.No;
			this.propOneTool.ShowColError = false;
			this.propOneTool.ShowToolBar = false;
			this.propOneTool.Size = new Size(330, 411);
			this.propOneTool.TabIndex = 6;
			this.cmdOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.cmdOk.Image = (Image)Resources.btnOk;
			this.cmdOk.Location = new Point(194, 419);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new Size(100, 23);
			this.cmdOk.TabIndex = 7;
			this.cmdOk.Text = " Да";
			this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.cmdCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.cmdCancel.Image = (Image)Resources.btnCancel;
			this.cmdCancel.Location = new Point(311, 418);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(100, 23);
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Text = " Нет";
			this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(470, 451);
			base.Controls.Add(this.cmdOk);
			base.Controls.Add(this.cmdCancel);
			base.Controls.Add(this.propOneTool);
			base.Controls.Add(this.tabControl1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmTecnoShape";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmTecnoShape";
			((System.ComponentModel.ISupportInitialize)this.tabControl1).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabControlPanel1.ResumeLayout(false);
			this.tabControlPanel1.PerformLayout();
			this.grpP0.ResumeLayout(false);
			this.grpP0.PerformLayout();
			this.tabControlPanel3.ResumeLayout(false);
			this.tabControlPanel3.PerformLayout();
			this.groupPanel2.ResumeLayout(false);
			this.groupPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.cnt122_2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cnt122_1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cnt122_0).EndInit();
			this.tabControlPanel2.ResumeLayout(false);
			this.tabControlPanel2.PerformLayout();
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
