using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConverterHost;
using RalneVo.DxfCad.v2;
using Suite.Tests.IsoControls;
using Xunit;
using DxfConverte = RalneVo.DxfLibrary.v2.Converte;

namespace Suite.Tests.Converters
{
    /// <summary>The converters' settings windows as the host opens them, and what their OK saves.</summary>
    [Collection("CadGeosKey")]
    public class SettingsWindowsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "c43set" + Guid.NewGuid().ToString("N"));

        public SettingsWindowsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void GalvoNex_ExportSettings_OpensTheOptionsWindow_OkSaves()
        {
            var com = Host.Create("RalneVo.GalvoNex.v2.dll", "RalneVo.GalvoNex.v2.Converte");
            long n = 1;
            IsoFileManagementTests.WhenShown<Form>(f =>
            {
                IsoFileManagementTests.Field<NumericUpDown>(f, "iso_zair").Value = 40;
                IsoFileManagementTests.Field<Button>(f, "cmdOk").PerformClick();
            }, () => n = Host.ExportSettings(com, dir, ""));
            Assert.Equal(0, n);
            Assert.Contains("=40.0000", File.ReadAllText(Path.Combine(dir, "GalvoNex.ini")));
        }

        [Fact]
        public void DxfSettings_SavedValues_AreReadByTheDxfImport()
        {
            string ini = Path.Combine(dir, DxfConverte.DXF_INI);
            using (frmSettingsIn frm = new frmSettingsIn(ini, DxfConverte.DXF_SECTION))
            {
                // A missing key shows the import's default.
                Assert.Equal(20m, IsoFileManagementTests.Field<NumericUpDown>(frm, "txtSpessorePezzo").Value);
                IsoFileManagementTests.Field<NumericUpDown>(frm, "txtSpessorePezzo").Value = 35;
                IsoFileManagementTests.Field<NumericUpDown>(frm, "txtRadiusMin").Value = 1.5m;
                IsoFileManagementTests.Field<CheckBox>(frm, "chkTesto").Checked = false;
                frm.cmdOk_Click(null, EventArgs.Empty);
            }
            var culture = Thread.CurrentThread.CurrentCulture;
            object setting = typeof(DxfConverte).GetField("mSetting", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(new DxfConverte());
            Thread.CurrentThread.CurrentCulture = culture;
            setting.GetType().GetMethod("InitEnviron", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(string), typeof(short) }, null)
                .Invoke(setting, new object[] { ini, DxfConverte.DXF_SECTION, (short)0 });
            Assert.Equal(35.0, IsoFileManagementTests.Field<double>(setting, "m_dSpessorePezzo"));
            Assert.Equal(1.5, IsoFileManagementTests.Field<double>(setting, "dMinRadiusCircle"));
            Assert.False(IsoFileManagementTests.Field<bool>(setting, "bReadTesto"));
        }
    }
}
