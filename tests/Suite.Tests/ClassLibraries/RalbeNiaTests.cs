using System;
using System.IO;
using System.Reflection;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.ClassLibraries
{
    /// <summary>
    /// RalbeNia looks for its ini once, when the class is first used: each test runs it in a new
    /// application domain whose folder holds the assemblies and that ini.
    /// </summary>
    public class RalbeNiaTests
    {
        private const string Ini =
            "; installation\r\n[prinefen]\r\nMachine=Bench2\r\n" +
            "[Bench2]\r\nBin=C:\\Cnc\r\nRootMod=D:\\Modules\\\r\nMultiDirProg=0\r\nOffLine=1\r\n" +
            "[PARAMETER]\r\nPROGPARAMETER=42\r\n";

        private static void Run(CrossAppDomainDelegate job, Action<AppDomain> check)
        {
            IniDomain.Run(dir => Ini, job, check);
        }

        private static void ReadFolders()
        {
            AppDomain d = AppDomain.CurrentDomain;
            d.SetData("bin", RalbeNia.GetDirBin());
            d.SetData("exe", RalbeNia.GetDirExe());
            d.SetData("system", RalbeNia.GetDirSystem());
            d.SetData("module3", RalbeNia.GetDirModule(3));
            d.SetData("multi", RalbeNia.MultiDirProg());
            d.SetData("param", RalbeNia.GetProgParameter());
        }

        [Fact]
        public void FindsItsIniBesideTheAssemblyAndReturnsTheFoldersAndValuesItHolds()
        {
            Run(ReadFolders, d =>
            {
                Assert.Equal(@"C:\Cnc", d.GetData("bin"));
                Assert.Equal(@"C:\Cnc\BIN", d.GetData("exe"));
                Assert.Equal(@"C:\Cnc\SYSTEM", d.GetData("system"));
                Assert.Equal(@"D:\Modules\Mod.3", d.GetData("module3"));
                Assert.Equal(false, d.GetData("multi"));
                Assert.Equal(42L, d.GetData("param"));
            });
        }

        private static void ReadPrinefenSection()
        {
            AppDomain d = AppDomain.CurrentDomain;
            d.SetData("offline", RalbeNia.GetIniStringInSection("PRINEFEN", "OffLine", "0"));
            d.SetData("multi", RalbeNia.GetIniLongInSection("prinefen", "MultiDirProg", 1));
        }

        [Fact]
        public void ThePrinefenSectionIsRedirectedToTheMachineSection()
        {
            Run(ReadPrinefenSection, d =>
            {
                Assert.Equal("1", d.GetData("offline"));
                Assert.Equal(0L, d.GetData("multi"));
            });
        }
    }
}
