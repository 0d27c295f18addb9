/*
 * Finds one meeting point of two path segments, each a line or an arc read through late-bound
 * members (EndPoint, StartPoint, IsAPoint, IsOneArc, mGetAngle, mGetQuadrante, AStart, AEnd,
 * CenterPoint), and picks a single point when the geometry gives two. mGetIntersectionPoint first
 * tests for touching or shared endpoints. Otherwise it dispatches on the IsOneArc flags to one of
 * three private solvers, which work on unbounded lines and full circles. Candidates are then
 * filtered with IsAPoint and with an optional FalsePoint to exclude; mVerificaQuadrante compares
 * quadrant codes when a line crosses an arc twice. When the chosen point does not lie on both
 * segments, the method calls itself once more with that point excluded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace FlashNest
{
	[global::Microsoft.VisualBasic.CompilerServices.StandardModule]
	internal sealed class mIntersezioni
	{
		/// <summary>
		/// Returns null when no candidate survives. FalsePoint is a point to reject: a candidate
		/// whose distance to it rounds to 0.0 at one decimal (under about 0.05) is discarded.
		/// </summary>
		public static mGlobals.ApplicationPoint mGetIntersectionPoint(object Seg1, object Seg2, mGlobals.ApplicationPoint FalsePoint = null)
		{
			mGlobals.ApplicationPoint result;
			// ApplicationPoint is the candidate built by the solver branches; result is what is
			// finally returned.
			mGlobals.ApplicationPoint ApplicationPoint = null;
			// Fast path for consecutive segments: Seg1's end within 0.1 of Seg2's start. With no
			// FalsePoint that end is returned at once. Otherwise control falls into the tests
			// below, which assign result in every branch, so the value set here is replaced.
			if (mGlobals.mGetDistanza((mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg1, null, "EndPoint", new object[0], null, null, null), (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg2, null, "StartPoint", new object[0], null, null, null)) < 0.1)
			{
				result = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg1, null, "EndPoint", new object[0], null, null, null);
				if (FalsePoint == null)
				{
					return result;
				}
				if (Math.Round(mGlobals.mGetDistanza(FalsePoint, result), 1) == 0.0)
				{
					ApplicationPoint = null;
				}
			}
			// Endpoint tests run in a fixed order: Seg2's start on Seg1, Seg2's end on Seg1,
			// Seg1's start on Seg2, Seg1's end on Seg2. The first hit becomes the result directly,
			// without passing through the FalsePoint filter or the retry at the end.
			if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
			{
				RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(Seg2, null, "StartPoint", new object[0], null, null, null))
			}, null, null, null)))
			{
				ApplicationPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg2, null, "StartPoint", new object[0], null, null, null);
				result = ApplicationPoint;
			}
			else if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
			{
				RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(Seg2, null, "EndPoint", new object[0], null, null, null))
			}, null, null, null)))
			{
				ApplicationPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg2, null, "EndPoint", new object[0], null, null, null);
				result = ApplicationPoint;
			}
			else if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
			{
				RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(Seg1, null, "StartPoint", new object[0], null, null, null))
			}, null, null, null)))
			{
				ApplicationPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg1, null, "StartPoint", new object[0], null, null, null);
				result = ApplicationPoint;
			}
			else if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
			{
				RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(Seg1, null, "EndPoint", new object[0], null, null, null))
			}, null, null, null)))
			{
				ApplicationPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg1, null, "EndPoint", new object[0], null, null, null);
				result = ApplicationPoint;
			}
			else
			{
				// Solver branches picked by IsOneArc: line–line, line–arc, arc–line and arc–arc.
				// They are separate ifs rather than else-ifs, so they rely on each segment
				// reporting one consistent IsOneArc value.
				if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(Seg1, null, "IsOneArc", new object[0], null, null, null)), Operators.NotObject(NewLateBinding.LateGet(Seg2, null, "IsOneArc", new object[0], null, null, null)))))
				{
					// Solves the unbounded lines, so the point may fall outside either segment;
					// the IsAPoint check after the branches deals with that. Parallel lines give
					// null.
					ApplicationPoint = mIntersezioni.mGetLineeIntersection((mGlobals.ApplicationLine)Seg1, (mGlobals.ApplicationLine)Seg2);
					if (FalsePoint != null && Math.Round(mGlobals.mGetDistanza(FalsePoint, ApplicationPoint), 1) == 0.0)
					{
						ApplicationPoint = null;
					}
				}
				if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(Seg1, null, "IsOneArc", new object[0], null, null, null)), NewLateBinding.LateGet(Seg2, null, "IsOneArc", new object[0], null, null, null))))
				{
					List<mGlobals.ApplicationPoint> list = new List<mGlobals.ApplicationPoint>();
					// The line is always passed first, so here Seg1 must be an ApplicationLine and
					// Seg2 an ApplicationArc. A null list (line misses the circle) ends the whole
					// call with null.
					list = mIntersezioni.mGetLineArcIntersection((mGlobals.ApplicationLine)Seg1, (mGlobals.ApplicationArc)Seg2);
					if (Information.IsNothing(list))
					{
						result = null;
						return result;
					}
					ApplicationPoint = null;
					// With two roots the choice runs in stages, each applied only while
					// ApplicationPoint is still null: FalsePoint rejection, then membership on the
					// arc, then the quadrant test.
					if (list.Count > 1)
					{
						if (FalsePoint != null)
						{
							// When one root matches FalsePoint the other is taken. If both match,
							// list[0] ends up set here and is cleared again by the final
							// FalsePoint check.
							if (Math.Round(mGlobals.mGetDistanza(FalsePoint, list[0]), 1) == 0.0)
							{
								ApplicationPoint = list[1];
							}
							if (Math.Round(mGlobals.mGetDistanza(FalsePoint, list[1]), 1) == 0.0)
							{
								ApplicationPoint = list[0];
							}
						}
						if (ApplicationPoint == null)
						{
							// Takes the root the arc accepts through IsAPoint when exactly one
							// does. When both or neither are accepted, nothing is picked and the
							// quadrant test decides.
							if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
							{
								list[0]
							}, null, null, null)))
							{
								if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
								{
									list[1]
								}, null, null, null))))
								{
									ApplicationPoint = list[0];
								}
							}
							if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
							{
								list[1]
							}, null, null, null)) && Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
							{
								list[0]
							}, null, null, null))))
							{
								ApplicationPoint = list[1];
							}
						}
						if (ApplicationPoint == null)
						{
							// Builds a chord between the two roots, oriented like Seg1.
							// list[1]→list[0] is kept only if its whole-degree angle equals
							// Seg1's; otherwise it is flipped to list[0]→list[1].
							mGlobals.ApplicationLine ApplicationLine = new mGlobals.ApplicationLine();
							ApplicationLine.StartPoint = list[1];
							ApplicationLine.EndPoint = list[0];
							if (Math.Round(ApplicationLine.mGetAngle(), 0) != Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(Seg1, null, "mGetAngle", new object[0], null, null, null)), 0))
							{
								ApplicationLine = new mGlobals.ApplicationLine();
								ApplicationLine.StartPoint = list[0];
								ApplicationLine.EndPoint = list[1];
							}
							// quadrantEnd is Seg1's quadrant code for the arc's start angle
							// AStart. It is compared with the chord's quadrant code for the radius
							// direction from the arc center to each root.
							int quadrantEnd = Conversions.ToInteger(NewLateBinding.LateGet(Seg1, null, "mGetQuadrante", new object[]
							{
								RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(Seg2, null, "AStart", new object[0], null, null, null))
							}, null, null, null));
							mGlobals.ApplicationLine RadiusLine = new mGlobals.ApplicationLine();
							RadiusLine.StartPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg2, null, "CenterPoint", new object[0], null, null, null);
							RadiusLine.EndPoint = list[0];
							// list[0] wins when its radius quadrant is compatible with
							// quadrantEnd. Otherwise list[1] is assigned before its own test, so
							// this branch always ends with a point even if that test fails.
							if (mIntersezioni.mVerificaQuadrante(quadrantEnd, ApplicationLine.mGetQuadrante(RadiusLine.mGetAngle())))
							{
								ApplicationPoint = list[0];
							}
							else
							{
								ApplicationPoint = list[1];
								RadiusLine = new mGlobals.ApplicationLine();
								RadiusLine.StartPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg2, null, "CenterPoint", new object[0], null, null, null);
								RadiusLine.EndPoint = list[1];
								if (mIntersezioni.mVerificaQuadrante(quadrantEnd, ApplicationLine.mGetQuadrante(RadiusLine.mGetAngle())))
								{
									ApplicationPoint = list[1];
								}
							}
							if (ApplicationPoint != null)
							{
								if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
								{
									ApplicationPoint
								}, null, null, null)), NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
								{
									list[0]
								}, null, null, null))))
								{
									ApplicationPoint = list[0];
								}
								if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
								{
									ApplicationPoint
								}, null, null, null)), NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
								{
									list[1]
								}, null, null, null))))
								{
									ApplicationPoint = list[1];
								}
								if (FalsePoint != null && Math.Round(mGlobals.mGetDistanza(FalsePoint, ApplicationPoint), 1) == 0.0)
								{
									ApplicationPoint = null;
								}
							}
						}
						// Last FalsePoint check for the two-root case, covering a root picked by
						// any of the earlier stages.
						if (FalsePoint != null && ApplicationPoint != null)
						{
							if (Math.Round(mGlobals.mGetDistanza(FalsePoint, ApplicationPoint), 1) == 0.0)
							{
								ApplicationPoint = null;
							}
						}
					}
					else
					{
						// A tangent line yields one root; it is taken unless it matches
						// FalsePoint.
						ApplicationPoint = list[0];
						if (FalsePoint != null && ApplicationPoint != null && Math.Round(mGlobals.mGetDistanza(FalsePoint, ApplicationPoint), 1) == 0.0)
						{
							ApplicationPoint = null;
						}
					}
				}
				if (Conversions.ToBoolean(Operators.AndObject(NewLateBinding.LateGet(Seg1, null, "IsOneArc", new object[0], null, null, null), Operators.NotObject(NewLateBinding.LateGet(Seg2, null, "IsOneArc", new object[0], null, null, null)))))
				{
					List<mGlobals.ApplicationPoint> list = new List<mGlobals.ApplicationPoint>();
					// Mirror of the line–arc branch with the roles swapped: Seg2 is the line and
					// Seg1 the arc, so IsAPoint membership is asked of Seg1.
					list = mIntersezioni.mGetLineArcIntersection((mGlobals.ApplicationLine)Seg2, (mGlobals.ApplicationArc)Seg1);
					if (Information.IsNothing(list))
					{
						result = null;
						return result;
					}
					ApplicationPoint = null;
					if (list.Count > 1)
					{
						if (FalsePoint != null)
						{
							if (Math.Round(mGlobals.mGetDistanza(FalsePoint, list[0]), 1) == 0.0)
							{
								ApplicationPoint = list[1];
							}
							if (Math.Round(mGlobals.mGetDistanza(FalsePoint, list[1]), 1) == 0.0)
							{
								ApplicationPoint = list[0];
							}
						}
						if (ApplicationPoint == null)
						{
							if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
							{
								list[0]
							}, null, null, null)))
							{
								if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
								{
									list[1]
								}, null, null, null))))
								{
									ApplicationPoint = list[0];
								}
							}
							if (Conversions.ToBoolean(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
							{
								list[1]
							}, null, null, null)) && Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
							{
								list[0]
							}, null, null, null))))
							{
								ApplicationPoint = list[1];
							}
						}
						if (ApplicationPoint == null)
						{
							mGlobals.ApplicationLine ApplicationLine = new mGlobals.ApplicationLine();
							ApplicationLine.StartPoint = list[1];
							ApplicationLine.EndPoint = list[0];
							// Chord oriented like Seg2, which is the line in this branch.
							if (Math.Round(ApplicationLine.mGetAngle(), 0) != Math.Round(Conversions.ToDouble(NewLateBinding.LateGet(Seg2, null, "mGetAngle", new object[0], null, null, null)), 0))
							{
								ApplicationLine = new mGlobals.ApplicationLine();
								ApplicationLine.StartPoint = list[0];
								ApplicationLine.EndPoint = list[1];
							}
							// Here the quadrant code comes from the line (Seg2) for the arc's end
							// angle AEnd, not its start angle.
							int quadrantEnd = Conversions.ToInteger(NewLateBinding.LateGet(Seg2, null, "mGetQuadrante", new object[]
							{
								RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(Seg1, null, "AEnd", new object[0], null, null, null))
							}, null, null, null));
							mGlobals.ApplicationLine RadiusLine = new mGlobals.ApplicationLine();
							RadiusLine.StartPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg1, null, "CenterPoint", new object[0], null, null, null);
							RadiusLine.EndPoint = list[0];
							// list[1] is taken only when its own quadrant test passes. If neither
							// root passes, ApplicationPoint stays null and the call can end with
							// no point.
							if (mIntersezioni.mVerificaQuadrante(quadrantEnd, ApplicationLine.mGetQuadrante(RadiusLine.mGetAngle())))
							{
								ApplicationPoint = list[0];
							}
							else
							{
								RadiusLine = new mGlobals.ApplicationLine();
								RadiusLine.StartPoint = (mGlobals.ApplicationPoint)NewLateBinding.LateGet(Seg1, null, "CenterPoint", new object[0], null, null, null);
								RadiusLine.EndPoint = list[1];
								if (mIntersezioni.mVerificaQuadrante(quadrantEnd, ApplicationLine.mGetQuadrante(RadiusLine.mGetAngle())))
								{
									ApplicationPoint = list[1];
								}
							}
							if (ApplicationPoint != null)
							{
								if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
								{
									ApplicationPoint
								}, null, null, null)), NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
								{
									list[0]
								}, null, null, null))))
								{
									ApplicationPoint = list[0];
								}
								if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
								{
									ApplicationPoint
								}, null, null, null)), NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
								{
									list[1]
								}, null, null, null))))
								{
									ApplicationPoint = list[1];
								}
								if (FalsePoint != null && Math.Round(mGlobals.mGetDistanza(FalsePoint, ApplicationPoint), 1) == 0.0)
								{
									ApplicationPoint = null;
								}
							}
						}
						if (FalsePoint != null && ApplicationPoint != null)
						{
							if (Math.Round(mGlobals.mGetDistanza(FalsePoint, ApplicationPoint), 1) == 0.0)
							{
								ApplicationPoint = null;
							}
						}
					}
					else
					{
						ApplicationPoint = list[0];
						if (FalsePoint != null && ApplicationPoint != null && Math.Round(mGlobals.mGetDistanza(FalsePoint, ApplicationPoint), 1) == 0.0)
						{
							ApplicationPoint = null;
						}
					}
				}
				if (Conversions.ToBoolean(Operators.AndObject(NewLateBinding.LateGet(Seg1, null, "IsOneArc", new object[0], null, null, null), NewLateBinding.LateGet(Seg2, null, "IsOneArc", new object[0], null, null, null))))
				{
					List<mGlobals.ApplicationPoint> list = new List<mGlobals.ApplicationPoint>();
					// Circle–circle solving returns two entries, identical when the circles touch,
					// or null.
					list = mIntersezioni.mGetArcsIntersection((mGlobals.ApplicationArc)Seg1, (mGlobals.ApplicationArc)Seg2);
					if (Information.IsNothing(list))
					{
						result = null;
						return result;
					}
					ApplicationPoint = null;
					if (list.Count > 1)
					{
						// With FalsePoint, the first root not matching it is taken; if both match,
						// none is. Without FalsePoint, the root with the larger Y is taken, or
						// list[0] on a tie. Example: roots (1, −1.732) and (1, 1.732) give (1,
						// 1.732).
						if (FalsePoint != null)
						{
							if (Math.Round(mGlobals.mGetDistanza(FalsePoint, list[0]), 1) != 0.0)
							{
								ApplicationPoint = list[0];
							}
							else if (Math.Round(mGlobals.mGetDistanza(FalsePoint, list[1]), 1) != 0.0)
							{
								ApplicationPoint = list[1];
							}
						}
						else if (list[0].Y < list[1].Y)
						{
							ApplicationPoint = list[1];
						}
						else
						{
							ApplicationPoint = list[0];
						}
					}
					else
					{
						ApplicationPoint = list[0];
					}
				}
				// Final check: a candidate must lie on both segments according to IsAPoint. If it
				// fails on the first pass (no FalsePoint), the method runs again with the rejected
				// point as FalsePoint so the other root can be chosen. That nested call has a
				// FalsePoint, so it never recurses further and returns null if its candidate also
				// fails.
				if (ApplicationPoint != null)
				{
					if (Conversions.ToBoolean(Operators.OrObject(Operators.NotObject(NewLateBinding.LateGet(Seg1, null, "IsAPoint", new object[]
					{
						ApplicationPoint
					}, null, null, null)), Operators.NotObject(NewLateBinding.LateGet(Seg2, null, "IsAPoint", new object[]
					{
						ApplicationPoint
					}, null, null, null)))))
					{
						if (FalsePoint == null)
						{
							ApplicationPoint = mIntersezioni.mGetIntersectionPoint(RuntimeHelpers.GetObjectValue(Seg1), RuntimeHelpers.GetObjectValue(Seg2), ApplicationPoint);
						}
						else
						{
							ApplicationPoint = null;
						}
					}
				}
				result = new mGlobals.ApplicationPoint();
				result = ApplicationPoint;
				ApplicationPoint = null;
			}
			return result;
		}

		private static mGlobals.ApplicationPoint mGetLineeIntersection(mGlobals.ApplicationLine cLine1, mGlobals.ApplicationLine cLine2)
		{
			double denominator = (cLine2.EndPoint.X - cLine2.StartPoint.X) * (cLine1.StartPoint.Y - cLine2.StartPoint.Y) - (cLine2.EndPoint.Y - cLine2.StartPoint.Y) * (cLine1.StartPoint.X - cLine2.StartPoint.X);
			double numerator = (cLine1.EndPoint.X - cLine1.StartPoint.X) * (cLine1.StartPoint.Y - cLine2.StartPoint.Y) - (cLine1.EndPoint.Y - cLine1.StartPoint.Y) * (cLine1.StartPoint.X - cLine2.StartPoint.X);
			double denominator2 = (cLine2.EndPoint.Y - cLine2.StartPoint.Y) * (cLine1.EndPoint.X - cLine1.StartPoint.X) - (cLine2.EndPoint.X - cLine2.StartPoint.X) * (cLine1.EndPoint.Y - cLine1.StartPoint.Y);
			mGlobals.ApplicationPoint result;
			if (denominator2 == 0.0)
			{
				result = null;
			}
			else
			{
				denominator /= denominator2;
				numerator /= denominator2;
				mGlobals.ApplicationPoint intPoint = new mGlobals.ApplicationPoint();
				intPoint.X = cLine1.StartPoint.X + denominator * (cLine1.EndPoint.X - cLine1.StartPoint.X);
				intPoint.Y = cLine1.StartPoint.Y + denominator * (cLine1.EndPoint.Y - cLine1.StartPoint.Y);
				mGlobals.ApplicationPoint result2 = new mGlobals.ApplicationPoint();
				result2 = intPoint;
				intPoint = null;
				result = result2;
			}
			return result;
		}

		/// <summary>
		/// Substitutes the line's parametric form P = Start + mu·(End − Start) into the circle (x −
		/// H)² + (y − J)² = tA², giving a·mu² + b·mu + c = 0. mu is not clamped, so roots beyond
		/// the segment ends or outside the arc's sweep are returned and callers filter them.
		/// Example: line (−2,0)–(2,0) with center (0,0) and radius 1 gives a=16, b=−16, c=3,
		/// discriminant 64, mu 0.75 and 0.25, so the points are (1,0) then (−1,0).
		/// </summary>
		private static List<mGlobals.ApplicationPoint> mGetLineArcIntersection(mGlobals.ApplicationLine cLine, mGlobals.ApplicationArc cArc)
		{
			double tA = cArc.Radius;
			double X0 = cLine.StartPoint.X;
			double Y0 = cLine.StartPoint.Y;
			double X1 = cLine.EndPoint.X;
			double Y1 = cLine.EndPoint.Y;
			double H = cArc.CenterPoint.X;
			double J = cArc.CenterPoint.Y;
			double a = Math.Pow(X1 - X0, 2.0) + Math.Pow(Y1 - Y0, 2.0);
			double b = 2.0 * ((X1 - X0) * (X0 - H) + (Y1 - Y0) * (Y0 - J));
			double c = Math.Pow(H, 2.0) + Math.Pow(J, 2.0) + Math.Pow(X0, 2.0) + Math.Pow(Y0, 2.0) - 2.0 * (H * X0 + J * Y0) - Math.Pow(tA, 2.0);
			double i = Math.Pow(b, 2.0) - 4.0 * a * c;
			List<mGlobals.ApplicationPoint> result;
			// The discriminant is rounded to 5 decimals, so a near-tangent line gives one point at
			// mu = −b/2a. A negative rounded value means the line misses the circle, and null is
			// returned.
			if (Math.Round(i, 5) == 0.0)
			{
				mGlobals.ApplicationPoint p1 = new mGlobals.ApplicationPoint();
				double mu = -b / (2.0 * a);
				p1.X = X0 + mu * (X1 - X0);
				p1.Y = Y0 + mu * (Y1 - Y0);
				result = new List<mGlobals.ApplicationPoint>();
				result.Add(p1);
				p1 = null;
			}
			else if (Math.Round(i, 5) > 0.0)
			{
				mGlobals.ApplicationPoint p1 = new mGlobals.ApplicationPoint();
				mGlobals.ApplicationPoint p2 = new mGlobals.ApplicationPoint();
				// p1 takes the + square root and p2 the − root; callers see them as list[0] and
				// list[1].
				double mu = (-b + Math.Sqrt(Math.Pow(b, 2.0) - 4.0 * a * c)) / (2.0 * a);
				p1.X = X0 + mu * (X1 - X0);
				p1.Y = Y0 + mu * (Y1 - Y0);
				mu = (-b - Math.Sqrt(Math.Pow(b, 2.0) - 4.0 * a * c)) / (2.0 * a);
				p2.X = X0 + mu * (X1 - X0);
				p2.Y = Y0 + mu * (Y1 - Y0);
				result = new List<mGlobals.ApplicationPoint>();
				result.Add(p1);
				result.Add(p2);
				p1 = null;
				p2 = null;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Intersects the two full circles through the chord joining their crossing points. a is
		/// the distance from center 1 to the chord's midpoint along the line of centers, and h is
		/// half the chord length.
		/// </summary>
		private static List<mGlobals.ApplicationPoint> mGetArcsIntersection(mGlobals.ApplicationArc cArc1, mGlobals.ApplicationArc cArc2)
		{
			double x1 = cArc1.CenterPoint.X;
			double y1 = cArc1.CenterPoint.Y;
			double x2 = cArc2.CenterPoint.X;
			double y2 = cArc2.CenterPoint.Y;
			double r1 = cArc1.Radius;
			double r2 = cArc2.Radius;
			mGlobals.ApplicationPoint p1 = new mGlobals.ApplicationPoint();
			mGlobals.ApplicationPoint p2 = new mGlobals.ApplicationPoint();
			mGlobals.ApplicationLine ln = new mGlobals.ApplicationLine();
			ln.StartPoint = cArc1.CenterPoint.GetCopy();
			ln.EndPoint = cArc2.CenterPoint.GetCopy();
			double d = ln.mGetLenght();
			// Distances are compared after rounding to 3 decimals. The nested test uses |r1 − r2|,
			// so it rejects either circle lying inside the other. Coincident centers give d=0 and the
			// division below produces non-finite values.
			if (Math.Round(d, 3) > Math.Round(r1 + r2, 3) || Math.Round(d, 3) < Math.Round(Math.Abs(r1 - r2), 3))
			{
				return null;
			}
			double a = (Math.Pow(r1, 2.0) - Math.Pow(r2, 2.0) + Math.Pow(d, 2.0)) / (2.0 * d);
			double h;
			// When a rounds to r1 the circles touch, so h is forced to 0 and both returned points
			// coincide. Abs keeps rounding noise from passing Sqrt a tiny negative.
			if (Math.Round(a, 3) == Math.Round(r1, 3))
			{
				h = 0.0;
			}
			else
			{
				h = Math.Sqrt(Math.Abs(Math.Pow(r1, 2.0) - Math.Pow(a, 2.0)));
			}
			// (x3, y3) is the chord midpoint; p1 and p2 step h from it along the perpendicular
			// (dy, −dx)/d in opposite directions. Example: centers (0,0) and (2,0), radii 2 and 2:
			// d=2, a=1, h≈1.732, giving p1=(1, −1.732) and p2=(1, 1.732).
			double x3 = x1 + a * (x2 - x1) / d;
			double y3 = y1 + a * (y2 - y1) / d;
			double x4 = x3 + h * (y2 - y1) / d;
			double y4 = y3 - h * (x2 - x1) / d;
			double x5 = x3 - h * (y2 - y1) / d;
			double y5 = y3 + h * (x2 - x1) / d;
			p1.X = x4;
			p1.Y = y4;
			p2.X = x5;
			p2.Y = y5;
			List<mGlobals.ApplicationPoint> interP = new List<mGlobals.ApplicationPoint>();
			interP.Add(p1);
			interP.Add(p2);
			p1 = null;
			p2 = null;
			return interP;
		}

		/// <summary>
		/// Quadrant codes match when they are equal, when a code 1–4 appears as a digit of a
		/// two-digit code (12, 23, 34, 41), or for the pairs 2–3 and 1–4. The test is symmetric in
		/// its arguments. Any other pair gives false, for example 1 and 2, 3 and 4, or 12 and 23.
		/// </summary>
		private static bool mVerificaQuadrante(int Q1, int Q2)
		{
			bool result = false;
			if (Q1 == Q2)
			{
				result = true;
			}
			else if ((Q1 == 1 && Q2 == 12) || (Q2 == 1 && Q1 == 12))
			{
				result = true;
			}
			else if ((Q1 == 2 && Q2 == 12) || (Q2 == 2 && Q1 == 12))
			{
				result = true;
			}
			else if ((Q1 == 2 && Q2 == 23) || (Q2 == 2 && Q1 == 23))
			{
				result = true;
			}
			else if ((Q1 == 3 && Q2 == 23) || (Q2 == 3 && Q1 == 23))
			{
				result = true;
			}
			else if ((Q1 == 3 && Q2 == 34) || (Q2 == 3 && Q1 == 34))
			{
				result = true;
			}
			else if ((Q1 == 4 && Q2 == 34) || (Q2 == 4 && Q1 == 34))
			{
				result = true;
			}
			else if ((Q1 == 4 && Q2 == 41) || (Q2 == 4 && Q1 == 41))
			{
				result = true;
			}
			else if ((Q1 == 1 && Q2 == 41) || (Q2 == 1 && Q1 == 41))
			{
				result = true;
			}
			else if ((Q1 == 2 && Q2 == 3) || (Q2 == 2 && Q1 == 3))
			{
				result = true;
			}
			else if ((Q1 == 4 && Q2 == 1) || (Q2 == 4 && Q1 == 1))
			{
				result = true;
			}
			return result;
		}
	}
}
