using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ISOCNC.Param;
using RalneVo.Base.AlbatrosOLEInterface;
using Xunit;

namespace Suite.Tests.IsoConfig
{
    /// <summary>
    /// 019 ISOCNC.Param: the outfit editor reading heads, tool holders and tools from a module's
    /// ISOCNCGroupsList*.xml files, saving a change through its save button, and the picture chooser.
    /// </summary>
    [Collection("WinForms and registry")]
    public class OutfitEditorTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        static void Touch(Control button)
        {
            var args = new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) };
            typeof(Control).GetMethod("OnMouseDown", Private).Invoke(button, args);
            typeof(Control).GetMethod("OnMouseUp", Private).Invoke(button, args);
        }

        /// <summary>An installation whose System folder holds the language file and module 1's CONFIG folder the outfit files.</summary>
        static string Install()
        {
            string root = IsoConfigTests.Install();
            string config = Path.Combine(root, "Mod.1", "CONFIG");
            Directory.CreateDirectory(config);
            foreach (string file in Directory.GetFiles(IsoConfigTests.Shipped, "ISOCNCGroupsList*.xml"))
                File.Copy(file, Path.Combine(config, Path.GetFileName(file)));
            File.Copy(Path.Combine(IsoConfigTests.Shipped, "ISOCNC.Param.xlng"), Path.Combine(root, "System", "ISOCNC.Param.xlng"));
            return root;
        }

        static ISOOutfitPar Open()
        {
            var par = new ISOOutfitPar();
            par.LoadDataFromOutfitFiles(new ModuleIndex(1));
            return par;
        }

        [Fact]
        public void EditorLoadsHeadsHoldersAndToolsFromTheModuleFilesAndSavesAChangedTool()
        {
            string root = Install();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                using (ISOOutfitPar par = Open())
                {
                    Assert.Equal(2, par.Heads.Count);
                    Assert.Equal(250.0, par.Heads[2].Offsets.Y);
                    Assert.Null(par.Heads[3]);
                    Assert.Equal(1, par.ToolHolders.Count);
                    Assert.Equal(-50.0, par.ToolHolders[1].Offsets.Z);
                    Assert.Equal(2, par.Tools.Count);
                    Assert.Equal(8.0, par.Tools[1].Diameter);
                    Assert.Equal(95.5, par.Tools[2].Length);
                    Assert.Null(par.Tools[7]);

                    var tree = Field<TreeView>(Field<object>(par, "toolsDataManager"), "treeMaster");
                    Assert.Equal(new[] { "Drill 8", "Mill 12" }, tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                    par.ToolsGroups.GetInstance("30000", "30001", 2).AddParameterContentValue("Length", (object)100.25);
                    ISOOutfitPar.ParametricType saved = ISOOutfitPar.ParametricType.eHead;
                    par.SaveOutfitCmd += type => saved = type;
                    Touch(Field<Control>(Field<object>(par, "toolsDataManager"), "btnRefresh"));
                    Assert.Equal(ISOOutfitPar.ParametricType.eTool, saved);
                }
                using (ISOOutfitPar par = Open())
                {
                    Assert.Equal(100.25, par.Tools[2].Length);
                    Assert.Equal(120.0, par.Tools[1].Length);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EditorMakesEmptyOutfitFilesWhereTheModuleHasNone()
        {
            string root = IsoConfigTests.Install();
            File.Copy(Path.Combine(IsoConfigTests.Shipped, "ISOCNC.Param.xlng"), Path.Combine(root, "System", "ISOCNC.Param.xlng"));
            Directory.CreateDirectory(Path.Combine(root, "Mod.1", "CONFIG"));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                using (ISOOutfitPar par = Open())
                {
                    Assert.Equal(0, par.ToolHoldersGroups.Count);
                    Assert.Equal(0, par.Tools.Count);
                    Assert.True(File.Exists(Path.Combine(root, "Mod.1", "CONFIG", "ISOCNCGroupsListRemoved.xml")));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PictureChooserListsTheImagesOfItsFolderAndReturnsTheChosenOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i2_grf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var bitmap = new System.Drawing.Bitmap(4, 4))
            {
                bitmap.Save(Path.Combine(folder, "drill.png"), System.Drawing.Imaging.ImageFormat.Png);
                bitmap.Save(Path.Combine(folder, "mill.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            }
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "-");
            using (var chooser = new ImgChooser(folder))
            {
                string[] listed = null;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                int ticks = 0;
                timer.Tick += delegate
                {
                    if (++ticks > 50)   // no hang: after 5 s every box and the chooser close
                    {
                        timer.Stop();
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != chooser).ToArray()) form.Close();
                        chooser.Close();
                    }
                    if (listed != null || !chooser.Visible) return;
                    ListView list = Field<ListView>(chooser, "lvRelevantFiles");
                    listed = list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "mill.bmp").Selected = true;
                    typeof(Control).GetMethod("OnClick", Private).Invoke(Field<Control>(chooser, "btnOk"), new object[] { EventArgs.Empty });
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, chooser.ShowDialog());
                timer.Dispose();
                Assert.Equal(new[] { "drill.png", "mill.bmp" }, listed);
                Assert.Equal(Path.Combine(folder, "mill.bmp"), chooser.FileChoose);
            }
        }
    }
}
