using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Albatros32;
using ISOCNC;
using ISOCNC.Remoting;
using RalneVo.Base.AlbatrosOLEInterface;
using Xunit;

namespace Suite.Tests.IsoCnc
{
    /// <summary>029's synoptic window: the Syn button goes back to the main page of the synoptic
    /// folder (System\SYN\StdSynoptic\Synoptic.tcf), shown by the synoptic control that
    /// ISOCNC.AlbySynoptic.dll gives (played here by a control with the same methods).</summary>
    [Collection("WinForms and registry")]
    public class SynopticTests
    {
        public class Synoptic : PictureBox
        {
            public readonly List<string> Pages = new List<string>();
            public void ShowSynopticPage(string page, string ini) { Pages.Add(page); }
            public void CloseSynoptic() { }
        }

        [Fact]
        public void TheSynButtonRestoresTheMainPage()
        {
            string root = IsoConfig.IsoConfigTests.Install();
            string folder = Path.Combine(root, "System", "SYN", "StdSynoptic");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Synoptic.tcf"), "");
            var synoptic = new Synoptic();
            using (var form = new SynopticForm(typeof(Synoptic), synoptic))
            {
                string error;
                Assert.True(form.RestoreMainPage(out error), error);
                Assert.Equal("", error);
                Assert.EndsWith("Synoptic.tcf", Assert.Single(synoptic.Pages));
            }
        }
    }

    /// <summary>029's answers to a remote client's variable requests (read 0, write 1) on a matrix of
    /// the NC (the Albatros32 stand-in), as the remoting server hands them to the program.</summary>
    [Collection("Albatros32")]
    public class RemoteVariableTests
    {
        [Fact]
        public void AMatrixCellIsWrittenAndReadWithItsOwnColumnsType()
        {
            string file = Path.Combine(Path.GetTempPath(), "m029_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(file, "application Name=Albatros32 Version=5.1.0.0 Language=ENG AccessLevel=2 Connected=true Show=1\n" +
                "module Machine Address=1 Connected=true\ngroup Data\nsubgroup \"\"\nmatrix Heads 12 2 integer:Count double:X\n");
            Machine.Start(file);

            // the program's form as its start leaves it: the NC application and the remoting server
            var form = (ISOCNCForm)FormatterServices.GetUninitializedObject(typeof(ISOCNCForm));
            GC.SuppressFinalize(form);
            var server = new Remoting_Server();
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(ISOCNCForm).GetField("albatros", any).SetValue(form, new AlbyApplication());
            typeof(ISOCNCForm).GetField("isocnc_server", any).SetValue(form, server);
            server.VariableCommandRequested += (VariableCommandRequestedEventHandler)Delegate.CreateDelegate(
                typeof(VariableCommandRequestedEventHandler), form, typeof(ISOCNCForm).GetMethod("RemoteObject_VariableCommandRequested", any));

            var answers = new List<Tuple<bool, string, int>>();
            server.VariableCommandExecuted += (command, correctly, name, value, type) => answers.Add(Tuple.Create(correctly, value, type));
            server.RequestVariableCommand(1, "0.Data.Heads[0,1]", "2.5");
            server.RequestVariableCommand(0, "0.Data.Heads[0,1]", "");

            Assert.Equal(2, answers.Count);
            Assert.True(answers[0].Item1);
            Assert.Equal((int)VariableType.DOUBLE, answers[0].Item3);
            Assert.Equal(Tuple.Create(true, "2.50000000000000000000", (int)VariableType.DOUBLE), answers[1]);
            File.Delete(file);
        }
    }
}
