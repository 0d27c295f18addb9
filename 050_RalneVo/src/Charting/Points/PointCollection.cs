/*
 * A list of ToolPass entries with filters by work code or bit index, pairwise offset spans, and a
 * deep copy. Each filter returns a new collection with the same capacity that holds the same
 * ToolPass instances, while CopyElements clones each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Machining2;
namespace Charting.Points
{
	internal class PointCollection : List<ToolPass>
	{
		internal PointCollection()
		{
		}

		internal PointCollection(int e)
		{
			base.Capacity = e;
		}

		internal PointCollection FilterTypeOne()
		{
			PointCollection e = new PointCollection(base.Capacity);
			foreach (ToolPass o in FindAll(delUten => delUten.GetWorkCode() == 1))
			{
				e.Add(o);
			}
			return e;
		}

		internal PointCollection FilterTypeFour()
		{
			PointCollection e = new PointCollection(base.Capacity);
			foreach (ToolPass o in FindAll(delUten => delUten.GetWorkCode() == 4))
			{
				e.Add(o);
			}
			return e;
		}

		/// <summary>
		/// Compares every pair among the passes that have bit e set and returns the largest
		/// absolute OffsetX difference, or 0 if there are fewer than two. For example, offsets 1, 4
		/// and -2 give 6.
		/// </summary>
		internal double MaxOffsetXSpan(int e)
		{
			double f = 0.0;
			double o = 0.0;
			PointCollection x = FilterByIndex(e);
			for (int y = 0; y < x.Count - 1; y++)
			{
				for (int z = y + 1; z < x.Count; z++)
				{
					f = Math.Abs(x[y].OffsetX - x[z].OffsetX);
					o = Math.Max(o, f);
				}
			}
			return o;
		}

		/// <summary>
		/// Works the same way as the X span, but on OffsetY.
		/// </summary>
		internal double MaxOffsetYSpan(int e)
		{
			double f = 0.0;
			double o = 0.0;
			PointCollection x = FilterByIndex(e);
			for (int y = 0; y < x.Count - 1; y++)
			{
				for (int z = y + 1; z < x.Count; z++)
				{
					f = Math.Abs(x[y].OffsetY - x[z].OffsetY);
					o = Math.Max(o, f);
				}
			}
			return o;
		}

		/// <summary>
		/// The result shares its ToolPass references with this list, so editing an entry affects
		/// both lists.
		/// </summary>
		internal PointCollection FilterByIndex(int e)
		{
			PointCollection o = new PointCollection(base.Capacity);
			foreach (ToolPass y in FindAll(delUten => delUten.IsBitSet(e)))
			{
				o.Add(y);
			}
			return o;
		}

		/// <summary>
		/// Unlike the filters, this clones each pass, so edits to the copy leave this list
		/// unchanged.
		/// </summary>
		internal PointCollection CopyElements()
		{
			PointCollection e = new PointCollection(base.Capacity);
			foreach (ToolPass o in this)
			{
				e.Add(o.Clone());
			}
			return e;
		}
	}
}
