namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system absolute
	/// </summary>
	/// <version>
	/// 2.0
	/// </version>
	public sealed class AbsoluteCoordinateSystem : CoordinateSystem
	{
		/// <summary>
		/// Built once per type, in millimetres; PCS below is its zero-offset part frame.
		/// </summary>
		private static MachineCoordinateSystem MCS = new MachineCoordinateSystem(LinearUnitsSystem.SI);

		public static PartCoordinateSystem PCS = MCS.ZeroPCS;
	
		/// <summary>
		/// always creates a system in millimiters
		/// </summary>
		public AbsoluteCoordinateSystem() : base(LinearUnitsSystem.SI) {}

		public override bool IsOrthogonal()
		{
			return true;
		}

		public override double U1DotU2 { get { return 0; } }
		public override double U1DotU3 { get { return 0; } }
		public override double U2DotU3 { get { return 0; } }
	}
}
