using System;
using System.Collections;
using System.Collections.Generic;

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

	/// <summary>
	/// Items by their int ID, in the order they were added.
	/// </summary>
	public class intPropertyListItemDictionary : IintPropertyListItemDictionary
	{
		private readonly Dictionary<int, PropertyListItem> items = new Dictionary<int, PropertyListItem>();
		private readonly List<int> keys = new List<int>();

		public int Count { get { return keys.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
		public bool IsFixedSize { get { return false; } }
		public bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Null for a key that is not held; setting a new key adds it.
		/// </summary>
		public PropertyListItem this[int key]
		{
			get
			{
				PropertyListItem item;
				return items.TryGetValue(key, out item) ? item : null;
			}
			set
			{
				if (!items.ContainsKey(key))
					keys.Add(key);
				items[key] = value;
			}
		}

		public IintCollection Keys { get { return new intCollection(keys.ToArray()); } }

		public IPropertyListItemCollection Values
		{
			get
			{
				PropertyListItemList values = new PropertyListItemList();
				foreach (int key in keys)
					values.Add(items[key]);
				return values;
			}
		}

		/// <summary>
		/// A key held already throws ArgumentException.
		/// </summary>
		public void Add(int key, PropertyListItem value)
		{
			items.Add(key, value);
			keys.Add(key);
		}

		public void Clear() { items.Clear(); keys.Clear(); }
		public bool Contains(int key) { return items.ContainsKey(key); }

		public void Remove(int key)
		{
			if (items.Remove(key))
				keys.Remove(key);
		}

		public void CopyTo(intPropertyListItemEntry[] array, int arrayIndex)
		{
			foreach (int key in keys)
				array[arrayIndex++] = new intPropertyListItemEntry(key, items[key]);
		}

		public IintPropertyListItemEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		private sealed class Enumerator : IintPropertyListItemEnumerator
		{
			private readonly intPropertyListItemDictionary dictionary;
			private int index = -1;

			public Enumerator(intPropertyListItemDictionary dictionary) { this.dictionary = dictionary; }
			public int Key { get { return dictionary.keys[index]; } }
			public PropertyListItem Value { get { return dictionary.items[Key]; } }
			public intPropertyListItemEntry Entry { get { return new intPropertyListItemEntry(Key, Value); } }
			public intPropertyListItemEntry Current { get { return Entry; } }
			public bool MoveNext() { return ++index < dictionary.keys.Count; }
			public void Reset() { index = -1; }
		}

		private sealed class intCollection : IintCollection
		{
			private readonly int[] values;

			public intCollection(int[] values) { this.values = values; }
			public int Count { get { return values.Length; } }
			public bool IsSynchronized { get { return false; } }
			public object SyncRoot { get { return values.SyncRoot; } }
			public void CopyTo(int[] array, int arrayIndex) { values.CopyTo(array, arrayIndex); }
			public IintEnumerator GetEnumerator() { return new Enumerator(values); }

			private sealed class Enumerator : IintEnumerator
			{
				private readonly int[] values;
				private int index = -1;

				public Enumerator(int[] values) { this.values = values; }
				public int Current { get { return values[index]; } }
				public bool MoveNext() { return ++index < values.Length; }
				public void Reset() { index = -1; }
			}
		}
	}
}
