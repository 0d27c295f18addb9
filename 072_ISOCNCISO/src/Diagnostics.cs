using System.Globalization;
using System.Runtime.CompilerServices;

namespace ISOCNC.ISO
{
	/// <summary>The culture numbers are read and written in.</summary>
	internal static class Kernel
	{
		public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;
	}

	public enum LogLevel { L1_Errors, L2_GeneralInformation, L3_BasicInformation, L4_DetailedInformation }

	/// <summary>The processors' log: lines to the trace listeners.</summary>
	internal static class Log
	{
		public static void pushInfo(string source, LogLevel level, string format, params object[] args)
		{
			System.Diagnostics.Trace.WriteLine(source + " [" + level + "] " + (args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args)));
		}
	}

	/// <summary>The processors' trace: the calling method's name and free lines, to the trace listeners.</summary>
	internal static class Trace
	{
		public static void Method([CallerMemberName] string method = "")
		{
			System.Diagnostics.Trace.WriteLine("> " + method);
		}

		public static void WriteLine(object value)
		{
			System.Diagnostics.Trace.WriteLine(value);
		}

		public static void WriteLine(string message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}

		public static void WriteLineIf(bool condition, string message)
		{
			System.Diagnostics.Trace.WriteLineIf(condition, message);
		}
	}

	/// <summary>Debugging hooks the code marks places with; they do nothing in a run.</summary>
	internal static class ExpandHere
	{
		internal static class HereExpander
		{
			public static void Expand() { }
		}
	}

	internal static class DebugTools
	{
		public static void KeepNeeded(params object[] values) { }
	}

	/// <summary>Stand-in for the part's hidden string table: every key reads "S" + key.</summary>
	internal static class bl
	{
		public static string bcq(int key)
		{
			return "S" + key;
		}
	}
}
