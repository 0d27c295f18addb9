namespace ISOCNC.ISO.Instructions.Ms
{
    using ISOCNC.ISO.Actions;
    using ISOCNC.ISO.Errors;
    using ISOCNC.Param;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RalneVo.ClassLibraries;

    /// <summary>
    /// M instruction.
    /// </summary>
    public abstract class MInstruction : Instruction
    {
        /// <summary>
        /// Value of the code.
        /// </summary>
        protected Word.CodeValue codevalue;

        /// <summary>
        /// Parameters.
        /// </summary>
        protected Double[,] parameters;

        /// <summary>
        /// Gets the number of M instruction.
        /// </summary>
        public Word.CodeValue Code
        {
            get
            {
                return this.codevalue;
            }
        }

        /// <summary>
        /// Gets matrix of parameters.
        /// </summary>
        public Double[,] Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        /// <summary>
        /// Analices a <see cref="WordsBlock.WordsSequence">WordsSequence</see> to creates an
        /// instance of M Instruccion.
        /// First "word" in WordsSequence is expected to be M.
        /// </summary>
        /// <param name="b">Machine status.</param>
        /// <param name="c">Instruction's location.</param>
        /// <param name="e">WordsSequence to analyse.</param>
        /// <param name="f">
        /// Position of first significant Word in the WordsSequence.
        /// In return, position of the Word right after the last Word consumed.
        /// </param>
        /// <returns>M Instruction instantiated.</returns>
        /// <exception cref="System.ArgumentNullException">'words' is null (ISO-???).</exception>
        /// <exception cref="System.ArgumentException">
        /// First "word" in WordsSequence is not M (ISO-???).
        /// </exception>
        // the name Instruction.GetInstruction calls Analyze by
        internal static MInstruction GetMInstruction(MachineStatus b, Instruction.InstructionLocation c, WordsBlock.WordsSequence e, ref UInt16 f) { return Analyze(b, c, e, ref f); }

        internal static MInstruction Analyze(MachineStatus b, Instruction.InstructionLocation c, WordsBlock.WordsSequence e, ref UInt16 f)
        {
            // First location is a M
            if (f >= e.Count)
            {
                var exceptionData = string.Concat(new object[] { 
                    "f: " + f, ", out of range of words [", e.Count, "]" });
                throw new ArgumentOutOfRangeException(nameof(f), exceptionData);
            }
            Word wRet = e[f++];

            // Order matters: end of program, spindle rotation and tool change are tested before
            // the custom branch, so their codes never reach it.
            if (wRet.CodeVal == EndOfProgramInstruction.codevEndProgram)
            {
                return new EndOfProgramInstruction(b, c);
            }
            else if (wRet.CodeVal == SpindleRotationInstruction.codevSpindleRotationDirectRight
                        || wRet.CodeVal == SpindleRotationInstruction.codevSpindleRotationDirectLeft
                        || wRet.CodeVal == SpindleRotationInstruction.codevSpindleRotationCounteClockWise)
            {
                return new SpindleRotationInstruction(b, c, wRet.CodeVal);
            }
            else if (wRet.CodeVal == OutfitSelectionInstruction.codevToolChange)
            {
                // Tool change needs a T word right after the M. Running out of words reports
                // ISO017 through the sequence, and any other word reports ISO014.
                if (f >= e.Count)
                {
                    e.ThrowISOException(ISO.Errors.ISOExceptionCode.ISO017);
                }

                if (e[f].Address != Word.WordAddress.T)
                {
                    throw new ISOException(ISO.Errors.ISOExceptionCode.ISO014, e.OwnerISOLineIndex + 1);
                }

                Word wTool = e[f++];

                return new OutfitSelectionInstruction(b, c, wTool.ToolSelectorVal);
            }
            else
            {
                // Check if it's a custom one
                if (e.Count > f + 1)
                {
                    #region custom M
                    // Check if the characteres present indicate there's a custom M
                    Boolean flIsCustom = false;
                    Boolean flTherIsOther = false;
                    // First pass: any P or equal sign marks a custom M; any word other than P,
                    // equal sign or N marks foreign content.
                    for (var uIndex = f; uIndex < e.Count; uIndex++)
                    {
                        if (e[uIndex].Address == Word.WordAddress.P || e[uIndex].Address == Word.WordAddress.EqualSign)
                        {
                            flIsCustom = true;
                        }

                        if (
                            e[uIndex].Address != Word.WordAddress.P
                            && e[uIndex].Address != Word.WordAddress.EqualSign
                            && e[uIndex].Address != Word.WordAddress.N)
                        {
                            flTherIsOther = true;
                        }
                    }

                    if (flIsCustom)
                    {
                        // "Is a custom"
                        if (flTherIsOther)
                        {
                            // The other characters, if there they are, can be only TAG N
                            throw new ISOException(ISO.Errors.ISOExceptionCode.ISO107, e.OwnerISOLineIndex + 1);
                        }

                        // As with IF, a custom M may be preceded only by one N label at position
                        // 0.
                        if (f > 1)
                        {
                            if (f != 2 || e[0].Address != Word.WordAddress.N)
                            {
                                throw new ISOException(ISO.Errors.ISOExceptionCode.ISO107, e.OwnerISOLineIndex + 1);
                            }
                        }

                        // "Is a custom", TAG N also present
                        for (var uIndex = f; uIndex < e.Count; uIndex++)
                        {
                            if (
                                e[uIndex].Address != Word.WordAddress.P
                                && e[uIndex].Address != Word.WordAddress.EqualSign
                                && e[uIndex].Address != Word.WordAddress.N)
                            {
                                throw new ISOException(ISO.Errors.ISOExceptionCode.ISO107, e.OwnerISOLineIndex + 1);
                            }

                            // P and the equal sign must come as adjacent pairs: P is followed by
                            // an equal sign, and an equal sign is preceded by P. A P as the very
                            // last word is reported as a format error.
                            if (e[uIndex].Address == Word.WordAddress.P && (uIndex + 1 >= e.Count || e[(ushort)(uIndex + 1)].Address != Word.WordAddress.EqualSign))
                            {
                                throw new ISOException(ISO.Errors.ISOExceptionCode.ISO108, e.OwnerISOLineIndex + 1);
                            }

                            if (e[uIndex].Address == Word.WordAddress.EqualSign && e[(ushort)(uIndex - 1)].Address != Word.WordAddress.P)
                            {
                                throw new ISOException(ISO.Errors.ISOExceptionCode.ISO108, e.OwnerISOLineIndex + 1);
                            }

                            if (e[uIndex].Address == Word.WordAddress.P)
                            {
                                // Parameter numbers must be in 1..30; 30 is also the slot used for
                                // the status word below.
                                if ((Int32)e[uIndex].CodeVal > 30 || (Int32)e[uIndex].CodeVal < 1)
                                {
                                    throw new ISOException(ISO.Errors.ISOExceptionCode.ISO109, e.OwnerISOLineIndex + 1);
                                }
                            }
                        }

                        // "Is a custom" format ok; 
                        //  M(num)P(1..30)=X(val)P(1..30)=X(val)... 
                        // where X indicate that a value could be Parameters[i, 0]=CodeValue or Parameters[i, 0]=double
                        List<Double[]> arrayCV_VAL = new List<Double[]>();
                        // Each equal sign is paired with the most recent P number; N words are
                        // skipped but still advance f.
                        Int32 currentCodeValue = 0;
                        for (var uIndex = f; uIndex < e.Count; uIndex++)
                        {
                            if (e[uIndex].Address == Word.WordAddress.P)
                            {
                                currentCodeValue = (Int32)e[uIndex].CodeVal;
                            }
                            else if (e[uIndex].Address == Word.WordAddress.EqualSign)
                            {
                                arrayCV_VAL.Add(new Double[2] { (Double)currentCodeValue, e[uIndex].GenericVal });
                            }

                            f++;
                        }


                        // When the ISO status-byte option is 1 in the ini file, one extra row is
                        // reserved for the status entry.
                        Int32 contador = arrayCV_VAL.Count;
                        if (TpaIni.GetIniLongInSection(ISOCoreApplication.strISOSection, ISOCoreApplication.strISOStatusByte, 0) == 1)
                        {
                            contador++;
                        }

                        Double[,] parameters = new Double[contador, 2];

                        Int32 result = 0;
                        Int32 resultValor = 0;

                        for (Int32 i = 0; i < arrayCV_VAL.Count; i++)
                        {
                            parameters[i, 0] = arrayCV_VAL[i][0];
                            parameters[i, 1] = arrayCV_VAL[i][1];
                            if (TpaIni.GetIniLongInSection(ISOCoreApplication.strISOSection, ISOCoreApplication.strISOStatusByte, 0) == 1)
                            {
                                resultValor = Int32.Parse(parameters[i, 0].ToString());
                                // Each parameter number p sets bit p-1. For example, P1, P3 and P4
                                // give 1+4+8=13, stored in the last row as [30, 13]. A repeated P
                                // sets its bit only once.
                                result |= 1 << (resultValor - 1);
                                parameters[arrayCV_VAL.Count, 0] = (Double)30;
                                parameters[arrayCV_VAL.Count, 1] = (Double)result;
                            }
                        }
                        System.Diagnostics.Debug.WriteLine("parameters = " + parameters.GetType());

                        return new CustomMInstruction(b, c, wRet.CodeVal, parameters);
                        #endregion
                    }
                    else
                    {
                        // "No es una customizada"
                        if (TpaIni.GetIniLongInSection(ISOCoreApplication.strISOSection, ISOCoreApplication.strISOStatusByte, 0) == 1)
                        {
                            // With the status option on, a code with no parameters still carries
                            // one row [30, 0].
                            Double[,] parametersInicial = new Double[1, 2];
                            parametersInicial[0, 0] = (Double)30;
                            parametersInicial[0, 1] = (Double)(0);
                            System.Diagnostics.Debug.WriteLine("parameters1 = " + parametersInicial.GetType());

                            return new CustomMInstruction(b, c, wRet.CodeVal, parametersInicial);
                        }
                        else
                        {
                            System.Diagnostics.Debug.WriteLine("parameters2 = " + null);
                            return new CustomMInstruction(b, c, wRet.CodeVal, null);
                        }
                    }
                }
                else
                {
                    // "A single one"
                    if (TpaIni.GetIniLongInSection(ISOCoreApplication.strISOSection, ISOCoreApplication.strISOStatusByte, 0) == 1)
                    {
                        Double[,] parametersInicial = new Double[1, 2];
                        parametersInicial[0, 0] = (Double)30;
                        parametersInicial[0, 1] = (Double)(0);

                        return new CustomMInstruction(b, c, wRet.CodeVal, parametersInicial);
                    }
                    else
                    {
                        return new CustomMInstruction(b, c, wRet.CodeVal, null);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the MInstruction class.
        /// </summary>
        /// <param name="b">Machine status.</param>
        /// <param name="c">Instruction's location.</param>
        /// <param name="e">Value of the code.</param>
        /// <exception cref="System.ArgumentNullException">Event 'Requested' is null.</exception>
        internal MInstruction(MachineStatus b, Instruction.InstructionLocation c, Word.CodeValue e) : base(b, c)
        {
            System.Diagnostics.Debug.Assert(!(null == this.Requested));
            codevalue = e;
        }

        /// <summary>
        /// Initializes a new instance of the MInstruction class.
        /// </summary>
        /// <param name="b">Machine status.</param>
        /// <param name="c">Instruction's location.</param>
        /// <param name="e">Value of the code.</param>
        /// <param name="f">Parameters.</param>
        /// <exception cref="System.ArgumentNullException">Event 'Requested' is null.</exception>
        internal MInstruction(MachineStatus b, Instruction.InstructionLocation c, Word.CodeValue e, Double[,] f) : base(b, c)
        {
            System.Diagnostics.Debug.Assert(!(null == this.Requested));
            this.codevalue = e;

            // The parameter matrix is copied, so later edits to the caller's array do not change
            // this instruction.
            if (null != f)
            {
                this.parameters = new Double[f.GetLength(0), f.GetLength(1)];
                for (var i = 0; i < f.GetLength(0); i++)
                {
                    for (var j = 0; j < f.GetLength(1); j++)
                    {
                        this.parameters[i, j] = f[i, j];
                    }
                }
            }
            else
            {
                this.parameters = null;
            }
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
            // A null matrix means no parameters were given and the status option was off; the
            // parameterless action is used then.
            if (null != this.parameters)
                return new ISOCNC.ISO.Actions.CallingM(GetActionABI(b, afterExecutionMS.Outfit), (ushort)this.codevalue, this.parameters);
            else
                return new ISOCNC.ISO.Actions.CallingM(GetActionABI(b, afterExecutionMS.Outfit), (ushort)this.codevalue);
        }

        /// <summary>
        /// Gets the string value of this instance.
        /// </summary>
        /// <returns>String representation of the value of this instance.</returns>
        public override string ToString()
        {
            return base.ToString() + " M" + this.codevalue.ToString();
        }
    }
}
