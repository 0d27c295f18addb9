using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.DrariRex;
using Xunit;

namespace Suite.Tests.DrariRex
{
    /// <summary>086 over IPC: the hidden Albatros menu's Ctrl+A, and the send menu a right click on a value shows.</summary>
    public partial class DrariRexTests
    {
        [Fact]
        public void CtrlAInIpcModeLeavesTheProgramRunning()
        {
            Start("IPC");
            Message key = Message.Create(Grid.Handle, 0x100, (IntPtr)Keys.A, IntPtr.Zero);
            object[] args = { key, Keys.Control | Keys.A };
            typeof(fMain).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(Message).MakeByRefType(), typeof(Keys) }, null).Invoke(form, args);
            Application.DoEvents();
            Assert.True(form.Visible);
            Assert.False(((ToolStripMenuItem)F("menuAlbatros")).Checked);
        }

        [Fact]
        public void ARightClickOnAValueShowsItsMenuWhichSendsTheParameter()
        {
            string[] names = { "UpLink", "DownServoName", "DownServoType", "DownParData", "UpDataSinglePar" };
            var plantEnd = new System.Collections.Generic.Dictionary<string, RalneVo.GplIpc.v2.GplIpc>();
            foreach (string name in names)
                plantEnd[name] = Channel(name);
            Start("IPC");
            Click("cmdConnect");
            short[] servoNames = new short[256];
            servoNames[0] = (short)'X';
            servoNames[128] = (short)'Y';
            plantEnd["DownServoName"].SendData(0, ref servoNames[0], servoNames.Length);
            SendInts(plantEnd["DownServoType"], 1, 1);
            SendInts(plantEnd["DownParData"], 0x000, 2, 2, 0x100, 2, 1, 0x50A, 2, 2);
            Assert.True(Pump(() => Servos.Count == 2));
            EditCell(1, "45");

            // The button's press and release, as the windowing system hands them to the grid.
            Rectangle cell = Grid.GetCellDisplayRectangle(1, 1, false);
            IntPtr at = (IntPtr)((cell.Y + cell.Height / 2) << 16 | (cell.X + cell.Width / 2));
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            wndProc.Invoke(Grid, new object[] { Message.Create(Grid.Handle, 0x204, (IntPtr)2, at) });
            wndProc.Invoke(Grid, new object[] { Message.Create(Grid.Handle, 0x205, IntPtr.Zero, at) });
            ContextMenuStrip menu = Grid[1, 1].ContextMenuStrip;
            Assert.True(Pump(() => menu.Visible));
            menu.Items[0].PerformClick();
            menu.Close();
            Assert.Equal(new[] { 1, 0x100, 2, 1, 45 }, WaitInts(plantEnd["UpDataSinglePar"], 5));
        }
    }
}
