using System;
using System.Reflection;
using RalneVo.TorriNia;
using Suite.Tests.WSC;
using Xunit;

namespace Suite.Tests.Base
{
    using RalneVo.WSC.v2;

    /// <summary>073 TorriNia geometry, and 057's laser file, controller fields and list manager.</summary>
    public class TorriNiaGeometryAndWscListsTests
    {
        [Fact]
        public void ACopiedLeftHandedFaceKeepsItsZAxis()
        {
            var face = new Face(new Point3D(1, 2, 3), new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, -1 } });
            Assert.True(face.Sx);
            Assert.True(new Face(face).LocalPointToAbsolutePoint(new Point3D(0, 0, 1)) == new Point3D(1, 2, 2));
            Assert.Equal("", new Face().ToString());
        }

        [Fact]
        public void AOneByOneMatrixIsInverted()
        {
            var inverse = LinearMatrix.GetInverseMatrix(new LinearMatrix(new double[,] { { 4 } }));
            Assert.Equal(0.25, inverse._M[0, 0], 6);
        }

        [Fact]
        public void AnEmptyPolygonRotates()
        {
            var polygon = new Polygon2D();
            polygon.Rotate(Math.PI / 2, new Point2D(1, 1));
            Assert.Null(polygon.Vertex);
        }

        [Fact]
        public void ShortPerpendicularVectorsMakeARightAngle()
        {
            Assert.Equal(Math.PI / 2, Vector2D.TwoVectorAngle(new Vector2D(0.005, 0), new Vector2D(0, 0.005)), 6);
            Assert.Equal(Math.PI / 2, Vector3D.TwoVectorAngle(new Vector3D(0.005, 0, 0), new Vector3D(0, 0, 0.005)), 6);
        }

        [Fact]
        public void ALaserFileOnANetworkShareKeepsItsLeadingBackslashes()
        {
            var laser = new LaserSettings { EnablePersonalizedPath = true, PersonalizedPath = @"\\server\share\", EnablePersonalizedName = true, PersonalizedName = "piece.hp" };
            Assert.Equal(@"\\server\share\piece.hp", laser.LaserFile);
        }

        private static void ControllerTablesJob()
        {
            RalneVo.GplIpc.v2.GplIpc devices = new RalneVo.GplIpc.v2.GplIpc(false);
            devices.SetName("1:WscDevicesStatus");
            short[] block = new short[240];
            while (devices.TestData(ref block[0], block.Length)) { }
            using (CncBoard board = new CncBoard(true))
            {
                // The first free id (-1) at 125: four blocks of 40 devices, the last one ending the table.
                int[] ids = new int[128];
                for (int i = 0; i < ids.Length; i++)
                    ids[i] = i < 125 ? i + 1 : -1;
                board.ipcs[1].SendDeviceStatus(ids, new double[128]);
                int blocks = 0;
                while (devices.TestData(ref block[0], block.Length))
                    blocks++;
                WscDomain.Set("devices", blocks + "|" + ((ushort)block[0] | block[1] << 16));
                // A machine of one field.
                board.parTech.ParMachine = new[] { new RalneVo.Tecno.v2.ParMachineStruct { Fields = new RalneVo.Tecno.v2.FieldsStruct[1] } };
                board.ipcs[1].SendFieldsParameters();
            }
        }

        [Fact]
        public void ControllerGetsDeviceStatusAndFieldsOfAnyLength()
        {
            WscDomain.Run(ControllerTablesJob, d => Assert.Equal("4|121", (string)d.GetData("devices")));
        }

        private static void ManufacturerTabJob()
        {
            RalneVo.WscSettings.v2.Settings options = new RalneVo.WscSettings.v2.Settings();
            options.EnabledManufacturerWindow = true;
            options.Save(CncBoard.OptionsFile);
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                WscDomain.Set("none", board.GetActiveList() == null);
                ListUserCtrl list = board.NewList();
                object lists = typeof(CncBoard).GetField("listsManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board);
                FieldInfo tabs = typeof(ListsManager).GetField("tabControl1", BindingFlags.NonPublic | BindingFlags.Instance);
                ((DevComponents.DotNetBar.TabControl)tabs.GetValue(lists)).SelectedTab = (DevComponents.DotNetBar.TabItem)typeof(ListsManager)
                    .GetField("tabManufacturer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lists);
                WscDomain.Set("first", board.GetActiveList() == list);
            }
        }

        [Fact]
        public void OnTheManufacturerTabTheActiveListIsTheFirstOrNone()
        {
            WscDomain.Run(ManufacturerTabJob, d =>
            {
                Assert.True((bool)d.GetData("none"));
                Assert.True((bool)d.GetData("first"));
            });
        }
    }
}
