using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
namespace RalneVo.TaltaNo
{
	public partial class frmPTools : global::System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmPTools));
			this.tabTools = new global::DevComponents.DotNetBar.TabControl();
			this.tabControlPanel1 = new global::DevComponents.DotNetBar.TabControlPanel();
			this.grpMinL = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.cntMinChord = new global::System.Windows.Forms.CheckBox();
			this.cntMinArc = new global::System.Windows.Forms.CheckBox();
			this.lblMinL = new global::DevComponents.DotNetBar.LabelX();
			this.txtMinL = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.locMenuHelp = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.ParWord = new global::System.Windows.Forms.ToolStripMenuItem();
			this.cntMinL = new global::System.Windows.Forms.CheckBox();
			this.cntMinAngle = new global::System.Windows.Forms.CheckBox();
			this.txtMinA = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.lblMinA = new global::DevComponents.DotNetBar.LabelX();
			this.Tmin = new global::DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel5 = new global::DevComponents.DotNetBar.TabControlPanel();
			this.cntValidLin = new global::System.Windows.Forms.CheckBox();
			this.txtValidL = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.lblValidL = new global::DevComponents.DotNetBar.LabelX();
			this.cntValidRes = new global::System.Windows.Forms.CheckBox();
			this.txtValidA = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.lblValidA = new global::DevComponents.DotNetBar.LabelX();
			this.Tvalid = new global::DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel4 = new global::DevComponents.DotNetBar.TabControlPanel();
			this.cntVarieZeta = new global::System.Windows.Forms.CheckBox();
			this.Tvarie = new global::DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel3 = new global::DevComponents.DotNetBar.TabControlPanel();
			this.cntLinkFast = new global::System.Windows.Forms.CheckBox();
			this.cntLink3d = new global::System.Windows.Forms.CheckBox();
			this.cntLinkInv = new global::System.Windows.Forms.CheckBox();
			this.txtLinkL = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.lblLinkL = new global::DevComponents.DotNetBar.LabelX();
			this.Tlink = new global::DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel2 = new global::DevComponents.DotNetBar.TabControlPanel();
			this.chkMaxRad = new global::System.Windows.Forms.CheckBox();
			this.txtMaxRad = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.cntMax3d = new global::System.Windows.Forms.CheckBox();
			this.cntMaxLine = new global::System.Windows.Forms.CheckBox();
			this.cntMaxArc = new global::System.Windows.Forms.CheckBox();
			this.cntMaxRes = new global::System.Windows.Forms.CheckBox();
			this.cntMaxCord = new global::System.Windows.Forms.CheckBox();
			this.txtMaxCord = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.txtMaxL = new global::RalneVo.CadEditControl.v2.CadEditBox();
			this.lblMaxL = new global::DevComponents.DotNetBar.LabelX();
			this.Tmax = new global::DevComponents.DotNetBar.TabItem(this.components);
			this.cmdOk = new global::System.Windows.Forms.Button();
			this.cmdCancel = new global::System.Windows.Forms.Button();
			((global::System.ComponentModel.ISupportInitialize)(this.tabTools)).BeginInit();
			this.tabTools.SuspendLayout();
			this.tabControlPanel1.SuspendLayout();
			this.grpMinL.SuspendLayout();
			this.locMenuHelp.SuspendLayout();
			this.tabControlPanel5.SuspendLayout();
			this.tabControlPanel4.SuspendLayout();
			this.tabControlPanel3.SuspendLayout();
			this.tabControlPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabTools
			// 
			this.tabTools.CanReorderTabs = true;
			this.tabTools.Controls.Add(this.tabControlPanel1);
			this.tabTools.Controls.Add(this.tabControlPanel5);
			this.tabTools.Controls.Add(this.tabControlPanel4);
			this.tabTools.Controls.Add(this.tabControlPanel3);
			this.tabTools.Controls.Add(this.tabControlPanel2);
			this.tabTools.Location = new System.Drawing.Point(4, 7);
			this.tabTools.Name = "tabTools";
			this.tabTools.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabTools.SelectedTabIndex = 0;
			this.tabTools.Size = new System.Drawing.Size(484, 204);
			this.tabTools.Style = global::DevComponents.DotNetBar.eTabStripStyle.OneNote;
			this.tabTools.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Bottom;
			this.tabTools.TabIndex = 2;
			this.tabTools.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabTools.Tabs.Add(this.Tmin);
			this.tabTools.Tabs.Add(this.Tmax);
			this.tabTools.Tabs.Add(this.Tlink);
			this.tabTools.Tabs.Add(this.Tvarie);
			this.tabTools.Tabs.Add(this.Tvalid);
			this.tabTools.TabsVisible = false;
			this.tabTools.Text = "tabControl1";
			// 
			// tabControlPanel1
			// 
			this.tabControlPanel1.Controls.Add(this.grpMinL);
			this.tabControlPanel1.Controls.Add(this.cntMinL);
			this.tabControlPanel1.Controls.Add(this.cntMinAngle);
			this.tabControlPanel1.Controls.Add(this.txtMinA);
			this.tabControlPanel1.Controls.Add(this.lblMinA);
			this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel1.Size = new System.Drawing.Size(484, 179);
			this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb((int)(((byte)(142))), (int)(((byte)(179))), (int)(((byte)(231))));
			this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb((int)(((byte)(223))), (int)(((byte)(237))), (int)(((byte)(254))));
			this.tabControlPanel1.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb((int)(((byte)(0))), (int)(((byte)(0))), (int)(((byte)(128))));
			this.tabControlPanel1.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top));
			this.tabControlPanel1.Style.GradientAngle = -90;
			this.tabControlPanel1.TabIndex = 0;
			this.tabControlPanel1.TabItem = this.Tmin;
			// 
			// grpMinL
			// 
			this.grpMinL.BackColor = System.Drawing.Color.Transparent;
			this.grpMinL.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpMinL.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpMinL.Controls.Add(this.cntMinChord);
			this.grpMinL.Controls.Add(this.cntMinArc);
			this.grpMinL.Controls.Add(this.lblMinL);
			this.grpMinL.Controls.Add(this.txtMinL);
			this.grpMinL.Location = new System.Drawing.Point(5, 90);
			this.grpMinL.Name = "grpMinL";
			this.grpMinL.Size = new System.Drawing.Size(472, 76);
			// 
			// 
			// 
			this.grpMinL.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpMinL.Style.BackColorGradientAngle = 90;
			this.grpMinL.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpMinL.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMinL.Style.BorderBottomWidth = 1;
			this.grpMinL.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpMinL.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMinL.Style.BorderLeftWidth = 1;
			this.grpMinL.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMinL.Style.BorderRightWidth = 1;
			this.grpMinL.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMinL.Style.BorderTopWidth = 1;
			this.grpMinL.Style.CornerDiameter = 4;
			this.grpMinL.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpMinL.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpMinL.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpMinL.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpMinL.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpMinL.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.grpMinL.TabIndex = 12;
			// 
			// cntMinChord
			// 
			this.cntMinChord.AutoSize = true;
			this.cntMinChord.BackColor = System.Drawing.Color.Transparent;
			this.cntMinChord.Location = new System.Drawing.Point(3, 49);
			this.cntMinChord.Name = "cntMinChord";
			this.cntMinChord.Size = new System.Drawing.Size(188, 17);
			this.cntMinChord.TabIndex = 10;
			this.cntMinChord.Text = "Riferito alle Linee con prolungamento esistente sull\'Arco";
			this.cntMinChord.UseVisualStyleBackColor = false;
			// 
			// cntMinArc
			// 
			this.cntMinArc.AutoSize = true;
			this.cntMinArc.BackColor = System.Drawing.Color.Transparent;
			this.cntMinArc.Location = new System.Drawing.Point(3, 26);
			this.cntMinArc.Name = "cntMinArc";
			this.cntMinArc.Size = new System.Drawing.Size(209, 17);
			this.cntMinArc.TabIndex = 9;
			this.cntMinArc.Text = "Completa il Baricentro dell\'Arco";
			this.cntMinArc.UseVisualStyleBackColor = false;
			// 
			// lblMinL
			// 
			this.lblMinL.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblMinL.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblMinL.Location = new System.Drawing.Point(3, 3);
			this.lblMinL.Name = "lblMinL";
			this.lblMinL.Size = new System.Drawing.Size(333, 20);
			this.lblMinL.TabIndex = 7;
			this.lblMinL.Text = "Lunghezza Minima Assoluta";
			// 
			// txtMinL
			// 
			this.txtMinL.AutoSize = true;
			this.txtMinL.BackColor = System.Drawing.Color.Transparent;
			this.txtMinL.CausesValidation = false;
			this.txtMinL.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtMinL.ContextMenuStrip = this.locMenuHelp;
			this.txtMinL.CustomButtonImage = null;
			this.txtMinL.DecimalNumber = ((short)((short)(4)));
			this.txtMinL.HighLight = false;
			this.txtMinL.ListItems = null;
			this.txtMinL.Location = new System.Drawing.Point(343, 3);
			this.txtMinL.Margin = new System.Windows.Forms.Padding(0);
			this.txtMinL.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtMinL.MaxLenght = ((short)((short)(15)));
			this.txtMinL.MaxValue = 10D;
			this.txtMinL.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtMinL.MinValue = 0D;
			this.txtMinL.Name = "txtMinL";
			this.txtMinL.SelectionLength = 0;
			this.txtMinL.SelectionStart = 0;
			this.txtMinL.Size = new System.Drawing.Size(122, 20);
			this.txtMinL.TabIndex = 8;
			// 
			// locMenuHelp
			// 
			this.locMenuHelp.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.ParWord});
			this.locMenuHelp.Name = "locMenuHelp";
			this.locMenuHelp.Size = new System.Drawing.Size(189, 25);
			// 
			// ParWord
			// 
			this.ParWord.Image = ((System.Drawing.Image)(resources.GetObject("ParWord.Image")));
			this.ParWord.Name = "ParWord";
			this.ParWord.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ParWord.Size = new System.Drawing.Size(188, 21);
			this.ParWord.Text = "2.2.0 Word Paragrafi";
			// 
			// cntMinL
			// 
			this.cntMinL.BackColor = System.Drawing.Color.Transparent;
			this.cntMinL.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			this.cntMinL.Location = new System.Drawing.Point(8, 66);
			this.cntMinL.Name = "cntMinL";
			this.cntMinL.Size = new System.Drawing.Size(336, 17);
			this.cntMinL.TabIndex = 11;
			this.cntMinL.Text = "Controlla Lunghezza minima a prescindere dal contesto in cui le Entità sono Presenti";
			this.cntMinL.UseVisualStyleBackColor = false;
			// 
			// cntMinAngle
			// 
			this.cntMinAngle.AutoSize = true;
			this.cntMinAngle.BackColor = System.Drawing.Color.Transparent;
			this.cntMinAngle.Location = new System.Drawing.Point(8, 31);
			this.cntMinAngle.Name = "cntMinAngle";
			this.cntMinAngle.Size = new System.Drawing.Size(206, 17);
			this.cntMinAngle.TabIndex = 10;
			this.cntMinAngle.Text = "Controlla Angolo minimo delle linee (°)";
			this.cntMinAngle.UseVisualStyleBackColor = false;
			// 
			// txtMinA
			// 
			this.txtMinA.AutoSize = true;
			this.txtMinA.BackColor = System.Drawing.Color.Transparent;
			this.txtMinA.CausesValidation = false;
			this.txtMinA.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtMinA.ContextMenuStrip = this.locMenuHelp;
			this.txtMinA.CustomButtonImage = null;
			this.txtMinA.DecimalNumber = ((short)((short)(4)));
			this.txtMinA.HighLight = false;
			this.txtMinA.ListItems = null;
			this.txtMinA.Location = new System.Drawing.Point(297, 5);
			this.txtMinA.Margin = new System.Windows.Forms.Padding(0);
			this.txtMinA.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtMinA.MaxLenght = ((short)((short)(15)));
			this.txtMinA.MaxValue = 90D;
			this.txtMinA.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtMinA.MinValue = 0D;
			this.txtMinA.Name = "txtMinA";
			this.txtMinA.SelectionLength = 0;
			this.txtMinA.SelectionStart = 0;
			this.txtMinA.Size = new System.Drawing.Size(122, 20);
			this.txtMinA.TabIndex = 1;
			// 
			// lblMinA
			// 
			this.lblMinA.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblMinA.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblMinA.Location = new System.Drawing.Point(8, 5);
			this.lblMinA.Name = "lblMinA";
			this.lblMinA.Size = new System.Drawing.Size(286, 20);
			this.lblMinA.TabIndex = 0;
			this.lblMinA.Text = "Angolo minimo fra le Linee";
			// 
			// Tmin
			// 
			this.Tmin.AttachedControl = this.tabControlPanel1;
			this.Tmin.Name = "Tmin";
			this.Tmin.Text = "Min";
			// 
			// tabControlPanel5
			// 
			this.tabControlPanel5.Controls.Add(this.cntValidLin);
			this.tabControlPanel5.Controls.Add(this.txtValidL);
			this.tabControlPanel5.Controls.Add(this.lblValidL);
			this.tabControlPanel5.Controls.Add(this.cntValidRes);
			this.tabControlPanel5.Controls.Add(this.txtValidA);
			this.tabControlPanel5.Controls.Add(this.lblValidA);
			this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel5.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel5.Name = "tabControlPanel5";
			this.tabControlPanel5.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel5.Size = new System.Drawing.Size(484, 179);
			this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb((int)(((byte)(142))), (int)(((byte)(179))), (int)(((byte)(231))));
			this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.FromArgb((int)(((byte)(223))), (int)(((byte)(237))), (int)(((byte)(254))));
			this.tabControlPanel5.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb((int)(((byte)(0))), (int)(((byte)(0))), (int)(((byte)(128))));
			this.tabControlPanel5.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top));
			this.tabControlPanel5.Style.GradientAngle = -90;
			this.tabControlPanel5.TabIndex = 21;
			this.tabControlPanel5.TabItem = this.Tvalid;
			// 
			// cntValidLin
			// 
			this.cntValidLin.AutoSize = true;
			this.cntValidLin.BackColor = System.Drawing.Color.Transparent;
			this.cntValidLin.Location = new System.Drawing.Point(8, 80);
			this.cntValidLin.MaximumSize = new System.Drawing.Size(450, 0);
			this.cntValidLin.Name = "cntValidLin";
			this.cntValidLin.Size = new System.Drawing.Size(241, 17);
			this.cntValidLin.TabIndex = 5;
			this.cntValidLin.Text = "Auto-Adattamento Validazione Linea a Linea";
			this.cntValidLin.UseVisualStyleBackColor = false;
			// 
			// txtValidL
			// 
			this.txtValidL.AutoSize = true;
			this.txtValidL.BackColor = System.Drawing.Color.Transparent;
			this.txtValidL.CausesValidation = false;
			this.txtValidL.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtValidL.ContextMenuStrip = this.locMenuHelp;
			this.txtValidL.CustomButtonImage = null;
			this.txtValidL.DecimalNumber = ((short)((short)(4)));
			this.txtValidL.HighLight = false;
			this.txtValidL.ListItems = null;
			this.txtValidL.Location = new System.Drawing.Point(297, 31);
			this.txtValidL.Margin = new System.Windows.Forms.Padding(0);
			this.txtValidL.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtValidL.MaxLenght = ((short)((short)(15)));
			this.txtValidL.MaxValue = 10D;
			this.txtValidL.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtValidL.MinValue = 0D;
			this.txtValidL.Name = "txtValidL";
			this.txtValidL.SelectionLength = 0;
			this.txtValidL.SelectionStart = 0;
			this.txtValidL.Size = new System.Drawing.Size(122, 20);
			this.txtValidL.TabIndex = 3;
			// 
			// lblValidL
			// 
			this.lblValidL.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblValidL.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblValidL.Location = new System.Drawing.Point(8, 31);
			this.lblValidL.Name = "lblValidL";
			this.lblValidL.Size = new System.Drawing.Size(286, 20);
			this.lblValidL.TabIndex = 2;
			this.lblValidL.Text = "Corto Orizzontale";
			// 
			// cntValidRes
			// 
			this.cntValidRes.AutoSize = true;
			this.cntValidRes.BackColor = System.Drawing.Color.Transparent;
			this.cntValidRes.Checked = true;
			this.cntValidRes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cntValidRes.Location = new System.Drawing.Point(8, 57);
			this.cntValidRes.MaximumSize = new System.Drawing.Size(450, 0);
			this.cntValidRes.Name = "cntValidRes";
			this.cntValidRes.Size = new System.Drawing.Size(161, 17);
			this.cntValidRes.TabIndex = 4;
			this.cntValidRes.Text = "Auto-Adattamento Risoluzione";
			this.cntValidRes.UseVisualStyleBackColor = false;
			// 
			// txtValidA
			// 
			this.txtValidA.AutoSize = true;
			this.txtValidA.BackColor = System.Drawing.Color.Transparent;
			this.txtValidA.CausesValidation = false;
			this.txtValidA.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtValidA.ContextMenuStrip = this.locMenuHelp;
			this.txtValidA.CustomButtonImage = null;
			this.txtValidA.DecimalNumber = ((short)((short)(4)));
			this.txtValidA.HighLight = false;
			this.txtValidA.ListItems = null;
			this.txtValidA.Location = new System.Drawing.Point(297, 5);
			this.txtValidA.Margin = new System.Windows.Forms.Padding(0);
			this.txtValidA.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtValidA.MaxLenght = ((short)((short)(15)));
			this.txtValidA.MaxValue = 45D;
			this.txtValidA.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtValidA.MinValue = 0D;
			this.txtValidA.Name = "txtValidA";
			this.txtValidA.SelectionLength = 0;
			this.txtValidA.SelectionStart = 0;
			this.txtValidA.Size = new System.Drawing.Size(122, 20);
			this.txtValidA.TabIndex = 1;
			// 
			// lblValidA
			// 
			this.lblValidA.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblValidA.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblValidA.Location = new System.Drawing.Point(8, 5);
			this.lblValidA.Name = "lblValidA";
			this.lblValidA.Size = new System.Drawing.Size(286, 20);
			this.lblValidA.TabIndex = 0;
			this.lblValidA.Text = "Angolo minimo fra le Linee";
			// 
			// Tvalid
			// 
			this.Tvalid.AttachedControl = this.tabControlPanel5;
			this.Tvalid.Name = "Tvalid";
			this.Tvalid.Text = "Valid";
			// 
			// tabControlPanel4
			// 
			this.tabControlPanel4.Controls.Add(this.cntVarieZeta);
			this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel4.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel4.Name = "tabControlPanel4";
			this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel4.Size = new System.Drawing.Size(484, 179);
			this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb((int)(((byte)(142))), (int)(((byte)(179))), (int)(((byte)(231))));
			this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb((int)(((byte)(223))), (int)(((byte)(237))), (int)(((byte)(254))));
			this.tabControlPanel4.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb((int)(((byte)(0))), (int)(((byte)(0))), (int)(((byte)(128))));
			this.tabControlPanel4.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top));
			this.tabControlPanel4.Style.GradientAngle = -90;
			this.tabControlPanel4.TabIndex = 0;
			this.tabControlPanel4.TabItem = this.Tvarie;
			// 
			// cntVarieZeta
			// 
			this.cntVarieZeta.AutoSize = true;
			this.cntVarieZeta.BackColor = System.Drawing.Color.Transparent;
			this.cntVarieZeta.Location = new System.Drawing.Point(8, 5);
			this.cntVarieZeta.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntVarieZeta.Name = "cntVarieZeta";
			this.cntVarieZeta.Size = new System.Drawing.Size(170, 17);
			this.cntVarieZeta.TabIndex = 25;
			this.cntVarieZeta.Text = "Somma il valore della Coordinata Z";
			this.cntVarieZeta.UseVisualStyleBackColor = false;
			// 
			// Tvarie
			// 
			this.Tvarie.AttachedControl = this.tabControlPanel4;
			this.Tvarie.Name = "Tvarie";
			this.Tvarie.Text = "Tvarie";
			// 
			// tabControlPanel3
			// 
			this.tabControlPanel3.Controls.Add(this.cntLinkFast);
			this.tabControlPanel3.Controls.Add(this.cntLink3d);
			this.tabControlPanel3.Controls.Add(this.cntLinkInv);
			this.tabControlPanel3.Controls.Add(this.txtLinkL);
			this.tabControlPanel3.Controls.Add(this.lblLinkL);
			this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel3.Size = new System.Drawing.Size(484, 179);
			this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb((int)(((byte)(142))), (int)(((byte)(179))), (int)(((byte)(231))));
			this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb((int)(((byte)(223))), (int)(((byte)(237))), (int)(((byte)(254))));
			this.tabControlPanel3.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb((int)(((byte)(0))), (int)(((byte)(0))), (int)(((byte)(128))));
			this.tabControlPanel3.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top));
			this.tabControlPanel3.Style.GradientAngle = -90;
			this.tabControlPanel3.TabIndex = 0;
			this.tabControlPanel3.TabItem = this.Tlink;
			// 
			// cntLinkFast
			// 
			this.cntLinkFast.AutoSize = true;
			this.cntLinkFast.BackColor = System.Drawing.Color.Transparent;
			this.cntLinkFast.Location = new System.Drawing.Point(8, 77);
			this.cntLinkFast.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntLinkFast.Name = "cntLinkFast";
			this.cntLinkFast.Size = new System.Drawing.Size(229, 17);
			this.cntLinkFast.TabIndex = 4;
			this.cntLinkFast.Text = "Disabilita il Controllo Profilo per Edit Veloci";
			this.cntLinkFast.UseVisualStyleBackColor = false;
			// 
			// cntLink3d
			// 
			this.cntLink3d.AutoSize = true;
			this.cntLink3d.BackColor = System.Drawing.Color.Transparent;
			this.cntLink3d.Location = new System.Drawing.Point(8, 54);
			this.cntLink3d.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntLink3d.Name = "cntLink3d";
			this.cntLink3d.Size = new System.Drawing.Size(108, 17);
			this.cntLink3d.TabIndex = 3;
			this.cntLink3d.Text = "Controlli 3D Set";
			this.cntLink3d.UseVisualStyleBackColor = false;
			// 
			// cntLinkInv
			// 
			this.cntLinkInv.AutoSize = true;
			this.cntLinkInv.BackColor = System.Drawing.Color.Transparent;
			this.cntLinkInv.Location = new System.Drawing.Point(8, 31);
			this.cntLinkInv.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntLinkInv.Name = "cntLinkInv";
			this.cntLinkInv.Size = new System.Drawing.Size(187, 17);
			this.cntLinkInv.TabIndex = 2;
			this.cntLinkInv.Text = "Inverti decisioni per lo start della Linea";
			this.cntLinkInv.UseVisualStyleBackColor = false;
			// 
			// txtLinkL
			// 
			this.txtLinkL.AutoSize = true;
			this.txtLinkL.BackColor = System.Drawing.Color.Transparent;
			this.txtLinkL.CausesValidation = false;
			this.txtLinkL.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtLinkL.ContextMenuStrip = this.locMenuHelp;
			this.txtLinkL.CustomButtonImage = null;
			this.txtLinkL.DecimalNumber = ((short)((short)(4)));
			this.txtLinkL.HighLight = false;
			this.txtLinkL.ListItems = null;
			this.txtLinkL.Location = new System.Drawing.Point(297, 5);
			this.txtLinkL.Margin = new System.Windows.Forms.Padding(0);
			this.txtLinkL.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtLinkL.MaxLenght = ((short)((short)(15)));
			this.txtLinkL.MaxValue = 10D;
			this.txtLinkL.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtLinkL.MinValue = 0D;
			this.txtLinkL.Name = "txtLinkL";
			this.txtLinkL.SelectionLength = 0;
			this.txtLinkL.SelectionStart = 0;
			this.txtLinkL.Size = new System.Drawing.Size(122, 20);
			this.txtLinkL.TabIndex = 1;
			// 
			// lblLinkL
			// 
			this.lblLinkL.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblLinkL.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblLinkL.Location = new System.Drawing.Point(8, 5);
			this.lblLinkL.Name = "lblLinkL";
			this.lblLinkL.Size = new System.Drawing.Size(281, 20);
			this.lblLinkL.TabIndex = 0;
			this.lblLinkL.Text = "Distanza Massima per il Collegamento";
			// 
			// Tlink
			// 
			this.Tlink.AttachedControl = this.tabControlPanel3;
			this.Tlink.Name = "Tlink";
			this.Tlink.Text = "Link";
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.chkMaxRad);
			this.tabControlPanel2.Controls.Add(this.txtMaxRad);
			this.tabControlPanel2.Controls.Add(this.cntMax3d);
			this.tabControlPanel2.Controls.Add(this.cntMaxLine);
			this.tabControlPanel2.Controls.Add(this.cntMaxArc);
			this.tabControlPanel2.Controls.Add(this.cntMaxRes);
			this.tabControlPanel2.Controls.Add(this.cntMaxCord);
			this.tabControlPanel2.Controls.Add(this.txtMaxCord);
			this.tabControlPanel2.Controls.Add(this.txtMaxL);
			this.tabControlPanel2.Controls.Add(this.lblMaxL);
			this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel2.Size = new System.Drawing.Size(484, 179);
			this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb((int)(((byte)(142))), (int)(((byte)(179))), (int)(((byte)(231))));
			this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb((int)(((byte)(223))), (int)(((byte)(237))), (int)(((byte)(254))));
			this.tabControlPanel2.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb((int)(((byte)(0))), (int)(((byte)(0))), (int)(((byte)(128))));
			this.tabControlPanel2.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top));
			this.tabControlPanel2.Style.GradientAngle = -90;
			this.tabControlPanel2.TabIndex = 0;
			this.tabControlPanel2.TabItem = this.Tmax;
			// 
			// chkMaxRad
			// 
			this.chkMaxRad.BackColor = System.Drawing.Color.Transparent;
			this.chkMaxRad.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			this.chkMaxRad.Location = new System.Drawing.Point(8, 143);
			this.chkMaxRad.Name = "chkMaxRad";
			this.chkMaxRad.Size = new System.Drawing.Size(286, 20);
			this.chkMaxRad.TabIndex = 8;
			this.chkMaxRad.Text = "Proietta Curvatura max su Raggio dell\'Arco";
			this.chkMaxRad.UseVisualStyleBackColor = false;
			// 
			// txtMaxRad
			// 
			this.txtMaxRad.AutoSize = true;
			this.txtMaxRad.BackColor = System.Drawing.Color.Transparent;
			this.txtMaxRad.CausesValidation = false;
			this.txtMaxRad.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtMaxRad.ContextMenuStrip = this.locMenuHelp;
			this.txtMaxRad.CustomButtonImage = null;
			this.txtMaxRad.DecimalNumber = ((short)((short)(4)));
			this.txtMaxRad.HighLight = false;
			this.txtMaxRad.ListItems = null;
			this.txtMaxRad.Location = new System.Drawing.Point(297, 143);
			this.txtMaxRad.Margin = new System.Windows.Forms.Padding(0);
			this.txtMaxRad.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtMaxRad.MaxLenght = ((short)((short)(15)));
			this.txtMaxRad.MaxValue = 1000D;
			this.txtMaxRad.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtMaxRad.MinValue = 0D;
			this.txtMaxRad.Name = "txtMaxRad";
			this.txtMaxRad.SelectionLength = 0;
			this.txtMaxRad.SelectionStart = 0;
			this.txtMaxRad.Size = new System.Drawing.Size(122, 20);
			this.txtMaxRad.TabIndex = 9;
			// 
			// cntMax3d
			// 
			this.cntMax3d.AutoSize = true;
			this.cntMax3d.BackColor = System.Drawing.Color.Transparent;
			this.cntMax3d.Location = new System.Drawing.Point(8, 123);
			this.cntMax3d.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntMax3d.Name = "cntMax3d";
			this.cntMax3d.Size = new System.Drawing.Size(108, 17);
			this.cntMax3d.TabIndex = 7;
			this.cntMax3d.Text = "Controlli 3D Set";
			this.cntMax3d.UseVisualStyleBackColor = false;
			// 
			// cntMaxLine
			// 
			this.cntMaxLine.AutoSize = true;
			this.cntMaxLine.BackColor = System.Drawing.Color.Transparent;
			this.cntMaxLine.Checked = true;
			this.cntMaxLine.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cntMaxLine.Enabled = false;
			this.cntMaxLine.Location = new System.Drawing.Point(8, 100);
			this.cntMaxLine.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntMaxLine.Name = "cntMaxLine";
			this.cntMaxLine.Size = new System.Drawing.Size(133, 17);
			this.cntMaxLine.TabIndex = 6;
			this.cntMaxLine.Text = "Controlla L.Minima Linee";
			this.cntMaxLine.UseVisualStyleBackColor = false;
			// 
			// cntMaxArc
			// 
			this.cntMaxArc.AutoSize = true;
			this.cntMaxArc.BackColor = System.Drawing.Color.Transparent;
			this.cntMaxArc.Checked = true;
			this.cntMaxArc.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cntMaxArc.Enabled = false;
			this.cntMaxArc.Location = new System.Drawing.Point(8, 77);
			this.cntMaxArc.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntMaxArc.Name = "cntMaxArc";
			this.cntMaxArc.Size = new System.Drawing.Size(160, 17);
			this.cntMaxArc.TabIndex = 5;
			this.cntMaxArc.Text = "Controlla Max Raggio degli Archi";
			this.cntMaxArc.UseVisualStyleBackColor = false;
			// 
			// cntMaxRes
			// 
			this.cntMaxRes.AutoSize = true;
			this.cntMaxRes.BackColor = System.Drawing.Color.Transparent;
			this.cntMaxRes.Location = new System.Drawing.Point(8, 54);
			this.cntMaxRes.MaximumSize = new System.Drawing.Size(380, 0);
			this.cntMaxRes.Name = "cntMaxRes";
			this.cntMaxRes.Size = new System.Drawing.Size(139, 17);
			this.cntMaxRes.TabIndex = 4;
			this.cntMaxRes.Text = "Controlla L.Max Risoluzione";
			this.cntMaxRes.UseVisualStyleBackColor = false;
			// 
			// cntMaxCord
			// 
			this.cntMaxCord.BackColor = System.Drawing.Color.Transparent;
			this.cntMaxCord.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			this.cntMaxCord.Location = new System.Drawing.Point(8, 31);
			this.cntMaxCord.Name = "cntMaxCord";
			this.cntMaxCord.Size = new System.Drawing.Size(286, 17);
			this.cntMaxCord.TabIndex = 2;
			this.cntMaxCord.Text = "Controlla Cordata Massima per le Linee allungate";
			this.cntMaxCord.UseVisualStyleBackColor = false;
			// 
			// txtMaxCord
			// 
			this.txtMaxCord.AutoSize = true;
			this.txtMaxCord.BackColor = System.Drawing.Color.Transparent;
			this.txtMaxCord.CausesValidation = false;
			this.txtMaxCord.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtMaxCord.ContextMenuStrip = this.locMenuHelp;
			this.txtMaxCord.CustomButtonImage = null;
			this.txtMaxCord.DecimalNumber = ((short)((short)(4)));
			this.txtMaxCord.HighLight = false;
			this.txtMaxCord.ListItems = null;
			this.txtMaxCord.Location = new System.Drawing.Point(297, 28);
			this.txtMaxCord.Margin = new System.Windows.Forms.Padding(0);
			this.txtMaxCord.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtMaxCord.MaxLenght = ((short)((short)(15)));
			this.txtMaxCord.MaxValue = 10D;
			this.txtMaxCord.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtMaxCord.MinValue = 0D;
			this.txtMaxCord.Name = "txtMaxCord";
			this.txtMaxCord.SelectionLength = 0;
			this.txtMaxCord.SelectionStart = 0;
			this.txtMaxCord.Size = new System.Drawing.Size(122, 20);
			this.txtMaxCord.TabIndex = 3;
			// 
			// txtMaxL
			// 
			this.txtMaxL.AutoSize = true;
			this.txtMaxL.BackColor = System.Drawing.Color.Transparent;
			this.txtMaxL.CausesValidation = false;
			this.txtMaxL.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Lower;
			this.txtMaxL.ContextMenuStrip = this.locMenuHelp;
			this.txtMaxL.CustomButtonImage = null;
			this.txtMaxL.DecimalNumber = ((short)((short)(4)));
			this.txtMaxL.HighLight = false;
			this.txtMaxL.ListItems = null;
			this.txtMaxL.Location = new System.Drawing.Point(297, 5);
			this.txtMaxL.Margin = new System.Windows.Forms.Padding(0);
			this.txtMaxL.Mask = ((global::RalneVo.CadEditControl.v2.Mask)((global::RalneVo.CadEditControl.v2.Mask.Integer | global::RalneVo.CadEditControl.v2.Mask.Decimal)));
			this.txtMaxL.MaxLenght = ((short)((short)(15)));
			this.txtMaxL.MaxValue = 10D;
			this.txtMaxL.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtMaxL.MinValue = 0D;
			this.txtMaxL.Name = "txtMaxL";
			this.txtMaxL.SelectionLength = 0;
			this.txtMaxL.SelectionStart = 0;
			this.txtMaxL.Size = new System.Drawing.Size(122, 20);
			this.txtMaxL.TabIndex = 1;
			// 
			// lblMaxL
			// 
			this.lblMaxL.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblMaxL.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblMaxL.Location = new System.Drawing.Point(8, 5);
			this.lblMaxL.Name = "lblMaxL";
			this.lblMaxL.Size = new System.Drawing.Size(286, 20);
			this.lblMaxL.TabIndex = 0;
			this.lblMaxL.Text = "Lunghezza Linea Massima";
			// 
			// Tmax
			// 
			this.Tmax.AttachedControl = this.tabControlPanel2;
			this.Tmax.Name = "Tmax";
			this.Tmax.Text = "Max";
			// 
			// cmdOk
			// 
			this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
			this.cmdOk.Location = new System.Drawing.Point(144, 218);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(100, 23);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "OK";
			this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdOk.Click += new global::System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
			this.cmdCancel.Location = new System.Drawing.Point(246, 218);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "&Annulla";
			this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdCancel.Click += new global::System.EventHandler(this.cmdCancel_Click);
			// 
			// frmPTools
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(491, 244);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.tabTools);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPTools";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmPTools";
			this.Load += new global::System.EventHandler(this.frmPTools_Load);
			this.HelpButtonClicked += new global::System.ComponentModel.CancelEventHandler(this.frmPTools_HelpButtonClicked);
			this.Activated += new global::System.EventHandler(this.frmPTools_Activated);
			((global::System.ComponentModel.ISupportInitialize)(this.tabTools)).EndInit();
			this.tabTools.ResumeLayout(false);
			this.tabControlPanel1.ResumeLayout(false);
			this.tabControlPanel1.PerformLayout();
			this.grpMinL.ResumeLayout(false);
			this.grpMinL.PerformLayout();
			this.locMenuHelp.ResumeLayout(false);
			this.tabControlPanel5.ResumeLayout(false);
			this.tabControlPanel5.PerformLayout();
			this.tabControlPanel4.ResumeLayout(false);
			this.tabControlPanel4.PerformLayout();
			this.tabControlPanel3.ResumeLayout(false);
			this.tabControlPanel3.PerformLayout();
			this.tabControlPanel2.ResumeLayout(false);
			this.tabControlPanel2.PerformLayout();
			this.ResumeLayout(false);
		}
		private global::System.ComponentModel.IContainer components = null;
		private global::DevComponents.DotNetBar.TabControl tabTools;
		private global::DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private global::DevComponents.DotNetBar.TabItem Tmin;
		private global::System.Windows.Forms.Button cmdOk;
		private Button cmdCancel;
		private TabControlPanel tabControlPanel3;
		private TabItem Tlink;
		private TabControlPanel tabControlPanel2;
		private TabItem Tmax;
		private CadEditBox txtMinA;
		private LabelX lblMinA;
		private CadEditBox txtMaxL;
		private LabelX lblMaxL;
		private CadEditBox txtMaxCord;
		private CheckBox cntMaxCord;
		private CheckBox cntMax3d;
		private CheckBox cntMaxLine;
		private CheckBox cntMaxArc;
		private CheckBox cntMaxRes;
		private CheckBox cntLink3d;
		private CheckBox cntLinkInv;
		private CadEditBox txtLinkL;
		private LabelX lblLinkL;
		private CheckBox chkMaxRad;
		private CadEditBox txtMaxRad;
		private TabControlPanel tabControlPanel4;
		private CheckBox cntVarieZeta;
		private TabItem Tvarie;
		private ContextMenuStrip locMenuHelp;
		private ToolStripMenuItem ParWord;
		private TabControlPanel tabControlPanel5;
		private CadEditBox txtValidA;
		private LabelX lblValidA;
		private TabItem Tvalid;
		private CadEditBox txtValidL;
		private LabelX lblValidL;
		private CheckBox cntValidRes;
		private CheckBox cntValidLin;
		private CheckBox cntLinkFast;
		private DevComponents.DotNetBar.Controls.GroupPanel grpMinL;
		private CheckBox cntMinChord;
		private CheckBox cntMinArc;
		private LabelX lblMinL;
		private CadEditBox txtMinL;
		private CheckBox cntMinL;
		private CheckBox cntMinAngle;
	}
}
