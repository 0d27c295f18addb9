/*
 * Holds a mutable 2D point as two public doubles, with arithmetic, a distance-tolerant comparison
 * and helpers that work on the line through two points. Each instance method forwards to the
 * static method of the same name, passing the receiver as the first point, so the math lives in
 * one place. Equality uses the distance limit from Constants, while the alignment test uses none.
 */
using System;
using System.Linq;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Define a point 2D by X and Y coordinate
    /// </summary>
    public struct Point2D
    {
        #region PublicMembers
        public Double X;
        public Double Y;
        #endregion

        #region Constructors

        /// <summary>
        /// Point2D ctor
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public Point2D(Double x, Double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Ctor using point3D
        /// </summary>
        /// <param name="p">origin</param>
        public Point2D(Point3D p)
        {
            // Projection from 3D: Z is dropped, so (1, 2, 7) becomes (1, 2).
            X = p.X;
            Y = p.Y;
        }

        /// <summary>
        /// Copy ctor
        /// </summary>
        /// <param name="p">origin</param>
        public Point2D(Point2D p)
        {
            X = p.X;
            Y = p.Y;
        }

        /// <summary>
        /// ctor using array
        /// </summary>
        /// <param name="values">origin</param>
        public Point2D(Double[] values)
        {
            // Only an array of exactly two values is accepted, read as X then Y; null raises
            // ArgumentNullException and any other length raises ArgumentOutOfRangeException.
            if (values != null && values.Length == 2)
            {
                X = values[0];
                Y = values[1];
            }
            else if (values == null)
            {
                throw new ArgumentNullException();
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// ctor using 2/1D array
        /// </summary>
        /// <param name="values">origin</param>
        public Point2D(Double[,] values)
        {
            if (values != null)
            {
                // Accepts either a 1x2 row or a 2x1 column, so both {{3, 4}} and {{3}, {4}} give
                // (3, 4); any other shape is rejected.
                if (values.GetLength(0) == 1 && values.GetLength(1) == 2)
                {
                    X = values[0, 0];
                    Y = values[0, 1];
                }
                else if (values.GetLength(0) == 2 && values.GetLength(1) == 1)
                {
                    X = values[0, 0];
                    Y = values[1, 0];
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            else if (values == null)
            {
                throw new ArgumentNullException();
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
        #region Operators

        public static bool operator ==(Point2D p1, Point2D p2)
        {
            // Points count as equal when closer than cEpsilonForDistance (0.0001): (0, 0) and
            // (0.00005, 0) compare equal, while (0, 0) and (0.0002, 0) do not.
            return Math.Abs(DistanceFromPoint(p1, p2)) < Constants.cEpsilonForDistance;
        }

        public static bool operator !=(Point2D p1, Point2D p2)
        {
            return !(p1 == p2);
        }

        public static Point2D operator +(Point2D p1, Point2D p2)
        {
            return AddPoint(p1, p2);
        }

        public static Point2D operator -(Point2D p1, Point2D p2)
        {
            return SubPoint(p1, p2);
        }

        /// <summary>
        /// Equals and GetHashCode defer to ValueType, so they compare fields exactly and do not use
        /// the distance tolerance that == applies.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return "X=" + X + ";Y=" + Y;
        }

        public Double DistanceFromPoint(Point2D p)
        {
            return DistanceFromPoint(this, p);
        }

        public Point2D MiddlePoint(Point2D p)
        {
            return MiddlePoint(this, p);
        }

        public Boolean ThreePointsAlign(Point2D p2, Point2D p3)
        {
            return ThreePointsAlign(this, p2, p3);
        }

        public Point2D AddPoint(Point2D p2)
        {
            return AddPoint(this, p2);
        }

        public Point2D SubPoint(Point2D p2)
        {
            return SubPoint(this, p2);
        }

        public Point2D GetPointHavingXCoordinate(Point2D p2, Double xCoord)
        {
            return GetPointHavingXCoordinate(this, p2, xCoord);
        }

        public Point2D GetPointHavingYCoordinate(Point2D p2, Double yCoord)
        {
            return GetPointHavingYCoordinate(this, p2, yCoord);
        }

        public Double GetAngleFromXAxeToPoint()
        {
            return GetAngleFromXAxeToPoint(this);
        }

        public static Double DistanceFromPoint(Point2D p1, Point2D p2)
        {
            // Euclidean distance; for (0, 0) and (3, 4) this gives sqrt(9 + 16) = 5.
            Double distance = Math.Sqrt(Math.Pow((p1.X - p2.X), 2) + Math.Pow((p1.Y - p2.Y), 2));
            return distance;
        }

        public static Point2D MiddlePoint(Point2D p1, Point2D p2)
        {
            return new Point2D((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
        }

        public static Boolean ThreePointsAlign(Point2D p1, Point2D p2, Point2D p3)
        {
            // The cross product of the vectors built from p1, p2 and from p2, p3 must have a
            // module of exactly zero, with no tolerance; (0, 0), (1, 1), (2, 2) pass.
            Vector3D v1 = new Vector3D(p1, p2);
            Vector3D v2 = new Vector3D(p2, p3);
            Vector3D v3 = Vector3D.VectorProduct(v1, v2);
            return v3.Module == 0;
        }

        public static Point2D AddPoint(Point2D p1, Point2D p2)
        {
            return new Point2D(p1.X + p2.X, p1.Y + p2.Y);
        }

        public static Point2D SubPoint(Point2D p1, Point2D p2)
        {
            return new Point2D(p1.X - p2.X, p1.Y - p2.Y);
        }

        public static Point2D GetPointHavingXCoordinate(Point2D p1, Point2D p2, Double xCoord)
        {
            Vector3D v = new Vector3D(p1, p2);
            // Normalizing makes the check below test the direction's X share rather than the raw
            // length, so a nearly vertical pair is refused whatever its size.
            v.Normalize();

            if (Math.Abs(v.X) < Constants.cEpsilonForVersorComponent)
                throw new ArgumentException("Entry point have same X coordinate");

            // paramDir is the distance along the unit direction from p1 to reach xCoord. For p1
            // (0, 0), p2 (2, 4) and xCoord 1, the direction is about (0.447, 0.894), paramDir is
            // about 2.236 and the result is (1, 2). The point lies on the infinite line, not only
            // between p1 and p2.
            Double paramDir = (xCoord - p1.X) / v.X;
            return new Point2D(xCoord, p1.Y + v.Y * (paramDir));
        }

        public static Point2D GetPointHavingYCoordinate(Point2D p1, Point2D p2, Double yCoord)
        {
            Vector3D v = new Vector3D(p1, p2);
            v.Normalize();

            // Same scheme as the X case with X and Y swapped; a direction with almost no Y
            // component would make the division blow up, so it is refused.
            if (Math.Abs(v.Y) < Constants.cEpsilonForVersorComponent)
                throw new ArgumentException("Entry point have same Y coordinate");

            Double paramDir = (yCoord - p1.Y) / v.Y;
            return new Point2D(p1.X + v.X * (paramDir), yCoord);
        }

        public static Double GetAngleFromXAxeToPoint(Point2D p)
        {
            Point2D origin = new Point2D();
            // A point within 0.0001 of the origin has no direction and is refused.
            if (DistanceFromPoint(origin, p) < Constants.cEpsilonForDistance)
                throw new ArgumentException("Null distance from origin!");

            Double angle;
            // Points on the Y axis resolve directly to pi/2 above the origin or 3*pi/2 below it,
            // so (0, -5) gives 3*pi/2.
            if (Math.Abs(p.X) < Constants.cEpsilonForDistance)
            {
                if (p.Y > 0) angle = Math.PI / 2;
                else angle = 3 * Math.PI / 2;
            }
            else
            {
                // Atan2 yields an angle between -pi and pi, which is then passed through
                // Angle.TransformAngleFrom0To2PI.
                angle = Math.Atan2(p.Y, p.X);
                angle = Angle.TransformAngleFrom0To2PI(angle);
            }

            return angle;
        }
        #endregion
    }
}
