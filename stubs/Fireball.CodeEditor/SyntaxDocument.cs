// Stand-in for Fireball.Syntax.SyntaxDocument of the Fireball code editor library: the text
// document a CodeEditorControl shows and edits.
using System;
using System.ComponentModel;

namespace Fireball.Syntax
{
    public class SyntaxDocument : Component
    {
        private string text = "";

        public SyntaxDocument()
        {
        }

        public SyntaxDocument(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Raised when the text is replaced through Text or Lines.</summary>
        public event EventHandler Change;

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                Modified = true;
                Change?.Invoke(this, EventArgs.Empty);
            }
        }

        public string[] Lines
        {
            get { return text.Replace("\r\n", "\n").Split('\n'); }
            set { Text = value == null ? "" : string.Join(Environment.NewLine, value); }
        }

        public bool Modified { get; set; }
        public int MaxUndoBufferSize { get; set; }
        public int UndoStep { get; set; }

        // The control's own edits: the text follows without raising Change back at it.
        internal void SetFromEditor(string value)
        {
            text = value ?? "";
            Modified = true;
        }
    }
}
