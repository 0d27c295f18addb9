using System;
using ISOCNC.CustomInfo;
using ISOCNC.ISO.Instructions;

namespace ISOCNC.ISO
{
	/// <summary>The tails of the controller's axis target variables (075's names).</summary>
	internal static class Consts
	{
		public const string ALBY_AXISTARGET_TAIL = VariablesInfo.XISOAxisTargetCoordinateVariableInfo.Name;
		public const string ALBY_AXISTARGET_Y_TAIL = VariablesInfo.YISOAxisTargetCoordinateVariableInfo.Name;
		public const string ALBY_AXISTARGET_Z_TAIL = VariablesInfo.ZISOAxisTargetCoordinateVariableInfo.Name;
		public const string ALBY_AXISTARGET_C_TAIL = VariablesInfo.CISOAxisTargetCoordinateVariableInfo.Name;
		public const string ALBY_AXISTARGET_B_TAIL = VariablesInfo.BISOAxisTargetCoordinateVariableInfo.Name;
	}

	/// <summary>The prinefen.ini section and key of the ISO status byte (this project's names).</summary>
	internal static class ISOCoreApplication
	{
		public const string strISOSection = "ISO";
		public const string strISOStatusByte = "StatusByte";
	}

	/// <summary>The outfit could not be brought up to date from the controller.</summary>
	public sealed class UpdateOutfitException : Exception
	{
		public UpdateOutfitException(string message) : base(message) { }
		public UpdateOutfitException(string message, Exception innerException) : base(message, innerException) { }
	}

	public sealed partial class FWManagedISOProcessor
	{
		public void DisableMDIMode()
		{
			this.MDIModeEnabled = false;
		}
	}

	public partial class OutfitSelectorValue
	{
		public OutfitSelectorValue(OutfitSelectorValue other)
			: this(other.HeadNumber, other.ToolHolderNumber, other.ToolNumber, other.mISOOutfitPar)
		{
		}
	}

	public sealed partial class GPLISOVariablesAndFuctions
	{
		/// <summary>The V registers vector.</summary>
		internal RalneVo.Base.AlbatrosOLEInterface.CompilableVector Registers { get { return this.fRegisters; } }

		/// <summary>The spindle speed variable the controller runs the spindle at.</summary>
		internal RalneVo.Base.AlbatrosOLEInterface.CompilableSimpleVariable RPMOC { get { return this.fGPLASpindleSpeed; } }
	}
}

namespace ISOCNC.ISO.Actions
{
	public abstract partial class Action
	{
		public partial class ActionLocation
		{
			/// <summary>The location of no instruction (NOAL).</summary>
			private ActionLocation() : this(Instruction.InstructionLocation.NOIL) { }
		}
	}
}

namespace ISOCNC.ISO
{
	/// <summary>The message the sender passes on when an MDI hold ends its commands (this project's text).</summary>
	internal static class InMDIHoldOnZeroAxisSearchOutfitDeclarationReference
	{
		public const string InMDIHoldStringValue = "MDI hold";
	}

	/// <summary>
	/// The ISO line the sender puts at the function's head after MDI commands, to restore the user
	/// variables: none is known here, so the line is empty and yields no macro.
	/// </summary>
	internal static class InstructionExecutionManager
	{
		internal static class UserVariableInstructionReference
		{
			public const string ExecutorID = "";
		}
	}
}
