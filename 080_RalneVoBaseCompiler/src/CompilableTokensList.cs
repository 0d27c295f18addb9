#region File organizer

#endregion

using System;

namespace RalneVo.Base.Compiler
{
	/// <summary>
	/// A sequence of tokens that can be conposed in a CompilableToken itself
	/// </summary>
	public sealed class CompilableTokensList : ICompilable
	{
		/// <summary>
		/// The sequence of tokens
		/// </summary>
		private ICompilable[] tokensArray;

		/// <summary>
		/// The initializing constructor
		/// </summary>
		/// <param name="tokensSequence">The sequence of tokens</param>
		public CompilableTokensList(params ICompilable[] tokensSequence)
		{
			// The array is kept as passed, not copied. Null entries are allowed, and every view
			// skips them, so they add no bytes and no text.
			tokensArray = tokensSequence;
		}

		/// <summary>
		/// GPL code view
		/// </summary>
		public static string GPLCodeStringInterTokenSpace = " ";
		/// <summary>
		/// Hex code view
		/// </summary>
		public static string HexCompiledStringInterTokenSpace = "  ";
		/// <summary>
		/// Hex code view
		/// </summary>
		public static string HexCompiledStringInTokenSpace = " ";

		/// <summary>
		/// Return the text view
		/// </summary>
		/// <returns>The text view</returns>
		public string GetGPLCodeString()
		{
			string str = "";
			for(int i=0; i<tokensArray.Length; ++i)
			{
				ICompilable token = tokensArray[i];
				if(token!=null)
				{
					str+=token.GetGPLCodeString();
				}
				// A separator goes between entries but never after the last one. It is still
				// written for a null entry, so a null in the middle gives two separators in a row.
				// For example, tokens "1", "+", "2" give "1 + 2".
				if(i<tokensArray.Length-1)
				{
					str+=GPLCodeStringInterTokenSpace;
				}
			}
			return str;
		}

		/// <summary>
		/// Returns the hex view
		/// </summary>
		/// <returns>The hex view</returns>
		public string GetHexCompiledString()
		{
			string str = "";
			for(int i=0; i<tokensArray.Length; ++i)
			{
				ICompilable token = tokensArray[i];
				if(token!=null)
				{
					str+=token.GetHexCompiledString();
				}
				// Hex tokens are joined with two spaces, wider than the single space used inside a
				// token, so the boundaries between tokens stay visible.
				if(i<tokensArray.Length-1)
				{
					str+=HexCompiledStringInterTokenSpace;
				}
			}
			return str;
		}

		/// <summary>
		/// Returns a string that can be useful while debugging
		/// </summary>
		/// <returns>A string that can be useful while debugging</returns>
		public override string ToString()
		{
			return tokensArray.Length.ToString()+" tokens";
		}

		/// <summary>
		/// Returns the byte stream
		/// </summary>
		/// <returns>The byte stream</returns>
		public byte[] GetCompiledByteStream()
		{
			// The buffer is sized from the sum of the reported token sizes. Each token's stream
			// must be exactly as long as its reported size, or CopyTo runs past the end or leaves
			// trailing zero bytes.
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			long rvIndex = 0;
			for(int i=0; i<tokensArray.Length; ++i)
			{
				ICompilable token = tokensArray[i];
				if(token!=null)
				{
					byte[] tokenByteStream = token.GetCompiledByteStream();
					tokenByteStream.CopyTo(rv,rvIndex);
					// The write position advances by the bytes actually copied, so tokens sit back
					// to back with no padding.
					rvIndex+=tokenByteStream.Length;
				}
			}
			return rv;
		}

		/// <summary>
		/// Returns the size of the byte stream
		/// </summary>
		/// <returns>The size of the byte stream</returns>
		public ushort GetCompiledByteStreamSize()
		{
			ushort totSize = 0;
			for(int i=0; i<tokensArray.Length; ++i)
			{
				ICompilable token = tokensArray[i];
				if(token!=null)
				{
					totSize += token.GetCompiledByteStreamSize();
				}
			}
			return totSize;
		}

		/// <summary>
		/// Adds a two ICompilableTokens lists
		/// </summary>
		/// <param name="lhsITL">The left hand side operand</param>
		/// <param name="rhsITL">The right hand side operand</param>
		/// <returns>The result of the sum</returns>
		public static CompilableTokensList operator+(CompilableTokensList lhsITL, CompilableTokensList rhsITL)
		{
			// Neither operand is null-checked here, so both must be non-null. The result is a new
			// list sharing the same token references, and neither operand is changed.
			ICompilable[] newArray = new ICompilable[lhsITL.tokensArray.Length+rhsITL.tokensArray.Length];
			ushort newIndex = 0;
			for(ushort lhsIndex=0; lhsIndex<lhsITL.tokensArray.Length; ++lhsIndex, ++newIndex)
			{
				newArray[newIndex] = lhsITL.tokensArray[lhsIndex];
			}
			for(ushort rhsIndex=0; rhsIndex<rhsITL.tokensArray.Length; ++rhsIndex, ++newIndex)
			{
				newArray[newIndex] = rhsITL.tokensArray[rhsIndex];
			}
			
			return new CompilableTokensList(newArray);
		}

		/// <summary>
		/// Adds an ICompilablesTokensList and an ICompilable
		/// </summary>
		/// <param name="lhsITL">The left hand side operand</param>
		/// <param name="rhsIT">The right hand side operand</param>
		/// <returns>The result of the sum</returns>
		public static CompilableTokensList operator+(CompilableTokensList lhsITL, ICompilable rhsIT)
		{
			// A null list plus a token gives a one-token list. A null list plus a null token gives
			// null, not an empty list.
			if(lhsITL==null)
			{
				return (rhsIT!=null?new CompilableTokensList(new ICompilable[] { rhsIT }):null);
			}
			ICompilable[] newArray = new ICompilable[lhsITL.tokensArray.Length+1];
			ushort newIndex = 0;
			for(ushort lhsIndex=0; lhsIndex<lhsITL.tokensArray.Length; ++lhsIndex, ++newIndex)
			{
				newArray[newIndex] = lhsITL.tokensArray[lhsIndex];
			}
			// The appended token may be null; it is stored as is and skipped later by every view.
			newArray[newIndex] = rhsIT;
			
			return new CompilableTokensList(newArray);
		}
	}
}
