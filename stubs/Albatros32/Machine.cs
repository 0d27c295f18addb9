// Stand-in for the running Albatros32 NC supervisor program (host of the "Albatros32.Application"
// automation server), which is not here. It holds the NC configuration read from a small text
// file, keeps the values its clients and the NC side write, keeps the active alarms, and calls
// back the registered clients (OnChange, OnChangeVar, OnMessageEx, OnErrCycEx, OnErrSysEx) when a
// value or an alarm changes. There is one running program at a time, shared by every client.
//
// Configuration file (default: Albatros32.cfg beside the program; Machine.Start(file) reads another):
//   One item a line; a line starting with '#' is a comment; fields are separated by blanks and a
//   field in "double quotes" may hold blanks or be empty (""). Groups, subgroups and devices belong
//   to the nearest module / group / subgroup line above them. Property=value pairs use the names of
//   the client's PropertiesDispIDs (values in invariant culture, true/false for flags).
//     application [Property=value ...]      e.g. Name=Albatros32 Version=5.1.0.0 Language=ITA Connected=true
//     module   <display name> [Property=value ...]      modules are numbered 0, 1, ... in file order
//     group    <name> [Property=value ...]               "" is the global variables group
//     subgroup <name> [Property=value ...]               "" is the subgroup of a group.device path
//     <kind>   <name> <address> [Property=value ...]
//         kind: digitalinput digitaloutput analoginput analogoutput axis timer counter flagbit
//               flagswitch flagport function inputport outputport inputnibble outputnibble
//     variable <name> <address> <type> [value]
//     vector   <name> <address> <type> <rows> [value of row 1, row 2 ...]
//     matrix   <name> <address> <rows> <type>:<column name> [<type>:<column name> ...]
//         type: char integer float double string
// A device path (NC side and the Device/GetDataElement calls) is module.group.subgroup.device,
// module.group.device or module.device, the module given by number or display name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Albatros32
{
    public enum AlarmKind { Message, CycleError, SystemError }

    public sealed class Machine
    {
        private sealed class Alarm
        {
            internal AlarmKind Kind;
            internal short Module;
            internal string Task, Code, Text;
            internal int Info;
        }

        internal static readonly PropertyTable ProgramTable = new PropertyTable(
            "Visible:1:b Connected:2:b Height:3:f Left:4:f Top:5:f Width:6:f FullName:7:t AccessLevel:8:s " +
            "Language:9:t Show:10:s Version:12:t AlarmsHaveState:13:b Name:33:t");

        private static Machine running;

        internal readonly Dictionary<int, object> ProgramValues = new Dictionary<int, object>();
        internal readonly Configuration Configuration;
        internal bool HasQuit;
        private int lastNotifyID;
        private readonly Dictionary<int, object> alarmSinks = new Dictionary<int, object>();
        private readonly List<Alarm> alarms = new List<Alarm>();

        public static string DefaultFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Albatros32.cfg"); }
        }

        /// <summary>The program the clients reach, null when none runs.</summary>
        public static Machine Running { get { return running; } }

        /// <summary>Starts the program on the configuration file, in place of the one running.</summary>
        public static Machine Start(string configurationFile)
        {
            Machine machine = new Machine(configurationFile);
            running = machine;
            return machine;
        }

        internal static Machine Connect()
        {
            return running ?? Start(DefaultFile);
        }

        private Machine(string configurationFile)
        {
            Configuration = new Configuration(this);
            Read(configurationFile);
        }

        internal int NextNotifyID() { return ++lastNotifyID; }

        #region NC side
        /// <summary>
        /// A device value changes on the NC. Info 0 is the device value (an axis' real position);
        /// an axis' other live data (theoretical position 196, loop error 197, status 195, flags
        /// 203) go under their info code.
        /// </summary>
        public void SetValue(string devicePath, object value, int info = 0)
        {
            lock (this)
                Find(devicePath).ChangeValue(info, value);
        }

        /// <summary>An element (rows and columns from 1) of a variable, vector or matrix changes on the NC.</summary>
        public void SetElement(string variablePath, int row, int column, object value)
        {
            lock (this)
                Find(variablePath).SetElement(row, column, value);
        }

        /// <summary>An alarm comes up on the NC and is told to the clients.</summary>
        public void RaiseAlarm(AlarmKind kind, short module, string task, string code, string text, int info)
        {
            lock (this)
            {
                Alarm alarm = new Alarm { Kind = kind, Module = module, Task = task, Code = code, Text = text, Info = info };
                alarms.Add(alarm);
                TellAlarm(alarm, true);
            }
        }

        /// <summary>The NC drops every alarm of a kind (messages and cycle errors are told as one deletion).</summary>
        public void ClearAlarms(AlarmKind kind)
        {
            lock (this)
            {
                List<Alarm> cleared = alarms.FindAll(a => a.Kind == kind);
                alarms.RemoveAll(a => a.Kind == kind);
                if (kind == AlarmKind.SystemError)
                    cleared.ForEach(a => TellAlarm(a, false));
                else
                    TellAlarm(new Alarm { Kind = kind, Task = "", Text = "", Info = -1 }, false);
            }
        }
        #endregion

        #region Client side
        internal int NotifyAlarms(object sink)
        {
            int id = NextNotifyID();
            alarmSinks[id] = sink;
            return id;
        }

        internal void UnNotifyAlarms(int id)
        {
            alarmSinks.Remove(id);
        }

        internal bool RemoveAlarm(AlarmKind kind, short module, string code, long info)
        {
            Alarm alarm = alarms.Find(a => a.Kind == kind && a.Module == module && a.Code == code && a.Info == info);
            if (alarm == null)
                return false;
            alarms.Remove(alarm);
            TellAlarm(alarm, false);
            return true;
        }

        internal void Quit()
        {
            HasQuit = true;
            if (running == this)
                running = null;
        }

        private void TellAlarm(Alarm alarm, bool added)
        {
            string method = alarm.Kind == AlarmKind.Message ? "OnMessageEx" : alarm.Kind == AlarmKind.CycleError ? "OnErrCycEx" : "OnErrSysEx";
            foreach (object sink in new List<object>(alarmSinks.Values))
                CallBack(sink, method, DateTime.Now, added, alarm.Module, alarm.Task, alarm.Code, alarm.Text, alarm.Info);
        }

        /// <summary>
        /// Calls a client's handler by name, as the server's event call through IDispatch does; a
        /// client without that handler, or whose handler fails, is passed over.
        /// </summary>
        internal static void CallBack(object sink, string method, params object[] args)
        {
            try
            {
                sink.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, sink, args, CultureInfo.InvariantCulture);
            }
            catch (MissingMethodException) { }
            catch (TargetInvocationException) { }
        }

        /// <summary>The device at a path (see the file's top), null when there is none.</summary>
        internal Device Find(string path, bool mustExist = true)
        {
            string[] parts = (path ?? "").Split('.');
            Device device = null;
            if (parts.Length >= 2 && parts.Length <= 4)
            {
                Module module = Configuration.Modules.Find(m => m.Index.ToString(CultureInfo.InvariantCulture) == parts[0] || Same(m.Name, parts[0]));
                Group group = module == null ? null : module.Groups.Find(g => Same(g.Name, parts.Length > 2 ? parts[1] : ""));
                SubGroup subGroup = group == null ? null : group.SubGroups.Find(s => Same(s.Name, parts.Length > 3 ? parts[2] : ""));
                device = subGroup == null ? null : subGroup.Devices.Find(d => Same(d.Name, parts[parts.Length - 1]));
            }
            if (device == null && mustExist)
                throw new ArgumentException("No device " + path);
            return device;
        }

        private static bool Same(string a, string b)
        {
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase) == 0;
        }
        #endregion

        #region Configuration file
        private static readonly Dictionary<string, int> Kinds = new Dictionary<string, int>
        {
            { "digitalinput", 1 }, { "digitaloutput", 2 }, { "analoginput", 3 }, { "analogoutput", 4 }, { "axis", 5 },
            { "timer", 6 }, { "counter", 7 }, { "flagbit", 8 }, { "flagswitch", 9 }, { "flagport", 10 }, { "function", 11 },
            { "inputport", 12 }, { "outputport", 13 }, { "inputnibble", 14 }, { "outputnibble", 15 },
            { "variable", 33 }, { "vector", 35 }, { "matrix", 38 }
        };

        private static readonly string[] TypeNames = { "char", "integer", "float", "double", "string" };

        private void Read(string file)
        {
            Module module = null;
            Group group = null;
            SubGroup subGroup = null;
            string[] lines = File.ReadAllLines(file);
            for (int n = 0; n < lines.Length; n++)
            {
                if (lines[n].TrimStart().StartsWith("#"))
                    continue;
                List<string> f = new List<string>();
                foreach (Match m in Regex.Matches(lines[n], "\"([^\"]*)\"|(\\S+)"))
                    f.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                if (f.Count == 0)
                    continue;
                try
                {
                    string keyword = f[0].ToLowerInvariant();
                    int first = 2;
                    DispatchObject item;
                    if (keyword == "application")
                    {
                        item = new Application(this);
                        first = 1;
                    }
                    else if (keyword == "module")
                        Configuration.Modules.Add((Module)(item = module = new Module(this, Configuration.Modules.Count, f[1])));
                    else if (keyword == "group")
                        module.Groups.Add((Group)(item = group = new Group(this, f[1])));
                    else if (keyword == "subgroup")
                        group.SubGroups.Add((SubGroup)(item = subGroup = new SubGroup(this, f[1])));
                    else if (Kinds.ContainsKey(keyword))
                    {
                        Device device = new Device(this, module, Kinds[keyword], f[1], f[2]);
                        subGroup.Devices.Add(device);
                        item = device;
                        first = device.IsVariable ? f.Count : 3;
                        if (keyword == "variable")
                            device.Shape(1, new[] { TypeCode(f[3]) }, new[] { "" }, f.GetRange(4, f.Count - 4));
                        else if (keyword == "vector")
                            device.Shape(int.Parse(f[4], CultureInfo.InvariantCulture), new[] { TypeCode(f[3]) }, new[] { "" }, f.GetRange(5, f.Count - 5));
                        else if (keyword == "matrix")
                        {
                            List<char> types = new List<char>();
                            List<string> names = new List<string>();
                            foreach (string column in f.GetRange(4, f.Count - 4))
                            {
                                types.Add(TypeCode(column.Substring(0, column.IndexOf(':'))));
                                names.Add(column.Substring(column.IndexOf(':') + 1));
                            }
                            device.Shape(int.Parse(f[3], CultureInfo.InvariantCulture), types.ToArray(), names.ToArray(), new List<string>());
                        }
                    }
                    else
                        throw new FormatException("unknown item " + f[0]);
                    for (int i = first; i < f.Count; i++)
                    {
                        int eq = f[i].IndexOf('=');
                        if (eq < 0)
                            throw new FormatException("no Property=value: " + f[i]);
                        item.Set(f[i].Substring(0, eq), f[i].Substring(eq + 1));
                    }
                }
                catch (Exception e) when (e is FormatException || e is NullReferenceException || e is ArgumentException || e is System.Runtime.InteropServices.COMException)
                {
                    throw new FormatException(file + " line " + (n + 1) + ": " + e.Message, e);
                }
            }
        }

        /// <summary>The server's column type letter: '@' char, 'A' integer, 'B' float, 'C' double, 'D' string.</summary>
        private static char TypeCode(string typeName)
        {
            int i = Array.IndexOf(TypeNames, typeName.ToLowerInvariant());
            if (i < 0)
                throw new FormatException("unknown type " + typeName);
            return (char)('@' + i);
        }
        #endregion
    }
}
