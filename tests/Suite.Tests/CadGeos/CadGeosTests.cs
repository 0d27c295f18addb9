using System;
using RalneVo.CadGeos.v2;
using Xunit;

namespace Suite.Tests.CadGeos
{
	/// <summary>
	/// The licence key as part 056 hands it to CadPnt.LicenseKey (its ClassCG.Guid).
	/// </summary>
	static class Key056
	{
		internal const string Guid = "00000000-0000-0000-0000-000000000003";
	}

	/// <summary>
	/// 026 planar arcs (CadArc) and the geometry that runs through them.
	/// </summary>
	[Collection("CadGeosKey")]
	public class CadArcTests
	{
		static CAD_PNT3D P(double x, double y) { return new CAD_PNT3D(x, y, 0.0); }

		[Fact]
		public void ArcFromThreePoints()
		{
			CAD_ARC3D arc = new CAD_ARC3D();
			Assert.Equal(1, CadArc.ArcThreePti(P(10, 0), P(0, 10), P(-10, 0), ref arc));
			Assert.Equal(0.0, arc.cp.x, 9);
			Assert.Equal(0.0, arc.cp.y, 9);
			Assert.Equal(10.0, arc.rad, 9);
			Assert.Equal(1, arc.sr); // anticlockwise through the top

			CadArc.ArcThreePti(P(10, 0), P(0, -10), P(-10, 0), ref arc);
			Assert.Equal(0, arc.sr);
			double len = CadGeo.GeoLengthArcPlane(arc);
			Assert.Equal(Math.PI * 10.0, len, 9);
		}

		[Fact]
		public void ThreePointsCoincidentOrAlignedGiveNoArc()
		{
			CAD_ARC3D arc = new CAD_ARC3D();
			Assert.Equal(0, CadArc.ArcThreePti(P(1, 1), P(1, 1), P(5, 2), ref arc));
			Assert.Equal(0, CadArc.ArcThreePti(P(0, 0), P(1, 1), P(2, 2), ref arc));
		}

		[Fact]
		public void LineArcIntersectionsFollowTheArc()
		{
			CAD_ARC3D ccw = new CAD_ARC3D(P(10, 0), P(-10, 0), new CAD_PNT2D(0, 0), 1);
			CAD_PNT2D p1 = new CAD_PNT2D(), p2 = new CAD_PNT2D();
			Assert.Equal(2, CadPnt.PntIntLinArc(2, new CAD_LINE2D(-20, 5, 20, 5), ccw, 1e-6, ref p1, ref p2));
			Assert.Equal(Math.Sqrt(75.0), p1.x, 9);
			Assert.Equal(-Math.Sqrt(75.0), p2.x, 9);

			// the same points walked the other way round
			CAD_ARC3D cw = new CAD_ARC3D(P(-10, 0), P(10, 0), new CAD_PNT2D(0, 0), 0);
			CadPnt.PntIntLinArc(2, new CAD_LINE2D(20, 5, -20, 5), cw, 1e-6, ref p1, ref p2);
			Assert.Equal(-Math.Sqrt(75.0), p1.x, 9);

			// the lower half misses the line
			CAD_ARC3D low = new CAD_ARC3D(P(10, 0), P(-10, 0), new CAD_PNT2D(0, 0), 0);
			Assert.Equal(0, CadPnt.PntIntLinArc(2, new CAD_LINE2D(-20, 5, 20, 5), low, 1e-6, ref p1, ref p2));
		}

		[Fact]
		public void SweepOfClosedAndOpenArcs()
		{
			double ang = 0;
			CAD_ARC3D quarterCw = new CAD_ARC3D(P(0, 10), P(10, 0), new CAD_PNT2D(0, 0), 0);
			CadGeo.GeoAngleArc(CAD_ANGLE.AG_DEGREE, quarterCw, ref ang);
			Assert.Equal(90.0, ang, 9);
			quarterCw.sr = 1;
			CadGeo.GeoAngleArc(CAD_ANGLE.AG_DEGREE, quarterCw, ref ang);
			Assert.Equal(270.0, ang, 9);

			CAD_ARC3D circle = new CAD_ARC3D(P(10, 0), P(10, 0), new CAD_PNT2D(0, 0), 1);
			Assert.Equal(20.0 * Math.PI, CadGeo.GeoLengthArcPlane(circle), 9);

			// an end on the centre: no radius, no angle
			CAD_ARC3D bad = new CAD_ARC3D(P(0, 0), P(10, 0), new CAD_PNT2D(0, 0), 0);
			Assert.Equal(0, CadGeo.GeoAngleArc(CAD_ANGLE.AG_DEGREE, bad, ref ang));
		}

		[Fact]
		public void TangentArcsFromALine()
		{
			CAD_ARC3D arc = new CAD_ARC3D();
			// leaves (10,0) heading +x and reaches (10,20): anticlockwise about (10,10)
			Assert.Equal(1, CadArc.ArcOutLinPnt(new CAD_LINE3D(P(0, 0), P(10, 0)), P(10, 20), ref arc));
			Assert.Equal(10.0, arc.cp.x, 9);
			Assert.Equal(10.0, arc.cp.y, 9);
			Assert.Equal(1, arc.sr);
			// arrives at (0,0) heading +x from (0,-20): the line goes on from the arc's end
			Assert.Equal(1, CadArc.ArcInpLinPnt(new CAD_LINE3D(P(0, 0), P(10, 0)), P(0, -20), ref arc));
			Assert.Equal(-10.0, arc.cp.y, 9);
			Assert.Equal(0, arc.sr);
			Assert.Equal(0.0, arc.ep.x, 9);
			// a point straight ahead has no tangent arc
			Assert.Equal(0, CadArc.ArcOutLinPnt(new CAD_LINE3D(P(0, 0), P(10, 0)), P(30, 0), ref arc));
		}

		[Fact]
		public void TwoPointsAndRadiusPickMinorOrMajorArc()
		{
			CAD_ARC3D arc = new CAD_ARC3D();
			Assert.Equal(1, CadArc.ArcTwoPtiRadiusWise(0, P(-3, 0), P(3, 0), 5.0, 1, ref arc));
			Assert.Equal(4.0, arc.cp.y, 9);
			Assert.Equal(1, CadArc.ArcTwoPtiRadiusWise(1, P(-3, 0), P(3, 0), 5.0, 1, ref arc));
			Assert.Equal(-4.0, arc.cp.y, 9);
			double ang = 0;
			CadGeo.GeoAngleArc(CAD_ANGLE.AG_DEGREE, arc, ref ang);
			Assert.True(ang > 180.0);
			// a radius shorter than half the chord spans nothing
			Assert.Equal(0, CadArc.ArcTwoPtiRadiusWise(0, P(-3, 0), P(3, 0), 2.0, 1, ref arc));
		}

		[Fact]
		public void AdjustMovesTheCentreOntoTheBisector()
		{
			bool circle = true;
			CAD_ARC3D arc = new CAD_ARC3D(P(0, 0), P(10, 0), new CAD_PNT2D(6, 5), 1);
			Assert.True(arc.ArcAdjust(ref circle));
			Assert.False(circle);
			Assert.Equal(5.0, arc.cp.x, 9);
			Assert.Equal(Math.Sqrt(50.0), arc.rad, 9);

			CAD_ARC3D onCentre = new CAD_ARC3D(P(0, 0), P(10, 0), new CAD_PNT2D(0, 0), 1);
			Assert.False(CadArc.ArcAdjust(ref onCentre, ref circle));
		}

		[Fact]
		public void HalfCircleInSpaceIsAdjusted()
		{
			// centre on the chord: the plane comes from the centre, start and mid point
			bool circle = true;
			CAD_ARCSPACE half = new CAD_ARCSPACE(new CAD_PNT3D(10, 0, 5), new CAD_PNT3D(-10, 0, 5), new CAD_PNT3D(0, 0, 5), new CAD_PNT3D(0, 0, 15), 0, 1);
			Assert.True(half.ArcAdjust(ref circle));
			Assert.False(circle);
			Assert.Equal(10.0, half.rad, 6);
			Assert.Equal(5.0, half.cp.z, 6);
		}

		[Fact]
		public void EllipticArcRotatedKeepsItsAxis()
		{
			CadPnt.LicenseKey = Key056.Guid;
			CAD_ARCCONICA arc = new CAD_ARCCONICA();
			arc.ell = new CAD_CONICA(new CAD_PNT2D(0, 0), 100, 40, CAD_ANGLE.AG_DEGREE, 0, 10.0);
			arc.sr = 1;
			arc.angO = 90;
			CAD_ARCCONICA turned = new CAD_ARCCONICA();
			Assert.Equal(1, CadPoli.ArcConicaRotate(CAD_ANGLE.AG_DEGREE, arc, new CAD_PNT2D(0, 0), 30, ref turned));
			Assert.Equal(30.0, turned.angI, 6);
			Assert.Equal(120.0, turned.angO, 6);
			Assert.Equal(30.0, turned.ell.angx, 6);
		}

		[Fact]
		public void PointOfAnOvalAtAnAngleLiesOnItsArcs()
		{
			CadPnt.LicenseKey = Key056.Guid;
			CAD_CONICA oval = new CAD_CONICA(new CAD_PNT2D(0, 0), 200, 100, CAD_ANGLE.AG_DEGREE, 0, 20.0);
			double[,] arcs = null;
			Assert.Equal(1, CadPoli.OvalCentreRadiusAxis(oval, 0, ref arcs));
			CAD_PNT2D p = new CAD_PNT2D();
			Assert.Equal(1, CadPoli.ConicaPntAng(CAD_ANGLE.AG_DEGREE, oval, 30, ref p));
			Assert.Equal(Math.Tan(Math.PI / 6), p.y / p.x, 6);
			// The point is as far from the centre of one of the oval's arcs as that arc's radius.
			double miss = double.MaxValue;
			for (int i = 2; i < arcs.GetLength(0); i++)
			{
				double r = Math.Sqrt(Math.Pow(arcs[i, 1] - arcs[i, 3], 2) + Math.Pow(arcs[i, 2] - arcs[i, 4], 2));
				miss = Math.Min(miss, Math.Abs(Math.Sqrt(Math.Pow(p.x - arcs[i, 3], 2) + Math.Pow(p.y - arcs[i, 4], 2)) - r));
			}
			Assert.Equal(0.0, miss, 6);
		}

		[Fact]
		public void GeometryWithArcRowsBoundsAndMirrors()
		{
			// square 10x10 whose right side is an anticlockwise half circle (row type 12)
			double[,] geo = { { 10, 0, 0, 0, 0 }, { 10, 10, 0, 0, 0 }, { 12, 10, 10, 10, 5 }, { 10, 0, 10, 0, 0 }, { 10, 0, 0, 0, 0 } };
			CAD_RECT3D rect = new CAD_RECT3D();
			CadGeo.GeometryToRect(geo, ref rect);
			Assert.Equal(15.0, rect.UX, 9);
			Assert.Equal(10.0, rect.UY, 9);

			double area = 0, perim = 0;
			short rot = 0;
			Assert.Equal(1, CadGeo.GeoGeometry(geo, ref area, ref perim, ref rot));
			Assert.Equal(100.0 + Math.PI * 12.5, Math.Abs(area), 1);
			Assert.Equal(0, rot); // anticlockwise

			double[,] mirr = null;
			CadGeo.GeometryMirror(geo, new CAD_LINE2D(0, 0, 0, 10), ref mirr);
			Assert.Equal(11.0, mirr[2, 0]);
			Assert.Equal(-10.0, mirr[2, 3], 9);
		}

		[Fact]
		public void GeometryOfBadShapeIsRefused()
		{
			double area = 0, perim = 0;
			short rot = 0;
			Assert.Equal(0, CadGeo.GeoGeometry(new double[4, 4], ref area, ref perim, ref rot));
			Assert.Equal(-1, rot);
		}
	}

	/// <summary>
	/// 026 arc linearisation (CadGeo.GeoLinearizeArc).
	/// </summary>
	[Collection("CadGeosKey")]
	public class CadLinearizeTests
	{
		[Fact]
		public void ArcLinearisedOnTheCircle()
		{
			CAD_ARC3D half = new CAD_ARC3D(new CAD_PNT3D(10, 0, 0), new CAD_PNT3D(-10, 0, 4), new CAD_PNT2D(0, 0), 1);
			double[,] pts = null;
			Assert.Equal(1, CadGeo.GeoLinearizeArc(half, 1, 1.0, 0.001, ref pts));
			int n = pts.GetLength(0);
			Assert.True(n > 3);
			for (int i = 1; i < n; i++)
			{
				Assert.Equal(10.0, Math.Sqrt(pts[i, 0] * pts[i, 0] + pts[i, 1] * pts[i, 1]), 6);
				Assert.True(pts[i, 1] >= -1e-9);
			}
			Assert.Equal(-10.0, pts[n - 1, 0], 9);
			Assert.Equal(4.0, pts[n - 1, 2], 9);
		}

		[Fact]
		public void ClosedArcRunsTheFullTurn()
		{
			CAD_ARC3D circle = new CAD_ARC3D(new CAD_PNT3D(10, 0, 0), new CAD_PNT3D(10, 0, 0), new CAD_PNT2D(0, 0), 1);
			double[,] pts = null;
			Assert.Equal(1, CadGeo.GeoLinearizeArc(circle, 1, 1.0, 0.001, ref pts));
			double minX = double.MaxValue;
			for (int i = 1; i < pts.GetLength(0); i++)
				minX = Math.Min(minX, pts[i, 0]);
			Assert.True(minX < -9.0);
		}

		[Fact]
		public void SpiralArcsTurnTheAskedWayAndReachTheOuterRadius()
		{
			foreach (short rot in new short[] { 0, 1 })
			{
				double[,] m = null;
				Assert.Equal(1, CadPoli.Twist(new CAD_PNT2D(0, 0), new CAD_PNT3D(10, 0, 0), rot, 2, -5, 20, ref m));
				int last = m.GetLength(0) - 1;
				for (int i = 2; i <= last; i++)
				{
					Assert.Equal(rot == 0 ? 11.0 : 12.0, m[i, 0]);
					double sx = m[i - 1, 1] - m[i, 4], sy = m[i - 1, 2] - m[i, 5];
					double ex = m[i, 1] - m[i, 4], ey = m[i, 2] - m[i, 5];
					Assert.Equal(Math.Sqrt(sx * sx + sy * sy), Math.Sqrt(ex * ex + ey * ey), 6);
					Assert.True(rot == 0 ? sx * ey - sy * ex < 0 : sx * ey - sy * ex > 0);
				}
				Assert.Equal(20.0, m[last, 1], 6);
				Assert.Equal(-5.0, m[last, 3], 6);
			}
		}

		[Fact]
		public void ArcWithoutRadiusIsNotLinearised()
		{
			CAD_ARC3D arc = new CAD_ARC3D(new CAD_PNT3D(0, 0, 0), new CAD_PNT3D(5, 0, 0), new CAD_PNT2D(0, 0), 1);
			double[,] pts = null;
			Assert.Equal(0, CadGeo.GeoLinearizeArc(arc, 1, 1.0, 0.001, ref pts));
		}
	}

	/// <summary>
	/// 026 tool-radius compensation (CadCorr.CorrProfile), behind the licence key.
	/// </summary>
	[Collection("CadGeosKey")]
	public class CadCorrTests
	{
		static readonly double[,] Profile = { { 10, 0, 0, 0, 0, 0 }, { 10, 100, 0, 0, 0, 0 }, { 10, 100, 50, 0, 0, 0 }, { 10, 0, 50, 0, 0, 0 } };

		[Fact]
		public void SmallProfileCompensatedOnTheLeft()
		{
			CadPnt.LicenseKey = Key056.Guid;
			double[,] res = null;
			int rowErr = 0;
			Assert.Equal(CAD_RFRET.INTERSEZIONE, CadCorr.CorrProfile(CAD_SIDE.LEFT, 5, 0.001, false, false, Profile, true, ref res, ref rowErr));
			Assert.Equal(-1, rowErr);
			double[,] expected = { { 10, 0, 5 }, { 10, 95, 5 }, { 10, 95, 45 }, { 10, 0, 45 } };
			Assert.Equal(5, res.GetLength(0));
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(expected[i, 0], res[i + 1, 0]);
				Assert.Equal(expected[i, 1], res[i + 1, 1], 6);
				Assert.Equal(expected[i, 2], res[i + 1, 2], 6);
				Assert.Equal(i, res[i + 1, 6]);
			}
		}

		[Fact]
		public void ArcInTheProfileKeepsItsCentre()
		{
			CadPnt.LicenseKey = Key056.Guid;
			// line, anticlockwise arc about (50,20), line; compensated on the right (outside)
			double[,] prof = { { 10, 0, 0, 0, 0, 0 }, { 10, 50, 0, 0, 0, 0 }, { 12, 50, 40, 0, 50, 20 }, { 10, 0, 40, 0, 0, 0 } };
			double[,] res = null;
			int rowErr = 0;
			Assert.Equal(CAD_RFRET.INTERSEZIONE, CadCorr.CorrProfile(CAD_SIDE.RIGHT, 5, 0.001, false, false, false, false, prof, true, ref res, ref rowErr));
			Assert.Equal(-5.0, res[1, 2], 6);
			Assert.Equal(12.0, res[3, 0]);
			Assert.Equal(45.0, res[3, 2], 6);
			Assert.Equal(50.0, res[3, 4], 6);
			Assert.Equal(20.0, res[3, 5], 6);
		}

		[Fact]
		public void FilletBeforeARepeatedPointEndsOnTheNextElement()
		{
			CadPnt.LicenseKey = Key056.Guid;
			// outside corner at (100,0) filleted on the right, then the corner point repeated
			double[,] prof = { { 10, 0, 0, 0, 0, 0 }, { 10, 100, 0, 0, 0, 0 }, { 10, 100, 0, 0, 0, 0 }, { 10, 100, 50, 0, 0, 0 } };
			double[,] res = null;
			int rowErr = 0;
			Assert.Equal(CAD_RFRET.INTERSEZIONE, CadCorr.CorrProfile(CAD_SIDE.RIGHT, 5, 0.001, false, false, prof, true, ref res, ref rowErr));
			int fillet = -1;
			for (int i = 1; i < res.GetLength(0); i++)
				if (res[i, 0] != 10) fillet = i;
			Assert.True(fillet > 0);
			Assert.Equal(105.0, res[fillet, 1], 6);
			Assert.Equal(0.0, res[fillet, 2], 6);
		}

		[Fact]
		public void RefusedWithoutTheKey()
		{
			double[,] res = null;
			int rowErr = 0;
			try
			{
				CadPnt.LicenseKey = string.Empty;
				Assert.Equal(CAD_RFRET.NON_LAVORO, CadCorr.CorrProfile(CAD_SIDE.LEFT, 5, 0.001, false, false, Profile, true, ref res, ref rowErr));
				Assert.Equal("S0", CadCorr.LastError);
				Assert.Null(res);
				CadPnt.LicenseKey = "00000000-0000-0000-0000-000000000000";
				Assert.Equal(CAD_RFRET.NON_LAVORO, CadCorr.CorrProfile(CAD_SIDE.LEFT, 5, 0.001, false, false, Profile, true, ref res, ref rowErr));
			}
			finally
			{
				CadPnt.LicenseKey = Key056.Guid;
			}
		}

		[Fact]
		public void NullRadiusAndBadShapesAreRefused()
		{
			CadPnt.LicenseKey = Key056.Guid;
			double[,] res = null;
			int rowErr = 0;
			Assert.Equal(CAD_RFRET.RAGGIO_NULLO, CadCorr.CorrProfile(CAD_SIDE.LEFT, 0.0, 0.001, false, false, Profile, true, ref res, ref rowErr));
			Assert.Equal(CAD_RFRET.NON_LAVORO, CadCorr.CorrProfile(CAD_SIDE.LEFT, 5, 0.001, false, false, new double[4, 5], true, ref res, ref rowErr));
			Assert.Equal("S130", CadCorr.LastError);
			Assert.Equal(CAD_RFRET.NON_LAVORO, CadCorr.CorrProfile(CAD_SIDE.LEFT, 5, 0.001, false, false, new double[1, 6], true, ref res, ref rowErr));
			Assert.Equal("S190", CadCorr.LastError);
		}

		[Fact]
		public void SingleLineOffsetToEitherSide()
		{
			CadPnt.LicenseKey = Key056.Guid;
			CAD_LINE2D outL = new CAD_LINE2D();
			Assert.Equal(CAD_RFRET.RFOK, CadCorr.CorrRaggio2Pnt(CAD_SIDE.SIDELEFT, 2, 0.001, new CAD_LINE2D(0, 0, 10, 0), ref outL));
			Assert.Equal(2.0, outL.p1.y, 9);
			CadCorr.CorrRaggio2Pnt(CAD_SIDE.SIDERIGHT, 2, 0.001, new CAD_LINE2D(0, 0, 10, 0), ref outL);
			Assert.Equal(-2.0, outL.p2.y, 9);
		}
	}

	/// <summary>
	/// 026 culture-tolerant numbers (CadType, CadStr) and parametric expressions (CadStr.SbufResolStrPar).
	/// </summary>
	[Collection("CadGeosKey")]
	public class CadTextTests
	{
		[Fact]
		public void NumbersReadWithCommaOrPoint()
		{
			Assert.Equal(1.5, CadType.CastToDbl("1,5"));
			Assert.Equal(1.5, CadType.CastToDbl("1.5"));
			Assert.True(CadType.IsNumeric("-2,25"));
			Assert.False(CadType.IsNumeric("x1"));
			Assert.Equal(7.0, CadType.CastToDbl("abc", 7.0));
			Assert.Equal(12, CadType.CastToInt("12"));
			Assert.Equal("2,500", CadType.FormattaQuota(2.5, -3, ','));
			Assert.Equal("2.5", CadType.FormattaQuota(2.5, 3, '.'));
		}

		[Fact]
		public void FieldsReadFromABuffer()
		{
			double d = 0;
			Assert.Equal(1, CadStr.SbufToOneField("X=1,5;Y=2.25", "Y=", ";", ref d));
			Assert.Equal(2.25, d);
			CadStr.SbufToOneField("X=1,5;Y=2.25", "X=", ";", ref d);
			Assert.Equal(1.5, d);
			Assert.Equal("A=1;B=7;C=3", CadStr.SbufReplaceField("A=1;B=2;C=3", "B=", ";", "7"));
		}

		[Fact]
		public void ParametricExpressionResolved()
		{
			CadPnt.LicenseKey = Key056.Guid;
			double v = 0;
			Assert.Equal(0, CadStr.SbufResolStrPar("6/(1.5*2)", ref v));
			Assert.Equal(2.0, v, 9);
			Assert.Equal(0, CadStr.SbufResolStrPar("(10/4)*2", ref v));
			Assert.Equal(5.0, v, 9);
			Assert.Equal(-102, CadStr.SbufResolStrPar("6/(", ref v));
			Assert.Equal(0, CadStr.SbufResolStrPar("ABS_X/2", new CAD_PNT3D(800, 600, 18), ref v));
			Assert.Equal(400.0, v, 9);
			Assert.Equal(-107, CadStr.SbufResolStrPar("6/0", ref v));
		}

		[Fact]
		public void SignedExpressionResolved()
		{
			CadPnt.LicenseKey = Key056.Guid;
			double v = 0;
			Assert.Equal(0, CadStr.SbufResolStrPar("10-4", ref v));
			Assert.Equal(6.0, v, 9);
			Assert.Equal(0, CadStr.SbufResolStrPar("(-2)*3", ref v));
			Assert.Equal(-6.0, v, 9);
		}

		[Fact]
		public void ExpressionRefusedWithoutTheKey()
		{
			double v = 9;
			try
			{
				CadPnt.LicenseKey = "wrong";
				Assert.Equal(-1, CadStr.SbufResolStrPar("6/2", ref v));
				Assert.Equal(0.0, v);
			}
			finally
			{
				CadPnt.LicenseKey = Key056.Guid;
			}
		}
	}

	/// <summary>
	/// 026 faces built from a normal (CadFace.FaceSet): the plane code names the two axes that
	/// span the face.
	/// </summary>
	public class CadFaceTests
	{
		static CAD_PLANE PlaneOf(double x, double y, double z)
		{
			CAD_PLANE plane = CAD_PLANE.PL_XYZ;
			CAD_FACE3D face = new CAD_FACE3D();
			Assert.Equal(1, CadFace.FaceSet(new CAD_VECT(x, y, z), ref plane, ref face));
			return plane;
		}

		[Fact]
		public void NormalAlongAnAxisGivesThePlaneOfTheOtherTwo()
		{
			Assert.Equal(CAD_PLANE.PL_XY, PlaneOf(0, 0, 1));
			Assert.Equal(CAD_PLANE.PL_ZX, PlaneOf(0, 1, 0));
			Assert.Equal(CAD_PLANE.PL_ZX, PlaneOf(0, -1, 0));
			Assert.Equal(CAD_PLANE.PL_YZ, PlaneOf(1, 0, 0));
			Assert.Equal(CAD_PLANE.PL_YZ, PlaneOf(-1, 0, 0));
			Assert.Equal(CAD_PLANE.PL_XYZ, PlaneOf(1, 1, 0));
		}
	}
}
