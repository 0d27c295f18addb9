using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using RalneVo.Base;
using RalneVo.Base.RCPControls;

namespace ISOCNC.ISOFileManagement.LinesEditor
{
	/// <summary>
	/// Form that contains one editor of ISO lines.
	/// </summary>
	
	public sealed class ISOLineEditorForm : RCPForm
	{
		#region Variables

        private Boolean useAlphanumericEditor;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ISOLineEditor isolEd;
		private AlphaNumericLineEditor alfaNLineEd;

		#endregion

		#region Constructors

        #region non functional constructor

        /// <summary>
        /// Visible constructor.
        /// </summary>
        /// <param name="useAlphanumericEditor">False if the AlphanumericEditor instead of the ISOLineEditor must be used.</param>
        public ISOLineEditorForm(Boolean useAlphanumericEditor)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.useAlphanumericEditor = useAlphanumericEditor;

            // When the flag is false the compact alphanumeric editor is the one in use, so only
            // its close request is wired here; the other branch wires the graphical editor
            // instead.
            if (!this.useAlphanumericEditor)
            {
                this.alfaNLineEd.CloseEditor += new LinesEditor.CloseEditorEventHandler(CloseAlphaNumEditor_ActionPerformed);
            }
            else
            {
                this.isolEd.CloseEditor += new LinesEditor.CloseEditorEventHandler(CloseEditor_CloseEditor);
            }
        }
        #endregion

        #region functional constructors
        /// <summary>
        /// Functional constructor. The form uses an AlphaNumeric Editor if useAlphaNumericEditor is false, otherwise it uses an ISOLineEditor.
        /// </summary>
        /// <param name="type">Type of modifying.</param>
        /// <param name="isocd">ISOCodeDisplayer to which the element belongs.</param>
        /// <param name="useAlphaNumericEditor">If false the alphanumeric editor is used instead of the ISOLineEditor.</param>
        public ISOLineEditorForm(EditorType type, ISOCodeDisplayer isocd, bool useAlphaNumericEditor)
		{
            // The displayer is checked before any control is built, so a null argument never
            // leaves a half-initialised form behind.
            if (isocd == null)
                {
                    throw new ArgumentNullException("isocd");
                }
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
                // Set the form caption:
                SetFormCaption(type);

                // Tells the form if is the Compact or the Standard model.
                this.useAlphanumericEditor = useAlphaNumericEditor;

                // Both editors are always created by InitializeComponent; the flag only decides
                // which one is hidden, which one gets the close handler, and which one receives
                // the displayer and editor type.
                if (!this.useAlphanumericEditor)
                {
                    isolEd.Visible = false;
                    // Only the visible editor is hooked to close the form, so a close request can
                    // come from one editor alone.
                    alfaNLineEd.CloseEditor += new LinesEditor.CloseEditorEventHandler(CloseAlphaNumEditor_ActionPerformed);
                    // Passes the parameters to the alphanumeric editor:
                    alfaNLineEd.RelatedISOCodeDisplayer = isocd;
                    alfaNLineEd.Type = type;
                    // Adjust the size of the form:
                    base.Size = new System.Drawing.Size(this.alfaNLineEd.Size.Width + 12, this.Size.Height);
                }
                else
                {
                    alfaNLineEd.Visible = false;
                    isolEd.CloseEditor += new LinesEditor.CloseEditorEventHandler(CloseEditor_CloseEditor);
                    // Passes the parameters to the enpowering editor:
                    isolEd.RelatedISOCodeDisplayer = isocd;
                    isolEd.Type = type;
                }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
		/// Set the form caption.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetFormCaption(EditorType type)
		{
			if (type == EditorType.EditNewLine)
				this.FormCaption = MessagesResourceManager.GetMessageOf(MessagesCodes.createNewIsoLine);
			else
				this.FormCaption = MessagesResourceManager.GetMessageOf(MessagesCodes.modifyIsoLine);	
		}
		
        public void SetISOLineText(String isoLine)
        {
            // The text is given to both editors, whichever one is visible, so switching which
            // editor is shown needs no extra step here.
            this.isolEd.OriginalISOLine = isoLine;
            this.alfaNLineEd.OriginalISOLine = isoLine;
        }
        #endregion

        #region Events

        /// <summary>
        /// Event fired when either the isoEd or the alfaNLineEd fire DoSomethingWithISOLine event.
        /// </summary>
        public event DoSomethingWithISOLineEventHandler DoSomethingWithISOLine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Subscribers are attached to both editors at once, so the caller receives the
                // request from whichever editor is in use. Removal must also detach from both to
                // stay symmetric.
                isolEd.DoSomethingWithISOLine += value;
                alfaNLineEd.DoSomethingWithISOLine += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                isolEd.DoSomethingWithISOLine -= value;
                alfaNLineEd.DoSomethingWithISOLine -= value;
            }
        }

        /// <summary>
		/// Gestion of the close event that occurs when the isoEdit closes its gesture loop. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CloseEditor_CloseEditor(object send, System.EventArgs e)
		{
			CloseAfterSelectionClosure();
		}

        /// <summary>
		/// Gestion of the close event that occurs when the isoEdit closes its gesture loop. 
		/// </summary>
		private void CloseAfterSelectionClosure()
		{
            // The form is closed first, then the handler is detached, then the form is disposed.
            // Detaching before Dispose stops the editor from calling back into a disposed form.
            this.Close();
            this.isolEd.CloseEditor -= new LinesEditor.CloseEditorEventHandler(this.CloseEditor_CloseEditor);
            this.Dispose();
            
		}

		/// <summary>
		/// Gestion of the close event that occurs when the isoEdit closes its gesture loop. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CloseAlphaNumEditor_ActionPerformed(object sender, System.EventArgs e)
		{
			this.CloseCompactAfterSelectionClosure();
		}

		/// <summary>
		/// Gestion of the close event that occurs when the compactEditor closes its gesture loop. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CloseCompactAfterSelectionClosure()
		{
            // This follows the same close, detach and dispose order as the graphical editor path,
            // applied to the compact editor's handler.
            this.Close();
            this.alfaNLineEd.CloseEditor -= new LinesEditor.CloseEditorEventHandler(this.CloseAlphaNumEditor_ActionPerformed);
            this.Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer
			// pass.
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			// Graphical editor:
			this.isolEd = new ISOLineEditor();
			// Compact editor:
			this.alfaNLineEd = new AlphaNumericLineEditor();

			// 
			// containerPanel
			// 
			this.containerPanel.SuspendLayout();
			this.SuspendLayout();
			this.containerPanel.Controls.Add(this.alfaNLineEd);
			this.containerPanel.Controls.Add(this.isolEd);
			this.containerPanel.Location = new Point(4, 3);
			this.containerPanel.Size = new Size(947, 450);
			// 
			// isolEd
			// 
			this.isolEd.BackColor = Color.Transparent;
			this.isolEd.Location = new Point(3, 3);
			this.isolEd.Name = "isolEd";
			this.isolEd.Size = new Size(791, 452);
			this.isolEd.TabIndex = 0;
			// 
			// alfaNLineEd
			// 
			this.alfaNLineEd.Location = new Point(0, 3);
			this.alfaNLineEd.Name = "alfaNLineEd";
			this.alfaNLineEd.Size = new Size(876, 461);
			this.alfaNLineEd.TabIndex = 1;
			// 
			// ISOLineEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(816, 519);
			this.Name = "ISOLineEditorForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.containerPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}

    #region ISOLineEditor events args class

    /// <summary>
    /// Class for events that generate the 4th action that move, delete, duplicate or insert line.
    /// </summary>
    public sealed class DoSomethingWithISOLineEventArgs : EventArgs
    {
        /// <summary>
        /// Chosen action.
        /// </summary>
        private ActionType action;

        /// <summary>
        /// Eventual possibly modified ISO line.
        /// </summary>
        private String possiblyModifiedISOLine;

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="action">Chosen Action</param>
        /// <param name="possiblyModifiedISOLine"> Eventual possibly modified ISO line.</param>
        public DoSomethingWithISOLineEventArgs(ActionType action, String possiblyModifiedISOLine)
        {
            this.action = action;
            this.possiblyModifiedISOLine = possiblyModifiedISOLine;
        }

        /// <summary>
        /// Chooden action.
        /// </summary>
        public ActionType Action
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.action; }
        }

        /// <summary>
        /// Eventual possibly modified ISO line.
        /// </summary>
        public String PossiblyModifiedISOLine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.possiblyModifiedISOLine; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            // The action is placed before the line text in the output, and the closing brace
            // ends the whole string.
            String isoLTxt = "ISOLine = " + this.possiblyModifiedISOLine + "}";
            String actionTxt = "{Action = " + this.action;
            return actionTxt + ", " + isoLTxt;
        }
    }

    #endregion

    #region ISOLineEditor events arguments class and associated enums:

    /// <summary>
    /// Class for events that generate the 5th action (select up or down ISOLine text).
    /// </summary>
    public class SelectNearbyISOLineEventArgs
    {
        #region Variables

        /// <summary>
        /// Enum (subset of ActionTypes) that liists 2 possible direction types: up or down.
        /// </summary>
        public enum Direction {Up, Down}

        /// <summary>
        /// Chosen direction of selection.
        /// </summary>
        private Direction selectionDirection;

        /// <summary>
        /// Possibly modified ISO line text (i.e. new text of ISOLine to show)
        /// </summary>
        private String newISOLineText;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="direction">Chosen direction</param>
        public SelectNearbyISOLineEventArgs(Direction direction)
        {
            this.selectionDirection = direction;
            // The new text starts as null and is filled in by whoever handles the request, only
            // when moving to the neighbouring line is possible.
            this.newISOLineText = null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Chosen action for selction of up or down ISOLine text.
        /// </summary>
        public Direction SelectionDirection
        { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.selectionDirection; }
        }

        /// <summary>
        /// Newly selected ISO line text. To be updated if the selection is possible and effective.
        /// </summary>
        public String NewlySelectedISOLineText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.newISOLineText; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.newISOLineText = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Standard as string method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            String baseStr = "{SelectionDirection = " + this.selectionDirection;
            // A null text means no neighbouring line was selected, so only the direction is
            // reported.
            if (this.newISOLineText != null)
            {
                String isoLTxt = "newISOLineText = " + this.newISOLineText + "}";
                return baseStr + ", " + isoLTxt;
            }
            else
            {
                return baseStr + "}";
            }
        }
        #endregion
    }
    #endregion
}
