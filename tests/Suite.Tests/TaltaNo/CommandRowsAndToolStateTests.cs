using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035's command log, the model rows' copy and paste, the text tool's font styles and the
    /// multi-operation tool's stored setups.</summary>
    [Collection("TaltaNo")]
    public class CommandRowsAndToolStateTests
    {
        static readonly Type CS = TaltaNoApp.CommonSet;
        readonly TaltaNoApp app;
        public CommandRowsAndToolStateTests(TaltaNoApp app) { this.app = app; UndoTests.Idle(app); }

        static object New(string type) => Activator.CreateInstance(TaltaNoApp.Asm.GetType("RalneVo.TaltaNo." + type));

        /// <summary>ctrlCommand.cs: a request written to the command log shows in red.</summary>
        [Fact]
        public void ARequestInTheCommandLogIsRed()
        {
            const string ask = "Pick the next point";
            int color = app.Do(() =>
            {
                object cmd = TaltaNoApp.Get(app.Main, "cntCommand");
                TaltaNoApp.Call(cmd, "ReportCommand", ask, false, false, true);
                var log = (RichTextBox)TaltaNoApp.Get(cmd, "dataCommand");
                log.Select(log.Text.LastIndexOf(ask), ask.Length);
                return log.SelectionColor.ToArgb();
            });
            Assert.Equal(Color.Red.ToArgb(), color);
        }

        /// <summary>ctrlModel.cs: a copied model row is pasted with its kind, its comment and inner flags and its text.</summary>
        [Fact]
        public void APastedModelRowKeepsItsKindFlagsAndText()
        {
            object[] pasted = app.Do(() =>
            {
                using (var model = (Control)New("ctrlModel"))
                {
                    var grid = (DataGridView)TaltaNoApp.Get(model, "dataModel");
                    grid.Rows.Add(2);
                    grid["numb", 0].Tag = "3";
                    grid["C", 0].Value = true;
                    grid["P", 0].Value = true;
                    grid["E", 0].Value = "d=40";
                    TaltaNoApp.Set(model, "arrInMemory", new string[1]);
                    TaltaNoApp.Call(model, "AddToClipboad", 0, 0);
                    TaltaNoApp.Call(model, "GetFromClipboad", 1, 0);
                    return new[] { grid["numb", 1].Tag, grid["C", 1].Value, grid["P", 1].Value, grid["E", 1].Value };
                }
            });
            Assert.Equal(new object[] { "3", true, true, "d=40" }, pasted);
        }

        /// <summary>ctrlModel.cs: a polygon row's text gives the editor its side count (it gave the rot flag).</summary>
        [Fact]
        public void APolygonRowGivesItsSideCount()
        {
            object count = app.Do(() =>
            {
                using (var model = (Control)New("ctrlModel"))
                {
                    TaltaNoApp.Set(model, "nCode", RalneVo.CadPiece.v2.CAD_TIPOMODEL.DIMV);
                    TaltaNoApp.Set(model, "stOneDim", "cx=0=cy=0=dr=50=num=6=rot=1=");
                    TaltaNoApp.Call(model, "SplitStringDim");
                    return TaltaNoApp.Get(model, "stN");
                }
            });
            Assert.Equal("6", count);
        }

        /// <summary>frmToolText.cs: the text tool keeps one style entry for each font it lists, also for
        /// fonts with all four styles.</summary>
        [Fact]
        public void TheTextToolKeepsOneStyleEntryPerListedFont()
        {
            int[] counts = app.Do(() =>
            {
                using (var form = (Form)New("frmToolText"))
                {
                    TaltaNoApp.Call(form, "frmToolText_Load", form, EventArgs.Empty);
                    var fonts = (ComboBox)TaltaNoApp.Get(form, "comboFont");
                    return new[] { fonts.Items.Count, ((string)TaltaNoApp.Get(form, "stAvailableStyle")).Length };
                }
            });
            Assert.True(counts[0] > 0);
            Assert.Equal(counts[0], counts[1]);
        }

        /// <summary>frmPrTools.StateLoading.cs: a stored multi-operation setup with a work, a name and
        /// parameters shows its own parameters.</summary>
        [Fact]
        public void AStoredSetupShowsItsOwnParameters()
        {
            object ini = ((Array)TaltaNoApp.Get(CS, "mCadIni")).GetValue(0);
            string section = (short)TaltaNoApp.Get(CS, "mPrgUnit") == 0 ? "OptionsInch" : "OptionsMm";
            string shown = app.Do(() =>
            {
                TaltaNoApp.Call(ini, "IniWriteValueString", section, "State_mult1", "work=2201|name=Side line|params=#1=25 #2=30");
                try
                {
                    using (var form = (Form)New("frmPrTools"))
                    {
                        TaltaNoApp.Set(form, "nameKey", "mult");
                        TaltaNoApp.Call(form, "LoadSetupMultState");
                        var grid = (DataGridView)TaltaNoApp.Get(form, "dtbSetups");
                        return Convert.ToString(grid["clmParams", 0].Value) + "|" + Convert.ToString(grid["clmWork", 0].Value);
                    }
                }
                finally
                {
                    TaltaNoApp.Call(ini, "IniWriteValueString", section, "State_mult1", "");
                }
            });
            Assert.Contains("X25", shown);
            Assert.Contains("Y30", shown);
            Assert.EndsWith("|Side line", shown);
        }
    }
}
