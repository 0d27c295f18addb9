// Helpers of the TPA libraries that the ISO operator controls (046) use and no file held.
namespace ISOCNC.ISO
{
	public static class TPAUtilities
	{
		/// <summary>What RalneVo.ClassLibraries.TpaLanguage.GetMessage(int) answers, before the id, for a message the file lacks.</summary>
		public const string DUCL_MessageNotRetrievedMarker = "<MessageID=";
	}
}
