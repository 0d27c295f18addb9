using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Albatros32;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using Xunit;

namespace Suite.Tests.AlbatrosOLE
{
    /// <summary>
    /// 015 RalneVo.Base.AlbatrosOLEInterface against the stand-in NC supervisor (stubs/Albatros32),
    /// reached through COMObjectManager by the ProgID "Albatros32.Application".
    /// </summary>
    [Collection("Albatros32")]
    public class AlbatrosOLETests
    {
        const string Config = @"
application Name=Albatros32 Version=5.1.0.0 Language=DEU AccessLevel=2 Connected=true Show=1
module Machine Address=1 Connected=true
group """"
subgroup """"
variable Pieces 1 integer 7
group Axes
subgroup Main
axis X 1 Value=12.5 AxType=1 MU=0 VMax=1000 PosLimit=2500 NegLimit=-10
axis C 2 AxType=4 MU=2
digitaloutput Clamp 3
group Data
subgroup """"
vector Lengths 10 integer 3 5 6 7
matrix Heads 12 2 double:X double:Y string:Name
";

        readonly Machine nc;
        readonly AlbyApplication app;

        public AlbatrosOLETests()
        {
            string file = Path.Combine(Path.GetTempPath(), "f4a_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(file, Config);
            nc = Machine.Start(file);
            app = new AlbyApplication();
        }

        T Device<T>(string path) where T : AlbyDevice
        {
            AlbyConfiguration.MissingElement missing;
            return (T)app.Configuration.GetDevice(new AlbyConfigurationDevicePath(path), out missing);
        }

        [Fact]
        public void TheApplicationConnectsAndItsWindowIsControlled()
        {
            Assert.Equal("Albatros32", app.Name);
            Assert.Equal(new Version(5, 1, 0, 0), app.Version);
            Assert.Equal(AlbyApplication.AlbyUseMode.Online, app.UseMode);
            Assert.Equal("de-DE", app.Culture.Name);

            app.AppWindow.Location = new System.Drawing.Point(40, 30);
            app.AppWindow.State = FormWindowState.Minimized;
            Assert.Equal(new System.Drawing.Point(40, 30), app.AppWindow.Location);
            Assert.Equal(FormWindowState.Minimized, app.AppWindow.State);
        }

        [Fact]
        public void AfterQuitTheProgramAnswersNoMore()
        {
            app.Quit();
            var e = Assert.Throws<COMObjectManager.PropertyAccessCOMException>(() => app.Name);
            Assert.Equal(COMObjectManager.PropertyAccessCOMException.AccessMode.Get, e.Mode);
        }

        [Fact]
        public void TheConfigurationIsBrowsedDownToTypedDevices()
        {
            AlbyModule module = app.Configuration.Modules.Single();
            Assert.Equal("Machine", module.DispName);
            Assert.Equal(new[] { "", "Axes", "Data" }, module.Groups.Select(g => g.Name));
            Assert.Equal(new[] { "X", "C" }, module.Groups.GetGroup("Axes").SubGroups[0].Devices.Axes.Select(a => a.Name));
            Assert.IsType<AlbySimpleVariable.Integer>(module.GlobalVariables["Pieces"]);

            Assert.IsType<AlbyDigitalOutput>(Device<AlbyDevice>("0.Axes.Main.Clamp"));
            Assert.IsType<AlbyVector.IntegerVector>(Device<AlbyDevice>("0.Data.Lengths"));
            AlbyAxis c = Device<AlbyAxis>("0.Axes.Main.C");
            Assert.Equal(AlbyAxis.AxisKind.Rotary, c.AxKind);
            Assert.Equal(RalneVo.Base.RotaryAxisMeasurementUnit.Degrees, c.RotaryMU);
        }

        [Fact]
        public void AMissingElementOfAPathIsNamed()
        {
            AlbyConfiguration.MissingElement missing;
            Assert.Null(app.Configuration.GetDevice(new AlbyConfigurationDevicePath("3.Axes.Main.X"), out missing));
            Assert.Equal(AlbyConfiguration.MissingElement.Module, missing);
            app.Configuration.GetDevice(new AlbyConfigurationDevicePath("0.Spindles.Main.X"), out missing);
            Assert.Equal(AlbyConfiguration.MissingElement.Group, missing);
            app.Configuration.GetDevice(new AlbyConfigurationDevicePath("0.Axes.Aux.X"), out missing);
            Assert.Equal(AlbyConfiguration.MissingElement.Subgroup, missing);
            app.Configuration.GetDevice(new AlbyConfigurationDevicePath("0.Axes.Main.Y"), out missing);
            Assert.Equal(AlbyConfiguration.MissingElement.Device, missing);
        }

        [Fact]
        public void AxisValuesAreReadAndWritten()
        {
            AlbyAxis x = Device<AlbyAxis>("0.Axes.Main.X");
            Assert.Equal(12.5, x.Value);
            Assert.Equal(2500, x.Limits.Positive);
            Assert.Equal(RalneVo.Base.LinearUnitsSystem.SI, x.LinearMU);

            x.Positioning.VMax = 1500f;
            Assert.Equal(1500f, Device<AlbyAxis>("0.Axes.Main.X").Positioning.VMax);
        }

        [Fact]
        public void AnAxisAnswersOnlyForItsKind()
        {
            var e = Assert.Throws<AlbyAxis.InconsistentAxisDataRequestException>(() => Device<AlbyAxis>("0.Axes.Main.C").LinearMU);
            Assert.Equal(AlbyAxis.InconsistentAxisDataRequestExceptionCode.IADREC001, e.Code);
        }

        [Fact]
        public void VectorAndMatrixElementsAreReadAndWritten()
        {
            var lengths = Device<AlbyVector.IntegerVector>("0.Data.Lengths");
            Assert.Equal(6, lengths[1].Value);
            lengths[2].Value = 70;
            Assert.Equal(70, Device<AlbyVector.IntegerVector>("0.Data.Lengths")[2].Value);

            var heads = Device<AlbyMatrix>("0.Data.Heads");
            heads[1, "Y"] = 2.5;
            heads[0, 2] = "left";
            var rows = (object[,])heads.GetMatrixData(1, 2);
            Assert.Equal(2.5, rows[1, 1]);
            Assert.Equal("left", rows[0, 2]);

            app.SetDataElement("0.Data.Lengths", 1, 1, 4);
            Assert.Equal(4, lengths[0].Value);
        }

        [Fact]
        public void ElementsOutsideAVariableAreRefused()
        {
            var lengths = Device<AlbyVector.IntegerVector>("0.Data.Lengths");
            Assert.Throws<IndexOutOfRangeException>(() => lengths[3]);
            var heads = Device<AlbyMatrix>("0.Data.Heads");
            Assert.Throws<AlbyMatrix.InvalidColumnNameException>(() => heads[0, "Z"]);
            var e = Assert.Throws<AlbyMatrix.GetDataException>(() => heads.GetMatrixData(1, 3));
            Assert.Equal(3, e.RowEndIndex);
        }

        [Fact]
        public void ValueChangesAreNotified()
        {
            var moves = new List<double>();
            AlbyAxis x = Device<AlbyAxis>("0.Axes.Main.X");
            x.RealCoordinateChanged += (s, e) => moves.Add(e.NewValue);
            var lengths = new List<int>();
            var vector = Device<AlbyVector.IntegerVector>("0.Data.Lengths");
            vector[1].Changed += (s, e) => lengths.Add(e.NewValue);
            var clamp = new List<bool>();
            Device<AlbyDigitalOutput>("0.Axes.Main.Clamp").Changed += (s, e) => clamp.Add(e.NewValue);

            nc.SetValue("0.Axes.Main.X", 40.25);
            nc.SetValue("0.Axes.Main.X", -3.5, 197); // loop error: not the real coordinate
            vector[0].Value = 9;
            vector[1].Value = 8;
            nc.SetValue("Machine.Axes.Main.Clamp", true);

            Assert.Equal(new[] { 40.25 }, moves);
            Assert.Equal(new[] { 8 }, lengths);
            Assert.Equal(new[] { true }, clamp);
        }

        [Fact]
        public void RemovingAHandlerThatWasNeverAddedKeepsTheOthersNotified()
        {
            var moves = new List<double>();
            AlbyAxis x = Device<AlbyAxis>("0.Axes.Main.X");
            x.RealCoordinateChanged += (s, e) => moves.Add(e.NewValue);
            x.RealCoordinateChanged -= (s, e) => { };

            nc.SetValue("0.Axes.Main.X", 40.25);
            Assert.Equal(new[] { 40.25 }, moves);
        }

        [Fact]
        public void AlarmsAreNotifiedAndDeleted()
        {
            var added = new List<AlbyAlarmKernelData>();
            var deleted = new List<AlbyAlarmKernelData>();
            int allMessagesDeleted = 0;
            app.AlarmAdditionNotified += (s, e) => added.Add(e.AddedAlarm);
            app.AlarmDeletionNotified += (s, e) => deleted.Add(e.DeletedAlarm);
            app.AllMessagesDeletionNotified += (s, e) => allMessagesDeleted++;

            nc.RaiseAlarm(AlarmKind.CycleError, 0, "Main", "E12", "Axis X out of limits", 3);
            var alarm = Assert.IsType<AlbyCycleErrorData>(added.Single());
            Assert.Equal("Axis X out of limits", alarm.CurrentLanguageText);

            Assert.True(app.RemoveErrCyc(alarm));
            Assert.Equal(new[] { "E12" }, deleted.Select(d => d.Code));
            Assert.False(app.RemoveErrCyc(alarm));

            nc.RaiseAlarm(AlarmKind.Message, 0, "Main", "M1", "Door open", 0);
            nc.ClearAlarms(AlarmKind.Message);
            Assert.Equal(1, allMessagesDeleted);
        }

        [Fact]
        public void AClearAllWithNoOneListeningIsNoSingleAlarm()
        {
            var deleted = new List<AlbyAlarmKernelData>();
            app.AlarmDeletionNotified += (s, e) => deleted.Add(e.DeletedAlarm);

            app.OnMessageEx(DateTime.Now, false, 0, "Main", null, "", -1);
            app.OnErrCycEx(DateTime.Now, false, 0, "Main", null, "", -1);
            Assert.Empty(deleted);
        }

        [Fact]
        public void ADeviceCompilesAsItsTypeAndAddress()
        {
            var axis = new CompilableAxis(new AlbyConfigurationDevicePath("0.Axes.Main.C"), app.Configuration);
            Assert.Equal(new byte[] { 5, 1, 0 }, axis.GetCompiledByteStream());
            var e = Assert.Throws<AlbyConfigurationDevice<AlbyAxis>.AlbyConfigurationDeviceException>(
                () => new CompilableAxis(new AlbyConfigurationDevicePath("0.Axes.Main.Clamp"), app.Configuration));
            Assert.Equal(AlbyConfigurationDevice<AlbyAxis>.AlbyConfigurationDeviceExceptionCode.ACOEC002, e.Code);
        }

        [Fact]
        public void TheHardwareKeyDataAreRefused()
        {
            Assert.Throws<COMObjectManager.MethodExecutionCOMException>(() => app.GetHWKeyUserData());
        }
    }
}
