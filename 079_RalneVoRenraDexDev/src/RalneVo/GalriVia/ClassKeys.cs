// The keys this program hands to the libraries: each is the library's own value, under the
// name the program reads (SP). The libraries' checks stay in force.
namespace RalneVo.GalriVia
{
	/// <summary>Key of the works DB (036 CadDBModel.LicenseKey).</summary>
	internal static class ClassCM
	{
		// 036's ClassCM.IdentityText
		private static readonly byte[] I_P = new byte[] { 51, 66, 54, 48, 51, 55, 57, 49, 45, 69, 48, 55, 50, 45, 52, 102, 48, 98, 45, 57, 67, 49, 65, 45, 52, 50, 70, 56, 66, 49, 69, 65, 48, 57, 69, 55 };

		internal static string SP
		{
			get
			{
				string text = string.Empty;
				foreach (byte b in I_P) text += ((char)b).ToString();
				return text;
			}
		}
	}
	/// <summary>Key of the piece library (027 CadPezzo.LicenseKey).</summary>
	internal static class ClassCP
	{
		// 027's ClassCM.AppKey (a placeholder in the tree)
		private static readonly byte[] I_P = new byte[] { 89, 79, 85, 82, 45, 65, 80, 80, 45, 75, 69, 89, 45, 72, 69, 82, 69 };

		internal static string SP
		{
			get
			{
				string text = string.Empty;
				foreach (byte b in I_P) text += ((char)b).ToString();
				return text;
			}
		}
	}
	/// <summary>Key of the daily code (018 CadTitkositott.PTYYY).</summary>
	internal static class ClassCC
	{
		// 056's ClassCC.Guid
		private static readonly byte[] I_P = new byte[] { 48, 48, 48, 48, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 49 };

		internal static string SP
		{
			get
			{
				string text = string.Empty;
				foreach (byte b in I_P) text += ((char)b).ToString();
				return text;
			}
		}
	}
	/// <summary>Key of the licence file (018 CadLic).</summary>
	internal static class ClassCL
	{
		// 056's ClassCL.Guid
		private static readonly byte[] I_P = new byte[] { 48, 48, 48, 48, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 50 };

		internal static string SP
		{
			get
			{
				string text = string.Empty;
				foreach (byte b in I_P) text += ((char)b).ToString();
				return text;
			}
		}
	}
}
