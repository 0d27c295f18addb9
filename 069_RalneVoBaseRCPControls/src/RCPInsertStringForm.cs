/*
 * Text entry dialog built on RCPForm: DefaultText seeds both the text box and the stored result,
 * OK and Cancel copy the box into that result and dispose the form, and TextInserted reads it
 * afterwards. Only OK changes DialogResult, so callers must check it rather than the text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.RCPControls.Buttons;


namespace RalneVo.Base.RCPControls
{
    public sealed class RCPInsertStringForm : RCPForm
    {
        string text="";
        #region DataMembers
        private System.ComponentModel.IContainer components;
        private RoundedCornersPanel roundedCornersPanel6;
        private System.Windows.Forms.TextBox textBox1;
        private RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton btnOK;
        private RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton btnCancel;

        #endregion

        public string DefaultText
        {
            set 
            {
                textBox1.Text = value; 
                this.text = value; 
            }
        }

        public string TextInserted
        {
            get 
            {
                return text;
            }
        
        }

        public RCPInsertStringForm()
            : base()
        {

            InitializeComponent();
            // Clears the sample text that InitializeComponent puts in the box.
            this.textBox1.Text = "";
            // Preset so that closing by Cancel or by the caption's close button reports Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOK_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.text = textBox1.Text;
            this.Dispose();
        
        }

        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.text=textBox1.Text;
            this.Dispose();
        }

        #region Windows Form Designer generated code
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

        /// <summary>
        /// The container panel is anchored top and left only, replacing the four-side anchor set by
        /// RCPForm, so it keeps its 746 by 161 size when the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.roundedCornersPanel6 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnOK = new RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton();
            this.btnCancel = new RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton();
            this.containerPanel.SuspendLayout();
            this.roundedCornersPanel6.SuspendLayout();

            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.containerPanel.Controls.Add(this.btnOK);
            this.containerPanel.Controls.Add(this.btnCancel);
            this.containerPanel.Controls.Add(this.roundedCornersPanel6);
            
            this.containerPanel.Location = new System.Drawing.Point(0,0);

            this.containerPanel.Size = new System.Drawing.Size(746, 161);

            // 
            // roundedCornersPanel6
            // 
            this.roundedCornersPanel6.Background.Color1 = System.Drawing.Color.Gray;
            this.roundedCornersPanel6.Background.Color2 = System.Drawing.Color.Gray;
            this.roundedCornersPanel6.Controls.Add(this.textBox1);
            this.roundedCornersPanel6.RoundedCornerRadiusOfCurvature = 5;
            this.roundedCornersPanel6.Location = new System.Drawing.Point(17, 16);
            this.roundedCornersPanel6.Name = "roundedCornersPanel6";
            this.roundedCornersPanel6.Size = new System.Drawing.Size(711, 48);
            this.roundedCornersPanel6.TabIndex = 21;
            // 
            // textBox1
            // 
            this.textBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            
            this.textBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.textBox1.CausesValidation = false;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.SystemColors.Info;
            this.textBox1.Location = new System.Drawing.Point(5, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(701, 38);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "ŧ œ ௸";
            //
            // btnOK
            // 
            this.btnOK.Background.Color1 = System.Drawing.Color.FromArgb((( byte)(7)), (( byte)(91)), (( byte)(160)));
            this.btnOK.Background.Color2 = System.Drawing.Color.Navy;
            this.btnOK.DisabledButtonImage = global::RalneVo.Base.RCPControls.Properties.Resources.Check;
            this.btnOK.ImageStatus = RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton.ImageActivationStatus.OFF;
            this.btnOK.Location = new System.Drawing.Point(615, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Padding = new System.Windows.Forms.Padding(2);
            this.btnOK.Size = new System.Drawing.Size(113, 56);
            this.btnOK.TabIndex = 23;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.TextContent = "OK   ";
            this.btnOK.TextFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.OFFImage = global::RalneVo.Base.RCPControls.Properties.Resources.Check;
            this.btnOK.ONImage = global::RalneVo.Base.RCPControls.Properties.Resources.Check;
            this.btnOK.MouseUp += new MouseEventHandler(btnOK_MouseUp);
            // 
            // btnCancel
            // 
            this.btnCancel.Background.Color1 = System.Drawing.Color.FromArgb((( byte)(7)), (( byte)(91)), (( byte)(160)));
            this.btnCancel.Background.Color2 = System.Drawing.Color.Navy;
            this.btnCancel.DisabledButtonImage = global::RalneVo.Base.RCPControls.Properties.Resources.Delete;
            this.btnCancel.ImageStatus = RalneVo.Base.RCPControls.Buttons.RCPTextAndImageButton.ImageActivationStatus.OFF;
            this.btnCancel.Location = new System.Drawing.Point(491, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(2);
            this.btnCancel.Size = new System.Drawing.Size(118, 56);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.TextContent = "Cancel ";
            this.btnCancel.TextFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.OFFImage = global::RalneVo.Base.RCPControls.Properties.Resources.Delete;
            this.btnCancel.ONImage = global::RalneVo.Base.RCPControls.Properties.Resources.Delete;
            this.btnCancel.MouseUp += new MouseEventHandler(btnCancel_MouseUp);
            // 
            // RCPInsertStringForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(759, 210);

            this.Name = "InsertStringForm";
            this.containerPanel.ResumeLayout(false);
            this.roundedCornersPanel6.ResumeLayout(false);
            this.roundedCornersPanel6.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
