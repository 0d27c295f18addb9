/*
 * Rebuilds a key string on every AppKey read from a byte array that the static constructor fills
 * once.
 */
namespace RalneVo.GalriVia
{
	internal static class ClassCM
	{
		internal static string AppKey
		{
			get
			{
				string text = string.Empty;
				byte[] keyBytes = ClassCM.KeyBytes;
				foreach (byte b in keyBytes)
				{
					// Each byte becomes the char with the same numeric code, from 0 to 255.
					text += ((char)b).ToString();
				}
				return text;
			}
		}

		static ClassCM()
		{
			// "YOUR-APP-KEY-HERE"
			ClassCM.KeyBytes = new byte[] { 89, 79, 85, 82, 45, 65, 80, 80, 45, 75, 69, 89, 45, 72, 69, 82, 69 };
		}
		private static readonly byte[] KeyBytes;
	}
}
