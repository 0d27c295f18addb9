/*
 * Holds one drawing item placed on a face of the piece and checks it against the machine setup.
 * The constructor copies the piece size and offsets from the job, and the item's codes and local
 * anchor from a profile record. It then loads the face's origin and axes. ComputePoint maps local
 * face coordinates into job coordinates, and the start and end point methods add head and
 * correction offsets to that result. Validate chooses which machine and slot apply, and it may
 * overwrite storyIndex and itemIndex. It runs CheckBounds only when the item references an
 * operation.
 */
using u;
using RalneVo.CadGeos.v2;
using RalneVo.TorriNia;
using System;
using System.Linq;
using Machining.Setup;
using Slots;
using Spindle.Correction;
using Records;
using Cutting;
using Machining;
using Layout2;
using Technology;
using Geometry;

namespace Entities
{
    class DrawingEntity
    {
        /// <summary>
        /// These are the accepted values for dimensionType. Validate treats them as one contiguous
        /// range, so a new member must fall between the first and last value, or the range check
        /// must change.
        /// </summary>
        internal enum TipoRapido
        {
            LETT_DIMX = 1058,
            LETT_DIMY = 1059,
            LETT_DIMZ = 1060,
        }

        internal Vector3D xAxis;

        internal Vector3D yAxis;

        internal Vector3D zAxis;

        /// <summary>
        /// Face origin, taken from the face's first vertex in ApplyFaceAxes. ComputePoint adds it
        /// before the axis terms.
        /// </summary>
        internal CAD_PNT3D originPoint;

        /// <summary>
        /// Item position in the face's local frame, read from the record. Both point methods use
        /// its x and y, and ComputeEndPoint also starts from its z.
        /// </summary>
        internal CAD_PNT3D anchorPoint;

        internal int category;

        internal int sectionIndex;

        internal int ordinal;

        internal int revisionNo;

        /// <summary>
        /// 1 for any positive record weight. Zero and negative values are kept as they are.
        /// </summary>
        internal int isMirrored;

        /// <summary>
        /// 1-based machine index, followed by a 1-based slot index. Validate can replace both, and
        /// a 0 in either one skips the fixed-slot check.
        /// </summary>
        internal int storyIndex;

        internal int itemIndex;

        /// <summary>
        /// Operation code. A positive value looks up a tool correction, a negative value fails
        /// validation with 105, and zero lets Validate pick defaults when there is a single
        /// machine.
        /// </summary>
        internal int groupRef;

        internal int profileCode;

        internal int startOffset;

        internal int endOffset;

        internal int tilt;

        internal int dimensionType;

        /// <summary>
        /// Piece sizes from the job. baseY flips Y in ComputePoint, and baseX reflects X in the
        /// mirrored branch of ApplyFaceAxes.
        /// </summary>
        internal double baseX;

        internal double baseY;

        internal double baseZ;

        /// <summary>
        /// Job offsets, added to every point that ComputePoint returns.
        /// </summary>
        internal double offsetX;

        internal double offsetY;

        internal double offsetZ;

        internal DrawingEntity()
        {
        }

        internal DrawingEntity(CuttingJob job, ProfileRecord record, int number)
        {
            baseX = job.GetPieceWidth();
            baseY = job.GetPieceHeight();
            baseZ = job.GetPieceDepth();
            offsetX = job.OffsetX;
            offsetY = job.OffsetY;
            offsetZ = job.OffsetZ;
            ordinal = number;

            sectionIndex = record.GroupId;
            revisionNo = record.SectionId;
            isMirrored = Convert.ToInt32(record.Weight);
            // Any positive weight collapses to 1. Zero and negative values are left unchanged.
            if (isMirrored > 0) isMirrored = 1;
            category = record.RecordCode;
            storyIndex = record.Layer;
            itemIndex = record.Tier;
            groupRef = record.Step;
            profileCode = record.Mode;
            startOffset = record.Flags;
            endOffset = record.Priority;
            tilt = record.Channel;
            dimensionType = Convert.ToInt32(record.Frequency);

            anchorPoint = new CAD_PNT3D(record.Amount, record.Rate, record.Gain);

            // This call runs last because it looks up the face by sectionIndex, which is set
            // above, and its mirrored branch reads baseX.
            ApplyFaceAxes(job, false);
        }

        /// <summary>
        /// Copies every field one by one into a new entity, writing points and axes component by
        /// component into the copy's own members. Any field added to the class must also be copied
        /// here, or clones will keep its default value.
        /// </summary>
        internal DrawingEntity Clone()
        {
            DrawingEntity copy = new DrawingEntity();
            copy.category = category;
            copy.sectionIndex = sectionIndex;
            copy.baseY = baseY;
            copy.revisionNo = revisionNo;
            copy.ordinal = ordinal;
            copy.baseX = baseX;
            copy.startOffset = startOffset;
            copy.endOffset = endOffset;
            copy.tilt = tilt;
            copy.dimensionType = dimensionType;
            copy.itemIndex = itemIndex;
            copy.storyIndex = storyIndex;
            copy.groupRef = groupRef;
            copy.offsetX = offsetX;
            copy.offsetY = offsetY;
            copy.offsetZ = offsetZ;
            copy.isMirrored = isMirrored;
            copy.profileCode = profileCode;

            copy.originPoint.PntSet(originPoint.x, originPoint.y, originPoint.z);
            copy.anchorPoint.PntSet(anchorPoint.x, anchorPoint.y, anchorPoint.z);

            copy.baseZ = baseZ;

            copy.xAxis.X = xAxis.X;
            copy.xAxis.Y = xAxis.Y;
            copy.xAxis.Z = xAxis.Z;

            copy.yAxis.X = yAxis.X;
            copy.yAxis.Y = yAxis.Y;
            copy.yAxis.Z = yAxis.Z;

            copy.zAxis.X = zAxis.X;
            copy.zAxis.Y = zAxis.Y;
            copy.zAxis.Z = zAxis.Z;

            return copy;
        }

        /// <summary>
        /// Maps a local face point to job coordinates as origin + localX·xAxis + localY·yAxis +
        /// localZ·zAxis, then adds the job offset, with Y measured down from baseY. Example: origin
        /// (10,20,0), unit axes, baseY 100, zero offsets and local (5,3,2) give (15, 77, 2).
        /// </summary>
        internal CAD_PNT3D ComputePoint(double localX, double localY, double localZ)
        {
            return new CAD_PNT3D()
            {
                x = offsetX + originPoint.x + (localX * xAxis.X) + (localY * yAxis.X) + (localZ * zAxis.X), 
                y = offsetY + baseY - (originPoint.y + (localX * xAxis.Y) + (localY * yAxis.Y) + (localZ * zAxis.Y)), 
                z = offsetZ + originPoint.z + (localX * xAxis.Z) + (localY * yAxis.Z) + (localZ * zAxis.Z)
            };
        }

        internal CAD_PNT3D ComputePointFrom(CAD_PNT3D point)
        {
            return ComputePoint(point.x, point.y, point.z);
        }

        /// <summary>
        /// Starts from the head slot's fixed offset. When a correction is given, it adds the
        /// correction's own offset and the per-section weights for this entity's sectionIndex. With
        /// no correction, only the slot offset is returned.
        /// </summary>
        internal CAD_PNT3D GetOffsetVector(HeadSlot slot, ToolCorrection correction)
        {
            CAD_PNT3D offset;
            offset = new CAD_PNT3D();

            offset.x = slot.OffsetX;
            offset.y = slot.OffsetY;
            offset.z = slot.OffsetZ;

            if (correction != null)
            {
                offset.x += correction.OffsetX + correction.GetWeightFirst(sectionIndex);
                offset.y += correction.OffsetY + correction.GetWeightSecond(sectionIndex);
                offset.z += correction.OffsetZ + correction.GetWeightThird(sectionIndex);
            }

            return offset;
        }

        /// <summary>
        /// The local Z is the setup's default spacing for this category and section. When a
        /// correction is present, it is raised by the correction's secondary angle and saved first
        /// value. The anchor's x and y are kept, and the slot and correction offset is added after
        /// mapping.
        /// </summary>
        internal CAD_PNT3D ComputeStartPoint(MachineSetup setup, HeadSlot slot, ToolCorrection correction)
        {

            double height = setup.GetDefaultSpacing(category, sectionIndex, correction);
            if (correction != null)
                height += correction.GetCorrectedSecondaryAngle(sectionIndex) + correction.GetSavedFirstValue();

            CAD_PNT3D Rsp = ComputePoint(anchorPoint.x, anchorPoint.y, height);

            Rsp.PntAdd(GetOffsetVector(slot, correction));

            return Rsp;
        }

        /// <summary>
        /// Works like ComputeStartPoint, except the local Z starts from the anchor's own z. With a
        /// correction, it also subtracts the correction's base height. CheckBounds tests this point
        /// against the lower limits.
        /// </summary>
        internal CAD_PNT3D ComputeEndPoint(MachineSetup setup, HeadSlot slot, ToolCorrection correction)
        {

            double height = anchorPoint.z;
            if (correction != null)
                height += correction.GetCorrectedSecondaryAngle(sectionIndex) - correction.GetBaseHeight() + correction.GetSavedFirstValue();

            CAD_PNT3D Rsp = ComputePoint(anchorPoint.x, anchorPoint.y, height);

            Rsp.PntAdd(GetOffsetVector(slot, correction));

            return Rsp;
        }

        /// <summary>
        /// Returns 0 when the item can run; otherwise it returns the code of the first failing
        /// check, in the order written. As a side effect, a positive groupRef replaces storyIndex
        /// and itemIndex with the correction's pass and work numbers. A zero groupRef sets
        /// storyIndex to 1 when there is exactly one machine, and sets itemIndex to 1 when that
        /// machine also has one section with one slot.
        /// </summary>
        internal int Validate(CuttingJob job, JobRunner runner, TechnologyLoader loader)
        {
            int Rsp = 0;

            MachineSetup Mlv = null;
            HeadPairLayout Mla = null;
            ToolCorrection Aza = null;

            if (groupRef > 0)
            {
                Aza = runner.FindOperationByCode(groupRef);

                if (Aza == null)
                    return 105;

                storyIndex = Aza.GetPassNumber();
                itemIndex = Aza.GetWorkNumber();

                // Only the upper bound is tested here. The indices are 1-based, so the lookup
                // below uses storyIndex - 1.
                if (storyIndex > runner.GetMachines().Count)
                    return 180;

                Mlv = runner.GetMachines()[storyIndex - 1];

                Mla = Mlv.FindSectionByCode(itemIndex);
                if (Mla == null)
                    return 181;

                // The section must hold at least itemIndex slots, because the fixed-slot check
                // indexes Slots() with itemIndex - 1.
                if (itemIndex > Mla.Slots().Count)
                    return 181;

                // The correction must be enabled for this entity's face section.
                if (!Aza.HasBit(sectionIndex))
                    return 101;

                // Bounds are checked only on this branch, where a correction exists to supply the
                // slot and offsets.
                Rsp = CheckBounds(Mlv, Aza);
                if (Rsp > 0)
                    return Rsp;
            }
            else if (groupRef < 0)
            {
                return 105;
            }
            else
            {
                if (runner.GetMachines().Count == 1)
                {
                    storyIndex = 1;

                    if (runner.GetMachines()[0].Sections().Count == 1)
                        if (runner.GetMachines()[0].Sections()[0].Slots().Count == 1)
                            itemIndex = 1;
                }
            }

            // Runs after either branch: whatever indices were found or already stored, the chosen
            // slot must be fixed.
            if (storyIndex > 0 && itemIndex > 0)
            {
                Mlv = runner.GetMachines()[storyIndex - 1];

                Mla = Mlv.FindSectionByCode(itemIndex);
                if (Mla == null)
                    return 181;

                if (!Mla.Slots()[itemIndex - 1].IsFixed())
                    return 118;
            }

            if (dimensionType < (int)TipoRapido.LETT_DIMX || dimensionType > (int)TipoRapido.LETT_DIMZ)
            {
                return 185;
            }

            // This check reads the first machine, whatever storyIndex is.
            if (!runner.GetMachines()[0].HasModeOne())
                return 114;

            return 0;
        }

        /// <summary>
        /// Finds the slot by the correction's work number, then tests Y before Z. It fails when the
        /// end point is below a minimum or the start point is above a maximum. Codes 108 and 109
        /// come from LowerRange on Y, and 110 and 111 from UpperRange on Z. The first failing test
        /// decides the result.
        /// </summary>
        internal int CheckBounds(MachineSetup setup, ToolCorrection correction)
        {
            HeadSlot slot = setup.FindItemByCode(correction.GetWorkNumber());

            CAD_PNT3D start = ComputeStartPoint(setup, slot, correction);
            CAD_PNT3D end = ComputeEndPoint(setup, slot, correction);

            if (end.y < slot.LowerRange.Min)
                return 108;
            else if (start.y > slot.LowerRange.Max)
                return 109;

            if (end.z < slot.UpperRange.Min)
                return 110;
            else if (start.z > slot.UpperRange.Max)
                return 111;

            return 0;
        }

        /// <summary>
        /// Loads the origin and axes from the face report whose id is sectionIndex. With mirrored
        /// set, the origin's x is reflected across baseX and the X component of every axis is
        /// negated. For example, origin x 30 on a piece 200 wide becomes 170.
        /// </summary>
        private void ApplyFaceAxes(CuttingJob job, bool mirrored)
        {
            FaceGeometry face = job.GetReportById(sectionIndex);

            originPoint = new CAD_PNT3D(face.VertexA().X, face.VertexA().Y, face.VertexA().Z);

            xAxis.X = face.XAxis().X;
            xAxis.Y = face.XAxis().Y;
            xAxis.Z = face.XAxis().Z;
            yAxis.X = face.YAxis().X;
            yAxis.Y = face.YAxis().Y;
            yAxis.Z = face.YAxis().Z;
            zAxis.X = face.ZAxis().X;
            zAxis.Y = face.ZAxis().Y;
            zAxis.Z = face.ZAxis().Z;

            if (mirrored)
            {
                originPoint.x = baseX - originPoint.x;
                xAxis.X *= -1.0;
                yAxis.X *= -1.0;
                zAxis.X *= -1.0;
            }
        }
    }
}
