using System;
using System.Runtime.CompilerServices;

namespace ISOCNC.ISO
{
	/// <summary>
	///Stores one line of an ISO program, in RAW format (i.e. with comments and everything)
	/// </summary>
	public sealed class RawLine
	{
		/// <summary>
		/// Value of Index for a line that has no specified index.
		/// </summary>
		public static int UnspecifiedLineNumber = -1;

		#region Fields

		private int lineIndex_;
		private string text_;
		
		#endregion

		/// <summary>
		/// The index of the line (Base0).
		/// </summary>
		public int Index { [MethodImpl(MethodImplOptions.NoInlining)] get { return lineIndex_; } }
		/// <summary>
		/// The actual string (as written in the file).
		/// </summary>
		public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get { return text_; } }

		/// <summary>
		/// Do not use except on the RawLinesPipe class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private RawLine(int lineIndex, string text)
		{ 
			// An empty string is accepted, so a blank program line becomes a RawLine with empty
			// Text.
			if(text.Length>0)
				if(text[text.Length-1]=='\n') //each line should never contain the '\n' character at the end (as it identificates an actually separate line)
					throw new TextWithFinalCarriageReturnException();
			// The index is stored as given, with no range check, so UnspecifiedLineNumber (-1) can
			// be passed through the int overload.
			lineIndex_=lineIndex;
			text_=text;
		}

		/// <summary>
		/// Do not use except on the RawLinesPipe class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RawLine(uint lineIndex, string text) : this( (int)lineIndex, text)
		{
		}

		/// <summary>A line typed in MDI: it has no line number in the program.</summary>
		public RawLine(string text) : this(UnspecifiedLineNumber, text)
		{
		}

		/// <summary>
		/// Overrides Object.ToString
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// An index equal to UnspecifiedLineNumber prints as "<None>" instead of -1.
			string lnStr = "Index:" + (lineIndex_==UnspecifiedLineNumber ? "<None>" : lineIndex_.ToString());
			string txtStr = "Text:\"" + text_ + "\"";

			return "[" + lnStr + ", "+ txtStr + "]";
		}

		/// <summary>
		/// TextWithFinalCarriageReturnException
		/// </summary>
		public sealed class TextWithFinalCarriageReturnException : Exception
		{ 
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TextWithFinalCarriageReturnException()
			{
			}
		}	
	}
}
