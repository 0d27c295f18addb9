/*
 * Strongly typed dictionary from int keys to IpcComm values, built on a private Hashtable to which
 * every operation forwards. The non-generic IDictionary and ICollection members cast their object
 * arguments to int, IpcComm or typed arrays and then call the typed members. intIpcCommEntry is
 * the typed key/value pair returned by enumeration and CopyTo, and it converts implicitly to and
 * from DictionaryEntry. The key and value views are created lazily and read the live table. The
 * nested enumerators wrap the Hashtable's own enumerators, so changing the dictionary
 * mid-enumeration fails just as it does for Hashtable.
 */
#pragma warning disable 1591

namespace RalneVo.WSC.v2
{
    using System;
    using System.Security.Permissions;
    using System.Collections;

    [Serializable]
    internal struct intIpcCommEntry
    {
        int _key;        // Do not rename (binary serialization)
        IpcComm _value;      // Do not rename (binary serialization)

        public intIpcCommEntry(int key, IpcComm value)
        {
            _key = key;
            _value = value;
        }

        public int Key 
        { 
            get 
            { 
                return _key; 
            }
            set 
            { 
                _key = value; 
            } 
        }
        
        public IpcComm Value 
        { 
            get 
            { 
                return _value; 
            }
            set 
            { 
                _value = value; 
            } 
        }

        // Conversions to make mapping between entry types easier

        public static implicit operator intIpcCommEntry (DictionaryEntry entry)
        {
            // Starts from the default of key 0 and null value, so a null key becomes 0 and a null
            // value stays null; a key that is not a boxed int throws InvalidCastException.
            intIpcCommEntry newEntry = new intIpcCommEntry();

            if (entry.Key != null)
                newEntry.Key = (int)entry.Key;

            if (entry.Value != null)
                newEntry.Value = (IpcComm)entry.Value;

            return newEntry;
        }
        
        /// <summary>
        /// Boxes the int key so typed entries can be passed wherever a DictionaryEntry is expected.
        /// </summary>
        public static implicit operator DictionaryEntry (intIpcCommEntry pair)
        {
            return new DictionaryEntry(pair.Key, pair.Value);
        }



    }
}
#pragma warning restore 1591

namespace RalneVo.WSC.v2
{
    using System;
    using System.Security.Permissions;
    using System.Collections;

	[Serializable]
    internal class IpcHash : 
        IintIpcCommDictionary, 
        IintIpcCommCollection, 
        ICloneable
    {
        /// <summary>
        /// Holds all the storage as boxed int keys and object values; typed members cast on the way
        /// out.
        /// </summary>
        private Hashtable _innerHash;
        /// <summary>
        /// Built on first access to Keys and reused afterwards; it keeps a reference to this
        /// dictionary, so it always reflects the current contents.
        /// </summary>
        private KeyList _keyList;
        private ValueList _valueList;

		#region Properties
        public int Count
        {
            get
            {
                return _innerHash.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _innerHash.IsReadOnly;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return _innerHash.IsSynchronized;
            }
        }

        public IpcComm this[int key]
        {
            get
            {
                // A missing key makes Hashtable return null, which casts to a null IpcComm; the
                // setter adds or overwrites, whereas Add throws on a duplicate.
                return (IpcComm)_innerHash[key];
            }
            set
            {
                _innerHash[key] = value;
            }
        }

        object IDictionary.this[object key]
        {
            get
            {
                // A key that is not an int throws InvalidCastException, and a null key throws
                // NullReferenceException while unboxing.
                return this[(int)key];
            }
            set
            {
                this[(int)key] = (IpcComm)value;
            }
        }

        public IintCollection Keys
        {
            get
            {
                if (_keyList == null)
                {
                    _keyList = new KeyList(this);
                }
                return _keyList;
            }
        }

        ICollection IDictionary.Keys
        {
            get
            {
                // KeyList implements ICollection.CopyTo, so this cast holds for the list that Keys
                // returns.
                return (ICollection)Keys;
            }
        }

        public object SyncRoot
        {
            get
            {
                return _innerHash.SyncRoot;
            }
        }

        public virtual IIpcCommCollection Values
        {
            get
            {
                if (_valueList == null)
                {
                    _valueList = new ValueList(this);
                }
                // Like Keys, the view is created once and reads the current table, not a snapshot.
                return _valueList;
            }
        }

        ICollection IDictionary.Values
        {
            get
            {
                return (ICollection)Values;
            }
        }
		#endregion
		#region Constructors
        // Constructs dummy hashtable with instance of object in order to arrive at correct constructor overload resolution during
        // deserialization.
        private IpcHash(Tag tag)
        {
        }

        public IpcHash()
        {
            // Each public constructor mirrors a Hashtable overload and passes its arguments
            // straight through, so Hashtable's rules for capacity, load factor and comparer apply
            // unchanged.
            _innerHash = new Hashtable();
        }

        public IpcHash(
                        IEqualityComparer provider)
        {
            _innerHash = new Hashtable(provider);
        }

        public IpcHash(
            int capacity)
        {
            _innerHash = new Hashtable(capacity);
        }

        public IpcHash(
            int capacity, 
            IEqualityComparer provider)
        {
            _innerHash = new Hashtable(capacity, provider);
        }

        public IpcHash(
            int capacity, 
            float loadFactor)
        {
            _innerHash = new Hashtable(capacity, loadFactor);
        }

        public IpcHash(
            int capacity, 
            float loadFactor, 
            IEqualityComparer provider)
        {
            _innerHash = new Hashtable(capacity, loadFactor, provider);
        }

        public IpcHash(IpcHash dictionary)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }
            // Builds a new Hashtable from the other dictionary's entries, so adding or removing in
            // one later does not affect the other.
            _innerHash = new Hashtable(dictionary._innerHash);
        }
        

		public IpcHash(
						IDictionary dictionary)
        {
            // A null dictionary is rejected by Hashtable's constructor; entries are not
            // type-checked, so a non-int key or a non-IpcComm value fails only when it is read
            // through the typed members.
            _innerHash = new Hashtable(dictionary);

        }

        public IpcHash(
						IDictionary dictionary, 
						IEqualityComparer provider)
        {
            _innerHash = new Hashtable(dictionary, provider);
        }

        public IpcHash(
						IDictionary dictionary, 
						float loadFactor)
        {
            _innerHash = new Hashtable(dictionary, loadFactor);
        }

        public IpcHash(
						IDictionary dictionary, 
						float loadFactor, 
						IEqualityComparer provider)
        {
            _innerHash = new Hashtable(dictionary, loadFactor, provider);
        }
		#endregion

		#region IDicitonary interface methods
        public void Add(
            int key, 
            IpcComm value)
        {
            // Throws ArgumentException when the key already exists; use the indexer to overwrite.
            _innerHash.Add(key, value);
        }

        void IDictionary.Add(
            object key, 
            object value)
        {
			Add((int)key, (IpcComm)value);
        }

        public void Clear()
        {
            _innerHash.Clear();
        }

        public Object Clone()
        {
			// The Tag constructor leaves _innerHash unset so it can be replaced at once by a
			// shallow copy; the clone starts with no cached key or value view.
			IpcHash inst = new IpcHash(Tag.Default);
            inst._innerHash = (Hashtable)_innerHash.Clone();
            return inst;
        }

        public bool Contains(int key)
        {
            return _innerHash.Contains(key);
        }

        bool IDictionary.Contains(object key)
        {
            return Contains((int)key);
        }

        public bool ContainsKey(int key)
        {
            return _innerHash.ContainsKey(key);
        }

        public bool ContainsValue(IpcComm value)
        {
            // Scans every value and compares it with Equals, so the cost grows with Count.
            return _innerHash.ContainsValue(value);
        }

        public void CopyTo(
			intIpcCommEntry[] array, 
            int arrayIndex)
        {
            // Writes entries in the Hashtable's internal order without bounds checks; a short
            // array throws IndexOutOfRangeException after some entries have already been written.
            foreach (intIpcCommEntry entry in this)
            {
                array[arrayIndex++] = entry;
            }
        }

        void ICollection.CopyTo(
            Array array, 
            int arrayIndex)
        {
            // Validation runs first, so a bad index or a too-small array throws before anything is
            // written.
            CheckTargetArray(array, arrayIndex);
			// Only an intIpcCommEntry[] gets past this cast; any other array type throws
			// InvalidCastException.
			CopyTo((intIpcCommEntry[])array, arrayIndex);
        }

        public IintIpcCommEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // Enumerator implements IDictionaryEnumerator explicitly, so this cast always
            // succeeds.
            return (IDictionaryEnumerator)GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)GetEnumerator();
        }

        public void Remove(int key)
        {
            _innerHash.Remove(key);
        }

        void IDictionary.Remove(object key)
        {
            Remove((int)key);
        }

        public bool IsFixedSize
        {
            get
            {
                return _innerHash.IsFixedSize;
            }
        }

        public static IpcHash Synchronized(IpcHash dictionary)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }
            IpcHash inst = new IpcHash(Tag.Default);
            // The new instance wraps the same inner table in a locking wrapper, so writes through
            // either object are visible to both, but only calls through the returned one take the
            // lock.
            inst._innerHash = Hashtable.Synchronized(dictionary._innerHash);
            return inst;
        }
		#endregion

		#region Helpers
        /// <summary>
        /// Example: with Count 3, an array of length 5 passes at arrayIndex 2 (3 &lt;= 5 - 2) and
        /// fails at arrayIndex 3; because arrayIndex must also be below the length, even an empty
        /// dictionary cannot copy into an empty array.
        /// </summary>
        private void CheckTargetArray(Array array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (array.Rank > 1)
            {
                throw new ArgumentException("Argument cannot be multidimensional.", "array");
            }
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
            }
            if (arrayIndex >= array.Length)
            {
                throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
            }
            if (_innerHash.Count > (array.Length - arrayIndex))
            {
                throw new ArgumentException("Argument section must be large enough for collection.", "array");
            }
        }
		#endregion
		#region Classes
        private sealed class Enumerator : IintIpcCommEnumerator
        {
            /// <summary>
            /// Taken from the table when the enumerator is created; any Add, Remove or set
            /// afterwards invalidates it.
            /// </summary>
            private readonly IDictionaryEnumerator _innerEnumerator;

            internal Enumerator(IpcHash dictionary)
            {
                _innerEnumerator = dictionary._innerHash.GetEnumerator();
            }

			public intIpcCommEntry Current
            {
                get
                {
					// Builds a fresh entry from Key and Value on every read; reading before
					// MoveNext or past the end throws from the inner enumerator.
					return new intIpcCommEntry(this.Key, this.Value);
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    // Non-generic callers get the Hashtable's boxed DictionaryEntry, not an
                    // intIpcCommEntry.
                    return _innerEnumerator.Current;
                }
            }

			public intIpcCommEntry Entry
            {
                get
                {
					return new intIpcCommEntry(this.Key, this.Value);
                }
            }

			DictionaryEntry IDictionaryEnumerator.Entry
            {
                get
                {
                    return _innerEnumerator.Entry;
                }
            }

			public int Key
            {
                get
                {
					return (int)_innerEnumerator.Key;
                }
            }

            object IDictionaryEnumerator.Key
            {
                get
                {
                    return _innerEnumerator.Key;
                }
            }

            public IpcComm Value
            {
                get 
                {
					return (IpcComm)_innerEnumerator.Value;
                }
            }

            object IDictionaryEnumerator.Value
            {
                get 
                {
                    return _innerEnumerator.Value;
                }
            }

            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }

            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        }

        [Serializable]
        private sealed class KeyList : IintCollection
        {
            private IpcHash _dictionary;

            internal KeyList(IpcHash dictionary)
            {
                _dictionary = dictionary;
            }

            public int Count
            {
                get
                {
                    return _dictionary.Count;
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return _dictionary.IsSynchronized;
                }
            }

            public object SyncRoot
            {
                get
                {
                    return _dictionary.SyncRoot;
                }
            }

            public void CopyTo(
                                int[] array, 
                                int arrayIndex)
            {
                // Checks against the dictionary's Count, then writes keys in enumeration order
                // from arrayIndex onward.
                _dictionary.CheckTargetArray(array, arrayIndex);
				foreach (intIpcCommEntry entry in _dictionary)
                {
                    array[arrayIndex++] = entry.Key;
                }
            }

            void ICollection.CopyTo(
                                    Array array, 
                                    int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // An array that is not int[] throws InvalidCastException after the checks have
                // passed.
                CopyTo((int[])array, arrayIndex);
            }

            public IintEnumerator GetEnumerator()
            {
                return new KeyEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator)GetEnumerator();
            }
        }

        [Serializable]
        private sealed class KeyEnumerator : IintEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal KeyEnumerator(IpcHash dictionary)
            {
                // Enumerates the Hashtable's Keys collection directly, so no entry objects are
                // built.
                _innerEnumerator = dictionary._innerHash.Keys.GetEnumerator();
            }

			public int Current
            {
                get
                {
					return (int)_innerEnumerator.Current;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return _innerEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }

            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        }

        [Serializable]
        private sealed class ValueList : IIpcCommCollection
        {
            private IpcHash _dictionary;

            internal ValueList(IpcHash dictionary)
            {
                _dictionary = dictionary;
            }

            public int Count
            {
                get
                {
                    return _dictionary.Count;
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return _dictionary.IsSynchronized;
                }
            }

            public object SyncRoot
            {
                get
                {
                    return _dictionary.SyncRoot;
                }
            }

            public void CopyTo(
                                IpcComm[] array, 
                                int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                foreach (intIpcCommEntry entry in _dictionary)
                {
                    array[arrayIndex++] = entry.Value;
                }
            }

            void ICollection.CopyTo(
                                    Array array, 
                                    int arrayIndex)
            {
                _dictionary.CheckTargetArray(array, arrayIndex);
                // An array that is not IpcComm[] throws InvalidCastException after validation.
                CopyTo((IpcComm[])array, arrayIndex);
            }

            public IIpcCommEnumerator GetEnumerator()
            {
                return new ValueEnumerator(_dictionary);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return (IEnumerator)GetEnumerator();
            }
        }

        [Serializable]
        private sealed class ValueEnumerator : IIpcCommEnumerator
        {
            private readonly IEnumerator _innerEnumerator;

            internal ValueEnumerator(IpcHash dictionary)
            {
                // Enumerates the Hashtable's Values collection directly.
                _innerEnumerator = dictionary._innerHash.Values.GetEnumerator();
            }

            public IpcComm Current
            {
                get 
                {
                    return (IpcComm)_innerEnumerator.Current;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return _innerEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return _innerEnumerator.MoveNext();
            }

            public void Reset()
            {
                _innerEnumerator.Reset();
            }
        }
        #endregion

        /// <summary>
        /// Only selects the private constructor that Clone and Synchronized use to create an
        /// instance without an inner table.
        /// </summary>
        private enum Tag
        {
            Default
        }
    }
}
