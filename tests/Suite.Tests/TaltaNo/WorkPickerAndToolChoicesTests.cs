using System;
using System.Linq;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035's dialogs: the work picker's code list, and the last
    /// choices of the lead-in/out and text tools read back as they were saved.</summary>
    [Collection("TaltaNo")]
    public class WorkPickerAndToolChoicesTests
    {
        readonly TaltaNoApp app;
        public WorkPickerAndToolChoicesTests(TaltaNoApp app) { this.app = app; }

        // A work list of more than 50 valid codes fills the picker.
        [Fact]
        public void WorkPickerTakesMoreThanFiftyCodes()
        {
            string codes = string.Join(";", Enumerable.Repeat("100", 51));
            bool shown = app.Do(() =>
            {
                using (var f = new RalneVo.TaltaNo.frmSetWork())
                    return f.InitializeMode(true, codes);
            });
            Assert.True(shown);
        }

        // The lead-in/out tool's saved choice and values come back when it opens again.
        [Fact]
        public void LeadInOutStateSavedIsReadBack()
        {
            string radius = app.Do(() =>
            {
                using (var saved = new RalneVo.TaltaNo.frmToolInOut())
                using (var again = new RalneVo.TaltaNo.frmToolInOut())
                {
                    ((System.Windows.Forms.RadioButton)TaltaNoApp.Get(saved, "opzInOut3")).Checked = true;
                    ((RalneVo.CadEditControl.v2.CadEditBox)TaltaNoApp.Get(saved, "txtR")).Value = "5";
                    TaltaNoApp.Call(saved, "SaveState");
                    TaltaNoApp.Call(again, "LoadPreviousState");
                    Assert.True(((System.Windows.Forms.RadioButton)TaltaNoApp.Get(again, "opzInOut3")).Checked);
                    return RalneVo.CadGeos.v2.CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)TaltaNoApp.Get(again, "txtR")).Value);
                }
            });
            Assert.Equal("5", radius);
        }

        // A text holding a semicolon comes back whole when the text tool opens again.
        [Fact]
        public void TextToolTextWithSemicolonIsReadBack()
        {
            string text = app.Do(() =>
            {
                using (var saved = new RalneVo.TaltaNo.frmToolText())
                using (var again = new RalneVo.TaltaNo.frmToolText())
                {
                    foreach (var f in new[] { saved, again })
                    {
                        ((System.Windows.Forms.ComboBox)TaltaNoApp.Get(f, "comboFont")).Items.Add("Sans");
                        var style = (System.Windows.Forms.ComboBox)TaltaNoApp.Get(f, "comboStyle");
                        style.Items.AddRange(new object[] { "0", "1", "2", "3" });
                        ((System.Windows.Forms.ComboBox)TaltaNoApp.Get(f, "cntZd")).Items.AddRange(new object[] { "0", "1" });
                    }
                    ((RalneVo.CadEditControl.v2.CadEditBox)TaltaNoApp.Get(saved, "txtText")).Value = "A;B";
                    TaltaNoApp.Call(saved, "SaveState");
                    TaltaNoApp.Call(again, "LoadPreviousState");
                    return RalneVo.CadGeos.v2.CadType.CastStFromObj(((RalneVo.CadEditControl.v2.CadEditBox)TaltaNoApp.Get(again, "txtText")).Value);
                }
            });
            Assert.Equal("A;B", text);
        }
    }
}
