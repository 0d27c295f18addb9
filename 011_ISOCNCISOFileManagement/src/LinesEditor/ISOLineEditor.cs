/*
 * Edits one ISO line with a keypad and an elements displayer, and hands the result to the host
 * through DoSomethingWithISOLine as insert-after, insert-before or replace. Keypad presses,
 * backspace and element arrows go to elementsDisplayer. Line buttons and Up/Down move the
 * selection of a related ISOCodeDisplayer, which is set through RelatedISOCodeDisplayer.
 * Extreme-selection events from both displayers keep the navigation buttons' Enabled state
 * current. editorType picks the enabled action buttons and what Return does. In ModifyExisting,
 * moving between lines first sends the current text back as a replacement and then loads the newly
 * selected line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RCPButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState;
using ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements;
using static RalneVo.ClassLibraries.TpaIni;

namespace ISOCNC.ISOFileManagement.LinesEditor
{
    public class ISOLineEditor : UserControl
    {
	/// <summary>
	/// Three flags that the static constructor sets to true the first time the class is used.
	/// </summary>
	protected static class DebugInfo
    {
internal static bool isInitialized;


internal static bool isLoaded;


internal static bool isReady;

        static DebugInfo()
        {
            isInitialized = true;


            isLoaded = true;


            isReady = true;
        }
    }

        /// <summary>
        /// Null until RelatedISOCodeDisplayer is set. Line navigation cannot reach it before then,
        /// because both line buttons start disabled and only that setter or its subscribed handlers
        /// enable them.
        /// </summary>
        private ISOCodeDisplayer codeDisplayer;
        /// <summary>
        /// Only ModifyExisting and EditNewLine change behaviour; the constructor stores the type
        /// through the Type setter, which also sets the state of the buttons.
        /// </summary>
        private EditorType editorType = EditorType.Unspecified;

        /// <summary>
        /// False after the last OriginalISOLine value failed to parse. Line navigation then skips
        /// writing the editor text back over that line.
        /// </summary>
        private bool lineTextLoaded = true;

        /// <summary>
        /// Raised with an action and the displayer's current line text; the host decides how to
        /// apply it to the file.
        /// </summary>
        public event DoSomethingWithISOLineEventHandler DoSomethingWithISOLine = null;
        /// <summary>
        /// Raised after a replace and when Escape is pressed; there is no other path that closes
        /// the editor.
        /// </summary>
        public event CloseEditorEventHandler CloseEditor = null;

        public ISOLineEditor(EditorType type)
        {
            // Must run before the Type setter, which writes Enabled on buttons created here.
            InitializeComponent();

            Type = type;

            // Takes the starting state from the displayer, because the subscribed events only
            // report later changes.
            previousElementButton.Enabled = !elementsDisplayer.IsHeadElementSelected;
            nextElementButton.Enabled = !elementsDisplayer.IsTailElementSelected;

            elementsDisplayer.HeadElementSelectionStateChanged +=
                new ISOEditingLineElementsDisplayer.ExtremeElementSelectionSteChangedEventHandler(
                    OnHeadElementSelectionStateChanged);

            elementsDisplayer.TailElementSelectionStateChanged +=
                new ISOEditingLineElementsDisplayer.ExtremeElementSelectionSteChangedEventHandler(
                    OnTailElementSelectionStateChanged);

            // Line navigation stays off until a code displayer is related.
            previousLineButton.Enabled = false;
            nextLineButton.Enabled = false;

            // Gives the keypad focus so its PreviewKeyDown handler receives the arrow, Tab, Return
            // and Escape shortcuts.
            keypad.Select();
        }

        /// <summary>
        /// Uses Unspecified, which enables all three action buttons and gives Return no action.
        /// </summary>
        public ISOLineEditor()
            : this(EditorType.Unspecified)
        {
        }

        /// <summary>
        /// Write-only; loads the text into elementsDisplayer and records whether that succeeded.
        /// </summary>
        public string OriginalISOLine
        {
            set 
            {
                try
                {
                    // Text that the displayer cannot parse is not loaded; the line is then
                    // marked so that line navigation does not write the editor's text over it.
                    elementsDisplayer.SetLineText(value);
                    lineTextLoaded = true;
                }
                catch (ISOEditingLineElementsDisplayer.InvalidISOLineTextException)
                {
                    lineTextLoaded = false;
                    return;
                }
            }
        }

        /// <summary>
        /// This property provides a way for the user to set up the ISOCodeDisplayer which will be related to this
        /// editor so that every changes which the user will do, will be also done to the file here loaded.
        /// </summary>
        public ISOCodeDisplayer RelatedISOCodeDisplayer
        {
            set
            {
                // Throws before any subscription, so a null value leaves the previous displayer
                // and button states untouched.
                if (value == null)
                    throw new ArgumentNullException();

                codeDisplayer = value;

				codeDisplayer.FirstLineSelectionStateChanged +=
					new ISOCodeDisplayer.ExtremeLineSelectionSteChangedEventHandler(
						OnFirstLineSelectionStateChanged);

				codeDisplayer.LastLineSelectionStateChanged +=
                    new ISOCodeDisplayer.ExtremeLineSelectionSteChangedEventHandler(
                        OnLastLineSelectionStateChanged);

				// Assumes SelectedLine is not null; sets the starting state, since the events only
				// signal changes.
				previousLineButton.Enabled = !codeDisplayer.SelectedLine.IsFirst;

				nextLineButton.Enabled = !codeDisplayer.SelectedLine.IsLast;
            }
        }


        public EditorType Type
        {
            set 
            {
                // EditNewLine disables replace, ModifyExisting disables both inserts, and any
                // other value enables all three.
                editorType = value;

                if (value == EditorType.EditNewLine)
                {
					insertAfterButton.Enabled = true;
					insertBeforeButton.Enabled = true;
					replaceButton.Enabled = false;
                }
                else if (value == EditorType.ModifyExisting)
                {
                    insertAfterButton.Enabled = false;
					insertBeforeButton.Enabled = false;
					replaceButton.Enabled = true;
                }
                else
                {
                    insertAfterButton.Enabled = true;
					insertBeforeButton.Enabled = true;
					replaceButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Previous-element is disabled while the head element is selected and enabled again when
        /// it is left.
        /// </summary>
        private void OnHeadElementSelectionStateChanged(object sender,
            ISOEditingLineElementsDisplayer.ExtremeElementSelectionStateChangedEventArgs e)
        {
            previousElementButton.Enabled = !e.Selected;
        }

        /// <summary>
        /// Next-element is disabled while the tail element is selected.
        /// </summary>
        private void OnTailElementSelectionStateChanged(object sender,
            ISOEditingLineElementsDisplayer.ExtremeElementSelectionStateChangedEventArgs e)
        {
            nextElementButton.Enabled = !e.Selected;
        }

        private void RaiseDoSomethingWithISOLine(ActionType action, string line)
        {
            // With no subscriber the action is dropped silently.
            if (DoSomethingWithISOLine != null)
            {
                DoSomethingWithISOLineEventArgs args = new DoSomethingWithISOLineEventArgs(action, line);
                DoSomethingWithISOLine(this, args);
            }
        }

        /// <summary>
        /// The sender is cast to RCPImageButton, so this handler only suits image buttons.
        /// </summary>
        private void insertAfterButton_MouseDown(object sender, MouseEventArgs e)
        {
            InsertAfterSelectedLine();
            ((RCPImageButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void InsertAfterSelectedLine()
        {
            // Text that is empty or only whitespace, e.g. "   " trimming to length 0, raises
            // nothing; otherwise the untrimmed text is sent.
            if (elementsDisplayer.GetLineText().Trim().Length > 0)
                RaiseDoSomethingWithISOLine(ActionType.InsertAfterSelectedLine, elementsDisplayer.GetLineText());
        }

        private void insertBeforeButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Same empty-text rule as InsertAfterSelectedLine; Return never reaches this action.
            if (elementsDisplayer.GetLineText().Trim().Length > 0)
                RaiseDoSomethingWithISOLine(ActionType.InsertBeforeSelectedLine, elementsDisplayer.GetLineText());

            ((RCPImageButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void replaceButton_MouseDown(object sender, MouseEventArgs e)
        {
            ReplaceSelectedLine();
        }

        private void ReplaceSelectedLine()
        {
            // No empty-text check here, so an empty line is also sent as the replacement before
            // the editor asks to close.
            RaiseDoSomethingWithISOLine(ActionType.InsertReplacingSelectedLine, elementsDisplayer.GetLineText());

            if (CloseEditor != null)
                CloseEditor(this, EventArgs.Empty);
        }

        private void previousLineButton_MouseDown(object sender, MouseEventArgs e)
        {
            GoToPreviousLine();

            // Moving may reach the first line, whose event disables the button; it is released
            // only if it is still enabled.
            if (((RCPImageButton)sender).Enabled)
                ((RCPImageButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void GoToPreviousLine()
        {
            // Writes back before moving, because the replacement applies to the line still
            // selected. It is skipped when that line's text failed to load.
            if (editorType == EditorType.ModifyExisting && lineTextLoaded)
                RaiseDoSomethingWithISOLine(ActionType.InsertReplacingSelectedLine, elementsDisplayer.GetLineText());

            codeDisplayer.SelectPreviousLine();

            // Loading may fail to parse, which sets lineTextLoaded to false for the next move.
            // Outside ModifyExisting the edited text is kept for insertion.
            if (editorType == EditorType.ModifyExisting)
                OriginalISOLine = codeDisplayer.SelectedLine.Text;
        }

        private void nextLineButton_MouseDown(object sender, MouseEventArgs e)
        {
            GoToNextLine();

            if (((RCPImageButton)sender).Enabled)
                ((RCPImageButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void GoToNextLine()
        {
            // Mirrors GoToPreviousLine: write back while the old line is selected, move, then load
            // the new line.
            if (editorType == EditorType.ModifyExisting && lineTextLoaded)
                RaiseDoSomethingWithISOLine(ActionType.InsertReplacingSelectedLine, elementsDisplayer.GetLineText());

            codeDisplayer.SelectNextLine();

            if (editorType == EditorType.ModifyExisting)
                OriginalISOLine = codeDisplayer.SelectedLine.Text;
        }

        private void clearButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Empties the line being edited; no event reaches the host.
            elementsDisplayer.ClearAll();
            ((RCPImageButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void previousElementButton_MouseDown(object sender, MouseEventArgs e)
        {
            elementsDisplayer.SelectPreviousElement();
            ((RCPImageButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void nextElementButton_MouseDown(object sender, MouseEventArgs e)
        {
            elementsDisplayer.SelectNextElement();
            ((RCPImageButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void keypad_ButtonPressed(object sender, ISOKeypad.ButtonPressedEventArgs e)
        {
            // Forwards the pressed key's arguments unchanged; the displayer decides how the line
            // changes.
            elementsDisplayer.Manage(e);
        }

        private void keypad_BackspacePressed(object sender, EventArgs e)
        {
            // Raised by the keypad's BackspacePresssed event; deletion is left entirely to the
            // displayer.
            elementsDisplayer.BackSpace();
        }

        private void keypad_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Shift+Tab must be matched here before the next branch accepts any Tab as "next
            // element".
            if (e.KeyCode == Keys.Left || (e.KeyCode == Keys.Tab && e.Shift))
            {
                if (previousElementButton.Enabled)
                {
                    // Draws the button pressed, then releases it only if selecting did not reach
                    // the head, whose event disables it.
                    previousElementButton.ButtonState = RCPButtonState.Pressed;
                    elementsDisplayer.SelectPreviousElement();

                    if (previousElementButton.Enabled)
                        previousElementButton.ButtonState = RCPButtonState.Released;
                }
            }
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Tab)
            {
                if (nextElementButton.Enabled)
                {
                    nextElementButton.ButtonState = RCPButtonState.Pressed;
                    elementsDisplayer.SelectNextElement();

                    if (nextElementButton.Enabled)
                        nextElementButton.ButtonState = RCPButtonState.Released;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Keyboard line moves obey the same Enabled state as the mouse, so they also stay
                // off until a code displayer is related.
                if (previousLineButton.Enabled)
                {
                    previousLineButton.ButtonState = RCPButtonState.Pressed;
                    GoToPreviousLine();

                    if (previousLineButton.Enabled)
                        previousLineButton.ButtonState = RCPButtonState.Released;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nextLineButton.Enabled)
                {
                    nextLineButton.ButtonState = RCPButtonState.Pressed;
                    GoToNextLine();

                    if (nextLineButton.Enabled)
                        nextLineButton.ButtonState = RCPButtonState.Released;
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Return replaces in ModifyExisting and inserts after in EditNewLine; in
                // Unspecified it does nothing.
                if (editorType == EditorType.ModifyExisting)
                    ReplaceSelectedLine();
                else if (editorType == EditorType.EditNewLine)
                    InsertAfterSelectedLine();
            }
            else if (e.KeyCode == Keys.Escape && CloseEditor != null)
            {
                // Escape is ignored when nobody handles CloseEditor.
                CloseEditor(this, EventArgs.Empty);
            }
        }

        private void roundBracketsCommentButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Adds or handles a comment in round brackets at the displayer's current position.
            elementsDisplayer.ManageCommentRequest(CommentType.BetweenRoundBrackets);
            ((RCPTextButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void semicolonCommentButton_MouseDown(object sender, MouseEventArgs e)
        {
            // UnchainedElementsException from the displayer is swallowed here, so the button is
            // still released afterward.
            try
            {
                elementsDisplayer.ManageCommentRequest(CommentType.AfterSemicolon);
            }
            catch (ISOEditingLineElement.UnchainedElementsException)
            {
            }

            ((RCPTextButton)sender).ButtonState = RCPButtonState.Released;
        }

        private void keypad_Leave(object sender, EventArgs e)
        {
            // Takes focus back whenever the keypad loses it, so keyboard shortcuts keep reaching
            // PreviewKeyDown.
            keypad.Select();
        }

        private void OnFirstLineSelectionStateChanged(object sender,
            ISOCodeDisplayer.ExtremeLineSelectionStateChangedEventArgs e)
        {
            // Previous-line is disabled while the code displayer's first line is selected.
            previousLineButton.Enabled = !e.Selected;
        }

        private void OnLastLineSelectionStateChanged(object sender,
            ISOCodeDisplayer.ExtremeLineSelectionStateChangedEventArgs e)
        {
            // Next-line is disabled while the last line is selected.
            nextLineButton.Enabled = !e.Selected;
        }

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on an explicit Dispose, not from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the panels and buttons, suspends layout while they are filled, and wires the
		/// mouse and keypad handlers. Control names and fonts are looked up through StringTable.rs.
		/// </summary>
		private void InitializeComponent()
		{
			insertPanel = new RoundedCornersPanel();
			insertAfterButton = new RCPImageButton();
			insertBeforeButton = new RCPImageButton();
			replaceButton = new RCPImageButton();
			linesNavigationPanel = new RoundedCornersPanel();
			clearButton = new RCPImageButton();
			previousLineButton = new RCPImageButton();
			nextLineButton = new RCPImageButton();
			elementsNavigationPanel = new RoundedCornersPanel();
			previousElementButton = new RCPImageButton();
			nextElementButton = new RCPImageButton();
			mainPanel = new RoundedCornersPanel();
			textBox = new RalneVo.Base.RCPControls.RCPTextBox();
			commentsPanel = new RoundedCornersPanel();
			semicolonCommentButton = new RCPTextButton();
			roundBracketsCommentButton = new RCPTextButton();
			elementsDisplayer = new ISOEditingLineElementsDisplayer();
			keypad = new ISOKeypad();
			insertPanel.SuspendLayout();
			linesNavigationPanel.SuspendLayout();
			elementsNavigationPanel.SuspendLayout();
			mainPanel.SuspendLayout();
			commentsPanel.SuspendLayout();
			SuspendLayout();
			// 
			// insertPanel
			// 
			insertPanel.Background.Color1 = Color.Gray;
			insertPanel.Border.Color = SystemColors.WindowFrame;
			insertPanel.Controls.Add(insertAfterButton);
			insertPanel.Controls.Add(insertBeforeButton);
			insertPanel.Controls.Add(replaceButton);
			insertPanel.Location = new Point(3, 381);
			insertPanel.Name = StringTable.rs(4172);
			insertPanel.Padding = new Padding(2);
			insertPanel.Size = new Size(190, 66);
			insertPanel.TabIndex = 0;
			// 
			// insertAfterButton
			// 
			insertAfterButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			insertAfterButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			insertAfterButton.Border.Width = 0;
			insertAfterButton.Image = Properties.Resources.ImageInsertAfter;
			insertAfterButton.Location = new Point(3, 3);
			insertAfterButton.Margin = new Padding(1);
			insertAfterButton.Name = StringTable.rs(4212);
			insertAfterButton.Padding = new Padding(2);
			insertAfterButton.PressedButtonImageReductionFactor = 0.9;
			insertAfterButton.ReleasedButtonImageReductionFactor = 0.8;
			insertAfterButton.Size = new Size(60, 60);
			insertAfterButton.TabIndex = 1;
			insertAfterButton.MouseDown += new MouseEventHandler(insertAfterButton_MouseDown);
			// 
			// insertBeforeButton
			// 
			insertBeforeButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			insertBeforeButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			insertBeforeButton.Border.Width = 0;
			insertBeforeButton.Image = Properties.Resources.ImageInsertBefore;
			insertBeforeButton.Location = new Point(65, 3);
			insertBeforeButton.Margin = new Padding(1);
			insertBeforeButton.Name = StringTable.rs(4252);
			insertBeforeButton.Padding = new Padding(2);
			insertBeforeButton.PressedButtonImageReductionFactor = 0.9;
			insertBeforeButton.Size = new Size(60, 60);
			insertBeforeButton.TabIndex = 2;
			insertBeforeButton.MouseDown += new MouseEventHandler(insertBeforeButton_MouseDown);
			// 
			// replaceButton
			// 
			replaceButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			replaceButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			replaceButton.Border.Width = 0;
			replaceButton.Image = Properties.Resources.ImageReplace;
			replaceButton.Location = new Point(127, 3);
			replaceButton.Margin = new Padding(1);
			replaceButton.Name = StringTable.rs(4294);
			replaceButton.Padding = new Padding(2);
			replaceButton.PressedButtonImageReductionFactor = 0.9;
			replaceButton.Size = new Size(60, 60);
			replaceButton.TabIndex = 3;
			replaceButton.MouseDown += new MouseEventHandler(replaceButton_MouseDown);
			// 
			// linesNavigationPanel
			// 
			linesNavigationPanel.Background.Color1 = Color.Gray;
			linesNavigationPanel.Border.Color = SystemColors.WindowFrame;
			linesNavigationPanel.Controls.Add(clearButton);
			linesNavigationPanel.Controls.Add(previousLineButton);
			linesNavigationPanel.Controls.Add(nextLineButton);
			linesNavigationPanel.Location = new Point(3, 190);
			linesNavigationPanel.Name = StringTable.rs(4326);
			linesNavigationPanel.Padding = new Padding(2);
			linesNavigationPanel.Size = new Size(190, 66);
			linesNavigationPanel.TabIndex = 15;
			// 
			// clearButton
			// 
			clearButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			clearButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			clearButton.Border.Width = 0;
			clearButton.Image = Properties.Resources.ImageClear;
			clearButton.Location = new Point(127, 3);
			clearButton.Margin = new Padding(1);
			clearButton.Name = StringTable.rs(4388);
			clearButton.Padding = new Padding(2);
			clearButton.PressedButtonImageReductionFactor = 0.9;
			clearButton.Size = new Size(60, 60);
			clearButton.TabIndex = 8;
			clearButton.MouseDown += new MouseEventHandler(clearButton_MouseDown);
			// 
			// previousLineButton
			// 
			previousLineButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			previousLineButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			previousLineButton.Border.Width = 0;
			previousLineButton.Image = Properties.Resources.ImagePrevious;
			previousLineButton.Location = new Point(3, 3);
			previousLineButton.Margin = new Padding(1);
			previousLineButton.Name = StringTable.rs(4414);
			previousLineButton.Padding = new Padding(2);
			previousLineButton.PressedButtonImageReductionFactor = 0.9;
			previousLineButton.Size = new Size(60, 60);
			previousLineButton.TabIndex = 6;
			previousLineButton.MouseDown += new MouseEventHandler(previousLineButton_MouseDown);
			// 
			// nextLineButton
			// 
			nextLineButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			nextLineButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			nextLineButton.Border.Width = 0;
			nextLineButton.Image = Properties.Resources.ImageNext;
			nextLineButton.Location = new Point(65, 3);
			nextLineButton.Margin = new Padding(1);
			nextLineButton.Name = StringTable.rs(4454);
			nextLineButton.Padding = new Padding(2);
			nextLineButton.PressedButtonImageReductionFactor = 0.9;
			nextLineButton.Size = new Size(60, 60);
			nextLineButton.TabIndex = 7;
			nextLineButton.MouseDown += new MouseEventHandler(nextLineButton_MouseDown);
			// 
			// elementsNavigationPanel
			// 
			elementsNavigationPanel.Background.Color1 = Color.Gray;
			elementsNavigationPanel.Border.Color = SystemColors.WindowFrame;
			elementsNavigationPanel.Controls.Add(previousElementButton);
			elementsNavigationPanel.Controls.Add(nextElementButton);
			elementsNavigationPanel.Location = new Point(200, 190);
			elementsNavigationPanel.Name = StringTable.rs(5372);
			elementsNavigationPanel.Padding = new Padding(2);
			elementsNavigationPanel.Size = new Size(128, 66);
			elementsNavigationPanel.TabIndex = 16;
			// 
			// previousElementButton
			// 
			previousElementButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			previousElementButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			previousElementButton.Border.Width = 0;
			previousElementButton.Image = Properties.Resources.ImageGlyph11;
			previousElementButton.Location = new Point(3, 3);
			previousElementButton.Margin = new Padding(1);
			previousElementButton.Name = StringTable.rs(5446);
			previousElementButton.Padding = new Padding(2);
			previousElementButton.PressedButtonImageReductionFactor = 0.9;
			previousElementButton.Size = new Size(60, 60);
			previousElementButton.TabIndex = 4;
			previousElementButton.MouseDown += new MouseEventHandler(previousElementButton_MouseDown);
			// 
			// nextElementButton
			// 
			nextElementButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			nextElementButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			nextElementButton.Border.Width = 0;
			nextElementButton.Image = Properties.Resources.ImageGlyph09;
			nextElementButton.Location = new Point(65, 3);
			nextElementButton.Margin = new Padding(1);
			nextElementButton.Name = StringTable.rs(5526);
			nextElementButton.Padding = new Padding(2);
			nextElementButton.PressedButtonImageReductionFactor = 0.9;
			nextElementButton.Size = new Size(60, 60);
			nextElementButton.TabIndex = 5;
			nextElementButton.MouseDown += new MouseEventHandler(nextElementButton_MouseDown);
			// 
			// mainPanel
			// 
			mainPanel.Background.Color2 = Color.LightGray;
			mainPanel.Border.Color = SystemColors.WindowFrame;
			mainPanel.Controls.Add(textBox);
			mainPanel.Controls.Add(commentsPanel);
			mainPanel.Controls.Add(elementsDisplayer);
			mainPanel.Controls.Add(keypad);
			mainPanel.Controls.Add(insertPanel);
			mainPanel.Controls.Add(elementsNavigationPanel);
			mainPanel.Controls.Add(linesNavigationPanel);
			mainPanel.Dock = DockStyle.Fill;
			mainPanel.Location = new Point(0, 0);
			mainPanel.Name = StringTable.rs(1596);
			mainPanel.Size = new Size(789, 453);
			mainPanel.TabIndex = 17;
			// 
			// textBox
			// 
			textBox.BackColor = Color.Transparent;
			textBox.BackgroundColor1 = Color.LightGray;
			textBox.BackgroundColor2 = Color.LightGray;
			textBox.BorderColor = Color.Gray;
			textBox.ForegroundColor = Color.Black;
			textBox.GradientMode = RoundedCornersPanel.LinearGradient.Vertical;
			textBox.Location = new Point(6, 4);
			textBox.Name = StringTable.rs(5598);
			textBox.RadiousOfCurvature = 10;
			textBox.Size = new Size(454, 180);
			textBox.TabIndex = 20;
			textBox.TextToShow = null;
			// 
			// commentsPanel
			// 
			commentsPanel.Background.Color1 = Color.Gray;
			commentsPanel.Border.Color = SystemColors.WindowFrame;
			commentsPanel.Controls.Add(semicolonCommentButton);
			commentsPanel.Controls.Add(roundBracketsCommentButton);
			commentsPanel.Location = new Point(335, 190);
			commentsPanel.Name = StringTable.rs(5632);
			commentsPanel.Padding = new Padding(2);
			commentsPanel.Size = new Size(128, 66);
			commentsPanel.TabIndex = 19;
			// 
			// semicolonCommentButton
			// 
			semicolonCommentButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			semicolonCommentButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			semicolonCommentButton.Border.Width = 0;
			semicolonCommentButton.Enabled = true;
			semicolonCommentButton.Location = new Point(65, 3);
			semicolonCommentButton.Margin = new Padding(1);
			semicolonCommentButton.Name = StringTable.rs(5662);
			semicolonCommentButton.Padding = new Padding(2);
			semicolonCommentButton.PressedButtonTextColor = Color.FromArgb(0, 40, 255);
			semicolonCommentButton.Size = new Size(60, 60);
			semicolonCommentButton.TabIndex = 1;
			semicolonCommentButton.TextContent = StringTable.rs(5710);
			semicolonCommentButton.TextFont = new Font(StringTable.rs(1624), 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			semicolonCommentButton.TextLocation = new Point(12, 17);
			semicolonCommentButton.MouseDown += new MouseEventHandler(semicolonCommentButton_MouseDown);
			// 
			// roundBracketsCommentButton
			// 
			roundBracketsCommentButton.Background.Color1 = Color.FromArgb(7, 91, 160);
			roundBracketsCommentButton.Background.Color2 = Color.FromArgb(6, 78, 136);
			roundBracketsCommentButton.Border.Width = 0;
			roundBracketsCommentButton.Enabled = true;
			roundBracketsCommentButton.Location = new Point(3, 3);
			roundBracketsCommentButton.Margin = new Padding(1);
			roundBracketsCommentButton.Name = StringTable.rs(5722);
			roundBracketsCommentButton.Padding = new Padding(2);
			roundBracketsCommentButton.PressedButtonTextColor = Color.FromArgb(0, 40, 255);
			roundBracketsCommentButton.Size = new Size(60, 60);
			roundBracketsCommentButton.TabIndex = 0;
			roundBracketsCommentButton.TextContent = StringTable.rs(5778);
			roundBracketsCommentButton.TextFont = new Font(StringTable.rs(1624), 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			roundBracketsCommentButton.TextLocation = new Point(6, 17);
			roundBracketsCommentButton.MouseDown += new MouseEventHandler(roundBracketsCommentButton_MouseDown);
			// 
			// elementsDisplayer
			// 
			elementsDisplayer.BackColor = Color.Transparent;
			elementsDisplayer.Location = new Point(3, 262);
			elementsDisplayer.Name = StringTable.rs(5792);
			elementsDisplayer.Size = new Size(780, 113);
			elementsDisplayer.TabIndex = 18;
			// 
			// keypad
			// 
			keypad.BackColor = Color.Transparent;
			keypad.Location = new Point(468, 4);
			keypad.Name = StringTable.rs(5844);
			keypad.Size = new Size(315, 252);
			keypad.TabIndex = 17;
			keypad.BackspacePresssed += new EventHandler(keypad_BackspacePressed);
			keypad.PreviewKeyDown += new PreviewKeyDownEventHandler(keypad_PreviewKeyDown);
			keypad.Leave += new EventHandler(keypad_Leave);
			keypad.ButtonPressed += new ISOKeypad.ButtonPressedHandler(keypad_ButtonPressed);
			// 
			// ISOLineEditor
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(mainPanel);
			Name = StringTable.rs(5866);
			Size = new Size(789, 453);
			insertPanel.ResumeLayout(false);
			linesNavigationPanel.ResumeLayout(false);
			elementsNavigationPanel.ResumeLayout(false);
			mainPanel.ResumeLayout(false);
			commentsPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Created and laid out in InitializeComponent; the handlers above change only Enabled and
		/// ButtonState on them.
		/// </summary>
		private RoundedCornersPanel mainPanel;
		private RoundedCornersPanel insertPanel;
		private RCPImageButton insertAfterButton;
		private RCPImageButton insertBeforeButton;
		private RCPImageButton replaceButton;
		private RoundedCornersPanel elementsNavigationPanel;
		private RCPImageButton previousElementButton;
		private RCPImageButton nextElementButton;
		private RoundedCornersPanel linesNavigationPanel;
		private RCPImageButton nextLineButton;
		private RCPImageButton previousLineButton;
		private RCPImageButton clearButton;
		private RoundedCornersPanel commentsPanel;
		private RCPTextButton roundBracketsCommentButton;
		private RCPTextButton semicolonCommentButton;
		private ISOKeypad keypad;
		/// <summary>
		/// Holds the line being edited; GetLineText supplies the text that every raised action
		/// carries.
		/// </summary>
		private ISOEditingLineElementsDisplayer elementsDisplayer;
		private RalneVo.Base.RCPControls.RCPTextBox textBox;
    }
}
