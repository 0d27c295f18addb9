/*
 * Parses a routing or pocket layer name into depth, tool number, pocket flag and radius
 * compensation, reparsing LayerName on every read. zPosition and ToolId strip the same six
 * prefixes and split the remainder at its first t, with depth before it and tool after it. Both
 * consult RadiusCompensation, which reads only the name's last character. Only IsVerticalRouting
 * answers true among its type flags.
 */
using System;
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{

	class DxfVerticalRouting
	{
		public string LayerName;
		public Dxfgeometry Geometries;

		public object IsLamello
		{
			get
			{
				return false;
			}
		}

		public object IsVerticalRouting
		{
			get
			{
				return true;
			}
		}

		public object IsSaw
		{
			get
			{
				return false;
			}
		}

		public object IsHorizontalDrill
		{
			get
			{
				return false;
			}
		}

		public object IsVerticalDrill
		{
			get
			{
				return false;
			}
		}

		public double zPosition
		{
			get
			{
				int Index;
				string zPosition_Renamed;
				zPosition_Renamed = Strings.Replace(LayerName, "v_fraes_", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "v_trim_", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "v_tasche_", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "v_pocket_", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "f_tasche_", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "f_pocket_", "", 1, -1, CompareMethod.Binary);
				// The prefixes must go before the search for t, since all of them except v_fraes_
				// contain a t themselves.
				Index = Strings.InStr(zPosition_Renamed, "t", CompareMethod.Binary);
				if (Index != 0)
				{
					// A trailing r or l compensation letter is cut off the end. The depth is the
					// text before the first t, with underscores read as decimal points, so
					// v_fraes_12_5t3l leaves 12_5t3 and yields 12.5.
					if (RadiusCompensation == Bratelix.Services.v2.RadiusCompensation.LeftCompensation | RadiusCompensation == Bratelix.Services.v2.RadiusCompensation.RightCompensation)
					{
						zPosition_Renamed = Strings.Left(zPosition_Renamed, Strings.Len(zPosition_Renamed) - 1);
					}
					string zPositionFirstStep = Strings.Mid(zPosition_Renamed, 1, Index - 1);
					zPositionFirstStep = Strings.Replace(zPositionFirstStep, "_", ".", 1, -1, CompareMethod.Binary);
					return Conversion.Val(zPositionFirstStep);
				}
				else
				{
					// Without a t, the whole remainder is the depth, so v_pocket_8 gives 8; a
					// trailing r or l simply ends Val's reading of digits.
					return Conversion.Val(Strings.Replace(zPosition_Renamed, "_", ".", 1, -1, CompareMethod.Binary));
				}
			}
		}

		public int ToolId
		{
			get
			{
				int Index;
				string ToolId_Renamed;
				ToolId_Renamed = Strings.Replace(LayerName, "v_fraes_", "", 1, -1, CompareMethod.Binary);
				ToolId_Renamed = Strings.Replace(ToolId_Renamed, "v_trim_", "", 1, -1, CompareMethod.Binary);
				ToolId_Renamed = Strings.Replace(ToolId_Renamed, "v_tasche_", "", 1, -1, CompareMethod.Binary);
				ToolId_Renamed = Strings.Replace(ToolId_Renamed, "v_pocket_", "", 1, -1, CompareMethod.Binary);
				ToolId_Renamed = Strings.Replace(ToolId_Renamed, "f_tasche_", "", 1, -1, CompareMethod.Binary);
				ToolId_Renamed = Strings.Replace(ToolId_Renamed, "f_pocket_", "", 1, -1, CompareMethod.Binary);
				Index = Strings.InStr(ToolId_Renamed, "t", CompareMethod.Binary);
				if (Index != 0)
				{
					if (RadiusCompensation == Bratelix.Services.v2.RadiusCompensation.LeftCompensation | RadiusCompensation == Bratelix.Services.v2.RadiusCompensation.RightCompensation)
					{
						ToolId_Renamed = Strings.Left(ToolId_Renamed, Strings.Len(ToolId_Renamed) - 1);
					}
					// The tool number follows the first t, so 12_5t3 gives tool 3; names without a
					// t give 0.
					string sToolId = Strings.Mid(ToolId_Renamed, Index + 1);
					return (int) Math.Round(Conversion.Val(sToolId));
				}
				else
				{
					return 0;
				}
			}
		}

		public bool IsVerticalPocket
		{
			get
			{
				// Any of the four pocket stems anywhere in the name marks a pocket, compared
				// case-sensitively.
				if (Strings.InStr(LayerName, "v_tasche", CompareMethod.Binary) != 0 | Strings.InStr(LayerName, "v_pocket", CompareMethod.Binary) != 0 | Strings.InStr(LayerName, "f_tasche", CompareMethod.Binary) != 0 | Strings.InStr(LayerName, "f_pocket", CompareMethod.Binary) != 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public RadiusCompensation RadiusCompensation
		{
			get
			{
				// Only the last character counts, compared case-sensitively: r means right, l
				// means left, and anything else means no compensation.
				if (Strings.Right(LayerName, 1) == "r")
				{
					return Bratelix.Services.v2.RadiusCompensation.RightCompensation;
				}
				else
				{
					if (Strings.Right(LayerName, 1) == "l")
					{
						return Bratelix.Services.v2.RadiusCompensation.LeftCompensation;
					}
					else
					{
						return Bratelix.Services.v2.RadiusCompensation.NoCompensation;
					}
				}
			}
		}
	}
}
