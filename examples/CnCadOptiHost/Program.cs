// Plays the host of 033's RalneVo.CnCadOpti.Optimize (the CN optimiser): points it at an
// installation folder and machine, optimises one piece program (Compute) and prints its answer,
// its message and the errors of the run.
//   CnCadOptiHost <folder> <machine> <piece file> [args, e.g. "-debug=1 -trace=1"]
using System;

namespace CnCadOptiHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: CnCadOptiHost <folder> <machine> <piece file> [args]");
                return 2;
            }
            using (var opt = new RalneVo.CnCadOpti.Optimize())
            {
                Console.WriteLine("update " + opt.UpdateAll(args[0], args[1]) + ", init " + opt.InitMode("", "", ""));
                string mode = "", dims = "", varsO = "", varsV = "", varsR = "", spec = "", cstOpti = "", cstLink = "", info = "", error = "";
                short rc = opt.Compute(args[2], args.Length > 3 ? args[3] : "", ref mode, ref dims, ref varsO, ref varsV, ref varsR,
                    ref spec, ref cstOpti, ref cstLink, ref info, "", ref error);
                Console.WriteLine("compute " + rc + ": " + error);
                bool warning = false;
                string msg = "", line = "", context = "";
                short side = 0;
                for (int i = 0; opt.ReadOptimizeError(i, ref warning, ref msg, ref side, ref line, ref context) > 0; i++)
                    Console.WriteLine((warning ? "warning " : "error ") + (i + 1) + ": " + msg + " (side " + side + ") " + line + " " + context);
                return rc;
            }
        }
    }
}
