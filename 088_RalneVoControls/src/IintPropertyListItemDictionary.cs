/*
 * Dictionary contract from int keys to PropertyListItem values; enumeration and CopyTo work on
 * intPropertyListItemEntry pairs, with Keys and Values as separate collections.
 */
namespace RalneVo.Controls
{
	public interface IintPropertyListItemDictionary : IintPropertyListItemCollection
	{
		bool IsFixedSize {get;}
		bool IsReadOnly {get;}
		PropertyListItem this[int key] {get;set;}
		IintCollection Keys {get;}
		IPropertyListItemCollection Values {get;}
		void Add(int key, PropertyListItem value);
		void Clear();
		bool Contains(int key);
		void Remove(int key);
	}
}
