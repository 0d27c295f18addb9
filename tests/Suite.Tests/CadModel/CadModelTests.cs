using System;
using System.IO;
using System.Reflection;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using Xunit;

namespace Suite.Tests.CadModel
{
    /// <summary>036 RalneVo.CadModel.v2: the works database (load, edit, store), one work's parameters, DB login.</summary>
    public class CadModelTests
    {
        /// <summary>The identity text the programs pass as LicenseKey / ticket (their own copy of the GUID), read from the library.</summary>
        internal static string ProgramIdentity()
        {
            Type cm = typeof(CadDBModel).Assembly.GetType("RalneVo.GalriVia.ClassCM");
            return (string)cm.GetProperty("IdentityText", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>An installation (tpaspa.ini, machine M2) with an empty CAD config folder.</summary>
        internal static string Root(out string config, out string custom)
        {
            string root = Path.Combine(Path.GetTempPath(), "f2b_" + Guid.NewGuid().ToString("N"));
            config = Path.Combine(root, "bin", "system", "config");
            custom = Path.Combine(config, "mycst");
            Directory.CreateDirectory(custom);
            Directory.CreateDirectory(Path.Combine(root, "bin", "tmp"));
            File.WriteAllText(Path.Combine(root, "tpaspa.ini"),
                "[RALNEVO]\r\nMachine=M2\r\n[M2]\r\nDirUserDefault=" + root + "\\bin\r\nDirCst=mycst\r\n");
            return root;
        }

        /// <summary>An installation (tpaspa.ini, machine M2) whose CAD config folder holds a standard and a custom DB.</summary>
        static string Installation(out string config, out string custom)
        {
            string root = Root(out config, out custom);
            File.WriteAllText(Path.Combine(config, "CAD_Config.dbs"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><CAD_DB Release=\"1.0\" Progressivo=\"4\">" +
                "<Line Id=\"1\" Name=\"cut-1\" View=\"0\" Tipo=\"3\" Note=\"Cut\" LimitApplyGeo=\"Geo06D13=12 Geo21D13=40\">" +
                "<Param Id=\"8140\" Name=\"dia\" View=\"0\" Tipo=\"0\" Min=\"0\" Max=\"50\" Default=\"8\" Rules=\"Default=dia8\" />" +
                "<Param Id=\"8170\" Name=\"depth\" View=\"2\" Tipo=\"0\" Default=\"3\" /></Line>" +
                "<Line Id=\"1001\" Name=\"setup\" View=\"0\" Tipo=\"0\"><Param Id=\"8512\" Name=\"R1\" Default=\"x\" /></Line>" +
                "<Line Id=\"2205\" Name=\"hole\" View=\"3\" Tipo=\"0\" />" +
                "</CAD_DB>");
            File.WriteAllText(Path.Combine(custom, "CAD_CSTComm.dbc"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><CAD_DB Release=\"1.0\" Progressivo=\"2\">" +
                "<Line Id=\"1\" Name=\"cut-1\" View=\"1\" Tipo=\"1\" Note=\"Custom cut\">" +
                "<Param Id=\"8140\" Name=\"dia\" Default=\"10\" /></Line>" +
                "</CAD_DB>");
            // CAD_Config.ini (an XML ini) says which DB files are loaded: standard and custom.
            string plain = Path.Combine(root, "load.ini");
            File.WriteAllText(plain, "[CadDB]\r\nLoad=1;1;0\r\n");
            string error = "";
            Assert.True(CadIniFile.WriteXmlFromIni(plain, Path.Combine(custom, "CAD_Config.ini"), false, ref error), error);
            return root;
        }

        internal static CadDBModel Open(string root, string licenseKey)
        {
            CadDBModel db = new CadDBModel();
            db.LicenseKey = licenseKey;
            db.Initialize(root, "", '.');
            return db;
        }

        // ---- J1/J2 load the DB, query and edit works, store ----

        [Fact]
        public void TheDbIsLoadedFromStandardAndCustomFilesEditedAndStored()
        {
            string root = Installation(out string config, out string custom);
            CadDBModel db = Open(root, ProgramIdentity());
            Assert.Equal(0, db.FileLoadDB());
            Assert.Equal(6, db.ProgDB);
            Assert.Equal(3, db.CountWorks);

            // The custom work 1 replaced the standard one; its kind is mended to the geometric default.
            CadWModel cut = db.ReadWork(1);
            Assert.Equal("CUT1", cut.FormatoAscii);
            Assert.Equal("Custom cut", cut.NomeLavorazione);
            Assert.Equal(enTipoLav.enTipoGeoPiano, cut.Tipo);
            Assert.Equal(enKindWnd.NotShow, cut.Abilita);
            Assert.Equal(enTipoLav.enTipoConfig, db.ReadWork(1001).Tipo);
            Assert.Equal(enTipoLav.enTipoForo, db.ReadWork(2205).Tipo);
            string name = "";
            short custom1 = 0;
            Assert.True(db.IsWork(1001, ref name, ref custom1));
            Assert.Equal("SETUP", name);

            // Edit: a parameter's default, the work's visibility, one work removed; stored as custom DB.
            Assert.True(cut.SetParameter(enEdiPosition.InInfor, 8140));
            Assert.Equal("10", cut.DefaultParameter);
            cut.DefaultParameter = "12";
            Assert.Equal(0, db.ReplaceWork(cut, 0));
            Assert.Equal(0, db.EnableWork(1, enKindWnd.Full, 0));
            Assert.Equal(0, db.RemoveWork(2205));
            Assert.Equal(0, db.FileStoreDB(1, 0, 0));

            CadDBModel again = Open(root, ProgramIdentity());
            Assert.Equal(0, again.FileLoadDB(0, 1, 0, 0));
            Assert.Equal(2, again.CountWorks);
            CadWModel read = again.ReadWork(1);
            Assert.Equal(enKindWnd.enModal, read.Abilita);
            Assert.True(read.SetParameter(enEdiPosition.pos_Kind, 8140));
            Assert.Equal("12", read.DefaultParameter);
            Assert.Null(again.ReadWork(2205));
        }

        [Fact]
        public void WithoutTheProgramsKeyProtectedWorksStayOutAndNothingIsWritten()
        {
            string root = Installation(out string config, out string custom);
            CadDBModel db = Open(root, "not the key");
            Assert.Equal(0, db.FileLoadDB(1, 0, 0, 0));
            Assert.Equal(2, db.CountWorks);                    // 2205 is protected (View 3)
            Assert.Null(db.ReadWork(2205));
            Assert.Equal(-1, db.FileStoreDB(0, 0, 0));
            Assert.Equal(-1, db.RemoveWork(1));
            Assert.False(db.FileLogin("not the key", "op", "pw", ""));
            Assert.False(CadDBModel.FileVerifyPass("not the key", "pw", "pw"));
        }

        [Fact]
        public void ACorruptDbFileIsReportedAndSkipped()
        {
            string root = Installation(out string config, out string custom);
            File.WriteAllText(Path.Combine(custom, "CAD_CSTComm.dbc"), "<CAD_DB><Line");
            CadDBModel db = Open(root, ProgramIdentity());
            Assert.Equal(-1, db.FileLoadDB(1, 1, 0, 1));
            Assert.Equal(3, db.CountWorks);                    // the standard works are there
            Assert.False(string.IsNullOrEmpty(db.ReadException));
            Assert.Contains("File DB corrotto", File.ReadAllText(db.OpenFileReport));
        }

        // ---- J3 one work's parameters ----

        [Fact]
        public void AWorksParametersAreWalkedMatchedAndReadAsText()
        {
            string root = Installation(out string config, out string custom);
            CadDBModel db = Open(root, ProgramIdentity());
            db.FileLoadDB(1, 0, 0, 0);
            CadWModel cut = db.ReadWork(1);

            Assert.Equal("12", cut.FieldLimitaApplicaGeo(CadDBModel.FldGeo06D13));
            Assert.Equal("40", cut.FieldLimitaApplicaGeo(CadDBModel.FldGeo21D13));

            // Walk by position (1-based) until it fails.
            int count = 0;
            for (int i = 1; cut.SetParameter(enEdiPosition.InParam, i); i++)
                count++;
            Assert.Equal(2, count);
            Assert.False(cut.SetParameter(enEdiPosition.pos_Kind, 9999));

            string value = "";
            Assert.Equal(8140, cut.SetParameterMatchRules(enEdiPosition.pos_First, CadDBModel.FldDefault, "DIA8", ref value));
            Assert.Equal("dia8", value);
            Assert.Equal(0, cut.SetParameterMatchRules(enEdiPosition.pos_First, CadDBModel.FldDefault, "other", ref value));

            Assert.True(cut.SetParameter(enEdiPosition.nAlfa, 8170));
            Assert.Equal(enViewMode.Invisib, cut.ViewParameter);

            // Parameters as text: symbol and value; hidden parameters (depth) are not written.
            cut.PutAsciiString("DIA15 DEPTH4", 0, 0, 0);
            string code = "";
            Assert.Equal("CUT1 DIA15 ", cut.GetAsciiString(1, 0, 0, ref code));
            Assert.Equal("CUT1", code);

            // A setup work's kinds 8500..8799 keep their "R" symbols.
            CadWModel setup = db.ReadWork(1001);
            Assert.True(setup.SetParameterAscii("R1"));
            Assert.Equal(8512, setup.KindParameter);
        }

        // ---- J4 DB login and credentials ----

        [Fact]
        public void ALoginIsWrittenIntoTheDbAndVerifiedAgainstTheCredentialFile()
        {
            string root = Installation(out string config, out string custom);
            string ticket = ProgramIdentity();
            CadDBModel db = Open(root, "");
            Assert.True(db.FileLogin(ticket, "op", "pw", "k1"));
            Assert.True(File.Exists(Path.Combine(custom, "CTESTAbilitaName.007")));
            Assert.True(db.FileVerify(ticket, ""));

            string stored = File.ReadAllText(Path.Combine(custom, "CAD_CSTComm.dbc"));
            Assert.Contains("Login=\"op\"", stored);
            Assert.DoesNotContain("Pass=\"pw\"", stored);

            // A fresh instance reads the credential file back.
            CadDBModel other = Open(root, "");
            string name = "", pass = "", key = "";
            Assert.True(other.FileVerify(ticket, "", ref name, ref pass, ref key));
            Assert.Equal("op", name);
            Assert.True(CadDBModel.FileVerifyPass(ticket, "pw", pass));
            Assert.False(CadDBModel.FileVerifyCode(ticket, "k2", key));

            // A second login under a name is refused while the credential file exists.
            Assert.False(other.FileLogin(ticket, "op2", "pw", ""));
        }
    }
}
