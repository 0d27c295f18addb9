/*
 * Models a circular arc in the plane that runs from a tail point to a head point around a center,
 * turning clockwise or counterclockwise. The constructor rejects null points and checks that both
 * endpoints lie at the same distance from the center. It stores that distance as the radius. The
 * arc reports itself to the CAD layer through CadType and Center. Its nested exceptions carry the
 * measured distances and the tolerance when the check fails.
 */
using RalneVo.Base.PlaneGeometry;
using RalneVo.CadGeos.v2;
using RalneVo.Base;
using System;
using System.Runtime.CompilerServices;

namespace ISOCNC.TRC
{
	public sealed class PlaneArc : PlaneElement
	{
		private PlanePoint centerPoint;

		private PlaneArc.RotationDirection direction;

		private double radius;

		public PlanePoint CenterPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.centerPoint;
			}
		}

		public PlaneArc.RotationDirection Direction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.direction;
			}
		}

		public double Radius
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.radius;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlaneArc(PlanePoint tailPoint, PlanePoint headPoint, PlanePoint centerPoint, PlaneArc.RotationDirection direction) : base(tailPoint, headPoint)
		{
			if (tailPoint == null)
			{
				throw new ArgumentNullException("tailPoint");
			}
			if (headPoint == null)
			{
				throw new ArgumentNullException("headPoint");
			}
			if (centerPoint == null)
			{
				throw new ArgumentNullException("centerPoint");
			}
			// This is the only place radius is set. It throws before centerPoint and direction are
			// assigned.
			this.CheckArcPointsSpecification(tailPoint, headPoint, centerPoint);
			this.centerPoint = centerPoint;
			this.direction = direction;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckArcPointsSpecification(PlanePoint tailPoint, PlanePoint headPoint, PlanePoint centerPoint)
		{
			double tailDistance = centerPoint.DistanceFrom(tailPoint);
			double headDistance = centerPoint.DistanceFrom(headPoint);
			// The two distances only need to agree within DoubleAccuracy's tolerance. For example,
			// tail (5,0) and head (0,5) around center (0,0) pass, since each is 5 away.
			if (!DoubleAccuracy.IsZero(tailDistance - headDistance))
			{
				throw new PlaneArc.InvalidArcPointsSpecificationException(tailDistance, headDistance, DoubleAccuracy.Epsilon);
			}
			// By this point both distances are nearly equal. An arc whose endpoints sit on the
			// center gives a distance below Epsilon and is rejected.
			if (tailDistance < DoubleAccuracy.Epsilon)
			{
				throw new PlaneArc.TooSmallRadiusException(tailDistance, DoubleAccuracy.Epsilon);
			}
			// The tail distance is kept as the radius; the head distance may differ from it by up
			// to the tolerance.
			this.radius = tailDistance;
		}

		public override CAD_TIPO CadType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Only CCW maps to TIPO_SEGM_AOT. CW, which is the enum's default value 0, maps to
				// TIPO_SEGM_AOR.
				if (this.direction == PlaneArc.RotationDirection.CCW)
				{
					return CAD_TIPO.TIPO_SEGM_AOT;
				}
				return CAD_TIPO.TIPO_SEGM_AOR;
			}
		}

		public override CAD_PNT2D Center
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new CAD_PNT2D(this.centerPoint.X, this.centerPoint.Y);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string centerText = "CTR|" + this.centerPoint;
			string radiusText = "R|" + this.radius + "mm";
			string directionText = "D|" + this.direction;
			// Produces "A|<base text>|CTR|<center>|R|<radius>mm|D|<direction>"; for example,
			// radius 5 turning CCW ends in "|R|5mm|D|CCW".
			return "A|" + base.ToString() + "|" + centerText + "|" + radiusText + "|" + directionText;
		}

		/// <summary>
		/// Thrown when the tail and head distances from the center differ by more than the
		/// tolerance. It keeps both distances, their difference and the tolerance.
		/// </summary>
		public sealed class InvalidArcPointsSpecificationException : Exception
		{
			private double tailPointToCenter;

			private double headPointToCenter;

			private double delta;

			private double epsilon;

			public double TailPointToCenter
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.tailPointToCenter;
				}
			}

			public double HeadPointToCenter
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.headPointToCenter;
				}
			}

			public double Delta
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.delta;
				}
			}

			public double Epsilon
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.epsilon;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public InvalidArcPointsSpecificationException(double tailPointToCenter, double headPointToCenter, double epsilon)
			{
				this.tailPointToCenter = tailPointToCenter;
				this.headPointToCenter = headPointToCenter;
				// Delta is taken as an absolute value, so distances 5 and 4.5 give 0.5 whichever
				// point is farther.
				this.delta = Math.Abs(this.tailPointToCenter - this.headPointToCenter);
				this.epsilon = epsilon;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				string text = StringTable.ex(850) + DoubleAccuracy.ToString(this.tailPointToCenter);
				string text2 = StringTable.ex(918) + DoubleAccuracy.ToString(this.headPointToCenter);
				string text3 = StringTable.ex(986) + DoubleAccuracy.ToString(this.delta);
				string text4 = StringTable.ex(1006) + DoubleAccuracy.ToString(this.epsilon);
				return text + "|" + text2 + "|" + text3 + "|" + text4;
			}
		}

		/// <summary>
		/// Thrown when the shared center distance is below the tolerance; it keeps the measured
		/// radius and that tolerance.
		/// </summary>
		public sealed class TooSmallRadiusException : Exception
		{
			private double radius;

			private double epsilon;

			public double Radius
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.radius;
				}
			}

			public double Epsilon
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.epsilon;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public TooSmallRadiusException(double radius, double epsilon)
			{
				this.radius = radius;
				this.epsilon = epsilon;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				string text = StringTable.ex(1040) + this.radius;
				string text2 = StringTable.ex(826) + this.epsilon;
				return text + "|" + text2;
			}
		}

		public enum RotationDirection
		{
			CW = 0,
			CCW = 1
		}
	}
}
