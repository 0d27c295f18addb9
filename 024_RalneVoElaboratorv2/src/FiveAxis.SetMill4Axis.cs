/*
 * Turns one four-axis milling record, plus the run of linear (2412) and arc (2413) interpolation
 * records after it, into a five-axis spline profile written to a binary file, and returns the
 * output record that points to that file. The work runs in a fixed order. Input is validated and
 * the aggregate is loaded. Air heights and head angles are worked out next. The point list is then
 * built, offset and checked against free space, axis bounds and rotary limits. Piston positions
 * are tried until the Z and collision tests pass. Last, the fulcrum is found, the file is written
 * and the output record is filled in. Many instance fields (_aggregat, _axisLimit,
 * _lastQuotaC/_lastQuotaB, _lastFeed, AutomaticIdISO, _records) are set here and read by the
 * helper calls, so their order matters. On any failure the method returns null, with errorMessage
 * set either here or by the failing helper.
 */
using System;
using RalneVo.TorriNia;
using RalneVo.Tecno.v2;
using RalneVo.ElabSpline.v2;

namespace RalneVo.Elaborator.v2
{
  internal partial class FiveAxis
  {
    /// <summary>
    /// Reads records from _records starting after nRec and hands back through nRec the index of the
    /// last interpolation record it consumed. Returns null whenever a check fails.
    /// </summary>
    public static RecMxPezzoOut CompileSetMill4Axis(RecMxPezzoIn rec, ref int nRec, RecMxPezzoOut itemPrevious, RecMxPezzoIn recNext, bool debug, ref string errorMessage, ref RecMxPezzoOut itemReset)
    {
      // Gap between the C angle from the prism-positioning solution and the C angle actually used.
      // It stays 0 unless the five-axis positioning branch runs, and it is later passed to the
      // rotary-limit check.
      double lastQuotaDifAlfaF = 0.0;
      int nTool;
      int Tool1ID = 0, Tool2ID = 0, Tool3ID = 0, Tool4ID = 0; //Keep Tool Info for each aggregat, we will need them for custom field access

      // Only side 1 is accepted. Every other side is rejected before any tool or directory work.
      if (rec.Side != 1)
      {
        errorMessage = _lang.GetMessage(6);
        return null;
      }
      nTool = rec.Tool;
      // CheckTools fills the four per-aggregate tool IDs through its ref parameters. Tool1ID is
      // the key for the axis limits and the aggregate checks below.
      if (!Milling.CheckTools(rec, ref errorMessage, ref Tool1ID, ref Tool2ID, ref Tool3ID, ref Tool4ID, _pgmInfo, _tecno))
      {
        return null;
      }

      //Setup Directories
      if (!System.IO.Directory.Exists(RalneVo.ClassLibraries.PrinefenIni.GetDirProduct() + "\\Iso5"))
      {
        System.IO.Directory.CreateDirectory(RalneVo.ClassLibraries.PrinefenIni.GetDirProduct() + "\\Iso5");
      }
      if (!System.IO.Directory.Exists(RalneVo.ClassLibraries.PrinefenIni.GetDirProduct() + "\\Tab5Axis"))
      {
        System.IO.Directory.CreateDirectory(RalneVo.ClassLibraries.PrinefenIni.GetDirProduct() + "\\Tab5Axis");
      }

      // Starts a fresh, empty list of back-collision points for this record. The piston loop walks
      // this list to test back and left collisions.
      _pntsBackCollisionCheck = new System.Collections.Generic.List<Point3D>();

      int nSide = rec.Side;
      _setupSide = (RecMxDefSide)_sideInfoList[rec.Side];
      int nGroupMachining = rec.Group;
      // Axis limits are looked up by the first tool ID. A null result stops compilation, and the
      // message quotes rec.Tool rather than Tool1ID.
      _axisLimit = _tecno.axisLimits.GetToolLimitsFromPosition(Tool1ID);
      if (_axisLimit == null)
      {
        errorMessage = "Side $1, line $2, impossible load axis limit for tool=" + rec.Tool;
        return null;
      }
      int machineID = _axisLimit.machineID;
      _aggregat = new Aggregat();
      // LoadAggregat fills _aggregat (tool data, corrector, machine parameters, offsets). Every
      // later use of _aggregat depends on this call succeeding.
      if (!_aggregat.LoadAggregat(nSide, machineID, nGroupMachining, nTool, (int)rec.Gen2, _pgmInfo, ref errorMessage))
        return null;

      _aggregat.CheckIgnoreCOffset(rec.Gen5 != 0);

      // Starts from the FiveMotionPlus spindle when that mode is on, else 0. A tool whose
      // FiveMotion field equals 1 overrides this with Tool1ID.
      int nAggregateOnSpindle = _aggregat.bFiveMotionPlus ? _aggregat.nFiveMotionPlusSpindle : 0;
      if (_aggregat.ToolDataInfo.tool.ContainsField("FiveMotion"))
      {
        if ((short)_aggregat.ToolDataInfo.tool["FiveMotion"].Value == 1)
        {
          nAggregateOnSpindle = Tool1ID;
        }
      }

      if (!Milling.CheckMaxDepth(Tool1ID, _aggregat.parCorrector, _pgmInfo))
      {
        errorMessage = _lang.GetMessage(43);
        return null;
      }

      // ReferenceAggragat is used from here on as a 1-based index into parCorrector.Spindle, so
      // each lookup subtracts 1.
      int ReferenceM = _aggregat.ReferenceAggragat;
      int nToolType = _aggregat.ToolDataInfo.type;
      ToolCodSubWork nToolSubType = (ToolCodSubWork)_aggregat.ToolDataInfo.subType;

      RecMxPezzoOut itemOut = new RecMxPezzoOut();
      itemOut.CodOp = 323;
      itemOut.Faccia = rec.Side;
      itemOut.Nmacch = machineID;
      itemOut.Ngroup = nGroupMachining;
      itemOut.Orig = (int)rec.FieldO;
      itemOut.nSubGru = 1;
      itemOut.T[0] = Tool1ID;
      itemOut.T[1] = Tool2ID;
      // Linea is 1 for the new four-axis mode (FourAxisNew > 0) and 2 otherwise.
      itemOut.Linea = rec.FourAxisNew > 0 ? 1 : 2;

      // Packs two flags into one value: Gen3 adds 1 and Gen4 adds 2. For example, both set gives 3
      // and only Gen4 set gives 2.
      itemOut.T[4] = (((rec.Gen3 == 0) ? 0 : 1) + ((rec.Gen4 == 0) ? 0 : 2));
      itemOut.T[5] = (rec.Gen5 == 0) ? 0 : 1;
      itemOut.T[6] = 0;
      itemOut.T[9] = ReferenceM;
      itemOut.T[10] = nTool;
      itemOut.T[13] = nAggregateOnSpindle;
      itemOut.Diametro = _aggregat.toolDiameter;
      itemOut.T[16] = nToolType;
      itemOut.T[17] = (int)nToolSubType;
      itemOut.gDouble14 = rec.ValCRF;
      itemOut.M1 = (int)rec.M1;
      itemOut.M2 = (int)rec.M2;
      itemOut.M3 = (int)rec.M3;

      // The current AutomaticIdISO ties this output record to the spline file name built later.
      // The counter is decremented at the end, so the next record gets a different id.
      itemOut.Gint1 = AutomaticIdISO;
      itemOut.qLav = rec.QuotaB;
      itemOut.qRe = rec.QuotaC;
      _feedInsertArc = rec.Gen1;
      // The license check runs only when the 4-axis flag is off, the record asks for FourAxisNew
      // == 1, and the machine check passes. Failing either the extra-license check or the 4-axis
      // flag then aborts.
      if (!HwKey.Enabled4Axis && rec.FourAxisNew == 1 && HwKey.CheckMachine(_pgmInfo.module))
      {
        if (!HwKey.CheckAdditionalLicenses(_pgmInfo.module) || !HwKey.Enabled4Axis)
        {
          errorMessage = "Module(" + _pgmInfo.module + ") - 4Axis License ERROR : Hardware Key not present, please contact your supplier";
          return null;
        }
      }
      // Bratelix old-mode records (FourAxisNew == 0) turn on the write-feed behaviour. This keeps
      // C fixed along arcs and skips the corner-angle points.
      bool bEnableWriteFeedFunction = false;
      if (Optimize.customerID == CustomerType.Bratelix && rec.FourAxisNew == 0)
        bEnableWriteFeedFunction = true;
      // Turns on the left/back extra check for Bratelix when M2 is 52, and for Privera when ZAbs
      // is 0. Like the write-feed flag, it disables the corner-angle points in the interpolation
      // loop.
      bool bLeftBackExtraCheck = false;
      if (Optimize.customerID == CustomerType.Bratelix && itemOut.M2 == 52)
        bLeftBackExtraCheck = true;
      if (Optimize.customerID == CustomerType.Privera)
        bLeftBackExtraCheck = (rec.ZAbs == 0);
      bool bReferenceOnTool = false;
      if (Optimize.customerID == CustomerType.Bratelix && itemOut.M2 == 51)
        bReferenceOnTool = true;
      // The tool type must be 2. In new four-axis mode the reference spindle must also be none of
      // the listed spindle types and none of the listed rotation modes. Either failure gives
      // message 12.
      if (nToolType != 2 || (rec.FourAxisNew == 1 && _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != ElectroSpindleType.Manuale &&
        _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != ElectroSpindleType.Elettromandrino &&
        _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].RotationInfo != RotationInfoEnum.Automatico &&
        _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].RotationInfo != RotationInfoEnum.Manuale &&
        _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].RotationInfo != RotationInfoEnum.FrenoEOrientamento))
      {
        errorMessage = _lang.GetMessage(12);
        return null;
      }
      if (nToolSubType == ToolCodSubWork.enFRESALAMAROTANTE && _tecno.tecnoManager.GetNtool(nTool) != 1)
      {
        errorMessage = _lang.GetMessage(12);
        return null;
      }

      //Equivalent to normal oa-fa milling
      Milling.NormalizeAlfaBeta(rec, _pgmInfo);

      // Keeps the normalized B angle for later comparisons against 90 and for the zero-positioning
      // beta override. Negative values are rejected just below.
      double quotaDifAlfaF = rec.QuotaB;
      if (rec.QuotaB < 0)
      {
        errorMessage = _lang.GetMessage(1);
        return null;
      }
      // For Bratelix, an inclined B (over 0.001) is not allowed when Gen5 is set, because T[5]
      // mirrors Gen5.
      if (Optimize.customerID == CustomerType.Bratelix && rec.QuotaB > 0.001 && itemOut.T[5] > 0)
      {
        errorMessage = _lang.GetMessage(22);
        return null;
      }
      _lastFeed = 0;

      //Set Air Quote, using Machine Default
      double Air = _aggregat.parMachine.DefaultAir.DefaultAirRouter < 0.001 ? 10.0 : _aggregat.parMachine.DefaultAir.DefaultAirRouter;
      //Correct Air Quota with tool Air if set
      if ((double)_aggregat.ToolDataInfo.tool["AriaTool"].Value > 0)
        Air = (double)_aggregat.ToolDataInfo.tool["AriaTool"].Value;

      // Fills RPM and acceleration/deceleration fields of itemOut from the tool. It can fail with
      // its own error message.
      if (!Aggregat.ComputeRPMAccDec(rec, itemOut, _aggregat.ToolDataInfo.tool, _aggregat._toolUsed, true, ref errorMessage))
        return null;

      // For multiprofile cutters the unused part of the tool length is added, so the fulcrum
      // distance matches the used length.
      double xio = _aggregat.toolFulcrum;
      if (nToolSubType == ToolCodSubWork.enFRESAMULTIPROFILO)
        xio += _aggregat.toolLength - _aggregat.toolLengthUsed; //Starting length of tool must be subtracted so length of used tool will be same

      // Projects the fulcrum distance onto the vertical and then adds the radius term. For
      // example, fulcrum 100, B 30 and diameter 20 give 86.6 + 10·0.5 = 91.6.
      xio *= System.Math.Cos(Angle.DegreesToRadian(rec.QuotaB));
      //Add part due to inclination: we are interested in the point furtherst away from fulcro, so sign must be reversed.
      double xIxB = _aggregat.toolDiameter / 2.0 * System.Math.Sin(Angle.DegreesToRadian(rec.QuotaB));
      xIxB += xio;
      // Keeps the projected distance in xio2 for the chip-deflector check. xio is zeroed before it
      // is passed to the air-quota computation.
      double xio2 = xio; xio = 0;
      // The evacuation Z is the larger of the tool's correctorZAria and the tilted protrusion
      // worked out above.
      double quotaZEv = System.Math.Max((double)_aggregat.ToolDataInfo.tool["correctorZAria"].Value, xIxB); //consider max protrusion with angled tool

      Point3D CentralePuntoAria = new Point3D(rec.QuotaX, rec.QuotaY, rec.QuotaZ);
      Point3D QuoteAriaOut;
      QuoteAriaOut = new Point3D();
      double YQ, XQ;
      double dy1 = 0.0;//Offset in Y quotaArea
      double maxHeightSafeAir = 0; //help variable to correct air retraction
      // Air height is at least the record's own Z.
      double quotaZAir = System.Math.Max(rec.QuotaZ, Air);
      Face AirCenterFace;
      double deltaextrachipdefletor = 0.0;
      // Computes the air point and the maximum safe air height, and sets the shared _localCosDir.
      // maxHeightSafeAir is the basis for the Z correction used for the whole profile.
      Milling.ComputeAirQuoteNormal(CentralePuntoAria, quotaZAir, Air, xio, _aggregat.toolDiameter, (double)_aggregat.ToolDataInfo.tool["correctorZAria"].Value, _pgmInfo.GetMaxHeightQAria(_aggregat.parMachine.DefaultAir), _setupSide, _aggregat, _pgmInfo, out QuoteAriaOut, out dy1, out XQ, out YQ, out _localCosDir, out AirCenterFace, out maxHeightSafeAir);

      double angolodeflector;
      int relativespindlevalue;
      int correttorrelativo;

      // The chip-deflector extra only applies with Gen5 set and for the listed cutter subtypes.
      if (rec.Gen5 != 0)
      {
        if (nToolSubType == ToolCodSubWork.enFRESAMULTIPROFILO ||
            nToolSubType == ToolCodSubWork.enFRESAMULTIFRESA ||
            nToolSubType == ToolCodSubWork.enFRESATOROIDALE ||
            nToolSubType == ToolCodSubWork.enFRESAPASSANTE ||
            nToolSubType == ToolCodSubWork.enFRESAGENERICO ||
            nToolSubType == ToolCodSubWork.enFRESASAGOMATA ||
            nToolSubType == ToolCodSubWork.enFRESATAGLIO)
        {
          // Maps the tool to its position within the group, then to its relative spindle, both
          // 1-based. The spindle's Offset1 is then taken off the projected fulcrum distance.
          correttorrelativo = _tecno.tecnoManager.FromToolIdToToolPos(nTool, nGroupMachining);
          relativespindlevalue = _tecno.tecPar.GetParCorrector(nGroupMachining - 1).Corrector[correttorrelativo - 1].RelativeSpindle;
          xio2 -= _tecno.tecPar.GetParCorrector(nGroupMachining - 1).Spindle[relativespindlevalue - 1].Offset1;

          // When the deflector angle value is above xio2 + Air, the excess is added to the safe
          // air height. For example, 150 − (90 + 10) = 50 is added. The same excess is later taken
          // off the free-space check.
          if (Milling.GetChipDeflectorData(out angolodeflector, nGroupMachining, _pgmInfo.outfit, _aggregat, _tecno) && angolodeflector > xio2 + Air)
          {
            deltaextrachipdefletor = angolodeflector - (xio2 + Air);
            maxHeightSafeAir += deltaextrachipdefletor;
          }
        }
      }

      // This copy of the safe air height drives the Z of approach/retract points, zCorrBratelix
      // and the output Z (gDouble1).
      double temporaryAriaCorrection = maxHeightSafeAir;

      itemOut.qB = rec.QuotaB;
      itemOut.qA = rec.QuotaC;
      _lastQuotaBeditor = rec.QuotaB;
      bool IsMirrorArea = _pgmInfo.compileMode == AreaMode.Area_Mirror;
      // qA is adjusted by reference for the mirror mode before it seeds the editor C value and the
      // running C and B values below.
      SpeculaAlfa(IsMirrorArea, _pgmInfo.mirrorY, ref itemOut.qA);
      _lastQuotaCeditor = itemOut.qA;
      _lastQuotaC = itemOut.qA;
      _lastQuotaB = itemOut.qB;
      double quotaCPositioning;
      double shaftSlipRotationAngle;

      Vector3D v;

      if (IsFiveAxisPositioning(_aggregat))
      {
        if (_lastQuotaB != 0)
        {//if Angle==0, skip positioning calculation since less precise
          // Builds the tool direction from B (sign reversed) and C. It then solves for the prism
          // head's angles using the spindle's Offset2 angle. The solver works in radians, so every
          // result is converted back to degrees.
          v = Angle.GetVersorFromCBAxis(Angle.DegreesToRadian(_lastQuotaB * (-1)), Angle.DegreesToRadian(_lastQuotaC));
          Angle.Get2SolCAAxisPrismaFromVector(v, Angle.DegreesToRadian(_aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2), out _lastQuotaB, out _lastQuotaC, out shaftSlipRotationAngle, out quotaCPositioning);
          _lastQuotaC = Angle.RadianToDegrees(_lastQuotaC);
          _lastQuotaB = Angle.RadianToDegrees(_lastQuotaB);
          shaftSlipRotationAngle = Angle.RadianToDegrees(shaftSlipRotationAngle);
          quotaCPositioning = Angle.RadianToDegrees(quotaCPositioning);
          itemOut.qA = _lastQuotaC;
          itemOut.qB = _lastQuotaB;
          // Records how far the positioning C differs from the chosen C, for the rotary-limit
          // check.
          lastQuotaDifAlfaF = quotaCPositioning - _lastQuotaC;
        }
      }

      if (IsFiveAxisZeroPositioning(_aggregat) || AggregateOnNormalSpindle(_aggregat))
      {
        _lastQuotaB = 0;
        itemOut.qA = (_lastQuotaC = _lastQuotaC + _aggregat.toolAlfaOffset);
      }
      else
      {
        if ((byte)_aggregat.ToolDataInfo.tool["nWithRotationC"].Value != 0)
        {
          itemOut.qA = (_lastQuotaC = _lastQuotaC + _aggregat.toolAlfaOffset);
        }
      }

      //Check feedrate
      if (rec.VRe < 0.001)
        rec.VRe = (float)_aggregat.ToolDataInfo.tool["defaultPenetrationFeed"].Value;

      if (rec.VRe < 0.001)
        rec.VRe = (float)0.5;

      _lastFeed = rec.VRe;

      System.Collections.ArrayList aPts = new System.Collections.ArrayList();
      Header5Axis header = new Header5Axis();

      RalneVo.ElabSpline.v2.Punto5Assi punto;
      punto = new RalneVo.ElabSpline.v2.Punto5Assi();

      RalneVo.ElabSpline.v2.Utensile utensile;
      utensile = new RalneVo.ElabSpline.v2.Utensile();

      // Points are flagged with bTool only when ToolUsura is 0.
      bool bTool = rec.ToolUsura == 0;
      {
        // i starts at the record after the mill record and moves forward one record per
        // interpolation step.
        int i = nRec + 1;
        RecMxPezzoIn recPrevious = rec;
        RecMxPezzoIn recNext2 = recNext;
        // recPrevious starts as the mill record itself, with X mirrored in mirror-area mode. It is
        // the start point for the first segment and the first arc linearization.
        recPrevious.QuotaX = (IsMirrorArea) ? (-recPrevious.QuotaX) : recPrevious.QuotaX;
        // Z correction along the tilted axis. For example, Z 5, correction 50 and B 60 give (−5 +
        // 50) / 0.5 = 90.
        double zCorrBratelix = (-rec.QuotaZ + temporaryAriaCorrection) / System.Math.Cos(Angle.DegreesToRadian(_lastQuotaBeditor));
        double nPntX, nPntY, nPntZ;

        // With pistons active and B not at 90, an approach point is added before the profile. It
        // uses the record's X/Y at the corrected Z when Tool5 > 0 or ZAbs == 0, and otherwise the
        // oriented point from CalcPointOriented. Like the start and exit points, each is added
        // twice.
        if (rec.Pistoni > 0 && quotaDifAlfaF != 90)
        {
          CalcPointOriented(recPrevious.QuotaX, recPrevious.QuotaY, recPrevious.QuotaZ,
            _lastQuotaCeditor, (_lastQuotaBeditor) * -1, zCorrBratelix, out nPntX, out nPntY, out nPntZ);
          if (rec.Tool5 > 0 || rec.ZAbs == 0)
          {
            // With ZAbs == 0 the approach Z is the air correction divided by cos(B), instead of
            // the oriented Z.
            if (rec.ZAbs == 0) { nPntZ = temporaryAriaCorrection / Math.Cos(Angle.DegreesToRadian(_lastQuotaBeditor)); }; //Air = Distanza in Z
            AggiungiPuntoAlProfilo(ref aPts, recPrevious.QuotaX, recPrevious.QuotaY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
            AggiungiPuntoAlProfilo(ref aPts, recPrevious.QuotaX, recPrevious.QuotaY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
          }
          else
          {
            AggiungiPuntoAlProfilo(ref aPts, nPntX, nPntY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
            AggiungiPuntoAlProfilo(ref aPts, nPntX, nPntY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
          }
        }

        AggiungiPuntoAlProfilo(ref aPts, recPrevious.QuotaX, recPrevious.QuotaY, recPrevious.QuotaZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
        AggiungiPuntoAlProfilo(ref aPts, recPrevious.QuotaX, recPrevious.QuotaY, recPrevious.QuotaZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
        System.Boolean allowIgnoreBack = true, isPreviousILin = false;
        double cacheDiff = 0, angleValSat = 0;
        // Consumes every consecutive linear (2412) or arc (2413) record. The loop stops at the
        // first record of any other code.
        while (recNext2.CodOp == 2412 || recNext2.CodOp == 2413)
        {
          if (recNext2.CodOp == 2412)
          {//--- ILin
            angleValSat = 0;
            SetInterpolationSpeed(recNext2, recNext2.CodOp, recPrevious.CodOp, ref _lastFeed, _aggregat);

            recNext2.QuotaX = IsMirrorArea ? (-recNext2.QuotaX) : recNext2.QuotaX;
            // A corner-angle point is inserted only from the second segment on (allowIgnoreBack
            // becomes false after the first pass), and only when neither Bratelix flag is set. The
            // test called depends on whether the previous segment was linear or an arc.
            if (isPreviousILin && !allowIgnoreBack && !bEnableWriteFeedFunction && !bLeftBackExtraCheck && ChangeAngleXYLinToLin(aPts, recNext2.QuotaX, recNext2.QuotaY, ref angleValSat, bTool))
            {
              AddAngledPoint(aPts, angleValSat, bTool);
            }
            else if (!isPreviousILin && !allowIgnoreBack && !bEnableWriteFeedFunction && !bLeftBackExtraCheck && ChangeAngleXYArcToLin(aPts, recNext2.QuotaX, recNext2.QuotaY, cacheDiff, ref angleValSat, bTool))
            {
              AddAngledPoint(aPts, angleValSat, bTool);
            }
            AggiungiPuntoAlProfilo(ref aPts, recNext2.QuotaX, recNext2.QuotaY, recNext2.QuotaZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
            isPreviousILin = true;
          }
          else if (recNext2.CodOp == 2413)
          {//--- IArc
            angleValSat = 0;
            SetInterpolationSpeed(recNext2, recNext2.CodOp, recPrevious.CodOp, ref _lastFeed, _aggregat);

            recNext2.QuotaX = IsMirrorArea ? (-recNext2.QuotaX) : recNext2.QuotaX;
            recNext2.CentreX = IsMirrorArea ? (-recNext2.CentreX) : recNext2.CentreX;
            // In mirror mode the arc direction flag is swapped (1 becomes 0, 0 becomes 1) together
            // with X and the centre X.
            recNext2.Group = IsMirrorArea ? (short)((1 - recNext2.Group)) : recNext2.Group;
            //Point arrays
            double arcSweep, arcStartAngle, arcEndAngle;
            double[,] arcArray = Milling.LinearizedArcIn(recPrevious, recNext2, out arcSweep, out arcStartAngle, out arcEndAngle);
            // Rows 0 and 1 of the linearized arc are setup rows, so the sweep is split over the
            // remaining rows. For example, 12 rows and a 90° sweep give 9° per step, and the steps
            // add up to the whole sweep.
            double linearizedArcStepAlfa = arcSweep / (arcArray.GetLength(0) - 2);//skipping first 2 entries, initialization only

            // Direction sign is +1 for Group 1 and −1 otherwise. angleValSat takes the signed
            // sweep before the sign is flipped again for mirrorY.
            double inOutOffset = (recNext2.Group == 1 ? 1 : -1);
            // C follows the arc only for arcs in the XY plane (Machine == 0). Other planes keep C
            // fixed.
            bool convFlag = recNext2.Machine == 0;
            angleValSat = arcSweep * inOutOffset;
            inOutOffset = _pgmInfo.mirrorY ? -inOutOffset : inOutOffset;

            for (int j = 2; j < arcArray.GetLength(0); j++)
            {//skipping first 2 entries, initialization only
              if (convFlag)
              {
                if (j == 2)
                {
                  if (isPreviousILin && !allowIgnoreBack && !bEnableWriteFeedFunction && !bLeftBackExtraCheck && ChangeAngleXYLinToArc(aPts, arcArray[j, 0], arcArray[j, 1], arcStartAngle, ref angleValSat, bTool))
                  {
                    AddAngledPoint(aPts, angleValSat, bTool);
                    // After a corner point, the arc's own sweep is added to the saturated angle.
                    angleValSat += arcSweep * inOutOffset;
                  }
                  else if (!isPreviousILin && !allowIgnoreBack && !bEnableWriteFeedFunction && !bLeftBackExtraCheck && ChangeAngleXYArcToArc(aPts, arcArray[j, 0], arcArray[j, 1], cacheDiff, arcStartAngle, ref angleValSat, bTool))
                  {
                    AddAngledPoint(aPts, angleValSat, bTool);
                    angleValSat += arcSweep * inOutOffset;
                  }
                }
                // With the write-feed behaviour the per-step C increment is 0, so C stays constant
                // along the arc.
                linearizedArcStepAlfa = bEnableWriteFeedFunction ? 0 : linearizedArcStepAlfa;
                _lastQuotaC += (linearizedArcStepAlfa * inOutOffset);
                _lastQuotaCeditor += (linearizedArcStepAlfa * inOutOffset);
              }
              // Machine selects the arc plane by reordering the array columns into X, Y, Z. Case 1
              // takes columns 0, 2, 1 and case 2 takes 1, 2, 0. Any other value adds no points.
              switch (recNext2.Machine)
              {
                case 0:
                  AggiungiPuntoAlProfilo(ref aPts, arcArray[j, 0], arcArray[j, 1], arcArray[j, 2], _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
                  break;
                case 1:
                  AggiungiPuntoAlProfilo(ref aPts, arcArray[j, 0], arcArray[j, 2], arcArray[j, 1], _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
                  break;
                case 2:
                  AggiungiPuntoAlProfilo(ref aPts, arcArray[j, 1], arcArray[j, 2], arcArray[j, 0], _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
                  break;
                default:
                  break;
              }
            }
            isPreviousILin = false;
            // The arc's end angle is kept for the next segment's corner-angle test.
            cacheDiff = arcEndAngle;
          }
          allowIgnoreBack = false;
          recPrevious = recNext2;
          recNext2 = _records[i = i + 1];
        }
        // The exit point mirrors the approach point but is built from the last interpolation
        // record. The running editor C is used here, so it reflects any rotation accumulated along
        // arcs.
        if (rec.Pistoni > 0 && quotaDifAlfaF != 90)
        {
          recPrevious = _records[i - 1];
          CalcPointOriented(recPrevious.QuotaX, recPrevious.QuotaY, recPrevious.QuotaZ,
            _lastQuotaCeditor, (_lastQuotaBeditor) * -1, zCorrBratelix, out nPntX, out nPntY, out nPntZ);
          if (rec.Tool5 > 0 || rec.ZAbs == 0)
          {
            if (rec.ZAbs == 0) { nPntZ = temporaryAriaCorrection / Math.Cos(Angle.DegreesToRadian(_lastQuotaBeditor)); }; //Air = Distanza in Z
            AggiungiPuntoAlProfilo(ref aPts, recPrevious.QuotaX, recPrevious.QuotaY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
            AggiungiPuntoAlProfilo(ref aPts, recPrevious.QuotaX, recPrevious.QuotaY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
          }
          else
          {
            AggiungiPuntoAlProfilo(ref aPts, nPntX, nPntY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
            AggiungiPuntoAlProfilo(ref aPts, nPntX, nPntY, nPntZ, _pgmInfo.S, _lastQuotaC, _lastQuotaB, _lastFeed, bTool);
          }
        }

        //--Offset Z on Vertical Tools
        if (rec.QuotaB > 0)
        {
          RalneVo.ElabSpline.v2.RowIsoProfile rowA;
          double alfa = 0, beta = 0;
          for (int k = 0; k < aPts.Count; k++)
          {
            rowA = (RalneVo.ElabSpline.v2.RowIsoProfile)aPts[k];
            alfa = Angle.DegreesToRadian(rowA.A - _aggregat.toolAlfaOffset);
            beta = Angle.DegreesToRadian(rowA.B);
            if (IsFiveAxisPositioning(_aggregat))
            {
              v = Angle.GetVersorFromCAAxisPrisma(beta, alfa, Angle.DegreesToRadian(_aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2));
              Angle.GetCBAxisFromVector(v, out beta, out alfa);
            }
            if (IsFiveAxisZeroPositioning(_aggregat) || AggregateOnNormalSpindle(_aggregat))
            {
              beta = -Angle.DegreesToRadian(quotaDifAlfaF);
            }

            // Bratelix only: oriented Z offsets apply when ZAbs == 0, and layer offsets when Tool5
            // > 0. Neither applies at B = 90.
            if (Optimize.customerID == CustomerType.Bratelix)
            {
              if (rec.ZAbs == 0 && quotaDifAlfaF != 90)
              {
                CalcolaOffsetsZOrientata(_pgmInfo.S, ref rowA.PointXYZ.X, ref rowA.PointXYZ.Y, ref rowA.PointXYZ.Z, alfa, beta);
              }
              if (rec.Tool5 > 0 && quotaDifAlfaF != 90)
              {
                CalcolaOffsetsZLayer(rowA, rec.ZLayer, _pgmInfo.S, rec.ZAbs == 0, ref rowA.PointXYZ.X, ref rowA.PointXYZ.Y, ref rowA.PointXYZ.Z, alfa, beta);
              }
            }
            if (rec.CorrOriented > 0)
            {
              CalcolaOffsetsCorrezione((_aggregat.toolDiameter / 2.0), rec.CorrOriented, ref rowA.PointXYZ.X, ref rowA.PointXYZ.Y, ref rowA.PointXYZ.Z, alfa, beta);
            }
            // Writes rowA back at index k so the list holds the adjusted coordinates. The count is
            // unchanged, so k still reaches every row.
            aPts.RemoveAt(k);
            aPts.Insert(k, rowA);
          }
        }

        if (Optimize.customerID == CustomerType.Bratelix && !Optimize.IsMTMachine())
        {
          if (_tecno.tecPar.ParMachine[machineID - 1].DefaultAir.FreeSpaceUnderPod != 0)
          {
            // Free-space check for Bratelix on non-MT machines. Each point's Z, minus the
            // radius·sin|B| term and the deflector extra and moved into panel coordinates, must
            // stay at or above FreeSpaceUnderPod, or compilation stops with message 39.
            double toolFreeLength = _aggregat.toolDiameter / 2.0 * System.Math.Sin(Angle.DegreesToRadian(System.Math.Abs(_lastQuotaBeditor)));
            for (int k = 0; k < aPts.Count; k++)
            {
              RalneVo.ElabSpline.v2.RowIsoProfile rowA;
              rowA = (RalneVo.ElabSpline.v2.RowIsoProfile)aPts[k];
              double availableLenght = rowA.PointXYZ.Z - toolFreeLength;
              //Panel cooridinates
              availableLenght += _pgmInfo.pgmOffsetTotal.Z;
              availableLenght -= deltaextrachipdefletor;
              CheckOAZTool(_lastQuotaBeditor, ref availableLenght, _aggregat, toolFreeLength);
              if (availableLenght < _tecno.tecPar.ParMachine[machineID - 1].DefaultAir.FreeSpaceUnderPod)
              {
                errorMessage = _lang.GetMessage(39);
                return null;
              }
            }
          }
        }
        // i now points at the first record that is not interpolation. With no interpolation
        // records, i − 1 equals the incoming nRec, so nRec is unchanged.
        nRec = i - 1; //Just <Mill> position

        //Write output as files to disk.
        string fileName = Header5Axis.GetBinarySplineFileName(_pgmInfo.pgmName, _pgmInfo.compileMode, AutomaticIdISO);
        //Utensile
        utensile.Diametro = _aggregat.toolDiameter;
        utensile.Lunghezza = _aggregat.toolLength;
        utensile.NasoFulcro = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
        utensile.Disassamento1 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
        utensile.Disassamento2 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
        utensile.Disassamento3 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
        utensile.Disassamento4 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];
        //Header5Axis
        header.Diameter = utensile.Diametro;
        header.Length = utensile.Lunghezza;
        header.NasoFulcro = utensile.NasoFulcro;
        header.Disassamento1 = utensile.Disassamento1;
        header.Disassamento2 = utensile.Disassamento2;
        header.Disassamento3 = utensile.Disassamento3;
        header.Disassamento4 = utensile.Disassamento4;
        header.ToodID = nTool;
        header.EnableTestLimits = ((_tecno.EnableTestLimit5Axis) ? 1 : 0);

        EnumTecnoTesta spindleType = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType;
        double aggregatoFulcroDistanceZ = 0;
        double aggregatoOffsetZ = 0;
        double beta90Angle = 0;
        double quotaBaggregato = 0;
        // Zero positioning and aggregates on normal spindles pass extra aggregate geometry
        // (fulcrum distance, offset Z, 90 minus alpha offset, B). The same four values are reused
        // for the fulcrum and the output fields.
        if (IsFiveAxisZeroPositioning(_aggregat) || AggregateOnNormalSpindle(_aggregat))
        {
          aggregatoFulcroDistanceZ = _aggregat.toolFulcrum - _aggregat.toolLength;
          aggregatoOffsetZ = (double)_aggregat.ToolDataInfo.tool["offsetZ"].Value;
          beta90Angle = 90.0 - _aggregat.toolAlfaOffset;
          quotaBaggregato = itemOut.qB;

          if (!CalcMinMaxFiveAxis(aPts, utensile, spindleType, true, out header.MinX, out header.MaxX, out header.MinY, out header.MaxY, out header.MinZ, out header.MaxZ, out header.MinC, out header.MaxC, out header.MinA, out header.MaxA, true,
          aggregatoFulcroDistanceZ, aggregatoOffsetZ, beta90Angle, quotaBaggregato))
          {
            errorMessage = _lang.GetMessage(206);
            return null;
          }
        }
        else
        {
          if (!CalcMinMaxFiveAxis(aPts, utensile, spindleType, true, out header.MinX, out header.MaxX, out header.MinY, out header.MaxY, out header.MinZ, out header.MaxZ, out header.MinC, out header.MaxC, out header.MinA, out header.MaxA))
          {
            errorMessage = _lang.GetMessage(206);
            return null;
          }
        }
        // The rotary-limit check may change the point list, itemOut and the running C/B values
        // through its ref parameters.
        if (!CheckLimitRotantAxis(ref aPts, _axisLimit, header, _lang, _aggregat, bReferenceOnTool, lastQuotaDifAlfaF, ref itemOut, ref _lastQuotaC, ref _lastQuotaB, ref errorMessage))
        {
          return null;
        }

        int TryPistonNumber = 1;
        // Up to 8 piston configurations are tried when any piston length is set, otherwise just
        // one with piston Z 0. Failed Z-limit and collision tests move on to the next attempt. X
        // and Y limit failures abort at once.
        int maxAttempts = _aggregat.pistone1Length != 0 || _aggregat.pistone2Length != 0 || _aggregat.pistone3Length != 0 ? 8 : TryPistonNumber;
        double pistoneZ = 0.0;
        Point3D pistoneXYZ;
        pistoneXYZ = new Point3D();
        for (int kt = 1; kt <= maxAttempts; kt++)
        {
          if (maxAttempts > 1)
          {
            // ComputePistoneData sets the piston Z and TryPistonNumber for attempt kt. An attempt
            // it rejects is skipped, and rejecting the last one is an error.
            if (!Milling.ComputePistoneData(kt, _aggregat, ref pistoneZ, ref TryPistonNumber))
            {
              if (kt >= maxAttempts)
              {
                errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                return null;
              }
              continue;
            }
          }
          pistoneXYZ.X = _aggregat.parMachine.ParHead[nGroupMachining - 1].Offs0X;
          pistoneXYZ.Y = _aggregat.parMachine.ParHead[nGroupMachining - 1].Offs0Y;
          pistoneXYZ.Z = _aggregat.parMachine.ParHead[nGroupMachining - 1].Offs0Z + pistoneZ;
          // Machine Z of the profile: evacuation Z, air correction, tool Z corrector, _pgmInfo.S,
          // total program Z offset, head and piston Z, and the tool offsetZ.
          itemOut.gDouble1 = quotaZEv + temporaryAriaCorrection + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.S + _pgmInfo.pgmOffsetTotal.Z + pistoneXYZ.Z + (double)_aggregat.ToolDataInfo.tool["offsetZ"].Value;
          if (IsFiveAxisZeroPositioning(_aggregat) || AggregateOnNormalSpindle(_aggregat))
          {//we did not move fulcro so we need treat this as a regular spindle
            itemOut.gDouble1 += _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
          }
          if (IsFiveAxisPositioning(_aggregat))
          {// rotate A-AXIS at 5-assi angle
            double len = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
            double alphaCAschiera = Angle.DegreesToRadian(_aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2);
            // Extra Z from tilting the prism head. For example, Offset5 100, Offset2 45° and B 90
            // give 100·0.5·1 = 50.
            double XD = len * System.Math.Cos(alphaCAschiera) * System.Math.Sin(alphaCAschiera) * (1 - System.Math.Cos(Angle.DegreesToRadian(_lastQuotaB)));
            itemOut.gDouble1 += XD;
          }
          // A Z-limit failure on a non-final attempt falls through to the next attempt.
          if (!_axisLimit.TestLimiteZ(Convert.ToDouble(itemOut.gDouble1)))
          {
            if (kt >= maxAttempts)
            {
              errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
              return null;
            }
          }
          else
          {
            bool collisionFound = false;
            // Each collision point is moved into machine coordinates with the same offsets as the
            // header bounds. A back or left hit retries with the next piston, and on the last
            // attempt returns null with the message set by the check.
            foreach (Point3D p in _pntsBackCollisionCheck)
            {
              double x1R, y1R, z1R;
              x1R = p.X + pistoneXYZ.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
              y1R = p.Y + pistoneXYZ.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
              z1R = p.Z + pistoneXYZ.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;

              if (!CheckBackCollisionPoint(y1R, z1R, ref errorMessage))
              {
                if (kt < maxAttempts) { collisionFound = true; break; }
                else { return null; }
              }

              if (!CheckLeftCollisionPoint(x1R, z1R, ref errorMessage))
              {
                if (kt >= maxAttempts)
                {
                  return null;
                }
                collisionFound = true;
                break;
              }
            }
            if (collisionFound) { continue; }
            double lx1 = 0, lx2 = 0, ly1 = 0, ly2 = 0, lz1 = 0, lz2 = 0;
            // gDouble5 keeps the accepted machine Z for later limit control.
            itemOut.gDouble5 = itemOut.gDouble1;//useful in limit control
            // The header's min/max box is moved into machine coordinates and tested per axis.
            lx1 = header.MinX + pistoneXYZ.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
            lx2 = header.MaxX + pistoneXYZ.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
            ly1 = header.MinY + pistoneXYZ.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
            ly2 = header.MaxY + pistoneXYZ.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
            lz1 = header.MinZ + pistoneXYZ.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
            lz2 = header.MaxZ + pistoneXYZ.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
            if (!_axisLimit.TestLimiteX(lx1))
            {
              errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
              return null;
            }
            if (!_axisLimit.TestLimiteX(lx2))
            {
              errorMessage = _lang.GetMessage(100) + _axisLimit.ExtraLimitInfo;
              return null;
            }
            if (!_axisLimit.TestLimiteY(ly1))
            {
              errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
              return null;
            }
            if (!_axisLimit.TestLimiteY(ly2))
            {
              errorMessage = _lang.GetMessage(101) + _axisLimit.ExtraLimitInfo;
              return null;
            }
            if (!_axisLimit.TestLimiteZ(lz1))
            {
              if (kt >= maxAttempts)
              {
                errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                return null;
              }
              else { continue; }
            }
            if (!_axisLimit.TestLimiteZ(lz2))
            {
              if (kt >= maxAttempts)
              {
                errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
                return null;
              }
              else { continue; }
            }

            // Only a fully passing attempt stores the Z range and leaves the loop.
            itemOut.gDouble15 = lz1;//   ModMin_MaxZ
            itemOut.gDouble16 = lz2;

            break;
          }
        }
        // TryPistonNumber holds whatever the last ComputePistoneData call set, or 1 when no
        // pistons are configured.
        itemOut.T[8] = TryPistonNumber;
        //Write fulcro to file
        RalneVo.ElabSpline.v2.RowIsoProfile rowOut;
        // The fulcrum is computed from the first profile row with _pgmInfo.S added to its Z. The
        // same rule chooses GetFulcroUNIVER or GetFulcro as chose the bounds call.
        rowOut = (RalneVo.ElabSpline.v2.RowIsoProfile)aPts[0];
        rowOut.PointXYZ.Z += _pgmInfo.S;

        if (IsFiveAxisZeroPositioning(_aggregat) || AggregateOnNormalSpindle(_aggregat))
        {
          if (!GetFulcroUNIVER(rowOut, utensile, spindleType, aggregatoFulcroDistanceZ, aggregatoOffsetZ, beta90Angle, quotaBaggregato, out punto.PointXYZ.X, out punto.PointXYZ.Y, out punto.PointXYZ.Z))
          {
            errorMessage = _lang.GetMessage(206);
            return null;
          }
        }
        else if (!GetFulcro(rowOut, utensile, spindleType, out punto.PointXYZ.X, out punto.PointXYZ.Y, out punto.PointXYZ.Z))
        {
          errorMessage = _lang.GetMessage(206);
          return null;
        }
        punto.A = ((RalneVo.ElabSpline.v2.RowIsoProfile)aPts[0]).A;
        punto.B = ((RalneVo.ElabSpline.v2.RowIsoProfile)aPts[0]).B;
        header.XP1 = punto.PointXYZ.X;
        header.YP1 = punto.PointXYZ.Y;
        header.ZP1 = punto.PointXYZ.Z;
        header.CP1 = punto.A;
        header.AP1 = punto.B;
        //Save Profile.
        header.MatrixRows = aPts.Count;
        // The header carries the first-point fulcrum, its C/A angles and the row count, and is
        // written with all rows to the file named from the program, compile mode and ISO id.
        if (!header.WriteSplineFW(aPts, fileName))
        {
          errorMessage = _lang.GetMessage(1001) + " " + fileName;
          return null;
        }

        if (debug)
        {
          CreateCSVFile(aPts, "4Axis203.csv");
        }
        itemOut.qX = punto.PointXYZ.X;
        itemOut.qY = punto.PointXYZ.Y;
        // Output Z adds the radius·sin(B) term on top of the fulcrum Z.
        itemOut.qZ = punto.PointXYZ.Z + ((_aggregat.toolDiameter / 2) * System.Math.Sin(Angle.DegreesToRadian(_lastQuotaBeditor)));
        if (nToolSubType == ToolCodSubWork.enFRESAMULTIPROFILO)
        {
          itemOut.gDouble2 = _aggregat.toolLengthUsed;
        }
        else
        {
          itemOut.gDouble2 = _aggregat.toolLength;
        }
        //Disassamento1
        itemOut.gDouble3 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
        // gDouble4 is 90 for the fixed 90° double-offset head and Offset2 for universal heads.
        // Universal heads also carry Offset5 and the custom parameters. Their aggregate geometry
        // is zeroed unless zero positioning is used.
        if (spindleType == EnumTecnoTesta.DoppioDisass1AngFisso90)
        {
          itemOut.gDouble4 = 90;
        }
        else if (spindleType == EnumTecnoTesta.Universal)
        {
          itemOut.gDouble4 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
          itemOut.gDouble9 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
          itemOut.gDouble10 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
          itemOut.gDouble11 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];
          if (IsFiveAxisZeroPositioning(_aggregat))
          {
            itemOut.gDouble12 = aggregatoFulcroDistanceZ;
            itemOut.gDouble13 = aggregatoOffsetZ;
            itemOut.rf = beta90Angle;
            itemOut.qUsp = quotaBaggregato;
          }
          else
          {
            itemOut.gDouble12 = itemOut.gDouble13 = itemOut.rf = itemOut.qUsp = 0;
          }
        }
        else if (AggregateOnNormalSpindle(_aggregat))
        {
          itemOut.gDouble12 = aggregatoFulcroDistanceZ;
          itemOut.gDouble13 = aggregatoOffsetZ;
          itemOut.rf = beta90Angle;
          itemOut.qUsp = quotaBaggregato;
        }
        // qI/qJ/qK give the machine origin of the profile: head and piston offset, tool correctors
        // and total program offset.
        itemOut.qI = pistoneXYZ.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
        itemOut.qJ = pistoneXYZ.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
        itemOut.qK = pistoneXYZ.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
        itemOut.Gint2 = header.MatrixRows;
        // Decremented only after the id has been used for Gint1 and the file name.
        AutomaticIdISO--;

        // Reports the total profile length from the shared calculation, as an output field.
        itemOut.qRu = RalneVo.ClassLibraries.ProfileLengthCalculation.TotalProfileLength;

        return itemOut;
      }
    }
  }
}
