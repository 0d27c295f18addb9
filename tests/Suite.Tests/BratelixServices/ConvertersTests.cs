using System;
using System.IO;
using System.Linq;
using Bratelix.Services.v2;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    public class ConvertersTests : IDisposable
    {
        // lower case: the converters lower-case the file names they write
        private readonly string dir = Path.Combine(Path.GetTempPath(), "converters" + Guid.NewGuid().ToString("N"));
        internal const string Template = "::UN[unit] DL=[L] DH=[H] DS=[S]\r\nSIDE#1{\r\n[SIDE1]\r\n}SIDE\r\n";

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>A DXF file (code/value lines) of LINE and CIRCLE entities.</summary>
        internal static string Dxf(params string[] entities)
        {
            return "0\nSECTION\n2\nENTITIES\n" + string.Concat(entities) + "0\nENDSEC\n0\nEOF\n";
        }

        internal static string Line(string layer, double x1, double y1, double x2, double y2)
        {
            return $"0\nLINE\n8\n{layer}\n10\n{x1}\n20\n{y1}\n30\n0\n11\n{x2}\n21\n{y2}\n31\n0\n";
        }

        internal static string Circle(string layer, double x, double y, double r)
        {
            return $"0\nCIRCLE\n8\n{layer}\n10\n{x}\n20\n{y}\n30\n0\n40\n{r}\n";
        }

        internal static string Panel(string layer, double l, double h)
        {
            return Line(layer, 0, 0, l, 0) + Line(layer, l, 0, l, h) + Line(layer, l, h, 0, h) + Line(layer, 0, h, 0, 0);
        }

        /// <summary>
        /// Answers the windows a conversion opens, once each: the converter's own window gets its
        /// button clicked, any other dialog (the folder dialog, the closing message) its accept
        /// button. The click is posted, so this timer ticks again inside the dialog it opens.
        /// Message boxes are noted in messages, when given, as caption: text.
        /// </summary>
        internal static System.Windows.Forms.Timer AnswerWindows(Type ownForm, string button, System.Collections.Generic.List<string> messages = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            var answered = new System.Collections.Generic.HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || !answered.Add(form))
                        continue;
                    if (messages != null && form.GetType().Name == "MessageBoxForm")
                        messages.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form));
                    Button click = form.GetType() == ownForm ? (Button)form.Controls.Find(button, true)[0] : form.AcceptButton as Button;
                    if (click != null)
                        form.BeginInvoke((Action)click.PerformClick);
                }
            };
            timer.Start();
            return timer;
        }

        private string Product(out string dxfFolder, out string language)
        {
            string product = Path.Combine(dir, "Product");
            Directory.CreateDirectory(Path.Combine(product, "lsx"));
            Directory.CreateDirectory(Path.Combine(dir, "System"));
            dxfFolder = Path.Combine(dir, "dxf");
            Directory.CreateDirectory(dxfFolder);
            language = Path.Combine(dir, "Services.xmlng");
            File.WriteAllText(language, "<?xml version=\"1.0\"?><languages><language code=\"0x09\"/></languages>");
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Bratelix\\BenchManager").SetValue("DxfFolder", dxfFolder);
            return product;
        }

        /// <summary>
        /// Pytha: the settings window's Start asks for the folder and writes one program per DXF
        /// panel: its sizes from the panel layer (werkstk_<thickness>), a vertical drill from a
        /// v_bohr<mode>_<depth> circle; other files are passed over; the settings are saved.
        /// </summary>
        [Fact]
        public void PythaFolderBecomesPrograms()
        {
            string product = Product(out string dxfFolder, out string language);
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"),
                Dxf(Panel("werkstk_18", 800, 400) + Circle("v_bohrls_12", 100, 50, 4)));
            File.WriteAllText(Path.Combine(dxfFolder, "notes.txt"), "not a drawing");

            using (AnswerWindows(typeof(PythaSettings), "StartRicerca"))
                new Pytha().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.StartsWith("::UNmm DL=800 DH=400 DS=18\r\nSIDE#1{\r\n", program);
            Assert.Contains("#1=100 #2=50 #3=-6 #1002=8 #201=1 #203=1 #1001=0 #9012=2 #9013=3 }W", program);
            Assert.DoesNotContain("[SIDE1]", program);
            Assert.Single(Directory.GetFiles(dxfFolder, "*.tcn"));
            Assert.True(File.Exists(Path.Combine(dir, "System", "PyhaParameters.xml")));
        }

        /// <summary>
        /// Pytha with the English layer names and a panel not drawn at the origin: the panel
        /// from procpart_<thickness>, a vertical drill from a v_drill layer, a horizontal drill
        /// (its line on the panel's lower edge, then the depth line) from h_drill_<z>; every work
        /// is placed from the panel's corner.
        /// </summary>
        [Fact]
        public void PythaEnglishLayersOnAPanelAwayFromTheOrigin()
        {
            string product = Product(out string dxfFolder, out string language);
            string panel = Line("procpart_18", 100, 50, 900, 50) + Line("procpart_18", 900, 50, 900, 450)
                + Line("procpart_18", 900, 450, 100, 450) + Line("procpart_18", 100, 450, 100, 50);
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(panel + Circle("v_drillls_12", 200, 100, 4)
                + Line("h_drill_9", 296, 50, 304, 50) + Line("h_drill_9", 304, 50, 304, 80)));

            using (AnswerWindows(typeof(PythaSettings), "StartRicerca"))
                new Pytha().ConvertFolder(product, Template + "SIDE#3{\r\n}SIDE\r\n", language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.StartsWith("::UNmm DL=800 DH=400 DS=18\r\n", program);
            Assert.Contains("#1=100 #2=50 #3=-6 #1002=8 #201=1 #203=1 #1001=0 #9012=2 #9013=3 }W", program);
            Assert.Contains("SIDE#3{\r\nW#81{ ::WTp WS=2  W$= #8015=0 #1=200 #2=9 #3=-30 #1002=8 #201=1 #203=1 #1001=0 }W", program);
        }

        /// <summary>
        /// Pytha: two pockets on one pocket layer (v_tasche_<z>t<tool>) give two sub-programs,
        /// each milling its own pocket only, and one call each in the program.
        /// </summary>
        [Fact]
        public void PythaPocketsAreEachMilledOnce()
        {
            string product = Product(out string dxfFolder, out string language);
            string pockets = "";
            foreach (int x in new[] { 100, 400 })
                pockets += Line("v_tasche_10t3", x, 100, x + 100, 100) + Line("v_tasche_10t3", x + 100, 100, x + 100, 200)
                    + Line("v_tasche_10t3", x + 100, 200, x, 200) + Line("v_tasche_10t3", x, 200, x, 100);
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(Panel("werkstk_18", 800, 400) + pockets));

            using (AnswerWindows(typeof(PythaSettings), "StartRicerca"))
                new Pytha().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.Equal(2, program.Split(new[] { "W#2013{" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("door_1.tcn", program);
            Assert.Contains("door_2.tcn", program);
            string first = File.ReadAllText(Path.Combine(dxfFolder, "door_1.tcn")), second = File.ReadAllText(Path.Combine(dxfFolder, "door_2.tcn"));
            Assert.Single(first.Split(new[] { "W#89{" }, StringSplitOptions.None).Skip(1));
            Assert.Contains("#1=100 #2=100 ", first);
            Assert.Single(second.Split(new[] { "W#89{" }, StringSplitOptions.None).Skip(1));
            Assert.Contains("#1=400 #2=100 ", second);
        }

        /// <summary>
        /// Sema: its window's Browse asks for the folder; the layers configured in its parameters
        /// (SemaParameters.xml beside the product) make the program (panel sizes and
        /// thickness from the panel polyline, the drill with its tool and priority) and the bench
        /// list: the template list's row, filled for the program with its area, saved as SemaExit.
        /// </summary>
        [Fact]
        public void SemaFolderBecomesProgramsAndBenchList()
        {
            string product = Product(out string dxfFolder, out string language);
            string panel = "0\nPOLYLINE\n8\npanel\n66\n1\n39\n18\n70\n1\n";
            foreach (var p in new[] { "0|0", "800|0", "800|400", "0|400" })
                panel += "0\nVERTEX\n8\npanel\n10\n" + p.Split('|')[0] + "\n20\n" + p.Split('|')[1] + "\n30\n0\n";
            panel += "0\nSEQEND\n";
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(panel + Circle("drill", 100, 50, 4)));
            File.WriteAllText(Path.Combine(product, "lsx", "SemaBase.xmlst"),
                "<ProgList><Row File=\"base.tcn\"><Cell /><Cell /><Cell>base.tcn</Cell><Cell /><Cell /><Cell>N</Cell></Row></ProgList>");
            var pars = new SemaParameters();
            pars.Name.AddRange(new[] { "PANEL", "DRILL" });
            pars.SemaIdWork.AddRange(new[] { 1, 2 });
            pars.SemaWorkType.AddRange(new[] { SemaWorkType.PieceDimension, SemaWorkType.VerticalDrill });
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer>());
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer> { new SemaLayer { ToolId = 5, Priority = 2, ZDepth = "-10", SingleCentredSetup = true } });
            pars.Offsets.Add(new SemaOffsets { Name = "door", Area = 2 });
            using (var file = File.Create(Path.Combine(dir, "System", "SemaParameters.xml")))
                new System.Xml.Serialization.XmlSerializer(typeof(SemaParameters)).Serialize(file, pars);

            using (AnswerWindows(typeof(fSemaMainSelection), "BrowseSema"))
                new Sema().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.StartsWith("::UNmm DL=800 DH=400 DS=18\r\n", program);
            Assert.Contains("W#89{ ::WTs WS=2  W$=2-drill #8015=0 #1=100 #2=50 #3=-10 #201=1 #203=1 #205=5 ", program);
            var list = new RalneVo.ProgList.v2.ProgList();
            Assert.True(list.ReadListXml(Path.Combine(product, "lsx", "SemaExit.xmlst")));
            Assert.Single(list.Rows);
            Assert.Equal(Path.Combine(dxfFolder, "door.tcn"), list.Rows[0].fullFileName);
            Assert.Equal("M", list.Rows[0].cells[5].value);
        }

        /// <summary>
        /// Sema: a work that cannot be written, here a round pocket, is reported with its file and
        /// layer, once; the head drilling beside it is written, with no message.
        /// </summary>
        [Fact]
        public void SemaWorkThatFailsIsReported()
        {
            string product = Product(out string dxfFolder, out string language);
            string panel = "0\nPOLYLINE\n8\npanel\n66\n1\n39\n18\n70\n1\n";
            foreach (var p in new[] { "0|0", "800|0", "800|400", "0|400" })
                panel += "0\nVERTEX\n8\npanel\n10\n" + p.Split('|')[0] + "\n20\n" + p.Split('|')[1] + "\n30\n0\n";
            panel += "0\nSEQEND\n";
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(panel + Circle("pocket", 200, 200, 30) + Circle("hole", 100, 50, 4)));
            var pars = new SemaParameters();
            pars.Name.AddRange(new[] { "PANEL", "POCKET", "HOLE" });
            pars.SemaIdWork.AddRange(new[] { 1, 5, 6 });
            pars.SemaWorkType.AddRange(new[] { SemaWorkType.PieceDimension, SemaWorkType.Pocket, SemaWorkType.VerticalDrillBoringHead });
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer>());
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer> { new SemaLayer { ToolId = 5, Priority = 1, ZDepth = "-10" } });
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer> { new SemaLayer { ToolId = 6, Priority = 1, ZDepth = "-10" } });
            using (var file = File.Create(Path.Combine(dir, "System", "SemaParameters.xml")))
                new System.Xml.Serialization.XmlSerializer(typeof(SemaParameters)).Serialize(file, pars);

            var messages = new System.Collections.Generic.List<string>();
            using (AnswerWindows(typeof(fSemaMainSelection), "BrowseSema", messages))
                new Sema().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.Contains("#1=100 #2=50 ", program);
            string failure = Assert.Single(messages, m => m.Contains(" - "));
            Assert.StartsWith("Sema Importer: " + Path.Combine(dxfFolder, "door") + " - pocket", failure);
        }

        /// <summary>
        /// Sema: a rectangle of lines on a routing layer is milled: the setup at the tool's depth,
        /// then one line move to each corner round the outline.
        /// </summary>
        [Fact]
        public void SemaRoutingRectangleIsMilled()
        {
            string product = Product(out string dxfFolder, out string language);
            string panel = "0\nPOLYLINE\n8\npanel\n66\n1\n39\n18\n70\n1\n";
            foreach (var p in new[] { "0|0", "800|0", "800|400", "0|400" })
                panel += "0\nVERTEX\n8\npanel\n10\n" + p.Split('|')[0] + "\n20\n" + p.Split('|')[1] + "\n30\n0\n";
            panel += "0\nSEQEND\n";
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(panel + Line("mill", 100, 100, 300, 100) + Line("mill", 300, 100, 300, 200)
                + Line("mill", 300, 200, 100, 200) + Line("mill", 100, 200, 100, 100)));
            var pars = new SemaParameters();
            pars.Name.AddRange(new[] { "PANEL", "MILL" });
            pars.SemaIdWork.AddRange(new[] { 1, 5 });
            pars.SemaWorkType.AddRange(new[] { SemaWorkType.PieceDimension, SemaWorkType.VerticalMill });
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer>());
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer> { new SemaLayer { ToolId = 5, Priority = 1, ZDepth = "-10" } });
            using (var file = File.Create(Path.Combine(dir, "System", "SemaParameters.xml")))
                new System.Xml.Serialization.XmlSerializer(typeof(SemaParameters)).Serialize(file, pars);

            using (AnswerWindows(typeof(fSemaMainSelection), "BrowseSema"))
                new Sema().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.Contains("W#89{ ::WTs WS=1  W$=5-mill #8015=0 #1=100 #2=200 #3=-10 ", program);
            Assert.Contains("W#2201{ ::WTl #8015=0 #1=100 #2=100 #3= #2008= }W\r\nW#2201{ ::WTl #8015=0 #1=300 #2=100 #3= #2008= }W\r\n"
                + "W#2201{ ::WTl #8015=0 #1=300 #2=200 #3= #2008= }W\r\nW#2201{ ::WTl #8015=0 #1=100 #2=200 #3= #2008= }W", program);
        }

        /// <summary>
        /// Sema: the same rectangle with its sides listed out of order (bottom, top, right, left)
        /// is still one outline, milled as when they come in order.
        /// </summary>
        [Fact]
        public void SemaRoutingRectangleListedOutOfOrderIsOneOutline()
        {
            string product = Product(out string dxfFolder, out string language);
            string panel = "0\nPOLYLINE\n8\npanel\n66\n1\n39\n18\n70\n1\n";
            foreach (var p in new[] { "0|0", "800|0", "800|400", "0|400" })
                panel += "0\nVERTEX\n8\npanel\n10\n" + p.Split('|')[0] + "\n20\n" + p.Split('|')[1] + "\n30\n0\n";
            panel += "0\nSEQEND\n";
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(panel + Line("mill", 100, 100, 300, 100) + Line("mill", 300, 200, 100, 200)
                + Line("mill", 300, 100, 300, 200) + Line("mill", 100, 200, 100, 100)));
            var pars = new SemaParameters();
            pars.Name.AddRange(new[] { "PANEL", "MILL" });
            pars.SemaIdWork.AddRange(new[] { 1, 5 });
            pars.SemaWorkType.AddRange(new[] { SemaWorkType.PieceDimension, SemaWorkType.VerticalMill });
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer>());
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer> { new SemaLayer { ToolId = 5, Priority = 1, ZDepth = "-10" } });
            using (var file = File.Create(Path.Combine(dir, "System", "SemaParameters.xml")))
                new System.Xml.Serialization.XmlSerializer(typeof(SemaParameters)).Serialize(file, pars);

            using (AnswerWindows(typeof(fSemaMainSelection), "BrowseSema"))
                new Sema().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.Single(program.Split(new[] { "W#89{" }, StringSplitOptions.None).Skip(1));
            Assert.Contains("W#89{ ::WTs WS=1  W$=5-mill #8015=0 #1=100 #2=200 #3=-10 ", program);
            Assert.Contains("W#2201{ ::WTl #8015=0 #1=100 #2=100 #3= #2008= }W\r\nW#2201{ ::WTl #8015=0 #1=300 #2=100 #3= #2008= }W\r\n"
                + "W#2201{ ::WTl #8015=0 #1=300 #2=200 #3= #2008= }W\r\nW#2201{ ::WTl #8015=0 #1=100 #2=200 #3= #2008= }W", program);
        }

        /// <summary>
        /// Sema: a biscuit slot drawn as an open line of three equal segments, cut in a centred
        /// setup, is placed at the middle of the whole line (45 from its start).
        /// </summary>
        [Fact]
        public void SemaLamelloCentredOnTheMiddleOfItsLine()
        {
            string product = Product(out string dxfFolder, out string language);
            string panel = "0\nPOLYLINE\n8\npanel\n66\n1\n39\n18\n70\n1\n";
            foreach (var p in new[] { "0|0", "800|0", "800|400", "0|400" })
                panel += "0\nVERTEX\n8\npanel\n10\n" + p.Split('|')[0] + "\n20\n" + p.Split('|')[1] + "\n30\n0\n";
            panel += "0\nSEQEND\n";
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(panel
                + Line("slot", 100, 0, 130, 0) + Line("slot", 130, 0, 160, 0) + Line("slot", 160, 0, 190, 0)));
            var pars = new SemaParameters();
            pars.Name.AddRange(new[] { "PANEL", "SLOT" });
            pars.SemaIdWork.AddRange(new[] { 1, 3 });
            pars.SemaWorkType.AddRange(new[] { SemaWorkType.PieceDimension, SemaWorkType.Lamello });
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer>());
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer> { new SemaLayer { ToolId = 7, Priority = 1, ZDepth = "-8", SingleCentredSetup = true } });
            using (var file = File.Create(Path.Combine(dir, "System", "SemaParameters.xml")))
                new System.Xml.Serialization.XmlSerializer(typeof(SemaParameters)).Serialize(file, pars);

            using (AnswerWindows(typeof(fSemaMainSelection), "BrowseSema"))
                new Sema().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.Contains("W$=3-slot #8015=0 #1=cos[0]*prfi[7]/2+0 #2=sin[0]*prfi[7]/2+145 ", program);
        }

        /// <summary>
        /// Sema: saw grooves come in pairs, one cut for each pair at the middle between the two
        /// grooves' first sides; a layer of two pairs makes two cuts.
        /// </summary>
        [Fact]
        public void SemaGroovePairsMakeOneCutEach()
        {
            string product = Product(out string dxfFolder, out string language);
            string panel = "0\nPOLYLINE\n8\npanel\n66\n1\n39\n18\n70\n1\n";
            foreach (var p in new[] { "0|0", "800|0", "800|400", "0|400" })
                panel += "0\nVERTEX\n8\npanel\n10\n" + p.Split('|')[0] + "\n20\n" + p.Split('|')[1] + "\n30\n0\n";
            panel += "0\nSEQEND\n";
            string grooves = "";
            foreach (int y in new[] { 100, 120, 200, 220 })
                grooves += Line("groove", 100, y, 300, y) + Line("groove", 300, y, 300, y + 10) + Line("groove", 300, y + 10, 100, y + 10) + Line("groove", 100, y + 10, 100, y);
            File.WriteAllText(Path.Combine(dxfFolder, "door.dxf"), Dxf(panel + grooves));
            var pars = new SemaParameters();
            pars.Name.AddRange(new[] { "PANEL", "GROOVE" });
            pars.SemaIdWork.AddRange(new[] { 1, 4 });
            pars.SemaWorkType.AddRange(new[] { SemaWorkType.PieceDimension, SemaWorkType.BladeCut });
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer>());
            pars.WorkLayers.Add(new System.Collections.Generic.List<SemaLayer> { new SemaLayer { ToolId = 9, Priority = 1, ZDepth = "-5" } });
            using (var file = File.Create(Path.Combine(dir, "System", "SemaParameters.xml")))
                new System.Xml.Serialization.XmlSerializer(typeof(SemaParameters)).Serialize(file, pars);

            using (AnswerWindows(typeof(fSemaMainSelection), "BrowseSema"))
                new Sema().ConvertFolder(product, Template, language);

            string program = File.ReadAllText(Path.Combine(dxfFolder, "door.tcn"));
            Assert.Equal(2, program.Split(new[] { "W#1052{" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("#8503=20 #8509=2 #8510=100 #8511=110 ", program);
            Assert.Contains("#8503=20 #8509=2 #8510=100 #8511=210 ", program);
        }
    }
}
