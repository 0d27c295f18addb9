namespace ISOCNC.ISO
{
	public sealed partial class CompilableOutfitMatrixesSequence
	{
		public delegate void UpdateMatrixEventHandler(object sender, UpdateMatrixEventArgs e);
	}
}
