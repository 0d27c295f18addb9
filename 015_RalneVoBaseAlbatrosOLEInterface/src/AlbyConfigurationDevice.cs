/*
 * Binds a typed wrapper to one device of an AlbyConfiguration. The device is located by a path of
 * module index, group name, subgroup name and device name. The constructor stores the path and
 * resolves it at once, so it either leaves a device of the requested type in place or throws a
 * coded exception. Names are matched ignoring case. Subclasses read the protected path and device
 * fields after the base constructor returns.
 */
using System;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.Base.Compiler;
using RalneVo.Base.Exceptions;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.AlbatrosOLEInterface {

	//**************************************************

	public class AlbyConfigurationDevice<DeviceType> where DeviceType : AlbyDevice {

		#region Classe incapsulata
		public sealed class AlbyConfigurationDeviceException : CodedException<AlbyConfigurationDeviceExceptionCode> {
			internal AlbyConfigurationDeviceException( AlbyConfigurationDeviceExceptionCode code ) : base( code ) { }
			internal AlbyConfigurationDeviceException( AlbyConfigurationDeviceExceptionCode code, string message ) : base( code, message ) { }
		}
		#endregion

		#region Enumerative e campi
		/// <summary>
		/// ACOEC001 means the module index is out of range. ACOEC005 means no group name matched,
		/// ACOEC004 that the group has no matching subgroup, and ACOEC003 that the subgroup has no
		/// matching device. ACOEC002 means a device matched by name but is not a DeviceType.
		/// </summary>
		public enum AlbyConfigurationDeviceExceptionCode {
			ACOEC001,ACOEC002,ACOEC003,ACOEC004,ACOEC005
		}

        protected AlbyConfigurationDevicePath devicePath;
        protected DeviceType device;
		#endregion

		#region Proprietà
		public AlbyConfigurationDevicePath DevicePath { get { return devicePath; } }
        public DeviceType Device { get { return device; } }
		#endregion

		#region Metodi
		/// <summary>
		/// Walks module, group, subgroup and device in that order and stops at the first
		/// case-insensitive name match at each level. A later group or subgroup with the same name
		/// is never examined, because the search throws as soon as the first match fails to contain
		/// the next name.
		/// </summary>
		private void ConnectToAlby( AlbyConfiguration configuration ) {
			AlbyModule albyModule;
			try {
				// The module list's indexer throws IndexOutOfRangeException for an index at or
				// past its Count. Here that becomes ACOEC001, with the requested index and the
				// module count in the message.
				albyModule = configuration.Modules[ (ushort)devicePath.ModuleIndex ];
			} catch( IndexOutOfRangeException ) {
				throw new AlbyConfigurationDeviceException( AlbyConfigurationDeviceExceptionCode.ACOEC001, "requested module #: " + devicePath.ModuleIndex + ", available modules: " + configuration.Modules.Count );
			}

			AlbyGroup albyGroup;
			foreach( AlbyGroup ag in albyModule.Groups ) {
				if( string.Compare( ag.Name, devicePath.GroupName, true ) == 0 ) {
					albyGroup = ag;
					AlbySubGroup albySubGroup;
					foreach( AlbySubGroup asg in albyGroup.SubGroups ) {
						if( string.Compare( asg.Name, devicePath.SubGroupName, true ) == 0 ) {
							albySubGroup = asg;
							AlbyDevice albyDevice;
							foreach( AlbyDevice ad in albySubGroup.Devices ) {
								if( string.Compare( ad.Name, devicePath.DeviceName, true ) == 0 ) {
									albyDevice = ad;
									// The as cast yields null for an incompatible type, so device
									// holds null when the ACOEC002 exception is thrown.
									if( (device = albyDevice as DeviceType) != null ) {
										return;
									} else {
										//Attenzione: questa eccezione scatta solamente se l'albyDevice è dello stesso nome di devicePath.DeviceName ma di un tipo non compatibile con quello atteso...
										throw new AlbyConfigurationDeviceException( AlbyConfigurationDeviceExceptionCode.ACOEC002 );
                                    }
								}
							}
							throw new AlbyConfigurationDeviceException( AlbyConfigurationDeviceExceptionCode.ACOEC003 );
						}
					}
					throw new AlbyConfigurationDeviceException( AlbyConfigurationDeviceExceptionCode.ACOEC004 );
				}
			}
			throw new AlbyConfigurationDeviceException( AlbyConfigurationDeviceExceptionCode.ACOEC005 );
		}

		/// <summary>
		/// devicePath must be assigned before ConnectToAlby, which reads it at every level of the
		/// lookup.
		/// </summary>
		public AlbyConfigurationDevice( AlbyConfigurationDevicePath devicePath, AlbyConfiguration configuration ) {
			this.devicePath = devicePath;
            ConnectToAlby( configuration );
		}
		#endregion

	}

	//**************************************************

}
