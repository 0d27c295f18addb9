/*
 * Holds one placed machining element and prepares it against a tool correction; the element is an
 * ElementBase whose path runs from Origin to vh[0].start, with End and tw refilled as the minimum
 * and maximum corners. ValidateAndPlace is the entry point. It checks uj, resolves the correction
 * and the machine slot, classifies the element through CheckOrientation, mirrors it for the job
 * and checks its depth. It then moves the endpoints with ApplyArcChord, ApplyWidthOffset and
 * AlignDirection, returning 0 or the first nonzero code. The point overrides and CheckBounds read
 * the coordinates and ArcChord this sequence leaves behind, and AlignDirection also writes angle
 * settings into the shared correction.
 */
using System;
using System.Collections.Generic;


using RalneVo.CadGeos.v2;
using RalneVo.TorriNia;

using ao;
using Cutting;
using Geometry;
using Layout2;
using Machining;
using Machining.Setup;
using Segments;
using Slots;
using Spindle.Correction;
using Technology;


namespace App.Layout2
{
    internal class PlacedElement : ElementBase
    {
        /// <summary>
        /// ClampMode 1 makes ApplyArcChord and CheckDepth use LimitZ instead of Origin.z.
        /// AlignDirection resets it to 0 once it has moved the element down to LimitZ.
        /// </summary>
        internal int ClampMode;
        internal int MirrorMode;
        internal double LimitZ;//profundidade da mortise

        /// <summary>
        /// Copied into vh[0].radiusValue when AlignDirection clears ClampMode.
        /// </summary>
        internal double BaseZ;

        /// <summary>
        /// Set only by ApplyArcChord, and only when the computed depth is positive. CheckBounds
        /// adds its projections to the element's extents.
        /// </summary>
        internal double ArcChord;

        internal PlacedElement()
        {
        }

        internal PlacedElement(CuttingJob job, List<Records.ProfileRecord> records, int index) : base(job, records, index)
        {
        }

        /// <summary>
        /// Kind is assigned by DetectOrientation: 80 when both ends share y, 81 when they share x,
        /// and 84 otherwise.
        /// </summary>
        internal bool IsHorizontal() //quadratura horizontal
        {
            return this.Kind == 80;
        }

        internal bool IsVertical() //quadratura vertical
        {
            return this.Kind == 81;
        }

        internal bool IsFree()//diagonal
        {
            return this.Kind == 84;
        }
        /// <summary>
        /// Builds a new element field by field. It adds CopySegment results to the new vh list and
        /// writes point coordinates through PntSet instead of assigning the point fields
        /// themselves.
        /// </summary>
        internal PlacedElement Clone()
        {
            PlacedElement copy = new PlacedElement();
            copy.MirrorMode = this.MirrorMode;
            copy.ClampMode = this.ClampMode;
            copy.uz = this.uz;
            copy.uy = this.uy;
            copy.Code = this.Code;
            copy.um = this.um;
            copy.uw = this.uw;
            copy.uv = this.uv;
            copy.Face = this.Face;
            copy.vb = this.vb;
            copy.uj = this.uj;
            copy.uq = this.uq;
            copy.ug = this.ug;
            copy.uf = this.uf;
            copy.va = this.va;
            copy.ur = this.ur;
            copy.us = this.us;
            copy.ut = this.ut;
            foreach (PathSegment current in this.vh)
            {
                copy.vh.Add(current.CopySegment());
            }
            copy.ui = this.ui;
            copy.uh = this.uh;
            copy.vd = this.vd;
            copy.ve = this.ve;
            copy.vf = this.vf;
            copy.up = this.up;
            copy.uo = this.uo;
            copy.Kind = this.Kind;
            copy.vc = this.vc;
            // Array.Copy throws unless the copy's vg array is already at least as long as this
            // one.
            Array.Copy(this.vg, copy.vg, this.vg.Length);
            copy.ul = this.ul;
            copy.ux = this.ux;
            copy.uu = this.uu;
            copy.BaseZ = this.BaseZ;
            copy.tt.PntSet(this.tt.x, this.tt.y, this.tt.z);
            copy.Origin.PntSet(this.Origin.x, this.Origin.y, this.Origin.z);
            copy.End.PntSet(this.End.x, this.End.y, this.End.z);
            copy.tw.PntSet(this.tw.x, this.tw.y, this.tw.z);
            copy.LimitZ = this.LimitZ;
            copy.ub.X = this.ub.X;
            copy.ub.Y = this.ub.Y;
            copy.ub.Z = this.ub.Z;
            copy.uc.X = this.uc.X;
            copy.uc.Y = this.uc.Y;
            copy.uc.Z = this.uc.Z;
            copy.ud.X = this.ud.X;
            copy.ud.Y = this.ud.Y;
            copy.ud.Z = this.ud.Z;
            return copy;
        }

        /// <summary>
        /// Takes half of the larger of the face's primary angle and LimitB. The element is accepted
        /// only when its world y at (Origin.x, Origin.y, End.z), lowered by that half, is at most
        /// the pitch of the first axis in setup.
        /// </summary>
        internal bool CanFit(CuttingJob job, MachineSetup setup, ToolCorrection correction)
        {
            double halfWidth;
            halfWidth = Math.Max(correction.GetPrimaryAngle(this.Face), correction.GetLimitB()) / 2d;
            return this.ToWorld(this.Origin.x, this.Origin.y, this.End.z).y - halfWidth <= setup.Axes()[0].Pitch();
        }
        /// <summary>
        /// Applies the front mirror across the piece width and then, independently, the back mirror
        /// across the piece height; a job that has both gets both.
        /// </summary>
        internal void MirrorAcross(CuttingJob job)
        {
            if (job.HasFront())
            {
                this.up = 1 - this.up;
                double mirrored = job.GetPieceWidth() - this.Origin.x;
                // Origin and vh[0].start are mirrored and swapped in one step, so their order
                // along x is kept. With width 1000, Origin.x 100 and start.x 300 become 700 and
                // 900.
                this.Origin.x = job.GetPieceWidth() - this.vh[0].start.x;
                this.vh[0].start.x = mirrored;
                double mirroredMin = job.GetPieceWidth() - this.End.x;
                // End and tw are mirrored and exchanged the same way, so End.x stays the minimum
                // and tw.x the maximum.
                this.End.x = job.GetPieceWidth() - this.tw.x;
                this.tw.x = mirroredMin;
                // A vertical element's um flips between 1 and 2; any other um value is left as it
                // is.
                if (this.IsVertical())
                {
                    if (this.um == 1)
                    {
                        this.um = 2;
                    }
                    else if (this.um == 2)
                    {
                        this.um = 1;
                    }
                }
                else if (this.IsFree())
                {
                    // For a free element, uy is negated and the y values of Origin and start are
                    // exchanged.
                    this.uy *= -1d;
                    mirrored = this.Origin.y;
                    this.Origin.y = this.vh[0].start.y;
                    this.vh[0].start.y = mirrored;
                }
            }
            // The back mirror repeats the same pattern on y against the piece height, flipping um
            // only for horizontal elements.
            if (job.HasBack())
            {
                double mirrored = job.GetPieceHeight() - this.Origin.y;
                this.Origin.y = job.GetPieceHeight() - this.vh[0].start.y;
                this.vh[0].start.y = mirrored;
                double mirroredMin = job.GetPieceHeight() - this.End.y;
                this.End.y = job.GetPieceHeight() - this.tw.y;
                this.tw.y = mirroredMin;
                if (this.IsHorizontal())
                {
                    if (this.um == 1)
                    {
                        this.um = 2;
                        return;
                    }
                    if (this.um == 2)
                    {
                        this.um = 1;
                        return;
                    }
                }
                else if (this.IsFree())
                {
                    // For a free element, uy becomes 180 minus uy and the x values of Origin and
                    // start are exchanged.
                    this.uy = 180d - this.uy;
                    mirrored = this.Origin.x;
                    this.Origin.x = this.vh[0].start.x;
                    this.vh[0].start.x = mirrored;
                }
            }
        }
        /// <summary>
        /// Runs the full preparation chain and returns the first positive code it meets, or 0 when
        /// every step passes. Steps after a failure do not run, so a failure after MirrorAcross
        /// leaves the element already mirrored.
        /// </summary>
        internal int ValidateAndPlace(CuttingJob job, JobRunner runner, TechnologyLoader loader)
        {
            int result = 0;
            HeadPairLayout layout = null;
            ToolCorrection correction = null;
            this.vk(job);
            // uj must be a four-digit value from 1000 to 9999 before it is used to look up the
            // correction.
            if (this.uj < 1000 || this.uj > 9999)
            {
                return 182;
            }
            correction = runner.FindOperationByIndex(this.uj);
            if (correction == null)
            {
                return 105;
            }
            // uh and ui come from the correction. uh selects the machine by one-based index; ui
            // gives the section code and then the one-based slot inside that section.
            this.uh = correction.GetPassNumber();
            this.ui = correction.GetWorkNumber();
            if (this.uh > runner.GetMachines().Count)
            {
                return 180;
            }
            layout = runner.GetMachines()[this.uh - 1].FindSectionByCode(this.ui);
            if (layout == null)
            {
                return 181;
            }
            if (this.ui > layout.Slots().Count)
            {
                return 181;
            }
            if (!layout.Slots()[this.ui - 1].IsFixed())
            {
                return 118;
            }
            // CheckOrientation sets Kind, which MirrorAcross and the later steps read, so it must
            // run before them.
            result = this.CheckOrientation(correction);
            if (result > 0)
            {
                return result;
            }
            this.MirrorAcross(job);
            // MirrorAcross may have toggled up. Face 6 and non-automatic jobs force it back to 0
            // afterwards.
            if (this.Face == 6)
            {
                this.up = 0;
            }
            if (!job.GetIsAutomatic())
            {
                this.up = 0;
            }
            // CheckDepth may overwrite End.z with LimitZ when ClampMode is 1.
            result = this.CheckDepth(correction);
            if (result > 0)
            {
                return result;
            }

            if (correction.GetSubWorkCode() == 84)
            {
                if (correction.GetLimitA() <= 0d)
                {
                    return 195;
                }
                if (correction.GetLimitB() <= 0d)
                {
                    return 196;
                }
            }
            // Order matters here: the arc chord extension, the sideways shift and the final
            // direction swap each read the endpoints left by the step before.
            this.ApplyArcChord(correction);
            this.ApplyWidthOffset(correction);
            int alignResult = this.AlignDirection(correction);
            if (alignResult > 0)
            {
                result = alignResult;
            }
            return result;
        }
        /// <summary>
        /// Takes the larger of LimitC and half the face's primary angle and adds the default
        /// spacing. It converts (Origin.x, Origin.y, height) to world coordinates, adds the
        /// GetOffsetPoint offset and returns only z.
        /// </summary>
        internal override double GetHeight(MachineSetup setup, HeadSlot slot, ToolCorrection correction)
        {
            double height;
            height = Math.Max(correction.GetLimitC(), correction.GetPrimaryAngle(this.Face) / 2d);
            height += setup.GetDefaultSpacing(this.Code, this.Face, correction);
            CAD_PNT3D Pnt = this.ToWorld(this.Origin.x, this.Origin.y, height);
            Pnt.PntAdd(this.GetOffsetPoint(slot, correction));
            return Pnt.z;
        }
        /// <summary>
        /// Built the same way as GetHeight, but the base height is half the primary angle alone,
        /// and it returns the whole point.
        /// </summary>
        internal override CAD_PNT3D GetTopPoint(MachineSetup setup, HeadSlot slot, ToolCorrection correction)
        {
            double height;
            height = correction.GetPrimaryAngle(this.Face) / 2d;
            height += setup.GetDefaultSpacing(this.Code, this.Face, correction);
            CAD_PNT3D Pnt = this.ToWorld(this.Origin.x, this.Origin.y, height);
            Pnt.PntAdd(this.GetOffsetPoint(slot, correction));
            return Pnt;
        }
        /// <summary>
        /// Unlike GetTopPoint, this uses Origin.z plus half the face's primary angle and adds no
        /// setup spacing.
        /// </summary>
        internal override CAD_PNT3D GetSurfacePoint(HeadSlot slot, ToolCorrection correction)
        {
            double z = this.Origin.z;
            CAD_PNT3D Pnt;
            z += correction.GetPrimaryAngle(this.Face) / 2d;
            Pnt = this.ToWorld(this.Origin.x, this.Origin.y, z);
            Pnt.PntAdd(this.GetOffsetPoint(slot, correction));
            return Pnt;
        }

        /// <summary>
        /// Matches GetTopPoint, but places the point at vh[0].start, the other end of the path.
        /// </summary>
        internal override CAD_PNT3D GetNextPoint(MachineSetup setup, HeadSlot slot, ToolCorrection correction)
        {
            double height;
            height = correction.GetPrimaryAngle(this.Face) / 2d;
            height += setup.GetDefaultSpacing(this.Code, this.Face, correction);
            double x = this.vh[0].start.x;
            double y = this.vh[0].start.y;
            CAD_PNT3D Pnt = this.ToWorld(x, y, height);
            Pnt.PntAdd(this.GetOffsetPoint(slot, correction));
            return Pnt;
        }
        /// <summary>
        /// Builds a radial offset of length savedFirst plus half the extra value along the face's
        /// angle sequence, with y negated, then adds the slot and correction offsets. At 90
        /// degrees, with savedFirst 20 and extra 10, the radial part is x about 0 and y -25. z
        /// carries only the added offsets, because the default point starts at zero.
        /// </summary>
        internal override CAD_PNT3D GetOffsetPoint(HeadSlot slot, ToolCorrection correction)
        {
            double angle;
            CAD_PNT3D dette;
            angle = Angle.DegreesToRadian(correction.GetAngleSequence(this.Face));
            dette = default(CAD_PNT3D);
            dette.x = (correction.GetSavedFirstValue() + correction.GetExtraValue() / 2d) * Math.Cos(angle);
            dette.y = -(correction.GetSavedFirstValue() + correction.GetExtraValue() / 2d) * Math.Sin(angle);
            dette.x += slot.OffsetX + correction.OffsetX;
            dette.y += slot.OffsetY + correction.OffsetY;
            dette.z += slot.OffsetZ + correction.OffsetZ;
            return dette;
        }
        /// <summary>
        /// Acts only when the job checksum for this side differs from uq. Toggling uq then makes a
        /// repeated call for the same side do nothing while the checksum is unchanged.
        /// </summary>
        internal override void Flip(CuttingJob job, int side)
        {
            if (job.GetChecksums()[side] != this.uq)
            {
                this.uq = 1 - this.uq;
                // Faces 1 and 2 swap; any other face is kept.
                switch (this.Face)
                {
                    case 1:
                        this.Face = 2;
                        break;
                    case 2:
                        this.Face = 1;
                        break;
                }
                // Here every non-horizontal element flips um, whereas MirrorAcross does so only
                // for vertical ones.
                if (!this.IsHorizontal())
                {
                    if (this.um == 1)
                    {
                        this.um = 2;
                    }
                    else if (this.um == 2)
                    {
                        this.um = 1;
                    }
                }
                double mirrored;
                double mirroredMin;
                // Same mirror-and-swap along x as the front case of MirrorAcross, keeping the
                // Origin and start order and End as the minimum.
                mirrored = job.GetPieceWidth() - this.Origin.x;
                this.Origin.x = job.GetPieceWidth() - this.vh[0].start.x;
                this.vh[0].start.x = mirrored;
                mirroredMin = job.GetPieceWidth() - this.End.x;
                this.End.x = job.GetPieceWidth() - this.tw.x;
                this.tw.x = mirroredMin;
                this.vk(job);
            }
        }
        /// <summary>
        /// Reduces both the face's angle sequence and uy below 180 by repeated subtraction, turns
        /// the sequence into 90 minus itself, and reports a match within 0.001. A sequence of 270
        /// becomes 90 and then 0, so uy 0 or 180 matches. Negative angles are not reduced.
        /// </summary>
        internal override bool IsAvailable(ToolCorrection correction)
        {
            double angulodeposicao;
            double werroangulo;
            angulodeposicao = correction.GetAngleSequence(this.Face);
            werroangulo = this.uy;
            for (; angulodeposicao >= 180d; angulodeposicao -= 180d)
            {
            }
            for (; werroangulo >= 180d; werroangulo -= 180d)
            {
            }
            angulodeposicao = 90d - angulodeposicao;
            
            return Math.Abs(angulodeposicao - werroangulo) < 0.001;
        }
        /// <summary>
        /// Checks the element's projected footprint against setup limits and returns the code of
        /// the first limit crossed, or 0. A setup value of 0 disables that limit.
        /// </summary>
        internal override int CheckBounds(MachineSetup setup, ToolCorrection correction, CuttingJob job)
        {
            FaceGeometry face;
            double angle;
            double extentX;
            double extentY;
            double toolAngle;
            double offset;
            double limit;
            double bottom;
            double depth;
            double top;

            face = job.GetReportById(this.Face);
            angle = Angle.DegreesToRadian(this.uy);
            // Each extent adds the ArcChord projection along uy to the projection of half the
            // first primary angle across it. At uy 0, extentX is ArcChord and extentY is that half
            // width.
            extentX = Math.Abs(this.ArcChord * Math.Cos(angle));
            extentX += Math.Abs(correction.GetFirstPrimaryAngle() / 2d * Math.Sin(angle));
            extentY = Math.Abs(this.ArcChord * Math.Sin(angle));
            extentY += Math.Abs(correction.GetFirstPrimaryAngle() / 2d * Math.Cos(angle));
            toolAngle = Angle.DegreesToRadian(correction.GetAngleSequence(this.Face));
            // offset is the sine component, along the face's angle sequence, of savedFirst plus
            // half LimitA. It is reduced by OffsetTop only when it is above 0.001.
            offset = (correction.GetSavedFirstValue() + correction.GetLimitA() / 2d) * Math.Sin(toolAngle);
            if (offset > 0.001)
            {
                offset += -setup.OffsetTop();
            }
            // Only horizontal elements whose us is not 53 face this upper check against vb, the
            // first axis top and ve.
            if (this.IsHorizontal() && this.us != 53)
            {
                if (this.tw.y + extentY + offset >= this.vb - setup.FirstAxisTop() + this.ve)
                {
                    return 159;
                }
            }
            // Limits A to D bound the footprint on x and y. A and C allow overhang below zero; B
            // and D allow overhang beyond the face's SideAb and SideAc.
            limit = setup.GetValueA(this.Face);
            if (limit != 0d && this.End.x - extentX < -limit)
            {
                return 191;
            }
            limit = setup.GetValueB(this.Face);
            if (limit != 0d && this.tw.x + extentX > face.SideAb() + limit)
            {
                return 192;
            }
            limit = setup.GetValueC(this.Face);
            if (limit != 0d && this.End.y - extentY < -limit)
            {
                return 193;
            }
            limit = setup.GetValueD(this.Face);
            if (limit != 0d && this.tw.y + extentY > face.SideAc() + limit)
            {
                return 194;
            }
            limit = setup.GetValueE(this.Face);
            // Limit E is checked on z. For faces 1 and 2, vc plus End.z must reach at least the
            // limit; for other faces, tw.z must not exceed it.
            if (limit != 0d)
            {
                if (this.Face <= 2)
                {
                    bottom = this.vc;
                    depth = this.End.z;
                    bottom += depth;
                    if (bottom < limit)
                    {
                        return 190;
                    }
                }
                else
                {
                    top = this.tw.z;
                    if (top > limit)
                    {
                        return 190;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Computes the chord half-length of a circle whose diameter is the face's primary angle,
        /// cut at depth tempalt, as sqrt(r² − (r − d)²). Radius 50 and depth 10 give sqrt(2500 −
        /// 1600) = 30.
        /// </summary>
        private void ApplyArcChord(ToolCorrection correction)
        {
            double tempalt;
            double angulo;
            double largura;
            double deltax;
            double deltay;
            // The depth is -Origin.z, or -LimitZ under ClampMode 1. When that depth is not
            // positive, nothing changes and ArcChord keeps its previous value.
            tempalt = -this.Origin.z;
            if (this.ClampMode == 1)
            {
                tempalt = -this.LimitZ;
            }
            if (tempalt > 0)
            {
                angulo = Angle.DegreesToRadian(this.uy);
                largura = correction.GetPrimaryAngle(this.Face); //largura no sentido Z
                largura = largura / 2d;
                this.ArcChord = Math.Sqrt(Math.Pow(largura, 2) - Math.Pow(largura - tempalt, 2));
                deltax = this.ArcChord * Math.Cos(angulo);
                deltay = this.ArcChord * Math.Sin(angulo);

                // Under MirrorMode 1, both ends move apart by ArcChord along uy: Origin backwards
                // and vh[0].start forwards.
                if (this.MirrorMode == 1)
                {
                    this.Origin.x -= deltax;
                    this.Origin.y -= deltay;

                    this.vh[0].start.x += deltax;
                    this.vh[0].start.y += deltay;
                }

                // The bounds are refreshed whenever the depth is positive, even when MirrorMode is
                // not 1 and the ends did not move.
                this.End.x = Math.Min(this.Origin.x, this.vh[0].start.x);
                this.tw.x = Math.Max(this.Origin.x, this.vh[0].start.x);
                this.End.y = Math.Min(this.Origin.y, this.vh[0].start.y);
                this.tw.y = Math.Max(this.Origin.y, this.vh[0].start.y);
            }
        }

        /// <summary>
        /// Writes rotation and angle overrides into the correction for sub-works 80 and 84, then
        /// swaps the path ends when the resulting feed direction differs from uy. It returns 174
        /// when an existing override conflicts, otherwise 0.
        /// </summary>
        private int AlignDirection(ToolCorrection correction)
        {
            int result = 0;
            double swap = 0.0;
            double currentAngle = this.uy;
            if (correction.GetSubWorkCode() == 80)
            {
                correction.SetRotationAngle(90.0);
                correction.SetAngleOverride(-90.0, this.Face);
            }
            else if (correction.GetSubWorkCode() == 84 && !correction.HasExtraFlag())
            {
                // An existing override is accepted only if the rotation is 90, or sequence 0
                // already equals the value about to be set: 90 for Kind 80, 180 for Kind 81.
                if (this.Kind == 80)
                {
                    if (correction.IsAngleOverridden() && correction.GetRotationAngle() != 90.0 && correction.GetAngleSequence(0) != 90.0)
                    {
                        return 174;
                    }
                    correction.SetRotationAngle(90.0);
                    correction.SetAngleOverride(90.0, this.Face);
                }
                else if (this.Kind == 81)
                {
                    if (correction.IsAngleOverridden() && correction.GetRotationAngle() != 90.0 && correction.GetAngleSequence(0) != 180.0)
                    {
                        return 174;
                    }
                    correction.SetRotationAngle(90.0);
                    correction.SetAngleOverride(180.0, this.Face);
                }
            }
            // The travel direction is the face's angle sequence turned 90 degrees one way for feed
            // class 1 and the other way otherwise, then normalised into [0, 360). A sequence of 0
            // gives 90 or 270.
            double direction = correction.GetAngleSequence(this.Face);
            if (correction.GetFeedClass() == 1)
            {
                direction += 90.0;
            }
            else
            {
                direction -= 90.0;
            }
            while (direction < 0.0)
            {
                direction += 360.0;
            }
            while (direction >= 360.0)
            {
                direction -= 360.0;
            }
            // Compared exactly with uy. When the two differ, the path is reversed by swapping the
            // x and y of Origin and vh[0].start.
            if (direction != currentAngle)
            {
                swap = this.Origin.x;
                this.Origin.x = this.vh[0].start.x;
                this.vh[0].start.x = swap;
                swap = this.Origin.y;
                this.Origin.y = this.vh[0].start.y;
                this.vh[0].start.y = swap;
            }
            
            // A clamped element still at z 0 is reversed again and both ends are lowered to
            // LimitZ. ClampMode is cleared, which keeps a later call from repeating this, and
            // BaseZ becomes the first segment's radiusValue.
            if (this.ClampMode == 1 && this.Origin.z == 0)
            {
                swap = this.Origin.x;
                this.Origin.x = this.vh[0].start.x;
                this.vh[0].start.x = swap;
                swap = this.Origin.y;
                this.Origin.y = this.vh[0].start.y;
                this.vh[0].start.y = swap;
                this.Origin.z = this.LimitZ;
                this.vh[0].start.z = this.LimitZ;
                this.ClampMode = 0;
                this.vh[0].radiusValue = this.BaseZ;
            }
            
            return result;
        }
        /// <summary>
        /// Shifts both ends sideways, perpendicular to uy, by half the first primary angle. um 1
        /// moves them by (+sin, −cos), um 2 the opposite way, and any other um not at all. At uy 0
        /// with half width 10, um 1 lowers both y values by 10.
        /// </summary>
        private void ApplyWidthOffset(ToolCorrection correction)
        {
            double angle = Angle.DegreesToRadian(this.uy);
            double halfWidth = correction.GetFirstPrimaryAngle() / 2.0;
            double shiftX = halfWidth * Math.Sin(angle);
            double shiftY = halfWidth * Math.Cos(angle);
            if (this.um == 1)
            {
                this.Origin.x += shiftX;
                this.Origin.y -= shiftY;
                this.vh[0].start.x += shiftX;
                this.vh[0].start.y -= shiftY;
            }
            else if (this.um == 2)
            {
                this.Origin.x -= shiftX;
                this.Origin.y += shiftY;
                this.vh[0].start.x -= shiftX;
                this.vh[0].start.y += shiftY;
            }
            //POR CONTA DO ANGULO (INCLINAÇÃO) ALTEROU A COTA X E Y
            this.End.x = Math.Min(this.Origin.x, this.vh[0].start.x);
            this.tw.x = Math.Max(this.Origin.x, this.vh[0].start.x);
            this.End.y = Math.Min(this.Origin.y, this.vh[0].start.y);
            this.tw.y = Math.Max(this.Origin.y, this.vh[0].start.y);
        }

        /// <summary>
        /// The x test runs first, so an element whose ends coincide within 0.001 in both x and y is
        /// classed 81.
        /// </summary>
        private void DetectOrientation()
        {
            this.Kind = 84;
            if (Math.Abs(this.Origin.x - this.vh[0].start.x) < 0.001)
            {
                this.Kind = 81;
                return;
            }
            if (Math.Abs(this.Origin.y - this.vh[0].start.y) < 0.001)
            {
                this.Kind = 80;
            }
        }
        /// <summary>
        /// The allowed depth is the effective height, or half the primary angle when that is 0,
        /// capped at half the primary angle minus LimitC. With primary 100, LimitC 5 and no
        /// effective height the cap is 45, so End.z -30 passes and End.z -50 returns 119.
        /// </summary>
        private int CheckDepth(ToolCorrection correction)
        {
            double maxDepth = correction.GetEffectiveHeight();
            if (maxDepth == 0.0)
            {
                maxDepth = correction.GetPrimaryAngle(this.Face) / 2.0;
            }
            maxDepth = Math.Min(maxDepth, correction.GetPrimaryAngle(this.Face) / 2.0 - correction.GetLimitC());
            // This can exceed half the primary angle only when LimitC is negative and the
            // effective height is above that half.
            if (maxDepth > correction.GetPrimaryAngle(this.Face) / 2.0)
            {
                return 152;
            }
            // Under ClampMode 1, LimitZ may not lie above Origin.z, and it becomes End.z before
            // the depth checks.
            if (this.ClampMode == 1)
            {
                if (this.LimitZ > this.Origin.z)
                {
                    return 184;
                }
                this.End.z = this.LimitZ;
            }
            // Depth is read as -End.z and must be strictly positive.
            if (-this.End.z <= 0.0)
            {
                return 156;
            }
            if (-this.End.z > maxDepth)
            {
                return 119;
            }
            return 0;
        }
        /// <summary>
        /// Rejects sub-work codes other than 80, 81 and 84 for work type 3, then classifies the
        /// element and rejects free ones with 185. Otherwise the sub-work must be 84 or equal to
        /// Kind.
        /// </summary>
        private int CheckOrientation(ToolCorrection correction)
        {
            if (correction.GetWorkType() == 3 && correction.GetSubWorkCode() != 80 && correction.GetSubWorkCode() != 81 && correction.GetSubWorkCode() != 84)
            {
                return 103;
            }
            this.DetectOrientation();
            if (this.IsFree())
            {
                return 185;
            }
            if (correction.GetSubWorkCode() == 84)
            {
                return 0;
            }
            if (correction.GetSubWorkCode() == this.Kind)
            {
                return 0;
            }
            return 103;
        }

        /// <summary>
        /// Orders elements by Face, then tx.x, then tx.y, treating coordinates within 0.001 as
        /// equal.
        /// </summary>
        internal class PositionComparer : IComparer<PlacedElement>
        {
            int IComparer<PlacedElement>.Compare(PlacedElement first, PlacedElement second)
            {
                int result = 0;
                if (first.Face == second.Face)
                {
                    if (Math.Abs(first.tx.x - second.tx.x) < 0.001)
                    {
                        if (Math.Abs(first.tx.y - second.tx.y) < 0.001)
                        {
                            result = 0;
                        }
                        else if (first.tx.y > second.tx.y)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (first.tx.x > second.tx.x)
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
        }
    }
}
