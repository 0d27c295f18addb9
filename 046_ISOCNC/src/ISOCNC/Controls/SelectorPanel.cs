/*
 * Abstract base panel for selector controls. It is a rounded panel that applies shared static
 * styling and places an optional title, then lets derived constructors stack further controls
 * below it through a protected layout cursor and a running height. It stores the hidden flag and
 * the show and modify access levels from the configuration data. Its public checks derive
 * visibility and Enabled from a session access level or from the associated module's connection
 * state. Errors reach subscribers through the SelError event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.AlbatrosOLEInterface;
using ISOCNC.ConfigXML;
using RalneVo.ClassLibraries;

namespace ISOCNC.Controls
{
    public abstract partial class SelectorPanel : RoundedCornersPanel, IDisposable
    {
        #region Debug info
        protected static class DebugInfo
        {
            internal static bool isDebugEnabled = true;
        }
        #endregion

        #region Panel attributes
        /// <summary>
        /// Static defaults read by every panel's constructor; changing them affects only panels
        /// created afterwards, and the image fields hold null until the static constructor has run.
        /// </summary>
        protected static class PanelAttributes
        {
            internal static ushort CornerRadius = 10;
            internal static Size Size = new Size(143, 92);
            internal static Color Color1 = SystemColors.ControlDark;
            internal static Color Color2 = SystemColors.ControlDark;
            internal static Padding Padding = new Padding(2);
            internal static Image FirstImage = null;
            internal static Image SecondImage = null;
            internal static Image ThirdImage = null;
            internal static Image FourthImage = null;
        }
        #endregion

        #region Label metrics
        private static class LabelMetrics
        {
            internal static int LabelSpacing = 2;
            internal static Font LabelFont = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        }
        #endregion

        #region Constructors

        private bool hidden;
        private AccessLevel showLevel;
        private AccessLevel modifyLevel;
        private string titleStr;
        /// <summary>
        /// Layout cursor marking where the next owned control goes; it starts at the top-left
        /// padding, and each constructor moves it down after adding a control.
        /// </summary>
        protected Point nextOwnedControlPosition;
        /// <summary>
        /// Total height used so far; it starts at top plus bottom padding (2 + 2 = 4) and grows
        /// with the title and with each added control.
        /// </summary>
        protected int overallHeight;
        /// <summary>
        /// Assigned by derived classes; EnableBasedOnAssociatedModuleConnectionState dereferences
        /// it, so it has to be set before that method is called.
        /// </summary>
        protected AlbyModule associatedModule;

        /// <summary>
        /// Runs once, before the first panel is built, and fills the four shared images from the
        /// project resources.
        /// </summary>
        static SelectorPanel()
        {
            PanelAttributes.FirstImage = Properties.Resources.GenericSelgroupIcon;
            PanelAttributes.SecondImage = Properties.Resources.HollowPositivePlus;
            PanelAttributes.ThirdImage = Properties.Resources.HollowNegativeMinus;
            PanelAttributes.FourthImage = Properties.Resources.Pallottola;
        }

        protected SelectorPanel(ISOCNCConfigFile.SelectorData data, AlbyApplication app, TpaLanguage language)
        {
            // Initializing panel properties and size;            
            base.RoundedCornerRadiusOfCurvature                                             = PanelAttributes.CornerRadius;
            base.Background.Color1                                                          = PanelAttributes.Color1;
            base.Background.Color2                                                          = PanelAttributes.Color2;
            this.Size                                                                       = PanelAttributes.Size;

            nextOwnedControlPosition = new Point(PanelAttributes.Padding.Left, PanelAttributes.Padding.Top);
            overallHeight = (PanelAttributes.Padding.Top + PanelAttributes.Padding.Bottom);

            // The flag stays false unless the data sets it; once true, IsVisible returns false for
            // every access level.
            if (data.Hidden)
                hidden = true;

            showLevel = data.ShowAccessLevel;

            modifyLevel = data.ModifyAccessLevel;

            // The title comes from the language table when a language is given. If GetMessage
            // returns "<MessageID=" followed by the ID, for example "<MessageID=42" for ID 42, the
            // text counts as not found and the backup title is used instead.
            if (data.Title.Defined)
            {
                if (language != null)
                {
                    uint titleMsgID = data.Title.TitleMsgID;
                    string title = language.GetMessage((int)titleMsgID);
                    if (title == "<MessageID=" + titleMsgID)
                        titleStr = data.Title.BackupTitle;
                    else
                        titleStr = title;
                }
                else
                    titleStr = data.Title.BackupTitle;
            }

            // Covers an undefined title as well as a null or empty result; in those cases no label
            // is added and the cursor and height stay unchanged.
            if (!string.IsNullOrEmpty(titleStr))
            {
                Label title = new Label();
                title.Text = titleStr;
                title.AutoSize = true;
                title.Font = LabelMetrics.LabelFont;
                this.Controls.Add(title);
                // Centres the label horizontally within the panel width. For example, a width of
                // 143 and a label 63 wide give X = 40.
                title.Location = new Point((this.Width - title.Size.Width)/2, nextOwnedControlPosition.Y);
                // Holds the vertical space the title takes, label height plus 2 pixels of spacing,
                // and is added to both the cursor and the total height.
                int overallDrawedWidth = title.Height + LabelMetrics.LabelSpacing;
                nextOwnedControlPosition.Y += overallDrawedWidth;
                overallHeight += overallDrawedWidth;
            } 
        }
        #endregion

        #region Error events handling stuff

        public event SelectorErrorEventHandler SelError;

        /// <summary>
        /// Does nothing when no handler is subscribed; otherwise the handlers run synchronously on
        /// the caller's thread, with this panel as the sender.
        /// </summary>
        public void NotifySelErrorNotifierIfNeeded(String SelectorName, string Message)
        {
            if (SelError != null)
            {
                SelectorErrorEventArgs selectorErrorEventArgs = new SelectorErrorEventArgs(SelectorName, Message);
                SelError(this, selectorErrorEventArgs);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Indica se il pannello è visibile per l'AccessLevel passato come argomento.
        /// </summary>
        /// <param name="level">L'AccessLevel della sessione di lavoro attualmente attiva sulla macchina.</param>
        /// <returns>True se il pannello non è nascosto e l'AccessLevel è almeno quello di visualizzazione.</returns>
        public bool IsVisible(AccessLevel level) { return (!hidden && level >= showLevel); }
        /// <summary>
        /// Abilita il pannello se l'AccessLevel passato come argomento è almeno quello di modifica.
        /// </summary>
        /// <param name="level">L'AccessLevel della sessione di lavoro attualmente attiva sulla macchina.</param>
        public void EnableBasedOnModifyAccessLevel(AccessLevel level) { if (level >= modifyLevel) this.Enabled = true; else this.Enabled = false; }
        /// <summary>
        /// Abilita il pannello in base allo stato di connessione del modulo associato.
        /// </summary>
        public void EnableBasedOnAssociatedModuleConnectionState() { this.Enabled = associatedModule.Connected; }
        /// <summary>
        /// Disposes the derived object.
        /// </summary>
        public virtual void Dispose() { base.Dispose(); }

        #endregion

        #region Other methods

        /// <summary>
        /// Read-only event data: the selector name passed in is exposed as Selector, and the text
        /// as Message.
        /// </summary>
        public sealed class SelectorErrorEventArgs : EventArgs
        {
            private readonly String selectorName;
            public String Selector { get { return selectorName; } }

            private readonly String message;
            public String Message { get { return message; } }            

            public SelectorErrorEventArgs(String SelectorName, String Message)
            {
                selectorName = SelectorName;
                message = Message;
            }
        }

        #endregion

        #region ToString() override
        /// <summary>
        /// Summarizes the hidden flag, both access levels and the current size, which at
        /// construction reads "size: {Width=143, Height=92}".
        /// </summary>
        public override string ToString()
        {
            string retVal;

            retVal  = "(hidden: " + hidden.ToString();
            retVal += ", showLevel: " + showLevel + ", modifyLevel: " + modifyLevel;
            retVal += ", size: " + Size.ToString();
            retVal += ")";

            return retVal;
        }
        #endregion
    }
}
