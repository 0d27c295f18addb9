using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ISOCNC.ISOFileManagement;
using RalneVo.Base.RCPControls;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.IsoControls
{
    /// <summary>011 ISOCNC.ISOFileManagement: the ISO program viewer and file manager of the operator
    /// program, driven through their touch buttons and dialogs.</summary>
    [Collection("WinForms and registry")]
    public class IsoFileManagementTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        internal static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Private);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        internal static void Touch(Control button)
        {
            var args = new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) };
            typeof(Control).GetMethod("OnMouseDown", Private).Invoke(button, args);
            typeof(Control).GetMethod("OnMouseUp", Private).Invoke(button, args);
        }

        /// <summary>Runs action; when a form of type T is up, hands it to onShown.</summary>
        internal static void WhenShown<T>(Action<T> onShown, Action action) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += delegate
            {
                T shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (shown == null) { if (++ticks > 100) timer.Stop(); return; }
                timer.Stop();
                onShown(shown);
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
        }

        /// <summary>A product folder with User\part.iso, made the RalbeNia product folder.</summary>
        static string Product()
        {
            string root = Path.Combine(Path.GetTempPath(), "i3_iso_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Product", "User"));
            File.WriteAllText(Path.Combine(root, "Product", "User", "part.iso"), "N10 G0 X0 Y0\r\nN20 G1 X100 F2000\r\nN30 M30\r\n");
            File.WriteAllText(Path.Combine(root, "prinefen.ini"), "[prinefen]\r\nBin=" + root + "\r\nDirProd=" + Path.Combine(root, "Product") + "\r\n");
            RalbeNia.ChangeRalbeNiaDirectory(root);
            return root;
        }

        static string[] Texts(RalneVo.Base.ScintillaNET.SimpleLinesCollection c) { return c.Select(l => l.Text).ToArray(); }

        [Fact]
        public void AnISOFileIsOpenedThroughTheFileDialog()
        {
            string root = Product();
            using (var form = new Form())
            {
                var manager = new ISOFileManager(false);
                form.Controls.Add(manager);
                form.Show();
                string opened = null;
                manager.OpenISOFileChanged += (s, e) => opened = manager.OpenISOFilePath;

                WhenShown<RCPManageFileDialog>(dialog =>
                {
                    ListView list = Field<ListView>(dialog, "filesAndFolderDisplayerLV");
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "part.iso").Selected = true;
                    Touch(Field<Control>(dialog, "btnDone"));
                }, () => Touch(Field<Control>(manager, "openFileFolderButton_")));

                Assert.NotNull(opened);
                Assert.Equal("part.iso", Path.GetFileName(opened.Replace('\\', '/')));
                Assert.Equal(new[] { "N10 G0 X0 Y0", "N20 G1 X100 F2000", "N30 M30" }, Texts(manager.ISOLines));
                Assert.False(manager.FileModified);
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void TheExecutingLineIsFollowedAndTheProgramCannotBeReloadedMeanwhile()
        {
            string root = Product();
            using (var form = new Form())
            {
                var lines = new ISOLinesManager();
                form.Controls.Add(lines);
                form.Show();
                lines.LoadISOFile(Path.Combine(root, "Product", "User", "part.iso"));
                int executing = -1;
                lines.ExecutionLineChanged += (s, e) => executing = e.NewELI;

                lines.Mode = InteractionMode.TotallyBound;
                lines.ExecutionISOLineIndex = 2;
                Assert.Equal(2, executing);
                Assert.Equal(2, lines.ExecutionISOLineIndex);
                Assert.Throws<ISOLinesManager.ActionNotAllowedForCurrentInteractionModeException>(
                    () => lines.LoadISOFile(Path.Combine(root, "Product", "User", "part.iso")));
            }
            Directory.Delete(root, true);
        }
    }
}
