/*
 * Enumerator contract over string values, with MoveNext, Current and Reset.
 */
namespace RalneVo.Controls
{
	public interface IstringEnumerator 
	{
		string Current {get;}
		bool MoveNext();
		void Reset();
	}
}
