// Stand-in for the numerical controller hardware (the NC modules on the bus) that the native
// NumericalControl communication library talks to; neither is here. The modules keep the values
// written and forced, their variables, axes, tasks, autostart functions and ISO programs. A test
// or host plugs modules and sets what the machine itself would change (inputs, axis positions)
// through SimulatedController.
using System;
using System.Collections.Generic;

/// <summary>What a pending notification of the controller tells about.</summary>
public enum enNtfInfo
{
    /// <summary>a device value</summary>
    enValue,
    /// <summary>an element of a variable</summary>
    enElement,
    /// <summary>a block of bytes of a variable</summary>
    enBlock,
    /// <summary>an axis attribute</summary>
    enAttribute
}

public enum SimulatedTaskState { Ended, Running, Stopped }

/// <summary>One NC module on the bus.</summary>
public sealed class SimulatedModule
{
    internal sealed class Variable
    {
        internal int Rows, Columns, ElementSize;
        internal byte[] Data;
    }

    internal sealed class Axis
    {
        internal double Real, Target;
        internal readonly Dictionary<int, ValueType> Attributes = new Dictionary<int, ValueType>();
    }

    public readonly int Number;
    public string Name;
    public bool Remote;
    public uint FirmwareVersion;
    public bool FunctionsChecksumOk = true, GlobalsChecksumOk = true, ConfigurationChecksumOk = true;
    public int[] CardsStatus = new int[0];
    public readonly Dictionary<int, int[]> GreenBusNodesStatus = new Dictionary<int, int[]>();

    internal bool ForceEnabled, AutoRun;
    internal readonly Dictionary<long, object> Values = new Dictionary<long, object>();
    internal readonly Dictionary<long, object> Forced = new Dictionary<long, object>();
    internal readonly Dictionary<long, Variable> Variables = new Dictionary<long, Variable>();
    internal readonly Dictionary<int, Axis> Axes = new Dictionary<int, Axis>();
    internal readonly Dictionary<int, SimulatedTaskState> Tasks = new Dictionary<int, SimulatedTaskState>();
    internal readonly Dictionary<int, int> TaskIsoInstruction = new Dictionary<int, int>();
    internal readonly Dictionary<int, byte[]> AutostartFunctions = new Dictionary<int, byte[]>();
    internal readonly SortedDictionary<long, byte[]> IsoInstructions = new SortedDictionary<long, byte[]>();
    internal readonly List<object[]> Mailbox = new List<object[]>();
    internal int LastAutostartFunction;

    internal SimulatedModule(int number, string name)
    {
        Number = number;
        Name = name;
    }

    internal static long Key(int kind, int address) { return ((long)kind << 32) | (uint)address; }

    /// <summary>The type a kind of device holds: flags bool, analogs and timers float, counters int, ports and nibbles ushort.</summary>
    internal static Type TypeOf(int kind)
    {
        switch (kind)
        {
            case 1: case 2: case 8: case 9: return typeof(bool);
            case 3: case 4: case 6: return typeof(float);
            case 7: return typeof(int);
            default: return typeof(ushort);
        }
    }

    internal object Read(int kind, int address)
    {
        object value;
        if (ForceEnabled && Forced.TryGetValue(Key(kind, address), out value))
            return value;
        return Values.TryGetValue(Key(kind, address), out value) ? value : Activator.CreateInstance(TypeOf(kind));
    }

    internal void Write(int kind, int address, object value)
    {
        Values[Key(kind, address)] = value;
    }

    internal Axis AxisOf(int axis)
    {
        Axis a;
        if (!Axes.TryGetValue(axis, out a))
            Axes[axis] = a = new Axis();
        return a;
    }
}

public static class SimulatedController
{
    internal static readonly Dictionary<int, SimulatedModule> Modules = new Dictionary<int, SimulatedModule>();

    /// <summary>Takes every module off the bus.</summary>
    public static void Reset()
    {
        lock (Modules)
            Modules.Clear();
    }

    /// <summary>Puts a module (0..31) on the bus, in place of one with that number.</summary>
    public static SimulatedModule Plug(int module, string name)
    {
        if (module < 0 || module > 31)
            throw new ArgumentOutOfRangeException("module");
        lock (Modules)
            return Modules[module] = new SimulatedModule(module, name);
    }

    /// <summary>Declares a variable (kind 33 variable, 35 array, 38 matrix) of the module, zero filled.</summary>
    public static void DefineVariable(int module, int kind, int number, int rows, int columns, int elementSize)
    {
        lock (Modules)
            Modules[module].Variables[SimulatedModule.Key(kind, number)] = new SimulatedModule.Variable
            {
                Rows = rows, Columns = columns, ElementSize = elementSize, Data = new byte[rows * columns * elementSize]
            };
    }

    /// <summary>A device value changes on the machine (an input switches, a counter counts ...).</summary>
    public static void SetValue(int module, int kind, int address, object value)
    {
        lock (Modules)
            Modules[module].Write(kind, address, Convert.ChangeType(value, SimulatedModule.TypeOf(kind)));
    }

    /// <summary>An axis of the module moves: its real and its target position.</summary>
    public static void MoveAxis(int module, int axis, double real, double target)
    {
        lock (Modules)
        {
            SimulatedModule.Axis a = Modules[module].AxisOf(axis);
            a.Real = real;
            a.Target = target;
        }
    }
}
