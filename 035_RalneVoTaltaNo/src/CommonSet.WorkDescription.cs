/*
 * Builds one text string that describes the machining operation that mCadPiece and mCadWork
 * currently point at, so it can be shown or exported. It branches on mCadWork.Tipo and appends
 * coordinates, arc data and parameter values as "&"-separated fields, using the "%1%", "%2", "%3",
 * "%4" and "\x" markers. The method reads and writes shared static state: it resets stcAddrLav,
 * reads stcActualLine and the act* technology values, and sets mUseRealRTL to false while it
 * builds and back to true at the end. When nList is positive, the states and technology values
 * come from the piece instead, and the "N0 G98 %1%" header and every "%3" marker are removed from
 * the result.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

using System.IO;

using Tao.Platform.Windows;

using RalneVo.CadGeos.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLabel;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadViewTecno.v2;
using System.Drawing.Drawing2D;
using RalneVo.CadDataWork.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadOpti.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    #region CLASS <CommonSet>

    internal static partial class CommonSet
    {
        /// <summary>
        /// With nList at 0 the text is built for the actual line, from stcActualLine and the act*
        /// globals. With nList above 0 it works in list mode and reads states and technology values
        /// through mCadPiece. bCrf chooses the Crf geometry only when the operation reports a
        /// nonzero nCrfLav. bListExp replaces the expanded flag only in list mode. bProps adds the
        /// property flags only for the actual line.
        /// </summary>
        internal static string OttieneTestoQuote(Int16 nList, bool bCrf, bool bListExp, bool bProps)
        {
            // When the actual line has a positive fieldC, the method returns an empty string
            // before it changes stcAddrLav or mUseRealRTL, so both keep their previous values.
            if (nList == 0 && stcActualLine.fieldC > 0)
                return string.Empty;

            #region LOCAL VARIABLE

            string stNcModel = string.Empty;
            string stNcFace = string.Empty;
            string stNcGeos = string.Empty;
            string stAux = string.Empty;

            CAD_FACE3D fac;
            fac = new CAD_FACE3D();

            CAD_PNT3D pig;
            pig = new CAD_PNT3D();
            CAD_PNT3D peg;
            peg = new CAD_PNT3D();
            CAD_PNT3D pcg;
            pcg = new CAD_PNT3D();
            CAD_PNT3D pao;
            pao = new CAD_PNT3D();
            CAD_PNT3D pct;
            pct = new CAD_PNT3D();
            CAD_VECT vec;
            vec = new CAD_VECT();

            PieceOnePar par;
            par = new PieceOnePar();

            Int16 nArcApertRot = 0, nArcHide = 0, nArcRotOK = 0, nConic = 0, nSpliceCham = 0, nSplice = 0;
            double arcApert = 0, pntpx = 0, pntpy = 0, pntpz = 0;
            double S1bis = 0, S2bis = 0, S3bis = 0, S4bis = 0;
            int nFlyMany = 0;
            int nSide;
            int nFound = 0;
            Int16 nCrfLav = 0;
            enTipoLav typeCrfIn = enTipoLav.Unknown, typeCrfOut = enTipoLav.Unknown;
            enTipoLav typeGeo = enTipoLav.Unknown, typeIn = enTipoLav.Unknown, typeOut = enTipoLav.Unknown;
            Int16 nLensIn = 0, nLensOut = 0;
            double fiBeta = 0, fljtang = 0;
            Int16 nLri = 0;
            // The decimal count follows the unit: mPrgUnit 0 uses mDecMM and any other value uses
            // mDecINCH. Almost every coordinate below is formatted with nmDec. The exceptions are
            // the tool-centre XM/YM values, which always use 2 decimals, and the @Q conic value,
            // which always uses 3.
            Int16 nmDec = mPrgUnit == 0 ? mDecMM : mDecINCH;

            #endregion

            // stcAddrLav is passed to GetStatesLav, GetTcOrientedLav, GetParLav, GetGeosLav and
            // GetTecnoLav further down, so it must be reset before any of them runs. nList is
            // stored only as a 0/1 flag; for example, nList 5 stores 1.
            stcAddrLav.nList = (Int16)(nList > 0 ? 1 : 0);
            stcAddrLav.numProg = 0;
            stcAddrLav.numKey = 0;
            bool bExp = stcActualLine.numExp != 0;

            // The states start from the act* globals and are replaced by the piece's own values
            // only in list mode. stateOk and stateCond change which text form is chosen, and
            // stateHook decides whether a Triangle gets the technology tail.
            Int16 stateOk = actStateOk;
            Int16 stateExe = actStateExe;
            Int16 stateSel = actStateSel;
            Int16 stateCond = actStateCond;
            Int16 stateHook = actStateHook;
            if (nList > 0)
            {
                mCadPiece.GetStatesLav(stcAddrLav, ref stateOk, ref stateExe, ref stateSel, ref stateCond, ref stateHook);
                bExp = bListExp;
            }
            // These calls fill the Crf count, fiBeta, the geometry types and the lead lens counts
            // that the branches below test. They do not depend on stcAddrLav.
            mCadPiece.GeoCrfInfoLav(ref nCrfLav, ref fiBeta, ref typeCrfIn, ref typeCrfOut);
            mCadPiece.GeoInfoLav(ref typeGeo, ref typeIn, ref typeOut, ref nLensIn, ref nLensOut);

            // pig receives the base point. Unknown, Triangle and Sheet write it as "P=x,y,z", and
            // the Quad/NestedTriangle non-Crf path uses it as the end point. Several branches
            // overwrite pig later, so any use after that sees the new value.
            mCadPiece.GeoPappLav(ref pig);

            // Of these values, the code below reads only tcX, tcY and tcHproc.
            int tcD = 0, tcA = 0, tcHproc = 0, tcAux = 0;
            double tcX = 0, tcY = 0;
            // bSPloop enables the GetGeosLav field block after the switch. It is set by the
            // Quad/NestedTriangle non-Crf path and by Sheet subtype 1. doEnd enables the
            // technology tail; it is set by Unknown, by Triangle when stateHook is 0, and by the
            // last Path fallback.
            bool bSPloop = false;
            bool doEnd = false;

            // In/out lead text is written only when this is true. For example, mViewRf true with
            // nCrfLav 2 and mViewInOut false gives false, while mViewInOut true always gives true.
            bool bWriteProps = (mViewRf && nCrfLav == 0) || mViewInOut;

            // nFaceGo becomes 1 when the actual face is above 6, or when the face is 0 and
            // mFaceF0_Actual is above 6. The Triangle branch uses it to add the XM/YM tool-centre
            // fields.
            Int16 nFaceGo = 0;
            if (mActualFace > 6 || (mActualFace == 0 && mFaceF0_Actual > 6))
                nFaceGo = 1;

            // mUseRealRTL stays false while the string is built and is set back to true just
            // before the return.
            mUseRealRTL = false;
            // A Tipo with no case here leaves stNcModel empty, so only the tails after the switch
            // are appended.
            switch (mCadWork.Tipo)
            {
                case enTipoLav.Unknown:
                    // The Unknown header is followed either by the TestoCustom text for the AUX1
                    // field or, when that text is empty, by the base point. doEnd is set in both
                    // cases.
                    stNcModel = "N0 G98 %1%" + mCadWork.FormatoAscii + "%2";
                    stAux = TestoCustom(mCadWork.Codice, mCadWork.FieldDescrAux("@AUX1@"), nList);
                    if (string.IsNullOrEmpty(stAux))
                    {
                        stNcModel += "P=" + FormattaQuota(pig.x, nmDec, false)
                            + "," + FormattaQuota(pig.y, nmDec, false)
                            + "," + FormattaQuota(pig.z, nmDec, false);
                    }
                    else
                        stNcModel += stAux;
                    doEnd = true;
                    break;
                case enTipoLav.Triangle:
                    stNcModel = "N0 G98 %1%" + mCadWork.FormatoAscii + "%2";
                    stAux = TestoCustom(mCadWork.Codice, mCadWork.FieldDescrAux("@AUX1@"), nList);
                    if (string.IsNullOrEmpty(stAux))
                    {
                        // This is the non-Crf path, taken when bCrf is false or the operation has
                        // no Crf. nLri -1 is the index it passes to the start and end point
                        // queries.
                        if (!bCrf || nCrfLav == 0)
                        {
                            nLri = -1;
                            // Only the plain base point is written in list mode, when leads are
                            // not shown, or when there is no inbound lead. Otherwise pig is
                            // re-read as the lead start and pcg as its end, and the lead is
                            // described after the point.
                            if (nList > 0 || !bWriteProps || typeIn == enTipoLav.Unknown)
                            {
                                stNcModel += "P=" + FormattaQuota(pig.x, nmDec, false)
                                    + "," + FormattaQuota(pig.y, nmDec, false)
                                    + "," + FormattaQuota(pig.z, nmDec, false);
                            }
                            else
                            {
                                mCadPiece.GeoPiniLav(0, nLri, ref pig);
                                mCadPiece.GeoPendLav(0, nLri, ref pcg);
                                stNcModel += "P=" + FormattaQuota(pig.x, nmDec, false)
                                    + "," + FormattaQuota(pig.y, nmDec, false)
                                    + "," + FormattaQuota(pig.z, nmDec, false);
                                // The message number depends only on whether the inbound lead type
                                // is NestedTriangle (920) or not (921).
                                nFlyMany = typeIn == enTipoLav.NestedTriangle ? 920 : 921;
                                stNcModel += "%3" + LeggiMessaggio(nFlyMany, false) + "%3" + lrmChar.ToString();
                                // When nLensIn is 2, an intermediate point is added that uses the
                                // start's x and y with the end's z.
                                if (nLensIn == 2)
                                    stNcModel += "P=" + FormattaQuota(pig.x, pig.y, pcg.z, nmDec, ';') + @"\x";
                                stNcModel += "P=" + FormattaQuota(pcg, nmDec) + @"\x";

                                if (typeIn != enTipoLav.NestedTriangle)
                                {
                                    mCadPiece.GeoArcInfoLav(0, nLri, ref nArcApertRot, ref nArcHide, ref nArcRotOK, ref arcApert);
                                    mCadPiece.GeoArcCenterLav(0, nLri, ref pao);
                                    // nArcHide selects which centre coordinate is replaced by
                                    // "@Xo": 2 hides x, 1 hides y and 0 hides z. For example,
                                    // nArcHide 0 gives "x;y;@Xo". The value from AdapteArcoRot
                                    // then chooses "RO" when it is 0 and "RC" otherwise. The same
                                    // pattern repeats for every lead and arc below.
                                    stNcModel += "-&@O=" + (nArcHide != 2 ? FormattaQuota(pao.x, nmDec, false) : "@Xo") +
                                        ";" + (nArcHide != 1 ? FormattaQuota(pao.y, nmDec, false) : "@Xo") +
                                        ";" + (nArcHide != 0 ? FormattaQuota(pao.z, nmDec, false) : "@Xo") +
                                        "&R=" + FormattaQuota(arcApert, nmDec, false) + "&" + (AdapteArcoRot(nArcHide, nArcRotOK) == 0 ? "RO" : "RC");
                                }
                            }

                            // The oriented tool-centre values are added only when the work has a
                            // subtype or the face needs it. XM and YM always use 2 decimals, and
                            // "ZM=25" is a fixed text written whenever tcHproc is positive.
                            mCadPiece.GetTcOrientedLav(stcAddrLav, ref tcD, ref tcA, ref tcHproc, ref tcAux, ref tcX, ref tcY);
                            if (mCadWork.SottoTipo > 0 || nFaceGo > 0)
                            {
                                stNcModel += "&XM=" + FormattaQuota(tcX, (Int16)2, false);
                                stNcModel += ",YM=" + FormattaQuota(tcY, (Int16)2, false);
                                if (tcHproc > 0)
                                    stNcModel += ",ZM=25";
                            }
                        }
                        else
                        {
                            // In the Crf path the geometry queries get 1 as their first argument
                            // instead of 0. nLri 0 addresses the inbound side and 1 the outbound
                            // side.
                            nLri = 0;
                            mCadPiece.GeoPiniLav(1, nLri, ref pig);
                            stNcModel += "P=" + FormattaQuota(pig.x, nmDec, false)
                                + "," + FormattaQuota(pig.y, nmDec, false)
                                + "," + FormattaQuota(pig.z, nmDec, false);
                            if (typeCrfIn != enTipoLav.Unknown)
                            {
                                mCadPiece.GeoPendLav(1, nLri, ref pcg);
                                // The Crf inbound lead always uses message 929, whatever its type;
                                // only the outbound lead switches between 920 and 921.
                                stNcModel += "%3" + LeggiMessaggio(929, false) + lrmChar.ToString() + "P=" + FormattaQuota(pcg, nmDec) + @"\x";
                            }
                            if (typeCrfOut != enTipoLav.Unknown)
                            {
                                nLri = 1;
                                mCadPiece.GeoPendLav(1, nLri, ref pcg);
                                nFlyMany = typeCrfOut == enTipoLav.NestedTriangle ? 920 : 921;
                                stNcModel += "%3" + LeggiMessaggio(nFlyMany, false) + lrmChar.ToString() + "P=" + FormattaQuota(pcg, nmDec) + @"\x";
                                if (typeCrfOut != enTipoLav.NestedTriangle)
                                {
                                    mCadPiece.GeoArcInfoLav(1, nLri, ref nArcApertRot, ref nArcHide, ref nArcRotOK, ref arcApert);
                                    mCadPiece.GeoArcCenterLav(1, nLri, ref pao);
                                    stNcModel += "-&@O=" + (nArcHide != 2 ? FormattaQuota(pao.x, nmDec, false) : "@Xo") +
                                        ";" + (nArcHide != 1 ? FormattaQuota(pao.y, nmDec, false) : "@Xo") +
                                        ";" + (nArcHide != 0 ? FormattaQuota(pao.z, nmDec, false) : "@Xo") +
                                        "&R=" + FormattaQuota(arcApert, nmDec, false) + "&" + (AdapteArcoRot(nArcHide, nArcRotOK) == 0 ? "RO" : "RC");
                                }
                            }
                        }
                    }
                    else
                        stNcModel += stAux;
                    // A Triangle gets the technology tail only when its hook state is 0.
                    if (stateHook == 0)
                        doEnd = true;
                    break;
                case enTipoLav.Quad:
                case enTipoLav.NestedTriangle:
                    if (!bCrf || nCrfLav == 0)
                    {
                        // Only this non-Crf path turns on the GetGeosLav field block for Quad and
                        // NestedTriangle.
                        bSPloop = true;

                        // pcg is the start point and pig, the base point from GeoPappLav, is the
                        // end point. GeoSplineInfoLav returning 0 marks a spline; otherwise the
                        // conic and arc data are read.
                        mCadPiece.GeoPiniLav(0, 0, ref pcg);
                        if (mCadPiece.GeoSplineInfoLav(ref pntpx, ref pntpy, ref pntpz) == 0)
                            nSplice = 1;
                        else
                        {
                            mCadPiece.GeoConicaInfoLav(ref nConic, ref pntpx, ref pntpy, ref pntpz, ref S1bis, ref S2bis, ref S3bis, ref S4bis);
                            mCadPiece.GeoArcInfoLav(0, 0, ref nArcApertRot, ref nArcHide, ref nArcRotOK, ref arcApert);
                            if (nConic == 0)
                            {
                                // For these five codes on a non-conic arc, nSpliceCham is set, and
                                // nArcApertRot is reused to record whether the start equals the
                                // end within EpsilonQuota.
                                if (mCadWork.Codice == 2216 || mCadWork.Codice == 2217 || mCadWork.Codice == 2225 || mCadWork.Codice == 2148 || mCadWork.Codice == 2149)
                                {
                                    nSpliceCham = 1;
                                    nArcApertRot = (Int16)(pcg.PntEQPnt(pig, EpsilonQuota()) ? 1 : 0);
                                }
                            }
                        }

                        // The full description is written for a conic, a spline, one of the listed
                        // codes, or when the text is not expanded. An expanded plain operation
                        // gets the short 923 form with just its two points.
                        if (nConic > 0 || nSplice > 0 || nSpliceCham > 0 || !bExp)
                        {
                            // && binds tighter than ||, so this reads (NestedTriangle and not one
                            // of the listed codes) or stateOk 0. Either case writes the two-point
                            // linear form.
                            if (mCadWork.Tipo == enTipoLav.NestedTriangle && nSpliceCham == 0 || stateOk == 0)
                            {
                                nFlyMany = nSplice == 1 ? 927 : 920;
                                stNcModel = "N0 G98 %1%" + LeggiMessaggio(nFlyMany, false) + "%3" + lrmChar.ToString() +
                                    "P=" + FormattaQuota(pcg, nmDec) + "&P=" + FormattaQuota(pig, nmDec) + @"\x";
                                if (mCadWork.Tipo == enTipoLav.NestedTriangle && nSplice == 0)
                                {
                                    // For a NestedTriangle that is not a spline, the @C1 values
                                    // come from vec, which VectCosLin fills from the start and end
                                    // points. The raw difference end minus start is kept in
                                    // stNcFace. For example, start (0,0,0) and end (10,0,0) give
                                    // @C2=10,0,0. stNcFace is appended only inside the GetGeosLav
                                    // block.
                                    vec.VectCosLin(pcg.x, pcg.y, pcg.z, pig.x, pig.y, pig.z);
                                    stNcModel += @"@C1=" + FormattaQuota(vec.cx, nmDec, true)
                                        + ";" + FormattaQuota(vec.cy, nmDec, true)
                                        + ";" + FormattaQuota(vec.cz, nmDec, true) + @"\x";

                                    stNcFace = @"@C2=" + FormattaQuota(pig.x - pcg.x, nmDec, true)
                                        + "," + FormattaQuota(pig.y - pcg.y, nmDec, true)
                                        + "," + FormattaQuota(pig.z - pcg.z, nmDec, true);
                                }
                            }
                            else
                            {
                                mCadPiece.GeoArcCenterLav(0, 0, ref pao);
                                // Each of the listed codes has its own message number. Otherwise
                                // nArcApertRot picks 921 or 922, and for a conic nConic 1 picks
                                // 925 while any other value picks 926. Only this header is
                                // uppercased.
                                if (nSpliceCham > 0)
                                {
                                    if (mCadWork.Codice == 2216)
                                        nFlyMany = 958;
                                    else if (mCadWork.Codice == 2217)
                                        nFlyMany = 959;
                                    else if (mCadWork.Codice == 2148)
                                        nFlyMany = 1418;
                                    else if (mCadWork.Codice == 2149)
                                        nFlyMany = 1419;
                                    else if (mCadWork.Codice == 2225)
                                        nFlyMany = 1958;
                                }
                                else if (nConic == 0)
                                    nFlyMany = nArcApertRot == 0 ? 921 : 922;
                                else
                                    nFlyMany = nConic == 1 ? 925 : 926;
                                // When nArcApertRot is nonzero, the start point is left out and
                                // the text runs "&P=end". The centre follows, using the same "@Xo"
                                // hiding rule.
                                stNcModel = "N0 G98 %1%" + LeggiMessaggio(nFlyMany, false).ToUpperInvariant() + "%3" + lrmChar.ToString() +
                                    (nArcApertRot == 0 ? "P=" + FormattaQuota(pcg, nmDec) + "&" : "&") + "P=" + FormattaQuota(pig, nmDec) + "&" +
                                    (nArcHide != 2 ? FormattaQuota(pao.x, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 1 ? FormattaQuota(pao.y, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 0 ? FormattaQuota(pao.z, nmDec, false) : "@Xo") + @"\x";
                                // A hidden centre coordinate, meaning any nonzero nArcHide, adds
                                // the arc's middle point as "&M=".
                                if (nArcHide != 0)
                                {
                                    mCadPiece.GeoArcPmidLav(0, 0, ref pao);
                                    stNcModel += "&M=" + FormattaQuota(pao.x, nmDec, false) +
                                        ";" + FormattaQuota(pao.y, nmDec, false) + ";" + FormattaQuota(pao.z, nmDec, false) + @"\x";
                                }
                                // AP is written when the operation is not one of the listed codes
                                // and not a type 1 conic, or when it is one of the listed codes on
                                // a Quad.
                                if ((nSpliceCham == 0 && nConic != 1) ||
                                    (nSpliceCham > 0 && mCadWork.Tipo == enTipoLav.Quad))
                                    stNcModel += "&AP=" + FormattaQuota(arcApert, nmDec, false);

                                if (nSpliceCham > 0 && mCadWork.Codice == 2149)
                                {
                                    par.nID = 8043;
                                    if (mCadPiece.GetParLav(stcAddrLav, ref par) == 0 && Math.Abs(par.numValue - arcApert) > EpsilonQuota())
                                        stNcModel += "&@I=" + FormattaQuota(par.numValue, nmDec, false);
                                }
                                else if (nSpliceCham > 0 && mCadWork.Codice == 2225)
                                {
                                    pntpx = arcApert;
                                    par.nID = 8043;
                                    if (mCadPiece.GetParLav(stcAddrLav, ref par) == 0)
                                        pntpx = par.numValue;
                                    par.nID = 8050;
                                    if (mCadPiece.GetParLav(stcAddrLav, ref par) == 0 && IntValue(par.numValue) > 0)
                                        pntpx = arcApert * pntpx / 100;
                                    stNcModel += "&@I=" + FormattaQuota(pntpx, nmDec, false);
                                }
                                else if (nSpliceCham > 0 && mCadWork.Codice == 2216)
                                {
                                    // For code 2216, the first @A value is twice the XY-plane
                                    // distance from the start to the centre; a distance of 5 gives
                                    // 10. The second value is whatever par holds after the 8043
                                    // request.
                                    par.nID = 8043;
                                    mCadPiece.GetParLav(stcAddrLav, ref par);
                                    pntpy = par.numValue;
                                    pntpx = 2 * CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, pcg, pao);
                                    stNcModel += "&@A=" + FormattaQuota(pntpx, nmDec, false);
                                    stNcModel += "," + FormattaQuota(pntpy, nmDec, false);
                                }
                                else if (nConic > 0)
                                {
                                    // For a conic, @A holds the first two values from the conic
                                    // query and @Q the third, with 3 decimals.
                                    stNcModel += "&@A=" + FormattaQuota(pntpx, nmDec, false);
                                    stNcModel += "," + FormattaQuota(pntpy, nmDec, false);
                                    stNcModel += "&@Q=" + FormattaQuota(pntpz, (Int16)3, false);
                                }
                                stNcModel += "&" + (AdapteArcoRot(nArcHide, nArcRotOK) == 0 ? "RO" : "RC") + "%3";
                            }
                        }
                        else
                        {
                            // This short form has message 923, the start point and the end point,
                            // with no arc data.
                            stNcModel = "N0 G98 %1%" + LeggiMessaggio(923, false) + "%3" + lrmChar.ToString() +
                                "P=" + FormattaQuota(pcg, nmDec) + "&P=" + FormattaQuota(pig, nmDec) + @"\x";
                        }

                        // stNcGeos is kept apart from stNcModel and appended after the GetGeosLav
                        // fields, so the corner and the outbound lead come last.
                        stNcGeos = string.Empty;
                        // The corner point is added only when mEnCorner is positive and
                        // GeoPcornerLav returns 0.
                        if (mEnCorner > 0 && mCadPiece.GeoPcornerLav(ref pcg) == 0)
                        {
                            stNcGeos += @"\x" + lrmChar.ToString();
                            stNcGeos += "P=" + FormattaQuota(pcg.x, pcg.y, pcg.z, nmDec, ';') + @"\x";
                        }

                        if (bWriteProps && typeOut != enTipoLav.Unknown)
                        {
                            nLri = 1;
                            mCadPiece.GeoPendLav(0, nLri, ref pcg);
                            nFlyMany = typeOut == enTipoLav.NestedTriangle ? 920 : 921;
                            stNcGeos += @"\x%2" + LeggiMessaggio(nFlyMany, false) + "%3" + lrmChar.ToString();
                            // When nLensOut is 2, an intermediate point is added that uses the
                            // lead end's x and y with the main end's z.
                            if (nLensOut == 2)
                                stNcGeos += "P=" + FormattaQuota(pcg.x, pcg.y, pig.z, nmDec, ';') + @"\x";
                            stNcGeos += "P=" + FormattaQuota(pcg, nmDec) + @"\x";
                            if (typeOut != enTipoLav.NestedTriangle)
                            {
                                mCadPiece.GeoArcInfoLav(0, nLri, ref nArcApertRot, ref nArcHide, ref nArcRotOK, ref arcApert);
                                mCadPiece.GeoArcCenterLav(0, nLri, ref pao);
                                stNcGeos += "-&@O=" + (nArcHide != 2 ? FormattaQuota(pao.x, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 1 ? FormattaQuota(pao.y, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 0 ? FormattaQuota(pao.z, nmDec, false) : "@Xo") +
                                    "&R=" + FormattaQuota(arcApert, nmDec, false) + "&" + (AdapteArcoRot(nArcHide, nArcRotOK) == 0 ? "RO" : "RC") + "%3";
                            }
                        }
                    }
                    else
                    {
                        // In the Crf path nLri stays 0 when a spline is found, because it is set
                        // only in the non-spline branch and already starts at 0.
                        if (mCadPiece.GeoSplineInfoLav(ref pntpx, ref pntpy, ref pntpz) == 0)
                            nSplice = 1;
                        else
                        {
                            mCadPiece.GeoConicaInfoLav(ref nConic, ref pntpx, ref pntpy, ref pntpz, ref S1bis, ref S2bis, ref S3bis, ref S4bis);
                            nLri = 0;
                            mCadPiece.GeoArcInfoLav(1, nLri, ref nArcApertRot, ref nArcHide, ref nArcRotOK, ref arcApert);
                        }

                        // pcg and pig are re-read as the start and end of the Crf geometry, so the
                        // base point in pig is replaced here.
                        mCadPiece.GeoPiniLav(1, nLri, ref pcg);
                        mCadPiece.GeoPendLav(1, nLri, ref pig);

                        if (nConic > 0 || nSplice > 0 || !bExp)
                        {
                            // The Crf path has no special codes. A NestedTriangle inbound type
                            // writes the linear form; any other inbound type writes the arc form.
                            if (typeCrfIn == enTipoLav.NestedTriangle)
                            {
                                nFlyMany = nSplice == 1 ? 927 : 920;
                                stNcModel = "N0 G98 %1%" + LeggiMessaggio(nFlyMany, false) + "%3" + lrmChar.ToString() +
                                    "P=" + FormattaQuota(pcg, nmDec) + "&P=" + FormattaQuota(pig, nmDec) + @"\x";
                            }
                            else
                            {
                                mCadPiece.GeoArcCenterLav(1, nLri, ref pao);
                                if (nConic == 0)
                                    nFlyMany = nArcApertRot == 0 ? 921 : 922;
                                else
                                    nFlyMany = nConic == 1 ? 925 : 926;
                                // These points are formatted through CadType.FormattaQuota with
                                // ";" and '.', and the header is not uppercased, unlike the
                                // non-Crf arc form.
                                stNcModel = "N0 G98 %1%" + LeggiMessaggio(nFlyMany, false) + "%3" + lrmChar.ToString() +
                                    (nArcApertRot == 0 ? "P=" + CadType.FormattaQuota(pcg, ";", nmDec, '.') + "&" : "&") +
                                    "P=" + CadType.FormattaQuota(pig, ";", nmDec, '.') + "&" +
                                    (nArcHide != 2 ? FormattaQuota(pao.x, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 1 ? FormattaQuota(pao.y, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 0 ? FormattaQuota(pao.z, nmDec, false) : "@Xo") + @"\x";
                                if (nConic != 1)
                                    stNcModel += "&AP=" + FormattaQuota(arcApert, nmDec, false);
                                if (nConic > 0)
                                {
                                    stNcModel += "&@A=" + FormattaQuota(pntpx, nmDec, false);
                                    stNcModel += "," + FormattaQuota(pntpy, nmDec, false);
                                    stNcModel += "&@Q=" + FormattaQuota(pntpz, (Int16)3, false);
                                }
                                stNcModel += "&" + (AdapteArcoRot(nArcHide, nArcRotOK) == 0 ? "RO" : "RC") + "%3";
                            }
                        }
                        else
                        {
                            // In this short form the end point is written as "&@W=" instead of
                            // "&P=".
                            stNcModel = "N0 G98 %1%" + LeggiMessaggio(923, false) + "%3" + lrmChar.ToString() +
                                "P=" + FormattaQuota(pcg, nmDec) + "&@W=" + FormattaQuota(pig, nmDec) + @"\x";
                        }

                        // The Crf outbound lead and the Crf corner are appended straight to
                        // stNcModel, so they come before any stNcGeos text, which stays empty on
                        // this path.
                        if (typeCrfOut != enTipoLav.Unknown)
                        {
                            nLri = 1;
                            mCadPiece.GeoPendLav(1, nLri, ref pcg);
                            nFlyMany = typeCrfOut == enTipoLav.NestedTriangle ? 920 : 921;
                            stNcModel += @"\x%2" + LeggiMessaggio(nFlyMany, false) + "%3" + lrmChar.ToString() +
                                "P=" + FormattaQuota(pcg.x, nmDec, false) + ";" + FormattaQuota(pcg.y, nmDec, false) + ";" + FormattaQuota(pcg.z, nmDec, false) + @"\x";
                            if (typeCrfOut != enTipoLav.NestedTriangle)
                            {
                                mCadPiece.GeoArcInfoLav(1, nLri, ref nArcApertRot, ref nArcHide, ref nArcRotOK, ref arcApert);
                                mCadPiece.GeoArcCenterLav(1, nLri, ref pao);
                                stNcModel += "-&@O=" + (nArcHide != 2 ? FormattaQuota(pao.x, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 1 ? FormattaQuota(pao.y, nmDec, false) : "@Xo") +
                                    ";" + (nArcHide != 0 ? FormattaQuota(pao.z, nmDec, false) : "@Xo") +
                                    "&R=" + FormattaQuota(arcApert, nmDec, false) + "&" + (AdapteArcoRot(nArcHide, nArcRotOK) == 0 ? "RO" : "RC") + "%3";
                            }
                        }

                        if (mEnCorner > 0 && mCadPiece.GeoCrfPcornerLav(ref pcg) == 0)
                        {
                            stNcModel += @"\x" + lrmChar.ToString();
                            stNcModel += "P=" + FormattaQuota(pcg.x, pcg.y, pcg.z, nmDec, ';') + @"\x";
                        }
                    }
                    break;
                case enTipoLav.Sheet:
                    if (mCadWork.SottoTipo == 1)
                        bSPloop = true;
                    // A condition state of 0 adds "-&@C=1-" after the header; any other state adds
                    // only "&". Path uses the same rule.
                    stNcModel = "N0 G98 %1%" + mCadWork.FormatoAscii + "%3" + (stateCond == 0 ? @"-&@C=1-" : "&");
                    par.nID = 8117;
                    // Parameter 8117 is written as @O only when it reads successfully with nTipo
                    // 2, and "*" stands in for an empty string value.
                    if (mCadPiece.GetParLav(stcAddrLav, ref par) == 0 && par.nTipo == 2)
                        stNcModel += @"@O=" + (!string.IsNullOrEmpty(par.stValue) ? par.stValue : "*") + @"\x";
                    stAux = TestoCustom(mCadWork.Codice, mCadWork.FieldDescrAux("@AUX1@"), nList);
                    if (string.IsNullOrEmpty(stAux))
                    {
                        // Without custom text, points are written only for expanded text: the base
                        // point, then the start as P1 and the end as @W.
                        if (bExp)
                        {
                            mCadPiece.GeoPiniLav(0, 0, ref pcg);
                            mCadPiece.GeoPendLav(0, 0, ref pao);
                            stNcModel += "P=" + FormattaQuota(pig.x, nmDec, false)
                                + "," + FormattaQuota(pig.y, nmDec, false)
                                + "," + FormattaQuota(pig.z, nmDec, false);
                            stNcModel += "&P1=" + FormattaQuota(pcg, nmDec) + "&@W=" + FormattaQuota(pao, nmDec) + @"\x";
                        }
                    }
                    else
                    {
                        // Custom text replaces the geometry and also cancels the GetGeosLav block
                        // for subtype 1.
                        stNcModel += stAux;
                        bSPloop = false;
                    }
                    nFlyMany = 0;
                    nSide = 0;
                    nLri = 0;
                    // Only a result of -4 from GetLinkLav triggers reading the linked sides.
                    if (mCadPiece.GetLinkLav(ref nFlyMany, ref nSide, ref nFound) == -4)
                    {
                        mCadPiece.GetLinkedSides(ref stAux);
                        if (!string.IsNullOrEmpty(stAux))
                        {
                            if (!string.IsNullOrEmpty(mCustFaces))
                            {
                                // The list is wrapped in ';' so that every side number is matched
                                // as a whole token. Each face from 1 to 6 is remapped through
                                // mCustFaces, and this needs mCustFaces to have at least 6
                                // characters. Each remapped number is marked with '*' so that
                                // later passes skip it, and the marks are removed afterwards.
                                string wrappedSides = ";" + stAux + ";";
                                for (nSide = 1; nSide <= 6; nSide++)
                                {
                                    stAux = wrappedSides.Replace(";" + nSide.ToString() + ";", ";*" + mCustFaces[nSide - 1].ToString() + ";");
                                    wrappedSides = stAux;
                                }
                                // For example, sides "1;3" with mCustFaces "654321" become
                                // ";*6;*4;" and then "6;4" once the marks are removed and the ';'
                                // are trimmed.
                                stAux = stAux.Replace("*", "");
                            }
                            stAux = stAux.Trim(new char[] { ';' });
                            // The side list is added after "W2=", the work's ASCII format and
                            // "%4".
                            stNcModel += @"\xW2=" + mCadWork.FormatoAscii + @"%4\x" + stAux;
                        }
                    }
                    break;
                case enTipoLav.Path:
                    stNcModel = "N0 G98 %1%" + mCadWork.FormatoAscii + "%3" + (stateCond == 0 ? @"-&@C=1-" : "&");
                    if (mCadWork.Codice == 2020)
                    {
                        // For code 2020 the first overload supplies the @C value and the three
                        // face points. The second overload then refills nCrfLav, nArcHide, pig and
                        // related values for the origin, AP and TR fields.
                        mCadPiece.GeoFaceInfoLav(ref nArcHide, ref nArcApertRot, ref fac, ref pao, ref pct, ref pcg);
                        stNcModel += @"\x@C=" + nArcHide.ToString() +
                            "&P1=" + FormattaQuota(fac.p1, nmDec) + "&P2=" + FormattaQuota(fac.p2, nmDec) + "&P3=" + FormattaQuota(fac.p3, nmDec) + @"\x";
                        mCadPiece.GeoFaceInfoLav(ref nCrfLav, ref nArcApertRot, ref nArcHide, ref nArcRotOK, ref arcApert, ref pig, ref peg);
                        if (nArcApertRot > 0)
                        {
                            stNcModel += "-&@O=" + FormattaQuota(pig, nmDec) + @"\x";
                            // AP gets the text "67" when nArcHide is 0 and "68" otherwise,
                            // followed by "P=" and arcApert.
                            stNcModel += "&AP=" + (nArcHide == 0 ? "67" : "68") + "P=" + FormattaQuota(arcApert, nmDec, false) + @"\x";
                            // TR is written only when mDebugEdit is set and
                            // IsAccountPrinefen(false) returns true.
                            if (mDebugEdit && IsAccountPrinefen(false))
                                stNcModel += "&TR=" + FormattaQuota(peg, nmDec) + @"\x";
                        }
                        // The side size comes from the nCrfLav value refilled just above, and its
                        // three values are joined with '*'.
                        if (mCadPiece.GetDimsSide(nCrfLav, ref pntpx, ref pntpy, ref arcApert) == 0)
                        {
                            stNcModel += "&TJ=" + FormattaQuota(pntpx, pntpy, arcApert, nmDec, '*') + @"\x";
                        }
                    }
                    else if (mCadWork.Codice == 2021)
                    {
                        mCadPiece.GeoFaceInfoLav(ref nArcHide, ref nArcApertRot, ref fac, ref pao, ref pct, ref pcg);
                        stNcModel += @"\x@C=" + nArcHide.ToString();
                    }
                    else if (mCadWork.Codice == 2006 || mCadWork.Codice == 2016)
                    {
                        // For codes 2006 and 2016, parameters 8020, 8021 and 8022 become x, y and
                        // z. The read results are not checked before the values are written.
                        par.nID = 8020;
                        mCadPiece.GetParLav(stcAddrLav, ref par);
                        pig.x = par.numValue;
                        par.nID = 8021;
                        mCadPiece.GetParLav(stcAddrLav, ref par);
                        pig.y = par.numValue;
                        par.nID = 8022;
                        mCadPiece.GetParLav(stcAddrLav, ref par);
                        pig.z = par.numValue;
                        stNcModel += "P=" + FormattaQuota(pig.x, nmDec, false)
                            + "," + FormattaQuota(pig.y, nmDec, false)
                            + "," + FormattaQuota(pig.z, nmDec, false);
                    }
                    else if (mCadPiece.GetVarsLav(ref stAux) == 0)
                    {
                        if (!string.IsNullOrEmpty(stAux))
                            stNcModel += stAux;
                    }
                    else
                    {
                        stAux = TestoCustom(mCadWork.Codice, mCadWork.FieldDescrAux("@AUX1@"), nList);
                        if (!string.IsNullOrEmpty(stAux))
                            stNcModel += stAux;
                        doEnd = true;
                    }
                    break;
            }

            // GetGeosLav returns three field buffers. SbufToOneField takes the "II" field from the
            // first and second and the "MC" and "PR" fields from the third. Each is appended after
            // "\x" only when it is found and not empty.
            if (bSPloop)
            {
                string pla1 = "", pla2 = "", pla3 = "";
                if (mCadPiece.GetGeosLav(stcAddrLav, ref nArcHide, ref pla1, ref pla2, ref pla3) == 0)
                {
                    if (!string.IsNullOrEmpty(pla1) && CadStr.SbufToOneField(pla1, "II", "&", ref stAux) > 0
                        && !string.IsNullOrEmpty(stAux))
                        stNcModel += @"\x" + stAux;
                    if (!string.IsNullOrEmpty(pla2))
                    {
                        // For a NestedTriangle, the second buffer is used only when the text is
                        // expanded.
                        if (mCadWork.Tipo != enTipoLav.NestedTriangle || bExp)
                        {
                            if (CadStr.SbufToOneField(pla2, "II", "&", ref stAux) > 0
                                && !string.IsNullOrEmpty(stAux))
                                stNcModel += @"\x" + stAux;
                        }
                    }
                    if (!string.IsNullOrEmpty(pla3))
                    {
                        if (CadStr.SbufToOneField(pla3, "MC", "&", ref stAux) > 0
                            && !string.IsNullOrEmpty(stAux))
                            stNcModel += @"\x" + stAux;
                        if (CadStr.SbufToOneField(pla3, "PR", "&", ref stAux) > 0
                            && !string.IsNullOrEmpty(stAux))
                            stNcModel += @"\x" + stAux;
                    }

                    // stNcFace is empty unless the NestedTriangle linear case filled it.
                    stNcModel += stNcFace;
                }
            }

            stNcModel += stNcGeos;
            if (doEnd)
            {
                // For the actual line, the act* technology values are written as the label, "%3"
                // and the value, and each is skipped when its value is 0 or its label is empty. In
                // list mode the same labels are written without "%3", because those markers are
                // stripped at the end anyway.
                if (actIsTecno > 0 && nList == 0)
                {
                    if (actTecnoMac > 0 && !string.IsNullOrEmpty(stAsciiMac))
                        stNcModel += "&" + stAsciiMac + "%3" + actTecnoMac.ToString();
                    if (actTecnoGroup > 0 && !string.IsNullOrEmpty(stAsciiGroup))
                        stNcModel += "&" + stAsciiGroup + "%3" + actTecnoGroup.ToString();
                    if (actTecnoSubGr > 0 && !string.IsNullOrEmpty(stAsciiSGroup))
                        stNcModel += "&" + stAsciiSGroup + "%3" + actTecnoSubGr.ToString();
                    if (actTecnoTool > 0 && !string.IsNullOrEmpty(stAsciiTool))
                        stNcModel += "&" + stAsciiTool + "%3" + actTecnoTool.ToString();
                    arcApert = actTecnoFi;
                    // With Crf active, the angle becomes actTecnoFiBeta when it differs from
                    // actTecnoFi, and otherwise fiBeta when that is not null. For example,
                    // actTecnoFi 10 and actTecnoFiBeta 12 give 12.
                    if (bCrf && nCrfLav != 0)
                    {
                        if (!IsMisuraNull(actTecnoFiBeta - arcApert))
                            arcApert = actTecnoFiBeta;
                        else if (!IsMisuraNull(fiBeta))
                            arcApert = fiBeta;
                    }
                    if (!IsMisuraNull(arcApert))
                        stNcModel += "&" + stAsciiFi + "%3" + FormattaQuota(arcApert, nmDec, false);
                    if (actTecnoPriority > 0 && !string.IsNullOrEmpty(stAsciiPriority))
                        stNcModel += "&" + stAsciiPriority + "%3" + actTecnoPriority.ToString();
                }
                else if (nList > 0)
                {
                    int tecnoAux = 0;
                    int tecnoMac = 0;
                    int tecnoGroup = 0;
                    int tecnoSubGr = 0;
                    int tecnoTool = 0;
                    // List mode takes the technology values from the piece, and the whole tail is
                    // skipped when GetTecnoLav does not return 0.
                    if (mCadPiece.GetTecnoLav(stcAddrLav, ref tecnoAux, ref tecnoMac, ref tecnoGroup, ref tecnoSubGr,
                        ref tecnoTool, ref arcApert, ref fljtang) == 0)
                    {
                        if (tecnoMac > 0 && !string.IsNullOrEmpty(stAsciiMac))
                            stNcModel += "&" + stAsciiMac + tecnoMac.ToString();
                        if (tecnoGroup > 0 && !string.IsNullOrEmpty(stAsciiGroup))
                            stNcModel += "&" + stAsciiGroup + tecnoGroup.ToString();
                        if (tecnoSubGr > 0 && !string.IsNullOrEmpty(stAsciiSGroup))
                            stNcModel += "&" + stAsciiSGroup + tecnoSubGr.ToString();
                        if (tecnoTool > 0 && !string.IsNullOrEmpty(stAsciiTool))
                            stNcModel += "&" + stAsciiTool + tecnoTool.ToString();
                        // A null second angle is made equal to the first, so the Crf test then
                        // falls through to fiBeta.
                        if (IsMisuraNull(fljtang))
                            fljtang = arcApert;
                        if (bCrf && nCrfLav != 0)
                        {
                            if (!IsMisuraNull(fljtang - arcApert))
                                arcApert = fljtang;
                            else if (!IsMisuraNull(fiBeta))
                                arcApert = fiBeta;
                        }
                        if (!IsMisuraNull(arcApert))
                            stNcModel += "&" + stAsciiFi + FormattaQuota(arcApert, nmDec, false);
                    }
                }
            }

            // Each positive field of the actual line adds "Name=value&". Trim() removes only
            // whitespace, so the final '&' stays before the closing "\x".
            if (bProps && nList == 0)
            {
                stAux = string.Empty;
                if (stcActualLine.fieldL > 0)
                    stAux += "AddOwner=" + stcActualLine.fieldL.ToString() + "&";
                if (stcActualLine.fieldB > 0)
                    stAux += "ShowInOpt=" + stcActualLine.fieldB.ToString() + "&";
                if (stcActualLine.fieldM > 0)
                    stAux += "WithProcess=" + stcActualLine.fieldM.ToString() + "&";
                if (stcActualLine.fieldO > 0)
                    stAux += "Dummy=" + stcActualLine.fieldO.ToString() + "&";
                if (stcActualLine.fieldK > 0)
                    stAux += "?=" + stcActualLine.fieldK.ToString() + "&";
                if (stcActualLine.fieldH > 0)
                    stAux += "WithDrill=" + stcActualLine.fieldH.ToString() + "&";
                if (stcActualLine.fieldJ > 0)
                    stAux += "WithTaglio=" + stcActualLine.fieldJ.ToString() + "&";

                if (!string.IsNullOrEmpty(stAux))
                    stNcModel += @"\x" + stAux.Trim() + @"\x";
            }
            mUseRealRTL = true;
            if (nList > 0)
            {
                // List mode removes the header and every "%3" marker but keeps "%2", "%4" and
                // "\x". For example, "N0 G98 %1%ABC%3&P=1" becomes "ABC&P=1".
                stNcModel = stNcModel.Replace("N0 G98 %1%", "");
                stNcModel = stNcModel.Replace("%3", "");
            }

            return stNcModel;
        }
    }
    #endregion

}
