/*
 * Sets a relative register to a fixed value. The constructor stores an index and a value without
 * checking them. GetCorrespondingGPLMacros then has createReg build one SETVAL that writes the
 * value, as a CompilableDouble, into the matching element of IVF.Registers.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.AlbatrosOLEInterface;
using ISOCNC.ISO.GPLMacros;
using VSE = RalneVo.Base.AlbatrosOLEInterface.CompilableVector.CompilableVectorElement;

namespace ISOCNC.ISO.Actions
{
	#region "Registros Relativos" / RegisterValueSetting
	public sealed class RegisterValueSetting : Action
	{
		/// <summary>
		/// The register index /
		/// El índice de registro relativo
		/// </summary>
		private UInt16 _Index;
		/// <summary>
		/// The Value to fix in de register /
		/// El valor a establecer en dicho registro
		/// </summary>
		private double _Value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void createReg(GPLMacrosDictionary GPLMs,
					out SETVAL pRelativeRegisterValue)
		{
			VSE vectorialElement;

			CompilableDouble constant;

			#region Crea los subíndices
			// _Index counts from one while IVF.Registers is indexed from zero, so register 1 maps
			// to element 0 and register 5 to element 4. The subtraction is done in int and the
			// result is cast back to UInt16.
			vectorialElement = IVF.Registers[(UInt16)(_Index - 1)];
			#endregion
			#region Crea el valor del registro
			constant = new CompilableDouble(_Value);
			#endregion
			#region Crea la setval
			pRelativeRegisterValue =
				new SETVAL(
					GPLMs,
					McrLoc,
					SourceInstruction,
					vectorialElement,
					constant);
			#endregion

		}

		#region GetCorrespondingGPLMacros
		/// <summary>
		/// Returns the corresponding GPL macros to this action
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary GPLMs)
		{
			SETVAL setValue;
			createReg(GPLMs, out setValue);
			return new GPLMacro[] { setValue };
		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RegisterValueSetting(
			ActionBasicInfo ABI,
			UInt16 Index,
			double RegisterValue)
			:
			base(ABI)
		{
			// No range check is made here; the index is first used only when the macros are built.
			this._Index = Index;
			this._Value = RegisterValue;

		}
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// The text shows the index as given, counting from one, not the zero-based element
			// that is actually written.
			return (base.ToString() +
				"ESTABLECE AL VALOR DEL REGISTRO RELATIVO NÚMERO " +
				_Index + " EL VALOR, " +
				RalneVo.Base.DoubleAccuracy
				.ToString(_Value));
		}


	}
	#endregion
}
