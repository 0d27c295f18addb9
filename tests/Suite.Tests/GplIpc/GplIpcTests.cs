using System;
using System.Text;
using Xunit;

namespace Suite.Tests.GplIpc
{
    using RalneVo.GplIpc.v2;

    public class GplIpcTests
    {
        [Fact]
        public void CommandOfOneEndReachesTheOtherAndItsReplyComesBack()
        {
            // Two programs of the suite, each with its own ends of the two channels of one module,
            // as the optimizer (092) and the controller side open them.
            string module = "t" + Guid.NewGuid().ToString("N");
            GplIpc commandOut = new GplIpc(false);
            commandOut.SetName(module + ":GplCommand");
            GplIpc stateIn = new GplIpc(false);
            stateIn.SetName(module + ":PcCommandState");

            GplIpc commandIn = new GplIpc(false);
            commandIn.SetName(module + ":GplCommand");
            GplIpc stateOut = new GplIpc(false);
            stateOut.SetName(module + ":PcCommandState");
            short[] command = new short[10 * 128];
            Assert.False(commandIn.TestData(ref command[0], command.Length));
            string received = null;
            commandIn.OnIpc += () =>
            {
                commandIn.WaitData(ref command[0], command.Length);
                byte[] bytes = new byte[256];
                Buffer.BlockCopy(command, 0, bytes, 0, 256);
                received = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                short[] state = { 0 };
                stateOut.SendData(0, ref state[0], state.Length);
            };
            Assert.False(commandIn.Check());

            short[] newPiece = new short[10 * 128];
            Buffer.BlockCopy(Encoding.ASCII.GetBytes("1"), 0, newPiece, 0, 1);
            newPiece[300] = 7;
            commandOut.SendData(0, ref newPiece[0], newPiece.Length);

            Assert.True(commandIn.Check());
            Assert.Equal("1", received);
            Assert.Equal(7, command[300]);
            Assert.False(commandIn.Check());
            short[] reply = { -1, -1 };
            Assert.True(stateIn.WaitData(ref reply[0], reply.Length));
            Assert.Equal(new short[] { 0, 0 }, reply);
        }
    }
}
