/*
 * Rebuilds the piece objects `mCadPiece` and `mAuxPiece` from the static settings shared across
 * `CommonSet`, after checking the customer works licence. A macros-only call just reloads the
 * works database and closes the pieces again. A full call optionally rebuilds the technology
 * object, then the works database and activation flags. It then feeds `mCadPiece` a long series of
 * `Init*` calls, each taking a semicolon-separated key string, closes initialisation and rebuilds
 * the side setups. Last it configures the passive auxiliary piece and reloads the point grid.
 * `mCadIni[0]` is written only when this is the master CAD instance.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using RalneVo.SplashAbout.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadSquare;
using RalneVo.CadLabel;
using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    static partial class CommonSet
    {
        /// <summary>
        /// Inizializzazione classi pezzo in relazione a modello collegato 
        /// </summary>
        internal static void InitClassePezzo(bool bAppLoad, bool bSetAll, bool bSetMacros)
        {
            short nLev;
            int nI;
            // Computed once and reused below. It decides whether the works file path and the XML
            // ini are written back, and whether the piece is created as `Multi` or `Isolated`.
            bool bMaster = MasterInstanceCAD(false, false);
            // The macros-only reload happens only when `bAppLoad` and `bSetAll` are both false. In
            // that case the technology object, licence flags and piece settings are left as they
            // were, and the method returns early.
            if (!bAppLoad && !bSetAll && bSetMacros)
            {
                if (mCadPiece != null)
                    mCadPiece.FileClose();
                if (mAuxPiece != null)
                    mAuxPiece.FileClose();
                // Same `FileLoadDB` arguments as the full path below. Custom works (`mIs_Wcust`)
                // are passed as 1, otherwise 0.
                mCadWorks.FileLoadDB((short)CAD_DATABASES.CAD_MODELS, (short)(mIs_Wcust ? 1 : 0), (short)CAD_VALIDMACHINE.VALID_MACHINE, (short)CAD_GLOBALWORKING.CAD_GLOBALWORKINGMULTI);
                // Stores the path of the file just loaded under `XmlProperties/XmlWorksFile`, so
                // the ini reflects the reloaded database.
                if (bMaster)
                    mCadIni[0].IniWriteValueString("XmlProperties", "XmlWorksFile", mCadWorks.IniFileLoadDB);
                // Drops the reference to the current work, so nothing keeps pointing into the
                // database that was just reloaded.
                mCadWork = null;
                // Ends initialisation with `true`; the full path ends with `false` at the
                // `InitClose` call further down.
                if (mCadPiece != null)
                    mCadPiece.InitClose(true);
                if (mAuxPiece != null)
                    mAuxPiece.InitClose(true);
                if (bMaster)
                    mCadIni[0].IniXmlUpdate();
                return;
            }
            // On the full path both pieces are closed and reset before reconfiguration. Existing
            // instances are reused: `mCadPiece` is only created when null.
            if (mCadPiece != null)
            {
                mCadPiece.FileClose();
                mCadPiece.InitReset();
            }
            if (mAuxPiece != null)
            {
                mAuxPiece.FileClose();
                mAuxPiece.InitReset();
            }
            // The technology object is configured only on application load or set-all. Other calls
            // keep `mCadTecno` and `mTecnoLocal` as they are.
            if (bAppLoad || bSetAll)
            {
                ProgresStatusBar(bAppLoad, "CommonSet.InitClassePezzo.CadTecno", -1);
                // Starts false and becomes true only when the main technology command is unusable
                // (see below).
                mTecnoLocal = false;
                try
                {
                    // If construction throws, `mCadTecno` stays null and its configuration is
                    // skipped. It is still passed by `ref` to `InitEnviron` later.
                    if (mCadTecno == null)
                        mCadTecno = new RalneVo.CadTecno.v2.CadTecno(mClsTecno.stArgs);
                }
                catch
                {
                    mCadTecno = null;
                }
                if (mCadTecno != null)
                {
                    mCadTecno.IsTrace = mDebugTrace;
                    // After a machine change, the machine is named with an empty name and the main
                    // ini section.
                    if (bChangedMachine)
                        mCadTecno.NameMachine(string.Empty, sz_PrinefenIniMainSection);
                    // Four cases pick the `NameCommand` call. If both commands are enabled and
                    // non-empty, both are passed. If only the main one is, the two-argument form
                    // is used. If only the plane one is, the main command is sent as "" with the
                    // plane command. If neither is, only "" and the main args are sent. Example:
                    // main enabled with an empty command and plane enabled with a command selects
                    // the third case.
                    if (mClsTecno.bEnable && !string.IsNullOrEmpty(mClsTecno.stCommand) &&
                        mClsTecnoPlane.bEnable && !string.IsNullOrEmpty(mClsTecnoPlane.stCommand))
                    {
                        mCadTecno.NameCommand(mClsTecno.stCommand, mClsTecno.stArgs, mClsTecnoPlane.stCommand, mClsTecnoPlane.stArgs);
                    }
                    else
                    if (mClsTecno.bEnable && !string.IsNullOrEmpty(mClsTecno.stCommand))
                    {
                        mCadTecno.NameCommand(mClsTecno.stCommand, mClsTecno.stArgs);
                    }
                    else
                    if (mClsTecnoPlane.bEnable && !string.IsNullOrEmpty(mClsTecnoPlane.stCommand))
                    {
                        mCadTecno.NameCommand("", mClsTecno.stArgs, mClsTecnoPlane.stCommand, mClsTecnoPlane.stArgs);
                    }
                    else
                    {
                        mCadTecno.NameCommand("", mClsTecno.stArgs);
                    }
                    // Parameters are refreshed only after the command names are set.
                    mCadTecno.UpdatePar();
                    // This is the negation of the main-command test above, so it holds in the
                    // third and fourth cases. Local technology mode then also zeroes both
                    // attribute field selectors.
                    if (!mClsTecno.bEnable || string.IsNullOrEmpty(mClsTecno.stCommand))
                    {
                        mTecnoLocal = true;
                        m_enFieldATTR = 0;
                        m_enFieldATTRNAMED = 0;
                    }
                }
            }
            ProgresStatusBar(bAppLoad, "CommonSet.InitClassePezzo.CadWorks", -1);
            try
            {
                // Created only once. A failure leaves it null, so no database is loaded and no
                // verification runs.
                if (mCadWorks == null)
                    mCadWorks = new CadDBModel();
            }
            catch
            {
                mCadWorks = null;
            }
            // The credentials and the match flag are cleared on every call, so values from an
            // earlier call cannot survive a skipped or failed verification.
            mWorksMatch = false;
            mWorksLogin = string.Empty;
            mWorksPsw = string.Empty;
            mWorksCode = string.Empty;
            mMemoPassword = false;
            if (mCadWorks != null)
            {
                // With a changed machine, `Initialize` also receives an empty name and the main
                // ini section, matching the `NameMachine` call above.
                if (!bChangedMachine)
                    mCadWorks.Initialize(mCharSep, bChangedIni);
                else
                    mCadWorks.Initialize(string.Empty, sz_PrinefenIniMainSection, mCharSep, bChangedIni);
                mCadWorks.FileLoadDB((short)CAD_DATABASES.CAD_MODELS, (short)(mIs_Wcust ? 1 : 0), (short)CAD_VALIDMACHINE.VALID_MACHINE, (short)CAD_GLOBALWORKING.CAD_GLOBALWORKINGMULTI);
                if (bMaster)
                    mCadIni[0].IniWriteValueString("XmlProperties", "XmlWorksFile", mCadWorks.IniFileLoadDB);
                // Verification runs only for custom works with at least one work loaded.
                // `FileVerify` fills login, password and code through `ref`.
                if (mCadWorks.CountWorks > 0)
                {
                    if (mIs_Wcust)
                        mWorksMatch = mCadWorks.FileVerify(ModelLicenseKey, "", ref mWorksLogin, ref mWorksPsw, ref mWorksCode);
                }
            }
            // Outcomes of the flags below. No match sets only `mRequiredCode`. A match that is
            // activated directly or by the registry sets both. A match whose registry value is
            // missing or different leaves both false.
            mActivatedCode = false;
            mRequiredCode = false;
            if (mWorksMatch)
            {
                // An empty customer code, or an account that IsAccountPrinefen accepts, counts as
                // activated without reading the registry.
                if (string.IsNullOrEmpty(mWorksCode) || IsAccountPrinefen(false))
                {
                    mActivatedCode = true;
                    mRequiredCode = true;
                }
                else
                {
                    string stRegistro;
                    string stCode;
                    RegistryKey keyReg;
                    stRegistro = RegistroSign;
                    stCode = string.Empty;
                    try
                    {
                        // Reads from `HKEY_LOCAL_MACHINE` under `RegistroSign`, using a value
                        // named after the verified login. A missing key, a missing value or any
                        // exception all end with an empty `stCode`, which counts as not activated.
                        keyReg = Registry.LocalMachine.OpenSubKey(stRegistro);
                        if (keyReg != null)
                            stCode = (string)keyReg.GetValue(mWorksLogin, "");
                    }
                    catch
                    {
                        stCode = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(stCode))
                    {
                        // The stored text is passed through `CadTitkositott.TitkoR` with
                        // `PieceLicenseKey`. The result must equal `mWorksCode` exactly, because
                        // `ignoreCase` is false, so letter case matters.
                        stCode = CadTitkositott.TitkoR(stCode, PieceLicenseKey, 0);
                        if (string.Compare(mWorksCode, stCode, false) == 0)
                        {
                            mActivatedCode = true;
                            mRequiredCode = true;
                        }
                    }
                }
            }
            else
            {
                // Without a works match the code is still marked as required, but not activated.
                mRequiredCode = true;
            }
            // Cleared again after verification. Note that `mCadWork.Tipo` is read in the side loop
            // below, so that read relies on `mCadWork` being non-null whenever `IsValidWork`
            // returns true there.
            mCadWork = null;
            if (bMaster)
                mCadIni[0].IniXmlUpdate();
            ProgresStatusBar(bAppLoad, "CommonSet.InitClassePezzo.CadPiece", -1);
            // If the piece cannot be created, the method returns here. `InitClose` is not called,
            // the auxiliary piece is not touched and the point grid is not reloaded.
            try
            {
                if (mCadPiece == null)
                    mCadPiece = new CadPezzo();
            }
            catch
            {
                mCadPiece = null;
            }
            if (mCadPiece == null)
                return;
            // The licence key is assigned before `InitEnviron`. `InitEnviron` receives the shared
            // system, works and technology objects by `ref`, together with the instance number.
            mCadPiece.LicenseKey = PieceLicenseKey;
            mCadPiece.InitEnviron(ref mCadSystem, ref mCadWorks, ref mCadTecno, bMaster ? CAD_PIECEINST.Multi : CAD_PIECEINST.Isolated, mNumInstance, bChangedIni);
            // Professional level sends eight enable values, each prefixed with ';'. Any other
            // level sends an empty string.
            if (IsLevelProfessional(true))
                mCadPiece.InitHighCad(";" + mEnGlyph.ToString() + ";" + mEnGlyphCst.ToString() + ";" +
                                      mEnEmpty.ToString() + ";" +
                                      mEnTrim.ToString() + ";" + mEnBuild.ToString() + ";" + mEnTlav.ToString() + ";" +
                                      mEnSpline.ToString() + ";" + mEnPlotter.ToString());
            else
                mCadPiece.InitHighCad("");
            string stLevelCad;
            // Builds the level string, which is also given to the auxiliary piece. Example: a
            // non-Prinefen account, no works match, professional but not enterprise, keys 3 and 5,
            // and `IsLevelEssential` false gives
            // "Level=Prog;WCustom=None;LevelCad=Professional;CadOpen=3;CadRead=5;CadNoCrypto".
            stLevelCad = "Level=" + (IsAccountPrinefen(false) ? "Debug" : "Prog") +
                         ";WCustom=" + (mWorksMatch && mActivatedCode ? "Ok" : "None") +
                         ";LevelCad=" + (IsLevelProfessional(true) ? (mEnterpriseCad ? "Enterprise" : "Professional") : "Essential") +
                         (IsLevelProfessional(true) ? ";CadOpen=" + mKeyHight1.ToString() + ";CadRead=" + mKeyHight2.ToString() : "") +
                         (IsLevelEssential(true) ? ";CadEssential" : "") +
                         (mWorksMatch && mActivatedCode && !string.IsNullOrEmpty(mWcust_Crypto) ? ";CadCrypto=" + mWcust_Crypto : ";CadNoCrypto");
            //solo customer che ha passato le verifiche
            if (mWorksMatch && mActivatedCode)
            {
                stLevelCad += ";Customer=" + mWorksLogin;
            }
            mCadPiece.InitHWCad(stLevelCad);
            double llRed;
            // Mode 0 sends `mLlRed3d` as the reduction length. Any other mode sends `mErrRed3d`.
            // `Red.Mode` is sent with it, so the receiver can tell which one it got.
            llRed = mBmodeRed3d == 0 ? mLlRed3d : mErrRed3d;
            // Optional keys are left out entirely rather than sent as zero. `CustFaces` needs a
            // non-empty value, and `AnyBeta`, `Feed` and `FeedInch` need positive values. The
            // corner angles are sent only at professional level with `mEnCorner` above 0. The key
            // `PlaneXY` carries `mPlaneXZ`.
            mCadPiece.InitGeneral(";Faces=" + ((short)mSysFaces).ToString() +
                                  ";Quad=" + mSysQuad.ToString() +
                                  ";Generic=" + (string.IsNullOrEmpty(mStrFaces) ? "NoCust" : mStrFaces) +
                                  (!string.IsNullOrEmpty(mCustFaces) ? ";CustFaces=" + mCustFaces : string.Empty) +
                                  ";EpsMult=" + mEpsMult.ToString() +
                                  ";MinTestando=" + mEpsTest.ToString() +
                                  ";MinMM=" + mDecMM.ToString() +
                                  ";MinINCH=" + mDecINCH.ToString() +
                                  ";MinArc=" + mMinArc.ToString() +
                                  ";Red.Mode=" + mBmodeRed3d.ToString() +
                                  ";Red.Length=" + llRed.ToString() +
                                  ";Zneg=" + mZdirIn.ToString() +
                                  ";SetInch=" + mSettingInch.ToString() +
                                  ";Sep=" + mCharSep.ToString() +
                                  ";Interf5x=" + mInter5x.ToString() +
                                  (mBmodeBeta > 0 ? ";AnyBeta=" + mBmodeBeta.ToString() : string.Empty) +
                                  ";AsBeta=" + mBetaRot.ToString() +
                                  ";IsoIJK=" + mIsoIJK.ToString() +
                                  ";IsoBA=" + mIsoBA.ToString() +
                                  (mEnCorner > 0 && IsLevelProfessional(true) ? ";Cnr=" + mEnCorner.ToString() + ";A1=" + mCornerAngle[0].ToString() + ";A3=" + mCornerAngle[1].ToString() : string.Empty) +
                                  (mFeedMM > 0 ? ";Feed=" + mFeedMM.ToString() : string.Empty) +
                                  (mFeedINCH > 0 ? ";FeedInch=" + mFeedINCH.ToString() : string.Empty) +
                                  ";PlaneXY=" + mPlaneXZ.ToString());
            // Sides 1 to 6 read `mGeoFaces[0..5]`, so that array needs at least six entries.
            // Example: custom faces, side 1 with `nPnt0` 2, `nPnt1` 5 and `mGeoReal` 0 gives
            // "Def2;Model5". Non-custom faces give "Def0".
            for (nI = 1; nI <= 6; nI++)
                mCadPiece.InitSideCust((short)nI, "Def" + (mSysFaces == GEO_FACES.GEO_CUSTOM ? mGeoFaces[nI - 1].nPnt0.ToString() : "0") +
                                                  (mSysFaces == GEO_FACES.GEO_CUSTOM ? ";Model" + mGeoFaces[nI - 1].nPnt1.ToString() : string.Empty) +
                                                  (mGeoReal > 0 ? ";Xdir" + mGeoFaces[nI - 1].nXdir.ToString() + ";PosXY" + mGeoFaces[nI - 1].nXY.ToString() : string.Empty));
            // `nI` is reused as a bit set: 1 means curve is active and 2 means surface is active.
            // The result (0 to 3) is sent as `DraftF3`.
            nI = 0;
            if (IsActiveGeoCurve(false))
            {
                nI += 1;
            }
            if (IsActiveGeoSurf(false))
            {
                nI += 2;
            }
            // Each enabled custom section adds its key, with "yes" when its `mEnError` is
            // positive. `F1` is "yes" with `mEnSecGeo`. Otherwise it is "ena" when side 0 is
            // enabled at professional level with `mEnF0_Auto` above 0, and "no" in all other
            // cases. `Parse` adds `mEnF0_Auto` and `mEnF0_AutoPrg` and casts the sum to `byte`;
            // for example 1 + 2 gives "Parse=3".
            mCadPiece.InitSector("si" + (mEnSecExe ? "yes" : "no") +
                                 (mEnSecInfo ? ";info" + (mSectionCst[(short)Defsect.INFO].mEnError > 0 ? "yes" : "no") : "") +
                                 (mEnSecSpec ? ";macro" + (mSectionCst[(short)Defsect.SPEC].mEnError > 0 ? "yes" : "no") : "") +
                                 (mEnSecOpti ? ";opti" + (mSectionCst[(short)Defsect.OPTI].mEnError > 0 ? "yes" : "no") : "") +
                                 (mEnSecLink ? ";linking" + (mSectionCst[(short)Defsect.LINK].mEnError > 0 ? "yes" : "no") : "") +
                                 (mEnSecSide0 ? ";F0" : "") +
                                 (IsActiveModel(false, true) ? ";NoProg" : "") +
                                 ";F1" +
                                 (mEnSecGeo ? "yes" : (mEnSecSide0 && IsLevelProfessional(true) && mEnF0_Auto > 0 ? "ena" : "no")) +
                                 (mEnSecSide0 ? ";Extern=" + mEnF0_Sides.ToString() + ";Internal=" + mEnF0_Link.ToString() +
                                                ";Parse=" + ((IsLevelProfessional(true) && mEnF0_Auto > 0) ? ((byte)(mEnF0_Auto + mEnF0_AutoPrg)).ToString() : "no") + (mEnF0_S0 > 0 ? ";S0" : string.Empty) : string.Empty) +
                                 (mEnSecGeo || mEnSecSide0 ? ";F2" + mGeoSf.ToString() + ";DraftF3=" + nI.ToString() + ";Simil=" + mGeoSimil.ToString() + ";Param=" + mGeoParam.ToString() + ";Virt=" + mGeoVirt.ToString() : string.Empty) +
                                 (IsActiveModelGeo() ? ";NoGeo" : string.Empty) +
                                 ";varO=" + mVarO.ToString() +
                                 ";varV=" + mVarV.ToString() +
                                 (!string.IsNullOrEmpty(mVarONames) ? ";varNames=" + mVarONames : String.Empty) +
                                 (!string.IsNullOrEmpty(mVarVNames) ? ";varVNames=" + mVarVNames : String.Empty));
            // Booleans are written as "yes"/"not" joined directly to their key. Below professional
            // level, `rfInvert` is forced to "Off", `rfGlobalRadius` becomes "No" when `mEnRfVar`
            // is 2, and `Customgeos` is always "not".
            mCadPiece.InitSpec("antiSub" + (mSubMin ? "yes" : "not") +
                               ";mcrCall" + (mSubcallMcr ? "yes" : "not") +
                               ";mcrXY=" + mSubPntXY.ToString() +
                               ";subGeo" + (mSubGeoXYZ ? "yes" : "not") +
                               ";subVars" + (mSubVars == true ? "yes" : "not") +
                               ";subRules" + (mSubRules == true ? "yes" : "not") +
                               ";subVarsData" + mSubExpVars.ToString() +
                               ";subVarSide" + mSubSide.ToString() +
                               ";rfContorna" + mEnRfContorna.ToString() +
                               ";rfZp" + mEnRfZp.ToString() +
                               ";rfRed" + mEnRfRed.ToString() +
                               ";rfRadiusValue" + mEnRfVarRadius.ToString() +
                               ";rfInvert" + (IsLevelProfessional(true) ? mEnRfInverte.ToString() : "Off") +
                               ";rfGlobalRadius" + (!IsLevelProfessional(true) && mEnRfVar == 2 ? "No" : mEnRfVar.ToString()) +
                               ";VcutterMode" + mEnRfVcutter.ToString() +
                               ";Test" + mEnParTest.ToString() +
                               ";ReadAttr" + mEnEditAttribute.ToString() +
                               ";Customeval" + (mClsTecno.bCustomB ? "yes" : "not") +
                               ";Customgeos" + (IsLevelProfessional(true) && mClsTecno.bCustomC ? "yes" : "not") +
                               ";parAllworks" + (mWorkDef ? "yes" : "not"));
            // The full `DISTANCE` spec is sent only when the side model is active and neither the
            // `(false, true)` model nor the geometry model is. Otherwise all four settings are
            // sent as 0. `item` appears only when `nItemAdd` is positive.
            if (IsActiveModelSide() && !IsActiveModel(false, true) && !IsActiveModelGeo())
                mCadPiece.InitWField((short)ExpoField.DISTANCE, "param" + mFieldE.nEnParam.ToString() +
                                                                ";sect" + mFieldE.nEnProfilo.ToString() +
                                                                ";exe" + mFieldE.nEnExp.ToString() +
                                                                ";exedef" + mFieldE.nEnExp0.ToString() +
                                        (mFieldE.nItemAdd > 0 ? ";item" : "") +
                                        ";typical" + mFieldE.nKindPar.ToString());
            else
                mCadPiece.InitWField((short)ExpoField.DISTANCE, "param0;sect0;exe0;exedef0");
            mCadPiece.InitWField((short)ExpoField.RADIUS, "valmax" + mFieldC.nValMax.ToString() +
                                                          ";param" + mFieldC.nEnParam.ToString() +
                                                          ";sect" + mFieldC.nEnProfilo.ToString() +
                                                          ";exe" + mFieldC.nEnExp.ToString() +
                                                          ";exedef" + mFieldC.nEnExp0.ToString());
            // `CURVEPARAM` is enabled only with a positive maximum; otherwise it gets the same
            // all-zero string as `DISTANCE`.
            if (mFieldV.nValMax > 0)
                mCadPiece.InitWField((short)ExpoField.CURVEPARAM, "valmax" + mFieldV.nValMax.ToString() +
                                                                  ";param" + mFieldV.nEnParam.ToString() +
                                                                  ";sect" + mFieldV.nEnProfilo.ToString() +
                                                                  ";exe" + mFieldV.nEnExp.ToString() +
                                                                  ";exedef" + mFieldV.nEnExp0.ToString());
            else
                mCadPiece.InitWField((short)ExpoField.CURVEPARAM, "param0;sect0;exe0;exedef0");
            // The point, vector and angle fields are always sent in full. Only the `VECTORY`,
            // `VECTORXCAP` and `VECTORYCAP` fields also send `typical`.
            mCadPiece.InitWField((short)ExpoField.POINTX, "valmax" + mFieldL.nValMax.ToString() +
                                                          ";param" + mFieldL.nEnParam.ToString() +
                                                          ";sect" + mFieldL.nEnProfilo.ToString() +
                                                          ";exe" + mFieldL.nEnExp.ToString() +
                                                          ";exedef" + mFieldL.nEnExp0.ToString());
            mCadPiece.InitWField((short)ExpoField.POINTY, "valmax" + mFieldB.nValMax.ToString() +
                                                          ";param" + mFieldB.nEnParam.ToString() +
                                                          ";sect" + mFieldB.nEnProfilo.ToString() +
                                                          ";exe" + mFieldB.nEnExp.ToString() +
                                                          ";exedef" + mFieldB.nEnExp0.ToString());
            mCadPiece.InitWField((short)ExpoField.POINTZ, "valmax" + mFieldM.nValMax.ToString() +
                                                          ";param" + mFieldM.nEnParam.ToString() +
                                                          ";sect" + mFieldM.nEnProfilo.ToString() +
                                                          ";exe" + mFieldM.nEnExp.ToString() +
                                                          ";exedef" + mFieldM.nEnExp0.ToString());
            mCadPiece.InitWField((short)ExpoField.VECTORX, "valmax" + mFieldO.nValMax.ToString() +
                                                           ";param" + mFieldO.nEnParam.ToString() +
                                                           ";sect" + mFieldO.nEnProfilo.ToString() +
                                                           ";exe" + mFieldO.nEnExp.ToString() +
                                                           ";exedef" + mFieldO.nEnExp0.ToString());
            mCadPiece.InitWField((short)ExpoField.VECTORY, "valmax" + mFieldK.nValMax.ToString() +
                                                           ";param" + mFieldK.nEnParam.ToString() +
                                                           ";sect" + mFieldK.nEnProfilo.ToString() +
                                                           ";exe" + mFieldK.nEnExp.ToString() +
                                                           ";exedef" + mFieldK.nEnExp0.ToString() +
                                                           ";typical" + mFieldK.nKindPar.ToString());
            mCadPiece.InitWField((short)ExpoField.VECTORXCAP, "valmax" + mFieldK1.nValMax.ToString() +
                                                              ";param" + mFieldK1.nEnParam.ToString() +
                                                              ";sect" + mFieldK1.nEnProfilo.ToString() +
                                                              ";exe" + mFieldK1.nEnExp.ToString() +
                                                              ";exedef" + mFieldK1.nEnExp0.ToString() +
                                                              ";typical" + mFieldK1.nKindPar.ToString());
            mCadPiece.InitWField((short)ExpoField.VECTORYCAP, "valmax" + mFieldK2.nValMax.ToString() +
                                                              ";param" + mFieldK2.nEnParam.ToString() +
                                                              ";sect" + mFieldK2.nEnProfilo.ToString() +
                                                              ";exe" + mFieldK2.nEnExp.ToString() +
                                                              ";exedef" + mFieldK2.nEnExp0.ToString() +
                                                              ";typical" + mFieldK2.nKindPar.ToString());
            mCadPiece.InitWField((short)ExpoField.VECTORZCAP, "valmax" + mFieldN.nValMax.ToString() +
                                                              ";param" + mFieldN.nEnParam.ToString() +
                                                              ";sect" + mFieldN.nEnProfilo.ToString() +
                                                              ";exe" + mFieldN.nEnExp.ToString() +
                                                              ";exedef" + mFieldN.nEnExp0.ToString());
            mCadPiece.InitWField((short)ExpoField.ANGLE, "valmax" + mFieldS.nValMax.ToString() +
                                                         ";param" + mFieldS.nEnParam.ToString() +
                                                         ";sect" + mFieldS.nEnProfilo.ToString() +
                                                         ";exe" + mFieldS.nEnExp.ToString() +
                                                         ";exedef" + mFieldS.nEnExp0.ToString());
            // The global call is used only when that work is valid and at least one of the two
            // side parameter strings is non-empty. Otherwise the piece falls back to `VALIDPOINT`
            // with no parameters.
            if (IsValidWork((short)CAD_VALIDWORK.GLOBALCALL, false))
            {
                if (!string.IsNullOrEmpty(mDefPointSide.stParams) ||
                    !string.IsNullOrEmpty(mDefSetupSide.stParams))
                {
                    // The raw `stParams` strings are kept. Copies go into `stParamsNamed`, which
                    // `ParsTecnoLav` rewrites in place through `ref`. Both copies are parsed with
                    // the `POINTSIDE` file kind.
                    mDefPointSide.stParamsNamed = mDefPointSide.stParams;
                    mDefSetupSide.stParamsNamed = mDefSetupSide.stParams;
                    ParsTecnoLav((short)CAD_VALIDWORK.GLOBALCALL, ref mDefPointSide.stParamsNamed, (short)PRINEFEN_TECFILE.POINTSIDE, -1);
                    ParsTecnoLav((short)CAD_VALIDWORK.GLOBALCALL, ref mDefSetupSide.stParamsNamed, (short)PRINEFEN_TECFILE.POINTSIDE, -1);
                    mCadPiece.InitTecno((short)CAD_VALIDWORK.GLOBALCALL, mDefPointSide.stParamsNamed, mDefSetupSide.stParamsNamed);
                }
                else
                {
                    mCadPiece.InitTecno((short)CAD_VALIDWORK.VALIDPOINT, string.Empty, string.Empty);
                }
            }
            else
            {
                mCadPiece.InitTecno((short)CAD_VALIDWORK.VALIDPOINT, string.Empty, string.Empty);
            }
            // Runs for every section from `DEFAULT` to `CORNER`. Section index 0 is sent to the
            // piece as -1.
            for (nI = (int)Defsect.DEFAULT; nI <= (int)Defsect.CORNER; nI++)
            {
                // A point side is kept only when its code is positive, the work is valid, and the
                // current work type is `Esterno` or `Interno`. In every other case the stored
                // entry is cleared and the piece receives code 0.
                if (mCopPointSide[nI].nCode > 0 && IsValidWork(mCopPointSide[nI].nCode, false))
                {
                    if (mCadWork.Tipo == enTipoLav.Esterno ||
                        mCadWork.Tipo == enTipoLav.Interno)
                        mCadPiece.InitPointSide((short)(nI == 0 ? -1 : nI), mCopPointSide[nI].nCode, mCopPointSide[nI].stParams, string.Empty, 0);
                    else
                    {
                        mCopPointSide[nI].Initialize();
                        mCadPiece.InitPointSide((short)(nI == 0 ? -1 : nI), 0, string.Empty, string.Empty, 0);
                    }
                }
                else
                {
                    mCopPointSide[nI].Initialize();
                    mCadPiece.InitPointSide((short)(nI == 0 ? -1 : nI), 0, string.Empty, string.Empty, 0);
                }
                // Setup sides are stricter than point sides: only an `Interno` work type keeps
                // them. A rejected entry is cleared in the same way.
                if (mCopSetupSide[nI].nCode > 0 && IsValidWork(mCopSetupSide[nI].nCode, false) &&
                    mCadWork.Tipo == enTipoLav.Interno)
                    mCadPiece.InitSetupSide((short)(nI == 0 ? -1 : nI), mCopSetupSide[nI].nCode, mCopSetupSide[nI].stParams, string.Empty, 0);
                else
                {
                    mCopSetupSide[nI].Initialize();
                    mCadPiece.InitSetupSide((short)(nI == 0 ? -1 : nI), 0, string.Empty, string.Empty, 0);
                }
            }
            // Each global setup slot from 0 to `MaxTecGlobal - 1` is passed on only when it is
            // enabled, has a positive code, and passes `IsValidWork` with `true`. Other slots are
            // sent empty with code 0.
            for (nI = 0; nI < CadPezzo.MaxTecGlobal; nI++)
            {
                if (mCopSetupGlobal[nI].bEnable > 0 && mCopSetupGlobal[nI].nCode > 0 && IsValidWork(mCopSetupGlobal[nI].nCode, true))
                {
                    mCadPiece.InitSetupGlobal((short)nI, mCopSetupGlobal[nI].nCode,
                                              mCopSetupGlobal[nI].stName,
                                              mCopSetupGlobal[nI].stParams,
                                              mCopSetupGlobal[nI].stProps, 0);
                }
                else
                {
                    mCadPiece.InitSetupGlobal((short)nI, 0, string.Empty, string.Empty, string.Empty, 0);
                }
            }
            // `OptiDimX` and `OptiDimY` are joined as they are, without `ToString`. `OptiPnpDraft`
            // is always 4096 + 128 = 4224.
            mCadPiece.InitComputeRun("Compute" + mOptiOpen.ToString() +
									 ";PathXmlOpti" + mOptiRf.ToString() +
                                     ";Optiall" + (mOptiArcs.ArcsAll ? "yes" : "not") +
                                     ";OptiXYZ" + (mOptiArcs.ArcsXYZ ? "yes" : "not") +
                                     ";OptiZ" + (mOptiArcs.ArcsZ ? "yes" : "not") +
                                     ";OptiCircle" + (mOptiArcs.ArcsElic ? "yes" : "not") +
                                     ";OptiBeta" + (mOptiArcs.ArcsBeta ? "yes" : "not") +
                                     ";OptiRadial" + (mOptiArcs.ArcsRad ? "yes" : "not") +
                                     ";OptiDiv" + mOptiUnit.ToString() +
                                     ";OptiFreeDiv" + mOptiUnFeed.ToString() +
                                     ";OptiDimX" + mVarODim +
                                     ";OptiDimY" + mVarVDim +
                                     ";OptiJoin" + mOptiTecno.ToString() +
                                     ";OptiTimeZeta" + mOptiZeta.ToString() +
                                     ";OptiMatrix" + mMatrixColumn.ToString() +
                                     ";OptiSpdSector" + mSectionsMx.ToString() +
                                     ";OptiSpdVars" + mVarsrMx.ToString() +
                                     ";OptiSpdModel" + mModelMx.ToString() +
                                     ";OptiPnpDraft" + (4096 + 128).ToString() +
                                     ";OptiNnpSection" + mOptiSecSpec);
            // A section that has a store sends 10 + `mRowsTable` - 1; for example, 5 table rows
            // send 14. A section without a store sends "no". Disabled sections add nothing.
            mCadPiece.InitCstSector("F3InfoM", "F1Spec",
                                    (mEnSecSpec ? ";macro" + (mSectionCst[(short)Defsect.SPEC].mStoreMx > 0 ? (10 + mSectionCst[(short)Defsect.SPEC].mRowsTable - 1).ToString() : "no") : string.Empty) +
                                    (mEnSecInfo ? ";info" + (mSectionCst[(short)Defsect.INFO].mStoreMx > 0 ? (10 + mSectionCst[(short)Defsect.INFO].mRowsTable - 1).ToString() : "no") : string.Empty) +
                                    (mEnSecLink ? ";linking" + (mSectionCst[(short)Defsect.LINK].mStoreMx > 0 ? (10 + mSectionCst[(short)Defsect.LINK].mRowsTable - 1).ToString() : "no") : string.Empty) +
                                    (mEnSecOpti ? ";opti" + (mSectionCst[(short)Defsect.OPTI].mStoreMx > 0 ? (10 + mSectionCst[(short)Defsect.OPTI].mRowsTable - 1).ToString() : "no") : string.Empty)
                                    );
            // Reset first, because `InitGlobal` fills it through `ref` only when globals are
            // enabled and the level is not essential.
            nVarsGlb = 0;
            if (mEnGlobal > 0 && !IsLevelEssential(true))
                mCadPiece.InitGlobal(true, "PRINEFEN_MAIN_GLOBAL", ref nVarsGlb);
            else
                mCadPiece.InitGlobal();
            mCadPiece.InitNestDB();
            // The function id and name lists are cleared, because only the professional branch
            // fills them through `ref`. Without it they stay empty.
            mIdFunOk = string.Empty;
            mIdFunNok = string.Empty;
            mNamesFunCst = string.Empty;
            if (mEnFunz > 0 && IsLevelProfessional(true))
            {
                // The user script is included only when `mEnFunzCst` is positive. The minimal
                // script is always named.
                mCadPiece.InitFunCust(true, false, "PrinefenMin.scr", mEnFunzCst > 0 ? "PrinefenUsr.scr" : string.Empty, ref mIdFunOk, ref mIdFunNok, ref mNamesFunCst);
            }
            else
            {
                mCadPiece.InitFunCust(false, false, "PrinefenMin.scr", "PrinefenUsr.scr");
            }
            // This ends the configuration phase; the ini XML is then flushed for the master
            // instance.
            mCadPiece.InitClose(false);
            if (bMaster)
                mCadIni[0].IniXmlUpdate();
            // After `InitClose`, each side with a positive code is built again in `BUILD` mode
            // with empty parameters. When the piece returns false, the stored entry is cleared, so
            // the `mCop*` arrays keep only sides the piece accepted.
            for (nI = (int)Defsect.DEFAULT; nI <= (int)Defsect.CORNER; nI++)
            {
                if (mCopPointSide[nI].nCode > 0)
                    if (!mCadPiece.InitPointSide((short)(nI == 0 ? -1 : nI), mCopPointSide[nI].nCode, string.Empty, string.Empty, (short)CAD_PIECEINIT.BUILD))
                        mCopPointSide[nI].Initialize();
                if (mCopSetupSide[nI].nCode > 0)
                    if (!mCadPiece.InitSetupSide((short)(nI == 0 ? -1 : nI), mCopSetupSide[nI].nCode, string.Empty, string.Empty, (short)CAD_PIECEINIT.BUILD))
                        mCopSetupSide[nI].Initialize();
            }
            mCadPiece.Debug = mDebugEdit;
            // The piece is given the current password level. The auxiliary piece receives the same
            // value below.
            nLev = CurrentPasswordLevel;
            mCadPiece.PieceLevel = nLev;
            try
            {
                // The auxiliary piece is recreated on every application load. Otherwise an
                // existing instance is reused after the reset above.
                if (bAppLoad || mAuxPiece == null)
                    mAuxPiece = new CadPezzo();
            }
            catch
            {
                mAuxPiece = null;
            }
            if (mAuxPiece != null)
            {
                mAuxPiece.LicenseKey = PieceLicenseKey;
                // The auxiliary piece is `Passive` with instance 0. It gets the same level string
                // and nest database but none of the geometry, section or field settings.
                mAuxPiece.InitEnviron(ref mCadSystem, ref mCadWorks, ref mCadTecno, CAD_PIECEINST.Passive, 0, bChangedIni);
                mAuxPiece.InitHWCad(stLevelCad);
                mAuxPiece.InitNestDB();
                mAuxPiece.InitClose(false);
                mAuxPiece.PieceLevel = nLev;
            }
            // grigli punti libera
            mGrigliaPnt.mItemGridPnt = 0;
            // The grid count has just been reset to 0, so the grid stays empty when there is no
            // technology object or the faces are custom. Otherwise up to 250 points, indexed 1 to
            // 250, are read, stopping at the first index that `LeggiGrigliaPunto` rejects.
            if (mCadTecno != null && mSysFaces != GEO_FACES.GEO_CUSTOM)
            {
                double xx = 0, yy = 0;
                for (nI = 0; nI < 250; nI++)
                {
                    if (!mCadTecno.LeggiGrigliaPunto(0, 0, nI + 1, ref xx, ref yy))
                        break;
                    mGrigliaPnt.AddPunto(xx, yy);
                }
            }
        }
    }
}
