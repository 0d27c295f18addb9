/*
 * Shows a list of RecMxPezzoOut records in a read-only grid inside a top-most window. The
 * constructor stores the list; Fill turns it into an ArrayList with RecMxPezzoOut.FillArrayList,
 * keeps it in _table and binds it with RecMxPezzoOut.FillUltraGrid, while Empty clears that table
 * and unbinds the grid. Clicking a cell button in columns T2 to T6 reads the cell as a 32-bit mask
 * and lists its set bits as numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Share.v2;
using RalneVo.Elaborator.v2;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinStatusBar;

namespace Optimizer
{
    /// <summary>
    /// Form per visualizzare i dati di MxPezzoOut
    /// </summary>
    class MxPezzoOutForm : System.Windows.Forms.Form
    {
        private Infragistics.Win.UltraWinGrid.UltraGrid mxpezzo_ug;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Null until the first Fill with a non-empty list, so Empty does nothing before that.
        /// </summary>
        private ArrayList _table = null;
        /// <summary>
        /// Holds the caller's list itself, not a copy, so each Fill shows the list's contents at
        /// that moment.
        /// </summary>
        private List<RecMxPezzoOut> _mxPezzoOut = null;

        public MxPezzoOutForm(List<RecMxPezzoOut> mxPezzoOut)
        {
            InitializeComponent();
            _mxPezzoOut = mxPezzoOut;
        }
        #endregion

        public void Empty()
        {
            if (_table != null)
            {
                _table.Clear();
                mxpezzo_ug.DataSource = null;
                this.Refresh();
            }
        }
        public void Fill()
        {
            // Old rows are dropped and the grid unbound before the empty check, so a null or empty
            // list leaves a blank grid rather than stale rows.
            if (_table != null) _table.Clear();

            mxpezzo_ug.DataSource = null;
            if (_mxPezzoOut == null || _mxPezzoOut.Count == 0) return;

            _table = RecMxPezzoOut.FillArrayList(_mxPezzoOut);
            // FillUltraGrid gets the same _table instance that Empty later clears.
            RecMxPezzoOut.FillUltraGrid(mxpezzo_ug, _table);
            this.Refresh();
        }

        private void mxpezzo_ug_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            string s = "";
            // Only rows whose CodOp is 81 or 50 to 59, with a non-zero clicked cell, show the
            // message; other clicks are ignored.
            if ((((int)e.Cell.Row.Cells["CodOp"].Value == 81) 
                || ((int)e.Cell.Row.Cells["CodOp"].Value >= 50 
                    && (int)e.Cell.Row.Cells["CodOp"].Value <= 59)) 
                    && ((int)e.Cell.Value) != 0)
            {
                BitVector32 bitMap;
                // Each T column numbers a block of 32 bits as offset + i + 1, with offset 0 for
                // T2, 32 for T3, 64 for T4, 96 for T5 and 128 for T6; for example value 5 in T3
                // has bits 0 and 2 set and gives "33 35 ".
                switch (e.Cell.Column.Key)
                {
                    case "T2":
                        bitMap = new BitVector32((int)e.Cell.Value);
                        for (int i = 0; i < 32; i++)
                        {
                            // BitVector32's int indexer tests a mask, so 2 to the power i checks
                            // bit i alone.
                            if (bitMap[(int)Math.Pow(2, i)])
                            {
                                s += (i + 1).ToString() + " ";
                            }
                        }
                        break;
                    case "T3":
                        bitMap = new BitVector32((int)e.Cell.Value);
                        for (int i = 0; i < 32; i++)
                        {
                            if (bitMap[(int)Math.Pow(2, i)])
                            {
                                s += (32 + i + 1).ToString() + " ";
                            }
                        }
                        break;
                    case "T4":
                        bitMap = new BitVector32((int)e.Cell.Value);
                        for (int i = 0; i < 32; i++)
                        {
                            if (bitMap[(int)Math.Pow(2, i)])
                            {
                                s += (64 + i + 1).ToString() + " ";
                            }
                        }
                        break;
                    case "T5":
                        bitMap = new BitVector32((int)e.Cell.Value);
                        for (int i = 0; i < 32; i++)
                        {
                            if (bitMap[(int)Math.Pow(2, i)])
                            {
                                s += (96 + i + 1).ToString() + " ";
                            }
                        }
                        break;
                    case "T6":
                        bitMap = new BitVector32((int)e.Cell.Value);
                        for (int i = 0; i < 32; i++)
                        {
                            if (bitMap[(int)Math.Pow(2, i)])
                            {
                                s += (128 + i + 1).ToString() + " ";
                            }
                        }
                        break;
                }
                // For any other column key s stays empty and the message shows only the prefix.
                MessageBox.Show(this, "tools: " + s, "tools",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                               
            }
        }

        private void MxPezzoOutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user only hides the form, so this instance stays alive and later Fill or Empty
            // calls still work when it is shown again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }

        private void InitializeComponent()
        {
            this.mxpezzo_ug = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.mxpezzo_ug)).BeginInit();
            this.SuspendLayout();
            this.mxpezzo_ug.DisplayLayout.AddNewBox.Prompt = "Add ...";
            this.mxpezzo_ug.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            this.mxpezzo_ug.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.mxpezzo_ug.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.mxpezzo_ug.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.mxpezzo_ug.DisplayLayout.Override.NullText = "";
            this.mxpezzo_ug.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.mxpezzo_ug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mxpezzo_ug.Location = new System.Drawing.Point(0, 0);
            this.mxpezzo_ug.Name = "mxpezzo_ug";
            this.mxpezzo_ug.Size = new System.Drawing.Size(1088, 273);
            this.mxpezzo_ug.TabIndex = 0;
            this.mxpezzo_ug.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.mxpezzo_ug_ClickCellButton);
            // 
            // MxPezzoOutForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1088, 273);
            this.Controls.Add(this.mxpezzo_ug);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MxPezzoOutForm";
            this.ShowInTaskbar = false;
            this.Text = "MxPezzoOut";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MxPezzoOutForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mxpezzo_ug)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
