/*
 * Parses the words of a G02/G03 block into an arc move. Starting at the index the caller passes by
 * reference, each word is offered in turn to the shared coordinate assigner (X, Y, Z, C, B, F),
 * then to the R assigner, then to the I/J/K offset assigner. Parsing stops at the first word none
 * of them accepts, which leaves the index on that word for the caller. The finished block must
 * carry at least one axis or rotation word and at least one of R, I, J or K.
 */
namespace ISOCNC.ISO.Instructions.Gs.Motion {

	using RalneVo.Base;
	using RalneVo.Base.Exceptions;
	using RalneVo.Base.VectorAlgebra;

	using ISOCNC.Param;
	using ISOCNC.ISO.Errors;
	using ISOCNC.ISO.Actions;

	using System;
	using System.Runtime.CompilerServices;

	public abstract class HelicMotionGInstruction : MotionGInstruction {
		
		/// <summary>
		/// Each stays null until its word is read; a second word for the same letter is reported as
		/// ISO016.
		/// </summary>
		protected double? r = null;
		protected double? i = null;
		protected double? j = null;
		protected double? k = null;

		public double? R { [MethodImpl(MethodImplOptions.NoInlining)] get { return r; } }
		public double? I { [MethodImpl(MethodImplOptions.NoInlining)] get { return i; } }
		public double? J { [MethodImpl(MethodImplOptions.NoInlining)] get { return j; } }
		public double? K { [MethodImpl(MethodImplOptions.NoInlining)] get { return k; } }

		/// <summary>
		/// Returns true only when the word was consumed; on false the constructor's chain moves on
		/// to the next assigner.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]	
		private bool AssignHelicCoordinate(Word pWord) {
			
            switch (pWord.Address) {
                case Word.WordAddress.R:
                    if (this.r.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'R' has been used before."); }
                    this.r = pWord.GenericVal;
                    break;
                default:
                    return false;
            }
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]	
		private bool AssignOFFSETCoordinate(Word pWord) {
			
            switch (pWord.Address) {
                case Word.WordAddress.I:
                    if (this.i.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'I' has been used before."); }
                    this.i = pWord.GenericVal;
                    break;
                case Word.WordAddress.J:
                    if (this.j.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'J' has been used before."); }
                    this.j = pWord.GenericVal;
                    break;
                case Word.WordAddress.K:
                    if (this.k.HasValue) { pWord.ThrowISOException(ISOExceptionCode.ISO016, "Parameter 'K' has been used before."); }
                    this.k = pWord.GenericVal;
                    break;
                default:
                    return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected HelicMotionGInstruction(MachineStatus pCurrentMS, Instruction.InstructionLocation pILocation, 
										  GCodes.MotionGs pMotionG, WordsBlock.WordsSequence pWordsSequence, ref ushort pCurrentWArrayElementToProcess)
			: base(pCurrentMS, pILocation, pMotionG) 
		{
			// An index already past the end is treated as a caller error rather than a block
			// error, so the loop below always sees at least one word.
			if (pCurrentWArrayElementToProcess >= pWordsSequence.Count ) { throw new System.ArgumentOutOfRangeException("pWordsArray", "index (pCurrentWArrayElementToProcess) = " + pCurrentWArrayElementToProcess + " exceeds the last possible pWordsArray index (" + pWordsSequence.Count + ")."); }
			//>Se analiza si el código corresponde a un movimiento válido para configurar la instancia de HelicMotionGInstruction
            while (pCurrentWArrayElementToProcess < pWordsSequence.Count) 
			{
				Word lcurrentWord = pWordsSequence[pCurrentWArrayElementToProcess];
				// Because of the short-circuit order, each word is taken by exactly one assigner,
				// since their address sets do not overlap; a word with any other address ends this
				// block's arguments here.
				if ((AssignCoordinate(lcurrentWord) || AssignHelicCoordinate(lcurrentWord) || AssignOFFSETCoordinate(lcurrentWord)) == false) { break; }
  				pCurrentWArrayElementToProcess += 1;
			}
			// F alone does not count as movement: only X, Y, Z, C or B satisfy ISO026.
			if ((this.x.HasValue || this.y.HasValue || this.z.HasValue || this.c.HasValue || this.b.HasValue) == false) {
				pWordsSequence.ThrowISOException(ISOExceptionCode.ISO026);	// El bloque G02 y G03 debe contener siempre algún movimiento 
			}
            if ((this.r.HasValue || this.i.HasValue || this.j.HasValue || this.k.HasValue) == false) {
				pWordsSequence.ThrowISOException(ISOExceptionCode.ISO028);	// En bloque G02 y G03 al menos toca introducir el radio del círculo o su offset
            }                                                                                  
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			// The text carries X and I, J, K only, e.g. base text followed by
			// _[X=..,[I=..,J=..,K=..]]; R does not appear.
			string lCoordinates = "X=" + RalneVo.Base.DoubleAccuracy.ToString(x);
			string lSpecificInfo = "I=" + RalneVo.Base.DoubleAccuracy.ToString(i) + ",J=" + RalneVo.Base.DoubleAccuracy.ToString(j) + ",K=" + RalneVo.Base.DoubleAccuracy.ToString(k);
			string lOffSet = "[" + lCoordinates + ",[" + lSpecificInfo + "]]";
			return base.ToString() + '_' + lOffSet;
		}
	}
}
