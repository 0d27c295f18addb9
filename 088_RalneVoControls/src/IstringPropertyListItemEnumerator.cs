/*
 * Enumerator contract over stringPropertyListItemEntry items that also declares separate string
 * Key and PropertyListItem Value members.
 */
namespace RalneVo.Controls
{
	public interface IstringPropertyListItemEnumerator
	{
		PropertyListItem Value {get;}
		stringPropertyListItemEntry Current {get;}
		stringPropertyListItemEntry Entry {get;}
		string Key {get;}
		bool MoveNext();
		void Reset();
	}
}
