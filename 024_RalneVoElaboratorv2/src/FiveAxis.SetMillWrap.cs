/*
 * Compiles one wrap or projection milling record into a five-axis output record and writes the
 * matching binary spline file. CompileSetMillWrap checks the side and tool and loads the aggregate
 * into the shared _aggregat field. It then builds a 3D profile from the record and the run of
 * following records with CodOp 2412 (linear) or 2413 (arc), and wraps or projects that profile. It
 * tries up to four C rotations in 90-degree steps, each with up to eight piston tries, until the
 * axis-limit and collision checks pass, then writes that rotation's rows to the spline file and
 * fills the returned record. Any failure sets errorMessage and returns null; the method also
 * updates shared static state such as _lastFeed, _lastQuotaB, _lastQuotaC and AutomaticIdISO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RalneVo.ClassLibraries;
using RalneVo.ElabProfiles.v2;
using RalneVo.ElabSpline.v2;
using RalneVo.TorriNia;
using RalneVo.Tecno.v2;

namespace RalneVo.Elaborator.v2
{
    partial class FiveAxis
    {
        /// <summary>
        /// Genera il set mill projection per il 5 assi.
        /// </summary>
        /// <param name="rec">record */MX 311 */</param>
        /// <param name="nRec">numero record compilati</param>
        /// <param name="itemPrevious">*/4XNEW;</param>
        /// <param name="recNext">Record mx da elaborare dopo [*/4XNEW;]</param>
        /// <param name="errorMessage">messaggio di errore</param>
        internal static RecMxPezzoOut CompileSetMillWrap
        (RecMxPezzoIn rec, ref int nRec, RecMxPezzoOut itemPrevious, RecMxPezzoIn recNext, ref string errorMessage, ref RecMxPezzoOut itemReset)
        {
            // Only side 1 is accepted; any other side returns null with message 6 before any
            // folder is created or shared field is reset.
            if (rec.Side != 1)
            { errorMessage = _lang.GetMessage(6); return null; }

            // The tool number from the record is written later into T[10] and header.ToodID.
            int toolNumber1 = rec.Tool;
            // CheckTools fills these four values. Below, only machine1 and machine2 are read, and
            // machine1 is the position used to load the axis limits.
            int machine1 = 0, machine2 = 0, machine3 = 0, machine4 = 0;

            // CheckTools sets errorMessage itself on failure, so this return keeps its message
            // unchanged.
            if (!Milling.CheckTools(rec, ref errorMessage, ref machine1, ref machine2, ref machine3, ref machine4, _pgmInfo, _tecno))
                return null;

            // The Iso5 and Tab5Axis folders under the product directory are created on demand, so
            // they exist before the spline file is written.
            if (!Directory.Exists(TpaIni.GetDirProduct() + @"\Iso5"))
                Directory.CreateDirectory(TpaIni.GetDirProduct() + @"\Iso5");
            if (!Directory.Exists(TpaIni.GetDirProduct() + @"\Tab5Axis"))
                Directory.CreateDirectory(TpaIni.GetDirProduct() + @"\Tab5Axis");

            // Reset on each call so that collision points left from an earlier compile are not
            // checked again in the piston loop below.
            _pntsBackCollisionCheck = new List<Point3D>();

            int sideType = rec.Side;
            // The side entry is looked up by side number and stored in _setupSide, which
            // ComputeAirQuoteNormal reads.
            _setupSide = (RecMxDefSide)_sideInfoList[rec.Side];

            int groupType = rec.Group;
            // The axis limits are chosen by machine1. A null result stops the compile with a
            // message that includes the tool number; the $1 and $2 markers are left as they are
            // here.
            _axisLimit = _tecno.axisLimits.GetToolLimitsFromPosition(machine1);
            if (_axisLimit == null)
            {
                errorMessage = "Side $1, line $2, impossible load axis limit for tool=" + rec.Tool;
                return null;
            }

            // machineType is used 1-based to index ParMachine and is written to Nmacch.
            int machineType = _axisLimit.machineID;

            _aggregat = new Aggregat();

            // LoadAggregat must succeed before any _aggregat member below is read; on failure it
            // supplies errorMessage itself.
            if (!_aggregat.LoadAggregat(sideType, machineType, groupType, toolNumber1, (int)rec.Gen2, _pgmInfo, ref errorMessage))
                return null;

            _aggregat.CheckIgnoreCOffset(false);

            // machine5X is the FiveMotionPlus spindle, or 0 when that option is off. A tool whose
            // FiveMotion field equals 1 overrides it with machine1: with the option off and
            // machine1 = 7, T[13] becomes 7.
            int machine5X = _aggregat.bFiveMotionPlus ? _aggregat.nFiveMotionPlusSpindle : 0;
            if (_aggregat.ToolDataInfo.tool.ContainsField("FiveMotion") && (short)_aggregat.ToolDataInfo.tool["FiveMotion"].Value == 1)
                machine5X = machine1;

            // A failed depth check for machine1 ends the compile with message 43.
            if (!Milling.CheckMaxDepth(machine1, _aggregat.parCorrector, _pgmInfo))
            {
                errorMessage = _lang.GetMessage(43);
                return null;
            }

            int aggregatoRef = _aggregat.ReferenceAggragat;
            int toolType = _aggregat.ToolDataInfo.type;
            ToolCodSide toolFacet = (ToolCodSide)_aggregat.ToolDataInfo.nSide;
            ToolCodSubWork toolSubTipe = (ToolCodSubWork)_aggregat.ToolDataInfo.subType;

            // The output record is filled step by step from here on and is returned only if every
            // later check passes.
            RecMxPezzoOut recOut = new RecMxPezzoOut();
            recOut.CodOp = 323; // Comando di 5 assi
            recOut.Faccia = rec.Side;
            recOut.Nmacch = machineType;
            recOut.Ngroup = groupType;
            recOut.Orig = (int)rec.FieldO;
            //Num di sotto gruppo = 1
            recOut.nSubGru = 1;
            recOut.T[0] = machine1;
            recOut.T[1] = machine2;
            // Linea is 0 when ZAbs is 1 and 2 otherwise, so it follows the same flag as ignoreMinZ
            // below.
            recOut.Linea = rec.ZAbs == 1 ? 0 : 2;
            // T[4] packs two flags: a nonzero Gen3 adds 1 and a nonzero Gen4 adds 2. Gen3 = 5 with
            // Gen4 = 0 gives 1, and both nonzero give 3.
            recOut.T[4] = (rec.Gen3 == 0 ? 0 : 1) + (rec.Gen4 == 0 ? 0 : 2);
            recOut.T[5] = rec.Gen5 == 0 ? 0 : 1;
            recOut.T[6] = 1;
            recOut.T[9] = aggregatoRef;
            recOut.T[10] = toolNumber1;
            recOut.T[13] = machine5X;
            recOut.Diametro = _aggregat.toolDiameter;
            recOut.T[16] = _aggregat.ToolDataInfo.type;
            recOut.T[17] = _aggregat.ToolDataInfo.subType;
            recOut.gDouble14 = rec.ValCRF; //Tracking error factor
            recOut.M1 = (int)rec.M1;
            recOut.M2 = (int)rec.M2;
            recOut.M3 = (int)rec.M3;

            // The same AutomaticIdISO value is used in the spline file name. It is decremented
            // only at the end of a successful compile.
            recOut.Gint1 = AutomaticIdISO; //ID file iso

            // "Feed inserimento arco" (rec.Gen1)
            _feedInsertArc = rec.Gen1;

            // ZLayer is passed unchanged as the limit argument of WrapProfile or ProjectProfile.
            double maxPecent = rec.ZLayer;
            // FourAxisNew selects the branch below: WrapProjection.Wrap calls WrapProfile, and any
            // other value calls ProjectProfile.
            WrapProjection wrapProject = (WrapProjection)rec.FourAxisNew;
            // ignoreMinZ also drives the spindle-type check, the wrap or projection call and the
            // angle conversion in each rotation try.
            bool ignoreMinZ = rec.ZAbs == 1;

            // Only tool type 2 passes. When ignoreMinZ is set, the reference spindle must also be
            // Universal or Manual. ReferenceAggragat is 1-based, hence the -1 index.
            if (_aggregat.ToolDataInfo.type != 2 || (ignoreMinZ &&
              _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != ElectroSpindleType.Universal &&
              _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != ElectroSpindleType.Manual))
            {
                errorMessage = _lang.GetMessage(12);
                return null;
            }

            // A tool whose nWithRotationB field is nonzero is rejected with the same message 12.
            if ((byte)_aggregat.ToolDataInfo.tool["nWithRotationB"].Value != 0) // angolari RotB
            {
                errorMessage = _lang.GetMessage(12);
                return null;
            }

            // Bit 0 of the tool side code must be set; otherwise the tool is rejected with message
            // 12.
            if (!BitUtils.IsBitSetUInt16((ushort)toolFacet, 0))
            {
                errorMessage = _lang.GetMessage(12);
                return null;
            }

            _lastFeed = 0;
            // A router air value below 1e-3 falls back to 10, and a positive AriaTool on the tool
            // wins over both. DefaultAirRouter 0 with AriaTool 25 gives 25. ComputeAirQuoteNormal
            // later replaces this value.
            double qAria = _aggregat.parMachine.DefaultAir.DefaultAirRouter < 1e-3 ? 10 : _aggregat.parMachine.DefaultAir.DefaultAirRouter;
            if ((double)_aggregat.ToolDataInfo.tool["AriaTool"].Value > 0)
                qAria = (double)_aggregat.ToolDataInfo.tool["AriaTool"].Value;
            // ComputeRPMAccDec writes its results straight into recOut and sets errorMessage when
            // it fails.
            if (!Aggregat.ComputeRPMAccDec(rec, recOut, _aggregat.ToolDataInfo.tool, _aggregat._toolUsed, true, ref errorMessage))
                return null;

            // For a multi-profile cutter, the unused part of the tool length is added to the
            // fulcrum before the cosine of QuotaB scales it.
            double fulcroTool = _aggregat.toolFulcrum;
            if (toolSubTipe == ToolCodSubWork.enFRESAMULTIPROFILO)
                fulcroTool += _aggregat.toolLength - _aggregat.toolLengthUsed;
            fulcroTool *= Math.Cos(Angle.DegreesToRadian(rec.QuotaB));

            // out1 adds half the diameter times sin(QuotaB) to the scaled fulcrum. With fulcrum
            // 100 and QuotaB 0, out1 is 100; with QuotaB 90, out1 is about half the diameter.
            double out1 = (_aggregat.toolDiameter / 2) * Math.Sin(Angle.DegreesToRadian(rec.QuotaB));
            out1 += fulcroTool;
            // fulcroTool is zeroed after it is folded into out1, so ComputeAirQuoteNormal receives
            // 0 for it.
            fulcroTool = 0;
            // rayon1 is the larger of correctorZAria and out1, and it is the first term of
            // gDouble1 in the piston loop.
            double rayon1 = Math.Max((double)_aggregat.ToolDataInfo.tool["correctorZAria"].Value, out1);

            Point3D placeAandCFinal;
            Point3D startPoint = new Point3D(rec.QuotaX, rec.QuotaY, rec.QuotaZ);
            Point3D computedPnt;

            double localQuoteZ1, localQuoteZ2, minH3 = 0, localQuoteZ3 = 0;

            // The profile enters and leaves at the higher of QuotaZ and qAria; QuotaZ 5 with qAria
            // 10 gives 10.
            double localQuoteZ = Math.Max(rec.QuotaZ, qAria);

            Face pickpocketSide;
            // Of this call's outputs, only localQuoteZ3 is read: it then replaces qAria.
            // _localCosDir is kept in a shared field.
            Milling.ComputeAirQuoteNormal(startPoint, localQuoteZ, qAria, fulcroTool, _aggregat.toolDiameter,
                (double)_aggregat.ToolDataInfo.tool["correctorZAria"].Value, _pgmInfo.GetMaxHeightQAria(_aggregat.parMachine.DefaultAir),
                _setupSide, _aggregat, _pgmInfo, out placeAandCFinal, out minH3, out localQuoteZ1, out localQuoteZ2, out _localCosDir,
                out pickpocketSide, out localQuoteZ3);

            // Only wrap
            qAria = localQuoteZ3;

            // A missing penetration feed falls back to the tool's defaultPenetrationFeed, then to
            // 0.5 when that is also below 1e-3.
            if (rec.VRe < 1e-3)
                rec.VRe = (float)_aggregat.ToolDataInfo.tool["defaultPenetrationFeed"].Value;
            if (rec.VRe < 1e-3)
                rec.VRe = 0.5f;

            // _lastFeed carries the feed from segment to segment, so a segment with no feed of its
            // own inherits the previous one.
            _lastFeed = rec.VRe;

            ArrayList arraySingleIteration = new ArrayList();

            Header5Axis header = new Header5Axis();
            Punto5Assi confFulcrum = new Punto5Assi();
            Utensile currentTool = new Utensile();
            Profile3D profileIn3D = new Profile3D();

            // The profile starts above the start point at localQuoteZ and plunges linearly to the
            // real start point at the penetration feed.
            computedPnt = new Point3D(rec.QuotaX, rec.QuotaY, localQuoteZ);  //first point
            profileIn3D.StartPointOfProfile(computedPnt);

            Point3D tempPoint2, tempPoint1 = new Point3D(rec.QuotaX, rec.QuotaY, rec.QuotaZ);

            tempPoint2 = tempPoint1;
            profileIn3D.AddLinear(tempPoint2, _lastFeed, true);

            // recN indexes the record being consumed, starting at recNext; recN + 1 is the record
            // after it, used to detect the end of the run.
            int recN = nRec + 1;
            RecMxPezzoIn recN1;
            RecMxPezzoIn recN0 = rec;
            RecMxPezzoIn recNextNext = recNext;
            bool shoot = false;

            // Consumes every consecutive 2412 or 2413 record as a profile segment; the loop stops
            // at the first record with another CodOp.
            while (recNextNext.CodOp == 2412 || recNextNext.CodOp == 2413)
            {
                tempPoint2 = new Point3D(recNextNext.QuotaX, recNextNext.QuotaY, recNextNext.QuotaZ);
                recN1 = _records[recN + 1];
                // shoot is true for the last segment of the run, or when Z changes by more than
                // 1e-3 from the previous point. Two points at Z -5 followed by another segment
                // give false.
                shoot = (recN1.CodOp != 2412 && recN1.CodOp != 2413) || (Math.Abs(tempPoint2.Z - tempPoint1.Z) > 1e-3);
                if (recNextNext.CodOp == 2412)
                {
                    // SetInterpolationSpeed may change _lastFeed; a segment's own VRe above 1e-3
                    // then takes precedence.
                    SetInterpolationSpeed(recNextNext, recNextNext.CodOp, recN0.CodOp, ref _lastFeed, _aggregat);
                    _lastFeed = recNextNext.VRe > 1e-3 ? recNextNext.VRe : _lastFeed;
                    profileIn3D.AddLinear(tempPoint2, _lastFeed, shoot);
                }
                else
                {
                    SetInterpolationSpeed(recNextNext, recNextNext.CodOp, recN0.CodOp, ref _lastFeed, _aggregat);
                    _lastFeed = recNextNext.VRe > 1e-3 ? recNextNext.VRe : _lastFeed;
                    Point2D arcCenter;
                    // Only arcs with Machine equal to 0 are accepted, and their centre comes from
                    // CentreX and CentreY.
                    if (recNextNext.Machine == 0)
                        arcCenter = new Point2D(recNextNext.CentreX, recNextNext.CentreY);
                    else
                    {
                        // Any other arc kind stops the compile with a fixed message.
                        errorMessage = "Not Valid Arc";
                        return null;
                    }

                    // Group equal to 1 is passed as the arc direction flag.
                    profileIn3D.AddArc(tempPoint2, arcCenter, recNextNext.Group == 1, _lastFeed, shoot);
                }

                // Advancing here keeps recN on the first record that is not a segment once the
                // loop ends.
                recN0 = recNextNext;
                recNextNext = _records[++recN];
                tempPoint1 = tempPoint2;
            }

            // The profile ends with a linear retract to localQuoteZ over its last point. With no
            // segment records it is just a plunge and a retract at the start XY.
            tempPoint2 = new Point3D(tempPoint2.X, tempPoint2.Y, localQuoteZ);
            profileIn3D.AddLinear(tempPoint2, _lastFeed, true);

            //generatrix and measurement setting
            bool mirrorY;
            List<PointOut> finalSegments;
            EnTpaCodErrWrap ret = EnTpaCodErrWrap.Top;
            // Both calls return finalSegments and a success flag, and they report their failure
            // code through ret.
            if (wrapProject == WrapProjection.Wrap)
            {
                mirrorY = profileIn3D.WrapProfile(_genInX, ignoreMinZ, maxPecent, _gen, out finalSegments, ref ret);
            }
            else
            {
                mirrorY = profileIn3D.ProjectProfile(_genInX, ignoreMinZ, maxPecent, _gen, out finalSegments, ref ret);
            }

            if (!mirrorY)
            {
                // Code -6 maps to message BASE_ID_ERR_GEN + 5 and code -7 to BASE_ID_ERR_GEN + 6;
                // any other code uses the enum name as the message.
                if ((int)ret == (-6))
                {
                    int idErrorGen = Math.Abs(-5) + BASE_ID_ERR_GEN;
                    errorMessage = _lang.GetMessage(idErrorGen);
                }
                else if ((int)ret == (-7))
                {
                    int idErrorGen = Math.Abs(-6) + BASE_ID_ERR_GEN;
                    errorMessage = _lang.GetMessage(idErrorGen);
                }
                else
                    errorMessage = ret.ToString();
                return null;
            }

            double prMinZ;
            double b45_X;
            PointOut curPntOut;
            int idPtToContr;
            // For one customer type on a non-MT machine with a nonzero FreeSpaceUnderPod, every
            // output point is checked. The lowest tool edge, Z minus half the diameter times
            // sin|B| plus the program Z offset, must stay above that space. For Z 20, diameter 20
            // and B 30: 20 - 5 = 15 plus the offset.
            if (Optimize.customerID == CustomerType.Bratelix && !Optimize.IsMTMachine() && _tecno.tecPar.ParMachine[machineType - 1].DefaultAir.FreeSpaceUnderPod != 0.0)
            {
                for (idPtToContr = 0; idPtToContr < finalSegments.Count; ++idPtToContr)
                {
                    curPntOut = finalSegments[idPtToContr];
                    b45_X = (_aggregat.toolDiameter / 2) * Math.Sin(Angle.DegreesToRadian(Math.Abs(curPntOut.B)));
                    prMinZ = curPntOut.PuntoXYZ.Z - b45_X;
                    prMinZ += _pgmInfo.pgmOffsetTotal.Z;

                    // CheckOAZTool may adjust prMinZ for the tool before the comparison; a point
                    // below the limit ends the compile with message 39.
                    CheckOAZTool(curPntOut.B, ref prMinZ, _aggregat, b45_X);

                    if (prMinZ < _tecno.tecPar.ParMachine[machineType - 1].DefaultAir.FreeSpaceUnderPod)
                    {
                        errorMessage = _lang.GetMessage(39);
                        return null;
                    }
                }
            }

            bool keepgoing;
            int countTry = 1;
            // itCounter bounds the rotation loop; keepgoing is set only when an X or Y limit fails
            // and another rotation remains.
            ushort itCounter = 4;    //4 spline possibilities, each one rotating C of 90 degrees
            Point3D singleAggregatOffset = new Point3D();
            string splineFileName = String.Empty;

            EnumTecnoTesta machineVariant = 0;

            double fulcroT1 = 0;
            double fulcroT2 = 0;
            double fulcroTAng = 0;
            double fulcroTB = 0;

            for (int d = 0; d < itCounter; d++) // 4 spline possibilities, each one rotating C of 90 degrees
            {
                keepgoing = false;
                double atomicRot = d * 90;

                //transforming profile A, B into A', B'
                arraySingleIteration = new ArrayList();
                // atomicRot takes the values 0, 90, 180 and 270. The rows are rebuilt from
                // finalSegments on every try, so a failed try leaves nothing behind.
                CopyProfileAndConvertAngles(finalSegments, ref arraySingleIteration, _aggregat, ignoreMinZ, ref atomicRot);

                // Through the ref parameter, nRec becomes the index of the last record consumed,
                // or stays unchanged when no segment followed.
                nRec = recN - 1;

                // The file name depends on the program name, the compile mode and AutomaticIdISO,
                // so it is the same on every try.
                splineFileName = Header5Axis.GetBinarySplineFileName(_pgmInfo.pgmName, _pgmInfo.compileMode, AutomaticIdISO);

                // The tool geometry and the offsets of the reference spindle are copied into both
                // currentTool and the header written with the spline.
                currentTool.Diametro = _aggregat.toolDiameter;
                currentTool.Lunghezza = _aggregat.toolLength;
                currentTool.NasoFulcro = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
                currentTool.Disassamento1 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
                currentTool.Disassamento2 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
                currentTool.Disassamento3 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
                currentTool.Disassamento4 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];

                header.Diameter = currentTool.Diametro;
                header.Length = currentTool.Lunghezza;
                header.NasoFulcro = currentTool.NasoFulcro;
                header.Disassamento1 = currentTool.Disassamento1;
                header.Disassamento2 = currentTool.Disassamento2;
                header.Disassamento3 = currentTool.Disassamento3;
                header.Disassamento4 = currentTool.Disassamento4;

                header.ToodID = toolNumber1;
                // The limit test flag is stored as 1 or 0.
                header.EnableTestLimits = _tecno.EnableTestLimit5Axis ? 1 : 0;

                machineVariant = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType;
                // In zero-positioning mode, the fulcrum parameters are computed and passed as
                // extra arguments. For the machine5X variant, they are also copied into recOut at
                // the end. fulcroTB takes recOut.qB as it is at this point.
                if (IsFiveAxisZeroPositioning(_aggregat))
                {
                    fulcroT1 = _aggregat.toolFulcrum - _aggregat.toolLength;
                    fulcroT2 = (double)_aggregat.ToolDataInfo.tool["offsetZ"].Value;
                    fulcroTAng = 90 - _aggregat.toolAlfaOffset;
                    fulcroTB = recOut.qB;
                    // Fills the header X, Y, Z, C and A ranges from the rows; failure gives
                    // message 206.
                    if (!CalcMinMaxFiveAxis(arraySingleIteration, currentTool, machineVariant, true, out header.MinX, out header.MaxX, out header.MinY, out header.MaxY, out header.MinZ, out header.MaxZ, out header.MinC, out header.MaxC, out header.MinA, out header.MaxA,
                        true, fulcroT1, fulcroT2, fulcroTAng, fulcroTB))
                    {
                        errorMessage = _lang.GetMessage(206);
                        return null;
                    }
                }
                else
                {
                    // The same range computation without the zero-positioning fulcrum parameters.
                    if (!CalcMinMaxFiveAxis(arraySingleIteration, currentTool, machineVariant, true, out header.MinX, out header.MaxX, out header.MinY, out header.MaxY, out header.MinZ, out header.MaxZ, out header.MinC, out header.MaxC, out header.MinA, out header.MaxA))
                    {
                        errorMessage = _lang.GetMessage(206);
                        return null;
                    }
                }

                // May change the rows, recOut and the shared _lastQuotaC and _lastQuotaB;
                // _lastQuotaB is read later to compute qZ.
                if (!CheckLimitRotantAxis(ref arraySingleIteration, _axisLimit, header, _lang, _aggregat, true, 0, ref recOut, ref _lastQuotaC, ref _lastQuotaB, ref errorMessage))
                    return null;

                // Eight piston tries are made when any piston length is nonzero; otherwise there
                // is a single try with no piston offset.
                int loop = (_aggregat.pistone1Length != 0 || _aggregat.pistone2Length != 0 || _aggregat.pistone3Length != 0) ? 8 : 1;
                double offsetPistone = 0;

                for (int lp = 1; lp <= loop; lp++)
                {
                    // With a single try, ComputePistoneData is not called and offsetPistone stays
                    // 0. Otherwise it sets offsetPistone and countTry for try lp, and a false
                    // result skips that try.
                    if (loop <= 1 ||
                        Milling.ComputePistoneData(lp, _aggregat, ref offsetPistone, ref countTry))
                    {
                        // ParHead is indexed by groupType - 1, so the group number is 1-based.
                        singleAggregatOffset.X = _aggregat.parMachine.ParHead[groupType - 1].Offs0X;
                        singleAggregatOffset.Y = _aggregat.parMachine.ParHead[groupType - 1].Offs0Y;
                        singleAggregatOffset.Z = _aggregat.parMachine.ParHead[groupType - 1].Offs0Z + offsetPistone;
                        // gDouble1 sums rayon1, the final qAria and the Z offsets of tool,
                        // program, head, piston and offsetZ, plus Offset1 or Offset5 depending on
                        // the positioning checks.
                        recOut.gDouble1 = rayon1 + qAria + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.S + _pgmInfo.pgmOffsetTotal.Z + singleAggregatOffset.Z + (double)(_aggregat.ToolDataInfo.tool["offsetZ"].Value);
                        if (IsFiveAxisZeroPositioning(_aggregat))
                            recOut.gDouble1 += _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
                        if (IsFiveAxisPositioning(_aggregat))
                            recOut.gDouble1 += _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
                        // A Z failure before the last try falls through to the next piston try; on
                        // the last try it ends the compile with message 102.
                        if (!_axisLimit.TestLimiteZ(recOut.gDouble1))
                        {
                            if (lp >= loop)
                            {
                                errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                return null;
                            }
                        }
                        else
                        {
                            //In order to prevent collisions with clamping on the right just check current max collision point, to prevent collisions with items that change
                            //geometry like pods and backrests ignore the rest of the profile 

                            bool collisionFound = false;
                            // Each stored collision point is shifted by the same head, tool and
                            // program offsets used for the range checks below.
                            foreach (Point3D curPntColl in _pntsBackCollisionCheck)
                            {
                                Point3D chkPnt3 = new Point3D(curPntColl.X + singleAggregatOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X,
                                    curPntColl.Y + singleAggregatOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y,
                                    curPntColl.Z + singleAggregatOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z);

                                // A back collision, checked on Y and Z, moves on to the next
                                // piston try. On the last try it returns null with the check's own
                                // errorMessage.
                                if (!CheckBackCollisionPoint(chkPnt3.Y, chkPnt3.Z, ref errorMessage))
                                {
                                    if (lp < loop) { collisionFound = true; break; }
                                    else
                                        return null;
                                }

                                if (!CheckLeftCollisionPoint(chkPnt3.X, chkPnt3.Z, ref errorMessage))
                                {
                                    // A left-side collision aborts only on the last piston try.
                                    // Before that, the next piston try is taken.
                                    if (lp >= loop)
                                        return null;
                                    collisionFound = true;
                                    break;
                                }
                            }
                            // Skips the range checks and moves on to the next piston try.
                            if (collisionFound) { continue; }

                            //If here header collisions ok and points on collision ok

                            //Store Z and H first points
                            recOut.gDouble5 = recOut.gDouble1;

                            // The header ranges are shifted into machine coordinates with the same
                            // offset sums as the collision points.
                            double minX1 = header.MinX + singleAggregatOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
                            double maxX1 = header.MaxX + singleAggregatOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
                            double minY1 = header.MinY + singleAggregatOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
                            double maxY1 = header.MaxY + singleAggregatOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
                            double minZ1 = header.MinZ + singleAggregatOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
                            double maxZ1 = header.MaxZ + singleAggregatOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
                            // An X failure is not retried with other pistons: it breaks out to the
                            // next C rotation, or on the last rotation ends the compile with
                            // message 100.
                            if (!_axisLimit.TestLimiteX(minX1))
                            {
                                if (d + 1 < itCounter)
                                {
                                    keepgoing = true;
                                    break;
                                }
                                else
                                {
                                    errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                            }
                            // The same rule applies to the upper X bound.
                            if (!_axisLimit.TestLimiteX(maxX1))
                            {
                                if (d + 1 < itCounter)
                                {
                                    keepgoing = true;
                                    break;
                                }
                                else
                                {
                                    errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                            }

                            // Y failures follow the X rule but report message 101.
                            if (!_axisLimit.TestLimiteY(minY1))
                            {
                                if (d + 1 < itCounter)
                                {
                                    keepgoing = true;
                                    break;
                                }
                                else
                                {
                                    errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                            }
                            // The same rule applies to the upper Y bound.
                            if (!_axisLimit.TestLimiteY(maxY1))
                            {
                                if (d + 1 < itCounter)
                                {
                                    keepgoing = true;
                                    break;
                                }
                                else
                                {
                                    errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                            }
                            //Not possible to decide just looking at some fulcrum value because each point has different fulcrum
                            if (!_axisLimit.TestLimiteZ(minZ1))
                            {
                                // A low Z bound is retried with the next piston; only the last try
                                // fails, with message 102.
                                if (lp >= loop)
                                {
                                    errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                            }
                            else
                            {
                                if (!_axisLimit.TestLimiteZ(maxZ1))
                                {
                                    // The upper Z bound follows the same per-piston rule.
                                    if (lp >= loop)
                                    {
                                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                        return null;
                                    }
                                }
                                else
                                {
                                    // On success the shifted Z range is stored and the piston loop
                                    // ends; keepgoing stays false, so the rotation loop ends too.
                                    recOut.gDouble15 = minZ1;
                                    recOut.gDouble16 = maxZ1;
                                    break;
                                }
                            }
                        }
                    }
                    else if (lp >= loop)
                    {
                        // No piston data for the last try: no try passed the checks.
                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                }

                // Stops at the first rotation that did not ask for another try.
                if (!keepgoing)
                    break;
            }

            // countTry is the value ComputePistoneData last set, or 1 when no piston data was
            // used.
            recOut.T[8] = countTry;

            // The fulcrum is computed from the first row, with its Z replaced by the sum of
            // _pgmInfo.S and qAria.
            RowIsoProfile prw = (RowIsoProfile)arraySingleIteration[0];
            prw.PointXYZ.Z = _pgmInfo.S + qAria;

            if (IsFiveAxisZeroPositioning(_aggregat))
            {
                // The fulcrum is computed with the same zero-positioning parameters used for the
                // ranges; failure gives message 206.
                if (!GetFulcroUNIVER(prw, currentTool, machineVariant, fulcroT1, fulcroT2, fulcroTAng, fulcroTB, out confFulcrum.PointXYZ.X, out confFulcrum.PointXYZ.Y, out confFulcrum.PointXYZ.Z))
                {
                    errorMessage = _lang.GetMessage(206);
                    return null;
                }
            }
            else
            {
                // Plain fulcrum computation for the other spindle types, with the same message on
                // failure.
                if (!GetFulcro(prw, currentTool, machineVariant, out confFulcrum.PointXYZ.X, out confFulcrum.PointXYZ.Y, out confFulcrum.PointXYZ.Z))
                {
                    errorMessage = _lang.GetMessage(206);
                    return null;
                }
            }
            // The first row's A goes to CP1 and its B goes to AP1 in the header.
            confFulcrum.A = ((RowIsoProfile)arraySingleIteration[0]).A;
            confFulcrum.B = ((RowIsoProfile)arraySingleIteration[0]).B;

            header.XP1 = confFulcrum.PointXYZ.X;
            header.YP1 = confFulcrum.PointXYZ.Y;
            header.ZP1 = confFulcrum.PointXYZ.Z;
            header.CP1 = confFulcrum.A;
            header.AP1 = confFulcrum.B;

            //write file
            header.MatrixRows = arraySingleIteration.Count;

            // MatrixRows must be set before writing; a write failure gives message 1001 followed
            // by the file name.
            if (!header.WriteSplineFW(arraySingleIteration, splineFileName))
            {
                errorMessage = _lang.GetMessage(1001) + " " + splineFileName;
                return null;
            }

            //copio su matrice elaborata
            recOut.qX = confFulcrum.PointXYZ.X;
            recOut.qY = confFulcrum.PointXYZ.Y;
            // qZ adds half the diameter times sin(_lastQuotaB) to the fulcrum Z; diameter 20 with
            // _lastQuotaB 90 adds 10.
            recOut.qZ = confFulcrum.PointXYZ.Z +
                                  (_aggregat.toolDiameter / 2) *
                                  Math.Sin(Angle.DegreesToRadian(_lastQuotaB));
            recOut.qA = confFulcrum.A;
            recOut.qB = confFulcrum.B;
            recOut.gDouble2 = _aggregat.toolLength;

            // Tilted heads get gDouble4 = 90, and machine5X heads get the spindle offsets; other
            // variants leave these fields as they were.
            recOut.gDouble3 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
            if (machineVariant == EnumTecnoTesta.machineTilted)
                recOut.gDouble4 = 90;
            else if (machineVariant == EnumTecnoTesta.machine5X)
            {
                recOut.gDouble4 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
                recOut.gDouble9 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
                recOut.gDouble10 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
                recOut.gDouble11 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];

                if (IsFiveAxisZeroPositioning(_aggregat))
                {
                    recOut.gDouble12 = fulcroT1;
                    recOut.gDouble13 = fulcroT2;
                    recOut.rf = fulcroTAng;
                    recOut.qUsp = fulcroTB;
                }
                else
                    recOut.gDouble12 = recOut.gDouble13 = recOut.rf = recOut.qUsp = 0;
            }
            // qI, qJ and qK hold the same offset sums used in the checks, from the last piston try
            // reached.
            recOut.qI = singleAggregatOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
            recOut.qJ = singleAggregatOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
            recOut.qK = singleAggregatOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
            recOut.Gint2 = header.MatrixRows;
            // Decremented only here, so a failed compile leaves the id for the next call, and each
            // successful compile gets a new file name.
            AutomaticIdISO--;
            // The length is read from a shared static, so it reflects the last profile length
            // computed there.
            recOut.qRu = ProfileLengthCalculation.TotalProfileLength;

            return recOut;

        }
    }

}
