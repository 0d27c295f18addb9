/*
 * Root frame with a chosen unit system. Its constructor also creates a part system at zero offset,
 * which builds its own identity face, so each machine starts with a coinciding machine, part and
 * face chain.
 */
namespace RalneVo.Base.VectorAlgebra
{
	/// <summary>
	/// coordinate system machine
	/// </summary>
	/// <version>2.0</version>
	public sealed class MachineCoordinateSystem : CoordinateSystem
	{
		readonly PartCoordinateSystem zeroPCS;

		public PartCoordinateSystem ZeroPCS{get{return zeroPCS;}}

		public MachineCoordinateSystem(LinearUnitsSystem luSystem) : base(luSystem, "Machine")
		{
			zeroPCS = new PartCoordinateSystem(this,Triple.Zero);
		}

		public override bool IsOrthogonal()
		{
			return true;
		}

		public override double U1DotU2 { get { return 0; } }
		public override double U1DotU3 { get { return 0; } }
		public override double U2DotU3 { get { return 0; } }
	}
}
