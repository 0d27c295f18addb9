// Stand-in for the configuration objects of the Albatros32 NC supervisor program's automation
// server (configuration, modules, groups, subgroups, devices and variables), which is not here.
// They answer the member IDs the clients use from the configuration the program read, keep the
// values written to them, and call back the clients registered on a device or element when its
// value changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Albatros32
{
    public sealed class Configuration : DispatchObject
    {
        internal readonly List<Module> Modules = new List<Module>();

        internal Configuration(Machine machine) : base(machine, new PropertyTable("")) { }

        internal override bool Invoke(int dispId, bool put, object[] args, out object result)
        {
            return Items(Modules, 1, dispId, args, out result);
        }
    }

    public sealed class Module : DispatchObject
    {
        private static readonly PropertyTable Table = new PropertyTable(
            "Address:1:s DispName:2:t Connected:3:b HWType:4:s HWName:5:t Remote:6:b HWStatus:7:s");

        internal readonly int Index;
        internal readonly List<Group> Groups = new List<Group>();
        private readonly Parameters parameters;

        internal Module(Machine machine, int index, string dispName) : base(machine, Table)
        {
            Index = index;
            Set(2, dispName);
            parameters = new Parameters(machine);
        }

        internal string Name { get { return (string)Get(2); } }

        internal override bool Invoke(int dispId, bool put, object[] args, out object result)
        {
            if (dispId == 8)
            {
                result = parameters;
                return true;
            }
            return Items(Groups, 10, dispId, args, out result);
        }
    }

    /// <summary>The module's parameters object; its Read and Write are not used by the clients.</summary>
    public sealed class Parameters : DispatchObject
    {
        internal Parameters(Machine machine) : base(machine, new PropertyTable("")) { }

        internal override bool Invoke(int dispId, bool put, object[] args, out object result)
        {
            result = null;
            return false;
        }
    }

    public sealed class Group : DispatchObject
    {
        private static readonly PropertyTable Table = new PropertyTable("Name:1:t DispName:2:t MainGroup:3:b");

        internal readonly List<SubGroup> SubGroups = new List<SubGroup>();

        internal Group(Machine machine, string name) : base(machine, Table)
        {
            Set(1, name);
            Set(2, name);
        }

        internal string Name { get { return (string)Get(1); } }

        internal override bool Invoke(int dispId, bool put, object[] args, out object result)
        {
            return Items(SubGroups, 4, dispId, args, out result);
        }
    }

    public sealed class SubGroup : DispatchObject
    {
        private static readonly PropertyTable Table = new PropertyTable("Name:1:t DispName:2:t MainSubGroup:3:b");

        internal readonly List<Device> Devices = new List<Device>();

        internal SubGroup(Machine machine, string name) : base(machine, Table)
        {
            Set(1, name);
            Set(2, name);
        }

        internal string Name { get { return (string)Get(1); } }

        internal override bool Invoke(int dispId, bool put, object[] args, out object result)
        {
            return Items(Devices, 4, dispId, args, out result);
        }
    }

    /// <summary>
    /// A device of a subgroup. Variables, vectors and matrices keep their elements (rows and
    /// columns counted from 1) in the type of their column.
    /// </summary>
    public sealed class Device : DispatchObject
    {
        private const string Common = "Name:1:t DispName:2:t Address:3:s MachineName:4:t Type:5:s DispFullName:6:t " +
            "ReadAccessLevel:7:s WriteAccessLevel:8:s ";

        private static readonly Dictionary<int, PropertyTable> Tables = new Dictionary<int, PropertyTable>
        {
            { 1, new PropertyTable(Common + "Value:99:b") },
            { 2, new PropertyTable(Common + "Value:99:b Monostable:100:b") },
            { 3, new PropertyTable(Common + "Value:99:f PositiveRange:100:b") },
            { 4, new PropertyTable(Common + "Value:99:f") },
            { 5, new PropertyTable(Common + "Value:99:d AxType:100:i MU:101:i Resolution:102:d VMax:103:f VMaxManual:104:f " +
                "VMaxInterp:105:f InvPhases:106:b InvRef:107:b PulseZero:108:b RampType:109:s RampTypeInterp:110:s " +
                "WaitStill:111:b PosThreshold:112:d NegThreshold:113:d VMinPP:114:f Accel:115:i Decel:116:i " +
                "AccelInterp:117:i DecelInterp:118:i PosLimit:119:d NegLimit:120:d Prop:121:f Integ:122:f Deriv:123:f " +
                "FeedF:124:f PropInterp:125:f IntegInterp:126:f DerivInterp:127:f FeedFInterp:128:f PropSlave:129:f " +
                "IntegSlave:130:f DerivSlave:131:f EAMaxPos:132:d EAMinNeg:133:d FeedFA:134:f FeedFAInterp:135:f " +
                "Delta:136:d IntegTime:141:s ESCTimeout:142:s MaxErType:143:b EncLimit:144:d AutoAdjust:145:b " +
                "Adjust:146:f DBMinPos:147:f DBMinNeg:148:f DBThresPos:149:f DBThresNeg:150:f NotchFilter:151:i") },
            { 6, new PropertyTable(Common + "Value:99:f") },
            { 7, new PropertyTable(Common + "Value:99:l") },
            { 8, new PropertyTable(Common + "Value:99:b") },
            { 9, new PropertyTable(Common + "Value:99:b") },
            { 10, new PropertyTable(Common + "Value:99:s") },
            { 11, new PropertyTable(Common + "Running:100:b") },
            { 12, new PropertyTable(Common + "Value:99:s") },
            { 13, new PropertyTable(Common + "Value:99:s") },
            { 14, new PropertyTable(Common + "Value:99:s") },
            { 15, new PropertyTable(Common + "Value:99:s") },
            { 33, new PropertyTable(Common) },
            { 35, new PropertyTable(Common) },
            { 38, new PropertyTable(Common) }
        };

        private sealed class Sink
        {
            internal int Id, Info, Row, Column;
            internal object Client;
        }

        private readonly Module module;
        private readonly int kind;
        private readonly List<Sink> sinks = new List<Sink>();
        private char[] columnTypes;
        private string[] columnNames;
        private object[,] data;

        internal Device(Machine machine, Module module, int kind, string name, string address) : base(machine, Tables[kind])
        {
            this.module = module;
            this.kind = kind;
            Set(1, name);
            Set(2, name);
            Set(3, address);
            Set(5, kind);
        }

        internal string Name { get { return (string)Get(1); } }

        internal bool IsVariable { get { return kind == 33 || kind == 35 || kind == 38; } }

        /// <summary>Gives a variable its rows and columns, filled from the values given (row by row) or empty.</summary>
        internal void Shape(int rows, char[] types, string[] names, List<string> values)
        {
            columnTypes = types;
            columnNames = names;
            data = new object[rows, types.Length];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < types.Length; c++)
                {
                    int i = r * types.Length + c;
                    data[r, c] = i < values.Count ? Convert(values[i], ColumnType(c)) : PropertyTable.Empty(ColumnType(c));
                }
        }

        private Type ColumnType(int column)
        {
            return PropertyTable.TypeOfCode("cifdt"[columnTypes[column] - '@']);
        }

        internal override bool Invoke(int dispId, bool put, object[] args, out object result)
        {
            result = null;
            if (dispId == 98) // Notify(client [, info code] | [, row, column])
            {
                Sink sink = new Sink { Id = machine.NextNotifyID(), Client = Arg(args, 0) };
                if (IsVariable)
                {
                    sink.Row = Index(Arg(args, 1));
                    sink.Column = Index(Arg(args, 2));
                }
                else if (args.Length > 1)
                    sink.Info = Index(args[1]);
                sinks.Add(sink);
                result = sink.Id;
                return true;
            }
            if (dispId == 97) // UnNotify(id)
            {
                int id = Index(Arg(args, 0));
                sinks.RemoveAll(s => s.Id == id);
                return true;
            }
            if (kind == 11 && (dispId == 101 || dispId == 102)) // function Start / End
            {
                Set(100, dispId == 101);
                return true;
            }
            if (dispId == 99 && put && !IsVariable && Tables[kind].Has(99))
            {
                ChangeValue(0, Arg(args, 0));
                return true;
            }
            if (!IsVariable)
                return false;
            switch (dispId)
            {
                case 99: // Value of a simple variable
                    if (put)
                        SetElement(1, 1, Arg(args, 0));
                    else
                        result = GetElement(1, 1);
                    return true;
                case 100: // Columns
                    result = data.GetLength(1);
                    return true;
                case 101: // Rows
                    result = data.GetLength(0);
                    return true;
                case 102: // GetColumnsInfo
                    string[] info = new string[columnTypes.Length];
                    for (int c = 0; c < info.Length; c++)
                        info[c] = columnTypes[c] + columnNames[c];
                    result = info;
                    return true;
                case 103: // GetElement(row, column)
                    result = GetElement(Index(Arg(args, 0)), Index(Arg(args, 1)));
                    return true;
                case 104: // SetElement(row, column, value)
                    SetElement(Index(Arg(args, 0)), Index(Arg(args, 1)), Arg(args, 2));
                    return true;
                case 109: // GetDataBlock(first row, last row)
                    int first = Index(Arg(args, 0)), last = Index(Arg(args, 1));
                    CheckRows(first, last);
                    object[,] block = new object[last - first + 1, data.GetLength(1)];
                    for (int r = first; r <= last; r++)
                        for (int c = 1; c <= data.GetLength(1); c++)
                            block[r - first, c - 1] = data[r - 1, c - 1];
                    result = block;
                    return true;
                case 111: // SetDataBlock(first row, last row, values)
                    int from = Index(Arg(args, 0)), to = Index(Arg(args, 1));
                    CheckRows(from, to);
                    object[,] values = Arg(args, 2) as object[,];
                    if (values == null || values.GetLength(0) != to - from + 1 || values.GetLength(1) != data.GetLength(1))
                        throw new COMException("The block does not fit rows " + from + ".." + to, DISP_E_TYPEMISMATCH);
                    for (int r = from; r <= to; r++)
                        for (int c = 1; c <= data.GetLength(1); c++)
                            SetElement(r, c, values[r - from, c - 1]);
                    return true;
            }
            return false;
        }

        private void CheckRows(int first, int last)
        {
            if (first < 1 || last > data.GetLength(0) || first > last)
                throw new COMException("Bad rows " + first + ".." + last, DISP_E_BADINDEX);
        }

        private void CheckElement(int row, int column)
        {
            if (row < 1 || row > data.GetLength(0) || column < 1 || column > data.GetLength(1))
                throw new COMException("Bad element " + row + "," + column, DISP_E_BADINDEX);
        }

        internal object GetElement(int row, int column)
        {
            CheckElement(row, column);
            return data[row - 1, column - 1];
        }

        internal void SetElement(int row, int column, object value)
        {
            if (!IsVariable)
                throw new ArgumentException(Name + " is no variable");
            CheckElement(row, column);
            object old = data[row - 1, column - 1];
            data[row - 1, column - 1] = Convert(value, ColumnType(column - 1));
            if (Equals(old, data[row - 1, column - 1]))
                return;
            foreach (Sink sink in sinks.FindAll(s => (s.Row == 0 || s.Row == row) && (s.Column == 0 || s.Column == column)))
                Machine.CallBack(sink.Client, "OnChangeVar", (short)module.Index, Convert(Get(3), typeof(short)), (short)kind,
                    (short)0, row, column, data[row - 1, column - 1]);
        }

        /// <summary>
        /// A device value (info 0) or an axis' live datum (other info codes) changes; the clients
        /// registered for that info are called back, flags as 1 or 0.
        /// </summary>
        internal void ChangeValue(int info, object value)
        {
            if (IsVariable || (info != 0 && kind != 5) || !Tables[kind].Has(99))
                throw new ArgumentException(Name + " has no such value");
            if (info == 0 && !Set(99, value))
                return;
            object datum = info == 0 ? Get(99) : value;
            if (datum is bool)
                datum = (bool)datum ? 1 : 0;
            foreach (Sink sink in sinks.FindAll(s => s.Info == info))
                Machine.CallBack(sink.Client, "OnChange", (short)module.Index, Convert(Get(3), typeof(short)), (short)kind,
                    (short)info, datum);
        }
    }
}
