/*
 * Parses a G28 block that sets a face coordinate system whose origin is the tool's current
 * position in the part system, then applies it to the machine state. The abstract G28Instruction
 * constructor consumes consecutive X/Y/Z, I/J/K and P/Q/R words from the caller's index; all three
 * triples are base vectors rather than an origin. ContextualizedG28Instruction.ApplyTo reads the
 * current part coordinates, builds a GenericCoordinateSystem under the part system and installs it
 * as the face system. GetCorrespondingAction and ToString depend on that stored system, so ApplyTo
 * must come first.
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
	/// There are no A/B/C words here; X/Y/Z take the place of the first base vector.
	/// </summary>
	public abstract class G28Instruction : FaceCoordinateSystemSettingGInstruction
	{
		#region REGION<Properties>

		#region REGION<Coordinates>
		
		/// <summary>
		/// Each field is nullable so that a missing letter differs from a written 0; the getters
		/// below map a missing letter to 0.
		/// </summary>
		private double? X_ = null;
		private double? Y_ = null;
		private double? Z_ = null;
		private double? I_ = null;
		private double? J_ = null;
		private double? K_ = null;
		private double? P_ = null;
		private double? Q_ = null;
		private double? R_ = null;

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
		/// Same scan as in G24: a coordinate letter is stored and the method returns true, while
		/// any other address returns false and stops the constructor's loop without consuming the
		/// word. A repeated letter goes through ThrowISOException with ISO016 and the letter's
		/// name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool track__Coordinates(WordsBlock.WordsSequence p_s, ushort p_index)
		{
			bool opt_Result = true;

			Word cur = p_s[p_index];
			switch(cur.Address)
			{
			case Word.WordAddress.X:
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
		protected G28Instruction(MachineStatus p_ms, Instruction.InstructionLocation p_il, WordsBlock.WordsSequence p_s, ref ushort io_instructionWordIndex)
			: base(p_ms, p_il, GCodes.FaceCoordinateSystemGs.G28)
		{
			#region REGION<L0 Coordinates>

			// The ref index must point inside p_s on entry; an index at or past Count is rejected
			// before anything is read.
			if(io_instructionWordIndex >= p_s.Count)
			{
				throw new System.ArgumentOutOfRangeException(@"io_instructionWordIndex", @"Argument 'io_instructionWordIndex' is supposed to contain a valid index for the 'p_s' parameter of type 'WordsBlock.WordsSequence', but its current value (" + io_instructionWordIndex + @") is greater or equal than property 'Count' of the aforementioned parameter 'p_s' (" + p_s.Count + @").");
			}
			// Advances io_instructionWordIndex over every leading coordinate word. On return it
			// names the first word this instruction did not take, or equals Count.
			while(io_instructionWordIndex < p_s.Count && track__Coordinates(p_s, io_instructionWordIndex))
			{
				++io_instructionWordIndex;
			}

			// All three triples are mandatory as groups, and each needs at least one letter. For
			// example, X0 Y1 with no Z gives the vector (0, 1, 0).
			if(X_ == null && Y_ == null && Z_ == null)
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
		/// The origin is unknown until ApplyTo reads the current position, so the text shows the
		/// marker CS=__CURRENT__ in place of an origin, followed by the three nullable triples.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string opt_CoordinatesX = @" X=" + DoubleAccuracy.ToString(X_, Y_, Z_);
			string opt_CoordinatesI = @" I=" + DoubleAccuracy.ToString(I_, J_, K_);
			string opt_CoordinatesP = @" P=" + DoubleAccuracy.ToString(P_, Q_, R_);

			return base.ToString() + @"  CS=__CURRENT__" + opt_CoordinatesX + opt_CoordinatesI + opt_CoordinatesP;
		}
		
		#endregion

		#endregion

		#endregion // METHODS
	}

	public sealed class ContextualizedG28Instruction : G28Instruction
	{
		internal ContextualizedG28Instruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, WordsBlock.WordsSequence words, ref ushort wordIndex)
			: base(machineStatus, instructionLocation, words, ref wordIndex)
		{
		}

		#region REGION<Definitions>
		
		/// <summary>
		/// Built in ApplyTo and null before that, yet GetCorrespondingAction and ToString both
		/// dereference it.
		/// </summary>
		private GenericCoordinateSystem _fcs = null;

		#endregion

		#region REGION<Methods>
		
		#region REGION<Overrides>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ApplyTo(MachineStatus p_ms, GPLISOVariablesAndFuctions p_vf, ActionsConsumer.WarningManager p_wm)
		{
			// Allowed only while IsTrivialFaceCSActive reports true. Otherwise an exception naming
			// G28 is thrown before anything is changed.
			if(!p_ms.ToolPointConfiguration.PositionCoordinates.IsTrivialFaceCSActive())
			{
				throw new CoordinateSystemSettingInconsistentWithWorkingStatusException(@"G28");
			}

			// The face system: origin at the current point of the part system (CS=__CURRENT__),
			// base vectors X/Y/Z, I/J/K, P/Q/R.
			this._fcs = new GenericCoordinateSystem(p_ms.ToolPointConfiguration.PositionCoordinates.PCS,
				(Triple)p_ms.ToolPointConfiguration.PositionCoordinates.PartCoordinatesPR, new Triple(X, Y, Z), new Triple(I, J, K), new Triple(P, Q, R));

			// Stored before base.ApplyTo so the base step works with the new face system in place.
			// The origin comes from PartCoordinatesPR at this moment, so the same block applied
			// with the tool at (100, 50, 0) places the origin there.
			p_ms.ToolPointConfiguration.PositionCoordinates.FCS = (FaceCoordinateSystem)this._fcs;

			base.ApplyTo(p_ms, p_vf, p_wm);
		}
		
		#region REGION<GetCorrespondingAction>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Action GetCorrespondingAction(GPLISOVariablesAndFuctions p_vf, Displacement p_dis, ISOOutfitPar p_oPar)
		{
			// Same conversion path as G24: kinematics for the current head, then a call whose
			// scaling depends on the units.
			var opt_kin = new Kinematics(p_oPar, currentOutfit, p_vf.ExplicitKinematics[currentOutfit.HeadNumber]);
			try
			{
				OrientedPoint opt_PartR;
				// When the units match, no scaling is applied.
				if(p_vf.CISOAxes[currentOutfit.HeadNumber].Linears.Units == ((RalneVo.Base.VectorAlgebra.CoordinateSystem)((FaceCoordinateSystem)this._fcs).ParentPCS).LUSystem)
				{
					opt_PartR = opt_kin.GetJointCoordinatesOf(this.pointPartR);
				}
				else if(((RalneVo.Base.VectorAlgebra.CoordinateSystem)((FaceCoordinateSystem)this._fcs).ParentPCS).LUSystem == LinearUnitsSystem.Inch)
				{
					// Here the parent system is in inches and the axes are not. Lengths are scaled
					// by 25.4 on the way into the call and back out afterwards, so 1 becomes 25.4
					// and a result of 25.4 becomes 1.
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
					// Here the parent system is neither in inches nor equal to the axes. Lengths
					// are divided by 25.4 going in and multiplied coming out, the mirror of the
					// branch above.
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

				// The resulting position is tied to the parent part system and then converted into
				// the face system; the action carries both forms.
				RalneVo.Base.VectorAlgebra.PointRepresentation opt_PointRepresentationParentPCS = new RalneVo.Base.VectorAlgebra.PointRepresentation((RalneVo.Base.VectorAlgebra.CoordinateSystem)((FaceCoordinateSystem)this._fcs).ParentPCS, opt_PartR.PointCoordinates);

				RalneVo.Base.VectorAlgebra.PointRepresentation opt_PointRepresentationFCS = PointRepresentation.GetChildCoordinateSystemRepresentation(opt_PointRepresentationParentPCS, (RalneVo.Base.VectorAlgebra.CoordinateSystem)this._fcs);

				return new FaceCoordinateSystemSetting(GetActionABI(p_vf, currentOutfit), opt_kin, opt_PointRepresentationFCS, opt_PointRepresentationParentPCS);
			}
			catch(ExplicitKinematics.EvaluationException e)
			{
				// Kinematic evaluation errors surface as ISO096 for this block index, wrapping the
				// original exception.
				throw new ISOException(ISOExceptionCode.ISO096, IL.BlockIndex, ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISO096), e);
			}
		}
		
		#endregion

		#region REGION<ToString>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Requires ApplyTo to have run. It appends the concrete system after the base text,
			// which already holds CS=__CURRENT__.
			return base.ToString() + @" CS=" + this._fcs.ToString();
		}
		
		#endregion

		#endregion

		#endregion // METHODS
	}
}
