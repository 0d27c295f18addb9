/*
 * Enumerator contract over int values, with MoveNext, Current and Reset.
 */
namespace RalneVo.Controls
{
	public interface IintEnumerator 
	{
		int Current {get;}
		bool MoveNext();
		void Reset();
	}
}
