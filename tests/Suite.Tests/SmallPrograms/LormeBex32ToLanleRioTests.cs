using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.SmallPrograms
{
    /// <summary>
    /// 093 LormeBex32ToLanleRio: Form1 converts TCN files between format versions. It needs its
    /// language file in the language folder: prinefen.ini points Bin at a folder holding
    /// LNG\LormeBex32ToLanleRio.xmlng (the one the part ships).
    /// </summary>
    [Collection("WinForms and registry")]
    public class LormeBex32ToLanleRioTests
    {
        /// <summary>
        /// Points RalbeNia at a new installation folder holding the language file, lists prog.TCN in
        /// Form1, picks the versions and presses Convert: gives the converted file and the report.
        /// </summary>
        static string[] Run(string tcn, int from, int to)
        {
            string root = Path.Combine(Path.GetTempPath(), "p1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "LNG"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LNG", "LormeBex32ToLanleRio.xmlng"),
                Path.Combine(root, "LNG", "LormeBex32ToLanleRio.xmlng"));
            File.WriteAllText(Path.Combine(root, "prinefen.ini"), "[prinefen]\r\nBin=" + root + "\r\n");
            RalbeNia.ChangeRalbeNiaDirectory(root);
            string file = Path.Combine(root, "prog.TCN");
            File.WriteAllText(file, tcn);

            string[] output = new string[2];
            using (LormeBex32ToLanleRio.Form1 form = new LormeBex32ToLanleRio.Form1())
            {
                Func<string, object> field = name => typeof(LormeBex32ToLanleRio.Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ((ListView)field("listView1")).Items.Add(new ListViewItem { Name = file, Text = "prog.TCN" });
                ((ComboBox)field("cmbSourceVersion")).SelectedIndex = from;
                ((ComboBox)field("cmbDestinationVersion")).SelectedIndex = to;
                typeof(LormeBex32ToLanleRio.Form1).GetMethod("Convert_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                output[1] = ((TextBox)field("textBox1")).Text;
            }
            output[0] = File.ReadAllText(Path.Combine(root, new[] { "VER_2.0", "VER_3.0", "VER_4.0" }[to], "prog.TCN"));
            Directory.Delete(root, true);
            return output;
        }

        [Fact]
        public void ATcnFileIsConvertedFromVersion2To3IntoTheVersionFolder()
        {
            string[] output = Run("TPA\\ALBATROS\\EDICAD\\02.00:1\r\nSIDE#1{\r\n  W#1024{ ::WTs #1=5 }W\r\n W#2208{ ::WTs #2=1 }W\r\nW#77{ }W\r\n}SIDE\r\n", 0, 1);
            Assert.Equal("TPA\\ALBATROS\\EDICAD\\02.00:1\nSIDE#1{\nW#1501{ ::WTs #1=5 }W\nW#2212{ ::WTs #2=1 #8048=1 }W\nW#77{ }W\n}SIDE\n\n",
                output[0].Replace("\r\n", "\n"));
            Assert.Contains("Converted code W#1024 to W#1501.", output[1]);
            Assert.Contains("Added parameter 8048=1", output[1]);
        }

        [Fact]
        public void Version4To2DropsRemovedCodesWithTheirProfileAndRewritesTheHeader()
        {
            string[] output = Run("tpa\\albatros\\edicad\\02.00:1\r\ncode=3\r\nSIDE#1{\r\nW#203{ #9518=1 }W\r\n::WTl #1=1\r\n::WTa #2=2\r\nW#1501{ }W\r\nW#1110{ }W\r\nW#4005{ }W\r\n}SIDE\r\n", 2, 0);
            Assert.Equal("TPA\\ALBATROS\\EDICAD\\01.00:1\nSIDE#1{\nW#1024{ }W\n}SIDE\n\n", output[0].Replace("\r\n", "\n"));
            Assert.Contains("Removed code W#203", output[1]);
            Assert.Contains("Removed code W#4", output[1]);
        }

        [Fact]
        public void SameVersionInSameFileModeLeavesTheFileAsItIs()
        {
            string root = Path.Combine(Path.GetTempPath(), "p1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "LNG"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LNG", "LormeBex32ToLanleRio.xmlng"),
                Path.Combine(root, "LNG", "LormeBex32ToLanleRio.xmlng"));
            File.WriteAllText(Path.Combine(root, "prinefen.ini"), "[prinefen]\r\nBin=" + root + "\r\n");
            RalbeNia.ChangeRalbeNiaDirectory(root);
            string file = Path.Combine(root, "prog.TCN");
            string tcn = "TPA\\ALBATROS\\EDICAD\\02.00:1\r\nSIDE#1{\r\nW#1024{ ::WTs #1=5 }W\r\n}SIDE\r\n";
            File.WriteAllText(file, tcn);

            // the "no conversion needed" message is answered with OK
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                    if (box.Visible && box.GetType().Name == "MessageBoxForm")
                    {
                        timer.Stop();
                        box.DialogResult = DialogResult.OK;
                        return;
                    }
            };
            timer.Start();
            using (LormeBex32ToLanleRio.Form1 form = new LormeBex32ToLanleRio.Form1())
            {
                Func<string, object> field = name => typeof(LormeBex32ToLanleRio.Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ((ListView)field("listView1")).Items.Add(new ListViewItem { Name = file, Text = "prog.TCN" });
                ((ComboBox)field("cmbFilesMode")).SelectedIndex = 0;
                typeof(LormeBex32ToLanleRio.Form1).GetMethod("Convert_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            timer.Dispose();
            string output = File.ReadAllText(file);
            Directory.Delete(root, true);
            Assert.Equal(tcn, output);
        }
    }
}
