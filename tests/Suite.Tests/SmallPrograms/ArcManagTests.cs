using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ArcManag;
using Ionic.Zip;
using Xunit;

namespace Suite.Tests.SmallPrograms
{
    /// <summary>045 ArcManag, driven as its host does: ZipThreading's jobs on worker threads.</summary>
    public class ArcManagTests
    {
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        static void RunOnThread(ThreadStart job)
        {
            Thread worker = new Thread(job);
            worker.Start();
            Assert.True(worker.Join(20000));
        }

        [Fact]
        public void AFolderIsZippedWithPasswordAndCommentAndUnzippedOnlyWithThePassword()
        {
            string folder = NewFolder();
            string input = Path.Combine(folder, "in");
            Directory.CreateDirectory(Path.Combine(input, "Sub"));
            File.WriteAllText(Path.Combine(input, "a.TCN"), "first");
            File.WriteAllText(Path.Combine(input, "Sub", "b.TCN"), "second");
            string archive = Path.Combine(folder, "arc.zip");

            ZipThreading zip = new ZipThreading();
            zip.SetDataZip(new ArrayList { "a.TCN", Path.Combine("Sub", "b.TCN") }, input, archive, "secret", "two programs");
            RunOnThread(zip.ZipThread);
            using (ZipFile file = ZipFile.Read(archive))
            {
                Assert.Equal("two programs", file.Comment);
                Assert.True(file["Sub/b.TCN"].UsesEncryption);
            }

            string outA = Path.Combine(folder, "outA"), outB = Path.Combine(folder, "outB");
            Assert.False(ZipUtility.UnZipFileList(archive, new ArrayList { "a.TCN" }, new ArrayList { outA }, "wrong"));
            Assert.False(File.Exists(Path.Combine(outA, "a.TCN")));

            ZipThreading unzip = new ZipThreading();
            unzip.SetDataUnZip(new ArrayList { "a.TCN", "Sub/b.TCN" }, new ArrayList { outA, outB }, archive, "secret");
            RunOnThread(unzip.UnZipThread);
            Assert.Equal("first", File.ReadAllText(Path.Combine(outA, "a.TCN")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(outB, "b.TCN")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CopyFileCopiesThroughTheShellReplacementAndReportsAMissingSource()
        {
            string folder = NewFolder();
            string source = Path.Combine(folder, "a.txt"), dest = Path.Combine(folder, "copy", "a.txt");
            File.WriteAllText(source, "x");
            MethodInfo copy = typeof(ZipThreading).Assembly.GetType("ArcManag.modGlobals").GetMethod("CopyFile");
            Assert.True((bool)copy.Invoke(null, new object[] { 0, source, dest, false, false }));
            Assert.Equal("x", File.ReadAllText(dest));
            Assert.False((bool)copy.Invoke(null, new object[] { 0, Path.Combine(folder, "none.txt"), dest, false, false }));
            Directory.Delete(folder, true);
        }

        /// <summary>The shell's question is answered as given while DeleteFile waits on it.</summary>
        static bool DeleteAnswering(string file, DialogResult answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                    if (box.Visible && box.GetType().Name == "MessageBoxForm")
                    {
                        timer.Stop();
                        box.DialogResult = answer;
                        return;
                    }
            };
            timer.Start();
            MethodInfo delete = typeof(ZipThreading).Assembly.GetType("ArcManag.modGlobals").GetMethod("DeleteFile");
            bool done = (bool)delete.Invoke(null, new object[] { 0, file + "\0\0", false });
            timer.Dispose();
            return done;
        }

        [Fact]
        public void DeleteFileAsksFirstAndDeletesOnYes()
        {
            string folder = NewFolder();
            string file = Path.Combine(folder, "a.txt");
            File.WriteAllText(file, "x");
            Assert.False(DeleteAnswering(file, DialogResult.No));
            Assert.True(File.Exists(file));
            Assert.True(DeleteAnswering(file, DialogResult.Yes));
            Assert.False(File.Exists(file));
            Directory.Delete(folder, true);
        }
    }
}
