/*
 * Modal dialog that edits one view-property value stored as a decimal integer string, where bits
 * 0-1 pick one of four view modes, bits 2-3 a coordinate-reference option, bits 4-5 a print
 * option, bit 6 the border flag and bit 7 the fill flag. SistemaForm decodes a string into the
 * controls, and cmdOk_Click encodes the controls back into StringSel and copies the two
 * case-sensitivity checkboxes into IsPropView and IsPropSel. The caller should set SetMode and the
 * case flags before the form loads, because the Load handler reads them to show or hide those
 * checkboxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// UI for editing Properties View. 
	/// </summary>
	public class frmPropView : System.Windows.Forms.Form
	{
		#region UI References
		private global::System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
		private System.Windows.Forms.RadioButton opzV2;
		private System.Windows.Forms.RadioButton opzV1;
		private System.Windows.Forms.RadioButton opzV0;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCRF;
		private System.Windows.Forms.RadioButton opzVCRF0;
		private System.Windows.Forms.RadioButton opzVCRF2;
		private System.Windows.Forms.RadioButton opzVCRF1;
		private System.Windows.Forms.CheckBox cntCaseView;
		private System.Windows.Forms.CheckBox cntCaseSel;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanelPRINT;
		private System.Windows.Forms.RadioButton opzPRINT0;
		private System.Windows.Forms.RadioButton opzPRINT2;
		private System.Windows.Forms.RadioButton opzPRINT1;
		private System.Windows.Forms.CheckBox opzVBORDER;
		private System.Windows.Forms.CheckBox opzVFILL;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private System.Windows.Forms.RadioButton opzV3;
  #endregion
		
		#region Costructors

		/// <summary>
		/// this is the default constructor.
		/// </summary>
		public frmPropView()
		{
			// Starts empty, so a caller reading StringSel after Cancel without calling SistemaForm
			// gets "" rather than null.
			StringSel = "";
			
			this.RightToLeft = CommonSet.mRightToLeft;
			RightToLeftLayout = CommonSet.mRightToLeftLayout;
			
			//
        // Required for Windows Form Designer support
			//
			InitializeComponent();
			
        // Defaults to Cancel, so closing the window any way other than Ok reports Cancel.
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		#endregion
		#region Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
   		if (disposing) {
   			if (components != null) {
   				components.Dispose();
   			}
   		}
   		base.Dispose(disposing);
		}
		
		#endregion
		#region properties
		private string _StringSel;
		/// <summary>
		/// Gets the internal stored Selection String. 
		/// </summary>
		public string StringSel
		{
			get { return this._StringSel; }
			private set { this._StringSel = value; }
		}

		private bool _SetMode;
		/// <summary>
		/// Gets/Sets whether the case sensitive options are shown.
		/// </summary>
		public bool SetMode
		{
			get { return this._SetMode; }
			set { this._SetMode = value; }
		}

		private bool _IsPropView;
		/// <summary>
		/// Gets/Sets the Case Sensitive for View. 
		/// </summary>
		public bool IsPropView
		{
			get { return this._IsPropView; }
			set { this._IsPropView = value; }
		}

		private bool _IsPropSel;
		/// <summary>
		/// Gets/Sets the Case Sensitive for Selection. 
		/// </summary>
		public bool IsPropSel
		{
			get { return this._IsPropSel; }
			set { this._IsPropSel = value; }
		}
		#endregion
		
		#region UI Events

		/// <summary>
		/// Called when the form is loaded.
		/// </summary>
		void frmPropValue_Load(object sender, System.EventArgs e)
		{
			CommonSet.ApplyMessagesToForm(this, true, false);

			// Without SetMode both case flags are forced to false and their checkboxes are hidden
			// and unchecked, so Ok then returns false for both.
			if (this.SetMode == false)
			{
				IsPropView = false;
				IsPropSel = false;
				
				this.cntCaseView.Visible = this.IsPropSel;
				this.cntCaseView.Enabled = this.IsPropSel;
				this.cntCaseView.Checked = this.IsPropView;

				this.cntCaseSel.Visible = this.IsPropSel;
				this.cntCaseSel.Enabled = this.IsPropSel;
				this.cntCaseSel.Checked = this.IsPropSel;
			}
			else
			{
				this.cntCaseView.Visible = true;
				this.cntCaseView.Enabled = true;
				this.cntCaseView.Checked = this.IsPropView;

				// The selection checkbox is shown only when IsPropSel was already true on entry.
				this.cntCaseSel.Visible = this.IsPropSel;
				this.cntCaseSel.Enabled = this.IsPropSel;
				this.cntCaseSel.Checked = this.IsPropSel;
			}

			// Set last so opzV2_CheckedChanged ignores the check changes made while the form is
			// being built.
			this.isLoad = true;
		} // frmPropValue_Load
		#endregion
		
		private bool isLoad;
		
		/// <summary>
		/// Decodes stVal into the controls; for example "86" = 64+16+4+2 gives the 2nd view, the
		/// middle CRF and PRINT options and border on, fill off.
		/// </summary>
		public void SistemaForm(string stVal)
		{
			this.StringSel = stVal;
			int divType = CadType.CastToInt(this.StringSel, 0, 0);

			int divCh = divType & 3;
			opzV0.Checked = (divCh == 0);
			opzV1.Checked = (divCh == 1);
			opzV2.Checked = (divCh == 2);
			opzV3.Checked = (divCh == 3);

			// The CRF and PRINT bits count only in mode 2; in other modes they are read as 0, so
			// the first option of each group is checked.
			divCh = divType & 12;
			if (!opzV2.Checked)
			{
				divCh = 0;
			}
			opzVCRF0.Checked = (divCh == 0);
			opzVCRF1.Checked = (divCh == 4);
			opzVCRF2.Checked = (divCh == 8);

			divCh = divType & 48;
			if (!opzV2.Checked)
			{
				divCh = 0;
			}
			opzPRINT0.Checked = (divCh == 0);
			opzPRINT1.Checked = (divCh == 16);
			opzPRINT2.Checked = (divCh == 32);

			// Border and fill are independent of the view mode.
			divCh = divType & 192;

			opzVBORDER.Checked = (divCh & 64) != 0;
			opzVFILL.Checked = (divCh & 128) != 0;

			// Set here directly because the CheckedChanged handler does nothing until Load has
			// run.
			this.groupPanelCRF.Enabled = opzV2.Checked;
			this.groupPanelPRINT.Enabled = opzV2.Checked;
		}
		
		
  //----------------------------


		void opzV2_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps the CRF and PRINT groups usable only while the 2nd view option is chosen.
			if (this.isLoad == false) return;
			
			this.groupPanelCRF.Enabled = opzV2.Checked;
			this.groupPanelPRINT.Enabled = opzV2.Checked;
		}

		void cmdOk_Click(object sender, EventArgs e)
		{
			// Rebuilds the bit value by adding each option's weight, the reverse of SistemaForm's
			// masks.
			int divs = 0;

			if (opzV0.Checked)
			{
				divs = 0;
			}
			else if (opzV1.Checked)
			{
				divs = 1;
			}
			else if (opzV2.Checked)
			{
				divs = 2;
				
				if (opzVCRF0.Checked)
				{
				}
				else if (opzVCRF1.Checked)
				{
					divs += 4;
				}
				else
				{
					// Reached when neither of the first two CRF options is checked, so it adds 8.
					divs += 8;
				}

				if (opzPRINT0.Checked)
				{
				}
				else if (opzPRINT1.Checked)
				{
					divs += 16;
				}
				else
				{
					divs += 32;
				}
			}
			else
			{
				// Reached for the 3rd view option, or when no view option is checked.
				divs = 3;
			}

			// Bits 64 and 128 are added for every view mode, not just mode 2.
			if (opzVBORDER.Checked)
			{
				divs += 64;
			}

			if (opzVFILL.Checked)
			{
				divs += 128;
			}
			
			// Written back as plain decimal text, the same form SistemaForm parses.
			this.StringSel = Convert.ToString(divs);
			
			this.IsPropView = cntCaseView.Checked;
			this.IsPropSel = cntCaseSel.Checked;
			
			// Set before Close so the caller of ShowDialog sees OK.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();

		} // cmdOk_Click

		void cmdCancel_Click(object sender, EventArgs e)
		{
			// DialogResult stays Cancel from the constructor.
			this.Close();
		}
		
		
//--------------------+
		#region INIT

		private void InitializeComponent()
		{
   			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RalneVo.TaltaNo.frmPropView));
   			this.cmdCancel = new System.Windows.Forms.Button();
   			this.cmdOk = new System.Windows.Forms.Button();
   			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
   			this.opzV3 = new System.Windows.Forms.RadioButton();
   			this.opzV2 = new System.Windows.Forms.RadioButton();
   			this.opzV1 = new System.Windows.Forms.RadioButton();
   			this.opzV0 = new System.Windows.Forms.RadioButton();
   			this.groupPanelCRF = new DevComponents.DotNetBar.Controls.GroupPanel();
   			this.opzVCRF0 = new System.Windows.Forms.RadioButton();
   			this.opzVCRF2 = new System.Windows.Forms.RadioButton();
   			this.opzVCRF1 = new System.Windows.Forms.RadioButton();
   			this.cntCaseView = new System.Windows.Forms.CheckBox();
   			this.cntCaseSel = new System.Windows.Forms.CheckBox();
   			this.groupPanelPRINT = new DevComponents.DotNetBar.Controls.GroupPanel();
   			this.opzPRINT0 = new System.Windows.Forms.RadioButton();
   			this.opzPRINT2 = new System.Windows.Forms.RadioButton();
   			this.opzPRINT1 = new System.Windows.Forms.RadioButton();
   			this.opzVBORDER = new System.Windows.Forms.CheckBox();
   			this.opzVFILL = new System.Windows.Forms.CheckBox();
   			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
   			this.groupPanel2.SuspendLayout();
   			this.groupPanelCRF.SuspendLayout();
   			this.groupPanelPRINT.SuspendLayout();
   			this.groupPanel1.SuspendLayout();
   			this.SuspendLayout();
   			// 
   			// cmdCancel
   			// 
   			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
   			this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
   			this.cmdCancel.Location = new System.Drawing.Point(332, 250);
   			this.cmdCancel.Name = "cmdCancel";
   			this.cmdCancel.Size = new System.Drawing.Size(100, 23);
   			this.cmdCancel.TabIndex = 1;
   			this.cmdCancel.Text = "Cancel";
   			this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
   			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
   			// 
   			// cmdOk
   			// 
   			this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
   			this.cmdOk.Location = new System.Drawing.Point(230, 250);
   			this.cmdOk.Name = "cmdOk";
   			this.cmdOk.Size = new System.Drawing.Size(100, 23);
   			this.cmdOk.TabIndex = 0;
   			this.cmdOk.Text = "Ok";
   			this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
   			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
   			// 
   			// groupPanel2
   			// 
   			this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
   			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
   			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
   			this.groupPanel2.Controls.Add(this.opzV3);
   			this.groupPanel2.Controls.Add(this.opzV2);
   			this.groupPanel2.Controls.Add(this.opzV1);
   			this.groupPanel2.Controls.Add(this.opzV0);
   			this.groupPanel2.Location = new System.Drawing.Point(3, 5);
   			this.groupPanel2.Name = "groupPanel2";
   			this.groupPanel2.Size = new System.Drawing.Size(656, 51);
   			// 
   			// 
   			// 
   			this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
   			this.groupPanel2.Style.BackColorGradientAngle = 90;
   			this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
   			this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel2.Style.BorderBottomWidth = 1;
   			this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
   			this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel2.Style.BorderLeftWidth = 1;
   			this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel2.Style.BorderRightWidth = 1;
   			this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel2.Style.BorderTopWidth = 1;
   			this.groupPanel2.Style.Class = "";
   			this.groupPanel2.Style.CornerDiameter = 4;
   			this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
   			this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
   			this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
   			this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
   			// 
   			// 
   			// 
   			this.groupPanel2.StyleMouseDown.Class = "";
   			this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			// 
   			// 
   			// 
   			this.groupPanel2.StyleMouseOver.Class = "";
   			this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			this.groupPanel2.TabIndex = 2;
   			// 
   			// opzV3
   			// 
   			this.opzV3.AutoEllipsis = true;
   			this.opzV3.BackColor = System.Drawing.Color.Transparent;
   			this.opzV3.Location = new System.Drawing.Point(331, 24);
   			this.opzV3.Name = "opzV3";
   			this.opzV3.Size = new System.Drawing.Size(310, 17);
   			this.opzV3.TabIndex = 3;
   			this.opzV3.Text = "PROJECTION VIEW (3RD)";
   			this.opzV3.UseVisualStyleBackColor = false;
   			// 
   			// opzV2
   			// 
   			this.opzV2.AutoEllipsis = true;
   			this.opzV2.BackColor = System.Drawing.Color.Transparent;
   			this.opzV2.Location = new System.Drawing.Point(331, 3);
   			this.opzV2.Name = "opzV2";
   			this.opzV2.Size = new System.Drawing.Size(310, 17);
   			this.opzV2.TabIndex = 2;
   			this.opzV2.Text = "AXIONOMETRIC VIEW (2ND)";
   			this.opzV2.UseVisualStyleBackColor = false;
   			this.opzV2.CheckedChanged += new System.EventHandler(this.opzV2_CheckedChanged);
   			// 
   			// opzV1
   			// 
   			this.opzV1.AutoEllipsis = true;
   			this.opzV1.BackColor = System.Drawing.Color.Transparent;
   			this.opzV1.Location = new System.Drawing.Point(3, 24);
   			this.opzV1.Name = "opzV1";
   			this.opzV1.Size = new System.Drawing.Size(310, 17);
   			this.opzV1.TabIndex = 1;
   			this.opzV1.Text = "ZOOM VIEW (1ST)";
   			this.opzV1.UseVisualStyleBackColor = false;
   			// 
   			// opzV0
   			// 
   			this.opzV0.AutoEllipsis = true;
   			this.opzV0.BackColor = System.Drawing.Color.Transparent;
   			this.opzV0.Checked = true;
   			this.opzV0.Location = new System.Drawing.Point(3, 3);
   			this.opzV0.Name = "opzV0";
   			this.opzV0.Size = new System.Drawing.Size(310, 17);
   			this.opzV0.TabIndex = 0;
   			this.opzV0.TabStop = true;
   			this.opzV0.Text = "NO SCREEN VIEW (0TH)";
   			this.opzV0.UseVisualStyleBackColor = false;
   			// 
   			// groupPanelCRF
   			// 
   			this.groupPanelCRF.BackColor = System.Drawing.Color.Transparent;
   			this.groupPanelCRF.CanvasColor = System.Drawing.SystemColors.Control;
   			this.groupPanelCRF.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
   			this.groupPanelCRF.Controls.Add(this.opzVCRF0);
   			this.groupPanelCRF.Controls.Add(this.opzVCRF2);
   			this.groupPanelCRF.Controls.Add(this.opzVCRF1);
   			this.groupPanelCRF.Location = new System.Drawing.Point(3, 62);
   			this.groupPanelCRF.Name = "groupPanelCRF";
   			this.groupPanelCRF.Size = new System.Drawing.Size(324, 87);
   			// 
   			// 
   			// 
   			this.groupPanelCRF.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
   			this.groupPanelCRF.Style.BackColorGradientAngle = 90;
   			this.groupPanelCRF.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
   			this.groupPanelCRF.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelCRF.Style.BorderBottomWidth = 1;
   			this.groupPanelCRF.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
   			this.groupPanelCRF.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelCRF.Style.BorderLeftWidth = 1;
   			this.groupPanelCRF.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelCRF.Style.BorderRightWidth = 1;
   			this.groupPanelCRF.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelCRF.Style.BorderTopWidth = 1;
   			this.groupPanelCRF.Style.Class = "";
   			this.groupPanelCRF.Style.CornerDiameter = 4;
   			this.groupPanelCRF.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
   			this.groupPanelCRF.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
   			this.groupPanelCRF.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
   			this.groupPanelCRF.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
   			// 
   			// 
   			// 
   			this.groupPanelCRF.StyleMouseDown.Class = "";
   			this.groupPanelCRF.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			// 
   			// 
   			// 
   			this.groupPanelCRF.StyleMouseOver.Class = "";
   			this.groupPanelCRF.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			this.groupPanelCRF.TabIndex = 3;
   			this.groupPanelCRF.Text = "COORDINATE REF.";
   			// 
   			// opzVCRF0
   			// 
   			this.opzVCRF0.AutoEllipsis = true;
   			this.opzVCRF0.BackColor = System.Drawing.Color.Transparent;
   			this.opzVCRF0.Checked = true;
   			this.opzVCRF0.Location = new System.Drawing.Point(3, 3);
   			this.opzVCRF0.Name = "opzVCRF0";
   			this.opzVCRF0.Size = new System.Drawing.Size(310, 17);
   			this.opzVCRF0.TabIndex = 0;
   			this.opzVCRF0.TabStop = true;
   			this.opzVCRF0.Text = "REF. VIEW ON PANEL CENTER";
   			this.opzVCRF0.UseVisualStyleBackColor = false;
   			// 
   			// opzVCRF2
   			// 
   			this.opzVCRF2.AutoEllipsis = true;
   			this.opzVCRF2.BackColor = System.Drawing.Color.Transparent;
   			this.opzVCRF2.Location = new System.Drawing.Point(3, 45);
   			this.opzVCRF2.Name = "opzVCRF2";
   			this.opzVCRF2.Size = new System.Drawing.Size(310, 17);
   			this.opzVCRF2.TabIndex = 2;
   			this.opzVCRF2.Text = "REF. SYSTEM ON LAYOUT CENTER";
   			this.opzVCRF2.UseVisualStyleBackColor = false;
   			// 
   			// opzVCRF1
   			// 
   			this.opzVCRF1.AutoEllipsis = true;
   			this.opzVCRF1.BackColor = System.Drawing.Color.Transparent;
   			this.opzVCRF1.Location = new System.Drawing.Point(3, 24);
   			this.opzVCRF1.Name = "opzVCRF1";
   			this.opzVCRF1.Size = new System.Drawing.Size(310, 17);
   			this.opzVCRF1.TabIndex = 1;
   			this.opzVCRF1.Text = "REF. VIEW ON LAYOUT CENTER";
   			this.opzVCRF1.UseVisualStyleBackColor = false;
   			// 
   			// cntCaseView
   			// 
   			this.cntCaseView.AutoEllipsis = true;
   			this.cntCaseView.BackColor = System.Drawing.Color.Transparent;
   			this.cntCaseView.Location = new System.Drawing.Point(331, 193);
   			this.cntCaseView.Name = "cntCaseView";
   			this.cntCaseView.Size = new System.Drawing.Size(324, 20);
   			this.cntCaseView.TabIndex = 6;
   			this.cntCaseView.Text = "Case Sensitive view value";
   			this.cntCaseView.UseVisualStyleBackColor = false;
   			// 
   			// cntCaseSel
   			// 
   			this.cntCaseSel.AutoEllipsis = true;
   			this.cntCaseSel.BackColor = System.Drawing.Color.Transparent;
   			this.cntCaseSel.Location = new System.Drawing.Point(331, 215);
   			this.cntCaseSel.Name = "cntCaseSel";
   			this.cntCaseSel.Size = new System.Drawing.Size(324, 20);
   			this.cntCaseSel.TabIndex = 7;
   			this.cntCaseSel.Text = "Case Sensitive selection value";
   			this.cntCaseSel.UseVisualStyleBackColor = false;
   			// 
   			// groupPanelPRINT
   			// 
   			this.groupPanelPRINT.BackColor = System.Drawing.Color.Transparent;
   			this.groupPanelPRINT.CanvasColor = System.Drawing.SystemColors.Control;
   			this.groupPanelPRINT.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
   			this.groupPanelPRINT.Controls.Add(this.opzPRINT0);
   			this.groupPanelPRINT.Controls.Add(this.opzPRINT2);
   			this.groupPanelPRINT.Controls.Add(this.opzPRINT1);
   			this.groupPanelPRINT.Location = new System.Drawing.Point(3, 153);
   			this.groupPanelPRINT.Name = "groupPanelPRINT";
   			this.groupPanelPRINT.Size = new System.Drawing.Size(324, 87);
   			// 
   			// 
   			// 
   			this.groupPanelPRINT.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
   			this.groupPanelPRINT.Style.BackColorGradientAngle = 90;
   			this.groupPanelPRINT.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
   			this.groupPanelPRINT.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelPRINT.Style.BorderBottomWidth = 1;
   			this.groupPanelPRINT.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
   			this.groupPanelPRINT.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelPRINT.Style.BorderLeftWidth = 1;
   			this.groupPanelPRINT.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelPRINT.Style.BorderRightWidth = 1;
   			this.groupPanelPRINT.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanelPRINT.Style.BorderTopWidth = 1;
   			this.groupPanelPRINT.Style.Class = "";
   			this.groupPanelPRINT.Style.CornerDiameter = 4;
   			this.groupPanelPRINT.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
   			this.groupPanelPRINT.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
   			this.groupPanelPRINT.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
   			this.groupPanelPRINT.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
   			// 
   			// 
   			// 
   			this.groupPanelPRINT.StyleMouseDown.Class = "";
   			this.groupPanelPRINT.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			// 
   			// 
   			// 
   			this.groupPanelPRINT.StyleMouseOver.Class = "";
   			this.groupPanelPRINT.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			this.groupPanelPRINT.TabIndex = 4;
   			this.groupPanelPRINT.Text = "PRINT SCALE";
   			// 
   			// opzPRINT0
   			// 
   			this.opzPRINT0.AutoEllipsis = true;
   			this.opzPRINT0.BackColor = System.Drawing.Color.Transparent;
   			this.opzPRINT0.Checked = true;
   			this.opzPRINT0.Location = new System.Drawing.Point(3, 3);
   			this.opzPRINT0.Name = "opzPRINT0";
   			this.opzPRINT0.Size = new System.Drawing.Size(310, 17);
   			this.opzPRINT0.TabIndex = 0;
   			this.opzPRINT0.TabStop = true;
   			this.opzPRINT0.Text = "REF. VIEW ON PANEL CENTER";
   			this.opzPRINT0.UseVisualStyleBackColor = false;
   			// 
   			// opzPRINT2
   			// 
   			this.opzPRINT2.AutoEllipsis = true;
   			this.opzPRINT2.BackColor = System.Drawing.Color.Transparent;
   			this.opzPRINT2.Location = new System.Drawing.Point(3, 45);
   			this.opzPRINT2.Name = "opzPRINT2";
   			this.opzPRINT2.Size = new System.Drawing.Size(310, 17);
   			this.opzPRINT2.TabIndex = 2;
   			this.opzPRINT2.Text = "REF. SYSTEM ON PRINT AREA CENTER";
   			this.opzPRINT2.UseVisualStyleBackColor = false;
   			// 
   			// opzPRINT1
   			// 
   			this.opzPRINT1.AutoEllipsis = true;
   			this.opzPRINT1.BackColor = System.Drawing.Color.Transparent;
   			this.opzPRINT1.Location = new System.Drawing.Point(3, 24);
   			this.opzPRINT1.Name = "opzPRINT1";
   			this.opzPRINT1.Size = new System.Drawing.Size(310, 17);
   			this.opzPRINT1.TabIndex = 1;
   			this.opzPRINT1.Text = "REF. VIEW ON PRINT AREA CENTER";
   			this.opzPRINT1.UseVisualStyleBackColor = false;
   			// 
   			// opzVBORDER
   			// 
   			this.opzVBORDER.AutoEllipsis = true;
   			this.opzVBORDER.BackColor = System.Drawing.Color.Transparent;
   			this.opzVBORDER.Location = new System.Drawing.Point(3, 3);
   			this.opzVBORDER.Name = "opzVBORDER";
   			this.opzVBORDER.Size = new System.Drawing.Size(316, 16);
   			this.opzVBORDER.TabIndex = 0;
   			this.opzVBORDER.Text = "VIEW BORDER ON";
   			this.opzVBORDER.UseVisualStyleBackColor = false;
   			// 
   			// opzVFILL
   			// 
   			this.opzVFILL.AutoEllipsis = true;
   			this.opzVFILL.BackColor = System.Drawing.Color.Transparent;
   			this.opzVFILL.Location = new System.Drawing.Point(3, 24);
   			this.opzVFILL.Name = "opzVFILL";
   			this.opzVFILL.Size = new System.Drawing.Size(316, 16);
   			this.opzVFILL.TabIndex = 1;
   			this.opzVFILL.Text = "FILL WITH COLOR ON";
   			this.opzVFILL.UseVisualStyleBackColor = false;
   			// 
   			// groupPanel1
   			// 
   			this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
   			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
   			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
   			this.groupPanel1.Controls.Add(this.opzVBORDER);
   			this.groupPanel1.Controls.Add(this.opzVFILL);
   			this.groupPanel1.Location = new System.Drawing.Point(331, 62);
   			this.groupPanel1.Name = "groupPanel1";
   			this.groupPanel1.Size = new System.Drawing.Size(328, 87);
   			// 
   			// 
   			// 
   			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
   			this.groupPanel1.Style.BackColorGradientAngle = 90;
   			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
   			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel1.Style.BorderBottomWidth = 1;
   			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
   			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel1.Style.BorderLeftWidth = 1;
   			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel1.Style.BorderRightWidth = 1;
   			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
   			this.groupPanel1.Style.BorderTopWidth = 1;
   			this.groupPanel1.Style.Class = "";
   			this.groupPanel1.Style.CornerDiameter = 4;
   			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
   			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
   			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
   			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
   			// 
   			// 
   			// 
   			this.groupPanel1.StyleMouseDown.Class = "";
   			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			// 
   			// 
   			// 
   			this.groupPanel1.StyleMouseOver.Class = "";
   			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
   			this.groupPanel1.TabIndex = 5;
   			this.groupPanel1.Text = "VIEW SCREEN/PRINT STATE";
   			// 
   			// frmPropView
   			// 
   			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   			this.ClientSize = new System.Drawing.Size(663, 277);
   			this.Controls.Add(this.groupPanel1);
   			this.Controls.Add(this.groupPanelPRINT);
   			this.Controls.Add(this.cntCaseView);
   			this.Controls.Add(this.cntCaseSel);
   			this.Controls.Add(this.groupPanelCRF);
   			this.Controls.Add(this.groupPanel2);
   			this.Controls.Add(this.cmdCancel);
   			this.Controls.Add(this.cmdOk);
   			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
   			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
   			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
   			this.MaximizeBox = false;
   			this.MinimizeBox = false;
   			this.Name = "frmPropView";
   			this.ShowInTaskbar = false;
   			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
   			this.Tag = "parent";
   			this.Load += new System.EventHandler(this.frmPropValue_Load);
   			this.groupPanel2.ResumeLayout(false);
   			this.groupPanelCRF.ResumeLayout(false);
   			this.groupPanelPRINT.ResumeLayout(false);
   			this.groupPanel1.ResumeLayout(false);
   			this.ResumeLayout(false);
		}

		#endregion
	}
}
