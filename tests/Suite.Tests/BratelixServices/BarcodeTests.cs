using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using Barcode4._2;
using RalneVo.CncBoardNet.v2;
using RalneVo.MacTecno.v2;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    public class BarcodeTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "Barcode" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// A scanned part (name, area, end mark) becomes a row of the list manager's new list (cleared
        /// at the first scan), its area on the field 057 reads back from #171 (ExeField + 1), and
        /// %START% starts the list: the calls reach the list manager's cTransfer over remoting on
        /// 127.0.0.1 (the test plays the list manager's side, as 057 publishes it).
        /// </summary>
        [Fact]
        public void ScannedPartsBecomeListRowsOnTheirAreasAndStartIsSent()
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "TPA.ini"), "[BarCode]\r\nLogFolder=" + dir + "/\r\n");
            var calls = new List<string>();
            var transfer = new cTransfer();
            transfer.GetAppCountListOpen += () => 0;
            transfer.OpenNewList += () => { calls.Add("new"); return 3; };
            transfer.AddLine += (id, data) => { calls.Add(id + ":" + data); return true; };
            transfer.ClearList += id => calls.Add("clear" + id);
            transfer.StarList += () => calls.Add("start");
            IDictionary props = new Hashtable { ["port"] = 8090, ["bindTo"] = "127.0.0.1", ["name"] = "BarcodeTest" };
            var channel = new TcpChannel(props, null, null);
            ChannelServices.RegisterChannel(channel, false);
            ObjRef published = RemotingServices.Marshal(transfer, "CncBoard");
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                using (var window = new MainWindow())
                {
                    window.Show();
                    var text = (TextBox)window.Controls.Find("textBox1", true)[0];
                    var send = (Button)window.Controls.Find("sendButton", true)[0];
                    text.Text = "DOOR12 M%";
                    send.PerformClick();
                    text.Text = "DOOR13 N%";
                    send.PerformClick();
                    text.Text = "%START%";
                    send.PerformClick();
                }
            }
            finally
            {
                Environment.CurrentDirectory = current;
                RemotingServices.Disconnect(transfer);
                ChannelServices.UnregisterChannel(channel);
            }
            // 057 reads a row's #171 as (ExeField)(field - 1) (CncBoard.BaseField): M is 2, N is 1
            int m = (int)ExeField.M_Field + 1, n = (int)ExeField.N_Field + 1;
            Assert.Equal(new[] { "new", "clear3", "3:#161=DOOR12;#171=" + m + ";#168=;#169=;#170=;#282=;",
                "3:#161=DOOR13;#171=" + n + ";#168=;#169=;#170=;#282=;", "start" }, calls);
        }
    }
}
