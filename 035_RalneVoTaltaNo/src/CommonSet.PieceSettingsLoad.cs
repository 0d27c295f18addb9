/*
 * Reads piece, face, field, subcall, technology and optimization settings into the static fields
 * of CommonSet. The values come from two ini objects, mCadIni[0] and mCadIni[IdIniBase].
 * LoadSettingPiece works top to bottom: each value is read with a default, usually checked by
 * TestRange or collapsed to a 0/1 byte, and some are then overridden by the licence level
 * (IsLevelEssential, IsLevelProfessional) or by the demo state. The order of the blocks matters
 * because later ones test fields set earlier, such as mSysFaces for the face array, mEnSecSide0
 * and mEnF0_Auto for mStrFaces, and mGeoCurva for mGeoTan. The O and V variable name lists and the
 * global technology setups are filtered so that only alphanumeric names not starting with a digit
 * survive.
 */
using System;
using DevComponents.DotNetBar;

using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;

using RalneVo.CadPanelDraw.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadModel.v2;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.TaltaNo {
//----------------------------------------------------------------------------------------------
//internal static class CommonSet => LoadSettingPiece part

internal static partial class CommonSet {
	#region Private methods => LoadSettingPiece

	/// <summary>
	/// Needs mCadIni, IdIniBase, mSettingInch, mDemoTest and mDemoLevel set beforehand. It also
	/// needs mCornerAngle and mOptiPrun already allocated, since it indexes them without creating
	/// them. N and j are reused as loop counters, counts and flags across blocks, and S collects
	/// the accepted global setup names.
	/// </summary>
	private static void LoadSettingPiece() {
		int N,j;
		bool Okay;
		string S="";

		//Wcust
		mIs_Wcust=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_WCUST,false);
		// The essential level always turns Wcust off, whatever the ini holds.
		if (IsLevelEssential(true)) mIs_Wcust=false;
		mWcust_Crypto=mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_WCUST_CRYPTO,"");
		// A non-empty Wcust crypto string is passed through CadTitkositott.TitkoR with
		// ModelLicenseKey; an empty one stays empty and is not passed.
		if (!string.IsNullOrEmpty(mWcust_Crypto)) mWcust_Crypto=CadTitkositott.TitkoR(mWcust_Crypto, ModelLicenseKey, 0);

		//OptimizeUnicode
		mOptimizeUnicode=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPTIMIZE_UNICODE,false);

		//SysQuad
		mSysQuad=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_QUAD,1),1,4,1,1);

		//Strfaces
		mStrFaces=mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_STRFACES,C.STRFACES_DEF);
		// Any '0' character anywhere in the faces string discards the whole string, which may
		// later be replaced by the STRFACES_CLASSIC fallback.
		if (mStrFaces.IndexOf('0')>=0) mStrFaces="";

		//CustFaces
		mCustFaces=mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_CUSTFACES,"");
		// A custom faces string longer than six characters, or equal to the default faces string,
		// is dropped.
		if (!string.IsNullOrEmpty(mCustFaces)) if (mCustFaces.Length>6 || mCustFaces==C.STRFACES_DEF) mCustFaces="";

		//eps/Decimals
		mEpsMult=Math.Abs(mCadIni[IdIniBase].IniReadValueDouble(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_MICRON,10.0));
		// Negative ini values are made positive with Math.Abs before the range check against
		// 0..0.001.
		mEpsTest=TestRange(Math.Abs(mCadIni[IdIniBase].IniReadValueDouble(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_EPS_TEST,0.001)),0.0,0.001);
		mDecMM=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_DECIMALS,4), 3, 6);
		mDecINCH=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_DECIMALS_INCH,5), 3, 6);
		// The default depends on the unit setting: 1.0 when mSettingInch is 0, otherwise 1/25.4. A
		// value found in the ini is used as is, with no range check.
		mMinArc=mCadIni[IdIniBase].IniReadValueDouble(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_MINARC,(mSettingInch==0)? 1.0:0.03937007874015748);

		//3D
		mBmodeRed3d=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_PLTMOD,1)>0)? 1:0);
		// The error and LL values for 3D are taken from the ini unchecked.
		mErrRed3d=mCadIni[IdIniBase].IniReadValueDouble(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_PLTERR,0.05);
		mLlRed3d=mCadIni[IdIniBase].IniReadValueDouble(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_PLTLL,0.5);
		// The (x>0)?1:0 pattern used throughout turns any positive ini value into 1 and zero or a
		// negative value into 0; for example 5 gives 1 and -2 gives 0.
		mZdirIn=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_Z_DIR,0)>0)? 1:0);

		//#V3.9.6
		N=(int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_INTER_5X,-1);
		// The newer key defaults to -1, so a negative N means the key is absent. The value then
		// comes from the older key, where 0 maps to SPLINE2 and any other value to BEZIER. An
		// explicit N above 3 maps to BEZIER, and 0..3 is kept as read.
		if (N<0) {
			//old version
			mInter5x=(byte)(mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_BMOD_CIK,0));
			mInter5x=(byte)((mInter5x<=0)? (int)CadSolid.TYP_RED5X.SPLINE2:(int)CadSolid.TYP_RED5X.BEZIER);
		} else mInter5x=(byte)((N>3)?(int)CadSolid.TYP_RED5X.BEZIER:N);

		//#V2.1.1 gira asse beta, non chiaro
		mBmodeBeta=(byte)TestRange((double)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_BETA,0),0.0,2.0);
		// mBmodeBeta, set just above, is checked in the double range 0..2 and cast back to byte.
		mBetaRot=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RD_DIM,0)>0)? 1:0);

		//ISO
		mIsoIJK=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_ISO_P,0)>0)? 1:0);
		mIsoBA=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_ISO_BA,0),(int)CadGeoResult.TResCheck.NONE,(int)CadGeoResult.TResCheck.ALL, 0,0);

		//Corner
		mEnCorner=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_CORNER_EN,0),0,2);
		// Both angles are made positive and then checked against 10..90 for the minimum and
		// 90..170 for the maximum, so the two ranges share only 90.
		mCornerAngle[0]=TestRange(Math.Abs(mCadIni[IdIniBase].IniReadValueDouble(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_ANGLEMIN,10.0)),10.0,90.0);
		mCornerAngle[1]=TestRange(Math.Abs(mCadIni[IdIniBase].IniReadValueDouble(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_ANGLEMAX,160.0)),90.0,170.0);
		mFeedMM=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_FEED_MM,0)>0)? 1:0);
		mFeedINCH=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_FEED_INCH,0)>0)? 1:0);

		//#V3.7.16
		mPlaneXZ=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_PLANEXZ,0)>0)? 1:0);

		//#2023.07 Global Control
		mEnGlobal=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_ENGLOBAL,0)>0)? 1:0);
		// Accepted levels run from ESSENTIAL to PRO, with PRO as the default.
		mLevelGlobal=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_LVLGLOBAL,(int)CommonSet.TPLEVEL.PRO),(int)CommonSet.TPLEVEL.ESSENTIAL,(int)CommonSet.TPLEVEL.PRO, (int)CommonSet.TPLEVEL.ESSENTIAL,(int)CommonSet.TPLEVEL.PRO);
		nVarsGlb=0;
		// Global control is switched off at essential level even when the ini enables it;
		// nVarsGlb, set just above, is reset to 0 either way.
		if (IsLevelEssential(true)) mEnGlobal=0;

		//Piece
		mPieceDef=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_PIECEDEF,false);
		mPieceDefFields=mCadIni[IdIniBase].IniReadValueString(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_PIECEDEF_FIELDS,"");
		mWorkDef=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_WORKDEF,false);

		//#V2.3.1
		mSysFaces=(CommonSet.GEO_FACES)(short)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_FACES,(long)CommonSet.GEO_FACES.ALL), (int)CommonSet.GEO_FACES.ALL,(int)CommonSet.GEO_FACES.CURRENT2,(int)CommonSet.GEO_FACES.ALL,(int)CommonSet.GEO_FACES.ALL);
		// mGeoReal is read before the loop because each face's ReadSettings receives it together
		// with mSysFaces.
		mGeoReal=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FACES_SECTION_NAME,C.INILAY_NAME_GEO_REAL,(long)0)>0)? 1:0);
		mGeoFaces=new CommonSet.SET_CSTGEO[6];
		// Ini keys are numbered 1 to 6 while the array is 0-based, so the key suffixed "3" fills
		// mGeoFaces[2]. TestGeoFace gets the 1-based face number after that face's settings are
		// read.
		for (N=1;N<=6;N++) {
			mGeoFaces[N-1].ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FACES_SECTION_NAME,C.INILAY_NAME_GEO_FACES+N.ToString(),""), mSysFaces,mGeoReal);
			mGeoFaces[N-1].TestGeoFace((short)N,mSysFaces);
		}
		mGeoVirt=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FACES_SECTION_NAME,C.INILAY_NAME_GEO_VIRT,(long)0)>0)? 1:0);
		mGeoCurva=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FACES_SECTION_NAME,C.INILAY_NAME_GEO_CURVA,(long)0)>0)? 1:0);
		mGeoSurface=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FACES_SECTION_NAME,C.INILAY_NAME_GEO_SURFACE,(long)0)>0)? 1:0);
		// Side R follows the professional level directly, not the ini.
		mGeoSideR=IsLevelProfessional(true);

		// In demo at the Advance level, curvature and surface are forced on; this must come before
		// mGeoTan, which is derived from them.
		if (mDemoTest && (mDemoLevel==(int)TpLevel.Advance /* 2*/)) {
			mGeoCurva=1;
			mGeoSurface=1;
		}
		// Tangent is 1 when either curvature or surface is on, so it has no ini key of its own.
		mGeoTan=(byte)((mGeoCurva>0 || mGeoSurface>0)? 1:0);
		mGeoSimil=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FACES_SECTION_NAME,C.INILAY_NAME_GEO_SIMIL,1)>0)? 1:0);
		mGeoParam=(byte)TestRange((int)mCadIni[0].IniReadValueLong(C.INILAY_FACES_SECTION_NAME,C.INILAY_NAME_GEO_PARAM,(int)0), 0,CadPezzo.MaxSideParam);
		// The side parameter count is checked against 0..MaxSideParam and forced to 0 at essential
		// level; mGeoSf is always 1 with no ini key.
		if (IsLevelEssential(true)) mGeoParam=0;
		mGeoSf=1;

		//pezzo=struttura pezzo vars contatori lavoro
		mVarO=(short)TestRange((int)mCadIni[0].IniReadValueLong(C.INILAY_O_SECTION_NAME,C.INILAY_NAME_VARO,(long)CadPezzo.MaxVarsO), 0,CadPezzo.MaxVarsO);
		mVarONames=mCadIni[0].IniReadValueString(C.INILAY_O_SECTION_NAME,C.INILAY_NAME_VARONAMES,"");
		// Names are lowercased and STRSEP1 is removed, then the text is split on ';' into at most
		// MaxVarsO parts. When there are more entries, the last part keeps the remaining ';' and
		// fails the character check below.
		if (!string.IsNullOrEmpty(mVarONames)) {
			//26/07/06 v2.5.0
			mVarONames=mVarONames.ToLowerInvariant().Replace(C.STRSEP1, null);
			string[] Arr=mVarONames.Split(new char[1] { ';' }, CadPezzo.MaxVarsO);
			// The result starts with a separator and each slot is closed by another, so a rejected
			// name still occupies its slot and later names keep their positions. Empty, too long
			// and digit-first names give empty slots.
			mVarONames=C.STRSEP;
			N=0;
			foreach(string W in Arr) {
				if (string.IsNullOrEmpty(W) || W.Length>CadPezzo.MaxFieldN) mVarONames+=C.STRSEP;
				else if (W[0]>='0' && W[0]<='9') mVarONames+=C.STRSEP;
				else {
					Okay=true;
					// Only a-z and 0-9 pass after lowercasing; any other letter, a space or a
					// symbol rejects the name, which still gets its separator below.
					foreach (char C in W) { if (!(C>='a' && C<='z')) if (!(C>='0' && C<='9')) {Okay=false;break;}}
					if (Okay) {
						mVarONames+=W;
						N++;
					}
					mVarONames+=C.STRSEP;
				}
			}
			// N counts the accepted names. With at least one, the first character is cut off; with
			// none, the list becomes empty. For example, "Alfa;;9x" gives the slots alfa, empty
			// and empty, with N=1.
			if (N>0) mVarONames=mVarONames.Substring(1); else mVarONames="";
		}
		// The dimension string is padded with '0' and cut to exactly MaxVarsO characters. A short
		// ini value such as "12" becomes "12" followed by zeros, and a longer one loses its tail.
		mVarODim=mCadIni[0].IniReadValueString(C.INILAY_O_SECTION_NAME,C.INILAY_NAME_VARODIM,new String('0',CadPezzo.MaxVarsO));
		mVarODim+=new String('0',CadPezzo.MaxVarsO);
		mVarODim=mVarODim.Substring(0,CadPezzo.MaxVarsO);
		// The V variables follow the same rules as the O variables, using MaxVarsV.
		mVarV=(short)TestRange((int)mCadIni[0].IniReadValueLong(C.INILAY_V_SECTION_NAME,C.INILAY_NAME_VARV,(long)CadPezzo.MaxVarsV),0,CadPezzo.MaxVarsV);
		mVarVNames=mCadIni[0].IniReadValueString(C.INILAY_V_SECTION_NAME,C.INILAY_NAME_VARVNAMES,"");
		if (!string.IsNullOrEmpty(mVarVNames)) {
			//26/07/06 v2.5.0
			mVarVNames=mVarVNames.ToLowerInvariant().Replace(C.STRSEP1,null);
			// This filter is identical to the O name filter: lowercase, STRSEP1 removed, at most
			// MaxVarsV parts, and invalid names left as empty slots.
			string[] Arr=mVarVNames.Split(new char[1] { ';' }, CadPezzo.MaxVarsV);
			mVarVNames=C.STRSEP;
			N=0;
			foreach(string W in Arr) {
				if (string.IsNullOrEmpty(W) || W.Length>CadPezzo.MaxFieldN) mVarVNames+=C.STRSEP;
				else if (W[0]>='0' && W[0]<='9') mVarVNames+=C.STRSEP;
				else {
					Okay=true;
					foreach (char C in W) { if (!(C>='a' && C<='z')) if (!(C>='0' && C<='9')) {Okay=false;break;}}
					if (Okay) {
						mVarVNames+=W;
						N++;
					}
					mVarVNames+=C.STRSEP;
				}
			}
			// As with the O names, the list is empty unless at least one V name was accepted.
			if (N>0) mVarVNames=mVarVNames.Substring(1); else mVarVNames="";
		}
		mVarVDim=mCadIni[0].IniReadValueString(C.INILAY_V_SECTION_NAME,C.INILAY_NAME_VARVDIM,new String('0',CadPezzo.MaxVarsV));
		mVarVDim+=new String('0',CadPezzo.MaxVarsV);
		// The V dimension string is padded and cut to exactly MaxVarsV characters.
		mVarVDim=mVarVDim.Substring(0,CadPezzo.MaxVarsV);

		//OPZIONI
		mEnSecDim=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_DIM,false);
		// mEnSecExe defaults on, while mEnSecWrap is always off here.
		mEnSecExe=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_EXE,true);
		mEnSecWrap=false;

		// The execution mode is checked against the TMODEXE range MODEL..OPT_BOTH, with OPT_BOTH
		// as the default.
		mItemModoExe=(byte)TestRange((int)mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_ITEM_MODEXE,(int)CadGeoMacro.TMODEXE.OPT_BOTH),(int)CadGeoMacro.TMODEXE.MODEL,(int)CadGeoMacro.TMODEXE.OPT_BOTH, (int)CadGeoMacro.TMODEXE.MODEL,(int)CadGeoMacro.TMODEXE.OPT_BOTH);
		mEnSecSpec=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_SPEC,false);
		mEnSecInfo=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_SIZE,false);
		mEnSecModel=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_MODEL,false);
		mEnSecGeo=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_GEO,true);
		mEnGeoModel=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_GEOMOD,false);

		mEnSecOpti=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_OPTI,false);
		mEnSecLink=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_LINK,false);
		mEnSecSide0=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_SEC_SIDE0,false);

		// Field E keeps these constructor defaults unless neither model section is enabled; only
		// then is its ini string read.
		mFieldE=new CommonSet.FIELD_SET(CAP_FIELD_E.T69_CHAR,(int)0,0,0,0,0);
		if (!mEnSecModel && !mEnGeoModel) {
			mFieldE.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_E,""), IsLevelEssential(true));
			// With a positive nValMax but the Side0 section off, nItemAdd is forced to 0.
			if (mFieldE.nValMax>0 && !mEnSecSide0) mFieldE.nItemAdd=0;
		}
		// These overrides run after the ini reads. The essential level hides the info and link
		// sections. Demo Advance forces the geometry section on, both model sections off and field
		// E's nValMax to 2, even when field E was not read.
		if (IsLevelEssential(true)) {
			mEnSecInfo=false;
			mEnSecLink=false;
		}
		else if (mDemoTest && (mDemoLevel==(int)TpLevel.Advance /* 2*/)) {
			mEnSecGeo=true;
			mEnGeoModel=false;
			mEnSecModel=false;
			mFieldE.nValMax=2;
		}

		//#V2.1.11
		mLevelSecSide0=(byte)TestRange((int)mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_LEVEL_SIDE0,(int)0), 0,2, 0,2);
		mLockSide0=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_LOCK_SIDE0,false);

		//#V3.8.2
		mEnProtoSide0=mCadIni[0].IniReadValueBool(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_PROTO_SIDE0,false);
		// Defaults to 1. When the ini sets it to 0, the Side0 level, lock and proto values read
		// just above are cleared, so this block must follow them.
		mEnF0_Sides=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_F0_SIDES,(long)1)>0)? 1:0);
		if (mEnF0_Sides==0) {
			mLevelSecSide0=0;
			mLockSide0=false;
			mEnProtoSide0=false;
		}
		// Link defaults on, while auto, auto program, S0 and rotate default off.
		mEnF0_Link=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_ENF0_LINK,(long)1)>0)? 1:0);
		mEnF0_Auto=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_ENF0_AUTO,(long)0)>0)? 1:0);
		mEnF0_AutoPrg=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_ENF0_AUTOPRG,(long)0)>0)? 1:0);
		mEnF0_S0=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_ENF0_S0,(long)0)>0)? 1:0);	//#V3.8.3
		mEnF0_Rotate=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_EN_F0_ROTATE,(long)0)>0)? 1:0);
		// Rotation is always off at essential level.
		if (IsLevelEssential(true)) mEnF0_Rotate=0;

		// Without a faces string and with the geometry section off, the classic faces string is
		// used unless the Side0 section and F0 auto are both on. mStrFaces can stay empty only in
		// that case or when the geometry section is on.
		if (string.IsNullOrEmpty(mStrFaces) && !mEnSecGeo) {
			//#2020 permetto sempre la possibilitÓ di modificare la geometreia principale
			if (!mEnSecSide0 || mEnF0_Auto==0) mStrFaces=C.STRFACES_CLASSIC;
		}

		//Other
		mSubcallMcr=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL,false);

		//#V3.8.30
		mSubMin=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_MIN,true);
		// The point mode, expanded variables and side values are checked against 0..2; expanded
		// variables and side default to 1.
		mSubPntXY=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_XY,0),0,2,0,0);

		mSubGeoXYZ=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_XYZ,false);
		mSubVars=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_VARS,false);
		mSubRules=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_RULES,false);
		mSubExpVars=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_EXPVARS,1), 0,2,1,1);
		mSubSide=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_SIDE,1), 0,2,1,1);

		// At essential level, subcall macros are turned off and side is set to 0. Other
		// non-professional levels force side 1, so only the professional level keeps the ini
		// value.
		if (IsLevelEssential(true)) {
			mSubcallMcr=false;
			mSubSide=0;
		}
		else if (!IsLevelProfessional(true)) mSubSide=1;

		//#V3.9.0
		mEnRfVarRadius=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RFRADIUS,(int)0),0,2, 0,0);
		mEnRfContorna=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RFCONTORNA,(long)0)>0)? 1:0);
		mEnRfInverte=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RFINVERTE,(long)0)>0)? 1:0);
		mEnRfVcutter=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RFVCUTTER,(long)0)>0)? 1:0);
		mEnRfZp=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RFZP,(long)0),0,2, 0,0);
		mEnRfVar=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RFVAR,(long)0),0,2, 0,0);
		mEnRfRed=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_RFRED,(long)0),0,2, 0,0);
		mEnParTest=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_PARTEST,(long)0)>0)? 1:0);

		//Defined Fields
		mFieldC=new FIELD_SET(CAP_FIELD_E.C67_CHAR,1,1,1,0,0);
		// Each FIELD_SET is built with its own defaults, and then ReadSettings receives the ini
		// string, possibly empty, together with the essential-level flag.
		mFieldC.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_C,""), IsLevelEssential(true));
		mFieldV=new FIELD_SET(CAP_FIELD_E.V86_OTHER,0,0,1,0,0);
		mFieldV.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_V,""), IsLevelEssential(true));
		mFieldL=new FIELD_SET(CAP_FIELD_E.L76_NUM,8,0,1,0,0);
		mFieldL.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_L,""), IsLevelEssential(true));
		mFieldB=new FIELD_SET(CAP_FIELD_E.B66_NAME,1,0,1,0,0);
		mFieldB.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_B,""), IsLevelEssential(true));
		mFieldM=new FIELD_SET(CAP_FIELD_E.M77_OTHER,0,1,1,0,0);
		mFieldM.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_M,""), IsLevelEssential(true));
		mFieldO=new FIELD_SET(CAP_FIELD_E.O79_OTHER,0,0,1,0,0);
		mFieldO.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_O,""), IsLevelEssential(true));
		mFieldK=new FIELD_SET(CAP_FIELD_E.K75_OTHER,0,0,1,0,0);
		mFieldK.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_K,""), IsLevelEssential(true));
		mFieldK1=new FIELD_SET(CAP_FIELD_E.K72_OTHER,0,0,1,0,0);
		mFieldK1.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_K1,""), IsLevelEssential(true));
		mFieldK2=new FIELD_SET(CAP_FIELD_E.K74_OTHER,0,0,1,0,0);
		mFieldK2.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_K2,""), IsLevelEssential(true));
		// Field N's first constructor value is 0 at essential level and 1 otherwise.
		mFieldN=new FIELD_SET(CAP_FIELD_E.N78_OTHER,IsLevelEssential(true)?0:1,1,1,1,0);
		mFieldN.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_N,""), IsLevelEssential(true));
		mFieldS=new FIELD_SET(CAP_FIELD_E.S83,0,0,0,0,0);
		mFieldS.ReadSettings(mCadIni[0].IniReadValueString(C.INILAY_FIELDS_SECTION_NAME,C.INILAY_NAME_FIELD_S,""), IsLevelEssential(true));

		//DefTecno Side
		mDefSetupSide=new CommonSet.TECNO_CODE();
		mDefSetupSide.ReadSettings(mCadIni[IdIniBase].IniReadValueString(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_DEFTEC,""));
		mDefPointSide=new CommonSet.TECNO_CODE();
		mDefPointSide.ReadSettings(mCadIni[IdIniBase].IniReadValueString(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_DEFPNT,""));
		// After reading, both default technology codes are forced to 1, whatever the ini held.
		mDefPointSide.nCode=mDefSetupSide.nCode=(short)1;
		mCopSetupSide=new CommonSet.TECNO_CODE[8];
		// There are eight copy entries each for setup and point, with key suffixes 0..7 matching
		// the array index.
		for (N=0;N<8;N++) mCopSetupSide[N].ReadSettings(mCadIni[IdIniBase].IniReadValueString(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SETUP_TECPNT_COP+N.ToString(),""));
		mCopPointSide=new CommonSet.TECNO_CODE[8];
		for (N=0;N<8;N++) mCopPointSide[N].ReadSettings(mCadIni[IdIniBase].IniReadValueString(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SETUP_TECEXT_COP+N.ToString(),""));

		//#V3.9.0
		mIsSetupGlobal=false;
		mCopSetupGlobal=new CommonSet.TECNO_CODE[CadPezzo.MaxTecGlobal];
		// Global setups use keys suffixed 0..MaxTecGlobal-1. mIsSetupGlobal starts false and turns
		// true only if an enabled entry passes the checks below.
		for (N=0;N<CadPezzo.MaxTecGlobal;N++) mCopSetupGlobal[N].ReadSettings(mCadIni[IdIniBase].IniReadValueString(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SETUP_TECGLB_COP+N.ToString(),""));
		// S holds the accepted names wrapped in separators, starting with a lone separator, so a
		// search for separator+name+separator finds only exact duplicates.
		S=C.STRSEP;
		j=0;
		// Only enabled entries are checked, and each one that fails has bEnable cleared.
		for (N=0;N<CadPezzo.MaxTecGlobal;N++) if (mCopSetupGlobal[N].bEnable!=0) {
				//#V4.3.12
				Okay=true;
				j=0;
				// A non-positive code or an empty name disables the entry but keeps its name.
				if (mCopSetupGlobal[N].nCode<=0 || string.IsNullOrEmpty(mCopSetupGlobal[N].stName)) {
					Okay=false;
				}
				else if (char.IsDigit(mCopSetupGlobal[N].stName[0]) || mCopSetupGlobal[N].stName.Length>CadPezzo.MaxFieldN) {
					Okay=false;
					j=1;
				}
				else if (S.IndexOf(C.STRSEP+mCopSetupGlobal[N].stName+C.STRSEP)>=0) {
					Okay=false;
				}
				else {
					// Names are not lowercased here, so an uppercase letter, like any character
					// outside a-z and 0-9, sets j and clears the name.
					foreach (char C in mCopSetupGlobal[N].stName) { if (!(C>='a' && C<='z')) if (!(C>='0' && C<='9')) {j=1;break;}}
				}
				if (j>0) {
					mCopSetupGlobal[N].stName=string.Empty;
					Okay=false;
				}

				if (!Okay) mCopSetupGlobal[N].bEnable=0;
				else {
					// The accepted name is appended to S so the duplicate check sees it for later
					// entries.
					S=S+mCopSetupGlobal[N].stName+C.STRSEP;
					mIsSetupGlobal=true;
				}
			}

		//#2023.08.31 colonne matrici/parametri...
		mMatrixColumn=TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_MICOLUMN,64),64,CadPezzo.MaxMxColumn);

		//Callback Physical Form
		mSectionsMx=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_SECTION,(long)0)>0)? 1:0);
		// Like mSectionsMx, the VarsR and Model callback flags default to 0.
		mVarsrMx=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_VARSR,(long)0)>0)? 1:0);
		mModelMx=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_SUBCALL_MODEL,(long)0)>0)? 1:0);

		//Optimization
		mOptiSecSpec="";
		// The open mode is checked against 0..2, and unit and RF default on.
		mOptiOpen=(byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPTO,(int)0),0,2,0,0);
		mOptiRf=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPTO_RF,(long)1)>0)? 1:0);
		mOptiUnit=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPTO_UNIT,(long)1)>0)? 1:0);
		mOptiUnFeed=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPTO_UNFEED,(long)0)>0)? 1:0);
		mOptiTecno=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPTO_TECNO,(long)0)>0)? 1:0);
		mOptiZeta=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPTO_ZETA,(long)0)>0)? 1:0);

		// Arc options start from SET_OPTIARCS(false), and then each flag is set from its ini key;
		// only ArcsXYZ defaults to true.
		mOptiArcs=new SET_OPTIARCS(false);
		mOptiArcs.ArcsAll=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPT_ARCS_ALL,false);
		mOptiArcs.ArcsXYZ=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPT_ARCS_XYZ,true);
		mOptiArcs.ArcsZ=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPT_ARCS_Z,false);
		mOptiArcs.ArcsElic=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPT_ARCS_ELIC,false);
		mOptiArcs.ArcsBeta=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPT_ARCS_BETA,false);
		mOptiArcs.ArcsRad=mCadIni[IdIniBase].IniReadValueBool(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_OPT_ARCS_RAD,false);
		

		// Build and params are read from the setup section of mCadIni[0], not from the base ini.
		mOptiBuild=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_SETUP_SECTION_NAME,C.INILAY_NAME_OPT_BUILD,(long)1)>0)? 1:0);
		mOptiParams=(byte)((mCadIni[0].IniReadValueLong(C.INILAY_SETUP_SECTION_NAME,C.INILAY_NAME_OPT_PARAMS,(long)0)>0)? 1:0);

		// Essential level forces build on and params off.
		if (IsLevelEssential(true)) {
			mOptiBuild=1;
			mOptiParams=0;
		}
		// Keys OPT_PARAMS+"1" onward map to mOptiPrun[0] onward. Each entry is zeroed first and
		// read from the ini only above essential level, so at essential level all entries stay 0.
		for (N=1;N<=CadPezzo.MaxExeParam;N++) {
			mOptiPrun[N-1]=0;
			if (!IsLevelEssential(true)) mOptiPrun[N-1]=(int)mCadIni[0].IniReadValueLong(C.INILAY_SETUP_SECTION_NAME,C.INILAY_NAME_OPT_PARAMS+N.ToString(),(int)0);
		}

		//#2020
		mEnFunz=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_UTI_FUNZ,(long)0)==0)? 0:1);
		// mEnFunz above tests ==0 rather than >0, so a negative ini value enables it too.
		// mEnFunzCst is reset to 0 and read only when mEnFunz is on.
		mEnFunzCst=0;
		if (mEnFunz>0) mEnFunzCst=(byte)((mCadIni[IdIniBase].IniReadValueLong(C.INILAY_VERSIONS_SECTION_NAME,C.INILAY_NAME_UTI_CST,(long)0)==0)? 0:1);

	}
	#endregion
}
//----------------------------------------------------------------------------------------------
}
