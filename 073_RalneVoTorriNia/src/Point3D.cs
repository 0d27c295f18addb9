/*
 * Holds a mutable 3D point as three public doubles, with the same distance-tolerant equality,
 * arithmetic and line helpers as the 2D point, plus a Z variant. Instance methods forward to
 * static versions that take the receiver as the first point. Conversion from a 2D point sets Z to
 * zero. The line helpers find where the infinite line through two points reaches a chosen
 * coordinate value.
 */
using System;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Defines a 3D point with X,Y,Z coordinates
    /// </summary>
    public struct Point3D
    {
        #region PublicMembers
        public Double X;
        public Double Y;
        public Double Z;
        #endregion
        #region Constructors

        /// <summary>
        /// Point3D ctor
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="z">Z coordinate</param>
        public Point3D(Double x, Double y, Double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Copy ctor
        /// </summary>
        /// <param name="p">origin</param>
        public Point3D(Point3D p)
        {
            X = p.X;
            Y = p.Y;
            Z = p.Z;
        }

        /// <summary>
        /// ctor using array
        /// </summary>
        /// <param name="values">origin</param>
        public Point3D(Double[] values)
        {
            // Only a three-element array is accepted, read as X, Y, Z; null raises
            // ArgumentNullException and any other length raises ArgumentOutOfRangeException.
            if (values != null && values.Length == 3)
            {
                X = values[0];
                Y = values[1];
                Z = values[2];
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
        public Point3D(Double[,] values)
        {
            if (values != null)
            {
                // Accepts a 1x3 row or a 3x1 column, both read in X, Y, Z order; any other shape
                // raises ArgumentOutOfRangeException.
                if (values.GetLength(0) == 1 && values.GetLength(1) == 3)
                {
                    X = values[0, 0];
                    Y = values[0, 1];
                    Z = values[0, 2];
                }
                else if (values.GetLength(0) == 3 && values.GetLength(1) == 1)
                {
                    X = values[0, 0];
                    Y = values[1, 0];
                    Z = values[2, 0];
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

        /// <summary>
        /// Ctor using point2D
        /// </summary>
        /// <param name="p">origin</param>
        public Point3D(Point2D p)
        {
            X = p.X;
            Y = p.Y;
            // A 2D point is placed on the Z = 0 plane, so (1, 2) becomes (1, 2, 0).
            Z = 0;
        }


        #endregion
        #region Operators

        public static bool operator ==(Point3D p1, Point3D p2)
        {
            // Equality holds within cEpsilonForDistance (0.0001) of 3D distance, so (0, 0, 0) and
            // (0, 0.00005, 0.00005) are equal, being about 0.00007 apart.
            return Math.Abs(DistanceFromPoint(p1, p2)) < Constants.cEpsilonForDistance;
        }

        public static bool operator !=(Point3D p1, Point3D p2)
        {
            return !(p1 == p2);
        }
        public static Point3D operator +(Point3D p1, Point3D p2)
        {
            return AddPoint(p1, p2);
        }
        public static Point3D operator -(Point3D p1, Point3D p2)
        {
            return SubPoint(p1, p2);
        }

        /// <summary>
        /// Exact field comparison through ValueType, unlike the tolerant ==; two points equal under
        /// == may therefore differ here and hash differently.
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
            return "X=" + X + ";Y=" + Y + ";Z=" + Z;
        }

        public Double DistanceFromPoint(Point3D p)
        {
            return DistanceFromPoint(this, p);
        }

        public Point3D MiddlePoint(Point3D p)
        {
            return MiddlePoint(this, p);
        }

        public Boolean ThreePointsAlign(Point3D p2, Point3D p3)
        {
            return ThreePointsAlign(this, p2, p3);
        }

        public Point3D AddPoint(Point3D p2)
        {
            return AddPoint(this, p2);
        }

        public Point3D SubPoint(Point3D p2)
        {
            return SubPoint(this, p2);
        }

        public Point3D GetPointHavingXCoordinate(Point3D p2, Double xCoord)
        {
            return GetPointHavingXCoordinate(this, p2, xCoord);
        }

        public Point3D GetPointHavingYCoordinate(Point3D p2, Double yCoord)
        {
            return GetPointHavingYCoordinate(this, p2, yCoord);
        }

        public Point3D GetPointHavingZCoordinate(Point3D p2, Double zCoord)
        {
            return GetPointHavingZCoordinate(this, p2, zCoord);
        }

        public static Double DistanceFromPoint(Point3D p1, Point3D p2)
        {
            // Euclidean distance; (0, 0, 0) to (1, 2, 2) gives sqrt(1 + 4 + 4) = 3.
            Double distance = Math.Sqrt(Math.Pow((p1.X - p2.X), 2) + Math.Pow((p1.Y - p2.Y), 2) + Math.Pow((p1.Z - p2.Z), 2));
            return distance;
        }

        public static Point3D MiddlePoint(Point3D p1, Point3D p2)
        {
            return new Point3D((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2);
        }

        public static Boolean ThreePointsAlign(Point3D p1, Point3D p2, Point3D p3)
        {
            // The cross product of the vectors built from p1, p2 and from p2, p3 must have a
            // module of exactly zero, so points that are only nearly collinear because of rounding
            // report false.
            Vector3D v1 = new Vector3D(p1, p2);
            Vector3D v2 = new Vector3D(p2, p3);
            Vector3D v3 = Vector3D.VectorProduct(v1, v2);
            return v3.Module == 0;
        }

        public static Point3D AddPoint(Point3D p1, Point3D p2)
        {
            return new Point3D(p1.X + p2.X, p1.Y + p2.Y, p1.Z + p2.Z);
        }

        public static Point3D SubPoint(Point3D p1, Point3D p2)
        {
            return new Point3D(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z);
        }

        public static Point3D GetPointHavingXCoordinate(Point3D p1, Point3D p2, Double xCoord)
        {
            Vector3D v = new Vector3D(p1, p2);
            // The unit direction lets the check below refuse lines almost perpendicular to the X
            // axis, where dividing by v.X would blow up.
            v.Normalize();
            if (Math.Abs(v.X) < Constants.cEpsilonForVersorComponent)
                throw new ArgumentException("Entry point have same X coordinate");

            // paramDir is the signed distance along the unit direction, and Y and Z advance by it
            // together: p1 (0, 0, 0), p2 (2, 2, 4) and xCoord 1 give (1, 1, 2).
            Double paramDir = (xCoord - p1.X) / v.X;
            return new Point3D(xCoord, p1.Y + v.Y * (paramDir), p1.Z + v.Z * (paramDir));
        }

        public static Point3D GetPointHavingYCoordinate(Point3D p1, Point3D p2, Double yCoord)
        {
            Vector3D v = new Vector3D(p1, p2);
            v.Normalize();
            if (Math.Abs(v.Y) < Constants.cEpsilonForVersorComponent)
                throw new ArgumentException("Entry point have same Y coordinate");

            // Same as the X case, solved on Y: p1 (0, 0, 0), p2 (2, 2, 4) and yCoord 1 give (1, 1,
            // 2).
            Double paramDir = (yCoord - p1.Y) / v.Y;
            return new Point3D(p1.X + v.X * (paramDir), yCoord, p1.Z + v.Z * (paramDir));
        }

        public static Point3D GetPointHavingZCoordinate(Point3D p1, Point3D p2, Double zCoord)
        {
            Vector3D v = new Vector3D(p1, p2);
            v.Normalize();
            if (Math.Abs(v.Z) < Constants.cEpsilonForVersorComponent)
                throw new ArgumentException("Entry point have same Z coordinate");

            // For the same points and zCoord 2, v.Z is 4/sqrt(24), about 0.816, so paramDir is
            // about 2.449 and the result is (1, 1, 2). The result may lie outside the p1 to p2
            // segment.
            Double paramDir = (zCoord - p1.Z) / v.Z;
            return new Point3D(p1.X + v.X * (paramDir), p1.Y + v.Y * (paramDir), zCoord);
        }
        #endregion
    }
}
