/*
 * A modal options dialog for a find command. On load it reads shared state from CommonSet to
 * preset and enable three check boxes. On OK it copies their states into ApplyDirection, ApplyView
 * and ApplySel, which the caller reads after the dialog closes. The help button opens a help topic
 * keyed by the form's Tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
    public class frmFindOpt : Form
    {
        /// <summary>
        /// Дирекция
        /// </summary>
        bool mApplyDirection;
        internal bool ApplyDirection
        {
            get { return mApplyDirection; }
            set { mApplyDirection = value; }
        }
        /// <summary>
        /// Вид
        /// </summary>
        bool mApplyView;
        internal bool ApplyView
        {
            get { return mApplyView; }
            set { mApplyView = value; }
        }

        /// <summary>
        /// Выборка
        /// </summary>
        bool mApplySel;
        internal bool ApplySel
        {
            get { return mApplySel; }
            set { mApplySel = value; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel frmOptions;
        private System.Windows.Forms.CheckBox cntCaseSel;
        private System.Windows.Forms.CheckBox cntCaseView;
        private System.Windows.Forms.CheckBox cntDirection;

        public frmFindOpt()
        {
            // ApplyDirection defaults to true, while ApplyView and ApplySel default to false. A
            // caller that reads them after Cancel gets these defaults unless it set them itself.
            ApplyDirection = true;

            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();

            // Set after InitializeComponent so that closing by Escape, the Cancel button or the
            // window box reports Cancel. Only cmdOk_Click switches the result to OK.
            DialogResult = DialogResult.Cancel;
        }

        private void frmFindOpt_Load(object sender, System.EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            // The caption is read after ApplyMessagesToForm may have replaced it. For example,
            // command caption "X" and text "Find options" give "X. Find options".
            string s = CommonSet.m_stCommandCaption + ". " + this.Text.ToString();
            this.Text = s;
            // HelpButton is already true from InitializeComponent, so an empty Tag does not hide
            // the button here.
            if ((!String.IsNullOrEmpty(CadType.CastStFromObj(Tag))))
            {
                this.HelpButton = true;
            }
            // Direction is always checked and locked, so OK always yields ApplyDirection true.
            this.cntDirection.Checked = true;
            this.cntDirection.Enabled = false;
            this.cntCaseView.Checked = CommonSet.mViewActive;
            this.cntCaseView.Enabled = CommonSet.mViewActive;
            // Selection scope is offered only when IsSelectedLav(0) returns a positive count.
            // Otherwise it stays unchecked and disabled, so ApplySel ends false.
            bool yTmpSel = (CommonSet.mCadPiece.IsSelectedLav((short)0) > 0);
            this.cntCaseSel.Checked = yTmpSel;
            this.cntCaseSel.Enabled = yTmpSel;
        }

        private void cmdOk_Click(System.Object sender, System.EventArgs e)
        {
            ApplyDirection = cntDirection.Checked;
            ApplyView = cntCaseView.Checked;
            ApplySel = cntCaseSel.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmFindOpt_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Help opens only if the help file exists and Tag is non-empty. Any exception from
            // ShowHelp is swallowed.
            if ((File.Exists(CommonSet.sz_LanleRioHelp))
                && (!(Tag == null))
                && (!(String.IsNullOrEmpty(Tag.ToString()))))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace
                    , CommonSet.sz_LanleRioHelp + ": Help key=" + Tag.ToString()
                    , "frmFindOpt");
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, Tag.ToString());
                }
                catch
                {
                }
            }
            // Cancelling in every case stops the default context-help cursor mode from starting.
            e.Cancel = true;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindOpt));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.frmOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cntCaseSel = new System.Windows.Forms.CheckBox();
            this.cntCaseView = new System.Windows.Forms.CheckBox();
            this.cntDirection = new System.Windows.Forms.CheckBox();
            this.frmOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Image = RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(121, 92);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(223, 92);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmOptions
            // 
            this.frmOptions.BackColor = System.Drawing.Color.Transparent;
            this.frmOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.frmOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.frmOptions.Controls.Add(this.cntCaseSel);
            this.frmOptions.Controls.Add(this.cntCaseView);
            this.frmOptions.Controls.Add(this.cntDirection);
            this.frmOptions.Location = new System.Drawing.Point(5, 6);
            this.frmOptions.Name = "frmOptions";
            this.frmOptions.Size = new System.Drawing.Size(434, 80);
            this.frmOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.frmOptions.Style.BackColorGradientAngle = 90;
            this.frmOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frmOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderBottomWidth = 1;
            this.frmOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frmOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderLeftWidth = 1;
            this.frmOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderRightWidth = 1;
            this.frmOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.frmOptions.Style.BorderTopWidth = 1;
            this.frmOptions.Style.CornerDiameter = 4;
            this.frmOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.frmOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.frmOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frmOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.frmOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.frmOptions.TabIndex = 2;
            // 
            // cntCaseSel
            // 
            this.cntCaseSel.AutoSize = true;
            this.cntCaseSel.BackColor = System.Drawing.Color.Transparent;
            this.cntCaseSel.Location = new System.Drawing.Point(5, 49);
            this.cntCaseSel.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntCaseSel.Name = "cntCaseSel";
            this.cntCaseSel.Size = new System.Drawing.Size(210, 17);
            this.cntCaseSel.TabIndex = 2;
            this.cntCaseSel.Text = "Apply to selection only";
            this.cntCaseSel.UseVisualStyleBackColor = false;
            // 
            // cntCaseView
            // 
            this.cntCaseView.AutoSize = true;
            this.cntCaseView.BackColor = System.Drawing.Color.Transparent;
            this.cntCaseView.Location = new System.Drawing.Point(5, 26);
            this.cntCaseView.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntCaseView.Name = "cntCaseView";
            this.cntCaseView.Size = new System.Drawing.Size(159, 17);
            this.cntCaseView.TabIndex = 1;
            this.cntCaseView.Text = "Apply to active view";
            this.cntCaseView.UseVisualStyleBackColor = false;
            // 
            // cntDirection
            // 
            this.cntDirection.AutoSize = true;
            this.cntDirection.BackColor = System.Drawing.Color.Transparent;
            this.cntDirection.Checked = true;
            this.cntDirection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cntDirection.Location = new System.Drawing.Point(5, 3);
            this.cntDirection.MaximumSize = new System.Drawing.Size(420, 17);
            this.cntDirection.Name = "cntDirection";
            this.cntDirection.Size = new System.Drawing.Size(162, 17);
            this.cntDirection.TabIndex = 0;
            this.cntDirection.Text = "Apply direction";
            this.cntDirection.UseVisualStyleBackColor = false;
            // 
            // frmFindOpt
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(445, 120);
            this.Controls.Add(this.frmOptions);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFindOpt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find options";
            this.Load += new System.EventHandler(this.frmFindOpt_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmFindOpt_HelpButtonClicked);
            this.frmOptions.ResumeLayout(false);
            this.frmOptions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
