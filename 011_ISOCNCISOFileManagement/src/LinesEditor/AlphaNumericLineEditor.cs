/*
 * Pairs an on-screen alphanumeric keyboard with buttons that insert, replace, clear and step
 * through lines shown by a linked ISOCodeDisplayer. Text read from the keyboard through
 * GetActualText leaves the control only through the DoSomethingWithISOLine event, tagged with an
 * ActionType, so the subscriber applies the change itself. The editor type decides which action
 * buttons are enabled and whether moving between lines first commits the typed text.
 * RelatedISOCodeDisplayer must be set before the previous or next buttons are pressed, because
 * their handlers call into it with no null check.
 */
using System;
using System.Windows.Forms;

namespace ISOCNC.ISOFileManagement.LinesEditor {
    /// <summary>
    /// Class <c>AlphaNumericLineEditor</c> represents an Windows Control, providing functions 
    /// that help edit NC codes using a touch-screen, providing a customized on-screen
    /// alphanumeric keyboard.
    /// Provides also several new events
    /// </summary>
    public class AlphaNumericLineEditor : UserControl {
        // Status
        private ISOCodeDisplayer _relatedISOCodeDisplayer;
        /// <summary>
        /// Only ModifyExisting changes navigation behaviour; every other value, Unspecified
        /// included, leaves the typed text in place when the selection moves.
        /// </summary>
        private EditorType _type;

        protected static class DebugInfo {
            internal static bool TraceEnabled = true;
            internal static bool DiagnosticsEnabled = true;
            internal static bool VerboseEnabled = true;
        }

        /// <summary>
	    /// Construction function for the given editor type.
	    /// </summary>
	    public AlphaNumericLineEditor(EditorType e) {
	        // InitializeComponent must run first because it creates the buttons and keyboard used
	        // below; _type is assigned directly, so the insert and replace buttons keep their
	        // designer state until Type is set.
	        InitializeComponent();
            _type = e;
            m_ISPreviousLineButton.Enabled = false;
            m_ISNextLineButton.Enabled = false;
            m_AlphanumericKeyboard.InitiallyDisplayedText = "";
	    }
        /// <summary>
        /// Chains to the main constructor with Unspecified, which navigation treats like any
        /// non-modify mode.
        /// </summary>
        public AlphaNumericLineEditor()
            : this(EditorType.Unspecified) {
        }

        #region Custom properties

        /// <summary>
        /// Write-only; replaces the keyboard's starting text, and the navigation handlers use it to
        /// load the newly selected line.
        /// </summary>
        public string OriginalISOLine {
            set {
                m_AlphanumericKeyboard.InitiallyDisplayedText =value;
            }
        }

        /// <summary>
        /// Rejects null, subscribes to both extreme-line events so the navigation buttons follow
        /// later selection changes, then syncs them once from the current selection.
        /// </summary>
        public ISOCodeDisplayer RelatedISOCodeDisplayer {
            set {
                if (value == null) {
                    throw new System.ArgumentNullException();
                }
                _relatedISOCodeDisplayer = value;
                // Subscribe to its events
                _relatedISOCodeDisplayer.FirstLineSelectionStateChanged += new ISOCodeDisplayer.ExtremeLineSelectionSteChangedEventHandler(OnRelatedISOCodeDisplayerFirstLineSelectionStateChanged);
                _relatedISOCodeDisplayer.LastLineSelectionStateChanged += new ISOCodeDisplayer.ExtremeLineSelectionSteChangedEventHandler(OnRelatedISOCodeDisplayerLastLineSelectionStateChanged);
                // A single-line file whose line is both first and last ends with both navigation
                // buttons disabled.
                if (_relatedISOCodeDisplayer.SelectedLine.IsFirst) {
                    m_ISPreviousLineButton.Enabled=false;
                } else {
                    m_ISPreviousLineButton.Enabled = true;
                }
                if (_relatedISOCodeDisplayer.SelectedLine.IsLast) {
                    m_ISNextLineButton.Enabled = false;
                } else {
                    m_ISNextLineButton.Enabled = true;
                }
            }
        }

        public EditorType Type {
            set {
                _type = value;
                // EditNewLine allows only the two inserts, ModifyExisting only the replace, and
                // any other value enables all three.
                if (value == EditorType.EditNewLine) {
                    m_ISInsertThisLineButton.Enabled = true;
                    m_ISInsertThisLineAboveButton.Enabled = true;
                    m_ISMakeChangeButton.Enabled = false;                   
                } else if (value == EditorType.ModifyExisting) {
                    m_ISInsertThisLineButton.Enabled = false;
                    m_ISInsertThisLineAboveButton.Enabled = false;
                    m_ISMakeChangeButton.Enabled = true;
                } else {
                    m_ISInsertThisLineButton.Enabled = true;
                    m_ISInsertThisLineAboveButton.Enabled = true;
                    m_ISMakeChangeButton.Enabled = true;
                }
            }
        }
        #endregion
        #region Custom events
        /// <summary>
        /// DoSomethingWithISOLine carries the action and text; CloseEditor is raised only from the
        /// replace button.
        /// </summary>
        public event DoSomethingWithISOLineEventHandler DoSomethingWithISOLine;
        public event CloseEditorEventHandler CloseEditor;
        #endregion
        #region Event handling functions
        /// <summary>
        /// With no subscriber the action is silently dropped.
        /// </summary>
        private void RaiseDoSomethingWithISOLineEvent(ActionType t, string l) {
            if (DoSomethingWithISOLine != null) {
                DoSomethingWithISOLineEventArgs arg = new DoSomethingWithISOLineEventArgs(t, l);
                DoSomethingWithISOLine(this, arg);
            }
        }

        /// <summary>
        /// Wired to MouseDown, so the work runs on press and the button's visual state is then set
        /// back to released.
        /// </summary>
        private void OnInsertThisLineButtonPressed(object sender,System.Windows.Forms.MouseEventArgs e) {
            OnInsertThisLineButtonReleased();
            ((RalneVo.Base.RCPControls.Buttons.RCPButton)sender).ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.released;
        }

        private void OnInsertThisLineButtonReleased() {
            string s = m_AlphanumericKeyboard.GetActualText();
            // Empty keyboard text raises nothing, so a blank line is never inserted.
            if (s.Length > 0) {
                RaiseDoSomethingWithISOLineEvent(ActionType.InsertAfterSelectedLine, s);
            }
        }

        /// <summary>
        /// Same flow as insert-after, done inline with InsertBeforeSelectedLine.
        /// </summary>
        private void OnInsertThisLineAboveButtonPressed(object sender, System.Windows.Forms.MouseEventArgs e) {
            string s = m_AlphanumericKeyboard.GetActualText();
            if (s.Length > 0) {
                RaiseDoSomethingWithISOLineEvent(ActionType.InsertBeforeSelectedLine, s);
            }
            ((RalneVo.Base.RCPControls.Buttons.RCPButton)sender).ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.released;
        }

        private void OnMakeChangeButtonPressed(object sender,System.Windows.Forms.MouseEventArgs e) {
            OnMakeChangeButtonReleased();
        }

        /// <summary>
        /// CloseEditor is raised even when the text is empty and no replacement was requested.
        /// </summary>
        private void OnMakeChangeButtonReleased() {
            string s = m_AlphanumericKeyboard.GetActualText();
            if (s.Length > 0) {
                RaiseDoSomethingWithISOLineEvent(ActionType.InsertReplacingSelectedLine, s);
            }
            if (CloseEditor != null) {
                CloseEditor(this, System.EventArgs.Empty);
            }
        }

        private void OnISPreviousLineButtonPressed(object sender, System.Windows.Forms.MouseEventArgs e) {
            OnISPreviousLineButtonReleased();
            // Enabled is read after the move, so if reaching the first line disabled this button
            // through the displayer's event, the released state is not restored.
            if (((RalneVo.Base.RCPControls.Buttons.RCPImageButton)sender).Enabled) {
                ((RalneVo.Base.RCPControls.Buttons.RCPButton)sender).ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.released;
            }
        }

        /// <summary>
        /// In ModifyExisting the order matters: the typed text replaces the currently selected line
        /// before the selection moves, otherwise it would overwrite the new line; afterwards the
        /// keyboard is reloaded with the new line's text.
        /// </summary>
        private void OnISPreviousLineButtonReleased() {
            string s=null;
            if (_type == EditorType.ModifyExisting) {
                s = m_AlphanumericKeyboard.GetActualText();
                if (s.Length > 0) {
                    RaiseDoSomethingWithISOLineEvent(ActionType.InsertReplacingSelectedLine, s);
                }                
            }
            _relatedISOCodeDisplayer.SelectPreviousLine();
            if (_type == EditorType.ModifyExisting) {
                OriginalISOLine = _relatedISOCodeDisplayer.SelectedLine.Text;
            }
        }

        private void OnISNextLineButtonPressed(object sender, System.Windows.Forms.MouseEventArgs e){
            OnISNextLineButtonReleased();
            if (((RalneVo.Base.RCPControls.Buttons.RCPImageButton)sender).Enabled) {
                ((RalneVo.Base.RCPControls.Buttons.RCPButton)sender).ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.released;
            }
        }

        /// <summary>
        /// Mirrors the previous-line handler using SelectNextLine, with the same commit-then-move
        /// order in ModifyExisting.
        /// </summary>
        private void OnISNextLineButtonReleased() {
            string s = null;
            if (_type == EditorType.ModifyExisting) {
                s = m_AlphanumericKeyboard.GetActualText();
                if (s.Length > 0) {
                    RaiseDoSomethingWithISOLineEvent(ActionType.InsertReplacingSelectedLine, s);
                }                
            }
            _relatedISOCodeDisplayer.SelectNextLine();                        
            if (_type == EditorType.ModifyExisting) {
                OriginalISOLine = _relatedISOCodeDisplayer.SelectedLine.Text;
            }
        }

        /// <summary>
        /// Clears only the keyboard text; no event is raised and the displayed file is unchanged.
        /// </summary>
        private void OnMSClearTextButtonPressed(object sender, System.Windows.Forms.MouseEventArgs e) {
            m_AlphanumericKeyboard.ClearText();
            ((RalneVo.Base.RCPControls.Buttons.RCPButton)sender).ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.released;
        }

        /// <summary>
        /// e.Selected is true when the first line becomes selected, which disables the previous
        /// button.
        /// </summary>
        private void OnRelatedISOCodeDisplayerFirstLineSelectionStateChanged(object sender, ISOCodeDisplayer.ExtremeLineSelectionStateChangedEventArgs e) {
            m_ISPreviousLineButton.Enabled = !e.Selected;
        }
        /// <summary>
        /// Same rule for the last line and the next button.
        /// </summary>
        private void OnRelatedISOCodeDisplayerLastLineSelectionStateChanged(object sender, ISOCodeDisplayer.ExtremeLineSelectionStateChangedEventArgs e) {
            m_ISNextLineButton.Enabled=!e.Selected;
        }
        #endregion
        #region Components

        private System.ComponentModel.IContainer components = null;

        #region Disposing of object's components
        /// <summary>
        /// Standard Dispose pattern; the base call releases the child controls added in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Designer code
        private void InitializeComponent() {
            this.m_AlphanumericKeyboard = new RalneVo.Base.RCPControls.Keyboards.AlphanumericKeyboard();
            this.m_OperationFunctionsBackground = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.m_ISInsertThisLineButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.m_ISInsertThisLineAboveButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.m_ISMakeChangeButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.m_NavigateFunctionalitiesBackground = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.m_MSClearTextButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.m_ISPreviousLineButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.m_ISNextLineButton = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.m_OperationFunctionsBackground.SuspendLayout();
            this.m_NavigateFunctionalitiesBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_AlphanumericKeyboard
            // 
            this.m_AlphanumericKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.m_AlphanumericKeyboard.Location = new System.Drawing.Point(3, 75);
            this.m_AlphanumericKeyboard.MinVersion = false;
            this.m_AlphanumericKeyboard.Name = "m_AlphanumericKeyboard";
            this.m_AlphanumericKeyboard.Size = new System.Drawing.Size(869, 384);
            this.m_AlphanumericKeyboard.TabIndex = 0;
            // 
            // m_OperationFunctionsBackground
            // 
            this.m_OperationFunctionsBackground.Background.Color1 = System.Drawing.Color.Gray;
            this.m_OperationFunctionsBackground.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.m_OperationFunctionsBackground.Controls.Add(this.m_ISInsertThisLineButton);
            this.m_OperationFunctionsBackground.Controls.Add(this.m_ISInsertThisLineAboveButton);
            this.m_OperationFunctionsBackground.Controls.Add(this.m_ISMakeChangeButton);
            this.m_OperationFunctionsBackground.Location = new System.Drawing.Point(682, 3);
            this.m_OperationFunctionsBackground.Name = "m_OperationFunctionsBackground";
            this.m_OperationFunctionsBackground.Padding = new System.Windows.Forms.Padding(2);
            this.m_OperationFunctionsBackground.Size = new System.Drawing.Size(190, 66);
            this.m_OperationFunctionsBackground.TabIndex = 1;
            // 
            // m_ISInsertThisLineButton
            // 
            this.m_ISInsertThisLineButton.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.m_ISInsertThisLineButton.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.m_ISInsertThisLineButton.Border.Width = ((ushort)(0));
            this.m_ISInsertThisLineButton.Image = global::ISOCNC.ISOFileManagement.Properties.Resources.ImageInsertAfter;
            this.m_ISInsertThisLineButton.Location = new System.Drawing.Point(3, 3);
            this.m_ISInsertThisLineButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_ISInsertThisLineButton.Name = "m_ISInsertThisLineButton";
            this.m_ISInsertThisLineButton.Padding = new System.Windows.Forms.Padding(2);
            this.m_ISInsertThisLineButton.PressedButtonImageReductionFactor = 0.9;
            this.m_ISInsertThisLineButton.ReleasedButtonImageReductionFactor = 0.8;
            this.m_ISInsertThisLineButton.Size = new System.Drawing.Size(60, 60);
            this.m_ISInsertThisLineButton.TabIndex = 1;
            this.m_ISInsertThisLineButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnInsertThisLineButtonPressed);
            // 
            // m_ISInsertThisLineAboveButton
            // 
            this.m_ISInsertThisLineAboveButton.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.m_ISInsertThisLineAboveButton.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.m_ISInsertThisLineAboveButton.Border.Width = ((ushort)(0));
            this.m_ISInsertThisLineAboveButton.Image = global::ISOCNC.ISOFileManagement.Properties.Resources.ImageInsertBefore;
            this.m_ISInsertThisLineAboveButton.Location = new System.Drawing.Point(65, 3);
            this.m_ISInsertThisLineAboveButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_ISInsertThisLineAboveButton.Name = "m_ISInsertThisLineAboveButton";
            this.m_ISInsertThisLineAboveButton.Padding = new System.Windows.Forms.Padding(2);
            this.m_ISInsertThisLineAboveButton.PressedButtonImageReductionFactor = 0.9;
            this.m_ISInsertThisLineAboveButton.Size = new System.Drawing.Size(60, 60);
            this.m_ISInsertThisLineAboveButton.TabIndex = 2;
            this.m_ISInsertThisLineAboveButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnInsertThisLineAboveButtonPressed);
            // 
            // m_ISMakeChangeButton
            // 
            this.m_ISMakeChangeButton.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.m_ISMakeChangeButton.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.m_ISMakeChangeButton.Border.Width = ((ushort)(0));
            this.m_ISMakeChangeButton.Image = global::ISOCNC.ISOFileManagement.Properties.Resources.ImageReplace;
            this.m_ISMakeChangeButton.Location = new System.Drawing.Point(127, 3);
            this.m_ISMakeChangeButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_ISMakeChangeButton.Name = "m_ISMakeChangeButton";
            this.m_ISMakeChangeButton.Padding = new System.Windows.Forms.Padding(2);
            this.m_ISMakeChangeButton.PressedButtonImageReductionFactor = 0.9;
            this.m_ISMakeChangeButton.Size = new System.Drawing.Size(60, 60);
            this.m_ISMakeChangeButton.TabIndex = 3;
            this.m_ISMakeChangeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMakeChangeButtonPressed);
            // 
            // m_NavigateFunctionalitiesBackground
            // 
            this.m_NavigateFunctionalitiesBackground.Background.Color1 = System.Drawing.Color.Gray;
            this.m_NavigateFunctionalitiesBackground.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.m_NavigateFunctionalitiesBackground.Controls.Add(this.m_MSClearTextButton);
            this.m_NavigateFunctionalitiesBackground.Controls.Add(this.m_ISPreviousLineButton);
            this.m_NavigateFunctionalitiesBackground.Controls.Add(this.m_ISNextLineButton);
            this.m_NavigateFunctionalitiesBackground.Location = new System.Drawing.Point(3, 0);
            this.m_NavigateFunctionalitiesBackground.Name = "m_NavigateFunctionalitiesBackground";
            this.m_NavigateFunctionalitiesBackground.Padding = new System.Windows.Forms.Padding(2);
            this.m_NavigateFunctionalitiesBackground.Size = new System.Drawing.Size(190, 66);
            this.m_NavigateFunctionalitiesBackground.TabIndex = 16;
            // 
            // m_MSClearTextButton
            // 
            this.m_MSClearTextButton.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.m_MSClearTextButton.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.m_MSClearTextButton.Border.Width = ((ushort)(0));
            this.m_MSClearTextButton.Image = global::ISOCNC.ISOFileManagement.Properties.Resources.ImageClear;
            this.m_MSClearTextButton.Location = new System.Drawing.Point(127, 3);
            this.m_MSClearTextButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_MSClearTextButton.Name = "m_MSClearTextButton";
            this.m_MSClearTextButton.Padding = new System.Windows.Forms.Padding(2);
            this.m_MSClearTextButton.PressedButtonImageReductionFactor = 0.9;
            this.m_MSClearTextButton.Size = new System.Drawing.Size(60, 60);
            this.m_MSClearTextButton.TabIndex = 8;
            this.m_MSClearTextButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMSClearTextButtonPressed);
            // 
            // m_ISPreviousLineButton
            // 
            this.m_ISPreviousLineButton.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.m_ISPreviousLineButton.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.m_ISPreviousLineButton.Border.Width = ((ushort)(0));
            this.m_ISPreviousLineButton.Image = global::ISOCNC.ISOFileManagement.Properties.Resources.ImagePrevious;
            this.m_ISPreviousLineButton.Location = new System.Drawing.Point(3, 3);
            this.m_ISPreviousLineButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_ISPreviousLineButton.Name = "m_ISPreviousLineButton";
            this.m_ISPreviousLineButton.Padding = new System.Windows.Forms.Padding(2);
            this.m_ISPreviousLineButton.PressedButtonImageReductionFactor = 0.9;
            this.m_ISPreviousLineButton.Size = new System.Drawing.Size(60, 60);
            this.m_ISPreviousLineButton.TabIndex = 6;
            this.m_ISPreviousLineButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnISPreviousLineButtonPressed);
            // 
            // m_ISNextLineButton
            // 
            this.m_ISNextLineButton.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.m_ISNextLineButton.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.m_ISNextLineButton.Border.Width = ((ushort)(0));
            this.m_ISNextLineButton.Image = global::ISOCNC.ISOFileManagement.Properties.Resources.ImageNext;
            this.m_ISNextLineButton.Location = new System.Drawing.Point(65, 3);
            this.m_ISNextLineButton.Margin = new System.Windows.Forms.Padding(1);
            this.m_ISNextLineButton.Name = "m_ISNextLineButton";
            this.m_ISNextLineButton.Padding = new System.Windows.Forms.Padding(2);
            this.m_ISNextLineButton.PressedButtonImageReductionFactor = 0.9;
            this.m_ISNextLineButton.Size = new System.Drawing.Size(60, 60);
            this.m_ISNextLineButton.TabIndex = 7;
            this.m_ISNextLineButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnISNextLineButtonPressed);
            // 
            // AlphaNumericLineEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_NavigateFunctionalitiesBackground);
            this.Controls.Add(this.m_OperationFunctionsBackground);
            this.Controls.Add(this.m_AlphanumericKeyboard);
            this.Name = "AlphaNumericLineEditor";
            this.Size = new System.Drawing.Size(876, 461);
            this.m_OperationFunctionsBackground.ResumeLayout(false);
            this.m_NavigateFunctionalitiesBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Created in InitializeComponent: the navigation panel at the top left holds previous,
        /// next and clear, the operations panel at the top right holds insert after, insert before
        /// and replace, and the keyboard sits below both.
        /// </summary>
        private RalneVo.Base.RCPControls.Keyboards.AlphanumericKeyboard m_AlphanumericKeyboard;
		private RalneVo.Base.RCPControls.RoundedCornersPanel m_OperationFunctionsBackground;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton m_ISInsertThisLineButton;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton m_ISInsertThisLineAboveButton;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton m_ISMakeChangeButton;
        private RalneVo.Base.RCPControls.RoundedCornersPanel m_NavigateFunctionalitiesBackground;
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton m_MSClearTextButton;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton m_ISPreviousLineButton;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton m_ISNextLineButton;
        #endregion
	}
}
