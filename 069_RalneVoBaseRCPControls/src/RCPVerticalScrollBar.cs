/*
 * A vertical scroll bar built from an up button, a down button and a track panel (runningPanel)
 * holding a draggable cursor panel. The cursor's offset is kept in pixels as
 * cursorPanel.Location.Y and also cached as a fraction of the free travel in
 * cursorRelativePosition, which supportPanel_Resize uses to put the cursor back after a resize.
 * Dragging runs through the MouseDown, MouseMove and MouseUp handlers, which share the dragging
 * flag and the grab point. Button presses move the cursor by a fixed fraction of the track, then
 * raise ScrollUpClicked or ScrollDownClicked and, if EventButtonPosChanged is set,
 * CursorPositionChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RalneVo.Base.RCPControls.Buttons;

namespace RalneVo.Base.RCPControls
{
    [ToolboxBitmap(typeof(ScrollBar))]
    public partial class RCPVerticalScrollBar : UserControl
    {
        /// <summary>
        /// Bounds applied by the CursorRelativeHeight setter: the cursor may fill from 5% to 50% of
        /// the track height.
        /// </summary>
        private static Range<float> cursorRelativeHeightRange = new Range<float>(0.05f, 0.5f);

        /// <summary>
        /// Carries the cursor position as a fraction of the free travel, read through the
        /// CursorPosition getter.
        /// </summary>
        public sealed class CursorPositionChangedEventArgs : EventArgs
        {
            float percent;
            public CursorPositionChangedEventArgs(float per) { percent = per; }
            public float Percent { get { return percent; } }
        }

        [Description("Generato quando il cursore viene trascinato.")]
        public event EventHandler<CursorPositionChangedEventArgs> CursorPositionChanged;
        [Category("Behavior"), Description("Generato alla pressione del pulsante freccia in alto.")]
        public event EventHandler<EventArgs> ScrollUpClicked;
        [Category("Behavior"), Description("Generato alla pressione del pulsante freccia in basso.")]
        public event EventHandler<EventArgs> ScrollDownClicked;

        private enum ButtonDirection : int { Up, Down };
        [Category("Appearance"), DefaultValue(0.2f),
        Description("Ritorna o permette di impostare la dimensione relativa del cursore rispetto alla corsa.")]
        public float CursorRelativeHeight
        {
            get { return cursorRelativeHeight; }
            // Out-of-range values are clamped, not rejected; e.g. 0.7 becomes 0.5, and on a 135 px
            // track the cursor becomes (int)(135 * 0.5) = 67 px tall.
            set
            {
                // add range control
                if (value < cursorRelativeHeightRange.Min)
                {
                    value = cursorRelativeHeightRange.Min;
                } 
                else if (value > cursorRelativeHeightRange.Max)
                {
                    value = cursorRelativeHeightRange.Max;
                }

                this.cursorRelativeHeight = value;
                int tempHeight = (int)((runningPanel.Size.Height) * cursorRelativeHeight);
                this.cursorPanel.Size = new Size(cursorPanel.Size.Width, tempHeight);
            }
        }
        [Category("Appearance"), DefaultValue(false),
        Description("True se devo scatenare l'evento di pressione dei pulsanti Up e Down.")]
        public bool EventButtonPosChanged
        {
            set { this.eventButtonPosChanged = value; }
            get { return this.eventButtonPosChanged; }
        }
        [Category("Appearance"), DefaultValue(0.1f),
        Description("Spostamento frazionario (rispetto alla corsa totale) del cursore sulla pressione dei pulsanti up e down.")]
        public float CursorShiftFractionOnButtonPressure
        {
            set { this.cursorShiftFractionOnButtonPressure = value; }
            get { return this.cursorShiftFractionOnButtonPressure; }
        }

        [Category("Appearance"), DefaultValue(0),
        Description("Ritorna o permette di settare la posizione del cursore all'interno del running panel.")]
        public int CursorLocation
        {
            get { return this.cursorPanel.Location.Y; }
            // Clamps to the track: a negative value becomes 0; a value that would push the
            // cursor's bottom past the track becomes track height minus cursor height, e.g. 120 on
            // a 135 px track with a 27 px cursor becomes 108.
            set
            {
                if (!IsInsideRunningPanel(value))
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = runningPanel.Size.Height - cursorPanel.Size.Height;
                    }
                }

                this.cursorPanel.Location = new Point(cursorPanel.Location.X, value);
            }
        }
        [Category("Appearance"), DefaultValue(0),
        Description("Posizione del cursore in frazione rispetto alla corsa totale.")]
        public float CursorPosition
        {
            // Refreshes the cached fraction as a side effect, so later resizes restore the cursor
            // to this position.
            get
            {
                this.cursorRelativePosition = (float)cursorPanel.Location.Y / (float)(runningPanel.Size.Height - cursorPanel.Size.Height);
                return this.cursorRelativePosition;
            }
            // Unlike CursorLocation, no clamping is done; e.g. 0.5 with a 135 px track and 27 px
            // cursor gives a top of (int)(108 * 0.5) = 54.
            set
            {
                cursorRelativePosition = value;
                int tempHeight = (int)((float)(runningPanel.Size.Height - cursorPanel.Size.Height) * value);
                cursorPanel.Location = new Point(cursorPanel.Location.X, tempHeight);
            }
        }

        /// <summary>
        /// cursorRelativePosition changes only through the CursorPosition getter or setter; pixel
        /// moves made through CursorLocation reach it when CursorPosition is next read.
        /// </summary>
        private float cursorRelativeHeight, cursorRelativePosition;
        private bool eventButtonPosChanged;
        private float cursorShiftFractionOnButtonPressure;

        private bool dragging;
        /// <summary>
        /// Mouse point, relative to the cursor panel, where the drag started.
        /// </summary>
        private Point previousMouseLocation;
        /// <summary>
        /// Only Height is used, to hold the vertical move of one MouseMove step.
        /// </summary>
        private Size delta;
        /// <summary>
        /// Margin in pixels between the support panel's edges and the buttons and track.
        /// </summary>
        private const int Delta = 3;
        private const int ButtonRunningPannelInterSpace = 2;

        public RCPVerticalScrollBar()
        {
            InitializeComponent();
            this.cursorShiftFractionOnButtonPressure = 0.1f;
            this.cursorRelativeHeight = 0.2f;
            // Reading CursorPosition seeds cursorRelativePosition from the designer layout: top -1
            // over a free travel of 135 - 58 = 77 gives about -0.013.
            float test = CursorPosition;
            supportPanel.Resize += new EventHandler(supportPanel_Resize);
        }

        private bool IsInsideRunningPanel(int wannabeCursorPosition)
        {
            if (wannabeCursorPosition < 0)
            {
                return false;
            }

            if (wannabeCursorPosition + cursorPanel.Size.Height > runningPanel.Size.Height)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the layout from the support panel size. With 241x615, buttons are 235x235, the
        /// down button sits at y = 615 - 238 = 377, the track is 615 - 240 * 2 = 135 px tall at y =
        /// 240, and a 0.2 relative height gives a 27 px cursor.
        /// </summary>
        private void supportPanel_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();

            int width = supportPanel.Size.Width - Delta * 2;
            Size buttonSize = new Size(width, width);

            scrollUpBtn.Size = buttonSize;
            scrollDownBtn.Size = buttonSize;
            
            scrollDownBtn.Location = new Point(Delta, supportPanel.Size.Height - (Delta + width));

            runningPanel.Size = new Size(supportPanel.Size.Width - Delta * 2, supportPanel.Size.Height - (Delta + width + ButtonRunningPannelInterSpace) * 2);
            runningPanel.Location = new Point(Delta, Delta + width + ButtonRunningPannelInterSpace);

            // The cursor height is set before its top is computed, because the top is scaled over
            // track height minus the new cursor height.
            int cursorHeight = (int)(this.cursorRelativeHeight * runningPanel.Size.Height);
            this.cursorPanel.Size = new Size(cursorPanel.Size.Width, cursorHeight);


            int cursorYPos = (int)(cursorRelativePosition * (runningPanel.Size.Height - cursorPanel.Size.Height));
            this.cursorPanel.Location = new Point(0, cursorYPos);

            this.ResumeLayout();
        }

        /// <summary>
        /// Scales the cached fractions against the full track height and skips the work when the
        /// cursor is taller than the track.
        /// </summary>
        private void runningPanel_Resize(object sender, EventArgs e)
        {

            // verifico che la differenza dalle dimensioni sia valida
            if (runningPanel.Size.Height - cursorPanel.Size.Height < 0)
            {
                return;
            }

            Size runningPanelSize = runningPanel.Size;

            int cursorYPos = (int)(this.cursorRelativePosition * runningPanelSize.Height);
            if (cursorYPos != this.cursorPanel.Location.Y)
            {
                this.cursorPanel.Location = new Point(0, cursorYPos);
            }

            int cursorHeight = (int)(this.cursorRelativeHeight * runningPanelSize.Height);
            if (cursorHeight != cursorPanel.Size.Height)
            {
                cursorPanel.Size = new Size(cursorPanel.Size.Width, cursorHeight);
            }
        }

        private void buttonPressed(MouseEventArgs e, ButtonDirection direction)
        {
            // The shift scales with the track, e.g. (int)(0.1 * 135) = 13 px; CursorLocation then
            // clamps the result to the track ends.
            int shiftHeight = (int)(this.cursorShiftFractionOnButtonPressure * runningPanel.Size.Height);

            switch (direction)
            {
                case ButtonDirection.Up:
                    this.CursorLocation -= shiftHeight;
                    if (this.ScrollUpClicked != null)
                    {
                        this.ScrollUpClicked.Invoke(this, e);
                    }
                    break;

                case ButtonDirection.Down:
                    this.CursorLocation += shiftHeight;
                    if (this.ScrollDownClicked != null)
                    {
                        this.ScrollDownClicked.Invoke(this, e);
                    }
                    break;
            }

            // The fraction is read after the move, so listeners get the clamped position.
            float pos = this.CursorPosition;
            if (CursorPositionChanged != null && eventButtonPosChanged)
            {
                CursorPositionChanged(this, new CursorPositionChangedEventArgs(pos));
            }
        }

        /// <summary>
        /// e.Location is relative to the cursor panel, which moves with the mouse, so after each
        /// step the pointer is back near the grab point; the grab point is therefore never updated
        /// during a drag.
        /// </summary>
        private void cursorPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // cursor dragging
            if (dragging)
            {
                delta.Height = e.Location.Y - previousMouseLocation.Y;
                CursorLocation += delta.Height;

                float percent = CursorPosition;
                // Unlike button presses, a drag raises CursorPositionChanged whatever
                // EventButtonPosChanged holds.
                if (this.CursorPositionChanged != null)
                {
                    CursorPositionChanged(this, new CursorPositionChangedEventArgs(percent));
                }
            }
        }

        private void cursorPanel_MouseDown(object sender, MouseEventArgs e)
        {
            previousMouseLocation = e.Location;
            dragging = true;
        }

        private void cursorPanel_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void scrollUp_MouseDown(object sender, MouseEventArgs e)
        {
            buttonPressed(e, ButtonDirection.Up); 
        }

        private void scrollDown_MouseDown(object sender, MouseEventArgs e)
        {
            buttonPressed(e, ButtonDirection.Down);
        }
    }
}
