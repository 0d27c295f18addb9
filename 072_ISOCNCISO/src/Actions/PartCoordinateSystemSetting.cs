/*
 * Defines the coordinate-system actions that need kinematics. Setting the part system and setting
 * a face system emit no macros; the face setting keeps a FaceCoordinateSystemData built from its
 * two points. Resetting a face system emits one RESRIFLOC built from the linear ISO axes sequence
 * of the current real axes record.
 */
using System;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.ISO.Instructions;
using RalneVo.Base.Compiler;
using ISOCNC.ISO.Instructions.Gs.CoordinateSystem;

namespace ISOCNC.ISO.Actions
{
	public sealed class PartCoordinateSystemSetting : KinematicsNeededAction
	{
		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			return null;
		}

		public PartCoordinateSystemSetting(Action.ActionBasicInfo actionbasicinfo, Kinematics k)
			: base(actionbasicinfo, k)
		{
			Trace.Method();
		}

		public override string ToString()
		{
			return base.ToString() + "PartCoordinateSystemSetting";
		}
	}

	/// <summary>
	/// Shared base for the face setting and reset; it adds only a ToString suffix to
	/// KinematicsNeededAction.
	/// </summary>
	public abstract class FaceCoordinateSystemAction : KinematicsNeededAction
	{
		protected FaceCoordinateSystemAction(Action.ActionBasicInfo actionbasicinfo, Kinematics k)
			: base(actionbasicinfo,k)
		{
			Trace.Method();
		}

		public override string ToString()
		{
			return base.ToString() + "FaceCoordinateSystemAction";
		}
	}

	public sealed class FaceCoordinateSystemSetting : FaceCoordinateSystemAction
	{
		private FaceCoordinateSystemData _fcsd;
		public FaceCoordinateSystemData FaceCSData
		{
			get { return _fcsd; }
		}

		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			return null;
		}

		/// <summary>
		/// pt and at are passed straight to FaceCoordinateSystemData, whose FaceCSToBeSet is
		/// printed by ToString.
		/// </summary>
		public FaceCoordinateSystemSetting(Action.ActionBasicInfo actionbasicinfo, Kinematics k, PointRepresentation pt, PointRepresentation at)
			: base(actionbasicinfo,k)
		{
			Trace.Method();
			_fcsd = new FaceCoordinateSystemData(pt, at);
		}

		public override string ToString()
		{
			return base.ToString() + " - FaceCoordinateSystemSetting [FaceCSToBeSet: " + _fcsd.FaceCSToBeSet.ToString() + "]";
		}
	}

	public sealed class FaceCoordinateSystemReset : FaceCoordinateSystemAction
	{
		/// <summary>
		/// Set to null in the constructor and exposed only through a setter.
		/// </summary>
		private FaceCoordinateSystemData _nontrivalfcsd;
		public FaceCoordinateSystemData NontrivialFaceCSData
		{
			set { _nontrivalfcsd = value; }
		}

		public FaceCoordinateSystemReset(Action.ActionBasicInfo actionbasicinfo, Kinematics k)
			: base(actionbasicinfo, k)
		{
			Trace.Method();
			_nontrivalfcsd = null;
		}

		/// <summary>
		/// Needs abi.CurrentRealAxesRecord to be set, because it reads the linear axes sequence
		/// from it.
		/// </summary>
		private void GetNeededMacros(GPLMacrosDictionary gmd, out RESRIFLOC resrifloc)
		{
			resrifloc = new RESRIFLOC(gmd, this.McrLoc, this.abi.SourceInstruction, this.abi.CurrentRealAxesRecord.Linears.CISOLinearISOAxesSequence);
		}

		/// <summary>
		/// Returns exactly one RESRIFLOC whatever the current interpolation kind is.
		/// </summary>
		public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
		{
			RESRIFLOC waitstill;
			GetNeededMacros(gmd, out waitstill);

			InterpolationKind kin = this.abi.CurrentIK;

			return new GPLMacro[] { waitstill };
		}

		public override string ToString()
		{
			return base.ToString() + " - FaceCoordinateSystemReset";
		}
	}
}
