using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using RalneVo.Base.Supply;
using RalneVo.Base.Collections;

using ISOCNC.TRC;
using ISOCNC.ISO.Errors;

namespace ISOCNC.ISO
{
	#region Structures

	/// <summary>
	/// Stores a string that contains only code and spaces between code (comments are not allowed here).
	/// Note that spaces are removed internally at construction time.
	/// </summary>
	public sealed class CodeOnlyString
	{
		#region LikelyWordSection

		/// <summary>
		/// A section of a CodeOnlyString that likely holds one word.
		/// </summary>
		public sealed class LikelyWordSection
		{
			private CodeOnlyString owner_;
			/// <summary>
			/// Both bounds are inclusive character indexes into the owner's Text, so Length is
			/// end-start+1.
			/// </summary>
			private UInt16 start_,end_;

			/// <summary>
			/// Gets The index of the first char of the word relative to the owner string.
			/// </summary>
			public UInt16 StartCharIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return start_; } }
			/// <summary>
			/// Gets the length of the word string.
			/// </summary>
			public UInt16 Length { [MethodImpl(MethodImplOptions.NoInlining)] get { return (UInt16)(end_ - start_ +1); } }
			/// <summary>
			/// Gets the ISOLine Index of the owner ISOLine.
			/// </summary>
			public int OwnerISOLineIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return owner_.ISOLineIndex; } }
			/// <summary>
			/// Gets the string referenced by this section.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static implicit operator String(LikelyWordSection wordSection)
			{
				// This substring uses the upper-cased, comment-free and space-free text, not the
				// raw line.
				return wordSection.owner_.Text.Substring(wordSection.start_, wordSection.Length);
			}
			
			/// <summary>
			/// Gets adress substring (i.e in "A1.2" it returns 'A'). Some special GOTO commands are ok.
			/// </summary>
			public string AddressSubString
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// The address is normally one character; the checks below widen it to the
					// keyword or two-character operator.
					string w = owner_.Text.Substring(start_,1);
					if(Is_IF_Word())
						w = owner_.Text.Substring(start_,2);
					else if(Is_GOTO_Word())
						w = owner_.Text.Substring(start_,4);
					else if(Is_VGPL_Word())
						w = owner_.Text.Substring(start_,4);
					else if(Is_DoubleOperator_Word())
						w = owner_.Text.Substring(start_,2);
					return w;
				}
			}

			/// <summary>
			/// Gets value substring (i.e in "A1.2" it returns '1.2')
			/// </summary>
			public string ValueSubString
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// A one-character section is a bare address such as "X" and has an empty
					// value.
					if(Length==1)
						return "";

					// The checks run in the same order as in AddressSubString, so address and
					// value always split at the same point; for "GOTO12" the split is "GOTO" and
					// "12".
					if(Is_IF_Word())
						return owner_.Text.Substring(start_+2,Length-2);
					else if(Is_GOTO_Word())
						return owner_.Text.Substring(start_+4,Length-4);
					else if(Is_VGPL_Word())
						return owner_.Text.Substring(start_+4,Length-4);
					else if(Is_DoubleOperator_Word())
						return owner_.Text.Substring(start_+2,Length-2);
                    else
						return owner_.Text.Substring(start_+1,Length-1);
				}
			}

			/// <summary>
			/// Constructor of LikelyWordSection
			/// </summary>
			/// <exception cref="InvalidIndexesException">Thrown if the StartCharIndex and EndCharIndex passed are wrong.</exception>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public LikelyWordSection(CodeOnlyString ownerGowString, UInt16 startCharIndex, UInt16 endCharIndex)
			{
				// The checks below guarantee start <= end < Text.Length, so every Substring on the
				// section stays in range.
				if(ownerGowString==null)
					throw new ArgumentNullException("ownerGowString");
				if(startCharIndex>=ownerGowString.text_.Length || endCharIndex >= ownerGowString.text_.Length || startCharIndex>endCharIndex)
					throw new InvalidIndexesException();
				owner_=ownerGowString;
				start_=startCharIndex;
				end_=endCharIndex;
			}

			/// <summary>
			/// True if it starts with IF
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Is_IF_Word()
			{
				// These prefix checks read the owner's whole text, not just this section, so a
				// short word can match characters from the next one; for example "I" followed by
				// "F..." tests as IF.
				return owner_.Text.Length>start_+1 && owner_.Text.Substring(start_,2)=="IF";
			}

			/// <summary>
			/// True if starts with GOTO
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Is_GOTO_Word()
			{
				// The length check keeps Substring from throwing when fewer than four characters
				// remain.
				return owner_.Text.Length>start_+3 && owner_.Text.Substring(start_,4)=="GOTO";
			}

			/// <summary>
			/// True if starts with VGPL (VGPLA,VGPLAX,...)
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Is_VGPL_Word()
			{
				return owner_.Text.Length>start_+3 && owner_.Text.Substring(start_,4)=="VGPL";
			}

			/// <summary>
			/// True if it's a double operator, like "<>" or so.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Is_DoubleOperator_Word()
			{
				// "==" is not listed here, so a leading "=" always gives a one-character address.
				if( owner_.Text.Length>start_+1 && owner_.Text.Substring(start_,2)==">=")
					return true;
				if( owner_.Text.Length>start_+1 && owner_.Text.Substring(start_,2)=="<=")
					return true;
				return owner_.Text.Length>start_+1 && owner_.Text.Substring(start_,2)=="<>";
			}
			
			/// <summary>
			/// Throws an exception
			/// </summary>
			/// <exception cref="ISOException">What a surprise, throws an ISOException. :)</exception>
			internal void throwIsoException(ISOExceptionCode ec) { this.Throw(ec); }

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Throw(ISOExceptionCode ec)
			{
				// The line number in the message is ISOLineIndex+1 because the index is
				// zero-based.
				string extraMsg = ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOLINE)+(owner_.ISOLineIndex+1).ToString()+" "+
								  ISOExceptionMessagesManager.GetMainMessageOf(ec);
				throw new ISOException(ec,owner_.ISOLineIndex,extraMsg);
			}

			/// <summary>
			/// Overrides Object.ToString
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				string t = "Text:\""+(string)this+"\"";
                string sichar = "StartCharIndex:"+start_+"";
				string l = "Length:"+Length+"";
				return "[" + t + ", " + sichar + ", " + l + "]";
			}
			
			///<summary>
			///Thrown if the index used to construct the LikelyWordSection is out of range.
			///</summary>
			public sealed class InvalidIndexesException : Exception
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				public InvalidIndexesException()
				{
				}
			}
		}
		#endregion

		#region WordsSectionsExposer
		
		/// <summary>
		/// Allows safe access to the likelyWords of a CodeOnlyString.
		/// </summary>
		public sealed class WordsSectionsExposer
		{
			private CodeOnlyString codeOnlyString_;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal WordsSectionsExposer(CodeOnlyString codeOnlyString)
			{
				codeOnlyString_=codeOnlyString;
			}

			/// <summary>
			/// Returns the number of likelyWords this string contains.
			/// </summary>
			public UInt16 Count { [MethodImpl(MethodImplOptions.NoInlining)] get{ return (UInt16)codeOnlyString_.likelyWords_.Count; } }

			/// <summary>
			/// Gets the idx-th LikelyWordSection safely.
			/// </summary>
			public LikelyWordSection this[UInt16 idx]
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// No bounds check is done here, so an index of Count or more is rejected by
					// the list itself.
					return codeOnlyString_.likelyWords_[idx];
				}
			}
		}
		#endregion

		#region Fields

		private int isoLineIndex_;
		private string text_;
		/// <summary>
		/// Sections are added in text order by FindLikelyWords and are never removed.
		/// </summary>
		private ListEx<LikelyWordSection> likelyWords_; //accepts duplicates
		private WordsSectionsExposer wordsSectionsExposer_;
		#endregion

		/// <summary>
		/// The index of the ISO line this CodeOnlyString was generated from.
		/// </summary>
		public int ISOLineIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return isoLineIndex_; } }
		/// <summary>
		/// Returns the actual CodeOnlyString expressed as a string.
		/// </summary>
		public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get { return text_; } }
		/// <summary>
		/// Gets the words sections exposor.
		/// </summary>
		public WordsSectionsExposer WordsSections { [MethodImpl(MethodImplOptions.NoInlining)] get { return wordsSectionsExposer_; } }
		
		/// <summary>
		/// Constructor of CodeOnlyString class.
		/// <remarks>
		/// The constructor is responsible for showing syntax errors (other than those related to letters, some of which are dealt
		/// with elsewhere)!
		/// </remarks>
		/// <exception cref="ISOException">Thrown if there is a parenthesis error (either starting with extra ')' or not closing the '(' ) </exception>
		/// <exception cref="ISOException">Thrown if the code does not start with a letter.</exception>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CodeOnlyString(RawLine rawLine)
		{
			// Comments have to be removed before spaces, because spaces inside a parenthesised
			// comment must not affect the parenthesis scan.
			isoLineIndex_=rawLine.Index;
			StringBuilder sb = new StringBuilder(rawLine.Text); //comments are still here; will be removed after
			RemoveComments(sb);

			RalneVo.Base.StringUtilities.RemoveSpaces(sb);
			// The text is upper-cased, so the keyword checks that compare against "IF", "GOTO" and
			// "VGPL" match lowercase source as well.
			text_= sb.ToString().ToUpper();

			wordsSectionsExposer_ = new WordsSectionsExposer(this);
			likelyWords_ = new ListEx<LikelyWordSection>("LikelyWords");
			// A line that is empty once comments and spaces are removed has no words and is not
			// syntax-checked; the pipe drops it.
			if(text_.Length==0)
				return;
			// Every non-empty code line must start with a letter, so a leading "=", "<" or ">" is
			// reported as ISO000.
			if(Char.IsLetter(text_,0)==false)
				throw new ISOException(ISOExceptionCode.ISO000,isoLineIndex_+1);
			//find out likely words... this is not precise, but we either find all the words or throw exceptions (when we want to)
			FindLikelyWords();
		}

		/// <summary>
		/// Removes comments (both between '(' and ')' and after ';')
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveComments(StringBuilder sb)
		{
			//find a ';', remove it, and all string after
			for(UInt16 i=0;i<sb.Length;)
			{
				// The loop advances i only when nothing was removed, so after a removal the
				// character now at i is examined again.
				if(sb[i]==';')
					sb.Remove(i,sb.Length-i);
				else if(sb[i]==')')
					throw new ISOException(ISOExceptionCode.ISO002,isoLineIndex_+1);
				else if(sb[i]=='(')
				{
					// Scanning starts at the '(' itself and stops at the first ')', so comments
					// cannot nest; for "A(B(C)D)" the trailing ")" then raises ISO002.
					UInt16 j=i;
					for(;j<sb.Length;j++)
						if(sb[j]==')')
							break;
					// Reaching the end of the line without a ')' means the comment is unclosed.
					if(j==sb.Length)
						throw new ISOException(ISOExceptionCode.ISO001,isoLineIndex_+1);
					// The comment is removed together with both of its parentheses, so j-i+1
					// characters go.
					sb.Remove(i,j-i+1);
				}
				else
					i++;
			}
		}

		/// <summary>
		/// checks if the passed char is in the family of first chars of likely words (letters,=,<,>).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAFirstLikelyWordChar(char c)
		{
			return Char.IsLetter(c) || c=='=' || c=='<' || c=='>';
		}
		
		/// <summary>
		/// Fills the likelyWord_ list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FindLikelyWords()
		{
			// i is also advanced inside the inner loop, so scanning resumes after the word just
			// found; digits and signs between words become that word's value.
			for(UInt16 i=0;i<text_.Length;i++)
				if( IsAFirstLikelyWordChar( text_[i]) )
				{
					UInt16 start=i,end=start;
					// Each word runs until the next possible word-start character, except where
					// that character continues a keyword or a two-character operator.
					for(;end<text_.Length-1;end++,i++)
					{
						if( IsAFirstLikelyWordChar(text_[end+1]))
						{
							// The try/catch covers start+1 or start+2 reaching past the end of the
							// text; in that case the word ends at that point.
							try
							{
								//check Ifxxx
								if( text_[(int)start]=='I' && text_[start+1]=='F' && text_[end+1]=='F')
									continue;
								//check GOTOxx
								if( text_[start]=='G' && text_[start+1]=='O' && text_[end+1]=='O')
									continue;
								// These checks compare only the first two characters and the next
								// one, so "GOTO" keeps growing while any later O or T follows, for
								// example "GOTOT".
								if( text_[start]=='G' && text_[start+1]=='O' && text_[end+1]=='T')
									continue;
								//check VGPLxx
								if( text_[start]=='V' && text_[start+1]=='G' && text_[end+1]=='G')
									continue;
								if( text_[start]=='V' && text_[start+1]=='G' && text_[end+1]=='P')
									continue;
								// After VG, the third character has to be P before a following L
								// is treated as part of the keyword.
								if( text_[start]=='V' && text_[start+1]=='G' && text_[start+2]=='P' && text_[end+1]=='L')
									continue;
								//check <>xxx
								if( text_[start]=='<' &&text_[start+1]=='>' && text_[end+1]=='>')
									continue;
								//check >=xxx
								if( text_[start]=='>' &&text_[start+1]=='=' && text_[end+1]=='=')
									continue;
								//check <=xxx
								if( text_[start]=='<' &&text_[start+1]=='=' && text_[end+1]=='=')
									continue;
								
							}
							catch{}
							// Any other word-start character ends the current word.
							break;
						}
					}
					// end never passes the last index of text_, so the section always satisfies
					// the constructor's bounds check.
					likelyWords_.Add( new LikelyWordSection(this,start,end) );
				}
		}

		#region Overrides

		/// <summary>
		/// Overrides Object.ToString
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string idx = "Idx:"+isoLineIndex_+"";
			string t = "Text:\"" + text_ + "\"";

			// The square bracket before the section list is closed by the "]" appended below.
			string lw = "LikelyWords:"+likelyWords_.CountStr;
			if(likelyWords_.Count>0)
			{
				lw+=", ";
				for(int i=0;i<likelyWords_.Count;i++)
				{
					lw += "[" + likelyWords_[i].ToString() + "]";
					if(i+1<likelyWords_.Count)
						lw+=", ";
				}
			}
			lw+="]";
			return "[" + idx + ", "+ t + ", " + lw;
		}
		#endregion
	}

	#endregion

	/// <summary>
	///Pipe that receives RawLine objects and distributes them as CodeOnlyString objects.
	/// </summary>
	public sealed partial class CodeOnlyStringsPipe : ProcessingPipe< RawLine, CodeOnlyString >
	{
		#region Fields
		
		private static UInt16 TracingLevelDSP=5;
		private static UInt16 TracingLevelFSP=10;
		private RawLinesPipe rawLinesPipe_;
		#endregion

		/// <summary>
		/// Gets the inner RawLinesPipe object.
		/// </summary>
		public RawLinesPipe RawLinesPipePS { [MethodImpl(MethodImplOptions.NoInlining)] get { return rawLinesPipe_; } }

		#region Methods
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override CodeOnlyString[] Process(RawLine inputElement)
		{
			CodeOnlyString gw = new CodeOnlyString(inputElement);
			// Lines that hold only comments or whitespace produce no output element.
			if(gw.Text.Length==0)
				return null;
			return new CodeOnlyString[]{gw};
		}
		
		/// <summary>
		/// Overrides base type in order to enable the encoders position supply to be stopped at the end of an ISO line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override RawLine GetParentSupplierHeadElement()
		{
			// A null head from the raw pipe means there are no more lines, so end of program is
			// signalled downstream.
			RawLine rl = rawLinesPipe_.RemoveHeadElement();
			if(rl == null)
			{
				eopr=true;
				return rl;
			}
			// The end-of-line step is set only when the raw pipe has just been emptied, so in
			// stepper mode a pause happens only after the last line buffered there.
			if(rawLinesPipe_.ElementsCount == 0) //if this is the last raw line to read
			{
				if(stepperMode)
					eoilStep = true;
				else
					eoilStep = false;
			}
			else
				eoilStep = false;
			return rl;
		}

		/// <summary>
		/// Overrides base type in order to enable more advanced reset when required.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Reset()
		{
			base.Reset();
			RemoveAllElements();
			// This pipe is cleared before the inner raw pipe is reset, because that reset raises
			// supplyAgainAvailable and downstream may start reading again right away.
			rawLinesPipe_.Reset();
		}

		/// <summary>
		/// An advanced version of Reset(), that does not reset the RawLinesPipe_ at all, leaving the work to the
		/// ISOCNCEngine object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PartialReset()
		{
			// The raw pipe is deliberately left untouched; the caller has to reposition it, for
			// example with RawLinesPipe.PartialReset.
			base.Reset();
			RemoveAllElements();
		}

		/// <summary>
		/// An advanced version of partial reset which keeps the other properties the same. Useful for when re-compiling is done after editing
		/// the isolines collection in a non-virtual edit mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RestoreCompilation()
		{
			stopCompiling=false;
			RemoveAllElements();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RawLinesPipe_SupplyAgainAvailable(object sender,SupplyAgainAvailableEventArgs e)
		{
			// When the raw pipe gets new lines, this pipe clears its own exhausted and end flags
			// before forwarding the event, so that supply resumes further down.
			parentSupplyExhausted=false;
			eopr=false;
			supplyAgainAvailable(this,e);
		}

		#region Overrides

		/// <summary>
		/// Overrides Object.ToString
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string s="";
			if(wipLL.Count==1)
				s+= ", WipElement: " + wipLL.First.Value.ISOLineIndex.ToString();
			else if(wipLL.Count>0)
				s+= ", WipElements: "+wipLL.First.Value.ISOLineIndex+"->"+wipLL.Last.Value.ISOLineIndex+"]";
			return base.ToString() + s;
		}
		#endregion
		#endregion
	}
}
