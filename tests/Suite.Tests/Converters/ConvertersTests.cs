using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using ConverterHost;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.PzaToTpa;
using Xunit;

namespace Suite.Tests.Converters
{
    public class ConvertersTests : IDisposable
    {
        private readonly string dir;

        public ConvertersTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "c9conv" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        private string F(string name) { return Path.Combine(dir, name); }

        private const string Iso =
            "(DIM 800 600 20)\nT5 F3000\nG0 X0 Y0 Z30\nG1 X100 Y0 Z-5\nG1 X100 Y200\nG2 X200 Y300 I100 J0\nG81 X50 Y50 Z-10\n";

        private string Image(int w, int h)
        {
            string path = F("img" + w + "x" + h + ".png");
            using (Bitmap b = new Bitmap(w, h))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, w / 4, h / 4, w / 2, h / 2);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void Image_IsConvertedToContourProgram()
        {
            string img = Image(120, 100);
            CadInvokeCOM com = Host.Create("RalneVo.ImageToPRINEFEN.dll", "RalneVo.ImageToPRINEFEN.Converte");
            Assert.NotNull(com);
            string info, err;
            Assert.Equal(0, Host.Import(com, img, F("img.tcn"), "", dir, out info, out err));
            Assert.Equal("|0|120|100|20", info);
            string prg = File.ReadAllText(F("img.tcn"));
            Assert.Contains("(pom$", prg);
            Assert.Contains("<R$", prg);
            Assert.Contains("(EXI$)", prg);
        }

        [Fact]
        public void Image_SizeOutsideLimits_IsRefused()
        {
            var conv = new RalneVo.ImageToPRINEFEN.Converte();
            string small = Image(40, 100);
            string descr = ""; short unit = 0; double x = 0, y = 0, z = 0;
            Assert.Equal(0, conv.TestToAlb(small));
            Assert.Equal(-1, conv.InfoToAlb(small, ref descr, ref unit, ref x, ref y, ref z));
            Assert.Equal(40, x);
            string err = "";
            Assert.Equal(-1, conv.ImportToAlb(small, F("s.tcn"), "", dir, ref err));
            Assert.False(File.Exists(F("s.tcn")));
        }

        [Fact]
        public void Image_ProgramThatCannotBeWritten_IsReportedAsFailed()
        {
            string img = Image(120, 100);
            CadInvokeCOM com = Host.Create("RalneVo.ImageToPRINEFEN.dll", "RalneVo.ImageToPRINEFEN.Converte");
            string info, err;
            Assert.Equal(-1, Host.Import(com, img, Path.Combine(dir, "missing", "img.tcn"), "", dir, out info, out err));
        }

        [Fact]
        public void Iso_IsConvertedToTcn()
        {
            File.WriteAllText(F("a.iso"), Iso);
            File.WriteAllText(F("Piece.tcn"), "x\nOPTI{\n::OPT=1\n}OPTI\ny\n");
            CadInvokeCOM com = Host.Create("RalneVo.ImportIso.v2.dll", "RalneVo.ImportIso.v2.Converte");
            string info, err;
            Assert.Equal(0, Host.Import(com, F("a.iso"), F("a.tcn"), "", dir, out info, out err));
            Assert.Equal("|0|800|600|20", info);
            string tcn = File.ReadAllText(F("a.tcn"));
            Assert.Contains("::UNm DL=800.000 DH=600.000 DS=20.000", tcn);
            Assert.Contains("OPTI{", tcn);
            Assert.Contains("W#1110{", tcn);
            Assert.Contains("#8522=5", tcn);
        }

        [Fact]
        public void Iso_IsReadIntoProgram_WithSettings()
        {
            File.WriteAllText(F("b.iso"), "(PANEL)\nG70 X500 Y400 Z18\nT3 F2\nG0 X0 Y0 Z20\nG1 X100 Y0 Z-2\nG3 X150 Y50 R50\nG82 X10 Y20 Z-8\nG80\nG1 X0 Y0 A30\n");
            CadInvokeCOM com = Host.Create("RalneVo.IsoToTpa.v2.dll", "RalneVo.IsoToTpa.v2.Converte");
            Assert.Equal(0, Host.Settings(com, dir, "/quadrx=2 /gdrill=83"));
            string ini = File.ReadAllText(F("Iso2Tpa.ini"));
            Assert.Contains("GCodeDrill", ini);
            Assert.Contains("83", ini);
            string info, err;
            Assert.Equal(0, Host.Import(com, F("b.iso"), F("b.tcn"), "", dir, out info, out err));
            Assert.Equal("PANEL|0|500|400|18", info);
            string[] prg = File.ReadAllLines(F("b.tcn"));
            Assert.Contains("::UNm DL=500.000 DH=400.000 DS=18.000", prg);
            Assert.Equal("SIDE#1{", prg[4]);
            Assert.StartsWith("W#89{", prg[5]);
            Assert.StartsWith("W#91{", prg[6]);
            Assert.Contains(prg, l => l.StartsWith("W#2201{") && l.Contains("#8020=100.000 #8021=0.000 #8022=-2.000"));
            // Counter-clockwise arc of radius 50 from (100,0) to (150,50): centre (100,50).
            Assert.Contains(prg, l => l.StartsWith("W#2101{") && l.Contains("#31=100.000 #32=50.000") && l.Contains("#34=2"));
            Assert.Contains(prg, l => l.StartsWith("W#82{") && l.Contains("#1=10.000 #2=20.000 #3=-8.000"));
            Assert.Equal("}SIDE", prg.Last());
        }

        [Fact]
        public void Iso_RowLimitSetting_IsSaved()
        {
            CadInvokeCOM com = Host.Create("RalneVo.IsoToTpa.v2.dll", "RalneVo.IsoToTpa.v2.Converte");
            Assert.Equal(0, Host.Settings(com, dir, "/maxrow=500"));
            string ini = File.ReadAllText(F("Iso2Tpa.ini"));
            Assert.Contains("allmax", ini);
            Assert.Contains("500", ini);
        }

        private static string Rec(params KeyValuePair<int, string>[] cols)
        {
            string[] f = Enumerable.Repeat("0", 40).ToArray();
            foreach (var c in cols) f[c.Key - 1] = c.Value;
            return string.Join(";", f);
        }

        private static KeyValuePair<int, string> C(int col, string v) { return new KeyValuePair<int, string>(col, v); }

        [Fact]
        public void Cst_IsExportedToIso()
        {
            File.WriteAllLines(F("p.cst"), new[]
            {
                Rec(C(1, "2500")),
                Rec(C(1, "2501"), C(10, "800"), C(11, "600"), C(12, "20"), C(36, "1")),
                Rec(C(1, "2502"), C(2, "1"), C(13, "1"), C(17, "1")),
                Rec(C(1, "100"), C(2, "1"), C(4, "0"), C(14, "3"), C(26, "100"), C(27, "50"), C(28, "-10"), C(38, "5")),
                Rec(C(1, "32000")),
            });
            CadInvokeCOM com = Host.Create("RalneVo.GalvoNex.v2.dll", "RalneVo.GalvoNex.v2.Converte");
            string err;
            Assert.Equal(0, Host.Export(com, F("p.cst"), F("p.iso"), "", dir, out err));
            string[] iso = File.ReadAllLines(F("p.iso"));
            // The ISO words are hidden strings of the part (S + key): the drill line is cycle 81
            // at X 100, Y 50, Z -10 with tool 3 and feed 5 m/min as 5000; then the lift to the
            // safety height (10 over the 20 thick piece).
            Assert.Equal(new[] { "S54081S546100S55450S562-10S570S5143S5845000", "S49630", "S730" }, iso.Skip(6).ToArray());
        }

        [Fact]
        public void Cst_OutOfOrderHeader_DeletesOutput()
        {
            File.WriteAllLines(F("q.cst"), new[] { Rec(C(1, "2502"), C(2, "1")), Rec(C(1, "32000")) });
            CadInvokeCOM com = Host.Create("RalneVo.GalvoNex.v2.dll", "RalneVo.GalvoNex.v2.Converte");
            string err;
            Assert.Equal(-1, Host.Export(com, F("q.cst"), F("q.iso"), "", dir, out err));
            Assert.False(File.Exists(F("q.iso")));
        }

        [Fact]
        public void EachConverter_BadPath_ThroughHostCalls()
        {
            string missing = F("none.x"), info, err;
            foreach (var c in new[] { "RalneVo.ImageToPRINEFEN", "RalneVo.ImportIso.v2", "RalneVo.IsoToTpa.v2" })
            {
                CadInvokeCOM com = Host.Create(c + ".dll", c + ".Converte");
                Assert.NotNull(com);
                Assert.Equal(-1, Host.Import(com, missing, F("o.tcn"), "", dir, out info, out err));
            }
            foreach (var c in new[] { "CnToIso", "RalneVo.GalvoNex.v2" })
            {
                CadInvokeCOM com = Host.Create(c + ".dll", c + ".Converte");
                Assert.NotNull(com);
                Assert.Equal(-1, Host.Export(com, missing, F("o.iso"), "", dir, out err, c == "CnToIso" ? "ExportFromAlb" : "ExportMatrix"));
            }
            Assert.False(File.Exists(F("o.tcn")) || File.Exists(F("o.iso")));
            // 010's export checks its input only.
            File.WriteAllText(F("m.mx"), "x");
            Assert.Equal(0, Host.Export(Host.Create("CnToIso.dll", "CnToIso.Converte"), F("m.mx"), F("o.iso"), "", dir, out err, "ExportFromAlb"));
            // Settings of 025 and 013 refuse a missing configuration folder.
            Assert.Equal(-1, Host.Settings(Host.Create("RalneVo.IsoToTpa.v2.dll", "RalneVo.IsoToTpa.v2.Converte"), missing, ""));
            Assert.Equal(-1, Host.ExportSettings(Host.Create("RalneVo.GalvoNex.v2.dll", "RalneVo.GalvoNex.v2.Converte"), missing, ""));
        }

        private static object Call(ref FILE_PZA pza, string name, params object[] args)
        {
            object boxed = pza;
            MethodInfo m = typeof(FILE_PZA).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            object r = m.Invoke(boxed, args);
            pza = (FILE_PZA)boxed;
            return r;
        }

        private static FILE_PZA Piece()
        {
            FILE_PZA pza = new FILE_PZA();
            pza.Header.Version = 4;
            pza.Piece.L = 600;
            pza.Piece.H = 400;
            pza.Piece.Grain = 1;
            pza.Piece.AssemblyType = enAssemblyType.LATERAL;
            pza.Works = new Dictionary<enCara, List<object>>();
            pza.Works[enCara.Side1] = new List<object>
            {
                new FILE_PZA.FORO { Side = enCara.Side1, Qx = 100, Qy = 50 },
                new FILE_PZA.FRESATA { Side = enCara.Side1, Qx = 100, Qy = 0, DL = 200, DH = 10 },
                new FILE_PZA.POLICURVA { Side = enCara.Side1, Points = new[] { new CAD_PNT3D(10, 20, 0) } },
            };
            return pza;
        }

        [Fact]
        public void Pza_RotateGoodSide_AndRotatePiece()
        {
            FILE_PZA pza = Piece();
            object[] a = { (short)1, 0.0 };
            MethodInfo rot = typeof(FILE_PZA).GetMethod("RotateFromS", BindingFlags.Instance | BindingFlags.NonPublic);
            object boxed = pza;
            Assert.True((bool)rot.Invoke(boxed, a));
            Assert.Equal(90.0, a[1]);

            RalneVo.PzaToTpa.Converte conv = new RalneVo.PzaToTpa.Converte();
            conv.PzaFile = pza;
            Assert.Equal(0L, Call(ref conv.PzaFile, "RotatePiece", conv, -90.0));
            Assert.Equal(400, conv.PzaFile.Piece.L);
            Assert.Equal(600, conv.PzaFile.Piece.H);
            Assert.Equal(2, conv.PzaFile.Piece.Grain);
            var works = conv.PzaFile.Works[enCara.Side1];
            var hole = works.OfType<FILE_PZA.FORO>().Single();
            Assert.Equal(50, hole.Qx);
            Assert.Equal(500, hole.Qy);
            var groove = works.OfType<FILE_PZA.FRESATA>().Single();
            Assert.Equal(0, groove.Qx);
            Assert.Equal(300, groove.Qy);
            Assert.Equal(10, groove.DL);
            Assert.Equal(200, groove.DH);
            Assert.Equal(590, works.OfType<FILE_PZA.POLICURVA>().Single().Points[0].y);
        }

        [Fact]
        public void Pza_EdgeGroove_RefusesRotation()
        {
            FILE_PZA pza = Piece();
            pza.Works[enCara.Side3] = new List<object> { new FILE_PZA.FRESATA { Side = enCara.Side3 } };
            RalneVo.PzaToTpa.Converte conv = new RalneVo.PzaToTpa.Converte();
            conv.PzaFile = pza;
            Assert.Equal(-1L, Call(ref conv.PzaFile, "RotatePiece", conv, 90.0));
            Assert.Equal(600, conv.PzaFile.Piece.L);
            Assert.Equal(100, conv.PzaFile.Works[enCara.Side1].OfType<FILE_PZA.FORO>().Single().Qx);
        }

        [Fact]
        public void Pza_BackFace_IsFlippedOntoFront()
        {
            FILE_PZA pza = Piece();
            pza.Works[enCara.Side2] = new List<object>
            {
                new FILE_PZA.FORO { Side = enCara.Side2, Qx = 100, Qy = 50 },
                new FILE_PZA.FRESATA { Side = enCara.Side2, Qx = 100, DL = 50, Type = 1 },
                new FILE_PZA.PROFILO { Side = enCara.Side2, Qx = 30 },
            };
            pza.Works[enCara.Side4] = new List<object> { new FILE_PZA.FORO { Side = enCara.Side4, Qx = 5, Offset = 9 } };
            var side2 = (Dictionary<enCara, List<object>>)Call(ref pza, "ExtractWorksSide2");
            Assert.False(pza.Works.ContainsKey(enCara.Side2));
            object[] a = { side2 };
            MethodInfo flip = typeof(FILE_PZA).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == "FlipF2toF1" && m.GetParameters().Length == 1);
            Assert.True((bool)flip.Invoke(pza, a));
            side2 = (Dictionary<enCara, List<object>>)a[0];
            Assert.Equal(500, side2[enCara.Side1].OfType<FILE_PZA.FORO>().Single().Qx);
            Assert.Equal(450, side2[enCara.Side1].OfType<FILE_PZA.FRESATA>().Single().Qx);
            Assert.Equal(570, side2[enCara.Side1].OfType<FILE_PZA.PROFILO>().Single().Qx);

            Assert.True((bool)Call(ref pza, "FlipF2toF1"));
            var edge = pza.Works[enCara.Side6].OfType<FILE_PZA.FORO>().Single();
            Assert.Equal(-5, edge.Qx);
            Assert.Equal(-9, edge.Offset);
        }
    }
}
