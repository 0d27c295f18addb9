#region File organizer

#endregion


namespace RalneVo.Base.Compiler
{
	/// <summary>
	/// A base class that implements most of the interface to be a compilable token list
	/// </summary>
	public abstract class CompilableTokensSequence : ICompilable
	{
		/// <summary>
		/// The list of compilable tokens related to this one
		/// </summary>
		protected CompilableTokensList ctl;

		/// <summary>
		/// The GPL code view
		/// </summary>
		private string gplCodeString = null;

		/// <summary>
		/// The hex code view
		/// </summary>
		private string hexCompiledString = null;

		/// <summary>
		/// The byte stream
		/// </summary>
		private byte[] compiledByteStream = null;

		/// <summary>
		/// The size of the byte stream
		/// </summary>
		private ushort? compiledByteStreamSize = null;

		/// <summary>
		/// Returns the GPL code view
		/// </summary>
		/// <returns>The GPL code view</returns>
		public string GetGPLCodeString()
		{
			// Each view is built from ctl on first request and then cached. Later changes to ctl's
			// tokens are never reflected, so a derived class must set ctl before the first call.
			if(gplCodeString==null)
			{
				gplCodeString = ctl.GetGPLCodeString();
			}
			return gplCodeString;
		}

		/// <summary>
		/// Returns the HEX code view
		/// </summary>
		/// <returns>The HEX code view</returns>
		public string GetHexCompiledString()
		{
			if(hexCompiledString==null)
			{
				hexCompiledString = ctl.GetHexCompiledString();
			}
			return hexCompiledString;
		}

		/// <summary>
		/// Returns the byte sequence
		/// </summary>
		/// <returns>The byte sequence</returns>
		public byte[] GetCompiledByteStream()
		{
			if(compiledByteStream==null)
			{
				compiledByteStream = ctl.GetCompiledByteStream();
			}
			return compiledByteStream;
		}

		/// <summary>
		/// Returns the size of the byte sequence
		/// </summary>
		/// <returns>The size of the byte sequence</returns>
		public ushort GetCompiledByteStreamSize()
		{
			// A nullable is used so that a real size of zero is still cached rather than
			// recomputed.
			if(!compiledByteStreamSize.HasValue)
			{
				compiledByteStreamSize = ctl.GetCompiledByteStreamSize();
			}
			return compiledByteStreamSize.Value;
		}


		/// <summary>
		/// A useful informative string
		/// </summary>
		/// <returns>A useful informative string</returns>
		public override string ToString()
		{
			// This builds, and so caches, both text views as a side effect.
			return GetGPLCodeString()+" > "+GetHexCompiledString();
		}
	}
}
