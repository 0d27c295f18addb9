// The keys this program hands to its libraries (C7). Each is the library's own value under the
// name 035 reads: ClassCN.SP = 042's ClassCN.LicenseGuid (nesting), ClassCG.SP = 026's ClassCG.SP
// (geometry), ClassCX.SP = 056's ClassCX.Guid (DXF import), ClassCM.SP = 036's ClassCM.IdentityText (works database). The piece library (027,
// ClassCP), the licence reader (018 CadLic, ClassCL) and the daily code (ClassCC) hold no stored
// value: they check codes, so their keys are the zero GUID, as 042's ClassCC, and those checks stay.
namespace RalneVo.GalriVia
{
	internal static class KeyText
	{
		internal static string Of(byte[] bytes)
		{
			string text = string.Empty;
			foreach (byte b in bytes)
				text += ((char)b).ToString();
			return text;
		}
		internal static readonly byte[] ZeroGuid = { 48, 48, 48, 48, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48 };
	}

	internal static class ClassCN
	{
		private static readonly byte[] I_P = { 49, 49, 49, 49, 49, 49, 49, 49, 45, 49, 49, 49, 49, 45, 49, 49, 49, 49, 45, 49, 49, 49, 49, 45, 49, 49, 49, 49, 49, 49, 49, 49, 49, 49, 49, 49 };
		internal static string SP { get { return KeyText.Of(I_P); } }
	}

	internal static class ClassCG
	{
		private static readonly byte[] I_P = { 48, 48, 48, 48, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 51 };
		internal static string SP { get { return KeyText.Of(I_P); } }
	}

	internal static class ClassCX
	{
		private static readonly byte[] I_P = { 48, 48, 48, 48, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 52 };
		internal static string SP { get { return KeyText.Of(I_P); } }
	}

	internal static class ClassCM
	{
		private static readonly byte[] I_P = { 51, 66, 54, 48, 51, 55, 57, 49, 45, 69, 48, 55, 50, 45, 52, 102, 48, 98, 45, 57, 67, 49, 65, 45, 52, 50, 70, 56, 66, 49, 69, 65, 48, 57, 69, 55 };
		internal static string SP { get { return KeyText.Of(I_P); } }
	}

	internal static class ClassCP
	{
		internal static string SP { get { return KeyText.Of(KeyText.ZeroGuid); } }
	}

	internal static class ClassCL
	{
		internal static string SP { get { return KeyText.Of(KeyText.ZeroGuid); } }
	}

	internal static class ClassCC
	{
		internal static string SP { get { return KeyText.Of(KeyText.ZeroGuid); } }
	}
}
