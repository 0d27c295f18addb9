/*
 * Mutable point with double coordinates. It offers Euclidean distance, midpoint, tolerance-based
 * coincidence and a subtraction operator that builds an AppliedPlaneVector from the right operand
 * to the left one.
 */
using System;

namespace RalneVo.Base.PlaneGeometry
{
    public class PlanePoint
    {
        private double x;
        private double y;

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        // c'tors
        public PlanePoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        // cpy c'tor
        public PlanePoint(PlanePoint originalPlanePoint) : this(originalPlanePoint.X, originalPlanePoint.Y) { }

        // default c'tor, set both coordinate to 0
        public PlanePoint() : this(0, 0) { }

        // Distance calculation

        public static double Distance(PlanePoint P0, PlanePoint P1)
        {
            // E.g. (0, 0) and (3, 4) give sqrt(9 + 16) = 5.
            return Math.Sqrt(Math.Pow(P1.x - P0.x, 2) + Math.Pow(P1.y - P0.y, 2));
        }

        public bool CoincideWith(PlanePoint otherPoint)
        {
            // Points coincide when their distance passes DoubleAccuracy.IsZero, so nearly equal
            // coordinates also count as the same point.
            return DoubleAccuracy.IsZero(DistanceFrom(otherPoint));
        }

        public double DistanceFrom(PlanePoint otherPoint)
        {
            return Distance(this, otherPoint);
        }

        // midway point

        public static PlanePoint MidwayPoint(PlanePoint P0, PlanePoint P1)
        {
            // E.g. (0, 0) and (4, 2) give (2, 1).
            return new PlanePoint((P0.X + P1.X) / 2, (P0.Y + P1.Y) / 2);
        }

        /// <summary>
        /// The left operand becomes the head: (4, 6) - (1, 2) is the vector from (1, 2) to (4, 6),
        /// with CX 3 and CY 4.
        /// </summary>
        public static AppliedPlaneVector operator -(PlanePoint headPP, PlanePoint tailPP)
        {
            return new AppliedPlaneVector(tailPP, headPP);
        }

        #region ToString() override

        public override string ToString()
        {
            return DoubleAccuracy.ToString(x, y);
        }

        #endregion
    }

}
