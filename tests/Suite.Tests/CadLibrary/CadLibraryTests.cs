using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Reflection;
using GalraLorServer;
using RalneVo.CadLibrary.v2;
using Xunit;

namespace Suite.Tests.CadLibrary
{
    /// <summary>018 RalneVo.CadLibrary.v2: ini files, configuration, catalogues, components, keys, passwords, files.</summary>
    public class CadLibraryTests
    {
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "f1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>An installation: tpaspa.ini with the RALNEVO section choosing machine M2.</summary>
        static string Installation()
        {
            string root = NewFolder();
            File.WriteAllText(Path.Combine(root, "tpaspa.ini"),
                "[RALNEVO]\r\nMachine=M2\r\nForceLanguage=DEU\r\nDefaultLanguage=ENU\r\n" +
                "[M1]\r\nDirSystem=" + root + "\\m1\\system\r\n" +
                "[M2]\r\nDirUserDefault=" + root + "\\bin\r\nDirProduct=" + root + "\\bin\\dsp\r\nDirCst=mycst\r\n");
            return root;
        }

        // ---- J1 ini files and their XML mirror ----

        [Fact]
        public void AnIniFileAndItsXmlMirrorAreWrittenAndReadBack()
        {
            string ini = Path.Combine(NewFolder(), "Conf_def.ini");
            CadIniFile file = new CadIniFile(ini);
            file.IniWriteValueString("Piece", "Name", "door");
            file.IniWriteValueLong("Piece", "Count", 12);
            file.IniWriteValueDouble("Piece", "Width", 600.25);
            file.IniWriteValueBool("Flags", "Mirror", true);

            string xml = Path.ChangeExtension(ini, CadIniFile.XML_IMAGE_EXT);
            string error = "";
            Assert.True(CadIniFile.WriteXmlFromIni(ini, xml, false, ref error), error);
            CadIniFile mirror = new CadIniFile(xml);
            Assert.True(mirror.XmlIniFile);
            Assert.Equal("door", mirror.IniReadValueString("Piece", "Name"));
            Assert.Equal(12, mirror.IniReadValueLong("Piece", "Count", 0));
            Assert.Equal(600.25, mirror.IniReadValueDouble("Piece", "Width", 0));
            Assert.True(mirror.IniReadValueBool("Flags", "Mirror", false));

            mirror.IniWriteValueString("Piece", "Name", "window");
            Assert.True(mirror.XmlIsChanged("Piece"));
            Assert.False(mirror.XmlIsChanged("Flags"));
            Assert.True(mirror.IniXmlUpdate());
            Assert.False(mirror.XmlIsChanged());
            Assert.Equal("window", new CadIniFile(xml).IniReadValueString("Piece", "Name", ""));

            string back = Path.Combine(Path.GetDirectoryName(ini), "back.ini");
            Assert.True(CadIniFile.WriteIniFromXml(xml, back, false, false, ref error), error);
            CadIniFile again = new CadIniFile(back);
            Assert.Equal("window", again.IniReadValueString("Piece", "Name", ""));
            Assert.Equal(new[] { "Piece", "Flags" }, again.IniReadNamesSection());
        }

        [Fact]
        public void UpdatingOneSectionAfterAnOutsideChangeKeepsTheEditsOfTheOtherSections()
        {
            string ini = Path.Combine(NewFolder(), "Conf.ini");
            File.WriteAllText(ini, "[A]\r\nX=1\r\n[B]\r\nY=1\r\n[C]\r\nZ=1\r\n");
            string xml = Path.ChangeExtension(ini, CadIniFile.XML_IMAGE_EXT);
            string error = "";
            Assert.True(CadIniFile.WriteXmlFromIni(ini, xml, false, ref error), error);
            CadIniFile file = new CadIniFile(xml);
            file.IniWriteValueString("A", "X", "2");
            file.IniWriteValueString("B", "Y", "2");
            CadIniFile other = new CadIniFile(xml);
            other.IniWriteValueString("C", "Z", "2");
            Assert.True(other.IniXmlUpdate());
            File.SetLastWriteTime(xml, DateTime.Now.AddMinutes(1));

            Assert.True(file.IniXmlUpdate("A"));
            CadIniFile again = new CadIniFile(xml);
            Assert.Equal("2", again.IniReadValueString("A", "X", ""));
            Assert.Equal("2", again.IniReadValueString("B", "Y", ""));
            Assert.Equal("2", again.IniReadValueString("C", "Z", ""));
        }

        [Fact]
        public void AnXmlFileThatDoesNotLoadIsReportedAndNotOverwritten()
        {
            string xml = Path.Combine(NewFolder(), "DatiCst.xml");
            string text = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<daticst>\r\n<Piece>\r\n<Name>door</Name>\r\n";
            File.WriteAllText(xml, text);
            CadIniFile file = new CadIniFile(xml, false);
            Assert.False(file.XmlIniFile);
            file.IniWriteValueString("Piece", "Count", "3");
            file.IniXmlUpdate();
            Assert.Equal(text, File.ReadAllText(xml));
        }

        [Fact]
        public void IniValuesFallBackToTheirDefaultsAndKeysAreRemoved()
        {
            CadIniFile file = new CadIniFile(Path.Combine(NewFolder(), "a.ini"));
            file.IniWriteValueString("S", "Hex", "0x1F");
            file.IniWriteValueString("S", "Text", "abc");
            file.IniWriteValueString("S", "Comma", "1,5");
            Assert.Equal(31, file.IniReadValueLong("S", "Hex", 0));
            Assert.Equal(7, file.IniReadValueLong("S", "Text", 7));
            Assert.Equal(1.5, file.IniReadValueDouble("S", "Comma", 0));
            Assert.Equal("none", file.IniReadValueString("S", "Missing", "none"));

            file.IniWriteValueString("S", "Text", "");
            Assert.Equal(new[] { "Hex", "Comma" }, file.IniReadOneSection("S", true));
            file.IniRemoveOneSection("S");
            Assert.Null(file.IniReadNamesSection());
        }

        // ---- J2 configuration folders and language ----

        [Fact]
        public void TheFoldersOfTheChosenMachineComeFromTpaspaIni()
        {
            string root = Installation();
            CadIni ini = new CadIni(root, "");
            Assert.True(ini.IsIniFile);
            Assert.Equal("M2", ini.GetMachineName());
            Assert.Equal(root + @"\bin\exe", ini.GetDirExe());
            Assert.Equal(root + @"\bin\user3\config", ini.GetDirConfig(3));
            Assert.Equal("", ini.GetDirConfig(16));
            Assert.Equal(root + @"\bin\system\config\mycst", ini.GetDirCadCstConfig());
            Assert.Equal("DEU", ini.GetLanguage());
            Assert.Equal("ENU", ini.GetDefaultLanguage());
            Assert.Equal(2, ini.GetCountMachine());

            ini.SetMachineName("M1", false);
            Assert.Equal(root + @"\m1\system", ini.GetDirSystem());
            Assert.Equal("", ini.GetDirBin());
        }

        [Fact]
        public void ProgramPathsTurnIntoSymbolsAndBack()
        {
            string root = Installation();
            CadIni ini = new CadIni(root, "");
            string exe = root + @"\bin\exe\PrinefenPvTecno.Exe";
            Assert.Equal(exe, ini.ExamePathSimb("%EXE%PrinefenPvTecno.Exe", false, false));
            Assert.Equal("%EXE%PrinefenPvTecno.Exe", ini.ExamePathSimb(exe, true, false));
            Assert.Equal(exe, ini.ExamePathSimb(ini.ExamePathSimb(exe, true, false)));
            // A folder ends with '\' so that "table2" is not taken for a file of "table".
            Assert.Equal(@"%CADCONFIG%table\", ini.ExamePathSimb(root + @"\bin\system\config\table", true, true));
            Assert.Equal(@"%CADCONFIG%table2\a.cst", ini.ExamePathSimb(root + @"\bin\system\config\table2\a.cst", true, false));
            Assert.Equal(@"D:\other\a.exe", ini.ExamePathSimb(@"D:\other\a.exe", true, false));
        }

        // ---- J3 message catalogues ----

        static void Catalogue(string folder, string code, string culture, params string[] messages)
        {
            string body = "";
            for (int i = 0; i < messages.Length; i++)
                body += "<message MsgID=\"" + (i + 1) + "\">" + messages[i] + "</message>";
            File.WriteAllText(Path.Combine(folder, "Msg_" + code + ".xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><languages><language name=\"x\" code=\"" + code.ToLowerInvariant() +
                "\" xml:lang=\"" + culture + "\">" + body + "</language></languages>");
        }

        [Fact]
        public void AMessageIsReadFromTheCatalogueOfTheLanguageAndSavedToAllLanguages()
        {
            string root = Installation();
            string folder = NewFolder();
            Catalogue(folder, "DEU", "de-DE", "Eins", "");
            Catalogue(folder, "ENU", "en-US", "One", "Two");

            CadListLng list = new CadListLng(root, "");
            Assert.Equal("DEU", list.GetLanguage());
            // CadLng reads the program's own installation, so the language is passed.
            int id = list.Open(folder, "Msg", true, "DEU", false);
            Assert.True(id > 0);
            Assert.True(list.UseCurrentLanguage(id));
            Assert.Equal("Eins", list.GetMessage(id, 1));
            Assert.Equal("", list.GetMessage(id, 2, false));
            Assert.Equal("Two", list.GetMessage(id, 2, true));

            list.SetMessage(id, 3, "Drei");
            Assert.Equal(id, list.Save(id, true, false));
            Assert.Equal("Drei", list.GetMessage(id, 3));
            list.CloseAll();

            // The other languages get the new message, marked to be translated.
            int en = list.Open(folder, "Msg", false, "ENU", true);
            Assert.Equal("Drei", list.GetMessage(en, 3));
            Assert.Contains("replace=\"true\"", File.ReadAllText(Path.Combine(folder, "Msg_ENU.xml")));
        }

        [Fact]
        public void ALanguageWithoutCatalogueFallsBackToTheDefaultLanguageUnlessForced()
        {
            string root = Installation();
            string folder = NewFolder();
            Catalogue(folder, "ENU", "en-US", "One");
            CadListLng list = new CadListLng(root, "");

            int id = list.Open(folder, "Msg", false, "FRA", false);
            Assert.True(id > 0);
            Assert.False(list.UseCurrentLanguage(id));
            Assert.Equal("One", list.GetMessage(id, 1));
            Assert.Equal(0, list.Open(folder, "Msg", false, "FRA", true));
            Assert.Equal(0, list.Open(folder, "Msg", false, "XYZ", false));
        }

        [Fact]
        public void ANewCatalogueIsCreatedForTheForcedLanguageAndCopiedAsTheDefault()
        {
            string folder = NewFolder();
            CadListLng list = new CadListLng(Installation(), "");
            int id = list.Open(folder, "New", true, "ITA", true);
            Assert.True(id > 0);
            list.SetMessage(id, 1, "Uno");
            Assert.Equal(id, list.Save(id, true, false));
            Assert.Equal("Uno", list.GetMessage(id, 1));
            list.CloseAll();

            int en = list.Open(folder, "New", false, "ENU", true);
            Assert.Equal("Uno", list.GetMessage(en, 1));
            Assert.True(File.Exists(Path.Combine(folder, "New_ITA.xml")));
        }

        [Fact]
        public void ADeletedMessageAfterACommentIsRemovedFromTheSavedCatalogue()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "Msg_ENU.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><languages><language name=\"x\" code=\"enu\" xml:lang=\"en-US\">" +
                "<message MsgID=\"1\">One</message><!-- split --><message MsgID=\"2\">Two</message></language></languages>");
            CadListLng list = new CadListLng(Installation(), "");
            int id = list.Open(folder, "Msg", true, "ENU", true);
            list.DelMessage(id, 2);
            Assert.Equal(id, list.Save(id, true, false));
            list.CloseAll();
            Assert.DoesNotContain("Two", File.ReadAllText(Path.Combine(folder, "Msg_ENU.xml")));
        }

        // ---- J4 components loaded by path ----

        /// <summary>Builds F1Plugin.dll with a class named as CadInvokeCOM composes type names.</summary>
        static string Plugin(string typeName)
        {
            // The separator comes from the library's string table.
            MethodInfo table = typeof(CadInvokeCOM).Assembly.GetType("RalneVo.CadLibrary.v2.ResourceStrings2")
                .GetMethod("U43RJ2rilf", BindingFlags.Static | BindingFlags.NonPublic);
            string fullName = "F1Plugin" + (string)table.Invoke(null, new object[] { 1018 }) + typeName;
            int dot = fullName.LastIndexOf('.');
            string cls = "public class " + fullName.Substring(dot + 1) +
                " { public string Name = \"calc\"; public int Add(int a, int b) { return a + b; } }";
            string source = dot > 0 ? "namespace " + fullName.Substring(0, dot) + " { " + cls + " }" : cls;

            string dll = Path.Combine(NewFolder(), "F1Plugin.dll");
            CompilerParameters options = new CompilerParameters { OutputAssembly = dll, GenerateInMemory = false };
            CompilerResults result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(result.Errors.HasErrors);
            return dll;
        }

        [Fact]
        public void AClassIsLoadedFromAnAssemblyPathAndItsMembersCalled()
        {
            string dll = Plugin("Calc");
            CadInvokeCOM com = new CadInvokeCOM(dll, "Calc");
            Assert.NotNull(com.Instance);
            Assert.Equal(5, com.InvokeCOMMethod("Add", new object[] { 2, 3 }));
            Assert.Null(com.InvokeCOMMethod("Missing", null));
            Assert.Equal("calc", com.InvokeCOMGetProperty("Name"));
            Assert.False(com.Signed);
            Assert.False(com.SignedTPA);

            com.DestroyCOM();
            Assert.Null(com.Instance);
            Assert.Null(com.InvokeCOMMethod("Add", new object[] { 2, 3 }));
        }

        [Fact]
        public void AMissingTypeLeavesNoInstanceAndTellsWhy()
        {
            string dll = Plugin("Calc");
            CadInvokeCOM com = new CadInvokeCOM(dll, "Other", CadInvokeCOM.CadInvoke.Method);
            Assert.Null(com.Instance);
            Assert.NotEqual("", com.ErrorMessage);
            Assert.Null(new CadInvokeCOM(dll, "").Instance);
        }

        // ---- J5 dongle and licence ----

        [Fact]
        public void WithoutDongleOrLicenceThereIsNoKeyAndNoFeature()
        {
            CadHWKey key = new CadHWKey();
            Assert.NotEqual(0, key.ReadKeyHW());
            Assert.Equal(0, key.ReadTypeKey("PlmC"));
            Assert.False(key.MatchKeyHW(0, 0, false));
            int value = 5;
            Assert.NotEqual(0, key.ReadKeyHW(false, 0, ref value));
            Assert.Equal(0, value);
            // A time code outside the window is refused before anything else; a current one
            // still finds no key.
            Assert.Equal(-2, key.ProductFeature("PlmC", "4", 0));
            Assert.Equal(-1, key.ProductFeature("PlmC", "4", CadTitkositott.PTYYY("5011")));

            CadLic lic = new CadLic();
            bool level = true;
            Assert.False(lic.IsKeyCode("123456789", ref level));
            Assert.False(level);
            Assert.Equal("", lic.GetKeyCode(true));
            string file = Path.Combine(NewFolder(), "key.txt");
            File.WriteAllText(file, "123456789");
            Assert.False(lic.IsFileKeyCode(file, ref level));
            Assert.False(lic.MagicNumber("5011"));
        }

        [Fact]
        public void EncodedTextComesBackOnlyWithTheSameKey()
        {
            string coded = CadTitkositott.TitkoW("Works 12", "key one");
            Assert.NotEqual("Works 12", coded);
            Assert.Equal("Works 12", CadTitkositott.TitkoR(coded, "key one"));
            Assert.NotEqual("Works 12", CadTitkositott.TitkoR(coded, "key two"));
            Assert.Equal("", CadTitkositott.TitkoR("not base64!", "key one"));
            Assert.False(CadTitkositott.PWYYY("12"));
            Assert.Equal(0, CadTitkositott.PTYYY("12"));
        }

        // ---- J6 password level ----

        [Fact]
        public void ThePasswordLevelOfTheLoggedUserReachesCadPsw()
        {
            CadPsw psw = new CadPsw();
            Assert.True(psw.CanLogin);
            System.Collections.Generic.List<short> seen = new System.Collections.Generic.List<short>();
            psw.SendPassword += level => seen.Add(level);
            LoggedUserServer.AddUser("f1_service", (short)CadPsw.PasswordLevel.ServiceLevel);
            Assert.True(new GalraLor.CLoggedUserServerClass().Login("f1_service"));
            Assert.Contains((short)CadPsw.PasswordLevel.ServiceLevel, seen);
            Assert.Equal((short)CadPsw.PasswordLevel.ServiceLevel, psw.CurrentPasswordLevel);
            Assert.Equal("f1_service", psw.GetCurrentUserTicket);
            Assert.True(psw.VerifyTicketForCurrentUser("f1_service"));
            Assert.False(psw.VerifyTicketForCurrentUser(""));
        }

        // ---- J7 file helpers ----

        [Fact]
        public void TemporaryFilesAreCopiedRenamedAndDeleted()
        {
            string folder = NewFolder();
            string temp = CadUtily.GetTempFile("upd", folder);
            Assert.True(File.Exists(temp));
            Assert.Equal(folder, Path.GetDirectoryName(temp));
            string xml = CadUtily.GetTempFile("upd", folder, ".xml");
            Assert.Equal(".xml", Path.GetExtension(xml));
            Assert.False(File.Exists(xml));

            File.WriteAllText(temp, "data");
            string copy = Path.Combine(folder, "copy.txt");
            Assert.True(CadUtily.CopiaFile(temp, copy));
            Assert.Equal("data", File.ReadAllText(copy));
            File.SetAttributes(copy, FileAttributes.ReadOnly);
            Assert.True(CadUtily.CanReadFile(copy));
            Assert.True(CadUtily.RinominaFile(temp, copy));
            Assert.False(File.Exists(temp));
            Assert.False(CadUtily.RinominaFile(copy, copy.ToUpperInvariant()));
            Assert.True(CadUtily.EliminaFile(copy));
            Assert.False(File.Exists(copy));
            Assert.False(CadUtily.CanReadFile(copy));
            Assert.False(CadUtily.CopiaFile(copy, temp));

            string sub = CadUtily.GetTempDirectory(folder);
            Assert.True(Directory.Exists(sub));
            Assert.True(CadUtily.IsEmptyDirectory(sub, "", true));
            File.WriteAllText(Path.Combine(sub, "a.dxf"), "");
            Assert.False(CadUtily.IsEmptyDirectory(sub, "*.dxf", false));
            Assert.True(CadUtily.IsEmptyDirectory(sub, "*.tcn", false));
            Assert.True(CadUtily.RemoveDirectory(sub, true));
        }

        [Fact]
        public void AFileInTheProductFolderIsKeptRelativeToIt()
        {
            Assert.Equal(@"C:\cad\dsp\door.ntx", CadUtily.ResolvePath("door.ntx", @"C:\cad\dsp\"));
            Assert.Equal("door.ntx", CadUtily.ReducePath(@"C:\cad\dsp\door.ntx", @"C:\cad\dsp\"));
        }

        [Fact]
        public void ACopyFromAMissingFileKeepsTheDestination()
        {
            string folder = NewFolder();
            string dest = Path.Combine(folder, "tecnoset.xml");
            File.WriteAllText(dest, "data");
            Assert.False(CadUtily.CopiaFile(dest + ".old", dest));
            Assert.Equal("data", File.ReadAllText(dest));
        }

        [Fact]
        public void FileTypeListsKeepOnlyValidExtensions()
        {
            Assert.Equal(".dwg;.dxf", CadUtily.TestFileTypes(".DWG;.tar.gz;;.dxf"));
            Assert.Equal(".dwg", CadUtily.TestFileTypes(".DWG;.dxf", true, ""));
            Assert.Equal("*.dxf", CadUtily.TestFileTypes("tar;.dxf", true, "*.dxf"));
            Assert.Equal("", CadUtily.TestFileTypes("", false, ""));
            Assert.False(CadUtily.ValidateFileName("a/b"));
            Assert.True(CadUtily.ValidateFileName("a.b"));
        }

        [Fact]
        public void ImagesAreLoadedWithinTheirSizeLimits()
        {
            string png = Path.Combine(NewFolder(), "p.png");
            using (Bitmap bmp = new Bitmap(16, 8))
                bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            Image image = CadUtily.ImageFromFile(png);
            Assert.Equal(new Size(16, 8), image.Size);
            Assert.Null(CadUtily.ImageFromFile(png, true, 0, 0));
            Assert.Null(CadUtily.ImageFromFile(png, false, 10, 0));
            Assert.NotNull(CadUtily.ImageFromFile(png, false, 8, 16));
            Assert.Null(CadUtily.BitmapFromFile(png + ".none"));
        }
    }
}
