// Stand-in for the application object of the Albatros32 NC supervisor program's automation server
// (ProgID "Albatros32.Application"), which is not here. Creating it connects to the running
// stand-in program (Machine), starting it from the default configuration file when none runs.
// The hardware key user data are refused: the stand-in has no key.
using System.Runtime.InteropServices;

namespace Albatros32
{
    [ProgId("Albatros32.Application")]
    public sealed class Application : DispatchObject
    {
        public Application() : this(Machine.Connect()) { }

        internal Application(Machine machine) : base(machine, Machine.ProgramTable, machine.ProgramValues) { }

        internal override bool Invoke(int dispId, bool put, object[] args, out object result)
        {
            result = null;
            switch (dispId)
            {
                case 11: // Configuration
                    result = machine.Configuration;
                    return true;
                case 15: // Quit
                    machine.Quit();
                    return true;
                case 19: // Device(logical name)
                    result = machine.Find((string)Convert(Arg(args, 0), typeof(string)), false);
                    return true;
                case 21: // GetDataElement(variable, row, column)
                    result = Variable(args).GetElement(Index(Arg(args, 1)), Index(Arg(args, 2)));
                    return true;
                case 22: // SetDataElement(variable, row, column, value)
                    Variable(args).SetElement(Index(Arg(args, 1)), Index(Arg(args, 2)), Arg(args, 3));
                    return true;
                case 23: // GetHWKeyUserData
                case 34: // GetHWKeyUserDataEx
                    throw new COMException("No hardware key", E_FAIL);
                case 26: // RemoveErrCyc(module, code, info)
                case 27: // RemoveMessage(module, code, info)
                case 28: // RemoveErrSys(module, code, info)
                    AlarmKind kind = dispId == 27 ? AlarmKind.Message : dispId == 26 ? AlarmKind.CycleError : AlarmKind.SystemError;
                    result = machine.RemoveAlarm(kind, (short)Convert(Arg(args, 0), typeof(short)),
                        (string)Convert(Arg(args, 1), typeof(string)), (long)Convert(Arg(args, 2), typeof(long)));
                    return true;
                case 29: // Notify(client)
                    result = machine.NotifyAlarms(Arg(args, 0));
                    return true;
                case 30: // UnNotify(id)
                    machine.UnNotifyAlarms(Index(Arg(args, 0)));
                    return true;
            }
            return false;
        }

        private Device Variable(object[] args)
        {
            Device device = machine.Find((string)Convert(Arg(args, 0), typeof(string)), false);
            if (device == null || !device.IsVariable)
                throw new COMException("No variable " + args[0], DISP_E_MEMBERNOTFOUND);
            return device;
        }
    }
}
