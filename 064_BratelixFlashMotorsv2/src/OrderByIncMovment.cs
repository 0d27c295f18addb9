/*
 * IComparer that orders MotionRail objects by descending absolute MovInc, so the biggest moves
 * come first whatever their sign; for example, -30 sorts before 20. Non-MotionRail items throw on
 * the cast.
 */
using System.Collections;
using System;
using System.Diagnostics;

namespace Bratelix.FlashMotors.v2
{
    public class OrderByIncMovment : IComparer
    {
        [DebuggerNonUserCode()]
        public OrderByIncMovment()
        {
        }

        public int Compare(object x, object y)
        {
            var Ord1 = (MotionRail)x;
            var Ord2 = (MotionRail)y;
            if (Math.Abs(Ord1.MovInc) > Math.Abs(Ord2.MovInc))
            {
                return -1;
            }
            else if (Math.Abs(Ord1.MovInc) < Math.Abs(Ord2.MovInc))
            {
                return 1;
            }

            return 0;
        }
    }
}
