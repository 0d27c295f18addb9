/*
 * Shows a dialog for editing one value, either uppercase text or a bounded integer, in a
 * CadEditBox. The caller may set TopicID, must call SistemaForm to choose the mode and starting
 * value, then shows the form and reads Testo after an OK result. A positive TopicID turns on the
 * title-bar help button, which opens that topic in the help file. Confirm sets OK. Cancel, Esc and
 * the close box all leave the default Cancel.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using hsnLdkMtt9W3LiVovy;

namespace RalneVo.RenraDexDev
{
    public class frmOneValue : Form
    {

        #region Componenti 

        private System.ComponentModel.IContainer components;
        private RalneVo.CadEditControl.v2.CadEditBox txtValue;
        
        private Button cmdOk;
        private Button cmdCancel;
        private Label lblValue;

        #endregion

        #region attributi standard

        int n;
        /// <summary>
        /// Must be set before the form loads, because the Load handler reads it once to decide
        /// whether help is shown; zero or negative leaves help hidden.
        /// </summary>
        internal int TopicID
        {
            get { return n; }
            set { n = value; }
        }

        internal String Testo
        {
            get { return (String)CadType.CastStFromObj(this.txtValue.Value); }
            set { this.txtValue.Value = value; }
        }

        #endregion

        #region Costruzione

        public frmOneValue()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();
            this.Load += new EventHandler(frmOneValue_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(HelpButton_Click);
            this.cmdOk.Click += new EventHandler(btnOk_Click);
            this.cmdCancel.Click += new EventHandler(btnCancel_Click);
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmOneValue_Load(Object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);
            #region eliminazione del menu contestuale alla textbox
            // An empty menu replaces the box's right-click menu, so right-clicking shows no
            // commands.
            this.txtValue.ContextMenuStrip = new ContextMenuStrip();
            #endregion

            if (TopicID > 0)
            {
                this.HelpButton = true;
                this.Tag = TopicID;
            }

            if (!CommonSet.m_bCanWrite)
            {
                this.cmdOk.Enabled = false;
            }

        }

        /// <summary>
        /// A bFormat of 0 selects uppercase alphanumeric text with no spaces; any other value
        /// selects an integer. iMax means maximum length in text mode and maximum value in integer
        /// mode.
        /// </summary>
        internal void SistemaForm(int bFormat, int iMin, int iMax, String actValue)
        {
            #region formato dato

            if (bFormat == 0)
            {
                this.txtValue.Mask = RalneVo.CadEditControl.v2.Mask.MaskedTextBox;

                this.txtValue.MaskEditor = RalneVo.CadEditControl.v2.MaskEditor.EditorCustom;

                this.txtValue.MaskString = RalneVo.CadEditControl.v2.MaskString.Custom;


                this.txtValue.AllowSpace = false;
                this.txtValue.AlphaNumeric = true;
                this.txtValue.CharacterCasing = CharacterCasing.Upper;
                this.txtValue.MaxLenght = (int)iMax;
                // In text mode iMin is ignored and lblValue keeps its text; a null or empty
                // actValue starts the box empty.
                this.txtValue.Value = (actValue != null && actValue != String.Empty) ? actValue : String.Empty;
            }
            else
            {
                this.txtValue.Mask = RalneVo.CadEditControl.v2.Mask.IntegerTextbox;

                this.txtValue.MaskEditor = RalneVo.CadEditControl.v2.MaskEditor.EditorCustom;

                this.txtValue.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;


                this.txtValue.AllowSpace = false;
                this.txtValue.MinValue = (double)iMin;
                this.txtValue.MaxValue = (double)iMax;
                // Length comes from the digit count of iMax, so iMax 250 allows 3 characters.
                this.txtValue.MaxLenght = iMax.ToString().Length;
                // A null or empty actValue starts the box at iMin, so a range of 0–250 starts at
                // "0".
                this.txtValue.Value = (actValue != null && actValue != String.Empty) ? actValue : iMin.ToString();
                this.lblValue.Text = CommonSet.ReplaceMultMessaggio(130, iMin.ToString(), iMax.ToString());
            }
            #endregion

        }

        #endregion

        #region gestori degli eventi

        private void btnOk_Click(Object sender, EventArgs e)
        {
            // The value is not checked here; OK is reported with whatever the box holds.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        private void HelpButton_Click(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            #region help     

            // Tag is set only when the Load handler saw a positive TopicID, so without a topic or
            // a help file nothing opens.
            if (File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !String.IsNullOrEmpty(this.Tag.ToString()))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + StringTable.Get(268) + this.Tag.ToString(), StringTable.Get(292));
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                }
                catch { }


            }
            // Cancelling the event stops WinForms from switching the cursor into help mode after
            // the help topic has been handled here.
            e.Cancel = true;

            #endregion
        }

        #endregion

        #region Codice generato da Progettazione Windows Form

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton maps Enter to Confirm and CancelButton maps Esc to Cancel; cmdCancel also
        /// carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOneValue));
            this.txtValue = new RalneVo.CadEditControl.v2.CadEditBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtValue
            // 
            this.txtValue.AllowNull = true;
            this.txtValue.AlphaNumeric = true;
            this.txtValue.AutoSize = true;
            this.txtValue.BackColor = System.Drawing.Color.Transparent;
            this.txtValue.CausesValidation = false;
            this.txtValue.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtValue.CustomButtonImage = null;
            this.txtValue.DecimalNumber = 4;
            this.txtValue.HighLight = false;
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtValue.ListItems = null;
            this.txtValue.Location = new System.Drawing.Point(10, 9);
            this.txtValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtValue.MaskString = RalneVo.CadEditControl.v2.MaskString.Custom;
            this.txtValue.MaxLenght = 100;
            this.txtValue.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtValue.Name = "txtValue";
            this.txtValue.SelectionLength = 0;
            this.txtValue.SelectionStart = 0;
            this.txtValue.Size = new System.Drawing.Size(151, 21);
            this.txtValue.TabIndex = 0;
            this.txtValue.TabStop = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(91, 66);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "&Confirm";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(193, 66);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cance&l";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(10, 36);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(362, 21);
            this.lblValue.TabIndex = 3;
            // 
            // frmOneValue
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(384, 95);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.txtValue);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOneValue";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
