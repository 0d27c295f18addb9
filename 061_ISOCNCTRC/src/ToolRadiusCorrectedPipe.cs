/*
 * Collects a continuous original path and turns it into a tool-radius corrected path using
 * ToolRadiusCorrector. Add appends an element whose tail meets the previous head, and
 * RemoveFirstElement drops the earliest element. ExecuteCorrection corrects either the single
 * stored element or the first two, and appends the results to TRCPath. It also turns the
 * corrector's short status code into exceptions. Both lists keep their contents across calls until
 * they are reset.
 */
using RalneVo.Base;
using RalneVo.Base.PlaneGeometry;
using RalneVo.Base.Collections;
using System;
using System.Runtime.CompilerServices;

namespace ISOCNC.TRC
{
	public sealed class ToolRadiusCorrectedPipe
	{
		private ToolRadiusCorrector toolRadiusCorrector;

		private ListEx<UPlaneElement> originalPath;

		/// <summary>
		/// Accumulates results across ExecuteCorrection calls; only ResetTRCPath empties it, by
		/// replacing the list.
		/// </summary>
		private ListEx<PlaneElement> TRCPath;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ToolRadiusCorrectedPipe(ToolRadiusCorrector.TRCSettings settings)
		{
			this.toolRadiusCorrector = new ToolRadiusCorrector(settings);
			this.originalPath = new ListEx<UPlaneElement>(StringTable.ex(234));
			this.TRCPath = new ListEx<PlaneElement>(StringTable.ex(234));
		}

		private ToolRadiusCorrector ToolRadiusCorrector
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.toolRadiusCorrector;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(PlaneElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException(StringTable.ex(264));
			}
			// The first element is accepted as is. Each later element's tail must coincide with
			// the Head of the element that the list reports as its Head.
			if (this.originalPath.Count > 0 && !this.originalPath.Head.Element.Head.CoincideWith(element.Tail))
			{
				throw new ToolRadiusCorrectedPipe.NotContinuingPathException(this.originalPath.Head.Element.Head, element.Tail);
			}
			this.originalPath.Add(new UPlaneElement(element));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveFirstElement()
		{
			if (this.originalPath.Count <= 0)
			{
				throw new ToolRadiusCorrectedPipe.NonExistentPathException();
			}
			this.originalPath.RemoveAt(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ListEx<PlaneElement> ExecuteCorrection(PlanePoint nextTail)
		{
			// The two-element Correct call fills in this status code; it stays 0 when a single
			// element is corrected.
			short num = 0;
			// With zero or more than two stored elements, nothing is corrected and TRCPath is
			// returned unchanged.
			if (this.originalPath.Count == 1)
			{
				this.TRCPath.Add(this.toolRadiusCorrector.Correct(this.originalPath[0].Element));
			}
			else if (this.originalPath.Count == 2)
			{
				PlaneElement[] array = this.toolRadiusCorrector.Correct(this.originalPath[0].Element, this.originalPath[1].Element, nextTail, ref num);
				// Code 3 means the result is not appended. With a result array present, it throws
				// only when that array holds exactly two elements; otherwise nothing is added.
				if (array != null && num != 3)
				{
					for (int i = 0; i < array.Length; i++)
					{
						PlaneElement plane = array[i];
						this.TRCPath.Add(plane);
					}
				}
				else if (array != null && num == 3)
				{
					if (array.Length == 2)
					{
						throw new ToolRadiusCorrector.InvalidTRCorrectionException(array[0], array[1]);
					}
				}
				else
				{
					// With no result, the code selects the exception. Code 3 is an invalid
					// correction. Codes 1 and 2 blame the first element with CW and CCW, and 11
					// and 22 blame the second element the same way. Any other value, including 0,
					// is unexpected.
					if (num == 3)
					{
						throw new ToolRadiusCorrector.InvalidTRCorrectionException(null, null);
					}
					if (num == 1)
					{
						throw new ToolRadiusCorrector.CorrectedArcRadiusBiggerThanOriginalPathRadiusException(this.originalPath[0].Element, null, RotationDirection.CW);
					}
					if (num == 11)
					{
						throw new ToolRadiusCorrector.CorrectedArcRadiusBiggerThanOriginalPathRadiusException(null, this.originalPath[1].Element, RotationDirection.CW);
					}
					if (num == 2)
					{
						throw new ToolRadiusCorrector.CorrectedArcRadiusBiggerThanOriginalPathRadiusException(this.originalPath[0].Element, null, RotationDirection.CCW);
					}
					if (num == 22)
					{
						throw new ToolRadiusCorrector.CorrectedArcRadiusBiggerThanOriginalPathRadiusException(null, this.originalPath[1].Element, RotationDirection.CCW);
					}
					throw new ToolRadiusCorrector.UnexpectedReturnValueException(num);
				}
			}
			// Returns the live list, so later calls keep adding to this same object until
			// ResetTRCPath swaps it out.
			return this.TRCPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetTRCPath()
		{
			// A new list replaces the old one, so a list returned earlier by ExecuteCorrection
			// keeps its contents.
			this.TRCPath = new ListEx<PlaneElement>(StringTable.ex(234));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetOriginalPath()
		{
			this.originalPath = new ListEx<UPlaneElement>(StringTable.ex(234));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// With 2 original elements and 1 corrected element, the result is "[O|2 Elements]|T|1
			// Element]".
			string str = "O|" + this.originalPath.Count.ToString() + " Element" + ((this.originalPath.Count == 1) ? "" : "s") + "]";
			string str2 = "T|" + this.TRCPath.Count.ToString() + " Element" + ((this.TRCPath.Count == 1) ? "" : "s") + "]";
			return "[" + str + "|" + str2;
		}

		/// <summary>
		/// Raised by Add when a new element's tail does not meet the previous head; it holds both
		/// points.
		/// </summary>
		public class NotContinuingPathException : Exception
		{
			private PlanePoint previousElementHead;

			private PlanePoint newElementTail;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public NotContinuingPathException(PlanePoint previousElementHead, PlanePoint newElementTail)
			{
				this.previousElementHead = previousElementHead;
				this.newElementTail = newElementTail;
			}

			public PlanePoint PreviousElementHead
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.previousElementHead;
				}
			}

			public PlanePoint NewElementTail
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this.newElementTail;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				string previousHeadText = "PEP|" + this.previousElementHead;
				string newTailText = "NET|" + this.newElementTail;
				return previousHeadText + "|" + newTailText;
			}
		}

		/// <summary>
		/// Raised by RemoveFirstElement when the original path is empty.
		/// </summary>
		public class NonExistentPathException : Exception
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public NonExistentPathException()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				return StringTable.ex(1188);
			}
		}
	}
}
