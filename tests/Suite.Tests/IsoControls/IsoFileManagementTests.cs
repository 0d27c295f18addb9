using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ISOCNC.ISOFileManagement;
using ISOCNC.ISOFileManagement.LinesEditor;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Keyboards;
using Xunit;

namespace Suite.Tests.IsoControls
{
    /// <summary>011 ISOCNC.ISOFileManagement: the ISO program viewer and file manager of the operator
    /// program. The touch file dialog is stepped over (the tests do what follows its OK, as 029 does
    /// with ClearAndOpenISOFile); the line editor is shown as the edit button makes it, but not modal.</summary>
    [Collection("WinForms and registry")]
    public class IsoFileManagementTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        internal static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Private);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        internal static void Touch(Control button)
        {
            var args = new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) };
            typeof(Control).GetMethod("OnMouseDown", Private).Invoke(button, args);
            typeof(Control).GetMethod("OnMouseUp", Private).Invoke(button, args);
        }

        /// <summary>Runs action (which shows a modal form); when a form of type T is up, hands it to
        /// onShown, which must close it. A form not closed in 5 s is closed here.</summary>
        internal static void WhenShown<T>(Action<T> onShown, Action action) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += delegate
            {
                T shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (shown == null) { if (++ticks > 50) timer.Stop(); return; }
                timer.Stop();
                try { onShown(shown); }
                finally { if (shown.Visible) shown.Close(); }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
        }

        static string IsoFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "i4_" + Guid.NewGuid().ToString("N") + ".iso");
            File.WriteAllText(file, "N10 G0 X0 Y0\r\nN20 G1 X100 F2000\r\nN30 M30\r\n");
            return file;
        }

        static string[] Texts(RalneVo.Base.ScintillaNET.SimpleLinesCollection c) { return c.Select(l => l.Text).ToArray(); }

        [Fact]
        public void AnISOFileIsOpenedAndAMissingOneRefused()
        {
            string file = IsoFile();
            using (var form = new Form())
            {
                var manager = new ISOFileManager(false);
                form.Controls.Add(manager);
                form.Show();
                string opened = null;
                manager.OpenISOFileChanged += (s, e) => opened = e.NewISOFilePath;

                Assert.True(manager.ClearAndOpenISOFile(file));
                Assert.Equal(file, opened);
                Assert.Equal(file, manager.OpenISOFilePath);
                Assert.Equal(new[] { "N10 G0 X0 Y0", "N20 G1 X100 F2000", "N30 M30" }, Texts(manager.ISOLines));
                Assert.False(manager.FileModified);

                // a missing file: refused, and the editor is left empty
                Assert.False(manager.ClearAndOpenISOFile(file + ".missing"));
                Assert.Empty(manager.ISOLines);
            }
            File.Delete(file);
        }

        [Fact]
        public void LinesAreInsertedEditedDeletedAndSaved()
        {
            string file = IsoFile();
            using (var form = new Form())
            {
                var manager = new ISOFileManager(false);
                form.Controls.Add(manager);
                form.Show();
                Assert.True(manager.OpenISOFile(file));
                ISOLinesManager lines = Field<ISOLinesManager>(manager, "isoLinesManager");
                ISOCodeDisplayer displayer = Field<ISOCodeDisplayer>(lines, "isoCodeDisplayer");

                // in Free mode the edit buttons refuse: no editor opens, nothing changes
                manager.Mode = InteractionMode.Free;
                Touch(Field<Control>(lines, "btn_EraseLine"));
                Assert.Equal(3, manager.ISOLines.Count);

                manager.Mode = InteractionMode.FreeSelection;
                Assert.True(manager.AddIsoLineAfterSelected("N15 G0 Z10"));
                Assert.Contains("N15 G0 Z10", Texts(manager.ISOLines));
                Assert.True(manager.FileModified);

                // the line editor of the edit button: the typed line replaces the selected one
                using (var editor = new ISOLineEditorForm(EditorType.ModifyExisting, displayer, false))
                {
                    editor.SetISOLineText(displayer.SelectedLine.Text);
                    editor.DoSomethingWithISOLine += (s, e) => typeof(ISOLinesManager).GetMethod("DoSomethingWithISOLine", Private).Invoke(lines, new object[] { s, e });
                    editor.Show();
                    var alpha = Field<AlphaNumericLineEditor>(editor, "alfaNLineEd");
                    Field<TextBox>(Field<AlphanumericKeyboard>(alpha, "m_AlphanumericKeyboard"), "textBox").Text = "N15 G0 Z20";
                    Touch(Field<Control>(alpha, "m_ISMakeChangeButton"));
                }
                Assert.Contains("N15 G0 Z20", Texts(manager.ISOLines));
                Assert.DoesNotContain("N15 G0 Z10", Texts(manager.ISOLines));

                // the erase button deletes the selected line
                Touch(Field<Control>(lines, "btn_EraseLine"));
                Assert.Equal(new[] { "N10 G0 X0 Y0", "N20 G1 X100 F2000", "N30 M30" }, Texts(manager.ISOLines));

                // the save button writes the open file back (saving is refused in a selection mode)
                Assert.True(manager.AddIsoLineAfterSelected("N40 M2"));
                manager.Mode = InteractionMode.Free;
                Touch(Field<Control>(manager, "saveOpenFileButton_"));
                Assert.False(manager.FileModified);
                Assert.Equal(Texts(manager.ISOLines), File.ReadAllLines(file));
            }
            File.Delete(file);
        }

        [Fact]
        public void TheSavePromptAnsweredYesSavesAndNoKeepsTheFile()
        {
            string file = IsoFile();
            using (var form = new Form())
            {
                var manager = new ISOFileManager(false);
                form.Controls.Add(manager);
                form.Show();
                Assert.True(manager.OpenISOFile(file));
                manager.Mode = InteractionMode.FreeSelection;
                Assert.True(manager.AddIsoLineAfterSelected("N15 G0 Z10"));
                manager.Mode = InteractionMode.Free;

                WhenShown<RCPMessageBox>(box => Touch(Field<Control>(box, "btnNo")), manager.AskUserToSaveFile);
                Assert.True(manager.FileModified);
                Assert.Equal(3, File.ReadAllLines(file).Length);

                WhenShown<RCPMessageBox>(box => Touch(Field<Control>(box, "btnYes")), manager.AskUserToSaveFile);
                Assert.False(manager.FileModified);
                Assert.Equal(Texts(manager.ISOLines), File.ReadAllLines(file));
            }
            File.Delete(file);
        }

        [Fact]
        public void TheExecutingLineIsFollowedAndTheProgramCannotBeReloadedMeanwhile()
        {
            string file = IsoFile();
            using (var form = new Form())
            {
                var lines = new ISOLinesManager();
                form.Controls.Add(lines);
                form.Show();
                lines.LoadISOFile(file);
                int executing = -1;
                lines.ExecutionLineChanged += (s, e) => executing = e.NewELI;

                lines.Mode = InteractionMode.TotallyBound;
                lines.ExecutionISOLineIndex = 2;
                Assert.Equal(2, executing);
                Assert.Equal(2, lines.ExecutionISOLineIndex);
                Assert.Throws<ISOLinesManager.ActionNotAllowedForCurrentInteractionModeException>(() => lines.LoadISOFile(file));
            }
            File.Delete(file);
        }
    }
}
