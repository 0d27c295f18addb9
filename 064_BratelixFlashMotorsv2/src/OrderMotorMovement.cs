/*
 * Orders MotorMovement items by Distance, largest first, with the sign kept: 5 sorts before -10,
 * unlike OrderByIncMovment's absolute comparison. Equal distances return 0.
 */
using System.Collections;
using System.Diagnostics;

namespace Bratelix.FlashMotors.v2
{
    public class OrderMotorMovement : IComparer
    {
        [DebuggerNonUserCode()]
        public OrderMotorMovement()
        {
        }

        public int Compare(object x, object y)
        {
            var Ord1 = (MotorMovement)x;
            var Ord2 = (MotorMovement)y;
            if (Ord1.Distance > Ord2.Distance)
            {
                return -1;
            }
            else if (Ord1.Distance < Ord2.Distance)
            {
                return 1;
            }

            return 0;
        }
    }
}
