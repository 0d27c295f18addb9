using System;
using System.Collections;

namespace RalneVo.Controls
{
	/// <summary>
	/// Collection contract over int values, same members as IPropertyListItemCollection.
	/// </summary>
	public interface IintCollection
	{
		int Count {get;}
		bool IsSynchronized {get;}
		IintEnumerator GetEnumerator();
		void CopyTo(int[] array, int arrayIndex);
		object SyncRoot {get;}
	}

	/// <summary>
	/// Collection contract over string values, same members as IPropertyListItemCollection.
	/// </summary>
	public interface IstringCollection
	{
		int Count {get;}
		bool IsSynchronized {get;}
		IstringEnumerator GetEnumerator();
		void CopyTo(string[] array, int arrayIndex);
		object SyncRoot {get;}
	}

	/// <summary>
	/// One int key with its item.
	/// </summary>
	public struct intPropertyListItemEntry
	{
		public intPropertyListItemEntry(int key, PropertyListItem value)
		{
			Key = key;
			Value = value;
		}

		public int Key;
		public PropertyListItem Value;
	}

	/// <summary>
	/// One string key with its item.
	/// </summary>
	public struct stringPropertyListItemEntry
	{
		public stringPropertyListItemEntry(string key, PropertyListItem value)
		{
			Key = key;
			Value = value;
		}

		public string Key;
		public PropertyListItem Value;
	}

	/// <summary>
	/// Ordered list of items: the rows of a PropertyList or of a Category.
	/// </summary>
	public class PropertyListItemList : IPropertyListItemList
	{
		private readonly ArrayList items = new ArrayList();

		public int Count { get { return items.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return items.SyncRoot; } }
		public bool IsFixedSize { get { return false; } }
		public bool IsReadOnly { get { return false; } }

		public PropertyListItem this[int index]
		{
			get { return (PropertyListItem)items[index]; }
			set { items[index] = value; }
		}

		public int Add(PropertyListItem value) { return items.Add(value); }
		public void Clear() { items.Clear(); }
		public bool Contains(PropertyListItem value) { return items.Contains(value); }
		public int IndexOf(PropertyListItem value) { return items.IndexOf(value); }
		public void Insert(int index, PropertyListItem value) { items.Insert(index, value); }
		public void Remove(PropertyListItem value) { items.Remove(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void CopyTo(PropertyListItem[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }

		public IPropertyListItemEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		private sealed class Enumerator : IPropertyListItemEnumerator
		{
			private readonly PropertyListItemList list;
			private int index = -1;

			public Enumerator(PropertyListItemList list) { this.list = list; }
			public PropertyListItem Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}
	}
}
