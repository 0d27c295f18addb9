/*
 * Parses one delimited CSV row into the nest-cut settings struct, using a parallel header format
 * string that names each column. The format and the row are both split on semicolons and commas
 * and walked together by position, so the n-th column name decides how the n-th value is read.
 * Each recognised column writes one field and appends a short marker to _stAllFind, which most
 * branches check before writing, so a setting already taken is not overwritten by a later column.
 */
using System;

using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Sjelo za postavke svih formi.
	/// </summary>
    internal static partial class CommonSet
    {
		#region "Nesteri"
        /// <summary>
        /// Strukutura za CSV zapis u listi obrubljivanja. 
        /// Ovo vrijedi i za CSV reze za nesting.
        /// </summary>
        public partial struct SET_CSVNEST
        {
            /// <summary>
            /// Fills the struct from strRead, whose columns are described by strFormat; unit is
            /// handed to Initialize, and either string being null or empty stops parsing right
            /// after that.
            /// </summary>
            public void ReadSettings(string strRead, string strFormat, short unit = 0)
            {
                // Initialize runs before the early returns, so even an empty row or format leaves
                // the struct in its initialised state.
                Initialize(unit);
                if (string.IsNullOrEmpty(strFormat) || string.IsNullOrEmpty(strRead))
                    return;

                // Only the column names are lowercased, so they match the lowercase literals
                // below; values keep their case unless a branch lowers them.
                string[] arrFormat = strFormat.ToLowerInvariant().Split(';', ',');
                if (arrFormat == null || arrFormat.GetLength(0) == 0)
                    return;

                string[] arrRead = strRead.Split(';', ',');
                if (arrRead == null || arrRead.GetLength(0) == 0)
                    return;

                // i indexes both arrays at once; idx is scratch reused by the dimension, fiber and
                // xnote branches.
                int idx = 0, length = arrRead.GetLength(0);
                // Set by the first label or labela column, so any later label column in the same
                // row is ignored.
                bool bQ23 = false;
                int i = 0;
                foreach (string itemFormat in arrFormat)
                {
                    // Format names beyond the last row value are not read; row values beyond the
                    // last format name are never visited.
                    if (i >= length)
                        break;
                    if (string.IsNullOrEmpty(itemFormat) || string.IsNullOrEmpty(itemFormat.Trim()))
                    {
                        // Every skip still advances i, otherwise the following names and values
                        // would pair with the wrong columns.
                        i++;
                        continue;
                    }
                    string val = CadType.CastStFromObj(arrRead[i]).Trim();
                    if (string.IsNullOrEmpty(val))
                    {
                        i++;
                        continue;
                    }
                    // A value made only of quotes, such as "", becomes empty here and is skipped
                    // like a blank cell.
                    val = val.Trim('"');
                    if (string.IsNullOrEmpty(val))
                    {
                        i++;
                        continue;
                    }

                    string item = itemFormat.Trim();

                    string item1 = string.Empty;
                    // Only a value of da, on, yes or 1 leaves _bON as it was; any other value
                    // clears it.
                    if (item.CompareTo("trajni") == 0 && _stAllFind.IndexOf("1") < 0)
                    {
                        _stAllFind += "1";

                        val = val.ToLowerInvariant();
                        if (!(val.CompareTo("da") == 0 || val.CompareTo("on") == 0 ||
                            val.CompareTo("yes") == 0 || val.CompareTo("1") == 0))
                            _bON = false;
                    }
                    else if (item.CompareTo("dli?ina") == 0 || item.CompareTo("širina") == 0 ||
                        item.CompareTo("visina") == 0 || item.CompareTo("length") == 0 ||
                        item.CompareTo("width") == 0 || item.CompareTo("height") == 0)
                    {
                        // A value such as "600 mm" is split at its first space into the number
                        // "600" and the unit text "mm"; only the number goes on to the numeric
                        // check.
                        idx = val.IndexOf(' ');
                        if (idx > 0)
                        {
                            item1 = val.Substring(idx).Trim().ToLowerInvariant();
                            val = val.Substring(0, idx);
                            if (_stAllFind.IndexOf("2") < 0 && !string.IsNullOrEmpty(item1) &&
                                item.IndexOf('u') > 0)
                            {
                                _stAllFind += "2";
                                if (item1.CompareTo("in") != 0)
                                    _unit = 1;
                            }
                        }
                        // Names starting with l go to _L, names starting with h go to _H, and the
                        // other dimension names fill _S; for example height with "720" gives _H =
                        // 720.
                        if (CadType.IsNumeric(val, false))
                        {
                            if (item.IndexOf('l') == 0 && _stAllFind.IndexOf("LL") < 0)
                            {
                                _L = CadType.CastToDbl(val, 0.0, 0.0);
                                _stAllFind += "LL";
                            }
                            else if (item.IndexOf('h') == 0 && _stAllFind.IndexOf("HH") < 0)
                            {
                                _H = CadType.CastToDbl(val, 0.0, 0.0);
                                _stAllFind += "HH";
                            }
                            else if (_stAllFind.IndexOf("SS") < 0)
                            {
                                _S = CadType.CastToDbl(val, 0.0, 0.0);
                                _stAllFind += "SS";
                            }
                        }
                    }
                    else if (item.CompareTo("jed.") == 0 && _stAllFind.IndexOf("2") < 0)
                    {
                        // Any unit other than mm or in sets _unit to 1, for example "cm".
                        _stAllFind += "2";
                        val = val.ToLowerInvariant();
                        if (val.CompareTo("mm") != 0 && val.CompareTo("in") != 0)
                            _unit = 1;
                    }
                    else if (item.CompareTo("vars") == 0 && val.StartsWith("{") && _stAllFind.IndexOf("4") < 0)
                    {
                        // The whole value is kept as text, and only when it begins with a brace.
                        _arrVars = val;
                        _stAllFind += "4";
                    }
                    else if (item.CompareTo("opis") == 0 && _stAllFind.IndexOf("3") < 0)
                    {
                        _descr = val;         // opis dijela
                        _stAllFind += "3";
                    }
                    else if (item.CompareTo("labela") == 0 || item.CompareTo("label") == 0)
                    {
                        if (!bQ23)
                        {
                            bQ23 = true;
                            // A numeric label column fills _S when no size is set yet; otherwise
                            // the value becomes the label text.
                            if (item.CompareTo("label") == 0 && CadType.IsNumeric(val, false) && _stAllFind.IndexOf("SS") < 0)
                            {
                                _S = CadType.CastToDbl(val, 0.0, 0.0);
                                _stAllFind += "SS";
                            }
                            else if (_stAllFind.IndexOf("5") < 0)
                            {
                                _label = val;       // labela - naljepnica - nalepnica
                                _stAllFind += "5";
                            }
                        }
                    }
                    else if (item.CompareTo("qty") == 0 && CadType.IsNumeric(val, true))
                    {
                        // The R1 marker is added but never checked here, so each qty column
                        // overwrites _N.
                        _N = CadType.CastToInt(val, 1, 1);
                        _stAllFind += "R1";
                    }
                    else if (item.CompareTo("slojnice") == 0 && _stAllFind.IndexOf("a1") < 0 && CadType.IsNumeric(val, true))
                    {
                        _grain = (short)CadType.CastToInt(val, 0, 0, 2);
                        _stAllFind += "a1";
                    }
                    else if (item.CompareTo("vlakna") == 0 || item.CompareTo("fiber") == 0)
                    {
                        if (_stAllFind.IndexOf("b1") < 0)
                        {
                            _fiber = val;
                            _stAllFind += "b1";
                            // For a fiber column ending in digits, the trailing digits become _S,
                            // for example "oak18" gives _S = 18; an all-digit value such as "18"
                            // scans back to index 0 and sets no size.
                            idx = val.Length - 1;
                            if (item.CompareTo("fiber") == 0 && _stAllFind.IndexOf("SS") < 0 && Char.IsDigit(val[idx]))
                            {
                                for (; idx > 0 && Char.IsDigit(val[idx - 1]); idx--) ;
                                if (idx > 0)
                                {
                                    _S = CadType.CastToDbl(val.Substring(idx), 0.0, 0.0);
                                    _stAllFind += "SS";
                                }
                            }
                        }
                    }
                    else if (item.CompareTo("rotacija") == 0 && _stAllFind.IndexOf("c1") < 0)
                    {
                        _stAllFind += "c1";
                        val = val.ToLowerInvariant();
                        // Rotation is stored as 1 for da, on, yes or 1, and 0 for anything else;
                        // mirror below uses the same rule.
                        _rotate = (short)((val.CompareTo("da") == 0 || val.CompareTo("on") == 0 ||
                            val.CompareTo("yes") == 0 || val.CompareTo("1") == 0) ? 1 : 0);
                    }
                    else if (item.CompareTo("zrcalo") == 0 && _stAllFind.IndexOf("d1") < 0)
                    {
                        _stAllFind += "d1";
                        val = val.ToLowerInvariant();
                        _mirror = (short)((val.CompareTo("da") == 0 || val.CompareTo("on") == 0 ||
                            val.CompareTo("yes") == 0 || val.CompareTo("1") == 0) ? 1 : 0);
                    }
                    else if (item.CompareTo("redoslijed") == 0 && _stAllFind.IndexOf("e1") < 0 && CadType.IsNumeric(val, true))
                    {
                        _order = (short)CadType.CastToInt(val, 0, 0);
                        _stAllFind += "e1";
                    }
                    else if (item.CompareTo("ref") == 0 && _stAllFind.IndexOf("f1") < 0)
                    {
                        _refRow = val;
                        _stAllFind += "f1";
                    }
                    else if (item.CompareTo("prirodna") == 0 && _stAllFind.IndexOf("0F") < 0)
                    {
                        _stAllFind += "0F";
                        val = val.ToLowerInvariant();
                        // Unlike rotation and mirror, this flag is stored as a bool.
                        _bCut = (val.CompareTo("da") == 0 || val.CompareTo("on") == 0 ||
                            val.CompareTo("yes") == 0 || val.CompareTo("1") == 0);
                    }
                    else if (item.CompareTo("obreb top") == 0 && _stAllFind.IndexOf("1T") < 0)
                    {
                        _stAllFind += "1T";
                        _edgeT = val;
                    }
                    else if (item.CompareTo("obreb bottom") == 0 && _stAllFind.IndexOf("2T") < 0)
                    {
                        _stAllFind += "2T";
                        _edgeB = val;
                    }
                    else if (item.CompareTo("obreb left") == 0 && _stAllFind.IndexOf("3T") < 0)
                    {
                        _stAllFind += "3T";
                        _edgeL = val;
                    }
                    else if (item.CompareTo("obreb right") == 0 && _stAllFind.IndexOf("4T") < 0)
                    {
                        _stAllFind += "4T";
                        _edgeR = val;
                    }
                    else if (item.StartsWith("xnote") && item.Length > 1)
                    {
                        // The digits after "xnote" pick the slot, for example xnote3 stores into
                        // _refRowN[2]; a suffix that does not give 1 to 10 is ignored.
                        idx = CadType.CastToInt(item.Substring(5), -1);
                        if (idx >= 1 && idx <= 10 &&
                            _stAllFind.IndexOf("n1" + idx) < 0)
                        {
                            _refRowN[idx - 1] = val;
                            _stAllFind += "n1" + idx;
                        }
                    }
                    // Advances to the next column pair after a value has been handled or matched
                    // no branch.
                    i++;
                }
                // A trailing semicolon closes the marker list only when at least one setting was
                // recorded.
                if (!string.IsNullOrEmpty(_stAllFind))
                    _stAllFind += ";";
            }
        }
        #endregion
    }
}
