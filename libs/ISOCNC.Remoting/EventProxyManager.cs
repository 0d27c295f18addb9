using System;

namespace ISOCNC.Remoting
{
	/// <summary>
	/// Lives in the client's process: the remote server's events are wired to its LocallyHandle*
	/// methods, and it raises them again here, so the client's own handlers need not be remotable.
	/// </summary>
	public class EventProxyManager : MarshalByRefObject
	{
		public event CommandExecutedEventHandler CommandExecuted;
		public event ServerErrorEventHandler ServerError;
		public event AxesCoordinatesUpdateEventHandler AxisCoordinatesUpdate;
		public event OpStateUpdateEventHandler OpStateUpdate;
		public event AlarmNotificationEventHandler AlarmNotification;
		public event ListInfoEventHandler ListInfoResponse;
		public event RPCUpdateEventHandler RPCUpdate;
		public event VariableCommandExecutedEventHandler VariableCommandExecuted;

		public override object InitializeLifetimeService() { return null; }

		public void LocallyHandleCommandExecuted(int executedCommand) { this.CommandExecuted?.Invoke(executedCommand); }
		public void LocallyHandleServerError(object sender, ServerErrorEventArgs e) { this.ServerError?.Invoke(sender, e); }
		public void LocallyHandleAxisCoordinatesUpdate(double axisValue, int axisIndex) { this.AxisCoordinatesUpdate?.Invoke(axisValue, axisIndex); }
		public void LocallyHandleOpStateUpdate(MachineOperatingState newOpState) { this.OpStateUpdate?.Invoke(newOpState); }
		public void LocallyHandleAlarmNotification(int alarmOperation, int alarmType, string alarmMessage, string alarmCode, string alarmDateTime)
		{
			this.AlarmNotification?.Invoke(alarmOperation, alarmType, alarmMessage, alarmCode, alarmDateTime);
		}
		public void LocallyHandleListInfo(int prgCount, string prgAtIndex, string[] prgList) { this.ListInfoResponse?.Invoke(prgCount, prgAtIndex, prgList); }
		public void LocallyHandleRPCUpdate(uint newRPC) { this.RPCUpdate?.Invoke(newRPC); }
		public void LocallyHandleVariableCommandExecuted(int executedCommand, bool commandExecutedCorrectly, string varName, string varValue, int varType)
		{
			this.VariableCommandExecuted?.Invoke(executedCommand, commandExecutedCorrectly, varName, varValue, varType);
		}
	}
}
