using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.CadModel.v2;
using RalneVo.DrariRex;
using RalneVo.RenraDexDev;
using Suite.Tests.ClassLibraries;
using Suite.Tests.DrariRex;
using Xunit;

namespace Suite.Tests.RenraDex
{
    /// <summary>Jobs of 076 ClassLibraries, 079 RenraDex and 086 DrariRex.</summary>
    public class DialogsIniAndDrariRexTests
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A work field's dialog as FormMain opens it: SistemaForm with the stored text, then OK; gives the text written back.</summary>
        static string Confirm(Form f, params object[] sistema)
        {
            f.GetType().InvokeMember("SistemaForm", BindingFlags.InvokeMethod | Hidden, null, f, sistema);
            f.GetType().InvokeMember("cmdOk_Click", BindingFlags.InvokeMethod | Hidden, null, f, new object[] { null, EventArgs.Empty });
            Assert.Equal(DialogResult.OK, f.DialogResult);
            return (string)f.GetType().GetField("stAll", Hidden).GetValue(f);
        }

        [Fact]
        public void AnEmptyOrTextIniValueGivesTheDefault()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "[Axes]\r\nCount=\r\nName=abc\r\n");
                IniFile ini = new IniFile(path);
                Assert.Equal(7L, ini.IniReadValueLong("Axes", "Count", 7));
                Assert.Equal(7L, ini.IniReadValueLong("Axes", "Name", 7));
            }
            finally
            {
                File.Delete(path);
            }
        }

        static void ReadWithoutIni()
        {
            File.Delete(Path.Combine(IniDomain.Dir, "prinefen.ini"));
            RalbeNia.SetClientName("Bench");
            IniDomain.Set("count", RalbeNia.GetIniLong("Count", 5));
        }

        [Fact]
        public void WithoutAnyPrinefenIniReadsGiveTheirDefaults()
        {
            IniDomain.Run(dir => "", ReadWithoutIni, d => Assert.Equal(5L, d.GetData("count")));
        }

        [Fact]
        public void AnUnknownColourNameIsWhite()
        {
            MethodInfo rgb = typeof(FormMain).Assembly.GetType("RalneVo.RenraDexDev.CommonSet").GetMethod("RgbToColor", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(ColorTranslator.ToOle(Color.White), rgb.Invoke(null, new object[] { "nosuchcolour" }));
        }

        [Fact]
        public void TheToolDialogKeepsTheLastTechnologyTheFirstRuleAndZeta()
        {
            using (frmParTool f = new frmParTool())
                Assert.Equal("RuleTecno=VENICE\r\nWAllargaM=5\r\nWVelocitaMax=7\r\nLAVZeta=1\r\n",
                    Confirm(f, "RuleTecno=VENICE WAllargaM=5 WVelocitaMax=7 LAVZeta=1", (short)5, enTipoLav.FilaLamaVuota, 8500));
        }

        [Fact]
        public void TheMillingLimitsDialogKeepsOffsetAndStop()
        {
            using (frmWorkLimGeo f = new frmWorkLimGeo())
                Assert.Equal("off:xy stop:a ab=1 ", Confirm(f, "off:xy stop:a ab=1", (short)5, enTipoLav.Fresa));
        }

        [Fact]
        public void DrariRexStartsWithNoModulesOrABrokenConfigurationAndRewritesIt()
        {
            using (new DrariRexTests())
            {
                string conf = Path.Combine(RalbeNia.GetDirSystem(), "DrariRex.xconf");
                File.WriteAllText(conf, "<Configuration><gplComm>IPC</gplComm><initTask>T</initTask><modulesNumber>0</modulesNumber></Configuration>");
                using (fMain f = new fMain())
                    Assert.Equal(1, ((ToolStripComboBox)typeof(fMain).GetField("cmbModNumber", Hidden).GetValue(f)).Items.Count);

                File.WriteAllText(conf, "<Configuration><gplComm>IPC</gplComm><initTask>");
                using (fMain f = new fMain()) { }
                Assert.Contains("<gplComm>IPC</gplComm>", File.ReadAllText(conf));
            }
        }
    }
}
