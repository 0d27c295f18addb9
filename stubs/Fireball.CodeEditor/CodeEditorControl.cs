// Stand-in for the Fireball code editor control (Fireball.Windows.Forms.CodeEditorControl and its
// LineMarginRender, Fireball.Windows.Forms.CodeEditor.ActiveView) over a multi-line WinForms TextBox.
// The text lives in the attached SyntaxDocument; there is no syntax colouring and no split view.
using System;
using System.Drawing;
using System.Windows.Forms;
using Fireball.Syntax;

namespace Fireball.Windows.Forms.CodeEditor
{
    public enum ActiveView
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}

namespace Fireball.Windows.Forms
{
    public class LineMarginRender
    {
        public Rectangle Bounds { get; set; }
    }

    public class CodeEditorControl : TextBox
    {
        private SyntaxDocument document;
        private bool syncing;

        public CodeEditorControl()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            MaxLength = int.MaxValue;
            ScrollBars = System.Windows.Forms.ScrollBars.Both;
            Font = new Font(FontFamily.GenericMonospace, 9f);
            Document = new SyntaxDocument();
        }

        /// <summary>The document shown; its Text and the control's text follow each other.</summary>
        public SyntaxDocument Document
        {
            get { return document; }
            set
            {
                if (document != null) document.Change -= Document_Change;
                document = value ?? new SyntaxDocument();
                document.Change += Document_Change;
                Document_Change(document, EventArgs.Empty);
            }
        }

        private void Document_Change(object sender, EventArgs e)
        {
            syncing = true;
            try
            {
                // A TextBox shows line breaks only as CR LF.
                base.Text = document.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            finally
            {
                syncing = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!syncing && document != null) document.SetFromEditor(base.Text);
            base.OnTextChanged(e);
        }

        /// <summary>The syntax set by CodeEditorSyntaxLoader.SetSyntax.</summary>
        public Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage Language { get; internal set; }

        public Fireball.Windows.Forms.CodeEditor.ActiveView ActiveView { get; set; }
        public object AutoListPosition { get; set; }
        public string AutoListSelectedText { get; set; }
        public bool AutoListVisible { get; set; }
        public bool CopyAsRTF { get; set; }
        public bool HighLightActiveLine { get; set; }
        public int InfoTipCount { get; set; }
        public object InfoTipPosition { get; set; }
        public int InfoTipSelectedIndex { get; set; }
        public bool InfoTipVisible { get; set; }
        public LineMarginRender LineMarginRender { get; set; }
        public bool LockCursorUpdate { get; set; }
        public bool Saved { get; set; }
        public bool ShowScopeIndicator { get; set; }
        public bool SmoothScroll { get; set; }
        public int SplitviewH { get; set; }
        public int SplitviewV { get; set; }
        public Color TabGuideColor { get; set; }
        public Color WhitespaceColor { get; set; }
    }
}
