/*
 * Compiles one surface-milling record, together with the run of line (2412) and arc (2413) records
 * that follows it, into a five-axis spline file and a single output record with operation code
 * 323. It validates the tools and loads the aggregate, then builds a list of profile points: an
 * optional approach at air height, the start point, linearized lines and arcs, and an optional
 * retract. The points are converted to spline rows and their extents are measured. Piston
 * configurations are then tried until the Z limits and collision checks pass. Finally it computes
 * the fulcrum of the first row, writes the spline file and fills the rest of the output record. It
 * works through shared static state (_aggregat, _axisLimit, _lastFeed, _records,
 * _lastQuotaB/_lastQuotaC, AutomaticIdISO) and advances the caller's nRec past the records it
 * consumed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RalneVo.CadGeos.v2;
using RalneVo.ClassLibraries;
using RalneVo.ElabSpline.v2;
using RalneVo.StandardOptim.v2;
using RalneVo.TorriNia;
using RalneVo.Tecno.v2;

namespace RalneVo.Elaborator.v2;

internal partial class FiveAxis
{
	/// <summary>
	/// Returns null on any failure, usually with errorMessage set, and otherwise returns the filled
	/// record. recNext is treated as the record at index nRec + 1 in _records.
	/// </summary>
	internal static RecMxPezzoOut CompileSetMillSurface(RecMxPezzoIn rec, ref int nRec, RecMxPezzoOut itemPrevious, RecMxPezzoIn recNext, ref string errorMessage, ref RecMxPezzoOut itemReset)
	{
		bool profileConverted = false;
		int toolId = 0;
		int tool1 = 0;
		int tool2 = 0;
		int tool3 = 0;
		int tool4 = 0;
		int fiveMotionSpindle = 0;
		toolId = rec.Tool;
		// A failed tool check returns null here and leaves any message to CheckTools, which
		// receives errorMessage by reference.
		if (!Milling.CheckTools(rec, ref errorMessage, ref tool1, ref tool2, ref tool3, ref tool4, _pgmInfo, _tecno))
		{
			return null;
		}
		// Creates the Iso5 and Tab5Axis folders under the product directory if they are missing,
		// so later file writes have a place to go.
		if (!Directory.Exists(PrinefenIni.GetDirProduct() + "\\Iso5"))
		{
			Directory.CreateDirectory(PrinefenIni.GetDirProduct() + "\\Iso5");
		}
		if (!Directory.Exists(PrinefenIni.GetDirProduct() + "\\Tab5Axis"))
		{
			Directory.CreateDirectory(PrinefenIni.GetDirProduct() + "\\Tab5Axis");
		}
		// The back-collision point list starts empty for each compile and is read later in the
		// piston loop.
		_pntsBackCollisionCheck = new List<Point3D>();
		int nSide = rec.Side;
		_setupSide = (RecMxDefSide)_sideInfoList[rec.Side];
		int nGruppo = rec.Group;
		// Axis limits are looked up by the position of tool1, not by rec.Tool. The error text
		// keeps $1/$2 placeholders for side and line.
		_axisLimit = _tecno.axisLimits.GetToolLimitsFromPosition(tool1);
		if (_axisLimit == null)
		{
			errorMessage = "Side $1, line $2, impossible load axis limit for tool=" + rec.Tool;
			return null;
		}
		int machineId = _axisLimit.machineID;
		_aggregat = new Aggregat();
		if (!_aggregat.LoadAggregat(nSide, machineId, nGruppo, toolId, (int)rec.Gen2, _pgmInfo, ref errorMessage))
		{
			return null;
		}
		_aggregat.CheckIgnoreCOffset(needInversion: false);
		// The spindle defaults to the aggregate's FiveMotionPlus spindle, or 0 when that flag is
		// off. A tool whose FiveMotion field equals 1 overrides it with tool1.
		fiveMotionSpindle = (_aggregat.bFiveMotionPlus ? _aggregat.nFiveMotionPlusSpindle : 0);
		if (_aggregat.ToolDataInfo.tool.ContainsField("FiveMotion") && (short)_aggregat.ToolDataInfo.tool["FiveMotion"].Value == 1)
		{
			fiveMotionSpindle = tool1;
		}
		if (!Milling.CheckMaxDepth(tool1, _aggregat.parCorrector, _pgmInfo))
		{
			errorMessage = _lang.GetMessage(43);
			return null;
		}
		int referenceAggragat = _aggregat.ReferenceAggragat;
		ToolCodSubWork subWork = (ToolCodSubWork)_aggregat.ToolDataInfo.subType;
		RecMxPezzoOut recMxPezzoOut = new RecMxPezzoOut();
		recMxPezzoOut.CodOp = 323;
		recMxPezzoOut.Faccia = rec.Side;
		recMxPezzoOut.Nmacch = machineId;
		recMxPezzoOut.Ngroup = nGruppo;
		recMxPezzoOut.Orig = (int)rec.FieldO;
		recMxPezzoOut.nSubGru = 1;
		recMxPezzoOut.T[0] = tool1;
		recMxPezzoOut.T[1] = tool2;
		// Bit flags: 1 when Gen3 is nonzero, 2 when Gen4 is nonzero. For example Gen3=1 and Gen4=0
		// gives 1, and both nonzero gives 3.
		recMxPezzoOut.T[4] = ((rec.Gen3 != 0f) ? 1 : 0) + ((rec.Gen4 != 0f) ? 2 : 0);
		recMxPezzoOut.T[5] = ((rec.Gen5 != 0f) ? 1 : 0);
		recMxPezzoOut.T[6] = 0;
		recMxPezzoOut.T[9] = referenceAggragat;
		recMxPezzoOut.T[10] = toolId;
		recMxPezzoOut.T[13] = fiveMotionSpindle;
		recMxPezzoOut.Diametro = _aggregat.toolDiameter;
		recMxPezzoOut.T[16] = _aggregat.ToolDataInfo.type;
		recMxPezzoOut.T[17] = _aggregat.ToolDataInfo.subType;
		recMxPezzoOut.gDouble14 = rec.ValCRF;
		recMxPezzoOut.M1 = (int)rec.M1;
		recMxPezzoOut.M2 = (int)rec.M2;
		recMxPezzoOut.M3 = (int)rec.M3;
		recMxPezzoOut.Gint1 = FiveAxis.AutomaticIdISO;
		_feedInsertArc = rec.Gen1;
		// Only tool type 2 is accepted. The partly filled output record is dropped on this return.
		if (_aggregat.ToolDataInfo.type != 2)
		{
			errorMessage = _lang.GetMessage(12);
			return null;
		}
		_lastFeed = 0f;
		// The air height defaults to 10 when the machine's router air is below 0.001, and a
		// positive AriaTool value on the tool overrides it. It is replaced again by the computed
		// dHAria below.
		double airQuota = ((_aggregat.parMachine.DefaultAir.DefaultAirRouter < 0.001) ? 10.0 : _aggregat.parMachine.DefaultAir.DefaultAirRouter);
		if ((double)_aggregat.ToolDataInfo.tool["AriaTool"].Value > 0.0)
		{
			airQuota = (double)_aggregat.ToolDataInfo.tool["AriaTool"].Value;
		}
		if (!Aggregat.ComputeRPMAccDec(rec, recMxPezzoOut, _aggregat.ToolDataInfo.tool, _aggregat._toolUsed, optimEnabled: true, ref errorMessage))
		{
			return null;
		}
		double beta = 0.0;
		double alfa = 0.0;
		CAD_PNT3D absPoint = default(CAD_PNT3D);
		CAD_PNT3D startPoint = new CAD_PNT3D(rec.QuotaX, rec.QuotaY, rec.QuotaZ);
		// Gives the absolute start point and the beta/alfa angles for this side; these angles
		// become qB and qA.
		CadOptiClass.ComputePntAbsolute(rec.Side, startPoint, ref absPoint, ref beta, ref alfa);
		recMxPezzoOut.qB = beta;
		recMxPezzoOut.qA = alfa;
		if (FiveAxis.IsFiveAxisZeroPositioning(_aggregat) || FiveAxis.AggregateOnNormalSpindle(_aggregat))
		{
			// For zero-positioning or normal-spindle aggregates, B is kept non-negative, e.g. -30
			// becomes 30, and then copied to qLav, with A copied to qRe.
			if (recMxPezzoOut.qB < 0.0)
			{
				recMxPezzoOut.qB *= -1.0;
			}
			recMxPezzoOut.qLav = recMxPezzoOut.qB;
			recMxPezzoOut.qRe = recMxPezzoOut.qA;
		}
		double fulcrumOffset = _aggregat.toolFulcrum;
		if (subWork == ToolCodSubWork.enFRESAMULTIPROFILO)
		{
			fulcrumOffset += _aggregat.toolLength - _aggregat.toolLengthUsed;
		}
		fulcrumOffset *= Math.Cos(Angle.DegreesToRadian(rec.QuotaB));
		double toolCornerZ = _aggregat.toolDiameter / 2.0 * Math.Sin(Angle.DegreesToRadian(rec.QuotaB));
		toolCornerZ += fulcrumOffset;
		fulcrumOffset = 0.0;
		double airCorrection = Math.Max((double)_aggregat.ToolDataInfo.tool["correctorZAria"].Value, toolCornerZ);
		// Spindle offsets of the reference aggregate, which is a 1-based index. offset2 is Offset3
		// plus Offset1, and all three feed the lower motor point calculation in the piston loop.
		double offset = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
		double offset2 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset3 + offset;
		double offset3 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset4;
		Point3D quote = new Point3D(rec.QuotaX, rec.QuotaY, rec.QuotaZ);
		Point3D localOrigin = default(Point3D);
		double inputAngle = 0.0;
		double outputAngle = 0.0;
		// The height passed in is never below the air height, even when the start Z is lower.
		double y = Math.Max(rec.QuotaZ, airQuota);
		Face orientation;
		Milling.ComputeAirQuoteNormal(quote, y, airQuota, fulcrumOffset, _aggregat.toolDiameter, (double)_aggregat.ToolDataInfo.tool["correctorZAria"].Value, _pgmInfo.GetMaxHeightQAria(_aggregat.parMachine.DefaultAir), _setupSide, _aggregat, _pgmInfo, out localOrigin, out inputAngle, out outputAngle, out var dInputAngleB, out _localCosDir, out orientation, out var dHAria);
		airQuota = dHAria;
		// The penetration feed falls back first to the tool's defaultPenetrationFeed, then to 0.5.
		// This writes back into the caller's rec.
		if (rec.VRe < 0.001)
		{
			rec.VRe = (float)_aggregat.ToolDataInfo.tool["defaultPenetrationFeed"].Value;
		}
		if (rec.VRe < 0.001)
		{
			rec.VRe = 0.5f;
		}
		FiveAxis._lastFeed = rec.VRe;
		ArrayList splineRows = new ArrayList();
		Header5Axis header5Axis = new Header5Axis();
		Punto5Assi fulcrumPoint = default(Punto5Assi);
		Utensile toolInfo = default(Utensile);
		List<ProfilePoint> profilePoints = new List<ProfilePoint>();
		CAD_PNT3D point;
		CAD_PNT3D prevPoint;
		CAD_PNT3D prevAbsPoint;
		int recordIndex = nRec + 1;
		RecMxPezzoIn followingRecord;
		RecMxPezzoIn curr = rec;
		RecMxPezzoIn record = recNext;
		double beta2 = 0.0;
		double alfa2 = 0.0;
		bool stopAtEnd = false;
		prevAbsPoint = default(CAD_PNT3D);
		// When the first profile record lies below the air height, a point at the start XY raised
		// to air height is added first so the tool plunges from there.
		if (record.QuotaZ < airQuota)
		{
			point = new CAD_PNT3D(startPoint.x, startPoint.y, airQuota);
			if (!CadOptiClass.ComputePntAbsolute(rec.Side, point, ref prevAbsPoint, ref beta2, ref alfa2))
			{
				errorMessage = "Error in processing surfece face";
				return null;
			}
			profilePoints.Add(new ProfilePoint(point, prevAbsPoint, alfa2, beta2, FiveAxis._lastFeed));
			prevPoint = point;
		}
		// The start point is always added and marked as a stop.
		profilePoints.Add(new ProfilePoint(startPoint, absPoint, alfa, beta, FiveAxis._lastFeed, stop: true));
		prevPoint = new CAD_PNT3D(startPoint.x, startPoint.y, startPoint.z);
		// Consumes consecutive line (2412) and arc (2413) records. curr holds the previous record
		// and record holds the one being processed.
		while (record.CodOp == 2412 || record.CodOp == 2413)
		{
			point = new CAD_PNT3D(record.QuotaX, record.QuotaY, record.QuotaZ);
			// Looks one record ahead to decide whether this segment ends the run.
			followingRecord = _records[recordIndex + 1];
			// A segment ends with a stop when the next record is not a line or arc, or when its
			// end Z differs from the previous point by more than 0.001.
			stopAtEnd = (followingRecord.CodOp != 2412 && followingRecord.CodOp != 2413) || Math.Abs(point.z - prevPoint.z) > 0.001;
			if (record.CodOp == 2412)
			{
				SetInterpolationSpeed(record, record.CodOp, curr.CodOp, ref _lastFeed, _aggregat);
				// A segment feed above 0.001 replaces the running feed; otherwise the previous
				// feed carries over.
				_lastFeed = ((record.VRe > 0.001) ? record.VRe : _lastFeed);
				// The line from prevPoint to the record's end point is split into points, and each
				// one is converted to absolute coordinates and angles for this side.
				List<CAD_PNT3D> linearizedLine = GetLinearizedLine(point, prevPoint);
				foreach (CAD_PNT3D item in linearizedLine)
				{
					CAD_PNT3D linePoint = item;
					if (!CadOptiClass.ComputePntAbsolute(rec.Side, linePoint, ref prevAbsPoint, ref beta2, ref alfa2))
					{
						errorMessage = "Error in processing surfece face";
						return null;
					}
					profilePoints.Add(new ProfilePoint(point, prevAbsPoint, alfa2, beta2, _lastFeed));
					point = linePoint;
				}
				if (stopAtEnd)
				{
					// The stop flag goes on the last point added for this segment.
					profilePoints[profilePoints.Count - 1].Stop = true;
				}
			}
			else
			{
				SetInterpolationSpeed(record, record.CodOp, curr.CodOp, ref _lastFeed, _aggregat);
				_lastFeed = ((record.VRe > 0.001) ? record.VRe : _lastFeed);
				CAD_PNT3D arcStart = default(CAD_PNT3D);
				CAD_PNT3D arcEnd = default(CAD_PNT3D);
				// The arc is built from the previous record together with the current one.
				CAD_ARC3D arc = Milling.GetGeoArc(curr, record, ref arcStart, ref arcEnd);
				// The arc is split into points in the same way as a line segment.
				List<CAD_PNT3D> linearizedArc = GetLinearizedArc(arc);
				foreach (CAD_PNT3D arcItem in linearizedArc)
				{
					CAD_PNT3D arcPoint = arcItem;
					if (!CadOptiClass.ComputePntAbsolute(rec.Side, arcPoint, ref prevAbsPoint, ref beta2, ref alfa2))
					{
						errorMessage = "Error in processing surfece face";
						return null;
					}
					profilePoints.Add(new ProfilePoint(point, prevAbsPoint, alfa2, beta2, _lastFeed));
					point = arcPoint;
				}
				if (stopAtEnd)
				{
					profilePoints[profilePoints.Count - 1].Stop = true;
				}
			}
			// Advances: this record becomes the previous one, the next record is fetched, and the
			// last linearized point becomes the start of the next segment.
			curr = record;
			record = _records[++recordIndex];
			prevPoint = point;
		}
		// When the profile ends below the air height, the last point becomes a stop and a retract
		// point at the same XY and air height is appended.
		if (prevPoint.z < airQuota)
		{
			profilePoints[profilePoints.Count - 1].Stop = true;
			point = new CAD_PNT3D(prevPoint.x, prevPoint.y, airQuota);
			if (!CadOptiClass.ComputePntAbsolute(rec.Side, point, ref prevAbsPoint, ref beta2, ref alfa2))
			{
				errorMessage = "Error in processing surfece face";
				return null;
			}
			profilePoints.Add(new ProfilePoint(point, prevAbsPoint, alfa2, beta2, _lastFeed));
		}
		// For one customer type on non-MT machines with a free space under the pods, each point's
		// lowest tool Z must stay at or above that space, otherwise message 39. For example, Z=50
		// with diameter 20 and beta 30 gives 50 - 10·sin30 = 45 before the program offset and the
		// CheckOAZTool adjustment.
		if (Optimize.customerID == CustomerType.Bratelix && !Optimize.IsMTMachine() && _tecno.tecPar.ParMachine[machineId - 1].DefaultAir.FreeSpaceUnderPod != 0.0)
		{
			for (int j = 0; j < profilePoints.Count; j++)
			{
				ProfilePoint profilePoint = profilePoints[j];
				double toolRadiusZ = _aggregat.toolDiameter / 2.0 * Math.Sin(Angle.DegreesToRadian(Math.Abs(profilePoint.Beta)));
				double defaultQuotaZAria = profilePoint.AbsPoint.z - toolRadiusZ;
				defaultQuotaZAria += _pgmInfo.pgmOffsetTotal.Z;
				CheckOAZTool(profilePoint.Beta, ref defaultQuotaZAria, _aggregat, toolRadiusZ);
				if (defaultQuotaZAria < _tecno.tecPar.ParMachine[machineId - 1].DefaultAir.FreeSpaceUnderPod)
				{
					errorMessage = _lang.GetMessage(39);
					return null;
				}
			}
		}
		// Turns the profile points into spline rows and reports through profileConverted whether a
		// conversion took place; that flag is checked near the end.
		CopyProfileAndConvertAngles(profilePoints, ref splineRows, _aggregat, ref profileConverted);
		// Leaves nRec on the last line or arc record consumed, since recordIndex now points at the
		// first record after the run.
		nRec = recordIndex - 1;
		// The file name uses the current AutomaticIdISO, the same value stored in Gint1, before it
		// is decremented at the end.
		string binarySplineFileName = Header5Axis.GetBinarySplineFileName(_pgmInfo.pgmName, _pgmInfo.compileMode, FiveAxis.AutomaticIdISO);
		toolInfo.Diametro = _aggregat.toolDiameter;
		toolInfo.Lunghezza = _aggregat.toolLength;
		toolInfo.NasoFulcro = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
		toolInfo.Disassamento1 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
		toolInfo.Disassamento2 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
		toolInfo.Disassamento3 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
		toolInfo.Disassamento4 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];
		header5Axis.Diameter = toolInfo.Diametro;
		header5Axis.Length = toolInfo.Lunghezza;
		header5Axis.NasoFulcro = toolInfo.NasoFulcro;
		header5Axis.Disassamento1 = toolInfo.Disassamento1;
		header5Axis.Disassamento2 = toolInfo.Disassamento2;
		header5Axis.Disassamento3 = toolInfo.Disassamento3;
		header5Axis.Disassamento4 = toolInfo.Disassamento4;
		header5Axis.ToodID = toolId;
		header5Axis.EnableTestLimits = (_tecno.EnableTestLimit5Axis ? 1 : 0);
		EnumTecnoTesta spindleType = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType;
		double fulcrumToolDelta = 0.0;
		double offsetZ = 0.0;
		double alfaOffset = 0.0;
		double positioningB = 0.0;
		// Zero-positioning aggregates measure extents with extra geometry: fulcrum minus tool
		// length, tool offsetZ, 90 minus the alfa offset, and the positioning B. The same values
		// are reused for the fulcrum and the output fields.
		if (FiveAxis.IsFiveAxisZeroPositioning(_aggregat))
		{
			fulcrumToolDelta = _aggregat.toolFulcrum - _aggregat.toolLength;
			offsetZ = (double)_aggregat.ToolDataInfo.tool["offsetZ"].Value;
			alfaOffset = 90.0 - _aggregat.toolAlfaOffset;
			positioningB = recMxPezzoOut.qB;
			if (!CalcMinMaxFiveAxis(splineRows, toolInfo, spindleType, inModals: true, out header5Axis.MinX, out header5Axis.MaxX, out header5Axis.MinY, out header5Axis.MaxY, out header5Axis.MinZ, out header5Axis.MaxZ, out header5Axis.MinC, out header5Axis.MaxC, out header5Axis.MinA, out header5Axis.MaxA, fiveAxisPositioning: true, fulcrumToolDelta, offsetZ, alfaOffset, positioningB))
			{
				errorMessage = _lang.GetMessage(206);
				return null;
			}
		}
		else if (!CalcMinMaxFiveAxis(splineRows, toolInfo, spindleType, inModals: true, out header5Axis.MinX, out header5Axis.MaxX, out header5Axis.MinY, out header5Axis.MaxY, out header5Axis.MinZ, out header5Axis.MaxZ, out header5Axis.MinC, out header5Axis.MaxC, out header5Axis.MinA, out header5Axis.MaxA))
		{
			errorMessage = _lang.GetMessage(206);
			return null;
		}
		// Checks the rotary axes against the limits, possibly rewriting splineRows, and updates
		// _lastQuotaC and _lastQuotaB; the latter is used for qZ.
		if (!CheckLimitRotantAxis(ref splineRows, _axisLimit, header5Axis, _lang, _aggregat, addTransform: true, 0.0, ref recMxPezzoOut, ref FiveAxis._lastQuotaC, ref FiveAxis._lastQuotaB, ref errorMessage))
		{
			return null;
		}
		int pistonConfig = 1;
		// Without piston lengths there is a single attempt. Otherwise up to 8 piston
		// configurations are tried in order, and the first that passes every Z and collision check
		// is kept.
		int pistonSteps = ((_aggregat.pistone1Length == 0.0 && _aggregat.pistone2Length == 0.0 && _aggregat.pistone3Length == 0.0) ? 1 : 8);
		double pistonOffset = 0.0;
		Point3D headOffset = default(Point3D);
		for (int k = 1; k <= pistonSteps; k++)
		{
			// A configuration that cannot be computed is skipped; only the last one turns the
			// failure into error 102.
			if (pistonSteps > 1 && !Milling.ComputePistoneData(k, _aggregat, ref pistonOffset, ref pistonConfig))
			{
				if (k >= pistonSteps)
				{
					errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
					return null;
				}
				continue;
			}
			headOffset.X = _aggregat.parMachine.ParHead[nGruppo - 1].Offs0X;
			headOffset.Y = _aggregat.parMachine.ParHead[nGruppo - 1].Offs0Y;
			headOffset.Z = _aggregat.parMachine.ParHead[nGruppo - 1].Offs0Z + pistonOffset;
			// gDouble1 and gDouble5 are the Z of the lowest motor point at the start angle and at
			// the last point's angle. Each is lifted by the air height, tool and program Z
			// corrections, S, head offset and tool offsetZ, and both must lie inside the Z limits.
			double defaultQuotaZAria = CalcLowerMotorPointFromFulcrum(beta, _aggregat.toolLength, _aggregat.toolDiameter / 2.0, offset, offset2, offset3);
			recMxPezzoOut.gDouble1 = defaultQuotaZAria + airQuota + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.S + _pgmInfo.pgmOffsetTotal.Z + headOffset.Z + (double)_aggregat.ToolDataInfo.tool["offsetZ"].Value;
			defaultQuotaZAria = CalcLowerMotorPointFromFulcrum(profilePoints[profilePoints.Count - 1].Beta, _aggregat.toolLength, _aggregat.toolDiameter / 2.0, offset, offset2, offset3);
			recMxPezzoOut.gDouble5 = defaultQuotaZAria + airQuota + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.S + _pgmInfo.pgmOffsetTotal.Z + headOffset.Z + (double)_aggregat.ToolDataInfo.tool["offsetZ"].Value;
			if (FiveAxis.IsFiveAxisZeroPositioning(_aggregat))
			{
				recMxPezzoOut.gDouble1 += _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
				recMxPezzoOut.gDouble5 += _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
			}
			if (FiveAxis.IsFiveAxisPositioning(_aggregat))
			{
				recMxPezzoOut.gDouble1 += _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
				recMxPezzoOut.gDouble5 += _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
			}
			if (!_axisLimit.TestLimiteZ(recMxPezzoOut.gDouble1))
			{
				if (k >= pistonSteps)
				{
					errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
					return null;
				}
				continue;
			}
			if (!_axisLimit.TestLimiteZ(recMxPezzoOut.gDouble5))
			{
				if (k >= pistonSteps)
				{
					errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
					return null;
				}
				continue;
			}
			// A collision before the last piston step ends the check and moves on to the next
			// piston step.
			bool backCollision = false;
			foreach (Point3D checkPoint in _pntsBackCollisionCheck)
			{
				// Each check point is moved into machine coordinates with the head offset, the
				// tool correction and the program offset.
				double x = checkPoint.X + headOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
				double ySrc = checkPoint.Y + headOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
				double zSrc = checkPoint.Z + headOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
				if (!CheckBackCollisionPoint(ySrc, zSrc, ref errorMessage))
				{
					if (k < pistonSteps)
					{
						backCollision = true;
						break;
					}
					return null;
				}
				// A left collision, too, moves on to the next piston step, and fails on the last.
				if (!CheckLeftCollisionPoint(x, zSrc, ref errorMessage))
				{
					if (k < pistonSteps)
					{
						backCollision = true;
						break;
					}
					return null;
				}
			}
			if (backCollision)
			{
				continue;
			}
			// Extents are moved into machine coordinates the same way. X or Y out of limits fails
			// at once, since the piston only changes Z; Z out of limits tries the next
			// configuration.
			double minX = header5Axis.MinX + headOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
			double maxX = header5Axis.MaxX + headOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
			double minY = header5Axis.MinY + headOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
			double maxY = header5Axis.MaxY + headOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
			double minZ = header5Axis.MinZ + headOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
			double maxZ = header5Axis.MaxZ + headOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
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
			if (!_axisLimit.TestLimiteZ(minZ))
			{
				if (k >= pistonSteps)
				{
					errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
					return null;
				}
				continue;
			}
			if (!_axisLimit.TestLimiteZ(maxZ))
			{
				if (k >= pistonSteps)
				{
					errorMessage = _lang.GetMessage(102) + _axisLimit.ExtraLimitInfo;
					return null;
				}
				continue;
			}
			// On success the Z extents are stored and the search stops; pistonConfig keeps the
			// last configuration computed.
			recMxPezzoOut.gDouble15 = minZ;
			recMxPezzoOut.gDouble16 = maxZ;
			break;
		}
		recMxPezzoOut.T[8] = pistonConfig;
		RowIsoProfile firstRow = (RowIsoProfile)splineRows[0];
		// The fulcrum of the first row is computed with its Z set to the program S plus the air
		// height.
		firstRow.PointXYZ.Z = _pgmInfo.S + airQuota;
		if (FiveAxis.IsFiveAxisZeroPositioning(_aggregat))
		{
			if (!GetFulcroUNIVER(firstRow, toolInfo, spindleType, fulcrumToolDelta, offsetZ, alfaOffset, positioningB, out fulcrumPoint.PointXYZ.X, out fulcrumPoint.PointXYZ.Y, out fulcrumPoint.PointXYZ.Z))
			{
				errorMessage = _lang.GetMessage(206);
				return null;
			}
		}
		else if (!GetFulcro(firstRow, toolInfo, spindleType, out fulcrumPoint.PointXYZ.X, out fulcrumPoint.PointXYZ.Y, out fulcrumPoint.PointXYZ.Z))
		{
			errorMessage = _lang.GetMessage(206);
			return null;
		}
		// The header's first point takes the fulcrum XYZ, with the row's A stored as CP1 and B as
		// AP1.
		fulcrumPoint.A = ((RowIsoProfile)splineRows[0]).A;
		fulcrumPoint.B = ((RowIsoProfile)splineRows[0]).B;
		header5Axis.XP1 = fulcrumPoint.PointXYZ.X;
		header5Axis.YP1 = fulcrumPoint.PointXYZ.Y;
		header5Axis.ZP1 = fulcrumPoint.PointXYZ.Z;
		header5Axis.CP1 = fulcrumPoint.A;
		header5Axis.AP1 = fulcrumPoint.B;
		header5Axis.MatrixRows = splineRows.Count;
		// A write failure reports message 1001 followed by the file name.
		if (!header5Axis.WriteSplineFW(splineRows, binarySplineFileName))
		{
			errorMessage = _lang.GetMessage(1001) + " " + binarySplineFileName;
			return null;
		}
		recMxPezzoOut.qX = fulcrumPoint.PointXYZ.X;
		recMxPezzoOut.qY = fulcrumPoint.PointXYZ.Y;
		// qZ adds the tool radius times sin of the last B, e.g. diameter 20 at B=90 adds 10.
		recMxPezzoOut.qZ = fulcrumPoint.PointXYZ.Z + _aggregat.toolDiameter / 2.0 * Math.Sin(Angle.DegreesToRadian(FiveAxis._lastQuotaB));
		recMxPezzoOut.gDouble2 = _aggregat.toolLength;
		recMxPezzoOut.gDouble3 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset1;
		// Output angle and offset fields depend on the spindle type. Universal heads in
		// non-zero-positioning mode clear the extra fields and take A/B from the fulcrum point.
		if (spindleType == EnumTecnoTesta.Tipo5_A_Normal)
		{
			recMxPezzoOut.gDouble4 = 90.0;
		}
		else if (spindleType == EnumTecnoTesta.Tipo5_Universal)
		{
			recMxPezzoOut.gDouble4 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset2;
			recMxPezzoOut.gDouble9 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].Offset5;
			recMxPezzoOut.gDouble10 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[0];
			recMxPezzoOut.gDouble11 = _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].CustParam[1];
			if (FiveAxis.IsFiveAxisZeroPositioning(_aggregat))
			{
				recMxPezzoOut.gDouble12 = fulcrumToolDelta;
				recMxPezzoOut.gDouble13 = offsetZ;
				recMxPezzoOut.rf = alfaOffset;
				recMxPezzoOut.qUsp = recMxPezzoOut.qB;
			}
			else
			{
				recMxPezzoOut.gDouble12 = (recMxPezzoOut.gDouble13 = (recMxPezzoOut.rf = (recMxPezzoOut.qUsp = 0.0)));
				recMxPezzoOut.qA = fulcrumPoint.A;
				recMxPezzoOut.qB = fulcrumPoint.B;
			}
		}
		// qI/qJ/qK hold the same total offset that was added to the extents and collision points.
		recMxPezzoOut.qI = headOffset.X + _aggregat.ToolDataInfo.f_corX + _pgmInfo.pgmOffsetTotal.X;
		recMxPezzoOut.qJ = headOffset.Y + _aggregat.ToolDataInfo.f_corY + _pgmInfo.pgmOffsetTotal.Y;
		recMxPezzoOut.qK = headOffset.Z + _aggregat.ToolDataInfo.f_corZ + _pgmInfo.pgmOffsetTotal.Z;
		recMxPezzoOut.Gint2 = header5Axis.MatrixRows;
		// A converted profile is accepted only on the two listed spindle types; otherwise message
		// 12.
		if (profileConverted && _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != ElectroSpindleType.TipoMoto_Terzo_ASSI && _aggregat.parCorrector.Spindle[_aggregat.ReferenceAggragat - 1].SpindleType != ElectroSpindleType.TipoMoto_Universale)
		{
			errorMessage = _lang.GetMessage(12);
			return null;
		}
		recMxPezzoOut.Linea = (profileConverted ? 0 : 1);
		// Decrementing the ID gives the next five-axis compile a different ID and spline file
		// name.
		FiveAxis.AutomaticIdISO--;
		// qRu takes the static total profile length from ProfileLengthCalculation.
		recMxPezzoOut.qRu = ProfileLengthCalculation.TotalProfileLength;
		return recMxPezzoOut;
	}
}
