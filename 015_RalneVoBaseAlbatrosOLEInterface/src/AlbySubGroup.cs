/*
 * Wraps one subgroup COM object obtained from its group by index, reading its name, display name
 * and main flag through numeric DispIDs on a COMObjectManager. The device list is built in the
 * constructor, while the variable and function lists are built lazily from it on first access.
 * GetDeviceObject fetches each device's COM object on demand and caches it per index, so each
 * index reaches COM at most once as long as the result is non-null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using RalneVo.Base.AccessLevelManagement;

using RalneVo.Base.Compiler;

using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace RalneVo.Base.AlbatrosOLEInterface
{
    public sealed class AlbySubGroup
    {
        /// <summary>
        /// DispIDs handed to COMObjectManager, which turns each into a "[DispID=n]" member name;
        /// GetDeviceObject uses Item's value 0 as a literal.
        /// </summary>
        internal static class PropertiesDispIDs
        {
            internal const int Item = 0;
            internal const int Count = 4;
            internal const int _NewEnum = -4;
            internal const int MainSubGroup = 3;
            internal const int DispName = 2;
            internal const int Name = 1;
        }

        private AlbyGroup ownerAlbyGroup;
        private COMObjectManager subGroupCOMOM;
        private string subGroupName;

        internal COMObjectManager SubGroupCOMOM
        {
            get
            {
                return subGroupCOMOM;
            }
        }

        internal AlbyGroup OwnerAlbyGroup
        {
            get
            {
                return ownerAlbyGroup;
            }
        }

        /// <summary>
        /// The group supplies the raw COM object for the index; if it is null, the
        /// COMObjectManager(object) constructor throws NullReferenceException from
        /// comObject.GetType().
        /// </summary>
        internal AlbySubGroup(AlbyGroup ownerAlbyGroup, ushort subGroupIndex)
        {
            this.ownerAlbyGroup=ownerAlbyGroup;
            object subGroupObj=this.ownerAlbyGroup.GetSubGroupObject(subGroupIndex);

            subGroupCOMOM=new COMObjectManager(subGroupObj);

            albyDevicesList=new AlbyDevicesList(this);
        }

        public string Name
        {
            get
            {
                // Only Name is cached; DispName and MainSubGroup query COM on every read.
                if (subGroupName == null)
                {
                    object objName=subGroupCOMOM.GetProperty(PropertiesDispIDs.Name);
                    subGroupName=Convert.ToString(objName);
                }
                return subGroupName;
            }
        }

        public string DispName
        {
            get
            {
                object objDispName=subGroupCOMOM.GetProperty(PropertiesDispIDs.DispName);
                return Convert.ToString(objDispName);
            }
        }

        public bool MainSubGroup
        {
            get
            {
                object objGross=subGroupCOMOM.GetProperty(PropertiesDispIDs.MainSubGroup);
                return Convert.ToBoolean(objGross);
            }
        }

        //Lista delle definizioni periferiche presenti in questo subGroup
        AlbyDevicesList albyDevicesList;
        public AlbyDevicesList Devices
        {
            get
            {
                return albyDevicesList;
            }
        }

        /// <summary>
        /// Sized from the device list's Count on the first GetDeviceObject call and never resized
        /// afterwards.
        /// </summary>
        object[] objectDevices;
        /// <summary>
        /// Returns null for an index outside 0..Count-1 instead of throwing; otherwise runs method
        /// DispID 0 with the index once and caches the result, e.g. index 2 of 3 runs Execute(0,
        /// {2}) on the first call only.
        /// </summary>
        public object GetDeviceObject(int index)
        {
            if (objectDevices == null)
                objectDevices=new object[albyDevicesList.Count];

            if (index < 0 || index >= objectDevices.Length)
                return null;

            if (objectDevices[index] == null)
                objectDevices[index]=SubGroupCOMOM.Execute(0, new object[] { index });

            return objectDevices[index];
        }

        //Lista delle variabili presenti in questo subgroup
        AlbyVarsList albyVarsList;
        /// <summary>
        /// Built once from the device list on first access; Functions follows the same pattern.
        /// </summary>
        public AlbyVarsList Variables
        {
            get
            {
                if (albyVarsList == null)
                    albyVarsList=new AlbyVarsList(albyDevicesList);
                return albyVarsList;
            }
        }

        //Lista delle funzioni presenti in questo subgroup
        AlbyFunctionsList albyFunctionsList;
        public AlbyFunctionsList Functions
        {
            get
            {
                if (albyFunctionsList == null)
                    albyFunctionsList=new AlbyFunctionsList(albyDevicesList);
                return albyFunctionsList;
            }
        }

        /// <summary>
        /// Each call reads DispName and MainSubGroup from COM, giving e.g. "[N (D){main}]: 3
        /// devices".
        /// </summary>
        public override string ToString()
        {
            return "[" + Name + " (" + DispName + ")" + (MainSubGroup ? "{main}" : "") + "]: " + albyDevicesList.Count + " devices";
        }

        /// <summary>
        /// Snapshot, taken once in the constructor, of the devices that are AlbyFunction instances,
        /// kept in the device list's enumeration order; other device types are skipped.
        /// </summary>
        public class AlbyFunctionsList : IEnumerable<AlbyFunction>
        {
            private AlbyDevicesList containerAlbyDevicesList;
            private List<AlbyFunction> albyFunctionsInternalList;

            internal AlbyFunctionsList (AlbyDevicesList containerAlbyDevicesList)
            {
                this.containerAlbyDevicesList=containerAlbyDevicesList;
                // Makes the device list fill its internal list before it is enumerated below.
                if (this.containerAlbyDevicesList.albyDevicesInternalList == null)
                    this.containerAlbyDevicesList.CreateAndFillAlbyDevicesInternalList();

                albyFunctionsInternalList=new List<AlbyFunction>();

                foreach (AlbyDevice d in this.containerAlbyDevicesList)
                {
                    AlbyFunction f=d as AlbyFunction;
                    if (f != null)
                        albyFunctionsInternalList.Add(f);
                }
            }

            public ushort Count
            {
                get
                {
                    return (ushort)(albyFunctionsInternalList.Count);
                }
            }

            /// <summary>
            /// Indexing outside 0..Count-1 throws ArgumentOutOfRangeException from the underlying
            /// List.
            /// </summary>
            public AlbyFunction this[ushort functionIndex]
            {
                get
                {
                    return albyFunctionsInternalList[functionIndex];
                }
            }

            #region IEnumerable<AlbyFunction> Members

            public IEnumerator<AlbyFunction> GetEnumerator()
            {
                foreach (AlbyFunction v in albyFunctionsInternalList)
                    yield return v;
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }
    }
}
