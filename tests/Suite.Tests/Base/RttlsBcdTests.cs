using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests.Base
{
    /// <summary>083 RttlsBCD run through its Main against the BCDEdit stand-in (stubs/BCDEdit), which keeps its boot store in BCDEDIT_STORE.</summary>
    [Collection("WinForms and registry")]
    public class RttlsBcdTests : IDisposable
    {
        const string Program = "RttlsBCD.Program, RttlsBCD";
        readonly string store = Path.Combine(Path.GetTempPath(), "b1_BCD_" + Guid.NewGuid().ToString("N"));

        public RttlsBcdTests()
        {
            Environment.SetEnvironmentVariable("BCDEDIT_STORE", store);
            Registry.LocalMachine.CreateSubKey(@"Software\RennoLix\RTX").DeleteValue("MPCfgId", false);
        }

        public void Dispose()
        {
            Registry.LocalMachine.CreateSubKey(@"Software\RennoLix\RTX").DeleteValue("MPCfgId", false);
            Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\RTX").DeleteValue("NumberOfRtssProcessorsRequest", false);
            Environment.SetEnvironmentVariable("BCDEDIT_STORE", null);
            File.Delete(store);
        }

        /// <summary>The store's entries as element name -> value, in file order.</summary>
        List<Dictionary<string, string>> Entries()
        {
            return File.ReadAllText(store).Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(block => block.Split('\n').Skip(2).Where(l => l.Trim() != "")
                    .ToDictionary(l => l.Split(' ')[0], l => l.Substring(l.IndexOf(' ')).Trim()))
                .ToList();
        }

        static object MpCfgId => Registry.LocalMachine.OpenSubKey(@"Software\RennoLix\RTX").GetValue("MPCfgId");

        [Fact]
        public void SharedModeCopiesTheCurrentEntryAndMakesItTheDefault()
        {
            Assert.Equal(0, ProgramsTests.RunMain(Program, "/s", "2", "1"));

            var rtx = Entries().Single(e => e["description"] == "Windows - RTX Shared");
            Assert.Equal(rtx["identifier"], MpCfgId);
            Assert.Equal(rtx["identifier"], Entries()[0]["default"]);
            Assert.Equal("2", rtx["numproc"]);
            Assert.Equal("RTXMP_S", rtx["custom:0x12000030"]);
            Assert.Equal(1, Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\RTX").GetValue("NumberOfRtssProcessorsRequest"));
        }

        [Fact]
        public void DedicatedModeReplacesThePreviousCopyWithoutTheSharedElement()
        {
            ProgramsTests.RunMain(Program, "/s", "2", "1");
            Assert.Equal(0, ProgramsTests.RunMain(Program, "-d", "3", "1"));

            var entries = Entries();
            Assert.DoesNotContain(entries, e => e["description"] == "Windows - RTX Shared");
            var rtx = entries.Single(e => e["description"] == "Windows - RTX Dedicated");
            Assert.Equal(rtx["identifier"], MpCfgId);
            Assert.Equal("3", rtx["numproc"]);
            Assert.False(rtx.ContainsKey("custom:0x12000030"));
        }

        [Fact]
        public void UninstallDeletesTheEntryNamedInTheRegistry()
        {
            ProgramsTests.RunMain(Program, "/s", "2", "1");
            Assert.Equal(0, ProgramsTests.RunMain(Program, "/u"));

            Assert.Equal(new[] { "{bootmgr}", "{current}" }, Entries().Select(e => e["identifier"]));
        }

        [Theory]
        [InlineData(-1, new[] { "/s", "2" })]
        [InlineData(-1, new[] { "/x", "2", "1" })]
        [InlineData(-1, new[] { "/s", "two", "1" })]
        [InlineData(-2, new[] { "/s", "2", "1", "1" })]
        public void BadArgumentsShowUsageAndLeaveTheBootStoreAlone(int exitCode, string[] args)
        {
            Assert.Equal(exitCode, ProgramsTests.RunMain(Program, args));
            Assert.False(File.Exists(store));
        }
    }
}
