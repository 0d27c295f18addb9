/*
 * Enumerator contract over intPropertyListItemEntry items that also declares separate int Key and
 * PropertyListItem Value members.
 */
namespace RalneVo.Controls
{
	public interface IintPropertyListItemEnumerator
	{
		PropertyListItem Value {get;}
		intPropertyListItemEntry Current {get;}
		intPropertyListItemEntry Entry {get;}
		int Key {get;}
		bool MoveNext();
		void Reset();
	}
}
