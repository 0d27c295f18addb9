using System;
using System.Linq;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Define a 2d line by two point
    /// </summary>
    public struct Line2D
    {
        #region privateMembers
        /// <summary>
        /// Unit direction from P0 to P1. Vertical, Horizontal and m all read this.
        /// </summary>
        private Vector3D _CosDir;
        private Point2D _P0;
        private Point2D _P1;
        #endregion
        #region Constructors
        /// <summary>
        /// default ctor
        /// </summary>
        /// <param name="p0">point 0</param>
        /// <param name="p1">point 1</param>
        public Line2D(Point2D p0, Point2D p1)
            : this()
        {
            _CosDir = new Vector3D(p0, p1);
            // Normalized so the components are cosines and the 1e-6 tests compare on a unit scale.
            _CosDir.Normalize();
            _P0 = new Point2D(p0);
            _P1 = new Point2D(p1);
        }

        /// <summary>
        /// Ctor de copia
        /// </summary>
        public Line2D(Line2D l)
            : this()
        {
            _P0 = l._P0;
            _P1 = l._P1;
            // The direction is recomputed from the copied points, not copied.
            _CosDir = new Vector3D(_P0, _P1);
            _CosDir.Normalize();
        }
        #endregion
        #region Properties

        /// <summary>
        /// Is the line vertical
        /// </summary>
        /// <returns>true </returns>
        public bool Vertical
        {
            get
            {
                // The tolerance keeps near-vertical lines from producing huge slopes.
                return Math.Abs(_CosDir.X) < Constants.cEpsilonForVersorComponent;
            }
        }

        /// <summary>
        /// Is the line Horizontal
        /// </summary>
        /// <returns>true </returns>
        public bool Horizontal
        {
            get
            {
                return Math.Abs(_CosDir.Y) < Constants.cEpsilonForVersorComponent;
            }
        }

        /// <summary>
        /// The coefficient m of a line
        /// </summary>
        /// <returns> the m</returns>
        public double m
        {
            get
            {
                if (Vertical)
                {
                    throw new ArithmeticException("Vertical line!");
                }
                else
                    return _CosDir.Y / _CosDir.X;
            }
        }

        /// <summary>
        /// The coefficient q of a line
        /// </summary>
        /// <returns> the q</returns>
        public double q
        {
            get
            {
                if (Vertical)
                {
                    throw new ArithmeticException("Vertical line!");
                }
                else
                    return (_P0.Y * _P1.X - _P1.Y * _P0.X) / (_P1.X - _P0.X);
            }
        }
        /// <summary>
        /// The start of the line
        /// </summary>
        /// <returns> the starting point of the line</returns>
        public Point2D StartingPoint
        {
            get{return new Point2D(_P0);}
        }
        /// <summary>
        /// The end of the line
        /// </summary>
        /// <returns> the ending point of the line</returns>
        public Point2D EndingPoint
        {
            get{return new Point2D(_P1);}
        }
        #endregion
        #region Methods

        /// <summary>
        /// Return the intersection between two lines
        /// </summary>
        /// <param name="l">the line to evaluate the intersection</param>
        /// <returns> the point of the intersection</returns>
        public Point2D IntersectWithLine(Line2D l)
        {
            // Intersects the infinite lines, not the segments. Use IsPointInternal to keep only
            // points within the segment.
            if (this.Vertical)
            {
                if (l.Vertical)
                    throw new ArgumentException("Parallel lines!");
                else
                    return new Point2D(this._P0.X, (l.m * this._P0.X + l.q));
            }
            else if (l.Vertical)
                return new Point2D(l._P0.X, m * l._P0.X + q);
            else
            {
                // Parallelism is judged on slopes, not direction cosines.
                if (Math.Abs((m - l.m)) < Constants.cEpsilonForVersorComponent)
                {
                    throw new ArgumentException("Parallel lines!");
                }
                // For example, y=2x+1 and y=-x+4 give x = 3/3 = 1, so the point is (1,3).
                double x = (l.q - q) / (m - l.m);
                return new Point2D(x, m * x + q);
            }
        }

        /// <summary>
        /// Same as the overload above, but returns false instead of throwing for parallel lines,
        /// and inters is then (0,0).
        /// </summary>
        public bool IntersectWithLine(Line2D l, out Point2D inters)
        {
            if (this.Vertical)
            {
                if (l.Vertical)
                {
                    inters = new Point2D();
                    return false;
                }
                else
                {
                    inters = new Point2D(this._P0.X, (l.m * this._P0.X + l.q));
                    return true;
                }
            }
            else if (l.Vertical)
            {
                inters = new Point2D(l._P0.X, m * l._P0.X + q);
                return true;
            }
            else
            {
                if (Math.Abs((m - l.m)) < Constants.cEpsilonForVersorComponent)
                {
                    inters = new Point2D();
                    return false;
                }
                double x = (l.q - q) / (m - l.m);
                inters = new Point2D(x, m * x + q);
                return true;
            }
        }

        /// <summary>
        /// Generate a normal line to a this passing throw point p
        /// </summary>
        /// <param name="p"> the point passing through thhe normal </param>
        /// <returns> the normal line </returns>
        public Line2D GetNormalLinePassThrowPoint(Point2D p)
        {
            if (Vertical)
            {
                // The 100-unit offset only fixes the direction; the length of the normal line does
                // not matter.
                return new Line2D(p, new Point2D(p.X + 100.0, p.Y));
            }
            if (this.Horizontal)
            {
                return new Line2D(p, new Point2D(p.X, p.Y + 100.0));
            }
            // m is nonzero here because horizontal lines were handled above.
            double MNormLine = -1.0 / m;
            double QNormLine = p.Y - MNormLine * p.X;
            return new Line2D(p, new Point2D(p.X + 100.0, MNormLine * (p.X + 100.0) + QNormLine));
        }

        /// <summary>
        /// Calculate the minimium distance between a line and p
        /// </summary>
        /// <param name="p"> the point to evaluate </param>
        /// <returns> the distance </returns>
        public double DistMinFromPoint(Point2D p)
        {
            // Axis-aligned lines skip the normal-line construction.
            if (this.Vertical) return Math.Abs(p.X - _P0.X);
            if (this.Horizontal) return Math.Abs(p.Y - _P0.Y);
            // Foot of the perpendicular. For example, line y=x and p (0,2) give foot (1,1) and
            // distance √2.
            Line2D _NormalLine = GetNormalLinePassThrowPoint(p);
            Point2D _PointInt = IntersectWithLine(_NormalLine);
            return _PointInt.DistanceFromPoint(p);
        }

        /// <summary>
        /// Check if a point is in the region defined by the lines borders
        /// </summary>
        /// <param name="p"> the point to check</param>
        /// <returns> true if point is internal false spec </returns>
        public bool IsPointInternal(Point2D p)
        {
            // Bounding-box test with a 1e-4 margin. It does not check that p lies on the line, so
            // it acts as a segment test only for collinear points.
            return p.X >= Math.Min(_P0.X, _P1.X) - Constants.cEpsilonForQuote
                && p.X <= Math.Max(_P0.X, _P1.X) + Constants.cEpsilonForQuote
                && p.Y >= Math.Min(_P0.Y, _P1.Y) - Constants.cEpsilonForQuote
                && p.Y <= Math.Max(_P0.Y, _P1.Y) + Constants.cEpsilonForQuote;
        }
        /// <summary>
        /// Clona un me
        /// </summary>
        public Line2D Clone()
        {
            return new Line2D(_P0, _P1);
        }
        #endregion

    }
}
