// The COM face of the list manager (057, CncBoard) that 020 Barcode4 drives as "CncBoard.Application"
// (Mono has no COM): each call goes to the list manager's cTransfer (095), which 057 publishes over
// TCP remoting on 127.0.0.1, port [CNCBOARD] RemotingPort (default 8090). Only the members the tree's
// files call.
using System;
using System.Runtime.InteropServices;
using RalneVo.CncBoardNet.v2;

namespace CncBoard
{
    [Guid("288F2FEF-1083-4A1E-BAD7-4B36D0100F29")]
    [ProgId("CncBoard.Application")]
    public class Application
    {
        private readonly cTransfer transfer;

        public Application()
        {
            long port = 8090;
            try
            {
                port = RalneVo.ClassLibraries.TpaIni.GetIniLongInSection("CNCBOARD", "RemotingPort", 8090);
            }
            catch (NullReferenceException)
            {
                // no prinefen.ini: the default port
            }
            transfer = (cTransfer)Activator.GetObject(typeof(cTransfer), "tcp://127.0.0.1:" + port + "/CncBoard");
            // a first call reaches the list manager, or throws when it is not running
            transfer.Get_CountListOpen();
        }

        /// <summary>A new list in the list manager.</summary>
        public ExeList NewExeList()
        {
            return new ExeList(transfer, transfer.OpenListNew());
        }

        public void StartList() { transfer.StartList(); }
        public void StopList() { transfer.HoldList(); }
        public void EndList() { transfer.TerminaList(); }
        public void Setpoint() { transfer.SetPoint(); }
    }

    /// <summary>One list of the list manager.</summary>
    public class ExeList
    {
        private readonly cTransfer transfer;
        internal ExeList(cTransfer transfer, int id)
        {
            this.transfer = transfer;
            Id = id;
        }

        public int Id { get; private set; }

        /// <summary>Adds a row: its cells as the list reads a line.</summary>
        public bool AddLine(string data) { return transfer.Set_AddLine(Id, data); }
        public void ClearList() { transfer.Set_ClearList(Id); }
    }
}
