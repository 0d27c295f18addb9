using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Bratelix.Algoritmic.v2;
using CustomTecno;
using ObmeVan;
using RalneVo.ClassLibraries;
using RalneVo.GLOutfit.v2;
using RalneVo.Tecno.v2;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.Bratelix
{
    [Collection("ObmeVan")]
    public partial class ObmeVanTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ObmeVan" + Guid.NewGuid().ToString("N"));

        public ObmeVanTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Plain"));
            mGlobals.SysFolder = dir;
            mGlobals.ReadParameters();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Runs act once the dialog that find returns is up, then waits for open (which shows it) to return.</summary>
        private static void WhileOpen(Func<Form> find, Action<Form> act, Action open)
        {
            Timer timer = new Timer { Interval = 50 };
            Stopwatch watch = Stopwatch.StartNew();
            timer.Tick += (s, e) =>
            {
                Form form = find();
                if (form != null && form.Visible)
                {
                    timer.Stop();
                    act(form);
                }
                else if (watch.ElapsedMilliseconds > 10000)
                {
                    timer.Stop();
                    if (form != null) form.Close();
                }
            };
            timer.Start();
            open();
            timer.Dispose();
        }

        /// <summary>The setup window opened from the main menu shows the parameters and saves what is typed, zeros as defaults.</summary>
        [Fact]
        public void SetupWindowEditsAndSavesParameters()
        {
            mGlobals.myPars.dYStepSearch = 3;
            using (frmMain main = new frmMain())
            {
                main.Show();
                string shown = null;
                WhileOpen(() => mGlobals.myfrmSetup, f =>
                {
                    frmSetup setup = (frmSetup)f;
                    shown = setup.flGrid.Cell(1, 2).Text;
                    setup.flGrid.Cell(2, 2).Text = "12";
                    setup.flGrid.Cell(7, 2).Text = "0";
                    setup.flGrid.Cell(11, 2).Text = "3";
                    setup.Ok.PerformClick();
                }, main.OpenSetup);
                Assert.Equal("3", shown);
            }
            mGlobals.myPars = null;
            mGlobals.ReadParameters();
            Assert.Equal(12, mGlobals.myPars.dXStepSearch);
            Assert.Equal(5, mGlobals.myPars.dDistBlades);
            Assert.Equal(3, mGlobals.myPars.HandLoadingPosition);
        }

        /// <summary>The editor opened from the main menu shows the user code and writes it to the code file.</summary>
        [Fact]
        public void EditorSavesUserCode()
        {
            mGlobals.iPasswordLevel = 1;
            mGlobals.sUserCodeFile = "' old";
            string shown = null;
            using (frmMain main = new frmMain())
            {
                main.Show();
                WhileOpen(() => mGlobals.myfrmEditor, f =>
                {
                    frmEditor editor = (frmEditor)f;
                    shown = editor.CodeEditorControl.Document.Text;
                    Assert.False(editor.CheckTechCode.Enabled);
                    editor.CodeEditorControl.Document.Text = "' new";
                    editor.Ok.PerformClick();
                }, main.OpenEditor);
            }
            Assert.Equal("' old", shown);
            Assert.Equal("' new", File.ReadAllText(Path.Combine(dir, "Plain", "CustomCode.vb")));
            Assert.Equal("' new", mGlobals.sUserCodeFile);
        }

        private static frmExcelTools OpenExcelTools()
        {
            foreach (Form f in Application.OpenForms)
                if (f is frmExcelTools) return (frmExcelTools)f;
            return null;
        }

        /// <summary>The tool export writes each tool with its toolID; the import reads changed ids back into the tool hash.</summary>
        [Fact]
        public void ToolsExportedAndImported()
        {
            mGlobals.WoodTech = new TecnoManager();
            mGlobals.WoodTech.Tools.Tools.Add(MakeTool("D10", 1001.0));
            string sheet = Path.Combine(dir, "Plain", "Tools.txt");
            using (frmMain main = new frmMain())
            {
                main.Show();
                WhileOpen(OpenExcelTools, f => ((frmExcelTools)f).ExportTools.PerformClick(), main.ExcelTools);
                Assert.Equal("D10\t1001", File.ReadAllText(sheet).Trim());
                File.WriteAllText(sheet, "D10\t2002\r\n");
                WhileOpen(OpenExcelTools, f => ((frmExcelTools)f).ImportTools.PerformClick(), main.ExcelTools);
            }
            Assert.Equal(2002.0, ((Tool)mGlobals.WoodDbToolHash["D10"])["toolID"].Value);
        }

        private static Tool MakeTool(string key, object id)
        {
            Tool tool = new Tool { Key = key };
            tool["toolID"] = new ToolField("toolID", id);
            return tool;
        }

        /// <summary>Two outfits give the chain of single tool moves from the first to the second.</summary>
        [Fact]
        public void OutfitChangeSequenceComputed()
        {
            mGlobals.WoodTech = new TecnoManager();
            mGlobals.WoodDbToolHash = new Hashtable { { "D10", MakeTool("D10", 1001.0) }, { "D20", MakeTool("D20", 1002.0) } };
            mGlobals.myPars.HandLoadingPosition = -1;
            mGlobals.ConfigurationsOk = false;
            string[] start = { "D10", "", "D20" };
            string[] final = { "", "D10", "D20" };
            for (int i = 0; i < 3; i++)
            {
                mGlobals.WoodTech.Outfits[1].SetToolName(0, i, start[i]);
                mGlobals.WoodTech.Outfits[2].SetToolName(0, i, final[i]);
            }
            OutfitPicture picture = new OutfitPicture();
            picture.LoadStartingOutfit(1);
            picture.LoadFinalOutfit(2);
            string err = "";
            picture.ComputeOutfit(ref err);
            Assert.Equal("", err);
            Assert.Single(mGlobals.ChangingSequence);
            Assert.Equal(1001, mGlobals.ChangingSequence[0].ToolId);
            Assert.Equal(1, mGlobals.ChangingSequence[0].FromPosition);
            Assert.Equal(2, mGlobals.ChangingSequence[0].ToPosition);

            // A tool the data base does not know stops the computation with its name.
            mGlobals.WoodTech.Outfits[2].SetToolName(0, 2, "D99");
            mGlobals.ConfigurationsOk = false;
            picture = new OutfitPicture();
            picture.LoadStartingOutfit(1);
            picture.LoadFinalOutfit(2);
            picture.ComputeOutfit(ref err);
            Assert.EndsWith("D99", err);
        }

        /// <summary>With no dongle the key check refuses: no key, nothing opened.</summary>
        [Fact]
        public void KeyCheckRefusesWithoutDongle()
        {
            using (frmMain main = new frmMain())
                main.CheckOptions();
            Assert.False(mGlobals.myInterfaceKey.ReadHaspKey());
            Assert.False(mGlobals.myInterfaceKey.AllOpen);
            Assert.DoesNotContain(true, mGlobals.myInterfaceKey.KeySW);
        }

        /// <summary>
        /// CanDropTool reads the technology of the installation: a tool of the current outfit may be
        /// dropped at a tool change, one outside it is refused; below 200 no check is made.
        /// </summary>
        [Fact]
        public void CanDropToolOnASmallTechnology()
        {
            IniDomain.Run(d => "[prinefen]\r\nBin=" + d + "\r\n", DropJob, domain =>
                Assert.Equal("True|False|True|1002", (string)domain.GetData("result")),
                typeof(CustomOutfArc), typeof(ToolsManagement), typeof(Tool), typeof(OutfitModel), typeof(clParameters),
                typeof(FlexCell.Grid), typeof(RemotableObjects.frmRCleint), typeof(global::Bratelix.RemoteKey.BratelixRemoteKey),
                typeof(CncBoardNet.HaspKey), typeof(RalneVo.GplIpc.v2.GplIpc), typeof(RalneVo.ProgList.v2.ProgList), typeof(Xunit.Assert));
        }

        private static void DropJob()
        {
            string tecno = RalbeNia.GetDirTecno();
            Directory.CreateDirectory(tecno);
            File.WriteAllText(tecno + "\\Tools.xml", "<Tools><Tool Key=\"D10\"><Field Name=\"toolID\" Value=\"1001\" /></Tool><Tool Key=\"D20\"><Field Name=\"toolID\" Value=\"1002\" /></Tool></Tools>");
            File.WriteAllText(tecno + "\\Outfits.xml", "<Outfits><Outfit Number=\"1\"><Position Head=\"0\" Index=\"0\" Tool=\"D10\" /></Outfit></Outfits>");
            DBTools tools = new DBTools();
            tools.Load();
            OutfitCollection outfits = new OutfitCollection();
            outfits.Load();
            string err = "";
            bool inOutfit = CustomOutfArc.CanDropTool(tools, outfits[1], new OutfitModel.Spindle { Number = 201 }, MakeTool("D10", 1001), ref err);
            bool outside = CustomOutfArc.CanDropTool(tools, outfits[1], new OutfitModel.Spindle { Number = 201 }, MakeTool("D20", 1002), ref err);
            string refusal = err;
            bool noChange = CustomOutfArc.CanDropTool(tools, outfits[1], new OutfitModel.Spindle { Number = 5 }, MakeTool("D20", 1002), ref err);
            IniDomain.Set("result", inOutfit + "|" + outside + "|" + noChange + "|" + refusal.Substring(refusal.LastIndexOf(' ') + 1));
        }
    }
}
