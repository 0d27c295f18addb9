/*
 * Parses a vertical drilling layer name into a mode text and a depth; only IsVerticalDrill answers
 * true among its flags.
 */
using System;
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{

	class DxfVerticalDrills
	{
		public string LayerName;
		public Dxfgeometry Geometries;

		public object IsVerticalRouting
		{
			get
			{
				return false;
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
				return true;
			}
		}

		public string Mode
		{
			get
			{
				int Index;
				string Mode_Renamed = Strings.Replace(LayerName, "v_bohr", "", 1, -1, CompareMethod.Binary);
				Mode_Renamed = Strings.Replace(Mode_Renamed, "v_drill_", "", 1, -1, CompareMethod.Binary);
				Index = Strings.InStr(Mode_Renamed, "_", CompareMethod.Binary);
				// The mode is the text up to the first underscore once the prefixes are gone, so
				// the remainder needs one; v_drill_8_12_5 gives 8.
				Mode_Renamed = Strings.Mid(Mode_Renamed, 1, Index - 1);
				return Mode_Renamed;
			}
		}

		public double Depth
		{
			get
			{
				// Only the first occurrence of the mode is removed: v_drill_8_12_5 becomes
				// v_drill__12_5, the prefix goes, and the remaining 12_5 is read as 12.5.
				string Depth_Renamed = Strings.Replace(LayerName, Mode, "", 1, 1, CompareMethod.Binary);
				Depth_Renamed = Strings.Replace(Depth_Renamed, "v_bohr_", "", 1, -1, CompareMethod.Binary);
				Depth_Renamed = Strings.Replace(Depth_Renamed, "v_drill__", "", 1, -1, CompareMethod.Binary);
				Depth_Renamed = Strings.Replace(Depth_Renamed, "_", ".", 1, -1, CompareMethod.Binary);
				return Conversion.Val(Depth_Renamed);
			}
		}
	}
}
