/*
 * Reads the axis words that follow a G29 code into optional X, Y, Z, C and B values. The
 * contextualized form turns those values into a new face coordinate system. The base constructor
 * takes words from a shared sequence, starting at the caller's index. It advances that index by
 * reference, so the caller resumes at the first word it did not take. ApplyTo builds the fcs field
 * and stores it in the machine status, and GetCorrespondingAction and ToString read that field, so
 * ApplyTo has to run first. GetCorrespondingAction turns the current point into joint coordinates,
 * matching linear units, and expresses the result in the new face system.
 */
using ISOCNC.ISO.Actions;
using ISOCNC.ISO.Errors;
using ISOCNC.Param;

using System;

using RalneVo.Base;
using RalneVo.Base.VectorAlgebra;

namespace ISOCNC.ISO.Instructions.Gs.CoordinateSystem
{
	/// <summary>
	/// The set active part of FCS settings using configured home position
	/// </summary>
	public abstract class G29Instruction : FaceCoordinateSystemSettingGInstruction
	{
		#region Properties
		#region Null Conditional Axis Movements
		/// <summary>
		/// Null means the X word was absent, which lets duplicate detection and the no-axis check
		/// tell "not given" apart from an explicit 0.
		/// </summary>
		private double? xValue;

		/// <summary>
		/// An absent axis reads as 0.0, so a block giving only X10 yields the origin (10, 0, 0)
		/// with C and B angles of 0.
		/// </summary>
		public double X
		{
			get
			{
				return !xValue.HasValue ? 0.0 : xValue.Value;
			}
		}

		private double? yValue;

		public double Y
		{
			get
			{
				return !yValue.HasValue ? 0.0 : yValue.Value;
			}
		}

		private double? zValue;

		public double Z
		{
			get
			{
				return !zValue.HasValue ? 0.0 : zValue.Value;
			}
		}

		private double? cValue;

		public double C
		{
			get
			{
				return !cValue.HasValue ? 0.0 : cValue.Value;
			}
		}

		private double? bValue;

		public double B
		{
			get
			{
				return !bValue.HasValue ? 0.0 : bValue.Value;
			}
		}
		#endregion Null Conditional Axis Movements
		#endregion Properties

		#region Private Methods
		/// <summary>
		/// Stores the word's value when its address is X, Y, Z, C or B and returns true. Any other
		/// address returns false, which the constructor treats as the end of this instruction's
		/// words. A second word for an axis already set raises ISO016 with that axis's message.
		/// </summary>
		private bool AcquireWord(Word word)
		{
			switch (word.Address)
			{
				case Word.WordAddress.X:
					if (xValue.HasValue)
					{
						word.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedX);
					}

					xValue = word.GenericVal;

					return true;

				case Word.WordAddress.Y:
					if (yValue.HasValue)
					{
						word.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedY);
					}

					yValue = word.GenericVal;

					return true;

				case Word.WordAddress.Z:
					if (zValue.HasValue)
					{
						word.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedZ);
					}

					zValue = word.GenericVal;

					return true;

				case Word.WordAddress.C:
					if (cValue.HasValue)
					{
						word.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedC);
					}

					cValue = word.GenericVal;

					return true;

				case Word.WordAddress.B:
					if (bValue.HasValue)
					{
						word.ThrowISOException(ISOExceptionCode.ISO016, Resources.InstructionParameters.DuplicatedB);
					}

					bValue = word.GenericVal;

					return true;

				default:
					return false;
			}
		}
		#endregion Private Methods

		#region Constructors
		/// <summary>
		/// On entry iniPoint indexes the first word after the G29 code. On return it indexes the
		/// first word not consumed, or equals words.Count if all were taken.
		/// </summary>
		protected G29Instruction(MachineStatus mchStatus, Instruction.InstructionLocation instrLocation, WordsBlock.WordsSequence words, ref ushort iniPoint)
			: base(mchStatus, instrLocation, GCodes.FaceCoordinateSystemGs.G29)
		{
			// At least one word must remain after the G29 code, otherwise the argument is rejected
			// before any parsing.
			if (iniPoint >= words.Count)
			{
				throw new ArgumentOutOfRangeException(Resources.InstructionParameters.WordsSequenceParameterName, Resources.InstructionParameters.WordsSequenceIsShortThanPredicted + iniPoint + Resources.InstructionParameters.WordsSequenceCountString + words.Count + Resources.Symbols.Period);
			}

			// Example: for the words X5, C90 and then a word with another address, starting at 0,
			// X and C are stored and the loop stops with iniPoint at 2.
			while (iniPoint < words.Count)
			{
				if (AcquireWord(words[iniPoint]))
				{
					iniPoint = (ushort)(iniPoint + 1);

					continue;
				}

				break;
			}

			// ISO017 is raised when none of the five axes appeared, for instance when the very
			// next word is not an axis word.
			if (!xValue.HasValue && !yValue.HasValue && !zValue.HasValue && !cValue.HasValue && !bValue.HasValue)
			{
				words.ThrowISOException(ISOExceptionCode.ISO017);
			}
		}
		#endregion Constructors

		#region Observers
		public override string ToString()
		{
			// The raw nullable values are formatted here, so an absent axis is passed as null
			// rather than shown as 0.
			string aoa = Resources.Instructions.AxesXYZString + DoubleAccuracy.ToString(new double?[] { xValue, yValue, zValue });
			string aob = Resources.Instructions.AxesCBString + DoubleAccuracy.ToString(cValue) + Resources.Instructions.AxesCBValue + DoubleAccuracy.ToString(bValue);

			return base.ToString() + Resources.Instructions.AxesValuesLeadString + aoa + ListSeparationString + aob + Resources.Instructions.AxesValuesTermString;
		}
		#endregion Observers
	}

	/// <summary>
	/// The set active part of FCS settings using configured home position with data being contextualized
	/// </summary>
	public sealed class ContextualizedG29Instruction : G29Instruction
	{
		internal ContextualizedG29Instruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, WordsBlock.WordsSequence words, ref ushort wordIndex)
			: base(machineStatus, instructionLocation, words, ref wordIndex)
		{
		}

		#region Properties
		/// <summary>
		/// Built only in ApplyTo, then read by GetCorrespondingAction and ToString.
		/// </summary>
		private EulerCoordinateSystem fcs;
		#endregion Properties

		#region Public Methods
		public override void ApplyTo(MachineStatus mchStatus, GPLISOVariablesAndFuctions gplVariables, ActionsConsumer.WarningManager warnManager)
		{
			// A new face system may only be set while IsTrivialFaceCSActive reports true.
			// Otherwise an exception is thrown and the machine status is left unchanged.
			if (!mchStatus.ToolPointConfiguration.PositionCoordinates.IsTrivialFaceCSActive())
			{
				throw new CoordinateSystemSettingInconsistentWithWorkingStatusException(Resources.MachineStatusExceptionMessages.G92OnFCS);
			}

			// The face system: origin X/Y/Z in the part system, turned by C about Z and then by B about
			// the turned X (071's Euler system, alpha about axis 3, beta about axis 1).
			fcs = new EulerCoordinateSystem(mchStatus.ToolPointConfiguration.PositionCoordinates.PCS, new Triple(X, Y, Z),
				new EulerCoordinateSystem.EulerAngles(C, B, 0));

			// The new system is stored in the machine status before the base ApplyTo runs.
			mchStatus.ToolPointConfiguration.PositionCoordinates.FCS = (FaceCoordinateSystem)fcs;

			base.ApplyTo(mchStatus, gplVariables, warnManager);
		}

		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(GPLISOVariablesAndFuctions gplVariables, Displacement dspMode, ISOOutfitPar outfitPars)
		{
			// The kinematics are for the current head, selected by its HeadNumber from the
			// per-head explicit kinematics table.
			var knm = new Kinematics(outfitPars, currentOutfit, gplVariables.ExplicitKinematics[(int)currentOutfit.HeadNumber]);

			try
			{
				OrientedPoint pointPartC;

				// When the head's linear axis units equal the parent PCS units, the point goes
				// straight through the kinematics. Otherwise its coordinates are scaled into the
				// axis units for the call and scaled back afterwards, while the orientation is
				// carried over unchanged.
				if (gplVariables.CISOAxes[(int)currentOutfit.HeadNumber].Linears.Units == ((FaceCoordinateSystem)fcs).ParentPCS.LUSystem)
				{
					pointPartC = knm.GetJointCoordinatesOf(pointPartR);
				}
				else
				{
					switch (((FaceCoordinateSystem)fcs).ParentPCS.LUSystem)
					{
						// The PCS is in inches but the axes are not. Coordinates are multiplied by
						// 25.4 before the call and divided after it, so 1 inch becomes 25.4 and
						// then 1 again.
						case LinearUnitsSystem.Imperial:
							var orpInch = new OrientedPoint(new Triple(pointPartR.PointCoordinates.X * 25.4, pointPartR.PointCoordinates.Y * 25.4, pointPartR.PointCoordinates.Z * 25.4), new ToolOrientationData(pointPartR.Orientation));
							var orpMm = knm.GetJointCoordinatesOf(orpInch);

							pointPartC = new OrientedPoint(new Triple(orpMm.PointCoordinates.X / 25.4, orpMm.PointCoordinates.Y / 25.4, orpMm.PointCoordinates.Z / 25.4), new ToolOrientationData(orpMm.Orientation));
							break;

						// For any other PCS unit the scaling is reversed: divided by 25.4 before
						// the call and multiplied after it, so 25.4 becomes 1 and then 25.4 again.
						default:
							var orpMillimeters = new OrientedPoint(new Triple(pointPartR.PointCoordinates.X / 25.4, pointPartR.PointCoordinates.Y / 25.4, pointPartR.PointCoordinates.Z / 25.4), new ToolOrientationData(pointPartR.Orientation));
							var orpImperial = knm.GetJointCoordinatesOf(orpMillimeters);

							pointPartC = new OrientedPoint(new Triple(orpImperial.PointCoordinates.X * 25.4, orpImperial.PointCoordinates.Y * 25.4, orpImperial.PointCoordinates.Z * 25.4), new ToolOrientationData(orpImperial.Orientation));
							break;
					}
				}

				// The converted point is expressed in the parent PCS, and its representation in
				// the new face system gives the offset carried by the action.
				var nfcsMm = new PointRepresentation(((FaceCoordinateSystem)fcs).ParentPCS, pointPartC.PointCoordinates);
				var offsnFCS = PointRepresentation.GetChildCoordinateSystemRepresentation(nfcsMm, fcs);

				return new FaceCoordinateSystemSetting(GetActionABI(gplVariables, currentOutfit), knm, offsnFCS, nfcsMm);
			}
			catch (ExplicitKinematics.EvaluationException ex)
			{
				// A failure in evaluating the kinematics is reported as ISO096 at this block's
				// index, with the original exception kept as the inner one.
				throw new ISOException(ISOExceptionCode.ISO096, IL.BlockIndex, ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO096), ex);
			}
		}
		#endregion Public Methods

		#region Observers
		public override string ToString()
		{
			return base.ToString() + Resources.Instructions.G29FCSSymbol + fcs.ToString();
		}
		#endregion Observers
	}
}
