using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;
using System.Drawing;
using RalneVo.Base;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.RCPControls;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using static RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector;
using RalneVo.ClassLibraries;
using ISOCNC.ConfigXML;

namespace ISOCNC.Controls
{
    /// <summary>
    /// Class that describes the LEFT TOOLBAR holding the selector panels.
    /// Shows the panels depending on the access level of the logged user and
    /// enables them depending on the connection state of their modules
    /// </summary>
    public partial class SelectorsToolbar : UserControl, IDisposable
    {
        #region Private Static Constants and Fields

        /// <summary>
        /// Tick Interval for notifying computation of selectors state
        /// </summary>
        private static int selectorsTick = 1000;

        /// <summary>
        /// complete name of the language file for all principal 
        /// MessagesCodes.rcpMainPage0 + i
        /// </summary>
        private static string languageFile = "ISOCNCMainPage.lng";

        #endregion // Private Static Constants and Fields

        #region Private Property Access Tokens

        /// <summary>
        /// Access level effective to this object (VIEW Property)
        /// </summary>
        private AccessLevel? accessLevel = null;

        /// <summary>
        /// private vector of SelectorPanel
        /// </summary>
        private List<SelectorPanel> selectors = null;

        /// <summary>
        /// Object that regulate the enable polling of the selectors (each 1 second)
        /// </summary>
        private Timer selectorsTimer;

        /// <summary>
        /// TPALanguage object for translating String(s) in visualized ones
        /// </summary>
        private TpaLanguage tpaLanguage = null;

        /// <summary>
        /// Enable initialization
        /// </summary>
        private bool initializable = true; // default

        /// <summary>
        /// Enable UpdateAccessLevel
        /// </summary>
        private bool updateAccessLevel = false; // default

        /// <summary>
        /// Value of the AccessLevels to attribute when calling ReDraw() after UpdateAccessLevel = true
        /// </summary>
        private AccessLevel newAccessLevel;

        /// <summary>
        /// Polling number of call per second
        /// </summary>
        private Timer toolbarPoll;

        /// <summary>
        /// enum value that should give indication about type of selector panel to create
        /// </summary>
        private short selType;

        /// <summary>
        /// Designer components
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion // Private Property Access Tokens

        #region Private Static Classes

        private static class FeatureFlags
        {
            internal static bool isOptionOne = true;
            internal static bool isOptionTwo = true;
            internal static bool isOptionThree = true;
        }

        private static class LayoutSpacing
        {
            internal static Padding margin = new Padding(2);
            internal static int spacing = 2;
        }

        #endregion // Private Static Classes

        #region Public Properties

        /// <summary>
        /// Property for informing if this object can be initilized
        /// </summary>
        public bool Initializable
        {
            get { return initializable; }
            set { initializable = value; }
        }

        /// <summary>
        /// Property for informing if this object can be updated respect to access level
        /// </summary>
        public bool UpdateAccessLevel
        {
            get { return updateAccessLevel; }
            set { updateAccessLevel = value; }
        }

        /// <summary>
        /// Property for informing about new access level to attribute
        /// </summary>
        public AccessLevel NewAccessLevel
        {
            set { newAccessLevel = value; }
        }

        /// <summary>
        /// The Public method to know the number of Selectors present on the Toolbar
        /// </summary>
        public int SelectorsNumber
        {
            get{
                if (selectors != null)
                    return selectors.Count;
                else
                    return 0;
            }
        }
        #endregion   // Public Properties

        #region Public Event Handler

        /// <summary>
        /// Event launched each time an M selector panel of the toolbar selects a position
        /// </summary>
        public event MSelectEventHandler MSelected;
        
        /// <summary>
        /// Event launched each time a radio selector panel of the toolbar selects a position
        /// </summary>
        public event SelectSelectorEventHandler SelectedSelector;

        /// <summary>
        /// Event launched when any error occur in the Configuration data of a 
        /// MSelector is detected. Previously, note that the toolbar has been initialized
        /// </summary>
        public event SelectorErrorEventHandler SelError;

        #endregion // Pubblic Event Handler


        #region Constructors

        /// <summary>
        /// default CONSTRUCTOR
        /// </summary>
        public SelectorsToolbar(): base()
        {
            // Initializations
            selectors = new List<SelectorPanel>();

            initializable = true;

            // User Control Init
            InitializeComponent();

            // Selector timer initialization
            selectorsTimer = new Timer();
            // Enabling of visible panels is rechecked every second once started by
            // DrawingOnToolbar.
            selectorsTimer.Interval = selectorsTick; // default
            // Event Handler for Timer
            selectorsTimer.Tick += new EventHandler(SelectorsTimer_Tick);
            // Create a TpaLanguage objcet to use during localization
            // Open the message file (which is found in the System directory)
            tpaLanguage = new TpaLanguage();
            toolbarPoll = new Timer();
            toolbarPoll.Tick += new EventHandler(ToolbarPoll_Tick);
            toolbarPoll.Interval = 1000;
            // Starts at once, so a queued access level change is applied within about a second
            // even before Initialize.
            toolbarPoll.Enabled = true;

            string fileName = Path.Combine(TpaIni.GetDirSystem(), 
                languageFile);
            try
            {
                tpaLanguage.OpenRead(fileName);
            }
            catch (FileNotFoundException)
            {
                // Without a readable language file, panels fall back to each position's backup
                // message.
                tpaLanguage = null;
            }
            catch (System.Xml.XmlException)
            {
                tpaLanguage = null;
            }
        }

        /// <summary>
        /// Event Handler for detecting timed interval change
        /// </summary>
        /// <param name="sender">Object that passes this event</param>
        /// <param name="e">EventArgs that should give some details on event</param>
        private void SelectorsTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                foreach (SelectorPanel panel in selectors)
                    if (panel.IsVisible(accessLevel.Value))
                        panel.EnableBasedOnAssociatedModuleConnectionState();
            }
            catch (Exception exc)
            {
                // Stopped before the dialogs, since ShowDialog keeps pumping messages and further
                // ticks would stack more dialogs.
                selectorsTimer.Stop();
                RCPMessageBox notConnectedBox = new RCPMessageBox(MessagesResourceManager.GetMessageOf(
                    MessagesCodes.albatrosModuleNotConnected), MessagesResourceManager.GetMessageOf(
                    MessagesCodes.error));
                notConnectedBox.ShowDialog();
                RCPMessageBox errorBox = new RCPMessageBox(exc.Message, MessagesResourceManager.GetMessageOf(
                    MessagesCodes.error));
                errorBox.ShowDialog();
            }
        }

        #endregion // Constructors

        #region Initialization and Redraw

        /// <summary>
        /// Public method that creates the selector panels of the toolbar from the configuration
        /// </summary>
        /// <param name="selectorsData">configuration data of the selectors</param>
        /// <param name="selectorsVector">selectors vector to notify from</param>
        /// <param name="systemSelectorsVector">system selectors vector to notify from</param>
        /// <param name="app">Reference to the Alby application, allows to register the configuration</param>
        /// <param name="doNotCreateRadioMPanels">whether radio selector panels are allowed</param>
        /// <param name="selType">type of selector panel to create</param>
        public void Initialize(ISOCNCConfigFile.SelectorsDataList selectorsData, 
            CharVector selectorsVector, CharVector systemSelectorsVector, 
            AlbyApplication app, bool doNotCreateRadioMPanels, short selType)
        {
            // return, if this class is not in initializable state
            if (initializable == false)
                return;
            this.selType = selType;
            // Counts the configured selectors from zero in list order and is passed to each panel
            // creation.
            ushort selectorIndex = 0;
            string message;
            foreach (ISOCNCConfigFile.SelectorData selector in selectorsData)
            {
                message = "";
                SelectorPanel panel = SearchAndCreateSelectorPanel(selectorIndex, selector, selectorsVector, 
                    systemSelectorsVector, app, out message);
                // Not all SelectorPanels might not have been created
                if (panel != null)
                {
                    // It could be a RadioMSelectorPanel and then do not create it,
                    // but unnotify from vector element change and throw an exception
                    if (panel is RadioMSelectorPanel && !doNotCreateRadioMPanels)
                    {
                        ((RadioMSelectorPanel)panel).UnnotifyFromVectorElementsChange();
                        // The panel is unsubscribed first so the discarded panel is no longer
                        // called by its vector element; toolbar creation stops at this selector.
                        throw new SelectorExecException(panel.Name);
                    }
                    // Panels are kept in configuration order, which is also their top-to-bottom
                    // order when drawn.
                    selectors.Add(panel);
                }
                else
                    throw new Exception(message);
                selectorIndex++;
            }
        }

        /// <summary>
        /// Event launched at each 1 second time interval to detect if to call to
        /// ReDraw()
        /// </summary>
        /// <param name="sender">object that passes this event</param>
        /// <param name="e">EventArgs that should give indication about event</param>
        private void ToolbarPoll_Tick(object sender, EventArgs e)
        {
            if (updateAccessLevel)
            {
                // Cleared before redrawing so one request gives one redraw.
                updateAccessLevel = false;
                ReDraw(newAccessLevel);
            }
        }

        /// <summary>
        /// Redraw View based on a new value to assign to accessLevel
        /// </summary>
        /// <param name="accessLevel">the new val </param>
        public void ReDraw(AccessLevel accessLevel)
        {
            // Redraws only on the first level or a change, so repeating the same level does
            // nothing.
            if (!this.accessLevel.HasValue ||
                this.accessLevel != accessLevel)
            {
                this.accessLevel = accessLevel;
                DrawingOnToolbar();
            }
        }

        #endregion // Initialization and Redraw

        #region Private specific Methods

        /// <summary>
        /// Compute all of the space occupied by the selectors present 
        /// in the toolbar
        /// </summary>
        private void DrawingOnToolbar()
        {
            // Stopped so the tick cannot enable panels while the controls are being cleared and
            // re-added.
            selectorsTimer.Stop();
            try
            {
                // Clear only detaches the panels; they stay in the list and are reused.
                Controls.Clear();
            }
            catch (Exception)
            {
            }
            Point nextOwnedControlPosition = new Point(
                LayoutSpacing.margin.Left,
                LayoutSpacing.margin.Top);
            foreach (SelectorPanel panel in selectors)
            {
                // Hidden panels are skipped and take no space, so visible ones stack without gaps.
                if (panel.IsVisible(accessLevel.Value)) // ok
                {
                    panel.Location = nextOwnedControlPosition;
                    panel.EnableBasedOnModifyAccessLevel(accessLevel.Value); // turn enabled/dis-
                    // abled all RCPButtons and vector variable notifiers inside this
                    // InteractiveSelectorPanel
                    Controls.Add(panel);
                    // Each panel goes 2 pixels below the previous; e.g. heights 72 and 72 from top
                    // 2 give Y of 2, 76 and 150.
                    nextOwnedControlPosition.Y += panel.Height +
                        LayoutSpacing.spacing;
                }
            }
           selectorsTimer.Start();
        }

        /// <summary>
        /// Forward the selection of an M selector panel to the MSelected event handlers
        /// </summary>
        /// <param name="sender">A SelectorPanel which has changed a position</param>
        /// <param name="e">arguments of the selection</param>
        private void AnyVectorElementVariableChangedEventHandler(object sender, MSelectorPanel.SelectedMEventArgs e)
        {
            if (MSelected != null)
            {
                MSelected(this, e);
            }
        }

        /// <summary>
        /// Forward the selection of a radio selector panel to the SelectedSelector event handlers
        /// </summary>
        /// <param name="sender">A SelectorPanel which has changed a position</param>
        /// <param name="e">arguments of the selection</param>
        private void AnyVectorElementVariableChangedEventHandler(object sender, RadioMSelectorPanel.SelectedSelectorEventArgs e)
        {
            if (SelectedSelector != null)
            {
                // Selector type 2 shifts the reported selector index by 20; other types pass it
                // unchanged.
                if(selType == 2) // MMSEL
                    e = new RadioMSelectorPanel.SelectedSelectorEventArgs(
                        (ushort)(e.SelectorIndex + 20), e.PositionIndex);
                SelectedSelector(this, e);
            }
        }

        /// <summary>
        /// Tool for notifing a selector error
        /// </summary>
        /// <param name="selector">Selector Name</param>
        /// <param name="message">Message Text</param>
        public void NotifySelErrorNotifierIfNeeded(string selector, string message)
        {
            if (SelError != null)
            {
                // Create event arguments
                SelectorErrorEventArgs eventArgs = new SelectorErrorEventArgs(selector,
                    message);
                // Launch the event
                SelError(this, eventArgs);
            }
        }

        /// <summary>
        /// Forward the error of a selector panel to the SelError event handlers
        /// </summary>
        /// <param name="sender">the selector panel</param>
        /// <param name="e">arguments of the error</param>
        private void SelectorPanel_SelError(object sender, SelectorPanel.SelectorErrorEventArgs e)
        {
            // NotifySelErrorNotifierIfNeeded repeats the null check, so this test only skips
            // building the arguments.
            if (SelError != null)
                // Launch the event
                NotifySelErrorNotifierIfNeeded(e.Selector, e.Message);
        }

        #region IDisposable implementations

        /// <summary>
        /// Dispose all of the selector panels
        /// </summary>
        public void Dispose()
        {
            // The panels are disposed here; timers and the base control are handled by
            // Dispose(bool), which base.Dispose runs last.
            selectorsTimer.Stop();
            toolbarPoll.Stop();
            foreach (SelectorPanel selImplementation in selectors)
                selImplementation.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Dispose the designer components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                selectorsTimer.Dispose();
                toolbarPoll.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectorsToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelectorsToolbar";
            this.Size = new System.Drawing.Size(147, 400);
            this.ResumeLayout(false);

        }

        #endregion // Private specific Methods

        #region SelectorErrorEventArgs

        /// <summary>
        /// Arguments of the Event launched when a selector reports an error
        /// </summary>
        public sealed class SelectorErrorEventArgs : EventArgs
        {
            private string selector;
            private string message;

            /// <summary>
            /// Selector Name
            /// </summary>
            public string Selector
            {
                get
                {
                    return selector;
                }
            }

            /// <summary>
            /// Message Text
            /// </summary>
            public string Message
            {
                get
                {
                    return message;
                }
            }

            /// <summary>
            /// Public constructor
            /// </summary>
            /// <param name="selector">Selector Name</param>
            /// <param name="message">Message Text</param>
            public SelectorErrorEventArgs(string selector, string message)
            {
                this.selector = selector;
                this.message = message;
            }
        }

        #endregion // SelectorErrorEventArgs

        #region SelectorExecException

        /// <summary>
        /// Exception thrown when a selector panel can not be used in the toolbar
        /// </summary>
        public partial class SelectorExecException : Exception
        {
            private string selector;

            /// <summary>
            /// Name of the selector
            /// </summary>
            public string Selector
            {
                get
                {
                    return selector;
                }
            }
        }

        #endregion // SelectorExecException
    }
}
