/*
 * Builds a timed stop. The constructor stores a number of seconds that must pass a positivity
 * check. GetCorrespondingGPLMacros then emits a WAITSTILL over the axes in
 * CurrentRealAxesRecord.All.CISOAxesSequence, followed by a DELAY of that many seconds. In the
 * returned array the axis wait comes before the timed pause.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using ISOCNC.ISO.GPLMacros;

namespace ISOCNC.ISO.Actions
{
    #region Delay
    public sealed class Delay : Action
    {
        /// <summary>
        /// Seconds to be stopped
        /// </summary>
        private double _Seconds;


        #region GetCorrespondingGPLMacros

        /// <summary>
        /// Devuelve las macros GPL correspondientes a esta acción.
        /// </summary>
		private void GetNeededMacros(GPLMacrosDictionary GPLMs, out WAITSTILL WaitStill, out DELAY Delay)
		{
			WaitStill =
				new WAITSTILL(GPLMs, McrLoc, SourceInstruction,
					CurrentRealAxesRecord.All.CISOAxesSequence,
					false);

			// The stored seconds are wrapped in a CompilableDouble, so a Delay built with 2.5
			// yields a DELAY of 2.5.
			Delay =
				new DELAY(GPLMs, McrLoc, SourceInstruction,
					(CompilableDouble)_Seconds);
		}



		/// <summary>
		/// Devuelve las macros GPL correspondientes a esta acción.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary GPLMs){
			WAITSTILL waitStill;

			DELAY delay;

			#region Creates
			this.GetNeededMacros(GPLMs, out waitStill, out delay);
			#endregion

			return new GPLMacro[]{
					waitStill,
					delay
			};
		}
        #endregion
        #region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
        public Delay
        (
            ActionBasicInfo ABI,
            double Seconds
        )
        :
            base(ABI)
        {
            #region Validation
            // Any value that DoubleAccuracy.IsPositive does not accept, such as a negative one, is
            // refused here, so _Seconds only holds an accepted value. The exception's second
            // argument, which ArgumentException treats as the parameter name, carries the
            // formatted value.
            if(!DoubleAccuracy.IsPositive(Seconds)){
                throw new ArgumentException(
                    "Seconds must be positive.", 
                    DoubleAccuracy.ToString(Seconds));
            }
            #endregion
            this._Seconds=Seconds;
        }
        #endregion


		[MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (base.ToString() +
                "DETENCIÓN DURANTE UN TIEMPO FIJO DE " + DoubleAccuracy.ToString(_Seconds) + " SEGUNDOS ");
        }
	}
    #endregion
}
