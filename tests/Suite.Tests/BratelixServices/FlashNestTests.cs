using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    [Collection("NestingCallBack")]
    public class FlashNestTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FlashNest" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// FlashNest opens, a part is added to the list, the project saved, the parts nested on the
        /// sheet through the engine (its stand-in) and the programs list made on request; the project
        /// opens again, prints a label a piece and imports the programs list. Without a sheet nothing is nested.
        /// </summary>
        [Fact]
        public void PartsListNestedAndSaved()
        {
            Directory.CreateDirectory(dir);
            Assembly flashNest = Assembly.Load("FlashNest");
            // the test host runs a shadow copy of the assemblies: the engine goes beside it
            string copy = Path.Combine(Path.GetDirectoryName(typeof(global::Bratelix.NesterInterface.v2.Nester).Assembly.Location), "libnester_engine.so");
            if (!File.Exists(copy))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libnester_engine.so"), copy);
            Type type = flashNest.GetType("FlashNest.frmNesting");
            var answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                Form request = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "frmMakeProgramsRequest" && f.Visible);
                if (request != null)
                    Find<Button>(request, "Yes").PerformClick();
            };
            using (var form = (Form)Activator.CreateInstance(type, true))
            {
                form.Show();
                var grid = Find<FlexCell.Grid>(form, "ListGrid");
                Find<Button>(form, "ok").PerformClick();
                Assert.Equal("Sheet dimensions missing", ((StatusStrip)form.Controls.Find("StatusStrip", true)[0]).Items["MessageError"].Text);

                Find<TextBox>(form, "LS").Text = "2800";
                Find<TextBox>(form, "HS").Text = "2070";
                Find<TextBox>(form, "SS").Text = "18";
                Find<Button>(form, "AddLine").PerformClick();
                Assert.Equal(2, grid.Rows);
                grid.Cell(1, 1).Text = Path.Combine(dir, "door.tcn");
                grid.Cell(1, 2).Text = "4";
                grid.Cell(1, 3).Text = "800";
                grid.Cell(1, 4).Text = "400";

                string project = Path.Combine(dir, "kitchen.nst");
                type.GetMethod("SaveNesting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { project });

                answer.Start();
                Find<Button>(form, "ok").PerformClick();
                answer.Stop();
                Assert.Equal("Programs list " + Path.Combine(dir, "kitchen.xmlst"), ((StatusStrip)form.Controls.Find("StatusStrip", true)[0]).Items["MessageError"].Text);
                Find<ToolStrip>(form, "ToolMenu").Items["bNew"].PerformClick();
                Assert.Equal(1, grid.Rows);
                type.GetMethod("OpenNesting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { project });
                Assert.Equal("2800", Find<TextBox>(form, "LS").Text);
                Assert.Equal(2, grid.Rows);
                Assert.Equal("4", grid.Cell(1, 2).Text);

                // one label a piece: with no printer here the status says so (a preview, never paper, where
                // one exists), and the pages are drawn on a bitmap
                var labels = (System.Drawing.Printing.PrintDocument)type.GetField("PrintDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                labels.PrintController = new System.Drawing.Printing.PreviewPrintController();
                ((ToolStripMenuItem)type.GetField("mPrintoutLabels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                Assert.Equal("No printers are installed.", ((StatusStrip)form.Controls.Find("StatusStrip", true)[0]).Items["MessageError"].Text);
                MethodInfo printPage = typeof(System.Drawing.Printing.PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
                var pages = new System.Collections.Generic.List<bool>();
                using (var bitmap = new System.Drawing.Bitmap(400, 100))
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    var page = new System.Drawing.Rectangle(0, 0, 400, 100);
                    System.Drawing.Printing.PrintPageEventArgs args;
                    do
                    {
                        args = new System.Drawing.Printing.PrintPageEventArgs(graphics, page, page, null);
                        printPage.Invoke(labels, new object[] { args });
                        pages.Add(args.HasMorePages);
                    }
                    while (args.HasMorePages && pages.Count < 10);
                    Assert.NotEqual(bitmap.GetPixel(10, 10).ToArgb(), bitmap.GetPixel(390, 90).ToArgb());
                }
                Assert.Equal(new[] { true, true, true, false }, pages);

                // the programs list imported: its program added as a part
                type.GetMethod("ImportList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Path.Combine(dir, "kitchen.xmlst") });
                Assert.Equal(3, grid.Rows);
                Assert.Equal(Path.Combine(dir, "door.tcn"), grid.Cell(2, 1).Text);
                form.Close(); // closing hands the engine back (CloseNester)
            }
            answer.Dispose();
            var list = new RalneVo.ProgList.v2.ProgList();
            Assert.True(list.ReadListXml(Path.Combine(dir, "kitchen.xmlst")));
            Assert.Equal(Path.Combine(dir, "door.tcn"), list.Rows[0].fullFileName);
            Assert.Equal("4", list.Rows[0].cells[1].value);
        }
    }
}
