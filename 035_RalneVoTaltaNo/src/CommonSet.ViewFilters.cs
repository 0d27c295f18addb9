/*
 * Builds filter strings and decides visibility and read-only state for machining lines, all from
 * static configuration kept in this class: per-field ranges (mFieldL, B, O, K, K1, K2, V), enable
 * flags (mEnFilter*, mEnEscl*), filter text records (mstFilter*) and per-value tables
 * (mDrawField*). FilterView, FilterHook and FilterAll join the view, hook or full filter text of
 * each active field, and IsFilterView and IsFilterHook report whether any such filter applies. The
 * StateView methods combine hide tables, a code and parameter filter evaluated through mCadPiece,
 * and the bit-coded V field. Overloads without a line argument read stcActualLine and return false
 * when it has no positive numProg. ImpostaEsclusioni rebuilds mstExclusion from the mExclude
 * flags.
 */
namespace RalneVo.TaltaNo
{
    // Parametri pubblici di configurazione ambiente CAD
    internal static partial class CommonSet
    {
        /// <summary>
        /// A field contributes only when its nValMax is positive and its caller flag is set. The
        /// special fields B, O, K, K1 and K2 all share bFieldSpec and also need their own mEnFilter
        /// value to be positive. Each non-empty piece is followed by one space, and the result is
        /// empty when nothing applies.
        /// </summary>
        internal static string FilterView(bool bFieldL, bool bFieldSpec = false, bool bFieldV = false)
        {
            // imposta stringa filtro visualizzazione parametri di lavorazione
            string sFiltro = string.Empty;
            if ((mFieldL.nValMax > 0) && bFieldL)
                if (!string.IsNullOrEmpty(mstFilterL.mstView)) sFiltro += mstFilterL.mstView + " ";
            if ((mFieldB.nValMax > 0) && bFieldSpec && (mEnFilterB > 0))
                if (!string.IsNullOrEmpty(mstFilterB.mstView)) sFiltro += mstFilterB.mstView + " ";
            if ((mFieldO.nValMax > 0) && bFieldSpec && (mEnFilterO > 0))
                if (!string.IsNullOrEmpty(mstFilterO.mstView)) sFiltro += mstFilterO.mstView + " ";
            if ((mFieldK.nValMax > 0) && bFieldSpec && (mEnFilterK > 0))
                if (!string.IsNullOrEmpty(mstFilterK.mstView)) sFiltro += mstFilterK.mstView + " ";
            if ((mFieldK1.nValMax > 0) && bFieldSpec && (mEnFilterK1 > 0))
                if (!string.IsNullOrEmpty(mstFilterK1.mstView)) sFiltro += mstFilterK1.mstView + " ";
            if ((mFieldK2.nValMax > 0) && bFieldSpec && (mEnFilterK2 > 0))
                if (!string.IsNullOrEmpty(mstFilterK2.mstView)) sFiltro += mstFilterK2.mstView + " ";
            // The V clause goes last, without a trailing space, and only for macro-type programs
            // with mViewFieldV set; with mViewRf true the text appended is "(1=1 6=1)", otherwise
            // "(1=1 10=1)".
            if ((mFieldV.nValMax > 0) && bFieldV && mViewFieldV && (mPrgTipo == RalneVo.CadPiece.v2.CAD_PIECETYPE.c_TpPieMacro))
                sFiltro += "(" + 1.ToString() + "=1 " + ((mViewRf) ? 6.ToString() + "=1" : 10.ToString() + "=1") + ")";
            return sFiltro;
        }

        /// <summary>
        /// Passes bFieldSpec on to all five special fields of the full overload.
        /// </summary>
        internal static string FilterHook(bool bFieldL, bool bFieldSpec = false)
        {   
            // imposta stringa filtro visualizzazione parametri di lavorazione
            return FilterHook(bFieldL, bFieldSpec, bFieldSpec, bFieldSpec, bFieldSpec, bFieldSpec);
        }

        /// <summary>
        /// Uses the same gating as FilterView but reads mstHook, gives each special field its own
        /// caller flag, and has no V clause.
        /// </summary>
        internal static string FilterHook(bool bFieldL, bool bFieldB, bool bFieldO, bool bFieldK, bool bFieldK1, bool bFieldK2)
        {
            // imposta stringa filtro visualizzazione parametri di lavorazione
            string sFiltro = string.Empty;
            if (bFieldL && (mFieldL.nValMax > 0))
                if (!string.IsNullOrEmpty(mstFilterL.mstHook)) sFiltro += mstFilterL.mstHook + " ";
            if (bFieldB && (mFieldB.nValMax > 0) && (mEnFilterB > 0))
                if (!string.IsNullOrEmpty(mstFilterB.mstHook)) sFiltro += mstFilterB.mstHook + " ";
            if (bFieldO && (mFieldO.nValMax > 0) && (mEnFilterO > 0))
                if (!string.IsNullOrEmpty(mstFilterO.mstHook)) sFiltro += mstFilterO.mstHook + " ";
            if (bFieldK && (mFieldK.nValMax > 0) && (mEnFilterK > 0))
                if (!string.IsNullOrEmpty(mstFilterK.mstHook)) sFiltro += mstFilterK.mstHook + " ";
            if (bFieldK1 && (mFieldK1.nValMax > 0) && (mEnFilterK1 > 0))
                if (!string.IsNullOrEmpty(mstFilterK1.mstHook)) sFiltro += mstFilterK1.mstHook + " ";
            if (bFieldK2 && (mFieldK2.nValMax > 0) && (mEnFilterK2 > 0))
                if (!string.IsNullOrEmpty(mstFilterK2.mstHook)) sFiltro += mstFilterK2.mstHook + " ";
            return sFiltro;
        }

        /// <summary>
        /// Passes bFieldSpec on to all five special fields of the full overload.
        /// </summary>
        internal static string FilterAll(bool bFieldL, bool bFieldSpec = false)
        {   
            // imposta stringa filtro visualizzazione parametri di lavorazione
            return FilterAll(bFieldL, bFieldSpec, bFieldSpec, bFieldSpec, bFieldSpec, bFieldSpec);
        }

        /// <summary>
        /// Uses the same gating as FilterHook but concatenates the mstAll text of each active
        /// field.
        /// </summary>
        internal static string FilterAll(bool bFieldL, bool bFieldB, bool bFieldO, bool bFieldK, bool bFieldK1, bool bFieldK2)
        {
            // imposta stringa filtro visualizzazione parametri di lavorazione
            string sFiltro = string.Empty;
            if (bFieldL && (mFieldL.nValMax > 0))
                if (!string.IsNullOrEmpty(mstFilterL.mstAll)) sFiltro = mstFilterL.mstAll + " ";
            if (bFieldB && (mFieldB.nValMax > 0) && (mEnFilterB > 0))
                if (!string.IsNullOrEmpty(mstFilterB.mstAll)) sFiltro += mstFilterB.mstAll + " ";
            if (bFieldO && (mFieldO.nValMax > 0) && (mEnFilterO > 0))
                if (!string.IsNullOrEmpty(mstFilterO.mstAll)) sFiltro += mstFilterO.mstAll + " ";
            if (bFieldK && (mFieldK.nValMax > 0) && (mEnFilterK > 0))
                if (!string.IsNullOrEmpty(mstFilterK.mstAll)) sFiltro += mstFilterK.mstAll + " ";
            if (bFieldK1 && (mFieldK1.nValMax > 0) && (mEnFilterK1 > 0))
                if (!string.IsNullOrEmpty(mstFilterK1.mstAll)) sFiltro += mstFilterK1.mstAll + " ";
            if (bFieldK2 && (mFieldK2.nValMax > 0) && (mEnFilterK2 > 0))
                if (!string.IsNullOrEmpty(mstFilterK2.mstAll)) sFiltro += mstFilterK2.mstAll + " ";
            return sFiltro;
        }

        /// <summary>
        /// Checks the same field gates as FilterView, but relies on each record's IsFilterView
        /// instead of its text; the V field is not considered.
        /// </summary>
        internal static bool IsFilterView(bool bFieldL = true, bool bFieldSpec = true)
        {
            // indica se vi sono interrogazioni attive da gestire per visualizzazione
            if (bFieldL && (mFieldL.nValMax > 0) && mstFilterL.IsFilterView) return true;
            // When bFieldSpec is false, the result depends on the L field alone.
            if (!bFieldSpec) return false;
            if ((mFieldB.nValMax > 0) && (mEnFilterB > 0) && mstFilterB.IsFilterView) return true;
            if ((mFieldO.nValMax > 0) && (mEnFilterO > 0) && mstFilterO.IsFilterView) return true;
            if ((mFieldK.nValMax > 0) && (mEnFilterK > 0) && mstFilterK.IsFilterView) return true;
            if ((mFieldK1.nValMax > 0) && (mEnFilterK1 > 0) && mstFilterK1.IsFilterView) return true;
            if ((mFieldK2.nValMax > 0) && (mEnFilterK2 > 0) && mstFilterK2.IsFilterView) return true;
            return false;
        }

        /// <summary>
        /// Mirrors IsFilterView, but tests each record's IsFilterHook.
        /// </summary>
        internal static bool IsFilterHook(bool bFieldL = true, bool bFieldSpec = true)
        {
            // indica se vi sono interrogazioni attive da gestire per evidenzia
            if (bFieldL && (mFieldL.nValMax > 0) && mstFilterL.IsFilterHook) return true;
            if (!bFieldSpec) return false;
            if ((mFieldB.nValMax > 0) && (mEnFilterB > 0) && mstFilterB.IsFilterHook) return true;
            if ((mFieldO.nValMax > 0) && (mEnFilterO > 0) && mstFilterO.IsFilterHook) return true;
            if ((mFieldK.nValMax > 0) && (mEnFilterK > 0) && mstFilterK.IsFilterHook) return true;
            if ((mFieldK1.nValMax > 0) && (mEnFilterK1 > 0) && mstFilterK1.IsFilterHook) return true;
            if ((mFieldK2.nValMax > 0) && (mEnFilterK2 > 0) && mstFilterK2.IsFilterHook) return true;
            return false;
        }

        /// <summary>
        /// Returns false as soon as any checked field hides the line. Layer and build are tested
        /// first; the remaining fields are tested only under mViewSpec and do not take
        /// bApplyNoGraf.
        /// </summary>
        internal static bool StateViewProps(short fieldL, short fieldB, short fieldO, int fieldK, short fieldK1, short fieldK2, bool bApplyNoGraf)
        {
            // view configurazione lavorazione
            if (!mViewSpec && !mViewLayer && !bApplyNoGraf) return true;
            if (!StateViewLayer(fieldL, bApplyNoGraf) || !StateViewBuild(fieldB, bApplyNoGraf)) return false;
            if (!mViewSpec) return true;
            if (!StateViewFieldO(fieldO) || !StateViewFieldK(fieldK) || !StateViewFieldK1(fieldK1) || !StateViewFieldK2(fieldK2)) return false;
            return true;
        }

        internal static bool StateViewProps(bool bApplyNoGraf)
        {
            // view configurazione lavorazione
            if (stcActualLine.numProg <= 0) return false;
            if (!mViewSpec && !mViewLayer && !bApplyNoGraf) return true;
            // The line's fieldH and fieldJ values are checked against the K1 and K2 tables.
            return StateViewProps(stcActualLine.fieldL, stcActualLine.fieldB, stcActualLine.fieldO, stcActualLine.fieldK, stcActualLine.fieldH, stcActualLine.fieldJ, bApplyNoGraf);
        }

        internal static bool StateLockProps()
        {
            // indica se lavorazione corrente è di tipo in sola lettura (come da view properties)
            if (stcActualLine.numProg <= 0) return false;
            // With no current line (numProg <= 0), the result is not read-only.
            return StateLockProps(stcActualLine);
        }
        
        /// <summary>
        /// Each index is checked against the length of its draw table before lookup, so
        /// out-of-range values are skipped rather than throwing. For L, any positive mLock locks
        /// the line. For the other fields, mLock above 1 locks regardless of the enable flag, while
        /// mLock equal to 1 locks only when that field's filter is enabled. Example:
        /// mDrawFieldB[3].mLock == 1 with mEnFilterB == 0 does not lock a line whose fieldB is 3.
        /// </summary>
        internal static bool StateLockProps(RalneVo.CadPiece.v2.PieceOneLav stcOneLav)
        {
            // indica se lavorazione corrente è di tipo in sola lettura (come da view properties)
            if ((mFieldL.nValMax > 0) && (stcOneLav.fieldL >= 0) && (stcOneLav.fieldL < mDrawFieldL.GetLength(0)))
                if (mDrawFieldL[stcOneLav.fieldL].mLock > 0) return true;
            if ((mFieldB.nValMax > 0) && (stcOneLav.fieldB >= 0) && (stcOneLav.fieldB < mDrawFieldB.GetLength(0)))
                if ((mDrawFieldB[stcOneLav.fieldB].mLock > 1) || ((mEnFilterB > 0) && (mDrawFieldB[stcOneLav.fieldB].mLock == 1))) return true;
            if ((mFieldO.nValMax > 0) && (stcOneLav.fieldO >= 0) && (stcOneLav.fieldO < mDrawFieldO.GetLength(0)))
                if ((mDrawFieldO[stcOneLav.fieldO].mLock > 1) || ((mEnFilterO > 0) && (mDrawFieldO[stcOneLav.fieldO].mLock == 1))) return true;
            if ((mFieldK.nValMax > 0) && (stcOneLav.fieldK >= 0) && (stcOneLav.fieldK < mDrawFieldK.GetLength(0)))
                if ((mDrawFieldK[stcOneLav.fieldK].mLock > 1) || ((mEnFilterK > 0) && (mDrawFieldK[stcOneLav.fieldK].mLock == 1))) return true;
            if ((mFieldK1.nValMax > 0) && (stcOneLav.fieldH >= 0) && (stcOneLav.fieldH < mDrawFieldK1.GetLength(0)))
                if ((mDrawFieldK1[stcOneLav.fieldH].mLock > 1) || ((mEnFilterK1 > 0) && (mDrawFieldK1[stcOneLav.fieldH].mLock == 1))) return true;
            if ((mFieldK2.nValMax > 0) && (stcOneLav.fieldJ >= 0) && (stcOneLav.fieldJ < mDrawFieldK2.GetLength(0)))
                if ((mDrawFieldK2[stcOneLav.fieldJ].mLock > 1) || ((mEnFilterK2 > 0) && (mDrawFieldK2[stcOneLav.fieldJ].mLock == 1))) return true;
            return false;
        }

        /// <summary>
        /// When bApplyNoGraf is set and mLevelNoGraf is positive, a line on exactly that level is
        /// hidden first, whatever the layer view says.
        /// </summary>
        internal static bool StateViewLayer(short nVal, bool bApplyNoGraf)
        {
            // view lavorazione in funzione del valore assegnato a layer
            if (bApplyNoGraf && (mLevelNoGraf > 0) && (nVal == mLevelNoGraf)) return false;
            // The hide table is read only for values from 0 up to both nValMax and 16; values
            // outside that range count as visible.
            if (mViewLayer && (mFieldL.nValMax != 0) && (nVal >= 0) && (nVal <= mFieldL.nValMax) && (nVal <= 16) && (mDrawFieldL[nVal].mHide != 0))
                return false;
            return true;
        }

        /// <summary>
        /// Follows the same pattern as StateViewLayer, using mBuildNoGraf; the hide table also
        /// requires mViewSpec and an enabled B filter.
        /// </summary>
        internal static bool StateViewBuild(short nVal, bool bApplyNoGraf)
        {
            // view lavorazione in funzione del valore assegnato a build
            if (bApplyNoGraf && (mBuildNoGraf > 0) && (nVal == mBuildNoGraf)) return false;
            if (mViewSpec && (mEnFilterB != 0) && (mFieldB.nValMax != 0) && (nVal >= 0) && (nVal <= mFieldB.nValMax) && (nVal <= 16) && (mDrawFieldB[nVal].mHide != 0))
                return false;
            return true;
        }

        /// <summary>
        /// Hides the line only when the spec view is on, the O filter is enabled, and the value
        /// lies within 0..nValMax and at most 16 with a non-zero mHide.
        /// </summary>
        internal static bool StateViewFieldO(short nVal)
        {
            // view lavorazione in funzione del valore assegnato a field 'O'
            if (mViewSpec && (mEnFilterO != 0) && (mFieldO.nValMax != 0) && (nVal >= 0) && (nVal <= mFieldO.nValMax) && (nVal <= 16) && (mDrawFieldO[nVal].mHide != 0))
                return false;
            return true;
        }

        /// <summary>
        /// Applies the same rule as field O, using an int value.
        /// </summary>
        internal static bool StateViewFieldK(int nVal)
        {
            // view lavorazione in funzione del valore assegnato a field 'K'
            if (mViewSpec && (mEnFilterK != 0) && (mFieldK.nValMax != 0) && (nVal >= 0) && (nVal <= mFieldK.nValMax) && (nVal <= 16) && (mDrawFieldK[nVal].mHide != 0))
                return false;
            return true;
        }

        /// <summary>
        /// Here the value is bounded only to 0..16, not by nValMax.
        /// </summary>
        internal static bool StateViewFieldK1(short nVal)
        {
            // view lavorazione in funzione del valore assegnato a field 'K1'
            if (mViewSpec && (mEnFilterK1 != 0) && (mFieldK1.nValMax != 0) && (nVal >= 0) && (nVal <= 16) && (mDrawFieldK1[nVal].mHide != 0))
                return false;
            return true;
        }

        /// <summary>
        /// Here the value is bounded only to 0..16, not by nValMax.
        /// </summary>
        internal static bool StateViewFieldK2(short nVal)
        {
            // view lavorazione in funzione del valore assegnato a field 'K2'
            if (mViewSpec && (mEnFilterK2 != 0) && (mFieldK2.nValMax != 0) && (nVal >= 0) && (nVal <= 16) && (mDrawFieldK2[nVal].mHide != 0))
                return false;
            return true;
        }

        /// <summary>
        /// Returns whether the line passes the code/parameter filter. bAbsMatch ends false when the
        /// line is kept only because mstFilterTec.bMatchExp lets expression-type lines through
        /// despite a mismatch, and true otherwise.
        /// </summary>
        internal static bool StateViewWorkAbs(short nMode, int numProg, short nCode, RalneVo.CadModel.v2.enTipoLav nTipo, ref bool bAbsMatch)
        {
            // permette il filtro della lavorazione in funzione di un filtro di tipo code modifier
            bAbsMatch = true;
            // With no code and no parameter text, there is nothing to match, so the line passes.
            if (!mViewSpec || (mEnFilterTec == 0) || ((mstFilterTec.nCode <= 0) && (string.IsNullOrEmpty(mstFilterTec.stPars)))) return true;

            // acquisizione info lavorazione
            RalneVo.CadPiece.v2.PieceOneLav rstLine = new RalneVo.CadPiece.v2.PieceOneLav();
            // The address uses nMode as the list, numProg as the line, and key 0; the same address
            // is used for both the info lookup and the parameter match.
            RalneVo.CadPiece.v2.PieceAddressLav rstAdr = new RalneVo.CadPiece.v2.PieceAddressLav() { nList = nMode, numProg = numProg, numKey = 0 };
            rstLine.numProg = numProg;
            rstLine.nCode = nCode;
            rstLine.nTipo = nTipo;
            // A non-positive nCode means the caller did not supply one, so code and type are read
            // through GetInfoLav into rstLine before matching.
            if (nCode <= 0) mCadPiece.GetInfoLav(rstAdr, ref rstLine);

            // match filtro code
            if ((mstFilterTec.nCode > 0) && (mstFilterTec.nCode != rstLine.nCode))
                if ((mstFilterTec.bMatchExp == 0) || (rstLine.nTipo != RalneVo.CadModel.v2.enTipoLav.c_BidLavExpr)) return false;
                else bAbsMatch = false;

            // match parametri        
            if (string.IsNullOrEmpty(mstFilterTec.stPars)) return true;
            // The parameter text is installed as a filter before MatchLav and reset by the
            // parameterless call right after, so it brackets only this single match.
            mCadPiece.SetFilterMatch("", "ApplyQueryFilter", "", mstFilterTec.stPars, "");
            short nVal = mCadPiece.MatchLav(rstAdr, "", 0);
            mCadPiece.SetFilterMatch();
            // A zero result from MatchLav counts as a match.
            if (nVal == 0) return true;            
            // A parameter mismatch hides the line, unless the expression exception applies; in
            // that case the line stays visible with bAbsMatch cleared.
            if ((mstFilterTec.bMatchExp == 0) || (rstLine.nTipo != RalneVo.CadModel.v2.enTipoLav.c_BidLavExpr)) return false;            
            bAbsMatch = false;           
            return true;
        }

        /// <summary>
        /// Discards bAbsMatch and returns only the visibility result.
        /// </summary>
        internal static bool StateViewWork(short nMode, int numProg, short nCode, RalneVo.CadModel.v2.enTipoLav nTipo)
        {
            // permette il filtro della lavorazione in funzione di un filtro di tipo code modifier e parametrici
            if (!mViewSpec || (mEnFilterTec == 0)) return true;
            bool bAbsMatch = false;
            return StateViewWorkAbs(nMode, numProg, nCode, nTipo, ref bAbsMatch);
        }

        internal static bool StateViewWork()
        {
            // permette il filtro della lavorazione in funzione di un filtro di tipo code modifier e parametrici
            if (!mViewSpec || (mEnFilterTec == 0)) return true;
            // Without a current line, the result is hidden; the current line is always matched
            // with list 0.
            if (stcActualLine.numProg <= 0) return false;
            bool bAbsMatch = false;
            return StateViewWorkAbs(0, stcActualLine.numProg, stcActualLine.nCode, stcActualLine.nTipo, ref bAbsMatch);
        }

        /// <summary>
        /// Reads nVal as bit fields: bits 0-1 select the profile state, bits 2-3 the crf state, and
        /// bits 4-5 the print state. A zero V range or a zero value leaves the line visible.
        /// </summary>
        internal static bool StateViewFieldV(short nVal, bool bCrf, bool bPrint, bool bAlias, bool bStateCrf)
        {
            // view configurazione lavorazione in funzione del campo 'V'
            if ((mFieldV.nValMax == 0) || (nVal == 0)) return true;

            // test sul profilo
            short nState = (short)(nVal & 0x3);
            // A profile state of 0 returns visible at once, skipping the crf and print tests;
            // states 1 and 3 hide the line, and only 2 continues.
            if (nState == 0) return true;
            if (nState == 1 || nState == 3) return false;

            // test sfruttamento crf
            nState = (short)(nVal & 0xc);
            // Crf value 4 hides the line when bStateCrf is true, and 8 hides it when bStateCrf is
            // false; 12 hides it in neither case.
            if (bCrf && (nState != 0))
            {
                if ((nState == 4) && bStateCrf) return false;
                if ((nState == 8) && !bStateCrf) return false;
            }

            // view test di stampa
            nState = (short)(nVal & 0x30);
            if (bPrint && (nState != 0))
            {
                // This is a side effect: any print-tagged value seen while bPrint is set records
                // that V print tags are in use, even if the line is then hidden.
                mViewUseVPrint = true;
                if ((nState != 0) && !mViewPrint) return false;
                // Print value 32 also requires the professional level. Example: nVal 0x22 has
                // profile 2, crf 0 and print 32, so with bPrint set it is hidden unless mViewPrint
                // is set and IsLevelProfessional(true) passes.
                if ((nState == 32) && !IsLevelProfessional(true)) return false;
            }
            return true;
        }

        /// <summary>
        /// mstExclusion is replaced by a fresh initialized record on each call. Only fields L, K,
        /// K1 and K2 produce lists; B and O have none here.
        /// </summary>
        internal static void ImpostaEsclusioni(bool bInit)
        {
            // presenta all'utente stringhe campi livello e relativa esclusione di editing
            mstExclusion = new SET_EXCLUDE();
            mstExclusion.Initialize();
            // If none of the four fields has both a positive range and a positive exclusion flag,
            // the function returns, leaving only the initialized defaults.
            if (mFieldL.nValMax == 0 || mEnEsclL == 0)
                if (mFieldK.nValMax == 0 || mEnEsclK == 0)
                    if (mFieldK1.nValMax == 0 || mEnEsclK1 == 0)
                        if (mFieldK2.nValMax == 0 || mEnEsclK2 == 0)
                            return;
            int i = 0;
            string s = string.Empty;
            if (mFieldL.nValMax > 0 && mEnEsclL > 0)
            {
                // imposta list esclusioni layer di lavorazione            
                for (i = 0; i <= mFieldL.nValMax; i++)
                {
                    // Indexes stop at 16 even when nValMax is larger.
                    if (i > 16) break;
                    // The list is built as space-separated indexes with a trailing space; for
                    // example, mExclude set at 2 and 5 gives "2 5 ".
                    if (mDrawFieldL[i].mExclude > 0) s += i.ToString() + " ";
                }
                mstExclusion.mEscludeL = s;
            }

            if (mFieldK.nValMax > 0 && mEnEsclK > 0)
            {
                // imposta list esclusioni campo K di lavorazione
                s = string.Empty;
                for (i = 0; i <= mFieldK.nValMax; i++)
                {
                    if (i > 16) break;
                    if (mDrawFieldK[i].mExclude > 0) s += i.ToString() + " ";
                }
                mstExclusion.mEscludeK = s;
            }

            if (mFieldK1.nValMax > 0 && mEnEsclK1 > 0)
            {
                // imposta list esclusioni campo K1 di lavorazione
                s = string.Empty;
                for (i = 0; i <= mFieldK1.nValMax; i++)
                {
                    if (i > 16) break;
                    if (mDrawFieldK1[i].mExclude > 0) s += i.ToString() + " ";
                }
                mstExclusion.mEscludeK1 = s;
            }

            if (mFieldK2.nValMax > 0 && mEnEsclK2 > 0)
            {
                // imposta list esclusioni campo K2 di lavorazione
                s = string.Empty;
                for (i = 0; i <= mFieldK2.nValMax; i++)
                {
                    if (i > 16) break;
                    if (mDrawFieldK2[i].mExclude > 0) s += i.ToString() + " ";
                }
                mstExclusion.mEscludeK2 = s;
            }
        }
    }
}
