/*
 * Toolbar user control that hosts two image buttons in rounded panels and re-raises their press
 * and release requests as its own events. Callers queue an access-level change by writing
 * NewAccessLevel and then setting UpdateAccessLevel. A one-second timer picks up that request and
 * passes it to ReDraw, so a change shows up to a second later and runs on the UI thread. The
 * control sets the main button's Down and Up states itself. The synoptic button's state changes
 * only through DisableSynopticBtn.
 */
namespace ISOCNC.Controls.Albatros
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using RalneVo.Base.AccessLevelManagement;
    using RalneVo.Base.RCPControls;
    using RalneVo.Base.RCPControls.Buttons;

    public class AlbatrosToolbar : UserControl, IDisposable
    {
        /// <summary>
        /// Last level handled by ReDraw; it stays null until the first call, so the first level
        /// passed in is always applied.
        /// </summary>
        private System.Nullable<RalneVo.Base.AccessLevelManagement.AccessLevel> _Tool;
        /// <summary>
        /// One-shot request flag: callers set it and AccessLevelTick clears it, so each request is
        /// applied once.
        /// </summary>
        private bool _UpdateAccessLevel;
        private RalneVo.Base.AccessLevelManagement.AccessLevel _NewAccessLevel;
        private Timer AccessLevelTimer;
        /// <summary>
        /// Backing delegates for the public events below; each is null while it has no subscribers,
        /// which every raise site checks.
        /// </summary>
        private RCPButton.PressureRequestEventHandler AlbyPressedEvent;
        private RCPButton.ReleaseRequestEventHandler AlbyReleasedEvent;
        private RCPButton.PressureRequestEventHandler AlbySynPressedEvent;
        private RCPButton.ReleaseRequestEventHandler AlbySynReleasedEvent;
        private IContainer components;
        private RoundedCornersPanel roundedCornersPanel1;
        private RoundedCornersPanel roundedCornersPanelAlby;
        private RCPImageButton AlbyButton1;
        private RoundedCornersPanel roundedCornersPanelAlby_SYN;
        private RCPImageButton AlbyButtonSyn;

        public RCPImageButton AlbyButton
        {
            get
            {
                return this.AlbyButton1;
            }
        }

        /// <summary>
        /// Set this only after writing NewAccessLevel, because the tick reads both fields together.
        /// </summary>
        public bool UpdateAccessLevel
        {
            get
            {
                return this._UpdateAccessLevel;
            }
            set
            {
                this._UpdateAccessLevel = value;
            }
        }

        /// <summary>
        /// Write-only; the value waits in _NewAccessLevel until the next tick applies it.
        /// </summary>
        public RalneVo.Base.AccessLevelManagement.AccessLevel NewAccessLevel
        {
            set
            {
                this._NewAccessLevel = value;
            }
        }

        /// <summary>
        /// The timer starts running at once. The button handlers subscribed here are removed again
        /// in the parameterless Dispose.
        /// </summary>
        public AlbatrosToolbar()
        {
            this.InitializeComponent();
            this.AccessLevelTimer = new Timer();
            this.AccessLevelTimer.Interval = 1000;
            this.AccessLevelTimer.Enabled = true;
            this.AccessLevelTimer.Tick += new EventHandler(this.AccessLevelTick);
            this.AlbyButton.DirectClick = false;
            this.AlbyButton.PressureRequested += new RCPButton.PressureRequestEventHandler(this.AlbyButton_PressureRequested);
            this.AlbyButton.ReleaseRequested += new RCPButton.ReleaseRequestEventHandler(this.AlbyButton_ReleaseRequested);
            this.AlbyButtonSyn.DirectClick = false;
            this.AlbyButtonSyn.PressureRequested += new RCPButton.PressureRequestEventHandler(this.AlbyButtonSyn_PressureRequested);
            this.AlbyButtonSyn.ReleaseRequested += new RCPButton.ReleaseRequestEventHandler(this.AlbyButtonSyn_ReleaseRequested);
        }

        public void DisableSynopticBtn()
        {
            this.AlbyButtonSyn.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Disabled;
        }

        /// <summary>
        /// Runs once per 1000 ms tick. The flag is cleared before ReDraw runs. If NewAccessLevel is
        /// written several times within one interval, only the last value is applied.
        /// </summary>
        private void AccessLevelTick(object sender, EventArgs e)
        {
            if (this._UpdateAccessLevel)
            {
                this._UpdateAccessLevel = false;
                this.ReDraw(this._NewAccessLevel);
            }
        }

        /// <summary>
        /// Returns early when the level equals the last one applied; for example, a second
        /// ReDraw(OPERATOR) in a row changes nothing. For the four levels listed, a Disabled main
        /// button is moved to Up. A button that is already Up or Down is left as it is. Any other
        /// level only updates _Tool.
        /// </summary>
        public void ReDraw(RalneVo.Base.AccessLevelManagement.AccessLevel newAccessLevel)
        {
            if (!this._Tool.HasValue || (this._Tool.GetValueOrDefault() != newAccessLevel))
            {
                this._Tool = new RalneVo.Base.AccessLevelManagement.AccessLevel?(newAccessLevel);
                if (((newAccessLevel == RalneVo.Base.AccessLevelManagement.AccessLevel.MODEL_BUILDER) || (newAccessLevel == RalneVo.Base.AccessLevelManagement.AccessLevel.MACHINE_TOOLS_MANUFACTURER) || (newAccessLevel == RalneVo.Base.AccessLevelManagement.AccessLevel.OPERATOR) || (newAccessLevel == RalneVo.Base.AccessLevelManagement.AccessLevel.SUBSUPER)) && (this.AlbyButton.ButtonState == RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Disabled))
                {
                    this.AlbyButton.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Up;
                }
            }
        }

        public event RCPButton.PressureRequestEventHandler AlbyPressed
        {
            add
            {
                this.AlbyPressedEvent += value;
            }
            remove
            {
                this.AlbyPressedEvent -= value;
            }
        }

        /// <summary>
        /// Marks the main button Down before notifying subscribers. The sender passed on is the
        /// toolbar, not the button.
        /// </summary>
        private void AlbyButton_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            this.AlbyButton.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Down;
            if (this.AlbyPressedEvent != null)
            {
                this.AlbyPressedEvent(this, e);
            }
        }

        public event RCPButton.ReleaseRequestEventHandler AlbyReleased
        {
            add
            {
                this.AlbyReleasedEvent += value;
            }
            remove
            {
                this.AlbyReleasedEvent -= value;
            }
        }

        /// <summary>
        /// Puts the main button back to Up, then forwards the same event args.
        /// </summary>
        private void AlbyButton_ReleaseRequested(object sender, RCPButton.ReleaseRequestEventArgs e)
        {
            this.AlbyButton.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Up;
            if (this.AlbyReleasedEvent != null)
            {
                this.AlbyReleasedEvent(this, e);
            }
        }

        public event RCPButton.PressureRequestEventHandler AlbySynPressed
        {
            add
            {
                this.AlbySynPressedEvent += value;
            }
            remove
            {
                this.AlbySynPressedEvent -= value;
            }
        }

        /// <summary>
        /// Unlike the main button, the synoptic button's state is not touched here; the request is
        /// only forwarded.
        /// </summary>
        private void AlbyButtonSyn_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            if (this.AlbySynPressedEvent != null)
            {
                this.AlbySynPressedEvent(this, e);
            }
        }

        public event RCPButton.ReleaseRequestEventHandler AlbySynReleased
        {
            add
            {
                this.AlbySynReleasedEvent += value;
            }
            remove
            {
                this.AlbySynReleasedEvent -= value;
            }
        }

        private void AlbyButtonSyn_ReleaseRequested(object sender, RCPButton.ReleaseRequestEventArgs e)
        {
            if (this.AlbySynReleasedEvent != null)
            {
                this.AlbySynReleasedEvent(this, e);
            }
        }

        /// <summary>
        /// Disposes the timer, unhooks the handlers added in the constructor and disposes the child
        /// controls. It ends with base.Dispose(), which reaches the Dispose(bool) override below
        /// with disposing set to true.
        /// </summary>
        public void Dispose()
        {
            this.AccessLevelTimer.Dispose();
            this.AlbyButton.PressureRequested -= new RCPButton.PressureRequestEventHandler(this.AlbyButton_PressureRequested);
            this.AlbyButton.ReleaseRequested -= new RCPButton.ReleaseRequestEventHandler(this.AlbyButton_ReleaseRequested);
            this.AlbyButton.Dispose();
            this.roundedCornersPanelAlby.Dispose();
            this.AlbyButtonSyn.PressureRequested -= new RCPButton.PressureRequestEventHandler(this.AlbyButtonSyn_PressureRequested);
            this.AlbyButtonSyn.ReleaseRequested -= new RCPButton.ReleaseRequestEventHandler(this.AlbyButtonSyn_ReleaseRequested);
            this.AlbyButtonSyn.Dispose();
            this.roundedCornersPanelAlby_SYN.Dispose();
            this.roundedCornersPanel1.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Framework disposal path: it releases the timer and the designer container only when
        /// disposing is true, then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.AccessLevelTimer.Dispose();
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested layout: each button fills its own gray rounded panel, and both panels
        /// sit inside a gradient panel docked to fill the control. Layout is suspended until all
        /// properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.roundedCornersPanel1 = new RoundedCornersPanel();
            this.roundedCornersPanelAlby_SYN = new RoundedCornersPanel();
            this.AlbyButtonSyn = new RCPImageButton();
            this.roundedCornersPanelAlby = new RoundedCornersPanel();
            this.AlbyButton1 = new RCPImageButton();
            this.roundedCornersPanel1.SuspendLayout();
            this.roundedCornersPanelAlby_SYN.SuspendLayout();
            this.roundedCornersPanelAlby.SuspendLayout();
            base.SuspendLayout();
            this.roundedCornersPanel1.Background.Color1 = Color.FromArgb(0x74, 0xb3, 0xe0);
            this.roundedCornersPanel1.Background.Color2 = Color.FromArgb(0x58, 0xa3, 0xda);
            this.roundedCornersPanel1.Border.Color = SystemColors.WindowFrame;
            this.roundedCornersPanel1.Controls.Add(this.roundedCornersPanelAlby_SYN);
            this.roundedCornersPanel1.Controls.Add(this.roundedCornersPanelAlby);
            this.roundedCornersPanel1.Dock = DockStyle.Fill;
            this.roundedCornersPanel1.Location = new Point(0, 0);
            this.roundedCornersPanel1.Margin = new Padding(3, 0, 3, 2);
            this.roundedCornersPanel1.Name = "roundedCornersPanel1";
            this.roundedCornersPanel1.Size = new Size(0xf3, 0x6c);
            this.roundedCornersPanel1.TabIndex = 3;
            this.roundedCornersPanelAlby_SYN.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.roundedCornersPanelAlby_SYN.Background.Color1 = Color.Gray;
            this.roundedCornersPanelAlby_SYN.Border.Color = SystemColors.WindowFrame;
            this.roundedCornersPanelAlby_SYN.Controls.Add(this.AlbyButtonSyn);
            this.roundedCornersPanelAlby_SYN.Location = new Point(0x7c, 2);
            this.roundedCornersPanelAlby_SYN.Margin = new Padding(3, 2, 3, 2);
            this.roundedCornersPanelAlby_SYN.Name = "roundedCornersPanelAlby_SYN";
            this.roundedCornersPanelAlby_SYN.Padding = new Padding(3, 2, 3, 2);
            this.roundedCornersPanelAlby_SYN.RoundedCornerRadiusOfCurvature = 5;
            this.roundedCornersPanelAlby_SYN.Size = new Size(0x70, 0x67);
            this.roundedCornersPanelAlby_SYN.TabIndex = 6;
            this.AlbyButtonSyn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.AlbyButtonSyn.Background.Color1 = Color.FromArgb(7, 0x5b, 160);
            this.AlbyButtonSyn.Background.Color2 = Color.FromArgb(6, 0x4e, 0x88);
            this.AlbyButtonSyn.Image = Properties.Resources.ImageResource24();
            this.AlbyButtonSyn.Location = new Point(3, 2);
            this.AlbyButtonSyn.Margin = new Padding(4);
            this.AlbyButtonSyn.Name = "AlbyButtonSyn";
            this.AlbyButtonSyn.Padding = new Padding(3, 2, 3, 2);
            this.AlbyButtonSyn.Size = new Size(0x6b, 0x62);
            this.AlbyButtonSyn.TabIndex = 0;
            this.roundedCornersPanelAlby.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.roundedCornersPanelAlby.Background.Color1 = Color.Gray;
            this.roundedCornersPanelAlby.Border.Color = SystemColors.WindowFrame;
            this.roundedCornersPanelAlby.Controls.Add(this.AlbyButton1);
            this.roundedCornersPanelAlby.Location = new Point(7, 2);
            this.roundedCornersPanelAlby.Margin = new Padding(3, 2, 3, 2);
            this.roundedCornersPanelAlby.Name = "roundedCornersPanelAlby";
            this.roundedCornersPanelAlby.Padding = new Padding(3, 2, 3, 2);
            this.roundedCornersPanelAlby.RoundedCornerRadiusOfCurvature = 5;
            this.roundedCornersPanelAlby.Size = new Size(0x70, 0x67);
            this.roundedCornersPanelAlby.TabIndex = 5;
            this.AlbyButton1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.AlbyButton1.Background.Color1 = Color.FromArgb(7, 0x5b, 160);
            this.AlbyButton1.Background.Color2 = Color.FromArgb(6, 0x4e, 0x88);
            this.AlbyButton1.Image = Properties.Resources.ImageResource04();
            this.AlbyButton1.Location = new Point(3, 2);
            this.AlbyButton1.Margin = new Padding(4);
            this.AlbyButton1.Name = "AlbyButton1";
            this.AlbyButton1.Padding = new Padding(3, 2, 3, 2);
            this.AlbyButton1.Size = new Size(0x6b, 0x62);
            this.AlbyButton1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.roundedCornersPanel1);
            base.Margin = new Padding(0);
            base.Name = "AlbatrosToolbar";
            base.Size = new Size(0xf3, 0x6c);
            this.roundedCornersPanel1.ResumeLayout(false);
            this.roundedCornersPanelAlby_SYN.ResumeLayout(false);
            this.roundedCornersPanelAlby.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
