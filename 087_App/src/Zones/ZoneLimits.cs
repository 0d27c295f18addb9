/*
 * Computes one side's X-axis bounds, plus dimensions and side paddings read from row 15 of the
 * setup table. Side 0 is always enabled; other sides take their flag from row 16, column 0. A
 * disabled zone keeps Min at Double.MaxValue and Max at Double.MinValue and leaves every dimension
 * at zero. Clone copies values and bounds but not the setup or machine references.
 */
using System;

using RalneVo.DBConf.v2;

using Geometry2;
using Machining.Setup;

namespace Zones
{
    internal class ZoneLimits
    {
        private MachineSetup setup;

        private Machine machine;

        private double width;

        private double pitch;

        private double leftPadding;

        private double rightPadding;

        private double height;

        private double depth;

        private double offset;

        internal AxisRange Bounds;

        internal ZoneLimits()
        {
            Bounds = new AxisRange();
        }

        internal ZoneLimits(MachineSetup materials, Machine machine, short sideNumber)
        {
            Bounds = new AxisRange();
            setup = materials;
            this.machine = machine;
            double[,] vascData = materials.Table();
            // These inverted sentinels mean a disabled zone ends with Min above Max.
            Bounds.Min = Double.MaxValue;
            Bounds.Max = Double.MinValue;
            if (sideNumber == 0)
            {
                Bounds.Enabled = true;
            }
            else
            {
                // Convert.ToBoolean on a double returns true for any non-zero value.
                Bounds.Enabled = Convert.ToBoolean(vascData[16, 0]);
            }
            if (Bounds.Enabled)
            {
                Bounds.Min = this.machine.AxisLimits[0].X.Min;
                Bounds.Max = this.machine.AxisLimits[0].X.Max;
                width = vascData[15, 12];
                // Stored one above the table value, so a table value of 4 gives a pitch of 5.
                pitch = vascData[15, 13] + 1;
                offset = vascData[15, 14];
                height = vascData[15, 16];
                depth = vascData[15, 17];
                // Negative percentages are clamped to 0 before use; width 200 with 15 percent
                // gives a left padding of 30.
                double percTolerCanaline = Math.Max(0, vascData[15, 15]);
                leftPadding = (width * percTolerCanaline / 100);
                percTolerCanaline = Math.Max(0, vascData[15, 18]);
                rightPadding = (width * percTolerCanaline / 100);
            }
        }

        internal bool IsEnabled()
        {
            return Bounds.Enabled;
        }

        internal double Width()
        {
            return width;
        }

        internal double Depth()
        {
            return depth;
        }

        internal double Pitch()
        {
            return pitch;
        }

        internal double Offset()
        {
            return offset;
        }

        internal double LeftPadding()
        {
            return leftPadding;
        }

        internal double RightPadding()
        {
            return rightPadding;
        }

        internal double Height()
        {
            return height;
        }

        /// <summary>
        /// The nested Bounds initializer sets fields on the AxisRange that the parameterless
        /// constructor already created rather than assigning a new one, so the clone owns separate
        /// bounds.
        /// </summary>
        internal ZoneLimits Clone()
        {
            return new ZoneLimits()
            {
                width = width,
                depth = depth,
                pitch = pitch,
                offset = offset,
                height = height,
                leftPadding = leftPadding,
                rightPadding = rightPadding,
                Bounds =
            {
                Origin = Bounds.Origin,
                Enabled = Bounds.Enabled,
                Max = Bounds.Max,
                Min = Bounds.Min,
                Padding = Bounds.Padding

            }
            };
        }
    }
}
