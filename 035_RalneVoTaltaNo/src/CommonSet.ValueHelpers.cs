/*
 * Helpers shared across CommonSet for several jobs: mapping nesting errors to message ids,
 * clamping and comparing numbers, converting lengths and feeds between the two unit systems,
 * formatting coordinates, change-tracking setters, colour and name conversion, program-list
 * matching, clipboard checks, DPI scaling of grid columns, and message lookup. Much of the
 * behaviour depends on shared static settings (mPrgUnit, mFeedMM, mFeedINCH, mEpsMult, mDecMM,
 * mDecINCH, mCharSep, mDPI, the message file ids and mCadLng), so results change when those
 * change. The factors 25.4 and 0.03937007874015748 (1/25.4) show that unit zero is treated as
 * millimetres and nonzero as inches.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Resources;

using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using TYPE_ERROR_NEST = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST;

namespace RalneVo.TaltaNo
{
	static partial class CommonSet
	{
		#region Common static function
		/// <summary>
		/// Returns 0 only for a non-error without cancel. Otherwise it starts from a fallback id
		/// chosen by bCancel and replaces it for the listed error kinds. Example: NEST_NO_ERROR
		/// with bCancel true skips the early return, matches no branch and yields 143.
		/// </summary>
		internal static int NestingErrorToMessageId(TYPE_ERROR_NEST error, bool bCancel = false)
		{
			if (!bCancel && error == TYPE_ERROR_NEST.NEST_NO_ERROR)
				return 0;

			// Fallback id for any error kind not matched below.
			int nIdMessage = bCancel ? 143 : 189;

			if (error == TYPE_ERROR_NEST.NEST_FILE_CREATE)
				nIdMessage = 125;
			else if (error == TYPE_ERROR_NEST.NEST_ENGINE_ERR1)
				nIdMessage = 142;
			else if (error == TYPE_ERROR_NEST.NEST_ENGINE_ERR2)
				nIdMessage = 143;
			else if (error == TYPE_ERROR_NEST.NEST_DXF_ERROR || error == TYPE_ERROR_NEST.NEST_READ_DXF || error == TYPE_ERROR_NEST.NEST_READ_NST)
				nIdMessage = 156;
			else if (error == TYPE_ERROR_NEST.NEST_ENGINE_LICENSE)
				nIdMessage = 1446;
			else if (error == TYPE_ERROR_NEST.NEST_DOPT_ERR1)
				nIdMessage = 1487;
			else if (error == TYPE_ERROR_NEST.NEST_DOPT_ERR2)
				nIdMessage = 1488;
			else if (error == TYPE_ERROR_NEST.NEST_DOPT_ERR3)
				nIdMessage = 1990;
			else if (error == TYPE_ERROR_NEST.NEST_BAR_INTERSECT)
				nIdMessage = 1446;

			return nIdMessage;

		}
		/// <summary>
		/// Out-of-range values map to separate replacement values rather than to the bounds.
		/// Example: range 1..10 with defaults 0 and 99 gives 15 → 99, -3 → 0, 7 → 7. Because the
		/// second test only checks the lower bound, anything above the maximum lands on nDefMax.
		/// </summary>
		internal static int TestRange(int nValue, int nValueMin, int nValueMax, int nDefMin, int nDefMax)
		{
			if (nValue >= nValueMin && nValue <= nValueMax)
				return nValue;
			if (nValue >= nValueMin)
				return nDefMax;
			return nDefMin;
		}
		/// <summary>
		/// Same clamp, with the bounds taken from the SET_INTEGER, which is only read.
		/// </summary>
		internal static int TestRange(int nValue, ref SET_INTEGER setValue)
		{
			if (nValue >= setValue.min_value && nValue <= setValue.max_value)
				return nValue;
			if (nValue >= setValue.min_value)
				return setValue.max_value;
			return setValue.min_value;
		}
		internal static int TestRange(int nValue, int nValueMin, int nValueMax)
		{
			if (nValue >= nValueMin && nValue <= nValueMax)
				return nValue;
			if (nValue >= nValueMin)
				return nValueMax;
			return nValueMin;
		}
		/// <summary>
		/// The bounds are written in millimetres and scaled by 1/25.4 when nUnitValue is nonzero;
		/// nValue is not converted, so it must already be in that unit. Example: bounds 0..254 with
		/// nUnitValue 1 become 0..10, so 12 returns 10.
		/// </summary>
		internal static double TestRange(double nValue, byte nUnitValue, double nValueMin, double nValueMax)
		{
			double nMin = nUnitValue == 0 ? nValueMin : nValueMin * 0.03937007874015748;
			double nMax = nUnitValue == 0 ? nValueMax : nValueMax * 0.03937007874015748;

			if (nValue >= nMin && nValue <= nMax)
				return nValue;
			if (nValue >= nMin)
				return nMax;
			return nMin;
		}
		/// <summary>
		/// Same as the overload above, with the bounds read from a SET_DOUBLE.
		/// </summary>
		internal static double TestRange(double nValue, byte nUnitValue, ref SET_DOUBLE setValue)
		{
			double nMin = nUnitValue == 0 ? setValue.min_value : setValue.min_value * 0.03937007874015748;
			double nMax = nUnitValue == 0 ? setValue.max_value : setValue.max_value * 0.03937007874015748;

			if (nValue >= nMin && nValue <= nMax)
				return nValue;
			if (nValue >= nMin)
				return nMax;
			return nMin;
		}
		internal static double TestRange(double nValue, double nValueMin, double nValueMax)
		{
			if (nValue >= nValueMin && nValue <= nValueMax)
				return nValue;
			if (nValue >= nValueMin)
				return nValueMax;
			return nValueMin;
		}
		/// <summary>
		/// Values strictly between the bounds always pass; each endpoint passes only when its flag
		/// is set. Example: bounds 1..5 with bTestMax false give 5 → false and 1 → true.
		/// </summary>
		internal static bool IsInRange(int nValue, int nValueMin, int nValueMax, bool bTestMin = true, bool bTestMax = true)
		{
			if (nValue > nValueMin && nValue < nValueMax)
				return true;
			if ((bTestMin && nValue == nValueMin) || (bTestMax && nValue == nValueMax))
				return true;
			return false;
		}
		internal static bool IsInRange(double nValue, double nValueMin, double nValueMax)
		{
			if (nValue >= nValueMin && nValue <= nValueMax)
				return true;
			return false;
		}
		/// <summary>
		/// A dRound outside (0.00001, 0.5) falls back to normal rounding. Otherwise the value is
		/// truncated toward zero, and any fraction of at least dRound pushes it one step away from
		/// zero. Example with dRound 0.3: 2.2 → 2, 2.4 → 3, -2.4 → -3.
		/// </summary>
		internal static int IntValue(double dValue, double dRound)
		{
			if (dRound <= 0.00001 || dRound >= 0.5)
				return IntValue(dValue);

			// The int cast truncates toward zero, so mod keeps the sign of dValue, which the sign
			// test below relies on.
			double mod = (int)dValue;
			if (Math.Abs(dValue - mod) < dRound)
				return (int)mod;

			if (dValue >= 0.0)
				return (int)(mod + 1.0);

			return (int)(mod - 1.0);

		}
		internal static int IntValue(double dValue)
		{
			// AwayFromZero turns 2.5 into 3 and -2.5 into -3, where the default banker's rounding
			// would give 2 and -2.
			return (int)Math.Round(dValue, MidpointRounding.AwayFromZero);
		}
		internal static void Swap(ref double d1, ref double d2)
		{
			double temp = d1;
			d1 = d2;
			d2 = temp;
		}
		/// <summary>
		/// Converts a length given in unit nUnitValue into the program unit mPrgUnit. Matching
		/// systems return the value unchanged. Example: 50.8 with nUnitValue 0 in an inch program
		/// (mPrgUnit 1) gives 2; 2 with nUnitValue 1 in a millimetre program gives 50.8.
		/// </summary>
		internal static double ConvertiQuota(double nValue, byte nUnitValue = 0)
		{
			if ((nUnitValue == 0 && mPrgUnit == 0) || (nUnitValue > 0 && mPrgUnit > 0))
				return nValue;
			else if (mPrgUnit != 0)
				return nValue * 0.03937007874015748;

			return nValue * 25.4;
		}
		/// <summary>
		/// Zero or negative units count as the zero system, and the same system on both sides
		/// returns the value unchanged. Going from the zero system divides by a factor chosen by
		/// mFeedMM and mFeedINCH; the reverse multiplies by the same factor, so the two directions
		/// undo each other for the same flags. Example: with both flags 0, 152.4 from unit 0 to
		/// unit 1 gives 100.
		/// </summary>
		internal static double ConvertiFeed(double nValue, byte nUnitValue, short nUnitTo)
		{
			if ((nUnitValue <= 0 && nUnitTo <= 0) || (nUnitValue > 0 && nUnitTo > 0))
				return nValue;
			else if (nUnitValue <= 0)
			{
				if (mFeedMM == 0 && mFeedINCH == 0)
					return nValue / 1.524;
				if (mFeedMM == 0 && mFeedINCH > 0)
					return nValue / 0.0254;
				if (mFeedMM > 0 && mFeedINCH == 0)
					return nValue / 1524.0;
				return nValue / 25.4;
			}
			else if (mFeedMM == 0 && mFeedINCH == 0)
				return nValue * 1.524;
			else if (mFeedMM == 0 && mFeedINCH > 0)
				return nValue * 0.0254;
			else if (mFeedMM > 0 && mFeedINCH == 0)
				return nValue * 1524.0;

			return nValue * 25.4;
		}
		/// <summary>
		/// The unit comes from nUnitValue when it is zero or positive, otherwise from mPrgUnit. A
		/// feed in the nonzero unit is first converted to the zero system, and with mFeedMM set it
		/// is also scaled by 0.001 before the comparison with |feedZero|. Example: unit 0 with
		/// mFeedMM 0 gives 0.0005 → true and 0.002 → false.
		/// </summary>
		internal static bool IsFeedNull(double nValue, short nUnitValue = -1, double feedZero = 0.001)
		{
			short nUnitFe = mPrgUnit;
			if (nUnitValue >= 0)
				nUnitFe = nUnitValue == 0 ? (short)0 : (short)1;

			double feedD = Math.Abs(nValue);
			if (nUnitFe > 0)
				feedD = ConvertiFeed(nValue, (byte)nUnitFe, 0);
			if (mFeedMM > 0)
				feedD *= 0.001;

			if (feedD >= Math.Abs(feedZero))
				return false;

			return true;
		}
		/// <summary>
		/// Same tolerance as EpsilonQuota(). Example: with mEpsMult 1 in an inch program, the
		/// tolerance is about 0.0000394, so 0.0001 is not zero.
		/// </summary>
		internal static bool IsMisuraNull(double nValue)
		{
			double dEps = 0.001 * mEpsMult;
			if (mPrgUnit != 0)
				dEps *= 0.03937007874015748;

			if (Math.Abs(nValue) >= dEps)
				return false;

			return true;
		}
		/// <summary>
		/// Uses the current program unit; the overload below takes the unit explicitly.
		/// </summary>
		internal static double EpsilonQuota()
		{
			return EpsilonQuota(mPrgUnit);
		}
		internal static double EpsilonQuota(short mUnit)
		{
			double dEps = 0.001 * mEpsMult;
			if (mUnit != 0)
				dEps *= 0.03937007874015748;

			return dEps;
		}
		/// <summary>
		/// When names are given, the whole point goes to CadType with the separator from mCharSep;
		/// otherwise x and y are joined with ';'. An nDec of 0 means the default decimals for the
		/// program unit (mDecMM or mDecINCH).
		/// </summary>
		internal static string FormattaQuota(CAD_PNT2D pnt, string pszNames = "", short nDec = 0)
		{
			if (!String.IsNullOrEmpty(pszNames))
				return CadType.FormattaQuota(pnt, pszNames, nDec != 0 ? nDec : (mPrgUnit == 0 ? mDecMM : mDecINCH), mCharSep == '.' ? '.' : ',');

			short nNum = nDec != 0 ? nDec : (mPrgUnit == 0 ? mDecMM : mDecINCH);

			// This goes through the per-value overload with bSep true, so the decimal mark follows
			// mCharSep while ';' separates the coordinates.
			return FormattaQuota(pnt.x, pnt.y, nNum, ';');
		}
		internal static string FormattaQuota(CAD_PNT3D pnt, short nDec = 0)
		{
			double dx = pnt.x;
			double dy = pnt.y;
			double dz = pnt.z;
			short nNum = nDec != 0 ? nDec : (mPrgUnit == 0 ? mDecMM : mDecINCH);

			return FormattaQuota(dx, dy, dz, nNum, ';');
		}
		internal static string FormattaQuota(CAD_PNT3D pnt, string pszNames, short nDec = 0)
		{
			return CadType.FormattaQuota(pnt, pszNames, nDec != 0 ? nDec : (mPrgUnit == 0 ? mDecMM : mDecINCH), mCharSep == '.' ? '.' : ',');
		}
		internal static string FormattaQuota(double q1, double q2, double q3, short nDec, char chInter = ';')
		{
			// chInter must differ from the decimal mark, or the parts could not be told apart; the
			// default ';' differs from both '.' and ','.
			return FormattaQuota(q1, nDec, true) + chInter + FormattaQuota(q2, nDec, true) + chInter + FormattaQuota(q3, nDec, true);
		}
		internal static string FormattaQuota(double q1, double q2, short nDec, char chInter = ';')
		{
			return FormattaQuota(q1, nDec, true) + chInter + FormattaQuota(q2, nDec, true);
		}
		internal static string FormattaQuota(double dq)
		{
			return CadType.FormattaQuota(dq, (short)(mPrgUnit == 0 ? mDecMM : mDecINCH), mCharSep == '.' ? '.' : ',');
		}
		/// <summary>
		/// With bSep false the decimal mark is always '.'. With bSep true it is '.' only when
		/// mCharSep is '.', and ',' for any other mCharSep.
		/// </summary>
		internal static string FormattaQuota(double dq, short nDec, bool bSep = false)
		{
			return CadType.FormattaQuota(dq, nDec, bSep == false || mCharSep == '.' ? '.' : ',');
		}
		/// <summary>
		/// Assigns and returns true only when the value changes; otherwise it passes bUpdateEntry
		/// through. Callers can chain calls, as in flag = UpdateOneType(ref a, x, flag); flag =
		/// UpdateOneType(ref b, y, flag);, and flag ends true if any field changed.
		/// </summary>
		internal static bool UpdateOneType(ref bool bDest, bool bNewval, bool bUpdateEntry)
		{
			if (bDest != bNewval)
			{
				bDest = bNewval;
				return true;
			}

			return bUpdateEntry;
		}
		internal static bool UpdateOneType(ref int bDest, int bNewval, bool bUpdateEntry)
		{
			if (bDest != bNewval)
			{
				bDest = bNewval;
				return true;
			}

			return bUpdateEntry;
		}
		internal static bool UpdateOneType(ref short bDest, short bNewval, bool bUpdateEntry)
		{
			if (bDest != bNewval)
			{
				bDest = bNewval;
				return true;
			}

			return bUpdateEntry;
		}
		internal static bool UpdateOneType(ref byte bDest, byte bNewval, bool bUpdateEntry)
		{
			if (bDest != bNewval)
			{
				bDest = bNewval;
				return true;
			}

			return bUpdateEntry;
		}
		/// <summary>
		/// Differences below qEps count as equal and leave bDest as it is. Example: bDest 1.0, new
		/// 1.0004 and qEps 0.001 give no assignment and return bUpdateEntry.
		/// </summary>
		internal static bool UpdateOneType(ref double bDest, double bNewval, double qEps, bool bUpdateEntry)
		{
			if (Math.Abs(bDest - bNewval) >= qEps)
			{
				bDest = bNewval;
				return true;
			}

			return bUpdateEntry;
		}
		internal static bool UpdateOneType(ref string bDest, string bNewval, bool bUpdateEntry)
		{
			// C# string inequality compares by value, so null and "" count as different and
			// trigger an assignment.
			if (bDest != bNewval)
			{
				bDest = bNewval;
				return true;
			}

			return bUpdateEntry;
		}
		internal static bool UpdateOneType(ref char bDest, char bNewval, bool bUpdateEntry)
		{
			if (bDest != bNewval)
			{
				bDest = bNewval;
				return true;
			}

			return bUpdateEntry;
		}
		internal static double CastToDouble(string stQuota, bool bAbsolute, double qDefault)
		{
			if (String.IsNullOrEmpty(stQuota))
				return qDefault;
			if (CadType.IsNumeric(stQuota, false))
				return CadType.CastToDbl(stQuota, qDefault);

			if (!bAbsolute || stQuota.Length <= 2)
				return qDefault;

			if (stQuota.StartsWith("@@", StringComparison.InvariantCulture) &&
				CadType.IsNumeric(stQuota.Substring(2), false))
				return CadType.CastToDbl(stQuota.Substring(2), qDefault);

			return qDefault;
		}
		/// <summary>
		/// Builds a single row of ten colours with empty texts; each call creates new arrays.
		/// </summary>
		internal static ColorItem[][] CustomStandardColors()
		{
			ColorItem[][] cstCol = new ColorItem[][]
				{
					new ColorItem[]{new ColorItem("", "", Color.Maroon),
									new ColorItem("", "", Color.Red),
									new ColorItem("", "", Color.Orange),
									new ColorItem("", "", Color.Yellow),
									new ColorItem("", "", Color.YellowGreen),
									new ColorItem("", "", Color.Green),
									new ColorItem("", "", Color.Cyan),
									new ColorItem("", "", Color.RoyalBlue),
									new ColorItem("", "", Color.Blue),
									new ColorItem("", "", Color.DarkViolet)}
				};

			return cstCol;
		}
		/// <summary>
		/// Returns an OLE colour value. It accepts numeric text, the "=RGB(r,g,b)" form written by
		/// ColorToName, or a known colour name. An RGB form with fewer than three parts gives
		/// nValDef, and any extra parts are ignored.
		/// </summary>
		internal static int NameToColor(string stColor, int nValDef)
		{
			if (String.IsNullOrEmpty(stColor))
				return nValDef;
			if (CadType.IsNumeric(stColor, true))
				return CadType.CastToInt(stColor, nValDef);

			if (stColor.StartsWith("=RGB(", StringComparison.InvariantCulture))
			{
				// TrimEnd removes the closing parenthesis before the split on commas, so
				// "=RGB(10,20,30)" yields "10", "20" and "30".
				string[] stArray = stColor.Substring(5).TrimEnd(new char[] { ')' }).Split(new char[] { ',' });
				if (stArray == null || stArray.GetLength(0) < 3)
					return nValDef;

				Color ccFrom = Color.FromArgb(CadType.CastToInt(stArray[0], 0, 0, 255), CadType.CastToInt(stArray[1], 0, 0, 255), CadType.CastToInt(stArray[2], 0, 0, 255));
				if (ccFrom != Color.Empty)
					return ColorTranslator.ToOle(ccFrom);
				return nValDef;

			}

			// set color by name
			Color cf = Color.FromName(stColor);
			// Color.FromName returns a colour with all-zero channels for unknown names, and this
			// test rejects it. Black given by name also has all-zero channels, so it also returns
			// nValDef.
			if (cf != Color.Empty && (cf.R != 0 || cf.G != 0 || cf.B != 0))
				return ColorTranslator.ToOle(cf);

			return nValDef;
		}
		/// <summary>
		/// Named colours return their lower-case name. Other colours are matched against the
		/// non-system KnownColor values on RGB only, ignoring alpha, and the first match in
		/// enumeration order wins. Example: an unnamed (255,0,0) returns "red". When nothing
		/// matches, it returns the "=RGB(r,g,b)" text that NameToColor reads back.
		/// </summary>
		internal static string ColorToName(Color col)
		{
			if (col.IsEmpty)
				return "";
			if (col.IsNamedColor)
				return col.Name.ToLowerInvariant();

			Color cf = Color.FromArgb(0);
			foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
			{
				cf = Color.FromKnownColor(kc);
				if (cf.IsSystemColor)
					continue;
				if (cf.R == col.R && cf.G == col.G && cf.B == col.B)
					return cf.Name.ToLowerInvariant();
			}

			return "=RGB(" + col.R.ToString() + "," + col.G.ToString() + "," + col.B.ToString() + ")";
		}
		internal static string ColorToName(int col)
		{
			// ColorTranslator.FromOle turns the stored int back into a Color before the lookup.
			return ColorToName(ColorTranslator.FromOle(col));
		}
		internal static string ColorToName(string col)
		{
			if (String.IsNullOrEmpty(col))
				return "";
			if (CadType.IsNumeric(col, true))
				return ColorToName(CadType.CastToInt(col, 0));

			// Unknown names become "", since the empty color maps to an empty string; the
			// "=RGB(r,g,b)" text that ColorToName(Color) writes is kept.
			if (!col.StartsWith("=RGB(", StringComparison.InvariantCulture) && !Color.FromName(col).IsKnownColor)
				return ColorToName(Color.Empty);

			// Known names and "=RGB(" text are returned exactly as given, with their case
			// unchanged.
			return col;
		}

		/// <summary>
		/// A positive factor lightens the colour; zero or a negative factor darkens it by |qFact|.
		/// </summary>
		public static Color CambiaColore(Color color, double qFact)
		{
			if (qFact > 0)
				return ControlPaint.Light(color, (float)qFact);
			return ControlPaint.Dark(color, (float)Math.Abs(qFact));
		}
		/// <summary>
		/// Tells whether program nprog appears in stLines. "Debugger" matches every program, "|n|"
		/// matches exactly, and with bTestRange, ranges "a-b" separated by ';' are also checked.
		/// Example: "1-5;10-20" gives true for 12 and false for 7.
		/// </summary>
		internal static bool IsOneProgInString(string stLines, bool bTestRange, int nprog)
		{
			if (String.IsNullOrEmpty(stLines))
				return false;

			if (String.Compare(stLines, "Debugger") == 0)
				return true;

			if (stLines.IndexOf('|' + nprog.ToString() + '|') >= 0)
				return true;
			if (!bTestRange)
				return false;

			int np0 = 0;
			int np1;
			int np = 0;
			int ns = 0;
			int nRgStart;
			// search program as range
			while (true)
			{
				np = stLines.IndexOf('-', np0);
				// The loop ends when no '-' remains, or when the only '-' found is at index 0.
				if (np <= 0)
					break;

				np1 = stLines.IndexOf(';', np);
				// The end of the range is the text after the dash, up to the next ';' or the end
				// of the string.
				np1 = np1 > np ? CadType.CastToInt(stLines.Substring(np + 1, np1 - np - 1), 0, 0) : CadType.CastToInt(stLines.Substring(np + 1), 0, 0);
				if (nprog == np1)
					return true;
				// Ranges whose end is below nprog, or unparsable, are skipped.
				if (np1 <= 0 || np1 < nprog)
				{
					np0 = np + 1;
					continue;
				}

				nRgStart = np1 + 1;
				// Walks back from the dash to the previous ';' or the start of the string to read
				// the range start. An unparsable start becomes np1 + 1, which makes the range
				// empty.
				for (ns = np - 1; ns >= 0; ns--)
				{
					if (ns != 0 && stLines[ns] != ';')
						continue;

					if (stLines[ns] == ';')
						ns++;
					nRgStart = CadType.CastToInt(stLines.Substring(ns, np - ns), np1 + 1);
					break;
				}

				if (nRgStart <= nprog && nprog <= np1)
					return true;
				// The search stops at the first range that starts above nprog, so later ranges are
				// never checked. In the example above, nprog 7 skips "1-5" and then stops at
				// "10-20".
				if (nRgStart > nprog)
					return false;

				np0 = np + 1;

			}

			return false;
		}
		/// <summary>
		/// Text must be present and, when nMaxLen is positive, no longer than nMaxLen. Any
		/// exception from clipboard access gives false.
		/// </summary>
		internal static bool IsClipValid(int nMaxLen = 0)
		{
			try
			{
				if (String.IsNullOrEmpty(Clipboard.GetText()))
					return false;
				if (nMaxLen > 0 && Clipboard.GetText().Length > nMaxLen)
					return false;
			}
			catch
			{
				return false;
			}

			return true;
		}
		internal static bool IsClipValid(Mask TxMask, int nMaxLen)
		{
			// ALPHANUM always refuses. ALL and STRINGS accept any valid text, and other masks need
			// numeric text, integers only for INTEGER. The final clipboard read here is outside
			// any try.
			if (TxMask == Mask.ALPHANUM || !IsClipValid(nMaxLen))
				return false;
			if (TxMask == Mask.ALL || TxMask == Mask.STRINGS)
				return true;

			return CadType.IsNumeric(Clipboard.GetText(), TxMask == Mask.INTEGER);
		}
		internal static int AdapteColumnWidth(DataGridViewColumn colW)
		{
			// The original width is saved first because raising MinimumWidth above Width also
			// raises Width.
			int nPMinW = colW.Width;
			colW.MinimumWidth = CommonSet.IntValue(CommonSet.mDPI * (double)colW.MinimumWidth, 0.3);
			// Both the minimum and the current width are scaled by mDPI, with fractions of 0.3 or
			// more rounding up. Example: mDPI 1.25 turns 90 into 112.5 and then 113.
			colW.Width = CommonSet.IntValue(CommonSet.mDPI * (double)nPMinW, 0.3);

			return colW.Width;

		}
		internal static int AdapteColumnWidth(int colW)
		{
			// This overload uses ordinary rounding, not the 0.3 threshold.
			return CommonSet.IntValue(CommonSet.mDPI * (double)colW);
		}
		internal static string GetEnumDescription(Enum en)
		{
			// Flag combinations such as "A, B" match no single member, so they fall back to
			// ToString.
			System.Reflection.MemberInfo[] mem = en.GetType().GetMember(en.ToString());
			if (mem != null && mem.Length != 0)
			{
				object[] att = mem[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
				if (att != null && att.Length > 0)
					return ((System.ComponentModel.DescriptionAttribute)att[0]).Description;
			}

			return en.ToString();
		}
		/// <summary>
		/// An empty name, a missing key or a lookup exception all give String.Empty.
		/// </summary>
		internal static string ResourceMessaggio(string stName)
		{
			if (String.IsNullOrEmpty(stName))
				return String.Empty;

			try
			{
				// A missing name gives an empty string.
				return RalneVo.TaltaNo.Properties.Resources.ResourceManager.GetString(stName) ?? String.Empty;
			}
			catch
			{
				return String.Empty;
			}
		}
		/// <summary>
		/// Splits "!&lt;digits&gt;&lt;sep&gt;&lt;text&gt;", returning the number and leaving only
		/// the text; the single character after the digits is dropped. Example: "!12|Hello" gives
		/// 12 and "Hello". The trimmed text is written back even when there is no id. "!abc"
		/// returns 0 and stays unchanged, and a digit run too long for Int32 parses to 0.
		/// </summary>
		internal static int SplittaIdMsg(ref string stMessage)
		{
			int ni;
			stMessage = stMessage.Trim();

			// messaggio normale senza Id
			if (stMessage.IndexOf('!') != 0)
				return 0;

			for (ni = 0; ni < stMessage.Length; ni++)
			{
				if (ni + 1 == stMessage.Length ||
					stMessage[ni + 1] < '0' ||
					stMessage[ni + 1] > '9')
					break;
			}
			// nessun Id solo |!|messaggio
			if (ni == 0)
				return 0;

			string stMsId = stMessage.Substring(1, ni);
			ni++;
			stMessage = ni < stMessage.Length ? stMessage.Substring(ni) : "";

			ni = 0;
			Int32.TryParse(stMsId, out ni);

			return ni;
		}
		/// <summary>
		/// Chooses the message file id, which is nIdMessWorks unless a work is loaded, the id is
		/// above 5000, the work is custom and nIdMessWorksCst is positive. The id comes from the
		/// argument or from a "!n" prefix parsed on a copy, so the caller's text is not changed.
		/// </summary>
		internal static int WorkIdMess(string stMessaggio, int idMessaggio = 0)
		{
			// se non esiste lavoro
			if (mCadWork == null)
				return nIdMessWorks;

			// testa messaggio se non ho IdMess
			if (idMessaggio <= 0 && (String.IsNullOrEmpty(stMessaggio) || stMessaggio.IndexOf('!') != 0))
				return nIdMessWorks;

			int ni = idMessaggio;
			if (ni <= 0)
			{
				string stt = stMessaggio;
				ni = SplittaIdMsg(ref stt);
			}
			if (ni <= 5000)
				return nIdMessWorks;

			// testo su id lng di default
			if (mCadWork.IsCustom != 0 && nIdMessWorksCst > 0)
				return nIdMessWorksCst;

			return nIdMessWorks;
		}
		/// <summary>
		/// Builds the caption for field kind chField, and returns "" for unknown kinds. A negative
		/// nVal gives the bare caption, and a value above 16 appends the number.
		/// </summary>
		internal static string LeggiMessaggioField(char chField, int nVal = -1, bool bAbs = false)
		{
			string stMess = String.Empty;
			if (chField == 'L')         // field lunghezze ====================================
			{
				stMess = LeggiMessaggio(630, true);
				if (nVal >= 0)
				{
					// An index of 0–16 reads mDrawFieldL, so it must hold at least 17 entries; an
					// empty stored name falls back to the caption plus the number.
					if (nVal > 16)
						stMess += " " + nVal.ToString();
					else if (String.IsNullOrEmpty(mDrawFieldL[nVal].stName))
						stMess += " " + nVal.ToString();
					else
						stMess = mDrawFieldL[nVal].stName;
				}
			}
			else if (chField == 'B')    // field alte  ====================================
			{
				stMess = LeggiMessaggio(634, true);
				if (nVal >= 0)
				{
					if (nVal > 16)
						stMess += " " + nVal.ToString();
					else if (String.IsNullOrEmpty(mDrawFieldB[nVal].stName))
						stMess += " " + nVal.ToString();
					else
						stMess = mDrawFieldB[nVal].stName;
				}
			}
			else if (chField == 'M')    // Msgid ===========================================
			{
				stMess = LeggiMessaggio(632, true);
				if (nVal >= 0)
					stMess += " " + nVal.ToString();
			}
			else if (chField == 'O')    // opzioni ===========================================
			{
				if (bAbs)
					stMess = LeggiMessaggio(631, false);
				else
					stMess = LeggiMessaggio(nIdMessCstaux, 900, LeggiMessaggio(631, false), true);

				if (nVal > 16)
					stMess += " " + nVal.ToString();
				else if (nVal >= 0)
					stMess = LeggiMessaggio(nIdMessCstaux, 1510 + nVal, stMess + " " + nVal.ToString(), false);
			}
			else if (chField == 'K')    // tool name ===========================================
			{
				if (bAbs)
					stMess = LeggiMessaggio(635, false);
				else
					stMess = LeggiMessaggio(nIdMessCstaux, 901, LeggiMessaggio(635, false), true);

				if (nVal > 16)
					stMess += " " + nVal.ToString();
				else if (nVal >= 0)
					stMess = LeggiMessaggio(nIdMessCstaux, 1530 + nVal, stMess + " " + nVal.ToString(), false);
			}
			else if (chField == 'H')    // collisions mod ===========================================
			{
				if (bAbs)
					stMess = LeggiMessaggio(594, false);
				else
					stMess = LeggiMessaggio(nIdMessCstaux, 902, LeggiMessaggio(594, false), true);

				if (nVal > 16)
					stMess += " " + nVal.ToString();
				else if (nVal >= 0)
					stMess = LeggiMessaggio(nIdMessCstaux, 1650 + nVal, stMess + " " + nVal.ToString(), false);
			}
			else if (chField == 'J')    // power mode ===========================================
			{
				if (bAbs)
					stMess = LeggiMessaggio(680, false);
				else
					stMess = LeggiMessaggio(nIdMessCstaux, 903, LeggiMessaggio(680, false), true);

				if (nVal > 16)
					stMess += " " + nVal.ToString();
				else if (nVal >= 0)
					stMess = LeggiMessaggio(nIdMessCstaux, 1670 + nVal, stMess + " " + nVal.ToString(), false);
			}
			else if (chField == 'C')    // Note ===========================================
			{
				stMess = LeggiMessaggio(633, true);
			}
			else if (chField == 'F')    // Field caption ===========================================
			{
				stMess = LeggiMessaggio(812, true);
			}
			else if (chField == 'V')    // Symbol caption ===========================================
			{
				stMess = LeggiMessaggio(826, true);
			}


			return stMess;
		}
		/// <summary>
		/// Looks up message nIdMsg in file nIdfile through mCadLng. If that is empty and the file
		/// is the application's own, it tries the resource "cst" plus a four-digit id (42 →
		/// "cst0042"), then textDef. The text is then cleaned up and trimmed, and bPulito also
		/// removes every '|'.
		/// </summary>
		internal static string LeggiMessaggio(int nIdfile, int nIdMsg, string textDef = "", bool bPulito = false)
		{
			string stMessage = string.Empty;
			if (nIdfile > 0 && mCadLng != null)
				stMessage = mCadLng.GetMessage(nIdfile, nIdMsg);

			if (String.IsNullOrEmpty(stMessage) && nIdfile == nIdMessApp)
			{
				stMessage = ResourceMessaggio("cst" + nIdMsg.ToString("0000"));
				if (String.IsNullOrEmpty(stMessage) && !String.IsNullOrEmpty(textDef))
					stMessage = textDef;
			}
			else if (String.IsNullOrEmpty(stMessage) && !String.IsNullOrEmpty(textDef))
				stMessage = textDef;

			if (String.IsNullOrEmpty(stMessage))
				return stMessage;

			// translate custom & char and space
			if (stMessage.IndexOf('&') >= 0)
			{
				// "&&" is shielded first so the removal of single '&' keeps it; "&Save && Exit"
				// becomes "Save && Exit".
				stMessage = stMessage.Replace("&&", "???");
				stMessage = stMessage.Replace("&", "");
				stMessage = stMessage.Replace("???", "&&");
			}
			// space char
			stMessage = stMessage.Replace('\u00A0', ' ');

			// force RTL char visualization
			if (mRealRTL && mUseRealRTL)
				stMessage = rleChar.ToString() + stMessage;

			// The trim happens after the RTL prefix is added, and the '|' removal follows the
			// trim.
			if (bPulito)
				return stMessage.Trim().Replace("|", "");

			return stMessage.Trim();
		}
		#endregion
	}
}
