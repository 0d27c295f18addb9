using System;
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;

namespace RalneVo.TaltaNo
{
	internal static partial class CommonSet
	{
		/// <summary>A notice with OK alone (the nesting page's import errors).</summary>
		internal static DialogResult MessageShow(IWin32Window owner, string text, string caption, string contest)
		{
			return MessageShow(owner, text, caption, contest, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// The directive of a context menu (ctrlAscii's): the RibbonBar form's rule over the menu's
		/// entries and their drop-downs. The menu itself stays; returns whether any entry stays visible.
		/// </summary>
		internal static bool ApplyDirectsToItems(ContextMenuStrip cont, string stDirect)
		{
			if (string.IsNullOrEmpty(stDirect))
				return true;
			bool bAll = stDirect.StartsWith("*");
			return ApplyDirectsToItems(cont.Items, bAll ? "*" : ("<" + stDirect + ">"), bAll);
		}

		private static bool ApplyDirectsToItems(ToolStripItemCollection items, string stDir, bool bAll)
		{
			bool bRet = bAll;
			foreach (ToolStripItem item in items)
			{
				if (!bAll && !item.Available)
					continue;
				if (item.Name.StartsWith(CAD_NAME))
				{
					if (bAll)
						item.Available = true;
					else if (stDir.IndexOf("<NoIf") >= 0 && stDir.IndexOf("<NoIf" + item.Name + ">", StringComparison.OrdinalIgnoreCase) < 0)
						item.Available = false;
					else if (stDir.IndexOf("<IsNo" + item.Name + ">", StringComparison.OrdinalIgnoreCase) >= 0)
						item.Available = false;
					else
						bRet = true;
				}
				else if (item is ToolStripMenuItem menu && ApplyDirectsToItems(menu.DropDownItems, stDir, bAll))
					bRet = true;
			}
			return bRet;
		}
	}

	internal static class CadIniCalls
	{
		/// <summary>Name a piece code is limited to in SistemaStringPar: none, so every name is accepted.</summary>
		internal static string GetBasicCharForCode(this CadIni ini) { return string.Empty; }
	}

	public partial class ctrlDraw
	{
		/// <summary>The nesting preview shows a side from above: plan view, reset as asked.</summary>
		internal void SetAngleRotorner(int nSide, int reset)
		{
			locPanel.SetAngleRotorner(0, 0, 0, reset);
		}
	}

	public partial class frmSetNesting
	{
		/// <summary>The edge-list check's entry: the typed edge and its match in CommonSet.mNestEdges.</summary>
		private struct i
		{
			internal string stOne;
			internal bool ic(string s) { return s == stOne; }
			internal bool ie(string s) { return s == stOne; }
		}
	}
}
