/*
 * Holds one autostart entry, a command and a close-on-exit flag, which can be copied field by
 * field and is displayed as its command.
 */
namespace RalneVo.WscSettings.v2
{
	public class AutostartApplication
	{
		public string command = "";
		public bool closeOnExit = true;
		public AutostartApplication() 
		{
		}
		public AutostartApplication(AutostartApplication t) 
		{
			this.command = t.command;
			this.closeOnExit = t.closeOnExit;
		}
		public override string ToString()
		{
			return this.command;
		}
	}
}
