using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ConverterHost;
using RalneVo.DxfCad.v2;
using Xunit;

namespace Suite.Tests.Converters
{
    public class DxfSettingsTests : IDisposable
    {
        private readonly string dir;

        public DxfSettingsTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "c9dxf" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void Window_FillsCopiesAndSavesRows()
        {
            string ini = Path.Combine(dir, "DxfImport.ini");
            File.WriteAllText(ini, "[DXF]\nLAVLIV1=FORO_|W81|drill|5\nLAVLIV1_PAR1=D|8|0|10|1|diameter|x|1\n!READ_TESTO=1\n");
            using (frmSettingsIn frm = new frmSettingsIn(ini, "DXF"))
            {
                DataGridView works = Field<DataGridView>(frm, "LAVLIV");
                DataGridView pars = Field<DataGridView>(frm, "LAVLIVPAR");
                Assert.Equal(1, works.Rows.Count);
                Assert.Equal("FORO_", works.Rows[0].Cells[0].Value);
                Assert.Equal("drill", works.Rows[0].Cells[2].Value);
                Assert.True(Field<CheckBox>(frm, "chkTesto").Checked);

                works.CurrentCell = works.Rows[0].Cells[0];
                Assert.Equal(1, pars.Rows.Count);
                Assert.Equal("diameter", pars.Rows[0].Cells[5].Value);

                frm.CopyFrom("LAVLIV");
                Assert.Equal(2, works.Rows.Count);
                Assert.Equal("W81", works.Rows[1].Cells[1].Value);
                works.Rows[1].Cells[0].Value = "FORO2_";
                Assert.Equal(2, frm.Settings.mCommonDxf.WorkLavLiv.Count);

                // A parameter row removed from the copy leaves the original's.
                works.CurrentCell = works.Rows[1].Cells[0];
                pars.CurrentCell = pars.Rows[0].Cells[0];
                // The button is not shown, so its click handler is called as the click would.
                typeof(frmSettingsIn).GetMethod("butRemove_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { Field<Button>(frm, "butRemove4"), EventArgs.Empty });
                Assert.Empty(frm.Settings.mCommonDxf.WorkLavLiv[1].WorkParList);
                Assert.Single(frm.Settings.mCommonDxf.WorkLavLiv[0].WorkParList);

                frm.cmdOk_Click(null, EventArgs.Empty);
            }
            string saved = File.ReadAllText(ini);
            Assert.Contains("LAVLIV2=FORO2_|W81|drill|5", saved);
            Assert.Contains("LAVLIV1_PAR1=D|8|0|10|1|diameter|x|1", saved);
            Assert.DoesNotContain("LAVLIV2_PAR1=D", saved);
            // The fields keep their values under 056's keys (else their Tag); panels are no fields.
            Assert.Contains("!READ_TESTO=1", saved);
            Assert.Contains("!IMPORT_BLOCKS=1", saved);
            Assert.DoesNotContain("!264", saved);
        }

        [Fact]
        public void DxfConverter_HostCalls_StopAtLicence_OrBadPath()
        {
            var com = Host.Create("RalneVo.DxfLibrary.v2.dll", "RalneVo.DxfLibrary.v2.Converte");
            Assert.NotNull(com);
            string info, err;
            File.WriteAllText(Path.Combine(dir, "a.dxf"), "0\nEOF\n");
            // The converter's licence check (no key here) refuses every file.
            Assert.Equal(-1, Host.Import(com, Path.Combine(dir, "a.dxf"), Path.Combine(dir, "a.txt"), "", dir, out info, out err));
            Assert.Equal(-1, Host.Settings(com, Path.Combine(dir, "none"), ""));
        }
    }
}
