using System.Collections;

namespace RalneVo.WSC.v2
{
	// The typed dictionary and enumerator interfaces of IpcHash, in the pattern of the other typed
	// collection interfaces in IpcComm.CollectionInterfaces.cs.
	internal interface IintIpcCommEnumerator : IDictionaryEnumerator
	{
		new intIpcCommEntry Current { get; }
		new intIpcCommEntry Entry { get; }
		new int Key { get; }
		new IpcComm Value { get; }
	}

	internal interface IintIpcCommDictionary : IintIpcCommCollection, IDictionary
	{
		new bool IsFixedSize { get; }
		new bool IsReadOnly { get; }
		IpcComm this[int key] { get; set; }
		new IintCollection Keys { get; }
		new IIpcCommCollection Values { get; }

		void Add(int key, IpcComm value);
		new void Clear();
		bool Contains(int key);
		void Remove(int key);
		new IintIpcCommEnumerator GetEnumerator();
	}
}
