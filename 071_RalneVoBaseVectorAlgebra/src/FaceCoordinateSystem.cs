/*
 * Abstract frame hung below a part coordinate system at offset omega, and the base for the Euler,
 * generic and base face systems. It follows its parent's unit changes by rescaling omega and then
 * re-raises the change for its own listeners. Equality is routed to the concrete subtype when both
 * sides share it.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system face, virtuale, figlia di specific coordinate system padre
	/// </summary>
	/// <version>
	/// 1.1
	/// </version>
	public abstract class FaceCoordinateSystem : GeneralCoordinateSystem
	{
		protected PartCoordinateSystem		parentPCS;

		private Triple omega;

		public PartCoordinateSystem	ParentPCS { get { return parentPCS; }	}

		public Triple OmegaTriple { get { return omega; } }

		/// <summary>
		/// Subclasses override the axis properties; this base version throws
		/// NotImplementedException.
		/// </summary>
		public virtual Triple U1 { get { throw new NotImplementedException(); } }

		public virtual Triple U2 { get { throw new NotImplementedException(); } }

		public virtual Triple U3 { get { throw new NotImplementedException(); } }	

		protected FaceCoordinateSystem(PartCoordinateSystem parentPCS, Triple omega, string name)
			: base(parentPCS.LUSystem,name)
		{
			if (parentPCS == null) throw new ArgumentNullException("parentPartCoordinateSystem");
			if (omega == null) throw new ArgumentNullException("omega");

			this.parentPCS = parentPCS;
			// This subscription keeps omega in step with the parent's units for the object's
			// lifetime.
			this.parentPCS.LUSChanged+=new LUSChangedEventHandler(parentPCS_LUSChanged);
			this.omega = omega;
		}

		private void parentPCS_LUSChanged(object sender, LUSEventArgs lusEA)
		{
			// Switching to Anglo divides the offset by 25.4 and any other new system multiplies
			// it, so an offset of 254 in SI becomes 10 and then goes back to 254.
			if (lusEA.NewLUS==LinearUnitsSystem.Anglo) omega/=25.4;
			else omega*=25.4;
			// Setting the base property raises this system's own LUSChanged, so support systems
			// below it rescale too.
			base.LUSystem = lusEA.NewLUS;			
		}
			
		public static bool operator ==(FaceCoordinateSystem lhs, FaceCoordinateSystem rhs)
		{
			if ((object)lhs == (object)rhs) return true; //if both are null
			if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;

			// Only same-type pairs are compared, so an Euler face never equals a base face even
			// with identical placement.
			if (lhs is EulerCoordinateSystem && rhs is EulerCoordinateSystem)
				return (EulerCoordinateSystem) lhs == (EulerCoordinateSystem) rhs;

			if (lhs is GenericCoordinateSystem && rhs is GenericCoordinateSystem)
				return (GenericCoordinateSystem) lhs == (GenericCoordinateSystem) rhs; 

			if (lhs is BaseCoordinateSystem && rhs is BaseCoordinateSystem)
				return (BaseCoordinateSystem) lhs == (BaseCoordinateSystem) rhs;

			return false; //else
		}

		public static bool operator !=(FaceCoordinateSystem lhs, FaceCoordinateSystem rhs)
		{
			return !(lhs==rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is FaceCoordinateSystem)) return false;
			return this == (FaceCoordinateSystem) obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public virtual bool OverlapToParent()
		{
			return false;
		}

		public override string ToString()
		{
			return base.ToString() + ", " 
				 + "omega = "      + omega.ToString() + ", " 
				 + "parent = {"    + parentPCS.ToString() + "}"
				 ;
		}
	}
}
