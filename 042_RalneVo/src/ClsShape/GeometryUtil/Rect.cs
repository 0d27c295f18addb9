/*
 * A rectangle is stored as an origin plus a size, with y growing upward: Bottom is y and Top is y
 * plus height. AddRect grows it in place to the bounding box of itself and another rectangle.
 * LimitRect shrinks it to the overlap, which can leave a negative size. IsNull flags negative or
 * near-empty sizes. INVALID_RECT tests whether all four fields sit at Double.MaxValue.
 */
using System;
namespace RalneVo.ClsShape.GeometryUtil
{
    internal struct Rect
    {
        internal double x;
        internal double y;
        internal double width;
        internal double height;

        internal double Left { get { return x; } }
        internal double Right { get { return x + width; } }
        internal double Bottom { get { return y; } }
        internal double Top { get { return y + height; } }

        internal Rect(double _x, double _y, double _width, double _height)
        {
            x = _x;
            y = _y;
            width = _width;
            height = _height;
        }

        // imposta le coordinate del rettangolo
        internal void Initialize(double _x, double _y, double _width, double _height)
        {
            x = _x;
            y = _y;
            width = _width;
            height = _height;
        }

        // modifica le coordinate del rettangolo per farlo contenere il rettangolo indicato 
        internal void AddRect( Rect ir)
        {
            // The Min variables start from this rectangle and the Max variables from ir, and each
            // pair ends with the wider bound. Example: this (0,0,2,2) and ir (1,-1,3,2) give x 0,
            // right 4, y -1, top 2, so the result is (0,-1,4,3).
            double xMin = this.x;
            double xMax = ir.x;
            double rightMin = xMin + this.width;
            double rightMax = xMax + ir.width;
            double yMin = this.y;
            double yMax = ir.y;
            double topMin = yMin + this.height;
            double topMax = yMax + ir.height;
            if (xMax < xMin) 
                xMin = xMax;
            if (rightMax > rightMin) 
                rightMin = rightMax;
            if (yMax < yMin) 
                yMin = yMax;
            if (topMax > topMin) 
                topMin = topMax ;
            this.x = xMin;
            this.width = rightMin - xMin;
            this.y = yMin;
            this.height = topMin - yMin;
        }
        // limita le misure del rettangolo alle dimensioni indicate 
        internal void LimitRect(Rect ir)
        {
            // Keeps the tighter bound of each pair. Example: this (0,0,4,4) and ir (1,1,2,5) give
            // (1,1,2,3). For disjoint rectangles such as (0,0,1,1) and (2,0,1,1), x becomes 2 and
            // right 1, so width is -1.
            double xMin = this.x;
            double xMax = ir.x;
            double rightMin = xMin + this.width;
            double rightMax = xMax + ir.width;
            double yMin = this.y;
            double yMax = ir.y;
            double topMin = yMin + this.height;
            double topMax = yMax + ir.height;
            if (xMin < xMax)
                xMin = xMax;
            if (rightMin > rightMax)
                rightMin = rightMax;
            if (yMin < yMax)
                yMin = yMax;
            if (topMin > topMax)
                topMin = topMax;
            this.x = xMin;
            this.width = rightMin - xMin;
            this.y = yMin;
            this.height = topMin - yMin;
        }

        // verifica se il rettangolo è vuoto 
        internal bool IsNull
        {
            get
            {
                // Either size below zero is enough, while near-empty needs both below 0.01.
                // Example: width 0.005 with height 5 is not null.
                return ( width < 0 || height < 0 || ( width < 0.01 && height < 0.01 ) );
            }
        }
        // verifica se il rettangolo non è valido 
        internal bool INVALID_RECT()
        {
            // The 0.01 tolerance is applied to each of the four fields; the test is true only if
            // all four match.
            return ( Math.Abs(x- Double.MaxValue) < 0.01 && Math.Abs(y - Double.MaxValue) < 0.01 && 
                Math.Abs(width- Double.MaxValue) < 0.01 && Math.Abs(height - Double.MaxValue ) < 0.01 );
        }
    }
}
