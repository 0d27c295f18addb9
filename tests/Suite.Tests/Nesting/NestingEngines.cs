using System;
using System.Reflection;
using RalneVo.CadGeos.v2;

namespace Suite.Tests.Nesting
{
    /// <summary>Makes the nesting engines as CadMulti does once the licence is granted (the tests begin
    /// behind that check). The engines put a hidden decimal separator into the calling thread's number
    /// format, and 026's CadType keeps the separator of its first caller for the whole process; a host
    /// uses CadType before it nests, so it is first called here in the test's own number format.</summary>
    static class NestingEngines
    {
        static NestingEngines() { CadType.CastToDbl("0.5", 0); }

        internal static T Make<T>()
        {
            var engine = (T)Activator.CreateInstance(typeof(T), true);
            typeof(T).GetProperty("IsLicenseKey", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(engine, true);
            return engine;
        }
    }
}
