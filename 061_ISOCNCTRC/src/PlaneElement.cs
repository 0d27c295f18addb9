/*
 * Base for path elements that hold a tail point and a head point. When constructed, it flags a
 * near-zero tail-to-head distance once. It exposes the endpoints and a center as CAD_PNT2D values,
 * alongside an abstract CAD type. A nested LocalizationData holds a pair of indices in which -1
 * means unassigned.
 */
using RalneVo.Base.PlaneGeometry;
using RalneVo.CadGeos.v2;
using RalneVo.Base;
using System;
using System.Runtime.CompilerServices;

namespace ISOCNC.TRC
{
	public abstract class PlaneElement : BasePlaneElement
	{
		private bool isZeroLength = false;

		public PlaneElement(PlanePoint tailPoint, PlanePoint headPoint) : base(tailPoint, headPoint)
		{
			// This runs before a derived constructor such as PlaneArc's does its own checks. Zero
			// length is only flagged, never thrown, so an arc whose tail and head coincide is also
			// flagged.
			this.CheckZeroLength();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckZeroLength()
		{
			if (DoubleAccuracy.IsZero(this.tailPoint.DistanceFrom(this.headPoint))) {
				this.isZeroLength = true;
			}
		}

		public CAD_PNT2D StartingPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new CAD_PNT2D(this.Tail.X, this.Tail.Y);
			}
		}

		public CAD_PNT2D EndPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new CAD_PNT2D(this.Head.X, this.Head.Y);
			}
		}

		/// <summary>
		/// Returns (0,0) for elements without a center; PlaneArc overrides it.
		/// </summary>
		public virtual CAD_PNT2D Center
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new CAD_PNT2D(0.0, 0.0);
			}
		}

		public bool IsZeroLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.isZeroLength;
			}
		}

		public abstract CAD_TIPO CadType
		{
			get;
		}

		public class LocalizationData
		{
			/// <summary>
			/// Sentinel for a missing index, set to -1 by the constructor. Every other index must
			/// be positive.
			/// </summary>
			public int Unassigned;

			private int firstIndex;

			private int secondIndex;

			public int FirstIndex
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.firstIndex;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					this.CheckIndex(value, StringTable.ex(592));
					this.firstIndex = value;
				}
			}

			public int SecondIndex
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.secondIndex;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					this.CheckIndex(value, StringTable.ex(616));
					// A second index can be assigned only after the first one is. Setting the
					// second index back to Unassigned is always allowed.
					if (value != this.Unassigned && this.firstIndex == this.Unassigned)
					{
						throw new PlaneElement.LocalizationData.UnassignedFirstIndexException();
					}
					this.secondIndex = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LocalizationData(int firstIndex, int secondIndex)
			{
				this.Unassigned = -1;
				this.CheckIndex(firstIndex, StringTable.ex(642));
				this.CheckIndex(secondIndex, StringTable.ex(666));
				this.firstIndex = firstIndex;
				this.secondIndex = secondIndex;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void CheckIndex(int index, string message)
			{
				// Accepts Unassigned or any value above zero, so 0 and values such as -2 throw.
				if (index != this.Unassigned && index <= 0)
				{
					throw new ArgumentException(message);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				// Unassigned indices print as fixed text instead of -1.
				string text = StringTable.ex(692) + ((this.firstIndex == this.Unassigned) ? StringTable.ex(712) : this.firstIndex.ToString());
				string text2 = StringTable.ex(736) + ((this.secondIndex == this.Unassigned) ? StringTable.ex(712) : this.secondIndex.ToString());
				return StringTable.ex(758) + text + "|" + text2;
			}

			public sealed class UnassignedFirstIndexException : Exception
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				public UnassignedFirstIndexException()
				{
				}
			}
		}

		/// <summary>
		/// Carries a tail-to-head distance and the tolerance it was compared against.
		/// </summary>
		public class TooSmallTailHeadDistanceException : Exception
		{
			private double tailHeadDistance;

			private double epsilon;

			public double TailHeadDistance
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.tailHeadDistance;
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
			public TooSmallTailHeadDistanceException(double tailHeadDistance, double epsilon)
			{
				this.tailHeadDistance = tailHeadDistance;
				this.epsilon = epsilon;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				string text = StringTable.ex(780) + this.tailHeadDistance;
				string text2 = StringTable.ex(826) + this.epsilon;
				return text + "|" + text2;
			}
		}
	}
}
