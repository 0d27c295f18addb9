/*
 * Persists the current CAD piece settings from static fields of CommonSet into the first settings
 * store, mCadIni[0], one key per value. SaveSettingPezzo returns without writing anything when
 * mCadIni is null or when MasterInstanceCAD(false, false) returns false. Otherwise it writes every
 * value under one shared section key, from scalar flags and numbers through field objects that
 * serialise themselves with WriteSettings to the numbered arrays of face, side and global setups.
 * It may first give mStrFaces a default, which changes that field as well as the stored value.
 * IniXmlUpdate runs at the end only when the caller passes bFileUpdate as true.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;


namespace RalneVo.TaltaNo
{

    /// class to use in windows form application to perform cad-cam runtime operations 
    internal static partial class CommonSet
    {
        #region " SETTINGS "


        /// <summary>
        /// static global set UserSettings 
        /// </summary>
        internal static void SaveSettingPezzo(bool bFileUpdate = false)
        {
            // With no store there is nowhere to write, so the method quietly does nothing rather
            // than failing on the index below.
            if (mCadIni == null) return;
            // Both guards must pass before any key is touched, so a save is all-or-nothing at this
            // point: on an early return no key is changed.
            if (!(MasterInstanceCAD(false, false))) return;
            // One counter serves all of the numbered-key loops further down. Each loop sets its
            // own start value, so no value carries over from one loop to the next.
            Int32 j;
            // Every write in this method goes to mCadIni[0] under the same section name from
            // StringPool.Table.Get(12826), and a different table entry supplies each key. The
            // Bool, String, Long and Double writers are chosen to match the type of each field.
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(21990), mIs_Wcust);
            // A null or empty mWcust_Crypto and a non-empty one both write this key, so an old
            // value is always replaced and never left behind.
            if (!(string.IsNullOrEmpty(mWcust_Crypto)))
            {
                // The value is not stored as it is. It is first passed through
                // CadTitkositott.TitkoW together with ModelLicenseKey and the argument 0, and the
                // result of that call is what gets written.
                mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22012), RalneVo.CadLibrary.v2.CadTitkositott.TitkoW(mWcust_Crypto, ModelLicenseKey, 0));
            }
            else
            {
                // The empty-input branch writes an empty string under the same key instead of
                // calling TitkoW.
                mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22012), "");
            }
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22046), mOptimizeUnicode);
            // Values with a numeric or enum type are cast to Int32 so they fit IniWriteValueLong.
            // The same pattern repeats for every Long write below.
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22080), (Int32)mSysQuad);
            // settings
            if (string.IsNullOrEmpty(mStrFaces) & (!(mEnSecGeo)))
            {
                // This runs only when mStrFaces is null or empty and mEnSecGeo is false. It then
                // sets the field itself to table entry 1148 if mEnSecSide0 is false or mEnF0_Auto
                // equals 0. For example, with mEnSecSide0 true and mEnF0_Auto 1 the field stays
                // empty. The non-short-circuit & and | evaluate both operands, which is harmless
                // here because they are plain field reads.
                if (!(mEnSecSide0) | mEnF0_Auto == 0) mStrFaces = StringPool.Table.Get(1148);
            }
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22098), string.IsNullOrEmpty(mStrFaces) ? StringPool.Table.Get(1188) : mStrFaces);
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22124), mCustFaces);
            mCadIni[0].IniWriteValueDouble(StringPool.Table.Get(12826), StringPool.Table.Get(22150), mEpsMult);
            mCadIni[0].IniWriteValueDouble(StringPool.Table.Get(12826), StringPool.Table.Get(22168), mEpsTest);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22186), (Int32)mDecMM);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22200), (Int32)mDecINCH);
            mCadIni[0].IniWriteValueDouble(StringPool.Table.Get(12826), StringPool.Table.Get(22218), mMinArc);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(16986), (Int32)mBmodeRed3d);
            mCadIni[0].IniWriteValueDouble(StringPool.Table.Get(12826), StringPool.Table.Get(17008), mLlRed3d);
            mCadIni[0].IniWriteValueDouble(StringPool.Table.Get(12826), StringPool.Table.Get(17026), mErrRed3d);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22234), (Int32)mZdirIn);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22250), (Int32)mInter5x);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22288), (Int32)mBmodeBeta);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22308), (Int32)mBetaRot);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22326), (Int32)mIsoIJK);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22342), (Int32)mIsoBA);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22356), (Int32)mEnCorner);
            // mCornerAngle needs at least two elements, because indexes 0 and 1 are written under
            // two separate keys.
            mCadIni[0].IniWriteValueDouble(StringPool.Table.Get(12826), StringPool.Table.Get(22380), mCornerAngle[0]);
            mCadIni[0].IniWriteValueDouble(StringPool.Table.Get(12826), StringPool.Table.Get(22406), mCornerAngle[1]);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22434), (Int32)mFeedMM);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22450), (Int32)mFeedINCH);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22470), (Int32)mPlaneXZ);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22488), (Int32)mEnGlobal);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22506), (Int32)mLevelGlobal);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22532), mPieceDef);
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22552), mPieceDefFields);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22576), mWorkDef);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22770), (Int32)mVarO);
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22784), mVarONames);
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22808), mVarODim);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22828), (Int32)mVarV);
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22842), mVarVNames);
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22866), mVarVDim);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22886), mEnSecDim);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22906), mEnSecExe);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22926), (Int32)mItemModoExe);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22952), mEnSecSpec);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22974), mEnSecInfo);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(22996), mEnSecModel);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23020), mEnSecGeo);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23040), mEnGeoModel);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23064), mEnSecOpti);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23086), mEnSecLink);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23108), mEnSecSide0);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23148), (Int32)mLevelSecSide0);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23178), mLockSide0);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23200), mEnProtoSide0);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23228), (Int32)mEnF0_Sides);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23250), (Int32)mEnF0_Link);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23270), (Int32)mEnF0_Auto);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23290), (Int32)mEnF0_AutoPrg);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23316), (Int32)mEnF0_S0);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23332), (Int32)mEnF0_Rotate);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23356), mSubcallMcr);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23380), mSubMin);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23396), (Int32)mSubPntXY);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23416), mSubGeoXYZ);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23438), mSubVars);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(23456), mSubRules);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23476), (Int32)mSubExpVars);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23500), (Int32)mSubSide);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23518), (Int32)mEnRfVarRadius);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23542), (Int32)mEnRfContorna);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23560), (Int32)mEnRfInverte);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23578), (Int32)mEnRfVcutter);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23598), (Int32)mEnRfZp);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23614), (Int32)mEnRfVar);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23632), (Int32)mEnRfRed);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23650), (Int32)mEnParTest);
            // Each of these field objects turns its own state into one string through
            // WriteSettings. The store receives only that string, so the format is decided by the
            // object and not here.
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23672), mFieldC.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23688), mFieldV.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23704), mFieldL.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23720), mFieldB.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23736), mFieldM.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23752), mFieldO.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23768), mFieldK.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23784), mFieldK1.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23802), mFieldK2.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23820), mFieldN.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23836), mFieldS.WriteSettings());
            // mFieldE uses key entry 23132, which is out of the ascending run of the neighbouring
            // keys. A check for duplicate or reordered keys has to look at the actual entry
            // numbers.
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23132), mFieldE.WriteSettings());
            // setup geometria
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22594), (Int32)((short)mSysFaces));
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22614), (Int32)mGeoReal);
            // The key suffixes run from 1 to 6 while the array indexes run from 0 to 5. The second
            // face, mGeoFaces[1], is therefore stored under the base key followed by "2", and
            // mGeoFaces must hold at least six elements.
            for (j = 1; j <= 6; j++)
                mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(22636) + j.ToString(), mGeoFaces[j - 1].WriteSettings());
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22654), (Int32)mGeoVirt);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22676), (Int32)mGeoCurva);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22700), (Int32)mGeoSurface);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22722), (Int32)mGeoSimil);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(22746), (Int32)mGeoParam);
            // The default setup side and default point side are stored as the strings their
            // WriteSettings calls return. The copies in mCopSetupSide and mCopPointSide follow as
            // numbered keys.
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23852), mDefSetupSide.WriteSettings());
            mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23872), mDefPointSide.WriteSettings());
            // The suffixes here start at 0, unlike the face loop above. mCopSetupSide[0] to
            // mCopSetupSide[7] become the base key plus "0" to "7", so the array needs eight
            // elements.
            for (j = 0; j < 8; j++)
                mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23892) + j.ToString(), mCopSetupSide[j].WriteSettings());
            // This loop uses the same 0-to-7 scheme under a different base key, so mCopPointSide
            // also needs eight elements.
            for (j = 0; j < 8; j++)
                mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23906) + j.ToString(), mCopPointSide[j].WriteSettings());
            // The count comes from CadPezzo.MaxTecGlobal and is not fixed here. mCopSetupGlobal
            // must have at least that many elements, and the suffixes run from 0 to MaxTecGlobal
            // minus 1.
            for (j = 0; j < RalneVo.CadPiece.v2.CadPezzo.MaxTecGlobal; j++)
                mCadIni[0].IniWriteValueString(StringPool.Table.Get(12826), StringPool.Table.Get(23920) + j.ToString(), mCopSetupGlobal[j].WriteSettings());
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23946), (Int32)mMatrixColumn);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23966), (Int32)mSectionsMx);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23980), (Int32)mVarsrMx);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(23998), (Int32)mModelMx);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24016), (Int32)mOptiOpen);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24032), (Int32)mOptiRf);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24044), (Int32)mOptiUnit);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24060), (Int32)mOptiUnFeed);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24084), (Int32)mOptiTecno);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24102), (Int32)mOptiZeta);
            // Each flag of mOptiArcs is written under its own key, not as one combined value, so
            // this and the next five lines store six separate booleans.
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(24118), mOptiArcs.ArcsAll);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(24140), mOptiArcs.ArcsXYZ);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(24162), mOptiArcs.ArcsZ);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(24180), mOptiArcs.ArcsElic);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(24198), mOptiArcs.ArcsBeta);
            mCadIni[0].IniWriteValueBool(StringPool.Table.Get(12826), StringPool.Table.Get(24216), mOptiArcs.ArcsRad);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24234), (Int32)mOptiBuild);
            // The key entry 24260 used for mOptiParams is also the base of the numbered keys in
            // the next loop. Its unsuffixed key and the suffixed ones sit side by side in the same
            // section.
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24260), (Int32)mOptiParams);
            // The suffixes are 1-based and run up to CadPezzo.MaxExeParam, while the indexes are
            // 0-based. With MaxExeParam equal to 3, for instance, mOptiPrun[0] to mOptiPrun[2] are
            // stored under the base key plus "1" to "3".
            for (j = 1; j <= RalneVo.CadPiece.v2.CadPezzo.MaxExeParam; j++)
                mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24260) + j.ToString(), (Int32)mOptiPrun[j - 1]);
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24284), (Int32)mEnFunz);
            // This is the last value written. After it, IniXmlUpdate on mCadIni[0] is called only
            // if bFileUpdate is true. With the default of false, the writes above are made but
            // that call is skipped.
            mCadIni[0].IniWriteValueLong(StringPool.Table.Get(12826), StringPool.Table.Get(24304), (Int32)mEnFunzCst);
            // file
            if (bFileUpdate) mCadIni[0].IniXmlUpdate();

        }

        #endregion " SETTINGS "
    }

}
