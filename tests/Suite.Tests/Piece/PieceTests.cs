using System;
using System.Globalization;
using System.IO;
using System.Threading;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using Xunit;

namespace Suite.Tests.Piece
{
    /// <summary>027 RalneVo.CadPiece.v2 (CadPezzo) over the piece engine stand-in: pieces, works, undo, files, compute, labels.</summary>
    [Collection("CadGeosKey")]
    public class PieceTests : IDisposable
    {
        /// <summary>The level-two code that 018's CadTitkositott.PYYY accepts for the piece library.</summary>
        const string PieceKey = "5012";
        /// <summary>The geometry key as part 056 hands it to CadPnt.LicenseKey (the engine resolves expressions through 026).</summary>
        const string GeoKey = "00000000-0000-0000-0000-000000000003";

        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        readonly string folder = Path.Combine(Path.GetTempPath(), "c3p_" + Guid.NewGuid().ToString("N"));

        public PieceTests()
        {
            Directory.CreateDirectory(folder);
            CadPnt.LicenseKey = GeoKey;
        }

        public void Dispose()
        {
            // CadPezzo's constructor changes the thread's number format (its separator is a hidden string).
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>A piece of 800 x 600 x 18 with variable W=L/4 and two works on side 1 (a line and a point).</summary>
        static CadPezzo NewPiece(CadPezzo p = null)
        {
            p = p ?? new CadPezzo();
            Assert.Equal(0, p.FileNew(""));
            Assert.Equal(0, p.SetDims(0, 800, 600, 18));
            p.PieceName = "door";
            PieceOneVar w = new PieceOneVar();
            w.Initialize(1);
            w.stName = "W";
            w.stData = "ABS_X/4";
            Assert.Equal(0, p.SetVars(CAD_PIECESECT.enSectVarO, ref w, 0, 0));
            Assert.Equal(200.0, w.numValue);
            string upd = "";
            Assert.Equal(0, p.InsertLav(0, 1, "1=10;2=20;3=0;8020=W+10;8021=20;8022=0", "", "cut", "", 0, 0, "insert cut", ref upd));
            Assert.Equal("1.1", upd);
            Assert.Equal(0, p.InsertLav(0, 2205, "1=W;2=300;3=-5", "", "hole", "", 0, 0, "insert hole", ref upd));
            return p;
        }

        static double Par(CadPezzo p, int id)
        {
            PieceOnePar par = new PieceOnePar();
            par.Initialize((short)id);
            Assert.Equal(0, p.GetParLav(ref par));
            return par.numValue;
        }

        [Fact]
        public void WorksAreInsertedEditedUndoneAndRedone()
        {
            CadPezzo p = NewPiece();
            Assert.Equal(2, p.LavsCount(1));
            PieceOneLav lav = new PieceOneLav();
            Assert.Equal(0, p.ActualLav(CAD_POSLAV.ALBPOS_FIRST, 0, false, ref lav));
            Assert.Equal(1, lav.nCode);
            Assert.Equal("cut", lav.stDescr);
            Assert.Equal(210.0, Par(p, 8020));

            string upd = "";
            Assert.Equal(0, p.ModifyLav(0, "8020=W*2", null, "long cut", null, 0, 0, "modify", ref upd));
            Assert.Equal(400.0, Par(p, 8020));
            // a parameter that does not resolve is refused unless forced
            Assert.NotEqual(0, p.ModifyLav(0, "8021=1/0", null, null, null, 0, 0, "bad", ref upd));
            Assert.Equal("Par=8021", upd);

            short count = 0;
            string command = "";
            Assert.Equal(0, p.CanUndoLavs(ref count, ref command));
            Assert.Equal(3, count);
            Assert.Equal("modify", command);
            Assert.Equal(0, p.UndoLavs(ref upd));
            Assert.Equal(210.0, Par(p, 8020));
            Assert.Equal(0, p.UndoLavs(ref upd));
            Assert.Equal(1, p.LavsCount(1));
            Assert.Equal(0, p.RedoLavs(ref upd));
            Assert.Equal("insert hole", upd);
            Assert.Equal(2, p.LavsCount(1));
            // a new change drops what could be redone
            int lines = 0;
            Assert.Equal(0, p.CutLavs(CAD_SELLAV.ALBLAV_PROG, 1, 0, true, true, ref lines, "cut", ref upd));
            Assert.Equal(1, p.LavsCount(1));
            Assert.NotEqual(0, p.CanRedoLavs(ref count, ref command));
            Assert.Equal(0, p.PasteLavs(0, 0, 0, ref lines, "paste", ref upd));
            Assert.Equal(2, p.LavsCount(1));
        }

        [Fact]
        public void APieceWithItsSidesSequenceAndSectorsIsSavedAndReopened()
        {
            CadPezzo p = NewPiece();
            Assert.Equal(0, p.SetSideName(1, "front"));
            short nError = 0;
            Assert.Equal(0, p.SetCstSector(CAD_PIECESECT.enSectVarR, "glass", "W/2", 0, ref nError));
            Assert.Equal(0, p.InitSideSeq(1));
            Assert.Equal(0, p.AddOneSeq(1, 2, 1));
            Assert.NotEqual(0, p.AddOneSeq(1, 9, 0));
            string file = Path.Combine(folder, "door.pza");
            Assert.Equal(0, p.FileStore(file, ""));
            p.FileClose();
            Assert.False(p.IsPiece);

            Assert.Equal(0, p.FileOpen(file, ""));
            Assert.True(p.IsPiece);
            Assert.Equal("door", p.PieceName);
            short unit = 0;
            double l = 0, h = 0, s = 0;
            p.GetDims(ref unit, ref l, ref h, ref s);
            Assert.Equal(new[] { 800.0, 600.0, 18.0 }, new[] { l, h, s });
            Assert.Equal(2, p.LavsCount(1));
            Assert.Equal(0, p.ActualLav(CAD_POSLAV.ALBPOS_LAST, 0));
            Assert.Equal(200.0, Par(p, 1));
            Assert.Equal("front", p.GetSideName(1));
            string data = "";
            double value = 0;
            Assert.Equal(0, p.GetCstSector(CAD_PIECESECT.enSectVarR, "glass", ref data, ref value, ref nError));
            Assert.Equal("W/2", data);
            Assert.Equal(100.0, value);
            Assert.Equal(1, p.NumSeq());
            PieceOneLav seq = new PieceOneLav();
            string pnt = "", tecno = "";
            Assert.Equal(0, p.GetOneSeq(1, ref seq, ref pnt, ref tecno));
            Assert.Equal(2205, seq.nCode);
            Assert.Equal("X=200 Y=300 Z=-5", pnt);

            File.WriteAllText(file, "not a piece");
            Assert.NotEqual(0, p.FileOpen(file, ""));
            Assert.False(p.IsPiece);
        }

        [Fact]
        public void ThePieceMatrixListsTheWorksWithTheirPoints()
        {
            CadPezzo p = NewPiece();
            short exit = 0;
            object[,] m = (object[,])p.GetMatrixPiece(0, "", "", ref exit);
            Assert.Equal(0, exit);
            Assert.Equal(2, m.GetLength(0));
            Assert.Equal((short)2205, m[1, 3]);
            Assert.Equal(210.0, m[0, 7]);
            Assert.Equal(2L, p.MatrixPieceFaceInit(1));
            Assert.Equal(2, ((object[,])p.MatrixPieceFaceNext(1, ref exit)).GetLength(0));
            Assert.Null(p.MatrixPieceFaceNext(1, ref exit));
            Assert.Equal(-1, exit);
            string file = Path.Combine(folder, "door.mtx");
            Assert.Equal(0, p.StoreMatrixPiece(0, file, ""));
            Assert.Equal(2, File.ReadAllLines(file).Length);
        }

        /// <summary>An installation whose custom config holds DatiCst.xml (the piece settings) and a works DB with codes 1 and 2205.</summary>
        static CadIni Installation(out CadDBModel db)
        {
            string root = Path.Combine(Path.GetTempPath(), "c3i_" + Guid.NewGuid().ToString("N"));
            string config = Path.Combine(root, "bin", "system", "config");
            string custom = Path.Combine(config, "mycst");
            Directory.CreateDirectory(custom);
            Directory.CreateDirectory(Path.Combine(root, "bin", "tmp"));
            File.WriteAllText(Path.Combine(root, "tpaspa.ini"),
                "[RALNEVO]\r\nMachine=M2\r\n[M2]\r\nDirUserDefault=" + root + "\\bin\r\nDirCst=mycst\r\n");
            File.WriteAllText(Path.Combine(config, "CAD_Config.dbs"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><CAD_DB Release=\"1.0\" Progressivo=\"1\">" +
                "<Line Id=\"1\" Name=\"cut\" View=\"0\" Tipo=\"3\" Note=\"Cut\"><Param Id=\"3\" Name=\"z\" Default=\"-2\" /></Line>" +
                "<Line Id=\"2205\" Name=\"hole\" View=\"0\" Tipo=\"0\" /></CAD_DB>");
            string error = "";
            string plain = Path.Combine(root, "load.ini");
            File.WriteAllText(plain, "[CadDB]\r\nLoad=1;0;0\r\n");
            Assert.True(CadIniFile.WriteXmlFromIni(plain, Path.Combine(custom, "CAD_Config.ini"), false, ref error), error);
            File.WriteAllText(plain, "[Init]\r\nInitGeneral=\r\n");
            Assert.True(CadIniFile.WriteXmlFromIni(plain, Path.Combine(custom, "DatiCst.xml"), false, ref error), error);
            db = new CadDBModel();
            db.Initialize(root, "", '.');
            Assert.Equal(0, db.FileLoadDB());
            return new CadIni(root, "");
        }

        [Fact]
        public void APieceIsComputedAndTheGeometryOfAWorkRead()
        {
            CadIni ini = Installation(out CadDBModel db);
            CadPezzo p = new CadPezzo();
            // the licence check stays in force: without the library's key nothing is set up
            p.LicenseKey = "1234";
            Assert.False(p.InitEnviron(ref ini, ref db, CAD_PIECEINST.inst_main, 1));
            p.LicenseKey = PieceKey;
            Assert.True(p.InitEnviron(ref ini, ref db, CAD_PIECEINST.inst_main, 1));

            Assert.Equal(0, p.FileNew(""));
            Assert.Equal(0, p.SetDims(0, 800, 600, 18));
            string upd = "";
            // the works DB gives the default depth (parameter 3) and refuses an unknown code
            Assert.Equal(0, p.InsertLav(0, 1, "1=100;2=100;8020=ABS_X-100;8021=ABS_Y-100;8022=0", "", "", "", 0, 0, "", ref upd));
            Assert.NotEqual(0, p.InsertLav(0, 77, "", "", "", "", 0, 0, "", ref upd));
            Assert.Equal(0, p.Compute(1, 0, ".ALL."));
            Assert.Equal(0, p.ErrorCount());

            CAD_PNT3D start = new CAD_PNT3D(), end = new CAD_PNT3D();
            Assert.Equal(0, p.GeoPiniLav(0, 0, ref start));
            Assert.Equal(0, p.GeoPendLav(0, 0, ref end));
            Assert.Equal(new[] { 100.0, 100.0, -2.0 }, new[] { start.x, start.y, start.z });
            Assert.Equal(new[] { 700.0, 500.0 }, new[] { end.x, end.y });
            short plane = 0;
            string angIni = "", angEnd = "", ll = "";
            Assert.Equal(0, p.GetGeosLav(ref plane, ref angIni, ref angEnd, ref ll));
            Assert.Equal("A=33.690068", angIni);
            Assert.StartsWith("L=721.113", ll);

            // a work forced in with a parameter that does not resolve is an error of the compute
            Assert.Equal(0, p.InsertLav(0, 2205, "1=Q+1;2=0;3=0", "", "", "", 0, 1, "", ref upd));
            Assert.NotEqual(0, p.Compute(1, 0, ".ALL."));
            Assert.Equal(1, p.ErrorCount());
            PieceOneError err = new PieceOneError();
            Assert.NotEqual(0, p.ErrorRead(1, ref err));
            Assert.Equal(2, err.AuxValue);
            Assert.Equal("1", err.AuxText);
        }

        [Fact]
        public void ALabelImageIsMadeFromAStoredPiece()
        {
            // the label's file field needs the installation folders that InitEnviron hands over
            CadIni ini = Installation(out CadDBModel db);
            CadPezzo p = new CadPezzo();
            p.LicenseKey = PieceKey;
            Assert.True(p.InitEnviron(ref ini, ref db, CAD_PIECEINST.inst_main, 1));
            NewPiece(p);
            string file = Path.Combine(folder, "door.pza");
            Assert.Equal(0, p.FileStore(file, ""));
            p.FileClose();

            string proto = Path.Combine(folder, "label.xml");
            File.WriteAllText(proto,
                "<CadLabel Type=\"1\" Unit=\"Millimeter\" Width=\"100\" Height=\"50\" Rtl=\"False\">" +
                "<Item IdInfo=\"" + (int)ITEM_LABEL.i_lab_filename + "\" Title=\"LABname\" X=\"5\" Y=\"5\" Width=\"60\" Height=\"10\" Font=\"Arial\" FontSize=\"12\" />" +
                "<Item IdInfo=\"" + (int)ITEM_LABEL.i_lab_thick + "\" Title=\"LABthick\" X=\"5\" Y=\"20\" Width=\"40\" Height=\"10\" Font=\"Arial\" FontSize=\"12\" />" +
                "</CadLabel>");
            ClassLabel label = new ClassLabel(1);
            Assert.True(label.Initialize(proto, ""));
            string image = Path.Combine(folder, "door.png");
            Assert.Equal(0, p.FileCreateLabel(file, true, "", image, label));
            Assert.True(File.Exists(image));
            Assert.False(p.IsPiece);
            using (var bmp = new System.Drawing.Bitmap(image))
                Assert.True(bmp.Width > 0 && bmp.Height > 0);
            // a piece that cannot be opened gives no label
            Assert.NotEqual(0, p.FileCreateLabel(file + ".missing", true, "", image, label));
            Assert.False(File.Exists(image));
        }

        [Fact]
        public void ExecutionAreaSurvivesItsText()
        {
            PieceExe exe = new PieceExe();
            exe.Initialize();
            exe.nAreaMode = 2;
            exe.nArea = 3;
            exe.zeroArea = new CAD_PNT3D(10, 20, 5);
            PieceExe back = new PieceExe();
            back.Initialize(exe.GetString(true, false, ""), "");
            Assert.Equal(2, back.nAreaMode);
            Assert.Equal(3, back.nArea);
            Assert.Equal(20.0, back.zeroArea.y);
        }

        [Fact]
        public void NestingCodeActionLabelSurvivesItsText()
        {
            PieceNesting nest = new PieceNesting();
            nest.Initialize();
            nest.copLabel = -2;
            PieceNesting back = new PieceNesting();
            back.Initialize(nest.GetString(false, ""), "");
            Assert.Equal(-2, back.copLabel);
            Assert.True(back.IsSetting(true, false, false));
        }
    }
}
