namespace ISOCNC.ISO
{
	public abstract partial class ActionsConsumer
	{
		public delegate void MDIEnabled_Change_Handler(object sender, MDIEnabled_Change_EventArgs e);
	}
}
