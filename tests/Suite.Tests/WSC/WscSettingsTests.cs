using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RalneVo.ProgList.v2;
using RalneVo.WscSettings.v2;
using Xunit;

namespace Suite.Tests.WSC
{
    public class WscSettingsTests
    {
        [Fact]
        public void OptionsAndUserToolsSurviveSaveAndLoad()
        {
            string file = Path.GetTempFileName();
            try
            {
                Settings s = new Settings();
                s.RailsColor = Color.FromArgb(255, 10, 20, 30);
                s.BkColorExecution = Color.FromArgb(255, 1, 2, 3);
                s.ListFont = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold);
                s.StopsRadius = 12.5;
                s.LockFiles = true;
                s.ButtonsAbilitation[3] = false;
                s.PrinterName = "labels";
                s.IsChangeGlobalSettings = true;
                using (ListBox tools = new ListBox())
                {
                    tools.Items.Add(new Tool { text = "Editor", command = "ed", args = "-a", level = 2, ask4args = true });
                    tools.Items.Add(new Tool { text = "Viewer", command = "view" });
                    s.UpdateToolsList(tools);
                }
                s.Save(file);

                Settings r = new Settings();
                r.Load(file);
                Assert.Equal(Color.FromArgb(255, 10, 20, 30), (Color)r.RailsColor);
                Assert.Equal(Color.FromArgb(255, 1, 2, 3), r.BkColorExecution);
                Assert.Equal(Settings.FontToString(s.ListFont), Settings.FontToString(r.ListFont));
                Assert.Equal(12.5, r.StopsRadius);
                Assert.True(r.LockFiles);
                Assert.False(r.ButtonsAbilitation[3]);
                Assert.True(r.ButtonsAbilitation[4]);
                Assert.Equal("labels", r.PrinterName);
                Assert.False(r.IsChangeGlobalSettings);
                Tool[] loaded = new System.Collections.Generic.List<Tool>(r.ToolsList).ToArray();
                Assert.Equal(new[] { "Editor", "Viewer" }, System.Array.ConvertAll(loaded, t => t.text));
                Assert.Equal("-a", loaded[0].args);
                Assert.True(loaded[0].ask4args);
                Assert.Equal(2, loaded[0].level);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MissingFileKeepsDefaults()
        {
            Settings r = new Settings();
            r.Load(Path.Combine(Path.GetTempPath(), "no-such-wsc-settings.xml"));
            Assert.True(r.DrawRails);
            Assert.All(r.ButtonsAbilitation, Assert.True);
        }

        [Fact]
        public void ListSavedAndReopened()
        {
            string file = Path.GetTempFileName();
            try
            {
                ProgList list = new ProgList();
                list.Columns.Add("NAME");
                list.Columns.Add("REP");
                list.AddRow(@"C:\p\A.pgm", "A", "2");
                list.AddRow(@"C:\p\B.pgm", "B", "1");
                list.ListRepetitions = 3;
                list.Modified = true;
                Assert.True(list.WriteListXml(file, null, false));
                Assert.False(list.Modified);

                ProgList reopened = new ProgList();
                Assert.True(reopened.ReadListXml(file));
                Assert.Equal(2, reopened.ExeRowCount);
                Assert.Equal(3, reopened.ListRepetitions);
                Assert.Equal(@"C:\p\B.pgm", reopened.GetExeRow(2).fullFileName);
                string line = "";
                Assert.True(reopened.GetRow(0, ref line));
                Assert.Equal("A;2", line);
                Assert.Equal(file, reopened.FileName);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
