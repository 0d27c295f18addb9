/*
 * Shows a five-row numeric readout, each row with a tag label on the left, a current value and a
 * residual value, drawn by Dundas digital seven-segment indicators built in InitializeComponent.
 * Callers push doubles through write-only properties, which look up an indicator by the name given
 * to it at construction and set its Value. Tag text and the visibility of the rotary rows can be
 * changed from any thread: when the caller is off the UI thread, the change is queued with
 * BeginInvoke through delegates held in fields. The constructor must have run InitializeComponent
 * before any setter is used, since all of them dereference the designer-created controls.
 */
namespace ISOCNC.Controls
{
    #region Using directives.
    
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime;
    using System.Windows.Forms;
    
    using Dundas.Gauges.WinControl;
    using System.Runtime.CompilerServices;
    
    #endregion Using directives.
    
    public sealed partial class CoordinatesVisualizer : System.Windows.Forms.UserControl
    {
        #region Fields and properties
        
        /// <summary>
        /// This can be built in the field initializer because UpdateTags is static. It takes the
        /// target label as its first argument, so this one delegate serves all five tag setters.
        /// </summary>
        private LabelTextUpdater m_UpdateTagsHandler = new LabelTextUpdater(UpdateTags);
        /// <summary>
        /// Assigned in the constructor rather than here, because a field initializer cannot refer
        /// to the instance method UpdateRottarysVisibility.
        /// </summary>
        private RotaryVisibilityUpdater m_UpdateRottarysVisibility;
        /// <summary>
        /// Starts true; the shown code only stores and returns it through Initializable.
        /// </summary>
        private bool m_Initializable = true;

        private System.ComponentModel.IContainer components;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer4;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer2;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer7;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer8;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer5;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer6;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer9;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer10;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer11;
        private Dundas.Gauges.WinControl.GaugeContainer m_GaugeContainer12;
        private System.Windows.Forms.Label m_YTagLabel;
        private System.Windows.Forms.Label m_ZTagLabel;
        private System.Windows.Forms.Label m_CTagLabel;
        private System.Windows.Forms.Label m_ATagLabel;
        private System.Windows.Forms.Label m_XTagLabel;

        /// <summary>
        /// Each Current and Residual setter indexes NumericIndicators by a string that must match
        /// the Name given to that indicator in InitializeComponent, so renaming only one side
        /// breaks the lookup. Current values sit in the left column of containers at x 61,
        /// residuals in the right column at x 289, on rows 38 pixels apart. Unlike the tag setters,
        /// these setters do no InvokeRequired check.
        /// </summary>
        public double CurrentX
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer4.NumericIndicators["CurrentXIndicator"].Value = value; }
        }

        public double CurrentY
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer7.NumericIndicators["CurrentYIndicator"].Value = value; }
        }
        
        public double CurrentZ
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer8.NumericIndicators["CurrentZIndicator"].Value = value; }
        }
        
        public double CurrentC
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer5.NumericIndicators["CurrentCIndicator"].Value = value; }
        }
        
        public double CurrentB
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer6.NumericIndicators["CurrentBIndicator"].Value = value; }
        }
        
        /// <summary>
        /// Residual indicators use white digits on black at a smaller font (21.75 against 27.75 for
        /// current values), with the same 8 digits and 3 decimals.
        /// </summary>
        public double ResidualX
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer2.NumericIndicators["ResidualXIndicator"].Value = value; }
        }
        
        public double ResidualY
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer9.NumericIndicators["ResidualYIndicator"].Value = value; }
        }
        
        public double ResidualZ
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer10.NumericIndicators["ResidualZIndicator"].Value = value; }
        }
        
        public double ResidualC
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer11.NumericIndicators["ResidualCIndicator"].Value = value; }
        }
        
        public double ResidualB
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_GaugeContainer12.NumericIndicators["ResidualBIndicator"].Value = value; }
        }

        /// <summary>
        /// Off the UI thread, the new text is queued to the label's thread with BeginInvoke and
        /// applied later by UpdateTags. The setter returns at once, so reading Text right
        /// afterwards may still give the old value. On the UI thread the text is set directly.
        /// </summary>
        public string XTag
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                if (m_XTagLabel.InvokeRequired)
                    m_XTagLabel.BeginInvoke(m_UpdateTagsHandler, new object[] { m_XTagLabel, value });
                else
                    m_XTagLabel.Text = value;
            }
        }
        
        public string YTag
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                if (m_YTagLabel.InvokeRequired)
                    m_YTagLabel.BeginInvoke(m_UpdateTagsHandler, new object[] { m_YTagLabel, value });
                else
                    m_YTagLabel.Text = value;
            }
        }
        
        public string ZTag
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                if (m_ZTagLabel.InvokeRequired)
                    m_ZTagLabel.BeginInvoke(m_UpdateTagsHandler, new object[] { m_ZTagLabel, value });
                else
                    m_ZTagLabel.Text = value;
            }
        }
        
        public string CTag
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                if (m_CTagLabel.InvokeRequired)
                    m_CTagLabel.BeginInvoke(m_UpdateTagsHandler, new object[] { m_CTagLabel, value });
                else
                    m_CTagLabel.Text = value;
            }
        }
        
        public string BTag
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // BTag writes m_ATagLabel, the label in the B row whose designer text is "B". This
                // is the same label that UpdateRottarysVisibility hides together with the B
                // gauges.
                if (m_ATagLabel.InvokeRequired)
                    m_ATagLabel.BeginInvoke(m_UpdateTagsHandler, new object[] { m_ATagLabel, value });
                else
                    m_ATagLabel.Text = value;
            }
        }
        
        public bool Initializable
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_Initializable; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set 
			{ 
                m_Initializable = value; 
            }
        }

        #endregion Fields and properties
        
        #region Inizialize
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Inizialize()
        {
        }
        
        #endregion Inizialize
        
        #region SetAllValuesToZero
        
        /// <summary>
        /// Goes through all ten value setters, so it zeroes both columns of all five rows,
        /// including the B and C rows while they are hidden. Tag labels keep their text.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SetAllValuesToZero()
        {
            CurrentX = 0;
            CurrentY = 0;
            CurrentZ = 0;
            CurrentC = 0;
            CurrentB = 0;
            ResidualX = 0;
            ResidualY = 0;
            ResidualZ = 0;
            ResidualC = 0;
            ResidualB = 0;
        }
        
        #endregion SetAllValuesToZero

        #region UpdateTags
        
        /// <summary>
        /// Target of m_UpdateTagsHandler for queued tag changes. Any exception from setting Text is
        /// caught and dropped, so a queued update that fails has no visible effect and reports
        /// nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void UpdateTags(System.Windows.Forms.Label label, string txt)
        {
            try
            {
                label.Text = txt;
            }
            catch (Exception) { }
        }
        
        #endregion UpdateTags
        
        #region UpdateRottarysVisibility

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void ChangeRotaryAxesVisibleProperty(bool isBOrCPresent)
        {
                    // Checks InvokeRequired on the whole control rather than on one label. On the
                    // queued path the method returns before the rows change; on the direct path
                    // they change before it returns.
                    if (InvokeRequired)
                        BeginInvoke(m_UpdateRottarysVisibility, new object[] {isBOrCPresent});
                    else
                        UpdateRottarysVisibility(isBOrCPresent);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void UpdateRottarysVisibility(bool isBOrCPresent)
        {
            // Shows or hides the B row (containers 6 and 12 with m_ATagLabel) and the C row
            // (containers 5 and 11 with m_CTagLabel) together. The X, Y and Z rows are never
            // touched, so passing false leaves three rows visible.
            if (isBOrCPresent)
            {
                m_GaugeContainer6.Visible = true;
                m_ATagLabel.Visible = true;
                m_GaugeContainer12.Visible = true;

                m_GaugeContainer5.Visible = true;
                m_CTagLabel.Visible = true;
                m_GaugeContainer11.Visible = true;

            }
            else
            {
                m_GaugeContainer6.Visible = false;
                m_ATagLabel.Visible = false;
                m_GaugeContainer12.Visible = false;

                m_GaugeContainer5.Visible = false;
                m_CTagLabel.Visible = false;
                m_GaugeContainer11.Visible = false;
            }
        }

        #endregion UpdateRottarysVisibility

        #region Dispose
        
        /// <summary>
        /// The designer container is disposed only on the Dispose() path and not from a finalizer.
        /// The base class then releases the child controls and the window handle.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        #endregion Dispose
        
        #region Constructors.
        
        /// <summary>
        /// Costruttore che inizializza il controllo
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public CoordinatesVisualizer()
        {
            // This call is required by the Windows Forms designer.
            InitializeComponent();

            // Created after InitializeComponent, so the delegate is ready before any caller can
            // reach ChangeRotaryAxesVisibleProperty on this instance.
            m_UpdateRottarysVisibility = new RotaryVisibilityUpdater(UpdateRottarysVisibility);
        } // CoordinatesVisualizer        
        
        #endregion Constructors.
        
        #region Windows Forms designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
			Dundas.Gauges.WinControl.NumericIndicator numericindicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue1 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator2 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue2 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator3 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue3 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator4 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue4 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator5 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue5 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator6 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue6 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator7 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue7 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator8 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue8 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator9 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue9 = new Dundas.Gauges.WinControl.InputValue();
			Dundas.Gauges.WinControl.NumericIndicator numericindicator10 = new Dundas.Gauges.WinControl.NumericIndicator();
			Dundas.Gauges.WinControl.InputValue inputvalue10 = new Dundas.Gauges.WinControl.InputValue();
			m_GaugeContainer4 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer2 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer7 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer8 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer5 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer6 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer9 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer10 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer11 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_GaugeContainer12 = new Dundas.Gauges.WinControl.GaugeContainer();
			m_XTagLabel = new System.Windows.Forms.Label();
			m_YTagLabel = new System.Windows.Forms.Label();
			m_ZTagLabel = new System.Windows.Forms.Label();
			m_CTagLabel = new System.Windows.Forms.Label();
			m_ATagLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer12)).BeginInit();
			SuspendLayout();
			// 
			// m_GaugeContainer4
			// 
			m_GaugeContainer4.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer4.BackFrame.BackColor = System.Drawing.Color.LightGray;
			m_GaugeContainer4.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			m_GaugeContainer4.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer4.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			m_GaugeContainer4.BackFrame.BorderWidth = 2;
			m_GaugeContainer4.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			m_GaugeContainer4.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer4.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer4.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer4.BackFrame.FrameWidth = 0;
			m_GaugeContainer4.InternalBackgroundPaint = false;
			m_GaugeContainer4.Location = new System.Drawing.Point(61, 4);
			m_GaugeContainer4.Margin = new System.Windows.Forms.Padding(0);
            m_GaugeContainer4.Name = "m_GaugeContainer4";
			numericindicator1.BackColor = System.Drawing.Color.LightGray;
			numericindicator1.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator1.BorderWidth = 0;
			numericindicator1.DecimalColor = System.Drawing.Color.Black;
			numericindicator1.Decimals = 3;
			numericindicator1.DigitColor = System.Drawing.Color.Black;
			numericindicator1.Digits = 8;
			numericindicator1.Font = new System.Drawing.Font("Courier New", 27.75F);
			numericindicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator1.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericindicator1.Location.X = ((float)(0));
			numericindicator1.Location.Y = ((float)(0));
            ((NamedElement)numericindicator1).Name = "CurrentXIndicator";
			numericindicator1.Parent = "";
			numericindicator1.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator1.ShowDecimalPoint = true;
			numericindicator1.ShowLeadingZeros = false;
			numericindicator1.Size.Height = ((float)(100));
			numericindicator1.Size.Width = ((float)(100));
			numericindicator1.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator1.Value = ((double)(0));
			m_GaugeContainer4.NumericIndicators.Add(numericindicator1);
			m_GaugeContainer4.Size = new System.Drawing.Size(216, 37);
			m_GaugeContainer4.TabIndex = 0;
            inputvalue1.Name = "NeedleInputValue";
			m_GaugeContainer4.Values.Add(inputvalue1);
			// 
			// m_GaugeContainer2
			// 
			m_GaugeContainer2.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer2.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer2.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer2.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer2.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer2.BackFrame.FrameWidth = 0;
			m_GaugeContainer2.InternalBackgroundPaint = false;
			m_GaugeContainer2.Location = new System.Drawing.Point(289, 5);
            m_GaugeContainer2.Name = "m_GaugeContainer2";
			numericindicator2.BackColor = System.Drawing.Color.Black;
			numericindicator2.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator2.BorderWidth = 0;
			numericindicator2.DecimalColor = System.Drawing.Color.White;
			numericindicator2.Decimals = 3;
			numericindicator2.DigitColor = System.Drawing.Color.White;
			numericindicator2.Digits = 8;
            numericindicator2.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			numericindicator2.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator2.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			numericindicator2.Location.X = ((float)(0));
			numericindicator2.Location.Y = ((float)(0));
			numericindicator2.Name = "ResidualXIndicator";
			numericindicator2.Parent = "";
			numericindicator2.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator2.ShowDecimalPoint = true;
			numericindicator2.ShowLeadingZeros = false;
			numericindicator2.Size.Height = ((float)(100));
			numericindicator2.Size.Width = ((float)(100));
			numericindicator2.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator2.Value = ((double)(0));
			m_GaugeContainer2.NumericIndicators.Add(numericindicator2);
			m_GaugeContainer2.Size = new System.Drawing.Size(205, 35);
			m_GaugeContainer2.TabIndex = 46;
            inputvalue2.Name = "NeedleInputValue";
			m_GaugeContainer2.Values.Add(inputvalue2);
			// 
			// m_GaugeContainer7
			// 
			m_GaugeContainer7.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer7.BackFrame.BackColor = System.Drawing.Color.LightGray;
			m_GaugeContainer7.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			m_GaugeContainer7.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer7.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			m_GaugeContainer7.BackFrame.BorderWidth = 2;
			m_GaugeContainer7.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			m_GaugeContainer7.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer7.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer7.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer7.BackFrame.FrameWidth = 0;
			m_GaugeContainer7.InternalBackgroundPaint = false;
			m_GaugeContainer7.Location = new System.Drawing.Point(61, 42);
			m_GaugeContainer7.Margin = new System.Windows.Forms.Padding(0);
            m_GaugeContainer7.Name = "m_GaugeContainer7";
			numericindicator3.BackColor = System.Drawing.Color.LightGray;
			numericindicator3.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator3.BorderWidth = 0;
			numericindicator3.DecimalColor = System.Drawing.Color.Black;
			numericindicator3.Decimals = 3;
			numericindicator3.DigitColor = System.Drawing.Color.Black;
			numericindicator3.Digits = 8;
            numericindicator3.Font = new System.Drawing.Font("Courier New", 27.75F);
			numericindicator3.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator3.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericindicator3.Location.X = ((float)(0));
			numericindicator3.Location.Y = ((float)(0));
            ((NamedElement)numericindicator3).Name = "CurrentYIndicator";
			numericindicator3.Parent = "";
			numericindicator3.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator3.ShowDecimalPoint = true;
			numericindicator3.ShowLeadingZeros = false;
			numericindicator3.Size.Height = ((float)(100));
			numericindicator3.Size.Width = ((float)(100));
			numericindicator3.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator3.Value = ((double)(0));
			m_GaugeContainer7.NumericIndicators.Add(numericindicator3);
			m_GaugeContainer7.Size = new System.Drawing.Size(216, 37);
			m_GaugeContainer7.TabIndex = 47;
            inputvalue3.Name = "NeedleInputValue";
			m_GaugeContainer7.Values.Add(inputvalue3);
			// 
			// m_GaugeContainer8
			// 
			m_GaugeContainer8.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer8.BackFrame.BackColor = System.Drawing.Color.LightGray;
			m_GaugeContainer8.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			m_GaugeContainer8.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer8.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			m_GaugeContainer8.BackFrame.BorderWidth = 2;
			m_GaugeContainer8.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			m_GaugeContainer8.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer8.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer8.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer8.BackFrame.FrameWidth = 0;
			m_GaugeContainer8.InternalBackgroundPaint = false;
			m_GaugeContainer8.Location = new System.Drawing.Point(61, 80);
			m_GaugeContainer8.Margin = new System.Windows.Forms.Padding(0);
            m_GaugeContainer8.Name = "m_GaugeContainer8";
			numericindicator4.BackColor = System.Drawing.Color.LightGray;
			numericindicator4.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator4.BorderWidth = 0;
			numericindicator4.DecimalColor = System.Drawing.Color.Black;
			numericindicator4.Decimals = 3;
			numericindicator4.DigitColor = System.Drawing.Color.Black;
			numericindicator4.Digits = 8;
            numericindicator4.Font = new System.Drawing.Font("Courier New", 27.75F);
			numericindicator4.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator4.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericindicator4.Location.X = ((float)(0));
			numericindicator4.Location.Y = ((float)(0));
            ((NamedElement)numericindicator4).Name = "CurrentZIndicator";
			numericindicator4.Parent = "";
			numericindicator4.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator4.ShowDecimalPoint = true;
			numericindicator4.ShowLeadingZeros = false;
			numericindicator4.Size.Height = ((float)(100));
			numericindicator4.Size.Width = ((float)(100));
			numericindicator4.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator4.Value = ((double)(0));
			m_GaugeContainer8.NumericIndicators.Add(numericindicator4);
			m_GaugeContainer8.Size = new System.Drawing.Size(216, 37);
			m_GaugeContainer8.TabIndex = 48;
            inputvalue4.Name = "NeedleInputValue";
			m_GaugeContainer8.Values.Add(inputvalue4);
			// 
			// m_GaugeContainer5
			// 
			m_GaugeContainer5.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer5.BackFrame.BackColor = System.Drawing.Color.LightGray;
			m_GaugeContainer5.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			m_GaugeContainer5.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer5.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			m_GaugeContainer5.BackFrame.BorderWidth = 2;
			m_GaugeContainer5.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			m_GaugeContainer5.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer5.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer5.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer5.BackFrame.FrameWidth = 0;
			m_GaugeContainer5.InternalBackgroundPaint = false;
			m_GaugeContainer5.Location = new System.Drawing.Point(61, 118);
			m_GaugeContainer5.Margin = new System.Windows.Forms.Padding(0);
            m_GaugeContainer5.Name = "m_GaugeContainer5";
			numericindicator5.BackColor = System.Drawing.Color.LightGray;
			numericindicator5.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator5.BorderWidth = 0;
			numericindicator5.DecimalColor = System.Drawing.Color.Black;
			numericindicator5.Decimals = 3;
			numericindicator5.DigitColor = System.Drawing.Color.Black;
			numericindicator5.Digits = 8;
            numericindicator5.Font = new System.Drawing.Font("Courier New", 27.75F);
			numericindicator5.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator5.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericindicator5.Location.X = ((float)(0));
			numericindicator5.Location.Y = ((float)(0));
            ((NamedElement)numericindicator5).Name = "CurrentCIndicator";
			numericindicator5.Parent = "";
			numericindicator5.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator5.ShowDecimalPoint = true;
			numericindicator5.ShowLeadingZeros = false;
			numericindicator5.Size.Height = ((float)(100));
			numericindicator5.Size.Width = ((float)(100));
			numericindicator5.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator5.Value = ((double)(0));
			m_GaugeContainer5.NumericIndicators.Add(numericindicator5);
			m_GaugeContainer5.Size = new System.Drawing.Size(216, 37);
			m_GaugeContainer5.TabIndex = 49;
            inputvalue5.Name = "NeedleInputValue";
			m_GaugeContainer5.Values.Add(inputvalue5);
			// 
			// m_GaugeContainer6
			// 
			m_GaugeContainer6.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer6.BackFrame.BackColor = System.Drawing.Color.LightGray;
			m_GaugeContainer6.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
			m_GaugeContainer6.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer6.BackFrame.BorderColor = System.Drawing.Color.Gainsboro;
			m_GaugeContainer6.BackFrame.BorderWidth = 2;
			m_GaugeContainer6.BackFrame.FrameColor = System.Drawing.Color.DarkGray;
			m_GaugeContainer6.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer6.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer6.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer6.BackFrame.FrameWidth = 0;
			m_GaugeContainer6.InternalBackgroundPaint = false;
			m_GaugeContainer6.Location = new System.Drawing.Point(61, 156);
			m_GaugeContainer6.Margin = new System.Windows.Forms.Padding(0);
            m_GaugeContainer6.Name = "m_GaugeContainer6";
			numericindicator6.BackColor = System.Drawing.Color.LightGray;
			numericindicator6.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator6.BorderWidth = 0;
			numericindicator6.DecimalColor = System.Drawing.Color.Black;
			numericindicator6.Decimals = 3;
			numericindicator6.DigitColor = System.Drawing.Color.Black;
			numericindicator6.Digits = 8;
            numericindicator6.Font = new System.Drawing.Font("Courier New", 27.75F);
			numericindicator6.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator6.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			numericindicator6.Location.X = ((float)(0));
			numericindicator6.Location.Y = ((float)(0));
            ((NamedElement)numericindicator6).Name = "CurrentBIndicator";
			numericindicator6.Parent = "";
			numericindicator6.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator6.ShowDecimalPoint = true;
			numericindicator6.ShowLeadingZeros = false;
			numericindicator6.Size.Height = ((float)(100));
			numericindicator6.Size.Width = ((float)(100));
			numericindicator6.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator6.Value = ((double)(0));
			m_GaugeContainer6.NumericIndicators.Add(numericindicator6);
			m_GaugeContainer6.Size = new System.Drawing.Size(216, 37);
			m_GaugeContainer6.TabIndex = 50;
            inputvalue6.Name = "NeedleInputValue";
			m_GaugeContainer6.Values.Add(inputvalue6);
			// 
			// m_GaugeContainer9
			// 
			m_GaugeContainer9.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer9.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer9.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer9.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer9.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer9.BackFrame.FrameWidth = 0;
			m_GaugeContainer9.InternalBackgroundPaint = false;
			m_GaugeContainer9.Location = new System.Drawing.Point(289, 43);
            m_GaugeContainer9.Name = "m_GaugeContainer9";
			numericindicator7.BackColor = System.Drawing.Color.Black;
			numericindicator7.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator7.BorderWidth = 0;
			numericindicator7.DecimalColor = System.Drawing.Color.White;
			numericindicator7.Decimals = 3;
			numericindicator7.DigitColor = System.Drawing.Color.White;
			numericindicator7.Digits = 8;
            numericindicator7.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			numericindicator7.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator7.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			numericindicator7.Location.X = ((float)(0));
			numericindicator7.Location.Y = ((float)(0));
			numericindicator7.Name = "ResidualYIndicator";
			numericindicator7.Parent = "";
			numericindicator7.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator7.ShowDecimalPoint = true;
			numericindicator7.ShowLeadingZeros = false;
			numericindicator7.Size.Height = ((float)(100));
			numericindicator7.Size.Width = ((float)(100));
			numericindicator7.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator7.Value = ((double)(0));
			m_GaugeContainer9.NumericIndicators.Add(numericindicator7);
			m_GaugeContainer9.Size = new System.Drawing.Size(205, 35);
			m_GaugeContainer9.TabIndex = 51;
            inputvalue7.Name = "NeedleInputValue";
			m_GaugeContainer9.Values.Add(inputvalue7);
			// 
			// m_GaugeContainer10
			// 
			m_GaugeContainer10.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer10.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer10.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer10.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer10.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer10.BackFrame.FrameWidth = 0;
			m_GaugeContainer10.InternalBackgroundPaint = false;
			m_GaugeContainer10.Location = new System.Drawing.Point(289, 81);
            m_GaugeContainer10.Name = "m_GaugeContainer10";
			numericindicator8.BackColor = System.Drawing.Color.Black;
			numericindicator8.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator8.BorderWidth = 0;
			numericindicator8.DecimalColor = System.Drawing.Color.White;
			numericindicator8.Decimals = 3;
			numericindicator8.DigitColor = System.Drawing.Color.White;
			numericindicator8.Digits = 8;
            numericindicator8.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			numericindicator8.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator8.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			numericindicator8.Location.X = ((float)(0));
			numericindicator8.Location.Y = ((float)(0));
			numericindicator8.Name = "ResidualZIndicator";
			numericindicator8.Parent = "";
			numericindicator8.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator8.ShowDecimalPoint = true;
			numericindicator8.ShowLeadingZeros = false;
			numericindicator8.Size.Height = ((float)(100));
			numericindicator8.Size.Width = ((float)(100));
			numericindicator8.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator8.Value = ((double)(0));
			m_GaugeContainer10.NumericIndicators.Add(numericindicator8);
			m_GaugeContainer10.Size = new System.Drawing.Size(205, 35);
			m_GaugeContainer10.TabIndex = 52;
            inputvalue8.Name = "NeedleInputValue";
			m_GaugeContainer10.Values.Add(inputvalue8);
			// 
			// m_GaugeContainer11
			// 
			m_GaugeContainer11.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer11.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer11.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer11.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer11.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer11.BackFrame.FrameWidth = 0;
			m_GaugeContainer11.InternalBackgroundPaint = false;
			m_GaugeContainer11.Location = new System.Drawing.Point(289, 119);
            m_GaugeContainer11.Name = "m_GaugeContainer11";
			numericindicator9.BackColor = System.Drawing.Color.Black;
			numericindicator9.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator9.BorderWidth = 0;
			numericindicator9.DecimalColor = System.Drawing.Color.White;
			numericindicator9.Decimals = 3;
			numericindicator9.DigitColor = System.Drawing.Color.White;
			numericindicator9.Digits = 8;
            numericindicator9.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			numericindicator9.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator9.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			numericindicator9.Location.X = ((float)(0));
			numericindicator9.Location.Y = ((float)(0));
            ((NamedElement)numericindicator9).Name = "ResidualCIndicator";
			numericindicator9.Parent = "";
			numericindicator9.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator9.ShowDecimalPoint = true;
			numericindicator9.ShowLeadingZeros = false;
			numericindicator9.Size.Height = ((float)(100));
			numericindicator9.Size.Width = ((float)(100));
			numericindicator9.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator9.Value = ((double)(0));
			m_GaugeContainer11.NumericIndicators.Add(numericindicator9);
			m_GaugeContainer11.Size = new System.Drawing.Size(205, 35);
			m_GaugeContainer11.TabIndex = 53;
            inputvalue9.Name = "NeedleInputValue";
			m_GaugeContainer11.Values.Add(inputvalue9);
			// 
			// m_GaugeContainer12
			// 
			m_GaugeContainer12.BackColor = System.Drawing.Color.Transparent;
			m_GaugeContainer12.BackFrame.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer12.BackFrame.FrameGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			m_GaugeContainer12.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
			m_GaugeContainer12.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
			m_GaugeContainer12.BackFrame.FrameWidth = 0;
			m_GaugeContainer12.InternalBackgroundPaint = false;
			m_GaugeContainer12.Location = new System.Drawing.Point(289, 157);
            m_GaugeContainer12.Name = "m_GaugeContainer12";
			numericindicator10.BackColor = System.Drawing.Color.Black;
			numericindicator10.BackGradientType = (Dundas.Gauges.WinControl.GradientType)(GradientType.None);
			numericindicator10.BorderWidth = 0;
			numericindicator10.DecimalColor = System.Drawing.Color.White;
			numericindicator10.Decimals = 3;
			numericindicator10.DigitColor = System.Drawing.Color.White;
			numericindicator10.Digits = 8;
            numericindicator10.Font = new System.Drawing.Font("Courier New", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			numericindicator10.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator10.LedDimColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			numericindicator10.Location.X = ((float)(0));
			numericindicator10.Location.Y = ((float)(0));
            ((NamedElement)numericindicator10).Name = "ResidualBIndicator";
			numericindicator10.Parent = "";
			numericindicator10.ResizeMode = Dundas.Gauges.WinControl.ResizeMode.AutoFit;
			numericindicator10.ShowDecimalPoint = true;
			numericindicator10.ShowLeadingZeros = false;
			numericindicator10.Size.Height = ((float)(100));
			numericindicator10.Size.Width = ((float)(100));
			numericindicator10.IndicatorStyle = global::Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
			numericindicator10.Value = ((double)(0));
			m_GaugeContainer12.NumericIndicators.Add(numericindicator10);
			m_GaugeContainer12.Size = new System.Drawing.Size(205, 35);
			m_GaugeContainer12.TabIndex = 54;
            inputvalue10.Name = "NeedleInputValue";
			m_GaugeContainer12.Values.Add(inputvalue10);
			// 
			// m_XTagLabel
			// 
            m_XTagLabel.BackColor = System.Drawing.Color.Transparent;
			m_XTagLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			m_XTagLabel.Location = new System.Drawing.Point(2, 4);
            m_XTagLabel.Name = "m_XLabel";
			m_XTagLabel.Size = new System.Drawing.Size(58, 37);
			m_XTagLabel.TabIndex = 55;
            m_XTagLabel.Text = "X";
			m_XTagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_YTagLabel
			// 
            m_YTagLabel.BackColor = System.Drawing.Color.Transparent;
            m_YTagLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			m_YTagLabel.Location = new System.Drawing.Point(4, 42);
            m_YTagLabel.Name = "m_YLabel";
			m_YTagLabel.Size = new System.Drawing.Size(58, 37);
			m_YTagLabel.TabIndex = 56;
            m_YTagLabel.Text = "Y";
			m_YTagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_ZTagLabel
			// 
            m_ZTagLabel.BackColor = System.Drawing.Color.Transparent;
            m_ZTagLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			m_ZTagLabel.Location = new System.Drawing.Point(4, 80);
            m_ZTagLabel.Name = "m_ZLabel";
			m_ZTagLabel.Size = new System.Drawing.Size(58, 37);
			m_ZTagLabel.TabIndex = 57;
            m_ZTagLabel.Text = "Z";
			m_ZTagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_CTagLabel
			// 
            m_CTagLabel.BackColor = System.Drawing.Color.Transparent;
            m_CTagLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			m_CTagLabel.Location = new System.Drawing.Point(4, 118);
            m_CTagLabel.Name = "m_CLabel";
			m_CTagLabel.Size = new System.Drawing.Size(58, 37);
			m_CTagLabel.TabIndex = 58;
            m_CTagLabel.Text = "C";
			m_CTagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_ATagLabel
			// 
            m_ATagLabel.BackColor = System.Drawing.Color.Transparent;
            m_ATagLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			m_ATagLabel.Location = new System.Drawing.Point(4, 156);
            m_ATagLabel.Name = "m_BLabel";
			m_ATagLabel.Size = new System.Drawing.Size(58, 37);
			m_ATagLabel.TabIndex = 59;
            m_ATagLabel.Text = "B";
			m_ATagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CoordinatesVisualizer
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Transparent;
			Controls.Add(m_ATagLabel);
			Controls.Add(m_CTagLabel);
			Controls.Add(m_ZTagLabel);
			Controls.Add(m_YTagLabel);
			Controls.Add(m_XTagLabel);
			Controls.Add(m_GaugeContainer12);
			Controls.Add(m_GaugeContainer11);
			Controls.Add(m_GaugeContainer10);
			Controls.Add(m_GaugeContainer9);
			Controls.Add(m_GaugeContainer6);
			Controls.Add(m_GaugeContainer5);
			Controls.Add(m_GaugeContainer8);
			Controls.Add(m_GaugeContainer7);
			Controls.Add(m_GaugeContainer2);
			Controls.Add(m_GaugeContainer4);
			Name = "CoordinatesVisualizer";
			Size = new System.Drawing.Size(497, 195);
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_GaugeContainer12)).EndInit();
			ResumeLayout(false);
		}
		
		#endregion Windows Forms designer generated code
    }
}
