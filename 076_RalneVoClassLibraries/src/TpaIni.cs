using System;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// RalbeNia under the name most parts use: every RalbeNia member is reached as TpaIni.X and
	/// runs RalbeNia's one implementation. Only the two members below are TpaIni's own.
	/// </summary>
	public sealed class TpaIni : RalbeNia
	{
		private const string KEY_ALBATROS_VER_3P2 = "AlbatrosVer3p2";

		private TpaIni()
		{
		}

		/// <summary>
		/// True when the machine section of prinefen.ini sets AlbatrosVer3p2 to a nonzero value:
		/// that Albatros version exchanges its IPC strings as UTF-8 instead of the ANSI code page.
		/// Declared here, not inherited, because 091/092 look it up with typeof(TpaIni).GetMethod.
		/// </summary>
		public static bool IsAlbatrosVer3p2()
		{
			return GetIniLongInSection("PRINEFEN", KEY_ALBATROS_VER_3P2, 0) != 0;
		}

		public static void ChangeTpaIniDirectory(string newFolder)
		{
			ChangeRalbeNiaDirectory(newFolder);
		}
	}
}
