using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using Xunit;

namespace Suite.Tests.CadOpti
{
    /// <summary>The optimiser facade (051) on a small installation folder, and its callers 003 and 033.</summary>
    [Collection("CadGeosKey")]
    public class CadOptiTests : IDisposable
    {
        /// <summary>The level-two code that 018's CadTitkositott.PYYY accepts for the piece library (tests only).</summary>
        const string PieceKey = "5012";

        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        readonly string root = Path.Combine(Path.GetTempPath(), "c4o_" + Guid.NewGuid().ToString("N"));
        string Custom { get { return Path.Combine(root, "bin", "system", "config", "mycst"); } }

        public CadOptiTests()
        {
            string config = Path.Combine(root, "bin", "system", "config");
            Directory.CreateDirectory(Custom);
            Directory.CreateDirectory(Path.Combine(root, "bin", "tmp"));
            File.WriteAllText(Path.Combine(root, "tpaspa.ini"),
                "[RALNEVO]\r\nMachine=M2\r\n[M2]\r\nDirUserDefault=" + root + "\\bin\r\nDirCst=mycst\r\n");
            File.WriteAllText(Path.Combine(config, "CAD_Config.dbs"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><CAD_DB Release=\"1.0\" Progressivo=\"1\">" +
                "<Line Id=\"1\" Name=\"cut\" View=\"0\" Tipo=\"3\" Note=\"Cut\"><Param Id=\"3\" Name=\"z\" Default=\"-2\" /></Line>" +
                "<Line Id=\"30\" Name=\"mark\" View=\"0\" Tipo=\"4\" />" +
                "<Line Id=\"2605\" Name=\"hole\" View=\"0\" Tipo=\"0\" /></CAD_DB>");   // a code whose kind the works model keeps
            Xml("[CadDB]\r\nLoad=1;0;0\r\n", "CAD_Config.ini");
            Xml("[Init]\r\nInitGeneral=\r\n", "DatiCst.xml");
            // the library's own settings file: its name and keys are hidden strings (stand-ins "S"...)
            Xml("[SCS]\r\nSCD=0\r\n", "SCCSCN");
        }

        void Xml(string ini, string name)
        {
            string error = "", plain = Path.Combine(root, "load.ini");
            File.WriteAllText(plain, ini);
            Assert.True(CadIniFile.WriteXmlFromIni(plain, Path.Combine(Custom, name), false, ref error), error);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(o, value);
        }

        /// <summary>A piece of 800 x 600 x 18 with a cut (10,20)-(110,20) and a hole at (300,200) on side 1.</summary>
        string NewPieceFile(CadPezzo p)
        {
            Assert.Equal(0, p.FileNew(""));
            Assert.Equal(0, p.SetDims(0, 800, 600, 18));
            string upd = "";
            Assert.Equal(0, p.InsertLav(1, 1, "1=10;2=20;3=0;8020=110;8021=20;8022=0", "", "cut", "", 0, 0, "", ref upd));
            Assert.Equal(0, p.InsertLav(1, 2605, "1=300;2=200;3=-5", "", "hole", "", 0, 0, "", ref upd));
            string file = Path.Combine(root, "door.pgm");
            Assert.Equal(0, p.FileStore(file, ""));
            return file;
        }

        /// <summary>The facade loaded on the installation, with its piece library set up behind the licence (test key).</summary>
        RalneVo.CadOpti.v2.CadOpti LoadedBehindLicence(out object sett)
        {
            var opti = new RalneVo.CadOpti.v2.CadOpti();
            opti.UpdateAll(root, "");
            BehindLicence(opti, out sett);
            return opti;
        }

        static void BehindLicence(RalneVo.CadOpti.v2.CadOpti opti, out object sett)
        {
            sett = Field<object>(opti, "mySett");
            CadPezzo piece = Field<CadPezzo>(sett, "mCadPiece");
            Assert.NotNull(piece);
            piece.LicenseKey = PieceKey;
            CadIni ini = Field<CadIni>(sett, "mCadSystem");
            var works = Field<RalneVo.CadModel.v2.CadDBModel>(sett, "mCadWorks");
            Assert.True(piece.InitEnviron(ref ini, ref works, CAD_PIECEINST.inst_main, 0));
            SetField(sett, "mIsLoaded", true);
        }

        [Fact]
        public void UpdateAllLoadsTheMachineFolderButThePieceLibraryStaysLocked()
        {
            using (var opti = new RalneVo.CadOpti.v2.CadOpti())
            {
                Assert.False(opti.IsValidInit);
                opti.UpdateAll(root, "");
                Assert.True(opti.InitMode("", "run.xml", "Base"));
                object sett = Field<object>(opti, "mySett");
                // configuration, CST settings, works DB and piece library are there ...
                Assert.Equal(Custom, opti.PathPieceConfig().Replace('\\', '/').TrimEnd('/'));
                Assert.NotNull(Field<CadIniFile>(sett, "mCadIni"));
                Assert.Equal(3, Field<RalneVo.CadModel.v2.CadDBModel>(sett, "mCadWorks").CountWorks);
                Assert.NotNull(Field<CadPezzo>(sett, "mCadPiece"));
                Assert.NotEqual("", opti.UpdateTime);
                // ... but the piece library refuses the library's key (a hidden string), so it is not ready
                Assert.False(opti.IsValidInit);
                short type = 0, ambient = 0, level = 0;
                int error = 0;
                Assert.False(opti.ReadKey(ref type, ref ambient, ref level, ref error));
                Assert.Equal(System.Drawing.Color.Empty, opti.ColorWork(1));
            }
        }

        [Fact]
        public void OptimizeIsRefusedWithoutLicenceAndTheErrorIsRead()
        {
            using (var opti = new RalneVo.CadOpti.v2.CadOpti())
            {
                opti.UpdateAll(root, "");
                string file = Path.Combine(root, "any.pgm"), error = "";
                File.WriteAllText(file, "");
                object matrix = null;
                Assert.Equal(-2, opti.Optimize(file, "", "", "", "", "", "", "", "", "", "", "", "", ref error, ref matrix));
                Assert.Null(matrix);
                bool warning = true;
                string msg = "", line = "", context = "";
                short side = -1;
                Assert.Equal(1, opti.ReadOptimizeError(0, ref warning, ref msg, ref side, ref line, ref context));
                Assert.False(warning);
                Assert.Equal(error, msg);
                Assert.Contains("SMessage52", msg); // the piece library is not initialised
                Assert.Equal(0, opti.ReadOptimizeError(1, ref warning, ref msg, ref side, ref line, ref context));
                // a missing program is refused first
                Assert.Equal(-1, opti.Optimize(file + ".no", "", "", "", "", "", "", "", "", "", "", "", "", ref error, ref matrix));
            }
        }

        [Fact]
        public void APieceProgramBecomesTheInputMatrixInMemoryAndAsFile()
        {
            object sett;
            using (var opti = LoadedBehindLicence(out sett))
            {
                string file = NewPieceFile(Field<CadPezzo>(sett, "mCadPiece"));
                string store = Path.Combine(root, "opti.mtx"), error = "";
                object res = null;
                // the key (dongle) is still refused, so the run itself is started behind it
                Assert.Equal(-3, opti.Optimize(file, "", store, "", "", "", "", "", "", "", "", "", "", ref error, ref res));
                Assert.Equal(0, opti.OptimizePiece(file, "", store, "", "", "", "", "", "", "", "", "", "", ref error, ref res));
                var m = (object[,])res;
                Assert.Equal(8 + 2 + 1, m.GetLength(0));
                Assert.Equal(47, m.GetLength(1));
                Assert.Equal(2500, m[0, 0]);
                Assert.Equal(new object[] { 2501, 800.0, 600.0, 18.0 }, new[] { m[1, 0], m[1, 9], m[1, 10], m[1, 11] });
                Assert.Equal(2502, m[7, 0]);
                Assert.Equal(6, m[7, 1]);
                // the hole (inserted first) and the cut: code, face, kind from the works DB (3 = linear), start and end points
                Assert.Equal(new object[] { 1, 1, 3, 10.0, 20.0, 0.0, 110.0, 20.0 }, new[] { m[9, 0], m[9, 1], m[9, 3], m[9, 22], m[9, 23], m[9, 24], m[9, 25], m[9, 26] });
                Assert.Equal(new object[] { 2605, 0, 300.0, 200.0, -5.0 }, new[] { m[8, 0], m[8, 3], m[8, 25], m[8, 26], m[8, 27] });
                Assert.Equal(32000, m[10, 0]);

                object back = null;
                Assert.Equal(0, opti.GetMatrixFromAsciiFile(store, ref error, ref back));
                var b = (object[,])back;
                Assert.Equal(m.GetLength(0), b.GetLength(0));
                for (int i = 0; i < m.GetLength(0); i++)
                    for (int c = 0; c < 47; c++)
                        Assert.Equal(Convert.ToDouble(m[i, c]), Convert.ToDouble(b[i, c]));
                Assert.NotEqual(0, opti.GetMatrixFromBinaryFile(store, ref error, ref back));

                // per side: side 1 has both works
                Assert.Equal(2, opti.OptimizeFaceInit(1));
                object face = null;
                Assert.Equal(0, opti.OptimizeFaceNext(1, ref face));
                Assert.Equal(11, ((object[,])face).GetLength(0));
                Assert.Equal(-1, opti.OptimizeFaceNext(1, ref face));
            }
        }

        [Fact]
        public void FieldDataIsWrittenAndReadBack()
        {
            object sett;
            using (var opti = LoadedBehindLicence(out sett))
            {
                string file = NewPieceFile(Field<CadPezzo>(sett, "mCadPiece")), error = "";
                Assert.Equal(0, opti.WriteDataField(file, "", "Unit=0/L=900/H=500/S=20", "", "", "", "SPEC=1", "", "LINK=2", "", ref error));
                string setting = "", descr = "", mode = "", dims = "", o = "", v = "", r = "", spec = "", cst = "", link = "", info = "";
                Assert.Equal(0, opti.ReadDataField(file, ref setting, ref descr, ref mode, ref dims, ref o, ref v, ref r, ref spec, ref cst, ref link, ref info, ref error));
                Assert.Equal("Unit=0/L=900/H=500/S=20", dims);
                Assert.Equal("SPEC=1", spec);
                Assert.Equal("LINK=2", link);
                string one = "";
                Assert.Equal(0, opti.ReadDataField(RalneVo.CadOpti.v2.CadOpti.CAD_OPTIREAD.OPTIREAD_DIMS, ref one, ref error));
                Assert.Equal(dims, one);
                // a program that is not there is refused
                Assert.NotEqual(0, opti.ReadDataField(file + ".no", ref setting, ref descr, ref mode, ref dims, ref o, ref v, ref r, ref spec, ref cst, ref link, ref info, ref error));
                Assert.NotEqual(0, opti.ReadDataField(RalneVo.CadOpti.v2.CadOpti.CAD_OPTIREAD.OPTIREAD_DIMS, ref one, ref error));
            }
        }

        [Fact]
        public void TheComClassRunsThroughItsHostExample()
        {
            string file = Path.Combine(root, "any.pgm");
            File.WriteAllText(file, "");
            var output = new StringWriter();
            TextWriter was = Console.Out;
            Console.SetOut(output);
            try
            {
                // the host reaches the facade through the COM class; the licence refuses the run
                Assert.Equal(-2, CadOptiHost.Program.Main(new[] { root, "", file }));
            }
            finally
            {
                Console.SetOut(was);
            }
            Assert.Contains("ready False", output.ToString());
            Assert.Contains("key False", output.ToString());
            Assert.Contains("error 1: S", output.ToString());
        }

        [Fact]
        public void TheExportPlugInWritesTheDxfOfAnOptimisedMatrix()
        {
            string matrix = Path.Combine(root, "out.chk");
            File.WriteAllLines(matrix, new[]
            {
                "# comment",
                "2501|0|1|1|0|0|0|0|0|800|600|18|",
                "1|1|1|3|0|0|0|0|0|0||5|0|10|" + new string('|', 6) + "10|20|0|110|20|0|",
                "30|1002|2|0|0|0|0|0|0|0||6|1|8|" + new string('|', 6) + "300|200|-5|300|200|-5|",
            });
            var client = new RalneVo.DxfExport.Client();
            Assert.Equal(0, client.InitOther(root, "", Custom, "#"));
            string dxf = "", error = "";
            Assert.Equal(0, client.ExportCommand(matrix, ref dxf, "", Custom, ref error));
            Assert.Equal(Path.ChangeExtension(matrix, ".dxf"), dxf);
            string[] l = File.ReadAllLines(dxf);
            int line = Array.IndexOf(l, "LINE"), circle = Array.IndexOf(l, "CIRCLE");
            Assert.Equal(new[] { "F1", "10", "20", "0", "110", "20", "0" }, new[] { l[line + 2], l[line + 4], l[line + 6], l[line + 8], l[line + 10], l[line + 12], l[line + 14] });
            Assert.Equal(new[] { "F2", "300", "200", "-5", "40", "4" }, new[] { l[circle + 2], l[circle + 4], l[circle + 6], l[circle + 8], l[circle + 9].Trim(), l[circle + 10] });
            Assert.Equal("EOF", l[l.Length - 1]);
            // a matrix without works gives no drawing
            File.WriteAllLines(matrix, new[] { "2501|0|1|1|0|0|0|0|0|800|600|18|" });
            Assert.Equal(2, client.ExportCommand(matrix, ref dxf, "", Custom, ref error));
        }

        [Fact]
        public void TheCnOptimiserRefusesWithoutKeyAndBehindItWritesTheOptimisedProgramAndItsDxf()
        {
            File.WriteAllText(Path.Combine(Custom, "cad_tecno.mac.xml"),
                "<CadMacchina TimeLimit=\"5\" Unit=\"0\"><Impianto><Tool Nr=\"150\" Valore=\"2500\" /><Tool Nr=\"151\" Valore=\"-10\" /></Impianto>" +
                "<Head Nr=\"1\"><Tool Nr=\"6\" Valore=\"1\" /><Tool Nr=\"1001\" Valore=\"1\" /><Tool Nr=\"1002\" Valore=\"8\" />" +
                "<Tool Nr=\"110\" Valore=\"70\" /><Tool Nr=\"109\" Valore=\"40\" /></Head></CadMacchina>");
            var opt = new RalneVo.CnCadOpti.Optimize();
            Assert.True(opt.UpdateAll(root, ""));
            var sett = Field<RalneVo.CnCadOpti.CommonSet>(opt, "mySett");
            object inner;
            BehindLicence(sett._CadOpti, out inner);
            CadPezzo piece = Field<CadPezzo>(inner, "mCadPiece");
            Assert.Equal(0, piece.FileNew(""));
            Assert.Equal(0, piece.SetDims(0, 800, 600, 18));
            string upd = "";
            Assert.Equal(0, piece.InsertLav(1, 30, "1=300;2=200;3=-5", "", "mark", "", 0, 0, "", ref upd));
            string file = Path.Combine(root, "door.pgm");
            Assert.Equal(0, piece.FileStore(file, ""));

            // the product's key (dongle) is refused: Compute and Settings stop there
            string mode = "", dims = "", o = "", v = "", r = "", spec = "", cst = "", link = "", info = "", error = "";
            Assert.Equal(-2, opt.Compute(file, "", ref mode, ref dims, ref o, ref v, ref r, ref spec, ref cst, ref link, ref info, "", ref error));
            Assert.Equal(-2, opt.Settings(root, "", Custom, ""));

            // behind the key: the engine's matrix of the program is worked out and stored
            object matrix = null;
            Assert.Equal(0, sett._CadOpti.OptimizePiece(file, "", "", "", "", "", "", "", "", "", "", "", "", ref error, ref matrix));
            sett.tecMacc._CadTecno = sett._CadOpti.GetCadTecno;
            Assert.NotNull(sett.tecMacc._CadTecno);
            sett.InitForCompute(true);
            sett._arrMatrix = matrix;
            sett._szPathFile = file;
            Assert.Equal(0, sett.Elabora());
            string store = Path.Combine(root, "DataFX2m.chk");
            Assert.Equal(0, sett.StoreFile(store, ""));
            string work = Array.Find(File.ReadAllLines(store), l => l.StartsWith("30|"));
            Assert.NotNull(work);
            Assert.StartsWith("30|1|", work);

            // the export plug-in turns it into a drawing with the mark
            string dxf = "";
            Assert.Equal(0, new RalneVo.DxfExport.Client().ExportCommand(store, ref dxf, "", Custom, ref error));
            Assert.Contains("POINT\n  8\nF1\n 10\n300\n 20\n200\n 30\n-5\n", File.ReadAllText(dxf));
        }

        [Fact]
        public void AFaceZeroWorkKeepsItsProgramIndexInTheStoredProgram()
        {
            File.WriteAllText(Path.Combine(Custom, "cad_tecno.mac.xml"),
                "<CadMacchina TimeLimit=\"5\" Unit=\"0\"><Impianto><Tool Nr=\"150\" Valore=\"2500\" /></Impianto>" +
                "<Head Nr=\"1\"><Tool Nr=\"6\" Valore=\"1\" /><Tool Nr=\"1001\" Valore=\"1\" /></Head></CadMacchina>");
            var opt = new RalneVo.CnCadOpti.Optimize();
            Assert.True(opt.UpdateAll(root, ""));
            var sett = Field<RalneVo.CnCadOpti.CommonSet>(opt, "mySett");
            object inner;
            BehindLicence(sett._CadOpti, out inner);
            CadPezzo piece = Field<CadPezzo>(inner, "mCadPiece");
            Assert.Equal(0, piece.FileNew(""));
            Assert.Equal(0, piece.SetDims(0, 800, 600, 18));
            string upd = "", error = "";
            Assert.Equal(0, piece.InsertLav(1, 30, "1=300;2=200;3=-5", "", "mark", "", 0, 0, "", ref upd));
            string file = Path.Combine(root, "door.pgm");
            Assert.Equal(0, piece.FileStore(file, ""));
            object matrix = null;
            Assert.Equal(0, sett._CadOpti.OptimizePiece(file, "", "", "", "", "", "", "", "", "", "", "", "", ref error, ref matrix));
            // the mark as a face-0 work (face 1 + 1000) with program index 7
            var m = (object[,])matrix;
            int row = 0;
            while (Convert.ToInt32(m[row, 0]) != 30) row++;
            m[row, 1] = 1001;
            m[row, 2] = 7;

            sett.tecMacc._CadTecno = sett._CadOpti.GetCadTecno;
            sett.InitForCompute(true);
            sett._arrMatrix = matrix;
            sett._szPathFile = file;
            Assert.Equal(0, sett.Elabora());
            string store = Path.Combine(root, "DataFX2m.chk");
            Assert.Equal(0, sett.StoreFile(store, ""));
            Assert.Contains(File.ReadAllLines(store), l => l.StartsWith("30|1001|7|"));
        }

        [Fact]
        public void TheCnSettingsDialogSavesItsOptions()
        {
            var opt = new RalneVo.CnCadOpti.Optimize();
            Assert.True(opt.UpdateAll(root, ""));
            var sett = Field<RalneVo.CnCadOpti.CommonSet>(opt, "mySett");
            // behind the key check of Settings: the options the dialog edits
            sett.InitForCompute(true);
            bool before = sett.mCommonOpti._enHoleSetup;
            using (var form = new RalneVo.CnCadOpti.FrmSettingsIn(sett))
            {
                form.Show();
                Field<System.Windows.Forms.CheckBox>(form, "chk_holesetup").Checked = !before;
                Field<System.Windows.Forms.TextBox>(form, "txt_argsdll").Text = "";
                Field<System.Windows.Forms.Button>(form, "cmdOk").PerformClick();
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            }
            // read back from its INI file
            sett.InitForCompute(true);
            Assert.Equal(!before, sett.mCommonOpti._enHoleSetup);
        }

        [Fact]
        public void TheCnQuadrantIsReadBackFromItsSettings()
        {
            var opt = new RalneVo.CnCadOpti.Optimize();
            Assert.True(opt.UpdateAll(root, ""));
            var sett = Field<RalneVo.CnCadOpti.CommonSet>(opt, "mySett");
            sett.InitForCompute(true);
            sett.mCommonOpti._nQuad = 3;
            sett.mCommonOpti.WriteSettings();
            sett.mCommonOpti._cadIniFile.IniXmlUpdate();
            sett.InitForCompute(true);
            Assert.Equal(3, sett.mCommonOpti._nQuad);
        }
    }
}
