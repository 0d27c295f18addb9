/*
 * Holds the parsed parts of an ISO IF instruction: the line it sits on, the variable tested, a
 * command word address, a numeric value and the N tag to jump to when the condition holds. As a
 * StopCompiling action its only macro is a single WAITSTILL. The condition data is exposed through
 * read-only properties.
 */
using RalneVo.Base.Compiler;
using RalneVo.Base.ScintillaNET;
using ISOCNC.ISO.GPLMacros;

namespace ISOCNC.ISO.Actions
{
    /// <summary>
    /// Important: This is a stopcompiling action.
    /// </summary>
    public sealed class IfStatement : StopCompiling
    {
        private ulong _isoline;
        /// <summary>
        /// ToString shows _Express_VGPL when it has a value and otherwise _Express_V, which prints
        /// as an empty string if it is null too.
        /// </summary>
        private ushort? _Express_VGPL;
        private ushort? _Express_V;
        private Word.WordAddress _command;
        private double _value;
        private ulong _GotoN;


        public ulong ISOLine
        {
            get { return _isoline; }
        }

        public ushort? Variable_VGPL
        {
            get { return _Express_VGPL; }
        }

        public ushort? Variable_V
        {
            get { return _Express_V; }
        }

        public Word.WordAddress Command
        {
            get { return _command; }
        }

        public double Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Gets the tag of the next N instruction that must be executed when the IF condition is satisfied.
        /// </summary>
        public ulong GOTO_N_Tag
        {
            get { return _GotoN; }
        }

        public IfStatement(Action.ActionBasicInfo actionbasicinfo, ulong line, ushort? _vgpl, ushort? _v, Word.WordAddress _cmd, double _val, ulong _gotonTag)
            : base(actionbasicinfo)
        {
            Trace.Method();

            _isoline = line;
            _Express_VGPL = _vgpl;
            _Express_V = _v;
            _command = _cmd;
            _value = _val;
            _GotoN = _gotonTag;
        }

        /// <summary>
        /// The true argument goes to the inherited WAITSTILL helper; none of the IF data enters the
        /// macro.
        /// </summary>
        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
        {
            WAITSTILL waitstill;
            GetNeededMacros(gmd, out waitstill, true);

            return new GPLMacro[] { waitstill };
        }

        public override string ToString()
        {
            return base.ToString() + ", Line[" + _isoline + "]" + ", Express[" + (_Express_VGPL == null ?
                _Express_V.ToString() : _Express_VGPL.ToString()) + "] , Command[" + _command.ToString() + "]" + ", Numeric Value[" + _value.ToString() + "]" +
                ", Tag Destination[" + _GotoN.ToString() + "]";
        }
    }
}
