/*
 * Translates technological parameter buffers between key-named fields and parameter-numbered
 * fields by walking the parameters that mCadWork exposes, and defines small value holders for
 * settings. ParsTecnoLav reads each parameter's rules string for its key and optional numtecno.
 * Depending on bMode, it then rewrites strPars from keyed values to numbered entries, from
 * numbered entries back to keys, or from a ';'-separated key list to parameter numbers. It relies
 * on SetParameter positioning mCadWork before KindParameter, ViewParameter and RulesParameter are
 * read, so those reads describe the current parameter. SET_DOUBLE and SET_INTEGER hold a value
 * with an ordered range, SET_COLOR parses and writes a color setting string, and SET_GRID holds
 * grid settings with a range-checked mode.
 */
using System;
using System.Drawing;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        /// <summary>
        /// Sets the state of the parameters tecnological combo buffer forms.
        /// </summary>
        /// <returns>true - if successful, otherwise false.</returns>
        /// <param name="codOp">Operation code, for which settings.</param>
        /// <param name="strPars">Returns or installs a combo buffer rows.</param>
        /// <param name="bMode">
        /// 0 - from keys to parameter numbers, <br/>
        /// 1 - from parameter numbers to keys, <br/>
        /// 2 - list of keys to parameter numbers, <br/>
        /// -2 - as 2, negative numbers outside the parameters view
        /// </param>
        /// <param name="numTecno"> for which technological assembly Settings 
        /// (-1 - for all)</param>
        internal static bool ParsTecnoLav(short codOp, ref string strPars, short bMode, short numTecno = 0)
        {
            // An empty or null buffer is left as is and counts as success before the operation is
            // even checked; a failed IsValidWork check returns false with strPars untouched.
            if (string.IsNullOrEmpty(strPars)) return true;
            if (!IsValidWork(codOp, false)) return false;

            // strKey wraps the buffer in ';' on both sides so that every key of a list (bMode ±2)
            // can be searched as ';key;', the first and last one included.
            string strNew = string.Empty,
                   strKey = $";{strPars};";
            // In mode 0 these hold the pending value of each flag key; a value is cleared once
            // written, so each key is emitted for at most one parameter number.
            string str_flcut = string.Empty, str_flgr = string.Empty, str_flhole = string.Empty,
                   str_flmill = string.Empty, str_flship = string.Empty, str_flpnr = string.Empty,
                   str_fldrog = string.Empty, str_flvstr = string.Empty;
            if(bMode == 0)
            {
                // Only mode 0 reads the eight flag fields from strPars by key name; in mode 1
                // strPars is a numbered buffer and in mode ±2 a key list.
                CadStr.SbufToOneField(strPars, "fl_cut",     CadStr.pcErzSim, ref str_flcut);
                CadStr.SbufToOneField(strPars, "fl_gr",      CadStr.pcErzSim, ref str_flgr);
                CadStr.SbufToOneField(strPars, "fl_hole",    CadStr.pcErzSim, ref str_flhole);
                CadStr.SbufToOneField(strPars, "fl_mill",    CadStr.pcErzSim, ref str_flmill);
                CadStr.SbufToOneField(strPars, "fl_serrate", CadStr.pcErzSim, ref str_flship);
                CadStr.SbufToOneField(strPars, "fl_pnr",     CadStr.pcErzSim, ref str_flpnr);
                CadStr.SbufToOneField(strPars, "fl_stake",   CadStr.pcErzSim, ref str_fldrog);
                CadStr.SbufToOneField(strPars, "fl_route",   CadStr.pcErzSim, ref str_flvstr);
            }
            // Fallback parameter numbers for the five assembly-dependent keys: the first parameter
            // with that key and no assembly in its rules, used after the loop when no parameter of
            // numTecno had the key; 0 means none found, and in mode -2 they may be negative.
            int numCut   = 0, numGr   = 0, numHole = 0, numMill = 0, numSpiliiv= 0;
            // The first SetParameter call uses posEdit and every later one posSquare; the loop
            // ends when SetParameter returns false, and each continue still runs the iterator, so
            // a skipped parameter moves on to the next.
            for (enEdiPosition noViewType = enEdiPosition.posEdit; mCadWork.SetParameter(noViewType, 0); noViewType = enEdiPosition.posSquare)
            {
                int noParameter = mCadWork.KindParameter;
                // Parameters with a non-positive number or no rules string can't be addressed by
                // number, so they are skipped.
                if(noParameter <= 0) continue;
                enViewMode noView = mCadWork.ViewParameter;
                string strRules = mCadWork.RulesParameter;
                if(string.IsNullOrEmpty(strRules)) continue;

                string strKeyParam = string.Empty,
                       strNumTecno = string.Empty;
                CadStr.SbufToOneField(strRules, "key", CadStr.pcErzSim, ref strKeyParam);
                if (string.IsNullOrEmpty(strKeyParam)) continue;
                // Keys are lowercased for the comparisons below and the ';key;' search in strKey;
                // since string.Replace and IndexOf on strKey are case-sensitive, a key list in
                // mode ±2 only matches lowercase names.
                strKeyParam = strKeyParam.ToLowerInvariant();

                // Only cut, gr, hole, mill and serrate depend on the technological assembly, and
                // only when a specific assembly (numTecno >= 0) is requested; pnr, stake and
                // route, and every key when numTecno is negative, start with bIsEquals true.
                bool bIsFlkey   = numTecno >= 0
                                  && (strKeyParam == "fl_cut"  || strKeyParam == "fl_gr" || strKeyParam == "fl_hole"   || 
                                      strKeyParam == "fl_mill" || strKeyParam == "fl_serrate");
                bool bIsNeededTecno = !bIsFlkey;    
                bool bIsEquals  = bIsNeededTecno;
                short noTecno = -1;
                if (numTecno >= 0)
                {
                    CadStr.SbufToOneField(strRules, "numtecno", CadStr.pcErzSim, ref strNumTecno);
                    // A parameter whose numtecno converts to -1 is treated as belonging to no
                    // assembly and becomes a fallback candidate below.
                    noTecno = (short)CadType.CastToInt(strNumTecno, -1, -1);
                    if (noTecno == numTecno) bIsEquals = true;
                }
                if(bMode == 0)
                {
                    if (bIsEquals)
                    {
                        // Each pending value goes to the first matching parameter only: it is
                        // written as ';', number, separator, value, separator and then cleared.
                        // Example: fl_cut value v on parameter 12 adds ';12' + pcErzSim + 'v' +
                        // pcErzSim, and a later fl_cut parameter finds the value empty.
                        if (!string.IsNullOrEmpty(str_flcut) && string.Compare(strKeyParam, "fl_cut", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_flcut}{CadStr.pcErzSim}";
                            str_flcut = string.Empty;
                        }
                        else if (!string.IsNullOrEmpty(str_flgr) && string.Compare(strKeyParam, "fl_gr", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_flgr}{CadStr.pcErzSim}";
                            str_flgr = string.Empty;
                        }
                        else if (!string.IsNullOrEmpty(str_flhole) && string.Compare(strKeyParam, "fl_hole", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_flhole}{CadStr.pcErzSim}";
                            str_flhole = string.Empty;
                        }
                        else if (!string.IsNullOrEmpty(str_flmill) && string.Compare(strKeyParam, "fl_mill", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_flmill}{CadStr.pcErzSim}";
                            str_flmill = string.Empty;
                        }
                        else if (!string.IsNullOrEmpty(str_flship) && string.Compare(strKeyParam, "fl_serrate", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_flship}{CadStr.pcErzSim}";
                            str_flship = string.Empty;
                        }
                        else if (!string.IsNullOrEmpty(str_flpnr) && string.Compare(strKeyParam, "fl_pnr", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_flpnr}{CadStr.pcErzSim}";
                            str_flpnr = string.Empty;
                        }
                        else if (!string.IsNullOrEmpty(str_fldrog) && string.Compare(strKeyParam, "fl_stake", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_fldrog}{CadStr.pcErzSim}";
                            str_fldrog = string.Empty;
                        }
                        else if (!string.IsNullOrEmpty(str_flvstr) && string.Compare(strKeyParam, "fl_route", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strNew += $";{noParameter}{CadStr.pcErzSim}{str_flvstr}{CadStr.pcErzSim}";
                            str_flvstr = string.Empty;
                        }
                    }
                    else if (numTecno >= 0 && noTecno == -1)
                    {
                        // A parameter of another assembly is ignored; one without an assembly is
                        // remembered, only the first per key, in case no parameter of numTecno
                        // carries the key.
                        if ((numCut == 0) && (string.Compare(strKeyParam, "fl_cut", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numCut = noParameter;
                        else if ((numGr == 0) && (string.Compare(strKeyParam, "fl_gr", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numGr = noParameter;
                        else if ((numHole == 0) && (string.Compare(strKeyParam, "fl_hole", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numHole = noParameter;
                        else if ((numMill == 0) && (string.Compare(strKeyParam, "fl_mill", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numMill = noParameter;
                        else if ((numSpiliiv == 0) && (string.Compare(strKeyParam, "fl_serrate", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numSpiliiv = noParameter;
                    }
                }
                else if(bMode == 1)
                {
                    // Mode 1 ignores the assembly filter: every parameter with one of the eight
                    // keys is looked up in strPars under the field name ';number' + separator.
                    if (string.Compare(strKeyParam, "fl_cut", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        string.Compare(strKeyParam, "fl_gr", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        string.Compare(strKeyParam, "fl_hole", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        string.Compare(strKeyParam, "fl_mill", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        string.Compare(strKeyParam, "fl_serrate", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        string.Compare(strKeyParam, "fl_pnr", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        string.Compare(strKeyParam, "fl_stake", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        string.Compare(strKeyParam, "fl_route", StringComparison.InvariantCultureIgnoreCase) == 0
                        )
                    {
                        // str_flcut is reused as scratch storage for whichever key matched; the
                        // output uses the lowercased key, and a parameter with no value in strPars
                        // adds nothing.
                        CadStr.SbufToOneField(strPars, $";{noParameter}{CadStr.pcErzSim}", CadStr.pcErzSim, ref str_flcut);
                        if (!string.IsNullOrEmpty(str_flcut))
                            strNew += $";{strKeyParam}{CadStr.pcErzSim}{str_flcut}{CadStr.pcErzSim}";
                    }
                }
                else if (Math.Abs(bMode) == 2)
                {
                    // After the key is replaced by a number, later parameters with the same key no
                    // longer find it, so the first matching parameter wins.
                    if (bIsEquals && strKey.IndexOf($";{strKeyParam};") >= 0)
                    {
                        // Mode 2 always writes positive numbers; mode -2 negates the number of a
                        // parameter whose view is not enViewMode.Parameters, e.g. key fl_gr on
                        // parameter 7 outside that view becomes ';-7;'.
                        if (bMode == 2 || noView == enViewMode.Parameters)
                        {
                            strKey = strKey.Replace($";{strKeyParam};", $";{noParameter};");
                        }
                        else
                        {
                            strKey = strKey.Replace($";{strKeyParam};", $";-{noParameter};");
                        }
                    }
                    else if (!bIsEquals && numTecno >= 0 && noTecno == -1)
                    {
                        // Same fallback search as in mode 0, but the mode -2 sign rule is applied
                        // when the number is stored.
                        if ((numCut == 0) && (string.Compare(strKeyParam, "fl_cut", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numCut = bMode == 2 || noView == enViewMode.Parameters ? noParameter : -noParameter;
                        if ((numGr == 0) && (string.Compare(strKeyParam, "fl_gr", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numGr = bMode == 2 || noView == enViewMode.Parameters ? noParameter : -noParameter;
                        if ((numHole == 0) && (string.Compare(strKeyParam, "fl_hole", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numHole = bMode == 2 || noView == enViewMode.Parameters ? noParameter : -noParameter;
                        if ((numMill == 0) && (string.Compare(strKeyParam, "fl_mill", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numMill = bMode == 2 || noView == enViewMode.Parameters ? noParameter : -noParameter;
                        if ((numSpiliiv == 0) && (string.Compare(strKeyParam, "fl_serrate", StringComparison.InvariantCultureIgnoreCase) == 0))
                            numSpiliiv = bMode == 2 || noView == enViewMode.Parameters ? noParameter : -noParameter;
                    }
                }
            }
            // Fallbacks apply only when a specific assembly was requested; with a negative
            // numTecno every key already matched in the loop.
            if (numTecno >= 0)
            {
                if (bMode == 0 || Math.Abs(bMode) == 2)
                {
                    if(bMode == 0)
                    {
                        // Only values not consumed by a parameter of the requested assembly are
                        // still non-empty here, so a fallback never duplicates an entry; a counter
                        // of 0 means no fallback parameter exists.
                        if (numCut > 0 && (!string.IsNullOrEmpty(str_flcut))) strNew += $";{numCut}{CadStr.pcErzSim}{str_flcut}{CadStr.pcErzSim}";
                        if (numGr  > 0 && (!string.IsNullOrEmpty(str_flgr))) strNew += $";{numGr}{CadStr.pcErzSim}{str_flgr}{CadStr.pcErzSim}";
                        if (numHole > 0 && (!string.IsNullOrEmpty(str_flhole))) strNew += $";{numHole}{CadStr.pcErzSim}{str_flhole}{CadStr.pcErzSim}";
                        if (numMill > 0 && (!string.IsNullOrEmpty(str_flmill))) strNew += $";{numMill}{CadStr.pcErzSim}{str_flmill}{CadStr.pcErzSim}";
                        if (numSpiliiv > 0 && (!string.IsNullOrEmpty(str_flship))) strNew += $";{numSpiliiv}{CadStr.pcErzSim}{str_flship}{CadStr.pcErzSim}";
                    }
                    else
                    {
                        // Keys still spelled out after the loop had no parameter in the requested
                        // assembly and get the fallback number, which is negative in mode -2 when
                        // that parameter lies outside the parameters view.
                        if (numCut != 0 && strKey.IndexOf(";fl_cut;") >= 0) strKey = strKey.Replace(";fl_cut;", $";{numCut};");
                        if (numGr != 0 && strKey.IndexOf(";fl_gr;") >= 0) strKey = strKey.Replace(";fl_gr;", $";{numGr};");
                        if (numHole != 0 && strKey.IndexOf(";fl_hole;") >= 0) strKey = strKey.Replace(";fl_hole;", $";{numHole};");
                        if (numMill != 0 && strKey.IndexOf(";fl_mill;") >= 0) strKey = strKey.Replace(";fl_mill;", $";{numMill};");
                        if (numSpiliiv != 0 && strKey.IndexOf(";fl_serrate;") >= 0) strKey = strKey.Replace(";fl_serrate;", $";{numSpiliiv};");
                    }
                }
            }

            // The key list is rebuilt token by token: numbers are written back, and a token that
            // CastToInt turns into 0 leaves an empty slot, keeping list positions. Example: if
            // fl_x converts to 0, ';fl_cut;fl_x;fl_gr;' with fl_cut→12 and fl_gr→-5 becomes
            // ';12;fl_x;-5;', then '12;;-5;'.
            if(Math.Abs(bMode) == 2)
            {
                strNew = string.Empty;
                foreach (string strPar in strKey.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Whitespace-only tokens are dropped entirely and don't leave a slot.
                    if (string.IsNullOrWhiteSpace(strPar.Trim())) continue;    	
                    int num = CadType.CastToInt(strPar, 0);
                    if(num != 0) strNew += num.ToString();
                    strNew += ";";
                }                  
            }

            // Trailing ';' are removed, while the leading ';' of modes 0 and 1 stays; a bMode
            // other than 0, 1, 2 or -2 leaves strNew empty and thus clears strPars.
            strPars = strNew.TrimEnd(new char[] { ';' });
            return true;
        }

        /// <summary>
        /// Double value
        /// </summary>
        public struct SET_DOUBLE
        {
            public double num_value;
            public double min_value;
            public double max_value;

            /// <summary>
            /// The bounds are ordered so min_value &lt;= max_value even when passed reversed; the
            /// value itself is not clamped. Example: (5, 10, 0) stores min 0, max 10, value 5.
            /// </summary>
            public SET_DOUBLE(double value, double min, double max)
            {
                num_value = value;
                min_value = min <= max ? min : max;
                max_value = min <= max ? max : min;
            }
        }
        /// <summary>
        /// Integer value
        /// </summary>
        public struct SET_INTEGER
        {
            public int num_value;
            public int min_value;
            public int max_value;

            /// <summary>
            /// Same ordering as SET_DOUBLE: (3, 9, 1) stores min 1 and max 9, and num_value is kept
            /// even when outside the range.
            /// </summary>
            public SET_INTEGER(int value, int min, int max)
            {
                num_value = value;
                min_value = min <= max ? min : max;
                max_value = min <= max ? max : min;
            }
        }
        /// <summary>
        /// Color value
        /// </summary>
        public struct SET_COLOR
        {
            public Color  num_value;
            public bool   bEmpty;
            public bool   bFree;
            /// <summary>
            /// Reading settings
            /// </summary>
            /// <param name="strRead">read buffer</param>
            public void ReadSettings(string strRead)
            {
                // bEmpty is reset on every read, so it stays false unless a positive free entry is
                // found; an empty buffer keeps num_value unchanged.
                bEmpty = false;
                if (strRead == string.Empty) return;
                // A plain number is taken as the whole OLE color, with the current color's OLE
                // value passed as the cast's default.
                if (CadType.IsNumeric(strRead, true))
                {
                    num_value = ColorTranslator.FromOle(
                        CadType.CastToInt(strRead, ColorTranslator.ToOle(num_value)));
                }
                else
                    foreach (string parsStr in strRead.Split(new char[] { '|' }, 10))
                    {
                        // The buffer is split on '|' into at most 10 pieces; a piece counts only
                        // as '#key=value' with a non-empty key and value, others are skipped.
                        string parStr = parsStr.Trim();
                        if (parStr == string.Empty) continue;
                        if (parStr.IndexOf('#') != 0) continue;

                        int eqPos = parStr.IndexOf('=');
                        if (eqPos <= 0) continue;

                        string strKey = parStr.Substring(0, eqPos);
                        if (strKey == string.Empty) continue;

                        string strVal = parStr.Substring(++eqPos).Trim();
                        if (strVal == string.Empty) continue;

                        // Keys are compared in lowercase, so the '#0x__Free' written by
                        // WriteSettings matches '#0x__free' here.
                        strKey = strKey.ToLowerInvariant();
                        if (strKey == "#0x00000000")
                        {
                            num_value = ColorTranslator.FromOle(
                                CadType.CastToInt(strVal, ColorTranslator.ToOle(num_value)));
                            continue;
                        }
                        if (strKey == "#0x__free")
                        {
                            // bEmpty becomes true only when the value is positive and bFree was
                            // already set by the caller; ReadSettings never sets bFree itself.
                            bool bEmptyGray = CadType.CastToInt(strVal, 0) > 0 &&  bFree;
                            bEmpty = bEmptyGray;
                        }
                    }
            }
            /// <summary>
            /// Writing settings as string
            /// </summary>
            /// <returns>returns a line in the form " #0x = 0xFFFFFFFF | #0x__Free =..." </returns>
            public string WriteSettings()
            {
                // bFree is not written, so reading this string back restores bEmpty only on a
                // struct whose bFree is true.
                return  $"#0x00000000={ColorTranslator.ToOle(num_value)}|#0x__Free={(bEmpty ? "1" : "0")}";            
            }
        }
        /// <summary>
        /// Parameters of the visual grid 
        /// </summary>
        public partial struct SET_GRID
        {
            public double mgrid_zeroX;
            public double mgrid_zeroY;
            public double mgrid_stepX;
            public double mgrid_stepY;
            public short  mgrid_mode;
            public double mgrid_dot;
            public bool   mgrid_trim;

            public SET_GRID(double zeroX, double zeroY, double stepX, double stepY,
                short mode, double dot, bool bTrim)
            {
                mgrid_zeroX = zeroX;
                mgrid_zeroY = zeroY;
                mgrid_stepX = stepX;
                mgrid_stepY = stepY;
                // Modes outside 0..4 fall back to 0, e.g. 7 or -1 store 0; origin, steps and dot
                // size are stored unchecked.
                mgrid_mode = (short)(mode < 0 || mode > 4 ? 0 : mode);
                mgrid_dot = dot;
                mgrid_trim = bTrim;
            }
        }      
    }
}
