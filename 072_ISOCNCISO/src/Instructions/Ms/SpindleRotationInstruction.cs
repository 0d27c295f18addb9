namespace ISOCNC.ISO.Instructions.Ms
{
    using ISOCNC.ISO.Actions;
    using ISOCNC.Param;
    using System;

    /// <summary>
    /// An "Spindle rotation M instruction".
    /// </summary>
    public sealed class SpindleRotationInstruction : MInstruction
    {
        /// <summary>
        /// Spindle rotation direct right code identifier.
        /// </summary>
        internal readonly static Word.CodeValue codevSpindleRotationDirectRight;

        /// <summary>
        /// Spindle rotation direct left code identifier.
        /// </summary>
        internal readonly static Word.CodeValue codevSpindleRotationDirectLeft;

        /// <summary>
        /// Spindle rotation couner clock wise code identifier.
        /// </summary>
        internal readonly static Word.CodeValue codevSpindleRotationCounteClockWise;

        /// <summary>
        /// Mode of rotation.
        /// </summary>
        private SpindleRotationData.RotationMode rotationMode;

        /// <summary>
        /// Initializes a new instance of the SpindleRotationInstruction class.
        /// </summary>
        /// <param name="b">Machine status.</param>
        /// <param name="c">Instruction's location.</param>
        /// <param name="e">Value of the code.</param>
        /// <exception cref="System.ArgumentNullException">Event 'Requested' is null.</exception>
        /// <exception cref="ArgumentException">'code' is not valid (ISO-???).</exception>
        internal SpindleRotationInstruction(MachineStatus b, Instruction.InstructionLocation c, Word.CodeValue e) : base(b, c, e)
        {
            System.Diagnostics.Debug.Assert(!(null == this.Requested));
            // Only codes 3, 4 and 5 are accepted; any other code throws before the rotation mode
            // is set.
            if (!(e == SpindleRotationInstruction.codevSpindleRotationDirectRight || e == SpindleRotationInstruction.codevSpindleRotationDirectLeft || e == SpindleRotationInstruction.codevSpindleRotationCounteClockWise))
            {
                throw new System.ArgumentException("e");
            }

            // The code value is cast straight to the rotation mode, so the mode enum's numbers
            // must match codes 3 to 5.
            this.rotationMode = (SpindleRotationData.RotationMode)(ushort)e;
        }

        /// <summary>
        /// Applies the instruction to a machine status.
        /// </summary>
        /// <param name="b">Machine status.</param>
        /// <param name="c">Variables and functions global object.</param>
        /// <param name="e">Remarks manager.</param>
        /// <exception cref="System.ArgumentNullException">'e' is null.</exception>
        /// <exception cref="System.ArgumentException">'status' is not this.Requested.</exception>
        public override void ApplyTo(MachineStatus b, GPLISOVariablesAndFuctions c, ActionsConsumer.WarningManager e)
        {
            // The mode is written to the status before the base apply runs, so the base logic
            // already sees the new rotation.
            b.SpindleRotation.Mode = this.rotationMode;
            base.ApplyTo(b, c, e);
        }

        /// <summary>
        /// Gets the string value of this instance.
        /// </summary>
        /// <returns>String representation of the value of this instance.</returns>
        public override string ToString()
        {
            return base.ToString() + " SpindleRotation" + this.rotationMode.ToString();
        }

        /// <summary>
        /// Initializes static members of the SpindleRotationInstruction class.
        /// </summary>
        static SpindleRotationInstruction()
        {
            // Codes 3, 4 and 5 select direct right, direct left and counterclockwise rotation;
            // MInstruction.Analyze routes exactly these codes here.
            SpindleRotationInstruction.codevSpindleRotationDirectRight = (Word.CodeValue)3;
            SpindleRotationInstruction.codevSpindleRotationDirectLeft = (Word.CodeValue)4;
            SpindleRotationInstruction.codevSpindleRotationCounteClockWise = (Word.CodeValue)5;
        }
    }
}
