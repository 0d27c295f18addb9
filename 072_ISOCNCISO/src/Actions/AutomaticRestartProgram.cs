/*
 * Turns an automatic program restart into GPL macros: GetCorrespondingGPLMacros asks
 * GetNeededMacros for a single FCALL built from IVF.OM and wraps it in a one-element array. When
 * IVF.OM is null no call is built, so that array holds a null entry.
 */
using System;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.AlbatrosOLEInterface;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.TRC;

namespace ISOCNC.ISO.Actions
{
    #region AutomaticRestartProgram
    public sealed class AutomaticRestartProgram : Action
    {

        #region GetCorrespondingGPLMacros
        /// <summary>
        /// Devuelve la macro GPL correspondiente a esta acción.
        /// </summary>
        private void GetNeededMacros( GPLMacrosDictionary GPLMs, out FCALL FunctionCall)
        {
			RalneVo.Base.AlbatrosOLEInterface.CompilableFunction function = IVF.OM;

			// Assigned first because an out parameter must be set on every path, including the one
			// where IVF.OM is null.
			FunctionCall = null;
			if (function != null)
			{
				FunctionCall =
					new FCALL(GPLMs, McrLoc, SourceInstruction, function,
						null);
			}
		}

		/// <summary>
		/// Devuelve la macro GPL correspondiente a esta acción.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary GPLMs)
        {
			FCALL fC;
			this.GetNeededMacros(GPLMs, out fC);
			return new GPLMacro[] { fC };
		}
		#endregion
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
        public AutomaticRestartProgram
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
            // Appends the Spanish description directly to the base text, with nothing inserted
            // between them.
            return (base.ToString() + "REARRANQUE AUTOMÁTICO DEL PROGRAMA");
        }
    }
    #endregion
}
