/*
 * List contract of intPropertyListItemEntry items adding positional access, insertion, search and
 * removal; its int indexer takes a position, unlike the dictionary's int key.
 */
namespace RalneVo.Controls
{
	public interface IintPropertyListItemList : IintPropertyListItemCollection
	{
		bool IsFixedSize {get;}
		bool IsReadOnly {get;}
		intPropertyListItemEntry this[int index] {get;set;}
		int Add(intPropertyListItemEntry entry);
		void Clear();
		bool Contains(intPropertyListItemEntry entry);
		int IndexOf(intPropertyListItemEntry entry);
		void Insert(int index, intPropertyListItemEntry entry);
		void Remove(intPropertyListItemEntry entry);
		void RemoveAt(int index);
	}
}
