/*
 * Displays RecMxPezzoOut records in a read-only grid. When a cell button is clicked, it lists the
 * tool numbers encoded as bit masks in the T2 to T6 columns. Fill rebuilds an ArrayList from the
 * list given to the constructor and binds it through RecMxPezzoOut.FillUltraGrid, and Empty clears
 * it again. A close by the user only hides the window, so it can be shown again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections.Generic;

using RalneVo.Elaborator.v2;

using Infragistics.Win.UltraWinGrid;

namespace Optimizer
{
	internal class MxPezzoOutForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private Infragistics.Win.UltraWinGrid.UltraGrid mxpezzo_ug;
		
		/// <summary>
		/// Rows from the last Fill; null until a non-empty list has been shown.
		/// </summary>
		private ArrayList					_table;	
		private List<RecMxPezzoOut>			_mxPezzoOut;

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
			this.mxpezzo_ug.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.mxpezzo_ug_ClickCellButton);
			// 
			// MxPezzoOutForm
			// 
			this.AutoScaleBaseSize										= new System.Drawing.Size(5, 13);
			this.ClientSize												= new System.Drawing.Size(1088, 273);
			this.Controls.Add(this.mxpezzo_ug);
			this.MaximizeBox											= false;
			this.MinimizeBox											= false;
			this.Name													= "MxPezzoOutForm";
			this.ShowInTaskbar											= false;
			this.Text													= "MxPezzoOut";
			this.TopMost												= true;
			this.FormClosing += new FormClosingEventHandler(this.MxPezzoOutForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.mxpezzo_ug)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion batch

		#region Constructor

		public MxPezzoOutForm(List<RecMxPezzoOut> mxPezzoOut)
		{
			#region batch
			InitializeComponent();
			#endregion batch

			_mxPezzoOut = mxPezzoOut;
		}

		#endregion Constructor

		#region public methods

		public void Empty()
		{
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

			if (_mxPezzoOut == null)
				return;
			if (_mxPezzoOut.Count == 0)
				return;

			_table = RecMxPezzoOut.FillArrayList(_mxPezzoOut);

			RecMxPezzoOut.FillUltraGrid(this.mxpezzo_ug, _table);

			this.Refresh();
		}

		#endregion public methods

		#region EventHandling

		private void mxpezzo_ug_ClickCellButton(object sender, CellEventArgs e)
		{
			string toolList = "";

			// Only rows whose CodOp is 81 or lies in 50 to 59 decode tools; for example, a row
			// with CodOp 60 returns here without a message.
			if ((int)e.Cell.Row.Cells["CodOp"].Value != 81 &&
				 ((int)e.Cell.Row.Cells["CodOp"].Value < 50 ||
				 (int)e.Cell.Row.Cells["CodOp"].Value >= 60))
				return;

			// A zero mask has no tools, so no message is shown.
			if ((int)e.Cell.Value == 0)
				return;

			// Each of T2 to T6 holds 32 flags. Bit i stands for tool offset+i+1, with offsets 0,
			// 32, 64, 96 and 128, so T2 covers tools 1 to 32 and T6 covers tools 129 to 160.
			switch (e.Cell.Column.Key)
			{
				case "T2":
					{
						BitVector32 bitArray = new BitVector32((int)e.Cell.Value);
						for (int i=0 ; i<32 ; ++i)
						{
							if (bitArray[(int)Math.Pow(2.0, (double)i)])
								toolList += String.Format("{0} ", i+1);
						}
					}
					break;

				case "T3":
					{
						// Example: a T3 value of 5 has bits 0 and 2 set, which gives "33 35 ".
						BitVector32 bitArray = new BitVector32((int)e.Cell.Value);
						for (int i=0 ; i<32 ; ++i)
						{
							if (bitArray[(int)Math.Pow(2.0, (double)i)])
								toolList += String.Format("{0} ", 32+i+1);
						}
					}
					break;

				case "T4":
					{
						BitVector32 bitArray = new BitVector32((int)e.Cell.Value);
						for (int i=0 ; i<32 ; ++i)
						{
							if (bitArray[(int)Math.Pow(2.0, (double)i)])
								toolList += String.Format("{0} ", 64+i+1);
						}
					}
					break;

				case "T5":
					{
						BitVector32 bitArray = new BitVector32((int)e.Cell.Value);
						for (int i=0 ; i<32 ; ++i)
						{
							if (bitArray[(int)Math.Pow(2.0, (double)i)])
								toolList += String.Format("{0} ", 96+i+1);
						}
					}
					break;

				case "T6":
					{
						BitVector32 bitArray = new BitVector32((int)e.Cell.Value);
						for (int i=0 ; i<32 ; ++i)
						{
							if (bitArray[(int)Math.Pow(2.0, (double)i)])
								toolList += String.Format("{0} ", 128+i+1);
						}
					}
					break;

				// Any other column leaves the list empty, but the message box below still appears,
				// showing only the prefix.
				default:
					break;
			}

			MessageBox.Show(this, String.Format("tools: {0}", toolList), "tools", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// A close by the user only hides the form, so the same instance and its grid survive to be
		/// shown again.
		/// </summary>
		private void MxPezzoOutForm_FormClosing(object sender, FormClosingEventArgs e)
		// prevent form closure events
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Visible = false;
			}
		}

		#endregion EventHandling
	}
}
