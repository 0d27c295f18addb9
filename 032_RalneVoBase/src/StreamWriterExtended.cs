/*
 * Writes like StreamWriter but prefixes IndentLevel × IndentSize spaces to each Write(string) and
 * WriteLine(string) call; level 2 with size 4 gives eight spaces. The prefix is added per call,
 * not per line.
 */
using System.IO;

namespace RalneVo.Base
	{
	public class StreamWriterExtended : StreamWriter // indentation facility extension
		{
		private ushort indentLevel = 0;
		private ushort indentSize = 1;

		public ushort IndentLevel { get { return indentLevel; } set { indentLevel = value; } }
		public ushort IndentSize { get { return indentSize; } set { indentSize = value; } }

		public StreamWriterExtended(string path) : base(path) // indentSize default = 1
			{ }

		private void AddHeadSpaces()
			{
			ushort headSpacesNumber = (ushort) (indentLevel * indentSize);
			for (ushort i = 0; i < headSpacesNumber; i++) { base.Write(" "); }
			}

		public void Indent()
			{
			indentLevel++;
			}
		
		public void Unindent()
			{
			// Stops at zero instead of wrapping around.
			if (indentLevel > 0) { indentLevel--; }
			}

		public override void Write(string value)
			{
			AddHeadSpaces();
			base.Write(value);
			}

		public override void WriteLine(string value)
			{
			AddHeadSpaces();
			base.WriteLine(value);
			}
		}
	}
