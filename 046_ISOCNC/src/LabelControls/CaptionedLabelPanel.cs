/*
 * Base control made of a rounded-corner panel docked to fill the control, holding a bold caption
 * label. It exposes the label's font and text, re-raises the label's double-click as
 * LabelDoubleClick, and keeps the label vertically centred whenever the panel resizes. Subclasses
 * add their own controls to the protected roundedPanel and override supportPanel_Resize, calling
 * the base method to keep the label centred.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Base.RCPControls;

namespace LabelControls
{
    /// <summary>
    /// Controllo base per l'implementazione di un generico controllo visualizzatore per assi.
    /// </summary>
    internal partial class CaptionedLabelPanel : System.Windows.Forms.UserControl
    {

        #region Membri privati
        /// <summary>
        /// Protected so subclasses can add controls to it and read its size for their own layout.
        /// </summary>
        protected RalneVo.Base.RCPControls.RoundedCornersPanel roundedPanel;
        private System.Windows.Forms.Label axisNameLabel;
        private System.ComponentModel.IContainer components;
        #endregion Membri privati

        #region Interfaccia e proprietà pubbliche

        /// <summary>
        /// Caratteristiche del font della label.
        /// </summary>
        [Category("Appearance")]
        [Description("Il font dell'etichetta.")]
        [DefaultValue(typeof(System.Drawing.Font), "Microsoft Sans Serif; 24pt; style=Bold")]
        public System.Drawing.Font LabelFont
        {
            get { return this.axisNameLabel.Font; }

            set
            {
                this.axisNameLabel.Font = value;

                // Repaints only in design mode, so the designer shows the change.
                if (this.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Testo dell'etichetta.
        /// </summary>
        [Category("Appearance")]
        [Description("Il testo dell'etichetta.")]
        [DefaultValue(typeof(string), "X")]
        public string LabelText
        {
            get { return this.axisNameLabel.Text; }

            set
            {
                this.axisNameLabel.Text = value;
                if (this.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Evento di DoubleClick sulla label.
        /// </summary>
        public event LabelDoubleClickHandler LabelDoubleClick;

        /// <summary>
        /// Forwards the label as the sender, not this panel; with no subscribers nothing happens.
        /// </summary>
        private void p_OnLabelDoubleClick(object sender, System.EventArgs e)
        {
            if (this.LabelDoubleClick != null)
            {
                this.LabelDoubleClick(sender, e);
            }
        }
        #endregion Interfaccia e proprietà pubbliche

        #region Implementazione di Designer code

        /// <summary>
        /// Costruttore standard.
        /// </summary>
        public CaptionedLabelPanel()
        {
            // Runs before any subclass constructor body, so roundedPanel and the label already
            // exist when subclasses configure them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Riallineamento centrale della label del gruppo.
        /// </summary>
        private void p_SetLabelsToSize()
        {
            // Integer centring: a panel height of 58 and a label height of 37 give 21 / 2 = 10,
            // and a label taller than the panel gets a negative Y.
            int diffHeight = this.roundedPanel.Size.Height - this.axisNameLabel.Size.Height;
            this.axisNameLabel.Location = new System.Drawing.Point(this.axisNameLabel.Location.X, (diffHeight / 2));
        }

        /// <summary>
        /// Evento di resize.
        /// </summary>
        protected virtual void supportPanel_Resize(object sender, System.EventArgs e)
        {
            // Hooked to roundedPanel.Resize at the end of InitializeComponent, so overrides also
            // run on every later panel resize.
            this.p_SetLabelsToSize();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Inizializzazione degli oggetti base

        /// <summary>
        /// Metodo di inizializzazione degli oggetti base.
        /// </summary>
        private void InitializeComponent()
        {
            this.roundedPanel = new RoundedCornersPanel();
            this.axisNameLabel = new System.Windows.Forms.Label();

            this.roundedPanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // roundedPanel
            // 
            this.roundedPanel.Background.Color2 = System.Drawing.Color.LightGray;
            this.roundedPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.roundedPanel.Controls.Add(this.axisNameLabel);
            this.roundedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roundedPanel.Location = new System.Drawing.Point(0, 0);
            this.roundedPanel.Name = "supportPanel";
            this.roundedPanel.RoundedCornerRadiusOfCurvature = ((ushort)(5));
            this.roundedPanel.Size = new System.Drawing.Size(327, 58);
            this.roundedPanel.TabIndex = 0;

            // 
            // axisNameLabel
            // 
            this.axisNameLabel.AutoSize = true;
            this.axisNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axisNameLabel.Location = new System.Drawing.Point(8, 8);
            this.axisNameLabel.Name = "axisNameLabel";
            this.axisNameLabel.Size = new System.Drawing.Size(39, 37);
            this.axisNameLabel.TabIndex = 0;
            this.axisNameLabel.Text = "X";
            this.axisNameLabel.DoubleClick += new System.EventHandler(this.p_OnLabelDoubleClick);

            // 
            // CaptionedLabelPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.roundedPanel);
            this.Name = "AxisControlBase";
            this.Size = new System.Drawing.Size(327, 58);
            this.roundedPanel.ResumeLayout(false);
            this.roundedPanel.PerformLayout();
            this.ResumeLayout(false);
            // Hooked after the layout: under Mono ResumeLayout already resizes the panel, before the
            // subclasses have built what their resize handlers move.
            this.roundedPanel.Resize += new System.EventHandler(this.supportPanel_Resize);
        }

        #endregion Inizializzazione degli oggetti base
        #endregion Implementazione di Designer code
    }
}
