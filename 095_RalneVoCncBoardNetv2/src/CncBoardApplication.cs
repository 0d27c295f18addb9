using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using RalneVo.CncBoardNet.v2;

// The list manager's automation types that other programs create (020 Barcode4: the coclass
// CncBoard.Application and its execution list). They reach the running list manager (057's main
// window) through the remoting object it publishes, cTransfer, on 127.0.0.1 at Application.Port
// (the list manager's [CNCBOARD] RemotingPort, 8090 unless set).
namespace CncBoard
{
    [ComVisible(true), Guid("288F2FEF-1083-4A1E-BAD7-4B36D0100F29"), ProgId("CncBoard.Application")]
    public class Application
    {
        public static int Port = 8090;

        private readonly cTransfer transfer;

        public Application()
        {
            if (ChannelServices.GetChannel("tcp") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel(), false);
            transfer = (cTransfer)Activator.GetObject(typeof(cTransfer), "tcp://127.0.0.1:" + Port + "/CncBoard");
        }

        /// <summary>Opens a new execution list in the list manager.</summary>
        public ExeList NewExeList()
        {
            return new ExeList(transfer, transfer.OpenListNew());
        }

        public void StartList() { transfer.StartList(); }
        public void StopList() { transfer.HoldList(); }
        public void EndList() { transfer.TerminaList(); }
        public void Setpoint() { transfer.SetPoint(); }
    }

    /// <summary>One execution list of the list manager.</summary>
    public class ExeList
    {
        private readonly cTransfer transfer;

        internal ExeList(cTransfer transfer, int id)
        {
            this.transfer = transfer;
            Id = id;
        }

        public int Id { get; private set; }

        /// <summary>Adds a list line ("#161=program;#171=field;...").</summary>
        public bool AddLine(string line) { return transfer.Set_AddLine(Id, line); }

        public void ClearList() { transfer.Set_ClearList(Id); }
    }
}
