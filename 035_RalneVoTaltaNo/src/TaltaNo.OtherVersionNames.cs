// Hidden-string keys that CommonSet reads under another holder's name: the key is the hex in
// the member's name, as for S.A, and reads through TConvert.ToStr.
namespace RalneVo.TaltaNo
{
	internal static class CadGloble
	{
		internal enum enumDataString { A52 = 0xA52 }
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>The program's version as its title shows it.</summary>
	internal static class TaltaNoRefer
	{
		internal static string Version() { return " " + System.Windows.Forms.Application.ProductVersion; }
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>Values of CommonSet.mPrgUnit under another version's names: 0 the program's own unit (mm), 1 inch.</summary>
	internal static class enPrgUnit
	{
		internal const short MM = 0;
		internal const short Prg3Pro = MM;
		internal const short INCH = 1;
	}
}
