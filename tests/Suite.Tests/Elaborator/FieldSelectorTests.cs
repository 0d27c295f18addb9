using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.FictitiousFields.v2;
using RalneVo.FieldSelector.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.Elaborator
{
    public class FieldSelectorTests
    {
        /// <summary>
        /// The installation (technology, bench, fictitious fields) lives in a new application
        /// domain's folder; the user clicks the fictitious field's button.
        /// </summary>
        private static void PickFictitiousField()
        {
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[] { new ParMachineStruct() };
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[0].MField.OffSetX = 3000;
            tec.Save();
            BenchData bench = new BenchData();
            bench.RailsParameters[0].Height = 1600;
            bench.Save();
            File.WriteAllText(Fields.FilePath(), "<FictitiousFields><Field Name=\"Door\" SimilFields=\"m_field\" Value=\"101\" OffsetX=\"200\" OffsetY=\"50\" /></FictitiousFields>");
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\RalneVo\Lister"))
            {
                key.DeleteValue("ShowNames", false);
            }

            FieldSelector selector = new FieldSelector(FieldSelector.FieldsType.FourFieldsX);
            Timer timer = new Timer { Interval = 200 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    foreach (Control c in new System.Collections.ArrayList(form.Controls))
                    {
                        if (c is Button && c.Text == "Door")
                        {
                            // F1 on a button shows the area names and keeps the choice for the user.
                            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(c, new object[] { new KeyEventArgs(Keys.F1) });
                            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                            ((Button)c).PerformClick();
                        }
                    }
                    if (++ticks > 50) form.Close();
                }
            };
            timer.Start();
            IniDomainSet("picked", selector.Select(null, false));
            timer.Stop();
            IniDomainSet("field", selector.SelectedField);
            IniDomainSet("index", selector.SelectedIndex);
            IniDomainSet("areas", string.Join(",", selector.AreaNames));
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\RalneVo\Lister", true))
            {
                IniDomainSet("showNames", key.GetValue("ShowNames", "").ToString());
                key.DeleteValue("ShowNames", false);
            }
        }

        private static void IniDomainSet(string name, object value)
        {
            AppDomain.CurrentDomain.SetData(name, value);
        }

        [Fact]
        public void UserPicksAFieldOfTheBench()
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(dir => "[prinefen]\r\nBin=" + dir + "\r\n", PickFictitiousField, d =>
            {
                Assert.True((bool)d.GetData("picked"));
                Assert.Equal("Door", d.GetData("field"));
                Assert.Equal(101, d.GetData("index"));
                Assert.Equal("True", d.GetData("showNames"));
                Assert.Equal("S,R,N,M,N/,R/,S/,M/,Door", (string)d.GetData("areas"));
            }, typeof(FieldSelector), typeof(TecParameter), typeof(Fields), typeof(BenchData), typeof(RalneVo.MacTecno.v2.ExeField),
               typeof(RalneVo.CadGeos.v2.CadArc), typeof(System.Resources.Extensions.DeserializingResourceReader),
               typeof(System.Span<byte>), typeof(System.Buffers.ArrayPool<byte>), typeof(System.Runtime.CompilerServices.Unsafe), typeof(System.Numerics.Vector<int>));
        }
    }
}
