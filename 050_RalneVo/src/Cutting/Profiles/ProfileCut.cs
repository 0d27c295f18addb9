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
        /// Some names in this enum share a value, so a comparison against one name also matches the
        /// other that has the same number.
        /// </summary>
        internal TipoProfiloSpec ProfileSpec;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProfileCut()
        {
            Bootstrapper.Prepare();
        }

        /// <summary>
        /// Runs only on small machine types, and is skipped when xr is 4 or 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RebuildPoints(MachineProfile machine, ToolPass toolPass, RowMxPezzoOut output)
        {
            bool rebuild = true;
            if (machine.IsSmallMachineType() == false) return;
            if(xr == 4 || xr == 6) return;
            if (yg == 1) rebuild = true;
            if (rebuild)
            {
                // The new list is filled first and swapped in afterwards, because changing yz
                // while enumerating it throws InvalidOperationException.
                List<PathSegment> rowKor2 = new List<PathSegment>();
                Point3D FirstPnt = new Point3D(xh.x, xh.y, xh.z);
                // Each segment is subdivided from the end of the one before it, starting at xh, so
                // the segments must stay in path order.
                foreach (PathSegment pieceKor in this.yz)
                {
                    foreach (PathSegment tmpKor in pieceKor.Subdivide(FirstPnt))
                    {
                        rowKor2.Add(tmpKor);
                    }
                    // The running start point is carried forward by value from the segment's end.
                    FirstPnt.X = pieceKor.EndPoint.x;
                    FirstPnt.Y = pieceKor.EndPoint.y;
                    FirstPnt.Z = pieceKor.EndPoint.z;
                }
                this.yz.Clear();
                foreach (PathSegment tmpKor2 in rowKor2)
                {
                    this.yz.Add(tmpKor2);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProfileCut Clone()
        {
            ProfileCut copy = new ProfileCut();
            copy.yg = yg;
            copy.yo = yo;
            copy.yn = yn;
            copy.yi = yi;
            copy.ya = ya;
            copy.xz = xz;
            copy.yk = yk;
            copy.yj = yj;
            copy.ye = ye;
            copy.yf = yf;
            copy.yh = yh;
            copy.xr = xr;
            copy.xs = xs;
            copy.za = za;
            copy.yw = yw;
            copy.yq = yq;
            copy.xx = xx;
            copy.yd = yd;
            copy.xu = xu;
            copy.xt = xt;
            copy.yv = yv;
            copy.yp = yp;
            // Segments are duplicated so the copy and the source don't share path objects.
            foreach (PathSegment TmpKor in this.yz)
            {
                copy.yz.Add(TmpKor.Duplicate());
            }
            copy.xw = xw;
            copy.xv = xv;
            copy.ys = ys;
            copy.yt = yt;
            copy.yu = yu;
            copy.yc = yc;
            copy.yb = yb;
            copy.yx = yx;
            copy.yr = yr;
            // copy.yy must be at least as long as yy, or Array.Copy throws ArgumentException.
            Array.Copy(yy, copy.yy, yy.Length);
            copy.xy = xy;
            copy.ProfileSpec = this.ProfileSpec;
            copy.yl = yl;
            copy.ym = ym;

            // These points are written into the copy's own instances rather than assigned by
            // reference.
            copy.xg.PntSet(xg.x, xg.y, xg.z);
            copy.xh.PntSet(xh.x, xh.y, xh.z);
            copy.xi.PntSet(xi.x, xi.y, xi.z);
            copy.xj.PntSet(xj.x, xj.y, xj.z);

            copy.xo.X = xo.X;
            copy.xo.Y = xo.Y;
            copy.xo.Z = xo.Z;
            copy.xp.X = xp.X;
            copy.xp.Y = xp.Y;
            copy.xp.Z = xp.Z;
            copy.xq.X = xq.X;
            copy.xq.Y = xq.Y;
            copy.xq.Z = xq.Z;
            return copy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double ResolveDimension(MachineProfile machine, ToolPass toolPass, double reference)
        {
            // Each fallback applies only when the value before it is zero or negative. For
            // example, with no feed rate, no arc velocity, a reference of 200 and 25 percent, the
            // result is 50. 1.0 is the last resort.
            double value = toolPass.GetFeedRate();
            if (value <= 0.0) value = machine.GetInsertedArcVelocity();
            if (value <= 0.0) value = (reference * machine.GetRallInPercent()) / 100.0;
            if (value <= 0.0) value = 1.0;
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsWithinLimit(MachineProfile machine, ToolPass toolPass)
        {
            // Non-small machines always report false, and xr 3 always reports true.
            if (machine.IsSmallMachineType() == false) return false;
            if (this.xr == 3) return true;
            // The 10 unit margin is added only when the path has segments.
            double margin = (this.yz.Count > 0) ? 10 : 0.0;
            double width = toolPass.GetDepth(this.xr);
            if (machine.GetRouterSettings().aws() == 0) width = Math.Max(width, machine.GetRouterSettings().awr());
            CAD_PNT3D punto = this.zh(this.xh.x, this.xh.y, this.xh.z);
            // For xr 5 the point itself is compared, with no half width taken off.
            if (this.xr == 5) return (punto.y <= (machine.GetCutPasses()[0].azr() + margin));
            if (this.xr == 4 || this.xr == 6) if (toolPass != null) width = Math.Max(toolPass.GetDepth(this.xr), toolPass.GetRadiusBack());
            width = Math.Max(width, toolPass.GetPeakValue());
            // Example: a y of 50 with a width of 20 compares 40 against azr plus the margin.
            width /= 2.0;
            return ((punto.y - width) <= (machine.GetCutPasses()[0].azr() + margin));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsWithinLimitFromLast(MachineProfile machine, ToolPass toolPass)
        {
            // Same test as IsWithinLimit, but it measures from the last segment's end when there
            // is one, and it adds no margin.
            if (machine.IsSmallMachineType() == false) return false;
            if (this.xr == 3) return true;
            PathSegment TmpKor;
            TmpKor =null;
            double feed = machine.GetDefaultFeed(this.ya, this.xr, toolPass);
            double width = toolPass.GetDepth(this.xr);
            if (machine.GetRouterSettings().aws() == 0) width = Math.Max(width, machine.GetRouterSettings().awr());
            CAD_PNT3D punto = this.zh(this.xh.x, this.xh.y, feed);
            if (this.yz.Count > 0)
            {
                TmpKor = this.yz[this.yz.Count - 1];
                punto = this.zh(TmpKor.EndPoint.x, TmpKor.EndPoint.y, TmpKor.EndPoint.z);
            }
            if (this.xr == 5) return (punto.y <= machine.GetCutPasses()[0].azr());
            if (this.xr == 4 || this.xr == 6)
            {
                if (toolPass != null) width = Math.Max(toolPass.GetDepth(this.xr), toolPass.GetRadiusBack());
            }
            width = Math.Max(width, toolPass.GetPeakValue());
            width /= 2.0;
            return ((punto.y - width) <= machine.GetCutPasses()[0].azr());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int ValidateCut(OptimizationJob job, ToolpathPlanner planner, TechnologyLoader technology)
        {
            // Returns 0 on success, or the code of the first failing check. The checks run in
            // order, so an earlier check hides a later one.
            int result = 0;
            MachineProfile fromPieceKor = null;
            ChannelGroup TmpKor = null;
            ToolPass profSpecData = null;
            // xr 3, or an xs above 6, is rejected before any tool lookup.
            if (this.xr == 3 || this.xs > 6) return 189;
            if (this.xr == 2)
            {
                if (planner.Operations()[0].IsDrillEnabled() == true)
                {
                    if (job.HasAddedItems() == true) return 191;
                    if (job.HasSingleLot() == true) return 221;
                    // For xr 2, checksums are computed first so RotateIfNeeded can compare against
                    // index 0. It may turn xr into 1.
                    job.ComputeChecksums(planner, 1);
                    RotateIfNeeded(job, 0);
                }
                else
                {
                    return 189;
                }
            }
            if (this.ya == 91) return 114;
            profSpecData = planner.FindFirstAltTool(this.xx);
            if (profSpecData == null)
            {
                if ((job.HasAddedItems() == true) && (ProfileSpec == TipoProfiloSpec.PROF_SPEC_TAGLIO_INTEST)) return 188;
                return 105;
            }
            // Spindle and channel numbers are 1-based and are used as list indexes minus one.
            this.xv = profSpecData.GetSpindleNumber();
            this.xw = profSpecData.GetChannelNumber();
            if (this.xv > planner.Operations().Count) return 126;
            fromPieceKor = planner.Operations()[this.xv - 1];
            TmpKor = fromPieceKor.FindSegmentContaining(this.xw);
            if (TmpKor == null) return 127;
            if (this.xw > TmpKor.Items().Count) return 127;
            if (TmpKor.Items()[this.xw - 1].IsActive() == false) return 118;
            if (profSpecData.GetRelativeSpindle() <= 0 || profSpecData.GetRelativeSpindle() > 2) return 179;
            // For sub work codes 131 to 133, CheckWorkCode compares against the xy already held,
            // before xy is overwritten below.
            result = CheckWorkCode(profSpecData);
            if (result > 0) return result;
            this.xy = profSpecData.GetSubWorkCode();
            // Only sub work code 124 skips the 1000 to 9999 range on xx.
            if (profSpecData.GetSubWorkCode() != 124)
            {
                if (this.xx < 1000 || this.xx > 9999) return 116;
            }
            if (profSpecData.GetSubWorkCode() == 110)
            {
                this.xh.z -= profSpecData.GetRootValue();
                foreach (PathSegment Kor in this.yz)
                {
                    Kor.EndPoint.z -= profSpecData.GetRootValue();
                    Kor.CenterPoint.z -= profSpecData.GetRootValue();
                    Kor.StartPoint.z -= profSpecData.GetRootValue();
                }
            }
            // Small machines exempt two profile specs from mirroring, and other machines exempt
            // three. Exempt specs get yc 0.
            if(fromPieceKor.IsSmallMachineType())
            {
                if (ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO2 || ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1)
                {
                    this.yc = 0;
                }
                else
                {
                    __n44bcddab41dbac6876f7292f(job);
                }
            }
            else
            {
                if (ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1 ||
                    ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO2 ||
                    ProfileSpec == TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO3)
                {
                    this.yc = 0;
                }
                else
                {
                    __n44bcddab41dbac6876f7292f(job);
                }
            }
            // This runs after mirroring, so the bit tested is the xr that mirroring may have
            // swapped.
            if (profSpecData.IsBitSet(this.xr) == false)
            {
                if (job.GetHasFrontFace() == true || job.GetHasBackFace() == true) return 220;
                return 101;
            }
            // These overrides come after mirroring, so they win over the yc toggle made there.
            if (xr == 6) this.yc = 0;
            if (job.HasAddedItems() == true) this.yc = 0;
            if (profSpecData.GetDepth(this.xr) <= 0.0) return 104;
            // Radius checks apply only to a nonzero yo, and never to sub work code 133.
            if (this.yo != 0.0 && profSpecData.GetSubWorkCode() != 133)
            {
                if (this.xr == 3 || this.xr == 5 || this.xr > 6)
                {
                    if (profSpecData.GetRadiusFront() <= 0.0) return 195;
                }
                if (this.xr == 4 || this.xr == 6 || this.xr > 6)
                {
                    if (profSpecData.GetRadiusBack() <= 0.0) return 196;
                }
                if (profSpecData.GetRadiusSide() <= 0.0) return 197;
            }
            // Apart from xr 1, yn must be exactly 0, 90, 180 or 270. It is checked after mirroring
            // has rewritten yn.
            if (this.xr != 1 && this.yn != 0.0 && this.yn != 90.0 && this.yn != 180.0 && this.yn != 270.0) return 165;
            result = CheckRunValue(fromPieceKor, profSpecData);
            if (result > 0) return result;
            return 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void WriteOutputRow(MachineProfile machine, RowMxPezzoOut output)
        {
            ToolPass toolPass = machine.FindSegmentToolByKind(this.xx);
            TrackSlot slot = machine.FindSegmentNode(toolPass.GetChannelNumber());
            double feedFirstFace = machine.GetDefaultFeed(this.ya, 1, toolPass);
            double feedFace = machine.GetDefaultFeed(this.ya, output.Faccia, toolPass);
            double halfWidth = 0.0;
            CAD_PNT3D dNext = this.ComputeOrigin(machine, slot, toolPass);
            output.QPointX = dNext.x;
            output.QPointY = dNext.y;
            output.QPointZ = dNext.z;
            output.GenericDouble2 = dNext.z;
            // When Faccia is above 2, Z is recomputed from the offset plus yu, the half width and
            // the first face feed, then capped at the slot's end bound.
            if (output.Faccia > 2)
            {
                halfWidth = Math.Max(toolPass.GetRadiusSide(), toolPass.GetDepth(this.xr) / 2.0);
                output.QPointZ = this.ComputeOffset(slot, toolPass).z + (this.yu + halfWidth + feedFirstFace);
                output.QPointZ = Math.Min(output.QPointZ, slot.EndBounds.avy);
            }
            // The sum is wrapped into the range from 0 up to but not including 360. For example,
            // 350 + 30 becomes 20.
            output.QAngleA = toolPass.GetRotation(this.xr) + this.yn + toolPass.GetCorrectorV();
            while (output.QAngleA >= 360.0) output.QAngleA -= 360.0;
            while (output.QAngleA < 0.0) output.QAngleA += 360.0;
            output.QAngleB = toolPass.GetTiltAngle() + this.yo + toolPass.GetCorrectorU();
            output.IVectorX = this.xo.X;
            output.IVectorY = this.xo.Y;
            output.IVectorZ = this.xo.Z;
            output.JVectorX = this.xp.X;
            output.JVectorY = this.xp.Y;
            output.JVectorZ = this.xp.Z;
            output.KVectorX = this.xq.X;
            output.KVectorY = this.xq.Y;
            output.KVectorZ = this.xq.Z;
            CAD_PNT3D pEp = this.zh(this.xh.x, this.xh.y, 0.0);
            // Differences are stored as integers in thousandths. Convert.ToInt32 rounds to even
            // and throws OverflowException outside int range. For example, 10.3456 becomes 10346.
            output.ColTn[5] = Convert.ToInt32((double)((this.xk.x - pEp.x) * 1000.0));
            output.ColTn[6] = Convert.ToInt32((double)((this.xl.x - pEp.x) * 1000.0));
            output.ColTn[7] = Convert.ToInt32((double)((this.xk.y - pEp.y) * 1000.0));
            output.ColTn[8] = Convert.ToInt32((double)((this.xl.y - pEp.y) * 1000.0));
            output.ColTn[9] = Convert.ToInt32((double)((this.xk.z - pEp.z) * 1000.0));
            output.ColTn[10] = Convert.ToInt32((double)((this.xl.z - pEp.z) * 1000.0));
            output.GenericDouble1 = -feedFace;
            output.QWorkLength = this.xh.z;
            // A positive xh.z is moved into GenericDouble1 and the work length is set to 0. For
            // example, a feed of 5 and z of 3 give -2.
            if (this.xh.z > 0)
            {
                output.QWorkLength = 0;
                output.GenericDouble1 += this.xh.z;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void WriteOutputDepth(MachineProfile machine, RowMxPezzoOut output)
        {
            ToolPass toolPass = machine.FindSegmentToolByKind(this.xx);
            TrackSlot slot = machine.FindSegmentNode(toolPass.GetChannelNumber());
            output.QRunLength = this.ym;
            output.VWorkLength = this.zk(machine, toolPass);
            output.VRelief = this.zl(machine, toolPass);
            output.VRunLength = this.zm(machine, toolPass);
        } // __n7d17edde6c8460e6425be35a

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override double ComputeTopZ(MachineProfile machine, TrackSlot slot, ToolPass toolPass)
        {
            double height = 0.0;
            double feed = machine.GetDefaultFeed(this.ya, 1, toolPass);
            height = this.yr + machine.GetDefaultFeed(this.ya, 1, toolPass);
            double halfWidth = Math.Max(toolPass.GetDepth(this.xr), toolPass.GetPeakValue()) / 2.0;
            // The absolute angle is used, so yo of +a and -a give the same height. At 0 the term
            // is max(radius side, end position).
            double tilt = Math.Abs(Angle.DegreesToRadian(this.yo));
            height += Math.Max(toolPass.GetRadiusSide(), (toolPass.GetEndPosition(this.xr) * Math.Cos(tilt)) + (halfWidth * Math.Sin(tilt)));
            return this.ComputeOffset(slot, toolPass).z + height;
        } // __n2b35d18c01413146dacb39e9

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeAnchorPoint(MachineProfile machine, TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D origin;
            // Origin Z ignores xh.z and adds the face feed. ComputeAnchor does the opposite.
            double z = toolPass.GetCapturedAngleA() + toolPass.GetEndPosition(this.xr) + machine.GetDefaultFeed(this.ya, this.xr, toolPass);
            origin = this.zh(this.xh.x, this.xh.y, z);
            origin.PntAdd(this.ComputeOffset(slot, toolPass));
            return origin;
        } // ComputeOrigin

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeStartPoint(TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D anchor;
            double z = this.xh.z + toolPass.GetCapturedAngleA() + toolPass.GetEndPosition(this.xr);
            anchor = this.zh(this.xh.x, this.xh.y, z);
            anchor.PntAdd(this.ComputeOffset(slot, toolPass));
            return anchor;
        } // ComputeAnchor

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeOppositePoint(MachineProfile machine, TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D start;
            double feed = machine.GetDefaultFeed(this.ya, this.xr, toolPass);
            double startX = this.xh.x;
            double startY = this.xh.y;
            double startZ = toolPass.GetCapturedAngleA() + toolPass.GetEndPosition(this.xr) + feed;
            // With segments present, the start X and Y come from the last segment's end, while Z
            // stays tool-based.
            if (this.yz.Count > 0)
            {
                startX = this.yz[this.yz.Count - 1].EndPoint.x;
                startY = this.yz[this.yz.Count - 1].EndPoint.y;
            }
            start = this.zh(startX, startY, startZ);
            start.PntAdd(this.ComputeOffset(slot, toolPass));
            return start;
        } // ComputeStartPoint

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D ComputeOffsetPoint(TrackSlot slot, ToolPass toolPass)
        {
            CAD_PNT3D offset;
            offset = new CAD_PNT3D();
            double offsetX = toolPass.GetAngleA(this.xr);
            double offsetY = toolPass.GetAngleB(this.xr);
            double offsetZ = toolPass.GetAngleC(this.xr);
            // Codes 131 and 132 push Y or X away from zero by half the depth, and a value of
            // exactly 0 stays 0. For example, -4 with depth 10 becomes -9. Code 133 always adds
            // half the depth to Z.
            if (this.xy == 131)
            {
                if (offsetY < 0.0) offsetY -= (toolPass.GetDepth(this.xr) / 2.0);
                if (offsetY > 0.0) offsetY += (toolPass.GetDepth(this.xr) / 2.0);
            }
            if (this.xy == 132)
            {
                if (offsetX < 0.0) offsetX -= (toolPass.GetDepth(this.xr) / 2.0);
                if (offsetX > 0.0) offsetX += (toolPass.GetDepth(this.xr) / 2.0);
            }
            if (this.xy == 133) offsetZ += toolPass.GetDepth(this.xr) / 2.0;
            offset.x = slot.OffsetX + toolPass.OffsetX + offsetX;
            offset.y = slot.OffsetY + toolPass.OffsetY + offsetY;
            offset.z = slot.OffsetZ + toolPass.OffsetZ + offsetZ;
            return offset;
        } // ComputeOffset

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool MirrorFaces(OptimizationJob job)
        {
            // Always returns true. The front and back blocks may both run, with front first.
            bool result = true;

            if (job.GetHasFrontFace() == true)
            {
                // Mirrors x about yp and negates the X parts of all three vectors. yc flips only
                // while it holds 0 or 1.
                this.xg.x = this.yp - this.xg.x;
                this.xo.X *= -1.0;
                this.xp.X *= -1.0;
                this.xq.X *= -1.0;
                this.yn = 180.0 - this.yn;
                this.zd();
                this.yc = 1 - this.yc;
                // The front mirror swaps xr 4 and 6, and the back mirror swaps 3 and 5.
                if (xr == 4)
                {
                    xr = 6;
                }
                else if (this.xr == 6)
                {
                    xr = 4;
                }
            }
            if (job.GetHasBackFace() == true)
            {
                // Mirrors y about yq and negates yn and the Y parts of the vectors.
                this.xg.y = this.yq - this.xg.y;
                this.xo.Y *= -1.0;
                this.xp.Y *= -1.0;
                this.xq.Y *= -1.0;
                this.yn *= -1.0;
                this.zd();
                if (this.xr == 3)
                {
                    xr = 5;
                }
                else if (this.xr == 5)
                {
                    xr = 3;
                }
            }
            return result;
        } // __n44bcddab41dbac6876f7292f

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void RotateNinety(OptimizationJob job, int index)
        {
            // Acts only when the checksum differs from yd. yd is then flipped, so a second call
            // with the same checksum does nothing.
            if (job.GetChecksums()[index] != this.yd)
            {
                this.yd = 1 - this.yd;
                // xr 1 and 2 swap, and 4 and 6 swap. Any other value is left as is.
                switch (this.xr)
                {
                    case 1:
                        this.xr = 2;
                        break;
                    case 2:
                        this.xr = 1;
                        break;
                    case 4:
                        this.xr = 6;
                        break;
                    case 6:
                        this.xr = 4;
                        break;
                }
                this.yc = 1 - this.yc;
                // Mirrors x about yp and z about yr, and turns yo by -180.
                this.xg.x = this.yp - this.xg.x;
                this.xg.z = (this.yr - this.xg.z);
                this.yo -= 180;
                this.zo(180.0);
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
            // Mirroring swaps the ends of a range: with a length of 1000, 100..300 becomes
            // 700..900.
            PieceFrame frame = job.GetResultAt(xr, xs);
            double halfWidth = Math.Max(toolPass.GetDepth(xr), toolPass.GetPeakValue()) / 2.0;
            double minX = xi.x;
            double maxX = xj.x;
            double minY = xi.y;
            double maxY = xj.y;
            if (job.GetHasFrontFace() == true)
            {
                if (xr != 4 && xr != 6)
                {
                    minX = frame.GetLengthToFirst() - xj.x;
                    maxX = frame.GetLengthToFirst() - xi.x;
                }
            }
            if (job.GetHasBackFace() == true)
            {
                // On the back face, xr 4 or 6 mirrors X, 3 or 5 is left unchanged, and any other
                // value mirrors Y.
                if (xr == 4 || xr == 6)
                {
                    minX = frame.GetLengthToSecond() - xj.x;
                    maxX = frame.GetLengthToSecond() - xi.x;
                }
                else if (xr == 3 || xr == 5)
                {
                }
                else
                {
                    minY = frame.GetLengthToSecond() - xj.y;
                    maxY = frame.GetLengthToSecond() - xi.y;
                }
            }
            // A limit of 0 turns that side's check off. Each side's range is widened by the half
            // width, and each side has its own code from 202 to 205.
            double limit = machine.GetSlotStart(this.xr);
            if (limit != 0.0)
            {
                if ((minX - halfWidth) < (-limit)) return 202;
            }
            limit = machine.GetSlotEnd(this.xr);
            if (limit != 0.0)
            {
                if ((maxX + halfWidth) > (frame.GetLengthToFirst() + limit)) return 203;
            }
            limit = machine.GetSlotDepth(this.xr);
            if (limit != 0.0)
            {
                if ((minY - halfWidth) < (-limit)) return 204;
            }
            limit = machine.GetSlotFeed(this.xr);
            if (limit != 0.0)
            {
                if ((maxY + halfWidth) > (frame.GetLengthToSecond() + limit)) return 205;
            }
            return 0;
        } // CheckSheetBounds

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckWorkCode(ToolPass toolPass)
        {
            // Only work code 2 with sub work code 100, 124, 131, 132 or 133 passes.
            if (toolPass.GetWorkCode() != 2) return 103;
            if (toolPass.GetSubWorkCode() != 100 && toolPass.GetSubWorkCode() != 131 && 
                toolPass.GetSubWorkCode() != 132 && toolPass.GetSubWorkCode() != 133 && 
                toolPass.GetSubWorkCode() != 124) return 103;
            if (toolPass.GetSubWorkCode() == 131 ||
                toolPass.GetSubWorkCode() == 132 ||
                toolPass.GetSubWorkCode() == 133)
            {
                if (toolPass.GetSubWorkCode() != xy) return 103;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckRunValue(MachineProfile machine, ToolPass toolPass)
        {
            // ym is changed in place: it is defaulted, range-checked, then scaled. Running this
            // again would scale it again.
            if (ym <= 0) ym = toolPass.GetToolSlotSet();
            if (ym > toolPass.GetUnitCount()) return 107;
            if (ym < toolPass.GetLayerCount()) return 106;
            if (ym <= 0) return 106;
            // ym is positive at this point, so an ayu of zero or less returns 107 before the
            // division.
            if (ym > machine.GetProcessOptions().ayu()) return 107;
            // For example, ym 4 with ayu 8 becomes 5.
            ym *= (10.0 / machine.GetProcessOptions().ayu());
            if (toolPass.GetSliceFlags() == 1)
            {
                ym *= -1;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProfileCut()
        {
            PackedResourceLoader.EnsureInitialized();
        }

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
                // Orders by xr, then by xk.x, then by xk.y. Coordinates within 0.001 count as
                // equal.
                int result = 0;
                if (first.xr == second.xr)
                {
                    if (Math.Abs(first.xk.x - second.xk.x) < 0.001)
                    {
                        if (Math.Abs(first.xk.y - second.xk.y) < 0.001)
                        {
                            result = 0;
                        }
                        else if (first.xk.y > second.xk.y)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (first.xk.x > second.xk.x)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                }
                else if (first.xr > second.xr)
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
