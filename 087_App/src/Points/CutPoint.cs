/*
 * Holds one cut position and the tool entries assigned to it, and fills them from a solver result
 * by index. Segment.ApplyResult calls ApplyResult with this point's slot index. BitMasks packs the
 * entries' corrector keys into five 32-bit words. LargestItem, MaxValue and MaxLength scan the
 * entries for their largest angle or length.
 */
namespace Points
{
    using App.Dimensioning;
    using Entries;
    using Items;
    using System;
    using RalneVo.CadGeos.v2;
    using RalneVo.ClassLibraries;

    internal class CutPoint
    {
        private ToolList items;
        private CAD_PNT3D position;

        internal CutPoint()
        {
            this.position = new CAD_PNT3D();
            // Capacity 50 is only an initial size; the list still grows past it.
            this.items = new ToolList(50);
        }

        internal ToolList Items()
        {
            return this.items;
        }

        internal CAD_PNT3D Position()
        {
            return this.position;
        }

        /// <summary>
        /// j picks both the placed point and the line buffer, so the solver's two lists must line
        /// up with the segment's slot order.
        /// </summary>
        internal void ApplyResult(TextPlacementSolver subKamen, int j)
        {
            this.position.PntSet(subKamen.GetPlacedPoints()[j].x, subKamen.GetPlacedPoints()[j].y, subKamen.GetPlacedPoints()[j].z);
            if (this.items != null)
            {
                // Stores a new list of entry copies, so later changes to the solver's buffer do
                // not reach this point.
                this.items = subKamen.GetLineBuffers()[j].Copy();
            }
        }

        internal CutPoint Copy()
        {
            CutPoint copy = new CutPoint();
            copy.position.PntSet(this.position.x, this.position.y, this.position.z);
            copy.items = this.items.Copy();
            return copy;
        }

        /// <summary>
        /// Each word covers 32 keys in a row: keys 1 to 32 go to bits 0 to 31 of word 0, 33 to 64
        /// go to word 1, and so on up to keys 129 to 160 in word 4; for example, key 69 sets bit 69
        /// - 65 = 4 of word 2. Entries whose source has MaterialIndex 50 instead map keys 161 to
        /// 192 onto bits 0 to 31 of word 0, which they share with keys 1 to 32. Keys above 160, or
        /// above 192 for index 50, set nothing.
        /// </summary>
        internal uint[] BitMasks()
        {
            uint[] result = new uint[5];
            foreach (ToolEntry entry in this.Items())
            {
                if (entry.SourceA().MaterialIndex == 50)
                {
                    if (entry.Parameters().GetCorrectorKey() <= 192)
                    {
                        result[0] = BitUtils.SetBitUInt32(result[0], entry.Parameters().GetCorrectorKey() - 161);
                    }
                }
                else
                {
                    if (entry.Parameters().GetCorrectorKey() <= 0x20)
                    {
                        result[0] = BitUtils.SetBitUInt32(result[0], entry.Parameters().GetCorrectorKey() - 1);
                        // Without continue, key 5 would also pass the <= 0x40 test and be written
                        // into word 1 as well.
                        continue;
                    }
                    if (entry.Parameters().GetCorrectorKey() <= 0x40)
                    {
                        result[1] = BitUtils.SetBitUInt32(result[1], entry.Parameters().GetCorrectorKey() - 0x21);
                        continue;
                    }
                    if (entry.Parameters().GetCorrectorKey() <= 0x60)
                    {
                        result[2] = BitUtils.SetBitUInt32(result[2], entry.Parameters().GetCorrectorKey() - 0x41);
                        continue;
                    }
                    if (entry.Parameters().GetCorrectorKey() <= 0x80)
                    {
                        result[3] = BitUtils.SetBitUInt32(result[3], entry.Parameters().GetCorrectorKey() - 0x61);
                        continue;
                    }
                    if (entry.Parameters().GetCorrectorKey() <= 160)
                    {
                        result[4] = BitUtils.SetBitUInt32(result[4], entry.Parameters().GetCorrectorKey() - 0x81);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The strict comparison keeps the first entry on a tie, and the result is null when the
        /// list is empty or no corrected secondary angle is above 0.
        /// </summary>
        internal ToolEntry LargestItem()
        {
            double num = 0.0;
            ToolEntry result = null;
            foreach (ToolEntry entry in this.Items())
            {
                if (entry.Parameters().GetCorrectedSecondaryAngle(entry.SourceA().Orientation) > num)
                {
                    num = entry.Parameters().GetCorrectedSecondaryAngle(entry.SourceA().Orientation);
                    result = entry;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts from 0, so an empty list or one with only negative primary angles returns 0.
        /// </summary>
        internal double MaxValue()
        {
            double num = 0.0;
            foreach (ToolEntry entry in this.Items())
            {
                num = Math.Max(num, entry.Parameters().GetPrimaryAngle(entry.SourceA().Orientation));
            }
            return num;
        }

        /// <summary>
        /// Same rule as MaxValue: an empty list gives 0.
        /// </summary>
        internal double MaxLength()
        {
            double num = 0.0;
            foreach (ToolEntry entry in this.Items())
            {
                num = Math.Max(num, entry.Parameters().GetEighthLength());
            }
            return num;
        }
    }
}
