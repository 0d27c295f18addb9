/*
 * Chooses how an exact stop is expressed in GPL. Under cinematic interpolation (CurrentIK) it
 * emits an ISOG9 on an identifier axis, and otherwise it emits a WAITSTILL. The private
 * GetNeededMacros overloads differ only in the type of their out parameter, so each branch picks
 * its overload through the variable it declares.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.TRC;

namespace ISOCNC.ISO.Actions
{
    #region ExactStop
    public sealed class ExactStop : Action
    {
        #region GetCorrespondingGPLMacros
        /// <summary>
        /// Devuelve las macros GPL correspondientes a esta acción.
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary GPLMs)
        {
			if (CurrentIK == InterpolationKind.Cinematic)
			{
				ISOG9 iSOG9;
				this.GetNeededMacros(GPLMs, out iSOG9);
				return new GPLMacro[] { iSOG9 };
			}
			WAITSTILL waitStill;
			this.GetNeededMacros(GPLMs, out waitStill);
			return new GPLMacro[] { waitStill };
		}

		private void GetNeededMacros(GPLMacrosDictionary GPLMs, out ISOG9 G9)
		{
			#region Creates the isog9
			// With an explicit kinematic type the G9 takes its identifier axis from the virtual
			// axes record. Any other type uses the real axes record.
			if (abi.KinematicType == KinematicType.Explicit)
			{
				G9 = new ISOG9(GPLMs, McrLoc, SourceInstruction,
					CurrentVirtualAxesRecord.CIdentifierAxis);
			}
			else
			{
				G9 = new ISOG9(GPLMs, McrLoc, SourceInstruction,
					CurrentRealAxesRecord.CIdentifierAxis);
			}
			#endregion
		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ExactStop
        (
            ActionBasicInfo ABI
        )
        :
            base(ABI)
        {
        }
        #endregion


		[MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (base.ToString() + "PARADA EXACTA ");
        }
	}
    #endregion
}
