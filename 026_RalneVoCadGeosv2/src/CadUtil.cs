namespace RalneVo.CadGeos.v2
{
	/// <summary>Separators and small texts the CAD program (035) builds its lists, reports and boxes with.</summary>
	public static class CadUtil
	{
		/// <summary>Separator of the entries of a list text ("a|b|c").</summary>
		public const char DELIMITER = '|';
		public const string W_SPACE = " ";
		/// <summary>Command-line separators: after a prompt, between its parts.</summary>
		public const string SEPAR_00 = ": ";
		public const string SEPAR_01 = ";";
		public const string SEPAR_02 = ", ";
		public const string SEPAR_ARRAY = ",";
		/// <summary>Image keys of an enabled and a disabled tool (plug-in) row.</summary>
		public const string stTool1 = "Tool1";
		public const string stTool1b = "Tool1b";

		/// <summary>Title of message boxes: the running program's name.</summary>
		public static string W_TITLE { get { return System.Windows.Forms.Application.ProductName; } }

		public static string StringCR() { return "\r\n"; }

		/// <summary>The key that opens a dimension text ("QTA;MSG=...").</summary>
		public static string StringQTA() { return "QTA;"; }
	}
}
