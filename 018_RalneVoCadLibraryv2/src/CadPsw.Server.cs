namespace RalneVo.CadLibrary.v2
{
	public sealed partial class CadPsw
	{
		public delegate void SendPasswordEventHandler(short passwordLevel);

		/// <summary>
		/// Creates the logged-user password server and relays its level notifications through
		/// SendPassword. Without the server the object stays usable: levels read 0 and CanLogin is
		/// false.
		/// </summary>
		public CadPsw()
		{
			try
			{
				_password32 = new GalraLor.CLoggedUserServerClass();
				_password32.SendPassword += Password_SendPassword;
				CanLogin = true;
			}
			catch
			{
				_password32 = null;
				CanLogin = false;
			}
		}
	}
}
