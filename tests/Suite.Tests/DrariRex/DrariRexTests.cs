using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Machine = Albatros32.Machine;
using Microsoft.Win32;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.ClassLibraries;
using RalneVo.DrariRex;
using Xunit;

namespace Suite.Tests.DrariRex
{
    /// <summary>
    /// 086 DrariRex: fMain as Main makes it, against the stand-in NC (stubs/Albatros32) configured
    /// with two SigmaII drives X and Y, the test playing the plant's task; and over IPC against the
    /// GplController stand-in. The installation's system folder is a temp folder.
    /// </summary>
    [Collection("Albatros32")]
    public partial class DrariRexTests : IDisposable
    {
        const string Description = @"<SERVODRIVES><SigmaII>
<Pn000 Format=""hex""><Script>Switch 0</Script><Hex0><HexScript>Direction</HexScript><Val0>Forward</Val0><Val1>Reverse</Val1></Hex0><Hex1><HexScript>Mode</HexScript></Hex1></Pn000>
<Pn100 Format=""int"">Speed loop gain</Pn100>
<Pn50A Format=""intd""><Script>Input select</Script><Int0><Val0>Off</Val0><Val1>On</Val1><Val2>Input 2</Val2></Int0></Pn50A>
</SigmaII></SERVODRIVES>";

        const string Config = @"
application Name=Albatros32 Version=5.1.0.0 Language=ENG Connected=true
module Machine Address=1 Connected=true
group MAIN
subgroup """"
function DrariRexOLEManagement 1
variable Command 2 integer 0
variable Errors 3 integer 0
variable SelectedAxis 4 integer 0
variable ConfirmSetOptions 5 integer 0
vector DrivesType 6 integer 40 1 1
vector DrivesName 7 string 40 X Y
vector ParToUpdate 8 integer 5
matrix DrivesParamInfo 9 4 integer:Name1 integer:Size1 integer:Enable1
matrix ParamMatrix 10 4 integer:Drive1 integer:Drive2
";

        static readonly FieldInfo dirSystem = typeof(RalbeNia).GetField("_varDirSystem", BindingFlags.NonPublic | BindingFlags.Static);

        readonly string dir;
        readonly string oldDirSystem;
        Machine nc;
        AlbyApplication plant;
        fMain form;

        public DrariRexTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "DrariRex" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "DrariRex_ParDescription.xml"), Description);
            oldDirSystem = (string)dirSystem.GetValue(null);
            dirSystem.SetValue(null, dir);
        }

        public void Dispose()
        {
            if (form != null)
            {
                // The editors and the wait message are windows of their own: the next tests must not find them open.
                foreach (string window in new[] { "_hexForm", "_intForm" })
                    if (F(window) != null)
                        ((Form)F(window)).Dispose();
                ((RalneVo.SplashAbout.v2.Message)F("_LoadingMessage")).Close();
                foreach (fServoSelect select in Application.OpenForms.OfType<fServoSelect>().ToList())
                    select.Dispose();
                form.Dispose();
            }
            dirSystem.SetValue(null, oldDirSystem);
            Directory.Delete(dir, true);
        }

        void Start(string comm = "OLE", int modules = 1)
        {
            File.WriteAllText(Path.Combine(dir, "DrariRex.xconf"),
                "<Configuration><gplComm>" + comm + "</gplComm><initTask>MAIN.DrariRexOLEManagement</initTask><modulesNumber>" + modules + "</modulesNumber></Configuration>");
            if (comm == "OLE")
            {
                string cfg = Path.Combine(dir, "Albatros32.cfg");
                File.WriteAllText(cfg, Config);
                nc = Machine.Start(cfg);
                plant = new AlbyApplication();
            }
            form = new fMain();
            form.Show();
            Application.DoEvents();
        }

        object F(string name)
        {
            return typeof(fMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Call(string name, params object[] args)
        {
            typeof(fMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        void Click(string item)
        {
            ((ToolStripItem)F(item)).PerformClick();
        }

        DataGridView Grid { get { return (DataGridView)F("parList"); } }

        List<ServoDrive> Servos { get { return (List<ServoDrive>)F("_ServoList"); } }

        /// <summary>A user's click on a grid cell (the editors and the send menu act on the clicked cell).</summary>
        void GridEvent(string onEvent, int column, int row)
        {
            typeof(DataGridView).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DataGridViewCellEventArgs) }, null)
                .Invoke(Grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        void EditCell(int row, string text)
        {
            GridEvent("OnCellClick", 1, row);
            Grid[1, row].Value = text;
            GridEvent("OnCellEndEdit", 1, row);
        }

        static bool Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return done();
        }

        T Device<T>(string path) where T : AlbyDevice
        {
            AlbyConfiguration.MissingElement missing;
            return (T)plant.Configuration.GetDevice(new AlbyConfigurationDevicePath("0.MAIN." + path), out missing);
        }

        int PlantMatrix(int row, int column)
        {
            return Convert.ToInt32(Device<AlbyMatrix>("ParamMatrix")[(ushort)row, (ushort)column]);
        }

        /// <summary>The plant's task: sees the command, does its part, puts the command back to 0.</summary>
        void PlantAnswers(int command, Action work = null)
        {
            Assert.Equal(command, Device<AlbySimpleVariable.Integer>("Command").Value);
            if (work != null)
                work();
            nc.SetElement("0.MAIN.Command", 1, 1, 0);
            Assert.True(Pump(() => (int)F("_LastCommand") == 0));
        }

        void Connect()
        {
            Click("cmdConnect");
            PlantAnswers(1, () =>
            {
                int[,] info = { { 0x000, 2, 2 }, { 0x100, 2, 1 }, { 0x50A, 2, 2 } };
                for (int p = 0; p < 3; p++)
                    for (int c = 0; c < 3; c++)
                        nc.SetElement("0.MAIN.DrivesParamInfo", p + 1, c + 1, info[p, c]);
            });
        }

        void SetPlantValues(int drive, params int[] values)
        {
            for (int p = 0; p < values.Length; p++)
                nc.SetElement("0.MAIN.ParamMatrix", p + 1, drive + 1, values[p]);
        }

        void ConnectAndGet()
        {
            Connect();
            Click("cmdGetParam");
            PlantAnswers(2, () =>
            {
                SetPlantValues(0, 0x11, 40, 1);
                SetPlantValues(1, 0x01, 50, 0);
            });
        }

        /// <summary>Picks a drive in the selection dialog the next click opens.</summary>
        static void SelectServo(int index)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += delegate
            {
                fServoSelect select = Application.OpenForms.OfType<fServoSelect>().FirstOrDefault();
                if (select == null)
                    return;
                timer.Stop();
                timer.Dispose();
                select.Selected = index;
                select.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        [Fact]
        public void ConnectOverOleListsTheDrivesWithTheirParameters()
        {
            Start();
            Assert.False(((ToolStripItem)F("cmdGetParam")).Enabled);
            Connect();

            Assert.True(Device<AlbyFunction>("DrariRexOLEManagement").Running);
            ToolStripComboBox servos = (ToolStripComboBox)F("cmbServoNumber");
            Assert.Equal(new object[] { "1: X", "2: Y" }, servos.Items.Cast<object>().ToArray());
            Assert.Equal(0, servos.SelectedIndex);
            Assert.Equal("SigmaII", ((ToolStripTextBox)F("txtServoType")).Text);
            Assert.Equal(3, Grid.Rows.Count);
            Assert.Equal(new object[] { "Pn0", "0000H", "AfterPowerOn", "2", "Switch 0" }, Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            Assert.Equal(new object[] { "Pn50A", "0", "AfterPowerOn", "2", "Input select" }, Grid.Rows[2].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            Assert.True(((ToolStripItem)F("cmdGetParam")).Enabled);
        }

        [Fact]
        public void AllDrivesAndOneDriveAreRead()
        {
            Start();
            ConnectAndGet();
            Assert.Equal(new object[] { "0011H", "40", "1" }, Enumerable.Range(0, 3).Select(r => Grid[1, r].Value).ToArray());
            ((ToolStripComboBox)F("cmbServoNumber")).SelectedIndex = 1;
            Assert.Equal(new object[] { "0001H", "50", "0" }, Enumerable.Range(0, 3).Select(r => Grid[1, r].Value).ToArray());

            SelectServo(0);
            Click("cmdGetSingleAxeParam");
            Assert.Equal(1, Device<AlbySimpleVariable.Integer>("SelectedAxis").Value);
            PlantAnswers(3, () => { SetPlantValues(0, 0x12, 41, 2); SetPlantValues(1, 0x02, 51, 1); });
            Assert.Equal(new[] { 0x12, 41, 2 }, Servos[0].GetParameters().Select(p => p.Value));
            Assert.Equal(new[] { 0x01, 50, 0 }, Servos[1].GetParameters().Select(p => p.Value));
        }

        [Fact]
        public void AllDrivesAndOneDriveAreSet()
        {
            Start();
            ConnectAndGet();
            EditCell(1, "45");
            Assert.True(Servos[0].GetParameters()[1].Modified);
            Assert.Equal(System.Drawing.Color.GreenYellow, Grid[1, 1].Style.BackColor);

            Click("cmdSetParam");
            Assert.Equal(45, PlantMatrix(1, 0));
            Assert.Equal(50, PlantMatrix(1, 1));
            PlantAnswers(4);
            Assert.False(Servos[0].GetParameters()[1].Modified);
            Assert.Equal(System.Drawing.Color.White, Grid[1, 1].Style.BackColor);

            Servos[1].UpdateParameter(1, 52);
            SelectServo(1);
            Click("cmdSetSingleAxeParam");
            Assert.Equal(2, Device<AlbySimpleVariable.Integer>("SelectedAxis").Value);
            Assert.Equal(52, PlantMatrix(1, 1));
            PlantAnswers(5);
            Assert.False(Servos[1].GetParameters()[1].Modified);
        }

        [Fact]
        public void AValueEditedInTheHexEditorIsSentAlone()
        {
            Start();
            ConnectAndGet();
            GridEvent("OnCellClick", 1, 0);
            GridEvent("OnCellDoubleClick", 1, 0);
            fHex hex = (fHex)F("_hexForm");
            List<ComboBox> digits = hex.Controls.OfType<ComboBox>().ToList();
            Assert.Equal(1, digits[3].SelectedIndex);
            Assert.StartsWith("1 - Reverse", (string)digits[3].SelectedItem);
            digits[2].SelectedIndex = 2;
            Assert.Equal("0021H", Grid[1, 0].Value);
            Assert.Equal(0x21, Servos[0].GetParameters()[0].Value);

            Grid[1, 0].ContextMenuStrip.Items[0].PerformClick();
            Assert.Equal(new[] { 1, 0x000, 2, 2, 0x21 }, Enumerable.Range(0, 5).Select(i => Device<AlbyVector.IntegerVector>("ParToUpdate")[(ushort)i].Value));
            PlantAnswers(6);
            Assert.False(Servos[0].GetParameters()[0].Modified);
        }

        [Fact]
        public void TheIntEditorSetsADescribedValueAndABadValueIsRefused()
        {
            Start();
            ConnectAndGet();
            GridEvent("OnCellClick", 1, 2);
            GridEvent("OnCellDoubleClick", 1, 2);
            fInt editor = (fInt)F("_intForm");
            editor.Controls.OfType<ComboBox>().Single().SelectedIndex = 2;
            Assert.Equal(2, Servos[0].GetParameters()[2].Value);

            EditCell(1, "4x");
            Assert.Equal("40", Grid[1, 1].Value);
            Assert.Equal(40, Servos[0].GetParameters()[1].Value);
            Assert.False(Servos[0].GetParameters()[1].Modified);
            EditCell(0, "G1");
            Assert.Equal("0011H", Grid[1, 0].Value);
        }

        [Fact]
        public void ASetIsSavedLoadedBackAndViewed()
        {
            Start();
            ConnectAndGet();
            string file = Path.Combine(dir, "x.xml");
            Call("SaveParameterFile", file);
            EditCell(1, "77");
            Call("ReadParameterFile", file);
            Assert.Equal(40, Servos[0].GetParameters()[1].Value);
            Assert.Equal("40", Grid[1, 1].Value);

            Call("ViewParameterFile", file);
            Assert.Equal(-1, ((ToolStripComboBox)F("cmbServoNumber")).SelectedIndex);
            Assert.False(Grid.Columns[2].Visible);
            Assert.Equal(new object[] { "Pn0", "0011H", "AfterPowerOn", "2", "Switch 0" }, Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            Assert.True(Grid.Columns[1].ReadOnly);
        }

        [Fact]
        public void ADrivesSetIsCopiedToTheOthersOfItsType()
        {
            Start();
            ConnectAndGet();
            EditCell(1, "45");
            Click("cmdCopyPar");
            Assert.Equal(new[] { 0x11, 45, 1 }, Servos[1].GetParameters().Select(p => p.Value));
            Assert.Equal(new[] { true, true, true }, Servos[1].GetParameters().Select(p => p.Modified));
        }

        [Fact]
        public void TheAlbatrosWindowIsShownAndHiddenAndExitKeepsTheColumnWidths()
        {
            Start();
            bool visible = plant.AppWindow.Visible;
            Assert.Equal(visible, ((ToolStripButton)F("cmdAlbatros")).Checked);
            Click("cmdAlbatros");
            Assert.Equal(!visible, plant.AppWindow.Visible);
            Click("menuAlbatros");
            Assert.Equal(visible, plant.AppWindow.Visible);
            Assert.Equal(visible, ((ToolStripMenuItem)F("menuAlbatros")).Checked);

            string about = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 20 };
            closer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal && f.Text == Application.ProductName);
                if (box == null)
                    return;
                closer.Stop();
                about = box.Text;
                box.Close();
            };
            closer.Start();
            Click("menuAbout");
            closer.Dispose();
            Assert.Equal(Application.ProductName, about);

            Click("menuExit");
            Assert.True(form.IsDisposed || !form.Visible);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\PRINEFEN\\DrariRex"))
                Assert.NotNull(key.GetValue("Col0"));
        }

        [Fact]
        public void AnIncompleteConfigurationIsWrittenAgainKeepingItsTransport()
        {
            File.WriteAllText(Path.Combine(dir, "DrariRex.xconf"), "<Configuration><gplComm>IPC</gplComm></Configuration>");
            form = new fMain();
            string written = File.ReadAllText(Path.Combine(dir, "DrariRex.xconf"));
            Assert.Contains("<gplComm>IPC</gplComm>", written);
            Assert.Contains("<initTask>MAIN.DrariRexOLEManagement</initTask>", written);
            Assert.Contains("<modulesNumber>1</modulesNumber>", written);
        }

        [Fact]
        public void TheModuleSelectorPointsConnectAtItsModule()
        {
            Start("IPC", 2);
            ((ToolStripComboBox)F("cmbModNumber")).SelectedIndex = 1;
            RalneVo.GplIpc.v2.GplIpc upLink = new RalneVo.GplIpc.v2.GplIpc(false);
            upLink.SetName("DrariRex.1.UpLink");
            while (upLink.Test(out int stale)) { }
            Click("cmdConnect");
            int command;
            Assert.True(upLink.Test(out command));
            Assert.Equal(1, command);
        }

        static RalneVo.GplIpc.v2.GplIpc Channel(string name)
        {
            RalneVo.GplIpc.v2.GplIpc channel = new RalneVo.GplIpc.v2.GplIpc(false);
            channel.SetName("DrariRex.0." + name);
            short[] stale = new short[1];
            while (channel.TestData(ref stale[0], 1)) { }
            return channel;
        }

        static void SendInts(RalneVo.GplIpc.v2.GplIpc channel, params int[] values)
        {
            short[] data = new short[values.Length * 2];
            Buffer.BlockCopy(values, 0, data, 0, data.Length * 2);
            channel.SendData(0, ref data[0], data.Length);
        }

        static int[] WaitInts(RalneVo.GplIpc.v2.GplIpc channel, int count)
        {
            short[] data = new short[count * 2];
            bool got = false;
            Assert.True(Pump(() => got = got || channel.TestData(ref data[0], data.Length)));
            int[] values = new int[count];
            Buffer.BlockCopy(data, 0, values, 0, count * 4);
            return values;
        }

        [Fact]
        public void OverIpcValuesAreReadAndOneParameterAndOneDriveAreSet()
        {
            string[] names = { "UpLink", "DownServoName", "DownServoType", "DownParData", "DownParValue", "DownAxeIndexRequest",
                "UpDataAxeSelected", "UpDataSingleAxe", "UpDataSinglePar", "DownConfirmSetParams" };
            Dictionary<string, RalneVo.GplIpc.v2.GplIpc> plantEnd = names.ToDictionary(n => n, Channel);
            Start("IPC");
            Click("cmdConnect");
            short[] servoNames = new short[256];
            servoNames[0] = (short)'X';
            servoNames[128] = (short)'Y';
            plantEnd["DownServoName"].SendData(0, ref servoNames[0], servoNames.Length);
            SendInts(plantEnd["DownServoType"], 1, 1);
            SendInts(plantEnd["DownParData"], 0x000, 2, 2, 0x100, 2, 1, 0x50A, 2, 2);
            Assert.True(Pump(() => Servos.Count == 2));

            Click("cmdGetParam");
            int command;
            Assert.True(plantEnd["UpLink"].Test(out command) && command == 1);
            Assert.True(plantEnd["UpLink"].Test(out command) && command == 2);
            int[] values = new int[40 * 380];
            new[] { 0x11, 40, 1 }.CopyTo(values, 0);
            new[] { 0x01, 50, 0 }.CopyTo(values, 380);
            SendInts(plantEnd["DownParValue"], values);
            Assert.True(Pump(() => (int)F("_LastCommand") == 0));
            Assert.Equal(new object[] { "0011H", "40", "1" }, Enumerable.Range(0, 3).Select(r => Grid[1, r].Value).ToArray());

            EditCell(1, "45");
            Grid[1, 1].ContextMenuStrip.Items[0].PerformClick();
            Assert.Equal(new[] { 1, 0x100, 2, 1, 45 }, WaitInts(plantEnd["UpDataSinglePar"], 5));
            SendInts(plantEnd["DownConfirmSetParams"], 0, 1);
            Assert.True(Pump(() => !Servos[0].GetParameters()[1].Modified));

            Servos[1].UpdateParameter(1, 52);
            SelectServo(1);
            Click("cmdSetSingleAxeParam");
            SendInts(plantEnd["DownAxeIndexRequest"], 1);
            Assert.Equal(2, WaitInts(plantEnd["UpDataAxeSelected"], 1)[0]);
            Assert.Equal(new[] { 0x01, 52, 0 }, WaitInts(plantEnd["UpDataSingleAxe"], 380).Take(3));
            SendInts(plantEnd["DownConfirmSetParams"], 0, 2);
            Assert.True(Pump(() => !Servos[1].GetParameters()[1].Modified));
        }

        [Fact]
        public void ConnectOverIpcToTheControllerStandIn()
        {
            foreach (string channel in Directory.Exists(Path.Combine(Path.GetTempPath(), "GplIpc")) ? Directory.GetDirectories(Path.Combine(Path.GetTempPath(), "GplIpc"), "DrariRex.0.*") : new string[0])
                Directory.Delete(channel, true);
            Start("IPC");
            Assert.False(((ToolStripItem)F("cmdAlbatros")).Visible);

            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GplController.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process controller = Process.Start(info))
            {
                try
                {
                    controller.StandardInput.WriteLine("listen DrariRex.0.UpLink");
                    Click("cmdConnect");
                    controller.StandardInput.WriteLine("send DrariRex.0.DownServoName X|Y");
                    controller.StandardInput.WriteLine("sendints DrariRex.0.DownServoType 1 1");
                    controller.StandardInput.WriteLine("sendints DrariRex.0.DownParData 0 2 2 256 2 1 1290 2 2");
                    ToolStripComboBox servos = (ToolStripComboBox)F("cmbServoNumber");
                    Assert.True(Pump(() => servos.Items.Count == 2));
                    Assert.Equal("2: Y", servos.Items[1]);
                    Assert.Equal(new object[] { "Pn0", "Pn100", "Pn50A" }, Enumerable.Range(0, 3).Select(r => Grid[0, r].Value).ToArray());

                    controller.StandardInput.WriteLine("get DrariRex.0.UpLink");
                    controller.StandardInput.WriteLine("quit");
                    string output = controller.StandardOutput.ReadToEnd();
                    Assert.Contains("kept DrariRex.0.UpLink cmd=0 shorts=[1]", output);
                }
                finally
                {
                    if (!controller.WaitForExit(5000))
                        controller.Kill();
                }
            }
        }
    }
}
