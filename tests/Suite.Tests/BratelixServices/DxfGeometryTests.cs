using System;
using System.Collections;
using System.Reflection;
using Bratelix.Services.v2;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    /// <summary>
    /// 008's DXF contours (Dxfgeometry) and the plane points of a tilted extrusion direction
    /// (Main.GetPlainPointsFromCoseni), reached through reflection since the types are internal.
    /// </summary>
    public class DxfGeometryTests
    {
        private static readonly Assembly Services = typeof(Sema).Assembly;

        private static object New(string type)
        {
            return Activator.CreateInstance(Services.GetType("Bratelix.Services.v2." + type, true), true);
        }

        private static object Get(object o, string field)
        {
            return o.GetType().GetField(field).GetValue(o);
        }

        private static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field).SetValue(o, value);
        }

        private static object Point(double x, double y)
        {
            object p = New("DxfPoint");
            Set(p, "X", x);
            Set(p, "Y", y);
            return p;
        }

        private static double[] Xyz(object p)
        {
            return new[] { (double)Get(p, "X"), (double)Get(p, "Y"), (double)Get(p, "Z") };
        }

        /// <summary>
        /// A closed polyline (type 1) of four vertices followed by a line of the same layer: the
        /// polyline's contour gets its closing side and is a ring; the line stays a contour of
        /// its own, with nothing added.
        /// </summary>
        [Fact]
        public void ClosedPolylineFollowedByALineIsClosed()
        {
            object geometry = New("Dxfgeometry");
            IList segments = (IList)Get(geometry, "Segments");
            bool first = true;
            foreach (var xy in new[] { new[] { 0.0, 0 }, new[] { 100.0, 0 }, new[] { 100.0, 50 }, new[] { 0.0, 50 } })
            {
                object vertex = New("DxfVertex");
                Set(vertex, "Point", Point(xy[0], xy[1]));
                Set(vertex, "PolyLineType", 1);
                Set(vertex, "NewPolyline", first);
                first = false;
                segments.Add(vertex);
            }
            object line = New("DxfLine");
            Set(line, "StartPoint", Point(200, 0));
            Set(line, "EndPoint", Point(300, 0));
            segments.Add(line);

            geometry.GetType().GetMethod("CreateGeometryList").Invoke(geometry, null);

            IList contours = (IList)Get(geometry, "GeometryList");
            Assert.Equal(2, contours.Count);
            IList polyline = (IList)Get(contours[0], "Segments");
            Assert.Equal(4, polyline.Count);
            Assert.Equal(new[] { 0.0, 50, 0 }, Xyz(Get(polyline[3], "StartPoint")));
            Assert.Equal(new[] { 0.0, 0, 0 }, Xyz(Get(polyline[3], "EndPoint")));
            Assert.Same(polyline[3], Get(polyline[0], "ObjectConnectedOnStart"));
            Assert.Same(polyline[0], Get(polyline[3], "ObjectConnectedOnEnd"));
            IList single = (IList)Get(contours[1], "Segments");
            Assert.Single(single);
            Assert.Same(line, single[0]);
            Assert.Null(Get(line, "ObjectConnectedOnStart"));
        }

        private static object Vertex(double x, double y, bool first)
        {
            object vertex = New("DxfVertex");
            Set(vertex, "Point", Point(x, y));
            Set(vertex, "PolyLineType", 1);
            Set(vertex, "NewPolyline", first);
            return vertex;
        }

        /// <summary>
        /// A closed polyline of a single vertex gives no segment; the line after it stays a
        /// contour of its own, with its ends free.
        /// </summary>
        [Fact]
        public void LineAfterASingleVertexPolylineStaysOpen()
        {
            object geometry = New("Dxfgeometry");
            IList segments = (IList)Get(geometry, "Segments");
            segments.Add(Vertex(0, 0, true));
            object line = New("DxfLine");
            Set(line, "StartPoint", Point(200, 0));
            Set(line, "EndPoint", Point(300, 0));
            segments.Add(line);

            geometry.GetType().GetMethod("CreateGeometryList").Invoke(geometry, null);

            IList contours = (IList)Get(geometry, "GeometryList");
            Assert.Single(contours);
            Assert.Same(line, ((IList)Get(contours[0], "Segments"))[0]);
            Assert.Null(Get(line, "ObjectConnectedOnStart"));
            Assert.Null(Get(line, "ObjectConnectedOnEnd"));
        }

        /// <summary>
        /// Input that ends with a closed polyline of a single vertex, after a closed rectangle:
        /// the rectangle is the one contour.
        /// </summary>
        [Fact]
        public void SingleVertexPolylineAtTheEndGivesNoContour()
        {
            object geometry = New("Dxfgeometry");
            IList segments = (IList)Get(geometry, "Segments");
            segments.Add(Vertex(0, 0, true));
            segments.Add(Vertex(100, 0, false));
            segments.Add(Vertex(100, 50, false));
            segments.Add(Vertex(0, 50, false));
            segments.Add(Vertex(7, 7, true));

            geometry.GetType().GetMethod("CreateGeometryList").Invoke(geometry, null);

            IList contours = (IList)Get(geometry, "GeometryList");
            Assert.Single(contours);
            Assert.Equal(4, ((IList)Get(contours[0], "Segments")).Count);
        }

        /// <summary>
        /// A closed polyline of two vertices, each with bulge 1 (a circle of radius 50): its
        /// closing side is the second half circle, not the diameter.
        /// </summary>
        [Fact]
        public void ClosedPolylineClosesWithTheLastVertexArc()
        {
            object geometry = New("Dxfgeometry");
            IList segments = (IList)Get(geometry, "Segments");
            foreach (object vertex in new[] { Vertex(0, 0, true), Vertex(100, 0, false) })
            {
                Set(vertex, "Bulge", 1.0);
                segments.Add(vertex);
            }

            geometry.GetType().GetMethod("CreateGeometryList").Invoke(geometry, null);

            IList circle = (IList)Get(((IList)Get(geometry, "GeometryList"))[0], "Segments");
            Assert.Equal(2, circle.Count);
            Assert.Equal("DxfArc", circle[1].GetType().Name);
            double[] centre = Xyz(Get(circle[1], "CenterPoint"));
            Assert.Equal(50.0, centre[0], 6);
            Assert.Equal(0.0, centre[1], 6);
            Assert.Equal(50.0, (double)Get(circle[1], "Radius"), 6);
        }

        /// <summary>
        /// For a direction tilted 45 degrees from Z (cosines 0.707107, 0, 0.707107) the three
        /// points lie in the plane normal to it: both P2 and P3 are 10 from P1 and at right
        /// angles to the direction, and (P2 - P1) x (P3 - P1) points along the direction, as it
        /// does for a side face (cosines 1, 0, 0).
        /// </summary>
        [Fact]
        public void PlanePointsOfATiltedDirectionAreNormalToIt()
        {
            MethodInfo points = Services.GetType("Bratelix.Services.v2.Main", true).GetMethod("GetPlainPointsFromCoseni");
            foreach (var n in new[] { new[] { Math.Sqrt(0.5), 0, Math.Sqrt(0.5) }, new[] { 1.0, 0, 0 }, new[] { 0.0, Math.Sqrt(0.5), Math.Sqrt(0.5) } })
            {
                object[] args = { n[0], n[1], n[2], 100.0, null, null, null };
                points.Invoke(null, args);
                double[] p1 = Xyz(args[4]), p2 = Xyz(args[5]), p3 = Xyz(args[6]);
                double[] u = { p2[0] - p1[0], p2[1] - p1[1], p2[2] - p1[2] };
                double[] v = { p3[0] - p1[0], p3[1] - p1[1], p3[2] - p1[2] };
                Assert.Equal(10.0, Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]), 2);
                Assert.Equal(0.0, u[0] * n[0] + u[1] * n[1] + u[2] * n[2], 2);
                Assert.Equal(0.0, v[0] * n[0] + v[1] * n[1] + v[2] * n[2], 2);
                double[] w = { u[1] * v[2] - u[2] * v[1], u[2] * v[0] - u[0] * v[2], u[0] * v[1] - u[1] * v[0] };
                Assert.InRange(w[0] * n[0] + w[1] * n[1] + w[2] * n[2], 99.9, 100.1);
            }
        }
    }
}
