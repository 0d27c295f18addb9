/*
 * Displays a list of RecMxPezzoIn records in a grid inside a top-most window that has no taskbar
 * entry. The constructor only keeps a reference to the list. Fill later turns that list into an
 * ArrayList through RecMxPezzoIn.FillArrayList and binds it with RecMxPezzoIn.FillUltraGrid. Empty
 * clears what Fill built.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using RalneVo.Elaborator.v2;

using Infragistics.Win.UltraWinGrid;

namespace Optimizer
{
	internal class MxPezzoInForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows built by the last Fill; null until Fill has run on a non-empty list.
		/// </summary>
		private ArrayList					_table;	
		private List<RecMxPezzoIn>			_mxPezzoIn;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinGrid.UltraGrid mxpezzo_ug;

		#region batch
		#endregion batch

		#region Constructor

		public MxPezzoInForm(List<RecMxPezzoIn> mxPezzoIn)
		{
			#region batch
			InitializeComponent();
			#endregion batch

			_mxPezzoIn = mxPezzoIn;
		}

		#endregion Constructor

		#region public methods

		public void Empty()
		{
			// Before any successful Fill there is nothing to clear, so the grid is left as it is.
			if (_table != null)
			{
				_table.Clear();
				this.mxpezzo_ug.DataSource = null;
				this.Refresh();
			}
		}

		public void Fill()
		{
			if (_table != null) _table.Clear();

			this.mxpezzo_ug.DataSource = null;

			// A null or empty list leaves the grid unbound and the previous table cleared.
			if (_mxPezzoIn == null)
				return;
			if (_mxPezzoIn.Count == 0)
				return;
			_table = RecMxPezzoIn.FillArrayList(_mxPezzoIn);

			RecMxPezzoIn.FillUltraGrid(this.mxpezzo_ug, _table);

			this.Refresh();
		}

		#endregion public methods

		#region EventHandling

		/// <summary>
		/// A close by the user is cancelled and the form hidden, so the instance and its data stay
		/// available for reuse.
		/// </summary>
		private void MxPezzoInForm_FormClosing(object sender, FormClosingEventArgs e)
		// prevent form closure events
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Visible = false;
			}
		}

		#endregion EventHandling

		#region batch

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.mxpezzo_ug			= new Infragistics.Win.UltraWinGrid.UltraGrid();
			((System.ComponentModel.ISupportInitialize)(this.mxpezzo_ug)).BeginInit();
			this.SuspendLayout();
			// 
			// mxpezzo_ug
			// 
			this.mxpezzo_ug.DisplayLayout.AddNewBox.Prompt				= "Add ...";
			this.mxpezzo_ug.DisplayLayout.GroupByBox.Prompt				= "Drag a column header here to group by that column.";
			this.mxpezzo_ug.DisplayLayout.Override.AllowColMoving		= Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.mxpezzo_ug.DisplayLayout.Override.AllowDelete			= Infragistics.Win.DefaultableBoolean.False;
			this.mxpezzo_ug.DisplayLayout.Override.AllowUpdate			= Infragistics.Win.DefaultableBoolean.False;
			this.mxpezzo_ug.DisplayLayout.Override.NullText				= "";
			this.mxpezzo_ug.DisplayLayout.ViewStyle						= Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.mxpezzo_ug.Dock										= System.Windows.Forms.DockStyle.Fill;
			this.mxpezzo_ug.Location									= new System.Drawing.Point(0, 0);
			this.mxpezzo_ug.Name										= "mxpezzo_ug";
			this.mxpezzo_ug.Size										= new System.Drawing.Size(1088, 273);
			this.mxpezzo_ug.TabIndex									= 0;
			// 
			// MxPezzoInForm
			// 
			this.AutoScaleBaseSize										= new System.Drawing.Size(5, 13);
			this.ClientSize												= new System.Drawing.Size(1088, 273);
			this.Controls.Add(this.mxpezzo_ug);
			this.MaximizeBox											= false;
			this.MinimizeBox											= false;
			this.Name													= "MxPezzoInForm";
			this.ShowInTaskbar											= false;
			this.Text													= "MxPezzoIn";
			this.TopMost												= true;
			this.FormClosing += new FormClosingEventHandler(this.MxPezzoInForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.mxpezzo_ug)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion batch
	}
}
