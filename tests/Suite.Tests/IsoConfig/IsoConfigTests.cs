using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using ISOCNC.ConfigXML;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.IsoConfig
{
    /// <summary>
    /// 058 ISOCNC.ConfigXML: the operator program's module configuration (ISOCNC.xconf beside its
    /// schema) read as 029 opens it, the refusals with their coded messages, the path macros and the
    /// German messages of the add-on 049 in the Bin folder.
    /// </summary>
    [Collection("WinForms and registry")]
    public class IsoConfigTests
    {
        internal static readonly string Shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");

        /// <summary>An installation folder: prinefen.ini with Bin and DirGraphic, made current.</summary>
        internal static string Install()
        {
            string root = Path.Combine(Path.GetTempPath(), "i2_iso_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "System"));
            File.WriteAllText(Path.Combine(root, "prinefen.ini"), "[prinefen]\r\nBin=" + root + "\r\nSystem=" + Path.Combine(root, "System") +
                "\r\nDirGraphic=" + Path.Combine(root, "Grf") + "\r\n");
            RalbeNia.ChangeRalbeNiaDirectory(root);
            return root;
        }

        /// <summary>The shipped configuration, changed by edit, in a folder of its own.</summary>
        static string Config(Action<XmlDocument, XmlNamespaceManager> edit)
        {
            string folder = Path.Combine(Path.GetTempPath(), "i2_xconf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(Shipped, "ISOCNCConfigXMLSchema.xsd"), Path.Combine(folder, "ISOCNCConfigXMLSchema.xsd"));
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Shipped, "ISOCNC.xconf"));
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("c", "http://www.ralnevo.example/Kernel/ISOCNC");
            if (edit != null) edit(doc, ns);
            doc.Save(Path.Combine(folder, "ISOCNC.xconf"));
            return folder;
        }

        static void NoModuleOne(XmlDocument doc, XmlNamespaceManager ns)
        {
            var alby = (XmlElement)doc.SelectSingleNode("//c:AlbyConfiguration", ns);
            alby.SetAttribute("ModuleNumber", "2");
            alby.SetAttribute("AlternativeModuleNumber", "3");
        }

        static string Win(string path)
        {
            return path.Replace('/', '\\');
        }

        static T Refused<T>(string folder, ushort module) where T : Exception
        {
            return Assert.ThrowsAny<T>(() => new ISOCNCConfigFile("ISOCNC", folder, module));
        }

        [Fact]
        public void ModuleConfigurationLoadsValidatedWithItsSectionsAndExpandsThePathMacros()
        {
            string root = Install();
            var config = new ISOCNCConfigFile("ISOCNC", Config(null), 1);

            var app = config.AppConfiguration;
            Assert.Equal(200, app.ExecTimerInterval);
            Assert.Equal(ISOCNCConfigFile.ScreenTypeEnum.TouchScreen, app.ScreenType);
            Assert.Equal(RalneVo.Base.AccessLevelManagement.AccessLevel.Service, app.IsoOutfitPar_WriteLevel);
            Assert.Equal(ISOCNCConfigFile.SecondSelectorsColumnEnum.Enabled, app.SecondSelectorsColumnVisible);
            Assert.False(app.PRINEFENWirelessHandwheel);
            Assert.Equal(Win(root + "/Grf/Logo.png"), Win(app.BuilderLogoFilePath));

            var head = config.AlbyConfiguration.HeadsConfigData[0];
            Assert.Equal("Z", head.Relationship.Linear.ZAxisTag);
            Assert.Equal("B", head.Relationship.Rotary.B.DeviceName);
            Assert.Null(config.AlbyConfiguration.HeadsConfigData[1]);

            foreach (ISOCNCConfigFile.CustomButtonData button in config.CustomButtons)
            {
                Assert.Equal(Win(root + "/Calc.exe"), Win(button.FilePath));
                Assert.Equal(Win(root + "/Grf/Calc.png"), Win(button.ImageFilePath));
            }
            Assert.Equal(2, config.Selectors.Count);
            var coolant = (ISOCNCConfigFile.RadioMSelectorData)config.Selectors[1];
            Assert.Equal(2, coolant.Positions.Count);
            Assert.Equal(0, config.Selectors2.Count);
        }

        [Fact]
        public void ConfigurationsWithoutTheModuleOrWithARepeatedPositionAreRefusedWithTheirCodedMessages()
        {
            Install();
            Exception noModule = Refused<Exception>(Config(NoModuleOne), 1);
            Assert.Equal(MessagesResourceManager.GetMessageOf(MessagesCodes.moduleNotDefined), noModule.Message);

            // the alternative number alone is enough
            Assert.NotNull(new ISOCNCConfigFile("ISOCNC", Config(NoModuleOne), 3).AlbyConfiguration);

            string repeated = Config((doc, ns) =>
            {
                XmlNode positions = doc.SelectSingleNode("//c:RadioMSelector/c:SelectorPositions", ns);
                positions.AppendChild(positions.FirstChild.CloneNode(true));
            });
            var selectors = Refused<ISOCNCConfigFile.LoadSelectorsException>(repeated, 1);
            Assert.StartsWith(MessagesResourceManager.GetMessageOf(MessagesCodes.selectorsLoadError) + Environment.NewLine +
                MessagesResourceManager.GetMessageOf(MessagesCodes.selectorIndex) + " [1]: ", selectors.Message);

            string missingAxis = Config((doc, ns) =>
            {
                XmlNode y = doc.SelectSingleNode("//c:Iso_YAxis", ns);
                y.ParentNode.RemoveChild(y);
            });
            Assert.Equal(MessagesResourceManager.GetMessageOf(MessagesCodes.axisNotDefined) + "Iso_Y ISO axis", Refused<Exception>(missingAxis, 1).Message);
        }

        [Fact]
        public void ASelectorPositionGivenByItsMessageAloneLoadsWithCodeZero()
        {
            Install();
            string folder = Config((doc, ns) =>
            {
                var off = (XmlElement)doc.SelectNodes("//c:RadioMSelector/c:SelectorPositions/c:MPosition", ns)[1];
                off.RemoveAllAttributes();
                off.SetAttribute("Msg", "1");
                off.SetAttribute("id", "909");
                off.InnerText = "Coolant off";
            });
            var config = new ISOCNCConfigFile("ISOCNC", folder, 1);

            var coolant = (ISOCNCConfigFile.RadioMSelectorData)config.Selectors[1];
            Assert.Equal(2, coolant.Positions.Count);
            ISOCNCConfigFile.MSelectorData.MPosition byMessage = null;
            foreach (ISOCNCConfigFile.MSelectorData.MPosition p in coolant.Positions)
                if (p.msgInfo != null) byMessage = p;
            Assert.Equal(0, byMessage.Code);
            Assert.Equal(909u, byMessage.msgInfo.MsgID);
            Assert.Equal("Coolant off", byMessage.msgInfo.BackupMsg);
        }

        [Fact]
        public void MessagesAreReadInGermanFromTheAddOnInTheBinFolder()
        {
            string root = Install();
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("unavailable message for moduleNotDefined", MessagesResourceManager.GetMessageOf(MessagesCodes.moduleNotDefined));

                Assembly german = typeof(ISOCNC.ConfigXML.Messages_DEU.Languages).Assembly;
                File.Copy(german.Location, Path.Combine(root, Path.GetFileName(german.Location)));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                Exception noModule = Refused<Exception>(Config(NoModuleOne), 1);
                Assert.Equal(ISOCNC.ConfigXML.Messages_DEU.Languages.ReadMessage("moduleNotDefined"), noModule.Message);
                Assert.Equal("moduleNotDefined", noModule.Message);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
