using System;
using System.Security.Cryptography;
using System.Text;

namespace Bratelix.Algoritmic.v2
{
	/// <summary>
	/// Text encryption with a key text: Triple DES (ECB, PKCS7) under the MD5 hash of the key,
	/// the result in Base64. A text that does not decrypt with the key (another key, no Base64)
	/// gives "", so a typed wrong password compares as wrong.
	/// </summary>
	public static class clAlgoritmic
	{
		public static string EncryptString(string text, string key)
		{
			using (TripleDES des = Create(key))
			{
				byte[] plain = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public static string DecryptString(string text, string key)
		{
			try
			{
				using (TripleDES des = Create(key))
				{
					byte[] cipher = Convert.FromBase64String(text);
					return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
				}
			}
			catch (FormatException)
			{
				return "";
			}
			catch (CryptographicException)
			{
				return "";
			}
			catch (ArgumentException)
			{
				// Mono reports a wrong padding this way.
				return "";
			}
		}

		private static TripleDES Create(string key)
		{
			TripleDES des = TripleDES.Create();
			using (MD5 md5 = MD5.Create())
				des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
			des.Mode = CipherMode.ECB;
			des.Padding = PaddingMode.PKCS7;
			return des;
		}
	}
}
