using System;
using System.IO;
using RalneVo.AlbTecno;
using RalneVo.CadTecno.v2;
using Xunit;

namespace Suite.Tests.Piece
{
    /// <summary>Technology: 100/101 ReadMx (.TAB matrices), 067 CAlbTecno, 047 CadTecno (XML source, external component).</summary>
    public class TecnoTests
    {
        /// <summary>The .TAB files shipped with 067, found from the test's folder upwards.</summary>
        internal static string DataFile(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !Directory.Exists(Path.Combine(dir, "067_RalneVoAlbTecno")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "067_RalneVoAlbTecno", "data", name);
        }

        /// <summary>An installation: tpaspa.ini (machine M2, CST folder mycst) and module 0's config folder with the shipped .TAB files.</summary>
        internal static string Installation()
        {
            string root = Path.Combine(Path.GetTempPath(), "c3t_" + Guid.NewGuid().ToString("N"));
            string config = Path.Combine(root, "bin", "user0", "config");
            Directory.CreateDirectory(config);
            Directory.CreateDirectory(Path.Combine(root, "bin", "system", "config", "mycst"));
            File.WriteAllText(Path.Combine(root, "tpaspa.ini"),
                "[RALNEVO]\r\nMachine=M2\r\n[M2]\r\nDirUserDefault=" + root + "\\bin\r\nDirCst=mycst\r\n");
            File.Copy(DataFile("MxxTecno.TAB"), Path.Combine(config, "MxxTecno.TAB"));
            File.Copy(DataFile("MxxTools.TAB"), Path.Combine(config, "MxxTools.TAB"));
            return root;
        }

        [Fact]
        public void ReadMxLoadsTheNamedMatricesOfATabFile()
        {
            string tecno = DataFile("MxxTecno.TAB");
            using (var mx = new RalneVo.MXXpar64.ReadMx())
            {
                Assert.Equal(12u, mx.GetProg(tecno));
                Assert.True(mx.LoadTechData(tecno));
                Assert.True(mx.ExistMatrix("testa"));
                Assert.False(mx.ExistMatrix("UTENSILI"));
                int[,] types = mx.GetTypes("TESTA");
                double[,] values = (double[,])mx.GetValues("TESTA");
                Assert.Equal(new[] { 2, 3 }, new[] { types.GetLength(0), types.GetLength(1) });
                Assert.Equal(1002, types[1, 2]);
                Assert.Equal(10.0, values[1, 2]);
                // the tool file adds its matrix beside the technology ones; Unload forgets both
                Assert.True(mx.LoadToolData(DataFile("MxxTools.TAB")));
                Assert.True(mx.ExistMatrix("MACCHINA") && mx.ExistMatrix("UTENSILI"));
                mx.Unload();
                Assert.False(mx.ExistMatrix("MACCHINA"));
            }
        }

        [Fact]
        public void ABrokenTabFileLoadsNothing()
        {
            string file = Path.Combine(Path.GetTempPath(), "c3b_" + Guid.NewGuid().ToString("N") + ".TAB");
            File.WriteAllText(file, "PROG 3\nMATRIX A 1 2\n1:1 2:x\nEND\n");
            using (var mx = new RalneVo.Base.MXXpar.ReadMx())
            {
                Assert.Equal(3u, mx.GetProg(file));
                Assert.False(mx.LoadTechData(file));
                Assert.Null(mx.GetTypes("A"));
                File.WriteAllText(file, "MATRIX A 1 2\n1:1 2:2 3:3\nEND\n");   // more cells than columns
                Assert.False(mx.LoadTechData(file));
                Assert.Equal(0u, mx.GetProg(file + ".missing"));
            }
        }

        [Fact]
        public void AlbTecnoReadsTheMachineOfItsConfigFolder()
        {
            string root = Installation();
            using (var tecno = new CAlbTecno())
            {
                tecno.NameMachine(root, "");
                Assert.True(tecno.UpdatePar("nunit=0 nutensili=200"));
                Assert.Equal(1, tecno.LeggiNumMacImpianto());
                Assert.Equal(12L, tecno.LeggiRelTecnoMac(1));
                Assert.Equal(7L, tecno.LeggiRelTecnoStore(1));
                double q = 0;
                Assert.True(tecno.LeggiMacchinaInfo(0, 1, 801, "", ref q));
                Assert.Equal(3000.0, q);
                // inches: lengths (code 100) are converted from the machine's mm, other codes are not
                Assert.True(tecno.LeggiMacchinaInfo(1, 1, 100, "", ref q));
                Assert.Equal(50.0, q, 6);
                Assert.True(tecno.LeggiMacchinaInfo(1, 1, 801, "", ref q));
                Assert.Equal(3000.0, q);
                Assert.Equal(1, tecno.LeggiNumGruppiMac(1));
                Assert.Equal(2, tecno.LeggiNumUtMacGruppo(1, 1));
                Assert.False(tecno.LeggiMacchinaInfo(0, 2, 801, "", ref q));
            }
        }

        [Fact]
        public void CadTecnoReadsTheMachineFromItsXmlFile()
        {
            string root = Installation();
            File.WriteAllText(Path.Combine(root, "bin", "system", "config", "mycst", "cad_tecno.mac.xml"),
                "<CadMacchina TimeLimit=\"5\" Unit=\"0\"><Impianto><Tool Nr=\"150\" Valore=\"2500\" /><Tool Nr=\"151\" Valore=\"-10\" /></Impianto>" +
                "<Head Nr=\"1\" /><Head Nr=\"3\" /></CadMacchina>");
            var tecno = new CadTecno();
            tecno.NameMachine(root, "");
            Assert.True(tecno.UpdatePar());
            Assert.True(tecno.StatePar);
            Assert.Equal(5L, tecno.LeggiRelTecno());
            double min = 0, max = 0;
            Assert.True(tecno.LeggiLimitiAsse(0, 1, 1, ref min, ref max));
            Assert.Equal(-10.0, min);
            Assert.Equal(2500.0, max);
            Assert.Equal(3, tecno.LeggiNumUtMacGruppo(1, 1));
        }

        [Fact]
        public void TheExternalComponentPathStopsAtTheHiddenTypeName()
        {
            // The command names 067's assembly; its class would be named assembly + hidden separator + "default".
            string dll = typeof(CAlbTecno).Assembly.Location;
            var tecno = new CadTecno();
            tecno.NameMachine(Installation(), "");
            Assert.False(tecno.NameCommand(dll, "nunit=0"));
            Assert.False(tecno.UpdatePar());
        }
    }
}
