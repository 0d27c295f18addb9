namespace RalneVo.GalriVia
{
	/// <summary>
	/// Provides the first identity text of the CadModel assembly.
	/// </summary>
	internal static class ClassCM
	{
		private static readonly byte[] identityBytes = new byte[] { 51, 66, 54, 48, 51, 55, 57, 49, 45, 69, 48, 55, 50, 45, 52, 102, 48, 98, 45, 57, 67, 49, 65, 45, 52, 50, 70, 56, 66, 49, 69, 65, 48, 57, 69, 55 };

		internal static string IdentityText
		{
			get
			{
				string text = string.Empty;
				foreach (byte value in identityBytes)
				{
					text += ((char)value).ToString();
				}
				return text;
			}
		}
	}

	/// <summary>
	/// Provides the second identity text of the CadModel assembly.
	/// </summary>
	internal static class ClassCM2
	{
		private static readonly byte[] identityBytes = new byte[] { 50, 57, 51, 57, 53, 50, 48, 54, 45, 55, 100, 54, 54, 45, 52, 56, 53, 53, 45, 98, 101, 50, 99, 45, 50, 100, 50, 57, 56, 98, 56, 52, 57, 101, 100, 100 };

		internal static string IdentityText
		{
			get
			{
				string text = string.Empty;
				foreach (byte value in identityBytes)
				{
					text += ((char)value).ToString();
				}
				return text;
			}
		}
	}
}
