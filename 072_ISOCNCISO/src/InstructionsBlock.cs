namespace ISOCNC.ISO {
    /// <summary>
    /// Blocco di Istruzioni estratte dalla sequenza di BlockWords corrispondenti ad un Blocco ISO di Istruzioni
    /// </summary>
    sealed public class InstructionsBlock {
        /// <summary>
        /// modella Blocco di Istruzioni
        /// </summary>
        RalneVo.Base.Collections.ListEx<ISOCNC.ISO.Instructions.Instruction> _Instructions;
        /// <summary>
        /// Collezione di Istruzioni corrispondenti alle WordsSequence delBlocco
        /// </summary>

        public RalneVo.Base.Collections.ListEx<ISOCNC.ISO.Instructions.Instruction> Instructions {
            get { return (_Instructions); }
        }


        /// <summary>
        /// numero che identifica il Blocco associato
        /// </summary>
        int _LineNumber;
        /// <summary>
        /// Numero di Blocco ISO corrispondente a questo Blocco di Istruzioni
        /// <para>Valori accettati: da -1 (sentinella di indeterminatezza specificata)
        /// a 2147483647 (entrambi inclusi).</para>
        /// </summary>
        public long LineNumber {
            get {
                return (_LineNumber);
            }
        }//fine di get


        /// <summary>
        /// sentinella di fine blocco
        /// </summary>
        bool _EndBlock;
        /// <summary>
        /// Quando true indica che il Blocco di Istruzioni in cui compare e' quello finale di Blocco,
        /// altrimenti false
        /// </summary>
        public bool EndBlock {
            get {
                return (_EndBlock);
            }
        }//fine di get

        
        //instructions blocks collection methods

        /// <summary>
        /// Ottiene l'indice di inizio dell'intervallo di indici di Macro associati al presente ISOLine
        /// <para>Nota: se non ci sono Istruzioni o se nessuna delle Istruzioni presenti ha Macro associati,
        /// viene restituito GPLMacros.GPLMacro.UnassignedIndex</para>
        /// </summary>
        public int DerivingGPLMacroSequenceLowerIndex {
            get {
                // The first instruction with macros, in list order, gives the lower bound of the
                // range.
                for (int _i = 0; _i < _Instructions.Count; _i++) {
                    ISOCNC.ISO.Instructions.Instruction _Instruction = _Instructions[_i];
                    if (_Instruction.HasDerivingMacros) {
                        return _Instruction.DerivingGPLMacroSequenceLowerIndex;
                    }
                }

                return ISOCNC.ISO.GPLMacros.GPLMacro.UnassignedIndex;
            }
        }//fine di get DerivingGPLMacroSequenceLowerIndex


        /// <summary>
        /// Ottiene l'indice di fine dell'intervallo di indici di Macro associati al presente ISOLine
        /// <para>Nota: se non ci sono Istruzioni o se nessuna delle Istruzioni presenti ha Macro associati,
        /// viene restituito GPLMacros.GPLMacro.UnassignedIndex</para>
        /// </summary>
        public int DerivingGPLMacroSequenceUpperIndex {
            get {
                // Scanning backwards, the last instruction with macros gives the upper bound of
                // the range.
                for (int _i = _Instructions.Count; _i > 0; _i--) {
                    ISOCNC.ISO.Instructions.Instruction _Instruction = _Instructions[_i - 1];
                    if (_Instruction.HasDerivingMacros) {
                        return _Instruction.DerivingGPLMacroSequenceUpperIndex;
                    }
                }

                return ISOCNC.ISO.GPLMacros.GPLMacro.UnassignedIndex;
            }
        }//fine di get DerivingGPLMacroSequenceUpperIndex


        /// <summary>
        /// Ottiene il numero di Macro associati a questo Blocco di Istruzioni
        /// </summary>
        public ushort DerivingMacrosCount {
            get {
                // The range is assumed contiguous from the first to the last instruction with
                // macros. For example, lower 5 and upper 9 give 5 macros.
                int _lowerIndex = DerivingGPLMacroSequenceLowerIndex;
                int _upperIndex = DerivingGPLMacroSequenceUpperIndex;

                // Lower and upper are unassigned together, so checking one is enough.
                if (_lowerIndex == ISOCNC.ISO.GPLMacros.GPLMacro.UnassignedIndex) {
                    return (0);
                }

                // The cast to ushort truncates counts above 65535.
                return ((ushort)((_upperIndex - _lowerIndex) + 1));
            }
        }//fine di get DerivingMacrosCount


        /// <summary>
        /// Ottiene un valore che indica se il presente ISOLine e' associato ad almeno un Macro calcolato
        /// </summary>
        public bool HasDerivingMacros {
            get {
                // Derived from the count, so an empty block or one without macros gives false.
                return (DerivingMacrosCount > 0);
            }
        }//fine di get HasDerivingMacros


        //costructor(s)

        /// <summary>
        /// Costruttore di uno Blocco di Istruzioni a partire da Blocco di BlockWords
        /// </summary>
        /// <param name="_BlockWords">WordsBlock da cui estrarre l'Istruzione</param>
        /// <param name="Machine">Stato della macchina agente</param>
        /// <param name="_GPLISOVariablesAndFuctions">Modello della Macro</param>
        /// <param name="_WarningManager">Manager dei Messaggi d'Errore</param>
        public InstructionsBlock(ISOCNC.ISO.WordsBlock _BlockWords, ISOCNC.ISO.MachineStatus Machine, ISOCNC.ISO.GPLISOVariablesAndFuctions _GPLISOVariablesAndFuctions, ISOCNC.ISO.ActionsConsumer.WarningManager _WarningManager) {
            // Flags track what has already appeared in this block, so each later word can be
            // checked against the earlier ones. The order of words in the block matters for every
            // check below.
            bool _MotionGInstructionSpecified = false;
            bool _NestedGFunctionStartedInSameBlock = false;
            bool _TIMInstructionSpecified = false;
            bool _InterpolationTypeGInstructionSpecified = false;
            bool _G41G42Specified = false;
            bool _G40Specified = false;
            bool _MFInstructionSpecified = false;
            bool _EOF_M30_Specified = false;
            bool _SARChuckerInstrSpecified = false;
            bool _CykleSWithoutGFound = false;
            bool _InterpretMacroInstRequired = false;

            this._EndBlock = false;
            // The block reuses the owning line's index as its number. The same value stamps every
            // InstructionLocation and is shown by ToString.
            this._LineNumber = _BlockWords.OwnerISOLineIndex;
            // The list is sized to the word count, an upper bound, since one instruction may
            // consume several words.
            _Instructions = new RalneVo.Base.Collections.ListEx<ISOCNC.ISO.Instructions.Instruction>((int)(_BlockWords.Words.Count));


            ushort _InstrInBlock = 0;
            // _i is a ushort, so a block is limited to 65535 words. GetInstruction may advance _i
            // by ref past the words it consumes.
            for (ushort _i = 0; _i < _BlockWords.Words.Count; _i++) {
                //start of input checks
                if (_NestedGFunctionStartedInSameBlock) {
                    // These checks run before the next word is parsed. A flag raised by an earlier
                    // instruction makes any further instruction in the same block an error.
                    // TraceErrorIfItDoesntExists keeps each code from being traced twice.
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO018);
                }
                if (_TIMInstructionSpecified) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO037);
                }
                if (_InterpolationTypeGInstructionSpecified) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO033);
                }
                if (_G40Specified) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO035);
                }
                if (_CykleSWithoutGFound) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO098);
                }
                if (_InterpretMacroInstRequired) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO111);
                }
                // M30 must close its block. Any word after it is traced as ISO043, yet parsing
                // continues.
                if (_EOF_M30_Specified) {
                    //a new instruction arrived after the end of program instruction
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO043);
                }
                //end of input checks

                ISOCNC.ISO.Instructions.Instruction.InstructionLocation _InstructionLocation = new ISOCNC.ISO.Instructions.Instruction.InstructionLocation(_LineNumber, _InstrInBlock);


                // GetInstruction moves _i forward over the words it consumes, leaving it past the
                // last one.
                ISOCNC.ISO.Instructions.Instruction _Instruction = ISOCNC.ISO.Instructions.Instruction.GetInstruction(Machine, _InstructionLocation, _BlockWords.Words, ref _i);
                // Step back one word so the for's increment lands on the first unread word. At 0
                // no step back is taken.
                if (_i > 0) {
                    _i--;
                }


                //tool radius compensation checks
                if (_G41G42Specified && !(_Instruction is ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction)) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO034);
                }
                // With G40 this checks the head of the list, not the current instruction.
                if (_G40Specified && !(_Instructions.Head is ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction)) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO035);
                }



                //start of flag raising
                if (_Instruction is ISOCNC.ISO.Instructions.Gs.CoordinateSystem.G92Instruction ||
                    _Instruction is ISOCNC.ISO.Instructions.Gs.CoordinateSystem.G24Instruction ||
                    _Instruction is ISOCNC.ISO.Instructions.Gs.CoordinateSystem.G27Instruction ||
                    _Instruction is ISOCNC.ISO.Instructions.Gs.CoordinateSystem.G28Instruction ||
                    _Instruction is ISOCNC.ISO.Instructions.Gs.CoordinateSystem.G29Instruction) {
                    // G92, G24, G27, G28 and G29 share one flag. A later G90/G91 in the block is
                    // rejected, and any later word triggers ISO018.
                    _NestedGFunctionStartedInSameBlock = true;
                }
                else if (_Instruction is ISOCNC.ISO.Instructions.Gs.Miscellanea.TimeDelayInstruction) {
                    _TIMInstructionSpecified = true;
                }
                else if (_Instruction is ISOCNC.ISO.Instructions.Gs.Settings.DistanceModeGInstruction) {
                    //G90-G91 settings
                    if (_MotionGInstructionSpecified | _NestedGFunctionStartedInSameBlock) {
                        //error if this g follows other movements in the same block
                        _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO061);
                    }

                }
                else if (_Instruction is ISOCNC.ISO.Instructions.Gs.Settings.UnitsSystemGInstruction) {
                    //G70-G71-G18-G19 settings
                    if (_MotionGInstructionSpecified) {
                        //error if this g follows other movements in the same block
                        _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO010);
                    }

                }
                else if (_Instruction is ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction) {
                    //motions sub family
                    if (_MotionGInstructionSpecified) {
                        //there can be only one movement per block
                        _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO062);
                    }
                    else {
                        _MotionGInstructionSpecified = true;
                    }

                    //movement feedrate check
                    ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction _MotionInstruction = (ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction)_Instruction;
                    // The feed rate comes from either a standalone F or the motion's own F, never
                    // both.
                    if (_MFInstructionSpecified) {
                        if (_MotionInstruction.F != null) {
                            //error if the feed rate is set both by a motion instruction and also by a F instruction
                            _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO065);
                        }
                    }

                    // In G93 mode every non-rapid move needs a feed in the same block, from a
                    // standalone F or the motion itself. G00 is exempt.
                    if (Machine.Gs.FeedRateModeG == GCodes.FeedRateModeGs.G93) {
                        if (_MotionInstruction.MotionG != GCodes.MotionGs.G00) {
                            if (!(_MFInstructionSpecified)) {
                                if (_MotionInstruction.F == null) {
                                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO041);
                                }
                            }
                        }
                    }
                }
                else if (_Instruction is ISOCNC.ISO.Instructions.Gs.Settings.InterpolationTypeGInstruction) {
                    _InterpolationTypeGInstructionSpecified = true;
                } 
                else if (_Instruction is ISOCNC.ISO.Instructions.Gs.Settings.ToolRadiusCompensationGInstruction) {
                    //compensation radius
                    if (((ISOCNC.ISO.Instructions.Gs.Settings.ToolRadiusCompensationGInstruction)_Instruction).G == GCodes.ToolRadiusCompensationGs.G40) {
                        // G40 and G41/G42 raise different flags because they impose different
                        // rules on the words that follow.
                        _G40Specified = true;
                    }
                    else {
                        _G41G42Specified = true;
                    }
                }
                else if (_Instruction is ISOCNC.ISO.Instructions.Gs.StopCompiling.StopCompilingInstruction) {
                    // Any word after this stop instruction in the same block is traced as ISO098.
                    _CykleSWithoutGFound = true;
                }
                else if (_Instruction is ISOCNC.ISO.Instructions.OtherInstructions.FInstruction) {
                    if (_MFInstructionSpecified) {
                        //error because F must appear once per block
                        _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO065);
                    }
                    else {
                        _MFInstructionSpecified = true;
                    }
                }
                else if (_Instruction is ISOCNC.ISO.Instructions.Ms.EndOfProgramInstruction) {
                    // Count counts instructions before this one. With more than one already
                    // present, M30 is not alone on its line; the instruction is still added so
                    // parsing can go on.
                    if (_Instructions.Count > 1) {//means that at least one instruction has already been added
                        //still inserts instructions because we want to keep moving...
                        _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO043);
                    }

                    // A single earlier instruction is allowed only when it is the line's N number.
                    if (_Instructions.Count == 1 && !(_Instructions[0] is ISOCNC.ISO.Instructions.OtherInstructions.NInstruction)) {
                        //in this design not NInstruction are accepted with the ms30 instruction within the same Line
                        _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO043);
                    }


                    _EOF_M30_Specified = true;
                }
                else if (_Instruction is ISOCNC.ISO.Instructions.OtherInstructions.SInstruction) {
                    // Only one S per block. A second S raises ISO046 and is still added.
                    if (_SARChuckerInstrSpecified) {
                        _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO046);
                    }
                    else {
                        _SARChuckerInstrSpecified = true;
                    }
                }
                else if ( !(_Instruction is ISOCNC.ISO.Instructions.Ms.OutfitSelectionInstruction || _Instruction is ISOCNC.ISO.Instructions.Gs.Miscellanea.AutomaticRestartInstruction) && (_Instruction is ISOCNC.ISO.Instructions.OtherInstructions.IFInstruction)) {
                  _InterpretMacroInstRequired = true;
                }

                //apply changes
                try {
                    // State changes are applied in word order, so a later instruction sees the
                    // machine as left by earlier ones in the same block. An unconfigured outfit
                    // element is traced as ISO067 instead of aborting the block.
                    _Instruction.ApplyTo(Machine, _GPLISOVariablesAndFuctions, _WarningManager);
                }
                catch (ISOCNC.ISO.OutfitSelectorValue.NotConfiguredOutfitElementException) {
                    _BlockWords.TraceErrorIfItDoesntExists(ISOCNC.ISO.Errors.ISOExceptionCode.ISO067);
                }

                if (_Instruction is ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction) {
                    ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction _MotionGInstruction = (ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction)_Instruction;
                    //movements additional elaborations
                    if (_MotionGInstruction is ISOCNC.ISO.Instructions.Gs.Motion.LinearMotionGInstruction) {
                        ISOCNC.ISO.Instructions.Gs.Motion.LinearMotionGInstruction _LinearMotionGInstruction = (ISOCNC.ISO.Instructions.Gs.Motion.LinearMotionGInstruction)_MotionGInstruction;
                        



                        // Only contextualized moves take the current feed from Machine. They run
                        // after ApplyTo so the feed set earlier in this block is the one used.
                        if (_MotionGInstruction is ISOCNC.ISO.Instructions.Gs.Motion.ContextualizedLinearMotionGInstruction) {
                            //if this LinearMotionGInstruction is a target motion

                            ((ISOCNC.ISO.Instructions.Gs.Motion.ContextualizedLinearMotionGInstruction)_LinearMotionGInstruction).UpdateFeedRateInformation(Machine);

                            // Marks the changed feed value as consumed by this move.
                            Machine.ChangedRateValueUsed();
                        }
                    }
                    else if (_MotionGInstruction is ISOCNC.ISO.Instructions.Gs.Motion.HelicMotionGInstruction) {
                        ISOCNC.ISO.Instructions.Gs.Motion.HelicMotionGInstruction _HelicMotionGInstruction = (ISOCNC.ISO.Instructions.Gs.Motion.HelicMotionGInstruction)_MotionGInstruction;

                        

                        
                        if (_MotionGInstruction is ISOCNC.ISO.Instructions.Gs.Motion.ContextualizedHelicMotionGInstruction) {
                            //if this HelicMotionGInstruction is a target motion
                            ISOCNC.ISO.Instructions.Gs.Motion.ContextualizedHelicMotionGInstruction _ContextualizedHelicMotionGInstruction = (ISOCNC.ISO.Instructions.Gs.Motion.ContextualizedHelicMotionGInstruction)_HelicMotionGInstruction;

                            _ContextualizedHelicMotionGInstruction.UpdateFeedRateInformation(Machine);

                            Machine.ChangedRateValueUsed();
                        }
                    }

                    
                }


                //append the instruction to the collection
                _Instructions.Add(_Instruction);
                // Position within the block, used for the next instruction's location. It can
                // differ from _i, which counts words.
                _InstrInBlock++;
                

                //set the falg if the endOfProgramInstruction is contained into the sequence
                if (_EOF_M30_Specified) {
                    // Once set, _EndBlock stays true for the rest of the block.
                    _EndBlock = true;
                }






            }//fine del for

            // After parsing, any S that is not first is moved to the head of the list. Every later
            // instruction is then renumbered by its new list position.
            if (_SARChuckerInstrSpecified && _Instructions.Count > 1) {
                for (int _i = 0; _i < _Instructions.Count; _i++) {
                    if (_i > 0 && _Instructions[_i] is ISOCNC.ISO.Instructions.OtherInstructions.SInstruction) {
                        ISOCNC.ISO.Instructions.Instruction _tmpInstr = _Instructions[_i];
                        // The moved S takes position 0 in the line.
                        _tmpInstr.IL = new ISOCNC.ISO.Instructions.Instruction.InstructionLocation(_LineNumber, 0);
                        _Instructions.RemoveAt(_i);
                        _Instructions.Insert(0, _tmpInstr);

                        //update the location of every instruction shifted by the move
                        for (int _ii = 1; _ii < _Instructions.Count; _ii++) {
                            ISOCNC.ISO.Instructions.Instruction _tmpInstr2 = _Instructions[_ii];
                            _tmpInstr2.IL = new ISOCNC.ISO.Instructions.Instruction.InstructionLocation(_LineNumber,
                                (ushort)_ii
                                );
                            // Renumbering starts at 1 because the head was just set to 0.
                            _Instructions[_ii] = _tmpInstr2;
                        }
                        
                    }
                }
            }

            //apply the normalization value for each instruction
            if (_Instructions.Count > 0) {
                // Every instruction ends up with InstrInBlock set to the block's total count,
                // overwriting the position given at creation. For example, in a 4-instruction
                // block all four carry 4.
                foreach (ISOCNC.ISO.Instructions.Instruction _Instruction in _Instructions) {
                    _Instruction.IL.InstrInBlock = (ushort)_Instructions.Count;
                }
            }
        }



        /// <summary>
        /// Verifica se un Macro indicato appartiene a uno Blocco di Istruzioni
        /// </summary>
        /// <exception cref="System.Exception">
        /// Viene sollevata nel caso in cui non venga trovata un istruzione che abbia il parametro
        /// <paramref name="GPLMacrosCounterOffset"/>
        /// come componente di un suo Macro, qualora esso appartenga all'intervallo di valori compresi tra
        /// GPLMacrosCounterLowerIndex e GPLMacrosCounterUpperIndex dell'istanza chiamante.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Viene sollevata per non rispetto dei vincoli d'intervallo sul parametro <paramref name="GPLMacrosCounterOffset"/>.
        /// </exception>
        /// <returns>
        /// Restituisce uno dei valori possibili di tipo System.Int32 del IL Comparison suddivisi in 3 casi:
        /// <para>
        /// 0  IL equals this.
        /// </para>
        /// <para>
        /// Less than 0  IL precede this Istruzione.
        /// </para>
        /// <para>
        /// Greater than 0  IL follow this Istruzione.
        /// </para>
        /// </returns>
        /// <param name="GPLMacrosCounterOffset">
        /// Corrisponde all'indice del meacrodella Macro da cercare nello scorrimento degli Macro delle istruzioni del presente IL.
        /// </param>
        /// <param name="_Instruction">
        /// Rappresenta l'Istruzione del presente IL possedente il GPLMc cercato.
        /// </param>
        public int CompareToMacroIndex(uint GPLMacrosCounterOffset,out ISOCNC.ISO.Instructions.Instruction _Instruction) {

            
            // The offset must fit in an int, since it is compared below with int bounds.
            if (GPLMacrosCounterOffset > 2147483647) {
                throw new System.ArgumentException("ATTENZIONE!! la grammatica ISO non prevede istruzioni non specificate in numero maggiore a '2.147.483.647'", "GPLMacrosCounterOffset");
            }


            //checks on input value validity
            if (!(HasDerivingMacros)) {
                // A block without macros reports -1, the same as an offset past the range.
                _Instruction = null;
                return (-1);
            }

            int DerivingGPLMacroSequenceLowerIndex = this.DerivingGPLMacroSequenceLowerIndex;
            int DerivingGPLMacroSequenceUpperIndex = this.DerivingGPLMacroSequenceUpperIndex;

            // An offset above the range returns -1; one below it returns 1. A caller walking
            // blocks uses the sign to choose a direction.
            if (GPLMacrosCounterOffset > DerivingGPLMacroSequenceUpperIndex) {
                //the index to compare is greater than the last GPLm index of the GPLMacro list
                _Instruction = null;
                return (-1);
            }
            if (GPLMacrosCounterOffset < DerivingGPLMacroSequenceLowerIndex) {
                //the index to compare is lower than the first GPLm index of the GPLMacro list
                _Instruction = null;
                return (1);
            }



            //the instructions are scanned in order to identify the one that owns the specified GPLm
            foreach (ISOCNC.ISO.Instructions.Instruction prec_curr_instr in _Instructions) {
                // The first instruction whose own range contains the offset is returned.
                if (prec_curr_instr.CompareToMacroIndex(GPLMacrosCounterOffset) == 0) {
                    //in this case the current instruction contains GPLm with GPLMacrosCounterOffset index
                    //not more scanning
                    _Instruction = prec_curr_instr;
                    //there is a match
                    return (0);
                }
            }//fine del foreach



            //should not be returned because of the checks at the start of the code
            throw new System.Exception("ATTENZIONE!! non e' stata trovata nessun'istruzione associata all'indice di Macro cercato attraverso il metodo CompareToMacroIndex.\nSi possono verificare questi casi " +
                "in presenza di errori logici da parte dell'utente o di errori interni del software ISO.\n" +
                "Notare che il compilatore dovrebbe comunque effettuare il parsing e il significato ISO di parole come la DOI o DTI anche se sono specificate come (" +
                "DOI" + ") o (" + "DTI" + ")");
        }//fine di CompareToMacroIndex


        /// <summary>
        /// Restituisce il numero di Blocco ISO
        /// </summary>
        string LineNumberStringIdentifier {
            get {
                // An unspecified line number is shown as "Line-"; otherwise the number is
                // appended.
                return ("Line" + ((_LineNumber == ISOCNC.ISO.RawLine.UnspecifiedLineNumber) ? ("-") : (_LineNumber.ToString())));
            }
        }//fine di get LineNumberStringIdentifier


        /// <summary>
        /// Stampa a video le caratteristiche del Blocco di Istruzioni
        /// </summary>
        public override string ToString() {
            // The count string comes first, then each instruction in brackets, separated by
            // commas.
            string InstrCollStrInfo = _Instructions.CountStr;
            if (_Instructions.Count > 0) {
                InstrCollStrInfo += ": ";
                for (int _cntInstr = 0; _cntInstr < _Instructions.Count; _cntInstr++) {
                    ISOCNC.ISO.Instructions.Instruction _Instruction = _Instructions[_cntInstr];

                    InstrCollStrInfo += "[" + _Instruction.ToString() + "]";
                    if (_cntInstr + 1 < _Instructions.Count) {
                        InstrCollStrInfo += ", ";
                    }
                }
            }
            
            return ("IL: " + LineNumberStringIdentifier + ", " + InstrCollStrInfo);
        }//fine di ToString





        /// <summary>
        /// Traccia in Debug le caratteristiche del Blocco di Istruzioni
        /// </summary>
        public void DebugTrace() {
            // The indent is raised and later lowered by the same amounts, so Debug indentation is
            // restored on return.
            System.Diagnostics.Debug.IndentLevel += 2/*2*/ + 1/*1Line*/;
            if (_Instructions.Count > 0) {
                System.Diagnostics.Debug.IndentLevel += 2/*2Instructions*/;
                for (int _cntInstr = 0; _cntInstr < _Instructions.Count; _cntInstr++) {
                    ISOCNC.ISO.Instructions.Instruction _Instruction = _Instructions[_cntInstr];
                }
                System.Diagnostics.Debug.IndentLevel -= 2;
            }
            System.Diagnostics.Debug.IndentLevel -= (2 + 1);
        }//fine di DebugTrace


        /// <summary>
        /// Se condition = true, richiama il metodo DebugTrace
        /// </summary>
        /// <param name="condition">condizione di richiamo del metodo</param>
        public void DebugTraceIf(bool condition) {
            if (condition) {
                DebugTrace();
            }
        }//fine di DebugTraceIf


        /// <summary>
        /// Eccezione che indica l'assenza di Macro associati al Blocco di Istruzioni
        /// </summary>
        public sealed class NoDerivingMacrosException : System.Exception {
            /// <summary>
            /// Inizializza una nuova istanza dell'eccezione
            /// </summary>
            public NoDerivingMacrosException() {
            }
        }//fine della classe NoDerivingMacrosException
    }//fine della classe InstructionsBlock

}
