using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Bratelix.RemoteKey;
using RemotableObjects;
using Xunit;

namespace Suite.Tests.Bratelix
{
    public class RemoteKeyClientTests : IObserver
    {
        private readonly List<string> calls = new List<string>();

        public string RequestConnection(string text)
        {
            calls.Add("request " + text);
            Cache.GetInstance().SetMachineOnServer = "M1";
            return "M1";
        }
        public void SetId(string text) { calls.Add("id " + text); }
        public void SetPassword(string text) { calls.Add("password " + text); }
        public void SetCustomer(string text) { calls.Add("customer " + text); }
        public void SetMachine(string text) { calls.Add("machine " + text); }
        public void SetOptions(bool[] arr) { calls.Add("options " + arr.Length); }
        public void SetClientAlive(string text) { calls.Add("alive " + text); }
        public void SetMachinesOnNet(int value) { }
        public void SetPcOfficesOnNet(int value) { }
        public void SetAccCounter1(int value) { calls.Add("counter1 " + value); }
        public void SetAccCounter2(int value) { }
        public void SetAccCounter3(int value) { }

        /// <summary>
        /// The key client, with its host pointed at this machine as 009 hands it the parameters'
        /// host, connects over TCP remoting and pushes its key data to the key server. The client's
        /// own channel listens on port 80, so the server object is published on that channel here.
        /// </summary>
        [Fact]
        public void ClientPushesItsKeyToTheServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Any, 80);
            probe.Start();
            probe.Stop();

            Cache.Attach(this);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(BratelixRemoteKey), "FldKeyServer", WellKnownObjectMode.Singleton);
            frmRCleint client = new frmRCleint { sHostName = "127.0.0.1", KeyId = "K0042", KeyCustomer = "Acme", KeyMat = "MAT1", ikAccessi1 = 7 };
            try
            {
                client.Show();
                Button connect = (Button)typeof(frmRCleint).GetField("Connect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
                Assert.True(connect.Enabled);
                connect.PerformClick();
                Stopwatch watch = Stopwatch.StartNew();
                while (!connect.Text.StartsWith("Connected") && watch.ElapsedMilliseconds < 15000)
                    Application.DoEvents();
                Assert.StartsWith("Connected", connect.Text);
                Assert.Contains("request K0042-->MAT1", calls);
                Assert.Contains("id K0042", calls);
                Assert.Contains("customer Acme", calls);
                Assert.Contains("counter1 7", calls);
                Assert.Equal("Acme", Cache.GetInstance().sCustomer);
            }
            finally
            {
                client.Close();
                client.Dispose();
            }
        }
    }
}
