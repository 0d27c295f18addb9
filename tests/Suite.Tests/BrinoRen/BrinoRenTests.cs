using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.BrinoRen.v2;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;
using Xunit;

namespace Suite.Tests.BrinoRen
{
    /// <summary>
    /// RalbeNia reads prinefen.ini once: each test runs in a new application domain whose folder
    /// holds the assemblies and an ini that puts the installation (SYSTEM\PLAIN, SYSTEM\TECNO) in
    /// that folder.
    /// </summary>
    public class BrinoRenTests
    {
        private static void Run(CrossAppDomainDelegate job, Action<AppDomain> check)
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(dir => "[prinefen]\r\nBin=" + dir + "\r\n[PARAMETER]\r\nPROGPARAMETER=7\r\n", job, check, typeof(TecParameter), typeof(CPlainData));
        }

        /// <summary>Machine 0 with its field stops N, A, T, M along X.</summary>
        private static void SaveMachine(double n, double a, double t, double m)
        {
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[1];
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[0].NField.OffSetX = n;
            tec.ParMachine[0].Fields[0].AField.OffSetX = a;
            tec.ParMachine[0].Fields[0].TField.OffSetX = t;
            tec.ParMachine[0].Fields[0].MField.OffSetX = m;
            tec.Save();
        }

        private static string PlanFile()
        {
            return RalbeNia.GetDirPlain() + "\\PLAIN32.PAR";
        }

        private static void SaveAndLoadMachineParameters()
        {
            AppDomain d = AppDomain.CurrentDomain;
            d.SetData("loadedWithoutFile", new TecParameter().Load());
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[1];
            tec.ParMachine[0].Fields = new FieldsStruct[2];
            tec.ParMachine[0].Fields[1].MField.OffSetY = -12.25;
            tec.ParMachine[0].Fields[1].MField.FieldKind = FieldKindEnum.Above;
            tec.ParMachine[0].Fields[1].YField = 1;
            tec.ParMachine[0].ParHead = new ParHeadStruct[2];
            tec.ParMachine[0].ParHead[1].Offs0Z = 310.5;
            tec.ParMachine[0].DefaultAir.FreeSpaceUnderPod = 45;
            tec.ParMachine[0].Speed.MaxRPMRouter = 24000;
            tec.ParCorrector = new ParCorrectorStruct[1];
            tec.ParCorrector[0].Corrector = new CorrectorStruct[3];
            tec.ParCorrector[0].Corrector[2].RelativeSpindle = 1;
            tec.ParCorrector[0].Spindle = new ElectroSpindleStruct[1];
            tec.ParCorrector[0].Spindle[0].CustParam = new double[] { 0.1, 2 };
            tec.Save();

            TecParameter back = new TecParameter();
            d.SetData("loaded", back.Load());
            ParMachineStruct machine = back.GetParMachine(0);
            d.SetData("fields", machine.Fields.Length);
            d.SetData("offsetY", machine.Fields[1].MField.OffSetY);
            d.SetData("kind", machine.Fields[1].MField.FieldKind == FieldKindEnum.Above);
            d.SetData("yField", machine.Fields[1].YField);
            d.SetData("headZ", machine.GetParHead(1).Offs0Z);
            d.SetData("freeSpace", machine.DefaultAir.FreeSpaceUnderPod);
            d.SetData("rpm", machine.Speed.MaxRPMRouter);
            d.SetData("spindle", back.GetParCorrector(0).GetCorrector(2).RelativeSpindle);
            d.SetData("custParam", back.ParCorrector[0].GetSpindle(0).CustParam);
            d.SetData("progParameter", RalbeNia.GetProgParameter());
        }

        [Fact]
        public void MachineParametersAreSavedInTheTechnologyFolderAndLoadedBack()
        {
            Run(SaveAndLoadMachineParameters, d =>
            {
                Assert.Equal(false, d.GetData("loadedWithoutFile"));
                Assert.Equal(true, d.GetData("loaded"));
                Assert.Equal(2, d.GetData("fields"));
                Assert.Equal(-12.25, d.GetData("offsetY"));
                Assert.Equal(true, d.GetData("kind"));
                Assert.Equal(1, d.GetData("yField"));
                Assert.Equal(310.5, d.GetData("headZ"));
                Assert.Equal(45.0, d.GetData("freeSpace"));
                Assert.Equal(24000, d.GetData("rpm"));
                Assert.Equal((short)1, d.GetData("spindle"));
                Assert.Equal(new double[] { 0.1, 2 }, (double[])d.GetData("custParam"));
                // Saving tells the other programs that the technology changed.
                Assert.Equal(8L, d.GetData("progParameter"));
            });
        }

        private static void BuildAndReadBackThePlan()
        {
            AppDomain d = AppDomain.CurrentDomain;
            SaveMachine(10, 3000, 3100, 6000);
            d.SetData("built", new CPlainData().LoadFile());
            d.SetData("written", File.Exists(PlanFile()));

            CPlainData plan = new CPlainData();
            d.SetData("read", plan.LoadFile());
            CPlainData.StructRailPlan data = plan.GetPlainData();
            d.SetData("rails", plan.GetRailNumber());
            d.SetData("maxPod", plan.GetMaxPod());
            d.SetData("fieldType", plan.GetFieldType().ToString());
            d.SetData("railLength", data.Traverse[5].DimYTraversa);
            d.SetData("parking", data.Traverse[5].AreaParcheggio);
            d.SetData("podUpColour", data.Colori.ColoreVentoseUp);
            d.SetData("inf1", data.Macchina.LimiteInfArea1);
            d.SetData("sup1", data.Macchina.LimiteSupArea1);
            d.SetData("inf2", data.Macchina.LimiteInfArea2);
            d.SetData("sup2", data.Macchina.LimiteSupArea2);
            d.SetData("maxY", plan.GetMaxYfield());
        }

        [Fact]
        public void WithoutAPlanFileTheDefaultPlanIsBuiltFromTheFieldStopsWrittenAndReadBack()
        {
            Run(BuildAndReadBackThePlan, d =>
            {
                Assert.Equal(true, d.GetData("built"));
                Assert.Equal(true, d.GetData("written"));
                Assert.Equal(true, d.GetData("read"));
                Assert.Equal((short)6, d.GetData("rails"));
                Assert.Equal((short)4, d.GetData("maxPod"));
                Assert.Equal("AREADOPPIA", d.GetData("fieldType"));
                Assert.Equal(1500.0, d.GetData("railLength"));
                Assert.Equal((short)4, d.GetData("parking"));
                Assert.Equal(255, d.GetData("podUpColour"));
                // Stops plus or minus the rail's 40 clearance and 160 width.
                Assert.Equal(50.0, d.GetData("inf1"));
                Assert.Equal(2800.0, d.GetData("sup1"));
                Assert.Equal(3140.0, d.GetData("inf2"));
                Assert.Equal(5800.0, d.GetData("sup2"));
                Assert.Equal(1500.0, d.GetData("maxY"));
            });
        }

        private static void EditRailsAndSave()
        {
            AppDomain d = AppDomain.CurrentDomain;
            SaveMachine(0, 2500, 0, 2500);
            CPlainData plan = new CPlainData();
            plan.LoadFile();
            string builder = RalbeNia.GetDirPlain() + CPlainData.DEFAULTBUILDER;
            File.WriteAllText(builder, "<Bench Row=\"1\" />");
            File.WriteAllText(RalbeNia.GetDirPlain() + "\\BuilderBenchOld.xml", "older");

            CPlainData.RecParametricaTraverse[] rails = plan.GetPlainData().Traverse;
            rails[0].IngombroXneg = 55;
            rails[0].DimXTraversa = 200;
            plan.SetRailData(ref rails);
            d.SetData("modified", plan.IsModified());
            d.SetData("builderLeft", File.Exists(builder));
            d.SetData("old", File.ReadAllText(RalbeNia.GetDirPlain() + "\\BuilderBenchOld.xml"));
            d.SetData("saved", plan.WriteFile());

            CPlainData back = new CPlainData();
            back.LoadFile();
            d.SetData("width", back.GetPlainData().Traverse[0].DimXTraversa);
            d.SetData("inf1", back.GetPlainData().Macchina.LimiteInfArea1);
            d.SetData("fieldType", back.GetFieldType().ToString());
        }

        [Fact]
        public void EditedRailsAreSavedAndReadBackAndTheDefaultLayoutIsSetAside()
        {
            Run(EditRailsAndSave, d =>
            {
                Assert.Equal(true, d.GetData("modified"));
                Assert.Equal(false, d.GetData("builderLeft"));
                Assert.Equal("<Bench Row=\"1\" />", d.GetData("old"));
                Assert.Equal(true, d.GetData("saved"));
                Assert.Equal(200.0, d.GetData("width"));
                Assert.Equal(55.0, d.GetData("inf1"));
                Assert.Equal("AREAUNICA", d.GetData("fieldType"));
            });
        }

        private static void SavePodsAndReadBack()
        {
            AppDomain d = AppDomain.CurrentDomain;
            SaveMachine(0, 2500, 0, 2500);
            CPlainData plan = new CPlainData();
            plan.LoadFile();
            CPlainData.RecParametricaVentose[] pods = plan.GetPlainData().Ventose;
            pods[0].Initialize();
            pods[1].Initialize();
            pods[1].DimxVentosa = 120;
            plan.SetPodData(ref pods);
            Timer shut = new Timer { Interval = 100 };   // closes the box a failed write or read shows
            shut.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().ToArray()) box.Close(); };
            shut.Start();
            d.SetData("saved", plan.WriteFile());

            CPlainData back = new CPlainData();
            d.SetData("loaded", back.LoadFile());
            shut.Dispose();
            d.SetData("dimX", back.GetPlainData().Ventose[1].DimxVentosa);
            d.SetData("podUpColour", back.GetPlainData().Colori.ColoreVentoseUp);
        }

        [Fact]
        public void InitialisedPodsAreSavedAndReadBackInTheirPlaces()
        {
            Run(SavePodsAndReadBack, d =>
            {
                Assert.Equal(true, d.GetData("saved"));
                Assert.Equal(true, d.GetData("loaded"));
                Assert.Equal(120.0, d.GetData("dimX"));
                Assert.Equal(255, d.GetData("podUpColour"));
            });
        }

        private static void LoadABadHeader()
        {
            AppDomain d = AppDomain.CurrentDomain;
            SaveMachine(10, 3000, 3100, 6000);
            new CPlainData().LoadFile();
            byte[] bytes = File.ReadAllBytes(PlanFile());
            bytes[1] = (byte)'X';
            File.WriteAllBytes(PlanFile(), bytes);

            string shown = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
                if (box == null) return;
                timer.Stop();
                // The message box keeps its text in a private field.
                shown = string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                box.Close();
            };
            timer.Start();
            d.SetData("loaded", new CPlainData().LoadFile());
            timer.Dispose();
            d.SetData("shown", shown);
        }

        [Fact]
        public void APlanFileWithAnotherHeaderIsRefusedWithAMessage()
        {
            Run(LoadABadHeader, d =>
            {
                Assert.Equal(false, d.GetData("loaded"));
                Assert.Contains("Invalid Plain32.par !", (string)d.GetData("shown"));
            });
        }

        [Fact]
        public void PodPositionsAreSavedAsXmlAndLoadedBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "Bench" + Guid.NewGuid().ToString("N") + ".xml");
            CPlainData plan = new CPlainData();
            BenchPosition bench = new BenchPosition();
            bench.Rails[0].ingombroX = 240;
            bench.Rails[0].larghezza = 160;
            bench.Rails[0].xTraversa = 512.5;
            bench.Rails[0].numVentose = 2;
            bench.Rails[0].Pods[1].TipoVentosa = 3;
            bench.Rails[0].Pods[1].Parcheggio = 1;
            bench.Rails[0].Pods[1].Rotazione = 90;
            bench.Rails[0].Pods[1].QuotaYVentosa = 120.5;
            bench.Rails[2].ingombroX = 240;
            bench.Rails[2].xTraversa = 900;
            try
            {
                Assert.True(plan.SaveBench(file, bench, 4, 2));
                BenchPosition back = new BenchPosition();
                back.Rails[1].xTraversa = 77;   // rail 2 has no footprint, so it is not in the file
                Assert.True(plan.LoadBench(file, ref back));
                Assert.Equal(512.5, back.Rails[0].xTraversa);
                Assert.Equal(160.0, back.Rails[0].larghezza);
                Assert.Equal((short)2, back.Rails[0].numVentose);
                Assert.Equal((short)3, back.Rails[0].Pods[1].TipoVentosa);
                Assert.Equal((short)1, back.Rails[0].Pods[1].Parcheggio);
                Assert.Equal(90.0, back.Rails[0].Pods[1].Rotazione);
                Assert.Equal(120.5, back.Rails[0].Pods[1].QuotaYVentosa);
                Assert.Equal(77.0, back.Rails[1].xTraversa);
                Assert.Equal(900.0, back.Rails[2].xTraversa);
                Assert.False(plan.LoadBench(file + ".missing", ref back));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
