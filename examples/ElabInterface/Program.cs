// Plays the COM client of RalneVo.ElabInterface.v2.Elaborator: there is no COM here, so the
// class's assembly is loaded (what its registration does) and the object is made by its ProgId with
// Visual Basic's CreateObject and called late-bound, as a COM client calls it.
// Usage: ElabInterface <piece program> <output file> ["<GPL send string fields, '|'-separated>"]
using System;
using System.Reflection;
using Microsoft.VisualBasic;

namespace ElabInterface
{
    public static class Program
    {
        public const string PROGID = "RalneVo.ElabInterface.v2.Elaborator";

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ElabInterface <piece program> <output file> [\"<GPL send string fields, '|'-separated>\"]");
                return 2;
            }
            Assembly.Load("RalneVo.ElabInterface.v2");
            dynamic elaborator = Interaction.CreateObject(PROGID);
            if (!elaborator.OpenFileName(args[0]))
            {
                Console.Error.WriteLine("cannot open " + args[0]);
                return 1;
            }
            if (args.Length > 2)
            {
                string[] command = args[2].Split('|');
                elaborator.ReadPanelInfo(ref command);
            }
            if (!elaborator.Compile())
            {
                Console.Error.WriteLine("compile error: " + elaborator.CompileError);
                return 1;
            }
            if (!elaborator.WriteMxPezzoToFile(args[1]))
            {
                Console.Error.WriteLine("cannot write " + args[1]);
                return 1;
            }
            Console.WriteLine(elaborator.ProgramName + " L=" + elaborator.L + " H=" + elaborator.H + " S=" + elaborator.S + " -> " + args[1]);
            return 0;
        }
    }
}
