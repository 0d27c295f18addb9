using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RalneVo.OptiCXP;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.OptiCXP
{
    /// <summary>
    /// 087 OptiCXP, called as the control panel calls it: the piece file, the ';' parameters, the
    /// disable and sequence lists. Each run is in its own domain with its own prinefen.ini (system
    /// folder, [Uscite] and [Ottimizzazione]) and the error language file, whose name is a hidden
    /// string: with the stand-in it is "S1208" in the system folder.
    /// </summary>
    public class OptiCXPTests
    {
        const string Params = "0;1;2;3;4;5;6;0;8;9;10;11;12;13;14;15;16;17;18;19;20;0;0;0";

        internal static void Run(int mails, CrossAppDomainDelegate job, Action<AppDomain> check)
        {
            IniDomain.Run(dir =>
            {
                Directory.CreateDirectory(Path.Combine(dir, "SYSTEM"));
                File.WriteAllText(Path.Combine(dir, "SYSTEM", "S1208"), "<tpalanguage><language code=\"0x09\"><message MsgID=\"126\">too many</message><message MsgID=\"140\">no key</message></language></tpalanguage>");
                File.WriteAllText(Path.Combine(dir, "piece.cxp"), "");
                return "[prinefen]\r\nBin=" + dir + "\r\nSystem=" + dir + "\\SYSTEM\\\r\n[Uscite]\r\nNumEmailsTotAlleg=" + mails
                    + "\r\n[Ottimizzazione]\r\nTracciaDaOttimizzazione=0\r\nSkartaverdeVirtuale=0\r\n";
            }, job, check, Types(typeof(Optimize).Assembly, new HashSet<string>()).ToArray());
        }

        /// <summary>One type of each of the engine's own assemblies, for the domain's folder.</summary>
        static IEnumerable<Type> Types(System.Reflection.Assembly assembly, HashSet<string> seen)
        {
            if (assembly.GlobalAssemblyCache || !seen.Add(assembly.FullName))
                yield break;
            yield return assembly.GetTypes()[0];
            foreach (var name in assembly.GetReferencedAssemblies())
                foreach (Type t in Types(System.Reflection.Assembly.Load(name), seen))
                    yield return t;
        }

        static string Call(Optimize opt, bool lists, bool writeOnly)
        {
            if (lists)
            {
                opt.SetDisableList(new List<int> { 3 });
                opt.SetSequenceList(new List<int> { 1, 2 });
            }
            List<RowMxPezzoOut> rows = null;
            string err = "";
            string piece = Path.Combine(IniDomain.Dir, "piece.cxp");
            int r = writeOnly ? opt.WriteMxPezzo(piece, Params, "", ref err) : opt.OttimizzaDaPlancia(piece, Params, "", ref rows, ref err);
            return r + "|" + err.Replace(piece, "piece").Replace("\r", "").Replace("\n", " ").Trim();
        }

        static void PanelCalls()
        {
            Optimize opt = new Optimize();
            IniDomain.Set("nolists", Call(opt, false, false));
            IniDomain.Set("optimise", Call(opt, true, false));
            // the lists hold for one call only
            IniDomain.Set("again", Call(opt, false, false));
            IniDomain.Set("write", Call(opt, true, true));
        }

        /// <summary>
        /// A panel call needs both lists first; with them it runs through the start, the settings
        /// and the piece file up to the key, which the key stand-in refuses (140); the piece-data-only
        /// call stops at the same place.
        /// </summary>
        [Fact]
        public void PanelCallStopsAtTheKey()
        {
            Run(0, PanelCalls, d =>
            {
                Assert.Equal("-1|S1444", d.GetData("nolists"));
                Assert.Equal("140|piece  no key", d.GetData("optimise"));
                Assert.Equal("-1|S1444", d.GetData("again"));
                Assert.Equal("140|piece  no key", d.GetData("write"));
            });
        }

        static void TooManyMails()
        {
            IniDomain.Set("optimise", Call(new Optimize(), true, false));
        }

        /// <summary>More than 500 in [Uscite] NumEmailsTotAlleg stops the settings (126).</summary>
        [Fact]
        public void IniLimitStopsTheRun()
        {
            Run(501, TooManyMails, d => Assert.Equal("126|piece  too many", d.GetData("optimise")));
        }
    }
}
