/*
 * Builds the two head slots for one level, then narrows their lower ranges against each other so
 * that slot 1's minimum is not below slot 0's and slot 0's maximum is not above slot 1's. The full
 * constructor must create the slots before clamping, because the clamps read both slots' ranges
 * and active flags by fixed index. Marker lookups walk the slots in order and stop at the first
 * hit. CloneLayout copies bounds and slots into new objects but leaves the setup, technology,
 * machine and job references unset.
 */
using System;
using System.Collections.Generic;

using RalneVo.CadGeos.v2;
using RalneVo.DBConf.v2;

using Cutting;
using Geometry2;
using Machining.Setup;
using Slots;
using Spindle.Correction;
using Technology;

namespace Layout2
{
    internal class HeadPairLayout
    {
        private MachineSetup setup;

        private TechnologyLoader technology;

        private Machine machine;

        private CuttingJob job;

        private int level;

        private List<HeadSlot> slots;

        internal AxisRange Bounds;

        /// <summary>
        /// Creates an empty layout with no slots; CloneLayout uses it and fills slots and bounds
        /// itself.
        /// </summary>
        internal HeadPairLayout()
        {
            slots = new List<HeadSlot>();
            Bounds = new AxisRange();
        }

        internal HeadPairLayout(MachineSetup materials, TechnologyLoader tecnoDB, Machine machine, CuttingJob conf, short pressbarLevel)
        {
            slots = new List<HeadSlot>();
            Bounds = new AxisRange();
            setup = materials;
            technology = tecnoDB;
            this.machine = machine;
            job = conf;
            level = pressbarLevel;
            // Slots must exist before ApplyLimits, which indexes Slots()[0] and Slots()[1]
            // directly.
            CreateSlots();
            ApplyLimits();
        }
        internal List<HeadSlot> Slots()
        {
            return slots;
        }
        /// <summary>
        /// True when any slot is both primary and active; for slots built by the full constructor,
        /// slot 0 always qualifies.
        /// </summary>
        internal bool HasFixedSlot()
        {
            foreach (HeadSlot half in Slots())
                if (half.IsFixed())
                    return true;
            return false;
        }
        /// <summary>
        /// Returns the first marker, in slot order, whose corrector key equals beamId, or null when
        /// neither slot has one.
        /// </summary>
        internal ToolCorrection FindFirstMarkerByIndex(int beamId)
        {
            ToolCorrection pressBeam = null;
            foreach (HeadSlot half in Slots())
            {
                pressBeam = half.FindMarkerByIndex(beamId);
                if (pressBeam != null)
                    break;
            }
            return pressBeam;
        }

        /// <summary>
        /// Same search by tool number; slot 0's match wins when both slots hold one.
        /// </summary>
        internal ToolCorrection FindFirstMarkerByKind(int wallCode)
        {
            ToolCorrection pressUten = null;
            foreach (HeadSlot half in Slots())
            {
                pressUten = half.FindMarkerByKind(wallCode);
                if (pressUten != null)
                    break;
            }
            return pressUten;
        }

        /// <summary>
        /// Always 0, so the clamps below only keep the ranges from crossing and IsTooClose reduces
        /// to pos &gt; range.
        /// </summary>
        internal double MinSpacing()
        {
            return 0;
        }

        /// <summary>
        /// With spacing 0, pos 12 and range 10 give 10 - 12 &lt; 0, so the result is true.
        /// </summary>
        internal bool IsTooClose(double pos, double range)
        {
            return range - pos < MinSpacing();
        }

        /// <summary>
        /// Copies level and bounds field by field so the copy shares no AxisRange with this layout,
        /// and adds a CloneSlot copy of each slot.
        /// </summary>
        internal HeadPairLayout CloneLayout()
        {
            HeadPairLayout p_dd = new HeadPairLayout();
            p_dd.level = level;
            p_dd.Bounds.Enabled = Bounds.Enabled;
            p_dd.Bounds.Min = Bounds.Min;
            p_dd.Bounds.Max = Bounds.Max;
            p_dd.Bounds.Padding = Bounds.Padding;
            p_dd.Bounds.Origin = Bounds.Origin;
            foreach (HeadSlot d_s in Slots())
            {
                p_dd.Slots().Add(d_s.CloneSlot());
            }
            return p_dd;
        }

        private void CreateSlots()
        {
            HeadSlot halfVasca = null;
            // Exactly two slots, half numbers 0 and 1, built in that order so the list index
            // equals the half number the clamps rely on.
            for (short halfNumber = 0; halfNumber < 2; halfNumber += 1)
            {
                halfVasca = new HeadSlot(setup, technology, machine, job, level, halfNumber);
                slots.Add(halfVasca);
            }
        }

        private void ApplyLimits()
        {
            // Each index calls both clamps, but each clamp acts on only one index, so each is
            // applied once; they touch different fields, so their order does not matter.
            for (short i = 0; i < Slots().Count; i += 1)
            {
                ClampRightSlot(i);
                ClampLeftSlot(i);
            }
        }

        /// <summary>
        /// Acts only on slot 1 and only when slot 0 is active: slot 1's lower minimum becomes at
        /// least slot 0's minimum plus spacing, so minimums 80 and 50 become 80 and 80, while 0 and
        /// 50 stay as they are.
        /// </summary>
        private void ClampRightSlot(int i)
        {
            // Aggiorno dati centina destra se c'è centina sinistra
            if (i == (1) && Slots()[0].IsActive())
                // Correggo la posizione della trave al minimo possibile se la centina sinistra c'è
                Slots()[1].LowerRange.Min = Math.Max(Slots()[1].LowerRange.Min, Slots()[0].LowerRange.Min + MinSpacing());
        }

        /// <summary>
        /// Mirror of ClampRightSlot: it acts only on slot 0 when slot 1 is active, capping slot 0's
        /// lower maximum at slot 1's maximum minus spacing.
        /// </summary>
        private void ClampLeftSlot(int i)
        {
            // Aggiorno dati centina sinistra se c'è centina destra
            if (i == (0) && Slots()[1].IsActive())
                // Correggo la posizione della trave al massimo possibile se la centina destra c'è
                Slots()[0].LowerRange.Max = Math.Min(Slots()[0].LowerRange.Max, Slots()[1].LowerRange.Max - MinSpacing());
        }
    }
}
