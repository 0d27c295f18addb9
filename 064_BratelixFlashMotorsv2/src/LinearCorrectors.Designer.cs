using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Bratelix.FlashMotors.v2
{
    [DesignerGenerated()]
    internal class LinearCorrectors : System.Windows.Forms.Form
    {
        [DebuggerNonUserCode()]
        public LinearCorrectors()
        {
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LinearCorrectors));
            bCancel = new Button();
            bOk = new Button();
            GridCorrectors = new FlexCell.Grid();
            SuspendLayout();
            // 
            // bCancel
            // 
            bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bCancel.Location = new Point(26, 369);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(106, 23);
            bCancel.TabIndex = 11;
            bCancel.Text = "21-Cancel";
            bCancel.UseVisualStyleBackColor = true;
            // 
            // bOk
            // 
            bOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bOk.Location = new Point(138, 369);
            bOk.Name = "bOk";
            bOk.Size = new Size(106, 23);
            bOk.TabIndex = 10;
            bOk.Text = "20-Ok";
            bOk.UseVisualStyleBackColor = true;
            // 
            // GridCorrectors
            // 
            GridCorrectors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GridCorrectors.CheckedImage = (System.Drawing.Bitmap)resources.GetObject("GridCorrectors.CheckedImage");
            GridCorrectors.Cols = 3;
            GridCorrectors.Location = new Point(2, 2);
            GridCorrectors.Name = "GridCorrectors";
            GridCorrectors.Rows = 100;
            GridCorrectors.Size = new Size(242, 361);
            GridCorrectors.TabIndex = 12;
            GridCorrectors.UncheckedImage = (System.Drawing.Bitmap)resources.GetObject("GridCorrectors.UncheckedImage");
            // 
            // LinearCorrectors
            // 
            AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(246, 395);
            Controls.Add(GridCorrectors);
            Controls.Add(bCancel);
            Controls.Add(bOk);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "LinearCorrectors";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "LinearCorrectors";
            TopMost = true;
            ResumeLayout(false);
        }

        internal virtual Button bCancel { get; set; }

        internal virtual Button bOk { get; set; }

        internal virtual FlexCell.Grid GridCorrectors { get; set; }
    }
}
