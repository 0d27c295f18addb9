using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bratelix.NesterInterface.v2;
using Xunit;

namespace Suite.Tests.Nesting
{
    [Collection("NestingCallBack")]
    public class FlashNestTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FlashNestRun" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Three parts added from their programs (sizes from the programs' headers) and nested with Ok on a
        /// 2000 x 1000 sheet (edge 10, path 5): the two that fit lie side by side in the first row, the one
        /// longer than the sheet is left out and the status says so; closing the window shuts the engine
        /// down (its results are gone).
        /// </summary>
        [Fact]
        public void PartsPlacedFromTheirSizesAndOneLargerThanTheSheetLeftOut()
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "side.tcn"), "::UNm DL=1000 DH=600 DS=18\n");
            File.WriteAllText(Path.Combine(dir, "big.tcn"), "::UNm DL=2500 DH=600 DS=18\n");
            File.WriteAllText(Path.Combine(dir, "top.tcn"), "::UNm DL=800 DH=500 DS=18\n");
            // the test host runs a shadow copy of the assemblies: the engine goes beside it
            string copy = Path.Combine(Path.GetDirectoryName(typeof(Nester).Assembly.Location), "libnester_engine.so");
            if (!File.Exists(copy))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libnester_engine.so"), copy);
            var answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                Form request = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "frmMakeProgramsRequest" && f.Visible);
                if (request != null)
                    ((Button)request.Controls.Find("No", true)[0]).PerformClick();
            };
            var form = (Form)Activator.CreateInstance(System.Reflection.Assembly.Load("FlashNest").GetType("FlashNest.frmNesting"), true);
            form.Show();
            var browser = (global::Bratelix.FileBrowser.v2.Browser)form.Controls.Find("BratelixBrowser", true)[0];
            browser.Folder = dir;
            var files = (ListView)browser.Panel2.Controls[0];
            foreach (string name in new[] { "side.tcn", "big.tcn", "top.tcn" })
            {
                browser.SelectedItem = files.Items.Cast<ListViewItem>().First(i => i.Text == name);
                ((Button)form.Controls.Find("AddLine", true)[0]).PerformClick();
            }
            var grid = (FlexCell.Grid)form.Controls.Find("ListGrid", true)[0];
            Assert.Equal("2500", grid.Cell(2, 3).Text);
            form.Controls.Find("LS", true)[0].Text = "2000";
            form.Controls.Find("HS", true)[0].Text = "1000";
            form.Controls.Find("SS", true)[0].Text = "18";
            form.Controls.Find("EdgeDist", true)[0].Text = "10";
            form.Controls.Find("PathDist", true)[0].Text = "5";

            answer.Start();
            ((Button)form.Controls.Find("ok", true)[0]).PerformClick();
            answer.Stop();
            answer.Dispose();
            Assert.Equal("Nesting done: 2 pieces on 1 sheets; row 2 not placed: 1 big.tcn", ((StatusStrip)form.Controls.Find("StatusStrip", true)[0]).Items["MessageError"].Text);
            var nester = new Nester();
            Assert.Equal(2, nester.PlacedCount());
            nester.GetPlaced(0, out int part, out int nest, out double x, out double y);
            Assert.Equal(new object[] { 0, 0, 10.0, 10.0 }, new object[] { part, nest, x, y });
            nester.GetPlaced(1, out part, out nest, out x, out y);
            Assert.Equal(new object[] { 2, 0, 1015.0, 10.0 }, new object[] { part, nest, x, y });

            form.Close();
            Assert.Equal(0, nester.PlacedCount());
        }
    }
}
