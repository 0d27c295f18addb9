using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using ISOCNC.Remoting;
using Xunit;

namespace Suite.Tests.IsoRemoting
{
    public class RemotingServerTests
    {
        /// <summary>
        /// The program's side publishes the server on an IPC channel, as 029's StartServer does; a client reaches
        /// it by URL, sends start and asks for a variable, and hears the answer through its EventProxyManager.
        /// </summary>
        [Fact]
        public void ClientSendsStartAndReadsVariableOverIpcChannel()
        {
            string port = "i4remoting_" + Guid.NewGuid().ToString("N");
            var props = new Hashtable { { "portName", port }, { "name", port } };
            var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            var channel = new IpcChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, false);
            var server = new Remoting_Server();
            ObjRef published = RemotingServices.Marshal(server, "ISOCNCServer");
            try
            {
                int requested = -1;
                server.CommandRequested += (s, e) => requested = e.Command;
                server.VariableCommandRequested += e =>
                    server.VariableCommandRequestExecuted(e.Command, true, e.VariableName, "42", (int)VariableType.Int32);

                var client = (Remoting_Server)Activator.GetObject(typeof(Remoting_Server), "ipc://" + port + "/ISOCNCServer");
                var proxy = new EventProxyManager();
                string answer = null;
                proxy.VariableCommandExecuted += (cmd, ok, name, value, type) => answer = name + "=" + value + (ok ? "" : " failed");
                client.VariableCommandExecuted += proxy.LocallyHandleVariableCommandExecuted;

                client.SetCommand(1);
                client.RequestVariableCommand(0, "ISO_VAR", "");

                Assert.Equal(1, requested);
                Assert.Equal("ISO_VAR=42", answer);
                Assert.Equal(1, server.Command);
            }
            finally
            {
                RemotingServices.Unmarshal(published);
                RemotingServices.Disconnect(server);
                ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
