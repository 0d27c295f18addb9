/*
 * Ends the program by emitting GPL macros that close with an FRET, preceded by an FCALL to
 * abi.IVF.oi when that function is set. Which macros come first depends on the current
 * interpolation kind and on the type of the final displacement passed to the constructor. A
 * StartingPositioning gets no wait; other displacements first get a WAITSTILL and, depending on
 * the branch, an ISOM2.
 */
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.ISO.Actions
{
    public sealed class EndProgram : Action
    {
        private Displacement _fp;

        /// <summary>
        /// fcall stays null when abi.IVF.oi is null; fret is built on every call.
        /// </summary>
        private void GetNeededMacros(GPLMacrosDictionary gmd, out FRET fret, out FCALL fcall)
        {
            fret = new FRET(gmd, McrLoc, abi.SourceInstruction);

            fcall = null;
            var c = abi.IVF.oi;
            if (c != null)
            {
                fcall = new FCALL(gmd, McrLoc, abi.SourceInstruction, c, null);
            }
        }

        private GPLMacro[] GetMicrosIIM2STD(GPLMacrosDictionary gmd)
        {
            FRET fret;
            FCALL fcall;
            GetNeededMacros(gmd, out fret, out fcall);

            // Tested before Positioning, so a displacement matching both types takes this
            // two-macro path.
            if (this._fp is StartingPositioning)
                return new GPLMacro[] { fcall, fret };
            WAITSTILL waitstill;
            GetNeededMacros(gmd, out waitstill);

            // Under M089 only a Positioning gets an ISOM2 after the wait; any other displacement
            // type gets just WAITSTILL, FCALL and FRET.
            if (this._fp is Positioning)
            {
                ISOM2 isom2;
                GetNeededMacros(gmd, out isom2);
                return new GPLMacro[] { waitstill, isom2, fcall, fret };
            }
            else
            {
                return new GPLMacro[] { waitstill, fcall, fret };
            }
        }

        private GPLMacro[] GetMicrosM2STD(GPLMacrosDictionary gmd)
        {
            FRET fret;
            FCALL fcall;
            GetNeededMacros(gmd, out fret, out fcall);

            // Outside M089 every displacement that is not a StartingPositioning gets WAITSTILL,
            // ISOM2, FCALL and FRET, in that order.
            if (this._fp is StartingPositioning)
                return new GPLMacro[] { fcall, fret };
            WAITSTILL waitstill;
            GetNeededMacros(gmd, out waitstill);

            ISOM2 isom2;
            GetNeededMacros(gmd, out isom2);
            return new GPLMacro[] { waitstill, isom2, fcall, fret };
        }

        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
        {
            InterpolationKind kin = abi.CurrentIK;

            // Only M089 selects the first builder; every other value of the cast, including ones
            // with no named case, uses GetMicrosM2STD.
            switch ((InterpolationKindSwitch)kin)
            {
                case InterpolationKindSwitch.M089:
                    return GetMicrosIIM2STD(gmd);
                default:
                    return GetMicrosM2STD(gmd);
            }
        }

        public EndProgram(Action.ActionBasicInfo actionbasicinfo, Displacement fp)
            : base(actionbasicinfo)
        {
            Trace.Method();
            this._fp = fp;
        }

        public override string ToString()
        {
            return base.ToString() + "EndProgram";
        }
    }
}
