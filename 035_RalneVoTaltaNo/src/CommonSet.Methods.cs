// CommonSet methods that the program's files call and no file of this part declares. The
// text checks, the tooltip walk and IsAccountTpa follow the same methods of 079's CommonSet;
// the others are written from their callers.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	internal static partial class CommonSet
	{
		internal static char TestValidChar(char KeyChar, CAD_DATASTR bParam, bool bLowerCase, bool bAllowSpace, bool bCanMulti)
		{
			if (KeyChar < ' ')
				return KeyChar;
			return CadStr.TestValidChar(KeyChar, bParam, bLowerCase, bAllowSpace, bCanMulti && bParam != CAD_DATASTR.DATASTR_Int, mCharSep);
		}

		internal static bool TestValidString(ref string stEntry, CAD_DATASTR bParam, bool bLowerCase, bool bAllowSpace, bool bCanMulti)
		{
			if (String.IsNullOrEmpty(stEntry))
			{
				stEntry = String.Empty;
				return true;
			}
			return CadStr.TestValidString(ref stEntry, bParam, bLowerCase, bAllowSpace, bCanMulti && bParam != CAD_DATASTR.DATASTR_Int, mCharSep);
		}

		/// <summary>A control whose Tag is "!text" gets the message of that text as its tooltip.</summary>
		internal static void ApplySuperTooltip(Control cont, SuperTooltip sTooltip)
		{
			if (cont.Tag != null && cont.Tag.ToString().StartsWith("!"))
				sTooltip.SetSuperTooltip(cont, new SuperTooltipInfo("", "", LeggiMessaggio(cont.Tag.ToString().Substring(1), true), null, null, eTooltipColor.Lemon));
			foreach (Control ctrl in cont.Controls)
				ApplySuperTooltip(ctrl, sTooltip);
		}

		/// <summary>The path with its folders written as symbols (bToSimb) or expanded: the CadIni's own rule.</summary>
		internal static string ExamePathSimb(string stPath, bool bToSimb = false, bool bDir = false)
		{
			return mCadSystem == null ? stPath : mCadSystem.ExamePathSimb(stPath, bToSimb, bDir);
		}

		/// <summary>True for the device names that no file may take (CON, PRN, AUX, NUL, COM1-9, LPT1-9).</summary>
		internal static bool CheckReservedNameFile(string stName)
		{
			if (String.IsNullOrEmpty(stName)) return false;
			string s = stName.Trim().ToUpperInvariant();
			int dot = s.IndexOf('.');
			if (dot >= 0) s = s.Substring(0, dot);
			if (s == "CON" || s == "PRN" || s == "AUX" || s == "NUL") return true;
			return s.Length == 4 && (s.StartsWith("COM") || s.StartsWith("LPT")) && s[3] >= '1' && s[3] <= '9';
		}

		/// <summary>Writes a line (if given) to the report file, then the time when bTime.</summary>
		internal static void InitFileReport(bool bTime, string szLine = null)
		{
			if (szLine != null)
				AppendFileReport(szLine);
			if (bTime)
				AppendFileReport("-- " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " --");
		}

		/// <summary>True when the command is listed in the silent commands (TOOLBAR CmdSilent).</summary>
		internal static bool IsCommandSilent(string stCmd)
		{
			if (String.IsNullOrEmpty(mCommand_Silent) || String.IsNullOrEmpty(stCmd)) return false;
			foreach (string s in mCommand_Silent.Split(new char[] { ',', ';', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries))
				if (String.Compare(s, stCmd, true) == 0) return true;
			return false;
		}

		/// <summary>Looks up by numeric id in the application file, with a default text.</summary>
		internal static string LeggiMessaggio(int nIdMsg, string textDef)
		{
			return LeggiMessaggio(nIdMessApp, nIdMsg, textDef, false);
		}

		/// <summary>The export kind another version's nesting page asks for: 1 for an export that runs on nesting.</summary>
		public partial struct SET_EXPORT
		{
			public int tipo { get { return mOnNesting ? 1 : 0; } }
		}

		/// <summary>The resource whose name is the hidden string of that key.</summary>
		internal static string ResourceMessaggio(int nKey)
		{
			return ResourceMessaggio(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(nKey));
		}

		/// <summary>The licence of the higher edition: the same check as IsAccountPrinefen.</summary>
		internal static bool IsAccountTpa(bool bHight)
		{
			return IsAccountPrinefen(bHight);
		}

		/// <summary>The letters a work's property list may hold, each once.</summary>
		internal static string GetPropertyMask()
		{
			return "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		}

		/// <summary>
		/// Reads a work's side property 'F': a number gives the side in nSide; a name is returned
		/// for the caller to resolve (nSide stays as it was).
		/// </summary>
		internal static string LeggiPropertySide(string stProp, ref short nSide)
		{
			string s = (stProp ?? String.Empty).Trim();
			short n;
			if (short.TryParse(s, out n)) nSide = n;
			return s;
		}

		/// <summary>The side chosen by name, in the form the property 'F' keeps.</summary>
		internal static string LeggiPropertySide(string stSel)
		{
			return (stSel ?? String.Empty).Trim();
		}

		/// <summary>Sets the decimal separator of the form's property lists to the one of the settings.</summary>
		internal static void LoadResDecimal(Control cont, bool bProperties)
		{
			DecimalSeparator sep = mCharSep == ',' ? DecimalSeparator.Comma : DecimalSeparator.Dot;
			CadPropertyList list = cont as CadPropertyList;
			if (list != null)
			{
				list.DecimalSeparator = sep;
				if (bProperties)
					foreach (Property p in list.Properties.Values) p.DecimalSeparator = sep;
			}
			foreach (Control c in cont.Controls)
				LoadResDecimal(c, bProperties);
		}

		/// <summary>The named commands of a ribbon bar, ';'-separated, and their labels, '|'-separated.</summary>
		internal static string ListDirectsToItems(RibbonBar cont, ref string stLabels)
		{
			StringBuilder sb = new StringBuilder();
			foreach (BaseItem item in cont.Items)
				ListDirectsToItems(item, sb, ref stLabels);
			return sb.ToString();
		}

		private static void ListDirectsToItems(BaseItem item, StringBuilder sb, ref string stLabels)
		{
			if (item.Name.StartsWith(CAD_NAME))
			{
				sb.Append(item.Name).Append(';');
				stLabels += (String.IsNullOrEmpty(item.Text) ? item.Name : item.Text) + "|";
				return;
			}
			for (int i = 0; i < item.SubItems.Count; i++)
				ListDirectsToItems(item.SubItems[i], sb, ref stLabels);
		}

		/// <summary>The named commands of a context menu, ';'-separated, and their labels, '|'-separated.</summary>
		internal static string ListDirectsToItems(ContextMenuStrip menu, ref string stLabels)
		{
			StringBuilder sb = new StringBuilder();
			foreach (ToolStripItem item in menu.Items)
			{
				if (item is ToolStripSeparator || String.IsNullOrEmpty(item.Name)) continue;
				sb.Append(item.Name).Append(';');
				stLabels += (String.IsNullOrEmpty(item.Text) ? item.Name : item.Text) + "|";
			}
			return sb.ToString();
		}

		/// <summary>The commands of the editor's context menu (the editor's own page holds none here).</summary>
		internal static string ListDirectsToItems(ref string stLabels)
		{
			stLabels = String.Empty;
			return String.Empty;
		}

		/// <summary>
		/// Whether a command of the customising grid shows: a ribbon's directive lists the hidden
		/// commands, the editor menu's the shown ones, each entry closed by "1".
		/// </summary>
		internal static bool ApplyDirectsToItems(string stItem, string stDirect, bool bMenu)
		{
			bool bListed = !String.IsNullOrEmpty(stDirect) && stDirect.IndexOf(stItem + "1", StringComparison.OrdinalIgnoreCase) >= 0;
			return bMenu ? bListed : !bListed;
		}
	}
}
