/*
 * Sets the spindle speed. The constructor accepts only a speed that DoubleAccuracy.IsPositive
 * approves. GetCorrespondingGPLMacros returns one SETVAL that writes that speed, as a
 * CompilableDouble, into IVF.RPMOC. The speed is stored and written unchanged, so whether it is
 * read as RPM or as a percentage depends on that target element.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.AlbatrosOLEInterface;
using ISOCNC.ISO.GPLMacros;
using VAB = RalneVo.Base.AlbatrosOLEInterface.CompilableVector.CompilableVectorElement;

namespace ISOCNC.ISO.Actions
{
	#region "Spindle Speed in revolutions" / SpindleSpeedSetting
	public sealed class SpindleSpeedSetting : Action
	{
		/// <summary>
		/// The speed in revolutions to fix, in RPM or percentage /
		/// Velocidad de giro del Cabecero, en revoluciones por minuto o porcentaje
		/// </summary>
		private double _SpindleSpeed;


		#region GetCorrespondingGPLMacros
		/// <summary>
		/// Returns the corresponding GPL macro/s to this action
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary GPLMs)
		{
			SETVAL setValue;
			GetNeededMacros(GPLMs, out setValue);
			return new GPLMacro[] { setValue };
		}

		private void GetNeededMacros(
					GPLMacrosDictionary GPLMs,
					out SETVAL SValue)
		{
			CompilableDouble constant;

			#region Creates the setval
			constant = new CompilableDouble(_SpindleSpeed);
			#endregion
			SValue = new SETVAL(
				GPLMs,
				McrLoc,
				SourceInstruction,
				IVF.RPMOC,
				constant);
		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpindleSpeedSetting(
			ActionBasicInfo ABI,
			double SpindleSpeedInRev)
			:
			base(ABI)
		{

			// Speeds that fail DoubleAccuracy.IsPositive are refused before the field is set. The
			// parameter-name argument carries the speed formatted by double.ToString in the
			// current culture, not by DoubleAccuracy.ToString as ToString below does.
			if (!DoubleAccuracy.IsPositive(SpindleSpeedInRev))
			{
				throw new ArgumentException(
					"a null or negative spindle speed can not be set", SpindleSpeedInRev.ToString());
			}
			this._SpindleSpeed = SpindleSpeedInRev;
		}
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return (base.ToString() +
				"ESTABLECIMIENTO DE VELOCIDAD DEL CABEZAL " + DoubleAccuracy.ToString(_SpindleSpeed));
		}


	}
	#endregion
}
