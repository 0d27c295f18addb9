using System.Collections;

namespace RalneVo.PanelViewer.v2
{
	/// <summary>The operations of one work (same primary key) on a face.</summary>
	public class KeyWorkingPair
	{
		public int key;
		public WorkingArrayList workings;
	}

	/// <summary>A face's works by primary key (FaceWorkings.allworks): KeyWorkingPair values.</summary>
	public class KeyWorkingPairHashtable : Hashtable
	{
	}

	/// <summary>A typed list of Working items (IWorkingList).</summary>
	public class WorkingArrayList : IWorkingList
	{
		private readonly ArrayList items = new ArrayList();

		public int Count { get { return items.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return items.SyncRoot; } }
		public bool IsFixedSize { get { return false; } }
		public bool IsReadOnly { get { return false; } }

		public Working this[int index]
		{
			get { return (Working)items[index]; }
			set { items[index] = value; }
		}

		public int Add(Working value) { return items.Add(value); }
		public void Clear() { items.Clear(); }
		public bool Contains(Working value) { return items.Contains(value); }
		public int IndexOf(Working value) { return items.IndexOf(value); }
		public void Insert(int index, Working value) { items.Insert(index, value); }
		public void Remove(Working value) { items.Remove(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void CopyTo(Working[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }

		public IWorkingEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		private class Enumerator : IWorkingEnumerator
		{
			private readonly WorkingArrayList list;
			private int index = -1;

			public Enumerator(WorkingArrayList list) { this.list = list; }
			public Working Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}
	}
}
