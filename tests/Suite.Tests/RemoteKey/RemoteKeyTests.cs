using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Bratelix.RemoteKey;
using Xunit;

namespace Suite.Tests.RemoteKey
{
    public class RemoteKeyTests
    {
        /// <summary>
        /// The example key server publishes the remote key on this machine; a client sets and reads
        /// the key's values and gets its machine number through a real TCP remoting channel.
        /// </summary>
        [Fact]
        public void ClientTalksToTheKeyServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RemoteKeyHost.exe");
            Process server = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + port)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            try
            {
                Assert.Equal("listening on " + port, server.StandardOutput.ReadLine());
                if (ChannelServices.GetChannel("tcp") == null)
                    ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                BratelixRemoteKey key = (BratelixRemoteKey)Activator.GetObject(typeof(BratelixRemoteKey), "tcp://127.0.0.1:" + port + "/FldKeyServer");

                Assert.Equal("M1", key.RequestStartup("pc1"));
                key.SetId("K42");
                key.SetOptions(new bool[] { true, false, true });
                key.SetAccCounter2(7);
                Assert.Equal("K42", key.GetId());
                Assert.Equal(new bool[] { true, false, true }, key.GetOptions());
                Assert.Equal(7, key.GetAccCounter2());
                Assert.Equal("M2", key.RequestStartup("pc2"));

                server.StandardInput.Close();
                Assert.True(server.WaitForExit(10000));
                string log = server.StandardOutput.ReadToEnd();
                Assert.Contains("request: pc1", log);
                Assert.Contains("id: K42", log);
                Assert.Contains("counter2: 7", log);
            }
            finally
            {
                if (!server.HasExited) server.Kill();
            }
        }
    }
}
