/*
 * Root of the coordinate-system hierarchy: it holds a name and a linear units system, raises
 * LUSChanged when the units change, and defines cross-type equality between machine, part and face
 * systems. Child systems subscribe to their parent's LUSChanged and reset their own LUSystem from
 * the handler. A change set on a machine therefore walks down through each level that subscribed.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// astratta, base per tutte le coordinate systems
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public abstract class CoordinateSystem
	{
		protected string name;
		protected LinearUnitsSystem luSystem;

		public string Name
		{
			get
			{
				return name;
			}
		}

		public virtual LinearUnitsSystem LUSystem
		{
			get
			{
				return luSystem;
			}
			set 
			{
				// Assigning the current value does nothing and raises no event, so setting the
				// same units again sends no notification down the chain.
				if (value == luSystem) return;
				luSystem = value;
				if (LUSChanged != null)
				{
					LUSEventArgs lusEA = new LUSEventArgs(value);
					LUSChanged(this, lusEA);
				}
			}
		}

		protected CoordinateSystem(LinearUnitsSystem luSystem, string name)
		{
			this.luSystem = luSystem;
			this.name = name;
		}

		public CoordinateSystem(LinearUnitsSystem luSystem) : this(luSystem,"UNSPECIFIED") {}

		public delegate void LUSChangedEventHandler(object sender, LUSEventArgs lusEA);

		public sealed class LUSEventArgs : EventArgs
		{
			LinearUnitsSystem newLUS;

			public LinearUnitsSystem NewLUS
			{
				get
				{
					return newLUS; 
				}
			}

			internal LUSEventArgs(LinearUnitsSystem newLUS)
			{
				this.newLUS = newLUS;
			}
		}

		public event LUSChangedEventHandler LUSChanged;

		public static bool operator ==(CoordinateSystem lhs, CoordinateSystem rhs)
		{
			if ((object)lhs == (object)rhs) return true;
			if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null) return false;

			// Mixed pairs are reordered so the outer system is on the left, and the recursive call
			// then reaches the machine or part branch below. Example: part == machine becomes
			// machine == part.
			if (lhs is PartCoordinateSystem && rhs is MachineCoordinateSystem
				|| lhs is FaceCoordinateSystem && rhs is MachineCoordinateSystem
				|| lhs is FaceCoordinateSystem && rhs is PartCoordinateSystem)
				return rhs==lhs;

			if (lhs is MachineCoordinateSystem)
			{
				if (rhs is MachineCoordinateSystem) return true;
				if (rhs is PartCoordinateSystem)
				{
					// A part matches its machine only when its offset is zero.
					if ( ((PartCoordinateSystem)rhs).OverlapToParent() ) return true;
					return false;
				}
				// A face matches the machine only if it overlaps its part and that part overlaps
				// the machine.
				if ( ((FaceCoordinateSystem)rhs).OverlapToParent() && ((FaceCoordinateSystem)rhs).ParentPCS.OverlapToParent() )
					return true;
				return false;
			}

			if (lhs is PartCoordinateSystem)
			{
				if (rhs is PartCoordinateSystem) return (PartCoordinateSystem)lhs == (PartCoordinateSystem)rhs;
				// Here rhs is a face; only whether it overlaps its own part is checked.
				if ( ((FaceCoordinateSystem)rhs).OverlapToParent() ) return true;
				return false;
			}
		
			// both are face
			return (FaceCoordinateSystem)lhs == (FaceCoordinateSystem)rhs;
		}

		public static bool operator !=(CoordinateSystem lhs, CoordinateSystem rhs)
		{
			return !(lhs==rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is CoordinateSystem)) return false;
			return this == (CoordinateSystem) obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	
		public abstract bool IsOrthogonal();

		public override string ToString()
		{
			return "System \"" + name + "\": linear unit sys. = " + luSystem.ToString();
		}

		/// <summary>
		/// dot product of u1 and u2
		/// </summary>
		public abstract double U1DotU2 { get; }

		/// <summary>
		/// dot product of u1 and u3
		/// </summary>
		public abstract double U1DotU3 { get; }

		/// <summary>
		/// dot product of u2 and u3
		/// </summary>
		public abstract double U2DotU3 { get; }
	}
}
