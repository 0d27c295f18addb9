using System.Collections.Generic;
using ISOCNC.TRC;
using RalneVo.Base;
using RalneVo.Base.PlaneGeometry;
using Xunit;
using static ISOCNC.TRC.ToolRadiusCorrector;

namespace Suite.Tests.TRC
{
    public class ToolRadiusCorrectionTests
    {
        static PlanePoint P(double x, double y) { return new PlanePoint(x, y); }

        /// <summary>
        /// Runs a closed path through the pipe as the ISO interpreter does: the current move and the
        /// next one are in the pipe, the corrected current move is read, then the pipe slides on.
        /// </summary>
        static List<PlaneElement> Run(CorrectionType side, double radius, params PlaneElement[] path)
        {
            ToolRadiusCorrectedPipe pipe = new ToolRadiusCorrectedPipe(new TRCSettings(radius, side, SolutionKind.Normal, false));
            List<PlaneElement> result = new List<PlaneElement>();
            PlanePoint start = null;
            pipe.Add(path[0]);
            for (int i = 1; i < path.Length; i++)
            {
                pipe.Add(path[i]);
                List<PlaneElement> corrected = pipe.ExecuteCorrection(start);
                // a third element (after a junction arc) is the next move, corrected again on the next turn
                if (corrected.Count > 2)
                    corrected = corrected.GetRange(0, 2);
                result.AddRange(corrected);
                start = corrected[corrected.Count - 1].Head;
                pipe.RemoveFirstElement();
                pipe.ResetTRCPath();
            }
            return result;
        }

        static PlaneElement[] Square()
        {
            return new PlaneElement[] {
                new PlaneSegment(P(0, 0), P(10, 0)), new PlaneSegment(P(10, 0), P(10, 10)),
                new PlaneSegment(P(10, 10), P(0, 10)), new PlaneSegment(P(0, 10), P(0, 0)) };
        }

        [Fact]
        public void LeftCorrectionOfAnAnticlockwiseSquareRunsInside()
        {
            List<PlaneElement> path = Run(CorrectionType.Left, 1, Square());
            Assert.Equal(3, path.Count);
            Assert.True(path[0].Tail.CoincideWith(P(0, 1)));
            Assert.True(path[0].Head.CoincideWith(P(9, 1)));
            Assert.True(path[1].Head.CoincideWith(P(9, 9)));
            Assert.True(path[2].Head.CoincideWith(P(1, 9)));
        }

        [Fact]
        public void RightCorrectionGoesRoundTheOuterCorners()
        {
            List<PlaneElement> path = Run(CorrectionType.Right, 1, Square());
            Assert.Equal(6, path.Count);
            Assert.True(path[0].Head.CoincideWith(P(10, -1)));
            PlaneArc corner = Assert.IsType<PlaneArc>(path[1]);
            Assert.True(corner.CenterPoint.CoincideWith(P(10, 0)));
            Assert.Equal(PlaneArc.RotationDirection.CCW, corner.Direction);
            Assert.True(corner.Head.CoincideWith(P(11, 0)));
            Assert.True(path[2].Head.CoincideWith(P(11, 10)));

            // G39: segments meet at the intersection of their offsets, without the arc
            ToolRadiusCorrector g39 = new ToolRadiusCorrector(new TRCSettings(1, CorrectionType.Right, SolutionKind.ProfileReductionG39, true));
            short code = 0;
            PlaneElement[] sharp = g39.Correct(Square()[0], Square()[1], null, ref code);
            Assert.Single(sharp);
            Assert.True(sharp[0].Head.CoincideWith(P(11, -1)));
        }

        [Fact]
        public void ArcsKeepTheirCentreAndRefuseATooBigTool()
        {
            // an anticlockwise half circle of radius 5 then a segment, corrected on the outside
            PlaneArc arc = new PlaneArc(P(5, 0), P(-5, 0), P(0, 0), PlaneArc.RotationDirection.CCW);
            List<PlaneElement> path = Run(CorrectionType.Right, 1, arc, new PlaneSegment(P(-5, 0), P(-5, -10)));
            PlaneArc bigger = Assert.IsType<PlaneArc>(path[0]);
            Assert.Equal(6.0, bigger.Radius, 9);
            Assert.True(bigger.Head.CoincideWith(P(-6, 0)));

            // on the inside a tool bigger than the arc can't follow it
            ToolRadiusCorrectedPipe pipe = new ToolRadiusCorrectedPipe(new TRCSettings(6, CorrectionType.Left, SolutionKind.Normal, false));
            pipe.Add(arc);
            pipe.Add(new PlaneSegment(P(-5, 0), P(-5, -10)));
            CorrectedArcRadiusBiggerThanOriginalPathRadiusException e =
                Assert.Throws<CorrectedArcRadiusBiggerThanOriginalPathRadiusException>(() => pipe.ExecuteCorrection(null));
            Assert.Equal(RotationDirection.CCW, e.Direction);
            Assert.Same(arc, e.First);
        }

        [Fact]
        public void APathMustContinueWhereItEnded()
        {
            ToolRadiusCorrectedPipe pipe = new ToolRadiusCorrectedPipe(new TRCSettings(1, CorrectionType.Left, SolutionKind.Normal, false));
            pipe.Add(new PlaneSegment(P(0, 0), P(10, 0)));
            Assert.Throws<ToolRadiusCorrectedPipe.NotContinuingPathException>(() => pipe.Add(new PlaneSegment(P(11, 0), P(20, 0))));
            pipe.RemoveFirstElement();
            Assert.Throws<ToolRadiusCorrectedPipe.NonExistentPathException>(() => pipe.RemoveFirstElement());
        }
    }
}
