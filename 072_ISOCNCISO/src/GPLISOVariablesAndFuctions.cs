/*
 * Finds and validates the GPL controller variables and functions that the ISO CNC layer reads and
 * writes. Each is found by appending a fixed suffix from GPLISOVariablesAndFuctionsUtil to one
 * structure device name and resolving the result through the application configuration. The
 * constructor stores the axis lists, builds the head/holder/tool matrix sequence and one
 * ExplicitKinematics per configuration entry. It then runs the Check* and Load* steps in a fixed
 * order; each step fills one field or throws a coded exception. Required devices must exist and
 * have a given data type, and vectors must also have an exact row count. Optional devices leave
 * their field null when missing, and their properties then return null. Typed properties cast each
 * validated device for callers, and AddDevicesLogicAddressesInfoTo writes the resolved addresses
 * to an indented text report.
 */
using System;
using System.Collections.Generic;
using RalneVo.Base;
using RalneVo.Base.Exceptions;
using RalneVo.Base.Diagnostics;
using RalneVo.Base.AlbatrosOLEInterface;
using ISOCNC.ISO.Axes;
using Devices = RalneVo.Base.AlbatrosOLEInterface.Devices;

namespace ISOCNC.ISO
{
	public sealed partial class GPLISOVariablesAndFuctions
	{
		public sealed partial class GPLISOVariablesAndFuctionsException : CodedException<GPLISOVariablesAndFuctions.GPLISOVariablesAndFuctionsExceptionCode>
		{
			/// <summary>
			/// Used when a device exists but has the wrong size or type, so there is no inner
			/// exception to carry; it forwards to the two-argument constructor with null.
			/// </summary>
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctions.GPLISOVariablesAndFuctionsExceptionCode Code) : this(Code, null)
			{
			}
		}

		/// <summary>
		/// Codes thrown by this class. No member has an explicit value, so each member's integer
		/// value is its position in the list, not its numeric suffix. That is why 023 and 024 fall
		/// between 009 and 010 in value. Inserting or reordering members shifts the value of every
		/// later code.
		/// </summary>
		public enum GPLISOVariablesAndFuctionsExceptionCode
		{
			GPLISOVAFEC001,
			GPLISOVAFEC002,
			GPLISOVAFEC003,
			GPLISOVAFEC004,
			GPLISOVAFEC005,
			GPLISOVAFEC006,
			GPLISOVAFEC007,
			GPLISOVAFEC008,
			GPLISOVAFEC009,
			GPLISOVAFEC023,
			GPLISOVAFEC024,
			GPLISOVAFEC010,
			GPLISOVAFEC011,
			GPLISOVAFEC012,
			GPLISOVAFEC013,
			GPLISOVAFEC014,
			GPLISOVAFEC015,
			GPLISOVAFEC016,
			GPLISOVAFEC017,
			GPLISOVAFEC018,
			GPLISOVAFEC019,
			GPLISOVAFEC020,
			GPLISOVAFEC021,
			GPLISOVAFEC022,
			GPLISOVAFEC025,
			GPLISOVAFEC026,
			GPLISOVAFEC027,
			GPLISOVAFEC028,
			GPLISOVAFEC029,
			GPLISOVAFEC030,
			GPLISOVAFEC031,
			GPLISOVAFEC032,
			GPLISOVAFEC033,
			GPLISOVAFEC034,
			GPLISOVAFEC035,
			GPLISOVAFEC036,
			GPLISOVAFEC037,
			GPLISOVAFEC038,
			GPLISOVAFEC039
		}

		/// <summary>
		/// The caller's list, kept by reference. Indexes line up with fVirtualAxis and with the
		/// explicit kinematics configuration. The report method tolerates null entries.
		/// </summary>
		internal List<ISOAxesRecord> fAxis;

		/// <summary>
		/// Parallel to fVirtualAxis by index. A null entry at an index whose kinematics is explicit
		/// makes the constructor throw.
		/// </summary>
		internal List<ISOAxesRecord> fVirtualAxis;

		/// <summary>
		/// One entry per kinematics configuration item, each built from the real and virtual axis
		/// at the same index.
		/// </summary>
		internal List<ExplicitKinematics> fExplicitKinematics;

		/// <summary>
		/// Left null when the matrix path cannot be resolved, because LoadHeadsTableMatrixSequence
		/// swallows that exception.
		/// </summary>
		internal CompilableOutfitMatrixesSequence fHeadHoldersTableSequence;

		/// <summary>
		/// Required CHAR vector of exactly 1000 rows, set by CheckISOStatusDevice.
		/// </summary>
		internal CompilableVector fStatusVector;

		/// <summary>
		/// Required CHAR vector of exactly 5 rows.
		/// </summary>
		internal CompilableVector fSelectorVector;

		/// <summary>
		/// Optional CHAR vector of 5 rows; stays null when the device is not found.
		/// </summary>
		internal CompilableVector fSelector2Vector;

		/// <summary>
		/// Required DOUBLE simple variable.
		/// </summary>
		internal CompilableSimpleVariable fGPLASpindleSpeed;

		/// <summary>
		/// Required DOUBLE simple variable.
		/// </summary>
		internal CompilableSimpleVariable fISOSpindleSpeed;

		/// <summary>
		/// Required INTEGER vector of exactly 3 rows.
		/// </summary>
		internal CompilableVector fOutfitStatus;

		/// <summary>
		/// Required DOUBLE vector of exactly 30 rows.
		/// </summary>
		internal CompilableVector fRegisters;

		/// <summary>
		/// CHAR simple variable; CheckISOAutomaticRestartDevice throws if it is missing.
		/// </summary>
		internal CompilableSimpleVariable fProgramAutoRestart;

		/// <summary>
		/// INTEGER simple variable; CheckISOMachineStatusDevice throws if it is missing.
		/// </summary>
		internal CompilableSimpleVariable fMachineStatus;

		/// <summary>
		/// Built in the constructor from the same structure name as the other devices.
		/// </summary>
		internal ISOAxesTargetCoordinates fISOAxesTargetCoords;

		/// <summary>
		/// Optional INTEGER simple variable; null when not found.
		/// </summary>
		internal CompilableSimpleVariable fISOCNCRunning;

		/// <summary>
		/// Optional DOUBLE matrix of 999 rows by 30 columns; null when not found.
		/// </summary>
		internal CompilableMatrix fFunctionsParametersMatrix;

		/// <summary>
		/// Required DOUBLE vector with exactly one row.
		/// </summary>
		internal CompilableVector fISOInstructionVariablesGPLVector;

		/// <summary>
		/// Set by LoadISOInitializationFunctionDevice. Construction fails with code 018 when that
		/// call returns false.
		/// </summary>
		internal CompilableFunction fInitializationFunction;

		/// <summary>
		/// Set by LoadISOEndFunctionDevice. Construction fails with code 019 when that call returns
		/// false.
		/// </summary>
		internal CompilableFunction fEndFunction;

		internal CompilableFunction fExecMFunction;

		internal CompilableFunction fSelectorExecFunction;

		internal CompilableFunction fAdditionalFunction;

		internal CompilableFunction fAutomaticRestart;

		/// <summary>
		/// Returns the same list instance given to the constructor, not a copy, so changes made
		/// through it are seen by this object.
		/// </summary>
		public List<ISOAxesRecord> CISOAxes => fAxis;

		public List<ISOAxesRecord> CISOVirtualAxes => fVirtualAxis;

		public List<ExplicitKinematics> ExplicitKinematics => fExplicitKinematics;

		/// <summary>
		/// May be null; see LoadHeadsTableMatrixSequence.
		/// </summary>
		public CompilableOutfitMatrixesSequence COutfitMatrixesSequence => fHeadHoldersTableSequence;

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.CharVector MStatusGPLVector
		{
			get
			{
				// No null check is needed: the constructor throws unless this vector resolved as a
				// 1000-row CHAR vector, and only then does this cast run.
				return (Devices.Variables.AlbyVector.CharVector)fStatusVector.Device;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.CharVector MSelectorGPLVector
		{
			get
			{
				return (Devices.Variables.AlbyVector.CharVector)fSelectorVector.Device;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.CharVector MSelector2GPLVector
		{
			get
			{
				// Returns null when the optional second selector was not found in the structure.
				if(fSelector2Vector != null) {
					return (Devices.Variables.AlbyVector.CharVector)fSelector2Vector.Device;
				}
				return null;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Double SpindleSpeedGPLVariable
		{
			get
			{
				// No null check: the constructor throws unless this variable resolved as DOUBLE,
				// so the field is always set on a built instance.
				return (Devices.Variables.AlbySimpleVariable.Double)fGPLASpindleSpeed.Device;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Double SpindleSpeedISOVariable
		{
			get
			{
				return (Devices.Variables.AlbySimpleVariable.Double)fISOSpindleSpeed.Device;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.IntegerVector OutfitStatusGPLVector
		{
			get
			{
				return (Devices.Variables.AlbyVector.IntegerVector)fOutfitStatus.Device;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.DoubleVector RegistersGPLVector
		{
			get
			{
				return (Devices.Variables.AlbyVector.DoubleVector)fRegisters.Device;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Char ProgramAutoRestartVariable
		{
			get
			{
				if(fProgramAutoRestart != null) {
					return (Devices.Variables.AlbySimpleVariable.Char)fProgramAutoRestart.Device;
				}
				return null;
			}
		}

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Integer MachineStatusVariable
		{
			get
			{
				if(fMachineStatus != null) {
					return (Devices.Variables.AlbySimpleVariable.Integer)fMachineStatus.Device;
				}
				return null;
			}
		}

		public ISOAxesTargetCoordinates ISOAxesTargetCoords => fISOAxesTargetCoords;

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbySimpleVariable.Integer ISOCNC_RunningGPLVariable
		{
			get
			{
				// Returns null when the optional running flag was not found, rather than throwing.
				if(fISOCNCRunning == null) {
					return null;
				}
				return (Devices.Variables.AlbySimpleVariable.Integer)fISOCNCRunning.Device;
			}
		}

		/// <summary>
		/// The null-conditional access makes this property return null when the optional parameters
		/// matrix is absent.
		/// </summary>
		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyMatrix MFunctionsParametersGPLMatrix => (Devices.Variables.AlbyMatrix)fFunctionsParametersMatrix?.Device;

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector.DoubleVector IFInstructionVariablesGPLVector
		{
			get
			{
				return (Devices.Variables.AlbyVector.DoubleVector)fISOInstructionVariablesGPLVector.Device;
			}
		}

		// Funciones
		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyFunction InitializationFunction => (Devices.AlbyFunction)fInitializationFunction.Device;

		public CompilableFunction CInitializationFunction => fInitializationFunction;

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyFunction EndFunction => (Devices.AlbyFunction)fEndFunction.Device;

		public CompilableFunction CEndFunction => fEndFunction;

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyFunction ExecMFunction => (Devices.AlbyFunction)fExecMFunction.Device;

		public CompilableFunction CExecMFunction => fExecMFunction;

		public CompilableFunction CSelectorExecFunction => fSelectorExecFunction;

		public global::RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyFunction AutomaticRestart => (Devices.AlbyFunction)(Devices.AlbyFunction)fAutomaticRestart.Device;

		public CompilableFunction CAutomaticRestart => fAutomaticRestart;

		/// <summary>
		/// Builds the head, tool holder and tool matrix sequence from the three custom matrix names
		/// under the structure. A path exception is swallowed and leaves the field null. A matrix
		/// that cannot be resolved, has too few columns, or has a column of the wrong type is
		/// rethrown as code 002, 003 or 004, with the original exception kept as the inner
		/// exception.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadHeadsTableMatrixSequence(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication, global::ISOCNC.ConfigXML.ISOCNCConfigFile.AlbyConfigurationData.OutfitMatrixesNamesData HoldersAndToolsMatrixesSequenceData)
		{
			try {
				fHeadHoldersTableSequence = new CompilableOutfitMatrixesSequence(VBApplication.Configuration, GPLVariablesStructureDeviceName, HoldersAndToolsMatrixesSequenceData.HeadsMatrixCustomName, HoldersAndToolsMatrixesSequenceData.ToolHoldersMatrixCustomName, HoldersAndToolsMatrixesSequenceData.ToolsMatrixCustomName);
			}
			catch(AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException) {
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyMatrix>.AlbyConfigurationDeviceException ex2) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC002, ex2);
			}
			catch(CompilableOutfitMatrixesSequence.InsufficientColumnsException ex3) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC003, ex3);
			}
			catch(CompilableOutfitMatrixesSequence.TypeMismatchColumnException ex4) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC004, ex4);
			}
		}

		/// <summary>
		/// Resolves the status vector. A missing device gives 005, a row count other than 1000
		/// gives 006, and a type other than CHAR gives 007. The field is cleared before each throw
		/// so no half-validated device remains. Size is checked before type, so a vector that is
		/// both the wrong size and the wrong type reports 006.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOStatusDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			// Plain concatenation with no separator, so any separator must already be part of the
			// name or the suffix. A structure name S and suffix X give the path SX.
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOStatus;
			try {
				fStatusVector = new CompilableVector(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyVector>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC005, ex);
			}
			// RowsCount is compared with an unsigned literal, so exactly 1000 rows pass and 999 or
			// 1001 fail.
			if(fStatusVector.Device.RowsCount != 1000u) {
				fStatusVector = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC006);
			}
			if(fStatusVector.Device.Type != Devices.Variables.AlbyVar.DataType.CHAR) {
				fStatusVector = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC007);
			}
		}

		/// <summary>
		/// Same pattern as the status check, but the vector must be CHAR with exactly 5 rows. A
		/// missing device gives 020, a wrong size 021 and a wrong type 022.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOSelectorDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOSelector;
			try {
				fSelectorVector = new CompilableVector(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyVector>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC020, ex);
			}
			if(fSelectorVector.Device.RowsCount != 5u) {
				fSelectorVector = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC021);
			}
			if(fSelectorVector.Device.Type != Devices.Variables.AlbyVar.DataType.CHAR) {
				fSelectorVector = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC022);
			}
		}

		/// <summary>
		/// Applies the same size and type rules as the first selector and reuses codes 021 and 022,
		/// so those codes alone do not show which selector failed. Only a missing device is
		/// ignored. The coded exceptions thrown inside the try are a different type from the one
		/// caught, so they still reach the constructor and stop construction.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOOptionalSelector2Device(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOSelector2;
			try {
				fSelector2Vector = new CompilableVector(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
				if(fSelector2Vector.Device.RowsCount != 5u) {
					fSelector2Vector = null;
					throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC021);
				}
				if(fSelector2Vector.Device.Type != Devices.Variables.AlbyVar.DataType.CHAR) {
					fSelector2Vector = null;
					throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC022);
				}
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyVector>.AlbyConfigurationDeviceException) {
			}
		}

		/// <summary>
		/// Requires a DOUBLE simple variable: a missing device gives 008 and a wrong type gives
		/// 009. There is no row check for simple variables. Here the field is not cleared before
		/// the type throw, but the exception still ends construction.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOGPLSpindleSpeedDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOSpindleSpeedGPL;
			try {
				fGPLASpindleSpeed = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC008, ex);
			}
			if(fGPLASpindleSpeed.Device.Type != Devices.Variables.AlbyVar.DataType.DOUBLE) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC009);
			}
		}

		/// <summary>
		/// Same rules as the GPL spindle speed check, with codes 023 for a missing device and 024
		/// for a wrong type.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOISOSpindlSpeedDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOSpindleSpeedISO;
			try {
				fISOSpindleSpeed = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC023, ex);
			}
			if(fISOSpindleSpeed.Device.Type != Devices.Variables.AlbyVar.DataType.DOUBLE) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC024);
			}
		}

		/// <summary>
		/// Requires an INTEGER vector of exactly 3 rows. A missing device gives 010, a wrong size
		/// 011 and a wrong type 012, and the field is cleared before each validation throw.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOOutfitStatusDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOOutfitStatus;
			try {
				fOutfitStatus = new CompilableVector(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyVector>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC010, ex);
			}
			if(fOutfitStatus.Device.RowsCount != 3u) {
				fOutfitStatus = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC011);
			}
			if(fOutfitStatus.Device.Type != Devices.Variables.AlbyVar.DataType.INTEGER) {
				fOutfitStatus = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC012);
			}
		}

		/// <summary>
		/// Requires a DOUBLE vector of exactly 30 rows. A missing device gives 013, a wrong size
		/// 014 and a wrong type 015.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISORegistersDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISORegisters;
			try {
				fRegisters = new CompilableVector(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyVector>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC013, ex);
			}
			if(fRegisters.Device.RowsCount != 30u) {
				fRegisters = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC014);
			}
			if(fRegisters.Device.Type != Devices.Variables.AlbyVar.DataType.DOUBLE) {
				fRegisters = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC015);
			}
		}

		/// <summary>
		/// Requires a CHAR simple variable: a missing device gives 026 and a wrong type gives 027.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOAutomaticRestartDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOAutoRestart;
			try {
				fProgramAutoRestart = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC026, ex);
			}
			if(fProgramAutoRestart.Device.Type != Devices.Variables.AlbyVar.DataType.CHAR) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC027);
			}
		}

		/// <summary>
		/// Requires an INTEGER simple variable: a missing device gives 028 and a wrong type gives
		/// 029.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOMachineStatusDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOMachineStatus;
			try {
				fMachineStatus = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC028, ex);
			}
			if(fMachineStatus.Device.Type != Devices.Variables.AlbyVar.DataType.INTEGER) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC029);
			}
		}

		/// <summary>
		/// Optional running flag. A lookup failure is swallowed, and the type is checked only when
		/// the device was found.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOCNCRunningDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOCNCRunning;
			try {
				fISOCNCRunning = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException) {
			}
			// This null test is what makes the device optional. When the lookup failed, the field
			// keeps its default null and the INTEGER check with code 031 is skipped.
			if(fISOCNCRunning != null && fISOCNCRunning.Device.Type != Devices.Variables.AlbyVar.DataType.INTEGER) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC031);
			}
		}

		/// <summary>
		/// Optional parameters matrix. When it is found, it must have exactly 999 rows (else 034),
		/// then exactly 30 columns (else 035), then a double type (else 036), checked in that
		/// order. The field is cleared before each throw, and the exception still ends
		/// construction.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOFunctionsParametersDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOFunctionsParameters;
			try {
				fFunctionsParametersMatrix = new CompilableMatrix(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyMatrix>.AlbyConfigurationDeviceException) {
			}
			if(fFunctionsParametersMatrix != null) {
				if(fFunctionsParametersMatrix.Device.RowsCount != 999u) {
					fFunctionsParametersMatrix = null;
					throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC034);
				}
				if(fFunctionsParametersMatrix.Device.ColumnsCount != 30u) {
					fFunctionsParametersMatrix = null;
					throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC035);
				}
				// The matrix type is read through the AlbyVar base and compared with
				// VarType.VAR_DOUBLE. The vector and simple-variable checks compare with DataType
				// instead.
				if(((Devices.Variables.AlbyVar)fFunctionsParametersMatrix.Device).Type != Devices.Variables.AlbyVar.VarType.VAR_DOUBLE) {
					fFunctionsParametersMatrix = null;
					throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC036);
				}
			}
		}

		/// <summary>
		/// Requires a DOUBLE vector with exactly one row. A missing device gives 037, a wrong size
		/// 038 and a wrong type 039.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckISOInstructionVariablesDevice(string GPLVariablesStructureDeviceName, AlbyApplication VBApplication)
		{
			string text = GPLVariablesStructureDeviceName + GPLISOVariablesAndFuctionsUtil.ISOInstructionVariables;
			try {
				fISOInstructionVariablesGPLVector = new CompilableVector(new AlbyConfigurationDevicePath(text), VBApplication.Configuration);
			}
			catch(AlbyConfigurationDevice<Devices.Variables.AlbyVector>.AlbyConfigurationDeviceException ex) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC037, ex);
			}
			if(fISOInstructionVariablesGPLVector.Device.RowsCount != 1) {
				fISOInstructionVariablesGPLVector = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC038);
			}
			if(fISOInstructionVariablesGPLVector.Device.Type != Devices.Variables.AlbyVar.DataType.DOUBLE) {
				fISOInstructionVariablesGPLVector = null;
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC039);
			}
		}

		/// <summary>
		/// Any exception aborts construction, so callers never receive a partially validated
		/// instance. Both axis lists are stored before anything else because the kinematics loop
		/// indexes them. ExplicitKinematicsData sets the loop bound, so each axis list needs at
		/// least that many entries, or indexing throws ArgumentOutOfRangeException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GPLISOVariablesAndFuctions(List<ISOAxesRecord> ISOAxes, List<ISOAxesRecord> ISOVirtualAxes, string GPLVariablesStructureDeviceName, AlbyApplication VBApplication, global::ISOCNC.ConfigXML.ISOCNCConfigFile.AlbyConfigurationData.OutfitMatrixesNamesData HoldersAndToolsMatrixesSequenceData, List<global::ISOCNC.ConfigXML.ISOCNCConfigFile.AlbyConfigurationData.ExplicitKinematicsDefinitions> ExplicitKinematicsData)
		{
			fAxis = ISOAxes;
			fVirtualAxis = ISOVirtualAxes;
			LoadHeadsTableMatrixSequence(GPLVariablesStructureDeviceName, VBApplication, HoldersAndToolsMatrixesSequenceData);
			fExplicitKinematics = new List<ExplicitKinematics>();
			// For example, with two kinematics entries and three axes, axes 0 and 1 are paired
			// with configuration entries 0 and 1, and axis 2 gets no ExplicitKinematics.
			for(int i = 0; i < ExplicitKinematicsData.Count; i++) {
				ExplicitKinematics explicitKinematics = new ExplicitKinematics(fAxis[i], fVirtualAxis[i], ExplicitKinematicsData[i]);
				// An explicit kinematic needs a virtual axis at the same index. When one is
				// missing, this throws a plain Exception with a resource message rather than a
				// coded one.
				if(explicitKinematics.IsExplicitKinematic && fVirtualAxis[i] == null) {
					throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.virtualAxesNotConfigured));
				}
				fExplicitKinematics.Add(explicitKinematics);
			}
			// Required checks stop construction at the first failure, so devices later in this
			// sequence are then never looked up.
			CheckISOStatusDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOSelectorDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOOptionalSelector2Device(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOGPLSpindleSpeedDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOISOSpindlSpeedDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOOutfitStatusDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISORegistersDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOAutomaticRestartDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOMachineStatusDevice(GPLVariablesStructureDeviceName, VBApplication);
			fISOAxesTargetCoords = new ISOAxesTargetCoordinates(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOCNCRunningDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOFunctionsParametersDevice(GPLVariablesStructureDeviceName, VBApplication);
			CheckISOInstructionVariablesDevice(GPLVariablesStructureDeviceName, VBApplication);
			// These three loads return nothing that is checked here.
			LoadISOExecMFunctionDevice(GPLVariablesStructureDeviceName, VBApplication);
			LoadISOAutomaticRestartFunctionDevice(GPLVariablesStructureDeviceName, VBApplication);
			LoadISOAdditionalFunctionDevice(GPLVariablesStructureDeviceName, VBApplication);
			// The initialization and end functions are required; a false result from either load
			// gives code 018 or 019. The selector exec function is loaded only after both succeed.
			if(!LoadISOInitializationFunctionDevice(GPLVariablesStructureDeviceName, VBApplication)) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC018);
			}
			if(!LoadISOEndFunctionDevice(GPLVariablesStructureDeviceName, VBApplication)) {
				throw new GPLISOVariablesAndFuctionsException(GPLISOVariablesAndFuctionsExceptionCode.GPLISOVAFEC019);
			}
			LoadISOSelectorExecFunctionDevice(GPLVariablesStructureDeviceName, VBApplication);
		}

		/// <summary>
		/// Writes a two-section report. The first section has a header, then each non-null real and
		/// virtual axis record and the matrix sequence write their own addresses. The second
		/// section, indented one level deeper, has one line per ISO variable, with each address
		/// formatted by HexDebug. Optional devices are written only when present, while required
		/// ones are dereferenced directly, so call this only on a constructed instance.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddDevicesLogicAddressesInfoTo(StreamWriterExtended outfile)
		{
			outfile.WriteLine(GPLISOVariablesAndFuctionsUtil.AlbatrosCommunicationsAddresses + ":");
			outfile.Indent();
			// The bound is fAxis.Count, and fVirtualAxis is indexed with the same i, so the
			// virtual list must be at least as long as the real one.
			for(int i = 0; i < fAxis.Count; i++) {
				if(fAxis[i] != null) {
					fAxis[i].AddDevicesLogicAddressesInfoTo(outfile);
				}
				if(fVirtualAxis[i] != null) {
					fVirtualAxis[i].AddDevicesLogicAddressesInfoTo(outfile);
				}
			}
			if(fHeadHoldersTableSequence != null) {
				fHeadHoldersTableSequence.AddDevicesLogicAddressesInfoTo(outfile);
			}
			outfile.WriteLine(GPLISOVariablesAndFuctionsUtil.ISOVariablesLogicAdresses + ":");
			// This second Indent nests the variables section under the communications section. The
			// two Unindent calls at the end restore the writer's original level.
			outfile.Indent();
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOStatus + " : ");
			// Write followed by WriteLine joins the pieces into one line: the suffix, " : ", then
			// a space before the hex text. The result is "suffix :  hex", with two spaces after
			// the colon.
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fStatusVector.Device.Address));
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOSelector + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fSelectorVector.Device.Address));
			if(fSelector2Vector != null) {
				outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOSelector2 + " : ");
				outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fSelector2Vector.Device.Address));
			}
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOSpindleSpeedGPL + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fGPLASpindleSpeed.Device.Address));
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOSpindleSpeedISO + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fISOSpindleSpeed.Device.Address));
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOOutfitStatus + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fOutfitStatus.Device.Address));
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISORegisters + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fRegisters.Device.Address));
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOAutoRestart + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fProgramAutoRestart.Device.Address));
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOMachineStatus + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fMachineStatus.Device.Address));
			if(fFunctionsParametersMatrix != null) {
				outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOFunctionsParameters + " : ");
				outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fFunctionsParametersMatrix.Device.Address));
			}
			outfile.Write(GPLISOVariablesAndFuctionsUtil.ISOInstructionVariables + " : ");
			outfile.WriteLine(" " + HexDebug.GetByteSequenceString(fISOInstructionVariablesGPLVector.Device.Address));
			outfile.Unindent();
			outfile.Unindent();
		}
	}
}
