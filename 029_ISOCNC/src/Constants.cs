namespace ISOCNC
{
	/// <summary>Constants of the program's text output and folders.</summary>
	public static class IOConstParam
	{
		public const string END_OF_LINE = "\r\n";

		/// <summary>The folder of the local ISO library under the program's startup folder.</summary>
		public const string ISO_SUBFOLDER_NAME = "ISO";
	}

	public static class ISOCNCCostantStrings
	{
		/// <summary>The optional splash logo, in the System folder.</summary>
		public const string pathTpaLogo = "ISOCNCLogo.png";

		public const string progressSeparator = ": ";
	}

	/// <summary>The INI entry names shared by the program's sections.</summary>
	public static class BaseSections
	{
		public const string MAIN_SECTION = "Main";
	}
}

namespace UBQManagement
{
	public static class UBQManager
	{
		/// <summary>The controller configuration's group that holds the actuators (and the ISO library).</summary>
		public const string GROUP_NAME_ACTUATORS = "Actuators";
	}
}

namespace ISOCNC.ISOFluxes
{
	/// <summary>The values of the controller's machine-status variable (GPLISOVariablesAndFuctions.MachineStatusVariable).
	/// No file gives them: they follow the remote clients' MachineOperatingState, whose End the remote start compares.</summary>
	public static class StatusVariable
	{
		public enum MachineStates
		{
			END = ISOCNC.Remoting.MachineOperatingState.End
		}
	}
}
