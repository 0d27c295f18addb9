using System;
using System.IO;
using Albatros32;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using Suite.Tests.Base;
using Xunit;

namespace Suite.Tests.SmallPrograms
{
    /// <summary>
    /// 043 GlobVarBackup, started through its Main with "backup" and "restore", against the
    /// stand-in NC supervisor.
    /// </summary>
    [Collection("Albatros32")]
    public class GlobVarBackupTests
    {
        const string Config = @"
application Name=Albatros32 AccessLevel=2 Connected=true
module Machine Address=1 Connected=true
group """"
subgroup """"
variable Pieces 1 integer 7
variable Feed 2 double 1.5
vector Lengths 10 string 2 ab cd
matrix Heads 12 2 double:X string:Name
";
        static readonly string BackupFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GlobVarBackup.xml");

        static AlbyModule StartMachine()
        {
            string file = Path.Combine(Path.GetTempPath(), "p1_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(file, Config);
            Machine.Start(file);
            return new AlbyApplication().Configuration.Modules[0];
        }

        [Fact]
        public void AllGlobalValuesAreBackedUpAndRestored()
        {
            AlbyModule module = StartMachine();
            AlbyMatrix heads = (AlbyMatrix)module.GlobalVariables["Heads"];
            heads[1, 0] = 12.25;
            heads[1, 1] = "left";
            try
            {
                Assert.Equal(0, ProgramsTests.RunMain("GlobVarBackup.Program, GlobVarBackup", "BackUp"));

                ((AlbySimpleVariable)module.GlobalVariables["Pieces"]).Value = 99;
                ((AlbySimpleVariable)module.GlobalVariables["Feed"]).Value = 0.0;
                ((AlbyVector)module.GlobalVariables["Lengths"])[1].Value = "zz";
                heads[1, 0] = 0.0;
                heads[1, 1] = "";

                Assert.Equal(0, ProgramsTests.RunMain("GlobVarBackup.Program, GlobVarBackup", "restore"));
                Assert.Equal(7, Convert.ToInt32(((AlbySimpleVariable)module.GlobalVariables["Pieces"]).Value));
                Assert.Equal(1.5, Convert.ToDouble(((AlbySimpleVariable)module.GlobalVariables["Feed"]).Value));
                Assert.Equal("cd", ((AlbyVector)module.GlobalVariables["Lengths"])[1].Value);
                Assert.Equal(12.25, Convert.ToDouble(heads[1, 0]));
                Assert.Equal("left", heads[1, 1]);
            }
            finally
            {
                File.Delete(BackupFile);
            }
        }

        [Fact]
        public void RestoreWithoutABackupEndsWithExitCode1()
        {
            StartMachine();
            File.Delete(BackupFile);
            Assert.Equal(1, ProgramsTests.RunMain("GlobVarBackup.Program, GlobVarBackup", "restore"));
        }
    }
}
