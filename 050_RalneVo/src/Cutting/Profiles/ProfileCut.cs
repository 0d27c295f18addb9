/*
 * Models one profile cut and turns it into machine data. ValidateCut runs first. It checks the cut
 * against the planner's tool and machine data, and fills in spindle, channel and alignment. It may
 * flip or mirror the cut for the job and scales StepLength, returning zero or the first positive
 * error code. The geometry helpers map the start or last end point to machine coordinates and add
 * the slot and tool offsets from ComputeOffsetPoint. WriteOutputRow and WriteOutputDepth copy the
 * results into an output row. They read AlignmentCode and StepLength as validation left them, so
 * validation must come first.
 */
namespace Cutting.Profiles
{
    using App.Optimization;
    using App.Planning;
    using App.Startup;
    using OperationModel;
    using CadBeamGeometry;
    using ChannelGroups;
    using Machining;
    using Machining2;
    using PackedResources;
    using Pieces;
    using Technology;
    using Tracks;
    using RalneVo.CadGeos.v2;
    using RalneVo.OptiK2.v35;
    using RalneVo.TorriNia;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class ProfileCut : OperationBase
    {
        /// <summary>
        /// Picks special cases in ValidateCut: which cuts skip mirroring, and which error is
        /// returned when no tool matches for jobs with added items. Clone copies it as a plain enum
        /// value.
        /// </summary>
        internal TipoProfiloSpec ProfileSpec;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProfileCut()
        {
            Bootstrapper.Prepare();
        }

        internal ProfileCut(OptimizationJob job, List<ConfigRecord> records, int index) : base(job, records, index)
        {
            Bootstrapper.Prepare();
        }

        /// <summary>
        /// Acts only on small machine types and on faces other than 4 and 6. Each segment is
        /// replaced by the pieces its Subdivide returns. Each call is given the previous segment's
        /// end point, or StartPoint for the first, so the rebuilt chain stays continuous.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RebuildPoints(MachineProfile machine, ToolPass toolPass, RowMxPezzoOut output)
        {
            bool rebuild = true;
            if (machine.IsSmallMachineType() == false) return;
            if(Face == 4 || Face == 6) return;
            if (Code == 1) rebuild = true;
            if (rebuild)
            {
                List<PathSegment> rowKor2 = new List<PathSegment>();
                // A fresh point, so moving it along the chain below leaves StartPoint itself
                // unchanged.
                Point3D FirstPnt = new Point3D(StartPoint.x, StartPoint.y, StartPoint.z);
                foreach (PathSegment pieceKor in this.Segments)
                {
                    foreach (PathSegment tmpKor in pieceKor.Subdivide(FirstPnt))
                    {
                        rowKor2.Add(tmpKor);
                    }
                    FirstPnt.X = pieceKor.EndPoint.x;
                    FirstPnt.Y = pieceKor.EndPoint.y;
                    FirstPnt.Z = pieceKor.EndPoint.z;
                }
                // The segment list is rebuilt only after the whole pass, so the enumeration above
                // never sees its own output.
                this.Segments.Clear();
                foreach (PathSegment tmpKor2 in rowKor2)
                {
                    this.Segments.Add(tmpKor2);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProfileCut Clone()
        {
            ProfileCut copy = new ProfileCut();
            copy.Code = Code;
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
            foreach (PathSegment TmpKor in this.Segments)
            {
                copy.Segments.Add(TmpKor.Duplicate());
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
            // Array.Copy writes into the array the new cut already holds. That array must be at
            // least ExtraData.Length long, or the call throws.
            Array.Copy(ExtraData, copy.ExtraData, ExtraData.Length);
            copy.AlignmentCode = AlignmentCode;
            copy.ProfileSpec = this.ProfileSpec;
            copy.WorkWidth = WorkWidth;
            copy.StepLength = StepLength;

            copy.ReferencePoint.PntSet(ReferencePoint.x, ReferencePoint.y, ReferencePoint.z);
            copy.StartPoint.PntSet(StartPoint.x, StartPoint.y, StartPoint.z);
            copy.MinPoint.PntSet(MinPoint.x, MinPoint.y, MinPoint.z);
            copy.MaxPoint.PntSet(MaxPoint.x, MaxPoint.y, MaxPoint.z);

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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double ResolveDimension(MachineProfile machine, ToolPass toolPass, double reference)
        {
            double value = toolPass.GetFeedRate();
            if (value <= 0.0) value = machine.GetInsertedArcVelocity();
            if (value <= 0.0) value = (reference * machine.GetRallInPercent()) / 100.0;
            if (value <= 0.0) value = 1.0;
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsWithinLimit(MachineProfile machine, ToolPass toolPass)
        {
            if (machine.IsSmallMachineType() == false) return false;
            if (this.Face == 3) return true;
            double margin = (this.Segments.Count > 0) ? 10 : 0.0;
            double width = toolPass.GetDepth(this.Face);
            if (machine.GetRouterSettings().FloorLevel() == 0) width = Math.Max(width, machine.GetRouterSettings().PeakLevel());
            CAD_PNT3D punto = this.ToMachinePoint(this.StartPoint.x, this.StartPoint.y, this.StartPoint.z);
            // Face 5 compares the bare y, without subtracting any tool width.
            if (this.Face == 5) return (punto.y <= (machine.GetCutPasses()[0].StepValue() + margin));
            // For faces 4 and 6 this replaces the earlier width, including any router peak level
            // taken above.
            if (this.Face == 4 || this.Face == 6) if (toolPass != null) width = Math.Max(toolPass.GetDepth(this.Face), toolPass.GetRadiusBack());
            width = Math.Max(width, toolPass.GetPeakValue());
            width /= 2.0;
            return ((punto.y - width) <= (machine.GetCutPasses()[0].StepValue() + margin));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsWithinLimitFromLast(MachineProfile machine, ToolPass toolPass)
        {
            if (machine.IsSmallMachineType() == false) return false;
            if (this.Face == 3) return true;
            PathSegment TmpKor;
            TmpKor =null;
            double feed = machine.GetDefaultFeed(this.FeedIndex, this.Face, toolPass);
            double width = toolPass.GetDepth(this.Face);
            if (machine.GetRouterSettings().FloorLevel() == 0) width = Math.Max(width, machine.GetRouterSettings().PeakLevel());
            CAD_PNT3D punto = this.ToMachinePoint(this.StartPoint.x, this.StartPoint.y, feed);
            if (this.Segments.Count > 0)
            {
                TmpKor = this.Segments[this.Segments.Count - 1];
                punto = this.ToMachinePoint(TmpKor.EndPoint.x, TmpKor.EndPoint.y, TmpKor.EndPoint.z);
            }
            if (this.Face == 5) return (punto.y <= machine.GetCutPasses()[0].StepValue());
            if (this.Face == 4 || this.Face == 6)
            {
                if (toolPass != null) width = Math.Max(toolPass.GetDepth(this.Face), toolPass.GetRadiusBack());
            }
            width = Math.Max(width, toolPass.GetPeakValue());
            width /= 2.0;
            return ((punto.y - width) <= machine.GetCutPasses()[0].StepValue());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int ValidateCut(OptimizationJob job, ToolpathPlanner planner, TechnologyLoader technology)
        {
            int result = 0;
            MachineProfile fromPieceKor = null;
            ChannelGroup TmpKor = null;
            ToolPass profSpecData = null;
            if (this.Face == 3 || this.SideIndex > 6) return 189;
            // Face 2 is allowed only when drilling is enabled on the first operation. The job's
            // checksums are then computed, and RotateNinety may flip the cut onto face 1.
            if (this.Face == 2)
            {
                if (planner.Operations()[0].IsDrillEnabled() == true)
                {
                    if (job.HasAddedItems() == true) return 191;
                    if (job.HasSingleLot() == true) return 221;
                    job.ComputeChecksums(planner, 1);
                    RotateNinety(job, 0);
                }
                else
                {
                    return 189;
                }
            }
            if (this.FeedIndex == 91) return 114;
            // Looks up the tool by the cut's ToolCode. The spindle and channel numbers it returns
            // are used below as one-based indexes.
            profSpecData = planner.FindFirstAltTool(this.ToolCode);
            if (profSpecData == null)
            {
                if ((job.HasAddedItems() == true) && (ProfileSpec == TipoProfiloSpec.PROF_SPEC_TAGLIO_INTEST)) return 188;
                return 105;
            }
            this.SpindleNumber = profSpecData.GetSpindleNumber();
            this.ChannelNumber = profSpecData.GetChannelNumber();
            if (this.SpindleNumber > planner.Operations().Count) return 126;
            // The spindle picks the machine operation, and the channel then picks a group and an
            // item within it.
            fromPieceKor = planner.Operations()[this.SpindleNumber - 1];
            TmpKor = fromPieceKor.FindSegmentContaining(this.ChannelNumber);
            if (TmpKor == null) return 127;
            if (this.ChannelNumber > TmpKor.Items().Count) return 127;
            if (TmpKor.Items()[this.ChannelNumber - 1].IsActive() == false) return 118;
            // Only relative spindles 1 and 2 pass.
            if (profSpecData.GetRelativeSpindle() <= 0 || profSpecData.GetRelativeSpindle() > 2) return 179;
            result = CheckWorkCode(profSpecData);
            if (result > 0) return result;
            this.AlignmentCode = profSpecData.GetSubWorkCode();
            // Unless the sub work code is 124, ToolCode must have four digits, from 1000 to 9999.
            if (profSpecData.GetSubWorkCode() != 124)
            {
                if (this.ToolCode < 1000 || this.ToolCode > 9999) return 116;
            }
            if (profSpecData.GetSubWorkCode() == 110)
            {
                this.StartPoint.z -= profSpecData.GetRootValue();
                foreach (PathSegment Kor in this.Segments)
                {
                    Kor.EndPoint.z -= profSpecData.GetRootValue();
                    Kor.CenterPoint.z -= profSpecData.GetRootValue();
                    Kor.StartPoint.z -= profSpecData.GetRootValue();
                }
            }
            // Mirroring for the job depends on machine type. On small machines two ProfileSpec
            // values skip it; on others three do. Skipped cuts get MirrorFlag cleared.
            if(fromPieceKor.IsSmallMachineType())
            {
                if (ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO2 || ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1)
                {
                    this.MirrorFlag = 0;
                }
                else
                {
                    MirrorFaces(job);
                }
            }
            else
            {
                if (ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1 ||
                    ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO2 ||
                    ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO3)
                {
                    this.MirrorFlag = 0;
                }
                else
                {
                    MirrorFaces(job);
                }
            }
            // The tool must allow this face. Which error comes back depends on whether the job has
            // a front or back face.
            if (profSpecData.IsBitSet(this.Face) == false)
            {
                if (job.GetHasFrontFace() == true || job.GetHasBackFace() == true) return 220;
                return 101;
            }
            // Checked after mirroring, so a cut that ended up on face 6, or any cut in a job with
            // added items, leaves with MirrorFlag 0.
            if (Face == 6) this.MirrorFlag = 0;
            if (job.HasAddedItems() == true) this.MirrorFlag = 0;
            if (profSpecData.GetDepth(this.Face) <= 0.0) return 104;
            // A tilted cut (nonzero AngleB) needs positive tool radii unless the sub work code is
            // 133. The front radius is needed for faces 3, 5 and above 6, the back radius for 4, 6
            // and above 6, and the side radius always.
            if (this.AngleB != 0.0 && profSpecData.GetSubWorkCode() != 133)
            {
                if (this.Face == 3 || this.Face == 5 || this.Face > 6)
                {
                    if (profSpecData.GetRadiusFront() <= 0.0) return 195;
                }
                if (this.Face == 4 || this.Face == 6 || this.Face > 6)
                {
                    if (profSpecData.GetRadiusBack() <= 0.0) return 196;
                }
                if (profSpecData.GetRadiusSide() <= 0.0) return 197;
            }
            // Off face 1, AngleA must be exactly 0, 90, 180 or 270. There is no tolerance.
            if (this.Face != 1 && this.AngleA != 0.0 && this.AngleA != 90.0 && this.AngleA != 180.0 && this.AngleA != 270.0) return 165;
            result = CheckRunValue(fromPieceKor, profSpecData);
            if (result > 0) return result;
            return 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void WriteOutputRow(MachineProfile machine, RowMxPezzoOut output)
        {
            ToolPass toolPass = machine.FindSegmentToolByKind(this.ToolCode);
            TrackSlot slot = machine.FindSegmentNode(toolPass.GetChannelNumber());
            double feedFirstFace = machine.GetDefaultFeed(this.FeedIndex, 1, toolPass);
            double feedFace = machine.GetDefaultFeed(this.FeedIndex, output.Faccia, toolPass);
            double halfWidth = 0.0;
            CAD_PNT3D dNext = this.ComputeAnchorPoint(machine, slot, toolPass);
            output.QPointX = dNext.x;
            output.QPointY = dNext.y;
            output.QPointZ = dNext.z;
            output.GenericDouble2 = dNext.z;
            // Above face 2, Z becomes the offset height plus margin, half the tool's width and the
            // first-face feed. It is capped at the slot's maximum end bound.
            if (output.Faccia > 2)
            {
                halfWidth = Math.Max(toolPass.GetRadiusSide(), toolPass.GetDepth(this.Face) / 2.0);
                output.QPointZ = this.ComputeOffsetPoint(slot, toolPass).z + (this.MarginZ + halfWidth + feedFirstFace);
                output.QPointZ = Math.Min(output.QPointZ, slot.EndBounds.MaxValue);
            }
            // Normalised into [0, 360). Example: rotation 270 + AngleA 120 + corrector 0 = 390,
            // which becomes 30.
            output.QAngleA = toolPass.GetRotation(this.Face) + this.AngleA + toolPass.GetCorrectorV();
            while (output.QAngleA >= 360.0) output.QAngleA -= 360.0;
            while (output.QAngleA < 0.0) output.QAngleA += 360.0;
            output.QAngleB = toolPass.GetTiltAngle() + this.AngleB + toolPass.GetCorrectorU();
            output.IVectorX = this.VersorI.X;
            output.IVectorY = this.VersorI.Y;
            output.IVectorZ = this.VersorI.Z;
            output.JVectorX = this.VersorJ.X;
            output.JVectorY = this.VersorJ.Y;
            output.JVectorZ = this.VersorJ.Z;
            output.KVectorX = this.VersorK.X;
            output.KVectorY = this.VersorK.Y;
            output.KVectorZ = this.VersorK.Z;
            CAD_PNT3D pEp = this.ToMachinePoint(this.StartPoint.x, this.StartPoint.y, 0.0);
            // Box corners relative to the start point, scaled by 1000. Convert.ToInt32 rounds to
            // the nearest integer and throws when the result is out of int range. Example: low x
            // 12.3456 against start x 10 gives 2345.6, stored as 2346.
            output.ColTn[5] = Convert.ToInt32((double)((this.LowCorner.x - pEp.x) * 1000.0));
            output.ColTn[6] = Convert.ToInt32((double)((this.HighCorner.x - pEp.x) * 1000.0));
            output.ColTn[7] = Convert.ToInt32((double)((this.LowCorner.y - pEp.y) * 1000.0));
            output.ColTn[8] = Convert.ToInt32((double)((this.HighCorner.y - pEp.y) * 1000.0));
            output.ColTn[9] = Convert.ToInt32((double)((this.LowCorner.z - pEp.z) * 1000.0));
            output.ColTn[10] = Convert.ToInt32((double)((this.HighCorner.z - pEp.z) * 1000.0));
            output.GenericDouble1 = -feedFace;
            output.QWorkLength = this.StartPoint.z;
            // A positive start Z is moved into GenericDouble1 and the work length set to 0.
            // Example: feed 5 and z 2 give -3.
            if (this.StartPoint.z > 0)
            {
                output.QWorkLength = 0;
                output.GenericDouble1 += this.StartPoint.z;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void WriteOutputDepth(MachineProfile machine, RowMxPezzoOut output)
        {
            ToolPass toolPass = machine.FindSegmentToolByKind(this.ToolCode);
            TrackSlot slot = machine.FindSegmentNode(toolPass.GetChannelNumber());
            // StepLength here is the value already scaled and signed by CheckRunValue during
            // validation.
            output.QRunLength = this.StepLength;
            output.VWorkLength = this.GetWorkDepth(machine, toolPass);
            output.VRelief = this.GetSpindleSpeed(machine, toolPass);
            output.VRunLength = this.GetRunValue(machine, toolPass);
        } // __n7d17edde6c8460e6425be35a

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override double ComputeTopZ(MachineProfile machine, TrackSlot slot, ToolPass toolPass)
        {
            double height = 0.0;
            double feed = machine.GetDefaultFeed(this.FeedIndex, 1, toolPass);
            height = this.PieceThickness + machine.GetDefaultFeed(this.FeedIndex, 1, toolPass);
            double halfWidth = Math.Max(toolPass.GetDepth(this.Face), toolPass.GetPeakValue()) / 2.0;
            double tilt = Math.Abs(Angle.DegreesToRadian(this.AngleB));
            height += Math.Max(toolPass.GetRadiusSide(), (toolPass.GetEndPosition(this.Face) * Math.Cos(tilt)) + (halfWidth * Math.Sin(tilt)));
            return this.ComputeOffsetPoint(slot, toolPass).z + height;
        } // __n2b35d18c01413146dacb39e9

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeAnchorPoint(MachineProfile machine, TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D origin;
            // Z is built only from tool values and the face feed, so StartPoint.z has no effect
            // here. ComputeStartPoint, by contrast, includes StartPoint.z and leaves out the feed.
            double z = toolPass.GetCapturedAngleA() + toolPass.GetEndPosition(this.Face) + machine.GetDefaultFeed(this.FeedIndex, this.Face, toolPass);
            origin = this.ToMachinePoint(this.StartPoint.x, this.StartPoint.y, z);
            origin.PntAdd(this.ComputeOffsetPoint(slot, toolPass));
            return origin;
        } // ComputeOrigin

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeStartPoint(TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D anchor;
            double z = this.StartPoint.z + toolPass.GetCapturedAngleA() + toolPass.GetEndPosition(this.Face);
            anchor = this.ToMachinePoint(this.StartPoint.x, this.StartPoint.y, z);
            anchor.PntAdd(this.ComputeOffsetPoint(slot, toolPass));
            return anchor;
        } // ComputeAnchor

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeOppositePoint(MachineProfile machine, TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D start;
            double feed = machine.GetDefaultFeed(this.FeedIndex, this.Face, toolPass);
            double startX = this.StartPoint.x;
            double startY = this.StartPoint.y;
            double startZ = toolPass.GetCapturedAngleA() + toolPass.GetEndPosition(this.Face) + feed;
            // With segments present, x and y come from the last segment's end. Z is still built
            // from tool values.
            if (this.Segments.Count > 0)
            {
                startX = this.Segments[this.Segments.Count - 1].EndPoint.x;
                startY = this.Segments[this.Segments.Count - 1].EndPoint.y;
            }
            start = this.ToMachinePoint(startX, startY, startZ);
            start.PntAdd(this.ComputeOffsetPoint(slot, toolPass));
            return start;
        } // ComputeStartPoint

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeOffsetPoint(TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D offset;
            offset = new CAD_PNT3D();
            double offsetX = toolPass.GetAngleA(this.Face);
            double offsetY = toolPass.GetAngleB(this.Face);
            double offsetZ = toolPass.GetAngleC(this.Face);
            if (this.AlignmentCode == 131)
            {
                if (offsetY < 0.0) offsetY -= (toolPass.GetDepth(this.Face) / 2.0);
                if (offsetY > 0.0) offsetY += (toolPass.GetDepth(this.Face) / 2.0);
            }
            if (this.AlignmentCode == 132)
            {
                if (offsetX < 0.0) offsetX -= (toolPass.GetDepth(this.Face) / 2.0);
                if (offsetX > 0.0) offsetX += (toolPass.GetDepth(this.Face) / 2.0);
            }
            if (this.AlignmentCode == 133) offsetZ += toolPass.GetDepth(this.Face) / 2.0;
            offset.x = slot.OffsetX + toolPass.OffsetX + offsetX;
            offset.y = slot.OffsetY + toolPass.OffsetY + offsetY;
            offset.z = slot.OffsetZ + toolPass.OffsetZ + offsetZ;
            return offset;
        } // ComputeOffset

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool MirrorFaces(OptimizationJob job)
        {
            bool result = true;

            if (job.GetHasFrontFace() == true)
            {
                this.ReferencePoint.x = this.PieceLength - this.ReferencePoint.x;
                this.VersorI.X *= -1.0;
                this.VersorJ.X *= -1.0;
                this.VersorK.X *= -1.0;
                this.AngleA = 180.0 - this.AngleA;
                // Machine points are refreshed right after each mirror, so later steps see the new
                // reference point and versors.
                this.UpdateMachinePoints();
                this.MirrorFlag = 1 - this.MirrorFlag;
                if (Face == 4)
                {
                    Face = 6;
                }
                else if (this.Face == 6)
                {
                    Face = 4;
                }
            }
            if (job.GetHasBackFace() == true)
            {
                this.ReferencePoint.y = this.LimitY - this.ReferencePoint.y;
                this.VersorI.Y *= -1.0;
                this.VersorJ.Y *= -1.0;
                this.VersorK.Y *= -1.0;
                this.AngleA *= -1.0;
                this.UpdateMachinePoints();
                if (this.Face == 3)
                {
                    Face = 5;
                }
                else if (this.Face == 5)
                {
                    Face = 3;
                }
            }
            return result;
        } // __n44bcddab41dbac6876f7292f

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void RotateNinety(OptimizationJob job, int index)
        {
            if (job.GetChecksums()[index] != this.TurnFlag)
            {
                this.TurnFlag = 1 - this.TurnFlag;
                switch (this.Face)
                {
                    case 1:
                        this.Face = 2;
                        break;
                    case 2:
                        this.Face = 1;
                        break;
                    case 4:
                        this.Face = 6;
                        break;
                    case 6:
                        this.Face = 4;
                        break;
                }
                this.MirrorFlag = 1 - this.MirrorFlag;
                // Mirrors the reference point within the piece. Example: PieceLength 1000 and x
                // 300 give 700, and z is mirrored within PieceThickness.
                this.ReferencePoint.x = this.PieceLength - this.ReferencePoint.x;
                this.ReferencePoint.z = (this.PieceThickness - this.ReferencePoint.z);
                this.AngleB -= 180;
                this.Rotate(180.0);
            }
        } // RotateIfNeeded

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool IsRightAngled(ToolPass toolPass)
        {
            return true;
        } // AcceptsPiece

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override int CheckCollision(MachineProfile machine, ToolPass toolPass, OptimizationJob job)
        {
            PieceFrame frame = job.GetResultAt(Face, SideIndex);
            double halfWidth = Math.Max(toolPass.GetDepth(Face), toolPass.GetPeakValue()) / 2.0;
            double minX = MinPoint.x;
            double maxX = MaxPoint.x;
            double minY = MinPoint.y;
            double maxY = MaxPoint.y;
            // With front or back faces the box is mirrored within the frame's lengths, as
            // MirrorFaces does to the cut. Faces 3 and 5 keep their box for the back face.
            if (job.GetHasFrontFace() == true)
            {
                if (Face != 4 && Face != 6)
                {
                    minX = frame.GetLengthToFirst() - MaxPoint.x;
                    maxX = frame.GetLengthToFirst() - MinPoint.x;
                }
            }
            if (job.GetHasBackFace() == true)
            {
                if (Face == 4 || Face == 6)
                {
                    minX = frame.GetLengthToSecond() - MaxPoint.x;
                    maxX = frame.GetLengthToSecond() - MinPoint.x;
                }
                else if (Face == 3 || Face == 5)
                {
                }
                else
                {
                    minY = frame.GetLengthToSecond() - MaxPoint.y;
                    maxY = frame.GetLengthToSecond() - MinPoint.y;
                }
            }
            double limit = machine.GetSlotStart(this.Face);
            if (limit != 0.0)
            {
                if ((minX - halfWidth) < (-limit)) return 202;
            }
            limit = machine.GetSlotEnd(this.Face);
            if (limit != 0.0)
            {
                if ((maxX + halfWidth) > (frame.GetLengthToFirst() + limit)) return 203;
            }
            limit = machine.GetSlotDepth(this.Face);
            if (limit != 0.0)
            {
                if ((minY - halfWidth) < (-limit)) return 204;
            }
            limit = machine.GetSlotFeed(this.Face);
            if (limit != 0.0)
            {
                if ((maxY + halfWidth) > (frame.GetLengthToSecond() + limit)) return 205;
            }
            return 0;
        } // CheckSheetBounds

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckWorkCode(ToolPass toolPass)
        {
            if (toolPass.GetWorkCode() != 2) return 103;
            if (toolPass.GetSubWorkCode() != 100 && toolPass.GetSubWorkCode() != 131 && 
                toolPass.GetSubWorkCode() != 132 && toolPass.GetSubWorkCode() != 133 && 
                toolPass.GetSubWorkCode() != 124) return 103;
            if (toolPass.GetSubWorkCode() == 131 ||
                toolPass.GetSubWorkCode() == 132 ||
                toolPass.GetSubWorkCode() == 133)
            {
                if (toolPass.GetSubWorkCode() != AlignmentCode) return 103;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckRunValue(MachineProfile machine, ToolPass toolPass)
        {
            if (StepLength <= 0) StepLength = toolPass.GetToolSlotSet();
            if (StepLength > toolPass.GetUnitCount()) return 107;
            if (StepLength < toolPass.GetLayerCount()) return 106;
            if (StepLength <= 0) return 106;
            if (StepLength > machine.GetProcessOptions().Count()) return 107;
            StepLength *= (10.0 / machine.GetProcessOptions().Count());
            if (toolPass.GetSliceFlags() == 1)
            {
                StepLength *= -1;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProfileCut()
        {
            PackedResourceLoader.EnsureInitialized();
        }

        /// <summary>
        /// Some members share a value (5001, 5002), so a test against one name also matches the
        /// other.
        /// </summary>
        internal enum TipoProfiloSpec
        {
            PROF_SPEC_POINT23_SQUADR_TRATTO1 = 5001,
            PROF_SPEC_POINT23_SQUADR_TRATTO2 = 5002,
            PROF_SPEC_POINT23_SQUADR_TRATTO3 = 5003,
            PROF_SPEC_SQUADR_LATOPINZA = 5001,
            PROF_SPEC_SQUADR_3L = 5002,
            PROF_SPEC_TAGLIO_LONG = 5010,
            PROF_SPEC_TAGLIO_ANTISCH = 5015,
            PROF_SPEC_TAGLIO_INTEST = 5018,
            PROF_SPEC_TAGLIO_TRASV = 5020,
            PROF_SPEC_TAGLIO_ANTISCH_BNESTING_INTEST = 50181,
            PROF_SPEC_TAGLIO_ANTISCH_BNESTING_SEPARAZ_INGR = 50182,
            PROF_SPEC_TAGLIO_ANTISCH_BNESTING_SEPARAZ = 50183
        }

        internal class CutComparer : IComparer<ProfileCut>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            int IComparer<ProfileCut>.Compare(ProfileCut first, ProfileCut second)
            {
                int result = 0;
                if (first.Face == second.Face)
                {
                    if (Math.Abs(first.LowCorner.x - second.LowCorner.x) < 0.001)
                    {
                        if (Math.Abs(first.LowCorner.y - second.LowCorner.y) < 0.001)
                        {
                            result = 0;
                        }
                        else if (first.LowCorner.y > second.LowCorner.y)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (first.LowCorner.x > second.LowCorner.x)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                }
                else if (first.Face > second.Face)
                {
                    result = 1;
                }
                else
                {
                    result = -1;
                }
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CutComparer()
            {
                Bootstrapper.Prepare();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static CutComparer()
            {
                PackedResourceLoader.EnsureInitialized();
            }
        }

    }
}
