using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using RalneVo.Banco.v2;
using RalneVo.Bench3DComponent.v2;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Xunit;

namespace Suite.Tests.BenchViewers
{
    public class BenchTests
    {
        /// <summary>One machine whose first field runs Y positive, its M stop at X 3000.</summary>
        internal static TecParameter Machine()
        {
            TecParameter tec = new TecParameter();
            tec.ParMachine = new ParMachineStruct[1];
            tec.ParMachine[0].Fields = new FieldsStruct[1];
            tec.ParMachine[0].Fields[0].YField = 1;
            tec.ParMachine[0].Fields[0].MField.OffSetX = 3000;
            tec.ParMachine[0].Fields[0].AField.OffSetX = 1500;
            return tec;
        }

        private static PodParameters Pod(string name, double l, double h)
        {
            PodParameters p = new PodParameters();
            p.Name = name;
            p.Length = l;
            p.Height = h;
            p.BaseLength = l;
            p.BaseHeight = h;
            p.PodRotation = PodRotationMode.RotationFree;
            return p;
        }

        /// <summary>Two rails of 100 x 1500 on the bench and one pod type, P1 (type 1).</summary>
        internal static BenchData RailBench()
        {
            BenchData bd = new BenchData();
            bd.GlobalBenchParameters.RailsNumber_SA = 2;
            bd.RailsParameters = new RailParameters[] { new RailParameters(), new RailParameters() };
            foreach (RailParameters r in bd.RailsParameters)
            {
                r.Length = 100;
                r.Height = 1500;
            }
            bd.PodsParameters = new PodParameters[] { Pod("P1", 120, 80) };
            return bd;
        }

        internal static BenchPosition Layout()
        {
            BenchPosition pos = new BenchPosition();
            pos.Rails[0].XRail = 200;
            pos.Rails[0].PodCount = 2;
            pos.Rails[0].Pods[0].PodType = 1;
            pos.Rails[0].Pods[0].YPod = 900;
            pos.Rails[0].Pods[1].PodType = 1;
            pos.Rails[0].Pods[1].YPod = 300;
            pos.Rails[1].XRail = 1200;
            pos.Rails[1].PodCount = 1;
            pos.Rails[1].Pods[0].PodType = 1;
            pos.Rails[1].Pods[0].YPod = 500;
            pos.Rails[1].Pods[0].BaseAngle = 90;
            return pos;
        }

        [Fact]
        public void RailsAndPodsAreSetSavedAndShownInTheTable()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (Banco banco = new Banco())
                {
                    banco.Init(RailBench(), Machine());
                    Assert.Equal(2, banco.RailsCount);
                    Assert.True(banco.SetBench(Layout(), false));

                    // pods are kept in Y order on their rail
                    Traversa rail = (Traversa)banco.mod.traverse[0];
                    Assert.Equal(new[] { 300.0, 900.0 }, new[] { ((Ventosa)rail.ventose[0]).Posizione, ((Ventosa)rail.ventose[1]).Posizione });
                    Assert.Same(rail, ((Ventosa)rail.ventose[0]).traversa);
                    Assert.True(banco.mod.check1vent4trav());

                    banco.ViewProgramsList = true;
                    banco.SaveSettings();
                    banco.ViewProgramsList = false;
                    banco.LoadSettings();
                    Assert.True(banco.ViewProgramsList);
                    banco.ViewProgramsList = false;
                    banco.SaveSettings();

                    Assert.True(banco.SaveBench(file));
                    Assert.False(banco.Modified);
                    BenchPosition back = new BenchPosition();
                    Assert.True(back.LoadBench(file, ref back));
                    Assert.Equal(1200.0, back.Rails[1].XRail);
                    Assert.Equal(90.0, back.Rails[1].Pods[0].BaseAngle);
                    Assert.Equal(2, back.Rails[0].PodCount);

                    // the position table: one row a rail, pods in their columns
                    using (TabPosVent tab = new TabPosVent())
                    {
                        tab.init(banco.mod.traverse, 2, new PrinefenLanguage());
                        DataGridView grid = (DataGridView)tab.Controls.Find("ultraGrid1", true)[0];
                        DataTable table = (DataTable)grid.DataSource;
                        Assert.Equal(2, table.Rows.Count);
                        Assert.Equal("1200", table.Rows[1]["xTrav"]);
                        Assert.Equal("P1", table.Rows[0]["ventosa2"]);
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RailsParkAndAreFoundOverAReferenceStop()
        {
            BenchData bd = RailBench();
            bd.RailsParameters[1].ParkingArea = ParkingAreaMode.Dx;
            using (Banco banco = new Banco())
            {
                banco.Init(bd, Machine());
                BenchPosition layout = Layout();
                layout.Rails[1].XRail = 1450;
                banco.SetBench(layout, false);

                // the A stop (X 1500) lies on the second rail (1450..1550)
                int trav;
                Assert.True(banco.mod.sovrappRif(false, false, "A", 0, out trav));
                Assert.Equal(2, trav);

                // parking sends the right-parked rail to the M stop's end, the other to the start
                banco.mod.parcheggia();
                Assert.Equal(0.0, ((Traversa)banco.mod.traverse[0]).Posizione);
                Assert.Equal(2900.0, ((Traversa)banco.mod.traverse[1]).Posizione);
                Assert.False(banco.mod.sovrappRif(false, false, "A", 0, out trav));
                Assert.Equal(0, trav);

                // the 2D view frames the bench, zooms and goes back
                banco.ZoomAll();
                Assert.Equal(3300.0, banco.Vista[2], 6);
                banco.ZoomIn();
                Assert.Equal(1650.0, banco.Vista[2], 6);
                banco.ZoomPrec();
                Assert.Equal(3300.0, banco.Vista[2], 6);
            }
        }

        [Fact]
        public void PodsOnTheRouterTableSnapAvoidEncumbrancesAndRotate()
        {
            BenchData bd = new BenchData();
            BenchParameters g = bd.GlobalBenchParameters;
            g.RouterTable_SA = true;
            g.RouterTable_TR = true;
            g.RouterTypeTableGridSize = 100;
            g.yBenchSize = 1000;
            g.VacuumHoleSize = 10;
            g.VacuumHoleCountInX = 1;
            g.VacuumHoleCountInY = 1;
            g.SetVacuumHoleXPosition(0, 150);
            g.SetVacuumHoleYPosition(0, 150);
            g.EncumbrancesLength = 100;
            g.EncumbrancesWidth = 100;
            g.EncumbrancesCountInX = 1;
            g.EncumbrancesCountInY = 1;
            g.SetEncumbrancesXPosition(0, 300);
            g.SetEncumbrancesYPosition(0, 300);
            bd.RailsParameters = new RailParameters[0];
            bd.PodsParameters = new PodParameters[] { Pod("P60", 60, 60) };

            using (Banco banco = new Banco())
            {
                banco.Init(bd, Machine());
                Piano piano = banco.mod.piano;
                Banco.VentosaDaD p60 = (Banco.VentosaDaD)banco.ventTypeHash["P60"];

                // the pod's corner goes to the nearest grid node: (110, 200) -> (100, 200)
                piano.AddPod(140, 170, 0, 0, p60);
                Ventosa first = piano.PodsList[0];
                Assert.Equal(130.0, first.XPod, 6);
                Assert.Equal(170.0, first.Posizione, 6);
                Assert.True(piano.IsPodOverVacuumHole(first));
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), piano.GetPodColor(first).ToArgb());

                // dropped on the encumbrance, it goes to the nearest free node instead
                piano.AddPod(320, 330, 0, 0, p60);
                Ventosa second = piano.PodsList[1];
                Assert.True(piano.IsPodOverEncumbrances(second, 320, 330));
                Assert.Equal(430.0, second.XPod, 6);
                Assert.Equal(370.0, second.Posizione, 6);
                Assert.False(piano.IsPodOverEncumbrances(second, second.XPod, second.Posizione));
                Assert.Equal(piano.PodOutsideVacuumColor.ToArgb(), piano.GetPodColor(second).ToArgb());
                Assert.Same(second, piano.FindPod(440, 380));

                // rotation through the dialog; out of range and base rotation on the grid refused
                banco.mod.ventContext = first;
                using (RotazioneVentosa dialog = new RotazioneVentosa(banco, 5, 0, true))
                {
                    ((NumericUpDown)dialog.Controls.Find("gradeUpDown", true)[0]).Value = 45;
                }
                Assert.Equal(45.0, first.AngoloVentosa);
                Assert.False(banco.RotateVentosa(270));
                Assert.Equal(45.0, first.AngoloVentosa);
                Assert.False(banco.RotateBase(90));

                BenchPosition pos = banco.GetBench();
                Assert.Equal(2, pos.RouterTablePods.Count);
                Assert.Equal(45.0, pos.RouterTablePods[0].PodAngle);
            }
        }

        [Fact]
        public void TheThreeDimensionalBenchLoadsTheSameBenchAndFramesIt()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (Banco banco = new Banco())
                {
                    banco.Init(RailBench(), Machine());
                    banco.SetBench(Layout(), false);
                    banco.SaveBench(file);
                }

                using (RalneVo.Banco3D.v2.Banco banco3D = new RalneVo.Banco3D.v2.Banco())
                {
                    banco3D.Size = new System.Drawing.Size(400, 200);
                    banco3D.Init(RailBench(), Machine());
                    int loaded = 0;
                    banco3D.OnLoadFileVent += () => loaded++;
                    Assert.True(banco3D.LoadBench(file, true));
                    Assert.Equal(1, loaded);

                    RalneVo.Banco3D.v2.Traversa rail = (RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[1];
                    RalneVo.Banco3D.v2.Ventosa pod = (RalneVo.Banco3D.v2.Ventosa)rail.ventose[0];
                    Assert.Equal(1200.0, rail.Posizione);
                    Assert.Equal("P1", pod.nome);
                    // a freely rotating pod reads its one stored angle as base 0, pod 90
                    Assert.Equal(0.0, pod.Angolo);
                    Assert.Equal(90.0, pod.AngoloVentosa);

                    banco3D.ventosaSelezionata = pod;
                    using (RalneVo.Banco3D.v2.RotazioneVentosa dialog = new RalneVo.Banco3D.v2.RotazioneVentosa(banco3D, 5, 90, true))
                    {
                        ((NumericUpDown)dialog.Controls.Find("gradeUpDown", true)[0]).Value = -30;
                    }
                    Assert.Equal(-30.0, pod.AngoloVentosa);

                    // the tabs shown are kept for the user between sessions
                    banco3D.ViewSequence = true;
                    banco3D.SaveSettings();
                    banco3D.ViewSequence = false;
                    banco3D.LoadSettings();
                    Assert.True(banco3D.ViewSequence);
                    banco3D.ViewSequence = false;
                    banco3D.SaveSettings();

                    // seen from above, the rails span X 200..1300 and Y 0..1500 (10 % border)
                    banco3D.SetStandardView(Bench3DClass.Standard3DView.YX);
                    Assert.Equal(1210.0, banco3D.View.Width, 6);
                    Assert.Equal(1650.0, banco3D.View.Height, 6);
                    Assert.Equal(750.0, banco3D.View.camXPos, 6);
                    banco3D.ZoomIn();
                    Assert.Equal(605.0, banco3D.View.Width, 6);
                    banco3D.ZoomPrec();
                    Assert.Equal(1210.0, banco3D.View.Width, 6);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
