using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035's CommonSet: the main window's saved state, colour names and the
    /// nesting CSV rows.</summary>
    [Collection("TaltaNo")]
    public class CommonSetTests
    {
        static readonly Type CS = TaltaNoApp.CommonSet;
        readonly TaltaNoApp app;
        public CommonSetTests(TaltaNoApp app) { this.app = app; }

        // A main window closed in normal state opens again normal, at its saved bounds.
        [Fact]
        public void MainWindowSavedNormalOpensNormal()
        {
            object ini = ((Array)TaltaNoApp.Get(CS, "mCadIni")).GetValue(0);
            FormWindowState state = FormWindowState.Maximized;
            int width = 0;
            app.Do(() =>
            {
                TaltaNoApp.Call(ini, "IniWriteValueString", "MAIN_SCREEN", "STATE_FORM", "Normal");
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "LOCATION_X", 10L);
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "LOCATION_Y", 20L);
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "WIDTH", 400L);
                TaltaNoApp.Call(ini, "IniWriteValueLong", "MAIN_SCREEN", "HEIGHT", 300L);
                using (Form f = new Form())
                {
                    object[] args = { f, false, false, DockStyle.Bottom, 100, 100 };
                    CS.GetMethod("InizializeFormMain", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
                    state = f.WindowState;
                    width = f.Width;
                }
            });
            Assert.Equal(FormWindowState.Normal, state);
            Assert.Equal(400, width);
        }

        static object NewCsvRow() => Activator.CreateInstance(TaltaNoApp.Asm.GetType("RalneVo.TaltaNo.CommonSet+SET_CSVNEST"));

        // A nesting CSV with a numbered note column stores that note.
        [Fact]
        public void CsvNoteColumnIsStored()
        {
            object row = NewCsvRow();
            TaltaNoApp.Call(row, "ReadSettings", "600;note three", "length;xnote3", (short)0);
            Assert.Equal("note three", ((string[])TaltaNoApp.Get(row, "_refRowN"))[2]);
        }

        // Row settings read and written again keep their sizes, quantity and numbered references,
        // and a CSV row's sizes are written as before.
        [Fact]
        public void RowSettingsWrittenKeepSizesQuantityAndReferences()
        {
            object row = NewCsvRow();
            TaltaNoApp.Call(row, "ReadSettings", "#L=600|#PieceN=2|#refrow1=a|#refrow2=b", (short)0);
            string written = (string)TaltaNoApp.Call(row, "WriteSettings");
            Assert.Contains("|L=600", written);
            Assert.Contains("|PieceN=2", written);
            Assert.Contains("|refrow1=a", written);
            Assert.Contains("|refrow2=b", written);

            object csv = NewCsvRow();
            TaltaNoApp.Call(csv, "ReadSettings", "600;300", "length;height", (short)0);
            Assert.Equal("|L=600|H=300", (string)TaltaNoApp.Call(csv, "WriteSettings"));
        }

        // An export task's optimiser options, as the settings save writes them, are read back by
        // the next start.
        [Fact]
        public void ExportTaskOptionsWrittenAreReadBack()
        {
            Type task = TaltaNoApp.Asm.GetType("RalneVo.TaltaNo.CommonSet+SET_EXPORT");
            object written = Activator.CreateInstance(task);
            TaltaNoApp.Call(written, "Initialize");
            TaltaNoApp.Set(written, "mOptiRf", (byte)1);
            TaltaNoApp.Set(written, "mOptiPrun", (byte)1);
            object read = Activator.CreateInstance(task);
            TaltaNoApp.Call(read, "Initialize");
            TaltaNoApp.Call(read, "ReadSettingsExp", (string)TaltaNoApp.Call(written, "WriteSettingsExp"));
            Assert.Equal((byte)1, TaltaNoApp.Get(read, "mOptiRf"));
            Assert.Equal((byte)1, TaltaNoApp.Get(read, "mOptiPrun"));
        }

        // A colour name that is no colour reads as none; a named and an RGB colour stay.
        [Fact]
        public void ColorToNameEmptiesAnUnknownName()
        {
            MethodInfo name = CS.GetMethod("ColorToName", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
            Assert.Equal("", name.Invoke(null, new object[] { "notacolour" }));
            Assert.Equal("red", name.Invoke(null, new object[] { "red" }));
            Assert.Equal("=RGB(10,20,30)", name.Invoke(null, new object[] { "=RGB(10,20,30)" }));
        }
    }
}
