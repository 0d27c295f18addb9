/*
 * Shows one value on a seven-segment Dundas numeric indicator (8 digits, 3 decimals, sign only
 * when negative) placed in the rounded panel inherited from CaptionedLabelPanel, beside its
 * caption label. Callers push values through SetIndicatorValue. On each panel resize, the base
 * handler re-centres the caption and this class then re-centres the gauge vertically.
 */
using System.Windows.Forms;

using Dundas.Gauges.WinControl;

namespace GaugeControls
{
    /// <summary>
    /// Lettore di coordinate.
    /// </summary>
    internal class NumericGaugePanel : LabelControls.CaptionedLabelPanel
    {
        private System.ComponentModel.IContainer components;
        private GaugeContainer gaugeContainer;

        #region Interfaccia e proprietà pubbliche

        /// <summary>
        /// Metodo di assegnazione del valore per il visualizzatore di valori.
        /// </summary>
        public void SetIndicatorValue(double value)
        {
            // The lookup key must match the Name given to the indicator in InitializeComponent, or
            // the indicator is not found.
            this.gaugeContainer.NumericIndicators["_numericIndicator"].Value = value;
        }
        #endregion Interfaccia e proprietà pubbliche

        #region Implementazione di Designer code

        /// <summary>
        /// Costruttore standard.
        /// </summary>
        public NumericGaugePanel()
        {
            this.InitializeComponent();
            this.LabelText = "X";
        }

        /// <summary>
        /// Adattamento alla larghezza del pannello di supporto.
        /// </summary>
        private void p_SetToSize()
        {
            int diffHeight = base.roundedPanel.Size.Height - this.gaugeContainer.Size.Height;
            // Centres vertically and adds 2 px while keeping the X position: with a panel height
            // of 51 and a gauge height of 35, this gives (16 / 2) + 2 = 10.
            this.gaugeContainer.Location = new System.Drawing.Point(this.gaugeContainer.Location.X, (diffHeight / 2) + 2);
        }

        /// <summary>
        /// Evento di resize.
        /// </summary>
        protected override void supportPanel_Resize(object sender, System.EventArgs e)
        {
            base.supportPanel_Resize(sender, e);
            // The base call first re-centres the caption label, then the gauge is placed.
            this.p_SetToSize();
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
            NumericIndicator numericIndicator = new NumericIndicator();
            this.gaugeContainer = new GaugeContainer();

            base.roundedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer)).BeginInit();

            this.SuspendLayout();
            // 
            // roundedPanel
            // 
            base.roundedPanel.Background.Color2 = System.Drawing.Color.LightGray;
            base.roundedPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            base.roundedPanel.Controls.Add(this.gaugeContainer);
            base.roundedPanel.Size = new System.Drawing.Size(252, 51);
            base.roundedPanel.Controls.SetChildIndex(this.gaugeContainer, 0);

            // 
            // gaugeContainer
            // 
            this.gaugeContainer.BackColor = System.Drawing.Color.Transparent;
            this.gaugeContainer.BackFrame.BackColor = System.Drawing.Color.LightGray;
            this.gaugeContainer.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
            this.gaugeContainer.BackFrame.BackGradientType = GradientType.None;
            this.gaugeContainer.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
            this.gaugeContainer.BackFrame.BorderWidth = 2;
            this.gaugeContainer.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
            this.gaugeContainer.BackFrame.FrameGradientType = GradientType.None;
            this.gaugeContainer.BackFrame.FrameShape = BackFrameShape.Rectangular;
            this.gaugeContainer.BackFrame.FrameStyle = BackFrameStyle.None;
            this.gaugeContainer.BackFrame.FrameWidth = 0F;
            this.gaugeContainer.InternalBackgroundPaint = false;
            this.gaugeContainer.Location = new System.Drawing.Point(50, 8);
            this.gaugeContainer.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeContainer.Name = "gaugeContainerDX";

            numericIndicator.BackColor = System.Drawing.Color.LightGray;
            numericIndicator.BackGradientType = GradientType.None;
            numericIndicator.BorderWidth = 0;
            numericIndicator.DecimalColor = System.Drawing.Color.Black;
            numericIndicator.Decimals = 3;
            numericIndicator.DigitColor = System.Drawing.Color.Black;
            numericIndicator.Digits = 8;
            numericIndicator.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F);
            numericIndicator.IndicatorStyle = NumericIndicatorStyle.Digital7Segment;
            numericIndicator.LedDimColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
            numericIndicator.Location.X = 0F;
            numericIndicator.Location.Y = 0F;
            numericIndicator.Name = "_numericIndicator";
            numericIndicator.Parent = "";
            numericIndicator.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
            numericIndicator.ShowDecimalPoint = true;
            numericIndicator.ShowLeadingZeros = false;
            numericIndicator.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
            numericIndicator.Size.Height = 100F;
            numericIndicator.Size.Width = 100F;
            numericIndicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            numericIndicator.Value = 0;

            this.gaugeContainer.NumericIndicators.Add(numericIndicator);
            this.gaugeContainer.Size = new System.Drawing.Size(190, 35);
            this.gaugeContainer.TabIndex = 0;

            // 
            // NumericGaugePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CoordinateDisplayer";
            this.Size = new System.Drawing.Size(252, 51);
            base.roundedPanel.ResumeLayout(false);
            base.roundedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeContainer)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Inizializzazione degli oggetti base
        #endregion Implementazione di Designer code
    }
}
