/*
 * Wraps one group of a module, and the module's list of groups, on top of COMObjectManager
 * dispatch calls. AlbyGroup gets its COM object from the owning module by index. It reads Name
 * once and caches it, re-reads DispName and MainGroup on every access, and fetches subgroup COM
 * objects by index on demand. AlbyGroupsList asks the module's COM object for the group count once
 * and builds a new AlbyGroup on every indexer access. Its enumerator walks indexes 0 to Count - 1
 * through that indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RalneVo.Base.AlbatrosOLEInterface
{

	//**************************************************

	public sealed class AlbyGroup
	{

		#region Costanti speciali
		public const string LibrariesGroupName = " LIB";
		#endregion

		#region Campi
		private AlbyModule ownerAlbyModule;
		/// <summary>
		/// Dispatcher over the group's COM object; every property read and the Item call go through
		/// it, using the IDs in PropertiesDispIDs.
		/// </summary>
		private COMObjectManager groupCOMOM;
		private string groupName;
		private AlbySubGroupsList albySubGroupsInternalList; 
		#endregion

		#region Proprietà
		private object[] objectSubGroups;
		internal COMObjectManager GroupCOMOM { get { return groupCOMOM; } }
		internal AlbyModule OwnerAlbyModule { get { return ownerAlbyModule; } }

		/// <summary>
		/// The COM object comes from the module's per-index cache, so several AlbyGroup wrappers
		/// for one index share a COM object. Each wrapper still keeps its own subgroup list,
		/// subgroup cache and name cache.
		/// </summary>
		public AlbyGroup( AlbyModule ownerAlbyModule, UInt16 groupIndex )
		{
			this.ownerAlbyModule = ownerAlbyModule;
			object groupObject = ownerAlbyModule.GetGroupObject( groupIndex );
			groupCOMOM = new COMObjectManager( groupObject );
			albySubGroupsInternalList = new AlbySubGroupsList( this );
		}

		public string Name // Read-only
		{
			get
			{
				// Only the first read goes to COM; later reads return the cached string, so a
				// value that changes on the COM side is not seen here.
				if( groupName == null )
				{
					object returnObject = groupCOMOM.GetProperty( AlbyGroup.PropertiesDispIDs.Name );
					groupName = Convert.ToString( returnObject );
				}
				return groupName; 
			}
		}

		public string DispName // Read-only
		{
			get
			{
				object returnObject = groupCOMOM.GetProperty( AlbyGroup.PropertiesDispIDs.DispName );
				return Convert.ToString( returnObject );
			}
		}

		public bool MainGroup // Read-only
		{
			get
			{
				object returnObject = groupCOMOM.GetProperty( AlbyGroup.PropertiesDispIDs.MainGroup );
				return Convert.ToBoolean( returnObject );
			}
		}

		public AlbySubGroupsList SubGroups { get { return albySubGroupsInternalList; } }

		/// <summary>
		/// The cache is sized from the subgroup count on the first call and is not resized
		/// afterwards. An index outside 0 to Length - 1 returns null instead of throwing. Each slot
		/// is filled by a single Item call the first time that index is requested.
		/// </summary>
		public object GetSubGroupObject( int index ) {
			if( objectSubGroups == null ) {
				objectSubGroups = new object[ albySubGroupsInternalList.Count ];
			}
			if( index >= 0 && index < objectSubGroups.Length ) {
				if( objectSubGroups[ index ] == null ) {
					objectSubGroups[ index ] = GroupCOMOM.Execute( AlbyGroup.PropertiesDispIDs.Item, new Object[] { index } );
				}
				return objectSubGroups[ index ];
			} else {
				return null;
			}
		}
		#endregion

		#region Costruttori
		#endregion

		#region Esposizione
		/// <summary>
		/// Reading DispName and MainGroup makes COM property reads on every call, and Name does so
		/// on first use. Example output: [AX (Axes){main}]: 3 subgroups.
		/// </summary>
		public override string ToString() {
			return "[" + Name + " (" + DispName + ")" + ( MainGroup ? "{main}" : "" ) + "]: " + albySubGroupsInternalList.Count.ToString() + " subgroups";
		}
		#endregion

		#region PropertiesDispIDs
		internal static class PropertiesDispIDs
		{
			// Proprietà dell'Interfaccia IAlbyGroup:
			internal const int Item = 0;
			internal const int Count = 4; // Numero dei sottogruppi
			internal const int _NewEnum = -4; // Restituisce l'oggetto enumeratore della collezione
			internal const int MainGroup = 3; // Gruppo principale
			internal const int DispName = 2; // Nome per il display
			internal const int Name = 1; // Nome del gruppo
		}
		#endregion

	}

	//**************************************************

	public sealed class AlbyGroupsList : IEnumerable<AlbyGroup> {

		#region Campi
		private AlbyModule ownerAlbyModule;
		/// <summary>
		/// -1 marks the count as not yet read. The first Count access replaces it with the value
		/// from the module's COM object, and later accesses reuse that value.
		/// </summary>
		private int count;
		#endregion

		#region Proprietà
		public UInt16 Count {
			get {
				if( count == -1 ) {
					object returnObject = ownerAlbyModule.ModuleCOMOM.GetProperty( AlbyModule.PropertiesDispIDs.Count );
					count = Convert.ToInt32( returnObject );
				}
				return (UInt16)count;
			}
		}

		/// <summary>
		/// Checks the index against Count, then constructs a fresh AlbyGroup, so two reads of the
		/// same index return different wrapper objects.
		/// </summary>
		public AlbyGroup this[ UInt16 groupIndex ] {
			get {
				if( groupIndex >= this.Count ) {
					throw new IndexOutOfRangeException();
				}
				return new AlbyGroup( ownerAlbyModule, groupIndex );
			}
		}
		#endregion

		#region Metodi
		/// <summary>
		/// Returns the first group whose Name equals groupName exactly, comparing case-sensitively,
		/// unlike the case-insensitive matching in AlbyConfigurationDevice. Returns null when
		/// nothing matches. Each loop step builds a new AlbyGroup and reads its Name from COM.
		/// </summary>
		public AlbyGroup GetGroup( string groupName ) {
			foreach( AlbyGroup albyGroup in this ) {
				if( albyGroup.Name == groupName ) {
					return albyGroup;
				}
			}
			return null;
		}
		#endregion

		#region Costruttori
		internal AlbyGroupsList( AlbyModule ownerAlbyModule ) {
			this.ownerAlbyModule = ownerAlbyModule;
			this.count = -1;
		}
		#endregion

		#region IEnumerable<AlbyGroup> Members

		public IEnumerator<AlbyGroup> GetEnumerator() {
            return new AlbyGroupsEnumerator( this );
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			throw new System.NotImplementedException( "Non dovrebbe mai venire chiamata..." );
		}

		#endregion

        #region Classe incapsulata...
        /// <summary>
        /// Keeps only an index, starting at -1. MoveNext pre-increments it and compares it with the
        /// list's cached Count. Current rebuilds the group through the list indexer on each read,
        /// so two reads give two distinct wrappers. Current throws InvalidOperationException before
        /// the first MoveNext and after the end.
        /// </summary>
        public sealed class AlbyGroupsEnumerator : IEnumerator<AlbyGroup> {

            private AlbyGroupsList ownerGroupsExposer;
            private Int32 currentAlbyGroupIndex;

            internal AlbyGroupsEnumerator( AlbyGroupsList ownerGroupsExposer ) {
                this.ownerGroupsExposer = ownerGroupsExposer;
                currentAlbyGroupIndex = -1;
            }

            public bool MoveNext() {
                return ( ++currentAlbyGroupIndex < ownerGroupsExposer.Count );
            }

            public AlbyGroup Current {
                get {
                    if( currentAlbyGroupIndex >= 0 && currentAlbyGroupIndex < ownerGroupsExposer.Count ) {
                        return ownerGroupsExposer[ (ushort)currentAlbyGroupIndex ];
                    } else {
                        throw new InvalidOperationException();
                    }
                }
            }

            AlbyGroup IEnumerator<AlbyGroup>.Current {
                get {
                    if( currentAlbyGroupIndex >= 0 && currentAlbyGroupIndex < ownerGroupsExposer.Count ) {
                        return ownerGroupsExposer[ (ushort)currentAlbyGroupIndex ];
                    } else {
                        throw new InvalidOperationException();
                    }
                }
            }

            object System.Collections.IEnumerator.Current {
                get { throw new NotImplementedException( "Non dovrebbe mai venire chiamata..." ) ; }
            }

            public void Reset() {
                currentAlbyGroupIndex = -1;
            }

            public void Dispose() { }

        }
        #endregion
    }

	//**************************************************

}
