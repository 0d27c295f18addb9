using System;
using System.Reflection;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    public class FlashNestGeometryTests
    {
        private static readonly Assembly FlashNest = Assembly.Load("FlashNest");

        private static object Point(double x, double y)
        {
            object p = Activator.CreateInstance(FlashNest.GetType("FlashNest.mGlobals+ApplicationPoint"));
            p.GetType().GetField("X").SetValue(p, x);
            p.GetType().GetField("Y").SetValue(p, y);
            return p;
        }

        private static object Segment(string kind, double x1, double y1, double x2, double y2)
        {
            object s = Activator.CreateInstance(FlashNest.GetType("FlashNest.mGlobals+" + kind));
            s.GetType().GetField("StartPoint").SetValue(s, Point(x1, y1));
            s.GetType().GetField("EndPoint").SetValue(s, Point(x2, y2));
            return s;
        }

        private static double[] Crossing(object seg1, object seg2, object falsePoint = null)
        {
            object p = FlashNest.GetType("FlashNest.mIntersezioni").GetMethod("mGetIntersectionPoint").Invoke(null, new[] { seg1, seg2, falsePoint });
            return p == null ? null : new[] { Math.Round((double)p.GetType().GetField("X").GetValue(p), 3), Math.Round((double)p.GetType().GetField("Y").GetValue(p), 3) };
        }

        /// <summary>
        /// The crossing of two lines; of a line and an arc, the root on the arc (the half circle
        /// above the X axis is crossed once by a line rising through its centre); parallel lines
        /// have none.
        /// </summary>
        [Fact]
        public void SegmentsCrossWhereTheyMeet()
        {
            Assert.Equal(new[] { 5.0, 5.0 }, Crossing(Segment("ApplicationLine", 0, 0, 10, 10), Segment("ApplicationLine", 0, 10, 10, 0)));

            object arc = Segment("ApplicationArc", 8, 0, 2, 0);
            arc.GetType().GetField("CenterPoint").SetValue(arc, Point(5, 0));
            arc.GetType().GetField("Radius").SetValue(arc, 3.0);
            arc.GetType().GetField("AStart").SetValue(arc, 0.0);
            arc.GetType().GetField("AEnd").SetValue(arc, 180.0);
            Assert.Equal(new[] { 5.0, 3.0 }, Crossing(Segment("ApplicationLine", 5, -5, 5, 5), arc));

            Assert.Null(Crossing(Segment("ApplicationLine", 0, 0, 10, 0), Segment("ApplicationLine", 0, 5, 10, 5)));
        }
    }
}
