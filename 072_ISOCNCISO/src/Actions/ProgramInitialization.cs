/*
 * Emits a single FCALL to the function given at construction; the action is built without
 * ActionBasicInfo, and the call has no source instruction and no arguments.
 */
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.ISO.Actions
{
    public sealed class ProgramInitialization : Action
    {
        private CompilableFunction _fc_x;

        private void GetNeededMacros(GPLMacrosDictionary gmd, out FCALL fcall)
        {
            fcall = null;
            var c = _fc_x;
            if (c != null)
            {
                fcall = new FCALL(gmd, McrLoc, null, c, null);
            }
        }

        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
        {
            FCALL f;
            GetNeededMacros(gmd, out f);

            return new GPLMacro[] { f };
        }

        /// <summary>
        /// A null function is refused with ArgumentNullException, so GetNeededMacros finds one and
        /// the returned array does not hold null.
        /// </summary>
        public ProgramInitialization(CompilableFunction fc_x)
            : base(null)
        {
            Trace.Method();
            if (fc_x == null)
            {
                throw new System.ArgumentNullException("fc_x");
            }

            _fc_x = fc_x;
        }
    }
}
