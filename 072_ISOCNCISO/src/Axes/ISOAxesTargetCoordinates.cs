using System;
using RalneVo.Base;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using dev = RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace ISOCNC.ISO.Axes
{
	/// <summary>
	/// Albatros variables for axes target coordinates
	/// </summary>
	public class ISOAxesTargetCoordinates
	{
		// Here the simple variable devices
		private CompilableSimpleVariable _XTarget;
		private CompilableSimpleVariable _YTarget;
		private CompilableSimpleVariable _ZTarget;
		private CompilableSimpleVariable _CTarget;
		private CompilableSimpleVariable _BTarget;

		public CompilableSimpleVariable XTarget { get { return _XTarget; } }
		public CompilableSimpleVariable YTarget { get { return _YTarget; } }
		public CompilableSimpleVariable ZTarget { get { return _ZTarget; } }
		public CompilableSimpleVariable CTarget { get { return _CTarget; } }
		public CompilableSimpleVariable BTarget { get { return _BTarget; } }


		public ISOAxesTargetCoordinates(string devicesRoot,
		                                RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albCnf)
		{
			// The start time is taken but never read afterwards.
			DateTime startDateTime = System.DateTime.Now;
			
			// Initialize the new coordinates
			this.InitializeAxesTargetCoordinates(devicesRoot, albCnf);
		}
		

		/// <summary>
		/// Updates any of the five current target coordinates...
		/// </summary>
		/// <param name="axisLetterIdentifier">'X', 'Y' or 'Z', 'C' or 'B'...</param>
		/// <param name="newCoordinate">new coordinate to be established...</param>
		/// <returns>'False' if updating the coordinate failed, 'True' otherwise...</returns>
		public bool UpdateAxisTargetCoordinate(char axisLetterIdentifier, double newCoordinate)
		{
			// Any exception while writing a device value is swallowed and reported as false.
			try
			{
				switch(axisLetterIdentifier)
				{
					// Letters are matched case-insensitively, so 'x' and 'X' update the same
					// variable.
					case 'X':
					case 'x':
						{
							// A target that could not be mapped at start-up is null; the write is
							// skipped yet the method still returns true.
							if (this._XTarget != null)
							{
								this._XTarget.Device.Value = newCoordinate;
							}
							break;
						};
					case 'Y':
					case 'y':
						{
							if (this._YTarget != null)
							{
								this._YTarget.Device.Value = newCoordinate;
							}
							break;
						};
					case 'Z':
					case 'z':
						{
							if (this._ZTarget != null)
							{
								this._ZTarget.Device.Value = newCoordinate;
							}
							break;
						};
					case 'C':
					case 'c':
						{
							if (this._CTarget != null)
							{
								this._CTarget.Device.Value = newCoordinate;
							}
							break;
						};
					case 'B':
					case 'b':
						{
							if (this._BTarget != null)
							{
								this._BTarget.Device.Value = newCoordinate;
							}
							break;
						};
				}
				
				return true;
			}
			catch
			{
				return false;
			}
		}


		/// <summary>
		/// Initialize the axes target coordinates variables (if possible)
		/// </summary>
		/// <param name="devicesRoot">Devices name root for address construction</param>
		/// <param name="albCnf">Albatros configuration object to get the devices...</param>
		private void InitializeAxesTargetCoordinates(string devicesRoot, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albCnf)
		{
			// Every device path is the shared root plus a per-axis tail; X uses the generic tail
			// rather than an X-specific one.
			String deviceStr = devicesRoot + ISOCNC.ISO.Consts.ALBY_AXISTARGET_TAIL;
			
			// Each axis is resolved on its own so one missing device does not prevent the others
			// from being mapped.
			try
			{
				this._XTarget = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(deviceStr), albCnf.Configuration);
			}
			catch (AlbyConfigurationDevice<dev.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException)
			{
				// A crash in the devices mapping is handled as a missing
				// device...
				this._XTarget = null;
			}
			
			// Check the simple variable type of device
			if (this._XTarget != null)
			{
				// Only REAL variables can hold a coordinate; a device of any other type is dropped
				// and treated as missing.
				if (this._XTarget.Device.Type != dev.Variables.AlbyVar.DataType.REAL)
				{
					this._XTarget = null;
				}
			}
			

			// Same pattern as X: mapping failure or wrong type leaves the target null.
			deviceStr = devicesRoot + ISOCNC.ISO.Consts.ALBY_AXISTARGET_Y_TAIL;
			
			try
			{
				this._YTarget = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(deviceStr), albCnf.Configuration);
			}
			catch (AlbyConfigurationDevice<dev.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException)
			{
				// A crash in the devices mapping is handled as a missing
				// device...
				this._YTarget = null;
			}
			
			// Check the simple variable type of device
			if (this._YTarget != null)
			{
				if (this._YTarget.Device.Type != dev.Variables.AlbyVar.DataType.REAL)
				{
					this._YTarget = null;
				}
			}


			// Same pattern as X: mapping failure or wrong type leaves the target null.
			deviceStr = devicesRoot + ISOCNC.ISO.Consts.ALBY_AXISTARGET_Z_TAIL;
			
			try
			{
				this._ZTarget = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(deviceStr), albCnf.Configuration);
			}
			catch (AlbyConfigurationDevice<dev.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException)
			{
				// A crash in the devices mapping is handled as a missing
				// device...
				this._ZTarget = null;
			}
			
			// Check the simple variable type of device
			if (this._ZTarget != null)
			{
				if (this._ZTarget.Device.Type != dev.Variables.AlbyVar.DataType.REAL)
				{
					this._ZTarget = null;
				}
			}
			
			
			// Same pattern as X: mapping failure or wrong type leaves the target null.
			deviceStr = devicesRoot + ISOCNC.ISO.Consts.ALBY_AXISTARGET_C_TAIL;
			
			try
			{
				this._CTarget = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(deviceStr), albCnf.Configuration);
			}
			catch (AlbyConfigurationDevice<dev.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException)
			{
				// A crash in the devices mapping is handled as a missing
				// device...
				this._CTarget = null;
			}
			
			// Check the simple variable type of device
			if (this._CTarget != null)
			{
				if (this._CTarget.Device.Type != dev.Variables.AlbyVar.DataType.REAL)
				{
					this._CTarget = null;
				}
			}
			
			
			// Same pattern as X: mapping failure or wrong type leaves the target null.
			deviceStr = devicesRoot + ISOCNC.ISO.Consts.ALBY_AXISTARGET_B_TAIL;
			
			try
			{
				this._BTarget = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(deviceStr), albCnf.Configuration);
			}
			catch (AlbyConfigurationDevice<dev.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException)
			{
				// A crash in the devices mapping is handled as a missing
				// device...
				this._BTarget = null;
			}
			
			// Check the simple variable type of device
			if(this._BTarget != null)
			{
				if (this._BTarget.Device.Type != dev.Variables.AlbyVar.DataType.REAL)
				{
					this._BTarget = null;
				}
			}
		}
	}
}
