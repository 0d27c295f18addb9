/*
 * Keeps the nesting recent-files list in step with the INI store, picks which work codes nesting
 * may exclude, resolves the cutting technologies nesting will use, and chooses the export entry to
 * run. Every member is static and they share CommonSet fields rather than passing data.
 * LoadMRU_Nesting fills mNestingMRU, which SaveMRU_Nesting writes back. SistemaNesting_Wescluded
 * walks the works and leaves each one in mCadWork for SistemaNesting_Wvalidate to test. It also
 * copies mNest_TecnoFi, which NestingTecnology sets along with mNest_Tecno, mNest_CutSmallTecno,
 * mNest_ShapeTecno and the tool fields.
 */
using System;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.TaltaNo
{
    static partial class CommonSet
    {
        #region MRU NestingFiles
        /// <summary>
        /// Costruzione menu di interfaccia con mru filling
        /// </summary>
        internal static void LoadMRU_Nesting()
        {
            // Always a fresh 10-slot array. Accepted paths are packed to the front: j is the next
            // free slot, while i walks the INI keys from MRUNEST1 to MRUNEST10.
            mNestingMRU = new string[10];
            string strExt = string.Empty;
            // scan over 10 elements
            int j = 0;
            for (int i = 1; i <= 10; i++)
            {
                // Each value is read into slot j on trial. A rejected value is blanked there and
                // overwritten by the next key, so gaps close up. Example: key1 missing, key2
                // valid, key3 with another extension, key4 valid gives slot0 = key2 and slot1 =
                // key4. Slots after the last one written stay null.
                mNestingMRU[j] = mCadIni[0].IniReadValueString(
                                                Constants.SECTION_FILES, Constants.MRUNEST + i.ToString(), string.Empty);
                // An entry is kept only if it is non-empty and the file still exists on disk.
                if ((!string.IsNullOrEmpty(mNestingMRU[j])) && (System.IO.File.Exists(mNestingMRU[j])))
                {
                    // file found, if extended to load
                    strExt = System.IO.Path.GetExtension(mNestingMRU[j]);
                    // The extension is compared case-insensitively with the invariant culture. A
                    // path without an extension is rejected as well.
                    if ((string.IsNullOrEmpty(strExt)) || 
                        (String.Compare(strExt, Constants.ESTENSIONE_4, StringComparison.InvariantCultureIgnoreCase) !=0 ))
                    {
                        mNestingMRU[j] = string.Empty;
                        continue;
                    }
                    // Only an accepted entry advances j. j can never pass the number of keys read,
                    // so the index stays inside the 10 slots.
                    j++;
                }
                else
                {
                    mNestingMRU[j] = string.Empty;
                    continue;
                }
            }
        }
        /// <summary>
        /// Funzione di salvataggio MRU
        /// </summary>
        internal static void SaveMRU_Nesting()
        {
            // scan over 10 elements
            for (int i = 1; i <= 10; i++)
            {
                // Writes all ten keys, slot i-1 to key i, so the packing done at load time
                // renumbers the entries. A null array, a null slot or an empty slot is passed as a
                // null value.
                mCadIni[0].IniWriteValueString(
                                                Constants.SECTION_FILES, Constants.MRUNEST + i.ToString(), 
                                                ((mNestingMRU == null)||(string.IsNullOrEmpty(mNestingMRU[i - 1])) ? null : mNestingMRU[i - 1]));
            }
        }
       
        #endregion

        /// <summary>
        /// funzione di inizializzazione dati dal nesting
        /// </summary>
        internal static int SistemaNesting_Wescluded()
        {
            // esclusivamente su alcuni codoci di lavorazione
            nNest_Exclusion.unit = mSettingInch;
            // This is the main tool diameter left by the last NestingTecnology run. It is 0.0 if
            // no technology was found.
            nNest_Exclusion.valInner = mNest_TecnoFi; // fi
            // In inch mode the over-cut is divided by 25.4, e.g. 5 becomes about 0.197. In mm mode
            // it is copied unchanged.
            nNest_Exclusion.valZout = mNest_CutZover * ((mSettingInch == 1) ? 1 / 25.4 : 1);
            // The reduced settings are reset, then mirror the label, unit, diameter and Z of the
            // main settings. The code list is not copied into them.
            nNestRed_Exclusion.Initialize();
            nNestRed_Exclusion.copLabel = nNest_Exclusion.copLabel;           // copia label da precedente settaggio
            nNestRed_Exclusion.unit = nNest_Exclusion.unit;
            nNestRed_Exclusion.valInner = nNest_Exclusion.valInner; // fi
            nNestRed_Exclusion.valZout = nNest_Exclusion.valZout;

            // With no code list there is nothing to filter. The method returns 0 and leaves
            // stCodes empty.
            if (string.IsNullOrEmpty(nNest_Exclusion.stCodes))
                return 0;

            // The delimiter is added at both ends so each code can be matched as
            // delimiter+code+delimiter. This way a code such as 12 cannot match inside 112.
            string strCodes = Constants.CHR_CURSORE + nNest_Exclusion.stCodes + Constants.CHR_CURSORE;
            // reset
            nNest_Exclusion.stCodes = string.Empty;

            // Works are fetched by 1-based index, cast to short.
            int nCountWorks = (int)mCadWorks.CountWorks;
            int j = 0;
            for (int i = 1; i <= nCountWorks; i++)
            {
                // The shared mCadWork is overwritten for each work and still holds the last work
                // after the loop. SistemaNesting_Wvalidate reads it from there.
                mCadWork = mCadWorks.GetWork((short)i); // leggo il mio work
                if (SistemaNesting_Wvalidate())
                {
                    // A listed code that belongs to no valid work is dropped from the rebuilt
                    // list. A valid work whose code is not listed is skipped.
                    if (strCodes.IndexOf(Constants.CHR_CURSORE + mCadWork.Codice.ToString() + Constants.CHR_CURSORE) < 0)
                        continue;
                    // Each kept code is appended followed by the delimiter. If two valid works
                    // share a code, the code is appended twice and both are counted, so the result
                    // counts works, not distinct codes.
                    nNest_Exclusion.stCodes += mCadWork.Codice.ToString() + Constants.CHR_CURSORE;
                    j++;
                }
            }

            // The count of valid works whose code was in the original list.
            return j;
        }

        /// <summary>
        /// Alcune condizioni di controllo work con tipi particolari di codice
        /// </summary>
        /// <returns></returns>
        internal static bool SistemaNesting_Wvalidate()
        {
            // Tests the shared mCadWork, not a parameter, so the caller must set it first.
            if (mCadWork == null)
                return false;

            // Only editable works pass.
            if (mCadWork.Abilita != enKindWnd.WND_EDITABLE)
                return false;

            // Works carrying any of the three special codes in mCopLABEL, mCopSUBNEST or
            // mCopCUTRECT are rejected whatever their other fields hold.
            if ((mCadWork.Codice == mCopLABEL) || (mCadWork.Codice == mCopSUBNEST) || (mCadWork.Codice == mCopCUTRECT))
                return false;
            if (mCadWork.Tipo == enTipoLav.MODIFICA)
            {
                // A modification work passes only if the flags of its axes field contain 'E'.
                // Upper-casing first makes a lowercase 'e' count too. Empty flags reject the work.
                string strFLags = mCadWork.FieldLimitaApplicaGeo(Constants.CNST_AXES).ToUpperInvariant();
                if ((string.IsNullOrEmpty(strFLags))||(strFLags.IndexOf('E') < 0))
                    return false;
            }
            else
            {
                // Every other type must have its code accepted by IsInRange against 1 and 1000,
                // with both boolean flags set.
                if (!IsInRange((int)mCadWork.Codice, 1, 1000, true, true))
                    return false;
            }
            // A negative ReadAuxNWork(1) result rejects the work. This check runs only after the
            // cheaper field checks.
            if (mCadWork.ReadAuxNWork(1) < 0)
                return false;
            
            return true;
        }
        /// <summary>
        /// Aggiornamento del tool
        /// </summary>
        /// <param name="bForce"></param>
        /// <param name="bOnlyInvalid"></param>
        /// <returns></returns>
        internal static bool NestingTecnology(bool bForce, bool bOnlyInvalid = false)
        {
            // se tecno caricato e non cambiata
            if (!bOnlyInvalid)
            {
                // The revision check runs unless the call is only invalidating. A last-seen
                // revision of 0, or one that differs from mCadTecno, reloads the parameters and
                // clears bEnable. That forces the rebuild below even when bForce is false.
                if (mCadTecno != null)
                {
                    if ((mNest_LastRelTecno == 0) || (mCadTecno.LeggiRelTecno() != mNest_LastRelTecno))
                    {
                        mCadTecno.UpdatePar();
                        mNest_LastRelTecno = mCadTecno.LeggiRelTecno();
                        mNest_Tecno.bEnable = 0;
                    }
                }
            }
            // A still-valid cached result is reused. Returning false means nothing was rebuilt.
            if ((mNest_Tecno.bEnable > 0) && (!bForce) && (!bOnlyInvalid))
                return false;
            // azzera flag
            mNest_Tecno.bEnable = 0;
            // All three slots are cleared so a failed lookup leaves them disabled. nAuxFree works
            // as bits: 1 for parameter 8180, 2 for 8185, so 3 means both were found.
            mNest_Tecno.nAuxFree = 0;
            mNest_CutSmallTecno.bEnable = 0;    // inizializzazione a vuoto
            mNest_CutSmallTecno.nAuxFree = 0;
            mNest_ShapeTecno.bEnable = 0;        // inizializzazione a vuoto
            mNest_ShapeTecno.nAuxFree = 0;
            // With bOnlyInvalid the slots are only marked invalid, and the next normal call
            // rebuilds them.
            if (bOnlyInvalid)
                return false;
            // parte inizializzazione
            int h0 = 0;
            int v0 = 0;
            CAD_PNT3D dimPezzo = default(CAD_PNT3D);
            PieceOnePar par = default(PieceOnePar);

            // Tool fields are zeroed so a failed lookup leaves zeros. SistemaNesting_Wescluded
            // then copies 0 as the diameter.
            mNest_TecMac = 0;                 // macchina
            mNest_TecGrp = 0;                 // gruppo
            mNest_TecSubGrp = 0;              // subgruppo
            mNest_TecTool = 0;                // toolcode
            mNest_TipoTool = 0;             // tipo tool
            mNest_TecnoFi = 0.0;            // fi tool principale
            mNest_RPMTool = 0;             // RPM
            mNest_FeedIN = 0.0;             // feedIN
            short j = 0;
            // tecnologia settata in setup
            if (!string.IsNullOrEmpty(mNest_TecnoName))
            {
                // First source is the technology named in setup. A negative h0 means it is not in
                // mCopSetupGlobal, and j serves as the found flag.
                h0 = GlobalTecnoIdx(mNest_TecnoName);             // ritorna index di tecono in array
                if (h0 >= 0)
                    j = 1;
            }
            if (j > 0)
            {
                // Opens a scratch one-piece file from the mm or inch template, matching the
                // setting. j is reused for the return code, and 0 is the success value tested
                // below.
                j = mAuxPiece.FileNew(Constants.CNST_NEWFILE_1PIECE + ((mSettingInch == 0) ?
                     Constants.CNST_1PIECE_MM_TPZ : Constants.CNST_1PIECE_INCH_TPZ));
                if (j == 0)
                {
                    mAuxPiece.ActiveSideEx(1, 0);
                    mAuxPiece.GetTecnoCode(
                                        mCopSetupGlobal[h0].nCode,
                                        mCopSetupGlobal[h0].stParams,
                                        1,
                                        1,
                                        ref CommonSet.actTecnoMode,
                                        ref mNest_TecMac,
                                        ref mNest_TecGrp,
                                        ref mNest_TecSubGrp,
                                        ref mNest_TecTool,
                                        ref mNest_TecnoFi);
                    // The technology is accepted only if it names a subgroup or a tool and its
                    // diameter exceeds ten times EpsilonQuota for the setting's units. A zero
                    // diameter is rejected.
                    if ((mNest_TecSubGrp > 0) || (mNest_TecTool > 0))
                    {
                        // trovata tecnologia
                        if (mNest_TecnoFi > 10 * EpsilonQuota((short)mSettingInch))
                        {
                            // bEnable 1 marks a technology taken from the setup list; 2 marks one
                            // taken from the material piece below.
                            mNest_Tecno.bEnable = 1;
                            mNest_Tecno.nCode = mCopSetupGlobal[h0].nCode;
                            mNest_Tecno.stName = mCopSetupGlobal[h0].stName;
                            mNest_Tecno.stParams = mCopSetupGlobal[h0].stParams;
                            mNest_Tecno.stParamsNamed = string.Empty;
                            // Builds the named-parameter form. The unit argument is 1 in mm mode
                            // and 0 in inch mode.
                            mAuxPiece.ConvTecnoCode(
                                                mCopSetupGlobal[h0].nCode,
                                                mCopSetupGlobal[h0].stParams,
                                                1,
                                                (short)((mSettingInch == 0) ? 1 : 0),
                                                ref mNest_Tecno.stParamsNamed);
                            mNest_Tecno.stProps = mCopSetupGlobal[h0].GetProperty(true, Constants.OPCFGTECNO_INTESTAZIONE);
                            // FiTool is kept in mm: an inch setting with a diameter of 0.25 gives
                            // 6.35.
                            m_CadNesting.Square.FiTool = mNest_TecnoFi * ((mSettingInch == 0) ? 1.0 : 25.4);

                            // recupero aux libero
                            j = 0;
                            // j is cleared before each lookup, and a non-zero value after
                            // SbufToOneField counts as the custom aux tag being present in the
                            // parameters.
                            CadStr.SbufToOneField(
                                            mCopSetupGlobal[h0].stParams,
                                            Constants.CNST_TAG_CUSTOMAUX + 8180.ToString(), Constants.PAR_SEP, ref j);
                            if (j > 0)
                                mNest_Tecno.nAuxFree = 1;
                            // recupero aux libero 2
                            j = 0;
                            CadStr.SbufToOneField(
                                            mCopSetupGlobal[h0].stParams,
                                            Constants.CNST_TAG_CUSTOMAUX + 8185.ToString(), Constants.PAR_SEP, ref j);
                            if (j > 0)
                                mNest_Tecno.nAuxFree += 2;
                        }
                    }                      
                }
            }

            // The second source is tried only when the setup technology was not accepted.
            if (mNest_Tecno.bEnable == 0)
            {
                // pezzo di sviluppo solo se non caricata tecnologia via config
                string stFilename = mCadSystem.GetDirCadCstConfig() + Constants.CNST_POINTED_ENGMAT;
                // A missing file yields -1, so FileLoad is not called and the block is skipped.
                j = (short)(System.IO.File.Exists(stFilename) ? mAuxPiece.FileLoad(stFilename, Constants.FILERTLOAD_TIPOMATERIALE) : -1);
                if (j == 0)
                {
                    // LavsCount for side 1 must be positive and must return a positive h0. This
                    // overwrites the h0 index.
                    if ((mAuxPiece.LavsCount(1, ref h0, ref v0) > 0) && (h0 > 0))
                    {
                        // ok trovata tecnologia
                        mAuxPiece.GetDims(ref j, ref dimPezzo.x, ref dimPezzo.y, ref dimPezzo.z);
                        mAuxPiece.ActiveSideEx(1, 0);
                        mAuxPiece.ActualLav(Constants.CNST_POSLAV_INI, 1, false, ref stcActualLine);
                        // The first operation must have fieldC 0 and be a TECNO line. Its
                        // description must match neither reserved description constant; the
                        // comparison ignores case.
                        if ((stcActualLine.fieldC == 0) && (stcActualLine.nTipo == enTipoLav.TECNO) &&
                            (String.Compare(stcActualLine.stDescr, Constants.CNST_DESCR_COST01, true) != 0) &&
                            (String.Compare(stcActualLine.stDescr, Constants.CNST_DESCR_COST03, true) != 0))
                        {
                            mNest_Tecno.nCode = stcActualLine.nCode;
                            // Fills the parameters and properties of the operation. The properties
                            // are then replaced by the GetProperty header result.
                            mAuxPiece.DataFromLav(0x03, ref mNest_Tecno.stParams, ref mNest_Tecno.stProps);
                            mNest_Tecno.stParamsNamed = mNest_Tecno.stParams;
                            mNest_Tecno.stProps = mNest_Tecno.GetProperty(true, Constants.OPCFGTECNO_INTESTAZIONE);
                            // stFilename is reused as the output buffer. If the piece units equal
                            // the setting, the converted text becomes stParamsNamed. Otherwise it
                            // replaces stParams, and stParamsNamed keeps the raw text.
                            mAuxPiece.ConvTecnoCode(mNest_Tecno.nCode, mNest_Tecno.stParams,
                                                        1, (byte)((j == 0) ? 1 : 0),
                                                        ref stFilename);
                            if (j == mSettingInch)
                                mNest_Tecno.stParamsNamed = stFilename;
                            else
                                mNest_Tecno.stParams = stFilename;
                            // tool da analizzare
                            double h1 = 0;
                            // Reads the tool data of the current operation. h1 receives an extra
                            // value that is not used afterwards.
                            CommonSet.actIsTecno = mAuxPiece.GetTecnoLav(
                                                                ref CommonSet.actTecnoMode,
                                                                ref mNest_TecMac,
                                                                ref mNest_TecGrp,
                                                                ref mNest_TecSubGrp,
                                                                ref mNest_TecTool,
                                                                ref mNest_TecnoFi,
                                                                ref h1);
                            if ((mNest_TecSubGrp > 0)||(mNest_TecTool > 0))
                            {
                                // The threshold here uses the piece's units j, not the setting's
                                // units.
                                if (mNest_TecnoFi > 10 * EpsilonQuota(j))
                                {
                                    // dimensione fi del tool
                                    m_CadNesting.Square.FiTool = mNest_TecnoFi * ((j == 0) ? 1.0 : 25.4);
                                    mNest_Tecno.bEnable = 2;
                                    // recupero del parametro 1001 per il tipo di tool
                                    par.nID = 1001;
                                    if ((mAuxPiece.GetParLav(ref par) == 0) &&
                                            (IntValue(par.numValue) != 0))
                                        mNest_TipoTool = (int)IntValue(par.numValue);
                                    // parametro Feed IN
                                    par.nID = GetTecnoParam(mNest_Tecno.nCode, Constants.CNST_KTO_FEEDIN);
                                    if ((par.nID > 0) &&
                                        (mAuxPiece.GetParLav(ref par) == 0) && (!string.IsNullOrEmpty(par.stData)))
                                    {
                                        mNest_FeedIN = par.numValue;
                                        // se tecnologia in formato inch converto
                                        if (j > 0)
                                            mNest_FeedIN = CommonSet.ConvertiFeed(par.numValue, 1, 0);
                                    }
                                    // parametro RPM
                                    par.nID = GetTecnoParam(mNest_Tecno.nCode, Constants.CNST_KTO_RPM);
                                    if ((par.nID > 0) &&
                                        (mAuxPiece.GetParLav(ref par) == 0) && (!string.IsNullOrEmpty(par.stData)) && (IntValue(par.numValue) != 0))
                                        mNest_RPMTool = (int)IntValue(par.numValue);

                                    // recupero aux libero
                                    par.nID = 8180;
                                    if ((mAuxPiece.GetParLav(ref par) == 0) && (IntValue(par.numValue) > 0))
                                        mNest_Tecno.nAuxFree = 1;
                                    // recupero aux libero 2
                                    par.nID = 8185;
                                    if ((mAuxPiece.GetParLav(ref par) == 0) && (IntValue(par.numValue) > 0))
                                        mNest_Tecno.nAuxFree += 2;
                                }
                            }
                        }
                    }
                }
            }
            // The secondary technologies are looked up only when a main technology exists.
            if (mNest_Tecno.bEnable > 0)
            {
                // qui tecnologia trovata
                // vediamo se presente tool di sgrossatura
                // inizializzazione default
                int h1 = 0;
                int v1 = 0;
                int h2 = 0;
                int v2 = 0;
                int v3 = 0;
                // inizio seconda inizializzazione con puntatot a pezzo gia creato
                j = 0;
                if (!string.IsNullOrEmpty(mNest_CutSmallName))
                {
                    // A cut-small name equal to the main name (case-sensitive) is skipped. The
                    // fallback after FileClose then copies the main technology into it.
                    if ((!string.IsNullOrEmpty(mNest_TecnoName))&&(String.Compare(mNest_TecnoName, mNest_CutSmallName) == 0))
                    {
                        // stessa tecnologia quindi skip pezzo
                    }
                    else
                    {
                        h0 = GlobalTecnoIdx(mNest_CutSmallName);             // ritorna index di tecono in array
                        if (h0 >= 0)
                            j = 1;
                    }
                }
                if (j > 0)
                {
                    // A new scratch piece replaces the one used for the main lookup.
                    j = mAuxPiece.FileNew(Constants.CNST_NEWFILE_1PIECE + ((mSettingInch == 0) ?
                      Constants.CNST_1PIECE_MM_TPZ : Constants.CNST_1PIECE_INCH_TPZ));
                    if (j == 0)
                    {
                        mAuxPiece.ActiveSideEx(1, 0);
                        mNest_CutSmallFi = 0;
                        mAuxPiece.GetTecnoCode(
                                                mCopSetupGlobal[h0].nCode,
                                                mCopSetupGlobal[h0].stParams,
                                                1,
                                                1,
                                                ref h1, ref v1, ref h2, ref v2, ref v3, ref mNest_CutSmallFi);
                        // Needs a positive v2 or v3, in the same way the main lookup needs a
                        // subgroup or a tool.
                        if ((v2 > 0)||(v3 > 0))
                        {
                            // The cut-small tool may not be wider than the main tool. With a main
                            // diameter of 10, a value of 12 is rejected and 6 is accepted,
                            // provided it is above the epsilon threshold.
                            if ((mNest_CutSmallFi <= mNest_TecnoFi)&&
                                (mNest_CutSmallFi > 10 * EpsilonQuota((short)mSettingInch)))
                            {
                                mNest_CutSmallTecno.bEnable = 1;
                                mNest_CutSmallTecno.nCode = mCopSetupGlobal[h0].nCode;
                                mNest_CutSmallTecno.stName = mCopSetupGlobal[h0].stName;
                                mNest_CutSmallTecno.stParams = mCopSetupGlobal[h0].stParams;
                                mNest_CutSmallTecno.stParamsNamed = string.Empty;
                                mAuxPiece.ConvTecnoCode(
                                                    mCopSetupGlobal[h0].nCode,
                                                    mCopSetupGlobal[h0].stParams,
                                                    1,
                                                    (short)((mSettingInch == 0) ? 1 : 0),
                                                    ref mNest_CutSmallTecno.stParamsNamed);
                                mNest_CutSmallTecno.stProps = mCopSetupGlobal[h0].GetProperty(true, Constants.OPCFGTECNO_INTESTAZIONE);
                                // recupero aux libero
                                j = 0;
                                CadStr.SbufToOneField(
                                                mCopSetupGlobal[h0].stParams,
                                                Constants.CNST_TAG_CUSTOMAUX + 8180.ToString(), Constants.PAR_SEP, ref j);
                                if (j > 0)
                                    mNest_CutSmallTecno.nAuxFree = 1;
                                // recupero aux libero 2
                                j = 0;
                                CadStr.SbufToOneField(
                                                mCopSetupGlobal[h0].stParams,
                                                Constants.CNST_TAG_CUSTOMAUX + 8185.ToString(), Constants.PAR_SEP, ref j);
                                if (j > 0)
                                    mNest_CutSmallTecno.nAuxFree += 2;
                            }
                        }
                        // On rejection the diameter is zeroed so the probed value does not remain.
                        if (mNest_CutSmallTecno.bEnable == 0)
                            mNest_CutSmallFi = 0;
                    }
                }
                j = 0;
                if (!string.IsNullOrEmpty(mNest_ShapeTecnoName))
                {
                    if ((!string.IsNullOrEmpty(mNest_TecnoName)) && (String.Compare(mNest_TecnoName, mNest_ShapeTecnoName) == 0))
                    {
                        // stessa tecnologia quindi skip pezzo
                    }
                    else
                    {
                        h0 = GlobalTecnoIdx(mNest_ShapeTecnoName);             // ritorna index di tecono in array
                        if (h0 >= 0)
                            j = 1;
                    }
                }
                if (j > 0)
                {
                    j = mAuxPiece.FileNew(Constants.CNST_NEWFILE_1PIECE + ((mSettingInch == 0) ?
                      Constants.CNST_1PIECE_MM_TPZ : Constants.CNST_1PIECE_INCH_TPZ));
                    if (j == 0)
                    {
                        mAuxPiece.ActiveSideEx(1, 0);
                        mNest_ShapeTecnoFi = 0;
                        mAuxPiece.GetTecnoCode(
                                                mCopSetupGlobal[h0].nCode,
                                                mCopSetupGlobal[h0].stParams,
                                                1,
                                                1,
                                                ref h1, ref v1, ref h2, ref v2, ref v3, ref mNest_ShapeTecnoFi);
                        if ((v2 > 0) || (v3 > 0))
                        {
                            // The shape tool has no size limit relative to the main tool; only the
                            // epsilon threshold applies.
                            if (mNest_ShapeTecnoFi > 10 * EpsilonQuota((short)mSettingInch))
                            {
                                mNest_ShapeTecno.bEnable = 1;
                                mNest_ShapeTecno.nCode = mCopSetupGlobal[h0].nCode;
                                mNest_ShapeTecno.stName = mCopSetupGlobal[h0].stName;
                                mNest_ShapeTecno.stParams = mCopSetupGlobal[h0].stParams;
                                mNest_ShapeTecno.stParamsNamed = string.Empty;
                                mAuxPiece.ConvTecnoCode(
                                                    mCopSetupGlobal[h0].nCode,
                                                    mCopSetupGlobal[h0].stParams,
                                                    1,
                                                    (short)((mSettingInch == 0) ? 1 : 0),
                                                    ref mNest_ShapeTecno.stParamsNamed);
                                mNest_ShapeTecno.stProps = mCopSetupGlobal[h0].GetProperty(true, Constants.OPCFGTECNO_INTESTAZIONE);
                                // recupero aux libero
                                j = 0;
                                CadStr.SbufToOneField(
                                                mCopSetupGlobal[h0].stParams,
                                                Constants.CNST_TAG_CUSTOMAUX + 8180.ToString(), Constants.PAR_SEP, ref j);
                                if (j > 0)
                                    mNest_ShapeTecno.nAuxFree = 1;
                                // recupero aux libero 2
                                j = 0;
                                CadStr.SbufToOneField(
                                                mCopSetupGlobal[h0].stParams,
                                                Constants.CNST_TAG_CUSTOMAUX + 8185.ToString(), Constants.PAR_SEP, ref j);
                                if (j > 0)
                                    mNest_ShapeTecno.nAuxFree += 2;
                            }
                        }
                        if (mNest_ShapeTecno.bEnable == 0)
                            mNest_ShapeTecnoFi = 0;
                    }
                }
            }
            // Runs on every path that reaches here, including when no scratch file was opened.
            mAuxPiece.FileClose();

            // A secondary slot left unset inherits the main technology and its diameter. Its
            // bEnable is then forced back to 0, so callers can tell an inherited technology from a
            // configured one.
            if (mNest_Tecno.bEnable > 0)
            {
                // se non settata cutsmall o shapetecno
                if (mNest_ShapeTecno.bEnable == 0)
                {
                    mNest_ShapeTecnoFi = mNest_TecnoFi;
                    mNest_ShapeTecno.Initialize(mNest_Tecno);
                    mNest_ShapeTecno.bEnable = 0;
                }
                if (mNest_CutSmallTecno.bEnable == 0)
                {
                    mNest_CutSmallFi = mNest_TecnoFi;
                    mNest_CutSmallTecno.Initialize(mNest_Tecno);
                    mNest_CutSmallTecno.bEnable = 0;
                }
            }
            
            // True only means the lookup ran, not that a technology was found. Callers check
            // mNest_Tecno.bEnable for that.
            return true;
        }
        /// <summary>
        /// Funzione di EXPORT sia testuallie che di commands
        /// </summary>
        /// <param name="bUse"></param>
        /// <returns></returns>
        internal static int NestingExport(bool bUse = false)
        {
            // check in caso di richiesta da work
            if (!LeggiChiave(null, true, false, true))
                return -1;                        // verifica licenza

            // bUse true skips the active-nesting and auto-export checks. The license check above
            // applies in every case. -1 cannot be told apart from having no matching entry.
            if (!bUse)
            {
                if ((!IsActiveNesting(true)) || (!bNest_TcnExport)) 
                    return -1; //export automatico disabilitato
            }
            int nIdx = -1;
            // The first enabled command entry marked mOnNesting wins at once; otherwise the first
            // one marked mOnSave is used. Example: entry 0 OnSave and entry 2 OnNesting returns 2.
            // With only entries 0 and 3 marked OnSave, it returns 0.
            for (int j = 0; j < (int)SETEXPORT.MAX; j++)
            {
                if ((mArrExport[j].bEnable) && (mArrExport[j].bIsCommand))
                {
                    if (mArrExport[j].mOnNesting)
                    {
                        nIdx = j;
                        break;
                    }
                    if ((mArrExport[j].mOnSave) && (nIdx < 0))
                        nIdx = j;
                }
            }
            // The result is an index into mArrExport, or -1 when nothing matched.
            return nIdx;
        }
    }
}
