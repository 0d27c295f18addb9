/*
 * Adds a compiled form to a resolved configuration device: a three-byte stream holding the
 * device's ACT value and its address, plus text forms for inspection. The address is copied from
 * the device once in the constructor, after the base constructor has resolved the device. The byte
 * stream is built on first request and then reused.
 */
using System;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.Base.Compiler;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.AlbatrosOLEInterface {

    // Funzionalità comuni ad oggetti "Device" di una "Configuration", compilabili...
    public class CompilableAlbyConfigurationDevice<DeviceType> : AlbyConfigurationDevice<DeviceType>, ICompilable where DeviceType : AlbyDevice {

        /// <summary>
        /// Copied at construction, and also read by the vector and matrix element classes when they
        /// build their own streams.
        /// </summary>
        protected Int16 address;
        private byte[] byteStream;

        public CompilableAlbyConfigurationDevice( AlbyConfigurationDevicePath devicePath, AlbyConfiguration configuration )
            : base( devicePath, configuration ) {
            address = device.Address;
        }

        /// <summary>
        /// Byte 0 is ACT narrowed to a byte. Bytes 1 and 2 are the address's two bytes in machine
        /// memory order, low byte first on little-endian hardware: address 0x0102 gives 0x02, 0x01.
        /// The cached array itself is returned, so a caller that writes into it changes later
        /// results.
        /// </summary>
        public unsafe byte[] GetCompiledByteStream() {
            if( byteStream == null ) {
                byteStream = new byte[ GetCompiledByteStreamSize() ];
                byteStream[ 0 ] = (byte)device.ACT;
                // Taking the address of a local copy avoids pointing into the object's own field,
                // which would need a fixed statement.
                Int16 addressCopy = address;
                byte* addressPointer = (byte*)&addressCopy;
                byteStream[ 1 ] = *addressPointer;
                addressPointer++;
                byteStream[ 2 ] = *addressPointer;
            }
            return byteStream;
        }

        public UInt16 GetCompiledByteStreamSize() {
            return 3;
        }

        public string GetGPLCodeString() {
            return device.Name;
        }

        public string GetHexCompiledString() {
            return RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( (byte)device.ACT ) +
                   RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                   RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( address );
        }

        /// <summary>
        /// With both flags the result is the name, " &gt; " and the hex text; with one flag only
        /// that part; with neither, an empty string.
        /// </summary>
        public string ToString( bool showDefinition, bool showCompiled ) {
            string retString = "";
            if( showDefinition ) {
                retString += GetGPLCodeString();
                if( showCompiled ) {
                    retString += " > ";
                }
            }
            if( showCompiled ) {
                retString += GetHexCompiledString();
            }
            return retString;
        }

        public override string ToString() {
            return ToString( true, true );
        }

    }

}
