using System;
using System.IO;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using Xunit;

namespace Suite.Tests.CadModel
{
    /// <summary>036's works DB (AddWork, the matrix rows) and one work's current parameter.</summary>
    public class WorksDbTests
    {
        /// <summary>A writable DB of an installation (tpaspa.ini, machine M2) with no works loaded.</summary>
        static CadDBModel EmptyDb()
        {
            return CadModelTests.Open(CadModelTests.Root(out _, out _), CadModelTests.ProgramIdentity());
        }

        /// <summary>Work 1500 with parameters 8140 (matrix column 1) and 8170 (column 3).</summary>
        static CadWModel Work()
        {
            CadWModel work = new CadWModel(1500, "drill", 0, '.');
            Assert.True(work.AddParameter(8140, "DIA"));
            work.ColMatrixParameter = 1;
            Assert.True(work.AddParameter(8170, "DEPTH"));
            work.ColMatrixParameter = 3;
            return work;
        }

        static string DbFile(int progressive)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><CAD_DB Release=\"1.0\" Progressivo=\"" + progressive + "\">" +
                "<Line Id=\"1\" Name=\"cut-1\" View=\"0\" Tipo=\"3\" /></CAD_DB>";
        }

        [Fact]
        public void AChangedStandardDbFileIsReadAgainForTheProgressiveSum()
        {
            string root = CadModelTests.Root(out string config, out string custom);
            // Standard, custom and machine DB files, each written at its own time.
            string standard = Path.Combine(config, "CAD_Config.dbs");
            string machine = Path.Combine(custom, "CAD_CSTComm.dbm");
            File.WriteAllText(standard, DbFile(4));
            File.WriteAllText(Path.Combine(custom, "CAD_CSTComm.dbc"), DbFile(2));
            File.WriteAllText(machine, DbFile(7));
            DateTime time = new DateTime(2024, 5, 6, 7, 8, 9);
            File.SetLastWriteTime(standard, time);
            File.SetLastWriteTime(Path.Combine(custom, "CAD_CSTComm.dbc"), time.AddMinutes(1));
            File.SetLastWriteTime(machine, time.AddMinutes(2));
            string plain = Path.Combine(root, "load.ini");
            File.WriteAllText(plain, "[CadDB]\r\nLoad=1;1;1\r\n");
            string error = "";
            Assert.True(CadIniFile.WriteXmlFromIni(plain, Path.Combine(custom, "CAD_Config.ini"), false, ref error), error);
            CadDBModel db = CadModelTests.Open(root, CadModelTests.ProgramIdentity());
            Assert.Equal(0, db.FileLoadDB(1, 1, 1, 0));
            Assert.Equal(13, db.ProgDBFiles);

            // The standard file changes; its new time happens to be the machine file's time.
            File.WriteAllText(standard, DbFile(5));
            File.SetLastWriteTime(standard, time.AddMinutes(2));
            Assert.Equal(14, db.ProgDBFiles);
        }

        [Fact]
        public void AWorkAddedToTheDbIsReportedAsAdded()
        {
            CadDBModel db = EmptyDb();
            Assert.Equal(0, db.AddWork(Work()));
            Assert.NotNull(db.ReadWork(1500));
        }

        [Fact]
        public void AnAddedWorkKeepsTheDbMatrixRowItFits()
        {
            CadDBModel db = EmptyDb();
            // The rows as ValidateMatrice itself writes them: '|' after each column.
            CadWModel work = Work();
            // The row of the work's kind as the DB's copy of the work has it.
            Assert.True(db.WriteRigaMatrice((short)new CadWModel(work, 0, '.').Tipo, "8140||8170|", "DIA||DEPTH|", false));
            Assert.Equal(0, db.AddWork(work));
            CadWModel added = db.ReadWork(1500);
            Assert.Equal("8140||8170|", added.RigaMatrice);
        }

        [Fact]
        public void AnAddedWorkHasNoCurrentParameterUntilOneIsSet()
        {
            CadDBModel db = EmptyDb();
            db.AddWork(Work());
            CadWModel added = db.ReadWork(1500);
            Assert.Equal(string.Empty, added.DefaultParameter);
            Assert.True(added.SetParameter(enEdiPosition.pos_Kind, 8170));
            Assert.Equal("DEPTH", added.AsciiParameter);
        }

        [Fact]
        public void RemovingTheCurrentLastParameterLeavesNoCurrentParameter()
        {
            CadWModel work = Work();
            Assert.True(work.SetParameter(enEdiPosition.pos_Last, 0));
            Assert.True(work.RemoveParameter(8170));
            Assert.Equal(string.Empty, work.AsciiParameter);
            Assert.Equal(1, work.CountParameter);
        }

        [Fact]
        public void AfterAllParametersAreRemovedNoneIsCurrent()
        {
            CadWModel work = Work();
            Assert.True(work.SetParameter(enEdiPosition.pos_First, 0));
            Assert.True(work.RemoveAllParameter());
            Assert.Equal(string.Empty, work.AsciiParameter);
        }
    }
}
