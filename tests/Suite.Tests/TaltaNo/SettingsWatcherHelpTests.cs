using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035 jobs J13 (settings saved), J14 (a watcher command file run), J15 (help).</summary>
    [Collection("TaltaNo")]
    public class SettingsWatcherHelpTests
    {
        static readonly Type CS = TaltaNoApp.CommonSet;
        readonly TaltaNoApp app;
        public SettingsWatcherHelpTests(TaltaNoApp app) { this.app = app; }

        string CommandPage() => app.Do(() => ((Control)TaltaNoApp.Get(TaltaNoApp.Get(app.Main, "cntCommand"), "dataCommand")).Text);
        bool IsPiece() => app.Do(() => (bool)TaltaNoApp.Get(TaltaNoApp.Get(CS, "mCadPiece"), "IsPiece"));
        object UserIni() => ((Array)TaltaNoApp.Get(CS, "mCadIni")).GetValue(0);

        void NoPiece()
        {
            if (IsPiece())
                app.Command("idFileClose");
            Assert.False(IsPiece());
        }

        // J13: the global variables (idSetGlb) open from their command, writable or read-only as the
        // account, works login and instance allow (FormMain.EditSettings); read-only, OK writes nothing.
        [Fact]
        public void GlobalVariablesOpenAndReadOnlyWritesNothing()
        {
            NoPiece();
            bool? canWrite = null;
            app.Answer = f =>
            {
                if (f.GetType().Name != "frmSetGlobal")
                    return false;
                canWrite = (bool)TaltaNoApp.Get(f, "CanWrite");
                ((Button)TaltaNoApp.Get(f, "cmdOk")).PerformClick();
                return true;
            };
            try { app.Command("idSetGlb"); }
            finally { app.Answer = null; }
            Assert.NotNull(canWrite);
            string db = (string)TaltaNoApp.Call(TaltaNoApp.Get(CS, "mCadSystem"), "GetDirCadCstConfig") + "pezzi_db.ini";
            if (canWrite == false)
                Assert.Equal("", app.Do(() => (string)TaltaNoApp.Call(UserIni(), "IniReadValueString", "GLOBAL_VARIABLES", "F0", "", db)));
        }

        // J13: the display settings (idSetCnf, frmSetCustom): a switch changed and confirmed is applied
        // and written to the user's settings (SaveForPreview; its section and key are hidden names,
        // taken from the program's accessor); cancelled, nothing changes.
        bool? CustomDialog(bool ok)
        {
            bool? shown = null;
            app.Answer = f =>
            {
                if (f.GetType().Name != "frmSetCustom")
                    return false;
                if (!(bool)TaltaNoApp.Get(f, "isLoad"))
                    return true;                      // asked again once its Load is through
                var check = (CheckBox)TaltaNoApp.Get(f, "cntDrawAria");
                shown = check.Checked;
                check.Checked = !check.Checked;
                ((Button)TaltaNoApp.Get(f, ok ? "cmdOk" : "cmdCancel")).PerformClick();
                return true;
            };
            try { app.Command("idSetCnf"); }
            finally { app.Answer = null; }
            return shown;
        }

        [Fact]
        public void ADisplaySwitchConfirmedIsAppliedAndSavedCancelledNot()
        {
            NoPiece();
            bool before = (bool)TaltaNoApp.Get(CS, "mDrawAria");
            Assert.Equal(before, CustomDialog(false));
            Assert.Equal(before, (bool)TaltaNoApp.Get(CS, "mDrawAria"));

            Assert.Equal(before, CustomDialog(true));
            Assert.Equal(!before, (bool)TaltaNoApp.Get(CS, "mDrawAria"));
            Type hidden = TaltaNoApp.Asm.GetType("hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes");
            object section = TaltaNoApp.Call(hidden, "U43RJ2rilf", 16968), key = TaltaNoApp.Call(hidden, "U43RJ2rilf", 17250);
            Assert.Equal(!before, app.Do(() => (bool)TaltaNoApp.Call(UserIni(), "IniReadValueBool", section, key, before)));
        }

        string WatcherFile(string text)
        {
            string dir = Path.Combine(app.Root, "watch");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "CadCommand.$$$");
            File.WriteAllText(file, text);
            return file;
        }

        void Changed(string file)
        {
            app.Do(() => TaltaNoApp.Call(app.Main, "FormMain_WatcherChanged", null,
                new FileSystemEventArgs(WatcherChangeTypes.Changed, Path.GetDirectoryName(file), Path.GetFileName(file))));
        }

        // J14: watcher mode (command line "//" + folder) is allowed in demo mode: HandleWatcher makes
        // the command file; a file written there runs line by line through ExecuteWatcherFile: a bar
        // command that needs a program is refused without one (reported on the command page), a
        // file with no command line is dropped unrun; the open switch's slave watcher needs the
        // professional level, which demo mode lacks.
        [Fact]
        public void WatcherRunsCommandFilesAndRefusesWhatItCannotRun()
        {
            NoPiece();
            try
            {
                string made = Path.Combine(app.Root, "watch", "CadCommand.$$$");
                Assert.True(app.Do(() => (bool)TaltaNoApp.Call(CS, "HandleWatcher", false, made)));
                Assert.True(File.Exists(made));

                string file = WatcherFile("\u00B2\u00B0MILES_BAR_FILE_SAVE\r\n");
                Changed(file);
                Assert.False(File.Exists(file));
                Assert.Contains(" '" + app.Do(() => ((DevComponents.DotNetBar.BaseItem)TaltaNoApp.Get(app.Main, "idFileSave")).Text) + "'", CommandPage());

                // an open line padded with NULs (as a fixed-size writer leaves the last line) opens its file
                string program = Path.Combine(app.Root, "c7w_open.xml");
                File.WriteAllText(program, "PIECE\t1\nNAME\tc7w_open\nDESCR\t\nDIMS\t0\t800\t400\t18\t\n");
                Changed(WatcherFile("\u00B2\u00C0" + program + "\0\0\0\0"));
                Assert.True(IsPiece());
                Assert.Equal(program, (string)TaltaNoApp.Get(CS, "m_PrgPathName"));
                NoPiece();

                file = WatcherFile("MILES_BAR_FILE_CLOSE\r\n");
                int page = CommandPage().Length;
                Changed(file);
                Assert.False(File.Exists(file));
                Assert.Equal(page, CommandPage().Length);
            }
            finally { app.Do(() => TaltaNoApp.Call(CS, "HandleWatcher", true, "")); }

            Assert.False(app.Do(() => (bool)TaltaNoApp.Call(CS, "CanHandleWatcher", true)));
        }

        // J15: idHelp looks for the help file the program found at its start (CommonSet.sz_LanleRioHelp,
        // none in this installation): the command page reports the missing file instead of opening it.
        [Fact]
        public void HelpReportsAMissingHelpFile()
        {
            Assert.Equal("", (string)TaltaNoApp.Get(CS, "sz_LanleRioHelp"));
            int messages = app.Messages.Count;
            app.Command("idHelp");
            Assert.EndsWith(": ", CommandPage());
            Assert.Equal(messages, app.Messages.Count);
        }
    }
}
