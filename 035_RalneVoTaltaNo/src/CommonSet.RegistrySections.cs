/*
 * Loads and saves customizable-setting sections of the static CommonSet class through INI objects,
 * and writes the preview and optimize settings back to them. LoadRegistrySection reads up to 150
 * numbered keys of one section from mCadIni[IdIniBase]. It parses each key into a SETCUST_SET,
 * normalizes its bounds and extra field by type, and packs the kept entries into the front of the
 * section's list. It then records the entry count, the highest page and whether any entry can be
 * shown. SaveRegistrySection writes that packed list to mCadIni[0] as keys 1..count and clears the
 * rest up to 150. SaveForPreview and SaveForOptimize copy the current static state into
 * mCadIni[0]; both stop early when bChangedIni is set, when MasterInstanceCAD(true, false) returns
 * false, or when mCadIni is null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadOpti.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadDataWork.v2;

namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        //
        private static void LoadRegistrySection(short nIdSection)
        {
            // prepara tutti i valori a default in caso di settaggio mancante o errato
            mSectionCst[nIdSection].mListSettings = new SETCUST_SET[150];
            // Every one of the 150 slots is reset with Initialize first, so slots past the final
            // count hold those defaults instead of unset values.
            for (short i = 0; i < 150; i++)
                mSectionCst[nIdSection].mListSettings[i].Initialize();
            //
            SETCUST_SET lcTipoSet = new SETCUST_SET();
            // n ends as the highest page number among kept entries, j is both the next free slot
            // and the count of kept entries, bFieldOn turns true once a showable entry is kept,
            // and nInt is scratch space for parsing.
            int nInt = 0;
            short n = 0, j = 0;
            bool bFieldOn = false;
            // Keys are numbered 1..150 while slots are 0-based, and a skipped key does not advance
            // j, so gaps close up: if only keys 2 and 5 hold valid entries, they land in slots 0
            // and 1 and mNumSettings becomes 2.
            for (short i = 1; i <= 150; i++)
            {
                // The key name is a fixed prefix followed by the index; an absent key comes back
                // as the empty default and is skipped.
                string stSet = mCadIni[IdIniBase].IniReadValueString(mSectionCst[nIdSection].mNameIni, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(13134) + i.ToString(), string.Empty);
                if (stSet == string.Empty)
                    continue;
                // One lcTipoSet is reused for every key; ReadSettings fills it from the stored
                // text before the type checks below decide whether it is kept.
                lcTipoSet.ReadSettings(stSet);
                if (lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_NONE)
                    continue;
                //
                if (lcTipoSet.nTipo != TIPO_CUSTSET.SETTIPO_HEADER && lcTipoSet.stName == string.Empty)
                    continue;
                // procedura routine di pagina delle baseline
                if (lcTipoSet.nPage == 10 && (lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_HEADER || lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_ORDLIST || lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_DLGCOLOR || lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_FILEBROWSE || lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_PATHBROWSE))
                    continue; // estromette per i tipi non previsti
                // Only DOUBLE and PAR entries keep their unit; every other type has nUnit forced
                // to 0.
                if (lcTipoSet.nTipo != TIPO_CUSTSET.SETTIPO_DOUBLE && lcTipoSet.nTipo != TIPO_CUSTSET.SETTIPO_PAR)
                    lcTipoSet.nUnit = 0;
                //
                double dMin, dMax;
                switch (lcTipoSet.nTipo)
                {
                    // Integer bounds are parsed with 0 passed to CastToInt. The range is set only
                    // when the two values differ, and it is ordered so that qMin is the smaller:
                    // stValMin "50" with stValMax "10" gives qMin "10" and qMax "50". Two missing
                    // bounds both give 0, so qMin and qMax are left untouched.
                    case TIPO_CUSTSET.SETTIPO_INTEGER:
                        lcTipoSet.stVarie = string.Empty;
                        int nMin, nMax;
                        nMin = nMax = 0;
                        if (!string.IsNullOrEmpty(lcTipoSet.stValMin))
                            nMin = lcTipoSet.stValMin.CastToInt(0);
                        if (!string.IsNullOrEmpty(lcTipoSet.stValMax))
                            nMax = lcTipoSet.stValMax.CastToInt(0);
                        if (nMin != nMax)
                        {
                            lcTipoSet.qMin = nMin < nMax ? nMin.ToString() : nMax.ToString();
                            lcTipoSet.qMax = nMin < nMax ? nMax.ToString() : nMin.ToString();
                        }
                        break;
                    // Same as the integer case, but the bounds count as equal within 0.001: dMin
                    // 1.0005 and dMax 1.0 differ by 0.0005, so no range is set.
                    case TIPO_CUSTSET.SETTIPO_DOUBLE:
                        lcTipoSet.stVarie = string.Empty;
                        dMin = dMax = 0;
                        if (!string.IsNullOrEmpty(lcTipoSet.stValMin))
                            dMin = lcTipoSet.stValMin.CastToDbl(0);
                        if (!string.IsNullOrEmpty(lcTipoSet.stValMax))
                            dMax = lcTipoSet.stValMax.CastToDbl(0);
                        if (Math.Abs(dMin - dMax) > 0.001)
                        {
                            lcTipoSet.qMin = dMin < dMax ? dMin.ToString() : dMax.ToString();
                            lcTipoSet.qMax = dMin < dMax ? dMax.ToString() : dMin.ToString();
                        }
                        break;
                    // PAR entries only lose stVarie; their bounds stay exactly as read.
                    case TIPO_CUSTSET.SETTIPO_PAR:
                        lcTipoSet.stVarie = string.Empty;
                        break; // i valori sono booleani
                    // stVarie survives only if it parses as an integer; otherwise it is cleared.
                    case TIPO_CUSTSET.SETTIPO_STRING:
                        if (!string.IsNullOrEmpty(lcTipoSet.stVarie))
                            if (!int.TryParse(lcTipoSet.stVarie, out nInt))
                                lcTipoSet.stVarie = string.Empty;
                        lcTipoSet.stValMin = string.Empty;
                        // qMax becomes the maximum text length, clamped to CadPezzo.MaxFormatStr.
                        // A failed TryParse sets nInt to 0, so stValMax values such as "abc", "0",
                        // a negative number or anything above the limit all fall back to
                        // MaxFormatStr.
                        nInt = CadPezzo.MaxFormatStr;
                        if (lcTipoSet.stValMax != string.Empty)
                            int.TryParse(lcTipoSet.stValMax, out nInt);
                        if (nInt <= 0 || nInt > CadPezzo.MaxFormatStr)
                            nInt = CadPezzo.MaxFormatStr;
                        lcTipoSet.qMax = nInt.ToString();
                        break;
                    case TIPO_CUSTSET.SETTIPO_LIST:
                    case TIPO_CUSTSET.SETTIPO_ORDLIST:
                        if (!string.IsNullOrEmpty(lcTipoSet.stVarie))
                        {
                            // SplittaIdMsg rewrites stVarie in place and returns a number. Only a
                            // return value from 141 to 850 is stored in nIdVarie; any other value
                            // leaves nIdVarie as ReadSettings left it.
                            nInt = SplittaIdMsg(ref lcTipoSet.stVarie); // nuova versione modifica stringa in corso
                            if (nInt >= 141 && nInt <= 850) // da 141 a 850
                                lcTipoSet.nIdVarie = (ushort)nInt;
                        }
                        //
                        lcTipoSet.stValMin = string.Empty;
                        // Both list types get qMax from stValMax through CastToInt, but with a
                        // different upper argument: 19 for LIST and 9 for ORDLIST. Only LIST also
                        // gets a fixed qMin.
                        if (lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
                            lcTipoSet.qMax = lcTipoSet.stValMax.CastToInt(1, 1, 19).ToString();
                        else
                            lcTipoSet.qMax = lcTipoSet.stValMax.CastToInt(1, 1, 9).ToString();
                        //
                        if (lcTipoSet.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
                            lcTipoSet.qMin = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1188);
                        break;
                    // Header entries drop both bounds. stVarie is reduced to one of two fixed
                    // strings: a nonzero integer selects the second one, while zero, unparsable
                    // text or an empty value selects the first.
                    case TIPO_CUSTSET.SETTIPO_HEADER:
                        lcTipoSet.stValMin = string.Empty;
                        lcTipoSet.stValMax = string.Empty;
                        if (!string.IsNullOrEmpty(lcTipoSet.stVarie))
                        {
                            nInt = 0;
                            int.TryParse(lcTipoSet.stVarie, out nInt);
                            lcTipoSet.stVarie = nInt == 0 ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1188) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1148);
                        }
                        else
                            lcTipoSet.stVarie = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1188);
                        break;
                    // Color-dialog entries keep none of the three optional fields.
                    case TIPO_CUSTSET.SETTIPO_DLGCOLOR:
                        lcTipoSet.stVarie = string.Empty;
                        lcTipoSet.stValMin = string.Empty;
                        lcTipoSet.stValMax = string.Empty;
                        break;
                    // The file- and path-browse types keep every field as read.
                    case TIPO_CUSTSET.SETTIPO_FILEBROWSE:
                        break;
                    case TIPO_CUSTSET.SETTIPO_PATHBROWSE:
                        break;
                }
                // n ends as the largest nPage of the kept entries, whatever order the keys come
                // in.
                if (n < lcTipoSet.nPage) // cerca il massimo numero di pagine
                    n = lcTipoSet.nPage;
                //
                mSectionCst[nIdSection].mListSettings[j] = lcTipoSet;
                j++;
                //
                if (!bFieldOn && lcTipoSet.nTipo != TIPO_CUSTSET.SETTIPO_HEADER && lcTipoSet.nView != 2) // escludo il campo header ed il device = 2 
                    bFieldOn = true; // il settaggio ha un campo con la possibilita di essere visualizzato
            }
            // mNumSettings is the count that SaveRegistrySection later uses to know how many keys
            // to write.
            mSectionCst[nIdSection].mNumSettings = j;
            mSectionCst[nIdSection].mNumPage = n; // salva il massimo numero di pagine
            mSectionCst[nIdSection].bFoundFieldON = bFieldOn; // trovato almeno un campo visibile
            // per le BaseLines ci sono due casi:
            // 1) che tutti i campi sono indicati su device=2 che viene esclusi e anche se sono presenti i default vengono mostrati quindi il flag = false ed il bottone viene disabilitato
            // 2) che non tutti i campi sono attivi su device=2 e quindi il flag rimane abilitato ed il bottone del dialogo funziona
        }
        //
        private static void SaveRegistrySection(short nIdSection)
        {
            // With no INI objects there is nowhere to write, so the section is left unsaved.
            if (mCadIni == null)
                return;
            //
            int i = 1;
            // Slot i-1 is written under key i, matching the 1-based numbering that
            // LoadRegistrySection reads.
            for (; i <= mSectionCst[nIdSection].mNumSettings; i++)
                mCadIni[0].IniWriteValueString(mSectionCst[nIdSection].mNameIni, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(13134) + i.ToString(), mSectionCst[nIdSection].mListSettings[i - 1].WriteSettings());
            i = mSectionCst[nIdSection].mNumSettings + 1;
            // Load reads all 150 keys, so keys above the count must be nulled. Otherwise entries
            // from an earlier, longer list would come back; with 4 settings, keys 5 to 150 receive
            // null.
            for (; i <= 150; i++) // cancella le chiavi succesive al numero di chiavi salvate
                mCadIni[0].IniWriteValueString(mSectionCst[nIdSection].mNameIni, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(13134) + i.ToString(), null);
        }
        #region METODI SAVE RICHIAMATI DOPO UN DIALOGO DI CONFERMA
        //
        // nuova procedura di salvataggio ottimizzata, sia per il PREVIEW che per l'OPTIMIZE
        internal static void SaveForPreview(bool bFileUpdate)
        {
            // Nothing is written when bChangedIni is set or when this instance does not pass the
            // MasterInstanceCAD(true, false) check.
            if (bChangedIni || MasterInstanceCAD(true, false) == false) // flag di uscita broadcastId
                return;
            if (mCadIni == null)
                return;
            // c stays 0, so every write in this method goes to mCadIni[0] under the same section
            // name.
            int i = 0, c = 0;
            // This key is always written as 1, whatever the current state.
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16986), 1);
            mCadIni[c].IniWriteValueDouble(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17008), mLlRed3d);
            mCadIni[c].IniWriteValueDouble(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17026), mErrRed3d);
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17046), mOptiBuild);
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17064), mOptiParams);
            // mOptiPrun is 0-based, while its keys carry suffixes 1..MaxExeParam after the same
            // base name as the mOptiParams key.
            for (i = 1; i <= CadPezzo.MaxExeParam; i++)
                mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17064) + i.ToString(), mOptiPrun[i - 1]);
            // salva i settaggi di texture stile
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16052), mTextureStyle);
            // The panel and face textures are stored as one value joined by a fixed separator, so
            // both must be read back together.
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17080), mTexturePanel + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(42) + mTextureFace);
            // precedenti
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(14986), mDrawPiece);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17100), mDrawBox);
            mCadIni[c].IniWriteValueDouble(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(15050), mBorderSpace.num_value);
            mCadIni[c].IniWriteValueDouble(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17140), mBorderBox.num_value);
            mCadIni[c].IniWriteValueDouble(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17170), mArrowLL.num_value);
            mCadIni[c].IniWriteValueDouble(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(15116), mArrowLmin.num_value);
            mCadIni[c].IniWriteValueDouble(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17196), mPointFI.num_value);
            // Only whether mEnF0_Rotate is positive is kept; its actual value is not written.
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17226), mEnF0_Rotate > 0);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17250), mDrawAria);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17274), mDrawFiAria);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17296), mDrawFillPnt3D);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17326), mProfile3DReduce);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17354), mDrawShapeMilling);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17384), mDrawShapeBore);
            // condizione lavorazioni non visualizzabili
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(15892), !bApplyLNoGraf ? -1 : mLevelNoGraf);
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(15910), !bApplyBNoGraf ? -1 : mBuildNoGraf);
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(15604), mDrawGeoBuild);
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(15632), mDrawEmptyBuild);
            mCadIni[c].IniWriteValueLong(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17414), mDrawFieldbBuild);
            //
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17446), ColorTranslator.ToOle(mColors[0].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17468), ColorTranslator.ToOle(mColors[2].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17492), ColorTranslator.ToOle(mColors[1].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17526), ColorTranslator.ToOle(mColors[8].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17550), ColorTranslator.ToOle(mColors[9].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17574), ColorTranslator.ToOle(mColors[10].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17602), ColorTranslator.ToOle(mColors[12].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17626), ColorTranslator.ToOle(mColors[11].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17654), ColorTranslator.ToOle(mColors[14].num_value).ToString());
            mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17692), ColorTranslator.ToOle(mColors[18].num_value).ToString());
            //
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17722), mColors[2].bEmpty);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17754), mColors[1].bEmpty);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17796), mColors[12].bEmpty);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17828), mColors[11].bEmpty);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17864), mColors[14].bEmpty);
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17910), mColors[18].bEmpty);
            // colori L
            int n = mFieldL.nValMax > 16 ? 16 : mFieldL.nValMax;
            // All 16 L keys are first blanked, and then only the first n get colors, with n being
            // nValMax capped at 16. For example, nValMax 3 fills keys 1 to 3 and leaves 4 to 16
            // empty, while nValMax 20 fills all 16. mDrawFieldL is read from index 1, so its slot
            // 0 is never saved.
            for (i = 1; i <= 16; i++)
                mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17948) + i.ToString(), string.Empty);
            for (i = 1; i <= n; i++)
                mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17948) + i.ToString(), ColorTranslator.ToOle(mDrawFieldL[i].mColor).ToString());
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17966), mSetFieldL.mDrawColor);
            // campii B
            n = mFieldB.nValMax > 16 ? 16 : mFieldB.nValMax;
            // The B fields use the same blank-then-fill scheme with mDrawFieldB, and n is capped
            // at 16 in the same way.
            for (i = 1; i <= 16; i++)
                mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17992) + i.ToString(), string.Empty);
            for (i = 1; i <= n; i++)
                mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(17992) + i.ToString(), ColorTranslator.ToOle(mDrawFieldB[i].mColor).ToString());
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18010), mSetFieldB.mDrawColor);
            // campii O
            n = mFieldO.nValMax > 16 ? 16 : mFieldO.nValMax;
            // The O fields follow the identical pattern with mDrawFieldO and their own key prefix.
            for (i = 1; i <= 16; i++)
                mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18036) + i.ToString(), string.Empty);
            for (i = 1; i <= n; i++)
                mCadIni[c].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18036) + i.ToString(), ColorTranslator.ToOle(mDrawFieldO[i].mColor).ToString());
            mCadIni[c].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16968), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18054), mSetFieldO.mDrawColor);
            // IniXmlUpdate is called only when the caller passes bFileUpdate true; with false the
            // values are left in mCadIni[c] without that call.
            if (bFileUpdate)
                mCadIni[c].IniXmlUpdate();
            //
        }
        //
        internal static void SaveForOptimize(bool bFileUpdate)
        {
            // Same early exits as SaveForPreview: bChangedIni set, the MasterInstanceCAD check
            // failing, or no INI objects.
            if (bChangedIni || MasterInstanceCAD(true, false) == false) // flag di uscita broadcastId
                return;
            if (mCadIni == null)
                return;
            // nuovo mediante contenitore
            string stBase;
            // The whole optimize setup is gathered into one string made of labelled parts, written
            // under a single key below.
            stBase = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18080);
            string stSave;
            // The face system is stored as its numeric enum value.
            stSave = stBase + ((int)mSysFaces).ToString(); // secondo l'indice del dropdown
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18108) + mEpsMult.ToString();
            // An empty or null mStrFaces is replaced with a fixed string, so this part is never
            // blank.
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18138) + ((string.IsNullOrEmpty(mStrFaces)) ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1188) : mStrFaces);
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18172) + mCharSep.ToString();
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18202) + mDecMM.ToString();
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18234) + mDecINCH.ToString();
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18266) + mPlaneXZ.ToString();
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18294) + mZdirIn.ToString();
            // The beta part is appended only when mBmodeBeta is positive; for zero or negative
            // values the label is left out entirely.
            if (mBmodeBeta > 0)
                stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18320) + mBmodeBeta.ToString();
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18352) + mFeedMM.ToString();
            stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18386) + mFeedINCH.ToString();
            // Custom face definitions are added only for GEO_CUSTOM. There are six groups, with a
            // separator placed before every group except the first. Each group joins nPnt0, nPnt1
            // and nZdir with nothing between them: 1, 2 and 0 give "120".
            if (mSysFaces == GEO_FACES.GEO_CUSTOM)
            {
                stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18420);
                for (int nz = 0; nz < 6; nz++)
                {
                    if (nz > 0)
                        stSave = stSave + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4256);
                    stSave = stSave + mGeoFaces[nz].nPnt0.ToString() + mGeoFaces[nz].nPnt1.ToString() + mGeoFaces[nz].nZdir.ToString();
                }
            }
            // The assembled string goes to mCadIni[0], the same object the section saves use.
            mCadIni[0].IniWriteValueString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(13066), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18450), stSave);
            // nuova importante variabile per far andare la vecchia formula
            mCadIni[0].IniWriteValueBool(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(13066), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18474), (m_enFieldATTR > 0 || m_enFieldATTRNAMED > 0) ? true : false);
            // As in SaveForPreview, IniXmlUpdate runs only when bFileUpdate is true.
            if (bFileUpdate)
                mCadIni[0].IniXmlUpdate();
        }
        #endregion METODI SAVE RICHIAMATI DOPO UN DIALOGO DI CONFERMA
    }
}
