using System;
using RalneVo.Base.Exceptions;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region COMClient wrapper Class
	/// <summary>
	/// This is a flag bit communication class
	/// </summary>
	public class AlbyFlagBit : AlbyNotifierDevice
	{
		#region Constructors
		internal AlbyFlagBit(AlbyDevice device) : base(device)
		{
			act = ArgumentCompileType.FlagBit;
		}
		#endregion Constructors
		
		#region Public Properties
		/// <summary>
		/// The current bit value.
		/// </summary>
		public bool Value
		{
			get
			{
				return Convert.ToBoolean(deviceCOMOM.GetProperty(99));
			}
			set
			{
                // The bool is written as it is, through the value dispatch ID 99.
                deviceCOMOM.SetProperty(99, new object[] { value });
			}
		}
		#endregion Public Nested Properties
		
		#region Public Event
		/// <summary>
		/// Represents the method that will handle the <code>Changed</code> event of the <see cref="AlbyFlagBit"/> class.
		/// </summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<bool> boolValueDeviceEA);

		/// <summary>
		/// Occurs when the flag bit state changes.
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
		#endregion
		
		#region Public Events Handler
		public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato)
		{
			if(changed!= null)
			{
				// Any integer other than 1 is treated as false.
				DeviceEventArgs<bool> eventArgs = new DeviceEventArgs<bool>((Int32.Parse(dato.ToString())==1?true:false));
				changed(this, eventArgs);
			}
		}
		#endregion
		
		#region Private Fields
		#region Private Event Fields		
		private ChangeEventHandler	changed;		
		#endregion Private Event Fields
		#endregion Private Fields
	}
	#endregion
}
