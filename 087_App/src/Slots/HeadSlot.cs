/*
 * Describes one half of a head pair on a given level: table dimensions, head offsets, allowed
 * lower and upper axis ranges, and its tool-correction markers. The full constructor makes half 0
 * primary and active. Only such a fixed slot reads its table row, resolves its head from the
 * technology data, sets both ranges from the machine's first axis limits and loads markers; half 1
 * keeps default zeros. The constructor rewrites subIndex to a level-wide index before LoadMarkers,
 * which reads that value. CloneSlot copies every value field and both ranges, and clones the
 * markers, but leaves the setup, technology, machine and job references unset.
 */
using System;

using RalneVo.DBConf.v2;

using Cutting;
using Geometry2;
using Machining.Setup;
using Markers;
using Spindle.Correction;
using Technology;

namespace Slots
{
    internal class HeadSlot
    {
        private MachineSetup machineSetup;

        private TechnologyLoader technology;

        private Machine machine;

        private CuttingJob job;

        private MarkerList markers;

        private int slotCount;

        private int levelNumber;

        private int subIndex;

        private bool primary;

        private bool active;

        private double baseHeight;

        private double baseWidth;

        private double baseDepth;

        private double offsetX;

        private double offsetY;

        private double offsetZ;

        private double headHeight;

        internal AxisRange LowerRange;

        internal AxisRange UpperRange;

        /// <summary>
        /// Bare instance for CloneSlot; every value starts at zero or false.
        /// </summary>
        internal HeadSlot()
        {
            markers = new MarkerList();
            LowerRange = new AxisRange();
            UpperRange = new AxisRange();
        }

        internal HeadSlot(MachineSetup setup, TechnologyLoader dbTec, Machine mac, CuttingJob config, int beamLevelNumber, int halfNumber)
        {
            markers = new MarkerList();
            LowerRange = new AxisRange();
            UpperRange = new AxisRange();
            machineSetup = setup;
            technology = dbTec;
            machine = mac;
            job = config;
            slotCount = setup.ModuleNumber();
            levelNumber = beamLevelNumber;
            subIndex = halfNumber;
            double[,] data = setup.Table();
            // Row 10 for half 0 and row 20 for half 1; only the fixed branch reads it, so in
            // practice only row 10 is used.
            int row = (10 * (halfNumber + 1));
            // Only half 0 becomes primary and active; half 1 leaves both false, so IsFixed fails
            // for it and the branch below is skipped.
            if (subIndex == 0)
            {
                primary = true;
                active = true;
            }
            if (IsFixed())
            {
                baseHeight = data[row, (3)];
                baseDepth = data[row, (4)];
                baseWidth = data[row, (5)];
                // Converts the half number to a level-wide head index: level 1, half 0 gives 2. It
                // replaces the value set above and is the index that GetHead and LoadMarkers use.
                subIndex = ((beamLevelNumber * 2)) + halfNumber;
                RalneVo.Tecno.v2.ParHeadStruct head = technology.GetHead(machineSetup.ModuleIndex(), subIndex);
                offsetX = head.Offs0X;
                offsetY = head.Offs0Y;
                offsetZ = head.Offs0Z;
                headHeight = head.HeadHeight;
                LowerRange.Enabled = true;
                LowerRange.Min = machine.AxisLimits[0].Y.Min;
                LowerRange.Max = machine.AxisLimits[0].Y.Max;
                UpperRange.Enabled = true;
                // The upper minimum is the greater of the machine Z minimum and head height plus
                // piece depth; Z min 100, head 150 and depth 40 give 190.
                UpperRange.Min = Math.Max(machine.AxisLimits[0].Z.Min, (headHeight + job.GetPieceDepth()));
                UpperRange.Max = machine.AxisLimits[0].Z.Max;
                // Runs last so that it sees the recomputed subIndex.
                LoadMarkers();
            }
        }

        internal MarkerList Markers()
        {
            return markers;
        }

        internal int SlotCount()
        {
            return slotCount;
        }

        /// <summary>
        /// One-based level number.
        /// </summary>
        internal int DisplayNumber()
        {
            return (levelNumber + 1);
        }

        /// <summary>
        /// True only for a slot that is both primary and active.
        /// </summary>
        internal bool IsFixed()
        {
            return ((primary && active));
        }

        internal bool IsActive()
        {
            return active;
        }

        internal int SubIndex()
        {
            return subIndex;
        }

        /// <summary>
        /// One-based form of subIndex, taken after the level-wide rewrite for fixed slots.
        /// </summary>
        internal int SubNumber()
        {
            return (subIndex + 1);
        }

        internal double BaseHeight()
        {
            return baseHeight;
        }

        internal double BaseDepth()
        {
            return baseDepth;
        }

        internal double BaseWidth()
        {
            return baseWidth;
        }
        internal double OffsetX
        {
            get
            {
                return offsetX;
            }
        }
        internal double OffsetY
        {
            get
            {
                return offsetY;
            }
        }
        internal double OffsetZ
        {
            get
            {
                return offsetZ;
            }
        }

        internal double HeadHeight()
        {
            return headHeight;
        }

        internal int DefaultOrder()
        {
            return 0;
        }

        /// <summary>
        /// First marker whose corrector key equals beamId, or null when none does.
        /// </summary>
        internal ToolCorrection FindMarkerByIndex(int beamId)
        {
            return markers.Find(delMandr => delMandr.GetCorrectorKey() == beamId);
        }

        /// <summary>
        /// First marker whose tool number equals wallCode, or null.
        /// </summary>
        internal ToolCorrection FindMarkerByKind(int wallCode)
        {
            return markers.Find(delMandr => (delMandr.GetToolNumber() == wallCode));
        }

        /// <summary>
        /// Ranges are copied into the new slot's own AxisRange objects, so edits to the clone's
        /// ranges do not touch this slot.
        /// </summary>
        internal HeadSlot CloneSlot()
        {
            HeadSlot p_l = new HeadSlot();
            p_l.baseHeight = baseHeight;
            p_l.baseDepth = baseDepth;
            p_l.baseWidth = baseWidth;
            p_l.primary = primary;
            p_l.levelNumber = levelNumber;
            p_l.subIndex = subIndex;
            foreach (ToolCorrection del in Markers())
            {
                p_l.Markers().Add(del.Clone());
            }
            p_l.slotCount = slotCount;
            p_l.offsetX = offsetX;
            p_l.offsetY = offsetY;
            p_l.offsetZ = offsetZ;
            p_l.active = active;
            p_l.headHeight = headHeight;
            p_l.LowerRange.Origin = LowerRange.Origin;
            p_l.LowerRange.Enabled = LowerRange.Enabled;
            p_l.LowerRange.Max = LowerRange.Max;
            p_l.LowerRange.Min = LowerRange.Min;
            p_l.LowerRange.Padding = LowerRange.Padding;
            p_l.UpperRange.Origin = UpperRange.Origin;
            p_l.UpperRange.Enabled = UpperRange.Enabled;
            p_l.UpperRange.Max = UpperRange.Max;
            p_l.UpperRange.Min = UpperRange.Min;
            p_l.UpperRange.Padding = UpperRange.Padding;
            return p_l;
        }

        /// <summary>
        /// Probes line indices 0 through 998 for the current subIndex and keeps only corrections
        /// with a positive tool mask.
        /// </summary>
        private void LoadMarkers()
        {
            ToolCorrection delMand = null;
            for (int eleLineIndex = 0; eleLineIndex < 999; eleLineIndex += 1)
            {
                ToolCorrection delMander = new ToolCorrection(machineSetup, technology, subIndex, eleLineIndex);
                if ((delMander.GetToolMask() > 0))
                {
                    // An entry with sub work code 49 is replaced by two clones shifted to tool
                    // slots 0 and 1; the unshifted entry is not added.
                    if (delMander.GetSubWorkCode() == 49)
                    {
                        for (int i = 0; i <= 1; i += 1)
                        {
                            delMand = delMander.Clone();
                            delMand.ShiftToolSlot(machineSetup, i);
                            markers.Add(delMand);
                        }
                    }
                    else
                    {
                        markers.Add(delMander);
                    }
                }
            }
        }
    }
}
