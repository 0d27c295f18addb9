using System.Diagnostics;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// One command for the RTA bus. FunctionId picks the command, and the move, rail and pod fields
    /// carry its arguments.
    /// </summary>
    internal class RTABusCommand
    {
        public bool AbilSend;
        public bool Done;                  // Abilitazione invio comando e da inviato
        public int SlaveAddr;              // Se è 255 va in broadcast
        public MainModule.RtaCommand FunctionId;           // Comando RTA
        public int ComReturn;             // 0.. ok, altrimenti errore
        // parametri comandi RTA
        public double MovInc;              // movimento incrementale
        public int nTrav;
        public int nVent;
        public int IdVent;
        public double MovAbs;              // movimento assoluto
        // Proprietà comandi RTA
        public bool IsRail;                // Interessa trave
        public bool IsPod;                 // Interessa ventosa

        [DebuggerNonUserCode()]
        public RTABusCommand()
        {
        }
    }
}
