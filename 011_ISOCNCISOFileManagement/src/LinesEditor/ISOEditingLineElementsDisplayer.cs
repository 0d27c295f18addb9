/*
 * Windows Forms control that shows one ISO line in a read-only Scintilla box and lets keypad input
 * edit it through an ISOEditingLineElementsContainerList. Whenever the list content changes, it
 * rebuilds the text from the list's DisplayedString. It then paints the whole text with style 0
 * and the selected element's range with style 1. After each content or selection change it raises
 * the head and tail events, reporting whether the first or last element is selected. Keypad,
 * backspace and comment requests go to the selected element, with one retry on a neighbouring
 * element when it declines.
 */
#region USINGS
using System;
using System.Drawing;
using RalneVo.Base.ScintillaNET;
using System.Windows.Forms;
using RalneVo.Base;
using RalneVo.Base.RCPControls;
using RalneVo.Base.Exceptions;
using ISOCNC.ISO;
#endregion

namespace ISOCNC.ISOFileManagement.LinesEditor {
    public partial class ISOEditingLineElementsDisplayer : UserControl {
        #region EVENTS
        /// <summary>
        /// Carries whether the head or the tail element is selected. The same type serves both
        /// events.
        /// </summary>
        public sealed class ExtremeElementSelectionStateChangedEventArgs : EventArgs {
            private bool m_selected;
            public bool Selected { get { return m_selected; } }
            public ExtremeElementSelectionStateChangedEventArgs (bool _selected) { m_selected = _selected; }
            public override string ToString () { return "Selected: " + m_selected.ToString(); }
        }
        /// <summary>
        /// Carries the selection before and after a change. The previous element may be null, which
        /// ToString shows as "-".
        /// </summary>
        public sealed class SelectedElementChangedEventArgs : EventArgs {
            private ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement m_previous;
            private ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement m_new;
            public ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement PreviouslySelectedElement { get { return m_previous; } }
            public ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement NewlySelectedElement { get { return m_new; } }
            public SelectedElementChangedEventArgs (ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement _previous, ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement _new) {
                m_previous = _previous;
                m_new = _new;
            }
            public override string ToString() {
                string previousElementStr;
                if (m_previous != null)
                    previousElementStr = @"""" + m_previous.ToString() + @"""";
                else
                    previousElementStr = "-";
                string newElementStr = @"""" + m_new.ToString() + @"""";
                return @"Previous selected element: " + previousElementStr + @", New selected element: " + newElementStr;
            }
        }
        /// <summary>
        /// Handlers for the head and tail events. Both are invoked after each selection or content
        /// change.
        /// </summary>
        private ExtremeElementSelectionSteChangedEventHandler m_headElementSelectionStateChangedEventHandler;
        private ExtremeElementSelectionSteChangedEventHandler m_tailElementSelectionStateChangedEventHandler;
        public event ExtremeElementSelectionSteChangedEventHandler HeadElementSelectionStateChanged { add { m_headElementSelectionStateChangedEventHandler += value; } remove { m_headElementSelectionStateChangedEventHandler -= value; } }
        public event ExtremeElementSelectionSteChangedEventHandler TailElementSelectionStateChanged { add { m_tailElementSelectionStateChangedEventHandler += value; } remove { m_tailElementSelectionStateChangedEventHandler -= value; } }
        #endregion
        /// <summary>
        /// The element list that this control displays and edits, created in the constructor.
        /// </summary>
        private ISOEditingLineElementsContainerList m_elementsContainer;
        #region LINEELEMENTSCONTAINER WRAPPER
        /// <summary>
        /// Replaces the whole line. A parse failure becomes InvalidISOLineTextException, which
        /// keeps the original as its inner exception. After a failure the list keeps whatever was
        /// parsed before it.
        /// </summary>
        internal void SetLineText ( string isoLineText ) {
            try {
                m_elementsContainer.ISOLineText = isoLineText;
                }
            catch (ISOEditingLineElementsContainerList.ISOTextProcessingException e) {
                throw new InvalidISOLineTextException(e);
                }
            }
        internal string GetLineText () { return m_elementsContainer.ISOLineText; }
        #endregion
        #region MANIPULATION OF VIEW-ONLY TEXTBOX
        public const char DecimalSeparator = '.';
        /// <summary>
        /// Read only in the constructor, so changing it affects only controls created afterwards.
        /// </summary>
        public static Color SelectionBackColor = Color.Green;
        #endregion
        #region ADDITIONAL PROPERTIES
        /// <summary>
        /// Reports whether the list's selected element is the first one. The property below does
        /// the same for the last element.
        /// </summary>
        public bool IsHeadElementSelected { get { return m_elementsContainer.SelectedElement.IsFirst; } }
        public bool IsTailElementSelected { get { return m_elementsContainer.SelectedElement.IsLast; } }
        #endregion
        public ISOEditingLineElementsDisplayer () {
            // Creates the Scintilla box, which the rest of the constructor then styles.
            InitializeComponent();
            m_lineTextBox.Selection.BackColor = Color.DarkGreen;
            m_elementsContainer = new ISOEditingLineElementsContainerList();
            // A selection change only moves the highlight, because the text stays the same.
            m_elementsContainer.SelectedElementChanged += new SelectedElementChangedEventHandler( 
                delegate(object sender, SelectedElementChangedEventArgs e) {
                    reapplyStyles(); 
                    notifyExtremeElementsSelectionStateChangedEventHandlersIfNeeded();
                    });
            // A content change also rebuilds the text before restyling, since the style ranges
            // depend on that text.
            m_elementsContainer.ContentChanged += new ISOEditingLineElementsContainerList.ContentChangedEventHandler(
                delegate(object sender, EventArgs e) {
                    updateDisplayedString();
                    reapplyStyles();
                    notifyExtremeElementsSelectionStateChangedEventHandlersIfNeeded();
                    });
            // The list was built before these handlers were attached, so the initial text and
            // highlight are applied here directly.
            updateDisplayedString();
            reapplyStyles();
            // Style 1 is the selection highlight that reapplyStyles applies.
            m_lineTextBox.Styles[1].BackColor = SelectionBackColor;
            }
        #region STYLE MANAGEMENT
        /// <summary>
        /// First resets the whole text to style 0, which clears the old highlight. It then applies
        /// style 1 over the selected element's start and length.
        /// </summary>
        private void reapplyStyles () {
            m_lineTextBox.Styles[0].Apply( 0 , m_lineTextBox.Text.Length );
            ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement.PositionInfo pi = m_elementsContainer.SelectedElement.Position;
            m_lineTextBox.Styles[1].Apply( pi.StartCharPosition , pi.Lenght );
            }
        #endregion
        /// <summary>
        /// The box is read-only, so it is unlocked only while its text is replaced.
        /// </summary>
        private void updateDisplayedString () {
            m_lineTextBox.IsReadOnly = false;
            m_lineTextBox.Text = m_elementsContainer.DisplayedString;
            m_lineTextBox.IsReadOnly = true;
            }
        /// <summary>
        /// Sends IsFirst of the selected element to the head handlers and IsLast to the tail
        /// handlers each time, whether or not the value changed.
        /// </summary>
        private void notifyExtremeElementsSelectionStateChangedEventHandlersIfNeeded () {
            if( m_headElementSelectionStateChangedEventHandler != null ) {
                ExtremeElementSelectionStateChangedEventArgs selectionOrSelectedStateChangedEventArgs = new ExtremeElementSelectionStateChangedEventArgs( m_elementsContainer.SelectedElement.IsFirst );
                m_headElementSelectionStateChangedEventHandler( this , selectionOrSelectedStateChangedEventArgs );
                }
            if( m_tailElementSelectionStateChangedEventHandler != null ) {
                ExtremeElementSelectionStateChangedEventArgs selectionOrSelectedStateChangedEventArgs = new ExtremeElementSelectionStateChangedEventArgs( m_elementsContainer.SelectedElement.IsLast );
                m_tailElementSelectionStateChangedEventHandler( this , selectionOrSelectedStateChangedEventArgs );
                }
            }
        #region MANAGING RECEIVED DATA/EVENTS
        #region UPDATE SELECTION
        /// <summary>
        /// Selection moves are delegated to the list, which ignores a refused move.
        /// </summary>
        public void SelectPreviousElement () { m_elementsContainer.SelectPrevious(); }
        public void SelectNextElement () { m_elementsContainer.SelectNext(); }
        #endregion
        public void Undo () {
            throw new NotImplementedException();
            }
        public void Redo () {
            throw new NotImplementedException();
            }
        /// <summary>
        /// Reset puts back a single void element and raises ContentChanged, which refreshes the
        /// box.
        /// </summary>
        public void ClearAll () {
            m_elementsContainer.Reset();
            }
        /// <summary>
        /// Offers the key to the selected element. If the element declines, the control moves to
        /// the next element and offers the key once more, ignoring that result. When the move is
        /// refused or there is no next element, the retry goes to the same element. Focus returns
        /// to this control afterwards.
        /// </summary>
        public void Manage ( ISOKeypad.ButtonPressedEventArgs buttonPressedEventArgs ) {
            bool done = m_elementsContainer.ManageOnCurrentlySelectedElement( buttonPressedEventArgs );
            if(!done) {
                SelectNextElement();
                m_elementsContainer.ManageOnCurrentlySelectedElement( buttonPressedEventArgs );
                }
            this.Focus();
            }
        /// <summary>
        /// Mirror of Manage for backspace: when the selected element declines, the control moves
        /// back one element and retries once.
        /// </summary>
        public void BackSpace () { 
            bool done = m_elementsContainer.ManageBackspaceOnCurrentlySelectedElement();
            if(!done) {
                SelectPreviousElement();
                m_elementsContainer.ManageBackspaceOnCurrentlySelectedElement();
                }
            this.Focus();
            }
        /// <summary>
        /// Unlike Manage, this path makes no retry and does not change focus.
        /// </summary>
        public void ManageCommentRequest ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.CommentType commentType ) { 
            m_elementsContainer.ManageCommentRequestOnCurrentlySelectedElement( commentType );
            }
        #endregion
        #region DECORATIONS
        public override string ToString () { return @"[ISOEditingLineElementsDisplayer:" + m_lineTextBox.Text + @"]"; }
        #endregion
        #region EXCEPTIONS
        /// <summary>
        /// Wraps a parsing failure. The message is empty, and ToString reports the inner
        /// exception's code instead.
        /// </summary>
        public class InvalidISOLineTextException : System.Exception {
            public InvalidISOLineTextException ( ISOEditingLineElementsContainerList.ISOTextProcessingException innerException ) : base( "" , innerException ) {}
            /// <summary>
            /// Hides the base property so that it returns the inner exception already cast to the
            /// coded type.
            /// </summary>
            public new ISOEditingLineElementsContainerList.ISOTextProcessingException InnerException { get { return (ISOEditingLineElementsContainerList.ISOTextProcessingException)base.InnerException; } }
            public override string ToString () { return "Invalid ISO line text, code: " + InnerException.Code; }
            }
        #endregion
        #region DEBUG
        protected static class DebugInfo {
            internal static bool DebugFlagOne = true;
            internal static bool DebugFlagTwo = true;
            internal static bool DebugFlagThree = true;
            }
        #endregion
        #region UNCONTROLLED DESIGNER
        #region DISPOSE
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
                }
            base.Dispose(disposing);
            }
        #endregion
        #region COMPONENET DESIGNER GENERATED CODE
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_background = new RoundedCornersPanel();
            this.m_lineTextBox = new RalneVo.Base.ScintillaNET.Scintilla();
            this.m_background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lineTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_background
            // 
            this.m_background.Background.Color1 = System.Drawing.Color.Gray;
            this.m_background.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.m_background.Controls.Add(this.m_lineTextBox);
            this.m_background.Dock = DockStyle.Fill;
            this.m_background.Location = new System.Drawing.Point(0, 0);
            this.m_background.Name = "m_background";
            this.m_background.Size = new System.Drawing.Size(705, 110);
            this.m_background.TabIndex = 0;
            // 
            // m_lineTextBox
            // 
            this.m_lineTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lineTextBox.BackColor = System.Drawing.Color.Black;
            this.m_lineTextBox.CallTip.BackColor = System.Drawing.Color.Black;
            this.m_lineTextBox.Caret.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            this.m_lineTextBox.Caret.CurrentLineBackgroundColor = System.Drawing.Color.DeepSkyBlue;
            this.m_lineTextBox.Caret.Width = 0;
            this.m_lineTextBox.Font = new System.Drawing.Font("Lucida Console", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lineTextBox.ForeColor = System.Drawing.Color.Coral;
            this.m_lineTextBox.IsReadOnly = true;
            this.m_lineTextBox.LineWrap.Mode = RalneVo.Base.ScintillaNET.WrapMode.Word;
            this.m_lineTextBox.LineWrap.StartIndent = 2;
            this.m_lineTextBox.Location = new System.Drawing.Point(5, 5);
            this.m_lineTextBox.Margin = new Padding(5, 5, 5, 5);
            this.m_lineTextBox.Margins.Margin1.Width = 0;
            this.m_lineTextBox.Name = "m_lineTextBox";
            this.m_lineTextBox.Size = new System.Drawing.Size(695, 100);
            this.m_lineTextBox.Styles.CallTip.BackColor = System.Drawing.Color.Black;
            this.m_lineTextBox.TabIndex = 0;
            this.m_lineTextBox.UseBackColor = true;
            this.m_lineTextBox.UseFont = true;
            this.m_lineTextBox.UseForeColor = true;
            // 
            // ISOEditingLineElementsDisplayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_background);
            this.Name = "ISOEditingLineElementsDisplayer";
            this.Size = new System.Drawing.Size(705, 110);

            this.m_background.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lineTextBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private RoundedCornersPanel m_background;
        /// <summary>
        /// Read-only Scintilla box that shows DisplayedString. Style 0 is the plain text and style
        /// 1 marks the selected element.
        /// </summary>
        private Scintilla m_lineTextBox;
        private System.ComponentModel.IContainer components;
        #endregion
        }
    }
