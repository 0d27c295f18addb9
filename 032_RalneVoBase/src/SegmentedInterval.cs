/*
 * Divides a line into segments using a set of distinct separators kept in ascending order, and
 * reports which segment a value falls in. AddSeparator rejects duplicates and re-sorts after each
 * insert, so separator indices shift as new ones are added. SeparatorsList is a read-only view
 * that reads the owner's list directly each time.
 */
using System;
using System.Collections.Generic;
using RalneVo.Base;
using RalneVo.Base.Collections;

namespace RalneVo.Base
	{
	public class SegmentedInterval<T> where T : IComparable<T>
		{
		private List<T> separatorsSequence; // i-th element of this list is the i-th separator
		private SeparatorsList separatorsList;

		public SeparatorsList Separators { get { return separatorsList; } }

		public T this[int separatorIndex]
			{
			get { return separatorsSequence[separatorIndex]; }
			}

		public SegmentedInterval(params T[] separators) : this()
			{
			foreach (T separator in separators) { AddSeparator(separator); }
			}

		public SegmentedInterval()
			{
			separatorsSequence = new List<T>();
			separatorsList = new SeparatorsList(this);
			}

		public void AddSeparator(T newSeparator)
			{
			// checks separators uniqueness...
			try
				{
				// A throwaway list is built from the current separators plus the new one. If that
				// raises NonUniqueElementException, SeparatorReplicationException is thrown before
				// anything is stored.
				UniqueElementsList<T> tmpUniqueList =
					new UniqueElementsList<T>(separatorsSequence);
				tmpUniqueList.Add(newSeparator);
				}
			catch (UniqueElementsList<T>.NonUniqueElementException)
				{
				throw new SeparatorReplicationException();
				}

			// ...storing the "new" separator, keeping the separators sorted
			separatorsSequence.Add(newSeparator);
			separatorsSequence.Sort();
			}

		/// <summary>
		/// Returns -2 with no separators, -1 below the first separator, and otherwise the index of
		/// the greatest separator not above the value. With {10, 20, 30}, 5 gives -1, 10 gives 0,
		/// 25 gives 1, and 30 or above gives 2.
		/// </summary>
		public int Position(T value)
			{
			if (separatorsSequence.Count == 0) { return -2; }

			if (separatorsSequence[0].CompareTo(value) > 0) { return -1; }

			for (ushort i = 0; (i < separatorsSequence.Count - 1); i++)
				{
				if (separatorsSequence[i + 1].CompareTo(value) > 0) { return i; }
				}
			
			return separatorsSequence.Count - 1;
			}

		public override string ToString()
			{
			string str = "{";
			if (separatorsSequence.Count > 0)
				{
				str += separatorsSequence[0];
				for (ushort i = 1; i < separatorsSequence.Count; i++)
					{ str += ", " + separatorsSequence[i]; }
				}
			str += "}";
			return str;
			}

		//*********

		public class SeparatorReplicationException : Exception
			{
			public SeparatorReplicationException() { }
			}


		//*********

		public class SeparatorsList
			{
			SegmentedInterval<T> ownerSegmentedInterval;

			internal SeparatorsList(SegmentedInterval<T> ownerSegmentedInterval)
				{
				this.ownerSegmentedInterval = ownerSegmentedInterval;
				}

			public ushort Count { get { return (ushort) ownerSegmentedInterval.separatorsSequence.Count; } }

			public T this[ushort separatorIndex] 
				{
				get { return ownerSegmentedInterval.separatorsSequence[separatorIndex]; }
				}
			}
		}
	}
