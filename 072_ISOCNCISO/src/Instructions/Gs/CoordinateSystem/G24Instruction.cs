/*
 * Parses a G24 block that sets a face coordinate system from twelve coordinate words, then applies
 * that system to the machine state. The abstract G24Instruction constructor starts at the caller's
 * word index and consumes consecutive X/Y/Z, A/B/C, I/J/K and P/Q/R words. It records each value
 * in a nullable field and moves the index past the words it took. In ApplyTo,
 * ContextualizedG24Instruction builds a GenericCoordinateSystem under the current part system from
 * those values and installs it as the face system. GetCorrespondingAction and ToString read that
 * stored system, so ApplyTo must run before either of them.
 */
using System;
using System.Runtime.CompilerServices;

using RalneVo.Base;
using RalneVo.Base.VectorAlgebra;

using ISOCNC.Param;
using ISOCNC.TRC;
using ISOCNC.ISO.Errors;

using GCodes = ISOCNC.ISO.GCodes;
using Action = ISOCNC.ISO.Actions.Action;
using Displacement = ISOCNC.ISO.Actions.Displacement;
using FaceCoordinateSystemSetting = ISOCNC.ISO.Actions.FaceCoordinateSystemSetting;

namespace ISOCNC.ISO.Instructions.Gs.CoordinateSystem
{
	/// <summary>
	/// Holds the parsed words. Every coordinate is kept as a nullable so that an omitted letter can
	/// be told apart from one written as 0; the duplicate check and the group checks in the
	/// constructor both rely on that difference.
	/// </summary>
	public abstract class G24Instruction : FaceCoordinateSystemSettingGInstruction
	{
		#region REGION<Properties>

		#region REGION<Coordinates>
		
		/// <summary>
		/// Each field stays null until its matching word is read by track__Coordinates.
		/// </summary>
		private double? X_ = null;
		private double? Y_ = null;
		private double? Z_ = null;
		private double? A_ = null;
		private double? B_ = null;
		private double? C_ = null;
		private double? I_ = null;
		private double? J_ = null;
		private double? K_ = null;
		private double? P_ = null;
		private double? Q_ = null;
		private double? R_ = null;

		/// <summary>
		/// Each public getter turns an omitted letter into 0, so a block with A1 but no B or C
		/// yields the vector (1, 0, 0).
		/// </summary>
		public double X
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return X_ == null ? 0 : (double)X_; }
		}
		public double Y
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return Y_ == null ? 0 : (double)Y_; }
		}
		public double Z
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return Z_ == null ? 0 : (double)Z_; }
		}
		public double A
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return A_ == null ? 0 : (double)A_; }
		}
		public double B
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return B_ == null ? 0 : (double)B_; }
		}
		public double C
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return C_ == null ? 0 : (double)C_; }
		}
		public double I
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return I_ == null ? 0 : (double)I_; }
		}
		public double J
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return J_ == null ? 0 : (double)J_; }
		}
		public double K
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return K_ == null ? 0 : (double)K_; }
		}
		public double P
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return P_ == null ? 0 : (double)P_; }
		}
		public double Q
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return Q_ == null ? 0 : (double)Q_; }
		}
		public double R
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)] get { return R_ == null ? 0 : (double)R_; }
		}

		/// <summary>
		/// If the word at p_index has one of the twelve coordinate addresses, its value is stored
		/// and the method returns true. Any other address leaves all fields untouched and returns
		/// false, and that false is what ends the constructor's loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool track__Coordinates(WordsBlock.WordsSequence p_s, ushort p_index)
		{
			bool opt_Result = true;

			Word cur = p_s[p_index];
			switch(cur.Address)
			{
			case Word.WordAddress.X:
				// A repeated letter is reported through ThrowISOException, and the later value still replaces the
				// earlier one, so for "X1 X2" X ends up as 2.
				if(X_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"X");
				X_ = cur.GenericVal;
				break;

			case Word.WordAddress.Y:
				if(Y_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"Y");
				Y_ = cur.GenericVal;
				break;

			case Word.WordAddress.Z:
				if(Z_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"Z");
				Z_ = cur.GenericVal;
				break;

			case Word.WordAddress.A:
				if(A_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"A");
				A_ = cur.GenericVal;
				break;

			case Word.WordAddress.B:
				if(B_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"B");
				B_ = cur.GenericVal;
				break;

			case Word.WordAddress.C:
				if(C_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"C");
				C_ = cur.GenericVal;
				break;

			case Word.WordAddress.I:
				if(I_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"I");
				I_ = cur.GenericVal;
				break;

			case Word.WordAddress.J:
				if(J_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"J");
				J_ = cur.GenericVal;
				break;

			case Word.WordAddress.K:
				if(K_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"K");
				K_ = cur.GenericVal;
				break;

			case Word.WordAddress.P:
				if(P_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"P");
				P_ = cur.GenericVal;
				break;

			case Word.WordAddress.Q:
				if(Q_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"Q");
				Q_ = cur.GenericVal;
				break;

			case Word.WordAddress.R:
				if(R_ != null) p_s.ThrowISOException(ISOExceptionCode.ISO016, @"R");
				R_ = cur.GenericVal;
				break;

			// A non-coordinate word is not consumed here, so the caller's index stays on it.
			default:
				opt_Result = false;
				break;
			}

			return opt_Result;
		}

		#endregion

		#endregion // PROPERTIES

		#region REGION<Methods>

		#region REGION<Constructor>
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected G24Instruction(MachineStatus p_ms, Instruction.InstructionLocation p_il, WordsBlock.WordsSequence p_s, ref ushort io_instructionWordIndex)
			: base(p_ms, p_il, GCodes.FaceCoordinateSystemGs.G24)
		{
			#region REGION<L0 Coordinates>

			// An index at or past Count is rejected before any word is read, so the ref index must
			// point at a word inside p_s on entry.
			if(io_instructionWordIndex >= p_s.Count)
			{
				throw new System.ArgumentOutOfRangeException(@"io_instructionWordIndex", @"Argument 'io_instructionWordIndex' is supposed to contain a valid index for the 'p_s' parameter of type 'WordsBlock.WordsSequence', but its current value (" + io_instructionWordIndex + @") is greater or equal than property 'Count' of the aforementioned parameter 'p_s' (" + p_s.Count + @").");
			}
			// Reads words until the first non-coordinate address or the end of p_s. Because
			// io_instructionWordIndex is passed by ref, the caller continues at the first
			// unconsumed word. Example: starting at index 2 of [.., .., X5, A1, I1, P1, M3], the
			// loop consumes four words and leaves the index at 6.
			while(io_instructionWordIndex < p_s.Count && track__Coordinates(p_s, io_instructionWordIndex))
			{
				++io_instructionWordIndex;
			}

			// Each of the three vector groups needs at least one of its letters. Only the origin
			// letters X/Y/Z may all be omitted, in which case the origin is (0, 0, 0).
			if(A_ == null && B_ == null && C_ == null)
			{
				p_s.ThrowISOException(ISOExceptionCode.ISO019);
			}
			if(I_ == null && J_ == null && K_ == null)
			{
				p_s.ThrowISOException(ISOExceptionCode.ISO020);
			}
			if(P_ == null && Q_ == null && R_ == null)
			{
				p_s.ThrowISOException(ISOExceptionCode.ISO021);
			}

			#endregion
		}

		#endregion

		#region REGION<Overrides>
		
		#region REGION<ToString>

		/// <summary>
		/// The nullable fields are passed instead of the 0-defaulting properties, so omitted
		/// letters reach DoubleAccuracy.ToString as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string opt_CoordinatesX = @" X=" + DoubleAccuracy.ToString(X_, Y_, Z_);
			string opt_CoordinatesA = @" A=" + DoubleAccuracy.ToString(A_, B_, C_);
			string opt_CoordinatesI = @" I=" + DoubleAccuracy.ToString(I_, J_, K_);
			string opt_CoordinatesP = @" P=" + DoubleAccuracy.ToString(P_, Q_, R_);

			return base.ToString() + opt_CoordinatesX + opt_CoordinatesA + opt_CoordinatesI + opt_CoordinatesP;
		}
		
		#endregion

		#endregion

		#endregion // METHODS
	}

	/// <summary>
	/// Adds the machine-state step: ApplyTo turns the parsed values into a face system, and
	/// GetCorrespondingAction turns that system into an action.
	/// </summary>
	public sealed class ContextualizedG24Instruction : G24Instruction
	{
		internal ContextualizedG24Instruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, WordsBlock.WordsSequence words, ref ushort wordIndex)
			: base(machineStatus, instructionLocation, words, ref wordIndex)
		{
		}

		#region REGION<Definitions>
		
		/// <summary>
		/// Set only by ApplyTo and null until then, yet GetCorrespondingAction and ToString both
		/// dereference it.
		/// </summary>
		private GenericCoordinateSystem _fcs = null;

		#endregion

		#region REGION<Methods>
		
		#region REGION<Overrides>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ApplyTo(MachineStatus p_ms, GPLISOVariablesAndFuctions p_vf, ActionsConsumer.WarningManager p_wm)
		{
			// The setting is accepted only while IsTrivialFaceCSActive reports true. Otherwise an
			// exception naming G24 is thrown before the machine state is touched.
			if(!p_ms.ToolPointConfiguration.PositionCoordinates.IsTrivialFaceCSActive())
			{
				throw new CoordinateSystemSettingInconsistentWithWorkingStatusException(@"G24");
			}

			// The face system: origin X/Y/Z in the part system, base vectors A/B/C, I/J/K, P/Q/R.
			this._fcs = new GenericCoordinateSystem(p_ms.ToolPointConfiguration.PositionCoordinates.PCS,
				new Triple(X, Y, Z), new Triple(A, B, C), new Triple(I, J, K), new Triple(P, Q, R));

			// The new system is stored before base.ApplyTo runs, so whatever the base reads from
			// PositionCoordinates already sees it.
			p_ms.ToolPointConfiguration.PositionCoordinates.FCS = (FaceCoordinateSystem)this._fcs;

			base.ApplyTo(p_ms, p_vf, p_wm);
		}
		
		#region REGION<GetCorrespondingAction>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions p_vf, Displacement p_dis, ISOOutfitPar p_oPar)
		{
			// The kinematics is built for the current outfit's head and is later handed to the
			// resulting action as well.
			var opt_kin = new Kinematics(p_oPar, currentOutfit, p_vf.ExplicitKinematics[currentOutfit.HeadNumber]);
			try
			{
				OrientedPoint opt_PartR;
				// When the head's linear axis units match the parent part system's units,
				// pointPartR goes to the kinematics unchanged. The other two branches rescale
				// lengths by 25.4, the number of millimetres in an inch.
				if(p_vf.CISOAxes[currentOutfit.HeadNumber].Linears.Units == ((RalneVo.Base.VectorAlgebra.CoordinateSystem)((FaceCoordinateSystem)this._fcs).ParentPCS).LUSystem)
				{
					opt_PartR = opt_kin.GetJointCoordinatesOf(this.pointPartR);
				}
				else if(((RalneVo.Base.VectorAlgebra.CoordinateSystem)((FaceCoordinateSystem)this._fcs).ParentPCS).LUSystem == LinearUnitsSystem.Inch)
				{
					// Here the parent system is in inches and the axes are not. Lengths are
					// multiplied by 25.4 before the kinematic call and divided back afterwards, so
					// X = 2 becomes 50.8 and a result of 50.8 returns as 2. The orientation passes
					// through unscaled because it carries no length.
					var opt_mPointPartR = new OrientedPoint
					(
						new RalneVo.Base.VectorAlgebra.Triple(this.pointPartR.PointCoordinates.X * 25.4, this.pointPartR.PointCoordinates.Y * 25.4, this.pointPartR.PointCoordinates.Z * 25.4),
						new ToolOrientationData(this.pointPartR.Orientation)
					);
					var opt_pPartR = opt_kin.GetJointCoordinatesOf(opt_mPointPartR);

					opt_PartR = new OrientedPoint
					(
						new RalneVo.Base.VectorAlgebra.Triple(opt_pPartR.PointCoordinates.X / 25.4, opt_pPartR.PointCoordinates.Y / 25.4, opt_pPartR.PointCoordinates.Z / 25.4),
						new ToolOrientationData(opt_pPartR.Orientation)
					);
				}
				else
				{
					// This is the remaining case, where the parent system is not in inches and
					// differs from the axes. The scaling is the inverse: 25.4 goes to the
					// kinematics as 1, and a result of 1 comes back as 25.4.
					var opt_pointPartR = new OrientedPoint
					(
						new RalneVo.Base.VectorAlgebra.Triple(this.pointPartR.PointCoordinates.X / 25.4, this.pointPartR.PointCoordinates.Y / 25.4, this.pointPartR.PointCoordinates.Z / 25.4),
						new ToolOrientationData(this.pointPartR.Orientation)
					);
					var opt_mPartR = opt_kin.GetJointCoordinatesOf(opt_pointPartR);

					opt_PartR = new OrientedPoint
					(
						new RalneVo.Base.VectorAlgebra.Triple(opt_mPartR.PointCoordinates.X * 25.4, opt_mPartR.PointCoordinates.Y * 25.4, opt_mPartR.PointCoordinates.Z * 25.4),
						new ToolOrientationData(opt_mPartR.Orientation)
					);
				}

				// The point coordinates from the kinematic step, now in the parent system's units,
				// are first tied to the parent part system and then re-expressed in the face
				// system. The action receives both forms.
				RalneVo.Base.VectorAlgebra.PointRepresentation opt_PointRepresentationParentPCS = new RalneVo.Base.VectorAlgebra.PointRepresentation((RalneVo.Base.VectorAlgebra.CoordinateSystem)((FaceCoordinateSystem)this._fcs).ParentPCS, opt_PartR.PointCoordinates);

				RalneVo.Base.VectorAlgebra.PointRepresentation opt_PointRepresentationFCS = PointRepresentation.GetChildCoordinateSystemRepresentation(opt_PointRepresentationParentPCS, (RalneVo.Base.VectorAlgebra.CoordinateSystem)this._fcs);

				return new FaceCoordinateSystemSetting(GetActionABI(p_vf, currentOutfit), opt_kin, opt_PointRepresentationFCS, opt_PointRepresentationParentPCS);
			}
			catch(ExplicitKinematics.EvaluationException e)
			{
				// A kinematic evaluation failure is rethrown as ISO096 for this block, with the
				// original exception kept as the inner cause.
				throw new ISOException(ISOExceptionCode.ISO096, IL.BlockIndex, ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO096), e);
			}
		}
		
		#endregion

		#region REGION<ToString>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Throws if called before ApplyTo, because _fcs is still null at that point.
			return base.ToString() + @" CS=" + this._fcs.ToString();
		}
		
		#endregion

		#endregion

		#endregion // METHODS
	}
}
