/*
 * Shows one output value on a five-digit seven-segment gauge with no decimals, placed inside the
 * inherited rounded panel under a caption that starts as "STATUS". The constructor builds and
 * styles the gauge, and callers push new numbers through SetValue. Each resize of the support
 * panel centres the gauge vertically in the same way as RegisterLabel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using RalneVo.Base;

using LabelControls;

namespace App.ValueDisplays
{
	/// <summary>
	/// Shows an output value in a digital gauge.
	/// </summary>
	internal class ValueDisplay : CaptionedLabelPanel
	{	
		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Hosts the single indicator named "gaugeContainer1_Output" that SetValue writes to.
		/// </summary>
		private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer1;

		#region Private Methods
		
		/// <summary>
		/// The GaugeContainer is in the middle of the Control, keeping the same Left, setting the correct Top
		/// </summary>
		private void CenterTheGaugeContainer()
		{
			// Height left over between the panel and the gauge; half of it plus 2 becomes Top, so
			// a 48-pixel panel and the 35-pixel gauge give 13 / 2 + 2 = 8 with integer division.
			// Left is kept unchanged.
			int distanceOfGaugeFromSuppPaneliRight = (this.roundedPanel.Size.Height - this.gaugeContainer1.Size.Height);
			this.gaugeContainer1.Location = new Point(gaugeContainer1.Location.X,
				distanceOfGaugeFromSuppPaneliRight / 2 + 2);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Show the Output Value.
		/// </summary>
		/// <param name="valore"></param>
		public void SetValue(double valore)
		{
			// The indicator is found by the name set in InitializeGaugeContainer; it is configured
			// with zero decimals and no sign.
			this.gaugeContainer1.NumericIndicators["gaugeContainer1_Output"].Value = valore;
		}
		#endregion

		#region Private Overridden Then
		/// <summary>
		/// Center the Gauge inside the SupportPanel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void supportPanel_Resize(object sender, EventArgs e)
		{
			// The base handler runs first, then the gauge is centred against the panel's current
			// height.
			base.supportPanel_Resize(sender, e);
			CenterTheGaugeContainer();
		}		
		#endregion
		/// <summary>
		/// Initialize the gauge and the default caption
		/// </summary>
		public ValueDisplay():base()
		{
			// The gauge is built before the caption is set. CenterTheGaugeContainer is not called
			// here, so the gauge starts at its set location (50, 7) until the support panel is
			// resized.
			InitializeGaugeContainer();
			this.LabelText = "STATUS";
		}
		#region Dispose and Utilities
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeGaugeContainer()
		{
			this.gaugeContainer1 = new Dundas.Gauges.WinControl.GaugeContainer();
			// The panel's layout is suspended as well because its size and children change below.
			this.roundedPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gaugeContainer1)).BeginInit();
			this.SuspendLayout();
			// 
			// roundedPanel
			// 
			this.roundedPanel.Background.Color2 = System.Drawing.Color.LightGray;
			this.roundedPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
			this.roundedPanel.Controls.Add(this.gaugeContainer1);
			// The panel is given the same 184 by 48 size as the whole control.
			this.roundedPanel.Size = new System.Drawing.Size(184, 48);
			// Index 0 puts the gauge at the front of the panel's z-order, so it is drawn above the
			// panel's other children.
			this.roundedPanel.Controls.SetChildIndex(this.gaugeContainer1, 0);
			// 
			// gaugeContainer1
			// 
			this.gaugeContainer1.BackColor = System.Drawing.Color.Transparent;
			// 
			// backFrame1
			// 
			this.gaugeContainer1.BackFrame.BackColor = System.Drawing.Color.LightGray;
			this.gaugeContainer1.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			this.gaugeContainer1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.gaugeContainer1.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			this.gaugeContainer1.BackFrame.BorderWidth = 2;
			this.gaugeContainer1.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			this.gaugeContainer1.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.gaugeContainer1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			this.gaugeContainer1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			this.gaugeContainer1.BackFrame.FrameWidth = 0F;
			this.gaugeContainer1.InternalBackgroundPaint = false;
			this.gaugeContainer1.Location = new System.Drawing.Point(50, 7);
			this.gaugeContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.gaugeContainer1.Name = "gaugeContainer1";
			// 
			// numericIndicator1
			// 
			Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
			numericIndicator1.BackColor = System.Drawing.Color.LightGray;
			numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			numericIndicator1.BorderWidth = 0;
			numericIndicator1.DecimalColor = System.Drawing.Color.Black;
			// Five whole digits in black on light gray, with no leading zeros and no sign.
			numericIndicator1.Decimals = 0;
			numericIndicator1.DigitColor = System.Drawing.Color.Black;
			numericIndicator1.Digits = 5;
			numericIndicator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F);
			numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			// Unlit segments are drawn in black with alpha 20, so they show only faintly.
			numericIndicator1.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericIndicator1.Location.X = 0F;
			numericIndicator1.Location.Y = 0F;
			// SetValue looks up this indicator by this name.
			numericIndicator1.Name = "gaugeContainer1_Output";
			numericIndicator1.Parent = "";
			numericIndicator1.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericIndicator1.ShowLeadingZeros = false;
			numericIndicator1.ShowSign = Dundas.Gauges.WinControl.ShowSign.None;
			numericIndicator1.Size.Height = 100F;
			numericIndicator1.Size.Width = 100F;
			numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator1.Value = 0D;
			this.gaugeContainer1.NumericIndicators.Add(numericIndicator1);
			// This 118 by 35 size is what CenterTheGaugeContainer subtracts from the panel height.
			this.gaugeContainer1.Size = new System.Drawing.Size(118, 35);
			this.gaugeContainer1.TabIndex = 2;
			// 
			// ValueDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "UC_ModelessOutput";
			this.Size = new System.Drawing.Size(184, 48);
			this.roundedPanel.ResumeLayout(false);
			// Layout runs on the panel once its setup is complete.
			this.roundedPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gaugeContainer1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
