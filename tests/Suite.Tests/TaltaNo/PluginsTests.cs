using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>
    /// The program's plug-ins, from the lists of the shipped Conf_def.ini: import converters (J2),
    /// export converter (J3), optimiser (J4).
    /// </summary>
    [Collection("TaltaNo")]
    public class PluginsTests
    {
        readonly TaltaNoApp app;
        public PluginsTests(TaltaNoApp app) { this.app = app; ReadShippedLists(app); }

        static object Slot(string list, int i) { return ((Array)TaltaNoApp.Get(TaltaNoApp.CommonSet, list)).GetValue(i); }
        static object Piece { get { return TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadPiece"); } }

        /// <summary>
        /// Runs a command; the texts of the dialogs it opens (message boxes, and the task dialogs of
        /// CommonSet.MessageShow or any other form, answered Cancel).
        /// </summary>
        string[] Run(string key)
        {
            int before;
            lock (app.Messages) before = app.Messages.Count;
            var shown = new System.Collections.Generic.List<string>();
            app.Answer = f => { lock (shown) shown.Add(string.Join("|", TaltaNoApp.Texts(f))); return false; };
            try { app.Command(key); }
            finally { app.Answer = null; }
            lock (app.Messages) return app.Messages.Skip(before).Concat(shown).ToArray();
        }

        static bool listsRead;

        /// <summary>
        /// A demo session reads its plug-in lists from the user's settings (Conf_new), which the
        /// first start leaves empty; Conf_def is read only in the configuration session, which a
        /// demo refuses. The user's settings get the shipped lists and the program reads them
        /// again as at its start (CommonSet.LoadRegistryValues).
        /// </summary>
        static void ReadShippedLists(TaltaNoApp app)
        {
            if (listsRead)
                return;
            var ini = (RalneVo.CadLibrary.v2.CadIniFile)((Array)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadIni")).GetValue(0);
            string section = "";
            foreach (string line in File.ReadAllLines(Path.Combine(app.Root, "system", "config", "cst", "Conf_def.ini")))
            {
                if (line.StartsWith("["))
                    section = line.Trim('[', ']', ' ');
                else if (line.Contains("=") && !line.StartsWith(";"))
                    ini.IniWriteValueString(section, line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1));
            }
            app.Do(() => { TaltaNoApp.Call(TaltaNoApp.CommonSet, "LoadRegistryValues", false); });
            listsRead = true;
        }

        [Fact]
        public void PluginListsAreReadAndTheConvertersStopAtTheLoader()
        {
            // the lists as CommonSet reads them: import DXF (056), ISO (098), image (028); optimiser (051)
            object image = Slot("mArrImport", 2);
            Assert.EndsWith("RalneVo.DxfLibrary.v2.dll", (string)TaltaNoApp.Get(Slot("mArrImport", 0), "stCommand"));
            Assert.EndsWith("RalneVo.ImportIso.v2.dll", (string)TaltaNoApp.Get(Slot("mArrImport", 1), "stCommand"));
            Assert.EndsWith("RalneVo.ImageToPRINEFEN.dll", (string)TaltaNoApp.Get(image, "stCommand"));
            Assert.Equal(".png;.bmp;.jpg", TaltaNoApp.Get(image, "stFileTypes"));
            Assert.True((bool)TaltaNoApp.Get(image, "bEnable"));
            // 018's loader names the class assembly + hidden separator (S1018) + "Converte": not
            // found, so no converter answers and the import menu stays off
            Assert.False((bool)TaltaNoApp.Get(image, "bIsCommand"));
            Assert.False((bool)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mEnMenuImport"));
            object opti = TaltaNoApp.Get(TaltaNoApp.CommonSet, "mClsOptimize");
            Assert.EndsWith("RalneVo.CadOpti.v2.dll", (string)TaltaNoApp.Get(opti, "stCommand"));
            Assert.False((bool)TaltaNoApp.Get(opti, "bIsCommand"));
            Assert.Equal(-1, app.Do(() => (int)TaltaNoApp.Call(TaltaNoApp.CommonSet, "RecognizeFormat", Path.Combine(app.Root, "part.png"))));
        }

        [Fact]
        public void PluginTasksWrittenBySettingsAreReadBack()
        {
            // what the settings save writes (WriteSettings) is what the next start reads (ReadSettings)
            foreach (var task in new[] { Tuple.Create(Slot("mArrImport", 2), "stFileTypes"), Tuple.Create(Slot("mArrExport", 0), "mOnExport") })
            {
                object read = Activator.CreateInstance(task.Item1.GetType());
                TaltaNoApp.Call(read, "ReadSettings", (string)TaltaNoApp.Call(task.Item1, "WriteSettings"));
                foreach (string f in new[] { "stCommand", "bEnable", task.Item2 })
                    Assert.Equal(TaltaNoApp.Get(task.Item1, f), TaltaNoApp.Get(read, f));
            }
        }

        [Fact]
        public void ExportIsRefusedInDemoMode()
        {
            object galvo = Slot("mArrExport", 0);
            Assert.EndsWith("RalneVo.GalvoNex.v2.dll", (string)TaltaNoApp.Get(galvo, "stCommand"));
            Assert.True((bool)TaltaNoApp.Get(galvo, "bEnable"));
            Assert.True((bool)TaltaNoApp.Get(galvo, "mOnExport"));
            Assert.True((bool)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mDemoTest"));
            string[] files = Directory.GetFiles(app.Root, "*", SearchOption.AllDirectories);
            // refused before the plug-in is asked for: no message, no converter, nothing written
            Assert.Empty(Run("idFileExp1"));
            Assert.Null(TaltaNoApp.Get(Slot("mArrExport", 0), "_comObject"));
            Assert.Equal(files, Directory.GetFiles(app.Root, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void ImageImportThroughTheImportListIsReportedNotConverted()
        {
            object image = Slot("mArrImport", 2);
            string png = Path.Combine(app.Root, "part.png");
            // drawn on the program's thread (libgdiplus is not safe from two threads)
            app.Do(() =>
            {
                using (var bmp = new System.Drawing.Bitmap(120, 80))
                {
                    using (var g = System.Drawing.Graphics.FromImage(bmp))
                    {
                        g.Clear(System.Drawing.Color.White);
                        g.FillRectangle(System.Drawing.Brushes.Black, 20, 20, 60, 30);
                    }
                    bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                }
            });
            // the file and its converter as a drop or the watcher hands them on (their
            // RecognizeFormat finds none here: no converter was loaded)
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropMRU", png);
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropConv", 2);
            string[] shown = Run("MAIN_FILE_MRU_CHANGE");
            // ImportToCAD stops at the unloaded converter: the program reports the file as not
            // converted (text 108, empty: no message file ships), and no piece is loaded
            Assert.Contains(shown, m => m.Contains("\"" + png + "\""));
            Assert.False((bool)TaltaNoApp.Get(Piece, "IsPiece"));
            Assert.Null(TaltaNoApp.Get(image, "_comObject"));
        }

        [Fact]
        public void OptimiseIsRefusedInDemoMode()
        {
            object opti = TaltaNoApp.Get(TaltaNoApp.CommonSet, "mClsOptimize");
            Assert.EndsWith("RalneVo.CadOpti.v2.dll", (string)TaltaNoApp.Get(opti, "stCommand"));
            // a new program (the new-program dialog answered with its first choice): only the
            // licence is missing, and the unsaved program would be saved before optimising
            app.Answer = f =>
            {
                var b = f.Controls.OfType<System.Windows.Forms.FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<System.Windows.Forms.Button>()).FirstOrDefault();
                b?.PerformClick();
                return b != null;
            };
            try { app.Command("idFileNew"); }
            finally { app.Answer = null; }
            Assert.True(app.Do(() => (bool)TaltaNoApp.Get(Piece, "IsPiece")));
            string[] files = Directory.GetFiles(app.Root, "*", SearchOption.AllDirectories);
            // no save asked for, no message, no output
            Assert.Empty(Run("idFileOpti"));
            Assert.True(string.IsNullOrEmpty((string)TaltaNoApp.Get(TaltaNoApp.CommonSet, "m_PrgPathName")));
            Assert.Equal(files, Directory.GetFiles(app.Root, "*", SearchOption.AllDirectories));
        }
    }
}
