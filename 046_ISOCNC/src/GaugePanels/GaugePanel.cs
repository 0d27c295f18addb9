/*
 * Shows three seven-segment numeric indicators, one, two and three digits wide, each inside its
 * own gauge container on the captioned panel's rounded panel. The nested GaugeValues reads and
 * writes the indicator values by finding each indicator by the name it is given in
 * InitializeComponent. The Values accessor is created only after InitializeComponent, so the
 * containers already exist when any setter runs. On resize the containers keep their X positions
 * and are moved vertically to sit centred.
 */
namespace GaugePanels
{
	using System.Drawing;
	using System.Windows.Forms;
	using System;
	using Dundas.Gauges.WinControl;

	class GaugePanel : LabelControls.CaptionedLabelPanel
	{
		/// <summary>
		/// Looks up each indicator by its string name, so renaming an indicator in
		/// InitializeComponent breaks these accessors at runtime rather than at compile time.
		/// </summary>
		public class GaugeValues
		{
			// names of the other version that MachineStatusVisualizer calls: head, tool holder, tool
			public void SetMachineHeadValue( ushort value ) { SetFirstValue( value ); }
			public void SetToolHolderValue( ushort value ) { SetSecondValue( value ); }
			public void SetToolValue( ushort value ) { SetThirdValue( value ); }
			public ushort GetFirstValue()
			{
				return (ushort)panel.firstContainer.NumericIndicators[ "numericIndicatorKeys" ].Value;
			}

			public void SetFirstValue( ushort value )
			{
				panel.firstContainer.NumericIndicators[ "numericIndicatorKeys" ].Value = value;
			}

			public ushort GetSecondValue()
			{
				return (ushort)panel.secondContainer.NumericIndicators[ "numericIndicatorMValues" ].Value;
			}

			public void SetSecondValue( ushort value )
			{
				panel.secondContainer.NumericIndicators[ "numericIndicatorMValues" ].Value = value;
			}

			public ushort GetThirdValue()
			{
				return (ushort)panel.thirdContainer.NumericIndicators[ "numericIndicatorSpindleSpeed" ].Value;
			}

			public void SetThirdValue( ushort value )
			{
				panel.thirdContainer.NumericIndicators[ "numericIndicatorSpindleSpeed" ].Value = value;
			}

			private GaugePanel panel;

			public GaugeValues( GaugePanel owner )
			{
				panel = owner;
			}
		}

		private GaugeValues values;
		[System.ComponentModel.Browsable( false )]
		public GaugeValues Values {
			get {
				return values;
			}
		}

		private System.ComponentModel.IContainer components;

		public GaugePanel()
		{
			InitializeComponent();

			LabelText = "RCPReportAndCyclesPanel";

			// Built after InitializeComponent because its accessors go through the owner's
			// container fields.
			values = new GaugeValues( this );
		}

		private GaugeContainer firstContainer;
		private GaugeContainer secondContainer;
		private GaugeContainer thirdContainer;

		private void CenterContainers()
		{
			// All three containers are 35 high, so one free height serves all three. For example,
			// a rounded panel 45 high gives a free height of 10, and 10 / 2 + 2 puts each
			// container at Y = 7.
			int freeHeight = roundedPanel.Size.Height - firstContainer.Size.Height;
			firstContainer.Location = new Point( firstContainer.Location.X, freeHeight / 2 + 2 );
			secondContainer.Location = new Point( secondContainer.Location.X, freeHeight / 2 + 2 );
			thirdContainer.Location = new Point( thirdContainer.Location.X, freeHeight / 2 + 2 );
		}

		protected override void supportPanel_Resize( object sender, EventArgs e )
		{
			// Runs the base handler first, then re-centres against the rounded panel's height at
			// that moment.
			base.supportPanel_Resize( sender, e );

			CenterContainers();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.firstContainer = new Dundas.Gauges.WinControl.GaugeContainer();
			this.secondContainer = new Dundas.Gauges.WinControl.GaugeContainer();
			this.thirdContainer = new Dundas.Gauges.WinControl.GaugeContainer();
			((System.ComponentModel.ISupportInitialize)(this.firstContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.secondContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thirdContainer)).BeginInit();
			this.SuspendLayout();
			this.firstContainer.BackColor = System.Drawing.Color.Transparent;
			// 
			// This container's back-frame
			// 
			this.firstContainer.BackFrame.BackColor = System.Drawing.Color.LightGray;
			this.firstContainer.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			this.firstContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.firstContainer.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			this.firstContainer.BackFrame.BorderWidth = 2;
			this.firstContainer.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			this.firstContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.firstContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			this.firstContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			this.firstContainer.BackFrame.FrameWidth = 0F;
			this.firstContainer.InternalBackgroundPaint = false;
			this.firstContainer.Location = new System.Drawing.Point(47, 8);
			this.firstContainer.Margin = new System.Windows.Forms.Padding(0);
			this.firstContainer.Name = b.StringTable.yr( 5436 );
			// 
			// This container's numeric indicators
			// 
			Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
			numericIndicator1.BackColor = System.Drawing.Color.LightGray;
			numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			numericIndicator1.BorderWidth = 0;
			numericIndicator1.DecimalColor = System.Drawing.Color.Black;
			numericIndicator1.Decimals = 0;
			numericIndicator1.DigitColor = System.Drawing.Color.Black;
			numericIndicator1.Digits = 1;
			numericIndicator1.Font = new System.Drawing.Font(b.StringTable.yr( 1126 ), 27.75F);
			numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator1.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericIndicator1.Location.X = 0F;
			numericIndicator1.Location.Y = 0F;
			numericIndicator1.Name = "numericIndicatorKeys";
			numericIndicator1.Parent = "";
			numericIndicator1.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericIndicator1.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
			numericIndicator1.Size.Height = 100F;
			numericIndicator1.Size.Width = 100F;
			numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator1.Value = 0;
			this.firstContainer.NumericIndicators.Add( numericIndicator1 );
			// 
			// This container's others
			// 
			this.firstContainer.Size = new System.Drawing.Size(24, 35);
			this.firstContainer.TabIndex = 4;
			this.secondContainer.BackColor = System.Drawing.Color.Transparent;
			// 
			// This container's back-frame
			// 
			this.secondContainer.BackFrame.BackColor = System.Drawing.Color.LightGray;
			this.secondContainer.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			this.secondContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.secondContainer.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			this.secondContainer.BackFrame.BorderWidth = 2;
			this.secondContainer.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			this.secondContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.secondContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			this.secondContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			this.secondContainer.BackFrame.FrameWidth = 0F;
			this.secondContainer.InternalBackgroundPaint = false;
			this.secondContainer.Location = new System.Drawing.Point(94, 8);
			this.secondContainer.Margin = new System.Windows.Forms.Padding(0);
			this.secondContainer.Name = b.StringTable.yr( 5502 );
			// 
			// This container's numeric indicators
			// 
			Dundas.Gauges.WinControl.NumericIndicator numericIndicator2 = new Dundas.Gauges.WinControl.NumericIndicator();
			numericIndicator2.BackColor = System.Drawing.Color.LightGray;
			numericIndicator2.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			numericIndicator2.BorderWidth = 0;
			numericIndicator2.DecimalColor = System.Drawing.Color.Black;
			numericIndicator2.Decimals = 0;
			numericIndicator2.DigitColor = System.Drawing.Color.Black;
			numericIndicator2.Digits = 2;
			numericIndicator2.Font = new System.Drawing.Font(b.StringTable.yr( 1126 ), 27.75F);
			numericIndicator2.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator2.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericIndicator2.Location.X = 0F;
			numericIndicator2.Location.Y = 0F;
			numericIndicator2.Name = "numericIndicatorMValues";
			numericIndicator2.Parent = "";
			numericIndicator2.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericIndicator2.ShowLeadingZeros = false;
			numericIndicator2.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
			numericIndicator2.Size.Height = 100F;
			numericIndicator2.Size.Width = 100F;
			numericIndicator2.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator2.Value = 0;
			this.secondContainer.NumericIndicators.Add( numericIndicator2 );
			// 
			// This container's others
			// 
			this.secondContainer.Size = new System.Drawing.Size(49, 35);
			this.secondContainer.TabIndex = 6;
			this.thirdContainer.BackColor = System.Drawing.Color.Transparent;
			// 
			// This container's back-frame
			// 
			this.thirdContainer.BackFrame.BackColor = System.Drawing.Color.LightGray;
			this.thirdContainer.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			this.thirdContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.thirdContainer.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			this.thirdContainer.BackFrame.BorderWidth = 2;
			this.thirdContainer.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			this.thirdContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this.thirdContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			this.thirdContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			this.thirdContainer.BackFrame.FrameWidth = 0F;
			this.thirdContainer.InternalBackgroundPaint = false;
			this.thirdContainer.Location = new System.Drawing.Point(166, 8);
			this.thirdContainer.Margin = new System.Windows.Forms.Padding(0);
			this.thirdContainer.Name = b.StringTable.yr( 5592 );
			// 
			// This container's numeric indicators
			// 
			Dundas.Gauges.WinControl.NumericIndicator numericIndicator3 = new Dundas.Gauges.WinControl.NumericIndicator();
			numericIndicator3.BackColor = System.Drawing.Color.LightGray;
			numericIndicator3.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			numericIndicator3.BorderWidth = 0;
			numericIndicator3.DecimalColor = System.Drawing.Color.Black;
			numericIndicator3.Decimals = 0;
			numericIndicator3.DigitColor = System.Drawing.Color.Black;
			numericIndicator3.Digits = 3;
			numericIndicator3.Font = new System.Drawing.Font(b.StringTable.yr( 1126 ), 27.75F);
			numericIndicator3.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator3.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericIndicator3.Location.X = 0F;
			numericIndicator3.Location.Y = 0F;
			numericIndicator3.Name = "numericIndicatorSpindleSpeed";
			numericIndicator3.Parent = "";
			numericIndicator3.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericIndicator3.ShowLeadingZeros = false;
			numericIndicator3.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
			numericIndicator3.Size.Height = 100F;
			numericIndicator3.Size.Width = 100F;
			numericIndicator3.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator3.Value = 0;
			this.thirdContainer.NumericIndicators.Add( numericIndicator3 );
			// 
			// This container's others
			// 
			this.thirdContainer.Size = new System.Drawing.Size(72, 35);
			this.thirdContainer.TabIndex = 7;
			// 
			// ReportAndCyclesPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.roundedPanel.Controls.Add(this.firstContainer);
			this.roundedPanel.Controls.Add(this.secondContainer);
			this.roundedPanel.Controls.Add(this.thirdContainer);
			this.Name = "ReportAndCyclesPanel";
			this.Size = new System.Drawing.Size(245, 49);
			this.roundedPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.firstContainer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.secondContainer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thirdContainer)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
