/*
 * Editable list contract of PropertyListItem values, adding positional get and set, insertion,
 * search and removal to the collection contract.
 */
namespace RalneVo.Controls
{
	public interface IPropertyListItemList : IPropertyListItemCollection
	{
		bool IsFixedSize {get;}
		bool IsReadOnly {get;}
		PropertyListItem this[int index] {get;set;}
		int Add(PropertyListItem value);
		void Clear();
		bool Contains(PropertyListItem value);
		int IndexOf(PropertyListItem value);
		void Insert(int index, PropertyListItem value);
		void Remove(PropertyListItem value);
		void RemoveAt(int index);
	}
}
