using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ISOCNC.ISOFileManagement;
using ISOCNC.ISOFileManagement.LinesEditor;
using Xunit;
using static Suite.Tests.IsoControls.IsoFileManagementTests;

namespace Suite.Tests.IsoControls
{
    /// <summary>011 ISOCNC.ISOFileManagement: the line editor's line navigation and a program that cannot be read.</summary>
    [Collection("WinForms and registry")]
    public class LineEditorTests
    {
        static string IsoFile(string text)
        {
            string file = Path.Combine(Path.GetTempPath(), "i48_" + Guid.NewGuid().ToString("N") + ".iso");
            File.WriteAllText(file, text);
            return file;
        }

        static string[] Texts(RalneVo.Base.ScintillaNET.SimpleLinesCollection c) { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(c, l => l.Text)); }

        [Fact]
        public void SteppingThroughALineTheEditorCannotReadLeavesItAsItWas()
        {
            string file = IsoFile("N10 G0 X0 Y0\r\n(UNCLOSED\r\nN30 M30\r\n");
            using (var form = new Form())
            {
                var manager = new ISOFileManager(false);
                form.Controls.Add(manager);
                form.Show();
                Assert.True(manager.OpenISOFile(file));
                manager.Mode = InteractionMode.FreeSelection;
                ISOLinesManager lines = Field<ISOLinesManager>(manager, "isoLinesManager");
                ISOCodeDisplayer displayer = Field<ISOCodeDisplayer>(lines, "isoCodeDisplayer");
                using (var editor = new ISOLineEditorForm(EditorType.ModifyExisting, displayer, true))
                {
                    editor.SetISOLineText(displayer.SelectedLine.Text);
                    editor.DoSomethingWithISOLine += (s, e) => typeof(ISOLinesManager).GetMethod("DoSomethingWithISOLine", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lines, new object[] { s, e });
                    editor.Show();
                    var isoEditor = Field<ISOLineEditor>(editor, "isolEd");
                    Touch(Field<Control>(isoEditor, "nextLineButton"));
                    Touch(Field<Control>(isoEditor, "nextLineButton"));
                }
                Assert.Equal(new[] { "N10 G0 X0 Y0", "(UNCLOSED", "N30 M30" }, Texts(manager.ISOLines));
            }
            File.Delete(file);
        }

        [Fact]
        public void AnXWordHoldingOnlyASignOrAPointCannotBeLeft()
        {
            var list = new ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList();
            foreach (string value in new[] { "+", ".", "+." })
            {
                var word = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOWord(list, ISOCNC.ISO.Word.WordAddress.X);
                foreach (char c in value) Assert.True(word.TryAddingCharToValueStr(c));
                Assert.False(word.AllowUnselecting());
            }
            var valid = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOWord(list, ISOCNC.ISO.Word.WordAddress.X);
            foreach (char c in "+1.") Assert.True(valid.TryAddingCharToValueStr(c));
            Assert.True(valid.AllowUnselecting());
        }

        [Fact]
        public void AfterAProgramThatCouldNotBeReadEditsStillMarkTheFileModified()
        {
            string file = IsoFile("N10 G0 X0 Y0\r\nN20 M30\r\n");
            string locked = IsoFile("N10 M30\r\n");
            using (var form = new Form())
            {
                var lines = new ISOLinesManager();
                form.Controls.Add(lines);
                form.Show();
                lines.LoadISOFile(file);
                using (new FileStream(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    Assert.ThrowsAny<IOException>(() => lines.LoadISOFile(locked));
                lines.Mode = InteractionMode.FreeSelection;
                Assert.True(lines.AddISOLineAfterSelected("N15 G0 Z10"));
                Assert.True(lines.FileModified);
            }
            File.Delete(file);
            File.Delete(locked);
        }
    }
}
