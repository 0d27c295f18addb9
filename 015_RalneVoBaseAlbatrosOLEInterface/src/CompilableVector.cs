/*
 * Compiles a vector device and each of its elements. The vector itself keeps the inherited
 * three-byte form, and the constructor creates one element object per row. Each element gives its
 * name with a 1-based index as text. Its 8-byte stream holds a leading 34, the owner's address, a
 * zero byte and the 1-based row as a 32-bit value.
 */
using System;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.Base.Compiler;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.AlbatrosOLEInterface {
    public class CompilableVector : CompilableAlbyConfigurationDevice<AlbyVector> {

        #region Classi annidate

        public class CompilableVectorElement : ICompilable {

            CompilableVector ownerCompVector;
            /// <summary>
            /// Stored 0-based; the +1 is applied only when printing or compiling.
            /// </summary>
            UInt32 rowIndex;

            internal CompilableVectorElement( CompilableVector ownerCompVector, UInt32 rowIndex ) {
                this.ownerCompVector = ownerCompVector;
                this.rowIndex = rowIndex;
            }

            public string GetGPLCodeString() {
                // Example: row 0 of V prints V[1].
                return ownerCompVector.Device.Name + "[" + (rowIndex + 1) + "]";
            }

            public string GetHexCompiledString() {
                return RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( (byte)34 ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( ownerCompVector.address ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( (byte)0 ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( (Int32)rowIndex + 1 );
            }

            /// <summary>
            /// Offsets: 0 = 34, 1-2 = owner address, 3 = 0, 4-7 = row + 1, in machine memory order.
            /// Example on little-endian for row 4: 34, address low, address high, 0, 5, 0, 0, 0.
            /// The array is built anew on each call.
            /// </summary>
            public unsafe byte[] GetCompiledByteStream() {
                byte[] byteStream = new byte[ GetCompiledByteStreamSize() ];
                UInt16 byteStreamPointer = 0;
                byteStream[ byteStreamPointer++ ] = 34;
                Int16 ownerAddress = ownerCompVector.address;
                byte* addressPointer = (byte*)&ownerAddress;
                byteStream[ byteStreamPointer++ ] = *addressPointer; addressPointer++;
                byteStream[ byteStreamPointer++ ] = *addressPointer;
                byteStream[ byteStreamPointer++ ] = 0;
                // Casting to Int32 before adding keeps the sum a four-byte int; adding 1 to a
                // UInt32 alone would widen the result to long.
                Int32 rowIndexLike = (Int32)rowIndex + 1;
                byte* rowIndexLikePointer = (byte*)&rowIndexLike;
                for( UInt16 byteIndex = 0; byteIndex < 4; byteIndex++ ) {
                    byteStream[ byteStreamPointer++ ] = *rowIndexLikePointer;
                    rowIndexLikePointer++;
                }
                return byteStream;
            }

            /// <summary>
            /// Equals the 1 + 2 + 1 + 4 bytes written by GetCompiledByteStream.
            /// </summary>
            public ushort GetCompiledByteStreamSize() {
                return 8;
            }

            public override string ToString() {
                return GetGPLCodeString() + " > " + GetHexCompiledString();
            }

        }

        #endregion

        private CompilableVectorElement[] compVectorElementsArray;

        /// <summary>
        /// Takes a UInt16 and checks it against RowsCount before indexing the array.
        /// </summary>
        public CompilableVectorElement this[ UInt16 rowIndex ] {
            get {
                if( rowIndex < Device.RowsCount ) {
                    return compVectorElementsArray[ rowIndex ];
                } else {
                    throw new IndexOutOfRangeException();
                }
            }
        }

		/// <summary>
		/// Device is resolved by the base constructor before this body runs, so RowsCount is
		/// available here, and every slot of the array is filled.
		/// </summary>
		public CompilableVector( AlbyConfigurationDevicePath vectorPath, AlbyConfiguration albyConfiguration )
            : base( vectorPath, albyConfiguration ) {
            //istanziazione tableau degli elementi di una variabile vector...
            UInt32 compVectorElementsArrayLength = Device.RowsCount;
            compVectorElementsArray = new CompilableVectorElement[ compVectorElementsArrayLength ];
            for( UInt32 rowIndex = 0; rowIndex < compVectorElementsArrayLength; rowIndex++ ) {
                compVectorElementsArray[ rowIndex ] = new CompilableVectorElement( this, rowIndex );
            }
        }

    }
}
