/*
 * Lets an operator enter ISO lines by hand in an ISOLinesManager editor, with a column of four
 * image buttons for start, stop, end and step beside it. The control keeps no line list of its
 * own: ISOLines, ExecutionISOLineIndex and Mode all pass straight through to the manager, and the
 * public add and clear methods call it as well. The buttons are exposed as one group through
 * SSESButtons so outside code can reach them. Setting Mode applies again which of the start and
 * step buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Base;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.ScintillaNET;

using ISOCNC.ISOFileManagement;

using ISOCNC.Controls.Properties;

namespace ISOCNC.Controls
{
    /// <summary>
    /// Manual data input control: an ISO line editor with start, stop, end and step buttons
    /// </summary>
    public sealed class MDIControl : UserControl
    {
        /// <summary>
        /// Private storage for the SSESButtons Property
        /// </summary>
        private MDISSESButtons theSSESButtons;
        /// <summary>
        /// Tho ISOLines Property is exposed only as ReadOnly; this because we dont want the MDIControl to accept external Setting(s). The methods that add ISO lines
        /// are defined instead.
        /// </summary>
        [Browsable(false)]
        public SimpleLinesCollection ISOLines
        {
            get
            {
                // Returns the manager's own collection; lines are added or cleared through the
                // public methods below.
                return isoLinesManager.ISOLines;
            }
        }

        private System.ComponentModel.IContainer components;

        #region New Graphical Version Controls to change the style
        /// <summary>
        /// panel1 holds both the editor and panel2; panel2 holds the four buttons.
        /// </summary>
        private RoundedCornersPanel panel1;
        private RoundedCornersPanel panel2;

        #region Start-Stop-End-Step Buttons
        private RCPImageButton buttonStart;
        private RCPImageButton buttonStop;
        private RCPImageButton buttonEnd;
        private RCPImageButton buttonStep;
        #endregion
        /// <summary>
        /// Owns the lines, the execution index and the interaction mode that the public members
        /// pass through to.
        /// </summary>
        private ISOLinesManager isoLinesManager;
        #endregion
        #region Public Properties
        public MDISSESButtons SSESButtons
        {
            get
            {
                return theSSESButtons;
            }
        }
        #endregion

        public MDIControl()
            : base()
        {
            InitializeComponent();

            // Built after InitializeComponent because the buttons it wraps are created there; the
            // order is start, stop, end, step.
            this.theSSESButtons = new MDISSESButtons(buttonStart
                , buttonStop
                , buttonEnd
                , buttonStep);

            // Applies the initial mode set in InitializeComponent, AutoallInteractionDisabled, so
            // start and step begin disabled.
            ChangeClickabilityBasedOnMode();
        }

        #region Mode Handling

        /// <summary>
        /// This metod change the clickability of the buttons using the current state of the ISOLinesManager
        /// </summary>
        private void ChangeClickabilityBasedOnMode()
        {
            // Only start and step are switched; stop and end keep their current Enabled state. Any
            // other mode value leaves all four buttons unchanged.
            switch (this.isoLinesManager.Mode)
            {
                case InteractionMode.AutoallInteractionDisabled:
                    {
                        // There is no possibility to Start Execute if mode state is AutoallInteractionDisabled
                        this.buttonStart.Enabled = false;
                        this.buttonStep.Enabled = false;
                    }
                    break;
                case InteractionMode.AutoallInteractionEnabled:
                    {
                        this.buttonStart.Enabled = true;
                        this.buttonStep.Enabled = true;
                    }
                    break;
                case InteractionMode.Manual:
                    {
                        this.buttonStart.Enabled = true;
                        this.buttonStep.Enabled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Centres the button panel horizontally in panel1 and keeps its Top; with widths 706 and
        /// 66 the new X is (706 - 66) / 2 = 320.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            this.panel2.Location = new Point(
                (this.panel1.Width - this.panel2.Width) / 2,
                this.panel2.Location.Y);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clears the lines and then adds one. Any exception from either call becomes false, and if
        /// the add fails after the clear has succeeded, the list stays empty.
        /// </summary>
        public bool RemoveAllAndAddIsoLine(string isoLine)
        {
            try
            {
                this.isoLinesManager.ClearISOFile();
                return this.isoLinesManager.AddISOLineAfterSelected(isoLine);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Exceptions from the manager reach the caller here, unlike in the other two methods.
        /// </summary>
        public bool AddIsoLineAfterSelected(string isoLine)
        {
            return this.isoLinesManager.AddISOLineAfterSelected(isoLine);
        }
        /// <summary>
        /// Returns false only when ClearISOFile throws.
        /// </summary>
        public bool RemoveAllIsoLines()
        {
            try
            {
                this.isoLinesManager.ClearISOFile();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Class Trimmings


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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new RoundedCornersPanel();
            this.isoLinesManager = new ISOLinesManager();
            this.panel2 = new RoundedCornersPanel();
            this.buttonStart = new RCPImageButton();
            this.buttonStop = new RCPImageButton();
            this.buttonEnd = new RCPImageButton();
            this.buttonStep = new RCPImageButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Background.Color2 = System.Drawing.Color.LightGray;
            this.panel1.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.isoLinesManager);
            this.panel1.Location = new System.Drawing.Point(2, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(706, 350);
            this.panel1.TabIndex = 5;
            // 
            // isoLinesManager
            // 
            this.isoLinesManager.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.isoLinesManager.BackColor = System.Drawing.Color.Transparent;
            this.isoLinesManager.Location = new System.Drawing.Point(68, 3);
            this.isoLinesManager.Mode = ISOCNC.ISOFileManagement.InteractionMode.AutoallInteractionDisabled;
            this.isoLinesManager.Name = "isoLinesManager";
            this.isoLinesManager.Size = new System.Drawing.Size(635, 346);
            this.isoLinesManager.TabIndex = 0;
            this.isoLinesManager.Usage = RalneVo.Base.UsageMode.Default;

            
            // 
            // panel2
            // 
            this.panel2.Background.Color1 = System.Drawing.Color.Gray;
            this.panel2.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.panel2.Controls.Add(this.buttonStart);
            this.panel2.Controls.Add(this.buttonStop);
            this.panel2.Controls.Add(this.buttonEnd);
            this.panel2.Controls.Add(this.buttonStep);
            this.panel2.Location = new System.Drawing.Point(3, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(66, 282);
            this.panel2.TabIndex = 3;
            // 
            // buttonStart
            // 
            this.buttonStart.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.buttonStart.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.buttonStart.Image = (Image)Resources.vv();
            this.buttonStart.Location = new System.Drawing.Point(0, 143);
            this.buttonStart.Name = "buttonFirstStep";
            this.buttonStart.Padding = new System.Windows.Forms.Padding(2);
            this.buttonStart.Size = new System.Drawing.Size(65, 65);
            this.buttonStart.TabIndex = 1;

            // 
            // buttonStop
            // 
            this.buttonStop.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.buttonStop.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.buttonStop.Image = (Image)Resources.vt();
            this.buttonStop.Location = new System.Drawing.Point(0, 3);
            this.buttonStop.Name = "buttonContinue3";
            this.buttonStop.Padding = new System.Windows.Forms.Padding(2);
            this.buttonStop.Size = new System.Drawing.Size(65, 65);
            this.buttonStop.TabIndex = 2;
            // 
            // buttonEnd
            // 
            this.buttonEnd.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.buttonEnd.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.buttonEnd.Image = (Image)Resources.vu();
            this.buttonEnd.Location = new System.Drawing.Point(0, 72);
            this.buttonEnd.Name = "buttonStop";
            this.buttonEnd.Padding = new System.Windows.Forms.Padding(2);
            this.buttonEnd.Size = new System.Drawing.Size(65, 65);
            this.buttonEnd.TabIndex = 1;
            // 
            // buttonStep
            // 
            this.buttonStep.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.buttonStep.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.buttonStep.Image = (Image)Resources.vj();
            this.buttonStep.Location = new System.Drawing.Point(1, 214);
            this.buttonStep.Name = "buttonSecondStep";
            this.buttonStep.Padding = new System.Windows.Forms.Padding(2);
            this.buttonStep.Size = new System.Drawing.Size(65, 65);
            this.buttonStep.TabIndex = 1;
            // 
            // MDIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "MDIControl";
            this.Size = new System.Drawing.Size(710, 360);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Class MDISSESButtons
        /// <summary>
        /// Holds the start, stop, end and step buttons of the control.
        /// </summary>
        public class MDISSESButtons
        {
            #region fields
            /// <summary>
            /// Each field is set once in the constructor and only read afterwards.
            /// </summary>
            private RCPImageButton theStart;
            private RCPImageButton theStop;
            private RCPImageButton theEnd;
            private RCPImageButton theStep;
            #endregion

            #region Public properites
            public RCPImageButton Start
            {
                get
                {
                    return theStart;
                }
            }
            public RCPImageButton Stop
            {
                get
                {
                    return theStop;
                }
            }
            public RCPImageButton End
            {
                get
                {
                    return theEnd;
                }
            }
            public RCPImageButton Step
            {
                get
                {
                    return theStep;
                }
            }
            #endregion
            #region Constructor
            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="buttonFirstStep"></param>
            /// <param name="buttonContinue2"></param>
            /// <param name="buttonContinue3"></param>
            /// <param name="buttonSecondStep"></param>
            internal MDISSESButtons(RCPImageButton buttonFirstStep, RCPImageButton buttonContinue2, RCPImageButton buttonContinue3,
                RCPImageButton buttonSecondStep)
            {
                // Parameters map in order to start, stop, end and step, matching the call in the
                // MDIControl constructor.
                this.theStart = buttonFirstStep;
                this.theStop = buttonContinue2;
                this.theEnd = buttonContinue3;
                this.theStep = buttonSecondStep;
            }
            #endregion

            #region Overridden ToString
            /// <summary>
            /// override ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Builds the text from each button's ButtonState, in the order start, stop, end,
                // step.
                string btn1State = "ButtonFirstStepState=" + theStart.ButtonState;
                string btn2State = "ButtonContinue2State=" + theStop.ButtonState;
                string btn3State = "ButtonContinue3State=" + theEnd.ButtonState;
                string btn4State = "ButtonSecondStepState=" + theStep.ButtonState;
                return "MDISSESButtons{" + btn1State + ", " + btn2State + ", "
                    + btn3State + ", " + btn4State;
            }
            #endregion
        }
        #endregion
        #endregion

        /// <summary>
        /// The default of -1 is designer metadata only; the value itself is stored in the manager.
        /// </summary>
        [DefaultValue((int)-1)]
        public Int32 ExecutionISOLineIndex
        {
            get
            {
                return this.isoLinesManager.ExecutionISOLineIndex;
            }
            set
            {
                this.isoLinesManager.ExecutionISOLineIndex = value;
            }
        }
        #region Mode Property
        /// <summary>
        /// Questa è la proprietà che gestisce la modalità di interazione con l'utente
        /// </summary>
        public InteractionMode Mode
        {
            get
            {
                return this.isoLinesManager.Mode;
            }
            set
            {
                // The mode is stored in the manager first, because ChangeClickabilityBasedOnMode
                // reads it back from there.
                this.isoLinesManager.Mode = value;
                this.ChangeClickabilityBasedOnMode();
            }
        }

        #endregion
    }
}
