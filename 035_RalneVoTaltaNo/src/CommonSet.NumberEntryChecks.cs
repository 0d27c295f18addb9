// CommonSet call forms that the control pages use and no file of this part declares.
// The number checks are 026 CadStr's own (integer or decimal, with the program's separator).
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	internal static partial class CommonSet
	{
		/// <summary>A key typed in a number cell: digits, '-', and the separator unless bOnlyInt.</summary>
		internal static char TestValidChar(char KeyChar, bool bOnlyInt)
		{
			return CadStr.TestValidChar(KeyChar, bOnlyInt, mCharSep);
		}

		/// <summary>The same, checked against the text being edited (one '-' at the start, one separator).</summary>
		internal static char TestValidChar(char KeyChar, bool bOnlyInt, string stEdit, int nPos, int nSelLen)
		{
			return CadStr.TestValidChar(KeyChar, bOnlyInt, mCharSep, stEdit, nPos, nSelLen);
		}

		/// <summary>A number text (integer when bOnlyInt; decimal by default, as the geometry cells).</summary>
		internal static bool TestValidString(ref string stEntry, bool bOnlyInt = false)
		{
			if (string.IsNullOrEmpty(stEntry))
			{
				stEntry = string.Empty;
				return true;
			}
			return CadStr.TestValidString(ref stEntry, bOnlyInt, mCharSep);
		}

		/// <summary>A page text by its message id: the resource "cst" + id, as LeggiMessaggio's fallback.</summary>
		internal static string ResourceMessaggio(CAD_MESSAGE nMsg)
		{
			return ResourceMessaggio("cst" + ((int)nMsg).ToString("0000"));
		}
	}
}
