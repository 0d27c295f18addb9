using System;
using RalneVo.TorriNia;
using Xunit;

namespace Suite.Tests.Base
{
    /// <summary>073 RalneVo.TorriNia: head angles, plane and space geometry, matrices.</summary>
    public class TorriNiaTests
    {
        static void Near(double expected, double actual) { Assert.Equal(expected, actual, 6); }

        [Fact]
        public void AToolVersorGoesToHeadAnglesAndBack()
        {
            Near(Math.PI, Angle.DegreesToRadian(180.0));
            var tool = new Vector3D(0.5, 0.5, Math.Sqrt(0.5));
            Angle.GetCBAxisFromVector(tool, out double b, out double c);
            Near(-Math.PI / 4, b);
            Near(5 * Math.PI / 4, c);
            Assert.True(Angle.GetVersorFromCBAxis(b, c) == tool);
        }

        [Fact]
        public void AnglesAreBroughtIntoZeroToTwoPi()
        {
            Near(3 * Math.PI / 2, Angle.TransformAngleFrom0To2PI(-Math.PI / 2));
            Near(0, Angle.TransformAngleFrom0To2PI(2 * Math.PI));
        }

        [Fact]
        public void LinesMeetAndThreePointsMakeAnArc()
        {
            var l1 = new Line2D(new Point2D(0, 1), new Point2D(1, 3));      // y = 2x + 1
            var l2 = new Line2D(new Point2D(0, 4), new Point2D(4, 0));      // y = -x + 4
            Assert.True(l1.IntersectWithLine(l2) == new Point2D(1, 3));

            var arc = new Arc(new Point2D(1, 0), new Point2D(0, 1), new Point2D(-1, 0));
            Assert.True(arc.CenterPoint == new Point2D(0, 0));
            Assert.True(arc.Ccw);
            Near(Math.PI, arc.Length);
        }

        [Fact]
        public void ParallelLinesAndAlignedPointsAreRefused()
        {
            var l1 = new Line2D(new Point2D(0, 0), new Point2D(1, 1));
            Assert.Throws<ArgumentException>(() => l1.IntersectWithLine(new Line2D(new Point2D(0, 1), new Point2D(1, 2))));
            Assert.Throws<ArgumentException>(() => new Arc(new Point2D(0, 0), new Point2D(1, 1), new Point2D(2, 2)));
            Assert.Throws<ArgumentException>(() => new Face(new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(2, 0, 0), false));
        }

        [Fact]
        public void LocalFramesAndFacesConvertPoints()
        {
            var system = new LocalSystem();
            system.RotateAroundZAxe(true, Math.PI / 2);
            Assert.True(system.LocalToAbsolute(new Point3D(1, 0, 0)) == new Point3D(0, 1, 0));
            Assert.True(system.AbsoluteToLocal(new Point3D(0, 1, 0)) == new Point3D(1, 0, 0));

            var face = new Face(new Point3D(1, 1, 1), new Point3D(1, 3, 1), new Point3D(0, 1, 1), false);
            Assert.True(face.LocalPointToAbsolutePoint(new Point3D(2, 1, 0)) == new Point3D(0, 3, 1));
            Assert.True(face.AbsolutePointToLocalPoint(new Point3D(0, 3, 1)) == new Point3D(2, 1, 0));
        }

        [Fact]
        public void AMatrixTimesItsInverseIsTheIdentity()
        {
            var m = new LinearMatrix(new double[,] { { 2, 0, 1 }, { 1, 3, 0 }, { 0, 1, 4 } });
            Near(25, m.Det);
            Assert.True(m * LinearMatrix.GetInverseMatrix(m) == new LinearMatrix(new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } }));
        }

        [Fact]
        public void NonSquareOrSingularMatricesHaveNoInverse()
        {
            Assert.Throws<ArgumentException>(() => LinearMatrix.Determinant(new LinearMatrix(2, 3)));
            Assert.Throws<ArgumentException>(() => LinearMatrix.GetInverseMatrix(new LinearMatrix(new double[,] { { 1, 2 }, { 2, 4 } })));
        }
    }
}
