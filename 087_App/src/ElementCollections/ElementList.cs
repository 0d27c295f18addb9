/*
 * Holds placed elements and gives the collection-wide operations on them: deep copies, filters by
 * element type or orientation digit, removal by serial, in-place column reordering, and
 * per-element toggling and collision lookup. CloneAll and the + operator build lists of fresh
 * Clone() results. FilterOpenings, FilterBeams and SelectByLevelString return new lists that hold
 * the same element objects as this list. SortGrid first sorts with PlacedElement.PositionComparer
 * and then reorders each column in place.
 */
using System;
using System.Collections.Generic;

namespace ElementCollections
{
	class ElementList : System.Collections.Generic.List<Elements.PlacedElement>
	{
		internal ElementList()
		{
		}

		/// <summary>
		/// Only reserves room; Count stays 0 until elements are added.
		/// </summary>
		internal ElementList(int capacity)
		{
			this.Capacity = capacity;
		}

		/// <summary>
		/// Each element is copied with its own Clone(), so changing the copy leaves this list's
		/// elements untouched; order is preserved.
		/// </summary>
		internal ElementList CloneAll()
		{
			ElementList copy = new ElementList(this.Count);
			foreach (Elements.PlacedElement element in this)
			{
				copy.Add(element.Clone());
			}
			return copy;
		}

		/// <summary>
		/// Entries whose SourceA() is null are skipped; for the rest, every element with that
		/// Serial is removed, including duplicates.
		/// </summary>
		internal void RemoveByRecords(Items.ToolList tools)
		{
			foreach (Entries.ToolEntry entry in tools)
			{
				if (entry.SourceA() != null)
				{
					this.RemoveAll(f => f.Serial == entry.SourceA().Serial);
				}
			}
		}

		/// <summary>
		/// The result holds the same objects as this list (no clones), in their original order.
		/// </summary>
		internal ElementList FilterOpenings()
		{
			List<Elements.PlacedElement> found = FindAll(
				delegate(Elements.PlacedElement delF)
				{
					return delF is Openings.Opening;
				});
			ElementList result = new ElementList();
			foreach (Elements.PlacedElement element in found) result.Add(element);
			return result;
		}

		internal ElementList FilterBeams()
		{
			List<Elements.PlacedElement> found = FindAll(
				delegate(Elements.PlacedElement delIns)
				{
					return delIns is an.Beam;
				});
			ElementList result = new ElementList();
			foreach (Elements.PlacedElement element in found) result.Add(element);
			return result;
		}

		/// <summary>
		/// Each character is read as one digit, so "31" gives all orientation-3 elements followed
		/// by all orientation-1 elements. A repeated digit adds the same elements again, and an
		/// empty string gives an empty list.
		/// </summary>
		internal ElementList SelectByLevelString(String levels)
		{
			int level;

			ElementList result = new ElementList(Count);
			level = 0;
			for (int index = 0; index < levels.Length; index++)
			{
				level = (int)Char.GetNumericValue(levels[index]);
				foreach (Elements.PlacedElement element in this)
				{
					if (element.Orientation == level) result.Add(element);
				}
			}
			return result;
		}

		/// <summary>
		/// Toggles every element in place against the same job and machine index.
		/// </summary>
		internal void ApplyToggleAll(Cutting.CuttingJob job,  int machineIndex)
		{
			foreach (Elements.PlacedElement element in this) element.ApplyToggle(job, machineIndex);
		}

		/// <summary>
		/// to make vertical alignment within collection having same x
		/// ordering is from bottom/left to top/right
		/// 
		/// you cannot change sequence in list while enumerating, so with double items you have to work with replacements
		/// </summary>
		internal void SortGrid(bool startAscending)
		{
			// Starts at 0.0, so a first column at x = 0 does not flip the direction.
			double trackedX = 0.0;// tracking x

			bool ascending = startAscending;// starting point for comparing y
			// After this sort, x ascends and elements with equal x (within 0.001) come in
			// descending y.
			Sort(new Elements.PlacedElement.PositionComparer(true));
			for (int outer = 0; outer < Count - 1; outer++)
			{
				Elements.PlacedElement current = (Elements.PlacedElement)this[outer];
				for (int inner = outer + 1; inner < Count; inner++)
				{
					Elements.PlacedElement other = (Elements.PlacedElement)this[inner];
					if (Math.Abs(current.Anchor.x - other.Anchor.x) <= 0.001)
					{
						// The direction flips each time a new column x is met. Example:
						// startAscending false, first column x = 5, so ascending becomes true and
						// that column runs bottom to top; the next column x = 10 flips it back to
						// top to bottom.
						if (Math.Abs(trackedX - current.Anchor.x) > 0.001)
						{
							trackedX = current.Anchor.x;
							ascending = !ascending;
						}
						if (ascending == true)
						{
							if (current.Anchor.y > other.Anchor.y)
							{
								// Swapped slots receive clones, so after a swap the list no longer
								// holds the original objects for those slots.
								Elements.PlacedElement cell = current.Clone();
								this[outer] = other.Clone();
								this[inner] = cell;
								// Reload current so later comparisons in this pass use the element
								// now at outer.
								current = (Elements.PlacedElement)this[outer];
							}
						}
						else
						{
							if (current.Anchor.y < other.Anchor.y)
							{
								Elements.PlacedElement cell = current.Clone();
								this[outer] = other.Clone();
								this[inner] = cell;
								current = (Elements.PlacedElement)this[outer];
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first element with a nonzero code, and result holds that code. If none is
		/// found, result keeps the last element's code. On an empty list, result is left unchanged
		/// and null is returned.
		/// </summary>
		internal Elements.PlacedElement FindFirstCollision(Machining.JobRunner runner,  Cutting.CuttingJob job,  ref int result)
		{
			foreach (Elements.PlacedElement element in this)
			{
				result = element.CheckCollision(runner, job);
				if (result > 0) return element;
			}
			return null;
		}

		/// <summary>
		/// Digits are parsed as in SelectByLevelString; returns true at the first digit that any
		/// element's Orientation matches.
		/// </summary>
		internal bool ContainsLevel(String levels)
		{
			int level = 0;
			for (int index = 0; index < levels.Length; index++)
			{
				level = (int)Char.GetNumericValue(levels[index]);
				if (Exists(f => f.Orientation == level))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A null first is treated as empty, and a null second returns just a copy of first. Every
		/// element in the result is a clone: first's elements, then second's.
		/// </summary>
		public static ElementList operator +(ElementList first, ElementList second)
		{
			ElementList result = null;
			if (first == null) first = new ElementList();
			result = first.CloneAll();
			if (second == null) return result;
			result.Capacity = first.Count + second.Count;
			foreach (Elements.PlacedElement element in second)
			{
				Elements.PlacedElement copy = element.Clone();
				result.Add(copy);
			}
			return result;
		}
	}
}
