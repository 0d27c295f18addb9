/*
 * Compiles one five-axis milling operation from an input record into an output record, and returns
 * null with errorMessage set when any step fails. The method validates the record, then resolves
 * the tool position, axis limits, aggregate and spindle parameters. It then computes the offsets
 * quotaX/Y/Z that move a path from program to machine coordinates. A positive rec.Gen1 selects the
 * ball-nose path, built from an ISO file into a row matrix; otherwise a cylindrical-cutter table
 * is built. Each branch either reuses a binary spline file whose header matches the current tool
 * data, or rebuilds and rewrites that file, checking extents against the axis limits before the
 * start point and offsets are copied into the result. The fields _axisLimit, _aggregat and
 * _pntsBackCollisionCheck are reassigned on every call and read later by the same compile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RalneVo.TorriNia;
using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2.ClassDef;
using RalneVo.WorkBed.v2;
using RalneVo.ElabSpline.v2;

namespace RalneVo.Elaborator.v2
{
    partial class FiveAxis
    {
        /// <summary>
        /// Every failure path returns null and leaves the reason in errorMessage, so callers must
        /// test for null before using the result. The rec fields read here (Tool, Group, Side,
        /// Quota*, Gen1, Pistoni, VRe, FourAxisNew) drive both the validation and the branch choice
        /// below.
        /// </summary>
        public static RalneVo.ClassLibraries.RecMxPezzoOut CompileFiveAxis(ClassLibraries.RecMxPezzoIn rec, bool debug, ref string errorMessage)
        {
            // A Group of 0 is treated as unset and defaults to 1 before the range check, so 0
            // never fails validation.
            if (rec.Group == 0)
            {
                rec.Group = 1;
            }

            // A Machine of 0 defaults to 1 in the same way. The machine index actually used
            // further down comes from the tool's axis limits, not from this field.
            if (rec.Machine == 0)
            {
                rec.Machine = 1;
            }


            // Verifica i parametri passati
            if ((rec.Machine < 1) || (rec.Machine > 32) ||
                (rec.Group < 1) || (rec.Group > 4) ||
                (rec.Tool < 1000) || (rec.Tool > 10000))
            {
                // The ranges are inclusive: Machine 1..32, Group 1..4, Tool 1000..10000. A Tool of
                // 999 or 10001 ends here with message 12.
                errorMessage = _lang.GetMessage(12);
                return null;
            }

            // verifica l'esistenza delle directory 5Axis
            if (!System.IO.Directory.Exists(TpaIni.GetDirProduct() + "\\Iso5"))
            {
                // The Iso5 and Tab5Axis folders under the product directory are created on demand,
                // so the later file lookups and spline writes have a place to go.
                System.IO.Directory.CreateDirectory(TpaIni.GetDirProduct() + "\\Iso5");
            }

            if (!System.IO.Directory.Exists(TpaIni.GetDirProduct() + "\\Tab5Axis"))
            {
                // CreateDirectory is only reached when the folder is missing, so repeated compiles
                // cost one existence check each.
                System.IO.Directory.CreateDirectory(TpaIni.GetDirProduct() + "\\Tab5Axis");
            }

            // The list is replaced with a new empty one on each call, so collision points from a
            // previous operation never reach the back and left collision loop in the cylindrical
            // cached branch.
            _pntsBackCollisionCheck = new List<Point3D>();

            int pgmSide, toolID, pntGroup, iTool, tool2ID,
                machineIndex;
            short pistonFunction;
            // The piston configuration counter starts at 1. Milling.ComputePistoneData advances it
            // by reference, and its final value is stored in T[REALE].
            int pistoneCounter = 1;
            RecMxPezzoOut result = new RecMxPezzoOut();

            result.CodOp = 323;

            pgmSide = rec.Side;
            toolID = rec.Tool;
            pntGroup = rec.Group;
            // The tool ID is converted to a tool position within the group. A position of 0 means
            // the tool is not configured in that group.
            iTool = _tecno.tecnoManager.FromToolIdToToolPos(toolID, pntGroup);
            if (iTool == 0)
            {
                errorMessage = _tecno.GetToolNotFoundError(pntGroup, toolID, _lang);
                return null;
            }

            tool2ID = 0;
            // The second tool is looked up only when its ID is strictly between 1000 and 10000.
            // Any other value, including 0, leaves tool2ID at 0 and stores 0 in T[UTEEXTRA]
            // without an error.
            if (rec.Tool2 > 1000 && rec.Tool2 < 10000)
            {
                tool2ID = _tecno.tecnoManager.FromToolIdToToolPos(rec.Tool2, pntGroup);
                if (tool2ID == 0)
                {
                    errorMessage = _tecno.GetToolNotFoundError(pntGroup, rec.Tool2, _lang);
                    return null;
                }
            }
            // The axis limits are keyed by tool position. They also supply machineID, the
            // velocities and accelerations, and all Test* range checks used later, so a null
            // result must stop compilation here.
            _axisLimit = _tecno.axisLimits.GetToolLimitsFromPosition(iTool);
            if (_axisLimit == null)
            {
                errorMessage = "Side $1, line $2, impossible load axis limit for tool=" + rec.Tool;
                return null;
            }

            // The machine index comes from the tool's limit record, and every machine-indexed
            // lookup below subtracts 1 from it, so it is treated as 1-based.
            machineIndex = _axisLimit.machineID;
            pistonFunction = rec.Pistoni;

            result.Faccia = pgmSide;
            result.Nmacch = machineIndex;
            result.Ngroup = pntGroup;
            result.T[(int)EnumT.DISPOSITIVO] = iTool;
            result.T[(int)EnumT.GEN5AXIS] = 0;
            result.T[(int)EnumT.UTEEXTRA] = tool2ID;
            // Linea is 0 for the new four-axis mode (FourAxisNew > 0) and 2 otherwise.
            result.Linea = rec.FourAxisNew > 0 ? 0 : 2;
            result.T[(int)EnumT.GEN2] = toolID;
            result.M1 = (int)rec.M1;
            result.M2 = (int)rec.M2;
            result.M3 = (int)rec.M3;
            result.Gint1 = pistonFunction;

            // Only side 1 is accepted. Any other Faccia value fails with message 6 after the
            // result has been partly filled, and that partial result is dropped.
            if (result.Faccia != 1)
            {
                errorMessage = _lang.GetMessage(6);
                return null;
            }
            // The gate applies only when five-axis is not enabled, the new four-axis mode is
            // requested and the machine check passes. Because of && short-circuiting,
            // CheckAdditionalLicenses runs first and Enabled5Axis is then read again, so the
            // branch passes only if it is true after that call.
            if (!HwKey.Enabled5Axis && rec.FourAxisNew > 0 && HwKey.CheckMachine(_pgmInfo.module))
            {
                if (!(HwKey.CheckAdditionalLicenses(_pgmInfo.module) && HwKey.Enabled5Axis))
                {
                    errorMessage = "5Axis License ERROR : please contact your supplier";
                    return null;
                }
            }

            // The corrector and machine tables are 0-based, hence the -1 on the 1-based group and
            // machine index.
            Tecno.v2.ParCorrectorStruct corrector = _tecno.tecPar.GetParCorrector(pntGroup - 1);
            Tecno.v2.ParMachineStruct machine = _tecno.tecPar.GetParMachine(machineIndex -1);
            Tecno.v2.ParGeneralStruct generalParams = _tecno.tecPar.ParGeneral;

            _aggregat = new Aggregat();
            // The aggregate must load before anything reads _aggregat.ReferenceAggragat,
            // ToolDataInfo, the tool size or the piston lengths. On failure LoadAggregat has
            // already filled errorMessage.
            if (!_aggregat.LoadAggregat(pgmSide, machineIndex, pntGroup, toolID, (int)rec.Gen2, _pgmInfo, ref errorMessage))
            {
                return null;
            }

            _aggregat.CheckIgnoreCOffset(false);

            if (rec.FourAxisNew > 0)
            {
                // In the new four-axis mode the tool must be of type Mtb_4Axis, and its spindle
                // (ReferenceAggragat, 1-based) must be Ubx or Iso. Otherwise message 12 is
                // returned, the same text used for bad parameters.
                if (_aggregat.ToolDataInfo.type != (int)MillType.Mtb_4Axis ||
                    (corrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != Tecno.v2.ElectroSpindleType.Ubx &&
                    corrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != Tecno.v2.ElectroSpindleType.Iso))
                {
                    errorMessage = _lang.GetMessage(12);
                    return null;
                }
            }


            // The aggregate reference, diameter, type and subtype are copied into the result
            // before the RPM step, which receives the result and fills its speed and acceleration
            // data.
            result.T[(int)EnumT.UTENSILE] = _aggregat.ReferenceAggragat;
            result.Diametro = _aggregat.toolDiameter;
            result.T[(int)EnumT.GEN3] = _aggregat.ToolDataInfo.type;
            result.T[(int)EnumT.GEN4] = _aggregat.ToolDataInfo.subType;
            if (!Aggregat.ComputeRPMAccDec(rec, result, _aggregat.ToolDataInfo.tool, _aggregat._toolUsed, true, ref errorMessage))
            {
                return null;
            }

            // The fulcrum is the head offset of the selected group on this machine. It is part of
            // every machine-coordinate quota below and of the back-collision points.
            Point3D fulcro = new Point3D(machine.ParHead[pntGroup - 1].Offs0X, machine.ParHead[pntGroup - 1].Offs0Y, machine.ParHead[pntGroup - 1].Offs0Z);

            double quotaX = _aggregat.ToolDataInfo.f_corX;
            double quotaY = _aggregat.ToolDataInfo.f_corY;
            double quotaZ = _aggregat.ToolDataInfo.f_corZ;
            // Example with mirroring: f_corX 10, program offset X 100, fulcrum X 50 and rec.QuotaX
            // 20 in Area_Mirror give 10 + 100 + 50 − 20 = 140. Only X flips sign in mirror mode; Y
            // and Z always add.
            quotaX += _pgmInfo.pgmOffsetTotal.X + fulcro.X + (rec.QuotaX * (_pgmInfo.compileMode == AreaMode.Area_Mirror ? -1 : 1));
            quotaY += _pgmInfo.pgmOffsetTotal.Y + fulcro.Y + rec.QuotaY;
            quotaZ += _pgmInfo.pgmOffsetTotal.Z + fulcro.Z + rec.QuotaZ;

            DatiAsse datiAsseX;
            DatiAsse datiAsseY;
            DatiAsse datiAsseZ;
            DatiAsse datiAsseC;
            DatiAsse datiAsseB;

            Create5AxCurve path5X = new Create5AxCurve();
            Header5Axis header = new Header5Axis();
            Punto5Assi startPoint = new Punto5Assi();
            Utensile toolData = new Utensile();
            path5X.InDebug = debug;
            double zAdjCorrect = 0.0d;
            string fileName, binaryFileName;
            bool enableZ2;
            bool defValues;
            ArrayList symbMatrix;

            // A positive Gen1 selects the ball-nose (sferica) path. Zero or negative takes the
            // cylindrical branch at the else.
            if (rec.Gen1 > 0.0f)         // fiveaxis fresa sferica
            {
                if (pistonFunction < 0)
                {
                    // A negative piston function names a sub-ISO entry looked up in PathSubISO. A
                    // zero or positive value builds the name from the program name.
                    fileName = Header5Axis.GetIsoPathFileName((string)PathSubISO[pistonFunction]);
                }
                else
                {
                    fileName = Header5Axis.GetIsoPathFileName(_pgmInfo.pgmName, pistonFunction);
                }

                // An empty name or a missing file fails with message 1000 followed by the name, so
                // the user sees which path was tried.
                if (fileName == "" || !File.Exists(fileName))
                {
                    errorMessage = _lang.GetMessage(1000) + " " + fileName;
                    return null;
                }

                binaryFileName = Header5Axis.GetBinarySplineFileName(_pgmInfo.pgmName, _pgmInfo.compileMode, pistonFunction); // ISO5AX_11000.SPL

                // The spindle type is cast directly to the head technology enum, so the two enums
                // must keep matching values.
                path5X.TecnologiaTesta = (EnumTecnoTesta)corrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType;
                // Without an explicit technology, the old mode falls back to Ubx. The new
                // four-axis mode keeps Tecnologia_Nessuna.
                if ((path5X.TecnologiaTesta == EnumTecnoTesta.Tecnologia_Nessuna) && (rec.FourAxisNew == 0))
                {
                    path5X.TecnologiaTesta = EnumTecnoTesta.Tecnologia_Ubx;
                }

                path5X.MirrorX = (_pgmInfo.compileMode == Environment.Enums.AreaMode.Area_Mirror);
                path5X.MirrorY = _pgmInfo.mirrorY;

                // The feed falls back in two steps: first to the tool's defaultWorkFeed, then to
                // 0.5 if that is also below 0.001. The chosen value is written back into rec.VRe.
                if (rec.VRe < 0.001)
                {
                    rec.VRe = (float)_aggregat.ToolDataInfo.tool["defaultWorkFeed"].Value;
                }

                if (rec.VRe < 0.001)
                {
                    rec.VRe = 0.5f;
                }

                path5X.VelDefInterp = rec.VRe;
                path5X.VelDefRapid = _axisLimit.velMaxX;
                path5X.PathReport = TpaIni.GetDirReport();

                // These five tool and spindle values form most of the cache key for the ball-nose
                // binary file, so any change to them forces a rebuild.
                toolData.Diametro = _aggregat.toolDiameter;
                toolData.Lunghezza = _aggregat.toolLength;
                toolData.NasoFulcro = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
                toolData.Disassamento1 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
                toolData.Disassamento2 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
                toolData.Disassamento3 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
                toolData.Disassamento4 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];
                // The second Z range is used only when it is enabled globally and the spindle's
                // CustParam[2] is positive. Every TestLimiteZ below receives this flag.
                enableZ2 = _tecno.EnableZ2 && (corrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[2] > 0.0d);

                path5X.DatiUtensile = toolData;

                defValues = false;
                // The cache is read only for non-negative piston functions. Sub-ISO paths
                // (negative) are always rebuilt, even if a binary file exists.
                if (File.Exists(binaryFileName) && pistonFunction >= 0)
                {

                    // A header that cannot be read is a hard error, not a cue to rebuild, so a
                    // damaged binary file blocks compilation until it is removed.
                    if (!header.ReadHeader(binaryFileName))
                    {
                        errorMessage = _lang.GetMessage(1001) + " " + binaryFileName;
                        return null;
                    }

                    // Cache key for the ball-nose table. It is reused only if the magic "TPA5AXFW"
                    // matches, every tool and spindle dimension matches exactly, panel thickness,
                    // machine Z of the work (quotaZ), the limit-test flag and tool ID all match, and
                    // the call is not from the editor. Any change to one of these recomputes the
                    // table. quotaX/Y are not part of the key, because the stored limits are
                    // relative and the offsets are added at check time; quotaZ is, because the
                    // stored air heights are absolute.
                    defValues = ("TPA5AXFW" == header.FileHeader &&
                                     toolData.Diametro == header.Diameter &&
                                     toolData.Lunghezza == header.Length &&
                                     toolData.NasoFulcro == header.NasoFulcro &&
                                     toolData.Disassamento1 == header.Disassamento1 &&
                                     toolData.Disassamento2 == header.Disassamento2 &&
                                     toolData.Disassamento3 == header.Disassamento3 &&
                                     toolData.Disassamento4 == header.Disassamento4 &&
                                    _pgmInfo.S == header.gSpessorePannello &&
                                     quotaZ == header.gOffSetTotaleZ &&
                                     _tecno.EnableTestLimit5Axis == (header.EnableTestLimits == 1) &&
                                     toolID == header.ToodID &&
                                     Optimize.fromEditor == false);

                    // leggo i dati registrati sul file
                    if (defValues)
                    {
                        // The header fields named CP1 and AP1 go into A and B. The rebuild path
                        // stores them in the same crossed order, so a round trip is consistent.
                        startPoint.PointXYZ.X = header.XP1;
                        startPoint.PointXYZ.Y = header.YP1;
                        startPoint.PointXYZ.Z = header.ZP1;
                        startPoint.A = header.CP1;
                        startPoint.B = header.AP1;
                        // The stored air heights already include quotaZ and the piston Z
                        // adjustment from the run that wrote them. They are restored without
                        // rechecking.
                        result.gDouble1 = header.gDouble1;
                        result.gDouble5 = header.gDouble5;
                    }
                }
                // symbMatrix stays empty on the cached path. Only the rebuild fills it from the
                // ISO file.
                symbMatrix = new ArrayList();

                if (!defValues)
                {
                    DateTime tbeg = DateTime.Now;

                    // The rotation step is capped at 5 per segment. The linear step is capped only
                    // when MaxLengthIsoLine is positive, otherwise Create5AxCurve keeps its own
                    // default.
                    path5X.MaxDRot = 5.0d;
                    if (_tecno.MaxLengthIsoLine > 0.0001)
                    {
                        path5X.MaxDXYZ = _tecno.MaxLengthIsoLine;
                    }
                    // The ISO file is parsed into symbMatrix, one RowIsoProfile per point. Later
                    // code indexes rows 0 and Count−1, so this call is relied on to yield at least
                    // one row.
                    if (!path5X.GetMxCenterFromFile(fileName, out symbMatrix))
                    {
                        errorMessage = _lang.GetMessage(1001) + " " + fileName;
                        return null;
                    }


                    TimeSpan tRead = DateTime.Now - tbeg;
                    Console.WriteLine("Tempo GetMatrixCenter: " + tRead.TotalMilliseconds + "ms");

                    // The header is filled with the current key values before the extents are
                    // computed, so WriteSplineFW later saves exactly what the next call's cache
                    // test compares.
                    header.Diameter = toolData.Diametro;
                    header.Length = toolData.Lunghezza;
                    header.NasoFulcro = toolData.NasoFulcro;
                    header.Disassamento1 = toolData.Disassamento1;
                    header.Disassamento2 = toolData.Disassamento2;
                    header.Disassamento3 = toolData.Disassamento3;
                    header.Disassamento4 = toolData.Disassamento4;
                    header.gTotalProfLength = path5X.IngombriCentriFresa.profileLength;
                    header.gSpessorePannello = _pgmInfo.S;
                    header.gOffSetTotaleZ = quotaZ;
                    header.ToodID = toolID;
                    header.EnableTestLimits = (_tecno.EnableTestLimit5Axis ? 1 : 0);

                    double splineMinZ, splineMaxZ;
                    // The extents are written straight into the header as values relative to the
                    // path. X/Y/Z get the quotas added at check time, and the spline's own Z range
                    // is returned separately.
                    if (!CalcMinMaxFiveAxis(symbMatrix, toolData, path5X.TecnologiaTesta, _tecno.EnableTestLimit5Axis,
                        out header.MinX, out header.MaxX, out header.MinY, out header.MaxY, out header.MinZ, out header.MaxZ,
                        out header.MinC, out header.MaxC, out header.MinA, out header.MaxA, out splineMinZ, out splineMaxZ))
                    {
                        return null;
                    }

                    // These are overwritten inside the piston loop. The values here matter only if
                    // the loop never assigns them.
                    double minZ = header.MinZ + quotaZ + zAdjCorrect;
                    double maxZ = header.MaxZ + quotaZ + zAdjCorrect;

                    // pistoni
                    int npist = _aggregat.pistone1Length == 0.0d && _aggregat.pistone2Length == 0.0d && _aggregat.pistone3Length == 0.0d ? 1 : 8;

                    // Without pistons (all three lengths 0) there is one pass with zAdjCorrect 0.
                    // Otherwise up to 8 piston configurations are tried in order, and the first
                    // whose Z values fit wins.
                    for (int n = 1; n <= npist; n++)
                    {
                        // ComputePistoneData updates zAdjCorrect and pistoneCounter by reference
                        // for configuration n. When it returns false, that configuration is
                        // skipped.
                        if (npist <= 1 || Milling.ComputePistoneData(n, _aggregat, ref zAdjCorrect, ref pistoneCounter))
                        {

                            // Every Z extent is shifted by the current piston adjustment, so each
                            // configuration is judged on its own heights.
                            double spl_minZ = splineMinZ + quotaZ + zAdjCorrect;
                            double spl_maxZ = splineMaxZ + quotaZ + zAdjCorrect;
                            minZ = header.MinZ + quotaZ + zAdjCorrect;
                            maxZ = header.MaxZ + quotaZ + zAdjCorrect;

                            //--------- check axis limits
                            if (_tecno.EnableTestLimit5Axis)
                            {
                                // X and Y do not depend on the piston configuration, so a failure
                                // here returns at once instead of trying the next n.
                                double minX = header.MinX + quotaX;
                                double maxX = header.MaxX + quotaX;
                                double minY = header.MinY + quotaY;
                                double maxY = header.MaxY + quotaY;

                                double minC = header.MinC;
                                double maxC = header.MaxC;
                                double minA = header.MinA;
                                double maxA = header.MaxA;

                                if (!_axisLimit.TestLimiteX(minX))
                                {
                                    errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                if (!_axisLimit.TestLimiteX(maxX))
                                {
                                    errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                if (!_axisLimit.TestLimiteY(minY))
                                {
                                    errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                if (!_axisLimit.TestLimiteY(maxY))
                                {
                                    errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                // A Z failure moves on to the next piston configuration. Only a
                                // failure on the last configuration (n == npist) becomes message
                                // 102.
                                if (!_axisLimit.TestLimiteZ(minZ, enableZ2))
                                {
                                    if (n < npist)
                                        continue;
                                    else
                                    {
                                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                        return null;
                                    }
                                }
                                if (!_axisLimit.TestLimiteZ(maxZ, enableZ2))
                                {
                                    if (n < npist)
                                        continue;
                                    else
                                    {
                                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                        return null;
                                    }
                                }
                                // A and C limits, like X and Y, do not change with pistons, so
                                // they fail immediately.
                                if (!_axisLimit.TestLimiteA(minA))
                                {
                                    errorMessage = _lang.GetMessage(105) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                if (!_axisLimit.TestLimiteA(maxA))
                                {
                                    errorMessage = _lang.GetMessage(105) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                if (!_axisLimit.TestLimiteC(minC))
                                {
                                    errorMessage = _lang.GetMessage(104) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                if (!_axisLimit.TestLimiteC(maxC))
                                {
                                    errorMessage = _lang.GetMessage(104) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }

                                // For the Bratelix customer on a machine that is not MT and has a
                                // nonzero free space under the pods, every path row is checked so
                                // that the lowest tool edge stays above that space.
                                if (Optimize.customerID == CustomerType.Bratelix &&
                                    !Optimize.IsMTMachine() &&
                                    _tecno.tecPar.ParMachine[machineIndex - 1].DefaultAir.FreeSpaceUnderPod != 0.0d)
                                {

                                    RalneVo.TorriNia.Vector3D axisDir;
                                    for (int i = 0; i < symbMatrix.Count; i++)
                                    {
                                        // The tilt angle is taken as an absolute value in radians,
                                        // so tilts of +30 and −30 give the same edge drop.
                                        double cAxisInRAD2 = Math.Abs(Angle.DegreesToRadian(((RalneVo.ElabSpline.v2.RowIsoProfile)symbMatrix[i]).B));
                                        // For the ElettromaniShf1 head, the row angles and the
                                        // spindle's Offset2 are turned into a tool-axis versor,
                                        // and the tilt is recomputed from that vector.
                                        if (path5X.TecnologiaTesta == EnumTecnoTesta.ElettromaniShf1)
                                        {
                                            axisDir = RalneVo.TorriNia.Angle.GetVersorFromCAAxisPrisma(Angle.DegreesToRadian(((RalneVo.ElabSpline.v2.RowIsoProfile)symbMatrix[i]).B),
                                                    Angle.DegreesToRadian(((RalneVo.ElabSpline.v2.RowIsoProfile)symbMatrix[i]).A),
                                                    Angle.DegreesToRadian(_aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2));
                                            double aa;
                                            Angle.GetCBAxisFromVector(axisDir, out cAxisInRAD2, out aa);
                                            cAxisInRAD2 = Math.Abs(cAxisInRAD2);
                                        }
                                        // The drop is radius times the sine of the tilt. Example:
                                        // diameter 20 and tilt 30° give 10 × 0.5 = 5.
                                        double abb = toolData.Diametro / 2.0d * Math.Sin(cAxisInRAD2);

                                        // This height uses rec.QuotaZ and the program Z offset
                                        // only, without fulcrum, tool correction or piston
                                        // adjustment. Example: row Z 12, QuotaZ 3, offset 0 and
                                        // drop 5 give 10, which fails if the free space is 15.
                                        double currZ = ((RalneVo.ElabSpline.v2.RowIsoProfile)symbMatrix[i]).PointXYZ.Z + rec.QuotaZ + _pgmInfo.pgmOffsetTotal.Z - abb;
                                        if (currZ < _tecno.tecPar.ParMachine[machineIndex - 1].DefaultAir.FreeSpaceUnderPod)
                                        {

                                            errorMessage = _lang.GetMessage(39);
                                            return null;
                                        }
                                    }

                                }

                            }

                            // The Z extents of the accepted configuration are stored. If a later
                            // air-height check sends the loop to the next n, they are overwritten.
                            result.gDouble15 = minZ;
                            result.gDouble16 = maxZ;

                            double offset2 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
                            double offset3 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset3;
                            double offset4 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset4;
                            // The air position above the first row is computed with the default
                            // router air height and spindle offsets 2–4. GetFulcro then returns
                            // its fulcrum Z in gDouble1 and discards X and Y.
                            RowIsoProfile airRow = GetAirPosition5Axis((RalneVo.ElabSpline.v2.RowIsoProfile)symbMatrix[0], toolData,
                                                                        machine.DefaultAir.DefaultAirRouter,
                                                                        offset2, offset3, offset4);
                            if (!GetFulcro(airRow, toolData, RalneVo.ElabSpline.v2.EnumTecnoTesta.ElettromaniShf1, out double _, out double _, out result.gDouble1))
                            {
                                errorMessage = _lang.GetMessage(206);
                                return null;
                            }

                            // The air height is shifted into machine Z by quotaZ and the piston
                            // adjustment. This Z test runs even when EnableTestLimit5Axis is off.
                            result.gDouble1 += quotaZ + zAdjCorrect;
                            if (!_axisLimit.TestLimiteZ(result.gDouble1, enableZ2))
                            {
                                if (n >= npist)
                                {
                                    errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                else
                                    continue;
                            }

                            // The same air-height calculation is repeated for the last row to get
                            // the exit height in gDouble5.
                            airRow = GetAirPosition5Axis((RalneVo.ElabSpline.v2.RowIsoProfile)symbMatrix[symbMatrix.Count - 1], toolData,
                                                         machine.DefaultAir.DefaultAirRouter,
                                                         offset2, offset3, offset4);
                            if (!GetFulcro(airRow, toolData, RalneVo.ElabSpline.v2.EnumTecnoTesta.ElettromaniShf1, out double _, out double _, out result.gDouble5))
                            {
                                errorMessage = _lang.GetMessage(206);
                                return null;
                            }

                            result.gDouble5 += quotaZ + zAdjCorrect;
                            if (!_axisLimit.TestLimiteZ(result.gDouble5, enableZ2))
                            {
                                if (n >= npist)
                                {
                                    errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                else
                                    continue;
                            }

                            // Each air height is raised to at least the spline's own Z bound.
                            // Example: an entry air Z of 80 with spl_minZ 95 becomes 95, and a
                            // value already higher stays unchanged.
                            result.gDouble1 = result.gDouble1 < spl_minZ ? spl_minZ : result.gDouble1;
                            result.gDouble5 = result.gDouble5 < spl_maxZ ? spl_maxZ : result.gDouble5;

                            // The final air heights go into the header, so a later cached compile
                            // restores them without recomputing.
                            header.gDouble1 = result.gDouble1;
                            header.gDouble5 = result.gDouble5;

                            // The first configuration that passes every check ends the search.
                            // zAdjCorrect and pistoneCounter keep its values.
                            break;
                        }
                        else if (n >= npist && _tecno.EnableTestLimit5Axis)
                        {
                            // No piston data for the last configuration: none passed the checks.
                            errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                            return null;
                        }
                    }

                    //leggo posizione fulcro iniziale per get punto tacca
                    if (!GetFulcro((RowIsoProfile)symbMatrix[0], toolData, path5X.TecnologiaTesta, out startPoint.PointXYZ.X, out startPoint.PointXYZ.Y, out startPoint.PointXYZ.Z))
                    {
                        // The start point uses the head's real technology. The air heights above
                        // use ElettromaniShf1 geometry.
                        errorMessage = _lang.GetMessage(206);
                        return null;
                    }
                    startPoint.A = ((RowIsoProfile)symbMatrix[0]).A;
                    startPoint.B = ((RowIsoProfile)symbMatrix[0]).B;
                    // The start point is written into the header in the order the cached branch
                    // reads it back.
                    header.XP1 = startPoint.PointXYZ.X;
                    header.YP1 = startPoint.PointXYZ.Y;
                    header.ZP1 = startPoint.PointXYZ.Z;
                    header.CP1 = startPoint.A;
                    header.AP1 = startPoint.B;
                    // The row count is saved so that a cached compile can report it in Gint2
                    // without reading the matrix.
                    header.MatrixRows = symbMatrix.Count;
                    // WriteSplineFW stores the header and the matrix together. The cached branch
                    // reads this file on the next compile, provided the key matches and
                    // pistonFunction is non-negative.
                    if (!header.WriteSplineFW(symbMatrix, binaryFileName))
                    {
                        errorMessage = _lang.GetMessage(1001) + " " + binaryFileName;
                        return null;
                    }



                    // In debug the rows are also dumped to FiveAxis.csv for inspection.
                    if (debug)
                        CreateCSVFile(symbMatrix, "FiveAxis.csv");
                }
                else
                {
                    // Both stay 0 if no configuration returns data while limit testing is off,
                    // because the else-if error below fires only with testing on.
                    double Z_1 = 0;
                    double Z_2 = 0;

                    // The piston search is repeated on the cached extents, because the piston
                    // adjustment is not part of the cache key.
                    int npist = _aggregat.pistone1Length == 0.0d && _aggregat.pistone2Length == 0.0d && _aggregat.pistone3Length == 0.0d ? 1 : 8;

                    for (int n = 1; n <= npist; n++)
                    {
                        if (npist <= 1 || Milling.ComputePistoneData(n, _aggregat, ref zAdjCorrect, ref pistoneCounter))
                        {
                            Z_1 = header.MinZ + quotaZ + zAdjCorrect;
                            Z_2 = header.MaxZ + quotaZ + zAdjCorrect;

                            // With testing off, the first configuration that yields data is taken
                            // without any check.
                            if (!_tecno.EnableTestLimit5Axis)
                                break;

                            //--------- check axis limits
                            double minX = header.MinX + quotaX;
                            // Cached extents are relative, so the current quotas are added. A and
                            // C are not retested here.
                            double maxX = header.MaxX + quotaX;
                            double minY = header.MinY + quotaY;
                            double maxY = header.MaxY + quotaY;

                            if (!_axisLimit.TestLimiteX(minX))
                            {
                                errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                                return null;
                            }
                            if (!_axisLimit.TestLimiteX(maxX))
                            {
                                errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                                return null;
                            }
                            if (!_axisLimit.TestLimiteY(minY))
                            {
                                errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                                return null;
                            }
                            if (!_axisLimit.TestLimiteY(maxY))
                            {
                                errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                                return null;
                            }
                            // As in the rebuild, a Z failure tries the next configuration and
                            // becomes message 102 only on the last.
                            if (!_axisLimit.TestLimiteZ(Z_1, enableZ2))
                            {
                                if (n >= npist)
                                {
                                    errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                else
                                    continue;
                            }
                            if (!_axisLimit.TestLimiteZ(Z_2, enableZ2))
                            {
                                if (n >= npist)
                                {
                                    errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                                    return null;
                                }
                                else
                                    continue;
                            }

                            result.gDouble15 = Z_1;
                            result.gDouble16 = Z_2;
                            break;
                        }
                        else if (n >= npist && _tecno.EnableTestLimit5Axis)
                        {
                            // No piston data for the last configuration: none passed the checks.
                            errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                            return null;
                        }
                    }
                    // These repeat the in-loop assignment, so the result also holds Z_1/Z_2 when
                    // testing is off and the loop ended at the break before the assignment.
                    result.gDouble15 = Z_1;
                    result.gDouble16 = Z_2;
                }

                // The result records which piston configuration was used, or 1 when no pistons
                // exist.
                result.T[(int)EnumT.REALE] = pistoneCounter;
                result.qRu = header.gTotalProfLength;


            }
            else                            // fiveaxis fresa cilindrica
            {


                // The cylindrical branch keeps the spindle technology as given, with no Ubx
                // fallback.
                path5X.TecnologiaTesta = (EnumTecnoTesta)corrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType;
                // Each axis gets its acceleration limits (truncated to int) and velocity limits.
                // The B axis uses the limits stored under A.
                datiAsseX = new DatiAsse((int)_axisLimit.accMaxX, (int)_axisLimit.acciMaxX, _axisLimit.velMaxX, _axisLimit.velMaxiX);
                datiAsseY = new DatiAsse((int)_axisLimit.accMaxY, (int)_axisLimit.acciMaxY, _axisLimit.velMaxY, _axisLimit.velMaxiY);
                datiAsseZ = new DatiAsse((int)_axisLimit.accMaxZ, (int)_axisLimit.acciMaxZ, _axisLimit.velMaxZ, _axisLimit.velMaxiZ);
                datiAsseC = new DatiAsse((int)_axisLimit.accMaxC, (int)_axisLimit.acciMaxC, _axisLimit.velMaxC, _axisLimit.velMaxiC);
                datiAsseB = new DatiAsse((int)_axisLimit.accMaxA, (int)_axisLimit.acciMaxA, _axisLimit.velMaxA, _axisLimit.velMaxiA);

                DatiAssi datiAssi = new DatiAssi(datiAsseX, datiAsseY, datiAsseZ, datiAsseC, datiAsseB);

                path5X.DatiDinamiciAssi = datiAssi;

                // Only X mirroring is applied here. The feed comes directly from the tool's
                // defaultWorkFeed, with no fallback to rec.VRe.
                path5X.MirrorX = _pgmInfo.compileMode == Environment.Enums.AreaMode.Area_Mirror;
                path5X.PathReport = TpaIni.GetDirReport();
                path5X.VelDefInterp = (float)_aggregat.ToolDataInfo.tool["defaultWorkFeed"].Value;
                path5X.VelDefRapid = _axisLimit.velMaxX;


                // Only diameter, length, NasoFulcro and Disassamento1 are used here. The other
                // offsets in the tool data keep their defaults.
                toolData.Diametro = _aggregat.toolDiameter;
                toolData.Lunghezza = _aggregat.toolLength;
                toolData.NasoFulcro = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
                toolData.Disassamento1 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
                enableZ2 = _tecno.EnableZ2 && (corrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[2] > 0.0d);
                path5X.DatiUtensile = toolData;

                // The file name is only tested for being empty. A missing file is caught later
                // when Create5AxTab fails, which gives message 1001.
                fileName = Header5Axis.GetIsoPathFileName(_pgmInfo.pgmName, pistonFunction);
                if (fileName == "")
                {
                    errorMessage = _lang.GetMessage(1000) + " " + fileName;
                    return null;
                }

                binaryFileName = Header5Axis.GetBinarySplineFileName(_pgmInfo.pgmName, _pgmInfo.compileMode, pistonFunction);

                defValues = false;
                if (File.Exists(binaryFileName) && pistonFunction >= 0)
                {

                    if (!header.ReadHeader(binaryFileName))
                    {
                        errorMessage = _lang.GetMessage(1001) + " " + binaryFileName;
                        return null;
                    }

                    // The cylindrical cache key is narrower: magic "TPA5AXIS", four tool
                    // dimensions, tool ID and not from the editor. Quotas and panel thickness are
                    // left out, because extents are stored relative and offset at check time.
                    defValues = ("TPA5AXIS" == header.FileHeader &&
                                     toolData.Diametro == header.Diameter &&
                                     toolData.Lunghezza == header.Length &&
                                     toolData.NasoFulcro == header.NasoFulcro &&
                                     toolData.Disassamento1 == header.Disassamento1 &&
                                     toolID == header.ToodID &&
                                     Optimize.fromEditor == false);

                    // leggo i dati registrati sul file
                    if (defValues)
                    {
                        // The cached start point is used as stored. No quota or piston adjustment
                        // is applied to it.
                        startPoint.PointXYZ.X = header.XP1;
                        startPoint.PointXYZ.Y = header.YP1;
                        startPoint.PointXYZ.Z = header.ZP1;
                        startPoint.A = header.CP1;
                        startPoint.B = header.AP1;
                    }
                }

                // The rebuild builds the final table from the ISO file, takes its first entry as
                // the start point and checks all five axes.
                if (!defValues )
                {

                    if (!path5X.Create5AxTab(fileName))
                    {
                        errorMessage = _lang.GetMessage(1001) + " " + fileName;
                        return null;

                    }
                    ArrayList tab = path5X.TabellaFinale;
                    // The first table entry is cast to Punto5Assi, so the table must hold at least
                    // one point of that type.
                    startPoint = (Punto5Assi)tab[0];



                    double minX = path5X.IngombriProfilo.minX + quotaX;
                    double maxX = path5X.IngombriProfilo.maxX + quotaX;
                    double minY = path5X.IngombriProfilo.minY + quotaY;
                    double maxY = path5X.IngombriProfilo.maxY + quotaY;
                    double minZ = path5X.IngombriProfilo.minZ + quotaZ;
                    double maxZ = path5X.IngombriProfilo.maxZ + quotaZ;
                    // The profile's A and B extents map to the machine's C and A limits. This is
                    // the same crossing used when CP1 and AP1 are stored.
                    double minC = path5X.IngombriProfilo.minA;
                    double maxC = path5X.IngombriProfilo.maxA;
                    double minA = path5X.IngombriProfilo.minB;
                    double maxA = path5X.IngombriProfilo.maxB;

                    //--------- check axis limits
                    if (!_axisLimit.TestLimiteX(minX))
                    {
                        errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteX(maxX))
                    {
                        errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteY(minY))
                    {
                        errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteY(maxY))
                    {
                        errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteZ(minZ, enableZ2))
                    {
                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteZ(maxZ, enableZ2))
                    {
                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteA(minA))
                    {
                        errorMessage = _lang.GetMessage(105) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteA(maxA))
                    {
                        errorMessage = _lang.GetMessage(105) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteC(minC))
                    {
                        errorMessage = _lang.GetMessage(104) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteC(maxC))
                    {
                        errorMessage = _lang.GetMessage(104) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }

                    // minZ and maxZ already include quotaZ. There is no piston adjustment on this
                    // branch, so zAdjCorrect stays 0.
                    result.gDouble15 = minZ;
                    result.gDouble16 = maxZ;

                    // The header keeps the extents without quotas, so a later cached compile at
                    // different offsets can add its own quotas and recheck.
                    header.Diameter = toolData.Diametro;
                    header.Length = toolData.Lunghezza;
                    header.NasoFulcro = toolData.NasoFulcro;
                    header.Disassamento1 = toolData.Disassamento1;
                    header.ToodID = toolID;
                    header.XP1 = startPoint.PointXYZ.X;
                    header.YP1 = startPoint.PointXYZ.Y;
                    header.ZP1 = startPoint.PointXYZ.Z;
                    header.CP1 = startPoint.A;
                    header.AP1 = startPoint.B;
                    header.MatrixRows = tab.Count;
                    header.MinX = path5X.IngombriProfilo.minX;
                    header.MaxX = path5X.IngombriProfilo.maxX;
                    header.MinY = path5X.IngombriProfilo.minY;
                    header.MaxY = path5X.IngombriProfilo.maxY;
                    header.MinZ = path5X.IngombriProfilo.minZ;
                    header.MaxZ = path5X.IngombriProfilo.maxZ;
                    header.gTotalProfLength = path5X.IngombriCentriFresa.profileLength;

                    // WriteSpline writes the header and the table to the binary file, which is
                    // read back on the next matching compile.
                    bool wcbRes = header.WriteSpline(tab, binaryFileName);

                    if (!wcbRes)
                    {
                        errorMessage = _lang.GetMessage(1001) + " " + binaryFileName;
                        return null;
                    }
                } else
                {
                    // la spline precalcolata verifica se la posizione può andar bene
                    // se si la outputta sennò nisba no potibile al momento


                    double minX = header.MinX + quotaX;
                    // Only X, Y and Z are rechecked against the limits from cached relative
                    // extents. Rotary extents are not stored by this branch.
                    double maxX = header.MaxX + quotaX;
                    double minY = header.MinY + quotaY;
                    double maxY = header.MaxY + quotaY;
                    double minZ = header.MinZ + quotaZ;
                    double maxZ = header.MaxZ + quotaZ;

                    //--------- check axis limits
                    if (!_axisLimit.TestLimiteX(minX))
                    {
                        errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteX(maxX))
                    {
                        errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteY(minY))
                    {
                        errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteY(maxY))
                    {
                        errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteZ(minZ, enableZ2))
                    {
                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }
                    if (!_axisLimit.TestLimiteZ(maxZ, enableZ2))
                    {
                        errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                        return null;
                    }

                    // Z extents are reported the same way as in the rebuild path.
                    result.gDouble15 = minZ;
                    result.gDouble16 = maxZ;

                    // Controlla se il punto di entrata con il grezzo fa urtare il mandrino andando in direzione opposta al motore
                    foreach (Point3D pnt in _pntsBackCollisionCheck)
                    {
                        // Each collision point is moved to machine coordinates with the fulcrum,
                        // tool correction and program offset. Unlike quotaX, the X value is not
                        // mirrored and rec.Quota* is not added.
                        double pntX = pnt.X + fulcro.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
                        double pntY = pnt.Y + fulcro.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
                        double pntZ = pnt.Z + fulcro.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
                        // A point that fails the back check (Y/Z) or the left check (X/Z) stops
                        // the compile. Those helpers fill errorMessage themselves.
                        if (!CheckBackCollisionPoint(pntY, pntZ, ref errorMessage))
                        {
                            return null;
                        }

                        if (!CheckLeftCollisionPoint(pntX, pntZ, ref errorMessage))
                        {
                            return null;
                        }
                    }


                }

            }


            // The start point comes from whichever branch ran: the cached header, the fulcrum of
            // the first matrix row, or the first table entry.
            result.qX = startPoint.PointXYZ.X;
            result.qY = startPoint.PointXYZ.Y;
            result.qZ = startPoint.PointXYZ.Z;
            result.qA = startPoint.A;
            result.qB = startPoint.B;
            result.gDouble2 = _aggregat.toolLength;
            result.gDouble3 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
            // Ubx heads report a fixed 90 in gDouble4. ElettromaniShf1 reports Offset2 and three
            // more spindle values. Other technologies leave gDouble4, 9, 10 and 11 untouched.
            if (path5X.TecnologiaTesta == EnumTecnoTesta.Tecnologia_Ubx)
            {
                result.gDouble4 = 90.0d;
            }
            else if (path5X.TecnologiaTesta == EnumTecnoTesta.ElettromaniShf1)
            {
                result.gDouble4 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
                result.gDouble9 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
                result.gDouble10 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
                result.gDouble11 = corrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];
            }
            // qI and qJ hold the plain quotas. qK also carries the chosen piston Z adjustment,
            // which is 0 when there are no pistons or on the cylindrical branch.
            result.qI = quotaX;
            result.qJ = quotaY;
            result.qK = quotaZ + zAdjCorrect;
            // The row count comes from the header, either read from the cached file or set just
            // before it was written.
            result.Gint2 = header.MatrixRows;
            // The ball-nose parameter is truncated to int, so a Gen1 of 0.5 gives 0 and 3.7 gives
            // 3.
            result.nSubGru = (int)rec.Gen1;
            // The total profile length is set again here, which also covers the cylindrical
            // branch.
            result.qRu = header.gTotalProfLength;

            return result;

        }


    }


}
