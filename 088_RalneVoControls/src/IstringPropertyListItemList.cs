/*
 * List contract of stringPropertyListItemEntry items adding positional access, insertion, search
 * and removal; its indexer takes an int position rather than the dictionary's string key.
 */
namespace RalneVo.Controls
{
	public interface IstringPropertyListItemList : IstringPropertyListItemCollection
	{
		bool IsFixedSize {get;}
		bool IsReadOnly {get;}
		stringPropertyListItemEntry this[int index] {get;set;}
		int Add(stringPropertyListItemEntry entry);
		void Clear();
		bool Contains(stringPropertyListItemEntry entry);
		int IndexOf(stringPropertyListItemEntry entry);
		void Insert(int index, stringPropertyListItemEntry entry);
		void Remove(stringPropertyListItemEntry entry);
		void RemoveAt(int index);
	}
}
