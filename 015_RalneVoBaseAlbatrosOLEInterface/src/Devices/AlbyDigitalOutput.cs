using System;
using RalneVo.Base.Exceptions;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region COMClient Wrapper  Class
	/// <summary>
	/// This is an Albatros digital output device communication class.
	/// </summary>
	public class AlbyDigitalOutput : AlbyNotifierDevice
	{
		#region Constructors
		internal AlbyDigitalOutput(AlbyDevice device) : base (device)
		{
			act = ArgumentCompileType.DigitalOutput;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The current digital output value (read-only).
		/// </summary>
		public bool Value
		{
			get
			{
				return Convert.ToBoolean(deviceCOMOM.GetProperty(99));
			}
		}

		/// <summary>
		/// Determines wheter the device behavior is monostable or b-stable.
		/// </summary>
		public bool Monostable
		{
			get
			{
                // Monostable uses dispatch ID 100 of the output object, so it is listed separately
                // from the axis IDs that reuse the same number.
                return Convert.ToBoolean(deviceCOMOM.GetProperty(PropertiesDispIDs.Monostable));
			}
			set
			{
                deviceCOMOM.SetProperty(PropertiesDispIDs.Monostable, new object[] { value });
			}
		}
		#endregion Public Nested Properties

		#region Public Events
		/// <summary>
		/// Represents the method that will handle the <code>Changed</code> event of the <see cref="AlbyDigitalOutput"/> class.
		/// </summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<bool> boolValueDeviceEA);

		/// <summary>
		/// Occurs when the digital output state changes.
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
                changed += value;
                // The handler is added first, then one registration per subscriber is requested
                // from the base manager.
                notifyRegistrationManager.RegisterOnNotify();
			}
			
			remove
			{
                if ((changed - value) != changed)
                    notifyRegistrationManager.DeregisterFromNotify();
                changed -= value;
			}
		}
		#endregion Public Events
		
		#region Public EventHandler
		/// <summary>
		/// Responds to notify that the state of the digital output has changed.
		/// </summary>
		public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato)
		{
			if(changed != null)
			{
				// A notified value of 1 means on; every other integer means off.
				DeviceEventArgs<bool> eventArgs = new DeviceEventArgs<bool>((Int32.Parse(dato.ToString()) ==1?true:false));
				changed(this, eventArgs);
			}
		}
		#endregion
		
		#region Private Dispatch Identifiers
		internal static class PropertiesDispIDs
		{
			/// <summary>
			/// This ID applies only to the digital output COM object.
			/// </summary>
			internal const int Monostable = 100;
		}
		#endregion

		#region Private Fields
		#region Private Event fields
		private ChangeEventHandler	changed;
		#endregion
		#endregion
	}
	#endregion
}
