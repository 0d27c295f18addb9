using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using RalneVo.Base;
using RalneVo.Base.RegistryManagement;
using RalneVo.Base.XML;
using Xunit;

namespace Suite.Tests.Base
{
    /// <summary>032 RalneVo.Base: configuration files, expressions, window layout in the registry.</summary>
    [Collection("WinForms and registry")]
    public class BaseTests
    {
        /// <summary>A product configuration as 058 makes one: LoadInfo reads the validated document.</summary>
        class MachineConfig : XMLConfigFile
        {
            public string Machine;
            public MachineConfig(string folder) : base("Bench", folder) { }
            protected override void LoadInfo() { Machine = configurationXMLDoc.SelectGlobalNode("machine").InnerText; }
        }

        static string ConfigFolder(string xml, bool withSchema = true)
        {
            string folder = Path.Combine(Path.GetTempPath(), "b1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            const string ns = "http://www.ralnevo.example/Kernel/Bench";
            File.WriteAllText(Path.Combine(folder, "Bench.xconf"), string.Format(xml, ns));
            if (withSchema)
                File.WriteAllText(Path.Combine(folder, "BenchConfigXMLSchema.xsd"),
                    "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='" + ns + "' elementFormDefault='qualified'>" +
                    "<xs:element name='config'><xs:complexType><xs:sequence><xs:element name='machine' type='xs:string'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
            return folder;
        }

        [Fact]
        public void AConfigurationFileIsValidatedAndRead()
        {
            var config = new MachineConfig(ConfigFolder("<config xmlns='{0}'><machine>Bench 3D</machine></config>"));
            Assert.Equal("Bench 3D", config.Machine);
        }

        [Fact]
        public void ABrokenConfigurationFileIsRefusedWithTheParserError()
        {
            var e = Assert.Throws<XMLConfigFile.ConfigurationFileOpeningAndValidationException>(
                () => new MachineConfig(ConfigFolder("<config xmlns='{0}'><machine>Bench 3D</config>")));
            Assert.Equal(ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.VXMLEC001, e.InnerValidatedXMLDocumentException.Code);
        }

        [Fact]
        public void AConfigurationThatBreaksItsSchemaIsRefused()
        {
            var e = Assert.Throws<XMLConfigFile.ConfigurationFileOpeningAndValidationException>(
                () => new MachineConfig(ConfigFolder("<config xmlns='{0}'><machine>Bench 3D</machine><machine>Bench 5D</machine></config>")));
            Assert.Equal(ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.VXMLEC002, e.InnerValidatedXMLDocumentException.Code);
        }

        [Fact]
        public void AConfigurationWithoutItsSchemaIsRefused()
        {
            Assert.Throws<XMLConfigFile.ConfigurationXMLSchemaFileLackException>(
                () => new MachineConfig(ConfigFolder("<config xmlns='{0}'><machine>x</machine></config>", false)));
        }

        [Fact]
        public void AnExpressionIsTurnedIntoPrefixForm()
        {
            var e = new Expression("3 + 5 * 4 - 2 * ( 1 + 7 )");
            Assert.Equal(new object[] { Operand.Sottrazione, Operand.Somma, "3", Operand.Moltiplicazione, "5", "4",
                                        Operand.Moltiplicazione, "2", Operand.Somma, "1", "7" }, e.PreFixExpr);
        }

        [Fact]
        public void ANameThatHoldsAFunctionNameIsAVariable()
        {
            Assert.Equal(new object[] { Operand.Moltiplicazione, "COST", "2" }, new Expression("COST * 2").PreFixExpr);
        }

        [Fact]
        public void ExpressionErrorsNameTheWordOrTheMissingBracket()
        {
            Assert.Equal("4", Assert.Throws<Expression.SyntaxException>(() => new Expression("X * 3 4")).WordInError);
            Assert.Equal("Manca ')'.", Assert.Throws<Expression.PreFixExprConversionException>(() => new Expression("( X + 4")).Message);
        }

        [Fact]
        public void TheWindowLayoutAndClosingReasonComeBackFromTheRegistry()
        {
            string app = "b1_" + Guid.NewGuid().ToString("N");
            using (var form = new Form { StartPosition = FormStartPosition.Manual, DesktopLocation = new System.Drawing.Point(30, 40), Width = 300, Height = 200 })
            {
                var manager = new TpaWFAppRegistryManager(app, form);
                manager.SaveGUIConfgigurationToRegistry();
                manager.SaveClosingConditionsToRegistry(CloseReason.UserClosing, new DateTime(2024, 5, 6, 7, 8, 9));
                form.DesktopLocation = new System.Drawing.Point(0, 0);
                form.Width = 100;

                Assert.True(manager.LoadGUIConfigurationFromRegistry());
                Assert.Equal(new System.Drawing.Point(30, 40), form.DesktopLocation);
                Assert.Equal(300, form.Width);
                Assert.True(manager.RetrieveClosingConditionsFromRegistry(out CloseReason reason, out DateTime time));
                Assert.Equal(CloseReason.UserClosing, reason);
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), time);
            }
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\RalneVo\" + app);
        }

        [Fact]
        public void WithoutSavedLayoutNothingIsRestored()
        {
            using (var form = new Form())
                Assert.False(new TpaWFAppRegistryManager("b1_" + Guid.NewGuid().ToString("N"), form).LoadGUIConfigurationFromRegistry());
        }
    }
}
