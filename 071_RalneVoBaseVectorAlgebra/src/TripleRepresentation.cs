/*
 * Binds a triple to a coordinate system and keeps its components in that system's current length
 * unit. When the unit changes, every live representation of that system is rescaled in place by
 * 25.4. Registration uses weak references, so it does not keep representations alive.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalneVo.Base.VectorAlgebra
{
	public abstract class TripleRepresentation : Triple
	{
		protected CoordinateSystem cs;
		public CoordinateSystem CS
		{
			get
			{
				return cs;
			}
		}
		
		protected TripleRepresentation(CoordinateSystem cs, Triple triple) : base(triple)
		{
			this.cs = cs;
			// Each representation is listed, through a weak reference, with its system's one
			// unit change handler and is converted in place.
			WeakLUSHandlers.GetValue(this.cs, source => new WeakLUSHandler(source)).Add(this);
		}

		public TripleRepresentation(CoordinateSystem cs) : this(cs, Triple.Zero){}

		public TripleRepresentation(CoordinateSystem cs, double x, double y, double z) : this(cs, new Triple(x, y, z)){}

		/// <summary>
		/// Switching to Anglo divides by 25.4, so 50.8 becomes 2. Any other new unit multiplies by
		/// 25.4.
		/// </summary>
		private void coordinateSystem_LUSChanged(object sender, CoordinateSystem.LUSEventArgs lusEA)
		{
			if (lusEA.NewLUS == LinearUnitsSystem.Anglo)
			{
				X = X/25.4;
				Y = Y/25.4;
				Z = Z/25.4;
			}
			else
			{
				X = X*25.4;
				Y = Y*25.4;
				Z = Z*25.4;
			}
		}

		/// <summary>
		/// The table is keyed weakly on the coordinate system. It creates one handler per system on
		/// first use, and that handler subscribes to the system's LUSChanged event.
		/// </summary>
		private static readonly ConditionalWeakTable<CoordinateSystem, WeakLUSHandler> WeakLUSHandlers = new ConditionalWeakTable<CoordinateSystem, WeakLUSHandler>();

		private sealed class WeakLUSHandler
		{
			private readonly List<WeakReference> targets = new List<WeakReference>();
			/// <summary>
			/// After a prune the threshold becomes twice the live count, but never less than 16.
			/// With 16 entries of which 5 are alive, 5 remain and the threshold stays 16; with 20
			/// alive it becomes 40.
			/// </summary>
			private int pruneAt = 16;

			public WeakLUSHandler(CoordinateSystem source)
			{
				source.LUSChanged += Handle;
			}

			public void Add(TripleRepresentation representation)
			{
				lock (targets)
				{
					// Collected representations are dropped whenever the list has doubled, so it
					// stays in proportion to the live ones.
					if (targets.Count >= pruneAt)
					{
						targets.RemoveAll(target => !target.IsAlive);
						pruneAt = Math.Max(16, 2 * targets.Count);
					}
					targets.Add(new WeakReference(representation));
				}
			}

			/// <summary>
			/// The list is copied under the lock and the conversion runs outside it, so the lock is
			/// not held while coordinates change. Targets that have already been collected are
			/// skipped.
			/// </summary>
			private void Handle(object sender, CoordinateSystem.LUSEventArgs lusEA)
			{
				WeakReference[] current;
				lock (targets)
					current = targets.ToArray();
				foreach (WeakReference target in current)
				{
					TripleRepresentation representation = target.Target as TripleRepresentation;
					if (representation != null)
						representation.coordinateSystem_LUSChanged(sender, lusEA);
				}
			}
		}

		public override string  ToString()
		{
			// SI is shown as [mm]; every other unit is shown as [in].
			string mup = (cs.LUSystem == LinearUnitsSystem.SI) ? "[mm]" : "[in]";
			return base.ToString() + " " + mup + " (s.d.r.: \"" + cs.Name + "\")";
		}
	}
}
