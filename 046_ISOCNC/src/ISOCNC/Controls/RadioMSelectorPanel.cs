using System;
using static RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector;
using System.Drawing;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface;
using System.Windows.Forms;
using ISOCNC.ConfigXML;
using RalneVo.ClassLibraries;

namespace ISOCNC.Controls
{
    /// <summary>
    /// Class for managing Selector [M Selector with Single selectable positions VS] which allows selecting ONE 
    /// AND ONLY ONE position (it emulates radio buttons behaviour)
    /// </summary>
    public sealed partial class RadioMSelectorPanel : SelectorPanel
    {
        #region Private Static Fields

        /// <summary>
        /// Static, so the value computed by the most recently built panel is shared by every
        /// RadioMSelectorPanel.
        /// </summary>
        private static int separatorWidth = 2;

        #endregion

        #region Private Fields

        /// <summary>
        /// Current view selector status
        /// </summary>
        private char currentSelectorStatus;

        /// <summary>
        /// Selector VECTOR index
        /// </summary>
        private ushort selectorIndex;

        /// <summary>
        /// Reference to the AlbyVector of selectors
        /// </summary>
        private CharVector selectorsVector;

        /// <summary>
        /// Delegate that updates the position buttons when the selector vector element changes
        /// </summary>
        private VectorChangeHandler vectorEventChangedEventHandler;

        #endregion  // Private Fields

        #region Private Static Class

        private static class ButtonDimensions
        {
            internal static Size ButtonSize = new Size(45, 70);
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Public event launched each time the selector has selected a position
        /// </summary>
        public event SelectedSelectorEventHandler MSelected;

        #endregion

        #region Vector Element Callbacks

        /// <summary>
        /// Event Handler for detecting when a vector element's value has changed. If called from
        /// a thread other than the one owning this control, the update is posted to the owning thread
        /// </summary>
        /// <param name="sender">a CharVectorElement</param>
        /// <param name="e">a DeviceEventArgs</param>
        void AnyVectorElementVariableChangedEventHandler(object sender, 
            DeviceEventArgs<char> e)
        {
            // The posted delegate is only assigned at the end of the constructor, so a change
            // arriving from another thread before then is handled directly on the calling thread.
            if (vectorEventChangedEventHandler != null && InvokeRequired)
            {
                BeginInvoke(vectorEventChangedEventHandler, new object[] { sender, e });
                // BeginInvoke queues the call without waiting, so the vector thread never blocks
                // on the UI thread.
                return; // original event handler will be ran in the thread that owns the object
            }
            UpdatePositionButtonPressedFromPLC(sender, e);
        }
                        
        #endregion  // Vector Element Callbacks

        #region Public Methods

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="configuration">the M selector data</param>
        /// <param name="selectorsVector">reference to the selector vector from [ConfiguratorStatus.sel]</param>
        /// <param name="app">Reference to the Alby Application</param>
        /// <param name="tpaLanguage"></param>
        public RadioMSelectorPanel(ISOCNCConfigFile.MSelectorData configuration,
            CharVector selectorsVector, AlbyApplication app, TpaLanguage tpaLanguage)
            : base(configuration, app, tpaLanguage)
        {
            // Initialize here all of those local variables that are CharVector elements and Module status
            currentSelectorStatus = char.MaxValue;
            this.selectorsVector = selectorsVector;
            // The module is taken from the selector vector's own configuration path, so the
            // panel's connection state follows the module that owns the vector.
            this.associatedModule = app.Configuration.Modules[
                selectorsVector.ConfigurationPath.ModuleIndex];
            selectorIndex = configuration.SelectorIndex.Index;
            // Vertical space before the first SELECTOR, after the last SELECTOR and the one between SELECTORS
            int verticalSpacer = ButtonDimensions.ButtonSize.Height + 2;
            string positionMsg = "";

            int position = 0;
            if (configuration.Positions.Count == 2)
            {
                // With two buttons the free width is split into three equal gaps, before, between
                // and after; e.g. width 160, padding 5+5, buttons 90 gives 60/3 = 20.
                separatorWidth = (this.Width - PanelAttributes.Padding.Right -
                    PanelAttributes.Padding.Left -
                ButtonDimensions.ButtonSize.Width * 2) / 3;
                nextOwnedControlPosition.X = separatorWidth;
            }
            else
            {
                // Any other count uses a fixed 2-pixel gap, so many buttons may overflow the panel
                // width.
                separatorWidth = 2;
                nextOwnedControlPosition.X = separatorWidth;
            }
            foreach (ISOCNCConfigFile.MSelectorData.Position configurationPosition in
                configuration.Positions)
            {
                ISOCNCConfigFile.MSelectorData.MPosition currentPosition =
                    (ISOCNCConfigFile.MSelectorData.MPosition)configurationPosition;
                // Create the Padding Button
                RCPTextAndImageButton positionButton = 
                    new RCPTextAndImageButton();
                positionButton.RoundedCornerRadiusOfCurvature = 5;
                // One image serves the ON, OFF and disabled states, so the pressed state is shown
                // by the button itself, not by a different image.
                positionButton.ONImage = ChosenImage(position);
                positionButton.OFFImage = ChosenImage(position);
                positionButton.DisabledButtonImage = ChosenImage(position);
                positionButton.TextFont = 
                    new Font(positionButton.TextFont.FontFamily, 8f);
                // With DirectClick off, a press only raises PressureRequested; the pressed state
                // comes later from the controller value.
                positionButton.DirectClick = false;
                positionButton.Size = ButtonDimensions.ButtonSize;
                positionButton.TextAlign = ContentAlignment.BottomCenter;
                positionButton.TextColor = Color.Yellow;
                positionButton.Location = nextOwnedControlPosition;
                // A position given by its code alone has no message: it is named by its code, as
                // the multiple selector names it.
                if (currentPosition.msgInfo == null)
                    positionMsg = "Spot_" + currentPosition.Code;
                else if (tpaLanguage != null)
                {
                    uint messageId = currentPosition.msgInfo.MsgID;
                    string message = tpaLanguage.GetMessage((int)(messageId));
                    // A missing message is recognised by comparing with the "not found" text plus
                    // the id, so the configured backup text is used instead.
                    if (message == MessagesResourceManager.GetMessageOf(MessagesCodes.lngMsgIDNotFound)
                        + messageId)
                        positionMsg = currentPosition.msgInfo.BackupMsg;
                    else // we could retrieve this:
                        positionMsg = message;
                }
                else
                    positionMsg = currentPosition.msgInfo.BackupMsg;
                positionButton.TextContent = positionMsg;
                // Two positions with the same text produce the same control name.
                positionButton.Name = positionMsg + "Button";
                // The Tag holds the configured position; both the click handler and the controller
                // update cast it back to MPosition.
                positionButton.Tag = currentPosition;
                positionButton.DirectClick = false;
                positionButton.PressureRequested += 
                    new RCPButton.PressureRequestEventHandler(
                    PositionButton_PressureRequested);
                this.Controls.Add(positionButton);
                nextOwnedControlPosition.X += 
                    ButtonDimensions.ButtonSize.Width + 
                    (configuration.Positions.Count == 2? separatorWidth: separatorWidth);
                position++;
            }
            // Adds one button height plus 2 pixels to the height set by the base class, since the
            // buttons sit in one row.
            overallHeight += verticalSpacer;
            this.Size = new Size(this.Size.Width, overallHeight);
            // Create Event Handlers for the given vector variables only after having loaded images into
            // PositionButtons
            vectorEventChangedEventHandler = UpdatePositionButtonPressedFromPLC;         
            // Register for changes of the selector vector element
            NotifyFromVectorElementsChange();
        }

        void PositionButton_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            // Without subscribers the press is dropped and no button changes state.
            if (MSelected != null)
            {
                ISOCNCConfigFile.MSelectorData.MPosition clickedConfigurationPosition =
                    (ISOCNCConfigFile.MSelectorData.MPosition)(((RCPTextAndImageButton)sender).Tag);
                SelectedSelectorEventArgs sEventArgs = new SelectedSelectorEventArgs(
                    clickedConfigurationPosition.selectorIndex,
                    clickedConfigurationPosition.positionIndex);
                MSelected(this, sEventArgs);
            }
        }

        /// <summary>
        /// Select the positions image
        /// </summary>
        /// <param name="i">Position index</param>
        /// <returns>Reference to the position Image</returns>
        private Image ChosenImage(int i)
        {
            // Positions beyond the third reuse the first image.
            switch (i)
            {
                case 0:
                    return PanelAttributes.SecondImage;                   
                case 1:
                    return PanelAttributes.ThirdImage;                    
                case 2:                   
                    return PanelAttributes.FourthImage;                   
                default:
                    return PanelAttributes.SecondImage;                   
            }
        }
                
        /// <summary>
        /// When the vector element of this selector changes, let only pressed the RCPButton that
        /// is linked to the new PLC selector status
        /// </summary>
        /// <param name="sender">the changed vector element</param>
        /// <param name="e">arguments holding the new value</param>
        private void UpdatePositionButtonPressedFromPLC(object sender, DeviceEventArgs<char> e)
        {
            // RowIndex is zero-based and selectorIndex is one-based, so row 4 matches
            // selectorIndex 5; changes to any other element are ignored.
            if (((VectorElement)sender).RowIndex + 1 != selectorIndex)
                return;
            char newSelectorStatus = e.NewValue;
            // A status equal to or greater than the number of child controls has no matching
            // button; with three buttons, values 0 to 2 pass and 3 throws.
            if ((newSelectorStatus + 1) > Controls.Count)
                throw new InvalidMStatusValueException();
            // Starting from char.MaxValue makes the first real value always count as a change, so
            // the buttons get their first state from it.
            if (currentSelectorStatus != newSelectorStatus) // changed selector status
            {
                currentSelectorStatus = newSelectorStatus;
                foreach (Control childControl in Controls)
                    if (childControl is RCPTextAndImageButton)
                    {
                        RCPTextAndImageButton positionButton = (RCPTextAndImageButton)childControl;
                        // Exactly one button, the one whose positionIndex equals the new status,
                        // is pressed and all others released, which gives the radio behaviour.
                        if (((ISOCNCConfigFile.MSelectorData.MPosition)positionButton.Tag).positionIndex ==
                            newSelectorStatus)
                            positionButton.ButtonState = RCPButton.RCPButtonState.Pressed;
                        else
                            positionButton.ButtonState = RCPButton.RCPButtonState.Released;
                    }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Notify current view selector status
        /// </summary>
        private void NotifyFromVectorElementsChange()
        {
            // selectorIndex is one-based, so it is shifted to the zero-based vector element; a
            // selectorIndex of 0 wraps to 65535 through the ushort cast.
            selectorsVector[(ushort)(selectorIndex - 1)].Changed += new CharVector.CharVectorElement.ChangeEventHandler(AnyVectorElementVariableChangedEventHandler);
        }

        /// <summary>
        /// Unnotify current view selector status
        /// </summary>
        public void UnnotifyFromVectorElementsChange()
        {
            // A new delegate built on the same target and method compares equal, so this removes
            // the handler added at registration.
            selectorsVector[(ushort)(selectorIndex - 1)].Changed -= new CharVector.CharVectorElement.ChangeEventHandler(AnyVectorElementVariableChangedEventHandler);
        }

        /// <summary>
        /// Unnotify all of the given vector variables
        /// </summary>
        public override void Dispose()
        {
            // Unsubscribing first stops the vector element from keeping this panel alive and
            // calling into it after disposal.
            UnnotifyFromVectorElementsChange();
            base.Dispose();
        }
        #endregion  // Private Methods

        #region SelectedSelectorEventArgs

        /// <summary>
        /// Arguments of the Event launched by a Selector Panel when it selects a position
        /// </summary>
        public sealed class SelectedSelectorEventArgs : EventArgs
        {
            private ushort selectorIndex;
            private ushort positionIndex;

            /// <summary>
            /// Index of the selector
            /// </summary>
            public ushort SelectorIndex
            {
                get
                {
                    return selectorIndex;
                }
            }

            /// <summary>
            /// Index of the position inside the selector
            /// </summary>
            public ushort PositionIndex
            {
                get
                {
                    return positionIndex;
                }
            }

            /// <summary>
            /// Public constructor
            /// </summary>
            /// <param name="selectorIndex"></param>
            /// <param name="positionIndex"></param>
            public SelectedSelectorEventArgs(ushort selectorIndex, ushort positionIndex)
            {
                this.selectorIndex = selectorIndex;
                this.positionIndex = positionIndex;
            }

            /// <summary>
            /// Represent the object in a [ready to print] form
            /// </summary>
            /// <returns>a ready to print string representation of the object</returns>
            public override string ToString()
            {
                // The closing bracket after the position index is added.
                return "Selector Index [" + selectorIndex + "] - Position Index [" +
                    PositionIndex + "]";
            }
        }

        #endregion  // SelectedSelectorEventArgs

        #region  InvalidMStatusValueException

        /// <summary>
        /// Represent an exception: when having set a vector element to an
        /// invalid position value for a MSelectorPanel
        /// </summary>
        public class InvalidMStatusValueException : Exception
        {
            internal InvalidMStatusValueException() : base()
            {
            }
        }
        #endregion // InvalidMStatusValueException
    }
}
