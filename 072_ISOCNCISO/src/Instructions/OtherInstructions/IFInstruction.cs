namespace ISOCNC.ISO.Instructions.OtherInstructions
{
    using ISOCNC.ISO.Actions;
    using ISOCNC.ISO.Errors;
    using ISOCNC.Param;
    using System;
    using System.Linq;

    /// <summary>
    /// An "IF" instruction.
    /// </summary>
    public sealed class IFInstruction : Instruction
    {
        /// <summary>ISO Line where statement is placed.</summary>
        private ulong isoLine;

        /// <summary>Index of the compared variable.</summary>
        private UInt16? IDindexCompared;

        /// <summary>Index of variable/value compared.</summary>
        private UInt16? IDindexComparedTo;

        /// <summary>Comparator against which variables are compared.</summary>
        private Word.WordAddress comparator;

        /// <summary>VarValue</summary>
        private double val;

        /// <summary>N Tag label to GOTO when statement is true.</summary>
        private UInt64 tag_gotoLabel;

        /// <summary>
        /// Gets the line number of a instruction according with ISO Blocks block container.
        /// Lines indexes begin at 0. Each position of the ISO Blocks container refers to one line.
        /// </summary>
        public UInt64 ISOLine
        {
            get
            {
                return this.isoLine;
            }
        }

        /// <summary>
        /// Gets a TAG label to GOTO when statement is true.
        /// </summary>
        public UInt64 Goto_N_Tag
        {
            get
            {
                return this.tag_gotoLabel;
            }
        }

        /// <summary>
        /// Analices a <see cref="WordsBlock.WordsSequence">WordsSequence</see> to creates an instance of
        /// a IF Instruccion.
        /// First "word" in WordsSequence is expected to be IF and second one V.
        /// </summary>
        /// <param name="b">Machine status.</param>
        /// <param name="c">Instruction's location.</param>
        /// <param name="e">WordsSequence to analyze.</param>
        /// <param name="f">
        /// Position of first significant Word in the WordsSequence.
        /// In return, position of the Word right after the last Word consumed.
        /// </param>
        /// <returns>IF Instruction instantiated.</returns>
        /// <exception cref="System.ArgumentNullException">'words' is null (ISO-???).</exception>
        /// <exception cref="System.ArgumentException">
        /// First "word" in WordsSequence is not IF or second one is not V (ISO-???).
        /// </exception>
        internal static IFInstruction Analyze(MachineStatus b, Instruction.InstructionLocation c, WordsBlock.WordsSequence e, ref UInt16 f)
        {
            // Parsing starts at f; an f at or past the end means there is no IF word to read, and
            // that is rejected before any indexing.
            if (f >= e.Count)
            {
                var exceptionData = string.Concat(new object[] { "f: " + f, ", out of range of words [", e.Count, "]" });
                throw new System.ArgumentOutOfRangeException(nameof(f), exceptionData);
            }
            // Keeps the IF word's position, because f is advanced below and the operand offsets
            // (+1..+4) are measured from the IF itself.
            var ulIFInstructionPos = f;
            var firstWord = e[f++];
            // After the increment, f > 1 means IF was not the first word; the only prefix accepted
            // is a single N label, so IF must sit at position 1 with e[0] being N.
            if (f > 1)
            {
                if (f != 2 || e[0].Address != Word.WordAddress.N)
                {
                    throw new ISOException(ISOExceptionCode.ISO113, e.OwnerISOLineIndex + 1);
                }
            }

            // The IF form has a fixed shape of exactly five words from IF onward: IF, operand,
            // comparator, GOTO, N. Words before or after break the count.
            if (e.Count - ulIFInstructionPos != 5)
            {
                throw new ISOException(ISOExceptionCode.ISO114, e.OwnerISOLineIndex + 1);
            }

            // Check operands and GOTO label TAG
            if (e[(ushort)(ulIFInstructionPos + 1)].Address != Word.WordAddress.VGPL && e[(ushort)(ulIFInstructionPos + 1)].Address != Word.WordAddress.V)
            {
                throw new ISOException(ISOExceptionCode.ISO114, e.OwnerISOLineIndex + 1);
            }

            // Only the six comparison words are allowed in the third slot; anything else fails
            // with the same code as a malformed layout.
            if (e[(ushort)(ulIFInstructionPos + 2)].Address != Word.WordAddress.EqualSign
                && e[(ushort)(ulIFInstructionPos + 2)].Address != Word.WordAddress.LargerEqualSign
                && e[(ushort)(ulIFInstructionPos + 2)].Address != Word.WordAddress.LargerSign
                && e[(ushort)(ulIFInstructionPos + 2)].Address != Word.WordAddress.SmallerEqualSign
                && e[(ushort)(ulIFInstructionPos + 2)].Address != Word.WordAddress.SmallerSign
                && e[(ushort)(ulIFInstructionPos + 2)].Address != Word.WordAddress.DifferentSign)
            {
                throw new ISOException(ISOExceptionCode.ISO114, e.OwnerISOLineIndex + 1);
            }

            if (e[(ushort)(ulIFInstructionPos + 3)].Address != Word.WordAddress.GOTO)
            {
                throw new ISOException(ISOExceptionCode.ISO114, e.OwnerISOLineIndex + 1);
            }

            if (e[(ushort)(ulIFInstructionPos + 4)].Address != Word.WordAddress.N)
            {
                throw new ISOException(ISOExceptionCode.ISO114, e.OwnerISOLineIndex + 1);
            }

            UInt16? IDindexCompared = null;
            UInt16? IDindexComparedTo = null;
            // IF serves as a placeholder comparator; the shape checks above guarantee a real
            // comparator word replaces it in the loop.
            Word.WordAddress comparator = Word.WordAddress.IF;
            double val = 0.0;
            UInt64 tag_gotoLabel = 0;
            // The loop starts just after IF and reads to the end; the checks above already fixed
            // the positions, so the switch only takes each value.
            for (ushort ul = f; ul < e.Count; ul++)
            {
                switch (e[ul].Address)
                {
                    case Word.WordAddress.IF:
                        break;
                    case Word.WordAddress.GOTO:
                        break;
                    case Word.WordAddress.V:
                        // V indexes must lie in 1..30; for example V0 and V31 fail with ISO059.
                        if ((int)e[ul].CodeVal < 1 || (int)e[ul].CodeVal > 30)
                        {
                            throw new ISOException(ISOExceptionCode.ISO059, e.OwnerISOLineIndex + 1);
                        }

                        IDindexComparedTo = (ushort)e[ul].CodeVal;
                        break;
                    case Word.WordAddress.N:
                        // The jump target comes from the trailing N word's line-number value, not
                        // from its code value.
                        tag_gotoLabel = e[ul].LineNumberValue;
                        break;
                    case Word.WordAddress.EqualSign:
                        comparator = Word.WordAddress.EqualSign;
                        // The comparator word carries the right-hand constant as its generic
                        // value, so the comparator and the value are read from the same word.
                        val = e[ul].GenericVal;
                        break;
                    case Word.WordAddress.SmallerSign:
                        comparator = Word.WordAddress.SmallerSign;
                        val = e[ul].GenericVal;
                        break;
                    case Word.WordAddress.LargerSign:
                        comparator = Word.WordAddress.LargerSign;
                        val = e[ul].GenericVal;
                        break;
                    case Word.WordAddress.VGPL:
                        // Only VGPL1 is accepted as the compared variable; any other index fails
                        // with ISO115.
                        if ((int)e[ul].CodeVal != 1)
                        {
                            throw new ISOException(ISOExceptionCode.ISO115, e.OwnerISOLineIndex + 1);
                        }

                        IDindexCompared = (ushort)e[ul].CodeVal;
                        break;
                    case Word.WordAddress.SmallerEqualSign:
                        comparator = Word.WordAddress.SmallerEqualSign;
                        val = e[ul].GenericVal;
                        break;
                    case Word.WordAddress.LargerEqualSign:
                        comparator = Word.WordAddress.LargerEqualSign;
                        val = e[ul].GenericVal;
                        break;
                    case Word.WordAddress.DifferentSign:
                        comparator = Word.WordAddress.DifferentSign;
                        val = e[ul].GenericVal;
                        break;
                    default:
                        throw new ISOException(ISOExceptionCode.ISO113, e.OwnerISOLineIndex + 1);
                }
            }

            // The whole rest of the sequence is consumed, so f is returned as Count.
            f = e.Count;
            // Stored line numbers are 1-based, which is why one is added to the 0-based owner line
            // index.
            return new IFInstruction(b, c, (ulong)(e.OwnerISOLineIndex + 1), IDindexCompared, IDindexComparedTo, comparator, val, tag_gotoLabel);
        }

        /// <summary>
        /// Initializes a new instance of the IFInstruction class.
        /// </summary>
        /// <param name="b">Machine status.</param>
        /// <param name="c">Instruction's location.</param>
        /// <param name="e">ISO Line where statement is placed.</param>
        /// <param name="f">Index of the compared variable.</param>
        /// <param name="indexComparedTo">Index of variable/value compared.</param>
        /// <param name="comparator">Comparator against which variables are compared.</param>
        /// <param name="val">VarValue</param>
        /// <param name="o">N Tag label to GOTO when statement is true.</param>
        /// <exception cref="System.ArgumentNullException">Event 'Requested' is null.</exception>
        internal IFInstruction(MachineStatus b, Instruction.InstructionLocation c, ulong e, UInt16? f, UInt16? indexComparedTo, Word.WordAddress comparator, double val, UInt64 o) : base(b, c)
        {
            System.Diagnostics.Debug.Assert(!(null == this.Requested));
            this.isoLine = e;
            this.IDindexCompared = f;
            this.IDindexComparedTo = indexComparedTo;
            this.comparator = comparator;
            this.val = val;
            this.tag_gotoLabel = o;
            // The V/VGPL check guarantees that at least one operand index is set.
            System.Diagnostics.Debug.Assert(null != this.IDindexCompared || null != this.IDindexComparedTo); // One of the two must be set.
        }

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
            // The action takes every parsed operand as it is; both indexes may be null except the
            // one the operand word set.
            return new ISOCNC.ISO.Actions.IfStatement(GetActionABI(b, afterExecutionMS.Outfit), isoLine, IDindexCompared, IDindexComparedTo, comparator, val, tag_gotoLabel);
        }
    }
}
