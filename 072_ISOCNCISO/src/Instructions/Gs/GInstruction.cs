/*
 * Turns the current G word of a block into a G instruction object, and serves as the common base
 * for all of them. GetGInstruction reads the word at index i, finds its modal group through
 * GCodes.GetGroup, and sends the code to the builder for that group. The builders for motion,
 * coordinate-system, G92 and G04 also receive the sequence and ref i, so they can read the words
 * that follow. When it returns, i points past every word that was read. Each subclass passes its
 * group to the base constructor, and ToString uses that group.
 */
using System;
using System.Resources;
using VCode=ISOCNC.ISO.Word;

namespace ISOCNC.ISO.Instructions.Gs
{
	using GCodes=ISOCNC.ISO.GCodes;
	/// <summary>
	/// Classe base das instruções G.
	/// </summary>
	public abstract class GInstruction:Instruction
	{
		/// <summary>
		/// Cria a instrução G correspondente à palavra atual da sequência.
		/// </summary>
		/// <param name="data">estado da máquina</param>
		/// <param name="position">posição da instrução</param>
		/// <param name="wsPar">sequência de palavras do bloco</param>
		/// <param name="i">índice da palavra atual, avançado ao ler</param>
		/// <returns>instrução G criada</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static public GInstruction GetGInstruction(MachineStatus data,
			                                       Instruction.InstructionLocation position, 
			                                       WordsBlock.WordsSequence wsPar, ref ushort i)
		{
			if (i>=wsPar.Count)//Ex: G71 F100
				throw new ArgumentOutOfRangeException("instructionWords", "(Offset:"+i+") N = "+wsPar.Count+".");
			// Reads the G word and moves i past it, so any sub-builder starts at the parameter
			// word. For example, in "G04 P2" with i=0, G04 is read and i becomes 1,
			// TimeDelayInstruction then reads P2, and i ends at 2.
			VCode vcG=wsPar[i++];

			// The group returned here picks the case. The same code number is then reinterpreted
			// within that group's enum.
			GCodes.GModalGroup gmg=GCodes.GetGroup(vcG.CodeVal);
			// The code value is narrowed to ushort once and then cast to each group's own enum
			// (MotionGs, PlaneSelectionGs, ...) inside the matching case.
			ushort valuePar=(ushort) vcG.CodeVal;
			switch(gmg)
			{
				case GCodes.GModalGroup.Motion:
					GCodes.MotionGs mg=(GCodes.MotionGs)valuePar;
					// Motion and coordinate-system codes may carry further words, so their
					// factories get wsPar and ref i. The settings-group constructors below take
					// only the code, which leaves i just after the G word.
					return ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction.GetMotionGInstruction(data, position, mg, wsPar, ref i);
					
				case GCodes.GModalGroup.PlaneSelection:
					GCodes.PlaneSelectionGs psg=(GCodes.PlaneSelectionGs)valuePar;
					return new ISOCNC.ISO.Instructions.Gs.Settings.PlaneSelectionGInstruction(data, position, psg);
					
				case GCodes.GModalGroup.CoordinateSystem:
					GCodes.FaceCoordinateSystemGs fwc=(GCodes.FaceCoordinateSystemGs)valuePar;
					return ISOCNC.ISO.Instructions.Gs.CoordinateSystem.FaceCoordinateSystemGInstruction.GetCoordinateSystemGInstruction(data, position, fwc, wsPar, ref i);
					
				case GCodes.GModalGroup.ProfileReduction:
					GCodes.ProfileReductionGs prg=(GCodes.ProfileReductionGs)valuePar;
					return new ISOCNC.ISO.Instructions.Gs.Settings.ProfileReductionGInstruction(data, position, prg);
					
				case GCodes.GModalGroup.ToolRadiusCompensation:
					GCodes.ToolRadiusCompensationGs tcg=(GCodes.ToolRadiusCompensationGs)valuePar;
					return new ISOCNC.ISO.Instructions.Gs.Settings.ToolRadiusCompensationGInstruction(data, position, tcg);
					
				case GCodes.GModalGroup.InterpolationType:
					GCodes.InterpolationTypeGs itg=(GCodes.InterpolationTypeGs)valuePar;
					return new ISOCNC.ISO.Instructions.Gs.Settings.InterpolationTypeGInstruction(data, position, itg);
					
				case GCodes.GModalGroup.UnitsSystem:
					GCodes.UnitsSystemGs usg=(GCodes.UnitsSystemGs)valuePar;
					return new ISOCNC.ISO.Instructions.Gs.Settings.UnitsSystemGInstruction(data, position, usg);

				case GCodes.GModalGroup.DistanceMode:
					GCodes.DistanceModeGs dmg=(GCodes.DistanceModeGs)valuePar;
					return new ISOCNC.ISO.Instructions.Gs.Settings.DistanceModeGInstruction(data, position, dmg);
					
				case GCodes.GModalGroup.FeedRateMode:
					GCodes.FeedRateModeGs frmg=(GCodes.FeedRateModeGs)valuePar;
					return new ISOCNC.ISO.Instructions.Gs.Settings.FeedRateModeGInstruction(data, position, frmg);

				case GCodes.GModalGroup.Unspecified:
					// Codes with no modal group are matched one by one. Only G92 and G04 read
					// further words from the sequence.
					switch((GCodes.NonModalGs)valuePar)
					{					
						case GCodes.NonModalGs.G92:
							return new ISOCNC.ISO.Instructions.Gs.CoordinateSystem.ContextualizedG92Instruction
							(data, position, wsPar, ref i);
                    
						case GCodes.NonModalGs.G04:
							return ISOCNC.ISO.Instructions.Gs.Miscellanea.TimeDelayInstruction.
								GetTimeDelayInstruction(data, position, wsPar, ref i);

					    case GCodes.NonModalGs.G09:	
							return new ISOCNC.ISO.Instructions.Gs.Miscellanea.ExactStopApproachInstruction(data, position);
					
						case GCodes.NonModalGs.G200:
							return new ISOCNC.ISO.Instructions.Gs.Miscellanea.AutomaticRestartInstruction(data, position);

						case GCodes.NonModalGs.G909:				
							return new ISOCNC.ISO.Instructions.Gs.Miscellanea.WaitstillInstruction(data, position);
					
						case GCodes.NonModalGs.G990:
							return new ISOCNC.ISO.Instructions.Gs.StopCompiling.UpdateParametricInstruction(data, position);
				
						case GCodes.NonModalGs.G991:
							return new ISOCNC.ISO.Instructions.Gs.StopCompiling.StopAndRecompile(data, position);

						default:
							// A non-modal code with no case here raises ISO102, with the block
							// index plus one.
							throw new ISOCNC.ISO.Errors.ISOException(global::ISOCNC.ISO.Errors.ISOExceptionCode.ISO102, position.BlockIndex+1);
					}
				default:
					// Any modal group value without a case above throws CaseDefaultException.
					throw new RalneVo.Base.Exceptions.CaseDefaultException("GModalGroup");
            }			
		}
		
		/// <summary>
		/// The modal group given by the subclass constructor, read here only by ToString.
		/// </summary>
		private GCodes.GModalGroup group;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal GInstruction(MachineStatus dataParam, InstructionLocation positionParam, GCodes.GModalGroup groupParam):base(dataParam, positionParam)
		{
			group=groupParam;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string groupStr="";
			// Non-modal instructions add nothing. A Motion instruction, for example, appends
			// "\r\nGRUPO Motion." to the base text.
			if(group!=GCodes.GModalGroup.Unspecified)
				groupStr="\r\nGRUPO "+group.ToString()+".";
			return base.ToString()+groupStr;
		}		
	}
}
