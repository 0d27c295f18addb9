/*
 * Shows the modules held by an IpcManager in a read-only grid. The constructor builds the controls
 * and binds the grid to the manager's ModulesInfo. It then moves the Module and State columns to
 * the front and stops every column from being edited. The designer settings already block column
 * moving, deleting and updating.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

namespace Optimizer
{
	public class ModuleInfoForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpBoxModules;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridModules;

		#region Constructor
		public ModuleInfoForm(IpcManager ipcManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Binding comes first because the Module and State columns looked up below are keyed
			// by the bound data's fields.
			gridModules.DataSource    = ipcManager.ModulesInfo;

			gridModules.DisplayLayout.Bands[0].Columns["Module"].Header.VisiblePosition	= 0;
			gridModules.DisplayLayout.Bands[0].Columns["State" ].Header.VisiblePosition	= 1;

			// NoEdit on every column keeps cells selectable but not editable, which matches the
			// single cell and row selection set next.
			foreach(UltraGridColumn col in gridModules.DisplayLayout.Bands[0].Columns)
				col.CellActivation		= Activation.NoEdit;

			gridModules.DisplayLayout.Override.SelectTypeCell		= SelectType.Single;
			gridModules.DisplayLayout.Override.SelectTypeCol		= SelectType.None;
			gridModules.DisplayLayout.Override.SelectTypeRow		= SelectType.Single;
		}
		#endregion Constructor

		#region batch
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion batch

		#region batch
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBoxModules			= new System.Windows.Forms.GroupBox();
			this.gridModules			= new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.grpBoxModules.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridModules)).BeginInit();
			this.SuspendLayout();
			// 
			// grpBoxModules
			// 
			this.grpBoxModules.Controls.Add(this.gridModules);
			this.grpBoxModules.Location					= new System.Drawing.Point(13, 13);
			this.grpBoxModules.Name						= "grpBoxModules";
			this.grpBoxModules.Size						= new System.Drawing.Size(401, 248);
			this.grpBoxModules.TabIndex					= 0;
			this.grpBoxModules.TabStop					= false;
			this.grpBoxModules.Text						= "Module List";
			// 
			// gridModules
			// 
			this.gridModules.DisplayLayout.AddNewBox.Prompt	= "Add ...";
			this.gridModules.DisplayLayout.GroupByBox.Prompt= "Drag a column header here to group by that column.";
			this.gridModules.DisplayLayout.Override.AllowColMoving= Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridModules.DisplayLayout.Override.AllowDelete= Infragistics.Win.DefaultableBoolean.False;
			this.gridModules.DisplayLayout.Override.AllowUpdate= Infragistics.Win.DefaultableBoolean.False;
			this.gridModules.DisplayLayout.Override.NullText= "";
			this.gridModules.DisplayLayout.ViewStyle	= Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.gridModules.Dock						= System.Windows.Forms.DockStyle.Fill;
			this.gridModules.Location					= new System.Drawing.Point(3, 16);
			this.gridModules.Name						= "gridModules";
			this.gridModules.Size						= new System.Drawing.Size(395, 229);
			this.gridModules.TabIndex					= 1;
			// 
			// ModuleInfoForm
			// 
			this.AutoScaleDimensions					= new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode							= System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize								= new System.Drawing.Size(426, 273);
			this.Controls.Add(this.grpBoxModules);
			this.FormBorderStyle						= System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox							= false;
			this.MinimizeBox							= false;
			this.Name									= "ModuleInfoForm";
			this.Text									= "Connected Module";
			this.grpBoxModules.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridModules)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code
		#endregion batch
	}
}
