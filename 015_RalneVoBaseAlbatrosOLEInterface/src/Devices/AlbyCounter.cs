using System;
using RalneVo.Base.Compiler;
using RalneVo.Base.Exceptions;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region COMClient wrapper Class
	/// <summary>
	/// This is a counter communication class.
	/// </summary>
	public sealed class AlbyCounter : AlbyNotifierDevice
	{
		#region Constructors
		internal AlbyCounter(AlbyDevice device) : base(device)
		{
			act = ArgumentCompileType.Counter;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// The current counter value.
		/// </summary>
		public long Value
		{
			get
			{
				// Value is read and written through the shared value dispatch ID 99.
				return Convert.ToInt64(deviceCOMOM.GetProperty(99));
			}
            set
            {
                deviceCOMOM.SetProperty(99, new object[] { value });
            }
		}
		#endregion Public Nested Properties

		#region Public Event
		/// <summary>
		/// Represents the method that will handle the <code>Changed</code> event of the <see cref="AlbyCounter"/> class.
		/// </summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<long> shortValueDeviceEA);

		/// <summary>
		/// Occurs when the counter state changes.
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
                changed += value;
                // The base registration manager is called once per handler, in the same order as
                // the axis notifiers.
                notifyRegistrationManager.RegisterOnNotify();
            }
			
			remove
			{
                // Deregistration runs before removal, only for a handler that was added.
                if ((changed - value) != changed)
                    notifyRegistrationManager.DeregisterFromNotify();
                changed -= value;
            }
		}
		#endregion
		
		#region Public Events Handler
		public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato)
		{
			if(changed != null)
			{
				// Int64.Parse throws if dato is null or is not an integer string.
				DeviceEventArgs<long> eventArgs = new DeviceEventArgs<long>(Int64.Parse(dato.ToString()));
				changed(this, eventArgs);
			}
		}
		#endregion
		
		#region Private Fields
		#region Private Event Fields		
		private ChangeEventHandler	changed;
		#endregion
		#endregion
	}
	#endregion
}
