using System;

namespace RalneVo.Base.PlaneGeometry
{
    /// <summary>
    /// Vector applied at its tail point; rotations and normalization move the head only and keep
    /// the tail fixed.
    /// </summary>
    public sealed class AppliedPlaneVector : BasePlaneElement
    {
        public double CX
        {
            get
            {
                return headPoint.X - tailPoint.X;
            }
        }

        public double CY
        {
            get
            {
                return headPoint.Y - tailPoint.Y;
            }
        }

        /// <summary>
        /// Length of the vector, e.g. components (3,4) give 5.
        /// </summary>
        public double Module
        {
            get
            {
                return Math.Sqrt(Math.Pow(CX, 2) + Math.Pow(CY, 2));
            }
        }

        public AppliedPlaneVector(PlanePoint tailPoint, PlanePoint headPoint) : base(tailPoint, headPoint) { }

        public AppliedPlaneVector(AppliedPlaneVector originalAppliedPlaneVector) :
            this(originalAppliedPlaneVector.tailPoint, originalAppliedPlaneVector.headPoint) { }

        /// <summary>
        /// Rotates in place and returns this; with the y-axis pointing down, a positive angle turns
        /// clockwise on screen.
        /// </summary>
        public AppliedPlaneVector RotateClockwise(double cwRotaationAngleDegrees)
        {
            // PAY ATTENTION: the following equations must take into account that the y-axis is down oriented

            double angleRadians = cwRotaationAngleDegrees / 360 * 2 * Math.PI;

            double cwOrientT = Math.Cos(angleRadians);
            double cwOrientCs = Math.Sin(angleRadians);

            double ccwOrientT = -cwOrientCs;
            double ccwOrientCs = cwOrientT;

            double originalCX = CX;
            double originalCY = CY;

            // For 90 degrees, components (1,0) become (0,-1).
            double newCX = cwOrientT * originalCX + cwOrientCs * originalCY;
            double newCY = ccwOrientT * originalCX + ccwOrientCs * originalCY;

            // the tail is the same, recalculate head alone
            headPoint = new PlanePoint(tailPoint.X + newCX, tailPoint.Y + newCY);

            return this;
        }

        /// <summary>
        /// Rotates a copy and leaves this vector unchanged.
        /// </summary>
        public AppliedPlaneVector GetClockwiseRotated(double cwRotaationAngleDegrees)
        {
            AppliedPlaneVector deepCopy = new AppliedPlaneVector(this);

            return deepCopy.RotateClockwise(cwRotaationAngleDegrees);
        }

        /// <summary>
        /// Mutates in place to unit length; a zero-length vector divides by zero and gives NaN
        /// components.
        /// </summary>
        public AppliedPlaneVector Normalize()
        {
            // normalize unit vector
            double cx = CX;
            double cy = CY;
            double m = Module;

            double unitCX = cx / m;
            double unitCY = cy / m;

            // the tail is the same, recalculate the head alone
            headPoint = new PlanePoint(tailPoint.X + unitCX, tailPoint.Y + unitCY);

            return this;
        }

        /// <summary>
        /// Returns the counter-clockwise angle in degrees from firstPV to secondPV; both must share
        /// their tail within DoubleAccuracy tolerance.
        /// </summary>
        public static double CCWAngleBetween(AppliedPlaneVector firstPV, AppliedPlaneVector secondPV)
        {
            // make sure that the the passed PVs have the same origin

            if (!firstPV.Tail.CoincideWith(secondPV.Tail))
            {
                throw new UncommonOriginException();
            }

            // The arcsine of the normalized cross product gives only the range -90 to 90; the
            // dot-product tests below choose the quadrant.
            double result = Math.Asin((firstPV.CX * secondPV.CY - firstPV.CY * secondPV.CX) / (firstPV.Module * secondPV.Module)) * 360 / (2 * Math.PI);

            AppliedPlaneVector unitFirstPV = new AppliedPlaneVector(firstPV).Normalize();

            // A -90 clockwise rotation gives the counter-clockwise perpendicular of the first
            // vector, which is used to test the side of the second vector.
            AppliedPlaneVector unitCCWRotFirst = unitFirstPV.GetClockwiseRotated(-90);

            if (DotProduct(secondPV, unitFirstPV) >= 0)
            {
                // return [270..360] : positive sine at [270..360], positive cosine at [0..90]
                // retun [0...90]    : positive sine at [0...90],   positive cosine at [0...90]
                if (DotProduct(secondPV, unitCCWRotFirst) >= 0)
                {
                    // return [0...90]    : positive sine at [0...90],   positive cosine at [0...90]
                    return result;
                }
                else
                {
                    // return [270..360] : positive sine at [270..360], positive cosine at [0..90]
                    return 360 + result;
                }
            }
            else
            {
                double v = DotProduct(secondPV, unitCCWRotFirst);

                // return [90...180] : positive sine at [90...180], negative cosine at [90..180]
                // return [180..270] : negative sine at [270..270], negative cosine at [90..180]
                if (v >= 0)
                {
                    // return [90...180] : positive sine at [90...180], negative cosine at [90..180]
                    return 180 - result;
                }
                else
                {
                    // retrurn [180..270] : negative sine at [270..270], negative cosine at [90..180]
                    return 180 - result;
                }
            }
        }

        /// <summary>
        /// Uses only the components, so the tails of the two vectors play no part.
        /// </summary>
        public static double DotProduct(AppliedPlaneVector firstPV, AppliedPlaneVector secondPV)
        {
            return firstPV.CX * secondPV.CX + firstPV.CY * secondPV.CY;
        }

        #region - override(s) of basic methods -

        public override string ToString()
        {
            return "vector " + base.ToString();
        }

        #endregion

        #region - internal exception definitions -

        public sealed class UncommonOriginException : Exception
        {
            public UncommonOriginException() : base() { }
        }

        #endregion

    }

}
