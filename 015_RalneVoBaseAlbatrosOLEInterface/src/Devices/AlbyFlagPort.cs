using System;
using RalneVo.Base.Exceptions;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region COMClient wrapper Class
	/// <summary>
	/// This is a flag port communication class
	/// </summary>
	public class AlbyFlagPort : AlbyNotifierDevice
	{
		#region Constructors
		internal AlbyFlagPort(AlbyDevice device) : base(device)
		{
			act = ArgumentCompileType.FlagPort;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The current port value [0 - 255].
		/// </summary>
		public short Value
		{
			get
			{
				return Convert.ToInt16(deviceCOMOM.GetProperty(99));
			}
			set
			{
				// Values below 0 or above 255 are rejected.
				if(value<0 || value>255)
				{
					// The message text says that only values from 0 to 255 are allowed.
					throw new InvalidValueException();
				}
                deviceCOMOM.SetProperty(99, new object[] { value });
			}
		}
		#endregion
		
		#region Public Events Handler
		public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato)
		{
			if(changed != null)
			{
				// Int16.Parse throws on notified values outside the short range or on text that is
				// not numeric.
				DeviceEventArgs<short> eventArgs = new DeviceEventArgs<short>(Int16.Parse(dato.ToString()));
				changed(this, eventArgs);
			}
		}
		#endregion
		
		#region Public Event
		/// <summary>
		/// Represents the method that will handle the <code>Changed</code> event of the <see cref="AlbyFlagPort"/> class.
		/// </summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<short> shortValueDeviceEA);

		/// <summary>
		/// Occurs when the flag port state changes.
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
                ChangeEventHandler before = changed;
                changed -= value;
                if(changed != before)
                    notifyRegistrationManager.DeregisterFromNotify();
			}
		}
		#endregion
		
		#region Public Exceptions
		/// <summary>
		/// Represents the exception thrown when an AlbyFlagPort class property is set with an out of range value.
		/// </summary>
		public sealed class InvalidValueException : Exception
		{
			internal InvalidValueException() : base("Per il flag port sono ammessi valori compresi fra 0 e 255")
			{}
		}
		#endregion
		
		#region Private Event Fields
		private ChangeEventHandler	changed;
		#endregion Private Event Fields
	}
	#endregion
}
