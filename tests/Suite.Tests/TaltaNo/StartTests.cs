using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>J1: the ribbon's tabs and buttons within reach of the mouse; a file named on the command line, and a dropped file, opened.</summary>
    [Collection("TaltaNo")]
    public class RibbonCommandLineDropTests
    {
        readonly TaltaNoApp app;
        public RibbonCommandLineDropTests(TaltaNoApp app) { this.app = app; UndoTests.Idle(app); }

        static object Common(string name) => TaltaNoApp.Get(TaltaNoApp.CommonSet, name);

        /// <summary>Sets the process's arguments as Mono keeps them (what Environment.CommandLine gives the program).</summary>
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        string PieceFile(string name)
        {
            string path = Path.Combine(app.Root, name);
            File.WriteAllText(path, "PIECE\t1\nNAME\t" + Path.GetFileNameWithoutExtension(name) + "\nDESCR\t\nDIMS\t0\t800\t400\t18\t\n");
            return path;
        }

        [Fact]
        public void EveryRibbonTabButtonAndBarIsInReachAndATabClickShowsItsPage()
        {
            app.Do(() =>
            {
                var ribbon = (DevComponents.DotNetBar.RibbonControl)TaltaNoApp.Get(app.Main, "menuMain");
                var shown = ribbon.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>().Where(v => v.Available)).ToList();
                foreach (ToolStripItem v in shown)
                {
                    ToolStrip strip = v.Owner;
                    Assert.True(v.Placement == ToolStripItemPlacement.Main && strip.DisplayRectangle.Contains(v.Bounds), v.Name + " is out of its row");
                    // nothing of the window lies over it
                    Point at = app.Main.PointToClient(strip.PointToScreen(new Point(v.Bounds.X + v.Bounds.Width / 2, v.Bounds.Y + v.Bounds.Height / 2)));
                    Assert.Same(ribbon, app.Main.GetChildAtPoint(at));
                    Assert.Same(strip, ribbon.GetChildAtPoint(ribbon.PointToClient(app.Main.PointToScreen(at))));
                }
                var tabs = shown.Where(v => v.Tag is DevComponents.DotNetBar.RibbonTabItem && v.Enabled).ToList();
                Assert.Contains(tabs, v => v.Name == "cadView");
                Assert.Contains(shown, v => v.Name == "qidFileOpen");
                foreach (ToolStripItem v in tabs)
                {
                    v.PerformClick();
                    var tab = (DevComponents.DotNetBar.RibbonTabItem)v.Tag;
                    Assert.Same(tab, ribbon.SelectedRibbonTabItem);
                    Assert.True(tab.Panel.Visible, v.Name);
                    // every bar of its page lies within the page's scrolling range, every button within its bar
                    foreach (Control bar in tab.Panel.Controls.Cast<Control>().Where(c => c.Visible))
                    {
                        Assert.True(tab.Panel.DisplayRectangle.Contains(bar.Bounds), bar.Name + " is out of reach");
                        foreach (ToolStrip strip in bar.Controls.OfType<ToolStrip>())
                            foreach (ToolStripItem b in strip.Items.Cast<ToolStripItem>().Where(x => x.Available))
                                Assert.True(b.Placement == ToolStripItemPlacement.Main && strip.DisplayRectangle.Contains(b.Bounds), b.Name + " is out of its bar");
                    }
                }
                ribbon.SelectedRibbonTabItem = (DevComponents.DotNetBar.RibbonTabItem)TaltaNoApp.Get(app.Main, "cadEdit");
            });
        }

        /// <summary>The program restarted through its own CloseApplication with this command line; Program.Main opens the new window.</summary>
        void RestartWith(string argument)
        {
            string[] args = Environment.GetCommandLineArgs();
            Form old = app.Main;
            mono_runtime_set_main_args(2, new[] { TaltaNoApp.Asm.Location, argument });
            try
            {
                app.Do(() => TaltaNoApp.Call(app.Main, "CloseApplication", true, true, true));
                Form main = null;
                for (int i = 0; i < 600 && main == null; i++)
                {
                    Thread.Sleep(100);
                    try { main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is RalneVo.TaltaNo.FormMain && f != old && f.Visible); }
                    catch (InvalidOperationException) { }
                }
                Assert.NotNull(main);
                TaltaNoApp.Set(app, "Main", main);
                UndoTests.Idle(app);
            }
            finally { mono_runtime_set_main_args(args.Length, args); }
        }

        [Fact]
        public void FileOnTheCommandLineIsOpenedAtStart()
        {
            string path = PieceFile("c7k1_cmdline.xml");
            RestartWith(path);
            Assert.True(app.Do(() => (bool)TaltaNoApp.Get(Common("mCadPiece"), "IsPiece")));
            Assert.Equal(path, (string)Common("m_PrgPathName"));
        }

        // J14: "//" starts the command-file watcher on <report folder>\CadCommnad.$$$ (its tool tip reads
        // the watcher's three states).
        [Fact]
        public void DoubleSlashStartsTheWatcher()
        {
            try
            {
                RestartWith("//");
                Assert.True((bool)Common("mWatcherCommand"));
                Assert.NotNull(Common("mWatcher"));
                string file = (string)Common("mWatcherFile");
                Assert.Equal("CadCommnad.$$$", Path.GetFileName(file));
                Assert.True(File.Exists(file));
            }
            finally { app.Do(() => TaltaNoApp.Call(TaltaNoApp.CommonSet, "HandleWatcher", true, "")); }
        }

        [Fact]
        public void DroppedFileIsOpened()
        {
            string path = PieceFile("c7k1_dropped.xml");
            app.Command("idFileClose");
            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            app.Do(() => TaltaNoApp.Call(app.Main, "FormMain_DragDrop", app.Main, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)));
            Assert.True(app.Do(() => (bool)TaltaNoApp.Get(Common("mCadPiece"), "IsPiece")));
            Assert.Equal(path, (string)Common("m_PrgPathName"));
        }
    }
}
