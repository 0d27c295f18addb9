/*
 * Borderless, slightly transparent form that draws its own frame: a caption strip that drags the
 * window, a close button, and containerPanel, which subclasses fill with their content. Panels
 * nest as outerRCPanel, then frameOuterPanel, then the caption strip, the close button and
 * frameInnerPanel holding containerPanel, anchored so the frame stretches with the form. The three
 * mouse handlers share dragging and previousMouseLocation and need down, move and up in that order
 * to carry out a drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RalneVo.Base.RCPControls.Buttons;

namespace RalneVo.Base.RCPControls
{
    public class RCPForm : System.Windows.Forms.Form
    {
        #region DataMembers
        private System.Windows.Forms.Panel outerRCPanel;
        private System.Windows.Forms.Panel frameOuterPanel;
        private System.Windows.Forms.Panel dragPanel;
        private System.Windows.Forms.Label captionLabel;
        private RCPImageButton rcpImgBtnCloseFrame;
        private System.Windows.Forms.Panel frameInnerPanel;
        protected System.Windows.Forms.Panel containerPanel;
        
        private bool dragging = false;
        private Point previousMouseLocation = new Point();
        private Size delta = new Size();

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base Size only to give the designer a default; with no border, 807 by 521
        /// matches the ClientSize set in InitializeComponent.
        /// </summary>
        [
            Category("Appearance"),
            Description("Form size."),
            DefaultValue(typeof(Size), "807, 521"),
            
        ]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        [
            Category("Appearance"),
            Description("Il testo della caption della form."),
            DefaultValue(typeof(String), "####"),
            
        ]
        public String FormCaption
        {
            get
            {
                return this.captionLabel.Text;
            }
            set
            {
                // Setting Text as well keeps the window's own title in step with the caption drawn
                // in the label.
                this.Text = this.captionLabel.Text = value;
            }
        }

        public Panel ContainerPanel
        {
            get
            {
                return this.containerPanel;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.outerRCPanel = new System.Windows.Forms.Panel();
            this.frameOuterPanel = new System.Windows.Forms.Panel();
            this.dragPanel = new System.Windows.Forms.Panel();
            this.captionLabel = new System.Windows.Forms.Label();
            this.rcpImgBtnCloseFrame = new RCPImageButton();
            this.frameInnerPanel = new System.Windows.Forms.Panel();
            this.containerPanel = new System.Windows.Forms.Panel();

            this.outerRCPanel.SuspendLayout();
            this.frameOuterPanel.SuspendLayout();
            this.dragPanel.SuspendLayout();
            this.frameInnerPanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // RCPForm
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(140,137,143);
            this.ClientSize = new System.Drawing.Size(807, 521);
            this.Controls.Add(this.outerRCPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "RCPForm";
            this.Opacity = 0.95D;
            this.Text = "Form1";
            this.TransparencyKey = System.Drawing.Color.FromArgb(140, 137, 143);

            // 
            //  outerRCPanel
            //

            this.outerRCPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.outerRCPanel.Controls.Add(this.frameOuterPanel);
            this.outerRCPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outerRCPanel.Location = new System.Drawing.Point(0, 0);
            this.outerRCPanel.Name = "outerRCPanel";
            this.outerRCPanel.Size = new System.Drawing.Size(807, 521);
            this.outerRCPanel.TabIndex = 0;

            // 
            // frameOuterPanel
            // 

            this.frameOuterPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.frameOuterPanel.BackColor = System.Drawing.Color.LightGray;
            this.frameOuterPanel.Controls.Add(this.dragPanel);
            this.frameOuterPanel.Controls.Add(this.rcpImgBtnCloseFrame);
            this.frameOuterPanel.Controls.Add(this.frameInnerPanel);
            this.frameOuterPanel.Location = new System.Drawing.Point(2, 2);
            this.frameOuterPanel.Margin = new System.Windows.Forms.Padding(2);
            this.frameOuterPanel.Name = "frameOuterPanel";
            this.frameOuterPanel.Size = new System.Drawing.Size(803, 517);
            this.frameOuterPanel.TabIndex = 0;

            // 
            // dragPanel
            // 

            this.dragPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dragPanel.BackColor = System.Drawing.Color.Transparent;
            this.dragPanel.Controls.Add(this.captionLabel);
            this.dragPanel.Location = new System.Drawing.Point(5, 2);
            this.dragPanel.Margin = new System.Windows.Forms.Padding(2);
            this.dragPanel.Name = "dragPanel";
            this.dragPanel.Size = new System.Drawing.Size(755, 35);
            this.dragPanel.TabIndex = 1;
            this.dragPanel.MouseMove += new MouseEventHandler(this.dragPanel_MouseMove);
            this.dragPanel.MouseDown += new MouseEventHandler(this.dragPanel_MouseDown);
            this.dragPanel.MouseUp += new MouseEventHandler(this.dragPanel_MouseUp);
            // 
            // captionLabel
            // 
            this.captionLabel.AutoSize = true;
            this.captionLabel.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.captionLabel.Location = new System.Drawing.Point(8, 5);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(0, 25);
            this.captionLabel.TabIndex = 0;
            this.captionLabel.MouseMove += new MouseEventHandler(this.dragPanel_MouseMove);
            this.captionLabel.MouseDown += new MouseEventHandler(this.dragPanel_MouseDown);
            this.captionLabel.MouseUp += new MouseEventHandler(this.dragPanel_MouseUp);

            // 
            // rcpImgBtnCloseFrame
            // 
            this.rcpImgBtnCloseFrame.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.rcpImgBtnCloseFrame.Background.Color1 = System.Drawing.Color.FromArgb((( byte)(7)), (( byte)(91)), (( byte)(160)));
            this.rcpImgBtnCloseFrame.Background.Color2 = System.Drawing.Color.FromArgb((( byte)(6)), (( byte)(78)), (( byte)(136)));
            this.rcpImgBtnCloseFrame.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Delete;
            this.rcpImgBtnCloseFrame.Location = new System.Drawing.Point(764, 2);
            this.rcpImgBtnCloseFrame.Margin = new System.Windows.Forms.Padding(2);
            this.rcpImgBtnCloseFrame.Name = "rcpImgBtnCloseFrame";
            this.rcpImgBtnCloseFrame.Padding = new System.Windows.Forms.Padding(2);
            this.rcpImgBtnCloseFrame.PressedButtonImageReductionFactor = 0.90000000000000002D;
            this.rcpImgBtnCloseFrame.ReleasedButtonImageReductionFactor = 0.80000000000000004D;
            this.rcpImgBtnCloseFrame.RoundedCornerRadiusOfCurvature = 5;
            this.rcpImgBtnCloseFrame.Size = new System.Drawing.Size(35, 35);
            this.rcpImgBtnCloseFrame.TabIndex = 0;
            this.rcpImgBtnCloseFrame.Click += new EventHandler(this.ircpBtnCloseFrame_Click);
            // 
            // frameInnerPanel
            // 
            this.frameInnerPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.frameInnerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.frameInnerPanel.Controls.Add(this.containerPanel);
            this.frameInnerPanel.Location = new System.Drawing.Point(5, 40);
            this.frameInnerPanel.Margin = new System.Windows.Forms.Padding(5, 60, 5, 5);
            this.frameInnerPanel.Name = "frameInnerPanel";
            this.frameInnerPanel.Size = new System.Drawing.Size(793, 472);
            this.frameInnerPanel.TabIndex = 0;
            // 
            // containerPanel
            // 
            this.containerPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.containerPanel.BackColor = System.Drawing.Color.Transparent;
            this.containerPanel.Location = new System.Drawing.Point(4, 4);
            this.containerPanel.Margin = new System.Windows.Forms.Padding(4);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(783, 464);
            this.containerPanel.TabIndex = 0;

            this.outerRCPanel.ResumeLayout(false);
            this.frameOuterPanel.ResumeLayout(false);
            this.dragPanel.ResumeLayout(false);
            this.dragPanel.PerformLayout();
            this.frameInnerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Costruttore.
        /// </summary>
        public RCPForm()
            : base()
        {
            InitializeComponent();
            // Matches the "####" DefaultValue declared on FormCaption.
            this.Text = this.captionLabel.Text = "####";
        }


        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_COMPOSITED = 0x2000000;


                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the window and its child controls
                // bottom-to-top with double buffering, which cuts flicker across the nested
                // panels.
                cp.ExStyle = cp.ExStyle | WS_EX_COMPOSITED;
                return cp;
            }
        }

        #region Event Management
        private void ircpBtnCloseFrame_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /**
         * Quando l'utente effettua un click col mouse all'interno della drag sensitive panel,
         * memorizza le coordinate del click in previousMouseLocation.
         * In tal modo,  potranno essere usate per calcolare lo spostamento del mouse
         * mentre viene trascinata la form.
         * */
        private void dragPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button starts a drag; the point is relative to whichever control raised
            // the event, the caption strip or the caption label, since both share these handlers.
            this.previousMouseLocation = e.Location;
            this.dragging = true;
        }

        /**
         * Durante il trascinamento, sposta la form dello stesso spostamento del mouse.
         * */
        private void dragPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.dragging == true)
            {
                // previousMouseLocation is never updated because the form moves with the pointer:
                // pressed at (10,5) and moved to (14,8), the delta is (4,3), the form shifts by
                // that, and the pointer is back at (10,5) within the control.
                this.delta.Width = e.Location.X - this.previousMouseLocation.X;
                this.delta.Height = e.Location.Y - this.previousMouseLocation.Y;
                this.Location += this.delta;
            }
        }



        /**
         * Quando l'utente rilascia il tasto del mouse, il trascinamento termina.
         * */
        private void dragPanel_MouseUp(object sender, MouseEventArgs e)
        {
            this.dragging = false;
        }
        #endregion
    }
}
