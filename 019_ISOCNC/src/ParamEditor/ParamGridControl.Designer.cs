namespace ParamEditor
{
    internal partial class ParamGridControl
    {
        /// <summary>
        /// コントロールが使用しているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing && components != null) { components.Dispose(); }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.gridPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.horizontalCursorPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.moveRightButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.moveLeftButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.verticalCursorPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.moveUpButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.moveDownButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.saveCmdPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.saveCmdButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.editPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.applyButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.editButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView).BeginInit();
            this.gridPanel.SuspendLayout();
            this.horizontalCursorPanel.SuspendLayout();
            this.verticalCursorPanel.SuspendLayout();
            this.saveCmdPanel.SuspendLayout();
            this.editPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(10, 9);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "DataGridView";
            this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.Size = new System.Drawing.Size(389, 295);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.dataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_CellMouseDoubleClick);
            // 
            // gridPanel
            // 
            this.gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.gridPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.gridPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.gridPanel.Controls.Add(this.dataGridView);
            this.gridPanel.Location = new System.Drawing.Point(3, 3);
            this.gridPanel.Name = "RoundedCornersPanelFrame";
            this.gridPanel.Size = new System.Drawing.Size(409, 314);
            this.gridPanel.TabIndex = 7;
            // 
            // horizontalCursorPanel
            // 
            this.horizontalCursorPanel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.horizontalCursorPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.horizontalCursorPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.horizontalCursorPanel.Controls.Add(this.moveRightButton);
            this.horizontalCursorPanel.Controls.Add(this.moveLeftButton);
            this.horizontalCursorPanel.Location = new System.Drawing.Point(418, 265);
            this.horizontalCursorPanel.Name = "RoundedCornersPanelNextCursor";
            this.horizontalCursorPanel.Size = new System.Drawing.Size(138, 52);
            this.horizontalCursorPanel.TabIndex = 8;
            // 
            // moveRightButton
            // 
            this.moveRightButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.moveRightButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(7)))), ((System.Int32)(((System.Byte)(91)))), ((System.Int32)(((System.Byte)(160)))));
            this.moveRightButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(6)))), ((System.Int32)(((System.Byte)(78)))), ((System.Int32)(((System.Byte)(136)))));
            this.moveRightButton.Image = ISOCNC.Param.Properties.Resources.pt();
            this.moveRightButton.Location = new System.Drawing.Point(72, 5);
            this.moveRightButton.Name = "MoveNextPositionsBtn";
            this.moveRightButton.Padding = new System.Windows.Forms.Padding(2);
            this.moveRightButton.Size = new System.Drawing.Size(56, 42);
            this.moveRightButton.TabIndex = 5;
            this.moveRightButton.Text = "MoveNextPositionsBtn";
            this.moveRightButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveRightButton_MouseUp);
            // 
            // moveLeftButton
            // 
            this.moveLeftButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.moveLeftButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(7)))), ((System.Int32)(((System.Byte)(91)))), ((System.Int32)(((System.Byte)(160)))));
            this.moveLeftButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(6)))), ((System.Int32)(((System.Byte)(78)))), ((System.Int32)(((System.Byte)(136)))));
            this.moveLeftButton.Image = ISOCNC.Param.Properties.Resources.pv();
            this.moveLeftButton.Location = new System.Drawing.Point(10, 5);
            this.moveLeftButton.Name = "MovePrevPositionBtn";
            this.moveLeftButton.Padding = new System.Windows.Forms.Padding(2);
            this.moveLeftButton.Size = new System.Drawing.Size(56, 42);
            this.moveLeftButton.TabIndex = 4;
            this.moveLeftButton.Text = "MovePrevPositionBtn";
            this.moveLeftButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveLeftButton_MouseUp);
            // 
            // verticalCursorPanel
            // 
            this.verticalCursorPanel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.verticalCursorPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.verticalCursorPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.verticalCursorPanel.Controls.Add(this.moveUpButton);
            this.verticalCursorPanel.Controls.Add(this.moveDownButton);
            this.verticalCursorPanel.Location = new System.Drawing.Point(454, 160);
            this.verticalCursorPanel.Name = "RoundedCornersPanelPrevCursor";
            this.verticalCursorPanel.Size = new System.Drawing.Size(66, 99);
            this.verticalCursorPanel.TabIndex = 9;
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.moveUpButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(7)))), ((System.Int32)(((System.Byte)(91)))), ((System.Int32)(((System.Byte)(160)))));
            this.moveUpButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(6)))), ((System.Int32)(((System.Byte)(78)))), ((System.Int32)(((System.Byte)(136)))));
            this.moveUpButton.Image = ISOCNC.Param.Properties.Resources.py();
            this.moveUpButton.Location = new System.Drawing.Point(5, 5);
            this.moveUpButton.Name = "CancelBtn";
            this.moveUpButton.Padding = new System.Windows.Forms.Padding(2);
            this.moveUpButton.Size = new System.Drawing.Size(56, 42);
            this.moveUpButton.TabIndex = 2;
            this.moveUpButton.Text = "CancelBtn";
            this.moveUpButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveUpButton_MouseUp);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.moveDownButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(7)))), ((System.Int32)(((System.Byte)(91)))), ((System.Int32)(((System.Byte)(160)))));
            this.moveDownButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(6)))), ((System.Int32)(((System.Byte)(78)))), ((System.Int32)(((System.Byte)(136)))));
            this.moveDownButton.Image = ISOCNC.Param.Properties.Resources.pr();
            this.moveDownButton.Location = new System.Drawing.Point(5, 53);
            this.moveDownButton.Name = "CommonDialogExecBtn";
            this.moveDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.moveDownButton.Size = new System.Drawing.Size(56, 42);
            this.moveDownButton.TabIndex = 3;
            this.moveDownButton.Text = "CommonDialogExecBtn";
            this.moveDownButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MoveDownButton_MouseUp);
            // 
            // saveCmdPanel
            // 
            this.saveCmdPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.saveCmdPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.saveCmdPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.saveCmdPanel.Controls.Add(this.saveCmdButton);
            this.saveCmdPanel.Location = new System.Drawing.Point(490, 3);
            this.saveCmdPanel.Name = "RoundedCornersPanelSaveBtn";
            this.saveCmdPanel.Size = new System.Drawing.Size(66, 66);
            this.saveCmdPanel.TabIndex = 11;
            // 
            // saveCmdButton
            // 
            this.saveCmdButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.saveCmdButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(7)))), ((System.Int32)(((System.Byte)(91)))), ((System.Int32)(((System.Byte)(160)))));
            this.saveCmdButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(6)))), ((System.Int32)(((System.Byte)(78)))), ((System.Int32)(((System.Byte)(136)))));
            this.saveCmdButton.Image = ISOCNC.Param.Properties.Resources.pw();
            this.saveCmdButton.Location = new System.Drawing.Point(5, 6);
            this.saveCmdButton.Name = "SaveCmdBtn";
            this.saveCmdButton.Padding = new System.Windows.Forms.Padding(2);
            this.saveCmdButton.ReleasedButtonImageReductionFactor = 0.7;
            this.saveCmdButton.Size = new System.Drawing.Size(56, 56);
            this.saveCmdButton.TabIndex = 1;
            this.saveCmdButton.Text = "SaveCmdBtn";
            this.saveCmdButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SaveCmdButton_MouseUp);
            // 
            // editPanel
            // 
            this.editPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.editPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.editPanel.Border.Color = System.Drawing.Color.Transparent;
            this.editPanel.Controls.Add(this.applyButton);
            this.editPanel.Controls.Add(this.editButton);
            this.editPanel.Location = new System.Drawing.Point(418, 3);
            this.editPanel.Name = "RoundedCornersPanelRevertBtn";
            this.editPanel.Size = new System.Drawing.Size(66, 130);
            this.editPanel.TabIndex = 19;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.applyButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(7)))), ((System.Int32)(((System.Byte)(91)))), ((System.Int32)(((System.Byte)(160)))));
            this.applyButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(6)))), ((System.Int32)(((System.Byte)(78)))), ((System.Int32)(((System.Byte)(136)))));
            this.applyButton.Image = ISOCNC.Param.Properties.Resources.po();
            this.applyButton.Location = new System.Drawing.Point(5, 68);
            this.applyButton.Name = "SaveBtn";
            this.applyButton.Padding = new System.Windows.Forms.Padding(2);
            this.applyButton.Size = new System.Drawing.Size(56, 56);
            this.applyButton.TabIndex = 15;
            this.applyButton.Text = "SaveBtn";
            this.applyButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ApplyButton_MouseUp);
            // 
            // editButton
            // 
            this.editButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.editButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(7)))), ((System.Int32)(((System.Byte)(91)))), ((System.Int32)(((System.Byte)(160)))));
            this.editButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(6)))), ((System.Int32)(((System.Byte)(78)))), ((System.Int32)(((System.Byte)(136)))));
            this.editButton.Image = ISOCNC.Param.Properties.Resources.ps();
            this.editButton.Location = new System.Drawing.Point(5, 6);
            this.editButton.Name = "RevertBtn";
            this.editButton.Padding = new System.Windows.Forms.Padding(2);
            this.editButton.Size = new System.Drawing.Size(56, 56);
            this.editButton.TabIndex = 11;
            this.editButton.Text = "RevertBtn";
            this.editButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EditButton_MouseUp);
            // 
            // ParamGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.editPanel);
            this.Controls.Add(this.saveCmdPanel);
            this.Controls.Add(this.verticalCursorPanel);
            this.Controls.Add(this.horizontalCursorPanel);
            this.Controls.Add(this.gridPanel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(562, 320);
            this.Name = "ClassIPCParam020TortetroMC";
            this.Size = new System.Drawing.Size(562, 320);
            ((System.ComponentModel.ISupportInitialize)this.dataGridView).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.horizontalCursorPanel.ResumeLayout(false);
            this.verticalCursorPanel.ResumeLayout(false);
            this.saveCmdPanel.ResumeLayout(false);
            this.editPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
