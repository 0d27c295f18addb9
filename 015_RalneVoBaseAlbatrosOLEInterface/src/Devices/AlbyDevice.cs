/*
 * Wraps a single device of a subgroup as a COM object, reading its name, address, type, display
 * names and access levels through fixed DispIDs. The index-based constructor fetches the device's
 * COM object from the subgroup, then builds a configuration path from module, group, subgroup and
 * device names, plus an AccessLevelsInfo view that reads through the same COMObjectManager. Name,
 * Address and Type are cached after the first read; the other properties query COM on each access.
 * A copy constructor lets subclasses take over an existing device, sharing its COM manager and
 * cached values.
 */
using System;

using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.Compiler;

using RalneVo.Base.AlbatrosOLEInterface;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
    public class AlbyDevice
    {
        /// <summary>
        /// Notify and UnNotify are the method DispIDs executed by AlbyNotifierDevice's registration
        /// manager; ReadAccessLevel and WriteAccessLevel have the same values as the literals 7 and
        /// 8 used in AccessLevelsInfo.
        /// </summary>
        internal static class PropertiesDispIDs
        {
            internal const int Value=99;
            internal const int Notify=98;
            internal const int UnNotify=97;
            internal const int Name=1;
            internal const int DispName=2;
            internal const int Address=3;
            internal const int MachineName=4;
            internal const int Type=5;
            internal const int DispFullName=6;
            internal const int ReadAccessLevel=7;
            internal const int WriteAccessLevel=8;
            internal const int Save=9;
        }

        /// <summary>
        /// Both constructors are protected, so only derived types can be created; the message is
        /// empty and ToString reports just the access mode, not the inner exception.
        /// </summary>
        public class DevicePropertyCOMAccessException : Exception
        {
            public enum AccessMode { Reading, Writing };
            private AccessMode mode;
            public AccessMode Mode
            {
                get
                {
                    return mode;
                }
            }
            protected DevicePropertyCOMAccessException (AccessMode mode, Exception innerException)
                : base ("", innerException)
            {
                this.mode=mode;
            }
            protected DevicePropertyCOMAccessException (AccessMode mode)
                : this (mode, null) {}

            public override string ToString()
            {
                return "access mode = " + mode;
            }
        }

        protected AlbySubGroup ownerAlbySubGroup;
        internal AlbySubGroup OwnerAlbySubGroup
        {
            get
            {
                return ownerAlbySubGroup;
            }
        }

        protected ushort deviceIndexInSubGroup;
        internal ushort DeviceIndexInSubGroup
        {
            get
            {
                return deviceIndexInSubGroup;
            }
        }

        internal COMObjectManager deviceCOMOM;
        internal COMObjectManager DeviceCOMOM
        {
            get
            {
                return deviceCOMOM;
            }
        }
        
        /// <summary>
        /// Not set by the index-based constructor; the copy constructor carries it over from the
        /// source device.
        /// </summary>
        protected ArgumentCompileType act;
        internal ArgumentCompileType ACT
        {
            get
            {
                return act;
            }
        }

        private AlbyConfigurationDevicePath devicePath;
        public AlbyConfigurationDevicePath ConfigurationPath
        {
            get
            {
                return devicePath;
            }
        }

        /// <summary>
        /// Cached zero-based address, null until Address is first read.
        /// </summary>
        private int? indirizzo;
        private string name;

        public string Name
        {
            get
            {
                if (name == null)
                {
                    object objName=deviceCOMOM.GetProperty(PropertiesDispIDs.Name);
                    name=Convert.ToString(objName);
                }
                return name;
            }
        }

        public string DispName
        {
            get
            {
                object objDispName=deviceCOMOM.GetProperty(PropertiesDispIDs.DispName);
                return Convert.ToString(objDispName);
            }
        }

        public string DispFullName
        {
            get
            {
                object objDispFullName=deviceCOMOM.GetProperty(PropertiesDispIDs.DispFullName);
                return Convert.ToString(objDispFullName);
            }
        }

        public string MachineName
        {
            get
            {
                object objMachineName=deviceCOMOM.GetProperty(PropertiesDispIDs.MachineName);
                return Convert.ToString(objMachineName);
            }
        }

        /// <summary>
        /// Converts the COM value to int and subtracts one, so a device reported at address 1 gets
        /// Address 0; the result is cached and then narrowed to Int16, which wraps values outside
        /// -32768..32767.
        /// </summary>
        public virtual Int16 Address
        {
            get
            {
                if (!indirizzo.HasValue)
                {
                    object objIndirizzo=deviceCOMOM.GetProperty(PropertiesDispIDs.Address);
                    indirizzo = Convert.ToInt32(objIndirizzo) - 1;
                }
                return (Int16)indirizzo.Value;
            }
        }


        public enum DeviceType
        {
            Unassigned=0,
            DigitalInput=1,
            DigitalOutput=2,
            AnalogInput=3,
            AnalogOutput=4,
            Axis=5,
            Timer=6,
            Counter=7,
            FlagBit=8,
            FlagSwitch=9,
            FlagPort=10,
            GPLFunction=11,
            InputPort=12,
            OutputPort=13,
            InputNibble=14,
            OutputNibble=15,
            Variable=33,
            Vector=35,
            Matrix=38
        }

        /// <summary>
        /// Cached after the first read; the enum cast accepts any integer, so a COM code with no
        /// matching DeviceType member comes back as an unnamed value rather than throwing.
        /// </summary>
        private DeviceType? typeElement;
        public DeviceType Type
        {
            get
            {
                if (!typeElement.HasValue)
                {
                    object objTypeElement=deviceCOMOM.GetProperty(PropertiesDispIDs.Type);
                    typeElement=(DeviceType)Convert.ToInt32(objTypeElement);
                }
                return typeElement.Value;
            }
        }

        /// <summary>
        /// Describes the read and write Albatros access levels.
        /// </summary>
        public sealed class AccessLevelsInfo
        {
            private AlbyDevice ownerAlbyDevice;

            /// <summary>
            /// Read and Write are not cached: each access calls COM again and converts the result
            /// to Int16 before casting to AccessLevel.
            /// </summary>
            public AccessLevel Read
            {
                get
                {
                    // read access level property ID = 7
                    // write access level property ID = 8
                    return (AccessLevel)Convert.ToInt16(ownerAlbyDevice.deviceCOMOM.GetProperty(7));
                }
            }

            public AccessLevel Write
            {
                get
                {
                    // read access level property ID = 7
                    // write access level property ID = 8
                    return (AccessLevel)Convert.ToInt16(ownerAlbyDevice.deviceCOMOM.GetProperty(8));
                }
            }

            internal AccessLevelsInfo (AlbyDevice ownerAlbyDevice)
            {
                this.ownerAlbyDevice=ownerAlbyDevice;
            }

            public override string ToString()
            {
                return "read: " + this.Read.ToString() + ", write: " + this.Write.ToString();
            }
        }

        private AccessLevelsInfo accessLevels;
        public AccessLevelsInfo AccessLevels
        {
            get
            {
                return accessLevels;
            }
        }

        //
        //  COSTRUCTORS
        //

        internal AlbyDevice (AlbySubGroup ownerAlbySubGroup, ushort deviceIndex)
        {
            this.ownerAlbySubGroup=ownerAlbySubGroup;
            this.deviceIndexInSubGroup=deviceIndex;

            // deviceCOMOM must be assigned before devicePath, because building the path reads
            // this.Name through it. An index outside the subgroup's device range makes
            // GetDeviceObject return null, and the COMObjectManager(object) constructor then
            // throws NullReferenceException.
            object deviceObj=ownerAlbySubGroup.GetDeviceObject(deviceIndex);

            deviceCOMOM=new COMObjectManager(deviceObj);
            devicePath=new AlbyConfigurationDevicePath ((ModuleIndex) ownerAlbySubGroup.OwnerAlbyGroup.OwnerAlbyModule.Index, ownerAlbySubGroup.OwnerAlbyGroup.Name, ownerAlbySubGroup.Name, this.Name);
            this.accessLevels=new AccessLevelsInfo (this);
        }

        /// <summary>
        /// Shares the source's COMObjectManager and AccessLevelsInfo, whose reads therefore still
        /// go through the source device, and copies the cached name, address and type so they are
        /// not queried again.
        /// </summary>
        internal AlbyDevice(AlbyDevice device)
        {
            this.deviceCOMOM=device.deviceCOMOM;
            this.ownerAlbySubGroup=device.ownerAlbySubGroup;
            this.deviceIndexInSubGroup=device.deviceIndexInSubGroup;
            this.accessLevels=device.accessLevels;
            this.act=device.act;
            this.devicePath=device.devicePath;
            this.indirizzo=device.indirizzo;
            this.name=device.name;
            this.typeElement=device.typeElement;
        }

        public override string ToString()
        {
            // Triggers several COM reads, including both access levels, on every call.
            return "[" + Name + " (" + DispName + "){" + DispFullName + "}]: access levels: {" + AccessLevels.ToString() + "}; type = " + Type;
        }
    }
}
