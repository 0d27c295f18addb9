using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using RalneVo.Tecno.v2;

namespace ObmeVan
{
	[StandardModule]
	internal sealed class mWoodConnection
	{
		/// <summary>
		/// 1 when the tool ToolID stands in a position of CurrentOutfit (found through the tool data
		/// base's toolID), else 0 with the message in OutErr.
		/// </summary>
		public static int mCheckGoodOutfitChange(int Group, int ToolCH, int ToolID, int Head, ref Outfit CurrentOutfit, ref string OutErr)
		{
			if (CurrentOutfit != null)
			{
				foreach (Dictionary<int, string> positions in CurrentOutfit.Heads.Values)
				{
					foreach (string name in positions.Values)
					{
						Tool tool = mGlobals.WoodDbToolHash[name] as Tool;
						if (tool != null && Conversions.ToInteger(tool["toolID"].Value) == ToolID)
							return 1;
					}
				}
			}
			OutErr = mGlobals.mMsg.GetMessage(316) + " " + ToolID;
			return 0;
		}
	}
}
