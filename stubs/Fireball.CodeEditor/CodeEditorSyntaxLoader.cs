// Stand-in for Fireball.CodeEditor.SyntaxFiles (CodeEditorSyntaxLoader, SyntaxLanguage) of the
// Fireball code editor library. The TextBox beneath has no colouring: the language is only kept.
using Fireball.Windows.Forms;

namespace Fireball.CodeEditor.SyntaxFiles
{
    public enum SyntaxLanguage
    {
        Text,
        Vb,
    }

    public static class CodeEditorSyntaxLoader
    {
        public static void SetSyntax(CodeEditorControl editor, SyntaxLanguage language)
        {
            editor.Language = language;
        }
    }
}
