namespace RalneVo.ClsSquare
{
	// Members the CAD program (035) calls in its own form.
	public sealed partial class ClassSquare
	{
		/// <summary>Name of the check column of the nesting tool's rectangle grid.</summary>
		public const string STR_GridViewM_CHECK = "ON";

		/// <summary>Sets a pallet's executed state and keeps its used state.</summary>
		public bool SetPalletState(int index, bool stateExe)
		{
			bool bExe = false, bUsed = false;
			return GetPalletState(index, ref bExe, ref bUsed) && SetPalletState(index, stateExe, bUsed);
		}
	}
}
