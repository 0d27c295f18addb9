using System;
using RalneVo.Base.LowComm;
using Xunit;

namespace Suite.Tests.LowComm
{
    /// <summary>065 RalneVo.Base.LowComm: CommStone over the stand-in controller (stubs/NumericalControl).</summary>
    [Collection("NumericalControl")]
    public class LowCommTests : IDisposable
    {
        readonly CommStone link = new CommStone();

        public LowCommTests()
        {
            SimulatedController.Reset();
            SimulatedController.Plug(0, "Main").FirmwareVersion = 0x0302;
            SimulatedController.Plug(2, "Loader").Remote = true;
            SimulatedController.DefineVariable(0, (int)DeviceType.enMatrix, 4, 2, 3, 4);
        }

        public void Dispose()
        {
            link.Dispose();
        }

        [Fact]
        public void TheLinkOpensOnThePluggedModulesOfItsMask()
        {
            Assert.True(link.Open(0x7));
            uint modules, version;
            Assert.True(link.GetConnectedModules(out modules));
            Assert.Equal(0x5u, modules);
            Assert.False(link.IsModuleConnected(1));
            Assert.True(link.ReadFwVersion(0, out version));
            Assert.Equal(0x0302u, version);

            link.Close();
            Assert.False(link.IsConnected());
            Assert.False(link.ReadFwVersion(0, out version));
        }

        [Fact]
        public void OnlyUnconnectedRemoteModulesAreFree()
        {
            link.Open(0x1);
            string[] modules;
            Assert.True(link.BrowseForRemoteModules(out modules, true));
            Assert.Equal(new[] { "Loader" }, modules);
            link.Open(0x5);
            link.BrowseForRemoteModules(out modules, true);
            Assert.Empty(modules);
        }

        [Fact]
        public void TasksAndAutostartFunctionsAreControlled()
        {
            link.Open(0x1);
            Assert.True(link.Start(0, 3));
            Assert.True(link.Stop(0, 3));
            Assert.False(link.Stop(0, 3));
            Assert.True(link.End(0, 3));
            Assert.False(link.End(0, 3));

            int function;
            bool exists;
            Assert.True(link.Autostart(0, out function, 3, 0, 0, 0, 0, 0, new byte[] { 1, 2, 3 }));
            Assert.True(link.GetAutostartStatus(0, function, out exists) && exists);
            Assert.True(link.EndAutostart(0, function));
            link.GetAutostartStatus(0, function, out exists);
            Assert.False(exists);
            Assert.False(link.Autostart(0, out function, 8, 0, 0, 0, 0, 0, new byte[] { 1, 2, 3 }));
        }

        [Fact]
        public void DevicesAndVariablesAreReadAndWritten()
        {
            link.Open(0x1);
            Assert.True(link.WriteDigitalOutput(0, 5, true));
            Assert.True(link.WritePortOutput(0, 1, 0xA5));
            var outputs = new bool[2];
            ushort port;
            Assert.True(link.ReadDigitalOutput(0, new[] { 4, 5 }, outputs, false));
            Assert.Equal(new[] { false, true }, outputs);
            Assert.True(link.ReadPortOutput(0, 1, out port));
            Assert.Equal(0xA5, port);

            SimulatedController.MoveAxis(0, 1, 120.5, 130);
            var positions = new double[1];
            Assert.True(link.ReadPositionTarget(0, new[] { 1 }, positions, true));
            Assert.Equal(130, positions[0]);

            int kind = (int)DeviceType.enMatrix;
            uint size;
            byte[] element;
            Assert.True(link.ReadDataSize(0, kind, 4, out size));
            Assert.Equal(24u, size);
            Assert.True(link.WriteDataBlock(0, kind, 4, BitConverter.GetBytes(77), 20, 4));
            Assert.True(link.ReadDataElement(0, kind, 4, out element, 2, 3));
            Assert.Equal(77, BitConverter.ToInt32(element, 0));
        }

        [Fact]
        public void DataOutsideAVariableOrModuleIsRefused()
        {
            link.Open(0x1);
            int kind = (int)DeviceType.enMatrix;
            byte[] data;
            Assert.False(link.ReadDataElement(0, kind, 4, out data, 3, 1));
            Assert.False(link.WriteDataBlock(0, kind, 4, new byte[8], 20, 8));
            Assert.False(link.ReadDataBlock(0, kind, 5, out data, 0, 4));
            Assert.False(link.WriteCounter(2, 1, 10));
        }

        [Fact]
        public void InputsAreForcedOnlyWhileForcingIsEnabled()
        {
            link.Open(0x1);
            SimulatedController.SetValue(0, (int)DeviceType.enInputDig, 2, true);
            Assert.False(link.ForceDigitalInput(0, 2, false));

            Assert.True(link.ForceInputs(0, 1));
            Assert.True(link.ForceDigitalInput(0, 2, false));
            bool input;
            link.ReadDigitalInput(0, 2, out input);
            Assert.False(input);

            Assert.True(link.UnforceInput(0, (int)DeviceType.enInputDig, 2));
            link.ReadDigitalInput(0, 2, out input);
            Assert.True(input);
        }

        [Fact]
        public void AxisParametersAreKept()
        {
            link.Open(0x1);
            ValueType value;
            Assert.False(link.ReadAxParam(0, 1, 7, out value));
            Assert.True(link.WriteAxParam(0, 1, new[] { 7, 8 }, new ValueType[] { 2.5, 40 }));
            ValueType[] values;
            Assert.True(link.ReadAxParam(0, 1, out values, 8, 7));
            Assert.Equal(new ValueType[] { 40, 2.5 }, values);
        }

        [Fact]
        public void AnIsoProgramIsFedAndRun()
        {
            link.Open(0x1);
            int sent, mpc, rpc;
            Assert.True(link.IsoFunction(0, 1, 1, new byte[] { 0x47, 0x30 }, out sent));
            Assert.Equal(2, sent);
            Assert.True(link.IsoFunction(0, 1, 2, new byte[] { 0x47, 0x31 }, out sent));
            Assert.True(link.IsoStart(0, 1, 2));
            Assert.True(link.IsoGetInfo(0, 1, out mpc, out rpc));
            Assert.Equal(2, mpc);
            Assert.Equal(2, rpc);

            Assert.True(link.IsoRemove(0, 1, 2, 1));
            Assert.False(link.IsoRemove(0, 1, 2, 1));
            link.IsoGetInfo(0, 1, out mpc, out rpc);
            Assert.Equal(1, mpc);
        }
    }
}
