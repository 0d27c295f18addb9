/*
 * Shows a register as a caption such as "R05" beside a seven-segment digital gauge inside the
 * rounded panel inherited from CaptionedLabelPanel. The constructor builds the gauge, sets the
 * caption font and a two-digit caption, and subscribes to the base class's label double-click so
 * it can raise it again as RegisterDoubleClick. Setting RegisterIndex or DigitCount rebuilds the
 * caption through GenerateCaptionText. IndicatorValue reads and writes the gauge's indicator by
 * its name "GaugeValue". Each resize of the support panel centres the gauge vertically again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Base;

using LabelControls;

namespace App.RegisterLabels
{
	/// <summary>
	/// This User Control shows the caption of a register and its value in a digital gauge
	/// </summary>
	internal partial class RegisterLabel : CaptionedLabelPanel
	{
		#region  Variables
		/// <summary>
		/// Zero-based register index; the caption shows this value plus one.
		/// </summary>
		private ushort _regIndex;
		/// <summary>
		/// Minimum count of digits for the caption number; the DigitCount setter only accepts 1 to
		/// 3.
		/// </summary>
		private ushort _registerDigits;

		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Hosts the single numeric indicator named "GaugeValue" that IndicatorValue reads and
		/// writes; it is created in InitializeGaugeContainer.
		/// </summary>
		private Dundas.Gauges.WinControl.GaugeContainer _theGaugeContainer;
		#endregion

		#region Events

		/// <summary>
		/// Raised with this control as sender when the caption label is double-clicked, so a
		/// listener can tell which register was chosen.
		/// </summary>
		public event RegisterDoubleClickHandler RegisterDoubleClick;
		private void RegisterLabel_DoubleClickInLabel(object sender, EventArgs e)
		{
			// Skipped when there are no subscribers, since invoking a null delegate would throw.
			if (RegisterDoubleClick != null)//Se qualcuno è interessato a questo evento
				RegisterDoubleClick(this, e);
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Return the string that the caption must have
		/// </summary>
		/// <returns></returns>
		private string GenerateCaptionText()
		{
			// Caption numbering is one-based: index 0 shows as 1 and index 4 as 5.
			string indexAsString = (_regIndex+1).ToString();

			// Pads with leading zeros up to _registerDigits; a number that is already longer is
			// left as it is, e.g. index 999 with 2 digits gives "1000", and an equal length adds
			// no zeros.
			if (indexAsString.Length <= _registerDigits)
			{
				// With 2 digits and index 4, "5" gets one zero and becomes "05", so the caption is
				// "R05".
				indexAsString = new string('0', _registerDigits - indexAsString.Length) + indexAsString;
			}

			//Messaggio da visualizzare
			indexAsString = "R" + indexAsString;

			return indexAsString;
		}
		#endregion

		#region Private Overridden then
		/// <summary>
		/// Center the Gauge inside the SupportPanel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void supportPanel_Resize(object sender, EventArgs e)
		{
			// The base handler runs first, then the gauge is placed against the panel's current
			// height.
			base.supportPanel_Resize(sender, e);
			CenterTheGaugeContainer();
		}
		/// <summary>
		/// The GaugeContainer is in the middle of the Control, keeping the same Left, setting the correct Top
		/// </summary>
		private void CenterTheGaugeContainer()
		{
			// Height left over between the rounded panel and the gauge; half of it plus 2 pixels
			// becomes the gauge's Top, so a panel 36 pixels high and the 27-pixel gauge give 9 / 2
			// + 2 = 6 with integer division. Left is kept unchanged.
			int distanceOfGaugeFromSuppPaneliRight = (this.roundedPanel.Size.Height - this._theGaugeContainer.Size.Height);
			this._theGaugeContainer.Location = new
				System.Drawing.Point(
				this._theGaugeContainer.Location.X,
				distanceOfGaugeFromSuppPaneliRight / 2 + 2);
		}
		#endregion

		#region Public Overridden
		/// <summary>
		/// Overridden ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Reports the raw zero-based index, not the one-based number shown in the caption.
			string indexAsString = "IndexDelRegistro=" + _regIndex;
			string valoreAsString = "Valore=" + IndicatorValue.ToString();

			return "MIUserControl{" + indexAsString + ", " + valoreAsString;
		}
		#endregion

		#region Public Properties

		[DefaultValue(typeof(ushort), "0"), Description("Indice del registro.")]
		public ushort RegisterIndex
		{
			get
			{
				return _regIndex;
			}
			set
			{
				_regIndex = value;

				// The caption is rebuilt straight away so the shown number follows the new index.
				LabelText = GenerateCaptionText();
				// In the designer a repaint is requested at once so the new caption appears.
				if (DesignMode)
					Invalidate();
			}
		}
		/// <summary>
		/// Return or set the value of the register
		/// </summary>
		[Browsable(false), DefaultValue((double)0)]
		public double IndicatorValue
		{
			get
			{
				// The indicator is looked up by name on each access; the name must match the one
				// set in InitializeGaugeContainer.
				return _theGaugeContainer.NumericIndicators["GaugeValue"].Value;
			}
			set
			{
				_theGaugeContainer.NumericIndicators["GaugeValue"].Value = value;
			}
		}
		[DefaultValue(typeof(ushort), "2"), Description("Numero minimo di cifre per il numero del registro visualizato nella label.")]
		public ushort DigitCount
		{
			get
			{
				return _registerDigits;
			}
			set
			{
				// Values outside 1 to 3 throw. An unchanged value returns before the caption is
				// rebuilt.
				if (value < 1 || value > 3) throw new Exception("b_NumberOfDigits");
				if (value == _registerDigits) return;
				else
				{
					_registerDigits = value;
					LabelText = GenerateCaptionText();
					if (DesignMode)
						Invalidate();
				}
			}
		}
		#endregion
		#region Constructors

		public RegisterLabel()
			: base()
		{

			// The gauge is built first because CenterTheGaugeContainer, called at the end of this
			// constructor, reads its size.
			InitializeGaugeContainer();

			// Default Caption
			this.LabelText = "R0001=";
			this.LabelFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
			// Set on the field before GenerateCaptionText runs, so for index 0 the default caption
			// becomes "R01" and replaces the text set just above.
			_registerDigits = 2;
			this.LabelText = GenerateCaptionText();
			// Routes the base label's double-click to RegisterDoubleClick.
			this.LabelDoubleClick +=
				new LabelDoubleClickHandler(RegisterLabel_DoubleClickInLabel);
			CenterTheGaugeContainer();
		}
		/// <summary>
		/// Creates the control for the given register
		/// </summary>
		/// <param name="theRegIndex"></param>
		public RegisterLabel(ushort theRegIndex)
			: this()
		{
			// Goes through the property so the caption is generated for the given index.
			this.RegisterIndex = theRegIndex;
		}
		#endregion
		#region Dispose and Utilities
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeGaugeContainer()
		{
			
			// The indicator is configured here and then added to the container's NumericIndicators
			// collection.
			Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
			this._theGaugeContainer = new Dundas.Gauges.WinControl.GaugeContainer();
			((System.ComponentModel.ISupportInitialize)(this._theGaugeContainer)).BeginInit();
			// BeginInit and EndInit bracket the container's setup, and SuspendLayout and
			// ResumeLayout hold off layout until the gauge is added to roundedPanel.
			this.SuspendLayout();
			// 
			// _theGaugeContainer
			// 
			this._theGaugeContainer.BackColor = System.Drawing.Color.Transparent;
			// 
			// scaleBackground1
			// 
			this._theGaugeContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this._theGaugeContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
			this._theGaugeContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			this._theGaugeContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			this._theGaugeContainer.BackFrame.FrameWidth = 0F;
			this._theGaugeContainer.InternalBackgroundPaint = false;
			this._theGaugeContainer.Location = new System.Drawing.Point(51, 6);
			this._theGaugeContainer.Name = "_theGaugeContainer";
			// 
			// numericIndicator1
			// 
			numericIndicator1.BackColor = System.Drawing.Color.Black;
			numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
			numericIndicator1.BorderWidth = 0;
			numericIndicator1.DecimalColor = System.Drawing.Color.White;
			// Eight digits with three decimals, shown as white seven-segment digits on black with
			// leading zeros hidden.
			numericIndicator1.Decimals = 3;
			numericIndicator1.DigitColor = System.Drawing.Color.White;
			numericIndicator1.Digits = 8;
			numericIndicator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator1.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			numericIndicator1.Location.X = 0F;
			numericIndicator1.Location.Y = 0F;
			// IndicatorValue finds this indicator by this name.
			numericIndicator1.Name = "GaugeValue";
			numericIndicator1.Parent = "";
			numericIndicator1.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericIndicator1.ShowDecimalPoint = true;
			numericIndicator1.ShowLeadingZeros = false;
			numericIndicator1.Size.Height = 100F;
			numericIndicator1.Size.Width = 100F;
			numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericIndicator1.Value = 0D;
			this._theGaugeContainer.NumericIndicators.Add(numericIndicator1);
			// This 126 by 27 size is what CenterTheGaugeContainer subtracts from the panel height.
			this._theGaugeContainer.Size = new System.Drawing.Size(126, 27);
			this._theGaugeContainer.TabIndex = 1;
			// 
			// RegisterLabel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			// The gauge sits inside roundedPanel, whose height the centring uses.
			this.roundedPanel.Controls.Add(this._theGaugeContainer);
			this.Name = "UC_ModelessInput";
			this.Size = new System.Drawing.Size(182, 36);
			((System.ComponentModel.ISupportInitialize)(this._theGaugeContainer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
