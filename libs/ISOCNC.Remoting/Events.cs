// ISOCNC.Remoting: the remote-control link of the ISO operator program (029). The events a client
// or the program receives, and their arguments; they cross the IPC remoting channel, so the
// arguments are serializable.
using System;

namespace ISOCNC.Remoting
{
	/// <summary>The machine state a client is told of.</summary>
	public enum MachineOperatingState
	{
		Off = 0,
		Ready = 1,
		Run = 2,
		Hold = 3,
		End = 4,
		MDIStart = 5,
		OpenDoor = 6,
		Busy = 7,
		// Names of the other version, on the same values.
		eISOReady = Ready,
		eISOProcRunning = Run,
		eISOProcInterrupt = Hold,
		eISOMdi = MDIStart,
		eISOOpnDoor = OpenDoor,
		eISOProcBusy = Busy,
	}

	/// <summary>The type of a variable read or written for a client (sent as int).</summary>
	public enum VariableType
	{
		Undefined = -1,
		Int32 = 0,
		Float = 1,
		Double = 2,
		Bool = 3,
		Address = 4,
		String = 5,
		Char = 6,
		Null = 7,
		LinearAxis = 8,
		RotaryAxis = 9,
		// Names of the other version, on the same values.
		UNDEFINED = Undefined,
		INT = Int32,
		FLOAT = Float,
		DOUBLE = Double,
		STRING = String,
		CHAR = Char,
		NULL = Null,
		LINEAR_AXIS = LinearAxis,
		ROT_AXIS = RotaryAxis,
	}

	[Serializable]
	public class CommandRequestedEventArgs : EventArgs
	{
		public CommandRequestedEventArgs(int command) { this.Command = command; }
		public int Command { get; private set; }
	}

	[Serializable]
	public class OnClientConnectDisconnectEventArgs : EventArgs
	{
		public OnClientConnectDisconnectEventArgs(bool isConnect) { this.IsConnect = isConnect; }
		public bool IsConnect { get; private set; }
	}

	[Serializable]
	public class MDIManagementEventArgs : EventArgs
	{
		public enum MDIFunction { Add, Remove, RemoveAndAdd }

		public MDIManagementEventArgs(MDIFunction function, string mdiLine)
		{
			this.MDI_Function = function;
			this.MDILine = mdiLine;
		}
		public MDIFunction MDI_Function { get; private set; }
		public string MDILine { get; private set; }
	}

	[Serializable]
	public class ISOCNCVisibleEventArgs : EventArgs
	{
		public ISOCNCVisibleEventArgs(bool visible) { this.Visible = visible; }
		public bool Visible { get; private set; }
	}

	/// <summary>Command 0 read a variable, 1 write it, 2 read an axis, 3 read whatever the name is.</summary>
	[Serializable]
	public class VariableCommandRequestedEventArgs : EventArgs
	{
		public VariableCommandRequestedEventArgs(int command, string variableName, string valueForWrite)
		{
			this.Command = command;
			this.VariableName = variableName ?? "";
			this.VariableValue_ForWrite = valueForWrite ?? "";
		}
		public int Command { get; private set; }
		public string VariableName { get; private set; }
		public string VariableValue_ForWrite { get; private set; }
	}

	/// <summary>Action 1 add, 2 add at index, 3 remove, 4 remove at index, 5 remove all.</summary>
	[Serializable]
	public class ProgramActionEventArgs : EventArgs
	{
		public ProgramActionEventArgs(int action, string programFilePath, int index)
		{
			this.Action = action;
			this.ProgramFilePath = programFilePath ?? "";
			this.Index = index;
		}
		public int Action { get; private set; }
		public string ProgramFilePath { get; private set; }
		public int Index { get; private set; }
	}

	[Serializable]
	public class ServerErrorEventArgs : EventArgs
	{
		public ServerErrorEventArgs(string message) { this.Message = message; }
		public string Message { get; private set; }
	}

	public delegate void CommandRequestedEventHandler(object sender, CommandRequestedEventArgs e);
	public delegate void OnClientConnectDisconnectEventHandler(object sender, OnClientConnectDisconnectEventArgs e);
	public delegate void MDIManagementEventHandler(object sender, MDIManagementEventArgs e);
	public delegate void ISOCNCVisibleEventHandler(object sender, ISOCNCVisibleEventArgs e);
	public delegate void VariableCommandRequestedEventHandler(VariableCommandRequestedEventArgs e);
	public delegate void ProgramActionEventHandler(object sender, ProgramActionEventArgs e);
	public delegate void ServerErrorEventHandler(object sender, ServerErrorEventArgs e);
	public delegate void CommandExecutedEventHandler(int executedCommand);
	public delegate void AxesCoordinatesUpdateEventHandler(double axisValue, int axisIndex);
	public delegate void OpStateUpdateEventHandler(MachineOperatingState newOpState);
	public delegate void AlarmNotificationEventHandler(int alarmOperation, int alarmType, string alarmMessage, string alarmCode, string alarmDateTime);
	public delegate void ListInfoEventHandler(int prgCount, string prgAtIndex, string[] prgList);
	public delegate void RPCUpdateEventHandler(uint newRPC);
	public delegate void VariableCommandExecutedEventHandler(int executedCommand, bool commandExecutedCorrectly, string varName, string varValue, int varType);
}
