/*
 * Dictionary contract from string keys to PropertyListItem values; enumeration and CopyTo work on
 * stringPropertyListItemEntry pairs, with Keys and Values as separate collections.
 */
namespace RalneVo.Controls
{
	public interface IstringPropertyListItemDictionary : IstringPropertyListItemCollection
	{
		bool IsFixedSize {get;}
		bool IsReadOnly {get;}
		PropertyListItem this[string key] {get;set;}
		IstringCollection Keys {get;}
		IPropertyListItemCollection Values {get;}
		void Add(string key, PropertyListItem value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}
}
