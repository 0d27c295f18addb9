// Stand-in for NumericalControl, the native low-level communication link to the NC modules, which
// is not here. One instance is one link: Open connects it to the plugged modules of a mask, and
// every call on a module answers false while that module is not connected. Reads and writes go to
// the SimulatedController's modules, which keep the values (one store: cached and fresh reads
// are the same). Variable elements count rows and columns from 1; byte blocks from offset 0.
using System;
using System.Collections.Generic;

public class NumericalControl : IDisposable
{
    private uint connected;
    private bool alarmState;

    public void Dispose()
    {
        Close();
    }

    private SimulatedModule Module(int module)
    {
        SimulatedModule m;
        return module >= 0 && module < 32 && (connected & (1u << module)) != 0
            && SimulatedController.Modules.TryGetValue(module, out m) ? m : null;
    }

    #region Link
    public bool Open(int mskEnabling)
    {
        lock (SimulatedController.Modules)
        {
            connected = 0;
            foreach (int n in SimulatedController.Modules.Keys)
                if ((mskEnabling & (1 << n)) != 0)
                    connected |= 1u << n;
            return connected != 0;
        }
    }

    public void Close()
    {
        connected = 0;
    }

    public bool IsConnected()
    {
        return connected != 0;
    }

    public bool GetConnectedModules(out uint maskModules)
    {
        maskModules = connected;
        return connected != 0;
    }

    public bool IsModuleConnected(int nMod)
    {
        lock (SimulatedController.Modules)
            return Module(nMod) != null;
    }

    public bool BrowseForRemoteModules(out string[] modules, bool bFreeModules)
    {
        lock (SimulatedController.Modules)
        {
            List<string> names = new List<string>();
            foreach (SimulatedModule m in SimulatedController.Modules.Values)
                if (m.Remote && !(bFreeModules && Module(m.Number) != null))
                    names.Add(m.Name);
            modules = names.ToArray();
            return true;
        }
    }

    public bool ReloadConfiguration(ushort wModules)
    {
        lock (SimulatedController.Modules)
        {
            for (int n = 0; n < 16; n++)
                if ((wModules & (1 << n)) != 0 && Module(n) == null)
                    return false;
            return true;
        }
    }

    public bool ReadFwVersion(int module, out uint pVersion)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            pVersion = m == null ? 0 : m.FirmwareVersion;
            return m != null;
        }
    }

    public bool ReadCardsStatus(int module, int[] schede, int nGreenBus, int[] nodi)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null || schede == null || nodi == null)
                return false;
            Array.Copy(m.CardsStatus, schede, Math.Min(m.CardsStatus.Length, schede.Length));
            int[] nodes;
            if (m.GreenBusNodesStatus.TryGetValue(nGreenBus, out nodes))
                Array.Copy(nodes, nodi, Math.Min(nodes.Length, nodi.Length));
            return true;
        }
    }

    public bool GetChecksumStatus(int module, out bool pbCkFuns, out bool pbCkGlobs, out bool pbCkConfig)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            pbCkFuns = m != null && m.FunctionsChecksumOk;
            pbCkGlobs = m != null && m.GlobalsChecksumOk;
            pbCkConfig = m != null && m.ConfigurationChecksumOk;
            return m != null;
        }
    }

    public bool EnableAlarmState(bool bEnable)
    {
        alarmState = bEnable;
        return connected != 0;
    }

    /// <summary>No change is listed for fetching here, so there is none to drop.</summary>
    public bool EmptyNotificationList()
    {
        return connected != 0;
    }
    #endregion

    #region Tasks
    public bool Start(int module, int nTask)
    {
        return Task(module, nTask, s => true, SimulatedTaskState.Running);
    }

    /// <summary>Only a running task stops.</summary>
    public bool Stop(int module, int nTask)
    {
        return Task(module, nTask, s => s == SimulatedTaskState.Running, SimulatedTaskState.Stopped);
    }

    /// <summary>A task that has not ended ends.</summary>
    public bool End(int module, int nTask)
    {
        return Task(module, nTask, s => s != SimulatedTaskState.Ended, SimulatedTaskState.Ended);
    }

    private bool Task(int module, int nTask, Func<SimulatedTaskState, bool> allowed, SimulatedTaskState next)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            SimulatedTaskState state;
            if (m == null || !allowed(m.Tasks.TryGetValue(nTask, out state) ? state : SimulatedTaskState.Ended))
                return false;
            m.Tasks[nTask] = next;
            return true;
        }
    }

    public bool StartAutoRun(int module)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m != null)
                m.AutoRun = true;
            return m != null;
        }
    }

    /// <summary>Downloads the code of a function the module runs at start; its number comes back.</summary>
    public bool Autostart(int module, out int nAutoFun, int lenCode, int nJumps, int nStr, int lenStr, int nLocals, int lenLocals, byte[] code)
    {
        lock (SimulatedController.Modules)
        {
            nAutoFun = 0;
            SimulatedModule m = Module(module);
            if (m == null || code == null || lenCode < 0 || code.Length < lenCode)
                return false;
            byte[] kept = new byte[lenCode];
            Array.Copy(code, kept, lenCode);
            nAutoFun = ++m.LastAutostartFunction;
            m.AutostartFunctions[nAutoFun] = kept;
            return true;
        }
    }

    public bool GetAutostartStatus(int module, int nAutoFun, out bool pbExist)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            pbExist = m != null && m.AutostartFunctions.ContainsKey(nAutoFun);
            return m != null;
        }
    }

    public bool EndAutostart(int module, int nAutoFun)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            return m != null && m.AutostartFunctions.Remove(nAutoFun);
        }
    }
    #endregion

    #region Variables
    private SimulatedModule.Variable Variable(int module, int nKind, int nVar)
    {
        SimulatedModule m = Module(module);
        SimulatedModule.Variable v;
        return m != null && m.Variables.TryGetValue(SimulatedModule.Key(nKind, nVar), out v) ? v : null;
    }

    public bool ReadDataSize(int module, int nKind, int nVar, out uint size)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule.Variable v = Variable(module, nKind, nVar);
            size = v == null ? 0 : (uint)v.Data.Length;
            return v != null;
        }
    }

    public bool ReadDataElement(int module, int nKind, int nVar, out byte[] data, int nRow, int nCol)
    {
        lock (SimulatedController.Modules)
        {
            data = null;
            SimulatedModule.Variable v = Variable(module, nKind, nVar);
            if (v == null || nRow < 1 || nRow > v.Rows || nCol < 1 || nCol > v.Columns)
                return false;
            data = new byte[v.ElementSize];
            Array.Copy(v.Data, ((nRow - 1) * v.Columns + nCol - 1) * v.ElementSize, data, 0, v.ElementSize);
            return true;
        }
    }

    public bool ReadDataBlock(int module, int nKind, int nVar, out byte[] data, uint dwOffset, uint dwSize)
    {
        lock (SimulatedController.Modules)
        {
            data = null;
            SimulatedModule.Variable v = Variable(module, nKind, nVar);
            if (v == null || (long)dwOffset + dwSize > v.Data.Length)
                return false;
            data = new byte[dwSize];
            Array.Copy(v.Data, dwOffset, data, 0, dwSize);
            return true;
        }
    }

    /// <summary>Writes the first dwSize bytes of data at dwOffset of the variable (nTask -1: no task).</summary>
    public bool WriteDataBlock(int module, int nTask, int nKind, int nVar, byte[] data, uint dwOffset, uint dwSize)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule.Variable v = Variable(module, nKind, nVar);
            if (v == null || data == null || data.Length < dwSize || (long)dwOffset + dwSize > v.Data.Length)
                return false;
            Array.Copy(data, 0, v.Data, dwOffset, dwSize);
            return true;
        }
    }
    #endregion

    #region Devices
    private bool Read<T>(int module, int kind, int address, out T value)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            value = m == null || address < 0 ? default(T) : (T)m.Read(kind, address);
            return m != null && address >= 0;
        }
    }

    private bool Read<T>(int module, int kind, int[] addresses, T[] values)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null || addresses == null || values == null || values.Length < addresses.Length)
                return false;
            for (int i = 0; i < addresses.Length; i++)
                if (addresses[i] < 0)
                    return false;
            for (int i = 0; i < addresses.Length; i++)
                values[i] = (T)m.Read(kind, addresses[i]);
            return true;
        }
    }

    private bool Write(int module, int kind, int address, object value)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null || address < 0)
                return false;
            m.Write(kind, address, value);
            return true;
        }
    }

    public bool ReadDigitalInput(int module, int[] digitalInputs, bool[] values, bool bCache) { return Read(module, 1, digitalInputs, values); }
    public bool ReadDigitalInput(int module, int nAddress, out bool binaryValue) { return Read(module, 1, nAddress, out binaryValue); }
    public bool ReadDigitalOutput(int module, int[] digitalOutputs, bool[] values, bool bCache) { return Read(module, 2, digitalOutputs, values); }
    public bool ReadDigitalOutput(int module, int nAddress, out bool binaryValue) { return Read(module, 2, nAddress, out binaryValue); }
    public bool ReadAnalogInput(int module, int[] analogInputs, float[] values, bool bCache) { return Read(module, 3, analogInputs, values); }
    public bool ReadAnalogInput(int module, int nAddress, out float value) { return Read(module, 3, nAddress, out value); }
    public bool ReadAnalogOutput(int module, int[] analogOutput, float[] values, bool bCache) { return Read(module, 4, analogOutput, values); }
    public bool ReadAnalogOutput(int module, int nAddress, out float value) { return Read(module, 4, nAddress, out value); }
    public bool ReadTimer(int module, int[] timers, float[] values, bool bCache) { return Read(module, 6, timers, values); }
    public bool ReadTimer(int module, int nTimer, out float valore) { return Read(module, 6, nTimer, out valore); }
    public bool ReadCounter(int module, int[] counters, int[] values, bool bCache) { return Read(module, 7, counters, values); }
    public bool ReadCounter(int module, int nCounter, out int valore) { return Read(module, 7, nCounter, out valore); }
    public bool ReadFlagBit(int module, int[] flagBits, bool[] values, bool bCache) { return Read(module, 8, flagBits, values); }
    public bool ReadFlagBit(int module, int nAddress, out bool binaryValue) { return Read(module, 8, nAddress, out binaryValue); }
    public bool ReadFlagSwitch(int module, int[] flagSwitches, bool[] values, bool bCache) { return Read(module, 9, flagSwitches, values); }
    public bool ReadFlagSwitch(int module, int nAddress, out bool binaryValue) { return Read(module, 9, nAddress, out binaryValue); }
    public bool ReadFlagPort(int module, int[] flagPorts, ushort[] values, bool bCache) { return Read(module, 10, flagPorts, values); }
    public bool ReadFlagPort(int module, int nAddress, out ushort byteValue) { return Read(module, 10, nAddress, out byteValue); }
    public bool ReadPortInput(int module, int[] inputPorts, ushort[] values, bool bCache) { return Read(module, 12, inputPorts, values); }
    public bool ReadPortInput(int module, int nAddress, out ushort byteValue) { return Read(module, 12, nAddress, out byteValue); }
    public bool ReadPortOutput(int module, int[] outputPorts, ushort[] values, bool bCache) { return Read(module, 13, outputPorts, values); }
    public bool ReadPortOutput(int module, int nAddress, out ushort byteValue) { return Read(module, 13, nAddress, out byteValue); }
    public bool ReadNibbleInput(int module, int[] inputNibbles, ushort[] values, bool bCache) { return Read(module, 14, inputNibbles, values); }
    public bool ReadNibbleInput(int module, int nAddress, out ushort byteValue) { return Read(module, 14, nAddress, out byteValue); }
    public bool ReadNibbleOutput(int module, int[] outputNibbles, ushort[] values, bool bCache) { return Read(module, 15, outputNibbles, values); }
    public bool ReadNibbleOutput(int module, int nAddress, out ushort byteValue) { return Read(module, 15, nAddress, out byteValue); }

    public bool WriteTimer(int module, int nTimer, float valore) { return Write(module, 6, nTimer, valore); }
    public bool WriteCounter(int module, int nCounter, int valore) { return Write(module, 7, nCounter, valore); }
    public bool WriteDigitalOutput(int module, int nAddress, bool binaryValue) { return Write(module, 2, nAddress, binaryValue); }
    public bool WriteAnalogOutput(int module, int nAddress, float value) { return Write(module, 4, nAddress, value); }
    public bool WriteFlagBit(int module, int nAddress, bool binaryValue) { return Write(module, 8, nAddress, binaryValue); }
    public bool WriteFlagSwitch(int module, int nAddress, bool binaryValue) { return Write(module, 9, nAddress, binaryValue); }
    public bool WriteFlagPort(int module, int nAddress, ushort byteValue) { return Write(module, 10, nAddress, byteValue); }
    public bool WritePortOutput(int module, int nAddress, ushort byteValue) { return Write(module, 13, nAddress, byteValue); }
    public bool WriteNibbleOutput(int module, int nAddress, ushort byteValue) { return Write(module, 15, nAddress, byteValue); }
    #endregion

    #region Forced inputs (simulation stimuli)
    public bool ForceInputs(int module, int bEnable)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m != null)
                m.ForceEnabled = bEnable != 0;
            return m != null;
        }
    }

    public bool IsForceInputsEnabled(int module, out int pbEnable)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            pbEnable = m != null && m.ForceEnabled ? 1 : 0;
            return m != null;
        }
    }

    /// <summary>An input is forced only while forcing is enabled on its module; the forced value hides the machine's.</summary>
    private bool Force(int module, int kind, int address, object value)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null || !m.ForceEnabled || address < 0)
                return false;
            m.Forced[SimulatedModule.Key(kind, address)] = value;
            return true;
        }
    }

    public bool ForceDigitalInput(int module, int nAddress, bool binaryValue) { return Force(module, 1, nAddress, binaryValue); }
    public bool ForceAnalogInput(int module, int nAddress, float value) { return Force(module, 3, nAddress, value); }
    public bool ForcePortInput(int module, int nAddress, ushort byteValue) { return Force(module, 12, nAddress, byteValue); }
    public bool ForceNibbleInput(int module, int nAddress, ushort byteValue) { return Force(module, 14, nAddress, byteValue); }

    public bool UnforceInput(int module, int kind, int nAddress)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            return m != null && m.Forced.Remove(SimulatedModule.Key(kind, nAddress));
        }
    }
    #endregion

    #region Axes
    public bool ReadQuotaReal(int module, int nAsse, out double posizione) { return Quota(module, new[] { nAsse }, out posizione, true); }
    public bool ReadQuotaTarget(int module, int nAsse, out double posizione) { return Quota(module, new[] { nAsse }, out posizione, false); }

    public bool ReadQuotaReal(int module, int[] axes, double[] positions, bool bCache) { return Quotas(module, axes, positions, true); }
    public bool ReadQuotaTarget(int module, int[] axes, double[] positions, bool bCache) { return Quotas(module, axes, positions, false); }

    private bool Quota(int module, int[] axis, out double position, bool real)
    {
        double[] positions = new double[1];
        bool read = Quotas(module, axis, positions, real);
        position = positions[0];
        return read;
    }

    private bool Quotas(int module, int[] axes, double[] positions, bool real)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null || axes == null || positions == null || positions.Length < axes.Length)
                return false;
            for (int i = 0; i < axes.Length; i++)
                positions[i] = real ? m.AxisOf(axes[i]).Real : m.AxisOf(axes[i]).Target;
            return true;
        }
    }

    /// <summary>An attribute never written is not known to the module.</summary>
    public bool ReadAxParam(int module, int axis, int attribute, ref ValueType value)
    {
        ValueType[] values = null;
        bool read = ReadAxParam(module, axis, new[] { attribute }, ref values);
        value = read ? values[0] : value;
        return read;
    }

    public bool ReadAxParam(int module, int axis, int[] attributes, ref ValueType[] values)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null || attributes == null)
                return false;
            ValueType[] read = new ValueType[attributes.Length];
            for (int i = 0; i < attributes.Length; i++)
                if (!m.AxisOf(axis).Attributes.TryGetValue(attributes[i], out read[i]))
                    return false;
            values = read;
            return true;
        }
    }

    public bool WriteAxParam(int module, int axis, int attribute, ValueType value)
    {
        return WriteAxParam(module, axis, new[] { attribute }, new[] { value });
    }

    public bool WriteAxParam(int module, int axis, int[] attributes, ValueType[] values)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null || attributes == null || values == null || values.Length != attributes.Length)
                return false;
            for (int i = 0; i < attributes.Length; i++)
                m.AxisOf(axis).Attributes[attributes[i]] = values[i];
            return true;
        }
    }
    #endregion

    #region Messages and ISO programs
    /// <summary>Leaves the value in the module's mailbox for the destination.</summary>
    public bool WriteSend(int module, int destination, int identifier, int flags, object value, out int result)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            result = m == null ? -1 : 0;
            if (m != null)
                m.Mailbox.Add(new[] { destination, identifier, flags, value });
            return m != null;
        }
    }

    /// <summary>Keeps the data as instruction firstInstruction of ISO function nFun; all bytes are taken.</summary>
    public bool IsoFunction(int module, int nFun, int firstInstruction, byte[] data, out int pCountSent)
    {
        lock (SimulatedController.Modules)
        {
            pCountSent = 0;
            SimulatedModule m = Module(module);
            if (m == null || data == null || firstInstruction < 1)
                return false;
            m.IsoInstructions[SimulatedModule.Key(nFun, firstInstruction)] = (byte[])data.Clone();
            pCountSent = data.Length;
            return true;
        }
    }

    /// <summary>Drops count instructions from firstInstruction; false when one of them is not held.</summary>
    public bool IsoRemove(int module, int nFun, int firstInstruction, int count)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null)
                return false;
            for (int i = firstInstruction; i < firstInstruction + count; i++)
                if (!m.IsoInstructions.ContainsKey(SimulatedModule.Key(nFun, i)))
                    return false;
            for (int i = firstInstruction; i < firstInstruction + count; i++)
                m.IsoInstructions.Remove(SimulatedModule.Key(nFun, i));
            return true;
        }
    }

    /// <summary>The task runs the ISO program it was given up to lastInstruction.</summary>
    public bool IsoStart(int module, int nTask, int lastInstruction)
    {
        lock (SimulatedController.Modules)
        {
            SimulatedModule m = Module(module);
            if (m == null)
                return false;
            m.Tasks[nTask] = SimulatedTaskState.Running;
            m.TaskIsoInstruction[nTask] = lastInstruction;
            return true;
        }
    }

    /// <summary>mpc: the highest ISO instruction held by the module; rpc: the one the task runs up to.</summary>
    public bool IsoGetInfo(int module, int nTask, out int mpc, out int rpc)
    {
        lock (SimulatedController.Modules)
        {
            mpc = rpc = 0;
            SimulatedModule m = Module(module);
            if (m == null)
                return false;
            foreach (long key in m.IsoInstructions.Keys)
                mpc = Math.Max(mpc, (int)(uint)key);
            m.TaskIsoInstruction.TryGetValue(nTask, out rpc);
            return true;
        }
    }
    #endregion
}
