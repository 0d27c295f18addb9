using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ISOCNC;
using Xunit;
using static Suite.Tests.IsoControls.IsoFileManagementTests;

namespace Suite.Tests.IsoCnc
{
    /// <summary>029 ISOCNC, the ISO operator program, started as its Main starts it (new ISOCNCForm(module))
    /// in an installation of its own (prinefen.ini, System with 058's ISOCNC.xconf for module 1 and its
    /// schema). The start reads the configuration and then stops where the remoting server's channel
    /// needs its hidden property names: the program shows its start-up error and closes.</summary>
    [Collection("WinForms and registry")]
    public class IsoCncProgramTests
    {
        static string Install()
        {
            string root = IsoConfig.IsoConfigTests.Install();
            foreach (string file in new[] { "ISOCNC.xconf", "ISOCNCConfigXMLSchema.xsd" })
                File.Copy(Path.Combine(IsoConfig.IsoConfigTests.Shipped, file), Path.Combine(root, "System", file));
            return root;
        }

        /// <summary>Starts the program for module; answers the start-up error box's text (null: none shown).</summary>
        static string Start(ushort module, out ISOCNCForm form)
        {
            string text = null;
            ISOCNCForm made = null;
            Answer(() => made = new ISOCNCForm(module), ("RCPMessageBox", box => text = ErrorBox(box)));
            form = made;
            return text;
        }

        static string ErrorBox(Form box)
        {
            string text = string.Join("\n", Field<System.Collections.Generic.List<Label>>(box, "_rowList").Select(l => l.Text));
            Touch(Field<Control>(box, "btnOK"));
            return text;
        }

        /// <summary>Runs action; answers each modal window it shows with the handler of its type name, and
        /// closes the window if the handler left it open. The watch ends 10 s after the last window.</summary>
        static void Answer(Action action, params (string type, Action<Form> answer)[] answers)
        {
            var timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += delegate
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                if (shown == null) { if (++ticks > 100) timer.Stop(); return; }
                ticks = 0;
                try { foreach (var a in answers.Where(a => a.type == shown.GetType().Name)) a.answer(shown); }
                finally { if (shown.Visible) shown.Close(); }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
        }

        [Fact]
        public void TheStartReadsTheModulesConfigurationAndStopsAtTheRemotingChannel()
        {
            string root = Install();
            ISOCNCForm form;
            string error = Start(1, out form);
            try
            {
                // the channel's constructor refused the hidden property names
                Assert.EndsWith("target of an invocation.", error);
                Assert.False(Field<bool>(form, "serverActive"));
                Assert.Null(Field<object>(form, "isocnc_server"));
                var config = Field<ISOCNC.ConfigXML.ISOCNCConfigFile>(form, "configFile");
                Assert.Equal(1, config.CNCTPAModuleNumber);

                // closing after the failed start kept the mode and the open program (none) in the registry
                object registry = Field<object>(form, "isocncRegistryManager");
                Type manager = typeof(RalneVo.Base.RegistryManagement.TpaAppRegistryManager);
                object readFrom = Enum.Parse(manager.GetNestedType("AccessMode", System.Reflection.BindingFlags.NonPublic), "ReadFrom");
                var appKey = (Microsoft.Win32.RegistryKey)manager.GetMethod("GetAppKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(registry, new[] { readFrom });
                Assert.Equal("FWManaged", appKey.OpenSubKey("Operation").GetValue("Mode"));
                Assert.Equal("", appKey.OpenSubKey("ISOFluxes").OpenSubKey("ISOFlux0").GetValue("OpenISOFilePath"));
            }
            finally { form.Dispose(); Directory.Delete(root, true); }
        }

        [Fact]
        public void WithADebugFileBesideTheProgramTheOperatorChoosesDebugModeAndItsDumpFolder()
        {
            string root = Install();
            string debugFile = Path.Combine(Application.StartupPath, "Debug");
            File.WriteAllText(debugFile, "");
            ISOCNCForm form = null;
            string error = null;
            try
            {
                Answer(() => form = new ISOCNCForm(1),
                    ("OperationModeChoiceForm", choice =>
                    {
                        Field<RadioButton>(choice, "rbDebugMode").Checked = true;
                        Field<Button>(choice, "btnOK").PerformClick();
                    }),
                    ("DebugModeSettingsForm", settings => Field<Button>(settings, "btnOK").PerformClick()),
                    ("RCPMessageBox", box => error = ErrorBox(box)));

                // the start stops where the first test's does
                Assert.EndsWith("target of an invocation.", error);
                Assert.Equal("Debug", Field<object>(form, "isocncMode").ToString());
                var dump = Field<ISOCNC.ISO.GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings>(form, "actionsConsumerSettings");
                Assert.Equal(Application.StartupPath, dump.OutputFolderPath);
            }
            finally
            {
                File.Delete(debugFile);
                if (form != null) form.Dispose();
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void AModuleTheConfigurationDoesNotHoldIsRefused()
        {
            string root = Install();
            ISOCNCForm form;
            string error = Start(2, out form);
            try
            {
                Assert.EndsWith("moduleNotDefined", error);
                Assert.Null(Field<ISOCNC.ConfigXML.ISOCNCConfigFile>(form, "configFile"));
            }
            finally { form.Dispose(); Directory.Delete(root, true); }
        }
    }
}
