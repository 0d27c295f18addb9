using System;
using RalneVo.Base;
using RalneVo.Base.VectorAlgebra;
using Xunit;

namespace Suite.Tests.Base
{
    /// <summary>071 RalneVo.Base.VectorAlgebra: matrices and the machine -> part -> face coordinate chain.</summary>
    public class VectorAlgebraTests
    {
        [Fact]
        public void ARotationMatrixTurnsTheAxesAndItsInverseTurnsThemBack()
        {
            Matrix3 r = Matrix3.RotationAround3Matrix(90);
            Assert.True(new Triple(r * ColumnVector3.One0) == Triple.One2);
            Assert.True(DoubleAccuracy.AreEqual(1, r.Determinant));
            Assert.True(r * Matrix3.InvertMatrix(r) == Matrix3.One);
        }

        [Fact]
        public void ASingularMatrixHasNoInverse()
        {
            Assert.Throws<ArgumentException>(() => Matrix3.InvertMatrix(new Matrix3(ColumnVector3.One0, ColumnVector3.One0, ColumnVector3.One2)));
        }

        [Fact]
        public void AFacePointIsCarriedToTheMachineAndBack()
        {
            var mcs = new MachineCoordinateSystem(LinearUnitsSystem.SI);
            var pcs = new PartCoordinateSystem(mcs, new Triple(10, 5, 0));
            var fcs = new EulerCoordinateSystem(pcs, new Triple(0, 0, 2), new EulerCoordinateSystem.EulerAngles(90, 0, 0));

            PointRepresentation inPart = new PointRepresentation(fcs, 1, 0, 0).GetParentCoordinateSystemRepresentation();
            PointRepresentation inMachine = inPart.GetParentCoordinateSystemRepresentation();
            Assert.True((Triple)inPart == new Triple(0, 1, 2));
            Assert.True((Triple)inMachine == new Triple(10, 6, 2));

            PointRepresentation back = PointRepresentation.GetChildCoordinateSystemRepresentation(
                PointRepresentation.GetChildCoordinateSystemRepresentation(inMachine, pcs), fcs);
            Assert.True((Triple)back == new Triple(1, 0, 0));
        }

        [Fact]
        public void ANonOrthogonalFaceConvertsBothWays()
        {
            var pcs = new MachineCoordinateSystem(LinearUnitsSystem.SI).ZeroPCS;
            var fcs = new GenericCoordinateSystem(pcs, Triple.Zero, new Triple(1, 0, 0), new Triple(1, 1, 0), new Triple(0, 0, 1));
            PointRepresentation inPart = new PointRepresentation(fcs, 1, 1, 0).GetParentCoordinateSystemRepresentation();
            Assert.True((Triple)inPart == new Triple(1 + Math.Sqrt(0.5), Math.Sqrt(0.5), 0));
            Assert.True((Triple)PointRepresentation.GetChildCoordinateSystemRepresentation(inPart, fcs) == new Triple(1, 1, 0));
        }

        [Fact]
        public void SwitchingToInchesConvertsPointsAndOrigins()
        {
            var mcs = new MachineCoordinateSystem(LinearUnitsSystem.SI);
            var pcs = new PartCoordinateSystem(mcs, new Triple(254, 0, 0));
            var point = new PointRepresentation(mcs, 254, 25.4, 0);
            Assert.Contains("[mm]", point.ToString());

            mcs.LUSystem = LinearUnitsSystem.Anglo;

            Assert.True((Triple)point == new Triple(10, 1, 0));
            Assert.True(pcs.OmegaTriple == new Triple(10, 0, 0));
            Assert.Contains("[in]", point.ToString());
        }

        [Fact]
        public void BadFramesAreRefused()
        {
            var pcs = new MachineCoordinateSystem(LinearUnitsSystem.SI).ZeroPCS;
            Assert.Throws<EulerCoordinateSystem.EulerAngles.InvalidAngleSpecificationException>(() => new EulerCoordinateSystem.EulerAngles(0, 100, 0));
            Assert.Throws<GenericCoordinateSystem.ComplanarVersorsException>(
                () => new GenericCoordinateSystem(pcs, Triple.Zero, Triple.One1, Triple.One2, new Triple(1, 1, 0)));
            Assert.Throws<InvalidOperationException>(() => new PointRepresentation(pcs.ParentMCS).GetParentCoordinateSystemRepresentation());
        }
    }
}
