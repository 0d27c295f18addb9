namespace ISOCNC.CustomInfo
{
	using System.Runtime.CompilerServices;
	using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

	public static class VariablesInfo
	{
		/// <summary>
		/// Class with information about MStatus GPL vector variable
		/// </summary>
		public static class MStatusGPLVectorInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "MStatus";
			/// <summary>
			/// Vector size
			/// </summary>
			public const ushort Size = 1000;
			/// <summary>
			/// Vector type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Int;
		} // Class MStatusGPLVectorInfo

		/// <summary>
		/// Class with information about MSelector GPL vector variable
		/// </summary>
		public static class MSelectorGPLVectorInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "MSelector";
			/// <summary>
			/// Vector size
			/// </summary>
			public const ushort Size = 5;
			/// <summary>
			/// Vector type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Int;
		} // Class MSelectorGPLVectorInfo

		/// <summary>
		/// Class with information about MSelector2 GPL vector variable
		/// </summary>
		public static class MSelector2GPLVectorInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "MSelector2";
			/// <summary>
			/// Vector size
			/// </summary>
			public const ushort Size = 5;
			/// <summary>
			/// Vector type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Int;
		} // Class MSelector2GPLVectorInfo

		/// <summary>
		/// Class with information about SpindleSpeed GPL Variable
		/// </summary>
		public static class SpindleSpeedGPLVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "SValue";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class SpindleSpeedGPLVariableInfo

		/// <summary>
		/// Class with information about SpindleSpeedISO Variable
		/// </summary>
		public static class SpindleSpeedISOVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "S_Visualized_Value";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class SpindleSpeedISOVariableInfo

		/// <summary>
		/// Class with information about OutfitStatus GPL vector variable
		/// </summary>
		public static class OutfitStatusGPLVectorInfoInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "TValues";
			/// <summary>
			/// Vector size
			/// </summary>
			public const ushort Size = 3;
			/// <summary>
			/// Vector type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.String;
		} // Class OutfitStatusGPLVectorInfoInfo

		/// <summary>
		/// Class with information about Registers GPL Vector variable
		/// </summary>
		public static class RegistersGPLVectorInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "Registers";
			/// <summary>
			/// Vector size
			/// </summary>
			public const ushort Size = 30;
			/// <summary>
			/// Vector type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class RegistersGPLVectorInfo

		/// <summary>
		/// Class with information about ProgramAutoRestart GPL variable
		/// </summary>
		public static class ProgramAutoRestartVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "Auto_Restart";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Int;
		} // Class ProgramAutoRestartVariableInfo

		/// <summary>
		/// Class with information about MachineStatus variable
		/// </summary>
		public static class MachineStatusVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "Machine_Status";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.String;
		} // Class MachineStatusVariableInfo

		/// <summary>
		/// Class with information about XISOAxisTargetCoordinateVariable variable
		/// </summary>
		public static class XISOAxisTargetCoordinateVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "X_ISOAxis_Target";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class XISOAxisTargetCoordinateVariableInfo

		/// <summary>
		/// Class with information about YISOAxisTargetCoordinateVariable variable
		/// </summary>
		public static class YISOAxisTargetCoordinateVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "Y_ISOAxis_Target";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class YISOAxisTargetCoordinateVariableInfo

		/// <summary>
		/// Class with information about ZISOAxisTargetCoordinateVariable variable
		/// </summary>
		public static class ZISOAxisTargetCoordinateVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "Z_ISOAxis_Target";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class ZISOAxisTargetCoordinateVariableInfo

		/// <summary>
		/// Class with information about CISOAxisTargetCoordinateVariable variable
		/// </summary>
		public static class CISOAxisTargetCoordinateVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "C_ISOAxis_Target";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class CISOAxisTargetCoordinateVariableInfo

		/// <summary>
		/// Class with information about BISOAxisTargetCoordinateVariable variable
		/// </summary>
		public static class BISOAxisTargetCoordinateVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "B_ISOAxis_Target";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class BISOAxisTargetCoordinateVariableInfo

		/// <summary>
		/// Class with information about ISOCNCRunning GPL Variable
		/// </summary>
		public static class ISOCNCRunningGPLVariableInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "ISOCNC_Running";
			/// <summary>
			/// Variable type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.String;
		} // Class ISOCNCRunningGPLVariableInfo

		/// <summary>
		/// Class with information about MFunctions GPL matrix variable
		/// </summary>
		public static class MFunctionsParametersGPLMatrixInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "MxMFunParams";
			/// <summary>
			/// Matrix rows size
			/// </summary>
			public const ushort RowsSize = 999;
			/// <summary>
			/// Matrix column size
			/// </summary>
			public const ushort ColumnSize = 30;
			/// <summary>
			/// Matrix type
			/// </summary>
			public const AlbyVar.VarType Type = AlbyVar.VarType.Matrix;
		} // Class MFunctionsParametersGPLMatrixInfo

		/// <summary>
		/// Class with information about IFInstructionVariable GPL Vector variable
		/// </summary>
		public static class IFInstructionVariableGPLVectorInfo
		{
			/// <summary>
			/// Variable implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Variable name
			/// </summary>
			public const string Name = "Var_IF";
			/// <summary>
			/// Vector size
			/// </summary>
			public const ushort Size = 1;
			/// <summary>
			/// Vector type
			/// </summary>
			public const AlbyVar.DataType Type = AlbyVar.DataType.Real;
		} // Class IFInstructionVariableGPLVectorInfo
	} // Class VariablesInfo

	/// <summary>
	/// Holds one nested static class per controller function that a customization is checked
	/// against. Each class gives Presence and the exact Name the function must carry. No return
	/// type or data type is recorded for any function, so this list checks only presence and name.
	/// ExecMParams is the only function with an extra field. Its ParametersNumber of 20 is the
	/// count of entry parameters expected, and it is an int where the variable sizes above are
	/// ushort. ExecM and ExecM06 are the only Required functions. StartPath, EndPath, SelectorExec,
	/// ExecMParams and AutomaticRestart are Optional, so a customization without them still passes
	/// the Presence rule. As with the variables, these are const values compiled into every caller.
	/// Changing a Name or a Presence here takes effect only in assemblies rebuilt against this
	/// file. Any new function entry should follow the same pattern of a nested static class holding
	/// Presence and Name, so that it matches the shape of the existing entries.
	/// </summary>
	public static class FunctionsInfo
	{
		/// <summary>
		/// Class with information about InitializationFunction
		/// </summary>
		public static class InitializationFunctionInfo
		{
			/// <summary>
			/// Function implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Function name
			/// </summary>
			public const string Name = "StartPath";
		} // Class InitializationFunctionInfo

		/// <summary>
		/// Class with information about EndFunction
		/// </summary>
		public static class EndFunctionInfo
		{
			/// <summary>
			/// Function implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Function name
			/// </summary>
			public const string Name = "EndPath";
		} // Class EndFunctionInfo

		/// <summary>
		/// Class with information about SelectorExecFunction
		/// </summary>
		public static class SelectorExecFunctionInfo
		{
			/// <summary>
			/// Function implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Function name
			/// </summary>
			public const string Name = "SelectorExec";
		} // Class SelectorExecFunctionInfo

		/// <summary>
		/// Class with information about ExecMFunction
		/// </summary>
		public static class ExecMFunctionInfo
		{
			/// <summary>
			/// Function implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Function name
			/// </summary>
			public const string Name = "ExecM";
		} // Class ExecMFunctionInfo

		/// <summary>
		/// Class with information about ExecMParamsFunction
		/// </summary>
		public static class ExecMParamsFunctionInfo
		{
			/// <summary>
			/// Function implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Function name
			/// </summary>
			public const string Name = "ExecMParams";
			/// <summary>
			/// Number of entry parameters
			/// </summary>
			public const int ParametersNumber = 20;
		} // Class ExecMParamsFunctionInfo

		/// <summary>
		/// Class with information about ExecM06Function
		/// </summary>
		public static class ExecM06FunctionInfo
		{
			/// <summary>
			/// Function implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Required;
			/// <summary>
			/// Function name
			/// </summary>
			public const string Name = "ExecM06";
		} // Class ExecM06FunctionInfo

		/// <summary>
		/// Class with information about AutomaticRestartFunction
		/// </summary>
		public static class AutomaticRestartFunctionInfo
		{
			/// <summary>
			/// Function implementation is optional or required
			/// </summary>
			public const Use Presence = Use.Optional;
			/// <summary>
			/// Function name
			/// </summary>
			public const string Name = "AutomaticRestart";
		} // Class AutomaticRestartFunctionInfo
	} // Class FunctionsInfo
} // Namespace ISOCNC.CustomInfo
