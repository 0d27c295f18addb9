/*
 * Wraps an optional _password32 object that handles login, ticket checks and password levels.
 * Every member returns a neutral value when that object is null or throws: level 0, an empty
 * ticket, or false. Level changes reported through Password_SendPassword are forwarded to
 * SendPassword subscribers.
 */
namespace RalneVo.CadLibrary.v2
{
	public sealed partial class CadPsw
	{
		/// <summary>
		/// Stored as short, with values 0 to 3, matching the short levels used by the members
		/// below.
		/// </summary>
		public enum PasswordLevel : short
		{
			UserLevel,
			ServiceLevel,
			ManufacturerLevel,
			PrinefenLevel
		}

		private GalraLor.CLoggedUserServerClass _password32;

		private bool m_canLogin;

		public short CurrentPasswordLevel
		{
			get
			{
				try
				{
					if (_password32 != null)
					{
						return _password32.CurrentPasswordLevel;
					}
				}
				catch
				{
				}
				// Level 0 equals UserLevel in the enum above.
				return 0;
			}
		}

		public string GetCurrentUserTicket
		{
			get
			{
				try
				{
					if (_password32 != null)
					{
						return _password32.GetCurrentUserTicket();
					}
					return string.Empty;
				}
				catch
				{
					return string.Empty;
				}
			}
		}

		public bool CanLogin
		{
			get
			{
				return m_canLogin;
			}
			private set
			{
				m_canLogin = value;
			}
		}

		public event SendPasswordEventHandler SendPassword;

		/// <summary>
		/// Level is set to the current level first, so a failed attempt leaves the caller with the
		/// unchanged level; after a successful Login it is read again. A null object or empty
		/// ticket returns false.
		/// </summary>
		public bool SetUserTicket(string Ticket, ref short Level)
		{
			Level = CurrentPasswordLevel;
			try
			{
				if (_password32 != null && !string.IsNullOrEmpty(Ticket))
				{
					// Uses reflection to check that the runtime type exposes a method under this
					// resource name, and returns false if it does not.
					if (_password32.GetType().GetMethod(ResourceStrings2.GetString(0)) == null)
					{
						return false;
					}
					if (!_password32.Login(Ticket))
					{
						return false;
					}
				}
				else
				{
					bool result = false;
					return result;
				}
			}
			catch
			{
				bool result = false;
				return result;
			}
			Level = CurrentPasswordLevel;
			return true;
		}

		/// <summary>
		/// Level is always set to 0 here, whether verification succeeds or fails.
		/// </summary>
		public bool VerifyTicketForUser(string Ticket, ref short Level)
		{
			Level = 0;
			try
			{
				if (_password32 != null && !string.IsNullOrEmpty(Ticket))
				{
					if (_password32.GetType().GetMethod(ResourceStrings2.GetString(14)) == null)
					{
						return false;
					}
					if (!_password32.VerifyUser(Ticket))
					{
						return false;
					}
				}
				else
				{
					bool result = false;
					return result;
				}
			}
			catch
			{
				bool result = false;
				return result;
			}
			return true;
		}

		public bool VerifyTicketForCurrentUser(string Ticket)
		{
			try
			{
				if (_password32 != null && !string.IsNullOrEmpty(Ticket))
				{
					return _password32.VerifyTicketForCurrentUser(Ticket);
				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		private void Password_SendPassword(short passwordLevel)
		{
			// The null check keeps raising the event from throwing when there are no subscribers.
			if (SendPassword != null)
			{
				SendPassword(passwordLevel);
			}
		}
	}
}
