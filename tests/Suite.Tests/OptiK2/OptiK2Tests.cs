using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RalneVo.OptiK2.v35;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.OptiK2
{
    /// <summary>
    /// 050 OptiK2, called as the control panel calls it. Each run is in its own domain with its own
    /// prinefen.ini and the error language file. The language file's name and the sections and
    /// keys of the engine's settings are hidden strings: with the stand-in they are "S1616" in the
    /// system folder and [S2106] S2128 (the limit), [S2216] S2242 / S2260.
    /// </summary>
    public class OptiK2Tests
    {
        static void Run(int limit, CrossAppDomainDelegate job, Action<AppDomain> check)
        {
            IniDomain.Run(dir =>
            {
                Directory.CreateDirectory(Path.Combine(dir, "SYSTEM"));
                File.WriteAllText(Path.Combine(dir, "piece.cxp"), "");
                File.WriteAllText(Path.Combine(dir, "SYSTEM", "S1616"), "<tpalanguage><language code=\"0x09\"><message MsgID=\"140\">no key</message><message MsgID=\"187\">limit</message></language></tpalanguage>");
                return "[prinefen]\r\nBin=" + dir + "\r\nSystem=" + dir + "\\SYSTEM\\\r\n[S2106]\r\nS2128=" + limit + "\r\n[S2216]\r\nS2242=0\r\nS2260=0\r\n";
            }, job, check, Types(typeof(Optimize).Assembly, new HashSet<string>()).ToArray());
        }

        /// <summary>One type of each of the engine's own assemblies, for the domain's folder.</summary>
        static IEnumerable<Type> Types(Assembly assembly, HashSet<string> seen)
        {
            if (assembly.GlobalAssemblyCache || !seen.Add(assembly.FullName))
                yield break;
            yield return assembly.GetTypes()[0];
            foreach (var name in assembly.GetReferencedAssemblies())
                foreach (Type t in Types(Assembly.Load(name), seen))
                    yield return t;
        }

        static string Panel(Optimize opt)
        {
            List<RowMxPezzoOut> rows = null;
            List<TecnoMandrinoInfo> spindles = null;
            string err = "";
            string piece = Path.Combine(IniDomain.Dir, "piece.cxp");
            int r = opt.OttimizzaDaPlancia(piece, "0;1;2;3;4;5;6;0", Path.Combine(IniDomain.Dir, "out.txt"), ref rows, ref spindles, ref err);
            return r + "|" + err.Replace(piece, "piece").Replace("\r", "").Replace("\n", " ").Trim();
        }

        static void Calls()
        {
            Optimize opt = new Optimize();
            IniDomain.Set("panel", Panel(opt));
            string err = "", cfg = "";
            string output = Path.Combine(IniDomain.Dir, "preview.txt");
            int r = opt.ComputeForPreview("0", output, ref cfg, ref err);
            IniDomain.Set("preview", r + "|" + err.Replace("\r", "").Replace("\n", " ").Trim() + "|" + File.Exists(output));
            // the abort a client sends through the event: the running job's code becomes 180
            Delegate abort = (Delegate)typeof(Optimize).GetField("EventFromClient", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(opt);
            abort.DynamicInvoke("stop");
            object reporter = typeof(Optimize).GetField("reporter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(opt);
            IniDomain.Set("abort", reporter.GetType().GetMethod("ErrorCode", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reporter, null));
        }

        /// <summary>
        /// The panel call and the preview run through the start and the settings up to the key,
        /// which the key stand-in refuses (140), so no preview file is written; the client's abort
        /// event sets code 180.
        /// </summary>
        [Fact]
        public void CallsStopAtTheKey()
        {
            Run(0, Calls, d =>
            {
                Assert.Equal("140|piece  no key", d.GetData("panel"));
                Assert.Equal("140|no key|False", d.GetData("preview"));
                Assert.Equal(180, d.GetData("abort"));
            });
        }

        static void Limit()
        {
            IniDomain.Set("panel", Panel(new Optimize()));
        }

        /// <summary>A setting above 500 stops the settings (187).</summary>
        [Fact]
        public void IniLimitStopsTheRun()
        {
            Run(501, Limit, d => Assert.Equal("187|piece  limit", d.GetData("panel")));
        }
    }
}
