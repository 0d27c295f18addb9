using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>
    /// The list manager's machines grid and manufacturer page after the no-hard-key start, and the
    /// simulator and laser, which stay shut behind their licence bits.
    /// </summary>
    public class MachinesTabsTests
    {
        private static CncBoard Start()
        {
            Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            bool hardKey = (bool)program.GetMethod("CheckHardwareKey", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            program.GetMethod("ManageAlbatrosObject", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            CncBoard board = new CncBoard(!hardKey);
            board.Show();
            return board;
        }

        /// <summary>The controller's two channels of module 1, emptied of what earlier jobs left.</summary>
        private static RalneVo.GplIpc.v2.GplIpc[] Channels()
        {
            RalneVo.GplIpc.v2.GplIpc toController = new RalneVo.GplIpc.v2.GplIpc(false);
            toController.SetName("1:CncBoardMessage");
            RalneVo.GplIpc.v2.GplIpc fromController = new RalneVo.GplIpc.v2.GplIpc(false);
            fromController.SetName("1:GplMessage");
            short[] stale = new short[512];
            while (toController.TestData(ref stale[0], stale.Length) || fromController.TestData(ref stale[0], stale.Length)) { }
            return new[] { toController, fromController };
        }

        /// <summary>The controller tells machine 1 of module 1 its state ("0;1;command").</summary>
        private static void Answer(RalneVo.GplIpc.v2.GplIpc fromController, int command)
        {
            byte[] bytes = new byte[1024];
            Encoding.ASCII.GetBytes("0;1;" + command, 0, ("0;1;" + command).Length, bytes, 0);
            short[] data = new short[512];
            Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
            fromController.SendData(0, ref data[0], data.Length);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static Control Find(Control parent, Type type)
        {
            foreach (Control c in parent.Controls)
            {
                Control found = type.IsInstanceOfType(c) ? c : Find(c, type);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void PlacementJob()
        {
            RalneVo.WscSettings.v2.Settings options = new RalneVo.WscSettings.v2.Settings();
            options.EnabledManufacturerWindow = true;
            options.Save(CncBoard.OptionsFile);
            RalneVo.GplIpc.v2.GplIpc fromController = Channels()[1];
            using (CncBoard board = Start())
            {
                global::Machines.MachinesControl machines = board.machinesCtrl;
                WscDomain.Set("inWindow", machines != null && machines.Parent == board);
                WscDomain.Set("linked", board.ipcs[1].macCtrl == machines);
                WscDomain.Set("grid", machines.gridTable.Columns[0].ColumnName + "|" + machines.gridTable.Rows.Count + "|" + machines.gridTable.Rows[0][1]);

                // The controller's answers show on the machine's row: held, then failed.
                Infragistics.Win.UltraWinGrid.UltraGrid grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(machines, "machineGrid");
                Answer(fromController, 1);
                WscDomain.Set("held", WscDomain.PumpUntil(() => grid.Rows[0].Cells[3].Appearance.ImageBackground != null, 5000));
                Answer(fromController, 0);
                WscDomain.Set("cleared", WscDomain.PumpUntil(() => grid.Rows[0].Cells[3].Appearance.ImageBackground == null, 5000));

                Form lists = Field<Form>(board, "listsManager");
                Control tab = Field<DevComponents.DotNetBar.TabItem>(lists, "tabManufacturer").AttachedControl;
                Manufacturer page = (Manufacturer)Find(tab, typeof(Manufacturer));
                WscDomain.Set("page", page != null && page.manufacturerCtrl.Parent == page && page.manufacturerCtrl.Dock == DockStyle.Fill);
            }
        }

        [Fact]
        public void MachinesGridAndManufacturerPageArePlacedAtTheNoHardKeyStart()
        {
            WscDomain.Run(PlacementJob, d =>
            {
                Assert.True((bool)d.GetData("inWindow"));
                Assert.True((bool)d.GetData("linked"));
                Assert.Equal("Module|1|1", (string)d.GetData("grid"));
                Assert.True((bool)d.GetData("held"));
                Assert.True((bool)d.GetData("cleared"));
                Assert.True((bool)d.GetData("page"));
            });
        }

        private static void SimulatorJob()
        {
            RalneVo.GplIpc.v2.GplIpc[] channels = Channels();
            using (CncBoard board = Start())
            {
                WscDomain.Set("simulator", board.simulatorCtrl == null && Find(board, typeof(SimulatorCtrl)) == null);
                board.SwitchSimulation();
                short[] request = new short[512];
                WscDomain.Set("asked", WscDomain.PumpUntil(() => channels[0].TestData(ref request[0], request.Length), 500));
                // The controller simulates all the same: the list manager knows it, without a simulator.
                Answer(channels[1], 11);
                WscDomain.Set("on", WscDomain.PumpUntil(() => board.SimulationOn, 5000) && board.simulatorCtrl == null);
            }
        }

        [Fact]
        public void SimulatorStaysShutWithoutItsLicenceBit()
        {
            WscDomain.Run(SimulatorJob, d =>
            {
                Assert.True((bool)d.GetData("simulator"));
                Assert.False((bool)d.GetData("asked"));
                Assert.True((bool)d.GetData("on"));
            });
        }

        private static void LaserJob()
        {
            string program = Path.Combine(WscDomain.Dir, "door.pgm");
            File.WriteAllText(program, "NAME=Door\nL=500\nH=300\n");
            using (CncBoard board = Start())
            {
                ListUserCtrl list = board.NewList();
                list.AddLine("#161=" + program + ";#171=1");
                string laserFile = new LaserSettings().LaserFile;
                board.SendProgramToLaser(list, 1);
                board.SendProgramToLaser(list, 1, 1);
                board.SendLaserOff();
                WscDomain.Set("laser", board.laserEnable);
                WscDomain.Set("written", File.Exists(laserFile));
            }
        }

        [Fact]
        public void LaserSendsNothingWithoutItsLicenceBit()
        {
            WscDomain.Run(LaserJob, d =>
            {
                Assert.False((bool)d.GetData("laser"));
                Assert.False((bool)d.GetData("written"));
            });
        }
    }
}
