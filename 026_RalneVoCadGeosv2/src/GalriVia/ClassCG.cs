namespace RalneVo.GalriVia
{
	/// <summary>
	/// This part's own key holder for CadPnt.IsLicenseKey. SP is the same key that part 056's
	/// ClassCG hands out as Guid (the value 056 assigns to CadPnt.LicenseKey), built the same way,
	/// one character per byte of I_P.
	/// </summary>
	internal static class ClassCG
	{
		private static readonly byte[] I_P = new byte[]
		{
			48, 48, 48, 48, 48, 48, 48, 48, 45,
			48, 48, 48, 48, 45,
			48, 48, 48, 48, 45,
			48, 48, 48, 48, 45,
			48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 51
		};

		internal static string SP
		{
			get
			{
				string text = string.Empty;
				foreach (byte b in I_P)
				{
					text += ((char)b).ToString();
				}
				return text;
			}
		}
	}
}
