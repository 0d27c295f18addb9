// The suite's own editor wrapper (RalneVo.Base.ScintillaNET). The native Scintilla control it once
// wrapped is not served here, so the editor beneath is a WinForms RichTextBox: lines, ranges,
// selection, caret, styles (colours applied to the text), undo/redo and the other parts the
// suite's files call work on the RichTextBox's text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.ScintillaNET
{
	public enum WrapMode
	{
		None = 0,
		Word = 1,
		Char = 2
	}

	public class NativeScintillaEventArgs : EventArgs
	{
	}

	/// <summary>
	/// The editor control. Positions are character indexes into Text; a line ends at '\n' (a "\r"
	/// before it belongs to the line end), and an empty document still has one line.
	/// </summary>
	public class Scintilla : RichTextBox, ISupportInitialize
	{
		private readonly LinesCollection lines;
		private readonly StyleCollection styles;
		private readonly MarginCollection margins;
		private readonly Caret caret;
		private readonly Selection selection;
		private readonly Scrolling scrolling;
		private readonly UndoRedo undoRedo;
		private readonly CallTip callTip;
		private readonly LineWrap lineWrap;
		private readonly NativeScintilla nativeInterface;
		private List<int> lineStarts;
		private string lastText = "";

		public event EventHandler<NativeScintillaEventArgs> DocumentChange;

		public Scintilla()
		{
			this.lines = new LinesCollection(this);
			this.styles = new StyleCollection(this);
			this.margins = new MarginCollection(this);
			this.caret = new Caret(this);
			this.selection = new Selection(this);
			this.scrolling = new Scrolling(this);
			this.undoRedo = new UndoRedo(this);
			this.callTip = new CallTip();
			this.lineWrap = new LineWrap(this);
			this.nativeInterface = new NativeScintilla();
			this.DetectUrls = false;
			this.HideSelection = false;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new LinesCollection Lines { get { return this.lines; } }
		[Browsable(false)]
		public StyleCollection Styles { get { return this.styles; } }
		[Browsable(false)]
		public MarginCollection Margins { get { return this.margins; } }
		[Browsable(false)]
		public Caret Caret { get { return this.caret; } }
		[Browsable(false)]
		public Selection Selection { get { return this.selection; } }
		[Browsable(false)]
		public Scrolling Scrolling { get { return this.scrolling; } }
		[Browsable(false)]
		public UndoRedo UndoRedo { get { return this.undoRedo; } }
		[Browsable(false)]
		public CallTip CallTip { get { return this.callTip; } }
		[Browsable(false)]
		public LineWrap LineWrap { get { return this.lineWrap; } }
		[Browsable(false)]
		public NativeScintilla NativeInterface { get { return this.nativeInterface; } }

		public bool IsReadOnly { get { return this.ReadOnly; } set { this.ReadOnly = value; } }

		public bool HasText { get { return this.TextLength > 0; } }

		public bool UseBackColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseForeColor { get; set; }

		/// <summary>Inserts text at a position and returns the range it now takes.</summary>
		public Range InsertText(int position, string text)
		{
			if (position < 0 || position > this.TextLength)
				throw new ArgumentOutOfRangeException("position");
			text = text ?? "";
			this.ReplaceText(position, position, text);
			return new Range(this, position, position + text.Length);
		}

		/// <summary>Inserts text at the caret.</summary>
		public Range InsertText(string text)
		{
			return this.InsertText(this.caret.Position, text);
		}

		internal void ReplaceText(int start, int end, string text)
		{
			int selStart = this.SelectionStart;
			this.Select(start, end - start);
			this.SelectedText = text ?? "";
			this.Select(Math.Min(selStart, this.TextLength), 0);
		}

		/// <summary>End of the selection (Mono's SelectionLength counts a line break twice).</summary>
		internal int SelectionEnd { get { return this.SelectionStart + this.SelectedText.Length; } }

		internal List<int> LineStarts
		{
			get
			{
				if (this.lineStarts == null)
				{
					string text = this.Text;
					List<int> starts = new List<int>();
					starts.Add(0);
					for (int i = 0; i < text.Length; i++)
					{
						if (text[i] == '\n')
							starts.Add(i + 1);
					}
					this.lineStarts = starts;
				}
				return this.lineStarts;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			this.lineStarts = null;
			string text = this.Text;
			if (text != this.lastText)
			{
				this.undoRedo.Record(this.lastText, text);
				this.lastText = text;
				// Any change of the document marks it modified, as Scintilla does.
				this.Modified = true;
			}
			base.OnTextChanged(e);
			EventHandler<NativeScintillaEventArgs> handler = this.DocumentChange;
			if (handler != null)
				handler(this, new NativeScintillaEventArgs());
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// The RichTextBox's own undo is replaced by UndoRedo.
			if (!e.Handled && e.Control && (e.KeyCode == Keys.Z || e.KeyCode == Keys.Y))
			{
				if (e.KeyCode == Keys.Z)
					this.undoRedo.Undo();
				else
					this.undoRedo.Redo();
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	public class Range
	{
		private readonly Scintilla scintilla;
		private readonly int start;
		private readonly int end;

		public Range(Scintilla scintilla, int start, int end)
		{
			this.scintilla = scintilla;
			this.start = Math.Min(start, end);
			this.end = Math.Max(start, end);
		}

		public int Start { get { return this.start; } }
		public int End { get { return this.end; } }
		public int Length { get { return this.end - this.start; } }

		public string Text
		{
			get
			{
				string text = this.scintilla.Text;
				int s = Math.Min(this.start, text.Length);
				return text.Substring(s, Math.Min(this.end, text.Length) - s);
			}
			set { this.scintilla.ReplaceText(this.start, Math.Min(this.end, this.scintilla.TextLength), value); }
		}

		public Line StartingLine { get { return this.scintilla.Lines.FromPosition(this.start); } }
		public Line EndingLine { get { return this.scintilla.Lines.FromPosition(this.end); } }
		public bool IsMultiLine { get { return this.StartingLine.Number != this.EndingLine.Number; } }

		public void Select()
		{
			this.scintilla.Select(this.start, this.Length);
		}

		/// <summary>Gives the range the colours of the style with this index.</summary>
		public void SetStyle(int style)
		{
			this.scintilla.Styles[style].Apply(this.start, this.Length);
		}
	}

	public class Line
	{
		private readonly Scintilla scintilla;
		private readonly int number;

		public Line(Scintilla scintilla, int number)
		{
			this.scintilla = scintilla;
			this.number = number;
		}

		public int Number { get { return this.number; } }

		/// <summary>The display line the line starts on (wrapped lines take several).</summary>
		public int VisibleLineNumber { get { return this.scintilla.GetLineFromCharIndex(this.StartPosition); } }

		public int StartPosition { get { return this.scintilla.LineStarts[this.number]; } }

		/// <summary>Position after the end of line characters (the next line's start).</summary>
		public int EndPositionIncludingEOL
		{
			get
			{
				List<int> starts = this.scintilla.LineStarts;
				return this.number + 1 < starts.Count ? starts[this.number + 1] : this.scintilla.TextLength;
			}
		}

		/// <summary>Position of the end of line characters.</summary>
		public int EndPosition
		{
			get
			{
				int end = this.EndPositionIncludingEOL;
				if (this.number + 1 < this.scintilla.LineStarts.Count)
				{
					string text = this.scintilla.Text;
					end--;
					if (end > this.StartPosition && text[end - 1] == '\r')
						end--;
				}
				return end;
			}
		}

		/// <summary>The line's text with its end of line characters.</summary>
		public string Text { get { return this.RangeIncludingEOL.Text; } }

		public string TextWithoutLineEnd { get { return this.Range.Text; } }

		public Range Range { get { return new Range(this.scintilla, this.StartPosition, this.EndPosition); } }

		public Range RangeIncludingEOL { get { return new Range(this.scintilla, this.StartPosition, this.EndPositionIncludingEOL); } }

		public void Select()
		{
			this.Range.Select();
		}
	}

	public class LinesCollection
	{
		private readonly Scintilla scintilla;

		internal LinesCollection(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public int Count { get { return this.scintilla.LineStarts.Count; } }

		public Line this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
					throw new ArgumentOutOfRangeException("index");
				return new Line(this.scintilla, index);
			}
		}

		public Line Last { get { return this[this.Count - 1]; } }

		/// <summary>Number of whole lines the control shows at once.</summary>
		public int VisibleCount
		{
			get
			{
				int lineHeight = Math.Max(1, this.scintilla.Font.Height);
				return Math.Max(1, this.scintilla.ClientSize.Height / lineHeight);
			}
		}

		public Line FromPosition(int position)
		{
			List<int> starts = this.scintilla.LineStarts;
			int index = starts.BinarySearch(position);
			if (index < 0)
				index = ~index - 1;
			return new Line(this.scintilla, Math.Max(0, Math.Min(index, starts.Count - 1)));
		}
	}

	public class Style
	{
		private readonly Scintilla scintilla;

		internal Style(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public bool IsSelectionEolFilled { get; set; }

		/// <summary>Colours length characters from start with this style (unset colours: the control's).</summary>
		public void Apply(int start, int length)
		{
			int textLength = this.scintilla.TextLength;
			start = Math.Max(0, Math.Min(start, textLength));
			length = Math.Max(0, Math.Min(length, textLength - start));
			if (length == 0)
				return;
			int selStart = this.scintilla.SelectionStart;
			int selLength = this.scintilla.SelectionEnd - selStart;
			bool modified = this.scintilla.Modified;
			this.scintilla.Select(start, length);
			this.scintilla.SelectionColor = this.ForeColor.IsEmpty ? this.scintilla.ForeColor : this.ForeColor;
			this.scintilla.SelectionBackColor = this.BackColor.IsEmpty ? this.scintilla.BackColor : this.BackColor;
			this.scintilla.Select(selStart, selLength);
			// Styling is no change of the document.
			this.scintilla.Modified = modified;
		}
	}

	public class StyleCollection
	{
		/// <summary>Scintilla's style number of the call tip style.</summary>
		private const int CallTipIndex = 38;

		private readonly Scintilla scintilla;
		private readonly Dictionary<int, Style> styles = new Dictionary<int, Style>();

		internal StyleCollection(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public Style this[int index]
		{
			get
			{
				Style style;
				if (!this.styles.TryGetValue(index, out style))
				{
					style = new Style(this.scintilla);
					this.styles[index] = style;
				}
				return style;
			}
		}

		public Style CallTip { get { return this[CallTipIndex]; } }
	}

	public class Margin
	{
		private readonly Scintilla scintilla;

		internal Margin(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public int Width { get; set; }

		/// <summary>Pixel width that shows a number with as many digits as the given one.</summary>
		public int GetMarginWithDigits(int number)
		{
			int digits = Math.Abs(number).ToString().Length;
			return TextRenderer.MeasureText(new string('9', digits), this.scintilla.Font).Width;
		}
	}

	public class MarginCollection
	{
		private readonly Margin margin0;
		private readonly Margin margin1;

		internal MarginCollection(Scintilla scintilla)
		{
			this.margin0 = new Margin(scintilla);
			this.margin1 = new Margin(scintilla);
		}

		/// <summary>The line number margin.</summary>
		public Margin Margin0 { get { return this.margin0; } }
		public Margin Margin1 { get { return this.margin1; } }
	}

	public class Caret
	{
		private readonly Scintilla scintilla;

		internal Caret(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public int Position
		{
			get { return this.scintilla.SelectionEnd; }
			set { this.scintilla.Select(Math.Max(0, Math.Min(value, this.scintilla.TextLength)), 0); }
		}

		public int Width { get; set; }
		public Color Color { get; set; }
		public Color CurrentLineBackgroundColor { get; set; }
	}

	public class Selection
	{
		private readonly Scintilla scintilla;

		internal Selection(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public int Start
		{
			get { return this.scintilla.SelectionStart; }
			set
			{
				int end = Math.Max(value, this.End);
				this.scintilla.Select(value, end - value);
			}
		}

		public int End
		{
			get { return this.scintilla.SelectionEnd; }
			set
			{
				int start = Math.Min(this.Start, value);
				this.scintilla.Select(start, value - start);
			}
		}

		public Range Range { get { return new Range(this.scintilla, this.Start, this.End); } }

		/// <summary>The selected text; setting it replaces the selection.</summary>
		public string Text
		{
			get { return this.scintilla.SelectedText; }
			set
			{
				int start = this.Start;
				this.scintilla.ReplaceText(start, this.End, value);
				this.scintilla.Select(start, (value ?? "").Length);
			}
		}

		public Color BackColor { get; set; }

		public void SelectAll()
		{
			this.scintilla.SelectAll();
		}

		public void SelectNone()
		{
			this.scintilla.Select(this.End, 0);
		}

		/// <summary>Deletes the selected text.</summary>
		public void Clear()
		{
			int start = this.Start;
			this.scintilla.ReplaceText(start, this.End, "");
			this.scintilla.Select(start, 0);
		}
	}

	public class Scrolling
	{
		private readonly Scintilla scintilla;

		internal Scrolling(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public ScrollBars ScrollBars
		{
			get
			{
				switch (this.scintilla.ScrollBars)
				{
					case RichTextBoxScrollBars.None: return ScrollBars.None;
					case RichTextBoxScrollBars.Horizontal:
					case RichTextBoxScrollBars.ForcedHorizontal: return ScrollBars.Horizontal;
					case RichTextBoxScrollBars.Vertical:
					case RichTextBoxScrollBars.ForcedVertical: return ScrollBars.Vertical;
					default: return ScrollBars.Both;
				}
			}
			set
			{
				switch (value)
				{
					case ScrollBars.None: this.scintilla.ScrollBars = RichTextBoxScrollBars.None; break;
					case ScrollBars.Horizontal: this.scintilla.ScrollBars = RichTextBoxScrollBars.Horizontal; break;
					case ScrollBars.Vertical: this.scintilla.ScrollBars = RichTextBoxScrollBars.Vertical; break;
					default: this.scintilla.ScrollBars = RichTextBoxScrollBars.Both; break;
				}
			}
		}

		public void ScrollToCaret()
		{
			this.scintilla.ScrollToCaret();
		}
	}

	/// <summary>
	/// Undo and redo of the document's changes. Each change is kept as the text it removed and the
	/// text it put at one position.
	/// </summary>
	public class UndoRedo
	{
		private sealed class Change
		{
			public int Position;
			public string Removed;
			public string Inserted;
		}

		private readonly Scintilla scintilla;
		private readonly Stack<Change> undoStack = new Stack<Change>();
		private readonly Stack<Change> redoStack = new Stack<Change>();
		private bool replaying;

		internal UndoRedo(Scintilla scintilla)
		{
			this.scintilla = scintilla;
		}

		public bool CanUndo { get { return this.undoStack.Count > 0; } }

		public bool CanRedo { get { return this.redoStack.Count > 0; } }

		public void Undo()
		{
			if (this.undoStack.Count == 0)
				return;
			Change change = this.undoStack.Pop();
			this.Replay(change.Position, change.Inserted.Length, change.Removed);
			this.redoStack.Push(change);
		}

		public void Redo()
		{
			if (this.redoStack.Count == 0)
				return;
			Change change = this.redoStack.Pop();
			this.Replay(change.Position, change.Removed.Length, change.Inserted);
			this.undoStack.Push(change);
		}

		private void Replay(int position, int length, string text)
		{
			this.replaying = true;
			try
			{
				this.scintilla.ReplaceText(position, position + length, text);
			}
			finally
			{
				this.replaying = false;
			}
		}

		internal void Record(string oldText, string newText)
		{
			if (this.replaying || oldText == newText)
				return;
			int prefix = 0;
			int max = Math.Min(oldText.Length, newText.Length);
			while (prefix < max && oldText[prefix] == newText[prefix])
				prefix++;
			int suffix = 0;
			while (suffix < max - prefix && oldText[oldText.Length - 1 - suffix] == newText[newText.Length - 1 - suffix])
				suffix++;
			this.undoStack.Push(new Change
			{
				Position = prefix,
				Removed = oldText.Substring(prefix, oldText.Length - prefix - suffix),
				Inserted = newText.Substring(prefix, newText.Length - prefix - suffix)
			});
			this.redoStack.Clear();
		}
	}

	public class CallTip
	{
		public Color BackColor { get; set; }
	}

	public class LineWrap
	{
		private readonly Scintilla scintilla;
		private WrapMode mode = WrapMode.None;

		internal LineWrap(Scintilla scintilla)
		{
			this.scintilla = scintilla;
			this.scintilla.WordWrap = false;
		}

		public WrapMode Mode
		{
			get { return this.mode; }
			set
			{
				this.mode = value;
				this.scintilla.WordWrap = value != WrapMode.None;
			}
		}

		public int StartIndent { get; set; }
	}

	/// <summary>The calls that went straight to the native editor.</summary>
	public class NativeScintilla
	{
		internal NativeScintilla()
		{
		}

		/// <summary>Whether a right click may show an editor menu (the RichTextBox has none of its own).</summary>
		public bool PopUpEnabled { get; private set; } = true;

		public void UsePopUp(bool bEnablePopup)
		{
			this.PopUpEnabled = bEnablePopup;
		}
	}
}
