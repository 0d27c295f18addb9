/*
 * Adapts a native piece object to plain .NET calls, mostly by casting `this.pezzo` to
 * `IPieceSect`, `IPieceResol`, `IPieceInit` or `ICAlbPiece` and passing the arguments through.
 * Where the native side exchanges text, results are converted: side points arrive as `;`-separated
 * strings and are parsed into `CAD_PNT3D` values, and lines are packed into one labelled string
 * before being sent. The constructor creates the piece object, caches its `ICAlbPiece` view in
 * `initPezzo`, and changes the current thread's number format, which later number formatting on
 * that thread depends on. Most properties return a fixed default instead of failing when no piece
 * object exists. `InitEnviron` must run on an instance whose piece is not yet loaded, and
 * `Dispose` clears the native contents and both references.
 */
using System.Globalization;
using System.Threading;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using RalneVo.CadPiece.v2;
using ALBPIECEOPLib;

namespace RalneVo.CadPiece.v2
{
    public partial class CadPezzo : IDisposable
    {
        /// <summary>
        /// Fills `strSide` for one item of a side from several native queries and returns only the
        /// status of the main `GetGeoSide` query. Arc data is filled only when `GetPntSide` reports
        /// a positive `nValid`. The tangent fields are parsed from that call's first buffer in
        /// every case.
        /// </summary>
        public short GetGeoSide(short nSide, short nItem, ref PieceSideGet strSide, short bMode)
        {
            // `nValid` is reused as an out target by several calls, so each read sees only the
            // most recent call's value.
            short nValid = 0;
            // Runs before the native calls so that the fields they write are not overwritten
            // afterwards.
            strSide.Initialize(nSide);
            ((IPieceSect)this.pezzo).GetGeoSideRel(nSide, out strSide.RelatedId);


            // These four flags and the four graphic values below stay local: nothing later in this
            // method reads them.
            short bValidItem = 0;
            short bArc = 0;
            short bCycl = 0;
            short bPlane = 0;
            ((IPieceSect)this.pezzo).IsSurfaceSide(nSide, out bValidItem, out bArc, out bCycl, out bPlane);

            short graphSurface = 0;
            short graphContour = 0;
            short graphColor = 0;
            short graphLayer = 0;
            GetGrafSide(nSide, ref graphSurface, ref graphContour, ref graphColor, ref graphLayer);

            ((IPieceSect)this.pezzo).GetSurfError(nSide, nItem, out strSide.nError, out strSide.nCurveError, out strSide.nDimsError);

            // `GetDimsSide` writes `Point1`, but `GetGeoSide` below writes it again, so callers
            // see the later value.
            string text_info2 = string.Empty;
            ((IPieceSect)this.pezzo).GetDimsSide(nSide, nItem, 
                out strSide.Point1.x, out strSide.Point1.y, out strSide.Point1.z, 
                out text_info2, out nValid);

            // This status is what the method returns. The arc and tangent steps after it do not
            // change it.
            short result = ((IPieceSect)this.pezzo).GetGeoSide(nSide, nItem,
                out strSide.stName, out nValid, out strSide.nState, out strSide.ZOrder,
                out strSide.Point1.x, out strSide.Point1.y, out strSide.Point1.z,
                out strSide.Point2.x, out strSide.Point2.y, out strSide.Point2.z,
                out strSide.Point3.x, out strSide.Point3.y, out strSide.Point3.z,
                (byte)bMode);

            // A scratch struct receives `GetPntSide`'s point and, in one arc case, a second
            // geometry query, so the points in `strSide` are left alone.
            PieceSideGet pieceSideGet = default(PieceSideGet);
            // `GetPntSide` fills three text buffers: the first is searched for curve and tangent
            // fields, the second for the centre, the third radius value and the radius itself, and
            // the third for a second point.
            string[] StrBufArr = new string[3];
            string text_info_personale = string.Empty;
            ((IPieceSect)this.pezzo).GetPntSide(nSide, nItem,
                0, out nValid,
                out pieceSideGet.Point1.x, out pieceSideGet.Point1.y, out pieceSideGet.Point1.z,
                out StrBufArr[0], out StrBufArr[1], out StrBufArr[2],
                out text_info_personale);

            // `nValid` here comes from `GetPntSide`, not from `GetGeoSide`.
            if (nValid > 0)
            {
                // Each `SbufToOneField` or `SbufToPnt3d` call looks up one labelled field in a
                // buffer and writes it into `strSide` by ref.
                strSide.IsArc = 1;
                CadStr.SbufToOneField(StrBufArr[0], StringTable.Get(1458), StringTable.Get(172), ref strSide.nCurvePl);
                CadStr.SbufToOneField(StrBufArr[0], StringTable.Get(1476), StringTable.Get(172), ref strSide.nCurveM);
                CadStr.SbufToPnt3d(StrBufArr[1], StringTable.Get(1518), StringTable.Get(172), ref strSide.ArcRadius.cp);
                CadStr.SbufToOneField(StrBufArr[1], StringTable.Get(1528), StringTable.Get(172), ref strSide.ArcRadius.sr);
                CadStr.SbufToOneField(StrBufArr[1], StringTable.Get(1384), StringTable.Get(172), ref strSide.ArcRadius.rad);
                CadStr.SbufToPnt3d(StrBufArr[2], StringTable.Get(1518), StringTable.Get(172), ref strSide.ArcRadius.dp);
                
                // The arc start is always `Point1`. The end point depends on `nCurvePl` and
                // `bMode`.
                strSide.ArcRadius.sp = strSide.Point1;
                // Example: when `nCurvePl` is 0 the end is `Point2`. When `nCurvePl` is 2 and
                // `bMode` is 1, the end is `Point3` from the first query. When `nCurvePl` is 2 and
                // `bMode` is 0, the geometry is queried again with mode 1 and that query's
                // `Point3` is used.
                if (strSide.nCurvePl <= 0 || bMode > 0) {
                    strSide.ArcRadius.ep = ((strSide.nCurvePl <= 0) ? strSide.Point2 : strSide.Point3);
                }
                else {
                    ((IPieceSect)this.pezzo).GetGeoSide(nSide, nItem,
                        out pieceSideGet.stName, out nValid, out pieceSideGet.nState, out pieceSideGet.ZOrder,
                        out pieceSideGet.Point1.x, out pieceSideGet.Point1.y, out pieceSideGet.Point1.z,
                        out pieceSideGet.Point2.x, out pieceSideGet.Point2.y, out pieceSideGet.Point2.z,
                        out pieceSideGet.Point3.x, out pieceSideGet.Point3.y, out pieceSideGet.Point3.z,
                        1);
                    // Only `Point3` of the repeated query is kept. Its name, state and order
                    // values stay in the scratch struct.
                    strSide.ArcRadius.ep = pieceSideGet.Point3;
                }
            }

            // The curve tangent field is read only for item numbers above zero, so for item 0 it
            // keeps whatever value it had before.
            if (nItem > 0) {
                CadStr.SbufToOneField(StrBufArr[0], StringTable.Get(1482), StringTable.Get(172), ref strSide.nCurveTan);
            }

            // The entry and exit tangent fields are parsed even when `nValid` was not positive.
            CadStr.SbufToOneField(StrBufArr[0], StringTable.Get(1488), StringTable.Get(172), ref strSide.nIniTan);
            CadStr.SbufToOneField(StrBufArr[0], StringTable.Get(1494), StringTable.Get(172), ref strSide.nOutTan);
            
            return result;
        }

        /// <summary>
        /// Shortcut that queries item 0 of the side.
        /// </summary>
        public short GetPoliSide(short nSide,
            ref CAD_PNT3D strP0, 
            ref CAD_PNT3D strPX, 
            ref CAD_PNT3D strPXY, 
            ref CAD_PNT3D strPY, 
            ref CAD_PNT3D strPZ, 
            ref short bValidSide)
        {
            return this.GetPoliSide(nSide, 0, ref strP0, ref strPX, ref strPXY, ref strPY, ref strPZ, ref bValidSide);
        }

        /// <summary>
        /// Asks the native side for five points as text and parses each into its ref argument. It
        /// returns the native status, and `bValidSide` is written directly by the native call.
        /// </summary>
        public short GetPoliSide(short nSide, short nItem, 
            ref CAD_PNT3D strP0, 
            ref CAD_PNT3D strPX, 
            ref CAD_PNT3D strPXY, 
            ref CAD_PNT3D strPY, 
            ref CAD_PNT3D strPZ, 
            ref short bValidSide)
        {
            short nValid = -1;
            string text_info2 = string.Empty;
            string text_info3 = string.Empty;
            string text_info4 = string.Empty;
            string text_info5 = string.Empty;
            string text_info6 = string.Empty;
            nValid = ((IPieceSect)this.pezzo).GetPoliSide(nSide, nItem, 
                out text_info2, 
                out text_info3, 
                out text_info4, 
                out text_info5, 
                out text_info6, 
                out bValidSide);
              
            // Each point is zeroed first, so a null, empty or short string leaves (0,0,0) instead
            // of the caller's earlier value.
            strP0.x = 0.0;
            strP0.y = 0.0;
            strP0.z = 0.0;
            if (!string.IsNullOrEmpty(text_info2)) {
                // A point string needs at least three `;`-separated parts. Example: " 1.5; 2;3"
                // gives (1.5, 2, 3) after trimming, extra parts are ignored, and "1;2" has upper
                // bound 1 and leaves (0,0,0).
                string[] array = text_info2.Split(new char[] { ';' });
                if (array.GetUpperBound(0) >= 2) {
                    // Each part is converted by `CadType.CastToDbl` with 0.0 passed as the second
                    // argument.
                    strP0.x = CadType.CastToDbl(array[0].Trim(), 0.0);
                    strP0.y = CadType.CastToDbl(array[1].Trim(), 0.0);
                    strP0.z = CadType.CastToDbl(array[2].Trim(), 0.0);
                }
            }

            // Same parse as above, applied to the second string.
            strPX.x = 0.0;
            strPX.y = 0.0;
            strPX.z = 0.0;
            if (!string.IsNullOrEmpty(text_info3)) {
                string[] array = text_info3.Split(new char[] { ';' });
                if (array.GetUpperBound(0) >= 2) {
                    strPX.x = CadType.CastToDbl(array[0].Trim(), 0.0);
                    strPX.y = CadType.CastToDbl(array[1].Trim(), 0.0);
                    strPX.z = CadType.CastToDbl(array[2].Trim(), 0.0);
                }
            }

            // Same parse, applied to the third string.
            strPXY.x = 0.0;
            strPXY.y = 0.0;
            strPXY.z = 0.0;
            if (!string.IsNullOrEmpty(text_info4)) {
                string[] array = text_info4.Split(new char[] { ';' });
                if (array.GetUpperBound(0) >= 2) {
                    strPXY.x = CadType.CastToDbl(array[0].Trim(), 0.0);
                    strPXY.y = CadType.CastToDbl(array[1].Trim(), 0.0);
                    strPXY.z = CadType.CastToDbl(array[2].Trim(), 0.0);
                }
            }

            // Same parse, applied to the fourth string.
            strPY.x = 0.0;
            strPY.y = 0.0;
            strPY.z = 0.0;
            if (!string.IsNullOrEmpty(text_info5)) {
                string[] array = text_info5.Split(new char[] { ';' });
                if (array.GetUpperBound(0) >= 2) {
                    strPY.x = CadType.CastToDbl(array[0].Trim(), 0.0);
                    strPY.y = CadType.CastToDbl(array[1].Trim(), 0.0);
                    strPY.z = CadType.CastToDbl(array[2].Trim(), 0.0);
                }
            }


            // Same parse, applied to the fifth string.
            strPZ.x = 0.0;
            strPZ.y = 0.0;
            strPZ.z = 0.0;
            if (!string.IsNullOrEmpty(text_info6)) {
                string[] array = text_info6.Split(new char[] { ';' });
                if (array.GetUpperBound(0) >= 2) {
                    strPZ.x = CadType.CastToDbl(array[0].Trim(), 0.0);
                    strPZ.y = CadType.CastToDbl(array[1].Trim(), 0.0);
                    strPZ.z = CadType.CastToDbl(array[2].Trim(), 0.0);
                }
            }
            return nValid;
        }

        /// <summary>
        /// Always passes 0 as the native plane flag.
        /// </summary>
        public short GetPntToSide(short nSide, short nMode, CAD_PNT3D strPnt, ref CAD_PNT3D strPntRes)
        {
            return ((IPieceSect)this.pezzo).GetPntToSide(nSide, nMode, 0, strPnt.x, strPnt.y, strPnt.z, out strPntRes.x, out strPntRes.y, out strPntRes.z);
        }

        /// <summary>
        /// Maps the bool to the native flag: `true` gives 1, `false` gives 0.
        /// </summary>
        public short GetPntToSide(short nSide, short nMode, bool bPlane, CAD_PNT3D strPnt, ref CAD_PNT3D strPntRes)
        {
            return ((IPieceSect)this.pezzo).GetPntToSide(nSide, nMode, bPlane ? ((short)1) : ((short)0), strPnt.x, strPnt.y, strPnt.z, out strPntRes.x, out strPntRes.y, out strPntRes.z);
        }

        /// <summary>
        /// Moves a point from one side to another in two native steps: `nSideFrom` with mode 0,
        /// then `nSideThru` with mode 1 on the intermediate point.
        /// </summary>
        public short GetPntSideToSide(short nSideFrom, short nSideThru, CAD_PNT3D strPnt, ref CAD_PNT3D strPntRes)
        {
            // Copying the input first means the caller gets the point unchanged both when the
            // sides are equal and when the first step returns non-zero.
            strPntRes = strPnt;
            // The same side on both ends needs no conversion and reports 0.
            if (nSideFrom == nSideThru) {
                return 0;
            }
            CAD_PNT3D pnt;
            pnt = default(CAD_PNT3D);
            short result = ((IPieceSect)this.pezzo).GetPntToSide(nSideFrom, 0, 0, strPnt.x, strPnt.y, strPnt.z, out pnt.x, out pnt.y, out pnt.z);
            // The second step runs only when the first one returned 0. Otherwise its non-zero
            // status is returned and `strPntRes` still holds the input.
            if (result == 0) {
                result = ((IPieceSect)this.pezzo).GetPntToSide(nSideThru, 1, 0, pnt.x, pnt.y, pnt.z, out strPntRes.x, out strPntRes.y, out strPntRes.z);
            }
            return result;
        }

        public short GetPntAbsolute(short nSide, short b_dirZ,
            CAD_PNT3D strPnt,
            ref CAD_PNT3D strPntRes,
            ref double qBeta, ref double qAlfa)
        {
            // Direct call. The native method fills the result point and both angles.
            return ((IPieceSect)this.pezzo).GetPntAbsolute(nSide, b_dirZ,
                strPnt.x, strPnt.y, strPnt.z,
                out strPntRes.x, out strPntRes.y, out strPntRes.z,
                out qBeta, out qAlfa);
        }

        /// <summary>
        /// Converts both end points of a line one at a time, `p2` first and then `p1`.
        /// </summary>
        public short GetLineAbsolute(short nSide, short b_dirZ,
            CAD_LINE3D line,
            ref CAD_LINE3D lineRes,
            ref double qBeta, ref double qAlfa)
        {
            ((IPieceSect)this.pezzo).GetPntAbsolute(nSide, b_dirZ,
                line.p2.x, line.p2.y, line.p2.z,
                out lineRes.p2.x, out lineRes.p2.y, out lineRes.p2.z,
                out qBeta, out qAlfa);

            // The status of the `p2` call is discarded, and `qBeta` and `qAlfa` end up holding the
            // values from the `p1` call, because it runs last.
            return ((IPieceSect)this.pezzo).GetPntAbsolute(nSide, b_dirZ,
                line.p1.x, line.p1.y, line.p1.z,
                out lineRes.p1.x, out lineRes.p1.y, out lineRes.p1.z,
                out qBeta, out qAlfa);
        }

        /// <summary>
        /// For callers that want only the message text: the converted line goes into a throwaway
        /// value and is discarded.
        /// </summary>
        public short GetLineAbsolute(short nSide, short b_dirZ,
            string stSetup, CAD_LINE3D lineS, CAD_LINE3D lineP,
            ref double qBeta, ref double qAlfa, 
            ref string stResult)
        {
            CAD_LINE3D dummyLine = new CAD_LINE3D();

            var outputResult = GetLineAbsolute(nSide, b_dirZ,
                stSetup, lineS, lineP,
                ref dummyLine, 
                ref qBeta, ref qAlfa,
                ref stResult);

            return outputResult;
        }

        /// <summary>
        /// Same packing and native call as the overload with `stResult`, but the native message
        /// string is dropped.
        /// </summary>
        public short GetLineAbsolute(short nSide, short b_dirZ,
            string stSetup, CAD_LINE3D lineS, CAD_LINE3D lineP,
            ref CAD_LINE3D lineRes,
            ref double qBeta, ref double qAlfa)
        {
            string dummyString = string.Empty;
            // Each of the twelve coordinates is preceded by a label from `StringTable` and
            // formatted with a format string from the table. `ToString(format)` uses the calling
            // thread's current culture, which the constructor changes on the thread that built
            // this instance.
            string str = 
                StringTable.Get(1534) + lineS.p1.x.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1552) + lineS.p1.y.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1562) + lineS.p1.z.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1572) + lineS.p2.x.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1582) + lineS.p2.y.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1592) + lineS.p2.z.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1602) + lineP.p1.x.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1612) + lineP.p1.y.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1622) + lineP.p1.z.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1632) + lineP.p2.x.ToString(StringTable.Get(1542)) + 
                StringTable.Get(674) + lineP.p2.y.ToString(StringTable.Get(1542)) + 
                StringTable.Get(1640) + lineP.p2.z.ToString(StringTable.Get(1542));
            // Both end points and both angles are written straight into the caller's refs by the
            // native call.
            return ((IPieceSect)this.pezzo).GetLineAbsolute(nSide, b_dirZ,
                stSetup, str, out lineRes.p1.x,
                out lineRes.p1.y, out lineRes.p1.z, out lineRes.p2.x, out lineRes.p2.y,
                out lineRes.p2.z, out qBeta, out qAlfa, out dummyString);
        }

        public short GetLineAbsolute(short nSide, short b_dirZ, 
            string stSetup, CAD_LINE3D lineS, CAD_LINE3D lineP, 
            ref CAD_LINE3D lineRes, 
            ref double qBeta, ref double qAlfa,
            ref string stResult)
        {
            // Cleared first, so the caller never keeps a message from an earlier call.
            stResult = string.Empty;
            // The packed string is built the same way as in the overload without `stResult`, so
            // the two must be changed together.
            string str =
                StringTable.Get(1534) + lineS.p1.x.ToString(StringTable.Get(1542)) +
                StringTable.Get(1552) + lineS.p1.y.ToString(StringTable.Get(1542)) +
                StringTable.Get(1562) + lineS.p1.z.ToString(StringTable.Get(1542)) +
                StringTable.Get(1572) + lineS.p2.x.ToString(StringTable.Get(1542)) +
                StringTable.Get(1582) + lineS.p2.y.ToString(StringTable.Get(1542)) +
                StringTable.Get(1592) + lineS.p2.z.ToString(StringTable.Get(1542)) +
                StringTable.Get(1602) + lineP.p1.x.ToString(StringTable.Get(1542)) +
                StringTable.Get(1612) + lineP.p1.y.ToString(StringTable.Get(1542)) +
                StringTable.Get(1622) + lineP.p1.z.ToString(StringTable.Get(1542)) +
                StringTable.Get(1632) + lineP.p2.x.ToString(StringTable.Get(1542)) +
                StringTable.Get(674) + lineP.p2.y.ToString(StringTable.Get(1542)) +
                StringTable.Get(1640) + lineP.p2.z.ToString(StringTable.Get(1542));
            // The native call overwrites `stResult` with its own message.
            var outputMessage = ((IPieceSect)this.pezzo).GetLineAbsolute(nSide, b_dirZ,
                stSetup, str, out lineRes.p1.x,
                out lineRes.p1.y, out lineRes.p1.z, out lineRes.p2.x, out lineRes.p2.y,
                out lineRes.p2.z, out qBeta, out qAlfa, out stResult);

            return outputMessage;
        }

        /// <summary>
        /// Resolves the text through `ResolStrPn` with no code or side context.
        /// </summary>
        public short ResolStrPar(string bsData, ref double pVal)
        {
            return ((IPieceResol)this.pezzo).ResolStrPn(bsData, out pVal);
        }

        /// <summary>
        /// Numeric resolve passing 0 as the third native argument. The integer overload below
        /// passes 1 there.
        /// </summary>
        public short ResolStrPar(string bsData, ref double pVal, short nCode, short nSide)
        {
            return ((IPieceResol)this.pezzo).ResolNumPar(bsData, out pVal, 0, nCode, nSide);
        }

        /// <summary>
        /// `Convert.ToInt32(double)` rounds to the nearest integer and sends halves to the even one
        /// (2.5 gives 2, 3.5 gives 4). It throws `OverflowException` for NaN or values outside the
        /// `int` range.
        /// </summary>
        public short ResolStrPar(string bsData, ref int pVal, short nCode, short nSide)
        {
            double val = 0.0;
            short nValid = ((IPieceResol)this.pezzo).ResolNumPar(bsData, out val, 1, nCode, nSide);
            pVal = Convert.ToInt32(val);
            return nValid;
        }

        /// <summary>
        /// A null result from the native call becomes an empty string, so callers need no null
        /// check.
        /// </summary>
        public short ResolStrPar(string bsData, ref string bsVal, short nCode, short nSide)
        {
            short result = ((IPieceResol)this.pezzo).ResolStrPar(bsData, out bsVal, nCode, nSide);
            if (bsVal == null) {
                bsVal = "";
            }
            return result;
        }

        /// <summary>
        /// Both outputs are normalized so that null becomes "". The bool is passed to the native
        /// side as byte 1 or 0.
        /// </summary>
        public short ResolStrPath(string bsData, ref string bsVal, ref string bsPath, bool bSolveAll, short nCode, short nSide)
        {
            short result = ((IPieceResol)this.pezzo).ResolStrPath(bsData, out bsVal, out bsPath, (byte)(bSolveAll ? 1 : 0), nCode, nSide);
            if (string.IsNullOrEmpty(bsVal)) {
                bsVal = "";
            }
            if (string.IsNullOrEmpty(bsPath)) {
                bsPath = "";
            }
            return result;
        }

        /// <summary>
        /// Path-only shortcut with fixed arguments: solve-all 1, code 0 and side -2. The resolved
        /// value is discarded.
        /// </summary>
        public short ResolStrPath(string bsData, ref string bsPath)
        {
            string bsVal = "";
            short result = ((IPieceResol)this.pezzo).ResolStrPath(bsData, out bsVal, out bsPath, 1, 0, -2);
            if (string.IsNullOrEmpty(bsPath)) {
                bsPath = "";
            }
            return result;
        }

        /// <summary>
        /// A null reduced path is returned as "".
        /// </summary>
        public short RiduceStrPath(string bsPath, ref string bsPathMin)
        {
            short result = ((IPieceResol)this.pezzo).RiduceStrPath(bsPath, out bsPathMin);
            if (bsPathMin == null) {
                bsPathMin = "";
            }
            return result;
        }

        /// <summary>
        /// Pass-through: only the native status comes back. Any results are named by the three name
        /// arguments.
        /// </summary>
        public short ResolStrFun(string bsData, short nLine, string bsNameArgs, string bsNameRes, string bsNameRet)
        {
            return ((IPieceResol)this.pezzo).ResolStrFun(bsData, nLine, bsNameArgs, bsNameRes, bsNameRet);
        }

        /// <summary>
        /// Pass-through: the native call writes the computed value into `funValue`.
        /// </summary>
        public short ResolOneFun(short bMode, short numFun, string bsPathnameFun, string bsArgs, string bsNameDebug, ref double funValue)
        {
            return ((IPieceResol)this.pezzo).ResolOneFun(bMode, numFun, bsPathnameFun, bsArgs, bsNameDebug, out funValue);
        }

        /// <summary>
        /// Sets every cached text field to empty, except `stInitSideCust`. That array holds six
        /// slots, each null until assigned.
        /// </summary>
        public CadPezzo()
        {
            this.cadCustomIniFile = string.Empty;
            this.stInitHighCad = string.Empty;
            this.stInitHWCad = string.Empty;
            this.stInitHWCadDirect = string.Empty;
            this.stInitGeneral = string.Empty;
            this.stInitSector = string.Empty;
            this.stInitSpec = string.Empty;
            this.stInitSideCust = new string[6];

            this.m_stInidefPoint = string.Empty;
            this.m_stInidefSetup = string.Empty;
            this.cachedLabel = "";
            this.cachedMessage = "";

            // `CurrentCulture` can be read-only, so a clone is edited instead. Assigning the clone
            // changes number formatting and parsing for any code on this thread, not only this
            // class.
            var m_currentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            m_currentCulture.NumberFormat.NumberDecimalSeparator = StringTable.Get(1648);
            // An empty group separator keeps formatted numbers free of thousands separators.
            m_currentCulture.NumberFormat.NumberGroupSeparator = string.Empty;
            Thread.CurrentThread.CurrentCulture = m_currentCulture;

            // If the native object cannot be created, the exception is swallowed and `pezzo` stays
            // null. `IsInterface` then reports false, and most properties fall back to defaults.
            try
            {
                this.pezzo = new CAlbPiece();
            }
            catch
            {
                this.pezzo = null;
            }

            // `initPezzo` is assigned only when creation succeeded, so it is never set without
            // `pezzo`.
            if (this.pezzo != null)
            {
                this.initPezzo = (ICAlbPiece)this.pezzo;
            }
        }

        /// <summary>
        /// The finalizer path skips the managed-field cleanup but still tries to empty the native
        /// piece.
        /// </summary>
        ~CadPezzo()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The `disposed` flag makes repeated calls do nothing. Managed text and the ini reference
        /// are cleared only when called from `Dispose()`.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.m_stInidefPoint = string.Empty;
                    this.m_stInidefSetup = string.Empty;
                    _IniFile = null;
                }

                // Any exception from `RemoveAllContents` is ignored, and the `finally` block still
                // drops both references so that later property reads use their defaults.
                try
                {
                    if (this.pezzo != null)
                    {
                        ((IPieceInit)this.pezzo).RemoveAllContents();
                    }
                }
                catch
                {
                }
                finally
                {
                    this.initPezzo = null;
                    this.pezzo = null;
                }

                // Resetting these flags after the references are gone marks the instance as
                // neither initialized nor usable.
                this.m_isInit = false;
                this.disposed = true;
            }
        }

        /// <summary>
        /// Reports the entry assembly's version. `GetEntryAssembly` can return null, for example
        /// under an unmanaged host, and the resulting exception is caught and reported as an empty
        /// string.
        /// </summary>
        public string Version
        {
            get
            {
                try
                {
                    return Assembly.GetEntryAssembly().GetName().Version.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Stored in `cachedLabel`. Only code inside this class can read it back.
        /// </summary>
        public string LicenseKey
        {
            private get
            {
                return this.cachedLabel;
            }
            set
            {
                this.cachedLabel = value;
            }
        }

        /// <summary>
        /// True only when the native object exists and its `ICAlbPiece` view was obtained.
        /// </summary>
        public bool IsInterface
        {
            get
            {
                return this.pezzo != null && this.initPezzo != null;
            }
        }

        /// <summary>
        /// Reads 0 without the interface, and writes are ignored in that case.
        /// </summary>
        public short PieceLevel
        {
            get
            {
                return (short)((this.initPezzo != null) ? this.initPezzo.PieceLevel : 0);
            }
            set
            {
                if (this.initPezzo != null)
                {
                    this.initPezzo.PieceLevel = value;
                }
            }
        }

        /// <summary>
        /// Reads as true when there is no interface, and false only when the native flag is 0. The
        /// setter maps the bool to 1 or 0.
        /// </summary>
        public bool Debug
        {
            get
            {
                return this.initPezzo == null || this.initPezzo.DebugInsertModify != 0;
            }
            set
            {
                if (this.initPezzo != null)
                {
                    this.initPezzo.DebugInsertModify = (short)((value) ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Backed by `cachedMessage`. Only code inside this class can set it.
        /// </summary>
        public string DebugPathName
        {
            get
            {
                return this.cachedMessage;
            }
            private set
            {
                this.cachedMessage = value;
            }
        }

        /// <summary>
        /// False without the interface. Otherwise it is true when the native flag is non-zero.
        /// </summary>
        public bool IsPiece
        {
            get
            {
                return this.initPezzo != null && this.initPezzo.IsPiece != 0;
            }
        }

        /// <summary>
        /// Returns 0 without the interface. Writes are ignored in that case.
        /// </summary>
        public int PieceRelStore
        {
            get
            {
                return (short)((this.initPezzo != null) ? this.initPezzo.PieceRelStore : 0);
            }
            set
            {
                if (this.initPezzo != null)
                {
                    this.initPezzo.PieceRelStore = value;
                }
            }
        }

        /// <summary>
        /// Native short flag exposed as bool: non-zero reads true, and the setter writes 1 or 0.
        /// </summary>
        public bool PieceModified
        {
            get
            {
                return this.initPezzo != null && this.initPezzo.PieceModified != 0;
            }
            set
            {
                if (this.initPezzo != null)
                {
                    this.initPezzo.PieceModified = (short)((value) ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Same flag mapping as `PieceModified`, for the time flag.
        /// </summary>
        public bool PieceModifiedTime
        {
            get
            {
                return this.initPezzo != null && this.initPezzo.PieceModifiedTime != 0;
            }
            set
            {
                if (this.initPezzo != null)
                {
                    this.initPezzo.PieceModifiedTime = (short)((value) ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Falls back to 1, not 0, when there is no interface.
        /// </summary>
        public short PieceMode
        {
            get
            {
                return (short)((this.initPezzo != null) ? this.initPezzo.PieceMode : 1);
            }
        }

        /// <summary>
        /// Returns 1 without calling anything when there is no interface.
        /// </summary>
        public short SetPieceEdit()
        {
            return (short)((this.initPezzo != null) ? this.initPezzo.SetPieceEdit() : 1);
        }

        /// <summary>
        /// False without the interface, and otherwise the native flag is compared with 0.
        /// </summary>
        public bool IsActiveRf
        {
            get
            {
                return this.initPezzo != null && this.initPezzo.IsActiveRf != 0;
            }
        }

        public bool IsActiveLogic
        {
            get
            {
                return this.initPezzo != null && this.initPezzo.IsActiveLogic != 0;
            }
        }

        public bool IsFrozen
        {
            get
            {
                return this.initPezzo != null && this.initPezzo.IsFrozen != 0;
            }
        }

        /// <summary>
        /// -1 is the value returned when there is no interface.
        /// </summary>
        public short ActiveSide
        {
            get
            {
                return (short)((this.initPezzo != null) ? this.initPezzo.ActiveSide : -1);
            }
            set
            {
                if (this.initPezzo != null)
                {
                    this.initPezzo.ActiveSide = value;
                }
            }
        }

        /// <summary>
        /// Write-only property. The value goes to the native object only when the interface exists.
        /// </summary>
        public short ResetUndo
        {
            set
            {
                if (this.initPezzo != null)
                {
                    this.initPezzo.ResetUndo = value;
                }
            }
        }

        /// <summary>
        /// Fails without side effects when the native object is missing, when `pCadIni` or
        /// `pCadWorks` is null, or when a piece is already loaded. `pCadTecno` is not checked for
        /// null.
        /// </summary>
        public bool InitEnviron(ref CadIni pCadIni, ref CadDBModel pCadWorks, ref RalneVo.CadTecno.v2.CadTecno pCadTecno, CAD_PIECEINST bModeCom, int numInst, bool bAdvConfig = false)
        {
            if (this.pezzo == null || this.initPezzo == null)
            {
                return false;
            }
            if (pCadIni == null || pCadWorks == null)
            {
                return false;
            }
            if (this.initPezzo.IsPiece != 0)
            {
                return false;
            }
            // These references and flags are kept even if `InitializeEnviron` then returns false.
            // `bModeCom` is stored in `numInstPezzo`, while `numInst` goes only to
            // `InitializeEnviron`.
            this.outerCadIni = pCadIni;
            this.outerCadWorks = pCadWorks;
            this.outerCadTecno = pCadTecno;
            this.numInstPezzo = bModeCom;
            this.m_isAdvConfig = bAdvConfig;
            return this.InitializeEnviron(numInst);
        }
    }
}
