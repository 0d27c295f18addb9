using System;
using System.Collections.Generic;
using System.IO;
using RalneVo.ClassLibraries;

namespace ISOCNC.Remoting
{
	/// <summary>
	/// The ISO operator program's remote object, one (singleton) a program instance, published on an
	/// IPC channel. Clients call its methods; the program hears them as the *Requested/ProgramAction/...
	/// events and answers through the Update*/Notify*/...Executed methods, which raise the events that
	/// clients listen to. It also holds the queue of programs to run.
	/// </summary>
	public class Remoting_Server : MarshalByRefObject
	{
		private readonly object sync = new object();
		private readonly List<string> programs = new List<string>();

		// Heard by the program.
		public event OnClientConnectDisconnectEventHandler ClientConnectDisconnect;
		public event CommandRequestedEventHandler CommandRequested;
		public event MDIManagementEventHandler MDIManagement;
		public event ISOCNCVisibleEventHandler ISOCNCVisible;
		public event VariableCommandRequestedEventHandler VariableCommandRequested;
		public event ProgramActionEventHandler ProgramAction;

		// Heard by clients.
		public event CommandExecutedEventHandler CommandExecuted;
		public event ServerErrorEventHandler ServerError;
		public event AxesCoordinatesUpdateEventHandler AxisCoordinatesUpdate;
		public event OpStateUpdateEventHandler OpStateUpdate;
		public event AlarmNotificationEventHandler AlarmNotification;
		public event ListInfoEventHandler ListInfoResponse;
		public event RPCUpdateEventHandler RPCUpdate;
		public event VariableCommandExecutedEventHandler VariableCommandExecuted;

		public override object InitializeLifetimeService() { return null; }

		/// <summary>The CNC module of the program that serves this object (names its debug file).</summary>
		public int ModuleNumber { get; set; }

		/// <summary>The last command asked for (-1 none).</summary>
		public int Command { get; private set; } = -1;

		/// <summary>The machine state last given to UpdateMachineOperatingState, as int.</summary>
		public int MachineOperativeStatus { get; private set; }

		/// <summary>The alive counter, counted up by whoever keeps the link.</summary>
		public ulong Lifetime { get; private set; }

		public bool ClientConnected { get; private set; }

		#region Calls of clients

		/// <summary>1 start, 2 hold, 3 end, 4 setpoint, ... (the program's codes).</summary>
		public void SetCommand(int command)
		{
			this.Command = command;
			Raise(this.CommandRequested, h => h(this, new CommandRequestedEventArgs(command)));
		}

		public void Connect(bool connect)
		{
			Raise(this.ClientConnectDisconnect, h => h(this, new OnClientConnectDisconnectEventArgs(connect)));
		}

		public void ManageMDI(MDIManagementEventArgs.MDIFunction function, string mdiLine)
		{
			Raise(this.MDIManagement, h => h(this, new MDIManagementEventArgs(function, mdiLine)));
		}

		public void SetISOCNCVisible(bool visible)
		{
			Raise(this.ISOCNCVisible, h => h(this, new ISOCNCVisibleEventArgs(visible)));
		}

		/// <summary>Asks the program to read (0), write (1), read an axis (2) or read whatever it is (3); answered by VariableCommandExecuted.</summary>
		public void RequestVariableCommand(int command, string variableName, string valueForWrite)
		{
			Raise(this.VariableCommandRequested, h => h(new VariableCommandRequestedEventArgs(command, variableName, valueForWrite)));
		}

		public bool AddProgramToList(string programFilePath)
		{
			lock (this.sync) this.programs.Add(programFilePath);
			Raise(this.ProgramAction, h => h(this, new ProgramActionEventArgs(1, programFilePath, this.GetProgramCount() - 1)));
			return true;
		}

		public bool AddProgramToListAtIndex(string programFilePath, int index)
		{
			lock (this.sync)
			{
				if (index < 0 || index > this.programs.Count)
					return false;
				this.programs.Insert(index, programFilePath);
			}
			Raise(this.ProgramAction, h => h(this, new ProgramActionEventArgs(2, programFilePath, index)));
			return true;
		}

		public void RemoveProgramFromList(string programFilePath)
		{
			lock (this.sync) this.programs.Remove(programFilePath);
			Raise(this.ProgramAction, h => h(this, new ProgramActionEventArgs(3, programFilePath, -1)));
		}

		public void RemoveProgramFromListAtIndex(int index)
		{
			string path = null;
			lock (this.sync)
			{
				if (index >= 0 && index < this.programs.Count)
				{
					path = this.programs[index];
					this.programs.RemoveAt(index);
				}
			}
			Raise(this.ProgramAction, h => h(this, new ProgramActionEventArgs(4, path, index)));
		}

		public void RemoveAllProgramsFromList()
		{
			lock (this.sync) this.programs.Clear();
			Raise(this.ProgramAction, h => h(this, new ProgramActionEventArgs(5, "", -1)));
		}

		public string GetProgram(int index)
		{
			lock (this.sync) return index >= 0 && index < this.programs.Count ? this.programs[index] : "";
		}

		public int GetProgramCount()
		{
			lock (this.sync) return this.programs.Count;
		}

		/// <summary>Forgets what an earlier client left: command, program queue, alive count.</summary>
		public void ResetAllFieldOnServerStart()
		{
			lock (this.sync) this.programs.Clear();
			this.Command = -1;
			this.Lifetime = 0;
		}

		public void UpdateLifetimeTick(ulong lifetime)
		{
			this.Lifetime = lifetime;
		}

		#endregion
		#region Answers of the program

		/// <summary>The command is done (or dropped): clients hear CommandExecuted.</summary>
		public void ResetCommand(string reason)
		{
			int command = this.Command;
			this.Command = -1;
			this.WriteRemotingDebugFile(reason);
			Raise(this.CommandExecuted, h => h(command));
		}

		public void ServerErrorNotification(string message)
		{
			Raise(this.ServerError, h => h(this, new ServerErrorEventArgs(message)));
		}

		public void SetClientConnectedDisconnectedStatus(bool connected)
		{
			this.ClientConnected = connected;
		}

		/// <summary>An axis (0 X, 1 Y, 2 Z, 3 C, 4 B ...) moved: clients hear AxisCoordinatesUpdate.</summary>
		public void UpdateAxis(int axisIndex, double axisValue)
		{
			Raise(this.AxisCoordinatesUpdate, h => h(axisValue, axisIndex));
		}

		/// <summary>The program line now executed: clients hear RPCUpdate.</summary>
		public void UpdateRPC(uint lineIndex)
		{
			Raise(this.RPCUpdate, h => h(lineIndex));
		}

		public void UpdateMachineOperatingState(MachineOperatingState state)
		{
			this.MachineOperativeStatus = (int)state;
			Raise(this.OpStateUpdate, h => h(state));
		}

		public bool VariableCommandRequestExecuted(int command, bool executedCorrectly, string varName, string varValue, int varType)
		{
			return Raise(this.VariableCommandExecuted, h => h(command, executedCorrectly, varName, varValue, varType));
		}

		public void NotifyAlarmAddition(int alarmType, string alarmMessage, string alarmCode, string alarmDateTime)
		{
			Raise(this.AlarmNotification, h => h(1, alarmType, alarmMessage, alarmCode, alarmDateTime));
		}

		public void NotifyAlarmRemoval(int alarmType, string alarmCode, string alarmDateTime)
		{
			Raise(this.AlarmNotification, h => h(0, alarmType, "", alarmCode, alarmDateTime));
		}

		/// <summary>Appends a line to &lt;ReportDir&gt;\RemotingCommand_&lt;module&gt;.txt.</summary>
		public void WriteRemotingDebugFile(string text)
		{
			try
			{
				string path = TpaIni.GetDirReport() + "\\RemotingCommand_" + this.ModuleNumber + ".txt";
				lock (this.sync)
					File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
			}
			catch (Exception)
			{
			}
		}

		#endregion

		/// <summary>Calls each listener; one that fails (its process ended) is skipped. False when none heard it.</summary>
		private static bool Raise<T>(T handlers, Action<T> call) where T : class
		{
			var list = handlers as Delegate;
			if (list == null)
				return false;
			bool heard = false;
			foreach (Delegate d in list.GetInvocationList())
			{
				try
				{
					call((T)(object)d);
					heard = true;
				}
				catch (Exception)
				{
				}
			}
			return heard;
		}
	}
}
