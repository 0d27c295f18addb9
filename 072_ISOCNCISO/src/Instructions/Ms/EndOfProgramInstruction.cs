namespace ISOCNC.ISO.Instructions.Ms
{
    using ISOCNC.ISO.Actions;
    using ISOCNC.Param;
    using System;

    /// <summary>
    /// An "End of Program M instruction".
    /// </summary>
    public sealed partial class EndOfProgramInstruction : MInstruction
    {
        /// <summary>
        /// End of program code identifier.
        /// </summary>
        internal readonly static Word.CodeValue codevEndProgram;

        /// <summary>
        /// Return corresponding action.
        /// </summary>
        /// <param name="b">Variables and functions global object.</param>
        /// <param name="c">Displacement to move.</param>
        /// <exception cref="System.ArgumentNullException">'b' is null.</exception>
        /// <exception cref="System.ArgumentException">Wrong null action.</exception>
        /// <returns>Action executing the instruction.</returns>
        public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(GPLISOVariablesAndFuctions b, ISOCNC.ISO.Actions.Displacement c, ISOOutfitPar e)
        {
            return new ISOCNC.ISO.Actions.EndProgram(GetActionABI(b, afterExecutionMS.Outfit), c);
        }

        /// <summary>
        /// Gets the string value of this instance.
        /// </summary>
        /// <returns>String representation of the value of this instance.</returns>
        public override string ToString()
        {
            // The trailing newline means the string of this instruction always ends its own line.
            return base.ToString() + " EndProgram" + System.Environment.NewLine;
        }

        /// <summary>
        /// Initializes static members of the EndOfProgramInstruction class.
        /// </summary>
        static EndOfProgramInstruction()
        {
            // Code value 2 marks end of program; MInstruction.Analyze tests this value first.
            EndOfProgramInstruction.codevEndProgram = (Word.CodeValue)2;
        }
    }
}
