using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ISOCNC.Param;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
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
        public void HeadEditedInTheGridIsAppliedAndSavedToTheHeadsFile()
        {
            Install();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                using (ISOOutfitPar par = Open())
                {
                    par.IsTouchScreen = false;   // values are typed in the grid, no keyboard window
                    object heads = Field<object>(par, "headsDataManager");
                    var grid = Field<DataGridView>(heads, "dataGridView");
                    Assert.Equal(8, grid.Columns.Count);
                    Assert.Equal("Delta", grid.Columns[6].HeaderText);
                    Touch(Field<Control>(heads, "editButton"));
                    grid[6, 0].Value = 12.5;
                    Touch(Field<Control>(heads, "applyButton"));
                    Assert.Equal(12.5, par.Heads[1].Delta);
                    ISOOutfitPar.ParametricType saved = ISOOutfitPar.ParametricType.eTool;
                    par.SaveOutfitCmd += type => saved = type;
                    Touch(Field<Control>(heads, "saveCmdButton"));
                    Assert.Equal(ISOOutfitPar.ParametricType.eHead, saved);
                }
                using (ISOOutfitPar par = Open())
                {
                    Assert.Equal(12.5, par.Heads[1].Delta);
                    Assert.Equal(250.0, par.Heads[2].Offsets.Y);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EditorTakesTheOutfitBackFromTheControllerMatrices()
        {
            Install();
            string cfg = Path.Combine(Path.GetTempPath(), "i2_alby_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(cfg, "application Name=Albatros32 Version=5.1.0.0 Language=ENU AccessLevel=2 Connected=true Show=1\n" +
                "module Machine Address=1 Connected=true\ngroup Outfit\nsubgroup \"\"\n" +
                "matrix Heads 10 2 double:X double:Y double:Z double:DX double:DY double:DZ double:Delta double:Gamma\n" +
                "matrix Tools 11 2 double:Length double:Diameter\n");
            Albatros32.Machine.Start(cfg);
            var app = new AlbyApplication();
            AlbyConfiguration.MissingElement missing;
            var headsMatrix = (AlbyMatrix)app.Configuration.GetDevice(new AlbyConfigurationDevicePath("0.Outfit.Heads"), out missing);
            var toolsMatrix = (AlbyMatrix)app.Configuration.GetDevice(new AlbyConfigurationDevicePath("0.Outfit.Tools"), out missing);
            headsMatrix[1, "Z"] = -30.0;
            toolsMatrix[1, "Length"] = 77.0;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                using (ISOOutfitPar par = Open())
                {
                    par.UpdateHeadsDataManager(headsMatrix);
                    par.UpdateToolsDataManager(toolsMatrix);
                    Assert.Equal(-30.0, par.Heads[2].Offsets.Z);
                    Assert.Equal(0.0, par.Heads[2].Offsets.Y);
                    Assert.Equal(77.0, par.Tools[2].Length);
                    Assert.Equal(0.0, par.Tools[1].Diameter);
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

        [Fact]
        public void PictureChooserReturnsAPictureOfTheCustomFolderFromThatFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "i60_grf_" + Guid.NewGuid().ToString("N"));
            string custom = Path.Combine(Path.GetTempPath(), "i60_cst_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(custom);
            using (var bitmap = new System.Drawing.Bitmap(4, 4))
            {
                bitmap.Save(Path.Combine(folder, "drill.png"), System.Drawing.Imaging.ImageFormat.Png);
                bitmap.Save(Path.Combine(custom, "saw.png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            using (var chooser = new ImgChooser(folder) { RootCustom = custom })
            {
                chooser.Show();
                ListView list = Field<ListView>(chooser, "lvRelevantFiles");
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "saw.png").Selected = true;
                Assert.Single(list.SelectedItems);   // else OK would stop at its warning box
                typeof(Control).GetMethod("OnClick", Private).Invoke(Field<Control>(chooser, "btnOk"), new object[] { EventArgs.Empty });
                Assert.Equal(DialogResult.OK, chooser.DialogResult);
                Assert.Equal(Path.Combine(custom, "saw.png"), chooser.FileChoose);
            }
        }
    }
}
