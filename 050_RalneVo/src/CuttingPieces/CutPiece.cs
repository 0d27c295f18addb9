/*
 * Holds one straight cut, running from StartPoint to the end point of its first segment, and
 * prepares it for a machine. ValidateAndApply is the entry point. It checks face, tool code,
 * spindle, channel and tool kind, then mirrors the cut for the job's faces, checks depth, shortens
 * the cut by the blade chord, offsets it sideways for compensation, orients its direction and sets
 * the step length. It returns 0 or the numeric code of the first failed check. The output and
 * point methods then turn the prepared coordinates into machine coordinates through ToMachinePoint
 * plus the tool and slot offset from ComputeOffsetPoint. Clone copies a piece field by field, and
 * PieceComparer orders pieces by face, x and y.
 */
using System;
using System.Collections.Generic;

using App.Optimization;
using App.Planning;
using CadBeamGeometry;
using ChannelGroups;
using Machining;
using Machining2;
using OperationModel;
using Technology;
using Tracks;
using RalneVo.CadGeos.v2;
using RalneVo.OptiK2.v35;
using RalneVo.TorriNia;

namespace CuttingPieces
{
  /// <summary>
  /// La classe CutPiece memorizza le coordinate e gli altri dati di un taglio
  /// </summary>
  internal class CutPiece : OperationBase
  {
    /// <summary>
    /// 1 = profondità fissa
    /// </summary>
    internal int DepthMode;
    /// <summary>
    /// 1 = sposta gli estremi della corda
    /// </summary>
    internal int ShiftMode;
    /// <summary>
    /// Used only when DepthMode is 1. CheckDepth then writes it into MinPoint.z, returning 198 if
    /// it lies above StartPoint.z, and ApplyDepthShift uses its negation as the cut depth.
    /// </summary>
    internal double FixedDepth;
    /// <summary>
    /// Copied by Clone and compared within 0.001 by MatchesGeometry; nothing shown here sets it.
    /// </summary>
    internal double MeasuredLength;
    /// <summary>
    /// Half the chord a blade of radius r leaves at depth d on the surface, sqrt(r² − (r − d)²),
    /// set by ApplyDepthShift. For example, r = 150 and d = 30 give sqrt(22500 − 14400) = 90.
    /// CheckClearance and CheckCollision project it onto y.
    /// </summary>
    internal double ChordHalfLength;

    /// <summary>
    /// Used by Clone, which then assigns every field itself.
    /// </summary>
    internal CutPiece()
    {
    }

    internal CutPiece(OptimizationJob job, List<ConfigRecord> records, int index) : base(job, records, index)
    {
    }

    /// <summary>
    /// AlignmentCode 51. ValidateToolKind accepts it for sub-work codes 51 and 54, and both
    /// back-face mirroring and RotateNinety flip the compensation side only for this alignment.
    /// </summary>
    internal bool IsAlignedY()
    {
      return AlignmentCode == 51;
    } // IsAlignedY

    /// <summary>
    /// AlignmentCode 52. ValidateToolKind pairs it only with sub-work 52 and rejects it on small
    /// machine types; front-face mirroring flips the compensation side only for it.
    /// </summary>
    internal bool IsAlignedX()
    {
      return AlignmentCode == 52;
    } // IsAlignedX

    /// <summary>
    /// AlignmentCode 50. Once the work-code checks pass, ValidateToolKind rejects it with 114;
    /// mirroring changes AngleA and swaps the ends of the other axis for it.
    /// </summary>
    internal bool IsUnaligned()
    {
      return AlignmentCode == 50;
    } // IsUnaligned

    /// <summary>
    /// Copia del taglio
    /// </summary>
    internal CutPiece Clone()
    {
      // Segments are rebuilt through Duplicate and point coordinates are written into the copy's
      // own points, so mirroring or shifting the copy works on its own values.
      CutPiece copy = new CutPiece();
      copy.Code = Code;
      copy.ShiftMode = ShiftMode;
      copy.DepthMode = DepthMode;
      copy.AngleB = AngleB;
      copy.AngleA = AngleA;
      copy.Layer = Layer;
      copy.FeedIndex = FeedIndex;
      copy.CompensationSide = CompensationSide;
      copy.Style = Style;
      copy.Color = Color;
      copy.Priority = Priority;
      copy.Group = Group;
      copy.Description = Description;
      copy.Face = Face;
      copy.SideIndex = SideIndex;
      copy.IsUsed = IsUsed;
      copy.Label = Label;
      copy.LimitY = LimitY;
      copy.ToolCode = ToolCode;
      copy.TurnFlag = TurnFlag;
      copy.ParentId = ParentId;
      copy.PieceId = PieceId;
      copy.SourceIndex = SourceIndex;
      copy.PieceLength = PieceLength;
      foreach (PathSegment segment in Segments)
      {
        copy.Segments.Add(segment.Duplicate());
      }
      copy.ChannelNumber = ChannelNumber;
      copy.SpindleNumber = SpindleNumber;
      copy.MarginX = MarginX;
      copy.MarginY = MarginY;
      copy.MarginZ = MarginZ;
      copy.MirrorFlag = MirrorFlag;
      copy.RotationFlag = RotationFlag;
      copy.Tag = Tag;
      copy.PieceThickness = PieceThickness;
      // Copies into the copy's existing ExtraData array, which must be at least as long as this
      // one or Array.Copy throws.
      Array.Copy(ExtraData, copy.ExtraData, ExtraData.Length);
      copy.AlignmentCode = AlignmentCode;
      copy.WorkWidth = WorkWidth;
      copy.StepLength = StepLength;
      copy.MeasuredLength = MeasuredLength;
      copy.ChordHalfLength = ChordHalfLength;
      copy.ReferencePoint.PntSet(ReferencePoint.x, ReferencePoint.y, ReferencePoint.z);
      copy.StartPoint.PntSet(StartPoint.x, StartPoint.y, StartPoint.z);
      copy.MinPoint.PntSet(MinPoint.x, MinPoint.y, MinPoint.z);
      copy.MaxPoint.PntSet(MaxPoint.x, MaxPoint.y, MaxPoint.z);
      copy.FixedDepth = FixedDepth;
      copy.VersorI.X = VersorI.X;
      copy.VersorI.Y = VersorI.Y;
      copy.VersorI.Z = VersorI.Z;
      copy.VersorJ.X = VersorJ.X;
      copy.VersorJ.Y = VersorJ.Y;
      copy.VersorJ.Z = VersorJ.Z;
      copy.VersorK.X = VersorK.X;
      copy.VersorK.Y = VersorK.Y;
      copy.VersorK.Z = VersorK.Z;
      return copy;
    } // Clone

    /// <summary>
    /// Confronto della geometria con un altro taglio
    /// </summary>
    internal bool MatchesGeometry(OperationBase other)
    {
      // other must be a CutPiece or the cast throws, and both pieces need a first segment. All
      // four values must agree within 0.001.
      CutPiece piece = (CutPiece)other;
      if (Math.Abs(WorkWidth - piece.WorkWidth) > 0.001) { return false; }
      if (Math.Abs(StepLength - piece.StepLength) > 0.001) { return false; }
      if (Math.Abs(Segments[0].Thickness - piece.Segments[0].Thickness) > 0.001) { return false; }
      if (Math.Abs(MeasuredLength - piece.MeasuredLength) > 0.001) { return false; }
      return true;
    } // MatchesGeometry

    internal bool FitsWithin(OptimizationJob job, MachineProfile machine, ToolPass pass)
    {
      // The start is taken to machine coordinates at the cut's lowest z. Half the larger of blade
      // diameter and back radius, plus a margin of 10 when segments exist, is subtracted from its
      // y, and the result must not exceed the first cut pass step. For example, y 500, diameter
      // 300 and back radius 100 give 500 − 150 − 10 = 340.
      double margin = Segments.Count > 0 ? 10d : 0d;
      double half = Math.Max(pass.GetDepth(Face), pass.GetRadiusBack()) / 2d;
      return ToMachinePoint(StartPoint.x, StartPoint.y, MinPoint.z).y - half - margin <= machine.GetCutPasses()[0].StepValue();
    } // FitsWithin

    /// <summary>
    /// Validazione del taglio con l'utensile e la macchina
    /// </summary>
    /// <returns>0 se valido, altrimenti codice di errore</returns>
    internal int ValidateAndApply(OptimizationJob job, ToolpathPlanner planner, TechnologyLoader technology)
    {
      // Checks return at the first failure, so changes made before it, such as the face turn or
      // SpindleNumber and ChannelNumber, remain on the piece.
      int errorCode = 0;
      MachineProfile machine = null;
      ChannelGroup group = null;
      ToolPass pass = null;
      if (SideIndex > 2) { return 189; }
      // Face 2 is accepted only when the first machine has drilling enabled and the job has no
      // added items (191) and is not a single lot (221). Checksums are computed first because
      // RotateNinety compares against checksum 0 and may turn the piece to face 1.
      if (Face == 2)
      {
        if (planner.Operations()[0].IsDrillEnabled())
        {
          if (job.HasAddedItems()) { return 191; }
          if (job.HasSingleLot()) { return 221; }
          job.ComputeChecksums(planner, 1);
          RotateNinety(job, 0);
        }
        else
        {
          return 189;
        }
      }
      // Only four-digit tool codes, 1000 to 9999, are accepted.
      if (ToolCode < 1000 || ToolCode > 9999) { return 116; }
      pass = planner.FindFirstAltTool(ToolCode);
      if (pass == null) { return 105; }
      SpindleNumber = pass.GetSpindleNumber();
      ChannelNumber = pass.GetChannelNumber();
      // SpindleNumber and ChannelNumber are 1-based, so each is used with − 1 as a list index;
      // only their upper bounds are checked here.
      if (SpindleNumber > planner.Operations().Count) { return 126; }
      machine = planner.Operations()[SpindleNumber - 1];
      group = machine.FindSegmentContaining(ChannelNumber);
      if (group == null) { return 127; }
      if (ChannelNumber > group.Items().Count) { return 127; }
      if (!group.Items()[ChannelNumber - 1].IsActive()) { return 118; }
      errorCode = ValidateToolKind(machine, pass);
      if (errorCode > 0) { return errorCode; }
      // Spindle rules: sub-work 52 needs relative spindle 1, spindle 1 allows only 52 or 54, and
      // spindle 2 needs 51. For example, spindle 2 with code 52 already fails on this line.
      if (pass.GetSubWorkCode() == 52 && pass.GetRelativeSpindle() != 1) { return 211; }
      if (pass.GetRelativeSpindle() == 1 && pass.GetSubWorkCode() != 52 && pass.GetSubWorkCode() != 54) { return 211; }
      if (pass.GetRelativeSpindle() == 2 && pass.GetSubWorkCode() != 51) { return 211; }
      if (pass.GetSubWorkCode() == 54)
      {
        // This changes the machine profile taken from the planner, not this piece.
        machine.SetMachineType(MachineProfile.MachineType.GROOVING);
      }
      // Mirroring runs before the depth and compensation steps so they act on mirrored coordinates
      // and an already flipped compensation side.
      MirrorFaces(job);
      if (job.HasAddedItems()) { MirrorFlag = 0; }
      // The order matters. CheckDepth may set MinPoint.z from FixedDepth, ApplyDepthShift and
      // ApplyCompensation move the ends and rebuild the x and y bounds, and OrientByRotation
      // decides the direction only after both moves.
      errorCode = CheckDepth(pass);
      if (errorCode > 0) { return errorCode; }
      ApplyDepthShift(pass);
      ApplyCompensation(pass);
      errorCode = OrientByRotation(machine, pass);
      if (errorCode > 0) { return errorCode; }
      errorCode = ApplyStepLength(machine, pass);
      if (errorCode > 0) { return errorCode; }
      return 0;
    } // ValidateAndApply

    internal int CheckClearance(MachineProfile machine, ToolPass pass)
    {
      // Applies only to small machine types. The extent is the y reach of the cut outline:
      // ChordHalfLength projected by sin(AngleA) plus half the first depth projected by
      // cos(AngleA). With AngleA 90, chord 60 and first depth 4, the extent is 60.
      if (!machine.IsSmallMachineType()) { return 0; }
      double angle = Angle.DegreesToRadian(AngleA);
      double extent = Math.Abs(ChordHalfLength * Math.Sin(angle)) + Math.Abs(pass.GetFirstDepth() / 2d * Math.Cos(angle));
      double rotation = Angle.DegreesToRadian(pass.GetRotation(Face));
      double shift = (pass.GetCapturedAngleA() + pass.GetRadiusFront() / 2d) * Math.Sin(rotation);
      // Code 159 is returned only for Y-aligned cuts on machines without alternate cut, when the
      // shifted lowest y plus MarginY does not exceed the machine total length.
      if (IsAlignedY() && !machine.IsAlternateCut() && MinPoint.y - extent - shift + MarginY <= machine.GetTotalLength())
      {
        return 159;
      }
      return 0;
    } // CheckClearance

    private int ApplyStepLength(MachineProfile machine, ToolPass pass)
    {
      // Applies only to POINT3 machines with sub-work 52. The interval must be positive (106) and
      // not above the process option count (107), then it is scaled by 10/count. For example,
      // interval 5 with 20 options gives 2.5.
      if (machine.GetMachineType() != MachineProfile.MachineType.POINT3) { return 0; }
      if (pass.GetSubWorkCode() != 52) { return 0; }
      StepLength = machine.GetCutterSettings().Interval();
      if (StepLength <= 0d) { return 106; }
      if (StepLength > machine.GetProcessOptions().Count()) { return 107; }
      StepLength *= 10d / machine.GetProcessOptions().Count();
      return 0;
    } // ApplyStepLength

    /// <summary>
    /// Scrittura delle coordinate nella riga di output
    /// </summary>
    internal override void WriteOutputRow(MachineProfile machine, RowMxPezzoOut row)
    {
      // The tool is looked up again by ToolCode and its slot by channel, so ValidateAndApply must
      // already have matched them.
      ToolPass pass = machine.FindSegmentToolByKind(ToolCode);
      TrackSlot slot = machine.FindSegmentNode(pass.GetChannelNumber());
      double feed = machine.GetDefaultFeed(FeedIndex, row.Faccia, pass);
      CAD_PNT3D anchor = ComputeAnchorPoint(machine, slot, pass);
      row.QPointX = anchor.x;
      row.QPointY = anchor.y;
      row.QPointZ = anchor.z;
      row.QAngleA = pass.GetRotation(Face) + AngleA + pass.GetCorrectorV();
      // Brings the summed angle into [0, 360). For example, rotation 270 + AngleA 120 = 390
      // becomes 30.
      while (row.QAngleA >= 360d) { row.QAngleA -= 360d; }
      while (row.QAngleA < 0d) { row.QAngleA += 360d; }
      row.QAngleB = AngleB + pass.GetCorrectorU();
      row.IVectorX = VersorI.X;
      row.IVectorY = VersorI.Y;
      row.IVectorZ = VersorI.Z;
      row.JVectorX = VersorJ.X;
      row.JVectorY = VersorJ.Y;
      row.JVectorZ = VersorJ.Z;
      row.KVectorX = VersorK.X;
      row.KVectorY = VersorK.Y;
      row.KVectorZ = VersorK.Z;
      CAD_PNT3D origin = ToMachinePoint(StartPoint.x, StartPoint.y, 0d);
      // Columns 5 to 10 hold the low and high corners relative to the start at z 0, in thousandths
      // and rounded by Convert.ToInt32. For example, 12.3456 becomes 12346; values outside the int
      // range throw.
      row.ColTn[5] = Convert.ToInt32((LowCorner.x - origin.x) * 1000d);
      row.ColTn[6] = Convert.ToInt32((HighCorner.x - origin.x) * 1000d);
      row.ColTn[7] = Convert.ToInt32((LowCorner.y - origin.y) * 1000d);
      row.ColTn[8] = Convert.ToInt32((HighCorner.y - origin.y) * 1000d);
      row.ColTn[9] = Convert.ToInt32((LowCorner.z - origin.z) * 1000d);
      row.ColTn[10] = Convert.ToInt32((HighCorner.z - origin.z) * 1000d);
      // The default feed is stored negated.
      row.GenericDouble1 = -feed;
      row.QWorkLength = StartPoint.z;
    } // WriteOutputRow

    internal override void WriteOutputDepth(MachineProfile machine, RowMxPezzoOut row)
    {
      ToolPass pass = machine.FindSegmentToolByKind(ToolCode);
      row.QRunLength = StepLength;
      row.VWorkLength = GetWorkDepth(machine, pass);
    } // WriteOutputDepth

    internal override double ComputeTopZ(MachineProfile machine, TrackSlot slot, ToolPass pass)
    {
      // Height above the start: the larger of side radius and half the blade diameter, plus the
      // default feed. Only z of the offset machine point is returned.
      double z = Math.Max(pass.GetRadiusSide(), pass.GetDepth(Face) / 2d) + machine.GetDefaultFeed(FeedIndex, Face, pass);
      CAD_PNT3D point = ToMachinePoint(StartPoint.x, StartPoint.y, z);
      point.PntAdd(ComputeOffsetPoint(slot, pass));
      return point.z;
    } // ComputeTopZ

    internal override CAD_PNT3D ComputeAnchorPoint(MachineProfile machine, TrackSlot slot, ToolPass pass)
    {
      // Like ComputeTopZ but always half the diameter plus feed, and it returns the whole point;
      // WriteOutputRow writes it as the Q point.
      double z = pass.GetDepth(Face) / 2d + machine.GetDefaultFeed(FeedIndex, Face, pass);
      CAD_PNT3D point = ToMachinePoint(StartPoint.x, StartPoint.y, z);
      point.PntAdd(ComputeOffsetPoint(slot, pass));
      return point;
    } // ComputeAnchorPoint

    internal override CAD_PNT3D ComputeStartPoint(TrackSlot slot, ToolPass pass)
    {
      // Unlike the anchor, this starts from the cut's own z and adds no feed.
      double z = StartPoint.z;
      z += pass.GetDepth(Face) / 2d;
      CAD_PNT3D point = ToMachinePoint(StartPoint.x, StartPoint.y, z);
      point.PntAdd(ComputeOffsetPoint(slot, pass));
      return point;
    } // ComputeStartPoint

    internal override CAD_PNT3D ComputeOppositePoint(MachineProfile machine, TrackSlot slot, ToolPass pass)
    {
      double z = pass.GetDepth(Face) / 2d + machine.GetDefaultFeed(FeedIndex, Face, pass);
      // Same height as the anchor but taken at the first segment's end point, the other end of the
      // cut.
      double x = Segments[0].EndPoint.x;
      double y = Segments[0].EndPoint.y;
      CAD_PNT3D point = ToMachinePoint(x, y, z);
      point.PntAdd(ComputeOffsetPoint(slot, pass));
      return point;
    } // ComputeOppositePoint

    internal override CAD_PNT3D ComputeOffsetPoint(TrackSlot slot, ToolPass pass)
    {
      double rotation = Angle.DegreesToRadian(pass.GetRotation(Face));
      CAD_PNT3D offset;
      offset = default(CAD_PNT3D);
      // Steps a distance equal to the captured angle value plus half the first depth along the
      // face rotation, with y negated. For example, rotation 90 and 50 + 2 give x ≈ 0 and y = −52.
      // The slot and tool offsets are added after; z starts at 0.
      offset.x = (pass.GetCapturedAngleA() + pass.GetFirstDepth() / 2d) * Math.Cos(rotation);
      offset.y = -(pass.GetCapturedAngleA() + pass.GetFirstDepth() / 2d) * Math.Sin(rotation);
      offset.x += slot.OffsetX + pass.OffsetX;
      offset.y += slot.OffsetY + pass.OffsetY;
      offset.z += slot.OffsetZ + pass.OffsetZ;
      return offset;
    } // ComputeOffsetPoint

    /// <summary>
    /// Specchiatura del taglio per le facce anteriore e posteriore
    /// </summary>
    internal override bool MirrorFaces(OptimizationJob job)
    {
      // Front face: x is reflected about the board width, with start and end exchanged. For
      // example, width 1000, start 100 and end 300 become 700 and 900. Min and max are exchanged
      // the same way so min stays the smaller.
      if (job.GetHasFrontFace())
      {
        MirrorFlag = 1 - MirrorFlag;
        double swapX = job.GetBoardWidth() - StartPoint.x;
        StartPoint.x = job.GetBoardWidth() - Segments[0].EndPoint.x;
        Segments[0].EndPoint.x = swapX;
        double minX = job.GetBoardWidth() - MinPoint.x;
        MinPoint.x = job.GetBoardWidth() - MaxPoint.x;
        MaxPoint.x = minX;
        if (IsAlignedX())
        {
          // Only sides 1 and 2 swap; any other value is kept.
          if (CompensationSide == 1) { CompensationSide = 2; }
          else if (CompensationSide == 2) { CompensationSide = 1; }
        }
        else if (IsUnaligned())
        {
          // For an unaligned cut the angle is negated and the y ends swapped.
          AngleA *= -1d;
          swapX = StartPoint.y;
          StartPoint.y = Segments[0].EndPoint.y;
          Segments[0].EndPoint.y = swapX;
        }
      }
      // Back face: the same reflection in y about the board height. It can follow the front-face
      // step in the same call.
      if (job.GetHasBackFace())
      {
        double swapY = job.GetBoardHeight() - StartPoint.y;
        StartPoint.y = job.GetBoardHeight() - Segments[0].EndPoint.y;
        Segments[0].EndPoint.y = swapY;
        double minY = job.GetBoardHeight() - MinPoint.y;
        MinPoint.y = job.GetBoardHeight() - MaxPoint.y;
        MaxPoint.y = minY;
        if (IsAlignedY())
        {
          if (CompensationSide == 1) { CompensationSide = 2; }
          else if (CompensationSide == 2) { CompensationSide = 1; }
        }
        else if (IsUnaligned())
        {
          // An unaligned cut takes 180 − AngleA here and swaps its x ends.
          AngleA = 180d - AngleA;
          swapY = StartPoint.x;
          StartPoint.x = Segments[0].EndPoint.x;
          Segments[0].EndPoint.x = swapY;
        }
      }
      // Every path returns true.
      return true;
    } // MirrorFaces

    internal override void RotateNinety(OptimizationJob job, int index)
    {
      // Acts only when TurnFlag differs from the checksum at index. Toggling TurnFlag makes a
      // repeat call with the same checksum do nothing.
      if (job.GetChecksums()[index] != TurnFlag)
      {
        TurnFlag = 1 - TurnFlag;
        switch (Face)
        {
          // Faces 1 and 2 trade places; other faces are kept.
          case 1:
            Face = 2;
            break;
          case 2:
            Face = 1;
            break;
        }
        if (IsAlignedY())
        {
          if (CompensationSide == 1) { CompensationSide = 2; }
          else if (CompensationSide == 2) { CompensationSide = 1; }
        }
        MirrorFlag = 1 - MirrorFlag;
        // The reference point is reflected in x about PieceLength and in z about PieceThickness,
        // AngleA becomes 180 − AngleA, AngleB flips sign, and the base Rotate(180d) follows.
        ReferencePoint.x = PieceLength - ReferencePoint.x;
        ReferencePoint.z = PieceThickness - ReferencePoint.z;
        AngleA = 180d - AngleA;
        AngleB *= -1d;
        Rotate(180d);
      }
    } // RotateNinety

    internal override bool IsRightAngled(ToolPass pass)
    {
      double rotation = pass.GetRotation(Face);
      double angle = AngleA;
      // Only values of 180 or more are reduced, so negative angles stay as they are. For example,
      // rotation 270 reduces to 90 and then 0, which matches AngleA 0; rotation 30 gives 60, which
      // matches AngleA 240.
      while (rotation >= 180d) { rotation -= 180d; }
      while (angle >= 180d) { angle -= 180d; }
      rotation = 90d - rotation;
      return Math.Abs(rotation - angle) < 0.001;
    } // IsRightAngled

    internal override int CheckCollision(MachineProfile machine, ToolPass pass, OptimizationJob job)
    {
      double angle = Angle.DegreesToRadian(AngleA);
      // The same y extent as in CheckClearance. Code 162 is returned when a Y-aligned cut's lowest
      // reach is still above LimitY.
      double extent = Math.Abs(ChordHalfLength * Math.Sin(angle)) + Math.Abs(pass.GetFirstDepth() / 2d * Math.Cos(angle));
      if (IsAlignedY() && MinPoint.y - extent > LimitY) { return 162; }
      return 0;
    } // CheckCollision

    private int CheckDepth(ToolPass pass)
    {
      // The allowed depth is the face feed value, or half the diameter when that is 0, capped at
      // half the diameter minus the side radius. For example, diameter 300, side radius 20 and
      // feed 0 give min(150, 130) = 130, so MinPoint.z −140 returns 119.
      double maxDepth = pass.GetFeedValue(Face);
      if (maxDepth == 0d) { maxDepth = pass.GetDepth(Face) / 2d; }
      maxDepth = Math.Min(maxDepth, pass.GetDepth(Face) / 2d - pass.GetRadiusSide());
      if (maxDepth > pass.GetDepth(Face) / 2d) { return 152; }
      if (DepthMode == 1)
      {
        if (FixedDepth > StartPoint.z) { return 198; }
        MinPoint.z = FixedDepth;
      }
      // Depth is −MinPoint.z and must be positive (156).
      if (-MinPoint.z <= 0d) { return 156; }
      if (-MinPoint.z > maxDepth) { return 119; }
      return 0;
    } // CheckDepth

    private void ApplyDepthShift(ToolPass pass)
    {
      // Only a positive depth, meaning a start z below 0 or a negative FixedDepth, changes
      // anything.
      double depth = -StartPoint.z;
      if (DepthMode == 1) { depth = -FixedDepth; }
      if (depth > 0d)
      {
        double angle = Angle.DegreesToRadian(AngleA);
        double radius = pass.GetDepth(Face) / 2d;
        ChordHalfLength = Math.Sqrt(Math.Pow(radius, 2d) - Math.Pow(radius - depth, 2d));
        double dx = ChordHalfLength * Math.Cos(angle);
        double dy = ChordHalfLength * Math.Sin(angle);
        // With ShiftMode 1 the start moves forward and the end backward along AngleA by the chord
        // half. For example, AngleA 0, chord 60, start 100 and end 500 give 160 and 440. The
        // bounds below are rebuilt in either mode.
        if (ShiftMode == 1)
        {
          StartPoint.x += dx;
          StartPoint.y += dy;
          Segments[0].EndPoint.x -= dx;
          Segments[0].EndPoint.y -= dy;
        }
        MinPoint.x = Math.Min(StartPoint.x, Segments[0].EndPoint.x);
        MaxPoint.x = Math.Max(StartPoint.x, Segments[0].EndPoint.x);
        MinPoint.y = Math.Min(StartPoint.y, Segments[0].EndPoint.y);
        MaxPoint.y = Math.Max(StartPoint.y, Segments[0].EndPoint.y);
      }
    } // ApplyDepthShift

    private int OrientByRotation(MachineProfile machine, ToolPass pass)
    {
      double swap = 0d;
      double angle = AngleA;
      // Sub-work 51 and 54 set face rotation to +90 or −90 depending on whether cutter settings
      // are enabled; sub-work 52 sets it to 0. All three set a stock allowance of 90 on the shared
      // tool pass.
      if (pass.GetSubWorkCode() == 51 || pass.GetSubWorkCode() == 54)
      {
        pass.SetStockAllowance(90d);
        if (machine.GetCutterSettings().IsEnabled())
        {
          pass.SetRotation(90d, Face);
        }
        else
        {
          pass.SetRotation(-90d, Face);
        }
      }
      else if (pass.GetSubWorkCode() == 52)
      {
        pass.SetStockAllowance(90d);
        pass.SetRotation(0d, Face);
      }
      // Turns a further ±90 by slice flags and wraps into [0, 360). The ends are swapped unless
      // the result equals AngleA exactly. For example, code 52 with flags 0 gives 90: AngleA 90
      // keeps the order and 270 reverses it.
      double rotation = pass.GetRotation(Face);
      if (pass.GetSliceFlags() == 0)
      {
        rotation += 90d;
      }
      else
      {
        rotation -= 90d;
      }
      while (rotation < 0d) { rotation += 360d; }
      while (rotation >= 360d) { rotation -= 360d; }
      if (rotation != angle)
      {
        swap = StartPoint.x;
        StartPoint.x = Segments[0].EndPoint.x;
        Segments[0].EndPoint.x = swap;
        swap = StartPoint.y;
        StartPoint.y = Segments[0].EndPoint.y;
        Segments[0].EndPoint.y = swap;
      }
      return 0;
    } // OrientByRotation

    private void ApplyCompensation(ToolPass pass)
    {
      // Moves both ends across the cut by half the first depth. Side 1 moves by (−sin, +cos) of
      // AngleA and side 2 the opposite way. For example, AngleA 0 and first depth 4 give y + 2 for
      // side 1. Other sides do not move, but the bounds are still rebuilt.
      double angle = Angle.DegreesToRadian(AngleA);
      double radius = pass.GetFirstDepth() / 2d;
      double dx = radius * Math.Sin(angle);
      double dy = radius * Math.Cos(angle);
      if (CompensationSide == 1)
      {
        StartPoint.x -= dx;
        StartPoint.y += dy;
        Segments[0].EndPoint.x -= dx;
        Segments[0].EndPoint.y += dy;
      }
      else if (CompensationSide == 2)
      {
        StartPoint.x += dx;
        StartPoint.y -= dy;
        Segments[0].EndPoint.x += dx;
        Segments[0].EndPoint.y -= dy;
      }
      MinPoint.x = Math.Min(StartPoint.x, Segments[0].EndPoint.x);
      MaxPoint.x = Math.Max(StartPoint.x, Segments[0].EndPoint.x);
      MinPoint.y = Math.Min(StartPoint.y, Segments[0].EndPoint.y);
      MaxPoint.y = Math.Max(StartPoint.y, Segments[0].EndPoint.y);
    } // ApplyCompensation

    private void UpdateAlignment()
    {
      AlignmentCode = 50;
      if (Math.Abs(StartPoint.x - Segments[0].EndPoint.x) < 0.001)
      {
        AlignmentCode = 52;
        return;
      }
      if (Math.Abs(StartPoint.y - Segments[0].EndPoint.y) < 0.001)
      {
        AlignmentCode = 51;
      }
    } // UpdateAlignment

    private int ValidateToolKind(MachineProfile machine, ToolPass pass)
    {
      // Work code must be 3 and sub-work 51, 52 or 54 (103). Then sub-work 54 accepts alignment
      // 51, and otherwise sub-work must equal AlignmentCode. For example, 51 with 51 passes, but
      // 54 with 52 returns 103.
      if (pass.GetWorkCode() != 3) { return 103; }
      if (pass.GetSubWorkCode() != 51 && pass.GetSubWorkCode() != 52 && pass.GetSubWorkCode() != 54) { return 103; }
      if (IsUnaligned()) { return 114; }
      if (machine.IsSmallMachineType() && IsAlignedX()) { return 114; }
      if (pass.GetSubWorkCode() == 54 && AlignmentCode == 51) { return 0; }
      if (pass.GetSubWorkCode() == AlignmentCode) { return 0; }
      return 103;
    } // ValidateToolKind

    /// <summary>
    /// Ordinamento per faccia, X e Y
    /// </summary>
    internal class PieceComparer : IComparer<CutPiece>
    {
      /// <summary>
      /// Orders pieces by ascending face, then start x, then start y. Coordinates within 0.001
      /// count as equal, and for example a start x of 100.0005 ties with 100.
      /// </summary>
      int IComparer<CutPiece>.Compare(CutPiece a, CutPiece b)
      {
        int result = 0;
        if (a.Face == b.Face)
        {
          if (Math.Abs(a.StartPoint.x - b.StartPoint.x) < 0.001)
          {
            if (Math.Abs(a.StartPoint.y - b.StartPoint.y) < 0.001)
            {
              result = 0;
            }
            else if (a.StartPoint.y > b.StartPoint.y)
            {
              result = 1;
            }
            else
            {
              result = -1;
            }
          }
          else if (a.StartPoint.x > b.StartPoint.x)
          {
            result = 1;
          }
          else
          {
            result = -1;
          }
        }
        else if (a.Face > b.Face)
        {
          result = 1;
        }
        else
        {
          result = -1;
        }
        return result;
      } // Compare
    } // internal class PieceComparer : IComparer<CutPiece>
  } // internal class CutPiece : OperationBase
} // namespace CuttingPieces
