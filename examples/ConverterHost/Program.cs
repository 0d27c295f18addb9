// Plays the host program (035) for the converter plug-ins: it loads a converter, creates its
// class through 018's CadInvokeCOM by ProgID and calls it by method name with the host's
// arguments. 035 itself creates converters from a path and a type name; that form stops at a
// hidden separator in CadInvokeCOM, so the example names the class.
using System;
using System.IO;
using System.Reflection;
using RalneVo.CadLibrary.v2;

namespace ConverterHost
{
    public static class Host
    {
        /// <summary>Creates the converter class: assembly file beside the host, full class name.</summary>
        public static CadInvokeCOM Create(string assemblyFile, string progId)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyFile);
            if (File.Exists(path))
                Assembly.LoadFrom(path);
            CadInvokeCOM com = new CadInvokeCOM(progId);
            return com.Instance != null ? com : null;
        }

        private static long Code(object ret)
        {
            long n = -1;
            if (ret != null) long.TryParse(ret.ToString(), out n);
            return ret == null ? -1 : n;
        }

        private static ParameterModifier[] Refs(int count, params int[] refs)
        {
            ParameterModifier m = new ParameterModifier(count);
            foreach (int i in refs) m[i] = true;
            return new ParameterModifier[] { m };
        }

        /// <summary>Import: TestToAlb, InfoToAlb, then ImportToAlb into szOut.</summary>
        public static long Import(CadInvokeCOM com, string szFile, string szOut, string szArgs, string szConfig, out string info, out string szError)
        {
            info = "";
            szError = "";
            object[] a = { szFile };
            if (Code(com.InvokeCOMMethod("TestToAlb", a)) != 0) return -1;
            a = new object[] { szFile, "", (short)0, 0.0, 0.0, 0.0 };
            if (Code(com.InvokeCOMMethod("InfoToAlb", a, Refs(6, 1, 2, 3, 4, 5))) != 0) return -1;
            info = a[1] + "|" + a[2] + "|" + a[3] + "|" + a[4] + "|" + a[5];
            a = new object[] { szFile, szOut, szArgs, szConfig, "" };
            long n = Code(com.InvokeCOMMethod("ImportToAlb", a, Refs(5, 4)));
            szError = (a[4] ?? "").ToString();
            return n;
        }

        /// <summary>Import settings: Settings(folder, machine, config, args).</summary>
        public static long Settings(CadInvokeCOM com, string szConfig, string szArgs)
        {
            return Code(com.InvokeCOMMethod("Settings", new object[] { "", "", szConfig, szArgs }, Refs(4)));
        }

        /// <summary>Export: ExportMatrix (or the import converters' ExportFromAlb) with
        /// (matrix, ref out, args, config, ref error).</summary>
        public static long Export(CadInvokeCOM com, string szMatrix, string szOut, string szArgs, string szConfig, out string szError, string method = "ExportMatrix")
        {
            object[] a = { szMatrix, szOut, szArgs, szConfig, "" };
            long n = Code(com.InvokeCOMMethod(method, a, Refs(5, 1, 4)));
            szError = (a[4] ?? "").ToString();
            return n;
        }

        /// <summary>Export settings: ExportSettings(folder, machine, config, args).</summary>
        public static long ExportSettings(CadInvokeCOM com, string szConfig, string szArgs)
        {
            return Code(com.InvokeCOMMethod("ExportSettings", new object[] { "", "", szConfig, szArgs }, Refs(4)));
        }
    }

    internal static class Program
    {
        // ConverterHost import|settings|export|exportfromalb|exportsettings <assembly.dll> <class> [file out config args]
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("ConverterHost import|settings|export|exportfromalb|exportsettings <assembly.dll> <class> [file] [out] [config] [args]");
                return 2;
            }
            string Arg(int i) { return args.Length > i ? args[i] : ""; }
            CadInvokeCOM com = Host.Create(args[1], args[2]);
            if (com == null)
            {
                Console.WriteLine("cannot create " + args[2]);
                return 1;
            }
            long n;
            string err = "", info = "";
            switch (args[0])
            {
                case "import": n = Host.Import(com, Arg(3), Arg(4), Arg(6), Arg(5), out info, out err); break;
                case "settings": n = Host.Settings(com, Arg(3), Arg(4)); break;
                case "export": n = Host.Export(com, Arg(3), Arg(4), Arg(6), Arg(5), out err); break;
                case "exportfromalb": n = Host.Export(com, Arg(3), Arg(4), Arg(6), Arg(5), out err, "ExportFromAlb"); break;
                case "exportsettings": n = Host.ExportSettings(com, Arg(3), Arg(4)); break;
                default: Console.WriteLine("unknown call " + args[0]); return 2;
            }
            Console.WriteLine("result " + n + (info.Length > 0 ? " info " + info : "") + (err.Length > 0 ? " error " + err : ""));
            return n == 0 ? 0 : 1;
        }
    }
}
