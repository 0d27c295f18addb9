using System;
using System.Collections.Generic;
using RalneVo.Base.Collections;
using ISOCNC.ISO.Errors;

namespace ISOCNC.ISO
{
	/// <summary>Classe que representa uma linha com instruções do ISO num bloco de palavras</summary>
	public sealed class WordsBlock
	{
		/// <summary>Coleção de palavras da linha ISO</summary>
		ListEx<Word> mWords;
		/// <summary>Índice da linha com instruções do ISO dona do bloco de palavras</summary>
		int mOwnerISOLineIndex = -1;
		/// <summary>Objeto que permite a enumeração das palavras com estrutura similar à da classe</summary>
		WordsSequence mSequence = null;

		/// <summary>Indice da linha com instruções do ISO dona do bloco de palavras</summary>
		public int OwnerISOLineIndex { get { return this.mOwnerISOLineIndex; } }
		/// <summary>Objeto que permite a enumeração das palavras</summary>
		public WordsSequence Words { get { return this.mSequence; } }
		
		/// <summary>Inicializa uma nova instância desta classe</summary>
		/// <param name="Words">Código cuja linha é representada pelo objeto que será criado</param>
		public WordsBlock(CodeOnlyString Words)
		{
			// The owner line index is copied once here and never changes afterwards; the sequence
			// reads it through the parent rather than storing its own copy.
			this.mOwnerISOLineIndex = Words.ISOLineIndex;
			this.mWords = new ListEx<Word>(Words.WordsSections.Count);

			// The counter is ushort because Word takes its position as ushort and Count on the
			// sequence casts back to ushort; a line with more than 65535 sections would make this
			// counter wrap to 0 and the loop would not end.
			for (ushort UShortCounter = 0; UShortCounter < Words.WordsSections.Count; UShortCounter++)
			{
				// Each word receives its zero-based position within the line, so position and list
				// index always agree.
				Word NewWord = new Word(Words.WordsSections[UShortCounter], UShortCounter);
				this.mWords.Add(NewWord);
			}

			// The sequence is created last so it sees the filled word list; it holds a reference
			// to this block, not a copy of the words.
			this.mSequence = new WordsSequence(this);
		}

		/// <summary>Lança uma ISOException</summary>
		/// <param name="_ISOExceptionCode">Tipo de exceção ISO que será lançada</param>
		private readonly List<ISOExceptionCode> tracedErrors = new List<ISOExceptionCode>();

		/// <summary>The errors traced for this block, each once, in the order they were found.</summary>
		public IList<ISOExceptionCode> TracedErrors { get { return this.tracedErrors; } }

		/// <summary>Records an error of this block (once per code) without stopping the parsing.</summary>
		internal void TraceErrorIfItDoesntExists(ISOExceptionCode code)
		{
			if (this.tracedErrors.Contains(code)) return;
			this.tracedErrors.Add(code);
			System.Diagnostics.Trace.WriteLine(ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOLINE) + (this.mOwnerISOLineIndex + 1) + " " + ISOExceptionMessagesManager.GetMainMessageOf(code));
		}

		internal void ThrowErrorException(ISOExceptionCode _ISOExceptionCode)
		{
			string TmpMessage;
			// The message shows a one-based line number, so internal index 4 is reported as line
			// 5.
			TmpMessage = ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOLINE) + (this.mSequence.OwnerISOLineIndex + 1).ToString() + " ";
			TmpMessage += ISOExceptionMessagesManager.GetMainMessageOf(_ISOExceptionCode);
			// This overload passes the one-based number to ISOException, while the sequence
			// overloads pass the zero-based index; callers reading the exception's line value get
			// different bases depending on which method threw.
			throw new ISOException(_ISOExceptionCode, this.mSequence.OwnerISOLineIndex + 1, TmpMessage);
		}

		/// <summary>Converte esta linha de programa ISO em uma string</summary>
		/// <returns>Esta linha de programa ISO em forma de string</returns>
		public override string ToString()
		{
		    string D_OwnerISOLineIndex = "OwnerISOLineIndex=" + this.mOwnerISOLineIndex;
		    // Singular form only for exactly one word; zero words reads as "0 palavras".
		    string D_Count = (this.mSequence.Count == 1 ? "1 palavra" : this.mSequence.Count.ToString() + " palavras");
		    string D_Words = "";
		    for (int I = 0; I < this.mWords.Count; I++)
		    {
		        Word TmpWord = this.mWords[I];
		        D_Words = D_Words + "[" + TmpWord.ToString() + "]";
		        // A separator goes between words only, so three words give "[a]|[b]|[c]" with no
		        // trailing bar.
		        if (I + 1 < this.mWords.Count)
		        {
		            D_Words += "|";
		        }
		    }

		    return "WordsBlock[" + D_OwnerISOLineIndex + "|" + D_Count + " -> " + D_Words;
		}

		/// <summary>Classe que permite a enumeração das palavras com estrutura semelhante à da classe mãe</summary>
		public sealed class WordsSequence:IEnumerable<Word>,System.Collections.IEnumerable
		{
			/// <summary>Classe mãe deste objeto</summary>
			WordsBlock mParent;

			/// <summary>Indice da linha com instruções do ISO dona da seqência de palavras</summary>
			public int OwnerISOLineIndex { get { return this.mParent.mOwnerISOLineIndex; } }
			/// <summary>Obtém a quantidade total de elementos desta sequência</summary>
			public ushort Count
			{
				// Returns 0 when the parent list is null, but the indexer and enumerator do not
				// make the same check.
				get
				{
					//Retorna zero se a coleção de palavras for nula
					if (this.mParent.mWords == null) { return 0; }
					return (ushort)this.mParent.mWords.Count;
				}
			}
			/// <summary>Obtém um elemento da sequência por meio de seu índice</summary>
			/// <param name="Index">Indice do elemento desejado</param>
			/// <returns>O elemento desejado</returns>
			public Word this[ushort Index]
			{
				// The index is checked against the list count before access, so an out-of-range
				// index raises IndexOutOfRangeException rather than whatever the list itself would
				// raise.
				get
				{
					//Se o índice for inválido, será lançada uma exceção 
					if (Index >= this.mParent.mWords.Count) { throw new IndexOutOfRangeException(); }
					//Caso contrário, o elemento de índice desejado será retornado
					return this.mParent.mWords[Index];
				}
			}

			/// <summary>Inicializa uma nova instância desta classe</summary>
			/// <param name="_Parent">Objeto cuja sequência de palavras será representada pelo objeto que será criado</param>
			internal WordsSequence(WordsBlock _Parent) { this.mParent = _Parent; }

			// The names the instructions call ThrowErrorException by.
			internal void ThrowISOException(ISOExceptionCode code) { this.ThrowErrorException(code); }
			internal void ThrowISOException(ISOExceptionCode code, string extraMessageInfo) { this.ThrowErrorException(code, extraMessageInfo); }
			internal void ThrowException(ISOExceptionCode code) { this.ThrowErrorException(code); }

			/// <summary>Lança uma ISOException</summary>
			/// <param name="_ISOExceptionCode">Tipo de exceção ISO que será lançada</param>
			internal void ThrowErrorException(ISOExceptionCode _ISOExceptionCode)
			{
				string TmpMessage;
				TmpMessage = ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOLINE) + (this.mParent.mOwnerISOLineIndex + 1).ToString() + " ";
				TmpMessage += ISOExceptionMessagesManager.GetMainMessageOf(_ISOExceptionCode);
				// Message text shows the one-based line number, but the exception receives the
				// zero-based index.
				throw new ISOException(_ISOExceptionCode, this.mParent.mOwnerISOLineIndex, TmpMessage);
			}

			/// <summary>Lança uma ISOException personalizada</summary>
			/// <param name="_ISOExceptionCode">Tipo de exceção ISO que será lançada</param>
			/// <param name="ExtraMessageInfo">Informações extras sobre a causa da exceção</param>
			internal void ThrowErrorException(ISOExceptionCode _ISOExceptionCode, string ExtraMessageInfo)
			{
				string TmpMessage;
				TmpMessage = ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOLINE) + (this.mParent.mOwnerISOLineIndex + 1).ToString() + " ";
				TmpMessage += ISOExceptionMessagesManager.GetMainMessageOf(_ISOExceptionCode) + " -> " + ExtraMessageInfo;
				// Same numbering as the overload above: one-based in the text, zero-based in the
				// exception value.
				throw new ISOException(_ISOExceptionCode, this.mParent.mOwnerISOLineIndex, TmpMessage);
			}

			/// <summary>Obtém um enumerador desta classe para navegar em seus elementos</summary>
			/// <returns>O enumerador desejado</returns>
			public IEnumerator<Word> GetEnumerator()
			{
				// Enumeration runs lazily over the live parent list, so changes to it during
				// enumeration affect what is yielded.
				foreach (Word OwnerWord in this.mParent.mWords) { yield return OwnerWord; }
			}

			/// <summary>Obtém um enumerador sem tipo da coleção</summary>
			/// <returns>Enumerador sem tipo da coleção</returns>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
		}
	}
}
