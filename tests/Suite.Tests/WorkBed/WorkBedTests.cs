using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using RalneVo.ClassLibraries;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.WorkBed
{
    public class WorkBedTests
    {
        /// <summary>
        /// RalbeNia reads prinefen.ini once: the job runs in a new application domain whose folder
        /// holds the assemblies and an ini that puts the installation (SYSTEM\PLAIN) in that folder.
        /// </summary>
        private static void Run(CrossAppDomainDelegate job, Action<AppDomain> check)
        {
            Suite.Tests.ClassLibraries.IniDomain.Run(dir => "[prinefen]\r\nBin=" + dir + "\r\n", job, check, typeof(BenchData));
        }

        private static void SaveAndLoadBench()
        {
            AppDomain d = AppDomain.CurrentDomain;
            BenchData bench = new BenchData();
            d.SetData("loadedWithoutFile", bench.Load());
            bench.GlobalBenchParameters.RailsNumber_SA = 3;
            bench.GlobalBenchParameters.RouterTable_TR = true;
            bench.GlobalBenchParameters.LimitMinPod = new double[] { 5, 7.5 };
            bench.GlobalBenchParameters.VacuumHoleCountInX = 2;
            bench.GlobalBenchParameters.SetVacuumHoleXPosition(1, 850.25);
            bench.RailsParameters = new RailParameters[] { new RailParameters(), new RailParameters() };
            bench.RailsParameters[1].Length = 160;
            bench.RailsParameters[1].ParkingArea = ParkingAreaMode.Dx;
            bench.RailsParameters[1].StopsPosition = StopPositionMode.Right;
            bench.RailsParameters[1].InvertYDisplay = true;
            bench.PodsParameters = new PodParameters[] { new PodParameters() };
            bench.PodsParameters[0].Name = "P120";
            bench.PodsParameters[0].BaseXOffset = -2.5;
            bench.PodsParameters[0].PodRotation = PodRotationMode.Complete;
            bench.PodsParameters[0].Turnbuckle = true;
            bench.PodsParameters[0].ColorArbor = Color.FromArgb(128, 10, 20, 30);
            d.SetData("saved", bench.Save());

            BenchData back = new BenchData();
            d.SetData("loaded", back.Load());
            d.SetData("railsSA", back.GlobalBenchParameters.RailsNumber_SA);
            d.SetData("routerTR", back.GlobalBenchParameters.RouterTable_TR);
            d.SetData("limitMin", back.GlobalBenchParameters.LimitMinPod);
            d.SetData("hole", back.GlobalBenchParameters.GetVacuumHoleXPosition(1));
            d.SetData("rails", back.RailsParameters.Length);
            d.SetData("railLength", back.GetRailParameters(1).Length);
            d.SetData("parking", back.GetRailParameters(1).ParkingArea == ParkingAreaMode.FieldR);
            d.SetData("stops", back.GetRailParameters(1).StopsPosition.ToString());
            d.SetData("invertY", back.GetRailParameters(1).InvertYDisplay);
            d.SetData("pods", back.PodsParameters.Length);
            d.SetData("podName", back.GetPodParameters(0).Name);
            d.SetData("baseX", back.GetPodParameters(0).BaseXOffset);
            d.SetData("rotation", back.GetPodParameters(0).PodRotation == PodRotationMode.RotationFree);
            d.SetData("turnbuckle", back.GetPodParameters(0).Turnbuckle);
            d.SetData("arbor", back.GetPodParameters(0).ColorArbor.ToArgb());
        }

        [Fact]
        public void ABenchIsSavedInThePlainFolderAndLoadedBackWithItsRailsAndPods()
        {
            Run(SaveAndLoadBench, d =>
            {
                Assert.Equal(false, d.GetData("loadedWithoutFile"));
                Assert.Equal(true, d.GetData("saved"));
                Assert.Equal(true, d.GetData("loaded"));
                Assert.Equal((short)3, d.GetData("railsSA"));
                Assert.Equal(true, d.GetData("routerTR"));
                Assert.Equal(new double[] { 5, 7.5 }, (double[])d.GetData("limitMin"));
                Assert.Equal(850.25, d.GetData("hole"));
                Assert.Equal(2, d.GetData("rails"));
                Assert.Equal(160.0, d.GetData("railLength"));
                Assert.Equal(true, d.GetData("parking"));
                Assert.Equal("Right", d.GetData("stops"));
                Assert.Equal(true, d.GetData("invertY"));
                Assert.Equal(1, d.GetData("pods"));
                Assert.Equal("P120", d.GetData("podName"));
                Assert.Equal(-2.5, d.GetData("baseX"));
                Assert.Equal(true, d.GetData("rotation"));
                Assert.Equal(true, d.GetData("turnbuckle"));
                Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), d.GetData("arbor"));
            });
        }

        [Fact]
        public void ABenchLayoutFileGivesTheRailAndPodPositions()
        {
            string file = Path.Combine(Path.GetTempPath(), "BuilderBench" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file,
                "<?xml version=\"1.0\"?>\r\n<Bench Row=\"1\">\r\n" +
                "  <Rail Index=\"1\" Encumbrance=\"240\" Width=\"160\" Position=\"512.5\" Pods=\"2\">\r\n" +
                "    <Pod Index=\"1\" Type=\"2\" Approach=\"0\" Degrees=\"0\">100</Pod>\r\n" +
                "    <Pod Index=\"2\" Type=\"3\" Approach=\"1\" Degrees=\"90\">620.5</Pod>\r\n" +
                "  </Rail>\r\n" +
                "  <Rail Index=\"3\" Encumbrance=\"200\" Width=\"120\" Position=\"1500\" Pods=\"0\" />\r\n" +
                "</Bench>\r\n");
            try
            {
                BenchPosition bench = new BenchPosition();
                bench.Rails[1].XRail = 77;   // not in the file
                Assert.True(bench.LoadBench(file, ref bench));
                RailData rail = bench.Rails[0];
                Assert.Equal(512.5, rail.XRail);
                Assert.Equal(160.0, ((RailParameters)rail).Length);
                Assert.Equal(240.0, rail.TotalLength);
                Assert.Equal((short)2, rail.PodCount);
                Assert.Equal(2, rail.Pods[0].PodType);
                Assert.Equal(100.0, rail.Pods[0].YPod);
                Assert.Equal(3, rail.Pods[1].PodType);
                Assert.Equal(90.0, rail.Pods[1].BaseAngle);
                Assert.Equal(620.5, rail.Pods[1].YPod);
                Assert.Equal(77.0, bench.Rails[1].XRail);
                Assert.Equal(1500.0, bench.Rails[2].XRail);
                Assert.Equal(16, bench.Rails.Length);

                File.WriteAllText(file, "<Bench Row=\"1\"><Rail Index=\"17\" Encumbrance=\"1\" Width=\"1\" Position=\"1\" Pods=\"0\" /></Bench>");
                Assert.False(bench.LoadBench(file, ref bench));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
