// using Bench3D; (no file holds it; nothing of it is used)

namespace RalneVo.Banco3D.v2
{
	/// <summary>
	/// Holds no state; only a parameterless constructor is declared.
	/// </summary>
	internal class Pezzo3D
	{
		public Pezzo3D()
		{
		}
	}
}
