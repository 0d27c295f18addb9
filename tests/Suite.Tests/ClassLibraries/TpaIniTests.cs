using System;
using System.IO;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.ClassLibraries
{
    public class TpaIniTests
    {
        private static string Ini(string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "Other"));
            File.WriteAllText(Path.Combine(dir, "Other", "prinefen.ini"), "[prinefen]\r\nBin=E:\\Other\r\nAlbatrosVer3p2=0\r\n");
            return "[prinefen]\r\nMachine=Bench1\r\n[Bench1]\r\nBin=C:\\Cnc\r\nDirReport=C:\\Cnc\\Report\r\nAlbatrosVer3p2=1\r\nOffLine=1\r\n";
        }

        private static void ReadThroughBothNames()
        {
            IniDomain.Set("tpaBin", TpaIni.GetDirBin());
            IniDomain.Set("prinefenReport", PrinefenIni.GetDirReport());
            IniDomain.Set("prinefenOffline", PrinefenIni.GetIniStringInSection("PRINEFEN", "OffLine", "0"));
            IniDomain.Set("ver3p2", TpaIni.IsAlbatrosVer3p2());

            TpaIni.ChangeTpaIniDirectory(IniDomain.Dir + "\\Other");
            IniDomain.Set("prinefenBinAfter", PrinefenIni.GetDirBin());
            IniDomain.Set("ralbeNiaBinAfter", RalbeNia.GetDirBin());
            IniDomain.Set("ver3p2After", TpaIni.IsAlbatrosVer3p2());
        }

        [Fact]
        public void TpaIniAndPrinefenIniReadAndMoveTheOneInstallationOfRalbeNia()
        {
            IniDomain.Run(Ini, ReadThroughBothNames, d =>
            {
                Assert.Equal(@"C:\Cnc", d.GetData("tpaBin"));
                Assert.Equal(@"C:\Cnc\Report", d.GetData("prinefenReport"));
                Assert.Equal("1", d.GetData("prinefenOffline"));
                Assert.Equal(true, d.GetData("ver3p2"));
                Assert.Equal(@"E:\Other", d.GetData("prinefenBinAfter"));
                Assert.Equal(@"E:\Other", d.GetData("ralbeNiaBinAfter"));
                Assert.Equal(false, d.GetData("ver3p2After"));
            });
        }
    }
}
