/*
 * Enumerator contract yielding PropertyListItem values through MoveNext, Current and Reset.
 */
namespace RalneVo.Controls
{
	public interface IPropertyListItemEnumerator 
	{
		PropertyListItem Current {get;}
		bool MoveNext();
		void Reset();
	}
}
