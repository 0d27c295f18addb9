using System.Resources;

namespace ISOCNC.ISO
{
	/// <summary>
	/// The texts the instructions build their messages from, in the embedded resources
	/// "ISOCNC.ISO.Resources" (Resources.resx; each text is its key, no other text is known).
	/// </summary>
	internal static class Resources
	{
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
					resourceManager = new ResourceManager("ISOCNC.ISO.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}

		internal static string GetString(string key)
		{
			return ResourceManager.GetString(key) ?? key;
		}

		internal static class InstructionParameters
		{
			internal static string DuplicatedB { get { return GetString("InstructionParameters.DuplicatedB"); } }
			internal static string DuplicatedC { get { return GetString("InstructionParameters.DuplicatedC"); } }
			internal static string DuplicatedX { get { return GetString("InstructionParameters.DuplicatedX"); } }
			internal static string DuplicatedY { get { return GetString("InstructionParameters.DuplicatedY"); } }
			internal static string DuplicatedZ { get { return GetString("InstructionParameters.DuplicatedZ"); } }
			internal static string WordsSequenceCountString { get { return GetString("InstructionParameters.WordsSequenceCountString"); } }
			internal static string WordsSequenceIsShortThanPredicted { get { return GetString("InstructionParameters.WordsSequenceIsShortThanPredicted"); } }
			internal static string WordsSequenceParameterName { get { return GetString("InstructionParameters.WordsSequenceParameterName"); } }
		}

		internal static class Instructions
		{
			internal static string AxesCBString { get { return GetString("Instructions.AxesCBString"); } }
			internal static string AxesCBValue { get { return GetString("Instructions.AxesCBValue"); } }
			internal static string AxesValuesLeadString { get { return GetString("Instructions.AxesValuesLeadString"); } }
			internal static string AxesValuesTermString { get { return GetString("Instructions.AxesValuesTermString"); } }
			internal static string AxesXYZString { get { return GetString("Instructions.AxesXYZString"); } }
			internal static string AxisXValue { get { return GetString("Instructions.AxisXValue"); } }
			internal static string AxisYValue { get { return GetString("Instructions.AxisYValue"); } }
			internal static string AxisZValue { get { return GetString("Instructions.AxisZValue"); } }
			internal static string G29FCSSymbol { get { return GetString("Instructions.G29FCSSymbol"); } }
			internal static string G92PCSSymbol { get { return GetString("Instructions.G92PCSSymbol"); } }
		}

		internal static class MachineStatusExceptionMessages
		{
			internal static string G92OnFCS { get { return GetString("MachineStatusExceptionMessages.G92OnFCS"); } }
		}

		internal static class Symbols
		{
			internal static string Period { get { return GetString("Symbols.Period"); } }
		}
	}

	/// <summary>The consumers' warning texts (in Resources.resx, under "Resource.").</summary>
	internal static class Resource
	{
		internal sealed class Text
		{
			private readonly string key;

			internal Text(string key) { this.key = key; }

			internal string gtxt() { return Resources.GetString("Resource." + this.key); }
		}

		internal static readonly Text warningIn = new Text("warningIn");
		internal static readonly Text _line = new Text("_line");
	}
}
