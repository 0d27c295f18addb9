/*
 * Compiles a matrix device and each of its cells. The matrix itself uses the inherited three-byte
 * form, and the constructor creates one element object per row and column up front. Each element
 * gives its name with 1-based indexes as text. Its 13-byte stream holds a leading 36, the owner's
 * address, then the 1-based row and column as 32-bit values, each preceded by a zero byte.
 */
using System;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.Base.Compiler;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.AlbatrosOLEInterface {
    public class CompilableMatrix : CompilableAlbyConfigurationDevice<AlbyMatrix> {

        #region Classi annidate

        public class CompilableMatrixElement : ICompilable {

            CompilableMatrix ownerCompMatrix;
            UInt16 rowIndex, colIndex;

            internal CompilableMatrixElement( CompilableMatrix ownerCompMatrix, UInt16 rowIndex, UInt16 colIndex ) {
                this.ownerCompMatrix = ownerCompMatrix;
                this.rowIndex = rowIndex;
                this.colIndex = colIndex;
            }

            public string GetGPLCodeString() {
                // Indexes are stored 0-based and printed 1-based: row 0, column 2 of M prints
                // M[1][3].
                return ownerCompMatrix.Device.Name + "[" + (rowIndex + 1) + "][" + (colIndex + 1) + "]";
            }

            /// <summary>
            /// Mirrors GetCompiledByteStream field by field; rowIndex + 1 and colIndex + 1 are int
            /// here, matching the 32-bit fields of the stream.
            /// </summary>
            public string GetHexCompiledString() {
                return RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( (byte)36 ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( ownerCompMatrix.address ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( (byte)0 ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( rowIndex + 1 ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( (byte)0 ) +
                       RalneVo.Base.Compiler.CompilableTokensList.HexCompiledStringInTokenSpace +
                       RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString( colIndex + 1 );
            }

            /// <summary>
            /// Layout by offset: 0 = 36, 1-2 = owner address, 3 = 0, 4-7 = row + 1, 8 = 0, 9-12 =
            /// column + 1, with multi-byte values in machine memory order. Example on little-endian
            /// for row 0, column 1: 36, address low, address high, 0, 1 0 0 0, 0, 2 0 0 0. A new
            /// array is built on every call, unlike the cached matrix stream.
            /// </summary>
            public unsafe byte[] GetCompiledByteStream() {
                byte[] byteStream = new byte[ GetCompiledByteStreamSize() ];
                UInt16 byteStreamPointer = 0;
                byteStream[ byteStreamPointer++ ] = 36;
                Int16 ownerAddress = ownerCompMatrix.address;
                byte* addressPointer = (byte*)&ownerAddress;
                byteStream[ byteStreamPointer++ ] = *addressPointer; addressPointer++;
                byteStream[ byteStreamPointer++ ] = *addressPointer;
                byteStream[ byteStreamPointer++ ] = 0;
                Int32 rowIndexLike = rowIndex + 1;
                byte* rowIndexLikePointer = (byte*)&rowIndexLike;
                for( UInt16 byteIndex = 0; byteIndex < 4; byteIndex++ ) {
                    byteStream[ byteStreamPointer++ ] = *rowIndexLikePointer;
                    rowIndexLikePointer++;
                }
                byteStream[ byteStreamPointer++ ] = 0;
                Int32 colIndexLike = colIndex + 1;
                byte* colIndexLikePointer = (byte*)&colIndexLike;
                for( UInt16 byteIndex = 0; byteIndex < 4; byteIndex++ ) {
                    byteStream[ byteStreamPointer++ ] = *colIndexLikePointer;
                    colIndexLikePointer++;
                }
                return byteStream;
            }

            /// <summary>
            /// Must equal the 13 bytes written by GetCompiledByteStream; otherwise the array would
            /// be too short or keep trailing zeros.
            /// </summary>
            public ushort GetCompiledByteStreamSize() {
                return 13;
            }

            public override string ToString() {
                return GetGPLCodeString() + " > " + GetHexCompiledString();
            }
        }

        #endregion

        private CompilableMatrixElement[,] compMatrixElementsArray;

        /// <summary>
        /// Only the row is checked against RowsCount; a column out of range reaches the array
        /// access, which throws IndexOutOfRangeException itself.
        /// </summary>
        public CompilableMatrixElement this[ UInt16 rowIndex, UInt16 colIndex ] {
            get {
                if( rowIndex < Device.RowsCount ) {
                    return compMatrixElementsArray[ rowIndex, colIndex ];
                } else {
                    throw new IndexOutOfRangeException();
                }
            }
        }

		/// <summary>
		/// The base constructor has already resolved Device, so RowsCount and ColumnsCount can be
		/// read here. Every cell is filled, so the indexer returns no null within bounds.
		/// </summary>
		public CompilableMatrix( AlbyConfigurationDevicePath matrixPath, AlbyConfiguration albyConfiguration )
            : base( matrixPath, albyConfiguration ) {
            compMatrixElementsArray = new CompilableMatrixElement[ Device.RowsCount, Device.ColumnsCount ];
            for( UInt16 rowIndex = 0; rowIndex < Device.RowsCount; rowIndex++ ) {
                for( UInt16 colIndex = 0; colIndex < Device.ColumnsCount; colIndex++ ) {
                    compMatrixElementsArray[ rowIndex, colIndex ] = new CompilableMatrixElement( this, rowIndex, colIndex );
                } 
            }
        }

    }
}
