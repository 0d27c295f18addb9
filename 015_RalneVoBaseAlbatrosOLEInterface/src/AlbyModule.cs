/*
 * Models the modules of a configuration and each module's COM-backed properties, groups,
 * parameters and global variables. AlbyModulesList reads the module count once from the
 * configuration's COM object and creates a new AlbyModule on each index access. AlbyModule gets
 * its COM object from the configuration and caches group COM objects by index. Its constructor
 * builds the group list, a parameters wrapper and a global variable list. ModuleIndex wraps a
 * UInt16 whose constructor rejects values above the range maximum, with integer conversions and
 * value-based equality.
 */
using System;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace RalneVo.Base.AlbatrosOLEInterface
{

	//**************************************************

	#region Classe secondaria AlbyModulesList
	public sealed class AlbyModulesList: System.Collections.Generic.IEnumerable<AlbyModule> {

		private AlbyConfiguration ownerAlbyConfiguration;
		/// <summary>
		/// -1 means not yet read; Count fills it from the configuration's COM property with
		/// dispatch ID 1 on first use.
		/// </summary>
		private int count;

		internal AlbyModulesList( AlbyConfiguration ownerAlbyConfiguration ) {
			this.ownerAlbyConfiguration = ownerAlbyConfiguration;
            this.count = -1;
		}

        public UInt16 Count {
            get {
                if( count == -1 ) {
					object returnObject = ownerAlbyConfiguration.ConfigurationCOMOM.GetProperty( 1 );
					count = Convert.ToInt32( returnObject );
				}
                return (UInt16)count;
            }
        }

		/// <summary>
		/// Throws IndexOutOfRangeException at or beyond the cached Count; AlbyConfigurationDevice
		/// relies on that exception type. Otherwise it builds a new AlbyModule on every call. That
		/// constructor makes COM calls and builds groups, parameters and global variables, so
		/// repeated indexing is costly.
		/// </summary>
		public AlbyModule this[ UInt16 moduleIndex ] {
			get {
				if( moduleIndex >= this.Count ) {
					throw new IndexOutOfRangeException();
				}
				return new AlbyModule( ownerAlbyConfiguration, moduleIndex );
			}
		}

		#region System.Collections.Generic.IEnumerable<AlbyModule> Members

		public System.Collections.Generic.IEnumerator<AlbyModule> GetEnumerator() {
            return new AlbyModulesEnumerator( this );
		}

		#endregion

		#region System.Collections.IEnumerable Members
		// basta il residente: GetEnumerator()

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			throw new System.NotImplementedException( "Non dovrebbe mai venire chiamata..." );
		}

		#endregion

        #region Classe incapsulata...
        /// <summary>
        /// Holds an index starting at -1. MoveNext pre-increments it and compares it with Count, so
        /// on an empty list the first MoveNext returns false. Current constructs a new module
        /// through the indexer on every read.
        /// </summary>
        public class AlbyModulesEnumerator : System.Collections.Generic.IEnumerator<AlbyModule> {

            private AlbyModulesList ownerAlbyModulesList;
            private Int32 currentAlbyModuleIndex;

            internal AlbyModulesEnumerator( AlbyModulesList ownerAlbyModulesList ) {
                this.ownerAlbyModulesList = ownerAlbyModulesList;
                currentAlbyModuleIndex = -1;
            }

            public bool MoveNext() {
                return ( ++currentAlbyModuleIndex < ownerAlbyModulesList.Count );
            }

            public AlbyModule Current {
                get {
                    if( currentAlbyModuleIndex >= 0 && currentAlbyModuleIndex < ownerAlbyModulesList.Count ) {
                        return ownerAlbyModulesList[ (ushort)currentAlbyModuleIndex ];
                    } else {
                        throw new InvalidOperationException();
                    }
                }
            }

            AlbyModule System.Collections.Generic.IEnumerator<AlbyModule>.Current {
                get {
                    if( currentAlbyModuleIndex >= 0 && currentAlbyModuleIndex < ownerAlbyModulesList.Count ) {
                        return ownerAlbyModulesList[ (ushort)currentAlbyModuleIndex ];
                    } else {
                        throw new InvalidOperationException();
                    }
                }
            }

            object System.Collections.IEnumerator.Current {
                get { throw new NotImplementedException( "Non dovrebbe mai venire chiamata..." ); }
            }

            public void Reset() {
                currentAlbyModuleIndex = -1;
            }

            public void Dispose() { }

        }

        #endregion
    }
	#endregion

	//**************************************************

	public sealed class ModuleIndex {

		#region Campi statici
		/// <summary>
		/// Shared by all instances; MinValue and MaxValue read their bounds from it.
		/// </summary>
		private static Range<UInt16> moduleIndexesRange = new Range<UInt16>( 0, 15 );
		#endregion

		#region Campi
		private UInt16 internalValue;
		#endregion

		#region Proprietà statiche
		public static UInt16 MaxValue { get { return ModuleIndex.moduleIndexesRange.Max; } }
		public static UInt16 MinValue { get { return ModuleIndex.moduleIndexesRange.Min; } }
		#endregion

		#region Operatori
		/// <summary>
		/// Goes straight to the constructor, which throws OverflowException for a value above
		/// MaxValue.
		/// </summary>
		public static explicit operator ModuleIndex( UInt16 ushortValue ) { return new ModuleIndex( ushortValue ); }
		/// <summary>
		/// Rejects values below MinValue or beyond UInt16 before the narrowing cast, so the cast
		/// never wraps; the constructor then applies the upper bound. Example with bounds 0 and 15:
		/// (ModuleIndex)20 passes this check and throws in the constructor, while (ModuleIndex)(-1)
		/// throws here.
		/// </summary>
		public static explicit operator ModuleIndex( int intValue ) {
			if( intValue < ModuleIndex.MinValue || intValue > UInt16.MaxValue ) { throw new OverflowException(); }
			return new ModuleIndex( (UInt16)intValue );
		}
		/// <summary>
		/// Both implicit conversions read a field of the argument, so converting a null ModuleIndex
		/// throws NullReferenceException.
		/// </summary>
		public static implicit operator UInt16( ModuleIndex codeValue ) { return codeValue.internalValue; }
        public static implicit operator int( ModuleIndex codeValue ) { return codeValue.internalValue; }
		#endregion

		#region Costruttori
		public ModuleIndex( UInt16 ushortValue ) {
			if( ushortValue > MaxValue ) { throw new OverflowException(); }
			this.internalValue = ushortValue;
		}

		public ModuleIndex() : this( 0 ) { }
		#endregion

		#region Residenti


		// Overloading dell'operatore di identità e di disuguaglianza
		public static bool operator == ( ModuleIndex lhs, ModuleIndex rhs ) {
			// The object casts force reference comparison, so this operator does not call itself.
			// The same instance, or two nulls, compare equal; exactly one null compares unequal;
			// otherwise the stored values decide.
			if( (object)lhs == (object)rhs ) { return true; }
			if( (object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null ) { return false; }
			return ( lhs.internalValue == rhs.internalValue );
		}

		public static bool operator != ( ModuleIndex lhs, ModuleIndex rhs ) {
			return !( lhs == rhs );
		}

		// Overriding del comportamento per Equals
		public override bool Equals( Object obj ) {
			// The is test fails for null as well as for other types, so Equals(null) returns
			// false.
			if( obj is ModuleIndex == false ) { return false; }
			return this == (ModuleIndex)obj;
		}

		// Overriding del comportamento per il calcolo dell'Hash code
		public override int GetHashCode() {
			// Hashes only the stored value, matching the equality operator, so equal indexes hash
			// alike.
			return internalValue.GetHashCode();
		}

		#endregion

		#region Esposizione
		public override string ToString() {
			return internalValue.ToString();
		} 
		#endregion
	}

	//**************************************************

	#region AlbyModule: Classe che estende la funzionalità del COMObjectManager per il modulo
	public sealed class AlbyModule {
		
		#region Enumerative
		public enum HardwareType {
			#region Attributi
			NotConfigured = -1, Alb960 = 0, PC = 1
			#endregion
		}
		#endregion

		#region Campi
		private AlbyConfiguration ownerAlbyConfiguration;
		private COMObjectManager moduleCOMOM;
		private UInt16 moduleIndex;

		/// <summary>
		/// Must be assigned before the constructor looks up groups. Building an AlbyGroup calls
		/// GetGroupObject, which sizes its cache from groupsList.Count.
		/// </summary>
		private AlbyGroupsList groupsList;
        private RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVarsList globalVariables;
        private AlbyParameters parameters;
		#endregion

		#region Proprietà
		internal COMObjectManager ModuleCOMOM { get { return moduleCOMOM; } }

		/// <summary>
		/// Order matters: moduleCOMOM must exist before AlbyGroupsList and AlbyParameters use it,
		/// and groupsList must exist before the group lookup that follows.
		/// </summary>
		internal AlbyModule( AlbyConfiguration ownerAlbyConfiguration, UInt16 moduleIndex ) {
			this.ownerAlbyConfiguration = ownerAlbyConfiguration;
			this.moduleIndex = (UInt16)moduleIndex;
			object moduleObject = this.ownerAlbyConfiguration.GetModuleObject( (UInt16)moduleIndex );
			moduleCOMOM = new COMObjectManager( moduleObject );
			groupsList = new AlbyGroupsList( this );

            //istanziazione Parameters:
            parameters = new AlbyParameters( this );

            //istanziazione delle Global Variables:
            AlbyGroup globalVariablesGroup = groupsList.GetGroup( String.Empty );
            // Stays null when GetGroup finds no matching group, and AlbyVarsList then receives
            // null. Otherwise only the devices of the group's first subgroup are used.
            AlbyDevicesList globalVariablesSubGroups = null;
            if( globalVariablesGroup != null ) {
                AlbySubGroupsList globalVariablesGroupSubGroups = globalVariablesGroup.SubGroups;
                globalVariablesSubGroups = globalVariablesGroupSubGroups[0].Devices;
            }
            globalVariables = new RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVarsList( globalVariablesSubGroups );
        }

		public UInt16 Index { // Read-only
			get { return this.moduleIndex; }
		}

		/// <summary>
		/// DispName and the read-only properties after it make a fresh COM property read on every
		/// access; nothing is cached.
		/// </summary>
		public string DispName { // Read-only
			get {
				object returnObject = ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.DispName );
				return Convert.ToString( returnObject );
			}
		}

		public Int16 Address { // Read-only
			get {
				object returnObject = ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.Address );
				return Convert.ToInt16( returnObject );
			}
		}

		public bool Connected { // Read-only
			get {
				object returnObject = ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.Connected );
				return Convert.ToBoolean( returnObject );
			}
		}

		private Int16 GetHWType() {
			object returnObject = ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.HWType );
			return Convert.ToInt16( returnObject );
		}

		/// <summary>
		/// The Int16 from COM is cast without validation, so a value other than NotConfigured,
		/// Alb960 or PC still yields a HardwareType holding that number.
		/// </summary>
		public HardwareType HWType { // Read-only
			get { 
				return (AlbyModule.HardwareType)this.GetHWType();
			}
		}

		public string HWName { // Read-only
			get {
				object returnObject = ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.HWName );
				return Convert.ToString( returnObject );
			}
		}

		public bool Remote { // Read-only
			get {
				object returnObject = ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.Remote );
				return Convert.ToBoolean( returnObject );
			}
		}

		private Int16 GetHWStatus() {
			object returnObject = ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.HWStatus );
			return Convert.ToInt16( returnObject );
		}

		public Int16 HWStatus { // Read-only
			get { return this.GetHWStatus(); }
		}

		public AlbyGroupsList Groups { get { return groupsList; } }

		private object[] objectGroups;

		/// <summary>
		/// Uses the same per-index cache scheme as AlbyGroup.GetSubGroupObject: sized from
		/// groupsList.Count on the first call, filled by one Item call per index, and returning
		/// null for an out-of-range index. AlbyGroup's constructor takes its COM object from here.
		/// </summary>
		public object GetGroupObject( int index) {
			if( objectGroups == null ) {
				objectGroups = new object[ groupsList.Count ];
			}
			if( index >= 0 && index < objectGroups.Length ) {
				if( objectGroups[ index ] == null ) {
					objectGroups[ index ] = ModuleCOMOM.Execute( AlbyModule.PropertiesDispIDs.Item, new Object[] { index } );
				}
				return objectGroups[ index ];
			} else {
				return null;
			}
		}

        public RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVarsList GlobalVariables { get { return globalVariables; } }
        public AlbyParameters Parameters { get { return parameters; } }

		#endregion

		#region PropertiesDispIDs
		/// <summary>
		/// Item is invoked through Execute with an index; the other members used here are read
		/// through GetProperty.
		/// </summary>
		internal static class PropertiesDispIDs {
			// Proprietà dell'Interfaccia IAlbyModule:
			internal const int Item = 0;
			internal const int Count = 10;
			internal const int _NewEnum = -4;
			internal const int SendDevices = 9; // Invia alle schede fisiche i dati del modulo
			internal const int Parameters = 8; // Parametri di gestione dati del modulo
			internal const int HWStatus = 7; // Stato della scheda fisica
			internal const int Remote = 6; // Definisce se il modulo è remoto  o meno
			internal const int HWName = 5; // Nome della scheda fisica
			internal const int HWType = 4; // Tipo della scheda fisical
			internal const int Connected = 3; // Esistenza di una scheda fisica associata
			internal const int DispName = 2; // Nome per il display
			internal const int Address = 1; // Indirizzo del modulo
		}
		#endregion
	} 
	#endregion

	#region AlbyParameters
	/// <summary>
	/// Wraps the COM object returned by the module's Parameters property. Read and Write pass a
	/// symbol name, plus a value for Write, to the matching dispatch ID through Execute.
	/// </summary>
	public class AlbyParameters {

		#region Campi
		private AlbyModule ownerAlbyModule;
		private COMObjectManager parametersCOMOM; 
		#endregion

        #region Proprietà
        internal COMObjectManager ParametersCOMOM { get { return parametersCOMOM; } }

        /// <summary>
        /// Requires the module's ModuleCOMOM to be set already, which is why AlbyModule creates
        /// that manager first.
        /// </summary>
        internal AlbyParameters(AlbyModule ownerAlbyModule) {
			this.ownerAlbyModule = ownerAlbyModule;
			object paramsObject = ownerAlbyModule.ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.Parameters );
			parametersCOMOM = new COMObjectManager( paramsObject );
		}

        private object Read(string variableName) {
			return parametersCOMOM.Execute( AlbyParameters.PropertiesDispIDs.Read, new object[] { variableName } );
		}

        private void Write(string variableName, object value) {
			parametersCOMOM.Execute( AlbyParameters.PropertiesDispIDs.Write, new object[] { variableName, value } );
		}

        #endregion

		#region PropertiesDispIDs
		internal static class PropertiesDispIDs
        {
            internal const int Read = 1; // Lettura di simbolo
			internal const int Write = 2; // Scrittura di simbolo 
        }
		#endregion

	} 
	#endregion

	//**************************************************

}
