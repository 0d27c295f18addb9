// Example host: plays the COM client of 003's CadOptiVB.CadOpti (its default ProgID). It creates
// the class by ProgID, points it at an installation folder and machine, reads the key, optimises
// one piece program and prints the result matrix's size and the errors of the run.
using System;
using System.Reflection;
using Microsoft.VisualBasic;

namespace CadOptiHost
{
    public static class Program
    {
        /// <summary>CadOptiHost &lt;folder&gt; &lt;machine&gt; &lt;piece file&gt; [result file]; exit code = Optimize's answer.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: CadOptiHost <folder> <machine> <piece file> [result file]");
                return 2;
            }
            // What registering the COM server does: the class's assembly is known to the process.
            Assembly.Load("CadOptiVB");
            dynamic opti = Interaction.CreateObject("CadOptiVB.CadOpti");
            try
            {
                opti.UpdateAll(args[0], args[1]);
                opti.InitMode("", "", "");
                Console.WriteLine("version " + opti.Version + ", ready " + opti.IsValidInit);
                short type = 0, ambient = 0, level = 0;
                int keyError = 0;
                bool key = opti.ReadKey(ref type, ref ambient, ref level, ref keyError);
                Console.WriteLine("key " + key + " (type " + type + ", level " + level + ", error " + keyError + ")");

                string error = "";
                object matrix = null;
                short rc = opti.Optimize(args[2], "", args.Length > 3 ? args[3] : "", "", "", "", "", "", "", "", "", "", "", ref error, ref matrix);
                Console.WriteLine("optimize " + rc + (matrix is Array ? ", rows " + ((Array)matrix).GetLength(0) : "") + (error.Length > 0 ? ": " + error : ""));
                bool warning = false;
                string msg = "", line = "", context = "";
                short side = 0;
                for (int i = 0; opti.ReadOptimizeError(i, ref warning, ref msg, ref side, ref line, ref context) > 0; i++)
                    Console.WriteLine((warning ? "warning " : "error ") + (i + 1) + ": " + msg + " (side " + side + ") " + line + " " + context);
                return rc;
            }
            finally
            {
                opti.Dispose();
            }
        }
    }
}
