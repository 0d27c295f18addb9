using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Suite.Tests.Base
{
    /// <summary>059 LogCleaner and 082 DeleteFileWithTimeout, started through their Main as from the command line.</summary>
    [Collection("WinForms and registry")]
    public class ProgramsTests
    {
        internal static object RunMain(string type, params string[] args)
        {
            MethodInfo main = Type.GetType(type, true).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            try { return main.Invoke(null, new object[] { args }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "b1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void LogCleanerDeletesOnlyFilesOlderThanTheLimit()
        {
            string folder = NewFolder();
            string oldLog = Path.Combine(folder, "old.log"), newLog = Path.Combine(folder, "new.log");
            File.WriteAllText(oldLog, "old");
            File.WriteAllText(newLog, "new");
            // Mono on Linux reports the last write time as creation time; Windows keeps both.
            File.SetCreationTime(oldLog, DateTime.Now.AddHours(-3));
            File.SetLastWriteTime(oldLog, DateTime.Now.AddHours(-3));

            RunMain("LogCleaner.Program, LogCleaner", "false", folder, "2");

            Assert.False(File.Exists(oldLog));
            Assert.True(File.Exists(newLog));
        }

        [Fact]
        public void LogCleanerStopsOnAnAgeThatIsNoNumber()
        {
            Assert.Throws<FormatException>(() => RunMain("LogCleaner.Program, LogCleaner", "false", NewFolder(), "two"));
        }

        [Fact]
        public void DeleteFileWithTimeoutDeletesTheFileWithinTheWait()
        {
            string file = Path.Combine(NewFolder(), "setup.exe");
            File.WriteAllText(file, "x");

            RunMain("DeleteFileWithTimeout.Program, DeleteFileWithTimeout", file, "1");

            Assert.False(File.Exists(file));
        }
    }
}
