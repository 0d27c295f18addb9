using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>
    /// 035 J1/J4/J7: the open, multi-open and find dialogs open from their commands; J13: settings and
    /// task lists read back under the names they are written.
    /// </summary>
    [Collection("TaltaNo")]
    public class DialogsTests
    {
        static readonly Type CS = TaltaNoApp.CommonSet;
        readonly TaltaNoApp app;
        public DialogsTests(TaltaNoApp app) { this.app = app; UndoTests.Idle(app); }

        bool IsPiece() => app.Do(() => (bool)TaltaNoApp.Get(TaltaNoApp.Get(CS, "mCadPiece"), "IsPiece"));

        /// <summary>The forms a command opens (each answered Cancel).</summary>
        List<string> Shown(string key)
        {
            var shown = new List<string>();
            app.Answer = f => { lock (shown) shown.Add(f.GetType().Name); return false; };
            try { app.Command(key); }
            finally { app.Answer = null; }
            return shown;
        }

        // the open dialog splits its file-type texts (OpenFileTypes), multi-open and multi-optimise
        // theirs (1014|1015|1016), find builds from frmFind's resources: each opens and is cancelled
        [Fact]
        public void OpenMultiOpenAndFindDialogsOpenAndCancel()
        {
            if (IsPiece())
                app.Command("idFileClose");
            Assert.Contains("MyOpenFile", Shown("idFileOpen"));
            Assert.False(IsPiece());
            Assert.Contains("frmOpenMulti", Shown("idFileOpenMulti"));
            Assert.Contains("frmOpenMulti", Shown("idFileOptiMulti"));

            app.NewProgram(false);
            Assert.Contains("frmFind", Shown("idEditFind"));
            Assert.True(IsPiece());
        }

        // J13: the options dialog (idSetCustom) opens; file types typed in the first import task and in
        // the second (picked in the task list) and confirmed are kept, and written where the start reads them
        [Fact]
        public void OptionsDialogOpensAndAnImportTaskEditedThereIsReadBack()
        {
            if (IsPiece())
                app.Command("idFileClose");
            var import = (Array)((Array)TaltaNoApp.Get(CS, "mArrImport")).Clone();
            SetSlot("mArrImport", 0, "stCommand", "Import.exe");      // only tasks with a command are kept
            SetSlot("mArrImport", 1, "stCommand", "Import2.exe");
            object level = TaltaNoApp.Get(CS, "mLocalLevel");
            TaltaNoApp.Set(CS, "mLocalLevel", (short)2);              // logged in: level 0 keeps no change
            bool shown = false;
            var others = new List<string>();
            app.Answer = f =>
            {
                if (f.GetType().Name != "frmSetOptions")
                {
                    others.Add(f.GetType().Name + ":" + string.Join("|", TaltaNoApp.Texts(f)));
                    // the notice that settings or works changed since they were read (another job wrote
                    // them) is confirmed, as the user does: they are read again, then the dialog opens
                    var ok = f.Text == "Messaggio" ? OkButton(f) : null;
                    ok?.PerformClick();
                    return ok != null;
                }
                if (!(bool)TaltaNoApp.Get(f, "isLoad"))
                    return true;                      // asked again once its Load is through
                shown = true;
                var list = (RalneVo.CadEditControl.v2.CadPropertyList)TaltaNoApp.Get(f, "listOneImport");
                var fileTypes = list.Properties[(int)TaltaNoApp.Get(f.GetType(), "FIELD_IMPORT_FILETYPES")];
                fileTypes.OnValueChanged(".C7B;;.Dxf");               // kept as the list's own form
                var second = (DevComponents.DotNetBar.ButtonItem)((System.Collections.IList)TaltaNoApp.Get(TaltaNoApp.Get(f, "lstImport"), "Items"))[1];
                second.RaiseClick();
                fileTypes.OnValueChanged(".pgm");                     // the second task, picked in the list
                ((System.Windows.Forms.Button)TaltaNoApp.Get(f, "cmdOk")).PerformClick();
                return true;
            };
            try
            {
                try { app.Command("idSetCustom"); }
                finally { app.Answer = null; }
                Assert.True(shown, "not shown; messages: " + string.Join(" // ", app.Messages) + "; forms: " + string.Join(" // ", others));
                for (int read = 0; read < 2; read++)
                {
                    Assert.Equal(".c7b;.dxf", TaltaNoApp.Get(Slot("mArrImport", 0), "stFileTypes"));
                    Assert.Equal(".pgm", TaltaNoApp.Get(Slot("mArrImport", 1), "stFileTypes"));
                    SetSlot("mArrImport", 0, "stFileTypes", "");
                    SetSlot("mArrImport", 1, "stFileTypes", "");
                    app.Do(() => TaltaNoApp.Call(CS, "LoadRegistryValues", false));
                }
            }
            finally
            {
                TaltaNoApp.Set(CS, "mLocalLevel", level);
                TaltaNoApp.Set(CS, "mLastLevel", (short)-1);          // the level is read afresh
                TaltaNoApp.Set(CS, "mArrImport", import);
                SaveAndRead();
            }
        }

        static System.Windows.Forms.Button OkButton(System.Windows.Forms.Control c) =>
            c.Controls.OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.DialogResult == System.Windows.Forms.DialogResult.OK)
            ?? c.Controls.Cast<System.Windows.Forms.Control>().Select(OkButton).FirstOrDefault(b => b != null);

        static object Slot(string list, int i) => ((Array)TaltaNoApp.Get(CS, list)).GetValue(i);

        static void SetSlot(string list, int i, string field, object value)
        {
            var slots = (Array)TaltaNoApp.Get(CS, list);
            object slot = slots.GetValue(i);
            TaltaNoApp.Set(slot, field, value);
            slots.SetValue(slot, i);
        }

        /// <summary>The settings writer as the options dialog's OK runs it (mWriteConfig set), then the reader the start calls.</summary>
        void SaveAndRead()
        {
            app.Do(() =>
            {
                TaltaNoApp.Set(CS, "mWriteConfig", true);
                try { TaltaNoApp.Call(CS, "SaveRegistryValues"); }
                finally { TaltaNoApp.Set(CS, "mWriteConfig", false); }
                TaltaNoApp.Call(CS, "LoadRegistryValues", false);
            });
        }

        // J13: the import and export task lists (CommonSet.mArrImport/mArrExport, which the options
        // dialog's OK fills) and the editor switches written beside them are read back by the reader
        // the start calls (the options dialog itself stops in its Load: README)
        [Fact]
        public void TaskListsAndSwitchesAreReadBackUnderTheirNames()
        {
            var import = (Array)((Array)TaltaNoApp.Get(CS, "mArrImport")).Clone();
            var export = (Array)((Array)TaltaNoApp.Get(CS, "mArrExport")).Clone();
            byte props = (byte)TaltaNoApp.Get(CS, "mEnEditProps");
            try
            {
                SetSlot("mArrImport", 0, "stCommand", app.Root + "\\c7_import.dll");
                SetSlot("mArrImport", 0, "stMenu", "c7import");
                SetSlot("mArrImport", 0, "stFileTypes", ".c7");
                SetSlot("mArrExport", 0, "stCommand", app.Root + "\\c7_export.dll");
                SetSlot("mArrExport", 0, "stMenu", "c7export");
                TaltaNoApp.Set(CS, "mEnEditProps", (byte)0);
                SaveAndRead();

                Assert.EndsWith("c7_import.dll", (string)TaltaNoApp.Get(Slot("mArrImport", 0), "stCommand"));
                Assert.Equal("c7import", TaltaNoApp.Get(Slot("mArrImport", 0), "stMenu"));
                Assert.Equal(".c7", TaltaNoApp.Get(Slot("mArrImport", 0), "stFileTypes"));
                Assert.EndsWith("c7_export.dll", (string)TaltaNoApp.Get(Slot("mArrExport", 0), "stCommand"));
                Assert.Equal("c7export", TaltaNoApp.Get(Slot("mArrExport", 0), "stMenu"));
                Assert.Equal((byte)0, TaltaNoApp.Get(CS, "mEnEditProps"));
            }
            finally
            {
                // the lists the other tests of the collection read
                TaltaNoApp.Set(CS, "mArrImport", import);
                TaltaNoApp.Set(CS, "mArrExport", export);
                TaltaNoApp.Set(CS, "mEnEditProps", props);
                SaveAndRead();
            }
        }
    }
}
