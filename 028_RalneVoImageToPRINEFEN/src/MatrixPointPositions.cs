/*
 * Holds the eight grid positions around a pixel, without the pixel itself, so the tracer can test
 * which remaining foreground pixels touch it. Points stays null until Init runs, and each Init
 * replaces the array.
 */
using System.Drawing;

namespace RalneVo.ImageToPRINEFEN
{
    internal class MatrixPointPositions
    {
        internal Point[] Points { get; private set; }

        internal void Init(Point point)
        {
            this.Points = new Point[8];
            this.Points[0] = new Point(point.X - 1, point.Y - 1);
            this.Points[1] = new Point(point.X - 1, point.Y + 1);
            this.Points[2] = new Point(point.X - 1, point.Y);
            this.Points[3] = new Point(point.X, point.Y - 1);
            this.Points[4] = new Point(point.X, point.Y + 1);
            this.Points[5] = new Point(point.X + 1, point.Y - 1);
            this.Points[6] = new Point(point.X + 1, point.Y);
            this.Points[7] = new Point(point.X + 1, point.Y + 1);
        }
    }
}
