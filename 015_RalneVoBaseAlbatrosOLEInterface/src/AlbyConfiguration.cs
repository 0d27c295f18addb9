using System;
using RalneVo.Base;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace RalneVo.Base.AlbatrosOLEInterface
{
	/// <summary>
	///  Albatros configuration object allocating object for
	///  informations retrieval and work.
	/// </summary>
	public class AlbyConfiguration
	{
		#region COM automation interface dispatch IDs.
		/// <summary>
		/// Dispatch IDs for the configuration collection object; -4 is the standard COM enumerator
		/// ID.
		/// </summary>
		internal static class PropertiesDispIDs
		{
			internal const int Item = 0;
			internal const int Count = 1;
			
			internal const int _NewEnum = -4;
		}
		#endregion

		#region COM automation interface and application instance variables.
		private AlbyApplication ownerAlbyApplication;
		private COMObjectManager configurationCOMOM;
		internal COMObjectManager ConfigurationCOMOM 
		{
			get { return configurationCOMOM; }
		}
		#endregion

		#region Actual configuration albatros configuration objects.
		private AlbyModulesList modulesList;
		#endregion

		#region Unimplemented automation modules referiment helper.
		private object[] objectModules;
		#endregion

		#region Code constructing albatros configuration instance.
		internal AlbyConfiguration(AlbyApplication ownerAlbyApplication)
		{
			this.ownerAlbyApplication = ownerAlbyApplication;

			//
			// Istanziazione configuration object manager.
			//
			object configurationCOMOMObject =
				ownerAlbyApplication.AlbatrosCOMOM.GetProperty(AlbyApplication.PropertiesDispIDs.Configuration);
			configurationCOMOM = new COMObjectManager(configurationCOMOMObject);

			//
			// Creazione della lista dei moduli gestiti dalla configurazione.
			//
			modulesList = new AlbyModulesList(this);
		}
		#endregion

		#region Objects' container services interface.
		/// <summary>
		/// Albatros albatros configuration ordered modules container.
		/// </summary>
		public AlbyModulesList Modules
		{
			get { return modulesList; }
		}
		#endregion

		#region Albatros not implemented configuration module object retrieval comodity.
		/// <summary>
		///  Get generic configuration object associated with any module service
		///  interface retrieval.
		/// 
		/// See on <see cref="AlbyAlarmKernelData.ModuleNumber" />
		/// </summary>
		public object GetModuleObject(int index)
		{
			//
			// Planning albatros modules running that are in
			// managed by albatros configuration.
			//
			if (objectModules == null)
				objectModules = new Object[modulesList.Count];

			//
			// Checking service directives for index range.
			//
			if (index < 0 || index >= objectModules.Length)
				return null;

			//
			// Inizializing albatros modules running object to retrieve.
			//
			if (objectModules[index] == null)
				objectModules[index] = 
					ConfigurationCOMOM.Execute(PropertiesDispIDs.Item, index);

			return objectModules[index];
		}
		#endregion

		#region Code providing path based configuration objects access services.
		/// <summary>
		/// Availables additional or exceptional cases list rised by device objects retrieval.
		/// </summary>
		public enum MissingElement : int
		{
			None = 0,
			Module,
			Group,
			Subgroup,
			Device
		}

		/// <summary>
		///  Albatros configuration object informations service referencing algorithm
		///  with alternativ retrieval path's description.
		/// </summary>
		public AlbyDevice GetDevice( AlbyConfigurationDevicePath devicePath, out MissingElement missing )
		{
			foreach ( AlbyModule albyModule in modulesList )
			{
				//
				// Path's module is found.
				//
				if ( albyModule.Index == (int) devicePath.ModuleIndex )
				{
					foreach ( AlbyGroup albyGroup in albyModule.Groups )
					{
						//
						// Path's group is found.
						//
						if ( String.Compare( albyGroup.Name, devicePath.GroupName, true ) == 0 )
						{
							foreach ( AlbySubGroup albySubGroup in albyGroup.SubGroups )
							{
								//
								// Path's subgroup is found.
								//
								if ( String.Compare( albySubGroup.Name, devicePath.SubGroupName, true ) == 0 )
								{
									foreach ( AlbyDevice albyDevice in albySubGroup.Devices )
									{
										if ( String.Compare(albyDevice.Name, devicePath.DeviceName, true) == 0 )
										{
											missing = MissingElement.None;
											return albyDevice;
										}
									}

									missing = MissingElement.Device;
									return null;
								}
							}

							missing = MissingElement.Subgroup;
							return null;
						}
					}

					missing = MissingElement.Group;
					return null;
				}
			}

			missing = MissingElement.Module;
			return null;
		}
					
		/// <summary>
		///  Albatros configuration informations service referencing variables
		///  with alternativ retrieval path's description.
		/// </summary>
		public AlbyVar GetVariable(
			AlbyConfigurationVariablePath variablePath, out MissingElement missing )
		{
			// This cast compiles, but it throws at runtime unless the found device is an AlbyVar;
			// a null result passes through.
			return (AlbyVar) (object) GetDevice( variablePath.DevicePath, out missing );
		}
		#endregion
	}//End of Albatros OLE interface configuration processor class.
}
