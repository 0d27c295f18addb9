using System;
using System.Collections.Generic;
using System.Linq;

namespace RalneVo.ImageToPRINEFEN
{
    /// <summary>
    /// Implements point conversion for line simplification
    /// This class is used to reduce the number of points in a polyline
    /// </summary>
    class RamerDouglasPeuckerLineSimplification
    {
        /// <summary>
        /// Calculates the perpendicular distance of a point
        /// from the line given by its start and end point
        /// </summary>
        private double PerpendicularDistance(
            RealPoint pt,
            RealPoint lineStart,
            RealPoint lineEnd)
        {
            // The direction vector runs from lineStart to lineEnd; it is scaled to unit length
            // below so the dot product gives a projected length.
            double _dx = lineEnd.X - lineStart.X;
            double _dy = lineEnd.Y - lineStart.Y;

            // Normalize
            double _mag = Math.Sqrt(_dx * _dx + _dy * _dy);
            // When start and end coincide the direction stays (0, 0), the projection is zero, and
            // the result is the plain distance from pt to lineStart.
            if (_mag > 0.0)
            {
                _dx /= _mag;
                _dy /= _mag;
            }

            // Vector from the line start to the point being measured.
            double _pvx = pt.X - lineStart.X;
            double _pvy = pt.Y - lineStart.Y;

            // Get dot product (project pv onto normalized direction)
            double _pvdot = _dx * _pvx + _dy * _pvy;

            // Scale line direction vector
            double _dsx = _pvdot * _dx;
            double _dsy = _pvdot * _dy;

            // Subtract this from pv
            double _ax = _pvx - _dsx;
            // What is left after removing the projection is perpendicular to the line. For a line
            // (0,0)-(10,0) and a point (3,4), the projection is (3,0), the remainder is (0,4) and
            // the distance is 4.
            double _ay = _pvy - _dsy;

            return Math.Sqrt(_ax * _ax + _ay * _ay);
        }

        /// <summary>
        /// Implements Ramer-Douglas-Peucker algorithm to reduce
        /// number of key points in showed drawing.
        /// Basic principle of that algorithm is that
        /// point is not significant if it lies close to the simplified path.
        /// This algorithm is recursive.
        /// </summary>
        /// <remarks>
        /// Simplified points are added to the output list
        /// </remarks>
        internal void RamerDouglasPeucker(
            List<RealPoint> pointList,
            double epsilon,
            List<RealPoint> output)
        {
            // Lists of zero or one point are copied unchanged, since there is no segment to
            // measure against.
            if (pointList.Count < 2)
            {
                output.Clear();
                output.AddRange(pointList);
            }
            else
            {

                // Find the point with the maximum distance from line between start and end
                double _dmax = 0.0;
                int _index = 0;
                int _end = pointList.Count - 1;
                // Only interior points are measured; the first and last points are always kept.
                for (int _i = 1; _i < _end; _i++)
                {
                    double _d = PerpendicularDistance(pointList[_i], pointList[0], pointList[_end]);
                    if (_d > _dmax)
                    {
                        _index = _i;
                        _dmax = _d;
                    }
                }

                // If max distance is greater than epsilon, recursively simplify
                if (_dmax > epsilon)
                {
                    // Recursive call
                    List<RealPoint> _recResults1 = new List<RealPoint>();
                    List<RealPoint> _recResults2 = new List<RealPoint>();
                    // Both halves include the point at _index, so the split point ends each half
                    // and starts the next.
                    List<RealPoint> _firstLine = pointList.Take(_index + 1).ToList();
                    List<RealPoint> _lastLine = pointList.Skip(_index).ToList();
                    RamerDouglasPeucker(_firstLine, epsilon, _recResults1);
                    RamerDouglasPeucker(_lastLine, epsilon, _recResults2);

                    // Build the result list
                    output.AddRange(_recResults1.Take(_recResults1.Count - 1));
                    output.AddRange(_recResults2);
                    if (output.Count < 2)
                    {
                        output = pointList;
                        return;
                    }
                }
                else
                {
                    // Just return start and end
                    output.Clear();
                    // Every interior point lies within epsilon of the chord, so only the two end
                    // points remain.
                    output.Add(pointList[0]);
                    output.Add(pointList[pointList.Count - 1]);
                }
            }
        }
    }
}
