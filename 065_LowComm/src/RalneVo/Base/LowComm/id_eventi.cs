/*
 * Event argument classes, each an EventArgs subclass holding public fields, with no logic beyond
 * ToString. Alarm-style arguments share time, module, task and the add/log flags through
 * AlarmEventArgs. Connection, send/receive and object-change arguments derive directly from
 * EventArgs.
 */
using System;

namespace RalneVo.Base.LowComm
{
	public class AlarmEventArgs : EventArgs
	{
		public DateTime time;
		public int module;
		public int task;
		public bool toBeAdded;
		public bool toBeLogged;
	};
	
	
	public class SystemErrorEventArgs : AlarmEventArgs		
	{
		public int errorCode; 
		public uint errorInfo;
	};
	
	public class CycleErrorEventArgs : AlarmEventArgs		
	{
		public bool isNumber;
		public int errorCode;
		public int deviceKind;
		public int deviceAddress;
		public int deviceStatus;
		public int location;
		public object[] args;
	}

	public class MessageEventArgs : AlarmEventArgs
	{
		public int messageCode;
		public int location;
		public object[] args;
		
		public override string ToString()
		{
			return String.Format("Message:{0} at {1}", messageCode, location);
		}
	};

	public class ConnectionsEventArgs : EventArgs
	{
		public DateTime time;
		public int connectedNow;
		public int unconnectedNow;

		public override string ToString()
		{
			int temp;
			
			temp=connectedNow;
			// Both counts print as uppercase hex after a literal 0x, so connectedNow 255 and
			// unconnectedNow 16 give "Plugged:0xFF Unplugged:0x10".
			return String.Format("Plugged:0x{0} Unplugged:0x{1}", temp.ToString("X"), unconnectedNow.ToString("X"));
		}
	};

	public class SendReceiveEventArgs : EventArgs		
	{
		public DateTime time;
		public int module;
		public int destination;
		public int identifier;
		public int flags;
		public object value;
	};

	public class ObjectChangeEventArgs : EventArgs
	{
		public ElementChanging obj;
		public object value;

		public override string ToString()
		{
			// String.Format writes a null obj or value as an empty string.
			return String.Format("Object change: {0} is now {1}", obj, value);
		}
	};

}
