// Plays the control panel (Plancia) that calls the optimiser engines 050 RalneVo.OptiK2.v35 and
// 087 RalneVo.OptiCXP: for a piece file and the panel's ';' parameters it calls OttimizzaDaPlancia
// (for CXP after the disable and sequence lists, which hold for one call) and prints the result
// code, the engine's message and the rows.
//   OptiPanelHost k2 <piece file> <config;v1;v2;v3;v4;v5;v6;callMode[;...]> [output file]
//   OptiPanelHost cxp <piece file> <24 ';' fields> <disable list> <sequence list>   (lists: 3,5 or - for none)
using System;
using System.Collections.Generic;

namespace OptiPanelHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || (args[0] != "k2" && args[0] != "cxp") || (args[0] == "cxp" && args.Length < 5))
            {
                Console.Error.WriteLine("usage: OptiPanelHost k2 <piece file> <params> [output file]");
                Console.Error.WriteLine("       OptiPanelHost cxp <piece file> <params> <disable list> <sequence list>");
                return 2;
            }
            // the engines read their fields by position: the panel sends 8 (K2) or 24 (CXP) at least
            int fields = args[2].Split(';').Length, needed = args[0] == "k2" ? 8 : 24;
            if (fields < needed)
            {
                Console.Error.WriteLine("params: " + fields + " fields, the " + args[0] + " engine reads " + needed);
                return 2;
            }
            int r;
            string err = "";
            if (args[0] == "k2")
            {
                var opt = new RalneVo.OptiK2.v35.Optimize();
                Console.WriteLine("OptiK2 " + opt.Version);
                List<RalneVo.OptiK2.v35.RowMxPezzoOut> rows = null;
                List<RalneVo.OptiK2.v35.TecnoMandrinoInfo> spindles = null;
                r = opt.OttimizzaDaPlancia(args[1], args[2], args.Length > 3 ? args[3] : "", ref rows, ref spindles, ref err);
                if (rows != null)
                    foreach (var row in rows)
                        Console.WriteLine("row " + row.Codop + " face " + row.Faccia + " " + row.QPointX + "," + row.QPointY + "," + row.QPointZ);
                if (spindles != null)
                    foreach (var s in spindles)
                        Console.WriteLine("spindle tool " + s.ToolNum + " channel " + s.NumChTool + " position " + s.NumPosOnChTool);
            }
            else
            {
                var opt = new RalneVo.OptiCXP.Optimize();
                Console.WriteLine("OptiCXP " + opt.Version);
                List<int> disable = List(args[3]), sequence = List(args[4]);
                if (disable == null || sequence == null)
                {
                    Console.Error.WriteLine("lists: numbers separated by ',' or - for none");
                    return 2;
                }
                opt.SetDisableList(disable);
                opt.SetSequenceList(sequence);
                List<RalneVo.OptiCXP.RowMxPezzoOut> rows = null;
                r = opt.OttimizzaDaPlancia(args[1], args[2], "", ref rows, ref err);
                if (rows != null)
                    foreach (var row in rows)
                        Console.WriteLine("row " + row.Codop + " face " + row.Faccia + " " + row.Qx + "," + row.Qy + "," + row.Qz);
            }
            Console.WriteLine("result " + r + ": " + string.Join(" | ", err.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
            return r;
        }

        static List<int> List(string text)
        {
            List<int> list = new List<int>();
            if (text != "-")
                foreach (string item in text.Split(','))
                {
                    int n;
                    if (!int.TryParse(item, out n))
                        return null;
                    list.Add(n);
                }
            return list;
        }
    }
}
