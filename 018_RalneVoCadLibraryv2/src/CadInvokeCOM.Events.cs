namespace RalneVo.CadLibrary.v2
{
	public sealed partial class CadInvokeCOM
	{
		/// <summary>
		/// The string events exchanged with the loaded component (EventToClient, EventFromClient).
		/// </summary>
		public delegate void ComEventDelegate(string sValue);
	}
}
