using System;
using RalneVo.Base.Exceptions;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region COMClient wrapper Class
	/// <summary>
	/// This is a flag switch communication class
	/// </summary>
	public class AlbyFlagSwitch : AlbyNotifierDevice
	{
		#region Constructors
		internal AlbyFlagSwitch(AlbyDevice device) : base(device)
		{
			act = ArgumentCompileType.FlagSwitch;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The current bit status.
		/// </summary>
		public bool Value
		{
			get
			{
				return Convert.ToBoolean(deviceCOMOM.GetProperty(99));
			}
			set
			{
                // The value is written through the shared dispatch ID 99.
                deviceCOMOM.SetProperty(99, new object[] { value });
			}
		}
		#endregion Public Nested Properties
		
		#region Public Event
		/// <summary>
		/// Represents the method that will handle the <code>Changed</code> event of the <see cref="AlbyFlagSwitch"/> class.
		/// </summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<bool> boolValueDeviceEA);

		/// <summary>
		/// Occurs when the flag switch state changes.
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
                changed += value;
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
		
		#region Public Events Handler
		/// <summary>
		/// Responds to notify that the flag switch state has changed.
		/// </summary>
		public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato)
		{
			if(changed!= null)
			{
				// The flag switch is reported as true only when the notified integer is exactly 1.
				DeviceEventArgs<bool> eventArgs = new DeviceEventArgs<bool>((Int32.Parse(dato.ToString())==1?true:false));
				changed(this, eventArgs);
			}
		}
		#endregion
		
		#region Private Event Fields		
		private ChangeEventHandler	changed;
		#endregion Private Event Fields
	}
	#endregion
}
