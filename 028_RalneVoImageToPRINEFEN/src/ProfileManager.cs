/*
 * Turns the foreground pixels of a two-colour bitmap into point chains. GetProfiles collects every
 * foreground pixel, then repeatedly starts a chain at the first one remaining. GetProfile walks
 * from pixel to touching pixel and removes each visited pixel from the shared list, so each pixel
 * joins at most one chain. GetNextPoint chooses each step, preferring the direction GetLineTrend
 * gave for the previous step. Each chain is then passed through _rdpls with _eps, and its Y axis
 * is flipped against the bitmap height.
 */
using System;
using RalneVo.ImageToTPA;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace RalneVo.ImageToPRINEFEN
{
    internal class ProfileManager
    {
        private readonly RamerDouglasPeuckerLineSimplification _rdpls;
        /// <summary>
        /// Tolerance handed to the RamerDouglasPeucker call for every chain; the one _rdpls
        /// instance is reused across chains.
        /// </summary>
        private double _eps;

        internal ProfileManager()
        {
            _eps = 0.95;
            _rdpls = new RamerDouglasPeuckerLineSimplification();
        }

        internal List<Profile> GetProfiles(Bitmap bitmap, int bgColor, int frColor)
        {
            List<Profile> profiles = new List<Profile>();
            List<List<Point>> liste = new List<List<Point>>();
            List<Point> pointsInFrColor = new List<Point>();
            Color toBeFound = Color.FromArgb(frColor);
            Color backgroundColor = Color.FromArgb(bgColor);
            List<Point> profile = new List<Point>();

            // Scanning column by column already yields points ordered by X then Y, the same order
            // the sort below keeps, so each chain starts at the leftmost, then topmost, remaining
            // pixel.
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    Point p = new Point(i, j);
                    if (bitmap.GetPixel(p.X, p.Y) == toBeFound)
                    {
                        pointsInFrColor.Add(p);
                    }
                }
            }

            pointsInFrColor = pointsInFrColor.OrderBy(x => x.X).ThenBy(x => x.Y).ToList();

            // The loop ends because each GetProfile call removes at least its start point from the
            // list.
            while (pointsInFrColor.Count > 0)
            {
                Point p = pointsInFrColor.FirstOrDefault();
                profile = new List<Point>();
                GetProfile(p, LineTrend.NONE, ref pointsInFrColor, profile);
                if (profile.Count > 0)
                    liste.Add(profile);
            }


            foreach (var item in liste)
            {
                Profile px = new Profile();
                px.ImagePoints = item;
                List<RealPoint> points = RealPoint.ConvertTo(item);
                List<RealPoint> estrapolati = new List<RealPoint>();
                _rdpls.RamerDouglasPeucker(points, _eps, estrapolati);
                List<RealPoint> points_CS = new List<RealPoint>();
                foreach (RealPoint p in estrapolati)
                {
                    // Y is flipped against the bitmap height: with height 300, pixel row 10
                    // becomes 290 and row 0 becomes 300.
                    points_CS.Add(new RealPoint(p.X, bitmap.Height - p.Y));
                }
                px.Coordinates = points_CS;

                profiles.Add(px);
            }

            return profiles;
        }
        /// <summary>
        /// Computes a circle centre by solving, with Cramer's rule, a 2x2 linear system built from
        /// coordinate sums. The radius is the root mean square distance of the points from that
        /// centre.
        /// </summary>
        private void LandauSmith(List<RealPoint> points, out double centerX, out double centerY, out double radius)
        {
            centerX = centerY = radius = 0;
            double sumX, sumX2, sumXY, sumY, sumY2, sumX3, sumXY2, sumY3, sumX2Y;
            sumX = sumX2 = sumXY = sumY = sumY2 = sumX3 = sumXY2 = sumY3 = sumX2Y = 0;

            int n = points.Count;

            for (int i = 0; i < n; i++)
            {
                double x = points[i].X;
                double y = points[i].Y;
                sumX += x;
                sumX2 += x * x;
                sumXY += x * y;
                sumY += y;
                sumY2 += y * y;
                sumX3 += x * x * x;
                sumXY2 += x * y * y;
                sumY3 += y * y * y;
                sumX2Y += x * x * y;
            }

            double c = 2 * (sumX * sumX - n * sumX2);
            double b = 2 * (sumX * sumY - n * sumXY);
            double a = b;
            double d = 2 * (sumY * sumY - n * sumY2);
            double e = sumX2 * sumX - n * sumX3 + sumX * sumY2 - n * sumXY2;
            double f = sumX2 * sumY - n * sumY3 + sumY * sumY2 - n * sumX2Y;

            // When the determinant c*d - a*b is zero, as with no points or with all points on one
            // line, the results are infinite or NaN rather than an exception, since all the
            // arithmetic is in double.
            centerX = (e * d - f * b) / (c * d - a * b);
            centerY = (c * f - a * e) / (c * d - a * b);
            radius = Math.Sqrt((sumX2 - 2 * sumX * centerX + n * centerX * centerX + sumY2 - 2 * sumY * centerY + n * centerY * centerY) / n);
        }

        /// <summary>
        /// Diagonal steps match only at distance one, while horizontal and vertical ones match at
        /// any distance. For example, from (5,5) the point (6,6) gives UP_RIGHT, (5,2) gives DOWN_Y
        /// and (7,6) gives NONE.
        /// </summary>
        private static LineTrend GetLineTrend(Point start, Point end)
        {
            if (start.X + 1 == end.X && start.Y + 1 == end.Y)
                return LineTrend.UP_RIGHT;
            else if (start.X + 1 == end.X && start.Y - 1 == end.Y)
                return LineTrend.DOWN_RIGHT;
            else if (start.X - 1 == end.X && start.Y - 1 == end.Y)
                return LineTrend.DOWN_LEFT;
            else if (start.X - 1 == end.X && start.Y + 1 == end.Y)
                return LineTrend.UP_LEFT;
            else if (start.X < end.X && start.Y == end.Y)
                return LineTrend.RIGH_X;
            else if (start.X == end.X && start.Y > end.Y)
                return LineTrend.DOWN_Y;
            else if (start.X > end.X && start.Y == end.Y)
                return LineTrend.LEFT_X;
            else if (start.X == end.X && start.Y < end.Y)
                return LineTrend.UP_Y;
            else
                return LineTrend.NONE;
        }

        /// <summary>
        /// Walks from point while it still has a listed neighbour among the eight around it. The
        /// point is recorded, removed and replaced by the neighbour GetNextPoint picks. The point
        /// with no remaining neighbour ends the chain and is removed and recorded as well.
        /// </summary>
        private void GetProfile(Point point, LineTrend lt, ref List<Point> foreColorPoints, List<Point> profile)
        {
            while (true)
            {
                MatrixPointPositions mpp = new MatrixPointPositions();
                mpp.Init(point);

                Point p0 = Point.Empty;
                List<Point> pointsInMatrix = new List<Point>();
                foreach (Point p in foreColorPoints)
                {
                    bool foundIntoMatrix = false;
                    foreach (Point mp in mpp.Points)
                    {
                        if (mp.X == p.X && mp.Y == p.Y)
                        {
                            foundIntoMatrix = true;
                            break;
                        }
                    }
                    if (foundIntoMatrix)
                        pointsInMatrix.Add(p);
                }
                if (pointsInMatrix.Count <= 0)
                    break;

                profile.Add(point);

                p0 = pointsInMatrix.FirstOrDefault();

                Point nearestPoint = GetNextPoint(pointsInMatrix, point, p0, ref lt);

                foreColorPoints.Remove(point);

                profile.Add(point);

                point = nearestPoint;
            }
            foreColorPoints.Remove(point);
            profile.Add(point);
        }

        /// <summary>
        /// Prefers the neighbour that continues the current trend. If none does and there are
        /// several, it sorts them together with point by X then Y and takes the entry after point,
        /// or the one before when point sorts last. With a single neighbour it takes p0. The trend
        /// is then set to the step actually taken.
        /// </summary>
        private Point GetNextPoint(List<Point> pointsInMatrix, Point point, Point p0, ref LineTrend lt)
        {
            // The first step of a chain has no trend yet, so the trend is taken from the direction
            // toward the first neighbour, which then always matches.
            if (lt == LineTrend.NONE)
                lt = GetLineTrend(point, p0);
            Point nextLocal = p0;
            bool found = false;
            int temp = (int)lt;
            int curr;
            foreach (Point x in pointsInMatrix)
            {
                curr = (int)GetLineTrend(point, x);
                if (temp == curr)
                {
                    nextLocal = x;
                    found = true;
                    break;
                }
            }
            // For example, from (5,5) with trend RIGH_X and neighbours (5,6) and (6,6), neither
            // continues to the right. The sorted list is (5,5), (5,6), (6,6), so (5,6) is chosen.
            if (!found && pointsInMatrix.Count > 1)
            {
                List<Point> lp = pointsInMatrix.ToList();
                lp.Add(point);
                lp = lp.OrderBy(x => x.X).ThenBy(x => x.Y).ToList();
                if (lp.IndexOf(point) == lp.Count - 1)
                    nextLocal = lp[lp.IndexOf(point) - 1];
                else if (lp.IndexOf(point) < lp.Count - 1)
                    nextLocal = lp[lp.IndexOf(point) + 1];
            }
            lt = GetLineTrend(point, nextLocal);
            return nextLocal;
        }

        /// <summary>
        /// Pairs the raw traced pixels with the reduced, flipped coordinates that DoTCNFile writes;
        /// both lists start empty.
        /// </summary>
        internal class Profile
        {
            internal List<Point> ImagePoints { get; set; }
            internal List<RealPoint> Coordinates { get; set; }
            internal Profile()
            {
                Coordinates = new List<RealPoint>();
                ImagePoints = new List<Point>();
            }
        }
    }
}
