#region File organizer

#endregion

using System;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.Compiler
{
	/// <summary>
	/// The token at the beginning of a function header (or the main instruction block)
	/// </summary>
	public sealed class InstructionSizeToken : ICompilable
	{
		/// <summary>
		/// The size pseudocode string, if unknown
		/// </summary>
		public const string SizePseudoGPLCodeString = "[Unknown SIZE]";

		/// <summary>
		/// The size pseudo hex code, if unknown
		/// </summary>
		public const string SizeHexCompiledString = "[Unknown SIZE]";

		/// <summary>
		/// The size of the instruction block
		/// </summary>
		private ushort instructionSize;

		/// <summary>
		/// The initializing constructor
		/// </summary>
		/// <param name="instructionSize">The size of the instruction block</param>
		public InstructionSizeToken(ushort instructionSize)
		{
			this.instructionSize = instructionSize;
		}

		/// <summary>
		/// The default constructor (for react when size is unknwon)
		/// </summary>
		public InstructionSizeToken() : this(0)
		{
		}

		/// <summary>
		/// The GPL Code String view
		/// </summary>
		/// <returns>The GPL code</returns>
		public string GetGPLCodeString()
		{
			// Zero means the size is unknown, so it shows placeholder text. The byte stream still
			// writes two zero bytes for it.
			return instructionSize!=0?instructionSize.ToString():SizePseudoGPLCodeString;
		}

		/// <summary>
		/// The Hex Compiled String view
		/// </summary>
		/// <returns>The Hex code</returns>
		public string GetHexCompiledString()
		{
			// The hex view follows the same rule: a placeholder for zero, the two value bytes
			// otherwise.
			return instructionSize!=0?(HexDebug.GetByteSequenceString(instructionSize)):SizeHexCompiledString;
		}

		/// <summary>
		/// The compiled byte stream
		/// </summary>
		/// <returns>The byte stream</returns>
		public byte[] GetCompiledByteStream()
		{
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			unsafe
			{
				ushort instructionSizeCopy = instructionSize;
				// Bytes are copied in machine memory order. On a little-endian machine, 300
				// (0x012C) becomes 2C 01.
				byte* wow = (byte*)&instructionSizeCopy;
				rv[0] = *wow++;
				rv[1] = *wow;	
			}
			return rv;
		}

		/// <summary>
		/// The size of the compiled byte stream
		/// </summary>
		/// <returns>The size of the compiled byte stream</returns>
		public ushort GetCompiledByteStreamSize()
		{
			// The size is always two bytes, whatever the value.
			return sizeof(ushort);
		}

		/// <summary>
		/// A useful informative string
		/// </summary>
		/// <returns>A useful informative string</returns>
		public override string ToString()
		{
			return GetGPLCodeString()+" > "+GetHexCompiledString();
		}
	}
}
