using System;

namespace FlashNest
{
    /// <summary>
    /// The geometry records the nesting routines share (points, lines and arcs in the sheet plane, angles
    /// in degrees counter-clockwise from the X axis) and the distance between two points.
    /// </summary>
    internal static class mGlobals
    {
        public class ApplicationPoint
        {
            public double X;
            public double Y;

            public ApplicationPoint GetCopy()
            {
                return new ApplicationPoint { X = X, Y = Y };
            }
        }

        public class ApplicationLine
        {
            public ApplicationPoint StartPoint = new ApplicationPoint();
            public ApplicationPoint EndPoint = new ApplicationPoint();

            public bool IsOneArc { get { return false; } }

            /// <summary>Whether the point lies on the segment (within 0.1).</summary>
            public bool IsAPoint(ApplicationPoint p)
            {
                return Math.Abs(mGetDistanza(StartPoint, p) + mGetDistanza(p, EndPoint) - mGetDistanza(StartPoint, EndPoint)) < 0.1;
            }

            public double mGetLenght()
            {
                return mGetDistanza(StartPoint, EndPoint);
            }

            /// <summary>The direction from start to end, 0 to 360.</summary>
            public double mGetAngle()
            {
                double angle = Math.Atan2(EndPoint.Y - StartPoint.Y, EndPoint.X - StartPoint.X) * 180.0 / Math.PI;
                return angle < 0 ? angle + 360.0 : angle;
            }

            /// <summary>
            /// The quadrant of an angle: 1 to 4 inside one, 12, 23, 34 or 41 on the axis between two.
            /// </summary>
            public int mGetQuadrante(double angle)
            {
                angle = Math.Round(((angle % 360.0) + 360.0) % 360.0, 6);
                if (angle == 0.0) return 41;
                if (angle == 90.0) return 12;
                if (angle == 180.0) return 23;
                if (angle == 270.0) return 34;
                return angle < 90.0 ? 1 : angle < 180.0 ? 2 : angle < 270.0 ? 3 : 4;
            }
        }

        /// <summary>An arc run counter-clockwise from AStart to AEnd.</summary>
        public class ApplicationArc : ApplicationLine
        {
            public ApplicationPoint CenterPoint = new ApplicationPoint();
            public double Radius;
            public double AStart;
            public double AEnd;

            public new bool IsOneArc { get { return true; } }

            /// <summary>Whether the point lies on the arc (within 0.1 of its circle, between its angles).</summary>
            public new bool IsAPoint(ApplicationPoint p)
            {
                if (Math.Abs(mGetDistanza(CenterPoint, p) - Radius) >= 0.1)
                    return false;
                var radius = new ApplicationLine { StartPoint = CenterPoint, EndPoint = p };
                double sweep = ((AEnd - AStart) % 360.0 + 360.0) % 360.0;
                double at = ((radius.mGetAngle() - AStart) % 360.0 + 360.0) % 360.0;
                return sweep == 0.0 || at <= sweep + 1e-6;
            }
        }

        public static double mGetDistanza(ApplicationPoint p1, ApplicationPoint p2)
        {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
        }
    }
}
