// Example host: plays the tool and outfit program that asks 041's CustomOutfArc.CanDropTool whether a
// tool may be dropped into a spindle of the current outfit. It reads the technology of its
// installation (SYSTEM/TECNO: Tools.xml, Outfits.xml), hands the tool with its integer toolID, and
// prints the answer.
using System;
using CustomTecno;
using RalneVo.GLOutfit.v2;
using RalneVo.Tecno.v2;

namespace CustomTecnoHost
{
    class Program
    {
        /// <summary>CustomTecnoHost tool spindle [outfit]: 0 when the tool may be dropped, 1 when refused.</summary>
        static int Main(string[] args)
        {
            DBTools tools = new DBTools();
            tools.Load();
            OutfitCollection outfits = new OutfitCollection();
            outfits.Load();
            Outfit outfit = outfits[short.Parse(args.Length > 2 ? args[2] : "1")];
            Tool found = tools.GetTool(args[0]);
            if (found == null)
            {
                Console.WriteLine("no tool " + args[0]);
                return 2;
            }
            Tool tool = new Tool { Key = found.Key };
            tool["toolID"] = new ToolField("toolID", Convert.ToInt32(found["toolID"].Value));
            string error = "";
            bool ok = CustomOutfArc.CanDropTool(tools, outfit, new OutfitModel.Spindle { Number = int.Parse(args[1]) }, tool, ref error);
            Console.WriteLine(ok ? "can drop" : "refused: " + error);
            return ok ? 0 : 1;
        }
    }
}
