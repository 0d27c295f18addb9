/*
 * Part frame offset from a machine by omega, holding an identity BaseCoordinateSystem as its zero
 * face. When the machine's units change, it rescales omega and passes the new units on. It
 * compares equal to another part by offset alone.
 */
namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system part
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public sealed class PartCoordinateSystem : CoordinateSystem
	{
		private MachineCoordinateSystem	parentMCS;

		private Triple omega;

		public MachineCoordinateSystem	ParentMCS	{ get { return parentMCS; }	}

		public Triple OmegaTriple { get { return omega; } }

		private readonly FaceCoordinateSystem zeroFCS;

		public FaceCoordinateSystem ZeroFCS
		{
			get
			{
				return zeroFCS;
			}
		}

		public PartCoordinateSystem(MachineCoordinateSystem parentMCS, Triple omega) : 
			base(parentMCS.LUSystem,"Part")
		{
			this.parentMCS = parentMCS;
			this.parentMCS.LUSChanged+=new LUSChangedEventHandler(parentMCS_LUSChanged);
			this.omega = omega;
			zeroFCS = new BaseCoordinateSystem(this);
		}

		private void parentMCS_LUSChanged(object sender, LUSEventArgs lusEA)
		{
			// Anglo divides the offset by 25.4 and any other system multiplies it, so 25.4 becomes
			// 1 and then goes back.
			if (lusEA.NewLUS==LinearUnitsSystem.Anglo) omega/=25.4;
			else omega*=25.4;
			// Setting the property raises this part's own LUSChanged after omega is rescaled,
			// which updates zeroFCS and any other faces hung on this part.
			this.LUSystem=lusEA.NewLUS;
		}
	
		public override bool IsOrthogonal()
		{
			return true;
		}

		/// <summary>
		/// This is not an override of FaceCoordinateSystem's method; a zero offset means the part
		/// coincides with its machine.
		/// </summary>
		public bool OverlapToParent()
		{
			return omega==Triple.Zero;
		}

		public override double U1DotU2 { get { return 0; } }
		public override double U1DotU3 { get { return 0; } }
		public override double U2DotU3 { get { return 0; } }

		public static bool operator ==(PartCoordinateSystem lhs, PartCoordinateSystem rhs)
		{
			if ((object)lhs == (object)rhs) return true; //if both are null case included
			if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;
			// Only the offsets are compared, not the parent machines.
			return lhs.OmegaTriple==rhs.OmegaTriple;
		}

		public static bool operator !=(PartCoordinateSystem lhs, PartCoordinateSystem rhs)
		{
			return !(lhs==rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is PartCoordinateSystem))
				return false;
			return this == (PartCoordinateSystem) obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public override string ToString()
		{
			return base.ToString()                             +
				   ", omega = "  + omega.ToString()            +
				   ", parent = {"+ parentMCS.ToString() + "}";
		}
	}
}
