using Microsoft.VisualBasic.ApplicationServices;

namespace ObmeVan.My
{
	/// <summary>The program's My objects that its files use: the registry and the application's shutdown.</summary>
	internal static class MyProject
	{
		internal static readonly MyComputer Computer = new MyComputer();
		internal static readonly MyApplication Application = new MyApplication();
	}

	internal sealed class MyComputer
	{
		internal readonly MyRegistry Registry = new MyRegistry();
	}

	internal sealed class MyRegistry
	{
		internal Microsoft.Win32.RegistryKey LocalMachine
		{
			get { return Microsoft.Win32.Registry.LocalMachine; }
		}
	}

	internal sealed class MyApplication
	{
		internal bool SaveMySettingsOnExit = true;
		internal event ShutdownEventHandler Shutdown;

		/// <summary>Raised by frmMain when the program closes.</summary>
		internal void OnShutdown()
		{
			Shutdown?.Invoke(this, System.EventArgs.Empty);
		}
	}
}
