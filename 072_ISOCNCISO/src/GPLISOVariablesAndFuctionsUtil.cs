using System;
using ISOCNC.CustomInfo;
using RalneVo.Base.Exceptions;
using RalneVo.Base.AlbatrosOLEInterface;


namespace ISOCNC.ISO
{
	/// <summary>
	/// The names of the controller's ISO variables (as the customization 075 requires them) and the
	/// headings of the addresses dump.
	/// </summary>
	public static class GPLISOVariablesAndFuctionsUtil
	{
		public const string ISOStatus = VariablesInfo.MStatusGPLVectorInfo.Name;
		public const string ISOSelector = VariablesInfo.MSelectorGPLVectorInfo.Name;
		public const string ISOSelector2 = VariablesInfo.MSelector2GPLVectorInfo.Name;
		public const string ISOSpindleSpeedGPL = VariablesInfo.SpindleSpeedGPLVariableInfo.Name;
		public const string ISOSpindleSpeedISO = VariablesInfo.SpindleSpeedISOVariableInfo.Name;
		public const string ISOOutfitStatus = VariablesInfo.OutfitStatusGPLVectorInfoInfo.Name;
		public const string ISORegisters = VariablesInfo.RegistersGPLVectorInfo.Name;
		public const string ISOAutoRestart = VariablesInfo.ProgramAutoRestartVariableInfo.Name;
		public const string ISOMachineStatus = VariablesInfo.MachineStatusVariableInfo.Name;
		public const string ISOCNCRunning = VariablesInfo.ISOCNCRunningGPLVariableInfo.Name;
		public const string ISOFunctionsParameters = VariablesInfo.MFunctionsParametersGPLMatrixInfo.Name;
		public const string ISOInstructionVariables = VariablesInfo.IFInstructionVariableGPLVectorInfo.Name;

		public const string AlbatrosCommunicationsAddresses = "Albatros communications addresses";
		public const string ISOVariablesLogicAdresses = "ISO variables logic addresses";
	}

	public sealed partial class GPLISOVariablesAndFuctions
	{
		public sealed partial class GPLISOVariablesAndFuctionsException
		{
			public GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode code, Exception innerException)
				: base(code, innerException)
			{
			}
		}
	}
}

namespace ISOCNC.ISO
{
	public sealed partial class GPLISOVariablesAndFuctions
	{
		// The short names the actions read the devices by.
		/// <summary>The M functions' parameters matrix (M code row, parameter column).</summary>
		internal CompilableMatrix of { get { return this.fFunctionsParametersMatrix; } }

		/// <summary>The function that runs an M code.</summary>
		internal CompilableFunction ok { get { return this.fExecMFunction; } }

		/// <summary>The machine status variable a G216 macro reports the rotary axes state to.</summary>
		internal CompilableSimpleVariable nt { get { return this.fMachineStatus; } }

		/// <summary>The function run at the program's end.</summary>
		internal CompilableFunction oi { get { return this.fEndFunction; } }

		/// <summary>The function an M6 outfit selection calls (the customization's additional function).</summary>
		internal CompilableFunction ol { get { return this.fAdditionalFunction; } }

		/// <summary>The function that initializes the program (outfits the machine); null where none is configured.</summary>
		internal CompilableFunction OutfitMachine { get { return this.fInitializationFunction; } }

		/// <summary>The automatic restart function.</summary>
		internal CompilableFunction OM { get { return this.fAutomaticRestart; } }
	}
}

namespace ISOCNC.ISO
{
	public sealed partial class GPLISOVariablesAndFuctions
	{
		// The loaders of the controller functions the ISO processor calls (075's names). A function the
		// configuration does not hold is left null; the loader answers whether it was found.

		private static CompilableFunction LoadFunction(string structureName, string name, AlbyApplication application)
		{
			try
			{
				return new CompilableFunction(new AlbyConfigurationDevicePath(structureName + name), application.Configuration);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private bool LoadISOExecMFunctionDevice(string structureName, AlbyApplication application)
		{
			this.fExecMFunction = LoadFunction(structureName, FunctionsInfo.ExecMFunctionInfo.Name, application);
			return this.fExecMFunction != null;
		}

		private bool LoadISOAutomaticRestartFunctionDevice(string structureName, AlbyApplication application)
		{
			this.fAutomaticRestart = LoadFunction(structureName, FunctionsInfo.AutomaticRestartFunctionInfo.Name, application);
			return this.fAutomaticRestart != null;
		}

		private bool LoadISOAdditionalFunctionDevice(string structureName, AlbyApplication application)
		{
			this.fAdditionalFunction = LoadFunction(structureName, FunctionsInfo.ExecM06FunctionInfo.Name, application);
			return this.fAdditionalFunction != null;
		}

		private bool LoadISOInitializationFunctionDevice(string structureName, AlbyApplication application)
		{
			this.fInitializationFunction = LoadFunction(structureName, FunctionsInfo.InitializationFunctionInfo.Name, application);
			return this.fInitializationFunction != null;
		}

		private bool LoadISOEndFunctionDevice(string structureName, AlbyApplication application)
		{
			this.fEndFunction = LoadFunction(structureName, FunctionsInfo.EndFunctionInfo.Name, application);
			return this.fEndFunction != null;
		}

		private bool LoadISOSelectorExecFunctionDevice(string structureName, AlbyApplication application)
		{
			this.fSelectorExecFunction = LoadFunction(structureName, FunctionsInfo.SelectorExecFunctionInfo.Name, application);
			return this.fSelectorExecFunction != null;
		}
	}
}
