#region File organizer

#endregion

using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.Compiler
{
	/// <summary>
	/// A token representing a plug (end of instructions block) 
	/// </summary>
	public sealed class PlugToken : ICompilable
	{
		/// <summary>
		/// The plug pseudo-GPLCodeString
		/// </summary>
		public const string PseudoGPLCodeString = "[end]";
	
		/// <summary>
		/// Returns the GPL code view
		/// </summary>
		/// <returns>The GPL code view</returns>
		public string GetGPLCodeString()
		{
			return PseudoGPLCodeString;
		}

		/// <summary>
		/// Returns the hex view
		/// </summary>
		/// <returns>The hex view</returns>
		public string GetHexCompiledString()
		{
			return HexDebug.GetByteSequenceString((byte)0);
		}

		/// <summary>
		/// Returns the byte view
		/// </summary>
		/// <returns>The byte view</returns>
		public byte[] GetCompiledByteStream()
		{
			// The block end is a single zero byte, and the hex view shows that same byte.
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			rv[0] = (byte)0;
			return rv;
		}

		/// <summary>
		/// Returns the size of the byte view
		/// </summary>
		/// <returns>The size of the byte view</returns>
		public ushort GetCompiledByteStreamSize()
		{
			return 1;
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
