using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests.Base
{
    /// <summary>085 RtxWelcomeScreen: the window, its registry switches and the programs its links open.</summary>
    [Collection("WinForms and registry")]
    public class RtxWelcomeScreenTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static void Invoke(Form form, string handler)
        {
            form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, null });
        }

        [Fact]
        public void TheWindowShowsTheProductNameFromTheRegistryWithoutTheCompanyName()
        {
            RegistryKey rtx = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\RennoLix\RTX");
            rtx.SetValue("DisplayName", "RennoLix RTX 2016");
            try
            {
                using (var form = new RtxWelcomeScreen.RtxWelcomeScreen(true))
                {
                    form.Show();
                    Application.DoEvents();
                    var label = (Label)form.GetType().GetField("label_prodName", Private).GetValue(form);
                    Assert.Equal("RTX 2016", label.Text);
                }
            }
            finally { rtx.DeleteValue("DisplayName", false); }
        }

        [Fact]
        public void DontShowAgainKeepsTheLogonStartFromOpeningTheWindow()
        {
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RennoLix\RTX").DeleteValue("ShowWelcome", false);
            using (var form = new RtxWelcomeScreen.RtxWelcomeScreen(false))
            {
                form.Show();
                Application.DoEvents();
                ((CheckBox)form.GetType().GetField("checkBox_disable", Private).GetValue(form)).Checked = true;
                form.Close();
            }
            Assert.Equal(0, Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RennoLix\RTX").GetValue("ShowWelcome"));

            // The logon start returns at once: no window is run.
            ProgramsTests.RunMain("RtxWelcomeScreen.Program, RtxWelcomeScreen", "/checkRegKey");
            Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RennoLix\RTX", true).DeleteValue("ShowWelcome");
        }

        /// <summary>The linked documents and tools are opened where RtxDir and ALLUSERSPROFILE put them;
        /// each target here is a small script that notes the folder it was started in.</summary>
        [Theory]
        [InlineData("linkLabel_relsnotes_LinkClicked", "RtxDir", "RTXSDKRelNotes.pdf")]
        [InlineData("pictureBox_overview_Click", "ALLUSERSPROFILE", "RTX/videos/RTXOverview.wmv")]
        [InlineData("linkLabel_rtxDemo_LinkClicked", "RtxDir", "tools/RtxDemo/RtxDemoNative.exe")]
        public void LinksOpenTheirTargetUnderTheInstallationFolders(string handler, string variable, string target)
        {
            string root = Path.Combine(Path.GetTempPath(), "b1_rtx_" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(root, target);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "#!/bin/sh\npwd > \"$0.ran\"\n");
            Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
            Environment.SetEnvironmentVariable(variable, root + "\\\\");   // trailing separators are trimmed
            using (var form = new RtxWelcomeScreen.RtxWelcomeScreen(true))
                Invoke(form, handler);

            for (int i = 0; i < 50 && !File.Exists(file + ".ran"); i++) Thread.Sleep(100);
            Assert.True(File.Exists(file + ".ran"));
            if (handler == "linkLabel_rtxDemo_LinkClicked")
                Assert.Equal(Path.GetDirectoryName(file), File.ReadAllText(file + ".ran").Trim());
        }

        [Fact]
        public void AMissingTargetEndsInTheErrorBox()
        {
            Environment.SetEnvironmentVariable("RtxDir", Path.Combine(Path.GetTempPath(), "b1_none"));
            string box = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            using (var form = new RtxWelcomeScreen.RtxWelcomeScreen(true))
            {
                timer.Tick += (s, e) =>
                {
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (open == null) return;
                    timer.Stop();
                    box = open.Text;
                    open.Close();
                };
                timer.Start();
                Invoke(form, "linkLabel_prodDoc_LinkClicked");
            }
            Assert.Equal("RTX Welcome Screen", box);
        }
    }
}
