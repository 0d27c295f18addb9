/*
 * Reads the program's license state from a hardware key or from a key-code file next to the
 * executable, and keeps it in shared static fields of CommonSet that the edition and feature
 * checks below answer from. The private LeggiChiave does the work: with bReadHw it resets and
 * rebuilds edition flags, the ambient mode, the three feature masks mKeyHight1..3 and the re-check
 * timeout, and without it it only re-confirms that a key is present. The public LeggiChiave
 * overload puts a cached result and a tick-count timer in front of that worker. ScriviChiave
 * writes the key-code file and can then force a full read. The Is*, Can* and GetActiveTypeNest
 * checks combine mKeyHight2 bits with the demo, off-line and configuration fields, so their
 * answers depend on a full read having filled those fields.
 */
using System;
using System.Windows.Forms;
using System.IO;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        #region FUNZIONI PUBBLICHE

        /// <summary>
        /// Overload for callers that do not need the two ref outputs: it passes local flags to the
        /// full FileIniFromProfile and ignores whatever that call sets in them.
        /// </summary>
        internal static int FileIniFromProfile(int prgKey, int prgKeyEnd,
                                               string bsUpdProg = "", bool bUseExt = false, bool bStoreMat = false, bool bReadAux = false)
        {
            bool bSavedProj = false;
            bool bError = false;

            return FileIniFromProfile(prgKey, prgKeyEnd, bsUpdProg, bUseExt, bStoreMat, bReadAux, ref bSavedProj, ref bError);
        }


        /// <summary>
        /// Returns true when a key source is found (hardware key or key-code file) and false
        /// otherwise. Only a call with bReadHw true rewrites the edition, ambient, feature-mask and
        /// timeout fields; a quick call mostly updates mIsChiave.
        /// </summary>
        private static bool LeggiChiave(bool bReadHw = false)
        {
            // A quick call returns the cached success without querying anything when a key is
            // already marked present in a mode other than NO_MODE_KEY.
            if (!bReadHw
                && mIsChiave && mModeKey != (int)MODE_KEY.NO_MODE_KEY) return true;

            int nret = 0;
            int nType = 0;
            int nvalore = 0;
            string stret = string.Empty;
            string[] smat;
            long lcod;

            // A full read clears every derived flag and mask first, so a failed read cannot leave
            // an earlier edition, demo state or feature bit behind.
            if (bReadHw)
            {
                m_IsAccountPrinefen = false;
                mDemoTest = false;
                mIsChiave = false;
                mListChiave = string.Empty;
                mKeyHight1 = mKeyHight2 = mKeyHight3 = 0;
                // Lic.Environment caps the edition and is -1 when no ini object exists; the next
                // check turns any value outside 0..2 into -1, e.g. 5 becomes -1, which matches
                // none of the caps applied later.
                mHwLevel = (short)(mCadIni != null ? mCadIni[IdIniBase].IniReadValueLong($@"{StrPath}Ini", @"Lic.Environment", -1) : -1);
                mHwOffLine = (mCadIni != null ? mCadIni[IdIniBase].IniReadValueBool($@"{StrPath}Ini", @"Lic.Off-Line", false) : false);
                if (mHwLevel < 0 || mHwLevel > 2) mHwLevel = -1;
                // mIsChiave was just cleared, so this only needs both objects. A valid key-code
                // file sets nType to 1, or to 2 when IsFileKeyCode reports a master code; this
                // file source is used later if the hardware key fails.
                if (!mIsChiave && mCadSystem != null && mCadLic != null)
                {
                    string fil = mCadSystem.GetDirExe() + @"soloPmYDgpY7YIyr.ldk";
                    bool bIsMaster = false;
                    if (File.Exists(fil) && mCadLic.MagicNumber(LicenseLicenseKey))
                    {
                        if (mCadLic.IsFileKeyCode(fil, LicenseLicenseKey, (0), ref bIsMaster)) nType = bIsMaster ? (2) : (1);
                        // Switches the license object back to its other magic string after the
                        // file check, the same pairing that ScriviChiave uses around GetKeyCode.
                        mCadLic.MagicNumber(@"Prinefen Software");
                    }
                }
                mAmbientKey = (int)MODE_AMBIENT.NO_ENVIRONMENT;
                mEssentialCad = false;
                mEnOFFLine = false;
            }

            stret = string.Empty;
            smat = null;
            nvalore = (-1);
            // The hardware key is queried only when this code is positive and the key does not
            // report LicFake.
            lcod = CadTitkositott.PTYYY(RalneVo.GalriVia.ClassCC.SP);

            if (mCadKey != null && lcod > (0) && !mCadKey.LicFake)
            {
                // The reply is a semicolon-separated list; a full read asks for set "4" and a
                // quick read for set "2".
                if ((nvalore = mCadKey.ProductFeature(@"PlmC", (bReadHw ? @"4" : @"2"), lcod, ref stret)) >= (0) && !string.IsNullOrEmpty(stret))
                {
                    smat = stret.Split(new char[] { ';' });
                    if (smat != null)
                    {
                        // The status field is index 2 on a full read and index 1 on a quick read;
                        // it must be zero or less. A missing or unreadable field defaults to 1 and
                        // counts as failure.
                        if ((bReadHw && smat.Length > (2) && (CadType.CastToInt(smat[(2)], (1)) <= (0)))
                            || (!bReadHw && smat.Length > (1) && (CadType.CastToInt(smat[(1)], (1)) <= (0))))
                        {
                            // A quick read only needs a success, so nret becomes 1. A full read
                            // takes the level from field 0 and the ambient mode from field 1, and
                            // Lic.Essential in the ini forces ESSENTIAL_ALL.
                            if (bReadHw)
                            {
                                nret = CadType.CastToInt(smat[(0)], (-1));
                                mAmbientKey = CadType.CastToInt(smat[(1)], (0));
                                if (mCadIni != null && mCadIni[IdIniBase].IniReadValueBool($@"{StrPath}Ini", @"Lic.Essential", false))
                                    mAmbientKey = (int)MODE_AMBIENT.ESSENTIAL_ALL;
                                // Level 0 means essential and is raised to 1 so that it still
                                // counts as a key; a negative level becomes 0, which is no key.
                                if (nret == (0))
                                {
                                    mEssentialCad = true;
                                    nret++;
                                }
                                else if (nret < 0) nret = 0;
                                // In ESSENTIAL_ALL the file source is always dropped. If off-line
                                // use is not allowed, the key is dropped too, so the result is
                                // off-line mode instead of a licensed one.
                                if (mAmbientKey == (int)MODE_AMBIENT.ESSENTIAL_ALL && !mHwOffLine)
                                {
                                    nret = 0;
                                    nType = 0;
                                    mEnOFFLine = true;
                                }
                                else if (mAmbientKey == (int)MODE_AMBIENT.ESSENTIAL_ALL)
                                {
                                    nType = 0;
                                    mEnOFFLine = true;
                                }
                                // Lic.Environment caps the level: ESSENTIAL forces level 1 and
                                // marks essential, MAXIMUM lowers a non-essential key to 1, and
                                // EXTENDED lowers anything above 2 to 2, e.g. key level 3 becomes
                                // 2.
                                if (nret > (0) && mHwLevel == (int)MODE_ENVIRONMENT.ESSENTIAL)
                                {
                                    nret = 1;
                                    mEssentialCad = true;
                                }
                                else if (nret > (0) && mHwLevel == (int)MODE_ENVIRONMENT.MAXIMUM && !mEssentialCad) nret = 1;
                                else if (nret > 1 && mHwLevel == (int)MODE_ENVIRONMENT.EXTENDED) nret = 2;
                            }
                            else nret = 1;

                            // Jumps over the LicFake check below, since a real key has answered.
                            goto continua;
                        }
                    }
                    // On a full read a reply whose status field is positive marks the summary as
                    // EMR and leaves nret at 0, so only the file source can still grant a license.
                    if (smat != null && bReadHw)
                    {
                        if (smat.Length > (2) && (CadType.CastToInt(smat[(2)], (1)) > (0)))
                        {
                            mListChiave = @"EMR";
                            goto continua;
                        }
                    }
                }
            }

            if (mCadKey != null && mCadKey.LicFake)
                mListChiave = @"EMR";

            continua:
            if (nType > (0))
            {
                if (mCadKey != null && mCadKey.LicFake)
                    nType = 0;
                else if (!File.Exists(mCadSystem.GetDirExe() + @"MailSend.gTt")) nType = 0;
            }

            lcod = CadTitkositott.PTYYY(RalneVo.GalriVia.ClassCC.SP);
            // Feature masks are read only on a full read that has a working hardware key.
            if (bReadHw && nret > (0) && lcod > (0))
            {
                // Key type 1 returns fields 23, 24 and 25 as the three masks directly.
                // Lic.Plus1..3, when zero or more, are ANDed in, so the ini can only remove bits:
                // key mask 255 with Lic.Plus2 = 20 gives 20.
                if (mCadKey.ReadTypeKey(@"PlmC") == 1)
                {
                    mCadKey.ProductFeature(@"PlmC", @"" + 23 + @";" + 24 + @";" + 25, lcod, ref stret);
                    smat = (!string.IsNullOrEmpty(stret) ? stret.Split(new char[] { ';' }) : null);
                    if (smat != null)
                    {
                        if(smat.Length>(0)) mKeyHight1 = CadType.CastToInt(smat[(0)], (0));
                        if(smat.Length>(1)) mKeyHight2 = CadType.CastToInt(smat[(1)], (0));
                        if(smat.Length>(2)) mKeyHight3 = CadType.CastToInt(smat[(2)], (0));
                    }
                    nvalore = (int)mCadIni[IdIniBase].IniReadValueLong($@"{StrPath}Ini", @"Lic.Plus1", -1);
                    if (nvalore >= (0)) mKeyHight1 = (nvalore & mKeyHight1);
                    nvalore = (int)mCadIni[IdIniBase].IniReadValueLong($@"{StrPath}Ini", @"Lic.Plus2", -1);
                    if (nvalore >= (0)) mKeyHight2 = (nvalore & mKeyHight2);
                    nvalore = (int)mCadIni[IdIniBase].IniReadValueLong($@"{StrPath}Ini", @"Lic.Plus3", -1);
                    if (nvalore >= (0)) mKeyHight3 = (nvalore & mKeyHight3);
                }
                else
                {
                    // Other key types return an Ft2 list that needs at least nine fields and a
                    // status at index 2 of zero or less. The masks were zeroed at the start of the
                    // full read, so each += sets one bit. Example: fields 3 and 7 set give 8 + 32
                    // + 64 + 2 = 106.
                    mCadKey.ProductFeature(@"PlmC", @"Ft2", lcod, ref stret);
                    smat = (!string.IsNullOrEmpty(stret) ? stret.Split(new char[] { ';' }) : null);
                    if (smat != null && smat.Length > (8) && (CadType.CastToInt(smat[(2)], (1)) <= 0))
                    {
                        if (CadType.CastToInt(smat[(0)], (0)) > (0)) mKeyHight1++;
                        if (CadType.CastToInt(smat[(1)], (0)) > (0)) mKeyHight2 += (4);
                        if (CadType.CastToInt(smat[(3)], (0)) > (0)) mKeyHight2 += (8);
                        if (CadType.CastToInt(smat[(4)], (0)) > (0)) mKeyHight2 += (16);
                        if (CadType.CastToInt(smat[(3)], (0)) > (0) || CadType.CastToInt(smat[(5)], (0)) > (0)) mKeyHight2 += (32);
                        if (CadType.CastToInt(smat[(7)], (0)) > (0) || CadType.CastToInt(smat[(6)], (0)) > (0)) mKeyHight2 += (64);
                        if (CadType.CastToInt(smat[(7)], (0)) > (0)) mKeyHight2 += (2);
                        if (CadType.CastToInt(smat[(8)], (0)) > (0)) mKeyHight2 += (1);
                    }
                    else
                    {
                        // A short or failed Ft2 reply discards both the key and the file source,
                        // so the read ends unlicensed.
                        nret = (0);
                        nType = (0);
                    }
                    lcod = CadTitkositott.PTYYY(RalneVo.GalriVia.ClassCC.SP);
                    if (nret > (0) && lcod > (0))
                    {
                        // The Gst list maps fields 0 to 4 onto mKeyHight3 values 1, 2, 4, 8 and
                        // 32.
                        mCadKey.ProductFeature(@"PlmC", @"Gst", lcod, ref stret);
                        smat = (!string.IsNullOrEmpty(stret) ? stret.Split(new char[] { ';' }) : null);
                        if (smat != null && smat.Length > (4))
                        {
                            if (CadType.CastToInt(smat[(0)], (0)) > (0)) mKeyHight3++;
                            if (CadType.CastToInt(smat[(1)], (0)) > (0)) mKeyHight3 += (2);
                            if (CadType.CastToInt(smat[(2)], (0)) > (0)) mKeyHight3 += (4);
                            if (CadType.CastToInt(smat[(3)], (0)) > (0)) mKeyHight3 += (8);
                            if (CadType.CastToInt(smat[(4)], (0)) > (0)) mKeyHight3 += (32);
                        }
                    }
                }
                // The timer in the public LeggiChiave waits 300000 ms between reads only for a
                // working key of type 2, and 120000 ms otherwise.
                mKeyHWTimeout = (nret == (0) || mCadKey.ReadTypeKey(@"PlmC") != 2
                                     ? (120000)
                                     : (300000));
            }
            // Success from the hardware key. On a quick read only mIsChiave is set; the edition
            // flags stay as the last full read left them.
            if (nret > (0))
            {
                mIsChiave = true;
                if (bReadHw)
                {
                    // Level 3 is enterprise, and every level except 1 counts as high, so both 2
                    // and 3 are high editions.
                    mEnterpriseCad = (nret == (3));
                    mEnHighCad = (nret != (1));
                    mModeKey = (int)MODE_KEY.ACTIVE_KEY;
                    if (m_IsAccountPrinefen) mListChiave = @"X/A | ";
                    // mListChiave is a readable summary: one edition letter, then a suffix chosen
                    // by the ambient mode.
                    if (mEnterpriseCad) mListChiave += @"E";
                    else if (mAmbientKey == (int)MODE_AMBIENT.ESSENTIAL_ALL)
                    {
                        if (mEnHighCad) mListChiave += @"P1 | A123";
                        else if (!mEssentialCad) mListChiave += @"F1 | A123";
                        else mListChiave += @"E1 | A123";
                    }
                    else if (mAmbientKey == (int)MODE_AMBIENT.FLAG_EVALUATE_ALL)
                    {
                        if (mEnHighCad) mListChiave += @"P | A%ENG";
                        else if (!mEssentialCad) mListChiave += @"F | A%ENG";
                        else mListChiave += @"E | A%ENG";
                    }
                    else
                    {
                        if (mEnHighCad) mListChiave += @"P";
                        else if (!mEssentialCad) mListChiave += @"F";
                        else mListChiave += @"E";
                    }
                    // Feature tags come from the same mKeyHight2 bits the checks below test: 4
                    // gives T, 8 gives N, 16 gives CCN, 8 or 32 gives CC, 2 or 64 gives NC, and 2
                    // also gives F.
                    if ((mKeyHight2 & (1 << 2)) != 0) mListChiave += @"T";
                    if ((mKeyHight2 & (1 << 3)) != 0) mListChiave += @"N";
                    if ((mKeyHight2 & (1 << 4)) != 0) mListChiave += @"CCN";
                    if ((mKeyHight2 & (1 << 3)) != 0 || (mKeyHight2 & (1 << 5)) != 0) mListChiave += @"CC";
                    if ((mKeyHight2 & (1 << 1)) != 0 || (mKeyHight2 & (1 << 6)) != 0) mListChiave += @"NC";
                    if ((mKeyHight2 & (1 << 1)) != 0) mListChiave += @"F";
                    // Bit 7 (value 128) grants the account flag, and only for the enterprise
                    // edition.
                    if (mEnterpriseCad && (mKeyHight2 & (1 << 7)) > (0))
                        m_IsAccountPrinefen = true;
                }
                return true;
            }
            else if (bReadHw && nType > (0) && mCadIni != null &&
                mCadIni[IdIniBase].IniReadValueBool($@"{StrPath}Ini", @"Lic.Essential", false))
            {
                // No hardware key but a file key with Lic.Essential set: if off-line use is not
                // allowed, the file is dropped and off-line mode is flagged; otherwise the ambient
                // becomes ESSENTIAL_ALL.
                if (!mHwOffLine) { nType = 0; mEnOFFLine = true; }
                else mAmbientKey = (int)MODE_AMBIENT.ESSENTIAL_ALL;
            }
            // No source left. A full read clears the edition and enters demo mode, unless off-line
            // mode was triggered above.
            if (nType == (0))
            {
                mIsChiave = false;
                if (bReadHw)
                {
                    mEnterpriseCad = false;
                    mEnHighCad = false;
                    mModeKey = (int)MODE_KEY.NO_MODE_KEY;
                    mAmbientKey = (int)MODE_AMBIENT.NO_ENVIRONMENT;
                    if (!mEnOFFLine) mDemoTest = true;
                }
                return false;
            }
            // License from the key-code file (manager key): type 1 is standard and type 2 is
            // enterprise and high. Any Lic.Environment cap is then applied.
            mIsChiave = true;
            mModeKey = (int)MODE_KEY.MANAGER_KEY;
            mEnterpriseCad = (nType == (1) ? false : true);
            mEnHighCad = (nType == (1) ? false : true);
            mAmbientKey = (int)MODE_AMBIENT.NO_ENVIRONMENT;
            if (mHwLevel == (int)MODE_ENVIRONMENT.ESSENTIAL) { mEnterpriseCad = false; mEnHighCad = false; mEssentialCad = true; }
            else if (mEnHighCad && mHwLevel == (int)MODE_ENVIRONMENT.MAXIMUM) { mEnterpriseCad = false; mEnHighCad = false; }
            else if (mEnterpriseCad && mHwLevel == (int)MODE_ENVIRONMENT.EXTENDED) { mEnterpriseCad = false; }
            // High editions start with every feature bit set. Here Lic.Plus1..3 replace the masks
            // instead of ANDing them, e.g. Lic.Plus2 = 20 gives exactly 20.
            if (mEnHighCad) { mKeyHight1 = (255); mKeyHight2 = (255); mKeyHight3 = (255); }
            nret = (int)mCadIni[IdIniBase].IniReadValueLong($@"{StrPath}Ini", @"Lic.Plus1", -1);
            if (nret >= (0)) mKeyHight1 = nret;
            nret = (int)mCadIni[IdIniBase].IniReadValueLong($@"{StrPath}Ini", @"Lic.Plus2", -1);
            if (nret >= (0)) mKeyHight2 = nret;
            nret = (int)mCadIni[IdIniBase].IniReadValueLong($@"{StrPath}Ini", @"Lic.Plus3", -1);
            if (nret >= (0)) mKeyHight3 = nret;
            // Bit 7 (value 128) is kept only for enterprise. Masking with 127 also keeps
            // IsAccountPrinefen off for lower editions.
            if (!mEnterpriseCad) mKeyHight2 &= (127);
            // Same enterprise account rule as for the hardware key.
            if (mEnterpriseCad && (mKeyHight2 & (1 << 7)) > (0))
                m_IsAccountPrinefen = true;
            return true;
        }
        /// <summary>
        /// Gate for commands. Demo mode always passes. A key already present passes unless bLevel
        /// also needs a high edition. Otherwise a quick read is made, and failures can show message
        /// 142, or 159 when bLevel is set.
        /// </summary>
        internal static bool LeggiChiave(IWin32Window owner, bool bLevel, bool bVerbose, bool bTimer)
        {
            if (mDemoTest) return true;
            if (mIsChiave && mModeKey != (int)MODE_KEY.NO_MODE_KEY)
            {
                if (bLevel && !mEnHighCad) return false;
                return true;
            }
            if (bTimer)
            {
                // Environment.TickCount wraps to negative after about 24.9 days; if it is below
                // the stored time, the baseline resets so the difference stays meaningful.
                int nvet = Environment.TickCount;
                if (nvet < mKeyHWTimeLoc) mKeyHWTimeLoc = 0;
                // Inside the timeout, a key already marked present passes without touching the
                // hardware again.
                if ((nvet - mKeyHWTimeLoc) < mKeyHWTimeout && mIsChiave)
                {
                    if (!bLevel || mEnHighCad) return true;
                }
                // The baseline is moved to now before the read, so the next timed call within the
                // timeout skips the read.
                mKeyHWTimeLoc = nvet;
            }
            LeggiChiave();
            if (mIsChiave)
            {
                if (!bLevel || mEnHighCad) return true;
            }
            if (bVerbose) MessageShow(owner, LeggiMessaggio(!bLevel ? (142) : (159)), @"PlmC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// True when a key is present and either the account flag is set or the password level is
        /// above 2; with bHight it also needs a high edition.
        /// </summary>
        internal static bool IsAccountPrinefen(bool bHight = false)
        {
            if (!mIsChiave) return false;
            return ((m_IsAccountPrinefen || CurrentPasswordLevel > (2)) 
                && (!bHight || mEnHighCad));
        }
        /// <summary>
        /// A custom account needs a matched login, a high-edition key, password level 2 or more,
        /// optionally enterprise, and a ticket accepted by mCadPass for that login.
        /// </summary>
        internal static bool IsAccountCustom(bool bPsw = false, bool bEnterprise = false)
        {
            if (!mWorksMatch || string.IsNullOrEmpty(mWorksLogin)) return false;
            if (!mIsChiave || !mEnHighCad || CurrentPasswordLevel < (2))
                return false;
            if (bEnterprise && !mEnterpriseCad) return false;
            if (mCadPass == null) return false;
            if (!mCadPass.VerifyTicketForCurrentUser(mWorksLogin)) return false;
            // With bPsw, a stored password that is not remembered fails the check.
            if (bPsw && !string.IsNullOrEmpty(mWorksPsw) && !mMemoPassword) return false;

            return true;
        }

        /// <summary>
        /// Writes the key-code file that the full read later checks. Returns false when the objects
        /// are missing, the magic string is rejected or writing fails.
        /// </summary>
        internal static bool ScriviChiave(bool bLevel, bool reLoad)
        {
            if (mCadSystem == null || mCadLic == null) return false;
            // GetKeyCode runs only after MagicNumber accepts LicenseLicenseKey, and the other
            // magic string is set again right after it.
            if (!mCadLic.MagicNumber(LicenseLicenseKey)) return false;
            string sttemp = mCadLic.GetKeyCode(bLevel);
            mCadLic.MagicNumber(@"Prinefen Software");
            // Encoded with the same LicenseLicenseKey that the full read passes to IsFileKeyCode.
            sttemp = CadTitkositott.TitkoW(sttemp, LicenseLicenseKey, 0);
            string strfile = mCadSystem.GetDirExe() + @"soloPmYDgpY7YIyr.ldk";
            // The old file is removed first, so a failed write leaves no key-code file.
            CadUtily.EliminaFile(strfile);
            try
            {
                using (StreamWriter sw = File.CreateText(strfile))
                {
                    sw.WriteLine(sttemp);
                }
            }
            catch
            {
                return false;
            }
            // reLoad forces a full read. The demo flags are cleared only if that read finds a
            // license, and the method still returns true when it does not.
            if (reLoad)
            {
                mIsChiave = false;
                if (LeggiChiave(true))
                {
                    mDemoTest = false;
                    mDemoLic = false;
                }
            }
            return true;
        }

        /// <summary>
        /// True only in demo mode; with bVerbose it also shows warning 872, prefixed with the
        /// upper-cased command caption when bViewCommand is set.
        /// </summary>
        internal static bool RunDemo(IWin32Window owner = null, bool bVerbose = false, bool bViewCommand = false)
        {
            if (!mDemoTest) return false;
            if (bVerbose) MessageShow(owner, (bViewCommand ? m_stCommandCaption.ToUpperInvariant() + @" | " : @"") +
                LeggiMessaggio(872), @"PlmC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }
        /// <summary>
        /// Same pattern for off-line mode, with message 2.
        /// </summary>
        internal static bool RunOffLine(IWin32Window owner = null, bool bVerbose = false, bool bViewCommand = false)
        {
            if (!mEnOFFLine) return false;
            if (bVerbose) MessageShow(owner, (bViewCommand ? m_stCommandCaption.ToUpperInvariant() + @" | " : @"") +
                LeggiMessaggio(2), @"PlmC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// Empty unless demo or beta. Without a name, demo wins: it returns the demo tag, or the
        /// beta tag with a separator when only beta is active.
        /// </summary>
        internal static string TextDemoBeta(bool bAddName = false)
        {
            if (!mDemoTest && !mRunBeta) return (@"");
            if (!bAddName)
            {
                if (!mDemoTest) return (@"[BETA] | ");
                else return (@"[DEMO]");
            }
            else return (@" [") + (mDemoTest ? @"[DEMO]" : @"[BETA] | ");
        }
        #region Checking Level-Function
        /// <summary>
        /// Professional means a key with a high edition. A professional demo also counts, but only
        /// when bDemo allows demo.
        /// </summary>
        internal static bool IsLevelProfessional(bool bDemo = true)
        {
            if (mIsChiave && mEnHighCad) return true;
            else if (bDemo && mDemoTest && mDemoLevel == DILevelDemo.PROFESSIONAL_DEMO) return true;
            return false;
        }
        /// <summary>
        /// Essential comes from the key read; an essential demo counts only when bDemo allows it.
        /// </summary>
        internal static bool IsLevelEssential(bool bDemo = true)
        {
            if (mEssentialCad) return true;
            else if (bDemo && mDemoTest && mDemoLevel == DILevelDemo.ESSENTIAL_DEMO) return true;
            return false;
        }
        /// <summary>
        /// Never in off-line mode. It needs the master instance and mRequiredCode, and a slave also
        /// needs a real professional key, since demo is excluded here.
        /// </summary>
        internal static bool CanHandleWatcher(bool bSlave)
        {
            if (mEnOFFLine) return false;
            if (!MasterInstanceCAD(true) || !mRequiredCode) return false;
            if (!bSlave) return true;
            if (!IsLevelProfessional(false) || mCadSystem == null) return false;
            return true;
        }
        /// <summary>
        /// bhw is a real non-essential key, not in demo and not inside a watcher command. bOnlyHW
        /// returns just that. Otherwise settings must be enabled, no piece or nesting view may be
        /// open unless bOnlyView, and the password level must reach mLevelConfig.
        /// </summary>
        internal static bool CanChangeConfig(bool bOnlyHW = false, bool bOnlyView = false)
        {
            if (mEnOFFLine) return false;
            bool bhw = (!mDemoTest && !IsLevelEssential() && mIsChiave && !mWatcherCommand ? true : false);
            if (bOnlyHW || !bhw) return bhw;
            if (mSettingConfig == 0 || mCadSystem == null || !mRequiredCode) return false;
            if (!bOnlyView)
            {
                if (mCadPiece != null && mCadPiece.IsPiece) return false;
                if (mViewNesting) return false;
            }
            if (mLevelConfig != 0)
            {
                if (CurrentPasswordLevel < mLevelConfig) return false;
            }
            return true;
        }
        /// <summary>
        /// Needs professional level and feature bit 4 (value 16, the CCN tag). bOnlyHW stops after
        /// the license test; otherwise a model section or a nonzero mFieldE.nValMax is required.
        /// </summary>
        internal static bool IsActiveModel(bool bOnlyHW = false, bool bOnlySection = false)
        {
            if (!IsLevelProfessional() || (mKeyHight2 & Convert.ToInt32(Math.Pow(2,4)))==0) return false;
            if (bOnlyHW) return true;
            if (bOnlySection && !mEnSecModel) return false;
            if (!mEnSecModel && mFieldE.nValMax == 0) return false;
            return true;
        }
        internal static bool IsActiveModelSide()
        {
            if (!IsActiveModel(true)) return false;
            if (mFieldE.nValMax == 0) return false;
            return true;
        }
        /// <summary>
        /// True when the requested side and face match those stored in mPrgStructWRAP, and field E
        /// is in use.
        /// </summary>
        internal static bool IsFaceModelSide(Int16 nside, bool isFace0)
        {
            if (mFieldE.nValMax == 0 || nside < 0) return false;
            if (mPrgStructWRAP.bSide0 != isFace0) return false;
            if (mPrgStructWRAP.nSide != nside) return false;
            return true;
        }
        internal static bool IsActiveModelGeo()
        {
            if (!IsActiveModel(true)) return false;
            if (!mEnSecGeo || !mEnGeoModel) return false;
            return true;
        }
        /// <summary>
        /// Curves need bit 5 (32) or bit 3 (8), and bit 3 alone is what surfaces need, so a surface
        /// license also allows curves. An active surface setting also enables curves.
        /// </summary>
        internal static bool IsActiveGeoCurve(bool bOnlyHW=false)
        {
            if (!IsLevelProfessional()) return false;
            if (((mKeyHight2 & Convert.ToInt32(Math.Pow(2, 5))) == 0) && ((mKeyHight2 & Convert.ToInt32(Math.Pow(2, 3))) == 0)) return false;
            if (bOnlyHW) return true;
            if (mGeoCurva != 0 || mGeoSurface != 0) return true;
            return false;
        }
        internal static bool IsActiveGeoSurf(bool bOnlyHW = false)
        {
            if (!IsLevelProfessional()) return false;
            if ((mKeyHight2 & Convert.ToInt32(Math.Pow(2, 3))) == 0) return false;
            if (bOnlyHW) return true;
            if (mGeoSurface != 0) return true;
            return false;
        }
        internal static bool IsActiveNesting(bool bDemo = true)
        {
            return IsActiveNesting(false, bDemo);
        }
        /// <summary>
        /// Off-line mode always disables nesting. In demo with bDemo set, the license bits 64 or 2
        /// are not checked. Past bOnlyHW, nesting must be enabled and set up, and face 0 must be
        /// listed and not taken by custom geometry.
        /// </summary>
        internal static bool IsActiveNesting(bool bOnlyHW, bool bDemo)
        {
            if (mEnOFFLine) return false;
            if (!bDemo || !mDemoTest)
            {
                if (((mKeyHight2 & Convert.ToInt32(Math.Pow(2, 6))) == 0) && ((mKeyHight2 & Convert.ToInt32(Math.Pow(2, 1))) == 0)) return false;
            }
            if (bOnlyHW) return true;
            if (!mDemoTest && !mIsChiave) return false;
            if (!bNest_Enable) return false;
            if (m_CadNesting == null) return false;
            if (mCopSUBNEST == 0) return false;
            if (mCopCUTRECT == 0) return false;
            if (mEnSecSide0 && mEnF0_Sides == 0) return false;
            if (mStrFaces.IndexOf(@"0") < (0)) return false;
            if (mSysFaces == GEO_FACES.GEO_CUSTOM && mGeoFaces[0].nPnt0 > (0)) return false;
            return true;
        }
        /// <summary>
        /// Shaped nesting also needs bit 1 (value 2) and is refused for essential editions.
        /// </summary>
        internal static bool IsActiveNestingShape(bool bOnlyHW, bool bDemo)
        {
            if (!IsActiveNesting(bOnlyHW, bDemo)) return false;
            if (!bDemo || !mDemoTest)
            {
                if (((mKeyHight2 & Convert.ToInt32(Math.Pow(2, 1))) == 0)) return false;
            }
            if (IsLevelEssential(bDemo)) return false;
            return true;
        }
        /// <summary>
        /// Flip needs bit 0 (value 1) and face 1. bExcludeEn skips the user's bNest_Flip setting.
        /// </summary>
        internal static bool IsActiveNestingFlip(bool bOnlyHW = false, bool bDemo = true, bool bExcludeEn = false)
        {
            if (!bDemo || !mDemoTest)
            {
                if (((mKeyHight2 & 1) == 0)) return false;
            }
            if (bOnlyHW) return true;
            if (!mDemoTest && !mIsChiave) return false;
            if (!bExcludeEn && !bNest_Flip) return false;
            if (mStrFaces.IndexOf(@"1") < (0)) return false;
            if (mSysFaces == GEO_FACES.GEO_CUSTOM && mGeoFaces[1].nPnt0 > (0)) return false;
            return true;
        }
        /// <summary>
        /// Returns 0 (none) when nesting is off or the mask check fails. Shape is preferred, and
        /// its check always allows demo. Otherwise non-essential editions get rectangular nesting.
        /// </summary>
        internal static ClassSquare.TYPE_NEST GetActiveTypeNest(bool bDemo = true, bool bMaskTypes=false)
        {
            if (!IsActiveNesting(bDemo)) return (ClassSquare.TYPE_NEST)(0);
            if (bMaskTypes && !IsMaskTypeRow(false, false, true, true, false)) return (ClassSquare.TYPE_NEST)(0);
            if (IsActiveNestingShape(false, true)) return ClassSquare.TYPE_NEST.SHAPE;
            if (!IsLevelEssential(bDemo)) return ClassSquare.TYPE_NEST.RECTANGULAR;
            return (ClassSquare.TYPE_NEST)(0);
        }
        #endregion
        #endregion
    }
}
