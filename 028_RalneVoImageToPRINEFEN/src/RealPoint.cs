using System;
using System.Collections.Generic;
using System.Drawing;

namespace RalneVo.ImageToPRINEFEN
{
    /// <summary>
    /// Implements class with property of point that represent prosessed image
    /// All dimensions of point are rounded to the third decimal
    /// </summary>
    class RealPoint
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
        /// Constructor of real point
        /// Creates a point with 3 decimals
        /// </summary>
        internal RealPoint(double x, double y)
        {
            // Math.Round rounds halfway cases to even by default. For example, 1.23456 becomes
            // 1.235.
            X = Math.Round(x, 3);
            Y = Math.Round(y, 3);
        }

        /// <summary>
        /// Performs conversion of points in list type
        /// Desired points are rounded to 3 decimals
        /// </summary>
        internal static List<RealPoint> ConvertTo(List<Point> points)
        {
            List<RealPoint> result = new List<RealPoint>();
            foreach (Point point in points)
            {
                // Integer pixel coordinates convert exactly, so rounding changes nothing here; the
                // output list keeps the input order and length.
                result.Add(new RealPoint(
                    Convert.ToDouble(point.X),
                    Convert.ToDouble(point.Y)));
            }
            return result;
        }
    }
}
