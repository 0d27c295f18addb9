/*
 * Shows four check boxes, one per corner, for editing a RoundedCornersPanel.RoundedCornersMask
 * flags value. The constructor builds the boxes, stores the starting mask, then ticks the box of
 * each corner whose flag is set. While that first display runs, the displaying flag makes every
 * CheckedChanged handler do nothing. After that, each user click flips the matching flag, so the
 * mask follows the boxes, and the caller reads the result through Mask.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls
{
    /// <summary>
    /// User interface for selecting which corners to be rounded.
    /// </summary>
    [ToolboxItem(false)]
    public class RoundedCornersSelectorControl : UserControl
    {
        /// <summary>
        /// The current mask.
        /// </summary>
        private RoundedCornersPanel.RoundedCornersMask mask;

        /// <summary>
        /// The editor service.
        /// </summary>
        private System.Windows.Forms.Design.IWindowsFormsEditorService editorService;

        /// <summary>
        /// Whether we're processing events while setting the value.
        /// </summary>
        private bool displaying;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each box stands for exactly one mask flag and is wired to its own CheckedChanged
        /// handler.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxBL;
        private System.Windows.Forms.CheckBox checkBoxBR;
        private System.Windows.Forms.CheckBox checkBoxTL;
        private System.Windows.Forms.CheckBox checkBoxTR;

        /// <summary>
        /// The value of the mask.
        /// </summary>
        public RoundedCornersPanel.RoundedCornersMask Mask
        {
            // Returns the starting mask with every user toggle since construction applied.
            get { return mask; }            
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="mask">the mask</param>
        /// <param name="editorService">the editor service</param>
        public RoundedCornersSelectorControl(
            RoundedCornersPanel.RoundedCornersMask mask, System.Windows.Forms.Design.IWindowsFormsEditorService editorService)
        {
            // Must run first, because it creates the check boxes and wires the handlers that
            // DisplayRoundedAngles touches.
            InitializeComponent();
            this.mask = mask;
            this.editorService = editorService;
            // Runs after the mask field is assigned, because it reads that field to decide which
            // boxes to tick.
            DisplayRoundedAngles();
        }

        /// <summary>
        /// Shows the angles being rounded.
        /// </summary>
        private void DisplayRoundedAngles()
        {
            // Setting Checked raises CheckedChanged. Without this flag, ticking the bottom-left
            // box for a mask holding BottomLeft would XOR that bit back out and leave the box
            // ticked but the flag cleared.
            displaying = true;

            // Each test isolates one flag. For BottomLeft|TopRight, ANDing with BottomLeft gives
            // BottomLeft, so that box is ticked, while ANDing with BottomRight gives zero, so that
            // box is left alone. Boxes are only ever set to true, which relies on them starting
            // unchecked.
            if ((mask & RoundedCornersPanel.RoundedCornersMask.BottomLeft) == RoundedCornersPanel.RoundedCornersMask.BottomLeft)
            {
                checkBoxBL.Checked = true;
            }

            if ((mask & RoundedCornersPanel.RoundedCornersMask.BottomRight) == RoundedCornersPanel.RoundedCornersMask.BottomRight)
            {
                checkBoxBR.Checked = true;
            }

            if ((mask & RoundedCornersPanel.RoundedCornersMask.TopLeft) == RoundedCornersPanel.RoundedCornersMask.TopLeft)
            {
                checkBoxTL.Checked = true;
            }

            if ((mask & RoundedCornersPanel.RoundedCornersMask.TopRight) == RoundedCornersPanel.RoundedCornersMask.TopRight)
            {
                checkBoxTR.Checked = true;
            }

            // Cleared so that later user clicks reach the handlers and edit the mask.
            displaying = false;
        }

        /// <summary>
        /// Handles the checked event for BL checkbox.
        /// </summary>
        /// <param name="sender">o</param>
        /// <param name="e">e</param>
        private void checkBoxBL_CheckedChanged(object sender, EventArgs e)
        {
            if (displaying == false)
            {
                // XOR flips the bit, and the bit matched the box before the click. So ticking sets
                // the bit and unticking clears it: a mask of 0 becomes BottomLeft, then 0 again.
                mask ^= RoundedCornersPanel.RoundedCornersMask.BottomLeft;
            }
        }

        /// <summary>
        /// Handles the checked event for BR checkbox.
        /// </summary>
        /// <param name="sender">o</param>
        /// <param name="e">e</param>
        private void checkBoxBR_CheckedChanged(object sender, EventArgs e)
        {
            if (displaying == false)
            {
                // Same toggle as the bottom-left handler, applied to the BottomRight flag.
                mask ^= RoundedCornersPanel.RoundedCornersMask.BottomRight;
            }
        }

        /// <summary>
        /// Handles the checked event for TL checkbox.
        /// </summary>
        /// <param name="sender">o</param>
        /// <param name="e">e</param>
        private void checkBoxTL_CheckedChanged(object sender, EventArgs e)
        {
            if (displaying == false)
            {
                // Same toggle, applied to the TopLeft flag.
                mask ^= RoundedCornersPanel.RoundedCornersMask.TopLeft;
            }
        }

        /// <summary>
        /// Handles the checked event for TR checkbox.
        /// </summary>
        /// <param name="sender">o</param>
        /// <param name="e">e</param>
        private void checkBoxTR_CheckedChanged(object sender, EventArgs e)
        {
            if (displaying == false)
            {
                // Same toggle, applied to the TopRight flag.
                mask ^= RoundedCornersPanel.RoundedCornersMask.TopRight;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check skips the call. The
            // check boxes are disposed as child controls by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxBL = new System.Windows.Forms.CheckBox();
            this.checkBoxBR = new System.Windows.Forms.CheckBox();
            this.checkBoxTL = new System.Windows.Forms.CheckBox();
            this.checkBoxTR = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxBL
            // 
            this.checkBoxBL.AutoSize = true;
            this.checkBoxBL.Location = new System.Drawing.Point(12, 12);
            this.checkBoxBL.Name = "checkBoxBL";
            this.checkBoxBL.Size = new System.Drawing.Size(76, 17);
            this.checkBoxBL.TabIndex = 0;
            this.checkBoxBL.Text = "Bottom left";
            this.checkBoxBL.UseVisualStyleBackColor = true;
            this.checkBoxBL.CheckedChanged += new System.EventHandler(this.checkBoxBL_CheckedChanged);
            // 
            // checkBoxBR
            // 
            this.checkBoxBR.AutoSize = true;
            this.checkBoxBR.Location = new System.Drawing.Point(12, 35);
            this.checkBoxBR.Name = "checkBoxBR";
            this.checkBoxBR.Size = new System.Drawing.Size(82, 17);
            this.checkBoxBR.TabIndex = 1;
            this.checkBoxBR.Text = "Bottom right";
            this.checkBoxBR.UseVisualStyleBackColor = true;
            this.checkBoxBR.CheckedChanged += new System.EventHandler(this.checkBoxBR_CheckedChanged);
            // 
            // checkBoxTL
            // 
            this.checkBoxTL.AutoSize = true;
            this.checkBoxTL.Location = new System.Drawing.Point(12, 58);
            this.checkBoxTL.Name = "checkBoxTL";
            this.checkBoxTL.Size = new System.Drawing.Size(62, 17);
            this.checkBoxTL.TabIndex = 2;
            this.checkBoxTL.Text = "Top left";
            this.checkBoxTL.UseVisualStyleBackColor = true;
            this.checkBoxTL.CheckedChanged += new System.EventHandler(this.checkBoxTL_CheckedChanged);
            // 
            // checkBoxTR
            // 
            this.checkBoxTR.AutoSize = true;
            this.checkBoxTR.Location = new System.Drawing.Point(12, 81);
            this.checkBoxTR.Name = "checkBoxTR";
            this.checkBoxTR.Size = new System.Drawing.Size(68, 17);
            this.checkBoxTR.TabIndex = 3;
            this.checkBoxTR.Text = "Top right";
            this.checkBoxTR.UseVisualStyleBackColor = true;
            this.checkBoxTR.CheckedChanged += new System.EventHandler(this.checkBoxTR_CheckedChanged);
            // 
            // RoundedCornersSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(118, 116);
            this.Controls.Add(this.checkBoxTR);
            this.Controls.Add(this.checkBoxTL);
            this.Controls.Add(this.checkBoxBR);
            this.Controls.Add(this.checkBoxBL);
            this.Name = "RoundedCornersSelectorForm";
            this.Text = "RoundedCornersSelectorForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
