/*
 * Shows a modal dialog for choosing how a ProgramInfo's machining is ordered and, for one order,
 * for editing a six-row table of side and working priorities. The constructor turns the
 * ProgramInfo into SettingsRow objects bound to the grid, checks the radio button that matches the
 * stored order and sizes the form. The radio handlers keep the current choice in _order. Nothing
 * in this form writes to the ProgramInfo except ok_Click, which stores the order and, only for
 * FreeIfSetup, copies the grid rows into the ProgramInfo's matrices.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;


using RalneVo.Elaborator.v2;

namespace Optimizer
{
	internal class OptimizeSettingsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.ValueList vlWorkings;
		private Infragistics.Win.ValueList vlSorting;

		ProgramInfo _pgmInfo;
		/// <summary>
		/// Rows bound to the grid. ok_Click reads indexes 0 to 5, so it expects at least six rows.
		/// </summary>
		SettingsRow[] _dataInfo;
		/// <summary>
		/// Holds the order the user has currently picked. The radio handlers update it, and only
		/// ok_Click commits it.
		/// </summary>
		enOptimizeOrder _order;

		private System.Windows.Forms.Panel panelSetting;
		private System.Windows.Forms.RadioButton sort_rb1;
		private System.Windows.Forms.RadioButton sort_rb2;
		private System.Windows.Forms.RadioButton sort_rb3;
		private System.Windows.Forms.RadioButton sort_rb4;
		private System.Windows.Forms.RadioButton sort_rb5;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;

		public OptimizeSettingsForm(ProgramInfo pgmInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			components = null;
			InitializeComponent();
			_pgmInfo = pgmInfo;
			_dataInfo = SettingsRow.FromProgramInfo(_pgmInfo);
			// orderMode is stored as a short. If its value matches no case below, no radio button
			// is checked and the designer layout is kept. That layout is a 1010x383 client area
			// with the grid showing, and ok_Click then writes the unmatched value back unchanged.
			_order = (enOptimizeOrder)_pgmInfo.orderMode;
			// There are two layouts: a compact 300x206 form with the grid panel hidden, or a
			// 984x408 form that shows the grid. Setting Checked here also raises that button's
			// CheckedChanged handler, which assigns the same _order again; for sort_rb4 the
			// handler applies the large layout too.
			switch (_order)
			{
				case enOptimizeOrder.None: 
					sort_rb1.Checked = true;
					panel1.Visible = false;
					this.Width = 300; 
					this.Height = 206;
					ok.Left = 116;
					ok.Top = 142;
					cancel.Left = 204;
					cancel.Top = 142;
					break;
				case enOptimizeOrder.FreeIfSetup: 
					sort_rb4.Checked = true;
					this.Width = 984; 
					this.Height = 408;
					ok.Left = 800;
					ok.Top = 352;
					cancel.Left = 888;
					cancel.Top = 352;
					break;
				case enOptimizeOrder.Generic: 
					sort_rb5.Checked = true;
					panel1.Visible = false;
					this.Width = 300; 
					this.Height = 206;
					ok.Left = 116;
					ok.Top = 142;
					cancel.Left = 204;
					cancel.Top = 142;
					break;
				case enOptimizeOrder.XDec: 
					sort_rb3.Checked = true;
					panel1.Visible = false;
					this.Width = 300; 
					this.Height = 206;
					ok.Left = 116;
					ok.Top = 142;
					cancel.Left = 204;
					cancel.Top = 142;
					break;
				case enOptimizeOrder.XInc: 
					sort_rb2.Checked = true;
					panel1.Visible = false;
					this.Width = 300; 
					this.Height = 206;
					ok.Left = 116;
					ok.Top = 142;
					cancel.Left = 204;
					cancel.Top = 142;
					break;
			}
			// Each value list maps a stored numeric code to the text shown in a drop-down. The
			// first argument is the value written into the SettingsRow, and the second is only its
			// display text.
			vlWorkings = ultraGrid1.DisplayLayout.ValueLists.Add("WVL");
			vlSorting = ultraGrid1.DisplayLayout.ValueLists.Add("SVL");
			vlWorkings.ValueListItems.Add(0, "None");
			vlWorkings.ValueListItems.Add(81, "Drill" );
			vlWorkings.ValueListItems.Add(89, "Setup Mill"); 
			vlWorkings.ValueListItems.Add(91, "Setup Mill Oriented"); 
			vlWorkings.ValueListItems.Add(95, "Saw"); 
			vlWorkings.ValueListItems.Add(50, "Insert"); 
			vlSorting.ValueListItems.Add(0, "X-->" );
			vlSorting.ValueListItems.Add(1, "X<--");
			// Binding must happen before the column setup below, because the columns are created
			// from the SettingsRow properties. Each string key must match a property name, or the
			// lookup fails.
			ultraGrid1.DataSource = _dataInfo;
			// Fixes the left-to-right order: the index, then six side columns, then five working
			// columns, the router flag and the sort direction.
			ultraGrid1.DisplayLayout.Bands[0].Columns["Idx"].Header.VisiblePosition = 0;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face1"].Header.VisiblePosition = 1;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face2"].Header.VisiblePosition = 2;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face3"].Header.VisiblePosition = 3;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face4"].Header.VisiblePosition = 4;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face5"].Header.VisiblePosition = 5;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face6"].Header.VisiblePosition = 6;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings1"].Header.VisiblePosition = 7;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings2"].Header.VisiblePosition = 8;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings3"].Header.VisiblePosition = 9;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings4"].Header.VisiblePosition = 10;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings5"].Header.VisiblePosition = 11;
			ultraGrid1.DisplayLayout.Bands[0].Columns["UnifyChangeTool"].Header.VisiblePosition = 12;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Sorting"].Header.VisiblePosition = 13;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Idx"].Header.Caption = " ";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face1"].Header.Caption = "Side";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face2"].Header.Caption = "Side";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face3"].Header.Caption = "Side";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face4"].Header.Caption = "Side";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face5"].Header.Caption = "Side";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face6"].Header.Caption = "Side";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings1"].Header.Caption = "Work";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings2"].Header.Caption = "Work";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings3"].Header.Caption = "Work";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings4"].Header.Caption = "Work";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings5"].Header.Caption = "Work";
			ultraGrid1.DisplayLayout.Bands[0].Columns["UnifyChangeTool"].Header.Caption = "Router Match";
			ultraGrid1.DisplayLayout.Bands[0].Columns["Sorting"].Header.Caption = "Sort";

			// Widths are in pixels. Their sum, including the 20-pixel index column, fits the
			// 968-pixel grid panel.
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face1"].Width = 50;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face2"].Width = 50;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face3"].Width = 50;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face4"].Width = 50;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face5"].Width = 50;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Face6"].Width = 50;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings1"].Width = 84;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings2"].Width = 84;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings3"].Width = 84;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings4"].Width = 84;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings5"].Width = 84;
			ultraGrid1.DisplayLayout.Bands[0].Columns["UnifyChangeTool"].Width = 144;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Sorting"].Width = 75;

			// The index column is a read-only row label, shaded with the control background colour
			// so it looks different from the editable cells.
			ultraGrid1.DisplayLayout.Bands[0].Columns["Idx"].CellActivation = Activation.NoEdit;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Idx"].CellAppearance.BackColor = SystemColors.Control;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Idx"].Width = 20;
			// DropDownValidate limits each Workings cell to the codes in vlWorkings. For example,
			// picking "Saw" stores 95 in the row.
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings1"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings1"].ValueList = vlWorkings;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings2"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings2"].ValueList = vlWorkings;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings3"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings3"].ValueList = vlWorkings;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings4"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings4"].ValueList = vlWorkings;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings5"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Workings5"].ValueList = vlWorkings;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Sorting"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			ultraGrid1.DisplayLayout.Bands[0].Columns["Sorting"].ValueList = vlSorting;
			// Clears the designer text "ultraGrid1", which would otherwise appear as the grid
			// caption.
			ultraGrid1.Text = "";
			ultraGrid1.DisplayLayout.Bands[0].Override.RowSelectors = DefaultableBoolean.False;
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			// The settings are reset on every OK. After that, only FreeIfSetup refills the
			// matrices from the grid, so every other order stores just orderMode.
			_pgmInfo.ResetOptSettings();
			_pgmInfo.orderMode = (short)_order;
			if (_order == enOptimizeOrder.FreeIfSetup)
			{
				// Grid row i becomes matrix row i. Face1..Face6 fill mxSideOrder columns 0 to 5,
				// and Workings1..Workings5 fill mxCodeOrder columns 0 to 4. Columns 5 and 6 of
				// mxCodeOrder are not written here. Column 7 takes the router flag, so a checked
				// box stores 1, and column 8 takes the sort code (0 or 1 from vlSorting).
				for (int i = 0; i < 6; i++)
				{
					_pgmInfo.mxSideOrder[i, 0] = _dataInfo[i].Face1;
					_pgmInfo.mxSideOrder[i, 1] = _dataInfo[i].Face2;
					_pgmInfo.mxSideOrder[i, 2] = _dataInfo[i].Face3;
					_pgmInfo.mxSideOrder[i, 3] = _dataInfo[i].Face4;
					_pgmInfo.mxSideOrder[i, 4] = _dataInfo[i].Face5;
					_pgmInfo.mxSideOrder[i, 5] = _dataInfo[i].Face6;
					_pgmInfo.mxCodeOrder[i, 0] = _dataInfo[i].Workings1;
					_pgmInfo.mxCodeOrder[i, 1] = _dataInfo[i].Workings2;
					_pgmInfo.mxCodeOrder[i, 2] = _dataInfo[i].Workings3;
					_pgmInfo.mxCodeOrder[i, 3] = _dataInfo[i].Workings4;
					_pgmInfo.mxCodeOrder[i, 4] = _dataInfo[i].Workings5;
					_pgmInfo.mxCodeOrder[i, 7] = (short)(_dataInfo[i].UnifyChangeTool ? 1 : 0);
					_pgmInfo.mxCodeOrder[i, 8] = _dataInfo[i].Sorting;
				}
			}
			// The ok button's DialogResult is OK and cancel's is Cancel, so a caller using
			// ShowDialog can tell which button closed the form.
			Close();
		}

		/// <summary>
		/// CheckedChanged fires both for the button that becomes checked and for the one that
		/// becomes unchecked. Only the checked one assigns _order, so the order of the two events
		/// does not matter.
		/// </summary>
		private void sort_rb1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sort_rb1.Checked)
				_order = enOptimizeOrder.None;
		}

		private void sort_rb2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sort_rb2.Checked)
				_order = enOptimizeOrder.XInc;
		}

		private void sort_rb3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sort_rb3.Checked)
				_order = enOptimizeOrder.XDec;
		}

		/// <summary>
		/// This handler is the only one that reacts to being unchecked. Selecting sort_rb4 expands
		/// the form and shows the grid for FreeIfSetup editing. Leaving it for any other button
		/// collapses the form back to 300x206 and hides the grid.
		/// </summary>
		private void sort_rb4_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sort_rb4.Checked)
			{
				panel1.Visible = true;
				this.Width = 984; 
				this.Height = 408;
				ok.Left = 800;
				ok.Top = 352;
				cancel.Left = 888;
				cancel.Top = 352;
				_order = enOptimizeOrder.FreeIfSetup;
			}
			else
			{
				panel1.Visible = false;
				this.Width = 300; 
				this.Height = 206;
				ok.Left = 116;
				ok.Top = 142;
				cancel.Left = 204;
				cancel.Top = 142;
			}
		}

		private void sort_rb5_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sort_rb5.Checked)
				_order = enOptimizeOrder.Generic;
		}

		/// <summary>
		/// components is set to null in the constructor and InitializeComponent never assigns it,
		/// so the null check stops Dispose from failing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelSetting = new System.Windows.Forms.Panel();
			this.sort_rb5 = new System.Windows.Forms.RadioButton();
			this.sort_rb3 = new System.Windows.Forms.RadioButton();
			this.sort_rb2 = new System.Windows.Forms.RadioButton();
			this.sort_rb1 = new System.Windows.Forms.RadioButton();
			this.sort_rb4 = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.panelSetting.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelSetting
			// 
			this.panelSetting.Controls.Add(this.sort_rb5);
			this.panelSetting.Controls.Add(this.sort_rb3);
			this.panelSetting.Controls.Add(this.sort_rb2);
			this.panelSetting.Controls.Add(this.sort_rb1);
			this.panelSetting.Controls.Add(this.sort_rb4);
			this.panelSetting.Location = new System.Drawing.Point(0, 8);
			this.panelSetting.Name = "panelSetting";
			this.panelSetting.Size = new System.Drawing.Size(312, 136);
			this.panelSetting.TabIndex = 0;
			// 
			// sort_rb5
			// 
			this.sort_rb5.Location = new System.Drawing.Point(8, 104);
			this.sort_rb5.Name = "sort_rb5";
			this.sort_rb5.Size = new System.Drawing.Size(296, 24);
			this.sort_rb5.TabIndex = 3;
			this.sort_rb5.Text = "Sequence";
			this.sort_rb5.CheckedChanged += new System.EventHandler(this.sort_rb5_CheckedChanged);
			// 
			// sort_rb3
			// 
			this.sort_rb3.Location = new System.Drawing.Point(8, 56);
			this.sort_rb3.Name = "sort_rb3";
			this.sort_rb3.Size = new System.Drawing.Size(296, 24);
			this.sort_rb3.TabIndex = 2;
			this.sort_rb3.Text = "X <--";
			this.sort_rb3.CheckedChanged += new System.EventHandler(this.sort_rb3_CheckedChanged);
			// 
			// sort_rb2
			// 
			this.sort_rb2.Location = new System.Drawing.Point(8, 32);
			this.sort_rb2.Name = "sort_rb2";
			this.sort_rb2.Size = new System.Drawing.Size(296, 24);
			this.sort_rb2.TabIndex = 1;
			this.sort_rb2.Text = "X -->";
			this.sort_rb2.CheckedChanged += new System.EventHandler(this.sort_rb2_CheckedChanged);
			// 
			// sort_rb1
			// 
			this.sort_rb1.Location = new System.Drawing.Point(8, 8);
			this.sort_rb1.Name = "sort_rb1";
			this.sort_rb1.Size = new System.Drawing.Size(296, 24);
			this.sort_rb1.TabIndex = 0;
			this.sort_rb1.Text = "None";
			this.sort_rb1.CheckedChanged += new System.EventHandler(this.sort_rb1_CheckedChanged);
			// 
			// sort_rb4
			// 
			this.sort_rb4.Location = new System.Drawing.Point(8, 80);
			this.sort_rb4.Name = "sort_rb4";
			this.sort_rb4.Size = new System.Drawing.Size(296, 24);
			this.sort_rb4.TabIndex = 1;
			this.sort_rb4.Text = "Generic";
			this.sort_rb4.CheckedChanged += new System.EventHandler(this.sort_rb4_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ultraGrid1);
			this.panel1.Location = new System.Drawing.Point(8, 160);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(968, 184);
			this.panel1.TabIndex = 1;
			// 
			// ultraGrid1
			// 
			this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(968, 184);
			this.ultraGrid1.TabIndex = 0;
			this.ultraGrid1.Text = "ultraGrid1";
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(823, 350);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 3;
			this.ok.Text = "&Ok";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(904, 350);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(72, 23);
			this.cancel.TabIndex = 4;
			this.cancel.Text = "&Cancel";
			// 
			// OptimizeSettingsForm
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(1010, 383);
			this.ControlBox = false;
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "OptimizeSettingsForm";
			this.Text = "Optimzie Settings";
			this.panelSetting.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
