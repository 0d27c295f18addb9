/*
 * Represents a wait until all channel axes are still. It carries no data of its own, and
 * GetCorrespondingGPLMacros returns a single WAITSTILL obtained through the GetNeededMacros
 * overload that has a WAITSTILL out parameter.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using ISOCNC;
using ISOCNC.ISO.GPLMacros;


namespace ISOCNC.ISO.Actions
{
    #region Waitstill
    public sealed class Waitstill_G909 : Action
    {
        #region GetCorrespondingGPLMacros
        /// <summary>
        /// Devuelve las macros GPL corrspondientes a esta acción.
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary GPLMs)
        {
			WAITSTILL waitst;
			this.GetNeededMacros(GPLMs, out waitst);
			// The result is always a one-element array, so callers get exactly one macro for this
			// action.
			return new GPLMacro[] { waitst };

		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
        public Waitstill_G909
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
            return (base.ToString() + "WAITSTILL FOR ALL CHANNEL AXES  ");
        }

    }
    #endregion
}
