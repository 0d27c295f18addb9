/*
 * Reads a saw layer's settings out of its name and caches nothing, so each property parses
 * LayerName again on every read. Every property first removes each occurrence of v_saeg, uni_saeg,
 * v_saw and uni_saw, then reads characters by position. The remainder holds a one-digit mode, an
 * optional d groove marker, one further character, then the z position and an optional angle after
 * w or a. zPosition and BetaAngle call WithGrooveInformation to know how far to skip. Only IsSaw
 * answers true.
 */
using System;
using Microsoft.VisualBasic;


namespace Bratelix.Services.v2
{

	class DxfSaw
	{
		public string LayerName;
		public Dxfgeometry Geometries;

		public object IsVerticalDrillBH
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
				return false;
			}
		}

		public object IsSaw
		{
			get
			{
				return true;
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

		public int Mode
		{
			get
			{
				string Mode_Renamed;
				Mode_Renamed = Strings.Replace(LayerName, "v_saeg", "", 1, -1, CompareMethod.Binary);
				Mode_Renamed = Strings.Replace(Mode_Renamed, "uni_saeg", "", 1, -1, CompareMethod.Binary);
				Mode_Renamed = Strings.Replace(Mode_Renamed, "v_saw", "", 1, -1, CompareMethod.Binary);
				Mode_Renamed = Strings.Replace(Mode_Renamed, "uni_saw", "", 1, -1, CompareMethod.Binary);
				// Val of the first remaining character gives the mode, 0 when that character is
				// not a digit; for example, v_saw2_15a30 leaves 2_15a30 and yields 2.
				return (int) Math.Round(Conversion.Val(Strings.Mid(Mode_Renamed, 1, 1)));
			}
		}

		public bool WithGrooveInformation
		{
			get
			{
				string Mode_Renamed;
				Mode_Renamed = Strings.Replace(LayerName, "v_saeg", "", 1, -1, CompareMethod.Binary);
				Mode_Renamed = Strings.Replace(Mode_Renamed, "uni_saeg", "", 1, -1, CompareMethod.Binary);
				Mode_Renamed = Strings.Replace(Mode_Renamed, "v_saw", "", 1, -1, CompareMethod.Binary);
				Mode_Renamed = Strings.Replace(Mode_Renamed, "uni_saw", "", 1, -1, CompareMethod.Binary);
				// The groove marker is a lower-case d in the second position, right after the mode
				// digit.
				if (Strings.Mid(Mode_Renamed, 2, 1) == "d")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public double zPosition
		{
			get
			{
				int Index;
				string zPosition_Renamed;
				zPosition_Renamed = Strings.Replace(LayerName, "v_saeg", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "uni_saeg", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "v_saw", "", 1, -1, CompareMethod.Binary);
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "uni_saw", "", 1, -1, CompareMethod.Binary);
				// Traced on 2_15a30: dropping the mode gives _15a30, there is no groove step, and
				// the next drop gives 15a30. Then a becomes w, w sits at 3, and the 15 before it
				// yields 15.
				zPosition_Renamed = Strings.Mid(zPosition_Renamed, 2);
				if (WithGrooveInformation)
				{
					zPosition_Renamed = Strings.Mid(zPosition_Renamed, 2);
				}
				zPosition_Renamed = Strings.Mid(zPosition_Renamed, 2);
				// Mapping a to w lets either letter split depth from angle; with neither present,
				// the whole remainder is read as the z position.
				zPosition_Renamed = Strings.Replace(zPosition_Renamed, "a", "w", 1, -1, CompareMethod.Binary);
				Index = Strings.InStr(zPosition_Renamed, "w", CompareMethod.Binary);
				if (Index != 0)
				{
					zPosition_Renamed = Strings.Mid(zPosition_Renamed, 1, Index - 1);
				}
				return Conversion.Val(zPosition_Renamed);
			}
		}

		public double BetaAngle
		{
			get
			{
				int Index;
				string BetaAngle_Renamed;
				BetaAngle_Renamed = Strings.Replace(LayerName, "v_saeg", "", 1, -1, CompareMethod.Binary);
				BetaAngle_Renamed = Strings.Replace(BetaAngle_Renamed, "uni_saeg", "", 1, -1, CompareMethod.Binary);
				BetaAngle_Renamed = Strings.Replace(BetaAngle_Renamed, "v_saw", "", 1, -1, CompareMethod.Binary);
				BetaAngle_Renamed = Strings.Replace(BetaAngle_Renamed, "uni_saw", "", 1, -1, CompareMethod.Binary);
				BetaAngle_Renamed = Strings.Mid(BetaAngle_Renamed, 2);
				if (WithGrooveInformation)
				{
					BetaAngle_Renamed = Strings.Mid(BetaAngle_Renamed, 2);
				}
				BetaAngle_Renamed = Strings.Mid(BetaAngle_Renamed, 2);
				BetaAngle_Renamed = Strings.Replace(BetaAngle_Renamed, "a", "w", 1, -1, CompareMethod.Binary);
				Index = Strings.InStr(BetaAngle_Renamed, "w", CompareMethod.Binary);
				if (Index != 0)
				{
					BetaAngle_Renamed = Strings.Mid(BetaAngle_Renamed, Index + 1);
				}
				else
				{
					// Without a w or a separator, the angle falls back to 90; with one, 15a30
					// reads 30 from the text after it.
					BetaAngle_Renamed = "90";
				}
				return Conversion.Val(BetaAngle_Renamed);
			}
		}
	}
}
