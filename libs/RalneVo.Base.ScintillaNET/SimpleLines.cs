// The suite's ISO line model over the editor (RalneVo.Base.ScintillaNET): the lines of a Scintilla
// document as plain numbered text lines, as the ISO displayer and the ISO processors read them.
using System;
using System.Collections.Generic;

namespace RalneVo.Base.ScintillaNET
{
	/// <summary>
	/// The lines of an editor's document. An empty document has no lines here (the editor itself
	/// always shows one).
	/// </summary>
	public class SimpleLinesCollection : IEnumerable<SimpleLine>
	{
		private readonly Scintilla scintilla;

		public SimpleLinesCollection(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public int Count { get { return this.scintilla.HasText ? this.scintilla.Lines.Count : 0; } }

		public SimpleLine this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
					throw new InvalidLineIndexException(index, this.Count);
				return new SimpleLine(this, this.scintilla.Lines[index]);
			}
		}

		public SimpleLine this[uint index] { get { return this[(int)Math.Min(index, int.MaxValue)]; } }

		/// <summary>Every place the text occurs, in document order.</summary>
		public List<Range> FindString(string text)
		{
			List<Range> found = new List<Range>();
			if (string.IsNullOrEmpty(text))
				return found;
			string document = this.scintilla.Text;
			int index = document.IndexOf(text, StringComparison.Ordinal);
			while (index >= 0)
			{
				found.Add(new Range(this.scintilla, index, index + text.Length));
				index = document.IndexOf(text, index + text.Length, StringComparison.Ordinal);
			}
			return found;
		}

		public IEnumerator<SimpleLine> GetEnumerator()
		{
			int count = this.Count;
			for (int i = 0; i < count; i++)
				yield return this[i];
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	/// <summary>One line of the document, its text without the line end.</summary>
	public class SimpleLine
	{
		private readonly SimpleLinesCollection collection;
		private readonly uint number;
		private readonly string text;

		public SimpleLine(SimpleLinesCollection collection, Line line)
		{
			this.collection = collection;
			this.number = (uint)line.Number;
			this.text = line.TextWithoutLineEnd;
		}

		protected SimpleLine(SimpleLinesCollection collection, uint number, string text)
		{
			this.collection = collection;
			this.number = number;
			this.text = text;
		}

		public uint Number { get { return this.number; } }

		public string Text { get { return this.text; } }

		public virtual bool IsFirst { get { return this.number == 0; } }

		public virtual bool IsLast { get { return this.number + 1 >= this.collection.Count; } }
	}

	/// <summary>The line given when the document has none: empty, first and last at once.</summary>
	public class VoidLine : SimpleLine
	{
		public VoidLine(SimpleLinesCollection collection) : base(collection, 0, "")
		{
		}

		public override bool IsFirst { get { return true; } }

		public override bool IsLast { get { return true; } }
	}

	public class InvalidLineIndexException : Exception
	{
		public InvalidLineIndexException(int index, int count)
			: base("Invalid line index " + index + ": the lines are " + count + ".")
		{
		}
	}
}
