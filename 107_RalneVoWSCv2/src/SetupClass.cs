namespace RalneVo.WSC.v2
{
	/// <summary>
	/// Descrizione di riepilogo per SetupClass.
	/// </summary>
	public class SetupClass
	{
		public float X;
		public float Y;
		public float RAD;
		/// <summary>
		/// Stores the values exactly as given, with no range checks.
		/// </summary>
		public SetupClass(float x, float y, float rad)
		{
			X=x;
			Y=y;
			RAD=rad;

		}
	}
}
