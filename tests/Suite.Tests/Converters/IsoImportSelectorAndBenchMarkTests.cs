using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConverterHost;
using RalneVo.CadLibrary.v2;
using RalneVo.FictitiousFields.v2;
using RalneVo.FieldSelector.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.Converters
{
    /// <summary>098's ISO import after a failed write, 097's one-field selector, 106's French texts.</summary>
    [Collection("WinForms and registry")]
    public class IsoImportSelectorAndBenchMarkTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "m54g5" + Guid.NewGuid().ToString("N"));

        public IsoImportSelectorAndBenchMarkTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// An import without a configuration folder fails; the same ISO file imported again into
        /// the same program, now with the folder, is written (the failed one released the file).
        /// </summary>
        [Fact]
        public void Iso_ImportAfterAFailedOne_WritesTheSameProgram()
        {
            string iso = Path.Combine(dir, "a.iso"), tcn = Path.Combine(dir, "a.tcn");
            File.WriteAllText(iso, "(DIM 800 600 20)\nT5 F3000\nG0 X0 Y0 Z30\nG1 X100 Y0 Z-5\n");
            CadInvokeCOM com = Host.Create("RalneVo.ImportIso.v2.dll", "RalneVo.ImportIso.v2.Converte");
            string info, err;
            Assert.Equal(-1, Host.Import(com, iso, tcn, "", null, out info, out err));
            Assert.Equal(0, Host.Import(com, iso, tcn, "", dir, out info, out err));
            Assert.Contains("W#1110{", File.ReadAllText(tcn));
        }

        /// <summary>
        /// A machine whose second field has fixed first axes (N offset Y), no field using Y: the
        /// one-field (left) selector opens with its areas.
        /// </summary>
        private static void OneLeftSelector()
        {
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[] { new ParMachineStruct() };
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[0].MField.OffSetX = 3000;
            tec.ParMachine[0].Fields[1].NField.OffSetY = 800;
            tec.Save();
            BenchData bench = new BenchData();
            bench.RailsParameters[0].Height = 1600;
            bench.Save();
            File.WriteAllText(Fields.FilePath(), "<FictitiousFields />");
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\RalneVo\Lister").Close();
            FieldSelector selector = new FieldSelector(FieldSelector.FieldsType.OneLeft);
            Application.ThreadException += (s, e) =>
            {
                Suite.Tests.ClassLibraries.IniDomain.Set("error", e.Exception.Message);
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                    form.Close();
            };
            selector.Select(null, true);
            Suite.Tests.ClassLibraries.IniDomain.Set("areas", string.Join(",", selector.AreaNames));
        }

        [Fact]
        public void FieldSelector_OneLeftWithFixedFirstAxes_Opens()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(d => "[prinefen]\r\nBin=" + d + "\r\n", OneLeftSelector, d =>
            {
                Assert.Null(d.GetData("error"));
                Assert.Contains("N", ((string)d.GetData("areas")).Split(','));
            }, typeof(FieldSelector), typeof(TecParameter), typeof(Fields), typeof(BenchData), typeof(RalneVo.MacTecno.v2.ExeField),
               typeof(RalneVo.CadGeos.v2.CadArc), typeof(System.Resources.Extensions.DeserializingResourceReader),
               typeof(System.Span<byte>), typeof(System.Buffers.ArrayPool<byte>), typeof(System.Runtime.CompilerServices.Unsafe), typeof(System.Numerics.Vector<int>));
        }

        /// <summary>On a French system the check window speaks French (its start button "Démarrer").</summary>
        [Fact]
        public void BenchMark_OnAFrenchSystem_ShowsFrenchTexts()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                using (WscBenchMark.Form1 form = new WscBenchMark.Form1(new string[0]))
                {
                    Control start = (Control)typeof(WscBenchMark.Form1).GetField("AvviaButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    Assert.Equal("Démarrer", start.Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
