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
			// Each representation subscribes to its system's unit change and is converted in
			// place.
			this.cs.LUSChanged += coordinateSystem_LUSChanged;
		}

		public TripleRepresentation(CoordinateSystem cs) : this(cs, Triple.Zero){}

		public TripleRepresentation(CoordinateSystem cs, double x, double y, double z) : this(cs, new Triple(x, y, z)){}

		private void coordinateSystem_LUSChanged(object sender, CoordinateSystem.LUSEventArgs lusEA)
		{
			// The factor is 25.4 mm per inch. Switching to inches divides by it, for example 254
			// becomes 10; any other new unit multiplies by it.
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

		public override string  ToString()
		{
			string mup = (cs.LUSystem == LinearUnitsSystem.SI) ? "[mm]" : "[in]";
			return base.ToString() + " " + mup + " (s.d.r.: \"" + cs.Name + "\")";
		}
	}
}
