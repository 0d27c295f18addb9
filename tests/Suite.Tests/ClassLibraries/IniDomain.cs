using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RalneVo.ClassLibraries;

namespace Suite.Tests.ClassLibraries
{
    /// <summary>
    /// RalbeNia reads prinefen.ini once, beside its assembly: a job runs in a new application
    /// domain whose folder holds the assemblies it needs and the ini made for it. The job finds
    /// that folder under the domain's data "dir" and leaves its results there for check.
    /// </summary>
    internal static class IniDomain
    {
        internal static void Run(Func<string, string> ini, CrossAppDomainDelegate job, Action<AppDomain> check, params Type[] types)
        {
            string dir = Path.Combine(Path.GetTempPath(), "IniDomain" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            List<Type> all = new List<Type>(types) { typeof(RalbeNia), typeof(WinApi.Kernel32), typeof(IniDomain) };
            foreach (Type t in all)
            {
                string target = Path.Combine(dir, Path.GetFileName(t.Assembly.Location));
                if (!File.Exists(target))
                    File.Copy(t.Assembly.Location, target);
            }
            File.WriteAllText(Path.Combine(dir, "prinefen.ini"), ini(dir));
            AppDomain domain = AppDomain.CreateDomain("IniDomain", null, new AppDomainSetup { ApplicationBase = dir });
            try
            {
                domain.SetData("dir", dir);
                domain.DoCallBack(job);
                check(domain);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        internal static string Dir
        {
            get { return (string)AppDomain.CurrentDomain.GetData("dir"); }
        }

        internal static void Set(string name, object value)
        {
            AppDomain.CurrentDomain.SetData(name, value);
        }
    }
}
