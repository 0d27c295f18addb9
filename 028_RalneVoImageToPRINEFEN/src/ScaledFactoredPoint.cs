using System;
using System.Collections.Generic;
using System.Drawing;

namespace RalneVo.ImageToPRINEFEN
{
    /// <summary>
    /// Implements point that represent exported values for visual objects,
    /// and can be exported data type for same program
    /// </summary>
    class ScaledFactoredPoint
    {
        /// <summary>
        /// X point coords
        /// </summary>
        internal double X { get; private set; }

        /// <summary>
        /// Y point coords
        /// </summary>
        internal double Y { get; private set; }

        /// <summary>
        /// Constructor of class that represents scaled point 
        /// </summary>
        internal ScaledFactoredPoint(double x, double y, double scale)
        {
            // No rounding is applied, unlike RealPoint. With scale 0.5, the point (10, 4) becomes
            // (5, 2); a scale of 0 maps every point to the origin.
            X = x * scale;
            Y = y * scale;
        }

        /// <summary>
        /// Performs conversion points into factored and scaled points from RealPoint
        /// Desired points are scaled
        /// </summary>
        internal static List<ScaledFactoredPoint> ConvertTo(
            List<RealPoint> points,
            double scale)
        {
            List<ScaledFactoredPoint> result = new List<ScaledFactoredPoint>();
            foreach (RealPoint point in points)
            {
                // The coordinates are already doubles rounded by RealPoint, so the scaled value is
                // the rounded value times scale.
                result.Add(new ScaledFactoredPoint(
                    Convert.ToDouble(point.X),
                    Convert.ToDouble(point.Y),
                    scale));
            }
            return result;
        }

        /// <summary>
        /// Performs conversion points into factored and scaled points from Point list
        /// Desired points are scaled
        /// </summary>
        internal static List<ScaledFactoredPoint> ConvertTo(
            List<Point> points,
            double scale)
        {
            List<ScaledFactoredPoint> result = new List<ScaledFactoredPoint>();
            foreach(Point point in points)
            {
                // Pixel coordinates are scaled directly, without the three-decimal rounding that
                // RealPoint applies.
                result.Add(new ScaledFactoredPoint(
                    Convert.ToDouble(point.X),
                    Convert.ToDouble(point.Y),
                    scale));
            }
            return result;
        }
    }
}
