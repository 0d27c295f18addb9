/*
 * Exposes a fixed string rebuilt from a private byte table on every read.
 */
namespace RalneVo.GalriVia
{
	internal static class ClassCC
	{
		private static readonly byte[] I_P = new byte[]
		{
			48,
			48,
			48,
			48,
			48,
			48,
			48,
			48,
			45,
			48,
			48,
			48,
			48,
			45,
			48,
			48,
			48,
			48,
			45,
			48,
			48,
			48,
			48,
			45,
			48,
			48,
			48,
			48,
			48,
			48,
			48,
			48,
			48,
			48,
			48,
			49
		};

		internal static string Guid
		{
			get
			{
				string text = string.Empty;
				// Widens each byte to a char in table order and appends it, giving one character
				// per byte.
				foreach (byte b in I_P)
				{
					text += ((char)b).ToString();
				}
				return text;
			}
		}
	}
}
