using System;
using RalneVo.Base.Exceptions;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region COMClient wrapper Class
	/// <summary>
	/// This is an Albatros digital input device communication class.
	/// </summary>
	public class AlbyDigitalInput : AlbyNotifierDevice
	{
		#region Constructors
		internal AlbyDigitalInput(AlbyDevice device) : base(device)
		{
			act = ArgumentCompileType.DigitalInput;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The current digital input value (read-only).
		/// </summary>
		public bool Value
		{
			get
			{
				return Convert.ToBoolean(deviceCOMOM.GetProperty(99));
			}
		}
		#endregion Public Nested Properties

		#region Public Event
		/// <summary>
		/// Represents the method that will handle the <code>Changed</code> event of the <see cref="AlbyDigitalInput"/> class.
		/// </summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<bool> boolValueDeviceEA);

		/// <summary>
		/// Occurs when the digital input state changes.
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
                changed += value;
                // Each added handler calls RegisterOnNotify once; removal calls
                // DeregisterFromNotify once.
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
		
		#region Public Event Handler
		/// <summary>
		/// Responds to notify that the state of the digital input has changed.
		/// </summary>
		public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato)
		{
			if(changed != null)
			{
				// Only exactly 1 is treated as true; 0 or any other integer is treated as false,
				// and text that is not an integer throws.
				DeviceEventArgs<bool> eventArgs = new DeviceEventArgs<bool>((Int32.Parse(dato.ToString()) ==1?true:false));
				changed(this, eventArgs);
			}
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
